/*
 * Runs the invoice search form's events: load wires up the inputs, the tab and option controls
 * change shared state, and text changes in the criteria lead to a search. Load replaces four text
 * boxes with instances created in code, which carry the date range, invoice type and currency as
 * text. It tags each criteria box with a cls_suchkriterium, builds the criteria and display
 * tables, and starts with manual search on and extended display on. Picker close-ups and the type
 * combo write into those boxes, whose TextChanged, like that of the visible boxes, clears the
 * stored invoice id list and, unless manual search is on, runs the simple or extended search
 * chosen by pr_erweiterte_anzeige_aktiv. Tab buttons swap the free-text term per section, and
 * closing disposes the tables and the created text boxes.
 */
#region using

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

#endregion using

namespace ns_er_viewer
{
    /// <summary>
    /// Suchformular
    /// <para>
    /// </para>
    /// <para>
    /// letzte Änderung: 23.09.2017
    /// </para>
    /// </summary>
    public partial class frm_suche_02 : Form
    {
        /// <summary>
        /// Load
        /// <para>
        ///
        /// </para>
        /// <para>
        /// letzte Änderung: 23.09.2017
        /// </para>
        /// </summary>
        private void pr_v_load(object sender, EventArgs e)
        {
            #region Vorbelegungen

            // Shared start values are reset through cls_startwerte before anything below reads
            // them; the two combo text handlers further down make the same call first.
            cls_startwerte.p_v_default();

            DataTable dt = null;
            List<string> liste = null;
            string[] names = null;
            bool b = false;
            // Counts the try blocks reached so far. Each try increments it before anything in it
            // can throw, so the value passed to cls_try.p_f_err tells which block failed: 1 for
            // the currency names, 2 for the sort, 3 for the calendar colours.
            int i_stage = 0;

            byte b1 = 1;
            byte b2 = 1;
            while (b2 == b1) b2++;
            b2 = 0;

            // If an earlier error has already set the shared stop flag, b1 becomes 0 and the whole
            // setup loop below is skipped, leaving only the cleanup region to run.
            if(cls_statics.p_eigenschaften.p_stop) b1 = 0;

            #endregion Vorbelegungen

            // A guarded single pass: with b1 = 1, b3 starts at 1, matches, runs the body once,
            // becomes 2 and the test fails; with b1 = 0 the body never runs.
            for (byte b3 = 1; b3 == b1; b3++)
            {
                // Grid settings are applied before any binding or search can put rows into uc_dgv.
                pr_v_dgv_einstellen(this.uc_dgv);

                // The date bounds, type code and currency boxes are replaced by fresh instances
                // here. The event wiring, tags and box list below refer to these new objects, so
                // the replacement has to come before them.
                tb_rechnung_vom_bt_2_von = null;
                tb_rechnung_vom_bt_2_von = new TextBox();

                tb_rechnung_vom_bt_2_bis = null;
                tb_rechnung_vom_bt_2_bis = new TextBox();

                tb_rechnungstyp_bt_3 = null;
                tb_rechnungstyp_bt_3 = new TextBox();

                tb_waehrung_bt_5 = null;
                tb_waehrung_bt_5 = new TextBox();

                // The date pickers start from the widest range: this early lower bound up to
                // today. An unfiltered date range therefore covers all stored invoices. The date is
                // written in the culture's short format, the only one Mono's picker parses.
                this.dtp_von.Text = new DateTime(1900, 1, 1).ToShortDateString();
                this.dtp_bis.Text = System.DateTime.Now.ToShortDateString();

                #region 001 uc_cbo_rechnungstyp, uc_cbo_waehrung
                // Stage 1: reading the currency enum names; a failure is reported with this stage
                // number and its result is stored in the shared stop flag.
                try
                {
                    i_stage++;

                    names = null;
                    names = Enum.GetNames(typeof(pc_enum.currency_codes));
                }
                catch (Exception fe)
                {
                    #region Fehlerbehandlung
                    cls_statics.p_eigenschaften.p_stop =
                        cls_try.p_f_err(fe, false, true, false
                                      , string.Format("{0}", i_stage));
                    #endregion Fehlerbehandlung
                }

                liste = null;
                liste = new List<string>();
                // An empty entry is added first, so the list has a blank choice besides the enum
                // names.
                liste.Add(String.Empty);
                foreach (string s in names) liste.Add(s);

                try
                {
                    i_stage++;

                    // Culture-aware string comparison; the empty string sorts before any non-empty
                    // entry, so the blank choice stays at the front (stage 2 if it throws).
                    liste.Sort((s_a, s_b) => s_a.CompareTo(s_b));
                }
                catch (Exception fe)
                {
                    #region Fehlerbehandlung
                    cls_statics.p_eigenschaften.p_stop =
                        cls_try.p_f_err(fe, false, true, false
                                      , string.Format("{0}", i_stage));
                    #endregion Fehlerbehandlung
                }

                // liste is now replaced by the list cls_frm_code.p_f_sortierte_liste builds for
                // typeof(pc_enum.invoice_type); this is the list the type combo receives below.
                liste = null;
                liste =
                    cls_frm_code.p_f_sortierte_liste(typeof(pc_enum.invoice_type)
                        , true);

                // The type combo gets its owning form, the item list, the visible item count, the
                // shared font and the blue text colour.
                this.uc_cbo_rechnungstyp.p_form = this;
                this.uc_cbo_rechnungstyp.p_data_source = liste;
                this.uc_cbo_rechnungstyp.p_max_anzahl_angezeite_items = 12;
                this.uc_cbo_rechnungstyp.p_font =
                cls_statics.p_font_ms_arial_9f;
                this.uc_cbo_rechnungstyp.p_fore_color =
                cls_statics.p_text_farbe_blau;

                // The handler sits on the combo's inner text box. It turns the chosen entry into
                // the numeric type code and writes it into tb_rechnungstyp_bt_3, whose own
                // TextChanged then reaches pr_v_tb_text_changed.
                this.uc_cbo_rechnungstyp.uc_textbox.TextChanged +=
                    new EventHandler(pr_v_uc_cbo_rechnungstyp_text_changed);

                //Textbox_Events
                this.tb_rechnungsnr_bt_1.TextChanged +=
                    new EventHandler(pr_v_tb_text_changed);

                // The code-created date, type and currency boxes share the common handler, so a
                // value written into them by the pickers or the combo takes the same path as
                // typing into a visible box.
                this.tb_rechnung_vom_bt_2_von.TextChanged +=
                    new EventHandler(pr_v_tb_text_changed);

                this.tb_rechnung_vom_bt_2_bis.TextChanged +=
                    new EventHandler(pr_v_tb_text_changed);

                this.tb_rechnungstyp_bt_3.TextChanged +=
                    new EventHandler(pr_v_tb_text_changed);

                this.tb_waehrung_bt_5.TextChanged +=
                    new EventHandler(pr_v_tb_text_changed);

                this.tb_verkaeufer_name.TextChanged +=
                    new EventHandler(pr_v_tb_text_changed);

                this.tb_kaeufer_name.TextChanged +=
                    new EventHandler(pr_v_tb_text_changed);

                // The free-text box has its own handler because its text belongs to whichever
                // section tab is active at the time.
                this.tb_gesuchter_begriff.TextChanged +=
                    new EventHandler(
                        pr_v_tb_tb_gesuchter_begriff_text_changed);
                #endregion 001 uc_cbo_rechnungstyp, uc_cbo_waehrung

                #region 002 Tags der Textboxen belegen
                // Each tag is a cls_suchkriterium built from three strings: an upper-case section,
                // a column name and a value kind. The two date boxes both name invoice_issue_date
                // with kind date and together carry the two ends of the range.
                this.tb_rechnungsnr_bt_1.Tag =
                    new cls_suchkriterium("INVOICE"
                                        , "invoice_number"
                                        , "text");
                this.tb_rechnung_vom_bt_2_von.Tag =
                    new cls_suchkriterium("INVOICE"
                                        , "invoice_issue_date"
                                        , "date");
                this.tb_rechnung_vom_bt_2_bis.Tag =
                    new cls_suchkriterium("INVOICE"
                                        , "invoice_issue_date"
                                        , "date");
                this.tb_rechnungstyp_bt_3.Tag =
                    new cls_suchkriterium("INVOICE"
                                        , "invoice_type_code"
                                        , "text");
                this.tb_waehrung_bt_5.Tag =
                    new cls_suchkriterium("INVOICE"
                                        , "invoice_currency_code"
                                        , "text");
                // Seller and buyer names are tagged with the SELLER and BUYER sections, but they
                // still go into the invoice box list below with the five INVOICE boxes.
                this.tb_verkaeufer_name.Tag =
                    new cls_suchkriterium("SELLER"
                                        , "name"
                                        , "text");
                this.tb_kaeufer_name.Tag =
                    new cls_suchkriterium("BUYER"
                                        , "name"
                                        , "text");

                // Liste der Textboxen in eine Liste stellen
                pr_liste_tb_rechnung = null;
                // Seven boxes in a fixed order: number, date from, date to, type, currency, seller
                // name, buyer name. Code that walks pr_liste_tb_rechnung sees them in this order.
                pr_liste_tb_rechnung = new List<TextBox>();
                pr_liste_tb_rechnung.Add(this.tb_rechnungsnr_bt_1);
                pr_liste_tb_rechnung.Add(this.tb_rechnung_vom_bt_2_von);
                pr_liste_tb_rechnung.Add(this.tb_rechnung_vom_bt_2_bis);
                pr_liste_tb_rechnung.Add(this.tb_rechnungstyp_bt_3);
                pr_liste_tb_rechnung.Add(this.tb_waehrung_bt_5);
                pr_liste_tb_rechnung.Add(this.tb_verkaeufer_name);
                pr_liste_tb_rechnung.Add(this.tb_kaeufer_name);
                #endregion 002 Tags der Textboxen belegen

                #region 003 Datatable private Felder anlegen
                // These builders run after the tags and the box list are in place; the criteria
                // tables and display column tables they fill are released again in
                // pr_v_form_closed.
                pr_v_suchkriterien_tabellen_anlegen();
                pr_v_anzeige_spalten_listen_anlegen();
                pr_v_spaltennamen_dic_anlegen();
                #endregion 003 Datatable private Felder anlegen

                // Div
                // ---

                this.btn_tab_verkaeufer.Hide();
                // Together with the Hide call above, these leave btn_tab_rechnung as the only
                // visible one of the five section buttons.
                this.btn_tab_kaeufer.Hide();
                this.btn_tab_positionen.Hide();
                this.btn_tab_notiz.Hide();

                // The start state matches a click on the invoice tab: invoice panel shown,
                // free-text panel hidden, mode set to rechnung.
                this.grp_suchkriterien_rechnung.Show();
                this.grp_suchkriterien.Hide();

                pr_en_suchkriterium_modus =
                    frm_suche_02.pr_suchkriterium_modus.rechnung;

                // The field is set directly too, because assigning false to an already unchecked
                // box raises no CheckedChanged that would update it.
                this.cb_erweiterte_suche.Checked = false;
                pr_erweiterte_suche_aktiv = false;

                // Checkbox_Suche_Manuell soll beim Start aktiv sein
                // Dadurch wird der Start beschleunigt
                this.cb_suche_manuell.Checked = true;
                // Set directly as well, since Checked = true raises CheckedChanged only if the box
                // was unchecked before. While this is true, the text handlers return before
                // searching.
                pr_suche_manuell_ausfuehren = true;

                // Display starts in extended mode, so searches call
                // pr_v_db_suche_und_anzeige_erweitert, and the button offers the way back to fewer
                // columns.
                pr_erweiterte_anzeige_aktiv = true;
                this.btn_mehr_spalten.Text = "Weniger Spalten anzeigen";

                this.lbl_waehrung.Hide();

                // ToolTip und Zeile 2 erweiterte Suche
                pr_v_info_texte_definieren();

                // sonstige Einstellungen
                // ----------------------
                this.tb_rechnungsnr_bt_1.ForeColor =
                    cls_statics.p_text_farbe_blau;
                this.tb_gesuchter_begriff.ForeColor =
                    cls_statics.p_text_farbe_blau;
                // Entry boxes and the info label share the blue colour and the same font from
                // cls_statics.
                this.lbl_info.ForeColor = cls_statics.p_text_farbe_blau;

                this.tb_rechnungsnr_bt_1.Font =
                    cls_statics.p_font_ms_arial_9f;
                this.tb_gesuchter_begriff.Font =
                    cls_statics.p_font_ms_arial_9f;
                this.lbl_info.Font = cls_statics.p_font_ms_arial_9f;

                // Both pickers, their drop-down calendars included, use the shared font and blue
                // text.
                this.dtp_von.Font = cls_statics.p_font_ms_arial_9f;
                this.dtp_bis.Font = cls_statics.p_font_ms_arial_9f;
                this.dtp_von.CalendarFont = cls_statics.p_font_ms_arial_9f;
                this.dtp_bis.CalendarFont = cls_statics.p_font_ms_arial_9f;
                this.dtp_von.ForeColor = cls_statics.p_text_farbe_blau;
                this.dtp_bis.ForeColor = cls_statics.p_text_farbe_blau;

                try
                {
                    // Stage 3: the calendar colours sit in their own try, so a failure here is
                    // reported and load still goes on with the menu bar and tooltips.
                    i_stage++;

                    this.dtp_von.CalendarForeColor =
                        cls_statics.p_text_farbe_blau;

                    this.dtp_bis.CalendarForeColor =
                        cls_statics.p_text_farbe_blau;
                }
                catch (Exception fe)
                {
                    #region Fehlerbehandlung
                    cls_statics.p_eigenschaften.p_stop =
                        cls_try.p_f_err(fe, false, true, false
                                      , string.Format("{0}", i_stage));
                    #endregion Fehlerbehandlung
                }

                this.lbl_meldung.ForeColor =
                    cls_statics.p_text_farbe_blau;
                this.lbl_meldung.Font = cls_statics.p_font_ms_arial_9f;
                // The message label starts empty; pr_v_btn_filter_zuruecksetzen_click empties it
                // again.
                this.lbl_meldung.Text = string.Empty;

                // Menüleiste erstellen
                // --------------------
                pr_v_menueleiste_erstellen();

                // ToolTip
                // -------

                ToolTip tt = new ToolTip();

                // One ToolTip instance serves all the controls listed below.
                tt.SetToolTip(this.cb_erweiterte_suche
                    , "Blendet zusätzliche Elemente ein" +
                    Environment.NewLine +
                    "über die weitere Suchkriterien angegeben werden können.");
                // This text matches pr_v_cb_suche_manuell_checked_changed, which shows and enables
                // btn_suchen only while the box is checked.
                tt.SetToolTip(this.cb_suche_manuell, "Blendet den \"Suchen\" Button ein." +
                    Environment.NewLine +
                    "Dadurch wird die Suche erst aktualisiert" +
                    Environment.NewLine +
                    "wenn der Button angeklickt wird.");
                tt.SetToolTip(this.cb_gross_klein_beachten,
                    "Aktiviert die Beachtung der Groß-/Kleinschreibung" +
                    Environment.NewLine +
                    "bei der Auswertung der angegeben Suchkriterien.");
                tt.SetToolTip(this.btn_tab_rechnung, "Stellt Suchkriterien zu den Abschnitt" +
                    Environment.NewLine +
                    "\"Rechnung\"zur Verfügung.");
                tt.SetToolTip(this.btn_tab_verkaeufer, "Stellt Suchkriterien zu dem Abschnitt" +
                    Environment.NewLine +
                    "\"Verkäufer\"zur Verfügung.");
                tt.SetToolTip(this.btn_tab_kaeufer, "Stellt Suchkriterien zu dem Abschnitt" +
                    Environment.NewLine +
                    "\"Käufer\"zur Verfügung.");
                tt.SetToolTip(this.btn_tab_positionen, "Stellt Suchkriterien zu dem Abschnitt" +
                    Environment.NewLine +
                    "\"Positionen\"zur Verfügung.");
                tt.SetToolTip(this.btn_tab_notiz, "Stellt Suchkriterien zu dem Abschnitt" +
                    Environment.NewLine +
                    "\"Notiz/Bemerkung\"zur Verfügung.");
                // This text matches pr_v_btn_filter_zuruecksetzen_click, which empties every
                // criterion and binds an empty table.
                tt.SetToolTip(this.btn_filter_zuruecksetzen, "Setzt alle angegebenen Suchkriterien zurück" +
                    Environment.NewLine +
                    "und löscht die Liste der gefundenen E-Rechnungen");
                tt.SetToolTip(this.btn_mehr_spalten, "Zeigt die Liste der gefundenen E-Rechnungen" +
                    Environment.NewLine +
                    "mit einer minimalen oder erweiteren" +
                    Environment.NewLine +
                    "Anzahl von Spalten an.");
                tt.SetToolTip(this.btn_schliessen,
                    "Schliesst das Fenster.");
            }

            #region Bereinigungen
            // b1_stop is always true here, so the helper below is called at the end of every load,
            // also when the setup loop was skipped.
            bool b1_stop = true;

            if (b1_stop)
            {
                b = false;
                // The helper's bool result is stored in b.
                b = cls_fb_code.p_f_fb_db_schliessen();
            }

            // The helper's return value is assigned and then replaced by null, so dt is null after
            // these lines whatever the helper returns.
            dt = cls_dispose.p_f_dispose_datatable(dt);
            dt = null;

            liste = null;
            #endregion Bereinigungen
        }//pr_v_load(object sender, EventArgs e)

        /// <summary>
        /// Setzt die Form auf ihre Mindestgrösse.
        /// Gibt den Fokus der Textbox
        /// für Rechnungsnummer
        /// <para></para>
        /// <param name="sender"></param> Standard Ereignisparameter
        /// <param name="e"></param> Standard Ereignisparameter
        /// <para></para>
        /// <para>letzte Änderung: 27.08.2017</para>
        /// </summary>
        private void pr_v_shown(object sender, EventArgs e)
        {
            int i_stage = 0;

            #region Bericht/Warnung zu minimale Grösse von Form anzeigen
            // The free-text panel gets the invoice panel's current size as its minimum, so it
            // cannot shrink below it when a section tab shows it in place of the invoice panel.
            this.grp_suchkriterien.MinimumSize =
            this.grp_suchkriterien_rechnung.Size;

            try
            {
                i_stage++;

                // Stage 1: the form shrinks to its own MinimumSize. A failure is reported, and the
                // focus and foreground steps below still run.
                this.Size = this.MinimumSize;
            }
            catch (Exception fe)
            {
                #region Fehlerbehandlung
                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err(fe, false, true, false
                                  , string.Format("{0}", i_stage));
                #endregion Fehlerbehandlung
            }
            #endregion Bericht/Warnung zu minimale Grösse von Form anzeigen

            // Focus goes to the invoice number box, the first entry of pr_liste_tb_rechnung.
            this.tb_rechnungsnr_bt_1.Focus();

            // The form is brought to the front last, after the size change.
            cls_frm_code.p_v_frm_in_den_vordergrund(this);
        }//pr_v_shown(object sender, EventArgs e)

        /// <summary>
        ///
        /// <para></para>
        /// <param name="sender"></param> Standard Ereignisparameter
        /// <param name="e"></param> Standard Ereignisparameter
        /// <para></para>
        /// <para>letzte Änderung: 04.06.2018</para>
        /// </summary>
        private void pr_v_form_closing(object sender, FormClosingEventArgs e)
        {
        }//pr_v_form_closing(object sender, FormClosingEventArgs e)

        /// <summary>
        ///
        /// <para></para>
        /// <param name="sender"></param> Standard Ereignisparameter
        /// <param name="e"></param> Standard Ereignisparameter
        /// <para></para>
        /// <para>letzte Änderung: 07.09.2019</para>
        /// </summary>
        private void pr_v_form_closed(object sender, FormClosedEventArgs e)
        {
            #region Variablen
            // Stage counter for the single try block below, which disposes the created text boxes.
            int i_stage = 0;
            #endregion Variablen

            #region dispose
            // BindingSource
            pr_binding_source_dgv = cls_dispose.p_f_dispose_binding_source
                                                               (pr_binding_source_dgv);

            // Datatables
            pr_dt_anzeige_einfach =
                cls_dispose.p_f_dispose_datatable
                                        (pr_dt_anzeige_einfach);

            // Each table goes through cls_dispose.p_f_dispose_datatable and the field takes the
            // helper's return value. The explicit null assignments further down then clear every
            // field whatever the helper returned.
            pr_dt_anzeige_erweitert =
                cls_dispose.p_f_dispose_datatable
                                        (pr_dt_anzeige_erweitert);

            pr_dt_suchkriterien_rechnung =
                cls_dispose.p_f_dispose_datatable
                                        (pr_dt_suchkriterien_rechnung);

            pr_dt_suchkriterien_verkaeufer =
                cls_dispose.p_f_dispose_datatable
                                        (pr_dt_suchkriterien_verkaeufer);

            pr_dt_suchkriterien_verkaeufer_adresse =
                cls_dispose.p_f_dispose_datatable
                                        (pr_dt_suchkriterien_verkaeufer_adresse);

            pr_dt_suchkriterien_kaeufer =
                cls_dispose.p_f_dispose_datatable
                                        (pr_dt_suchkriterien_kaeufer);

            pr_dt_suchkriterien_kaeufer_adresse =
                cls_dispose.p_f_dispose_datatable
                                        (pr_dt_suchkriterien_kaeufer_adresse);

            pr_dt_suchkriterien_positionen =
                cls_dispose.p_f_dispose_datatable
                                        (pr_dt_suchkriterien_positionen);

            pr_dt_suchkriterien_notiz =
                cls_dispose.p_f_dispose_datatable
                                        (pr_dt_suchkriterien_notiz);

            pr_dt_rechnung =
                cls_dispose.p_f_dispose_datatable
                                        (pr_dt_rechnung);

            pr_dt_verkaeufer =
                cls_dispose.p_f_dispose_datatable
                                        (pr_dt_verkaeufer);

            pr_dt_verkaeufer_adresse =
                cls_dispose.p_f_dispose_datatable
                                        (pr_dt_verkaeufer_adresse);

            pr_dt_kaeufer =
                cls_dispose.p_f_dispose_datatable
                                        (pr_dt_kaeufer);

            pr_dt_kaeufer_adresse =
                cls_dispose.p_f_dispose_datatable
                                        (pr_dt_kaeufer_adresse);

            pr_dt_positionen =
                cls_dispose.p_f_dispose_datatable
                                        (pr_dt_positionen);

            pr_dt_positionen_information =
                cls_dispose.p_f_dispose_datatable
                                        (pr_dt_positionen_information);

            pr_dt_notiz =
                cls_dispose.p_f_dispose_datatable
                                        (pr_dt_notiz);

            // Besides the disposed objects, these also drop the criteria and result lists, the
            // invoice id lists, the text box list and the display column tables; those are only
            // dereferenced here, not disposed.
            pr_binding_source_dgv = null;
            pr_dt_anzeige_einfach = null;
            pr_dt_anzeige_erweitert = null;
            pr_liste_dt_suchkriterien = null;
            pr_liste_dt_suchergebnisse = null;
            pr_dt_suchkriterien_rechnung = null;
            pr_dt_suchkriterien_verkaeufer = null;
            pr_dt_suchkriterien_verkaeufer_adresse = null;
            pr_dt_suchkriterien_kaeufer = null;
            pr_dt_suchkriterien_kaeufer_adresse = null;
            pr_dt_suchkriterien_positionen = null;
            pr_dt_suchkriterien_notiz = null;
            pr_dt_rechnung = null;
            pr_dt_verkaeufer = null;
            pr_dt_verkaeufer_adresse = null;
            pr_dt_kaeufer = null;
            pr_dt_kaeufer_adresse = null;
            pr_dt_positionen = null;
            pr_dt_positionen_information = null;
            pr_dt_notiz = null;
            pr_liste_tb_rechnung = null;
            pr_liste_invoice_ids_rechnung = null;
            pr_liste_invoice_ids_verkaeufer = null;
            pr_liste_invoice_ids_kaeufer = null;
            pr_liste_invoice_ids_positionen = null;
            pr_liste_invoice_ids_notiz = null;
            pr_dt_anzeige_spalten_rechnung = null;
            pr_dt_anzeige_spalten_verkaeufer = null;
            pr_dt_anzeige_spalten_verkaeufer_adresse = null;
            pr_dt_anzeige_spalten_kaeufer = null;
            pr_dt_anzeige_spalten_kaeufer_adresse = null;
            pr_dt_anzeige_spalten_positionen = null;
            pr_dt_anzeige_spalten_positionen_information = null;
            pr_dt_anzeige_spalten_notiz = null;

            // Controls
            try
            {
                // Stage 1: only the four text boxes created in pr_v_load are disposed here. A
                // failure in one call skips the calls after it and is reported.
                i_stage++;

                this.tb_rechnung_vom_bt_2_von.Dispose();
                this.tb_rechnung_vom_bt_2_bis.Dispose();
                this.tb_rechnungstyp_bt_3.Dispose();
                this.tb_waehrung_bt_5.Dispose();
            }
            catch (Exception fe)
            {
                #region Fehlerbehandlung
                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err(fe, false, true, false
                                  , string.Format("{0}", i_stage));
                #endregion Fehlerbehandlung
            }

            // The fields are cleared even if a Dispose call above threw.
            tb_rechnung_vom_bt_2_von = null;
            tb_rechnung_vom_bt_2_bis = null;
            tb_rechnungstyp_bt_3 = null;
            tb_waehrung_bt_5 = null;
            #endregion dispose
        }//pr_v_form_closed(object sender, FormClosedEventArgs e)

        /// <summary>
        /// Passt die Grösse der TextBox "tb_gesuchter_begriff" an.
        /// <para></para>
        /// <param name="sender"></param> Standard Ereignisparameter
        /// <param name="e"></param> Standard Ereignisparameter
        /// <para></para>
        /// <para>letzte Änderung: 28.08.2017</para>
        /// </summary>
        private void pr_v_form_resize(object sender, EventArgs e)
        {
            #region Bericht/Warnung zu minimale Grösse von Form anzeigen
            // The same minimum-size rule as in pr_v_shown, applied again on every resize.
            this.grp_suchkriterien.MinimumSize =
            this.grp_suchkriterien_rechnung.Size;
            #endregion Bericht/Warnung zu minimale Grösse von Form anzeigen

            #region Aknsub Textbox
            // Undocking, sizing to ClientSize and docking with Fill again makes the layout
            // recompute the search term box against its resized parent.
            this.tb_gesuchter_begriff.Dock = DockStyle.None;
            this.tb_gesuchter_begriff.Size =
                this.tb_gesuchter_begriff.ClientSize;
            this.tb_gesuchter_begriff.Dock = DockStyle.Fill;
            #endregion Aknsub Textbox
        }//pr_v_form_resize(object sender, EventArgs e)

        /// <summary>
        /// Schliesst das Formular mit der
        /// property "DialogResult" = "OK"
        /// <para></para>
        /// <param name="sender"></param> Standard Ereignisparameter
        /// <param name="e"></param> Standard Ereignisparameter
        /// <para></para>
        /// <para>letzte Änderung: 27.08.2017</para>
        /// </summary>
        private void pr_v_btn_schliessen_click(object sender, EventArgs e)
        {
            #region Variablen
            int i_stage = 0;
            #endregion Variablen

            // DialogResult is set before Close, so a caller that showed the form with ShowDialog
            // receives OK.
            DialogResult = DialogResult.OK;

            #region try
            try
            {
                i_stage++;

                // Close raises the closing and closed handlers, so errors from pr_v_form_closed's
                // code path also land here and are reported with stage 1.
                Close();
            }
            catch (Exception fe)
            {
                #region Fehlerbehandlung
                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err(fe, false, true, false
                                  , string.Format("{0}", i_stage));
                #endregion Fehlerbehandlung
            }
            #endregion try
        }//pr_v_btn_schliessen_click(object sender, EventArgs e)

        /// <summary>
        /// Blendet je nach Tab die Elemente eins
        /// mit denen nach den entsprechenden
        /// Suchkriterien gesucht werden soll.
        /// <para></para>
        /// <param name="sender"></param> Standard Ereignisparameter
        /// <param name="e"></param> Standard Ereignisparameter
        /// <para></para>
        /// <para>letzte Änderung: 31.08.2017</para>
        /// </summary>
        private void pr_v_btn_tab_click(object sender, EventArgs e)
        {
            // Layout of the form and of the main table is suspended, so the panel swap and colour
            // changes are laid out once at ResumeLayout.
            this.SuspendLayout();
            this.tlp_main.SuspendLayout();
            // The term handler is removed before the stored term for the new tab is loaded.
            // pr_en_suchkriterium_modus still holds the previous tab then, so with the handler
            // attached the new text would be saved as the previous tab's term, its id list cleared
            // and perhaps a search started.
            tb_gesuchter_begriff.TextChanged -=
                new EventHandler(pr_v_tb_tb_gesuchter_begriff_text_changed);

            // Senders are compared by reference. A sender that is none of the five buttons changes
            // nothing, but it still passes through the suspend, unhook, rehook and resume steps.
            if (sender == btn_tab_rechnung)
            {
                grp_suchkriterien_rechnung.Show();
                grp_suchkriterien.Hide();

                // The invoice tab leaves tb_gesuchter_begriff as it is; only the hint label is
                // cleared.
                lbl_info.Text = string.Empty;

                btn_tab_rechnung.BackColor = Color.LightSkyBlue;
                btn_tab_verkaeufer.BackColor = Control.DefaultBackColor;
                btn_tab_kaeufer.BackColor = Control.DefaultBackColor;
                btn_tab_positionen.BackColor = Control.DefaultBackColor;
                btn_tab_notiz.BackColor = Control.DefaultBackColor;

                pr_en_suchkriterium_modus =
                    frm_suche_02.pr_suchkriterium_modus.rechnung;
            }
            else if (sender == btn_tab_verkaeufer)
            {
                grp_suchkriterien_rechnung.Hide();
                grp_suchkriterien.Show();

                // Each section tab restores the term last typed for it and its hint text,
                // highlights its own button and resets the other four to the default colour.
                tb_gesuchter_begriff.Text =
                    pr_gesuchter_begriff_verkaeufer;
                lbl_info.Text = pr_info_verkaeufer;

                btn_tab_rechnung.BackColor = Control.DefaultBackColor;
                btn_tab_verkaeufer.BackColor = Color.LightSkyBlue;
                btn_tab_kaeufer.BackColor = Control.DefaultBackColor;
                btn_tab_positionen.BackColor = Control.DefaultBackColor;
                btn_tab_notiz.BackColor = Control.DefaultBackColor;

                pr_en_suchkriterium_modus =
                    frm_suche_02.pr_suchkriterium_modus.verkaeufer;
            }
            else if (sender == btn_tab_kaeufer)
            {
                grp_suchkriterien_rechnung.Hide();
                grp_suchkriterien.Show();

                tb_gesuchter_begriff.Text = pr_gesuchter_begriff_kaeufer;
                lbl_info.Text = pr_info_kaeufer;

                btn_tab_rechnung.BackColor = Control.DefaultBackColor;
                btn_tab_verkaeufer.BackColor = Control.DefaultBackColor;
                btn_tab_kaeufer.BackColor = Color.LightSkyBlue;
                btn_tab_positionen.BackColor = Control.DefaultBackColor;
                btn_tab_notiz.BackColor = Control.DefaultBackColor;

                pr_en_suchkriterium_modus =
                    frm_suche_02.pr_suchkriterium_modus.kaeufer;
            }
            else if (sender == btn_tab_positionen)
            {
                grp_suchkriterien_rechnung.Hide();
                grp_suchkriterien.Show();

                tb_gesuchter_begriff.Text = pr_gesuchter_begriff_positionen;
                lbl_info.Text = pr_info_positionen;

                btn_tab_rechnung.BackColor = Control.DefaultBackColor;
                btn_tab_verkaeufer.BackColor = Control.DefaultBackColor;
                btn_tab_kaeufer.BackColor = Control.DefaultBackColor;
                btn_tab_positionen.BackColor = Color.LightSkyBlue;
                btn_tab_notiz.BackColor = Control.DefaultBackColor;

                pr_en_suchkriterium_modus =
                    frm_suche_02.pr_suchkriterium_modus.positionen;
            }
            else if (sender == btn_tab_notiz)
            {
                grp_suchkriterien_rechnung.Hide();
                grp_suchkriterien.Show();

                tb_gesuchter_begriff.Text = pr_gesuchter_begriff_notiz;
                lbl_info.Text = pr_info_notiz;

                btn_tab_rechnung.BackColor = Control.DefaultBackColor;
                btn_tab_verkaeufer.BackColor = Control.DefaultBackColor;
                btn_tab_kaeufer.BackColor = Control.DefaultBackColor;
                btn_tab_positionen.BackColor = Control.DefaultBackColor;
                btn_tab_notiz.BackColor = Color.LightSkyBlue;

                pr_en_suchkriterium_modus =
                    frm_suche_02.pr_suchkriterium_modus.notiz;
            }

            // Re-attached only after the mode has been updated, so later typing is stored under
            // the new tab.
            tb_gesuchter_begriff.TextChanged +=
                new EventHandler(pr_v_tb_tb_gesuchter_begriff_text_changed);
            this.tlp_main.ResumeLayout();
            // true makes pending layout requests run at once.
            this.ResumeLayout(true);
        }//pr_v_btn_tab_click(object sender, EventArgs e)

        /// <summary>
        /// Die Suche wird ausgeführt
        /// und das Formular wird in den Vordergrund geholt.
        /// <para></para>
        /// <param name="sender"></param> Standard Ereignisparameter
        /// <param name="e"></param> Standard Ereignisparameter
        /// <para></para>
        /// <para>letzte Änderung: 31.08.2017</para>
        /// </summary>
        private void pr_v_btn_suchen_click(object sender, EventArgs e)
        {
            // The display flag picks the simple or the extended search, the same rule the text
            // change handlers use when manual search is off.
            if (!pr_erweiterte_anzeige_aktiv)
            {
                pr_v_db_suche_und_anzeige_einfach();
            }
            else pr_v_db_suche_und_anzeige_erweitert();

            cls_frm_code.p_v_frm_in_den_vordergrund(this);
        }//pr_v_btn_suchen_click(object sender, EventArgs e)

        /// <summary>
        /// Setzt alle Suchkriterien zurück und leert die Ergebnisliste.
        /// <para></para>
        /// <param name="sender"></param> Standard Ereignisparameter
        /// <param name="e"></param> Standard Ereignisparameter
        /// <para></para>
        /// <para>letzte Änderung: 12.03.2018</para>
        /// </summary>
        private void pr_v_btn_filter_zuruecksetzen_click(object sender, EventArgs e)
        {
            #region Änderung Events der Elemente deaktivieren
            // The clearing below sits between the deactivate and activate calls. Its Text
            // assignments would otherwise raise the TextChanged handlers wired in pr_v_load, each
            // of which can start a search.
            pr_v_eingabe_elemente_events_deaktivieren();
            #endregion Änderung Events der Elemente deaktivieren

            #region Puffertabellen bereinigen
            // The stored invoice id lists of all five sections are set to null, as the text
            // handlers do one section at a time.
            pr_liste_invoice_ids_rechnung = null;
            pr_liste_invoice_ids_verkaeufer = null;
            pr_liste_invoice_ids_kaeufer = null;
            pr_liste_invoice_ids_positionen = null;
            pr_liste_invoice_ids_notiz = null;
            #endregion Puffertabellen bereinigen

            #region Textboxen, Datetimepicker, Combobox leeren
            this.tb_rechnungsnr_bt_1.Text = String.Empty;

            // The pickers return to the same start range pr_v_load sets.
            this.dtp_von.Text = new DateTime(1900, 1, 1).ToShortDateString();
            this.dtp_bis.Text = System.DateTime.Now.ToShortDateString();

            // tb_rechnungstyp_bt_3 is also cleared directly below, so the type criterion ends up
            // empty whichever handlers are active.
            this.uc_cbo_rechnungstyp.uc_textbox.Text = String.Empty;

            this.tb_verkaeufer_name.Text = String.Empty;
            this.tb_kaeufer_name.Text = String.Empty;

            // The code-created boxes are cleared directly, since assigning the pickers' Text does
            // not raise the close-up handlers that fill them.
            this.tb_rechnung_vom_bt_2_von.Text = String.Empty;
            this.tb_rechnung_vom_bt_2_bis.Text = String.Empty;
            this.tb_rechnungstyp_bt_3.Text = String.Empty;
            this.tb_waehrung_bt_5.Text = String.Empty;
            // The visible term and the stored term of each section are cleared, so switching tabs
            // afterwards restores empty text.
            this.tb_gesuchter_begriff.Text = String.Empty;
            pr_gesuchter_begriff_verkaeufer = String.Empty;
            pr_gesuchter_begriff_kaeufer = String.Empty;
            pr_gesuchter_begriff_positionen = String.Empty;
            pr_gesuchter_begriff_notiz = String.Empty;
            #endregion Textboxen, Datetimepicker, Combobox leeren

            #region Tabelle leeren
            // A binding source is created if none exists yet, so the reset also works before the
            // first search.
            if (pr_binding_source_dgv == null)
            {
                pr_binding_source_dgv = new BindingSource();
            }
            pr_binding_source_dgv.SuspendBinding();

            // Both display tables are replaced by new empty DataTables without columns; the one
            // matching the display mode is then bound.
            if (pr_dt_anzeige_einfach != null)
            {
                pr_dt_anzeige_einfach = cls_dispose.p_f_dispose_datatable
                                                         (pr_dt_anzeige_einfach);
            }
            pr_dt_anzeige_einfach = null;
            pr_dt_anzeige_einfach = new DataTable();

            if (pr_dt_anzeige_erweitert != null)
            {
                pr_dt_anzeige_erweitert = cls_dispose.p_f_dispose_datatable
                                                         (pr_dt_anzeige_erweitert);
            }
            pr_dt_anzeige_erweitert = null;
            pr_dt_anzeige_erweitert = new DataTable();

            if (!pr_erweiterte_anzeige_aktiv)
            {
                pr_binding_source_dgv.DataSource = pr_dt_anzeige_einfach;
            }
            else pr_binding_source_dgv.DataSource = pr_dt_anzeige_erweitert;

            // true marks a schema change, since the new tables have no columns, so bound controls
            // refresh the list's structure as well as its values.
            pr_binding_source_dgv.ResetBindings(true);

            // No row stays selected in the emptied grid.
            this.uc_dgv.ClearSelection();
            #endregion Tabelle leeren

            this.lbl_meldung.Text = String.Empty;

            #region Änderung Events der Elemente wieder aktivieren
            // The handlers are turned back on only after every field holds its reset value.
            pr_v_eingabe_elemente_events_aktivieren();
            #endregion Änderung Events der Elemente wieder aktivieren
        }//pr_v_btn_filter_zuruecksetzen_click(object sender, EventArgs e)

        /// <summary>
        /// Blendet weitere Spalten ein oder zieht sie wieder ein.
        /// <para></para>
        /// <param name="sender"></param> Standard Ereignisparameter
        /// <param name="e"></param> Standard Ereignisparameter
        /// <para></para>
        /// <para>letzte Änderung: 19.02.2017</para>
        /// </summary>
        private void pr_v_btn_mehr_spalten_click(object sender, EventArgs e)
        {
            #region Variablen
            int i_i = 0;
            #endregion Variablen

            // Toggling is ignored while the grid has no columns or no rows, so the flag and the
            // button text change only once a search has shown results.
            i_i = 0;
            i_i = this.uc_dgv.Columns.Count;
            if (i_i == 0) return;

            i_i = 0;
            i_i = this.uc_dgv.Rows.Count;
            if (i_i == 0) return;

            // Each branch flips the flag, relabels the button to the opposite choice and runs the
            // search for the new mode at once, even while manual search is on.
            if (pr_erweiterte_anzeige_aktiv)
            {
                this.btn_mehr_spalten.Text = "Mehr Spalten anzeigen";
                pr_erweiterte_anzeige_aktiv = false;

                pr_v_db_suche_und_anzeige_einfach();
            }
            else
            {
                this.btn_mehr_spalten.Text = "Weniger Spalten anzeigen";
                pr_erweiterte_anzeige_aktiv = true;

                pr_v_db_suche_und_anzeige_erweitert();
            }

            cls_frm_code.p_v_frm_in_den_vordergrund(this);
        }//pr_v_btn_mehr_spalten_click(object sender, EventArgs e)

        /// <summary>
        /// Ändert den Status des Schalters "pr_erweiterte_suche_aktiv".
        /// <para></para>
        /// <param name="sender"></param> Standard Ereignisparameter
        /// <param name="e"></param> Standard Ereignisparameter
        /// <para></para>
        /// <para>letzte Änderung: 09.08.2017</para>
        /// </summary>
        private void pr_v_cb_erweiterte_suche_checked_changed(object sender, EventArgs e)
        {
            // The field mirrors the checkbox; pr_v_such_modus_einstellen then applies the new
            // state.
            pr_erweiterte_suche_aktiv =
                this.cb_erweiterte_suche.Checked;

            pr_v_such_modus_einstellen();
        }//pr_v_cb_erweiterte_suche_checked_changed(object sender, EventArgs e)

        /// <summary>
        /// Ändert den Status des Schalters "pr_suche_manuell_ausfuehren".
        /// <para></para>
        /// <param name="sender"></param> Standard Ereignisparameter
        /// <param name="e"></param> Standard Ereignisparameter
        /// <para></para>
        /// <para>letzte Änderung: 06.07.2017</para>
        /// </summary>
        private void pr_v_cb_suche_manuell_checked_changed(object sender, EventArgs e)
        {
            // The field, Enabled and visibility of btn_suchen all follow this one checkbox:
            // checked means searches run only from the button, unchecked means each text change
            // searches at once.
            pr_suche_manuell_ausfuehren =
                this.cb_suche_manuell.Checked;

            this.btn_suchen.Enabled = this.cb_suche_manuell.Checked;

            if (this.cb_suche_manuell.Checked)
            {
                this.btn_suchen.Show();
            }
            else this.btn_suchen.Hide();
        }//pr_v_cb_suche_manuell_checked_changed(object sender, EventArgs e)

        /// <summary>
        /// Setzt die Variable "pr_gross_kleinschreibung_beachten"
        /// auf angeklickt bzw. nicht angeklickt.
        /// <para></para>
        /// <param name="sender"></param> Standard Ereignisparameter
        /// <param name="e"></param> Standard Ereignisparameter
        /// <para></para>
        /// <para>letzte Änderung: 08.09.2019</para>
        /// </summary>
        private void pr_v_cb_gross_klein_beachten_checked_changed(object sender, EventArgs e)
        {
            // Only the field is updated and no search is started, so the setting takes effect with
            // the next search.
            pr_gross_kleinschreibung_beachten =
                this.cb_gross_klein_beachten.Checked;
        }//pr_v_cb_gross_klein_beachten_checked_changed(object sender, EventArgs e)

        /// <summary>
        ///
        /// <para></para>
        /// <param name="sender"></param> Standard Ereignisparameter
        /// <param name="e"></param> Standard Ereignisparameter
        /// <para></para>
        /// <para>letzte Änderung: 16.02.2017</para>
        /// </summary>
        private void pr_v_dtp_von_close_up(object sender, EventArgs e)
        {
            // The chosen date goes as short-date text into the code-created from box; its
            // TextChanged then runs pr_v_tb_text_changed.
            this.tb_rechnung_vom_bt_2_von.Text =
                this.dtp_von.Value.ToShortDateString();
        }//pr_v_dtp_von_close_up(object sender, EventArgs e)

        /// <summary>
        ///
        /// <para></para>
        /// <param name="sender"></param> Standard Ereignisparameter
        /// <param name="e"></param> Standard Ereignisparameter
        /// <para></para>
        /// <para>letzte Änderung: 16.02.2017</para>
        /// </summary>
        private void pr_v_dtp_bis_close_up(object sender, EventArgs e)
        {
            // Same path for the upper bound: the picker's value as short-date text goes into the
            // to box and from there into the common text handler.
            this.tb_rechnung_vom_bt_2_bis.Text =
                this.dtp_bis.Value.ToShortDateString();

        }//pr_v_dtp_bis_close_up(object sender, EventArgs e)

        /// <summary>
        /// Die Textbox "tb_rechnungstyp_bt_3"
        /// soll den Wert der Combobox "uc_rechnungstyp"
        /// ohne das Klartext enthalten.
        /// <para></para>
        /// <param name="sender"></param> Standard Ereignisparameter
        /// <param name="e"></param> Standard Ereignisparameter
        /// <para></para>
        /// <para>letzte Änderung: 17.03.2018</para>
        /// </summary>
        private void pr_v_uc_cbo_rechnungstyp_text_changed(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            #region Variablen
            string s_text = null;
            string s_int = null;
            int i_i = 0;
            int i_stage = 0;
            #endregion Variablen

            s_text = string.Empty;
            // The combo's displayed text is the input to translate.
            s_text = uc_cbo_rechnungstyp.uc_textbox.Text;

            // Empty text clears the type code, which in turn raises the box's TextChanged and so
            // the common search path.
            if (string.IsNullOrEmpty(s_text))
            {
                tb_rechnungstyp_bt_3.Text = string.Empty;
                return;
            }

            #region weiter
            try
            {
                i_stage++;

                // Entries such as "(22) 381 Gutschrift" carry the code in parentheses:
                // IndexOf(")") gives 3, i_i becomes 2 and Substring(1, 2) yields "22".
                if (s_text.StartsWith("("))
                {
                    #region (22) 381 Gutschrift
                    i_i = 0;
                    i_i = s_text.IndexOf(")");

                    // Without a closing parenthesis, the whole text is kept and parsed as it
                    // stands. For "()" the cut gives an empty string, which Enum.Parse rejects.
                    if (i_i > -1)
                    {
                        i_i--;
                        s_text = s_text.Substring(1, i_i);
                    }
                    #endregion (22) 381 Gutschrift
                }

                s_int = string.Empty;
                // Enum.Parse accepts either a member name or a numeric string; the cast gives the
                // number, so "22" stays "22" and a member name becomes its numeric value.
                s_int = Convert.ToString((int)Enum.Parse
                                      (typeof(pc_enum.invoice_type), s_text));

                // Writing the code raises TextChanged of tb_rechnungstyp_bt_3 and so reaches
                // pr_v_tb_text_changed.
                tb_rechnungstyp_bt_3.Text = s_int;
            }
            catch (Exception fe)
            {
                #region Fehlerbehandlung
                // Text that is neither a member name nor a number makes Enum.Parse throw; the
                // error is reported with stage 1 and tb_rechnungstyp_bt_3 keeps its previous
                // value.
                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err(fe, false, true, false
                                  , string.Format("{0}", i_stage));
                #endregion Fehlerbehandlung
            }
            #endregion weiter
        }//pr_v_uc_cbo_rechnungstyp_text_changed(object sender, EventArgs e)

        /// <summary>
        /// Translatiert den Text in den Wert welcher
        /// in der Datenbank steht.
        /// <para></para>
        /// <param name="sender"></param> Standard Ereignisparameter
        /// <param name="e"></param> Standard Ereignisparameter
        /// <para></para>
        /// <para>letzte Änderung: 31.08.2017</para>
        /// </summary>
        private void pr_v_uc_cbo_waehrung_text_changed(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            #region Variablen
            string s_text = null;
            string s_wert = null;
            bool b_ok = false;
            int i_tmp = 0;
            int i_stage = 0;
            #endregion Variablen

            s_text = string.Empty;

            if (string.IsNullOrEmpty(s_text))
            {
                // Empty input leaves the currency criterion blank.
                tb_waehrung_bt_5.Text = string.Empty;
                return;
            }

            #region weiter
            try
            {
                i_stage++;

                i_tmp = 0;
                b_ok = false;
                // TryParse only picks the branch: numeric text is run through Enum.Parse on
                // currency_codes and cast back to its number, any other text is used as it is.
                b_ok = Int32.TryParse(s_text, out i_tmp);

                s_wert = string.Empty;

                if (b_ok)
                {
                    s_wert = Convert.ToString((int)Enum.Parse
                                          (typeof(pc_enum.currency_codes), s_text));
                }
                else s_wert = s_text;

                tb_waehrung_bt_5.Text = s_wert;
            }
            catch (Exception fe)
            {
                #region Fehlerbehandlung
                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err(fe, false, true, false
                                  , string.Format("{0}", i_stage));
                #endregion Fehlerbehandlung
            }
            #endregion weiter
        }//pr_v_uc_cbo_waehrung_text_changed(object sender, EventArgs e)


        /// <summary>
        ///
        /// <para></para>
        /// <param name="sender"></param> Standard Ereignisparameter
        /// <param name="e"></param> Standard Ereignisparameter
        /// <para></para>
        /// <para>letzte Änderung: 24.10.2017</para>
        /// </summary>
        private void pr_v_tb_text_changed(object sender, EventArgs e)
        {
            // The invoice id list is cleared on every change before the manual-search check, so a
            // search started later with the button also finds it null.
            pr_liste_invoice_ids_rechnung = null;

            // With manual search on, the handler stops here and only btn_suchen starts a search.
            if (pr_suche_manuell_ausfuehren) return;

            // The display flag picks the simple or the extended search, as in
            // pr_v_btn_suchen_click.
            if (!pr_erweiterte_anzeige_aktiv)
            {
                pr_v_db_suche_und_anzeige_einfach();
            }
            else pr_v_db_suche_und_anzeige_erweitert();

            cls_frm_code.p_v_frm_in_den_vordergrund(this);
        }//pr_v_tb_text_changed(object sender, EventArgs e)

        /// <summary>
        ///
        /// <para></para>
        /// <param name="sender"></param> Standard Ereignisparameter
        /// <param name="e"></param> Standard Ereignisparameter
        /// <para></para>
        /// <para>letzte Änderung: 09.08.2017</para>
        /// </summary>
        private void pr_v_tb_tb_gesuchter_begriff_text_changed(object sender, EventArgs e)
        {
            // The text is stored for the active section, and only that section's id list is
            // cleared. In rechnung mode nothing is stored, but the search below still runs when
            // manual search is off.
            if (pr_en_suchkriterium_modus ==
                        frm_suche_02.pr_suchkriterium_modus.verkaeufer)
            {
                pr_gesuchter_begriff_verkaeufer = tb_gesuchter_begriff.Text;
                pr_liste_invoice_ids_verkaeufer = null;
            }
            else if (pr_en_suchkriterium_modus ==
                        frm_suche_02.pr_suchkriterium_modus.kaeufer)
            {
                pr_gesuchter_begriff_kaeufer = tb_gesuchter_begriff.Text;
                pr_liste_invoice_ids_kaeufer = null;
            }
            else if (pr_en_suchkriterium_modus ==
                        frm_suche_02.pr_suchkriterium_modus.positionen)
            {
                pr_gesuchter_begriff_positionen = tb_gesuchter_begriff.Text;
                pr_liste_invoice_ids_positionen = null;
            }
            else if (pr_en_suchkriterium_modus ==
                        frm_suche_02.pr_suchkriterium_modus.notiz)
            {
                pr_gesuchter_begriff_notiz = tb_gesuchter_begriff.Text;
                pr_liste_invoice_ids_notiz = null;
            }

            // The same manual-search gate and display choice as in pr_v_tb_text_changed.
            if (pr_suche_manuell_ausfuehren) return;

            if (!pr_erweiterte_anzeige_aktiv)
            {
                pr_v_db_suche_und_anzeige_einfach();
            }
            else pr_v_db_suche_und_anzeige_erweitert();

            cls_frm_code.p_v_frm_in_den_vordergrund(this);
        }//pr_v_tb_tb_gesuchter_begriff_text_changed(object sender, EventArgs e)

        /// <summary>
        ///
        /// <para></para>
        /// <param name="sender"></param> Standard Ereignisparameter
        /// <param name="e"></param> Standard Ereignisparameter
        /// <para></para>
        /// <para>letzte Änderung: 09.05.2018</para>
        /// </summary>
        private void pr_v_dgv_data_error(object sender, DataGridViewDataErrorEventArgs e)
        {
        }//pr_v_dgv_data_error(object sender, DataGridViewDataErrorEventArgs e)

        /// <summary>
        ///
        /// <para></para>
        /// <param name="sender"></param> Standard Ereignisparameter
        /// <param name="e"></param> Standard Ereignisparameter
        /// <para></para>
        /// <para>letzte Änderung: 10.05.2018</para>
        /// </summary>
        private void pr_v_dgv_key_up(object sender, KeyEventArgs e)
        {
            // Only Escape acts on key-up: it clears the grid selection.
            if (e.KeyCode != Keys.Escape) return;

            this.uc_dgv.ClearSelection();
        }//pr_v_dgv_key_up(object sender, KeyEventArgs e)

        /// <summary>
        ///
        /// <para></para>
        /// <param name="sender"></param> Standard Ereignisparameter
        /// <param name="e"></param> Standard Ereignisparameter
        /// <para></para>
        /// <para>letzte Änderung: 30.06.2017</para>
        /// </summary>
        private void pr_v_dgv_cell_double_click(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells report index -1; those double clicks are ignored, so only data cells
            // lead to p_v_rechnung_oeffnen.
            if (e.ColumnIndex < 0) return;
            if (e.RowIndex < 0) return;

            p_v_rechnung_oeffnen();
        }//pr_v_dgv_cell_double_click(object sender, DataGridViewCellEventArgs e)

        /// <summary>
        ///
        /// <para></para>
        /// <param name="sender"></param> Standard Ereignisparameter
        /// <param name="e"></param> Standard Ereignisparameter
        /// <para></para>
        /// <para>letzte Änderung: 09.05.2018</para>
        /// </summary>
        private void pr_v_dgv_cell_mouse_up(object sender, DataGridViewCellMouseEventArgs e)
        {
            #region Variablen
            ContextMenuStrip cms_tmp = null;
            #endregion Variablen

            // Column header clicks and multi-click releases return early, and so does any button
            // other than the right one.
            if (e.RowIndex < 0) return;
            if (e.Clicks > 1) return;

            #region generiere Kontextmenü (Rechte Maustaste)
            if (e.Button != MouseButtons.Right) return;

            // The current program function in the shared properties is set before the menu is
            // generated.
            cls_statics.p_eigenschaften.p_en_aktuelle_programm_funktion =
                pc_enum.programm_funktion.dgv_zeilenhoehen_einstellen;

            cms_tmp = null;
            // The menu is built for the clicked cell with the row header menu type and shown at
            // the current cursor position.
            cms_tmp = cls_menue_code.p_f_cms_generieren
                         (this.uc_dgv[e.ColumnIndex, e.RowIndex]
                         , pc_enum.cms_typ.dgv_row_header);

            cms_tmp.Show(Cursor.Position);
            #endregion generiere Kontextmenü (Rechte Maustaste)
        }//pr_v_dgv_cell_mouse_up(object sender, DataGridViewCellMouseEventArgs e)


    }//public partial class frm_suche_02 : Form
}//namespace ns_er_viewer
