/*
 * Routes menu and context-menu commands to the program's invoice, registry, dialog, file-system
 * and grid code, so that most methods here are thin dispatchers. The methods share static state in
 * cls_statics.p_eigenschaften: the p_stop flag, which each failing step sets from the result of
 * cls_stop.p_f_err or cls_try.p_f_err and which later steps test before going on, the list of
 * loaded invoices and the main form. Many methods begin by calling cls_startwerte.p_v_default.
 * Context-menu handlers take the owning form from the clicked item's tag and forward the call. The
 * column-width and row-height handlers find the grid and the clicked cell, then a private worker
 * picks a sizing mode from the menu item's name, either asks for a number or lets the grid measure
 * itself, and then writes the resulting sizes back as fixed values.
 */
using IWshRuntimeLibrary;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace ns_er_viewer
{
    /// <summary>
    /// Holds only static members and no instance state, so every method reads and writes the shared
    /// flags in cls_statics.p_eigenschaften and the global defaults.
    /// </summary>
    class cls_menue_funktionen
    {
        #region RechnungXmlDatei analysieren und in Dataset einlesen
        /// <summary>
        /// Opens one invoice file. It rejects a path already in the main list box, creates a
        /// cls_rechnung_02, registers it, initialises and analyses it, then adds the path to the
        /// main form's list box and brings that form to the front. The invoice is added to
        /// p_liste_geladene_rechnung_02 before initialisation, so a failed open still leaves an
        /// entry in that list; p_v_datei_beenden takes such entries out.
        /// </summary>
        internal static void p_v_rechnung_analysieren(frm_bedienung l_frm_bedienung, string l_xml_datei)
        {
            #region Variablen
            cls_rechnung_02 l_rechnung_02 = null;
            bool l_pruef_rueck = false;
            int l_err = 0;
            #endregion Variablen

            #region Startwerte
            // Defaults are reset first, so state left by an earlier command does not affect this
            // open.
            cls_startwerte.p_v_default();
            #endregion Startwerte

            // each file (command line, Öffnen, search hit) is opened without an earlier stop
            cls_statics.p_eigenschaften.p_stop = false;

            #region pruefen, ob die Rechnung bereits im Listenfeld enthalten ist
            // Compares each list box entry with the path by ordinal, case-sensitive string
            // equality, so the same file given with different letter case or as a relative path is
            // not recognised as a duplicate.
            foreach (string l_item in l_frm_bedienung.p_lbo_rechnungen.Items)
            {
                if (l_item == l_xml_datei)
                {
                    // A duplicate shows a message and leaves before any invoice object is created
                    // or registered.
                    cls_msgbox.p_f_frm_msgbox_information_ok("Diese Rechnung wird bereits angezeigt.", true, null, true);
                    return;
                }
            }
            #endregion pruefen, ob die Rechnung bereits im Listenfeld enthalten ist


            #region XmlDatei einlesen
            // switch on the constant 1 always takes case 1; the break at the end only leaves the
            // switch, while the returns inside leave the whole method.
            switch (1)
            {
                case 1:
                    #region cls_rechnung_02
                    // A new invoice object per call; it is the object that later owns the window,
                    // the data and the close logic reached through p_v_schliessen.
                    l_rechnung_02 = new cls_rechnung_02();

                    // Instanz zuweisen, wenn in Klasse benoetigt
                    cls_code_spez.p_rechnung_02 = l_rechnung_02;

                    // Rechnung in Liste (static) hinzufuegen
                    cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.Add(l_rechnung_02);

                    // Initialisieren
                    l_pruef_rueck = false;
                    // Initialisation gets the file path; a false result is turned into a stop
                    // below.
                    l_pruef_rueck = l_rechnung_02.p_f_initialisieren(l_xml_datei);
                    // l_err numbers the checks in this method, giving code 1 for initialisation
                    // and 2 for analysis, so the text passed to cls_stop.p_f_err shows which step
                    // failed.
                    l_err++;
                    // The return value of cls_stop.p_f_err becomes p_stop, so whether the next
                    // line returns depends on what that call gives back, not only on the false
                    // result.
                    if (!l_pruef_rueck) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                    if (cls_statics.p_eigenschaften.p_stop) return;

                    // Analysieren
                    l_pruef_rueck = false;
                    // Analysis runs only after a successful initialisation; both arguments are
                    // passed as true.
                    l_pruef_rueck = l_rechnung_02.p_f_analysieren(true, true);
                    l_err++;
                    if (!l_pruef_rueck) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                    if (cls_statics.p_eigenschaften.p_stop) return;

                    // fuege der Ausgangsform die XmlDatei hinzu
                    if (cls_statics.p_eigenschaften.p_frm_bedienung != null)
                    {
                        // The list box is filled only when the main form exists and is visible; an
                        // invoice opened while it is hidden gets no list box entry and so is not
                        // caught by the duplicate check above.
                        if (cls_statics.p_eigenschaften.p_frm_bedienung.Visible == true)
                        {

                            try
                            {
                                // Invoke runs the delegate on the thread that owns the main form
                                // and waits for it, so this method can be called from a worker
                                // thread without touching the control from the wrong thread.
                                cls_statics.p_eigenschaften.p_frm_bedienung.Invoke((MethodInvoker)delegate
                                {
                                    cls_statics.p_eigenschaften.p_frm_bedienung.p_v_lbo_rechnungen_item_hinzufuegen(l_xml_datei);
                                });
                            }
                            catch (Exception ex)
                            {
                                // An exception from Invoke, for example when the form's handle
                                // does not exist, is reported with code 1 and sets p_stop, but the
                                // method still goes on to the focus step below.
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", 1));
                            }
                        }
                    }
                    #endregion cls_rechnung_02
                    break;
            }

            // vor Hauptform stellen
            if (cls_statics.p_eigenschaften.p_frm_bedienung != null)
            {
                // The focus step runs after a failed list box update too; it is skipped only by
                // the early returns after a failed initialisation or analysis.
                if (cls_statics.p_eigenschaften.p_frm_bedienung.Visible == true)
                {
                    try
                    {
                        cls_statics.p_eigenschaften.p_frm_bedienung.Invoke((MethodInvoker)delegate
                        {
                            // Runs on the main form's thread like the list box update, so the form
                            // is brought forward after the new entry is in place.
                            cls_statics.p_eigenschaften.p_frm_bedienung.p_v_frm_focus();
                        });
                    }
                    catch (Exception ex)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", 1));
                    }
                }
            }
            #endregion XmlDatei einlesen
        }
        #endregion RechnungXmlDatei analysieren und in Dataset einlesen

        #region Hilfe Update prüfen
        internal static void p_v_hilfe_update_check()
        {
            // Forwards the update check menu command without resetting defaults first.
            cls_update.p_v_update_check();
        }
        #endregion Hilfe Update prüfen

        #region Registry / Explorer-Kontextmenü hinzufuegen
        internal static void p_v_registry_explorer_km_hinzufuegen_v1()
        {
            // Forwards the first variant of adding the Explorer context menu entry.
            cls_registry.p_v_registry_explorer_km_hinzufuegen_v1();
        }
        #endregion Registry / Explorer-Kontextmenü hinzufuegen

        #region Registry / Explorer-Kontextmenü hinzufuegen v2
        internal static void p_v_registry_explorer_km_hinzufuegen_v2()
        {
            // Forwards the second variant of adding the Explorer context menu entry.
            cls_registry.p_v_registry_explorer_km_hinzufuegen_v2();
        }
        #endregion Registry / Explorer-Kontextmenü hinzufuegen v2

        #region Registry / Explorer-Kontextmenü hinzufuegen v3
        internal static void p_v_registry_explorer_km_hinzufuegen_v3()
        {
            // Adds the third variant twice; going by the flags used in the removal methods, false
            // stands for CurrentUser and true for LocalMachine, so the entry is written under
            // both.
            cls_registry.p_v_registry_explorer_km_hinzufuegen_v3(false);
            cls_registry.p_v_registry_explorer_km_hinzufuegen_v3(true);
        }
        #endregion Registry / Explorer-Kontextmenü hinzufuegen v3

        #region Registry / Explorer-Kontextmenü entfernen v1
        internal static void p_v_registry_explorer_km_entfernen_v1()
        {
            // The first variant is removed here only under LocalMachine.
            cls_registry.p_v_registry_explorer_km_entfernen_v1(true); // unter LocalMachine, wegen der Rechten
        }
        #endregion Registry / Explorer-Kontextmenü entfernen v1

        #region Registry / Explorer-Kontextmenü entfernen v2
        internal static void p_v_registry_explorer_km_entfernen_v2()
        {
            // The second variant is removed here only under LocalMachine.
            cls_registry.p_v_registry_explorer_km_entfernen_v2(true); // unter LocalMachine, wegen der Rechten
        }
        #endregion Registry / Explorer-Kontextmenü entfernen v2

        #region Registry / Explorer-Kontextmenü entfernen v3
        internal static void p_v_registry_explorer_km_entfernen_v3()
        {
            // Removes the third variant from both places, in the same order in which
            // p_v_registry_explorer_km_hinzufuegen_v3 adds it.
            cls_registry.p_v_registry_explorer_km_entfernen_v3(false); // unter CurrentUser
            cls_registry.p_v_registry_explorer_km_entfernen_v3(true); // unter LocalMachine, wegen der Rechten

            // Also clears the older second and first variants under CurrentUser, so one call of
            // this method removes every form of the entry that this class can create there.
            cls_registry.p_v_registry_explorer_km_entfernen_v2(false); // unter CurrentUser / alte Form v2
            cls_registry.p_v_registry_explorer_km_entfernen_v1(false); // unter CurrentUser / alte Form v1
        }
        #endregion Registry / Explorer-Kontextmenü entfernen v3

        #region LogMeldungen
        /// <summary>
        /// Shows every collected message as one text, each entry followed by a line break; for the
        /// entries "a" and "b" the text is "a", break, "b", break.
        /// </summary>
        internal static void p_v_admin_log_anzeigen()
        {
            // Reset of the defaults; the message list read below is not cleared by the code shown
            // here.
            cls_startwerte.p_v_default();
            string l_text = null;

            l_text = string.Empty;
            // The list is read in its stored order; each entry adds a line break, including the
            // last.
            foreach (string l_item in cls_statics.p_eigenschaften.p_liste_meldungen) { l_text += l_item + Environment.NewLine; }

            // Only an empty list leaves the text empty; a list holding empty strings still yields
            // line breaks and is shown as such.
            if (string.IsNullOrEmpty(l_text)) l_text = "Die Liste ist leer.";

            // anzeigen / meldung
            cls_msgbox.p_f_frm_msgbox_information_ok(l_text, false, "Meldungen", false);
        }

        /// <summary>
        /// Same as p_v_admin_log_anzeigen, but reads the error message list and uses a different
        /// window title.
        /// </summary>
        internal static void p_v_admin_err_log_anzeigen()
        {
            cls_startwerte.p_v_default();
            string l_text = null;

            l_text = string.Empty;
            // Builds the text in the same way as the general message list, one line per entry.
            foreach (string l_item in cls_statics.p_eigenschaften.p_liste_error_meldungen) { l_text += l_item + Environment.NewLine; }

            if (string.IsNullOrEmpty(l_text)) l_text = "Die Liste ist leer.";

            // anzeigen / meldung
            cls_msgbox.p_f_frm_msgbox_information_ok(l_text, false, "Error Meldungen", false);
        }
        #endregion LogMeldungen

        #region Hilfe Info
        /// <summary>
        /// Shows the program's info text in a message box with a rich text box.
        /// </summary>
        internal static void p_v_hilfe_info(frm_bedienung l_frm_bedienung)
        {
            cls_startwerte.p_v_default();
            string l_info = null;

            l_info = string.Empty;
            // The info text is a constant from pc_txt, so the shown text does not depend on the
            // passed form.
            l_info = pc_txt.sollelin_its_info_v2;

            // frm_msgbox
            if (cls_statics.p_eigenschaften.p_lizenz_pruefung)
            {
            }
            // Shown in the rich text box variant of the message box, so formatting held in the
            // info text is kept.
            cls_msgbox.p_f_frm_msgbox_rtb_ok(l_info, false, null, true);
        }
        #endregion Hilfe Info

        #region Datenbank Backup erstellen
        /// <summary>
        /// Copies the database file into the backup folder under a dated name. Two one-pass blocks
        /// run in order: the first makes sure a backup folder is set and exists, the second builds
        /// the copy name, copies and reports success. The second block is skipped when the first
        /// sets p_stop.
        /// </summary>
        internal static void p_v_datenbank_backup_erstellen()
        {
            cls_startwerte.p_v_default();
            System.IO.FileInfo l_fi = null;
            string l_txt_01 = null;
            string l_txt_02 = null;
            string l_txt_03 = null;
            string l_txt_datei;
            string l_txt_kopie;
            bool l_rueck = false;
            // Counts checks so the code given to cls_stop.p_f_err tells them apart: 1 for the
            // options dialog, 2 for the folder check, 3 for the copy.
            int l_err = 0;

            // stop
            byte l_true = 1;
            // Both bytes start at 1; each for loop below runs while they are equal and sets l_true
            // to 0 after one pass, so its body runs at most once and break acts as an early exit.
            byte l_false = 1;

            #region if(cls_statics.p_eigenschaften.p_stop) l_true = 0;
            // The following while loop only sets l_true to 0, and the next line sets it to 0
            // again; the block has no other effect.
            l_true = 1;
            while (l_true == l_false) l_true = 0; // do Schleife verlassen
            l_true = 0;

            // stop
            if (cls_statics.p_eigenschaften.p_stop) l_false = 0;
            #endregion if(cls_statics.p_eigenschaften.p_stop) l_true = 0;


            #region while (l_true == l_false)
            // stop
            l_true = 1;
            // First pass: checks the backup folder setting and asks for it when missing.
            for (; l_true == l_false; l_true = 0)
            {
                // Ausgabeverzeichnis pruefen, gesetzt ?
                if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_datenbank_backup_ordner))
                {
                    // fehlende Verzeichnisangabe / extras_optionen_laden
                    l_txt_01 = string.Empty;
                    // Message shown in the options dialog when no backup folder is configured.
                    l_txt_01 += @"Es ist kein Verzeichnis für das ""Datenbank Backup"" angegeben.";
                    l_txt_01 += Environment.NewLine;
                    l_txt_01 += "Geben Sie bitte im folgenden Dialog ein Verzeichnis für das \"Datenbank Backup\" an.";

                    l_rueck = false;
                    // Opens the options dialog in archiving mode with the message above; the user
                    // is expected to set the folder there.
                    l_rueck = cls_extras_optionen.p_f_frm_optionen_oeffnen(pc_enum.frm_extras_optionen_modus.archivierung, l_txt_01);
                    cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                    l_err++;
                    // A false result from the dialog is reported with both display flags off;
                    // there is no break here, so the existence check below still runs, and with
                    // the folder still empty it fails and stops the function.
                    if (!l_rueck) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", l_err));
                }


                // Verzeichnis existiert ?
                l_txt_01 = string.Empty;
                // Message text handed to the existence check for a missing or empty folder
                // setting.
                l_txt_01 += @"Es wurde kein Verzeichnis für das ""Datenbank Backup"" angegeben" + Environment.NewLine;
                l_txt_01 += @"oder das Verzeichnis existiert nicht." + Environment.NewLine;
                l_txt_01 += @"Die Funktion wird abgebrochen.";

                l_rueck = false;
                // The existence check receives the folder path and the message; a false result
                // becomes a stop with code 2.
                l_rueck = cls_dateisystem.p_f_ordner_existenz_pruefung(cls_statics.p_eigenschaften.p_ini_datenbank_backup_ordner, l_txt_01);
                l_err++;
                if (!l_rueck) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                // Leaving here makes the copy block below see p_stop and set l_false to 0.
                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            // Sets l_true back to 0 after the first pass; the second block sets it to 1 again
            // before its loop.
            l_true = 0;
            #endregion while (l_true == l_false)



            #region Datenbank Backup
            // stop
            if (cls_statics.p_eigenschaften.p_stop) l_false = 0;

            // Runs only when l_false is still 1, that is when no stop was set during the folder
            // checks.
            l_true = 1;
            for (; l_true == l_false; l_true = 0)
            {
                // FileInfo
                l_fi = null;
                // The configured database path is the source of the copy; its name and extension
                // form the copy's name.
                l_fi = new System.IO.FileInfo(cls_statics.p_eigenschaften.p_ini_datenbank);

                // DateiName
                l_txt_datei = string.Empty;
                // Name holds the file name with extension but without folder.
                l_txt_datei = l_fi.Name;

                // neue Datei
                l_txt_kopie = string.Empty;
                // The copy goes into the backup folder with a backslash added as separator.
                l_txt_kopie += cls_statics.p_eigenschaften.p_ini_datenbank_backup_ordner;
                l_txt_kopie += @"\";
                // Replaces the extension by an underscore and the date string, then the extension
                // is added again: "daten.db" becomes "daten_" plus the date string plus ".db".
                // Replace acts on every occurrence of the extension text in the name, not only at
                // its end.
                l_txt_kopie += l_txt_datei.Replace(l_fi.Extension, "_" + cls_texte.p_f_datum_string());
                l_txt_kopie += l_fi.Extension;

                // Datei kopieren
                l_txt_02 = string.Empty;
                // Error text handed to the copy call; it names the target file.
                l_txt_02 += @"Beim Erstellen der Datenbank Backup Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                l_txt_02 += l_txt_kopie;

                l_rueck = false;
                // Copies from the configured database path to the built name; the third argument
                // is passed as false, and a false result stops with code 3.
                l_rueck = cls_dateisystem.p_f_datei_kopieren(cls_statics.p_eigenschaften.p_ini_datenbank, l_txt_kopie, false, l_txt_02);
                l_err++;
                if (!l_rueck) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                // On a stop the success message below is not shown.
                if (cls_statics.p_eigenschaften.p_stop) break;

                // message box
                l_txt_02 = string.Empty;
                // Success text with the full path of the created copy.
                l_txt_02 += @"Die Datenbank Backup Datei wurde erfolgreich gespeichert unter :" + Environment.NewLine;
                l_txt_02 += l_txt_kopie;

                // anzeigen / meldung
                cls_msgbox.p_f_frm_msgbox_information_ok(l_txt_02, false, null, true);
            }
            l_true = 0;
            #endregion Datenbank Backup


            // Drops the file information reference at the end.
            l_fi = null;
        }
        #endregion Datenbank Backup erstellen

        #region Optionen
        internal static void p_v_optionen()
        {
            // Opens the options dialog in printer mode, the same dialog the backup uses in
            // archiving mode.
            cls_extras_optionen.p_v_optionen_oeffnen(pc_enum.frm_extras_optionen_modus.drucker);
        }
        #endregion Optionen

        #region enthaltene Dateien anzeigen
        /// <summary>
        /// Opens the list of files embedded in an invoice on its own task, only if the invoice's
        /// table of embedded files has rows; with no rows nothing happens and no message is shown.
        /// </summary>
        internal static void p_v_enthaltene_dateien_anzeigen(frm_rechnung_02 l_frm_rechnung_02)
        {
            // enthaltene Dateien anzeigen
            if (l_frm_rechnung_02.p_rechnung_02.p_dt_enthaltene_dateien.Rows.Count > 0)
            {
                // Each call creates a new task object and replaces the invoice's earlier
                // reference.
                l_frm_rechnung_02.p_rechnung_02.p_task_frm_enthaltene_dateien = null;
                l_frm_rechnung_02.p_rechnung_02.p_task_frm_enthaltene_dateien = new cls_thread_frm_enthaltene_dateien();
                // The task gets the invoice before it starts, because the window it shows reads
                // the embedded file table from it.
                l_frm_rechnung_02.p_rechnung_02.p_task_frm_enthaltene_dateien.p_rechnung_02 = l_frm_rechnung_02.p_rechnung_02;
                l_frm_rechnung_02.p_rechnung_02.p_task_frm_enthaltene_dateien.p_v_task_start();
            }
        }
        #endregion enthaltene Dateien anzeigen


        #region XML-Datei öffnen
        /// <summary>
        /// Shows a file open dialog for invoice files and returns the chosen paths; on cancel or on
        /// an exception it returns null, and a single choice is returned as an array of one path.
        /// </summary>
        internal static string[] p_v_datei_oeffnen(frm_bedienung l_frm_bedienung, bool l_multiselect)
        {
            cls_startwerte.p_v_default();
            OpenFileDialog l_dlg = null;
            DialogResult l_dlg_rueck = DialogResult.None;
            string[] l_ftpFilenames = null;
            int l_err = 0;
            l_ftpFilenames = null;
            l_dlg = null;

            l_dlg = new OpenFileDialog();
            // The XML filter is first in the list, so it is the one selected when the dialog
            // opens; the second filter shows all files.
            l_dlg.DefaultExt = ".xml";
            l_dlg.Filter = "E-Rechnung(*.xml)|*.xml|Alle Dateien(*.*)|*.*";
            // Multiselect is set equal to the flag.
            if (!l_multiselect) l_dlg.Multiselect = false; else l_dlg.Multiselect = true;
            l_dlg_rueck = DialogResult.None;
            try
            {
                l_err++;
                // If ShowDialog throws, the result stays None and the method returns null below.
                l_dlg_rueck = l_dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_err));
            }
            // Any result other than OK, including cancel and the exception case, returns null, so
            // callers must check for null before iterating.
            if (l_dlg_rueck != DialogResult.OK)
            {
                return l_ftpFilenames;
            }

            // In single mode FileName is wrapped in a one-element array, so callers handle both
            // modes in the same way.
            if (!l_multiselect) l_ftpFilenames = new string[] { l_dlg.FileName }; else l_ftpFilenames = l_dlg.FileNames;

            return l_ftpFilenames;
        }
        #endregion XML-Datei öffnen


        #region Datei / Beenden
        /// <summary>
        /// Closes every loaded invoice, used when the program ends. The closing flag is set before
        /// the loop, so code that runs during each close can read it.
        /// </summary>
        internal static void p_v_datei_beenden()
        {
            cls_startwerte.p_v_default();
            cls_rechnung_02 l_rechnung_02 = null;
            int l_liste_cnt = 0;
            cls_statics.p_eigenschaften.p_frm_bedienung_wird_geschlossen = true;

            // alle Rechnungsformen schliessen
            l_liste_cnt = 0;
            // The count read here is not used by the loop, which checks the list's Count on each
            // pass.
            l_liste_cnt = cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.Count;
            // p_v_schliessen removes the invoice from p_liste_geladene_rechnung_02. The loop always
            // takes element 0; an entry that its close does not remove (a failed open has no
            // window and may have no file name) is taken out here, so the loop ends.
            while (cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.Count > 0)
            {
                l_rechnung_02 = null;
                l_rechnung_02 = cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02[0];
                // p_v_schliessen is given null.
                l_rechnung_02.p_v_schliessen(null);
                // List.Remove only returns false when the entry was already taken out by the
                // close, so this line does no harm when the close removed it itself.
                cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.Remove(l_rechnung_02);
            }
            l_rechnung_02 = null;
        }
        #endregion Datei / Beenden


        #region suchen
        /// <summary>
        /// Starts the search window on its own task; each call creates a new task object.
        /// </summary>
        internal static void p_v_suchen()
        {
            cls_thread_frm_suche_02 l_thread_frm_suche_02 = null;
            l_thread_frm_suche_02 = null;
            l_thread_frm_suche_02 = new cls_thread_frm_suche_02();
            l_thread_frm_suche_02.p_v_task_start();
        }
        #endregion suchen


        #region Verknüpfung auf dem Desktop erstellen
        /// <summary>
        /// Creates a desktop shortcut to the running assembly unless one with the fixed name is
        /// already there. It runs four guarded steps: get the assembly, read its path, find the
        /// desktop folder and look for the shortcut, then create it. Each step sets
        /// l_backup_callback to true only after its last statement succeeds, and a false value
        /// after the step becomes a stop.
        /// </summary>
        internal static void p_v_verknuepfung_erstellen()
        {
            // Var
            cls_startwerte.p_v_default();
            WshShell l_wshshell = null;
            IWshShortcut l_iwshost = null;
            Assembly l_asm = null;
            System.IO.FileInfo[] l_fis = null;
            System.IO.DirectoryInfo l_dir = null;
            object l_icon = null;
            object l_path = null;
            string l_app_pfad = null;
            string l_described_file = null;
            string l_favorit_name = null;
            int l_liste_cnt = 0;

            // try
            int l_err = 0;
            // l_err numbers the try blocks for cls_try.p_f_err and l_err_stop numbers the checks
            // after them for cls_stop.p_f_err; both count up from 1 in the same order.
            int l_err_stop = 0;
            // Success marker for the current try block, reset to false at the start of each block.
            bool l_backup_callback = false;

            // Get an absolute path to the executable file
            l_asm = null;
            try
            {
                l_err++;
                l_backup_callback = false;

                // The assembly that contains this class; its file becomes the shortcut target.
                l_asm = Assembly.GetExecutingAssembly();
                l_backup_callback = true;
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_err));
            }

            // Abbruch ?
            l_err_stop++;
            // Stops with code 1 if the assembly could not be obtained; the return depends on the
            // value that cls_stop.p_f_err gives p_stop.
            if (!l_backup_callback) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err_stop));
            if (cls_statics.p_eigenschaften.p_stop) return;

            // Location
            l_app_pfad = string.Empty;

            // try
            try
            {
                l_err++;
                l_backup_callback = false;

                // Location is the full path of the assembly file; for an assembly loaded from
                // memory it is an empty string.
                l_app_pfad = l_asm.Location;
                l_backup_callback = true;
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_err));
            }

            // Abbruch ?
            l_err_stop++;
            // Stops with code 2 if reading the path failed.
            if (!l_backup_callback) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err_stop));
            if (cls_statics.p_eigenschaften.p_stop) return;


            // if Verknuepfung schon auf Desktop
            l_icon = null;
            l_wshshell = null;
            l_path = null;
            l_dir = null;
            l_fis = null;
            // try
            l_wshshell = null;
            try
            {
                l_err++;
                l_backup_callback = false;

                // Folder name asked from the shell; the same object is passed by reference again
                // when the shortcut path is built.
                l_icon = @"Desktop";
                // Creates the Windows Script Host shell (the replacement library, no COM).
                // SpecialFolders.Item needs the folder name as a ref object, which is why l_icon
                // is an object.
                l_wshshell = new WshShell();

                // The desktop path comes back as an object and is converted to a string on the
                // next line.
                l_path = l_wshshell.SpecialFolders.Item(ref l_icon);
                // The empty string prefix makes the argument a string; an empty path makes the
                // DirectoryInfo constructor throw, which the catch below reports.
                l_dir = new System.IO.DirectoryInfo("" + Convert.ToString(l_path));

                // Looks for exactly the shortcut file name; at least one hit means the shortcut
                // exists.
                l_fis = l_dir.GetFiles("Muster E-Rechnung Viewer.lnk");
                l_backup_callback = true;
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_err));
            }

            // Abbruch ?
            l_err_stop++;
            // Stops with code 3 if the desktop folder could not be read.
            if (!l_backup_callback) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err_stop));
            if (cls_statics.p_eigenschaften.p_stop) return;


            #region if(cls_statics.p_eigenschaften.p_stop)
            #region if (l_liste_cnt > 0)
            // existiert schon, keine neue erstellen
            l_liste_cnt = 0;
            // l_fis is set whenever this point is reached, because a failure in the try block
            // above leads to the return just before.
            l_liste_cnt = l_fis.Length;
            if (l_liste_cnt > 0)
            {
                l_app_pfad = string.Empty;
                l_app_pfad += @"Es existiert bereits eine Verknüpfung mit dem Namen:";
                l_app_pfad += Environment.NewLine;
                l_app_pfad += "Muster E-Rechnung Viewer";
                // l_app_pfad is reused as the message text here, since the target path is not
                // needed when no shortcut is created.
                cls_msgbox.p_f_frm_msgbox_information_ok(l_app_pfad, true, null, true);
            }
            #endregion if (l_liste_cnt > 0)
            else
            {
                #region else (l_liste_cnt > 0)
                // Retrieve the path to the Desktop folder and create a shortcut in the speciefied path
                l_iwshost = null;
                l_described_file = string.Empty;
                // try
                try
                {
                    l_err++;
                    l_backup_callback = false;

                    // The desktop path is read again and the shortcut file name is appended with a
                    // backslash.
                    l_described_file = "" + l_wshshell.SpecialFolders.Item(ref l_icon) + @"\Muster E-Rechnung Viewer.lnk";
                    // CreateShortcut returns an object that is cast to the shortcut interface;
                    // only TargetPath is set, so the shortcut has no arguments or working folder
                    // of its own.
                    l_iwshost = (IWshShortcut)l_wshshell.CreateShortcut(l_described_file);
                    l_iwshost.TargetPath = l_app_pfad;

                    // Save writes the file; an error here is reported with the next try number and
                    // a stop with code 4.
                    l_iwshost.Save();
                    l_backup_callback = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_err));
                }

                // Abbruch ?
                l_err_stop++;
                if (!l_backup_callback) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err_stop));
                if (cls_statics.p_eigenschaften.p_stop) return;


                // l_app_pfad is reused for the success message once the shortcut is saved.
                l_app_pfad = string.Empty;
                l_app_pfad += @"Die Verknüpfung mit dem Namen:";
                l_app_pfad += Environment.NewLine;
                l_app_pfad += "'Muster E-Rechnung Viewer'";
                l_app_pfad += Environment.NewLine;
                l_app_pfad += @"wurde erfolgreich auf dem Desktop erstellt.";
                cls_msgbox.p_f_frm_msgbox_information_ok(l_app_pfad, true, null, true); ;

                #endregion else (l_liste_cnt > 0)
            }
            #endregion if(cls_statics.p_eigenschaften.p_stop)


            // Releases the shell object and the other references at the end.
            l_iwshost = null;
            l_wshshell = null;
            l_asm = null;
            l_fis = null;
            l_dir = null;
            l_icon = null;
            l_path = null;
        }
        #endregion Verknüpfung auf dem Desktop erstellen


        #region Spaltenbreite einstellen (über Dialog, Invoke/Form)
        /// <summary>
        /// Menu handler for column widths. It takes the menu item from the sender, finds the grid
        /// through the search form, then the context menu, then the cell stored in the item's tag,
        /// and hands grid, cell and item name to the worker pr_f_dgv_spaltenbreite.
        /// </summary>
        internal static void p_v_dgv_spaltenbreite_einstellen(object sender)
        {
            #region Startwerte
            cls_startwerte.p_v_default();
            #endregion Startwerte

            #region Variablen
            frm_suche_02 l_frm_suche_02 = null;
            DataGridView l_dgv = null;
            DataGridViewCell l_dgv_cell = null;
            ToolStripMenuItem l_tsmi = null;
            string l_tsmi_name = null;
            bool l_rueck = false;
            int l_err = 0;
            #endregion Variablen

            // stop
            byte l_true = 1;
            // Same one-pass loop pattern as in p_v_datenbank_backup_erstellen: both bytes are 1,
            // so the loop body runs once and break ends it early.
            byte l_false = 1;
            
            #region for (; l_true == l_false; l_true = 0)
            l_true = 1;
            for (; l_true == l_false; l_true = 0)
            {
                // MenueItem
                l_tsmi = null;
                // A sender that is not a menu item gives null and stops with code 1.
                l_tsmi = cls_konvertierung.p_f_sender_als_tsmi(sender);

                l_err++;
                if (l_tsmi == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                if (cls_statics.p_eigenschaften.p_stop) break;

                // Menüeintrag Name in string
                l_tsmi_name = string.Empty;
                // The item name is the key by which the worker chooses what to do.
                l_tsmi_name = l_tsmi.Name;


                // Suchform
                l_frm_suche_02 = null;
                // Gives a search form when the context menu belongs to one; then its own grid is
                // used.
                l_frm_suche_02 = cls_konvertierung.p_f_cms_tsmi_frm_suche_02(sender);

                #region DataGridView
                // DataGridView
                l_dgv = null;
                l_dgv_cell = null;

                // Suchform
                if (l_frm_suche_02 == null) l_dgv = cls_konvertierung.p_f_cms_tsmi_dgv(sender);
                else l_dgv = l_frm_suche_02.uc_dgv;

                // Last fallback: the clicked cell stored in the item's tag names its grid.
                if (l_dgv == null)
                {
                    // ContextMenu Menüeintrag.Tag
                    if (l_tsmi.Tag != null)
                    {
                        if (l_tsmi.Tag is DataGridViewCell)
                        {
                            l_dgv_cell = l_tsmi.Tag as DataGridViewCell;
                            l_dgv = l_dgv_cell.DataGridView;
                        }
                    }
                }
                // The cell is also taken from the tag when the grid was found another way, because
                // the worker requires a cell.
                if (l_dgv_cell == null && l_tsmi.Tag is DataGridViewCell) l_dgv_cell = l_tsmi.Tag as DataGridViewCell;

                l_err++;
                // Without a grid the call stops with code 2.
                if (l_dgv == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                if (cls_statics.p_eigenschaften.p_stop) break;
                #endregion DataGridView

                l_rueck = false;
                // The three-argument overload is chosen by the string argument; a false result
                // stops with code 3.
                l_rueck = pr_f_dgv_spaltenbreite(l_dgv, l_dgv_cell, l_tsmi_name);
                l_err++;
                if (!l_rueck) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            l_true = 0;
            #endregion for (; l_true == l_false; l_true = 0)


            // objekt freigeben
            l_frm_suche_02 = null;
            l_tsmi = null;
        }

        /// <summary>
        /// Sets column widths for one menu item. A first pass checks grid, cell and name; a second
        /// pass finds the form, maps the name to an autosize mode, asks for a width for the two
        /// dialog items, and needs the form to be a search form. Dialog items set fixed widths; the
        /// other items let the grid measure every column and then freeze the measured widths. It
        /// returns true whenever p_stop is not set, including after a cancel.
        /// </summary>
        private static bool pr_f_dgv_spaltenbreite(DataGridView l_dgv, DataGridViewCell l_dgv_cell, string l_tsmi_name)
        {
            #region Startwerte
            cls_startwerte.p_v_default();
            #endregion Startwerte

            #region Variablen
            frm_suche_02 l_frm_suche_02 = null;
            frm_anfrage l_frm_anfrage = null;
            Form l_frm = null;
            DataGridViewColumn l_dgv_column = null;
            DataGridViewAutoSizeColumnMode l_dgv_auto_size_columns_mode = DataGridViewAutoSizeColumnMode.None;
            List<int> l_list = null;

            string l_txt = null;
            int l_int = 0;
            bool l_rueck = false;
            bool l_pruef_rueck = false;
            int l_liste_cnt = 0;
            int l_liste_cnt_a = 0;
            int l_liste_cnt_b = 0;
            int l_liste_cnt_c = 0;
            int l_liste_cnt_d = 0;
            int l_liste_cnt_e = 0;
            int l_err = 0;
            #endregion Variablen


            // stop
            byte l_true = 1;
            byte l_false = 1;

            #region if(cls_statics.p_eigenschaften.p_stop) l_true = 0;
            // False until a branch sets it; the final rule below turns it to true whenever no stop
            // was set.
            l_rueck = false;

            // stop
            l_true = 1;
            while (l_true == l_false) l_true = 0; // do Schleife verlassen
            // Leaves l_true at 0; the validation pass sets it to 1 again before its loop.
            l_true = 0;

            // pruefen
            l_true = 1;
            // Validation pass with codes 1 to 3 for missing grid, missing cell and empty item
            // name.
            for (; l_true == l_false; l_true = 0)
            {
                l_err++;
                if (l_dgv == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                if (cls_statics.p_eigenschaften.p_stop) break;

                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                // l_dgv_cell erst nach Click auf ContextMenüeintrag, nur über tag
                // l_dgv_cell wird benoetigt bei diesem menü
                l_err++;
                // A missing cell is reported with every display flag off, unlike the other checks;
                // later branches guard against a null cell themselves in case this does not stop.
                if (l_dgv_cell == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", l_err));
                if (cls_statics.p_eigenschaften.p_stop) break;


                // Name Menüeintrag als string
                l_err++;
                // The item name must be set, since the mode mapping below depends on it.
                if (string.IsNullOrEmpty(l_tsmi_name)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            // The second pass runs only if no validation step set p_stop.
            l_true = 0;
            #endregion if(cls_statics.p_eigenschaften.p_stop) break;


            #region if(cls_statics.p_eigenschaften.p_stop)
            // stop
            if (cls_statics.p_eigenschaften.p_stop) l_false = 0;

            l_true = 1;
            // Second pass, skipped when l_false was set to 0.
            for (; l_true == l_false; l_true = 0)
            {
                l_frm = null;
                // FindForm gives the form that holds the grid, or null when the grid is not on a
                // form.
                l_frm = l_dgv.FindForm();

                l_err++;
                if (l_frm == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                if (cls_statics.p_eigenschaften.p_stop) break;


                #region Menüeintrag DataGridViewAutoSizeColumnMode
                // The mode starts as None, so a name that matches none of the items below keeps
                // None and also gets the width dialog.
                l_dgv_auto_size_columns_mode = DataGridViewAutoSizeColumnMode.None;

                            // Maps item names to autosize modes: for example
                            // "mnu_spaltenbreite_kopf" gives ColumnHeader, and both dialog items
                            // give None.
                            if (l_tsmi_name == "mnu_spaltenbreite_alle_dlg") l_dgv_auto_size_columns_mode = DataGridViewAutoSizeColumnMode.None;
                else        if (l_tsmi_name == "mnu_spaltenbreite_aktuelle_dlg") l_dgv_auto_size_columns_mode = DataGridViewAutoSizeColumnMode.None;
                else        if (l_tsmi_name == "mnu_spaltenbreite_alle") l_dgv_auto_size_columns_mode = DataGridViewAutoSizeColumnMode.AllCells;
                else        if (l_tsmi_name == "mnu_spaltenbreite_kopf") l_dgv_auto_size_columns_mode = DataGridViewAutoSizeColumnMode.ColumnHeader;
                else        if (l_tsmi_name == "mnu_spaltenbreite_alle_sichtbaren") l_dgv_auto_size_columns_mode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                else        if (l_tsmi_name == "mnu_spaltenbreite_alle_ohne_kopf") l_dgv_auto_size_columns_mode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
                else        if (l_tsmi_name == "mnu_spaltenbreite_alle_sichtbaren_ohne_kopf") l_dgv_auto_size_columns_mode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;

                // None means a width is typed in; the dialog is preset with
                // cls_statics.p_suche_min_breite_letzte_spalte.
                if (l_dgv_auto_size_columns_mode == DataGridViewAutoSizeColumnMode.None)
                {
                    l_frm_anfrage = null;
                    l_frm_anfrage = new frm_anfrage();
                    l_frm_anfrage.p_aktives_element = pc_enum.button_modus.eingabe;
                    l_frm_anfrage.p_controlbox_anzeigen = false;
                    l_frm_anfrage.p_eingabe = Convert.ToString(cls_statics.p_suche_min_breite_letzte_spalte);
                    l_frm_anfrage.p_eingabe_anzeigen = true;
                    l_frm_anfrage.p_eingabe_selektieren = true;
                    l_frm_anfrage.p_enter_ist_ok = false;
                    l_frm_anfrage.p_frm_weisser_hintergrund = false;
                    l_frm_anfrage.p_icon_anzeigen = false;
                    l_frm_anfrage.p_info_button_anzeigen = false;
                    l_frm_anfrage.p_lbl_meldung_weisser_hintergrund = true;
                    l_frm_anfrage.p_meldung = "Spaltenbreite (alle) : ";
                    l_frm_anfrage.p_position_berechnen = false;
                    l_frm_anfrage.p_std_buttons = pc_enum.button_modus.ok_abbrechen;
                    l_frm_anfrage.p_frm_titel = " Spaltenbreite ";
                    l_frm_anfrage.p_true_type_font = true;
                    l_frm_anfrage.StartPosition = FormStartPosition.CenterParent;
                    // The cancel flag is cleared before the dialog so an earlier cancel does not
                    // carry over.
                    cls_statics.p_eigenschaften.p_abbruch = false;
                    // Modal call: the code waits until the dialog is closed.
                    l_frm_anfrage.ShowDialog();

                    // Klick Button OK / bit_anfrage
                    if (l_frm_anfrage.DialogResult != DialogResult.OK)
                    {
                        // A cancel sets only p_abbruch and leaves the pass without a stop, so the
                        // method returns true and nothing is changed.
                        cls_statics.p_eigenschaften.p_abbruch = true;
                        l_true = 0;
                        break;
                    }

                    // Eingabe
                    l_txt = string.Empty;
                    l_txt = l_frm_anfrage.p_eingabe;

                    // parse
                    l_int = 0;
                    l_pruef_rueck = false;
                    // Only whole numbers pass: "120" gives 120, while "12a" or an empty entry
                    // fails and stops. Negative numbers such as "-5" do parse and are raised to
                    // the column minimum further down.
                    l_pruef_rueck = int.TryParse(l_txt, out l_int);
                    l_err++;
                    if (!l_pruef_rueck) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                    if (cls_statics.p_eigenschaften.p_stop) break;
                }
                #endregion Menüeintrag DataGridViewAutoSizeColumnMode


                #region l_frm_suche_02 = (frm_suche_02)l_frm;
                l_frm_suche_02 = null;
                // Exact type test, so a form derived from frm_suche_02 does not match and is
                // handled as a form that is not a search form.
                if (l_frm.GetType() == typeof(frm_suche_02))
                {
                    l_frm_suche_02 = cls_konvertierung.p_f_objekt_als_frm_suche_02(l_frm);

                    l_err++;
                    if (l_frm_suche_02 == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                    if (cls_statics.p_eigenschaften.p_stop) break;
                }

                l_err++;
                // For a form that is not a search form the pass ends without a stop, so the method
                // returns true and no width is changed.
                if (l_frm_suche_02 == null) break;
                #endregion l_frm_suche_02 = (frm_suche_02)l_frm;


                // statt SuspendLayout und ResumeLayout auch SuspendDrawing und ResumeDrawing
                l_frm_suche_02.p_v_dgv_suspend_layout();


                #region Spaltenbreite gleich p_int? / per Hand setzen
                // Dialog branch: only the two dialog items end here with a result; any other name
                // that mapped to None falls through to the measuring part with the typed number
                // unused.
                if (l_dgv_auto_size_columns_mode == DataGridViewAutoSizeColumnMode.None)
                {
                    // alle Spalten
                    if (l_tsmi_name == "mnu_spaltenbreite_alle_dlg")
                    {
                        l_liste_cnt_d = 0;
                        // The count is read once before the loop, because the loop only changes
                        // widths and modes, not the number of columns.
                        l_liste_cnt_d = l_dgv.Columns.Count;

                        for (int i = 0; i < l_liste_cnt_d; i++)
                        {
                            l_dgv_column = null;
                            l_dgv_column = l_dgv.Columns[i];

                            // Set to NotSet first, since a column that sizes itself would work out
                            // its width again and discard the value written below.
                            if (l_dgv_column.AutoSizeMode != DataGridViewAutoSizeColumnMode.NotSet)
                            {
                                l_dgv_column.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                            }

                            // p_int
                            if (!(l_dgv_column.Width == l_int))
                            {
                                // Mono refuses a width below MinimumWidth with an exception; .NET takes the
                                // minimum instead, so the minimum is taken here.
                                l_dgv_column.Width = Math.Max(l_int, l_dgv_column.MinimumWidth);
                            }
                        }
                        l_liste_cnt_d = 0;

                        l_err++;
                        if (cls_statics.p_eigenschaften.p_stop) break;


                        // After all columns, the last visible column of the search form's own grid
                        // is handed the typed width.
                        l_frm_suche_02.p_v_spaltenbreite_letzte_sichtbare_spalte_einstellen(l_frm_suche_02.uc_dgv, l_int);

                        l_err++;
                        if (cls_statics.p_eigenschaften.p_stop) break;

                        // als Rueckgabe true
                        l_rueck = true;
                        // Leaves the pass with a true result, skipping the measuring part below.
                        break;
                    }

                    // aktuelle Spalte
                    if (l_tsmi_name == "mnu_spaltenbreite_aktuelle_dlg")
                    {
                        // Guard against the case where the missing cell did not stop in the
                        // validation pass.
                        if (l_dgv_cell == null) break;

                        l_liste_cnt = 0;
                        // Only the clicked column changes: a click in the third column gives index
                        // 2, so Columns[2] gets the width, clamped like the others to its
                        // MinimumWidth.
                        l_liste_cnt = l_dgv_cell.ColumnIndex;

                        l_dgv_column = null;
                        l_dgv_column = l_dgv.Columns[l_liste_cnt];

                        if (l_dgv_column.AutoSizeMode != DataGridViewAutoSizeColumnMode.NotSet)
                        {
                            l_dgv_column.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                        }

                        if (!(l_dgv_column.Width == l_int))
                        {
                            // Mono refuses a width below MinimumWidth with an exception; .NET takes the
                            // minimum instead, so the minimum is taken here.
                            l_dgv_column.Width = Math.Max(l_int, l_dgv_column.MinimumWidth);
                        }

                        // als Rueckgabe true
                        l_rueck = true;
                        // Ends the pass with a true result after changing one column.
                        break;
                    }
                }
                #endregion Spaltenbreite gleich p_int? / per Hand setzen


                #region Menüeintrag DataGridViewAutoSizeColumnMode
                // nur für die Anzeige
                // AutoSizeColumnsMode, das ist so vorgesehen, muss für das Feld gelten
                l_liste_cnt_a = 0;
                // Gives every column the chosen mode so the grid measures them; the widths it
                // finds are read in the next loop.
                l_liste_cnt_a = l_dgv.Columns.Count;

                for (int i = 0; i < l_liste_cnt_a; i++)
                {
                    l_dgv_column = null;
                    l_dgv_column = l_dgv.Columns[i];
                    l_dgv_column.AutoSizeMode = l_dgv_auto_size_columns_mode;
                }
                l_liste_cnt_a = 0;

                l_err++;
                if (cls_statics.p_eigenschaften.p_stop) break;
                #endregion Menüeintrag DataGridViewAutoSizeColumnMode


                #region Spalten
                // List
                l_list = null;
                // Holds the measured widths in column order, one entry per column index.
                l_list = new List<int>();

                // Spalten
                l_liste_cnt_b = 0;
                l_liste_cnt_b = l_dgv.Columns.Count;

                for (int j = 0; j < l_liste_cnt_b; j++)
                {
                    l_dgv_column = null;
                    l_dgv_column = l_dgv.Columns[j];

                    // Width now holds the measured value for the chosen mode.
                    l_list.Add(l_dgv_column.Width);
                }
                l_liste_cnt_b = 0;

                l_err++;
                if (cls_statics.p_eigenschaften.p_stop) break;
                #endregion Spalten


                // pruefen Autosize gesetzt\ mit Wert aus List fuellen
                l_liste_cnt_c = -1;
                // Starts at -1 and is raised before use, so column k gets l_list[k]: column 0 gets
                // the first stored width.
                l_liste_cnt_e = 0;
                l_liste_cnt_e = l_dgv.Columns.Count;
                for (int k = 0; k < l_liste_cnt_e; k++)
                {
                    l_dgv_column = null;
                    l_dgv_column = l_dgv.Columns[k];

                    if (l_dgv_column.AutoSizeMode != DataGridViewAutoSizeColumnMode.NotSet)
                    {
                        // Back to NotSet so the written width stays fixed and is not measured
                        // again when the content changes.
                        l_dgv_column.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                    }

                    l_liste_cnt_c++;
                    // Writes back the measured width, so the result looks like the autosize view
                    // but no longer follows the content.
                    l_dgv_column.Width = l_list[l_liste_cnt_c];
                }
                l_liste_cnt_e = 0;

                l_err++;
                if (cls_statics.p_eigenschaften.p_stop) break;


                // The last visible column is adjusted with 0 here, unlike the typed width in the
                // dialog branch.
                l_frm_suche_02.p_v_spaltenbreite_letzte_sichtbare_spalte_einstellen(l_frm_suche_02.uc_dgv, 0);

                l_err++;
                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            l_true = 0;
            #endregion if(cls_statics.p_eigenschaften.p_stop)


            // return
            if (!cls_statics.p_eigenschaften.p_stop) l_rueck = true;

            // Layout is resumed for every path that found a search form, including the breaks
            // after the suspend call, so the grid is not left suspended.
            if (l_frm_suche_02 != null)
            {
                // layout wieder starten
                l_frm_suche_02.p_v_dgv_resume_layout(true);


                // flackern beseitigen
                Application.DoEvents();
            }

            // freigeben des Objektes
            l_frm_suche_02 = null;
            l_frm_anfrage = null;
            l_frm = null;
            l_list = null;
            l_dgv_column = null;

            // A cancelled dialog and a form that is not a search form both return true here,
            // because neither sets p_stop.
            return l_rueck;
        }


        /// <summary>
        /// Same job as the overload above, but takes the autosize mode directly and needs no cell
        /// or item name. None asks for a width and applies it to every column and to the last
        /// visible column; any other mode measures and freezes as above.
        /// </summary>
        private static bool pr_f_dgv_spaltenbreite(DataGridView l_dgv, DataGridViewAutoSizeColumnMode l_dgv_auto_size_columns_mode)
        {
            #region Startwerte
            cls_startwerte.p_v_default();
            #endregion Startwerte

            #region Variablen
            frm_suche_02 l_frm_suche_02 = null;
            frm_anfrage l_frm_anfrage = null;
            Form l_frm = null;
            DataGridViewColumn l_dgv_column = null;
            List<int> l_list = null;
            
            string l_txt = null;
            int l_int = 0;
            bool l_rueck = false;
            bool l_pruef_rueck = false;
            int l_liste_cnt = 0;
            int l_liste_cnt_a = 0;
            int l_liste_cnt_b = 0;
            int l_liste_cnt_c = 0;
            int l_liste_cnt_d = 0;
            int l_liste_cnt_e = 0;
            int l_err = 0;
            #endregion Variablen


            // stop
            byte l_true = 1;
            byte l_false = 1;

            #region if(cls_statics.p_eigenschaften.p_stop) l_true = 0;
            // False until set; the final rule turns it to true whenever no stop was set.
            l_rueck = false;

            // stop
            l_true = 1;
            while (l_true == l_false) l_true = 0; // do Schleife verlassen
            l_true = 0;

            // pruefen
            l_true = 1;
            // The only check here is for a missing grid, code 1.
            for (; l_true == l_false; l_true = 0)
            {
                l_err++;
                if (l_dgv == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            l_true = 0;
            #endregion if(cls_statics.p_eigenschaften.p_stop) l_true = 0;


            // stop
            if (cls_statics.p_eigenschaften.p_stop) l_false = 0;

            #region if(cls_statics.p_eigenschaften.p_stop)
            l_true = 1;
            // Skipped when the grid check set p_stop.
            for (; l_true == l_false; l_true = 0)
            {
                l_frm = null;
                // FindForm gives null when the grid is not on a form, which stops with code 2.
                l_frm = l_dgv.FindForm();

                l_err++;
                if (l_frm == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                if (cls_statics.p_eigenschaften.p_stop) break;


                // The dialog is shown only for None and preset with the same default width as in
                // the other overload.
                if (l_dgv_auto_size_columns_mode == DataGridViewAutoSizeColumnMode.None)
                {
                    l_frm_anfrage = null;
                    l_frm_anfrage = new frm_anfrage();
                    l_frm_anfrage.p_aktives_element = pc_enum.button_modus.eingabe;
                    l_frm_anfrage.p_controlbox_anzeigen = false;
                    l_frm_anfrage.p_eingabe = Convert.ToString(cls_statics.p_suche_min_breite_letzte_spalte);
                    l_frm_anfrage.p_eingabe_anzeigen = true;
                    l_frm_anfrage.p_eingabe_selektieren = true;
                    l_frm_anfrage.p_enter_ist_ok = false;
                    l_frm_anfrage.p_frm_weisser_hintergrund = false;
                    l_frm_anfrage.p_icon_anzeigen = false;
                    l_frm_anfrage.p_info_button_anzeigen = false;
                    l_frm_anfrage.p_lbl_meldung_weisser_hintergrund = true;
                    l_frm_anfrage.p_meldung = "Spaltenbreite (alle) : ";
                    l_frm_anfrage.p_position_berechnen = false;
                    l_frm_anfrage.p_std_buttons = pc_enum.button_modus.ok_abbrechen;
                    l_frm_anfrage.p_frm_titel = " Spaltenbreite ";
                    l_frm_anfrage.p_true_type_font = true;
                    l_frm_anfrage.StartPosition = FormStartPosition.CenterParent;
                    cls_statics.p_eigenschaften.p_abbruch = false;
                    l_frm_anfrage.ShowDialog();

                    // Klick Button OK / bit_anfrage
                    if (l_frm_anfrage.DialogResult != DialogResult.OK)
                    {
                        // A cancel ends the pass without a stop, so the method returns true with
                        // no change.
                        cls_statics.p_eigenschaften.p_abbruch = true;
                        l_true = 0;
                        break;
                    }

                    // Eingabe
                    l_txt = string.Empty;
                    l_txt = l_frm_anfrage.p_eingabe;

                    // parse
                    l_int = 0;
                    l_pruef_rueck = false;
                    // A text that is not a whole number stops the method; a number is used as
                    // typed.
                    l_pruef_rueck = int.TryParse(l_txt, out l_int);
                    l_err++;
                    if (!l_pruef_rueck) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                    if (cls_statics.p_eigenschaften.p_stop) break;
                }


                // l_frm_suche_02 = (frm_suche_02)l_frm;
                l_frm_suche_02 = null;
                // The same exact type test as in the other overload; other forms end the pass with
                // a true result.
                if (l_frm.GetType() == typeof(frm_suche_02))
                {
                    l_frm_suche_02 = cls_konvertierung.p_f_objekt_als_frm_suche_02(l_frm);

                    l_err++;
                    if (l_frm_suche_02 == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                    if (cls_statics.p_eigenschaften.p_stop) break;
                }

                l_err++;
                if (l_frm_suche_02 == null) break;


                // Layout stays suspended until the resume call after the loop.
                l_frm_suche_02.p_v_dgv_suspend_layout();


                #region Spaltenbreite gleich p_int? / per Hand setzen
                // Every column gets the typed width; unlike the other overload the value is
                // written directly, without taking the column's MinimumWidth into account.
                if (l_dgv_auto_size_columns_mode == DataGridViewAutoSizeColumnMode.None)
                {
                    // Spalten
                    l_liste_cnt_b = 0;
                    l_liste_cnt_b = l_dgv.Columns.Count;

                    for (int j = 0; j < l_liste_cnt_b; j++)
                    {
                        l_dgv_column = null;
                        l_dgv_column = l_dgv.Columns[j];

                        if (l_dgv_column.AutoSizeMode != DataGridViewAutoSizeColumnMode.NotSet)
                        {
                            l_dgv_column.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                        }

                        if (!(l_dgv_column.Width == l_int))
                        {
                            l_dgv_column.Width = l_int;
                        }
                    }
                    l_liste_cnt_b = 0;

                    l_err++;
                    if (cls_statics.p_eigenschaften.p_stop) break;


                    // The last visible column of the search form's grid also gets the typed width.
                    l_frm_suche_02.p_v_spaltenbreite_letzte_sichtbare_spalte_einstellen(l_frm_suche_02.uc_dgv, l_int);

                    l_err++;
                    if (cls_statics.p_eigenschaften.p_stop) break;


                    l_rueck = true;
                    // Leaves the pass so the measuring part below is skipped.
                    break;
                }
                #endregion Spaltenbreite gleich p_int? / per Hand setzen


                #region Menüeintrag DataGridViewAutoSizeColumnMode
                // nur für die Anzeige
                // AutoSizeColumnsMode, das ist so vorgesehen, muss für das Feld gelten
                l_liste_cnt_a = 0;
                // Sets the given mode on every column so the grid measures it.
                l_liste_cnt_a = l_dgv.Columns.Count;

                for (int i = 0; i < l_liste_cnt_a; i++)
                {
                    l_dgv_column = null;
                    l_dgv_column = l_dgv.Columns[i];
                    l_dgv_column.AutoSizeMode = l_dgv_auto_size_columns_mode;
                }
                l_liste_cnt_a = 0;

                l_err++;
                if (cls_statics.p_eigenschaften.p_stop) break;


                // List
                l_list = null;
                // Stores the measured widths in column order for writing back.
                l_list = new List<int>();

                // Spalten
                l_liste_cnt_b = 0;
                l_liste_cnt_b = l_dgv.Columns.Count;

                for (int j = 0; j < l_liste_cnt_b; j++)
                {
                    l_dgv_column = null;
                    l_dgv_column = l_dgv.Columns[j];

                    l_list.Add(l_dgv_column.Width);
                }
                l_liste_cnt_b = 0;

                l_err++;
                if (cls_statics.p_eigenschaften.p_stop) break;


                // pruefen Autosize gesetzt\ mit Wert aus List fuellen
                l_liste_cnt_c = -1;
                // Index starts at -1 and is raised before use, so column k gets l_list[k].
                l_liste_cnt_e = 0;
                l_liste_cnt_e = l_dgv.Columns.Count;
                for (int k = 0; k < l_liste_cnt_e; k++)
                {
                    l_dgv_column = null;
                    l_dgv_column = l_dgv.Columns[k];

                    if (l_dgv_column.AutoSizeMode != DataGridViewAutoSizeColumnMode.NotSet)
                    {
                        // NotSet keeps the written width from being measured again later.
                        l_dgv_column.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                    }

                    l_liste_cnt_c++;
                    l_dgv_column.Width = l_list[l_liste_cnt_c];
                }
                l_liste_cnt_e = 0;

                l_err++;
                if (cls_statics.p_eigenschaften.p_stop) break;


                // The last visible column is adjusted with 0 after the measured widths are written
                // back.
                l_frm_suche_02.p_v_spaltenbreite_letzte_sichtbare_spalte_einstellen(l_frm_suche_02.uc_dgv, 0);

                l_err++;
                if (cls_statics.p_eigenschaften.p_stop) break;
                #endregion Menüeintrag DataGridViewAutoSizeColumnMode
            }
            l_true = 0;
            #endregion if(cls_statics.p_eigenschaften.p_stop) l_true = 0;


            // return
            if (!cls_statics.p_eigenschaften.p_stop) l_rueck = true;

            // layout wieder starten
            if (l_frm_suche_02 != null)
            {
                // Resumed only when a search form was found, since the suspend call is made on it.
                l_frm_suche_02.p_v_dgv_resume_layout(true);
                Application.DoEvents();
            }

            // freigeben des Objektes
            l_frm_anfrage = null;
            l_frm_suche_02 = null;
            l_frm = null;
            l_list = null;
            l_dgv_column = null;

            // true whenever no stop was set, which includes a cancelled dialog.
            return l_rueck;
        }
        #endregion Spaltenbreite einstellen (über Dialog, Invoke/Form)


        #region Zeilenhöhe einstellen (über Dialog, Invoke/Form)
        /// <summary>
        /// Menu handler for row heights. It takes the menu item from the sender and the clicked
        /// cell from its tag, finds the search form from the context menu or from the cell's grid,
        /// always uses that form's grid, and hands grid, cell and item name to the worker.
        /// </summary>
        internal static void p_v_dgv_zeilenhoehe_einstellen(object sender)
        {
            #region Startwerte
            cls_startwerte.p_v_default();
            #endregion Startwerte

            #region Variablen
            frm_suche_02 l_frm_suche_02 = null;
            DataGridView l_dgv = null;
            DataGridViewCell l_dgv_cell = null;
            ToolStripMenuItem l_tsmi = null;
            Control l_control = null;
            string l_tsmi_name = null;
            bool l_rueck = false;
            int l_err = 0;
            #endregion Variablen

            // stop
            byte l_true = 1;
            // Same one-pass loop as in the column handler: the body runs once and break leaves it
            // early.
            byte l_false = 1;

            #region for (; l_true == l_false; l_true = 0)
            l_true = 1;
            for (; l_true == l_false; l_true = 0)
            {
                // MenueItem
                l_tsmi = null;
                // A sender that is not a menu item stops with code 1.
                l_tsmi = cls_konvertierung.p_f_sender_als_tsmi(sender);

                l_err++;
                if (l_tsmi == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                if (cls_statics.p_eigenschaften.p_stop) break;

                // Menüeintrag Name in string
                l_tsmi_name = string.Empty;
                // The item name chooses the sizing mode in the worker.
                l_tsmi_name = l_tsmi.Name;


                // DataGridView
                l_dgv_cell = null;

                // ContextMenu Menüeintrag.Tag
                if (l_tsmi.Tag != null)
                {
                    if (l_tsmi.Tag is DataGridViewCell)
                    {
                        // The cell is optional at this point; it is needed here only as a second
                        // way to the search form.
                        l_dgv_cell = l_tsmi.Tag as DataGridViewCell;
                    }
                }


                // Suchform
                l_frm_suche_02 = null;
                // First way to the search form: through the context menu the item belongs to.
                l_frm_suche_02 = cls_konvertierung.p_f_cms_tsmi_frm_suche_02(sender);

                if (l_frm_suche_02 == null)
                {
                    if (l_dgv_cell != null)
                    {
                        l_control = null;
                        // Second way: the top-level control of the cell's grid, accepted when it
                        // is a frm_suche_02 or derived from it, unlike the exact type test in the
                        // worker.
                        l_control = l_dgv_cell.DataGridView.TopLevelControl;
                        if (l_control is frm_suche_02) l_frm_suche_02 = (frm_suche_02)l_control;
                    }
                }

                l_err++;
                // Without a search form the call stops with code 2, so the grid below is never
                // taken from elsewhere.
                if (l_frm_suche_02 == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                if (cls_statics.p_eigenschaften.p_stop) break;


                // DataGridView aus der Suchform
                l_dgv = l_frm_suche_02.uc_dgv;


                // Zeilenhöhe
                l_rueck = false;
                // The three-argument overload is chosen by the string argument; a false result
                // stops with code 3.
                l_rueck = pr_f_dgv_zeilenhoehe(l_dgv, l_dgv_cell, l_tsmi_name);
                l_err++;
                if (!l_rueck) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            l_true = 0;
            #endregion for (; l_true == l_false; l_true = 0)


            // objekt freigeben
            l_frm_suche_02 = null;
            l_tsmi = null;
        }

        /// <summary>
        /// Sets row heights for a given autosize mode. None asks for a height, puts it on every row
        /// and sets it as the minimum of the last row; any other mode lets the grid measure the
        /// rows and then writes the measured heights back as fixed values. Unlike the other workers
        /// it returns false after a cancel or a stop and true only when a branch finishes.
        /// </summary>
        private static bool pr_f_dgv_zeilenhoehe(DataGridView l_dgv, DataGridViewAutoSizeRowsMode l_dgv_auto_size_rows_mode)
        {
            #region Startwerte
            cls_startwerte.p_v_default();
            #endregion Startwerte

            #region Variablen
            frm_anfrage l_frm_anfrage = null;
            DataGridViewRow l_dgv_row_a = null;
            DataGridViewRow l_dgv_row_b = null;
            DataGridViewRow l_dgv_row_c = null;
            List<int> l_list = null;

            string l_txt = null;
            int l_int = 0;
            int l_letzte_zeile = 0;
            bool l_rueck = false;
            bool l_pruef_rueck = false;
            int l_liste_cnt_a = 0;
            int l_liste_cnt_b = 0;
            int l_liste_cnt_c = 0;
            int l_liste_cnt_d = 0;
            int l_err = 0;
            #endregion Variablen


            // stop
            byte l_true = 1;
            byte l_false = 1;

            #region if(cls_statics.p_eigenschaften.p_stop) l_true = 0;
            // No final rule turns this to true here; only the two finished branches below do.
            l_rueck = false;

            // pruefen
            l_true = 1;
            // The only check is for a missing grid, code 1.
            for (; l_true == l_false; l_true = 0)
            {
                l_err++;
                if (l_dgv == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            l_true = 0;
            #endregion if(cls_statics.p_eigenschaften.p_stop) l_true = 0;


            // stop
            if (cls_statics.p_eigenschaften.p_stop) l_false = 0;

            #region if(cls_statics.p_eigenschaften.p_stop)
            l_true = 1;
            // Skipped when the grid check set p_stop.
            for (; l_true == l_false; l_true = 0)
            {
                #region Zeilenhöhe per Hand setzen
                // None means a typed height; the dialog is preset with
                // cls_statics.p_zeilenhoehe_vorgabe.
                if (l_dgv_auto_size_rows_mode == DataGridViewAutoSizeRowsMode.None)
                {
                    l_frm_anfrage = null;
                    l_frm_anfrage = new frm_anfrage();
                    l_frm_anfrage.p_aktives_element = pc_enum.button_modus.eingabe;
                    l_frm_anfrage.p_controlbox_anzeigen = false;
                    l_frm_anfrage.p_eingabe = Convert.ToString(cls_statics.p_zeilenhoehe_vorgabe);
                    l_frm_anfrage.p_eingabe_anzeigen = true;
                    l_frm_anfrage.p_eingabe_selektieren = true;
                    l_frm_anfrage.p_enter_ist_ok = false;
                    l_frm_anfrage.p_frm_weisser_hintergrund = false;
                    l_frm_anfrage.p_icon_anzeigen = false;
                    l_frm_anfrage.p_info_button_anzeigen = false;
                    l_frm_anfrage.p_lbl_meldung_weisser_hintergrund = true;
                    l_frm_anfrage.p_meldung = "Zeilenhöhe (alle) : ";
                    l_frm_anfrage.p_position_berechnen = false;
                    l_frm_anfrage.p_std_buttons = pc_enum.button_modus.ok_abbrechen;
                    l_frm_anfrage.p_frm_titel = " Zeilenhöhe ";
                    l_frm_anfrage.p_true_type_font = true;
                    l_frm_anfrage.StartPosition = FormStartPosition.CenterParent;
                    cls_statics.p_eigenschaften.p_abbruch = false;
                    // Modal: the code waits for the dialog, and the current program function is
                    // reset to none after it closes.
                    l_frm_anfrage.ShowDialog();
                    cls_statics.p_eigenschaften.p_en_aktuelle_programm_funktion = pc_enum.programm_funktion.none;

                    // Klick Button OK / bit_anfrage
                    if (l_frm_anfrage.DialogResult != DialogResult.OK)
                    {
                        cls_statics.p_eigenschaften.p_abbruch = true;
                        // Setting l_false to 0 and breaking ends the loop with l_rueck still
                        // false, so a cancel returns false in this overload.
                        l_false = 0;
                        break;
                    }

                    // Eingabe
                    l_txt = string.Empty;
                    l_txt = l_frm_anfrage.p_eingabe;

                    // parse
                    l_int = 0;
                    l_pruef_rueck = false;
                    // A text that is not a whole number stops the method; a number such as "24"
                    // gives 24.
                    l_pruef_rueck = int.TryParse(l_txt, out l_int);
                    l_err++;
                    if (!l_pruef_rueck) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                    if (cls_statics.p_eigenschaften.p_stop) break;

                    // alle Zeilen auf die eingegebene Höhe setzen
                    l_dgv.SuspendLayout();
                    // Row sizing by the grid is turned off before writing, so the heights set
                    // below are kept.
                    l_dgv.AutoSize = false;
                    l_dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

                    l_liste_cnt_d = 0;
                    // The count is read once before the loop, since only heights change.
                    l_liste_cnt_d = l_dgv.Rows.Count;

                    for (int i = 0; i < l_liste_cnt_d; i++)
                    {
                        l_dgv_row_a = null;
                        l_dgv_row_a = l_dgv.Rows[i];
                        l_dgv_row_a.Height = l_int;
                    }
                    l_liste_cnt_d = 0;

                    if (cls_statics.p_eigenschaften.p_stop) break;

                    // Mindesthöhe der letzten Zeile
                    l_letzte_zeile = 0;
                    // Index of the last row is Count minus one: for 10 rows it is 9.
                    l_letzte_zeile = l_dgv.Rows.Count;
                    l_letzte_zeile--;
                    // The last row also gets the typed height as its minimum, so it cannot be made
                    // lower than the other rows by dragging.
                    l_dgv.Rows[l_letzte_zeile].MinimumHeight = l_int;

                    // als Rueckgabe true
                    l_rueck = true;
                    // Leaves with a true result, skipping the measuring part.
                    break;
                }
                #endregion Zeilenhöhe per Hand setzen


                #region Zeilenhöhe über AutoSizeRowsMode
                // die Höhen merken (.AutoSize = true;)
                l_dgv.SuspendLayout();
                // Turns on sizing by the grid with the given mode so that the rows take their
                // measured heights.
                l_dgv.AutoSize = true;
                l_dgv.AutoSizeRowsMode = l_dgv_auto_size_rows_mode;

                // Höhe der Zeilen lesen
                l_list = null;
                // Holds the measured heights in row order.
                l_list = new List<int>();

                l_liste_cnt_b = 0;
                l_liste_cnt_b = l_dgv.Rows.Count;

                for (int j = 0; j < l_liste_cnt_b; j++)
                {
                    l_dgv_row_b = null;
                    l_dgv_row_b = l_dgv.Rows[j];
                    // Height now holds the value the given mode produced for this row.
                    l_list.Add(l_dgv_row_b.Height);
                }
                l_liste_cnt_b = 0;

                if (cls_statics.p_eigenschaften.p_stop) break;


                // Höhen wieder einlesen
                l_dgv.AutoSize = false;
                // Sizing is turned off again before the heights are written back, so they become
                // fixed values.
                l_dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

                // Starts at -1 and is raised before use, so row i gets l_list[i].
                l_liste_cnt_a = -1;
                l_liste_cnt_c = 0;
                l_liste_cnt_c = l_dgv.Rows.Count;

                for (int i = 0; i < l_liste_cnt_c; i++)
                {
                    l_dgv_row_c = null;
                    l_dgv_row_c = l_dgv.Rows[i];
                    l_liste_cnt_a++;
                    // Writes back the measured height as a fixed value.
                    l_dgv_row_c.Height = l_list[l_liste_cnt_a];
                }
                l_liste_cnt_c = 0;

                if (cls_statics.p_eigenschaften.p_stop) break;
                #endregion Zeilenhöhe über AutoSizeRowsMode

                // wurde gemacht
                l_rueck = true;
            }
            l_true = 0;
            #endregion if(cls_statics.p_eigenschaften.p_stop)


            // layout wieder starten
            if (l_dgv != null)
            {
                // Resumes the grid's own layout, which was suspended in whichever branch ran; with
                // no grid nothing was suspended.
                l_dgv.ResumeLayout();
            }

            // freigeben des Objektes
            l_frm_anfrage = null;
            l_list = null;

            // false after a cancel or a stop, true after either finished branch.
            return l_rueck;
        }

        /// <summary>
        /// Sets row heights for one menu item. A first pass checks grid, cell and name; a second
        /// pass finds the form, maps the name to a mode, needs a search form, then either asks for
        /// a height for the two dialog items, sets the default row height for the header item, or
        /// measures and freezes the heights. It returns true whenever p_stop is not set, including
        /// after a cancel.
        /// </summary>
        private static bool pr_f_dgv_zeilenhoehe(DataGridView l_dgv, DataGridViewCell l_dgv_cell, string l_tsmi_name)
        {
            #region Startwerte
            cls_startwerte.p_v_default();
            #endregion Startwerte

            #region Variablen
            frm_suche_02 l_frm_suche_02 = null;
            frm_anfrage l_frm_anfrage = null;
            Form l_frm = null;
            DataGridViewAutoSizeRowsMode l_dgv_auto_size_rows_mode = DataGridViewAutoSizeRowsMode.None;
            DataGridViewRow l_dgv_row_a = null;
            DataGridViewRow l_dgv_row_b = null;
            DataGridViewRow l_dgv_row_c = null;
            List<int> l_list = null;
            
            string l_txt = null;
            int l_int = 0;
            int l_header_hoehe = 0;
            bool l_rueck = false;
            bool l_pruef_rueck = false;
            int l_liste_cnt = 0;
            int l_liste_cnt_a = 0;
            int l_liste_cnt_b = 0;
            int l_liste_cnt_c = 0;
            int l_liste_cnt_d = 0;
            int l_err = 0;
            #endregion Variablen


            // stop
            byte l_true = 1;
            byte l_false = 1;

            #region if(cls_statics.p_eigenschaften.p_stop) l_true = 0;
            // False until set; the final rule below turns it to true whenever no stop was set.
            l_rueck = false;

            // stop
            l_true = 1;
            while (l_true == l_false) l_true = 0; // do Schleife verlassen
            l_true = 0;

            // pruefen
            l_true = 1;
            // Validation pass with codes 1 to 3 for missing grid, missing cell and empty item
            // name.
            for (; l_true == l_false; l_true = 0)
            {
                l_err++;
                if (l_dgv == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                if (cls_statics.p_eigenschaften.p_stop) break;

                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                // l_dgv_cell erst nach Click auf ContextMenüeintrag, nur über tag
                // l_dgv_cell wird benoetigt bei diesem menü
                l_err++;
                // A missing cell is reported with every display flag off; the current-row branch
                // guards against a null cell itself.
                if (l_dgv_cell == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", l_err));
                if (cls_statics.p_eigenschaften.p_stop) break;


                // Name Menüeintrag als string
                l_err++;
                // The item name must be set because the mode mapping depends on it.
                if (string.IsNullOrEmpty(l_tsmi_name)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            l_true = 0;
            #endregion if(cls_statics.p_eigenschaften.p_stop) l_true = 0;


            // stop
            if (cls_statics.p_eigenschaften.p_stop) l_false = 0;

            #region if(cls_statics.p_eigenschaften.p_stop)
            l_true = 1;
            // Skipped when a validation step set p_stop.
            for (; l_true == l_false; l_true = 0)
            {
                l_frm = null;
                // FindForm gives null when the grid is not on a form, which stops the method.
                l_frm = l_dgv.FindForm();

                l_err++;
                if (l_frm == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                if (cls_statics.p_eigenschaften.p_stop) break;


                #region Menüeintrag DataGridViewAutoSizeRowsMode
                // Starts as None, so an unknown name also gets the height dialog.
                l_dgv_auto_size_rows_mode = DataGridViewAutoSizeRowsMode.None;

                            // Maps item names to row modes; both dialog items give None, and for
                            // example "mnu_zeilenhoehe_alle" gives AllCells.
                            if (l_tsmi_name == "mnu_zeilenhoehe_alle_dlg") l_dgv_auto_size_rows_mode = DataGridViewAutoSizeRowsMode.None;
                else        if (l_tsmi_name == "mnu_zeilenhoehe_aktuelle_dlg") l_dgv_auto_size_rows_mode = DataGridViewAutoSizeRowsMode.None;
                else        if (l_tsmi_name == "mnu_zeilenhoehe_alle") l_dgv_auto_size_rows_mode = DataGridViewAutoSizeRowsMode.AllCells;
                else        if (l_tsmi_name == "mnu_zeilenhoehe_kopf")
                    {
                        // kein Kopf im automatischen modus, dann undefiniert
                        l_dgv_auto_size_rows_mode = DataGridViewAutoSizeRowsMode.AllHeaders;
                        // For the header item the mode ends as AllCells, not AllHeaders; the mode
                        // is not None, so no dialog is shown and the header branch further down
                        // sets the heights.
                        l_header_hoehe = 0;
                        // A new row that is not in any grid has the default row height; that value
                        // is later written to every row by the header branch.
                        l_header_hoehe = new DataGridViewRow().Height;
                        l_dgv_auto_size_rows_mode = DataGridViewAutoSizeRowsMode.AllCells;
                    }
                else if (l_tsmi_name == "mnu_zeilenhoehe_alle_sichtbaren") l_dgv_auto_size_rows_mode = DataGridViewAutoSizeRowsMode.DisplayedCells;
                else if (l_tsmi_name == "mnu_zeilenhoehe_alle_ohne_kopf") l_dgv_auto_size_rows_mode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
                else if (l_tsmi_name == "mnu_zeilenhoehe_alle_sichtbaren_ohne_kopf") l_dgv_auto_size_rows_mode = DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
                #endregion Menüeintrag DataGridViewAutoSizeRowsMode


                #region l_frm_suche_02 = (frm_suche_02)l_frm;
                // Exact type test, as in the column worker; a derived form is treated as not a
                // search form.
                l_frm_suche_02 = null;
                if (l_frm.GetType() == typeof(frm_suche_02))
                {
                    l_frm_suche_02 = cls_konvertierung.p_f_objekt_als_frm_suche_02(l_frm);

                    l_err++;
                    if (l_frm_suche_02 == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                    if (cls_statics.p_eigenschaften.p_stop) break;
                }

                l_err++;
                // For a form that is not a search form the pass ends without a stop, so the method
                // returns true and no height is changed.
                if (l_frm_suche_02 == null) break;
                #endregion l_frm_suche_02 = (frm_suche_02)l_frm;


                #region Zeilenhöhe gleich cls_statics.p_zeilenhoehe_vorgabe, per Hand setzen
                // statt SuspendLayout und ResumeLayout auch SuspendDrawing und ResumeDrawing
                l_frm_suche_02.p_v_dgv_suspend_layout();

                // Dialog path for the two dialog items and for unknown names.
                if (l_dgv_auto_size_rows_mode == DataGridViewAutoSizeRowsMode.None)
                {
                    l_frm_anfrage = null;
                    l_frm_anfrage = new frm_anfrage();
                    l_frm_anfrage.p_aktives_element = pc_enum.button_modus.eingabe;
                    l_frm_anfrage.p_controlbox_anzeigen = false;
                    l_frm_anfrage.p_eingabe = Convert.ToString(cls_statics.p_zeilenhoehe_vorgabe);
                    l_frm_anfrage.p_eingabe_anzeigen = true;
                    l_frm_anfrage.p_eingabe_selektieren = true;
                    l_frm_anfrage.p_enter_ist_ok = false;
                    l_frm_anfrage.p_frm_weisser_hintergrund = false;
                    l_frm_anfrage.p_icon_anzeigen = false;
                    l_frm_anfrage.p_info_button_anzeigen = false;
                    l_frm_anfrage.p_lbl_meldung_weisser_hintergrund = true;
                    l_frm_anfrage.p_meldung = "Zeilenhöhe (alle) : ";
                    l_frm_anfrage.p_position_berechnen = false;
                    l_frm_anfrage.p_std_buttons = pc_enum.button_modus.ok_abbrechen;
                    l_frm_anfrage.p_frm_titel = " Zeilenhöhe ";
                    l_frm_anfrage.p_true_type_font = true;
                    l_frm_anfrage.StartPosition = FormStartPosition.CenterParent;
                    cls_statics.p_eigenschaften.p_abbruch = false;
                    // Modal: the code waits for the dialog, and the current program function is
                    // reset to none after it closes.
                    l_frm_anfrage.ShowDialog();
                    cls_statics.p_eigenschaften.p_en_aktuelle_programm_funktion = pc_enum.programm_funktion.none;

                    // Klick Button OK / bit_anfrage
                    if (l_frm_anfrage.DialogResult != DialogResult.OK)
                    {
                        cls_statics.p_eigenschaften.p_abbruch = true;
                        // A cancel ends the pass with no stop, so the final rule makes the result
                        // true.
                        l_true = 0;
                        break;
                    }

                    // Eingabe
                    l_txt = string.Empty;
                    l_txt = l_frm_anfrage.p_eingabe;

                    // parse
                    l_int = 0;
                    l_pruef_rueck = false;
                    // A whole number is needed; "24" gives 24, while "abc" stops the method.
                    l_pruef_rueck = int.TryParse(l_txt, out l_int);
                    l_err++;
                    if (!l_pruef_rueck) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_err));
                    if (cls_statics.p_eigenschaften.p_stop) break;


                    #region Zeilenhöhe
                    // Zeilenhöhe
                        if (l_tsmi_name == "mnu_zeilenhoehe_alle_dlg")
                        {
                            // Sizing by the grid is turned off so the typed heights are kept.
                            l_dgv.AutoSize = false;
                            l_dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

                            l_liste_cnt_d = 0;
                            // The row count is read once before the loop.
                            l_liste_cnt_d = l_dgv.Rows.Count;

                            for (int i = 0; i < l_liste_cnt_d; i++)
                            {
                                l_dgv_row_a = null;
                                l_dgv_row_a = l_dgv.Rows[i];
                                // Every row gets the typed height; unlike the other overload the
                                // last row's minimum is not changed.
                                l_dgv_row_a.Height = l_int;
                            }
                            l_liste_cnt_d = 0;

                            l_err++;
                            if (cls_statics.p_eigenschaften.p_stop) break;


                            // als Rueckgabe true
                            l_rueck = true;
                            // Leaves with a true result.
                            break;
                        }

                        // Only the clicked row changes: a click in row 4 gives RowIndex 4, so
                        // Rows[4] gets the typed height.
                        if (l_tsmi_name == "mnu_zeilenhoehe_aktuelle_dlg")
                        {
                            // Guard against the case where the missing cell did not stop in the
                            // validation pass.
                            if (l_dgv_cell == null) break;

                            l_liste_cnt_a = 0;
                            l_liste_cnt_a = l_dgv_cell.RowIndex;

                            l_dgv_row_a = null;
                            l_dgv_row_a = l_dgv.Rows[l_liste_cnt_a];
                            l_dgv_row_a.Height = l_int;

                            // als Rueckgabe true
                            l_rueck = true;
                            // Leaves with a true result after changing one row.
                            break;
                        }
                    #endregion Zeilenhöhe
                }
                #endregion Zeilenhöhe gleich cls_statics.p_zeilenhoehe_vorgabe, per Hand setzen


                #region Kopfzeile
                // Kopfzeile
                if (l_tsmi_name == "mnu_zeilenhoehe_kopf")
                {
                    // Header branch: every row is set to the default height read earlier, with
                    // sizing by the grid turned off so the values are kept.
                    l_dgv.AutoSize = false;
                    l_dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

                    l_liste_cnt_d = 0;
                    l_liste_cnt_d = l_dgv.Rows.Count;

                    for (int i = 0; i < l_liste_cnt_d; i++)
                    {
                        l_dgv_row_a = null;
                        l_dgv_row_a = l_dgv.Rows[i];
                        l_dgv_row_a.Height = l_header_hoehe;
                    }
                    l_liste_cnt_d = 0;

                    l_err++;
                    // The header branch continues to the true result at the end of the pass.
                    if (cls_statics.p_eigenschaften.p_stop) break;
                }
                #endregion Kopfzeile

                #region Zeilenhöhe
                else
                {
                    // die Höhen merken (.AutoSize = true;)
                    l_dgv.AutoSize = true;
                    // Turns on sizing by the grid with the mapped mode; an unknown name reaches
                    // here with None and the typed height left unused.
                    l_dgv.AutoSizeRowsMode = l_dgv_auto_size_rows_mode;


                    // Höhe der Zeilen lesen
                    l_list = null;
                    // Holds the measured heights in row order for writing back.
                    l_list = new List<int>();

                    l_liste_cnt_b = 0;
                    l_liste_cnt_b = l_dgv.Rows.Count;

                    for (int j = 0; j < l_liste_cnt_b; j++)
                    {
                        l_dgv_row_b = null;
                        l_dgv_row_b = l_dgv.Rows[j];
                        l_list.Add(l_dgv_row_b.Height);
                    }
                    l_liste_cnt_b = 0;

                    l_err++;
                    if (cls_statics.p_eigenschaften.p_stop) break;


                    // Höhen wieder einlesen
                    l_dgv.AutoSize = false;
                    // Sizing off before the write-back so the measured heights become fixed.
                    l_dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

                    // Starts at -1 and is raised before use, so row i gets l_list[i].
                    l_liste_cnt_a = -1;
                    l_liste_cnt_c = 0;
                    l_liste_cnt_c = l_dgv.Rows.Count;

                    for (int i = 0; i < l_liste_cnt_c; i++)
                    {
                        l_dgv_row_c = null;
                        l_dgv_row_c = l_dgv.Rows[i];
                        l_liste_cnt_a++;
                        // Writes back the measured height for this row.
                        l_dgv_row_c.Height = l_list[l_liste_cnt_a];
                    }
                    l_liste_cnt_c = 0;

                    l_err++;
                    if (cls_statics.p_eigenschaften.p_stop) break;
                }
                #endregion Zeilenhöhe

                // wurde gemacht
                l_rueck = true;
            }
            l_true = 0;
            #endregion if(cls_statics.p_eigenschaften.p_stop)

            // return: a cancelled dialog is no error (as for the column widths)
            if (!cls_statics.p_eigenschaften.p_stop) l_rueck = true;


            // layout wieder starten
            if (l_frm_suche_02 != null)
            {
                // Resumed for every path that found a search form, including the breaks after the
                // suspend call.
                l_frm_suche_02.p_v_dgv_resume_layout(true);
                Application.DoEvents();
            }

            // freigeben des Objektes
            l_frm_anfrage = null;
            l_frm_suche_02 = null;
            l_frm = null;
            l_list = null;
            l_dgv_row_a = null;
            l_dgv_row_b = null;
            l_dgv_row_c = null;
            l_txt = null;

            // true whenever no stop was set.
            return l_rueck;
        }
        #endregion Zeilenhöhe einstellen (über Dialog, Invoke/Form)


        #region ML e-Rechnung erstellen
        /// <summary>
        /// Starts the window for creating an invoice on its own task.
        /// </summary>
        internal static void p_v_ml_e_rechnung_erstellen()
        {
            #region Variablen
            cls_thread_frm_rechnung_erstellen l_task_a = null;
            cls_thread_frm_rechnung_erstellen_02 l_task_b = null;
            cls_thread_frm_rechnung_erstellen_03 l_task_c = null;
            #endregion Variablen

            l_task_a = null;
            // Three task objects are created, one for each creation window class.
            l_task_a = new cls_thread_frm_rechnung_erstellen();

            l_task_b = null;
            l_task_b = new cls_thread_frm_rechnung_erstellen_02();

            l_task_c = null;
            l_task_c = new cls_thread_frm_rechnung_erstellen_03();

            // p_v_task_start is called only on the third task object, with null as its argument.
            l_task_c.p_v_task_start(null);
        }
        #endregion ML e-Rechnung erstellen


        #region ML e-Rechnung erstellen von
        /// <summary>
        /// Menu handler that creates an invoice from the main form found in the item's tag; with no
        /// such form it returns silently.
        /// </summary>
        internal static void p_v_ml_e_rechnung_erstellen_von(object sender)
        {
            frm_bedienung l_frm_bedienung = null;
            l_frm_bedienung = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_bedienung(sender);

            if (l_frm_bedienung == null) return;

            // The return value of the creation call is not checked here.
            cls_rechnung_erstellen.p_f_rechnung_erstellen_von(l_frm_bedienung);
        }
        #endregion ML e-Rechnung erstellen von


        #region CmsRechnung02
        /// <summary>
        /// Print preview from the invoice context menu; the invoice form comes from the clicked
        /// item's tag, and a missing form ends the call without a message.
        /// </summary>
        internal static void p_v_druck_vorschau(object sender)
        {
            frm_rechnung_02 l_frm_rechnung_02 = null;
            l_frm_rechnung_02 = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(sender);

            if (l_frm_rechnung_02 == null) return;

            // Unlike the other invoice handlers, this one passes the sender on to the form.
            l_frm_rechnung_02.p_v_druck_vorschau(sender);
        }

        /// <summary>
        /// Prints the invoice form found in the tag on the Windows default printer.
        /// </summary>
        internal static void p_v_drucken_windows_standard_drucker(object sender)
        {
            frm_rechnung_02 l_frm_rechnung_02 = null;
            l_frm_rechnung_02 = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(sender);

            if (l_frm_rechnung_02 == null) return;

            // Forwarded without arguments; the form chooses the printer.
            l_frm_rechnung_02.p_v_drucken_windows_standard_drucker();
        }

        /// <summary>
        /// Prints on the printer set as default in the program's own options, the ones p_v_optionen
        /// opens in printer mode.
        /// </summary>
        internal static void p_v_drucken_er_viewer_standard_drucker(object sender)
        {
            frm_rechnung_02 l_frm_rechnung_02 = null;
            l_frm_rechnung_02 = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(sender);

            if (l_frm_rechnung_02 == null) return;

            l_frm_rechnung_02.p_v_drucken_er_viewer_standard_drucker();
        }

        /// <summary>
        /// Printing with a printer choice; the form shows the selection.
        /// </summary>
        internal static void p_v_drucken_auswahl(object sender)
        {
            frm_rechnung_02 l_frm_rechnung_02 = null;
            l_frm_rechnung_02 = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(sender);

            if (l_frm_rechnung_02 == null) return;

            l_frm_rechnung_02.p_v_drucken_auswahl();
        }

        /// <summary>
        /// Creates a PDF through the invoice form found in the tag.
        /// </summary>
        internal static void p_v_pdf_erstellen(object sender)
        {
            frm_rechnung_02 l_frm_rechnung_02 = null;
            l_frm_rechnung_02 = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(sender);

            if (l_frm_rechnung_02 == null) return;

            l_frm_rechnung_02.p_v_pdf_erstellen();
        }

        /// <summary>
        /// Saves a PDF under a chosen name through the invoice form.
        /// </summary>
        internal static void p_v_pdf_speichern_unter(object sender)
        {
            frm_rechnung_02 l_frm_rechnung_02 = null;
            l_frm_rechnung_02 = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(sender);

            if (l_frm_rechnung_02 == null) return;

            l_frm_rechnung_02.p_v_pdf_speichern_unter();
        }

        /// <summary>
        /// Creates a CSV export through the invoice form found in the tag.
        /// </summary>
        internal static void p_v_csv_erstellen(object sender)
        {
            frm_rechnung_02 l_frm_rechnung_02 = null;
            l_frm_rechnung_02 = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(sender);

            if (l_frm_rechnung_02 == null) return;

            l_frm_rechnung_02.p_v_csv_erstellen();
        }

        /// <summary>
        /// Saves a CSV export under a chosen name through the invoice form.
        /// </summary>
        internal static void p_v_csv_speichern_unter(object sender)
        {
            frm_rechnung_02 l_frm_rechnung_02 = null;
            l_frm_rechnung_02 = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(sender);

            if (l_frm_rechnung_02 == null) return;

            l_frm_rechnung_02.p_v_csv_speichern_unter();
        }


        /// <summary>
        /// Archives the invoice through its form; a missing form ends the call without a message.
        /// </summary>
        internal static void p_v_archivieren(object sender)
        {
            frm_rechnung_02 l_frm_rechnung_02 = null;
            l_frm_rechnung_02 = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(sender);

            if (l_frm_rechnung_02 == null) return;

            l_frm_rechnung_02.p_v_archivieren();
        }

        /// <summary>
        /// Overload for the context menu: the sender is resolved to the invoice form and passed to
        /// the overload above.
        /// </summary>
        internal static void p_v_enthaltene_dateien_anzeigen(object sender)
        {
            frm_rechnung_02 l_frm_rechnung_02 = null;
            l_frm_rechnung_02 = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(sender);

            if (l_frm_rechnung_02 == null) return;

            // The argument has the static type frm_rechnung_02, so the compiler picks the more
            // specific overload and this call does not recurse.
            p_v_enthaltene_dateien_anzeigen(l_frm_rechnung_02);
        }

        /// <summary>
        /// Closes the invoice form found in the tag through the form's own close method.
        /// </summary>
        internal static void p_v_schliessen(object sender)
        {
            frm_rechnung_02 l_frm_rechnung_02 = null;
            l_frm_rechnung_02 = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(sender);

            if (l_frm_rechnung_02 == null) return;

            l_frm_rechnung_02.p_v_schliessen();
        }
        #endregion CmsRechnung02


        #region CmsSuche_02
        /// <summary>
        /// Opens the invoice selected in the search form found in the item's tag; a missing form
        /// ends the call.
        /// </summary>
        internal static void p_v_frm_suche_02_datei_oeffnen(object sender)
        {
            frm_suche_02 l_frm_suche_02 = null;
            l_frm_suche_02 = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_suche_02(sender);

            if (l_frm_suche_02 == null) return;

            l_frm_suche_02.p_v_rechnung_oeffnen();
        }

        /// <summary>
        /// Saves the invoice selected in the search form under a chosen name.
        /// </summary>
        internal static void p_v_frm_suche_02_datei_speichern_unter(object sender)
        {
            frm_suche_02 l_frm_suche_02 = null;
            l_frm_suche_02 = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_suche_02(sender);

            if (l_frm_suche_02 == null) return;

            l_frm_suche_02.p_v_rechnung_speichern_unter();
        }

        /// <summary>
        /// Closes the search form found in the tag through its own close method.
        /// </summary>
        internal static void p_v_frm_suche_02_datei_beenden(object sender)
        {
            frm_suche_02 l_frm_suche_02 = null;
            l_frm_suche_02 = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_suche_02(sender);

            if (l_frm_suche_02 == null) return;

            l_frm_suche_02.p_v_frm_schliessen();
        }
        #endregion CmsSuche_02


        #region CmsSuche_03
        /// <summary>
        /// Closes the invoice creation form found in the tag.
        /// </summary>
        internal static void p_v_frm_rechnung_erstellen_datei_beenden(object sender)
        {
            frm_rechnung_erstellen_03 l_frm_rechnung_erstellen_03 = null;
            l_frm_rechnung_erstellen_03 = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_erstellen_03(sender);

            if (l_frm_rechnung_erstellen_03 == null) return;

            l_frm_rechnung_erstellen_03.p_v_frm_schliessen();
        }

        /// <summary>
        /// Saves through the creation code, which gets the whole creation form and reads the
        /// entered data from it.
        /// </summary>
        internal static void p_v_frm_rechnung_erstellen_speichern_unter(object sender)
        {
            frm_rechnung_erstellen_03 l_frm_rechnung_erstellen_03 = null;
            l_frm_rechnung_erstellen_03 = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_rechnung_erstellen_03(sender);

            if (l_frm_rechnung_erstellen_03 == null) return;

            // The result of the creation call is not checked here.
            cls_rechnung_erstellen.p_f_rechnung_erstellen(l_frm_rechnung_erstellen_03);
        }
        #endregion CmsSuche_03
    }
}
