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
    /// The running program: started as Main starts it (cls_ablauf.p_f_app_start), its main window's
    /// message loop on an STA thread of its own, invoices opened while it runs, Beenden.
    /// </summary>
    public class MainWindowTests
    {
        [Fact]
        public void Rechnung_von_der_Befehlszeile_oeffnet_ihr_Fenster_waehrend_das_Hauptfenster_laeuft()
        {
            string l_datei = OpenTests.p_f_datei("cii.xml", OpenTests.pr_cii);

            List<string> l_meldungen = pr_f_programm(new[] { l_datei }, l_frm =>
            {
                Assert.Contains(l_datei, pr_f_rechnungsfenster_titel(l_datei));
                l_frm.BeginInvoke(new Action(l_frm.p_v_ml_datei_beenden));
            });

            Assert.Empty(l_meldungen);
        }

        [Fact]
        public void Nach_einem_Stop_laufen_die_naechsten_Aktionen_und_Beenden_endet()
        {
            string l_kaputt = OpenTests.p_f_datei("kaputt.xml", OpenTests.pr_cii.Substring(0, 300));
            string l_datei = OpenTests.p_f_datei("cii.xml", OpenTests.pr_cii);
            string l_desktop = Path.GetDirectoryName(l_kaputt);
            string l_alt = Environment.GetEnvironmentVariable("XDG_DESKTOP_DIR");
            List<string> l_meldungen = null;

            // the desktop folder (Mono reads it from XDG_DESKTOP_DIR) in a temp folder
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", l_desktop);
            try
            {
                l_meldungen = pr_f_programm(new string[0], l_frm =>
                {
                    l_frm.Invoke(new Action(() => cls_menue_funktionen.p_v_rechnung_analysieren(l_frm, l_kaputt)));
                    Assert.True(cls_statics.p_eigenschaften.p_stop);

                    // a menu item after the stop: Extras > Desktop Icon (Symbol) erstellen
                    l_frm.Invoke(new Action(() => ((ToolStripMenuItem)l_frm.MainMenuStrip.Items["mnu_extras"]).DropDownItems["mnu_desktop_shortcut"].PerformClick()));
                    Assert.True(File.Exists(Path.Combine(l_desktop, "Muster E-Rechnung Viewer.lnk")));

                    l_frm.Invoke(new Action(() => cls_menue_funktionen.p_v_rechnung_analysieren(l_frm, l_datei)));
                    Assert.Contains(l_datei, pr_f_rechnungsfenster_titel(l_datei));
                    l_frm.BeginInvoke(new Action(l_frm.p_v_ml_datei_beenden));
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", l_alt);
            }

            Assert.Contains(l_meldungen, l_t => l_t.Contains("keine wohlgeformte xml Datei"));
            Assert.Contains(l_meldungen, l_t => l_t.Contains("wurde erfolgreich auf dem Desktop erstellt."));
            Assert.Empty(cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02);
        }

        // ----------------------------------------------------------------------------------------

        /// <summary>
        /// Starts the program with l_args on an STA thread, as Main does; the messages it shows
        /// there are closed and their texts returned. l_aktion gets the shown main window and must
        /// end the program; the program has to end within a minute.
        /// </summary>
        private static List<string> pr_f_programm(string[] l_args, Action<frm_bedienung> l_aktion)
        {
            frm_bedienung l_frm = null;
            List<string> l_meldungen = null;
            Exception l_fehler = null;

            var l_thread = new Thread(() =>
            {
                try
                {
                    l_meldungen = StartTests.p_f_mit_antwort(() => cls_ablauf.p_f_app_start(l_args), l_f =>
                    {
                        // the main window and the invoice windows (on their threads) stay open
                        if (l_f is frm_bedienung) { l_frm = (frm_bedienung)l_f; }
                        return l_f is frm_bedienung || l_f is frm_rechnung_02;
                    });
                }
                catch (Exception ex) { l_fehler = ex; }
            });
            l_thread.SetApartmentState(ApartmentState.STA);
            l_thread.IsBackground = true;
            l_thread.Start();

            for (int i = 0; i < 600 && (l_frm == null || !l_frm.IsHandleCreated) && l_thread.IsAlive; i++) { Thread.Sleep(100); }
            Assert.True(l_frm != null && l_frm.IsHandleCreated, "Das Hauptfenster erscheint nicht: " + string.Join("\n", l_meldungen ?? new List<string>()));
            try
            {
                l_aktion(l_frm);
            }
            catch (Exception)
            {
                l_frm.BeginInvoke(new Action(l_frm.p_v_ml_datei_beenden));
                throw;
            }

            Assert.True(l_thread.Join(60000), "Das Programm endet nicht");
            if (l_fehler != null) { throw l_fehler; }
            return l_meldungen;
        }

        /// <summary>
        /// The title of the invoice window of l_datei, once that window (on its own thread) has
        /// finished loading and runs its message loop; fails after a minute.
        /// </summary>
        private static string pr_f_rechnungsfenster_titel(string l_datei)
        {
            for (int i = 0; i < 600; i++)
            {
                frm_rechnung_02 l_frm = cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.ToList()
                    .Where(l_r => l_r.p_xml_datei == l_datei).Select(l_r => l_r.p_frm_rechnung_02).FirstOrDefault();
                if (l_frm != null && l_frm.IsHandleCreated)
                {
                    IAsyncResult l_ar = l_frm.BeginInvoke(new Func<string>(() => l_frm.Text));
                    if (l_ar.AsyncWaitHandle.WaitOne(60000 - i * 100)) { return (string)l_frm.EndInvoke(l_ar); }
                    break;
                }
                Thread.Sleep(100);
            }
            Assert.Fail("Das Rechnungsfenster wurde nicht fertig geladen: " + l_datei);
            return null;
        }
    }
}
