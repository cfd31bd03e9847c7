/*
 * Static helpers for DataTable rows and columns, string lists, and WinForms folder and save-file
 * dialogs. Most methods call cls_startwerte.p_v_default first. They report a problem by storing
 * the result of cls_stop.p_f_err or cls_try.p_f_err in the shared flag
 * cls_statics.p_eigenschaften.p_stop, and later steps read that flag to skip their work. Several
 * methods wrap their body in a for (;1==1;) loop that runs once, so break acts as an early jump to
 * the shared return. p_f_programmvariable_pruefen checks a folder through cls_dateisystem, opens
 * the options form when needed, and then reads the result back from cls_statics.p_eigenschaften.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace ns_er_viewer
{
    class cls_allgemeine
    {
        /// <summary>
        /// Adds l_texte as one new row of l_tabelle unless the deciding values are empty. Every
        /// path returns true, so a caller learns of a failure only through p_stop. With l_index 0
        /// the row is added if any element is non-empty. With any other index, only that element
        /// decides.
        /// </summary>
        internal static bool p_f_zeile_hinzufuegen(DataTable l_tabelle, string[] l_texte, int l_index = 0)
        {
            cls_startwerte.p_v_default();

            int znr = 0;

            // A null array adds nothing and still returns true.
            if (l_texte == null) { return true; }

            try
            {
                // Index 0 selects the rule that any non-empty value is enough, so element 0 can
                // never be the single deciding element. Example: {"", "b", ""} with index 0 adds
                // one row; with index 2 it adds none.
                znr++; if (l_index == 0)
                {

                    foreach (string s in l_texte)
                    {
                        if (string.IsNullOrEmpty(s))
                        {
                        }
                        else
                        {
                            // Rows.Add takes the whole array as the row's item values, so the
                            // array may not have more elements than the table has columns. The
                            // break stops a second row from being added for the next non-empty
                            // element.
                            l_tabelle.Rows.Add(l_texte);
                            break;
                        }
                    }
                }
                else
                {
                    // l_index must lie inside the array. An index past its end throws, and the
                    // catch below passes that exception to cls_try.p_f_err.
                    if (string.IsNullOrEmpty(l_texte[l_index]))
                    {
                    }
                    else
                    {
                        l_tabelle.Rows.Add(l_texte);
                    }
                }
            }
            catch (Exception ex)
            {
                // The result of the error call becomes the shared stop flag, and znr is passed as
                // text alongside it.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", znr));
            }
            return true;
        }
        /// <summary>
        /// Returns the single text line that is widest when drawn with l_font on l_graphics, taken
        /// from the cells of column l_spaltenname. Each cell is split at Environment.NewLine, and
        /// each part is measured on its own after one leading and one trailing double quote are
        /// removed. When l_spalten_name_beruecksichtigen is true, the column name competes as well.
        /// If no cell has text and the name does not win, the result is an empty string.
        /// </summary>
        internal static string p_f_laengster_text_v3(Graphics l_graphics, Font l_font, DataTable l_tabelle, string l_spaltenname,
    bool l_spalten_name_beruecksichtigen, bool l_erste_zeile_ueberspringen)
        {
            cls_startwerte.p_v_default();

            DataRow dr = null;

            SizeF sizef; sizef = new SizeF();

            string[] texte = null;
            string text = null;
            string s1 = null;

            float f_sizef = 0;

            string text_erg = null;
            int i = 0;

            int anzahl_zeilen = 0;
            int start_index = 0;

            int anzahl_zeilenumbreuche = 0;

            int znr = 0;

            text_erg = string.Empty;
            f_sizef = 0;

            anzahl_zeilen = 0;
            anzahl_zeilen = l_tabelle.Rows.Count;

            start_index = 0;
            // A start index of 1 leaves row 0 out of the measurement. A one-row table then yields
            // an empty string unless the column name wins.
            if (l_erste_zeile_ueberspringen) { start_index = 1; }

            try
            {
                znr++; for (i = start_index; i < anzahl_zeilen; i++)
                {
                    dr = null;
                    dr = l_tabelle.Rows[i];

                    text = string.Empty;
                    // Convert.ToString turns DBNull into an empty string, so null cells are
                    // skipped by the next check. An unknown column name throws here, and the catch
                    // below reports it.
                    text = Convert.ToString(dr[l_spaltenname]);

                    if (string.IsNullOrEmpty(text)) { continue; }

                    texte = null;
                    // The newline is used as a regex pattern. It contains no regex metacharacters,
                    // so the split is on the literal sequence. With a "\r\n" newline, "a\r\nbb"
                    // gives "a" and "bb", and a lone "\n" does not split.
                    texte = System.Text.RegularExpressions.Regex.Split(text, Environment.NewLine);

                    anzahl_zeilenumbreuche = 0;
                    anzahl_zeilenumbreuche = texte.Length;

                    for (int i1 = 0; i1 < anzahl_zeilenumbreuche; i1++)
                    {
                        s1 = string.Empty;
                        s1 = texte[i1];

                        // At most one quote is removed at each end, so "\"abc\"" is measured as
                        // abc, and the stripped form is what gets returned. A part made of a
                        // single quote becomes empty after the first strip.
                        if (s1.StartsWith("\""))
                        {
                            s1 = s1.Substring(1);
                        }


                        if (s1.EndsWith("\""))
                        {
                            s1 = s1.Substring(0, s1.Length - 1);
                        }

                        sizef = new SizeF();
                        sizef = l_graphics.MeasureString(s1, l_font);

                        // The strict greater-than keeps the first of several equally wide parts.
                        if (sizef.Width > f_sizef)
                        {
                            f_sizef = sizef.Width;
                            text_erg = s1;
                        }
                    }

                }
                i = 0;
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", znr));
            }

            // The column name is measured with its quotes left in place. It replaces the result
            // only when it is strictly wider than the widest cell line.
            if (l_spalten_name_beruecksichtigen)
            {
                sizef = new SizeF();

                try
                {
                    // If measuring throws, sizef keeps a zero width, so the name cannot win.
                    znr++; sizef = l_graphics.MeasureString(l_spaltenname, l_font);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", znr));
                }

                if (sizef.Width > f_sizef)
                {
                    text_erg = l_spaltenname;
                }
            }
            dr = null;
            texte = null;
            return text_erg;

        }
        /// <summary>
        /// Returns true when every cell of l_row is DBNull or converts to an empty string, and
        /// false as soon as one cell has text. leere_zelle_gefunden is set when a cell with text is
        /// found, so the result is its negation. A row with no columns counts as empty.
        /// </summary>
        internal static bool p_f_datarow_ist_leer(DataRow l_row)
        {
            cls_startwerte.p_v_default();

            string s = null;
            bool ergebnis = false;
            bool leere_zelle_gefunden = false;

            ergebnis = false;
            leere_zelle_gefunden = false;

            foreach (object obj in l_row.ItemArray)
            {

                // DBNull cells are skipped without conversion and therefore count as empty.
                if (obj == DBNull.Value)
                {
                    continue;
                }
                s = Convert.ToString(obj);
                if (string.IsNullOrEmpty(s)) {

                }
                    else
                {
                    leere_zelle_gefunden = true;
                    break;
                }

            }

            ergebnis = !leere_zelle_gefunden;
            return ergebnis;
        }
        /// <summary>
        /// Returns a new list with the entries of l_liste in first-seen order, leaving out repeats
        /// and null or empty strings. l_liste itself is not changed. List.Contains compares strings
        /// ordinally, so "A" and "a" are both kept. Each Contains call scans the result list, so
        /// the work grows with the square of the count. Example: {"b", "", "b", "a", null} gives
        /// {"b", "a"}.
        /// </summary>
        internal static List<string> p_f_liste_keine_doppelten_keine_leeren(List<string> l_liste)
        {
            List<string> l_erg = null;

            l_erg = new List<string>();

            foreach (string s in l_liste)
            {
                if (l_erg.Contains(s)) { continue; }
                if (string.IsNullOrEmpty(s)) { continue; }

                l_erg.Add(s);
            }

            return l_erg;
        }
        /// <summary>
        /// Returns an array with one string.Empty per column of l_tabelle; its length equals the
        /// column count, as p_f_zeile_hinzufuegen needs. A null table is passed to
        /// cls_stop.p_f_err. Whenever p_stop is set, including a p_stop that was already true on
        /// entry, the method returns null.
        /// </summary>
        internal static string[] p_f_neues_string_array_basierend_auf_den_spalten_der_tabelle(DataTable l_tabelle)
        {
            cls_startwerte.p_v_default();

            string[] strarray = null;

            int anzahl_spalten = 0;

            int i = 0;

            int znr = 0;

            // The loop runs once, and break jumps to the return, so strarray stays null on the
            // stop path.
            for (strarray = null; 1 == 1; )
            {
                znr++; if (l_tabelle == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", znr));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                anzahl_spalten = 0;
                anzahl_spalten = l_tabelle.Columns.Count;

                strarray = null;
                strarray = new string[anzahl_spalten];

                for (i = 0; i < anzahl_spalten; i++)
                {
                    strarray[i] = string.Empty;
                }
                i = 0;
                break;
            }
            return strarray;
        }
        /// <summary>
        /// Works like p_f_neues_string_array_basierend_auf_den_spalten_der_tabelle, but each
        /// element holds the column name wrapped in double quotes. Example: columns Id and Name
        /// give "\"Id\"" and "\"Name\"". Returns null when p_stop is set.
        /// </summary>
        internal static string[] p_neues_string_array_mit_den_spaltennamen_basierend_auf_den_spalten_der_tabelle(DataTable l_tabelle)
        {
            cls_startwerte.p_v_default();

            string[] strarray = null;

            int anzahl_spalten = 0;

            int i = 0;

            int znr = 0;

            for (strarray = null; 1 == 1; )
            {
                znr++; if (l_tabelle == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", znr));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                anzahl_spalten = 0;
                anzahl_spalten = l_tabelle.Columns.Count;

                strarray = null;
                strarray = new string[anzahl_spalten];

                for (i = 0; i < anzahl_spalten; i++)
                {
                    strarray[i] = string.Empty;
                }
                i = 0;

                // This loop overwrites every empty string written by the loop above.
                for (i = 0; i < anzahl_spalten; i++)
                {
                    strarray[i] = "\"" + l_tabelle.Columns[i].ColumnName + "\"";
                }
                i = 0;

                break;
            }
            return strarray;
        }
        /// <summary>
        /// Joins the entries of l_liste with AppendLine, so every entry, the last one included,
        /// ends with Environment.NewLine. Example: {"a", "b"} gives "a\r\nb\r\n" with a "\r\n"
        /// newline. A null entry adds only a newline. An empty list, and the stop path, both return
        /// an empty string rather than null.
        /// </summary>
        internal static string p_f_text_liste_zu_text(List<string> l_liste)
        {
            cls_startwerte.p_v_default();

            System.Text.StringBuilder sb = null;
            string text_erg = null;

            int znr = 0;

            text_erg = string.Empty;

            for (sb = null; 1 == 1; )
            {
                znr++; if (l_liste == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", znr));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }


                sb = null;
                sb = new System.Text.StringBuilder();

                foreach (string s in l_liste)
                {
                    sb.AppendLine(s);
                }

                text_erg = sb.ToString();
                break;
            }
            return text_erg;
        }
        /// <summary>
        /// Shows a folder picker that starts at C:\ and allows a new folder to be created. It
        /// returns the chosen path, or an empty string when the user cancels or ShowDialog throws.
        /// </summary>
        internal static string p_f_ordner_auswaehlen()
        {
            cls_startwerte.p_v_default();

            System.Windows.Forms.FolderBrowserDialog dlg = null;
            System.Windows.Forms.DialogResult dlg_ergebnis = System.Windows.Forms.DialogResult.None;
            string text = null;
            int znr = 0;

            text = string.Empty;

            for (dlg = null; 1 == 1; )
            {
                dlg = null;
                dlg = new System.Windows.Forms.FolderBrowserDialog();
                dlg.Description = "Wählen Sie bitte einen Zielordner aus:";
                dlg.ShowNewFolderButton = true;
                dlg.SelectedPath = @"C:\";

                dlg_ergebnis = System.Windows.Forms.DialogResult.None;

                try
                {
                    znr++; dlg_ergebnis = dlg.ShowDialog();
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", znr));
                }

                // After an exception dlg_ergebnis stays None, so the empty text is returned.
                if (dlg_ergebnis == System.Windows.Forms.DialogResult.OK)
                {
                    text = dlg.SelectedPath;
                }

                break;
            }
            return text;
        }
        /// <summary>
        /// Makes sure the folder setting named l_variable_name holds an existing directory, and
        /// returns true when it does. Only p_ini_pdf_ausgabe_pfad and p_ini_csv_ausgabe_pfad are
        /// handled; any other name returns false with no message. If the passed value is empty or
        /// points to a folder that does not exist, the method opens the options form in its pfade
        /// mode with an explanation. It then reads the setting back from
        /// cls_statics.p_eigenschaften and checks it once more.
        /// </summary>
        internal static bool p_f_programmvariable_pruefen(string l_variable_name, string l_variable_wert)
        {
            cls_startwerte.p_v_default();

            pc_enum.frm_extras_optionen_modus pr_frm_extras_optionen_modus = pc_enum.frm_extras_optionen_modus.none;

            string text_box = null;
            string l_variable_wert1 = null;

            string variable_name = null;
            bool l_erg = false;
            bool l_bool1 = false;
            bool l_bool2 = false;

            int znr = 0;

            l_erg = false;

            for (; 1 == 1; )
            {
                // An empty name is reported. Once p_stop is set, the second loop exits at once and
                // false is returned.
                znr++; if (string.IsNullOrEmpty(l_variable_name))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", znr));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                break;
            }


            for (; 1 == 1; )
            {
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                variable_name = string.Empty;

                // Maps the setting name to the label used in messages. The same two names are
                // matched again after the form, to read the value back.
                if (l_variable_name == "p_ini_pdf_ausgabe_pfad")
                {
                    variable_name = "'pdf Ausgabe Pfad'";
                    pr_frm_extras_optionen_modus = pc_enum.frm_extras_optionen_modus.pfade;
                }
                else if (l_variable_name == "p_ini_csv_ausgabe_pfad")
                {
                    variable_name = "'csv Ausgabe Pfad'";
                    pr_frm_extras_optionen_modus = pc_enum.frm_extras_optionen_modus.pfade;
                }
                else
                {
                    break;
                }

                if (!string.IsNullOrEmpty(l_variable_wert))
                {
                    // The literal "default" skips the folder check and leads straight to a true
                    // result below.
                    if (l_variable_wert != "default")
                    {
                        l_variable_wert1 = string.Empty;
                        // The existence test uses the folder name corrected by cls_dateisystem,
                        // while messages show the value as it was passed.
                        l_variable_wert1 = cls_dateisystem.p_f_ordner_namen_korrektur(l_variable_wert, pc_enum.dateisystem_modus.ordner);
                        znr++; if (string.IsNullOrEmpty(l_variable_wert1))
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", znr));
                        }
                        if (cls_statics.p_eigenschaften.p_stop) { break; }

                        l_bool1 = false;
                        l_bool1 = cls_dateisystem.p_f_ordner_existiert(l_variable_wert1);

                        if (!l_bool1)
                        {
                            text_box = string.Empty;
                            text_box += string.Format("Der hinterlegte Pfad für den {0} ist ungültig:", variable_name);
                            text_box += Environment.NewLine;
                            text_box += Environment.NewLine;
                            text_box += l_variable_wert;
                            text_box += Environment.NewLine;
                            text_box += Environment.NewLine;
                            text_box += string.Format("Geben Sie bitte im folgenden Dialog" + Environment.NewLine + "ein gültiges Verzeichnis für den {0} an.", variable_name);
                            // Clearing the value makes the check below fall through to the options
                            // form instead of returning true.
                            l_variable_wert = string.Empty;
                        }
                    }
                }
                else
                {
                    text_box = string.Empty;

                    text_box += string.Format("Es ist kein {0} angegeben.", variable_name);
                    text_box += Environment.NewLine;
                    text_box += string.Format("Geben Sie bitte im folgenden Dialog" + Environment.NewLine + "ein Verzeichnis für den {0} an.", variable_name);
                }

                // A value reaches this point only when it was "default" or named an existing
                // folder.
                if (!string.IsNullOrEmpty(l_variable_wert))
                {
                    l_erg = true;
                    break;
                }

                l_bool2 = false;
                // A false result from the form is reported through cls_stop.p_f_err, but the
                // method does not stop here. p_stop is next checked after the path correction, and
                // the path is read back from the shared field whatever the form returned.
                l_bool2 = cls_extras_optionen.p_f_frm_optionen_oeffnen(pr_frm_extras_optionen_modus, text_box);
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                znr++; if (!l_bool2)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", znr));
                }


                if (l_variable_name == "p_ini_pdf_ausgabe_pfad")
                {
                    // Reading back from the shared field for the same setting name means a path
                    // entered in the form is what gets checked next.
                    l_variable_wert = cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad;
                }
                else if (l_variable_name == "p_ini_csv_ausgabe_pfad")
                {
                    l_variable_wert = cls_statics.p_eigenschaften.p_ini_csv_ausgabe_pfad;
                }
                else
                {
                    break;
                }

                // If the setting is still empty after the form, the method shows a warning and
                // ends with false.
                if (string.IsNullOrEmpty(l_variable_wert))
                {
                    text_box = string.Empty;
                    text_box += string.Format("Es wurde kein {0} angegeben.", variable_name);
                    text_box += Environment.NewLine;
                    text_box += "Die Funktion wird abgebrochen.";

                    cls_msgbox.p_f_frm_msgbox_warnung_ok(text_box, false, null, true);

                    break;
                }

                l_variable_wert1 = string.Empty;
                l_variable_wert1 = cls_dateisystem.p_f_ordner_namen_korrektur(l_variable_wert, pc_enum.dateisystem_modus.ordner);

                znr++; if (string.IsNullOrEmpty(l_variable_wert1))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", znr));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                l_bool2 = false;
                l_bool2 = cls_dateisystem.p_f_ordner_existiert(l_variable_wert1);

                // A path that still does not exist also ends with a warning and false. The form is
                // not offered a second time.
                if (!l_bool2)
                {
                    text_box = string.Empty;
                    text_box += "Das angegebene Verzeichnis konnte nicht gefunden werden:" + Environment.NewLine;
                    text_box += l_variable_wert + Environment.NewLine;
                    text_box += Environment.NewLine;
                    text_box += "Die Funktion wird abgebrochen.";

                    cls_msgbox.p_f_frm_msgbox_warnung_ok(text_box, false, null, true);

                    break;
                }
                l_erg = true;
                break;
            }



            return l_erg;
        }
        /// <summary>
        /// Shows a save dialog opened at l_dateipfad and returns the chosen file name, or an empty
        /// string on cancel or when ShowDialog throws. Only the exact lower-case strings ".txt",
        /// ".pdf" and ".csv" set a default extension and filter; any other value leaves both unset.
        /// Nothing is written to the file here.
        /// </summary>
        internal static string p_f_datei_speichern_unter(string l_dateipfad, string l_dateiendung)
        {
            cls_startwerte.p_v_default();

            System.Windows.Forms.SaveFileDialog dlg = null;
            System.Windows.Forms.DialogResult dlg_ergebnis = System.Windows.Forms.DialogResult.None;

            string l_erg = null;

            int znr = 0;

            l_erg = string.Empty;

            dlg = null;
            dlg = new System.Windows.Forms.SaveFileDialog();

            // AddExtension lets the dialog append DefaultExt when the typed name has no extension.
            // CheckPathExists makes the dialog reject a folder that does not exist.
            dlg.AddExtension = true;
            dlg.CheckPathExists = true;
            dlg.Title = "Datei speichern unter:";
            dlg.ValidateNames = true;

            dlg.InitialDirectory = l_dateipfad;

            if (l_dateiendung == ".txt")
            {
                dlg.DefaultExt = ".txt";
                dlg.Filter = "txt Dateien(*.txt)|*.txt|Alle Dateien(*.*)|*.*";
            }
            else if (l_dateiendung == ".pdf")
            {
                dlg.DefaultExt = ".pdf";
                dlg.Filter = "pdf Dateien(*.pdf)|*.pdf|Alle Dateien(*.*)|*.*";
            }
            else if (l_dateiendung == ".csv")
            {
                dlg.DefaultExt = ".csv";
                dlg.Filter = "csv Dateien(*.csv)|*.csv|Alle Dateien(*.*)|*.*";
            }

            dlg_ergebnis = System.Windows.Forms.DialogResult.None;

            try
            {
                znr++; dlg_ergebnis = dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", znr));
            }

            if (dlg_ergebnis == System.Windows.Forms.DialogResult.OK)
            {
                l_erg = dlg.FileName;
            }

            return l_erg;
        }
        /// <summary>
        /// Appends l_text unless an equal string is already in the list. Because the duplicate
        /// check comes first, cls_meldungen.p_v_daten_sammeln_bei_der_entwicklung runs only when an
        /// entry is actually added. Null and empty text are not filtered out, unlike in
        /// p_f_liste_keine_doppelten_keine_leeren.
        /// </summary>
        internal static void p_v_text_zu_liste_hinzufuegen_ohne_duplikate(List<string> l_liste, string l_text)
        {
            if (l_liste.Contains(l_text)) { return; }

            cls_meldungen.p_v_daten_sammeln_bei_der_entwicklung();

            l_liste.Add(l_text);

        }
        /// <summary>
        /// Asks for a target file with a save dialog and writes l_meldung to it through
        /// cls_datei.p_f_datei_schreiben in the system default encoding. It then shows a success
        /// message and returns the file name, or an empty string on cancel or on any failed step.
        /// </summary>
        private string alt_pr_f_text_datei_speichern_unter(string l_dateiname, string l_meldung, string l_dateiendung)
        {
            cls_startwerte.p_v_default();

            System.Windows.Forms.SaveFileDialog dlg = null;
            System.Windows.Forms.DialogResult dlg_ergebnis = System.Windows.Forms.DialogResult.None;
            string l_erg = null;
            bool l_bool_1 = false;
            bool l_bool_2 = false;

            string l_text = null;

            int znr = 0;
            int znr_gesamt = 0;

            l_text = string.Empty;

            // An empty message is reported with a first argument of false. Whether writing is then
            // skipped depends on the p_stop value the error call returns.
            for (; 1 == 1; )
            {
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                znr_gesamt++; if (string.IsNullOrEmpty(l_meldung))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, string.Format("{0}", znr_gesamt));
                }
                break;
            }
            for (; 1 == 1; )
            {
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                dlg = null;
                dlg = new System.Windows.Forms.SaveFileDialog();

                dlg.AddExtension = true;
                dlg.CheckPathExists = true;
                dlg.Title = "Datei speichern unter";
                dlg.ValidateNames = true;

                if (l_dateiendung == ".txt")
                {
                    dlg.DefaultExt = "txt";
                    dlg.Filter = "txt Dateien(*.txt)|*.txt|Alle Dateien(*.*)|*.*";
                }
                else if (l_dateiendung == ".pdf")
                {
                    dlg.DefaultExt = "pdf";
                    dlg.Filter = "pdf Dateien(*.pdf)|*.pdf|Alle Dateien(*.*)|*.*";
                }
                else if (l_dateiendung == ".csv")
                {
                    dlg.DefaultExt = "csv";
                    dlg.Filter = "csv Dateien(*.csv)|*.csv|Alle Dateien(*.*)|*.*";
                }

                dlg_ergebnis = System.Windows.Forms.DialogResult.None;

                try
                {
                    znr++; dlg_ergebnis = dlg.ShowDialog();
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", znr));
                }

                l_bool_1 = false;
                if (dlg_ergebnis == System.Windows.Forms.DialogResult.OK)
                {
                    l_bool_1 = true;
                }

                // Cancel, or an exception from the dialog, leaves l_text empty and ends the method
                // here.
                if (!l_bool_1) { break; }

                l_erg = null;
                l_erg = dlg.FileName;

                l_bool_2 = false;
                l_bool_2 = cls_datei.p_f_datei_schreiben(l_erg, l_meldung, System.Text.Encoding.Default);

                znr_gesamt++; if (!l_bool_2)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", znr_gesamt));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }


                l_bool_1 = false;
                l_bool_1 = cls_meldungen.p_f_datei_speichern_erfolgfreich_meldung(l_erg);

                znr_gesamt++; if (!l_bool_1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", znr_gesamt));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }



                // l_text is set only after both the write and the success message passed, so a
                // failure at either step still returns an empty string.
                l_text = l_erg;


                break;
            }


            return l_text;
        }
        /// <summary>
        /// Creates l_datei if it does not exist, then appends the default text from
        /// pc_txt.p_f_blatt_einstellungen_ini_default in the system default encoding. It returns
        /// true only when the append finished. The writer opens in append mode, so calling this on
        /// an existing file adds the defaults again at its end.
        /// </summary>
        private bool alt_pr_f_blatt_einstellungen_default_schreiben(string l_datei)
        {
            cls_startwerte.p_v_default();

            System.IO.StreamWriter sw = null;

            bool l_erg = false;
            bool b = false;
            bool erfolg_insert = false;

            bool l_bool = false;

            int znr = 0;
            int znr_gesamt = 0;

            l_erg = false;

            l_bool = false;
            l_bool = cls_dateisystem.p_f_datei_existiert(l_datei);

            if (!l_bool)
            {
                b = false;
                b = cls_datei.p_f_datei_anlegen(l_datei, null);



                znr_gesamt++; if (!b)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, false, true, string.Format("{0}", znr_gesamt));
                }
                // If creating the file failed and p_stop is set, the method returns false at once,
                // before trying to write.
                if (cls_statics.p_eigenschaften.p_stop) { return l_erg; }

            }

            sw = null;
            try
            {
                znr++;

                erfolg_insert = false;
                using (sw = new System.IO.StreamWriter(l_datei, true, System.Text.Encoding.Default))
                {
                    sw.WriteLine(pc_txt.p_f_blatt_einstellungen_ini_default());
                }
                // erfolg_insert becomes true only when the using block completed, and disposing
                // the writer in that block flushes and closes the file.
                erfolg_insert = true;
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, false, true, string.Format("{0}", znr));
            }

            znr_gesamt++; if (!erfolg_insert)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, false, true, string.Format("{0}", znr_gesamt));
            }
            if (cls_statics.p_eigenschaften.p_stop) { return l_erg; }

            l_erg = true;
            sw = null;
            return l_erg;
        }
        /// <summary>
        /// Finds the longest line of column l_spaltenname by character count rather than drawn
        /// width, splitting cells at Environment.NewLine. Unlike p_f_laengster_text_v3, it keeps
        /// any quotes on the lines.
        /// </summary>
        private string alt_pr_f_laengster_text_v1(DataTable l_tabelle, string l_spaltenname, bool l_spalten_name_beruecksichtigen, bool l_erste_zeile_ueberspringen)
        {
            cls_startwerte.p_v_default();

            Font ft = null;
            DataRow dr = null;

            string[] texte = null;
            string text = null;
            string s1 = null;

            string font_name = null;

            int anzahl_zeichen = 0;

            string text_erg = null;
            int i = 0;

            int anzahl_zeilen = 0;
            int start_index = 0;

            int anzahl_zeilenumbreuche = 0;

            text_erg = string.Empty;
            font_name = string.Empty;

            font_name = "Arial";

            ft = null;
            ft = new Font(font_name, 10f, FontStyle.Regular, GraphicsUnit.Point, 0);


            anzahl_zeichen = 0;
            anzahl_zeilen = l_tabelle.Rows.Count;

            start_index = 0;
            if (l_erste_zeile_ueberspringen) { start_index = 1; }


            for (i = start_index; i < anzahl_zeilen; i++)
            {
                dr = null;
                dr = l_tabelle.Rows[i];

                text = string.Empty;
                text = Convert.ToString(dr[l_spaltenname]);

                if (string.IsNullOrEmpty(text)) { continue; }

                texte = null;
                texte = System.Text.RegularExpressions.Regex.Split(text, Environment.NewLine);

                anzahl_zeilenumbreuche = 0;
                anzahl_zeilenumbreuche = texte.Length;

                if (anzahl_zeilenumbreuche > 1)
                {
                    text_erg = string.Empty;
                }

                for (int i1 = 0; i1 < anzahl_zeilenumbreuche; i1++)
                {
                    s1 = null;
                    s1 = texte[i1];

                    if (s1.Length > anzahl_zeichen)
                    {
                        anzahl_zeichen = s1.Length;
                        text_erg = s1;
                    }
                }

            }
            i = 0;

            if (l_spalten_name_beruecksichtigen)
            {
                // The column name wins only when it has strictly more characters than the longest
                // line found.
                if (l_spaltenname.Length >
            anzahl_zeichen)
                {
                    anzahl_zeichen = 0;
                    text_erg = l_spaltenname;
                }
            }

            return text_erg;

        }
        /// <summary>
        /// Checks that each entry of l_liste_texte exists as a file under l_programm_ordner. It
        /// returns the missing full paths, each followed by Environment.NewLine. An empty string
        /// means nothing is missing, the list is empty, or p_stop was set.
        /// </summary>
        internal static string p_f_liste_dateien_checken(string l_programm_ordner, List<string> l_liste_texte)
        {
            cls_startwerte.p_v_default();

            string l_erg = null;
            string text = null;
            string erg = null;
            string erg1 = null;
            string liste_fehlend = null;

            int anzahl_liste_texte = 0;
            bool bool1 = false;

            string cr = null;
            int i = 0;
            int count = 0;
            int znr = 0;

            cr = Environment.NewLine;
            l_erg = string.Empty;

            for (; 1 == 1; )
            {
                znr++; if (string.IsNullOrEmpty(l_programm_ordner))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", znr));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                znr++; if (l_liste_texte == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", znr));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                break;
            }

            for (; 1 == 1; )
            {
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                anzahl_liste_texte = 0;
                anzahl_liste_texte = l_liste_texte.Count;

                if (anzahl_liste_texte == 0) { break; }

                // The prefix is the folder name plus a backslash. No separator is added or removed
                // if the folder name already ends with one.
                erg = string.Empty;
                erg += l_programm_ordner;
                erg += "\\";

                liste_fehlend = string.Empty;

                count = 0;
                count = l_liste_texte.Count;

                for (i = 0; i < count; i++)
                {
                    text = string.Empty;
                    text = l_liste_texte[i];

                    erg1 = string.Empty;

                    // Entries that already start with the prefix are used as they are, and all
                    // others get the prefix. Example: folder C:\app with entries "a.dll" and
                    // "C:\app\b.dll" tests C:\app\a.dll and C:\app\b.dll.
                    if (!text.StartsWith(erg))
                    {
                        erg1 += erg;
                    }

                    erg1 += text;

                    bool1 = false;
                    // The existence check is called with an empty second argument. Only a false
                    // result adds the path to the missing list.
                    bool1 = cls_dateisystem.p_f_datei_existenz_pruefung(erg1, string.Empty);

                    if (!bool1)
                    {
                        liste_fehlend = liste_fehlend + erg1 + cr;
                    }
                }

                i = 0;

                // If p_stop is set after the loop, the collected list is not returned and the
                // result stays empty.
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                l_erg = liste_fehlend;
                break;
            }

            return l_erg;

        }
    }
}
