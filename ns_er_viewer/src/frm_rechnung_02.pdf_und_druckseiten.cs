/*
 * Writes the invoice tables as a PDF and drives the System.Drawing print pipeline that lays them
 * out page by page for preview, printer and PDF. p_f_pdf_speichern checks the target path and its
 * folder, and builds matching GDI+ and PDFsharp fonts and margins. It then starts a print through
 * a preview controller so the document's print event handlers run, stamps "Seite n von N" on every
 * PDF page and saves the file. The begin-print handlers reset the shared counters and work out the
 * print action. The page handlers call pr_v_tabellen_drucken_02, which walks the output tables,
 * measures columns and cells, and then draws, counts pages or collects csv rows depending on
 * p_en_ausfuehrung_modus. State travels between these calls in form fields: pr_zhl_tabellen and
 * pr_zhl_zeilen mark where the next page resumes, pr_anz_seiten counts page breaks, and pr_font
 * and pr_pdf_x_font hold the font the cell methods use.
 */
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
      /// Returns true only when the second pass reaches its end. Each failed check sets p_stop and
      /// leaves the loop early, so the result stays false. A document with no pages also ends with
      /// true, but no file is written.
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

         // Single-pass loop: pds_ue_k starts equal to pds_ue_wert and is incremented at the end,
         // so the body runs once and break acts as an early exit.
         while (pds_ue_k == pds_ue_wert)
         {
            pds_ue_zaehler = pds_ue_zaehler + 1;
            if (String.IsNullOrEmpty(l_dateipfad))
            {
               // pds_ue_zaehler goes up before each check, so the number passed to p_f_err tells
               // which check failed (1 for this first path check).
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", pds_ue_zaehler));
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
               break;
            }
            pds_ue_k++;
         }

         pds_ue_k = 0;
         // When the first pass stopped, pds_ue_wert becomes 0 and the second loop, whose pds_ue_k
         // starts at 1, does not run at all.
         if (cls_statics.p_eigenschaften.p_stop == true)
         {
            pds_ue_wert = 0;
         }
         pds_ue_k = 1;

         // Second single-pass loop holding the real work; every break in it skips the line that
         // sets pds_erg to true.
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
            // The text names the missing folder and is handed to the folder check together with
            // the folder path.
            strVerzeichnis = String.Empty;
            strVerzeichnis = strVerzeichnis + "Das angegebene Verzeichnis konnte nicht gefunden werden:" + System.Environment.NewLine;
            strVerzeichnis += fi.DirectoryName;
            pds_err_f_ordner_existenz_pruefung = false;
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
            // GDI+ fonts used by the table drawing while the print runs: 10 pt for data, 10 pt
            // bold for headings, 8 pt for page numbers.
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


            // PDFsharp 6 finds its fonts only through a font resolver (set once).
            cls_pdf_font_resolver.p_v_registrieren();
            pr_pdf_x_font_daten = null;
            // 10d / 72d is 10 points written in inches (72 points per inch), the unit of the PDF
            // graphics opened further down with XGraphicsUnit.Inch.
            pr_pdf_x_font_daten = new XFont(pr_schriftart, 10d / 72d, XFontStyleEx.Regular, XPdfFontOptions.UnicodeDefault);

            pr_pdf_x_font_ueberschrift = null;
            pr_pdf_x_font_ueberschrift = new XFont(pr_schriftart, 10d / 72d, XFontStyleEx.Bold, XPdfFontOptions.UnicodeDefault);

            pr_pdf_x_font_seitenzahl = null;
            // The PDF page-number font takes its face from pr_font_seitenzahl, so the printed and
            // the PDF page numbers use the same typeface.
            pr_pdf_x_font_seitenzahl = new XFont(pr_font_seitenzahl.Name, 8d / 72d, XFontStyleEx.Regular, XPdfFontOptions.UnicodeDefault);

            pr_pdf_seitenrand_oben = 0;
            // Margins from the settings in millimetres become inches, for example 25 mm / 25.4 =
            // about 0.984 in.
            pr_pdf_seitenrand_oben = cls_statics.p_eigenschaften.p_ini_seitenrand_oben_mm / 25.4;
            pr_pdf_seitenrand_unten = 0;
            pr_pdf_seitenrand_unten = cls_statics.p_eigenschaften.p_ini_seitenrand_unten_mm / 25.4;
            pr_pdf_seitenrand_links = 0;
            pr_pdf_seitenrand_links = cls_statics.p_eigenschaften.p_ini_seitenrand_links_mm / 25.4;
            pr_pdf_seitenrand_rechts = 0;
            pr_pdf_seitenrand_rechts = cls_statics.p_eigenschaften.p_ini_seitenrand_rechts_mm / 25.4;

            pr_pdf_document = null;
            pr_pdf_document = new PdfDocument();
            // The first PDF page has to exist before the lines below read
            // pr_pdf_x_graphics.PageSize and pr_pdf_page.Height.
            pr_v_pdf_seite_hinzufuegen();

            pr_pdf_seitenbreite = 0;
            // Printable area is the page minus both margins, for example a page 8 in wide with 1
            // in on each side leaves 6 in.
            pr_pdf_seitenbreite = pr_pdf_x_graphics.PageSize.Width - pr_pdf_seitenrand_links - pr_pdf_seitenrand_rechts;
            pr_pdf_seitenhoehe = 0;
            pr_pdf_seitenhoehe = pr_pdf_x_graphics.PageSize.Height - pr_pdf_seitenrand_oben - pr_pdf_seitenrand_unten;

            pr_umrechnungsfaktor_inch_pdf = 0;
            // 297 mm in hundredths of an inch, 297 / 25.4 * 100 = about 1169.3, divided by the PDF
            // page height in the next line.
            pr_umrechnungsfaktor_inch_pdf = (297 / 25.4 * 100);
            pr_umrechnungsfaktor_inch_pdf /= (Double)pr_pdf_page.Height;


            // Setting PrintToFile together with a preview controller makes pr_f_print_action
            // answer PrintToPreview, because it tests IsPreview first. The begin-print handler
            // below therefore resets the counters without showing a print dialog.
            pr_print_document.PrinterSettings.PrintToFile = true;
            pr_print_document.PrinterSettings.PrintFileName = l_dateipfad;
            // Under Mono a print to file still goes to the printer as well; the preview
            // controller only runs the handlers.
            pr_print_document.PrintController = new PreviewPrintController();
            // Print raises BeginPrint, then PrintPage for every page until HasMorePages is false,
            // then EndPrint. The PDF pages added during the run are numbered in the loop below.
            pr_print_document.Print();



            pds_anzahl_seite = 0;
            pub_x_absolut_int = 0;
            pub_x_absolut_int = pr_pdf_seitenrand_links;
            pub_y_absolut_int = 0;
            // Top margin plus printable height is the bottom edge of the content; 5 mm (about
            // 0.197 in) more places the page number inside the bottom margin.
            pub_y_absolut_int = pr_pdf_seitenrand_oben + pr_pdf_seitenhoehe + 5d / 25.4;
            pub_wandbreite_absolut_int = 0;
            pub_wandbreite_absolut_int = pr_pdf_seitenbreite;
            pub_wandhoehe_absolut_int = 0;
            // The footer box is one and a half font sizes high: 8/72 in * 1.5 = about 0.167 in.
            pub_wandhoehe_absolut_int = pr_pdf_x_font_seitenzahl.Size * 1.5;
            pslo_xrec_mitte = new XRect();
            pslo_xrec_mitte = new XRect();
            pslo_xrec_mitte.X = pub_x_absolut_int;
            pslo_xrec_mitte.Y = pub_y_absolut_int;
            pslo_xrec_mitte.Width = pub_wandbreite_absolut_int;
            pslo_xrec_mitte.Height = pub_wandhoehe_absolut_int;
            // Numbering runs after printing so that N is the final page count; with three pages
            // they read "Seite 1 von 3" to "Seite 3 von 3".
            foreach (PdfPage pslo_pg in pr_pdf_document.Pages)
            {
               pds_anzahl_seite = pds_anzahl_seite + 1;
               strVerzeichnis = String.Empty;
               strVerzeichnis = cls_texte.p_f_format_2_parameter("Seite {0} von {1}", pds_anzahl_seite, pr_pdf_document.Pages.Count);
               pds_ue_zaehler = pds_ue_zaehler + 1;
               // A stop that is already set is reported once more here, and if p_f_err keeps it
               // set the numbering ends.
               if (cls_statics.p_eigenschaften.p_stop)
               {
                  cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", pds_ue_zaehler));
               }
               if (cls_statics.p_eigenschaften.p_stop)
               {
                  break;
               }
               // Only one page graphics is held at a time: the one from the previous page, or from
               // printing on the first pass, is saved and released before the next page gets its
               // own.
               if (pr_pdf_x_graphics != null)
               {
                  pr_pdf_x_graphics.Save();
                  pr_pdf_x_graphics.Dispose();
               }

               pr_pdf_x_graphics = null;
               // Inch units make the footer rectangle and the 8/72 font size line up with the
               // margins computed above.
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
                  // A failed page number is reported, and its result goes into p_stop, which the
                  // check at the top of the next page reads.
                  cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ans_catch,
                     false,
                     true,
                     false,
                     string.Format("{0}", pds_ue_abfangen_try));
               }
            }
            // Closes the graphics of the last page before the document is saved.
            if (pr_pdf_x_graphics != null)
            {
               pr_pdf_x_graphics.Save();
               pr_pdf_x_graphics.Dispose();
            }
            if (pr_pdf_document != null)
            {
               // A document without pages is not saved, and no success message is shown for it.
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
                  // A failed save is a stop: it is shown, and the success message below is not.
                  catch (System.Exception ans_catch)
                  {
                     cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ans_catch,
                        true,
                        true,
                        false,
                        string.Format("{0}", pds_ue_abfangen_try));
                  }
                  if (cls_statics.p_eigenschaften.p_stop)
                  {
                     break;
                  }

                  pds_err_f_ordner_existenz_pruefung = false;
                  // The variable is reused for the result of the success message; false from it
                  // counts as a stop.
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

            // After saving, the fonts are built again for later screen and print use. The
            // page-number font now comes from cls_statics.p_font_ms_arial_8f, and the PDF
            // page-number font follows its name.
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
            pr_pdf_x_font_daten = new XFont(pr_schriftart, 10d / 72d, XFontStyleEx.Regular, XPdfFontOptions.UnicodeDefault);

            pr_pdf_x_font_ueberschrift = null;
            pr_pdf_x_font_ueberschrift = new XFont(pr_schriftart, 10d / 72d, XFontStyleEx.Bold, XPdfFontOptions.UnicodeDefault);

            pr_pdf_x_font_seitenzahl = null;
            pr_pdf_x_font_seitenzahl = new XFont(pr_font_seitenzahl.Name, 8d / 72d, XFontStyleEx.Regular, XPdfFontOptions.UnicodeDefault);

            // Clearing the PDF objects means later print runs find no document. print_page_02 adds
            // PDF pages only while pr_pdf_document is set.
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
      /// <summary>
      /// Resets the page and position counters for a print run, whatever the print action.
      /// </summary>
      private void pr_print_document_begin_print_pp(Object sender, System.Drawing.Printing.PrintEventArgs e)
      {
         pr_anz_seiten = 0;
         pr_zhl_tabellen = 0;
         pr_zhl_zeilen = 0;
         pr_zhl_seiten = 0;
         pr_von_oben_inch = 0;
         pr_von_oben_inch_analyse = 0;
      }
      /// <summary>
      /// Antialiased shapes and text, then the tables for this page.
      /// </summary>
      private void pr_print_document_print_page_pp(Object sender, System.Drawing.Printing.PrintPageEventArgs e)
      {
         e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
         e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
         pr_v_tabellen_drucken_02(e.Graphics);
      }
      /// <summary>
      /// Begin-print handler for preview, printer and file output. It asks for a printer in drucken
      /// mode, may cancel the run, and resets the counters that pr_v_tabellen_drucken_02 and the
      /// page handler share.
      /// </summary>
      private void pr_print_document_begin_print_02(Object sender, System.Drawing.Printing.PrintEventArgs e)
      {
         //------------------------
         // zur initialisierung der statischen aufrufe
         // ist es notwendig einmal mit startwerten einen aufruf von cls_startwerte zu tätigen
         cls_startwerte.p_v_default();
         DialogResult pds_pd_dr = default(DialogResult);
         Int32 pds_try_zaehler = 0;
         // Taken from the document rather than e.PrintAction, because under Mono e.PrintAction is
         // always PrintToFile.
         PrintAction pds_print_action = pr_f_print_action(sender, e);
         if (pds_print_action == PrintAction.PrintToPreview)
         {
            pr_anz_seiten = 0;
            pr_zhl_tabellen = 0;
            pr_zhl_zeilen = 0;
            pr_zhl_seiten = 0;
            pr_von_oben_inch = 0;
            pr_von_oben_inch_analyse = 0;
         }
         else if (pds_print_action == PrintAction.PrintToPrinter)
         {
            // Only drucken mode asks for a printer. drucken_windows_standard_drucker skips the
            // dialog and is switched to drucken, so the page handler then takes its drucken
            // branch.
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
                  // If ShowDialog throws, pds_pd_dr stays None and the check below cancels the
                  // print.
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
                  // Cancel ends the run before any page is produced, and the counters are left
                  // untouched.
                  e.Cancel = true;
                  return;
               }
            }
            else if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.drucken_windows_standard_drucker)
            {
               p_en_ausfuehrung_modus = pc_enum.ausfuehrung_modus.drucken;
               p_en_drucken_modus = pc_enum.drucken_modus.ausdrucken;
            }
            // Every run that goes on starts with the first table, the first row and page 0.
            pr_anz_seiten = 0;
            pr_zhl_tabellen = 0;
            pr_zhl_zeilen = 0;
            pr_zhl_seiten = 0;
            pr_von_oben_inch = 0;
            pr_von_oben_inch_analyse = 0;
         }
         else if (pds_print_action == PrintAction.PrintToFile)
         {
            // File output follows the printer rules: a dialog in drucken mode, cancel unless OK.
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
      /// Page handler: draws one page of tables for the current mode. In drucken and pdf_erstellen
      /// it adds the page number and decides with pr_zhl_seiten and pr_anz_seiten whether another
      /// page follows.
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
         Boolean pds_ursprung_verschieben = false;

         // Mono leaves OriginAtMargins aside, so the origin is moved to the margins here (on .NET
         // the print controller has moved it already). Mono's printer graphics (not the preview)
         // also takes each hundredth of an inch as a point: the scale 72 / 100 puts it right.
         pds_ursprung_verschieben = ((PrintDocument)sender).OriginAtMargins && e.Graphics.Transform.IsIdentity;
         // Example: one inch is 100 hundredths, which Mono's printer would draw as 100 points;
         // scaled by 0.72 it becomes 72 points, one inch again.
         if (Type.GetType("Mono.Runtime") != null && !((PrintDocument)sender).PrintController.IsPreview)
         {
            e.Graphics.ScaleTransform(0.72f, 0.72f);
         }
         if (pds_ursprung_verschieben)
         {
            e.Graphics.TranslateTransform(e.MarginBounds.Left, e.MarginBounds.Top);
         }

         // analyse and anzeige only run the table pass: analyse counts pages and heights, anzeige
         // draws everything and fills the csv rows.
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
            // Page-number position: its left edge is half the page width minus 50, and it sits at
            // p_seitenhoehe_inch from the top.
            pslo_pf_DrawString = new PointF(
               Convert.ToSingle(cls_statics.p_eigenschaften.p_seitenbreite_inch / 2 - 50),
               Convert.ToSingle(cls_statics.p_eigenschaften.p_seitenhoehe_inch));
            pds_seite = string.Empty;
            // pr_zhl_seiten counts from 0, so the first page shows 1; the total comes from
            // pr_anz_seiten_bck.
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

            // pr_anz_seiten counts page breaks, so the last page index equals it. Example: page 0
            // breaks once, so pr_anz_seiten is 1 and 0 is not 1, so another page follows. Page 1
            // fits, so 1 equals 1 and printing ends.
            e.HasMorePages = true;
            if (pr_zhl_seiten == pr_anz_seiten)
            {
               e.HasMorePages = false;
               // The label returns to page 1 of pr_anz_seiten + 1, that is, breaks plus one pages.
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
               // The next page starts at the top, and the table pass resumes at pr_zhl_tabellen /
               // pr_zhl_zeilen.
               pr_von_oben_inch = 0;
               pr_von_oben_inch_analyse = 0;
               pr_zhl_seiten = pr_zhl_seiten + 1;
            }
         }
         else if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.pdf_erstellen)
         {
            // pdf_erstellen works like drucken, and also adds a PDF page whenever another printed
            // page follows.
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

            // Same end test as in drucken: stop when the page index reaches the number of page
            // breaks.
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

               if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.pdf_erstellen)
               {
                  // Each further printed page gets a new PDF page first, so the cells of the next
                  // page go to their own PDF page; p_f_pdf_speichern numbers them all afterwards.
                  if (pr_pdf_document != null)
                  {
                     pr_v_pdf_seite_hinzufuegen();
                  }
               }
            }
         }
      }
      /// <summary>
      /// After printer or file output the preview dialog is closed; a preview run, such as the one
      /// from p_f_pdf_speichern, leaves it open.
      /// </summary>
      private void pr_print_document_end_print_02(Object sender, System.Drawing.Printing.PrintEventArgs e)
      {
         //------------------------
         // zur initialisierung der statischen aufrufe
         // ist es notwendig einmal mit startwerten einen aufruf von cls_startwerte zu tätigen
         cls_startwerte.p_v_default();
         if (pr_f_print_action(sender, e) == PrintAction.PrintToPrinter)
         {
            pr_v_print_preview_dialog_schliessen();
         }
         else if (pr_f_print_action(sender, e) == PrintAction.PrintToFile)
         {
            pr_v_print_preview_dialog_schliessen();
         }
         // Makes the next paint of the preview control set the scroll bar once from the current
         // zoom.
         pr_start_zoom_einstellen = true;
      }
      /// <summary>
      /// Mouse wheel on the preview: with Ctrl pressed it zooms in steps of 0.1, otherwise it
      /// scrolls the control by a page.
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

         // A negative Delta is the wheel turned toward the user: zoom out with Ctrl, page down
         // without.
         if (e.Delta < 0)

         {
            // The key state is read from Control.ModifierKeys, not from the event arguments.
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
               pds_zoom = 0;
               // Zoom falls by 0.1 and is applied only while it stays above 0, for example 1.0
               // becomes 0.9 but 0.1 stays.
               pds_zoom = pr_print_preview_control.Zoom - 0.1;
               if (pds_zoom > 0)
               {
                  //-------------------
                  // try catch
                  try
                  {
                     pds_try_zaehler = pds_try_zaehler + 1;
                     pr_print_preview_control.Zoom = pds_zoom;
                     pds_zoom_int = 0;
                     // The scroll bar works with negative values: zoom 0.9 gives -90. It is set
                     // only above Minimum and not 0, and a value past Maximum throws and is caught
                     // below.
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
               // WM_VSCROLL with 3 (SB_PAGEDOWN) scrolls the preview one page down.
               ppv_pntr_Result = NativeMethods.SendMessage(ppv_pntr_Control, WM_VSCROLL, (IntPtr)3, IntPtr.Zero);

            }
         }
         else if (e.Delta > 0)
         {
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
               pds_zoom = 0;
               // Zooming in has no upper limit here; only the scroll bar update is bounded by
               // Minimum.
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
               // WM_VSCROLL with 2 (SB_PAGEUP) scrolls the preview one page up.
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
         if (pr_start_zoom_einstellen)
         {
            Double pds_zoom = 0;
            // The flag is cleared first, so the scroll bar is set once per print run and not on
            // every repaint.
            pr_start_zoom_einstellen = false;
            pds_zoom = pr_print_preview_control.Zoom;
            // Example: zoom 0.5 and a range Maximum - Minimum of 500 give 0.5 * 500 * -0.2 = -50;
            // a positive result is turned negative to fit the negative scale.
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
               // A value outside the scroll bar range throws and is ignored, leaving the bar where
               // it was.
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
      /// Passes the given graphics, or those of the event when none is given, to the table pass.
      /// The page handlers in this file always pass e.Graphics with a null event.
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
      /// <summary>
      /// Under Mono PrintEventArgs.PrintAction is always PrintToFile. The action is taken from the
      /// document instead: a preview controller gives PrintToPreview, PrintToFile in the printer
      /// settings gives PrintToFile, else PrintToPrinter (on .NET the values of e.PrintAction).
      /// </summary>
      private PrintAction pr_f_print_action(Object sender, System.Drawing.Printing.PrintEventArgs e)
      {
         // IsPreview is tested before PrintToFile, so a run with both, as from p_f_pdf_speichern,
         // counts as preview.
         PrintDocument pslo_pd = sender as PrintDocument;
         if (pslo_pd == null)
         {
            // A sender that is not a PrintDocument falls back to the value of the event.
            return e.PrintAction;
         }
         if (pslo_pd.PrintController != null && pslo_pd.PrintController.IsPreview)
         {
            return PrintAction.PrintToPreview;
         }
         if (pslo_pd.PrinterSettings.PrintToFile)
         {
            return PrintAction.PrintToFile;
         }
         return PrintAction.PrintToPrinter;
      }
      /// <summary>
      /// Draws the output tables of the invoice (p_rechnung_02.p_liste_ausgabetabellen), positions
      /// in hundredths of an inch from the top margin: every table with rows gets its heading,
      /// then its rows (in tables with more than two columns the first row holds the column
      /// names and is drawn bold).
      /// anzeige draws all on one page and collects the csv rows of the invoice. drucken and
      /// pdf_erstellen draw one page from pr_zhl_tabellen / pr_zhl_zeilen on; a row that would
      /// run into the bottom margin counts a further page (pr_anz_seiten), is kept for the next
      /// page and ends this one. analyse draws nothing: it counts the pages the same way and
      /// adds the heights of all rows up in pr_seitenhoehe_analyse.
      /// </summary>
      private void pr_v_tabellen_drucken_02(Graphics l_graphics)
      {
         //------------------------
         // zur initialisierung der statischen aufrufe
         // ist es notwendig einmal mit startwerten einen aufruf von cls_startwerte zu tätigen
         cls_startwerte.p_v_default();
         cls_liste_cls_tabellen pslo_tabellen = null;
         System.Data.DataRow pslo_zeile = null;
         Double pds_hoehe = 0;
         Double pds_kopf_hoehe = 0;
         Boolean pds_zeichnen = false;
         Boolean pds_seite_voll = false;
         Int32 pds_tabelle = 0;
         Int32 pds_zeile = 0;
         Int32 pds_ue_zaehler = 0;
         Byte pds_ue_wert = 1;
         Byte pds_ue_k = 1;

         // Single-pass loop: break leaves it early, and the line after it marks the pass as done.
         for (; pds_ue_k == pds_ue_wert; pds_ue_k++)
         {
            pds_ue_zaehler = pds_ue_zaehler + 1;
            // Without graphics or output tables nothing can be laid out; the stop is reported with
            // check number 1.
            if (l_graphics == null || p_rechnung_02 == null || p_rechnung_02.p_liste_ausgabetabellen == null)
            {
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", pds_ue_zaehler));
            }
            if (cls_statics.p_eigenschaften.p_stop)
            {
               break;
            }
            pslo_tabellen = p_rechnung_02.p_liste_ausgabetabellen;
            // Only analyse measures without drawing; every other mode draws.
            pds_zeichnen = p_en_ausfuehrung_modus != pc_enum.ausfuehrung_modus.analyse;
            // Each display collects the csv rows anew.
            if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.anzeige && p_rechnung_02.p_dt_csv_ausgabe_tabelle != null)
            {
               p_rechnung_02.p_dt_csv_ausgabe_tabelle.Rows.Clear();
            }
            // Positions count from the top of the page on every call; in drucken and pdf_erstellen
            // one call lays out exactly one page.
            pr_von_oben_inch = 0;
            pr_von_oben_inch_analyse = 0;
            pr_seitenwechsel = false;

            // Starts at the table where the last page broke off, or at 0 after a begin-print
            // reset.
            for (pds_tabelle = pr_zhl_tabellen; pds_tabelle < pslo_tabellen.Count; pds_tabelle++)
            {
               pr_tabelle = pslo_tabellen[pds_tabelle];
               // A table without rows, or with only the row of column names, is left out.
               if (pr_tabelle.Rows.Count == 0 || (pr_tabelle.Columns.Count > 2 && pr_tabelle.Rows.Count == 1))
               {
                  continue;
               }
               // Column edges are worked out again for each table, since each table has its own
               // columns.
               pr_v_tabellen_spaltenbreite_analyse_02(l_graphics);
               // In the csv rows each table starts with its heading.
               if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.anzeige)
               {
                  p_rechnung_02.p_v_csv_ausgabe_tabelle_abschnitt_ueberschrift_einfuegen(pr_f_tabellen_ueberschrift_02(pr_tabelle.p_en_tabellen_typ), 0);
               }
               // The heading is measured once per table, and its height counts only with row 0.
               pds_kopf_hoehe = pr_f_tabellen_kopf_02(l_graphics, false);

               // pr_zhl_zeilen is non-zero only for the table that was split. It is set back to 0
               // after that table, so later tables start at their first row.
               for (pds_zeile = pr_zhl_zeilen; pds_zeile < pr_tabelle.Rows.Count; pds_zeile++)
               {
                  pslo_zeile = pr_tabelle.Rows[pds_zeile];
                  pds_hoehe = pr_f_tabellen_zeile_02(l_graphics, pslo_zeile, false);
                  // The heading stays on the page of the first row.
                  if (pds_zeile == 0)
                  {
                     // Example: a heading of 0.2 and a first row of 0.15 must fit together as
                     // 0.35, so the heading never sits alone at a page bottom.
                     pds_hoehe = pds_hoehe + pds_kopf_hoehe;
                  }
                  // A row at the top of a page is drawn even when it is higher than the page.
                  if (p_en_ausfuehrung_modus != pc_enum.ausfuehrung_modus.anzeige
                     && pr_von_oben_inch > 0
                     && pr_f_position_ist_zu_weit_unten_02(pr_von_oben_inch + pds_hoehe))
                  {
                     // Every break counts one more page. analyse goes on measuring at the top of
                     // the new page; drawing modes store where to resume and end the page.
                     pr_anz_seiten = pr_anz_seiten + 1;
                     pr_seitenwechsel = true;
                     pr_von_oben_inch = 0;
                     if (pds_zeichnen)
                     {
                        // Example: a break at table 3, row 5 stores 3 and 5. The next page starts
                        // there and, since the row is not 0, draws no heading again.
                        pr_zhl_tabellen = pds_tabelle;
                        pr_zhl_zeilen = pds_zeile;
                        pds_seite_voll = true;
                        break;
                     }
                  }
                  if (pds_zeichnen)
                  {
                     if (pds_zeile == 0)
                     {
                        // While drawing, the position grows by the heights the draw calls return,
                        // which can exceed the measured ones.
                        pr_von_oben_inch = pr_von_oben_inch + pr_f_tabellen_kopf_02(l_graphics, true);
                     }
                     pr_von_oben_inch = pr_von_oben_inch + pr_f_tabellen_zeile_02(l_graphics, pslo_zeile, true);
                  }
                  else
                  {
                     pr_von_oben_inch = pr_von_oben_inch + pds_hoehe;
                  }
                  // Sum of all measured heights across pages; the row that ended a drawn page is
                  // not included.
                  pr_von_oben_inch_analyse = pr_von_oben_inch_analyse + pds_hoehe;
                  if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.anzeige)
                  {
                     p_rechnung_02.p_v_csv_ausgabe_tabelle_befuellen(pr_tabelle, pslo_zeile);
                  }
               }
               if (pds_seite_voll)
               {
                  break;
               }
               // The next table starts at its first row.
               pr_zhl_zeilen = 0;
               // half a line between two tables
               pr_von_oben_inch = pr_von_oben_inch + pr_font_daten.Height / 2;
               pr_von_oben_inch_analyse = pr_von_oben_inch_analyse + pr_font_daten.Height / 2;
            }
            if (pds_seite_voll)
            {
               break;
            }
            // All tables are done; later calls find nothing left until a begin-print handler
            // resets the counter.
            pr_zhl_tabellen = pslo_tabellen.Count;
            if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.analyse)
            {
               // In analyse the measured total becomes the height of the whole content.
               pr_seitenhoehe_analyse = pr_von_oben_inch_analyse;
            }
         }
         pds_ue_k = 0;
         pslo_tabellen = null;
         pslo_zeile = null;
      }
      /// <summary>
      /// Left edges of the columns of pr_tabelle in pr_dic_spalten_links (key 0 is 0, key n+1 the
      /// right edge of column n): each column is as wide as its longest text plus 10. When the
      /// columns are wider than the page, the widest one gives up the rest; its texts are wrapped
      /// when drawn.
      /// </summary>
      private void pr_v_tabellen_spaltenbreite_analyse_02(Graphics l_graphics)
      {
         // Example: widths 100, 300 and 150 sum to 550. On a page width of 500 the widest column,
         // 300, drops to 250.
         Double[] pds_breiten = null;
         String pds_text = null;
         Double pds_summe = 0;
         Double pds_links = 0;
         Int32 pds_breiteste = 0;
         Int32 pds_spalte = 0;

         pds_breiten = new Double[pr_tabelle.Columns.Count];
         for (pds_spalte = 0; pds_spalte < pr_tabelle.Columns.Count; pds_spalte++)
         {
            pds_text = cls_allgemeine.p_f_laengster_text_v3(l_graphics, pr_font_daten_bck, pr_tabelle, pr_tabelle.Columns[pds_spalte].ColumnName, false, false);
            // Each width is the longest text of the column, measured in the bold heading font,
            // plus 10.
            pds_breiten[pds_spalte] = l_graphics.MeasureString(pds_text, pr_font_ueberschrift).Width + 10;
            pds_summe = pds_summe + pds_breiten[pds_spalte];
            // Strictly greater, so of several equally wide columns the first one is the one that
            // shrinks.
            if (pds_breiten[pds_spalte] > pds_breiten[pds_breiteste])
            {
               pds_breiteste = pds_spalte;
            }
         }
         if (pds_summe > cls_statics.p_eigenschaften.p_seitenbreite_inch)
         {
            pds_breiten[pds_breiteste] = pds_breiten[pds_breiteste] - (pds_summe - cls_statics.p_eigenschaften.p_seitenbreite_inch);
         }

         pr_dic_spalten_links = null;
         pr_dic_spalten_links = new System.Collections.Generic.Dictionary<Int32, Double>();
         // Example: widths 100, 250 and 150 give edges 0:0, 1:100, 2:350, 3:500.
         pr_dic_spalten_links.Add(0, 0);
         for (pds_spalte = 0; pds_spalte < pds_breiten.Length; pds_spalte++)
         {
            pds_links = pds_links + pds_breiten[pds_spalte];
            pr_dic_spalten_links.Add(pds_spalte + 1, pds_links);
         }
         pds_breiten = null;
      }
      /// <summary>
      /// Heading of pr_tabelle over the whole width, in the bold font. With l_zeichnen false only
      /// the height is measured.
      /// </summary>
      private Double pr_f_tabellen_kopf_02(Graphics l_graphics, Boolean l_zeichnen)
      {
         Double pds_hoehe = 0;

         // pr_font and pr_pdf_x_font are shared fields that the cell and draw methods read; they
         // are switched to bold for the heading and back to the data fonts afterwards.
         pr_font = pr_font_ueberschrift;
         pr_pdf_x_font = pr_pdf_x_font_ueberschrift;
         pds_hoehe = pr_f_tabellen_zelle_02(l_graphics, pr_f_tabellen_ueberschrift_02(pr_tabelle.p_en_tabellen_typ), -1, l_zeichnen, pr_von_oben_inch);
         pr_font = pr_font_daten;
         pr_pdf_x_font = pr_pdf_x_font_daten;
         return pds_hoehe;
      }
      /// <summary>
      /// One row of pr_tabelle; returns its height (the highest cell). The row with the column
      /// names (the first one of a table with more than two columns) is bold. With l_zeichnen
      /// false only the height is measured.
      /// </summary>
      private Double pr_f_tabellen_zeile_02(Graphics l_graphics, System.Data.DataRow l_zeile, Boolean l_zeichnen)
      {
         Double pds_hoehe = 0;
         Int32 pds_spalte = 0;

         pr_font = pr_font_daten;
         pr_pdf_x_font = pr_pdf_x_font_daten;
         // The first row of a table with more than two columns is the column-name row and gets the
         // bold fonts; tables with up to two columns have none.
         if (pr_tabelle.Columns.Count > 2 && pr_tabelle.Rows.IndexOf(l_zeile) == 0)
         {
            pr_font = pr_font_ueberschrift;
            pr_pdf_x_font = pr_pdf_x_font_ueberschrift;
         }
         for (pds_spalte = 0; pds_spalte < pr_tabelle.Columns.Count; pds_spalte++)
         {
            // The row is as high as its highest cell. Convert.ToString turns a DBNull cell into an
            // empty string.
            pds_hoehe = Math.Max(pds_hoehe, pr_f_tabellen_zelle_02(l_graphics, Convert.ToString(l_zeile[pds_spalte]), pds_spalte, l_zeichnen, pr_von_oben_inch));
         }
         pr_font = pr_font_daten;
         pr_pdf_x_font = pr_pdf_x_font_daten;
         return pds_hoehe;
      }
      /// <summary>
      /// One cell at l_von_oben with pr_font (l_zelle -1: the whole width). Amounts and
      /// quantities of the tables with more than two columns are right-aligned. Quotes around the
      /// text are dropped. The height is at least one line: measured as the draw methods measure,
      /// and when drawn the higher of that and what they return. In pdf_erstellen mode the cell
      /// also goes into the PDF.
      /// </summary>
      private Double pr_f_tabellen_zelle_02(Graphics l_graphics, String l_text, Int32 l_zelle, Boolean l_zeichnen, Double l_von_oben)
      {
         SizeF pds_groesse = new SizeF();
         Double pds_breite = 0;
         Double pds_hoehe = 0;
         Double pds_von_oben_bck = 0;
         Boolean pds_rechts = false;

         // Quotes are handled before measuring, so the measured width matches the text that is
         // drawn.
         l_text = cls_texte.p_f_text_in_anfuehrungszeichen_korrektur(l_text);

         // Right alignment needs an exact column name from the list, more than two columns and a
         // cell index above 0, so the first column is always left-aligned.
         pds_rechts = l_zelle > 0 && pr_tabelle.Columns.Count > 2
            && Array.IndexOf(new String[] { "Menge", "Einzelpreis", "MwSt", "Gesamtpreis", "Warenwert", "Zu/Abschlag", "Basisbetrag", "Steuerbetrag", "Prozent", "Basismenge", "Betrag" },
               pr_tabelle.Columns[l_zelle].ColumnName) >= 0;

         // The width the draw methods give the cell.
         if (l_zelle == -1 || pds_rechts || pr_dic_spalten_links.Count <= 2 || l_zelle == pr_dic_spalten_links.Count - 2)
         {
            pds_breite = cls_statics.p_eigenschaften.p_seitenbreite_inch - (l_zelle == -1 ? 0 : pr_dic_spalten_links[l_zelle]);
         }
         else
         {
            pds_breite = pr_dic_spalten_links[l_zelle + 1] - pr_dic_spalten_links[l_zelle];
         }
         // The width is cut to a whole number before measuring, so the wrapped text fits within
         // it.
         pds_groesse = l_graphics.MeasureString(l_text, pr_font, (Int32)pds_breite);
         // Lines are the measured height over one font line, at least 1: 45 / 15 gives 3 lines,
         // and 5 / 15 rounds to 0 and becomes 1.
         pds_hoehe = pr_f_zeilenhoehe_tmp_berechnen(Math.Max(1, (Int32)Math.Round(pds_groesse.Height / pr_font.Height)));

         if (l_zeichnen)
         {
            // The draw methods read pr_von_oben_inch, so the row's position is put there for the
            // call and the caller's value restored afterwards.
            pds_von_oben_bck = pr_von_oben_inch;
            pr_von_oben_inch = l_von_oben;
            if (pds_rechts)
            {
               pds_hoehe = Math.Max(pds_hoehe, pr_f_drawstring_rechtsbuendig_neu_v3(l_graphics, l_text, l_zelle));
               if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.pdf_erstellen)
               {
                  // The PDF copy adds no height; the row height comes from the screen or printer
                  // drawing.
                  pr_f_pdf_drawstring_rechtsbuendig_neu_v3(l_graphics, l_text, l_zelle);
               }
            }
            else
            {
               pds_hoehe = Math.Max(pds_hoehe, pr_f_drawstring_linksbuendig_neu_v3(l_graphics, l_text, l_zelle));
               if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.pdf_erstellen)
               {
                  pr_f_pdf_drawstring_linksbuendig_neu_v3(l_graphics, l_text, l_zelle);
               }
            }
            pr_von_oben_inch = pds_von_oben_bck;
         }
         return pds_hoehe;
      }
      /// <summary>
      /// Heading text of a table type, drawn above the table and used as the table's first csv row;
      /// a type not listed gives an empty string.
      /// </summary>
      private String pr_f_tabellen_ueberschrift_02(pc_enum.tabellen_typ l_tabellen_typ)
      {
         switch (l_tabellen_typ)
         {
            case pc_enum.tabellen_typ.rechnung: return "Rechnung";
            case pc_enum.tabellen_typ.verkaeufer: return "Verkäufer";
            case pc_enum.tabellen_typ.verkaeufer_ansprechpartner: return "Ansprechpartner Verkäufer";
            case pc_enum.tabellen_typ.kaeufer: return "Käufer";
            case pc_enum.tabellen_typ.kaeufer_ansprechpartner: return "Ansprechpartner Käufer";
            case pc_enum.tabellen_typ.lieferinformationen: return "Lieferinformationen";
            case pc_enum.tabellen_typ.zahlungsempfaenger: return "Zahlungsempfänger";
            case pc_enum.tabellen_typ.steuervertreter: return "Steuervertreter";
            case pc_enum.tabellen_typ.bemerkunden: return "Bemerkungen";
            case pc_enum.tabellen_typ.zahlungsbedingungen: return "Zahlungsbedingungen";
            case pc_enum.tabellen_typ.kontodaten: return "Kontodaten";
            case pc_enum.tabellen_typ.positionen: return "Positionen";
            case pc_enum.tabellen_typ.positionen_details: return "Positionen Details";
            case pc_enum.tabellen_typ.positionen_subpositionen: return "Subpositionen";
            case pc_enum.tabellen_typ.gesamt_betraege: return "Gesamtbeträge";
            case pc_enum.tabellen_typ.steuerdetails: return "Steuerdetails";
            case pc_enum.tabellen_typ.zu_und_abschlaege: return "Zu- und Abschläge";
            case pc_enum.tabellen_typ.anlage_dateien: return "Anlagen";
         }
         return String.Empty;
      }
   }
}
