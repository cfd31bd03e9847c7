// Small stand-in replacement for the ZUGFeRD library, written for this project from its callers.
// Writes an InvoiceDescriptor as UN/CEFACT Cross Industry Invoice (CII) XML.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace s2industries.ZUGFeRD
{
    internal class CiiWriter
    {
        internal const string Rsm = "urn:un:unece:uncefact:data:standard:CrossIndustryInvoice:100";
        internal const string Ram = "urn:un:unece:uncefact:data:standard:ReusableAggregateBusinessInformationEntity:100";
        internal const string Udt = "urn:un:unece:uncefact:data:standard:UnqualifiedDataType:100";
        internal const string Qdt = "urn:un:unece:uncefact:data:standard:QualifiedDataType:100";

        private readonly InvoiceDescriptor d;
        private readonly Profile profile;
        private XmlWriter w;

        internal CiiWriter(InvoiceDescriptor descriptor, Profile profile)
        {
            d = descriptor;
            this.profile = profile;
        }

        internal void Write(Stream stream)
        {
            string guideline = Guideline(profile);
            var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false), CloseOutput = false };
            using (w = XmlWriter.Create(stream, settings))
            {
                w.WriteStartDocument();
                w.WriteStartElement("rsm", "CrossIndustryInvoice", Rsm);
                w.WriteAttributeString("xmlns", "qdt", null, Qdt);
                w.WriteAttributeString("xmlns", "ram", null, Ram);
                w.WriteAttributeString("xmlns", "udt", null, Udt);

                w.WriteStartElement("rsm", "ExchangedDocumentContext", Rsm);
                if (profile == Profile.XRechnung)
                {
                    Start("BusinessProcessSpecifiedDocumentContextParameter");
                    Text("ID", "urn:fdc:peppol.eu:2017:poacc:billing:01:1.0");
                    End();
                }
                Start("GuidelineSpecifiedDocumentContextParameter");
                Text("ID", guideline);
                End();
                End();

                WriteDocument();

                w.WriteStartElement("rsm", "SupplyChainTradeTransaction", Rsm);
                if (profile != Profile.BasicWL) // Basic WL is the profile without lines
                {
                    d.TradeLineItems.ForEach(WriteLine);
                }
                WriteAgreement();
                WriteDelivery();
                WriteSettlement();
                End();

                End();
                w.WriteEndDocument();
            }
        }

        /// <summary>
        /// Only XRechnung, Comfort and Basic WL get a guideline ID, and every other profile throws
        /// here, while the library also writes Minimum, Basic and Extended files.
        /// </summary>
        private static string Guideline(Profile profile)
        {
            switch (profile)
            {
                case Profile.XRechnung: return "urn:cen.eu:en16931:2017#compliant#urn:xeinkauf.de:kosit:xrechnung_3.0";
                case Profile.Comfort: return "urn:cen.eu:en16931:2017";
                case Profile.BasicWL: return "urn:factur-x.eu:1p0:basicwl";
                default: throw new UnsupportedException($"Profile {profile} cannot be written.");
            }
        }

        private void WriteDocument()
        {
            w.WriteStartElement("rsm", "ExchangedDocument", Rsm);
            Text("ID", d.InvoiceNo);
            Text("Name", d.Name);
            // The type code is required; an unknown type is written as a plain invoice.
            Text("TypeCode", Codes.Number(d.Type == InvoiceType.Unknown ? InvoiceType.Invoice : d.Type));
            Date("IssueDateTime", d.InvoiceDate);
            foreach (Note note in d.Notes)
            {
                Start("IncludedNote");
                if (note.ContentCode != ContentCodes.Unknown) Text("ContentCode", note.ContentCode.ToString());
                Text("Content", note.Content);
                if (note.SubjectCode != SubjectCodes.Unknown) Text("SubjectCode", note.SubjectCode.ToString());
                End();
            }
            End();
        }

        private void WriteLine(TradeLineItem item)
        {
            Start("IncludedSupplyChainTradeLineItem");
            Start("AssociatedDocumentLineDocument");
            Text("LineID", item.LineID);
            End();
            Start("SpecifiedTradeProduct");
            Text("Name", item.Name);
            End();
            Start("SpecifiedLineTradeAgreement");
            Start("NetPriceProductTradePrice");
            Text("ChargeAmount", Price(item.NetUnitPrice));
            End();
            End();
            Start("SpecifiedLineTradeDelivery");
            Text("BilledQuantity", Price(item.BilledQuantity), "unitCode", item.UnitCode == QuantityCodes.Unknown ? null : item.UnitCode.ToString());
            End();
            Start("SpecifiedLineTradeSettlement");
            Start("ApplicableTradeTax");
            Text("TypeCode", TaxTypes.VAT.ToString());
            Text("CategoryCode", item.TaxCategoryCode.ToString());
            Text("RateApplicablePercent", Amount(item.TaxPercent));
            End();
            Start("SpecifiedTradeSettlementLineMonetarySummation");
            Text("LineTotalAmount", Amount(item.LineTotalAmount));
            End();
            End();
            End();
        }

        private void WriteAgreement()
        {
            Start("ApplicableHeaderTradeAgreement");
            Text("BuyerReference", d.ReferenceOrderNo);
            // Seller and buyer are required elements, so they are written even when empty.
            WriteParty("SellerTradeParty", d.Seller ?? new Party(), d.SellerContact, d.SellerElectronicAddress, d.GetSellerTaxRegistration());
            WriteParty("BuyerTradeParty", d.Buyer ?? new Party(), d.BuyerContact, d.BuyerElectronicAddress, d.GetBuyerTaxRegistration());
            WriteParty("SellerTaxRepresentativeTradeParty", d.SellerTaxRepresentative);
            WriteReference("SellerOrderReferencedDocument", d.SellerOrderReferencedDocument?.ID);
            WriteReference("BuyerOrderReferencedDocument", d.OrderNo);
            WriteReference("ContractReferencedDocument", d.ContractReferencedDocument?.ID);
            foreach (AdditionalReferencedDocument doc in d.AdditionalReferencedDocuments)
            {
                Start("AdditionalReferencedDocument");
                Text("IssuerAssignedID", doc.ID);
                Text("URIID", doc.URIID);
                if (doc.TypeCode != AdditionalReferencedDocumentTypeCode.Unknown) Text("TypeCode", Codes.Number(doc.TypeCode));
                Text("Name", doc.Name);
                if (doc.AttachmentBinaryObject != null)
                {
                    w.WriteStartElement("ram", "AttachmentBinaryObject", Ram);
                    w.WriteAttributeString("mimeCode", MimeCode(doc.Filename));
                    if (!string.IsNullOrEmpty(doc.Filename)) w.WriteAttributeString("filename", doc.Filename);
                    w.WriteString(Convert.ToBase64String(doc.AttachmentBinaryObject));
                    End();
                }
                Text("ReferenceTypeCode", doc.ReferenceTypeCode);
                Date("FormattedIssueDateTime", doc.IssueDateTime, "qdt", Qdt);
                End();
            }
            if (!string.IsNullOrEmpty(d.SpecifiedProcuringProject?.ID))
            {
                Start("SpecifiedProcuringProject");
                Text("ID", d.SpecifiedProcuringProject.ID);
                Text("Name", "Project reference");
                End();
            }
            End();
        }

        private void WriteDelivery()
        {
            Start("ApplicableHeaderTradeDelivery");
            WriteParty("ShipToTradeParty", d.ShipTo);
            if (d.ActualDeliveryDate.HasValue)
            {
                Start("ActualDeliverySupplyChainEvent");
                Date("OccurrenceDateTime", d.ActualDeliveryDate);
                End();
            }
            WriteReference("DeliveryNoteReferencedDocument", d.DeliveryNoteReferencedDocument?.ID);
            End();
        }

        private void WriteSettlement()
        {
            Start("ApplicableHeaderTradeSettlement");
            Text("CreditorReferenceID", d.PaymentMeans?.SEPACreditorIdentifier);
            Text("PaymentReference", d.PaymentReference);
            if (d.Currency != CurrencyCodes.Unknown) Text("InvoiceCurrencyCode", d.Currency.ToString());
            WriteParty("PayeeTradeParty", d.Payee);
            WritePaymentMeans();

            foreach (Tax tax in d.Taxes)
            {
                Start("ApplicableTradeTax");
                Text("CalculatedAmount", Amount(tax.TaxAmount));
                Text("TypeCode", tax.TypeCode.ToString());
                Text("ExemptionReason", tax.ExemptionReason);
                Text("BasisAmount", Amount(tax.BasisAmount));
                if (tax.AllowanceChargeBasisAmount.GetValueOrDefault() != 0) Text("AllowanceChargeBasisAmount", Amount(tax.AllowanceChargeBasisAmount.Value));
                Text("CategoryCode", tax.CategoryCode?.ToString());
                if (tax.ExemptionReasonCode.HasValue) Text("ExemptionReasonCode", Codes.Of(tax.ExemptionReasonCode.Value));
                Text("RateApplicablePercent", Amount(tax.Percent));
                End();
            }

            foreach (TradeAllowanceCharge ac in d.TradeAllowanceCharges)
            {
                Start("SpecifiedTradeAllowanceCharge");
                Start("ChargeIndicator");
                w.WriteElementString("udt", "Indicator", Udt, ac.ChargeIndicator ? "true" : "false");
                End();
                if (ac.BasisAmount != 0) Text("BasisAmount", Amount(ac.BasisAmount));
                Text("ActualAmount", Amount(ac.ActualAmount));
                Text("ReasonCode", ac.ReasonCode);
                Text("Reason", ac.Reason);
                Start("CategoryTradeTax");
                Text("TypeCode", ac.TaxTypeCode.ToString());
                Text("CategoryCode", ac.TaxCategoryCode.ToString());
                Text("RateApplicablePercent", Amount(ac.TaxPercent));
                End();
                End();
            }

            // The direct debit mandate goes with the first payment terms, which are made for it if needed.
            string mandate = d.PaymentMeans?.SEPAMandateReference;
            List<PaymentTerms> terms = d.PaymentTerms.Count == 0 && !string.IsNullOrEmpty(mandate) ? new List<PaymentTerms> { new PaymentTerms() } : d.PaymentTerms;
            for (int i = 0; i < terms.Count; i++)
            {
                Start("SpecifiedTradePaymentTerms");
                Text("Description", terms[i].Description);
                Date("DueDateDateTime", terms[i].DueDate);
                if (i == 0) Text("DirectDebitMandateID", mandate);
                End();
            }

            WriteSummation();

            foreach (InvoiceReferencedDocument doc in d.InvoiceReferencedDocuments)
            {
                Start("InvoiceReferencedDocument");
                Text("IssuerAssignedID", doc.ID);
                Date("FormattedIssueDateTime", doc.IssueDateTime, "qdt", Qdt);
                End();
            }
            End();
        }

        /// <summary>
        /// One payment means element per account; all carry the one type code, which is required, so
        /// Unknown is written as 1 (instrument not defined).
        /// </summary>
        private void WritePaymentMeans()
        {
            List<BankAccount> creditors = d.GetCreditorFinancialAccounts(), debitors = d.GetDebitorFinancialAccounts();
            if (d.PaymentMeans == null && creditors.Count == 0 && debitors.Count == 0) return;

            PaymentMeansTypeCodes type = d.PaymentMeans?.TypeCode ?? PaymentMeansTypeCodes.Unknown;
            for (int i = 0; i < Math.Max(1, Math.Max(creditors.Count, debitors.Count)); i++)
            {
                Start("SpecifiedTradeSettlementPaymentMeans");
                Text("TypeCode", Codes.Number(type == PaymentMeansTypeCodes.Unknown ? PaymentMeansTypeCodes.NotDefined : type));
                if (i < debitors.Count)
                {
                    Start("PayerPartyDebtorFinancialAccount");
                    Text("IBANID", debitors[i].IBAN);
                    Text("ProprietaryID", debitors[i].ID);
                    End();
                }
                if (i < creditors.Count)
                {
                    Start("PayeePartyCreditorFinancialAccount");
                    Text("IBANID", creditors[i].IBAN);
                    Text("AccountName", creditors[i].Name);
                    Text("ProprietaryID", creditors[i].ID);
                    End();
                    if (!string.IsNullOrEmpty(creditors[i].BIC))
                    {
                        Start("PayeeSpecifiedCreditorFinancialInstitution");
                        Text("BICID", creditors[i].BIC);
                        End();
                    }
                }
                End();
            }
        }

        /// <summary>
        /// Totals left null are worked out: lines from the line items (without items, from the VAT
        /// breakdown: its basis plus allowances minus charges), allowances and charges from their
        /// lists, tax from the VAT breakdown, and the grand total and amount due from those.
        /// </summary>
        private void WriteSummation()
        {
            decimal allowances = d.AllowanceTotalAmount ?? d.TradeAllowanceCharges.Where(ac => !ac.ChargeIndicator).Sum(ac => ac.ActualAmount);
            decimal charges = d.ChargeTotalAmount ?? d.TradeAllowanceCharges.Where(ac => ac.ChargeIndicator).Sum(ac => ac.ActualAmount);
            decimal lines = d.LineTotalAmount ?? (d.TradeLineItems.Count > 0
                ? d.TradeLineItems.Sum(item => item.LineTotalAmount)
                : d.Taxes.Sum(tax => tax.BasisAmount) + allowances - charges);
            decimal basis = d.TaxBasisAmount ?? lines - allowances + charges;
            decimal tax = d.TaxTotalAmount ?? d.Taxes.Sum(t => t.TaxAmount);
            decimal grand = d.GrandTotalAmount ?? basis + tax;

            Start("SpecifiedTradeSettlementHeaderMonetarySummation");
            Text("LineTotalAmount", Amount(lines));
            Text("ChargeTotalAmount", Amount(charges));
            Text("AllowanceTotalAmount", Amount(allowances));
            Text("TaxBasisTotalAmount", Amount(basis));
            Text("TaxTotalAmount", Amount(tax), "currencyID", d.Currency == CurrencyCodes.Unknown ? null : d.Currency.ToString());
            Text("GrandTotalAmount", Amount(grand));
            Text("DuePayableAmount", Amount(d.DuePayableAmount ?? grand));
            End();
        }

        private void WriteParty(string element, Party party, Contact contact = null, ElectronicAddress address = null, List<TaxRegistration> registrations = null)
        {
            if (party == null) return;
            Start(element);
            if (!string.IsNullOrEmpty(party.ID?.ID))
            {
                // An id with a scheme (e.g. a GLN) is a global id in CII.
                if (party.ID.SchemeID == GlobalIDSchemeIdentifiers.Unknown) Text("ID", party.ID.ID);
                else Text("GlobalID", party.ID.ID, "schemeID", Codes.Number(party.ID.SchemeID, "0000"));
            }
            Text("Name", party.Name);
            Text("Description", party.Description);

            LegalOrganization organization = party.SpecifiedLegalOrganization;
            if (!string.IsNullOrEmpty(organization?.ID?.ID) || !string.IsNullOrEmpty(organization?.TradingBusinessName))
            {
                Start("SpecifiedLegalOrganization");
                if (!string.IsNullOrEmpty(organization.ID?.ID))
                {
                    Text("ID", organization.ID.ID, "schemeID", organization.ID.SchemeID == GlobalIDSchemeIdentifiers.Unknown ? null : Codes.Number(organization.ID.SchemeID, "0000"));
                }
                Text("TradingBusinessName", organization.TradingBusinessName);
                End();
            }

            if (contact != null && new[] { contact.Name, contact.PhoneNo, contact.EmailAddress }.Any(s => !string.IsNullOrEmpty(s)))
            {
                Start("DefinedTradeContact");
                Text("PersonName", contact.Name);
                if (!string.IsNullOrEmpty(contact.PhoneNo))
                {
                    Start("TelephoneUniversalCommunication");
                    Text("CompleteNumber", contact.PhoneNo);
                    End();
                }
                if (!string.IsNullOrEmpty(contact.EmailAddress))
                {
                    Start("EmailURIUniversalCommunication");
                    Text("URIID", contact.EmailAddress);
                    End();
                }
                End();
            }

            bool hasContactName = !string.IsNullOrEmpty(party.ContactName);
            if (new[] { party.Postcode, party.ContactName, party.Street, party.AddressLine3, party.City, party.CountrySubdivisionName }.Any(s => !string.IsNullOrEmpty(s))
                || party.Country != CountryCodes.Unknown)
            {
                Start("PostalTradeAddress");
                Text("PostcodeCode", party.Postcode);
                Text("LineOne", hasContactName ? party.ContactName : party.Street);
                Text("LineTwo", hasContactName ? party.Street : null);
                Text("LineThree", party.AddressLine3);
                Text("CityName", party.City);
                if (party.Country != CountryCodes.Unknown) Text("CountryID", party.Country.ToString());
                Text("CountrySubDivisionName", party.CountrySubdivisionName);
                End();
            }

            if (!string.IsNullOrEmpty(address?.Address))
            {
                ElectronicAddressSchemeIdentifiers scheme = address.ElectronicAddressSchemeID;
                if (scheme == ElectronicAddressSchemeIdentifiers.Unknown && address.Address.Contains("@")) scheme = ElectronicAddressSchemeIdentifiers.EM;
                Start("URIUniversalCommunication");
                Text("URIID", address.Address, "schemeID", scheme == ElectronicAddressSchemeIdentifiers.Unknown ? null : Codes.Of(scheme));
                End();
            }

            foreach (TaxRegistration registration in registrations ?? new List<TaxRegistration>())
            {
                if (string.IsNullOrEmpty(registration.No)) continue;
                Start("SpecifiedTaxRegistration");
                Text("ID", registration.No, "schemeID", registration.SchemeID == TaxRegistrationSchemeID.Unknown ? null : registration.SchemeID.ToString());
                End();
            }
            End();
        }

        private void WriteReference(string element, string id)
        {
            if (string.IsNullOrEmpty(id)) return;
            Start(element);
            Text("IssuerAssignedID", id);
            End();
        }

        private void Start(string name) => w.WriteStartElement("ram", name, Ram);

        private void End() => w.WriteEndElement();

        /// <summary>A ram element with text; nothing is written for empty text. An attribute is left out when its value is null.</summary>
        private void Text(string name, string value, string attribute = null, string attributeValue = null)
        {
            if (string.IsNullOrEmpty(value)) return;
            Start(name);
            if (attributeValue != null) w.WriteAttributeString(attribute, attributeValue);
            w.WriteString(value);
            End();
        }

        /// <summary>A date in format 102 (yyyyMMdd), as udt or qdt DateTimeString.</summary>
        private void Date(string name, DateTime? value, string prefix = "udt", string ns = Udt)
        {
            if (!value.HasValue) return;
            Start(name);
            w.WriteStartElement(prefix, "DateTimeString", ns);
            w.WriteAttributeString("format", "102");
            w.WriteString(value.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
            End();
            End();
        }

        private static string Amount(decimal value) => value.ToString("0.00", CultureInfo.InvariantCulture);

        private static string Price(decimal value) => value.ToString("0.00##", CultureInfo.InvariantCulture);

        private static string MimeCode(string filename)
        {
            switch (Path.GetExtension(filename ?? "").ToLowerInvariant())
            {
                case ".pdf": return "application/pdf";
                case ".png": return "image/png";
                case ".jpg": case ".jpeg": return "image/jpeg";
                case ".csv": return "text/csv";
                case ".xlsx": return "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
                case ".ods": return "application/vnd.oasis.opendocument.spreadsheet";
                default: return "application/octet-stream";
            }
        }
    }
}
