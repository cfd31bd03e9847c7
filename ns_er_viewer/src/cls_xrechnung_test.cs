/*
 * Reads a UBL invoice XML file and copies its header, buyer and seller fields into the
 * cls_BG_00_INVOICE object passed in, using XPath queries under a fixed prefix-to-namespace map.
 * The document is loaded and the namespace manager built first, because every later query needs
 * both. The invoice notes and the seller party are also gathered into a local xrechnung object.
 * The private helpers all take a start node, an XPath expression and the namespace manager. They
 * return a default when the node or match is missing, and they convert the matched text into a
 * bool, int, decimal, date or enum, or into party, address, legal-organisation or bank-account
 * objects.
 */
using System;
using System.Linq;
using System.Xml;
using System.Globalization;
using System.Xml.XPath;
using System.IO;
using s2industries.ZUGFeRD;

namespace ns_er_viewer
{
    /// <summary>
    /// Holds only static members: one entry point that fills the invoice model and the private
    /// XPath helpers it and the party builders call.
    /// </summary>
    internal class cls_xrechnung_test
    {

        /// <summary>
        /// Fills l_BG_00_INVOICE in place from the file at l_xml_datei, so the caller must pass an
        /// invoice whose BG_07_BUYER and BG_04_SELLER members (and their address and contact parts)
        /// are already set, or the assignments throw NullReferenceException. Values missing from
        /// the XML are stored as empty strings.
        /// </summary>
        internal static void p_v_auslesen_test(cls_BG_00_INVOICE l_BG_00_INVOICE
                                , string l_xml_datei)
        {

            // The stream is opened read-only; if the file does not exist or cannot be opened, the
            // constructor throws here, before any try block.
            Stream l_stream = new FileStream(l_xml_datei,
              FileMode.Open, FileAccess.Read);

            XmlDocument xmlDoc = null;

            // XMLDocument-Objekt erstellen
            xmlDoc = new XmlDocument();

            try
            {
                // Any load error is swallowed. The document then has no root, so DocumentElement
                // is null and the namespace-manager construction after the first try block throws
                // NullReferenceException.
                xmlDoc.Load(l_stream);
            }
            catch
            {

            }
            // The file handle is released right after loading; all later queries run on the
            // in-memory document.
            l_stream.Dispose();

            System.Xml.XmlNamespaceManager nsmgr = null;
            // Einlesen der Namespaces, vorbereiten für XPath-abfragen mit Namespace-Prefix

            try
            {
                // Registers each xmlns:prefix declared on the root under the same prefix, and a
                // default xmlns under the empty prefix; exceptions here are swallowed.
                nsmgr = new System.Xml.XmlNamespaceManager(xmlDoc.DocumentElement.OwnerDocument.NameTable);
                foreach (System.Xml.XmlAttribute attr in xmlDoc.DocumentElement.Attributes)
                {
                    if (attr.Prefix == "xmlns") { nsmgr.AddNamespace(attr.LocalName, attr.Value); }
                    else if (attr.Name == "xmlns") { nsmgr.AddNamespace(string.Empty, attr.Value); }
                }
            }
            catch
            {
            }

            // The manager is replaced by one with fixed prefixes. XPath matches by namespace URI,
            // so "cbc:ID" below finds the element whatever prefix the file itself uses for that
            // namespace.
            nsmgr = null;
            // Einlesen der Namespaces, vorbereiten für XPath-abfragen mit Namespace-Prefix
            nsmgr = new System.Xml.XmlNamespaceManager(xmlDoc.DocumentElement.OwnerDocument.NameTable);
            // Paths beginning with /ubl:Invoice match only when the root element is Invoice in
            // this namespace; paths beginning with // depend only on the cac/cbc bindings.
            nsmgr.AddNamespace("ubl", "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2");
            nsmgr.AddNamespace("cac", "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2");
            nsmgr.AddNamespace("cbc", "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2");
            nsmgr.AddNamespace("cec", "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2");
            nsmgr.AddNamespace("xsi", "http://www.w3.org/2001/XMLSchema-instance");
            nsmgr.AddNamespace("qdt", "urn:oasis:names:specification:ubl:schema:xsd:QualifiedDataTypes-2");
            nsmgr.AddNamespace("udt", "urn:oasis:names:specification:ubl:schema:xsd:UnqualifiedDataTypes-2");

            bool l_test;
            string profileID;
            string l_id;
            DateTime? issueDate;

            // The default false is returned when TestIndicator is absent or empty; see NodeAsBool
            // for which texts count as true.
            l_test = NodeAsBool(xmlDoc.DocumentElement, "//cbc:TestIndicator", nsmgr, false);
            profileID = NodeAsString(xmlDoc.DocumentElement, "//cbc:ProfileID", nsmgr, "");
            // With a leading //, SelectSingleNode searches the whole document and returns the
            // first cbc:ID in document order, wherever it is nested.
            l_id = NodeAsString(xmlDoc.DocumentElement, "//cbc:ID", nsmgr, "");
            // A typical UBL date such as CCYY-MM-DD (10 characters, dashes at positions 4 and 7)
            // takes the dashed branch of NodeAsDateTime; a value of any length other than 8, 10 or
            // 19 throws there.
            issueDate = NodeAsDateTime(xmlDoc.DocumentElement, "//cbc:IssueDate", nsmgr);

            string l_buff;
            l_buff = null;
            // Basisdaten für die Rechnung handhaben
            l_buff = NodeAsString(xmlDoc.DocumentElement, "//cbc:ID", nsmgr, "");
            l_buff = NodeAsString(xmlDoc.DocumentElement, "//cbc:IssueDate", nsmgr, "");
            l_buff = NodeAsString(xmlDoc.DocumentElement, "//cbc:InvoiceTypeCode", nsmgr, "");
            l_buff = NodeAsString(xmlDoc.DocumentElement, "//cbc:DocumentCurrencyCode", nsmgr, "");
            l_buff = NodeAsString(xmlDoc.DocumentElement, "//cbc:TaxCurrencyCode", nsmgr, "");
            l_buff = NodeAsString(xmlDoc.DocumentElement, "//cbc:TaxPointDate", nsmgr, "");
            l_buff = NodeAsString(xmlDoc.DocumentElement, "//cac:InvoicePeriod/cbc:DescriptionCode", nsmgr, "");
            l_buff = NodeAsString(xmlDoc.DocumentElement, "//cac:InvoicePeriod/cbc:StartDate", nsmgr, "");
            l_buff = NodeAsString(xmlDoc.DocumentElement, "//cac:InvoicePeriod/cbc:EndDate", nsmgr, "");
            l_buff = NodeAsString(xmlDoc.DocumentElement, "//cbc:DueDate", nsmgr, "");
            l_buff = NodeAsString(xmlDoc.DocumentElement, "//cbc:BuyerReference", nsmgr, "");
            l_buff = NodeAsString(xmlDoc.DocumentElement, "//cac:ProjectReference/cbc:ID", nsmgr, "");
            l_buff = NodeAsString(xmlDoc.DocumentElement, "//cac:ContractDocumentReference/cbc:ID", nsmgr, "");
            l_buff = NodeAsString(xmlDoc.DocumentElement, "//cac:OrderReference/cbc:ID", nsmgr, "");
            l_buff = NodeAsString(xmlDoc.DocumentElement, "//cac:OrderReference/cbc:SalesOrderID", nsmgr, "");
            l_buff = NodeAsString(xmlDoc.DocumentElement, "//cac:ReceiptDocumentReference/cbc:ID", nsmgr, "");
            l_buff = NodeAsString(xmlDoc.DocumentElement, "//cac:DespatchDocumentReference/cbc:ID", nsmgr, "");
            l_buff = NodeAsString(xmlDoc.DocumentElement, "//cac:OriginatorDocumentReference/cbc:ID", nsmgr, "");
            // The predicate keeps only an ID that has a later sibling DocumentTypeCode whose text
            // is '130'; IDs of other AdditionalDocumentReference entries are skipped.
            l_buff = NodeAsString(xmlDoc.DocumentElement, "//cac:AdditionalDocumentReference/cbc:ID[following-sibling::cbc:DocumentTypeCode = '130']", nsmgr, "");
            l_buff = NodeAsString(xmlDoc.DocumentElement, "//cbc:AccountingCost", nsmgr, "");
            l_buff = NodeAsString(xmlDoc.DocumentElement, "//cac:PaymentTerms/cbc:Note", nsmgr, "");

            XmlNode node = null;
            XmlNodeList nodes = null;
            XmlNodeList l_last_nodes = null;
            string l_xpath;

            node = xmlDoc.DocumentElement.SelectSingleNode("//cac:PaymentMeans/cac:PayeeFinancialAccount", nsmgr);

            l_buff = NodeAsString(xmlDoc.DocumentElement, "//cac:PaymentMeans/cac:PayeeFinancialAccount/cbc:ID", nsmgr, "");

            // A path starting at /ubl:Invoice selects only direct children of the root, so an
            // InvoicePeriod nested inside an InvoiceLine is not included here.
            nodes = xmlDoc.SelectNodes("/ubl:Invoice/cac:InvoicePeriod", nsmgr); // XR-674
            nodes = xmlDoc.SelectNodes("/ubl:Invoice/cac:OrderReference", nsmgr); // ZUGFeRD
            nodes = xmlDoc.SelectNodes("/ubl:Invoice/cac:BillingReference", nsmgr); // XR-736
            nodes = xmlDoc.SelectNodes("/ubl:Invoice/cac:AccountingSupplierParty", nsmgr); // ZUGFeRD XR-620
            nodes = xmlDoc.SelectNodes("/ubl:Invoice/cac:AccountingCustomerParty", nsmgr); // ZUGFeRD XR-620
            nodes = xmlDoc.SelectNodes("/ubl:Invoice/cac:PaymentMeans", nsmgr); // <BG-16 Zahlungsanweisung 0..1>
            nodes = xmlDoc.SelectNodes("/ubl:Invoice/cac:PaymentTerms", nsmgr); // ZUGFeRD
            nodes = xmlDoc.SelectNodes("/ubl:Invoice/cac:AllowanceCharge", nsmgr); // ZUGFeRD XR-

            nodes = xmlDoc.SelectNodes("/ubl:Invoice/cac:TaxTotal", nsmgr);

            nodes = xmlDoc.SelectNodes("/ubl:Invoice/cac:LegalMonetaryTotal", nsmgr);    // BG-22 Rechnungsbetrag 0..1
            nodes = xmlDoc.SelectNodes("/ubl:Invoice/cac:InvoiceLine", nsmgr);           // BG-25
            // XPath-Ausdruck entsprechend immer erweitern.
            l_xpath = "/ubl:Invoice/cac:InvoiceLine";
            // Each pass adds one /cac:SubInvoiceLine step and re-queries, stopping at the first
            // depth with no matches. With lines nested two levels, the first pass keeps the
            // InvoiceLine set, the second keeps the SubInvoiceLine set, the third query returns 0,
            // and l_last_nodes holds the deepest non-empty level. With no InvoiceLine at all, the
            // loop never runs and l_last_nodes stays null.
            while (nodes.Count > 0)
            {
                // BG-25
                l_last_nodes = nodes;
                l_xpath = l_xpath + "/cac:SubInvoiceLine";
                nodes = xmlDoc.SelectNodes(l_xpath, nsmgr);
            }

            // Unlike the /ubl:Invoice paths above, // from the root element searches every depth,
            // so these sets also include matching elements nested inside invoice lines or other
            // groups.
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:InvoicePeriod", nsmgr); // XR-674
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:OrderReference", nsmgr); // ZUGFeRD
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:BillingReference", nsmgr); // XR-736
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:AccountingSupplierParty", nsmgr); // ZUGFeRD XR-620
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:AccountingCustomerParty", nsmgr); // ZUGFeRD XR-620
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:PaymentMeans", nsmgr); // ZUGFeRD
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:PaymentTerms", nsmgr); // ZUGFeRD
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:AllowanceCharge", nsmgr); // ZUGFeRD XR-


            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:TaxTotal", nsmgr);

            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:LegalMonetaryTotal", nsmgr);   // BG-22 Rechnungsbetrag 0..1
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:InvoiceLine", nsmgr);          // BG-25

            // Pflicht
            l_BG_00_INVOICE.invoice_number = NodeAsString(xmlDoc.DocumentElement, "//cbc:ID", nsmgr, "");
            // From here the values are written into the model. Each field takes the first match in
            // document order, or an empty string when there is none.
            l_BG_00_INVOICE.invoice_issue_date = NodeAsString(xmlDoc.DocumentElement, "//cbc:IssueDate", nsmgr, "");
            l_BG_00_INVOICE.invoice_type_code = NodeAsString(xmlDoc.DocumentElement, "//cbc:InvoiceTypeCode", nsmgr, "");

            // ! Währungskode als Dreibuchstabencode gem. ISO 4217
            l_BG_00_INVOICE.invoice_currency_code = NodeAsString(xmlDoc.DocumentElement, "//cbc:DocumentCurrencyCode", nsmgr, "");

            // 0..1
            l_BG_00_INVOICE.vat_accounting_currency_code = NodeAsString(xmlDoc.DocumentElement, "//cbc:TaxCurrencyCode", nsmgr, "");

            // 0..1
            l_BG_00_INVOICE.value_added_tax_point_date = NodeAsString(xmlDoc.DocumentElement, "//cbc:TaxPointDate", nsmgr, "");
            // 0..1
            l_BG_00_INVOICE.value_added_tax_point_date_code = NodeAsString(xmlDoc.DocumentElement, "//cac:InvoicePeriod/cbc:DescriptionCode", nsmgr, "");

            // 0..1
            l_BG_00_INVOICE.payment_due_date = NodeAsString(xmlDoc.DocumentElement, "//cbc:DueDate", nsmgr, "");
            // 0..1
            l_BG_00_INVOICE.buyer_reference = NodeAsString(xmlDoc.DocumentElement, "//cbc:BuyerReference", nsmgr, "");
            // 0..1
            l_BG_00_INVOICE.project_reference = NodeAsString(xmlDoc.DocumentElement, "//cac:ProjectReference/cbc:ID", nsmgr, "");
            // 0..1
            l_BG_00_INVOICE.contract_reference = NodeAsString(xmlDoc.DocumentElement, "//cac:ContractDocumentReference/cbc:ID", nsmgr, "");
            // 0..1
            l_BG_00_INVOICE.purchase_order_reference = NodeAsString(xmlDoc.DocumentElement, "//cac:OrderReference/cbc:ID", nsmgr, "");
            // 0..1
            l_BG_00_INVOICE.sales_order_reference = NodeAsString(xmlDoc.DocumentElement, "//cac:OrderReference/cbc:SalesOrderID", nsmgr, "");
            // 0..1
            l_BG_00_INVOICE.receiving_advice_reference = NodeAsString(xmlDoc.DocumentElement, "//cac:ReceiptDocumentReference/cbc:ID", nsmgr, ""); // ! ZUGFeRD , Wareneingangsinformation
            // 0..1
            l_BG_00_INVOICE.despatch_advice_reference = NodeAsString(xmlDoc.DocumentElement, "//cac:DespatchDocumentReference/cbc:ID", nsmgr, ""); // ! ZUGFeRD , Lieferavis
            // URI
            l_BG_00_INVOICE.tender_or_lot_reference = NodeAsString(xmlDoc.DocumentElement, "//cac:OriginatorDocumentReference/cbc:ID", nsmgr, ""); // ! ZUGFeRD , Angebot (URI)
            // URI
            l_BG_00_INVOICE.invoiced_object_identifier = NodeAsString(xmlDoc.DocumentElement, "//cac:AdditionalDocumentReference/cbc:ID[following-sibling::cbc:DocumentTypeCode = '130']", nsmgr, ""); // ! ZUGFeRD , Referenziertes Rechnungsobjekt (URI)
            // 0..1
            l_BG_00_INVOICE.buyer_accounting_reference = NodeAsString(xmlDoc.DocumentElement, "//cbc:AccountingCost", nsmgr, "");
            // BT-20 Zahlungsbedingungen
            l_BG_00_INVOICE.payment_terms = NodeAsString(xmlDoc.DocumentElement, "//cac:PaymentTerms/cbc:Note", nsmgr, "");

            // BG-07 cac:AccountingCustomerParty cac:Party

            l_xpath = "//cac:AccountingCustomerParty";
            nodes = xmlDoc.DocumentElement.SelectNodes(l_xpath, nsmgr);
            l_xpath = "//cac:AccountingCustomerParty/cac:Party";

            l_BG_00_INVOICE.BG_07_BUYER.name = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cac:PartyLegalEntity/cbc:RegistrationName", nsmgr, "");
            l_BG_00_INVOICE.BG_07_BUYER.trading_name = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cac:PartyName/cbc:Name", nsmgr, "");
            // Party identifiers whose schemeID attribute is 'SEPA' are excluded, so the first
            // remaining PartyIdentification/ID is taken.
            l_BG_00_INVOICE.BG_07_BUYER.identifier = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cac:PartyIdentification/cbc:ID[not(@schemeID = 'SEPA')]", nsmgr, "");
            l_BG_00_INVOICE.BG_07_BUYER.legal_registration_identifier = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cac:PartyLegalEntity/cbc:CompanyID", nsmgr, "");
            // The CompanyID is chosen by the TaxScheme that follows it: a scheme ID of 'VAT' goes
            // to vat_identifier. The next line takes a CompanyID whose following TaxScheme ID is
            // anything else, so a CompanyID with no following TaxScheme matches neither.
            l_BG_00_INVOICE.BG_07_BUYER.vat_identifier = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cac:PartyTaxScheme/cbc:CompanyID[following-sibling::cac:TaxScheme/cbc:ID = 'VAT']", nsmgr, "");
            l_BG_00_INVOICE.BG_07_BUYER.tax_registration_identifier = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cac:PartyTaxScheme/cbc:CompanyID[following-sibling::cac:TaxScheme/cbc:ID != 'VAT']", nsmgr, "");
            l_BG_00_INVOICE.BG_07_BUYER.additional_legal_information = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cac:PartyLegalEntity/cbc:CompanyLegalForm", nsmgr, "");
            // EndpointID is read as text only; its schemeID attribute is not kept.
            l_BG_00_INVOICE.BG_07_BUYER.electronic_address = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cbc:EndpointID", nsmgr, "");

            l_xpath = "//cac:AccountingCustomerParty/cac:Party/cac:PostalAddress";
            nodes = xmlDoc.DocumentElement.SelectNodes(l_xpath, nsmgr);

            // l_xpath now points at the postal address and each field appends its child step to
            // it.
            l_BG_00_INVOICE.BG_07_BUYER.BG_05_POSTAL_ADDRESS.address_line_1 = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cbc:StreetName", nsmgr, "");
            l_BG_00_INVOICE.BG_07_BUYER.BG_05_POSTAL_ADDRESS.address_line_2 = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cbc:AdditionalStreetName", nsmgr, "");
            // AddressLine/Line is stored as the third address line, separate from
            // AdditionalStreetName, which is the second.
            l_BG_00_INVOICE.BG_07_BUYER.BG_05_POSTAL_ADDRESS.address_line_3 = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cac:AddressLine/cbc:Line", nsmgr, "");
            l_BG_00_INVOICE.BG_07_BUYER.BG_05_POSTAL_ADDRESS.city = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cbc:CityName", nsmgr, "");
            l_BG_00_INVOICE.BG_07_BUYER.BG_05_POSTAL_ADDRESS.post_code = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cbc:PostalZone", nsmgr, "");
            l_BG_00_INVOICE.BG_07_BUYER.BG_05_POSTAL_ADDRESS.country_subdivision = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cbc:CountrySubentity", nsmgr, "");
            l_BG_00_INVOICE.BG_07_BUYER.BG_05_POSTAL_ADDRESS.country_code = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cac:Country/cbc:IdentificationCode", nsmgr, "");

            l_xpath = "//cac:AccountingCustomerParty/cac:Party/cac:Contact";
            // Kontaktdaten vom Käufer
            nodes = xmlDoc.DocumentElement.SelectNodes(l_xpath, nsmgr);
            // The contact fields are read from the buyer's Contact element; a missing element
            // leaves all three as empty strings.
            l_BG_00_INVOICE.BG_07_BUYER.BG_06_CONTACT.point = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cbc:Name", nsmgr, "");
            l_BG_00_INVOICE.BG_07_BUYER.BG_06_CONTACT.telephone_number = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cbc:Telephone", nsmgr, "");
            l_BG_00_INVOICE.BG_07_BUYER.BG_06_CONTACT.email_address = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cbc:ElectronicMail", nsmgr, "");



            // Mandatory Element
            // Angaben zur den Verkaeufer, zum Absender
            l_xpath = "//cac:AccountingSupplierParty";
            nodes = xmlDoc.DocumentElement.SelectNodes(l_xpath, nsmgr);
            l_xpath = "//cac:AccountingSupplierParty/cac:Party";

            // Mirrors the buyer block, reading the same relative paths under
            // AccountingSupplierParty into BG_04_SELLER.
            l_BG_00_INVOICE.BG_04_SELLER.name = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cac:PartyLegalEntity/cbc:RegistrationName", nsmgr, "");
            l_BG_00_INVOICE.BG_04_SELLER.trading_name = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cac:PartyName/cbc:Name", nsmgr, "");
            l_BG_00_INVOICE.BG_04_SELLER.identifier = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cac:PartyIdentification/cbc:ID[not(@schemeID = 'SEPA')]", nsmgr, "");
            l_BG_00_INVOICE.BG_04_SELLER.legal_registration_identifier = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cac:PartyLegalEntity/cbc:CompanyID", nsmgr, "");
            l_BG_00_INVOICE.BG_04_SELLER.vat_identifier = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cac:PartyTaxScheme/cbc:CompanyID[following-sibling::cac:TaxScheme/cbc:ID = 'VAT']", nsmgr, "");
            l_BG_00_INVOICE.BG_04_SELLER.tax_registration_identifier = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cac:PartyTaxScheme/cbc:CompanyID[following-sibling::cac:TaxScheme/cbc:ID != 'VAT']", nsmgr, "");
            l_BG_00_INVOICE.BG_04_SELLER.additional_legal_information = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cac:PartyLegalEntity/cbc:CompanyLegalForm", nsmgr, "");
            l_BG_00_INVOICE.BG_04_SELLER.electronic_address = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cbc:EndpointID", nsmgr, "");

            l_xpath = "//cac:AccountingSupplierParty/cac:Party/cac:PostalAddress";
            nodes = xmlDoc.DocumentElement.SelectNodes(l_xpath, nsmgr);

            l_BG_00_INVOICE.BG_04_SELLER.BG_05_POSTAL_ADDRESS.address_line_1 = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cbc:StreetName", nsmgr, "");
            l_BG_00_INVOICE.BG_04_SELLER.BG_05_POSTAL_ADDRESS.address_line_2 = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cbc:AdditionalStreetName", nsmgr, "");
            l_BG_00_INVOICE.BG_04_SELLER.BG_05_POSTAL_ADDRESS.address_line_3 = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cac:AddressLine/cbc:Line", nsmgr, "");
            l_BG_00_INVOICE.BG_04_SELLER.BG_05_POSTAL_ADDRESS.city = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cbc:CityName", nsmgr, "");
            l_BG_00_INVOICE.BG_04_SELLER.BG_05_POSTAL_ADDRESS.post_code = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cbc:PostalZone", nsmgr, "");
            l_BG_00_INVOICE.BG_04_SELLER.BG_05_POSTAL_ADDRESS.country_subdivision = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cbc:CountrySubentity", nsmgr, "");
            l_BG_00_INVOICE.BG_04_SELLER.BG_05_POSTAL_ADDRESS.country_code = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cac:Country/cbc:IdentificationCode", nsmgr, "");

            l_xpath = "//cac:AccountingSupplierParty/cac:Party/cac:Contact";
            // Kontaktdaten vom Rechnungssteller
            nodes = xmlDoc.DocumentElement.SelectNodes(l_xpath, nsmgr);
            l_BG_00_INVOICE.BG_04_SELLER.BG_06_CONTACT.point = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cbc:Name", nsmgr, "");
            l_BG_00_INVOICE.BG_04_SELLER.BG_06_CONTACT.telephone_number = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cbc:Telephone", nsmgr, "");
            l_BG_00_INVOICE.BG_04_SELLER.BG_06_CONTACT.email_address = NodeAsString(xmlDoc.DocumentElement, l_xpath + "/cbc:ElectronicMail", nsmgr, "");

            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:AdditionalDocumentReference", nsmgr);
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:AdditionalItemProperty", nsmgr);
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:AllowanceCharge", nsmgr);
            // ChargeIndicator is compared as text, so only elements whose text is exactly 'false'
            // (here) or 'true' (next line) are selected.
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:AllowanceCharge[cbc:ChargeIndicator = 'false']", nsmgr);
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:AllowanceCharge[cbc:ChargeIndicator = 'true']", nsmgr);
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:BillingReference", nsmgr);
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:BillingReference/cac:InvoiceDocumentReference", nsmgr);
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:Delivery", nsmgr);
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:DeliveryLocation/cac:Address", nsmgr);
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:InvoiceLine", nsmgr);
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:InvoicePeriod", nsmgr);
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:Item", nsmgr);
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:Item/cac:ClassifiedTaxCategory", nsmgr);
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:LegalMonetaryTotal", nsmgr);
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:OrderReference", nsmgr);
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:Party/cac:Contact", nsmgr);
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:Party/cac:PostalAddress", nsmgr);
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:PayeeParty", nsmgr);
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:PaymentMeans", nsmgr);
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:PaymentTerms", nsmgr);
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:PostalAddress", nsmgr);
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:Price", nsmgr);
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:TaxRepresentativeParty", nsmgr);
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:TaxTotal", nsmgr);
            nodes = xmlDoc.DocumentElement.SelectNodes("//cac:TaxTotal/cac:TaxSubtotal", nsmgr);

            // Collects the free-text notes and the seller party read below.
            xrechnung l_xrechnung = new xrechnung();

            nodes = xmlDoc.SelectNodes(@"/ubl:Invoice/cbc:Note", nsmgr);
            // Only Note elements that are direct children of the Invoice root are read; notes
            // inside lines are not.
            foreach (XmlNode node1 in nodes)
            {
                // The XPath "." selects the node itself, so this returns the note's own text.
                string nodetext = NodeAsString(node1, ".", nsmgr);
                if (string.IsNullOrWhiteSpace(nodetext))
                    continue;
                // A note may carry a subject code framed by '#'. Splitting "#ABC#Some text" with
                // empty parts removed gives ["ABC", "Some text"].
                string[] lines = nodetext.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);
                string cc = String.Empty;
                // The first part counts as a code only when there are at least two parts and it is
                // exactly three characters long. Then the second part becomes the text and any
                // further parts are dropped. Otherwise the whole original text is kept and the
                // code stays empty.
                if (lines.Length > 1
                    && lines[0].Length == 3)
                {
                    cc = lines[0];
                    nodetext = lines[1];
                }
                // The code string, empty when none was found, is converted by FromString, with
                // SubjectCodes.Unknown passed as its first argument.
                SubjectCodes attributeFromElement1 = SubjectCodesExtensions.FromString(SubjectCodes.Unknown, cc);
                l_xrechnung.p_list_nodes.Add(new node(nodetext, attributeFromElement1));

            }

            // Starts at the document node rather than the root element; with a // path, both
            // search the whole document.
            l_buff = NodeAsString(xmlDoc, "//cbc:BuyerReference", nsmgr, "");

            // Builds a party object from the first AccountingSupplierParty/Party; it is null when
            // the invoice has none.
            l_xrechnung.Seller = pr_f_nodeAsParty(xmlDoc.DocumentElement, "//cac:AccountingSupplierParty/cac:Party", nsmgr);

        }

        /// <summary>
        /// Returns defaultValue when the node or match is missing or its text is empty. After
        /// trimming, "true" in any letter case or "1" gives true, and any other non-empty text
        /// gives false. For example "TRUE " is true, "0" is false, and " " trims to "", which gives
        /// false, not the default.
        /// </summary>
        private static bool NodeAsBool(XmlNode node
                                       , string xpath
                                       , XmlNamespaceManager nsmgr = null
                                       , bool defaultValue = true)
        {
            if ((node == null)) { return defaultValue; }

            string b = NodeAsString(node, xpath, nsmgr, "");

            if (b == "")
            {
                return defaultValue;
            }
            else
            {
                if ((b.Trim().Equals("true", StringComparison.OrdinalIgnoreCase)
                  || (b.Trim() == "1")))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// helper function to retrieve the inner text of a specific node. If the retrieval did not succeed, the default value is given back.
        /// </summary>
        /// <param name="node">the node where to start</param>
        /// <param name="xpath">the string in XPath notation to retrieve the child nodes text. If it is empty, the nodes own text is returned.</param>
        /// <param name="nsmgr">the XMLNamespaceManager. Can be empty of no namespace is used.</param>
        /// <param name="defaultValue">the default value in case of an error or an empty node set</param>
        /// <returns>The inner text of the child node or the default value if an error occured.</returns>
        private static string NodeAsString(XmlNode node, string xpath, XmlNamespaceManager nsmgr = null, string defaultValue = "")
        {
            if (node == null)
                return defaultValue;
            try
            {
                // SelectSingleNode returns the first match in document order, or null, which maps
                // to defaultValue.
                XmlNode child = node.SelectSingleNode(xpath, nsmgr);
                if (child == null)
                    return defaultValue;
                // InnerText concatenates the text of all descendants, so for an element with child
                // elements the result joins their texts.
                return child.InnerText;
            }
            catch (XPathException)
            {
                // A malformed XPath expression raises XPathException, which is turned into
                // defaultValue here.
                return defaultValue;
            }
            catch (Exception oe)
            {
                // Any other exception propagates to the caller.
                throw oe;
            }

        }

        /// <summary>
        /// helper function to retrieve a string as an integer of a specific node. If the retrieval did not succeed, the default value is given back.
        /// </summary>
        /// <param name="node">the node where to start</param>
        /// <param name="xpath">the string in XPath notation to retrieve the child nodes text. If it is empty, the nodes own text is returned.</param>
        /// <param name="nsmgr">the XMLNamespaceManager. Can be empty of no namespace is used.</param>
        /// <param name="defaultValue">the default value in case of an error or an empty node set</param>
        /// <returns>The inner text of the child node parsed as an integer or the default value if an error occured.</returns>
        private static int NodeAsInt(XmlNode node, string xpath, XmlNamespaceManager nsmgr = null, int defaultValue = 0)
        {
            if (node == null) { return defaultValue; }

            // A missing node yields "" from NodeAsString, which fails to parse and so falls back
            // to defaultValue.
            string value = NodeAsString(node, xpath, nsmgr);

            int result;
            // Parsed with the current culture's integer rules: "42" gives 42, while "4.2" or ""
            // give defaultValue.
            if (int.TryParse(value, out result))
                return result;
            return defaultValue;
            }

        /// <summary>
        /// helper function to retrieve a string as an decimal of a specific node. If the retrieval did not succeed, the default value is given back.
        /// </summary>
        /// <param name="node">the node where to start</param>
        /// <param name="xpath">the string in XPath notation to retrieve the child nodes text. If it is empty, the nodes own text is returned.</param>
        /// <param name="nsmgr">the XMLNamespaceManager. Can be empty of no namespace is used.</param>
        /// <param name="defaultValue">the default value in case of an error or an empty node set</param>
        /// <returns>The inner text of the child node parsed as an decimal or the default value if an error occured.</returns>
        private static decimal? NodeAsDecimal(XmlNode node, string xpath, XmlNamespaceManager nsmgr = null, decimal? defaultValue = null)
        {
            if (node == null) { return defaultValue; }

            string value = NodeAsString(node, xpath, nsmgr);

            decimal decimal_result;
            // Invariant culture with NumberStyles.Any means '.' is the decimal point and ',' a
            // thousands separator: "1,234.50" parses as 1234.50 on every machine.
            if (decimal.TryParse(value, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal_result))
                return decimal_result;
            return defaultValue;
        }

        /// <summary>
        /// helper function to retrieve a string as an DateTime of a specific node. If the retrieval did not succeed, the default value is given back.
        /// </summary>
        /// <param name="node">the node where to start</param>
        /// <param name="xpath">the string in XPath notation to retrieve the child nodes text. If it is empty, the nodes own text is returned.</param>
        /// <param name="nsmgr">the XMLNamespaceManager. Can be empty of no namespace is used.</param>
        /// <param name="defaultValue">the default value in case of an error or an empty node set</param>
        /// <returns>The inner text of the child node parsed as an DateTime or the default value if an error occured.</returns>
        /// <remarks>
        /// 
        /// Datetype for UN/EDIFACT format strings
        /// Used in tag <udt:DateTimeString format="616">2015W01</udt:DateTimeString>
        /// Used in tag <udt:DateTimeString format="610">201501</udt:DateTimeString>
        /// Used in tag <udt:DateTimeString format="102">20150103</udt:DateTimeString>
        /// </remarks>
        private static DateTime? NodeAsDateTime(XmlNode node, string xpath, XmlNamespaceManager nsmgr = null, DateTime? defaultValue = null)
        {

            if (node == null) { return defaultValue; }

            string l_format = string.Empty;
            // There is no XPathException handling here, so a malformed expression throws to the
            // caller instead of returning defaultValue.
            XmlNode subnode = node.SelectSingleNode(xpath, nsmgr);
            if (subnode == null)
                return defaultValue;
            // The matched node is cast to XmlElement; if the XPath selects an attribute or text
            // node, the cast throws InvalidCastException.
            if (((XmlElement)subnode).HasAttribute("format"))
            {
                l_format = subnode.Attributes["format"].InnerText;

            }

            string text = subnode.InnerText;

            // Blank text returns null, not defaultValue.
            if (string.IsNullOrWhiteSpace(text))
                return null;


            text = text.Trim();

            // An explicit format attribute (102, 610 or 616) decides the layout. Without one, the
            // layout is inferred from the text length in the final else branch.
            if (l_format == "102")
            {
                // "CCYYMMDD" 
                if (text.Length != 8)
                    throw new Exception("Wrong length of datetime element (format 102)");

                // CCYYMMDD is cut into year [0..4), month [4..6) and day [6..8), then assembled by
                // pr_f_safeParseDateTime.
                return pr_f_safeParseDateTime(text.Substring(0, 4), // Year
                                            text.Substring(4, 2), // Month
                                            text.Substring(6, 2));// Day

            }
            else if (l_format == "610")
            {
                // "CCYYMM " 
                if (text.Length != 6)
                    throw new Exception("Wrong length of datetime element (format 610)");

                // CCYYMM carries no day, so the first day of the month is used.
                return pr_f_safeParseDateTime(text.Substring(0, 4), // Year
                                            text.Substring(4, 2), // Month
                                            "1");

            }
            else if (l_format == "616")
            {
                // "CCYYWW" 
                if (text.Length != 6)
                    throw new Exception("Wrong length of datetime element (format 616)");

                // CCYYWW gives a year and a week number; the date is the Monday of that week,
                // counting from the week that contains January 4.
                String year = text.Substring(0, 4);
                String week = text.Substring(4, 2);

                DateTime jan4 = new DateTime(Int32.Parse(year), 1, 4);
                // Moves forward (week − 1) × 7 days from January 4 of that year.
                DateTime date = jan4.AddDays((Int32.Parse(week) - 1) * 7);
                // DayOfWeek counts Sunday as 0; adding 6 modulo 7 renumbers so that Monday is 0
                // and Sunday is 6. If January 4 is a Sunday and the week is 01, dayOfWeek is (0 +
                // 6) % 7 = 6, so the result steps back six days to the Monday before.
                int dayOfWeek = ((int)date.DayOfWeek + 6) % 7;

                // Unlike the other branches, this one builds the date directly, so an unparseable
                // year or week makes Int32.Parse throw FormatException instead of returning null.
                return date.AddDays(-dayOfWeek);
            }
            else
            {
                // The inferred layouts are 8 characters CCYYMMDD, 10 characters with '-' at
                // positions 4 and 7, and 19 characters CCYY-MM-DDTHH:MM:SS. The 19-character
                // branch reads fixed positions without checking its separators.
                if (text.Length == 8)
                {
                    // "CCYYMMDD" (most often)
                    return pr_f_safeParseDateTime(text.Substring(0, 4), // Year
                                                text.Substring(4, 2), // Month
                                                text.Substring(6, 2));// Day                  
                }
                else if ((text.Length == 10)
                        && (text[4] == '-')
                        && (text[7] == '-'))
                {
                    // "CCYY-MM-DD" (with dashes)
                    return pr_f_safeParseDateTime(text.Substring(0, 4), // Year
                                                text.Substring(5, 2), // Month
                                                text.Substring(8, 2)); // Day
                }
                else if (text.Length == 19)
                {
                    // "CCYY-MM-DDTHH:MM:SS" with Dashes and T
                    return pr_f_safeParseDateTime(
                    text.Substring(0, 4),  // Year
                     text.Substring(5, 2),  // Month
                     text.Substring(8, 2), // Day
                     text.Substring(11, 2), //  hour
                     text.Substring(14, 2), //  Minute
                     text.Substring(17, 2)); // Second

                }
                else
                {
                    // Any other length, for example a 10-character value without dashes, throws
                    // UnsupportedException.
                    throw new UnsupportedException("Invalid length of datetime value");
                }
            }
        }

        private static T NodeAsEnum<T>(XmlNode node, string xpath, XmlNamespaceManager nsmgr = null, T defaultValue = default(T)) where T : System.Enum
        {
            // A missing or unparseable value becomes 0, so if T defines a member with value 0,
            // that member is returned instead of defaultValue.
            int val = NodeAsInt(node, xpath, nsmgr, 0);
            // Only integer values that name a declared member of T are accepted; "7" for an enum
            // without a member equal to 7 gives defaultValue.
            if (Enum.IsDefined(typeof(T), val))
            {
                // Boxing the int and unboxing it as T relies on T's underlying type being int.
                return (T)(object)val;
            }

            return defaultValue;
        }

        /// <summary>
        /// helper function for safely parsing a datetime from its components.
        /// </summary>
        /// <param name="year">The year of the date.</param>
        /// <param name="month">The month of the year of the date.</param>
        /// <param name="day">The day of the month of the date.</param>
        /// <returns>the Datetime structure from the given components or the null object if an error occured.</returns>
        private static DateTime? pr_f_safeParseDateTime(string year, string month, string day, string hour = "0", string minute = "0", string second = "0")
        {
            // Any component that is not an integer returns null. The time parts default to "0", so
            // a date-only call yields midnight.
            int iyear;
            if (!int.TryParse(year, out iyear))
                return null;
            int monthz;
            if (!int.TryParse(month, out monthz))
                return null;
            int dayz;
            if (!int.TryParse(day, out dayz))
                return null;
            int hourz;
            if (!int.TryParse(hour, out hourz))
                return null;
            int minutez;
            if (!int.TryParse(minute, out minutez))
                return null;
            int secondz;
            if (!int.TryParse(second, out secondz))
                return null;


            // Components that parse but are out of range, such as month 13 or day 31 in a 30-day
            // month, make the DateTime constructor throw ArgumentOutOfRangeException rather than
            // returning null.
            return new DateTime(iyear, monthz, dayz, hourz, minutez, secondz);
        }

        private static LegalOrganization pr_f_nodeAsLegalOrganization(XmlNode baseNode, string xpath, XmlNamespaceManager nsmgr = null)
        {
            // Returns null when there is no start node or no match for xpath; the paths below are
            // relative to the matched PartyLegalEntity.
            if (baseNode == null) { return null; }
            XmlNode node = baseNode.SelectSingleNode(xpath, nsmgr);
            if (node == null)
                return null;

            // The GlobalID pairs the CompanyID's schemeID attribute, converted to
            // GlobalIDSchemeIdentifiers, with the CompanyID text. The RegistrationName becomes
            // TradingBusinessName.
            LegalOrganization returnValue = new LegalOrganization()
            {
                ID = new GlobalID(EnumExtensions.StringToEnum<GlobalIDSchemeIdentifiers>(XmlUtils.NodeAsString(node, "cbc:CompanyID/@schemeID", nsmgr, "")),
                                  XmlUtils.NodeAsString(node, "cbc:CompanyID", nsmgr, "")),
                TradingBusinessName = NodeAsString(node, "cbc:RegistrationName", nsmgr)
            };
            return returnValue;
        }

        private static cls_Party_test pr_f_nodeAsParty(XmlNode baseNode, string xpath, XmlNamespaceManager nsmgr = null)
        {
            // Returns null when the start node is missing or xpath matches nothing; the relative
            // paths below start at the matched Party element.
            if (baseNode == null) { return null; }
            XmlNode node = baseNode.SelectSingleNode(xpath, nsmgr);
            if (node == null)
                return null;
            string l_xpath = xpath + "/cac:PostalAddress";

            // xpath begins with //, so the appended path still searches the whole document from
            // any node and finds the first PostalAddress under a matching Party. With no address,
            // an empty cls_Party_test is used instead.
            cls_Party_test returnValue = pr_f_nodeAsAddressParty(node, xpath + "/cac:PostalAddress", nsmgr) ?? new cls_Party_test();

            string l_taxid_schemeID = NodeAsString(node, "cac:PartyIdentification/cbc:ID/@schemeID", nsmgr);
            string l_taxid = NodeAsString(node, "cac:PartyIdentification/cbc:ID", nsmgr);
            // Builds one GlobalID from the first PartyIdentification/ID and its schemeID
            // attribute.
            GlobalID l_taxid_type = new GlobalID(EnumExtensions.StringToEnum<GlobalIDSchemeIdentifiers>(XmlUtils.NodeAsString(node, "cac:PartyIdentification/cbc:ID/@schemeID", nsmgr, "")),
                                                 XmlUtils.NodeAsString(node, "cac:PartyIdentification/cbc:ID", nsmgr, ""));

            // @schemeID == '0088' ist nur gültig für die eindeutige globale Betriebsstellenkennung (Global Location Number (GLN)).


            if (l_taxid_type.SchemeID == GlobalIDSchemeIdentifiers.GLN)
            {
                // A GLN identifier is stored as GlobalID and ID receives an empty GlobalID; any
                // other scheme goes the opposite way. Exactly one of the two carries the value.
                returnValue.ID = new GlobalID();
                returnValue.GlobalID = l_taxid_type;
            }
            else
            {
                returnValue.ID = l_taxid_type;
                returnValue.GlobalID = new GlobalID();
            }

            // The trading name from PartyName is preferred; when it is blank, the legal
            // RegistrationName is used instead.
            returnValue.Name = NodeAsString(node, "cac:PartyName/cbc:Name", nsmgr);
            returnValue.SpecifiedLegalOrganization = pr_f_nodeAsLegalOrganization(node, "cac:PartyLegalEntity", nsmgr);


            if (string.IsNullOrWhiteSpace(returnValue.Name))
            {
                returnValue.Name = NodeAsString(node, "cac:PartyLegalEntity/cbc:RegistrationName", nsmgr);
            }

            // ContactName is normalised to null when blank, while the address fields below are
            // normalised to empty strings.
            if (string.IsNullOrWhiteSpace(returnValue.ContactName))
            {
                returnValue.ContactName = null;
            }
            if (string.IsNullOrWhiteSpace(returnValue.AddressLine3))
            {
                returnValue.AddressLine3 = string.Empty;
            }
            if (string.IsNullOrWhiteSpace(returnValue.CountrySubdivisionName))
            {
                returnValue.CountrySubdivisionName = string.Empty;
            }
            if (string.IsNullOrWhiteSpace(returnValue.City))
            {
                returnValue.City = string.Empty;
            }
            if (string.IsNullOrWhiteSpace(returnValue.Postcode))
            {
                returnValue.Postcode = string.Empty;
            }
            if (string.IsNullOrWhiteSpace(returnValue.Street))
            {
                returnValue.Street = string.Empty;
            }


            return returnValue;
        }

        private static cls_Party_test pr_f_nodeAsAddressParty(XmlNode baseNode, string xpath, XmlNamespaceManager nsmgr = null)
        {
            // Returns null when the start node is missing or xpath matches nothing, which lets
            // pr_f_nodeAsParty substitute an empty party.
            if (baseNode == null) { return null; }
            XmlNode node = baseNode.SelectSingleNode(xpath, nsmgr);

            if (node == null)
            {
                return null;
            }

            // AdditionalStreetName is placed in AddressLine3; AddressLine/Line is merged in
            // afterwards.
            cls_Party_test returnValue = new cls_Party_test()
            {

                Street = NodeAsString(node, "cbc:StreetName", nsmgr),
                AddressLine3 = NodeAsString(node, "cbc:AdditionalStreetName", nsmgr),
                City = NodeAsString(node, "cbc:CityName", nsmgr),
                Postcode = NodeAsString(node, "cbc:PostalZone", nsmgr),
                CountrySubdivisionName = NodeAsString(node, "cbc:CountrySubentity", nsmgr), // z.B. Bundesland, Kantonalcode, oder Ortsteil

                Country = EnumExtensions.StringToEnum<CountryCodes>(XmlUtils.NodeAsString(node, "cac:Country/cbc:IdentificationCode", nsmgr, ""))
            };

            // The first AddressLine/Line fills AddressLine3 only if AdditionalStreetName left it
            // blank. If both are present, the line goes into ContactName, provided that is still
            // blank; otherwise it is dropped.
            string b = NodeAsString(node, "cac:AddressLine/cbc:Line", nsmgr);

            if (!string.IsNullOrWhiteSpace(b))
            {
                if (string.IsNullOrWhiteSpace(returnValue.AddressLine3))
                {
                    returnValue.AddressLine3 = b;
                }
                else if (!string.IsNullOrWhiteSpace(b) && string.IsNullOrWhiteSpace(returnValue.ContactName))
                {
                    returnValue.ContactName = b;
                }
            }

            return returnValue;
        }

        private static BankAccount pr_f_nodeAsBankAccount(XmlNode baseNode, string xpath, XmlNamespaceManager nsmgr = null)
        {
            // Returns null when the start node is missing or nothing matches; the paths below are
            // relative to the matched account element.
            if (baseNode == null) { return null; }
            XmlNode node = baseNode.SelectSingleNode(xpath, nsmgr);
            if (node == null) { return null; }

            // The account's cbc:ID is read as the IBAN. A missing Name or IBAN becomes an empty
            // string, while a missing BIC or BankName becomes null because null is passed as their
            // default. The ID property is always set to an empty string.
            BankAccount returnValue = new BankAccount()
            {
                Name = NodeAsString(node, "cbc:Name", nsmgr),
                IBAN = NodeAsString(node, "cbc:ID", nsmgr),
                BIC = NodeAsString(node, "cac:FinancialInstitutionBranch/cbc:ID", nsmgr, null),
                BankName = NodeAsString(node, "cac:FinancialInstitutionBranch/cbc:Name", nsmgr, null),
                ID = string.Empty
            };
            return returnValue;
        }
    }
}
