using System.Windows.Forms;

namespace ns_er_viewer
{
    /// <summary>
    /// Öffnet das Fenster Extras / Optionen.
    /// </summary>
    internal class cls_extras_optionen
    {
        /// <summary>
        /// Aus dem Menü: zeigt das Fenster (nicht modal) mit der Seite des Modus; ein schon
        /// offenes Fenster kommt nach vorn.
        /// </summary>
        internal static void p_v_optionen_oeffnen(pc_enum.frm_extras_optionen_modus l_modus)
        {
            cls_startwerte.p_v_default();

            if (cls_statics.p_eigenschaften.p_frm_extras_optionen != null && cls_statics.p_eigenschaften.p_frm_extras_optionen.Visible)
            {
                cls_statics.p_eigenschaften.p_frm_extras_optionen.Activate();
                return;
            }

            cls_statics.p_eigenschaften.p_frm_extras_optionen = new frm_extras_optionen(l_modus);
            cls_statics.p_eigenschaften.p_frm_extras_optionen.Show();
        }

        /// <summary>
        /// Wenn eine Einstellung fehlt: zeigt l_meldung (wenn nicht leer), dann das Fenster modal
        /// mit der Seite des Modus. true, wenn die Einstellungen mit OK übernommen wurden.
        /// </summary>
        internal static bool p_f_frm_optionen_oeffnen(pc_enum.frm_extras_optionen_modus l_modus, string l_meldung)
        {
            cls_startwerte.p_v_default();

            if (!string.IsNullOrEmpty(l_meldung))
            {
                cls_msgbox.p_f_frm_msgbox_information_ok(l_meldung, false, null, true);
            }

            using (frm_extras_optionen l_frm = new frm_extras_optionen(l_modus))
            {
                cls_statics.p_eigenschaften.p_frm_extras_optionen = l_frm;
                return l_frm.ShowDialog() == DialogResult.OK;
            }
        }
    }
}
