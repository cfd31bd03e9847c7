/*
 * Checks whether a newer program version exists: after an internet check it downloads a version
 * text for the Lite or full edition, parses it and the running version as System.Version, and
 * shows one message box for the result. Each failure shows a warning and returns.
 */
using System;
using System.Net;

namespace ns_er_viewer
{
    /// <summary>
    /// Hilfe / Auf Update prüfen: liest die Versionsdatei vom Server und vergleicht sie mit dieser
    /// Version.
    /// </summary>
    internal class cls_update
    {
        internal static void p_v_update_check()
        {
            cls_startwerte.p_v_default();

            Version l_diese_version = null;
            Version l_neue_version = null;
            string l_adresse = null;
            string l_text = null;

            if (!cls_internet.p_f_internet_verbindung_vorhanden())
            {
                cls_msgbox.p_f_frm_msgbox_warnung_ok(pc_txt.fehler_kein_www_zugang, false, null, true);
                return;
            }

            // die Versionsdatei der Ausgabe (Lite oder nicht) auf dem Server der ini Datei
            l_adresse = cls_statics.p_eigenschaften.p_lite ? pc_txt.sollelin_its_er_viewer_lite_version_txt_https : pc_txt.sollelin_its_er_viewer_version_txt_https;
            // The fixed server part of the address is replaced by the address
            // cls_internet.p_f_server_adresse returns, so the file is fetched from that server.
            l_adresse = l_adresse.Replace(pc_txt.https_sollelin_its, cls_internet.p_f_server_adresse());

            l_text = null;
            try
            {
                using (WebClient l_client = new WebClient())
                {
                    // Trim removes surrounding whitespace and line breaks, which Version.TryParse
                    // would reject, for example "1.2.3\r\n".
                    l_text = l_client.DownloadString(l_adresse).Trim();
                }
            }
            catch (Exception ex)
            {
                // keine Versionsdatei ist kein Programmfehler: nur ins Fehler-log
                cls_fehler_loggen.p_f_meldung_loggen(pc_txt.fehler_kein_www_zugang + " " + l_adresse + " : " + ex.Message);
            }

            // l_text stays null only when the download threw; an empty file gives an empty string
            // and fails the parse below.
            if (l_text == null)
            {
                cls_msgbox.p_f_frm_msgbox_warnung_ok(pc_txt.fehler_kein_www_zugang, false, null, true);
                return;
            }

            // Version.TryParse needs two to four numeric parts, so "2" or "1.2a" fails.
            if (!Version.TryParse(l_text, out l_neue_version) || !Version.TryParse(cls_statics.p_eigenschaften.p_programm_version, out l_diese_version))
            {
                cls_msgbox.p_f_frm_msgbox_warnung_ok(pc_txt.fehler_versions_check, false, null, true);
                return;
            }

            // Parts are compared as numbers, so 1.10 is newer than 1.9; a missing part counts as
            // lower, so 1.2 is older than 1.2.0.
            if (l_neue_version > l_diese_version)
            {
                cls_msgbox.p_f_frm_msgbox_information_ok(pc_txt.neue_version_steht_zur_verfuegung + Environment.NewLine + Environment.NewLine +
                    pc_txt.diese_version + l_diese_version + Environment.NewLine + pc_txt.neue_version + l_neue_version, false, null, true);
            }
            else
            {
                cls_msgbox.p_f_frm_msgbox_information_ok(pc_txt.keine_neue_version + Environment.NewLine + Environment.NewLine +
                    pc_txt.diese_version + l_diese_version, false, null, true);
            }
        }
    }
}
