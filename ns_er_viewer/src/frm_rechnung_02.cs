/*
 * Lays out and renders invoice text for the viewer form in two ways: through GDI+ Graphics for
 * printing, and through PdfSharp onto the pages of a PDF document. A mode setter switches the
 * toolbar between display and print controls. A page adder creates each A4 PDF page together with
 * the shared inch-based XGraphics that the PDF methods draw on. The four cell draw methods take a
 * column index and the current top offset pr_von_oben_inch, measure the text, and hard-wrap it
 * with one of two wrap methods when it spans several lines. They then draw it and return a row
 * height computed from the line count.
 */
using PdfSharp.Pdf;
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ns_er_viewer
{
    public partial class frm_rechnung_02 : Form
    {
        /// <summary>
        /// [23.05.019]
        /// Steuerung der Elemente im Monitor
        /// </summary>
        /// <param name="l_ausfuehrung_modus"></param>
        private void pr_v_frm_elemente_einstellen(pc_enum.ausfuehrung_modus l_ausfuehrung_modus)
        {
            // Switches the toolbar between two layouts. In display mode the preview button is
            // usable, and the print controls, page-count buttons, page navigation and page label
            // are hidden. In print mode those controls are shown and the preview button stays
            // visible. Any other mode leaves every control as it is.
            cls_startwerte.p_v_default();

            if (l_ausfuehrung_modus == pc_enum.ausfuehrung_modus.anzeige)
                {
                btn_druck_vorschau.Visible = true;

                pr_v_button_enable_true(btn_druck_vorschau);

                btn_drucken.Hide();
                btn_drucken_auswahl.Hide();
                btn_eine_seite.Hide();
                btn_zwei_seiten.Hide();
                btn_vier_seiten.Hide();
                btn_vorherige.Hide();
                btn_naechste.Hide();
                btn_drucken.Hide();

                lbl_seite_von_seiten.Hide();
            }
            else if (l_ausfuehrung_modus == pc_enum.ausfuehrung_modus.drucken)
            {
                btn_druck_vorschau.Visible = true;

                // In print mode the preview button remains on screen but is disabled through
                // pr_v_button_enable_false, the counterpart of the enable helper used in display
                // mode.
                pr_v_button_enable_false(btn_druck_vorschau);

                btn_drucken.Show();
                btn_drucken_auswahl.Show();
                btn_eine_seite.Show();
                btn_zwei_seiten.Show();
                btn_vier_seiten.Show();
                btn_vorherige.Show();
                btn_naechste.Show();
                btn_drucken.Show();

                lbl_seite_von_seiten.Show();
            }
        }

        /// <summary>
        /// [05.06.2019]
        /// fügt neue Pdf Seite an
        /// </summary>
        private void pr_v_pdf_seite_hinzufuegen()
        {
            // Appends an A4 page to the open PDF document and points pr_pdf_x_graphics at it, so
            // every later PDF drawing call lands on the newest page. Outside PDF-creation mode, or
            // while no document exists, nothing changes and the old graphics stays in place.
            cls_startwerte.p_v_default();
            
            PdfPage pdf_seite = null;

            if (p_en_ausfuehrung_modus != pc_enum.ausfuehrung_modus.pdf_erstellen) return;
            if (pr_pdf_document == null) return;
                
            pdf_seite = null;
            pdf_seite = new PdfPage();
            pdf_seite.Size = PdfSharp.PageSize.A4;

            pr_pdf_page = null;
            pr_pdf_page = pr_pdf_document.Pages.Add(pdf_seite);

            // The previous page's graphics state is saved and the object disposed before the field
            // is reassigned. For the first page the field is still null, so this step is skipped.
            if(pr_pdf_x_graphics != null)
                {
                pr_pdf_x_graphics.Save();
                pr_pdf_x_graphics.Dispose();
                }
            pr_pdf_x_graphics = null;
            // XGraphicsUnit.Inch makes every coordinate drawn through this graphics an inch value.
            // That is why the PDF text methods divide the form's layout values (page width, column
            // edges, top offset) by 100 before drawing.
            pr_pdf_x_graphics = PdfSharp.Drawing.XGraphics.FromPdfPage(pr_pdf_page, PdfSharp.Drawing.XGraphicsUnit.Inch);

            pdf_seite = null;
        }

        /// <summary>
        /// [27.05.2019]
        /// hartes umbrechen des eingegebenen Textes in l_max_breite
        /// </summary>
        /// <param name="l_text"></param>
        /// <param name="l_max_breite"></param>
        /// <returns></returns>
        private string pr_f_text_pdf_einpassen_v2(string l_text, double l_max_breite)
        {
            // Hard-wraps text to a maximum width measured with the PDF graphics and
            // pr_pdf_x_font_daten, so the width is in that graphics' inch units. The text is first
            // normalized according to the option flags. It is then read one character at a time
            // into a growing word that is measured after each character. Once the word is too
            // wide, a break goes in at its last space, at its last hyphen, or before its last
            // character. A page must have been added first so that pr_pdf_x_graphics exists.
            cls_startwerte.p_v_default();
            
            PdfSharp.Drawing.XSize l_pdf_gemessener_text_breite = new PdfSharp.Drawing.XSize();
            char[] l_chars = null;
            char l_text_char = new char();
            string l_wort = null;
            string l_pdf_gemessener_text = null;
            int l_zhl_leer_zeichen = 0;
            int l_zhl_minus_zeichen = 0;
            int l_versatz = 0;
            int l_tmp = 0;
            string l_umbruch_text = null;
            int i = 0;
            int l_anz_zeichen = 0;
            int l_zhl_zeilenumbrueche = 0;
            int l_versuch = 0;

            l_umbruch_text = string.Empty;

            // Each Replace pass only halves runs of spaces pairwise, so the loop repeats until no
            // double space is left. For example, five spaces become three, then two, then one.
            if (pr_mehrfach_leerzeichen_korrigieren == true)
            {
                while (l_text.Contains("  ")) l_text = l_text.Replace("  ", " ");
            }

            if (pr_tabulatoren_loeschen == true)
            {
                while (l_text.Contains("\t")) l_text = l_text.Replace("\t", string.Empty);
            }

            // With existing breaks ignored, every line break becomes a single space and the text
            // is reflowed from scratch. Otherwise the breaks are kept and handled inside the loop.
            if (pr_vorhandene_zeilenumbrueche_ignorieren == true)
            {
                while (l_text.Contains(Environment.NewLine)) l_text = l_text.Replace(Environment.NewLine, " ");
            }

            if (pr_leerzeichen_am_anfang_und_ende_korrigieren == true)
            {
                l_text = l_text.Trim();
            }

            // Bare line feeds are turned into CR LF. The CR CR LF this produces from text that
            // already had CR LF is then folded back, so every break the loop sees is exactly CR
            // LF.
            if (l_text.Contains("\n") == true) { l_text = l_text.Replace("\n", "\r\n"); }
            if (l_text.Contains("\r\r\n") == true) { l_text = l_text.Replace("\r\r\n", "\r\n"); }

            l_wort = string.Empty;
            l_zhl_leer_zeichen = 0;
            l_zhl_minus_zeichen = 0;
            l_zhl_zeilenumbrueche = 0;
            l_chars = null;
            l_chars = l_text.ToCharArray();

            l_anz_zeichen = 0;
            l_anz_zeichen = l_text.Length;

            // l_tmp is the index inside the current word l_wort. It starts at -1 so the first
            // increment makes it 0, and it returns to -1 whenever a new word starts. The space and
            // hyphen positions are stored in this word-relative index so they can go straight into
            // Substring.
            l_tmp = -1;
            for (i = 0; i < l_anz_zeichen; i++)
            {
                l_tmp++;

                l_text_char = new char();
                l_text_char = l_chars[i];

                l_wort = l_wort + l_text_char;

                if (l_text_char == ' ') { l_zhl_leer_zeichen = l_tmp; }
                else if (l_text_char == '-') { l_zhl_minus_zeichen = l_tmp; }

                // When breaks are kept, a word ending in CR LF is copied out unchanged and
                // measuring restarts with an empty word. An existing line is therefore never
                // joined to the next one.
                if (pr_vorhandene_zeilenumbrueche_ignorieren == false)
                {
                    if (l_wort.EndsWith("\r\n") == true)
                    {
                        l_umbruch_text = l_umbruch_text + l_wort;

                        l_wort = string.Empty;

                        l_tmp = -1;
                        l_zhl_leer_zeichen = 0;
                        l_zhl_minus_zeichen = 0;

                        continue;
                    }
                }

                // If measuring throws, the error is reported and the width stays 0. The character
                // then counts as fitting, and the word keeps growing.
                l_pdf_gemessener_text_breite = new PdfSharp.Drawing.XSize();
                try
                {
                    // l_versuch counts the measurements made so far and is handed to the error
                    // report, so a logged failure carries that attempt number.
                    l_versuch++;

                    l_pdf_gemessener_text_breite = pr_pdf_x_graphics.MeasureString(l_wort, pr_pdf_x_font_daten);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_versuch));
                }

                // While the word still fits, nothing is cut. Only the first character that makes
                // it too wide leads to a break.
                if (l_pdf_gemessener_text_breite.Width <= l_max_breite) continue;

                // Word mode cuts at the last space, and the space itself is dropped. When hyphen
                // splitting is on and the last hyphen comes after the last space, the cut is made
                // just after the hyphen instead: the hyphen stays on the line and l_versatz
                // becomes -1.
                if (pr_auch_mitten_im_wort_trennen == false)
                {
                    l_pdf_gemessener_text = string.Empty;
                    l_versatz = 0;
                    if (pr_auch_am_minus_zeichen_im_wort_trennen == false) { l_pdf_gemessener_text = l_wort.Substring(0, l_zhl_leer_zeichen); }
                    else { if (l_zhl_leer_zeichen >= l_zhl_minus_zeichen) { l_pdf_gemessener_text = l_wort.Substring(0, l_zhl_leer_zeichen); } else { l_pdf_gemessener_text = l_wort.Substring(0, l_zhl_minus_zeichen + 1); l_versatz = -1; } }

                    // A cut position of 0 means no space or hyphen was found after the word's
                    // first character, so the cut is empty. The word is then left to run past the
                    // width until a later space allows a break, or to the end of the text.
                    if (string.IsNullOrEmpty(l_pdf_gemessener_text) == true) continue;

                    l_umbruch_text = l_umbruch_text + l_pdf_gemessener_text + Environment.NewLine;
                    
                    l_zhl_zeilenumbrueche++;

                    // i is moved back into the input text: the length of l_umbruch_text minus two
                    // characters per inserted break is the number of input characters consumed.
                    // Example with a width fitting five characters and the text "ab cd ef": at i=5
                    // the word "ab cd " is too wide and its last space is at 5. "ab cd" plus a
                    // break (7 characters) is appended, so i = 0 + 7 - 2 = 5. The loop's i++ then
                    // resumes at 'e', skipping the space.
                    i = l_versatz + l_umbruch_text.Length - (l_zhl_zeilenumbrueche * 2);

                    l_wort = string.Empty;

                    l_tmp = -1;
                    l_zhl_leer_zeichen = 0;
                    l_zhl_minus_zeichen = 0;

                    continue;
                }
                else
                {
                    // Mid-word mode: a one-character word is left to grow by one more character.
                    // Otherwise all but the last character go on the line, and i-- makes that last
                    // character the start of the next word.
                    if (l_wort.Length < 2) continue;
                    l_pdf_gemessener_text = string.Empty;
                    l_pdf_gemessener_text = l_wort.Substring(0, l_wort.Length - 1);
                    l_umbruch_text = l_umbruch_text + l_pdf_gemessener_text + Environment.NewLine;

                    i--;

                    l_wort = string.Empty;
                }                
            }

            i = 0;

            // Whatever remains in the word after the last break becomes the final line.
            if (string.IsNullOrEmpty(l_wort) == false) l_umbruch_text = l_umbruch_text + l_wort;

            l_pdf_gemessener_text = string.Empty;
            l_pdf_gemessener_text = Environment.NewLine + " ";

            // Drops one space directly after each line break, so a wrapped line does not begin
            // with a leftover space.
            l_umbruch_text = l_umbruch_text.Replace(l_pdf_gemessener_text, Environment.NewLine);

            l_chars = null;

            return l_umbruch_text;
        }

        /// <summary>
        /// [13.05.019]
        /// hartes umbrechen des eingegebenen Textes in l_max_breite
        /// </summary>
        /// <param name="l_text"></param>
        /// <param name="l_max_breite"></param>
        /// <returns></returns>
        private string pr_f_text_einpassen_v2(Graphics l_graphics, string l_text, double l_max_breite)
        {
            // Same wrapping as pr_f_text_pdf_einpassen_v2, but measured on the given GDI+ Graphics
            // with pr_font_daten, so l_max_breite is in that Graphics' page units. The two
            // printing draw methods call it when their first measurement shows more than one line.
            cls_startwerte.p_v_default();
            
            SizeF l_gemessener_text = new SizeF();
            char[] l_chars = null;
            char l_text_char = new char();
            string l_wort = null;
            string l_gemesssener_text = null;
            int l_anz_lz = 0;
            int l_anz_minus = 0;
            int l_versatz = 0;
            int l_tmp = 0;
            string l_umbruch_text = null;
            int i = 0;
            int l_anz_zeichen = 0;
            int l_anz_zeilenumbrueche = 0;
            int l_versuch = 0;

            l_umbruch_text = string.Empty;

            if(pr_mehrfach_leerzeichen_korrigieren == true)
            {
                while (l_text.Contains("  ")) l_text = l_text.Replace("  ", " ");
            }

            if (pr_tabulatoren_loeschen == true)
            {
                while (l_text.Contains("\t")) l_text = l_text.Replace("\t", string.Empty);
            }

            if (pr_vorhandene_zeilenumbrueche_ignorieren == true)
            {
                while (l_text.Contains(Environment.NewLine)) l_text = l_text.Replace(Environment.NewLine, " ");
            }

            if(pr_leerzeichen_am_anfang_und_ende_korrigieren == true)
            {
                l_text = l_text.Trim();
            }

            if (l_text.Contains("\n") == true) { l_text = l_text.Replace("\n", "\r\n"); }
            if (l_text.Contains("\r\r\n") == true) { l_text = l_text.Replace("\r\r\n", "\r\n"); }

            l_wort = string.Empty;
            l_anz_lz = 0;
            l_anz_minus = 0;
            l_anz_zeilenumbrueche = 0;
            l_chars = null;
            l_chars = l_text.ToCharArray();

            l_anz_zeichen = 0;
            l_anz_zeichen = l_text.Length;

            l_tmp = -1;
            for (i = 0; i < l_anz_zeichen; i++)
            {
                l_tmp++;

                l_text_char = new char();
                l_text_char = l_chars[i];

                l_wort = l_wort + l_text_char;

                if (l_text_char == ' ') { l_anz_lz = l_tmp; }
                else if (l_text_char == '-') { l_anz_minus = l_tmp; }

                if (pr_vorhandene_zeilenumbrueche_ignorieren == false)
                {
                    if (l_wort.EndsWith("\r\n") == true)
                    {
                        l_umbruch_text = l_umbruch_text + l_wort;

                        l_wort = string.Empty;

                        l_tmp = -1;
                        l_anz_lz = 0;
                        l_anz_minus = 0;

                        continue;
                    }
                }

                l_gemessener_text = new SizeF();
                try
                {
                    l_versuch++;

                    l_gemessener_text = l_graphics.MeasureString(l_wort, pr_font_daten);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_versuch));
                }

                if (l_gemessener_text.Width <= l_max_breite) continue;

                if (pr_auch_mitten_im_wort_trennen == false)
                {
                    l_gemesssener_text = string.Empty;
                    l_versatz = 0;
                    if (pr_auch_am_minus_zeichen_im_wort_trennen == false) { l_gemesssener_text = l_wort.Substring(0, l_anz_lz); } 
                    else { if (l_anz_lz >= l_anz_minus) { l_gemesssener_text = l_wort.Substring(0, l_anz_lz); } else { l_gemesssener_text = l_wort.Substring(0, l_anz_minus + 1); l_versatz = -1; } }

                    if (string.IsNullOrEmpty(l_gemesssener_text) == true) continue;

                    l_umbruch_text = l_umbruch_text + l_gemesssener_text + Environment.NewLine;
                    
                    l_anz_zeilenumbrueche++;

                    // Same position recovery as in the PDF variant: two characters come off per
                    // inserted break. l_versatz -1 puts i on a hyphen that stayed on the line, so
                    // i++ resumes right after it.
                    i = l_versatz + l_umbruch_text.Length - (l_anz_zeilenumbrueche * 2);

                    l_wort = string.Empty;

                    l_tmp = -1;
                    l_anz_lz = 0;
                    l_anz_minus = 0;

                    continue;
                }
                else
                {
                    if (l_wort.Length < 2) continue;
                    l_gemesssener_text = string.Empty;
                    l_gemesssener_text = l_wort.Substring(0, l_wort.Length - 1);
                    l_umbruch_text = l_umbruch_text + l_gemesssener_text + Environment.NewLine;

                    i--;

                    l_wort = string.Empty;
                }
            }

            i = 0;

            if (string.IsNullOrEmpty(l_wort) == false) l_umbruch_text = l_umbruch_text + l_wort;

            l_gemesssener_text = string.Empty;
            l_gemesssener_text = Environment.NewLine + " ";
            
            l_umbruch_text = l_umbruch_text.Replace(l_gemesssener_text, Environment.NewLine);

            l_chars = null;            
            
            return l_umbruch_text;
        }

        /// <summary>
        /// [23.05.2019]
        /// Schreibt einen Text in ein Element
        /// links bündig
        /// </summary>
        /// <param name="l_graphics"></param>
        /// <param name="l_text"></param>
        /// <param name="l_zhl_zellen"></param>
        /// <returns></returns>
        private float pr_f_drawstring_linksbuendig_neu_v3(Graphics l_graphics, string l_text, int l_zhl_zellen)
        {
            // Prints one text cell left-aligned at the current top offset pr_von_oben_inch and
            // returns the height the row needs. Cell -1 spans the page width from x 0. Any other
            // index is a key into pr_dic_spalten_links, which holds the column left edges.
            SizeF l_gemessener_text = new SizeF();
            PointF l_point = new PointF();
            RectangleF l_rectangle = new RectangleF();
            string[] l_split_string = null;
            string l_text_v2 = null;
            int l_content_breite = 0;
            int l_anz_zeilen = 0;
            int l_anz_zeilenumbrueche = 0;
            float l_return_zeilenhoehe_erg = 0f;
            int l_versuch = 0;

            l_return_zeilenhoehe_erg = 0f;

            l_content_breite = 0;
            try
            {
                l_versuch++;

                // With more than two column edges, a cell's width runs to the next edge, except at
                // index Count-2, which runs to the page width. With two or fewer edges it runs to
                // the page width. Example with edges {0, 200, 450} and page width 800: cell 0 is
                // 200 wide, and cell 1 is 800 - 200 = 600 wide.
                if (l_zhl_zellen == -1)
                {
                    // The cast to int drops any fraction of the width before it is used for
                    // measuring and drawing.
                    l_content_breite = (int)cls_statics.p_eigenschaften.p_seitenbreite_inch;
                }
                else
                {

                    if (pr_dic_spalten_links.Count > 2)
                    {
                        if (l_zhl_zellen == pr_dic_spalten_links.Count - 2)
                        {
                                       
                            l_content_breite = (int)(cls_statics.p_eigenschaften.p_seitenbreite_inch - pr_dic_spalten_links[l_zhl_zellen]);
                        }
                        else
                        {
                            l_content_breite = (int)(pr_dic_spalten_links[l_zhl_zellen + 1] - pr_dic_spalten_links[l_zhl_zellen]);
                        }
                    }
                    else
                    {
                        l_content_breite = (int)(cls_statics.p_eigenschaften.p_seitenbreite_inch - pr_dic_spalten_links[l_zhl_zellen]);
                    }                    
                }
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_versuch));
            }

            l_gemessener_text = new SizeF();
            try
            {
                l_versuch++;

                // The cell width is passed as the layout width, so GDI+ wraps the text itself and
                // the measured height reflects that many lines.
                l_gemessener_text = l_graphics.MeasureString(l_text, pr_font, l_content_breite);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_versuch));
            }

            l_anz_zeilen = 0;
            // The number of lines is estimated from the measured height divided by the font
            // height, rounded (Font.Height is rounded up, so two lines measure a little less
            // than twice the font height). Only text with more than one line is hard-wrapped and
            // measured again.
            l_anz_zeilen = (int)Math.Round(l_gemessener_text.Height / pr_font.Height);

            if (l_anz_zeilen > 1)
            {
                l_text_v2 = string.Empty;
                // The hard wrap replaces GDI+'s own wrapping with this form's rules (spaces,
                // hyphens, mid-word). The measurement below then counts the lines of the text that
                // is actually drawn.
                l_text_v2 = pr_f_text_einpassen_v2(l_graphics, l_text, l_content_breite);

                if (string.IsNullOrEmpty(l_text_v2) == false)
                {
                    l_split_string = null;
                    // Split at the breaks the fitting inserted: Environment.NewLine ("\n" under Mono).
                    l_split_string = Regex.Split(l_text_v2, Environment.NewLine);

                    l_anz_zeilenumbrueche = 0;
                    l_anz_zeilenumbrueche = l_split_string.Length;

                    // Regex.Split returns at least one element, so this branch runs whenever the
                    // wrap produced any text.
                    if (l_anz_zeilenumbrueche != 0)
                    {
                        l_text = l_text_v2;

                        l_gemessener_text = new SizeF();
                        try
                        {
                            l_versuch++;

                            l_gemessener_text = l_graphics.MeasureString(l_text, pr_font, l_content_breite);
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_versuch));
                        }

                        l_anz_zeilen = 0;
                        l_anz_zeilen = (int)Math.Round(l_gemessener_text.Height / pr_font.Height);
                    }
                }

            }

            // Left-aligned cells start at x 0 for the full-width cell and at the column's left
            // edge otherwise, always on the current top offset.
            l_point = new PointF();
            if (l_zhl_zellen == -1)
            {
                l_point = new PointF(0, (float)pr_von_oben_inch);
            }
            else
            {
                l_point = new PointF((float)pr_dic_spalten_links[l_zhl_zellen], (float)pr_von_oben_inch);
            }

            l_rectangle = new RectangleF();
            l_rectangle = new RectangleF(l_point.X, l_point.Y, l_content_breite, l_gemessener_text.Height);

            try
            {
                l_versuch++;

                // The rectangle is exactly as tall as the measured text, so the height returned
                // below has to match this line count to keep the next row from overlapping.
                // NoClip: Mono's printer graphics clips a layout rectangle at a wrong place (the
                // text fits the rectangle, so elsewhere nothing changes).
                l_graphics.DrawString(l_text, pr_font, Brushes.Black, l_rectangle, new StringFormat(StringFormatFlags.NoClip));
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_versuch));
            }

            // The returned height is derived from the line count, not from the measured height.
            l_return_zeilenhoehe_erg = pr_f_zeilenhoehe_tmp_berechnen(l_anz_zeilen);

            l_split_string = null;

            return l_return_zeilenhoehe_erg;
        }

        /// <summary>
        /// [allgemein]
        /// Schreibt einen Text in ein Element
        /// rechts bündig
        /// </summary>
        /// <param name="l_graphics"></param>
        /// <param name="l_text"></param>
        /// <param name="l_zhl_zellen"></param>
        /// <returns></returns>
        private float pr_f_drawstring_rechtsbuendig_neu_v3(Graphics l_graphics, string l_text, int l_zhl_zellen)
        {
            // Prints one text cell right-aligned and returns the row height from its line count.
            // Unlike the left-aligned variant, the measuring width always runs from the column's
            // left edge to the page width, and the drawing rectangle always starts at x 0.
            SizeF l_gemessener_text = new SizeF();
            PointF l_point = new PointF();
            RectangleF l_rectangle = new RectangleF();
            StringFormat l_stringformat = null;
            string[] l_split_string = null;
            string l_text_v2 = null;
            int l_content_breite = 0;
            int l_anz_zeilen = 0;
            int l_anz_zeilenumbrueche = 0;
            float l_return_zeilenhoehe_erg = 0f;
            int l_versuch = 0;

            l_return_zeilenhoehe_erg = 0f;

            l_content_breite = 0;
            if (l_zhl_zellen == -1)
            {
                l_content_breite = (int)(cls_statics.p_eigenschaften.p_seitenbreite_inch);
            }
            else
            {
                l_content_breite = (int)(cls_statics.p_eigenschaften.p_seitenbreite_inch - pr_dic_spalten_links[l_zhl_zellen]);
            }

            l_gemessener_text = new SizeF();
            try
            {
                l_versuch++;

                l_gemessener_text = l_graphics.MeasureString(l_text, pr_font, l_content_breite);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_versuch));
            }

            l_anz_zeilen = 0;
            l_anz_zeilen = (int)Math.Round(l_gemessener_text.Height / pr_font.Height);


            if (l_anz_zeilen > 1)
            {
                l_text_v2 = string.Empty;
                l_text_v2 = pr_f_text_einpassen_v2(l_graphics, l_text, l_content_breite);

                if (string.IsNullOrEmpty(l_text_v2) == false)
                {
                    l_split_string = null;
                    l_split_string = Regex.Split(l_text_v2, Environment.NewLine);

                    l_anz_zeilenumbrueche = 0;
                    l_anz_zeilenumbrueche = l_split_string.Length;

                    if (l_anz_zeilenumbrueche != 0)
                    {
                        l_text = l_text_v2;

                        
                        l_gemessener_text = new SizeF();
                        try
                        {
                            l_versuch++;

                            l_gemessener_text = l_graphics.MeasureString(l_text, pr_font, l_content_breite);
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_versuch));
                        }

                        l_anz_zeilen = 0;
                        l_anz_zeilen = (int)Math.Round(l_gemessener_text.Height / pr_font.Height);
                    }
                }

            }

            l_point = new PointF();
            l_point = new PointF(0, (float)pr_von_oben_inch);

            l_rectangle = new RectangleF();

            try
            {
                l_versuch++;

                // The rectangle runs from x 0 to the cell's right edge: the page width for cell
                // -1, otherwise the next column's left edge. With edges {0, 200, 450}, cell 1 gets
                // a rectangle 450 wide, so its text ends at 450.
                if (l_zhl_zellen == -1)
                {
                    l_rectangle = new RectangleF(l_point.X, l_point.Y, (float)cls_statics.p_eigenschaften.p_seitenbreite_inch, l_gemessener_text.Height);
                }
                else
                {
                    l_rectangle = new RectangleF(l_point.X, l_point.Y, (float)pr_dic_spalten_links[l_zhl_zellen + 1], l_gemessener_text.Height);
                }
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_versuch));
            }

            // Far alignment right-justifies each line against the rectangle's right edge. NoClip
            // is set for the same reason given in the left-aligned variant.
            l_stringformat = null;
            l_stringformat = new StringFormat();
            l_stringformat.Alignment = StringAlignment.Far;
            l_stringformat.FormatFlags = StringFormatFlags.NoClip;

            try
            {
                l_versuch++;

                l_graphics.DrawString(l_text, pr_font, Brushes.Black, l_rectangle, l_stringformat);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_versuch));
            }

            l_return_zeilenhoehe_erg = pr_f_zeilenhoehe_tmp_berechnen(l_anz_zeilen);

            l_stringformat = null;
            l_split_string = null;

            return l_return_zeilenhoehe_erg;
        }

        /// <summary>
        /// [23.05.2019]
        /// Schreibt einen Text in ein Element
        /// linksbündigt
        /// </summary>
        /// <param name="l_graphics"></param>
        /// <param name="l_text"></param>
        /// <param name="l_zhl_zellen"></param>
        /// <returns></returns>
        private float pr_f_pdf_drawstring_linksbuendig_neu_v3(Graphics l_graphics, string l_text,
            int l_zhl_zellen)
        {
            // Writes one text cell left-aligned onto the current PDF page through XTextFormatter
            // and returns the row height. The line count still comes from a GDI+ measurement with
            // the given Graphics and pr_font. The wrap, position and size are in PDF inches: each
            // layout value is divided by 100 and offset by the page margins.
            PdfSharp.Drawing.XRect l_pdf_text_rechteck = new PdfSharp.Drawing.XRect();
            PdfSharp.Drawing.Layout.XTextFormatter l_tf = null;
            SizeF l_gemesster_text = new SizeF();
            string[] l_split_string = null;
            string l_text_v2 = null;
            double l_pdf_x_pos = 0;
            double l_pdf_y_pos = 0;
            double l_breite = 0;
            double l_zeilen_hoehe = 0;
            double l_content_breite = 0;
            int l_anz_zeilen = 0;
            int l_anz_zeilenumbrueche = 0;
            float l_return_zeilenhoehe_erg = 0f;
            int l_versuch = 0;

            l_return_zeilenhoehe_erg = 0f;

            l_content_breite = 0;
            try
            {
                l_versuch++;

                if (l_zhl_zellen == -1)
                {
                    l_content_breite = cls_statics.p_eigenschaften.p_seitenbreite_inch;
                }
                else
                {
                    if (pr_dic_spalten_links.Count > 2)
                    {
                        if (l_zhl_zellen == pr_dic_spalten_links.Count - 2)
                        {
                            l_content_breite = cls_statics.p_eigenschaften.p_seitenbreite_inch - pr_dic_spalten_links[l_zhl_zellen];
                        }
                        else
                        {
                            l_content_breite = pr_dic_spalten_links[l_zhl_zellen + 1] - pr_dic_spalten_links[l_zhl_zellen];
                        }
                    }
                    else
                    {
                        l_content_breite = cls_statics.p_eigenschaften.p_seitenbreite_inch - pr_dic_spalten_links[l_zhl_zellen];
                    }
                }
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_versuch));
            }

            l_gemesster_text = new SizeF();
            try
            {
                l_versuch++;

                // This MeasureString overload takes an int width, so the double cell width is
                // rounded, for example 237.6 becomes 238.
                l_gemesster_text = l_graphics.MeasureString(l_text, pr_font, (int)Math.Round(l_content_breite, 0));
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_versuch));
            }

            l_anz_zeilen = 0;
            l_anz_zeilen = (int)Math.Round(l_gemesster_text.Height / pr_font.Height);

            if (l_anz_zeilen > 1)
            {
                l_text_v2 = string.Empty;
                // The wrap runs in PDF inches, so the cell width is divided by 100. The line count
                // becomes the number of wrapped pieces instead of being measured again.
                l_text_v2 = pr_f_text_pdf_einpassen_v2(l_text, l_content_breite / 100);

                if (string.IsNullOrEmpty(l_text_v2) == false)
                {
                    l_split_string = null;
                    l_split_string = Regex.Split(l_text_v2, Environment.NewLine);

                    l_anz_zeilenumbrueche = 0;
                    l_anz_zeilenumbrueche = l_split_string.Length;

                    if (l_anz_zeilenumbrueche != 0)
                    {
                        l_text = l_text_v2;

                        l_anz_zeilen = l_anz_zeilenumbrueche;
                    }
                }

            }

            l_pdf_x_pos = 0;
            l_pdf_y_pos = 0;
            // Top-left corner in inches is the margin plus layout value / 100. Example: left
            // margin 0.5 and column edge 200 give x 2.5; top margin 0.5 and offset 300 give y 3.5.
            if (l_zhl_zellen == -1)
            {
                l_pdf_x_pos = pr_pdf_seitenrand_links;
                l_pdf_y_pos = pr_pdf_seitenrand_oben + pr_von_oben_inch / 100;
            }
            else
            {
                l_pdf_x_pos = pr_pdf_seitenrand_links + (pr_dic_spalten_links[l_zhl_zellen] / 100);
                l_pdf_y_pos = pr_pdf_seitenrand_oben + (pr_von_oben_inch / 100);
            }

            l_breite = 0;
            l_breite = l_content_breite / 100;

            l_zeilen_hoehe = 0;
            // Each line gets the font size plus a fixed extra, and the rectangle is as tall as all
            // lines together. Example: 3 lines with font size 0.1 give 3 × 0.17874… ≈ 0.536.
            l_zeilen_hoehe = l_anz_zeilen * (pr_pdf_x_font.Size + 0.07874015748031496);

            l_pdf_text_rechteck = new PdfSharp.Drawing.XRect();
            l_pdf_text_rechteck = new PdfSharp.Drawing.XRect();
            l_pdf_text_rechteck.X = l_pdf_x_pos;
            l_pdf_text_rechteck.Y = l_pdf_y_pos;
            l_pdf_text_rechteck.Width = l_breite;
            l_pdf_text_rechteck.Height = l_zeilen_hoehe;

            l_tf = null;
            l_tf = new PdfSharp.Drawing.Layout.XTextFormatter(pr_pdf_x_graphics);

            try
            {
                l_versuch++;

                // XTextFormatter lays the text out inside the rectangle, honouring the breaks
                // inserted by the hard wrap. TopLeft anchors the block at the rectangle's top-left
                // corner.
                l_tf.DrawString(l_text, pr_pdf_x_font, PdfSharp.Drawing.XBrushes.Black, l_pdf_text_rechteck, PdfSharp.Drawing.XStringFormats.TopLeft);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_versuch));
            }

            // The returned height uses the GDI font's line spacing, so it is in the same units as
            // the printing variants' result, not in inches.
            l_return_zeilenhoehe_erg = pr_f_pdf_zeilenhoehe_tmp_berechnen(l_anz_zeilen);

            l_tf = null;
            l_split_string = null;

            return l_return_zeilenhoehe_erg;
        }

        /// <summary>
        /// [23.05.2019]
        /// Schreibt einen Text in ein Element
        /// rechtsbündigt
        /// </summary>
        /// <param name="l_graphics"></param>
        /// <param name="l_text"></param>
        /// <param name="l_zhl_zellen"></param>
        /// <returns></returns>
        private float pr_f_pdf_drawstring_rechtsbuendig_neu_v3(Graphics l_graphics, string l_text, int l_zhl_zellen)
        {
            // Right-aligned PDF counterpart. The measuring width runs from the column's left edge
            // to the page width. The rectangle always starts at the left margin and ends at the
            // cell's right edge, and the alignment comes from the formatter's Alignment property.
            PdfSharp.Drawing.XRect l_pdf_text_rechteck = new PdfSharp.Drawing.XRect();
            PdfSharp.Drawing.Layout.XTextFormatter l_tf = null;
            SizeF l_gemessener_text = new SizeF();
            string[] l_split_string = null;
            string l_text_v2 = null;
            double l_pdf_x_pos = 0;
            double l_pdf_y_pos = 0;
            double l_breite = 0;
            double l_zeilen_hoehe = 0;
            double l_content_breite = 0;
            int l_anz_zeilen = 0;
            int l_anz_zeilenumbrueche = 0;
            float l_return_zeilenhoehe_erg = 0f;
            int l_versuch = 0;

            l_return_zeilenhoehe_erg = 0f;

            l_content_breite = 0;
            if (l_zhl_zellen == -1)
            {
                l_content_breite = cls_statics.p_eigenschaften.p_seitenbreite_inch;
            }
            else
            {
                l_content_breite = cls_statics.p_eigenschaften.p_seitenbreite_inch - pr_dic_spalten_links[l_zhl_zellen];
            }

            l_gemessener_text = new SizeF();
            try
            {
                l_versuch++;

                l_gemessener_text = l_graphics.MeasureString(l_text, pr_font, (int)Math.Round(l_content_breite, 0));
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_versuch));
            }

            l_anz_zeilen = 0;
            l_anz_zeilen = (int)Math.Round(l_gemessener_text.Height / pr_font.Height);


            // Here the hard wrap only starts above three measured lines. With one to three lines
            // the text goes to the formatter unchanged, and the measured count sets the height.
            if (l_anz_zeilen > 3)
            {
                l_text_v2 = string.Empty;
                l_text_v2 = pr_f_text_pdf_einpassen_v2(l_text, l_content_breite / 100);

                if (string.IsNullOrEmpty(l_text_v2) == false)
                {
                    l_split_string = null;
                    l_split_string = Regex.Split(l_text_v2, Environment.NewLine);

                    l_anz_zeilenumbrueche = 0;
                    l_anz_zeilenumbrueche = l_split_string.Length;

                    if (l_anz_zeilenumbrueche != 0)
                    {
                        l_text = l_text_v2;

                        l_anz_zeilen = l_anz_zeilenumbrueche;
                    }
                }

            }

            l_pdf_x_pos = 0;
            l_pdf_x_pos = pr_pdf_seitenrand_links;

            l_pdf_y_pos = 0;
            l_pdf_y_pos = pr_pdf_seitenrand_oben + pr_von_oben_inch / 100;

            l_breite = 0;
            // Width from the left margin is the full PDF page width for cell -1, otherwise the
            // next column's edge / 100, so right-aligned text ends at that edge. Example: a next
            // edge of 450 gives a width of 4.5 inches.
            if (l_zhl_zellen == -1)
            {
                l_breite = pr_pdf_seitenbreite;
            }
            else
            {
                l_breite = (pr_dic_spalten_links[l_zhl_zellen + 1] / 100);
            }

            l_zeilen_hoehe = 0;
            l_zeilen_hoehe = l_anz_zeilen * (pr_pdf_x_font.Size + 0.07874015748031496);

            l_pdf_text_rechteck = new PdfSharp.Drawing.XRect();
            l_pdf_text_rechteck = new PdfSharp.Drawing.XRect();
            l_pdf_text_rechteck.X = l_pdf_x_pos;
            l_pdf_text_rechteck.Y = l_pdf_y_pos;
            l_pdf_text_rechteck.Width = l_breite;
            l_pdf_text_rechteck.Height = l_zeilen_hoehe;

            l_tf = null;
            l_tf = new PdfSharp.Drawing.Layout.XTextFormatter(pr_pdf_x_graphics);
            // This DrawString call passes no string format, so the right alignment rests on this
            // property alone.
            l_tf.Alignment = PdfSharp.Drawing.Layout.XParagraphAlignment.Right;

            try
            {
                l_versuch++;

                l_tf.DrawString(l_text, pr_pdf_x_font, PdfSharp.Drawing.XBrushes.Black, l_pdf_text_rechteck);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_versuch));
            }

            l_return_zeilenhoehe_erg = pr_f_pdf_zeilenhoehe_tmp_berechnen(l_anz_zeilen);

            l_tf = null;
            l_split_string = null;

            return l_return_zeilenhoehe_erg;
        }

        /// <summary>
        /// [23.05.2019]
        /// Ergibt PdfSharp Zeilenhoehe
        /// aus Anzahl Zeilen
        /// </summary>
        /// <param name="l_anz_zeilen_tmp"></param>
        /// <returns></returns>
        private float pr_f_pdf_zeilenhoehe_tmp_berechnen(int l_anz_zeilen_tmp)
        {
            // Height per line is the font's integer line spacing plus one. For example,
            // Font.Height 15 and 3 lines give 3 × 16 = 48. It uses pr_font rather than the PDF
            // font, so PDF and printed rows advance by the same amounts.
            return l_anz_zeilen_tmp * (pr_font.Height + 1);
        }

        /// <summary>
        /// [23.05.2019]
        /// Ergibt Zeilenhoene in 100stel Inch, 
        /// aus Anzahl Zeilen
        /// </summary>
        /// <param name="l_anz_zeilen_tmp"></param>
        /// <returns></returns>
        private float pr_f_zeilenhoehe_tmp_berechnen(int l_anz_zeilen_tmp)
        {
            // Same formula as the PDF version; a line count of 0 gives a height of 0.
            return l_anz_zeilen_tmp * (pr_font.Height + 1);                        
        }

        /// <summary>
        /// [23.05.2019]
        /// Erstellt einen Tooltip für einige Buttons
        /// </summary>
        private void pr_v_tooltips_erstellen()
        {
            // One ToolTip instance carries the texts for all listed controls, and the embedded CR
            // LF splits the longer tips onto two lines.
            ToolTip l_tooltip = new ToolTip();

            l_tooltip.SetToolTip(btn_archivieren, "Archiviert die E-Rechnung.");
            l_tooltip.SetToolTip(btn_pdf_speichern, "Erstellt eine *.pdf Datei in dem Verzeichnis, dass in den Optionen angegeben ist.");

            l_tooltip.SetToolTip(btn_druck_vorschau, "Erstellt die Druck Vorschau der E-Rechnung.");
            l_tooltip.SetToolTip(btn_drucken, "Druckt die E-Rechnung auf dem\r\nWindows Standard Drucker aus.");
            l_tooltip.SetToolTip(btn_drucken_auswahl, "Öffnet die Drucker Auswahl und\r\ndruckt auf dem gewählten Drucker aus.");
            l_tooltip.SetToolTip(btn_eine_seite, "Zeigt eine Seite der Druckvorschau an.");
            l_tooltip.SetToolTip(btn_zwei_seiten, "Zeigt zwei Seiten der Druckvorschau an.");
            l_tooltip.SetToolTip(btn_vier_seiten, "Zeigt vier Seiten der Druckvorschau an.");
            l_tooltip.SetToolTip(btn_naechste, "Zeigt die nächste Seite der Druckvorschau an.");
            l_tooltip.SetToolTip(btn_vorherige, "Zeigt die vorherige Seite der Druckvorschau an.");
            l_tooltip.SetToolTip(btn_schliessen, "Schliesst das Fenster.");

            l_tooltip.SetToolTip(tb_zoom_min, "Min. Zoom in %.\r\nÄnderungen mit der TAB Taste bestätigen.");
            l_tooltip.SetToolTip(tb_zoom_max, "Max. Zoom in %.\r\nÄnderungen mit der TAB Taste bestätigen.");

            l_tooltip.SetToolTip(v_scroll_bar, "Scrollbalken zum stufenlosen Zoomen der Voranschicht.\r\nOder [Strg] + Maus Scrollrad.");
        }

        /// <summary>
        /// [20.05.2019]
        /// veraltet, nicht aktiv
        /// alte druck routine vor Ver. 1.4.6.1
        /// </summary>
        /// <param name="l_text"></param>
        /// <param name="l_pos_x"></param>
        private void alt_pr_v_pdf_drawstring_point_linksbuendig(string l_text, double l_pos_x)
        {
            // Draws text at a single point on the PDF page. It returns at once outside
            // PDF-creation mode or while no page graphics exists.
            cls_startwerte.p_v_default();
            
            PdfSharp.Drawing.XPoint l_point = new PdfSharp.Drawing.XPoint();
            PdfSharp.Drawing.XStringFormat l_format = null;
            double l_pos_x_v2 = 0;
            double l_pos_y = 0;

            if (p_en_ausfuehrung_modus != pc_enum.ausfuehrung_modus.pdf_erstellen) return;
            if (pr_pdf_x_graphics == null) return;

            l_pos_x_v2 = 0;
            l_pos_x_v2 = cls_konvertierung.p_f_convert_100stel_inch_to_pt(l_pos_x);
            l_pos_x_v2 = l_pos_x;

            l_pos_y = 0;
            // The y position is the top offset plus one font height, each converted with
            // cls_konvertierung.p_f_convert_100stel_inch_to_pt.
            l_pos_y = (cls_konvertierung.p_f_convert_100stel_inch_to_pt(pr_von_oben_inch) + cls_konvertierung.p_f_convert_100stel_inch_to_pt(pr_pdf_x_font.Height));

            l_point = new PdfSharp.Drawing.XPoint();
            l_point = new PdfSharp.Drawing.XPoint();
            l_point.X = l_pos_x_v2;
            l_point.Y = l_pos_y;

            l_format = null;
            l_format = new PdfSharp.Drawing.XStringFormat();
            l_format.LineAlignment = PdfSharp.Drawing.XLineAlignment.BaseLine;
            l_format.Alignment = PdfSharp.Drawing.XStringAlignment.Near;

            pr_pdf_x_graphics.DrawString(l_text, pr_pdf_x_font, PdfSharp.Drawing.XBrushes.Black, l_point, PdfSharp.Drawing.XStringFormats.TopLeft);
            
        }

        /// <summary>
        /// [19.05.2019]
        /// veraltet, nicht aktiv
        /// Alte druck routine vor Ver. 1.4.6.1
        /// </summary>
        /// <param name="l_text"></param>
        /// <param name="l_pos_x"></param>
        private void alt_pr_v_pdf_drawstring_point_rechtsbuendig(string l_text, double l_pos_x)
        {
            // Draws text at a single point on the PDF page, ending at that point. The x position
            // is scaled from the form's page width to the PDF page width. It returns at once
            // outside PDF-creation mode or while no page graphics exists.
            cls_startwerte.p_v_default();
            
            PdfSharp.Drawing.Layout.XTextFormatter l_tf = null;
            PdfSharp.Drawing.XPoint l_point = new PdfSharp.Drawing.XPoint();
            PdfSharp.Drawing.XStringFormat l_format = null;
            double l_pos_x_v2 = 0;
            double l_pos_y = 0;
            double l_ratio = 0;

            if (p_en_ausfuehrung_modus != pc_enum.ausfuehrung_modus.pdf_erstellen) return;
            if (pr_pdf_x_graphics == null) return;

            l_tf = null;
            l_tf = new PdfSharp.Drawing.Layout.XTextFormatter(pr_pdf_x_graphics);

            l_ratio = 0;
            // The x position is taken as a fraction of the form's page width. Example: 400 of 800
            // gives a ratio of 0.5, which on a page 600 points wide places x at 300.
            l_ratio = l_pos_x / cls_statics.p_eigenschaften.p_seitenbreite_inch;

            l_pos_x_v2 = 0;
            l_pos_x_v2 = cls_konvertierung.p_f_convert_100stel_inch_to_pt(l_pos_x);

            // The three position table types and the tax-detail type push x out by a further 3 %,
            // so 300 becomes 309. Every other table type uses the plain ratio.
            if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.positionen)
            {
                    l_pos_x_v2 = ((double)pr_pdf_page.Width * l_ratio) * 1.03;
            }
            else if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.positionen_subpositionen)
            {
                l_pos_x_v2 = ((double)pr_pdf_page.Width * l_ratio) * 1.03;
            }
            else if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.positionen_details)
            {
                l_pos_x_v2 = ((double)pr_pdf_page.Width * l_ratio) * 1.03;
            }

            else if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.steuerdetails)
            {
                l_pos_x_v2 = ((double)pr_pdf_page.Width * l_ratio) * 1.03;
            }
            else
            {
                l_pos_x_v2 = (double)pr_pdf_page.Width * l_ratio;
            }

            l_pos_y = 0;
            l_pos_y = cls_konvertierung.p_f_convert_100stel_inch_to_pt(pr_von_oben_inch) + cls_konvertierung.p_f_convert_100stel_inch_to_pt(pr_pdf_x_font.Height);

            // Total-amount and surcharge/discount tables drop the added font height and draw on
            // the top offset itself.
            if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.gesamt_betraege)
            {
                l_pos_y = cls_konvertierung.p_f_convert_100stel_inch_to_pt(pr_von_oben_inch);
            }
            else if (pr_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.zu_und_abschlaege)
            {
                l_pos_y = cls_konvertierung.p_f_convert_100stel_inch_to_pt(pr_von_oben_inch);
            }

            l_point = new PdfSharp.Drawing.XPoint();
            l_point = new PdfSharp.Drawing.XPoint();
            l_point.X = l_pos_x_v2;
            l_point.Y = l_pos_y;

            l_format = null;
            l_format = new PdfSharp.Drawing.XStringFormat();
            l_format.LineAlignment = PdfSharp.Drawing.XLineAlignment.Far;
            l_format.Alignment = PdfSharp.Drawing.XStringAlignment.Far;

            // TopRight makes the text end at the computed point, so l_point marks the right edge
            // of the value.
            pr_pdf_x_graphics.DrawString(l_text, pr_pdf_x_font, PdfSharp.Drawing.XBrushes.Black, l_point, PdfSharp.Drawing.XStringFormats.TopRight);

            l_tf = null;
            l_format = null;
        }
    }
}
