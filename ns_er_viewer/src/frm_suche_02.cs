/*
 * Provides the search form's actions for exporting an archived invoice file, sizing the grid's
 * last visible column, pausing grid layout and building the lookup tables that map search tabs to
 * database fields. Most methods run their steps inside a for loop that executes once, or not at
 * all when the shared flag cls_statics.p_eigenschaften.p_stop is already set. A failed step stores
 * an error result in that flag and then breaks out. The counter k_fehler is raised before each
 * check, so the number handed to the error routine identifies which step failed.
 */
using FirebirdSql.Data.FirebirdClient;
using ns_bits_controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using s2industries.ZUGFeRD;

namespace ns_er_viewer
{
    public partial class frm_suche_02 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button btn_schliessen;
        private System.Windows.Forms.TableLayoutPanel tlp_main;
        private System.Windows.Forms.GroupBox grp_suchkriterien_rechnung;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label lbl_rechnungsnr;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbl_waehrung;
        private System.Windows.Forms.Label lbl_rechnungstyp;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox tb_rechnungsnr_bt_1;
        private System.Windows.Forms.Label lbl_meldung;
        private System.Windows.Forms.DateTimePicker dtp_von;
        private System.Windows.Forms.DateTimePicker dtp_bis;
        private System.Windows.Forms.GroupBox grp_suchkriterien;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox tb_gesuchter_begriff;
        private System.Windows.Forms.TableLayoutPanel tlp_checkboxen;
        private System.Windows.Forms.CheckBox cb_erweiterte_suche;
        private System.Windows.Forms.Label lbl_info;
        private System.Windows.Forms.TableLayoutPanel tbp_register_buttons;
        private System.Windows.Forms.Button btn_tab_rechnung;
        private System.Windows.Forms.Button btn_tab_verkaeufer;
        private System.Windows.Forms.Button btn_tab_kaeufer;
        private System.Windows.Forms.Button btn_tab_positionen;
        private System.Windows.Forms.Button btn_tab_notiz;
        private System.Windows.Forms.TableLayoutPanel tlp_suchkriterien;
        private System.Windows.Forms.CheckBox cb_suche_manuell;
        private System.Windows.Forms.Button btn_suchen;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.Button btn_mehr_spalten;
        /// <summary>
        /// Internal rather than private, so other classes in the assembly can reach the grid;
        /// p_v_dgv_suspend_layout and p_v_dgv_resume_layout act on this control.
        /// </summary>
        internal ns_bits_controls.uc_dgv uc_dgv;
        private System.Windows.Forms.GroupBox grb_dgv;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.Button btn_filter_zuruecksetzen;
        private System.Windows.Forms.CheckBox cb_gross_klein_beachten;
        private System.Windows.Forms.Label lbl_verkaeufer_name;
        private System.Windows.Forms.Label lbl_kaeufer_name;
        private System.Windows.Forms.TextBox tb_verkaeufer_name;
        private System.Windows.Forms.TextBox tb_kaeufer_name;
        private ns_bits_controls.uc_cob_liste uc_cbo_rechnungstyp;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Closes the form, with any exception passed to the shared error routine instead of
        /// escaping to the caller.
        /// </summary>
        internal void p_v_frm_schliessen()
        {
            int k_fehler = 0;
            try
            {
                k_fehler++;
                this.Close();
            }
            catch (Exception ex)
            {
                // The error routine's result is stored in p_stop, so a failed close makes methods
                // that check p_stop at their start skip their work.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false,
                        string.Format("{0}", k_fehler)); ;
            }
        }
        /// <summary>
        /// Copies the archived XML file of the selected invoice into the user's temp folder and
        /// hands that copy to the invoice analysis. The steps are: check the archive folders, read
        /// the file record, copy, analyse. Any failure before the analysis ends the method without
        /// analysing.
        /// </summary>
        internal void p_v_rechnung_oeffnen()
        {
            cls_startwerte.p_v_default();
            cls_objekt_datei_kopieren t_daten_datei = null;
            byte k_i1 = 0;
            byte k_i2 = 0;
            byte k_i3 = 0;
            int k_fehler = 0;
            bool t_bo = false;
            bool t_bo1 = false;
            string t_fehlertext_ret = null;
            string t_datei_dst_name = null;
            string t_datei_src_name = null;
            string t_pfad_und_datei_name_neu = null;

            k_i1 = 1;
            k_i2 = 1;
            while (k_i2 == k_i1)
            {
                ++k_i2;
            }
            k_i2 = 0;
            // k_i1 is 1 unless p_stop was already set, so the for loop below runs once (k_i3 goes
            // from 1 to 2) or not at all, and every break leaves it early.
            if (cls_statics.p_eigenschaften.p_stop) { k_i1 = 0; }

            k_i3 = 1;
            for (; k_i3 == k_i1; k_i3++)
            {

                t_bo1 = false;
                // The archive folder check runs first, so no copy is tried when the archive or its
                // backup folder fails the check; k_fehler is 1 for this step.
                t_bo1 = cls_fb_archivieren.p_f_archiv_und_archiv_backup_ordner_pruefung_v1();
                k_fehler++;
                if (t_bo1 == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false,
                         string.Format("{0}", k_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }


                t_daten_datei = null;
                // pr_f_datei_auslesen(true) returns the record holding both file names, or null;
                // k_fehler is 2 for this step.
                t_daten_datei = pr_f_datei_auslesen(true);
                k_fehler++;
                if (t_daten_datei == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false,
                     string.Format("{0}", k_fehler));
                }
                // The null case depends on the error result being written to p_stop, because only
                // this check keeps the next lines from reading t_daten_datei.
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                t_datei_src_name = string.Empty;
                // t_datei_src_name takes the new name and is only used as the file name inside the
                // temp folder, while t_datei_dst_name takes the old name and is passed as the copy
                // source.
                t_datei_src_name = t_daten_datei.p_neuer_name;

                t_datei_dst_name = string.Empty;
                t_datei_dst_name = t_daten_datei.p_alter_name;


                t_pfad_und_datei_name_neu = string.Empty;
                // The target path is built by joining the temp folder and the name with a
                // backslash. For example, temp folder T and name a.xml give T\a.xml.
                t_pfad_und_datei_name_neu += cls_statics.p_eigenschaften.p_user_temp_ordner;
                t_pfad_und_datei_name_neu += @"\";
                t_pfad_und_datei_name_neu += t_datei_src_name;

                t_fehlertext_ret = string.Empty;
                // This message goes to the copy routine, which uses it when the export fails.
                t_fehlertext_ret = @"Beim Export der Rechnung (*.xml Datei) aus dem Archiv ist ein Fehler aufgetreten.";

                t_bo = false;
                // The archived file is the source and the temp path the target. The analysis below
                // opens the temp path, so it relies on the copy having created the file there.
                t_bo = cls_dateisystem.p_f_datei_kopieren(
                                t_datei_dst_name,
                                t_pfad_und_datei_name_neu,
                                true,
                                t_fehlertext_ret);


                k_fehler++;
                // k_fehler is 3 here, marking a failed copy in the error report.
                if (t_bo == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false,
                         string.Format("{0}", k_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                // Reached only when every check above passed; the analysis gets the main operating
                // form from p_frm_bedienung together with the path of the temp copy.
                cls_menue_funktionen.p_v_rechnung_analysieren(cls_statics.p_eigenschaften.p_frm_bedienung, t_pfad_und_datei_name_neu);
            }
            k_i3 = 0;

            t_daten_datei = null;
        }
        /// <summary>
        /// Lets the user save the selected invoice's archived XML file to a path of their choice
        /// and confirms success in a message box. The checks and the file record step follow the
        /// same order as in p_v_rechnung_oeffnen.
        /// </summary>
        internal void p_v_rechnung_speichern_unter()
        {
            cls_startwerte.p_v_default();
            cls_objekt_datei_kopieren t_daten_datei = null;
            SaveFileDialog t_save_file_dialog = null;
            DialogResult t_dialog_result = DialogResult.None;
            byte k_i1 = 0;
            byte k_i2 = 0;
            byte k_i3 = 0;
            int k_fehler = 0;
            bool t_bo = false;
            bool t_bo1 = false;
            string t_fehlertext_ret = null;
            string t_msg_box_text = null;
            string t_datei_dst_name = null;
            string t_datei_src_name = null;
            string t_pfad_und_datei_name_neu = null;

            k_i1 = 1;
            k_i2 = 1;
            while (k_i2 == k_i1)
            {
                ++k_i2;
            }
            k_i2 = 0;
            if (cls_statics.p_eigenschaften.p_stop) { k_i1 = 0; }

            k_i3 = 1;
            for (; k_i3 == k_i1; k_i3++)
            {

                t_bo1 = false;
                t_bo1 = cls_fb_archivieren.p_f_archiv_und_archiv_backup_ordner_pruefung_v1();
                k_fehler++;
                if (t_bo1 == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false,
                         string.Format("{0}", k_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }


                t_daten_datei = null;
                t_daten_datei = pr_f_datei_auslesen(true);
                k_fehler++;
                if (t_daten_datei == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false,
                     string.Format("{0}", k_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                t_datei_src_name = string.Empty;
                t_datei_src_name = t_daten_datei.p_neuer_name;

                t_datei_dst_name = string.Empty;
                t_datei_dst_name = t_daten_datei.p_alter_name;


                // The dialog suggests the record's new name as the file name.
                t_save_file_dialog = null;
                t_save_file_dialog = new SaveFileDialog();
                t_save_file_dialog.FileName = t_datei_src_name;
                // The filter has two entries, and the XML entry comes first, so it is the one
                // shown at the start.
                t_save_file_dialog.Filter = @"xml Dateien(*.xml)|*.xml|Alle Dateien(*.*)|*.*";
                // The folder must exist, but the file need not, so a new file name can be typed.
                t_save_file_dialog.CheckPathExists = true;
                t_save_file_dialog.CheckFileExists = false;


                t_dialog_result = DialogResult.None;
                t_dialog_result = t_save_file_dialog.ShowDialog();
                // Cancelling leaves the loop without calling an error routine, so p_stop keeps its
                // value and no message appears.
                if (t_dialog_result != DialogResult.OK) { break; }

                t_pfad_und_datei_name_neu = string.Empty;
                t_pfad_und_datei_name_neu = t_save_file_dialog.FileName;

                t_fehlertext_ret = string.Empty;
                t_fehlertext_ret = @"Beim Export der Rechnung (*.xml Datei) aus dem Archiv ist ein Fehler aufgetreten.";

                t_bo = false;
                // The argument order is the same as in the open action: the archived file is the
                // source and the chosen path the target.
                t_bo = cls_dateisystem.p_f_datei_kopieren(
                                t_datei_dst_name,
                                t_pfad_und_datei_name_neu,
                                true,
                                t_fehlertext_ret);


                k_fehler++;
                if (t_bo == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false,
                         string.Format("{0}", k_fehler));
                }
                // The success message below is reached only when the copy reported true and p_stop
                // is not set.
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                t_msg_box_text = string.Empty;
                t_msg_box_text = t_msg_box_text + "Die Rechnung wurde erfolgreich gespeichert unter :" + Environment.NewLine;
                t_msg_box_text += t_pfad_und_datei_name_neu;
                cls_msgbox.p_f_frm_msgbox_information_ok(t_msg_box_text, false, null, true);
            }
            k_i3 = 0;

            t_daten_datei = null;
        }


        /// <summary>
        /// Makes the grid's last visible column fill the remaining width and gives it a minimum
        /// width. When l_spaltenbreite_min_letzte_spalte is 0, the default from
        /// cls_statics.p_suche_min_breite_letzte_spalte is used instead.
        /// </summary>
        internal void p_v_spaltenbreite_letzte_sichtbare_spalte_einstellen(DataGridView l_dgv, int l_spaltenbreite_min_letzte_spalte = 0)
        {
            cls_startwerte.p_v_default();
            string t_spaltenname = null;
            int k_fehler = 0;
            int k_fehler_technisch = 0;
            byte k_i1 = 0;
            byte k_i2 = 0;
            byte k_i3 = 0;

            k_i1 = 1;
            k_i2 = 1;


            // Runs once to check the grid argument; a null grid sets p_stop through the error
            // routine, with k_fehler 1.
            for (; k_i2 == k_i1; k_i2++)
            {
                k_fehler++;
                if (l_dgv == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false,
                         string.Format("{0}", k_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            k_i2 = 0;
            // After the check, k_i1 becomes 0 when p_stop is set, so the second loop is skipped
            // and no column is touched.
            if (cls_statics.p_eigenschaften.p_stop) { k_i1 = 0; }

            k_i3 = 1;
            for (; k_i3 == k_i1; k_i3++)
            {

                // Only 0 means "use the default"; any other value, negative ones included, goes to
                // the column unchanged.
                if (l_spaltenbreite_min_letzte_spalte == 0)
                {
                    l_spaltenbreite_min_letzte_spalte = cls_statics.p_suche_min_breite_letzte_spalte;
                }

                t_spaltenname = string.Empty;
                // An empty or null name means no column was found, and the error text then starts
                // with the form's ToString so the report shows its source.
                t_spaltenname = pr_f_name_der_letzte_sichtbare_spalte(l_dgv);
                k_fehler++;
                if (string.IsNullOrEmpty(value: t_spaltenname))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false,
                     this.ToString() + " - " + string.Format("{0}", k_fehler));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                try
                {
                    k_fehler_technisch++;
                    // Each property is written only when it differs, so a column already set up
                    // the same way is not changed again.
                    if (l_dgv.Columns[t_spaltenname].MinimumWidth != l_spaltenbreite_min_letzte_spalte)
                    {
                        l_dgv.Columns[t_spaltenname].MinimumWidth = l_spaltenbreite_min_letzte_spalte;
                    }

                    // Fill mode makes this column take up whatever width the other columns leave.
                    if (l_dgv.Columns[t_spaltenname].AutoSizeMode != DataGridViewAutoSizeColumnMode.Fill)
                    {
                        l_dgv.Columns[t_spaltenname].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    }
                }
                catch (Exception ex)
                {
                    // A value the column rejects, or an unknown column name, throws here. The
                    // error routine's return value is not stored, so p_stop keeps its value after
                    // such a failure.
                    cls_try.p_f_err(ex, true, true, false,
                        string.Format("{0}", k_fehler_technisch));
                }
            }
            k_i3 = 0;
        }

        /// <summary>
        /// Pauses the binding source and then the grid layout, so many changes can be made without
        /// redrawing after each one. Pair every call with p_v_dgv_resume_layout.
        /// </summary>
        internal void p_v_dgv_suspend_layout()
        {
            pr_binding_source_dgv.SuspendBinding();
            uc_dgv.SuspendLayout();
        }


        /// <summary>
        /// Undoes p_v_dgv_suspend_layout in reverse order, layout first and binding second. With
        /// the default l_wert of false, the grid is not laid out at once when resumed.
        /// </summary>
        internal void p_v_dgv_resume_layout(bool l_wert = false)
        {
            uc_dgv.ResumeLayout(performLayout: l_wert);
            pr_binding_source_dgv.ResumeBinding();
        }

        /// <summary>
        /// Funktion für das Einstellen des DataGridView
        /// </summary>
        private void pr_v_dgv_einstellen(DataGridView l_dgv)
        {
            // The grid is set up for viewing only: rows cannot be added or deleted, columns cannot
            // be reordered, and only one row can be selected.
            l_dgv.AllowUserToAddRows = false;
            l_dgv.AllowUserToDeleteRows = false;
            l_dgv.AllowUserToOrderColumns = false;
            l_dgv.AllowUserToResizeColumns = true;
            l_dgv.AllowUserToResizeRows = true;
            l_dgv.MultiSelect = false;
            l_dgv.RowHeadersVisible = false;
            // Cell text wraps over several lines, and rows stay resizable so the user can show
            // wrapped text in full.
            l_dgv.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            l_dgv.DefaultCellStyle.ForeColor = cls_statics.p_text_farbe_blau;
            l_dgv.DefaultCellStyle.Font = cls_statics.p_font_ms_arial_9f;
            l_dgv.BackgroundColor = Color.White;
            l_dgv.ReadOnly = true;
        }


        #region "Einstellung der Suchtabellen"
        /// <summary>
        /// Funktion für die Anlegung der einzelnen Datatabellen
        /// für die Suche
        /// </summary>
        private void pr_v_suchkriterien_tabellen_anlegen()
        {
            // Rebuilds the five lookup tables that list, for each search tab, the database table,
            // the column and the data type that can be searched. Each table's rows are added in
            // their own try block. A failure in one block sets p_stop but does not stop the later
            // blocks, and k_fehler runs from 1 to 5 to name the failed block.
            cls_startwerte.p_v_default();
            int k_fehler = 0;
            byte k_i1 = 0;
            byte k_i2 = 0;
            byte k_i3 = 0;

            k_i1 = 1;
            k_i2 = 1;
            while (k_i2 == k_i1)
            {
                ++k_i2;
            }
            k_i2 = 0;
            if (cls_statics.p_eigenschaften.p_stop) { k_i1 = 0; }

            k_i3 = 1;
            for (; k_i3 == k_i1; k_i3++)
            {
                #region "Suchen - Tabellen ohne Inhalt erstellen"
                // Every call creates fresh objects, so rows from an earlier call are not carried
                // over.
                pr_liste_dt_suchkriterien = null;
                pr_liste_dt_suchkriterien = new List<DataTable>();

                pr_dt_suchkriterien_rechnung = null;
                pr_dt_suchkriterien_rechnung = new DataTable();

                pr_dt_suchkriterien_verkaeufer = null;
                pr_dt_suchkriterien_verkaeufer = new DataTable();

                pr_dt_suchkriterien_kaeufer = null;
                pr_dt_suchkriterien_kaeufer = new DataTable();

                pr_dt_suchkriterien_positionen = null;
                pr_dt_suchkriterien_positionen = new DataTable();

                pr_dt_suchkriterien_notiz = null;
                pr_dt_suchkriterien_notiz = new DataTable();

                // The list keeps the order invoice, seller, buyer, positions, note, so the invoice
                // table is at index 0 and the note table at index 4.
                pr_liste_dt_suchkriterien.Add(pr_dt_suchkriterien_rechnung);
                pr_liste_dt_suchkriterien.Add(pr_dt_suchkriterien_verkaeufer);
                pr_liste_dt_suchkriterien.Add(pr_dt_suchkriterien_kaeufer);
                pr_liste_dt_suchkriterien.Add(pr_dt_suchkriterien_positionen);
                pr_liste_dt_suchkriterien.Add(pr_dt_suchkriterien_notiz);

                // Columns.Add with only a name creates string columns, so every row holds three
                // strings: table name, column name and type.
                foreach (DataTable l_dt in pr_liste_dt_suchkriterien)
                {
                    l_dt.Columns.Add("tabellenname");
                    l_dt.Columns.Add("spaltenname");
                    l_dt.Columns.Add("datentyp");
                }

                #region "Rechnungs-Tabelle"
                try
                {
                    k_fehler++;
                    pr_dt_suchkriterien_rechnung.Rows.Add("INVOICE", "invoice_number", "text");
                    // invoice_issue_date is the only entry in all five tables with type "date";
                    // every other entry is "text".
                    pr_dt_suchkriterien_rechnung.Rows.Add("INVOICE", "invoice_issue_date", "date");
                    pr_dt_suchkriterien_rechnung.Rows.Add("INVOICE", "invoice_type_code", "text");
                    pr_dt_suchkriterien_rechnung.Rows.Add("INVOICE", "invoice_currency_code", "text");
                    pr_dt_suchkriterien_rechnung.Rows.Add("INVOICE", "buyer_reference", "text");
                    pr_dt_suchkriterien_rechnung.Rows.Add("INVOICE", "project_reference", "text");
                    pr_dt_suchkriterien_rechnung.Rows.Add("INVOICE", "contract_reference", "text");
                    // The invoice table also lists the seller and buyer names, so the invoice tab
                    // can search them without the seller or buyer tab. The table has 9 rows in
                    // all.
                    pr_dt_suchkriterien_rechnung.Rows.Add("SELLER", "name", "text");
                    pr_dt_suchkriterien_rechnung.Rows.Add("BUYER", "name", "text");

                }
                catch (System.Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false,
                        string.Format("{0}", k_fehler)); ;
                }
                #endregion

                #region "Datensätze - Verkäufer-Tabelle"
                try
                {
                    k_fehler++;
                    // The seller tab covers 15 fields from three tables: seller, seller contact
                    // and seller postal address.
                    pr_dt_suchkriterien_verkaeufer.Rows.Add("SELLER", "trading_name", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add("SELLER", "identifier", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add("SELLER", "legal_registration_identifier", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add("SELLER", "vat_identifier", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add("SELLER", "tax_registration_identifier", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add("SELLER", "additional_legal_information", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add("SELLER", "electronic_address", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add("SELLER_CONTACT", "point", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add("SELLER_CONTACT", "telephone_number", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add("SELLER_CONTACT", "email_address", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add("SELLER_POSTAL_ADDRESS", "address_line_1", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add("SELLER_POSTAL_ADDRESS", "address_line_2", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add("SELLER_POSTAL_ADDRESS", "address_line_3", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add("SELLER_POSTAL_ADDRESS", "post_code", "text");
                    pr_dt_suchkriterien_verkaeufer.Rows.Add("SELLER_POSTAL_ADDRESS", "city", "text");
                }
                catch (System.Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false,
                        string.Format("{0}", k_fehler)); ;
                }
                #endregion

                #region "Datensätze - Käufer-Tabelle"
                try
                {
                    k_fehler++;
                    // The buyer tab covers 13 fields in the same three-table layout as the seller
                    // tab, but without tax registration and additional legal information.
                    pr_dt_suchkriterien_kaeufer.Rows.Add("BUYER", "trading_name", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add("BUYER", "identifier", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add("BUYER", "legal_registration_identifier", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add("BUYER", "vat_identifier", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add("BUYER", "electronic_address", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add("BUYER_CONTACT", "point", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add("BUYER_CONTACT", "telephone_number", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add("BUYER_CONTACT", "email_address", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add("BUYER_POSTAL_ADDRESS", "address_line_1", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add("BUYER_POSTAL_ADDRESS", "address_line_2", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add("BUYER_POSTAL_ADDRESS", "address_line_3", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add("BUYER_POSTAL_ADDRESS", "post_code", "text");
                    pr_dt_suchkriterien_kaeufer.Rows.Add("BUYER_POSTAL_ADDRESS", "city", "text");
                }
                catch (System.Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false,
                        string.Format("{0}", k_fehler)); ;
                }
                #endregion

                #region "Datensätze - Positionen-Tabelle"
                try
                {
                    k_fehler++;
                    // The positions tab covers 11 fields: 4 from the line itself, 5 from item
                    // information and 2 from item attributes.
                    pr_dt_suchkriterien_positionen.Rows.Add("INVOICE_LINE", "line_note", "text");
                    pr_dt_suchkriterien_positionen.Rows.Add("INVOICE_LINE", "line_object_identifier", "text");
                    pr_dt_suchkriterien_positionen.Rows.Add("INVOICE_LINE", "referenced_purchase_order_line_reference", "text");
                    pr_dt_suchkriterien_positionen.Rows.Add("INVOICE_LINE", "buyer_accounting_reference", "text");

                    pr_dt_suchkriterien_positionen.Rows.Add("INVOICE_LINE_ITEM_INFORMATION", "name", "text");
                    pr_dt_suchkriterien_positionen.Rows.Add("INVOICE_LINE_ITEM_INFORMATION", "description", "text");
                    pr_dt_suchkriterien_positionen.Rows.Add("INVOICE_LINE_ITEM_INFORMATION", "sellers_identifier", "text");
                    pr_dt_suchkriterien_positionen.Rows.Add("INVOICE_LINE_ITEM_INFORMATION", "buyers_identifier", "text");
                    pr_dt_suchkriterien_positionen.Rows.Add("INVOICE_LINE_ITEM_INFORMATION", "standard_identifier", "text");

                    pr_dt_suchkriterien_positionen.Rows.Add("INVOICE_LINE_ITEM_ATTRIBUTE", "attribute_name", "text");
                    pr_dt_suchkriterien_positionen.Rows.Add("INVOICE_LINE_ITEM_ATTRIBUTE", "attribute_value", "text");
                }
                catch (System.Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false,
                        string.Format("{0}", k_fehler)); ;
                }
                #endregion

                #region "Datensätze - Notiz-Tabelle"
                try
                {
                    k_fehler++;
                    // The note tab has a single searchable field, the note text.
                    pr_dt_suchkriterien_notiz.Rows.Add("INVOICE_NOTE", "note", "text");
                }
                catch (System.Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false,
                        string.Format("{0}", k_fehler)); ;
                }
                #endregion
                #endregion
            }
            k_i3 = 0;
        }
        #endregion
    }
}
