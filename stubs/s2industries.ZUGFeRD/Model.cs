// Small stand-in replacement for the ZUGFeRD library, written for this project from its callers.
// The parts of an invoice that InvoiceDescriptor holds, plus the exception and the XML helper.
using System;
using System.Xml;
using System.Xml.XPath;

namespace s2industries.ZUGFeRD
{
    /// <summary>Thrown for input the library cannot handle, e.g. a file that is not a CII invoice.</summary>
    public class UnsupportedException : Exception
    {
        public UnsupportedException(string message) : base(message) { }
    }

    public static class XmlUtils
    {
        /// <summary>Inner text of the first node the XPath selects, or defaultValue if there is none.</summary>
        public static string NodeAsString(XmlNode node, string xpath, XmlNamespaceManager nsmgr = null, string defaultValue = "")
        {
            try
            {
                XmlNode found = node?.SelectSingleNode(xpath, nsmgr);
                return found == null ? defaultValue : found.InnerText;
            }
            catch (XPathException)
            {
                return defaultValue;
            }
        }
    }

    public class GlobalID
    {
        public GlobalIDSchemeIdentifiers SchemeID { get; set; }
        public string ID { get; set; }

        public GlobalID() { }

        public GlobalID(GlobalIDSchemeIdentifiers schemeID, string id)
        {
            SchemeID = schemeID;
            ID = id;
        }
    }

    public class LegalOrganization
    {
        public GlobalID ID { get; set; }
        public string TradingBusinessName { get; set; }
    }

    /// <summary>
    /// A trade party. The postal address has up to three lines: with a ContactName, line one is the
    /// ContactName and line two the Street; without one, line one is the Street.
    /// </summary>
    public class Party
    {
        public GlobalID ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public LegalOrganization SpecifiedLegalOrganization { get; set; }
        public string ContactName { get; set; }
        public string Street { get; set; }
        public string AddressLine3 { get; set; }
        public string Postcode { get; set; }
        public string City { get; set; }
        public CountryCodes Country { get; set; }
        public string CountrySubdivisionName { get; set; }
    }

    public class Contact
    {
        public string Name { get; set; }
        public string PhoneNo { get; set; }
        public string EmailAddress { get; set; }
    }

    public class TaxRegistration
    {
        public string No { get; set; }
        public TaxRegistrationSchemeID SchemeID { get; set; }
    }

    public class ElectronicAddress
    {
        public string Address { get; set; }

        /// <summary>Unknown is written as "EM" for an address with '@' and left out otherwise.</summary>
        public ElectronicAddressSchemeIdentifiers ElectronicAddressSchemeID { get; set; }
    }

    public class BankAccount
    {
        /// <summary>Proprietary account id (for accounts without IBAN).</summary>
        public string ID { get; set; }
        public string IBAN { get; set; }
        public string BIC { get; set; }
        public string Name { get; set; }

        /// <summary>Read from CII; not written, as the EN 16931 profiles carry no bank name.</summary>
        public string BankName { get; set; }
    }

    public class PaymentMeans
    {
        public PaymentMeansTypeCodes TypeCode { get; set; }

        /// <summary>For SEPA direct debit: the creditor id and the mandate reference.</summary>
        public string SEPACreditorIdentifier { get; set; }
        public string SEPAMandateReference { get; set; }
    }

    public class PaymentTerms
    {
        public string Description { get; set; }
        public DateTime? DueDate { get; set; }
    }

    public class Note
    {
        public string Content { get; set; }
        public SubjectCodes SubjectCode { get; set; }
        public ContentCodes ContentCode { get; set; }
    }

    /// <summary>One entry of the VAT breakdown.</summary>
    public class Tax
    {
        public decimal BasisAmount { get; set; }
        public decimal Percent { get; set; }
        public decimal TaxAmount { get; set; }
        public TaxTypes TypeCode { get; set; }
        public TaxCategoryCodes? CategoryCode { get; set; }
        public decimal? AllowanceChargeBasisAmount { get; set; }
        public TaxExemptionReasonCodes? ExemptionReasonCode { get; set; }
        public string ExemptionReason { get; set; }
    }

    /// <summary>A document level allowance (ChargeIndicator false) or charge (true).</summary>
    public class TradeAllowanceCharge
    {
        public bool ChargeIndicator { get; set; }
        public decimal BasisAmount { get; set; }
        public decimal ActualAmount { get; set; }
        public string Reason { get; set; }
        public string ReasonCode { get; set; }
        public TaxTypes TaxTypeCode { get; set; }
        public TaxCategoryCodes TaxCategoryCode { get; set; }
        public decimal TaxPercent { get; set; }
    }

    public class TradeLineItem
    {
        public string LineID { get; set; }
        public string Name { get; set; }
        public decimal BilledQuantity { get; set; }
        public QuantityCodes UnitCode { get; set; }
        public decimal NetUnitPrice { get; set; }
        public decimal LineTotalAmount { get; set; }
        public TaxCategoryCodes TaxCategoryCode { get; set; }
        public decimal TaxPercent { get; set; }
    }

    /// <summary>The references that carry just an id.</summary>
    public abstract class ReferencedDocument
    {
        public string ID { get; set; }
    }

    public class ContractReferencedDocument : ReferencedDocument { }

    public class SellerOrderReferencedDocument : ReferencedDocument { }

    public class DeliveryNoteReferencedDocument : ReferencedDocument { }

    /// <summary>A preceding invoice.</summary>
    public class InvoiceReferencedDocument : ReferencedDocument
    {
        public DateTime? IssueDateTime { get; set; }
    }

    public class AdditionalReferencedDocument : ReferencedDocument
    {
        public AdditionalReferencedDocumentTypeCode TypeCode { get; set; }
        public DateTime? IssueDateTime { get; set; }
        public string Name { get; set; }
        public string ReferenceTypeCode { get; set; }
        public byte[] AttachmentBinaryObject { get; set; }
        public string Filename { get; set; }
        public string URIID { get; set; }
    }

    /// <summary>The project reference (CII also needs a project name; Save writes a fixed one).</summary>
    public class SpecifiedProcuringProject : ReferencedDocument { }
}
