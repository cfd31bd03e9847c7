/*
 * Archives one parsed electronic invoice: its data goes into a Firebird database and its XML file
 * is copied into an archive folder and a backup folder, each split by issue year. p_f_archivieren
 * runs this as a chain of single-pass loops: folder check, INVOICE row, file copies, detail rows,
 * then an ARCHIV row. Every step reports failure through the shared flag
 * cls_statics.p_eigenschaften.p_stop, and each phase runs only while it is false.
 * pr_f_datensatz_loeschen removes the INVOICE row when a file step fails, and
 * pr_f_spaltenlaenge_pruefen_und_anpassen widens a VARCHAR column before a long text is inserted.
 */
using System;
using System.Data;

using s2industries.ZUGFeRD;

namespace ns_er_viewer
{
    /// <summary>
    /// Holds only static methods and no fields; the state they read and write lives in
    /// cls_statics.p_eigenschaften, mainly the connection p_fb_connection, the stop flag p_stop,
    /// the lite switch p_lite and the two archive folder settings.
    /// </summary>
    internal class cls_fb_archivieren
    {
        /// <summary>
        /// Makes sure a VARCHAR column can hold a text of l_geforderte_laenge characters. It looks
        /// up the column's domain in RDB$RELATION_FIELDS, reads that domain's RDB$FIELD_LENGTH from
        /// RDB$FIELDS, and when the stored length is not greater than the requested one it alters
        /// the column to the requested length plus 10. Returns true when the column was already
        /// long enough or the ALTER succeeded, and false on any failed check or query. Example:
        /// requested 300 with stored 255 gives VARCHAR(310); stored 400 returns true with no
        /// change.
        /// </summary>
        private static bool pr_f_spaltenlaenge_pruefen_und_anpassen(string l_tabellenname, string l_spaltenname, int l_geforderte_laenge, bool l_datenbank_verbindung_schliessen)
        {
            #region // Vorbelegungen ...
            // Runs the shared defaults routine before any check, as every method in this class
            // does.
            cls_startwerte.p_v_default();
            #endregion

            #region // Deklaration der lokalen Variablen ...
            object l_wert = null;

            string l_sql = null;
            string l_feld_name = null;
            string l_aktuelle_laenge_S = null;

            int l_aktuelle_laenge_I32 = 0;

            bool l_erg = false;
            bool x_erg = false;

            bool x_try_parse = false;

            // Raised just before each check, so the number handed to cls_stop.p_f_err names the
            // check that failed; for example an empty l_spaltenname is the third check and is
            // reported as "3".
            int x_err_pos = 0;

            // Gate for the single-pass loops below: 1 lets a loop body run once, 0 skips it
            // entirely.
            byte x_mwi_do = 0;
            byte i = 0;
            byte ii = 0;
            #endregion

            l_erg = false;

            x_mwi_do = 1;

            // A for loop that runs at most once: with x_mwi_do at 1 the body runs with i = 1 and
            // the increment to 2 ends it. A break therefore acts as an early exit that jumps to
            // the code after the block on the first failed check.
            for (i = 1; i == x_mwi_do; i++)
            {
                #region // Prüfung der Variablen ... /// Meldung: - - -
                x_err_pos++;
                // A missing connection object stops the method here, since the work block reads
                // its State right away.
                if (cls_statics.p_eigenschaften.p_fb_connection == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                // Each check is followed by a test of the shared stop flag, so a flag already
                // raised by an earlier call also ends the checks even when the current check
                // passed.
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                x_err_pos++;
                // An empty table or column name would produce a catalog lookup that cannot match,
                // so it is rejected before any query.
                if (string.IsNullOrEmpty(l_tabellenname))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                x_err_pos++;
                if (string.IsNullOrEmpty(l_spaltenname))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                } 
                #endregion
            }

            i = 0;

            // A raised stop flag sets the gate to 0, so the work loop below does not run and the
            // method returns false.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                x_mwi_do = 0;
            }

            for (ii = 1; ii == x_mwi_do; ii++)
            {
                // Opens the shared connection only when it is not open yet; a failed open raises
                // the stop flag and ends the block.
                if (cls_statics.p_eigenschaften.p_fb_connection.State != ConnectionState.Open)
                {
                    x_erg = false;

                    x_erg = cls_fb_code.p_f_fb_db_oeffnen();

                    x_err_pos++;
                    if (x_erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                    }

                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }

                #region
                l_sql = string.Empty;
                // Finds the domain behind the column, the RDB$FIELD_SOURCE of the matching
                // RDB$RELATION_FIELDS row. Both names pass through cls_fb_code.p_f_fb_name and
                // have single quotes doubled to fit inside the SQL string literals; the doubled
                // braces of the interpolated string survive as {0} and {1} for
                // cls_texte.p_f_format_2_parameter.
                l_sql = cls_texte.p_f_format_2_parameter($@"SELECT ""RDB$FIELD_SOURCE"" FROM ""RDB$RELATION_FIELDS"" WHERE ""RDB$RELATION_NAME"" = '{{0}}' AND ""RDB$FIELD_NAME"" = '{{1}}';", cls_fb_code.p_f_fb_name(l_tabellenname).Replace("'", "''"), cls_fb_code.p_f_fb_name(l_spaltenname).Replace("'", "''"));

                // Meldung: --- || rdb$field_name ||
                x_err_pos++;
                // The stop flag is tested again after building the statement; if something raised
                // it meanwhile, the error is reported with this position and the block ends before
                // the query runs.
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_wert = null;

                // Reads a single value; null means no catalog row matched, so the table or column
                // is unknown to the database and the method stops.
                l_wert = cls_fb_code.p_f_fb_wert_auslesen(l_sql, false);

                // Meldung: --- || rdb$field_name || is null
                x_err_pos++;
                if (l_wert == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_feld_name = string.Empty;
                l_feld_name = System.Convert.ToString(l_wert);
                // Firebird keeps catalog names in fixed-width CHAR fields padded with spaces, so
                // the domain name is trimmed before it is used in the next lookup.
                l_feld_name = l_feld_name.Trim();
                #endregion

                #region
                l_sql = string.Empty;
                // Reads the declared length of that domain from RDB$FIELDS, again with single
                // quotes doubled in the name.
                l_sql = cls_texte.p_f_format_1_parameter($@"SELECT ""RDB$FIELD_LENGTH"" FROM ""RDB$FIELDS"" WHERE ""RDB$FIELD_NAME"" = '{{0}}';", l_feld_name.Replace("'", "''"));

                // Meldung: --- || rdb$field_length ||
                x_err_pos++;
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_wert = null;

                l_wert = cls_fb_code.p_f_fb_wert_auslesen(l_sql, false);

                // Meldung: --- || rdb$field_length || is null
                x_err_pos++;
                if (l_wert == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_aktuelle_laenge_I32 = 0;

                l_aktuelle_laenge_S = string.Empty;
                l_aktuelle_laenge_S = System.Convert.ToString(l_wert);
                l_aktuelle_laenge_S = l_aktuelle_laenge_S.Trim();

                x_try_parse = false;

                // The length arrives as an object; turning it into text and parsing it gives an
                // Int32 whatever numeric type the driver returned. A value that does not parse
                // stops the method.
                x_try_parse = Int32.TryParse(l_aktuelle_laenge_S, out l_aktuelle_laenge_I32);

                // Meldung: l_aktuelle_laenge_S kann nicht in einen Integer umgewandelt werden
                x_err_pos++;
                if (x_try_parse == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion

                // The test is strictly greater: a column exactly as long as the text is still
                // altered. Example: stored 300 and requested 300 lead to VARCHAR(310).
                if (l_aktuelle_laenge_I32 > l_geforderte_laenge)
                {
                    l_erg = true;

                    break;
                }
                else
                {
                    #region
                    // Adds a headroom of 10 characters. Only the local copy of the parameter
                    // changes; the caller's value stays as it was.
                    l_geforderte_laenge = l_geforderte_laenge + 10;

                    l_sql = string.Empty;
                    // Here the names are used as given inside double quotes, which Firebird treats
                    // as case-sensitive identifiers, while the catalog lookups above used the
                    // p_f_fb_name form.
                    l_sql = cls_texte.p_f_format_3_parameter($@"ALTER TABLE ""{{0}}"" ALTER COLUMN ""{{1}}"" TYPE VARCHAR({{2}});", l_tabellenname, l_spaltenname, l_geforderte_laenge);

                    // Meldung: --- || l_sql ||
                    x_err_pos++;
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                    }

                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    // Hier wird ein Versuch gemacht die Spalte innerhalb der Tabelle auf die gewünschte Textlänge anzupassen.
                    x_erg = false;

                    // Runs the ALTER through the shared write helper; a false result raises the
                    // stop flag and l_erg stays false.
                    x_erg = cls_fb_code.p_f_fb_datenbank_schreiben(l_sql, false);

                    // Meldung: x_erg
                    x_err_pos++;
                    if (x_erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                    }

                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    // Success after widening; the loop then ends because the increment moves ii
                    // past x_mwi_do.
                    l_erg = true;
                    #endregion
                }
            }

            ii = 0;

            // The connection is closed only on request, so a caller running several steps can keep
            // it open; p_f_archivieren passes false.
            if (l_datenbank_verbindung_schliessen == true)
            {
                x_erg = false;

                x_erg = cls_fb_code.p_f_fb_db_schliessen();
            }

            l_wert = null;

            // False unless the length check or the ALTER completed.
            return l_erg;
        }

        /// <summary>
        /// Deletes every row of l_tabellenname whose invoice_id equals l_invoice_id. For INVOICE
        /// itself the row's ID is matched, because its invoice_id is only set by a later UPDATE.
        /// p_f_archivieren uses it to undo the INVOICE entry when a later file step fails.
        /// </summary>
        private static bool pr_f_datensatz_loeschen(string l_tabellenname, long l_invoice_id, bool l_datenbank_verbindung_schliessen)
        {
            #region // Vorbelegungen ...
            cls_startwerte.p_v_default();
            #endregion

            #region // Deklaration der lokalen Variablen ...
            string l_sql = null;

            bool l_erg = false;
            bool x_erg = false;

            int x_err_pos = 0;

            byte x_mwi_do = 0;
            byte i = 0;
            byte ii = 0;
            #endregion

            l_erg = false;

            x_mwi_do = 1;

            // Validates the shared connection object and the table name before the DELETE is
            // built; the work block reads the connection's State without another null test.
            for (i = 1; i == x_mwi_do; i++)
            {
                #region // Prüfung der Variablen ... /// Meldung: - - -
                x_err_pos++;
                if (cls_statics.p_eigenschaften.p_fb_connection == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                x_err_pos++;
                if (string.IsNullOrEmpty(l_tabellenname))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                } 
                #endregion
            }

            i = 0;

            // A raised stop flag skips the delete entirely and the method returns false.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                x_mwi_do = 0;
            }

            for (ii = 1; ii == x_mwi_do; ii++)
            {
                // Opens the shared connection when needed; this matters because p_f_archivieren
                // calls this method after earlier steps may have closed it.
                if (cls_statics.p_eigenschaften.p_fb_connection.State != ConnectionState.Open)
                {
                    x_erg = false;

                    x_erg = cls_fb_code.p_f_fb_db_oeffnen();

                    x_err_pos++;
                    if (x_erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                    }

                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }

                cls_loggen.p_f_meldung_loggen("Datensätze aus der Datenbank löschen ...");

                // Example: ("INVOICE", 42) gives DELETE FROM "INVOICE" WHERE "ID" = 42; while
                // ("ARCHIV", 42) gives DELETE FROM "ARCHIV" WHERE "invoice_id" = 42;.
                l_sql = string.Empty;
                // The id is inserted as a bare number, so the statement relies on the filter column
                // being numeric.
                l_sql = cls_texte.p_f_format_3_parameter($@"DELETE FROM ""{{0}}"" WHERE ""{{1}}"" = {{2}};", l_tabellenname, l_tabellenname == "INVOICE" ? "ID" : "invoice_id", l_invoice_id);

                x_err_pos++;
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                x_erg = false;

                // A false result from the write helper raises the stop flag and leaves l_erg
                // false, so the success log below is written only after the statement ran.
                x_erg = cls_fb_code.p_f_fb_datenbank_schreiben(l_sql, false);

                // Meldung: x_erg
                x_err_pos++;
                if (x_erg == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                cls_loggen.p_f_meldung_loggen("Datensätze wurden aus der Datenbank gelöscht");

                l_erg = true;
            }

            ii = 0;

            // p_f_archivieren passes true here, so the connection is closed after each rollback
            // delete.
            if (l_datenbank_verbindung_schliessen == true)
            {
                x_erg = false;

                x_erg = cls_fb_code.p_f_fb_db_schliessen();
            }

            return l_erg;
        }

        /// <summary>
        /// Tells whether l_db_tabellen_alle, read through its TABLE_TYPE and TABLE_NAME columns as
        /// returned by GetSchema("Tables"), lists a base table called l_tabellenname. Rows whose
        /// TABLE_TYPE is not exactly "TABLE" are skipped, and the name must match exactly, case
        /// included. Returns false on a null table, an empty name or no match.
        /// </summary>
        private static bool alt_pr_f_tabelle_ist_vorhanden(DataTable l_db_tabellen_alle, string l_tabellenname)
        {
            #region // Vorbelegungen ...
            cls_startwerte.p_v_default();
            #endregion

            #region // Deklaration der lokalen Variablen ...
            DataRow l_db_row = null;

            string x_table_type = null;
            string x_table_name = null;

            bool l_erg = false;

            int i_cnt = 0;
            int ii_cnt = 0;

            int x_err_pos = 0;

            byte x_mwi_do = 0;
            byte i = 0;
            byte ii = 0;
            #endregion

            l_erg = false;

            x_mwi_do = 1;

            for (i = 1; i == x_mwi_do; i++)
            {
                // Prüfung der Variablen ...
                x_err_pos++;
                // A null table is rejected here because the work block reads its Rows without a
                // further check.
                if (l_db_tabellen_alle == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                x_err_pos++;
                if (string.IsNullOrEmpty(l_tabellenname))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }

            i = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                x_mwi_do = 0;
            }

            for (ii = 1; ii == x_mwi_do; ii++)
            {
                ii_cnt = 0;

                ii_cnt = l_db_tabellen_alle.Rows.Count;

                // Linear scan over all rows; the first match sets l_erg and breaks out, so a
                // duplicate entry changes nothing.
                for (i_cnt = 0; i_cnt < ii_cnt; i_cnt++)
                {
                    l_db_row = null;

                    l_db_row = l_db_tabellen_alle.Rows[i_cnt];

                    #region
                    x_table_type = string.Empty;
                    // Convert.ToString turns DBNull into an empty string, so a row without a type
                    // is skipped rather than throwing.
                    x_table_type = System.Convert.ToString(l_db_row["TABLE_TYPE"]);

                    if (x_table_type != "TABLE")
                    {
                        continue;
                    }
                    #endregion

                    #region
                    x_table_name = string.Empty;
                    // Compared with ==, so "invoice" and "INVOICE" count as different names.
                    x_table_name = System.Convert.ToString(l_db_row["TABLE_NAME"]);

                    if (x_table_name == l_tabellenname)
                    {
                        l_erg = true;

                        break;
                    }
                    #endregion
                }

                i_cnt = 0;

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }

            ii = 0;

            l_db_row = null;

            return l_erg;
        }

        /// <summary>
        /// Archives l_rechnung_02 and returns true when it was fully archived or was already
        /// stored. The work runs in seven single-pass loops, called phases 1 to 7 below, each
        /// skipped once p_stop is raised or x_mwi_do is set to 0; the latter is used for the
        /// already-archived and file-already-exists exits. The INVOICE row is written before the
        /// files are copied so that its ID can name them, and it is deleted again if a folder or
        /// copy step fails. Detail rows and the ARCHIV row come last.
        /// </summary>
        internal static bool p_f_archivieren(cls_rechnung_02 l_rechnung_02, bool l_datenbank_verbindung_schliessen)
        {
            #region // Vorbelegungen ...
            cls_startwerte.p_v_default();
            #endregion

            #region // Deklaration der lokalen Variablen ...
            cls_BG_00_INVOICE l_BG_00 = null;

            InvoiceDescriptor l_zugferd_descriptor_current = null;

            DataTable l_db_tabellen_alle = null;
            DataTable l_db_spalten_alle = null;
            DataTable l_db_daten = null;

            DataRow l_db_row = null;

            System.Text.StringBuilder l_sb_1 = null;
            System.Text.StringBuilder l_sb_2 = null;

            string l_sql = null;
            string l_db_tabelle = null;
            string l_db_spalten_alle_schema_row_column_name = null;
            string l_sb_value_S = null;

            string l_ordner = null;
            string l_ordner_archiv = null;
            string l_ordner_archiv_backup = null;

            string l_vbtn_text = null;

            string l_datei_ziel = null;
            string l_datei_ziel_backup = null;

            string l_jahr = null;

            // ID of the new INVOICE row; it stays 0 until the highest-ID lookup, which is why 0 is
            // treated as a failure there.
            long l_invoice_id = 0;

            int x_ii_cnt = 0;
            int i_cnt = 0;

            bool l_erg = false;
            bool x_erg = false;
            bool x_evt = false;

            // Separate counter for the try/catch blocks, handed to cls_try.p_f_err, so exception
            // positions and check positions are numbered independently.
            int x_err_pos_try = 0;
            int x_err_pos = 0;

            // Shared gate for all seven phase loops; setting it to 0 in one phase skips every
            // later phase without raising the stop flag.
            byte x_mwi_do = 0;

            byte i = 0;
            byte ii = 0;
            byte iii = 0;
            byte iv = 0;
            byte v = 0;
            byte vi = 0;
            byte vii = 0;
            #endregion

            l_erg = false;

            x_mwi_do = 1;

            // Phase 1: rejects a null invoice and a missing connection object before anything else
            // runs.
            for (i = 1; i == x_mwi_do; i++)
            {
                #region // Prüfung der Variablen ... /// Meldung: - - -
                x_err_pos++;
                if (l_rechnung_02 == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                x_err_pos++;
                if (cls_statics.p_eigenschaften.p_fb_connection == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                } 
                #endregion
            }

            i = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                x_mwi_do = 0;
            }

            // Phase 2: checks the folder settings, opens the connection and reads the table list.
            // The folder check comes first so that nothing is written when the archive or backup
            // folder is missing.
            for (ii = 1; ii == x_mwi_do; ii++)
            {
                x_erg = false;

                // Uses the variant of the folder check whose messages ask the user to enter a
                // valid folder in the options.
                x_erg = p_f_archiv_und_archiv_backup_ordner_pruefung_v1();

                // Meldung: x_erg
                x_err_pos++;
                if (x_erg == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                #region
                if (cls_statics.p_eigenschaften.p_fb_connection.State != ConnectionState.Open)
                {
                    x_erg = false;

                    x_erg = cls_fb_code.p_f_fb_db_oeffnen();

                    x_err_pos++;
                    if (x_erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                    }

                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }
                #endregion

                #region
                l_db_tabellen_alle = null;
                // Reads the table list through the ADO.NET schema API of the shared connection; a
                // null result stops the run.
                l_db_tabellen_alle = cls_statics.p_eigenschaften.p_fb_connection.GetSchema("Tables");

                // Meldung: l_db_tabellen_alle is null
                x_err_pos++;
                if (l_db_tabellen_alle == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion
            }

            ii = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                x_mwi_do = 0;
            }

            // Phase 3: checks that the INVOICE table is complete enough and that the invoice is
            // not archived yet.
            for (iii = 1; iii == x_mwi_do; iii++)
            {
                #region
                l_sql = string.Empty;
                // Lists the columns of INVOICE from RDB$RELATION_FIELDS, one row per column.
                l_sql = cls_texte.p_f_format_1_parameter($@"SELECT ""RDB$FIELD_NAME"" FROM ""RDB$RELATION_FIELDS"" WHERE ""RDB$RELATION_NAME"" = '{{0}}';", "INVOICE");

                // Meldung: --- || field_name ||
                x_err_pos++;
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_db_spalten_alle = null;

                l_db_spalten_alle = cls_fb_code.p_f_fb_db_daten_auslesen(l_sql, false);

                // Meldung: --- || field_name || is null
                x_err_pos++;
                if (l_db_spalten_alle == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion

                #region
                x_ii_cnt = 0;

                // The result table must have at least one column before its rows are counted.
                x_ii_cnt = l_db_spalten_alle.Columns.Count;

                // Meldung: --- || field_name || hat keinen Inhalt
                x_err_pos++;
                if (x_ii_cnt == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                x_ii_cnt = 0;

                // Fewer than six INVOICE columns, including none when the table is absent, is
                // taken as an incomplete archive schema: the user is told and the run stops.
                // Example: a missing INVOICE table yields 0 rows and ends the run here.
                x_ii_cnt = l_db_spalten_alle.Rows.Count;

                if (x_ii_cnt < 6)
                {
                    #region // Meldung ...
                    l_vbtn_text = string.Empty;
                    l_vbtn_text = l_vbtn_text + "Das Archiv (Datenbank) enthält nicht alle benötigten Tabellen und/oder Spalten." + Environment.NewLine;
                    l_vbtn_text = l_vbtn_text + "Eine Archivierung kann nicht ausgeführt werden.";

                    cls_msgbox.p_f_frm_msgbox_information_ok(l_vbtn_text, false, null, true);
                    #endregion
                }

                x_err_pos++;
                if (x_ii_cnt < 6)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion

                cls_meldungen.p_v_datenbank_aktivieren();

                #region
                cls_loggen.p_f_meldung_loggen("Prüfung ob die Rechnung bereits archiviert wurde ...");

                x_erg = false;

                // If the invoice is already stored, the gate is set to 0 and l_erg to true, so
                // every later phase is skipped and the method reports success without writing
                // anything.
                x_erg = cls_fb_code.p_f_rechnung_bereits_gespeichert(l_rechnung_02, false);

                if (x_erg == true)
                {
                    x_mwi_do = 0;

                    l_erg = true;

                    break;
                }
                #endregion
            }

            iii = 0;

            // The gate may already be 0 from the already-archived exit; a raised stop flag sets it
            // to 0 as well.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                x_mwi_do = 0;
            }

            // Phase 4: fills the data tables, writes the INVOICE row and reads back its ID.
            for (iv = 1; iv == x_mwi_do; iv++)
            {
                // Only a warning: an open search window does not stop archiving.
                if (cls_statics.p_eigenschaften.p_frm_suche_02 != null)
                {
                    if (cls_statics.p_eigenschaften.p_frm_suche_02.Visible == true)
                    {
                        l_vbtn_text = string.Empty;
                        l_vbtn_text = l_vbtn_text + "Es wurde festgestellt, dass das Fenster zur Suche von Rechnungen noch geöffnet ist." + Environment.NewLine;
                        l_vbtn_text = l_vbtn_text + "Dadurch kann es vorkommen, dass eine Suche nach dem Archivieren ein unvollständiges Ergebnis ergibt." + Environment.NewLine;
                        l_vbtn_text = l_vbtn_text + "Schliessen Sie bitte die Suche und starten Sie die Suche bei Bedarf erneut" + Environment.NewLine;
                        l_vbtn_text = l_vbtn_text + "um ein vollständiges Ergebnis zu erhalten.";

                        cls_msgbox.p_f_frm_msgbox_information_ok(l_vbtn_text, false, null, true);
                    }
                }

                #region
                x_erg = false;

                // Fills l_rechnung_02.p_liste_datenbank_tabellen, the DataTables read below for
                // INVOICE, ARCHIV and the detail tables; every later step depends on it.
                x_erg = l_rechnung_02.p_f_datenbank_tabellen_befuellen();

                // Meldung: Die Tabellen konnten nicht befüllt werden! 
                x_err_pos++;
                if (x_erg == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_BG_00 = null;

                l_zugferd_descriptor_current = null;

                // Takes the BG_00 invoice object and the ZUGFeRD descriptor from whichever
                // structure the invoice was parsed as. Any other value of p_en_rechnungsstruktur
                // leaves both null and stops the run at the checks below.
                if (l_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                {
                    l_BG_00 = l_rechnung_02.p_xrechnung.p_BG_00_INVOICE;
                    l_zugferd_descriptor_current = l_rechnung_02.p_xrechnung.p_zugferd_descriptor;
                }
                else if (l_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                {
                    l_BG_00 = l_rechnung_02.p_zugferd.p_BG_00_INVOICE;
                    l_zugferd_descriptor_current = l_rechnung_02.p_zugferd.p_zugferd_descriptor;
                }

                // Meldung: l_BG_00 is null
                x_err_pos++;
                if (l_BG_00 == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // Meldung: l_zugferd_descriptor_current is null
                x_err_pos++;
                if (l_zugferd_descriptor_current == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_jahr = string.Empty;
                // The issue year names the subfolder in both archive folders and is the first part
                // of archive_file. Example: an issue date in year Y gives the folder <archive
                // folder>\Y.
                l_jahr = System.Convert.ToString(System.Convert.ToDateTime(l_BG_00.invoice_issue_date_date).Year);
                #endregion

                #region // Rechnung in der Datenbank speichern ...
                cls_loggen.p_f_meldung_loggen("Rechnung in der Datenbank registrieren ...");

                if (2 == 2)
                {
                    #region
                    l_db_tabelle = string.Empty;
                    // The INVOICE table is written first and on its own, with invoice_id set to 0,
                    // because the row's own ID is not known before the insert; phase 6 later sets
                    // invoice_id to that ID.
                    l_db_tabelle = "INVOICE";

                    l_db_daten = null;
                    l_db_daten = l_rechnung_02.p_liste_datenbank_tabellen.p_f_item(l_db_tabelle);

                    // One INSERT per row of the INVOICE DataTable. Column list and value list are
                    // built side by side in l_sb_1 and l_sb_2 and both start with invoice_id, so
                    // each later entry is prefixed with a comma.
                    foreach (System.Data.DataRow itm_row in l_db_daten.Rows)
                    {
                        l_sb_1 = null;
                        l_sb_1 = new System.Text.StringBuilder();

                        l_sb_2 = null;
                        l_sb_2 = new System.Text.StringBuilder();

                        l_sb_1.Append(@"""");
                        l_sb_1.Append("invoice_id");
                        l_sb_1.Append(@"""");

                        l_sb_2.Append(0);

                        i_cnt = -1;

                        // i_cnt follows the position in ItemArray so the matching DataColumn name
                        // can be looked up; it starts at -1 because it is raised before use.
                        foreach (object m_item in itm_row.ItemArray)
                        {
                            i_cnt++;

                            l_db_spalten_alle_schema_row_column_name = string.Empty;
                            l_db_spalten_alle_schema_row_column_name = l_db_daten.Columns[i_cnt].ColumnName;

                            // ID is not supplied by the insert, and invoice_id is already the
                            // first pair of both lists.
                            if (l_db_spalten_alle_schema_row_column_name == "ID")
                            {
                                continue;
                            }

                            if (l_db_spalten_alle_schema_row_column_name == "invoice_id")
                            {
                                continue;
                            }

                            if (l_db_tabelle == "ADDITIONAL_SUPPORTING_DOCUMENTS")
                            {
                                if (l_db_spalten_alle_schema_row_column_name == "attached_document")
                                {
                                    // Die Spalte [attached_document] wird nicht berücksichtigt.
                                    // Der Grund ist, dass Base64Binary-Daten nicht in einer SQL-Anweisung (ASCII) gespeichert werden dürfen.
                                    continue;
                                }
                            }

                            // DBNull and values whose text form is empty are left out of both
                            // lists, so the insert does not name that column at all.
                            if (m_item == System.DBNull.Value)
                            {
                                continue;
                            }

                            l_sb_value_S = string.Empty;
                            l_sb_value_S = System.Convert.ToString(m_item);

                            if (string.IsNullOrEmpty(l_sb_value_S))
                            {
                                continue;
                            }

                            l_sb_1.Append(", ");
                            l_sb_1.Append(@"""");
                            l_sb_1.Append(l_db_spalten_alle_schema_row_column_name);
                            l_sb_1.Append(@"""");

                            // Columns whose name ends in _date are sent as CAST('…' AS DATE) using
                            // the current culture's short date text; other values are sent as
                            // quoted text with single quotes doubled. Example: the value A'B
                            // becomes 'A''B'.
                            if (l_db_spalten_alle_schema_row_column_name.EndsWith("_date") == true)
                            {
                                l_sb_2.Append(", ");
                                l_sb_2.Append(@"CAST('");
                                l_sb_2.Append(System.Convert.ToDateTime(m_item).ToShortDateString());
                                l_sb_2.Append(@"' AS DATE)");
                            }
                            else
                            {
                                l_sb_2.Append(", ");
                                l_sb_2.Append("'");
                                l_sb_2.Append(l_sb_value_S.Replace("'", "''"));
                                l_sb_2.Append("'");
                            }
                        }

                        l_sql = string.Empty;
                        // Example for a row with columns a and b_date: INSERT INTO "INVOICE"
                        // ("invoice_id", "a", "b_date") VALUES (0, 'x', CAST('<short date>' AS
                        // DATE));.
                        l_sql = cls_texte.p_f_format_3_parameter($@"INSERT INTO ""{{0}}"" ({{1}}) VALUES ({{2}});", l_db_tabelle, l_sb_1.ToString(), l_sb_2.ToString());

                        // Meldung: --- || l_sql ||
                        x_err_pos++;
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                        }

                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            // This break and the one below leave only the row loop; the raised
                            // stop flag is caught at the stop test after the highest-ID lookup
                            // further down.
                            break;
                        }

                        // Rechnung speichern ...
                        x_erg = false;

                        x_erg = cls_fb_code.p_f_fb_datenbank_schreiben(l_sql, false);

                        // Meldung: x_erg
                        x_err_pos++;
                        if (x_erg == false)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                        }

                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                    }

                    cls_loggen.p_f_meldung_loggen("Rechnung wurde in der Datenbank registriert");
                    #endregion
                }

                #region // Letzte Invoice-ID ...
                l_db_tabelle = string.Empty;
                l_db_tabelle = "INVOICE";

                l_db_spalten_alle_schema_row_column_name = string.Empty;
                l_db_spalten_alle_schema_row_column_name = "ID";

                l_invoice_id = 0;

                // The highest ID in INVOICE is taken as the ID of the row just inserted; a result
                // of 0 stops the run.
                l_invoice_id = cls_fb_code.p_f_max_wert_der_spalte_aus_tabelle_als_long(l_db_tabelle, l_db_spalten_alle_schema_row_column_name, false);

                // Meldung: invoice_id is 0
                x_err_pos++;
                if (l_invoice_id == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_BG_00.p_invoice_id = 0;
                // The ID is kept on the BG_00 object, which later supplies the file names and the
                // ARCHIV row's invoice_id.
                l_BG_00.p_invoice_id = l_invoice_id;
                #endregion
                #endregion
            }

            iv = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                x_mwi_do = 0;
            }

            // Phase 5: creates both year folders, prepares the ARCHIV data row and copies the XML
            // file into the archive and the backup. Failures in creating a folder or copying a
            // file delete the INVOICE row again before the run stops.
            for (v = 1; v == x_mwi_do; v++)
            {
                l_ordner = string.Empty;

                try
                {
                    x_err_pos_try++;
                    x_evt = false;

                    // The configured folder passes through p_f_ordner_namen_korrektur and gets the
                    // year appended after a backslash; an exception is reported by cls_try.p_f_err
                    // and leaves x_evt false, which stops the run at the check below.
                    l_ordner = l_ordner + cls_dateisystem.p_f_ordner_namen_korrektur(cls_statics.p_eigenschaften.p_ini_archiv_ordner, pc_enum.dateisystem_modus.ordner);
                    l_ordner = l_ordner + @"\" + l_jahr;

                    x_evt = true;
                }
                catch (Exception x_ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(x_ex, false, true, false, $"{x_err_pos_try}");
                }

                // Meldung: x_evt
                x_err_pos++;
                if (x_evt == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_ordner_archiv = l_ordner;

                l_vbtn_text = string.Empty;
                l_vbtn_text = l_vbtn_text + "Beim Anlegen dieses Ordners ist ein Fehler aufgetreten:" + Environment.NewLine;
                l_vbtn_text = l_vbtn_text + l_ordner_archiv;

                x_erg = false;

                // The message text is prepared before the call and handed in, and the same text is
                // logged when the call returns false.
                x_erg = cls_dateisystem.p_f_ordner_anlegen(l_ordner_archiv, l_vbtn_text);

                if (x_erg == false)
                {
                    cls_loggen.p_f_meldung_loggen(l_vbtn_text);

                    x_evt = false;

                    // Undoes the INVOICE insert and closes the connection; the stop flag is then
                    // raised below as for any other failure.
                    x_evt = pr_f_datensatz_loeschen("INVOICE", l_invoice_id, true);
                }

                // Meldung: x_erg
                x_err_pos++;
                if (x_erg == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_ordner = string.Empty;

                try
                {
                    x_err_pos_try++;
                    x_evt = false;

                    // Same construction for the backup folder, again ending in the issue year.
                    l_ordner = l_ordner + cls_dateisystem.p_f_ordner_namen_korrektur(cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner, pc_enum.dateisystem_modus.ordner);
                    l_ordner = l_ordner + @"\" + l_jahr;

                    x_evt = true;
                }
                catch (Exception x_ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(x_ex, false, true, false, $"{x_err_pos_try}");
                }

                // Meldung: x_evt
                x_err_pos++;
                if (x_evt == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_ordner_archiv_backup = l_ordner;

                l_vbtn_text = string.Empty;
                l_vbtn_text = l_vbtn_text + "Beim Anlegen dieses Ordners ist ein Fehler aufgetreten:" + Environment.NewLine;
                l_vbtn_text = l_vbtn_text + l_ordner_archiv_backup;

                x_erg = false;

                x_erg = cls_dateisystem.p_f_ordner_anlegen(l_ordner_archiv_backup, l_vbtn_text);

                if (x_erg == false)
                {
                    cls_loggen.p_f_meldung_loggen(l_vbtn_text);

                    x_evt = false;

                    x_evt = pr_f_datensatz_loeschen("INVOICE", l_invoice_id, true);
                }

                // Meldung: x_erg
                x_err_pos++;
                if (x_erg == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                #region
                l_db_tabelle = string.Empty;
                l_db_tabelle = "ARCHIV";

                l_db_daten = null;
                // The ARCHIV DataTable only gives the new row its columns and types; the row's
                // values are read back to build the ARCHIV insert in phase 7.
                l_db_daten = l_rechnung_02.p_liste_datenbank_tabellen.p_f_item(l_db_tabelle);

                l_db_row = null;
                l_db_row = l_db_daten.NewRow();

                // FileInfo.Name is the source file's name without its folder.
                l_db_row["file_name"] = l_rechnung_02.p_xml_datei_info.Name;
                // archived_date is given as short date text of the current culture (dd.MM.yyyy in
                // German), which the DataRow parses into its date column. It is parsed back with
                // Convert.ToDateTime when the ARCHIV insert is built.
                l_db_row["archived_date"] = cls_texte.p_f_format_1_parameter("{0:d}", System.DateTime.Now);

                // Meldung: --- || l_db_row ||
                x_err_pos++;
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // archive_file is the path relative to the archive folder: year, backslash,
                // invoice ID and .xml; for ID 42 issued in year Y it is Y\42.xml. l_vbtn_text
                // serves as a scratch string here.
                l_vbtn_text = string.Empty;
                l_vbtn_text += l_jahr;
                l_vbtn_text += @"\";
                l_vbtn_text += l_BG_00.p_invoice_id;
                l_vbtn_text += ".xml";

                l_db_row["archive_file"] = l_vbtn_text;

                // A failure while adding the row raises the stop flag, which the next stop test in
                // this phase picks up.
                try
                {
                    x_err_pos_try++;
                    l_db_daten.Rows.Add(l_db_row);
                }
                catch (Exception x_ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(x_ex, false, true, false, $"{x_err_pos_try}");
                }

                l_vbtn_text = string.Empty;
                // Full target path in the archive: year folder, invoice ID, .xml. Naming the file
                // by ID keeps two invoices with the same source file name apart.
                l_vbtn_text += l_ordner_archiv;
                l_vbtn_text += @"\";

                l_vbtn_text = l_vbtn_text + l_BG_00.p_invoice_id;
                l_vbtn_text += ".xml";

                l_datei_ziel = string.Empty;
                l_datei_ziel = l_vbtn_text;

                // The file is copied only when the target is absent, so this method does not
                // replace an archived file.
                if (System.IO.File.Exists(l_datei_ziel) == false)
                {
                    cls_loggen.p_f_meldung_loggen("Rechnung xml Datei ins Archiv speichern ...");

                    l_vbtn_text = string.Empty;
                    l_vbtn_text = "Beim Speichern der Datei in das Archiv ist ein Fehler aufgetreten.";

                    x_erg = false;

                    x_erg = cls_dateisystem.p_f_datei_kopieren(l_rechnung_02.p_xml_datei_info.FullName, l_datei_ziel, false, l_vbtn_text);

                    if (x_erg == false)
                    {
                        cls_loggen.p_f_meldung_loggen(l_vbtn_text);

                        x_evt = false;

                        // The copy into the archive failed, so the INVOICE row is removed; nothing
                        // else has been written for this invoice yet.
                        x_evt = pr_f_datensatz_loeschen("INVOICE", l_invoice_id, true);
                    }

                    // Meldung: x_erg
                    x_err_pos++;
                    if (x_erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                    }

                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }
                else /// wenn die Datei im Archiv bereits existiert
                {
                    // The file already exists: the run reports it, removes the INVOICE row and
                    // sets the gate to 0 so later phases are skipped; l_erg is still false, so the
                    // method returns false.
                    cls_dateisystem_meldungen.p_f_meld_bzw_log_fehler_datei_existiert_bereits(l_datei_ziel, true);

                    x_evt = false;

                    x_evt = pr_f_datensatz_loeschen("INVOICE", l_invoice_id, true);

                    x_mwi_do = 0;

                    break;
                }

                l_vbtn_text = string.Empty;
                l_vbtn_text += l_ordner_archiv_backup;
                l_vbtn_text += @"\";

                l_vbtn_text = l_vbtn_text + l_BG_00.p_invoice_id;
                l_vbtn_text += ".xml";

                l_datei_ziel_backup = string.Empty;
                l_datei_ziel_backup = l_vbtn_text;

                // Same copy step for the backup folder, with the same rule of copying only when
                // the target is absent.
                if (System.IO.File.Exists(l_datei_ziel_backup) == false)
                {
                    cls_loggen.p_f_meldung_loggen("Rechnung xml Datei ins Archiv Backup speichern ...");

                    l_vbtn_text = string.Empty;
                    l_vbtn_text = "Beim Speichern der Datei in das Archiv Backup ist ein Fehler aufgetreten.";

                    x_erg = false;

                    x_erg = cls_dateisystem.p_f_datei_kopieren(l_rechnung_02.p_xml_datei_info.FullName, l_datei_ziel_backup, false, l_vbtn_text);

                    if (x_erg == false)
                    {
                        cls_loggen.p_f_meldung_loggen(l_vbtn_text);

                        // If the backup copy fails, the archive copy made just before is deleted
                        // too, so neither folder keeps a file for an INVOICE row that is being
                        // removed.
                        cls_dateisystem.p_f_datei_loeschen(l_datei_ziel, string.Empty);

                        x_evt = false;

                        x_evt = pr_f_datensatz_loeschen("INVOICE", l_invoice_id, true);
                    }

                    // Meldung: x_erg
                    x_err_pos++;
                    if (x_erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                    }

                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }
                else /// wenn die Datei im Archiv Backup bereits existiert
                {
                    cls_dateisystem_meldungen.p_f_meld_bzw_log_fehler_datei_existiert_bereits(l_datei_ziel_backup, true);

                    // The archive copy is removed here as well before the INVOICE row is deleted
                    // and later phases are skipped.
                    cls_dateisystem.p_f_datei_loeschen(l_datei_ziel, string.Empty);

                    x_evt = false;

                    x_evt = pr_f_datensatz_loeschen("INVOICE", l_invoice_id, true);

                    x_mwi_do = 0;

                    break;
                }
                #endregion
            }

            v = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                x_mwi_do = 0;
            }

            // Phase 6: links the INVOICE row to itself and inserts the rows of the detail tables
            // with the new invoice_id.
            for (vi = 1; vi == x_mwi_do; vi++)
            {
                #region
                int va = 2;
                if (va == 2)
                {
                    l_sql = string.Empty;

                    foreach (System.Data.DataTable itm_db_tabellen_row in l_rechnung_02.p_liste_datenbank_tabellen)
                    {
                        // DataTables with fewer than three columns are skipped; ARCHIV is skipped
                        // because phase 7 writes it separately.
                        if (itm_db_tabellen_row.Columns.Count < 3)
                        {
                            continue;
                        }

                        l_db_tabelle = string.Empty;
                        l_db_tabelle = itm_db_tabellen_row.TableName;

                        if (l_db_tabelle == "ARCHIV")
                        {
                            continue;
                        }

                        if (l_db_tabelle == "INVOICE")
                        {
                            l_sql = string.Empty;
                            // Sets the INVOICE row's invoice_id to its own ID, e.g. UPDATE
                            // "INVOICE" SET "invoice_id" = 42 WHERE "ID" = 42; since {2} appears
                            // twice in the template. The continue skips the generic row inserts
                            // for INVOICE, whose row was written in phase 4.
                            l_sql = cls_texte.p_f_format_4_parameter($@"UPDATE ""{{0}}"" SET ""{{1}}"" = {{2}} WHERE ""{{3}}"" = {{2}};", l_db_tabelle, "invoice_id", l_invoice_id, "ID");

                            // Meldung: --- || l_sql ||
                            x_err_pos++;
                            if (cls_statics.p_eigenschaften.p_stop)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                            }

                            if (cls_statics.p_eigenschaften.p_stop)
                            {
                                break;
                            }

                            x_erg = false;

                            x_erg = cls_fb_code.p_f_fb_datenbank_schreiben(l_sql, false);

                            // Meldung: x_erg
                            x_err_pos++;
                            if (x_erg == false)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                            }

                            if (cls_statics.p_eigenschaften.p_stop)
                            {
                                break;
                            }

                            continue;
                        }

                        // One INSERT per DataRow; the value list starts with the real
                        // l_invoice_id, which ties each detail row to the INVOICE row.
                        foreach (System.Data.DataRow itm_db_row in itm_db_tabellen_row.Rows)
                        {
                            l_sb_1 = null;
                            l_sb_1 = new System.Text.StringBuilder();

                            l_sb_2 = null;
                            l_sb_2 = new System.Text.StringBuilder();

                            l_sb_1.Append(@"""");
                            l_sb_1.Append("invoice_id");
                            l_sb_1.Append(@"""");

                            l_sb_2.Append(l_invoice_id);

                            i_cnt = -1;

                            foreach (object m_item in itm_db_row.ItemArray)
                            {
                                i_cnt++;

                                l_db_spalten_alle_schema_row_column_name = string.Empty;
                                l_db_spalten_alle_schema_row_column_name = itm_db_tabellen_row.Columns[i_cnt].ColumnName;

                                if (l_db_spalten_alle_schema_row_column_name == "ID")
                                {
                                    continue;
                                }

                                if (l_db_spalten_alle_schema_row_column_name == "invoice_id")
                                {
                                    continue;
                                }

                                if (l_db_tabelle == "ADDITIONAL_SUPPORTING_DOCUMENTS")
                                {
                                    if (l_db_spalten_alle_schema_row_column_name == "attached_document")
                                    {
                                        // Die Spalte [attached_document] wird nicht berücksichtigt.
                                        // Der Grund ist, dass Base64Binary-Daten nicht in einer SQL-Anweisung (ASCII) gespeichert werden dürfen.
                                        continue;
                                    }
                                }

                                if (m_item == System.DBNull.Value)
                                {
                                    continue;
                                }

                                l_sb_value_S = string.Empty;
                                l_sb_value_S = System.Convert.ToString(m_item);

                                if (string.IsNullOrEmpty(l_sb_value_S))
                                {
                                    continue;
                                }

                                // Texts longer than 255 characters may exceed the column's
                                // declared VARCHAR length, so the column is checked and widened
                                // first. A text longer than 32764 characters is shown as an error
                                // and that column is left out of the insert, because its name has
                                // not been appended yet.
                                if (l_sb_value_S.Length > 255)
                                {
                                    cls_statics.p_eigenschaften.p_dummy = "mehr als 256 zeichen";

                                    if (l_sb_value_S.Length > 32764)
                                    {
                                        // In Firebird 2.5 kann nur ein Feld mit 32764 Zeichen befüllt werden.
                                        cls_msgbox.p_f_frm_msgbox_error_ok("Ein Text der Rechnung ist zu lang (mehr als 32764 Zeichen)\r\nund kann nicht gespeichert werden.", false, null, true);

                                        continue;
                                    }

                                    x_evt = false;

                                    // Example: a 1000-character text in a VARCHAR(255) column
                                    // widens it to VARCHAR(1010) before the insert. False keeps
                                    // the connection open for the following statements.
                                    x_evt = pr_f_spaltenlaenge_pruefen_und_anpassen(l_db_tabelle, l_db_spalten_alle_schema_row_column_name, l_sb_value_S.Length, false);

                                    x_err_pos++;
                                    if (x_evt == false)
                                    {
                                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                                    }

                                    if (cls_statics.p_eigenschaften.p_stop)
                                    {
                                        // This break leaves only the value loop; the raised stop
                                        // flag is caught at the stop test after the INSERT text is
                                        // built, before anything is written.
                                        break;
                                    }
                                }

                                l_sb_1.Append(", ");
                                l_sb_1.Append(@"""");
                                l_sb_1.Append(l_db_spalten_alle_schema_row_column_name);
                                l_sb_1.Append(@"""");

                                // In lite mode real values are kept only for text and date
                                // columns: a column starting with zgf_ gets '0' when it ends in
                                // _dbl and an empty string otherwise, and decimal, double, int and
                                // long columns get '0'. Date columns are recognised by the _date
                                // suffix, and zgf_ is tested first.
                                if (cls_statics.p_eigenschaften.p_lite == true)
                                {
                                    if (l_db_spalten_alle_schema_row_column_name.StartsWith("zgf_"))
                                    {
                                        if (l_db_spalten_alle_schema_row_column_name.EndsWith("_dbl"))
                                        {
                                            l_sb_2.Append(", ");
                                            l_sb_2.Append("'");
                                            l_sb_2.Append("0");
                                            l_sb_2.Append("'");
                                        }
                                        else
                                        {
                                            l_sb_2.Append(", ");
                                            l_sb_2.Append("''");
                                        }
                                    }
                                    else if (l_db_spalten_alle_schema_row_column_name.EndsWith("_date") == true)
                                    {
                                        l_sb_2.Append(", ");
                                        l_sb_2.Append(@"CAST('");
                                        l_sb_2.Append(System.Convert.ToDateTime(m_item).ToShortDateString());
                                        l_sb_2.Append(@"' AS DATE)");
                                    }
                                    else
                                    {
                                        if (itm_db_row.Table.Columns[i_cnt].DataType == typeof(decimal))
                                        {
                                            l_sb_2.Append(", ");
                                            l_sb_2.Append("'");
                                            l_sb_2.Append("0");
                                            l_sb_2.Append("'");
                                        }
                                        else if (itm_db_row.Table.Columns[i_cnt].DataType == typeof(double))
                                        {
                                            l_sb_2.Append(", ");
                                            l_sb_2.Append("'");
                                            l_sb_2.Append("0");
                                            l_sb_2.Append("'");
                                        }
                                        else if (itm_db_row.Table.Columns[i_cnt].DataType == typeof(int))
                                        {
                                            l_sb_2.Append(", ");
                                            l_sb_2.Append("'");
                                            l_sb_2.Append("0");
                                            l_sb_2.Append("'");
                                        }
                                        else if (itm_db_row.Table.Columns[i_cnt].DataType == typeof(long))
                                        {
                                            l_sb_2.Append(", ");
                                            l_sb_2.Append("'");
                                            l_sb_2.Append("0");
                                            l_sb_2.Append("'");
                                        }
                                        else
                                        {
                                            l_sb_2.Append(", ");
                                            l_sb_2.Append("'");
                                            l_sb_2.Append(l_sb_value_S.Replace("'", "''"));
                                            l_sb_2.Append("'");
                                        }
                                    }
                                }
                                else
                                {
                                    // Outside lite mode the DataColumn's type decides the SQL
                                    // form: DateTime as CAST to DATE from the short date text,
                                    // decimal as DECIMAL(18, 2), double as DOUBLE PRECISION, int
                                    // as INTEGER, long as BIGINT, and anything else as quoted
                                    // text.
                                    if (itm_db_row.Table.Columns[i_cnt].DataType == typeof(DateTime))
                                    {
                                        l_sb_2.Append(", ");
                                        l_sb_2.Append(@"CAST('");
                                        l_sb_2.Append(System.Convert.ToDateTime(m_item).ToShortDateString());
                                        l_sb_2.Append(@"' AS DATE)");
                                    }
                                    else if (itm_db_row.Table.Columns[i_cnt].DataType == typeof(decimal))
                                    {
                                        l_sb_2.Append(", ");
                                        l_sb_2.Append(@"CAST('");
                                        // A decimal comma in the number's text is turned into a
                                        // dot for SQL. Example: 1234,56 becomes CAST('1234.56' AS
                                        // DECIMAL(18, 2)).
                                        l_sb_2.Append(System.Convert.ToString(m_item).Replace(",", "."));
                                        l_sb_2.Append(@"' AS DECIMAL(18, 2))");
                                    }
                                    else if (itm_db_row.Table.Columns[i_cnt].DataType == typeof(double))
                                    {
                                        l_sb_2.Append(", ");
                                        l_sb_2.Append(@"CAST('");
                                        l_sb_2.Append(System.Convert.ToString(m_item).Replace(",", "."));
                                        l_sb_2.Append(@"' AS DOUBLE PRECISION)");
                                    }
                                    else if (itm_db_row.Table.Columns[i_cnt].DataType == typeof(int))
                                    {
                                        l_sb_2.Append(", ");
                                        l_sb_2.Append(@"CAST('");
                                        // Integer text has no decimal or group separator, so it is
                                        // appended as it is.
                                        l_sb_2.Append(m_item);
                                        l_sb_2.Append(@"' AS INTEGER)");
                                    }
                                    else if (itm_db_row.Table.Columns[i_cnt].DataType == typeof(long))
                                    {
                                        l_sb_2.Append(", ");
                                        l_sb_2.Append(@"CAST('");
                                        l_sb_2.Append(m_item);
                                        l_sb_2.Append(@"' AS BIGINT)");
                                    }
                                    else
                                    {
                                        l_sb_2.Append(", ");
                                        l_sb_2.Append("'");
                                        l_sb_2.Append(l_sb_value_S.Replace("'", "''"));
                                        l_sb_2.Append("'");
                                    }
                                }
                            }

                            l_sql = string.Empty;
                            // Example for a detail row with columns ID, invoice_id, t and a
                            // decimal amount: INSERT INTO "T" ("invoice_id", "t", "amount") VALUES
                            // (42, 'A''B', CAST('12.5' AS DECIMAL(18, 2)));.
                            l_sql = cls_texte.p_f_format_3_parameter($@"INSERT INTO ""{{0}}"" ({{1}}) VALUES ({{2}});", l_db_tabelle, l_sb_1.ToString(), l_sb_2.ToString());

                            // Meldung: --- || l_sql ||
                            x_err_pos++;
                            if (cls_statics.p_eigenschaften.p_stop)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                            }

                            if (cls_statics.p_eigenschaften.p_stop)
                            {
                                break;
                            }

                            x_erg = false;

                            x_erg = cls_fb_code.p_f_fb_datenbank_schreiben(l_sql, false);

                            // Meldung: x_erg
                            x_err_pos++;
                            if (x_erg == false)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                            }

                            if (cls_statics.p_eigenschaften.p_stop)
                            {
                                break;
                            }
                        }
                    }

                    // Leaves phase 6 when the stop flag is set after the table loop, so the ARCHIV
                    // row is not written.
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }
                #endregion
            }

            vi = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                x_mwi_do = 0;
            }

            // Phase 7 writes the ARCHIV row from the values stored in l_db_row during phase 5; it
            // runs only when phase 5 finished, so l_db_row is set.
            for (vii = 1; vii == x_mwi_do; vii++)
            {
                cls_loggen.p_f_meldung_loggen("Rechnung im Archiv registrieren ...");

                l_sql = string.Empty;

                l_db_tabelle = string.Empty;
                l_db_tabelle = "ARCHIV";

                l_sql = l_sql + cls_texte.p_f_format_1_parameter($@"INSERT INTO ""{{0}}"" ", l_db_tabelle);

                l_sql = l_sql + "(";
                l_sql = l_sql + @"""" + "invoice_id" + @"""" + @", ";
                l_sql = l_sql + @"""" + "file_name" + @"""" + @", ";
                l_sql = l_sql + @"""" + "archive_file" + @"""" + @", ";
                l_sql = l_sql + @"""" + "archived_date" + @"""";
                l_sql = l_sql + ")";

                l_sql = l_sql + " VALUES ";

                l_sql = l_sql + "(";
                // invoice_id is written as a bare number, file_name and archive_file as quoted
                // text with single quotes doubled. Example: VALUES (42, 'a.xml', 'Y\42.xml',
                // CAST('<short date>' AS DATE)).
                l_sql = l_sql + l_BG_00.p_invoice_id + @", ";
                l_sql = l_sql + @"'" + System.Convert.ToString(l_db_row["file_name"]).Replace("'", "''") + @"'" + @", ";
                l_sql = l_sql + @"'" + System.Convert.ToString(l_db_row["archive_file"]).Replace("'", "''") + @"'" + @", ";
                l_sql = l_sql + @"CAST('" + Convert.ToDateTime(l_db_row["archived_date"]).ToShortDateString() + "'" + @" AS DATE)";
                l_sql = l_sql + ")";

                l_sql = l_sql + ";";

                // Meldung: --- || l_sql ||
                x_err_pos++;
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                x_erg = false;

                // A failed ARCHIV insert raises the stop flag; the INVOICE row, detail rows and
                // files written so far stay in place.
                x_erg = cls_fb_code.p_f_fb_datenbank_schreiben(l_sql, false);

                // Meldung: x_erg
                x_err_pos++;
                if (x_erg == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                cls_loggen.p_f_meldung_loggen("Die Rechnung wurde erfolgreich im Archiv registriert.");

                cls_msgbox.p_f_frm_msgbox_information_ok("Die Rechnung wurde erfolgreich archiviert.", false, null, true);

                // l_erg becomes true only here and in the already-archived exit.
                l_erg = true;
            }

            vii = 0;

            // Closing happens whatever the outcome of the phases, but only when the caller asked
            // for it.
            if (l_datenbank_verbindung_schliessen == true)
            {
                x_erg = false;

                x_erg = cls_fb_code.p_f_fb_db_schliessen();
            }

            // Each DataTable goes through cls_dispose.p_f_dispose_datatable and the returned value
            // is stored back before the references are cleared.
            l_db_daten = cls_dispose.p_f_dispose_datatable(l_db_daten);
            l_db_tabellen_alle = cls_dispose.p_f_dispose_datatable(l_db_tabellen_alle);
            l_db_spalten_alle = cls_dispose.p_f_dispose_datatable(l_db_spalten_alle);

            l_BG_00 = null;

            l_zugferd_descriptor_current = null;

            l_db_daten = null;
            l_db_tabellen_alle = null;
            l_db_spalten_alle = null;

            l_db_row = null;

            l_sb_1 = null;
            l_sb_2 = null;

            return l_erg;
        }

        /// <summary>
        /// Checks that the archive and backup folders are configured and exist, opening the options
        /// dialog in archivierung mode when a setting is empty. Returns true only when both
        /// corrected folder names are non-empty and p_f_ordner_existenz_pruefung accepts both, and
        /// false at once when p_stop is already raised. It takes no parameters and works only on
        /// p_ini_archiv_ordner and p_ini_archiv_backup_ordner.
        /// </summary>
        internal static bool p_f_archiv_und_archiv_backup_ordner_pruefung_v1()
        {
            #region // Vorbelegungen ...
            cls_startwerte.p_v_default();
            #endregion

            #region // Deklaration der lokalen Variablen ...
            string l_meldung_text_1 = null;
            string l_file_yuv = null;

            bool l_erg = false;
            bool x_erg = false;
            bool x_evt = false;

            int x_err_pos = 0;

            byte x_mwi_do = 0;

            byte ii = 0;
            #endregion

            l_erg = false;

            x_mwi_do = 1;

            // There is no separate validation loop here: a stop flag already set skips the whole
            // check and returns false.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                x_mwi_do = 0;
            }

            for (ii = 1; ii == x_mwi_do; ii++)
            {
                cls_loggen.p_f_meldung_loggen("Archiv Pfade prüfen ...");

                if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_archiv_ordner) == true)
                {
                    l_meldung_text_1 = string.Empty;

                    l_meldung_text_1 = l_meldung_text_1 + Convert.ToString("Es ist kein Verzeichnis für das \"Archiv\" angegeben.") + Environment.NewLine;
                    l_meldung_text_1 = l_meldung_text_1 + Convert.ToString("Geben Sie bitte im folgenden Dialog ein Verzeichnis für das \"Archiv\" an.");

                    x_erg = false;

                    // The dialog gets the reason as text; p_ini_archiv_ordner is read again after
                    // it returns.
                    x_erg = cls_extras_optionen.p_f_frm_optionen_oeffnen(pc_enum.frm_extras_optionen_modus.archivierung, l_meldung_text_1);

                    cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                    x_err_pos++;
                    if (x_erg == false)
                    {
                        // A failed dialog is reported with false as the first two arguments,
                        // unlike the other checks; the raised stop flag then ends the run at the
                        // test after the name correction.
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, $"{x_err_pos}");
                    }
                }

                l_meldung_text_1 = string.Empty;

                // This message is handed to the existence check below and covers both an empty
                // setting and a folder that does not exist.
                l_meldung_text_1 = l_meldung_text_1 + Convert.ToString(@"Es wurde kein Verzeichnis für das ""Archiv"" angegeben") + Environment.NewLine;
                l_meldung_text_1 = l_meldung_text_1 + Convert.ToString("oder das Verzeichnis existiert nicht.") + Environment.NewLine;
                l_meldung_text_1 = l_meldung_text_1 + Convert.ToString("Bitte ein gültiges Verzeichnis in den \"Optionen\" angeben.") + Environment.NewLine;
                l_meldung_text_1 = l_meldung_text_1 + Convert.ToString("Die Funktion wird abgebrochen.");

                l_file_yuv = string.Empty;
                // The folder name is corrected before both tests; an empty result stops the run
                // before the existence check.
                l_file_yuv = cls_dateisystem.p_f_ordner_namen_korrektur(cls_statics.p_eigenschaften.p_ini_archiv_ordner, pc_enum.dateisystem_modus.ordner);

                x_err_pos++;
                if (string.IsNullOrEmpty(l_file_yuv) == true)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                x_evt = false;

                // Returns false when the folder is missing; the run then stops before the backup
                // folder is looked at.
                x_evt = cls_dateisystem.p_f_ordner_existenz_pruefung(l_file_yuv, l_meldung_text_1);

                x_err_pos++;
                if (x_evt == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // Same sequence for the backup folder: dialog when the setting is empty, then
                // correction, empty test and existence check.
                if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner))
                {
                    l_meldung_text_1 = string.Empty;

                    l_meldung_text_1 = l_meldung_text_1 + Convert.ToString(@"Es ist kein Verzeichnis für das ""Archiv Backup"" angegeben.") + Environment.NewLine;
                    l_meldung_text_1 = l_meldung_text_1 + Convert.ToString(@"Geben Sie bitte im folgenden Dialog ein Verzeichnis für das ""Archiv Backup"" an.");

                    x_erg = false;

                    x_erg = cls_extras_optionen.p_f_frm_optionen_oeffnen(pc_enum.frm_extras_optionen_modus.archivierung, l_meldung_text_1);

                    cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                    x_err_pos++;
                    if (x_erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, $"{x_err_pos}");
                    }
                }

                l_meldung_text_1 = string.Empty;

                l_meldung_text_1 = l_meldung_text_1 + Convert.ToString(@"Es wurde kein Verzeichnis für das ""Archiv Backup"" angegeben") + Environment.NewLine;
                l_meldung_text_1 = l_meldung_text_1 + Convert.ToString(@"oder das Verzeichnis existiert nicht.") + Environment.NewLine;
                l_meldung_text_1 = l_meldung_text_1 + Convert.ToString(@"Bitte ein gültiges Verzeichnis in den ""Optionen"" angeben.") + Environment.NewLine;
                l_meldung_text_1 = l_meldung_text_1 + Convert.ToString(@"Die Funktion wird abgebrochen.");

                l_file_yuv = string.Empty;
                l_file_yuv = cls_dateisystem.p_f_ordner_namen_korrektur(cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner, pc_enum.dateisystem_modus.ordner);

                x_err_pos++;
                if (string.IsNullOrEmpty(l_file_yuv) == true)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                x_evt = false;

                x_evt = cls_dateisystem.p_f_ordner_existenz_pruefung(l_file_yuv, l_meldung_text_1);

                x_err_pos++;
                if (x_evt == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // Reached only when both folders passed every test.
                l_erg = true;
            }

            ii = 0;

            return l_erg;
        }

        /// <summary>
        /// Same checks in the same order as p_f_archiv_und_archiv_backup_ordner_pruefung_v1; the
        /// only difference is the missing-folder message, which leaves out the line asking for a
        /// valid folder in the options.
        /// </summary>
        internal static bool p_f_archiv_und_archiv_backup_ordner_pruefung_v2()
        {
            #region // Vorbelegungen ...
            cls_startwerte.p_v_default();
            #endregion

            #region // Deklaration der lokalen Variablen ...
            string l_meldung_text_1 = null;
            string l_file_yuv = null;

            bool l_erg = false;
            bool x_erg = false;
            bool x_evt = false;

            int x_err_pos = 0;

            byte x_mwi_do = 0;

            byte ii = 0;
            #endregion

            l_erg = false;

            x_mwi_do = 1;

            // A stop flag already set skips the whole check and returns false, as in the first
            // variant.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                x_mwi_do = 0;
            }

            for (ii = 1; ii == x_mwi_do; ii++)
            {
                cls_loggen.p_f_meldung_loggen("Archiv Pfade prüfen ...");

                if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_archiv_ordner) == true)
                {
                    l_meldung_text_1 = string.Empty;

                    l_meldung_text_1 = l_meldung_text_1 + Convert.ToString("Es ist kein Verzeichnis für das \"Archiv\" angegeben.") + Environment.NewLine;
                    l_meldung_text_1 = l_meldung_text_1 + Convert.ToString("Geben Sie bitte im folgenden Dialog ein Verzeichnis für das \"Archiv\" an.");

                    x_erg = false;

                    x_erg = cls_extras_optionen.p_f_frm_optionen_oeffnen(pc_enum.frm_extras_optionen_modus.archivierung, l_meldung_text_1);

                    cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                    x_err_pos++;
                    if (x_erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, $"{x_err_pos}");
                    }
                }

                l_meldung_text_1 = string.Empty;

                l_meldung_text_1 = l_meldung_text_1 + Convert.ToString(@"Es wurde kein Verzeichnis für das ""Archiv"" angegeben") + Environment.NewLine;
                l_meldung_text_1 = l_meldung_text_1 + Convert.ToString("oder das Verzeichnis existiert nicht.") + Environment.NewLine;
                l_meldung_text_1 = l_meldung_text_1 + Convert.ToString("Die Funktion wird abgebrochen.");

                l_file_yuv = string.Empty;
                l_file_yuv = cls_dateisystem.p_f_ordner_namen_korrektur(cls_statics.p_eigenschaften.p_ini_archiv_ordner, pc_enum.dateisystem_modus.ordner);

                x_err_pos++;
                if (string.IsNullOrEmpty(l_file_yuv) == true)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                x_evt = false;

                // The shorter message handed in here tells the user only that the folder is
                // missing and the function ends.
                x_evt = cls_dateisystem.p_f_ordner_existenz_pruefung(l_file_yuv, l_meldung_text_1);

                x_err_pos++;
                if (x_evt == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner))
                {
                    l_meldung_text_1 = string.Empty;

                    l_meldung_text_1 = l_meldung_text_1 + Convert.ToString(@"Es ist kein Verzeichnis für das ""Archiv Backup"" angegeben.") + Environment.NewLine;
                    l_meldung_text_1 = l_meldung_text_1 + Convert.ToString(@"Geben Sie bitte im folgenden Dialog ein Verzeichnis für das ""Archiv Backup"" an.");

                    x_erg = false;

                    x_erg = cls_extras_optionen.p_f_frm_optionen_oeffnen(pc_enum.frm_extras_optionen_modus.archivierung, l_meldung_text_1);

                    cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                    x_err_pos++;
                    if (x_erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, $"{x_err_pos}");
                    }
                }

                l_meldung_text_1 = string.Empty;

                l_meldung_text_1 = l_meldung_text_1 + Convert.ToString(@"Es wurde kein Verzeichnis für das ""Archiv Backup"" angegeben") + Environment.NewLine;
                l_meldung_text_1 = l_meldung_text_1 + Convert.ToString(@"oder das Verzeichnis existiert nicht.") + Environment.NewLine;
                l_meldung_text_1 = l_meldung_text_1 + Convert.ToString(@"Die Funktion wird abgebrochen.");

                l_file_yuv = string.Empty;
                l_file_yuv = cls_dateisystem.p_f_ordner_namen_korrektur(cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner, pc_enum.dateisystem_modus.ordner);

                x_err_pos++;
                if (string.IsNullOrEmpty(l_file_yuv) == true)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                x_evt = false;

                x_evt = cls_dateisystem.p_f_ordner_existenz_pruefung(l_file_yuv, l_meldung_text_1);

                x_err_pos++;
                if (x_evt == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{x_err_pos}");
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // Reached only when both the archive and the backup folder passed.
                l_erg = true;
            }

            ii = 0;

            return l_erg;
        }
    }
}
