using System;
using System.Diagnostics;
using System.Reflection;

namespace ns_er_viewer
{
    /// <summary>
    /// Fehlerbehandlung im catch-Block. Ob der Fehler in die Fehlerliste geschrieben und ob er
    /// angezeigt wird, entscheiden die Einstellungen p_ini_try_meldung_schreiben /
    /// p_ini_try_meldung_anzeigen: none = nie, individuell = wie der Aufrufer es angibt, alle = immer.
    /// </summary>
    internal static class cls_try
    {
        /// <summary>
        /// Zeichnet die Ausnahme l_ex auf (Ort: aufrufende Methode und l_err_ort) und gibt l_stop
        /// als neuen Stop-Wert zurück, wie cls_stop.p_f_err: l_anzeigen zeigt einen Stop an (bei
        /// individuell), l_fehler_versenden schreibt den Eintrag sofort in die Fehler-log-Datei.
        /// </summary>
        internal static bool p_f_err(Exception l_ex, bool l_stop, bool l_anzeigen, bool l_fehler_versenden, string l_err_ort)
        {
            cls_eigenschaften l_eig = null;
            string l_meldung = null;

            if (cls_statics.p_eigenschaften == null) { cls_startwerte.p_v_minimal(); }
            l_eig = cls_statics.p_eigenschaften;

            l_meldung = "Fehler in " + p_f_methode(new StackFrame(1)) + ", Position " + l_err_ort + " : ";
            if (l_ex != null)
            {
                l_meldung += l_ex.GetType().FullName + " : " + l_ex.Message;
            }

            if (p_f_modus_gilt(l_eig.p_ini_try_meldung_schreiben, l_stop || l_anzeigen || l_fehler_versenden))
            {
                cls_fehler_loggen.p_f_meldung_loggen(l_meldung);
            }

            if (l_fehler_versenden)
            {
                cls_fehler_loggen.p_f_liste_meldungen_schreiben(
                    new System.Collections.Generic.List<string> { cls_loggen.p_f_zeile(l_meldung) }, true);
            }

            // wie bei cls_stop wird nur ein Stop angezeigt; eine Ausnahme, die nicht stoppt, wird nur aufgezeichnet
            if (l_stop && p_f_modus_gilt(l_eig.p_ini_try_meldung_anzeigen, l_anzeigen))
            {
                cls_msgbox.p_f_frm_msgbox_error_ok(l_meldung, true, null, true);
            }

            return l_stop;
        }

        /// <summary>none: nie, individuell: wie l_einzeln, alle: immer.</summary>
        internal static bool p_f_modus_gilt(pc_enum.try_stop_modus l_modus, bool l_einzeln)
        {
            if (l_modus == pc_enum.try_stop_modus.alle) { return true; }
            if (l_modus == pc_enum.try_stop_modus.individuell) { return l_einzeln; }
            return false;
        }

        /// <summary>"Klasse.Methode" des Stack-Frames.</summary>
        internal static string p_f_methode(StackFrame l_frame)
        {
            MethodBase l_methode = l_frame.GetMethod();

            if (l_methode == null) { return string.Empty; }

            return l_methode.DeclaringType?.Name + "." + l_methode.Name;
        }
    }
}
