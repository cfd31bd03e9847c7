/*
 * Tests for the program's start routine, each run on the test thread while a timer answers or
 * closes the windows it opens, then checking its result, the collected message texts and the
 * static settings. p_programm_ordner puts the build's output files beside the program assembly.
 * p_f_mit_antwort wraps each start call, and pr_f_texte turns each closed message into searchable
 * text. The tests share the static cls_statics.p_eigenschaften, which is why the assembly disables
 * parallel runs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ns_er_viewer;
using Xunit;

namespace er_viewer.tests
{
    /// <summary>
    /// The start: cls_ablauf.p_f_app_start (as Main calls it) up to the main window, with the
    /// settings files and required files the build lays into the output folder.
    /// </summary>
    public class StartTests
    {
        /// <summary>
        /// The program folder: beside the program's assembly. A test runner that shadow-copies the
        /// assemblies leaves the other files in the output folder, so they are copied beside it.
        /// </summary>
        internal static string p_programm_ordner
        {
            get
            {
                string l_programm = Path.GetDirectoryName(typeof(cls_ablauf).Assembly.Location);
                // The trailing separator is trimmed so that the equality test works and
                // Substring(Length + 1) drops exactly the folder plus one separator: "/out/"
                // becomes "/out", and "/out/common/x.xsd" yields "common/x.xsd".
                string l_ausgabe = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');

                // Without shadow copying both paths match and nothing is copied.
                if (l_programm == l_ausgabe) return l_programm;
                foreach (string l_datei in Directory.GetFiles(l_ausgabe, "*", SearchOption.AllDirectories))
                {
                    string l_ziel = Path.Combine(l_programm, l_datei.Substring(l_ausgabe.Length + 1));
                    // Existing files are never overwritten, so later reads of the property copy
                    // nothing and a file already beside the assembly keeps its content.
                    if (File.Exists(l_ziel)) continue;
                    Directory.CreateDirectory(Path.GetDirectoryName(l_ziel));
                    File.Copy(l_datei, l_ziel);
                }
                return l_programm;
            }
        }

        /// <summary>
        /// Runs l_aktion while a timer on this thread answers the windows it opens: l_antwort
        /// handles a window and returns true; any other modal window (a message) is closed. Returns
        /// the texts (title and all controls) of the closed messages.
        /// </summary>
        internal static List<string> p_f_mit_antwort(Action l_aktion, Func<Form, bool> l_antwort = null)
        {
            var l_geschlossen = new List<string>();
            var l_erledigt = new HashSet<Form>();
            // A Windows Forms timer ticks through this thread's message loop, so it fires only
            // while l_aktion runs one, for example inside ShowDialog or Application.Run; 100 ms is
            // the polling interval.
            var l_timer = new Timer { Interval = 100 };
            l_timer.Tick += (s, e) =>
            {
                // The list is a snapshot, because closing a form changes Application.OpenForms
                // during the loop.
                foreach (Form l_f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Hidden forms are not marked as done, so a later tick looks at them again
                    // once they show; forms of other threads are never touched.
                    if (l_f.InvokeRequired || !l_f.Visible || l_erledigt.Contains(l_f)) continue;
                    l_erledigt.Add(l_f);
                    // When the handler returns true it owns the form; a non-modal form it declines
                    // is left open.
                    if (l_antwort != null && l_antwort(l_f)) continue;
                    if (!l_f.Modal) continue;
                    l_geschlossen.Add(pr_f_texte(l_f));
                    l_f.Close();
                }
            };
            l_timer.Start();
            // The timer is stopped and disposed even if the action throws, and then no message
            // list is returned.
            try { l_aktion(); }
            finally { l_timer.Stop(); l_timer.Dispose(); }
            return l_geschlossen;
        }

        private static string pr_f_texte(Control l_control)
        {
            // Recursive: a control's own text, then the texts of every child at any depth, joined
            // by newlines, so a search finds labels and buttons inside a message.
            return l_control.Text + "\n" + string.Join("\n", l_control.Controls.Cast<Control>().Select(pr_f_texte));
        }

        [Fact]
        public void Start_zeigt_das_Hauptfenster_mit_den_Einstellungen_der_ini()
        {
            string l_ini = Path.Combine(p_programm_ordner, "er_viewer.ini");
            string l_ini_text = File.ReadAllText(l_ini);
            List<string> l_menue = null;
            bool l_erg = false;

            // The handler records the main window's menu captions and closes it, which lets the
            // start finish; any modal window besides it would count as a message.
            List<string> l_meldungen = p_f_mit_antwort(() => l_erg = cls_ablauf.p_f_app_start(new string[0]), l_f =>
            {
                if (!(l_f is frm_bedienung)) return false;
                l_menue = l_f.MainMenuStrip.Items.Cast<ToolStripItem>().Select(l_i => l_i.Text).ToList();
                l_f.Close();
                return true;
            });

            // The texts of the closed messages serve as the failure text, so a failed start shows
            // why.
            Assert.True(l_erg, string.Join("\n---\n", l_meldungen));
            Assert.Empty(l_meldungen);
            Assert.Equal(new[] { "Datei", "Rechnung", "Datenbank", "Extras", "Hilfe" }, l_menue);
            // Lite: the gated modules stay off; the values come from the shipped settings file
            Assert.False(cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren);
            Assert.Equal("PDF", cls_statics.p_eigenschaften.p_ini_standard_drucker);
            Assert.Equal("/var/lib/er_viewer/ER_VIEWER.FDB", cls_statics.p_eigenschaften.p_ini_datenbank);
            // at the end the settings file is written anew from the same values
            Assert.Equal(l_ini_text, File.ReadAllText(l_ini));
        }

        [Fact]
        public void Hilfe_Option_zeigt_die_Hilfe_und_endet_mit_geschriebener_ini_ohne_Sicherung()
        {
            string l_ini = Path.Combine(p_programm_ordner, "er_viewer.ini");
            string l_ini_text = File.ReadAllText(l_ini);
            bool l_erg = false;

            // No handler is given, so every modal window, including the help text, is closed and
            // collected.
            List<string> l_meldungen = p_f_mit_antwort(() => l_erg = cls_ablauf.p_f_app_start(new[] { "/?" }));

            Assert.True(l_erg, string.Join("\n---\n", l_meldungen));
            Assert.Contains(l_meldungen, l_t => l_t.Contains("Befehlszeilenargumente"));
            Assert.Null(cls_statics.p_eigenschaften.p_frm_bedienung);
            // the exit phase writes the settings file anew and deletes its dated backup copy
            Assert.Equal(l_ini_text, File.ReadAllText(l_ini));
            Assert.Empty(Directory.GetFiles(p_programm_ordner, "er_viewer_*.ini"));
        }

        [Fact]
        public void Start_bricht_bei_einer_fehlenden_Datei_mit_der_Liste_ab()
        {
            string l_datei = Path.Combine(p_programm_ordner, "common", "UBL-XAdESv141-2.1.xsd");
            List<string> l_meldungen = null;
            bool l_erg = true;

            // Renaming makes the required file missing; the finally block renames it back even if
            // the start throws.
            File.Move(l_datei, l_datei + ".weg");
            try
            {
                l_meldungen = p_f_mit_antwort(() => l_erg = cls_ablauf.p_f_app_start(new string[0]));
            }
            finally
            {
                File.Move(l_datei + ".weg", l_datei);
            }

            Assert.False(l_erg);
            Assert.Null(cls_statics.p_eigenschaften.p_frm_bedienung);
            Assert.Contains(l_meldungen, l_t => l_t.Contains("Diese Dateien wurden nicht gefunden") && l_t.Contains("UBL-XAdESv141-2.1.xsd"));
        }

        [Fact]
        public void Ein_ungueltiger_Wert_der_ini_wird_abgelehnt()
        {
            // A uniquely named temporary copy keeps the shipped settings file unchanged.
            string l_ini = Path.Combine(Path.GetTempPath(), "er_viewer_start_" + Guid.NewGuid().ToString("N") + ".ini");
            List<string> l_meldungen = null;
            bool l_erg = true;

            File.WriteAllText(l_ini, File.ReadAllText(Path.Combine(p_programm_ordner, "er_viewer.ini"))
                .Replace("FormRechnungBreite=600", "FormRechnungBreite=breit"));
            try
            {
                // Fresh settings with default values and the temporary file path are set up, so
                // that parsing and checking run without the rest of the start.
                cls_statics.p_eigenschaften = new cls_eigenschaften();
                cls_statics.p_eigenschaften.p_f_default_werte();
                cls_statics.p_eigenschaften.p_f_default_werte_eigene();
                cls_statics.p_eigenschaften.p_ini_datei = l_ini;

                Assert.NotNull(cls_ini.p_f_ini_auswerten_v4(l_ini));
                l_meldungen = p_f_mit_antwort(() => l_erg = cls_ini.p_f_ini_werte_pruefen());
            }
            finally
            {
                File.Delete(l_ini);
            }

            Assert.False(l_erg);
            // Only the invalid key may be reported; naming the neighbouring height key as well
            // would fail the test.
            Assert.Contains(l_meldungen, l_t => l_t.Contains("FormRechnungBreite") && !l_t.Contains("FormRechnungHoehe"));
        }

        [Fact]
        public void Laufende_Instanzen_unter_Mono_werden_gezaehlt_und_die_Lizenz_weist_eine_weitere_ab()
        {
            var l_prozesse = new List<Process>();
            List<string> l_meldungen = null;
            bool l_erg = true;
            int l_anzahl = 0;

            // The static settings are cleared and minimal start values are built before the
            // instance count is read.
            cls_statics.p_eigenschaften = null;
            cls_startwerte.p_v_minimal();
            cls_statics.p_eigenschaften.p_programm_name = "er_viewer";
            try
            {
                // the program's exe under Mono, twice: the second refuses itself and keeps its message open
                for (int i = 0; i < 100 && l_anzahl < 2; i++)
                {
                    if (l_prozesse.Count == l_anzahl)
                    {
                        l_prozesse.Add(Process.Start(new ProcessStartInfo("mono", "er_viewer.exe") { UseShellExecute = false, WorkingDirectory = p_programm_ordner }));
                    }
                    System.Threading.Thread.Sleep(100);
                    l_anzahl = cls_programm_instanz.p_f_laufende_programm_instanz_pruefen();
                }
                Assert.Equal(2, l_anzahl);

                // With two instances running, this start must refuse itself with the licence
                // message.
                l_meldungen = p_f_mit_antwort(() => l_erg = cls_ablauf.p_f_app_start(new string[0]));
            }
            finally
            {
                // Every started process is killed, even when an assertion above fails.
                foreach (Process l_p in l_prozesse) { l_p.Kill(); }
            }

            Assert.False(l_erg);
            Assert.Contains(l_meldungen, l_t => l_t.Contains("Es stehen nicht ausreichend Lizenzen zur Verfügung."));
        }
    }
}
