/*
 * Covers the error path, the error-log file, text wrapping and the program's message window, all
 * against the static program state in cls_statics. Each test replaces cls_statics.p_eigenschaften
 * through pr_f_eigenschaften, and Dispose restores the previous object so one test's settings do
 * not reach the next. Calls that open a frm_msgbox go through pr_f_antworten. It runs them on a
 * separate STA thread, where a Forms timer answers each visible window and records its text. Any
 * exception from that thread is rethrown on the test thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ns_er_viewer;
using Xunit;

namespace er_viewer.tests
{
    /// <summary>
    /// Core classes: the error path (cls_try / cls_stop record into the lists of cls_eigenschaften
    /// as the settings say and return the stop flag), the error-log file, and the project's own
    /// message window shown and answered under Xvfb.
    /// </summary>
    public class CoreTests : IDisposable
    {
        // The program's state is static: each test works on its own cls_eigenschaften and the
        // one before is put back afterwards.
        readonly cls_eigenschaften pr_eigenschaften_vorher = cls_statics.p_eigenschaften;

        // Text rendering as the program's Main sets it (the message label is measured with it).
        static CoreTests()
        {
            // This has to run before the process creates its first window, so the static
            // constructor runs it once, ahead of the first test instance.
            Application.SetCompatibleTextRenderingDefault(false);
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so the field holds whatever object was
        /// current when this test began.
        /// </summary>
        public void Dispose()
        {
            cls_statics.p_eigenschaften = pr_eigenschaften_vorher;
        }

        // Fresh properties with the settings of p_f_default_werte (individuell).
        static cls_eigenschaften pr_f_eigenschaften()
        {
            // Cleared first so that the object read back afterwards is the one from p_v_minimal
            // and not a previous test's.
            cls_statics.p_eigenschaften = null;
            cls_startwerte.p_v_minimal();
            cls_eigenschaften l_eig = cls_statics.p_eigenschaften;
            // All four modes start at individuell; single tests then lower one to none or raise it
            // to alle.
            l_eig.p_ini_try_meldung_anzeigen = pc_enum.try_stop_modus.individuell;
            l_eig.p_ini_try_meldung_schreiben = pc_enum.try_stop_modus.individuell;
            l_eig.p_ini_stop_meldung_anzeigen = pc_enum.try_stop_modus.individuell;
            l_eig.p_ini_stop_meldung_schreiben = pc_enum.try_stop_modus.individuell;
            return l_eig;
        }

        // Runs l_aktion on an STA thread; a timer presses l_button in every frm_msgbox shown and
        // collects the message texts.
        static List<string> pr_f_antworten(string l_button, Action l_aktion, Action<frm_msgbox> l_pruefen = null)
        {
            // Both the texts and the exception are captured by the thread lambda and read after
            // Join.
            var l_texte = new List<string>();
            Exception l_fehler = null;
            var l_thread = new Thread(() =>
            {
                // A Forms timer raises Tick only through its own thread's message loop, so it
                // fires while a window opened by l_aktion runs that loop.
                var l_timer = new System.Windows.Forms.Timer { Interval = 100 };
                l_timer.Tick += (s, e) =>
                {
                    // ToList takes a copy because clicking a button closes the form and changes
                    // OpenForms during the loop.
                    foreach (frm_msgbox l_frm in Application.OpenForms.OfType<frm_msgbox>().ToList())
                    {
                        // Skips windows owned by another thread and windows that are not yet, or
                        // no longer, visible.
                        if (l_frm.InvokeRequired || !l_frm.Visible) continue;
                        l_texte.Add(l_frm.p_lbl_meldung);
                        // The check runs before the button is pressed, while the window's controls
                        // still exist and are laid out.
                        l_pruefen?.Invoke(l_frm);
                        ((Button)l_frm.Controls.Find(l_button, true)[0]).PerformClick();
                    }
                };
                l_timer.Start();
                try { l_aktion(); }
                catch (Exception ex) { l_fehler = ex; }
                finally { l_timer.Stop(); l_timer.Dispose(); }
            });
            // Windows Forms windows need a single-threaded apartment.
            l_thread.SetApartmentState(ApartmentState.STA);
            l_thread.Start();
            // After 60 s without an answer the test fails with this text instead of hanging.
            Assert.True(l_thread.Join(60000), "Meldungsfenster wurde nicht beantwortet");
            // Rethrown here so that a failure inside the STA thread fails the test.
            if (l_fehler != null) throw l_fehler;
            return l_texte;
        }

        [Fact]
        public void Try_Fehler_wird_nach_Einstellung_aufgezeichnet_und_gibt_den_ersten_Schalter_zurueck()
        {
            cls_eigenschaften l_eig = pr_f_eigenschaften();
            // With display set to none no window opens, so the call can run on the test thread
            // without pr_f_antworten.
            l_eig.p_ini_try_meldung_anzeigen = pc_enum.try_stop_modus.none;

            // as cls_stop.p_f_err: the first flag is the stop value, the second asks for the message
            bool l_stop = cls_try.p_f_err(new InvalidOperationException("Datei kaputt"), false, true, false, "7");

            Assert.False(l_stop);
            // Exactly one entry is recorded. It names the calling test method, the given position
            // and the exception's message.
            string l_zeile = Assert.Single(l_eig.p_liste_error_meldungen);
            Assert.Contains("Try_Fehler_wird_nach_Einstellung_aufgezeichnet_und_gibt_den_ersten_Schalter_zurueck", l_zeile);
            Assert.Contains("Position 7", l_zeile);
            Assert.Contains("Datei kaputt", l_zeile);

            // individuell: a call that asks for nothing stays out; a stop is recorded; alle: always in
            cls_try.p_f_err(new Exception("a"), false, false, false, "8");
            // Under individuell, a call with both flags false adds nothing, so the count stays at
            // 1.
            Assert.Single(l_eig.p_liste_error_meldungen);
            // A stop value of true is returned and also recorded, even though no message was asked
            // for.
            Assert.True(cls_try.p_f_err(new Exception("b"), true, false, false, "9"));
            Assert.Equal(2, l_eig.p_liste_error_meldungen.Count);
            // Under alle, every call is recorded, including one that asks for nothing.
            l_eig.p_ini_try_meldung_schreiben = pc_enum.try_stop_modus.alle;
            cls_try.p_f_err(new Exception("c"), false, false, false, "10");
            Assert.Equal(3, l_eig.p_liste_error_meldungen.Count);
        }

        [Fact]
        public void Fehlerliste_wird_in_die_Fehler_log_Datei_geschrieben()
        {
            cls_eigenschaften l_eig = pr_f_eigenschaften();
            // A unique file name in the temp folder keeps parallel or repeated runs from sharing a
            // log.
            l_eig.p_err_log_datei = Path.Combine(Path.GetTempPath(), "core_" + Guid.NewGuid().ToString("N") + "_err.log");
            l_eig.p_ini_stop_meldung_anzeigen = pc_enum.try_stop_modus.none;

            l_eig.p_stop = cls_stop.p_f_err(true, true, false, "3");
            // The return value replaces the list. When called with true, the list comes back empty
            // after being written, which the next assertions check.
            l_eig.p_liste_error_meldungen = cls_fehler_loggen.p_f_liste_meldungen_schreiben(l_eig.p_liste_error_meldungen, true);

            Assert.True(l_eig.p_stop);
            Assert.Empty(l_eig.p_liste_error_meldungen);
            // The log line has the form "Stop in <class>.<method>, Position <n>".
            Assert.Contains("Stop in CoreTests.Fehlerliste_wird_in_die_Fehler_log_Datei_geschrieben, Position 3", File.ReadAllText(l_eig.p_err_log_datei));
            File.Delete(l_eig.p_err_log_datei);
        }

        [Fact]
        public void Umbruch_schneidet_ein_Wort_ohne_Leerzeichen_an_der_Grenze()
        {
            pr_f_eigenschaften();
            // The link has no spaces, so it can only be cut at the width limit.
            string l_link = "https://example.org/rechnungen/2025/R-0815";
            string l_nl = Environment.NewLine;

            // plain, as a bullet, and as bullets per line
            Assert.Equal("Siehe" + l_nl + "https://example.org/" + l_nl + "rechnungen/2025/R-08" + l_nl + "15", cls_texte.p_f_text_umbrechen("Siehe " + l_link, 20));
            // v2 puts "- " before the first piece and two spaces before each continuation. The
            // prefix is not counted in the 20, so the first line is 22 characters long.
            Assert.Equal("- https://example.org/" + l_nl + "  rechnungen/2025/R-08" + l_nl + "  15", cls_texte.p_f_text_umbrechen_v2(l_link, 20));
            // v3 splits the input at line breaks and makes each line its own bullet. Only the long
            // line wraps.
            Assert.Equal("- kurz" + l_nl + "- https://example.org/" + l_nl + "  rechnungen/2025/R-08" + l_nl + "  15", cls_texte.p_f_text_umbrechen_v3("kurz\r\n" + l_link, 20));
        }

        [Fact]
        public void Warnung_ok_cancel_wird_angezeigt_und_Abbrechen_liefert_Cancel()
        {
            pr_f_eigenschaften();
            DialogResult l_dr = DialogResult.None;

            // btn_beenden is the button that makes the warning return Cancel.
            List<string> l_texte = pr_f_antworten("btn_beenden", () =>
                l_dr = cls_msgbox.p_f_frm_msgbox_warnung_ok_cancel("Weiter speichern?"));

            // Exactly one window opened, and its label shows the passed text unchanged.
            Assert.Equal(new[] { "Weiter speichern?" }, l_texte);
            Assert.Equal(DialogResult.Cancel, l_dr);
        }

        [Fact]
        public void Stop_Folge_zeigt_nur_die_erste_Meldung()
        {
            cls_eigenschaften l_eig = pr_f_eigenschaften();

            List<string> l_texte = pr_f_antworten("btn_ok", () =>
            {
                // Both stops are recorded, but only the first opens a window. The two assertions
                // below check this.
                l_eig.p_stop = cls_stop.p_f_err(true, true, false, "1");
                l_eig.p_stop = cls_stop.p_f_err(true, true, false, "2");
            });

            Assert.Single(l_texte);
            Assert.Contains("Position 1", l_texte[0]);
            Assert.Equal(2, l_eig.p_liste_error_meldungen.Count);
        }

        [Fact]
        public void Meldung_mit_zwei_Zeilen_hat_im_Label_Platz_fuer_beide_Zeilen()
        {
            pr_f_eigenschaften();
            int l_hoehe = 0, l_text_hoehe = 0;

            pr_f_antworten("btn_ok", () => cls_msgbox.p_f_frm_msgbox_error_ok("Stop in cls_rechnung_02.p_f_analysieren\nPosition 8"), l_frm =>
            {
                Label l_lbl = (Label)l_frm.Controls.Find("lbl_meldung", true)[0];
                // The height available for text is the label's client height minus its vertical
                // padding.
                l_hoehe = l_lbl.ClientSize.Height - l_lbl.Padding.Vertical;
                // Measured with TextRenderer, which matches the GDI rendering chosen in the static
                // constructor.
                l_text_hoehe = TextRenderer.MeasureText(l_lbl.Text, l_lbl.Font).Height;
            });

            // The text must measure at least two font lines high, which shows the line break was
            // kept, and it must fit in the label. On failure both heights are reported.
            Assert.True(l_text_hoehe >= 2 * cls_statics.p_font_ms_sans_serif_9.Height && l_hoehe >= l_text_hoehe, l_hoehe + " < " + l_text_hoehe);
        }
    }
}
