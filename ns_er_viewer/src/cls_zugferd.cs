/*
 * Reads an XML e-invoice and copies its values into a cls_BG_00_INVOICE tree held by this class. A
 * caller first runs p_f_initialisieren, which stores the cls_rechnung_02 and builds a fresh
 * invoice object. The caller must also assign p_xml_document and p_zugferd_descriptor before
 * calling p_f_analysieren_01. That method checks its inputs, runs a schema check, finds the single
 * root element and hands the exchanged-document and supply-chain sections to private analysers,
 * which descend further into agreement, delivery, settlement and line items. Every step reports
 * errors through the shared p_eigenschaften.p_stop flag, and each analyser works on a list of
 * child nodes that it passes on to shared helpers.
 */
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using static ns_er_viewer.cls_statics;
using System.Xml;
using static ns_er_viewer.cls_startwerte;

namespace ns_er_viewer
{
    /// <summary>
    /// Holds the state of one analysis run: the cls_rechnung_02 helper whose p_v_* methods fill
    /// sections of the invoice, the invoice object being filled, and the XML inputs. The properties
    /// are internal and settable, and this class never assigns p_xml_document or
    /// p_zugferd_descriptor itself, so the caller is responsible for both.
    /// </summary>
    class cls_zugferd
    {
        /// <summary>
        /// Set by p_f_initialisieren. Its p_v_* methods fill sections of p_BG_00_INVOICE throughout
        /// the analysis, and it is passed to every BG child object created here; it must be set
        /// before p_f_analysieren_01, which calls it directly.
        /// </summary>
        internal cls_rechnung_02 p_rechnung_02 { get; set; } = null;

        /// <summary>
        /// Must be non-null before p_f_analysieren_01, which halts with error number 2 otherwise;
        /// the settlement analyser later writes the payment reference text into its
        /// PaymentReference.
        /// </summary>
        internal InvoiceDescriptor p_zugferd_descriptor { get; set; } = null;
        /// <summary>
        /// The parsed document to analyse. p_f_analysieren_01 halts with error number 1 when it is
        /// null; its element children are the starting point of the whole walk.
        /// </summary>
        internal XmlDocument p_xml_document { get; set; } = null;
        /// <summary>
        /// The invoice being filled. p_f_initialisieren replaces it with a new object; between
        /// initialisations it accumulates, and the many IsNullOrEmpty guards below keep values
        /// already present instead of overwriting them.
        /// </summary>
        internal cls_BG_00_INVOICE p_BG_00_INVOICE { get; set; } = null;


        /// <summary>
        /// default(...) yields the zero value of each enum type as the starting state of these
        /// scheme identifiers.
        /// </summary>
        internal Profile profil { get; set; } = Profile.Unknown;
        internal TaxRegistrationSchemeID Seller_TaxRegistration_SchemeID { get; set; } = default(TaxRegistrationSchemeID);
        internal TaxRegistrationSchemeID Buyer_TaxRegistration_SchemeID { get; set; } = default(TaxRegistrationSchemeID);

        internal ElectronicAddressSchemeIdentifiers Seller_ElectronicAddressSchemeID { get; set; } = default(ElectronicAddressSchemeIdentifiers);
        internal ElectronicAddressSchemeIdentifiers Buyer_ElectronicAddressSchemeID { get; set; } = default(ElectronicAddressSchemeIdentifiers);

        internal string Seller_FaxNo { get; set; } = null;
        internal string Seller_OrgUnit { get; set; } = null;

        internal string Buyer_FaxNo { get; set; } = null;
        internal string Buyer_OrgUnit { get; set; } = null;


        /// <summary>
        /// Becomes true as soon as p_f_analysieren_01 passes its input checks, before the schema
        /// check runs, so it stays true even when a later step halts; only p_f_initialisieren
        /// resets it to false.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;

        /// <summary>
        /// Does no setup. p_rechnung_02 and p_BG_00_INVOICE stay null until p_f_initialisieren
        /// runs, so that call must come before any analysis.
        /// </summary>
        internal cls_zugferd()
        {

        }

        /// <summary>
        /// Binds this instance to an invoice helper and starts a new invoice object built from it,
        /// clearing p_wurde_analysiert. It always returns true, because its single pass contains no
        /// break. Calling it again discards the previous cls_BG_00_INVOICE, so values read before
        /// are lost.
        /// </summary>
        internal bool p_f_initialisieren(cls_rechnung_02 l_rechnung_02)
        {

            bool xret = false;

            byte ret_f = 0;
            byte repeat_f = 0;

            xret = false;

            ret_f = 1;
            repeat_f = 1;

            // The counters make this loop body run exactly once: both start at 1, so the condition
            // holds; after one pass repeat_f becomes 2 and no longer equals ret_f. Every method
            // here uses the same pattern so that break works as an early exit.
            for (; repeat_f == ret_f; repeat_f++)
            {
                p_rechnung_02 = null;
                p_rechnung_02 = l_rechnung_02;

                p_BG_00_INVOICE = null;
                p_BG_00_INVOICE = new cls_BG_00_INVOICE(l_rechnung_02);

                p_wurde_analysiert = false;

                xret = true;


            }
            repeat_f = 0;
            return xret;
        }
        /// <summary>
        /// Main entry point. The first single-pass loop checks preconditions, the second does the
        /// work. Each check increments l_fehler_nr before testing, so the text passed to
        /// cls_stop.p_f_err identifies the failing check: 1 null document, 2 null descriptor, 3
        /// empty file name, 4 schema check false, 5 schema log non-empty, 6 no element children, 7
        /// root match count not one, 8 root without children. Returns true only when the work loop
        /// reaches its end; the section analysers' results do not change it.
        /// </summary>
        internal bool p_f_analysieren_01(string l_xml_datei)
        {

            p_v_default();

            List<XmlNode> l_liste_xml_nodes = null;
            List<XmlNode> l_liste_xml_nodes_typecode = null;
            List<XmlNode> l_liste_xml_nodes_funktion_1001 = null;

            List<string> l_liste_zgf_datei_log = null;

            List<XmlNode> l_exchanged_document = null;

            List<XmlNode> l_supply_chain_trade_transaction = null;

            bool l_boolean = false;

            int idx = 0;

            bool l_bool_ret = false;
            Int32 l_fehler_nr = 0;

            byte retpos1 = 0;
            byte retpos2 = 0;

            l_bool_ret = false;
            retpos1 = 1;
            retpos2 = 1;
            for (; retpos2 == retpos1; retpos2++)
            {
                l_fehler_nr++;

                if (p_xml_document == null)
                {
                    // The result of p_f_err becomes the shared stop flag. The following test
                    // breaks on that flag rather than on the local condition, so a p_stop left
                    // true by an earlier call also ends the checks here even when all inputs are
                    // present.
                    p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_fehler_nr}");
                }
                if (p_eigenschaften.p_stop == true)
                {
                    break;
                }
                l_fehler_nr++;

                if (p_zugferd_descriptor == null)
                {
                    p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_fehler_nr}");
                }
                if (p_eigenschaften.p_stop == true)
                {
                    break;
                }

                l_fehler_nr++;
                if (String.IsNullOrEmpty(l_xml_datei))
                {
                    p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_fehler_nr}");
                }

                if (p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            retpos2 = 0;
            // If any check set the stop flag, retpos1 becomes 0; the work loop below starts its
            // counter at 1, so it runs zero times and the method returns false.
            if (p_eigenschaften.p_stop == true)
            {
                retpos1 = 0;
            }
            retpos2 = 1;
            for (; retpos2 == retpos1; retpos2++)
            {
                // Set before the schema check, so the flag records that an analysis was attempted,
                // not that it succeeded.
                p_wurde_analysiert = true;

                l_liste_zgf_datei_log = null;
                l_liste_zgf_datei_log = new List<string>();
                l_boolean = false;

                // The schema check receives the document, the file name and an empty log list it
                // may fill. Both its return value and the length of the log decide whether the
                // analysis continues.
                l_boolean = cls_xml_pruefung.p_f_xml_schema_pruefung_zugferd(p_xml_document, l_xml_datei, l_liste_zgf_datei_log);

                l_fehler_nr++;
                if (l_boolean == false)
                {
                    p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_fehler_nr}");
                }
                if (p_eigenschaften.p_stop == true)
                {
                    break;
                }


                // A non-empty log is shown as a warning listing all entries and then also halts
                // with error number 5, so any schema finding stops the analysis even when the
                // check itself returned true.
                idx = l_liste_zgf_datei_log.Count;
                if (idx != 0)
                {
                    cls_meldungen.p_v_meldung_warnung("Bei der Schema Prüfung wurde folgender Fehler festgestellt:", l_liste_zgf_datei_log);
                }

                l_fehler_nr++;
                if (idx != 0)
                {
                    p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_fehler_nr}");
                }
                if (p_eigenschaften.p_stop == true)
                {
                    break;
                }

                l_liste_xml_nodes_typecode = null;
                l_liste_xml_nodes_typecode = new List<XmlNode>();

                // Only element nodes among the document's direct children are kept; the XML
                // declaration, comments and processing instructions have other node types and are
                // skipped. If none remain, error 6 halts.
                idx = 0; idx = p_xml_document.ChildNodes.Count;

                if (idx > 0)
                {
                    foreach (XmlNode l_xml_node in p_xml_document.ChildNodes)
                    {
                        if (l_xml_node.NodeType != XmlNodeType.Element)
                        {
                            continue;
                        }
                        l_liste_xml_nodes_typecode.Add(l_xml_node);
                    }
                }
                idx = 0; idx = l_liste_xml_nodes_typecode.Count;

                l_fehler_nr++;
                if (idx == 0)
                {
                    p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_fehler_nr}");
                }
                if (p_eigenschaften.p_stop == true)
                {
                    break;
                }

                l_liste_xml_nodes = null;
                // Exactly one root match for industryinvoice is required; zero or several matches
                // halt with error 7, which guarantees that index 0 below exists.
                l_liste_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes_typecode, "industryinvoice", "");
                idx = 0; idx = l_liste_xml_nodes.Count;

                l_fehler_nr++;
                if (idx != 1)
                {
                    p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_fehler_nr}");
                }
                if (p_eigenschaften.p_stop == true)
                {
                    break;
                }

                l_liste_xml_nodes_funktion_1001 = null;
                // The root's top-level children become the working list on which every following
                // section lookup runs; an empty list halts with error 8.
                l_liste_xml_nodes_funktion_1001 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node_nur_oberste_ebene_v1(l_liste_xml_nodes[0]);

                idx = 0; idx = l_liste_xml_nodes_funktion_1001.Count;

                l_fehler_nr++;
                if (idx == 0)
                {
                    p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_fehler_nr}");
                }
                if (p_eigenschaften.p_stop == true)
                {
                    break;
                }

                // Process-control data is read first, through the helper object and on the same
                // working list, before the exchanged document is looked up.
                p_rechnung_02.p_v_processcontrol(p_BG_00_INVOICE, l_liste_xml_nodes_funktion_1001, "exchangeddocumentcontext");

                l_exchanged_document = null;
                l_exchanged_document = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(l_liste_xml_nodes_funktion_1001, "exchangeddocument", "");

                idx = 0; idx = l_exchanged_document.Count;

                // The exchanged-document section is analysed only when exactly one node matches;
                // no match or a duplicate is skipped silently, without setting the stop flag.
                if (idx == 1)
                {
                    l_boolean = false;
                    l_boolean = pr_f_analyse_exchanged_document(l_exchanged_document[0]);
                    // Passes the analyser's result together with the node and the working list, so
                    // what happens to that node depends on whether the section was read.
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_boolean, l_liste_xml_nodes_funktion_1001, l_exchanged_document[0]);

                }

                l_supply_chain_trade_transaction = null;
                // The supply-chain trade transaction follows the same rule: exactly one match is
                // analysed, anything else is skipped without an error.
                l_supply_chain_trade_transaction = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(l_liste_xml_nodes_funktion_1001, "supplychaintradetransaction", "");

                idx = 0; idx = l_supply_chain_trade_transaction.Count;

                if (idx == 1)
                {
                    l_boolean = false;
                    l_boolean = pr_f_analyse_supply_chain_trade_transaction(l_supply_chain_trade_transaction[0]);
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_boolean, l_liste_xml_nodes_funktion_1001, l_supply_chain_trade_transaction[0]);
                }

                // Reached only when no break occurred; sections that were missing above do not
                // prevent a true result.
                l_bool_ret = true;
            }
            retpos2 = 0;

            return l_bool_ret;
        }

        /// <summary>
        /// Fills header values of p_BG_00_INVOICE from the exchanged-document element. Each field
        /// is read only while still empty, so a value set by an earlier run on the same invoice
        /// object is kept. A null node halts with error 1; errors are numbered from 1 again in each
        /// analyser, so the same number text can come from different methods.
        /// </summary>
        bool pr_f_analyse_exchanged_document(XmlNode l_xml_node)
        {

            p_v_default();

            bool l_boolean = false;

            List<XmlNode> l_liste_xml_nodes = null;

            int idx = 0;

            l_boolean = false;

            byte retpos1 = 0;
            byte retpos2 = 0;
            byte retpos3 = 0;

            int l_fehler_nr = 0;

            retpos1 = 1;
            retpos2 = 1;
            for (; retpos2 == retpos1; retpos2++)
            {
                l_fehler_nr++;

                if (l_xml_node == null)
                {
                    p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_fehler_nr}");
                }

                if (p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            retpos2 = 0;
            if (p_eigenschaften.p_stop == true)
            {
                retpos1 = 0;
            }
            retpos3 = 1;
            for (; retpos3 == retpos1; retpos3++)
            {
                l_liste_xml_nodes = null;
                l_liste_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node_nur_oberste_ebene_v1(l_xml_node);

                idx = 0; idx = l_liste_xml_nodes.Count;
                // An element without children returns false here, before the leftover list reaches
                // p_v_nicht_alle_nodes_abgearbeitet at the end.
                if (idx == 0)
                {
                    return l_boolean;
                }

                if (String.IsNullOrEmpty(p_BG_00_INVOICE.invoice_number))
                {
                    // The list is passed by ref, so the helper may replace it and every later
                    // lookup then sees the replacement. After each read the value is recorded
                    // through p_v_listen_eintrag_v2 together with the field name, the XML name and
                    // fixed numbers passed through unchanged.
                    p_BG_00_INVOICE.invoice_number = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "id", true);

                    cls_code_spez.p_v_listen_eintrag_v2(1, 1, "invoice_number", p_BG_00_INVOICE.invoice_number, "id", false);
                }


                if (String.IsNullOrEmpty(p_BG_00_INVOICE.zgf_name))
                {
                    p_BG_00_INVOICE.zgf_name = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "name", true);

                    cls_code_spez.p_v_listen_eintrag_v2(1, 1, "zgf_name", p_BG_00_INVOICE.zgf_name, "name", false);
                }

                // The issue date is delegated to the helper object with the same working list,
                // between the name and the type code reads.
                p_rechnung_02.p_v_issuedate(p_BG_00_INVOICE, l_liste_xml_nodes, "issuedate");

                if (String.IsNullOrEmpty(p_BG_00_INVOICE.invoice_type_code))
                {
                    p_BG_00_INVOICE.invoice_type_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "typecode", true);

                    cls_code_spez.p_v_listen_eintrag_v2(3, 1, "invoice_type_code", p_BG_00_INVOICE.invoice_type_code, "typecode", false);
                }

                // The currency is looked up under documentcurrencycode first and, if that leaves
                // it empty, under invoicecurrencycode. Example: a header carrying only
                // invoicecurrencycode gets an empty result from this read and is filled by the
                // next one.
                if (String.IsNullOrEmpty(p_BG_00_INVOICE.invoice_currency_code))
                {
                    p_BG_00_INVOICE.invoice_currency_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "documentcurrencycode", true);

                    cls_code_spez.p_v_listen_eintrag_v2(5, 1, "invoice_currency_code", p_BG_00_INVOICE.invoice_currency_code, "documentcurrencycode", true);
                }

                if (String.IsNullOrEmpty(p_BG_00_INVOICE.invoice_currency_code))
                {
                    p_BG_00_INVOICE.invoice_currency_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "invoicecurrencycode", true);

                    cls_code_spez.p_v_listen_eintrag_v2(5, 1, "invoice_currency_code", p_BG_00_INVOICE.invoice_currency_code, "documentcurrencycode", true);
                }


                if (String.IsNullOrEmpty(p_BG_00_INVOICE.vat_accounting_currency_code))
                {
                    p_BG_00_INVOICE.vat_accounting_currency_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "taxcurrencycode", true);

                    cls_code_spez.p_v_listen_eintrag_v2(6, 1, "vat_accounting_currency_code", p_BG_00_INVOICE.vat_accounting_currency_code, "taxcurrencycode", true);
                }

                // Notes are delegated last, after all single-value header fields have been taken
                // from the list.
                p_rechnung_02.p_v_note(p_BG_00_INVOICE, l_liste_xml_nodes, "note");

                l_boolean = true;
            }
            retpos3 = 0;

            // Receives whatever remains of the working list after all reads. When the stop flag
            // skipped the work loop, the list is still null at this point.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_liste_xml_nodes);




            l_liste_xml_nodes = null;

            return l_boolean;
        }

        /// <summary>
        /// Splits the transaction into sub-sections. Agreement, delivery and settlement are each
        /// analysed only when exactly one node matches, and their node is handed to the removal
        /// helper only when the analyser returned true. Line items accept any number of matches. A
        /// null node halts with error 1, an element without children returns false, and otherwise
        /// the result is true regardless of what the sub-analysers return.
        /// </summary>
        bool pr_f_analyse_supply_chain_trade_transaction(XmlNode l_xml_node)
        {

            p_v_default();

            List<XmlNode> l_liste_xml_nodes = null;
            List<XmlNode> l_node_list_2 = null;

            int idx = 0;

            bool l_boolean = false;

            int l_fehler_nr = 0;

            bool l_bool_ret = false;

            byte retpos1 = 0;
            byte retpos2 = 0;
            byte retpos3 = 0;

            l_bool_ret = false;

            retpos1 = 1;
            retpos2 = 1;
            for (; retpos2 == retpos1; retpos2++)
            {
                l_fehler_nr++;

                if (l_xml_node == null)
                {
                    p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_fehler_nr}");
                }
                if (p_eigenschaften.p_stop == true)
                {
                    break;
                }

            }
            retpos2 = 0;
            if (p_eigenschaften.p_stop == true)
            {
                retpos1 = 0;
            }

            retpos3 = 1;
            for (; retpos3 == retpos1; retpos3++)
            {

                l_liste_xml_nodes = null;
                l_liste_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node_nur_oberste_ebene_v1(l_xml_node);

                idx = 0; idx = l_liste_xml_nodes.Count;
                if (idx == 0)
                {
                    return l_bool_ret;
                }

                l_node_list_2 = null;
                // Order matters: agreement, delivery and settlement are each searched on the
                // working list as the previous step left it.
                l_node_list_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(l_liste_xml_nodes, "agreement", "");
                idx = 0; idx = l_node_list_2.Count;
                if (idx == 1)
                {
                    l_boolean = false;
                    l_boolean = pr_f_analyse_agreement(l_node_list_2[0]);
                    if (l_boolean == true)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_boolean, l_liste_xml_nodes, l_node_list_2[0]);
                    }
                }

                l_node_list_2 = null;
                l_node_list_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(l_liste_xml_nodes, "delivery", "");
                idx = 0; idx = l_node_list_2.Count;
                if (idx == 1)
                {
                    l_boolean = false;
                    l_boolean = pr_f_analyse_delivery(l_node_list_2[0]);
                    if (l_boolean == true)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_boolean, l_liste_xml_nodes, l_node_list_2[0]);
                    }
                }

                l_node_list_2 = null;
                l_node_list_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(l_liste_xml_nodes, "settlement", "");
                idx = 0; idx = l_node_list_2.Count;
                if (idx == 1)
                {
                    l_boolean = false;
                    l_boolean = pr_f_analyse_settlement(l_node_list_2[0]);
                    if (l_boolean == true)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_boolean, l_liste_xml_nodes, l_node_list_2[0]);
                    }
                }

                l_node_list_2 = null;
                // All line items are passed together. pr_f_analyse_line_item gets both this match
                // list and the working list, and removes processed items from both itself, which
                // is why no removal call follows here.
                l_node_list_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(l_liste_xml_nodes, "lineitem", "");
                idx = 0; idx = l_node_list_2.Count;
                if (idx > 0)
                {
                    l_boolean = false;
                    l_boolean = pr_f_analyse_line_item(l_node_list_2, ref l_liste_xml_nodes);
                    if (l_boolean == true)
                    {
                    }
                }

                l_bool_ret = true;
            }
            retpos3 = 0;
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_liste_xml_nodes);

            l_liste_xml_nodes = null;
            l_node_list_2 = null;

            return l_bool_ret;
        }

        /// <summary>
        /// Reads the agreement section: order, project and contract references, seller and buyer
        /// parties, buyer reference, tax representative and additional documents. Each guarded
        /// reference is read only while still empty. A null node halts with error 1; an element
        /// without children returns false early.
        /// </summary>
        bool pr_f_analyse_agreement(XmlNode l_xml_node)
        {

            p_v_default();

            List<XmlNode> l_liste_xml_nodes = null;

            string xl_value = null;

            int idx = 0;

            bool l_bool_ret = false;
            int l_fehler_nr = 0;

            byte retpos1 = 0;
            byte retpos2 = 0;
            byte retpos3 = 0;

            l_bool_ret = false;

            retpos1 = 1;
            retpos2 = 1;
            for (; retpos2 == retpos1; retpos2++)
            {
                l_fehler_nr++;

                if (l_xml_node == null)
                {
                    p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_fehler_nr}");
                }
                if (p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            retpos2 = 0;
            if (p_eigenschaften.p_stop == true)
            {
                retpos1 = 0;
            }
            retpos3 = 1;
            for (; retpos3 == retpos1; retpos3++)
            {
                l_liste_xml_nodes = null;
                l_liste_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node_nur_oberste_ebene_v1(l_xml_node);

                idx = 0; idx = l_liste_xml_nodes.Count;

                if (idx == 0)
                {
                    return l_bool_ret;
                }

                if (String.IsNullOrEmpty(p_BG_00_INVOICE.purchase_order_reference))
                {
                    xl_value = String.Empty;
                    // The helper takes a parent name and a child name and delivers the value
                    // through out. Its return value replaces the working list, so every later
                    // lookup in this method runs on whatever list it returns; the two numbers are
                    // passed through unchanged.
                    l_liste_xml_nodes = cls_xml_analyse.p_f_xml_sub_node_einer_xml_node_auslesen_contains(l_liste_xml_nodes, "buyerorderreferenceddocument", "issuerassignedid", 13, 1, out xl_value);

                    p_BG_00_INVOICE.purchase_order_reference = xl_value;
                }

                // Parties and references built from several nodes are delegated to
                // cls_rechnung_02, each call receiving the current working list.
                p_rechnung_02.p_v_supplier(p_BG_00_INVOICE, l_liste_xml_nodes, "sellertradeparty");
                p_rechnung_02.p_v_customer(p_BG_00_INVOICE, l_liste_xml_nodes, "buyertradeparty");

                p_rechnung_02.p_v_buyerreference(p_BG_00_INVOICE, l_liste_xml_nodes, "buyerreference");
                p_rechnung_02.p_v_taxrepresentativeparty(p_BG_00_INVOICE, l_liste_xml_nodes);
                p_rechnung_02.p_v_orderreference(p_BG_00_INVOICE, l_liste_xml_nodes);

                if (String.IsNullOrEmpty(p_BG_00_INVOICE.project_reference))
                {
                    xl_value = String.Empty;
                    // Reads the id below specifiedprocuringproject into project_reference. This
                    // runs before the zgf_specified_procuring_project read below, which searches
                    // for the same parent name in the list this call returns.
                    l_liste_xml_nodes = cls_xml_analyse.p_f_xml_sub_node_einer_xml_node_auslesen_contains(l_liste_xml_nodes, "specifiedprocuringproject", "id", 11, 0, out xl_value);

                    p_BG_00_INVOICE.project_reference = xl_value;

                }

                if (String.IsNullOrEmpty(p_BG_00_INVOICE.contract_reference))
                {
                    xl_value = String.Empty;
                    l_liste_xml_nodes = cls_xml_analyse.p_f_xml_sub_node_einer_xml_node_auslesen_contains(l_liste_xml_nodes, "contractreferenceddocument", "issuerassignedid", 12, 0, out xl_value);

                    p_BG_00_INVOICE.contract_reference = xl_value;
                }

                if (String.IsNullOrEmpty(p_BG_00_INVOICE.purchase_order_reference))
                {

                }
                if (String.IsNullOrEmpty(p_BG_00_INVOICE.sales_order_reference))
                {

                }
                if (String.IsNullOrEmpty(p_BG_00_INVOICE.receiving_advice_reference))
                {

                }

                if (String.IsNullOrEmpty(p_BG_00_INVOICE.zgf_seller_order_referenced_document))
                {
                    // The seller-order reference is stored as a single string in a zgf_ field,
                    // read with the same ref-list helper as the header fields.
                    p_BG_00_INVOICE.zgf_seller_order_referenced_document = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "sellerorderreferenceddocument", true);

                    cls_code_spez.p_v_listen_eintrag_v2(1, 1, "zgf_seller_order_referenced_document", p_BG_00_INVOICE.zgf_seller_order_referenced_document, "sellerorderreferenceddocument", true);
                }

                if (String.IsNullOrEmpty(p_BG_00_INVOICE.zgf_specified_procuring_project))
                {
                    p_BG_00_INVOICE.zgf_specified_procuring_project = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "specifiedprocuringproject", true);

                    cls_code_spez.p_v_listen_eintrag_v2(1, 1, "zgf_specified_procuring_project", p_BG_00_INVOICE.zgf_specified_procuring_project, "specifiedprocuringproject", false);
                }

                // Additional referenced documents are delegated last, on the list left by all the
                // reads above.
                p_rechnung_02.p_v_additionaldocumentreference(p_BG_00_INVOICE, l_liste_xml_nodes, "additionalreferenceddocument");

                l_bool_ret = true;
            }
            retpos3 = 0;
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_liste_xml_nodes);
            l_liste_xml_nodes = null;

            return l_bool_ret;
        }

        /// <summary>
        /// Reads delivery data: the actual delivery date, the ship-to party, and the delivery-note
        /// and despatch-advice references. Its working list comes from
        /// p_f_liste_xml_nodes_aus_node, not from the top-level-only helper used by the header
        /// analysers. A null node halts with error 1; an element without children returns false.
        /// </summary>
        bool pr_f_analyse_delivery(XmlNode l_xml_node)
        {

            p_v_default();

            List<XmlNode> l_liste_xml_nodes = null;

            List<XmlNode> l_node_list_2 = null;

            XmlNode xml_node_1 = null;
            XmlNode xml_node_2 = null;

            string l_string = null;
            string xl_value = null;


            int idx = 0;

            bool l_boolean = false;

            Int32 l_fehler_nr = 0;

            byte retpos1 = 0;
            byte retpos2 = 0;
            byte retpos3 = 0;

            l_boolean = false;

            retpos1 = 1;
            retpos2 = 1;
            for (; retpos2 == retpos1; retpos2++)
            {
                l_fehler_nr++;

                if (l_xml_node == null)
                {
                    p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_fehler_nr}");
                }
                if (p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            retpos2 = 0;
            if (p_eigenschaften.p_stop == true)
            {
                retpos1 = 0;
            }
            retpos3 = 1;
            for (; retpos3 == retpos1; retpos3++)
            {
                l_liste_xml_nodes = null;
                l_liste_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                idx = 0; idx = l_liste_xml_nodes.Count;
                if (idx == 0)
                {
                    return l_boolean;
                }

                xml_node_1 = null;
                // The date sits two levels down: the event node is found first, then its datetime
                // child. The value passes through cls_texte.p_f_xml_node_datum_umwandeln and is
                // stored without an emptiness check, so it replaces an earlier actual delivery
                // date.
                xml_node_1 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_ends_with_v1(ref l_liste_xml_nodes, "actualdeliverysupplychainevent", false, "");
                if (xml_node_1 != null)
                {
                    l_node_list_2 = null;
                    l_node_list_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(xml_node_1);
                    idx = 0; idx = l_node_list_2.Count;
                    if (idx != 0)
                    {

                        xml_node_2 = null;
                        xml_node_2 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_node_list_2, "datetime", false);
                        if (xml_node_2 != null)
                        {
                            l_string = String.Empty;
                            l_string = cls_texte.p_f_xml_node_datum_umwandeln(xml_node_2);

                            p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.actual_delivery_date = l_string;

                            cls_code_spez.p_v_listen_eintrag_v2(72, 1, "actual_delivery_date", p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.actual_delivery_date, "datetime", false);

                            // Both the datetime child and its event parent are handed to the
                            // removal helper keyed on the stored date string, the child with the
                            // inner list and the parent with the outer working list.
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.actual_delivery_date, l_node_list_2, xml_node_2);
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.actual_delivery_date, l_liste_xml_nodes, xml_node_1);

                        }
                    }
                }

                // The ship-to party is delegated before the reference reads, which then run on the
                // list as this call leaves it.
                p_rechnung_02.p_v_delivery(p_BG_00_INVOICE, l_liste_xml_nodes, "shiptotradeparty");

                if (String.IsNullOrEmpty(p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_delivery_note_referenced_document))
                {
                    l_string = string.Empty;
                    // The delivery-note reference is stored on BG_13_DELIVERY_INFORMATION, and the
                    // returned list replaces the working list for the despatch-advice read.
                    l_liste_xml_nodes = cls_xml_analyse.p_f_xml_sub_node_einer_xml_node_auslesen_contains(l_liste_xml_nodes, "deliverynotereferenceddocument", "issuerassignedid", 49, 1, out l_string);
                    p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_delivery_note_referenced_document = l_string;

                }

                if (String.IsNullOrEmpty(p_BG_00_INVOICE.despatch_advice_reference))
                {
                    xl_value = string.Empty;
                    l_liste_xml_nodes = cls_xml_analyse.p_f_xml_sub_node_einer_xml_node_auslesen_contains(l_liste_xml_nodes, "despatchadvicereferenceddocument", "issuerassignedid", 16, 0, out xl_value);

                    p_BG_00_INVOICE.despatch_advice_reference = xl_value;

                }


                l_boolean = true;
            }
            retpos3 = 0;
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_liste_xml_nodes);
            l_liste_xml_nodes = null;
            l_node_list_2 = null;

            xml_node_1 = null;
            xml_node_2 = null;



            return l_boolean;
        }

        /// <summary>
        /// Reads the settlement section in a fixed order: currency, payment means, payment terms,
        /// totals, VAT breakdowns, allowances and charges, payee, invoicee, invoicing period,
        /// preceding invoice references and payment reference. Repeating groups create one new BG
        /// object per node, pass it the current list count as index and add it only on success. A
        /// null node halts with error 1; an element without children returns false early.
        /// </summary>
        private bool pr_f_analyse_settlement(XmlNode l_xml_node)
        {

            p_v_default();

            cls_BG_03_PRECEDING_INVOICE_REFERENCE xl_BG_03_PRECEDING_INVOICE_REFERENCE = null;
            cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE xl_BG_20_DOCUMENT_LEVEL_ALLOWANCE = null;
            cls_BG_21_DOCUMENT_LEVEL_CHARGE xl_BG_21_DOCUMENT_LEVEL_CHARGE = null;
            cls_BG_23_VAT_BREAKDOWN xl_BG_23_VAT_BREAKDOWN = null;

            List<XmlNode> l_liste_xml_nodes = null;

            List<XmlNode> l_node_list_2 = null;

            XmlNode l_xml_node_1 = null;

            Int32 l_node_list_1_count = 0;

            bool l_boolean = false;
            bool l_boolean_return = false;

            Int32 l_fehler_nr = 0;

            byte ret_f = 0;
            byte repeat_f = 0;
            byte ret_g = 0;


            l_boolean_return = false;

            ret_f = 1;
            repeat_f = 1;
            for (; repeat_f == ret_f; repeat_f++)
            {
                l_fehler_nr++;

                if (l_xml_node == null)
                {
                    p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_fehler_nr}");
                }
                if (p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            repeat_f = 0;
            if (p_eigenschaften.p_stop == true)
            {
                ret_f = 0;
            }
            ret_g = 1;
            for (; ret_g == ret_f; ret_g++)
            {
                l_liste_xml_nodes = null;
                l_liste_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                l_node_list_1_count = 0; l_node_list_1_count = l_liste_xml_nodes.Count;
                if (l_node_list_1_count == 0)
                {
                    return l_boolean_return;
                }


                // Assigned without an emptiness guard, unlike the header reads, so whatever this
                // read returns replaces a currency taken from the exchanged document.
                p_BG_00_INVOICE.invoice_currency_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "invoicecurrencycode", true);

                cls_code_spez.p_v_listen_eintrag_v2(5, 1, "invoice_currency_code", p_BG_00_INVOICE.invoice_currency_code, "invoicecurrencycode", false);

                p_rechnung_02.p_v_paymentmeans(p_BG_00_INVOICE, l_liste_xml_nodes, "paymentmeans");

                l_node_list_2 = null;
                // Payment terms are analysed only for exactly one match; with two or more
                // paymentterms nodes none of them is read here.
                l_node_list_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "paymentterms", "");

                l_node_list_1_count = 0; l_node_list_1_count = l_node_list_2.Count;

                if (l_node_list_1_count == 1)
                {
                    l_boolean = false;
                    l_boolean = pr_f_analyse_payment_terms(l_node_list_2[0]);
                    if (l_boolean == true)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_boolean, l_liste_xml_nodes, l_node_list_2[0]);
                    }
                }

                // Totals are delegated to the helper object on the working list left after payment
                // terms.
                p_rechnung_02.p_v_legalmonetarytotal(p_BG_00_INVOICE, l_liste_xml_nodes, "monetarysummation");

                l_node_list_2 = null;
                l_node_list_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(l_liste_xml_nodes, "tradetax", "");

                l_node_list_1_count = 0; l_node_list_1_count = l_node_list_2.Count;
                if (l_node_list_1_count > 0)
                {
                    // One VAT breakdown is created per tradetax node, and the index passed is the
                    // number of breakdowns already accepted. Example: with three nodes where the
                    // second fails, they get indices 0, 1 and 1, and only two are added.
                    foreach (XmlNode xml_node in l_node_list_2)
                    {
                        xl_BG_23_VAT_BREAKDOWN = null;
                        xl_BG_23_VAT_BREAKDOWN = new cls_BG_23_VAT_BREAKDOWN(p_rechnung_02);

                        l_boolean = false;
                        l_boolean = xl_BG_23_VAT_BREAKDOWN.p_f_analysieren(xml_node, p_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Count);

                        if (l_boolean == true)
                        {
                            p_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Add(xl_BG_23_VAT_BREAKDOWN);
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_boolean, l_liste_xml_nodes, xml_node);
                        }
                    }
                }

                l_node_list_2 = null;
                l_node_list_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "tradeallowancecharge", "");

                l_node_list_1_count = 0; l_node_list_1_count = l_node_list_2.Count;
                if (l_node_list_1_count > 0)
                {
                    foreach (XmlNode xml_node in l_node_list_2)
                    {

                        l_xml_node_1 = null;
                        // The indicator node, searched for anywhere below the current node,
                        // decides the group: exactly "false" makes a document-level allowance,
                        // exactly "true" a charge. The string comparison is ordinal and
                        // case-sensitive, so text such as "False", "0" or padded values matches
                        // neither and the node is left unhandled.
                        l_xml_node_1 = cls_xml_analyse.p_f_xml_node_aus_node_contains_rekursiv(xml_node, "indicator");
                        if (l_xml_node_1 != null)
                        {
                            if (l_xml_node_1.InnerText == "false")
                            {
                                xl_BG_20_DOCUMENT_LEVEL_ALLOWANCE = null;
                                xl_BG_20_DOCUMENT_LEVEL_ALLOWANCE = new cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE(p_rechnung_02, null, 20);

                                l_boolean = false;
                                l_boolean = xl_BG_20_DOCUMENT_LEVEL_ALLOWANCE.p_f_analysieren(xml_node, p_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count, 0);

                                if (l_boolean == true)
                                {
                                    p_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Add(xl_BG_20_DOCUMENT_LEVEL_ALLOWANCE);
                                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_boolean, l_liste_xml_nodes, xml_node);
                                }
                            }
                            else if (l_xml_node_1.InnerText == "true")
                            {
                                xl_BG_21_DOCUMENT_LEVEL_CHARGE = null;
                                xl_BG_21_DOCUMENT_LEVEL_CHARGE = new cls_BG_21_DOCUMENT_LEVEL_CHARGE(p_rechnung_02, null, 21);

                                l_boolean = false;
                                l_boolean = xl_BG_21_DOCUMENT_LEVEL_CHARGE.p_f_analysieren(xml_node, p_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count, 0);
                                if (l_boolean == true)
                                {
                                    p_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Add(xl_BG_21_DOCUMENT_LEVEL_CHARGE);
                                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_boolean, l_liste_xml_nodes, xml_node);
                                }
                            }
                        }
                    }
                }

                l_node_list_2 = null;
                // A further pass over nodes matching allowance, then one over charge, runs on the
                // working list as the indicator pass left it; these nodes are classified by their
                // name alone, not by an indicator.
                l_node_list_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "allowance", "");

                l_node_list_1_count = 0; l_node_list_1_count = l_node_list_2.Count;
                if (l_node_list_1_count > 0)
                {
                    foreach (XmlNode xml_node in l_node_list_2)
                    {

                        xl_BG_20_DOCUMENT_LEVEL_ALLOWANCE = null;
                        xl_BG_20_DOCUMENT_LEVEL_ALLOWANCE = new cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE(p_rechnung_02, null, 20);

                        l_boolean = false;
                        l_boolean = xl_BG_20_DOCUMENT_LEVEL_ALLOWANCE.p_f_analysieren(xml_node, p_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count, 0);

                        if (l_boolean == true)
                        {
                            p_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Add(xl_BG_20_DOCUMENT_LEVEL_ALLOWANCE);
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_boolean, l_liste_xml_nodes, xml_node);
                        }
                    }
                }

                l_node_list_2 = null;
                l_node_list_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "charge", "");

                l_node_list_1_count = 0; l_node_list_1_count = l_node_list_2.Count;
                if (l_node_list_1_count > 0)
                {
                    foreach (XmlNode xml_node in l_node_list_2)
                    {

                        xl_BG_21_DOCUMENT_LEVEL_CHARGE = null;
                        xl_BG_21_DOCUMENT_LEVEL_CHARGE = new cls_BG_21_DOCUMENT_LEVEL_CHARGE(p_rechnung_02, null, 21);

                        l_boolean = false;
                        l_boolean = xl_BG_21_DOCUMENT_LEVEL_CHARGE.p_f_analysieren(xml_node, p_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count, 0);

                        if (l_boolean == true)
                        {
                            p_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Add(xl_BG_21_DOCUMENT_LEVEL_CHARGE);
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_boolean, l_liste_xml_nodes, xml_node);
                        }
                    }
                }

                l_node_list_2 = null;
                l_node_list_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "payee", "");

                l_node_list_1_count = 0; l_node_list_1_count = l_node_list_2.Count;

                // liste > 0
                if (l_node_list_1_count > 0)
                {
                    l_boolean = false;
                    // Only the first payee match is analysed, into the invoice's existing
                    // BG_10_PAYEE object rather than a new one.
                    l_boolean = p_BG_00_INVOICE.BG_10_PAYEE.p_f_analysieren(l_node_list_2[0]);
                    if (l_boolean == true)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_boolean, l_liste_xml_nodes, l_node_list_2[0]);
                    }
                }

                l_node_list_2 = null;
                l_node_list_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "invoicee", "");

                l_node_list_1_count = 0; l_node_list_1_count = l_node_list_2.Count;

                if (l_node_list_1_count > 0)
                {
                    l_boolean = false;
                    // The first invoicee match is analysed into the invoice's existing
                    // BG_11_INVOICEE object.
                    l_boolean = p_BG_00_INVOICE.BG_11_INVOICEE.p_f_analysieren(l_node_list_2[0]);
                    if (l_boolean == true)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_boolean, l_liste_xml_nodes, l_node_list_2[0]);
                    }
                }

                l_node_list_2 = null;
                // Second invoicee lookup on the list as left by the first one; it acts only when
                // BG_11_INVOICEE.p_wurde_analysiert is still false afterwards.
                l_node_list_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "invoicee", "");
                l_node_list_1_count = 0; l_node_list_1_count = l_node_list_2.Count;

                if (l_node_list_1_count > 0)
                {
                    if (p_BG_00_INVOICE.BG_11_INVOICEE.p_wurde_analysiert == false)
                    {
                        l_boolean = false;
                        l_boolean = p_BG_00_INVOICE.BG_11_INVOICEE.p_f_analysieren(l_node_list_2[0]);

                        if (l_boolean == true)
                        {
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_boolean, l_liste_xml_nodes, l_node_list_2[0]);
                        }
                    }
                }

                l_node_list_2 = null;
                l_node_list_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "billingspecifiedperiod", "");

                l_node_list_1_count = 0; l_node_list_1_count = l_node_list_2.Count;
                if (l_node_list_1_count > 0)
                {

                    l_boolean = false;
                    // The invoicing period is stored below the delivery information, in
                    // BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD; only the first match is
                    // used.
                    l_boolean = p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.p_f_analysieren(l_node_list_2[0], 0, 0);

                    if (l_boolean == true)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_boolean, l_liste_xml_nodes, l_node_list_2[0]);
                    }

                }

                l_node_list_2 = null;
                l_node_list_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "invoicereferenceddocument", "");
                l_node_list_1_count = 0; l_node_list_1_count = l_node_list_2.Count;
                if (l_node_list_1_count > 0)
                {

                    // Each invoicereferenceddocument becomes its own preceding-invoice reference,
                    // added only when its analysis succeeds.
                    foreach (XmlNode xml_node in l_node_list_2)
                    {

                        xl_BG_03_PRECEDING_INVOICE_REFERENCE = null;
                        xl_BG_03_PRECEDING_INVOICE_REFERENCE = new cls_BG_03_PRECEDING_INVOICE_REFERENCE(p_rechnung_02);

                        l_boolean = false;
                        l_boolean = xl_BG_03_PRECEDING_INVOICE_REFERENCE.p_f_analysieren(xml_node);

                        if (l_boolean == true)
                        {
                            p_BG_00_INVOICE.p_liste_BG_03_PRECEDING_INVOICE_REFERENCE.Add(xl_BG_03_PRECEDING_INVOICE_REFERENCE);
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_boolean, l_liste_xml_nodes, xml_node);
                        }
                    }
                }

                l_node_list_2 = null;
                l_node_list_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "paymentreference", "");

                l_node_list_1_count = 0; l_node_list_1_count = l_node_list_2.Count;
                if (l_node_list_1_count > 0)
                {
                    // The first paymentreference text fills remittance_information of the first
                    // payment instruction only when that list exists, has at least one entry and
                    // the field is still empty.
                    if (p_BG_00_INVOICE.p_liste_BG_16_PAYMENT_INSTRUCTIONS != null)
                    {
                        if (p_BG_00_INVOICE.p_liste_BG_16_PAYMENT_INSTRUCTIONS.Count > 0)
                        {
                            if (String.IsNullOrEmpty(p_BG_00_INVOICE.p_liste_BG_16_PAYMENT_INSTRUCTIONS[0].remittance_information))
                            {
                                p_BG_00_INVOICE.p_liste_BG_16_PAYMENT_INSTRUCTIONS[0].remittance_information = l_node_list_2[0].InnerText;
                            }
                        }
                    }

                    // Always written to the descriptor; p_f_analysieren_01 has already halted with
                    // error 2 if p_zugferd_descriptor was null, so it is set by the time this
                    // runs.
                    p_zugferd_descriptor.PaymentReference = l_node_list_2[0].InnerText;

                }

                l_boolean_return = true;
            }
            ret_g = 0;
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_liste_xml_nodes);




            xl_BG_03_PRECEDING_INVOICE_REFERENCE = null;
            xl_BG_20_DOCUMENT_LEVEL_ALLOWANCE = null;
            xl_BG_21_DOCUMENT_LEVEL_CHARGE = null;
            xl_BG_23_VAT_BREAKDOWN = null;
            l_liste_xml_nodes = null;
            l_node_list_2 = null;
            l_xml_node_1 = null;

            return l_boolean_return;
        }


        /// <summary>
        /// Turns each lineitem node into a cls_BG_25_INVOICE_LINE on the invoice. l_liste_xml_nodes
        /// holds the matched line items, l_liste_xml_nodes_org is the caller's working list; a null
        /// for either halts with error 1 or 2. Nodes without children are skipped and stay in both
        /// lists, every other node is removed from both after the loop. Returns true whenever the
        /// work loop completes.
        /// </summary>
        bool pr_f_analyse_line_item(List<XmlNode> l_liste_xml_nodes, ref List<XmlNode> l_liste_xml_nodes_org)
        {

            p_v_default();

            cls_BG_25_INVOICE_LINE xl_BG_25_INVOICE_LINE = null;
            cls_BG_31_INVOICE_LINE_ITEM_INFORMATION xl_BG_31_INVOICE_LINE_ITEM_INFORMATION = null;

            List<XmlNode> l_node_list_2 = null;
            List<XmlNode> l_node_list_3 = null;

            List<XmlNode> l_liste_xml_nodes_entkoppelt = null;

            string[] l_string_array = null;

            XmlNode l_xml_node = null;

            Int32 l_node_list_1_count = 0;

            bool l_boolean = false;
            bool l_boolean_return = false;

            int l_fehler_nr = 0;

            byte ret_f = 0;
            byte repeat_f = 0;
            byte ret_g = 0;

            l_boolean_return = false;

            ret_f = 1;
            repeat_f = 1;
            for (; repeat_f == ret_f; repeat_f++)
            {
                l_fehler_nr++;

                if (l_liste_xml_nodes == null)
                {
                    p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_fehler_nr}");
                }
                if (p_eigenschaften.p_stop == true)
                {
                    break;
                }
                l_fehler_nr++;

                if (l_liste_xml_nodes_org == null)
                {
                    p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_fehler_nr}");
                }
                if (p_eigenschaften.p_stop == true)
                {
                    break;
                }

            }
            repeat_f = 0;
            if (p_eigenschaften.p_stop == true)
            {
                ret_f = 0;
            }
            ret_g = 1;
            for (; ret_g == ret_f; ret_g++)
            {
                l_liste_xml_nodes_entkoppelt = null;
                l_liste_xml_nodes_entkoppelt = new List<XmlNode>();

                l_node_list_1_count = 0; l_node_list_1_count = l_liste_xml_nodes.Count;
                if (l_node_list_1_count > 0)
                {
                    foreach (XmlNode xml_node in l_liste_xml_nodes)
                    {

                        l_node_list_2 = null;
                        l_node_list_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(xml_node);
                        l_node_list_1_count = 0; l_node_list_1_count = l_node_list_2.Count;

                        if (l_node_list_1_count == 0)
                        {
                            continue;
                        }


                        xl_BG_25_INVOICE_LINE = null;
                        xl_BG_25_INVOICE_LINE = new cls_BG_25_INVOICE_LINE(p_rechnung_02);

                        // The line is added to the invoice before its parts are read, so a line
                        // whose sub-analysis fails still appears, with whatever fields were
                        // filled.
                        p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Add(xl_BG_25_INVOICE_LINE);


                        l_string_array = null;
                        // Line id and note come from one parent through the multi-child helper,
                        // whose out array follows the order of the requested names: index 0 is
                        // lineid, index 1 is includednote. Its returned list replaces
                        // l_node_list_2 for all later lookups on this line.
                        l_node_list_2 = cls_xml_analyse.p_f_xml_sub_nodes_einer_xml_node_auslesen_contains(l_node_list_2, "associateddocumentlinedocument", new string[] { "lineid", "includednote" }, new Int32[] { 126, 127 }, new int[] { 0, 0 }, out l_string_array);
                        xl_BG_25_INVOICE_LINE.line_identifier = l_string_array[0];
                        xl_BG_25_INVOICE_LINE.line_note = l_string_array[1];

                        l_node_list_3 = null;
                        l_node_list_3 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_node_list_2, "tradeproduct", "");
                        l_node_list_1_count = 0; l_node_list_1_count = l_node_list_3.Count;

                        if (l_node_list_1_count > 0)
                        {

                            // Each tradeproduct node becomes a line item information object linked
                            // to this line, added to the line only on success.
                            foreach (XmlNode xml_node_1 in l_node_list_3)
                            {

                                xl_BG_31_INVOICE_LINE_ITEM_INFORMATION = null;
                                xl_BG_31_INVOICE_LINE_ITEM_INFORMATION = new cls_BG_31_INVOICE_LINE_ITEM_INFORMATION(p_rechnung_02, xl_BG_25_INVOICE_LINE);

                                l_boolean = false;
                                l_boolean = xl_BG_31_INVOICE_LINE_ITEM_INFORMATION.p_f_analysieren(xml_node_1, 0);

                                if (l_boolean == true)
                                {
                                    xl_BG_25_INVOICE_LINE.p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS.Add(xl_BG_31_INVOICE_LINE_ITEM_INFORMATION);
                                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_boolean, l_node_list_2, xml_node_1);
                                }
                            }

                        }

                        l_xml_node = null;
                        l_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_node_list_2, "tradeagreement", false);
                        if (l_xml_node != null)
                        {
                            l_boolean = false;
                            // Price details go into the line's own BG_29 object; tradedelivery and
                            // tradesettlement then go to the private analysers with index 0.
                            l_boolean = xl_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.p_f_analysieren(l_xml_node, 0);
                            if (l_boolean == true)
                            {
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_boolean, l_node_list_2, l_xml_node);
                            }
                        }

                        l_xml_node = null;
                        l_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_node_list_2, "tradedelivery", false);
                        if (l_xml_node != null)
                        {

                            l_boolean = false;
                            l_boolean = pr_f_analyse_trade_delivery(xl_BG_25_INVOICE_LINE, l_xml_node, 0);
                            if (l_boolean == true)
                            {
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_boolean, l_node_list_2, l_xml_node);
                            }
                        }

                        l_xml_node = null;
                        l_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_node_list_2, "tradesettlement", false);
                        if (l_xml_node != null)
                        {
                            l_boolean = false;
                            l_boolean = pr_f_analyse_trade_settlement(xl_BG_25_INVOICE_LINE, l_xml_node, 0);
                            if (l_boolean == true)
                            {
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_boolean, l_node_list_2, l_xml_node);
                            }
                        }


                        // Collected instead of removed here: removing from l_liste_xml_nodes
                        // inside this foreach would change the collection being enumerated, which
                        // List<T> rejects with an InvalidOperationException.
                        l_liste_xml_nodes_entkoppelt.Add(xml_node);

                    }
                }

                l_node_list_1_count = 0; l_node_list_1_count = l_liste_xml_nodes_entkoppelt.Count;
                if (l_node_list_1_count > 0)
                {
                    // Removed from the match list and from the caller's list, so the caller's
                    // leftover report does not show handled line items; nodes skipped above for
                    // having no children stay in both.
                    foreach (XmlNode xml_node in l_liste_xml_nodes_entkoppelt)
                    {
                        l_liste_xml_nodes.Remove(xml_node);
                        l_liste_xml_nodes_org.Remove(xml_node);
                    }
                }

                l_boolean_return = true;
            }
            ret_g = 0;
            // Receives the match list after the removals, so only childless line items are left in
            // it.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_liste_xml_nodes);







            xl_BG_25_INVOICE_LINE = null;
            xl_BG_31_INVOICE_LINE_ITEM_INFORMATION = null;
            l_node_list_2 = null;
            l_liste_xml_nodes_entkoppelt = null;
            l_string_array = null;
            l_xml_node = null;


            return l_boolean_return;
        }
        /// <summary>
        /// Reads a line's quantity and unit code from its delivery node, trying invoicedquantity,
        /// then quantity, then billedquantity; the first name that yields a node wins and the
        /// others are not looked at. l_index is used only in the logging calls. A null node halts
        /// with error 1; an empty child list is not checked and simply finds nothing.
        /// </summary>
        bool pr_f_analyse_trade_delivery(cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE, XmlNode l_xml_node, int l_index)
        {

            p_v_default();

            List<XmlNode> xl_liste_xml_nodes = null;

            XmlNode l_node = null;

            bool l_xml_node_boolean = false;

            Int32 l_fehler_nr = 0;

            byte retpos1 = 0;
            byte retpos2 = 0;
            byte retpos3 = 0;

            l_xml_node_boolean = false;

            retpos1 = 1;
            retpos2 = 1;
            for (; retpos2 == retpos1; retpos2++)
            {
                l_fehler_nr++;

                if (l_xml_node == null)
                {
                    p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_fehler_nr}");
                }
                if (p_eigenschaften.p_stop == true)
                {
                    break;
                }

            }
            retpos2 = 0;
            if (p_eigenschaften.p_stop == true)
            {
                retpos1 = 0;
            }
            retpos3 = 1;
            for (; retpos3 == retpos1; retpos3++)
            {
                xl_liste_xml_nodes = null;
                xl_liste_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                l_node = null;
                l_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref xl_liste_xml_nodes, "invoicedquantity", false);
                if (l_node != null)
                {
                    if (String.IsNullOrEmpty(l_BG_25_INVOICE_LINE.quantity))
                    {
                        l_BG_25_INVOICE_LINE.quantity = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref xl_liste_xml_nodes, "invoicedquantity", false);

                        cls_code_spez.p_v_listen_eintrag_v2(129, l_index, "quantity", l_BG_25_INVOICE_LINE.quantity, "invoicedquantity", true);
                    }

                    if (String.IsNullOrEmpty(l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code))
                    {
                        // The unit code is taken from the same node that matched, via
                        // p_f_quantity_unit_code_auslesen, so quantity and unit come from one
                        // element.
                        l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code = cls_xml_code.p_f_quantity_unit_code_auslesen(l_node);

                        cls_code_spez.p_v_listen_eintrag_v2(130, l_index, "quantity_unit_of_measure_code", l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code, "unitcode", true);
                    }


                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_BG_25_INVOICE_LINE.quantity, xl_liste_xml_nodes, l_node);
                }
                else
                {
                    l_node = null;
                    l_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref xl_liste_xml_nodes, "quantity", false);
                    if (l_node != null)
                    {
                        // In this branch quantity and unit are assigned without the emptiness
                        // guards of the other two branches, so they replace earlier values on the
                        // line.
                        l_BG_25_INVOICE_LINE.quantity = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref xl_liste_xml_nodes, "quantity", false);

                        cls_code_spez.p_v_listen_eintrag_v2(129, l_index, "quantity", l_BG_25_INVOICE_LINE.quantity, "quantity", false);

                        l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code = cls_xml_code.p_f_quantity_unit_code_auslesen(l_node);

                        cls_code_spez.p_v_listen_eintrag_v2(130, l_index, "quantity_unit_of_measure_code", l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code, "unitcode", false);

                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_BG_25_INVOICE_LINE.quantity, xl_liste_xml_nodes, l_node);
                    }
                    else
                    {
                        l_node = null;
                        l_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref xl_liste_xml_nodes, "billedquantity", false);
                        if (l_node != null)
                        {
                            if (String.IsNullOrEmpty(l_BG_25_INVOICE_LINE.quantity))
                            {
                                l_BG_25_INVOICE_LINE.quantity = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref xl_liste_xml_nodes, "billedquantity", false);

                                cls_code_spez.p_v_listen_eintrag_v2(129, l_index, "quantity", l_BG_25_INVOICE_LINE.quantity, "billedquantity", true);
                            }
                            if (String.IsNullOrEmpty(l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code))
                            {
                                l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code = cls_xml_code.p_f_quantity_unit_code_auslesen(l_node);

                                cls_code_spez.p_v_listen_eintrag_v2(130, l_index, "quantity_unit_of_measure_code", l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code, "unitcode", true);
                            }

                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_BG_25_INVOICE_LINE.quantity, xl_liste_xml_nodes, l_node);
                        }
                    }
                }

                l_xml_node_boolean = true;
            }
            retpos3 = 0;

            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(xl_liste_xml_nodes);

            xl_liste_xml_nodes = null;
            l_node = null;

            return l_xml_node_boolean;
        }
        /// <summary>
        /// Reads a line's settlement data: net amount, VAT information, line allowances and
        /// charges, and the line period. A null node halts with error 1; the result is true
        /// whenever the work loop completes, whatever the sub-analysers return.
        /// </summary>
        bool pr_f_analyse_trade_settlement(cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE,
                                                    XmlNode l_xml_node,
                                                    int l_index)
        {

            p_v_default();

            cls_BG_27_INVOICE_LINE_ALLOWANCE xl_BG_27_INVOICE_LINE_ALLOWANCE = null;
            cls_BG_28_INVOICE_LINE_CHARGE xl_BG_28_INVOICE_LINE_CHARGE = null;

            List<XmlNode> xl_liste_xml_nodes = null;

            List<XmlNode> xl_liste_xml_nodes_2 = null;

            XmlNode l_xml_node_1 = null;
            XmlNode l_xml_node_2 = null;

            int l_liste_xml_nodes_count = 0;

            bool l_bool = false;
            bool xret = false;

            int l_allowance = 0;
            int l_charge = 0;

            Int32 l_fehler_nr = 0;

            byte ret_f = 0;
            byte repeat_f = 0;
            byte ret_g = 0;

            xret = false;

            ret_f = 1;
            repeat_f = 1;

            for (; repeat_f == ret_f; repeat_f++)
            {
                l_fehler_nr++;

                if (l_xml_node == null)
                {
                    p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_fehler_nr}");

                }
                if (p_eigenschaften.p_stop == true)
                {
                    break;
                }

            }
            repeat_f = 0;
            if (p_eigenschaften.p_stop == true)
            {
                ret_f = 0;
            }
            ret_g = 1;
            for (; ret_g == ret_f; ret_g++)
            {
                xl_liste_xml_nodes = null;
                xl_liste_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                // Net amount comes from lineextensionamount first; linemonetarysummation is read
                // only if that leaves the amount empty.
                if (String.IsNullOrEmpty(l_BG_25_INVOICE_LINE.line_net_amount))
                {
                    l_BG_25_INVOICE_LINE.line_net_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref xl_liste_xml_nodes, "lineextensionamount", true);

                    cls_code_spez.p_v_listen_eintrag_v2(131, l_index, "line_net_amount", l_BG_25_INVOICE_LINE.line_net_amount, "lineextensionamount", true);
                }

                if (String.IsNullOrEmpty(l_BG_25_INVOICE_LINE.line_net_amount))
                {
                    l_BG_25_INVOICE_LINE.line_net_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref xl_liste_xml_nodes, "linemonetarysummation", true);

                    cls_code_spez.p_v_listen_eintrag_v2(131, l_index, "line_net_amount", l_BG_25_INVOICE_LINE.line_net_amount, "linemonetarysummation", false);
                }



                l_xml_node_1 = null;
                l_xml_node_1 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref xl_liste_xml_nodes, "tradetax", false);
                if (l_xml_node_1 != null)
                {
                    l_bool = false;
                    // Only the first tradetax match is analysed, into the line's own BG_30 VAT
                    // information object.
                    l_bool = l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.p_f_analysieren(l_xml_node_1, l_index);
                    if (l_bool == true)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_bool, xl_liste_xml_nodes, l_xml_node_1);
                    }
                }

                xl_liste_xml_nodes_2 = null;
                xl_liste_xml_nodes_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(xl_liste_xml_nodes, "allowancecharge", "");

                l_liste_xml_nodes_count = 0; l_liste_xml_nodes_count = xl_liste_xml_nodes_2.Count;
                if (l_liste_xml_nodes_count > 0)
                {
                    l_allowance = 0;
                    l_charge = 0;

                    foreach (XmlNode xml_node in xl_liste_xml_nodes_2)
                    {
                        l_xml_node_2 = null;
                        // Same indicator rule as at document level: exact "false" gives a BG_27
                        // line allowance, exact "true" a BG_28 line charge, any other text
                        // neither. l_allowance and l_charge count nodes of each kind whether or
                        // not their analysis succeeds.
                        l_xml_node_2 = cls_xml_analyse.p_f_xml_node_aus_node_contains_rekursiv(xml_node, "indicator");
                        if (l_xml_node_2 != null)
                        {
                            if (l_xml_node_2.InnerText == "false")
                            {
                                l_allowance++;

                                xl_BG_27_INVOICE_LINE_ALLOWANCE = null;
                                xl_BG_27_INVOICE_LINE_ALLOWANCE = new cls_BG_27_INVOICE_LINE_ALLOWANCE(p_rechnung_02, l_BG_25_INVOICE_LINE, 27);

                                l_bool = false;
                                l_bool = xl_BG_27_INVOICE_LINE_ALLOWANCE.p_f_analysieren(xml_node, 0, 0);
                                if (l_bool == true)
                                {
                                    l_BG_25_INVOICE_LINE.p_liste_BG_27_INVOICE_LINE_ALLOWANCE.Add(xl_BG_27_INVOICE_LINE_ALLOWANCE);
                                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_bool, xl_liste_xml_nodes, xml_node);
                                }
                            }
                            else if (l_xml_node_2.InnerText == "true")
                            {
                                l_charge++;

                                xl_BG_28_INVOICE_LINE_CHARGE = null;
                                xl_BG_28_INVOICE_LINE_CHARGE = new cls_BG_28_INVOICE_LINE_CHARGE(p_rechnung_02, l_BG_25_INVOICE_LINE, 28);

                                l_bool = false;

                                l_bool = xl_BG_28_INVOICE_LINE_CHARGE.p_f_analysieren(xml_node, 0, 0);
                                if (l_bool == true)
                                {
                                    l_BG_25_INVOICE_LINE.p_liste_BG_28_INVOICE_LINE_CHARGE.Add(xl_BG_28_INVOICE_LINE_CHARGE);
                                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_bool, xl_liste_xml_nodes, xml_node);
                                }
                            }
                        }
                    }
                }

                xl_liste_xml_nodes_2 = null;
                xl_liste_xml_nodes_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(xl_liste_xml_nodes, "billingspecifiedperiod", "");

                l_liste_xml_nodes_count = 0; l_liste_xml_nodes_count = xl_liste_xml_nodes_2.Count;
                if (l_liste_xml_nodes_count > 0)
                {
                    foreach (XmlNode xml_node in xl_liste_xml_nodes_2)
                    {
                        l_bool = false;
                        // Every billingspecifiedperiod match is analysed into the same BG_26
                        // object of the line, so with several matches each later one runs against
                        // that one object.
                        l_bool = l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.p_f_analysieren(xml_node, 0, 0);
                        if (l_bool == true) {
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_bool, xl_liste_xml_nodes, xml_node);
                        }
                    }
                }

                xl_liste_xml_nodes_2 = null;
                xl_liste_xml_nodes_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(xl_liste_xml_nodes, "specifiedtradeallowancecharge", "");
                l_liste_xml_nodes_count = 0; l_liste_xml_nodes_count = xl_liste_xml_nodes_2.Count;

                if (l_liste_xml_nodes_count > 0)
                {
                    foreach (XmlNode xml_node in xl_liste_xml_nodes_2)
                    {
                        l_bool = false;

                        if (l_bool == true)
                        {
                        }
                    }
                }

                xl_liste_xml_nodes_2 = null;
                xl_liste_xml_nodes_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(xl_liste_xml_nodes, "additionalreferenceddocument", "");

                l_liste_xml_nodes_count = 0; l_liste_xml_nodes_count = xl_liste_xml_nodes_2.Count;
                if (l_liste_xml_nodes_count > 0)
                {
                    foreach (XmlNode xml_node in xl_liste_xml_nodes_2)
                    {
                        l_bool = false;
                    }
                }

                xl_liste_xml_nodes_2 = null;
                xl_liste_xml_nodes_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(xl_liste_xml_nodes, "receivablespecifiedtradeaccountingaccount", "");

                l_liste_xml_nodes_count = 0; l_liste_xml_nodes_count = xl_liste_xml_nodes_2.Count;
                if (l_liste_xml_nodes_count > 0)
                {
                    foreach (XmlNode xml_node in xl_liste_xml_nodes_2)
                    {
                        l_bool = false;
                    }
                }

                xret = true;
            }
            ret_g = 0;

            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(xl_liste_xml_nodes);

            xl_BG_27_INVOICE_LINE_ALLOWANCE = null;
            xl_BG_28_INVOICE_LINE_CHARGE = null;
            xl_liste_xml_nodes = null;
            xl_liste_xml_nodes_2 = null;
            l_xml_node_1 = null;
            l_xml_node_2 = null;

            return xret;
        }

        /// <summary>
        /// Builds one cls_BG_ZAHLUNGSBEDINGUNG from a paymentterms node and appends it to the
        /// invoice's list whatever was found. A null node halts with error 1; there is no early
        /// return for an empty child list.
        /// </summary>
        bool pr_f_analyse_payment_terms(XmlNode l_xml_node)
        {

            p_v_default();

            cls_BG_ZAHLUNGSBEDINGUNG xl_BG_ZAHLUNGSBEDINGUNG = null;

            List<XmlNode> l_liste_xml_nodes = null;

            XmlNode xml_node_date = null;

            string xl_wert = null;

            Int32 l_fehler_nr = 0;

            bool l_bool = false;

            byte ret_f = 0;
            byte repeat_f = 0;
            byte ret_g = 0;

            l_bool = false;

            ret_f = 1;
            repeat_f = 1;
            for (; repeat_f == ret_f; repeat_f++)
            {
                l_fehler_nr++;

                if (l_xml_node == null)
                {
                    p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_fehler_nr}");
                }
                if (p_eigenschaften.p_stop == true)
                {
                    break;
                }

            }
            repeat_f = 0;
            if (p_eigenschaften.p_stop == true)
            {
                ret_f = 0;
            }
            ret_g = 1;
            for (; ret_g == ret_f; ret_g++)
            {
                l_liste_xml_nodes = null;
                l_liste_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                xl_BG_ZAHLUNGSBEDINGUNG = null;
                xl_BG_ZAHLUNGSBEDINGUNG = new cls_BG_ZAHLUNGSBEDINGUNG(p_rechnung_02);

                // description feeds two fields: the zgf_ text, and payment_terms as a copy of it
                // while payment_terms is still empty.
                if (String.IsNullOrEmpty(xl_BG_ZAHLUNGSBEDINGUNG.zgf_payment_terms_description))
                {
                    xl_BG_ZAHLUNGSBEDINGUNG.zgf_payment_terms_description = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "description", true);
                    cls_code_spez.p_v_listen_eintrag_v2(999, 1, "zgf_payment_terms_description", xl_BG_ZAHLUNGSBEDINGUNG.zgf_payment_terms_description, "description", false);
                }

                if (String.IsNullOrEmpty(xl_BG_ZAHLUNGSBEDINGUNG.payment_terms))
                {
                    xl_BG_ZAHLUNGSBEDINGUNG.payment_terms = xl_BG_ZAHLUNGSBEDINGUNG.zgf_payment_terms_description;

                    cls_code_spez.p_v_listen_eintrag_v2(20, 1, "payment_terms", xl_BG_ZAHLUNGSBEDINGUNG.payment_terms, "description", false);
                }

                if (String.IsNullOrEmpty(xl_BG_ZAHLUNGSBEDINGUNG.zgf_payment_terms_applicable_trade_payment_discount_terms))
                {
                    xl_BG_ZAHLUNGSBEDINGUNG.zgf_payment_terms_applicable_trade_payment_discount_terms = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "discount", true);
                    cls_code_spez.p_v_listen_eintrag_v2(999, 1, "zgf_payment_terms_applicable_trade_payment_discount_terms", xl_BG_ZAHLUNGSBEDINGUNG.zgf_payment_terms_applicable_trade_payment_discount_terms, "discount", false);
                }

                if (String.IsNullOrEmpty(xl_BG_ZAHLUNGSBEDINGUNG.payment_due_date))
                {
                    xml_node_date = null;
                    // The due date is located as a node and converted by
                    // cls_texte.p_f_xml_node_datum_umwandeln; the node goes to the removal helper
                    // keyed on the stored date string.
                    xml_node_date = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "duedate", false);

                    if (xml_node_date != null)
                    {
                        xl_wert = cls_texte.p_f_xml_node_datum_umwandeln(xml_node_date);

                        if (String.IsNullOrEmpty(xl_BG_ZAHLUNGSBEDINGUNG.payment_due_date))
                        {
                            xl_BG_ZAHLUNGSBEDINGUNG.payment_due_date = xl_wert;

                            cls_code_spez.p_v_listen_eintrag_v2(999, 1, "payment_due_date", xl_BG_ZAHLUNGSBEDINGUNG.payment_due_date, "duedate", false);

                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(xl_BG_ZAHLUNGSBEDINGUNG.payment_due_date, l_liste_xml_nodes, xml_node_date);
                        }
                    }
                }

                // This second description lookup runs only if payment_terms is still empty after
                // the copy above, that is when the first description read produced nothing.
                if (String.IsNullOrEmpty(xl_BG_ZAHLUNGSBEDINGUNG.payment_terms))
                {
                    xml_node_date = null;
                    xml_node_date = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "description", false);

                    if (xml_node_date != null)
                    {
                        xl_wert = cls_texte.p_f_xml_node_datum_umwandeln(xml_node_date);

                        if (String.IsNullOrEmpty(xl_BG_ZAHLUNGSBEDINGUNG.payment_terms))
                        {
                            xl_BG_ZAHLUNGSBEDINGUNG.payment_terms = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "description", true);

                            cls_code_spez.p_v_listen_eintrag_v2(999, 1, "payment_terms", xl_BG_ZAHLUNGSBEDINGUNG.payment_terms, "description", true);

                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(xl_BG_ZAHLUNGSBEDINGUNG.payment_terms, l_liste_xml_nodes, xml_node_date);
                        }

                    }

                }

                // Added in every run that reaches this point, so a terms object with all fields
                // empty is appended too.
                p_BG_00_INVOICE.p_liste_BG_ZAHLUNGSBEDINGUNGEN.Add(xl_BG_ZAHLUNGSBEDINGUNG);


                l_bool = true;
            }
            ret_g = 0;
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_liste_xml_nodes);
            xl_BG_ZAHLUNGSBEDINGUNG = null;
            l_liste_xml_nodes = null;
            xml_node_date = null;

            return l_bool;
        }
    }
}
