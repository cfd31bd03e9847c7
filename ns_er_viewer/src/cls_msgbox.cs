using System.Drawing;
using System.Windows.Forms;

namespace ns_er_viewer
{
    /// <summary>
    /// Meldungen in den eigenen Meldungsfenstern (frm_msgbox, frm_msgbox_v2), modal angezeigt.
    /// pr_stop_anzeigen zeigt das Symbol der Meldungsart, pr_titel ergänzt den Fenstertitel,
    /// pr_truetype false zeigt den Text in einer Festbreitenschrift in der Textbox (z.B. log-Listen).
    /// </summary>
    internal static class cls_msgbox
    {
        private const string pr_titel_fehler = " Fehler : ";

        internal static DialogResult p_f_frm_msgbox_error_ok(string pr_text, bool pr_stop_anzeigen = false, string pr_titel = null, bool pr_truetype = true)
        {
            return pr_f_frm_msgbox(pr_text, pr_stop_anzeigen, pr_titel_fehler + pr_titel, pr_truetype, SystemIcons.Error, pc_enum.std_buttons.ok, false);
        }

        internal static DialogResult p_f_frm_msgbox_warnung_ok(string pr_text, bool pr_stop_anzeigen = false, string pr_titel = null, bool pr_truetype = true)
        {
            return pr_f_frm_msgbox(pr_text, pr_stop_anzeigen, pc_txt.titel_warnung + pr_titel, pr_truetype, SystemIcons.Warning, pc_enum.std_buttons.ok, false);
        }

        /// <summary>Ok = DialogResult.OK, Abbrechen oder Schließen = DialogResult.Cancel.</summary>
        internal static DialogResult p_f_frm_msgbox_warnung_ok_cancel(string pr_text, bool pr_stop_anzeigen = false, string pr_titel = null, bool pr_truetype = true)
        {
            DialogResult l_dr = DialogResult.None;

            l_dr = pr_f_frm_msgbox(pr_text, pr_stop_anzeigen, pc_txt.titel_warnung + pr_titel, pr_truetype, SystemIcons.Warning, pc_enum.std_buttons.ok_abbrechen, false);

            // btn_beenden ("Abbrechen") liefert Abort
            if (l_dr != DialogResult.OK) { l_dr = DialogResult.Cancel; }

            return l_dr;
        }

        /// <summary>Text mit Verweisen (RichTextBox): ein Klick öffnet den Verweis.</summary>
        internal static DialogResult p_f_frm_msgbox_rtb_ok(string pr_text, bool pr_stop_anzeigen = false, string pr_titel = null, bool pr_truetype = true)
        {
            return pr_f_frm_msgbox(pr_text, pr_stop_anzeigen, pc_txt.titel_information + pr_titel, pr_truetype, SystemIcons.Information, pc_enum.std_buttons.ok, true);
        }

        /// <summary>
        /// Information in frm_msgbox_v2; Texte in Festbreitenschrift (pr_truetype false, die
        /// log-Listen) bekommen zusätzlich den Button "Speichern ...".
        /// </summary>
        internal static DialogResult p_f_frm_msgbox_information_ok(string pr_text, bool pr_stop_anzeigen = false, string pr_titel = null, bool pr_truetype = true)
        {
            cls_startwerte.p_v_default();

            using (frm_msgbox_v2 l_frm = new frm_msgbox_v2())
            {
                l_frm.p_titeltext = cls_statics.p_eigenschaften.p_programm_titel + pc_txt.titel_information + pr_titel;
                l_frm.p_button_modus_v2 = pr_truetype ? pc_enum.std_buttons_v2.ok : pc_enum.std_buttons_v2.ok_speichern;
                l_frm.p_button_default_modus = pc_enum.button_default_modus.ok;
                l_frm.p_anzeigetext_truetype = pr_truetype;
                // Meldungen stehen im Label neben dem Symbol, Listen in der Textbox (mit Bildlauf)
                if (pr_truetype)
                {
                    l_frm.p_lbl_meldung = pr_text;
                }
                else
                {
                    l_frm.p_lbl_meldung = string.Empty;
                    l_frm.p_tb_anzeigetext = pr_text;
                }
                l_frm.p_symbol = SystemIcons.Information;
                l_frm.p_symbol_anzeigen = pr_stop_anzeigen;
                l_frm.p_titelzeile_text_vollstaendig_sichtbar = true;

                return l_frm.ShowDialog();
            }
        }

        /// <summary>Standard-Meldungsbox von Windows Forms; sie braucht keine Programmeinstellungen.</summary>
        internal static DialogResult p_f_std_msgbox_error_ok(string pr_text, bool pr_stop_anzeigen = false)
        {
            return MessageBox.Show(pr_text, Application.ProductName + pr_titel_fehler, MessageBoxButtons.OK,
                pr_stop_anzeigen ? MessageBoxIcon.Stop : MessageBoxIcon.Error);
        }

        private static DialogResult pr_f_frm_msgbox(string l_text, bool l_symbol_anzeigen, string l_titel, bool l_truetype,
            Icon l_symbol, pc_enum.std_buttons l_buttons, bool l_rtb)
        {
            cls_startwerte.p_v_default();

            using (frm_msgbox l_frm = new frm_msgbox())
            {
                l_frm.p_titeltext = cls_statics.p_eigenschaften.p_programm_titel + l_titel;
                l_frm.p_button_modus = l_buttons;
                l_frm.p_button_default_modus = pc_enum.button_default_modus.ok;
                l_frm.p_anzeigetext_truetype = l_truetype;
                // Meldungen stehen im Label neben dem Symbol, Listen in der Textbox (mit Bildlauf)
                if (l_rtb)
                {
                    l_frm.p_lbl_meldung = string.Empty;
                    l_frm.p_rtb_meldung = l_text;
                }
                else if (l_truetype)
                {
                    l_frm.p_lbl_meldung = l_text;
                }
                else
                {
                    l_frm.p_lbl_meldung = string.Empty;
                    l_frm.p_tb_anzeigetext = l_text;
                }
                l_frm.p_symbol = l_symbol;
                l_frm.p_symbol_anzeigen = l_symbol_anzeigen;
                l_frm.p_titelzeile_text_vollstaendig_sichtbar = true;

                return l_frm.ShowDialog();
            }
        }
    }
}
