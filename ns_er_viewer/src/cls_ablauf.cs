/*
 * Runs the whole program life cycle in one static call: it builds the shared property object in
 * cls_statics, runs a fixed chain of startup steps, shows the main control form modally, and on
 * the way out rewrites the two ini files and writes the message logs. Each phase sits in a for
 * loop that runs at most once, so a step can leave its phase with break; the byte counters
 * compared with by_case decide whether a phase runs at all. A failing step reports through
 * cls_stop.p_f_err with a running step number and stores the result in p_stop, which the check
 * after it reads, and most failing steps also append German text to s_err. After both phases,
 * visible message boxes are closed, the collected errors are shown in one warning and the log
 * lists are written, except in the Lite build. The returned flag is true only when the shutdown
 * phase ran to its end or was skipped because saving the ini files is switched off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Diagnostics;

namespace ns_er_viewer
{
    /// <summary>
    /// Holds only the static start method; it keeps no state of its own, and everything the steps
    /// share lives in cls_statics.p_eigenschaften or in the method's locals.
    /// </summary>
    internal class cls_ablauf
    {
        /// <summary>
        /// Takes the command-line arguments, which are used only by the options step and the length
        /// test after it. Apart from the early return false on a Lite marker mismatch, which skips
        /// the message-box closing, the warning and the log writing at the end, every path that
        /// does not throw reaches those final steps.
        /// </summary>
        internal static bool p_f_app_start(string[] l_args)
        {
            // ***
            string s_meldung = string.Empty;

            // Holds the product version while it is cut down to its last dotted part minus two
            // leading characters, the text that becomes p_tag_des_jahres.
            string s_version;
            DateTime dt_jahresbeginn = new DateTime();

            // Backup file name of the ini file being rewritten in the shutdown phase; it is
            // computed again for the sheet settings file, so each delete of s_datei removes the
            // backup made just before it.
            string s_datei = string.Empty;
            // Text returned by the required-file check; empty means every listed file was found.
            string s_fehlende_dateien = string.Empty;

            // -------------------

            bool erg = false;

            // Return value; it becomes true only when the shutdown phase runs to its end or is
            // skipped because saving the ini files is switched off.
            bool b_ergebnis = false;

            // Collects the German error texts of both phases; steps only append to it, and a
            // non-empty value at the end triggers one combined warning.
            string s_err = string.Empty;

            // Counter handed to cls_try.p_f_err when showing the main form throws; it is raised
            // once just before ShowDialog, so it is 1 when that call fails.
            int i_try_error_exit_application = 0;

            // Count returned by the running-instance check, compared against
            // p_laufende_programm_instanz.
            int i_err_anz = 0;

            // Step number passed to cls_stop.p_f_err. It is raised once per step whether the step
            // fails or not, so a step's number follows from its position: the standard defaults
            // get 1, the user defaults 2, the program infos 3 and so on. The license step and the
            // database step raise it only when they run, so every later number shifts by one for
            // each of them that ran.
            int i_err_nr_init = 0;

            // by_case is the gate for the three phase loops: 1 lets a loop run, 0 keeps every
            // later loop from starting. by_case_2, by_case_3 and by_case_4 are each set to 1
            // before their loop, so the condition counter == by_case holds once and the increment
            // to 2 ends the loop. Example: by_case 1 and by_case_3 1 run the startup body, then
            // by_case_3 becomes 2 and 2 != 1 exits. The loops let break leave a phase from any
            // step.
            byte by_case = 0;
            byte by_case_2 = 0;
            byte by_case_3 = 0;
            byte by_case_4 = 0;

            by_case = 1;
            by_case_2 = 1;

            // Runs exactly once because by_case_2 and by_case are both 1; it has no break inside
            // and only groups the first setup.
            for (; by_case_2 == by_case; by_case_2 += 1)
            {
                // Standard Werte setzen bevor die Intialisierung startet

                cls_statics.p_eigenschaften = null;
                // The new object replaces any earlier one in cls_statics, and every later step
                // reads and writes this one instance through cls_statics.p_eigenschaften, so
                // nothing that relies on those properties may run before this line.
                cls_statics.p_eigenschaften = new cls_eigenschaften();
                // Minimal Werte setzen
                //  damit bei Fehlern auch das log etc. geschrieben werden kann
                cls_startwerte.p_v_minimal();
            }

            by_case_2 = 0;

            // ---------------
            // Eigenschaftsfehler oder Fehler der Mindestwerte
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                // When the minimal setup has already set p_stop, by_case 0 makes both the startup
                // loop and the shutdown loop skip, and the method goes straight to closing message
                // boxes, showing s_err and writing the logs.
                by_case = 0;
            }

            by_case_3 = 1;

            // Startup phase: a single pass whose steps follow one pattern and leave by break as
            // soon as p_stop is true; reaching the end of the body means the main form was shown
            // and closed.
            for (; by_case_3 == by_case; by_case_3 += 1)
            {
                {
                    // ------------------------
                    // Wert in das Eigenschaftsobjekt schreiben
                    cls_statics.p_eigenschaften.p_assembly = null;
                    // The assembly is stored first because the Lite check below reads its Location
                    // to get the file version information.
                    cls_statics.p_eigenschaften.p_assembly = Assembly.GetExecutingAssembly();

                    // ------------------------
                    // Wert in das Eigenschaftsobjekt schreiben
                    cls_statics.p_eigenschaften.p_process = null;
                    cls_statics.p_eigenschaften.p_process = Process.GetCurrentProcess();

                    // ------------------
                }

                // ---------------------------
                // Start der Programm Initialisierung        
                {
                    // The steps below follow this pattern: clear erg, run one setup call, append a
                    // German line to s_err on failure, raise i_err_nr_init, on failure store the
                    // result of cls_stop.p_f_err in p_stop, then break if p_stop is true. The
                    // break also fires when the called method itself set p_stop, even if it
                    // returned true. This first step sets the standard defaults on the shared
                    // property object.
                    erg = false;
                    erg = cls_statics.p_eigenschaften.p_f_default_werte();
                    if (erg == false)
                    {
                        s_err += @"Beim Initialisieren des Programms ist ein Fehler aufgetreten : " + Environment.NewLine +
                            @"- Standard Parameter setzen" + Environment.NewLine;
                    }

                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }

                // ---------------------------
                // Start der Programm Initialisierung        
                {
                    erg = false;
                    // Step 2 sets the user defaults; it runs only when p_stop is still false after
                    // the standard defaults.
                    erg = cls_statics.p_eigenschaften.p_f_default_werte_eigene();
                    if (erg == false)
                    {
                        s_err += @"Beim Initialisieren des Programms ist ein Fehler aufgetreten : " + Environment.NewLine +
                            @"- Anwender Parameter setzen" + Environment.NewLine;
                    }

                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }

                // -----------------
                // setzen der Variablen für das laufende Datum

                cls_statics.p_eigenschaften.p_tag_des_jahres = 0;
                // DayOfYear is written first and then replaced by the number derived from the
                // product version a few lines below, so the version value wins.
                cls_statics.p_eigenschaften.p_tag_des_jahres = DateTime.Now.DayOfYear;

                s_version = string.Empty;
                s_version = Application.ProductVersion;
                // Trace: if the part after the last dot is 24123, LastIndexOf finds that dot, the
                // first Substring leaves 24123 and the second drops two characters, leaving 123.
                // That last part must have at least two characters, or Substring(2) throws
                // ArgumentOutOfRangeException, which nothing in this method catches.
                s_version = s_version.Substring(s_version.LastIndexOf(".") + 1);
                s_version = s_version.Substring(2);

                cls_statics.p_eigenschaften.p_tag_des_jahres = 0;
                // TryParse writes 0 when the text is not a whole number, so the day becomes 0
                // rather than keeping the DayOfYear value.
                Int32.TryParse(s_version, out cls_statics.p_eigenschaften.p_tag_des_jahres);

                // das Programmdatum ergibt sich aus dem 01.01. des laufenden Jahres + p_tag_des_jahres - 1
                dt_jahresbeginn = new DateTime();
                pc_txt.aktuelles_programm_datum = String.Empty;

                // Example: 123 gives the 123rd day of the current year, 1 gives the first day
                // itself, and 0 steps back to the last day of the year before. A value so large
                // that AddDays leaves the DateTime range throws; the empty catch then leaves
                // aktuelles_programm_datum as the empty string set above.
                try
                {
                    dt_jahresbeginn = new DateTime(DateTime.Now.Year, 1, 1);
                    dt_jahresbeginn = dt_jahresbeginn.AddDays((cls_statics.p_eigenschaften).p_tag_des_jahres - 1);

                    // ToShortDateString formats with the current culture, so the text differs
                    // between machines with different regional settings.
                    pc_txt.aktuelles_programm_datum = dt_jahresbeginn.ToShortDateString();
                }
                catch
                {
                }

                // -----------------

                // lizenzversion wird nachher belegt
                (cls_statics.p_eigenschaften).p_en_lizenzversion = pc_enum.lizenz_version.none;

                (cls_statics.p_eigenschaften).p_lite = true;

                s_meldung = string.Empty;
                // ProductName comes from the assembly information of the program's own file (under
                // Mono the process module is the runtime). It must agree with p_lite: a Lite build
                // must contain "Lite", and a full build must not.
                s_meldung = FileVersionInfo.GetVersionInfo((cls_statics.p_eigenschaften).p_assembly.Location).ProductName;

                if ((cls_statics.p_eigenschaften).p_lite == true)
                {
                    // A mismatch ends the method with false at once, after the error box; the
                    // message-box cleanup, the s_err warning and the log writing at the end do not
                    // run on this path.
                    if (s_meldung.Contains("Lite") == false)
                    {
                        cls_msgbox.p_f_std_msgbox_error_ok("'Lite' Version bitte in den Assembylinformationen kennzeichnen.", false);
                        return false;
                    }

                    #region LITE-CODE

                    (cls_statics.p_eigenschaften).p_lite = true;
                    // Lite turns the license check off, so the license step further down is
                    // skipped, and allows one running instance, the limit the instance step
                    // compares against.
                    cls_statics.p_eigenschaften.p_lizenz_pruefung = false;
                    (cls_statics.p_eigenschaften).p_laufende_programm_instanz = 1;

                    // The module choice and the per-module flags below steer later steps: with
                    // archiving off, the database step before the main form is skipped.
                    cls_statics.p_eigenschaften.p_en_module = pc_enum.module.Basis_Drucken_Archivieren;

                    (cls_statics.p_eigenschaften).p_en_lizenztyp = pc_enum.lizenztypen.Lite;
                    (cls_statics.p_eigenschaften).p_en_lizenzversion = pc_enum.lizenz_version.v01;

                    // Basismodul ist in der lite immer aktiv
                    (cls_statics.p_eigenschaften).p_modul_ist_aktiv_basis = true;
                    (cls_statics.p_eigenschaften).p_modul_ist_aktiv_analyse = false;
                    (cls_statics.p_eigenschaften).p_modul_ist_aktiv_drucken = true;
                    (cls_statics.p_eigenschaften).p_modul_ist_aktiv_dokument_speichern = false;
                    (cls_statics.p_eigenschaften).p_modul_ist_aktiv_archivieren = false;
                    (cls_statics.p_eigenschaften).p_modul_ist_aktiv_rechnung_neu = false;
                    (cls_statics.p_eigenschaften).p_modul_ist_aktiv_rechnung_neu_von = false;

                    #endregion LITE-CODE

                }
                else
                {
                    // In a full build the marker must be absent; its presence ends the method with
                    // false on the same early path as the Lite mismatch.
                    if (s_meldung.Contains("Lite") == true)
                    {
                        cls_msgbox.p_f_std_msgbox_error_ok("'Lite' Version bitte aus den Assembylinformationen entfernen.", false);
                        return false;
                    }

                    #region Programm-Code
                    (cls_statics.p_eigenschaften).p_lite = false;
                    // A full build turns the license check on and sets the allowed instance count
                    // to 0; the instance step compares against whatever
                    // p_laufende_programm_instanz holds at that time, and the license step runs
                    // before that comparison.
                    cls_statics.p_eigenschaften.p_lizenz_pruefung = true;

                    // 1 ist der Wert einer lite Version
                    (cls_statics.p_eigenschaften).p_laufende_programm_instanz = 0;

                    (cls_statics.p_eigenschaften).p_en_lizenztyp = pc_enum.lizenztypen.none;
                    (cls_statics.p_eigenschaften).p_en_lizenzversion = pc_enum.lizenz_version.v01;
                    #endregion

                }

                // -------------

                (cls_statics.p_eigenschaften).p_ini_debug_mode = false;
                // ---------------
                // only at debug

                if ((cls_statics.p_eigenschaften).p_ini_debug_mode == true)
                {
                    (cls_statics.p_eigenschaften).p_ini_admin_mode = true;

                    // The four modes are first set to individuell and then to alle, so alle is
                    // what remains when this block runs.
                    cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen = pc_enum.try_stop_modus.individuell;
                    cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben = pc_enum.try_stop_modus.individuell;
                    cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen = pc_enum.try_stop_modus.individuell;
                    cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben = pc_enum.try_stop_modus.individuell;

                    cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen = pc_enum.try_stop_modus.alle;
                    cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben = pc_enum.try_stop_modus.alle;
                    cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen = pc_enum.try_stop_modus.alle;
                    cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben = pc_enum.try_stop_modus.alle;
                    (cls_statics.p_eigenschaften).p_startwerte_log_schreiben = true;

                    (cls_statics.p_eigenschaften).p_ini_error_meldungen_einzeln = true;
                }

                // --------

                {
                    // die Werte die von den Assembly Informationen kommen
                    erg = false;
                    // Step 3 builds the program information from the assembly data.
                    erg = cls_info.p_f_programm_infos_erstellen();
                    if (erg == false)
                    {
                        s_err += @"Beim Initialisieren des Programms ist ein Fehler aufgetreten : " + Environment.NewLine +
                            @"- Programm Informationen erstellen" + Environment.NewLine;
                    }

                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }

                }

                // ---------------------------
                // Start der Programm Initialisierung        
                {
                    erg = false;

                    // Step 4 builds the file names.
                    erg = cls_dateinamen.p_f_dateinamen_erstellen();
                    if (erg == false)
                    {
                        s_err += @"Beim Initialisieren des Programms ist ein Fehler aufgetreten : " + Environment.NewLine +
                            @"- Dateinamen erstellen" + Environment.NewLine;
                    }

                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }

                // ---------------------------
                // Start der Programm Initialisierung        
                {
                    erg = false;
                    // Step 5 builds the standard lists and step 6 below the user lists, in that
                    // order.
                    erg = cls_listen.p_f_listen_erstellen();
                    if (erg == false)
                    {
                        s_err += @"Beim Initialisieren des Programms ist ein Fehler aufgetreten : " + Environment.NewLine +
                            @"- Standard Listen erstellen" + Environment.NewLine;
                    }

                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }

                // ---------------------------
                // Start der Programm Initialisierung        
                {
                    erg = false;
                    erg = cls_listen.p_f_listen_erstellen_v2();
                    if (erg == false)
                    {
                        s_err += @"Beim Initialisieren des Programms ist ein Fehler aufgetreten : " + Environment.NewLine +
                            @"- Anwender Listen erstellen" + Environment.NewLine;
                    }

                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }

                // ---------------------------
                // Start der Programm Initialisierung        
                {
                    s_fehlende_dateien = string.Empty;
                    // Step 7 checks p_liste_erforderliche_programm_dateien against
                    // p_programm_ordner as they stand after the preceding steps. Failure here is a
                    // non-empty returned text, which goes into s_err after a heading and two line
                    // breaks.
                    s_fehlende_dateien = cls_allgemeine.p_f_liste_dateien_checken(cls_statics.p_eigenschaften.p_programm_ordner,
                        cls_statics.p_eigenschaften.p_liste_erforderliche_programm_dateien);
                    if (string.IsNullOrEmpty(s_fehlende_dateien) == false)
                    {
                        s_err += "Diese Dateien wurden nicht gefunden : ";
                        s_err += Environment.NewLine;
                        s_err += Environment.NewLine;
                        s_err += s_fehlende_dateien;
                    }

                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (string.IsNullOrEmpty(s_fehlende_dateien) == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }

                // ---------------------------
                // Start der Programm Initialisierung        
                {
                    erg = false;
                    // Step 8 only tests that p_ini_datei is set, because the check, the parsing
                    // and the shutdown rewrite all use that path.
                    if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_datei) == true)
                    {
                        s_err += @"Beim Initialisieren des Programms ist ein Fehler aufgetreten : " + Environment.NewLine +
                            @"- Dateiliste prüfen" + Environment.NewLine;
                    }
                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_datei) == true)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }

                // ---------------------------
                // Start der Programm Initialisierung        
                {
                    // Prüfung der ini-Datei
                    s_meldung = string.Empty;
                    // Step 9 checks the program ini file against p_dic_ini_parameter with the
                    // third argument true, using the dictionary present before step 12 rebuilds
                    // it. Any returned text counts as failure and is appended to s_err unchanged.
                    s_meldung = cls_ini.p_f_ini_check(cls_statics.p_eigenschaften.p_ini_datei,
                        cls_statics.p_eigenschaften.p_dic_ini_parameter, true);
                    if (string.IsNullOrEmpty(s_meldung) == false)
                    {
                        s_err += s_meldung;
                    }
                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (string.IsNullOrEmpty(s_meldung) == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }

                // ---------------------------
                // Start der Programm Initialisierung        
                {
                    // alle Parameter aus der Datei einlesen
                    cls_statics.p_eigenschaften.p_ini_file = null;
                    // Step 10 parses the whole file into p_ini_file; the property is cleared first
                    // so that a null value can only come from this call, and null is the failure
                    // signal.
                    cls_statics.p_eigenschaften.p_ini_file = cls_ini.p_f_ini_auswerten_v4(cls_statics.p_eigenschaften.p_ini_datei);
                    if (cls_statics.p_eigenschaften.p_ini_file == null)
                    {
                        s_err += @"Beim Initialisieren des Programms ist ein Fehler aufgetreten : " + Environment.NewLine +
                            @"- Programm Parameter einlesen" + Environment.NewLine;
                    }

                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (cls_statics.p_eigenschaften.p_ini_file == null)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }


                // ---------------------------
                // Start der Programm Initialisierung        
                {
                    erg = false;
                    // Prüfung, ob die Inhalte zulässig oder nicht leer sind
                    erg = cls_ini.p_f_ini_werte_pruefen();
                    if (erg == false)
                    {
                        s_err += @"Beim Initialisieren des Programms ist ein Fehler aufgetreten : " + Environment.NewLine +
                            @"- Programm Parameter prüfen" + Environment.NewLine;
                    }

                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }

                // ---------------------------
                // Start der Programm Initialisierung        
                {
                    cls_statics.p_eigenschaften.p_dic_ini_parameter = null;
                    // Step 12 rebuilds p_dic_ini_parameter, the dictionary the shutdown phase
                    // passes when it recreates the program ini file. A null result is reported
                    // through p_f_err only, without a line in s_err, so the final warning does not
                    // name this step.
                    cls_statics.p_eigenschaften.p_dic_ini_parameter = cls_listen.p_f_dic_ini_parameter_erstellen_v2();
                    
                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (cls_statics.p_eigenschaften.p_dic_ini_parameter == null)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }

                // ---------------------------
                // Start der Programm Initialisierung        
                {

                    erg = false;
                    // Step 13 requires the sheet settings file name; the s_err line it adds reads
                    // "Programm Parameter anwenden".
                    if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei) == true)
                    {
                        s_err += @"Beim Initialisieren des Programms ist ein Fehler aufgetreten : " + Environment.NewLine +
                            @"- Programm Parameter anwenden" + Environment.NewLine;
                    }

                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei) == true)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }

                // ---------------------------
                // Start der Programm Initialisierung        
                {
                    // Prüfung der ini-Datei der Blatteinstellungen
                    s_meldung = string.Empty;
                    // Step 14 checks the sheet settings file against
                    // p_dic_ini_blatt_einstellungen_parameter, again with true, before step 16
                    // rebuilds that dictionary.
                    s_meldung = cls_ini.p_f_ini_check(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei,
                        cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter, true);
                    if (string.IsNullOrEmpty(s_meldung) == false)
                    {
                        s_err += s_meldung;
                    }
                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (string.IsNullOrEmpty(s_meldung) == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }

                // ---------------------------
                // Start der Programm Initialisierung        
                {
                    erg = false;
                    // alle Blatteinstellungen aus der Datei einlesen
                    erg = cls_blatt_einstellungen.p_f_blatt_einstellungen_ini_auswerten(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei);
                    if (erg == false)
                    {
                        s_err += @"Beim Initialisieren des Programms ist ein Fehler aufgetreten : " + Environment.NewLine +
                            @"- Blatteinstellungen einlesen" + Environment.NewLine;
                    }
                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }

                // ---------------------------
                // Start der Programm Initialisierung        
                {
                    cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter = null;
                    // Step 16 rebuilds the sheet settings dictionary used when the shutdown phase
                    // recreates that file; as with step 12, null is reported without an s_err
                    // line.
                    cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter = cls_listen.p_f_dic_ini_blatt_einstellungen_parameter_erstellen_v2();
                    
                    
                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter == null)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }

                // -------------
                cls_statics.p_eigenschaften.p_ini_debug_mode = false;

                // ---------------
                // only at debug

                if (cls_statics.p_eigenschaften.p_ini_debug_mode == true)
                {
                    (cls_statics.p_eigenschaften).p_ini_debug_mode = true;

                    (cls_statics.p_eigenschaften).p_ini_admin_mode = true;

                    // In this second debug block the four modes stay individuell, unlike the first
                    // block, which ends with alle.
                    cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen = pc_enum.try_stop_modus.individuell;
                    cls_statics.p_eigenschaften.p_ini_stop_meldung_schreiben = pc_enum.try_stop_modus.individuell;
                    cls_statics.p_eigenschaften.p_ini_try_meldung_anzeigen = pc_enum.try_stop_modus.individuell;
                    cls_statics.p_eigenschaften.p_ini_try_meldung_schreiben = pc_enum.try_stop_modus.individuell;
                    (cls_statics.p_eigenschaften).p_startwerte_log_schreiben = true;

                    (cls_statics.p_eigenschaften).p_ini_error_meldungen_einzeln = true;
                }

                // ---------------------------
                // Start der Programm Initialisierung        
                {
                    if (cls_statics.p_eigenschaften.p_ini_debug_mode == true)
                    {
                        // The debug notice is shown only after both ini files and their
                        // dictionaries have been processed.
                        cls_meldungen.p_v_debug_mode_meldung_v2();
                    }
                }

                // ---------------------------
                // Start der Programm Initialisierung        
                {
                    // The license step runs only when p_lizenz_pruefung is true; a failed license
                    // is reported through p_f_err alone, adding nothing to s_err.
                    if (cls_statics.p_eigenschaften.p_lizenz_pruefung == false)
                    {
                    }
                    else
                    {
                        erg = false;
                        erg = cls_lizensierung.p_f_lizenz_ist_gueltig();

                        // ---------------
                        // Zähler hochsetzen für die Fehlerbehandlung
                        i_err_nr_init += 1;
                        // ---------------
                        // Protokollieren der Parameter

                        if (erg == false)
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                        }

                        // ---------------
                        // Eigenschaftsfehler
                        if (cls_statics.p_eigenschaften.p_stop == true)
                        {
                            break;
                        }
                    }
                }

                // #####################
                // 

                if (cls_statics.p_eigenschaften.p_en_lizenzversion == pc_enum.lizenz_version.v01)
                {
                    s_meldung = string.Empty;
                    s_meldung += @"wozu sollte das gut sein ???";
                }

                // ####################
                // 

                // ---------------------------
                // Start der Programm Initialisierung        
                {
                    i_err_anz = 0;

                    // p_stop is tested right after the call, so a stop set during the call ends
                    // the phase before the count is compared.
                    i_err_anz = cls_programm_instanz.p_f_laufende_programm_instanz_pruefen();

                    // -------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }

                    // -------------
                    // Hier wird der ganze Ablauf abgebrochen
                    if (i_err_anz > cls_statics.p_eigenschaften.p_laufende_programm_instanz)
                    {
                        // The count may reach the allowed value but not exceed it. Example in
                        // Lite, with the limit 1: a count of 1 passes, a count of 2 adds this text
                        // to s_err, without a trailing line break, and stops.
                        s_meldung = string.Empty;
                        s_meldung += @"Es stehen nicht ausreichend Lizenzen zur Verfügung.";

                        s_err += s_meldung;
                    }

                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (i_err_anz > cls_statics.p_eigenschaften.p_laufende_programm_instanz)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }


                // ---------------------------
                // Start der Programm Initialisierung        
                {
                    erg = false;

                    // prüft alle Referenzen ab
                    erg = cls_dll_check.p_f_reference_check();
                    if (erg == false)
                    {
                        s_err += @"Beim Initialisieren des Programms ist ein Fehler aufgetreten : " + Environment.NewLine +
                            @"- Programm Referenzen prüfen" + Environment.NewLine;
                    }

                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }

                // ---------------------------
                // Start der Programm Initialisierung        
                {
                    cls_statics.p_eigenschaften.p_optionen = null;
                    // A new options object is created and initialized from
                    // p_liste_programm_optionen together with the command-line arguments l_args.
                    cls_statics.p_eigenschaften.p_optionen = new cls_optionen();

                    erg = false;

                    erg = cls_statics.p_eigenschaften.p_optionen.p_f_initialisieren_v2(
                        cls_statics.p_eigenschaften.p_liste_programm_optionen, l_args);
                    if (erg == false)
                    {
                        s_err += @"Beim Initialisieren des Programms ist ein Fehler aufgetreten : " + Environment.NewLine +
                            @"- Programm Optionen einlesen" + Environment.NewLine;
                    }

                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }

                    // ---------------
                    if (l_args == null)
                    {
                    }

                    if (l_args.Length == 0)
                    {
                    }
                }

                // --------
                {
                    // prüfen, ob das Programm alle Optionen ausführen sollte

                    (cls_statics.p_eigenschaften).p_beenden = false;

                    erg = false;

                    // p_beenden is cleared just above so that only this evaluation, or code it
                    // calls, can request the early end tested below.
                    erg = cls_statics.p_eigenschaften.p_optionen.p_f_optionen_auswerten_v2();
                    if (erg == false)
                    {
                        s_err += @"Beim Initialisieren des Programms ist ein Fehler aufgetreten : " + Environment.NewLine +
                            @"- Programm Optionen auswerten" + Environment.NewLine;
                    }

                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_beenden == true)
                    {
                        // An end request from the options leaves the startup loop without showing
                        // the main form and without any s_err text; since p_stop stays false, the
                        // shutdown phase still runs.
                        break;
                    }
                }

                // ---------------------------
                // Start der Programm Initialisierung        
                {
                    // The database is read only when the archiving module is active; Lite sets
                    // that flag to false, so this step is skipped there.
                    if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren == true)
                    {
                        erg = false;

                        erg = cls_fb_code.p_f_fb_db_auslesen(true);

                        if (erg == false)
                        {
                            s_err += @"Beim Initialisieren des Programms ist ein Fehler aufgetreten : " + Environment.NewLine +
                                @"- Datenbank erstellen und auslesen" + Environment.NewLine;
                        }

                        // ---------------
                        // Zähler hochsetzen für die Fehlerbehandlung
                        i_err_nr_init += 1;
                        // ---------------
                        // Protokollieren der Parameter

                        if (erg == false)
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                        }

                        // ---------------
                        // Eigenschaftsfehler
                        if (cls_statics.p_eigenschaften.p_stop == true)
                        {
                            break;
                        }

                        // ---------------
                        // Eigenschaftsfehler
                        if (cls_statics.p_eigenschaften.p_beenden == true)
                        {
                            break;
                        }
                    }

                }

                // ---------------------------
                // Start der Programm Initialisierung        
                {
                    // The loaded invoice list is replaced with a new empty list right before the
                    // main form opens.
                    cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02 = null;
                    cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02 = new List<cls_rechnung_02>();
                }

                // ---------------------------
                // Start der Programm Initialisierung        
                {
                    cls_statics.p_eigenschaften.p_frm_bedienung = null;
                    // The main form is created and shown modally; ShowDialog blocks until it
                    // closes, so everything after this block belongs to the shutdown phase.
                    cls_statics.p_eigenschaften.p_frm_bedienung = new frm_bedienung();

                    i_try_error_exit_application += 1;
                    try
                    {
                        cls_statics.p_eigenschaften.p_frm_bedienung.ShowDialog();
                    }
                    catch (Exception Fex)
                    {
                        // An exception while the form is shown is routed to cls_try.p_f_err, whose
                        // result becomes p_stop; if that is true, the gate below skips the whole
                        // shutdown phase and the ini files are not rewritten.
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(Fex, false, true, false,
                            i_try_error_exit_application.ToString());
                    }
                }
            }

            // break leaves a for loop without running its increment, so by_case_3 would be 1 or 2
            // depending on the path; it is set to 2 either way.
            by_case_3 = 2;
            // A stop from the startup phase or from the form closes the gate, so the ini files are
            // left as they are.
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                by_case = 0;
            }

            // Shutdown phase: a single pass that backs up, deletes and recreates each of the two
            // ini files in turn, leaving by break on the first stop.
            by_case_4 = 1;

            for (; by_case_4 == by_case; by_case_4 += 1)
            {

                // Start der Programm Beendigung        
                {
                    // With p_ini_programm_ende_ini_speichern false the phase ends at once and the
                    // method returns true without touching either file. Otherwise p_beenden is
                    // cleared, because an end request left over from the option evaluation would
                    // break right after the first backup.
                    if (cls_statics.p_eigenschaften.p_ini_programm_ende_ini_speichern == false)
                    {
                        by_case = 0;
                        b_ergebnis = true;

                        break;
                    }

                    (cls_statics.p_eigenschaften).p_beenden = false;
                }

                // -------------------
                {
                    // erstellt die Dateinamen für das ini file
                    s_datei = string.Empty;
                    // The backup name is the ini path with its last four characters removed, then
                    // an underscore, the date text from cls_texte and .ini appended. Example:
                    // prog.ini becomes prog_ plus the date text plus .ini. The path must be at
                    // least four characters long, or Substring throws.
                    s_datei = cls_statics.p_eigenschaften.p_ini_datei.Substring(0,
                        cls_statics.p_eigenschaften.p_ini_datei.Length -
                        @".ini".Length);
                    s_datei = s_datei + @"_" + cls_texte.p_f_datum_string() + @".ini";

                    s_meldung = string.Empty;
                    s_meldung = s_meldung + @"Beim Kopieren dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                    s_meldung += cls_statics.p_eigenschaften.p_ini_datei;

                    erg = false;

                    // Copies the current ini file to the backup name before anything is deleted,
                    // so the old settings exist on disk while the file is recreated.
                    erg = cls_dateisystem.p_f_datei_kopieren(cls_statics.p_eigenschaften.p_ini_datei,
                        s_datei, true, string.Empty);
                    cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung

                    i_err_nr_init += 1;

                    // ---------------
                    // Protokollieren der Parameter
                    // die if Abfrage hinter p_f_err sind für das debug
                    if (erg == false)
                    {
                        // On failure each file step here reports twice: first with false as the
                        // first argument and number n, then, after the s_err line, with true and
                        // number n+1. The second assignment overwrites the first, so only the
                        // second result decides the break.
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(false, true, false, i_err_nr_init.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                    }

                    if (erg == false)
                    {
                        s_err += @"Beim Initialisieren des Programms ist ein Fehler aufgetreten : " + Environment.NewLine +
                            @"- Programm ini Datei Backup anlegen" + Environment.NewLine;
                    }
                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_beenden == true)
                    {
                        // p_beenden was cleared at the start of this phase, so this break fires
                        // only if a call made during the phase set it.
                        break;
                    }
                }

                // -------------------
                {
                    s_meldung = string.Empty;
                    s_meldung = s_meldung + @"Beim Löschen dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                    s_meldung += cls_statics.p_eigenschaften.p_ini_datei;

                    erg = false;

                    // The original ini file is deleted only when the copy step did not set p_stop,
                    // so a backup has been attempted first.
                    erg = cls_dateisystem.p_f_datei_loeschen(cls_statics.p_eigenschaften.p_ini_datei, string.Empty);
                    cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung

                    i_err_nr_init += 1;

                    // ---------------
                    // Protokollieren der Parameter
                    // die if Abfrage hinter p_f_err sind für das debug
                    if (erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(false, true, false, i_err_nr_init.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                    }

                    if (erg == false)
                    {
                        s_err += @"Beim Initialisieren des Programms ist ein Fehler aufgetreten : " + Environment.NewLine +
                            @"- Programm ini Datei löschen" + Environment.NewLine;
                    }
                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_beenden == true)
                    {
                        break;
                    }
                }

                // ---------------------------
                // neue ini-Datei anlegen
                {
                    s_meldung = string.Empty;
                    // Unlike at startup, the third argument is false here, and the dictionary is
                    // the one rebuilt in step 12. On failure the heading and then the returned
                    // text both go into s_err.
                    s_meldung = cls_ini.p_f_ini_check(cls_statics.p_eigenschaften.p_ini_datei,
                        cls_statics.p_eigenschaften.p_dic_ini_parameter, false);

                    if (string.IsNullOrEmpty(s_meldung) == false)
                    {
                        s_err += @"Beim Initialisieren des Programms ist ein Fehler aufgetreten : " + Environment.NewLine +
                            @"- Neue Programm ini Datei anlegen" + Environment.NewLine;
                    }

                    if (string.IsNullOrEmpty(s_meldung) == false)
                    {
                        s_err += s_meldung;
                    }

                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (string.IsNullOrEmpty(s_meldung) == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        // Breaking here skips the deletion of the backup, so the copy of the old
                        // settings stays on disk when the new file could not be created.
                        break;
                    }
                }

                // -------------------
                {
                    s_meldung = string.Empty;
                    s_meldung = s_meldung + @"Beim Löschen dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                    s_meldung += s_datei;

                    erg = false;

                    // Removes the backup once the new file is in place; s_datei still holds the
                    // program ini backup name at this point.
                    erg = cls_dateisystem.p_f_datei_loeschen(s_datei, string.Empty);
                    cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung

                    i_err_nr_init += 1;

                    // ---------------
                    // Protokollieren der Parameter
                    // die if Abfrage hinter p_f_err sind für das debug
                    if (erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(false, true, false, i_err_nr_init.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                    }

                    if (erg == false)
                    {
                        s_err += @"Beim Initialisieren des Programms ist ein Fehler aufgetreten : " + Environment.NewLine +
                            @"- Programm ini Datei Backup löschen" + Environment.NewLine;
                    }
                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_beenden == true)
                    {
                        break;
                    }
                }

                // -------------------
                {
                    // erstellt die Dateinamen für das ini file
                    s_datei = string.Empty;
                    // Same backup naming as for the program ini file, now for the sheet settings
                    // file; s_datei is overwritten, so the later delete removes this backup.
                    s_datei = cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei.Substring(0,
                        cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei.Length -
                        @".ini".Length);
                    s_datei = s_datei + @"_" + cls_texte.p_f_datum_string() + @".ini";

                    s_meldung = string.Empty;
                    s_meldung = s_meldung + @"Beim Kopieren dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                    s_meldung += cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei;

                    erg = false;

                    erg = cls_dateisystem.p_f_datei_kopieren(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei,
                        s_datei, true, string.Empty);
                    cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung

                    i_err_nr_init += 1;

                    // ---------------
                    // Protokollieren der Parameter
                    // die if Abfrage hinter p_f_err sind für das debug
                    if (erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(false, true, false, i_err_nr_init.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                    }

                    if (erg == false)
                    {
                        s_err += @"Beim Initialisieren des Programms ist ein Fehler aufgetreten : " + Environment.NewLine +
                            @"- Blatteinstellungen ini Datei Backup anlegen" + Environment.NewLine;
                    }
                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_beenden == true)
                    {
                        break;
                    }
                }

                // -------------------
                {
                    s_meldung = string.Empty;
                    s_meldung = s_meldung + @"Beim Löschen dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                    s_meldung += cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei;

                    erg = false;

                    // Deletes the sheet settings file only after its backup copy step did not set
                    // p_stop.
                    erg = cls_dateisystem.p_f_datei_loeschen(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei, string.Empty);
                    cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung

                    i_err_nr_init += 1;

                    // ---------------
                    // Protokollieren der Parameter
                    // die if Abfrage hinter p_f_err sind für das debug
                    if (erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(false, true, false, i_err_nr_init.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                    }

                    if (erg == false)
                    {
                        s_err += @"Beim Initialisieren des Programms ist ein Fehler aufgetreten : " + Environment.NewLine +
                            @"- Blatteinstellungen ini Datei löschen" + Environment.NewLine;
                    }
                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_beenden == true)
                    {
                        break;
                    }
                }

                // ---------------------------
                // neue ini-Datei anlegen
                {
                    s_meldung = string.Empty;
                    // Recreates the sheet settings file with the dictionary from step 16 and the
                    // third argument false; breaking on failure again keeps its backup on disk.
                    s_meldung = cls_ini.p_f_ini_check(cls_statics.p_eigenschaften.p_ini_blatt_einstellungen_datei,
                        cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter, false);

                    if (string.IsNullOrEmpty(s_meldung) == false)
                    {
                        s_err += @"Beim Initialisieren des Programms ist ein Fehler aufgetreten : " + Environment.NewLine +
                            @"- Neue Blatteinstellungen ini Datei anlegen" + Environment.NewLine;
                    }

                    if (string.IsNullOrEmpty(s_meldung) == false)
                    {
                        s_err += s_meldung;
                    }

                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (string.IsNullOrEmpty(s_meldung) == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }
                }

                // -------------------
                {
                    s_meldung = string.Empty;
                    s_meldung = s_meldung + @"Beim Löschen dieser Datei ist ein Fehler aufgetreten:" + Environment.NewLine;
                    s_meldung += s_datei;

                    erg = false;

                    // Last file step: removes the sheet settings backup.
                    erg = cls_dateisystem.p_f_datei_loeschen(s_datei, string.Empty);
                    cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung

                    i_err_nr_init += 1;

                    // ---------------
                    // Protokollieren der Parameter
                    // die if Abfrage hinter p_f_err sind für das debug
                    if (erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(false, true, false, i_err_nr_init.ToString());
                    }
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                    }

                    if (erg == false)
                    {
                        s_err += @"Beim Initialisieren des Programms ist ein Fehler aufgetreten : " + Environment.NewLine +
                            @"- Blatteinstellungen ini Datei Backup löschen" + Environment.NewLine;
                    }
                    // ---------------
                    // Zähler hochsetzen für die Fehlerbehandlung
                    i_err_nr_init += 1;
                    // ---------------
                    // Protokollieren der Parameter

                    if (erg == false)
                    {
                        cls_statics.p_eigenschaften.p_stop =
                            cls_stop.p_f_err(true, true, false, i_err_nr_init.ToString());
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        break;
                    }

                    // ---------------
                    // Eigenschaftsfehler
                    if (cls_statics.p_eigenschaften.p_beenden == true)
                    {
                        break;
                    }
                }

                // -------------
                b_ergebnis = true;
            }

            by_case_4 = 0;

            // ---------------------------------
            // message boxen schließen

            if (cls_statics.p_eigenschaften.p_liste_frm_msgbox_simple != null)
            {
                // Each visible simple message box is closed through Invoke, which runs
                // p_v_frm_close on the thread that owns that form; hidden ones are left alone, and
                // a null list skips the loop.
                foreach (frm_msgbox_simple l_item in cls_statics.p_eigenschaften.p_liste_frm_msgbox_simple)
                {
                    if (l_item.Visible == true)
                    {
                        l_item.Invoke(new MethodInvoker(delegate ()
                        {
                            l_item.p_v_frm_close();
                        }));
                    }
                }
            }
            // ---------------------------------

            {
                // The texts collected in both phases are shown in one warning with a closing line
                // appended; when nothing was collected, no message appears.
                if (string.IsNullOrEmpty(s_err) == false)
                {
                    s_err += Environment.NewLine;
                    s_err += @"Die Programm Ausführung wird abgebrochen.";

                    cls_meldungen.p_v_warn_meldung_anzeigen(s_err, string.Empty);
                }
            }

            // *********************************

            if ((cls_statics.p_eigenschaften).p_lite == false)
            {
                // ---------------
                // nur beim Abschluß schreiben,
                cls_statics.p_eigenschaften.p_liste_meldungen =
                    cls_fehler_loggen.p_f_liste_meldungen_schreiben(cls_statics.p_eigenschaften.p_liste_meldungen, false);

                // The general message list is written with false and the error list with true,
                // each replaced by the list the logger returns; in Lite neither list is written.
                cls_statics.p_eigenschaften.p_liste_error_meldungen =
                    cls_fehler_loggen.p_f_liste_meldungen_schreiben(
                        cls_statics.p_eigenschaften.p_liste_error_meldungen, true);
            }

            // ---------------

            return b_ergebnis;
        }
    }
}
