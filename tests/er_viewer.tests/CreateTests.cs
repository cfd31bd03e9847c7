/*
 * Drives invoice creation end to end. pr_f_ordner gives each test a fresh output folder and reset
 * program state. pr_v_im_fenster opens the create window the program's way and runs the test step
 * on the window's own thread. The step fills the window's invoice model, either directly or
 * through its bound controls, and calls cls_rechnung_erstellen.p_f_rechnung_erstellen. pr_f_datei
 * then finds the saved file, which is checked as CII XML text or read back through cls_rechnung_02
 * by pr_f_lesen. The "Neu von" case first writes a template with the ZUGFeRD library and analyses
 * it the same way.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ns_bits_controls;
using ns_er_viewer;
using s2industries.ZUGFeRD;
using Xunit;

namespace er_viewer.tests
{
    /// <summary>
    /// Create an invoice (behind the Lite gate, called directly): the create window is opened the
    /// program's way (Neu: cls_menue_funktionen, Neu von: the window's thread class with the
    /// analysed template), its model is filled, cls_rechnung_erstellen saves it as CII and the
    /// program's viewer code reads the file back.
    /// </summary>
    public class CreateTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the culture from
        /// before the switch to de-DE.
        /// </summary>
        private readonly CultureInfo pr_kultur = Thread.CurrentThread.CurrentCulture;

        // the program is written for a German machine (file names, dates and amounts in its culture)
        public CreateTests() { Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE"); }

        public void Dispose() { Thread.CurrentThread.CurrentCulture = pr_kultur; }

        [Fact]
        public void Neu_gespeichert_als_XRechnung_wird_vom_Viewer_gelesen()
        {
            string l_ordner = pr_f_ordner();
            bool l_ok = false;
            // Passing null opens an empty new invoice through the menu function.
            pr_v_im_fenster(l_ordner, null, l_frm =>
            {
                pr_v_muster_fuellen(l_frm);
                l_ok = cls_rechnung_erstellen.p_f_rechnung_erstellen(l_frm);
            });
            Assert.True(l_ok);

            // The test looks for files starting with "muster_xrech_".
            cls_BG_00_INVOICE l_gelesen = pr_f_lesen(pr_f_datei(l_ordner, "muster_xrech_"));
            Assert.Equal("R-2025-17", l_gelesen.invoice_number);
            Assert.Equal("Muster Verkauf GmbH", l_gelesen.BG_04_SELLER.name);
            Assert.Equal("Kunde AG", l_gelesen.BG_07_BUYER.name);
            cls_BG_25_INVOICE_LINE l_zeile = Assert.Single(l_gelesen.p_liste_BG_25_INVOICE_LINES);
            Assert.Equal("Schraube M8", l_zeile.p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS[0].name);
            // 2 × 50.00 gives a line net amount of 100.
            Assert.Equal(100.0, cls_konvertierung.p_f_text_zu_double(l_zeile.line_net_amount));
            // 100 net plus 19 % VAT gives 119 due. The next assertion checks the 19 of VAT.
            Assert.Equal(119.0, cls_konvertierung.p_f_text_zu_double(l_gelesen.BG_22_DOCUMENT_TOTALS.amount_due_for_payment));
            Assert.Equal(19.0, cls_konvertierung.p_f_text_zu_double(l_gelesen.BG_22_DOCUMENT_TOTALS.total_vat_amount));
        }

        [Fact]
        public void Steueraufschluesselung_mit_Befreiungsgrund_und_null_Prozent_wird_gespeichert()
        {
            string l_ordner = pr_f_ordner();
            bool l_ok = false;
            pr_v_im_fenster(l_ordner, null, l_frm =>
            {
                pr_v_muster_fuellen(l_frm);
                // the 19 % breakdown has no category code, only an exemption reason text
                cls_BG_23_VAT_BREAKDOWN l_ust = l_frm.p_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS[0];
                // The category code is emptied so that only the exemption reason text describes
                // this breakdown.
                l_ust.category_code = string.Empty;
                l_ust.exemption_reason_text = "Steuerbefreit";
                // and a zero-rated one with an amount beside it
                l_frm.p_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Add(pr_f_ust(l_frm.p_rechnung_02, "Z", 0, "50.00", "0.00"));
                l_ok = cls_rechnung_erstellen.p_f_rechnung_erstellen(l_frm);
            });
            Assert.True(l_ok);

            string l_xml = File.ReadAllText(pr_f_datei(l_ordner, "muster_xrech_"));
            // Both the reason text and the Z category must appear as elements in the saved XML.
            Assert.Contains("<ram:ExemptionReason>Steuerbefreit</ram:ExemptionReason>", l_xml);
            Assert.Contains("<ram:CategoryCode>Z</ram:CategoryCode>", l_xml);
        }

        [Fact]
        public void Neu_ueber_die_Felder_eingegeben_wird_als_XRechnung_gespeichert()
        {
            string l_ordner = pr_f_ordner();
            bool l_ok = false;
            pr_v_im_fenster(l_ordner, null, l_frm =>
            {
                cls_BG_00_INVOICE l_inv = l_frm.p_BG_00_INVOICE;
                // pr_f_feld finds the control bound to that member and brings its tab to the
                // front. Text is then set on the control, not on the model.
                pr_f_feld<TextBox>(l_frm, l_inv, "invoice_number").Text = "R-2025-18";
                pr_f_feld<DateTimePicker>(l_frm, l_inv, "invoice_issue_date").Value = new DateTime(2025, 3, 5);
                // The entry text "(380) Rechnung" ends up in the model as "380", as the assertion
                // below shows.
                pr_v_aus_liste_waehlen(l_frm, pr_f_feld<uc_cob_liste>(l_frm, l_inv, "invoice_type_code"), "(380) Rechnung");
                // The currency is typed into the list field's inner text box rather than chosen
                // from the list.
                pr_f_feld<uc_cob_liste>(l_frm, l_inv, "invoice_currency_code").uc_textbox.Text = "EUR";
                pr_f_feld<TextBox>(l_frm, l_inv.BG_04_SELLER, "name").Text = "Feld Verkauf GmbH";
                pr_f_feld<uc_cob_liste>(l_frm, l_inv.BG_04_SELLER.BG_05_POSTAL_ADDRESS, "country_code").uc_textbox.Text = "DE";
                pr_f_feld<TextBox>(l_frm, l_inv.BG_07_BUYER, "name").Text = "Feld Kunde AG";
                pr_v_aus_liste_waehlen(l_frm, pr_f_feld<uc_cob_liste>(l_frm, l_inv.BG_07_BUYER.BG_08_POSTAL_ADDRESS, "country_code"), "AT");

                // what was chosen and typed is in the invoice model
                Assert.Equal("380", l_inv.invoice_type_code);
                Assert.Equal("EUR", l_inv.invoice_currency_code);
                // The model keeps the date as text, and it is converted back here under the de-DE
                // culture.
                Assert.Equal(new DateTime(2025, 3, 5), Convert.ToDateTime(l_inv.invoice_issue_date));
                l_ok = cls_rechnung_erstellen.p_f_rechnung_erstellen(l_frm);
            });
            Assert.True(l_ok);

            string l_xml = File.ReadAllText(pr_f_datei(l_ordner, "muster_xrech_"));
            Assert.Contains("<ram:ID>R-2025-18</ram:ID>", l_xml);
            Assert.Contains("<ram:TypeCode>380</ram:TypeCode>", l_xml);
            // Format 102 writes the date as year, month and day with no separators: 5 March 2025
            // becomes 20250305.
            Assert.Contains("<udt:DateTimeString format=\"102\">20250305</udt:DateTimeString>", l_xml);
            Assert.Contains("<ram:InvoiceCurrencyCode>EUR</ram:InvoiceCurrencyCode>", l_xml);
            Assert.Contains("<ram:Name>Feld Verkauf GmbH</ram:Name>", l_xml);
            Assert.Contains("<ram:CountryID>DE</ram:CountryID>", l_xml);
            Assert.Contains("<ram:Name>Feld Kunde AG</ram:Name>", l_xml);
            Assert.Contains("<ram:CountryID>AT</ram:CountryID>", l_xml);
        }

        [Fact]
        public void Neu_von_uebernimmt_die_Daten_der_Rechnung()
        {
            string l_ordner = pr_f_ordner();
            string l_vorlage = Path.Combine(l_ordner, "vorlage.xml");
            // The template is built with the ZUGFeRD library rather than by the program, so the
            // test covers reading another producer's file.
            InvoiceDescriptor l_d = new InvoiceDescriptor
            {
                InvoiceNo = "V-9", InvoiceDate = new DateTime(2025, 2, 1), Currency = CurrencyCodes.EUR, Type = InvoiceType.Invoice,
                ReferenceOrderNo = "LW-1",
                Seller = new Party { Name = "Vorlage Verkauf KG", Street = "Weg 2", Postcode = "50667", City = "Köln", Country = CountryCodes.DE },
                Buyer = new Party { Name = "Vorlage Kunde eG", Street = "Allee 3", Postcode = "20095", City = "Hamburg", Country = CountryCodes.DE },
            };
            l_d.GetSellerTaxRegistration().Add(new TaxRegistration { No = "DE999999999", SchemeID = TaxRegistrationSchemeID.VA });
            // 3 hours at 80 give 240 net at 19 %.
            l_d.AddTradeLineItem("Beratung", 3, QuantityCodes.HUR, 80m, TaxCategoryCodes.S, 19m);
            // The tax on 240 at 19 % is 45.6.
            l_d.AddApplicableTradeTax(240m, 19m, 45.6m, TaxTypes.VAT, TaxCategoryCodes.S, null, null, null);
            l_d.PaymentMeans = new PaymentMeans { TypeCode = PaymentMeansTypeCodes.SEPACreditTransfer };
            l_d.AddCreditorFinancialAccount("DE02120300000000202051", "BYLADEM1001", "Vorlage Verkauf KG");
            l_d.AddNote("Danke für den Auftrag", SubjectCodes.Unknown, ContentCodes.Unknown);
            l_d.AddTradePaymentTerms("Zahlbar in 14 Tagen", new DateTime(2025, 2, 15));
            // The template is saved as CII with the XRechnung profile.
            using (FileStream l_fs = File.Create(l_vorlage)) { l_d.Save(l_fs, ZUGFeRDVersion.Version23, Profile.XRechnung, ZUGFeRDFormats.CII); }

            // The template is analysed by the viewer code before the window opens, because the
            // window is given the analysed invoice.
            cls_rechnung_02 l_vorlage_rechnung = pr_f_rechnung(l_vorlage);

            bool l_ok = false;
            bool l_angezeigt = false;
            string l_einheit = null;
            pr_v_im_fenster(l_ordner, l_vorlage_rechnung, l_frm =>
            {
                // the window shows the template's data in its fields, and each line's unit in the lines grid
                l_angezeigt = pr_f_alle_controls(l_frm).OfType<TextBox>().Any(l_tb => l_tb.Text == "Vorlage Verkauf KG");
                // The lines grid is the one whose Tag is the invoice's line list. Column 4 holds
                // the unit code.
                l_einheit = (string)pr_f_alle_controls(l_frm).OfType<DataGridView>().Single(l_g => l_g.Tag == l_frm.p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES).Rows[0].Cells[4].Value;
                l_ok = cls_rechnung_erstellen.p_f_rechnung_erstellen(l_frm);
            });
            Assert.True(l_angezeigt);
            Assert.Equal("HUR", l_einheit);
            Assert.True(l_ok);

            cls_BG_00_INVOICE l_gelesen = pr_f_lesen(pr_f_datei(l_ordner, "muster_xrech_"));
            Assert.Equal("V-9", l_gelesen.invoice_number);
            Assert.Equal("Vorlage Verkauf KG", l_gelesen.BG_04_SELLER.name);
            Assert.Equal("Vorlage Kunde eG", l_gelesen.BG_07_BUYER.name);
            Assert.Equal("Beratung", Assert.Single(l_gelesen.p_liste_BG_25_INVOICE_LINES).p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS[0].name);
            // 240 + 45.6 = 285.6, compared to two decimal places.
            Assert.Equal(285.6, cls_konvertierung.p_f_text_zu_double(l_gelesen.BG_22_DOCUMENT_TOTALS.amount_due_for_payment), 2);
            // The creditor account from the template must come back as the only credit transfer
            // across all payment instructions.
            Assert.Equal("DE02120300000000202051", l_gelesen.p_liste_BG_16_PAYMENT_INSTRUCTIONS.SelectMany(l_p => l_p.p_liste_BG_17_CREDIT_TRANSFERS).Single().account_identifier);
            Assert.Contains(l_gelesen.p_liste_BG_ZAHLUNGSBEDINGUNGEN, l_z => l_z.payment_terms == "Zahlbar in 14 Tagen");
        }

        [Fact]
        public void Pflichtfeld_leer_gibt_Meldung_und_keine_Datei()
        {
            string l_ordner = pr_f_ordner();
            bool l_ok = true;
            List<string> l_meldungen = null;
            // the program's stop messages are shown as the settings file can ask for
            cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen = pc_enum.try_stop_modus.individuell;
            try
            {
                l_meldungen = pr_v_im_fenster(l_ordner, null, l_frm =>
                {
                    l_frm.p_BG_00_INVOICE.invoice_number = "R-1";
                    l_frm.p_BG_00_INVOICE.invoice_issue_date = "2025-03-05";
                    l_frm.p_BG_00_INVOICE.invoice_type_code = "380";
                    // currency left empty
                    l_frm.p_BG_00_INVOICE.BG_04_SELLER.name = "V";
                    l_frm.p_BG_00_INVOICE.BG_07_BUYER.name = "K";
                    l_ok = cls_rechnung_erstellen.p_f_rechnung_erstellen(l_frm);
                });
            }
            finally
            {
                // Restored in finally so that a failed assertion does not leave later tests with
                // messages turned on or a stop set.
                cls_statics.p_eigenschaften.p_ini_stop_meldung_anzeigen = pc_enum.try_stop_modus.none;
                cls_statics.p_eigenschaften.p_stop = false;
            }
            Assert.False(l_ok);
            // The message names the method that checks the invoice header.
            Assert.Contains(l_meldungen, l_m => l_m.Contains("pr_f_BG_00_INVOICE"));
            // With l_muss false a missing file gives null. Null here means no file starting with
            // "muster_" was written at all.
            Assert.Null(pr_f_datei(l_ordner, "muster_", false));
        }

        // ----------------------------------------------------------------------------------------

        /// <summary>Fills the window's model: header, seller, buyer, one line and its 19 % VAT breakdown.</summary>
        private static void pr_v_muster_fuellen(frm_rechnung_erstellen_03 l_frm)
        {
            cls_BG_00_INVOICE l_inv = l_frm.p_BG_00_INVOICE;
            // The parent invoice object is passed to the constructor of each new model object.
            cls_rechnung_02 l_r = l_frm.p_rechnung_02;
            l_inv.invoice_number = "R-2025-17";
            l_inv.invoice_issue_date = "2025-03-05";
            l_inv.invoice_currency_code = "EUR";
            l_inv.invoice_type_code = "380";
            l_inv.buyer_reference = "04011000-12345-34";
            l_inv.BG_13_DELIVERY_INFORMATION.actual_delivery_date = "2025-03-01";
            l_inv.BG_04_SELLER.name = "Muster Verkauf GmbH";
            l_inv.BG_04_SELLER.vat_identifier = "DE123456789";
            l_inv.BG_04_SELLER.BG_05_POSTAL_ADDRESS.address_line_1 = "Hauptstr. 1";
            l_inv.BG_04_SELLER.BG_05_POSTAL_ADDRESS.post_code = "10115";
            l_inv.BG_04_SELLER.BG_05_POSTAL_ADDRESS.city = "Berlin";
            l_inv.BG_04_SELLER.BG_05_POSTAL_ADDRESS.country_code = "DE";
            l_inv.BG_07_BUYER.name = "Kunde AG";
            l_inv.BG_07_BUYER.BG_08_POSTAL_ADDRESS.address_line_1 = "Ring 5";
            l_inv.BG_07_BUYER.BG_08_POSTAL_ADDRESS.post_code = "80331";
            l_inv.BG_07_BUYER.BG_08_POSTAL_ADDRESS.city = "München";
            l_inv.BG_07_BUYER.BG_08_POSTAL_ADDRESS.country_code = "DE";

            // Quantity 2 at a net price of 50.00 gives the line net of 100.00.
            cls_BG_25_INVOICE_LINE l_pos = new cls_BG_25_INVOICE_LINE(l_r);
            l_pos.line_identifier = "1";
            l_pos.quantity = "2";
            l_pos.quantity_unit_of_measure_code = "H87";
            l_pos.line_net_amount = "100.00";
            l_pos.BG_29_INVOICE_LINE_PRICE_DETAILS.net_price = "50.00";
            l_pos.BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_category_code = "S";
            l_pos.BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_rate = "19";
            cls_BG_31_INVOICE_LINE_ITEM_INFORMATION l_info = new cls_BG_31_INVOICE_LINE_ITEM_INFORMATION(l_r, l_pos);
            l_info.name = "Schraube M8";
            l_pos.p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS.Add(l_info);
            l_inv.p_liste_BG_25_INVOICE_LINES.Add(l_pos);

            // The breakdown matches the line: 19 % of 100.00 is 19.00.
            l_inv.p_liste_BG_23_VAT_BREAKDOWNS.Add(pr_f_ust(l_r, "S", 19, "100.00", "19.00"));
        }

        /// <summary>A VAT breakdown (BG-23) with category code, rate, taxable amount and tax.</summary>
        private static cls_BG_23_VAT_BREAKDOWN pr_f_ust(cls_rechnung_02 l_r, string l_code, double l_satz, string l_basis, string l_steuer)
        {
            cls_BG_23_VAT_BREAKDOWN l_ust = new cls_BG_23_VAT_BREAKDOWN(l_r);
            l_ust.category_code = l_code;
            // The rate is kept twice: as invariant-culture text, so it has no decimal comma under
            // de-DE, and as a number.
            l_ust.category_rate = l_satz.ToString(CultureInfo.InvariantCulture);
            l_ust.category_rate_dbl = l_satz;
            l_ust.category_taxable_amount = l_basis;
            l_ust.category_tax_amount = l_steuer;
            return l_ust;
        }

        /// <summary>A fresh folder for the saved files and a cleared stop flag.</summary>
        private static string pr_f_ordner()
        {
            string l_ordner = Path.Combine(Path.GetTempPath(), "er_create_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(l_ordner);
            // Resets the program's properties before the flags below are set on them.
            cls_startwerte.p_v_minimal();
            // behind the Lite gate: the create module's code runs as in the full edition (unmasked totals)
            cls_statics.p_eigenschaften.p_lite = false;
            // the viewer finds its schemas in the program folder
            cls_statics.p_eigenschaften.p_programm_ordner = AppDomain.CurrentDomain.BaseDirectory;
            // Both stop flags are cleared so that a stop from an earlier test does not carry into
            // this one.
            cls_statics.p_eigenschaften.p_stop = false;
            cls_statics.p_eigenschaften.p_stop_meldung_bereits_angezeigt = false;
            return l_ordner;
        }

        /// <summary>
        /// The saved file: the code joins folder and name with a backslash, so it is looked for in
        /// the folder and, without path mapping, beside it.
        /// </summary>
        private static string pr_f_datei(string l_ordner, string l_praefix, bool l_muss = true)
        {
            // Worked example for folder er_create_x: a file inside it matches by name. A file in
            // the temp folder named "er_create_x\muster_xrech_..." matches once the folder part is
            // stripped and is joined to the temp folder. Files inside the folder are listed first.
            string l_datei = Directory.GetFiles(l_ordner).Select(Path.GetFileName)
                .Concat(Directory.GetFiles(Path.GetDirectoryName(l_ordner)).Select(Path.GetFileName)
                    .Where(l_n => l_n.StartsWith(Path.GetFileName(l_ordner) + "\\")))
                .Where(l_n => l_n.Replace(Path.GetFileName(l_ordner) + "\\", "").StartsWith(l_praefix))
                .Select(l_n => l_n.Contains("\\") ? Path.Combine(Path.GetDirectoryName(l_ordner), l_n) : Path.Combine(l_ordner, l_n))
                .FirstOrDefault();
            // By default a missing file fails the test. The empty-file test passes false and
            // checks for null itself.
            if (l_muss) { Assert.NotNull(l_datei); }
            return l_datei;
        }

        /// <summary>Reads a file as the viewer does and returns its invoice model.</summary>
        private static cls_BG_00_INVOICE pr_f_lesen(string l_datei)
        {
            return pr_f_model(pr_f_rechnung(l_datei));
        }

        private static cls_BG_00_INVOICE pr_f_model(cls_rechnung_02 l_r)
        {
            // The model is taken from whichever structure the analysis detected.
            return l_r.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung ? l_r.p_xrechnung.p_BG_00_INVOICE : l_r.p_zugferd.p_BG_00_INVOICE;
        }

        /// <summary>
        /// Opens and analyses a file as the viewer does. The schemas are looked for beside the
        /// program's assembly: a runner that shadow-copies it gets them copied there.
        /// </summary>
        private static cls_rechnung_02 pr_f_rechnung(string l_datei)
        {
            // The program assembly's folder can differ from the test folder when the runner copies
            // assemblies elsewhere.
            string l_programm = Path.GetDirectoryName(typeof(cls_rechnung_02).Assembly.Location);
            foreach (string l_unterordner in new[] { "common", "zugferd" })
            {
                string l_quelle = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, l_unterordner);
                string l_ziel = Path.Combine(l_programm, l_unterordner);
                // Skipped when the target already exists, which includes the case of both folders
                // being the same, or when there is no source to copy.
                if (Directory.Exists(l_ziel) || !Directory.Exists(l_quelle)) { continue; }
                Directory.CreateDirectory(l_ziel);
                foreach (string l_d in Directory.GetFiles(l_quelle)) { File.Copy(l_d, Path.Combine(l_ziel, Path.GetFileName(l_d))); }
            }
            // Cleared so that the read-back does not start with a stop flag left over from the
            // create step.
            cls_statics.p_eigenschaften.p_stop = false;
            cls_rechnung_02 l_r = new cls_rechnung_02();
            Assert.True(l_r.p_f_initialisieren(l_datei));
            Assert.True(l_r.p_f_analysieren(false, false));
            return l_r;
        }

        /// <summary>
        /// Opens the create window the program's way (its thread class, as the menu does) for the
        /// given invoice or a new one, runs the step on the window's thread and closes it with its
        /// own close. Message windows the program opens meanwhile are answered (closed) and their
        /// texts returned.
        /// </summary>
        private static List<string> pr_v_im_fenster(string l_ordner, cls_rechnung_02 l_rechnung, Action<frm_rechnung_erstellen_03> l_schritt)
        {
            List<string> l_meldungen = new List<string>();
            frm_rechnung_erstellen_03 l_frm = null;
            // DefaultThreadCurrentCulture applies to threads that have not set their own culture,
            // so the window's thread started by the program runs under de-DE. It is restored in
            // finally.
            CultureInfo l_kultur = CultureInfo.DefaultThreadCurrentCulture;
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
            // A thread-pool timer that starts after 500 ms and repeats every 500 ms. Each form
            // other than the create window is treated as a message to be answered.
            using (System.Threading.Timer l_timer = new System.Threading.Timer(_ =>
            {
                foreach (Form l_f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (l_f.IsDisposed || l_f is frm_rechnung_erstellen_03) { continue; }
                    try
                    {
                        // Reading and closing happen on the form's own thread through BeginInvoke.
                        // If a form has no handle yet, BeginInvoke throws
                        // InvalidOperationException; the catch ignores it and the next tick tries
                        // again.
                        l_f.BeginInvoke(new Action(() =>
                        {
                            // A lock is needed because timer callbacks can overlap. The recorded
                            // text is the form's title followed by the texts of all its controls.
                            lock (l_meldungen) { l_meldungen.Add(string.Join(" ", pr_f_alle_controls(l_f).Select(l_c => l_c.Text).Prepend(l_f.Text))); }
                            l_f.Close();
                        }));
                    }
                    catch (InvalidOperationException) { }
                }
            }, null, 500, 500))
            {
                try
                {
                    // Without a template the window opens through the menu function; with one it
                    // opens through the window's thread class.
                    if (l_rechnung == null) { cls_menue_funktionen.p_v_ml_e_rechnung_erstellen(); }
                    else { new cls_thread_frm_rechnung_erstellen_03().p_v_task_start(l_rechnung); }

                    // Polls for up to 600 × 100 ms, that is 60 s, until a visible window with a
                    // handle exists.
                    for (int l_i = 0; l_i < 600 && l_frm == null; l_i++)
                    {
                        Thread.Sleep(100);
                        l_frm = Application.OpenForms.OfType<frm_rechnung_erstellen_03>().FirstOrDefault(l_f => l_f.IsHandleCreated && l_f.Visible);
                    }
                    Assert.NotNull(l_frm);
                    // loaded: its tabs are built and stay as they are for a second (under Mono the
                    // window's thread now and then takes calls while it still loads)
                    for (int l_i = 0, l_vorher = -1, l_jetzt = 0; l_i < 100 && (l_jetzt == 0 || l_jetzt != l_vorher); l_i++)
                    {
                        // Ends when the tab count is nonzero and the same on two readings a second
                        // apart, with at most 100 readings. For example, readings of 5, 7 and 7
                        // stop at the third.
                        Thread.Sleep(1000);
                        l_vorher = l_jetzt;
                        // Invoke runs the read on the window's thread, which owns the tab control.
                        l_jetzt = (int)l_frm.Invoke(new Func<int>(() => l_frm.p_tabs.TabPages.Count));
                    }
                    // The step runs on the window's thread so that it can touch the form's
                    // controls and bindings directly.
                    l_frm.Invoke(new Action(() =>
                    {
                        // the files are saved in the program folder: here a fresh one
                        cls_statics.p_eigenschaften.p_programm_ordner = l_ordner;
                        try { l_schritt(l_frm); }
                        finally
                        {
                            // The folder is restored and the window closed even if the step
                            // throws. That exception then reaches the test through Invoke.
                            cls_statics.p_eigenschaften.p_programm_ordner = AppDomain.CurrentDomain.BaseDirectory;
                            l_frm.p_v_frm_schliessen();
                        }
                    }));
                    // Waits up to 10 s for the window to be gone, so the next test's search cannot
                    // find this one.
                    for (int l_i = 0; l_i < 100 && Application.OpenForms.OfType<frm_rechnung_erstellen_03>().Any(); l_i++) { Thread.Sleep(100); }
                }
                finally
                {
                    CultureInfo.DefaultThreadCurrentCulture = l_kultur;
                }
            }
            return l_meldungen;
        }

        /// <summary>
        /// The window's input control bound to the given member of the given invoice object; its
        /// tab is shown, as a user's click on the tree shows it.
        /// </summary>
        private static T pr_f_feld<T>(frm_rechnung_erstellen_03 l_frm, object l_objekt, string l_member) where T : Control
        {
            // Single requires exactly one control with exactly one binding to this object and
            // member; no match or more than one throws.
            T l_feld = pr_f_alle_controls(l_frm).OfType<T>().Single(l_c => l_c.DataBindings.Count == 1
                && l_c.DataBindings[0].DataSource == l_objekt && l_c.DataBindings[0].BindingMemberInfo.BindingField == l_member);
            Control l_tab = l_feld;
            // Walks up the parents to the enclosing TabPage.
            while (!(l_tab is TabPage)) { l_tab = l_tab.Parent; }
            l_frm.p_tabs.SelectedTab = (TabPage)l_tab;
            return l_feld;
        }

        /// <summary>
        /// Chooses an entry of a list field as a user does: opens the list with its button,
        /// selects the entry there and presses Return.
        /// </summary>
        private static void pr_v_aus_liste_waehlen(frm_rechnung_erstellen_03 l_frm, uc_cob_liste l_cob, string l_eintrag)
        {
            // The list field's only button opens its list.
            pr_f_alle_controls(l_cob).OfType<Button>().Single().PerformClick();
            // The open list is looked for as a direct child of the form, and there must be exactly
            // one.
            ListBox l_liste = l_frm.Controls.OfType<ListBox>().Single();
            Assert.Contains(l_eintrag, l_liste.Items.Cast<string>());
            l_liste.SelectedItem = l_eintrag;
            // OnKeyUp is protected, so it is called through reflection. It raises the list's KeyUp
            // handlers as a real Return key press would.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(l_liste, new object[] { new KeyEventArgs(Keys.Return) });
        }

        /// <summary>
        /// Depth first: each control is yielded before its own children.
        /// </summary>
        private static IEnumerable<Control> pr_f_alle_controls(Control l_c)
        {
            foreach (Control l_kind in l_c.Controls)
            {
                yield return l_kind;
                foreach (Control l_enkel in pr_f_alle_controls(l_kind)) { yield return l_enkel; }
            }
        }
    }
}
