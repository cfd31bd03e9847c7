using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ns_er_viewer;
using Xunit;

namespace er_viewer.tests
{
    /// <summary>
    /// Grid context menus (row height, column width) on the search window's grid, and the
    /// findings window of the plausibility check.
    /// </summary>
    public class GridTests
    {
        // Runs l_aktion while a timer on this thread answers the modal windows it opens:
        // l_antwort handles a window and returns true; any other modal window (a message) is
        // closed and its name returned.
        static List<string> pr_f_mit_antwort(Func<Form, bool> l_antwort, Action l_aktion)
        {
            var l_geschlossen = new List<string>();
            var l_erledigt = new HashSet<Form>();
            var l_timer = new System.Windows.Forms.Timer { Interval = 100 };
            l_timer.Tick += (s, e) =>
            {
                foreach (Form l_f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (l_f.InvokeRequired || !l_f.Visible || l_erledigt.Contains(l_f)) continue;
                    l_erledigt.Add(l_f);
                    if (l_antwort(l_f)) continue;
                    if (!l_f.Modal) continue;
                    l_geschlossen.Add(l_f.GetType().Name + ": " + l_f.Text);
                    l_f.Close();
                }
            };
            l_timer.Start();
            try { l_aktion(); }
            finally { l_timer.Stop(); l_timer.Dispose(); }
            return l_geschlossen;
        }

        // The input dialog frm_anfrage: types l_eingabe and presses Ok.
        static Func<Form, bool> pr_f_anfrage(string l_eingabe)
        {
            return l_f =>
            {
                if (!(l_f is frm_anfrage)) return false;
                l_f.Controls.Find("tb_eingabe", true)[0].Text = l_eingabe;
                ((Button)l_f.Controls.Find("btn_ja_ok", true)[0]).PerformClick();
                return true;
            };
        }

        // Runs l_test on the search window with three result rows, shown the way a search shows
        // its results. The program's windows are German: the search window fills its date
        // pickers with German dates, which Mono's date picker reads in the current culture.
        static void pr_v_mit_suche(Action<frm_suche_02> l_test)
        {
            var l_dt = new DataTable();
            l_dt.Columns.Add("ID");
            l_dt.Columns.Add("Rechnungnr");
            l_dt.Columns.Add("Verkaeufer");
            l_dt.Rows.Add("1", "R-100", "Lieferant A");
            l_dt.Rows.Add("2", "R-101", "Lieferant B");
            l_dt.Rows.Add("3", "R-102", "Lieferant C");
            var l_kultur = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            cls_startwerte.p_v_default();
            cls_statics.p_eigenschaften.p_stop = false;
            try
            {
                using (var l_frm = new frm_suche_02())
                {
                    l_frm.Show();
                    Application.DoEvents();
                    // Without a database the window's Load leaves the global stop flag set
                    // (closing a connection that was never opened); the tests start from a clear flag.
                    cls_statics.p_eigenschaften.p_stop = false;
                    typeof(frm_suche_02).GetMethod("pr_v_tabelle_anzeigen", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(l_frm, new object[] { l_dt });
                    l_test(l_frm);
                }
            }
            finally
            {
                cls_statics.p_eigenschaften.p_stop = false;
                Thread.CurrentThread.CurrentCulture = l_kultur;
            }
        }

        // Clicks an entry of the context menu the grid builds for this cell.
        static void pr_v_klicken(DataGridViewCell l_cell, pc_enum.cms_typ l_typ, string l_name)
        {
            ContextMenuStrip l_cms = cls_menue_code.p_f_cms_generieren(l_cell, l_typ);
            ((ToolStripMenuItem)l_cms.Items[l_name]).PerformClick();
        }

        [Fact]
        public void Zeilenhoehe_alle_ueber_dialog_und_zeilenkopf_direkt()
        {
            pr_v_mit_suche(l_frm =>
            {
                DataGridView l_dgv = l_frm.uc_dgv;
                Assert.Equal(3, l_dgv.Rows.Count);

                cls_statics.p_eigenschaften.p_en_aktuelle_programm_funktion = pc_enum.programm_funktion.dgv_zeilenhoehen_einstellen;
                List<string> l_meldungen = pr_f_mit_antwort(pr_f_anfrage("41"),
                    () => pr_v_klicken(l_dgv[0, 1], pc_enum.cms_typ.dgv_row_header, "mnu_zeilenhoehe_alle_dlg"));
                Assert.Empty(l_meldungen);
                Assert.All(l_dgv.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(41, r.Height));

                // "Zeilenkopf" sets every row to the grid's default row height, without a dialog.
                pr_v_klicken(l_dgv[0, 1], pc_enum.cms_typ.dgv_row_header, "mnu_zeilenhoehe_kopf");
                Assert.All(l_dgv.Rows.Cast<DataGridViewRow>(), r => Assert.Equal(new DataGridViewRow().Height, r.Height));
            });
        }

        [Fact]
        public void Spaltenbreite_aktuelle_spalte_ueber_dialog()
        {
            pr_v_mit_suche(l_frm =>
            {
                DataGridView l_dgv = l_frm.uc_dgv;
                int l_breite_0 = l_dgv.Columns[0].Width;

                cls_statics.p_eigenschaften.p_en_aktuelle_programm_funktion = pc_enum.programm_funktion.dgv_spaltenbreite_einstellen;
                List<string> l_meldungen = pr_f_mit_antwort(pr_f_anfrage("77"),
                    () => pr_v_klicken(l_dgv[1, 0], pc_enum.cms_typ.dgv_column_header, "mnu_spaltenbreite_aktuelle_dlg"));

                Assert.Empty(l_meldungen);
                Assert.Equal(77, l_dgv.Columns[1].Width);
                Assert.Equal(l_breite_0, l_dgv.Columns[0].Width);
            });
        }

        [Fact]
        public void Spaltenbreite_eingabe_ohne_zahl_wird_abgelehnt()
        {
            pr_v_mit_suche(l_frm =>
            {
                DataGridView l_dgv = l_frm.uc_dgv;
                int[] l_vorher = l_dgv.Columns.Cast<DataGridViewColumn>().Select(c => c.Width).ToArray();

                // The dialog keeps digits only: "abc" leaves an empty entry, which is no width.
                cls_statics.p_eigenschaften.p_en_aktuelle_programm_funktion = pc_enum.programm_funktion.dgv_spaltenbreite_einstellen;
                pr_f_mit_antwort(pr_f_anfrage("abc"),
                    () => pr_v_klicken(l_dgv[1, 0], pc_enum.cms_typ.dgv_column_header, "mnu_spaltenbreite_alle_dlg"));

                // Refused: the stop is raised and no width changes (had the dialog's preset width
                // been taken instead, every column would have changed).
                Assert.True(cls_statics.p_eigenschaften.p_stop);
                Assert.Equal(l_vorher, l_dgv.Columns.Cast<DataGridViewColumn>().Select(c => c.Width).ToArray());
            });
        }

        // An XRechnung (UBL) without an invoice number (BT-1): rule BR-2.
        const string pc_ubl_ohne_rechnungsnummer =
@"<?xml version=""1.0"" encoding=""UTF-8""?>
<ubl:Invoice xmlns:ubl=""urn:oasis:names:specification:ubl:schema:xsd:Invoice-2"" xmlns:cac=""urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2"" xmlns:cbc=""urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2"">
  <cbc:CustomizationID>urn:cen.eu:en16931:2017#compliant#urn:xeinkauf.de:kosit:xrechnung_3.0</cbc:CustomizationID>
  <cbc:IssueDate>2024-03-01</cbc:IssueDate>
  <cbc:InvoiceTypeCode>380</cbc:InvoiceTypeCode>
  <cbc:DocumentCurrencyCode>EUR</cbc:DocumentCurrencyCode>
  <cbc:BuyerReference>04011000-12345-03</cbc:BuyerReference>
  <cac:AccountingSupplierParty><cac:Party>
    <cac:PostalAddress><cbc:StreetName>Hauptstr. 1</cbc:StreetName><cbc:CityName>Berlin</cbc:CityName><cbc:PostalZone>10115</cbc:PostalZone><cac:Country><cbc:IdentificationCode>DE</cbc:IdentificationCode></cac:Country></cac:PostalAddress>
    <cac:PartyTaxScheme><cbc:CompanyID>DE123456789</cbc:CompanyID><cac:TaxScheme><cbc:ID>VAT</cbc:ID></cac:TaxScheme></cac:PartyTaxScheme>
    <cac:PartyLegalEntity><cbc:RegistrationName>Lieferant GmbH</cbc:RegistrationName></cac:PartyLegalEntity>
  </cac:Party></cac:AccountingSupplierParty>
  <cac:AccountingCustomerParty><cac:Party>
    <cac:PostalAddress><cbc:StreetName>Ring 2</cbc:StreetName><cbc:CityName>Hamburg</cbc:CityName><cbc:PostalZone>20095</cbc:PostalZone><cac:Country><cbc:IdentificationCode>DE</cbc:IdentificationCode></cac:Country></cac:PostalAddress>
    <cac:PartyLegalEntity><cbc:RegistrationName>Kunde AG</cbc:RegistrationName></cac:PartyLegalEntity>
  </cac:Party></cac:AccountingCustomerParty>
  <cac:TaxTotal><cbc:TaxAmount currencyID=""EUR"">19.00</cbc:TaxAmount>
    <cac:TaxSubtotal><cbc:TaxableAmount currencyID=""EUR"">100.00</cbc:TaxableAmount><cbc:TaxAmount currencyID=""EUR"">19.00</cbc:TaxAmount>
      <cac:TaxCategory><cbc:ID>S</cbc:ID><cbc:Percent>19</cbc:Percent><cac:TaxScheme><cbc:ID>VAT</cbc:ID></cac:TaxScheme></cac:TaxCategory></cac:TaxSubtotal></cac:TaxTotal>
  <cac:LegalMonetaryTotal><cbc:LineExtensionAmount currencyID=""EUR"">100.00</cbc:LineExtensionAmount><cbc:TaxExclusiveAmount currencyID=""EUR"">100.00</cbc:TaxExclusiveAmount><cbc:TaxInclusiveAmount currencyID=""EUR"">119.00</cbc:TaxInclusiveAmount><cbc:PayableAmount currencyID=""EUR"">119.00</cbc:PayableAmount></cac:LegalMonetaryTotal>
  <cac:InvoiceLine><cbc:ID>1</cbc:ID><cbc:InvoicedQuantity unitCode=""H87"">2</cbc:InvoicedQuantity><cbc:LineExtensionAmount currencyID=""EUR"">100.00</cbc:LineExtensionAmount>
    <cac:Item><cbc:Name>Artikel</cbc:Name><cac:ClassifiedTaxCategory><cbc:ID>S</cbc:ID><cbc:Percent>19</cbc:Percent><cac:TaxScheme><cbc:ID>VAT</cbc:ID></cac:TaxScheme></cac:ClassifiedTaxCategory></cac:Item>
    <cac:Price><cbc:PriceAmount currencyID=""EUR"">50.00</cbc:PriceAmount></cac:Price></cac:InvoiceLine>
</ubl:Invoice>";

        static T pr_f_warten<T>(Func<T> l_f) where T : class
        {
            for (int i = 0; i < 100; i++)
            {
                T l_t = l_f();
                if (l_t != null) return l_t;
                Thread.Sleep(100);
            }
            return null;
        }

        [Fact]
        public void Plausibilitaet_zeigt_die_befunde_in_frm_dgv_und_das_hauptfenster_schliesst_es()
        {
            string l_datei = Path.Combine(Path.GetTempPath(), "grid_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(l_datei, pc_ubl_ohne_rechnungsnummer);
            cls_startwerte.p_v_default();
            cls_statics.p_eigenschaften.p_stop = false;
            if (cls_statics.p_eigenschaften.p_liste_frm_plausibilitaetspruefung_meldung == null)
            {
                cls_statics.p_eigenschaften.p_liste_frm_plausibilitaetspruefung_meldung = new List<frm_dgv>();
            }
            List<frm_dgv> l_liste = cls_statics.p_eigenschaften.p_liste_frm_plausibilitaetspruefung_meldung;

            // The schemas are looked for beside the program's assembly, which a shadow-copying
            // runner has moved away from the output folder that holds them.
            string l_programm = Path.GetDirectoryName(typeof(cls_rechnung_02).Assembly.Location);
            foreach (string l_ordner in new[] { "common", "zugferd" })
            {
                string l_quelle = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, l_ordner);
                string l_ziel = Path.Combine(l_programm, l_ordner);
                if (Directory.Exists(l_ziel) || !Directory.Exists(l_quelle)) { continue; }
                Directory.CreateDirectory(l_ziel);
                foreach (string l_d in Directory.GetFiles(l_quelle)) { File.Copy(l_d, Path.Combine(l_ziel, Path.GetFileName(l_d))); }
            }

            var l_rechnung = new cls_rechnung_02();
            Assert.True(l_rechnung.p_f_initialisieren(l_datei));
            Assert.True(l_rechnung.p_f_analysieren(false, false));

            // The findings window: read its rows, then "Weiter" (show them in a window of their own).
            List<string> l_zeilen = null;
            pr_f_mit_antwort(l_f =>
            {
                if (!(l_f is frm_dgv)) return false;
                l_zeilen = ((DataGridView)l_f.Controls.Find("uc_dgv", true)[0]).Rows.Cast<DataGridViewRow>()
                    .Select(r => Convert.ToString(r.Cells[0].Value)).ToList();
                ((Button)l_f.Controls.Find("btn_weiter", true)[0]).PerformClick();
                return true;
            }, () => Assert.True(cls_plausibilitaet.p_f_pruefung_ausfuehren(l_rechnung)));

            Assert.NotNull(l_zeilen);
            Assert.Equal(l_datei, l_zeilen[0]);
            Assert.Contains(l_zeilen, z => z.StartsWith("BR-2 "));

            // The second window is listed for the main window, which closes it through Invoke once its
            // handle exists (under Mono it is Visible a moment before).
            frm_dgv l_fenster = pr_f_warten(() => { lock (l_liste) { return l_liste.FirstOrDefault(f => f.p_xml_datei == l_datei && f.Visible && f.IsHandleCreated); } });
            Assert.NotNull(l_fenster);
            l_fenster.Invoke(new MethodInvoker(() => l_fenster.p_v_frm_close()));
            Assert.NotNull(pr_f_warten(() => { lock (l_liste) { return l_liste.Contains(l_fenster) ? null : "geschlossen"; } }));
        }
    }
}
