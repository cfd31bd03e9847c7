/*
 * Shows a message window that lays out a line- and tab-separated text as a grid in a scrollable
 * table panel, with an optional header line and an Ok button. Callers set p_meldung, p_titeltext,
 * p_tabelle_ueberschrift, the element kind and an optional font and color before the form loads.
 * The Load handler applies them and, for a non-empty message, calls pr_v_tlp_definieren, which
 * builds one Label, TextBox or RichTextBox per cell in tlp_text and then sizes the window from the
 * grid. Pressing Ok sets the dialog result to OK and closes the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;

namespace ns_er_viewer
{
    /// <summary>
    /// Window holding a header label, the text grid and the Ok button, placed by the designer
    /// layout in InitializeComponent.
    /// </summary>
    public class frm_msgbox_simple_tlp : Form
    {
        //test_20210511_start
        internal Color p_schrift_farbe
        {
            get;
            set;
        } = default;

        /// <summary>
        /// Selects which control kind pr_v_tlp_definieren creates per cell. With the default none
        /// the grid gets its row and column counts but no controls, and only tb and rtb run the
        /// measuring pass.
        /// </summary>
        internal pc_enum.frm_msgbox_simple_tlp_element p_frm_msgbox_simple_tlp_element
        {
            get;
            set;
        } = pc_enum.frm_msgbox_simple_tlp_element.none;

        /// <summary>
        /// Optional font; when null, the header and the cells use
        /// cls_statics.p_font_ms_sans_serif_9_75. p_schrift_farbe works the same way for the text
        /// color and replaces cls_statics.p_text_farbe_blau only when it differs from the default
        /// Color.
        /// </summary>
        internal Font p_schrift_art
        {
            get;
            set;
        } = null;
        //test_20210511_end

        internal string p_titeltext
        {
            get;
            set;
        } = null;

        /// <summary>
        /// Header text above the grid; null or empty hides the header label.
        /// </summary>
        internal string p_tabelle_ueberschrift
        {
            get;
            set;
        } = null;

        /// <summary>
        /// Text to show: lines are split on CR LF and the cells of a line on tab characters, so a
        /// line without a tab is one cell. Null or empty leaves the grid unbuilt.
        /// </summary>
        internal string p_meldung
        {
            get;
            set;
        } = null;

        private System.ComponentModel.IContainer components = null;
        
        public frm_msgbox_simple_tlp()
        {
            cls_startwerte.p_v_default();

            InitializeComponent();

            this.Load += new System.EventHandler(this.pr_v_frm_load);
            this.Shown += new System.EventHandler(this.pr_v_frm_shown);
            this.btn_ok.Click += new System.EventHandler(this.pr_v_btn_ok_click);

            this.DoubleBuffered = true;

            // Starts at None, so the result becomes OK only through the Ok button handler.
            this.DialogResult = DialogResult.None;

            this.Icon = Properties.Resources.auge_12;
        }

        private void pr_v_frm_load(object sender, System.EventArgs e)
        {
            cls_startwerte.p_v_default();

            // The title is replaced only for a non-empty p_titeltext; otherwise the designer text
            // stays.
            if (string.IsNullOrEmpty(this.p_titeltext) == false)
            {
                this.Text = this.p_titeltext;
            }

            if (string.IsNullOrEmpty(this.p_tabelle_ueberschrift) == true)
            {
                this.lbl_tabelle_ueberschrift.Hide();
            }
            else
            {
                this.lbl_tabelle_ueberschrift.Text = this.p_tabelle_ueberschrift;
                // The default font and color are set first so that p_schrift_art and
                // p_schrift_farbe, when given, replace them.
                this.lbl_tabelle_ueberschrift.Font = cls_statics.p_font_ms_sans_serif_9_75;
                this.lbl_tabelle_ueberschrift.ForeColor = cls_statics.p_text_farbe_blau;

                //test_20210511_start
                if (this.p_schrift_art != null)
                {
                    this.lbl_tabelle_ueberschrift.Font = this.p_schrift_art;
                }

                if (this.p_schrift_farbe != default)
                {
                    this.lbl_tabelle_ueberschrift.ForeColor = this.p_schrift_farbe;
                }
                //test_20210511_end
            }

            if (string.IsNullOrEmpty(this.p_meldung) == false)
            {
                // The grid is built in Load, after the caller has set the properties and before
                // the first display, so the window size chosen at the end of pr_v_tlp_definieren
                // is in place when the form appears.
                pr_v_tlp_definieren();
            }

            // Keeps the window above windows that are not topmost.
            this.TopMost = true;
        }

        private void pr_v_frm_shown(object sender, System.EventArgs e)
        {
            cls_frm_code.p_v_frm_in_den_vordergrund(this);
        }

        private void pr_v_btn_ok_click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        //test_20200913_teilweise_neu_start
        private void pr_v_tlp_definieren()
        {
            // Builds the cell grid from p_meldung in three passes. The first finds the line count
            // and the largest cell count, the second measures every cell for tb and rtb, and the
            // third adds one control per cell and sizes the window. Example: the lines "a TAB b"
            // and "c" give 2 rows and 2 columns, and the single cell "c" spans both columns.
            cls_startwerte.p_v_default();

            Size st_size = new Size();
            RichTextBox rtb = null;
            TextBox tb = null;
            Label lb = null;
            Font font = null;
            Color fore_color = new Color();
            string[] fuellfarbe_text;
            string[] spalten;
            int[,] ar_text_breite = null;
            int spalt_cnt = 0;
            int zeilen_cnt = 0;
            int spalt_cnt_si = 0;
            int rtb_si_pos = 0;
            int status_cnt = 0;

            int row_cnt = 0;

            fuellfarbe_text = null;
            fuellfarbe_text = Regex.Split(this.p_meldung, "\r\n");
            zeilen_cnt = 0;
            // Counts an empty last line when the text ends with CR LF, because Regex.Split then
            // returns a trailing empty string.
            zeilen_cnt = fuellfarbe_text.Length;

            foreach (string vor in fuellfarbe_text)
            {
                spalten = null;
                spalten = Regex.Split(vor, "\t");
                // spalt_cnt ends as the largest number of tab-separated cells on any line; it
                // sizes the width array and the column count.
                if (spalten.Length > spalt_cnt)
                {
                    spalt_cnt = spalten.Length;
                }
            }

            ar_text_breite = null;
            // Holds one measured width per line and cell position; positions past a shorter line's
            // last cell stay 0.
            ar_text_breite = new int[zeilen_cnt, spalt_cnt];

            //Schriftart Festlegen

            font = null;
            font = cls_statics.p_font_ms_sans_serif_9_75;
            fore_color = new Color();
            fore_color = cls_statics.p_text_farbe_blau;

            //test_20210511_start
            if (this.p_schrift_art != null)
            {
                font = this.p_schrift_art;
            }

            if (this.p_schrift_farbe != default)
            {
                fore_color = this.p_schrift_farbe;
            }
            //test_20210511_end

            //erst einmal sehr klein
            //es wird später anhand der inhalte einge vergrößert bzw verkleinert
            tlp_text.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Grow-and-shrink autosizing lets tlp_text take the size of the controls added below,
            // and that size then decides the window size.
            tlp_text.AutoSize = true;//test_20200913_neu

            tlp_text.BackColor = Color.White;
            tlp_tlp_container.AutoScroll = true;//mit AutoScroll kann man das Fenster in der Größe frei ziehen und beide tlps können trotzdem gelesen werden

            tlp_text.ColumnCount = spalt_cnt;
            tlp_text.RowCount = zeilen_cnt;
            // From here spalt_cnt and zeilen_cnt are the highest indexes, one less than the
            // counts; the span formula below relies on spalt_cnt being the largest cell count
            // minus 1.
            spalt_cnt--;
            zeilen_cnt--;

            // Add a TableLayoutPanelColumnStyleCollection to the TableLayoutPanel.
            tlp_text.ColumnStyles[0] = new ColumnStyle();

            // Index 0 is replaced and the largest cell count minus 1 styles are added, so every
            // column gets a default AutoSize style instead of the designer's single 100 percent
            // column.
            for (int i = 0; i < spalt_cnt; i++)
            {
                // Add a TableLayoutPanelColumnStyleCollection to the TableLayoutPanel.
                tlp_text.ColumnStyles.Add(new ColumnStyle());
            }

            // Add a TableLayoutPanelRowStyleCollection to the TableLayoutPanel.
            //So in dieser Reihenfolge muss der Code sein, sonst kann nicht ganz nach rechts gescrollt werden
            tlp_text.RowStyles[0] = new RowStyle();

            //hier kommen nun einzelne RowStyles hinzu, so viele, dass später
            //jeder einzelne mit einer anderen Höhe definiert werden kann
            //ohne Begrenzungslinien wird sonst die letzte zeile nicht mehr gleichmäßig platziert

            for (int i = 0; i < spalt_cnt; i++)
            {
                // Add a TableLayoutPanelRowStyleCollection to the TableLayoutPanel.
                tlp_text.RowStyles.Add(new RowStyle());
            }

            //Loop through the row(s) of an array definition.
            row_cnt = 0;

            // Text boxes take their minimum size from this pass, while labels size themselves
            // through AutoSize.
            if (
              //Arbeite mit TextRenderer.MeasureText die Höhe und die Breite der einzelnen Spalten aus.
              this.p_frm_msgbox_simple_tlp_element == pc_enum.frm_msgbox_simple_tlp_element.tb ||
              this.p_frm_msgbox_simple_tlp_element == pc_enum.frm_msgbox_simple_tlp_element.rtb
            )
            {
                //test_20210426_start
                rtb_si_pos = 0;
                row_cnt = 0;

                foreach (string row2 in fuellfarbe_text)
                {
                    spalten = null;
                    spalten = Regex.Split(row2, "\t");
                    spalt_cnt_si = 0;
                    foreach (string cell in spalten)
                    {
                        st_size = new Size();
                        st_size = System.Windows.Forms.TextRenderer.MeasureText(cell, font);

                        // rtb_si_pos collects the tallest cell height over the whole message, so
                        // every text box in the grid gets the same minimum height.
                        if (st_size.Height > rtb_si_pos)
                        {
                            rtb_si_pos = st_size.Height;
                        }

                        // Width is kept per cell; for example, a cell measuring 57 by 15 pixels
                        // stores 57 at its row and column.
                        ar_text_breite[row_cnt, spalt_cnt_si] =
                            st_size.Width;

                        spalt_cnt_si++;
                    }

                    row_cnt++;
                }
                //test_20210426_end
            }

            row_cnt = 0;
            try
            {
                // status_cnt stays 1 for the whole loop, so an error report carries 1 whichever
                // cell failed.
                status_cnt++;

                for (int i = 0; i < fuellfarbe_text.Length; i++)
                {
                    string row2 = fuellfarbe_text[i];
                    spalten = null;
                    spalten = Regex.Split(row2, "\t");
                    spalt_cnt_si = 0;
                    foreach (string cell in spalten)
                    {
                        if (this.p_frm_msgbox_simple_tlp_element == pc_enum.frm_msgbox_simple_tlp_element.lb)
                        {
                            //test_20200916_start
                            lb = null;
                            lb = new Label();
                            lb.AutoSize = true;
                            lb.Font = font;
                            lb.ForeColor = fore_color;
                            lb.Text = cell;
                            // Controls.Add with a column and a row puts the control in exactly
                            // that cell of tlp_text.
                            tlp_text.Controls.Add(lb, spalt_cnt_si, row_cnt);
                            lb.Dock = DockStyle.Fill;

                            // The span is the largest cell count plus 1 minus this line's cell
                            // count. With 3 columns, a one-cell line spans 3 and a three-cell line
                            // spans 1. It is applied to the last cell of the line; the others span 1.
                            this.tlp_text.SetColumnSpan(lb, spalt_cnt_si == spalten.Length - 1 ? spalt_cnt + 2 - spalten.Length : 1);

                            //test_20200916_end                   
                        }
                        else if (this.p_frm_msgbox_simple_tlp_element == pc_enum.frm_msgbox_simple_tlp_element.tb)
                        {
                            //test_20200916_start
                            tb = null;
                            tb = new TextBox();
                            tb.AutoSize = true;
                            tb.Font = font;
                            tb.ForeColor = fore_color;
                            // With no border, no margin and a minimum size of the measured width
                            // and the common height, the boxes line up like plain text while their
                            // text can still be selected.
                            tb.BorderStyle = BorderStyle.None;
                            tb.Margin = new Padding(0);
                            tb.Multiline = false;
                            tb.WordWrap = false;
                            tb.ScrollBars = ScrollBars.None;
                            tb.MinimumSize = new Size(
                                ar_text_breite[row_cnt, spalt_cnt_si],
                                rtb_si_pos);

                            tb.Text = cell;
                            tlp_text.Controls.Add(tb, spalt_cnt_si, row_cnt);
                            tb.Dock = DockStyle.Fill;

                            this.tlp_text.SetColumnSpan(tb, spalt_cnt_si == spalten.Length - 1 ? spalt_cnt + 2 - spalten.Length : 1);
                            //test_20200916_end                   
                        }
                        else if (this.p_frm_msgbox_simple_tlp_element == pc_enum.frm_msgbox_simple_tlp_element.rtb)
                        {
                            //test_20200916_start
                            rtb = null;
                            rtb = new RichTextBox();
                            rtb.AutoSize = true;
                            rtb.Font = font;
                            rtb.ForeColor = fore_color;
                            rtb.BorderStyle = BorderStyle.None;
                            rtb.Margin = new Padding(0);
                            rtb.Multiline = false;
                            rtb.WordWrap = false;
                            rtb.ScrollBars = RichTextBoxScrollBars.None;
                            rtb.MinimumSize = new Size(
                                ar_text_breite[row_cnt, spalt_cnt_si],
                                rtb_si_pos);

                            rtb.Text = cell;
                            tlp_text.Controls.Add(rtb, spalt_cnt_si, row_cnt);
                            rtb.Dock = DockStyle.Fill;

                            this.tlp_text.SetColumnSpan(rtb, spalt_cnt_si == spalten.Length - 1 ? spalt_cnt + 2 - spalten.Length : 1);
                            //test_20200916_end                   
                        }

                        spalt_cnt_si++;
                    }

                    row_cnt++;
                }
            }
            catch (Exception ex)
            {
                // Controls added before the failure stay in the grid; the step counter is passed
                // on as text to cls_try.p_f_err, and its result is stored in
                // cls_statics.p_eigenschaften.p_stop.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", status_cnt));
            }

            st_size = new Size();
            st_size = tlp_text.Size;

            // Small grids get a window 80 pixels wider and 120 taller than the grid, and this size
            // also becomes the minimum; for example, a 200 by 100 grid gives a 280 by 220 window.
            // A grid at least 320 wide or at least 280 high gets a fixed 400 by 400 window and is
            // read by scrolling in tlp_tlp_container.
            if (st_size.Width < 320 && st_size.Height < 280)
            {
                MinimumSize = new Size(st_size.Width + 80, st_size.Height + 120);
                this.Size = new Size(st_size.Width + 80, st_size.Height + 120);
            }
            else
            {
                this.Size = new Size(400, 400);
            }

            rtb = null;
            tb = null;
            lb = null;
            font = null;
            fuellfarbe_text = null;
            spalten = null;
            ar_text_breite = null;
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this form, so only base.Dispose does work here, and
            // it disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: tableLayoutPanel1 fills the form with 10-pixel edge rows and columns
        /// around three content rows. The header label is in row 1, the scrolling grid container in
        /// row 2 takes the remaining height, and the button panel is in row 3. In tableLayoutPanel3
        /// the first column takes 100 percent, so the Ok button sits at the right.
        /// </summary>
        void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.btn_ok = new System.Windows.Forms.Button();
            this.tlp_tlp_container = new System.Windows.Forms.TableLayoutPanel();
            this.tlp_text = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_tabelle_ueberschrift = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tlp_tlp_container.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.tlp_tlp_container, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lbl_tabelle_ueberschrift, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(124, 91);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.Controls.Add(this.btn_ok, 1, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(10, 52);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(104, 29);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // btn_ok
            // 
            this.btn_ok.AutoSize = true;
            this.btn_ok.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn_ok.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_ok.Location = new System.Drawing.Point(16, 3);
            this.btn_ok.MinimumSize = new System.Drawing.Size(85, 0);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(85, 23);
            this.btn_ok.TabIndex = 0;
            this.btn_ok.Text = "Ok";
            this.btn_ok.UseVisualStyleBackColor = true;
            // 
            // tlp_tlp_container
            // 
            this.tlp_tlp_container.AutoSize = true;
            this.tlp_tlp_container.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_tlp_container.BackColor = System.Drawing.Color.White;
            this.tlp_tlp_container.ColumnCount = 1;
            this.tlp_tlp_container.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_tlp_container.Controls.Add(this.tlp_text, 0, 0);
            this.tlp_tlp_container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_tlp_container.Location = new System.Drawing.Point(13, 23);
            this.tlp_tlp_container.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.tlp_tlp_container.Name = "tlp_tlp_container";
            this.tlp_tlp_container.RowCount = 1;
            this.tlp_tlp_container.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_tlp_container.Size = new System.Drawing.Size(98, 26);
            this.tlp_tlp_container.TabIndex = 2;
            // 
            // tlp_text
            // 
            this.tlp_text.AutoSize = true;
            this.tlp_text.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_text.ColumnCount = 1;
            this.tlp_text.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_text.Location = new System.Drawing.Point(3, 3);
            this.tlp_text.MinimumSize = new System.Drawing.Size(20, 20);
            this.tlp_text.Name = "tlp_text";
            this.tlp_text.RowCount = 1;
            this.tlp_text.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_text.Size = new System.Drawing.Size(20, 20);
            this.tlp_text.TabIndex = 0;
            // 
            // lbl_tabelle_ueberschrift
            // 
            this.lbl_tabelle_ueberschrift.AutoSize = true;
            this.lbl_tabelle_ueberschrift.BackColor = System.Drawing.Color.White;
            this.lbl_tabelle_ueberschrift.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_tabelle_ueberschrift.Location = new System.Drawing.Point(13, 10);
            this.lbl_tabelle_ueberschrift.Name = "lbl_tabelle_ueberschrift";
            this.lbl_tabelle_ueberschrift.Size = new System.Drawing.Size(98, 13);
            this.lbl_tabelle_ueberschrift.TabIndex = 3;
            this.lbl_tabelle_ueberschrift.Text = "label1";
            this.lbl_tabelle_ueberschrift.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frm_msgbox_simple_tlp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(124, 91);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(140, 130);
            this.Name = "frm_msgbox_simple_tlp";
            this.Text = "frm_msgbox_simple_dgv";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tlp_tlp_container.ResumeLayout(false);
            this.tlp_tlp_container.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        //test_20200913_teilweise_neu_end

        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Grid filled at run time by pr_v_tlp_definieren; it sits inside tlp_tlp_container, whose
        /// AutoScroll lets it be scrolled when the window is smaller than the grid.
        /// </summary>
        private TableLayoutPanel tlp_text;
        private TableLayoutPanel tableLayoutPanel3;
        private Button btn_ok;
        private TableLayoutPanel tlp_tlp_container;
        private Label lbl_tabelle_ueberschrift;
    }
}
