/*
 * Builds CII invoices from text fragments, opens each in the invoice window and checks what the
 * window produces: PDF and CSV text, a cups-pdf print job, the preview's page label, the
 * attachments list, and removal from the main window's list on close. Every test goes through
 * pr_v_im_fenster, which runs the program's open path and the window on an STA thread of its own
 * under de-DE, then runs one step there. A timer on that thread closes other windows that appear
 * meanwhile. The global settings object cls_statics.p_eigenschaften is shared by all tests; the
 * helper resets it with p_v_default and restores the Lite flag and the closing flag afterwards.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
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
    /// The invoice window's outputs: PDF, CSV, a print job on the cups-pdf printer "PDF", and the
    /// page count of the print preview. The invoice is opened through the program's own open
    /// path and shown in frm_rechnung_02 as Datei > Öffnen shows it.
    /// </summary>
    public class OutputTests
    {
        /// <summary>
        /// Head of the invoice up to the opening of the transaction; pr_f_datei appends the item
        /// lines and then pr_cii_ende after it.
        /// </summary>
        private const string pr_cii_anfang =
@"<?xml version=""1.0"" encoding=""UTF-8""?>
<rsm:CrossIndustryInvoice xmlns:rsm=""urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100"" xmlns:ram=""urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100"" xmlns:udt=""urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100"">
  <rsm:ExchangedDocumentContext><ram:GuidelineSpecifiedDocumentContextParameter><ram:ID>urn:cen.eu:en16931:2017</ram:ID></ram:GuidelineSpecifiedDocumentContextParameter></rsm:ExchangedDocumentContext>
  <rsm:ExchangedDocument><ram:ID>CII-0815</ram:ID><ram:TypeCode>380</ram:TypeCode><ram:IssueDateTime><udt:DateTimeString format=""102"">20250305</udt:DateTimeString></ram:IssueDateTime></rsm:ExchangedDocument>
  <rsm:SupplyChainTradeTransaction>";

        private const string pr_cii_zeile =
@"
    <ram:IncludedSupplyChainTradeLineItem>
      <ram:AssociatedDocumentLineDocument><ram:LineID>{0}</ram:LineID></ram:AssociatedDocumentLineDocument>
      <ram:SpecifiedTradeProduct><ram:Name>Beratung {0}</ram:Name></ram:SpecifiedTradeProduct>
      <ram:SpecifiedLineTradeAgreement><ram:NetPriceProductTradePrice><ram:ChargeAmount>80.00</ram:ChargeAmount></ram:NetPriceProductTradePrice></ram:SpecifiedLineTradeAgreement>
      <ram:SpecifiedLineTradeDelivery><ram:BilledQuantity unitCode=""HUR"">3</ram:BilledQuantity></ram:SpecifiedLineTradeDelivery>
      <ram:SpecifiedLineTradeSettlement>
        <ram:ApplicableTradeTax><ram:TypeCode>VAT</ram:TypeCode><ram:CategoryCode>S</ram:CategoryCode><ram:RateApplicablePercent>19</ram:RateApplicablePercent></ram:ApplicableTradeTax>
        <ram:SpecifiedTradeSettlementLineMonetarySummation><ram:LineTotalAmount>240.00</ram:LineTotalAmount></ram:SpecifiedTradeSettlementLineMonetarySummation>
      </ram:SpecifiedLineTradeSettlement>
    </ram:IncludedSupplyChainTradeLineItem>";

        /// <summary>
        /// The header totals are fixed text: 19 % of 240.00 is 45.60, and 240.00 + 45.60 = 285.60.
        /// The tests look for this amount, written "285,60" under the German culture.
        /// </summary>
        private const string pr_cii_ende =
@"
    <ram:ApplicableHeaderTradeAgreement>
      <ram:BuyerReference>04011000-12345-34</ram:BuyerReference>
      <ram:SellerTradeParty><ram:Name>Beispiel Verkauf KG</ram:Name><ram:PostalTradeAddress><ram:PostcodeCode>50667</ram:PostcodeCode><ram:LineOne>Weg 2</ram:LineOne><ram:CityName>Köln</ram:CityName><ram:CountryID>DE</ram:CountryID></ram:PostalTradeAddress><ram:SpecifiedTaxRegistration><ram:ID schemeID=""VA"">DE999999999</ram:ID></ram:SpecifiedTaxRegistration></ram:SellerTradeParty>
      <ram:BuyerTradeParty><ram:Name>Beispiel Kunde eG</ram:Name><ram:PostalTradeAddress><ram:PostcodeCode>20095</ram:PostcodeCode><ram:LineOne>Allee 3</ram:LineOne><ram:CityName>Hamburg</ram:CityName><ram:CountryID>DE</ram:CountryID></ram:PostalTradeAddress></ram:BuyerTradeParty>
    </ram:ApplicableHeaderTradeAgreement>
    <ram:ApplicableHeaderTradeDelivery/>
    <ram:ApplicableHeaderTradeSettlement>
      <ram:InvoiceCurrencyCode>EUR</ram:InvoiceCurrencyCode>
      <ram:ApplicableTradeTax><ram:CalculatedAmount>45.60</ram:CalculatedAmount><ram:TypeCode>VAT</ram:TypeCode><ram:BasisAmount>240.00</ram:BasisAmount><ram:CategoryCode>S</ram:CategoryCode><ram:RateApplicablePercent>19</ram:RateApplicablePercent></ram:ApplicableTradeTax>
      <ram:SpecifiedTradeSettlementHeaderMonetarySummation><ram:LineTotalAmount>240.00</ram:LineTotalAmount><ram:TaxBasisTotalAmount>240.00</ram:TaxBasisTotalAmount><ram:TaxTotalAmount currencyID=""EUR"">45.60</ram:TaxTotalAmount><ram:GrandTotalAmount>285.60</ram:GrandTotalAmount><ram:DuePayableAmount>285.60</ram:DuePayableAmount></ram:SpecifiedTradeSettlementHeaderMonetarySummation>
    </ram:ApplicableHeaderTradeSettlement>
  </rsm:SupplyChainTradeTransaction>
</rsm:CrossIndustryInvoice>";

        /// <summary>
        /// Attachment block that pr_f_datei inserts after the buyer party; the tests check its file
        /// name stunden.txt and its name Stundenzettel in the attachments window.
        /// </summary>
        private const string pr_cii_anlage =
@"<ram:AdditionalReferencedDocument><ram:IssuerAssignedID>Anlage-1</ram:IssuerAssignedID><ram:TypeCode>916</ram:TypeCode><ram:Name>Stundenzettel</ram:Name><ram:AttachmentBinaryObject mimeCode=""text/plain"" filename=""stunden.txt"">SGFsbG8=</ram:AttachmentBinaryObject></ram:AdditionalReferencedDocument>";

        [Fact]
        public void PDF_enthaelt_Verkaeufer_und_Gesamtbetrag()
        {
            string l_xml = pr_f_datei(1);

            pr_v_im_fenster(l_xml, l_frm => l_frm.p_v_pdf_erstellen());

            // The PDF is expected beside the invoice because pr_v_einstellungen sets the PDF
            // output path to "default".
            string l_text = pr_f_pdf_text(Path.ChangeExtension(l_xml, ".pdf"));
            Assert.Contains("Beispiel Verkauf KG", l_text);
            Assert.Contains("285,60", l_text);
        }

        [Fact]
        public void PDF_das_nicht_gespeichert_werden_kann_meldet_keinen_Erfolg()
        {
            string l_xml = pr_f_datei(1);
            string l_pdf = Path.ChangeExtension(l_xml, ".pdf");
            bool l_ok = true;

            // another writer holds the file: saving it fails
            using (new FileStream(l_pdf, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                // The stream opened with FileShare.None stays open for the whole window step, so
                // the program cannot open the PDF for writing while it saves.
                pr_v_im_fenster(l_xml, l_frm =>
                {
                    // The document is built for PDF output first; p_f_pdf_speichern then tries to
                    // write it. l_ok starts as true, so the test passes only if that call runs and
                    // returns false.
                    l_frm.p_v_drucken_02(pc_enum.ausfuehrung_modus.pdf_erstellen);
                    l_ok = l_frm.p_f_pdf_speichern(l_pdf);
                });
            }

            Assert.False(l_ok);
        }

        [Fact]
        public void CSV_enthaelt_die_Zeilen_der_Rechnung()
        {
            string l_xml = pr_f_datei(2);

            pr_v_im_fenster(l_xml, l_frm => l_frm.p_v_csv_erstellen());

            string[] l_zeilen = File.ReadAllLines(Path.ChangeExtension(l_xml, ".csv"));
            // Fields are quoted and separated by semicolons; the seller name comes from the
            // header, and "Beratung 2" shows that the second item line was written.
            Assert.Contains(l_zeilen, l_z => l_z.StartsWith("\"Name\";\"Beispiel Verkauf KG\""));
            Assert.Contains(l_zeilen, l_z => l_z.Contains("\"Beratung 2\""));
            Assert.Contains(l_zeilen, l_z => l_z.Contains("285,60"));
        }

        [Fact]
        public void Druck_auf_dem_Standarddrucker_des_Programms_ergibt_die_Datei_von_cups_pdf()
        {
            string l_xml = pr_f_datei(1);
            // PDFs older than this moment are skipped by their last write time; starting two
            // seconds early widens that window slightly.
            DateTime l_start = DateTime.Now.AddSeconds(-2);

            pr_v_im_fenster(l_xml, l_frm =>
            {
                // The program's own default printer is taken from the global settings, so setting
                // it here sends the job to the cups-pdf queue "PDF".
                cls_statics.p_eigenschaften.p_ini_standard_drucker = "PDF";
                l_frm.p_v_drucken_er_viewer_standard_drucker();
            });

            // cups-pdf writes into ~/PDF of the job's user (anonymous jobs: its spool folder).
            string l_text = null;
            // Polls up to 60 times at 500 ms, about 30 seconds, because the print queue writes its
            // file asynchronously.
            for (int i = 0; i < 60 && l_text == null; i++)
            {
                Thread.Sleep(500);
                // Without HOME the folder under /root is searched; both candidate folders are
                // searched recursively, and only files whose text shows the seller count.
                l_text = new[] { Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? "/root", "PDF"), "/var/spool/cups-pdf" }
                    .Where(Directory.Exists)
                    .SelectMany(l_o => Directory.GetFiles(l_o, "*.pdf", SearchOption.AllDirectories))
                    .Where(l_d => File.GetLastWriteTime(l_d) >= l_start)
                    .Select(pr_f_pdf_text)
                    .FirstOrDefault(l_t => l_t.Contains("Beispiel Verkauf KG"));
            }
            Assert.NotNull(l_text);
            Assert.Contains("285,60", l_text);
        }

        [Fact]
        public void Seitenzahl_der_Druckvorschau_folgt_der_Zahl_der_Zeilen()
        {
            string l_eine = null;
            string l_viele = null;

            pr_v_im_fenster(pr_f_datei(1), l_frm => { l_frm.p_v_druck_vorschau(null); l_eine = pr_f_seite_von_seiten(l_frm); });
            pr_v_im_fenster(pr_f_datei(70), l_frm => { l_frm.p_v_druck_vorschau(null); l_viele = pr_f_seite_von_seiten(l_frm); });

            Assert.Equal("Seite 1 von 1", l_eine);
            // One line fits on one page; 70 lines need more, and the pattern accepts 2 to 9 pages,
            // so a count of 10 or more fails.
            Assert.Matches("^Seite 1 von [2-9]$", l_viele);
        }

        [Fact]
        public void Enthaltene_Dateien_listet_die_Anlage_und_Speichern_bleibt_in_Lite_aus()
        {
            string l_xml = pr_f_datei(1, pr_cii_anlage);
            string l_text = null;
            bool l_speichern = true;
            bool l_gefuellt = false;

            pr_v_im_fenster(l_xml, l_frm =>
            {
                // With the save module off, the attachments window is expected to show its
                // Speichern button disabled.
                cls_statics.p_eigenschaften.p_modul_ist_aktiv_dokument_speichern = false;
                cls_menue_funktionen.p_v_enthaltene_dateien_anzeigen(l_frm);
                // The window runs on a thread of its own: read it there once it is up (Mono may
                // create its handle anew while showing it).
                for (int i = 0; i < 100 && l_text == null; i++)
                {
                    Thread.Sleep(100);
                    // The reference is read from this thread while the attachments window runs on
                    // another, so it is checked for null, handle and visibility on each poll.
                    frm_enthaltene_dateien l_anlagen = l_frm.p_rechnung_02.p_frm_enthaltene_dateien;
                    if (l_anlagen == null || !l_anlagen.IsHandleCreated || !l_anlagen.Visible) { continue; }
                    // Invoke throws InvalidOperationException when the window's handle is gone or
                    // not yet usable; the catch turns that into another poll.
                    try
                    {
                        l_anlagen.Invoke(new Action(() =>
                        {
                            DataGridView l_dgv = (DataGridView)l_anlagen.Controls.Find("dgv_dateien", true)[0];
                            // Mono may run this while the window loads: read on the poll after the
                            // one that first sees the list filled
                            if (l_dgv.Rows.Count == 0) { return; }
                            // The first poll that sees rows only marks the list as filled; values
                            // are read on the next one, so a list still being filled is not taken.
                            if (!l_gefuellt) { l_gefuellt = true; return; }
                            l_speichern = l_anlagen.Controls.Find("btn_speichern", true)[0].Enabled;
                            l_text = string.Join("|", l_dgv.Rows.Cast<DataGridViewRow>().SelectMany(l_z => l_z.Cells.Cast<DataGridViewCell>()).Select(l_c => Convert.ToString(l_c.Value)));
                            // Closing the window here, after l_text is set, also ends the polling
                            // loop.
                            l_anlagen.p_v_frm_close();
                        }));
                    }
                    catch (InvalidOperationException) { }
                }
            });

            Assert.Contains("stunden.txt", l_text);
            Assert.Contains("Stundenzettel", l_text);
            Assert.False(l_speichern);
        }

        [Fact]
        public void Schliessen_entfernt_die_Rechnung_aus_der_Liste_des_Hauptfensters()
        {
            string l_xml = pr_f_datei(1);
            bool l_in_liste = true;
            bool l_geladen = true;

            pr_v_im_fenster(l_xml, l_frm =>
            {
                // This main window belongs to the invoice window's thread; reading Handle creates
                // its handle without showing it.
                frm_bedienung l_bedienung = new frm_bedienung();
                IntPtr l_handle = l_bedienung.Handle;
                try
                {
                    // Registers the main window, the loaded invoice and its list entry the way an
                    // open through the main window leaves them, so closing has something to
                    // remove.
                    cls_statics.p_eigenschaften.p_frm_bedienung = l_bedienung;
                    if (cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02 == null) { cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02 = new List<cls_rechnung_02>(); }
                    cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.Add(l_frm.p_rechnung_02);
                    l_bedienung.p_lbo_rechnungen.Items.Add(l_xml);

                    l_frm.p_v_schliessen();
                    // Lets work posted to this thread's message queue during closing run before
                    // the list and the invoice collection are checked.
                    Application.DoEvents();

                    l_in_liste = l_bedienung.p_lbo_rechnungen.Items.Contains(l_xml);
                    l_geladen = cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.Any(l_r => l_r.p_xml_datei == l_xml);
                    Assert.False(l_frm.Visible);
                }
                finally
                {
                    // Clears the global reference so later tests do not find a disposed main
                    // window.
                    cls_statics.p_eigenschaften.p_frm_bedienung = null;
                    l_bedienung.Dispose();
                }
            });

            Assert.False(l_in_liste);
            Assert.False(l_geladen);
        }

        // ----------------------------------------------------------------------------------------

        private static string pr_f_seite_von_seiten(frm_rechnung_02 l_frm)
        {
            // Runs pending messages so the label reflects the preview's latest page count.
            Application.DoEvents();
            return l_frm.Controls.Find("lbl_seite_von_seiten", true)[0].Text;
        }

        /// <summary>
        /// A CII invoice with l_zeilen lines in a folder of its own.
        /// </summary>
        private static string pr_f_datei(int l_zeilen, string l_anlage = "")
        {
            StringBuilder l_sb = new StringBuilder(pr_cii_anfang);
            for (int i = 1; i <= l_zeilen; i++) { l_sb.AppendFormat(pr_cii_zeile, i); }
            // The attachment is inserted after the buyer party; the default empty string inserts
            // nothing.
            l_sb.Append(pr_cii_ende.Replace("</ram:BuyerTradeParty>", "</ram:BuyerTradeParty>" + l_anlage));

            // A new folder for each invoice keeps the PDF and CSV files of different tests apart.
            string l_ordner = Path.Combine(Path.GetTempPath(), "er_output_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(l_ordner);
            string l_datei = Path.Combine(l_ordner, "rechnung.xml");
            // UTF-8 without a byte order mark, so the file begins with the XML declaration.
            File.WriteAllText(l_datei, l_sb.ToString(), new UTF8Encoding(false));
            return l_datei;
        }

        /// <summary>
        /// Opens the invoice as Datei > Öffnen does (initialise, analyse, with the totals not
        /// masked) and runs l_schritt in the invoice window on a thread of its own; the messages
        /// the program shows meanwhile are closed (not Mono's status window of the preview).
        /// </summary>
        private static void pr_v_im_fenster(string l_xml, Action<frm_rechnung_02> l_schritt)
        {
            Exception l_fehler = null;
            Thread l_thread = new Thread(() =>
            {
                frm_rechnung_02 l_frm = null;
                bool l_lite = false;
                System.Windows.Forms.Timer l_timer = new System.Windows.Forms.Timer { Interval = 200 };
                // Mono may tick the timer in another window thread's loop: the windows the test
                // reads stay open
                l_timer.Tick += (s, e) =>
                {
                    foreach (Form l_f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Invoice and attachments windows stay open for the test to read; windows
                        // without a handle, owned by another thread or hidden are left alone, and
                        // "Printing" is Mono's status window of the preview.
                        if (l_f is frm_rechnung_02 || l_f is frm_enthaltene_dateien || !l_f.IsHandleCreated || l_f.InvokeRequired || !l_f.Visible || l_f.Text == "Printing") { continue; }
                        l_f.Close();
                    }
                };
                try
                {
                    // The program formats dates and amounts in the current culture of this thread,
                    // so the checks can look for "285,60".
                    Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                    cls_startwerte.p_v_default();
                    // The Lite flag from the defaults is kept, turned off only for the analysis,
                    // and put back before the window opens and again in finally.
                    l_lite = cls_statics.p_eigenschaften.p_lite;
                    cls_statics.p_eigenschaften.p_stop = false;
                    pr_v_einstellungen(cls_statics.p_eigenschaften);
                    cls_rechnung_02 l_r = new cls_rechnung_02();
                    Assert.True(l_r.p_f_initialisieren(l_xml), "open");
                    cls_statics.p_eigenschaften.p_lite = false;
                    Assert.True(l_r.p_f_analysieren(true, false), "analyse");
                    cls_statics.p_eigenschaften.p_lite = l_lite;

                    // The timer starts only now, so only windows shown while the invoice window
                    // opens and while the step runs are closed.
                    l_timer.Start();
                    l_frm = new frm_rechnung_02();
                    // The invoice and its window reference each other; the tests and the window's
                    // own code reach one from the other.
                    l_frm.p_rechnung_02 = l_r;
                    l_r.p_frm_rechnung_02 = l_frm;
                    l_frm.Show();
                    // Paints the window and runs queued messages before the step, so the step
                    // finds it fully shown.
                    l_frm.Refresh();
                    Application.DoEvents();
                    l_schritt(l_frm);
                    Application.DoEvents();
                }
                catch (Exception l_ex) { l_fehler = l_ex; }
                finally
                {
                    l_timer.Stop();
                    cls_statics.p_eigenschaften.p_lite = l_lite;
                    // no main window here: closing must not look for its list
                    cls_statics.p_eigenschaften.p_frm_bedienung_wird_geschlossen = true;
                    // The closing flag is set around Close so closing does not look for a main
                    // window list that this thread does not have.
                    if (l_frm != null) { l_frm.Close(); l_frm.Dispose(); }
                    cls_statics.p_eigenschaften.p_frm_bedienung_wird_geschlossen = false;
                }
            });
            // Windows Forms windows need a single-threaded apartment.
            l_thread.SetApartmentState(ApartmentState.STA);
            l_thread.Start();
            // A window step that hangs fails the test after two minutes; the step's exception is
            // rethrown wrapped on the test's thread.
            Assert.True(l_thread.Join(TimeSpan.FromMinutes(2)), "window step did not end");
            if (l_fehler != null) { throw new Exception("window step failed", l_fehler); }
        }

        /// <summary>
        /// The page and output settings as the shipped settings file gives them (A4, margins in
        /// mm, pdf and csv beside the invoice).
        /// </summary>
        private static void pr_v_einstellungen(cls_eigenschaften l_e)
        {
            // A4 is 210 × 297 mm; the margins are in mm.
            l_e.p_ini_blatt_breite_mm = 210;
            l_e.p_ini_blatt_hoehe_mm = 297;
            l_e.p_ini_seitenrand_oben_mm = 15;
            l_e.p_ini_seitenrand_unten_mm = 20;
            l_e.p_ini_seitenrand_links_mm = 10;
            l_e.p_ini_seitenrand_rechts_mm = 10;
            l_e.p_ini_pdf_ausgabe_pfad = "default";
            l_e.p_ini_csv_ausgabe_pfad = "default";
        }

        private static string pr_f_pdf_text(string l_pdf)
        {
            // The "-" argument makes pdftotext write the text to standard output, which is read
            // here.
            using (Process l_p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + l_pdf + "\" -")
            { RedirectStandardOutput = true, UseShellExecute = false }))
            {
                // Reading all output before WaitForExit avoids a hang when pdftotext fills the
                // pipe and blocks.
                string l_text = l_p.StandardOutput.ReadToEnd();
                l_p.WaitForExit();
                // ligatures (fi, ff) as plain letters
                return l_text.Normalize(NormalizationForm.FormKC);
            }
        }
    }
}
