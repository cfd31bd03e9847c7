/*
 * Converts text, numbers and dates, and maps WinForms event senders to the forms, grids or menus
 * held in their Tag or Owner. Every method begins by calling cls_startwerte.p_v_default. The
 * converters report failures mostly through the shared flag cls_statics.p_eigenschaften.p_stop,
 * which is set from cls_stop.p_f_err or cls_try.p_f_err, rather than by throwing. The caller then
 * gets a default: 0, an empty string, DateTime.MinValue or null. The decimal, long and double
 * converters first pass their input through pr_f_zahlentext_korrigieren, so that a lone dot
 * becomes the current culture's decimal separator before Convert parses the text. Several methods
 * use byte counters as loops that run at most once and are skipped when p_stop is true.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace ns_er_viewer
{
    internal class cls_konvertierung
    {
        /// <summary>
        /// Formats a nullable date as the first ten characters of its current-culture string; a
        /// missing value sets p_stop and yields an empty string.
        /// </summary>
        internal static string p_f_datetime_in_string(DateTime? l_datum)
        {
            cls_startwerte.p_v_default();

            DateTime dat_temp;

            string l_welt;
            bool l_b_result;
            string l_deu;
            int i_err;
            byte LOOP_01;
            byte LOOP_02;
            byte LOOP_03;
            dat_temp = new DateTime();
            l_welt = null;
            l_b_result = false;
            l_deu = null;
            i_err = 0;
            l_deu = string.Empty;
            LOOP_01 = 1;
            LOOP_02 = 1;
            // LOOP_02 starts equal to LOOP_01 and is incremented after one pass, so this loop runs
            // exactly once and acts as a block that break can leave early.
            for (; LOOP_02 == LOOP_01; LOOP_02++)
            {
                i_err += 1;
                if ((l_datum.HasValue == false))
                {
                    // A null date sets p_stop from cls_stop.p_f_err with the text "1", and that
                    // skips the formatting loop.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", i_err));
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }

            LOOP_02 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                // With LOOP_01 at 0 the second loop's test 1 == 0 is false, so nothing is
                // formatted and the empty l_deu is returned.
                LOOP_01 = 0;
            }

            LOOP_03 = 1;
            for (; LOOP_03 == LOOP_01; LOOP_03++)
            {
                l_welt = string.Empty;
                // The date goes to a current-culture string and back through TryParse in the same
                // culture, so the round trip normally succeeds.
                l_welt = Convert.ToString(l_datum);
                dat_temp = new DateTime();
                l_b_result = false;
                l_b_result = DateTime.TryParse(l_welt, out dat_temp);
                if (l_b_result)
                {
                    // Only the first ten characters are kept; in a culture whose short date
                    // pattern is dd.MM.yyyy that is the date without the time.
                    l_deu = Convert.ToString(dat_temp).Substring(0, 10);
                    break;
                }

                // This runs only when TryParse failed; the loop then ends after its single pass
                // and an empty string is returned.
                cls_meldungen.p_v_hier_noch_mal_pruefen();
            }

            LOOP_03 = 0;
            return l_deu;
        }
        /// <summary>
        /// Parses text as a de-DE date whatever the machine culture is; DateTime.MinValue signals a
        /// failed parse or a p_stop already in effect.
        /// </summary>
        internal static DateTime p_f_text_in_datetime(string l_text)
        {
            cls_startwerte.p_v_default();

            DateTime l_datum;
            bool l_b_result;
            int i_err;
            byte LOOP_01;
            byte LOOP_02;
            byte LOOP_03;
            l_datum = new DateTime();
            l_b_result = false;
            i_err = 0;
            LOOP_01 = 1;
            LOOP_02 = 1;
            // This loop only increments LOOP_02 once and checks nothing, so a null text reaches
            // Convert.ToDateTime, which returns DateTime.MinValue for null, the same value used
            // for failure.
            while (LOOP_02 == LOOP_01)
            {
                LOOP_02 += 1;
            }

            LOOP_02 = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                LOOP_01 = 0;
            }

            LOOP_03 = 1;
            while (LOOP_03 == LOOP_01)
            {
                try
                {
                    l_b_result = false;
                    // Because the culture is fixed at de-DE, day.month.year text parses the same
                    // on any machine, and the text must follow German conventions.
                    l_datum = Convert.ToDateTime(l_text, new CultureInfo("de-DE"));
                    l_b_result = true;
                }
                catch (Exception ex)
                {
                    // i_err is never incremented in this method, so the reported text is always
                    // "0".
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err));
                }

                if (l_b_result)
                {
                    return l_datum;
                }

                // This is reached only when parsing threw; after the message the counter leaves
                // the loop and MinValue is returned.
                cls_msgbox.p_f_frm_msgbox_error_ok("Die xml Datei entält formelle Fehler!", false, null, true);
                LOOP_03 += 1;
            }

            LOOP_03 = 0;
            return DateTime.MinValue;
        }
        /// <summary>
        /// Parses number text that may use dots, commas or both, and returns 0.0 for empty,
        /// malformed or unparsable text, so a result of 0 alone does not show whether parsing
        /// failed.
        /// </summary>
        internal static double p_f_text_zu_double(string l_text)
        {
            cls_startwerte.p_v_default();

            string[] l_split;
            string l_orginal;
            string l_pruefen;
            double l_wert;
            int l_len;
            bool l_b_parser_1;
            bool l_b_parser_2;
            double l_ergebnis;
            int i_err;
            byte LOOP_01;
            byte LOOP_02;
            byte LOOP_03;
            l_split = null;
            l_orginal = null;
            l_pruefen = null;
            l_wert = 0;
            l_len = 0;
            l_b_parser_1 = false;
            l_b_parser_2 = false;
            i_err = 0;
            l_ergebnis = 0;
            LOOP_01 = 1;
            LOOP_02 = 1;
            for (; LOOP_02 == LOOP_01; LOOP_02++)
            {
                // Null or empty text returns 0.0 at once, with no message and no change to p_stop.
                if (string.IsNullOrEmpty(l_text))
                {
                    return 0.0;
                }
            }

            LOOP_02 = 0;

            // If p_stop is already true, the parse loop is skipped and 0 is returned with no
            // message.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                LOOP_01 = 0;
            }

            LOOP_03 = 1;
            for (; LOOP_03 == LOOP_01; LOOP_03++)
            {
                // With both separators present, the text is first parsed with NumberStyles.Number
                // in the current culture, which accepts that culture's group separator.
                if (l_text.Contains(".") && l_text.Contains(","))
                {
                    l_wert = 0;
                    try
                    {
                        i_err += 1;
                        l_b_parser_1 = false;
                        l_wert = double.Parse(l_text, NumberStyles.Number);
                        l_b_parser_1 = true;
                    }
                    catch (Exception ex_4)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex_4, false, true, false, string.Format("{0}", i_err));
                    }

                    // The parse exception has already gone to cls_try.p_f_err; the user also sees
                    // an error box and the method returns 0.0.
                    if (l_b_parser_1 == false)
                    {
                        cls_msgbox.p_f_frm_msgbox_error_ok("Die xml Datei entält formelle Fehler!", false, null, true);
                        return 0.0;
                    }

                    // The parse is cross-checked on digits: all dots and commas are removed from
                    // the input and from the parsed value's string, and the two are compared up to
                    // the shorter length. In de-DE, 1.234,50 parses to 1234.5, giving 123450 and
                    // 12345; the first five characters match, so trailing zeros are tolerated.
                    l_orginal = string.Empty;
                    l_orginal = l_text.Replace(".", string.Empty);
                    l_orginal = l_orginal.Replace(",", string.Empty);
                    l_pruefen = string.Empty;
                    l_pruefen = Convert.ToString(l_wert).Replace(".", string.Empty);
                    l_pruefen = l_pruefen.Replace(",", string.Empty);
                    l_len = 0;
                    if (l_orginal.Length > l_pruefen.Length)
                    {
                        l_len = l_pruefen.Length;
                    }
                    else
                    {
                        l_len = l_orginal.Length;
                    }

                    if (l_orginal.Substring(0, l_len) != l_pruefen.Substring(0, l_len))
                    {
                        cls_msgbox.p_f_frm_msgbox_error_ok("Die xml Datei entält formelle Fehler!", false, null, true);
                        return 0.0;
                    }

                    // The text is replaced by the parsed value in current-culture form, which has
                    // no group separators, before the later steps run.
                    l_text = Convert.ToString(l_wert);
                }

                // A single dot is treated as a decimal point and swapped for the current culture's
                // decimal separator. Two or more
                // dots, as in 1.234.567, are rejected because this path cannot tell thousands
                // grouping apart.
                if ((l_text.Contains(".")))
                {
                    l_split = null;
                    // In de-DE, 12.5 splits into two parts and becomes 12,5, which the final
                    // TryParse reads as 12.5.
                    l_split = l_text.Split('.');
                    l_len = 0;
                    l_len = l_split.Length;
                    if ((l_len > 2))
                    {
                        cls_msgbox.p_f_frm_msgbox_error_ok("Die xml Datei entält formelle Fehler!", false, null, true);
                        return 0.0;
                    }

                    l_text = l_text.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                }

                // This call comes after the separator steps, so the dot and comma checks above see
                // the text before it changes it.
                l_text = cls_texte.p_f_anfuehrungszeichen_anfang_u_ende_loeschen(l_text);
                l_wert = 0;
                l_b_parser_2 = false;
                // TryParse uses the current culture and its default number styles, so in de-DE
                // comma-only text such as 12,5 reads as 12.5; a failure here is silent, with no
                // box and no p_stop, and gives 0.
                l_b_parser_2 = double.TryParse(l_text, out l_wert);
                if ((l_b_parser_2 == false))
                {
                    l_ergebnis = 0;
                }
                else
                {
                    l_ergebnis = l_wert;
                }
            }

            LOOP_03 = 0;
            l_split = null;
            return l_ergebnis;
        }
        /// <summary>
        /// Convert.ToInt32 returns 0 for null and rounds a double to the nearest integer with ties
        /// to even, so 2.5 gives 2; a non-numeric string throws, which is reported and leaves 0.
        /// </summary>
        internal static int p_f_convert_to_int(object l_objekt)
        {
            cls_startwerte.p_v_default();

            int l_int;
            int i_err;
            l_int = 0;
            i_err = 0;
            try
            {
                i_err += 1;
                l_int = Convert.ToInt32(l_objekt);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err));
            }

            return l_int;
        }
        internal static decimal p_f_convert_to_decimal(object l_objekt)
        {
            cls_startwerte.p_v_default();

            string l_text;
            decimal l_decimal;
            int i_err;
            int i_err_try;
            l_text = string.Empty;
            // An empty result covers null input and any value whose dot or comma check ended with
            // p_stop set.
            l_text = pr_f_zahlentext_korrigieren(l_objekt);
            l_decimal = new decimal();
            i_err = 0;
            i_err_try = 0;
            i_err += 1;
            if ((string.IsNullOrEmpty(l_text)))
            {
                // Empty text is reported with "1" through cls_stop.p_f_err, and p_stop then
                // decides whether 0 is returned without converting.
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", i_err));
            }

            if (cls_statics.p_eigenschaften.p_stop)
            {
                return l_decimal;
            }

            try
            {
                i_err_try += 1;
                // Convert.ToDecimal parses in the current culture, matching the separator chosen
                // by pr_f_zahlentext_korrigieren: in de-DE, 12.5 arrives as 12,5 and yields 12.5m.
                l_decimal = Convert.ToDecimal(l_text);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err_try));
            }

            return l_decimal;
        }
        internal static long p_f_convert_to_long(object l_objekt)
        {
            cls_startwerte.p_v_default();

            string l_text;
            long l_long;
            int i_err;
            int i_err_try;
            l_text = string.Empty;
            // In de-DE normalising turns 12.5 into 12,5; Convert.ToInt64 accepts integer text
            // only, so that input throws, is reported with "1" and leaves 0.
            l_text = pr_f_zahlentext_korrigieren(l_objekt);
            l_long = 0;
            i_err = 0;
            i_err_try = 0;
            i_err += 1;
            if ((string.IsNullOrEmpty(l_text)))
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", i_err));
            }

            if (cls_statics.p_eigenschaften.p_stop)
            {
                return l_long;
            }

            try
            {
                i_err_try += 1;
                l_long = Convert.ToInt64(l_text);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err_try));
            }

            return l_long;
        }
        internal static double p_f_convert_to_double(object l_objekt)
        {
            cls_startwerte.p_v_default();

            string l_text;
            double l_double;
            int i_err;
            int i_err_try;
            l_text = string.Empty;
            l_text = pr_f_zahlentext_korrigieren(l_objekt);
            l_double = 0;
            i_err = 0;
            i_err_try = 0;
            i_err += 1;
            if ((string.IsNullOrEmpty(l_text)))
            {
                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", i_err));
            }

            if (cls_statics.p_eigenschaften.p_stop)
            {
                return l_double;
            }

            try
            {
                i_err_try += 1;
                l_double = Convert.ToDouble(l_text);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err_try));
            }

            return l_double;
        }
        internal static char p_f_convert_to_char(object l_objekt)
        {
            cls_startwerte.p_v_default();

            char l_char;
            int i_err;
            l_char = '\0';
            i_err = 0;
            try
            {
                i_err += 1;
                // Convert.ToChar gives '\0' for null and accepts a one-character string; a string
                // of any other length throws, which is reported and also leaves '\0'.
                l_char = Convert.ToChar(l_objekt);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err));
            }

            return l_char;
        }
        internal static double p_f_math_round(double l_zahl_double, int l_anz_dezimalstellen)
        {
            cls_startwerte.p_v_default();

            double l_double;
            int i_err;
            l_double = 0;
            i_err = 0;
            try
            {
                i_err += 1;
                // Math.Round rounds midpoints to even, so 0.125 at two places gives 0.12; a place
                // count outside 0 to 15 throws ArgumentOutOfRangeException and the method returns
                // 0.
                l_double = Math.Round(l_zahl_double, l_anz_dezimalstellen);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err));
            }

            return l_double;
        }
        internal static double p_f_convert_100stel_inch_to_pt(double l_100stel_inch)
        {
            cls_startwerte.p_v_default();

            double l_ergebnis;
            int i_err;
            l_ergebnis = 0;
            i_err = 0;
            try
            {
                i_err += 1;
                // Hundredths of an inch become points by dividing by 100 and multiplying by 72, so
                // 850 gives 612.
                l_ergebnis = l_100stel_inch / 100 * 72;
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i_err));
            }

            return l_ergebnis;
        }
        /// <summary>
        /// Resolves a context menu from a sender that is either the menu itself or an item on it;
        /// any other sender gives null.
        /// </summary>
        internal static ContextMenuStrip p_f_sender_cms_als_cms(object l_sender)
        {
            cls_startwerte.p_v_default();

            ToolStripMenuItem l_tsmi;
            ContextMenuStrip l_cms;
            l_cms = null;
            if ((l_sender == null))
            {
                return l_cms;
            }

            l_tsmi = null;
            if (l_sender is ContextMenuStrip)
            {
                l_cms = l_sender as ContextMenuStrip;
            }
            else if (l_sender is ToolStripMenuItem)
            {
                l_tsmi = l_sender as ToolStripMenuItem;
                // Only the item's direct Owner is checked, so an item whose owner is not itself a
                // ContextMenuStrip yields null.
                if (l_tsmi.Owner is ContextMenuStrip)
                {
                    l_cms = l_tsmi.Owner as ContextMenuStrip;
                }
            }

            return l_cms;
        }
        internal static frm_suche_02 p_f_cms_tsmi_frm_suche_02(object l_sender)
        {
            cls_startwerte.p_v_default();

            object l_objekt;
            frm_suche_02 l_frm_suche_02;
            l_frm_suche_02 = null;
            if ((l_sender == null))
            {
                return l_frm_suche_02;
            }

            l_objekt = null;
            // The helper reads Tag from a ContextMenuStrip or a ToolStripMenuItem, so either kind
            // of sender works; a Tag of any other type gives null.
            l_objekt = pr_f_cms_tsmi_tag_objekt(l_sender);
            if ((l_objekt == null))
            {
                return l_frm_suche_02;
            }

            if (l_objekt is frm_suche_02)
            {
                l_frm_suche_02 = l_objekt as frm_suche_02;
            }

            return l_frm_suche_02;
        }
        /// <summary>
        /// Returns the sender when it is a menu item and null otherwise; unlike the Tag helpers it
        /// follows no Owner or Tag.
        /// </summary>
        internal static ToolStripMenuItem p_f_sender_als_tsmi(object l_sender)
        {
            cls_startwerte.p_v_default();

            ToolStripMenuItem l_tsmi;
            l_tsmi = null;
            if ((l_sender == null))
            {
                return l_tsmi;
            }

            if (l_sender is ToolStripMenuItem)
            {
                l_tsmi = l_sender as ToolStripMenuItem;
            }

            return l_tsmi;
        }
        internal static DataGridView p_f_cms_tsmi_dgv(object l_sender)
        {
            cls_startwerte.p_v_default();

            object l_objekt;
            DataGridView l_dgv;
            l_dgv = null;
            if ((l_sender == null))
            {
                return l_dgv;
            }

            l_objekt = null;
            // This uses the same Tag lookup as the search-form helper but expects the DataGridView
            // stored in the menu's or item's Tag.
            l_objekt = pr_f_cms_tsmi_tag_objekt(l_sender);
            if ((l_objekt == null))
            {
                return l_dgv;
            }

            if (l_objekt is DataGridView)
            {
                l_dgv = l_objekt as DataGridView;
            }

            return l_dgv;
        }
        internal static frm_suche_02 p_f_objekt_als_frm_suche_02(object l_objekt)
        {
            cls_startwerte.p_v_default();

            frm_suche_02 l_frm_suche_02;
            l_frm_suche_02 = null;
            if ((l_objekt == null))
            {
                return l_frm_suche_02;
            }

            if (l_objekt is frm_suche_02)
            {
                l_frm_suche_02 = l_objekt as frm_suche_02;
            }

            return l_frm_suche_02;
        }
        internal static frm_bedienung p_f_objekt_als_tsmi_tag_als_frm_bedienung(object l_objekt)
        {
            cls_startwerte.p_v_default();

            ToolStripMenuItem l_tsmi;
            frm_bedienung l_frm_bedienung;
            l_frm_bedienung = null;
            if ((l_objekt == null))
            {
                return l_frm_bedienung;
            }

            // Only a ToolStripMenuItem is accepted here; a ContextMenuStrip sender returns null
            // even if its Tag holds the form.
            if ((l_objekt is ToolStripMenuItem == false))
            {
                return l_frm_bedienung;
            }

            l_tsmi = null;
            l_tsmi = l_objekt as ToolStripMenuItem;
            if ((l_tsmi.Tag is frm_bedienung == false))
            {
                return l_frm_bedienung;
            }

            l_frm_bedienung = l_tsmi.Tag as frm_bedienung;
            l_tsmi = null;
            return l_frm_bedienung;
        }
        internal static frm_rechnung_02 p_f_objekt_als_tsmi_tag_als_frm_rechnung_02(object l_objekt)
        {
            cls_startwerte.p_v_default();

            ToolStripMenuItem l_tsmi;
            frm_rechnung_02 l_frm_rechnung_02;
            l_frm_rechnung_02 = null;
            if ((l_objekt == null))
            {
                return l_frm_rechnung_02;
            }

            // The same checks as the frm_bedienung lookup apply, this time for a Tag that holds
            // frm_rechnung_02.
            if ((l_objekt is ToolStripMenuItem == false))
            {
                return l_frm_rechnung_02;
            }

            l_tsmi = null;
            l_tsmi = l_objekt as ToolStripMenuItem;
            if ((l_tsmi.Tag is frm_rechnung_02 == false))
            {
                return l_frm_rechnung_02;
            }

            l_frm_rechnung_02 = l_tsmi.Tag as frm_rechnung_02;
            l_tsmi = null;
            return l_frm_rechnung_02;
        }
        internal static frm_suche_02 p_f_objekt_als_tsmi_tag_als_frm_suche_02(object l_objekt)
        {
            cls_startwerte.p_v_default();

            ToolStripMenuItem l_tsmi;
            frm_suche_02 l_frm_suche_02;
            l_frm_suche_02 = null;
            if ((l_objekt == null))
            {
                return l_frm_suche_02;
            }

            if ((l_objekt is ToolStripMenuItem == false))
            {
                return l_frm_suche_02;
            }

            l_tsmi = null;
            l_tsmi = l_objekt as ToolStripMenuItem;
            if (l_tsmi.Tag is frm_suche_02)
            {
                l_frm_suche_02 = l_tsmi.Tag as frm_suche_02;
            }
            else if (l_tsmi.Tag is DataGridViewCell)
            {
                if ((l_tsmi.Tag as DataGridViewCell).DataGridView.TopLevelControl is frm_suche_02)
                {
                    l_frm_suche_02 = (l_tsmi.Tag as DataGridViewCell).DataGridView.TopLevelControl as frm_suche_02;
                }
            }

            l_tsmi = null;
            return l_frm_suche_02;
        }
        internal static frm_rechnung_erstellen_03 p_f_objekt_als_tsmi_tag_als_frm_rechnung_erstellen_03(object l_objekt)
        {
            cls_startwerte.p_v_default();

            ToolStripMenuItem l_tsmi;
            frm_rechnung_erstellen_03 l_frm_rechnung_erstellen_03;
            l_frm_rechnung_erstellen_03 = null;
            if ((l_objekt == null))
            {
                return l_frm_rechnung_erstellen_03;
            }

            if ((l_objekt is ToolStripMenuItem == false))
            {
                return l_frm_rechnung_erstellen_03;
            }

            l_tsmi = null;
            l_tsmi = l_objekt as ToolStripMenuItem;
            // Only a Tag that is the form itself counts; unlike the search-form lookup, a cell Tag
            // is not followed here.
            if (l_tsmi.Tag is frm_rechnung_erstellen_03)
            {
                l_frm_rechnung_erstellen_03 = l_tsmi.Tag as frm_rechnung_erstellen_03;
            }

            l_tsmi = null;
            return l_frm_rechnung_erstellen_03;
        }
        /// <summary>
        /// Shared Tag reader for the context-menu helpers: a ContextMenuStrip or ToolStripMenuItem
        /// yields its Tag, and any other sender yields null.
        /// </summary>
        static object pr_f_cms_tsmi_tag_objekt(object l_sender)
        {
            cls_startwerte.p_v_default();

            ContextMenuStrip l_cms;
            ToolStripMenuItem l_tsmi;
            object l_tag;
            l_tag = null;
            if ((l_sender == null))
            {
                return l_tag;
            }

            l_cms = null;
            l_tsmi = null;
            if (l_sender is ContextMenuStrip)
            {
                l_cms = l_sender as ContextMenuStrip;
                l_tag = l_cms.Tag;
            }
            else if (l_sender is ToolStripMenuItem)
            {
                l_tsmi = l_sender as ToolStripMenuItem;
                l_tag = l_tsmi.Tag;
            }
            else
            {
                return l_tag;
            }

            return l_tag;
        }
        /// <summary>
        /// Normalises number text so that a single dot becomes the current culture's decimal
        /// separator. More than one dot or more than one comma shows an error, sets p_stop and
        /// returns an empty string. For example 12.5 becomes 12,5 in German and 1.234,5 is returned
        /// unchanged.
        /// </summary>
        static string pr_f_zahlentext_korrigieren(object l_objekt)
        {
            cls_startwerte.p_v_default();

            string[] l_split;
            string l_pruefen;
            string l_meldung;
            string l_ergebnis;
            int i_err;
            i_err = 0;
            l_ergebnis = string.Empty;
            l_split = null;
            l_pruefen = string.Empty;
            l_meldung = string.Empty;
            // Convert.ToString turns a null object into an empty string, which the calling
            // converters then report as an error.
            l_pruefen = Convert.ToString(l_objekt);
            if ((l_pruefen.Contains(".")))
            {
                l_split = l_pruefen.Split('.');
                // Three or more parts mean two or more dots, as in 1.234.567; the message box
                // appears before p_stop is set.
                if ((l_split.Length > 2))
                {
                    l_meldung += "Fehler bei der Konvertierung : ";
                    l_meldung += l_pruefen;
                    cls_msgbox.p_f_frm_msgbox_error_ok(l_meldung, true, null, true);
                }

                i_err += 1;
                if ((l_split.Length > 2))
                {
                    // i_err is 1 for the dot check; the comma check reports 2 when a dot was also
                    // present and 1 otherwise.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", i_err));
                }

                // The early return depends on the shared flag, so if p_stop stays false the comma
                // check still runs and l_meldung keeps its text.
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    return l_ergebnis;
                }
            }

            if ((l_pruefen.Contains(",")))
            {
                l_split = l_pruefen.Split(',');
                if ((l_split.Length > 2))
                {
                    // l_meldung is appended to, so a comma error that follows an unstopped dot
                    // error shows both texts in one box.
                    l_meldung += "Fehler bei der Konvertierung : ";
                    l_meldung += l_pruefen;
                    cls_msgbox.p_f_frm_msgbox_error_ok(l_meldung, true, null, true);
                }

                i_err += 1;
                if ((l_split.Length > 2))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", i_err));
                }

                if (cls_statics.p_eigenschaften.p_stop)
                {
                    return l_ergebnis;
                }
            }

            if (l_pruefen.Contains(".") && (l_pruefen.Contains(",") == false))
            {
                // In a culture whose decimal separator is already a dot, this replacement leaves
                // 12.5 as it is.
                l_pruefen = l_pruefen.Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            }

            return l_pruefen;
        }
    }
}
