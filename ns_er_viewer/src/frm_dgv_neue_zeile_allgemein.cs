/*
 * Asks for the values of one new grid row. The constructor builds one column per given header and
 * adds a single empty row. Ok commits any open edit, copies that row's cells into p_werte and
 * closes with OK. Abbrechen closes with Cancel and leaves p_werte null, so p_werte has values only
 * after an OK result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ns_bits_controls;

namespace ns_er_viewer
{
    /// <summary>
    /// Dialog for one new grid row: one empty, editable row with the given column headers. Ok
    /// closes with OK and leaves the entered cells in p_werte, in column order.
    /// </summary>
    internal class frm_dgv_neue_zeile_allgemein : Form
    {
        /// <summary>
        /// Null until Ok is clicked; after that it holds one entry per column, where index i is the
        /// text of column i and an untouched cell gives an empty string, because Convert.ToString
        /// turns null into "".
        /// </summary>
        internal string[] p_werte { get; private set; } = null;

        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tlp_buttons;
        private Button btn_ok;
        private Button btn_abbrechen;
        private uc_dgv uc_dgv;
        private IContainer components = null;

        internal frm_dgv_neue_zeile_allgemein(string[] l_spalten, string l_titel)
        {
            cls_startwerte.p_v_default();

            this.DoubleBuffered = true;
            this.InitializeComponent();

            // Registered before pr_v_btn_ok_click, so it runs first on every click, since handlers
            // fire in the order they were added.
            this.btn_ok.Click += cls_menue_code.p_v_stop_zuruecksetzen;
            this.btn_ok.Click += pr_v_btn_ok_click;
            this.btn_abbrechen.Click += pr_v_btn_abbrechen_click;

            if (l_spalten != null)
            {
                for (int i = 0; i < l_spalten.Length; i++)
                {
                    // Columns are named col_0, col_1, … and keep the header order, so headers
                    // {"Name","Ort"} give two columns and one empty row.
                    this.uc_dgv.Columns.Add("col_" + i, l_spalten[i]);
                }
                // Only this one row exists, and the designer disallows adding or deleting rows, so
                // it is always Rows[0] in the Ok handler.
                this.uc_dgv.Rows.Add();
            }

            this.Text = l_titel;
            this.DialogResult = DialogResult.None;
            this.Icon = Properties.Resources.auge_12;
        }

        private void pr_v_btn_ok_click(object sender, EventArgs e)
        {
            // A cell still being edited is taken over before the values are read.
            this.uc_dgv.EndEdit();

            p_werte = new string[this.uc_dgv.Columns.Count];
            for (int i = 0; i < this.uc_dgv.Columns.Count; i++)
            {
                p_werte[i] = Convert.ToString(this.uc_dgv.Rows[0].Cells[i].Value);
            }

            // Set before Close so the caller of ShowDialog gets OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void pr_v_btn_abbrechen_click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tlp_buttons = new TableLayoutPanel();
            this.btn_ok = new Button();
            this.btn_abbrechen = new Button();
            this.uc_dgv = new uc_dgv();
            this.tableLayoutPanel1.SuspendLayout();
            this.tlp_buttons.SuspendLayout();
            ((ISupportInitialize)this.uc_dgv).BeginInit();
            this.SuspendLayout();

            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.uc_dgv, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tlp_buttons, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new Padding(7);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());

            this.tlp_buttons.AutoSize = true;
            this.tlp_buttons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tlp_buttons.ColumnCount = 3;
            this.tlp_buttons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlp_buttons.ColumnStyles.Add(new ColumnStyle());
            this.tlp_buttons.ColumnStyles.Add(new ColumnStyle());
            this.tlp_buttons.Controls.Add(this.btn_ok, 1, 0);
            this.tlp_buttons.Controls.Add(this.btn_abbrechen, 2, 0);
            this.tlp_buttons.Dock = DockStyle.Fill;
            this.tlp_buttons.Margin = new Padding(0, 3, 0, 0);
            this.tlp_buttons.Name = "tlp_buttons";
            this.tlp_buttons.RowCount = 1;
            this.tlp_buttons.RowStyles.Add(new RowStyle());

            this.btn_ok.AutoSize = true;
            this.btn_ok.MinimumSize = new Size(85, 23);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Text = "Ok";
            this.btn_ok.UseVisualStyleBackColor = true;

            this.btn_abbrechen.AutoSize = true;
            this.btn_abbrechen.MinimumSize = new Size(85, 23);
            this.btn_abbrechen.Name = "btn_abbrechen";
            this.btn_abbrechen.Text = "Abbrechen";
            this.btn_abbrechen.UseVisualStyleBackColor = true;

            this.uc_dgv.AllowUserToAddRows = false;
            this.uc_dgv.AllowUserToDeleteRows = false;
            this.uc_dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.uc_dgv.BackgroundColor = Color.White;
            this.uc_dgv.DefaultCellStyle.ForeColor = cls_statics.p_text_farbe_blau;
            this.uc_dgv.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.uc_dgv.Dock = DockStyle.Fill;
            this.uc_dgv.Name = "uc_dgv";
            this.uc_dgv.RowHeadersVisible = false;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(600, 140);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new Size(300, 140);
            this.Name = "frm_dgv_neue_zeile_allgemein";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tlp_buttons.ResumeLayout(false);
            this.tlp_buttons.PerformLayout();
            ((ISupportInitialize)this.uc_dgv).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
