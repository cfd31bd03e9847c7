using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ns_er_viewer
{
    /// <summary>
    /// Die ini Dateien des Programms: prüfen, anlegen, schreiben und in cls_eigenschaften
    /// einlesen. Alle Werte stehen im Abschnitt [Parameter].
    /// </summary>
    internal class cls_ini
    {
        /// <summary>
        /// l_pruefen true: prüft die Datei gegen die Schlüssel des Dictionary; fehlt sie, wird sie
        /// mit seinen Werten angelegt; fehlende Schlüssel werden beim Schliessen mit den Standard
        /// Werten ergänzt (Hinweis ins log). l_pruefen false: schreibt die Datei neu aus dem
        /// Dictionary. Rückgabe: leer, wenn alles in Ordnung ist, sonst die Fehlermeldung.
        /// </summary>
        internal static string p_f_ini_check(string l_ini_datei, Dictionary<string, object> l_dic_parameter, bool l_pruefen)
        {
            cls_startwerte.p_v_default();

            cls_ini_thrid_party l_ini = null;
            string l_fehlend = null;
            int l_e = 0;

            if (!l_pruefen || !File.Exists(l_ini_datei))
            {
                if (l_pruefen)
                {
                    cls_loggen.p_f_meldung_loggen(pc_txt.ini_datei_nicht_gefunden + " " + pc_txt.ini_datei_standard_angelegt + " " + l_ini_datei);
                }
                return pr_f_ini_schreiben(l_ini_datei, l_dic_parameter);
            }

            try
            {
                l_e++;
                l_ini = new cls_ini_thrid_party(l_ini_datei);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_e));
                return pc_txt.fehler_beim_einlesen_ini + Environment.NewLine + l_ini_datei + Environment.NewLine;
            }

            l_fehlend = string.Empty;
            foreach (string l_schluessel in l_dic_parameter.Keys)
            {
                if (l_ini.GetValue(pc_txt.ini_parameter_abschnitt, l_schluessel, null) == null)
                {
                    l_fehlend += l_schluessel + " ";
                }
            }

            if (!string.IsNullOrEmpty(l_fehlend))
            {
                cls_loggen.p_f_meldung_loggen(pc_txt.ini_parameter_nicht_gefunden + l_fehlend + pc_txt.fehler_ini_datei_auswertung(l_ini_datei));
            }

            return string.Empty;
        }

        /// <summary>
        /// Liest die ini Datei des Programms in cls_eigenschaften ein; ein fehlender Schlüssel
        /// lässt den Standard Wert stehen. Rückgabe: die gelesene Datei, null bei einem Fehler.
        /// </summary>
        internal static cls_ini_thrid_party p_f_ini_auswerten_v4(string l_ini_datei)
        {
            cls_startwerte.p_v_default();

            cls_eigenschaften l_eig = cls_statics.p_eigenschaften;
            cls_ini_thrid_party l_ini = null;
            string l_a = pc_txt.ini_parameter_abschnitt;
            int l_zahl = 0;
            int l_e = 0;

            try
            {
                l_e++;
                l_ini = new cls_ini_thrid_party(l_ini_datei);

                l_eig.p_ini_standard_drucker = l_ini.GetValue(l_a, pc_txt.ini_standard_drucker, l_eig.p_ini_standard_drucker);
                l_eig.p_ini_datenbank = l_ini.GetValue(l_a, pc_txt.ini_datenbank, l_eig.p_ini_datenbank);
                l_eig.p_ini_datenbank_backup_ordner = l_ini.GetValue(l_a, pc_txt.ini_datenbank_backup_ordner, l_eig.p_ini_datenbank_backup_ordner);
                l_eig.p_ini_archiv_ordner = l_ini.GetValue(l_a, pc_txt.ini_archiv_ordner, l_eig.p_ini_archiv_ordner);
                l_eig.p_ini_archiv_backup_ordner = l_ini.GetValue(l_a, pc_txt.ini_archiv_backup_ordner, l_eig.p_ini_archiv_backup_ordner);
                l_eig.p_ini_pdf_ausgabe_pfad = l_ini.GetValue(l_a, pc_txt.ini_pdf_ausgabe_pfad, l_eig.p_ini_pdf_ausgabe_pfad);
                l_eig.p_ini_csv_ausgabe_pfad = l_ini.GetValue(l_a, pc_txt.ini_csv_ausgabe_pfad, l_eig.p_ini_csv_ausgabe_pfad);

                // keine ganze Zahl ergibt 0, das p_f_ini_werte_pruefen ablehnt
                int.TryParse(l_ini.GetValue(l_a, pc_txt.ini_frm_rechnung_breite, l_eig.p_ini_frm_rechnung_breite.ToString()), out l_zahl);
                l_eig.p_ini_frm_rechnung_breite = l_zahl;
                int.TryParse(l_ini.GetValue(l_a, pc_txt.ini_frm_rechnung_hoehe, l_eig.p_ini_frm_rechnung_hoehe.ToString()), out l_zahl);
                l_eig.p_ini_frm_rechnung_hoehe = l_zahl;
            }
            catch (Exception ex)
            {
                l_eig.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_e));
                l_ini = null;
            }

            return l_ini;
        }

        /// <summary>
        /// Prüft die eingelesenen Werte: Drucker, Datenbank und die Ausgabepfade nicht leer, die
        /// Grösse des Rechnungsfensters grösser 0. Ungültige Werte werden angezeigt.
        /// </summary>
        internal static bool p_f_ini_werte_pruefen()
        {
            cls_startwerte.p_v_default();

            cls_eigenschaften l_eig = cls_statics.p_eigenschaften;
            string l_fehler = null;

            l_fehler = string.Empty;
            if (string.IsNullOrEmpty(l_eig.p_ini_standard_drucker)) { l_fehler += pc_txt.ini_standard_drucker + Environment.NewLine; }
            if (string.IsNullOrEmpty(l_eig.p_ini_datenbank)) { l_fehler += pc_txt.ini_datenbank + Environment.NewLine; }
            if (l_eig.p_ini_frm_rechnung_breite <= 0) { l_fehler += pc_txt.ini_frm_rechnung_breite + Environment.NewLine; }
            if (l_eig.p_ini_frm_rechnung_hoehe <= 0) { l_fehler += pc_txt.ini_frm_rechnung_hoehe + Environment.NewLine; }
            if (string.IsNullOrEmpty(l_eig.p_ini_pdf_ausgabe_pfad)) { l_fehler += pc_txt.ini_pdf_ausgabe_pfad + Environment.NewLine; }
            if (string.IsNullOrEmpty(l_eig.p_ini_csv_ausgabe_pfad)) { l_fehler += pc_txt.ini_csv_ausgabe_pfad + Environment.NewLine; }

            if (string.IsNullOrEmpty(l_fehler)) { return true; }

            cls_fehler_loggen.p_f_meldung_loggen(pc_txt.ini_ungueltige_werte + " " + l_fehler.Replace(Environment.NewLine, " "));
            cls_msgbox.p_f_frm_msgbox_warnung_ok(pc_txt.ini_ungueltige_werte + Environment.NewLine + l_eig.p_ini_datei +
                Environment.NewLine + Environment.NewLine + l_fehler, false, null, true);
            return false;
        }

        /// <summary>
        /// Schreibt Kopf, Abschnitt [Parameter] und je Schlüssel eine Zeile Schluessel=Wert.
        /// </summary>
        private static string pr_f_ini_schreiben(string l_ini_datei, Dictionary<string, object> l_dic_parameter)
        {
            StringBuilder l_text = new StringBuilder();

            // die ini Datei des Programms hat den Kopf mit den Hinweisen zu den Ausgabepfaden
            l_text.Append(l_ini_datei == cls_statics.p_eigenschaften.p_ini_datei ? pc_txt.ini_header_v2 : pc_txt.ini_header);
            l_text.AppendLine(pc_txt.ini_parameter);
            foreach (KeyValuePair<string, object> l_item in l_dic_parameter)
            {
                l_text.AppendLine(l_item.Key + "=" + Convert.ToString(l_item.Value));
            }

            if (!cls_datei.p_f_datei_schreiben(l_ini_datei, l_text.ToString(), Encoding.Default))
            {
                return pc_txt.fehler_datei_nicht_erstellt + l_ini_datei + Environment.NewLine;
            }
            return string.Empty;
        }
    }
}
