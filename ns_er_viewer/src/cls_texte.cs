/*
 * Static string helpers that cut substrings, format numbers as text with two decimals, convert
 * dates from XML nodes, build time stamps, wrap text into plain or bulleted lines, strip
 * whitespace and quotes, and turn discount terms into a payment note. No method here calls another
 * method of this class. Most of them start with cls_startwerte.p_v_default. Where string.Format is
 * wrapped in try, a caught exception goes to cls_try.p_f_err with the step counter v_z as text,
 * and the result is stored in the shared flag cls_statics.p_eigenschaften.p_stop, so the caller
 * gets a null or empty string instead of the exception. Number and date parsing follows the
 * current culture, except the yyyyMMdd code in the XML date method.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Text.RegularExpressions;

namespace ns_er_viewer
{
    /// <summary>
    /// Every method is internal static and the class has no fields. The only shared state written
    /// is on cls_statics.p_eigenschaften: p_stop in the error paths, and p_dummy in the substring
    /// method.
    /// </summary>
    class cls_texte
    {
        #region diverse_methoden_mit_rueckgabe
        #region p_f_datum_zeit_string

        /// <summary>
        /// Time stamp such as "20240131_142530" that sorts in time order, for use in names.
        /// </summary>
        internal static string p_f_datum_zeit_string()
        {
            cls_startwerte.p_v_default();

            string v_datum_string = null;
            // v_z counts the steps inside the try block and goes to the error handler as text, so
            // it names the failing step. There is one step here, so it is 1 on failure.
            int v_z = 0;

            try
            {
                v_z++;
                // The pattern pads every part to a fixed width (four-digit year, 24-hour clock),
                // so the 15-character results sort in time order when compared as text.
                v_datum_string = string.Format("{0:yyyyMMdd_HHmmss}",
                    DateTime.Now);
            }
            catch (Exception v_ex)
            {
                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err(v_ex, false, true, false,
                    string.Format("{0}", v_z)
                    );
            }
            // The result is null when formatting failed, because v_datum_string is only assigned
            // inside the try block.
            return v_datum_string;
        }
        #endregion
        #region p_f_substring_li

        /// <summary>
        /// Takes part of a string. A positive count takes that many characters from l_start. A
        /// negative count drops that many characters from the end, ignoring l_start. A count of 0
        /// returns an empty string, as does null or empty input.
        /// </summary>
        internal static string p_f_substring_li(string l_text_uebergabe, int l_start, int l_anzahl = 0)
        {
            cls_startwerte.p_v_default();

            string v_text = null;
            int v_string_length = 0;
            int v_zahl_l_anzahl_wert = 0;
            int v_zahl_l_anzahl_wert_2 = 0;
            int v_i = 0;
            // v_return starts empty and is replaced only by a non-empty cut, so every rejected
            // input ends as an empty string, never null.
            string v_return = null;
            int v_z = 0;
            byte v_do_b = 0;
            byte v_do_c = 0;

            v_return = string.Empty;
            v_do_b = 1;
            v_do_c = 1;
            // v_do_b and v_do_c make a for loop whose body runs at most once. Each break acts as a
            // jump to the shared result handling after the loop.
            for (; v_do_c == v_do_b; v_do_c++)
            {
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                v_z++;

                if (string.IsNullOrEmpty(l_text_uebergabe))
                {
                    // For null or empty input the result of cls_stop.p_f_err is stored in p_stop,
                    // and the next check leaves the loop, so an empty string is returned.
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(false, false, false,
                            string.Format("{0}", v_z)
                            );
                }
                if (string.IsNullOrEmpty(l_text_uebergabe))
                {
                    break;
                }

                v_string_length = 0;
                v_string_length = l_text_uebergabe.Length;
                v_zahl_l_anzahl_wert = 0;
                v_zahl_l_anzahl_wert = Math.Abs(l_start);
                v_zahl_l_anzahl_wert_2 = 0;
                v_zahl_l_anzahl_wert_2 = Math.Abs(l_anzahl);

                // Rejects only a start beyond the length; the absolute value is used, so a
                // negative start passes here.
                if (v_string_length < v_zahl_l_anzahl_wert)
                {
                    // Example with "abcdef" (length 6): a start of 7 leaves here. A start of 6
                    // passes, and with a positive count Substring(6) yields an empty text, so the
                    // result is still empty.
                    break;
                }

                v_text = string.Empty;
                // Example: "abcdef" with start 2 and count 3 gives "cde", since 3 fits into the 4
                // characters left. With count 10 the second branch takes the rest and gives
                // "cdef". A negative start with a positive count matches neither branch and
                // returns empty.
                if (l_anzahl > 0)
                {
                    // Checks the count against length minus start; a larger count takes the rest
                    // from start.
                    if ((l_start >= 0) && (l_anzahl <= v_string_length - l_start))
                    {
                        v_text = string.Empty;
                        v_text = l_text_uebergabe.Substring(l_start, l_anzahl);
                        break;
                    }
                    else if ((l_start >= 0) && (l_anzahl > v_string_length - l_start))
                    {
                        v_text = string.Empty;
                        v_text = l_text_uebergabe.Substring(l_start);
                        break;
                    }
                }
                if (l_anzahl < 0)
                {
                    // Example: "abcdef" with start 3 and count -2 still gives "abcd", because only
                    // the range check above looks at the start. A negative start with a negative
                    // count skips this branch and returns empty.
                    if ((l_start >= 0) && (l_anzahl < 0))
                    {
                        v_text = string.Empty;
                        v_text = l_text_uebergabe.Substring(l_start);
                        v_i = 0;
                        v_i = l_text_uebergabe.Length;
                        // Example: "abcdef" with count -2 gives "abcd". A count larger in
                        // magnitude than the length makes the length negative and throws.
                        v_text = l_text_uebergabe.Substring(0, v_i + l_anzahl);
                        break;
                    }
                }
            }
            v_do_c = 0;

            // A count of 0 reaches this point with v_text still empty. A start beyond the length
            // reaches it with v_text still null. Both cases keep the empty v_return.
            if (!string.IsNullOrEmpty(v_text))
            {
                v_return = v_text;
            }
            return v_return;
        }

        #endregion
        #region p_f_string_als_zahl_formatierung_waehrung

        /// <summary>
        /// Formats a numeric string with grouping and two decimals, such as "1234.5" giving
        /// "1.234,50" under a culture that uses "," for decimals. More than one "." yields an empty
        /// string, null or empty input yields null, and an unparsable value yields an empty string.
        /// </summary>
        internal static string p_f_string_als_zahl_formatierung_waehrung(string l_text)
        {
            cls_startwerte.p_v_default();

            string[] v_split_array = null;
            double v_zahl = 0;
            int v_anzahl_trennzeichen = 0;
            bool v_wurde_konvertiert = false;
            string v_text = null;
            int v_z = 0;

            v_text = string.Empty;

            if (string.IsNullOrEmpty(l_text))
            {
                return null;
            }
            // Example: "1.234.5" splits into three parts and returns an empty string at once,
            // while "1234.5" splits into two and goes on.
            v_split_array = l_text.Split('.');
            v_anzahl_trennzeichen =
                v_split_array.Length;

            if (v_anzahl_trennzeichen > 2)
            {
                return v_text;
            }

            // When both "." and "," are present, the text is parsed as is, so it is read as
            // already in the current culture's grouping form.
            if (l_text.Contains("."))
            {
                if (l_text.Contains(","))
                {
                    v_wurde_konvertiert = false;
                    // Parsing uses the current culture. Example: under a culture with "." for
                    // grouping and "," for decimals, "1.234,5" parses as 1234.5 and formats as
                    // "1.234,50".
                    v_wurde_konvertiert =
                        double.TryParse(l_text, out v_zahl);
                    if (v_wurde_konvertiert)
                    {
                        try
                        {
                            v_z++;
                            v_text = string.Format("{0:#,##0.00}", v_zahl);
                        }
                        catch (Exception v_ex)
                        {
                            cls_statics.p_eigenschaften.p_stop =
                                cls_try.p_f_err(v_ex, false, true, false,
                                    string.Format("{0}", v_z)
                                    );
                        }
                        // When the mixed text fails to parse, control does not return here. It
                        // falls through to the replacement path below, which parses the changed
                        // text again.
                        return v_text;
                    }
                }
            }

            // Otherwise a lone "." is treated as the decimal point by turning it into the current
            // culture's decimal separator.
            l_text = l_text.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            v_zahl = 0;
            v_wurde_konvertiert = false;
            // Example under a culture with "," for decimals: "1234.5" becomes "1234,5", parses as
            // 1234.5 and formats as "1.234,50". Under a culture whose decimal separator is "." the
            // replacement changes nothing.
            v_wurde_konvertiert =
                double.TryParse(l_text, out v_zahl);

            if (!v_wurde_konvertiert)
            {
                return v_text;
            }
            try
            {
                v_z++;
                // The pattern "#,##0.00" groups thousands with the current culture's separator,
                // always writes two decimals, rounding any extra ones, and keeps at least one
                // digit before the decimal point.
                v_text = string.Format("{0:#,##0.00}", v_zahl);
            }
            catch (Exception v_ex)
            {
                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err(v_ex, false, true, false,
                        string.Format("{0}", v_z)
                        );
            }
            v_split_array = null;

            return v_text;
        }
        #endregion
        #region p_f_double_als_string_zahl_formatierung_waehrung

        /// <summary>
        /// Formats with thousands grouping and exactly two decimals in the current culture.
        /// Example: 1234.567 gives "1,234.57" under a culture with "," grouping and "." decimals.
        /// If formatting throws, the result is an empty string.
        /// </summary>
        internal static string p_f_double_als_string_zahl_formatierung_waehrung(double l_zahl)
        {
            cls_startwerte.p_v_default();
            string v_text = null;
            int v_z = 0;

            v_text = string.Empty;
            try
            {
                v_z++;
                v_text = string.Format("{0:#,##0.00}", l_zahl);
            }
            catch (Exception v_ex)
            {
                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err(v_ex, false, true, false,
                        string.Format("{0}", v_z)
                        );
            }

            return v_text;
        }
        #endregion
        #region p_f_decimal_als_string_zahl_formatierung_waehrung

        /// <summary>
        /// A null value formats as an empty string through string.Format.
        /// </summary>
        internal static string p_f_decimal_als_string_zahl_formatierung_waehrung(decimal? l_zahl)
        {
            cls_startwerte.p_v_default();
            string v_text = null;
            int v_z = 0;

            v_text = string.Empty;
            try
            {
                v_z++;
                // Example: 0.5m gives "0.50", because the "0" before the point forces a leading
                // digit and ".00" forces two decimals.
                v_text = string.Format("{0:#,##0.00}", l_zahl);
            }
            catch (Exception v_ex)
            {
                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err(v_ex, false, true, false,
                        string.Format("{0}", v_z)
                        );
            }

            return v_text;
        }
        #endregion
        #region p_f_zahl
        /// <summary>
        /// Like the currency formatter but returns the culture's default number text, with no
        /// grouping and no fixed decimals.
        /// </summary>
        internal static string p_f_zahl(string l_text)
        {
            cls_startwerte.p_v_default();

            string[] v_split_array = null;
            string v_text = null;
            double v_zahl = 0;
            int v_anzahl_trennzeichen = 0;
            bool v_wurde_konvertiert = false;
            string v_rueckgab = null;

            v_rueckgab = string.Empty;

            if (string.IsNullOrEmpty(l_text))
            {
                return null;
            }
            v_split_array = l_text.Split('.');
            v_anzahl_trennzeichen =
                v_split_array.Length;

            if (v_anzahl_trennzeichen > 2)
            {
                return v_rueckgab;
            }
            // Unlike the currency formatter, text holding both "." and "," gets no separate parse
            // as is. The "." is always replaced, so under a culture with "," decimals, "1.234,5"
            // becomes "1,234,5" before parsing.
            v_text = l_text.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            v_zahl = 0;
            v_wurde_konvertiert = false;
            v_wurde_konvertiert =
                double.TryParse(v_text, out v_zahl);

            if (v_wurde_konvertiert)
            {
                // Convert.ToString uses the current culture's default form without fixed decimals.
                // Example under a culture with "," decimals: "1234.50" becomes "1234,50", parses
                // as 1234.5, and returns "1234,5" with the trailing zero gone.
                v_rueckgab = Convert.ToString(v_zahl);
            }

            v_split_array = null;
            return v_rueckgab;
        }
        #endregion
        #region p_f_xml_text_aufbereiten

        /// <summary>
        /// Trims trailing white space. TrimEnd already removes a trailing CR LF, so the second
        /// check does not match after it.
        /// </summary>
        internal static string p_f_xml_text_aufbereiten(string l_xml_text)
        {
            cls_startwerte.p_v_default();

            string v_fehler = null;

            v_fehler = string.Empty;
            if (string.IsNullOrEmpty(l_xml_text))
            {
                return l_xml_text;
            }

            v_fehler = string.Empty;
            v_fehler = l_xml_text;
            v_fehler = v_fehler.TrimEnd();
            if (v_fehler.EndsWith("\r\n"))
            {
                v_fehler = v_fehler.Substring(0, v_fehler.Length - 2);
                v_fehler = v_fehler.TrimEnd();
            }
            return v_fehler;
        }

        #endregion
        #region p_f_csv_text_statt_datum_aufbereiten

        /// <summary>
        /// Replaces every "." with "_", so "a.b.c" gives "a_b_c". Null and empty input are returned
        /// unchanged.
        /// </summary>
        internal static string p_f_csv_text_statt_datum_aufbereiten(string l_text)
        {
            cls_startwerte.p_v_default();

            string v_text = null;

            v_text = string.Empty;
            if (string.IsNullOrEmpty(l_text))
            {
                return l_text;
            }

            v_text = string.Empty;
            v_text = l_text.Replace(".", "_");
            return v_text;
        }

        #endregion
        #region p_f_text_in_anfuehrungszeichen_korrektur

        /// <summary>
        /// l_text must not be null. A lone quote character becomes an empty string after the first
        /// step.
        /// </summary>
        internal static string p_f_text_in_anfuehrungszeichen_korrektur(string l_text)
        {
            cls_startwerte.p_v_default();

            // Each end is checked on its own, so text quoted on one side only still loses that
            // quote: a leading quote before abc gives "abc". Only one quote per end is removed, so
            // doubled quotes keep their inner pair.
            if (l_text.StartsWith("\""))
            {
                l_text = l_text.Substring(1);
            }

            if (l_text.EndsWith("\""))
            {
                l_text = l_text.Substring(0, l_text.Length - 1);
            }

            return l_text;
        }

        #endregion
        #region p_f_xml_node_datum_umwandeln

        /// <summary>
        /// Turns a date node into a 10-character date string. Without a format="..." in the inner
        /// XML, any text DateTime.TryParse accepts is used. With one, only code 102 (yyyyMMdd) is
        /// parsed. Every failure returns the raw node text.
        /// </summary>
        internal static string p_f_xml_node_datum_umwandeln(XmlNode l_xml_node)
        {
            cls_startwerte.p_v_default();

            DateTime v_datum;
            v_datum = default(DateTime);
            string v_node_text = null;
            string v_innner_xml = null;
            string v_format_text = null;
            int v_zahl = 0;
            int v_zaehl = 0;
            bool v_erfolg = false;
            string v_return = null;
            byte v_do_b = 0;
            byte v_do_c = 0;
            byte v_do_d = 0;

            v_return = string.Empty;
            v_do_b = 1;
            v_do_c = 1;
            // First single-pass loop: it only checks for a null node. It also breaks when p_stop
            // is already true at this point for any reason. In that case the conversion below is
            // skipped and an empty string is returned.
            for (; v_do_c == v_do_b; v_do_c++)
            {
                v_zaehl++;
                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, 
                        string.Format("{0}", v_zaehl)
                        );
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            v_do_c = 0;
            // When the null check above set the stop flag, v_do_b becomes 0 and the second loop
            // body never runs, so InnerText is never read from a null node.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                v_do_b = 0;
            }
            v_do_d = 1;
            for (; v_do_d == v_do_b; v_do_d++)
            {
                v_node_text = string.Empty;
                v_node_text = l_xml_node.InnerText;

                v_innner_xml = string.Empty;
                v_innner_xml = l_xml_node.InnerXml;

                if (!v_innner_xml.Contains("format=\""))
                {
                    // Without a format attribute the node text is parsed with the current culture,
                    // and the date part is taken from the culture's default DateTime text, using
                    // the same 10-character cut as at the end of the method.
                    v_erfolg = DateTime.TryParse(v_node_text, out v_datum);
                    if (!v_erfolg)
                    {
                        v_return = v_node_text;
                        break;
                    }
                    v_return = Convert.ToString(v_datum).Substring(0, 10);
                    break;
                }
                int v_k = 0;
                v_k = v_innner_xml.IndexOf("format=\"");
                // Takes the text between format=" and the next double quote, so inner XML
                // containing format="102" yields "102" for the integer parse below.
                v_format_text = v_innner_xml.Substring(v_k + "format=\"".Length);
                v_k = v_format_text.IndexOf("\"");
                v_format_text = v_format_text.Substring(0, v_k);

                v_zahl = 0;
                // A format value that is not an integer falls back to returning the node text
                // unchanged.
                v_erfolg = Int32.TryParse(v_format_text, out v_zahl);

                if (!v_erfolg)
                {
                    v_return = v_node_text;
                    break;
                }

                // Codes other than 102 are not parsed, so the node text is returned below.
                v_erfolg = false;
                // Codes 101, 103 and 104 only call cls_meldungen.p_v_hier_noch_mal_pruefen and
                // leave v_erfolg false.
                if (v_zahl == 101)
                {
                    // 201020
                    cls_meldungen.p_v_hier_noch_mal_pruefen();
                }
                else if (v_zahl == 102)
                {
                    // yyyymmdd
                    v_erfolg = DateTime.TryParseExact(v_node_text, "yyyyMMdd",
                            CultureInfo.CreateSpecificCulture("de-DE"),
                            DateTimeStyles.None, out v_datum);
                }
                else if (v_zahl == 103)
                {
                    // 102029 >important date/time expression< yyyyMMdd
                    cls_meldungen.p_v_hier_noch_mal_pruefen();
                }
                else if (v_zahl == 104)
                {
                    // 202020
                    cls_meldungen.p_v_hier_noch_mal_pruefen();
                }

                if (!v_erfolg)
                {
                    v_return = v_node_text;
                    break;
                }
                // Substring(0, 10) assumes the culture's date part is 10 characters, as in
                // "31.12.2024"; a shorter date format would cut into the time part.
                v_return = Convert.ToString(v_datum).Substring(0, 10);
            }
            v_do_d = 0;

            // v_return stays empty only when the node was null or p_stop was set. Every path
            // through the second loop assigns it.
            return v_return;
        }
        #endregion
        #region p_f_text_umbrechen

        /// <summary>
        /// Wraps at the last space within each chunk of l_max_zeichenlaenge characters. Text
        /// not longer than the limit is returned as is.
        /// </summary>
        internal static string p_f_text_umbrechen(string l_uebergabe_text, int l_max_zeichenlaenge)
        {
            cls_startwerte.p_v_default();

            List<string> v_strings = null;
            string v_rest = null;
            string v_teilstring = null;
            string v_erg = null;

            int v_string_laenge = 0;
            int v_rex_pos = 0;
            string v_return = null;

            v_return = string.Empty;
            v_string_laenge = 0;
            // l_uebergabe_text must not be null. The limit must be at least 1 so that each pass of
            // the loop below shortens v_rest.
            v_string_laenge = l_uebergabe_text.Length;
            // Example with limit 10 and "aaaa bbbb cccc dd" (17 characters): the first chunk "aaaa
            // bbbb " has its last space at index 9, so "aaaa bbbb" is emitted. The rest "cccc dd"
            // fits, giving two lines.
            if (v_string_laenge <= l_max_zeichenlaenge)
            {
                v_return = l_uebergabe_text;
            }
            else
            {
                v_strings = null;
                v_strings = new List<string>();

                v_erg = string.Empty;
                v_rest = string.Empty;
                v_rest = l_uebergabe_text;

                // Only text longer than the limit reaches this loop; v_erg is only filled inside.
                while (v_rest.Length > l_max_zeichenlaenge)
                {
                    v_teilstring = string.Empty;
                    v_teilstring = v_rest.Substring(0, l_max_zeichenlaenge);

                    v_rex_pos = 0;
                    // A space at index 0 of a chunk gives position 0, which emits an empty line
                    // and drops that single space.
                    v_rex_pos = v_teilstring.LastIndexOf(" ");
                    // A chunk without any space (a long word or link) is cut at the limit: a
                    // space put there is taken as the break.
                    if (v_rex_pos < 0)
                    {
                        // Example with limit 5 and "abcdefgh": the chunk "abcde" has no space, so
                        // a space is inserted at index 5. "abcde" is emitted and "fgh" is left for
                        // the next line.
                        v_rest = v_rest.Insert(l_max_zeichenlaenge, " ");
                        v_rex_pos = l_max_zeichenlaenge;
                    }

                    v_strings.Add(v_rest.Substring(0, v_rex_pos));

                    v_erg = v_erg + v_rest.Substring(0, v_rex_pos) + Environment.NewLine;

                    // Skipping one character past the break drops exactly the break space. Any
                    // further spaces right after it stay at the start of the next line.
                    v_rest = v_rest.Substring(v_rex_pos + 1);

                    if (v_rest.Length <= l_max_zeichenlaenge)
                    {
                        v_erg += v_rest;
                        v_strings.Add(v_rest);
                        break;
                    }
                }
                v_return = v_erg;
            }
            return v_return;
        }
        #endregion
        #region p_f_text_umbrechen_v2

        /// <summary>
        /// Same wrap as above, but the first line is prefixed "- " and later lines are indented by
        /// two spaces to form a bullet.
        /// </summary>
        internal static string p_f_text_umbrechen_v2(string l_uebergabe_text, int l_max_zeichenlaenge)
        {
            cls_startwerte.p_v_default();

            List<string> v_strings = null;
            string v_rest = null;
            string v_teilstring = null;
            string v_erg = null;
            int v_string_laenge = 0;
            int v_rex_pos = 0;
            int v_zaehler = 0;
            string v_return = null;

            v_return = string.Empty;
            v_string_laenge = 0;
            v_string_laenge = l_uebergabe_text.Length;
            if (v_string_laenge <= l_max_zeichenlaenge)
            {
                // The "- " prefix is added after wrapping, so output lines can be up to two
                // characters longer than l_max_zeichenlaenge.
                v_return = "- " + l_uebergabe_text;
            }
            else
            {
                v_strings = null;
                v_strings = new List<string>();

                v_rest = string.Empty;
                v_rest = l_uebergabe_text;

                // Only text longer than the limit reaches this loop, so the list gets filled.
                while (v_rest.Length > l_max_zeichenlaenge)
                {
                    v_teilstring = string.Empty;
                    v_teilstring = v_rest.Substring(0,l_max_zeichenlaenge);

                    v_rex_pos = 0;
                    v_rex_pos = v_teilstring.LastIndexOf(" ");
                    if (v_rex_pos < 0)
                    {
                        v_rest = v_rest.Insert(l_max_zeichenlaenge, " ");
                        v_rex_pos = l_max_zeichenlaenge;
                    }

                    // The wrap steps match the plain variant above, including the inserted space
                    // when a chunk has no space. Only the collecting into v_strings differs.
                    v_strings.Add(v_rest.Substring(0, v_rex_pos));
                    v_rest = v_rest.Substring(v_rex_pos + 1);

                    if (v_rest.Length <= l_max_zeichenlaenge)
                    {
                        v_strings.Add(v_rest);
                        break;
                    }
                }

                v_erg = string.Empty;
                v_zaehler = 0;
                // Example with limit 10 and "aaaa bbbb cccc dd": the list holds "aaaa bbbb" and
                // "cccc dd", giving "- aaaa bbbb", a new line, then "  cccc dd".
                foreach(string v_string in v_strings)
                {
                    v_zaehler++;
                    if (v_zaehler == 1)
                    {
                        v_erg = "- " + v_string;
                    }
                    else
                    {
                        v_erg = v_erg + Environment.NewLine + "  " + v_string;
                    }
                }
                v_return = v_erg;
            }
            v_strings = null;
            return v_return;
        }
        #endregion
        #region p_f_text_umbrechen_v3

        /// <summary>
        /// Wraps each CR LF separated line as its own bullet. Lines starting with "§" get an indent
        /// instead of "- ", and continuation lines are always indented.
        /// </summary>
        internal static string p_f_text_umbrechen_v3(string l_uebergabe_text, int l_max_zeichenlaenge)
        {
            cls_startwerte.p_v_default();

            List<string> v_strings = null;
            string[] v_params = null;
            string v_rest = null;
            string v_teilstring = null;
            string v_erg = null;
            int v_string_laenge = 0;
            int v_rex_pos = 0;
            int v_zaehler = 0;
            string v_return = null;

            v_return = string.Empty;
            v_params = null;
            // Regex.Split with the pattern "\r\n" splits only on CR LF, so lines ending in a lone
            // LF stay joined and are wrapped as one. Empty input still yields one empty line,
            // which becomes "- ".
            v_params = Regex.Split(l_uebergabe_text, "\r\n");

            foreach (string v_param in v_params)
            {
                v_string_laenge = 0;
                v_string_laenge = v_param.Length;
                if (v_string_laenge <= l_max_zeichenlaenge)
                {
                    // An empty v_return marks the first output line, which gets no leading new
                    // line. Each later input line starts on a new line. An empty input line in the
                    // middle produces a lone "- ".
                    if (string.IsNullOrEmpty(v_return))
                    {
                        // The "§" itself is kept and only the bullet is swapped for two spaces, so
                        // a line "§ 3" gives "  § 3".
                        if (!v_param.StartsWith("§"))
                        {
                            v_return = "- " + v_param;
                        }
                        else
                        {
                            v_return = "  " + v_param;
                        }
                    }
                    else
                    {
                        if (!v_param.StartsWith("§"))
                        {
                            v_return = v_return + Environment.NewLine + "- " + v_param;
                        }
                        else
                        {
                            v_return = v_return + Environment.NewLine + "  " + v_param;
                        }
                    }
                }
                else
                {
                    v_strings = null;
                    // The list is rebuilt for each long input line, so pieces of one line never
                    // mix with another. The wrap steps match the other variants, including the
                    // inserted space when a chunk has no space.
                    v_strings = new List<string>();

                    v_rest = string.Empty;
                    v_rest = v_param;

                    while (v_rest.Length > l_max_zeichenlaenge)
                    {
                        v_teilstring = string.Empty;
                        v_teilstring = v_rest.Substring(0, l_max_zeichenlaenge);

                        v_rex_pos = 0;
                        v_rex_pos = v_teilstring.LastIndexOf(" ");
                        if (v_rex_pos < 0)
                        {
                            v_rest = v_rest.Insert(l_max_zeichenlaenge, " ");
                            v_rex_pos = l_max_zeichenlaenge;
                        }

                        v_strings.Add(v_rest.Substring(0, v_rex_pos));
                        v_rest = v_rest.Substring(v_rex_pos + 1);

                        if (v_rest.Length <= l_max_zeichenlaenge)
                        {
                            v_strings.Add(v_rest);
                            break;
                        }
                    }

                    v_zaehler = 0;
                    foreach (string v_string in v_strings)
                    {
                        v_zaehler++;
                        if (v_zaehler == 1)
                        {
                            if (string.IsNullOrEmpty(v_return))
                            {
                                // Only the first piece of a wrapped line is checked for "§". Every
                                // later piece gets the two-space indent, since both branches below
                                // add the same text.
                                if (!v_string.StartsWith("§"))
                                {
                                    v_return = "- " + v_string;
                                }
                                else
                                {
                                    v_return = "  " + v_string;
                                }
                            }
                            else
                            {
                                if (!v_string.StartsWith("§"))
                                {
                                    v_return = v_return + Environment.NewLine + "- " + v_string;
                                }
                                else
                                {
                                    v_return = v_return + Environment.NewLine + "  " + v_string;
                                }
                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(v_return))
                            {
                                if (!v_string.StartsWith("§"))
                                {
                                    v_return = "  " + v_string;
                                }
                                else
                                {
                                    v_return = "  " + v_string;
                                }
                            }
                            else
                            {
                                if (!v_string.StartsWith("§"))
                                {
                                    v_return = v_return + Environment.NewLine + "  " + v_string;
                                }
                                else
                                {
                                    v_return = v_return + Environment.NewLine + "  " + v_string;
                                }
                            }
                        }
                    }
                }
            }
            v_strings = null;
            return v_return;
        }
        #endregion
        #region p_f_format_1_parameter
        /// <summary>
        /// Wraps string.Format with one argument. A format error, such as a placeholder {1} with
        /// only one argument, or a null format string, is caught and passed to the error handler,
        /// and null is returned. Unlike most methods here, it does not call p_v_default.
        /// </summary>
        internal static string p_f_format_1_parameter(string l_format_string, object l_parameter_1)
        {
            string v_text = null;
            int v_z = 0;

            try
            {
                v_z++;
                v_text = string.Format(l_format_string, l_parameter_1);
            }
            catch (Exception v_ex)
            {
                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err(v_ex, false, true, false,
                        string.Format("{0}", v_z)
                        );
            }
            return v_text;
        }
        #endregion
        #region p_f_format_2_parameter
        /// <summary>
        /// Same as the one-argument wrapper, with placeholders {0} and {1} available. A higher
        /// index throws, is caught, and null is returned.
        /// </summary>
        internal static string p_f_format_2_parameter(string l_format_string, object l_parameter_1, object l_parameter_2)
        {
            string v_text = null;
            int v_z = 0;

            try
            {
                v_z++;
                v_text = string.Format(l_format_string, l_parameter_1, l_parameter_2);
            }
            catch (Exception v_ex)
            {
                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err(v_ex, false, true, false,
                        string.Format("{0}", v_z)
                        );
            }

            return v_text;
        }
        #endregion
        #region p_f_format_3_parameter
        /// <summary>
        /// Same as the one-argument wrapper, with placeholders {0} to {2} available. A higher index
        /// throws, is caught, and null is returned.
        /// </summary>
        internal static string p_f_format_3_parameter(string l_format_string, object l_parameter_1, object l_parameter_2, object l_parameter_3)
        {
            string v_text = null;
            int v_z = 0;

            try
            {
                v_z++;
                v_text = string.Format(l_format_string, l_parameter_1, l_parameter_2, l_parameter_3);
            }
            catch (Exception v_ex)
            {
                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err(v_ex, false, true, false,
                        string.Format("{0}", v_z)
                        );
            }

            return v_text;
        }
        #endregion
        #region p_f_format_4_parameter
        /// <summary>
        /// Same as the one-argument wrapper, with placeholders {0} to {3} available. A higher index
        /// throws, is caught, and null is returned.
        /// </summary>
        internal static string p_f_format_4_parameter(string l_format_string, object l_parameter_1, object l_parameter_2, object l_parameter_3, object l_parameter_4)
        {
            string v_text = null;
            int v_z = 0;

            try
            {
                v_z++;
                v_text = string.Format(l_format_string, l_parameter_1, l_parameter_2, l_parameter_3, l_parameter_4);
            }
            catch (Exception v_ex)
            {
                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err(v_ex, false, true, false,
                        string.Format("{0}", v_z)
                        );
            }

            return v_text;
        }
        #endregion
        #region p_f_text_nur_zahlen

        /// <summary>
        /// Keeps only the digits 0-9, plus "." when allowed; signs, commas and all other characters
        /// are dropped. l_text must not be null.
        /// </summary>
        internal static string p_f_text_nur_zahlen(string l_text, bool l_dezimalpunkt_erlaubt)
        {
            cls_startwerte.p_v_default();

            TextReader v_tr = null;
            StringBuilder v_sb = null;
            int v_zeichen = 0;
            string v_text = null;

            v_sb = null;
            v_sb = new StringBuilder();

            using (TextReader v_tr_2 =
                new StringReader(l_text))
            {
                v_tr = v_tr_2;
                // Peek returns -1 only at the end of the text, so every character is read once, in
                // order.
                while (v_tr.Peek() > -1)
                {
                    v_zeichen = 0;
                    v_zeichen = v_tr.Read();

                    if (l_dezimalpunkt_erlaubt)
                    {
                        if (v_zeichen == '.')
                        {
                            v_sb.Append((char)v_zeichen);
                            continue;
                        }
                    }

                    // Characters are compared by code, so digits from other scripts lie above '9'
                    // and are dropped. Example: "-1,234.5 €" gives "12345", or "1234.5" when the
                    // point is allowed. Several points are all kept, so "1.2.3" stays "1.2.3".
                    if (v_zeichen < '0')
                    {
                        continue;
                    }

                    if (v_zeichen > '9')
                    {
                        continue;
                    }

                    v_sb.Append((char)v_zeichen);
                }
            }
            v_text = v_sb.ToString();

            v_tr = null;
            v_sb = null;

            return v_text;
        }

        #endregion
        #region p_f_string_array_zu_string

        /// <summary>
        /// Joins the non-empty entries with new lines; the trailing Environment.NewLine is removed.
        /// </summary>
        internal static string p_f_string_array_zu_string(string[] l_string_array)
        {
            cls_startwerte.p_v_default();
            string v_rueckgabe_string = null;

            v_rueckgabe_string = string.Empty;
            // l_string_array must not be null. Example: {"a", null, "", "b"} gives "a", a new
            // line, then "b". An array with no non-empty entries gives an empty string.
            foreach (string v_text in l_string_array)
            {
                if (!string.IsNullOrEmpty(v_text))
                {
                    v_rueckgabe_string = v_rueckgabe_string + v_text + Environment.NewLine;
                }
            }

            if (!string.IsNullOrEmpty(v_rueckgabe_string))
            {
                v_rueckgabe_string = v_rueckgabe_string.Substring(0, v_rueckgabe_string.Length - Environment.NewLine.Length);
            }

            return v_rueckgabe_string;
        }
        #endregion
        #region p_f_string_bereinigen_v1

        /// <summary>
        /// Turns CR LF and tabs into spaces, then collapses runs of spaces to one. Example: "a", CR
        /// LF, tab, "b" becomes "a  b" and then "a b". A lone CR or LF is kept, leading and
        /// trailing spaces are not trimmed, and l_text must not be null.
        /// </summary>
        internal static string p_f_string_bereinigen_v1(string l_text)
        {
            cls_startwerte.p_v_default();

            string v_text = null;

            v_text = string.Empty;
            v_text = l_text;

            // Loops until no match remains. For "  " this is needed because one Replace pass turns
            // four spaces into two.
            while (v_text.Contains("\r\n"))
            {
                v_text = v_text.Replace("\r\n", " ");
            }

            while (v_text.Contains("\t"))
            {
                v_text = v_text.Replace("\t", " ");
            }

            while (v_text.Contains("  "))
            {
                v_text = v_text.Replace("  ", " ");
            }

            return v_text;
        }
        #endregion
        #region p_f_string_bereinigen_v2

        /// <summary>
        /// Removes all line breaks, tabs and spaces entirely rather than collapsing them.
        /// </summary>
        internal static string p_f_string_bereinigen_v2(string l_text)
        {
            cls_startwerte.p_v_default();

            string v_text = null;

            v_text = string.Empty;
            v_text = l_text;

            // Replacing with an empty string removes every occurrence in one pass, so each loop
            // ends after at most one pass. CR LF goes first, then the separate CR and LF passes
            // catch lone line ends. Example: "a b", CR LF, "c", tab, "d" gives "abcd".
            while (v_text.Contains("\r\n"))
            {
                v_text = v_text.Replace("\r\n", string.Empty);
            }

            while (v_text.Contains("\r"))
            {
                v_text = v_text.Replace("\r", string.Empty);
            }

            while (v_text.Contains("\n"))
            {
                v_text = v_text.Replace("\n", string.Empty);
            }

            while (v_text.Contains("\t"))
            {
                v_text = v_text.Replace("\t", string.Empty);
            }

            while (v_text.Contains(" "))
            {
                v_text = v_text.Replace(" ", string.Empty);
            }

            return v_text;
        }
        #endregion
        #region p_f_text_ist_country_code

        /// <summary>
        /// True only for text longer than 10 characters whose first two characters are letters and
        /// equal, case-sensitively, a name in pc_enum.country_code.
        /// </summary>
        internal static bool p_f_text_ist_country_code(string l_uebergabe)
        {
            cls_startwerte.p_v_default();

            string[] v_code_techniken = null;
            string v_text = null;
            bool v_auf_eingang_code = false;
            bool v_h = false;

            v_auf_eingang_code = false;
            v_text = string.Empty;
            v_text = l_uebergabe;
            // l_uebergabe must not be null. Text of 10 characters or fewer returns false without
            // further checks.
            if (v_text.Length > 10)
            {
                v_text = v_text.Substring(0, 2);
                v_h = false;
                // The prefix is always two characters long, so the pattern succeeds only when both
                // are ASCII letters A-Z or a-z. Digits or accented letters return false before the
                // enum is read.
                v_h = Regex.IsMatch(v_text, "^[A-Za-z]*$");
                if (v_h)
                {
                    v_code_techniken = null;
                    v_code_techniken = Enum.GetNames(typeof(pc_enum.country_code));

                    v_h = false;
                    // Linear search over the enum's names with ordinal string equality, stopping
                    // at the first match. Case matters, so a lower-case prefix matches only a
                    // lower-case name.
                    foreach (string v_code_technik in v_code_techniken)
                    {
                        if (v_code_technik == v_text)
                        {
                            v_h = true;
                            break;
                        }
                    }
                    if (v_h)
                    {
                        v_auf_eingang_code = true;
                    }
                }
            }
            v_code_techniken = null;

            return v_auf_eingang_code;
        }
        #endregion
        #region p_f_node_name_aus_text

        /// <summary>
        /// Only lower-case "ä" is replaced; other umlauts and "ß" stay unchanged.
        /// </summary>
        internal static string p_f_node_name_aus_text(string l_text)
        {
            cls_startwerte.p_v_default();

            string v_text = null;

            v_text = string.Empty;
            // ToLower uses the current culture and runs first, so an upper-case "Ä" becomes "ä"
            // and is replaced too. Example: "Gross Amount. Ä" becomes "gross_amount._ä", then
            // "gross_amount_ä", then "gross_amount_ae". l_text must not be null.
            v_text = l_text.ToLower();
            v_text = v_text.Replace(" ", "_");
            v_text = v_text.Replace("-", string.Empty);
            v_text = v_text.Replace(".", string.Empty);
            v_text = v_text.Replace("ä", "ae");

            return v_text;
        }
        #endregion
        #region p_f_dgv_text_aufbereiten

        /// <summary>
        /// Trims each line and drops blank ones. Each kept line is prefixed with a new line, so the
        /// first new line is cut off at the end.
        /// </summary>
        internal static string p_f_dgv_text_aufbereiten(string l_text)
        {
            cls_startwerte.p_v_default();

            string[] v_ergebnis_string = null;
            string v_aufbereiteter_text = null;

            if (string.IsNullOrEmpty(l_text))
            {
                return l_text;
            }

            v_ergebnis_string = null;
            // Input is split only on CR LF but joined with Environment.NewLine. Example: "  a ",
            // an empty line, then " b" gives "a", a new line, then "b".
            v_ergebnis_string = Regex.Split(l_text, "\r\n");

            v_aufbereiteter_text = string.Empty;
            foreach (string v_text in v_ergebnis_string)
            {
                if (string.IsNullOrEmpty(v_text.Trim()))
                {
                    continue;
                }

                v_aufbereiteter_text += Environment.NewLine;
                v_aufbereiteter_text += v_text.Trim();
            }
            // When every line was blank the text stays empty, and this length check skips the cut.
            if (v_aufbereiteter_text.Length >= Environment.NewLine.Length)
            {
                v_aufbereiteter_text = v_aufbereiteter_text.Substring(Environment.NewLine.Length);
            }

            return v_aufbereiteter_text;
        }
        #endregion
        #region p_f_attribut_aus_innerxml

        /// <summary>
        /// Searches case-insensitively by lowering a copy, so the search string must already be
        /// lower case or it will never match. The value is taken from the original text, from just
        /// after the search string up to the next double quote.
        /// </summary>
        internal static string p_f_attribut_aus_innerxml(string l_bin_attachment, string l_suchstring)
        {
            cls_startwerte.p_v_default();

            string v_return = null;
            string v_bin_attachment_kopie = null;
            int v_index = 0;
            int v_zeichen = 0;

            v_bin_attachment_kopie = string.Empty;
            // l_bin_attachment must not be null. Example: for text holding mimeCode="text/plain"
            // and the search string mimecode=" (lower case), the value "text/plain" is returned
            // from the original text.
            v_bin_attachment_kopie = l_bin_attachment.ToLower();

            // Contains and IndexOf here use ordinal comparison on the lowered copy. Only the first
            // occurrence of the search string is read.
            if (v_bin_attachment_kopie.Contains(l_suchstring))
            {
                v_index = 0;
                // Lowering a string keeps its length for ordinary text, so this index into the
                // lowered copy is reused on the original.
                v_index = v_bin_attachment_kopie.IndexOf(l_suchstring);
                v_index += l_suchstring.Length;

                v_return = string.Empty;
                v_return = l_bin_attachment.Substring(v_index);
                v_zeichen = 0;
                v_zeichen = v_return.IndexOf("\"");

                v_return = string.Empty;
                // If no closing quote follows, IndexOf gives -1 and Substring throws.
                v_return = l_bin_attachment.Substring(v_index, v_zeichen);
                return v_return;
            }
            else
                return string.Empty;
        }
        #endregion
        #region Skonto
        /// <summary>
        /// Parses terms like "#SKONTO#TAGE=14#PROZENT=2.0#BASISBETRAG=119.00#" into a payment note;
        /// any missing or unparsable part yields an empty string instead of a partial note.
        /// </summary>
        internal static string p_f_skonto_berechnet(string l_berechnungs_text, string l_invoice_issue_date)
        {
            cls_startwerte.p_v_default();

            string v_text = null;
            string v_rueckgabe = null;
            int v_index = 0;
            int v_skonto_tage = 0;
            decimal v_skonto_einzelwert;
            decimal v_skonto_basiswert;
            bool v_h = false;

            v_rueckgabe = string.Empty;

            if (!l_berechnungs_text.Contains("#SKONTO#"))
            {
                return v_rueckgabe;
            }

            if(!l_berechnungs_text.Contains("TAGE="))
            {
                return v_rueckgabe;
            }
            v_index = 0;
            // Each key is found at its first occurrence anywhere in the text, so the order of
            // TAGE, PROZENT and BASISBETRAG does not matter. Each value runs to the next "#".
            v_index = l_berechnungs_text.IndexOf("TAGE=");
            v_index += "TAGE=".Length;

            v_text = string.Empty;
            v_text = l_berechnungs_text.Substring(v_index);
            v_index = 0;
            // Each value must be followed by "#"; without a closing "#", IndexOf gives -1 and
            // Substring throws.
            v_index = v_text.IndexOf("#");
            v_text = v_text.Substring(0, v_index);

            v_skonto_tage = 0;
            v_h = false;
            // int.TryParse uses the current culture. A day count with a decimal point or other
            // text makes the whole result empty.
            v_h = int.TryParse(v_text, out v_skonto_tage);
            if (!v_h)
            {
                return v_rueckgabe;
            }

            if (!l_berechnungs_text.Contains("PROZENT="))
            {
                return v_rueckgabe;
            }
            v_index = 0;
            v_index = l_berechnungs_text.IndexOf("PROZENT=");
            v_index += "PROZENT=".Length;

            v_text = string.Empty;
            v_text = l_berechnungs_text.Substring(v_index);
            v_index = 0;
            v_index = v_text.IndexOf("#");
            v_text = v_text.Substring(0, v_index);
            // A "." becomes the current culture's decimal separator before parsing, so "2.5"
            // reads as 2.5.
            v_text = v_text.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

            v_skonto_einzelwert = 0;
            v_h = false;
            v_h = decimal.TryParse(v_text, out v_skonto_einzelwert);
            if (!v_h)
            {
                return v_rueckgabe;
            }

            // BASISBETRAG is optional; without it the note omits the discounted amount. If it is
            // present but unparsable, the result stays empty.
            if (l_berechnungs_text.Contains("BASISBETRAG="))
            {
                v_index = 0;
                v_index = l_berechnungs_text.IndexOf("BASISBETRAG=");
                v_index += "BASISBETRAG=".Length;

                v_text = string.Empty;
                v_text = l_berechnungs_text.Substring(v_index);
                v_index = 0;
                v_index = v_text.IndexOf("#");
                v_text = v_text.Substring(0, v_index);
                v_text = v_text.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);

                v_skonto_basiswert = 0;
                v_h = false;
                v_h = decimal.TryParse(v_text, out v_skonto_basiswert);
                if (v_h)
                {
                    DateTime v_issue;

                    // Convert.ToDateTime uses the current culture and throws on an unparsable
                    // issue date; there is no TryParse fallback here.
                    v_issue = Convert.ToDateTime(l_invoice_issue_date);
                    // AddDays on the parsed issue date gives the due date, which ToShortDateString
                    // writes in the current culture's short date form.
                    v_issue = v_issue.AddDays(v_skonto_tage);
                    // Example with the terms shown above: 119.00 / 100 * (100 - 2.0) = 116.62
                    // after rounding to two places. The percent is printed as parsed, so "2.0"
                    // keeps its one decimal place, since decimal keeps its scale.
                    v_rueckgabe = string.Format("Zahlung bis {0} abzügl. {1}% Skonto = {2}",
                        v_issue.ToShortDateString(),
                        v_skonto_einzelwert,
                        Math.Round((v_skonto_basiswert / 100) * (100-v_skonto_einzelwert),2));
                }
            }
            else
            {
                DateTime v_issue;

                // Same due-date calculation as in the branch above, with no amount appended to the
                // note.
                v_issue = Convert.ToDateTime(l_invoice_issue_date);
                v_issue = v_issue.AddDays(v_skonto_tage);
                v_rueckgabe = string.Format("Zahlung bis {0} abzügl. {1}% Skonto",
                    v_issue.ToShortDateString(),
                    v_skonto_einzelwert);
            }

            return v_rueckgabe;
        }
        #endregion
        #region p_f_letztes_backslash_loeschen
        /// <summary>
        /// Removes only one trailing backslash; l_pfad must not be null.
        /// </summary>
        internal static string p_f_letztes_backslash_loeschen(string l_pfad)
        {
            // l_pfad must not be null. A path ending in two backslashes keeps one, and a path
            // without a trailing backslash is returned as is.
            string v_rueckgabe = null;

            if (l_pfad.EndsWith("\\"))
            {
                v_rueckgabe = l_pfad.Substring(0, l_pfad.Length - 1);
            }
            else
            {
                v_rueckgabe = l_pfad;
            }
            return v_rueckgabe;
        }
        #endregion
        #region p_f_datum_string
        /// <summary>
        /// Produces the same yyyyMMdd_HHmmss stamp as p_f_datum_zeit_string but does not call
        /// p_v_default first. It returns null when formatting fails.
        /// </summary>
        internal static string p_f_datum_string()
        {
            string v_datum_string = null;
            int v_z = 0;

            try
            {
                v_z++;
                v_datum_string = string.Format("{0:yyyyMMdd_HHmmss}",
                    DateTime.Now);
            }
            catch (Exception v_ex)
            {
                cls_statics.p_eigenschaften.p_stop =
                    cls_try.p_f_err(v_ex, false, true, false,
                    string.Format("{0}", v_z)
                    );
            }
            return v_datum_string;
        }
        #endregion
        #region p_f_anfuehrungszeichen_anfang_u_ende_loeschen

        /// <summary>
        /// Trims first, then removes at most one leading and one trailing quote of either kind; the
        /// two ends need not match.
        /// </summary>
        internal static string p_f_anfuehrungszeichen_anfang_u_ende_loeschen(string l_text)
        {
            // l_text must not be null. Example: spaces, then 'abc", then spaces becomes "abc"
            // after the trim and one removal at each end.
            string v_rueckgabe = null;

            v_rueckgabe = string.Empty;
            v_rueckgabe = l_text;
            v_rueckgabe = v_rueckgabe.Trim();
            // A single quote mark left after the trim becomes an empty string here, so the check
            // for the end finds nothing more to remove.
            if ((v_rueckgabe.StartsWith("'"))
                || (v_rueckgabe.StartsWith("\"")))
            {
                v_rueckgabe = v_rueckgabe.Substring(1);
            }

            if ((v_rueckgabe.EndsWith("'"))
                || (v_rueckgabe.EndsWith("\"")))
            {
                v_rueckgabe = v_rueckgabe.Substring(0, v_rueckgabe.Length - 1);
            }

            return v_rueckgabe;
        }
        #endregion
        #endregion
    }
}
