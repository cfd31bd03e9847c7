using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace ns_er_viewer
{
    /// <summary>
    /// Startwerte: p_v_minimal legt das Mindeste an, damit Meldungen und Fehler auch vor der
    /// Initialisierung aufgezeichnet werden können; p_v_default steht am Anfang der Methoden.
    /// </summary>
    internal static class cls_startwerte
    {
        /// <summary>
        /// Eigenschaftsobjekt, Meldungslisten und Namen der log-Dateien anlegen, soweit sie noch
        /// fehlen. Die log-Dateien liegen im Temp-Ordner des Anwenders, bis die Initialisierung
        /// (Dateinamen erstellen) andere Namen setzt.
        /// </summary>
        internal static void p_v_minimal()
        {
            string l_name = null;

            if (cls_statics.p_eigenschaften == null)
            {
                cls_statics.p_eigenschaften = new cls_eigenschaften();
            }

            if (cls_statics.p_eigenschaften.p_liste_meldungen == null)
            {
                cls_statics.p_eigenschaften.p_liste_meldungen = new List<string>();
            }

            if (cls_statics.p_eigenschaften.p_liste_error_meldungen == null)
            {
                cls_statics.p_eigenschaften.p_liste_error_meldungen = new List<string>();
            }

            l_name = typeof(cls_startwerte).Assembly.GetName().Name;

            if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_log_datei))
            {
                cls_statics.p_eigenschaften.p_log_datei = Path.Combine(Path.GetTempPath(), l_name + "_log.txt");
            }

            if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_err_log_datei))
            {
                cls_statics.p_eigenschaften.p_err_log_datei = Path.Combine(Path.GetTempPath(), l_name + "_err.txt");
            }
        }

        /// <summary>
        /// Am Anfang jeder Methode: ohne Eigenschaftsobjekt werden die Mindestwerte gesetzt; bei
        /// p_startwerte_log_schreiben (debug) wird die aufrufende Methode ins log geschrieben.
        /// </summary>
        internal static void p_v_default()
        {
            MethodBase l_methode = null;

            if (cls_statics.p_eigenschaften == null)
            {
                p_v_minimal();
            }

            if (cls_statics.p_eigenschaften.p_startwerte_log_schreiben)
            {
                l_methode = new StackFrame(1).GetMethod();
                if (l_methode != null)
                {
                    cls_loggen.p_f_meldung_loggen("Start: " + l_methode.DeclaringType?.Name + "." + l_methode.Name);
                }
            }
        }
    }
}
