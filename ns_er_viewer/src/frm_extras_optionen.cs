/*
 * Edits the program's PDF and CSV output folders, its default printer and the archive settings on
 * three tab pages, and stores them in the shared properties and the ini file. The constructor
 * builds the pages, selects the page for the mode, fills the fields from
 * cls_statics.p_eigenschaften and lists the installed printers. OK first normalizes every entry
 * and then checks the folders, the database path and the printer name in that order. The first
 * failure returns with the form still open and nothing assigned. Only when all checks pass are the
 * properties set, the ini parameter dictionary rebuilt and the ini step run. Abbrechen closes with
 * Cancel and changes nothing.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ns_er_viewer
{
    /// <summary>
    /// Extras / Optionen: die Ausgabepfade, der Standard Drucker des Programms und die
    /// Einstellungen der Archivierung; der Modus wählt die Seite. OK prüft die Pfade, übernimmt
    /// die Werte und schreibt die ini Datei des Programms; ein nicht verwendbarer Pfad wird mit
    /// einer Meldung abgelehnt und nichts gespeichert.
    /// </summary>
    internal class frm_extras_optionen : Form
    {
        /// <summary>
        /// Holds the three pages that pr_f_seite adds in the order Pfade, Drucker, Archivierung;
        /// the mode-to-index mapping in the constructor depends on that order.
        /// </summary>
        private TabControl tc_optionen;
        private TextBox tb_pdf_ausgabe_pfad;
        private TextBox tb_csv_ausgabe_pfad;
        private ComboBox cbo_standard_drucker;
        private TextBox tb_datenbank;
        private TextBox tb_datenbank_backup_ordner;
        private TextBox tb_archiv_ordner;
        private TextBox tb_archiv_backup_ordner;
        private Button btn_ok;
        private Button btn_abbrechen;

        internal frm_extras_optionen(pc_enum.frm_extras_optionen_modus l_modus)
        {
            cls_startwerte.p_v_default();

            cls_eigenschaften l_eig = cls_statics.p_eigenschaften;

            InitializeComponent();

            this.Text = "Optionen";
            this.Icon = Properties.Resources.auge_12;
            this.DialogResult = DialogResult.None;

            // die Seite des Modus (pfade, drucker, archivierung); none bleibt auf der ersten
            if (l_modus != pc_enum.frm_extras_optionen_modus.none)
            {
                // The tab index is the enum value minus one, so a mode with value 2 opens index 1
                // (Drucker); this holds only while the enum values follow the page order.
                tc_optionen.SelectedIndex = (int)l_modus - 1;
            }

            tb_pdf_ausgabe_pfad.Text = l_eig.p_ini_pdf_ausgabe_pfad;
            tb_csv_ausgabe_pfad.Text = l_eig.p_ini_csv_ausgabe_pfad;
            tb_datenbank.Text = l_eig.p_ini_datenbank;
            tb_datenbank_backup_ordner.Text = l_eig.p_ini_datenbank_backup_ordner;
            tb_archiv_ordner.Text = l_eig.p_ini_archiv_ordner;
            tb_archiv_backup_ordner.Text = l_eig.p_ini_archiv_backup_ordner;

            try
            {
                // Only offers a choice: with the DropDown style any typed name stays in the box as
                // well.
                foreach (string l_drucker in PrinterSettings.InstalledPrinters) { cbo_standard_drucker.Items.Add(l_drucker); }
            }
            catch (Exception ex)
            {
                // ohne Druckersystem bleibt die Liste leer, der Name kann eingegeben werden
                cls_loggen.p_f_meldung_loggen("Drucker nicht gefunden : " + ex.Message);
            }
            // Set after the list is filled so a stored name that is not installed still appears as
            // the text.
            cbo_standard_drucker.Text = l_eig.p_ini_standard_drucker;

            btn_ok.Click += cls_menue_code.p_v_stop_zuruecksetzen;
            btn_ok.Click += pr_v_btn_ok_click;
            btn_abbrechen.Click += (s, e) => { this.DialogResult = DialogResult.Cancel; this.Close(); };
        }

        /// <summary>
        /// Sets no DialogResult of its own; only the buttons set OK or Cancel.
        /// </summary>
        internal void p_v_frm_close()
        {
            this.Close();
        }

        private void pr_v_btn_ok_click(object sender, EventArgs e)
        {
            cls_eigenschaften l_eig = cls_statics.p_eigenschaften;
            pc_enum.dateisystem_modus l_ordner = pc_enum.dateisystem_modus.ordner;
            // Every entry goes through p_f_ordner_namen_korrektur first, the database in datei
            // mode and the rest in ordner mode, so the checks and the stored values use the same
            // corrected text.
            string l_pdf = cls_dateisystem.p_f_ordner_namen_korrektur(tb_pdf_ausgabe_pfad.Text, l_ordner);
            string l_csv = cls_dateisystem.p_f_ordner_namen_korrektur(tb_csv_ausgabe_pfad.Text, l_ordner);
            string l_datenbank = cls_dateisystem.p_f_ordner_namen_korrektur(tb_datenbank.Text, pc_enum.dateisystem_modus.datei);
            string l_datenbank_backup = cls_dateisystem.p_f_ordner_namen_korrektur(tb_datenbank_backup_ordner.Text, l_ordner);
            string l_archiv = cls_dateisystem.p_f_ordner_namen_korrektur(tb_archiv_ordner.Text, l_ordner);
            string l_archiv_backup = cls_dateisystem.p_f_ordner_namen_korrektur(tb_archiv_backup_ordner.Text, l_ordner);
            // Trimmed so an entry of only blanks counts as empty in the printer check.
            string l_drucker = cbo_standard_drucker.Text.Trim();
            string l_meldung = null;

            // nicht verwendbare Angaben: Meldung, nichts wird gespeichert, das Fenster bleibt offen
            if (!pr_f_ordner_ok(l_pdf, true) || !pr_f_ordner_ok(l_csv, true) || !pr_f_ordner_ok(l_datenbank_backup, false) ||
                !pr_f_ordner_ok(l_archiv, false) || !pr_f_ordner_ok(l_archiv_backup, false))
            {
                // The || chain stops at the first folder that fails, so at most one folder message
                // appears per click; the PDF and CSV paths also accept the default marker, and the
                // three archive folders accept empty.
                return;
            }

            // The database is checked as a file path in datei mode; on failure the message shows
            // the corrected path and nothing is assigned.
            if (!cls_dateisystem.p_f_datei_ordner_existiert(l_datenbank, pc_enum.dateisystem_modus.datei, true))
            {
                cls_msgbox.p_f_frm_msgbox_warnung_ok("Das Verzeichnis der Datenbank konnte nicht gefunden werden:" + Environment.NewLine + l_datenbank, false, null, true);
                return;
            }

            if (string.IsNullOrEmpty(l_drucker))
            {
                cls_msgbox.p_f_frm_msgbox_warnung_ok("Es ist kein Standard Drucker angegeben.", false, null, true);
                return;
            }

            // Reached only when every check passed; the values go into the shared instance from
            // cls_statics.
            l_eig.p_ini_pdf_ausgabe_pfad = l_pdf;
            l_eig.p_ini_csv_ausgabe_pfad = l_csv;
            l_eig.p_ini_standard_drucker = l_drucker;
            l_eig.p_ini_datenbank = l_datenbank;
            l_eig.p_ini_datenbank_backup_ordner = l_datenbank_backup;
            l_eig.p_ini_archiv_ordner = l_archiv;
            l_eig.p_ini_archiv_backup_ordner = l_archiv_backup;

            // das Dictionary hält die Werte von seiner Erstellung: neu erstellen, dann die ini Datei schreiben
            l_eig.p_dic_ini_parameter = cls_listen.p_f_dic_ini_parameter_erstellen_v2();
            // A non-empty message from the ini step is shown as an error and keeps the form open;
            // the properties assigned above already hold the new values at that point.
            l_meldung = cls_ini.p_f_ini_check(l_eig.p_ini_datei, l_eig.p_dic_ini_parameter, false);
            if (!string.IsNullOrEmpty(l_meldung))
            {
                cls_msgbox.p_f_frm_msgbox_error_ok(l_meldung, false, null, true);
                return;
            }

            // Set before Close so the caller of ShowDialog sees OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Ein Ordner ist verwendbar, wenn er existiert; leer ist erlaubt (nicht gesetzt), bei den
        /// Ausgabepfaden statt dessen "default" (Ordner der E-Rechnung).
        /// </summary>
        private static bool pr_f_ordner_ok(string l_ordner, bool l_default)
        {
            // With l_default, only the exact default text skips the check and an empty path goes
            // on to the existence test; without it, the empty string passes. For example, "" is
            // accepted for Archiv Ordner but is checked for PDF Ausgabe Pfad.
            if (l_default ? l_ordner == pc_txt.txt_default : l_ordner.Length == 0) { return true; }

            // The message is passed to the existence check, and its result is returned unchanged.
            return cls_dateisystem.p_f_ordner_existenz_pruefung(l_ordner,
                "Das angegebene Verzeichnis konnte nicht gefunden werden:" + Environment.NewLine + l_ordner);
        }

        /// <summary>
        /// Builds the controls in code. Pages and rows come from pr_f_seite and pr_v_zeile, and the
        /// button row's stretching first column pushes OK and Abbrechen to the right. With
        /// AcceptButton and CancelButton, Enter and Escape click them. tc_optionen is added before
        /// the bottom-docked button row, so the row takes its strip first and the fill-docked tabs
        /// do not run under it.
        /// </summary>
        private void InitializeComponent()
        {
            TableLayoutPanel l_tlp = null;
            TableLayoutPanel l_tlp_buttons = null;

            this.tc_optionen = new TabControl();
            this.tb_pdf_ausgabe_pfad = new TextBox();
            this.tb_csv_ausgabe_pfad = new TextBox();
            this.cbo_standard_drucker = new ComboBox();
            this.tb_datenbank = new TextBox();
            this.tb_datenbank_backup_ordner = new TextBox();
            this.tb_archiv_ordner = new TextBox();
            this.tb_archiv_backup_ordner = new TextBox();
            this.btn_ok = new Button();
            this.btn_abbrechen = new Button();
            this.SuspendLayout();

            this.tb_pdf_ausgabe_pfad.Name = "tb_pdf_ausgabe_pfad";
            this.tb_csv_ausgabe_pfad.Name = "tb_csv_ausgabe_pfad";
            this.cbo_standard_drucker.Name = "cbo_standard_drucker";
            this.cbo_standard_drucker.DropDownStyle = ComboBoxStyle.DropDown;
            this.tb_datenbank.Name = "tb_datenbank";
            this.tb_datenbank_backup_ordner.Name = "tb_datenbank_backup_ordner";
            this.tb_archiv_ordner.Name = "tb_archiv_ordner";
            this.tb_archiv_backup_ordner.Name = "tb_archiv_backup_ordner";

            // Seiten in der Reihenfolge von pc_enum.frm_extras_optionen_modus
            l_tlp = pr_f_seite("Pfade");
            pr_v_zeile(l_tlp, "PDF Ausgabe Pfad", this.tb_pdf_ausgabe_pfad, true);
            pr_v_zeile(l_tlp, "CSV Ausgabe Pfad", this.tb_csv_ausgabe_pfad, true);

            l_tlp = pr_f_seite("Drucker");
            pr_v_zeile(l_tlp, "Standard Drucker", this.cbo_standard_drucker, false);

            l_tlp = pr_f_seite("Archivierung");
            pr_v_zeile(l_tlp, "Datenbank", this.tb_datenbank, false);
            pr_v_zeile(l_tlp, "Datenbank Backup Ordner", this.tb_datenbank_backup_ordner, true);
            pr_v_zeile(l_tlp, "Archiv Ordner", this.tb_archiv_ordner, true);
            pr_v_zeile(l_tlp, "Archiv Backup Ordner", this.tb_archiv_backup_ordner, true);

            this.tc_optionen.Name = "tc_optionen";
            this.tc_optionen.Dock = DockStyle.Fill;

            this.btn_ok.Name = "btn_ok";
            this.btn_ok.Text = "OK";
            this.btn_ok.MinimumSize = new Size(85, 0);
            this.btn_abbrechen.Name = "btn_abbrechen";
            this.btn_abbrechen.Text = "Abbrechen";
            this.btn_abbrechen.MinimumSize = new Size(85, 0);

            l_tlp_buttons = new TableLayoutPanel();
            l_tlp_buttons.Dock = DockStyle.Bottom;
            l_tlp_buttons.AutoSize = true;
            l_tlp_buttons.ColumnCount = 3;
            l_tlp_buttons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            l_tlp_buttons.ColumnStyles.Add(new ColumnStyle());
            l_tlp_buttons.ColumnStyles.Add(new ColumnStyle());
            l_tlp_buttons.Controls.Add(this.btn_ok, 1, 0);
            l_tlp_buttons.Controls.Add(this.btn_abbrechen, 2, 0);

            this.AcceptButton = this.btn_ok;
            this.CancelButton = this.btn_abbrechen;
            this.ClientSize = new Size(560, 230);
            this.MinimumSize = new Size(450, 260);
            this.Controls.Add(this.tc_optionen);
            this.Controls.Add(l_tlp_buttons);
            this.Name = "frm_extras_optionen";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Appends a page to tc_optionen and returns its empty three-column table: label,
        /// stretching input and an optional button. The order of the calls therefore sets the page
        /// order.
        /// </summary>
        private TableLayoutPanel pr_f_seite(string l_text)
        {
            TabPage l_tp = new TabPage(l_text);
            TableLayoutPanel l_tlp = new TableLayoutPanel();

            // oben und nur so hoch wie die Zeilen
            l_tlp.Dock = DockStyle.Top;
            l_tlp.AutoSize = true;
            l_tlp.ColumnCount = 3;
            l_tlp.ColumnStyles.Add(new ColumnStyle());
            l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            l_tlp.ColumnStyles.Add(new ColumnStyle());
            l_tp.Controls.Add(l_tlp);
            this.tc_optionen.TabPages.Add(l_tp);

            return l_tlp;
        }

        /// <summary>
        /// Eine Zeile: Beschriftung, Eingabe und bei einem Ordner ein Button "..." für die Auswahl.
        /// </summary>
        private void pr_v_zeile(TableLayoutPanel l_tlp, string l_text, Control l_eingabe, bool l_ordner_auswahl)
        {
            // A new table has RowCount 0, so the current count is the index of the new row: the
            // first call fills row 0, the second row 1.
            int l_zeile = l_tlp.RowCount;
            Label l_lbl = new Label();
            Button l_btn = null;

            l_tlp.RowCount = l_zeile + 1;
            l_tlp.RowStyles.Add(new RowStyle());

            l_lbl.Text = l_text;
            l_lbl.AutoSize = true;
            l_lbl.Anchor = AnchorStyles.Left;
            l_eingabe.Dock = DockStyle.Fill;
            l_tlp.Controls.Add(l_lbl, 0, l_zeile);
            l_tlp.Controls.Add(l_eingabe, 1, l_zeile);

            // Without a folder choice, the third column of this row stays empty.
            if (!l_ordner_auswahl) { return; }

            l_btn = new Button();
            l_btn.Text = "...";
            l_btn.Width = 30;
            l_btn.Click += (s, e) =>
            {
                string l_ordner = cls_allgemeine.p_f_ordner_auswaehlen();
                // Only a non-empty choice replaces the text, so cancelling the picker keeps the
                // current entry.
                if (!string.IsNullOrEmpty(l_ordner)) { l_eingabe.Text = l_ordner; }
            };
            l_tlp.Controls.Add(l_btn, 2, l_zeile);
        }
    }
}
