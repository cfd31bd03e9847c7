using System;
using System.Collections.Generic;
using System.IO;

namespace ns_er_viewer
{
    /// <summary>
    /// Die Befehlszeilenargumente des Programms: /h oder /? zeigt die Hilfe und beendet das
    /// Programm, ein Dateiname wird beim Start als Rechnung geöffnet (z.B. aus dem Explorer).
    /// </summary>
    internal class cls_optionen
    {
        private List<string> pr_liste_optionen = null;
        private string[] pr_args = null;

        internal bool p_f_initialisieren_v2(List<string> l_liste_optionen, string[] l_args)
        {
            pr_liste_optionen = l_liste_optionen ?? new List<string>();
            pr_args = l_args ?? new string[0];

            return true;
        }

        /// <summary>
        /// Wertet die Argumente aus: eine vorhandene Datei wird p_xml_datei_aus_optionen, /h oder
        /// /? (auch -h, -?) zeigt die Hilfe und setzt p_beenden; eine unbekannte Option wird
        /// gemeldet und ergibt false.
        /// </summary>
        internal bool p_f_optionen_auswerten_v2()
        {
            string l_option = null;
            string l_unbekannt = null;
            bool l_hilfe = false;

            l_unbekannt = string.Empty;
            foreach (string l_arg in pr_args)
            {
                if (string.IsNullOrEmpty(l_arg)) { continue; }

                if (File.Exists(l_arg))
                {
                    cls_statics.p_eigenschaften.p_xml_datei_aus_optionen = l_arg;
                    continue;
                }

                l_option = (l_arg.StartsWith("/") || l_arg.StartsWith("-")) ? l_arg.Substring(1).ToLower() : null;

                if (l_option == null)
                {
                    // ein nicht vorhandener Dateiname: das Öffnen meldet ihn
                    cls_statics.p_eigenschaften.p_xml_datei_aus_optionen = l_arg;
                }
                else if (pr_liste_optionen.Contains(l_option))
                {
                    l_hilfe = true;
                }
                else
                {
                    l_unbekannt += pc_txt.unbekannte_option + l_arg + Environment.NewLine;
                }
            }

            if (!string.IsNullOrEmpty(l_unbekannt))
            {
                cls_msgbox.p_f_frm_msgbox_warnung_ok(l_unbekannt + Environment.NewLine + pc_txt.optionen_hilfe, false, null, false);
                return false;
            }

            if (l_hilfe)
            {
                cls_msgbox.p_f_frm_msgbox_information_ok(pc_txt.optionen_hilfe, false, null, true);
                cls_statics.p_eigenschaften.p_beenden = true;
            }

            return true;
        }
    }
}
