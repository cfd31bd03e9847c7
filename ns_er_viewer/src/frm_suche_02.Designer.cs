using System;
using System.Drawing;
using System.Windows.Forms;

namespace ns_er_viewer
{
    public partial class frm_suche_02 : Form
    {
        private void InitializeComponent()
        {
            tableLayoutPanel2 = new TableLayoutPanel();
            btn_schliessen = new Button();
            lbl_meldung = new Label();
            tlp_main = new TableLayoutPanel();
            tlp_suchkriterien = new TableLayoutPanel();
            grp_suchkriterien = new GroupBox();
            tableLayoutPanel5 = new TableLayoutPanel();
            label8 = new Label();
            tb_gesuchter_begriff = new TextBox();
            lbl_info = new Label();
            grp_suchkriterien_rechnung = new GroupBox();
            tableLayoutPanel3 = new TableLayoutPanel();
            lbl_rechnungsnr = new Label();
            label2 = new Label();
            lbl_waehrung = new Label();
            lbl_rechnungstyp = new Label();
            tb_rechnungsnr_bt_1 = new TextBox();
            lbl_verkaeufer_name = new Label();
            lbl_kaeufer_name = new Label();
            tb_verkaeufer_name = new TextBox();
            tb_kaeufer_name = new TextBox();
            uc_cbo_rechnungstyp = new ns_bits_controls.uc_cob_liste();
            tableLayoutPanel1 = new TableLayoutPanel();
            label6 = new Label();
            dtp_von = new DateTimePicker();
            dtp_bis = new DateTimePicker();
            tableLayoutPanel8 = new TableLayoutPanel();
            btn_filter_zuruecksetzen = new Button();
            tbp_register_buttons = new TableLayoutPanel();
            btn_tab_rechnung = new Button();
            btn_tab_verkaeufer = new Button();
            btn_tab_kaeufer = new Button();
            btn_tab_positionen = new Button();
            btn_tab_notiz = new Button();
            btn_suchen = new Button();
            tlp_checkboxen = new TableLayoutPanel();
            cb_erweiterte_suche = new CheckBox();
            cb_gross_klein_beachten = new CheckBox();
            cb_suche_manuell = new CheckBox();
            grb_dgv = new GroupBox();
            tableLayoutPanel7 = new TableLayoutPanel();
            uc_dgv = new ns_bits_controls.uc_dgv();
            tableLayoutPanel6 = new TableLayoutPanel();
            btn_mehr_spalten = new Button();
            tableLayoutPanel2.SuspendLayout();
            tlp_main.SuspendLayout();
            tlp_suchkriterien.SuspendLayout();
            grp_suchkriterien.SuspendLayout();
            tableLayoutPanel5.SuspendLayout();
            grp_suchkriterien_rechnung.SuspendLayout();
            tableLayoutPanel3.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel8.SuspendLayout();
            tbp_register_buttons.SuspendLayout();
            tlp_checkboxen.SuspendLayout();
            grb_dgv.SuspendLayout();
            tableLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)uc_dgv).BeginInit();
            tableLayoutPanel6.SuspendLayout();
            SuspendLayout();
            // 
            // tableLayoutPanel2
            // 
            tableLayoutPanel2.AutoSize = true;
            tableLayoutPanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel2.ColumnCount = 3;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tableLayoutPanel2.Controls.Add(btn_schliessen, 2, 0);
            tableLayoutPanel2.Controls.Add(lbl_meldung, 0, 0);
            tableLayoutPanel2.Dock = DockStyle.Fill;
            tableLayoutPanel2.Location = new Point(10, 469);
            tableLayoutPanel2.Margin = new Padding(0, 3, 0, 3);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle());
            tableLayoutPanel2.Size = new Size(564, 29);
            tableLayoutPanel2.TabIndex = 0;
            // 
            // btn_schliessen
            // 
            btn_schliessen.AutoSize = true;
            btn_schliessen.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btn_schliessen.Dock = DockStyle.Fill;
            btn_schliessen.Location = new Point(476, 3);
            btn_schliessen.MinimumSize = new Size(85, 0);
            btn_schliessen.Name = "btn_schliessen";
            btn_schliessen.Size = new Size(85, 23);
            btn_schliessen.TabIndex = 0;
            btn_schliessen.Text = "Schliessen";
            btn_schliessen.UseVisualStyleBackColor = true;
            // 
            // lbl_meldung
            // 
            lbl_meldung.AutoSize = true;
            lbl_meldung.BackColor = Color.White;
            lbl_meldung.Dock = DockStyle.Fill;
            lbl_meldung.Location = new Point(3, 3);
            lbl_meldung.Margin = new Padding(3);
            lbl_meldung.Name = "lbl_meldung";
            lbl_meldung.Size = new Size(35, 23);
            lbl_meldung.TabIndex = 1;
            lbl_meldung.Text = "label7";
            lbl_meldung.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tlp_main
            // 
            tlp_main.AutoSize = true;
            tlp_main.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlp_main.BackColor = Color.Transparent;
            tlp_main.ColumnCount = 3;
            tlp_main.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            tlp_main.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlp_main.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            tlp_main.Controls.Add(tableLayoutPanel2, 1, 7);
            tlp_main.Controls.Add(tlp_suchkriterien, 1, 4);
            tlp_main.Controls.Add(tbp_register_buttons, 1, 3);
            tlp_main.Controls.Add(tlp_checkboxen, 1, 2);
            tlp_main.Controls.Add(grb_dgv, 1, 6);
            tlp_main.Dock = DockStyle.Fill;
            tlp_main.Location = new Point(0, 0);
            tlp_main.Name = "tlp_main";
            tlp_main.RowCount = 9;
            tlp_main.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
            tlp_main.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
            tlp_main.RowStyles.Add(new RowStyle());
            tlp_main.RowStyles.Add(new RowStyle());
            tlp_main.RowStyles.Add(new RowStyle());
            tlp_main.RowStyles.Add(new RowStyle(SizeType.Absolute, 1F));
            tlp_main.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlp_main.RowStyles.Add(new RowStyle());
            tlp_main.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            tlp_main.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            tlp_main.Size = new Size(584, 511);
            tlp_main.TabIndex = 0;
            // 
            // tlp_suchkriterien
            // 
            tlp_suchkriterien.AutoSize = true;
            tlp_suchkriterien.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlp_suchkriterien.ColumnCount = 1;
            tlp_suchkriterien.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlp_suchkriterien.Controls.Add(grp_suchkriterien, 0, 1);
            tlp_suchkriterien.Controls.Add(grp_suchkriterien_rechnung, 0, 0);
            tlp_suchkriterien.Controls.Add(tableLayoutPanel8, 0, 2);
            tlp_suchkriterien.Dock = DockStyle.Fill;
            tlp_suchkriterien.Location = new Point(10, 59);
            tlp_suchkriterien.Margin = new Padding(0, 3, 0, 0);
            tlp_suchkriterien.Name = "tlp_suchkriterien";
            tlp_suchkriterien.RowCount = 3;
            tlp_suchkriterien.RowStyles.Add(new RowStyle());
            tlp_suchkriterien.RowStyles.Add(new RowStyle());
            tlp_suchkriterien.RowStyles.Add(new RowStyle());
            tlp_suchkriterien.Size = new Size(564, 260);
            tlp_suchkriterien.TabIndex = 6;
            // 
            // grp_suchkriterien
            // 
            grp_suchkriterien.AutoSize = true;
            grp_suchkriterien.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            grp_suchkriterien.Controls.Add(tableLayoutPanel5);
            grp_suchkriterien.Dock = DockStyle.Fill;
            grp_suchkriterien.Location = new Point(3, 170);
            grp_suchkriterien.Margin = new Padding(3, 0, 3, 3);
            grp_suchkriterien.Name = "grp_suchkriterien";
            grp_suchkriterien.Size = new Size(558, 64);
            grp_suchkriterien.TabIndex = 0;
            grp_suchkriterien.TabStop = false;
            grp_suchkriterien.Text = "Suchkriterien";
            // 
            // tableLayoutPanel5
            // 
            tableLayoutPanel5.AutoSize = true;
            tableLayoutPanel5.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel5.ColumnCount = 2;
            tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel5.Controls.Add(label8, 0, 0);
            tableLayoutPanel5.Controls.Add(tb_gesuchter_begriff, 1, 0);
            tableLayoutPanel5.Controls.Add(lbl_info, 1, 1);
            tableLayoutPanel5.Dock = DockStyle.Top;
            tableLayoutPanel5.Location = new Point(3, 16);
            tableLayoutPanel5.Name = "tableLayoutPanel5";
            tableLayoutPanel5.RowCount = 2;
            tableLayoutPanel5.RowStyles.Add(new RowStyle());
            tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel5.Size = new Size(552, 45);
            tableLayoutPanel5.TabIndex = 0;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Dock = DockStyle.Fill;
            label8.Location = new Point(3, 3);
            label8.Margin = new Padding(3);
            label8.Name = "label8";
            label8.Size = new Size(89, 20);
            label8.TabIndex = 0;
            label8.Text = "Gesuchter Begriff";
            label8.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tb_gesuchter_begriff
            // 
            tb_gesuchter_begriff.Dock = DockStyle.Fill;
            tb_gesuchter_begriff.Location = new Point(98, 3);
            tb_gesuchter_begriff.Name = "tb_gesuchter_begriff";
            tb_gesuchter_begriff.Size = new Size(451, 20);
            tb_gesuchter_begriff.TabIndex = 1;
            tb_gesuchter_begriff.WordWrap = false;
            // 
            // lbl_info
            // 
            lbl_info.AutoSize = true;
            lbl_info.Dock = DockStyle.Fill;
            lbl_info.Location = new Point(98, 29);
            lbl_info.Margin = new Padding(3);
            lbl_info.Name = "lbl_info";
            lbl_info.Size = new Size(451, 13);
            lbl_info.TabIndex = 2;
            lbl_info.Text = "label11";
            // 
            // grp_suchkriterien_rechnung
            // 
            grp_suchkriterien_rechnung.AutoSize = true;
            grp_suchkriterien_rechnung.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            grp_suchkriterien_rechnung.Controls.Add(tableLayoutPanel3);
            grp_suchkriterien_rechnung.Dock = DockStyle.Fill;
            grp_suchkriterien_rechnung.Location = new Point(3, 0);
            grp_suchkriterien_rechnung.Margin = new Padding(3, 0, 3, 3);
            grp_suchkriterien_rechnung.Name = "grp_suchkriterien_rechnung";
            grp_suchkriterien_rechnung.Size = new Size(558, 167);
            grp_suchkriterien_rechnung.TabIndex = 1;
            grp_suchkriterien_rechnung.TabStop = false;
            grp_suchkriterien_rechnung.Text = "Suchkriterien";
            // 
            // tableLayoutPanel3
            // 
            tableLayoutPanel3.AutoSize = true;
            tableLayoutPanel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel3.ColumnCount = 2;
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tableLayoutPanel3.Controls.Add(lbl_rechnungsnr, 0, 0);
            tableLayoutPanel3.Controls.Add(label2, 0, 1);
            tableLayoutPanel3.Controls.Add(lbl_waehrung, 0, 2);
            tableLayoutPanel3.Controls.Add(lbl_rechnungstyp, 0, 3);
            tableLayoutPanel3.Controls.Add(tb_rechnungsnr_bt_1, 1, 0);
            tableLayoutPanel3.Controls.Add(lbl_verkaeufer_name, 0, 4);
            tableLayoutPanel3.Controls.Add(lbl_kaeufer_name, 0, 5);
            tableLayoutPanel3.Controls.Add(tb_verkaeufer_name, 1, 4);
            tableLayoutPanel3.Controls.Add(tb_kaeufer_name, 1, 5);
            tableLayoutPanel3.Controls.Add(uc_cbo_rechnungstyp, 1, 3);
            tableLayoutPanel3.Controls.Add(tableLayoutPanel1, 1, 1);
            tableLayoutPanel3.Dock = DockStyle.Top;
            tableLayoutPanel3.Location = new Point(3, 16);
            tableLayoutPanel3.Margin = new Padding(3, 2, 3, 2);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            tableLayoutPanel3.RowCount = 6;
            tableLayoutPanel3.RowStyles.Add(new RowStyle());
            tableLayoutPanel3.RowStyles.Add(new RowStyle());
            tableLayoutPanel3.RowStyles.Add(new RowStyle());
            tableLayoutPanel3.RowStyles.Add(new RowStyle());
            tableLayoutPanel3.RowStyles.Add(new RowStyle());
            tableLayoutPanel3.RowStyles.Add(new RowStyle());
            tableLayoutPanel3.Size = new Size(552, 148);
            tableLayoutPanel3.TabIndex = 0;
            // 
            // lbl_rechnungsnr
            // 
            lbl_rechnungsnr.AutoSize = true;
            lbl_rechnungsnr.Dock = DockStyle.Fill;
            lbl_rechnungsnr.Location = new Point(3, 3);
            lbl_rechnungsnr.Margin = new Padding(3);
            lbl_rechnungsnr.Name = "lbl_rechnungsnr";
            lbl_rechnungsnr.Size = new Size(84, 20);
            lbl_rechnungsnr.TabIndex = 0;
            lbl_rechnungsnr.Text = "Rechnungsnr.";
            lbl_rechnungsnr.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Dock = DockStyle.Fill;
            label2.Location = new Point(3, 29);
            label2.Margin = new Padding(3);
            label2.Name = "label2";
            label2.Size = new Size(84, 21);
            label2.TabIndex = 2;
            label2.Text = "Datum von";
            label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbl_waehrung
            // 
            lbl_waehrung.AutoSize = true;
            lbl_waehrung.Dock = DockStyle.Fill;
            lbl_waehrung.Location = new Point(3, 56);
            lbl_waehrung.Margin = new Padding(3);
            lbl_waehrung.Name = "lbl_waehrung";
            lbl_waehrung.Size = new Size(84, 13);
            lbl_waehrung.TabIndex = 3;
            lbl_waehrung.Text = "Währung";
            lbl_waehrung.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbl_rechnungstyp
            // 
            lbl_rechnungstyp.AutoSize = true;
            lbl_rechnungstyp.Dock = DockStyle.Fill;
            lbl_rechnungstyp.Location = new Point(3, 75);
            lbl_rechnungstyp.Margin = new Padding(3);
            lbl_rechnungstyp.Name = "lbl_rechnungstyp";
            lbl_rechnungstyp.Size = new Size(84, 17);
            lbl_rechnungstyp.TabIndex = 4;
            lbl_rechnungstyp.Text = "Rechnungstyp";
            lbl_rechnungstyp.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tb_rechnungsnr_bt_1
            // 
            tb_rechnungsnr_bt_1.Dock = DockStyle.Fill;
            tb_rechnungsnr_bt_1.Location = new Point(93, 3);
            tb_rechnungsnr_bt_1.Name = "tb_rechnungsnr_bt_1";
            tb_rechnungsnr_bt_1.Size = new Size(456, 20);
            tb_rechnungsnr_bt_1.TabIndex = 1;
            tb_rechnungsnr_bt_1.WordWrap = false;
            // 
            // lbl_verkaeufer_name
            // 
            lbl_verkaeufer_name.AutoSize = true;
            lbl_verkaeufer_name.Dock = DockStyle.Fill;
            lbl_verkaeufer_name.Location = new Point(3, 98);
            lbl_verkaeufer_name.Margin = new Padding(3);
            lbl_verkaeufer_name.Name = "lbl_verkaeufer_name";
            lbl_verkaeufer_name.Size = new Size(84, 21);
            lbl_verkaeufer_name.TabIndex = 17;
            lbl_verkaeufer_name.Tag = "";
            lbl_verkaeufer_name.Text = "Verkäufer Name";
            lbl_verkaeufer_name.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lbl_kaeufer_name
            // 
            lbl_kaeufer_name.AutoSize = true;
            lbl_kaeufer_name.Dock = DockStyle.Fill;
            lbl_kaeufer_name.Location = new Point(3, 125);
            lbl_kaeufer_name.Margin = new Padding(3);
            lbl_kaeufer_name.Name = "lbl_kaeufer_name";
            lbl_kaeufer_name.Size = new Size(84, 20);
            lbl_kaeufer_name.TabIndex = 18;
            lbl_kaeufer_name.Text = "Käufer Name";
            lbl_kaeufer_name.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tb_verkaeufer_name
            // 
            tb_verkaeufer_name.Dock = DockStyle.Fill;
            tb_verkaeufer_name.Location = new Point(93, 99);
            tb_verkaeufer_name.Margin = new Padding(3, 4, 3, 3);
            tb_verkaeufer_name.Name = "tb_verkaeufer_name";
            tb_verkaeufer_name.Size = new Size(456, 20);
            tb_verkaeufer_name.TabIndex = 19;
            tb_verkaeufer_name.WordWrap = false;
            // 
            // tb_kaeufer_name
            // 
            tb_kaeufer_name.Dock = DockStyle.Fill;
            tb_kaeufer_name.Location = new Point(93, 125);
            tb_kaeufer_name.Name = "tb_kaeufer_name";
            tb_kaeufer_name.Size = new Size(456, 20);
            tb_kaeufer_name.TabIndex = 20;
            tb_kaeufer_name.WordWrap = false;
            // 
            // uc_cbo_rechnungstyp
            // 
            uc_cbo_rechnungstyp.AutoSize = true;
            uc_cbo_rechnungstyp.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            uc_cbo_rechnungstyp.BackColor = Color.White;
            uc_cbo_rechnungstyp.BorderStyle = BorderStyle.FixedSingle;
            uc_cbo_rechnungstyp.Dock = DockStyle.Fill;
            uc_cbo_rechnungstyp.Location = new Point(93, 74);
            uc_cbo_rechnungstyp.Margin = new Padding(3, 2, 3, 2);
            uc_cbo_rechnungstyp.Name = "uc_cbo_rechnungstyp";
            uc_cbo_rechnungstyp.p_binding_textbox_text = "";
            uc_cbo_rechnungstyp.p_data_source = null;
            uc_cbo_rechnungstyp.p_enum_type = null;
            uc_cbo_rechnungstyp.p_enum_wert = null;
            uc_cbo_rechnungstyp.p_font = null;
            uc_cbo_rechnungstyp.p_fore_color = Color.Empty;
            uc_cbo_rechnungstyp.p_form = null;
            uc_cbo_rechnungstyp.p_max_anzahl_angezeite_items = 0;
            uc_cbo_rechnungstyp.p_text = null;
            uc_cbo_rechnungstyp.Size = new Size(456, 19);
            uc_cbo_rechnungstyp.TabIndex = 21;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel1.Controls.Add(label6, 1, 0);
            tableLayoutPanel1.Controls.Add(dtp_von, 0, 0);
            tableLayoutPanel1.Controls.Add(dtp_bis, 2, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(90, 26);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new Size(462, 27);
            tableLayoutPanel1.TabIndex = 22;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Dock = DockStyle.Fill;
            label6.Location = new Point(221, 3);
            label6.Margin = new Padding(3);
            label6.Name = "label6";
            label6.Size = new Size(20, 21);
            label6.TabIndex = 10;
            label6.Text = "bis";
            label6.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dtp_von
            // 
            dtp_von.Dock = DockStyle.Fill;
            dtp_von.Format = DateTimePickerFormat.Short;
            dtp_von.Location = new Point(3, 3);
            dtp_von.Margin = new Padding(3, 3, 3, 4);
            dtp_von.MaxDate = new DateTime(2099, 12, 31, 0, 0, 0, 0);
            dtp_von.MinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            dtp_von.Name = "dtp_von";
            dtp_von.Size = new Size(212, 20);
            dtp_von.TabIndex = 11;
            dtp_von.Value = new DateTime(2025, 1, 9, 0, 0, 0, 0);
            // 
            // dtp_bis
            // 
            dtp_bis.Dock = DockStyle.Fill;
            dtp_bis.Format = DateTimePickerFormat.Short;
            dtp_bis.Location = new Point(247, 3);
            dtp_bis.Margin = new Padding(3, 3, 3, 4);
            dtp_bis.MaxDate = new DateTime(2099, 12, 31, 0, 0, 0, 0);
            dtp_bis.MinDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            dtp_bis.Name = "dtp_bis";
            dtp_bis.Size = new Size(212, 20);
            dtp_bis.TabIndex = 12;
            dtp_bis.Value = new DateTime(2025, 1, 9, 0, 0, 0, 0);
            // 
            // tableLayoutPanel8
            // 
            tableLayoutPanel8.AutoSize = true;
            tableLayoutPanel8.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel8.ColumnCount = 2;
            tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel8.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel8.Controls.Add(btn_filter_zuruecksetzen, 1, 0);
            tableLayoutPanel8.Dock = DockStyle.Fill;
            tableLayoutPanel8.Location = new Point(3, 237);
            tableLayoutPanel8.Margin = new Padding(3, 0, 0, 0);
            tableLayoutPanel8.Name = "tableLayoutPanel8";
            tableLayoutPanel8.RowCount = 1;
            tableLayoutPanel8.RowStyles.Add(new RowStyle());
            tableLayoutPanel8.Size = new Size(561, 23);
            tableLayoutPanel8.TabIndex = 2;
            // 
            // btn_filter_zuruecksetzen
            // 
            btn_filter_zuruecksetzen.AutoSize = true;
            btn_filter_zuruecksetzen.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btn_filter_zuruecksetzen.Dock = DockStyle.Fill;
            btn_filter_zuruecksetzen.Location = new Point(417, 0);
            btn_filter_zuruecksetzen.Margin = new Padding(3, 0, 3, 0);
            btn_filter_zuruecksetzen.MinimumSize = new Size(85, 0);
            btn_filter_zuruecksetzen.Name = "btn_filter_zuruecksetzen";
            btn_filter_zuruecksetzen.Size = new Size(141, 23);
            btn_filter_zuruecksetzen.TabIndex = 0;
            btn_filter_zuruecksetzen.Text = "Suche/Filter zurücksetzen";
            btn_filter_zuruecksetzen.UseVisualStyleBackColor = true;
            // 
            // tbp_register_buttons
            // 
            tbp_register_buttons.AutoSize = true;
            tbp_register_buttons.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tbp_register_buttons.ColumnCount = 7;
            tbp_register_buttons.ColumnStyles.Add(new ColumnStyle());
            tbp_register_buttons.ColumnStyles.Add(new ColumnStyle());
            tbp_register_buttons.ColumnStyles.Add(new ColumnStyle());
            tbp_register_buttons.ColumnStyles.Add(new ColumnStyle());
            tbp_register_buttons.ColumnStyles.Add(new ColumnStyle());
            tbp_register_buttons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tbp_register_buttons.ColumnStyles.Add(new ColumnStyle());
            tbp_register_buttons.Controls.Add(btn_tab_rechnung, 0, 0);
            tbp_register_buttons.Controls.Add(btn_tab_verkaeufer, 1, 0);
            tbp_register_buttons.Controls.Add(btn_tab_kaeufer, 2, 0);
            tbp_register_buttons.Controls.Add(btn_tab_positionen, 3, 0);
            tbp_register_buttons.Controls.Add(btn_tab_notiz, 4, 0);
            tbp_register_buttons.Controls.Add(btn_suchen, 6, 0);
            tbp_register_buttons.Dock = DockStyle.Fill;
            tbp_register_buttons.Location = new Point(10, 27);
            tbp_register_buttons.Margin = new Padding(0);
            tbp_register_buttons.Name = "tbp_register_buttons";
            tbp_register_buttons.RowCount = 1;
            tbp_register_buttons.RowStyles.Add(new RowStyle());
            tbp_register_buttons.Size = new Size(564, 29);
            tbp_register_buttons.TabIndex = 5;
            // 
            // btn_tab_rechnung
            // 
            btn_tab_rechnung.AutoSize = true;
            btn_tab_rechnung.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btn_tab_rechnung.Dock = DockStyle.Fill;
            btn_tab_rechnung.Location = new Point(3, 3);
            btn_tab_rechnung.Margin = new Padding(3, 3, 1, 3);
            btn_tab_rechnung.MinimumSize = new Size(80, 0);
            btn_tab_rechnung.Name = "btn_tab_rechnung";
            btn_tab_rechnung.Size = new Size(80, 23);
            btn_tab_rechnung.TabIndex = 0;
            btn_tab_rechnung.Text = "Rechnung";
            btn_tab_rechnung.UseVisualStyleBackColor = true;
            // 
            // btn_tab_verkaeufer
            // 
            btn_tab_verkaeufer.AutoSize = true;
            btn_tab_verkaeufer.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btn_tab_verkaeufer.Dock = DockStyle.Fill;
            btn_tab_verkaeufer.Location = new Point(85, 3);
            btn_tab_verkaeufer.Margin = new Padding(1, 3, 1, 3);
            btn_tab_verkaeufer.MinimumSize = new Size(80, 0);
            btn_tab_verkaeufer.Name = "btn_tab_verkaeufer";
            btn_tab_verkaeufer.Size = new Size(80, 23);
            btn_tab_verkaeufer.TabIndex = 1;
            btn_tab_verkaeufer.Text = "Verkäufer";
            btn_tab_verkaeufer.UseVisualStyleBackColor = true;
            // 
            // btn_tab_kaeufer
            // 
            btn_tab_kaeufer.AutoSize = true;
            btn_tab_kaeufer.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btn_tab_kaeufer.Dock = DockStyle.Fill;
            btn_tab_kaeufer.Location = new Point(167, 3);
            btn_tab_kaeufer.Margin = new Padding(1, 3, 1, 3);
            btn_tab_kaeufer.MinimumSize = new Size(80, 0);
            btn_tab_kaeufer.Name = "btn_tab_kaeufer";
            btn_tab_kaeufer.Size = new Size(80, 23);
            btn_tab_kaeufer.TabIndex = 2;
            btn_tab_kaeufer.Text = "Käufer";
            btn_tab_kaeufer.UseVisualStyleBackColor = true;
            // 
            // btn_tab_positionen
            // 
            btn_tab_positionen.AutoSize = true;
            btn_tab_positionen.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btn_tab_positionen.Dock = DockStyle.Fill;
            btn_tab_positionen.Location = new Point(249, 3);
            btn_tab_positionen.Margin = new Padding(1, 3, 1, 3);
            btn_tab_positionen.MinimumSize = new Size(80, 0);
            btn_tab_positionen.Name = "btn_tab_positionen";
            btn_tab_positionen.Size = new Size(80, 23);
            btn_tab_positionen.TabIndex = 3;
            btn_tab_positionen.Text = "Positionen";
            btn_tab_positionen.UseVisualStyleBackColor = true;
            // 
            // btn_tab_notiz
            // 
            btn_tab_notiz.AutoSize = true;
            btn_tab_notiz.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btn_tab_notiz.Dock = DockStyle.Fill;
            btn_tab_notiz.Location = new Point(331, 3);
            btn_tab_notiz.Margin = new Padding(1, 3, 1, 3);
            btn_tab_notiz.MinimumSize = new Size(80, 0);
            btn_tab_notiz.Name = "btn_tab_notiz";
            btn_tab_notiz.Size = new Size(80, 23);
            btn_tab_notiz.TabIndex = 4;
            btn_tab_notiz.Text = "Notiz";
            btn_tab_notiz.UseVisualStyleBackColor = true;
            // 
            // btn_suchen
            // 
            btn_suchen.AutoSize = true;
            btn_suchen.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btn_suchen.Dock = DockStyle.Fill;
            btn_suchen.Location = new Point(481, 3);
            btn_suchen.MinimumSize = new Size(80, 0);
            btn_suchen.Name = "btn_suchen";
            btn_suchen.Size = new Size(80, 23);
            btn_suchen.TabIndex = 5;
            btn_suchen.Text = "Suchen";
            btn_suchen.UseVisualStyleBackColor = true;
            // 
            // tlp_checkboxen
            // 
            tlp_checkboxen.AutoSize = true;
            tlp_checkboxen.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tlp_checkboxen.ColumnCount = 4;
            tlp_checkboxen.ColumnStyles.Add(new ColumnStyle());
            tlp_checkboxen.ColumnStyles.Add(new ColumnStyle());
            tlp_checkboxen.ColumnStyles.Add(new ColumnStyle());
            tlp_checkboxen.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlp_checkboxen.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            tlp_checkboxen.Controls.Add(cb_erweiterte_suche, 1, 0);
            tlp_checkboxen.Controls.Add(cb_gross_klein_beachten, 2, 0);
            tlp_checkboxen.Controls.Add(cb_suche_manuell, 0, 0);
            tlp_checkboxen.Dock = DockStyle.Fill;
            tlp_checkboxen.Location = new Point(12, 4);
            tlp_checkboxen.Margin = new Padding(2, 2, 0, 0);
            tlp_checkboxen.Name = "tlp_checkboxen";
            tlp_checkboxen.RowCount = 1;
            tlp_checkboxen.RowStyles.Add(new RowStyle());
            tlp_checkboxen.Size = new Size(562, 23);
            tlp_checkboxen.TabIndex = 4;
            // 
            // cb_erweiterte_suche
            // 
            cb_erweiterte_suche.AutoSize = true;
            cb_erweiterte_suche.Dock = DockStyle.Fill;
            cb_erweiterte_suche.Location = new Point(155, 3);
            cb_erweiterte_suche.Name = "cb_erweiterte_suche";
            cb_erweiterte_suche.Size = new Size(107, 17);
            cb_erweiterte_suche.TabIndex = 0;
            cb_erweiterte_suche.Text = "Erweiterte Suche";
            cb_erweiterte_suche.UseVisualStyleBackColor = true;
            // 
            // cb_gross_klein_beachten
            // 
            cb_gross_klein_beachten.AutoSize = true;
            cb_gross_klein_beachten.Dock = DockStyle.Fill;
            cb_gross_klein_beachten.Location = new Point(268, 3);
            cb_gross_klein_beachten.Name = "cb_gross_klein_beachten";
            cb_gross_klein_beachten.Size = new Size(180, 17);
            cb_gross_klein_beachten.TabIndex = 2;
            cb_gross_klein_beachten.Text = "Groß-/Kleinschreibung beachten";
            cb_gross_klein_beachten.UseVisualStyleBackColor = true;
            // 
            // cb_suche_manuell
            // 
            cb_suche_manuell.AutoSize = true;
            cb_suche_manuell.Dock = DockStyle.Fill;
            cb_suche_manuell.Location = new Point(3, 3);
            cb_suche_manuell.Name = "cb_suche_manuell";
            cb_suche_manuell.Size = new Size(146, 17);
            cb_suche_manuell.TabIndex = 1;
            cb_suche_manuell.Text = "Suche manuell ausführen";
            cb_suche_manuell.UseVisualStyleBackColor = true;
            // 
            // grb_dgv
            // 
            grb_dgv.AutoSize = true;
            grb_dgv.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            grb_dgv.Controls.Add(tableLayoutPanel7);
            grb_dgv.Dock = DockStyle.Fill;
            grb_dgv.Location = new Point(13, 320);
            grb_dgv.Margin = new Padding(3, 0, 3, 3);
            grb_dgv.Name = "grb_dgv";
            grb_dgv.Size = new Size(558, 143);
            grb_dgv.TabIndex = 8;
            grb_dgv.TabStop = false;
            grb_dgv.Text = "Rechnungen";
            // 
            // tableLayoutPanel7
            // 
            tableLayoutPanel7.AutoSize = true;
            tableLayoutPanel7.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel7.ColumnCount = 1;
            tableLayoutPanel7.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel7.Controls.Add(uc_dgv, 0, 0);
            tableLayoutPanel7.Controls.Add(tableLayoutPanel6, 0, 1);
            tableLayoutPanel7.Dock = DockStyle.Fill;
            tableLayoutPanel7.Location = new Point(3, 16);
            tableLayoutPanel7.Margin = new Padding(3, 3, 3, 0);
            tableLayoutPanel7.Name = "tableLayoutPanel7";
            tableLayoutPanel7.RowCount = 2;
            tableLayoutPanel7.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel7.RowStyles.Add(new RowStyle());
            tableLayoutPanel7.Size = new Size(552, 124);
            tableLayoutPanel7.TabIndex = 0;
            // 
            // uc_dgv
            // 
            uc_dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            uc_dgv.Dock = DockStyle.Fill;
            uc_dgv.Location = new Point(3, 3);
            uc_dgv.Name = "uc_dgv";
            uc_dgv.p_dgv_daten_einfrieren = false;
            uc_dgv.p_spalten_ausgeblendet = false;
            uc_dgv.p_spalten_reihenfolge_geaendert = false;
            uc_dgv.Size = new Size(546, 89);
            uc_dgv.TabIndex = 2;
            // 
            // tableLayoutPanel6
            // 
            tableLayoutPanel6.AutoSize = true;
            tableLayoutPanel6.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel6.ColumnCount = 2;
            tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel6.Controls.Add(btn_mehr_spalten, 1, 0);
            tableLayoutPanel6.Dock = DockStyle.Fill;
            tableLayoutPanel6.Location = new Point(0, 95);
            tableLayoutPanel6.Margin = new Padding(0);
            tableLayoutPanel6.Name = "tableLayoutPanel6";
            tableLayoutPanel6.RowCount = 1;
            tableLayoutPanel6.RowStyles.Add(new RowStyle());
            tableLayoutPanel6.Size = new Size(552, 29);
            tableLayoutPanel6.TabIndex = 7;
            // 
            // btn_mehr_spalten
            // 
            btn_mehr_spalten.AutoSize = true;
            btn_mehr_spalten.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            btn_mehr_spalten.Dock = DockStyle.Fill;
            btn_mehr_spalten.Location = new Point(423, 3);
            btn_mehr_spalten.MinimumSize = new Size(85, 0);
            btn_mehr_spalten.Name = "btn_mehr_spalten";
            btn_mehr_spalten.Size = new Size(126, 23);
            btn_mehr_spalten.TabIndex = 0;
            btn_mehr_spalten.Text = "Mehr Spalten anzeigen";
            btn_mehr_spalten.UseVisualStyleBackColor = true;
            // 
            // frm_suche_02
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(584, 511);
            Controls.Add(tlp_main);
            MinimumSize = new Size(600, 550);
            Name = "frm_suche_02";
            SizeGripStyle = SizeGripStyle.Show;
            Text = "frm_suche";
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            tlp_main.ResumeLayout(false);
            tlp_main.PerformLayout();
            tlp_suchkriterien.ResumeLayout(false);
            tlp_suchkriterien.PerformLayout();
            grp_suchkriterien.ResumeLayout(false);
            grp_suchkriterien.PerformLayout();
            tableLayoutPanel5.ResumeLayout(false);
            tableLayoutPanel5.PerformLayout();
            grp_suchkriterien_rechnung.ResumeLayout(false);
            grp_suchkriterien_rechnung.PerformLayout();
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel8.ResumeLayout(false);
            tableLayoutPanel8.PerformLayout();
            tbp_register_buttons.ResumeLayout(false);
            tbp_register_buttons.PerformLayout();
            tlp_checkboxen.ResumeLayout(false);
            tlp_checkboxen.PerformLayout();
            grb_dgv.ResumeLayout(false);
            grb_dgv.PerformLayout();
            tableLayoutPanel7.ResumeLayout(false);
            tableLayoutPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)uc_dgv).EndInit();
            tableLayoutPanel6.ResumeLayout(false);
            tableLayoutPanel6.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
