/*
 * Fills a ZUGFeRD InvoiceDescriptor from an invoice model held by an editing form and saves it as
 * three CII XML files. It also loads an invoice file and hands it to
 * cls_thread_frm_rechnung_erstellen_03. p_f_rechnung_erstellen stores the form, its model and a
 * new descriptor in static properties. It then walks the form's tab pages and, for each checked
 * section, calls the private filler whose name string matches; every filler reads the model and
 * writes into the shared descriptor. Errors travel through the shared p_stop flag: methods test it
 * before working, and once it is set the run ends before any file is written.
 */
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace ns_er_viewer
{
    /// <summary>
    /// All members are static, so the class holds the state of one creation run at a time; the
    /// three properties below are the only state the fillers share.
    /// </summary>
    class cls_rechnung_erstellen
    {
        /// <summary>
        /// Set at the start of each p_f_rechnung_erstellen run and read by pr_f_BG_23_VAT_BREAKDOWN
        /// for the form's loaded invoice data. None of the three properties is cleared when a run
        /// ends, so they keep pointing at the last run's objects.
        /// </summary>
        private static frm_rechnung_erstellen_03 pr_frm_rechnung_erstellen { get; set; } = null;
        /// <summary>
        /// The descriptor being built. A new one is created per run, so notes, line items or taxes
        /// added by an earlier run are not carried over. The fillers create sub-objects such as
        /// Seller or ShipTo only when they are still null.
        /// </summary>
        private static InvoiceDescriptor pr_zgf { get; set; } = null;
        /// <summary>
        /// The source model, taken from the form's p_BG_00_INVOICE. Every section filler other than
        /// pr_f_BG_00_INVOICE dereferences it and its child groups without a null test of its own,
        /// so they depend on this being set first.
        /// </summary>
        private static cls_BG_00_INVOICE pr_BG_00_INVOICE { get; set; } = null;

        /// <summary>
        /// Builds the descriptor from the checked sections of l_frm_rechnung_erstellen and writes
        /// the three files; it returns true only when all three files exist afterwards. The order
        /// of work is: null check, capture of the shared state, one filler call per qualifying tab
        /// page in the tab control's order, then the saves. A p_stop already set on entry makes the
        /// method return false at once, since nothing here clears the flag.
        /// </summary>
        internal static bool p_f_rechnung_erstellen
        (frm_rechnung_erstellen_03 l_frm_rechnung_erstellen)
        {
            cls_startwerte.p_v_default();
            cls_tn_tp_tag t_TN_TP_Element = null;
            TableLayoutPanel t_tlp = null;
            string t_treenode_name = null;

            bool s_return = false;

            // Counts the checks so that the value passed to cls_stop.p_f_err tells which one
            // failed; this method has a single counted check, so a null form reports 1.
            int nr = 0;

            gt_1: ////static byte s219 = 1;
            s_return = false;

            gt_2: ////static byte s220 = 1;
            nr++;
            // The form is dereferenced right after the capture step, so a null form has to stop
            // the run here.
            if (l_frm_rechnung_erstellen == null)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{nr}");
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_3: ////static byte s221 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_4: ////static byte s222 = 1;

            gt_5: ////static byte s223 = 1;
            pr_frm_rechnung_erstellen = null;
            // These assignments must come before the loop, because the fillers called from it read
            // pr_frm_rechnung_erstellen, pr_zgf and pr_BG_00_INVOICE instead of taking parameters.
            pr_frm_rechnung_erstellen = l_frm_rechnung_erstellen;
            pr_zgf = null;
            pr_zgf = new InvoiceDescriptor();
            pr_BG_00_INVOICE = null;
            pr_BG_00_INVOICE = l_frm_rechnung_erstellen.p_BG_00_INVOICE;

            // Pages are processed in the order of TabPages, so the sequence of filler calls
            // follows the tab order, not a fixed section order. For example,
            // pr_f_BG_20_DOCUMENT_LEVEL_ALLOWANCE reads the currency that pr_f_BG_00_INVOICE sets,
            // and gets it only if that page came first.
            foreach (TabPage t_tabpage in l_frm_rechnung_erstellen.p_tabs.TabPages)
            {
                // Locals are reset at the top of each pass so that a skipped page cannot leave the
                // previous page's tag, panel or name behind.
                t_TN_TP_Element = null;
                t_tlp = null;
                t_treenode_name = string.Empty;

                // A page is used only when its Tag is exactly a cls_tn_tp_tag. The GetType
                // comparison rejects derived types as well as other tags, which also guarantees
                // that the as-cast below is non-null.
                if (t_tabpage.Tag == null)
                {
                    continue;
                }
                else if (t_tabpage.Tag.GetType() != typeof(cls_tn_tp_tag))
                {
                    continue;
                }
                t_TN_TP_Element = null;
                t_TN_TP_Element = t_tabpage.Tag as cls_tn_tp_tag;

                // Only sections whose tree node exists and is checked are written, so unchecked
                // sections leave their parts of the descriptor empty.
                if (t_TN_TP_Element.p_treenode == null)
                {
                    continue;
                }
                else if (t_TN_TP_Element.p_treenode.Checked == false)
                {
                    continue;
                }
                t_treenode_name = t_TN_TP_Element.p_treenode_name;

                // The tag must also carry its tab page and its layout panel; if either is null,
                // the section is skipped before its filler is chosen.
                if (t_TN_TP_Element.p_tabpage == null)
                {
                    continue;
                }
                if (t_TN_TP_Element.p_tlp == null)
                {
                    continue;
                }
                t_tlp = null;
                t_tlp = t_TN_TP_Element.p_tlp;

                // The strings must match p_treenode_name exactly. An unknown name is skipped
                // without a message. Helper return values are ignored here; a failing helper
                // reports by setting p_stop, which ends the run below before any file is written.
                if (t_treenode_name == "cls_BG_00_INVOICE")
                {
                    pr_f_BG_00_INVOICE();
                }
                else if (t_treenode_name == "invoiced_object_identifier")
                {
                    BG_00_INVOICE_invoiced_object_identifier();
                }
                else if (t_treenode_name == "cls_BG_04_SELLER")
                {
                    pr_f_BG_04_SELLER();
                }
                else if (t_treenode_name == "cls_BG_06_SELLER_CONTACT")
                {
                    pr_f_BG_06_SELLER_CONTACT();
                }
                else if (t_treenode_name == "cls_BG_07_BUYER")
                {
                    pr_f_BG_07_BUYER();
                }
                else if (t_treenode_name == "cls_BG_09_BUYER_CONTACT")
                {
                    pr_f_BG_09_BUYER_CONTACT();
                }
                else if (t_treenode_name == "cls_BG_13_DELIVERY_INFORMATION")
                {
                    pr_f_BG_13_DELIVERY_INFORMATION();
                }
                else if (t_treenode_name == "cls_BG_10_PAYEE")
                {
                    pr_f_BG_10_PAYEE();
                }
                else if (t_treenode_name == "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY")
                {
                    pr_f_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY();
                }
                else if (t_treenode_name == "cls_BG_01_INVOICE_NOTE")
                {
                    pr_f_BG_01_INVOICE_NOTE();
                }
                else if (t_treenode_name == "cls_BG_ZAHLUNGSBEDINGUNG")
                {
                    pr_f_BG_ZAHLUNGSBEDINGUNG();
                }
                else if (t_treenode_name == "cls_BG_16_PAYMENT_INSTRUCTION")
                {
                    pr_f_BG_16_PAYMENT_INSTRUCTION();
                }
                else if (t_treenode_name == "cls_BG_25_INVOICE_LINE")
                {
                    pr_f_BG_25_INVOICE_LINE();
                }
                else if (t_treenode_name == "cls_BG_22_DOCUMENT_TOTALS")
                {
                    pr_f_BG_22_DOCUMENT_TOTALS();
                }
                else if (t_treenode_name == "cls_BG_23_VAT_BREAKDOWN")
                {
                    pr_f_BG_23_VAT_BREAKDOWN();
                }
                else if (t_treenode_name == "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE")
                {
                    pr_f_BG_20_DOCUMENT_LEVEL_ALLOWANCE();
                }
                else if (t_treenode_name == "cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT")
                {
                    pr_f_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT();
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    goto gt_x;
                }
            }

            string t_dateiname = null;
            // The file name is built from the program folder, a prefix, the short date with dots
            // removed, an underscore, the short time with colons removed, and .xml. For a short
            // time of 14:05 the time part is 1405. Both parts follow the current culture's short
            // formats, so separators other than dots and colons stay in the name.
            t_dateiname = cls_statics.p_eigenschaften.p_programm_ordner + @"\" + "muster_zgf23_ext_" + System.DateTime.Now.ToShortDateString().Replace(".", "") + "_" + System.DateTime.Now.ToShortTimeString().Replace(":", "") + ".xml";
            // FileMode.Create replaces an existing file, so a second run within the same minute
            // overwrites the files of the first.
            FileStream t_fs = new FileStream(t_dateiname, FileMode.Create, FileAccess.Write);
            // All three saves write ZUGFeRD 2.3 in CII syntax from the same descriptor, and only
            // the profile differs: Comfort here, then XRechnung, then BasicWL.
            pr_zgf.Save(t_fs, ZUGFeRDVersion.Version23, Profile.Comfort, ZUGFeRDFormats.CII);
            t_fs.Flush();
            t_fs.Close();
            // The existence check is the only verification of each save. A missing file shows an
            // error message and skips the remaining saves and the success message, so the method
            // returns false.
            if (File.Exists(t_dateiname) == false)
            {
                cls_msgbox.p_f_frm_msgbox_error_ok("Fehler beim Erstellen dieser Datei:" + Environment.NewLine + t_dateiname, false, null, true);
                goto gt_x;
            }

            // Same naming scheme with another prefix. The date and time are read again, so the
            // three names can differ in their time part when a minute boundary passes between
            // saves.
            t_dateiname = cls_statics.p_eigenschaften.p_programm_ordner + @"\" + "muster_xrech_" + System.DateTime.Now.ToShortDateString().Replace(".", "") + "_" + System.DateTime.Now.ToShortTimeString().Replace(":", "") + ".xml";
            t_fs = new FileStream(t_dateiname, FileMode.Create, FileAccess.Write);
            pr_zgf.Save(t_fs, ZUGFeRDVersion.Version23, Profile.XRechnung, ZUGFeRDFormats.CII);
            t_fs.Flush();
            t_fs.Close();
            if (File.Exists(t_dateiname) == false)
            {
                cls_msgbox.p_f_frm_msgbox_error_ok("Fehler beim Erstellen dieser Datei:" + Environment.NewLine + t_dateiname, false, null, true);
                goto gt_x;
            }

            // Third file, same naming scheme; the profile in the Save call is the only other
            // difference.
            t_dateiname = cls_statics.p_eigenschaften.p_programm_ordner + @"\" + "muster_xrech1_" + System.DateTime.Now.ToShortDateString().Replace(".", "") + "_" + System.DateTime.Now.ToShortTimeString().Replace(":", "") + ".xml";
            t_fs = new FileStream(t_dateiname, FileMode.Create, FileAccess.Write);
            pr_zgf.Save(t_fs, ZUGFeRDVersion.Version23, Profile.BasicWL, ZUGFeRDFormats.CII);
            t_fs.Flush();
            t_fs.Close();
            if (File.Exists(t_dateiname) == false)
            {
                cls_msgbox.p_f_frm_msgbox_error_ok("Fehler beim Erstellen dieser Datei:" + Environment.NewLine + t_dateiname, false, null, true);
                goto gt_x;
            }

            // Reached only when all three files exist, and s_return becomes true only here.
            cls_msgbox.p_f_frm_msgbox_information_ok("Die Dateien wurden erfolgreich erstellt.", false, null, true);
            s_return = true;

            // Common exit for success and for every stop; it clears the locals holding the last
            // tag and panel.
            gt_x: ////static byte s224 = 1;
            t_TN_TP_Element = null;
            t_tlp = null;
        gt_ende: ////
            return s_return;
        }

        /// <summary>
        /// Loads one invoice file and starts the creation form thread for it. The steps run in
        /// order: obtain names from cls_menue_funktionen.p_v_datei_oeffnen, require exactly one,
        /// create and register a cls_rechnung_02, initialize it from the file, analyse it, then
        /// pass it to a new cls_thread_frm_rechnung_erstellen_03. Any failed step sets p_stop and
        /// returns false.
        /// </summary>
        internal static bool p_f_rechnung_erstellen_von
        (frm_bedienung l_frm_bedienung)
        {
            cls_startwerte.p_v_default();
            cls_thread_frm_rechnung_erstellen_03 t_frm_rechnung_erstellen = null;
            cls_rechnung_02 t_rechnung_02 = null;
            string[] t_liste_dateinamen = null;
            string t_dateiname = null;

            bool s_return = false;
            bool t_return = false;

            // nr numbers the five checks in order: 1 null form, 2 no name list, 3 not exactly one
            // name, 4 initialization failed, 5 analysis failed. The failing number is passed to
            // cls_stop.p_f_err.
            int nr = 0;

            gt_1: ////static byte s225 = 1;
            s_return = false;

            gt_2: ////static byte s226 = 1;
            nr++;
            if (l_frm_bedienung == null)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{nr}");
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_3: ////static byte s227 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_4: ////static byte s228 = 1;

            gt_5: ////static byte s229 = 1;
            t_liste_dateinamen = null;
            t_liste_dateinamen = cls_menue_funktionen.p_v_datei_oeffnen(l_frm_bedienung, false);
            nr++;
            // A null list must stop here, because the Length test below would otherwise
            // dereference it.
            if (t_liste_dateinamen == null)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{nr}");
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }
            nr++;
            // Both an empty list and several names are rejected; only a single name continues.
            if (t_liste_dateinamen.Length != 1)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{nr}");
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }
            t_dateiname = null;
            t_dateiname = t_liste_dateinamen[0];

            gt_6: ////static byte s230 = 1;
            t_rechnung_02 = null;
            t_rechnung_02 = new cls_rechnung_02();
            // The new object is published in cls_code_spez.p_rechnung_02 and appended to the
            // loaded list before it is initialized. It therefore stays in that list even when
            // p_f_initialisieren or p_f_analysieren fails below.
            cls_code_spez.p_rechnung_02 = t_rechnung_02;
            cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.Add(t_rechnung_02);

            gt_7: ////
            t_return = false;
            // Initialization from the file has to succeed before analysis runs; a false result
            // reports check 4.
            t_return = t_rechnung_02.p_f_initialisieren(t_dateiname);
            nr++;
            if (t_return == false)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{nr}");
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_8: ////static byte s231 = 1;
            t_return = false;
            // Analysis runs with both flags false; a false result reports check 5, and the form
            // thread is then not started.
            t_return = t_rechnung_02.p_f_analysieren(false, false);
            nr++;
            if (t_return == false)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{nr}");
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            t_frm_rechnung_erstellen = null;
            t_frm_rechnung_erstellen = new cls_thread_frm_rechnung_erstellen_03();
            // The analysed invoice is handed to a new cls_thread_frm_rechnung_erstellen_03, and
            // success is reported as soon as p_v_task_start returns.
            t_frm_rechnung_erstellen.p_v_task_start(t_rechnung_02);

            s_return = true;

            gt_x: ////static byte s232 = 1;
            t_rechnung_02 = null;
            t_liste_dateinamen = null;
        gt_ende: ////
            return s_return;
        }

        /// <summary>
        /// Copies the invoice header into the descriptor: number, issue date, currency, type, and
        /// the contract, order, buyer, sales order and project references. It adds the delivery
        /// note and actual delivery date when delivery information exists. It is the only filler
        /// that tests pr_BG_00_INVOICE for null. An exception from any conversion is caught and
        /// reported through cls_try.p_f_err with nr1 1, then again through cls_stop.p_f_err with nr
        /// 2.
        /// </summary>
        private static bool pr_f_BG_00_INVOICE
        ()
        {
            cls_startwerte.p_v_default();
            bool s_return = false;
            bool t_return = false;
            int nr = 0;
            int nr1 = 0;

            gt_1: ////static byte s233 = 1;
            s_return = false;

            gt_2: ////static byte s234 = 1;
            nr++;
            if (pr_BG_00_INVOICE == null)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{nr}");
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_3: ////static byte s235 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_4: ////static byte s236 = 1;

            gt_5: ////static byte s237 = 1;
            try
            {
                nr1++;

                t_return = false;

                pr_zgf.InvoiceNo = pr_BG_00_INVOICE.invoice_number;
                // Convert.ToDateTime parses with the current culture, so the issue date text must
                // be in a format that culture reads. A null text yields DateTime.MinValue, while
                // an empty one throws into the catch below.
                pr_zgf.InvoiceDate = System.Convert.ToDateTime(pr_BG_00_INVOICE.invoice_issue_date);
                // Enum.Parse is case-sensitive and accepts a member name or a numeric string, so
                // the currency and type codes must match CurrencyCodes and InvoiceType names as
                // written. A null or unmatched name throws into the catch.
                pr_zgf.Currency = (CurrencyCodes)Enum.Parse(typeof(CurrencyCodes), pr_BG_00_INVOICE.invoice_currency_code);
                pr_zgf.Type = (InvoiceType)Enum.Parse(typeof(InvoiceType), pr_BG_00_INVOICE.invoice_type_code);

                // The referenced-document objects are created whenever missing, and their IDs are
                // assigned even when the model value is empty, so these parts exist in the
                // descriptor regardless of content.
                if (pr_zgf.ContractReferencedDocument == null)
                {
                    pr_zgf.ContractReferencedDocument = new ContractReferencedDocument();
                }
                pr_zgf.ContractReferencedDocument.ID = pr_BG_00_INVOICE.contract_reference;

                pr_zgf.OrderNo = pr_BG_00_INVOICE.purchase_order_reference;
                pr_zgf.ReferenceOrderNo = pr_BG_00_INVOICE.buyer_reference;

                if (pr_zgf.SellerOrderReferencedDocument == null)
                {
                    pr_zgf.SellerOrderReferencedDocument = new SellerOrderReferencedDocument();
                }
                pr_zgf.SellerOrderReferencedDocument.ID = pr_BG_00_INVOICE.sales_order_reference;

                if (pr_zgf.SpecifiedProcuringProject == null)
                {
                    pr_zgf.SpecifiedProcuringProject = new SpecifiedProcuringProject();
                }
                pr_zgf.SpecifiedProcuringProject.ID = pr_BG_00_INVOICE.project_reference;

                // The delivery note document is created even without delivery information; its ID
                // and the actual delivery date are set only when BG_13_DELIVERY_INFORMATION is
                // present.
                if (pr_zgf.DeliveryNoteReferencedDocument == null)
                {
                    pr_zgf.DeliveryNoteReferencedDocument = new DeliveryNoteReferencedDocument();
                }
                if (pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION != null)
                {
                    pr_zgf.DeliveryNoteReferencedDocument.ID = pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_delivery_note_referenced_document;
                    // The same culture rule as for the issue date applies; an empty delivery date
                    // text throws into the catch.
                    pr_zgf.ActualDeliveryDate = System.Convert.ToDateTime(pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.actual_delivery_date);
                }

                t_return = true;
            }
            catch (Exception t_ex)
            {
                // nr1 is always 1 here, since the whole block counts as one step. The value
                // returned by cls_try.p_f_err becomes p_stop.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(t_ex, false, true, false, $"{nr1}");
            }

            gt_10: ////static byte s240 = 1;
            nr++;
            // t_return is still false after any exception, so the failure is reported a second
            // time, as check 2, before p_stop is tested.
            if (t_return == false)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{nr}");
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_11:
            s_return = true;

            gt_x: ////static byte s241 = 1;
        gt_ende: ////
            return s_return;
        }

        /// <summary>
        /// Adds one invoice reference per entry of p_liste_BT_18_ADDITIONAL_REFERENCED_DOCUMENTS.
        /// With an empty list nothing is added, and the method still returns true.
        /// </summary>
        private static bool BG_00_INVOICE_invoiced_object_identifier
        ()
        {
            cls_startwerte.p_v_default();
            int nr = 0;
            bool s_return = false;

            gt_1: ////static byte s242 = 1;

            gt_2: ////static byte s243 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_3: ////static byte s244 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_4: ////static byte s245 = 1;
            s_return = false;

            gt_5: ////static byte s246 = 1;
            nr = 0;
            nr = pr_BG_00_INVOICE.p_liste_BT_18_ADDITIONAL_REFERENCED_DOCUMENTS.Count;
            if (nr > 0)
            {
                // Only each entry's supporting_document_reference is passed on; the entry's other
                // fields are not read here.
                foreach (cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT t_liste in pr_BG_00_INVOICE.p_liste_BT_18_ADDITIONAL_REFERENCED_DOCUMENTS)
                {
                    pr_zgf.AddInvoiceReferencedDocument(t_liste.supporting_document_reference);
                }
            }

            s_return = true;

            gt_10: ////static byte s248 = 1;
            gt_x: ////static byte s249 = 1;
        gt_ende: ////
            return s_return;
        }

        /// <summary>
        /// Fills Seller from BG_04_SELLER in three stages: party data, then postal address, then
        /// tax registrations and electronic address. The party helper fails with check 1 when
        /// BG_04_SELLER is null, and that stop happens before BG_05_POSTAL_ADDRESS is read, which
        /// is why the stages keep this order.
        /// </summary>
        private static bool pr_f_BG_04_SELLER
        ()
        {
            cls_startwerte.p_v_default();
            bool s_return = false;
            bool t_return = false;
            int nr = 0;

            gt_1: ////static byte s250 = 1;
            s_return = false;

            gt_2: ////static byte s251 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_3: ////static byte s252 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_4: ////static byte s253 = 1;

            gt_5: ////static byte s254 = 1;
            if (pr_zgf.Seller == null)
            {
                pr_zgf.Seller = new Party();
            }

            t_return = false;
            t_return = pr_f_party_befuellen(pr_zgf.Seller, pr_BG_00_INVOICE.BG_04_SELLER);

            nr++;
            if (t_return == false)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{nr}");
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }


            gt_6: ////static byte s255 = 1;

            t_return = false;
            // A null BG_05_POSTAL_ADDRESS makes the postal helper fail, and the failure is
            // reported here as check 2.
            t_return = pr_f_postal_adress_befuellen(pr_zgf.Seller, pr_BG_00_INVOICE.BG_04_SELLER.BG_05_POSTAL_ADDRESS);

            nr++;
            if (t_return == false)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{nr}");
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_7: ////static byte s256 = 1;

            if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_04_SELLER.vat_identifier) == false)
            {
                TaxRegistration tax = new TaxRegistration();
                tax.SchemeID = TaxRegistrationSchemeID.VA;
                tax.No = pr_BG_00_INVOICE.BG_04_SELLER.vat_identifier;
                pr_zgf.GetSellerTaxRegistration().Add(tax);
            }

            gt_8: ////static byte s257 = 1;

            if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_04_SELLER.tax_registration_identifier) == false)
            {
                TaxRegistration tax = new TaxRegistration();
                tax.SchemeID = TaxRegistrationSchemeID.FC;
                tax.No = pr_BG_00_INVOICE.BG_04_SELLER.tax_registration_identifier;
                pr_zgf.GetSellerTaxRegistration().Add(tax);
            }

            gt_9: ////static byte s258 = 1;

            if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_04_SELLER.electronic_address) == false)
            {
                if (pr_zgf.SellerElectronicAddress == null)
                {
                    pr_zgf.SellerElectronicAddress = new ElectronicAddress();
                }
                pr_zgf.SellerElectronicAddress.Address = pr_BG_00_INVOICE.BG_04_SELLER.electronic_address;
            }

            s_return = true;

            gt_10: ////static byte s259 = 1;
            gt_x: ////static byte s260 = 1;
        gt_ende: ////
            return s_return;
        }

        /// <summary>
        /// Fills SellerContact from BG_04_SELLER.BG_06_CONTACT through pr_f_contact_befuellen; a
        /// null contact group makes the helper fail and is reported as check 1.
        /// </summary>
        private static bool pr_f_BG_06_SELLER_CONTACT
        ()
        {
            cls_startwerte.p_v_default();
            bool s_return = false;
            bool t_return = false;
            int nr = 0;

            gt_1: ////static byte s261 = 1;
            s_return = false;

            gt_2: ////static byte s262 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_3: ////static byte s263 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_4: ////static byte s264 = 1;

            gt_5: ////static byte s265 = 1;
            if (pr_zgf.SellerContact == null)
            {
                pr_zgf.SellerContact = new Contact();
            }

            t_return = false;
            t_return = pr_f_contact_befuellen(pr_zgf.SellerContact, pr_BG_00_INVOICE.BG_04_SELLER.BG_06_CONTACT);

            nr++;
            if (t_return == false)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{nr}");
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            s_return = true;

            gt_10: ////static byte s272 = 1;
            gt_x: ////static byte s273 = 1;
        gt_ende: ////
            return s_return;
        }

        /// <summary>
        /// Buyer counterpart of pr_f_BG_04_SELLER, with the same stages and scheme rules. It reads
        /// BG_07_BUYER and BG_08_POSTAL_ADDRESS and writes Buyer, the buyer tax registrations and
        /// BuyerElectronicAddress. Check 1 is a failed party fill and check 2 a failed address
        /// fill.
        /// </summary>
        private static bool pr_f_BG_07_BUYER
        ()
        {
            cls_startwerte.p_v_default();
            bool s_return = false;
            bool t_return = false;
            int nr = 0;

            gt_1: ////static byte s274 = 1;
            s_return = false;

            gt_2: ////static byte s275 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_3: ////static byte s276 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_4: ////static byte s277 = 1;

            gt_5: ////static byte s278 = 1;
            if (pr_zgf.Buyer == null)
            {
                pr_zgf.Buyer = new Party();
            }

            t_return = false;
            t_return = pr_f_party_befuellen(pr_zgf.Buyer, pr_BG_00_INVOICE.BG_07_BUYER);

            nr++;
            if (t_return == false)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{nr}");
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_6: ////static byte s279 = 1;

            t_return = false;
            t_return = pr_f_postal_adress_befuellen(pr_zgf.Buyer, pr_BG_00_INVOICE.BG_07_BUYER.BG_08_POSTAL_ADDRESS);

            nr++;
            if (t_return == false)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{nr}");
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_7: ////static byte s280 = 1;

            if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_07_BUYER.vat_identifier) == false)
            {
                TaxRegistration tax = new TaxRegistration();
                tax.SchemeID = TaxRegistrationSchemeID.VA;
                tax.No = pr_BG_00_INVOICE.BG_07_BUYER.vat_identifier;
                pr_zgf.GetBuyerTaxRegistration().Add(tax);
            }

            gt_8: ////static byte s281 = 1;

            if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_07_BUYER.tax_registration_identifier) == false)
            {
                TaxRegistration tax = new TaxRegistration();
                tax.SchemeID = TaxRegistrationSchemeID.FC;
                tax.No = pr_BG_00_INVOICE.BG_07_BUYER.tax_registration_identifier;
                pr_zgf.GetBuyerTaxRegistration().Add(tax);
            }

            gt_9: ////static byte s282 = 1;

            if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_07_BUYER.electronic_address) == false)
            {
                if (pr_zgf.BuyerElectronicAddress == null)
                {
                    pr_zgf.BuyerElectronicAddress = new ElectronicAddress();
                }
                pr_zgf.BuyerElectronicAddress.Address = pr_BG_00_INVOICE.BG_07_BUYER.electronic_address;
            }

            s_return = true;

            gt_10: ////static byte s283 = 1;
            gt_x: ////static byte s284 = 1;
        gt_ende: ////
            return s_return;
        }

        /// <summary>
        /// Fills BuyerContact from BG_07_BUYER.BG_09_CONTACT; a null contact group is reported as
        /// check 1.
        /// </summary>
        private static bool pr_f_BG_09_BUYER_CONTACT
        ()
        {
            cls_startwerte.p_v_default();
            bool s_return = false;
            bool t_return = false;
            int nr = 0;

            gt_1: ////static byte s285 = 1;
            s_return = false;

            gt_2: ////static byte s286 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_3: ////static byte s287 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_4: ////static byte s288 = 1;

            gt_5: ////static byte s289 = 1;
            if (pr_zgf.BuyerContact == null)
            {
                pr_zgf.BuyerContact = new Contact();
            }

            t_return = false;
            t_return = pr_f_contact_befuellen(pr_zgf.BuyerContact, pr_BG_00_INVOICE.BG_07_BUYER.BG_09_CONTACT);

            nr++;
            if (t_return == false)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{nr}");
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            s_return = true;

            gt_10: ////static byte s297 = 1;
            gt_x: ////static byte s298 = 1;
        gt_ende: ////
            return s_return;
        }

        /// <summary>
        /// Fills ShipTo: the party name is set directly, then the deliver-to address goes through
        /// the postal helper, whose failure on a null BG_15_DELIVER_TO_ADDRESS is check 1.
        /// BG_13_DELIVERY_INFORMATION must be non-null whenever this page is checked, since its
        /// party_name is read first.
        /// </summary>
        private static bool pr_f_BG_13_DELIVERY_INFORMATION
        ()
        {
            cls_startwerte.p_v_default();
            bool s_return = false;
            bool t_return = false;
            int nr = 0;

            gt_1: ////static byte s299 = 1;
            s_return = false;

            gt_2: ////static byte s300 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_3: ////static byte s301 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_4: ////static byte s302 = 1;

            gt_5: ////static byte s303 = 1;
            if (pr_zgf.ShipTo == null)
            {
                pr_zgf.ShipTo = new Party();
            }
            pr_zgf.ShipTo.Name = pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.party_name;
            t_return = false;
            t_return = pr_f_postal_adress_befuellen(pr_zgf.ShipTo, pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS);

            nr++;
            if (t_return == false)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{nr}");
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            s_return = true;

            gt_10: ////static byte s315 = 1;
            gt_x: ////static byte s316 = 1;
        gt_ende: ////
            return s_return;
        }

        /// <summary>
        /// Fills Payee directly from BG_10_PAYEE: name, party ID and legal registration ID. The
        /// GlobalID and LegalOrganization objects are created whenever missing, so both IDs are
        /// written even when the model values are empty. After the p_stop tests there is no failure
        /// path, and the method returns true once the assignments have run.
        /// </summary>
        private static bool pr_f_BG_10_PAYEE
        ()
        {
            cls_startwerte.p_v_default();
            bool s_return = false;

            gt_1: ////static byte s317 = 1;
            s_return = false;

            gt_2: ////static byte s319 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_3: ////static byte s320 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_4: ////static byte s321 = 1;

            gt_5: ////static byte s322 = 1;
            if (pr_zgf.Payee == null)
            {
                pr_zgf.Payee = new Party();
            }
            pr_zgf.Payee.Name = pr_BG_00_INVOICE.BG_10_PAYEE.name;
            if (pr_zgf.Payee.ID == null)
            {
                pr_zgf.Payee.ID = new GlobalID();
            }
            pr_zgf.Payee.ID.ID = pr_BG_00_INVOICE.BG_10_PAYEE.identifier;

            if (pr_zgf.Payee.SpecifiedLegalOrganization == null)
            {
                pr_zgf.Payee.SpecifiedLegalOrganization = new LegalOrganization();
            }
            if (pr_zgf.Payee.SpecifiedLegalOrganization.ID == null)
            {
                pr_zgf.Payee.SpecifiedLegalOrganization.ID = new GlobalID();
            }
            pr_zgf.Payee.SpecifiedLegalOrganization.ID.ID = pr_BG_00_INVOICE.BG_10_PAYEE.legal_registration_identifier;

            gt_10: ////static byte s323 = 1;
            s_return = true;

            gt_x: ////static byte s324 = 1;
        gt_ende: ////
            return s_return;
        }

        /// <summary>
        /// Fills SellerTaxRepresentative with the representative's name and its postal address; a
        /// null SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS makes the address helper fail, reported as
        /// check 1.
        /// </summary>
        private static bool pr_f_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY
        ()
        {
            cls_startwerte.p_v_default();
            bool s_return = false;
            bool t_return = false;
            int nr = 0;

            gt_1: ////static byte s325 = 1;
            s_return = false;

            gt_2: ////static byte s326 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_3: ////static byte s327 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_4: ////static byte s328 = 1;

            gt_5: ////static byte s329 = 1;
            if (pr_zgf.SellerTaxRepresentative == null)
            {
                pr_zgf.SellerTaxRepresentative = new Party();
            }
            pr_zgf.SellerTaxRepresentative.Name = pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_representative_name;
            t_return = false;
            t_return = pr_f_postal_adress_befuellen(pr_zgf.SellerTaxRepresentative, pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS);

            nr++;
            if (t_return == false)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{nr}");
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            s_return = true;

            gt_10: ////static byte s341 = 1;
            gt_x: ////static byte s342 = 1;
        gt_ende: ////
            return s_return;
        }

        /// <summary>
        /// Adds one descriptor note per entry of p_liste_BG_01_INVOICE_NOTES that has a note text
        /// or a content code. The subject code is parsed when given and otherwise left at the
        /// SubjectCodes default. Enum.Parse exceptions for subject or content codes leave this
        /// method uncaught.
        /// </summary>
        private static bool pr_f_BG_01_INVOICE_NOTE
        ()
        {
            cls_startwerte.p_v_default();
            SubjectCodes t_SubjectCode = default(SubjectCodes);
            bool s_return = false;

            gt_1: ////static byte s343 = 1;
            s_return = false;

            gt_2: ////static byte s344 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_3: ////static byte s345 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_4: ////static byte s346 = 1;

            gt_5: ////static byte s347 = 1;
            foreach (cls_BG_01_INVOICE_NOTE t_liste in pr_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES)
            {
                if (string.IsNullOrEmpty(t_liste.mb_contentcode) == true
                && string.IsNullOrEmpty(t_liste.note) == true)
                {
                    continue;
                }

                t_SubjectCode = default(SubjectCodes);
                if (string.IsNullOrEmpty(t_liste.subject_code) == false)
                {
                    t_SubjectCode = (SubjectCodes)Enum.Parse(typeof(SubjectCodes), t_liste.subject_code);
                }

                // With a note text, that text is stored and the content code, if any, is parsed.
                // For example, a note with an empty content code is stored with
                // default(ContentCodes).
                if (string.IsNullOrEmpty(t_liste.note) == false)
                {
                    if (string.IsNullOrEmpty(t_liste.mb_contentcode) == false)
                    {
                        pr_zgf.AddNote(t_liste.note, t_SubjectCode, (ContentCodes)Enum.Parse(typeof(ContentCodes), t_liste.mb_contentcode));
                    }
                    else
                    {
                        pr_zgf.AddNote(t_liste.note, t_SubjectCode, default(ContentCodes));
                    }
                }
                else if (string.IsNullOrEmpty(t_liste.note) == true)
                {
                    if (string.IsNullOrEmpty(t_liste.mb_contentcode) == false)
                    {
                        // Reached only with an empty note and a filled content code: the code
                        // string itself becomes the note text and is also parsed as ContentCodes.
                        pr_zgf.AddNote(t_liste.mb_contentcode, t_SubjectCode, (ContentCodes)Enum.Parse(typeof(ContentCodes), t_liste.mb_contentcode));
                    }
                    else
                    {
                        pr_zgf.AddNote(t_liste.mb_contentcode, t_SubjectCode, default(ContentCodes));
                    }
                }
            }

            gt_10: ////
            s_return = true;

            gt_x: ////static byte s368 = 1;
        gt_ende: ////
            return s_return;
        }

        /// <summary>
        /// Adds payment terms from p_liste_BG_ZAHLUNGSBEDINGUNGEN. An entry with both a due date
        /// and a terms text adds the text, together with the due date unless it equals the literal
        /// date string tested below. An entry with only one of the two adds that one, and an entry
        /// with neither adds nothing. Due dates are parsed with Convert.ToDateTime in the current
        /// culture.
        /// </summary>
        private static bool pr_f_BG_ZAHLUNGSBEDINGUNG()
        {
            cls_startwerte.p_v_default();
            int nr = 0;
            bool s_return = false;

            gt_1: ////static byte s369 = 1;
            s_return = false;

            gt_2: ////static byte s370 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_3: ////static byte s371 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_4: ////static byte s372 = 1;

            gt_5: ////static byte s373 = 1;
            nr = pr_BG_00_INVOICE.p_liste_BG_ZAHLUNGSBEDINGUNGEN.Count;
            if (nr > 0)
            {
                foreach (cls_BG_ZAHLUNGSBEDINGUNG t_liste in pr_BG_00_INVOICE.p_liste_BG_ZAHLUNGSBEDINGUNGEN)
                {
                    if (string.IsNullOrEmpty(t_liste.payment_due_date) == false
                        && string.IsNullOrEmpty(t_liste.payment_terms) == false)
                    {
                        // The literal is treated as no due date, so such an entry adds the terms
                        // text alone; with any other parsable date, text and date are added
                        // together.
                        if (t_liste.payment_due_date == "01.01.0001")
                        {
                            pr_zgf.AddTradePaymentTerms(t_liste.payment_terms);
                        }
                        else
                        {
                            pr_zgf.AddTradePaymentTerms(t_liste.payment_terms, System.Convert.ToDateTime(t_liste.payment_due_date));
                        }
                    }
                    else
                    {
                        // Only one of the two fields is filled here. A lone due date other than
                        // the literal is added with the empty or null terms value as its text.
                        if (string.IsNullOrEmpty(t_liste.payment_due_date) == false)
                        {
                            if (t_liste.payment_due_date != "01.01.0001")
                            {
                                pr_zgf.AddTradePaymentTerms(t_liste.payment_terms, System.Convert.ToDateTime(t_liste.payment_due_date));
                            }
                        }
                        // A lone terms text is added without a due date.
                        if (string.IsNullOrEmpty(t_liste.payment_terms) == false)
                        {
                            if (t_liste.payment_terms.Contains("#") == true)
                            {
                                pr_zgf.AddTradePaymentTerms(t_liste.payment_terms);
                            }
                            else
                            {
                                pr_zgf.AddTradePaymentTerms(t_liste.payment_terms);
                            }
                        }
                    }
                }
            }

            gt_10: ////static byte s382 = 1;
            s_return = true;

            gt_x: ////static byte s383 = 1;
        gt_ende: ////
            return s_return;
        }

        /// <summary>
        /// Turns each payment instruction into a list of cls_konto_daten entries: one per credit
        /// transfer, one for card data when a card number is filled, and one for direct debit when
        /// a mandate reference is filled. Each entry carries the instruction's means code, means
        /// text and remittance information. Each entry then sets the descriptor's payment means and
        /// payment reference, and may add a creditor account or SEPA direct debit data.
        /// </summary>
        private static bool pr_f_BG_16_PAYMENT_INSTRUCTION
        ()
        {
            cls_startwerte.p_v_default();
            List<cls_konto_daten> t_konto_daten_liste = null;
            cls_konto_daten t_konto_daten = null;
            string[] t_array_log = null;
            int nr = 0;
            bool s_return = false;

            gt_1: ////static byte s405 = 1;
            s_return = false;

            gt_2: ////static byte s406 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_3: ////static byte s407 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_4: ////static byte s408 = 1;

            gt_5: ////static byte s409 = 1;
            nr = 0;
            nr = pr_BG_00_INVOICE.p_liste_BG_16_PAYMENT_INSTRUCTIONS.Count;
            if (nr > 0)
            {
                foreach (cls_BG_16_PAYMENT_INSTRUCTION l_liste in pr_BG_00_INVOICE.p_liste_BG_16_PAYMENT_INSTRUCTIONS)
                {
                    t_konto_daten_liste = null;
                    // A fresh list per instruction means entries of one instruction are never
                    // applied again for the next.
                    t_konto_daten_liste = new List<cls_konto_daten>();

                    // Example: an instruction with two credit transfers, a card number and no
                    // mandate yields three entries, the two transfer entries first and then the
                    // card entry.
                    if (l_liste.p_liste_BG_17_CREDIT_TRANSFERS.Count > 0)
                    {
                        foreach (cls_BG_17_CREDIT_TRANSFER l_sub_liste in l_liste.p_liste_BG_17_CREDIT_TRANSFERS)
                        {
                            t_konto_daten = null;
                            t_konto_daten = new cls_konto_daten();
                            t_konto_daten_liste.Add(t_konto_daten);

                            t_konto_daten.p_means_type_code = l_liste.means_type_code;
                            t_konto_daten.p_means_text = l_liste.means_text;
                            t_konto_daten.p_remittance_information = l_liste.remittance_information;
                            t_konto_daten.p_account_name = l_sub_liste.account_name;
                            t_konto_daten.p_account_identifier = l_sub_liste.account_identifier;
                            t_konto_daten.p_service_provider_identifier = l_sub_liste.service_provider_identifier;
                        }
                    }
                    // BG_18_PAYMENT_CARD_INFORMATION and, below, BG_19_DIRECT_DEBIT are
                    // dereferenced directly, so both must be non-null objects even when not in
                    // use. An empty card number or mandate reference is what marks them as absent.
                    if (string.IsNullOrEmpty(l_liste.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number) == false)
                    {
                        t_konto_daten = null;
                        t_konto_daten = new cls_konto_daten();
                        t_konto_daten_liste.Add(t_konto_daten);

                        t_konto_daten.p_means_type_code = l_liste.means_type_code;
                        t_konto_daten.p_means_text = l_liste.means_text;
                        t_konto_daten.p_remittance_information = l_liste.remittance_information;
                        t_konto_daten.p_primary_account_number = l_liste.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number;
                        t_konto_daten.p_holder_name = l_liste.BG_18_PAYMENT_CARD_INFORMATION.holder_name;
                    }
                    if (string.IsNullOrEmpty(l_liste.BG_19_DIRECT_DEBIT.mandate_reference_identifier) == false)
                    {
                        t_konto_daten = null;
                        t_konto_daten = new cls_konto_daten();
                        t_konto_daten_liste.Add(t_konto_daten);

                        t_konto_daten.p_means_type_code = l_liste.means_type_code;
                        t_konto_daten.p_means_text = l_liste.means_text;
                        t_konto_daten.p_remittance_information = l_liste.remittance_information;
                        t_konto_daten.p_mandate_reference_identifier = l_liste.BG_19_DIRECT_DEBIT.mandate_reference_identifier;
                        t_konto_daten.p_bank_assigned_creditor_identifier = l_liste.BG_19_DIRECT_DEBIT.bank_assigned_creditor_identifier;
                        t_konto_daten.p_debited_account_identifier = l_liste.BG_19_DIRECT_DEBIT.debited_account_identifier;
                    }
                    foreach (cls_konto_daten t_liste in t_konto_daten_liste)
                    {
                        t_array_log = null;
                        // Convert.ToInt32 requires a numeric means type code; a non-numeric code
                        // throws here, before the descriptor is touched for that entry.
                        t_array_log = new string[] {
                                t_liste.p_means_type_code
                                ,System.Enum.GetName(typeof(pc_enum.payment_means_type_codes), System.Convert.ToInt32(t_liste.p_means_type_code))
                                ,t_liste.p_means_text
                                ,t_liste.p_remittance_information
                                ,t_liste.p_account_name
                                ,t_liste.p_account_identifier
                                ,t_liste.p_service_provider_identifier
                                ,t_liste.p_primary_account_number
                                ,t_liste.p_holder_name
                                ,t_liste.p_mandate_reference_identifier
                                ,t_liste.p_bank_assigned_creditor_identifier
                                ,t_liste.p_debited_account_identifier
                        };

                        // PaymentMeans and PaymentReference are overwritten for every entry.
                        // Because each entry copies its instruction's means code, both end up
                        // holding the values of the last instruction that produced at least one
                        // entry.
                        PaymentMeans PayMeans1 = new PaymentMeans();
                        PayMeans1.TypeCode = (PaymentMeansTypeCodes)Enum.Parse(typeof(PaymentMeansTypeCodes), t_liste.p_means_type_code);
                        pr_zgf.PaymentMeans = PayMeans1;

                        pr_zgf.PaymentReference = l_liste.remittance_information;

                        // A creditor account is added only when the entry has an account name.
                        // Card and direct-debit entries are not given one above, and a transfer
                        // without a name adds no account either.
                        if (string.IsNullOrEmpty(t_liste.p_account_name) == false)
                        {
                            pr_zgf.AddCreditorFinancialAccount(t_liste.p_account_identifier, t_liste.p_service_provider_identifier, t_liste.p_account_name);
                        }
                        // Only the direct-debit entry is given a mandate reference above, so this
                        // call runs at most once per instruction.
                        if (string.IsNullOrEmpty(t_liste.p_mandate_reference_identifier) == false)
                        {
                            pr_zgf.SetPaymentMeansSepaDirectDebit(t_liste.p_bank_assigned_creditor_identifier, t_liste.p_mandate_reference_identifier, t_liste.p_debited_account_identifier);
                        }
                    }
                }
            }

            gt_10: ////static byte s416 = 1;
            s_return = true;

            gt_x: ////static byte s417 = 1;
            t_konto_daten_liste = null;
            t_konto_daten = null;
            t_array_log = null;
        gt_ende: ////static byte s418 = 1;
            return s_return;
        }

        /// <summary>
        /// One trade line item per top-level invoice line: name of the first item information,
        /// quantity, unit, net price, VAT category and rate; the line id and net amount of the
        /// model replace the numbered ones when they are filled. Amounts are read with the
        /// program's text-to-number conversion.
        /// </summary>
        private static bool pr_f_BG_25_INVOICE_LINE()
        {
            cls_startwerte.p_v_default();
            TradeLineItem t_item = null;
            QuantityCodes t_unit = default(QuantityCodes);
            TaxCategoryCodes t_category = default(TaxCategoryCodes);
            string t_name = null;
            bool s_return = false;
            bool t_return = false;
            int nr = 0;
            int nr1 = 0;

            gt_1: ////static byte s419 = 1;
            s_return = false;

            gt_2: ////static byte s420 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_3: ////static byte s421 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_4: ////static byte s422 = 1;

            gt_5: ////static byte s423 = 1;
            try
            {
                nr1++;
                foreach (cls_BG_25_INVOICE_LINE t_liste in pr_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES)
                {
                    t_name = null;
                    // Lines without any item information get a null name, and only the first item
                    // information is used when there are several.
                    if (t_liste.p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS.Count > 0)
                    {
                        t_name = t_liste.p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS[0].name;
                    }
                    // A unit the code list does not hold stays Unknown.
                    t_unit = default(QuantityCodes);
                    Enum.TryParse(t_liste.quantity_unit_of_measure_code, out t_unit);
                    t_category = default(TaxCategoryCodes);
                    // An empty VAT category leaves the TaxCategoryCodes default. A non-empty code
                    // that does not parse throws into the catch below, which ends the whole line
                    // loop.
                    if (string.IsNullOrEmpty(t_liste.BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_category_code) == false)
                    {
                        t_category = (TaxCategoryCodes)Enum.Parse(typeof(TaxCategoryCodes), t_liste.BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_category_code);
                    }
                    // Quantity, net price and VAT rate pass from text to double through
                    // cls_konvertierung.p_f_text_zu_double and then to decimal; a quantity the
                    // helper reads as 2.5 arrives as 2.5m.
                    t_item = pr_zgf.AddTradeLineItem(t_name
                        , System.Convert.ToDecimal(cls_konvertierung.p_f_text_zu_double(t_liste.quantity))
                        , t_unit
                        , System.Convert.ToDecimal(cls_konvertierung.p_f_text_zu_double(t_liste.BG_29_INVOICE_LINE_PRICE_DETAILS.net_price))
                        , t_category
                        , System.Convert.ToDecimal(cls_konvertierung.p_f_text_zu_double(t_liste.BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_rate)));
                    // LineID and LineTotalAmount replace what AddTradeLineItem set only when the
                    // model field is filled; otherwise the values chosen by the library remain.
                    if (string.IsNullOrEmpty(t_liste.line_identifier) == false)
                    {
                        t_item.LineID = t_liste.line_identifier;
                    }
                    if (string.IsNullOrEmpty(t_liste.line_net_amount) == false)
                    {
                        t_item.LineTotalAmount = System.Convert.ToDecimal(cls_konvertierung.p_f_text_zu_double(t_liste.line_net_amount));
                    }
                }
                t_return = true;
            }
            catch (Exception t_ex)
            {
                // nr1 stays 1 for every line, so the report does not say which line failed; lines
                // added before the failing one remain in the descriptor.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(t_ex, false, true, false, $"{nr1}");
            }

            nr++;
            // As in pr_f_BG_00_INVOICE, a caught exception is reported a second time, as check 1,
            // through cls_stop.p_f_err.
            if (t_return == false)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{nr}");
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_10: ////static byte s424 = 1;
            s_return = true;

            gt_x: ////static byte s425 = 1;
            t_item = null;
        gt_ende: ////
            return s_return;
        }

        private static bool pr_f_BG_22_DOCUMENT_TOTALS()
        {
            cls_startwerte.p_v_default();
            bool s_return = false;

            gt_1: ////static byte s426 = 1;
            s_return = false;

            gt_2: ////static byte s427 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_3: ////static byte s428 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_4: ////static byte s429 = 1;

            gt_5: ////static byte s430 = 1;


            gt_10: ////static byte s431 = 1;
            s_return = true;

            gt_x: ////static byte s432 = 1;
        gt_ende: ////
            return s_return;
        }

        /// <summary>
        /// Adds one applicable trade tax per usable VAT breakdown. A breakdown without tax
        /// subtotals is used itself; one with subtotals contributes one tax per subtotal instead,
        /// and its own figures are not used. Amounts and rate are first formatted into t_array_out
        /// and then converted back with Convert.ToDecimal, so the formatting helper's output must
        /// be readable in the current culture.
        /// </summary>
        private static bool pr_f_BG_23_VAT_BREAKDOWN
        ()
        {
            cls_startwerte.p_v_default();
            TaxTypes t_TaxTypes = default(TaxTypes);
            TaxCategoryCodes? t_TaxCategoryCode = null;
            TaxExemptionReasonCodes? t_TaxExemptionReasonCode = null;
            DataTable t_dt = null;
            string[] t_array_out = null;
            string t_reason = null;
            string t_reasoncode = null;

            string t_category_rate = null;
            string t_category_taxable_amount = null;
            string t_category_tax_amount = null;

            decimal t_category_rate_decimal = 0;
            decimal t_category_taxable_amount_decimal = 0;
            decimal t_category_tax_amount_decimal = 0;
            decimal? t_BasisAmount = 0;
            int nr = 0;

            bool s_return = false;

            gt_1: ////static byte s433 = 1;
            s_return = false;

            gt_2: ////static byte s434 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_3: ////static byte s435 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_4: ////static byte s436 = 1;

            gt_5: ////static byte s437 = 1;
            t_dt = null;
            // The output table of the form's loaded invoice is used only to obtain an array with
            // one slot per column. Slots 0 to 5 are written below, so the table needs at least six
            // columns.
            t_dt = pr_frm_rechnung_erstellen.p_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.steuerdetails);
            t_array_out = null;
            t_array_out = cls_allgemeine.p_neues_string_array_mit_den_spaltennamen_basierend_auf_den_spalten_der_tabelle(t_dt);

            nr = 0;
            nr = pr_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Count;
            if (nr > 0)
            {
                foreach (cls_BG_23_VAT_BREAKDOWN t_liste in pr_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS)
                {
                    if (t_liste.p_liste_TAXSUBTOTALS.Count == 0)
                    {
                        // Rows with an empty rate text are skipped, and so is a row whose rate,
                        // taxable amount and tax amount are all zero. A rate of 0 with a taxable
                        // amount of 100 is kept.
                        if (string.IsNullOrEmpty(t_liste.category_rate) == true)
                        {
                            continue;
                        }
                        if (t_liste.category_rate_dbl == 0)
                        {
                            if (t_liste.category_rate_dbl == 0)
                            {
                                if (cls_konvertierung.p_f_text_zu_double(t_liste.category_taxable_amount) == 0)
                                {
                                    if (cls_konvertierung.p_f_text_zu_double(t_liste.category_tax_amount) == 0)
                                    {
                                        continue;
                                    }
                                }
                            }
                        }
                        // Reason precedence: category code, then exemption reason text, then
                        // exemption reason code. Only a category code is parsed as TaxCategoryCodes
                        // below; whichever wins is passed as the exemption reason text.
                        t_reason = string.Empty;
                        if (string.IsNullOrEmpty(t_liste.category_code) == false)
                        {
                            t_reason = t_liste.category_code;
                        }
                        else if (string.IsNullOrEmpty(t_liste.exemption_reason_text) == false)
                        {
                            t_reason = t_liste.exemption_reason_text;
                        }
                        else if (string.IsNullOrEmpty(t_liste.exemption_reason_code) == false)
                        {
                            t_reason = t_liste.exemption_reason_code;
                        }
                        t_array_out[0] = t_reason;

                        if (string.IsNullOrEmpty(t_liste.zgf_line_total_basis_amount) == false)
                        {
                            if (string.IsNullOrEmpty(t_liste.zgf_allowance_charge_basis_amount) == false)
                            {
                                t_array_out[1] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(t_liste.zgf_line_total_basis_amount);
                            }
                        }
                        else
                        {
                            t_array_out[1] = string.Empty;
                        }

                        if (string.IsNullOrEmpty(t_liste.zgf_allowance_charge_basis_amount) == false)
                        {
                            if (string.IsNullOrEmpty(t_liste.zgf_line_total_basis_amount) == false)
                            {
                                t_array_out[2] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(t_liste.zgf_allowance_charge_basis_amount);
                            }
                        }
                        else
                        {
                            t_array_out[2] = string.Empty;
                        }

                        // Slot 3 holds the formatted taxable amount, slot 4 the rate as given, and
                        // slot 5 the formatted tax amount; these three are the values converted to
                        // decimal below.
                        t_array_out[3] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(t_liste.category_taxable_amount);
                        t_array_out[4] = t_liste.category_rate;
                        t_array_out[5] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(t_liste.category_tax_amount);
                        if (cls_statics.p_eigenschaften.p_lite)
                        {
                            t_array_out[3] = "\"xxx\"";
                            t_array_out[4] = "\"xxx\"";
                            t_array_out[5] = "\"xxx\"";
                        }

                        // Every value passed to AddApplicableTradeTax is reset per row. TaxTypes
                        // stays at its default and TaxExemptionReasonCode stays null, so the
                        // exemption reason reaches the descriptor only as text.
                        t_TaxTypes = default(TaxTypes);
                        // Assigning default(TaxCategoryCodes) gives the nullable a value, so a row
                        // without a category code passes the enum's default member rather than
                        // null.
                        t_TaxCategoryCode = default(TaxCategoryCodes);
                        t_TaxExemptionReasonCode = null;
                        t_reasoncode = string.Empty;
                        t_category_rate_decimal = 0;
                        t_category_taxable_amount_decimal = 0;
                        t_category_tax_amount_decimal = 0;
                        t_BasisAmount = 0;

                        t_category_rate = t_array_out[4];
                        t_category_taxable_amount = t_array_out[3];
                        t_category_tax_amount = t_array_out[5];

                        // Each empty text leaves its decimal at 0 instead of failing the
                        // conversion.
                        if (string.IsNullOrEmpty(t_category_taxable_amount) == false)
                        {
                            t_category_taxable_amount_decimal = System.Convert.ToDecimal(t_category_taxable_amount);
                        }
                        if (string.IsNullOrEmpty(t_category_rate) == false)
                        {
                            t_category_rate_decimal = System.Convert.ToDecimal(t_category_rate);
                        }
                        if (string.IsNullOrEmpty(t_category_tax_amount) == false)
                        {
                            t_category_tax_amount_decimal = System.Convert.ToDecimal(t_category_tax_amount);
                        }
                        // The reason chosen by the precedence above is passed as the exemption
                        // reason text; when a category code is present, that text is the category
                        // code itself.
                        t_reasoncode = t_array_out[0];
                        if (string.IsNullOrEmpty(t_liste.category_code) == false)
                        {
                            // A category code that is not a TaxCategoryCodes member throws, and this
                            // method does not catch it.
                            t_TaxCategoryCode = (TaxCategoryCodes)Enum.Parse(typeof(TaxCategoryCodes), t_liste.category_code);
                        }
                        pr_zgf.AddApplicableTradeTax(t_category_taxable_amount_decimal, t_category_rate_decimal, t_category_tax_amount_decimal, t_TaxTypes, t_TaxCategoryCode, t_BasisAmount, t_TaxExemptionReasonCode, t_reasoncode);
                    }
                    else
                    {
                        // Subtotal path: the same steps as above, but the rate is taken from the
                        // classified tax category's percent.
                        int nr1 = 0;
                        nr1 = t_liste.p_liste_TAXSUBTOTALS.Count;
                        if (nr1 > 0)
                        {
                            foreach (cls_BG_TAXSUBTOTAL t_liste_sub in t_liste.p_liste_TAXSUBTOTALS)
                            {
                                // A subtotal is skipped when its percent text is empty, or when
                                // percent, rate, taxable amount and tax amount are all zero; a
                                // zero percent with a non-zero tax amount is kept.
                                if (string.IsNullOrEmpty(t_liste_sub.CLASSIFIED_TAX_CATEGORY.percent) == true)
                                {
                                    continue;
                                }
                                if (t_liste_sub.CLASSIFIED_TAX_CATEGORY.percent_dbl == 0)
                                {
                                    if (t_liste_sub.category_rate_dbl == 0)
                                    {
                                        if (t_liste_sub.category_taxable_amount_dbl == 0)
                                        {
                                            if (t_liste_sub.category_tax_amount_dbl == 0)
                                            {
                                                continue;
                                            }
                                        }
                                    }
                                }

                                // Same reason precedence as the breakdown path, with the
                                // classified tax category's exemption reason as a fourth fallback.
                                t_reason = string.Empty;
                                if (string.IsNullOrEmpty(t_liste_sub.category_code) == false)
                                {
                                    t_reason = t_liste_sub.category_code;
                                }
                                else if (string.IsNullOrEmpty(t_liste_sub.exemption_reason_text) == false)
                                {
                                    t_reason = t_liste_sub.exemption_reason_text;
                                }
                                else if (string.IsNullOrEmpty(t_liste_sub.exemption_reason_code) == false)
                                {
                                    t_reason = t_liste_sub.exemption_reason_code;
                                }
                                else if (string.IsNullOrEmpty(t_liste_sub.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason) == false)
                                {
                                    t_reason = t_liste_sub.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason;
                                }
                                t_array_out[0] = t_reason;

                                // Slots 1 and 2 are cleared for each subtotal, so basis amounts
                                // from an earlier row are not carried into this one.
                                t_array_out[1] = string.Empty;
                                t_array_out[2] = string.Empty;
                                t_array_out[3] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(t_liste_sub.category_taxable_amount);
                                t_array_out[4] = t_liste_sub.CLASSIFIED_TAX_CATEGORY.percent;
                                t_array_out[5] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(t_liste_sub.category_tax_amount);
                                if (cls_statics.p_eigenschaften.p_lite)
                                {
                                    t_array_out[3] = "\"xxx\"";
                                    t_array_out[4] = "\"xxx\"";
                                    t_array_out[5] = "\"xxx\"";
                                }
                                t_TaxTypes = default(TaxTypes);
                                t_TaxCategoryCode = default(TaxCategoryCodes);
                                t_TaxExemptionReasonCode = null;
                                t_reasoncode = string.Empty;
                                t_category_rate_decimal = 0;
                                t_category_taxable_amount_decimal = 0;
                                t_category_tax_amount_decimal = 0;
                                t_BasisAmount = 0;

                                t_category_rate = t_array_out[4];
                                t_category_taxable_amount = t_array_out[3];
                                t_category_tax_amount = t_array_out[5];

                                if (string.IsNullOrEmpty(t_category_taxable_amount) == false)
                                {
                                    t_category_taxable_amount_decimal = System.Convert.ToDecimal(t_category_taxable_amount);
                                }
                                if (string.IsNullOrEmpty(t_category_rate) == false)
                                {
                                    t_category_rate_decimal = System.Convert.ToDecimal(t_category_rate);
                                }
                                if (string.IsNullOrEmpty(t_category_tax_amount) == false)
                                {
                                    t_category_tax_amount_decimal = System.Convert.ToDecimal(t_category_tax_amount);
                                }
                                if (string.IsNullOrEmpty(t_array_out[2]) == false)
                                {
                                    t_BasisAmount = System.Convert.ToDecimal(t_array_out[2]);
                                }

                                t_reasoncode = t_array_out[0];
                                if (string.IsNullOrEmpty(t_liste_sub.category_code) == false)
                                {
                                    t_TaxCategoryCode = (TaxCategoryCodes)Enum.Parse(typeof(TaxCategoryCodes), t_liste_sub.category_code);
                                }
                                pr_zgf.AddApplicableTradeTax(t_category_taxable_amount_decimal, t_category_rate_decimal, t_category_tax_amount_decimal, t_TaxTypes, t_TaxCategoryCode, t_BasisAmount, t_TaxExemptionReasonCode, t_reasoncode);
                            }
                        }
                    }
                }
            }

            gt_10: ////static byte s442 = 1;
            s_return = true;

            gt_x: ////static byte s443 = 1;
            t_dt = cls_dispose.p_f_dispose_datatable(t_dt);
            t_dt = null;
            t_array_out = null;
        gt_ende: ////
            return s_return;
        }

        /// <summary>
        /// Adds document-level allowances, then charges, from the row lists built by
        /// cls_ausgabetabellen.p_f_abschlaege and p_f_zuschlaege. Columns 2, 5 and 4 of each row
        /// are converted with Convert.ToDecimal, and column 0 is passed as the reason text. Each
        /// row therefore needs at least six columns, with decimal text in the current culture. A
        /// null list adds nothing.
        /// </summary>
        private static bool pr_f_BG_20_DOCUMENT_LEVEL_ALLOWANCE
        ()
        {
            cls_startwerte.p_v_default();
            List<string[]> t_output_liste = null;
            bool s_return = false;

            gt_1: ////static byte s444 = 1;
            s_return = false;

            gt_2: ////static byte s445 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_3: ////static byte s446 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_4: ////static byte s447 = 1;

            gt_5: ////static byte s448 = 1;
            t_output_liste = null;
            t_output_liste = cls_ausgabetabellen.p_f_abschlaege(pr_BG_00_INVOICE);

            if (t_output_liste != null)
            {
                foreach (string[] t_liste in t_output_liste)
                {
                    // Currency is read from the descriptor at this point, so it is the one set by
                    // pr_f_BG_00_INVOICE only if that section came earlier in the tab order. Tax
                    // type and category are always the enum defaults here.
                    pr_zgf.AddTradeAllowance(System.Convert.ToDecimal(t_liste[2]), pr_zgf.Currency, System.Convert.ToDecimal(t_liste[5]), t_liste[0], default(TaxTypes), default(TaxCategoryCodes), System.Convert.ToDecimal(t_liste[4]), null);
                }
            }

            t_output_liste = null;
            t_output_liste = cls_ausgabetabellen.p_f_zuschlaege(pr_BG_00_INVOICE);

            if (t_output_liste != null)
            {
                foreach (string[] t_liste in t_output_liste)
                {
                    // Charges use the same columns in the same argument positions as the allowance
                    // call.
                    pr_zgf.AddTradeCharge(System.Convert.ToDecimal(t_liste[2]), pr_zgf.Currency, System.Convert.ToDecimal(t_liste[5]), t_liste[0], default(TaxTypes), default(TaxCategoryCodes), System.Convert.ToDecimal(t_liste[4]), null);
                }
            }

            gt_10: ////static byte s449 = 1;
            s_return = true;

            gt_x: ////static byte s450 = 1;
            t_output_liste = null;
        gt_ende: ////
            return s_return;
        }

        /// <summary>
        /// Adds each additional supporting document to the descriptor with type ReferenceDocument.
        /// The attached Base64 text is cleaned of surrounding line breaks and whitespace and then
        /// decoded. The cleaned text is written back into the model entry, so the model keeps the
        /// trimmed form. The display name is the description, else zgf_name, else null.
        /// </summary>
        private static bool pr_f_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT
        ()
        {
            cls_startwerte.p_v_default();
            byte[] t_array_attachment = null;
            string t_documentname = null;

            int nr = 0;
            int nr1 = 0;

            bool s_return = false;

            gt_1: ////static byte s451 = 1;
            s_return = false;

            gt_2: ////static byte s452 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_3: ////static byte s453 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_4: ////static byte s454 = 1;

            gt_5: ////static byte s455 = 1;
            nr = 0;
            nr = pr_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Count;
            if (nr > 0)
            {
                foreach (cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT t_liste in pr_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS)
                {
                    if (t_liste.attached_document != null)
                    {
                        // Cleaning runs in this order: a leading CR LF pair, then Trim, then a
                        // trailing CR LF pair. A text made of a leading CR LF, the Base64 body and
                        // trailing spaces comes out as just the body.
                        if (t_liste.attached_document.StartsWith("\r\n") == true)
                        {
                            t_liste.attached_document = t_liste.attached_document.Substring(2);
                        }

                        t_liste.attached_document = t_liste.attached_document.Trim();

                        if (t_liste.attached_document.EndsWith("\r\n") == true)
                        {
                            t_liste.attached_document = t_liste.attached_document.Substring(0, t_liste.attached_document.Length - 2);
                        }
                    }

                    t_array_attachment = null;
                    if (t_liste.attached_document != null)
                    {
                        try
                        {
                            nr1++;
                            // A decode failure is caught and the report's result is stored in
                            // p_stop, but the loop goes on and this entry is still added with a
                            // null attachment; the dispatcher tests the flag after this method
                            // returns.
                            t_array_attachment = System.Convert.FromBase64String(t_liste.attached_document);
                        }
                        catch (Exception t_ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(t_ex, false, true, false, $"{nr1}");
                        }
                    }
                    t_documentname = null;
                    if (string.IsNullOrEmpty(t_liste.supporting_document_description) == false)
                    {
                        t_documentname = t_liste.supporting_document_description;
                    }
                    else if (string.IsNullOrEmpty(t_liste.zgf_name) == false)
                    {
                        t_documentname = t_liste.zgf_name;
                    }

                    // Every entry is added, with or without an attachment; the reference, file
                    // name and external location are passed as stored.
                    pr_zgf.AddAdditionalReferencedDocument(t_liste.supporting_document_reference, AdditionalReferencedDocumentTypeCode.ReferenceDocument, null, t_documentname, null, t_array_attachment, t_liste.attached_document_dateiname, t_liste.external_document_location);
                }
            }

            gt_10: ////static byte s456 = 1;
            s_return = true;

            gt_x: ////static byte s457 = 1;
            t_array_attachment = null;
        gt_ende: ////
            return s_return;
        }

        /// <summary>
        /// Copies name, trading name with legal registration ID, party ID and additional legal
        /// information from l_company into l_zgf_party. A null party reports check 1 and a null
        /// company check 2, and the method returns false; callers turn that into their own stop.
        /// </summary>
        private static bool pr_f_party_befuellen
        (Party l_zgf_party, cls_BG_COMPANY l_company)
        {
            cls_startwerte.p_v_default();
            bool s_return = false;

            int nr = 0;

            gt_1: ////static byte s458 = 1;
            s_return = false;

            gt_2: ////static byte s459 = 1;
            nr++;
            if (l_zgf_party == null)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{nr}");
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }
            nr++;
            if (l_company == null)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{nr}");
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_3: ////static byte s462 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_4: ////static byte s463 = 1;
            l_zgf_party.Name = l_company.name;

            // The legal registration ID is nested under the trading name. A company with a legal
            // registration ID but no trading name gets no SpecifiedLegalOrganization at all, while
            // one with both gets the organization with name and ID.
            if (string.IsNullOrEmpty(l_company.trading_name) == false)
            {
                if (l_zgf_party.SpecifiedLegalOrganization == null)
                {
                    l_zgf_party.SpecifiedLegalOrganization = new LegalOrganization();
                }
                l_zgf_party.SpecifiedLegalOrganization.TradingBusinessName = l_company.trading_name;
                if (string.IsNullOrEmpty(l_company.legal_registration_identifier) == false)
                {
                    if (l_zgf_party.SpecifiedLegalOrganization.ID == null)
                    {
                        l_zgf_party.SpecifiedLegalOrganization.ID = new GlobalID();
                    }
                    l_zgf_party.SpecifiedLegalOrganization.ID.ID = l_company.legal_registration_identifier;
                }
            }

            if (string.IsNullOrEmpty(l_company.identifier) == false)
            {
                if (l_zgf_party.ID == null)
                {
                    l_zgf_party.ID = new GlobalID();
                }
                l_zgf_party.ID.ID = l_company.identifier;
            }
            if (string.IsNullOrEmpty(l_company.additional_legal_information) == false)
            {
                l_zgf_party.Description = l_company.additional_legal_information;
            }

            gt_10:
            s_return = true;

            gt_x:
        gt_ende:
            return s_return;
        }

        /// <summary>
        /// Copies contact point, phone and e-mail into l_zgf_contact without emptiness tests, so
        /// empty model values overwrite whatever the contact held. A null contact reports check 1
        /// and a null model check 2.
        /// </summary>
        private static bool pr_f_contact_befuellen
        (Contact l_zgf_contact, cls_BG_CONTACT l_contact)
        {
            cls_startwerte.p_v_default();
            bool s_return = false;

            int nr = 0;

            gt_1: ////static byte s464 = 1;
            s_return = false;

            gt_2: ////static byte s465 = 1;
            nr++;
            if (l_zgf_contact == null)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{nr}");
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }
            nr++;
            if (l_contact == null)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{nr}");
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_3: ////static byte s469 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_4: ////static byte s470 = 1;
            l_zgf_contact.Name = l_contact.point;
            l_zgf_contact.PhoneNo = l_contact.telephone_number;
            l_zgf_contact.EmailAddress = l_contact.email_address;

            gt_10:
            s_return = true;

            gt_x:
        gt_ende:
            return s_return;
        }

        /// <summary>
        /// Maps a model postal address onto the address fields of a party. Street and contact name
        /// depend on whether a second address line exists; the third line, post code, city,
        /// subdivision and country are written only when filled. A null party or address reports
        /// check 1 or 2 and returns false.
        /// </summary>
        private static bool pr_f_postal_adress_befuellen(Party l_zgf_party, cls_BG_POSTAL_ADDRESS l_postal_adress)
        {
            cls_startwerte.p_v_default();
            bool s_return = false;

            int nr = 0;

            gt_1: ////static byte s474 = 1;
            s_return = false;

            gt_2: ////static byte s475 = 1;
            nr++;
            if (l_zgf_party == null)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{nr}");
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }
            nr++;
            if (l_postal_adress == null)
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{nr}");
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_3: ////static byte s480 = 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                goto gt_x;
            }

            gt_4: ////static byte s481 = 1;
            if (string.IsNullOrEmpty(l_postal_adress.address_line_2) == false)
            {
                l_zgf_party.Street = l_postal_adress.address_line_2;
                l_zgf_party.ContactName = l_postal_adress.address_line_1;
            }
            else
            {
                l_zgf_party.Street = l_postal_adress.address_line_1;
                l_zgf_party.ContactName = string.Empty;
            }
            if (string.IsNullOrEmpty(l_postal_adress.address_line_3) == false)
            {
                l_zgf_party.AddressLine3 = l_postal_adress.address_line_3;
            }
            if (string.IsNullOrEmpty(l_postal_adress.post_code) == false)
            {
                l_zgf_party.Postcode = l_postal_adress.post_code;
            }
            if (string.IsNullOrEmpty(l_postal_adress.city) == false)
            {
                l_zgf_party.City = l_postal_adress.city;
            }
            if (string.IsNullOrEmpty(l_postal_adress.country_subdivision) == false)
            {
                l_zgf_party.CountrySubdivisionName = l_postal_adress.country_subdivision;
            }
            if (string.IsNullOrEmpty(l_postal_adress.country_code) == false)
            {
                // The country code must be a CountryCodes member name, matched case-sensitively,
                // or a numeric string; any other text makes Enum.Parse throw out of this method.
                l_zgf_party.Country = (CountryCodes)Enum.Parse(typeof(CountryCodes), l_postal_adress.country_code);
            }

            gt_10:
            s_return = true;

            gt_x:
        gt_ende:
            return s_return;
        }
    }
}
