/*
 * Lays out invoice text for drawing, either into a PDF page through PdfSharp's XGraphics and
 * XTextFormatter, or onto a GDI+ Graphics. The PDF helpers do nothing unless the form runs in
 * pdf_erstellen mode, and the GDI+ helpers do nothing in analyse mode. Rectangles are converted
 * with cls_konvertierung and then reshaped per pr_tabelle.p_en_tabellen_typ, with heights taken
 * from a line count times a font height. The column analysis fills pr_dic_spalten_links with
 * cumulative left edges, which the v3 cell methods then index by cell number, so it has to run
 * before them. Two word-wrapping routines fit text to a maximum width by measuring candidate lines
 * with the PDF font. Measurement failures go through cls_try or cls_stop into the shared
 * cls_statics.p_eigenschaften.p_stop flag, which later checks honour.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ns_er_viewer
{
    public partial class frm_rechnung_02 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Draws l_text left-aligned into a PDF rectangle given in the form's own units. The
        /// rectangle's height comes from l_anz_zeilen rather than from measuring the text.
        /// </summary>
        private void alt_pr_v_pdf_drawstring_rect_linksbuendig(string l_text, RectangleF l_rechteck_f, int l_anz_zeilen)
        {
            cls_startwerte.p_v_default();
            PdfSharp.Drawing.Layout.XTextFormatter l_x_textformatter = null;
            PdfSharp.Drawing.XRect l_x_recht = PdfSharp.Drawing.XRect.Empty;
            PdfSharp.Drawing.XStringFormat l_x_stringformat = null;
            PdfSharp.Drawing.XSize l_size;
            l_size = default;

            double l_rechteck_x = 0;
            double l_rechteck_y = 0;
            double l_rechteck_breite = 0;
            double l_rechteck_hoehe = 0;

            // PDF output is produced only in pdf_erstellen mode. The GDI+ helpers further down
            // skip only analyse mode.
            if (p_en_ausfuehrung_modus != pc_enum.ausfuehrung_modus.pdf_erstellen)
            {
                return;
            }

            // With no PDF graphics context there is no page to draw on, so the call returns
            // without output.
            if (pr_pdf_x_graphics == null)
            {
                return;
            }

            l_x_textformatter = null;
            l_x_textformatter = new PdfSharp.Drawing.Layout.XTextFormatter(pr_pdf_x_graphics);

            l_x_recht = default;

            //----------------------------
            l_x_recht = default;

            //----------------------------
            l_rechteck_x = 0;

            // All four sides go through the same conversion. The table-type branches below may
            // then replace the width or the height.
            l_rechteck_x = cls_konvertierung.p_f_convert_100stel_inch_to_pt(l_rechteck_f.X);

            //----------------------------
            l_rechteck_y = 0;

            l_rechteck_y = cls_konvertierung.p_f_convert_100stel_inch_to_pt(l_rechteck_f.Y);

            //----------------------------
            l_rechteck_breite = 0;

            l_rechteck_breite = cls_konvertierung.p_f_convert_100stel_inch_to_pt(l_rechteck_f.Width);

            //----------------------------
            l_rechteck_hoehe = 0;

            // For bemerkunden and zahlungsbedingungen the rectangle becomes as wide as the PDF
            // page. positionen, steuerdetails and zu_und_abschlaege only get height = lines × font
            // height, so 3 lines at font height 12 give 36. positionen_subpositionen adds 5 per
            // line (3 × 17 = 51) and widens the box by 1.4. zu_und_abschlaege takes its width
            // straight from l_rechteck_f without conversion.
            l_rechteck_hoehe = cls_konvertierung.p_f_convert_100stel_inch_to_pt(l_rechteck_f.Height);

            //----------------------------

            //----------------------------
            if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.bemerkunden)
            {
                // The width is the full page width counted from the converted X, and the height is
                // l_anz_zeilen lines of pr_pdf_x_font.
                l_size = default;

                //---------------------
                l_size = pr_pdf_x_graphics.MeasureString(l_text, pr_pdf_x_font);

                //---------------------
                l_rechteck_breite = pr_pdf_page.Width;

                //---------------------
                l_rechteck_hoehe = l_anz_zeilen * pr_pdf_x_font.Height;
            }
            else if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.zahlungsbedingungen)
            {
                // Sized the same way as bemerkunden: full page width and one font height per
                // expected line.
                l_size = default;

                //---------------------
                l_size = pr_pdf_x_graphics.MeasureString(l_text, pr_pdf_x_font);

                //---------------------
                l_rechteck_breite = pr_pdf_page.Width;

                //---------------------
                l_rechteck_hoehe = l_anz_zeilen * pr_pdf_x_font.Height;
            }

            //----------------------------
            else if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.positionen)
            {
                //---------------------

                //---------------------
                l_rechteck_hoehe = l_anz_zeilen * pr_pdf_x_font.Height;
            }
            else if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.positionen_subpositionen)
            {
                //---------------------
                l_rechteck_hoehe = l_anz_zeilen * (pr_pdf_x_font.Height + 5);

                //---------------------
                l_rechteck_breite = l_rechteck_breite * 1.4;
            }
            else if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.steuerdetails)
            {
                //-----------------

                //---------------------
                l_rechteck_hoehe = l_anz_zeilen * pr_pdf_x_font.Height;
            }
            else if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.zu_und_abschlaege)
            {
                //-----------------

                //---------------------
                l_rechteck_breite = l_rechteck_f.Width;

                //---------------------
                l_rechteck_hoehe = l_anz_zeilen * pr_pdf_x_font.Height;
            }
            else
            {
                // Table types not listed above keep the converted width and height from
                // l_rechteck_f unchanged.
                l_x_stringformat = null;
            }
            //----------------------------
            l_x_stringformat = null;
            l_x_stringformat = new PdfSharp.Drawing.XStringFormat();
            l_x_stringformat.LineAlignment = PdfSharp.Drawing.XLineAlignment.Near;
            l_x_stringformat.Alignment = PdfSharp.Drawing.XStringAlignment.Near;

            //----------------------------
            l_x_recht.X = l_rechteck_x;
            // The final rectangle, in PDF units. For example, positionen_subpositionen with a
            // converted width of 100 and 2 lines at font height 10 draws into width 140 and height
            // 30.
            l_x_recht.Y = l_rechteck_y;
            l_x_recht.Width = l_rechteck_breite;
            // XTextFormatter in PdfSharp accepts only the TopLeft format, so the horizontal
            // alignment comes from its Alignment property. Wrapped lines that no longer fit the
            // rectangle's height are not drawn, so l_anz_zeilen limits the visible output.
            l_x_recht.Height = l_rechteck_hoehe;

            //----------------------------
            l_x_textformatter.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Left;

            //-----------------
            l_x_textformatter.DrawString(l_text, pr_pdf_x_font, PdfSharp.Drawing.XBrushes.Black, l_x_recht, PdfSharp.Drawing.XStringFormats.TopLeft);

            //----------------------------
            l_x_textformatter = null;

            l_x_stringformat = null;
        }
        /// <summary>
        /// Variant that derives the line count itself. It wraps the text at l_breite on the
        /// supplied GDI+ Graphics, then draws into a PDF rectangle whose height follows that count.
        /// </summary>
        private void alt_pr_v_pdf_drawstring_rect_linksbuendig_v2(Graphics l_graphics, string l_text, int l_breite, RectangleF l_rechteck_f)
        {
            cls_startwerte.p_v_default();
            PdfSharp.Drawing.Layout.XTextFormatter l_x_textformatter = null;
            PdfSharp.Drawing.XRect l_x_recht = PdfSharp.Drawing.XRect.Empty;
            PdfSharp.Drawing.XStringFormat l_x_stringformat = null;
            Double l_rechteck_x = 0;
            Double l_rechteck_y = 0;
            Double l_rechteck_breite = 0;
            Double l_rechteck_hoehe = 0;

            // Same gate as the other PDF helpers: only pdf_erstellen mode with a live XGraphics
            // draws anything.
            if (p_en_ausfuehrung_modus != pc_enum.ausfuehrung_modus.pdf_erstellen)
            {
                return;
            }

            if (pr_pdf_x_graphics == null)
            {
                return;
            }
            //----------------------------
            l_x_textformatter = null;

            l_x_textformatter = new PdfSharp.Drawing.Layout.XTextFormatter(pr_pdf_x_graphics);

            //----------------------------
            SizeF l_size;
            l_size = default;

            //-----------------
            try
            {
                // Measures with wrapping at l_breite in pr_font_daten_bck. Any exception is
                // swallowed and leaves the size at zero, which gives zero lines and therefore a
                // zero-height rectangle further down.
                l_size = l_graphics.MeasureString(l_text, pr_font_daten_bck, l_breite);
            }
            catch
            {
            }

            //---------------------
            int l_anz_zeilen = 0;

            // The line count is truncated, not rounded. A measured height of 47.5 with a font
            // height of 15 gives 3 lines.
            l_anz_zeilen = (int)(l_size.Height / pr_font_daten_bck.Height);

            //----------------------------
            SizeF l_size2;
            l_size2 = default;

            //-----------------
            try
            {
                l_size2 = l_graphics.MeasureString(l_text, pr_font_daten, l_breite);
            }
            catch
            {
            }

            //----------------------------
            l_x_recht = default;

            l_x_recht = default;

            //----------------------------
            l_rechteck_x = 0;

            // The converted position and size act as the defaults. Only the positionen and
            // positionen_subpositionen branches reshape them.
            l_rechteck_x = cls_konvertierung.p_f_convert_100stel_inch_to_pt(l_rechteck_f.X);

            //----------------------------
            l_rechteck_y = 0;

            l_rechteck_y = cls_konvertierung.p_f_convert_100stel_inch_to_pt(l_rechteck_f.Y);

            //---------------------------- Breite
            l_rechteck_breite = 0;

            l_rechteck_breite = cls_konvertierung.p_f_convert_100stel_inch_to_pt(l_rechteck_f.Width);

            //----------------------------
            l_rechteck_hoehe = 0;

            l_rechteck_hoehe = cls_konvertierung.p_f_convert_100stel_inch_to_pt(l_rechteck_f.Height);

            //----------------------------

            //----------------------------
            if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.positionen)
            {
                // Shifts x right by 10%, so 100 becomes 110. Each line gets 5 units of extra
                // spacing. The width ends up as the conversion of l_breite + 23, which replaces
                // the 1.4-times value computed just before it.
                l_rechteck_x = l_rechteck_x * 1.10;

                //---------------------
                l_rechteck_hoehe = l_anz_zeilen * (pr_pdf_x_font.Height + 5);

                //---------------------
                l_rechteck_breite = l_rechteck_breite * 1.4;

                //---------------------
                l_rechteck_breite = cls_konvertierung.p_f_convert_100stel_inch_to_pt(l_breite + 23);
            }
            else if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.positionen_subpositionen)
            {
                // Same layout as positionen, but the final width is based on l_breite + 22.
                l_rechteck_x = l_rechteck_x * 1.10;

                //---------------------
                l_rechteck_hoehe = l_anz_zeilen * (pr_pdf_x_font.Height + 5);

                //---------------------
                l_rechteck_breite = l_rechteck_breite * 1.4;

                //---------------------
                l_rechteck_breite = cls_konvertierung.p_f_convert_100stel_inch_to_pt(l_breite + 22);
            }

            //----------------------------
            l_x_stringformat = null;

            l_x_stringformat = new PdfSharp.Drawing.XStringFormat();
            l_x_stringformat.LineAlignment = PdfSharp.Drawing.XLineAlignment.Near;
            l_x_stringformat.Alignment = PdfSharp.Drawing.XStringAlignment.Near;

            //----------------------------
            l_x_recht.X = l_rechteck_x;
            // Other table types draw into the plain converted rectangle. The formatter keeps its
            // default left alignment.
            l_x_recht.Y = l_rechteck_y;
            l_x_recht.Width = l_rechteck_breite;
            l_x_recht.Height = l_rechteck_hoehe;

            //----------------------------
            l_x_textformatter.DrawString(l_text, pr_pdf_x_font, PdfSharp.Drawing.XBrushes.Black, l_x_recht, PdfSharp.Drawing.XStringFormats.TopLeft);

            //----------------------------
            l_x_textformatter = null;

            l_x_stringformat = null;
        }
        /// <summary>
        /// Draws l_text right-aligned into a PDF rectangle. x is taken as the same fraction of the
        /// PDF page width that l_rechteck_f.X is of p_seitenbreite_inch.
        /// </summary>
        private void alt_pr_v_pdf_drawstring_rect_rechtsbuendig(string l_text, RectangleF l_rechteck_f, int l_anz_zeilen)
        {
            cls_startwerte.p_v_default();
            PdfSharp.Drawing.Layout.XTextFormatter l_x_textformatter = null;
            PdfSharp.Drawing.XRect l_rechteck;
            l_rechteck = default;
            PdfSharp.Drawing.XStringFormat l_x_stringformat = null;
            Double l_rechteck_x = 0;
            Double l_rechteck_y = 0;
            Double l_rechteck_breite = 0;
            Double l_rechteck_hoehe = 0;

            // Output only in pdf_erstellen mode with an existing XGraphics.
            if (p_en_ausfuehrung_modus != pc_enum.ausfuehrung_modus.pdf_erstellen)
            {
                return;
            }

            if (pr_pdf_x_graphics == null)
            {
                return;
            }
            //-----------------
            l_x_textformatter = null;

            l_x_textformatter = new PdfSharp.Drawing.Layout.XTextFormatter(pr_pdf_x_graphics);

            //----------------------------
            l_rechteck = default;

            //-----------------
            l_rechteck = default;

            //-----------------
            l_rechteck_breite = 0;

            // l_rechteck_breite briefly holds a ratio, not a width: X divided by the page width in
            // the form's units. It is reused for the real width after x has been computed.
            l_rechteck_breite = l_rechteck_f.X / cls_statics.p_eigenschaften.p_seitenbreite_inch;

            //----------------------------
            l_rechteck_x = 0;

            l_rechteck_x = cls_konvertierung.p_f_convert_100stel_inch_to_pt(l_rechteck_f.X);

            //-----------------
            if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.positionen)
            {
                // x is rescaled to PDF page units and pushed 3% further right. For example, X =
                // 400 with p_seitenbreite_inch = 800 gives a ratio of 0.5; on a 595-unit page that
                // is 297.5, and ×1.03 gives about 306.4.
                l_rechteck_x = pr_pdf_page.Width * l_rechteck_breite * 1.03;
            }
            else if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.positionen_subpositionen)
            {
                l_rechteck_x = pr_pdf_page.Width * l_rechteck_breite * 1.03;
            }
            else if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.positionen_details)
            {
                l_rechteck_x = pr_pdf_page.Width * l_rechteck_breite * 1.03;
            }
            else if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.steuerdetails)
            {
                l_rechteck_x = pr_pdf_page.Width * l_rechteck_breite * 1.03;
            }
            else if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.zu_und_abschlaege)
            {
                l_rechteck_x = pr_pdf_page.Width * l_rechteck_breite * 1.03;
            }
            else
            {
                // Table types not listed get the proportional x without the 3% shift.
                l_rechteck_x = pr_pdf_page.Width * l_rechteck_breite;
            }

            //----------------------------
            l_rechteck_y = 0;

            l_rechteck_y = cls_konvertierung.p_f_convert_100stel_inch_to_pt(l_rechteck_f.Y);

            //----------------------------
            l_rechteck_breite = 0;

            // From here on l_rechteck_breite is the converted rectangle width, replacing the ratio
            // used above.
            l_rechteck_breite = cls_konvertierung.p_f_convert_100stel_inch_to_pt(l_rechteck_f.Width);

            //---------------------------- 
            l_rechteck_hoehe = 0;

            l_rechteck_hoehe = cls_konvertierung.p_f_convert_100stel_inch_to_pt(l_rechteck_f.Height);

            //---------------------
            if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.positionen)
            {
                // For the listed table types the height is one PDF font height per expected line.
                // Other types keep the converted height from l_rechteck_f.
                l_rechteck_hoehe = l_anz_zeilen * pr_pdf_x_font.Height;
            }
            else if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.positionen_subpositionen)
            {
                l_rechteck_hoehe = l_anz_zeilen * pr_pdf_x_font.Height;
            }
            else if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.positionen_details)
            {
                l_rechteck_hoehe = l_anz_zeilen * pr_pdf_x_font.Height;
            }
            else if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.steuerdetails)
            {
                l_rechteck_hoehe = l_anz_zeilen * pr_pdf_x_font.Height;
            }
            else if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.zu_und_abschlaege)
            {
                l_rechteck_hoehe = l_anz_zeilen * pr_pdf_x_font.Height;
            }

            //-----------------
            l_rechteck.X = l_rechteck_x;
            l_rechteck.Y = l_rechteck_y;
            l_rechteck.Width = l_rechteck_breite;
            // With XParagraphAlignment.Right, each wrapped line ends at X + Width. The DrawString
            // overload without a format uses PdfSharp's top-left layout.
            l_rechteck.Height = l_rechteck_hoehe;

            //----------------------------
            l_x_stringformat = null;

            l_x_stringformat = new PdfSharp.Drawing.XStringFormat();
            l_x_stringformat.LineAlignment = PdfSharp.Drawing.XLineAlignment.Far;
            l_x_stringformat.Alignment = PdfSharp.Drawing.XStringAlignment.Far;

            //----------------------------
            l_x_textformatter.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Right;

            //-----------------
            l_x_textformatter.DrawString(l_text, pr_pdf_x_font, PdfSharp.Drawing.XBrushes.Black, l_rechteck);

            //----------------------------
            l_x_textformatter = null;

            l_x_stringformat = null;
        }

        /// <summary>
        /// Draws l_text at a single point on GDI+ using pr_string_rechtsbuendig, so the point
        /// serves as the anchor for right-aligned text.
        /// </summary>
        private void alt_pr_v_draw_text_punkt_rechts(Graphics l_graphics, string l_text, float l_x, float l_y)
        {
            // Analyse mode only measures, so nothing is drawn. Every other mode, pdf_erstellen
            // included, paints on the given Graphics.
            if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.analyse)
            {
                return;
            }

            //----------------------------
            PointF l_point;
            l_point = default;

            l_point = new PointF(l_x, l_y);

            //----------------------------
            l_graphics.DrawString(l_text, pr_font, System.Drawing.Brushes.Black, l_point, pr_string_rechtsbuendig);
        }

        /// <summary>
        /// Draws l_text on GDI+ inside a rectangle built from the point and l_text_size_f. GDI+
        /// wraps the text within that width and clips it to the rectangle.
        /// </summary>
        private void alt_pr_v_draw_text_rechteck(Graphics l_graphics, string l_text, float l_x, float l_y, SizeF l_text_size_f)
        {
            if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.analyse)
            {
                return;
            }

            //----------------------------
            PointF l_point;
            l_point = default;

            l_point = new PointF(l_x, l_y);

            //----------------------------
            RectangleF l_rectangle_f;
            l_rectangle_f = default;

            // For example, point (50, 120) with size (200 × 40) gives a box from x 50 to 250 and
            // from y 120 to 160.
            l_rectangle_f = new RectangleF(l_point, l_text_size_f);

            //----------------------------
            l_graphics.DrawString(l_text, pr_font, System.Drawing.Brushes.Black, l_rectangle_f);
        }
        /// <summary>
        /// Builds the same rectangle as alt_pr_v_draw_text_rechteck and is skipped in analyse mode
        /// in the same way.
        /// </summary>
        private void alt_pr_v_draw_text_rechteck_rechtsbuendig(Graphics l_graphics, string l_text, float l_x, float l_y, SizeF l_text_size_f)
        {
            if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.analyse)
            {
                return;
            }

            //----------------------------
            PointF l_point;
            l_point = default;

            l_point = new PointF(l_x, l_y);

            //----------------------------
            RectangleF l_rectangle_f;
            l_rectangle_f = default;

            // No StringFormat is passed to DrawString, so GDI+ lays the text out with its default
            // near alignment inside this rectangle.
            l_rectangle_f = new RectangleF(l_point, l_text_size_f);

            //----------------------------
            l_graphics.DrawString(l_text, pr_font, System.Drawing.Brushes.Black, l_rectangle_f);
        }
        /// <summary>
        /// Rebuilds pr_dic_spalten_links as cumulative left edges of the table columns. Each
        /// column's width is the GDI+ width of its longest cell text plus a gap of 5.
        /// </summary>
        private void alt_pr_v_tabellen_spaltenbreite_analyse_v1_02(Graphics l_graphics)
        {
            cls_startwerte.p_v_default();
            Dictionary<int, System.Drawing.SizeF> x_dic_zelle_laenge = null;

            String l_spaltenname = null;
            String l_zelle = null;
            Double l_pos_hilf = 0;

            int zlr_spalten = 0;
            int zlr_l_dic_spalten = 0;
            int z = 0;

            SizeF l_size;
            l_size = default;

            PdfSharp.Drawing.XSize l_size_inch;
            l_size_inch = default;

            int x = 0;
            // The byte counters make each for loop run exactly once, because 1 equals 1 and the
            // first increment gives 2. This lets break leave the block early.
            byte err_chk_msg_visible = 1;
            byte x_err_chk_value = 1;
            for (; x_err_chk_value == err_chk_msg_visible; x_err_chk_value++)
            {
                x++;
                if (l_graphics == null)
                {
                    // A missing Graphics is reported through cls_stop, and the result becomes the
                    // global p_stop flag. The pass counter x is passed as the message label.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + x.ToString());
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            x_err_chk_value = 0;
            // p_stop may be set here or may already be true from earlier work. In either case
            // err_chk_msg_visible becomes 0, the second loop's condition 1 == 0 fails, and the
            // analysis is skipped.
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                err_chk_msg_visible = 0;
            }

            byte x_err_chk_value1 = 1;
            for (; x_err_chk_value1 == err_chk_msg_visible; x_err_chk_value1++)
            {
                // The edge table starts fresh on every call. Key 0 is the left edge of the first
                // column, at 0.
                pr_dic_spalten_links = null;
                pr_dic_spalten_links = new Dictionary<int, Double> { };

                x_dic_zelle_laenge = null;
                x_dic_zelle_laenge = new Dictionary<int, System.Drawing.SizeF> { };

                //---------------------
                // Die Anzahl gefundene Spalten in der Tabelle
                //---------------------
                zlr_spalten = 0;

                zlr_spalten = pr_tabelle.Columns.Count;

                //---------------------
                zlr_l_dic_spalten = 0;

                //------------
                try
                {
                    // z numbers the guarded steps, so a logged error tells which of the three try
                    // blocks failed.
                    z++;

                    pr_dic_spalten_links.Add(zlr_l_dic_spalten, 0);
                }
                catch (Exception err)
                {
                    // The exception goes to cls_try, and its result overwrites p_stop. Processing
                    // still continues with the column loop.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, "" + z.ToString());
                }

                zlr_l_dic_spalten++;

                //----------------------------
                int zlr_spaltenzahl = 0;

                //----------------------------
                try
                {
                    z++;

                    // Columns are visited in their DataTable order and keyed 0, 1, 2 and so on by
                    // position. The longest text per column comes from
                    // cls_allgemeine.p_f_laengster_text_v3 and is passed through the quote
                    // correction before it is measured.
                    foreach (System.Data.DataColumn l_spalte in pr_tabelle.Columns)
                    {
                        //-----------------
                        l_spaltenname = String.Empty;

                        //-----------------
                        l_spaltenname = l_spalte.ColumnName;

                        //-----------------
                        l_zelle = String.Empty;

                        //-----------------
                        l_zelle = cls_allgemeine.p_f_laengster_text_v3(l_graphics, pr_font_daten_bck, pr_tabelle, l_spaltenname, false, false);

                        //-----------------
                        l_zelle = cls_texte.p_f_text_in_anfuehrungszeichen_korrektur(l_zelle);

                        //-----------------
                        l_size = new SizeF();

                        // The width is measured on the GDI+ Graphics in pr_font_daten_bck, so the
                        // edges end up in that Graphics' units rather than PDF units.
                        l_size = l_graphics.MeasureString(l_zelle, pr_font_daten_bck);

                        //-----------------
                        l_size_inch = new PdfSharp.Drawing.XSize();

                        l_size_inch = pr_pdf_x_graphics.MeasureString(l_zelle, pr_pdf_x_font_daten);

                        //-----------------
                        x_dic_zelle_laenge.Add(zlr_spaltenzahl, l_size);

                        //-----------------
                        zlr_spaltenzahl++;
                    }
                }
                catch (Exception err)
                {
                    // If a column fails, x_dic_zelle_laenge keeps only the columns before it. The
                    // edges built below then cover just those.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, "" + z.ToString());
                }

                //----------------------------
                l_pos_hilf = 0;

                //-------------------
                try
                {
                    z++;

                    // Each key n+1 holds the right end of column n plus 5, which is also the left
                    // edge of column n+1. With widths 40 and 60 the table becomes {0:0, 1:45,
                    // 2:110}, so a table with k columns yields k+1 entries.
                    foreach (KeyValuePair<int, SizeF> l_kvp in x_dic_zelle_laenge)
                    {
                        //------------
                        l_pos_hilf = l_pos_hilf + l_kvp.Value.Width + 5;

                        //------------
                        pr_dic_spalten_links.Add(zlr_l_dic_spalten, l_pos_hilf);

                        //------------
                        zlr_l_dic_spalten++;
                    }
                }
                catch (Exception err)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, "" + z.ToString());
                }
            }
            x_err_chk_value1 = 0;

            x_dic_zelle_laenge = null;
        }

        /// <summary>
        /// Wraps l_text so that no line is as wide as l_max_breite in the PDF data font. Lines are
        /// built word by word and joined with Environment.NewLine. An empty result means the text
        /// could not be fitted or an error stopped the work.
        /// </summary>
        private string alt_pr_f_pdf_textanalyse_zeilen(string l_text, double l_max_breite)
        {
            cls_startwerte.p_v_default();
            PdfSharp.Drawing.XSize l_size;
            l_size = default(PdfSharp.Drawing.XSize);
            String[] l_arr_text1 = null;
            String[] l_arr_text2 = null;
            String l_neuer_text = null;
            String l_zeile1 = null;
            String l_text2 = null;
            String l_zeile_alt = null;
            String l_zeile_neu = null;

            Boolean l_mehr_als_ein_leerschlag = false;
            Boolean l_newline_as_blank = false;
            Boolean l_newline = false;
            Boolean l_tabstop_as_blank = false;
            Boolean l_tabstop = false;
            int l_anz_textzeilen = 0;
            int l_anz_wortzeilen = 0;
            int l_zhl_wort_worte = 0;
            Boolean err_chk_msg_visible = false;

            String x_wert = null;

            int z = 0;
            int l_zlr_pruefung = 0;

            int x = 0;
            byte l_msg_box = 1;
            byte x_err_chk_value = 1;
            // Single-pass block like in the column analysis. It only prepares the text before
            // wrapping.
            for (; x_err_chk_value == l_msg_box; x_err_chk_value++)
            {
                x++;

                x_wert = string.Empty;

                // A null or empty text returns an empty string without any measuring.
                if (string.IsNullOrEmpty(l_text) == true)
                {
                    //----------------------
                    return x_wert;
                }
                //---------------------
                l_mehr_als_ein_leerschlag = true;

                l_newline_as_blank = true;

                l_newline = false;

                l_tabstop_as_blank = true;

                l_tabstop = true;

                //----------------------------
                if (l_mehr_als_ein_leerschlag == true)
                {
                    //----------------------------
                    while (true)
                    {
                        //-----------------
                        if (l_text.Contains("  ") == false)
                        {
                            // Replace handles non-overlapping pairs, so each pass only halves long
                            // runs of spaces. The loop repeats until no double space remains, for
                            // example "a    b" to "a  b" to "a b".
                            break;
                        }

                        //-----------------
                        l_text = l_text.Replace("  ", " ");
                    }
                }

                //--------------------
                if (l_newline == true)
                {
                    //-----------------
                    while (true)
                    {
                        //-----------
                        if (l_text.Contains(System.Environment.NewLine) == false)
                        {
                            break;
                        }

                        //-----------
                        l_text = l_text.Replace(System.Environment.NewLine, " ");
                    }
                }

                //--------------------
                if (l_newline_as_blank == true)
                {
                }

                //--------------------
                if (l_tabstop_as_blank == true)
                {
                }
            }
            x_err_chk_value = 0;



            //----------------------
            l_arr_text1 = null;

            // Each existing line break starts an independent paragraph, and each paragraph is
            // wrapped on its own.
            l_arr_text1 = Regex.Split(l_text, System.Environment.NewLine);

            //----------------------------
            string x_text_korrigiert;
            x_text_korrigiert = string.Empty;

            //----------------------------
            l_anz_textzeilen = 0;

            l_anz_textzeilen = l_arr_text1.Length;

            //------------------------
            int zlr_zeilen1 = 0;

            for (zlr_zeilen1 = 0; zlr_zeilen1 < l_anz_textzeilen; zlr_zeilen1++)
            {
                //---------------
                l_zeile1 = string.Empty;

                l_zeile1 = l_arr_text1[zlr_zeilen1];

                //-------------------
                l_arr_text2 = null;

                // Words are split on single spaces. A leading or trailing space in a line yields
                // an empty word.
                l_arr_text2 = System.Text.RegularExpressions.Regex.Split(l_zeile1, " ");

                //-------------------
                l_anz_wortzeilen = 0;

                l_anz_wortzeilen = l_arr_text2.Length;

                //---------------------
                l_text2 = string.Empty;

                //-------------------
                l_zeile_alt = string.Empty;

                //-------------------
                l_zeile_neu = string.Empty;

                //----------------------------
                int zlr_worte = 0;

                // Example with l_max_breite 50, where "aa" is 20 wide, "aa bb" is 45 and "aa bb
                // cc" is 70. "cc" overflows, so "aa bb" is emitted and zlr_worte-- retries "cc" on
                // a new line. "cc" is the last word and fits, so the result is "aa bb" NewLine
                // "cc".
                for (zlr_worte = 0; zlr_worte < l_anz_wortzeilen; zlr_worte++)
                {
                    //-----------------
                    l_text2 = string.Empty;

                    //-----------------
                    l_text2 = l_arr_text2[zlr_worte];

                    //-----------------
                    l_zeile_alt = string.Empty;

                    //-----------------
                    l_zeile_alt = l_zeile_neu;

                    //----------------------------
                    if (string.IsNullOrEmpty(l_zeile_neu) == true)
                    {
                        // The first word of a line is added without a leading space. After a wrap
                        // l_zeile_neu is null, and concatenating null with the word gives just the
                        // word.
                        l_zeile_neu += l_text2;
                    }
                    else
                    {
                        l_zeile_neu = l_zeile_neu + " " + l_text2;
                    }

                    //-----------------
                    l_size = default(PdfSharp.Drawing.XSize);

                    //----------
                    try
                    {
                        z++;

                        err_chk_msg_visible = false;

                        // err_chk_msg_visible stays false if MeasureString throws, which lets the
                        // check below detect the failure even after cls_try has handled it.
                        l_size = pr_pdf_x_graphics.MeasureString(l_zeile_neu, pr_pdf_x_font_daten, PdfSharp.Drawing.XStringFormats.TopLeft);

                        err_chk_msg_visible = true;
                    }
                    catch (Exception err)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, "" + z.ToString());
                    }

                    //---------------------------------------
                    l_zlr_pruefung++;

                    //---------------------------------------
                    if (err_chk_msg_visible == false)
                    {
                        // A failed measurement raises the global stop flag through cls_stop, and
                        // the counter l_zlr_pruefung is passed as the label.
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + l_zlr_pruefung.ToString());
                    }

                    //---------------------------------------
                    if (cls_statics.p_eigenschaften.p_stop == true)
                    {
                        x_wert = string.Empty;
                        // The stop flag is global, so a p_stop already set by earlier work also
                        // ends the wrap at the first word with an empty result.
                        return x_wert;
                    }
                    //---------------------------
                    // Passt das Ergebnis zum Rechteck ?
                    //---------------------------
                    if (l_size.Width < l_max_breite)
                    {
                        //-----------------
                        if (zlr_worte == l_arr_text2.Length - 1)
                        {
                            //-------------
                            if (string.IsNullOrEmpty(l_zeile_alt) == true)
                            {
                                l_zeile_alt = l_text2;
                            }

                            //------------
                            if (string.IsNullOrEmpty(x_text_korrigiert) == true)
                            {
                                // A candidate line is only written out at the last word of a
                                // paragraph. Earlier words stay in l_zeile_neu until an overflow
                                // or the end of the paragraph.
                                x_text_korrigiert = l_zeile_neu;
                            }
                            else
                            {
                                x_text_korrigiert = x_text_korrigiert + System.Environment.NewLine + l_zeile_neu;
                            }

                            //-------------
                            l_zeile_neu = string.Empty;
                        }
                    }
                    //---------------------------
                    // Passt das Ergebnis nicht zum Rechteck ?
                    //---------------------------
                    else
                    {
                        //-------------
                        if (string.IsNullOrEmpty(x_text_korrigiert) == true)
                        {
                            // The very first word of the text is wider than l_max_breite on its
                            // own. No line can hold it, so the whole result is empty.
                            if (string.IsNullOrEmpty(l_zeile_alt) == true)
                            {
                                if (l_tabstop == true)
                                {
                                    //--------------------
                                    // \t ersetzen
                                    char[] char_arr = null;

                                    int l_zeichen_anz = 0;

                                    l_zeichen_anz = l_zeile_neu.ToCharArray().Length;

                                    int zlr_zeichen = 0;

                                    for (zlr_zeichen = 0; zlr_zeichen < l_zeichen_anz; zlr_zeichen++)
                                    {
                                    }
                                }
                                return String.Empty;
                            }

                            // After a wrap the current word stands alone. If it still does not
                            // fit, the text cannot be fitted and an empty string is returned.
                            if (l_zeile_neu == l_text2)
                            {
                                return String.Empty;
                            }

                            // The first output line is l_zeile_alt, the candidate before the
                            // overflowing word was added, so no leading line break is written.
                            x_text_korrigiert = x_text_korrigiert + l_zeile_alt;
                        }
                        else
                        {
                            if (l_zeile_neu == l_text2)
                            {
                                return String.Empty;
                            }

                            // After the overflow, l_zeile_neu is cleared and the word index is
                            // stepped back, so the same word starts the next line.
                            x_text_korrigiert = x_text_korrigiert + System.Environment.NewLine + l_zeile_alt;
                        }
                        //-------------
                        l_zeile_neu = null;

                        //----------------------------
                        zlr_worte--;
                    }
                }
            }

            //----------------------------
            x_wert = string.Empty;
            // The result only contains lines that fitted. A text whose last paragraph overflows at
            // its final word gets that word on its own line through the retry.
            x_wert = x_text_korrigiert;

            //---------------------
            l_arr_text1 = null;

            l_arr_text2 = null;

            //----------------------
            return x_wert;
        }
        /// <summary>
        /// Recursively inserts line breaks into l_text so that each line, measured from the last
        /// line break, stays narrower than l_max_breite. l_pos is where the search for the next
        /// space starts, and each call handles one space. Recursion depth grows with the number of
        /// words plus the number of inserted breaks.
        /// </summary>
        private string alt_pr_f_pdf_text_einpassen(string l_text, double l_max_breite, int l_pos = 0, int l_last_pos = 0)
        {
            cls_startwerte.p_v_default();
            PdfSharp.Drawing.XSize l_size;
            l_size = default(PdfSharp.Drawing.XSize);
            String l_str_vorher = null;
            String l_str_nachher = null;
            String l_str_nachher_zahl = null;
            String l_str_nachher_buchstabe = null;
            String l_string = null;
            String l_string_vorher = null;
            String l_string_nachher = null;
            String l_string_klammeraffe = null;
            String l_str_nachher_neu = null;
            int l_pos1 = 0;
            int l_pos2 = 0;
            int l_pos_last = 0;
            int l_pos_last_new = 0;
            Boolean l_begin_arr = false;
            String l_teststring = null;
            int l_pos_hilf = 0;
            int l_pos_hilf2 = 0;
            int l_max_umbruch_zeit = 0;

            Boolean err_chk_msg_visible = false;

            String l_wert = null;

            int z = 0;
            int l_zlr_pruefung = 0;

            int x = 0;
            byte err_chk_msg_visible1 = 1;
            byte x_err_chk_value = 1;
            for (; x_err_chk_value == err_chk_msg_visible1; x_err_chk_value++)
            {
                x++;
                // Recursion ends when the scan position passes the end of the text.
                if (l_pos >= l_text.Length)
                {
                    l_wert = string.Empty;

                    l_wert = l_text;
                    return l_wert;
                }

                //--------------------
                l_str_nachher = string.Empty;

                l_str_nachher = l_text.Substring(l_pos);

                //---------------------------
                // Den ersten Blank finden
                //---------------------------
                l_pos1 = 0;

                // Only spaces are break points. Text after the last space is returned as it is,
                // without being measured.
                l_pos1 = l_text.IndexOf(" ", l_pos);

                //---------------------
                if (l_pos1 == -1)
                {
                    l_wert = string.Empty;

                    l_wert = l_text;
                    return l_wert;
                }
                //--------------------
                l_str_vorher = string.Empty;

                // l_str_vorher runs from the text start to the next space. The measurement below
                // cuts it back to the current line.
                l_str_vorher = l_text.Substring(0, l_pos1);

                //----------------------------
                l_size = default(PdfSharp.Drawing.XSize);

                //----------
                try
                {
                    z++;

                    err_chk_msg_visible = false;

                    // Measures only the current line, from the last line break up to the next
                    // space, so earlier lines do not count toward the width.
                    l_pos_hilf2 = l_str_vorher.LastIndexOf(System.Environment.NewLine, StringComparison.Ordinal);

                    l_size = pr_pdf_x_graphics.MeasureString(l_str_vorher.Substring(l_pos_hilf2 < 0 ? 0 : l_pos_hilf2 + System.Environment.NewLine.Length), pr_pdf_x_font_daten, PdfSharp.Drawing.XStringFormats.TopLeft);

                    err_chk_msg_visible = true;
                }
                catch (Exception err)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, "" + z.ToString());
                }

                //---------------------------------------
                l_zlr_pruefung++;

                //---------------------------------------
                if (err_chk_msg_visible == false)
                {
                    // A failed measurement sets p_stop, and the call returns "". Every level hands
                    // the inner result straight up, so the whole call chain returns "".
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + l_zlr_pruefung.ToString());
                }

                //---------------------------------------
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    l_wert = string.Empty;

                    //--------------
                    return l_wert;
                }
                //----------------------------
                // Ist der String kleiner als die maximale Anzeigelänge
                //----------------------------
                if (l_max_breite > l_size.Width)
                {
                    string x_text = null;

                    // The line up to this space fits, so the scan continues after the space
                    // without changing the text.
                    x_text = alt_pr_f_pdf_text_einpassen(l_text, l_max_breite, l_pos1 + 1, l_pos1);

                    return x_text;
                }
                //---------------------------
                // Der Text ist breiter als das Rechteck
                //---------------------------
                else
                {
                    //-----------------
                    l_str_nachher_neu = String.Empty;

                    //-----------------
                    l_pos_last = 0;

                    l_pos2 = 0;

                    //-------------------------------
                    // Verschiebe den Umbruch nach hinten wenn es sich um Datumseinträge handelt
                    //-------------------------------

                    //-----------------
                    if (l_text.LastIndexOf("\r\r\n", l_pos1, StringComparison.Ordinal) >= 0)
                    {
                        //---------------
                        l_pos_last = l_text.LastIndexOf("\r\r\n", l_pos1, StringComparison.Ordinal);

                        //---------------
                        l_string_vorher = null;

                        // When a "\r\r\n" sequence lies before the overflowing space,
                        // l_str_nachher_neu takes the text between that sequence and the space.
                        // The restart position is set to l_pos − 3.
                        l_string_vorher = l_text.Substring(l_pos_last + 3);

                        //---------------
                        l_pos2 = l_pos - 3;

                        //---------------
                        l_str_nachher_neu = l_text.Substring(l_pos_last + 3, l_pos1 - l_pos_last - 3);
                    }
                    //-------------------------------
                    else if (l_text.LastIndexOf("\r\n\r\n", l_pos1, StringComparison.Ordinal) >= 0)
                    {
                        //---------------
                        l_pos_last = l_text.LastIndexOf("\r\n\r\n", l_pos1, StringComparison.Ordinal);

                        //---------------
                        l_string_nachher = l_text.Substring(l_pos_last + 4);

                        //---------------
                        l_pos2 = l_pos - 4;

                        //---------------
                        l_str_nachher_neu = l_text.Substring(l_pos_last + 4, l_pos1 - l_pos_last - 4);
                    }

                    //------
                    if (string.IsNullOrEmpty(l_str_nachher_neu) == false)
                    {
                        //-------------
                        if (l_str_nachher_neu.Contains("-") == true)
                        {
                            //-----------
                            l_pos_hilf = 0;

                            //-----------
                            l_pos_hilf = l_str_nachher_neu.IndexOf("-");

                            //-----------
                            l_str_nachher_neu = l_str_nachher_neu.Substring(0, l_pos_hilf + 1) + " " + l_str_nachher_neu.Substring(l_pos_hilf + 1);

                            //-----------
                            l_string_vorher = String.Empty;

                            l_string_vorher = l_text.Substring(0, l_pos_last);

                            //-----------
                            l_string_nachher = String.Empty;

                            l_string_nachher = l_text.Substring(l_pos1);

                            //-----------
                            l_teststring = String.Empty;

                            // Rebuilds the text with the separator replaced by a single space and
                            // with a space added after the first hyphen of the segment. For
                            // example, a segment "01.01.-31.01." becomes "01.01.- 31.01.", which
                            // gives the wrap a new break point.
                            l_teststring = l_text.Substring(0, l_pos_last) + " " + l_str_nachher_neu + l_text.Substring(l_pos1);

                            //-----------
                            string x_text = null;

                            // Restarts on the rebuilt text at l_pos − 2 after "\r\r\n", or l_pos −
                            // 3 after "\r\n\r\n".
                            x_text = alt_pr_f_pdf_text_einpassen(l_teststring, l_max_breite, l_pos2 + 1, l_pos);

                            return x_text;
                        }
                        //---------------
                        else if (l_str_nachher_neu.Contains(System.Environment.NewLine) == true)
                        {
                            //-----------
                            if (l_str_nachher_neu.Contains(" ") == false)
                            {
                                //-------------
                                l_pos1 = 0;

                                // The segment has a line break but no space. The scan is moved to
                                // the segment's last line break, measured as an offset from l_pos.
                                l_pos1 = l_str_nachher_neu.LastIndexOf(System.Environment.NewLine);

                                //--------------
                                string x_text = null;

                                x_text = alt_pr_f_pdf_text_einpassen(l_text, l_max_breite, l_pos + l_pos1, l_pos + l_pos1);

                                return x_text;
                            }
                        }
                        else
                        {
                            // The segment has neither a hyphen nor a line break, so it offers no
                            // break point. The empty string propagates up and the whole result is
                            // "".
                            return String.Empty;
                        }
                    }

                    //-----------------
                    if (l_pos < 1)
                    {
                        // When l_pos is below 1, the overflowing word is the first one and there
                        // is no earlier space to break at, so the scan moves on past it.
                        string x_text = null;

                        x_text = alt_pr_f_pdf_text_einpassen(l_text, l_max_breite, l_pos1 + 1, l_pos1);

                        return x_text;
                    }

                    //-----------------
                    l_teststring = l_text.Substring(0, l_pos - 1);

                    l_teststring = l_text.Substring(l_pos);

                    //-----------------
                    l_string = String.Empty;

                    // The space at l_pos − 1, the one before the current word, is replaced by
                    // NewLine. "aa bb cc dd" overflowing at "cc" with l_pos 6 becomes "aa bb"
                    // NewLine "cc dd".
                    l_string = l_text.Substring(0, l_pos - 1) + System.Environment.NewLine + l_text.Substring(l_pos);

                    //-----------------
                    string y_text = null;

                    // In the longer text the current word now begins at l_pos + 1. From there the
                    // width is measured from the new line break, so "cc" starts a fresh line.
                    y_text = alt_pr_f_pdf_text_einpassen(l_string, l_max_breite, l_pos + 1, l_pos);
                    return y_text;
                }
            }
            x_err_chk_value = 0;

            l_wert = string.Empty;

            l_wert = l_text;

            return l_wert;
        }
        /// <summary>
        /// Works out the PDF rectangle for a left-aligned table cell from pr_dic_spalten_links, or
        /// for full page width when l_zhl_zellen is −1. It returns the height that
        /// pr_f_pdf_zeilenhoehe_tmp_berechnen gives for the wrapped line count.
        /// pr_dic_spalten_links must already hold the column edges.
        /// </summary>
        private float alt_pr_f_pdf_drawstring_linksbuendig_neu_v3(Graphics l_graphics, string l_text, int l_zhl_zellen)
        {
            PdfSharp.Drawing.XRect l_xrect = new PdfSharp.Drawing.XRect();
            PdfSharp.Drawing.Layout.XTextFormatter l_xformatter = null;
            SizeF l_msize;
            l_msize = default;

            PointF l_text_pos;
            l_text_pos = default;

            Double l_rechteck_x = 0;
            Double l_rechteck_y = 0;
            Double l_rechteck_breite = 0;
            Double l_rechteck_breite_tmp = 0;
            Double l_rechteck_hoehe = 0;

            int l_max_textbreite = 0;
            int l_anz_zeilen = 0;
            int x = 0;
            float l_hoehe_tmp = 0;

            l_hoehe_tmp = 0;

            //-------------
            l_max_textbreite = 0;

            //-------------
            if (l_zhl_zellen == -1)
            {
                // −1 selects the whole page width. The int cast truncates, so 812.5 becomes 812. A
                // cell index is read outside any try, so it needs key l_zhl_zellen in the edge
                // table, and key l_zhl_zellen + 1 as well when the table has more than two
                // entries.
                l_max_textbreite = (int)cls_statics.p_eigenschaften.p_seitenbreite_inch;
            }
            else
            {
                //---------
                if (pr_dic_spalten_links.Count > 2)
                {
                    //-----
                    l_max_textbreite = (int)(pr_dic_spalten_links[l_zhl_zellen + 1] - pr_dic_spalten_links[l_zhl_zellen]);
                }
                else
                {
                    // With at most two edge entries, that is one column, the cell runs from its
                    // left edge to the page width. With edges {0:0, 1:45, 2:110}, cell 1 instead
                    // gets 110 − 45 = 65.
                    l_max_textbreite = (int)(cls_statics.p_eigenschaften.p_seitenbreite_inch - pr_dic_spalten_links[l_zhl_zellen]);
                }
            }

            //---------------------
            l_msize = new SizeF();


            //---------------------
            try
            {
                x++;

                // Wraps at l_max_textbreite in pr_font. On an exception the size stays zero, which
                // leads to zero lines and, through cls_try, to p_stop being set.
                l_msize = l_graphics.MeasureString(l_text, pr_font, l_max_textbreite);
            }
            catch (Exception err)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, "" + x.ToString());
            }

            //-------------------
            l_anz_zeilen = 0;

            // The line count is truncated. A height of 40 with a pr_font height of 13 counts as 3
            // lines.
            l_anz_zeilen = (int)(l_msize.Height / pr_font.Height);

            //-------------------
            if (l_anz_zeilen > 3)
            {
                //-----------
                l_rechteck_breite_tmp = 0;

                l_rechteck_breite_tmp = l_max_textbreite;

                //-----------
                l_rechteck_breite = 0;

                l_rechteck_breite = l_rechteck_breite_tmp / (cls_statics.p_eigenschaften.p_seitenbreite_inch / pr_pdf_page.Width);

                //-----------
                int x_l_anz_zeilen = 0;

                if (x_l_anz_zeilen != 0)
                {
                    l_anz_zeilen = x_l_anz_zeilen;
                }
            }

            //-------------
            l_text_pos = default;

            // The vertical position always comes from pr_von_oben_inch, the form's current offset
            // from the top.
            l_text_pos = new PointF(0, (float)pr_von_oben_inch);

            if (l_zhl_zellen == -1)
            {
                l_text_pos = new PointF(0, (float)pr_von_oben_inch);
            }
            else
            {
                // A cell starts at its column's left edge from the edge table.
                l_text_pos = new PointF((float)pr_dic_spalten_links[l_zhl_zellen], (float)pr_von_oben_inch);
            }

            //---------------------------- Position des Textes
            l_rechteck_x = 0;

            l_rechteck_x = cls_konvertierung.p_f_convert_100stel_inch_to_pt(l_text_pos.X);


            //-------------
            if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.positionen)
            {
                // For positionen and positionen_subpositionen the converted x is replaced by the
                // raw edge value from pr_dic_spalten_links, or by 0 for the full-width case.
                l_rechteck_x = l_zhl_zellen == -1 ? 0 : pr_dic_spalten_links[l_zhl_zellen];
            }
            else if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.positionen_subpositionen)
            {
                l_rechteck_x = l_zhl_zellen == -1 ? 0 : pr_dic_spalten_links[l_zhl_zellen];
            }
            else
            {
                //---------------------
                if (l_zhl_zellen > 0)
                {
                    // Other table types move every cell after the first 5 units right of its
                    // converted edge.
                    l_rechteck_x = l_rechteck_x + 5;
                }
            }

            //----------------------------
            l_rechteck_y = 0;

            l_rechteck_y = cls_konvertierung.p_f_convert_100stel_inch_to_pt(l_text_pos.Y);

            //----------------------------
            l_rechteck_breite = 0;

            l_rechteck_breite_tmp = 0;

            if (l_zhl_zellen == -1)
            {
                l_rechteck_breite_tmp = l_max_textbreite;

                // The width is scaled by page width / p_seitenbreite_inch. For example, 200 × 595
                // / 800 = 148.75.
                l_rechteck_breite = l_rechteck_breite_tmp / (cls_statics.p_eigenschaften.p_seitenbreite_inch / pr_pdf_page.Width);
            }
            else
            {
                l_rechteck_breite_tmp = l_max_textbreite;

                l_rechteck_breite = l_rechteck_breite_tmp / (cls_statics.p_eigenschaften.p_seitenbreite_inch / pr_pdf_page.Width);
            }

            //----------------------------
            l_rechteck_hoehe = 0;

            // The height is one PDF font height per GDI+-counted line.
            l_rechteck_hoehe = l_anz_zeilen * pr_pdf_x_font.Height;


            //----------------------------
            l_xrect = new PdfSharp.Drawing.XRect();

            l_xrect = default;

            //---------------------
            l_xrect.X = pr_pdf_seitenrand_links + (l_rechteck_x / 100);
            // Position and size are divided by 100 and offset by the PDF page margins. A converted
            // x of 3000 with a left margin of 20 gives X = 50.
            l_xrect.Y = pr_pdf_seitenrand_oben + (l_rechteck_y / 100);
            l_xrect.Width = l_rechteck_breite / 100;
            l_xrect.Height = l_rechteck_hoehe / 100;

            //----------------------------
            l_xformatter = null;

            l_xformatter = new PdfSharp.Drawing.Layout.XTextFormatter(pr_pdf_x_graphics);

            //---------------------
            try
            {
                x++;
            }
            catch (Exception err)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, "" + x.ToString());
            }

            //-------------
            l_hoehe_tmp = pr_f_pdf_zeilenhoehe_tmp_berechnen(l_anz_zeilen);

            //----------------------------
            l_xformatter = null;

            //----------------------------
            return l_hoehe_tmp;
        }
        /// <summary>
        /// Works out a right-aligned cell rectangle that always starts at the left page margin and
        /// ends at the column's right edge. It returns the line height for the wrapped line count.
        /// </summary>
        private float alt_pr_f_pdf_drawstring_rechtsbuendig_neu_v3(Graphics l_graphics, string l_text, int l_zhl_zellen)
        {
            PdfSharp.Drawing.XRect l_xrect = new PdfSharp.Drawing.XRect();
            PdfSharp.Drawing.Layout.XTextFormatter l_xformatter = null;
            SizeF l_msize;
            l_msize = default;

            PointF l_text_pos;
            l_text_pos = default;

            Double l_rechteck_x = 0;
            Double l_rechteck_y = 0;
            Double l_rechteck_breite = 0;
            Double l_rechteck_breite_tmp = 0;
            Double l_rechteck_hoehe = 0;

            int l_max_textbreite = 0;
            int l_anz_zeilen = 0;
            int x = 0;
            float l_hoehe_tmp = 0;

            l_hoehe_tmp = 0;

            //-------------
            l_max_textbreite = 0;

            //-------------
            if (l_zhl_zellen == -1)
            {
                l_max_textbreite = (int)cls_statics.p_eigenschaften.p_seitenbreite_inch;
            }
            else
            {
                // Uses the cell's right edge, which is the next edge entry, rather than the column
                // width. Cell 0 with edges {0:0, 1:45} wraps at 45.
                l_max_textbreite = (int)pr_dic_spalten_links[l_zhl_zellen + 1];

            }

            //---------------------
            l_msize = new SizeF();


            //---------------------
            try
            {
                x++;

                // The text is measured against the whole span from the left edge to the column's
                // right edge, so it wraps less often than in the left-aligned variant.
                l_msize = l_graphics.MeasureString(l_text, pr_font, l_max_textbreite);
            }
            catch (Exception err)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, "" + x.ToString());
            }

            //-------------------
            l_anz_zeilen = 0;

            // The line count is truncated, as in the left-aligned version.
            l_anz_zeilen = (int)(l_msize.Height / pr_font.Height);

            //-------------------
            if (l_anz_zeilen > 3)
            {
                //-----------
                l_rechteck_breite_tmp = 0;

                l_rechteck_breite_tmp = l_max_textbreite;

                //-----------
                l_rechteck_breite = 0;

                l_rechteck_breite = l_rechteck_breite_tmp / (cls_statics.p_eigenschaften.p_seitenbreite_inch / pr_pdf_page.Width);

                //-----------
                int x_l_anz_zeilen = 0;

                if (x_l_anz_zeilen != 0)
                {
                    l_anz_zeilen = x_l_anz_zeilen;
                }
            }

            //-------------
            l_text_pos = default;

            // x is 0 here, so the rectangle begins at the page's left margin.
            l_text_pos = new PointF(0, (float)pr_von_oben_inch);

            //---------------------------- Position des Textes
            l_rechteck_x = 0;

            l_rechteck_x = cls_konvertierung.p_f_convert_100stel_inch_to_pt(l_text_pos.X);

            // The raw x of 0 replaces the converted value.
            l_rechteck_x = l_text_pos.X;

            //----------------------------
            l_rechteck_y = 0;

            l_rechteck_y = cls_konvertierung.p_f_convert_100stel_inch_to_pt(l_text_pos.Y);

            // y is the unconverted pr_von_oben_inch, which is divided by 100 below.
            l_rechteck_y = l_text_pos.Y;

            //----------------------------
            l_rechteck_breite = 0;

            l_rechteck_breite_tmp = 0;

            if (l_zhl_zellen == -1)
            {
                l_rechteck_breite_tmp = l_max_textbreite;
                l_rechteck_breite = l_rechteck_breite_tmp / (cls_statics.p_eigenschaften.p_seitenbreite_inch / pr_pdf_page.Width);
            }
            else
            {
                // The width spans from the margin to the right edge. Edge 110, p_seitenbreite_inch
                // 800 and page width 595 give about 81.8 before the division by 100.
                l_rechteck_breite_tmp = pr_dic_spalten_links[l_zhl_zellen + 1];
                l_rechteck_breite = l_rechteck_breite_tmp / (cls_statics.p_eigenschaften.p_seitenbreite_inch / pr_pdf_page.Width);
            }

            //----------------------------
            l_rechteck_hoehe = 0;

            // The height is one PDF font height per counted line.
            l_rechteck_hoehe = l_anz_zeilen * pr_pdf_x_font.Height;


            //----------------------------
            l_xrect = new PdfSharp.Drawing.XRect();

            l_xrect = default;

            //---------------------
            l_xrect.X = pr_pdf_seitenrand_links + (l_rechteck_x / 100);
            // The same margin offset and division by 100 as in the left-aligned variant.
            l_xrect.Y = pr_pdf_seitenrand_oben + (l_rechteck_y / 100);
            l_xrect.Width = l_rechteck_breite / 100;
            l_xrect.Height = l_rechteck_hoehe / 100;

            //----------------------------
            l_xformatter = null;

            // This formatter is set to right alignment, so text laid out in this rectangle would
            // end at the column's right edge.
            l_xformatter = new PdfSharp.Drawing.Layout.XTextFormatter(pr_pdf_x_graphics);

            //---------------------
            l_xformatter.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Right;

            //---------------------
            try
            {
                x++;
            }
            catch (Exception err)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, "" + x.ToString());
            }

            //-------------
            l_hoehe_tmp = pr_f_pdf_zeilenhoehe_tmp_berechnen(l_anz_zeilen);

            //----------------------------
            l_xformatter = null;

            //----------------------------
            return l_hoehe_tmp;
        }
    }
}
