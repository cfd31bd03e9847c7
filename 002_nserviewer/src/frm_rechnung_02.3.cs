using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Drawing.Layout;
using PdfSharp.Pdf;

namespace ns_er_viewer
{
   public partial class frm_rechnung_02 : Form
   {
      /// <summary>
      /// Builds the PDF report and writes it to l_dateipfad. Returns true only when the second loop
      /// body runs through to its end; an empty path, a missing folder or a raised stop flag gives
      /// false and nothing is written.
      /// </summary>
      internal Boolean p_f_pdf_speichern(String l_dateipfad)
      {
         //------------------------
         // zur initialisierung der statischen aufrufe
         // ist es notwendig einmal mit startwerten einen aufruf von cls_startwerte zu tätigen
         cls_startwerte.p_v_default();
         XRect pslo_xrec_mitte = new XRect();
         XTextFormatter pslo_xtf_mitte = null;
         FileInfo fi = null;
         String strVerzeichnis = null;
         Double pub_x_absolut_int = 0;
         Double pub_y_absolut_int = 0;
         Double pub_wandbreite_absolut_int = 0;
         Double pub_wandhoehe_absolut_int = 0;
         Boolean pds_erg = false;
         Boolean pds_err_f_ordner_existenz_pruefung = false;
         Int32 pds_anzahl_seite = 0;
         Int32 pds_ue_abfangen_try = 0;
         Int32 pds_ue_zaehler = 0;
         Byte pds_ue_wert = 0;
         Byte pds_ue_k = 0;
         pds_erg = false;
         pds_ue_wert = 1;
         pds_ue_k = 1;

         // pds_ue_k starts equal to pds_ue_wert and is incremented at the end of the body, so this
         // loop runs at most once. It is a single pass that can be left with break on the first
         // failed check.
         while (pds_ue_k == pds_ue_wert)
         {
            // pds_ue_zaehler counts the checks passed so far and is handed to cls_stop.p_f_err as
            // a text, so each failing check reports a different number.
            pds_ue_zaehler = pds_ue_zaehler + 1;
            if (String.IsNullOrEmpty(l_dateipfad))
            {
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", pds_ue_zaehler));
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
               break;
            }
            pds_ue_k++;
         }

         pds_ue_k = 0;
         // When the first pass has set the stop flag, pds_ue_wert becomes 0 while pds_ue_k is set
         // back to 1, so the second loop never runs and the method returns false.
         if (cls_statics.p_eigenschaften.p_stop == true)
         {
            pds_ue_wert = 0;
         }
         pds_ue_k = 1;

         // Main single pass. Same pattern as above: every break leaves pds_erg false, and the
         // pds_ue_k++ at the end ends the loop after one run.
         while (pds_ue_k == pds_ue_wert)
         {
            pds_ue_zaehler = pds_ue_zaehler + 1;
            if (String.IsNullOrEmpty(l_dateipfad))
            {
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", pds_ue_zaehler));
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
               break;
            }
            fi = null;
            fi = new FileInfo(l_dateipfad);
            pds_ue_zaehler = pds_ue_zaehler + 1;
            if (fi == null)
            {
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", pds_ue_zaehler));
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
               break;
            }
            // strVerzeichnis first holds the message for a missing folder, which is passed to the
            // folder check. Later the same variable is reused for the "Seite x von y" text.
            strVerzeichnis = String.Empty;
            strVerzeichnis = strVerzeichnis + "Das angegebene Verzeichnis konnte nicht gefunden werden:" + System.Environment.NewLine;
            strVerzeichnis += fi.DirectoryName;
            pds_err_f_ordner_existenz_pruefung = false;
            // A false result means the folder of the target file is missing. Saving stops here,
            // before any PDF document or font is created.
            pds_err_f_ordner_existenz_pruefung = cls_dateisystem.p_f_ordner_existenz_pruefung(fi.DirectoryName, strVerzeichnis);
            pds_ue_zaehler = pds_ue_zaehler + 1;
            if (pds_err_f_ordner_existenz_pruefung == false)
            {
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", pds_ue_zaehler));
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
               break;
            }
            pr_font_daten = null;
            pr_font_daten = new Font(pr_schriftart, 10f, FontStyle.Regular,
               GraphicsUnit.Point, ((Byte)(0)));

            pr_font_ueberschrift = null;
            pr_font_ueberschrift = new Font(pr_schriftart, 10f, FontStyle.Bold,
               GraphicsUnit.Point, ((Byte)(0)));

            pr_font_seitenzahl = null;
            pr_font_seitenzahl = new Font(pr_schriftart, 8f, FontStyle.Regular,
               GraphicsUnit.Point, ((Byte)(0)));
            pr_string_rechtsbuendig = null;
            pr_string_rechtsbuendig = new StringFormat();
            pr_string_rechtsbuendig.Alignment = StringAlignment.Far;


            pr_pdf_x_font_daten = null;
            // XFont sizes are given in the same unit as the inch-based XGraphics. 10 pt / 72 =
            // 0.1389 inch, and 8 pt / 72 = 0.1111 inch for the page numbers.
            pr_pdf_x_font_daten = new XFont(pr_schriftart, 10d / 72d, XFontStyle.Regular, XPdfFontOptions.UnicodeDefault);

            pr_pdf_x_font_ueberschrift = null;
            pr_pdf_x_font_ueberschrift = new XFont(pr_schriftart, 10d / 72d, XFontStyle.Bold, XPdfFontOptions.UnicodeDefault);

            pr_pdf_x_font_seitenzahl = null;
            pr_pdf_x_font_seitenzahl = new XFont(pr_font_seitenzahl.Name, 8d / 72d, XFontStyle.Regular, XPdfFontOptions.UnicodeDefault);

            pr_pdf_seitenrand_oben = 0;
            // The margins are stored in millimetres but the PDF graphics work in inches, hence the
            // division by 25.4. For example, 20 mm / 25.4 = 0.787 inch.
            pr_pdf_seitenrand_oben = cls_statics.p_eigenschaften.p_ini_seitenrand_oben_mm / 25.4;
            pr_pdf_seitenrand_unten = 0;
            pr_pdf_seitenrand_unten = cls_statics.p_eigenschaften.p_ini_seitenrand_unten_mm / 25.4;
            pr_pdf_seitenrand_links = 0;
            pr_pdf_seitenrand_links = cls_statics.p_eigenschaften.p_ini_seitenrand_links_mm / 25.4;
            pr_pdf_seitenrand_rechts = 0;
            pr_pdf_seitenrand_rechts = cls_statics.p_eigenschaften.p_ini_seitenrand_rechts_mm / 25.4;

            pr_pdf_document = null;
            pr_pdf_document = new PdfDocument();
            // This has to run before the page size is read below, because it sets
            // pr_pdf_x_graphics and pr_pdf_page.
            pr_v_pdf_seite_hinzufuegen();

            pr_pdf_seitenbreite = 0;
            // Usable width and height in inches: the page size minus both margins.
            pr_pdf_seitenbreite = pr_pdf_x_graphics.PageSize.Width - pr_pdf_seitenrand_links - pr_pdf_seitenrand_rechts;
            pr_pdf_seitenhoehe = 0;
            pr_pdf_seitenhoehe = pr_pdf_x_graphics.PageSize.Height - pr_pdf_seitenrand_oben - pr_pdf_seitenrand_unten;

            pr_umrechnungsfaktor_inch_pdf = 0;
            // 297 mm is the A4 height. 297 / 25.4 * 100 = 1169.3 hundredths of an inch, divided by
            // the PDF page height to get the scale between print units and PDF units.
            pr_umrechnungsfaktor_inch_pdf = (297 / 25.4 * 100);
            pr_umrechnungsfaktor_inch_pdf /= (Double)pr_pdf_page.Height;


            // Printing to a file runs the print-page handlers in pdf_erstellen mode. Those
            // handlers add pages to pr_pdf_document, and each page's content is drawn before the
            // numbering loop below.
            pr_print_document.PrinterSettings.PrintToFile = true;
            pr_print_document.PrinterSettings.PrintFileName = l_dateipfad;
            pr_print_document.Print();



            pds_anzahl_seite = 0;
            pub_x_absolut_int = 0;
            pub_x_absolut_int = pr_pdf_seitenrand_links;
            pub_y_absolut_int = 0;
            // The page number sits 5 mm (5 / 25.4 = 0.197 inch) below the bottom edge of the
            // usable area, so it lands inside the bottom margin.
            pub_y_absolut_int = pr_pdf_seitenrand_oben + pr_pdf_seitenhoehe + 5d / 25.4;
            pub_wandbreite_absolut_int = 0;
            pub_wandbreite_absolut_int = pr_pdf_seitenbreite;
            pub_wandhoehe_absolut_int = 0;
            // The text box is 1.5 times the page-number font size. For the 8 pt font that is
            // 0.1667 inch.
            pub_wandhoehe_absolut_int = pr_pdf_x_font_seitenzahl.Size * 1.5;
            pslo_xrec_mitte = new XRect();
            pslo_xrec_mitte = new XRect();
            pslo_xrec_mitte.X = pub_x_absolut_int;
            pslo_xrec_mitte.Y = pub_y_absolut_int;
            pslo_xrec_mitte.Width = pub_wandbreite_absolut_int;
            pslo_xrec_mitte.Height = pub_wandhoehe_absolut_int;
            // Second pass over all finished pages. Only now is the page count known, which is why
            // "Seite x von y" can only be drawn here.
            foreach (PdfPage pslo_pg in pr_pdf_document.Pages)
            {
               pds_anzahl_seite = pds_anzahl_seite + 1;
               strVerzeichnis = String.Empty;
               strVerzeichnis = cls_texte.p_f_format_2_parameter("Seite {0} von {1}", pds_anzahl_seite, pr_pdf_document.Pages.Count);
               pds_ue_zaehler = pds_ue_zaehler + 1;
               if (cls_statics.p_eigenschaften.p_stop)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", pds_ue_zaehler));
               }
               if (cls_statics.p_eigenschaften.p_stop)
               {
                  break;
               }
               // The graphics of the previous page must be disposed before XGraphics.FromPdfPage
               // opens the next one.
               if (pr_pdf_x_graphics != null)
               {
                  pr_pdf_x_graphics.Save();
                  pr_pdf_x_graphics.Dispose();
               }

               pr_pdf_x_graphics = null;
               // Inch units match the rectangle and font sizes computed above.
               pr_pdf_x_graphics = XGraphics.FromPdfPage(pslo_pg, XGraphicsUnit.Inch);

               //-------------------
               // try catch
               try
               {
                  pds_ue_abfangen_try = pds_ue_abfangen_try + 1;
                  pslo_xtf_mitte = null;
                  pslo_xtf_mitte = new XTextFormatter(pr_pdf_x_graphics);
                  pslo_xtf_mitte.Alignment = XParagraphAlignment.Center;
                  pslo_xtf_mitte.DrawString(
                     strVerzeichnis,
                     pr_pdf_x_font_seitenzahl,
                     XBrushes.Black,
                     pslo_xrec_mitte);
               }
               //-------------------
               // catch
               catch (System.Exception ans_catch)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ans_catch,
                     false,
                     true,
                     false,
                     string.Format("{0}", pds_ue_abfangen_try));
               }
            }
            // The last graphics has to be released before saving. Otherwise its content may be
            // missing from the file.
            if (pr_pdf_x_graphics != null)
            {
               pr_pdf_x_graphics.Save();
               pr_pdf_x_graphics.Dispose();
            }
            if (pr_pdf_document != null)
            {
               // A document without pages is not saved, and no success message is shown.
               if (pr_pdf_document.PageCount > 0)
               {
                  //-------------------
                  // try catch
                  try
                  {
                     pds_ue_abfangen_try = pds_ue_abfangen_try + 1;
                     pr_pdf_document.Save(l_dateipfad);
                  }
                  //-------------------
                  // catch
                  catch (System.Exception ans_catch)
                  {
                     cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ans_catch,
                        false,
                        true,
                        false,
                        string.Format("{0}", pds_ue_abfangen_try));
                  }

                  pds_err_f_ordner_existenz_pruefung = false;
                  // The result of the success message is stored in the folder-check flag. A false
                  // result ends the pass through the stop check.
                  pds_err_f_ordner_existenz_pruefung = cls_meldungen.p_f_datei_speichern_erfolgfreich_meldung(l_dateipfad);
                  pds_ue_zaehler = pds_ue_zaehler + 1;
                  if (pds_err_f_ordner_existenz_pruefung == false)
                  {
                     cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", pds_ue_zaehler));
                  }
                  if (cls_statics.p_eigenschaften.p_stop)
                  {
                     break;
                  }
               }
            }

            // The same font and format setup as before saving is repeated, so later preview and
            // printing have fresh objects. The page-number font here comes from cls_statics
            // instead of being created.
            pr_font_daten = null;
            pr_font_daten = new Font(pr_schriftart, 10f, FontStyle.Regular,
               GraphicsUnit.Point, ((Byte)(0)));

            pr_font_ueberschrift = null;
            pr_font_ueberschrift = new Font(pr_schriftart, 10f, FontStyle.Bold,
               GraphicsUnit.Point, ((Byte)(0)));

            pr_font_seitenzahl = null;
            pr_font_seitenzahl = cls_statics.p_font_ms_arial_8f;
            pr_string_rechtsbuendig = null;
            pr_string_rechtsbuendig = new StringFormat();
            pr_string_rechtsbuendig.Alignment = StringAlignment.Far;


            pr_pdf_x_font_daten = null;
            pr_pdf_x_font_daten = new XFont(pr_schriftart, 10d / 72d, XFontStyle.Regular, XPdfFontOptions.UnicodeDefault);

            pr_pdf_x_font_ueberschrift = null;
            pr_pdf_x_font_ueberschrift = new XFont(pr_schriftart, 10d / 72d, XFontStyle.Bold, XPdfFontOptions.UnicodeDefault);

            pr_pdf_x_font_seitenzahl = null;
            pr_pdf_x_font_seitenzahl = new XFont(pr_font_seitenzahl.Name, 8d / 72d, XFontStyle.Regular, XPdfFontOptions.UnicodeDefault);

            // The PDF objects are released so the next preview or print does not add to this
            // document.
            pr_pdf_document = null;
            pr_pdf_page = null;
            pr_pdf_x_graphics = null;
            pds_erg = true;
            pds_ue_k++;
         }
         pds_ue_k = 0;
         pslo_xtf_mitte = null;
         return pds_erg;
      }
      private void pr_print_document_begin_print_pp(Object sender, System.Drawing.Printing.PrintEventArgs e)
      {
         pr_anz_seiten = 0;
         pr_zhl_tabellen = 0;
         pr_zhl_zeilen = 0;
         pr_zhl_seiten = 0;
         pr_von_oben_inch = 0;
         pr_von_oben_inch_analyse = 0;
      }
      private void pr_print_document_print_page_pp(Object sender, System.Drawing.Printing.PrintPageEventArgs e)
      {
         e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
         e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
         pr_v_tabellen_drucken_02(e.Graphics);
      }
      /// <summary>
      /// Resets the page and table counters before every print run. For the printer or a file in
      /// drucken mode, the print dialog is shown first, and cancelling it stops the print job.
      /// </summary>
      private void pr_print_document_begin_print_02(Object sender, System.Drawing.Printing.PrintEventArgs e)
      {
         //------------------------
         // zur initialisierung der statischen aufrufe
         // ist es notwendig einmal mit startwerten einen aufruf von cls_startwerte zu tätigen
         cls_startwerte.p_v_default();
         DialogResult pds_pd_dr = default(DialogResult);
         Int32 pds_try_zaehler = 0;
         if (e.PrintAction == PrintAction.PrintToPreview)
         {
            pr_anz_seiten = 0;
            pr_zhl_tabellen = 0;
            pr_zhl_zeilen = 0;
            pr_zhl_seiten = 0;
            pr_von_oben_inch = 0;
            pr_von_oben_inch_analyse = 0;
         }
         else if (e.PrintAction == PrintAction.PrintToPrinter)
         {
            if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.drucken)
            {
               p_en_drucken_modus = pc_enum.drucken_modus.ausdrucken;
               pr_print_dialog = null;
               pr_print_dialog = new PrintDialog();
               pr_print_dialog.Document = pr_print_document;
               pds_pd_dr = DialogResult.None;
               //-------------------
               // try catch
               try
               {
                  pds_try_zaehler = pds_try_zaehler + 1;
                  pds_pd_dr = pr_print_dialog.ShowDialog();
               }
               //-------------------
               // catch
               catch (System.Exception ans_catch)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ans_catch,
                     false,
                     true,
                     false,
                     string.Format("{0}", pds_try_zaehler));
               }

               if (pds_pd_dr != DialogResult.OK)
               {
                  e.Cancel = true;
                  return;
               }
            }
            else if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.drucken_windows_standard_drucker)
            {
               p_en_ausfuehrung_modus = pc_enum.ausfuehrung_modus.drucken;
               p_en_drucken_modus = pc_enum.drucken_modus.ausdrucken;
            }
            pr_anz_seiten = 0;
            pr_zhl_tabellen = 0;
            pr_zhl_zeilen = 0;
            pr_zhl_seiten = 0;
            pr_von_oben_inch = 0;
            pr_von_oben_inch_analyse = 0;
         }
         else if (e.PrintAction == PrintAction.PrintToFile)
         {
            if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.drucken)
            {
               p_en_drucken_modus = pc_enum.drucken_modus.ausdrucken;
               pr_print_dialog = null;
               pr_print_dialog = new PrintDialog();
               pr_print_dialog.Document = pr_print_document;
               pds_pd_dr = DialogResult.None;
               //-------------------
               // try catch
               try
               {
                  pds_try_zaehler = pds_try_zaehler + 1;
                  pds_pd_dr = pr_print_dialog.ShowDialog();
               }
               //-------------------
               // catch
               catch (System.Exception ans_catch)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ans_catch,
                     false,
                     true,
                     false,
                     string.Format("{0}", pds_try_zaehler));
               }
               if (pds_pd_dr != DialogResult.OK)
               {
                  e.Cancel = true;
                  return;
               }
            }
            pr_anz_seiten = 0;
            pr_zhl_tabellen = 0;
            pr_zhl_zeilen = 0;
            pr_zhl_seiten = 0;
            pr_von_oben_inch = 0;
            pr_von_oben_inch_analyse = 0;
         }
      }
      private void pr_print_document_query_page_settings(Object sender, System.Drawing.Printing.QueryPageSettingsEventArgs e)
      {
      }

      /// <summary>
      /// Draws one page. In drucken and pdf_erstellen modes it also writes "Seite x von y" on the
      /// print graphics and decides whether more pages follow.
      /// </summary>
      private void pr_print_document_print_page_02(Object sender, System.Drawing.Printing.PrintPageEventArgs e)
      {
         //------------------------
         // zur initialisierung der statischen aufrufe
         // ist es notwendig einmal mit startwerten einen aufruf von cls_startwerte zu tätigen
         cls_startwerte.p_v_default();
         XRect pslo_xrec_mitte = new XRect();
         XTextFormatter pslo_xtf_mitte = null;
         PointF pslo_pf_DrawString = new PointF();
         String pds_seite = null;
         Double pub_wandhoehe_absolut_int = 0;
         Double pub_wandbreite_absolut_int = 0;
         Int32 pds_try_zaehler = 0;
         Int32 pds_try_zaehler_2 = 0;

         if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.analyse)
         {
            pr_v_print_graphics_erstellen_02(null, e.Graphics);
         }
         else if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.anzeige)
         {
            pr_v_print_graphics_erstellen_02(null, e.Graphics);
         }
         else if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.drucken)
         {
            pr_v_print_graphics_erstellen_02(null, e.Graphics);
            pslo_pf_DrawString = new PointF();
            // x is half the page width minus 50, y is the page height. The values come from
            // cls_statics, and the text is drawn from that point.
            pslo_pf_DrawString = new PointF(
               Convert.ToSingle(cls_statics.p_eigenschaften.p_seitenbreite_inch / 2 - 50),
               Convert.ToSingle(cls_statics.p_eigenschaften.p_seitenhoehe_inch));
            pds_seite = string.Empty;
            // pr_zhl_seiten starts at 0, so the first page is shown as 1. The total comes from
            // pr_anz_seiten_bck, not from the running counter.
            pds_seite = cls_texte.p_f_format_2_parameter("Seite {0} von {1}", pr_zhl_seiten + 1, pr_anz_seiten_bck);
            pds_try_zaehler = pds_try_zaehler + 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", pds_try_zaehler));
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
               return;
            }
            //-------------------
            // try catch
            try
            {
               pds_try_zaehler_2 = pds_try_zaehler_2 + 1;
               e.Graphics.DrawString(pds_seite,
                  pr_font_seitenzahl,
                  Brushes.Black,
                  pslo_pf_DrawString);

               // This branch only prepares a centred text box. Nothing is drawn into the PDF here,
               // because the PDF numbering is done afterwards in p_f_pdf_speichern.
               if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.pdf_erstellen)
               {
                  pslo_xrec_mitte = new XRect();
                  pub_wandhoehe_absolut_int = pr_pdf_x_font_seitenzahl.Height;
                  pub_wandbreite_absolut_int = (Double)pr_pdf_page.Width;
                  pslo_xrec_mitte.X = 0;
                  pslo_xrec_mitte.Y = (Double)pr_pdf_page.Height + cls_konvertierung.p_f_convert_100stel_inch_to_pt(10);
                  pslo_xrec_mitte.Width = pub_wandbreite_absolut_int;
                  //'Resolution by specifying width
                  pslo_xrec_mitte.Height = pub_wandhoehe_absolut_int;
                  pslo_xtf_mitte = null;
                  pslo_xtf_mitte = new XTextFormatter(pr_pdf_x_graphics);
                  pslo_xtf_mitte.Alignment = XParagraphAlignment.Center;
               }
            }
            //-------------------
            // catch
            catch (System.Exception ans_catch)
            {
               cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ans_catch,
                  false,
                  true,
                  false,
                  string.Format("{0}", pds_try_zaehler_2));
            }

            e.HasMorePages = true;
            // pr_zhl_seiten counts from 0, so it equals pr_anz_seiten on the last page. The label
            // then shows pr_anz_seiten + 1 pages in total.
            if (pr_zhl_seiten == pr_anz_seiten)
            {
               e.HasMorePages = false;
               lbl_seite_von_seiten.Text = cls_texte.p_f_format_2_parameter("Seite {0} von {1}", 1, pr_anz_seiten + 1);
               pds_try_zaehler = pds_try_zaehler + 1;
               if (cls_statics.p_eigenschaften.p_stop)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", pds_try_zaehler));
               }
               if (cls_statics.p_eigenschaften.p_stop)
               {
                  return;
               }
            }
            else
            {
               // The vertical positions are reset so the next page starts at the top.
               pr_von_oben_inch = 0;
               pr_von_oben_inch_analyse = 0;
               pr_zhl_seiten = pr_zhl_seiten + 1;
            }
         }
         else if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.pdf_erstellen)
         {
            pr_v_print_graphics_erstellen_02(null, e.Graphics);
            pslo_pf_DrawString = new PointF();
            pslo_pf_DrawString = new PointF(
               Convert.ToSingle(cls_statics.p_eigenschaften.p_seitenbreite_inch / 2 - 50),
               Convert.ToSingle(cls_statics.p_eigenschaften.p_seitenhoehe_inch));
            pds_seite = string.Empty;
            pds_seite = cls_texte.p_f_format_2_parameter("Seite {0} von {1}", pr_zhl_seiten + 1, pr_anz_seiten_bck);
            pds_try_zaehler = pds_try_zaehler + 1;
            if (cls_statics.p_eigenschaften.p_stop)
            {
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", pds_try_zaehler));
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
               return;
            }
            //-------------------
            // try catch
            try
            {
               pds_try_zaehler_2 = pds_try_zaehler_2 + 1;
               e.Graphics.DrawString(pds_seite,
                  pr_font_seitenzahl,
                  Brushes.Black,
                  pslo_pf_DrawString);

               if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.pdf_erstellen)
               {
                  pslo_xrec_mitte = new XRect();
                  pub_wandhoehe_absolut_int = pr_pdf_x_font_seitenzahl.Height;
                  pub_wandbreite_absolut_int = (Double)pr_pdf_page.Width;
                  pslo_xrec_mitte.X = 0;
                  pslo_xrec_mitte.Y = (Double)pr_pdf_page.Height + cls_konvertierung.p_f_convert_100stel_inch_to_pt(10);
                  pslo_xrec_mitte.Width = pub_wandbreite_absolut_int;
                  //'Resolution by specifying width
                  pslo_xrec_mitte.Height = pub_wandhoehe_absolut_int;
                  pslo_xtf_mitte = null;
                  pslo_xtf_mitte = new XTextFormatter(pr_pdf_x_graphics);
                  pslo_xtf_mitte.Alignment = XParagraphAlignment.Center;
               }
            }
            //-------------------
            // catch
            catch (System.Exception ans_catch)
            {
               cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ans_catch,
                  false,
                  true,
                  false,
                  string.Format("{0}", pds_try_zaehler_2));
            }

            e.HasMorePages = true;
            if (pr_zhl_seiten == pr_anz_seiten)
            {
               e.HasMorePages = false;
            }
            else
            {
               pr_von_oben_inch = 0;
               pr_von_oben_inch_analyse = 0;
               pr_zhl_seiten = pr_zhl_seiten + 1;

               // Each further printed page gets a new PDF page, so the PDF holds as many pages as
               // were printed.
               if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.pdf_erstellen)
               {
                  if (pr_pdf_document != null)
                  {
                     pr_v_pdf_seite_hinzufuegen();
                  }
               }
            }
         }
      }
      private void pr_print_document_end_print_02(Object sender, System.Drawing.Printing.PrintEventArgs e)
      {
         //------------------------
         // zur initialisierung der statischen aufrufe
         // ist es notwendig einmal mit startwerten einen aufruf von cls_startwerte zu tätigen
         cls_startwerte.p_v_default();
         // After real printing or printing to a file the preview dialog is closed. The flag makes
         // the next paint set the start zoom again.
         if (e.PrintAction == PrintAction.PrintToPrinter)
         {
            pr_v_print_preview_dialog_schliessen();
         }
         else if (e.PrintAction == PrintAction.PrintToFile)
         {
            pr_v_print_preview_dialog_schliessen();
         }
         pr_start_zoom_einstellen = true;
      }
      /// <summary>
      /// Mouse wheel on the preview: with Ctrl it changes the zoom by 0.1 per notch, without Ctrl
      /// it sends WM_VSCROLL to the control.
      /// </summary>
      private void pr_v_pr_print_preview_control_mouse_wheel(Object sender, System.Windows.Forms.MouseEventArgs e)
      {
         Double pds_zoom = 0;
         Int32 pds_zoom_int = 0;
         Int32 pds_try_zaehler = 0;
         if (pr_print_preview_control == null)
         {
            return;
         }

         IntPtr ppv_pntr_Control = pr_print_preview_control.Handle;
         IntPtr ppv_pntr_Result = IntPtr.Zero;

         if (e.Delta < 0)

         {
            // The key state is read through WPF Keyboard, not from the WinForms event arguments.
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl))
            {
               pds_zoom = 0;
               pds_zoom = pr_print_preview_control.Zoom - 0.1;
               // The zoom only goes down while it stays above 0.
               if (pds_zoom > 0)
               {
                  //-------------------
                  // try catch
                  try
                  {
                     pds_try_zaehler = pds_try_zaehler + 1;
                     pr_print_preview_control.Zoom = pds_zoom;
                     pds_zoom_int = 0;
                     // The scroll bar works with negative values, so a zoom of 0.8 becomes -80.
                     // The bar is only moved when the value is above its Minimum.
                     pds_zoom_int = Convert.ToInt32(pds_zoom * 100d * -1d);
                     if (pds_zoom_int > v_scroll_bar.Minimum)
                     {
                        if (pds_zoom_int != 0)
                        {
                           v_scroll_bar.Value = pds_zoom_int;
                        }
                     }
                  }
                  //-------------------
                  // catch
                  catch (System.Exception ans_catch)
                  {
                     cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ans_catch,
                        false,
                        true,
                        false,
                        string.Format("{0}", pds_try_zaehler));
                  }
               }
            }
            else
            {
               // WParam 3 and 2 are the Win32 SB_PAGEDOWN and SB_PAGEUP codes, so one wheel notch
               // scrolls the preview by one page.
               ppv_pntr_Result = NativeMethods.SendMessage(ppv_pntr_Control, WM_VSCROLL, (IntPtr)3, IntPtr.Zero);

            }
         }
         else if (e.Delta > 0)
         {
            if (System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.LeftCtrl) || System.Windows.Input.Keyboard.IsKeyDown(System.Windows.Input.Key.RightCtrl))
            {
               pds_zoom = 0;
               pds_zoom = pr_print_preview_control.Zoom + 0.1;
               //-------------------
               // try catch
               try
               {
                  pds_try_zaehler = pds_try_zaehler + 1;
                  pr_print_preview_control.Zoom = pds_zoom;
                  pds_zoom_int = 0;
                  pds_zoom_int = Convert.ToInt32(pds_zoom * 100d * -1d);
                  if (pds_zoom_int > v_scroll_bar.Minimum)
                  {
                     if (pds_zoom_int != 0)
                     {
                        v_scroll_bar.Value = pds_zoom_int;
                     }
                  }
               }
               //-------------------
               // catch
               catch (System.Exception ans_catch)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ans_catch,
                     false,
                     true,
                     false,
                     string.Format("{0}", pds_try_zaehler));
               }
            }
            else
            {
               ppv_pntr_Result = NativeMethods.SendMessage(ppv_pntr_Control, WM_VSCROLL, (IntPtr)2, IntPtr.Zero);
            }
         }
      }
      private void pr_v_pr_print_preview_control_paint(Object sender, System.Windows.Forms.PaintEventArgs e)
      {
         try
         {
            Control ctrl = (Control)sender;
         }
         catch
         {
         }
         // Runs only on the first paint after pr_start_zoom_einstellen is set. It moves the scroll
         // bar to match the current zoom.
         if (pr_start_zoom_einstellen)
         {
            Double pds_zoom = 0;
            pr_start_zoom_einstellen = false;
            pds_zoom = pr_print_preview_control.Zoom;
            // The zoom is multiplied by the scroll bar range and by -0.2, and forced to be
            // negative. For example, zoom 1 with a range of 500 gives -100.
            pds_zoom *= v_scroll_bar.Maximum * 1 - v_scroll_bar.Minimum * 1;
            pds_zoom *= -0.2;
            if (pds_zoom > 0)
            {
               pds_zoom *= -1;
            }
            //-------------------
            // try catch
            try
            {
               // A value outside the scroll bar range throws an exception, which is ignored, and
               // the bar stays where it was.
               v_scroll_bar.Value = cls_konvertierung.p_f_convert_to_int(pds_zoom);
            }
            //-------------------
            // catch
            catch
            {
            }
         }
      }
      private void pr_v_pr_print_preview_control_key_up(System.Object sender, System.Windows.Forms.KeyEventArgs e)
      {
      }
      /// <summary>
      /// Falls back to e.Graphics only when no graphics is passed in. If both are null,
      /// pr_v_tabellen_drucken_02 gets null.
      /// </summary>
      private void pr_v_print_graphics_erstellen_02(System.Drawing.Printing.PrintPageEventArgs e, Graphics l_graphics)
      {
         //------------------------
         // zur initialisierung der statischen aufrufe
         // ist es notwendig einmal mit startwerten einen aufruf von cls_startwerte zu tätigen
         cls_startwerte.p_v_default();
         if (l_graphics == null)
         {
            if (e != null)
            {
               l_graphics = e.Graphics;
            }
         }
         pr_v_tabellen_drucken_02(l_graphics);
      }
   }
}
