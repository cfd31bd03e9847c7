/*
 * Searches the invoice database for the search form and supports the form's result grid. The main
 * search reads criteria from text boxes whose Tag holds a cls_suchkriterium and joins them with
 * AND into one Firebird query over INVOICE, SELLER and BUYER. It returns the distinct invoice ids
 * found, and a second method merges such an id list into a running result by intersection. Other
 * methods read the archive path for the selected grid row, check the selection, handle the last
 * grid column and row heights, translate column names, and attach or detach the input handlers.
 * Several methods share the static stop flag cls_statics.p_eigenschaften.p_stop: when it is set on
 * entry they skip their work, they set it from the error helpers, and they use single-pass for
 * loops so that a break still reaches the closing steps.
 */
using ns_er_viewer.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace ns_er_viewer
{
    public partial class frm_suche_02 : Form
    {
        #region Neu

        /// <summary>
        /// Builds one SELECT of "INVOICE"."invoice_id" from the filled text boxes, runs it once and
        /// returns the distinct ids in the order the rows arrive. It returns null, not an empty
        /// list, when the stop flag is set, the connection cannot be opened, or the result table is
        /// null or has no columns or no rows. pr_v_invoice_id_listen_verarbeiten hands back its
        /// running list unchanged when given such a null list. When
        /// l_datenbank_verbindung_schliessen is true, the connection is closed after the loop on
        /// every path.
        /// </summary>
        private List<long> pr_f_db_suche_v4(List<TextBox> l_liste_textboxen, bool l_datenbank_verbindung_schliessen)
        {
            #region Deklarationen

            cls_startwerte.p_v_default();
            cls_suchkriterium l_such_kriterium = null;
            DataTable l_dt_ergebnis = null;
            DateTime l_dt_datum = default(DateTime);
            // l_liste_invoice_id collects ids during the pass. l_liste_invoice_id_gesamt receives
            // it only after the rows were read, so it is the return value and stays null on every
            // earlier exit.
            List<long> l_liste_invoice_id = null;
            List<long> l_liste_invoice_id_gesamt = null;

            // String
            string l_query = null;
            string l_query_select = null;
            string l_query_spalten = null;
            string l_query_vom = null;
            string l_query_tabellen = null;
            string l_query_join = null;
            string l_query_where = null;
            string l_zeichenkette = null;
            string l_tb_text = null;
            string l_tabellenname = null;
            string l_spaltenname = null;
            string l_datentyp = null;

            // long
            long l_invoice_id = 0;

            // Integer
            int l_anzahl = 0;
            int l_schleifenzaehler = 0;
            int l_schleifenzaehler_try = 0;

            // Bool
            bool l_bool_bedingung = false;
            bool l_bol_konvertierung_erfolgreich = false;
            #endregion

            #region Code

            l_liste_invoice_id = null;

            int spy = 1;
            int spx = 1;
            while (spx == spy) spx++;

            spx = 0;
            // A stop flag that is already set on entry makes spy 0. The loop below then runs zero
            // times and the method goes straight to the cleanup, returning null.
            if (cls_statics.p_eigenschaften.p_stop == true) spy = 0;

            // Schleife für FB-DB-Verbindungsaufnahme
            byte l2001 = 1;
            // Runs at most once: l2001 starts at 1 and spy is 1 or 0, and after the increment
            // l2001 is 2. Each early exit can therefore use break and still reach the connection
            // closing and table disposal after the loop.
            for (; l2001 == spy; l2001++)
            {
                #region Datenbankverbindung

                // The shared connection is cast to FbConnection to read its state. Only a
                // connection that is not open leads to an open attempt, so an open one is reused
                // as it is.
                if (((FirebirdSql.Data.FirebirdClient.FbConnection)cls_statics.p_eigenschaften.p_fb_connection).State != ConnectionState.Open)
                {
                    // FB-Datenbank öffnen
                    l_bool_bedingung = false;
                    // If opening fails, the stop helper is called with the counter as text and its
                    // result becomes the stop flag. The check below leaves the pass when the flag
                    // is true, so no query is sent over a connection that did not open.
                    l_bool_bedingung = cls_fb_code.p_f_fb_db_oeffnen();

                    // Fehlerzählung
                    l_schleifenzaehler++;

                    // wenn Fehlerprüfung aktiv ist, dann neues Stop setzen
                    if (l_bool_bedingung == false)
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false,
                            string.Format("{0}", l_schleifenzaehler));

                    if (cls_statics.p_eigenschaften.p_stop == true)
                        break;
                } 
                #endregion

                #region Suche

                #region Query zusammenbauen
                l_liste_invoice_id = null;
                // Fresh list for this pass. Duplicates are filtered when ids are added further
                // down.
                l_liste_invoice_id = new List<long>();

                // Query select
                l_query_select = string.Empty;
                l_query_select = "SELECT ";

                // Query dem Satz die anzuzeigenden Spalten hinzufügen
                l_query_spalten = string.Empty;
                // Only invoice_id is selected, so the first column of each result row, read by
                // index 0 below, is that id.
                l_query_spalten = "\"" + "INVOICE" + "\"" + "." + "\"" + "invoice_id" + "\"";

                // Vom 
                l_query_vom = string.Empty;
                l_query_vom = " FROM ";

                // Tabellen 
                l_query_tabellen = string.Empty;
                l_query_tabellen = "\"" + "INVOICE" + "\"";

                // Query-Join
                l_query_join = string.Empty;
                // Inner joins keep an invoice only if it has a SELLER row, and a BUYER row whose
                // invoice_id matches that seller's. An invoice with several such rows comes back
                // several times, which the read loop reduces to one id.
                l_query_join = " JOIN " + "\"SELLER\"" + " ON " + "\"INVOICE\"" + "." + "\"invoice_id\"" + " = " + "\"SELLER\""
                    + "." + "\"invoice_id\"" +
                    " JOIN \"BUYER\" ON \"BUYER\".\"invoice_id\" = \"SELLER\".\"invoice_id\"";

                // Query-Where
                l_query_where = string.Empty;
                // The where text stays empty until a criterion is added. If it is still empty
                // after the loop, no WHERE is appended and the query returns every joined invoice.
                l_query_where = string.Empty;

                // Zeichenkette
                l_zeichenkette = string.Empty;

                // TextBox-Schleife, für die Abfrage, der in den jeweiligen TextBoxen eingegebenen Abfragekriterien 
                foreach (TextBox l_textbox in l_liste_textboxen)
                {
                    // A box is skipped if it is empty, has no Tag, or has a Tag of another type.
                    // GetType is compared exactly, so a Tag of a type derived from
                    // cls_suchkriterium is skipped too.
                    if (string.IsNullOrEmpty(l_textbox.Text) == true)
                        continue;

                    if (l_textbox.Tag == null)
                        continue;
                    if (l_textbox.Tag.GetType() != typeof(cls_suchkriterium))
                        continue;

                    l_such_kriterium = null;
                    // The Tag supplies the table name, column name and data type string that shape
                    // this box's condition.
                    l_such_kriterium = (cls_suchkriterium)l_textbox.Tag;

                    l_tabellenname = string.Empty;
                    l_tabellenname = l_such_kriterium.p_tabellenname;

                    l_spaltenname = string.Empty;
                    l_spaltenname = l_such_kriterium.p_spaltenname;

                    l_datentyp = string.Empty;
                    l_datentyp = l_such_kriterium.p_datentyp;

                    l_tb_text = string.Empty;
                    // Doubling single quotes keeps the text inside its SQL string literal: ab'c
                    // becomes ab''c. Both the text and the date conditions use this escaped text.
                    l_tb_text = l_textbox.Text.Replace("'", "''");

                    l_zeichenkette = string.Empty;
                    // Zeichenkette, ermitteln. Sie wird später in die Query-Abfrage zu diesem in der aktuellen Schleife bearbeiteten, Feld hinzugefügt. 	
                    if (l_datentyp == "text") // BLOB-Typ
                    {

                        // wenn die Groß- und Kleinschreibung zu beachten ist
                        if (pr_gross_kleinschreibung_beachten == true)
                            l_zeichenkette = cls_texte.p_f_format_3_parameter("\"{0}\".\"{1}\" LIKE '%{2}%'", l_tabellenname, l_spaltenname, l_tb_text);
                        // alternativ case insensitive Suche
                        else
                            l_zeichenkette = cls_texte.p_f_format_3_parameter("\"{0}\".\"{1}\" CONTAINING '{2}'", l_tabellenname, l_spaltenname, l_tb_text);
                    }
                    else if (l_datentyp == "date")
                    {
                        // Date boxes are told apart by object identity, not by the Tag. The text
                        // is parsed with the "d" pattern of de-DE only as a check. If parsing
                        // fails the box is skipped with continue. If it succeeds, the raw text,
                        // not the parsed DateTime, goes into the literal, and the column name is
                        // used without a table name.
                        if (l_textbox == tb_rechnung_vom_bt_2_von)
                        {
                            l_dt_datum = default(DateTime);
                            l_bol_konvertierung_erfolgreich = false;
                            l_bol_konvertierung_erfolgreich = DateTime.TryParseExact(l_tb_text, "d",
                                System.Globalization.CultureInfo.CreateSpecificCulture("de-DE"), System.Globalization.DateTimeStyles.None, out l_dt_datum);

                            if (l_bol_konvertierung_erfolgreich == false)
                            {
                                continue;
                            }
                            // Strict greater-than leaves out the from-day itself. The to-box below
                            // uses strict less-than in the same way.
                            l_zeichenkette = cls_texte.p_f_format_2_parameter("\"{0}\" > '{1}'", l_spaltenname, l_tb_text);
                        }
                        else if (l_textbox == tb_rechnung_vom_bt_2_bis)
                        {
                            l_dt_datum = default(DateTime);
                            l_bol_konvertierung_erfolgreich = false;
                            l_bol_konvertierung_erfolgreich = DateTime.TryParseExact(l_tb_text, "d",
                                System.Globalization.CultureInfo.CreateSpecificCulture("de-DE"), System.Globalization.DateTimeStyles.None, out l_dt_datum);
                            if (l_bol_konvertierung_erfolgreich == false)
                            {
                                continue;
                            }
                            // The to-date condition gets the same shape as the from-date one, with
                            // less-than: column C and a valid date text d give "C" < 'd'.
                            l_zeichenkette = cls_texte.p_f_format_2_parameter("\"{0}\" < '{1}'", l_spaltenname, l_tb_text);
                        }
                    }

                    // Fehlerzählung
                    l_schleifenzaehler++;
                    // The counter numbers this check point and is passed to the stop helper as
                    // text. If the flag is already set, the helper is called again and its result
                    // is stored back.
                    if (cls_statics.p_eigenschaften.p_stop == true)
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false,
                            string.Format("{0}", l_schleifenzaehler));

                    // Leaving the foreach here leaves the where text incomplete. The flag check
                    // right after the loop then ends the whole pass before any query runs.
                    if (cls_statics.p_eigenschaften.p_stop == true) break;

                    // Query-String zusammentuckern
                    if (string.IsNullOrEmpty(l_query_where) == true)
                        l_query_where = l_zeichenkette;
                    else l_query_where = l_query_where + " AND " + l_zeichenkette;
                }
                // Schleife brechen, wenn ein Stop aufgetaucht ist
                if (cls_statics.p_eigenschaften.p_stop == true)
                    break;

                // The conditions were joined with AND, so every filled box has to match. For
                // example, conditions A and B become " WHERE A AND B". The WHERE keyword is only
                // added now, so when there are no criteria the query has no filter.
                if (string.IsNullOrEmpty(l_query_where) == false)
                    l_query_where = " WHERE " + l_query_where;

                // The parts are joined in a fixed order. With one text box this gives SELECT
                // "INVOICE"."invoice_id" FROM "INVOICE" JOIN "SELLER" ON … JOIN "BUYER" ON … WHERE
                // "T"."C" CONTAINING 'ab';
                l_query = string.Empty;
                l_query = l_query + l_query_select;
                l_query = l_query + l_query_spalten;
                l_query = l_query + l_query_vom;
                l_query = l_query + l_query_tabellen;
                l_query = l_query + l_query_join;
                l_query = l_query + l_query_where;
                l_query = l_query + ";";


                l_dt_ergebnis = null;
                l_dt_ergebnis = cls_fb_code.p_f_fb_db_daten_auslesen(l_query, true);

                // Schleife brechen, wenn ein Stop aufgetaucht ist
                if (cls_statics.p_eigenschaften.p_stop == true)
                    break;
                if (l_dt_ergebnis == null) break;
                if (l_dt_ergebnis.Columns.Count == 0) break;
                if (l_dt_ergebnis.Rows.Count == 0) break;
                #endregion

                // Convert.ToInt64 throws for a value it cannot convert, such as DBNull. The catch
                // reports the error through cls_try.p_f_err and stores its result in the stop
                // flag. Ids read before the failure stay in the list and are still returned.
                try
                {
                    // Fehlerzählung
                    l_schleifenzaehler_try++;

                    foreach (DataRow l_dr in l_dt_ergebnis.Rows)
                    {
                        l_invoice_id = 0;
                        l_invoice_id = Convert.ToInt64(l_dr[0]);

                        // Contains keeps every id once and keeps the order in which each id is
                        // first seen: rows 4, 4, 7 give [4, 7].
                        if (l_liste_invoice_id.Contains(l_invoice_id) == false)
                        {
                            l_liste_invoice_id.Add(l_invoice_id);
                        }
                    }
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false,
                        string.Format("{0}", l_schleifenzaehler_try));
                }
                l_anzahl = 0;
                l_anzahl = l_liste_invoice_id.Count;
                // Hands out the list reference. Setting l_liste_invoice_id to null later does not
                // affect the returned list.
                l_liste_invoice_id_gesamt = l_liste_invoice_id;


                #endregion
            }

            l2001 = 0;

            // Datenbank-Verbindung schließen
            if (l_datenbank_verbindung_schliessen == true)
            {
                l_bool_bedingung = false;
                // With false, the connection is left as it is for a following call.
                l_bool_bedingung = cls_fb_code.p_f_fb_db_schliessen();
            }

            // The table is given to the dispose helper and that helper's return value is assigned
            // back before the local is cleared. The returned id list is not touched by this
            // cleanup.
            l_dt_ergebnis = cls_dispose.p_f_dispose_datatable(l_dt_ergebnis);
            l_such_kriterium = null;
            l_dt_ergebnis = null;
            l_liste_invoice_id = null;

            return l_liste_invoice_id_gesamt;
            #endregion
        }

        /// <summary>
        /// Merges one search's id list into the running result. It returns the running list
        /// unchanged when l_liste is null or tb_text is empty. An empty running list counts as no
        /// filter yet, and every id of l_liste is appended to that same list object. Otherwise it
        /// returns a new list holding the ids found in both lists, in l_liste's order. Example:
        /// running [5,7,9] with l_liste [9,7,11] gives [9,7], and running [] with [3,4] gives
        /// [3,4].
        /// </summary>
        private List<long> pr_v_invoice_id_listen_verarbeiten(List<long> l_liste_invoice_id_gesamt, List<long> l_liste, string tb_text)
        {
            cls_startwerte.p_v_default();
            List<long> l_liste_invoice_id;
            int l_schleifenzaehler = 0;

            int wy = 1;

            byte w2001 = 1;
            // This first single-pass loop only validates. A null running list, a null l_liste and
            // an empty tb_text each call the stop helper with a numbered check point, and its
            // result becomes the stop flag. The first check that leaves the flag set ends the
            // loop.
            for (; w2001 == wy; w2001++)
            {
                // Fehlerzählung
                l_schleifenzaehler++;
                if (l_liste_invoice_id_gesamt == null)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_schleifenzaehler));
                if (cls_statics.p_eigenschaften.p_stop == true)
                    break;

                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                // Fehlerzählung
                l_schleifenzaehler++;
                if (l_liste == null)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_schleifenzaehler));
                if (cls_statics.p_eigenschaften.p_stop == true)
                    break;

                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                // Fehlerzählung
                l_schleifenzaehler++;
                if (string.IsNullOrEmpty(tb_text) == true)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", l_schleifenzaehler));
                if (cls_statics.p_eigenschaften.p_stop == true)
                    break;
            }
            w2001 = 0;
            // If the stop flag is set now, wy becomes 0 and the processing loop does not run. The
            // running list, possibly null, is then returned unchanged.
            if (cls_statics.p_eigenschaften.p_stop == true) wy = 0;


            byte w1001 = 1;
            for (; w1001 == wy; w1001++)
            {
                // A null l_liste returns the running list directly from inside the processing
                // loop.
                if (l_liste == null) return l_liste_invoice_id_gesamt;
                if (string.IsNullOrEmpty(tb_text) == false)
                {
                    // An empty running list is filled in place, so the caller's own list object
                    // gains the ids of l_liste.
                    if (l_liste_invoice_id_gesamt.Count == 0)
                    {
                        foreach (long l_inv in l_liste)
                        {
                            l_liste_invoice_id_gesamt.Add(l_inv);
                        }
                    }
                    else
                    {
                        // Sammler an Rechnung-Datensätze
                        l_liste_invoice_id = null;
                        l_liste_invoice_id = new List<long>();
                        // Contains on the running list is checked for every element, so the work
                        // grows with the product of the two list lengths.
                        foreach (long l_inv in l_liste)
                        {
                            if (l_liste_invoice_id_gesamt.Contains(l_inv) == true)
                                l_liste_invoice_id.Add(l_inv);
                        }
                        // The new list replaces the running one. In this branch the caller's
                        // original list object is not changed.
                        l_liste_invoice_id_gesamt = l_liste_invoice_id;
                    }
                }
            }
            w1001 = 0;
            l_liste_invoice_id = null;
            return l_liste_invoice_id_gesamt;
        }


        /// <summary>
        /// Looks up a display name for a database column name in pr_dic_spaltennamen. Null or empty
        /// input returns null. A name that is not a key also returns null, because TryGetValue sets
        /// its out value to the default. If the lookup throws, the error is reported through
        /// cls_try.p_f_err and the empty string set before the call is returned.
        /// </summary>
        private string pr_f_spaltennamen_uebersetzung(string l_spaltennamename)
        {
            #region Deklarationen
            cls_startwerte.p_v_default();
            // String
            string l_spaltenname_fachlich = null;

            // Bool
            bool l_erfolgreich = false;

            // Integer
            int l_schleifenzaehler = 0;


            #endregion
            #region Code
            if (string.IsNullOrEmpty(l_spaltennamename) == true)
                return null;
            l_spaltenname_fachlich = string.Empty;

            try
            {
                // Fehlerzählung
                l_schleifenzaehler++;
                l_erfolgreich=false;
                l_erfolgreich = pr_dic_spaltennamen.TryGetValue(l_spaltennamename, out l_spaltenname_fachlich);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schleifenzaehler));
            }
            return l_spaltenname_fachlich;

            #endregion
        }

        /// <summary>
        /// Reads the ARCHIV record of the invoice selected in uc_dgv. It returns a
        /// cls_objekt_datei_kopieren built from the archived file's full path and the stored
        /// file_name. The result stays null when the selection is not exactly one cell, the
        /// connection cannot be opened, the query returns nothing, or the stop flag ends up set
        /// after reading the id or building the path. The connection is closed at the end only when
        /// l_datenbank_verbindung_schliessen is true.
        /// </summary>
        private cls_objekt_datei_kopieren pr_f_datei_auslesen(bool l_datenbank_verbindung_schliessen)
        {
            #region Deklarationen

            cls_startwerte.p_v_default();
            DataTable l_dt_ergebnis = null;

            string l_query = null;
            string l_datei_von = null;
            string l_datei_nach = null;
            string l_dateiname_nach = null;


            long l_invoice_id = 0;

            int l_schleifenzaehler = 0;
            int l_schleifenzaehler_try = 0;
            int l_dgv_selected_rows = 0;

            bool l_bool_bedingung = false;
            bool l_bol_konvertierung_erfolgreich = false;
            bool l_bol_dgv_seletion_pruefung = false;

            cls_objekt_datei_kopieren l_datei_kopieren = null;

            #endregion

            #region Code

            l_datei_kopieren = null;

            int ty = 1;
            int tx = 1;
            while (tx == ty) tx++;
            tx = 0;

            // Same skip as in the search: a stop flag set on entry makes ty 0, so the single-pass
            // loop below does not run.
            if (cls_statics.p_eigenschaften.p_stop == true) ty = 0;

            // Schleife für FB-Datenbankverbindung, falls die Verbindung unterbrochen ist.
            byte t3001 = 1;
            for (; t3001 == ty; t3001++)
            {
                // Auswertung, ob ein Datensatz in einem DGV markiert ist 
                l_bol_dgv_seletion_pruefung = false;
                // The selection check shows its own message when it fails, so this method just
                // ends with null.
                l_bol_dgv_seletion_pruefung = pr_f_dgv_selektion_pruefen();
                if (l_bol_dgv_seletion_pruefung == false) break;

                // ### Datenbankverbindung ###
                if (((FirebirdSql.Data.FirebirdClient.FbConnection)cls_statics.p_eigenschaften.p_fb_connection).State != ConnectionState.Open)
                {
                    // FB-Datenbank öffnen
                    l_bool_bedingung = false;
                    l_bool_bedingung = cls_fb_code.p_f_fb_db_oeffnen();

                    // Fehlerzählung
                    l_schleifenzaehler++;
                    // wenn Fehlerprüfung aktiv ist, dann neues Stop setzen
                    if (l_bool_bedingung == false)
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false,
                            string.Format("{0}", l_schleifenzaehler));

                    if (cls_statics.p_eigenschaften.p_stop == true) break;
                }

                // ### Auslese der invoice_id aus dem DGV in dem die Suchergebnisse angezeigt werden ###
                l_dgv_selected_rows = 0;
                // The row index comes from the first selected cell. The check above ensured
                // exactly one selected cell, so index 0 exists.
                l_dgv_selected_rows = uc_dgv.SelectedCells[0].RowIndex;

                try
                {
                    // Fehlerzählung
                    l_schleifenzaehler_try++;

                    l_invoice_id = 0;
                    // The first grid column holds invoice_id. A DBNull or non-numeric value
                    // throws, and the catch sets the stop flag from cls_try.p_f_err, which the
                    // check below turns into an immediate return.
                    l_invoice_id = Convert.ToInt64(uc_dgv.Rows[l_dgv_selected_rows].Cells[0].Value);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false,
                        string.Format("{0}", l_schleifenzaehler_try));
                }
                // ### Erstellung des SQl-Statements ###
                l_query = string.Empty;
                // The id is formatted into a quoted literal: id 42 gives SELECT * FROM "ARCHIV"
                // WHERE "invoice_id" = '42';
                l_query = cls_texte.p_f_format_3_parameter("SELECT * FROM \"{0}\" WHERE \"{1}\" = '{2}';", "ARCHIV", "invoice_id", l_invoice_id);

                // Fehlerzählung
                l_schleifenzaehler++;
                if (cls_statics.p_eigenschaften.p_stop == true)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false,
                        string.Format("{0}", l_schleifenzaehler));

                // Returns the still-null result at once when the stop flag remains set.
                if (cls_statics.p_eigenschaften.p_stop == true) return l_datei_kopieren;

                l_dt_ergebnis = null;
                l_dt_ergebnis = cls_fb_code.p_f_fb_db_daten_auslesen(l_query, false);


                if (cls_statics.p_eigenschaften.p_stop == true)
                    break;
                if (l_dt_ergebnis == null) break;
                if (l_dt_ergebnis.Columns.Count == 0) break;
                if (l_dt_ergebnis.Rows.Count == 0) break;

                // The grid selection is cleared only once an archive record was found. The earlier
                // exits keep it.
                uc_dgv.ClearSelection();

                // Dateiname ermitteln
                l_dateiname_nach = string.Empty;
                // Only the first result row is used. Its file_name column gives the name handed to
                // the result object, and archive_file gives the stored name inside the archive
                // folder.
                l_dateiname_nach = Convert.ToString(l_dt_ergebnis.Rows[0]["file_name"]);

                l_datei_von = string.Empty;
                try
                {
                    // Fehlerzählung
                    l_schleifenzaehler_try++;
                    l_bol_konvertierung_erfolgreich=false;

                    // The path is the corrected archive folder, a backslash and archive_file.
                    // Adding the DataRow value to a string uses its ToString, so a DBNull
                    // archive_file leaves the path ending in the backslash without throwing. The
                    // flag becomes true only if no step threw.
                    l_datei_von = l_datei_von + cls_dateisystem.p_f_ordner_namen_korrektur(cls_statics.p_eigenschaften.p_ini_archiv_ordner, pc_enum.dateisystem_modus.ordner);
                    l_datei_von = l_datei_von + @"\";
                    l_datei_von = l_datei_von + l_dt_ergebnis.Rows[0]["archive_file"];

                    l_bol_konvertierung_erfolgreich = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false,
                        string.Format("{0}", l_schleifenzaehler_try));
                }

                // Fehlerzählung
                l_schleifenzaehler++;
                if (l_bol_konvertierung_erfolgreich == false)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false,string.Format("{0}", l_schleifenzaehler));

                if (cls_statics.p_eigenschaften.p_stop == true) break;


                l_datei_nach = string.Empty;
                // The path given to the result object is the archive path built above, paired with
                // the name read from file_name.
                l_datei_nach = l_datei_von;

                l_datei_kopieren = null;
                l_datei_kopieren = new cls_objekt_datei_kopieren(l_datei_nach, l_dateiname_nach);
            }
            t3001 = 0;

            // Datenbank-Verbindung schließen
            if (l_datenbank_verbindung_schliessen == true)
            {
                l_bool_bedingung = false;
                l_bool_bedingung = cls_fb_code.p_f_fb_db_schliessen();
            }

            l_dt_ergebnis = cls_dispose.p_f_dispose_datatable(l_dt_ergebnis);
            l_dt_ergebnis = null;
            return l_datei_kopieren;
            #endregion
        }
        /// <summary>
        /// Returns true only when exactly one cell of uc_dgv is selected. For zero or several
        /// selected cells it shows an information box and returns false. The message asks the user
        /// to select an invoice when the grid has rows, and to run the search when it is empty.
        /// Example: two selected cells in a filled grid give the select-an-invoice message.
        /// </summary>
        private bool pr_f_dgv_selektion_pruefen()
        {
            // Integer
            int l_anzahl_selektionen = 0;

            // String
            string l_msg = null;

            bool l_bool_rueckgabe = false;
            // Code

            l_anzahl_selektionen = 0;
            l_anzahl_selektionen = uc_dgv.SelectedCells.Count;
            if (l_anzahl_selektionen == 1)
            {
                l_bool_rueckgabe = true;
                return l_bool_rueckgabe;
            }
            else
            {
                l_anzahl_selektionen = 0;
                l_anzahl_selektionen = uc_dgv.Rows.Count;

                l_msg = string.Empty;
                if (l_anzahl_selektionen > 0)
                {
                    l_msg = "Bitte eine Rechnung in der Liste selektieren.";
                }
                else
                {
                    l_msg = "Bitte führen Sie die Suche aus.\r\nDie Ergebnisliste ist leer.";
                }

                cls_msgbox.p_f_frm_msgbox_information_ok(l_msg, false, null, true);
                
                return l_bool_rueckgabe;

            }

        }

        /// <summary>
        /// Returns the name of the visible column shown furthest right, that is, the visible column
        /// with the highest DisplayIndex. Example: A (index 0, visible), B (index 2, hidden) and C
        /// (index 1, visible) give C. It returns an empty string when no column is visible or when
        /// a null grid set the stop flag.
        /// </summary>
        private string pr_f_name_der_letzte_sichtbare_spalte(DataGridView l_dgv)
        {
            #region Deklarationen
            cls_startwerte.p_v_default();
            DataGridViewColumn dgv_column = null;
            // String
            string l_col_name = null;
            string l_rueckgabe = null;

            // Integer
            int l_col_displayindex = 0;
            int l_anzahl_spalten = 0;
            int l_anzahl = 0;
            int l_schleifenzaehler = 0;
            int l_schleifenzaehler_pruefung = 0;

            #endregion

            #region Code
            l_rueckgabe = string.Empty;

            byte spy = 1;
            byte s1001 = 1;
            for (; s1001 == spy; s1001++)
            {
                // Fehlerzählung
                l_schleifenzaehler_pruefung++;
                // The location text passed to the stop helper is the form's ToString, joined with
                // the check counter.
                if (l_dgv == null)
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false,
                        string.Concat(this, " - ", l_schleifenzaehler_pruefung));
                if (cls_statics.p_eigenschaften.p_stop == true)
                    break;
            }
            s1001 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true) spy = 0;

            byte s2001 = 1;
            for (; s2001 == spy; s2001++)
            {
                // Alle Spalten im DGV
                // prüfen, ob die aktuelle Spalte Visible = True ist
                // Wenn ja den DisplayIndex prüfen, ob er die letzte Spalte ist
                // Schleife ist so lange aktiv, bis die letzte angezeigte Spalte ermittelt ist
                // Nachdem die Schleife durchgelaufen ist, wird der Name der letzte angezeigten Spalte im DGV ermittelt.

                l_col_name = string.Empty;
                // Starting at -1 lets a visible column with DisplayIndex 0 win when it is the only
                // visible one.
                l_col_displayindex = -1;
                try
                {
                    // Fehlerzählung
                    l_schleifenzaehler++;
                    l_anzahl_spalten = 0;
                    l_anzahl_spalten = l_dgv.Columns.Count;
                    l_anzahl = 0;
                    while (l_anzahl < l_anzahl_spalten)
                    {
                        dgv_column = null;
                        dgv_column = l_dgv.Columns[l_anzahl];

                        // Strict greater-than is enough because each column of a grid has its own
                        // DisplayIndex.
                        if (dgv_column.Visible == true && dgv_column.DisplayIndex > l_col_displayindex)
                        {
                            l_col_displayindex = dgv_column.DisplayIndex;
                            l_col_name = dgv_column.Name;
                        }
                        l_anzahl++;
                    }
                    l_anzahl = 0;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false,
                        string.Format("{0}", l_schleifenzaehler));
                }
                // Schleife brechen, wenn ein Stop aufgetaucht ist
                if (cls_statics.p_eigenschaften.p_stop == true)
                    break;

                l_rueckgabe = l_col_name;
            }
            s2001 = 0;
            dgv_column = null;
            return l_rueckgabe;
            #endregion
        }
        /// <summary>
        /// Sets a minimum width from cls_statics.p_suche_min_breite_letzte_spalte and Fill sizing
        /// on the column at the last collection index. That index follows collection order, not
        /// display order. The Fill column takes up the grid width that the other columns leave
        /// free. With no columns the index is -1, the indexer throws, and the catch reports the
        /// error.
        /// </summary>
        private void pr_v_letzte_dgv_spalte_auf_fill_setzen(DataGridView l_dgv)
        {
            // Integer
            int l_schleifenzaehler = 0;

            try
            {
                // Fehlerzählung
                l_schleifenzaehler++;
                l_dgv.Columns[(uc_dgv).Columns.Count - 1].MinimumWidth = cls_statics.p_suche_min_breite_letzte_spalte;

                l_dgv.Columns[(uc_dgv).Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_schleifenzaehler));
            }
        }
        #endregion

        /// <summary>
        /// Attaches the change handlers of the input controls. Each += adds one more delegate, so
        /// calling this twice makes every handler run twice per change; it pairs with
        /// pr_v_eingabe_elemente_events_deaktivieren. Both date pickers send TextChanged and
        /// CloseUp to the same handler, so choosing a date from the drop-down can call it twice.
        /// </summary>
        private void pr_v_eingabe_elemente_events_aktivieren()
        {
            tb_gesuchter_begriff.TextChanged += new EventHandler(pr_v_tb_tb_gesuchter_begriff_text_changed);
            tb_verkaeufer_name.TextChanged += new EventHandler(pr_v_tb_text_changed);
            tb_kaeufer_name.TextChanged += new EventHandler(pr_v_tb_text_changed);
            uc_cbo_rechnungstyp.uc_textbox.TextChanged += new EventHandler(pr_v_uc_cbo_rechnungstyp_text_changed);
            tb_waehrung_bt_5.TextChanged += new EventHandler(pr_v_tb_text_changed);

            tb_rechnungstyp_bt_3.TextChanged += new EventHandler(pr_v_tb_text_changed);
            dtp_bis.TextChanged += new EventHandler(pr_v_dtp_bis_close_up);
            dtp_bis.CloseUp += new EventHandler(pr_v_dtp_bis_close_up);

            dtp_von.TextChanged += new EventHandler(pr_v_dtp_von_close_up);
            dtp_von.CloseUp += new EventHandler(pr_v_dtp_von_close_up);

            tb_rechnung_vom_bt_2_bis.TextChanged += new EventHandler(pr_v_tb_text_changed);
            tb_rechnung_vom_bt_2_von.TextChanged += new EventHandler(pr_v_tb_text_changed);
            tb_rechnungsnr_bt_1.TextChanged += new EventHandler(pr_v_tb_text_changed);
        }

        /// <summary>
        /// -= with a new EventHandler removes the handler attached earlier, because delegates
        /// compare equal by target and method. Removing a handler that is not attached does
        /// nothing, and the order of the removals does not matter.
        /// </summary>
        private void pr_v_eingabe_elemente_events_deaktivieren()
        {
            tb_rechnungsnr_bt_1.TextChanged -= new EventHandler(pr_v_tb_text_changed);
            tb_rechnung_vom_bt_2_von.TextChanged -= new EventHandler(pr_v_tb_text_changed);
            tb_rechnung_vom_bt_2_bis.TextChanged -= new EventHandler(pr_v_tb_text_changed);

            dtp_von.CloseUp -= new EventHandler(pr_v_dtp_von_close_up);
            dtp_von.TextChanged -= new EventHandler(pr_v_dtp_von_close_up);

            dtp_bis.CloseUp -= new EventHandler(pr_v_dtp_bis_close_up);
            dtp_bis.TextChanged -= new EventHandler(pr_v_dtp_bis_close_up);

            tb_rechnungstyp_bt_3.TextChanged -= new EventHandler(pr_v_tb_text_changed);
            tb_waehrung_bt_5.TextChanged -= new EventHandler(pr_v_tb_text_changed);
            uc_cbo_rechnungstyp.uc_textbox.TextChanged -= new EventHandler(pr_v_uc_cbo_rechnungstyp_text_changed);
            tb_verkaeufer_name.TextChanged -= new EventHandler(pr_v_tb_text_changed);
            tb_kaeufer_name.TextChanged -= new EventHandler(pr_v_tb_text_changed);

            tb_gesuchter_begriff.TextChanged -= new EventHandler(pr_v_tb_tb_gesuchter_begriff_text_changed);
        }

        /// <summary>
        /// Sets every row of uc_dgv to the Height of a freshly created DataGridViewRow. Grid
        /// AutoSize and row autosizing are switched off first so that the grid does not recompute
        /// these heights. With no rows the loop does nothing.
        /// </summary>
        private void pr_v_auto_resize_rows_all_headers()
        {
            DataGridViewRow l_dgvrow;
            int int_zeilen_default_hoehe = 0;
            int l_anzahl_dgv_zeilen = 0;
            int l_anzahl = 0;

            int_zeilen_default_hoehe = 0;
            int_zeilen_default_hoehe = new DataGridViewRow().Height;
            uc_dgv.AutoSize = false;
            uc_dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

            // DG-Zeilenanzahl ermitteln, an der die Bearbeitung aufhören soll
            l_anzahl_dgv_zeilen = 0;
            l_anzahl_dgv_zeilen = uc_dgv.Rows.Count;

            l_anzahl = 0;
            while (l_anzahl < l_anzahl_dgv_zeilen)
            {
                l_dgvrow = null;
                l_dgvrow = uc_dgv.Rows[l_anzahl];
                l_dgvrow.Height = int_zeilen_default_hoehe;
                l_anzahl++;
            }
            l_anzahl = 0;

            // Schleife brechen, wenn ein Stop aufgetaucht ist
            if (cls_statics.p_eigenschaften.p_stop == true)
                return;

            l_dgvrow = null;
        }

        /// <summary>
        /// Older search variant that queries after each criterion and binds the result to uc_dgv
        /// through pr_binding_source_dgv. It selects eight INVOICE columns and joins SELLER on
        /// "INVOICE"."ID". Each query holds all criteria added so far, and each result replaces the
        /// grid's data.
        /// </summary>
        private void alt_pr_v_db_suche_v1()
        {
            #region Deklarationen

            cls_startwerte.p_v_default();
            cls_suchkriterium l_such_kriterium = null;
            DateTime l_dt_datum = default(DateTime);
            // String
            string l_query = null;
            string l_query_basis = null;
            string l_query_gesamt = null;
            string l_query_select = null;
            string l_query_spalten = null;
            string l_query_vom = null;
            string l_query_tabellen = null;
            string l_query_join = null;
            string l_query_where = null;

            string l_zeichenkette = null;
            string l_tb_text = null;
         int l_schleifenzaehler = 0;
            #endregion
            #region Code

            int gy = 1;

            // Single-pass loop with gy fixed at 1, so the body runs exactly once and the steps
            // after it run in every case.
            byte g1001 = 1;
            for (; g1001 == gy; g1001++)
            {
                // Meldung löschen
                lbl_meldung.Text = string.Empty;

                // string_query löschen
                l_query_gesamt = string.Empty;
                l_query_basis = string.Empty;
                l_query = string.Empty;

                // Query-String zusammenbauen
                l_query_select = string.Empty;
                l_query_spalten = string.Empty;

                l_query_tabellen = string.Empty;
                l_query_vom = string.Empty;
                l_query_join = string.Empty;
                l_query_where = string.Empty;

                // Query select
                l_query_select = "SELECT ";

                // Query dem Satz die anzuzeigenden Spalten hinzufügen
                l_query_spalten = l_query_spalten + "\"" + "INVOICE" + "\"" + "." +
                    "\"" + "invoice_id" + "\"" + ", ";
                // The column list is built piece by piece. Every column except the last is
                // followed by ", ", so the list ends without a trailing comma.
                l_query_spalten = l_query_spalten + "\"" + "INVOICE" + "\"" + "." +
                "\"" + "invoice_number" + "\"" + ", ";
                l_query_spalten = l_query_spalten + "\"" + "INVOICE" + "\"" + "." +
                    "\"" + "invoice_issue_date" + "\"" + ", ";
                l_query_spalten = l_query_spalten + "\"" + "INVOICE" + "\"" + "." +
                    "\"" + "invoice_type_code" + "\"" + ", ";
                l_query_spalten = l_query_spalten + "\"" + "INVOICE" + "\"" + "." +
                  "\"" + "invoice_currency_code" + "\"" + ", ";
                l_query_spalten = l_query_spalten + "\"" + "INVOICE" + "\"" + "." +
                  "\"" + "buyer_reference" + "\"" + ", ";
                l_query_spalten = l_query_spalten + "\"" + "INVOICE" + "\"" + "." +
              "\"" + "project_reference" + "\"" + ", ";
                l_query_spalten = l_query_spalten + "\"" + "INVOICE" + "\"" + "." +
             "\"" + "contract_reference" + "\"";

                // Query vom
                l_query_vom = " FROM ";


                // Query Tabellen  
                l_query_tabellen = "\"" + "INVOICE" + "\"";

                l_query_join = " JOIN " + "\"SELLER\"" + " ON " + "\"INVOICE\"" + "." + "\"ID\"" + " = " + "\"SELLER\"" + "." + "\"invoice_id\"";

                // Query where
                l_query_where = " WHERE ";

                // Query string gesamte Abfrage
                l_query_basis = l_query_select +
                    l_query_spalten +
                    l_query_vom +
                    l_query_tabellen +
                    l_query_join +
                    l_query_where;

                TextBox l_textbox;

                // Suchkriterien 

                // TextBox-Schleife, für die Abfrage, der in den jeweiligen TextBoxen eingegebenen Abfragekriterien 
                foreach (TextBox l_iterm in pr_liste_tb_rechnung)
                {
                    // The cast is only a second name for the same item. Empty boxes and boxes
                    // without a cls_suchkriterium Tag are skipped as in the newer search.
                    l_textbox = (TextBox)l_iterm;
                    if (string.IsNullOrEmpty(l_iterm.Text) == true)
                        continue;

                    if (l_textbox.Tag == null)
                        continue;
                    if (l_textbox.Tag.GetType() != typeof(cls_suchkriterium))
                        continue;

                    l_such_kriterium = null;
                    l_such_kriterium = (cls_suchkriterium)l_textbox.Tag;

                    l_zeichenkette = string.Empty;
                    // The default condition is a LIKE with % on both sides and doubled single
                    // quotes. It is case-sensitive and uses the column name without a table name.
                    l_zeichenkette = "%" + l_textbox.Text.Replace("'", "''") + "%";


                    // Zeichenkette, ermitteln. Sie wird später in die Query-Abfrage zu diesem in der aktuellen Schleife bearbeiteten, Feld hinzugefügt. 				
                    l_query = string.Empty;
                    l_query = cls_texte.p_f_format_2_parameter("\"{0}\" LIKE '{1}'", l_such_kriterium.p_spaltenname, l_zeichenkette);

                    // Fehlerzählung
                    l_schleifenzaehler++;
                    if (cls_statics.p_eigenschaften.p_stop == true)
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false,
                            string.Format("{0}", l_schleifenzaehler));

                    if (cls_statics.p_eigenschaften.p_stop == true) break;


                    // The from and to date boxes replace that LIKE condition with > or <. A text
                    // that does not parse as a de-DE short date ends the whole criterion loop, so
                    // no query is run for that box or for any box after it.
                    if (l_textbox == tb_rechnung_vom_bt_2_von)
                    {
                        l_tb_text = l_textbox.Text;

                        l_dt_datum = default(DateTime);
                        if (DateTime.TryParseExact(l_tb_text, "d",
                            System.Globalization.CultureInfo.CreateSpecificCulture("de-DE"), System.Globalization.DateTimeStyles.None, out l_dt_datum) == false)
                        {
                            break;
                        }

                        l_query = cls_texte.p_f_format_2_parameter(
                            "\"{0}\" > '{1}'", l_such_kriterium.p_spaltenname, l_tb_text);

                        // Fehlerzählung
                        l_schleifenzaehler++;
                        if (cls_statics.p_eigenschaften.p_stop == true)
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false,
                                string.Format("{0}", l_schleifenzaehler));

                        if (cls_statics.p_eigenschaften.p_stop == true) break;
                    }
                    else
                         if (l_textbox == tb_rechnung_vom_bt_2_bis)
                    {

                        l_tb_text = l_textbox.Text;

                        l_dt_datum = default(DateTime);
                        if (DateTime.TryParseExact(l_tb_text, "d",
                            System.Globalization.CultureInfo.CreateSpecificCulture("de-DE"), System.Globalization.DateTimeStyles.None, out l_dt_datum) == false)
                        {
                            break;
                        }

                        l_query = cls_texte.p_f_format_2_parameter(
                            "\"{0}\" < '{1}'", l_such_kriterium.p_spaltenname, l_tb_text);

                        // Fehlerzählung
                        l_schleifenzaehler++;
                        if (cls_statics.p_eigenschaften.p_stop == true)
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false,
                                string.Format("{0}", l_schleifenzaehler));

                        if (cls_statics.p_eigenschaften.p_stop == true) break;
                    }
                    else
                         if (l_textbox == tb_rechnungstyp_bt_3)
                    {

                        // The invoice type box replaces the LIKE with an exact = match on the
                        // escaped text.
                        l_tb_text = l_textbox.Text.Replace("'", "''");

                        l_query = cls_texte.p_f_format_2_parameter(
                            "\"{0}\" = '{1}'", l_such_kriterium.p_spaltenname, l_tb_text);

                        // Fehlerzählung
                        l_schleifenzaehler++;
                        if (cls_statics.p_eigenschaften.p_stop == true)
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false,
                                string.Format("{0}", l_schleifenzaehler));

                        if (cls_statics.p_eigenschaften.p_stop == true) break;
                    }

                    // Query-String zusammentuckern
                    if (string.IsNullOrEmpty(l_query_gesamt) == true)
                        l_query_gesamt = l_query_basis + l_query + ";";
                    else l_query_gesamt = l_query_gesamt.Replace(";", " AND " + l_query + ";");

                    // Query-String zur Anzeigeabfrage
                    pr_dt_anzeige_einfach = null;
                    // The first condition gives base + condition + ";". Each later one replaces
                    // ";" with " AND condition;", so "… WHERE A;" becomes "… WHERE A AND B;". The
                    // combined query is run here again after each new criterion.
                    pr_dt_anzeige_einfach = cls_fb_code.p_f_fb_db_daten_auslesen(l_query_gesamt, true);

                    // Schleife brechen, wenn ein Stop aufgetaucht ist
                    if (cls_statics.p_eigenschaften.p_stop == true)
                        break;

                    if (pr_dt_anzeige_einfach == null)
                        break;
                    if (pr_dt_anzeige_einfach.Columns.Count == 0)
                        break;
                    if (pr_dt_anzeige_einfach.Rows.Count == 0)
                        break;

                    // Two empty rows are inserted at the top of each result before it is bound.
                    pr_dt_anzeige_einfach.Rows.InsertAt(pr_dt_anzeige_einfach.NewRow(), 0);
                    pr_dt_anzeige_einfach.Rows.InsertAt(pr_dt_anzeige_einfach.NewRow(), 0);

                    // The binding source is created on first use and set as the grid's DataSource
                    // only when the grid has none.
                    if (pr_binding_source_dgv == null)
                        pr_binding_source_dgv = new BindingSource();
                    if ((uc_dgv).DataSource == null)
                        (uc_dgv).DataSource = pr_binding_source_dgv;

                    pr_binding_source_dgv.SuspendBinding();

                    pr_binding_source_dgv.DataSource = pr_dt_anzeige_einfach;
                    pr_binding_source_dgv.ResetBindings(true);

                    if (pr_dt_anzeige_einfach.Rows.Count == 1) break;
                }

                // When no criterion produced a query, or the result table has no rows, both
                // display tables are replaced by new empty ones. The one chosen by
                // pr_erweiterte_anzeige_aktiv is bound, which clears the grid.
                if (string.IsNullOrEmpty(l_query_gesamt) == true || pr_dt_anzeige_einfach.Rows.Count == 0)
                {

                    pr_binding_source_dgv.SuspendBinding();

                    pr_dt_anzeige_einfach = null;
                    pr_dt_anzeige_einfach = new DataTable();

                    pr_dt_anzeige_erweitert = null;
                    pr_dt_anzeige_erweitert = new DataTable();

                    if (pr_erweiterte_anzeige_aktiv == false)
                    {
                        pr_binding_source_dgv.DataSource = pr_dt_anzeige_einfach;
                    }
                    else
                    {
                        pr_binding_source_dgv.DataSource = pr_dt_anzeige_erweitert;
                    }

                    pr_binding_source_dgv.ResetBindings(true);

                    lbl_meldung.Text = string.Empty;

                }
                else
                {
                    // Letzte Spalte im dgv ermitteln
                    pr_v_letzte_dgv_spalte_auf_fill_setzen(uc_dgv);

                    (uc_dgv).AutoResizeColumns();
                    (uc_dgv).AutoResizeRows();

                    // After a non-empty result, the last column is set to fill, columns and rows
                    // are resized, and the label shows the row count of the bound table.
                    lbl_meldung.Text = pr_dt_anzeige_einfach.Rows.Count.ToString() + " Rechnung(en) gefunden.";
                }

                (uc_dgv).ClearSelection();

            }
            g1001 = 0;
            l_such_kriterium = null;
            #endregion
        }
    }

}
