/*
 * Shows the embedded-file table of one loaded invoice in a grid and saves those files on a
 * separate thread. The caller sets p_rechnung_02 before the form loads. Load then binds that
 * invoice's table through a BindingSource, adds the invoice's file name to the title, sets up the
 * grid and enables saving only when the save module is active. A save click first runs
 * cls_menue_code.p_v_stop_zuruecksetzen, then starts an STA thread that passes the invoice and
 * this form to cls_datei.p_v_dateien_speichern.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace ns_er_viewer
{
    /// <summary>
    /// This shows the files embedded in one invoice in a read-only grid and saves them to a chosen
    /// folder.
    /// </summary>
    public class frm_enthaltene_dateien : Form
    {
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Button btn_schliessen;
        private Button btn_speichern;
        private DataGridView dgv_dateien;
        private IContainer components = null;

        public frm_enthaltene_dateien()
        {
            cls_startwerte.p_v_default();

            DoubleBuffered = true;
            // InitializeComponent must run before the handlers below are attached, because the
            // buttons they hook into are created there.
            InitializeComponent();

            this.Load += pr_v_frm_enthaltene_dateien_load;
            this.btn_schliessen.Click += pr_v_btn_abbrechen_click;
            // Click handlers run in the order they are attached, so p_v_stop_zuruecksetzen always
            // runs before pr_v_btn_speichern_click starts the save thread.
            this.btn_speichern.Click += cls_menue_code.p_v_stop_zuruecksetzen;
            this.btn_speichern.Click += pr_v_btn_speichern_click;

            // Load extends this title with " - " and the invoice's file name, e.g. "Enthaltene
            // Dateien - a.xml".
            this.Text = "Enthaltene Dateien";

            this.DoubleBuffered = true;
            this.DialogResult = DialogResult.None;
            this.Icon = Properties.Resources.auge_12;
        }
        /// <summary>
        /// This must be set before the form loads, because Load reads its table and file name
        /// without a null check.
        /// </summary>
        internal cls_rechnung_02 p_rechnung_02 { get; set; } = null;
        /// <summary>
        /// A new instance is created on each Load; it links the grid to the invoice's table.
        /// </summary>
        private BindingSource pr_binding_source { get; set; } = null;
        private void pr_v_frm_enthaltene_dateien_load(Object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            pr_binding_source = null;
            pr_binding_source = new BindingSource();
            pr_binding_source.DataSource = p_rechnung_02.p_dt_enthaltene_dateien;

            this.Text = this.Text + " - " + p_rechnung_02.p_xml_datei;

            this.dgv_dateien.DataSource = pr_binding_source;
            // The columns come from the binding, so they are set up after DataSource. The table
            // needs at least one column, since the last one is indexed as Count - 1.
            pr_f_dgv_einstellen(this.dgv_dateien);

            btn_speichern.Enabled = false;
            // Saving stays disabled unless the save module is active.
            if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_dokument_speichern) { btn_speichern.Enabled = true; }
            pr_v_tooltips_erstellen();
        }
        private void pr_v_btn_abbrechen_click(Object sender, EventArgs e)
        {
            this.p_v_frm_close();
        }
        private void pr_v_btn_speichern_click(Object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            Thread l_thread = null;

            l_thread = null;
            // The save runs on its own thread. A folder selection dialog needs a single-threaded
            // apartment, so the state is set before Start.
            l_thread = new Thread(pr_v_dateien_speichern);
            l_thread.SetApartmentState(ApartmentState.STA);
            // Start returns at once and the thread is not joined, so the UI thread is not blocked
            // while the files are saved.
            l_thread.Start();
        }
        /// <summary>
        /// The grid is changed in place and also returned, and the call in Load does not use the
        /// return value.
        /// </summary>
        private DataGridView pr_f_dgv_einstellen(DataGridView l_dgv)
        {
            cls_startwerte.p_v_default();

            // ReadOnly together with EditProgrammatically keeps the user from editing any cell.
            l_dgv.ReadOnly = true;
            l_dgv.MultiSelect = false;
            l_dgv.BackgroundColor = Color.White;

            l_dgv.AllowDrop = false;
            l_dgv.AllowUserToAddRows = false;
            l_dgv.AllowUserToDeleteRows = false;
            l_dgv.AllowUserToResizeRows = false;
            l_dgv.AllowUserToOrderColumns = false;
            l_dgv.AllowUserToResizeColumns = false;

            l_dgv.RowHeadersVisible = false;

            l_dgv.SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;

            l_dgv.EditMode = DataGridViewEditMode.EditProgrammatically;

            l_dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;

            // Each bound column sizes to its content and cannot be sorted from its header. The
            // last column's size mode is replaced after this loop.
            foreach (DataGridViewColumn l_col in l_dgv.Columns)
            {
                l_col.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                l_col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // The last column fills the remaining width, but never below the shared minimum width.
            l_dgv.Columns[l_dgv.Columns.Count - 1].MinimumWidth = cls_statics.p_suche_min_breite_letzte_spalte;
            l_dgv.Columns[l_dgv.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            return l_dgv;
        }
        private void pr_v_dateien_speichern()
        {
            // This runs on the STA thread started by the save click, not on the UI thread.
            cls_datei.p_v_dateien_speichern(this.p_rechnung_02, this);
        }
        private void pr_v_tooltips_erstellen()
        {
            ToolTip l_tip = new ToolTip();

            l_tip.SetToolTip(this.btn_speichern, "Öffnet einen Verzeichznis Auswahl Dialog.\r\nIn dem gewählten Verzeichnis werden die\r\nenthaltenen Dokumente abgelegt (gespeichert).");
            l_tip.SetToolTip(this.btn_schliessen, "Schliesst das Fenster.");
        }
        /// <summary>
        /// Used by the close button; Close raises the usual FormClosing and FormClosed events.
        /// </summary>
        internal void p_v_frm_close()
        {
            this.Close();
        }
        protected override void Dispose(Boolean disposing)
        {
            // components is never assigned in InitializeComponent, so only base.Dispose releases
            // anything here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.btn_schliessen = new Button();
            this.btn_speichern = new Button();
            this.dgv_dateien = new DataGridView();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)this.dgv_dateien).BeginInit();
            this.SuspendLayout();

            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.dgv_dateien, 1, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Size = new Size(317, 172);
            this.tableLayoutPanel1.TabIndex = 0;

            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.btn_schliessen, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.btn_speichern, 1, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(10, 130);
            this.tableLayoutPanel2.Margin = new Padding(0, 3, 0, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.Size = new Size(297, 29);
            this.tableLayoutPanel2.TabIndex = 0;

            this.btn_schliessen.AutoSize = true;
            this.btn_schliessen.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btn_schliessen.Dock = DockStyle.Fill;
            this.btn_schliessen.Location = new Point(209, 3);
            this.btn_schliessen.MinimumSize = new Size(85, 0);
            this.btn_schliessen.Name = "btn_schliessen";
            this.btn_schliessen.Size = new Size(85, 23);
            this.btn_schliessen.TabIndex = 0;
            this.btn_schliessen.Text = "Schliessen";
            this.btn_schliessen.UseVisualStyleBackColor = true;

            this.btn_speichern.AutoSize = true;
            this.btn_speichern.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.btn_speichern.Dock = DockStyle.Fill;
            this.btn_speichern.Location = new Point(118, 3);
            this.btn_speichern.MinimumSize = new Size(85, 0);
            this.btn_speichern.Name = "btn_speichern";
            this.btn_speichern.Size = new Size(85, 23);
            this.btn_speichern.TabIndex = 1;
            this.btn_speichern.Text = "Speichern";
            this.btn_speichern.UseVisualStyleBackColor = true;

            this.dgv_dateien.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_dateien.Dock = DockStyle.Fill;
            this.dgv_dateien.Location = new Point(13, 13);
            this.dgv_dateien.Name = "dgv_dateien";
            this.dgv_dateien.Size = new Size(291, 111);
            this.dgv_dateien.TabIndex = 1;

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(317, 172);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "frm_enthaltene_dateien";
            this.SizeGripStyle = SizeGripStyle.Show;
            this.Text = "frm_enthaltene_dateien";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((ISupportInitialize)this.dgv_dateien).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
