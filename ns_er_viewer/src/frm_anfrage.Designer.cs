namespace ns_er_viewer
{
    internal partial class frm_anfrage
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose (bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent ()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel ();
            this.tlp_buttons = new System.Windows.Forms.TableLayoutPanel ();
            this.btn_ja_ok = new System.Windows.Forms.Button ();
            this.btn_beenden = new System.Windows.Forms.Button ();
            this.btn_nein = new System.Windows.Forms.Button ();
            this.lbl_meldung = new System.Windows.Forms.Label ();
            this.tb_eingabe = new System.Windows.Forms.TextBox ();
            this.tableLayoutPanel1.SuspendLayout ();
            this.tlp_buttons.SuspendLayout ();
            this.SuspendLayout ();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add (this.tlp_buttons, 1, 3);
            this.tableLayoutPanel1.Controls.Add (this.lbl_meldung, 1, 1);
            this.tableLayoutPanel1.Controls.Add (this.tb_eingabe, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point (0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add (new System.Windows.Forms.RowStyle ());
            this.tableLayoutPanel1.RowStyles.Add (new System.Windows.Forms.RowStyle ());
            this.tableLayoutPanel1.RowStyles.Add (new System.Windows.Forms.RowStyle ());
            this.tableLayoutPanel1.RowStyles.Add (new System.Windows.Forms.RowStyle (System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size (309, 105);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // tlp_buttons
            // 
            this.tlp_buttons.AutoSize = true;
            this.tlp_buttons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlp_buttons.ColumnCount = 5;
            this.tlp_buttons.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle ());
            this.tlp_buttons.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle (System.Windows.Forms.SizeType.Percent, 100F));
            this.tlp_buttons.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle ());
            this.tlp_buttons.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle ());
            this.tlp_buttons.ColumnStyles.Add (new System.Windows.Forms.ColumnStyle ());
            this.tlp_buttons.Controls.Add (this.btn_ja_ok, 2, 0);
            this.tlp_buttons.Controls.Add (this.btn_beenden, 4, 0);
            this.tlp_buttons.Controls.Add (this.btn_nein, 3, 0);
            this.tlp_buttons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlp_buttons.Location = new System.Drawing.Point (10, 66);
            this.tlp_buttons.Margin = new System.Windows.Forms.Padding (0);
            this.tlp_buttons.Name = "tlp_buttons";
            this.tlp_buttons.RowCount = 1;
            this.tlp_buttons.RowStyles.Add (new System.Windows.Forms.RowStyle ());
            this.tlp_buttons.Size = new System.Drawing.Size (289, 29);
            this.tlp_buttons.TabIndex = 2;
            // 
            // btn_ja_ok
            // 
            this.btn_ja_ok.AutoSize = true;
            this.btn_ja_ok.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn_ja_ok.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_ja_ok.Location = new System.Drawing.Point (34, 3);
            this.btn_ja_ok.MinimumSize = new System.Drawing.Size (80, 23);
            this.btn_ja_ok.Name = "btn_ja_ok";
            this.btn_ja_ok.Size = new System.Drawing.Size (80, 23);
            this.btn_ja_ok.TabIndex = 1;
            this.btn_ja_ok.Text = "Ja";
            this.btn_ja_ok.UseVisualStyleBackColor = true;
            // 
            // btn_beenden
            // 
            this.btn_beenden.AutoSize = true;
            this.btn_beenden.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn_beenden.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_beenden.Location = new System.Drawing.Point (206, 3);
            this.btn_beenden.MinimumSize = new System.Drawing.Size (80, 23);
            this.btn_beenden.Name = "btn_beenden";
            this.btn_beenden.Size = new System.Drawing.Size (80, 23);
            this.btn_beenden.TabIndex = 2;
            this.btn_beenden.Text = "Abbrechen";
            this.btn_beenden.UseVisualStyleBackColor = true;
            // 
            // btn_nein
            // 
            this.btn_nein.AutoSize = true;
            this.btn_nein.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn_nein.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btn_nein.Location = new System.Drawing.Point (120, 3);
            this.btn_nein.MinimumSize = new System.Drawing.Size (80, 23);
            this.btn_nein.Name = "btn_nein";
            this.btn_nein.Size = new System.Drawing.Size (80, 23);
            this.btn_nein.TabIndex = 3;
            this.btn_nein.Text = "Nein";
            this.btn_nein.UseVisualStyleBackColor = true;
            // 
            // lbl_meldung
            // 
            this.lbl_meldung.AutoSize = true;
            this.lbl_meldung.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbl_meldung.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_meldung.Location = new System.Drawing.Point (15, 15);
            this.lbl_meldung.Margin = new System.Windows.Forms.Padding (5);
            this.lbl_meldung.Name = "lbl_meldung";
            this.lbl_meldung.Size = new System.Drawing.Size (279, 15);
            this.lbl_meldung.TabIndex = 3;
            this.lbl_meldung.Text = "lbl_meldung";
            // 
            // tb_eingabe
            // 
            this.tb_eingabe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_eingabe.Font = new System.Drawing.Font ("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tb_eingabe.Location = new System.Drawing.Point (15, 40);
            this.tb_eingabe.Margin = new System.Windows.Forms.Padding (5);
            this.tb_eingabe.Name = "tb_eingabe";
            this.tb_eingabe.Size = new System.Drawing.Size (279, 21);
            this.tb_eingabe.TabIndex = 4;
            this.tb_eingabe.Text = "tb_eingabe";
            this.tb_eingabe.WordWrap = false;
            // 
            // frm_anfrage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size (309, 105);
            this.Controls.Add (this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size (325, 100);
            this.Name = "frm_anfrage";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "frm_anfrage";
            this.tableLayoutPanel1.ResumeLayout (false);
            this.tableLayoutPanel1.PerformLayout ();
            this.tlp_buttons.ResumeLayout (false);
            this.tlp_buttons.PerformLayout ();
            this.ResumeLayout (false);
            this.PerformLayout ();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tlp_buttons;
        private System.Windows.Forms.Button btn_ja_ok;
        private System.Windows.Forms.Button btn_beenden;
        private System.Windows.Forms.Button btn_nein;
        private System.Windows.Forms.Label lbl_meldung;
        private System.Windows.Forms.TextBox tb_eingabe;
    }
}
