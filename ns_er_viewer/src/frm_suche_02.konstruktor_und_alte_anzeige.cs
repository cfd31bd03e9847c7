/*
 * Drives an invoice search form: the constructor wires every control event to the form's handlers,
 * and two methods build the data the results grid shows. One method reads one DataTable per
 * invoice-related database table and flattens them into a single wide table with one row per
 * invoice id, then binds it to the grid through a shared BindingSource. The other merges the
 * per-category invoice id lists into one list, refuses to show zero or more than 1000 hits, and
 * otherwise assembles a SELECT over the matching invoices. Both methods share the form's DataTable
 * and id-list fields and check the global flag cls_statics.p_eigenschaften.p_stop before each
 * stage, so an error anywhere ends the remaining stages.
 */
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ns_er_viewer
{
    public partial class frm_suche_02 : Form
    {
        //*******************************************************************

        internal int p_erste_taste_key_value { get; set; } = 0;

        //*******************************************************************

        private pr_suchkriterium_modus pr_en_suchkriterium_modus { get; set; } = pr_suchkriterium_modus.none;

        //*******************************************************************

        private BindingSource pr_binding_source_dgv { get; set; } = null;

        /// <summary>
        /// Plain result table; the search method swaps in a new empty instance when a search has no
        /// hits or too many, and binds it when the extended view is off.
        /// </summary>
        private DataTable pr_dt_anzeige_einfach { get; set; } = null;

        /// <summary>
        /// Wide result table: one column per shown field across all result tables, one row per
        /// merged invoice id. A non-null value, together with a non-null result list, makes
        /// alt_pr_v_anzeige_erweitert reuse it instead of rebuilding it.
        /// </summary>
        private DataTable pr_dt_anzeige_erweitert { get; set; } = null;

        private List<DataTable> pr_liste_dt_suchkriterien = null;

        /// <summary>
        /// Result tables in the order they were read, invoice table first; column and value
        /// positions in the wide table follow this order.
        /// </summary>
        private List<DataTable> pr_liste_dt_suchergebnisse { get; set; } = null;

        private DataTable pr_dt_suchkriterien_rechnung { get; set; } = null;

        private DataTable pr_dt_suchkriterien_verkaeufer { get; set; } = null;

        private DataTable pr_dt_suchkriterien_verkaeufer_adresse { get; set; } = null;

        private DataTable pr_dt_suchkriterien_kaeufer { get; set; } = null;

        private DataTable pr_dt_suchkriterien_kaeufer_adresse { get; set; } = null;

        private DataTable pr_dt_suchkriterien_positionen { get; set; } = null;

        private DataTable pr_dt_suchkriterien_notiz { get; set; } = null;

        /// <summary>
        /// Each of these holds the rows read from one database table; the wide-table build matches
        /// rows on their first column, so that column must hold the invoice id. A null table other
        /// than the invoice table is simply left out.
        /// </summary>
        private DataTable pr_dt_rechnung { get; set; } = null;

        private DataTable pr_dt_verkaeufer { get; set; } = null;

        private DataTable pr_dt_verkaeufer_adresse { get; set; } = null;

        private DataTable pr_dt_kaeufer { get; set; } = null;

        private DataTable pr_dt_kaeufer_adresse { get; set; } = null;

        private DataTable pr_dt_positionen { get; set; } = null;

        private DataTable pr_dt_positionen_information { get; set; } = null;

        private DataTable pr_dt_notiz { get; set; } = null;

        /// <summary>
        /// Merged invoice ids; their order sets the row order of the wide table, and null makes
        /// alt_pr_v_anzeige_erweitert skip both building and binding.
        /// </summary>
        private List<long> pr_liste_invoice_id_gesamt { get; set; } = null;

        private List<TextBox> pr_liste_tb_rechnung { get; set; } = null;

        /// <summary>
        /// Per-category id lists, merged into pr_liste_invoice_id_gesamt in this order: invoice,
        /// seller, buyer, positions, notes.
        /// </summary>
        private List<long> pr_liste_invoice_ids_rechnung { get; set; } = null;

        private List<long> pr_liste_invoice_ids_verkaeufer { get; set; } = null;

        private List<long> pr_liste_invoice_ids_kaeufer { get; set; } = null;

        private List<long> pr_liste_invoice_ids_positionen { get; set; } = null;

        private List<long> pr_liste_invoice_ids_notiz { get; set; } = null;

        private List<DataTable> pr_liste_dt_anzeige_spalten = null;

        /// <summary>
        /// Column definitions per table, passed as the first argument to pr_f_daten_auslesen to
        /// choose what is read.
        /// </summary>
        private DataTable pr_dt_anzeige_spalten_rechnung { get; set; } = null;

        private DataTable pr_dt_anzeige_spalten_verkaeufer { get; set; } = null;

        private DataTable pr_dt_anzeige_spalten_verkaeufer_adresse { get; set; } = null;

        private DataTable pr_dt_anzeige_spalten_kaeufer { get; set; } = null;

        private DataTable pr_dt_anzeige_spalten_kaeufer_adresse { get; set; } = null;

        private DataTable pr_dt_anzeige_spalten_positionen { get; set; } = null;

        private DataTable pr_dt_anzeige_spalten_positionen_information { get; set; } = null;

        private DataTable pr_dt_anzeige_spalten_notiz { get; set; } = null;

        private Dictionary<string, string> pr_dic_spaltennamen { get; set; } = null;

        private TextBox tb_rechnung_vom_bt_2_von { get; set; } = null;

        private TextBox tb_rechnung_vom_bt_2_bis { get; set; } = null;

        private TextBox tb_rechnungstyp_bt_3 { get; set; } = null;

        private TextBox tb_waehrung_bt_5 { get; set; } = null;

        /// <summary>
        /// Search terms passed together with the matching id list to
        /// pr_v_invoice_id_listen_verarbeiten; the invoice list gets the literal "dummy" instead.
        /// </summary>
        private string pr_gesuchter_begriff_verkaeufer { get; set; } = null;

        private string pr_gesuchter_begriff_kaeufer { get; set; } = null;

        private string pr_gesuchter_begriff_positionen { get; set; } = null;

        private string pr_gesuchter_begriff_notiz { get; set; } = null;

        private string pr_info_verkaeufer { get; set; } = null;

        private string pr_info_kaeufer { get; set; } = null;

        private string pr_info_positionen { get; set; } = null;

        private string pr_info_notiz { get; set; } = null;

        private bool pr_suche_manuell_ausfuehren { get; set; } = false;

        private bool pr_gross_kleinschreibung_beachten { get; set; } = false;

        /// <summary>
        /// Chooses which empty table is bound when a search gives no hits or too many.
        /// </summary>
        private bool pr_erweiterte_anzeige_aktiv { get; set; } = false;

        private bool pr_erweiterte_suche_aktiv { get; set; } = false;

        // Erforderliche Designervariable.
        private System.ComponentModel.IContainer components = null;

        //*******************************************************************

        public frm_suche_02()
        {
            // Runs before InitializeComponent, so whatever it resets is already done before any
            // control exists.
            cls_startwerte.p_v_default();

            // Set before the controls are created so the form paints off-screen from the start,
            // which reduces flicker on resize.
            this.DoubleBuffered = true;
            this.InitializeComponent();

            // Handlers are attached only after InitializeComponent, because the control fields are
            // null until then.
            this.Load += new EventHandler(pr_v_load);
            this.Shown += new EventHandler(pr_v_shown);
            this.FormClosing += new FormClosingEventHandler(pr_v_form_closing);
            this.FormClosed += new FormClosedEventHandler(pr_v_form_closed);
            this.Resize += new EventHandler(pr_v_form_resize);

            this.btn_schliessen.Click += new EventHandler(pr_v_btn_schliessen_click);
            // All five tab buttons share one handler, which has to tell them apart through its
            // sender argument.
            this.btn_tab_rechnung.Click += new EventHandler(pr_v_btn_tab_click);
            this.btn_tab_verkaeufer.Click += new EventHandler(pr_v_btn_tab_click);
            this.btn_tab_kaeufer.Click += new EventHandler(pr_v_btn_tab_click);
            this.btn_tab_positionen.Click += new EventHandler(pr_v_btn_tab_click);
            this.btn_tab_notiz.Click += new EventHandler(pr_v_btn_tab_click);
            this.btn_suchen.Click += new EventHandler(pr_v_btn_suchen_click);
            // WinForms calls handlers in the order they were added, so the stop reset runs before
            // the form's own reset handler; reordering these two lines changes that.
            this.btn_filter_zuruecksetzen.Click += new EventHandler(cls_menue_code.p_v_stop_zuruecksetzen);
            this.btn_filter_zuruecksetzen.Click += new EventHandler(pr_v_btn_filter_zuruecksetzen_click);

            this.btn_mehr_spalten.Click += new EventHandler(pr_v_btn_mehr_spalten_click);

            this.cb_erweiterte_suche.CheckedChanged += new EventHandler(pr_v_cb_erweiterte_suche_checked_changed);
            this.cb_suche_manuell.CheckedChanged += new EventHandler(pr_v_cb_suche_manuell_checked_changed);
            this.cb_gross_klein_beachten.CheckedChanged += new EventHandler(pr_v_cb_gross_klein_beachten_checked_changed);

            // CloseUp and TextChanged go to the same handler, so both a date picked in the
            // drop-down and one typed in reach it, and a single pick can call it more than once.
            this.dtp_von.CloseUp += new EventHandler(pr_v_dtp_von_close_up);
            this.dtp_von.TextChanged += new EventHandler(pr_v_dtp_von_close_up);
            this.dtp_bis.CloseUp += new EventHandler(pr_v_dtp_bis_close_up);
            this.dtp_bis.TextChanged += new EventHandler(pr_v_dtp_bis_close_up);

            this.uc_dgv.KeyUp += new KeyEventHandler(pr_v_dgv_key_up);
            // Same ordering rule as the reset button: the stop reset runs first, then the
            // double-click handler.
            this.uc_dgv.CellDoubleClick += (s, e) => cls_menue_code.p_v_stop_zuruecksetzen(s, e);
            this.uc_dgv.CellDoubleClick += new DataGridViewCellEventHandler(pr_v_dgv_cell_double_click);
            this.uc_dgv.CellMouseUp += new DataGridViewCellMouseEventHandler(pr_v_dgv_cell_mouse_up);
            this.uc_dgv.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(pr_v_dgv_column_header_mouse_click);
            // With a DataError handler attached, the grid no longer shows its default error dialog
            // when a cell value cannot be formatted or parsed.
            this.uc_dgv.DataError += new DataGridViewDataErrorEventHandler(pr_v_dgv_data_error);

            this.Text = "E-Rechnungssuche";
            this.DialogResult = DialogResult.None;
            this.Icon = Properties.Resources.auge_12;
        }

        //*******************************************************************

        private void alt_pr_v_anzeige_erweitert()
        {
            // Reads every result table for the merged ids, joins them side by side into
            // pr_dt_anzeige_erweitert and binds that to the grid. If the list and the wide table
            // already exist, the rebuild is skipped and only the binding part runs.
            cls_startwerte.p_v_default();

            //------------------------
            List<object> liste_anzuzeigende_werte = null;
            long l_invoice_id = 0;
            string l_table_name = null;
            string l_column_name = null;
            string l_anzeige_name = null;
            int l_row_count = 0;
            bool l_ist_eingetragen = false;
            bool l_id_gefunden = false;
            bool l_datenbank_verbindung_war_bereits_offen = false;
            int l_schleife = 0;
            int l_it_column_count = 0;
            int l_it_row_count = 0;
            // l_it_count and l_it_foreach only number the steps; their values go as text to the
            // error reporters so a report shows which step failed.
            int l_it_count = 0;
            int l_it_foreach = 0;

            //------------------------

            bool erfolgreich;
            byte step;
            byte bedingung;
            byte count;

            //------------------------

            bedingung = 1;
            // This loop runs at most once. If the stop flag is already set, it sets bedingung to
            // 0, so none of the later "while (step == bedingung)" blocks runs.
            count = 1;
            while (count == bedingung)
            {
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    bedingung = 0;
                    break;
                }

                break;
            }

            //------------------------
            step = 1;
            // A run-once block: step starts at 1 and the step++ at its end makes it 2, so the loop
            // ends; any break leaves it early with step still 1.
            while (step == bedingung)
            {
                // Without a merged id list there is nothing to show; bedingung 0 also skips the
                // grid binding below.
                if (this.pr_liste_invoice_id_gesamt == null)
                {
                    bedingung = 0;
                    break;
                }

                // Leaving here keeps bedingung at 1, so the binding block still runs, now with the
                // existing wide table.
                if (this.pr_liste_dt_suchergebnisse != null)
                    if (this.pr_dt_anzeige_erweitert != null)
                        break;

                l_row_count = 0;
                l_row_count = this.pr_liste_invoice_id_gesamt.Count;
                this.pr_liste_dt_suchergebnisse = null;
                this.pr_liste_dt_suchergebnisse = new List<DataTable>();

                this.pr_dt_rechnung = null;
                // Unlike the later tables, a null invoice table counts as an error and stops the
                // method, because every row of the wide table is keyed to it.
                this.pr_dt_rechnung = pr_f_daten_auslesen(this.pr_dt_anzeige_spalten_rechnung, "INVOICE", false);
                l_it_count++;
                if (this.pr_dt_rechnung == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_it_count}");
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                try
                {
                    l_it_foreach++;
                    // The name "Rechnung" is what the later loops compare against to keep the id
                    // column, so the text must stay exactly as written.
                    this.pr_dt_rechnung.TableName = "Rechnung";
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_it_foreach}");
                }
                // Added first so the invoice columns, including its id, come first in every header
                // list and row.
                this.pr_liste_dt_suchergebnisse.Add(this.pr_dt_rechnung);
                l_row_count = 0;
                l_row_count = this.pr_dt_rechnung.Rows.Count;
                // With no invoice rows the other tables are not read and the wide table is left as
                // it was; the binding block below still runs.
                if (l_row_count == 0)
                    break;

                this.pr_dt_verkaeufer = null;
                // Each optional table follows the same pattern: read, name, add. A null result is
                // left out of the list, so its columns do not appear in the grid.
                this.pr_dt_verkaeufer = pr_f_daten_auslesen(this.pr_dt_anzeige_spalten_verkaeufer, "SELLER", false);
                if (this.pr_dt_verkaeufer != null)
                {
                    try
                    {
                        l_it_foreach++;
                        this.pr_dt_verkaeufer.TableName = "Verkäufer";
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_it_foreach}");
                    }
                    this.pr_liste_dt_suchergebnisse.Add(this.pr_dt_verkaeufer);
                }

                this.pr_dt_verkaeufer_adresse = null;
                this.pr_dt_verkaeufer_adresse = pr_f_daten_auslesen(this.pr_dt_anzeige_spalten_verkaeufer_adresse, "SELLER_POSTAL_ADDRESS", false);
                if (this.pr_dt_verkaeufer_adresse != null)
                {
                    try
                    {
                        l_it_foreach++;
                        this.pr_dt_verkaeufer_adresse.TableName = "Verkäufer Adresse";
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_it_foreach}");
                    }
                    this.pr_liste_dt_suchergebnisse.Add(this.pr_dt_verkaeufer_adresse);
                }

                this.pr_dt_kaeufer = null;
                this.pr_dt_kaeufer = pr_f_daten_auslesen(this.pr_dt_anzeige_spalten_kaeufer, "BUYER", false);
                if (this.pr_dt_kaeufer != null)
                {
                    try
                    {
                        l_it_foreach++;
                        this.pr_dt_kaeufer.TableName = "Käufer";
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_it_foreach}");
                    }
                    this.pr_liste_dt_suchergebnisse.Add(this.pr_dt_kaeufer);
                }

                this.pr_dt_kaeufer_adresse = null;
                this.pr_dt_kaeufer_adresse = pr_f_daten_auslesen(this.pr_dt_anzeige_spalten_kaeufer_adresse, "BUYER_POSTAL_ADDRESS", false);
                if (this.pr_dt_kaeufer_adresse != null)
                {
                    try
                    {
                        l_it_foreach++;
                        this.pr_dt_kaeufer_adresse.TableName = "Käufer Adresse";
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_it_foreach}");
                    }
                    this.pr_liste_dt_suchergebnisse.Add(this.pr_dt_kaeufer_adresse);
                }

                this.pr_dt_positionen = null;
                // Positions can have several rows per invoice, but the row loop further down keeps
                // only the first matching row per invoice.
                this.pr_dt_positionen = pr_f_daten_auslesen(this.pr_dt_anzeige_spalten_positionen, "INVOICE_LINE", false);
                if (this.pr_dt_positionen != null)
                {
                    try
                    {
                        l_it_foreach++;
                        this.pr_dt_positionen.TableName = "Positionen";
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_it_foreach}");
                    }
                    this.pr_liste_dt_suchergebnisse.Add(this.pr_dt_positionen);
                }

                this.pr_dt_positionen_information = null;
                this.pr_dt_positionen_information = pr_f_daten_auslesen(this.pr_dt_anzeige_spalten_positionen_information, "INVOICE_LINE_ITEM_INFORMATION", false);
                if (this.pr_dt_positionen_information != null)
                {
                    try
                    {
                        l_it_foreach++;
                        this.pr_dt_positionen_information.TableName = "Positionen Details";
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_it_foreach}");
                    }
                    this.pr_liste_dt_suchergebnisse.Add(this.pr_dt_positionen_information);
                }

                this.pr_dt_notiz = null;
                this.pr_dt_notiz = pr_f_daten_auslesen(this.pr_dt_anzeige_spalten_notiz, "INVOICE_NOTE", false);
                if (this.pr_dt_notiz != null)
                {
                    try
                    {
                        l_it_foreach++;
                        this.pr_dt_notiz.TableName = "Notizen";
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_it_foreach}");
                    }
                    this.pr_liste_dt_suchergebnisse.Add(this.pr_dt_notiz);
                }

                //--------------------------------------------------------------------

                this.pr_dt_anzeige_erweitert = null;
                this.pr_dt_anzeige_erweitert = new DataTable();
                try
                {
                    l_it_foreach++;
                    // Headers are built in list order; the value loop below must add values in the
                    // same table and column order, or values end up under the wrong header.
                    foreach (DataTable dt in this.pr_liste_dt_suchergebnisse)
                    {
                        l_table_name = string.Empty;
                        l_table_name = dt.TableName;
                        foreach (DataColumn dc in dt.Columns)
                        {
                            l_column_name = string.Empty;
                            l_column_name = dc.ColumnName;
                            // Only the invoice table keeps its invoice_id column, so the grid
                            // shows one id column; the value and padding loops skip index 0 for
                            // every other table to match.
                            if (l_column_name == "invoice_id")
                            {
                                if (l_table_name != "Rechnung")
                                {
                                    continue;
                                }
                            }

                            l_anzeige_name = null;
                            // The header has two lines: table name, then the translated column
                            // name. Because the table name is part of it, the same column in two
                            // tables gives two headers; a repeated name within one table makes
                            // Columns.Add throw, which the catch below reports.
                            l_anzeige_name = l_table_name + "\r\n" + pr_f_spaltennamen_uebersetzung(l_column_name);

                            // Columns ending in "_date" are typed as DateTime so the grid sorts
                            // them as dates; the padding below places DBNull into such a column
                            // instead of an empty string.
                            if (l_column_name.EndsWith("_date"))
                            {
                                this.pr_dt_anzeige_erweitert.Columns.Add(l_anzeige_name).DataType = typeof(DateTime);
                            }
                            else
                            {
                                this.pr_dt_anzeige_erweitert.Columns.Add(l_anzeige_name);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_it_foreach}");
                }

                try
                {
                    l_it_foreach++;
                    // One wide row per id, in list order; an id with no row in a table still gets
                    // its place, filled by the padding below.
                    foreach (long l_rechnungs_id in this.pr_liste_invoice_id_gesamt)
                    {
                        liste_anzuzeigende_werte = null;
                        liste_anzuzeigende_werte = new List<object>();

                        foreach (DataTable dt in this.pr_liste_dt_suchergebnisse)
                        {
                            l_table_name = string.Empty;
                            l_table_name = dt.TableName;
                            l_it_column_count = 0;
                            l_id_gefunden = false;
                            l_ist_eingetragen = false;
                            // Each table is scanned from the top for every id, and the search ends
                            // at the first match. For example, with 3 position rows for one
                            // invoice, only the first of them is shown.
                            foreach (DataRow dr in dt.Rows)
                            {
                                if (l_id_gefunden == true)
                                    break;

                                l_invoice_id = 0;
                                // The first column is read as the invoice id; a value
                                // Convert.ToInt64 cannot convert throws, and the outer catch ends
                                // the whole row loop.
                                l_invoice_id = Convert.ToInt64(dr[0]);
                                if (l_invoice_id == l_rechnungs_id)
                                {
                                    l_ist_eingetragen = true;
                                    foreach (object item in dr.ItemArray)
                                    {
                                        // Example: Rechnung with columns id, number, date and
                                        // Käufer with columns id, name, city give 3 + 2 = 5
                                        // headers; the Käufer id is skipped here, so each row also
                                        // gets 5 values.
                                        if (l_it_column_count == 0)
                                        {
                                            if (l_table_name != "Rechnung")
                                            {
                                                l_it_column_count++;
                                                continue;
                                            }
                                        }
                                        liste_anzuzeigende_werte.Add(item);
                                        l_it_column_count++;
                                    }
                                    l_id_gefunden = true;
                                    break;
                                }
                            }
                            // When a table has no row for this invoice, empty values fill its
                            // columns so the later values still line up with their headers; the
                            // count starts at 1 for non-invoice tables because their id column was
                            // never added.
                            if (l_ist_eingetragen == false)
                            {
                                int l_for_start;
                                l_for_start = 0;
                                if (l_table_name == "Rechnung")
                                {
                                    l_for_start = 0;
                                }
                                else
                                {
                                    l_for_start = 1;
                                }
                                l_it_row_count = dt.Columns.Count;
                                for (l_schleife = l_for_start; l_schleife < l_it_row_count; l_schleife++)
                                {
                                    liste_anzuzeigende_werte.Add(dt.Columns[l_schleife].ColumnName.EndsWith("_date") ? (object)DBNull.Value : string.Empty);
                                }
                                l_schleife = 0;
                            }
                        }

                        erfolgreich = false;
                        try
                        {
                            l_it_foreach++;
                            erfolgreich = false;
                            // Rows.Add takes the values in column order; if there are more values
                            // than columns it throws, and the stop flag set below ends the loop at
                            // that invoice.
                            this.pr_dt_anzeige_erweitert.Rows.Add(liste_anzuzeigende_werte.ToArray());
                            erfolgreich = true;
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_it_foreach}");
                        }
                        // Counts the invoices processed; the number goes to cls_stop.p_f_err when
                        // the row add failed.
                        l_it_count++;
                        if (erfolgreich == false)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_it_count}");
                        }
                        if (cls_statics.p_eigenschaften.p_stop == true)
                        {
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_it_foreach}");
                }

                step++;
            }

            step = 0;
            // A stop raised while building makes bedingung 0, so the grid keeps its previous data.
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                bedingung = 0;
            }

            //------------------------

            step = 1;
            while (step == bedingung)
            {
                // Created only once; the grid stays bound to this BindingSource, and later calls
                // only swap its DataSource.
                if (this.pr_binding_source_dgv == null)
                {
                    this.pr_binding_source_dgv = new BindingSource();
                }
                if (this.uc_dgv.DataSource == null)
                {
                    try
                    {
                        l_it_foreach++;
                        this.uc_dgv.DataSource = this.pr_binding_source_dgv;
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_it_foreach}");
                    }
                }

                try
                {
                    l_it_foreach++;
                    // Autosizing and wrapping are turned off while the source changes, so the grid
                    // does not measure each cell during the rebind; wrapping is turned back on
                    // after it.
                    this.uc_dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                    this.uc_dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                    this.uc_dgv.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_it_foreach}");
                }

                // The header visual-style setting is switched off before the rebind and back on
                // after it; keep this pair and its order together.
                this.uc_dgv.EnableHeadersVisualStyles = false; // wichtig
                // Setting null first detaches the previous table before the new one is attached.
                this.pr_binding_source_dgv.DataSource = null;
                this.pr_binding_source_dgv.DataSource = this.pr_dt_anzeige_erweitert;
                // Called only after the new table is bound, so the grid's generated columns
                // already exist.
                this.pr_v_letzte_dgv_spalte_auf_fill_setzen(this.uc_dgv);
                try
                {
                    l_it_foreach++;
                    this.uc_dgv.EnableHeadersVisualStyles = true; // wichtig
                    this.uc_dgv.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, $"{l_it_foreach}");
                }

                // Runs after wrapping is back on, so row heights are measured with wrapped text.
                this.pr_v_auto_resize_rows_all_headers();
                // The count is the number of rows actually added, one per id that got through
                // Rows.Add.
                this.lbl_meldung.Text = ($"{this.pr_dt_anzeige_erweitert.Rows.Count} Rechnung(en) gefunden.");

                // No row is preselected after the new data is shown.
                this.uc_dgv.ClearSelection();

                step++;
            }

            step = 0;

            //------------------------

            erfolgreich = true;

            //------------------------

            if (erfolgreich == true)
            {
                l_datenbank_verbindung_war_bereits_offen = false;
                l_datenbank_verbindung_war_bereits_offen = cls_fb_code.p_f_fb_db_schliessen();
            }

            //------------------------
            liste_anzuzeigende_werte = null;
        }

        //*******************************************************************

        private void alt_pr_v_suchergebnis_v1(bool l_datenbank_verbindung_schliessen)
        {
            // Merges the per-category id lists, handles the empty and too-large cases in the grid,
            // and otherwise assembles the SELECT text for the matching invoices. The parameter
            // decides whether the database connection is closed at the end.
            cls_startwerte.p_v_default();
            string l_select = null;
            string l_select_felder = null;
            string l_from = null;
            string l_from_tabelle = null;
            string l_where = null;
            string i_where_fertig = null;
            string l_query = null;
            string l_all_pQuery = null;
            int l_row_count = 0;
            bool datenbank_verbindung_war_bereits_offen = false;
            int l_it_count = 0;

            byte step;
            byte bedingung;
            byte count;

            //-------------------------
            bedingung = 1;
            // Same one-pass gate as above: a stop flag that is already set skips the whole block.
            count = 1;
            while (count == bedingung)
            {
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    bedingung = 0;
                    break;
                }

                break;
            }

            //-------------------------
            step = 1;
            while (step == bedingung)
            {
                // The connection is opened only if it is not already open; a false return from
                // p_f_fb_db_oeffnen is reported as an error and ends the block.
                if (cls_statics.p_eigenschaften.p_fb_connection.State != ConnectionState.Open)
                {
                    datenbank_verbindung_war_bereits_offen = false;
                    datenbank_verbindung_war_bereits_offen = cls_fb_code.p_f_fb_db_oeffnen();
                    l_it_count++;
                    if (datenbank_verbindung_war_bereits_offen == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_it_count}");
                    }
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }

                // Starts from an empty list; each call gets the running list and returns the next
                // one, and the stop flag is checked after every category.
                this.pr_liste_invoice_id_gesamt = null;
                this.pr_liste_invoice_id_gesamt = new List<long>();
                this.pr_liste_invoice_id_gesamt = this.pr_v_invoice_id_listen_verarbeiten(this.pr_liste_invoice_id_gesamt, this.pr_liste_invoice_ids_rechnung, "dummy");
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                this.pr_liste_invoice_id_gesamt = this.pr_v_invoice_id_listen_verarbeiten(this.pr_liste_invoice_id_gesamt, this.pr_liste_invoice_ids_verkaeufer, pr_gesuchter_begriff_verkaeufer);
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                this.pr_liste_invoice_id_gesamt = this.pr_v_invoice_id_listen_verarbeiten(this.pr_liste_invoice_id_gesamt, this.pr_liste_invoice_ids_kaeufer, pr_gesuchter_begriff_kaeufer);
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                this.pr_liste_invoice_id_gesamt = this.pr_v_invoice_id_listen_verarbeiten(this.pr_liste_invoice_id_gesamt, this.pr_liste_invoice_ids_positionen, pr_gesuchter_begriff_positionen);
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                this.pr_liste_invoice_id_gesamt = this.pr_v_invoice_id_listen_verarbeiten(this.pr_liste_invoice_id_gesamt, this.pr_liste_invoice_ids_notiz, pr_gesuchter_begriff_notiz);
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                if (this.pr_binding_source_dgv == null)
                {
                    this.pr_binding_source_dgv = new BindingSource();
                }

                l_row_count = 0;
                l_row_count = this.pr_liste_invoice_id_gesamt.Count;

                // No hits: both display tables are replaced with empty ones, and the one matching
                // the current view mode is bound. ResetBindings(true) tells the grid that the
                // schema changed, so the old columns go away.
                if (l_row_count == 0)
                {
                    this.pr_binding_source_dgv.SuspendBinding();
                    this.pr_dt_anzeige_einfach = null;
                    this.pr_dt_anzeige_einfach = new DataTable();
                    this.pr_dt_anzeige_erweitert = null;
                    this.pr_dt_anzeige_erweitert = new DataTable();
                    if (this.pr_erweiterte_anzeige_aktiv == false)
                    {
                        this.pr_binding_source_dgv.DataSource = this.pr_dt_anzeige_einfach;
                    }
                    else
                    {
                        this.pr_binding_source_dgv.DataSource = this.pr_dt_anzeige_erweitert;
                    }

                    this.pr_binding_source_dgv.ResetBindings(true);

                    this.uc_dgv.ClearSelection();
                    this.lbl_meldung.Text = ("Es wurden keine Rechnungen gefunden.");
                    break;
                }
                else if (l_row_count > 1000)
                {
                    this.pr_binding_source_dgv.SuspendBinding();
                    this.pr_dt_anzeige_einfach = null;
                    this.pr_dt_anzeige_einfach = new DataTable();
                    this.pr_dt_anzeige_erweitert = null;
                    this.pr_dt_anzeige_erweitert = new DataTable();
                    if (this.pr_erweiterte_anzeige_aktiv == false)
                    {
                        this.pr_binding_source_dgv.DataSource = this.pr_dt_anzeige_einfach;
                    }
                    else
                    {
                        this.pr_binding_source_dgv.DataSource = this.pr_dt_anzeige_erweitert;
                    }

                    this.pr_binding_source_dgv.ResetBindings(true);

                    this.uc_dgv.ClearSelection();
                    // l_query is reused here only to build the two-line message text.
                    l_query = string.Empty;
                    l_query = l_query + ("Es wurden über 1000 Rechnungen gefunden.") + System.Environment.NewLine;
                    l_query = l_query + "Bitte verfeinern Sie die Suchkriterien.";
                    this.lbl_meldung.Text = (l_query);

                    break;
                }

                l_all_pQuery = string.Empty;
                l_select = string.Empty;
                l_select_felder = string.Empty;
                l_from = string.Empty;
                l_from_tabelle = string.Empty;
                l_where = string.Empty;
                i_where_fertig = string.Empty;

                // Eight INVOICE columns, with identifiers in double quotes. In standard SQL,
                // quoted identifiers are matched with their exact case.
                l_select = "SELECT ";
                l_select_felder = l_select_felder + "\"INVOICE\".\"invoice_id\"" + ", ";
                l_select_felder = l_select_felder + "\"INVOICE\".\"invoice_number\"" + ", ";
                l_select_felder = l_select_felder + "\"INVOICE\".\"invoice_issue_date\"" + ", ";
                l_select_felder = l_select_felder + "\"INVOICE\".\"invoice_type_code\"" + ", ";
                l_select_felder = l_select_felder + "\"INVOICE\".\"invoice_currency_code\"" + ", ";
                l_select_felder = l_select_felder + "\"INVOICE\".\"buyer_reference\"" + ", ";
                l_select_felder = l_select_felder + "\"INVOICE\".\"project_reference\"" + ", ";
                l_select_felder = l_select_felder + "\"INVOICE\".\"contract_reference\"";

                l_from = " FROM ";
                l_from_tabelle = "\"INVOICE\"";

                // Each id becomes its own condition, joined with OR. For example, ids 5 and 9 give
                // WHERE ("INVOICE"."invoice_id" = 5) OR ("INVOICE"."invoice_id" = 9); because the
                // ids are long values, only digits are inserted.
                foreach (long l_rechnungs_id in this.pr_liste_invoice_id_gesamt)
                {
                    if (!string.IsNullOrEmpty(l_where))
                    {
                        l_where = l_where + " OR ";
                    }
                    l_where = l_where + "(" + "\"INVOICE\".\"invoice_id\"" + " = " + l_rechnungs_id + ")";
                }
                l_where = " WHERE " + l_where + ";";

                i_where_fertig = string.Empty;
                i_where_fertig = i_where_fertig + l_select;
                i_where_fertig = i_where_fertig + l_select_felder;
                i_where_fertig = i_where_fertig + l_from;
                i_where_fertig = i_where_fertig + l_from_tabelle;
                // l_all_pQuery is still empty here, so nothing is inserted between the table name
                // and the WHERE clause.
                i_where_fertig = i_where_fertig + l_all_pQuery;
                i_where_fertig = i_where_fertig + l_where;

                step++;
            }

            step = 0;
            // Closing depends only on the caller's argument; it also runs after a stop or after
            // the empty and too-large cases.
            if (l_datenbank_verbindung_schliessen == true)
            {
                datenbank_verbindung_war_bereits_offen = false;
                datenbank_verbindung_war_bereits_offen = cls_fb_code.p_f_fb_db_schliessen();
            }
        }
    }
}
