using System;
using System.Globalization;

namespace ns_er_viewer
{
    /// <summary>
    /// A date field of the invoice: its name, the text as read from the XML, the date format code
    /// (2 = "yyyy-MM-dd" as in UBL, 102 = "yyyyMMdd" as in CII) and the date read from it
    /// (null when the text does not match the format).
    /// </summary>
    internal class cls_typ_date
    {
        internal string p_name { get; set; } = null;
        internal string p_text { get; set; } = null;
        internal int p_format { get; set; } = 0;
        internal DateTime? p_datum { get; set; } = null;

        internal cls_typ_date(string l_name, string l_text, int l_format)
        {
            DateTime l_datum = DateTime.MinValue;

            p_name = l_name;
            p_text = l_text;
            p_format = l_format;

            p_datum = null;
            if (DateTime.TryParseExact(l_text?.Trim(), l_format == 102 ? "yyyyMMdd" : "yyyy-MM-dd",
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out l_datum))
            {
                p_datum = l_datum;
            }
        }
    }
}
