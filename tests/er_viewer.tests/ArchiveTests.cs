/*
 * Integration tests for the viewer's Firebird archive. A class fixture creates one new database
 * and archives two generated UBL invoices. The tests then drive the program's static archive,
 * search and backup functions and its search window, and check row counts, grid rows and message
 * texts. All of them share the global settings object cls_statics.p_eigenschaften: the fixture
 * fills it, and the constructor resets its stop flags before each test. Every call that may open a
 * modal window runs inside pr_f_fenster_schliessen, which closes those windows and returns their
 * texts. The thread culture is switched to de-DE and restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ns_er_viewer;
using Xunit;

namespace er_viewer.tests
{
    /// <summary>
    /// Archive database (behind the Lite gate, called directly) against the real Firebird server
    /// (.ci/firebird_setup.sh): the program creates the database and its tables, archives two
    /// invoices, refuses one archived already, finds them in the search window and opens one,
    /// and makes the database backup.
    /// </summary>
    public class ArchiveTests : IClassFixture<ArchiveTests.cls_archiv>, IDisposable
    {
        // The program works in the German date and number format.
        private static readonly CultureInfo pr_kultur_de = new CultureInfo("de-DE");
        /// <summary>
        /// The thread's culture on entry; Dispose restores it so the German culture does not stay
        /// on the runner's thread.
        /// </summary>
        private readonly CultureInfo pr_kultur;

        /// <summary>
        /// One new database per test run, in the folder the setup script prepares for the server
        /// (the settings' Datenbank key points there too), with the two invoices archived.
        /// </summary>
        public class cls_archiv : IDisposable
        {
            /// <summary>
            /// Unique temporary root folder; every subfolder comes from pr_f_ordner below it.
            /// </summary>
            internal string p_ordner;
            /// <summary>
            /// Invoice A (R-A-1, Nordwind) and invoice B (R-B-2, Suedstern), both archived by the
            /// fixture; the duplicate test archives B again.
            /// </summary>
            internal cls_rechnung_02 p_rechnung_a;
            internal cls_rechnung_02 p_rechnung_b;

            /// <summary>
            /// Setup runs in de-DE, and the finally block restores the old culture even when an
            /// assertion in setup throws.
            /// </summary>
            public cls_archiv()
            {
                CultureInfo l_kultur = Thread.CurrentThread.CurrentCulture;
                Thread.CurrentThread.CurrentCulture = pr_kultur_de;
                try { pr_v_anlegen(); }
                finally { Thread.CurrentThread.CurrentCulture = l_kultur; }
            }

            /// <summary>
            /// The order matters: start values and settings first, then creating the database, and
            /// only then archiving A and B.
            /// </summary>
            private void pr_v_anlegen()
            {
                cls_startwerte.p_v_default();
                cls_eigenschaften l_e = cls_statics.p_eigenschaften;
                // the program's start values (lists of the database columns), as the start sets them
                if (l_e.p_liste_aller_aktuell_erforderlichen_spalten == null) { Assert.True(l_e.p_f_default_werte_eigene()); }
                p_ordner = Path.Combine(Path.GetTempPath(), "er_archiv_" + Guid.NewGuid().ToString("N"));
                // The folder the setup script prepares is used if it exists, otherwise /tmp; a
                // GUID in the name gives each run its own database file.
                string l_db_ordner = Directory.Exists("/var/lib/er_viewer") ? "/var/lib/er_viewer" : "/tmp";
                l_e.p_ini_datenbank = l_db_ordner + "/test_" + Guid.NewGuid().ToString("N") + ".fdb";
                l_e.p_ini_archiv_ordner = pr_f_ordner("archiv");
                l_e.p_ini_archiv_backup_ordner = pr_f_ordner("archiv_backup");
                l_e.p_ini_datenbank_backup_ordner = pr_f_ordner("db_backup");
                // Program folder, name and temp folder are filled only where empty, so values
                // already set elsewhere stay.
                if (string.IsNullOrEmpty(l_e.p_programm_ordner)) { l_e.p_programm_ordner = AppDomain.CurrentDomain.BaseDirectory; }
                if (string.IsNullOrEmpty(l_e.p_programm_name)) { l_e.p_programm_name = "er_viewer"; }
                if (string.IsNullOrEmpty(l_e.p_user_temp_ordner)) { l_e.p_user_temp_ordner = pr_f_ordner("temp"); }
                // The table list is set here because the database is read or created further down
                // in this method.
                l_e.p_liste_aller_datenbank_tabellen = cls_listen.p_f_liste_datenbank_tabellen_erstellen();
                pr_v_schemas_beim_programm();
                l_e.p_ini_stop_meldung_schreiben = pc_enum.try_stop_modus.individuell;
                l_e.p_ini_try_meldung_schreiben = pc_enum.try_stop_modus.individuell;
                // Clears a stop left by earlier code so the database call below is not cut short.
                l_e.p_stop = false;

                bool l_ok = false;
                // Wrapped in pr_f_fenster_schliessen so that a message box opened while creating
                // the database is closed instead of blocking setup.
                pr_f_fenster_schliessen(() => l_ok = cls_fb_code.p_f_fb_db_auslesen(false));
                Assert.True(l_ok, "database not created" + pr_f_fehler());

                // Both invoices share the buyer Kunde AG in Hamburg, and their sellers both sit in
                // Berlin; the search tests depend on these values.
                p_rechnung_a = pr_f_oeffnen(pr_f_datei("a.xml", pr_f_ubl("R-A-1", "Nordwind Handel GmbH", "Kunde AG")));
                p_rechnung_b = pr_f_oeffnen(pr_f_datei("b.xml", pr_f_ubl("R-B-2", "Suedstern Technik KG", "Kunde AG")));
                pr_f_fenster_schliessen(() => l_ok = cls_fb_archivieren.p_f_archivieren(p_rechnung_a, false));
                Assert.True(l_ok, "invoice a not archived" + pr_f_fehler());
                pr_f_fenster_schliessen(() => l_ok = cls_fb_archivieren.p_f_archivieren(p_rechnung_b, false));
                Assert.True(l_ok, "invoice b not archived" + pr_f_fehler());
            }

            /// <summary>
            /// Creates the subfolder if needed and returns it; CreateDirectory does nothing for an
            /// existing folder, so "eingang" can be requested again for each file.
            /// </summary>
            internal string pr_f_ordner(string l_name)
            {
                string l_o = Path.Combine(p_ordner, l_name);
                Directory.CreateDirectory(l_o);
                return l_o;
            }

            /// <summary>
            /// Writes UTF-8 without a byte order mark into the input folder; a second call with the
            /// same name overwrites the file.
            /// </summary>
            internal string pr_f_datei(string l_name, string l_inhalt)
            {
                string l_datei = Path.Combine(pr_f_ordner("eingang"), l_name);
                File.WriteAllText(l_datei, l_inhalt, new UTF8Encoding(false));
                return l_datei;
            }

            // The program checks against the XSD files beside its assembly, which a shadow-copying
            // test runner leaves in the output folder.
            private static void pr_v_schemas_beim_programm()
            {
                // The program assembly's location, which may be a shadow copy and not the output
                // folder.
                string l_programm = Path.GetDirectoryName(typeof(cls_rechnung_02).Assembly.Location);
                foreach (string l_ordner in new[] { "common", "zugferd" })
                {
                    string l_quelle = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, l_ordner);
                    string l_ziel = Path.Combine(l_programm, l_ordner);
                    // Copies only when the target folder is missing and the source exists, so an
                    // existing target folder is never refreshed.
                    if (Directory.Exists(l_ziel) || !Directory.Exists(l_quelle)) { continue; }
                    Directory.CreateDirectory(l_ziel);
                    foreach (string l_datei in Directory.GetFiles(l_quelle)) { File.Copy(l_datei, Path.Combine(l_ziel, Path.GetFileName(l_datei))); }
                }
            }

            /// <summary>
            /// Closes the program's database connection before deleting the file; any error while
            /// deleting is ignored.
            /// </summary>
            public void Dispose()
            {
                cls_fb_code.p_f_fb_db_schliessen();
                try { File.Delete(cls_statics.p_eigenschaften.p_ini_datenbank); } catch (Exception) { }
            }
        }

        private readonly cls_archiv pr_archiv;

        /// <summary>
        /// xUnit builds a new instance for each test with the shared fixture; the stop flags are
        /// cleared because an earlier test may have left them set.
        /// </summary>
        public ArchiveTests(cls_archiv l_archiv)
        {
            pr_archiv = l_archiv;
            pr_kultur = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = pr_kultur_de;
            cls_statics.p_eigenschaften.p_stop = false;
            cls_statics.p_eigenschaften.p_stop_meldung_bereits_angezeigt = false;
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = pr_kultur;
        }

        [Fact]
        public void Suche_nach_verkaeufer_und_rechnungsnummer_findet_die_rechnung_und_oeffnet_sie()
        {
            // The main window (not shown) holds the list of opened invoices that opening checks.
            frm_bedienung l_bedienung = cls_statics.p_eigenschaften.p_frm_bedienung;
            // The search needs a main window; a new one is used only if none exists, and the old
            // value (possibly null) is put back after the search.
            cls_statics.p_eigenschaften.p_frm_bedienung = l_bedienung ?? new frm_bedienung();
            // Counting the loaded invoices first lets Skip(l_geladen).Single() below pick exactly
            // the invoice this test opened.
            int l_geladen = cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.Count;
            List<string> l_verkaeufer = null;
            List<string> l_nummer = null;

            // Rechnung > Suchen: the search window opens on its own thread; stops are shown as
            // the program's start values say.
            cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen = pc_enum.try_stop_modus.individuell;
            cls_statics.p_eigenschaften.p_frm_suche_02 = null;
            cls_menue_funktionen.p_v_suchen();
            // Once its handle belongs to that thread, calls are queued behind the window's Load.
            frm_suche_02 l_frm = pr_f_warten(() => cls_statics.p_eigenschaften.p_frm_suche_02 is frm_suche_02 l_f && l_f.IsHandleCreated && l_f.InvokeRequired ? l_f : null);
            Assert.NotNull(l_frm);

            // The whole UI sequence runs on the window's thread through Invoke, inside
            // pr_f_fenster_schliessen, so message boxes opened by the search or by opening the
            // invoice are closed and recorded.
            List<string> l_meldungen = pr_f_fenster_schliessen(() => l_frm.Invoke(new Action(() =>
            {
                // Culture is per thread, so the window's thread needs de-DE set as well.
                Thread.CurrentThread.CurrentCulture = pr_kultur_de;
                // the window's own layout: the hit list has a height, the buttons lie inside the window
                Control l_schliessen = l_frm.Controls.Find("btn_schliessen", true)[0];
                Assert.True(l_frm.uc_dgv.Height > 0);
                // The button's client rectangle is mapped to screen coordinates and then into the
                // form's client coordinates, and must lie inside the form.
                Assert.True(l_frm.ClientRectangle.Contains(l_frm.RectangleToClient(l_schliessen.RectangleToScreen(l_schliessen.ClientRectangle))));

                pr_v_feld(l_frm, "tb_verkaeufer_name", "Suedstern");
                pr_v_klick(l_frm, "btn_suchen");
                l_verkaeufer = pr_f_zeilen(l_frm);

                // Resetting the filter clears the seller text, so the number search that follows
                // is not combined with it.
                pr_v_klick(l_frm, "btn_filter_zuruecksetzen");
                pr_v_feld(l_frm, "tb_rechnungsnr_bt_1", "R-A-1");
                pr_v_klick(l_frm, "btn_suchen");
                l_nummer = pr_f_zeilen(l_frm);
                Assert.True(l_nummer.Count > 0, pr_f_fehler());

                // Rechnung öffnen: the found invoice's archived file is copied to the temp
                // folder and opened from there.
                l_frm.uc_dgv.ClearSelection();
                // Selects the first cell of the first hit; p_v_rechnung_oeffnen opens the invoice
                // of the selected row.
                l_frm.uc_dgv.Rows[0].Cells[0].Selected = true;
                l_frm.p_v_rechnung_oeffnen();
            })));
            // Closes the search window on its own thread; the next search test sets p_frm_suche_02
            // to null and opens a new one.
            l_frm.Invoke(new Action(() => l_frm.p_v_frm_schliessen()));
            cls_statics.p_eigenschaften.p_frm_bedienung = l_bedienung;

            // a search by one criterion shows no message box
            Assert.DoesNotContain(l_meldungen, l_m => l_m.StartsWith("frm_msgbox"));
            // Assert.Single also fails when more than one row matches: the seller search must find
            // only B, and the number search only A's row, which contains A's seller name.
            Assert.Contains("R-B-2", Assert.Single(l_verkaeufer));
            Assert.Contains("Nordwind Handel GmbH", Assert.Single(l_nummer));
            Assert.False(cls_statics.p_eigenschaften.p_stop, pr_f_fehler());
            cls_rechnung_02 l_r = cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.Skip(l_geladen).Single();
            Assert.Equal(cls_statics.p_eigenschaften.p_user_temp_ordner, Path.GetDirectoryName(l_r.p_xml_datei));
            Assert.Equal("R-A-1", pr_f_nummer(l_r));
            // The invoice window appears later, so the test waits for it to be visible and then
            // closes it on its own thread.
            frm_rechnung_02 l_fenster_rechnung = pr_f_warten(() => l_r.p_frm_rechnung_02 is frm_rechnung_02 l_f && l_f.IsHandleCreated && l_f.Visible ? l_f : null);
            Assert.NotNull(l_fenster_rechnung);
            l_fenster_rechnung.Invoke(new Action(() => l_fenster_rechnung.Close()));
        }

        [Fact]
        public void Erweiterte_suche_ohne_gemeinsamen_treffer_findet_keine_rechnung()
        {
            List<string> l_zeilen = null;
            cls_statics.p_eigenschaften.p_frm_suche_02 = null;
            cls_menue_funktionen.p_v_suchen();
            frm_suche_02 l_frm = pr_f_warten(() => cls_statics.p_eigenschaften.p_frm_suche_02 is frm_suche_02 l_f && l_f.IsHandleCreated && l_f.InvokeRequired ? l_f : null);
            Assert.NotNull(l_frm);

            pr_f_fenster_schliessen(() => l_frm.Invoke(new Action(() =>
            {
                Thread.CurrentThread.CurrentCulture = pr_kultur_de;
                // invoice B by its number and a seller city that no invoice has: nothing in
                // common; then the buyers' city, which both invoices have
                ((CheckBox)l_frm.Controls.Find("cb_erweiterte_suche", true)[0]).Checked = true;
                pr_v_feld(l_frm, "tb_rechnungsnr_bt_1", "R-B-2");
                pr_v_klick(l_frm, "btn_tab_verkaeufer");
                pr_v_feld(l_frm, "tb_gesuchter_begriff", "Dresden");
                pr_v_klick(l_frm, "btn_tab_kaeufer");
                pr_v_feld(l_frm, "tb_gesuchter_begriff", "Hamburg");
                pr_v_klick(l_frm, "btn_suchen");
                l_zeilen = pr_f_zeilen(l_frm);
            })));
            l_frm.Invoke(new Action(() => l_frm.p_v_frm_schliessen()));

            // The number matches B and the buyer city matches both invoices, but no seller is in
            // Dresden, so the combined search must return no rows.
            Assert.Empty(l_zeilen);
        }

        [Fact]
        public void Bereits_archivierte_rechnung_wird_erkannt_und_nicht_noch_einmal_gespeichert()
        {
            // The row count before archiving; archiving B a second time must leave it unchanged.
            long l_anzahl = pr_f_anzahl_rechnungen();
            List<string> l_meldungen = new List<string>();
            bool l_ok = false;
            bool l_gespeichert = false;
            l_meldungen = pr_f_fenster_schliessen(() =>
            {
                // B was archived by the fixture, so the check must report it as already stored
                // before the archive call.
                l_gespeichert = cls_fb_code.p_f_rechnung_bereits_gespeichert(pr_archiv.p_rechnung_b, false);
                l_ok = cls_fb_archivieren.p_f_archivieren(pr_archiv.p_rechnung_b, false);
                // The action, and with it the 300 ms timer, runs another 1.5 s, so a message
                // window that appears after the call returns is still closed and its text
                // recorded.
                Thread.Sleep(1500);
            });

            Assert.True(l_gespeichert, pr_f_fehler());
            // Archiving a duplicate returns true; the unchanged count and the "bereits archiviert"
            // message show that no row was added.
            Assert.True(l_ok, pr_f_fehler());
            Assert.Equal(l_anzahl, pr_f_anzahl_rechnungen());
            Assert.Contains(l_meldungen, l_m => l_m.Contains("bereits archiviert"));
        }

        [Fact]
        public void Gleiche_rechnungsnummer_anderer_verkaeufer_ist_nicht_archiviert()
        {
            // Same number as A but a different seller; the duplicate check must not treat it as
            // archived, so the seller counts as well as the number.
            cls_rechnung_02 l_r = pr_f_oeffnen(pr_archiv.pr_f_datei("c.xml", pr_f_ubl("R-A-1", "Anderer Lieferant", "Kunde AG")));
            bool l_gespeichert = true;
            pr_f_fenster_schliessen(() => l_gespeichert = cls_fb_code.p_f_rechnung_bereits_gespeichert(l_r, false));
            Assert.False(l_gespeichert);
        }

        [Fact]
        public void Rechnungsnummer_mit_semikolon_wird_als_bereits_archiviert_erkannt()
        {
            // The duplicate check adds its conditions before the ';' that ends its SQL; the
            // number's own ';' lies inside the quoted literal.
            cls_rechnung_02 l_r = pr_f_oeffnen(pr_archiv.pr_f_datei("semikolon.xml", pr_f_ubl("R;5", "Westwind Bau GmbH", "Kunde AG")));
            bool l_ok = false;
            bool l_gespeichert = false;
            List<string> l_meldungen = pr_f_fenster_schliessen(() =>
            {
                // Archives first and checks afterwards, so the check must find the row whose
                // number contains ';'.
                l_ok = cls_fb_archivieren.p_f_archivieren(l_r, false);
                l_gespeichert = cls_fb_code.p_f_rechnung_bereits_gespeichert(l_r, false);
                Thread.Sleep(1500);
            });

            Assert.True(l_ok, "invoice not archived" + pr_f_fehler());
            Assert.True(l_gespeichert, pr_f_fehler());
            // No stop may have been raised, for example by an SQL error caused by the ';'.
            Assert.False(cls_statics.p_eigenschaften.p_stop, pr_f_fehler());
            Assert.Contains(l_meldungen, l_m => l_m.Contains("bereits archiviert"));
        }

        [Fact]
        public void Fehlgeschlagenes_archivieren_hinterlaesst_keine_rechnung_in_der_datenbank()
        {
            // A file named like the invoice's year keeps the yearly archive folder from being
            // created, after the INVOICE row is written; archiving then deletes that row again.
            string l_sperre = Path.Combine(cls_statics.p_eigenschaften.p_ini_archiv_ordner, "2019");
            File.WriteAllText(l_sperre, string.Empty);
            // Replace moves the issue date to 2019, so archiving wants the folder "2019", where
            // the empty file blocks it; "2025-03-05" occurs only in IssueDate.
            cls_rechnung_02 l_r = pr_f_oeffnen(pr_archiv.pr_f_datei("d.xml", pr_f_ubl("R-D-4", "Ostwind Logistik GmbH", "Kunde AG").Replace("2025-03-05", "2019-03-05")));
            // Counted after opening and before archiving, so only the archive call can change the
            // number.
            long l_anzahl = pr_f_anzahl_rechnungen();
            bool l_ok = true;
            pr_f_fenster_schliessen(() => l_ok = cls_fb_archivieren.p_f_archivieren(l_r, false));
            // The blocking file is removed and p_stop cleared before the asserts, so a failing
            // assert does not leave them behind for other tests.
            File.Delete(l_sperre);
            cls_statics.p_eigenschaften.p_stop = false;

            Assert.False(l_ok);
            Assert.Equal(l_anzahl, pr_f_anzahl_rechnungen());
        }

        [Fact]
        public void Datenbank_backup_legt_eine_kopie_an()
        {
            List<string> l_meldungen = pr_f_fenster_schliessen(() => cls_menue_funktionen.p_v_datenbank_backup_erstellen());

            Assert.False(cls_statics.p_eigenschaften.p_stop);
            // Exactly one file is expected, so this relies on no other test making a backup in the
            // same fixture folder.
            string l_kopie = Assert.Single(Directory.GetFiles(cls_statics.p_eigenschaften.p_ini_datenbank_backup_ordner));
            Assert.EndsWith(".fdb", l_kopie);
            // The copy must have the same size in bytes as the database file.
            Assert.Equal(new FileInfo(cls_statics.p_eigenschaften.p_ini_datenbank).Length, new FileInfo(l_kopie).Length);
            Assert.Contains(l_meldungen, l_m => l_m.Contains("erfolgreich gespeichert"));
        }

        // ----------------------------------------------------------------------------------------

        // The program's error list (cls_try / cls_stop), for failure messages.
        private static string pr_f_fehler()
        {
            // A leading newline separates the list from the assert message it is appended to.
            return Environment.NewLine + string.Join(Environment.NewLine, cls_statics.p_eigenschaften.p_liste_error_meldungen);
        }

        private static long pr_f_anzahl_rechnungen()
        {
            // Counts every row of the INVOICE table through the program's own query function; the
            // result is converted to long.
            return Convert.ToInt64(cls_fb_code.p_f_fb_wert_auslesen("SELECT COUNT(*) FROM \"INVOICE\";", false));
        }

        private static string pr_f_nummer(cls_rechnung_02 l_r)
        {
            // The number comes from the XRechnung or the ZUGFeRD model, depending on the structure
            // the analysis detected.
            return l_r.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung
                ? l_r.p_xrechnung.p_BG_00_INVOICE.invoice_number
                : l_r.p_zugferd.p_BG_00_INVOICE.invoice_number;
        }

        /// <summary>
        /// Returns the first non-null result, or null after 100 tries of 100 ms each (about 10 s);
        /// the class constraint makes null a possible result.
        /// </summary>
        private static T pr_f_warten<T>(Func<T> l_f) where T : class
        {
            for (int i = 0; i < 100; i++)
            {
                T l_t = l_f();
                if (l_t != null) { return l_t; }
                Thread.Sleep(100);
            }
            return null;
        }

        private static void pr_v_feld(Form l_frm, string l_name, string l_text)
        {
            // Searches all child controls; [0] throws if no control has that name.
            l_frm.Controls.Find(l_name, true)[0].Text = l_text;
        }

        private static void pr_v_klick(Form l_frm, string l_name)
        {
            ((Button)l_frm.Controls.Find(l_name, true)[0]).PerformClick();
            // DoEvents processes messages queued by the click before the test reads the grid.
            Application.DoEvents();
        }

        private static List<string> pr_f_zeilen(frm_suche_02 l_frm)
        {
            // Each grid row becomes its cell values joined by '|', with a null value giving "";
            // tests check these strings with Contains.
            return l_frm.uc_dgv.Rows.Cast<DataGridViewRow>()
                .Select(l_z => string.Join("|", l_z.Cells.Cast<DataGridViewCell>().Select(l_c => Convert.ToString(l_c.Value))))
                .ToList();
        }

        /// <summary>
        /// Opens the file as the viewer does (initialise, analyse), without the invoice window.
        /// </summary>
        private static cls_rechnung_02 pr_f_oeffnen(string l_datei)
        {
            cls_rechnung_02 l_r = new cls_rechnung_02();
            bool l_ok = false;
            // && skips the analysis when initialising fails, and l_ok stays false.
            pr_f_fenster_schliessen(() => l_ok = l_r.p_f_initialisieren(l_datei) && l_r.p_f_analysieren(false, false));
            Assert.True(l_ok, "invoice not opened: " + l_datei + pr_f_fehler());
            return l_r;
        }

        /// <summary>
        /// Runs l_aktion while every modal window the program opens (messages, the invoice window)
        /// is closed; returns their texts.
        /// </summary>
        private static List<string> pr_f_fenster_schliessen(Action l_aktion)
        {
            // Texts and handled forms are locked because the timer thread and each form's UI
            // thread both touch them.
            List<string> l_texte = new List<string>();
            HashSet<Form> l_erledigt = new HashSet<Form>();
            // The timer first fires after 300 ms and then every 300 ms on a thread-pool thread
            // while l_aktion runs on the caller's thread; disposing it stops new ticks.
            using (System.Threading.Timer l_timer = new System.Threading.Timer(_ =>
            {
                foreach (Form l_f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // The search window is left open because the test drives it and closes it
                    // itself.
                    if (l_f.IsDisposed || !l_f.Modal || l_f is frm_suche_02) { continue; }
                    // A form already handled is skipped, so each one is recorded and closed only
                    // once, however many ticks see it.
                    lock (l_erledigt) { if (!l_erledigt.Add(l_f)) { continue; } }
                    try
                    {
                        // Reading the texts and closing must run on the form's own thread, so the
                        // work is queued there with BeginInvoke.
                        l_f.BeginInvoke(new Action(() =>
                        {
                            // Each text is the type name, then the form's caption and the text of
                            // every nested control, joined by spaces.
                            lock (l_texte) { l_texte.Add(l_f.GetType().Name + ": " + string.Join(" ", pr_f_alle_controls(l_f).Select(l_c => l_c.Text).Prepend(l_f.Text))); }
                            l_f.Close();
                        }));
                    }
                    catch (Exception) { lock (l_erledigt) { l_erledigt.Remove(l_f); } }
                }
            }, null, 300, 300))
            {
                l_aktion();
            }
            return l_texte;
        }

        /// <summary>
        /// Depth first: each control comes before its own children, down to any depth.
        /// </summary>
        private static IEnumerable<Control> pr_f_alle_controls(Control l_c)
        {
            foreach (Control l_kind in l_c.Controls)
            {
                yield return l_kind;
                foreach (Control l_enkel in pr_f_alle_controls(l_kind)) { yield return l_enkel; }
            }
        }

        /// <summary>
        /// A minimal UBL XRechnung: one line of 2 × 50.00 = 100.00, 19% VAT of 19.00, 119.00
        /// payable. The number and the names are inserted into the XML exactly as given, and the
        /// fixed issue date is the one the failed-archive test replaces.
        /// </summary>
        private static string pr_f_ubl(string l_nummer, string l_verkaeufer, string l_kaeufer)
        {
            return
@"<?xml version=""1.0"" encoding=""UTF-8""?>
<Invoice xmlns=""urn:oasis:names:specification:ubl:schema:xsd:Invoice-2"" xmlns:cac=""urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2"" xmlns:cbc=""urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2"">
  <cbc:CustomizationID>urn:cen.eu:en16931:2017#compliant#urn:xeinkauf.de:kosit:xrechnung_3.0</cbc:CustomizationID>
  <cbc:ID>" + l_nummer + @"</cbc:ID>
  <cbc:IssueDate>2025-03-05</cbc:IssueDate>
  <cbc:InvoiceTypeCode>380</cbc:InvoiceTypeCode>
  <cbc:DocumentCurrencyCode>EUR</cbc:DocumentCurrencyCode>
  <cbc:BuyerReference>04011000-12345-34</cbc:BuyerReference>
  <cac:AccountingSupplierParty><cac:Party>
    <cac:PostalAddress><cbc:StreetName>Hauptstr. 1</cbc:StreetName><cbc:CityName>Berlin</cbc:CityName><cbc:PostalZone>10115</cbc:PostalZone><cac:Country><cbc:IdentificationCode>DE</cbc:IdentificationCode></cac:Country></cac:PostalAddress>
    <cac:PartyTaxScheme><cbc:CompanyID>DE123456789</cbc:CompanyID><cac:TaxScheme><cbc:ID>VAT</cbc:ID></cac:TaxScheme></cac:PartyTaxScheme>
    <cac:PartyLegalEntity><cbc:RegistrationName>" + l_verkaeufer + @"</cbc:RegistrationName></cac:PartyLegalEntity>
  </cac:Party></cac:AccountingSupplierParty>
  <cac:AccountingCustomerParty><cac:Party>
    <cac:PostalAddress><cbc:StreetName>Ring 5</cbc:StreetName><cbc:CityName>Hamburg</cbc:CityName><cbc:PostalZone>20095</cbc:PostalZone><cac:Country><cbc:IdentificationCode>DE</cbc:IdentificationCode></cac:Country></cac:PostalAddress>
    <cac:PartyLegalEntity><cbc:RegistrationName>" + l_kaeufer + @"</cbc:RegistrationName></cac:PartyLegalEntity>
  </cac:Party></cac:AccountingCustomerParty>
  <cac:TaxTotal>
    <cbc:TaxAmount currencyID=""EUR"">19.00</cbc:TaxAmount>
    <cac:TaxSubtotal><cbc:TaxableAmount currencyID=""EUR"">100.00</cbc:TaxableAmount><cbc:TaxAmount currencyID=""EUR"">19.00</cbc:TaxAmount><cac:TaxCategory><cbc:ID>S</cbc:ID><cbc:Percent>19</cbc:Percent><cac:TaxScheme><cbc:ID>VAT</cbc:ID></cac:TaxScheme></cac:TaxCategory></cac:TaxSubtotal>
  </cac:TaxTotal>
  <cac:LegalMonetaryTotal><cbc:LineExtensionAmount currencyID=""EUR"">100.00</cbc:LineExtensionAmount><cbc:TaxExclusiveAmount currencyID=""EUR"">100.00</cbc:TaxExclusiveAmount><cbc:TaxInclusiveAmount currencyID=""EUR"">119.00</cbc:TaxInclusiveAmount><cbc:PayableAmount currencyID=""EUR"">119.00</cbc:PayableAmount></cac:LegalMonetaryTotal>
  <cac:InvoiceLine>
    <cbc:ID>1</cbc:ID><cbc:InvoicedQuantity unitCode=""H87"">2</cbc:InvoicedQuantity><cbc:LineExtensionAmount currencyID=""EUR"">100.00</cbc:LineExtensionAmount>
    <cac:Item><cbc:Name>Schraube M8</cbc:Name><cac:ClassifiedTaxCategory><cbc:ID>S</cbc:ID><cbc:Percent>19</cbc:Percent><cac:TaxScheme><cbc:ID>VAT</cbc:ID></cac:TaxScheme></cac:ClassifiedTaxCategory></cac:Item>
    <cac:Price><cbc:PriceAmount currencyID=""EUR"">50.00</cbc:PriceAmount></cac:Price>
  </cac:InvoiceLine>
</Invoice>";
        }
    }
}
