// Small stand-in replacement for the ZUGFeRD library, written for this project from its callers.
// Reads an OASIS UBL Invoice or CreditNote (XRechnung UBL syntax) into an InvoiceDescriptor: only the
// members the program reads from a loaded descriptor; the program reads the rest of a UBL file itself.
using System;
using System.Globalization;
using System.Xml;

namespace s2industries.ZUGFeRD
{
    /// <summary>
    /// Read(XmlDocument) builds a reader whose namespace manager binds the cac and cbc prefixes on
    /// the document's own name table, then fills a new descriptor from the root: header fields,
    /// parties and their contacts, payment means, the tax total and the monetary totals. Read does
    /// not test the root itself; IsUbl is the separate check of its name and namespace. Only the
    /// first PaymentMeans gives the type code and payment reference, but each one adds a creditor
    /// and/or debitor account. Text yields null for a missing node, so missing or unparsable dates
    /// and amounts come back null rather than throwing.
    /// </summary>
    internal class UblReader
    {
        internal const string Invoice = "urn:oasis:names:specification:ubl:schema:xsd:Invoice-2";
        internal const string CreditNote = "urn:oasis:names:specification:ubl:schema:xsd:CreditNote-2";
        internal const string Cac = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2";
        internal const string Cbc = "urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2";

        private readonly XmlNamespaceManager ns;

        private UblReader(XmlNameTable names)
        {
            ns = new XmlNamespaceManager(names);
            ns.AddNamespace("cac", Cac);
            ns.AddNamespace("cbc", Cbc);
        }

        internal static bool IsUbl(XmlElement root)
        {
            return (root.LocalName == "Invoice" && root.NamespaceURI == Invoice)
                || (root.LocalName == "CreditNote" && root.NamespaceURI == CreditNote);
        }

        internal static InvoiceDescriptor Read(XmlDocument document)
        {
            return new UblReader(document.NameTable).Read(document.DocumentElement);
        }

        private InvoiceDescriptor Read(XmlElement root)
        {
            var d = new InvoiceDescriptor();
            d.InvoiceNo = Text(root, "cbc:ID");
            d.InvoiceDate = Date(root, "cbc:IssueDate");
            d.OrderNo = Text(root, "cac:OrderReference/cbc:ID");

            XmlNode seller = root.SelectSingleNode("cac:AccountingSupplierParty/cac:Party", ns);
            d.Seller = Party(seller);
            d.SellerContact = Contact(seller);
            XmlNode buyer = root.SelectSingleNode("cac:AccountingCustomerParty/cac:Party", ns);
            d.Buyer = Party(buyer);
            d.BuyerContact = Contact(buyer);
            d.Payee = Party(root.SelectSingleNode("cac:PayeeParty", ns));
            d.ShipTo = Party(root.SelectSingleNode("cac:Delivery/cac:DeliveryParty", ns));
            d.ActualDeliveryDate = Date(root, "cac:Delivery/cbc:ActualDeliveryDate");

            XmlNodeList means = root.SelectNodes("cac:PaymentMeans", ns);
            if (means.Count > 0)
            {
                d.PaymentMeans = new PaymentMeans { TypeCode = Codes.ByNumber<PaymentMeansTypeCodes>(Text(means[0], "cbc:PaymentMeansCode")) };
                d.PaymentReference = Text(means[0], "cbc:PaymentID");
            }
            foreach (XmlNode m in means)
            {
                if (m.SelectSingleNode("cac:PayeeFinancialAccount", ns) != null)
                {
                    d.GetCreditorFinancialAccounts().Add(new BankAccount
                    {
                        IBAN = Text(m, "cac:PayeeFinancialAccount/cbc:ID"),
                        Name = Text(m, "cac:PayeeFinancialAccount/cbc:Name"),
                        BIC = Text(m, "cac:PayeeFinancialAccount/cac:FinancialInstitutionBranch/cbc:ID"),
                    });
                }
                if (m.SelectSingleNode("cac:PaymentMandate/cac:PayerFinancialAccount", ns) != null)
                {
                    d.GetDebitorFinancialAccounts().Add(new BankAccount { IBAN = Text(m, "cac:PaymentMandate/cac:PayerFinancialAccount/cbc:ID") });
                }
            }

            // The tax total in the document currency is the one with the VAT breakdown.
            d.TaxTotalAmount = Decimal(root, "cac:TaxTotal[cac:TaxSubtotal]/cbc:TaxAmount");
            XmlNode sum = root.SelectSingleNode("cac:LegalMonetaryTotal", ns);
            d.LineTotalAmount = Decimal(sum, "cbc:LineExtensionAmount");
            d.ChargeTotalAmount = Decimal(sum, "cbc:ChargeTotalAmount");
            d.AllowanceTotalAmount = Decimal(sum, "cbc:AllowanceTotalAmount");
            d.TaxBasisAmount = Decimal(sum, "cbc:TaxExclusiveAmount");
            d.GrandTotalAmount = Decimal(sum, "cbc:TaxInclusiveAmount");
            d.DuePayableAmount = Decimal(sum, "cbc:PayableAmount");
            return d;
        }

        /// <summary>
        /// The party's name is its registration name, else its party name (payee and delivery party have
        /// only that); beside a registration name the party name is the trading name.
        /// </summary>
        private Party Party(XmlNode node)
        {
            if (node == null) return null;
            string registrationName = Text(node, "cac:PartyLegalEntity/cbc:RegistrationName"), partyName = Text(node, "cac:PartyName/cbc:Name");
            var party = new Party { Name = registrationName ?? partyName };
            string companyId = Text(node, "cac:PartyLegalEntity/cbc:CompanyID"), tradingName = registrationName == null ? null : partyName;
            if (companyId != null || tradingName != null)
            {
                party.SpecifiedLegalOrganization = new LegalOrganization
                {
                    ID = companyId == null ? null : new GlobalID(Codes.ByNumber<GlobalIDSchemeIdentifiers>(Text(node, "cac:PartyLegalEntity/cbc:CompanyID/@schemeID")), companyId),
                    TradingBusinessName = tradingName,
                };
            }
            return party;
        }

        private Contact Contact(XmlNode party)
        {
            XmlNode node = party?.SelectSingleNode("cac:Contact", ns);
            return node == null ? null : new Contact { Name = Text(node, "cbc:Name") };
        }

        /// <summary>The trimmed text at xpath, or null if there is no such node.</summary>
        private string Text(XmlNode node, string xpath) => XmlUtils.NodeAsString(node, xpath, ns, null)?.Trim();

        private decimal? Decimal(XmlNode node, string xpath)
        {
            return decimal.TryParse(Text(node, xpath), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal value) ? value : (decimal?)null;
        }

        /// <summary>A UBL date (yyyy-MM-dd).</summary>
        private DateTime? Date(XmlNode node, string xpath)
        {
            return DateTime.TryParseExact(Text(node, xpath), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date) ? date : (DateTime?)null;
        }
    }
}
