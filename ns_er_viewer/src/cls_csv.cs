/*
 * Writes a DataTable to a semicolon-separated file, or hands it to a background save-as thread.
 * p_f_csv_erstellen checks its inputs and the output-path setting, builds a target path next to
 * the cls_rechnung_02 XML file or in a configured folder, and then writes, overwrites or starts
 * the thread. p_f_dateien_schreiben does the writing and reports success. Both methods share the
 * stop flag in cls_statics.p_eigenschaften: failed checks store an error call's result in it, and
 * once it is true every later stage is skipped.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;

namespace ns_er_viewer
{
    class cls_csv
    {
        /// <summary>
        /// Returns true when a file was written or a save-as thread was started, and false when
        /// inputs are missing, the path setting fails its check, or a failed write sets the stop
        /// flag. The mode chooses between building a file path here (erstellen) and passing the
        /// configured path straight to the thread (speichern_unter).
        /// </summary>
        internal static bool p_f_csv_erstellen(cls_rechnung_02 l_rechnung_02, DataTable l_tabelle, pc_enum.datei_erstellen_modus l_en_datei_erstellen_modus)
        {
            cls_startwerte.p_v_default();

            cls_thread_csv_datei_speichern_unter l_thread_csv_datei_speichern_unter = null;
            FileInfo l_info_datei = null;
            string l_datei_name = null;
            string l_datei_pfad = null;
            bool l_bo_return = false;
            bool l_bo_rc = false;
            bool l_bo_verzeichnis_erstellt = false;
            bool l_bo_datei_existiert = false;
            int l_step = 0;
            int l_start = 0;

            byte l_byt = 0;
            byte l_byt_control = 1;
            byte l_byt_2 = 0;

            l_bo_return = false;

            // The body runs once, since l_byt starts equal to l_byt_control; the loop only lets
            // each failed check leave with break.
            for (l_byt = 1; l_byt == l_byt_control; l_byt++)
            {
                l_start++;
                if (l_rechnung_02 == null)
                {
                    // Fehler cls_csv.p_f_csv_erstellen();
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_start));
                }

                // The flag is tested rather than the check itself, so a stop that is already set
                // also ends validation here.
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                l_start++;
                if (l_tabelle == null)
                {
                    // Fehler cls_csv.p_f_csv_erstellen();
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_start));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            l_byt = 0;
            // A control value of 0 makes the second loop's condition false at its first test, so
            // no file work happens and false is returned.
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                l_byt_control = 0;
            }

            for (l_byt_2 = 1; l_byt_2 == l_byt_control; l_byt_2++)
            {
                l_bo_rc = false;

                // If the output-path setting fails its check, the method leaves here with false.
                l_bo_rc = cls_allgemeine.p_f_programmvariable_pruefen("p_ini_csv_ausgabe_pfad", cls_statics.p_eigenschaften.p_ini_csv_ausgabe_pfad);
                if (l_bo_rc == false)
                {
                    break;
                }

                if (l_en_datei_erstellen_modus == pc_enum.datei_erstellen_modus.erstellen)
                {
                    l_info_datei = null;
                    l_info_datei = new FileInfo(l_rechnung_02.p_xml_datei);
                    l_datei_name = string.Empty;
                    // Strips the extension from the XML file name: 'daten.v2.xml' becomes
                    // 'daten.v2', then 'daten.v2.csv'. A name without an extension is kept whole.
                    l_datei_name += l_info_datei.Name.Substring(0, l_info_datei.Name.Length - l_info_datei.Extension.Length);
                    l_datei_name += ".csv";

                    l_datei_pfad = string.Empty;
                    try
                    {
                        l_step++;
                        // Verzeichnis für die csv Datei bestimmen
                        l_bo_verzeichnis_erstellt = false;
                        // The literal setting 'default' puts the CSV in the XML file's own folder;
                        // any other value goes through the folder-name correction.
                        if (cls_statics.p_eigenschaften.p_ini_csv_ausgabe_pfad == "default")
                        {
                            l_datei_pfad += l_info_datei.DirectoryName;
                        }
                        else
                        {
                            l_datei_pfad = cls_dateisystem.p_f_ordner_namen_korrektur(cls_statics.p_eigenschaften.p_ini_csv_ausgabe_pfad, pc_enum.dateisystem_modus.ordner);
                        }
                        // This flag only records that a folder path was worked out; no folder is
                        // created here, and an exception above leaves it false.
                        l_bo_verzeichnis_erstellt = true;
                    }
                    catch (Exception l_ex)
                    {
                        // Fehler cls_csv.p_f_csv_erstellen();
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, String.Format("{0}", l_step));
                    }

                    l_start++;
                    if (l_bo_verzeichnis_erstellt == false)
                    {
                        // Verzeichnis nicht bestimmt
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_start));
                    }

                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }

                    // The parts are joined with a backslash, e.g. C:\out and a.csv give
                    // C:\out\a.csv.
                    l_datei_pfad += "\\";
                    l_datei_pfad += l_datei_name;

                    l_bo_datei_existiert = false;
                    l_bo_datei_existiert = cls_dateisystem.p_f_datei_existiert(l_datei_pfad);
                    if (l_bo_datei_existiert == false)
                    {
                        l_bo_rc = false;
                        l_bo_rc = p_f_dateien_schreiben(l_tabelle, l_datei_pfad);

                        cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                        l_start++;
                        // A failed write here passes false as the first argument to p_f_err. The
                        // method still returns false, because l_bo_return is set only on success.
                        if (l_bo_rc == false)
                        {
                            // Fehler "p_f_dateien_schreiben"
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, String.Format("{0}", l_start));
                        }

                        if (cls_statics.p_eigenschaften.p_stop == true)
                        {
                            // ok, weiter
                        }

                        if (l_bo_rc == true)
                        {
                            l_bo_return = true;
                        }
                    }
                    else
                    {
                        l_bo_rc = false;
                        // For an existing file, the replace helper decides: false starts a save-as
                        // thread with the table and the intended path, and true overwrites the
                        // file in place.
                        l_bo_rc = cls_dateisystem.p_f_datei_vorhanden_ggfs_ersetzen(l_datei_pfad);
                        if (l_bo_rc == false)
                        {
                            l_thread_csv_datei_speichern_unter = null;
                            l_thread_csv_datei_speichern_unter = new cls_thread_csv_datei_speichern_unter(l_tabelle, l_datei_pfad);
                            l_thread_csv_datei_speichern_unter.p_v_thread_start();
                            // True is returned as soon as the thread starts; its outcome is not
                            // awaited here.
                            l_bo_return = true;
                        }
                        else
                        {
                            l_bo_rc = false;
                            l_bo_rc = p_f_dateien_schreiben(l_tabelle, l_datei_pfad);
                            l_start++;
                            if (l_bo_rc == false)
                            {
                                // Fehler "p_f_dateien_schreiben"
                                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_start));
                            }

                            if (cls_statics.p_eigenschaften.p_stop == true)
                            {
                                // After a failed overwrite, only a set stop flag leads to false;
                                // otherwise the branch ends with true.
                                break;
                            }
                        }

                        l_bo_return = true;
                    }
                }
                else if (l_en_datei_erstellen_modus == pc_enum.datei_erstellen_modus.speichern_unter)
                {
                    l_thread_csv_datei_speichern_unter = null;
                    // In this mode the configured output-path setting itself goes to the thread
                    // instead of a built file path, and true is returned right after starting it.
                    l_thread_csv_datei_speichern_unter = new cls_thread_csv_datei_speichern_unter(l_tabelle, cls_statics.p_eigenschaften.p_ini_csv_ausgabe_pfad);
                    l_thread_csv_datei_speichern_unter.p_v_thread_start();
                    l_bo_return = true;
                }
            }
            l_byt_2 = 0;
            l_info_datei = null;
            return l_bo_return;
        }

        /// <summary>
        /// Writes each table row as one line. Returns true only when writing succeeds and the
        /// success-message call also returns true. A null table, an empty path or any exception
        /// during writing gives false.
        /// </summary>
        internal static bool p_f_dateien_schreiben(DataTable l_tabelle, string l_dateipfad)
        {
            cls_startwerte.p_v_default();

            StreamWriter l_lo_sw = null;
            string l_text_zeile = string.Empty;
            string l_text_zeichen = null;

            bool l_bo_return = false;
            bool l_bo_rc = false;

            int l_start = 0;

            byte l_byt = 0;
            byte l_byt_control = 1;
            byte l_byt_2 = 0;

            l_bo_return = false;

            for (l_byt = 1; l_byt == l_byt_control; l_byt++)
            {
                l_start++;
                // Fehler cls_csv.p_f_dateien_schreiben();
                if (l_tabelle == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_start));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                l_start++;
                // Fehler cls_csv.p_f_dateien_schreiben();
                if (string.IsNullOrEmpty(l_dateipfad) == true)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_start));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            l_byt = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                l_byt_control = 0;
            }

            for (l_byt_2 = 1; l_byt_2 == l_byt_control; l_byt_2++)
            {

                l_text_zeichen = null;
                try
                {
                // Append false replaces any existing file, and Encoding.UTF8 makes StreamWriter
                // begin the file with a byte-order mark.
                using (l_lo_sw = new StreamWriter(l_dateipfad, false, Encoding.UTF8))
                {
                    foreach (DataRow l_row in l_tabelle.Rows)
                    {
                        l_text_zeile = string.Empty;
                        // DBNull becomes an empty field. Other values are formatted by
                        // Convert.ToString under the current culture and written as given.
                        foreach (var l_item in l_row.ItemArray)
                        {
                            if (l_item is DBNull)
                            {
                                l_text_zeichen = string.Empty;
                            }
                            else
                            {
                                l_text_zeichen = Convert.ToString(l_item);
                            }
                            l_text_zeile += ";" + l_text_zeichen;
                        }
                        // Each field is prefixed with ';', so the first character is dropped: a
                        // row 5, DBNull, 'x' builds ';5;;x' and is written as '5;;x'.
                        l_text_zeile = l_text_zeile.Substring(1);
                        l_lo_sw.WriteLine(l_text_zeile);
                    }
                }
                }
                catch (Exception l_ex)
                {
                    // Fehler cls_csv.p_f_dateien_schreiben();
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, String.Format("{0}", l_start));
                    // Any exception, whether opening the file or writing a row, leaves the result
                    // false. Rows already written stay in the file, since disposing the writer
                    // flushes it.
                    break;
                }

                l_bo_rc = false;
                l_bo_rc = cls_meldungen.p_f_datei_speichern_erfolgfreich_meldung(l_dateipfad);

                l_start++;
                if (l_bo_rc == false)
                {
                    // Fehler cls_csv.p_f_dateien_schreiben();
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_start));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                l_bo_return = true;
            }
            l_byt_2 = 0;

            l_lo_sw = cls_dispose.p_f_dispose_streamwriter(l_lo_sw);

            l_lo_sw = null;

            return l_bo_return;
        }
    }
}
