using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

namespace ns_er_viewer
{
    public partial class frm_rechnung_02 : Form
    {
        #region Druckaufruf
        /// <summary>
        /// Builds fonts, paper size and margins from the ini settings and opens a modal print
        /// preview. Nothing is printed or previewed when the configured printer name is neither
        /// installed nor the literal "Windows Standard Drucker".
        /// </summary>
        internal void p_v_drucken_01()
        {
            cls_startwerte.p_v_default();
            double l_f_links_in_100stel_inch = 0, l_f_rechts_in_100stel_inch = 0, l_f_oben_in_100stel_inch = 0, l_f_unten_in_100stel_inch = 0;
            double l_f_blatt_breite_in_100stel_inch = 0, l_f_blatt_hoehe_in_100stel_inch = 0;
            int l_int_anzahl_ausfuehrungen_show_dialog = 0;
            //schriftart und größe
            pr_font_daten = null;
            // Data and heading fonts share the configured face and 10 pt size and differ only in
            // weight.
            pr_font_daten = new System.Drawing.Font(pr_schriftart, 10, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0));
            pr_font_ueberschrift = null;
            pr_font_ueberschrift = new System.Drawing.Font(pr_schriftart, 10, FontStyle.Bold, GraphicsUnit.Point, Convert.ToByte(0));
            pr_font_seitenzahl = null;
            pr_font_seitenzahl = cls_statics.p_font_ms_arial_8f;

            //textformatierung für rechtsbündiges format.
            pr_string_rechtsbuendig = null;
            pr_string_rechtsbuendig = new StringFormat();
            pr_string_rechtsbuendig.Alignment = StringAlignment.Far;

            #region current size of system fonts
            pr_pdf_x_font_daten = null;
            // The PDF fonts are built from the GDI fonts just created, so they have to come after
            // them.
            pr_pdf_x_font_daten = new PdfSharp.Drawing.XFont(pr_font_daten, PdfSharp.Drawing.XPdfFontOptions.UnicodeDefault);
            pr_pdf_x_font_ueberschrift = null;
            pr_pdf_x_font_ueberschrift = new PdfSharp.Drawing.XFont(pr_font_ueberschrift, PdfSharp.Drawing.XPdfFontOptions.UnicodeDefault);
            pr_pdf_x_font_seitenzahl = null;
            pr_pdf_x_font_seitenzahl = new PdfSharp.Drawing.XFont(pr_font_seitenzahl, PdfSharp.Drawing.XPdfFontOptions.UnicodeDefault);
            #endregion current size of system fonts

            #region Standard-Drucker
            if (String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_ini_standard_drucker))
            {
            }

            pr_printers = null;
            // InstalledPrinters is read fresh on every call, so a printer added or removed since
            // the last call is seen.
            pr_printers = PrinterSettings.InstalledPrinters;
            pr_standard_drucker_ist_installiert = false;
            foreach (string l_s_printer in pr_printers)
            {
                // Exact, case-sensitive match against the ini name; the loop stops at the first
                // hit.
                if (l_s_printer == cls_statics.p_eigenschaften.p_ini_standard_drucker)
                {
                    pr_standard_drucker_ist_installiert = true;
                    break;
                };
            };
            // The literal "Windows Standard Drucker" is a marker for the system default printer,
            // so it passes even though no installed printer carries that name.
            if (pr_standard_drucker_ist_installiert == false && cls_statics.p_eigenschaften.p_ini_standard_drucker != "Windows Standard Drucker")
            {
            }
            else
            {
                #region PrintDocument erstellen
                //erstellen eines printdocument objektes
                pr_print_document = null;
                pr_print_document = new PrintDocument();
                // Handlers are attached to a new PrintDocument on every call, so they never pile
                // up on one instance.
                pr_print_document.BeginPrint +=
                    new PrintEventHandler(pr_print_document_begin_print);
                pr_print_document.PrintPage +=
                    new PrintPageEventHandler(pr_print_document_print_page);
                pr_print_document.EndPrint +=
                    new PrintEventHandler(pr_print_document_end_print);

                #region DruckRaender festlegen
                //set margins
                l_f_links_in_100stel_inch = 0;
                // Margins and sheet size are converted from millimetres to hundredths of an inch,
                // the unit PaperSize and Margins expect.
                l_f_links_in_100stel_inch = cls_berechnungen.p_f_mm_in_100stel_inch(cls_statics.p_eigenschaften.p_ini_seitenrand_links_mm);
                l_f_rechts_in_100stel_inch = 0;
                l_f_rechts_in_100stel_inch = cls_berechnungen.p_f_mm_in_100stel_inch(cls_statics.p_eigenschaften.p_ini_seitenrand_rechts_mm);
                l_f_oben_in_100stel_inch = 0;
                l_f_oben_in_100stel_inch = cls_berechnungen.p_f_mm_in_100stel_inch(cls_statics.p_eigenschaften.p_ini_seitenrand_oben_mm);
                l_f_unten_in_100stel_inch = 0;
                l_f_unten_in_100stel_inch = cls_berechnungen.p_f_mm_in_100stel_inch(cls_statics.p_eigenschaften.p_ini_seitenrand_unten_mm);

                l_f_blatt_breite_in_100stel_inch = 0;
                l_f_blatt_breite_in_100stel_inch = cls_berechnungen.p_f_mm_in_100stel_inch(cls_statics.p_eigenschaften.p_ini_blatt_breite_mm);
                l_f_blatt_hoehe_in_100stel_inch = 0;
                l_f_blatt_hoehe_in_100stel_inch = cls_berechnungen.p_f_mm_in_100stel_inch(cls_statics.p_eigenschaften.p_ini_blatt_hoehe_mm);

                //seitenbreite und hoehe in inch definieren.
                cls_statics.p_eigenschaften.p_seitenbreite_inch = 0;
                // The printable width is the sheet minus both margins, still in hundredths of an
                // inch despite the property name. For example, 827 - 98 - 79 = 650.
                cls_statics.p_eigenschaften.p_seitenbreite_inch = l_f_blatt_breite_in_100stel_inch - l_f_links_in_100stel_inch - l_f_rechts_in_100stel_inch;
                cls_statics.p_eigenschaften.p_seitenhoehe_inch = 0;
                cls_statics.p_eigenschaften.p_seitenhoehe_inch = l_f_blatt_hoehe_in_100stel_inch - l_f_oben_in_100stel_inch - l_f_unten_in_100stel_inch;

                //initialisieren.
                pr_von_oben_inch = 0;
                // Vertical positions start at zero for each new print call.
                pr_von_oben_inch_analyse = 0;
                #endregion DruckRaender festlegen
                #endregion PrintDocument erstellen

                #region Standard Drucker
                // With the default-printer marker, PrinterName is left as is, so the system
                // default printer stays selected.
                if (cls_statics.p_eigenschaften.p_ini_standard_drucker == "Windows Standard Drucker")
                {
                }
                else
                {
                    pr_print_document.PrinterSettings.PrinterName = cls_statics.p_eigenschaften.p_ini_standard_drucker;
                }
                #endregion Standard Drucker

                #region Papiergroesse
                pr_paper_size = null;
                pr_paper_size = new System.Drawing.Printing.PaperSize();
                // RawKind is set to the A4 code, but width and height come from the configured
                // sheet size, so a non-A4 size in the ini still gives that size.
                pr_paper_size.RawKind = 9;// A4
                // The double values are converted to int for PaperSize, which only takes whole
                // hundredths of an inch.
                pr_paper_size.Width = cls_konvertierung.p_f_convert_to_int(l_f_blatt_breite_in_100stel_inch);
                pr_paper_size.Height = cls_konvertierung.p_f_convert_to_int(l_f_blatt_hoehe_in_100stel_inch);
                // The paper size is set both on the document defaults, used by the preview, and on
                // the printer defaults, used by the real print job.
                pr_print_document.DefaultPageSettings.PaperSize = pr_paper_size;
                pr_print_document.PrinterSettings.DefaultPageSettings.PaperSize = pr_paper_size;
                #endregion Papiergroesse

                #region Seitenraender
                // OriginAtMargins markiert hier die Margins und nicht Hardmargins
                pr_print_document.OriginAtMargins = true;

                //DefaultPageSettings ist für print preview ...
                pr_print_document.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(cls_konvertierung.p_f_convert_to_int(l_f_links_in_100stel_inch), cls_konvertierung.p_f_convert_to_int(l_f_rechts_in_100stel_inch), cls_konvertierung.p_f_convert_to_int(l_f_oben_in_100stel_inch), cls_konvertierung.p_f_convert_to_int(l_f_unten_in_100stel_inch));
                //...und für printer.
                pr_print_document.PrinterSettings.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(cls_konvertierung.p_f_convert_to_int(l_f_links_in_100stel_inch), cls_konvertierung.p_f_convert_to_int(l_f_rechts_in_100stel_inch), cls_konvertierung.p_f_convert_to_int(l_f_oben_in_100stel_inch), cls_konvertierung.p_f_convert_to_int(l_f_unten_in_100stel_inch));
                #endregion Seitenraender
                #endregion Standard-Drucker

                #region PrintPreviewDialog
                p_print_preview_dialog = null;
                p_print_preview_dialog = new PrintPreviewDialog();
                p_print_preview_dialog.Document = pr_print_document;
                // The dialog title shows the XML file name of the invoice.
                p_print_preview_dialog.Text = p_rechnung_02.p_xml_datei; //Vorschaudialog ..
                p_print_preview_dialog.Height = 800;
                p_print_preview_dialog.Width = 600;
                p_print_preview_dialog.Shown += new EventHandler(pr_v_pr_print_preview_dialog_shown);
                // The Shown and FormClosed handlers keep the visibility flag in step with the
                // dialog.
                p_print_preview_dialog.FormClosed += new FormClosedEventHandler(pr_v_pr_print_preview_dialog_form_closed);
                pr_dialog_result = DialogResult.None;
                try
                {
                    l_int_anzahl_ausfuehrungen_show_dialog++;
                    // ShowDialog blocks until the preview closes. Printing from the preview closes
                    // it through EndPrint.
                    pr_dialog_result = p_print_preview_dialog.ShowDialog();
                }
                catch (Exception l_ex)
                {
                    // A failure to open the dialog is logged with the call counter, and the result
                    // sets the stop flag.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                          l_ex
                        , false
                        , true
                        , false
                        , String.Format("{0}", l_int_anzahl_ausfuehrungen_show_dialog)
                        );
                }
                if (pr_dialog_result == DialogResult.OK)
                {
                }
                #endregion PrintPreviewDialog
            }
        }
        #region Print-Events
        /// <summary>
        /// Resets the page and table counters at the start of every print action, so preview and
        /// real print each count from zero.
        /// </summary>
        private void pr_print_document_begin_print(object sender, PrintEventArgs e)
        {
            cls_startwerte.p_v_default();
            #region seiten
            //print
            if (e.PrintAction == PrintAction.PrintToPreview) //Drucken auf Vorschau
            {
                pr_anz_seiten = 0;
                pr_zhl_tabellen = 0;
                pr_zhl_zeilen = 0;
                pr_zhl_seiten = 0;
            }
            else if (e.PrintAction == PrintAction.PrintToPrinter) //Drucken auf Drucker
            {
                pr_anz_seiten = 0;
                pr_zhl_tabellen = 0;
                pr_zhl_zeilen = 0;
                pr_zhl_seiten = 0;
            }
            else if (e.PrintAction == PrintAction.PrintToFile) //Drucken auf Datei
            {
                pr_anz_seiten = 0;
                pr_zhl_tabellen = 0;
                pr_zhl_zeilen = 0;
                pr_zhl_seiten = 0;
            }
            #endregion seiten
        }
        /// <summary>
        /// Prints a page only while the page counter has not reached the page total. With a total
        /// of zero, the first call ends the job right away.
        /// </summary>
        private void pr_print_document_print_page(object sender, PrintPageEventArgs e)
        {
            cls_startwerte.p_v_default();
            e.HasMorePages = true;
            #region hier wird die selbst erstellete seite gedruckt
            if (pr_zhl_seiten == pr_anz_seiten)
            {
                e.HasMorePages = false; //fertig.
            }
            else
            #endregion hier wird die selbst erstellete seite gedruckt
            {
                //bereit machen für vordruck, von oben anfangen
                pr_von_oben_inch = cls_berechnungen.p_f_mm_in_100stel_inch(cls_statics.p_eigenschaften.p_ini_seitenrand_oben_mm);
                pr_zhl_seiten++;
            }
        }
        /// <summary>
        /// After a real print or a print to file, the preview dialog is closed. After preview
        /// rendering it stays open.
        /// </summary>
        private void pr_print_document_end_print(object sender, PrintEventArgs e)
        {
            cls_startwerte.p_v_default();
            if (e.PrintAction == PrintAction.PrintToPrinter) //Drucken auf Drucker
            {
                pr_v_print_preview_dialog_schliessen();
            }
            else if (e.PrintAction == PrintAction.PrintToFile) //Drucken auf Datei
            {
                pr_v_print_preview_dialog_schliessen();
            }
        }
        private void pr_v_pr_print_preview_dialog_shown(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();
            p_print_preview_dialog_wird_angezeigt = true;
        }
        private void pr_v_pr_print_preview_dialog_form_closed(object sender, FormClosedEventArgs e)
        {
            p_print_preview_dialog_wird_angezeigt = false;
        }
        private void pr_v_print_preview_dialog_schliessen()
        {
            cls_startwerte.p_v_default();
            if (p_print_preview_dialog != null)
            {
                // Close is only called while a dialog instance exists.
                p_print_preview_dialog.Close();
            }
        }
        #endregion Print-Events
        #endregion Druckaufruf
    }
}
