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
            cls_pdf_font_resolver.p_v_registrieren();
            pr_pdf_x_font_daten = null;
            // The PDF fonts are built from the GDI fonts just created, so they have to come after
            // them. PDFsharp 6 has no XFont(Font, XPdfFontOptions): name, size and style are
            // handed over one by one (FontStyle and XFontStyleEx share their values).
            pr_pdf_x_font_daten = new PdfSharp.Drawing.XFont(pr_font_daten.Name, pr_font_daten.SizeInPoints, (PdfSharp.Drawing.XFontStyleEx)pr_font_daten.Style, PdfSharp.Drawing.XPdfFontOptions.UnicodeDefault);
            pr_pdf_x_font_ueberschrift = null;
            pr_pdf_x_font_ueberschrift = new PdfSharp.Drawing.XFont(pr_font_ueberschrift.Name, pr_font_ueberschrift.SizeInPoints, (PdfSharp.Drawing.XFontStyleEx)pr_font_ueberschrift.Style, PdfSharp.Drawing.XPdfFontOptions.UnicodeDefault);
            pr_pdf_x_font_seitenzahl = null;
            pr_pdf_x_font_seitenzahl = new PdfSharp.Drawing.XFont(pr_font_seitenzahl.Name, pr_font_seitenzahl.SizeInPoints, (PdfSharp.Drawing.XFontStyleEx)pr_font_seitenzahl.Style, PdfSharp.Drawing.XPdfFontOptions.UnicodeDefault);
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
            if (pr_f_print_action(sender, e) == PrintAction.PrintToPrinter) //Drucken auf Drucker
            {
                pr_v_print_preview_dialog_schliessen();
            }
            else if (pr_f_print_action(sender, e) == PrintAction.PrintToFile) //Drucken auf Datei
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

        #region Ausgaben
        /// <summary>
        /// Builds a new PrintDocument (fonts, paper and margins from the settings) and counts the
        /// pages in an analysis run (pr_anz_seiten_bck). anzeige then shows all tables on one long
        /// page in the window, drucken shows the pages (unless p_en_drucken_modus is ausdrucken:
        /// then the caller prints). drucken_windows_standard_drucker and pdf_erstellen only
        /// prepare the document for the caller.
        /// </summary>
        internal void p_v_drucken_02(pc_enum.ausfuehrung_modus l_ausfuehrung_modus)
        {
            cls_startwerte.p_v_default();
            int l_int_anzahl_ausfuehrungen = 0;

            pr_font_daten = null;
            pr_font_daten = new System.Drawing.Font(pr_schriftart, 10, FontStyle.Regular, GraphicsUnit.Point, Convert.ToByte(0));
            pr_font_daten_bck = pr_font_daten;
            pr_font_ueberschrift = null;
            pr_font_ueberschrift = new System.Drawing.Font(pr_schriftart, 10, FontStyle.Bold, GraphicsUnit.Point, Convert.ToByte(0));
            pr_font_seitenzahl = null;
            pr_font_seitenzahl = cls_statics.p_font_ms_arial_8f;
            pr_font = pr_font_daten;
            pr_string_rechtsbuendig = null;
            pr_string_rechtsbuendig = new StringFormat();
            pr_string_rechtsbuendig.Alignment = StringAlignment.Far;

            pr_print_document = null;
            pr_print_document = new PrintDocument();
            pr_print_document.DocumentName = System.IO.Path.GetFileNameWithoutExtension(p_rechnung_02.p_xml_datei);
            pr_print_document.BeginPrint += new PrintEventHandler(pr_print_document_begin_print_02);
            pr_print_document.QueryPageSettings += new QueryPageSettingsEventHandler(pr_print_document_query_page_settings);
            pr_print_document.PrintPage += new PrintPageEventHandler(pr_print_document_print_page_02);
            pr_print_document.EndPrint += new PrintEventHandler(pr_print_document_end_print_02);
            pr_v_printer_settings_setzen();

            // Analysis run: nothing is shown or printed, it only counts the pages and measures
            // the height of all tables.
            p_en_ausfuehrung_modus = pc_enum.ausfuehrung_modus.analyse;
            pr_print_document.PrintController = new PreviewPrintController();
            try
            {
                l_int_anzahl_ausfuehrungen++;
                pr_print_document.Print();
            }
            catch (Exception l_ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, String.Format("{0}", l_int_anzahl_ausfuehrungen));
            }
            pr_print_document.PrintController = new StandardPrintController();
            // pr_anz_seiten is the index of the last page, so the count is one more.
            pr_anz_seiten_bck = pr_anz_seiten + 1;
            p_en_ausfuehrung_modus = l_ausfuehrung_modus;

            if (l_ausfuehrung_modus == pc_enum.ausfuehrung_modus.anzeige)
            {
                // One page for everything: the sheet is lengthened to the measured height plus
                // both margins.
                pr_paper_size.Height = Math.Max(pr_paper_size.Height, cls_konvertierung.p_f_convert_to_int(pr_seitenhoehe_analyse)
                    + cls_berechnungen.p_f_mm_in_100stel_inch(cls_statics.p_eigenschaften.p_ini_seitenrand_oben_mm)
                    + cls_berechnungen.p_f_mm_in_100stel_inch(cls_statics.p_eigenschaften.p_ini_seitenrand_unten_mm));
                pr_print_document.DefaultPageSettings.PaperSize = pr_paper_size;
            }

            if (l_ausfuehrung_modus == pc_enum.ausfuehrung_modus.anzeige
                || (l_ausfuehrung_modus == pc_enum.ausfuehrung_modus.drucken && p_en_drucken_modus != pc_enum.drucken_modus.ausdrucken))
            {
                // The preview fills the window below the buttons and left of the zoom bar.
                if (pr_print_preview_control == null)
                {
                    pr_print_preview_control = new PrintPreviewControl();
                    pr_print_preview_control.Name = "pr_print_preview_control";
                    pr_print_preview_control.Dock = DockStyle.Fill;
                    pr_print_preview_control.MouseWheel += new MouseEventHandler(pr_v_pr_print_preview_control_mouse_wheel);
                    pr_print_preview_control.Paint += new PaintEventHandler(pr_v_pr_print_preview_control_paint);
                    pr_print_preview_control.KeyUp += new KeyEventHandler(pr_v_pr_print_preview_control_key_up);
                    Controls.Add(pr_print_preview_control);
                    Controls.SetChildIndex(pr_print_preview_control, 0);
                }
                pr_print_preview_control.Document = pr_print_document;
                // Mono keeps the pages of the document before until the preview is invalidated.
                pr_print_preview_control.InvalidatePreview();
                pr_print_preview_control.StartPage = 0;
                // anzeige hides the page and print buttons, drucken shows them.
                pr_v_frm_elemente_einstellen(l_ausfuehrung_modus);
                if (l_ausfuehrung_modus == pc_enum.ausfuehrung_modus.anzeige)
                {
                    // the long page at 100 percent, as the zoom bar starts (-100)
                    pr_print_preview_control.Zoom = 1d;
                }
                pr_start_zoom_einstellen = true;
            }
        }

        /// <summary>
        /// Druckvorschau: the tables on pages, with the page, zoom and print buttons. The menu
        /// item that called it is switched off, as the preview button is.
        /// </summary>
        internal void p_v_druck_vorschau(object sender)
        {
            cls_startwerte.p_v_default();
            ToolStripMenuItem l_tsmi = null;

            p_en_drucken_modus = pc_enum.drucken_modus.none;
            p_v_drucken_02(pc_enum.ausfuehrung_modus.drucken);
            pr_v_scroll_balken_einstellen(1, 1);
            pr_v_seiten_buttons_einstellen();

            l_tsmi = cls_konvertierung.p_f_sender_als_tsmi(sender);
            if (l_tsmi != null)
            {
                l_tsmi.Enabled = false;
            }
        }

        /// <summary>
        /// Drucken ...: the print dialog chooses the printer (begin print shows it in drucken
        /// mode).
        /// </summary>
        internal void p_v_drucken_auswahl()
        {
            pr_v_ausdrucken_02(pc_enum.ausfuehrung_modus.drucken, null);
        }

        /// <summary>
        /// Prints on the system's standard printer, without a dialog.
        /// </summary>
        internal void p_v_drucken_windows_standard_drucker()
        {
            pr_v_ausdrucken_02(pc_enum.ausfuehrung_modus.drucken_windows_standard_drucker, null);
        }

        /// <summary>
        /// Prints on the program's standard printer from the settings, without a dialog. The
        /// name "Windows Standard Drucker" stands for the system's standard printer.
        /// </summary>
        internal void p_v_drucken_er_viewer_standard_drucker()
        {
            string l_drucker = null;

            l_drucker = cls_statics.p_eigenschaften.p_ini_standard_drucker;
            if (l_drucker == "Windows Standard Drucker")
            {
                l_drucker = null;
            }
            pr_v_ausdrucken_02(pc_enum.ausfuehrung_modus.drucken_windows_standard_drucker, l_drucker);
        }

        /// <summary>
        /// Prints the pages on l_drucker (null: the printer the document starts with, the
        /// system's standard printer). The window keeps its mode afterwards.
        /// </summary>
        private void pr_v_ausdrucken_02(pc_enum.ausfuehrung_modus l_ausfuehrung_modus, string l_drucker)
        {
            cls_startwerte.p_v_default();
            pc_enum.ausfuehrung_modus l_ausfuehrung_modus_bck = pc_enum.ausfuehrung_modus.none;
            pc_enum.drucken_modus l_drucken_modus_bck = pc_enum.drucken_modus.none;
            int l_int_anzahl_ausfuehrungen = 0;

            l_ausfuehrung_modus_bck = p_en_ausfuehrung_modus;
            l_drucken_modus_bck = p_en_drucken_modus;

            p_en_drucken_modus = pc_enum.drucken_modus.ausdrucken;
            p_v_drucken_02(l_ausfuehrung_modus);
            if (!String.IsNullOrEmpty(l_drucker))
            {
                pr_print_document.PrinterSettings.PrinterName = l_drucker;
            }
            try
            {
                l_int_anzahl_ausfuehrungen++;
                pr_print_document.Print();
            }
            catch (Exception l_ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, String.Format("{0}", l_int_anzahl_ausfuehrungen));
            }

            p_en_ausfuehrung_modus = l_ausfuehrung_modus_bck;
            p_en_drucken_modus = l_drucken_modus_bck;
        }

        /// <summary>
        /// pdf erstellen: the PDF goes beside the invoice file ("default") or into the folder of
        /// the settings, named as the invoice. An existing file is replaced only when the user
        /// says so; otherwise the save-as dialog follows.
        /// </summary>
        internal void p_v_pdf_erstellen()
        {
            cls_startwerte.p_v_default();
            string l_datei = null;

            p_en_datei_erstellen_modus = pc_enum.datei_erstellen_modus.erstellen;
            l_datei = System.IO.Path.Combine(pr_f_pdf_ordner_02(), System.IO.Path.GetFileNameWithoutExtension(p_rechnung_02.p_xml_datei) + ".pdf");
            if (cls_dateisystem.p_f_datei_existiert(l_datei))
            {
                if (!cls_dateisystem.p_f_datei_vorhanden_ggfs_ersetzen(l_datei))
                {
                    p_v_pdf_speichern_unter();
                    return;
                }
            }
            pr_v_pdf_erstellen_02(l_datei);
        }

        /// <summary>
        /// pdf erstellen unter ...: the user names the file; cancelling writes nothing.
        /// </summary>
        internal void p_v_pdf_speichern_unter()
        {
            cls_startwerte.p_v_default();
            string l_datei = null;

            p_en_datei_erstellen_modus = pc_enum.datei_erstellen_modus.speichern_unter;
            l_datei = cls_allgemeine.p_f_datei_speichern_unter(pr_f_pdf_ordner_02(), ".pdf");
            if (String.IsNullOrEmpty(l_datei))
            {
                return;
            }
            pr_v_pdf_erstellen_02(l_datei);
        }

        private string pr_f_pdf_ordner_02()
        {
            if (cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad == "default")
            {
                return System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(p_rechnung_02.p_xml_datei));
            }
            return cls_dateisystem.p_f_ordner_namen_korrektur(cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad, pc_enum.dateisystem_modus.ordner);
        }

        /// <summary>
        /// Lays the tables out in pdf_erstellen mode and writes them with p_f_pdf_speichern; the
        /// window keeps its mode afterwards.
        /// </summary>
        private void pr_v_pdf_erstellen_02(string l_datei)
        {
            pc_enum.ausfuehrung_modus l_ausfuehrung_modus_bck = pc_enum.ausfuehrung_modus.none;

            l_ausfuehrung_modus_bck = p_en_ausfuehrung_modus;
            p_v_drucken_02(pc_enum.ausfuehrung_modus.pdf_erstellen);
            p_f_pdf_speichern(l_datei);
            p_en_ausfuehrung_modus = l_ausfuehrung_modus_bck;
        }

        /// <summary>
        /// csv erstellen: the rows the display collected (p_dt_csv_ausgabe_tabelle) go into a csv
        /// file beside the invoice or into the folder of the settings.
        /// </summary>
        internal void p_v_csv_erstellen()
        {
            p_en_datei_erstellen_modus = pc_enum.datei_erstellen_modus.erstellen;
            cls_csv.p_f_csv_erstellen(p_rechnung_02, p_rechnung_02.p_dt_csv_ausgabe_tabelle, p_en_datei_erstellen_modus);
        }

        internal void p_v_csv_speichern_unter()
        {
            p_en_datei_erstellen_modus = pc_enum.datei_erstellen_modus.speichern_unter;
            cls_csv.p_f_csv_erstellen(p_rechnung_02, p_rechnung_02.p_dt_csv_ausgabe_tabelle, p_en_datei_erstellen_modus);
        }

        /// <summary>
        /// Archivieren (module archive, off in Lite: menu item and button stay disabled there).
        /// </summary>
        internal void p_v_archivieren()
        {
            cls_startwerte.p_v_default();
            cls_fb_archivieren.p_f_archivieren(p_rechnung_02, true);
        }
        #endregion Ausgaben
    }
}
