using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ns_er_viewer
{
    /// <summary>
    /// Fehler ins Fehler-log: jede Meldung kommt mit Zeitstempel in
    /// cls_eigenschaften.p_liste_error_meldungen (ADMIN: Error log anzeigen).
    /// p_f_liste_meldungen_schreiben schreibt eine Liste in die log- bzw. Fehler-log-Datei.
    /// </summary>
    internal static class cls_fehler_loggen
    {
        internal static bool p_f_meldung_loggen(string l_meldung)
        {
            if (cls_statics.p_eigenschaften == null || cls_statics.p_eigenschaften.p_liste_error_meldungen == null)
            {
                cls_startwerte.p_v_minimal();
            }

            lock (cls_loggen.p_sperre)
            {
                cls_statics.p_eigenschaften.p_liste_error_meldungen.Add(cls_loggen.p_f_zeile(l_meldung));
            }

            return true;
        }

        /// <summary>
        /// Hängt den log-Kopf und die Zeilen der Liste an die Datei p_err_log_datei (l_fehler_liste
        /// true) bzw. p_log_datei an. Gibt nach dem Schreiben eine neue, leere Liste zurück; ohne
        /// Einträge oder wenn das Schreiben scheitert, die übergebene Liste.
        /// </summary>
        internal static List<string> p_f_liste_meldungen_schreiben(List<string> l_liste, bool l_fehler_liste)
        {
            string l_datei = null;
            StringBuilder l_text = null;

            if (l_liste == null || l_liste.Count == 0) { return l_liste; }

            if (cls_statics.p_eigenschaften == null) { cls_startwerte.p_v_minimal(); }

            l_datei = l_fehler_liste ? cls_statics.p_eigenschaften.p_err_log_datei : cls_statics.p_eigenschaften.p_log_datei;

            if (string.IsNullOrEmpty(l_datei)) { return l_liste; }

            l_text = new StringBuilder();
            l_text.Append(pc_txt.log_datei_header);

            lock (cls_loggen.p_sperre)
            {
                foreach (string l_zeile in l_liste)
                {
                    l_text.AppendLine(l_zeile);
                }
            }

            try
            {
                File.AppendAllText(l_datei, l_text.ToString(), Encoding.UTF8);
            }
            catch (Exception)
            {
                // Ein Fehler beim Schreiben des Fehler-logs wird nicht wieder als Fehler gemeldet,
                // sonst entstünde eine Schleife. Die Liste bleibt erhalten.
                return l_liste;
            }

            return new List<string>();
        }
    }
}
