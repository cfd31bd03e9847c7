namespace ns_er_viewer
{
    partial class frm_msgbox_v2
    {
        private System.ComponentModel.IContainer components = null;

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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lbl_meldung = new System.Windows.Forms.Label();
            this.tlp_buttons = new System.Windows.Forms.TableLayoutPanel();
            this.btn_ok = new System.Windows.Forms.Button();
            this.btn_beenden = new System.Windows.Forms.Button();
            this.btn_abbrechen = new System.Windows.Forms.Button();
            this.btn_zusatzfunktion = new System.Windows.Forms.Button();
            this.progress_bar = new System.Windows.Forms.ProgressBar();
            this.pbo_symbol = new System.Windows.Forms.PictureBox();
            this.tb_meldung = new System.Windows.Forms.TextBox();
            this.rtb_meldung = new System.Windows.Forms.RichTextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tlp_buttons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbo_symbol)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Controls.Add(this.lbl_meldung, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.tlp_buttons, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.progress_bar, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.pbo_symbol, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tb_meldung, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.rtb_meldung, 2, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(384, 172);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lbl_meldung
            // 
            this.lbl_meldung.AutoSize = true;
            this.lbl_meldung.BackColor = System.Drawing.Color.White;
            this.lbl_meldung.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbl_meldung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_meldung.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_meldung.ForeColor = System.Drawing.Color.Blue;
            this.lbl_meldung.Location = new System.Drawing.Point(29, 13);
            this.lbl_meldung.Margin = new System.Windows.Forms.Padding(3);
            this.lbl_meldung.Name = "lbl_meldung";
            this.lbl_meldung.Padding = new System.Windows.Forms.Padding(3);
            this.lbl_meldung.Size = new System.Drawing.Size(342, 27);
            this.lbl_meldung.TabIndex = 0;
            this.lbl_meldung.Text = "messagebox";
            // 
            // tlp_buttons
            // 
            this.tlp_buttons.AutoSize = true;
            this.tlp_buttons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_buttons.ColumnCount = 5;
            this.tlp_buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_buttons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlp_buttons.Controls.Add(this.btn_ok, 2, 0);
            this.tlp_buttons.Controls.Add(this.btn_beenden, 3, 0);
            this.tlp_buttons.Controls.Add(this.btn_abbrechen, 4, 0);
            this.tlp_buttons.Controls.Add(this.btn_zusatzfunktion, 1, 0);
            this.tlp_buttons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_buttons.Location = new System.Drawing.Point(26, 131);
            this.tlp_buttons.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.tlp_buttons.Name = "tlp_buttons";
            this.tlp_buttons.RowCount = 1;
            this.tlp_buttons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlp_buttons.Size = new System.Drawing.Size(348, 29);
            this.tlp_buttons.TabIndex = 2;
            // 
            // btn_ok
            // 
            this.btn_ok.AutoSize = true;
            this.btn_ok.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn_ok.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_ok.Location = new System.Drawing.Point(93, 3);
            this.btn_ok.MinimumSize = new System.Drawing.Size(80, 23);
            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Size = new System.Drawing.Size(80, 23);
            this.btn_ok.TabIndex = 1;
            this.btn_ok.Text = "Ok";
            this.btn_ok.UseVisualStyleBackColor = true;
            // 
            // btn_beenden
            // 
            this.btn_beenden.AutoSize = true;
            this.btn_beenden.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn_beenden.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_beenden.Location = new System.Drawing.Point(179, 3);
            this.btn_beenden.MinimumSize = new System.Drawing.Size(80, 23);
            this.btn_beenden.Name = "btn_beenden";
            this.btn_beenden.Size = new System.Drawing.Size(80, 23);
            this.btn_beenden.TabIndex = 2;
            this.btn_beenden.Text = "Beenden";
            this.btn_beenden.UseVisualStyleBackColor = true;
            // 
            // btn_abbrechen
            // 
            this.btn_abbrechen.AutoSize = true;
            this.btn_abbrechen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn_abbrechen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_abbrechen.Location = new System.Drawing.Point(265, 3);
            this.btn_abbrechen.MinimumSize = new System.Drawing.Size(80, 23);
            this.btn_abbrechen.Name = "btn_abbrechen";
            this.btn_abbrechen.Size = new System.Drawing.Size(80, 23);
            this.btn_abbrechen.TabIndex = 3;
            this.btn_abbrechen.Text = "Abbrechen";
            this.btn_abbrechen.UseVisualStyleBackColor = true;
            // 
            // btn_zusatzfunktion
            // 
            this.btn_zusatzfunktion.AutoSize = true;
            this.btn_zusatzfunktion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn_zusatzfunktion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_zusatzfunktion.Location = new System.Drawing.Point(7, 3);
            this.btn_zusatzfunktion.MinimumSize = new System.Drawing.Size(80, 23);
            this.btn_zusatzfunktion.Name = "btn_zusatzfunktion";
            this.btn_zusatzfunktion.Size = new System.Drawing.Size(80, 23);
            this.btn_zusatzfunktion.TabIndex = 4;
            this.btn_zusatzfunktion.Text = "Speichern ...";
            this.btn_zusatzfunktion.UseVisualStyleBackColor = true;
            // 
            // progress_bar
            // 
            this.progress_bar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progress_bar.Location = new System.Drawing.Point(29, 104);
            this.progress_bar.Name = "progress_bar";
            this.progress_bar.Size = new System.Drawing.Size(342, 23);
            this.progress_bar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progress_bar.TabIndex = 3;
            // 
            // pbo_symbol
            // 
            this.pbo_symbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbo_symbol.Location = new System.Drawing.Point(13, 13);
            this.pbo_symbol.Name = "pbo_symbol";
            this.pbo_symbol.Size = new System.Drawing.Size(10, 27);
            this.pbo_symbol.TabIndex = 4;
            this.pbo_symbol.TabStop = false;
            // 
            // tb_meldung
            // 
            this.tb_meldung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_meldung.Location = new System.Drawing.Point(29, 46);
            this.tb_meldung.MinimumSize = new System.Drawing.Size(4, 20);
            this.tb_meldung.Multiline = true;
            this.tb_meldung.Name = "tb_meldung";
            this.tb_meldung.Size = new System.Drawing.Size(342, 20);
            this.tb_meldung.TabIndex = 5;
            this.tb_meldung.WordWrap = false;
            // 
            // rtb_meldung
            // 
            this.rtb_meldung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtb_meldung.Location = new System.Drawing.Point(29, 72);
            this.rtb_meldung.Name = "rtb_meldung";
            this.rtb_meldung.Size = new System.Drawing.Size(342, 26);
            this.rtb_meldung.TabIndex = 6;
            this.rtb_meldung.Text = "";
            this.rtb_meldung.WordWrap = false;
            // 
            // frm_msgbox_v2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(384, 172);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_msgbox_v2";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "frm_msgbox";
            this.TopMost = true;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tlp_buttons.ResumeLayout(false);
            this.tlp_buttons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbo_symbol)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button btn_ok;
        private System.Windows.Forms.TableLayoutPanel tlp_buttons;
        private System.Windows.Forms.Button btn_beenden;
        private System.Windows.Forms.PictureBox pbo_symbol;
        private System.Windows.Forms.Button btn_abbrechen;
        private System.Windows.Forms.ProgressBar progress_bar;
        private System.Windows.Forms.Label lbl_meldung;
        private System.Windows.Forms.TextBox tb_meldung;
        private System.Windows.Forms.RichTextBox rtb_meldung;
        private System.Windows.Forms.Button btn_zusatzfunktion;
    }
}
