// Small stand-in replacement for the ZUGFeRD library, written for this project from its callers.
// The invoice as an object: built in code and written with Save, or read from a CII or UBL file with Load.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace s2industries.ZUGFeRD
{
    public class InvoiceDescriptor
    {
        // Document
        public string InvoiceNo { get; set; }
        public DateTime? InvoiceDate { get; set; }
        public InvoiceType Type { get; set; }
        public string Name { get; set; }
        public CurrencyCodes Currency { get; set; }
        public List<Note> Notes { get; } = new List<Note>();

        // Agreement
        public string ReferenceOrderNo { get; set; }
        public Party Seller { get; set; }
        public Contact SellerContact { get; set; }
        public ElectronicAddress SellerElectronicAddress { get; set; }
        public Party Buyer { get; set; }
        public Contact BuyerContact { get; set; }
        public ElectronicAddress BuyerElectronicAddress { get; set; }
        public Party SellerTaxRepresentative { get; set; }
        public SellerOrderReferencedDocument SellerOrderReferencedDocument { get; set; }
        public string OrderNo { get; set; }
        public ContractReferencedDocument ContractReferencedDocument { get; set; }
        public List<AdditionalReferencedDocument> AdditionalReferencedDocuments { get; } = new List<AdditionalReferencedDocument>();
        public SpecifiedProcuringProject SpecifiedProcuringProject { get; set; }

        // Delivery
        public Party ShipTo { get; set; }
        public DateTime? ActualDeliveryDate { get; set; }
        public DeliveryNoteReferencedDocument DeliveryNoteReferencedDocument { get; set; }

        // Settlement
        public string PaymentReference { get; set; }
        public Party Payee { get; set; }
        public PaymentMeans PaymentMeans { get; set; }
        public List<Tax> Taxes { get; } = new List<Tax>();
        public List<TradeAllowanceCharge> TradeAllowanceCharges { get; } = new List<TradeAllowanceCharge>();
        public List<PaymentTerms> PaymentTerms { get; } = new List<PaymentTerms>();
        public List<InvoiceReferencedDocument> InvoiceReferencedDocuments { get; } = new List<InvoiceReferencedDocument>();

        /// <summary>The monetary summation. Save works out the ones left null, see CiiWriter.</summary>
        public decimal? LineTotalAmount { get; set; }
        public decimal? ChargeTotalAmount { get; set; }
        public decimal? AllowanceTotalAmount { get; set; }
        public decimal? TaxBasisAmount { get; set; }
        public decimal? TaxTotalAmount { get; set; }
        public decimal? GrandTotalAmount { get; set; }
        public decimal? DuePayableAmount { get; set; }

        public List<TradeLineItem> TradeLineItems { get; } = new List<TradeLineItem>();

        private readonly List<TaxRegistration> sellerTaxRegistrations = new List<TaxRegistration>();
        private readonly List<TaxRegistration> buyerTaxRegistrations = new List<TaxRegistration>();
        private readonly List<BankAccount> creditorAccounts = new List<BankAccount>();
        private readonly List<BankAccount> debitorAccounts = new List<BankAccount>();

        /// <summary>The live list: callers add to it.</summary>
        public List<TaxRegistration> GetSellerTaxRegistration() => sellerTaxRegistrations;

        /// <summary>The live list: callers add to it.</summary>
        public List<TaxRegistration> GetBuyerTaxRegistration() => buyerTaxRegistrations;

        /// <summary>Accounts the buyer pays to.</summary>
        public List<BankAccount> GetCreditorFinancialAccounts() => creditorAccounts;

        /// <summary>Accounts debited by direct debit.</summary>
        public List<BankAccount> GetDebitorFinancialAccounts() => debitorAccounts;

        public void AddNote(string note, SubjectCodes subjectCode, ContentCodes contentCode)
        {
            Notes.Add(new Note { Content = note, SubjectCode = subjectCode, ContentCode = contentCode });
        }

        public void AddInvoiceReferencedDocument(string id, DateTime? issueDateTime = null)
        {
            InvoiceReferencedDocuments.Add(new InvoiceReferencedDocument { ID = id, IssueDateTime = issueDateTime });
        }

        public void AddAdditionalReferencedDocument(string id, AdditionalReferencedDocumentTypeCode typeCode, DateTime? issueDateTime,
            string name, string referenceTypeCode, byte[] attachmentBinaryObject, string filename, string uriID)
        {
            AdditionalReferencedDocuments.Add(new AdditionalReferencedDocument
            {
                ID = id, TypeCode = typeCode, IssueDateTime = issueDateTime, Name = name, ReferenceTypeCode = referenceTypeCode,
                AttachmentBinaryObject = attachmentBinaryObject, Filename = filename, URIID = uriID,
            });
        }

        public void AddTradePaymentTerms(string description, DateTime? dueDate = null)
        {
            PaymentTerms.Add(new PaymentTerms { Description = description, DueDate = dueDate });
        }

        public void AddCreditorFinancialAccount(string iban, string bic, string name)
        {
            creditorAccounts.Add(new BankAccount { IBAN = iban, BIC = bic, Name = name });
        }

        /// <summary>
        /// SEPA direct debit: the creditor id and mandate go to the payment means (made with type
        /// SEPADirectDebit if there is none yet), the debited IBAN to the debitor accounts.
        /// </summary>
        public void SetPaymentMeansSepaDirectDebit(string sepaCreditorIdentifier, string sepaMandateReference, string debitorIban)
        {
            if (PaymentMeans == null)
            {
                PaymentMeans = new PaymentMeans { TypeCode = PaymentMeansTypeCodes.SEPADirectDebit };
            }
            PaymentMeans.SEPACreditorIdentifier = sepaCreditorIdentifier;
            PaymentMeans.SEPAMandateReference = sepaMandateReference;
            if (!string.IsNullOrEmpty(debitorIban))
            {
                debitorAccounts.Add(new BankAccount { IBAN = debitorIban });
            }
        }

        public void AddApplicableTradeTax(decimal basisAmount, decimal percent, decimal taxAmount, TaxTypes typeCode,
            TaxCategoryCodes? categoryCode, decimal? allowanceChargeBasisAmount, TaxExemptionReasonCodes? exemptionReasonCode,
            string exemptionReason)
        {
            Taxes.Add(new Tax
            {
                BasisAmount = basisAmount, Percent = percent, TaxAmount = taxAmount, TypeCode = typeCode, CategoryCode = categoryCode,
                AllowanceChargeBasisAmount = allowanceChargeBasisAmount, ExemptionReasonCode = exemptionReasonCode,
                ExemptionReason = exemptionReason,
            });
        }

        /// <summary>The amounts are taken as given. CII has no currency per allowance, so currency is not kept.</summary>
        public void AddTradeAllowance(decimal basisAmount, CurrencyCodes currency, decimal actualAmount, string reason,
            TaxTypes taxTypeCode, TaxCategoryCodes taxCategoryCode, decimal taxPercent, string reasonCode)
        {
            TradeAllowanceCharges.Add(AllowanceCharge(false, basisAmount, actualAmount, reason, taxTypeCode, taxCategoryCode, taxPercent, reasonCode));
        }

        /// <summary>As AddTradeAllowance, for a charge.</summary>
        public void AddTradeCharge(decimal basisAmount, CurrencyCodes currency, decimal actualAmount, string reason,
            TaxTypes taxTypeCode, TaxCategoryCodes taxCategoryCode, decimal taxPercent, string reasonCode)
        {
            TradeAllowanceCharges.Add(AllowanceCharge(true, basisAmount, actualAmount, reason, taxTypeCode, taxCategoryCode, taxPercent, reasonCode));
        }

        private static TradeAllowanceCharge AllowanceCharge(bool charge, decimal basisAmount, decimal actualAmount, string reason,
            TaxTypes taxTypeCode, TaxCategoryCodes taxCategoryCode, decimal taxPercent, string reasonCode)
        {
            return new TradeAllowanceCharge
            {
                ChargeIndicator = charge, BasisAmount = basisAmount, ActualAmount = actualAmount, Reason = reason, ReasonCode = reasonCode,
                TaxTypeCode = taxTypeCode, TaxCategoryCode = taxCategoryCode, TaxPercent = taxPercent,
            };
        }

        /// <summary>Adds a line numbered after the existing ones; its total is quantity times price.</summary>
        public TradeLineItem AddTradeLineItem(string name, decimal billedQuantity, QuantityCodes unitCode, decimal netUnitPrice,
            TaxCategoryCodes taxCategoryCode, decimal taxPercent)
        {
            var item = new TradeLineItem
            {
                LineID = (TradeLineItems.Count + 1).ToString(), Name = name, BilledQuantity = billedQuantity, UnitCode = unitCode,
                NetUnitPrice = netUnitPrice, LineTotalAmount = Math.Round(billedQuantity * netUnitPrice, 2),
                TaxCategoryCode = taxCategoryCode, TaxPercent = taxPercent,
            };
            TradeLineItems.Add(item);
            return item;
        }

        /// <summary>Writes the invoice as CII XML (the one version and format there are); the stream is left open.</summary>
        public void Save(Stream stream, ZUGFeRDVersion version, Profile profile, ZUGFeRDFormats format)
        {
            // The version and format arguments are ignored and the output is always CII XML from
            // CiiWriter, whereas the library itself chooses a CII or UBL writer from these two
            // arguments.
            new CiiWriter(this, profile).Write(stream);
        }

        /// <summary>Reads a CII or UBL invoice. Throws UnsupportedException if the XML is neither, XmlException if it is no XML.</summary>
        public static InvoiceDescriptor Load(Stream stream)
        {
            var document = new XmlDocument();
            document.Load(stream);
            return UblReader.IsUbl(document.DocumentElement) ? UblReader.Read(document) : CiiReader.Read(document);
        }

        public static InvoiceDescriptor Load(string filename)
        {
            using (var stream = File.OpenRead(filename))
            {
                return Load(stream);
            }
        }
    }
}
