// Small stand-in replacement for the ZUGFeRD library, written for this project from its callers.
// Reads UN/CEFACT Cross Industry Invoice (CII) XML into an InvoiceDescriptor; the counterpart of CiiWriter.
using System;
using System.Globalization;
using System.Xml;

namespace s2industries.ZUGFeRD
{
    internal class CiiReader
    {
        private readonly XmlNamespaceManager ns;

        private CiiReader(XmlNameTable names)
        {
            ns = new XmlNamespaceManager(names);
            ns.AddNamespace("rsm", CiiWriter.Rsm);
            ns.AddNamespace("ram", CiiWriter.Ram);
            ns.AddNamespace("udt", CiiWriter.Udt);
            ns.AddNamespace("qdt", CiiWriter.Qdt);
        }

        /// <summary>
        /// Only a CrossIndustryInvoice root in the :100 namespace is read; any other XML throws an
        /// UnsupportedException here, including the ZUGFeRD 1 CrossIndustryDocument files that the
        /// library's InvoiceDescriptor.Load also reads.
        /// </summary>
        internal static InvoiceDescriptor Read(XmlDocument document)
        {
            XmlElement root = document.DocumentElement;
            if (root.LocalName != "CrossIndustryInvoice" || root.NamespaceURI != CiiWriter.Rsm)
            {
                throw new UnsupportedException($"The XML is not a CII invoice: its root element is '{root.LocalName}' in namespace '{root.NamespaceURI}', "
                    + $"not 'CrossIndustryInvoice' in namespace '{CiiWriter.Rsm}'.");
            }
            return new CiiReader(document.NameTable).Read(root);
        }

        private InvoiceDescriptor Read(XmlElement root)
        {
            var d = new InvoiceDescriptor();
            XmlNode document = root.SelectSingleNode("rsm:ExchangedDocument", ns);
            d.InvoiceNo = Text(document, "ram:ID");
            d.Name = Text(document, "ram:Name");
            d.Type = Codes.ByNumber<InvoiceType>(Text(document, "ram:TypeCode"));
            d.InvoiceDate = Date(document, "ram:IssueDateTime");
            foreach (XmlNode note in Nodes(document, "ram:IncludedNote"))
            {
                d.AddNote(Text(note, "ram:Content"),
                    Codes.ByName<SubjectCodes>(Text(note, "ram:SubjectCode")) ?? SubjectCodes.Unknown,
                    Codes.ByName<ContentCodes>(Text(note, "ram:ContentCode")) ?? ContentCodes.Unknown);
            }

            XmlNode transaction = root.SelectSingleNode("rsm:SupplyChainTradeTransaction", ns);
            foreach (XmlNode line in Nodes(transaction, "ram:IncludedSupplyChainTradeLineItem"))
            {
                d.TradeLineItems.Add(new TradeLineItem
                {
                    LineID = Text(line, "ram:AssociatedDocumentLineDocument/ram:LineID"),
                    Name = Text(line, "ram:SpecifiedTradeProduct/ram:Name"),
                    NetUnitPrice = Decimal(line, "ram:SpecifiedLineTradeAgreement/ram:NetPriceProductTradePrice/ram:ChargeAmount") ?? 0,
                    BilledQuantity = Decimal(line, "ram:SpecifiedLineTradeDelivery/ram:BilledQuantity") ?? 0,
                    UnitCode = Codes.ByName<QuantityCodes>(Text(line, "ram:SpecifiedLineTradeDelivery/ram:BilledQuantity/@unitCode")) ?? QuantityCodes.Unknown,
                    TaxCategoryCode = Codes.ByName<TaxCategoryCodes>(Text(line, "ram:SpecifiedLineTradeSettlement/ram:ApplicableTradeTax/ram:CategoryCode")) ?? default(TaxCategoryCodes),
                    TaxPercent = Decimal(line, "ram:SpecifiedLineTradeSettlement/ram:ApplicableTradeTax/ram:RateApplicablePercent") ?? 0,
                    LineTotalAmount = Decimal(line, "ram:SpecifiedLineTradeSettlement/ram:SpecifiedTradeSettlementLineMonetarySummation/ram:LineTotalAmount") ?? 0,
                });
            }

            XmlNode agreement = transaction?.SelectSingleNode("ram:ApplicableHeaderTradeAgreement", ns);
            d.ReferenceOrderNo = Text(agreement, "ram:BuyerReference");
            XmlNode seller = agreement?.SelectSingleNode("ram:SellerTradeParty", ns);
            d.Seller = Party(seller);
            d.SellerContact = Contact(seller);
            d.SellerElectronicAddress = ElectronicAddress(seller);
            d.GetSellerTaxRegistration().AddRange(TaxRegistrations(seller));
            XmlNode buyer = agreement?.SelectSingleNode("ram:BuyerTradeParty", ns);
            d.Buyer = Party(buyer);
            d.BuyerContact = Contact(buyer);
            d.BuyerElectronicAddress = ElectronicAddress(buyer);
            d.GetBuyerTaxRegistration().AddRange(TaxRegistrations(buyer));
            d.SellerTaxRepresentative = Party(agreement?.SelectSingleNode("ram:SellerTaxRepresentativeTradeParty", ns));
            d.SellerOrderReferencedDocument = Reference<SellerOrderReferencedDocument>(agreement, "ram:SellerOrderReferencedDocument/ram:IssuerAssignedID");
            d.OrderNo = Text(agreement, "ram:BuyerOrderReferencedDocument/ram:IssuerAssignedID");
            d.ContractReferencedDocument = Reference<ContractReferencedDocument>(agreement, "ram:ContractReferencedDocument/ram:IssuerAssignedID");
            foreach (XmlNode doc in Nodes(agreement, "ram:AdditionalReferencedDocument"))
            {
                string attachment = Text(doc, "ram:AttachmentBinaryObject");
                d.AddAdditionalReferencedDocument(Text(doc, "ram:IssuerAssignedID"),
                    Codes.ByNumber<AdditionalReferencedDocumentTypeCode>(Text(doc, "ram:TypeCode")),
                    Date(doc, "ram:FormattedIssueDateTime"), Text(doc, "ram:Name"), Text(doc, "ram:ReferenceTypeCode"),
                    attachment == null ? null : Convert.FromBase64String(attachment),
                    Text(doc, "ram:AttachmentBinaryObject/@filename"), Text(doc, "ram:URIID"));
            }
            d.SpecifiedProcuringProject = Reference<SpecifiedProcuringProject>(agreement, "ram:SpecifiedProcuringProject/ram:ID");

            XmlNode delivery = transaction?.SelectSingleNode("ram:ApplicableHeaderTradeDelivery", ns);
            d.ShipTo = Party(delivery?.SelectSingleNode("ram:ShipToTradeParty", ns));
            d.ActualDeliveryDate = Date(delivery, "ram:ActualDeliverySupplyChainEvent/ram:OccurrenceDateTime");
            d.DeliveryNoteReferencedDocument = Reference<DeliveryNoteReferencedDocument>(delivery, "ram:DeliveryNoteReferencedDocument/ram:IssuerAssignedID");

            XmlNode settlement = transaction?.SelectSingleNode("ram:ApplicableHeaderTradeSettlement", ns);
            ReadSettlement(d, settlement);
            return d;
        }

        private void ReadSettlement(InvoiceDescriptor d, XmlNode settlement)
        {
            d.PaymentReference = Text(settlement, "ram:PaymentReference");
            d.Currency = Codes.ByName<CurrencyCodes>(Text(settlement, "ram:InvoiceCurrencyCode")) ?? CurrencyCodes.Unknown;
            d.Payee = Party(settlement?.SelectSingleNode("ram:PayeeTradeParty", ns));

            XmlNodeList means = Nodes(settlement, "ram:SpecifiedTradeSettlementPaymentMeans");
            string creditorId = Text(settlement, "ram:CreditorReferenceID");
            string mandate = Text(settlement, "ram:SpecifiedTradePaymentTerms/ram:DirectDebitMandateID");
            if (means.Count > 0 || creditorId != null || mandate != null)
            {
                d.PaymentMeans = new PaymentMeans
                {
                    TypeCode = Codes.ByNumber<PaymentMeansTypeCodes>(Text(means.Count > 0 ? means[0] : null, "ram:TypeCode")),
                    SEPACreditorIdentifier = creditorId,
                    SEPAMandateReference = mandate,
                };
            }
            foreach (XmlNode m in means)
            {
                if (m.SelectSingleNode("ram:PayeePartyCreditorFinancialAccount", ns) != null)
                {
                    d.GetCreditorFinancialAccounts().Add(new BankAccount
                    {
                        IBAN = Text(m, "ram:PayeePartyCreditorFinancialAccount/ram:IBANID"),
                        Name = Text(m, "ram:PayeePartyCreditorFinancialAccount/ram:AccountName"),
                        ID = Text(m, "ram:PayeePartyCreditorFinancialAccount/ram:ProprietaryID"),
                        BIC = Text(m, "ram:PayeeSpecifiedCreditorFinancialInstitution/ram:BICID"),
                        BankName = Text(m, "ram:PayeeSpecifiedCreditorFinancialInstitution/ram:Name"),
                    });
                }
                if (m.SelectSingleNode("ram:PayerPartyDebtorFinancialAccount", ns) != null)
                {
                    d.GetDebitorFinancialAccounts().Add(new BankAccount
                    {
                        IBAN = Text(m, "ram:PayerPartyDebtorFinancialAccount/ram:IBANID"),
                        ID = Text(m, "ram:PayerPartyDebtorFinancialAccount/ram:ProprietaryID"),
                    });
                }
            }

            foreach (XmlNode tax in Nodes(settlement, "ram:ApplicableTradeTax"))
            {
                d.AddApplicableTradeTax(Decimal(tax, "ram:BasisAmount") ?? 0, Decimal(tax, "ram:RateApplicablePercent") ?? 0,
                    Decimal(tax, "ram:CalculatedAmount") ?? 0, Codes.ByName<TaxTypes>(Text(tax, "ram:TypeCode")) ?? TaxTypes.VAT,
                    Codes.ByName<TaxCategoryCodes>(Text(tax, "ram:CategoryCode")), Decimal(tax, "ram:AllowanceChargeBasisAmount"),
                    Codes.TaxExemptionReason(Text(tax, "ram:ExemptionReasonCode")), Text(tax, "ram:ExemptionReason"));
            }

            foreach (XmlNode ac in Nodes(settlement, "ram:SpecifiedTradeAllowanceCharge"))
            {
                d.TradeAllowanceCharges.Add(new TradeAllowanceCharge
                {
                    ChargeIndicator = Text(ac, "ram:ChargeIndicator/udt:Indicator") == "true",
                    BasisAmount = Decimal(ac, "ram:BasisAmount") ?? 0,
                    ActualAmount = Decimal(ac, "ram:ActualAmount") ?? 0,
                    ReasonCode = Text(ac, "ram:ReasonCode"),
                    Reason = Text(ac, "ram:Reason"),
                    TaxTypeCode = Codes.ByName<TaxTypes>(Text(ac, "ram:CategoryTradeTax/ram:TypeCode")) ?? TaxTypes.VAT,
                    TaxCategoryCode = Codes.ByName<TaxCategoryCodes>(Text(ac, "ram:CategoryTradeTax/ram:CategoryCode")) ?? default(TaxCategoryCodes),
                    TaxPercent = Decimal(ac, "ram:CategoryTradeTax/ram:RateApplicablePercent") ?? 0,
                });
            }

            foreach (XmlNode terms in Nodes(settlement, "ram:SpecifiedTradePaymentTerms"))
            {
                string description = Text(terms, "ram:Description");
                DateTime? dueDate = Date(terms, "ram:DueDateDateTime");
                if (description != null || dueDate.HasValue) d.AddTradePaymentTerms(description, dueDate);
            }

            XmlNode sum = settlement?.SelectSingleNode("ram:SpecifiedTradeSettlementHeaderMonetarySummation", ns);
            d.LineTotalAmount = Decimal(sum, "ram:LineTotalAmount");
            d.ChargeTotalAmount = Decimal(sum, "ram:ChargeTotalAmount");
            d.AllowanceTotalAmount = Decimal(sum, "ram:AllowanceTotalAmount");
            d.TaxBasisAmount = Decimal(sum, "ram:TaxBasisTotalAmount");
            d.TaxTotalAmount = Decimal(sum, "ram:TaxTotalAmount");
            d.GrandTotalAmount = Decimal(sum, "ram:GrandTotalAmount");
            d.DuePayableAmount = Decimal(sum, "ram:DuePayableAmount");

            foreach (XmlNode doc in Nodes(settlement, "ram:InvoiceReferencedDocument"))
            {
                d.AddInvoiceReferencedDocument(Text(doc, "ram:IssuerAssignedID"), Date(doc, "ram:FormattedIssueDateTime"));
            }
        }

        /// <summary>The party itself; contact, electronic address and tax registrations are read separately.</summary>
        private Party Party(XmlNode node)
        {
            if (node == null) return null;
            var party = new Party
            {
                Name = Text(node, "ram:Name"),
                Description = Text(node, "ram:Description"),
                Postcode = Text(node, "ram:PostalTradeAddress/ram:PostcodeCode"),
                AddressLine3 = Text(node, "ram:PostalTradeAddress/ram:LineThree"),
                City = Text(node, "ram:PostalTradeAddress/ram:CityName"),
                Country = Codes.ByName<CountryCodes>(Text(node, "ram:PostalTradeAddress/ram:CountryID")) ?? CountryCodes.Unknown,
                CountrySubdivisionName = Text(node, "ram:PostalTradeAddress/ram:CountrySubDivisionName"),
            };
            string id = Text(node, "ram:ID"), globalId = Text(node, "ram:GlobalID");
            if (id != null) party.ID = new GlobalID(GlobalIDSchemeIdentifiers.Unknown, id);
            else if (globalId != null) party.ID = new GlobalID(Codes.ByNumber<GlobalIDSchemeIdentifiers>(Text(node, "ram:GlobalID/@schemeID")), globalId);

            string lineOne = Text(node, "ram:PostalTradeAddress/ram:LineOne"), lineTwo = Text(node, "ram:PostalTradeAddress/ram:LineTwo");
            party.ContactName = lineTwo == null ? null : lineOne;
            party.Street = lineTwo ?? lineOne;

            XmlNode organization = node.SelectSingleNode("ram:SpecifiedLegalOrganization", ns);
            if (organization != null)
            {
                string organizationId = Text(organization, "ram:ID");
                party.SpecifiedLegalOrganization = new LegalOrganization
                {
                    ID = organizationId == null ? null : new GlobalID(Codes.ByNumber<GlobalIDSchemeIdentifiers>(Text(organization, "ram:ID/@schemeID")), organizationId),
                    TradingBusinessName = Text(organization, "ram:TradingBusinessName"),
                };
            }
            return party;
        }

        private Contact Contact(XmlNode party)
        {
            XmlNode node = party?.SelectSingleNode("ram:DefinedTradeContact", ns);
            if (node == null) return null;
            return new Contact
            {
                Name = Text(node, "ram:PersonName"),
                PhoneNo = Text(node, "ram:TelephoneUniversalCommunication/ram:CompleteNumber"),
                EmailAddress = Text(node, "ram:EmailURIUniversalCommunication/ram:URIID"),
            };
        }

        private ElectronicAddress ElectronicAddress(XmlNode party)
        {
            string address = Text(party, "ram:URIUniversalCommunication/ram:URIID");
            if (address == null) return null;
            return new ElectronicAddress
            {
                Address = address,
                ElectronicAddressSchemeID = Codes.ElectronicAddressScheme(Text(party, "ram:URIUniversalCommunication/ram:URIID/@schemeID")),
            };
        }

        private TaxRegistration[] TaxRegistrations(XmlNode party)
        {
            XmlNodeList ids = Nodes(party, "ram:SpecifiedTaxRegistration/ram:ID");
            var registrations = new TaxRegistration[ids.Count];
            for (int i = 0; i < ids.Count; i++)
            {
                registrations[i] = new TaxRegistration
                {
                    No = ids[i].InnerText.Trim(),
                    SchemeID = Codes.ByName<TaxRegistrationSchemeID>(ids[i].Attributes?["schemeID"]?.Value) ?? TaxRegistrationSchemeID.Unknown,
                };
            }
            return registrations;
        }

        private T Reference<T>(XmlNode node, string xpath) where T : ReferencedDocument, new()
        {
            string id = Text(node, xpath);
            return id == null ? null : new T { ID = id };
        }

        private static readonly XmlNodeList NoNodes = new XmlDocument().ChildNodes;

        private XmlNodeList Nodes(XmlNode node, string xpath) => node?.SelectNodes(xpath, ns) ?? NoNodes;

        /// <summary>The trimmed text at xpath, or null if there is no such node.</summary>
        private string Text(XmlNode node, string xpath) => XmlUtils.NodeAsString(node, xpath, ns, null)?.Trim();

        private decimal? Decimal(XmlNode node, string xpath)
        {
            return decimal.TryParse(Text(node, xpath), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal value) ? value : (decimal?)null;
        }

        /// <summary>A udt or qdt DateTimeString below the element at xpath: format 102 (yyyyMMdd), 610 (yyyyMM) or ISO text.</summary>
        private DateTime? Date(XmlNode node, string xpath)
        {
            string text = Text(node, xpath + "/*[local-name()='DateTimeString']");
            if (text == null) return null;
            if (DateTime.TryParseExact(text, new[] { "yyyyMMdd", "yyyyMM" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime date)) return date;
            return DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : (DateTime?)null;
        }
    }
}
