using System;
using System.Collections.Generic;

namespace ns_er_viewer
{
    /// <summary>
    /// Meldungen ins log: jede Meldung kommt mit Zeitstempel in
    /// cls_eigenschaften.p_liste_meldungen (ADMIN: log anzeigen); die Liste wird mit
    /// cls_fehler_loggen.p_f_liste_meldungen_schreiben in die log-Datei geschrieben.
    /// </summary>
    internal static class cls_loggen
    {
        /// <summary>Die Listen werden auch aus den Task-Threads beschrieben.</summary>
        internal static readonly object p_sperre = new object();

        internal static bool p_f_meldung_loggen(string l_meldung)
        {
            if (cls_statics.p_eigenschaften == null || cls_statics.p_eigenschaften.p_liste_meldungen == null)
            {
                cls_startwerte.p_v_minimal();
            }

            lock (p_sperre)
            {
                cls_statics.p_eigenschaften.p_liste_meldungen.Add(p_f_zeile(l_meldung));
            }

            return true;
        }

        /// <summary>Eine log-Zeile: Zeitstempel und Meldung.</summary>
        internal static string p_f_zeile(string l_meldung)
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + l_meldung;
        }
    }
}
