/*
 * Writes and removes registry entries that let Windows Explorer open XML files with the running
 * executable, using the command line "<assembly location>" "%1". There are three add variants and
 * three matching remove variants, and each pair targets a different place. The first pair uses a
 * cascading BITS submenu under the per-user xmlfile class. The second pair uses a per-user
 * Applications\er-viewer.exe entry. The third pair uses Applications and xml_auto_file open
 * commands plus an entry in the .xml OpenWithList. Every method starts by resetting start values
 * through cls_startwerte, logs each caught exception through cls_try.p_f_err, and stores that
 * call's result in the shared flag cls_statics.p_eigenschaften.p_stop; the third pair also reads
 * that flag to skip its later stages.
 */
using Microsoft.Win32;
using System;

namespace ns_er_viewer
{
    #region cls_registry
    /// <summary>
    /// Holds only static methods and no fields, so each call starts from fresh local RegistryKey
    /// variables; state survives only in the registry and in p_stop.
    /// </summary>
    internal class cls_registry
    {
        #region Funktionen

        ///<summary>Hinzufügen des Programms im Windows-Explorer, im Kontextmenü der xml-Dateien als erste Möglichkeit, das Programm zu starten.</summary>
        internal static void p_v_registry_explorer_km_hinzufuegen_v1()
        {
            // alle Startwerte mit einem Wert vorbelegen.
            cls_startwerte.p_v_default();

            #region Variablen
            // rk1 to rk8 each go one level deeper, all under HKEY_CURRENT_USER: SOFTWARE, Classes,
            // xmlfile, shell, BITS, Shell, ER-Viewer..., command.
            Microsoft.Win32.RegistryKey rk1 = null;
            Microsoft.Win32.RegistryKey rk2 = null;
            Microsoft.Win32.RegistryKey rk3 = null;
            Microsoft.Win32.RegistryKey rk4 = null;
            Microsoft.Win32.RegistryKey rk5 = null; 
            Microsoft.Win32.RegistryKey rk6 = null;
            Microsoft.Win32.RegistryKey rk7 = null;
            Microsoft.Win32.RegistryKey rk8 = null; 

            object o1 = null;

            string s1 = null;

            // i_a1 is raised before each registry step and passed as text to p_f_err, so a logged
            // error carries a step number. For example, a throw while opening Classes logs "2".
            // When xmlfile has to be created, its reopen logs "4", and every later step shifts up
            // by one.
            int i_a1 = 0; // :Debug:
            #endregion Variablen

            rk1 = null;

            try
            {
                i_a1++;
                // Opened with writable true because subkeys are created and values set below.
                // Failing to get the key, whether by exception or by a null result, ends the
                // method with the admin-rights notice before anything is written.
                rk1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
            }
            catch(Exception ex1)
            {
                // The value p_f_err returns becomes the shared p_stop flag; the step number is
                // passed as a formatted string.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            // OpenSubKey returns null when the key does not exist, and that case is handled like
            // an exception: show the notice and return.
            if (rk1 == null)
            {
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            rk2 = null;

            try
            {
                i_a1++;
                rk2 = rk1.OpenSubKey("Classes", true);
            }
            catch(Exception ex1)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            if (rk2 == null)
            {
                
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            rk3 = null;

            try
            {
                i_a1++;
                rk3 = rk2.OpenSubKey("xmlfile", true);
            }
            catch(Exception ex1)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            // Open-or-create pattern used for each lower level. Try OpenSubKey, and when it yields
            // null, create the key and open it again writable. The key returned by CreateSubKey is
            // not kept; the reopened handle is the one used for the next level.
            if (rk3 == null)
            {
                rk2.CreateSubKey("xmlfile");

                try
                {
                    i_a1++;
                    rk3 = rk2.OpenSubKey("xmlfile", true);
                }
                catch(Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig(); 
                    return;
                }
            }

            rk4 = null;

            if (rk3 != null)
            {
                try
                {
                    i_a1++;
                    rk4 = rk3.OpenSubKey("shell", true);
                }
                catch(Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            // Same open-or-create step for shell below xmlfile; its handle becomes the parent of
            // the BITS verb key.
            if (rk4 == null)
            {
                rk3.CreateSubKey("shell");

                try
                {
                    i_a1++;
                    rk4 = rk3.OpenSubKey("shell", true);
                }
                catch(Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            rk5 = null;

            if (rk4 != null)
            {
                try
                {
                    i_a1++;
                    rk5 = rk4.OpenSubKey("BITS", true);
                }
                catch(Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            if (rk5 == null)
            {
                rk4.CreateSubKey("BITS");

                try
                {
                    i_a1++;
                    rk5 = rk4.OpenSubKey("BITS", true);
                }
                catch(Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            // MUIVerb gives the menu entry the text "BITS". The empty SubCommands value makes
            // Explorer show this verb as a cascading submenu built from its own Shell subkey,
            // which is filled in next.
            if (rk5 != null)
            {
                try
                {
                    i_a1++;
                    rk5.SetValue("MUIVerb", "BITS", RegistryValueKind.String);
                    rk5.SetValue("SubCommands", string.Empty, RegistryValueKind.String);
                }
                catch(Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            rk6 = null;

            if (rk5 != null)
            {
                try
                {
                    i_a1++;
                    // This Shell key is the container for the submenu items; it is a child of
                    // BITS, separate from the shell key one level up.
                    rk6 = rk5.OpenSubKey("Shell", true);
                }
                catch(Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            if (rk6 == null)
            {
                rk5.CreateSubKey("Shell");

                try
                {
                    i_a1++;
                    rk6 = rk5.OpenSubKey("Shell", true);
                }
                catch(Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            rk7 = null;

            if (rk6 != null)
            {
                try
                {
                    i_a1++;
                    // The submenu item key "ER-Viewer..." only gets a command subkey; no value is
                    // written on this key itself.
                    rk7 = rk6.OpenSubKey("ER-Viewer...", true);
                }
                catch(Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            if (rk7 == null)
            {
                rk6.CreateSubKey("ER-Viewer...");

                try
                {
                    i_a1++;
                    rk7 = rk6.OpenSubKey("ER-Viewer...", true);
                }
                catch(Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            rk8 = null;

            if (rk7 != null)
            {
                try
                {
                    i_a1++;
                    rk8 = rk7.OpenSubKey("command", true);
                }
                catch(Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            if (rk8 == null)
            {
                rk7.CreateSubKey("command");

                try
                {
                    i_a1++;
                    rk8 = rk7.OpenSubKey("command", true);
                }
                catch(Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            // Builds the command line from the quoted assembly path followed by a space and a
            // quoted %1, for example "<Location>" "%1". Explorer puts the clicked file in place of
            // %1, and the quotes keep paths with spaces as single arguments.
            s1 = string.Empty;
            s1 = s1 + "\"" + cls_statics.p_eigenschaften.p_assembly.Location + "\"";
            s1 = s1 + " \"" + "%1" + "\"";

            if (rk8 != null)
            {
                try
                {
                    i_a1++;
                    // Passing string.Empty as the name writes the key's default value, which is
                    // where Explorer reads the command to run.
                    rk8.SetValue(string.Empty, s1, RegistryValueKind.String);
                }
                catch(Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            o1 = null;

            try
            {
                i_a1++;
                // Reads the default value back to check the write. A failure here is only logged
                // and does not return, so o1 stays null and the comparison below picks the error
                // message.
                o1 = rk8.GetValue(string.Empty);
            }
            catch(Exception ex1)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));
            }

            // Success means only that the stored text equals s1 exactly. Convert.ToString turns a
            // null o1 into an empty string, which never matches, because s1 always begins with a
            // quote character.
            if (System.Convert.ToString(o1) == s1)
            {
                // Both outcomes use the warning-style OK box; only the German text differs.
                cls_msgbox.p_f_frm_msgbox_warnung_ok("Die Registrierung wurde erfolgreich ausgeführt.", false, null, true);
            }
            else
            {
                cls_msgbox.p_f_frm_msgbox_warnung_ok("Bei der Registrierung ist ein Fehler aufgetreten.", false, null, true);
            }

            rk1 = null;
            rk2 = null;
            rk3 = null;
            rk4 = null;
            rk5 = null;
            rk6 = null;
            rk7 = null;
            rk8 = null;
            o1 = null;
        }

        ///<summary>Hinzufügen des Programms im Windows-Explorer, im Kontextmenü der xml-Dateien als erste Möglichkeit, das Programm zu starten.</summary>
        internal static void p_v_registry_explorer_km_hinzufuegen_v2()
        {
            // alle Startwerte mit einem Wert vorbelegen.
            cls_startwerte.p_v_default();

            #region Variablen
            // rk1 to rk7 go down
            // HKEY_CURRENT_USER\SOFTWARE\Classes\Applications\er-viewer.exe\shell\open\command,
            // the per-user application entry that Explorer uses for its Open with choices.
            Microsoft.Win32.RegistryKey rk1 = null;
            Microsoft.Win32.RegistryKey rk2 = null;
            Microsoft.Win32.RegistryKey rk3 = null;
            Microsoft.Win32.RegistryKey rk4 = null;
            Microsoft.Win32.RegistryKey rk5 = null;
            Microsoft.Win32.RegistryKey rk6 = null;
            Microsoft.Win32.RegistryKey rk7 = null; 

            object o1 = null;

            string s1 = null;

            // Same step counter as in the first variant: SOFTWARE is 1, Classes 2, Applications 3.
            // Each create-and-reopen adds one, so the logged number depends on which keys already
            // existed.
            int i_a1 = 0; // :Debug:
            #endregion Variablen

            rk1 = null;

            try
            {
                i_a1++;
                rk1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
            }
            catch(Exception ex1)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            if (rk1 == null)
            {
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            rk2 = null;

            try
            {
                i_a1++;
                rk2 = rk1.OpenSubKey("Classes", true);
            }
            catch(Exception ex1)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            if (rk2 == null)
            {
                
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            rk3 = null;

            try
            {
                i_a1++;
                // Applications is created when it is missing, while a missing SOFTWARE or Classes
                // key ends the method.
                rk3 = rk2.OpenSubKey("Applications", true);
            }
            catch(Exception ex1)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            if (rk3 == null)
            {
                rk2.CreateSubKey("Applications");

                try
                {
                    i_a1++;
                    rk3 = rk2.OpenSubKey("Applications", true);
                }
                catch(Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            // Unlike the first variant, every open-or-create stage here is followed by an explicit
            // null check. A key that still cannot be opened stops the method with the admin notice
            // before its child is used.
            if (rk3 == null)
            {

                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            rk4 = null;

            try
            {
                i_a1++;
                // The key name is the fixed text "er-viewer.exe" and is not taken from the
                // assembly, while the command below uses the real assembly location.
                rk4 = rk3.OpenSubKey("er-viewer.exe", true);
            }
            catch(Exception ex1)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            if (rk4 == null)
            {
                rk3.CreateSubKey("er-viewer.exe");

                try
                {
                    i_a1++;
                    rk4 = rk3.OpenSubKey("er-viewer.exe", true);
                }
                catch(Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            if (rk4 == null)
            {
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            if (rk4 != null)
            {
                try
                {
                    i_a1++;
                    // FriendlyAppName is the display name Explorer shows for this application
                    // entry in place of the bare file name.
                    rk4.SetValue("FriendlyAppName", "BITS ER-Viewer", RegistryValueKind.String);
                }
                catch(Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            rk5 = null;

            if (rk4 != null)
            {
                try
                {
                    i_a1++;
                    rk5 = rk4.OpenSubKey("shell", true);
                }
                catch(Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            if (rk5 == null)
            {
                rk4.CreateSubKey("shell");

                try
                {
                    i_a1++;
                    rk5 = rk4.OpenSubKey("shell", true);
                }
                catch(Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            if (rk5 == null)
            {
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            rk6 = null;

            if (rk5 != null)
            {
                try
                {
                    i_a1++;
                    // open is the verb Explorer runs by default, so the command below is what
                    // starts when this program is chosen for a file.
                    rk6 = rk5.OpenSubKey("open", true);
                }
                catch(Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            if (rk6 == null)
            {
                rk5.CreateSubKey("open");

                try
                {
                    i_a1++;
                    rk6 = rk5.OpenSubKey("open", true);
                }
                catch(Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            if (rk6 == null)
            {
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            rk7 = null;

            if (rk6 != null)
            {
                try
                {
                    i_a1++;
                    rk7 = rk6.OpenSubKey("command", true);
                }
                catch (Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            if (rk7 == null)
            {
                rk6.CreateSubKey("command");

                try
                {
                    i_a1++;
                    rk7 = rk6.OpenSubKey("command", true);
                }
                catch (Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            if (rk7 == null)
            {
                cls_meldungen.p_v_programm_admin_rechte_noetig();
                return;
            }

            // Same quoted command line as in the first variant: quoted assembly location, a space,
            // quoted %1.
            s1 = string.Empty;
            s1 = s1 + "\"" + cls_statics.p_eigenschaften.p_assembly.Location + "\"";
            s1 = s1 + " \"" + "%1" + "\"";

            if (rk7 != null)
            {
                try
                {
                    i_a1++;
                    rk7.SetValue(string.Empty, s1, RegistryValueKind.String);
                }
                catch(Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                    return;
                }
            }

            o1 = null;

            try
            {
                i_a1++;
                // Read-back check as in the first variant: a failed read is only logged, and the
                // resulting null then selects the error message.
                o1 = rk7.GetValue(string.Empty);
            }
            catch(Exception ex1)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));
            }

            if (System.Convert.ToString(o1) == s1)
            {
                cls_msgbox.p_f_frm_msgbox_warnung_ok("Die Registrierung wurde erfolgreich ausgeführt.", false, null, true);
            }
            else
            {
                cls_msgbox.p_f_frm_msgbox_warnung_ok("Bei der Registrierung ist ein Fehler aufgetreten.", false, null, true);
            }

            rk1 = null;
            rk2 = null;
            rk3 = null;
            rk4 = null;
            rk5 = null;
            rk6 = null;
            rk7 = null;
            o1 = null;
        }

        ///<summary>Hinzufügen des Programms im Windows-Explorer, im Kontextmenü der xml-Dateien als erste Möglichkeit, das Programm zu starten.</summary>
        internal static void p_v_registry_explorer_km_hinzufuegen_v3(bool l_abschlussmeldung_anzeigen)
        {
            // alle Startwerte mit einem Wert vorbelegen.
            cls_startwerte.p_v_default();

            #region Variablen
            // A single key variable is reused by every stage. Each stage opens or creates a full
            // path in one call instead of walking level by level.
            Microsoft.Win32.RegistryKey rk1 = null;
            object o1 = null;
            string[] sa_a1 = null;
            string s_ProgId = null;
            string s_Name_Programm = null;
            string s_Name_mru = null;
            string s_mru = null;
            char c_a1 = '\0';
            int i_a1 = 0;
            bool b_vorhanden = false;
            bool b_do = false;
            bool b_write = false;
            // i_count numbers registry steps for p_f_err across all stages; only the first stage
            // resets it to 0, so later stages keep counting upward.
            int i_count = 0; // :Debug:
            // b_do_a1 is the run switch shared by five one-pass stages; b_do_a2 to b_do_a5 are the
            // counters of those stages.
            byte b_do_a1 = 0;
            byte b_do_a2 = 0;
            byte b_do_a3 = 0;
            byte b_do_a4 = 0;
            byte b_do_a5 = 0;
            #endregion Variablen

            // b_write gates the two stages that write under HKEY_CLASSES_ROOT. With the false set
            // here, those stages leave at their first break, and only the HKEY_CURRENT_USER stages
            // write.
            b_write = false;

            b_do_a1 = 1;
            b_do_a2 = 1;

            // A for loop used as a block that runs at most once. Counter and switch both start at
            // 1, so the body runs; after the increment, 2 == 1 is false and the loop ends. A break
            // leaves the block early without leaving the method.
            for (; b_do_a2 == b_do_a1; b_do_a2++)
            {
                // The command text is built before the b_write test so that later stages have it
                // even when this stage does nothing. It becomes "<Location>" "%1".
                s_ProgId = string.Empty;
                s_ProgId = s_ProgId + "\"" + cls_statics.p_eigenschaften.p_assembly.Location + "\"";
                s_ProgId += " \"%1\"";

                if (!b_write)
                {
                    break;
                }

                i_count = 0;

                rk1 = null;

                try
                {
                    i_count++;
                    b_do = false;
                    // CreateSubKey with a backslash path creates every missing level at once and
                    // returns the deepest key writable. b_do stays false if it throws.
                    rk1 = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(@"Applications\er-viewer.exe\shell\open\command", true);
                    b_do = true;
                }
                catch (Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                }

                // An exception here ends the whole method, with the admin notice only if
                // l_abschlussmeldung_anzeigen is true; a null key, checked next, only leaves this
                // stage.
                if (!b_do)
                {
                    if (l_abschlussmeldung_anzeigen)
                    {
                        cls_meldungen.p_v_programm_admin_rechte_noetig();
                    }

                    return;
                }

                if (rk1 == null)
                {
                    break;
                }

                if (rk1 != null)
                {
                    try
                    {
                        i_count++;
                        b_do = false;
                        rk1.SetValue(string.Empty, s_ProgId, RegistryValueKind.String);
                        b_do = true;
                    }
                    catch (Exception ex1)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                    }


                    if (!b_do)
                    {
                        break;
                    }

                    rk1 = null;

                    try
                    {
                        i_count++;
                        // FriendlyAppName belongs on the er-viewer.exe key, two levels above the
                        // command key, so that key is opened separately.
                        rk1 = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"Applications\er-viewer.exe", true);
                    }
                    catch (Exception ex1)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                    }

                    if (rk1 != null)
                    {
                        try
                        {
                            i_count++;
                            b_do = false;
                            rk1.SetValue("FriendlyAppName", "BITS ER-Viewer", RegistryValueKind.String);
                            b_do = true;
                        }
                        catch (Exception ex1)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                        }

                        if (!b_do)
                        {
                            break;
                        }
                    }
                }
            }

            // Between stages: if any p_f_err call so far set p_stop, b_do_a1 drops to 0. The next
            // stage's test 1 == 0 is then false, so its body is skipped entirely, as are all later
            // ones.
            b_do_a2 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                b_do_a1 = 0;
            }

            b_do_a3 = 1;

            for (; b_do_a3 == b_do_a1; b_do_a3++)
            {
                rk1 = null;

                try
                {
                    i_count++;
                    // Per-user counterpart of the first stage, under Software\Classes, which
                    // Windows merges into HKEY_CLASSES_ROOT. It runs whenever no stop was
                    // reported, regardless of b_write.
                    rk1 = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Classes\Applications\er-viewer.exe\shell\open\command", true);
                }
                catch (Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                }

                // A null key here ends the method with the optional notice, so the xml_auto_file
                // stages are not tried.
                if (rk1 == null)
                {
                    if (l_abschlussmeldung_anzeigen)
                    {
                        cls_meldungen.p_v_programm_admin_rechte_noetig();
                    }

                    return;
                }

                if (rk1 != null)
                {
                    try
                    {
                        i_count++;
                        b_do = false;
                        rk1.SetValue(string.Empty, s_ProgId, RegistryValueKind.String);
                        b_do = true;
                    }
                    catch (Exception ex1)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                    }


                    if (!b_do)
                    {
                        break;
                    }

                    rk1 = null;

                    try
                    {
                        i_count++;
                        rk1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Classes\Applications\er-viewer.exe", true);
                    }
                    catch (Exception ex1)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                    }

                    // Sets the display name on the per-user er-viewer.exe key. If opening that key
                    // fails, the stage ends quietly with b_do still true from the command write.
                    if (rk1 != null)
                    {
                        try
                        {
                            i_count++;
                            b_do = false;
                            rk1.SetValue("FriendlyAppName", "BITS ER-Viewer", RegistryValueKind.String);
                            b_do = true;
                        }
                        catch (Exception ex1)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                        }

                        if (!b_do)
                        {
                            break;
                        }
                    }
                }
            }

            b_do_a3 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                b_do_a1 = 0;
            }

            b_do_a4 = 1;

            for (; b_do_a4 == b_do_a1; b_do_a4++)
            {
                if (!b_write)
                {
                    break;
                }

                rk1 = null;

                try
                {
                    i_count++;
                    // Writes the same command into the open verb of the xml_auto_file class key;
                    // unlike the Applications stages, no display name is set.
                    rk1 = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(@"xml_auto_file\shell\open\command", true);
                }
                catch (Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                }

                if (rk1 == null)
                {
                    if (l_abschlussmeldung_anzeigen)
                    {
                        cls_meldungen.p_v_programm_admin_rechte_noetig();
                    }

                    return;
                }

                if (rk1 != null)
                {
                    try
                    {
                        i_count++;
                        b_do = false;
                        rk1.SetValue(string.Empty, s_ProgId, RegistryValueKind.String);
                        b_do = true;
                    }
                    catch (Exception ex1)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                    }


                    if (!b_do)
                    {
                        break;
                    }
                }
            }

            b_do_a4 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                b_do_a1 = 0;
            }

            b_do_a5 = 1;

            for (; b_do_a5 == b_do_a1; b_do_a5++)
            {
                rk1 = null;

                try
                {
                    i_count++;
                    // Per-user copy of the xml_auto_file open command. After writing it, this
                    // stage also adds the program to the .xml OpenWithList.
                    rk1 = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Classes\xml_auto_file\shell\open\command", true);
                }
                catch (Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                }

                if (rk1 == null)
                {
                    if (l_abschlussmeldung_anzeigen)
                    {
                        cls_meldungen.p_v_programm_admin_rechte_noetig();
                    }

                    return;
                }

                if (rk1 != null)
                {
                    try
                    {
                        i_count++;
                        b_do = false;
                        rk1.SetValue(string.Empty, s_ProgId, RegistryValueKind.String);
                        b_do = true;
                    }
                    catch (Exception ex1)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                    }

                    if (!b_do)
                    {
                        break;
                    }

                    rk1 = null;

                    try
                    {
                        i_count++;
                        // The OpenWithList of .xml holds single-letter value names whose data are
                        // program file names, plus an MRUList value whose string of letters gives
                        // their order.
                        rk1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.xml\OpenWithList", true);
                    }
                    catch (Exception ex1)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                    }

                    // If this key does not exist, nothing is added and the stage ends with b_do
                    // still true from the command write.
                    if (rk1 != null)
                    {
                        sa_a1 = null;

                        try
                        {
                            i_count++;
                            // The key is opened a second time only to list its value names; the
                            // values are then read through rk1.
                            sa_a1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.xml\OpenWithList", true).GetValueNames();
                        }
                        catch (Exception ex1)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                        }

                        if (sa_a1 != null)
                        {
                            // Scan state: s_mru receives the name of the MRUList value and
                            // s_Name_mru its current letter string. i_a1 tracks the highest first
                            // character among the other value names, and b_vorhanden records
                            // whether an entry already names the program.
                            o1 = null;
                            s_Name_Programm = string.Empty;
                            s_Name_mru = string.Empty;
                            s_mru = string.Empty;
                            c_a1 = '\0';
                            i_a1 = 0;
                            b_vorhanden = false;

                            foreach (string s_a1 in sa_a1)
                            {
                                // Uses Contains rather than equality, so any value name containing
                                // MRUList counts as the order list and is left out of the letter
                                // and program checks.
                                if(s_a1.Contains("MRUList"))
                                {
                                    s_mru = string.Empty;
                                    s_mru = s_a1;

                                    s_Name_mru = string.Empty;
                                    s_Name_mru = System.Convert.ToString(rk1.GetValue(s_a1));

                                    continue;
                                }

                                if (!string.IsNullOrEmpty(s_a1))
                                {
                                    c_a1 = '\0';
                                    c_a1 = s_a1[0];

                                    // A char compares by its UTF-16 code. With entries "a" and
                                    // "b", i_a1 ends at 98, which is 'b'.
                                    if(c_a1 > i_a1)
                                    {
                                        i_a1 = c_a1;
                                    }
                                }

                                o1 = null;
                                o1 = rk1.GetValue(s_a1);
                                s_Name_Programm = string.Empty;
                                s_Name_Programm = System.Convert.ToString(o1);

                                // A substring test of each entry's data against p_programm_name;
                                // one match is enough for the program to count as already listed.
                                if(s_Name_Programm.Contains(cls_statics.p_eigenschaften.p_programm_name))
                                {
                                    b_vorhanden = true;
                                }
                                else
                                {
                                    continue;
                                }
                            }

                            // The entry and the order string are changed only when no existing
                            // entry names the program, so running this again does not add
                            // duplicates.
                            if(!b_vorhanden)
                            {
                                // Next letter after the highest in use: 98 ('b') becomes 99, which
                                // is written as value name "c".
                                i_a1++;

                                try
                                {
                                    i_count++;
                                    b_do = false;
                                    // The entry's data is the manifest module's file name, not the
                                    // full path. The two-argument SetValue stores a string as
                                    // REG_SZ.
                                    rk1.SetValue(System.Convert.ToString(System.Convert.ToChar(i_a1)), cls_statics.p_eigenschaften.p_assembly.ManifestModule.Name);
                                    b_do = true;
                                }
                                catch (Exception ex1)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                                }

                                if (!b_do)
                                {
                                    break;
                                }

                                try
                                {
                                    i_count++;
                                    b_do = false;
                                    // Puts the new letter at the front of the order string, for
                                    // example "ba" becomes "cba", so the program is listed first.
                                    rk1.SetValue(s_mru, System.Convert.ToChar(i_a1) + s_Name_mru);
                                    b_do = true;
                                }
                                catch (Exception ex1)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                                }

                                if (!b_do)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            b_do_a5 = 0;

            // The final box reflects only the b_do value left by the last step that set it. When
            // OpenWithList is absent or already lists the program, b_do is still true from the
            // command write.
            if (l_abschlussmeldung_anzeigen)
            {
                if(b_do)
                {
                    cls_msgbox.p_f_frm_msgbox_warnung_ok("Die Registrierung wurde erfolgreich ausgeführt.", false, null, true);
                }
                else
                {
                    cls_msgbox.p_f_frm_msgbox_warnung_ok("Bei der Registrierung ist ein Fehler aufgetreten.", false, null, true);
                }
            }

            sa_a1 = null;
            rk1 = null;
        }

        ///<summary>Entfernen des Programms im Windows-Explorer, im Kontextmenü der xml-Dateien als erste Möglichkeit, das Programm zu starten.</summary>
        internal static void p_v_registry_explorer_km_entfernen_v1(bool l_abschlussmeldung_anzeigen)
        {
            // alle Startwerte mit einem Wert vorbelegen.
            cls_startwerte.p_v_default();

            #region Variablen
            // rk1 to rk5 follow HKEY_CURRENT_USER\SOFTWARE\Classes\xmlfile\shell\BITS, the
            // cascading menu written by the first add variant. Nothing is created here; a missing
            // level just leaves the later handles null.
            Microsoft.Win32.RegistryKey rk1 = null;
            Microsoft.Win32.RegistryKey rk2 = null;
            Microsoft.Win32.RegistryKey rk3 = null;
            Microsoft.Win32.RegistryKey rk4 = null;
            Microsoft.Win32.RegistryKey rk5 = null;

            string[] sa_a1 = null;

            string s_Meldung = null;

            bool b_ok = false;
            bool b_do = false;

            // Step counter passed to p_f_err: SOFTWARE is 1, Classes 2, xmlfile 3, shell 4, the
            // delete 5.
            int i_a1 = 0; // :Debug:
            #endregion Variablen

            rk1 = null;

            try
            {
                i_a1++;
                rk1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
            }
            catch (Exception ex1)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                if (l_abschlussmeldung_anzeigen)
                {
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                }

                return;
            }

            if (rk1 == null)
            {
                if (l_abschlussmeldung_anzeigen)
                {
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                }

                return;
            }

            rk2 = null;

            try
            {
                i_a1++;
                rk2 = rk1.OpenSubKey("Classes", true);
            }
            catch (Exception ex1)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                if (l_abschlussmeldung_anzeigen)
                {
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                }

                return;
            }

            if (rk2 == null)
            {
                if (l_abschlussmeldung_anzeigen)
                {
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                }

                return;
            }

            rk3 = null;

            if (rk2 != null)
            {
                try
                {
                    i_a1++;
                    // When xmlfile or shell does not exist, rk3 or rk4 stays null, and the method
                    // runs to its end without deleting anything or showing a message.
                    rk3 = rk2.OpenSubKey("xmlfile", true);
                }
                catch (Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    if (l_abschlussmeldung_anzeigen)
                    {
                        cls_meldungen.p_v_programm_admin_rechte_noetig();
                    }

                    return;
                }
            }

            rk4 = null;

            if (rk3 != null)
            {
                try
                {
                    i_a1++;
                    rk4 = rk3.OpenSubKey("shell", true);
                }
                catch (Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    if (l_abschlussmeldung_anzeigen)
                    {
                        cls_meldungen.p_v_programm_admin_rechte_noetig();
                    }

                    return;
                }
            }

            if (rk4 != null)
            {
                try
                {
                    i_a1++;
                    b_do = false;
                    // DeleteSubKeyTree with true throws both when BITS is missing and when it
                    // cannot be removed. b_do stays false in both cases, and the subkey listing
                    // below tells them apart.
                    rk4.DeleteSubKeyTree("BITS", true);
                    b_do = true;
                }
                catch (Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));
                }

                sa_a1 = null;

                if (!b_do)
                {
                    try
                    {
                        i_a1++;
                        b_do = false;
                        sa_a1 = rk4.GetSubKeyNames();
                        b_do = true;
                    }
                    catch (Exception ex1)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));
                    }

                    b_ok = false;

                    // Looks for an exact "BITS" name among the shell subkeys. If there is none,
                    // the earlier throw came from a key that was already gone.
                    foreach (string s_a1 in sa_a1)
                    {
                        if(s_a1 == "BITS")
                        {
                            b_ok = true;
                            break;
                        }
                    }

                    if(!b_ok)
                    {
                        s_Meldung = string.Empty;
                        s_Meldung += "Die Registrierung wurde bereits entfernt.";

                        return;
                    }                   

                    s_Meldung = string.Empty;
                    s_Meldung += "Die Registrierung konnte nicht entfernt werden.";
                    s_Meldung += System.Environment.NewLine;
                    s_Meldung += "Starten Sie das Programm als Administrator";
                    s_Meldung += System.Environment.NewLine;
                    s_Meldung += "und führen Sie die Funktion erneut aus.";

                    return;
                }
            }

            rk5 = null;

            if (rk4 != null)
            {
                try
                {
                    i_a1++;
                    // After a successful delete, this open normally returns null because the key
                    // is gone. An exception still ends the method with the optional admin notice.
                    rk5 = rk4.OpenSubKey("BITS", true);
                }
                catch (Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    if (l_abschlussmeldung_anzeigen)
                    {
                        cls_meldungen.p_v_programm_admin_rechte_noetig();
                    }

                    return;
                }
            }

            rk1 = null;
            rk2 = null;
            rk3 = null;
            rk4 = null;
            rk5 = null;
            sa_a1 = null;
        }

        ///<summary>Entfernen des Programms im Windows-Explorer, im Kontextmenü der xml-Dateien als erste Möglichkeit, das Programm zu starten.</summary>
        internal static void p_v_registry_explorer_km_entfernen_v2(bool l_abschlussmeldung_anzeigen)
        {
            // alle Startwerte mit einem Wert vorbelegen.
            cls_startwerte.p_v_default();

            #region Variablen
            // rk1 to rk4 follow HKEY_CURRENT_USER\SOFTWARE\Classes\Applications\er-viewer.exe, the
            // entry written by the second add variant.
            Microsoft.Win32.RegistryKey rk1 = null;
            Microsoft.Win32.RegistryKey rk2 = null;
            Microsoft.Win32.RegistryKey rk3 = null;
            Microsoft.Win32.RegistryKey rk4 = null;

            string[] sa_a1 = null;

            string s_Meldung = null;

            bool b_ok = false;
            bool b_do = false;

            int i_a1 = 0; // :Debug:
            #endregion Variablen

            rk1 = null;

            try
            {
                i_a1++;
                rk1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE", true);
            }
            catch (Exception ex1)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                if (l_abschlussmeldung_anzeigen)
                {
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                }

                return;
            }

            if (rk1 == null)
            {
                if (l_abschlussmeldung_anzeigen)
                {
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                }

                return;
            }

            rk2 = null;

            try
            {
                i_a1++;
                rk2 = rk1.OpenSubKey("Classes", true);
            }
            catch (Exception ex1)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                if (l_abschlussmeldung_anzeigen)
                {
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                }

                return;
            }

            if (rk2 == null)
            {
                if (l_abschlussmeldung_anzeigen)
                {
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                }

                return;
            }

            rk3 = null;

            try
            {
                i_a1++;
                rk3 = rk2.OpenSubKey("Applications", true);
            }
            catch (Exception ex1)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                if (l_abschlussmeldung_anzeigen)
                {
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                }

                return;
            }

            if (rk3 == null)
            {
                // Applications is created if absent, so the delete below always has a parent key.
                // On a profile without the entry, the delete then throws, and the listing reports
                // the registration as already removed.
                rk2.CreateSubKey("Applications");

                try
                {
                    i_a1++;
                    rk3 = rk2.OpenSubKey("Applications", true);
                }
                catch (Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    if (l_abschlussmeldung_anzeigen)
                    {
                        cls_meldungen.p_v_programm_admin_rechte_noetig();
                    }

                    return;
                }
            }

            if (rk3 == null)
            {
                if (l_abschlussmeldung_anzeigen)
                {
                    cls_meldungen.p_v_programm_admin_rechte_noetig();
                }

                return;
            }

            try
            {
                i_a1++;
                b_do = false;
                // Removes er-viewer.exe with its whole shell\open\command subtree. With true, a
                // missing key throws and sends the flow into the check below.
                rk3.DeleteSubKeyTree("er-viewer.exe", true);
                b_do = true;
            }
            catch (Exception ex1)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));
            }

            sa_a1 = null;

            if (!b_do)
            {
                try
                {
                    i_a1++;
                    b_do = false;
                    sa_a1 = rk3.GetSubKeyNames();
                    b_do = true;
                }
                catch (Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));
                }

                b_ok = false;

                // Exact, case-sensitive comparison against each subkey name of Applications.
                foreach (string s_a1 in sa_a1)
                {
                    if (s_a1 == "er-viewer.exe")
                    {
                        b_ok = true;
                        break;
                    }
                }

                // No such subkey means the throw came from a missing key, so the user is told it
                // was already removed, as information rather than as an error.
                if (!b_ok)
                {
                    s_Meldung = string.Empty;
                    s_Meldung += "Die Registrierung wurde bereits entfernt.";

                    if (l_abschlussmeldung_anzeigen)
                    {
                        cls_msgbox.p_f_frm_msgbox_information_ok(s_Meldung, true, null, true);
                    }

                    return;
                }

                // The subkey is still present after a failed delete, so the text asks the user to
                // restart as administrator and try again.
                s_Meldung = string.Empty;
                s_Meldung += "Die Registrierung konnte nicht entfernt werden.";
                s_Meldung += System.Environment.NewLine;
                s_Meldung += "Starten Sie das Programm als Administrator";
                s_Meldung += System.Environment.NewLine;
                s_Meldung += "und führen Sie die Funktion erneut aus.";

                if (l_abschlussmeldung_anzeigen)
                {
                    cls_msgbox.p_f_frm_msgbox_information_ok(s_Meldung, true, null, true);
                }

                return;
            }

            rk4 = null;

            if (rk3 != null)
            {
                try
                {
                    i_a1++;
                    // Opening the key again checks the delete: null means it is gone and selects
                    // the success message; a handle means it survived.
                    rk4 = rk3.OpenSubKey("er-viewer.exe", true);
                }
                catch (Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_a1));

                    cls_meldungen.p_v_programm_admin_rechte_noetig();

                    return;
                }

            }

            if (l_abschlussmeldung_anzeigen)
            {
                if (rk4 == null)
                {
                    cls_msgbox.p_f_frm_msgbox_warnung_ok("Die Entfernung der Registrierung wurde erfolgreich ausgeführt.", false, null, true);
                }
                else
                {
                    cls_msgbox.p_f_frm_msgbox_warnung_ok("Bei der Entfernung der Registrierung ist ein Fehler aufgetreten.", false, null, true);
                }
            }

            rk1 = null;
            rk2 = null;
            rk3 = null;
            rk4 = null;
            sa_a1 = null;
        }

        ///<summary>Entfernen des Programms im Windows-Explorer, im Kontextmenü der xml-Dateien als erste Möglichkeit, das Programm zu starten.</summary>
        internal static void p_v_registry_explorer_km_entfernen_v3(bool l_abschlussmeldung_anzeigen)
        {
            // alle Startwerte mit einem Wert vorbelegen.
            cls_startwerte.p_v_default();

            #region Variablen
            // Counterpart of the third add variant. The same five one-pass stages, gated by
            // b_do_a1 and b_write, undo its HKEY_CLASSES_ROOT, per-user Applications,
            // xml_auto_file and OpenWithList entries in that order.
            Microsoft.Win32.RegistryKey rk1 = null;
            object o1 = null;
            string[] sa_a1 = null;
            string s_Name_Programm = null;
            // s_Name_Zugriff holds the value name found to carry the program. s_Name_mru holds the
            // MRUList value's name and s_mrulist its letter string, the reverse of how the add
            // variant uses its two similar names.
            string s_Name_Zugriff = null;
            string s_Name_mru = null;
            string s_mrulist = null;
            bool b_vorhanden = false;
            bool b_do = false;
            bool b_write = false;
            int i_count = 0; // :Debug:
            byte b_do_a1 = 0;
            byte b_do_a2 = 0;
            byte b_do_a3 = 0;
            byte b_do_a4 = 0;
            byte b_do_a5 = 0;
            #endregion Variablen

            // With b_write false, the first and third stages (HKEY_CLASSES_ROOT) leave at their
            // break, and the per-user stages do the removal.
            b_write = false;

            b_do_a1 = 1;
            b_do_a2 = 1;

            for (; b_do_a2 == b_do_a1; b_do_a2++)
            {
                if (!b_write)
                {
                    break;
                }

                rk1 = null;

                try
                {
                    i_count++;
                    b_do = false;
                    // Opened only to test whether the entry exists; the delete goes through the
                    // parent Applications key, because DeleteSubKeyTree removes a child by name.
                    rk1 = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"Applications\er-viewer.exe", true);
                    b_do = true;
                }
                catch (Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                }

                if (!b_do)
                {
                    if (l_abschlussmeldung_anzeigen)
                    {
                        cls_meldungen.p_v_programm_admin_rechte_noetig();
                    }

                    return;
                }

                if (rk1 == null)
                {
                    break;
                }

                if (rk1 != null)
                {
                    rk1 = null;

                    try
                    {
                        i_count++;
                        rk1 = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"Applications", true);
                    }
                    catch (Exception ex1)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                    }

                    try
                    {
                        i_count++;
                        b_do = false;
                        rk1.DeleteSubKeyTree("er-viewer.exe", true);
                        b_do = true;
                    }
                    catch (Exception ex1)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                    }

                    if (!b_do)
                    {
                        break;
                    }
                }
            }

            b_do_a2 = 0;

            // Same stop rule as in the add variant: a stop reported by p_f_err sets b_do_a1 to 0
            // and skips every later stage.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                b_do_a1 = 0;
            }

            b_do_a3 = 1;

            for (; b_do_a3 == b_do_a1; b_do_a3++)
            {
                rk1 = null;

                try
                {
                    i_count++;
                    // Per-user presence test. If the entry is absent, the stage does nothing and
                    // b_do keeps its earlier value.
                    rk1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Classes\Applications\er-viewer.exe", true);
                }
                catch (Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                }

                if (rk1 != null)
                {
                    rk1 = null;

                    try
                    {
                        i_count++;
                        rk1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Classes\Applications", true);
                    }
                    catch (Exception ex1)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                    }

                    try
                    {
                        i_count++;
                        b_do = false;
                        // throwOnMissingSubKey is false here, so a key that vanished between the
                        // presence test and this call does not raise an error.
                        rk1.DeleteSubKeyTree("er-viewer.exe", false);
                        b_do = true;
                    }
                    catch (Exception ex1)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                    }

                    if (!b_do)
                    {
                        break;
                    }
                }
            }

            b_do_a3 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                b_do_a1 = 0;
            }

            b_do_a4 = 1;

            for (; b_do_a4 == b_do_a1; b_do_a4++)
            {
                if (!b_write)
                {
                    break;
                }

                rk1 = null;

                try
                {
                    i_count++;
                    rk1 = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"xml_auto_file\shell\open\command", true);
                }
                catch (Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                }

                if (rk1 != null)
                {
                    sa_a1 = null;

                    try
                    {
                        i_count++;
                        // The command key's values are scanned for data containing
                        // p_programm_name. The first match is deleted, so its name is kept in
                        // s_Name_Zugriff.
                        sa_a1 = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"xml_auto_file\shell\open\command", true).GetValueNames();
                    }
                    catch (Exception ex1)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                    }

                    if (sa_a1 != null)
                    {
                        o1 = null;
                        s_Name_Programm = string.Empty;
                        s_Name_Zugriff = string.Empty;
                        b_vorhanden = false;

                        foreach (string s_a1 in sa_a1)
                        {
                            // Skips the unnamed default value, which GetValueNames lists as an
                            // empty string. The per-user stage below has no such skip, so there
                            // the default command value itself can match and be deleted.
                            if (string.IsNullOrEmpty(s_a1))
                            {
                                continue;
                            }

                            o1 = null;
                            o1 = rk1.GetValue(s_a1);
                            s_Name_Programm = string.Empty;
                            s_Name_Programm = System.Convert.ToString(o1);

                            if (s_Name_Programm.Contains(cls_statics.p_eigenschaften.p_programm_name))
                            {
                                s_Name_Zugriff = string.Empty;
                                s_Name_Zugriff = s_a1;
                                b_vorhanden = true;
                                break;
                            }
                        }

                        if (b_vorhanden)
                        {
                            try
                            {
                                i_count++;
                                b_do = false;
                                // DeleteValue with true throws if the value has disappeared since
                                // it was read.
                                rk1.DeleteValue(s_Name_Zugriff, true);
                                b_do = true;
                            }
                            catch (Exception ex1)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                            }

                            if (!b_do)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            b_do_a4 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                b_do_a1 = 0;
            }

            b_do_a5 = 1;

            for (; b_do_a5 == b_do_a1; b_do_a5++)
            {
                rk1 = null;

                try
                {
                    i_count++;
                    rk1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Classes\xml_auto_file\shell\open\command", true);
                }
                catch (Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                }

                if (rk1 != null)
                {
                    sa_a1 = null;

                    try
                    {
                        i_count++;
                        sa_a1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Classes\xml_auto_file\shell\open\command", true).GetValueNames();
                    }
                    catch (Exception ex1)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                    }

                    if (sa_a1 != null)
                    {
                        o1 = null;
                        s_Name_Programm = string.Empty;
                        s_Name_Zugriff = string.Empty;
                        b_vorhanden = false;

                        foreach (string s_a1 in sa_a1)
                        {
                            o1 = null;
                            o1 = rk1.GetValue(s_a1);
                            s_Name_Programm = string.Empty;
                            s_Name_Programm = System.Convert.ToString(o1);

                            if (s_Name_Programm.Contains(cls_statics.p_eigenschaften.p_programm_name))
                            {
                                s_Name_Zugriff = string.Empty;
                                s_Name_Zugriff = s_a1;
                                b_vorhanden = true;
                                break;
                            }
                        }

                        if (b_vorhanden)
                        {
                            try
                            {
                                i_count++;
                                b_do = false;
                                rk1.DeleteValue(s_Name_Zugriff, true);
                                b_do = true;
                            }
                            catch (Exception ex1)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                            }

                            if (!b_do)
                            {
                                break;
                            }
                        }
                        else
                        {
                            // No matching value counts as success for this half of the stage.
                            b_do = true;
                        }
                    }
                }

                rk1 = null;

                try
                {
                    i_count++;
                    // The second half of the per-user stage runs unless the value delete above
                    // failed. It undoes the OpenWithList entry added by the add variant.
                    rk1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.xml\OpenWithList", true);
                }
                catch (Exception ex1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                }

                if (rk1 != null)
                {
                    sa_a1 = null;

                    try
                    {
                        i_count++;
                        sa_a1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.xml\OpenWithList", true).GetValueNames();
                    }
                    catch (Exception ex1)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                    }

                    if (sa_a1 != null)
                    {
                        o1 = null;
                        s_Name_Programm = string.Empty;
                        s_Name_Zugriff = string.Empty;
                        s_Name_mru = string.Empty;
                        s_mrulist = string.Empty;
                        b_vorhanden = false;

                        foreach (string s_a1 in sa_a1)
                        {
                            // As in the add variant, any value name containing MRUList is taken as
                            // the order list and left out of the program check.
                            if (s_a1.Contains("MRUList"))
                            {
                                s_Name_mru = string.Empty;
                                s_Name_mru = s_a1;

                                s_mrulist = string.Empty;
                                s_mrulist = System.Convert.ToString(rk1.GetValue(s_a1));

                                continue;
                            }

                            o1 = null;
                            o1 = rk1.GetValue(s_a1);
                            s_Name_Programm = string.Empty;
                            s_Name_Programm = System.Convert.ToString(o1);

                            // There is no break here, so when several entries contain the program
                            // name, s_Name_Zugriff ends as the last one in GetValueNames order,
                            // and only that one is removed.
                            if (s_Name_Programm.Contains(cls_statics.p_eigenschaften.p_programm_name))
                            {
                                s_Name_Zugriff = string.Empty;
                                s_Name_Zugriff = s_a1;
                                b_vorhanden = true;
                            }
                            else
                            {
                                continue;
                            }
                        }

                        if (b_vorhanden)
                        {
                            // All three names must be known before anything changes; without an
                            // MRUList value, this stage leaves without deleting the entry.
                            if(string.IsNullOrEmpty(s_Name_mru))
                            {
                                break;
                            }

                            if (string.IsNullOrEmpty(s_mrulist))
                            {
                                break;
                            }

                            if (string.IsNullOrEmpty(s_Name_Zugriff))
                            {
                                break;
                            }

                            try
                            {
                                i_count++;
                                b_do = false;
                                rk1.DeleteValue(s_Name_Zugriff, false);
                                b_do = true;
                            }
                            catch (Exception ex1)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                            }

                            if (!b_do)
                            {
                                break;
                            }

                            try
                            {
                                i_count++;
                                b_do = false;
                                // Removes the letter from the order string by plain replacement,
                                // for example entry "c" turns MRUList "cba" into "ba".
                                rk1.SetValue(s_Name_mru, s_mrulist.Replace(s_Name_Zugriff, string.Empty));
                                b_do = true;
                            }
                            catch (Exception ex1)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex1, false, true, false, string.Format("{0}", i_count));
                            }

                            if (!b_do)
                            {
                                break;
                            }
                        }
                        else
                        {
                            // An OpenWithList without the program's entry counts as already clean.
                            b_do = true;
                        }
                    }
                }
            }

            b_do_a5 = 0;

            // As in the add variant, the final message rests on the last b_do value; a stage
            // skipped through b_do_a1 leaves b_do as it was set before.
            if (l_abschlussmeldung_anzeigen)
            {
                if (b_do)
                {
                    cls_msgbox.p_f_frm_msgbox_warnung_ok("Die Entfernung der Registrierung wurde erfolgreich ausgeführt.", false, null, true);
                }
                else
                {
                    cls_msgbox.p_f_frm_msgbox_warnung_ok("Bei der Entfernung der Registrierung ist ein Fehler aufgetreten.", false, null, true);
                }
            }

            sa_a1 = null;
            rk1 = null;
        }
        #endregion Funktionen
    }
    #endregion cls_registry
}
