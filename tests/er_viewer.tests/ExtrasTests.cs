/*
 * Tests for the Extras menu (options, Explorer registration, desktop shortcut) and the update
 * check. Each test first rebuilds the shared static properties in cls_statics.p_eigenschaften
 * through pr_v_eigenschaften, then drives one menu function through StartTests.p_f_mit_antwort,
 * which runs it while dialogs are answered, and checks the returned message texts. The options
 * test works on a copy of the shipped settings file in a temp folder. The registration test writes
 * under HKEY_CURRENT_USER and removes its entries again. The shortcut test points the desktop at a
 * temp folder. The update test starts a Python stub server on the port named in the settings file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using ns_er_viewer;
using Xunit;

namespace er_viewer.tests
{
    /// <summary>
    /// Menu Extras (Optionen, Explorer registration, desktop shortcut) and Hilfe / Auf Update
    /// prüfen against the loopback server of stubs/update_server.
    /// </summary>
    public class ExtrasTests
    {
        /// <summary>
        /// The settings file that ships beside the program; the options test writes to a copy, the
        /// other tests only read it.
        /// </summary>
        private static readonly string pr_shipped_ini = Path.Combine(StartTests.p_programm_ordner, "er_viewer.ini");

        // The program's properties as the start leaves them: defaults, program information, the
        // shipped settings file read.
        private static void pr_v_eigenschaften(string l_ini)
        {
            // A fresh object drops whatever an earlier test left in the shared properties; the
            // defaults come first so the settings file read last can override them.
            cls_statics.p_eigenschaften = new cls_eigenschaften();
            cls_statics.p_eigenschaften.p_f_default_werte();
            cls_statics.p_eigenschaften.p_f_default_werte_eigene();
            cls_statics.p_eigenschaften.p_assembly = typeof(cls_ablauf).Assembly;
            cls_statics.p_eigenschaften.p_lite = true;
            // Program information must be built before the settings file is read; a false result
            // fails the test here rather than later.
            Assert.True(cls_info.p_f_programm_infos_erstellen());
            cls_statics.p_eigenschaften.p_ini_datei = l_ini;
            cls_statics.p_eigenschaften.p_ini_file = cls_ini.p_f_ini_auswerten_v4(l_ini);
        }

        private static string pr_f_temp_ordner()
        {
            // The "N" format gives 32 hex digits without dashes, so each call gets its own folder
            // and parallel or repeated runs do not collide.
            string l_ordner = Path.Combine(Path.GetTempPath(), "er_viewer_extras_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(l_ordner);
            return l_ordner;
        }

        [Fact]
        public void Optionen_werden_in_die_ini_geschrieben_und_wieder_gelesen()
        {
            string l_ordner = pr_f_temp_ordner();
            string l_ini = Path.Combine(l_ordner, "er_viewer.ini");
            string l_pdf = Path.Combine(l_ordner, "pdf");
            bool l_erg = false;

            // The copy keeps the shipped file unchanged for the other tests, since saving the
            // options rewrites l_ini.
            File.Copy(pr_shipped_ini, l_ini);
            Directory.CreateDirectory(l_pdf);
            pr_v_eigenschaften(l_ini);

            // first a folder that does not exist (refused with a message), then an existing one
            List<string> l_meldungen = StartTests.p_f_mit_antwort(
                () => l_erg = cls_extras_optionen.p_f_frm_optionen_oeffnen(pc_enum.frm_extras_optionen_modus.pfade, null), l_f =>
                {
                    // Returning false leaves every other window, such as the refusal message, to
                    // p_f_mit_antwort, whose texts end up in l_meldungen.
                    if (!(l_f is frm_extras_optionen)) return false;
                    Control l_tb = l_f.Controls.Find("tb_pdf_ausgabe_pfad", true)[0];
                    Button l_ok = (Button)l_f.Controls.Find("btn_ok", true)[0];
                    // the clicks run after this timer tick, so the timer answers the message in between
                    l_f.BeginInvoke((MethodInvoker)(() =>
                    {
                        l_tb.Text = Path.Combine(l_ordner, "fehlt");
                        l_ok.PerformClick();
                        l_tb.Text = l_pdf;
                        l_ok.PerformClick();
                    }));
                    // True marks the options window as handled; the queued clicks close it.
                    return true;
                });

            Assert.True(l_erg);
            Assert.Contains(l_meldungen, l_t => l_t.Contains("Das angegebene Verzeichnis konnte nicht gefunden werden") && l_t.Contains("fehlt"));
            string l_text = File.ReadAllText(l_ini);
            // The trailing line break checks the whole value, so a saved path that only starts
            // with l_pdf does not pass.
            Assert.Contains("PDFAusgabePfad=" + l_pdf + "\n", l_text);
            // The refused folder must not have reached the file, even though the second click
            // saved.
            Assert.DoesNotContain("fehlt", l_text);
            // Saving must keep the loopback update server that the shipped file names.
            Assert.Contains("UpdateServer=http://127.0.0.1:", l_text);

            // read again as at the next start
            cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad = "default";
            Assert.NotNull(cls_ini.p_f_ini_auswerten_v4(l_ini));
            Assert.Equal(l_pdf, cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad);
            Directory.Delete(l_ordner, true);
        }

        [Fact]
        public void Registrierung_hinzufuegen_und_entfernen_hinterlaesst_keinen_Eintrag()
        {
            // Both keys live under the current user's hive, so the test needs no administrator
            // rights.
            const string l_app = @"Software\Classes\Applications\er-viewer.exe";
            const string l_xml = @"Software\Classes\xml_auto_file\shell\open\command";
            pr_v_eigenschaften(pr_shipped_ini);
            string l_programm = typeof(cls_ablauf).Assembly.Location;

            List<string> l_meldungen = StartTests.p_f_mit_antwort(() => cls_menue_funktionen.p_v_registry_explorer_km_hinzufuegen_v3());
            Assert.Contains(l_meldungen, l_t => l_t.Contains("Die Registrierung wurde erfolgreich ausgeführt."));
            using (RegistryKey l_key = Registry.CurrentUser.OpenSubKey(l_app + @"\shell\open\command"))
            {
                // The unnamed default value holds the command line, with the program and "%1" each
                // quoted so that paths with spaces survive.
                Assert.Equal("\"" + l_programm + "\" \"%1\"", l_key.GetValue(string.Empty));
            }
            using (RegistryKey l_key = Registry.CurrentUser.OpenSubKey(l_xml))
            {
                Assert.Equal("\"" + l_programm + "\" \"%1\"", l_key.GetValue(string.Empty));
            }

            l_meldungen = StartTests.p_f_mit_antwort(() => cls_menue_funktionen.p_v_registry_explorer_km_entfernen_v3());
            Assert.Contains(l_meldungen, l_t => l_t.Contains("Die Entfernung der Registrierung wurde erfolgreich ausgeführt."));
            // The application key must be gone completely after removal.
            Assert.Null(Registry.CurrentUser.OpenSubKey(l_app));
            using (RegistryKey l_key = Registry.CurrentUser.OpenSubKey(l_xml))
            {
                // The xml_auto_file key may stay, but none of its values may still point at the
                // program.
                Assert.True(l_key == null || l_key.GetValueNames().All(l_n => !Convert.ToString(l_key.GetValue(l_n)).Contains(l_programm)));
            }
        }

        [Fact]
        public void Desktop_Verknuepfung_mit_dem_Programm_als_Ziel()
        {
            string l_desktop = pr_f_temp_ordner();
            // The old value is restored in finally, so later tests see the real desktop setting.
            string l_alt = Environment.GetEnvironmentVariable("XDG_DESKTOP_DIR");
            List<string> l_meldungen = null;
            byte[] l_lnk = null;

            // the desktop folder (Mono reads it from XDG_DESKTOP_DIR) in a temp folder
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", l_desktop);
            try
            {
                pr_v_eigenschaften(pr_shipped_ini);
                l_meldungen = StartTests.p_f_mit_antwort(() => cls_menue_funktionen.p_v_verknuepfung_erstellen());
                l_lnk = File.ReadAllBytes(Path.Combine(l_desktop, "Muster E-Rechnung Viewer.lnk"));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", l_alt);
            }

            Assert.Contains(l_meldungen, l_t => l_t.Contains("wurde erfolgreich auf dem Desktop erstellt."));
            // shell link: header size 0x4C, then the link info whose local base path is the target
            Assert.Equal(0x4C, BitConverter.ToInt32(l_lnk, 0));
            // Offset 16 inside the LinkInfo holds LocalBasePathOffset, counted from the LinkInfo
            // start. Adding the 0x4C header size gives the absolute position of the path.
            int l_pfad = 0x4C + BitConverter.ToInt32(l_lnk, 0x4C + 16);
            // The base path is a zero-terminated ANSI string, so its length runs up to the next
            // zero byte.
            Assert.Equal(typeof(cls_ablauf).Assembly.Location, Encoding.Default.GetString(l_lnk, l_pfad, Array.IndexOf(l_lnk, (byte)0, l_pfad) - l_pfad));
            Directory.Delete(l_desktop, true);
        }

        [Fact]
        public void Update_Pruefung_gegen_den_Server_der_ini()
        {
            pr_v_eigenschaften(pr_shipped_ini);
            // The address comes from the settings file; the loopback host keeps the check off the
            // real network.
            var l_server = new Uri(cls_internet.p_f_server_adresse());
            Assert.Equal("127.0.0.1", l_server.Host);

            // no server running: the program says it has no connection
            List<string> l_meldungen = StartTests.p_f_mit_antwort(() => cls_menue_funktionen.p_v_hilfe_update_check());
            // Nothing listens on the port yet, so this exercises the no-connection branch.
            Assert.Contains(l_meldungen, l_t => l_t.Contains(pc_txt.fehler_kein_www_zugang));

            using (Process l_prozess = pr_f_server_starten(l_server.Port, "99.1.0.0"))
            {
                try
                {
                    l_meldungen = StartTests.p_f_mit_antwort(() => cls_menue_funktionen.p_v_hilfe_update_check());
                }
                finally
                {
                    // Killing in finally stops the server even when the check throws, so the port
                    // is free for the next run.
                    l_prozess.Kill();
                }
            }
            Assert.Contains(l_meldungen, l_t => l_t.Contains(pc_txt.neue_version_steht_zur_verfuegung) && l_t.Contains("99.1.0.0"));
        }

        // stubs/update_server/update_server.py, found from this source file's place in the repo
        private static Process pr_f_server_starten(int l_port, string l_version, [CallerFilePath] string l_quelle = "")
        {
            // CallerFilePath supplies this source file's compile-time path, and two levels up
            // reaches the repository root.
            string l_skript = Path.Combine(Path.GetDirectoryName(l_quelle), "..", "..", "stubs", "update_server", "update_server.py");
            // python3 must be on PATH; the script path is quoted so that folders with spaces still
            // work.
            var l_prozess = Process.Start(new ProcessStartInfo("python3", "\"" + l_skript + "\" " + l_port + " " + l_version)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // Waiting for "ready" keeps the check from racing the server's start-up; if the
            // process exits first, ReadLine returns null and the assertion fails.
            Assert.Equal("ready", l_prozess.StandardOutput.ReadLine());
            return l_prozess;
        }
    }
}
