/*
 * Shows a DataTable read-only in a grid and lets the user close the window, continue, or save the
 * rows as a tab-separated text file. The caller sets p_std_buttons_v2 and
 * p_immer_im_vordergrund_halten before showing the form, because pr_v_frm_load reads them once to
 * pick the visible buttons and TopMost. The window size is shared through
 * cls_statics.p_eigenschaften.p_frm_dgv_aktuelle_groesse: closing in normal state stores it and
 * the next load reuses it. Schliessen and Weiter close the form with Cancel or Yes as its
 * DialogResult.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ns_bits_controls;

namespace ns_er_viewer
{
    /// <summary>
    /// Shows a table read-only in a grid, for example the findings of the plausibility check of
    /// one invoice. The buttons come from p_std_buttons_v2: Schliessen, Weiter (returns Yes) and
    /// Speichern (writes the lines of the table to a text file).
    /// </summary>
    internal class frm_dgv : Form
    {
        #region Eigenschaften
        /// <summary>
        /// die Datei, zu der die Tabelle gehört (auch der Fenstertitel)
        /// </summary>
        internal string p_xml_datei { get; set; } = null;
        /// <summary>
        /// Read only in pr_v_frm_load; none, or any value other than the two save layouts, shows
        /// only Schliessen.
        /// </summary>
        internal pc_enum.std_buttons_v2 p_std_buttons_v2 { get; set; } = pc_enum.std_buttons_v2.none;
        internal bool p_immer_im_vordergrund_halten { get; set; } = false;

        /// <summary>
        /// Bound to the grid at load and written row by row by Speichern; when null the saved file
        /// is empty.
        /// </summary>
        private DataTable pr_tabelle { get; set; } = null;

        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tlp_buttons;
        private Button btn_schliessen;
        private Button btn_weiter;
        private Button btn_speichern;
        private uc_dgv uc_dgv;
        private IContainer components = null;
        #endregion Eigenschaften

        internal frm_dgv(DataTable l_tabelle, string l_xml_datei)
        {
            cls_startwerte.p_v_default();

            this.DoubleBuffered = true;
            this.InitializeComponent();

            this.Load += pr_v_frm_load;
            this.FormClosing += pr_v_frm_closing;
            this.btn_schliessen.Click += pr_v_btn_schliessen_click;
            // Handlers run in the order they are added, so p_v_stop_zuruecksetzen runs before the
            // Weiter and Speichern handlers.
            this.btn_weiter.Click += cls_menue_code.p_v_stop_zuruecksetzen;
            this.btn_weiter.Click += pr_v_btn_weiter_click;
            this.btn_speichern.Click += cls_menue_code.p_v_stop_zuruecksetzen;
            this.btn_speichern.Click += pr_v_btn_speichern_click;

            this.pr_tabelle = l_tabelle;
            this.p_xml_datei = l_xml_datei;

            // When the form is shown as a dialog and closed with the title bar button, the result
            // becomes Cancel.
            this.DialogResult = DialogResult.None;
            this.Icon = Properties.Resources.auge_12;
        }

        #region Methoden
        internal void p_v_frm_close()
        {
            this.Close();
        }

        /// <summary>
        /// A minimized window is restored first, because BringToFront and Activate alone leave it
        /// on the taskbar.
        /// </summary>
        internal void p_v_frm_bring_to_front()
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Normal;
            }
            this.BringToFront();
            this.Activate();
        }

        private void pr_v_frm_load(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            if (string.IsNullOrEmpty(this.p_xml_datei) == false)
            {
                this.Text = this.p_xml_datei;
            }

            // The last size a user gave such a window is taken over for the next one.
            if (cls_statics.p_eigenschaften.p_frm_dgv_aktuelle_groesse.IsEmpty == false)
            {
                // An empty stored size (0 x 0), as before any window was closed, keeps the
                // designer size of 700 x 450 client pixels.
                this.Size = cls_statics.p_eigenschaften.p_frm_dgv_aktuelle_groesse;
            }

            this.uc_dgv.DataSource = this.pr_tabelle;
            this.uc_dgv.ClearSelection();

            this.btn_schliessen.Visible = false;
            this.btn_weiter.Visible = false;
            this.btn_speichern.Visible = false;

            if (this.p_std_buttons_v2 == pc_enum.std_buttons_v2.schliessen_speichern)
            {
                this.btn_schliessen.Visible = true;
                this.btn_speichern.Visible = true;
            }
            else if (this.p_std_buttons_v2 == pc_enum.std_buttons_v2.schliessen_weiter_speichern)
            {
                this.btn_schliessen.Visible = true;
                this.btn_weiter.Visible = true;
                this.btn_speichern.Visible = true;
            }
            else
            {
                this.btn_schliessen.Visible = true;
            }

            this.TopMost = this.p_immer_im_vordergrund_halten;
        }

        private void pr_v_frm_closing(object sender, FormClosingEventArgs e)
        {
            // Only the normal state is stored, so closing a maximized or minimized window does not
            // replace the last size the user set.
            if (this.WindowState == FormWindowState.Normal)
            {
                cls_statics.p_eigenschaften.p_frm_dgv_aktuelle_groesse = this.Size;
            }
        }

        private void pr_v_btn_schliessen_click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void pr_v_btn_weiter_click(object sender, EventArgs e)
        {
            // Yes tells the caller to show the table again in a window of its own.
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void pr_v_btn_speichern_click(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            StringBuilder l_sb = null;
            string l_pfad = null;
            bool l_ausgefuehrt = false;
            int l_schritt = 0;
            byte l_start = 1;
            byte l_ende = 1;

            // Both bounds start at 1, so the body runs once; l_start++ ends it, and break leaves
            // that single pass early.
            for (; l_start == l_ende; l_start++)
            {
                l_pfad = string.Empty;
                l_pfad = cls_allgemeine.p_f_datei_speichern_unter("", ".txt");
                // A cancelled dialog gives an empty path: nothing is written.
                if (string.IsNullOrEmpty(l_pfad)) { break; }

                l_sb = null;
                l_sb = new StringBuilder();
                // One line per row, the cells of a row separated by tabs.
                if (this.pr_tabelle != null)
                {
                    foreach (DataRow l_row in this.pr_tabelle.Rows)
                    {
                        // ItemArray values are turned into text, with DBNull giving an empty
                        // string; a row of "a", DBNull and 3 becomes "a\t\t3".
                        l_sb.AppendLine(string.Join("\t", l_row.ItemArray));
                    }
                }

                l_ausgefuehrt = false;
                l_ausgefuehrt = cls_datei.p_f_datei_schreiben(l_pfad, l_sb.ToString(), Encoding.Default);
                l_schritt++;
                if (!l_ausgefuehrt)
                {
                    // A failed write sets the shared stop flag from cls_stop.p_f_err, passing the
                    // step count as text, here "1".
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_schritt));
                }
                // With the stop flag set, the success message is not shown.
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                cls_meldungen.p_f_datei_speichern_erfolgfreich_meldung(l_pfad);
            }
            l_start = 0;
            l_sb = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid takes the full-height first row and the button row sizes to its content; the
        /// 100% first column pushes Speichern, Weiter and Schliessen to the right.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tlp_buttons = new TableLayoutPanel();
            this.btn_schliessen = new Button();
            this.btn_weiter = new Button();
            this.btn_speichern = new Button();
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
            this.tlp_buttons.ColumnCount = 4;
            this.tlp_buttons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlp_buttons.ColumnStyles.Add(new ColumnStyle());
            this.tlp_buttons.ColumnStyles.Add(new ColumnStyle());
            this.tlp_buttons.ColumnStyles.Add(new ColumnStyle());
            this.tlp_buttons.Controls.Add(this.btn_speichern, 1, 0);
            this.tlp_buttons.Controls.Add(this.btn_weiter, 2, 0);
            this.tlp_buttons.Controls.Add(this.btn_schliessen, 3, 0);
            this.tlp_buttons.Dock = DockStyle.Fill;
            this.tlp_buttons.Margin = new Padding(0, 3, 0, 0);
            this.tlp_buttons.Name = "tlp_buttons";
            this.tlp_buttons.RowCount = 1;
            this.tlp_buttons.RowStyles.Add(new RowStyle());

            this.btn_speichern.AutoSize = true;
            this.btn_speichern.MinimumSize = new Size(85, 23);
            this.btn_speichern.Name = "btn_speichern";
            this.btn_speichern.Text = "Speichern ...";
            this.btn_speichern.UseVisualStyleBackColor = true;

            this.btn_weiter.AutoSize = true;
            this.btn_weiter.MinimumSize = new Size(85, 23);
            this.btn_weiter.Name = "btn_weiter";
            this.btn_weiter.Text = "Weiter";
            this.btn_weiter.UseVisualStyleBackColor = true;

            this.btn_schliessen.AutoSize = true;
            this.btn_schliessen.MinimumSize = new Size(85, 23);
            this.btn_schliessen.Name = "btn_schliessen";
            this.btn_schliessen.Text = "Schliessen";
            this.btn_schliessen.UseVisualStyleBackColor = true;

            // The table has one unnamed column, so the grid shows neither column nor row headers.
            this.uc_dgv.AllowUserToAddRows = false;
            this.uc_dgv.AllowUserToDeleteRows = false;
            this.uc_dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.uc_dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.uc_dgv.BackgroundColor = Color.White;
            this.uc_dgv.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.uc_dgv.ColumnHeadersVisible = false;
            this.uc_dgv.DefaultCellStyle.ForeColor = cls_statics.p_text_farbe_blau;
            this.uc_dgv.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            this.uc_dgv.Dock = DockStyle.Fill;
            this.uc_dgv.Name = "uc_dgv";
            this.uc_dgv.ReadOnly = true;
            this.uc_dgv.RowHeadersVisible = false;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(700, 450);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new Size(300, 200);
            this.Name = "frm_dgv";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "frm_dgv";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tlp_buttons.ResumeLayout(false);
            this.tlp_buttons.PerformLayout();
            ((ISupportInitialize)this.uc_dgv).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Methoden
    }
}
