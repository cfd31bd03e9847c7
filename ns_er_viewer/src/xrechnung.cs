/*
 * Holds a parsed invoice as an ordered list of text nodes, each tagged with a SubjectCodes value,
 * plus a seller party record. Generic enum helpers convert between enum values, their names and
 * their integers. Lookups that fail return the enum's zero value rather than throwing. The
 * per-enum extension classes just forward to these generic helpers.
 */
using System.Collections.Generic;
using s2industries.ZUGFeRD;

namespace ns_er_viewer {
    internal class xrechnung {
        /// <summary>
        /// Created empty in the constructor, so callers can add nodes straight away; Seller stays
        /// null until assigned.
        /// </summary>
        internal List<node> p_list_nodes;
        internal cls_Party_test Seller;

        internal xrechnung() {
            p_list_nodes = new List<node>();
        }
    }

    internal class node
    {
        internal SubjectCodes code;
        internal string content;

        internal node(string l_content, SubjectCodes l_code)
        {
            content = l_content;
            code = l_code;
        }
    }

    static class SubjectCodesExtensions
    {
        /// <summary>
        /// The receiver's value is ignored; the result depends only on s, so any SubjectCodes value
        /// can be used to call it.
        /// </summary>
        internal static SubjectCodes FromString(this SubjectCodes a, string s)
        {
            return s.StringToEnum<SubjectCodes>();
        }
        internal static string EnumToString(this SubjectCodes c)
        {
            return c.EnumToString<SubjectCodes>();
        }
    }

    internal static class EnumExtensions
    {
        /// <summary>
        /// The "g" format gives the member name, or the decimal number when no member matches.
        /// </summary>
        internal static string EnumToString<T>(this T value) where T : System.Enum
        {
            return value.ToString("g");
        }

        internal static T IntToEnum<T>(this int value) where T : System.Enum
        {
            // Only defined values are converted; for example, an int with no matching member falls
            // through to the zero value.
            if (System.Enum.IsDefined(typeof(T), value))
            {
                return (T)System.Enum.ToObject(typeof(T), value);
            }
            return default(T);
        }

        internal static T StringToEnum<T>(this string value) where T : System.Enum
        {
            try
            {
                // Enum.Parse is case-sensitive and also accepts numeric text, so "3" yields the
                // value 3 even when no member has that value.
                return (T)System.Enum.Parse(typeof(T), value);
            }
            catch
            {
                // Every failure, including a null or unknown name, becomes default(T), the zero
                // value, so a caller cannot tell it apart from a real zero member.
                return default(T);
            }
        }

        internal static int EnumToInt<T>(this T value) where T : System.Enum
        {
            // Boxing and then unboxing to int only works for int-backed enums; any other
            // underlying type throws InvalidCastException.
            return (int)(object)value;
        }
    }

    internal class cls_Party_test
    {
        #region Properties
        internal global::s2industries.ZUGFeRD.GlobalID ID { get; set; }
        internal string Name { get; set; }
        internal string Description { get; set; }
        internal string ContactName { get; set; }
        internal string City { get; set; }
        internal string Postcode { get; set; }
        internal CountryCodes Country { get; set; }
        internal string Street { get; set; }
        internal global::s2industries.ZUGFeRD.GlobalID GlobalID { get; set; }
        internal string AddressLine3 { get; set; }
        internal string CountrySubdivisionName { get; set; }
        internal global::s2industries.ZUGFeRD.LegalOrganization SpecifiedLegalOrganization { get; set; }
        #endregion
    }

    /// <summary>
    /// Extensions for enum AccountingAccountTypeCodes
    /// </summary>
    static class AccountingAccountTypeCodesExtensions
    {
        /// <summary>
        /// Convert something into a AccountingAccountTypeCodes
        /// </summary>
        /// <param name="a">AccountingAccountTypeCodes</param>
        /// <param name="s">string</param>
        static AccountingAccountTypeCodes FromString(this AccountingAccountTypeCodes a, string s)
        {
            return s.StringToEnum<AccountingAccountTypeCodes>();
        }

        static string EnumToString(this AccountingAccountTypeCodes c)
        {
            return c.EnumToString<AccountingAccountTypeCodes>();
        }
    }

    /// <summary>
    /// Extensions for AdditionalReferencedDocumentTypeCode
    /// </summary>
    static class AdditionalReferencedDocumentTypeCodeExtensions
    {
        /// <summary>
        /// Convert something into a AdditionalReferencedDocumentTypeCode
        /// </summary>
        /// <param name="a">AdditionalReferencedDocumentTypeCode</param>
        /// <param name="s">string</param>
        static AdditionalReferencedDocumentTypeCode FromString(this AdditionalReferencedDocumentTypeCode a, string s)
        {
            return s.StringToEnum<AdditionalReferencedDocumentTypeCode>();
        }

        static string EnumValueToString(this AdditionalReferencedDocumentTypeCode t)
        {
            // Gives the numeric code as text; for example, a member with value 50 becomes "50".
            return (t.EnumToInt()).ToString();
        }

        static string EnumToString(this AdditionalReferencedDocumentTypeCode t)
        {
            return t.EnumToString<AdditionalReferencedDocumentTypeCode>();
        }
    }
}
