/*
 * Searches a Firebird invoice database and shows the hits as one wide grid table. pr_f_db_suche_v3
 * runs one query per configured table and column and merges the matching invoice IDs. The reading
 * methods take the ID list in pr_liste_invoice_id_gesamt and query each invoice-related table for
 * those IDs. pr_f_daten_fuer_anzeige_erweitert_auslesen then lines these tables up side by side,
 * one row per invoice, and pr_v_tabelle_anzeigen binds the result to the grid. All methods share
 * the connection and the p_stop flag in cls_statics.p_eigenschaften: once p_stop is set, later
 * steps skip their work and return null, so the ID list must be filled before any read.
 */
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;


namespace ns_er_viewer
{
    /// <summary>
    /// Formular zur besonderen Zugferd-/Xrechnung-Elektronische-Rechnung-Suche in<br />
    /// a) Standard_XML-Dateien<br />
    /// b) PDF-Dateien<br />
    /// mit zusätzlicher Datenbank<br />
    /// 1.  Rechnungen einlesen und in die Datenbank speichern, bzw. nachschauen, ob schon drin<br />
    /// 2.  in der Datenbank suchen<br />
    /// </summary>
    public partial class frm_suche_02 : Form
    {

        #region methoden

        #region datenbank

        /// <summary>
        /// kommt von: pr_f_daten_anzeigen_v1()
        /// </summary>
        /// <param name="l_datenbank_verbindung_schliessen"></param>
        /// <returns></returns>
        private DataTable pr_f_daten_fuer_anzeige_erweitert_auslesen(bool l_datenbank_verbindung_schliessen)
        {
            // Builds the wide result table. It reads the invoice table and seven related tables
            // for every ID in pr_liste_invoice_id_gesamt, then emits one row per ID whose columns
            // are the tables' columns laid end to end. It returns a copy of that table, or null
            // when p_stop is already set, the connection cannot be opened, or the invoice query
            // yields nothing. All eight helper reads are told not to close the connection, so they
            // share one open connection; it is closed at the end only when
            // l_datenbank_verbindung_schliessen is true.
            cls_startwerte.p_v_default();

            #region variablen

            // The table being assembled. It is disposed before returning, and only its copy,
            // dt_copy, leaves the method.
            DataTable dt_A_anzeige_erweitert = null;

            // Holds the cell values of the output row being built: one entry per column of
            // dt_A_anzeige_erweitert, in the same order of table first, then column.
            List<object> liste_suchergebnis = null;

            Int64 invoice_id = 0;

            string dt_table_name = null;
            string dt_column_name = null;
            string spaltenname = null;

            int anzahl_rows = 0;

            bool b_rc_000 = false;
            // Becomes true only after Rows.Add has accepted the row; it stays false when the
            // values cannot be stored in the columns.
            bool b_row_kompletter_vergleich = false;
            // Set once the first row matching the current ID has been copied, so later rows for
            // the same ID in that table are ignored.
            bool b_row_invoice_id_bereits_vorhanden = false;
            // Tells whether the current table had any row for the ID; when it is false, the
            // table's columns are filled with DBNull instead.
            bool b_while_row_gefunden = false;

            int j = 0;
            int anzahl_spalten = 0;
            int spalte_start = 0;

            // Counts the cells copied from the current source row. Only its value 0, meaning the
            // first cell, is tested, to skip invoice_id for tables other than Rechnung.
            int tmp = 0;

            DataTable dt_copy = null;

            int pr_try_position = 0;
            int pr_error_position = 0;

            // z1, f1 and s1 drive the single-pass blocks below, which let break jump straight to
            // the cleanup at the end.
            byte z1 = 0;
            byte f1 = 0;
            byte s1 = 0;

            #endregion // variablen


            dt_copy = null;
            z1 = 1;
            f1 = 1;
            // Runs exactly once, because f1 drops to 0 inside and the condition fails on the
            // second test. This method checks no parameters, so the body does nothing else.
            while (f1 == z1)
            {
                f1 = 0;
            }
            f1 = 0;

            // A stop raised earlier by any other step switches the main block off entirely, and
            // dt_copy stays null.
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                z1 = 0;
            }

            // Executes at most once: s1 starts at 1 and becomes 0 after the pass, and when z1 is 0
            // the body does not run at all. Every break inside skips directly to the optional
            // connection close and the disposal of the work table.
            for (s1 = 1; s1 == z1; s1--)
            {
                //##############################################################################
                //##############################################################################
                //##############################################################################
                // Verbindung herstellen
                if (((FirebirdSql.Data.FirebirdClient.FbConnection)cls_statics.p_eigenschaften.p_fb_connection).State != ConnectionState.Open)
                {
                    b_rc_000 = false;
                    // Opens the shared connection only when it is not already open. A failed open
                    // raises a stop, and the read is abandoned.
                    b_rc_000 = cls_fb_code.p_f_fb_db_oeffnen();

                    pr_error_position++;

                    if (b_rc_000 == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                            true,
                            true,
                            false,
                            string.Format("{0}", pr_error_position));
                    }

                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }
                //##############################################################################
                //##############################################################################
                //##############################################################################


                pr_liste_dt_suchergebnisse = null;
                // The order of this list decides the column order of the result: invoice first,
                // then seller, seller address, buyer, buyer address, lines, line details and
                // notes.
                pr_liste_dt_suchergebnisse = new List<DataTable>();

                #region 1. Rechnung

                pr_dt_rechnung = null;
                // The invoice read is mandatory. Its column set comes from the DataTable overload
                // of pr_f_daten_auslesen, which joins SELLER and BUYER for this display table
                // only. A null result raises a stop.
                pr_dt_rechnung = pr_f_daten_auslesen(
                    pr_dt_anzeige_spalten_rechnung,
                    "INVOICE",
                    false);

                pr_error_position++;

                if (pr_dt_rechnung == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        string.Format("{0}", pr_error_position));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                #region 1.1.

                try
                {
                    pr_try_position++;

                    // The TableName set here becomes the header prefix of every column from this
                    // table. The value "Rechnung" is also tested further down to keep this table's
                    // invoice_id column and its first cell.
                    pr_dt_rechnung.TableName = "Rechnung";
                }
                catch (Exception f)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                        f,
                        false,
                        true,
                        false,
                        string.Format("{0}", pr_try_position));
                }

                #endregion // 1.1.


                // The invoice table is always first in the list, so its invoice_id becomes the
                // first column of the result.
                pr_liste_dt_suchergebnisse.Add(pr_dt_rechnung);

                anzahl_rows = 0;
                anzahl_rows = pr_dt_rechnung.Rows.Count;

                // No invoice rows means no result: breaking here returns null rather than an empty
                // table.
                if (anzahl_rows == 0)
                {
                    break;
                }

                #endregion // 1. Rechnung


                #region 2.

                #region 2.1

                pr_dt_verkaeufer = null;
                // Unlike the invoice, each related table is optional. A null result, which
                // includes a query with no rows for the found IDs, is left out of the list and
                // contributes no columns at all.
                pr_dt_verkaeufer = pr_f_daten_auslesen(
                    pr_dt_anzeige_spalten_verkaeufer,
                    "SELLER",
                    false);

                if (pr_dt_verkaeufer != null)
                {
                    #region 2.1.1.

                    try
                    {
                        pr_try_position++;

                        pr_dt_verkaeufer.TableName = "Verkäufer";
                    }
                    catch (Exception f)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                            f,
                            false,
                            true,
                            false,
                            string.Format("{0}", pr_try_position));
                    }

                    #endregion // 2.1.1.


                    pr_liste_dt_suchergebnisse.Add(pr_dt_verkaeufer);
                }

                #endregion // 2.1


                #region 2.2

                // Same pattern as the seller: the table is added only when the read returns rows,
                // and its display name becomes its header prefix.
                pr_dt_verkaeufer_adresse = null;
                pr_dt_verkaeufer_adresse = pr_f_daten_auslesen(
                    pr_dt_anzeige_spalten_verkaeufer_adresse,
                    "SELLER_POSTAL_ADDRESS",
                    false);

                if (pr_dt_verkaeufer_adresse != null)
                {
                    #region 2.2.1.

                    try
                    {
                        pr_try_position++;

                        pr_dt_verkaeufer_adresse.TableName = "Verkäufer Adresse";
                    }
                    catch (Exception f)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                            f,
                            false,
                            true,
                            false,
                            string.Format("{0}", pr_try_position));
                    }

                    #endregion // 2.2.1.


                    pr_liste_dt_suchergebnisse.Add(pr_dt_verkaeufer_adresse);
                }

                #endregion // 2.2


                #region 2.3

                pr_dt_kaeufer = null;
                // Buyer data is read on its own, although the invoice query also joins BUYER; the
                // two give separate column groups in the result.
                pr_dt_kaeufer = pr_f_daten_auslesen(
                    pr_dt_anzeige_spalten_kaeufer,
                    "BUYER",
                    false);

                if (pr_dt_kaeufer != null)
                {
                    #region 2.3.1.

                    try
                    {
                        pr_try_position++;

                        pr_dt_kaeufer.TableName = "Käufer";
                    }
                    catch (Exception f)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                            f,
                            false,
                            true,
                            false,
                            string.Format("{0}", pr_try_position));
                    }

                    #endregion // 2.3.1.


                    pr_liste_dt_suchergebnisse.Add(pr_dt_kaeufer);
                }

                #endregion // 2.3


                #region 2.4

                pr_dt_kaeufer_adresse = null;
                pr_dt_kaeufer_adresse = pr_f_daten_auslesen(
                    pr_dt_anzeige_spalten_kaeufer_adresse,
                    "BUYER_POSTAL_ADDRESS",
                    false);

                if (pr_dt_kaeufer_adresse != null)
                {
                    #region 2.4.1.

                    try
                    {
                        pr_try_position++;

                        pr_dt_kaeufer_adresse.TableName = "Käufer Adresse";
                    }
                    catch (Exception f)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                            f,
                            false,
                            true,
                            false,
                            string.Format("{0}", pr_try_position));
                    }

                    #endregion // 2.4.1.


                    pr_liste_dt_suchergebnisse.Add(pr_dt_kaeufer_adresse);
                }

                #endregion // 2.4


                #region 2.5

                pr_dt_positionen = null;
                // INVOICE_LINE can hold several rows per invoice. The row assembly below takes
                // only the first row for each ID, in the order the query returned them, so at most
                // one line per invoice appears.
                pr_dt_positionen = pr_f_daten_auslesen(
                    pr_dt_anzeige_spalten_positionen,
                    "INVOICE_LINE",
                    false);

                if (pr_dt_positionen != null)
                {
                    #region 2.5.1.

                    try
                    {
                        pr_try_position++;

                        pr_dt_positionen.TableName = "Positionen";
                    }
                    catch (Exception f)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                            f,
                            false,
                            true,
                            false,
                            string.Format("{0}", pr_try_position));
                    }

                    #endregion // 2.5.1.


                    pr_liste_dt_suchergebnisse.Add(pr_dt_positionen);
                }

                #endregion // 2.5


                #region 2.6

                pr_dt_positionen_information = null;
                // Line details and notes follow the same optional pattern. When such a table is
                // missing, every later column shifts left, because columns are appended only for
                // tables in the list.
                pr_dt_positionen_information = pr_f_daten_auslesen(
                    pr_dt_anzeige_spalten_positionen_information,
                    "INVOICE_LINE_ITEM_INFORMATION",
                    false);

                if (pr_dt_positionen_information != null)
                {
                    #region 2.6.1.

                    try
                    {
                        pr_try_position++;

                        pr_dt_positionen_information.TableName = "Positionen Details";
                    }
                    catch (Exception f)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                            f,
                            false,
                            true,
                            false,
                            string.Format("{0}", pr_try_position));
                    }

                    #endregion // 2.6.1.


                    pr_liste_dt_suchergebnisse.Add(pr_dt_positionen_information);
                }

                #endregion // /2.6


                #region 2.7

                pr_dt_notiz = null;
                pr_dt_notiz = pr_f_daten_auslesen(
                    pr_dt_anzeige_spalten_notiz,
                    "INVOICE_NOTE",
                    false);

                if (pr_dt_notiz != null)
                {
                    #region 2.7.1.

                    try
                    {
                        pr_try_position++;

                        pr_dt_notiz.TableName = "Notizen";
                    }
                    catch (Exception f)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                            f,
                            false,
                            true,
                            false,
                            string.Format("{0}", pr_try_position));
                    }

                    #endregion // 2.7.1.


                    pr_liste_dt_suchergebnisse.Add(pr_dt_notiz);
                }

                #endregion // 2.7

                #endregion // 2.


                dt_A_anzeige_erweitert = null;
                // A new empty table is created on each call; its columns are derived from the
                // tables in pr_liste_dt_suchergebnisse, not from any fixed layout.
                dt_A_anzeige_erweitert = new DataTable();


                #region 3. spalten in hintereinander setzen

                #region 3.1.

                try
                {
                    pr_try_position++;

                    // Headers are the table's display name, a line break, and the text returned by
                    // pr_f_spaltennamen_uebersetzung for the column. The table prefix keeps equal
                    // column names from different tables apart. A duplicate header still makes
                    // Columns.Add throw, and the catch below turns that into a stop.
                    foreach (DataTable dt_result in pr_liste_dt_suchergebnisse)
                    {
                        #region table_name setzen

                        dt_table_name = string.Empty;
                        dt_table_name = dt_result.TableName;

                        #endregion // table_name setzen

                        #region datatale.columns

                        foreach (DataColumn dc in dt_result.Columns)
                        {
                            #region 

                            dt_column_name = string.Empty;
                            dt_column_name = dc.ColumnName;

                            // Skipping by name here must match skipping by position in the row
                            // loop, where cell 0 is dropped. Every table other than Rechnung
                            // therefore needs invoice_id as its first column, or headers and
                            // values shift against each other.
                            if (dt_column_name == "invoice_id")
                            {
                                if (dt_table_name != "Rechnung")
                                {
                                    continue;
                                }
                            }

                            spaltenname = null;
                            spaltenname = dt_table_name + Environment.NewLine + pr_f_spaltennamen_uebersetzung(dt_column_name);

                            #endregion

                            // Columns ending in "_date" are typed DateTime so they hold date
                            // values. All other columns keep the default string type of
                            // DataColumn.
                            if (dt_column_name.EndsWith("_date"))
                            {
                                dt_A_anzeige_erweitert.Columns.Add(spaltenname).DataType = typeof(DateTime);
                            }
                            else
                            {
                                dt_A_anzeige_erweitert.Columns.Add(spaltenname);
                            }
                        }

                        #endregion // datatale.columns
                    }
                }
                catch (Exception f)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                        f,
                        false,
                        true,
                        false,
                        string.Format("{0}", pr_try_position));
                }

                #endregion // 3.1.

                #endregion // 3. spalten in hintereinander setzen


                #region 4. zeilen in hintereinader setzen

                #region 4.1.

                try
                {
                    pr_try_position++;


                    // One output row per ID, in the order of pr_liste_invoice_id_gesamt. This
                    // holds even for an ID with no invoice row: such an ID gives a row whose
                    // invoice columns are DBNull.
                    foreach (Int64 invoice_id_foreach in pr_liste_invoice_id_gesamt)
                    {
                        liste_suchergebnis = null;
                        liste_suchergebnis = new List<object>();


                        #region wird dann rausgeschrieben

                        // For each table in list order, this appends either the cells of the first
                        // row whose column 0 equals the ID, or a run of DBNull of the same width.
                        // This keeps each table's values under its own headers.
                        foreach (DataTable dt_result in pr_liste_dt_suchergebnisse)
                        {
                            #region start

                            dt_table_name = string.Empty;
                            dt_table_name = dt_result.TableName;

                            tmp = 0;

                            b_row_invoice_id_bereits_vorhanden = false;
                            b_while_row_gefunden = false;

                            #endregion // start


                            #region 5. zeilen durchsuchen nach invoice_id

                            // A linear scan for each ID and each table: n IDs and r rows cost up
                            // to n times r comparisons for every table.
                            foreach (DataRow dr in dt_result.Rows)
                            {
                                #region 

                                if (b_row_invoice_id_bereits_vorhanden == true)
                                {
                                    break;
                                }

                                invoice_id = 0;
                                // Column 0 of every source table is read as the invoice ID.
                                // Convert.ToInt64 throws on DBNull or non-numeric values; the
                                // outer catch turns that into a stop and ends the whole row loop.
                                invoice_id = Convert.ToInt64(dr[0]);

                                if (invoice_id == invoice_id_foreach)
                                {
                                    b_while_row_gefunden = true;

                                    #region for each zelle in zeile

                                    foreach (object zelle in dr.ItemArray)
                                    {
                                        #region nur von Datatable "INVOICE" bei den Sachen, die es 1x gibt die 1. Zeile verwenden

                                        // For tables other than Rechnung, the first cell,
                                        // invoice_id, is skipped to mirror the header loop. tmp
                                        // still counts up, so only that one cell is dropped.
                                        // Example: a Verkäufer row (7, "A", "B") adds "A" and "B".
                                        if (tmp == 0)
                                        {
                                            if (dt_table_name != "Rechnung")
                                            {
                                                tmp++;
                                                continue;
                                            }
                                        }

                                        #endregion // nur von Datatable "INVOICE" bei den Sachen, die es 1x gibt die 1. Zeile verwenden


                                        liste_suchergebnis.Add(zelle);

                                        tmp++;
                                    }

                                    #endregion // for each zelle in zeile

                                    // Only the first matching row is used. Further rows with the
                                    // same ID in this table are ignored.
                                    b_row_invoice_id_bereits_vorhanden = true;
                                    break;
                                }

                                #endregion // If End
                            }

                            #endregion // 5. zeilen durchsuchen nach invoice_id


                            #region Die leeren Zellen

                            if (b_while_row_gefunden == false)
                            {
                                #region Alle Zellen sind leer, da diese Zeile fehlt

                                // The padding width equals the number of headers this table
                                // produced: all columns for Rechnung, and all but invoice_id for
                                // the others. Example: a notes table with 3 columns and no row for
                                // this ID adds 2 DBNull values.
                                spalte_start = 0;
                                if (dt_table_name == "Rechnung")
                                {
                                    spalte_start = 0;
                                }
                                else
                                {
                                    spalte_start = 1;
                                }

                                // Counted from the source table itself, so the padding follows
                                // whatever columns the query returned.
                                anzahl_spalten = dt_result.Columns.Count;

                                for (j = spalte_start; j < anzahl_spalten; j++)
                                {
                                    liste_suchergebnis.Add(DBNull.Value);
                                }

                                j = 0;

                                #endregion // Alle Zellen sind leer, da diese Zeile fehlt
                            }

                            #endregion // /Die leeren Zellen
                        }

                        #endregion // wird dann rausgeschrieben


                        #region 4.1.1.

                        try
                        {
                            pr_try_position++;

                            b_row_kompletter_vergleich = false;
                            // Rows.Add puts the values into the columns in order. More values than
                            // columns, or a value that cannot be stored in its column's type such
                            // as a DateTime column, throws and leaves b_row_kompletter_vergleich
                            // false.
                            dt_A_anzeige_erweitert.Rows.Add(liste_suchergebnis.ToArray());
                            b_row_kompletter_vergleich = true;
                        }
                        catch (Exception f)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                                f,
                                false,
                                true,
                                false,
                                string.Format("{0}", pr_try_position));
                        }

                        #endregion // 4.1.1.


                        // A rejected row is reported with its own error position, separate from
                        // the exception report above.
                        pr_error_position++;
                        if (b_row_kompletter_vergleich == false)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                                true,
                                true,
                                false,
                                string.Format("{0}", pr_error_position));
                        }

                        #region

                        // A stop from a rejected row ends the loop. Rows already added are still
                        // copied and returned below.
                        if (cls_statics.p_eigenschaften.p_stop == true)
                        {
                            break;
                        }

                        #endregion // 
                    }
                }
                catch (Exception f)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                        f,
                        false,
                        true,
                        false,
                        string.Format("{0}", pr_try_position));
                }

                #endregion // 4.1.


                #endregion // 4. zeilen in hintereinader setzen


                // The copy is what the caller receives. The original is disposed below, so the
                // caller never holds the disposed table.
                dt_copy = dt_A_anzeige_erweitert.Copy();
            }

            s1 = 0;


            // Closing is the caller's choice, so several reads in a row can reuse one connection.
            if (l_datenbank_verbindung_schliessen == true)
            {
                b_rc_000 = false;
                b_rc_000 = cls_fb_code.p_f_fb_db_schliessen();
            }


            // Runs on every path out of the main block, including the early breaks.
            dt_A_anzeige_erweitert = cls_dispose.p_f_dispose_datatable(dt_A_anzeige_erweitert);
            dt_A_anzeige_erweitert = null;

            return dt_copy;
        }

        #endregion // datenbank


        #region tabelle.anzeigen

        private void pr_v_tabelle_anzeigen(DataTable l_tabelle)
        {
            #region variablen

            // Binds l_tabelle to the grid uc_dgv through the reusable pr_binding_source_dgv. A
            // null or row-less table is replaced by a new empty DataTable, so the grid stays bound
            // but shows nothing, and the message label is cleared. Otherwise the table is shown,
            // the last column fills the remaining width, the rows are resized and the label
            // reports the row count.
            int anzahl_zeilen = 0;

            int pr_error_position = 0;

            #endregion // variablen


            #region datagridview2

            // The binding source is created on first use and then kept. The grid is pointed at it
            // once, and later calls only swap its DataSource.
            if (pr_binding_source_dgv == null)
            {
                pr_binding_source_dgv = new BindingSource();
            }

            if (uc_dgv.DataSource == null)
            {
                #region datatsource = binding_source_dgv

                try
                {
                    pr_error_position++;

                    uc_dgv.DataSource = pr_binding_source_dgv;
                }
                catch (Exception f)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                        f,
                        false,
                        true,
                        false,
                        string.Format("{0}", pr_error_position));
                }

                #endregion // datatsource = binding_source_dgv
            }

            if (l_tabelle == null)
            {
                #region tabelle = null


                #region bindings damit die Anzeige bleibt

                // Binding and layout are suspended while the source changes, so the grid does not
                // redraw for the intermediate null source.
                pr_binding_source_dgv.SuspendBinding();
                uc_dgv.SuspendLayout();

                l_tabelle = null;
                l_tabelle = new DataTable();

                // Setting DataSource to null first drops the old table's columns before the empty
                // one is attached. ResetBindings(true) then tells the grid that the schema
                // changed, not just the values.
                pr_binding_source_dgv.DataSource = null;
                pr_binding_source_dgv.DataSource = l_tabelle;

                uc_dgv.ResumeLayout();
                pr_binding_source_dgv.ResetBindings(true);

                #endregion // bindings damit die Anzeige bleibt
                #endregion  // tabelle = null

                lbl_meldung.Text = string.Empty;
            }
            else
            {
                anzahl_zeilen = 0;
                anzahl_zeilen = l_tabelle.Rows.Count;
                // A table with columns but no rows is treated like null: the grid gets a
                // column-less empty table, and the old headers disappear.
                if (l_tabelle.Rows.Count == 0)
                {
                    #region tabelle leer


                    #region bindings damit die Anzeige bleibt

                    pr_binding_source_dgv.SuspendBinding();
                    uc_dgv.SuspendLayout();

                    l_tabelle = null;
                    l_tabelle = new DataTable();

                    pr_binding_source_dgv.DataSource = null;
                    pr_binding_source_dgv.DataSource = l_tabelle;

                    uc_dgv.ResumeLayout();
                    pr_binding_source_dgv.ResetBindings(true);

                    #endregion // bindings damit die Anzeige bleibt
                    #endregion  // tabelle leer

                    lbl_meldung.Text = string.Empty;
                }
                else
                {
                    #region gesuch, Suchergebnis anzeigen

                    #region 1. suspend binding

                    // Suspending binding first and layout second, then resuming layout near the
                    // end, keeps the grid from repainting for each step of the rebind.
                    pr_binding_source_dgv.SuspendBinding();

                    #endregion // 1. suspend binding


                    #region 2. suspend layout

                    uc_dgv.SuspendLayout();

                    #endregion // 2. suspend layout


                    #region autosizecolumnsmode none

                    try
                    {
                        pr_error_position++;

                        // Automatic column and row sizing and text wrapping are off during the
                        // bind, so the grid does not measure cells while columns are being
                        // created. Wrapping is turned back on once the new source is attached.
                        uc_dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                        uc_dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                        uc_dgv.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
                    }
                    catch (Exception f)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                            f,
                            false,
                            true,
                            false,
                            string.Format("{0}", pr_error_position));
                    }

                    #endregion // autosizecolumnsmode none


                    #region 3. zur Anzeige das DataTable holen und auf DataGridView darstellen (anzeigen)

                    uc_dgv.EnableHeadersVisualStyles = false;

                    pr_binding_source_dgv.DataSource = null;
                    // Reset to null first, as in the empty case, so a table with a different
                    // column set replaces the old columns instead of merging with them.
                    pr_binding_source_dgv.DataSource = l_tabelle;

                    try
                    {
                        pr_error_position++;

                        uc_dgv.EnableHeadersVisualStyles = true;
                        uc_dgv.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    }
                    catch (Exception f)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                            f,
                            false,
                            true,
                            false,
                            string.Format("{0}", pr_error_position));
                    }


                    // true signals a schema change, so the grid rebuilds its columns from the new
                    // table.
                    pr_binding_source_dgv.ResetBindings(true);


                    #region letzte spalte auf fill setzen

                    // Runs after the rebind, because only then do the grid's columns belong to the
                    // new table.
                    pr_v_letzte_dgv_spalte_auf_fill_setzen(uc_dgv);

                    #endregion // letzte spalte auf fill setzen


                    // Row heights are adjusted after wrapping is back on, so the two-line headers
                    // and wrapped cell text can be measured.
                    pr_v_auto_resize_rows_all_headers();

                    #endregion // 3. zur Anzeige das DataTable holen und auf DataGridView darstellen (anzeigen)


                    #region 9. resume layout

                    uc_dgv.ResumeLayout();

                    #endregion // 9. resume layout


                    // For a table from pr_f_daten_fuer_anzeige_erweitert_auslesen, each row is one
                    // invoice, so this count is the number of invoices found.
                    lbl_meldung.Text = l_tabelle.Rows.Count + " Rechnung(en) gefunden.";

                    #endregion // gesuch, Suchergebnis anzeigen
                }


                #region clearselection

                // Leaves no cell selected after the refresh. It is reached only when l_tabelle was
                // not null.
                uc_dgv.ClearSelection();

                #endregion // clearselection
            }

            #endregion // datagridview2
        }

        #endregion // tabelle.anzeigen

        #region Ersatz aus ZugferdClass-Lib

        /// <param name="l_liste_spaltennamen"></param>
        /// <param name="l_tabellenname"></param>
        /// <param name="l_datenbank_verbindung_schliessen"></param>
        /// <returns></returns>
        private DataTable pr_f_daten_auslesen(
            List<string> l_liste_spaltennamen,
            string l_tabellenname,
            bool l_datenbank_verbindung_schliessen)
        {
            // Builds and runs SELECT "T"."c1", ... FROM "T" WHERE "T"."invoice_id" IN (ids); from
            // table l_tabellenname, the names in l_liste_spaltennamen and every ID in
            // pr_liste_invoice_id_gesamt. Example: columns invoice_id and name, table SELLER and
            // IDs 3 and 7 give SELECT "SELLER"."invoice_id", "SELLER"."name" FROM "SELLER" WHERE
            // "SELLER"."invoice_id" IN (3, 7);. It returns a copy of the result, or null on a
            // stop, no IDs, no columns or no rows.
            cls_startwerte.p_v_default();

            #region variablen

            DataTable dt_A = null;

            string spaltenname = null;
            string sql = null;
            string sql_select_a = null;
            string sql_select_b = null;
            string sql_from_a = null;
            string sql_from_b = null;
            string sql_where_a = null;
            string sql_where_b = null;

            int anzahl = 0;

            bool b_rueckgabe = false;

            DataTable pr_copy = null;

            int pr_error_position = 0;
            byte z1 = 0;
            byte f1 = 0;
            byte s1 = 0;

            #endregion // variablen


            pr_copy = null;
            z1 = 1;
            f1 = 1;
            // Parameter checks run in a block that executes once, so break can end them at the
            // first failure. A null column list or an empty table name raises a stop, which then
            // switches the main block off.
            while (f1 == z1)
            {
                f1 = 0;

                pr_error_position++;
                if (l_liste_spaltennamen == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        string.Format("{0}", pr_error_position));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                pr_error_position++;
                if (string.IsNullOrEmpty(l_tabellenname) == true)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        string.Format("{0}", pr_error_position));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            f1 = 0;

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                z1 = 0;
            }

            for (s1 = 1; s1 == z1; s1--)
            {
                //##############################################################################
                //##############################################################################
                //##############################################################################
                // Verbindung herstellen
                if (((FirebirdSql.Data.FirebirdClient.FbConnection)cls_statics.p_eigenschaften.p_fb_connection).State != ConnectionState.Open)
                {
                    b_rueckgabe = false;
                    b_rueckgabe = cls_fb_code.p_f_fb_db_oeffnen();

                    pr_error_position++;

                    if (b_rueckgabe == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                            true,
                            true,
                            false,
                            string.Format("{0}", pr_error_position));
                    }

                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }
                //##############################################################################
                //##############################################################################
                //##############################################################################
                if (pr_liste_invoice_id_gesamt == null)
                {
                    // Without IDs there is no IN list to build, so the method returns null instead
                    // of querying an unfiltered table.
                    break;
                }

                anzahl = 0;
                anzahl = pr_liste_invoice_id_gesamt.Count;

                if (anzahl == 0)
                {
                    break;
                }

                anzahl = 0;
                anzahl = l_liste_spaltennamen.Count;

                if (anzahl == 0)
                {
                    // An empty column list would leave nothing to select, so this also returns
                    // null.
                    break;
                }

                sql_select_a = string.Empty;
                sql_select_a = "SELECT ";


                #region Ergänzung um "JOIN" wegen mehrmaligen vorkommen des Wortes "invoice_id"

                sql_select_b = string.Empty;
                foreach (string spalte in l_liste_spaltennamen)
                {
                    spaltenname = string.Empty;
                    spaltenname = spalte;

                    // Each name is wrapped in double quotes, which makes Firebird treat it as a
                    // case-sensitive quoted identifier, and is qualified with the table name.
                    sql_select_b = sql_select_b + ", " + ("\"" + l_tabellenname + "\".\"" + spaltenname + "\"");
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                // Every entry was prefixed with ", ", so removing the first two characters drops
                // the leading separator. The list is known to be non-empty at this point.
                sql_select_b = sql_select_b.Substring(2);

                sql_from_a = string.Empty;
                sql_from_a = " FROM ";

                sql_from_b = string.Empty;
                sql_from_b = "\"" + l_tabellenname + "\"";

                sql_where_a = string.Empty;
                foreach (Int64 invoice_id in pr_liste_invoice_id_gesamt)
                {
                    // IDs are written as numbers straight into the IN list: IDs 3 and 7 become "3,
                    // 7" and, after the steps below, "(3, 7)".
                    sql_where_a = sql_where_a + ", " + Convert.ToString(invoice_id);
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                sql_where_a = sql_where_a.Substring(2);
                sql_where_a = "(" + sql_where_a + ")";

                if (string.IsNullOrEmpty(sql_where_a) == false)
                {
                    // The filter column is qualified with the table name. In the other overload
                    // this keeps it unambiguous when a JOIN brings several invoice_id columns into
                    // scope.
                    sql_where_b = " WHERE " + ("\"" + l_tabellenname + "\".\"" + "invoice_id" + "\"" + " IN " + sql_where_a);
                }

                sql = string.Empty;
                sql = sql + sql_select_a;
                sql = sql + sql_select_b;
                sql = sql + sql_from_a;
                sql = sql + sql_from_b;
                // Parts are joined in fixed order: SELECT list, FROM, WHERE, and a closing
                // semicolon.
                sql = sql + sql_where_b;
                sql = sql + ";";

                #endregion // Ergänzung um "JOIN" wegen mehrmaligen vorkommen des Wortes "invoice_id"


                dt_A = null;

                dt_A = cls_fb_code.p_f_fb_db_daten_auslesen(
                    sql,
                    false);


                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                // A null result, a result without columns, and a result without rows all lead to a
                // null return, so callers can only tell a failed query from an empty match through
                // p_stop.
                if (dt_A == null)
                {
                    break;
                }


                if (dt_A.Columns.Count == 0)
                {
                    break;
                }


                if (dt_A.Rows.Count == 0)
                {
                    break;
                }


                // Only this copy leaves the method; the queried table is disposed below on every
                // path.
                pr_copy = dt_A.Copy();

            }

            s1 = 0;

            if (l_datenbank_verbindung_schliessen == true)
            {
                b_rueckgabe = false;
                b_rueckgabe = cls_fb_code.p_f_fb_db_schliessen();
            }

            dt_A = cls_dispose.p_f_dispose_datatable(dt_A);
            dt_A = null;


            return pr_copy;
        }

        /// <param name="l_dt_anzeige_spalten"></param>
        /// <param name="l_tabellenname"></param>
        /// <param name="l_datenbank_verbindung_schliessen"></param>
        /// <returns></returns>
        private DataTable pr_f_daten_auslesen(
            DataTable l_dt_anzeige_spalten,
            string l_tabellenname,
            bool l_datenbank_verbindung_schliessen)
        {
            // Builds the SELECT from a column-definition table whose rows carry tabellenname,
            // spaltenname and an optional alias, so one query can take columns from several
            // tables. When the definition table is the very object pr_dt_anzeige_spalten_rechnung,
            // INVOICE is joined with SELLER and BUYER. The IN filter, the null returns and the
            // copy-then-dispose steps match the list overload.
            cls_startwerte.p_v_default();

            #region variablen

            DataTable dt_A = null;

            string spaltenname = null;
            string sql = null;
            string sql_select_a = null;
            string sql_select_b = null;
            string sql_from_a = null;
            string sql_from_b = null;
            string sql_join = null;
            string sql_where_a = null;
            string sql_where_b = null;

            int anzahl = 0;

            bool b_rueckgabe = false;

            DataTable pr_copy = null;

            int pr_error_position = 0;
            byte z1 = 0;
            byte f1 = 0;
            byte s1 = 0;

            #endregion // variablen


            pr_copy = null;
            z1 = 1;
            f1 = 1;
            while (f1 == z1)
            {
                f1 = 0;

                pr_error_position++;
                if (l_dt_anzeige_spalten == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        string.Format("{0}", pr_error_position));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                pr_error_position++;
                if (string.IsNullOrEmpty(l_tabellenname) == true)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        string.Format("{0}", pr_error_position));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            f1 = 0;

            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                z1 = 0;
            }

            for (s1 = 1; s1 == z1; s1--)
            {
                //##############################################################################
                //##############################################################################
                //##############################################################################
                // Verbindung herstellen
                if (((FirebirdSql.Data.FirebirdClient.FbConnection)cls_statics.p_eigenschaften.p_fb_connection).State != ConnectionState.Open)
                {
                    b_rueckgabe = false;
                    b_rueckgabe = cls_fb_code.p_f_fb_db_oeffnen();

                    pr_error_position++;

                    if (b_rueckgabe == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                            true,
                            true,
                            false,
                            string.Format("{0}", pr_error_position));
                    }

                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }
                //##############################################################################
                //##############################################################################
                //##############################################################################
                if (pr_liste_invoice_id_gesamt == null)
                {
                    break;
                }

                anzahl = 0;
                anzahl = pr_liste_invoice_id_gesamt.Count;

                if (anzahl == 0)
                {
                    break;
                }

                anzahl = 0;
                // Counts definition rows, which is the number of columns to select; with none, the
                // method returns null.
                anzahl = l_dt_anzeige_spalten.Rows.Count;

                if (anzahl == 0)
                {
                    break;
                }

                sql_select_a = string.Empty;
                sql_select_a = "SELECT ";


                #region Ergänzung um "JOIN" wegen mehrmaligen vorkommen des Wortes "invoice_id"

                sql_select_b = string.Empty;
                foreach (DataRow dr in l_dt_anzeige_spalten.Rows)
                {
                    spaltenname = string.Empty;
                    // Example: a row (SELLER, name, seller_name) gives "SELLER"."name" AS
                    // "seller_name", and a row with an empty alias gives only "SELLER"."name". A
                    // given alias becomes the result column's name, which the wide-table builder
                    // later translates, tests for "_date" and compares with "invoice_id".
                    spaltenname = Convert.ToString(dr["alias"]);

                    if (string.IsNullOrEmpty(Convert.ToString(dr["alias"])) == true)
                    {
                        sql_select_b = sql_select_b + ", " + ("\"" + dr["tabellenname"] + "\".\"" + dr["spaltenname"] + "\"");
                    }
                    else
                    {
                        sql_select_b = sql_select_b + ", " + ("\"" + dr["tabellenname"] + "\".\"" + dr["spaltenname"] + "\"" + " AS " + "\"" + dr["alias"] + "\"");
                    }
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                // Drops the leading ", " left by the first column entry.
                sql_select_b = sql_select_b.Substring(2);

                sql_from_a = string.Empty;
                sql_from_a = " FROM ";

                sql_from_b = string.Empty;
                sql_from_b = "\"" + l_tabellenname + "\"";

                sql_join = string.Empty;
                // This is a reference comparison: only the exact field object
                // pr_dt_anzeige_spalten_rechnung triggers the JOIN, not a table with equal
                // content. The joins are inner, so an invoice without a matching SELLER or BUYER
                // row drops out of the invoice result, and several matches repeat it.
                if (l_dt_anzeige_spalten == pr_dt_anzeige_spalten_rechnung)
                {
                    sql_join = " JOIN \"SELLER\" ON \"INVOICE\".\"invoice_id\" = \"SELLER\".\"invoice_id\" " +
                                "JOIN \"BUYER\" ON \"BUYER\".\"invoice_id\" = \"SELLER\".\"invoice_id\"";
                }

                sql_where_a = string.Empty;
                foreach (Int64 invoice_id in pr_liste_invoice_id_gesamt)
                {
                    sql_where_a = sql_where_a + ", " + Convert.ToString(invoice_id);
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                sql_where_a = sql_where_a.Substring(2);
                sql_where_a = "(" + sql_where_a + ")";

                if (string.IsNullOrEmpty(sql_where_a) == false)
                {
                    // Qualified with l_tabellenname so the filter stays unambiguous when SELLER
                    // and BUYER, each with its own invoice_id, are joined in.
                    sql_where_b = " WHERE " + ("\"" + l_tabellenname + "\".\"" + "invoice_id" + "\"" + " IN " + sql_where_a);
                }

                sql = string.Empty;
                sql = sql + sql_select_a;
                sql = sql + sql_select_b;
                sql = sql + sql_from_a;
                sql = sql + sql_from_b;
                // sql_join is empty for every definition table except the invoice one, so the
                // other tables get a plain SELECT ... FROM ... WHERE.
                sql = sql + sql_join;
                sql = sql + sql_where_b;
                sql = sql + ";";


                #endregion // Ergänzung um "JOIN" wegen mehrmaligen vorkommen des Wortes "invoice_id"


                dt_A = null;

                dt_A = cls_fb_code.p_f_fb_db_daten_auslesen(
                    sql,
                    false);


                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                if (dt_A == null)
                {
                    break;
                }


                if (dt_A.Columns.Count == 0)
                {
                    break;
                }


                if (dt_A.Rows.Count == 0)
                {
                    break;
                }


                pr_copy = dt_A.Copy();

            }

            s1 = 0;

            // As in the list overload, the connection stays open unless the caller asks to close
            // it.
            if (l_datenbank_verbindung_schliessen == true)
            {
                b_rueckgabe = false;
                b_rueckgabe = cls_fb_code.p_f_fb_db_schliessen();
            }

            dt_A = cls_dispose.p_f_dispose_datatable(dt_A);
            dt_A = null;


            return pr_copy;
        }

        #endregion // Ersatz aus ZugferdClass-Lib


        #region Ersatz aus ZugferdClass-Lib der Datenbank

        /// <summary>
        /// kommt von-Ersatz-für: ErvZUGFeRDClass.dll/ZugferdClass.cs/f_db_suche()
        /// </summary>
        /// <param name="l_dt_suchkriterien"></param>
        /// <param name="l_gesuchter_text"></param>
        /// <param name="l_datenbank_verbindung_schliessen"></param>
        /// <returns></returns>
        private List<Int64> pr_f_db_suche_v3(
            DataTable l_dt_suchkriterien,
            string l_gesuchter_text,
            bool l_datenbank_verbindung_schliessen)
        {
            // Finds the IDs of invoices whose configured fields match l_gesuchter_text. Each row
            // of l_dt_suchkriterien names a table in column 0, a column in column 1 and a kind,
            // "text" or "date", in column 2. One query runs per row, and all returned IDs are
            // merged without duplicates in first-seen order, so a match in any one field is
            // enough. It returns the list, or null when p_stop is still set after the criteria
            // loop.
            cls_startwerte.p_v_default();

            #region variablen

            DataTable dt = null;
            DateTime dt_value = default(DateTime);

            List<Int64> liste_invoice_ids = null;

            string for_tabelle = null;
            string for_spalte = null;
            string for_value = null;
            string sql_input = null;
            string gesuchter_text_sql = null;

            Int64 invoice_id = 0;

            int anzahl = 0;

            bool b_rueckgabe = false;

            bool parse_1 = false;

            List<Int64> pr_copy = null;

            int pr_try_position = 0;
            int pr_error_position = 0;
            byte z1 = 0;
            byte f1 = 0;
            byte s1 = 0;

            #endregion // variablen


            pr_copy = null;
            z1 = 1;
            f1 = 1;
            while (f1 == z1)
            {
                f1 = 0;

                #region 1.2

                pr_error_position++;
                // Without criteria there is nothing to query, so a null table raises a stop before
                // the main block.
                if (l_dt_suchkriterien == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        string.Format("{0}", pr_error_position));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                #endregion // 1.2


                #region 1.3

                pr_error_position++;
                // An empty search text also raises a stop. In any case the check at the top of the
                // main block breaks before a query, so an empty text never matches every row.
                if (string.IsNullOrEmpty(l_gesuchter_text) == true)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        false,
                        true,
                        false,
                        string.Format("{0}", pr_error_position));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                #endregion // 1.3

            }
            f1 = 0;


            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                z1 = 0;
            }

            for (s1 = 1; s1 == z1; s1--)
            {
                if (string.IsNullOrEmpty(l_gesuchter_text) == true)
                {
                    break;
                }

                // Doubling single quotes keeps the text inside the SQL string literal, because it
                // is spliced into the statement and not passed as a parameter. Example: O'Neil
                // becomes O''Neil.
                gesuchter_text_sql = l_gesuchter_text.Replace("'", "''");


                //##############################################################################
                //##############################################################################
                //##############################################################################
                // Verbindung herstellen
                if (((FirebirdSql.Data.FirebirdClient.FbConnection)cls_statics.p_eigenschaften.p_fb_connection).State != ConnectionState.Open)
                {
                    b_rueckgabe = false;
                    b_rueckgabe = cls_fb_code.p_f_fb_db_oeffnen();

                    pr_error_position++;

                    if (b_rueckgabe == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                            true,
                            true,
                            false,
                            string.Format("{0}", pr_error_position));
                    }

                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }
                //##############################################################################
                //##############################################################################
                //##############################################################################


                liste_invoice_ids = null;
                // A new list is created per search, so IDs from an earlier search never mix in.
                liste_invoice_ids = new List<Int64>();

                // Criteria columns are read by position, so l_dt_suchkriterien must hold table,
                // column and kind as its first three columns.
                foreach (DataRow dr in l_dt_suchkriterien.Rows)
                {
                    for_tabelle = string.Empty;
                    for_tabelle = Convert.ToString(dr[0]);

                    for_spalte = string.Empty;
                    for_spalte = Convert.ToString(dr[1]);

                    for_value = string.Empty;
                    for_value = Convert.ToString(dr[2]);

                    sql_input = string.Empty;

                    if (for_value == "text")
                    {
                        // With case sensitivity on, LIKE '%text%' finds the text anywhere in the
                        // value as a case-respecting match. Otherwise Firebird's CONTAINING does a
                        // case-insensitive substring match, so "abc" also finds "ABC".
                        if (pr_gross_kleinschreibung_beachten == true)
                        {
                            sql_input = cls_texte.p_f_format_4_parameter(
                                "SELECT \"{0}\" FROM \"{1}\" WHERE \"{2}\" LIKE '%{3}%';",
                                "invoice_id",
                                for_tabelle,
                                for_spalte,
                                gesuchter_text_sql);
                        }
                        else
                        {
                            sql_input = cls_texte.p_f_format_4_parameter(
                                "SELECT \"{0}\" FROM \"{1}\" WHERE \"{2}\" CONTAINING '{3}';",
                                "invoice_id",
                                for_tabelle,
                                for_spalte,
                                gesuchter_text_sql);
                        }

                    }
                    else if (for_value == "date")
                    {
                        #region

                        dt_value = default(DateTime);

                        parse_1 = false;
                        // TryParse decides whether this date column is searched at all. The
                        // SQL below compares against dt_value, written as yyyy-MM-dd.
                        parse_1 = DateTime.TryParse(l_gesuchter_text, out dt_value);
                        // A text that does not parse as a date skips only this date criterion,
                        // while text criteria still run, so a plain word search simply ignores
                        // date columns. TryParse uses the current culture, so which inputs count
                        // as dates depends on the machine's settings.
                        if (parse_1 == false)
                        {
                            continue;
                        }


                        // Compares by equality, so only values equal to that exact day match; no
                        // range or partial date is searched.
                        sql_input = cls_texte.p_f_format_4_parameter(
                            "SELECT \"{0}\" FROM \"{1}\" WHERE \"{2}\" = '{3}';",
                            "invoice_id",
                            for_tabelle,
                            for_spalte,
                            dt_value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));

                        #endregion // 
                    }


                    #region 1.1.2.

                    pr_error_position++;


                    // A stop left over from an earlier criterion's query is reported here and ends
                    // the loop before the next query runs.
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                            true,
                            true,
                            false,
                            string.Format("{0}", pr_error_position));
                    }


                    #region

                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }

                    #endregion // 

                    #endregion // 1.1.2.


                    dt = null;
                    dt = cls_fb_code.p_f_fb_db_daten_auslesen(
                        sql_input,
                        false);

                    // A failed query moves on to the next criterion. The p_stop that is still set
                    // is then caught on that next pass by the check above, or by the check after
                    // the loop.
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        #region 

                        continue;

                        #endregion // 
                    }

                    if (dt == null)
                    {
                        continue;
                    }


                    if (dt.Columns.Count == 0)
                    {
                        continue;
                    }


                    if (dt.Rows.Count == 0)
                    {
                        continue;
                    }


                    #region 1.1.5.

                    try
                    {
                        pr_try_position++;


                        // Column 0 of each hit is taken as the invoice ID. A conversion failure
                        // jumps to the catch, and the IDs of the rest of that result are not
                        // added.
                        foreach (DataRow dr_foreach in dt.Rows)
                        {
                            invoice_id = 0;
                            invoice_id = Convert.ToInt64(dr_foreach[0]);

                            // Contains keeps each ID once. The list order is the order in which
                            // IDs first appear, criterion by criterion, and it becomes the row
                            // order of the wide table.
                            if (liste_invoice_ids.Contains(invoice_id) == false)
                            {
                                liste_invoice_ids.Add(invoice_id);
                            }
                        }
                    }
                    catch (Exception q)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                            q,
                            false,
                            true,
                            false,
                            string.Format("{0}", pr_try_position));
                    }

                    #endregion // 1.1.5.


                    anzahl = 0;
                    anzahl = liste_invoice_ids.Count;

                }


                // Any stop that survived the loop discards the collected IDs, and the method
                // returns null.
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }


                // The list instance itself is returned: the local reference is cleared below, but
                // pr_copy still holds the list.
                pr_copy = liste_invoice_ids;
            }
            s1 = 0;


            // Closed only on request, so the reads that follow the search can keep using the open
            // connection.
            if (l_datenbank_verbindung_schliessen == true)
            {
                b_rueckgabe = false;
                b_rueckgabe = cls_fb_code.p_f_fb_db_schliessen();
            }

            dt = cls_dispose.p_f_dispose_datatable(dt);
            dt = null;

            liste_invoice_ids = null;


            return pr_copy;
        }


        #endregion // Ersatz aus ZugferdClass-Lib der Datenbank

        #endregion // methoden

    }
}
