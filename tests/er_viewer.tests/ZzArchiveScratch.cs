using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ns_er_viewer;
using Xunit;
using Xunit.Abstractions;

namespace er_viewer.tests
{
    public class ZzArchiveScratch : IClassFixture<ArchiveTests.cls_archiv>
    {
        ITestOutputHelper o;
        public ZzArchiveScratch(ArchiveTests.cls_archiv a, ITestOutputHelper o) { this.o = o; }

        static void feld(Form f, string n, string t) { f.Controls.Find(n, true)[0].Text = t; }
        static void klick(Form f, string n) { ((Button)f.Controls.Find(n, true)[0]).PerformClick(); Application.DoEvents(); }
        static List<string> zeilen(frm_suche_02 f) { return f.uc_dgv.Rows.Cast<DataGridViewRow>().Select(z => string.Join("|", z.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)))).ToList(); }

        [Fact]
        public void Scratch()
        {
            cls_statics.p_eigenschaften.p_stop = false;
            cls_statics.p_eigenschaften.p_frm_suche_02 = null;
            cls_menue_funktionen.p_v_suchen();
            frm_suche_02 f = null;
            for (int i = 0; i < 100 && f == null; i++) { var x = cls_statics.p_eigenschaften.p_frm_suche_02; if (x != null && x.IsHandleCreated && x.Visible) f = x; else Thread.Sleep(100); }
            Assert.NotNull(f);
            var log = new List<string>();
            f.Invoke(new Action(() =>
            {
                
                klick(f, "btn_suchen"); log.Add("alle: " + string.Join(" // ", zeilen(f)));
                log.Add("headers: " + string.Join(" ; ", f.uc_dgv.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText.Replace("\r\n", "/"))));
                klick(f, "btn_mehr_spalten"); log.Add("einfach: " + string.Join(" // ", zeilen(f)));
                log.Add("headers: " + string.Join(" ; ", f.uc_dgv.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText.Replace("\r\n", "/"))));
                ((CheckBox)f.Controls.Find("cb_gross_klein_beachten", true)[0]).Checked = true;
                feld(f, "tb_verkaeufer_name", "suedstern"); klick(f, "btn_suchen"); log.Add("gross/klein suedstern: " + zeilen(f).Count);
                ((CheckBox)f.Controls.Find("cb_gross_klein_beachten", true)[0]).Checked = false;
                klick(f, "btn_suchen"); log.Add("ohne gross/klein suedstern: " + zeilen(f).Count);
                klick(f, "btn_filter_zuruecksetzen"); log.Add("reset: " + zeilen(f).Count);
                ((CheckBox)f.Controls.Find("cb_erweiterte_suche", true)[0]).Checked = true;
                klick(f, "btn_suchen"); klick(f, "btn_mehr_spalten"); log.Add("erweitert: " + zeilen(f).Count);
                klick(f, "btn_tab_positionen"); feld(f, "tb_gesuchter_begriff", "Mutter"); klick(f, "btn_suchen"); log.Add("positionen Mutter: " + zeilen(f).Count + " " + f.Controls.Find("lbl_meldung", true)[0].Text);
                klick(f, "btn_tab_positionen"); feld(f, "tb_gesuchter_begriff", "Schraube"); klick(f, "btn_suchen"); log.Add("positionen Schraube: " + zeilen(f).Count);
                klick(f, "btn_tab_verkaeufer"); feld(f, "tb_gesuchter_begriff", "DE123456789"); klick(f, "btn_suchen"); log.Add("verkaeufer Nordwind: " + string.Join(" // ", zeilen(f)));
                foreach (var n in new[]{"pr_liste_invoice_ids_rechnung","pr_liste_invoice_ids_verkaeufer","pr_liste_invoice_ids_kaeufer","pr_liste_invoice_ids_positionen","pr_liste_invoice_ids_notiz","pr_liste_invoice_id_gesamt","pr_gesuchter_begriff_verkaeufer","pr_en_suchkriterium_modus","pr_erweiterte_anzeige_aktiv"}) {
                    var pi = typeof(frm_suche_02).GetProperty(n, System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance);
                    object v = pi != null ? pi.GetValue(f) : typeof(frm_suche_02).GetField(n, System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance)?.GetValue(f);
                    log.Add(n + " = " + (v is System.Collections.IEnumerable e && !(v is string) ? string.Join(",", e.Cast<object>()) : Convert.ToString(v)));
                }
                var dt = (System.Data.DataTable)typeof(frm_suche_02).GetProperty("pr_dt_suchkriterien_verkaeufer", System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance).GetValue(f);
                foreach (System.Data.DataRow r in dt.Rows) log.Add("krit: " + string.Join(",", r.ItemArray));
                klick(f, "btn_tab_kaeufer"); feld(f, "tb_gesuchter_begriff", "Kunde"); klick(f, "btn_suchen"); log.Add("kaeufer Kunde (and Nordwind): " + zeilen(f).Count);
                klick(f, "btn_tab_notiz"); feld(f, "tb_gesuchter_begriff", "xyz"); klick(f, "btn_suchen"); log.Add("notiz xyz: " + zeilen(f).Count + " " + f.Controls.Find("lbl_meldung", true)[0].Text);
                log.Add("stop=" + cls_statics.p_eigenschaften.p_stop);
            }));
            f.Invoke(new Action(() => f.p_v_frm_schliessen()));
            System.IO.File.WriteAllLines("/tmp/scratch_log.txt", log.Concat(cls_statics.p_eigenschaften.p_liste_error_meldungen.Where(l => !l.Contains("listen_verarbeiten")).Select(l => "ERR " + l)));
            foreach (var l in cls_statics.p_eigenschaften.p_liste_error_meldungen) o.WriteLine("ERR " + l);
        }
    }
}
