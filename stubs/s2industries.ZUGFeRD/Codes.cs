// Small stand-in replacement for the ZUGFeRD library, written for this project from its callers.
// The code lists. Where the XML carries a code, the member name is that code (CountryCodes.DE ->
// "DE") or the member value is the numeric code (InvoiceType.Invoice = 380 -> "380"), so callers
// can also Enum.Parse the codes found in invoices.
using System;

namespace s2industries.ZUGFeRD
{
    /// <summary>Which guideline Save writes into the document context.</summary>
    public enum Profile { Unknown, BasicWL, Comfort, XRechnung }

    public enum ZUGFeRDVersion { Version23 }

    public enum ZUGFeRDFormats { CII }

    /// <summary>UNTDID 1001 document type, value = code.</summary>
    public enum InvoiceType
    {
        Unknown = 0, PartialInvoice = 326, Invoice = 380, CreditNote = 381, Correction = 384, SelfBilledInvoice = 389,
    }

    /// <summary>UNTDID 4461 payment means, value = code.</summary>
    public enum PaymentMeansTypeCodes
    {
        Unknown = 0, NotDefined = 1, InCash = 10, Cheque = 20, CreditTransfer = 30, DebitTransfer = 31,
        PaymentToBankAccount = 42, BankCard = 48, DirectDebit = 49, CreditCard = 54, DebitCard = 55,
        StandingAgreement = 57, SEPACreditTransfer = 58, SEPADirectDebit = 59, OnlinePaymentService = 68,
        ClearingBetweenPartners = 97,
    }

    /// <summary>UNTDID 1001 codes of additional referenced documents, value = code (other codes keep their number).</summary>
    public enum AdditionalReferencedDocumentTypeCode { Unknown = 0, ReferenceDocument = 916 }

    /// <summary>ISO 6523 identifier schemes, value = the four-digit code (GLN = "0088"; other codes keep their number).</summary>
    public enum GlobalIDSchemeIdentifiers { Unknown = 0, GLN = 88 }

    /// <summary>Schemes of electronic addresses: EM = e-mail; ISO 6523 codes such as "0204" keep their number.</summary>
    public enum ElectronicAddressSchemeIdentifiers { Unknown = 0, EM = 1 }

    /// <summary>FC = tax number, VA = VAT identification number.</summary>
    public enum TaxRegistrationSchemeID { Unknown, FC, VA }

    /// <summary>UNTDID 4437 accounting account types, value = code.</summary>
    public enum AccountingAccountTypeCodes
    {
        Unknown = 0, Financial = 1, Subsidiary = 2, Budget = 3, Cost_Accounting = 4, Receivable = 5, Payable = 6,
        Job_Cost_Accounting = 7,
    }

    /// <summary>UNTDID 5153 tax type; invoices in EN 16931 use only VAT.</summary>
    public enum TaxTypes { VAT }

    /// <summary>UNTDID 5305 tax categories of EN 16931. S (standard rate) comes first, so it is the default.</summary>
    public enum TaxCategoryCodes { S, AE, E, G, K, L, M, O, Z }

    /// <summary>VATEX exemption reason codes; the code is the name with '-' for '_'.</summary>
    public enum TaxExemptionReasonCodes
    {
        VATEX_EU_79_C, VATEX_EU_132, VATEX_EU_143, VATEX_EU_148, VATEX_EU_151, VATEX_EU_309, VATEX_EU_AE,
        VATEX_EU_D, VATEX_EU_F, VATEX_EU_G, VATEX_EU_I, VATEX_EU_IC, VATEX_EU_J, VATEX_EU_O,
    }

    /// <summary>UNTDID 4451 subjects of notes.</summary>
    public enum SubjectCodes
    {
        Unknown,
        AAA, AAB, AAC, AAD, AAE, AAF, AAG, AAI, AAJ, AAK, AAL, AAM, AAN, AAO, AAP, AAQ, AAR, AAS, AAT, AAU, AAV,
        AAW, AAX, AAY, AAZ, ABL, ABN, ACB, ADU, ALC, CUS, DEL, INV, ORI, PAC, PAI, PMD, PMT, PRD, PUR, QIN, REG,
        SIN, SUR, TXD, ZZZ,
    }

    /// <summary>Content codes of notes (ZUGFeRD code list).</summary>
    public enum ContentCodes { Unknown, EEV, WEV, VEV, ST1, ST2, ST3 }

    /// <summary>UN/ECE Recommendation 20 units.</summary>
    public enum QuantityCodes
    {
        Unknown, C62, H87, XPP, SET, PR, LS, HUR, MIN, DAY, WEE, MON, ANN, KGM, GRM, TNE, MTR, KMT, MTK, MTQ, LTR,
        KWH, P1,
    }

    /// <summary>ISO 3166-1 alpha-2.</summary>
    public enum CountryCodes
    {
        Unknown,
        AD, AE, AF, AG, AI, AL, AM, AO, AQ, AR, AS, AT, AU, AW, AX, AZ, BA, BB, BD, BE, BF, BG, BH, BI, BJ,
        BL, BM, BN, BO, BQ, BR, BS, BT, BV, BW, BY, BZ, CA, CC, CD, CF, CG, CH, CI, CK, CL, CM, CN, CO, CR,
        CU, CV, CW, CX, CY, CZ, DE, DJ, DK, DM, DO, DZ, EC, EE, EG, EH, ER, ES, ET, FI, FJ, FK, FM, FO, FR,
        GA, GB, GD, GE, GF, GG, GH, GI, GL, GM, GN, GP, GQ, GR, GS, GT, GU, GW, GY, HK, HM, HN, HR, HT, HU,
        ID, IE, IL, IM, IN, IO, IQ, IR, IS, IT, JE, JM, JO, JP, KE, KG, KH, KI, KM, KN, KP, KR, KW, KY, KZ,
        LA, LB, LC, LI, LK, LR, LS, LT, LU, LV, LY, MA, MC, MD, ME, MF, MG, MH, MK, ML, MM, MN, MO, MP, MQ,
        MR, MS, MT, MU, MV, MW, MX, MY, MZ, NA, NC, NE, NF, NG, NI, NL, NO, NP, NR, NU, NZ, OM, PA, PE, PF,
        PG, PH, PK, PL, PM, PN, PR, PS, PT, PW, PY, QA, RE, RO, RS, RU, RW, SA, SB, SC, SD, SE, SG, SH, SI,
        SJ, SK, SL, SM, SN, SO, SR, SS, ST, SV, SX, SY, SZ, TC, TD, TF, TG, TH, TJ, TK, TL, TM, TN, TO, TR,
        TT, TV, TW, TZ, UA, UG, UM, US, UY, UZ, VA, VC, VE, VG, VI, VN, VU, WF, WS, YE, YT, ZA, ZM, ZW,
    }

    /// <summary>ISO 4217.</summary>
    public enum CurrencyCodes
    {
        Unknown,
        AED, AFN, ALL, AMD, ANG, AOA, ARS, AUD, AWG, AZN, BAM, BBD, BDT, BGN, BHD, BIF, BMD, BND, BOB, BOV,
        BRL, BSD, BTN, BWP, BYN, BZD, CAD, CDF, CHE, CHF, CHW, CLF, CLP, CNY, COP, COU, CRC, CUC, CUP, CVE,
        CZK, DJF, DKK, DOP, DZD, EGP, ERN, ETB, EUR, FJD, FKP, GBP, GEL, GHS, GIP, GMD, GNF, GTQ, GYD, HKD,
        HNL, HRK, HTG, HUF, IDR, ILS, INR, IQD, IRR, ISK, JMD, JOD, JPY, KES, KGS, KHR, KMF, KPW, KRW, KWD,
        KYD, KZT, LAK, LBP, LKR, LRD, LSL, LYD, MAD, MDL, MGA, MKD, MMK, MNT, MOP, MRU, MUR, MVR, MWK, MXN,
        MXV, MYR, MZN, NAD, NGN, NIO, NOK, NPR, NZD, OMR, PAB, PEN, PGK, PHP, PKR, PLN, PYG, QAR, RON, RSD,
        RUB, RWF, SAR, SBD, SCR, SDG, SEK, SGD, SHP, SLE, SLL, SOS, SRD, SSP, STN, SVC, SYP, SZL, THB, TJS,
        TMT, TND, TOP, TRY, TTD, TWD, TZS, UAH, UGX, USD, USN, UYI, UYU, UYW, UZS, VED, VES, VND, VUV, WST,
        XAF, XAG, XAU, XBA, XBB, XBC, XBD, XCD, XDR, XOF, XPD, XPF, XPT, XSU, XTS, XUA, XXX, YER, ZAR, ZMW,
        ZWL,
    }

    /// <summary>Turns the enums above into the codes of the XML and back.</summary>
    internal static class Codes
    {
        /// <summary>The member whose name is exactly the code, or null.</summary>
        internal static T? ByName<T>(string code) where T : struct, Enum
        {
            code = code?.Trim();
            return Enum.TryParse(code, out T value) && value.ToString() == code ? value : (T?)null;
        }

        /// <summary>The value of a numeric code; a code without a member keeps its number.</summary>
        internal static T ByNumber<T>(string code) where T : struct, Enum
        {
            return int.TryParse(code?.Trim(), out int number) ? (T)Enum.ToObject(typeof(T), number) : default(T);
        }

        internal static string Number<T>(T value, string format = "0") where T : struct, Enum
        {
            return Convert.ToInt32(value).ToString(format);
        }

        internal static string Of(ElectronicAddressSchemeIdentifiers scheme)
        {
            return scheme == ElectronicAddressSchemeIdentifiers.EM ? "EM" : Number(scheme, "0000");
        }

        internal static ElectronicAddressSchemeIdentifiers ElectronicAddressScheme(string code)
        {
            return code?.Trim() == "EM" ? ElectronicAddressSchemeIdentifiers.EM : ByNumber<ElectronicAddressSchemeIdentifiers>(code);
        }

        internal static string Of(TaxExemptionReasonCodes code)
        {
            return code.ToString().Replace('_', '-');
        }

        internal static TaxExemptionReasonCodes? TaxExemptionReason(string code)
        {
            return ByName<TaxExemptionReasonCodes>(code?.Replace('-', '_'));
        }
    }
}
