/*
 * Sets up and uses the Firebird database behind the invoice archive. It builds the connection
 * string and the shared FbConnection, creates a missing database file, adds missing tables with
 * their ID sequence and insert trigger, adds missing columns, and runs reads, scalar queries and
 * single-statement writes. p_f_fb_db_auslesen drives setup in a fixed order: file, archive folder
 * check, connection string, connection, open, tables, columns; each step needs the result of the
 * one before. The methods share the connection, the builder and the stop flag in
 * cls_statics.p_eigenschaften, and most of them skip their work and report failure once p_stop is
 * set, so one failed step halts the rest. Quoted names longer than 31 characters are shortened by
 * p_f_fb_name: pr_f_sql_namen_kuerzen applies it to whole SQL texts in the write, scalar and
 * adapter paths, and the code calls it directly wherever a name is compared or sits in single
 * quotes.
 */
using FirebirdSql.Data.FirebirdClient;
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace ns_er_viewer
{
    /// <summary>
    /// The class keeps no fields of its own; all state these methods share lives in
    /// cls_statics.p_eigenschaften. Three of the alt_ methods are instance methods and need an
    /// object, while every other method is static.
    /// </summary>
    class cls_fb_code
    {
        /// <summary>
        /// Fills a new FbConnectionStringBuilder in cls_statics.p_eigenschaften from the ini
        /// database path and the defaults on cls_statics. It returns true only when every
        /// precondition held and all properties were set. pr_f_connection_definieren reads this
        /// builder, so this call has to come first.
        /// </summary>
        private static bool pr_f_connection_string_definieren()
        {
            cls_startwerte.p_v_default();

            string lv_fb_client_library;
            bool lv_fb_used_client_library;

            bool lv_bo_return;

            int lv_int_err = 0;
            // The three bytes drive the single-pass loops used in place of early returns: i is the
            // gate, j runs the block of checks and k runs the block of work.
            byte lv_byte_i, lv_byte_j, lv_byte_k;

            lv_bo_return = false;

            // With i and j both 1 the loop body runs exactly once, because j++ makes j 2 after the
            // first pass and 2 no longer equals 1; a break simply skips the remaining checks.
            lv_byte_i = 1;
            lv_byte_j = 1;
            for (; lv_byte_j == lv_byte_i; lv_byte_j++)
            {
                #region 1

                // #
                lv_int_err++;
                // The program folder is checked here because it becomes the prefix of the client
                // library path assembled in the work block.
                if (cls_statics.p_eigenschaften.p_programm_ordner == null ||
                    cls_statics.p_eigenschaften.p_programm_ordner.Length == 0)
                {
                    // Stores whatever cls_stop.p_f_err returns in p_stop, and the next check
                    // leaves the loop only if that result is true. lv_int_err names the failing
                    // check, so a missing program folder reports "1", a missing program name "2",
                    // a missing library name "3" and a missing database path "4".
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_programm_name == null ||
                    cls_statics.p_eigenschaften.p_programm_name.Length == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // #
                lv_int_err++;

                // This is the bare library file name held on cls_statics itself, not the full path
                // on p_eigenschaften that the work block fills in.
                if (cls_statics.p_fb_client_library == null ||
                    cls_statics.p_fb_client_library.Length == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // #
                lv_int_err++;
                // Without an ini database path the builder would get no Database value, so this is
                // the last precondition before any building starts.
                if (cls_statics.p_eigenschaften.p_ini_datenbank == null ||
                    cls_statics.p_eigenschaften.p_ini_datenbank.Length == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion
            }
            // Resetting j only tidies the counter; the check loop has already ended.
            lv_byte_j = 0;

            // Setting the gate to 0 makes k (1) differ from i, so the work loop below never runs
            // and false is returned. If p_stop was already true before the call, the first check
            // breaks at once and nothing is built.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                lv_byte_i = 0;
            }

            lv_byte_k = 1;
            // Runs at most once, like the check loop; every break inside it jumps to the cleanup
            // after the loop.
            for (; lv_byte_k == lv_byte_i; lv_byte_k++)
            {
                #region #

                cls_loggen.p_f_meldung_loggen("Datenbank Connection String erstellen ...");


                lv_fb_client_library = string.Empty;
                lv_fb_used_client_library = false;

                // The flag, whatever its name says, holds the result of checking that the ini
                // database path exists as a file. The database therefore has to have been created,
                // for example by pr_f_fb_datenbank_erzeugen_v2, before this point.
                lv_fb_used_client_library = cls_dateisystem.p_f_datei_ordner_existiert(cls_statics.p_eigenschaften.p_ini_datenbank, pc_enum.dateisystem_modus.datei, true);

                // #
                lv_int_err++;
                if (!lv_fb_used_client_library)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // A full path set earlier, for example by pr_f_conn_string_db_anlegen, is kept.
                // Only an empty property is built from program folder, backslash and library name,
                // so folder X with library Y gives X\Y.
                if (cls_statics.p_eigenschaften.p_fb_client_library == null ||
                    cls_statics.p_eigenschaften.p_fb_client_library.Length == 0)
                {
                    lv_fb_client_library = string.Empty;
                    lv_fb_client_library += cls_statics.p_eigenschaften.p_programm_ordner;
                    lv_fb_client_library += "\\";

                    lv_fb_client_library += cls_statics.p_fb_client_library;

                    cls_statics.p_eigenschaften.p_fb_client_library = lv_fb_client_library;
                }

                // A fresh builder replaces any previous one, so values from an earlier call never
                // carry over into this connection string.
                cls_statics.p_eigenschaften.p_fb_connection_string_builder = null;

                cls_statics.p_eigenschaften.p_fb_connection_string_builder = new FirebirdSql.Data.FirebirdClient.FbConnectionStringBuilder();

                // The builder takes the connection character set default, while the string built
                // for creating a database takes p_fb_database_character_set_default_string
                // instead.
                cls_statics.p_eigenschaften.p_fb_connection_string_builder.Charset = cls_statics.p_fb_connection_character_set_default;
                // ClientLibrary tells the Firebird provider which native client library to load;
                // it receives the full path composed above or kept from earlier.
                cls_statics.p_eigenschaften.p_fb_connection_string_builder.ClientLibrary = cls_statics.p_eigenschaften.p_fb_client_library;
                cls_statics.p_eigenschaften.p_fb_connection_string_builder.Database = cls_statics.p_eigenschaften.p_ini_datenbank;
                cls_statics.p_eigenschaften.p_fb_connection_string_builder.DataSource = cls_statics.p_fb_connection_data_source_default;
                cls_statics.p_eigenschaften.p_fb_connection_string_builder.Dialect = cls_statics.p_fb_connection_dialect_default;
                cls_statics.p_eigenschaften.p_fb_connection_string_builder.MinPoolSize = cls_statics.p_fb_connection_min_pool_size_default;
                cls_statics.p_eigenschaften.p_fb_connection_string_builder.MaxPoolSize = cls_statics.p_fb_connection_max_pool_size_default;
                cls_statics.p_eigenschaften.p_fb_connection_string_builder.PacketSize = cls_statics.p_fb_connection_packet_size_default;
                cls_statics.p_eigenschaften.p_fb_connection_string_builder.Password = cls_statics.p_fb_password;
                cls_statics.p_eigenschaften.p_fb_connection_string_builder.Pooling = cls_statics.p_fb_connection_pooling_default;
                cls_statics.p_eigenschaften.p_fb_connection_string_builder.Port = cls_statics.p_fb_connection_port_number_default;
                cls_statics.p_eigenschaften.p_fb_connection_string_builder.Role = cls_statics.p_fb_database_role_default;
                cls_statics.p_eigenschaften.p_fb_connection_string_builder.ServerType = cls_statics.p_fb_connection_server_type;
                cls_statics.p_eigenschaften.p_fb_connection_string_builder.UserID = cls_statics.p_fb_user_id;

                // Reached only after every property has been assigned, so true means the builder
                // is complete and can be used by pr_f_connection_definieren.
                lv_bo_return = true;

                #endregion
            }
            lv_byte_k = 0;

            return lv_bo_return;
        }

        /// <summary>
        /// Creates the shared FbConnection from the builder filled by
        /// pr_f_connection_string_definieren, without opening it; p_f_fb_db_oeffnen opens it later.
        /// Returns true once the connection string is set.
        /// </summary>
        private static bool pr_f_connection_definieren()
        {
            cls_startwerte.p_v_default();

            bool lv_bo_return = false;
            int lv_int_err = 0;

            byte lv_byte_i, lv_byte_j, lv_byte_k;

            lv_bo_return = false;

            lv_byte_i = 1;
            lv_byte_j = 1;
            for (; lv_byte_j == lv_byte_i; lv_byte_j++)
            {
                #region 1

                // #
                lv_int_err++;
                // A null builder means pr_f_connection_string_definieren did not run or did not
                // get as far as creating it, so the connection cannot be configured.
                if (cls_statics.p_eigenschaften.p_fb_connection_string_builder == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // #
                lv_int_err++;
                // The builder's ConnectionString is checked for emptiness as a last guard before
                // it is copied into the connection.
                if (cls_statics.p_eigenschaften.p_fb_connection_string_builder.ConnectionString == null ||
                    cls_statics.p_eigenschaften.p_fb_connection_string_builder.ConnectionString.Length == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion
            }
            lv_byte_j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                lv_byte_i = 0;
            }

            lv_byte_k = 1;
            for (; lv_byte_k == lv_byte_i; lv_byte_k++)
            {
                #region #

                cls_loggen.p_f_meldung_loggen("Datenbank Connection erstellen ...");

                // Each call builds a new connection object and stores it in the shared property,
                // which every other method in this class reads.
                cls_statics.p_eigenschaften.p_fb_connection = null;
                cls_statics.p_eigenschaften.p_fb_connection = new FirebirdSql.Data.FirebirdClient.FbConnection();

                // Only the string is copied; the connection stays closed until p_f_fb_db_oeffnen
                // or one of the reading and writing methods opens it.
                cls_statics.p_eigenschaften.p_fb_connection.ConnectionString = cls_statics.p_eigenschaften.p_fb_connection_string_builder.ConnectionString;

                lv_bo_return = true;

                #endregion
            }
            lv_byte_k = 0;

            return lv_bo_return;
        }

        /// <summary>
        /// Creates a new database file at l_datei and confirms afterwards that the file exists. It
        /// returns true only when both the create call and the existence check succeed.
        /// p_f_fb_db_auslesen calls it when the ini database file is missing.
        /// </summary>
        private static bool pr_f_fb_datenbank_erzeugen_v2(string l_datei)
        {
            cls_startwerte.p_v_default();

            string lv_connection_string;
            bool lv_bo_return;
            bool lv_bo_created_db = false;
            bool lv_bo_db_file_exists;
            int lv_int_err = 0;
            int lv_int_ausfuehrungen = 0;
            byte lv_byte_i, lv_byte_j, lv_byte_k;

            lv_bo_return = false;

            lv_byte_i = 1;
            lv_byte_j = 1;
            for (; lv_byte_j == lv_byte_i; lv_byte_j++)
            {
                #region 1

                // #
                lv_int_err++;
                // A null or empty path fails the only precondition, and the work loop is then
                // skipped through the gate.
                if (l_datei == null ||
                    l_datei.Length == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                #endregion
            }
            lv_byte_j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                lv_byte_i = 0;
            }

            lv_byte_k = 1;
            for (; lv_byte_k == lv_byte_i; lv_byte_k++)
            {
                #region #

                cls_loggen.p_f_meldung_loggen("Neue Datenbank angelegen ...");

                lv_connection_string = string.Empty;
                // The creation string is built separately from the builder because CreateDatabase
                // takes a raw connection string. Building it also rewrites p_fb_client_library as
                // a side effect.
                lv_connection_string = pr_f_conn_string_db_anlegen(l_datei);

                // #
                lv_int_err++;
                // Guards the create call against an empty connection string; a failure here
                // reports its step number and leaves the work loop.
                if (lv_connection_string == null ||
                    lv_connection_string.Length == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                try
                {
                    // lv_int_ausfuehrungen counts the try blocks entered, so the error handler
                    // receives the number of the attempt that failed.
                    lv_int_ausfuehrungen++;
                    lv_bo_created_db = false;

                    // The provider's CreateDatabase receives the page size default from
                    // cls_statics, forced writes switched on and overwrite switched off, so an
                    // existing file at this path is not replaced.
                    FbConnection.CreateDatabase(lv_connection_string, cls_statics.p_fb_database_page_size_default, true, false);
                    // Set only when CreateDatabase returned without throwing; any exception leaves
                    // it false.
                    lv_bo_created_db = true;
                }
                catch (Exception ex)
                {
                    // The exception is only reported here. The false flag is what stops the method
                    // in the next check.
                    cls_try.p_f_err(ex, true, true, false, lv_int_ausfuehrungen.ToString());
                }

                // #
                lv_int_err++;
                if (!lv_bo_created_db)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_bo_db_file_exists = false;

                // A successful call is not taken as proof: the file must also be found at l_datei.
                // Otherwise the user is warned and the failure is reported in the check below.
                lv_bo_db_file_exists = cls_dateisystem.p_f_datei_existiert(l_datei);
                if (!lv_bo_db_file_exists)
                {
                    cls_msgbox.p_f_frm_msgbox_warnung_ok("Beim Anlegen der Datenbank ist ein Fehler aufgetreten.", true, null, true);
                }

                // #
                lv_int_err++;
                if (!lv_bo_db_file_exists)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                cls_loggen.p_f_meldung_loggen("Neue Datenbank erfolgreich angelegt.");

                // Returns true only after the new file was seen on disk.
                lv_bo_return = true;
                #endregion
            }
            lv_byte_k = 0;

            return lv_bo_return;
        }

        /// <summary>
        /// Builds a semicolon-separated key=value connection string for CreateDatabase from the
        /// defaults on cls_statics and the given file path. It starts with
        /// User="…";Password="…";Database=&lt;path&gt;; and ends with ClientLibrary=&lt;full
        /// path&gt;; including a trailing semicolon.
        /// </summary>
        private static string pr_f_conn_string_db_anlegen(string l_fb_datei)
        {
            string lv_return;
            string lv_fb_client_library = null;

            // Client_library nachträglich korrigieren
            lv_fb_client_library = string.Empty;
            // The client library path is rebuilt on every call from program folder, backslash and
            // cls_statics.p_fb_client_library, then written back to p_eigenschaften.
            // pr_f_connection_string_definieren later finds the property filled and keeps it.
            // Repeated calls give the same path, because the static file name, not the property,
            // is the source.
            lv_fb_client_library += cls_statics.p_eigenschaften.p_programm_ordner;
            lv_fb_client_library += "\\";

            lv_fb_client_library += cls_statics.p_fb_client_library;

            cls_statics.p_eigenschaften.p_fb_client_library = lv_fb_client_library;

            lv_return = string.Empty;

            // User and password are wrapped in double quotes so that each value is read as one
            // token by the connection string parser, even if it contains a semicolon.
            lv_return += "User=" + "\"" + cls_statics.p_fb_user_id + "\"";
            lv_return += ";";

            lv_return += "Password=" + "\"" + cls_statics.p_fb_password + "\"";
            lv_return += ";";

            // The database path is appended without quotes, exactly as passed in.
            lv_return += "Database=" + l_fb_datei;
            lv_return += ";";

            lv_return += "DataSource=" + cls_statics.p_fb_connection_data_source_default;
            lv_return += ";";

            lv_return += "Port=" + cls_statics.p_fb_connection_port_number_default;
            lv_return += ";";

            lv_return += "Dialect=" + cls_statics.p_fb_connection_dialect_default;
            lv_return += ";";

            // Uses the database character set string as Charset for the create call, not the
            // connection character set default that the builder uses.
            lv_return += "Charset=" + cls_statics.p_fb_database_character_set_default_string;
            lv_return += ";";

            // Enum.GetName turns the FbServerType value into its member name, so the string holds
            // the name rather than the number.
            lv_return += "ServerType=" + System.Enum.GetName(
                                                             typeof(FirebirdSql.Data.FirebirdClient.FbServerType),
                                                             cls_statics.p_fb_connection_server_type);
            lv_return += ";";

            lv_return += "Packet Size=" + cls_statics.p_fb_connection_packet_size_default;
            lv_return += ";";

            lv_return += "Role=" + cls_statics.p_fb_database_role_default;
            lv_return += ";";

            lv_return += "Connection lifetime=" + cls_statics.p_fb_connection_connection_lifetime_default;
            lv_return += ";";

            // Convert.ToString of a bool yields "True" or "False", which the connection string
            // parser accepts.
            lv_return += "Pooling=" + Convert.ToString(cls_statics.p_fb_connection_pooling_default);
            lv_return += ";";

            lv_return += "MinPoolSize=" + cls_statics.p_fb_connection_min_pool_size_default;
            lv_return += ";";

            lv_return += "MaxPoolSize=" + cls_statics.p_fb_connection_max_pool_size_default;
            lv_return += ";";

            // Reads the property just rewritten above, so the connection string holds the full
            // library path.
            lv_return += "ClientLibrary=" + cls_statics.p_eigenschaften.p_fb_client_library;
            lv_return += ";";

            return lv_return;
        }

        /// <summary>
        /// Commits the given transaction and returns true. A null transaction counts as success,
        /// since there is nothing to commit. On failure it reports the exception, stores the
        /// handler's result in p_stop, warns the user and returns false.
        /// </summary>
        private static bool pr_f_transaction_commit(FbTransaction l_fb_transaction)
        {
            string lv_str;

            int lv_int_ausfuehrungen = 0;
            bool lv_bo_return;

            // p_f_fb_datenbank_schreiben can pass null here when it never got as far as starting a
            // transaction.
            if (l_fb_transaction == null)
            {
                return true;
            }

            try
            {
                lv_int_ausfuehrungen++;
                l_fb_transaction.Commit();

                return true;
            }
            catch (Exception ex)
            {
                // Here the exception handler's own result decides p_stop, so a failed commit can
                // halt all later database work in this class.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, lv_int_ausfuehrungen.ToString());
            }

            lv_str = string.Empty;
            lv_str += "Beim Festschreiben (Commit) ist ein Fehler aufgetreten.";

            // The warning sits after the try block, so it only appears on the failure path;
            // success returns inside the try.
            cls_msgbox.p_f_frm_msgbox_warnung_ok(lv_str, true, null, true);

            lv_bo_return = false;
            return lv_bo_return;
        }

        /// <summary>
        /// Same contract as pr_f_transaction_commit, applied to rollback: null counts as success,
        /// while a failure warns the user, may set p_stop and returns false.
        /// </summary>
        private static bool pr_f_transaction_rollback(FbTransaction l_fb_transaction)
        {
            string lv_str;

            int lv_int_ausfuehrungen = 0;
            bool lv_bo_return;

            if (l_fb_transaction == null)
            {
                return true;
            }

            try
            {
                lv_int_ausfuehrungen++;
                // Called by p_f_fb_datenbank_schreiben when the statement or its commit failed.
                l_fb_transaction.Rollback();

                return true;
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, lv_int_ausfuehrungen.ToString());
            }

            lv_str = string.Empty;
            lv_str += "Beim Rollback ist ein Fehler aufgetreten.";

            cls_msgbox.p_f_frm_msgbox_warnung_ok(lv_str, true, null, true);

            lv_bo_return = false;
            return lv_bo_return;
        }

        /// <summary>
        /// Runs l_sql_string through a data reader and returns the reader's schema table, whose
        /// rows describe the result columns; it returns null if any check fails. The shared
        /// connection is opened if needed and closed at the end only when
        /// l_datenbank_verbindung_schliessen is true.
        /// </summary>
        private static DataTable pr_f_fb_data_reader_schema_nach_data_table(string l_sql_string,
                                                                             bool l_datenbank_verbindung_schliessen)
        {
            cls_startwerte.p_v_default();

            FbCommand lv_fb_command = null;
            FbDataReader lv_fb_datareader = null;

            DataTable lv_db_datatable = null;
            Exception lv_exception = null;

            int lv_column_count;

            bool lv_bo_datenbank_schliessen;
            bool lv_bo_pfa_erfolgreich = false;
            DataTable lv_return;

            int lv_int_ausfuehrungen = 0;

            int lv_int_err = 0;

            byte lv_byte_i, lv_byte_j, lv_byte_k;

            lv_return = null;

            lv_byte_i = 1;
            lv_byte_j = 1;
            for (; lv_byte_j == lv_byte_i; lv_byte_j++)
            {
                #region 1

                // #
                lv_int_err++;
                // The shared connection must have been created by pr_f_connection_definieren; a
                // null connection stops the method before any SQL is built.
                if (cls_statics.p_eigenschaften.p_fb_connection == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // #
                lv_int_err++;
                if (l_sql_string == null ||
                    l_sql_string.Length == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion
            }
            lv_byte_j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                lv_byte_i = 0;
            }

            lv_byte_k = 1;
            for (; lv_byte_k == lv_byte_i; lv_byte_k++)
            {
                #region #

                // Any state other than Open makes the method call p_f_fb_db_oeffnen; failure to
                // open reports the step number and leaves the work loop.
                if (cls_statics.p_eigenschaften.p_fb_connection.State != ConnectionState.Open)
                {
                    lv_bo_datenbank_schliessen = false;
                    lv_bo_datenbank_schliessen = p_f_fb_db_oeffnen();

                    // #
                    lv_int_err++;
                    if (!lv_bo_datenbank_schliessen)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }

                lv_fb_command = null;
                lv_fb_command = new FirebirdSql.Data.FirebirdClient.FbCommand();

                // The SQL is used as given: quoted names are not passed through
                // pr_f_sql_namen_kuerzen on this path.
                lv_fb_command.CommandText = l_sql_string;
                lv_fb_command.Connection = cls_statics.p_eigenschaften.p_fb_connection;

                lv_exception = null;
                try
                {
                    lv_int_ausfuehrungen++;
                    lv_bo_pfa_erfolgreich = false;

                    lv_fb_datareader = null;
                    // If ExecuteReader throws, the reader stays null, and the null check below
                    // turns that into a stop.
                    lv_fb_datareader = lv_fb_command.ExecuteReader();

                    lv_bo_pfa_erfolgreich = true;
                }
                catch (Exception ex)
                {
                    cls_exception.p_f_exception(ex, true, lv_int_err.ToString());
                }

                if (!lv_bo_pfa_erfolgreich)
                {
                    // On failure the SQL text itself is written to the error log for diagnosis.
                    cls_fehler_loggen.p_f_meldung_loggen(l_sql_string);
                }

                if (lv_exception != null)
                {
                    // #
                    lv_int_err++;
                    if (lv_exception.Message.Contains("no permission"))
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }

                // #
                lv_int_err++;
                // A null reader means ExecuteReader failed, so there is no schema to read.
                if (lv_fb_datareader == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                try
                {
                    lv_int_ausfuehrungen++;
                    lv_bo_pfa_erfolgreich = false;

                    lv_db_datatable = null;
                    // GetSchemaTable returns one row per result column, carrying metadata such as
                    // the column's name and type.
                    lv_db_datatable = lv_fb_datareader.GetSchemaTable();

                    lv_bo_pfa_erfolgreich = true;
                }
                catch (Exception ex)
                {
                    cls_exception.p_f_exception(ex, true, lv_int_err.ToString());
                }

                if (!lv_bo_pfa_erfolgreich)
                {
                    cls_fehler_loggen.p_f_meldung_loggen(l_sql_string);
                }

                // #
                lv_int_err++;
                if (lv_db_datatable == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_column_count = 0;
                lv_column_count = lv_db_datatable.Columns.Count;

                // #
                lv_int_err++;
                // This counts the schema table's own metadata columns, not the rows that describe
                // the query's columns.
                if (lv_column_count == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // lv_return is set only on the full success path and stays null otherwise.
                lv_return = lv_db_datatable;
                #endregion
            }
            lv_byte_k = 0;

            // Closing happens after the work loop whether or not it succeeded, so a caller that
            // asked for closing gets it on failure too.
            if (l_datenbank_verbindung_schliessen)
            {
                lv_bo_datenbank_schliessen = false;
                lv_bo_datenbank_schliessen = p_f_fb_db_schliessen();
            }

            // The reader is closed first if still open; reader, command and table are then handed
            // to cls_dispose, and their locals take the returned values.
            if (lv_fb_datareader != null)
            {
                if (!lv_fb_datareader.IsClosed)
                {
                    lv_fb_datareader.Close();
                }
            }

            lv_fb_datareader = cls_dispose.p_f_dispose_fb_datareader(lv_fb_datareader);
            lv_fb_command = cls_dispose.p_f_dispose_fb_command(lv_fb_command);
            lv_db_datatable = cls_dispose.p_f_dispose_datatable(lv_db_datatable);

            lv_fb_command = null;
            lv_fb_datareader = null;
            lv_db_datatable = null;

            lv_exception = null;

            // lv_return was assigned inside the work loop and is not reassigned by the cleanup
            // above.
            return lv_return;
        }

        /// <summary>
        /// Executes l_sql_string and copies every row of the result into a new DataTable whose
        /// columns take the reader's names and .NET field types. It returns null on any failure.
        /// Opening, and closing on request, of the shared connection follow the same rules as in
        /// the other reading methods.
        /// </summary>
        private static DataTable pr_f_fb_data_reader_daten_nach_data_table(string l_sql_string,
                                                                           bool l_datenbank_verbindung_schliessen)
        {
            cls_startwerte.p_v_default();

            FbCommand lv_fb_command = null;
            FbDataReader lv_fb_datareader = null;

            DataTable lv_fb_datatable = null;
            List<object> lv_list_datawerte = null;
            Type lv_type_column = null;

            string lv_column_name = null;

            int lv_column_count = 0;
            int lv_int_i;
            int lv_int_ausfuehrungen = 0;

            bool lv_bo_datenbank_schliessen;
            bool lv_bo_pfa_erfolgreich = false;

            DataTable lv_return;

            int lv_int_err = 0;

            byte lv_byte_i, lv_byte_j, lv_byte_k;

            lv_return = null;

            lv_byte_i = 1;
            lv_byte_j = 1;
            for (; lv_byte_j == lv_byte_i; lv_byte_j++)
            {
                #region 1

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_fb_connection == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // #
                lv_int_err++;
                if (l_sql_string == null ||
                    l_sql_string.Length == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion
            }
            lv_byte_j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                lv_byte_i = 0;
            }

            lv_byte_k = 1;
            for (; lv_byte_k == lv_byte_i; lv_byte_k++)
            {
                #region #

                if (cls_statics.p_eigenschaften.p_fb_connection.State != ConnectionState.Open)
                {
                    lv_bo_datenbank_schliessen = false;
                    lv_bo_datenbank_schliessen = p_f_fb_db_oeffnen();

                    // #
                    lv_int_err++;
                    if (!lv_bo_datenbank_schliessen)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }

                lv_fb_command = null;
                lv_fb_command = new FirebirdSql.Data.FirebirdClient.FbCommand();

                // Setting CommandText and Connection is wrapped in try, so a failure there is
                // reported and stops the method before anything is executed.
                try
                {
                    lv_int_ausfuehrungen++;
                    lv_bo_pfa_erfolgreich = false;

                    // The SQL is passed as given, so quoted names reach the server exactly as
                    // written.
                    lv_fb_command.CommandText = l_sql_string;
                    lv_fb_command.Connection = cls_statics.p_eigenschaften.p_fb_connection;

                    lv_bo_pfa_erfolgreich = true;
                }
                catch (Exception ex)
                {
                    cls_try.p_f_err(ex, true, true, false, lv_int_ausfuehrungen.ToString());
                }

                if (!lv_bo_pfa_erfolgreich)
                {
                    cls_fehler_loggen.p_f_meldung_loggen(l_sql_string);
                }

                // #
                lv_int_err++;
                if (!lv_bo_pfa_erfolgreich)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                try
                {
                    lv_int_ausfuehrungen++;
                    lv_bo_pfa_erfolgreich = false;

                    lv_int_i = 0;
                    // ExecuteNonQuery must succeed before the reader is opened; the count it
                    // returns is held in lv_int_i and then overwritten.
                    lv_int_i = lv_fb_command.ExecuteNonQuery();

                    lv_bo_pfa_erfolgreich = true;
                }
                catch (Exception ex)
                {
                    cls_exception.p_f_exception(ex, true, lv_int_err.ToString());
                }

                if (!lv_bo_pfa_erfolgreich)
                {
                    cls_fehler_loggen.p_f_meldung_loggen(l_sql_string);
                }

                // #
                lv_int_err++;
                if (!lv_bo_pfa_erfolgreich)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                try
                {
                    lv_int_ausfuehrungen++;
                    lv_bo_pfa_erfolgreich = false;

                    lv_fb_datareader = null;
                    // The reader is opened on the same command object and connection.
                    lv_fb_datareader = lv_fb_command.ExecuteReader();

                    lv_bo_pfa_erfolgreich = true;
                }
                catch (Exception ex)
                {
                    cls_exception.p_f_exception(ex, true, lv_int_err.ToString());
                }

                if (!lv_bo_pfa_erfolgreich)
                {
                    cls_fehler_loggen.p_f_meldung_loggen(l_sql_string);
                }

                // #
                lv_int_err++;
                if (lv_fb_datareader == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_fb_datatable = null;
                lv_fb_datatable = new System.Data.DataTable();

                try
                {
                    lv_int_ausfuehrungen++;
                    lv_bo_pfa_erfolgreich = false;

                    lv_column_count = 0;
                    // FieldCount is the number of result columns. With zero columns the table
                    // stays without columns, and the check after the row copy stops the method.
                    lv_column_count = lv_fb_datareader.FieldCount;

                    for (lv_int_i = 0; lv_int_i < lv_column_count; lv_int_i++)
                    {
                        lv_column_name = string.Empty;
                        lv_column_name = lv_fb_datareader.GetName(lv_int_i);

                        lv_type_column = null;
                        lv_type_column = lv_fb_datareader.GetFieldType(lv_int_i);

                        // Each DataTable column is named and typed from the reader; for example, a
                        // BIGINT result column becomes a column of type Int64.
                        lv_fb_datatable.Columns.Add(lv_column_name, lv_type_column);
                    }
                    lv_int_i = 0;

                    // This break leaves the outer single-pass loop, not the finished column loop,
                    // so the success flag stays false.
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    lv_bo_pfa_erfolgreich = true;
                }
                catch (Exception ex)
                {
                    cls_try.p_f_err(ex, true, true, false, lv_int_ausfuehrungen.ToString());
                }

                // #
                lv_int_err++;
                if (!lv_bo_pfa_erfolgreich)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                try
                {
                    lv_int_ausfuehrungen++;
                    lv_bo_pfa_erfolgreich = false;

                    // Read advances one row at a time and returns false once the result is
                    // exhausted; an empty result simply adds no rows.
                    while (lv_fb_datareader.Read())
                    {
                        // DataTable wird um die Daten aus der Datenbank ergänzt
                        lv_list_datawerte = null;
                        // A new list is made for each row; its array form supplies the values in
                        // column order to Rows.Add.
                        lv_list_datawerte = new List<object>();

                        for (lv_int_i = 0; lv_int_i < lv_column_count; lv_int_i++)
                        {
                            // GetValue returns DBNull.Value for SQL NULL, which a DataTable column
                            // accepts.
                            lv_list_datawerte.Add(lv_fb_datareader.GetValue(lv_int_i));
                        }
                        lv_int_i = 0;

                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            // Leaves only the while loop; the check right after it then leaves the
                            // outer loop.
                            break;
                        }

                        // Rows.Add with an object array maps values to columns by position, which
                        // matches because columns and values both come from index lv_int_i.
                        lv_fb_datatable.Rows.Add(lv_list_datawerte.ToArray());
                    }

                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    lv_bo_pfa_erfolgreich = true;
                }
                catch (Exception ex)
                {
                    cls_try.p_f_err(ex, true, true, false, lv_int_ausfuehrungen.ToString());
                }

                // #
                lv_int_err++;
                if (!lv_bo_pfa_erfolgreich)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // Zero columns means the query produced no result columns, and the method then
                // fails even though it executed.
                lv_column_count = 0;
                lv_column_count = lv_fb_datatable.Columns.Count;

                // #
                lv_int_err++;
                if (lv_column_count == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // Returned only when the columns were built and every row was copied.
                lv_return = lv_fb_datatable;
                #endregion
            }
            lv_byte_k = 0;

            // Closing depends only on the caller's flag, not on whether the read succeeded.
            if (l_datenbank_verbindung_schliessen)
            {
                lv_bo_datenbank_schliessen = false;
                lv_bo_datenbank_schliessen = p_f_fb_db_schliessen();
            }

            if (lv_fb_datareader != null)
            {
                if (!lv_fb_datareader.IsClosed)
                {
                    lv_fb_datareader.Close();
                }
            }

            lv_fb_datareader = cls_dispose.p_f_dispose_fb_datareader(lv_fb_datareader);
            lv_fb_command = cls_dispose.p_f_dispose_fb_command(lv_fb_command);
            lv_fb_datatable = cls_dispose.p_f_dispose_datatable(lv_fb_datatable);

            lv_fb_command = null;
            lv_fb_datareader = null;
            lv_fb_datatable = null;
            lv_list_datawerte = null;
            lv_type_column = null;

            return lv_return;
        }

        /// <summary>
        /// Appends one value, preceded by a comma and space, to a SQL text under construction and
        /// returns the extended text. The form of the value is chosen by the column's DataType. If
        /// l_datacolumn is not a DataColumn, the text comes back unchanged.
        /// </summary>
        private static string pr_v_sql_string_zusammensetzen(string l_sql_string,
                                                             object l_datacolumn,
                                                             object l_aktuelles_wert_objekt)
        {
            DataColumn lv_datacolumn;
            string lv_wert_string;

            // The column is taken as object, so the type test comes first and guards the cast
            // further down.
            if (!(l_datacolumn is DataColumn))
            {
                return l_sql_string;
            }

            lv_wert_string = string.Empty;

            // DBNull and a null reference both become the SQL literal NULL, so "VALUES (1" turns
            // into "VALUES (1, NULL".
            if (l_aktuelles_wert_objekt is System.DBNull ||
                l_aktuelles_wert_objekt == null)
            {
                l_sql_string += ", NULL";
                return l_sql_string;
            }

            lv_wert_string = Convert.ToString(l_aktuelles_wert_objekt);

            // A value whose string form is empty is also written as NULL, so an empty text is
            // never stored as an empty string literal.
            if (string.IsNullOrEmpty(lv_wert_string))
            {
                l_sql_string += ", NULL";
                return l_sql_string;
            }

            lv_datacolumn = null;
            lv_datacolumn = l_datacolumn as DataColumn;

            // Only DataTypes string, short, int, long, decimal and DateTime have a branch below.
            if (lv_datacolumn.DataType == typeof(string))
            {
                // Strings are wrapped in single quotes as they are, so a value abc appends ,
                // 'abc'.
                l_sql_string += ", " + "'" + l_aktuelles_wert_objekt + "'";
            }
            else if (lv_datacolumn.DataType == typeof(short))
            {
                // The integer types are appended in their default string form, without quotes.
                l_sql_string += ", " + l_aktuelles_wert_objekt;
            }
            else if (lv_datacolumn.DataType == typeof(int))
            {
                l_sql_string += ", " + l_aktuelles_wert_objekt;
            }
            else if (lv_datacolumn.DataType == typeof(long))
            {
                l_sql_string += ", " + l_aktuelles_wert_objekt;
            }
            else if (lv_datacolumn.DataType == typeof(decimal))
            {
                // The decimal is converted with the current culture and every comma is replaced by
                // a point, so 12,50 under a comma culture becomes 12.50, the form SQL expects.
                l_sql_string += ", " + Convert.ToString(l_aktuelles_wert_objekt).Replace(",", ".");
            }
            else if (lv_datacolumn.DataType == typeof(DateTime))
            {
                // DateTime values are quoted in their default string form for the current culture.
                l_sql_string += ", " + "'" + l_aktuelles_wert_objekt + "'";
            }

            // Any other DataType, such as bool or double, matches no branch, so the text is
            // returned with nothing appended.
            lv_datacolumn = null;
            return l_sql_string;
        }

        /// <summary>
        /// Makes sure every DataTable in l_liste_datenbank_tabellen has a table of the same name in
        /// the database. It reads the existing tables through GetSchema, then calls
        /// pr_f_db_tabelle_anlegen for each one not found. It returns true when all of them are
        /// present or created; columns are handled afterwards by p_f_db_tabellen_spalten_anlegen.
        /// </summary>
        private static bool pr_f_db_tabellen_anlegen(cls_liste_datatables l_liste_datenbank_tabellen,
                                                     bool l_datenbank_verbindung_schliessen)
        {
            cls_startwerte.p_v_default();

            bool lv_bo_return = false;

            string lv_current_db_table_name;
            string lv_table_name;

            DataTable lv_current_db_datatable = null;
            DataTable lv_db_datatable = null;

            DataRow lv_row = null;

            List<string> lv_list_db_tables = null;

            bool lv_bo_datenbank_schliessen;
            int lv_int_table_count;
            int lv_int_i, lv_int_j;

            int lv_int_err = 0;
            byte lv_byte_i, lv_byte_j, lv_byte_k;

            lv_bo_return = false;

            lv_byte_i = 1;
            lv_byte_j = 1;
            for (; lv_byte_j == lv_byte_i; lv_byte_j++)
            {
                #region 1

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_fb_connection == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // #
                lv_int_err++;
                // A null list fails this check; an empty list passes and creates nothing.
                if (l_liste_datenbank_tabellen == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                #endregion
            }
            lv_byte_j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                lv_byte_i = 0;
            }

            lv_byte_k = 1;
            for (; lv_byte_k == lv_byte_i; lv_byte_k++)
            {
                #region #

                // Opens the shared connection if needed, because GetSchema below needs an open
                // connection.
                if (cls_statics.p_eigenschaften.p_fb_connection.State != ConnectionState.Open)
                {
                    lv_bo_datenbank_schliessen = false;
                    lv_bo_datenbank_schliessen = p_f_fb_db_oeffnen();

                    // #
                    lv_int_err++;
                    if (!lv_bo_datenbank_schliessen)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }

                lv_db_datatable = null;
                // GetSchema("Tables") returns one row per table known to the database, with its
                // name in TABLE_NAME and its kind in TABLE_TYPE.
                lv_db_datatable = cls_statics.p_eigenschaften.p_fb_connection.GetSchema("Tables");

                // #
                lv_int_err++;
                if (lv_db_datatable == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                cls_loggen.p_f_meldung_loggen("Erforderliche Datenbank Tabellen suchen ...");

                lv_list_db_tables = null;
                lv_list_db_tables = new List<string>();

                lv_int_table_count = 0;
                // Collecting only the names first makes each existence test below a plain list
                // search.
                lv_int_table_count = lv_db_datatable.Rows.Count;

                for (lv_int_i = 0; lv_int_i < lv_int_table_count; lv_int_i++)
                {
                    lv_row = null;
                    lv_row = lv_db_datatable.Rows[lv_int_i];

                    lv_table_name = string.Empty;
                    // lv_table_name holds the TABLE_TYPE value here, not a table name.
                    lv_table_name = Convert.ToString(lv_row["TABLE_TYPE"]);

                    // Only rows typed exactly TABLE are kept, so the existence check compares only
                    // against those tables.
                    if (lv_table_name != "TABLE")
                    {
                        continue;
                    }

                    lv_current_db_table_name = string.Empty;
                    lv_current_db_table_name = Convert.ToString(lv_row["TABLE_NAME"]);

                    // Names are stored as the server reports them, with no shortening or case
                    // change.
                    lv_list_db_tables.Add(lv_current_db_table_name);
                }
                lv_int_i = 0;

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_int_table_count = 0;
                // Now walks the required tables in list order; a table is created only when its
                // shortened name is not already present.
                lv_int_table_count = l_liste_datenbank_tabellen.Count;

                for (lv_int_j = 0; lv_int_j < lv_int_table_count; lv_int_j++)
                {
                    lv_current_db_datatable = null;
                    lv_current_db_datatable = l_liste_datenbank_tabellen[lv_int_j];

                    lv_current_db_table_name = string.Empty;
                    lv_current_db_table_name = lv_current_db_datatable.TableName;

                    bool lv_bo_db_table_exists = false;

                    // The required name is shortened with p_f_fb_name before the lookup, because
                    // tables are created through pr_f_sql_namen_kuerzen and exist under the
                    // shortened name. SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS, 40 characters
                    // long, is searched as its first 24 characters, an underscore and six hex
                    // digits. The comparison is case-sensitive.
                    lv_bo_db_table_exists = lv_list_db_tables.Contains(p_f_fb_name(lv_current_db_table_name));

                    if (lv_bo_db_table_exists)
                    {
                        continue;
                    }

                    lv_bo_datenbank_schliessen = false;
                    // The unshortened name is passed, because shortening happens when
                    // p_f_fb_datenbank_schreiben runs each statement. false keeps the connection
                    // open between tables.
                    lv_bo_datenbank_schliessen = pr_f_db_tabelle_anlegen(lv_current_db_table_name, false);

                    // #
                    lv_int_err++;
                    if (!lv_bo_datenbank_schliessen)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                    }
                    // Leaves the table loop; the check after it then leaves the outer loop, so
                    // later tables are not created.
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }
                lv_int_j = 0;

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // True only when the table loop finished without p_stop being set.
                lv_bo_return = true;
                #endregion
            }
            lv_byte_k = 0;

            // Closing uses p_f_fb_db_schliessen and runs whether or not the work succeeded.
            if (l_datenbank_verbindung_schliessen)
            {
                lv_bo_datenbank_schliessen = false;
                lv_bo_datenbank_schliessen = p_f_fb_db_schliessen();
            }

            lv_current_db_datatable = cls_dispose.p_f_dispose_datatable(lv_current_db_datatable);
            lv_db_datatable = cls_dispose.p_f_dispose_datatable(lv_db_datatable);

            // #
            lv_current_db_datatable = null;
            lv_db_datatable = null;
            lv_row = null;
            lv_list_db_tables = null;

            return lv_bo_return;
        }

        /// <summary>
        /// Creates one table with a BIGINT ID primary key, a BIGINT invoice_id column, a sequence,
        /// and a before-insert trigger that fills or advances ID. It uses five statements, each
        /// committed by p_f_fb_datenbank_schreiben in its own transaction. The order matters: the
        /// table must exist before it is altered, and the sequence before the trigger that calls
        /// it.
        /// </summary>
        private static bool pr_f_db_tabelle_anlegen(string l_tabellenname,
                                                    bool l_datenbank_verbindung_schliessen)
        {
            cls_startwerte.p_v_default();

            string lv_sql;
            string lv_pk;
            string lv_gen;
            string lv_bi;

            bool lv_bo_return;
            bool lv_bo_datenbank_schliessen;

            int lv_int_err = 0;
            byte lv_byte_i, lv_byte_j, lv_byte_k;

            lv_bo_return = false;

            lv_byte_i = 1;
            lv_byte_j = 1;
            for (; lv_byte_j == lv_byte_i; lv_byte_j++)
            {
                #region 1

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_fb_connection == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // #
                lv_int_err++;
                if (l_tabellenname == null ||
                    l_tabellenname.Length == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                #endregion
            }
            lv_byte_j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                lv_byte_i = 0;
            }

            lv_byte_k = 1;
            for (; lv_byte_k == lv_byte_i; lv_byte_k++)
            {
                #region #

                if (cls_statics.p_eigenschaften.p_fb_connection.State != ConnectionState.Open)
                {
                    lv_bo_datenbank_schliessen = false;
                    lv_bo_datenbank_schliessen = p_f_fb_db_oeffnen();

                    // #
                    lv_int_err++;
                    if (!lv_bo_datenbank_schliessen)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }

                cls_loggen.p_f_meldung_loggen("Datenbank Tabelle anlegen ...");

                lv_sql = string.Empty;
                // ID is declared NOT NULL because a Firebird primary key column must not allow
                // nulls.
                lv_sql = cls_texte.p_f_format_2_parameter("CREATE TABLE \"{0}\" (\"{1}\" BigInt NOT NULL);",
                                                          l_tabellenname, "ID");

                // #
                lv_int_err++;
                // The format helper runs between steps. If p_stop is set by this point, the step
                // number is reported and the loop is left before any SQL is sent.
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_bo_datenbank_schliessen = false;
                // Every statement commits on its own, so a failure in a later step leaves the
                // earlier parts in the database.
                lv_bo_datenbank_schliessen = p_f_fb_datenbank_schreiben(lv_sql, false);

                // #
                lv_int_err++;
                if (!lv_bo_datenbank_schliessen)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_sql = string.Empty;
                // invoice_id carries the link to the invoice row; p_f_rechnung_bereits_gespeichert
                // reads it from INVOICE and filters SELLER and BUYER by it.
                lv_sql = cls_texte.p_f_format_2_parameter("ALTER TABLE \"{0}\" ADD \"{1}\" BigInt;",
                                                          l_tabellenname, "invoice_id");

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_bo_datenbank_schliessen = false;
                lv_bo_datenbank_schliessen = p_f_fb_datenbank_schreiben(lv_sql, false);

                // #
                lv_int_err++;
                if (!lv_bo_datenbank_schliessen)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_pk = string.Empty;
                // The constraint name joins PK, the table name and ID, for example PKBUYERID for
                // BUYER. A longer result is shortened when the statement runs.
                lv_pk = cls_texte.p_f_format_2_parameter("PK{0}{1}", l_tabellenname, "ID");

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_sql = string.Empty;
                // The primary key is added in its own ALTER, after the table and its NOT NULL ID
                // column exist.
                lv_sql = cls_texte.p_f_format_3_parameter("ALTER TABLE \"{0}\" ADD CONSTRAINT \"{1}\" PRIMARY KEY (\"{2}\");",
                                                          l_tabellenname, lv_pk, "ID");

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_bo_datenbank_schliessen = false;
                lv_bo_datenbank_schliessen = p_f_fb_datenbank_schreiben(lv_sql, false);

                // #
                lv_int_err++;
                if (!lv_bo_datenbank_schliessen)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_gen = string.Empty;
                // The sequence name GAI, table, ID must match the name that
                // p_f_next_wert_des_generators_als_long builds with column ID, or that method
                // would ask for a different generator.
                lv_gen = cls_texte.p_f_format_2_parameter("GAI{0}{1}", l_tabellenname, "ID");

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_sql = string.Empty;
                // The sequence is created before the trigger, whose body refers to it by name.
                lv_sql = cls_texte.p_f_format_1_parameter("CREATE SEQUENCE \"{0}\";",
                                                          lv_gen);

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_bo_datenbank_schliessen = false;
                lv_bo_datenbank_schliessen = p_f_fb_datenbank_schreiben(lv_sql, false);

                // #
                lv_int_err++;
                if (!lv_bo_datenbank_schliessen)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_bi = string.Empty;
                // The trigger name follows the same pattern with the prefix TAI, for example
                // TAIBUYERID.
                lv_bi = cls_texte.p_f_format_2_parameter("TAI{0}{1}", l_tabellenname, "ID");

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_sql = string.Empty;

                // The trigger fires before each insert, at position 0, and declares TMP to hold
                // the generator's current value.
                lv_sql += cls_texte.p_f_format_2_parameter("CREATE TRIGGER \"{0}\" FOR \"{1}\" ACTIVE BEFORE INSERT POSITION 0 AS DECLARE VARIABLE TMP BIGINT; ",
                                                           lv_bi, l_tabellenname);

                // An insert without an ID gets the next generator value; GEN_ID with step 1
                // increments the generator and returns the new value.
                lv_sql += cls_texte.p_f_format_2_parameter("BEGIN IF (NEW.\"{0}\" IS NULL) THEN NEW.\"{0}\" = GEN_ID(\"{1}\", 1); ",
                                                           "ID", lv_gen);

                // An explicit ID takes the else branch, where GEN_ID with step 0 reads the current
                // value without changing it.
                lv_sql += cls_texte.p_f_format_1_parameter("ELSE BEGIN TMP = GEN_ID(\"{0}\", 0); ",
                                                           lv_gen);

                // When the explicit ID is ahead of the generator, the generator moves up by the
                // gap. With the generator at 5 and an insert of ID 9, TMP becomes 5, GEN_ID
                // advances by 4 to 9, and the next automatic ID is 10. An explicit ID at or below
                // the generator leaves it unchanged.
                lv_sql += cls_texte.p_f_format_2_parameter("IF (TMP < NEW.\"{0}\") THEN TMP = GEN_ID(\"{1}\", NEW.\"{0}\"-TMP); ",
                                                           "ID", lv_gen);

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // The first END closes the ELSE BEGIN block and the second closes the trigger
                // body's BEGIN.
                lv_sql += "END END;";

                lv_bo_datenbank_schliessen = false;
                // The trigger is the last of the five statements; only after it commits is the
                // table complete.
                lv_bo_datenbank_schliessen = p_f_fb_datenbank_schreiben(lv_sql, false);

                // #
                lv_int_err++;
                if (!lv_bo_datenbank_schliessen)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // Logged only after all five statements were committed.
                cls_loggen.p_f_meldung_loggen(cls_texte.p_f_format_1_parameter("Datenbank Tabelle \"{0}\" erfolgreich angelegt",
                                                                               l_tabellenname));

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_bo_return = true;
                #endregion
            }
            lv_byte_k = 0;

            // Each step passed false for closing, so the connection stays open across all five
            // statements and is closed at most once, here.
            if (l_datenbank_verbindung_schliessen)
            {
                lv_bo_datenbank_schliessen = false;
                lv_bo_datenbank_schliessen = p_f_fb_db_schliessen();
            }

            return lv_bo_return;
        }

        /// <summary>
        /// Checks that l_ds_db_tabellen is not null, then walks every table and every column of the
        /// DataSet. The column loop holds no statements, so the result is true whenever the check
        /// passed and p_stop was not set.
        /// </summary>
        private bool alt_pr_f_tabellen_spalten_anlegen_v2(DataSet l_ds_db_tabellen,
                                                              bool l_datenbank_verbindung_schliessen)
        {
            cls_startwerte.p_v_default();

            DataTable lv_table;
            DataColumnCollection lv_col_collection;

            bool lv_bo_return;

            int lv_int_err = 0;
            byte lv_byte_i, lv_byte_j, lv_byte_k;

            lv_bo_return = false;

            lv_byte_i = 1;
            lv_byte_j = 1;
            for (; lv_byte_j == lv_byte_i; lv_byte_j++)
            {
                #region 1

                // #
                lv_int_err++;
                if (l_ds_db_tabellen == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                #endregion
            }
            lv_byte_j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                lv_byte_i = 0;
            }

            lv_byte_k = 1;
            for (; lv_byte_k == lv_byte_i; lv_byte_k++)
            {
                #region #

                cls_loggen.p_f_meldung_loggen("Tabellenspalten anlegen ...");

                // Iterates the DataSet's tables in the order they were added.
                foreach (DataTable lv_current_table in l_ds_db_tabellen.Tables)
                {
                    lv_table = null;
                    lv_table = lv_current_table;

                    lv_col_collection = null;
                    lv_col_collection = lv_table.Columns;

                    foreach (DataColumn lv_col in lv_col_collection)
                    {
                    }
                }

                lv_bo_return = true;
                #endregion
            }
            lv_byte_k = 0;

            return lv_bo_return;
        }

        /// <summary>
        /// Returns a new list of 51 fixed table names, one per Add call, in the order written;
        /// every call builds a fresh list.
        /// </summary>
        private List<string> alt_pr_f_liste_der_db_dt_tabellen_namen_erstellen()
        {
            cls_startwerte.p_v_default();

            List<string> lv_list_tabellen_namen = null;

            cls_loggen.p_f_meldung_loggen("Liste mit den Tabellennamen erstellen ...");

            lv_list_tabellen_namen = null;
            lv_list_tabellen_namen = new List<string>();

            // No name in this list repeats. SELLER_TAX_REPRESENTATIVE_PARTY is exactly 31
            // characters long and keeps its name, while longer ones such as
            // SUB_INVOICE_LINE_ITEM_INFORMATION are shortened once they reach the database.
            lv_list_tabellen_namen.Add("INVOICE");
            lv_list_tabellen_namen.Add("ADDITIONAL_SUPPORTING_DOCUMENTS");
            lv_list_tabellen_namen.Add("BUYER");
            lv_list_tabellen_namen.Add("BUYER_CONTACT");
            lv_list_tabellen_namen.Add("BUYER_POSTAL_ADDRESS");
            lv_list_tabellen_namen.Add("CREDIT_TRANSFER");
            lv_list_tabellen_namen.Add("DELIVER_TO_ADDRESS");
            lv_list_tabellen_namen.Add("DELIVERY_INFORMATION");
            lv_list_tabellen_namen.Add("DIRECT_DEBIT");
            lv_list_tabellen_namen.Add("DOCUMENT_LEVEL_ALLOWANCES");
            lv_list_tabellen_namen.Add("DOCUMENT_LEVEL_CHARGES");
            lv_list_tabellen_namen.Add("DOCUMENT_TOTALS");
            lv_list_tabellen_namen.Add("INVOICEE");
            lv_list_tabellen_namen.Add("INVOICE_LINE");
            lv_list_tabellen_namen.Add("INVOICE_LINE_ALLOWANCES");
            lv_list_tabellen_namen.Add("INVOICE_LINE_CHARGES");
            lv_list_tabellen_namen.Add("INVOICE_LINE_PERIOD");
            lv_list_tabellen_namen.Add("INVOICE_NOTE");
            lv_list_tabellen_namen.Add("INVOICING_PERIOD");
            lv_list_tabellen_namen.Add("INVOICE_LINE_ITEM_ATTRIBUTES");
            lv_list_tabellen_namen.Add("INVOICE_LINE_ITEM_INFORMATION");
            lv_list_tabellen_namen.Add("INVOICE_LINE_VAT_INFORMATION");
            lv_list_tabellen_namen.Add("PAYEE");
            lv_list_tabellen_namen.Add("PAYMENT_CARD_INFORMATION");
            lv_list_tabellen_namen.Add("PAYMENT_INSTRUCTIONS");
            lv_list_tabellen_namen.Add("PRECEDING_INVOICE_REFERENCE");
            lv_list_tabellen_namen.Add("INVOICE_LINE_PRICE_DETAILS");
            lv_list_tabellen_namen.Add("PROCESS_CONTROL");
            lv_list_tabellen_namen.Add("SELLER");
            lv_list_tabellen_namen.Add("SELLER_CONTACT");
            lv_list_tabellen_namen.Add("SELLER_POSTAL_ADDRESS");
            lv_list_tabellen_namen.Add("SELLER_TAX_REPRESENTATIVE_PARTY");
            lv_list_tabellen_namen.Add("SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS");
            lv_list_tabellen_namen.Add("VAT_BREAKDOWN");
            lv_list_tabellen_namen.Add("THIRD_PARTY_PAYMENT");
            lv_list_tabellen_namen.Add("SUB_INVOICE_LINE");
            lv_list_tabellen_namen.Add("SUB_INVOICE_LINE_ALLOWANCES");
            lv_list_tabellen_namen.Add("SUB_INVOICE_LINE_CHARGES");
            lv_list_tabellen_namen.Add("SUB_INVOICE_LINE_ITEM_ATTRIBUTES");
            lv_list_tabellen_namen.Add("SUB_INVOICE_LINE_ITEM_INFORMATION");
            lv_list_tabellen_namen.Add("SUB_INVOICE_LINE_PERIOD");
            lv_list_tabellen_namen.Add("SUB_INVOICE_LINE_PRICE_DETAILS");
            lv_list_tabellen_namen.Add("SUB_INVOICE_LINE_VAT_INFORMATION");
            lv_list_tabellen_namen.Add("ARCHIV");
            lv_list_tabellen_namen.Add("INVOICE_LINE_ITEM_ATTRIBUTE");
            lv_list_tabellen_namen.Add("CLASSIFIED_TAX_CATEGORY");
            lv_list_tabellen_namen.Add("INVOICE_LINE_PRICE_ALLOWANCES");
            lv_list_tabellen_namen.Add("INVOICE_LINE_PRICE_CHARGES");
            lv_list_tabellen_namen.Add("TAXSCHEME");
            lv_list_tabellen_namen.Add("TAXSUBTOTAL");
            lv_list_tabellen_namen.Add("ZAHLUNGSBEDINGUNGEN");

            return lv_list_tabellen_namen;
        }

        /// <summary>
        /// Builds a DataSet holding one empty DataTable per given name, in list order; it returns
        /// null if the list is null.
        /// </summary>
        private DataSet alt_pr_f_db_dt_tabellen_dataset_erstellen(List<string> l_liste_db_tabellen_namen)
        {
            cls_startwerte.p_v_default();

            DataTable lv_table = null;
            DataSet lv_ds_tables = null;

            int lv_int_err = 0;

            // #
            lv_int_err++;
            // A null list reports its step number and returns null before any DataSet is made.
            if (l_liste_db_tabellen_namen == null)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                return null;
            }

            cls_loggen.p_f_meldung_loggen("Tabellen anlegen ...");

            lv_ds_tables = null;
            lv_ds_tables = new DataSet();

            foreach (string lv_tabellenname in l_liste_db_tabellen_namen)
            {

                lv_table = null;
                lv_table = new DataTable();

                lv_table.TableName = lv_tabellenname;

                // DataSet.Tables.Add throws DuplicateNameException for a repeated name; the fixed
                // list above has no repeats.
                lv_ds_tables.Tables.Add(lv_table);
            }

            lv_table = cls_dispose.p_f_dispose_datatable(lv_table);

            // #
            lv_table = null;

            return lv_ds_tables;
        }

        /// <summary>
        /// Prepares the database for use and returns true when it is ready. It creates the database
        /// file if the ini path does not exist yet, checks the archive folders, and warns when a
        /// new database meets archive folders that already contain XML files. It then builds the
        /// connection string and connection, opens it, and adds missing tables and columns for
        /// p_liste_aller_datenbank_tabellen. The connection stays open unless the caller passes
        /// true for closing.
        /// </summary>
        internal static bool p_f_fb_db_auslesen(bool l_datenbank_verbindung_schliessen)
        {
            cls_startwerte.p_v_default();

            List<string> lv_list = null;

            string[] lv_str_a = null;

            string lv_str;
            string lv_str_err = null;
            string lv_tabellen_name;

            bool lv_bo_return;
            bool lv_bo_pfa_erfolgreich;
            bool lv_bo_datei_existiert;

            int lv_int_err = 0;
            byte lv_byte_i, lv_byte_j, lv_byte_k;

            lv_bo_return = false;

            lv_byte_i = 1;
            lv_byte_j = 1;
            for (; lv_byte_j == lv_byte_i; lv_byte_j++)
            {
                #region 1

                // #
                lv_int_err++;
                // The ini database path is the only precondition; everything after it depends on
                // that path.
                if (cls_statics.p_eigenschaften.p_ini_datenbank == null ||
                    cls_statics.p_eigenschaften.p_ini_datenbank.Length == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                #endregion
            }
            lv_byte_j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                lv_byte_i = 0;
            }

            lv_byte_k = 1;
            for (; lv_byte_k == lv_byte_i; lv_byte_k++)
            {
                #region #

                // lv_list starts with a heading line and an empty line; the summary at the end
                // appears only when more than these two entries are present.
                lv_list = null;
                lv_list = new List<string>();

                lv_list.Add("Es sind folgende Fehler aufgetreten : ");

                lv_list.Add(string.Empty);

                lv_str_err = string.Empty;

                lv_bo_datei_existiert = false;
                // The existence of the file decides whether a new database has to be created
                // first.
                lv_bo_datei_existiert = cls_dateisystem.p_f_datei_existiert(cls_statics.p_eigenschaften.p_ini_datenbank);

                // A missing file is the only case that fills lv_str_err, so a non-empty lv_str_err
                // further down means a database was just created.
                if (!lv_bo_datei_existiert)
                {
                    lv_str_err = string.Empty;
                    lv_str_err += "Es wurde eine neue Datenbank angelegt." + System.Environment.NewLine;
                    lv_str_err += "Im angegebenen Archiv sind bereits Dateien enthalten." + System.Environment.NewLine;
                    lv_str_err += "Das kann beim Archivieren von E-Rechnungen zu größeren Problemen führen." + System.Environment.NewLine;
                    // {0} is a placeholder, filled later with the names of the archive folders
                    // that already contain XML files.
                    lv_str_err += "Bitte prüfen und korrigieren Sie ggfs. das {0}.";

                    lv_bo_pfa_erfolgreich = false;
                    // Creates the file at the ini path; on failure the setup stops before any
                    // folder check or connection work.
                    lv_bo_pfa_erfolgreich = pr_f_fb_datenbank_erzeugen_v2(cls_statics.p_eigenschaften.p_ini_datenbank);

                    // #
                    lv_int_err++;
                    if (!lv_bo_pfa_erfolgreich)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    lv_bo_datei_existiert = false;
                    lv_bo_datei_existiert = cls_dateisystem.p_f_datei_existiert(cls_statics.p_eigenschaften.p_ini_datenbank);
                }

                lv_bo_datei_existiert = false;
                // The archive folder check runs on every call, with or without a new database, and
                // its failure stops the setup before any connection is made.
                lv_bo_datei_existiert = cls_fb_archivieren.p_f_archiv_und_archiv_backup_ordner_pruefung_v1();

                // #
                lv_int_err++;
                if (!lv_bo_datei_existiert)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // Entered only right after a new database was created.
                if (!string.IsNullOrEmpty(lv_str_err))
                {
                    lv_tabellen_name = string.Empty;

                    // A configured archive folder that exists is searched; if no archive folder is
                    // configured, the folder check is repeated instead.
                    if (!string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_archiv_ordner))
                    {
                        if (Directory.Exists(cls_statics.p_eigenschaften.p_ini_archiv_ordner))
                        {
                            lv_str_a = null;
                            // Searches the folder and all its subfolders for *.xml files; a single
                            // match is enough.
                            lv_str_a = Directory.GetFiles(cls_statics.p_eigenschaften.p_ini_archiv_ordner,
                                                            "*.xml", SearchOption.AllDirectories);

                            if (lv_str_a.Length != 0)
                            {
                                // If only the archive contains files, {0} becomes the archive
                                // description alone.
                                lv_tabellen_name = "\"Archiv\" bzw. das \"Archiv Verzeichnis\"";
                            }
                        }
                    }
                    else
                    {
                        // With no archive folder configured, the folder check runs again and must
                        // succeed for setup to continue.
                        lv_bo_datei_existiert = false;
                        lv_bo_datei_existiert = cls_fb_archivieren.p_f_archiv_und_archiv_backup_ordner_pruefung_v1();

                        // #
                        lv_int_err++;
                        if (!lv_bo_datei_existiert)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                    }

                    // The archive backup folder is handled the same way as the archive folder.
                    if (!string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner))
                    {
                        if (Directory.Exists(cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner))
                        {
                            lv_str_a = null;
                            lv_str_a = Directory.GetFiles(cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner,
                                                            "*.xml", SearchOption.AllDirectories);

                            if (lv_str_a.Length != 0)
                            {
                                // If the archive had no files, the backup description stands
                                // alone.
                                if (string.IsNullOrEmpty(lv_tabellen_name))
                                {
                                    lv_tabellen_name = "\"Archiv Backup\" bzw. das \"Archiv Backup Verzeichnis\"";
                                }
                                else
                                {
                                    // With files in both folders, the two descriptions are joined
                                    // by " und " and a line break.
                                    lv_tabellen_name = lv_tabellen_name + " und " + System.Environment.NewLine;
                                    lv_tabellen_name += "\"Archiv Backup\" bzw. das \"Archiv Backup Verzeichnis\"";
                                }
                            }
                        }
                    }
                    else
                    {
                        lv_bo_datei_existiert = false;
                        lv_bo_datei_existiert = cls_fb_archivieren.p_f_archiv_und_archiv_backup_ordner_pruefung_v1();

                        // #
                        lv_int_err++;
                        if (!lv_bo_datei_existiert)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                    }

                    // No warning is shown when a new database was created but neither folder
                    // contains XML files.
                    if (!string.IsNullOrEmpty(lv_tabellen_name))
                    {
                        lv_str = string.Empty;
                        // The template's {0} is replaced by the folder description, giving the
                        // final warning text.
                        lv_str = cls_texte.p_f_format_1_parameter(lv_str_err,
                                                                  lv_tabellen_name);

                        cls_msgbox.p_f_frm_msgbox_warnung_ok(lv_str, true, null, true);
                    }
                }

                lv_bo_pfa_erfolgreich = false;
                // Builds the connection string now that the database file exists; this must
                // precede pr_f_connection_definieren, which reads the builder.
                lv_bo_pfa_erfolgreich = pr_f_connection_string_definieren();

                // #
                lv_int_err++;
                if (!lv_bo_pfa_erfolgreich)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_bo_pfa_erfolgreich = false;
                // Creates the shared connection from the builder; the connection is still closed
                // afterwards.
                lv_bo_pfa_erfolgreich = pr_f_connection_definieren();

                // #
                lv_int_err++;
                if (!lv_bo_pfa_erfolgreich)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // Opens the connection once here, so the table and column steps find it open.
                if (cls_statics.p_eigenschaften.p_fb_connection.State != ConnectionState.Open)
                {
                    lv_bo_pfa_erfolgreich = false;
                    lv_bo_pfa_erfolgreich = p_f_fb_db_oeffnen();

                    // #
                    lv_int_err++;
                    if (!lv_bo_pfa_erfolgreich)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }

                lv_bo_pfa_erfolgreich = false;
                // Tables are created before columns, because the column step reads each table's
                // existing fields and fails when a table has none.
                lv_bo_pfa_erfolgreich = pr_f_db_tabellen_anlegen(cls_statics.p_eigenschaften.p_liste_aller_datenbank_tabellen,
                                                                 false);

                // #
                lv_int_err++;
                if (!lv_bo_pfa_erfolgreich)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_bo_pfa_erfolgreich = false;
                // Adds the columns each required DataTable defines but the database table lacks.
                lv_bo_pfa_erfolgreich = p_f_db_tabellen_spalten_anlegen(cls_statics.p_eigenschaften.p_liste_aller_datenbank_tabellen,
                                                                        false);

                // #
                lv_int_err++;
                if (!lv_bo_pfa_erfolgreich)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // True only after every setup step succeeded.
                lv_bo_return = true;
                #endregion
            }
            lv_byte_k = 0;

            // Closing is done only on request and runs after success or failure alike.
            if (l_datenbank_verbindung_schliessen)
            {
                lv_bo_pfa_erfolgreich = false;
                lv_bo_pfa_erfolgreich = p_f_fb_db_schliessen();
            }

            // The summary warning needs entries beyond the heading and blank line added at the
            // start.
            if (lv_list != null && lv_list.Count > 2)
            {
                lv_list.Add(string.Empty);

                lv_str = string.Empty;
                lv_str = cls_allgemeine.p_f_text_liste_zu_text(lv_list);

                cls_meldungen.p_v_warn_meldung_anzeigen(lv_str, string.Empty);
            }

            return lv_bo_return;
        }

        /// <summary>
        /// Opens the shared connection if it is not open yet and returns true once its state is
        /// Open. A connection that is already open returns true at once, without logging. A null
        /// connection or a set p_stop returns false.
        /// </summary>
        internal static bool p_f_fb_db_oeffnen()
        {
            cls_startwerte.p_v_default();

            bool lv_bo_return;
            bool lv_bo_funktion_erfolgreich = false;

            int lv_int_ausfuehrungen = 0;
            int lv_int_err = 0;
            byte lv_byte_i, lv_byte_j, lv_byte_k;

            lv_bo_return = false;

            lv_byte_i = 1;
            lv_byte_j = 1;
            for (; lv_byte_j == lv_byte_i; lv_byte_j++)
            {
                #region 1

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_fb_connection == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                #endregion
            }
            lv_byte_j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                lv_byte_i = 0;
            }

            lv_byte_k = 1;
            for (; lv_byte_k == lv_byte_i; lv_byte_k++)
            {
                #region #

                // This return inside the work loop skips the log lines and the Open call.
                if (cls_statics.p_eigenschaften.p_fb_connection.State == ConnectionState.Open)
                {
                    return true;
                }

                cls_loggen.p_f_meldung_loggen("Datenbank Verbindung herstellen ...");

                try
                {
                    lv_int_ausfuehrungen++;
                    lv_bo_funktion_erfolgreich = false;

                    // Open uses the connection string set by pr_f_connection_definieren; with
                    // pooling enabled it may reuse a pooled physical connection.
                    cls_statics.p_eigenschaften.p_fb_connection.Open();

                    lv_bo_funktion_erfolgreich = true;
                }
                catch (Exception ex)
                {
                    // Exceptions are reported and turned into a false flag; they do not reach the
                    // caller.
                    cls_exception.p_f_exception(ex, true, lv_int_ausfuehrungen.ToString());
                }

                // #
                lv_int_err++;
                if (!lv_bo_funktion_erfolgreich)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // #
                lv_int_err++;
                // The state is checked again after Open returned, so only a connection that
                // reports Open counts as success.
                if (cls_statics.p_eigenschaften.p_fb_connection.State != ConnectionState.Open)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                cls_loggen.p_f_meldung_loggen("Datenbank Verbindung erfogreich hergestellt");

                // Reached only when Open succeeded and the state confirmed it.
                lv_bo_return = true;
                #endregion
            }
            lv_byte_k = 0;

            return lv_bo_return;
        }

        /// <summary>
        /// Closes the shared connection and clears its pool. It returns true when the connection
        /// was already Closed, or when Close and ClearPool both succeed. Every method here whose
        /// caller passed true for closing ends up in this method.
        /// </summary>
        internal static bool p_f_fb_db_schliessen()
        {
            cls_startwerte.p_v_default();

            bool lv_bo_return;
            bool lv_bo_funktion_erfolgreich = false;

            int lv_int_ausfuehrungen = 0;
            int lv_int_err = 0;
            byte lv_byte_i, lv_byte_j, lv_byte_k;

            lv_bo_return = false;

            lv_byte_i = 1;
            lv_byte_j = 1;
            for (; lv_byte_j == lv_byte_i; lv_byte_j++)
            {
                #region 1

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_fb_connection == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                #endregion
            }
            lv_byte_j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                lv_byte_i = 0;
            }

            lv_byte_k = 1;
            for (; lv_byte_k == lv_byte_i; lv_byte_k++)
            {
                #region #

                // Only the Closed state returns early; any other state goes through Close.
                if (cls_statics.p_eigenschaften.p_fb_connection.State == ConnectionState.Closed)
                {
                    return true;
                }

                cls_loggen.p_f_meldung_loggen("Datenbank Verbindung schliessen ...");

                try
                {
                    lv_int_ausfuehrungen++;
                    lv_bo_funktion_erfolgreich = false;

                    // Close failures are reported and leave the flag false, which the next check
                    // turns into a stop.
                    cls_statics.p_eigenschaften.p_fb_connection.Close();

                    lv_bo_funktion_erfolgreich = true;
                }
                catch (Exception ex)
                {
                    cls_exception.p_f_exception(ex, true, lv_int_ausfuehrungen.ToString());
                }

                // #
                lv_int_err++;
                if (!lv_bo_funktion_erfolgreich)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // The user sees an error box when the connection is still not Closed after Close
                // returned; the check below then reports the step number.
                if (cls_statics.p_eigenschaften.p_fb_connection.State != ConnectionState.Closed)
                {
                    cls_msgbox.p_f_frm_msgbox_error_ok("Beim Schliessen der Datenbank ist ein Fehler aufgetreten!", true, null, true);
                }

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_fb_connection.State != ConnectionState.Closed)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                try
                {
                    lv_int_ausfuehrungen++;
                    lv_bo_funktion_erfolgreich = false;

                    // ClearPool drops the pooled physical connections that match this connection's
                    // string, so the pool does not keep the database file open after closing.
                    FirebirdSql.Data.FirebirdClient.FbConnection.ClearPool(cls_statics.p_eigenschaften.p_fb_connection);

                    lv_bo_funktion_erfolgreich = true;
                }
                catch (Exception ex)
                {
                    cls_exception.p_f_exception(ex, true, lv_int_ausfuehrungen.ToString());
                }

                // #
                lv_int_err++;
                if (!lv_bo_funktion_erfolgreich)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }


                try
                {
                    lv_int_ausfuehrungen++;
                    lv_bo_funktion_erfolgreich = false;

                    lv_bo_funktion_erfolgreich = true;
                }
                catch (Exception ex)
                {
                    cls_try.p_f_err(ex, true, true, false, lv_int_ausfuehrungen.ToString());
                }

                // #
                lv_int_err++;
                if (!lv_bo_funktion_erfolgreich)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                cls_loggen.p_f_meldung_loggen("Datenbank Verbindung erfogreich geschlossen");

                lv_bo_return = true;
                #endregion
            }
            lv_byte_k = 0;

            return lv_bo_return;
        }

        /// <summary>
        /// Runs l_sql_string with ExecuteScalar and returns the first column of the first row, or
        /// null when a check fails or no row came back. Quoted names are shortened before
        /// execution. The connection is opened if needed and closed only on request.
        /// </summary>
        internal static object p_f_fb_wert_auslesen(string l_sql_string,
                                                    bool l_datenbank_verbindung_schliessen)
        {
            cls_startwerte.p_v_default();

            FbCommand lv_fb_command = null;

            object lv_aktuelles_wert_objekt = null;

            bool lv_bo_pfa_erfolgreich = false;
            bool lv_bo_datenbank_schliessen;

            object lv_return;

            int lv_int_ausfuehrungen = 0;
            int lv_int_err = 0;
            byte lv_byte_i, lv_byte_j, lv_byte_k;

            lv_return = null;

            lv_byte_i = 1;
            lv_byte_j = 1;
            for (; lv_byte_j == lv_byte_i; lv_byte_j++)
            {
                #region 1

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_fb_connection == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // #
                lv_int_err++;
                if (l_sql_string == null ||
                    l_sql_string.Length == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion
            }
            lv_byte_j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                lv_byte_i = 0;
            }

            lv_byte_k = 1;
            for (; lv_byte_k == lv_byte_i; lv_byte_k++)
            {
                #region #

                // Opens the connection first if needed; an open failure leaves the work loop with
                // null.
                if (cls_statics.p_eigenschaften.p_fb_connection.State != ConnectionState.Open)
                {
                    lv_bo_datenbank_schliessen = false;
                    lv_bo_datenbank_schliessen = p_f_fb_db_oeffnen();

                    // #
                    lv_int_err++;
                    if (!lv_bo_datenbank_schliessen)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }

                lv_fb_command = null;
                lv_fb_command = new FirebirdSql.Data.FirebirdClient.FbCommand();

                try
                {
                    lv_int_ausfuehrungen++;
                    lv_bo_pfa_erfolgreich = false;

                    // Quoted names are shortened here, so callers can write the full table and
                    // column names.
                    lv_fb_command.CommandText = pr_f_sql_namen_kuerzen(l_sql_string);
                    lv_fb_command.Connection = cls_statics.p_eigenschaften.p_fb_connection;

                    lv_bo_pfa_erfolgreich = true;
                }
                catch (Exception ex)
                {
                    cls_try.p_f_err(ex, true, true, false, lv_int_ausfuehrungen.ToString());
                }

                // #
                lv_int_err++;
                if (!lv_bo_pfa_erfolgreich)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                try
                {
                    lv_int_ausfuehrungen++;
                    lv_bo_pfa_erfolgreich = false;

                    lv_aktuelles_wert_objekt = null;
                    // ExecuteScalar returns null when the query yields no row and DBNull.Value
                    // when the first value is SQL NULL.
                    lv_aktuelles_wert_objekt = lv_fb_command.ExecuteScalar();

                    lv_bo_pfa_erfolgreich = true;
                }
                catch (Exception ex)
                {
                    cls_exception.p_f_exception(ex, true, lv_int_err.ToString());
                }

                // On failure the original, unshortened SQL is written to the error log.
                if (!lv_bo_pfa_erfolgreich)
                {
                    cls_fehler_loggen.p_f_meldung_loggen(l_sql_string);
                }

                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                // #
                lv_int_err++;
                // A null result is reported with false as the first argument, and unlike the other
                // checks no break follows, so null is still returned to the caller. A DBNull value
                // passes this check.
                if (lv_aktuelles_wert_objekt == null)
                {

                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, lv_int_err.ToString());
                }

                // Whatever ExecuteScalar gave, including DBNull.Value, becomes the return value.
                lv_return = lv_aktuelles_wert_objekt;
                #endregion
            }
            lv_byte_k = 0;

            // Closing happens only on request, after the value was taken.
            if (l_datenbank_verbindung_schliessen)
            {
                lv_bo_datenbank_schliessen = false;
                lv_bo_datenbank_schliessen = p_f_fb_db_schliessen();
            }

            lv_fb_command = cls_dispose.p_f_dispose_fb_command(lv_fb_command);

            lv_fb_command = null;
            lv_aktuelles_wert_objekt = null;

            return lv_return;
        }

        /// <summary>
        /// Executes one data-changing or DDL statement in its own transaction and commits it. On
        /// failure the statement text is logged, the user is warned and the transaction is rolled
        /// back. It returns true only after a successful commit, and the table and column creation
        /// methods call it for every statement.
        /// </summary>
        internal static bool p_f_fb_datenbank_schreiben(string l_sql_string,
                                                        bool l_datenbank_verbindung_schliessen)
        {
            cls_startwerte.p_v_default();

            FbTransaction lv_fb_transaction = null;
            FbCommand lv_fb_command = null;

            string lv_str;

            int lv_rows_affected;

            bool lv_bo_datenbank_schliessen;
            bool lv_bo_pfa_erfolgreich = false;
            bool lv_bo_return;

            int lv_int_ausfuehrungen = 0;
            int lv_int_err = 0;
            // l and m gate the commit loop and the rollback loop that follow the work loop, using
            // the same gate value i.
            byte lv_byte_i, lv_byte_j, lv_byte_k, lv_byte_l, lv_byte_m;

            lv_bo_return = false;

            lv_byte_i = 1;
            lv_byte_j = 1;
            for (; lv_byte_j == lv_byte_i; lv_byte_j++)
            {
                #region 1

                // #
                lv_int_err++;
                // The shared connection must exist; no transaction is started otherwise.
                if (cls_statics.p_eigenschaften.p_fb_connection == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion
            }
            lv_byte_j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                lv_byte_i = 0;
            }

            lv_byte_k = 1;
            for (; lv_byte_k == lv_byte_i; lv_byte_k++)
            {
                #region #

                // A failed open leaves the transaction and command null, and the later loops then
                // see an unsuccessful statement.
                if (cls_statics.p_eigenschaften.p_fb_connection.State != ConnectionState.Open)
                {
                    lv_bo_datenbank_schliessen = false;
                    lv_bo_datenbank_schliessen = p_f_fb_db_oeffnen();

                    // #
                    lv_int_err++;
                    if (!lv_bo_datenbank_schliessen)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }

                lv_fb_transaction = null;
                // BeginTransaction starts a transaction on the open connection; the command below
                // is bound to it so ExecuteNonQuery runs inside this transaction.
                lv_fb_transaction = cls_statics.p_eigenschaften.p_fb_connection.BeginTransaction();

                // #
                lv_fb_command = null;
                lv_fb_command = new FirebirdSql.Data.FirebirdClient.FbCommand();

                lv_fb_command.Connection = cls_statics.p_eigenschaften.p_fb_connection;
                lv_fb_command.Transaction = lv_fb_transaction;
                // Quoted names longer than 31 characters are shortened just before execution, so
                // creation statements can use the full names.
                lv_fb_command.CommandText = pr_f_sql_namen_kuerzen(l_sql_string);

                lv_rows_affected = 0;

                try
                {
                    lv_int_ausfuehrungen++;
                    lv_bo_pfa_erfolgreich = false;

                    // The affected-row count is kept in a local and not returned.
                    lv_rows_affected = lv_fb_command.ExecuteNonQuery();

                    lv_bo_pfa_erfolgreich = true;
                }
                catch (Exception ex)
                {
                    // The exception is reported and the flag stays false, which makes the next
                    // loop log, warn and fall through to rollback.
                    cls_exception.p_f_exception(ex, true, lv_int_ausfuehrungen.ToString());
                }
                #endregion
            }
            lv_byte_k = 0;

            // If p_stop is set, the gate closes and neither commit nor rollback runs; the
            // transaction is then only handed to cls_dispose.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                lv_byte_i = 0;
            }

            lv_byte_l = 1;
            // The commit loop runs once while the gate is still 1.
            for (; lv_byte_l == lv_byte_i; lv_byte_l++)
            {
                #region #

                // #
                if (!lv_bo_pfa_erfolgreich)
                {
                    // The text from pc_txt.fehler_beim_ausfuehren_sql_string is logged first,
                    // followed by the failing SQL, and is then shown to the user.
                    lv_str = string.Empty;
                    lv_str += pc_txt.fehler_beim_ausfuehren_sql_string;

                    cls_fehler_loggen.p_f_meldung_loggen(lv_str);
                    cls_fehler_loggen.p_f_meldung_loggen(l_sql_string);

                    cls_msgbox.p_f_frm_msgbox_warnung_ok(lv_str, true, null, true);
                }
                // Leaving here keeps the gate at 1, so the rollback loop below runs.
                if (!lv_bo_pfa_erfolgreich)
                {
                    break;
                }

                lv_bo_pfa_erfolgreich = false;
                // A null transaction counts as committed, so only a real commit failure returns
                // false here.
                lv_bo_pfa_erfolgreich = pr_f_transaction_commit(lv_fb_transaction);

                // #
                if (!lv_bo_pfa_erfolgreich)
                {
                    break;
                }

                lv_bo_return = true;
                // Closing the gate after a successful commit is what keeps the rollback loop from
                // running.
                lv_byte_i = 0;
                #endregion
            }
            lv_byte_l = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                lv_byte_i = 0;
            }

            lv_byte_m = 1;
            // The rollback loop runs once when the statement or the commit failed and p_stop is
            // not set.
            for (; lv_byte_m == lv_byte_i; lv_byte_m++)
            {
                #region #

                // #
                if (lv_bo_pfa_erfolgreich)
                {
                    break;
                }

                lv_bo_pfa_erfolgreich = false;
                // Rolls back after a failed statement or a failed commit; even a successful
                // rollback leaves lv_bo_return false.
                lv_bo_pfa_erfolgreich = pr_f_transaction_rollback(lv_fb_transaction);

                // #
                if (lv_bo_pfa_erfolgreich)
                {
                    break;
                }

                // Also false when the rollback itself failed.
                lv_bo_return = false;
                #endregion
            }
            lv_byte_m = 0;

            // Closing follows only on request, after commit or rollback.
            if (l_datenbank_verbindung_schliessen)
            {
                lv_bo_datenbank_schliessen = false;
                lv_bo_datenbank_schliessen = p_f_fb_db_schliessen();
            }

            // Transaction and command go to cls_dispose on every path, whether committed, rolled
            // back or left untouched.
            lv_fb_transaction = cls_dispose.p_f_dispose_fb_transaction(lv_fb_transaction);
            lv_fb_command = cls_dispose.p_f_dispose_fb_command(lv_fb_command);

            lv_fb_transaction = null;
            lv_fb_command = null;

            return lv_bo_return;
        }

        /// <summary>
        /// Checks whether the invoice in l_rechnung_02 is already stored, narrowing an INVOICE
        /// query step by step: number, issue date, type code, currency. For each remaining
        /// invoice_id it then compares the stored seller and buyer names. It returns true only on a
        /// full match, after logging and showing the matched fields.
        /// </summary>
        internal static bool p_f_rechnung_bereits_gespeichert(cls_rechnung_02 l_rechnung_02,
                                                              bool l_datenbank_verbindung_schliessen)
        {
            cls_startwerte.p_v_default();

            cls_BG_00_INVOICE lv_xrechnung_invoice;
            InvoiceDescriptor lv_zugferd_descriptor;

            cls_thread_frm_msgbox_simple_tlp lv_tlp;
            DataTable lv_dt_input_invoice = null;

            DateTime lv_invoice_date;

            string lv_meldung;
            string lv_invoice_no;
            string lv_invoice_date_string;
            string lv_name;
            string lv_sql_string;
            string lv_sql_abfrage;
            string lv_sql_bedingungen;

            int lv_int_rows;
            bool lv_bo_datensatz_vorhanden;

            bool lv_bo_datenbank_schliessen;

            int lv_int_err = 0;
            byte lv_byte_i, lv_byte_j, lv_byte_k;

            lv_bo_datensatz_vorhanden = false;

            lv_byte_i = 1;
            lv_byte_j = 1;
            for (; lv_byte_j == lv_byte_i; lv_byte_j++)
            {
                #region 1

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_fb_connection == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // #
                lv_int_err++;
                if (l_rechnung_02 == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                #endregion
            }
            lv_byte_j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                lv_byte_i = 0;
            }

            lv_byte_k = 1;
            for (; lv_byte_k == lv_byte_i; lv_byte_k++)
            {
                #region #

                if (cls_statics.p_eigenschaften.p_fb_connection.State != ConnectionState.Open)
                {
                    lv_bo_datenbank_schliessen = false;
                    lv_bo_datenbank_schliessen = p_f_fb_db_oeffnen();

                    // #
                    lv_int_err++;
                    if (!lv_bo_datenbank_schliessen)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }

                lv_xrechnung_invoice = null;
                lv_zugferd_descriptor = null;

                // The invoice model and its descriptor come from whichever structure the invoice
                // was read as; any other structure leaves both null and stops the method.
                if (l_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                {
                    lv_xrechnung_invoice = l_rechnung_02.p_xrechnung.p_BG_00_INVOICE;
                    lv_zugferd_descriptor = l_rechnung_02.p_xrechnung.p_zugferd_descriptor;
                }
                else if (l_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                {
                    lv_xrechnung_invoice = l_rechnung_02.p_zugferd.p_BG_00_INVOICE;
                    lv_zugferd_descriptor = l_rechnung_02.p_zugferd.p_zugferd_descriptor;
                }

                // #
                lv_int_err++;
                if (lv_xrechnung_invoice == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // #
                lv_int_err++;
                // The descriptor is only checked for presence; every comparison below uses the
                // invoice model.
                if (lv_zugferd_descriptor == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_meldung = string.Empty;
                lv_invoice_no = string.Empty;

                // The invoice number is the first and broadest filter.
                lv_invoice_no = lv_xrechnung_invoice.invoice_number;

                lv_sql_string = string.Empty;
                lv_sql_string = cls_texte.p_f_format_1_parameter("SELECT * FROM \"{0}\"", "INVOICE");

                lv_sql_bedingungen = string.Empty;

                // The number is escaped with pr_f_sql_wert_maskieren, so A'1 is written as 'A''1'
                // inside the literal.
                lv_sql_bedingungen = cls_texte.p_f_format_2_parameter(" WHERE \"{0}\" = '{1}';",
                                                                           "invoice_number",
                                                                           pr_f_sql_wert_maskieren(lv_invoice_no));

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_sql_abfrage = null;
                // Concatenating onto null yields just the two parts, giving SELECT * FROM
                // "INVOICE" WHERE "invoice_number" = '…';
                lv_sql_abfrage = lv_sql_abfrage + lv_sql_string + lv_sql_bedingungen;

                lv_dt_input_invoice = null;
                // p_f_fb_db_daten_auslesen shortens quoted names and returns a table; zero rows is
                // a valid, non-null answer.
                lv_dt_input_invoice = p_f_fb_db_daten_auslesen(lv_sql_abfrage,
                                                                 false);

                // #
                lv_int_err++;
                if (lv_dt_input_invoice == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_int_rows = 0;
                lv_int_rows = lv_dt_input_invoice.Rows.Count;

                // No row with this number means the invoice is new; the break leaves the work loop
                // with false.
                if (lv_int_rows == 0)
                {
                    lv_bo_datensatz_vorhanden = false;
                    break;
                }

                lv_meldung = lv_meldung + "- Rechnungsnr:\t" + cls_texte.p_f_string_bereinigen_v1(lv_invoice_no);

                lv_invoice_date = new DateTime();
                lv_invoice_date = lv_xrechnung_invoice.invoice_issue_date_date;

                lv_invoice_date_string = string.Empty;
                lv_invoice_date_string = lv_xrechnung_invoice.invoice_issue_date;

                // Remove(Length - 1) drops the trailing semicolon so the next condition can be
                // appended with a new one, turning the clause into … = 'A1' AND
                // "invoice_issue_date" = '<short date>';. The date text uses the current culture's
                // short date pattern.
                lv_sql_bedingungen = lv_sql_bedingungen.Remove(lv_sql_bedingungen.Length - 1) +
                                                                cls_texte.p_f_format_2_parameter(" AND \"{0}\" = '{1}';",
                                                                                                "invoice_issue_date",
                                                                                                lv_invoice_date.ToShortDateString());

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_sql_abfrage = null;
                lv_sql_abfrage = lv_sql_abfrage + lv_sql_string + lv_sql_bedingungen;

                lv_dt_input_invoice = null;
                // Each stage runs the query again with one more condition; only if rows remain
                // does the field join the message.
                lv_dt_input_invoice = p_f_fb_db_daten_auslesen(lv_sql_abfrage,
                                                               false);

                // #
                lv_int_err++;
                if (lv_dt_input_invoice == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_int_rows = 0;
                lv_int_rows = lv_dt_input_invoice.Rows.Count;

                // No match on number and date together means the invoice is not considered stored.
                if (lv_int_rows == 0)
                {
                    lv_bo_datensatz_vorhanden = false;
                    break;
                }

                lv_meldung += System.Environment.NewLine;
                lv_meldung = lv_meldung + "- Rechnungsdatum:\t" + cls_texte.p_f_string_bereinigen_v1(lv_invoice_date.ToShortDateString());

                // The type code is added the same way and escaped like the number.
                lv_sql_bedingungen = lv_sql_bedingungen.Remove(lv_sql_bedingungen.Length - 1) +
                                                                cls_texte.p_f_format_2_parameter(" AND \"{0}\" = '{1}';",
                                                                                                "invoice_type_code",
                                                                                                pr_f_sql_wert_maskieren(lv_xrechnung_invoice.invoice_type_code));

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_sql_abfrage = null;
                lv_sql_abfrage = lv_sql_abfrage + lv_sql_string + lv_sql_bedingungen;

                lv_dt_input_invoice = null;
                lv_dt_input_invoice = p_f_fb_db_daten_auslesen(lv_sql_abfrage,
                                                               false);

                // #
                lv_int_err++;
                if (lv_dt_input_invoice == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_int_rows = 0;
                lv_int_rows = lv_dt_input_invoice.Rows.Count;

                if (lv_int_rows == 0)
                {
                    lv_bo_datensatz_vorhanden = false;
                    break;
                }

                lv_meldung += System.Environment.NewLine;
                lv_meldung = lv_meldung + "- Rechnungstyp:\t" + cls_texte.p_f_string_bereinigen_v1(lv_xrechnung_invoice.invoice_type_code);

                // The currency code is the last INVOICE condition; the rows left after it are the
                // candidates for the name comparison.
                lv_sql_bedingungen = lv_sql_bedingungen.Remove(lv_sql_bedingungen.Length - 1) +
                                                                cls_texte.p_f_format_2_parameter(" AND \"{0}\" = '{1}';",
                                                                                                "invoice_currency_code",
                                                                                                pr_f_sql_wert_maskieren(lv_xrechnung_invoice.invoice_currency_code));

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_sql_abfrage = null;
                lv_sql_abfrage = lv_sql_abfrage + lv_sql_string + lv_sql_bedingungen;

                lv_dt_input_invoice = null;
                lv_dt_input_invoice = p_f_fb_db_daten_auslesen(lv_sql_abfrage,
                                                               false);

                // #
                lv_int_err++;
                if (lv_dt_input_invoice == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_int_rows = 0;
                lv_int_rows = lv_dt_input_invoice.Rows.Count;

                if (lv_int_rows == 0)
                {
                    lv_bo_datensatz_vorhanden = false;
                    break;
                }

                lv_meldung += System.Environment.NewLine;
                lv_meldung = lv_meldung + "- Rechnungswährung:\t" + cls_texte.p_f_string_bereinigen_v1(lv_xrechnung_invoice.invoice_currency_code);

                List<long> lv_list_invoice_ids;

                lv_list_invoice_ids = null;
                // The invoice ids are copied out first, because lv_dt_input_invoice is reused for
                // the SELLER and BUYER queries inside the loop.
                lv_list_invoice_ids = new List<long>();

                foreach (DataRow lv_dr in lv_dt_input_invoice.Rows)
                {
                    // Convert.ToInt64 reads the invoice_id column of each remaining INVOICE row.
                    lv_list_invoice_ids.Add(Convert.ToInt64(lv_dr["invoice_id"]));
                }

                // Each candidate invoice is checked for the same seller and buyer name, and the
                // first one that matches both ends the search.
                foreach (long lv_id in lv_list_invoice_ids)
                {
                    lv_sql_string = string.Empty;
                    lv_sql_string = cls_texte.p_f_format_1_parameter("SELECT * FROM \"{0}\"", "SELLER");

                    lv_sql_bedingungen = string.Empty;

                    // The id is placed in single quotes, for example WHERE "invoice_id" = '42';.
                    lv_sql_bedingungen = cls_texte.p_f_format_2_parameter(" WHERE \"{0}\" = '{1}';",
                                                                                "invoice_id",
                                                                                lv_id);

                    // #
                    lv_int_err++;
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    lv_sql_abfrage = null;
                    lv_sql_abfrage = lv_sql_abfrage + lv_sql_string + lv_sql_bedingungen;

                    lv_dt_input_invoice = null;
                    lv_dt_input_invoice = p_f_fb_db_daten_auslesen(lv_sql_abfrage, false);

                    // #
                    lv_int_err++;
                    if (lv_dt_input_invoice == null)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    lv_int_rows = 0;
                    lv_int_rows = lv_dt_input_invoice.Rows.Count;

                    // An invoice without a seller row is skipped rather than treated as a match.
                    if (lv_int_rows == 0)
                    {
                        continue;
                    }
                    // With more than one seller row p_v_hier_noch_mal_pruefen is called, and the
                    // first row still decides.
                    if (lv_int_rows > 1)
                    {
                        cls_meldungen.p_v_hier_noch_mal_pruefen();
                    }

                    lv_name = string.Empty;

                    // Convert.ToString turns a NULL name into an empty string, which then matches
                    // only an empty incoming name.
                    lv_name = Convert.ToString(lv_dt_input_invoice.Rows[0]["name"]);

                    // An exact, case-sensitive comparison with the seller name of the incoming
                    // invoice.
                    if (lv_name != lv_xrechnung_invoice.BG_04_SELLER.name)
                    {
                        continue;
                    }

                    lv_meldung += System.Environment.NewLine;
                    lv_meldung = lv_meldung + "- Verkäufer:\t" + cls_texte.p_f_string_bereinigen_v1(lv_xrechnung_invoice.BG_04_SELLER.name);

                    lv_sql_string = string.Empty;
                    // The buyer is looked up by the same invoice_id, in the same way as the
                    // seller.
                    lv_sql_string = cls_texte.p_f_format_1_parameter("SELECT * FROM \"{0}\"", "BUYER");

                    lv_sql_bedingungen = string.Empty;

                    lv_sql_bedingungen = cls_texte.p_f_format_2_parameter(" WHERE \"{0}\" = '{1}';",
                                                                                "invoice_id",
                                                                                lv_id);

                    // #
                    lv_int_err++;
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    lv_sql_abfrage = null;
                    lv_sql_abfrage = lv_sql_abfrage + lv_sql_string + lv_sql_bedingungen;

                    lv_dt_input_invoice = null;
                    lv_dt_input_invoice = p_f_fb_db_daten_auslesen(lv_sql_abfrage,
                                                                     false);

                    // #
                    lv_int_err++;
                    if (lv_dt_input_invoice == null)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    lv_int_rows = 0;
                    lv_int_rows = lv_dt_input_invoice.Rows.Count;

                    if (lv_int_rows == 0)
                    {
                        continue;
                    }
                    if (lv_int_rows > 1)
                    {
                        cls_meldungen.p_v_hier_noch_mal_pruefen();
                    }

                    lv_name = string.Empty;

                    lv_name = Convert.ToString(lv_dt_input_invoice.Rows[0]["name"]);

                    // A differing buyer name moves on to the next candidate id.
                    if (lv_name != lv_xrechnung_invoice.BG_07_BUYER.name)
                    {
                        continue;
                    }

                    lv_meldung += System.Environment.NewLine;
                    lv_meldung = lv_meldung + "- Käufer:\t" + cls_texte.p_f_string_bereinigen_v1(lv_xrechnung_invoice.BG_07_BUYER.name);

                    // Reached only when number, date, type, currency, seller and buyer all match.
                    lv_bo_datensatz_vorhanden = true;

                    cls_loggen.p_f_meldung_loggen("Die Rechnung wurde bereits archiviert:");
                    cls_loggen.p_f_meldung_loggen(lv_meldung);

                    lv_tlp = null;
                    // The notice is shown through cls_thread_frm_msgbox_simple_tlp with the
                    // collected lines as table text, started by p_v_task_start.
                    lv_tlp = new cls_thread_frm_msgbox_simple_tlp();

                    lv_tlp.p_frm_msgbox_simple_tlp_element = pc_enum.frm_msgbox_simple_tlp_element.tb;
                    lv_tlp.p_titeltext = " Information: ";
                    lv_tlp.p_tabelle_ueberschrift = "Die Rechnung wurde bereits archiviert:";
                    lv_tlp.p_meldung = lv_meldung;
                    lv_tlp.p_v_task_start();

                    // Leaves the id loop after the first full match.
                    break;
                }

                // Leaves the work loop with true; otherwise the loop ends with false.
                if (lv_bo_datensatz_vorhanden)
                {
                    break;
                }
                lv_bo_datensatz_vorhanden = false;

                #endregion
            }
            lv_byte_k = 0;

            // Closing happens only on request, after the search ended either way.
            if (l_datenbank_verbindung_schliessen)
            {
                lv_bo_datenbank_schliessen = false;
                lv_bo_datenbank_schliessen = p_f_fb_db_schliessen();
            }

            lv_dt_input_invoice = cls_dispose.p_f_dispose_datatable(lv_dt_input_invoice);

            // #
            lv_xrechnung_invoice = null;
            lv_zugferd_descriptor = null;
            lv_dt_input_invoice = null;

            return lv_bo_datensatz_vorhanden;
        }

        /// <summary>
        /// Doubles every single quote so a value can sit inside a single-quoted SQL literal, so A'1
        /// becomes A''1. Null and empty input come back unchanged.
        /// </summary>
        private static string pr_f_sql_wert_maskieren(string l_wert)
        {
            if (string.IsNullOrEmpty(l_wert))
            {
                return l_wert;
            }

            return l_wert.Replace("'", "''");
        }

        /// <summary>
        /// Der Firebird 3 Server nimmt Namen (Tabellen, Spalten, Generatoren, Trigger) mit höchstens
        /// 31 Zeichen. Ein längerer Name wird immer gleich gekürzt: die ersten 24 Zeichen, "_" und
        /// 6 Hex-Zeichen einer Prüfsumme (FNV-1a) des ganzen Namens.
        /// </summary>
        internal static string p_f_fb_name(string l_name)
        {
            // The hash starts from the 32-bit FNV-1a offset basis.
            uint lv_hash = 2166136261;

            // Null and names of 31 characters or fewer are returned unchanged, so
            // SELLER_TAX_REPRESENTATIVE_PARTY, exactly 31 characters, keeps its name.
            if (l_name == null || l_name.Length <= 31)
            {
                return l_name;
            }

            // Every character of the full name feeds the hash, so two long names sharing their
            // first 24 characters get different suffixes unless their hashes agree in the low 24
            // bits.
            foreach (char lv_zeichen in l_name)
            {
                // XOR with the character's UTF-16 code, then multiplication by the FNV prime; uint
                // arithmetic in the default unchecked context wraps modulo 2^32, which the
                // algorithm relies on.
                lv_hash = (lv_hash ^ lv_zeichen) * 16777619;
            }

            // The low 24 bits give exactly six uppercase hex digits, so the result is 24 + 1 + 6 =
            // 31 characters. GAIINVOICE_LINE_ITEM_ATTRIBUTESID, 33 characters, becomes
            // GAIINVOICE_LINE_ITEM_ATT, an underscore and six hex digits.
            return l_name.Substring(0, 24) + "_" + (lv_hash & 0xFFFFFF).ToString("X6");
        }

        /// <summary>
        /// Kürzt im SQL-Text jeden Namen in doppelten Anführungszeichen mit p_f_fb_name; Text in
        /// einfachen Anführungszeichen (Werte) bleibt, wie er ist.
        /// </summary>
        private static string pr_f_sql_namen_kuerzen(string l_sql_string)
        {
            System.Text.StringBuilder lv_sb;
            // Tracks whether the scan is inside a single-quoted literal.
            bool lv_bo_im_wert = false;
            int lv_int_i, lv_int_ende;

            // Null and empty text are returned as they are.
            if (string.IsNullOrEmpty(l_sql_string))
            {
                return l_sql_string;
            }

            lv_sb = new System.Text.StringBuilder();

            // A single left-to-right pass; quoted names are copied in shortened form and every
            // other character is copied as it is.
            for (lv_int_i = 0; lv_int_i < l_sql_string.Length; lv_int_i++)
            {
                // Each single quote toggles the state, so an escaped '' inside a value toggles
                // twice; in 'A''1' the scan is outside again after the closing quote.
                if (l_sql_string[lv_int_i] == '\'')
                {
                    lv_bo_im_wert = !lv_bo_im_wert;
                }

                lv_int_ende = -1;
                // A double quote opens a name only outside literals; a double quote inside 'a"b'
                // is copied as an ordinary character.
                if (!lv_bo_im_wert && l_sql_string[lv_int_i] == '"')
                {
                    // The name ends at the next double quote.
                    lv_int_ende = l_sql_string.IndexOf('"', lv_int_i + 1);
                }

                // An unmatched double quote gives -1 from IndexOf and is copied as a plain
                // character, like the rest of the text.
                if (lv_int_ende > lv_int_i)
                {
                    lv_sb.Append('"');
                    // The text between the quotes is shortened, so
                    // "SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS" becomes its 31-character form
                    // while "INVOICE" stays as it is.
                    lv_sb.Append(p_f_fb_name(l_sql_string.Substring(lv_int_i + 1, lv_int_ende - lv_int_i - 1)));
                    lv_sb.Append('"');
                    // The loop's increment then moves past the closing quote, which has already
                    // been appended.
                    lv_int_i = lv_int_ende;
                    continue;
                }

                lv_sb.Append(l_sql_string[lv_int_i]);
            }

            return lv_sb.ToString();
        }

        /// <summary>
        /// Fills a new DataTable with the full result of l_sql_string through an FbDataAdapter and
        /// returns it, or null if any step fails. Quoted names are shortened first. Most lookups in
        /// this class read through here.
        /// </summary>
        internal static DataTable p_f_fb_db_daten_auslesen(string l_sql_string,
                                                           bool l_datenbank_verbindung_schliessen)
        {
            cls_startwerte.p_v_default();

            FbDataAdapter lv_fb_dataadapter = null;

            DataTable lv_fb_db_datatable = null;

            bool lv_bo_datenbank_schliessen;
            bool lv_bo_pfa_erfolgreich = false;

            DataTable lv_return;

            int lv_int_ausfuehrungen = 0;
            int lv_int_err = 0;
            byte lv_byte_i, lv_byte_j, lv_byte_k;

            lv_return = null;

            lv_byte_i = 1;
            lv_byte_j = 1;
            for (; lv_byte_j == lv_byte_i; lv_byte_j++)
            {
                #region 1

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_fb_connection == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // #
                lv_int_err++;
                if (l_sql_string == null ||
                    l_sql_string.Length == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion
            }
            lv_byte_j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                lv_byte_i = 0;
            }

            lv_byte_k = 1;
            for (; lv_byte_k == lv_byte_i; lv_byte_k++)
            {
                #region #

                // Opens the connection first if needed, though Fill would not require it.
                if (cls_statics.p_eigenschaften.p_fb_connection.State != ConnectionState.Open)
                {
                    lv_bo_datenbank_schliessen = false;
                    lv_bo_datenbank_schliessen = p_f_fb_db_oeffnen();

                    // #
                    lv_int_err++;
                    if (!lv_bo_datenbank_schliessen)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }

                lv_fb_dataadapter = null;

                try
                {
                    lv_int_ausfuehrungen++;
                    lv_bo_pfa_erfolgreich = false;

                    // The adapter receives the shortened SQL and the shared connection; it is
                    // created inside try so a failing constructor is reported rather than thrown.
                    lv_fb_dataadapter = new FbDataAdapter(pr_f_sql_namen_kuerzen(l_sql_string), cls_statics.p_eigenschaften.p_fb_connection);

                    lv_bo_pfa_erfolgreich = true;
                }
                catch (Exception ex)
                {
                    cls_exception.p_f_exception(ex, true, lv_int_ausfuehrungen.ToString());
                }

                // #
                lv_int_err++;
                if (!lv_bo_pfa_erfolgreich)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_fb_db_datatable = null;
                // A new table per call, so results of earlier queries never mix in.
                lv_fb_db_datatable = new System.Data.DataTable();

                try
                {
                    lv_int_ausfuehrungen++;
                    lv_bo_pfa_erfolgreich = false;

                    // Fill copies all rows; a query with no matches gives a table with columns and
                    // zero rows, which callers read as "not found".
                    lv_fb_dataadapter.Fill(lv_fb_db_datatable);

                    lv_bo_pfa_erfolgreich = true;
                }
                catch (Exception ex)
                {
                    cls_exception.p_f_exception(ex, true, lv_int_ausfuehrungen.ToString());
                }

                // #
                lv_int_err++;
                if (!lv_bo_pfa_erfolgreich)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // Set only after a successful Fill.
                lv_return = lv_fb_db_datatable;
                #endregion
            }
            lv_byte_k = 0;

            // Closing happens only on request.
            if (l_datenbank_verbindung_schliessen)
            {
                lv_bo_datenbank_schliessen = false;
                lv_bo_datenbank_schliessen = p_f_fb_db_schliessen();
            }

            lv_fb_dataadapter = cls_dispose.p_f_dispose_fb_data_adapter(lv_fb_dataadapter);
            lv_fb_db_datatable = cls_dispose.p_f_dispose_datatable(lv_fb_db_datatable);

            lv_fb_dataadapter = null;
            lv_fb_db_datatable = null;

            return lv_return;
        }

        /// <summary>
        /// Returns the maximum of a column as a long. It returns 0 when a check fails, when the
        /// result is not exactly one column by one row, or when the value is not an integer, so 0
        /// stands for an empty table as well as for a failure.
        /// </summary>
        internal static long p_f_max_wert_der_spalte_aus_tabelle_als_long(string l_tabellenname,
                                                                        string l_spaltenname,
                                                                        bool l_datenbank_verbindung_schliessen)
        {
            cls_startwerte.p_v_default();

            DataTable lv_dt_max_row = null;

            string lv_db_abfrage;

            int lv_arr_rows_count;

            long lv_max_id_long;
            bool lv_bo_Parsing;

            bool lv_bo_datenbank_schliessen;
            long lv_return;

            int lv_int_err = 0;
            byte lv_byte_i, lv_byte_j, lv_byte_k;

            lv_return = 0;

            lv_byte_i = 1;
            lv_byte_j = 1;
            for (; lv_byte_j == lv_byte_i; lv_byte_j++)
            {
                #region 1

                // #
                lv_int_err++;
                if (l_tabellenname == null ||
                    l_tabellenname.Length == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // #
                lv_int_err++;
                if (l_spaltenname == null ||
                    l_spaltenname.Length == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion
            }
            lv_byte_j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                lv_byte_i = 0;
            }

            lv_byte_k = 1;
            for (; lv_byte_k == lv_byte_i; lv_byte_k++)
            {
                #region #

                lv_db_abfrage = string.Empty;
                // Both names are in double quotes and are shortened later by
                // p_f_fb_db_daten_auslesen.
                lv_db_abfrage = cls_texte.p_f_format_2_parameter("SELECT MAX(\"{0}\") FROM \"{1}\";",
                                                                 l_spaltenname, l_tabellenname);

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_dt_max_row = null;
                // p_f_fb_db_daten_auslesen checks the connection and opens it as needed.
                lv_dt_max_row = p_f_fb_db_daten_auslesen(lv_db_abfrage, false);

                // #
                lv_int_err++;
                if (lv_dt_max_row == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_arr_rows_count = 0;
                // The MAX query yields one column; any other shape leaves the loop with 0.
                lv_arr_rows_count = lv_dt_max_row.Columns.Count;

                if (lv_arr_rows_count != 1)
                {
                    break;
                }

                lv_arr_rows_count = 0;
                // An aggregate without GROUP BY returns exactly one row, even for an empty table.
                lv_arr_rows_count = lv_dt_max_row.Rows.Count;

                if (lv_arr_rows_count != 1)
                {
                    break;
                }

                lv_max_id_long = 0;
                lv_bo_Parsing = false;
                // MAX over an empty table is NULL and is read as DBNull, which Convert.ToString
                // turns into an empty string that TryParse rejects, so 0 is returned.
                lv_bo_Parsing = long.TryParse(Convert.ToString(lv_dt_max_row.Rows[0][0]), out lv_max_id_long);

                if (!lv_bo_Parsing)
                {
                    // continue in this single-pass loop ends it, since k becomes 2; the return
                    // value stays 0.
                    continue;
                }

                // A maximum of 17 is read as "17" and returns 17.
                lv_return = lv_max_id_long;
                #endregion
            }
            lv_byte_k = 0;

            if (l_datenbank_verbindung_schliessen)
            {
                lv_bo_datenbank_schliessen = false;
                lv_bo_datenbank_schliessen = p_f_fb_db_schliessen();
            }

            lv_dt_max_row = cls_dispose.p_f_dispose_datatable(lv_dt_max_row);

            // #
            lv_dt_max_row = null;

            return lv_return;
        }

        /// <summary>
        /// Draws the next value from the generator for l_tabellenname and l_spaltenname and returns
        /// it, or 0 on failure. Each call advances the generator by one, even if the value is never
        /// used.
        /// </summary>
        internal static long p_f_next_wert_des_generators_als_long(string l_tabellenname,
                                                                 string l_spaltenname,
                                                                 bool l_datenbank_verbindung_schliessen)
        {
            cls_startwerte.p_v_default();

            DataTable lv_dt_generator = null;

            string lv_sql_string;
            string lv_generator_name;

            int lv_array_length;

            long lv_max_gen_id_long;
            bool lv_bo_Parsing;

            bool lv_bo_datenbank_schliessen;
            long lv_return;

            int lv_int_err = 0;
            byte lv_byte_i, lv_byte_j, lv_byte_k;

            lv_return = 0;

            lv_byte_i = 1;
            lv_byte_j = 1;
            for (; lv_byte_j == lv_byte_i; lv_byte_j++)
            {
                #region 1

                // #
                lv_int_err++;
                if (l_tabellenname == null ||
                    l_tabellenname.Length == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // #
                lv_int_err++;
                if (l_spaltenname == null ||
                    l_spaltenname.Length == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion
            }
            lv_byte_j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                lv_byte_i = 0;
            }

            lv_byte_k = 1;
            for (; lv_byte_k == lv_byte_i; lv_byte_k++)
            {
                #region #

                lv_generator_name = string.Empty;
                // Same name pattern as in pr_f_db_tabelle_anlegen; with column ID and table BUYER
                // it is GAIBUYERID.
                lv_generator_name = cls_texte.p_f_format_2_parameter("GAI{0}{1}", l_tabellenname, l_spaltenname);

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_sql_string = string.Empty;
                // RDB$DATABASE holds a single row, so the select returns exactly one value. The
                // generator name is in double quotes and is shortened the same way as when it was
                // created.
                lv_sql_string = cls_texte.p_f_format_1_parameter("SELECT GEN_ID(\"{0}\", 1) FROM RDB$DATABASE;",
                                                                 lv_generator_name);

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                lv_dt_generator = null;
                // The query goes through p_f_fb_db_daten_auslesen, which opens the connection if
                // needed.
                lv_dt_generator = p_f_fb_db_daten_auslesen(lv_sql_string, false);

                // #
                lv_int_err++;
                if (lv_dt_generator == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                lv_array_length = 0;
                lv_array_length = lv_dt_generator.Columns.Count;

                // Any shape other than one column by one row leaves the loop with 0.
                if (lv_array_length != 1)
                {
                    break;
                }

                lv_array_length = 0;
                lv_array_length = lv_dt_generator.Rows.Count;

                if (lv_array_length != 1)
                {
                    break;
                }

                lv_max_gen_id_long = 0;
                lv_bo_Parsing = false;
                // With the generator at 9, GEN_ID with step 1 returns 10 and leaves it at 10. An
                // insert with ID 10 then passes the trigger without moving it, since TMP 10 is not
                // below 10.
                lv_bo_Parsing = long.TryParse(Convert.ToString(lv_dt_generator.Rows[0][0]), out lv_max_gen_id_long);

                if (!lv_bo_Parsing)
                {
                    continue;
                }

                lv_return = lv_max_gen_id_long;
                #endregion
            }
            lv_byte_k = 0;

            if (l_datenbank_verbindung_schliessen)
            {
                lv_bo_datenbank_schliessen = false;
                lv_bo_datenbank_schliessen = p_f_fb_db_schliessen();
            }

            lv_dt_generator = cls_dispose.p_f_dispose_datatable(lv_dt_generator);

            // #
            lv_dt_generator = null;

            return lv_return;
        }

        /// <summary>
        /// Adds every column that a required DataTable has but its database table lacks, choosing
        /// the SQL type from the column's .NET type. Each added date, number or double column is
        /// also recorded in a shared list, and every required column is recorded in
        /// p_liste_aller_aktuell_erforderlichen_spalten. It returns true when all tables were
        /// processed.
        /// </summary>
        internal static bool p_f_db_tabellen_spalten_anlegen(cls_liste_datatables l_liste_datenbank_tabellen,
                                                           bool l_datenbank_verbindung_schliessen)
        {
            cls_startwerte.p_v_default();

            DataTable lv_db_table = null;
            DataTable lv_dt_xml = null;

            DataColumnCollection lv_dc = null;

            string lv_sql_string;
            string lv_current_db_table_name;
            string lv_current_db_table_column;
            string lv_current_db_table_column_db_typename;

            DataRowCollection lv_drc_db_table;

            Type lv_type_of_column;

            List<string> lv_liste_db_table_columns = null;

            bool lv_bo_datenbank_schliessen;
            bool lv_bo_pfa_erfolgreich;
            bool lv_bo_return;
            bool lv_bo_datenbank_spalte_existiert;

            int lv_int_rows, lv_int_spalten_count;
            int lv_int_j;
            int lv_int_err = 0;
            byte lv_byte_i, lv_byte_j, lv_byte_k;

            lv_bo_return = false;

            lv_byte_i = 1;
            lv_byte_j = 1;
            for (; lv_byte_j == lv_byte_i; lv_byte_j++)
            {
                #region 1

                // #
                lv_int_err++;
                if (cls_statics.p_eigenschaften.p_fb_connection == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // #
                lv_int_err++;
                if (l_liste_datenbank_tabellen == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                #endregion
            }
            lv_byte_j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                lv_byte_i = 0;
            }

            lv_byte_k = 1;
            for (; lv_byte_k == lv_byte_i; lv_byte_k++)
            {
                #region #

                if (cls_statics.p_eigenschaften.p_fb_connection.State != ConnectionState.Open)
                {
                    lv_bo_datenbank_schliessen = false;
                    lv_bo_datenbank_schliessen = p_f_fb_db_oeffnen();

                    // #
                    lv_int_err++;
                    if (!lv_bo_datenbank_schliessen)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }

                cls_loggen.p_f_meldung_loggen("Datenbank Tabellen Spalten analysieren ...");

                lv_int_rows = 0;
                // Walks the required tables in list order; the tables themselves must already
                // exist.
                lv_int_rows = l_liste_datenbank_tabellen.Count;

                for (lv_int_j = 0; lv_int_j < lv_int_rows; lv_int_j++)
                {
                    lv_db_table = null;
                    lv_db_table = l_liste_datenbank_tabellen[lv_int_j];

                    lv_current_db_table_name = string.Empty;
                    lv_current_db_table_name = lv_db_table.TableName;

                    lv_sql_string = string.Empty;
                    // The table name sits inside single quotes, where pr_f_sql_namen_kuerzen
                    // leaves text alone, so it is shortened here explicitly to match the stored
                    // relation name.
                    lv_sql_string = cls_texte.p_f_format_1_parameter("SELECT \"RDB$FIELD_NAME\" FROM \"RDB$RELATION_FIELDS\" WHERE \"RDB$RELATION_NAME\" = '{0}';",
                                                                 p_f_fb_name(lv_current_db_table_name));

                    // #
                    lv_int_err++;
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    lv_dt_xml = null;
                    // Reads the field names currently defined for the table.
                    lv_dt_xml = p_f_fb_db_daten_auslesen(lv_sql_string, false);

                    // #
                    lv_int_err++;
                    if (lv_dt_xml == null)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    lv_int_spalten_count = 0;
                    // A result without columns means the query itself went wrong.
                    lv_int_spalten_count = lv_dt_xml.Columns.Count;

                    // #
                    lv_int_err++;
                    if (lv_int_spalten_count == 0)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    lv_int_spalten_count = 0;
                    lv_int_spalten_count = lv_dt_xml.Rows.Count;

                    // #
                    lv_int_err++;
                    // Zero rows means the table has no fields or does not exist under this name,
                    // and the method stops either way. Tables created by pr_f_db_tabelle_anlegen
                    // have at least ID and invoice_id.
                    if (lv_int_spalten_count == 0)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    lv_dc = null;
                    lv_dc = lv_dt_xml.Columns;

                    lv_drc_db_table = null;
                    lv_drc_db_table = lv_dt_xml.Rows;

                    lv_liste_db_table_columns = null;
                    lv_liste_db_table_columns = new List<string>();

                    foreach (DataRow lv_row in lv_drc_db_table)
                    {
                        // Firebird system tables store names in fixed-width fields padded with
                        // trailing blanks, so Trim is needed for the Contains test below to match.
                        lv_liste_db_table_columns.Add(Convert.ToString(lv_row[0]).Trim());
                    }

                    foreach (DataColumn lv_col in lv_db_table.Columns)
                    {
                        lv_current_db_table_column = string.Empty;
                        lv_current_db_table_column = lv_col.ColumnName;

                        // Every required column, present or not, is passed as "TABLE - column" to
                        // p_v_text_zu_liste_hinzufuegen_ohne_duplikate.
                        cls_allgemeine.p_v_text_zu_liste_hinzufuegen_ohne_duplikate(
                                                                                 cls_statics.p_eigenschaften.p_liste_aller_aktuell_erforderlichen_spalten,
                                                                                 lv_current_db_table_name + " - " + lv_current_db_table_column);

                        lv_bo_datenbank_spalte_existiert = false;

                        // The lookup uses the shortened column name and is case-sensitive; a
                        // column created from the quoted name "name" is stored in lower case and
                        // matches.
                        lv_bo_datenbank_spalte_existiert = lv_liste_db_table_columns.Contains(p_f_fb_name(lv_current_db_table_column));
                        if (lv_bo_datenbank_spalte_existiert)
                        {
                            continue;
                        }

                        lv_current_db_table_column_db_typename = string.Empty;
                        lv_current_db_table_column_db_typename = lv_current_db_table_column.ToLower();

                        lv_type_of_column = null;
                        lv_type_of_column = lv_col.DataType;

                        lv_sql_string = string.Empty;

                        // DateTime columns become DATE and are added to the date list.
                        if (lv_type_of_column == typeof(System.DateTime))
                        {
                            lv_sql_string = cls_texte.p_f_format_3_parameter("ALTER TABLE \"{0}\" ADD \"{1}\" DATE;",
                                                                              lv_current_db_table_name,
                                                                              lv_current_db_table_column,
                                                                              "DATE");

                            cls_allgemeine.p_v_text_zu_liste_hinzufuegen_ohne_duplikate(
                                                                                 cls_statics.p_eigenschaften.p_liste_angelegte_spalten_typ_date,
                                                                                 lv_current_db_table_column);
                        }
                        else if (lv_type_of_column == typeof(int))
                        {
                            // int columns become INTEGER and are added to the percentage list,
                            // like decimal columns.
                            lv_sql_string = cls_texte.p_f_format_3_parameter("ALTER TABLE \"{0}\" ADD \"{1}\" INTEGER;",
                                                                              lv_current_db_table_name,
                                                                              lv_current_db_table_column,
                                                                              "DECIMAL(18,2)");

                            cls_allgemeine.p_v_text_zu_liste_hinzufuegen_ohne_duplikate(
                                                                                 cls_statics.p_eigenschaften.p_liste_angelegte_spalten_typ_percentage,
                                                                                 lv_current_db_table_column);
                        }
                        else if (lv_type_of_column == typeof(decimal))
                        {
                            // decimal columns become DECIMAL(18, 2), with two digits after the
                            // point.
                            lv_sql_string = cls_texte.p_f_format_3_parameter("ALTER TABLE \"{0}\" ADD \"{1}\" DECIMAL(18, 2);",
                                                                              lv_current_db_table_name,
                                                                              lv_current_db_table_column,
                                                                              "DECIMAL(18,2)");

                            cls_allgemeine.p_v_text_zu_liste_hinzufuegen_ohne_duplikate(
                                                                                 cls_statics.p_eigenschaften.p_liste_angelegte_spalten_typ_percentage,
                                                                                 lv_current_db_table_column);
                        }
                        else if (lv_type_of_column == typeof(double))
                        {
                            // double columns become DOUBLE PRECISION and are added to the quantity
                            // list.
                            lv_sql_string = cls_texte.p_f_format_3_parameter("ALTER TABLE \"{0}\" ADD \"{1}\" DOUBLE PRECISION;",
                                                                              lv_current_db_table_name,
                                                                              lv_current_db_table_column,
                                                                              "DOUBLE PRECISION");

                            cls_allgemeine.p_v_text_zu_liste_hinzufuegen_ohne_duplikate(
                                                                                 cls_statics.p_eigenschaften.p_liste_angelegte_spalten_typ_quantity,
                                                                                 lv_current_db_table_column);
                        }
                        else
                        {
                            // Every other type becomes VARCHAR(255), including string columns
                            // added without a type and long columns. A long ID column is normally
                            // present already and skipped above.
                            lv_sql_string = cls_texte.p_f_format_3_parameter("ALTER TABLE \"{0}\" ADD \"{1}\" VARCHAR(255);",
                                                                          lv_current_db_table_name,
                                                                          lv_current_db_table_column,
                                                                          "VARCHAR(255)");
                        }

                        // #
                        lv_int_err++;
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }

                        lv_bo_pfa_erfolgreich = false;
                        // Each ALTER commits on its own, so columns added before a failure remain.
                        lv_bo_pfa_erfolgreich = p_f_fb_datenbank_schreiben(lv_sql_string, false);

                        // #
                        lv_int_err++;
                        if (!lv_bo_pfa_erfolgreich)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                    }

                    // The inner break leaves only the column loop; this check carries the stop out
                    // of the table loop.
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }
                lv_int_j = 0;

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // Logged only when every table was processed without a stop.
                cls_loggen.p_f_meldung_loggen("Datenbank Tabellenspalten erfolgreich angelegt");

                lv_bo_return = true;
                #endregion
            }
            lv_byte_k = 0;

            if (l_datenbank_verbindung_schliessen)
            {
                lv_bo_datenbank_schliessen = false;
                lv_bo_datenbank_schliessen = p_f_fb_db_schliessen();
            }

            lv_db_table = cls_dispose.p_f_dispose_datatable(lv_db_table);
            lv_dt_xml = cls_dispose.p_f_dispose_datatable(lv_dt_xml);

            // #
            lv_db_table = null;
            lv_dt_xml = null;

            lv_dc = null;

            return lv_bo_return;
        }

        /// <summary>
        /// Builds a cls_liste_datatables with one DataTable per name. Known names get their fixed
        /// column set; for example, INVOICE gets invoice_number and an invoice_issue_date of the
        /// date type. A null list returns null.
        /// </summary>
        private static cls_liste_datatables alt_pr_f_liste_db_dt_erstellen(List<string> l_liste_db_tabellen_namen)
        {
            cls_startwerte.p_v_default();

            DataTable lv_table = null;

            Type lv_type_date;
            Type lv_type_amount;
            Type lv_type_decimal;
            Type lv_type_double;
            Type lv_type_unit_price_amount;

            cls_liste_datatables lv_dt_liste_db_dt = null;

            int lv_int_err = 0;
            byte lv_byte_i, lv_byte_j, lv_byte_k;

            lv_dt_liste_db_dt = null;

            lv_byte_i = 1;
            lv_byte_j = 1;
            for (; lv_byte_j == lv_byte_i; lv_byte_j++)
            {
                #region 1

                // #
                lv_int_err++;
                if (l_liste_db_tabellen_namen == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                #endregion
            }
            lv_byte_j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                lv_byte_i = 0;
            }

            lv_type_date = null;
            // The column types come from cls_er_datentypen and are read once here, before the
            // loop, so every typed column of one kind shares the same Type.
            lv_type_date = cls_er_datentypen.date.typ;

            lv_type_amount = null;
            lv_type_amount = cls_er_datentypen.amount.typ;

            lv_type_decimal = null;
            lv_type_decimal = cls_er_datentypen.percentage.typ;

            lv_type_double = null;
            lv_type_double = cls_er_datentypen.quantity.typ;

            lv_type_unit_price_amount = null;
            lv_type_unit_price_amount = cls_er_datentypen.unit_price_amount.typ;

            lv_byte_k = 1;
            for (; lv_byte_k == lv_byte_i; lv_byte_k++)
            {
                #region #

                cls_loggen.p_f_meldung_loggen("Tabellen und Spalten anlegen ...");

                lv_dt_liste_db_dt = null;
                // A new list object is made for each call.
                lv_dt_liste_db_dt = new cls_liste_datatables();

                foreach (string lv_tabellenname in l_liste_db_tabellen_namen)
                {

                    lv_table = null;
                    // A new table per name; the list keeps each one, so none is reused.
                    lv_table = new DataTable();

                    lv_table.TableName = lv_tabellenname;

                    if (lv_tabellenname == "ADDITIONAL_SUPPORTING_DOCUMENTS")
                    {
                        // Columns.Add with only a name creates a string column, which
                        // p_f_db_tabellen_spalten_anlegen turns into VARCHAR(255).
                        lv_table.Columns.Add("supporting_document_reference");
                        lv_table.Columns.Add("supporting_document_description");
                        lv_table.Columns.Add("external_document_location");
                        lv_table.Columns.Add("attached_document");

                        lv_table.Columns.Add("zgf_type_code");
                        lv_table.Columns.Add("zgf_name");
                    }
                    else if (lv_tabellenname == "ARCHIV")
                    {
                        lv_table.Columns.Add("file_name");
                        lv_table.Columns.Add("archive_file");
                        // archived_date is the only typed column of ARCHIV and uses the date type.
                        lv_table.Columns.Add("archived_date", lv_type_date);
                    }
                    else if (lv_tabellenname == "BUYER")
                    {
                        lv_table.Columns.Add("name");
                        lv_table.Columns.Add("trading_name");
                        lv_table.Columns.Add("identifier");
                        lv_table.Columns.Add("legal_registration_identifier");
                        lv_table.Columns.Add("vat_identifier");
                        lv_table.Columns.Add("tax_registration_identifier");
                        lv_table.Columns.Add("additional_legal_information");
                        lv_table.Columns.Add("electronic_address");

                        lv_table.Columns.Add("zgf_name");
                        lv_table.Columns.Add("zgf_description");
                        lv_table.Columns.Add("zgf_universal_communication");
                        lv_table.Columns.Add("zgf_uriid");
                    }
                    else if (lv_tabellenname == "BUYER_CONTACT")
                    {
                        lv_table.Columns.Add("point");
                        lv_table.Columns.Add("telephone_number");
                        lv_table.Columns.Add("email_address");
                        lv_table.Columns.Add("zgf_department_name");
                    }
                    else if (lv_tabellenname == "BUYER_POSTAL_ADDRESS")
                    {
                        lv_table.Columns.Add("address_line_1");
                        lv_table.Columns.Add("address_line_2");
                        lv_table.Columns.Add("address_line_3");
                        lv_table.Columns.Add("city");
                        lv_table.Columns.Add("post_code");
                        lv_table.Columns.Add("country_subdivision");
                        lv_table.Columns.Add("country_code");
                    }
                    else if (lv_tabellenname == "CLASSIFIED_TAX_CATEGORY")
                    {
                        lv_table.Columns.Add("id");
                        // percent takes the percentage type, like the rate columns further down.
                        lv_table.Columns.Add("percent", lv_type_decimal);
                        lv_table.Columns.Add("tax_exemption_reason");
                    }
                    else if (lv_tabellenname == "CREDIT_TRANSFER")
                    {
                        lv_table.Columns.Add("account_identifier");
                        lv_table.Columns.Add("account_name");
                        lv_table.Columns.Add("service_provider_identifier");

                        lv_table.Columns.Add("zgf_ibanid");
                    }
                    else if (lv_tabellenname == "DELIVERY_INFORMATION")
                    {
                        lv_table.Columns.Add("party_name");
                        lv_table.Columns.Add("location_identifier");
                        lv_table.Columns.Add("actual_delivery_date", lv_type_date);

                        lv_table.Columns.Add("zgf_defined_trade_contact");
                        lv_table.Columns.Add("zgf_delivery_note_referenced_document");
                        lv_table.Columns.Add("zgf_description");
                    }
                    else if (lv_tabellenname == "DELIVER_TO_ADDRESS")
                    {
                        lv_table.Columns.Add("address_line_1");
                        lv_table.Columns.Add("address_line_2");
                        lv_table.Columns.Add("address_line_3");
                        lv_table.Columns.Add("city");
                        lv_table.Columns.Add("post_code");
                        lv_table.Columns.Add("country_subdivision");
                        lv_table.Columns.Add("country_code");
                    }
                    else if (lv_tabellenname == "DIRECT_DEBIT")
                    {
                        lv_table.Columns.Add("mandate_reference_identifier");
                        lv_table.Columns.Add("bank_assigned_creditor_identifier");
                        lv_table.Columns.Add("debited_account_identifier");
                    }
                    else if (lv_tabellenname == "DOCUMENT_LEVEL_ALLOWANCES")
                    {
                        // Amount columns take the amount type; rate and percentage columns take
                        // the percentage type.
                        lv_table.Columns.Add("amount", lv_type_amount);
                        lv_table.Columns.Add("base_amount", lv_type_amount);
                        lv_table.Columns.Add("percentage", lv_type_decimal);
                        lv_table.Columns.Add("vat_category_code");
                        lv_table.Columns.Add("vat_rate", lv_type_decimal);
                        lv_table.Columns.Add("reason");
                        lv_table.Columns.Add("reason_code");

                        lv_table.Columns.Add("zgf_description");
                        lv_table.Columns.Add("zgf_type_code");
                        lv_table.Columns.Add("zgf_charge_indicator");

                    }
                    else if (lv_tabellenname == "DOCUMENT_LEVEL_CHARGES")
                    {
                        lv_table.Columns.Add("amount", lv_type_amount);
                        lv_table.Columns.Add("base_amount", lv_type_amount);
                        lv_table.Columns.Add("percentage", lv_type_decimal);
                        lv_table.Columns.Add("vat_category_code");
                        lv_table.Columns.Add("vat_rate", lv_type_decimal);
                        lv_table.Columns.Add("reason");
                        lv_table.Columns.Add("reason_code");

                        lv_table.Columns.Add("zgf_description");
                        lv_table.Columns.Add("zgf_type_code");
                        lv_table.Columns.Add("zgf_charge_indicator");
                    }
                    else if (lv_tabellenname == "DOCUMENT_TOTALS")
                    {
                        lv_table.Columns.Add("sum_of_invoice_line_net_amount", lv_type_amount);
                        lv_table.Columns.Add("sum_of_allowances_on_document_level", lv_type_amount);
                        lv_table.Columns.Add("sum_of_charges_on_document_level", lv_type_amount);
                        lv_table.Columns.Add("total_amount_without_vat", lv_type_amount);
                        lv_table.Columns.Add("total_vat_amount", lv_type_amount);
                        lv_table.Columns.Add("total_vat_amount_in_accounting_currency", lv_type_amount);
                        lv_table.Columns.Add("total_amount_with_vat", lv_type_amount);
                        lv_table.Columns.Add("paid_amount", lv_type_amount);
                        lv_table.Columns.Add("rounding_amount", lv_type_amount);
                        lv_table.Columns.Add("amount_due_for_payment", lv_type_amount);
                        // taxamount and taxcategory have no type and are therefore strings, unlike
                        // the amount columns above.
                        lv_table.Columns.Add("taxamount");
                        lv_table.Columns.Add("taxcategory");
                    }
                    else if (lv_tabellenname == "INVOICE")
                    {
                        lv_table.Columns.Add("invoice_number");
                        lv_table.Columns.Add("invoice_issue_date", lv_type_date);
                        lv_table.Columns.Add("invoice_type_code");
                        lv_table.Columns.Add("invoice_currency_code");
                        lv_table.Columns.Add("vat_accounting_currency_code");
                        lv_table.Columns.Add("value_added_tax_point_date", lv_type_date);
                        lv_table.Columns.Add("value_added_tax_point_date_code");
                        lv_table.Columns.Add("payment_due_date", lv_type_date);
                        lv_table.Columns.Add("buyer_reference");
                        lv_table.Columns.Add("project_reference");
                        lv_table.Columns.Add("contract_reference");
                        lv_table.Columns.Add("purchase_order_reference");
                        lv_table.Columns.Add("sales_order_reference");
                        lv_table.Columns.Add("receiving_advice_reference");
                        lv_table.Columns.Add("despatch_advice_reference");
                        lv_table.Columns.Add("tender_or_lot_reference");
                        lv_table.Columns.Add("invoiced_object_identifier");
                        lv_table.Columns.Add("buyer_accounting_reference");
                        lv_table.Columns.Add("payment_terms");

                        lv_table.Columns.Add("zgf_name");
                        lv_table.Columns.Add("zgf_specified_procuring_project");
                        lv_table.Columns.Add("zgf_seller_order_referenced_document");
                    }
                    else if (lv_tabellenname == "INVOICEE")
                    {
                        lv_table.Columns.Add("tax_representative_name");
                        lv_table.Columns.Add("tax_representative_vat_identifier");

                        lv_table.Columns.Add("zgf_description");
                    }
                    else if (lv_tabellenname == "INVOICE_LINE")
                    {
                        lv_table.Columns.Add("line_identifier");
                        lv_table.Columns.Add("line_note");
                        lv_table.Columns.Add("line_object_identifier");
                        // quantity takes the quantity type.
                        lv_table.Columns.Add("quantity", lv_type_double);
                        lv_table.Columns.Add("quantity_unit_of_measure_code");
                        lv_table.Columns.Add("line_net_amount", lv_type_amount);
                        lv_table.Columns.Add("referenced_purchase_order_line_reference");
                        lv_table.Columns.Add("buyer_accounting_reference");
                    }
                    else if (lv_tabellenname == "INVOICE_LINE_ALLOWANCES")
                    {
                        lv_table.Columns.Add("amount", lv_type_amount);
                        lv_table.Columns.Add("base_amount", lv_type_amount);
                        lv_table.Columns.Add("percentage", lv_type_decimal);
                        lv_table.Columns.Add("vat_category_code");
                        lv_table.Columns.Add("vat_rate", lv_type_decimal);
                        lv_table.Columns.Add("reason");
                        lv_table.Columns.Add("reason_code");

                        lv_table.Columns.Add("zgf_description");
                        lv_table.Columns.Add("zgf_type_code");
                        lv_table.Columns.Add("zgf_charge_indicator");
                    }
                    else if (lv_tabellenname == "INVOICE_LINE_CHARGES")
                    {
                        lv_table.Columns.Add("amount", lv_type_amount);
                        lv_table.Columns.Add("base_amount", lv_type_amount);
                        lv_table.Columns.Add("percentage", lv_type_decimal);
                        lv_table.Columns.Add("vat_category_code");
                        lv_table.Columns.Add("vat_rate", lv_type_decimal);
                        lv_table.Columns.Add("reason");
                        lv_table.Columns.Add("reason_code");

                        lv_table.Columns.Add("zgf_description");
                        lv_table.Columns.Add("zgf_type_code");
                        lv_table.Columns.Add("zgf_charge_indicator");
                    }
                    else if (lv_tabellenname == "INVOICE_LINE_PERIOD")
                    {
                        lv_table.Columns.Add("start_date", lv_type_date);
                        lv_table.Columns.Add("end_date", lv_type_date);
                    }
                    else if (lv_tabellenname == "INVOICE_NOTE")
                    {
                        lv_table.Columns.Add("subject_code");
                        lv_table.Columns.Add("note");
                    }
                    else if (lv_tabellenname == "INVOICING_PERIOD")
                    {
                        lv_table.Columns.Add("start_date", lv_type_date);
                        lv_table.Columns.Add("end_date", lv_type_date);
                    }
                    else if (lv_tabellenname == "INVOICE_LINE_ITEM_ATTRIBUTE")
                    {
                        lv_table.Columns.Add("attribute_name");
                        lv_table.Columns.Add("attribute_value");
                    }
                    else if (lv_tabellenname == "INVOICE_LINE_ITEM_ATTRIBUTES")
                    {
                        lv_table.Columns.Add("attribute_name");
                        lv_table.Columns.Add("attribute_value");
                    }
                    else if (lv_tabellenname == "INVOICE_LINE_ITEM_INFORMATION")
                    {
                        lv_table.Columns.Add("name");
                        lv_table.Columns.Add("description");
                        lv_table.Columns.Add("sellers_identifier");
                        lv_table.Columns.Add("buyers_identifier");
                        lv_table.Columns.Add("standard_identifier");
                        lv_table.Columns.Add("classification_identifier");
                        lv_table.Columns.Add("country_of_origin");

                        lv_table.Columns.Add("zgf_applicable_product_characteristic");
                        lv_table.Columns.Add("zgf_unit_quantity");
                        lv_table.Columns.Add("zgf_unit_code");
                    }
                    else if (lv_tabellenname == "INVOICE_LINE_VAT_INFORMATION")
                    {
                        lv_table.Columns.Add("item_vat_category_code");
                        lv_table.Columns.Add("item_vat_rate", lv_type_decimal);

                        lv_table.Columns.Add("zgf_type_code");
                        lv_table.Columns.Add("zgf_exemption_reason");
                    }
                    else if (lv_tabellenname == "PAYEE")
                    {
                        lv_table.Columns.Add("name");
                        lv_table.Columns.Add("identifier");
                        lv_table.Columns.Add("legal_registration_identifier");

                        lv_table.Columns.Add("zgf_description");
                    }
                    else if (lv_tabellenname == "PAYMENT_CARD_INFORMATION")
                    {
                        lv_table.Columns.Add("primary_account_number");
                        lv_table.Columns.Add("holder_name");
                    }
                    else if (lv_tabellenname == "PAYMENT_INSTRUCTIONS")
                    {
                        lv_table.Columns.Add("means_type_code");
                        lv_table.Columns.Add("means_text");
                        lv_table.Columns.Add("remittance_information");
                    }
                    else if (lv_tabellenname == "PRECEDING_INVOICE_REFERENCE")
                    {
                        lv_table.Columns.Add("reference");
                        lv_table.Columns.Add("issue_date", lv_type_date);
                    }
                    else if (lv_tabellenname == "INVOICE_LINE_PRICE_ALLOWANCES")
                    {
                        lv_table.Columns.Add("amount", lv_type_amount);
                        lv_table.Columns.Add("base_amount", lv_type_amount);
                        lv_table.Columns.Add("percentage", lv_type_decimal);
                        lv_table.Columns.Add("vat_category_code");
                        lv_table.Columns.Add("vat_rate", lv_type_decimal);
                        lv_table.Columns.Add("reason");
                        lv_table.Columns.Add("reason_code");

                        lv_table.Columns.Add("zgf_description");
                        lv_table.Columns.Add("zgf_type_code");
                        lv_table.Columns.Add("zgf_charge_indicator");
                    }
                    else if (lv_tabellenname == "INVOICE_LINE_PRICE_CHARGES")
                    {
                        lv_table.Columns.Add("amount", lv_type_amount);
                        lv_table.Columns.Add("base_amount", lv_type_amount);
                        lv_table.Columns.Add("percentage", lv_type_decimal);
                        lv_table.Columns.Add("vat_category_code");
                        lv_table.Columns.Add("vat_rate", lv_type_decimal);
                        lv_table.Columns.Add("reason");
                        lv_table.Columns.Add("reason_code");

                        lv_table.Columns.Add("zgf_description");
                        lv_table.Columns.Add("zgf_type_code");
                        lv_table.Columns.Add("zgf_charge_indicator");
                    }
                    else if (lv_tabellenname == "INVOICE_LINE_PRICE_DETAILS")
                    {
                        // Price columns take the unit price amount type, which is read as a
                        // separate entry from amount.
                        lv_table.Columns.Add("net_price", lv_type_unit_price_amount);
                        lv_table.Columns.Add("price_discount", lv_type_unit_price_amount);
                        lv_table.Columns.Add("gross_price", lv_type_unit_price_amount);
                        lv_table.Columns.Add("price_base_quantity", lv_type_double);
                        lv_table.Columns.Add("price_base_quantity_unit_of_measure_code");
                    }
                    else if (lv_tabellenname == "PROCESS_CONTROL")
                    {
                        lv_table.Columns.Add("business_process_type");
                        lv_table.Columns.Add("specification_identifier");
                    }
                    else if (lv_tabellenname == "SELLER")
                    {
                        lv_table.Columns.Add("name");
                        lv_table.Columns.Add("trading_name");
                        lv_table.Columns.Add("identifier");
                        lv_table.Columns.Add("legal_registration_identifier");
                        lv_table.Columns.Add("vat_identifier");
                        lv_table.Columns.Add("tax_registration_identifier");
                        lv_table.Columns.Add("additional_legal_information");
                        lv_table.Columns.Add("electronic_address");

                        lv_table.Columns.Add("zgf_name");
                        lv_table.Columns.Add("zgf_description");
                        lv_table.Columns.Add("zgf_universal_communication");
                        lv_table.Columns.Add("zgf_uriid");
                    }
                    else if (lv_tabellenname == "SELLER_CONTACT")
                    {
                        lv_table.Columns.Add("point");
                        lv_table.Columns.Add("telephone_number");
                        lv_table.Columns.Add("email_address");
                        lv_table.Columns.Add("zgf_department_name");
                    }
                    else if (lv_tabellenname == "SELLER_POSTAL_ADDRESS")
                    {
                        lv_table.Columns.Add("address_line_1");
                        lv_table.Columns.Add("address_line_2");
                        lv_table.Columns.Add("address_line_3");
                        lv_table.Columns.Add("city");
                        lv_table.Columns.Add("post_code");
                        lv_table.Columns.Add("country_subdivision");
                        lv_table.Columns.Add("country_code");
                    }
                    else if (lv_tabellenname == "SELLER_TAX_REPRESENTATIVE_PARTY")
                    {
                        lv_table.Columns.Add("tax_representative_name");
                        lv_table.Columns.Add("tax_representative_vat_identifier");

                        lv_table.Columns.Add("zgf_description");
                    }
                    else if (lv_tabellenname == "SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS")
                    {
                        lv_table.Columns.Add("address_line_1");
                        lv_table.Columns.Add("address_line_2");
                        lv_table.Columns.Add("address_line_3");
                        lv_table.Columns.Add("city");
                        lv_table.Columns.Add("post_code");
                        lv_table.Columns.Add("country_subdivision");
                        lv_table.Columns.Add("country_code");
                    }
                    else if (lv_tabellenname == "SUB_INVOICE_LINE")
                    {
                        lv_table.Columns.Add("line_identifier");
                        lv_table.Columns.Add("line_note");
                        lv_table.Columns.Add("line_object_identifier");
                        lv_table.Columns.Add("quantity", lv_type_double);
                        lv_table.Columns.Add("quantity_unit_of_measure_code");
                        lv_table.Columns.Add("line_net_amount", lv_type_amount);
                        lv_table.Columns.Add("referenced_purchase_order_line_reference");
                        lv_table.Columns.Add("buyer_accounting_reference");
                    }
                    else if (lv_tabellenname == "SUB_INVOICE_LINE_ALLOWANCES")
                    {
                        lv_table.Columns.Add("amount", lv_type_amount);
                        lv_table.Columns.Add("base_amount", lv_type_amount);
                        lv_table.Columns.Add("percentage", lv_type_decimal);
                        lv_table.Columns.Add("vat_category_code");
                        lv_table.Columns.Add("vat_rate", lv_type_decimal);
                        lv_table.Columns.Add("reason");
                        lv_table.Columns.Add("reason_code");

                        lv_table.Columns.Add("zgf_description");
                        lv_table.Columns.Add("zgf_type_code");
                        lv_table.Columns.Add("zgf_charge_indicator");
                    }
                    else if (lv_tabellenname == "SUB_INVOICE_LINE_CHARGES")
                    {
                        lv_table.Columns.Add("amount", lv_type_amount);
                        lv_table.Columns.Add("base_amount", lv_type_amount);
                        lv_table.Columns.Add("percentage", lv_type_decimal);
                        lv_table.Columns.Add("vat_category_code");
                        lv_table.Columns.Add("vat_rate", lv_type_decimal);
                        lv_table.Columns.Add("reason");
                        lv_table.Columns.Add("reason_code");

                        lv_table.Columns.Add("zgf_description");
                        lv_table.Columns.Add("zgf_type_code");
                        lv_table.Columns.Add("zgf_charge_indicator");
                    }
                    else if (lv_tabellenname == "SUB_INVOICE_LINE_ITEM_ATTRIBUTES")
                    {
                        lv_table.Columns.Add("attribute_name");
                        lv_table.Columns.Add("attribute_value");
                    }
                    else if (lv_tabellenname == "SUB_INVOICE_LINE_ITEM_INFORMATION")
                    {
                        lv_table.Columns.Add("name");
                        lv_table.Columns.Add("description");
                        lv_table.Columns.Add("sellers_identifier");
                        lv_table.Columns.Add("buyers_identifier");
                        lv_table.Columns.Add("standard_identifier");
                        lv_table.Columns.Add("classification_identifier");
                        lv_table.Columns.Add("country_of_origin");

                        lv_table.Columns.Add("zgf_applicable_product_characteristic");
                        lv_table.Columns.Add("zgf_unit_quantity");
                        lv_table.Columns.Add("zgf_unit_code");
                    }
                    else if (lv_tabellenname == "SUB_INVOICE_LINE_PERIOD")
                    {
                        lv_table.Columns.Add("start_date", lv_type_date);
                        lv_table.Columns.Add("end_date", lv_type_date);
                    }
                    else if (lv_tabellenname == "SUB_INVOICE_LINE_PRICE_DETAILS")
                    {
                        lv_table.Columns.Add("net_price", lv_type_unit_price_amount);
                        lv_table.Columns.Add("price_discount", lv_type_unit_price_amount);
                        lv_table.Columns.Add("gross_price", lv_type_unit_price_amount);
                        lv_table.Columns.Add("price_base_quantity", lv_type_double);
                        lv_table.Columns.Add("price_base_quantity_unit_of_measure_code");
                    }
                    else if (lv_tabellenname == "SUB_INVOICE_LINE_VAT_INFORMATION")
                    {
                        lv_table.Columns.Add("item_vat_category_code");
                        lv_table.Columns.Add("item_vat_rate", lv_type_decimal);

                        lv_table.Columns.Add("zgf_type_code");
                        lv_table.Columns.Add("zgf_exemption_reason");
                    }
                    else if (lv_tabellenname == "TAXSCHEME")
                    {
                        lv_table.Columns.Add("scheme_id");
                    }
                    else if (lv_tabellenname == "TAXSUBTOTAL")
                    {
                        lv_table.Columns.Add("category_taxable_amount", lv_type_amount);
                        lv_table.Columns.Add("category_tax_amount", lv_type_amount);
                        lv_table.Columns.Add("category_code");
                        lv_table.Columns.Add("category_rate", lv_type_decimal);
                        lv_table.Columns.Add("exemption_reason_text");
                        lv_table.Columns.Add("exemption_reason_code");
                    }
                    else if (lv_tabellenname == "THIRD_PARTY_PAYMENT")
                    {
                        lv_table.Columns.Add("payment_type");
                        lv_table.Columns.Add("payment_amount", lv_type_amount);
                        lv_table.Columns.Add("payment_description");
                    }
                    else if (lv_tabellenname == "VAT_BREAKDOWN")
                    {
                        lv_table.Columns.Add("category_taxable_amount", lv_type_amount);
                        lv_table.Columns.Add("category_tax_amount", lv_type_amount);
                        lv_table.Columns.Add("category_code");
                        lv_table.Columns.Add("category_rate", lv_type_decimal);
                        lv_table.Columns.Add("exemption_reason_text");
                        lv_table.Columns.Add("exemption_reason_code");

                        lv_table.Columns.Add("zgf_type_code");
                        lv_table.Columns.Add("zgf_line_total_basis_amount");
                        lv_table.Columns.Add("zgf_allowance_charge_basis_amount");
                    }
                    else if (lv_tabellenname == "ZAHLUNGSBEDINGUNGEN")
                    {
                        lv_table.Columns.Add("payment_due_date", lv_type_date);
                        lv_table.Columns.Add("payment_terms");

                        lv_table.Columns.Add("zgf_payment_terms_description");
                        // Names longer than 31 characters, such as
                        // zgf_payment_terms_applicable_trade_payment_discount_terms, are shortened
                        // when the column is created and when it is looked up.
                        lv_table.Columns.Add("zgf_payment_terms_applicable_trade_payment_discount_terms");
                        lv_table.Columns.Add("zgf_payment_terms_basis_period_measure");
                        lv_table.Columns.Add("zgf_payment_terms_calculation_percent");
                    }

                    // A name that matches no branch still yields a table, only without columns.
                    lv_dt_liste_db_dt.Add(lv_table);
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                cls_loggen.p_f_meldung_loggen("Tabellen und Spalten erfolgreich angelegt.");
                #endregion
            }
            lv_byte_k = 0;

            lv_table = cls_dispose.p_f_dispose_datatable(lv_table);

            // #
            lv_table = null;
            lv_type_date = null;
            lv_type_amount = null;
            lv_type_decimal = null;
            lv_type_double = null;
            lv_type_unit_price_amount = null;

            return lv_dt_liste_db_dt;
        }

        /// <summary>
        /// Adds ID and invoice_id as Int64 columns to every DataTable in the list and returns true
        /// when all were added. Any exception in between fails the whole call.
        /// </summary>
        private static bool alt_pr_f_tabellen_standard_spalten_anlegen(List<DataTable> l_ds_db_tabellen)
        {
            cls_startwerte.p_v_default();

            bool lv_bo_return;
            bool lv_bo_funktion_erfolgreich = false;

            int lv_int_ausfuehrungen = 0;
            int lv_int_err = 0;
            byte lv_byte_i, lv_byte_j, lv_byte_k;

            lv_bo_return = false;

            lv_byte_i = 1;
            lv_byte_j = 1;
            for (; lv_byte_j == lv_byte_i; lv_byte_j++)
            {
                #region 1

                // #
                lv_int_err++;
                if (l_ds_db_tabellen == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                #endregion
            }
            lv_byte_j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                lv_byte_i = 0;
            }

            lv_byte_k = 1;
            for (; lv_byte_k == lv_byte_i; lv_byte_k++)
            {
                #region #

                cls_loggen.p_f_meldung_loggen("Tabellenspalten anlegen ...");

                try
                {
                    lv_int_ausfuehrungen++;
                    lv_bo_funktion_erfolgreich = false;

                    foreach (DataTable lv_table in l_ds_db_tabellen)
                    {
                        // Columns.Add throws DuplicateNameException when a table already has a
                        // column of that name, for example on a second call for the same tables;
                        // the catch turns that into a failure.
                        lv_table.Columns.Add("ID", typeof(Int64));
                        lv_table.Columns.Add("invoice_id", typeof(Int64));
                    }

                    lv_bo_funktion_erfolgreich = true;
                }
                catch (Exception ex)
                {
                    // The handler's result is stored in p_stop, and the flag check below then
                    // reports the step number.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, lv_int_ausfuehrungen.ToString());
                }

                // #
                lv_int_err++;
                if (!lv_bo_funktion_erfolgreich)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, lv_int_err.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }


                lv_bo_return = true;
                #endregion
            }
            lv_byte_k = 0;

            return lv_bo_return;
        }
    }
}
