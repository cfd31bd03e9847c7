/*
 * Reads an invoice or credit note held in an XmlDocument into a cls_BG_00_INVOICE object, and
 * hands most of the sections to a cls_rechnung_02 instance. p_f_initialisieren must run first; it
 * stores that instance and creates a fresh invoice object from it. Before calling p_f_analysieren
 * with the file name, the caller sets p_xml_document and p_zugferd_descriptor. That method checks
 * its preconditions, runs a schema check, finds the invoice or creditnote root element and fills
 * the header fields from that root's children. Failures go through cls_stop.p_f_err into the
 * shared flag cls_statics.p_eigenschaften.p_stop, which is tested after each step. The document
 * reference is cleared at the end of every analysis.
 */
using s2industries.ZUGFeRD;
using System.Collections.Generic;
using System.Xml;

namespace ns_er_viewer
{
    /// <summary>
    /// Keeps the state of one analysis between the two entry methods. The properties are meant to
    /// be set in order: helper and invoice object through p_f_initialisieren, then document and
    /// descriptor by the caller, then p_f_analysieren.
    /// </summary>
    internal class cls_xrechnung
    {
        /// <summary>
        /// Helper that fills most invoice sections from the root's child nodes. It is also passed
        /// to the cls_BG_00_INVOICE constructor, so both refer to the same instance.
        /// </summary>
        internal cls_rechnung_02 p_rechnung_02
        {
            get;
            set;
        } = null;

        /// <summary>
        /// Target of the analysis. It is replaced by a new object on every p_f_initialisieren call.
        /// Header fields are only written while they are still null or empty.
        /// </summary>
        internal cls_BG_00_INVOICE p_BG_00_INVOICE
        {
            get;
            set;
        } = null;

        /// <summary>
        /// Document to analyse, assigned by the caller. p_f_analysieren sets it back to null before
        /// returning, on success and on failure alike.
        /// </summary>
        internal System.Xml.XmlDocument p_xml_document
        {
            get;
            set;
        } = null;

        /// <summary>
        /// Descriptor type from the s2industries.ZUGFeRD library. In this class it is only tested
        /// for null as a precondition of p_f_analysieren and is not read otherwise.
        /// </summary>
        internal InvoiceDescriptor p_zugferd_descriptor
        {
            get;
            set;
        } = null;

        /// <summary>
        /// False after initialisation. Set to true as soon as the preconditions pass, before the
        /// schema check, so it stays true even when the analysis fails later.
        /// </summary>
        internal bool p_wurde_analysiert
        {
            get;
            set;
        } = false;

        /// <summary>
        /// Leaves every property at its default (null or false). Nothing is usable until
        /// p_f_initialisieren has run.
        /// </summary>
        internal cls_xrechnung()
        {

        }

        /// <summary>
        /// Binds the helper and creates the invoice object that the analysis will fill. Returns
        /// true whenever the single pass reaches its end, which it always does here.
        /// </summary>
        internal bool p_f_initialisieren(
            cls_rechnung_02 l_rechnung_02)
        {
            cls_startwerte.p_v_default();

            bool returncode = false;

            byte pr01 = 0;
            byte pr02 = 0;

            returncode = false;

            // Single-pass loop: the body runs at most once and serves as a block that break can
            // leave early. Had the body not broken, pr02++ would make pr02 2 and the condition 2
            // == 1 would end the loop.
            for (/* Flash-Schleife */
                pr01 = 1, pr02 = 1;
                pr02 == pr01;
                pr02++)
            {
                p_rechnung_02 = null;
                p_rechnung_02 = l_rechnung_02;
                p_BG_00_INVOICE = null;
                // A new invoice object per call means field values from an earlier analysis do not
                // carry over. The IsNullOrEmpty guards in p_f_analysieren then see whatever this
                // constructor leaves.
                p_BG_00_INVOICE = new cls_BG_00_INVOICE(p_rechnung_02);
                p_wurde_analysiert = false;

                returncode = true;
                break;
            }
            pr02 = 0;

            return returncode;
        }

        /// <summary>
        /// Returns true only if every precondition, the schema check, the root search and all
        /// section calls pass without the stop flag being raised. l_xml_datei is the file name
        /// passed on to the schema check.
        /// </summary>
        internal bool p_f_analysieren(
            string l_xml_datei)
        {
            cls_startwerte.p_v_default();

            List<XmlNode> pr_liste_li_kn = null;
            List<XmlNode> pr_liste_kn = null;
            List<XmlNode> pr_liste_kn_childs = null;
            List<XmlNode> pr_xml_nodes = null;

            int pr01 = 0;

            bool returncode = false;
            bool pr_passt = false;

            int pr_fehler_position = 0;

            byte pr03 = 0;
            byte pr04 = 0;
            byte pr06 = 0;

            returncode = false;

            // First single pass: precondition checks only. If none fails, the loop ends without a
            // break because pr04++ makes pr04 2.
            for (/* Flash-Schleife */
                pr03 = 1, pr04 = 1;
                pr04 == pr03;
                pr04++)
            {

                // The counter is raised before each check, so every failure reports its own
                // number. The numbers are 1 for no document, 2 for no descriptor and 3 for an
                // empty file name. In the second pass they continue with 4 for a failed schema
                // check, 5 for no element at top level, 6 for no invoice or creditnote element,
                // and 7 for a root without children.
                pr_fehler_position++;

                if (p_xml_document == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        string.Format(
                        "{0}",
                        pr_fehler_position));
                }

                // The flag is tested after each check rather than only on that check's failure, so
                // a stop flag that is already set from elsewhere also ends the pass here.
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                pr_fehler_position++;

                // The descriptor is only required to exist; nothing below reads it.
                if (p_zugferd_descriptor == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        string.Format(
                        "{0}",
                        pr_fehler_position));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                pr_fehler_position++;

                if (string.IsNullOrEmpty(l_xml_datei))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        string.Format(
                        "{0}",
                        pr_fehler_position));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            // pr04 is reset so the second loop can start it from 1 again.
            pr04 = 0;

            // Gates the second pass. With pr03 at 0 the condition 1 == 0 fails and the second loop
            // never runs, so the method returns false. With pr03 still 1 the loop runs once.
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                pr03 = 0;
            }

            for (/* Flash-Schleife */
                pr04 = 1;
                pr04 == pr03;
                pr04++)
            {
                // Marked before validation, so a failed schema check still counts as analysed.
                p_wurde_analysiert = true;

                pr_passt = false;

                // Both the loaded document and the file name go to the UBL schema check. A false
                // result stops with position 4.
                pr_passt = cls_xml_pruefung.p_f_xml_schema_pruefung_ubl(
                    p_xml_document,
                    l_xml_datei);

                pr_fehler_position++;

                if (pr_passt == false)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        string.Format(
                        "{0}",
                        pr_fehler_position));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                List<XmlNode> pr_xml_nodes_all = new List<XmlNode>();

                // Which node the recursive collection starts from depends on the child count. With
                // one child it is that child. With two, for example an XML declaration followed by
                // the root, it is the second. With three or more, such as a comment placed before
                // the root, nothing is collected.
                if (p_xml_document.ChildNodes.Count == 1)
                {
                    cls_xml_analyse.p_v_liste_aller_xml_nodes_aus_node_rekursiv(
                        pr_xml_nodes_all,
                        p_xml_document.ChildNodes[0]);
                }
                else if (p_xml_document.ChildNodes.Count == 2)
                {
                    cls_xml_analyse.p_v_liste_aller_xml_nodes_aus_node_rekursiv(
                        pr_xml_nodes_all,
                        p_xml_document.ChildNodes[1]);
                }

                pr_liste_li_kn = null;
                pr_liste_li_kn = new List<XmlNode>();

                pr01 = 0;

                pr01 = p_xml_document.ChildNodes.Count;

                if (pr01 > 0)
                {
                    // Only element nodes are kept, so the XML declaration, comments and whitespace
                    // at document level are dropped. A document holding just a declaration yields
                    // an empty list and stops with position 5.
                    foreach (System.Xml.XmlNode item in
                        p_xml_document.ChildNodes)
                    {
                        if (item.NodeType != System.Xml.XmlNodeType.Element)
                        {
                            continue;
                        }
                        pr_liste_li_kn.Add(item);
                    }
                }

                pr01 = 0;

                pr01 = pr_liste_li_kn.Count;

                pr_fehler_position++;

                if (pr01 == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        string.Format(
                        "{0}",
                        pr_fehler_position));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                pr_liste_kn = null;

                // Looks for the root under the name invoice first. Only if that finds nothing does
                // it try creditnote, so a credit note goes through the same field extraction
                // below.
                pr_liste_kn = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_identisch_v2(
                    pr_liste_li_kn,
                    "invoice",
                    "");

                pr01 = 0;

                pr01 = pr_liste_kn.Count;

                if (pr01 == 0)
                {
                    pr_liste_kn = null;

                    pr_liste_kn = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_identisch_v2(
                        pr_liste_li_kn,
                        "creditnote",
                        "");

                    pr01 = 0;

                    pr01 = pr_liste_kn.Count;
                }

                pr_fehler_position++;

                if (pr01 == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        string.Format(
                        "{0}",
                        pr_fehler_position));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                pr_liste_kn_childs = null;
                pr_liste_kn_childs = new List<XmlNode>();

                // Children are taken only when exactly one root matched. With two or more matches
                // the child list stays empty and position 7 fires. Unlike the top-level filter,
                // all child node types are copied here, not only elements.
                if (pr01 == 1)
                {
                    foreach (System.Xml.XmlNode item in
                        pr_liste_kn[0].ChildNodes)
                    {
                        pr_liste_kn_childs.Add(item);
                    }
                }

                pr01 = 0;

                pr01 = pr_liste_kn_childs.Count;

                pr_fehler_position++;

                if (pr01 == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true,
                        true,
                        false,
                        string.Format(
                        "{0}",
                        pr_fehler_position));
                }

                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                // Each header field is looked up only while it is still empty, so a value that is
                // already present is kept. Where two lookups follow for the same field, the second
                // element name is a fallback tried only when the first found nothing.
                if (string.IsNullOrEmpty(p_BG_00_INVOICE.invoice_number))
                {
                    // The invoice number uses the _identisch_ lookup, while the later header
                    // fields use the _contains_ lookup. The child list is passed by ref, so the
                    // helper may replace the list that every later lookup reads.
                    p_BG_00_INVOICE.invoice_number = cls_xml_analyse.p_f_string_aus_nodes_identisch_01(
                        ref pr_liste_kn_childs,
                        "id",
                        true);

                    // Records the lookup whether or not it found a value. The first argument is
                    // fixed per field and is reused by that field's fallback (6, 15, 16, 17, 19).
                    // The last flag is false on a first lookup and true on a fallback, and also on
                    // the single tax point date code lookup.
                    cls_code_spez.p_v_listen_eintrag_v2(
                        1,
                        1,
                        "invoice_number",
                        p_BG_00_INVOICE.invoice_number,
                        "id",
                        false);
                }

                // The issue date is filled by the helper from the element named issuedate. Its
                // string is converted into invoice_issue_date_cls only after all section calls
                // have run.
                p_rechnung_02.p_v_issuedate(
                    p_BG_00_INVOICE,
                    pr_liste_kn_childs,
                    "issuedate");

                if (string.IsNullOrEmpty(p_BG_00_INVOICE.invoice_type_code))
                {
                    p_BG_00_INVOICE.invoice_type_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(
                        ref pr_liste_kn_childs,
                        "typecode",
                        true);

                    cls_code_spez.p_v_listen_eintrag_v2(
                        3,
                        1,
                        "invoice_type_code",
                        p_BG_00_INVOICE.invoice_type_code,
                        "typecode",
                        false);
                }

                if (string.IsNullOrEmpty(p_BG_00_INVOICE.invoice_currency_code))
                {
                    p_BG_00_INVOICE.invoice_currency_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(
                        ref pr_liste_kn_childs,
                        "documentcurrencycode",
                        true);

                    cls_code_spez.p_v_listen_eintrag_v2(
                        5,
                        1,
                        "invoice_currency_code",
                        p_BG_00_INVOICE.invoice_currency_code,
                        "documentcurrencycode",
                        false);
                }

                if (string.IsNullOrEmpty(p_BG_00_INVOICE.vat_accounting_currency_code))
                {
                    p_BG_00_INVOICE.vat_accounting_currency_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(
                        ref pr_liste_kn_childs,
                        "taxcurrencycode",
                        true);

                    cls_code_spez.p_v_listen_eintrag_v2(
                        6,
                        1,
                        "vat_accounting_currency_code",
                        p_BG_00_INVOICE.vat_accounting_currency_code,
                        "taxcurrencycode",
                        false);
                }

                // Fallback for the same field: tried only when taxcurrencycode gave nothing, and
                // listed under the same number 6 with the flag set to true.
                if (string.IsNullOrEmpty(p_BG_00_INVOICE.vat_accounting_currency_code))
                {
                    p_BG_00_INVOICE.vat_accounting_currency_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(
                        ref pr_liste_kn_childs,
                        "accountingcurrencycode",
                        true);

                    cls_code_spez.p_v_listen_eintrag_v2(
                        6,
                        1,
                        "vat_accounting_currency_code",
                        p_BG_00_INVOICE.vat_accounting_currency_code,
                        "accountingcurrencycode",
                        true);
                }

                // The helper handles the tax point date before the date-code lookup below. The
                // code is read only if the helper left it empty.
                p_rechnung_02.p_v_taxpointdate(
                    p_BG_00_INVOICE,
                    pr_liste_kn_childs);

                if (string.IsNullOrEmpty(p_BG_00_INVOICE.value_added_tax_point_date_code))
                {
                    p_BG_00_INVOICE.value_added_tax_point_date_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(
                        ref pr_liste_kn_childs,
                        "addedtaxpointdate",
                        true);

                    cls_code_spez.p_v_listen_eintrag_v2(
                        8,
                        1,
                        "value_added_tax_point_date_code",
                        p_BG_00_INVOICE.value_added_tax_point_date_code,
                        "addedtaxpointdate",
                        true);
                }

                p_rechnung_02.p_v_duedate(
                    p_BG_00_INVOICE,
                    pr_liste_kn_childs);

                if (string.IsNullOrEmpty(p_BG_00_INVOICE.buyer_reference))
                {
                    p_BG_00_INVOICE.buyer_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_01(
                        ref pr_liste_kn_childs,
                        "buyerreference",
                        true);

                    cls_code_spez.p_v_listen_eintrag_v2(
                        10,
                        1,
                        "buyer_reference",
                        p_BG_00_INVOICE.buyer_reference,
                        "buyerreference",
                        false);
                }

                if (string.IsNullOrEmpty(p_BG_00_INVOICE.project_reference))
                {
                    p_BG_00_INVOICE.project_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_01(
                        ref pr_liste_kn_childs,
                        "projectreference",
                        true);

                    cls_code_spez.p_v_listen_eintrag_v2(
                        11,
                        1,
                        "project_reference",
                        p_BG_00_INVOICE.project_reference,
                        "projectreference",
                        false);
                }

                if (string.IsNullOrEmpty(p_BG_00_INVOICE.contract_reference))
                {
                    p_BG_00_INVOICE.contract_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_01(
                        ref pr_liste_kn_childs,
                        "contract",
                        true);

                    cls_code_spez.p_v_listen_eintrag_v2(
                        12,
                        1,
                        "contract_reference",
                        p_BG_00_INVOICE.contract_reference,
                        "contract",
                        false);
                }

                p_rechnung_02.p_v_orderreference(
                    p_BG_00_INVOICE,
                    pr_liste_kn_childs);

                if (string.IsNullOrEmpty(p_BG_00_INVOICE.receiving_advice_reference))
                {
                    p_BG_00_INVOICE.receiving_advice_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_01(
                        ref pr_liste_kn_childs,
                        "receiptdocumentreference",
                        true);

                    cls_code_spez.p_v_listen_eintrag_v2(
                        15,
                        1,
                        "receiving_advice_reference",
                        p_BG_00_INVOICE.receiving_advice_reference,
                        "receiptdocumentreference",
                        false);
                }

                // Second name for the same field, used only when receiptdocumentreference yielded
                // nothing.
                if (string.IsNullOrEmpty(p_BG_00_INVOICE.receiving_advice_reference))
                {
                    p_BG_00_INVOICE.receiving_advice_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_01(
                        ref pr_liste_kn_childs,
                        "receivingadvicereference",
                        true);

                    cls_code_spez.p_v_listen_eintrag_v2(
                        15,
                        1,
                        "receiving_advice_reference",
                        p_BG_00_INVOICE.receiving_advice_reference,
                        "receivingadvicereference",
                        true);
                }

                if (string.IsNullOrEmpty(p_BG_00_INVOICE.despatch_advice_reference))
                {
                    p_BG_00_INVOICE.despatch_advice_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_01(
                        ref pr_liste_kn_childs,
                        "despatchdocumentreference",
                        true);

                    cls_code_spez.p_v_listen_eintrag_v2(
                        16,
                        1,
                        "despatch_advice_reference",
                        p_BG_00_INVOICE.despatch_advice_reference,
                        "despatchdocumentreference",
                        false);
                }

                // Second name for the same field, used only when despatchdocumentreference yielded
                // nothing.
                if (string.IsNullOrEmpty(p_BG_00_INVOICE.despatch_advice_reference))
                {
                    p_BG_00_INVOICE.despatch_advice_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_01(
                        ref pr_liste_kn_childs,
                        "despatchadvicereference",
                        true);

                    cls_code_spez.p_v_listen_eintrag_v2(
                        16,
                        1,
                        "despatch_advice_reference",
                        p_BG_00_INVOICE.despatch_advice_reference,
                        "despatchadvicereference",
                        true);
                }

                if (string.IsNullOrEmpty(p_BG_00_INVOICE.tender_or_lot_reference))
                {
                    p_BG_00_INVOICE.tender_or_lot_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_01(
                        ref pr_liste_kn_childs,
                        "originatordocumentreference",
                        true);

                    cls_code_spez.p_v_listen_eintrag_v2(
                        17,
                        1,
                        "tender_or_lot_reference",
                        p_BG_00_INVOICE.tender_or_lot_reference,
                        "originatordocumentreference",
                        false);
                }

                // Second name for the same field, used only when originatordocumentreference
                // yielded nothing.
                if (string.IsNullOrEmpty(p_BG_00_INVOICE.tender_or_lot_reference))
                {
                    p_BG_00_INVOICE.tender_or_lot_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_01(
                        ref pr_liste_kn_childs,
                        "lotreference",
                        true);

                    cls_code_spez.p_v_listen_eintrag_v2(
                        17,
                        1,
                        "tender_or_lot_reference",
                        p_BG_00_INVOICE.tender_or_lot_reference,
                        "lotreference",
                        true);
                }

                p_rechnung_02.p_v_additionaldocumentreference(
                    p_BG_00_INVOICE,
                    pr_liste_kn_childs,
                    "additionaldocumentreference");

                if (string.IsNullOrEmpty(p_BG_00_INVOICE.buyer_accounting_reference))
                {
                    p_BG_00_INVOICE.buyer_accounting_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_01(
                        ref pr_liste_kn_childs,
                        "accountingcost",
                        true);

                    cls_code_spez.p_v_listen_eintrag_v2(
                        19,
                        1,
                        "buyer_accounting_reference",
                        p_BG_00_INVOICE.buyer_accounting_reference,
                        "accountingcost",
                        false);
                }

                // Second name for the same field, used only when accountingcost yielded nothing.
                if (string.IsNullOrEmpty(p_BG_00_INVOICE.buyer_accounting_reference))
                {
                    p_BG_00_INVOICE.buyer_accounting_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_01(
                        ref pr_liste_kn_childs,
                        "accountingreference",
                        true);

                    cls_code_spez.p_v_listen_eintrag_v2(
                        19,
                        1,
                        "buyer_accounting_reference",
                        p_BG_00_INVOICE.buyer_accounting_reference,
                        "accountingreference",
                        true);
                }

                // From here the remaining sections are delegated in a fixed order. Each call gets
                // the same invoice object and child list, and some also get the element name to
                // search for. Totals, tax totals and invoice lines come last.
                p_rechnung_02.p_v_paymentterms(
                    p_BG_00_INVOICE,
                    pr_liste_kn_childs);

                p_rechnung_02.p_v_note(
                    p_BG_00_INVOICE,
                    pr_liste_kn_childs,
                    "note");

                p_rechnung_02.p_v_processcontrol(
                    p_BG_00_INVOICE,
                    pr_liste_kn_childs,
                    "processcontrol");

                p_rechnung_02.p_v_billingreference(
                    p_BG_00_INVOICE,
                    pr_liste_kn_childs);

                p_rechnung_02.p_v_supplier(
                    p_BG_00_INVOICE,
                    pr_liste_kn_childs,
                    "supplier");

                p_rechnung_02.p_v_customer(
                    p_BG_00_INVOICE,
                    pr_liste_kn_childs,
                    "customer");

                p_rechnung_02.p_v_payee(
                    p_BG_00_INVOICE,
                    pr_liste_kn_childs);

                p_rechnung_02.p_v_taxrepresentativeparty(
                    p_BG_00_INVOICE,
                    pr_liste_kn_childs);

                p_rechnung_02.p_v_delivery(
                    p_BG_00_INVOICE,
                    pr_liste_kn_childs,
                    "delivery");

                p_rechnung_02.p_v_period(
                    p_BG_00_INVOICE,
                    pr_liste_kn_childs);

                p_rechnung_02.p_v_paymentmeans(
                    p_BG_00_INVOICE,
                    pr_liste_kn_childs,
                    "paymentmeans");

                p_rechnung_02.p_v_allowancecharge(
                    p_BG_00_INVOICE,
                    pr_liste_kn_childs);

                p_rechnung_02.p_v_legalmonetarytotal(
                    p_BG_00_INVOICE,
                    pr_liste_kn_childs,
                    "legalmonetarytotal");

                p_rechnung_02.p_v_taxtotal(
                    p_BG_00_INVOICE,
                    pr_liste_kn_childs);

                p_rechnung_02.p_v_invoiceline(
                    p_BG_00_INVOICE,
                    pr_liste_kn_childs);

                // Built after every section call, so it sees the issue date string in whatever
                // state those calls left it. When no issue date was found, no date object is
                // created.
                if (string.IsNullOrEmpty(p_BG_00_INVOICE.invoice_issue_date) == false)
                {
                    p_BG_00_INVOICE.invoice_issue_date_cls = new cls_typ_date(
                        "invoice_issue_date",
                        p_BG_00_INVOICE.invoice_issue_date,
                        2);
                }

                // A stop raised by any of the section calls above makes the method return false.
                // The values they already wrote stay in p_BG_00_INVOICE.
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

                // The only path that reports success.
                returncode = true;
                break;
            }
            pr04 = 0;

            pr_xml_nodes = null;
            pr_xml_nodes = new List<XmlNode>();

            // Guarded because a run that stopped at position 1 has no document. The same
            // one-or-two child rule decides where collection starts.
            if (p_xml_document != null)
            {
                if (p_xml_document.ChildNodes.Count == 1)
                {
                    cls_xml_analyse.p_v_liste_aller_xml_nodes_aus_node_rekursiv(
                        pr_xml_nodes,
                        p_xml_document.ChildNodes[0]);
                }
                else
                if (p_xml_document.ChildNodes.Count == 2)
                {
                    cls_xml_analyse.p_v_liste_aller_xml_nodes_aus_node_rekursiv(
                        pr_xml_nodes,
                        p_xml_document.ChildNodes[1]);
                }
            }

            pr_liste_li_kn = null;
            pr_liste_kn = null;
            pr_liste_kn_childs = null;
            // The document is released on every exit. Calling p_f_analysieren again without
            // assigning p_xml_document first therefore stops at position 1.
            p_xml_document = null;

            return returncode;
        }
    }
}
