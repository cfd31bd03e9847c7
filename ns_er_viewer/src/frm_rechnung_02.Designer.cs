using System.Drawing;
using System.Windows.Forms;

namespace ns_er_viewer
{
    public partial class frm_rechnung_02 : Form
    {
        private FlowLayoutPanel flp_buttons;
        private Button btn_archivieren;
        private Button btn_pdf_speichern;
        private Button btn_druck_vorschau;
        private Button btn_drucken;
        private Button btn_drucken_auswahl;
        private Button btn_eine_seite;
        private Button btn_zwei_seiten;
        private Button btn_vier_seiten;
        private Button btn_vorherige;
        private Button btn_naechste;
        private Label lbl_seite_von_seiten;
        private Button btn_schliessen;

        private TableLayoutPanel tlp_v_scroll;
        private TextBox tb_zoom_max;
        private VScrollBar v_scroll_bar;
        private TextBox tb_zoom_min;
        private Button btn_zoom;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The buttons sit in one row below the menu; the zoom controls (largest zoom, scroll bar,
        /// smallest zoom, 100 percent) stand on the right edge. The rest of the window is left for
        /// the print preview.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.flp_buttons = new FlowLayoutPanel();
            this.btn_archivieren = new Button();
            this.btn_pdf_speichern = new Button();
            this.btn_druck_vorschau = new Button();
            this.btn_drucken = new Button();
            this.btn_drucken_auswahl = new Button();
            this.btn_eine_seite = new Button();
            this.btn_zwei_seiten = new Button();
            this.btn_vier_seiten = new Button();
            this.btn_vorherige = new Button();
            this.btn_naechste = new Button();
            this.lbl_seite_von_seiten = new Label();
            this.btn_schliessen = new Button();
            this.tlp_v_scroll = new TableLayoutPanel();
            this.tb_zoom_max = new TextBox();
            this.v_scroll_bar = new VScrollBar();
            this.tb_zoom_min = new TextBox();
            this.btn_zoom = new Button();
            this.flp_buttons.SuspendLayout();
            this.tlp_v_scroll.SuspendLayout();
            this.SuspendLayout();

            pr_v_button_anlegen(this.btn_archivieren, "btn_archivieren", "Archivieren");
            pr_v_button_anlegen(this.btn_pdf_speichern, "btn_pdf_speichern", "PDF");
            pr_v_button_anlegen(this.btn_druck_vorschau, "btn_druck_vorschau", "Druckvorschau");
            pr_v_button_anlegen(this.btn_drucken, "btn_drucken", "Drucken");
            pr_v_button_anlegen(this.btn_drucken_auswahl, "btn_drucken_auswahl", "Drucken ...");
            pr_v_button_anlegen(this.btn_eine_seite, "btn_eine_seite", "1 Seite");
            pr_v_button_anlegen(this.btn_zwei_seiten, "btn_zwei_seiten", "2 Seiten");
            pr_v_button_anlegen(this.btn_vier_seiten, "btn_vier_seiten", "4 Seiten");
            pr_v_button_anlegen(this.btn_vorherige, "btn_vorherige", "<");
            pr_v_button_anlegen(this.btn_naechste, "btn_naechste", ">");
            pr_v_button_anlegen(this.btn_schliessen, "btn_schliessen", "Schließen");
            pr_v_button_anlegen(this.btn_zoom, "btn_zoom", "100%");

            this.lbl_seite_von_seiten.AutoSize = true;
            this.lbl_seite_von_seiten.Name = "lbl_seite_von_seiten";
            this.lbl_seite_von_seiten.Margin = new Padding(3, 9, 3, 3);
            this.lbl_seite_von_seiten.Text = "Seite 1 von 1";

            this.flp_buttons.AutoSize = true;
            this.flp_buttons.Dock = DockStyle.Top;
            this.flp_buttons.Name = "flp_buttons";
            this.flp_buttons.Controls.Add(this.btn_archivieren);
            this.flp_buttons.Controls.Add(this.btn_pdf_speichern);
            this.flp_buttons.Controls.Add(this.btn_druck_vorschau);
            this.flp_buttons.Controls.Add(this.btn_drucken);
            this.flp_buttons.Controls.Add(this.btn_drucken_auswahl);
            this.flp_buttons.Controls.Add(this.btn_eine_seite);
            this.flp_buttons.Controls.Add(this.btn_zwei_seiten);
            this.flp_buttons.Controls.Add(this.btn_vier_seiten);
            this.flp_buttons.Controls.Add(this.btn_vorherige);
            this.flp_buttons.Controls.Add(this.lbl_seite_von_seiten);
            this.flp_buttons.Controls.Add(this.btn_naechste);
            this.flp_buttons.Controls.Add(this.btn_schliessen);

            this.tb_zoom_max.Dock = DockStyle.Fill;
            this.tb_zoom_max.Name = "tb_zoom_max";
            this.tb_zoom_max.TextAlign = HorizontalAlignment.Right;

            this.v_scroll_bar.Name = "v_scroll_bar";
            this.v_scroll_bar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;

            this.tb_zoom_min.Dock = DockStyle.Fill;
            this.tb_zoom_min.Name = "tb_zoom_min";
            this.tb_zoom_min.TextAlign = HorizontalAlignment.Right;

            this.btn_zoom.AutoSize = false;
            this.btn_zoom.Dock = DockStyle.Fill;

            this.tlp_v_scroll.ColumnCount = 1;
            this.tlp_v_scroll.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlp_v_scroll.RowCount = 4;
            this.tlp_v_scroll.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp_v_scroll.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlp_v_scroll.RowStyles.Add(new RowStyle(SizeType.Absolute, 26F));
            this.tlp_v_scroll.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tlp_v_scroll.Controls.Add(this.tb_zoom_max, 0, 0);
            this.tlp_v_scroll.Controls.Add(this.v_scroll_bar, 0, 1);
            this.tlp_v_scroll.Controls.Add(this.tb_zoom_min, 0, 2);
            this.tlp_v_scroll.Controls.Add(this.btn_zoom, 0, 3);
            this.tlp_v_scroll.Dock = DockStyle.Right;
            this.tlp_v_scroll.Name = "tlp_v_scroll";
            this.tlp_v_scroll.Width = 56;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1000, 760);
            this.Controls.Add(this.tlp_v_scroll);
            this.Controls.Add(this.flp_buttons);
            this.Name = "frm_rechnung_02";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.flp_buttons.ResumeLayout(false);
            this.flp_buttons.PerformLayout();
            this.tlp_v_scroll.ResumeLayout(false);
            this.tlp_v_scroll.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private static void pr_v_button_anlegen(Button l_button, string l_name, string l_text)
        {
            l_button.AutoSize = true;
            l_button.Name = l_name;
            l_button.Text = l_text;
            l_button.UseVisualStyleBackColor = true;
        }
    }
}
