/*
 * Shows a short text in a button-less window that sizes itself around it. The label auto-sizes
 * with 10 pixels of padding, and the form grows or shrinks with it but never below 200 by 60.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ns_er_viewer
{
    /// <summary>
    /// Einfaches Meldungsfenster ohne Buttons, das nicht modal angezeigt wird. Es steht in
    /// cls_eigenschaften.p_liste_frm_msgbox_simple und wird am Programmende mit p_v_frm_close
    /// geschlossen.
    /// </summary>
    internal class frm_msgbox_simple : Form
    {
        private Label pr_lbl_meldung = null;

        /// <summary>
        /// Reads and writes the label text directly; because label and form both auto-size, a
        /// longer text widens the open window.
        /// </summary>
        internal string p_meldung
        {
            get { return pr_lbl_meldung.Text; }
            set { pr_lbl_meldung.Text = value; }
        }

        public frm_msgbox_simple()
        {
            cls_startwerte.p_v_default();

            pr_lbl_meldung = new Label();
            pr_lbl_meldung.AutoSize = true;
            pr_lbl_meldung.Padding = new Padding(10);
            pr_lbl_meldung.Font = cls_statics.p_font_ms_sans_serif_9_75;
            pr_lbl_meldung.ForeColor = cls_statics.p_text_farbe_blau;

            this.Controls.Add(pr_lbl_meldung);
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.MinimumSize = new Size(200, 60);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.Text = cls_statics.p_eigenschaften.p_programm_titel;
            this.Icon = Properties.Resources.auge_12;
        }

        /// <summary>Schließt das Fenster.</summary>
        internal void p_v_frm_close()
        {
            // Closing a form shown without a modal loop also disposes it, so the instance cannot
            // be shown again afterwards.
            this.Close();
        }
    }
}
