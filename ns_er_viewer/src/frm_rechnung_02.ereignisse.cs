/*
 * Shows an e-invoice in an embedded print preview and handles that window's events. The
 * constructor wires every handler. Load builds the menu bar, renders the preview through
 * p_v_drucken_02 in display mode, switches buttons off for inactive modules and restores the
 * remembered window size. The preview's Zoom and a vertical scroll bar that holds the negated zoom
 * percentage are kept in step by the Ctrl shortcuts, the zoom button, the scroll bar and the
 * minimum and maximum text boxes. Page buttons move StartPage between 0 and pr_anz_seiten. Closing
 * closes the child windows once, then asks the main window to drop the invoice from its list.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using static ns_er_viewer.cls_statics;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System.Collections.Generic;
using System.Windows.Forms.VisualStyles;
using System.Threading;
using System.Threading.Tasks;

namespace ns_er_viewer
{
	public partial class frm_rechnung_02 : Form
	{
		/// <summary>
		/// Size of the window at its first load. Load restores the remembered size only when that
		/// size differs from this one.
		/// </summary>
		private Size pr_size_default { get; set; } = new Size();

		internal cls_rechnung_02 p_rechnung_02 { get; set; } = null;
		/// <summary>
		/// The mode fields hold what the print and PDF routines are doing. The older drawing
		/// helpers draw into the PDF as well only while p_en_ausfuehrung_modus is pdf_erstellen.
		/// </summary>
		internal pc_enum.ausfuehrung_modus p_en_ausfuehrung_modus { get; set; } = pc_enum.ausfuehrung_modus.none;
		internal pc_enum.drucken_modus p_en_drucken_modus { get; set; } = pc_enum.drucken_modus.none;
		internal pc_enum.datei_erstellen_modus p_en_datei_erstellen_modus { get; set; } = pc_enum.datei_erstellen_modus.none;
		/// <summary>
		/// Set by pr_v_scroll_balken_einstellen just before it invalidates the preview.
		/// </summary>
		private bool pr_start_zoom_einstellen { get; set; } = false;

		private PrintDocument pr_print_document { get; set; } = null;
		internal PrintPreviewDialog p_print_preview_dialog { get; set; } = null;
		private PrintDialog pr_print_dialog { get; set; } = null;
		private PrinterSettings.StringCollection pr_printers { get; set; } = null;
		private PaperSize pr_paper_size { get; set; } = null;

		private Font pr_font_daten { get; set; } = null;
		private Font pr_font_ueberschrift { get; set; } = null;
		private Font pr_font_seitenzahl { get; set; } = null;
		private Font pr_font { get; set; } = null;
		private Font pr_font_daten_bck { get; set; } = null;

		private StringFormat pr_string_rechtsbuendig { get; set; } = null;

		private DialogResult pr_dialog_result { get; set; } = DialogResult.None;
		
		private cls_tabelle pr_tabelle { get; set; } = null;
		private DataTable pr_tabelle_analyse { get; set; } = null;
		private DataRow pr_aktuelle_zeile { get; set; } = null;
		private DataRow pr_aktuelle_zeile_analyse { get; set; } = null;

		private Dictionary<int, double> pr_dic_spalten_links { get; set; } = null;
		private List<double> pr_liste_benoetigte_zusaetzliche_seitenlaenge { get; set; } = null;

		private double pr_von_oben_inch { get; set; } = 0d;
		private double pr_von_oben_inch_analyse { get; set; } = 0d;
		private double pr_seitenhoehe_analyse { get; set; } = 0d;
		private double pr_hoechste_zeilenhoehe_analyse { get; set; } = 0d;

		/// <summary>
		/// Index of the last page, not the page count: a three-page document has 2 here. Navigation
		/// and the page label depend on this.
		/// </summary>
		private int pr_anz_seiten { get; set; } = 0;
		private int pr_zhl_seiten { get; set; } = 0;
		private int pr_anz_seiten_bck { get; set; } = 0;
		private int pr_zhl_tabellen { get; set; } = 0;
		private int pr_zhl_zeilen { get; set; } = 0;
		/// <summary>
		/// These text cleanup switches are static, so every instance of this form shares the same
		/// values.
		/// </summary>
		private static bool pr_mehrfach_leerzeichen_korrigieren { get; set; }
		private static bool pr_tabulatoren_loeschen { get; set; }
		private static bool pr_leerzeichen_am_anfang_und_ende_korrigieren { get; set; }
		private static bool pr_vorhandene_zeilenumbrueche_ignorieren { get; set; }
		private static bool pr_auch_am_minus_zeichen_im_wort_trennen { get; set; }
		private static bool pr_auch_mitten_im_wort_trennen { get; set; }

		private bool pr_standard_drucker_ist_installiert { get; set; } = false;
		private bool pr_seitenwechsel { get; set; } = false;
		/// <summary>
		/// Guard for pr_v_frm_close. It is set on the first call, so the close button followed by
		/// FormClosing closes the child windows only once.
		/// </summary>
		private bool pr_sub_fenster_schliessen_wurde_bereits_ausgefuehrt { get; set; } = false;

		private PrintPreviewControl pr_print_preview_control { get; set; } = null;
		/// <summary>
		/// Checked by pr_v_frm_close to decide whether the print preview dialog must be closed
		/// first.
		/// </summary>
		internal bool p_print_preview_dialog_wird_angezeigt { get; set; } = false;

		private Margins pr_seitenraender { get; set; } = null;

		private double pr_links_inch { get; set; } = 0d;
		private double pr_rechts_inch { get; set; } = 0d;
		private double pr_oben_inch { get; set; } = 0d;
		private double pr_unten_inch { get; set; } = 0d;
		private double pr_blatt_breite_inch { get; set; } = 0d;
		private double pr_blatt_hoehe_inch { get; set; } = 0d;

		private PdfDocument pr_pdf_document { get; set; } = null;
		private PdfPage pr_pdf_page { get; set; } = null;
		private XGraphics pr_pdf_x_graphics { get; set; } = null;

		private XFont pr_pdf_x_font_daten { get; set; } = null;
		private XFont pr_pdf_x_font_ueberschrift { get; set; } = null;
		private XFont pr_pdf_x_font_seitenzahl { get; set; } = null;
		private XFont pr_pdf_x_font { get; set; } = null;

		private double pr_pdf_seitenrand_oben { get; set; } = 0d;
		private double pr_pdf_seitenrand_unten { get; set; } = 0d;
		private double pr_pdf_seitenrand_links { get; set; } = 0d;
		private double pr_pdf_seitenrand_rechts { get; set; } = 0d;

		private double pr_pdf_seitenbreite { get; set; } = 0d;
		private double pr_pdf_seitenhoehe { get; set; } = 0d;
		private double pr_pdf_oben_inch { get; set; } = 0d;
		private double pr_umrechnungsfaktor_inch_pdf { get; set; } = 0d;

		private System.Threading.Tasks.Task pr_task { get; set; } = null;
		private System.Threading.Thread pr_thread { get; set; } = null;

		private System.ComponentModel.IContainer components = null;

		public frm_rechnung_02()
		{
			// Most handlers in this file call cls_startwerte.p_v_default as their first step.
			cls_startwerte.p_v_default();

			this.DoubleBuffered = true;

			InitializeComponent();

			// The scroll bar runs on negated zoom percentages (-500 to -1) so that dragging
			// the thumb upward gives a larger zoom; the -100 start value stands for a zoom of
			// 100 percent. Set before the window is created: under Mono, moving the thumb of a
			// created window waits for an X11 expose event that the main window's loop can take.
			v_scroll_bar.Maximum = -1;
			v_scroll_bar.Minimum = -500;
			v_scroll_bar.SmallChange = 10;
			v_scroll_bar.LargeChange = 20;
			v_scroll_bar.Value = -100;

			Load += new EventHandler(pr_v_load);
			Shown += new EventHandler(pr_v_shown);
			FormClosing += new FormClosingEventHandler(pr_v_form_closing);
			FormClosed += new FormClosedEventHandler(pr_v_form_closed);
			this.Resize += new EventHandler(pr_v_frm_resize);

			btn_schliessen.Click += new EventHandler(pr_v_btn_schliessen_click);

			// KeyPreview gives the form the key events before the focused control. Without it,
			// Ctrl+plus, Ctrl+minus and Ctrl+0 would not reach pr_v_frm_key_up while a button or
			// text box has the focus.
			KeyPreview = true;
			this.KeyUp += new KeyEventHandler(pr_v_frm_key_up);

			btn_zoom.Click += new EventHandler(pr_v_btn_zoom_click);
			v_scroll_bar.Scroll += new ScrollEventHandler(pr_v_h_scroll_zoom_scroll);

			// Click handlers run in the order they were added. Each of these five buttons
			// therefore runs cls_menue_code.p_v_stop_zuruecksetzen before its own handler, which
			// is added below.
			foreach (Button l_btn in new[] { btn_archivieren, btn_pdf_speichern, btn_druck_vorschau, btn_drucken, btn_drucken_auswahl })
			{
				l_btn.Click += new EventHandler(cls_menue_code.p_v_stop_zuruecksetzen);
			}
			btn_archivieren.Click += new EventHandler(pr_v_btn_archivieren_click);
			btn_pdf_speichern.Click += new EventHandler(pr_v_btn_pdf_speichern_click);
			btn_druck_vorschau.Click += new EventHandler(pr_v_btn_druck_vorschau_click);
			btn_drucken.Click += new EventHandler(pr_v_btn_drucken_click);
			btn_drucken_auswahl.Click += new EventHandler(pr_v_btn_drucken_auswahl_click);
			btn_eine_seite.Click += new EventHandler(pr_v_btn_eine_seite_click);
			btn_zwei_seiten.Click += new EventHandler(pr_v_btn_zwei_seiten_click);
			btn_vier_seiten.Click += new EventHandler(pr_v_btn_vier_seiten_click);
			btn_vorherige.Click += new EventHandler(pr_v_btn_vorherige_click);
			btn_naechste.Click += new EventHandler(pr_v_btn_naechste_click);

			this.Text = "E-Rechnung";
			this.DoubleBuffered = true;
			DialogResult = DialogResult.None;
			Icon = ns_er_viewer.Properties.Resources.auge_12;
		}

		private void pr_v_load(object sender, EventArgs e)
		{
			cls_startwerte.p_v_default();

			// cnt counts the steps reached, so the number passed to cls_try.p_f_err tells which
			// try block failed.
			int cnt = 0;

			cls_menue_ml_frm_rechnung_02.p_v_ml_erstellen(this);
			try
			{
				cnt++;
				this.Controls.Add(cls_menue_ml_frm_rechnung_02.p_menueleiste);
			}
			catch (Exception err)
			{
				p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", cnt));
			}
			// The menu strip is set as MainMenuStrip even when adding it to Controls failed. The
			// print preview button later looks up its menu items through MainMenuStrip.
			MainMenuStrip = cls_menue_ml_frm_rechnung_02.p_menueleiste;

			try
			{
				cnt++;
				// These texts match the scroll bar range of -500 to -1 set in the constructor: 500
				// percent largest, 1 percent smallest.
				tb_zoom_max.Text = "500";
				tb_zoom_min.Text = "1";
			}
			catch (Exception err)
			{
				p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", cnt));
			}

			// The limits are applied on LostFocus, not on every keystroke, so a half-typed number
			// such as "3" on the way to "300" does not move the range.
			tb_zoom_min.LostFocus += new EventHandler(pr_v_tb_zoom_mi_text_changed);
			tb_zoom_max.LostFocus += new EventHandler(pr_v_tb_zoom_max_text_changed);

			// The preview starts with one page per view. p_v_drucken_02 then builds the preview in
			// display mode.
			p_en_drucken_modus = pc_enum.drucken_modus.preview_eine_seite;
			p_v_drucken_02(pc_enum.ausfuehrung_modus.anzeige);

			// Reset so that the first close of this window closes the child windows.
			pr_sub_fenster_schliessen_wurde_bereits_ausgefuehrt = false;

			pr_v_tooltips_erstellen();

			// The preview starts on page 0, so there is no previous page.
			btn_vorherige.Enabled = false;
			btn_vorherige.BackColor = Color.Transparent;
			btn_naechste.BackColor = Color.Silver;

			if (p_eigenschaften.p_modul_ist_aktiv_archivieren == false)
			{
				pr_v_button_enable_false(btn_archivieren);
			}

			if (p_eigenschaften.p_modul_ist_aktiv_drucken == false)
			{
				pr_v_button_enable_false(btn_pdf_speichern);
				pr_v_button_enable_false(btn_druck_vorschau);
				pr_v_button_enable_false(btn_drucken);
				pr_v_button_enable_false(btn_drucken_auswahl);
			}

			// The window title gets the invoice's XML file appended, e.g. "E-Rechnung - " followed
			// by the file name.
			if (p_rechnung_02 != null)
			{
				this.Text = this.Text + " - " + p_rechnung_02.p_xml_datei;
			}

			// On the first load this records the designer size as the default.
			if (pr_size_default == default(Size))
			{
				pr_size_default = Size;
			}

			// When no size has been remembered yet, the current size becomes the remembered one.
			if (p_eigenschaften.p_frm_rechnung_aktuelle_groesse == default(Size))
			{
				p_eigenschaften.p_frm_rechnung_aktuelle_groesse = Size;
			}

			// The remembered size is applied only when it is neither the current nor the default
			// size. With a default of 800x600 and a remembered 1000x700, the window becomes
			// 1000x700. A remembered 800x600 changes nothing.
			if (p_eigenschaften.p_frm_rechnung_aktuelle_groesse != Size
					&& p_eigenschaften.p_frm_rechnung_aktuelle_groesse != pr_size_default)
			{
				Size = p_eigenschaften.p_frm_rechnung_aktuelle_groesse;
			}
		}

		private void pr_v_shown(object sender, EventArgs e)
		{
			// The scroll bar fills its layout cell less 4 pixels each way. Shown runs after
			// layout, so the cell has its final size here. The Resize handler repeats this step.
			v_scroll_bar.Size = new Size(tlp_v_scroll.Width - 4, tlp_v_scroll.Height - 4);
		}

		private void pr_v_form_closing(object sender, FormClosingEventArgs e)
		{
			// This also covers closing by the title bar or by code, where the close button handler
			// did not run. The guard makes the second call from the close button a no-op.
			pr_v_frm_close();
		}

		private void pr_v_form_closed(object sender, FormClosedEventArgs e)
		{
			cls_startwerte.p_v_default();

			// Skipped while the main window is itself closing or when no invoice is loaded.
			// Otherwise the main window removes this invoice's XML file from its list.
			if (p_eigenschaften.p_frm_bedienung_wird_geschlossen == false
					&& p_rechnung_02 != null)
			{
				try
				{
					// Invoke runs the removal on the thread that owns the main window's handle.
					p_eigenschaften.p_frm_bedienung.Invoke(new MethodInvoker(() =>
					{
						p_eigenschaften.p_frm_bedienung.p_v_aus_der_liste_entfernen(p_rechnung_02.p_xml_datei);
					}));
				}
				catch (Exception err)
				{
					p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", 1));
				}
			}
		}

		/// <summary>
		/// Every resize that does not minimize the window writes the size into the shared properties and the ini parameter table,
		/// which is how the window size is remembered for the next form.
		/// </summary>
		private void pr_v_frm_resize(object sender, EventArgs e)
		{
			cls_startwerte.p_v_default();

			int cnt = 0;

			try
			{
				cnt++;
				if (WindowState != FormWindowState.Minimized)
				{
					p_eigenschaften.p_frm_rechnung_aktuelle_groesse = Size;
					p_eigenschaften.p_ini_frm_rechnung_breite = Size.Width;
					p_eigenschaften.p_ini_frm_rechnung_hoehe = Size.Height;
					p_eigenschaften.p_dic_ini_parameter["FormRechnungBreite"] = Size.Width;
					p_eigenschaften.p_dic_ini_parameter["FormRechnungHoehe"] = Size.Height;
				}
			}
			catch (Exception err)
			{
				p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", cnt));
			}

			// Minimizing clears the selection in the main window's invoice list. Any other state
			// resizes the zoom scroll bar to its cell.
			if (WindowState == FormWindowState.Minimized)
			{
				try
				{
					p_eigenschaften.p_frm_bedienung.Invoke(new MethodInvoker(() =>
					{
						p_eigenschaften.p_frm_bedienung.p_v_lbo_rechnungen_selection_clear();
					}));
				}
				catch (Exception err)
				{
					p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", 1));
				}
			}
			else
			{
				v_scroll_bar.Size = new Size(tlp_v_scroll.Width - 4, tlp_v_scroll.Height - 4);
			}
		}

		/// <summary>
		/// Ctrl+plus and Ctrl+minus change the zoom by 0.1, and Ctrl+0 sets it to 1. Each then
		/// moves the scroll bar to the negated percentage.
		/// </summary>
		private void pr_v_frm_key_up(object sender, KeyEventArgs e)
		{
			double zoom = 0d;
			int scroll_wert = 0;
			int cnt = 0;

			if (e.Control == true)
			{
				if (e.KeyCode == Keys.Add || e.KeyCode == Keys.Oemplus)
				{
					zoom = 0d;
					zoom = pr_print_preview_control.Zoom + 0.1;
					try
					{
						cnt++;
						pr_print_preview_control.Zoom = zoom;

						scroll_wert = 0;
						// Example: a zoom of 1.0 plus 0.1 gives 1.1, so the scroll value is -110.
						scroll_wert = Convert.ToInt32(zoom * 100d * -1d);
						// The bar moves only when the value is above Minimum and not 0. A zoom of
						// 5.1 gives -510, below the -500 minimum, so the preview zooms but the bar
						// stays put. A value equal to Minimum is skipped as well.
						if (scroll_wert > v_scroll_bar.Minimum && scroll_wert != 0)
						{
							v_scroll_bar.Value = scroll_wert;
						}
					}
					catch (Exception err)
					{
						p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", cnt));
					}
				}
				else if (e.KeyCode == Keys.Subtract || e.KeyCode == Keys.OemMinus)
				{
					zoom = 0d;
					zoom = pr_print_preview_control.Zoom - 0.1;
					// Zoom is only reduced while the result stays above zero. At 0.1, Ctrl+minus
					// gives 0 and nothing changes.
					if (zoom > 0d)
					{
						try
						{
							cnt++;
							pr_print_preview_control.Zoom = zoom;

							scroll_wert = 0;
							scroll_wert = Convert.ToInt32(zoom * 100d * -1d);
							if (scroll_wert > v_scroll_bar.Minimum && scroll_wert != 0)
							{
								v_scroll_bar.Value = scroll_wert;
							}
						}
						catch (Exception err)
						{
							p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", cnt));
						}
					}
				}
				else if (e.KeyCode == Keys.NumPad0 || e.KeyCode == Keys.D0)
				{
					zoom = 0d;
					// Ctrl+0 always means a zoom of 1, which is -100 on the scroll bar.
					zoom = 1d;
					if (zoom > 0d)
					{
						try
						{
							cnt++;
							pr_print_preview_control.Zoom = zoom;

							scroll_wert = 0;
							scroll_wert = Convert.ToInt32(zoom * 100d * -1d);
							if (scroll_wert > v_scroll_bar.Minimum && scroll_wert != 0)
							{
								v_scroll_bar.Value = scroll_wert;
							}
						}
						catch (Exception err)
						{
							p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", cnt));
						}
					}
				}
			}
		}

		private void pr_v_btn_schliessen_click(object sender, EventArgs e)
		{
			// pr_v_frm_close runs before Close, so the child windows are already closed when
			// FormClosing calls it again and it returns at once.
			pr_v_frm_close();
			Close();
		}

		private void pr_v_btn_archivieren_click(object sender, EventArgs e)
		{
			p_v_archivieren();
		}

		private void pr_v_btn_pdf_speichern_click(object sender, EventArgs e)
		{
			p_v_pdf_erstellen();
		}

		/// <summary>
		/// Finds the menu item mnu_druck_vorschau under mnu_rechnung in the menu bar built at load
		/// and passes it to p_v_druck_vorschau. If either item is missing, the click does nothing.
		/// </summary>
		private void pr_v_btn_druck_vorschau_click(object sender, EventArgs e)
		{
			ToolStripMenuItem l_mnu_rechnung = null;
			ToolStripMenuItem l_mnu_druck_vorschau = null;

			l_mnu_rechnung = null;
			if (MainMenuStrip.Items.ContainsKey("mnu_rechnung"))
			{
				l_mnu_rechnung = MainMenuStrip.Items["mnu_rechnung"] as ToolStripMenuItem;
			}

			if (l_mnu_rechnung == null)
			{
				return;
			}

			l_mnu_druck_vorschau = null;
			if (l_mnu_rechnung.DropDownItems.ContainsKey("mnu_druck_vorschau"))
			{
				l_mnu_druck_vorschau = l_mnu_rechnung.DropDownItems["mnu_druck_vorschau"] as ToolStripMenuItem;
			}

			if (l_mnu_druck_vorschau == null)
			{
				return;
			}

			p_v_druck_vorschau(l_mnu_druck_vorschau);

			l_mnu_rechnung = null;
			l_mnu_druck_vorschau = null;
		}

		private void pr_v_btn_drucken_click(object sender, EventArgs e)
		{
			p_v_drucken_windows_standard_drucker();
		}

		private void pr_v_btn_drucken_auswahl_click(object sender, EventArgs e)
		{
			p_v_drucken_auswahl();
		}

		private void pr_v_btn_eine_seite_click(object sender, EventArgs e)
		{
			pr_v_scroll_balken_einstellen(1, 1);
		}

		private void pr_v_btn_zwei_seiten_click(object sender, EventArgs e)
		{
			pr_v_scroll_balken_einstellen(2, 1);
		}

		private void pr_v_btn_vier_seiten_click(object sender, EventArgs e)
		{
			pr_v_scroll_balken_einstellen(2, 2);
		}

		/// <summary>
		/// Converts the sheet size and margins from the ini values in millimetres to hundredths of
		/// an inch. It sets them on both the document's and the printer's default page settings,
		/// and stores the printable area in the shared properties. pr_print_document must already
		/// exist.
		/// </summary>
		private void pr_v_printer_settings_setzen()
		{
			int blatt_breite = 0;
			int blatt_hoehe = 0;
			int rand_links = 0;
			int rand_rechts = 0;
			int rand_oben = 0;
			int rand_unten = 0;

			rand_links = 0;
			rand_links = cls_berechnungen.p_f_mm_in_100stel_inch(p_eigenschaften.p_ini_seitenrand_links_mm);
			rand_rechts = 0;
			rand_rechts = cls_berechnungen.p_f_mm_in_100stel_inch(p_eigenschaften.p_ini_seitenrand_rechts_mm);
			rand_oben = 0;
			rand_oben = cls_berechnungen.p_f_mm_in_100stel_inch(p_eigenschaften.p_ini_seitenrand_oben_mm);
			rand_unten = 0;
			rand_unten = cls_berechnungen.p_f_mm_in_100stel_inch(p_eigenschaften.p_ini_seitenrand_unten_mm);

			blatt_breite = 0;
			blatt_breite = cls_berechnungen.p_f_mm_in_100stel_inch(p_eigenschaften.p_ini_blatt_breite_mm);
			blatt_hoehe = 0;
			blatt_hoehe = cls_berechnungen.p_f_mm_in_100stel_inch(p_eigenschaften.p_ini_blatt_hoehe_mm);

			p_eigenschaften.p_seitenbreite_inch = 0d;
			// The printable width is the sheet less the left and right margins, in hundredths of
			// an inch despite the name. Example: a sheet of 826 with margins of 79 and 79 leaves
			// 668.
			p_eigenschaften.p_seitenbreite_inch = blatt_breite - rand_links - rand_rechts;
			p_eigenschaften.p_seitenhoehe_inch = 0d;
			p_eigenschaften.p_seitenhoehe_inch = blatt_hoehe - rand_oben - rand_unten;

			pr_paper_size = null;
			pr_paper_size = new PaperSize();
			// The paper kind is A4, but width and height come from the ini sheet size.
			pr_paper_size.RawKind = (int)PaperKind.A4;
			pr_paper_size.Width = cls_konvertierung.p_f_convert_to_int(blatt_breite);
			pr_paper_size.Height = cls_konvertierung.p_f_convert_to_int(blatt_hoehe);

			pr_print_document.DefaultPageSettings.PaperSize = pr_paper_size;
			pr_print_document.PrinterSettings.DefaultPageSettings.PaperSize = pr_paper_size;

			// OriginAtMargins puts the drawing origin at the top-left margin. Positions then count
			// from the top margin, which is what pr_f_position_ist_zu_weit_unten_02 compares with
			// p_seitenhoehe_inch.
			pr_print_document.OriginAtMargins = true;

			pr_print_document.DefaultPageSettings.Margins = new Margins(cls_konvertierung.p_f_convert_to_int(rand_links),
																		cls_konvertierung.p_f_convert_to_int(rand_rechts),
																		cls_konvertierung.p_f_convert_to_int(rand_oben),
																		cls_konvertierung.p_f_convert_to_int(rand_unten));
			pr_print_document.PrinterSettings.DefaultPageSettings.Margins = new Margins(cls_konvertierung.p_f_convert_to_int(rand_links),
																						cls_konvertierung.p_f_convert_to_int(rand_rechts),
																						cls_konvertierung.p_f_convert_to_int(rand_oben),
																						cls_konvertierung.p_f_convert_to_int(rand_unten));
		}

		/// <summary>
		/// Windows message number for a vertical scroll-bar event.
		/// </summary>
		private const int WM_VSCROLL = 0x115;

		/// <summary>
		/// Name of the font used for the printout, taken from pc_txt.
		/// </summary>
		private string pr_schriftart { get; set; } = pc_txt.schriftart_name_ausdruck;

		/// <summary>
		/// An enabled button is shown on a silver background, a disabled one on a transparent
		/// background, as the load sets the page buttons.
		/// </summary>
		private void pr_v_button_enable_true(Button l_button)
		{
			l_button.Enabled = true;
			l_button.BackColor = Color.Silver;
		}

		private void pr_v_button_enable_false(Button l_button)
		{
			l_button.Enabled = false;
			l_button.BackColor = Color.Transparent;
		}

		/// <summary>
		/// Closes the windows that belong to this invoice window (print preview dialog and the
		/// window of the contained files). Runs once; FormClosing calls it again after the close
		/// button did.
		/// </summary>
		private void pr_v_frm_close()
		{
			// After the guard, the print preview dialog is closed first. Then the window of the
			// contained files is closed, but only when it exists and is visible.
			cls_startwerte.p_v_default();

			if (pr_sub_fenster_schliessen_wurde_bereits_ausgefuehrt) { return; }
			pr_sub_fenster_schliessen_wurde_bereits_ausgefuehrt = true;

			if (p_print_preview_dialog_wird_angezeigt)
			{
				pr_v_print_preview_dialog_schliessen();
			}

			if (p_rechnung_02 != null && p_rechnung_02.p_frm_enthaltene_dateien != null
					&& p_rechnung_02.p_frm_enthaltene_dateien.Visible)
			{
				try
				{
					// That window runs on its own thread, so it is closed through Invoke.
					p_rechnung_02.p_frm_enthaltene_dateien.Invoke(new MethodInvoker(() =>
					{
						p_rechnung_02.p_frm_enthaltene_dateien.p_v_frm_close();
					}));
				}
				catch (Exception err)
				{
					p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", 1));
				}
			}
		}

		/// <summary>
		/// Entry point for other classes. It closes the child windows, then the form. The
		/// FormClosing call to pr_v_frm_close that follows finds the guard set.
		/// </summary>
		internal void p_v_schliessen()
		{
			pr_v_frm_close();
			Close();
		}

		internal void p_v_frm_bring_to_front()
		{
			cls_startwerte.p_v_default();

			try
			{
				// A maximized window is also set back to Normal, not only a minimized one, before
				// it is brought to the front and focused.
				if (WindowState != FormWindowState.Normal) { WindowState = FormWindowState.Normal; }
			}
			catch (Exception err)
			{
				p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", 1));
			}

			BringToFront();
			Focus();
		}

		/// <summary>
		/// Shows l_spalten x l_zeilen pages in the preview. The preview fits the pages into the
		/// window, and the next paint moves the zoom scroll bar to the new zoom.
		/// </summary>
		private void pr_v_scroll_balken_einstellen(int l_spalten, int l_zeilen)
		{
			if (pr_print_preview_control == null) { return; }

			pr_print_preview_control.Columns = l_spalten;
			pr_print_preview_control.Rows = l_zeilen;
			// With AutoZoom, the control works out the zoom that fits the given columns and rows
			// into its area. The scroll bar is not moved here.
			pr_print_preview_control.AutoZoom = true;

			pr_start_zoom_einstellen = true;
			pr_print_preview_control.Invalidate();
		}

		/// <summary>
		/// Page buttons: pr_anz_seiten is the index of the last page, so the preview shows pages 0
		/// to pr_anz_seiten.
		/// </summary>
		private void pr_v_btn_naechste_click(object sender, EventArgs e)
		{
			if (pr_print_preview_control == null) { return; }

			// Example: three pages give pr_anz_seiten 2, so StartPage stops at 2 and the label
			// reads "Seite 3 von 3".
			if (pr_print_preview_control.StartPage < pr_anz_seiten)
			{
				pr_print_preview_control.StartPage = pr_print_preview_control.StartPage + 1;
			}
			pr_v_seiten_buttons_einstellen();
		}

		private void pr_v_btn_vorherige_click(object sender, EventArgs e)
		{
			if (pr_print_preview_control == null) { return; }

			if (pr_print_preview_control.StartPage > 0)
			{
				pr_print_preview_control.StartPage = pr_print_preview_control.StartPage - 1;
			}
			pr_v_seiten_buttons_einstellen();
		}

		private void pr_v_seiten_buttons_einstellen()
		{
			// Relies on pr_print_preview_control being set; both callers check it for null first.
			if (pr_print_preview_control.StartPage > 0) { pr_v_button_enable_true(btn_vorherige); }
			else { pr_v_button_enable_false(btn_vorherige); }

			if (pr_print_preview_control.StartPage < pr_anz_seiten) { pr_v_button_enable_true(btn_naechste); }
			else { pr_v_button_enable_false(btn_naechste); }

			// StartPage and pr_anz_seiten count from 0, so 1 is added to each for the label.
			lbl_seite_von_seiten.Text = cls_texte.p_f_format_2_parameter("Seite {0} von {1}", pr_print_preview_control.StartPage + 1, pr_anz_seiten + 1);
		}

		/// <summary>
		/// Sets the preview back to 100 percent, which is -100 on the zoom scroll bar.
		/// </summary>
		private void pr_v_btn_zoom_click(object sender, EventArgs e)
		{
			if (pr_print_preview_control == null) { return; }

			pr_print_preview_control.Zoom = 1d;
			// The minimum and maximum text boxes can move the range so that -100 lies outside it.
			// If the minimum zoom is 150, Maximum is -150, so the zoom becomes 1 but the bar is
			// left where it is.
			if (-100 >= v_scroll_bar.Minimum && -100 <= v_scroll_bar.Maximum)
			{
				v_scroll_bar.Value = -100;
			}
		}

		/// <summary>
		/// The scroll bar holds the negated zoom in percent, so -150 gives a zoom of 1.5.
		/// </summary>
		private void pr_v_h_scroll_zoom_scroll(object sender, ScrollEventArgs e)
		{
			if (pr_print_preview_control == null) { return; }

			try
			{
				// e.NewValue is the position after the scroll, so the zoom follows the thumb while
				// it is dragged.
				pr_print_preview_control.Zoom = e.NewValue * -1d / 100d;
			}
			catch (Exception err)
			{
				p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", 1));
			}
		}

		/// <summary>
		/// The smallest zoom in percent sets the upper end of the negated scroll bar range. A text
		/// that is no whole number from 1 up to the largest zoom is put back.
		/// </summary>
		private void pr_v_tb_zoom_mi_text_changed(object sender, EventArgs e)
		{
			int l_zoom_min = 0;

			// Example: "20" with Minimum -500 passes, since -20 > -500. A Value of -10 is pulled
			// down to -20, and Maximum becomes -20. "600" fails, since -600 is not above -500, and
			// the text goes back to the current limit.
			if (int.TryParse(tb_zoom_min.Text, out l_zoom_min) && l_zoom_min >= 1 && -l_zoom_min > v_scroll_bar.Minimum)
			{
				if (v_scroll_bar.Value > -l_zoom_min) { v_scroll_bar.Value = -l_zoom_min; }
				v_scroll_bar.Maximum = -l_zoom_min;
			}
			// Always rewrites the box, so it shows the limit in force, such as "1" from Maximum
			// -1.
			tb_zoom_min.Text = Convert.ToString(-v_scroll_bar.Maximum);
		}

		/// <summary>
		/// The largest zoom in percent sets the lower end of the negated scroll bar range. A text
		/// that is no whole number above the smallest zoom is put back.
		/// </summary>
		private void pr_v_tb_zoom_max_text_changed(object sender, EventArgs e)
		{
			int l_zoom_max = 0;

			// Example: "300" with Maximum -1 passes, since -300 < -1. A Value of -400 is raised to
			// -300, and Minimum becomes -300. Zero or a negative number fails because its negation
			// is not below Maximum.
			if (int.TryParse(tb_zoom_max.Text, out l_zoom_max) && -l_zoom_max < v_scroll_bar.Maximum)
			{
				if (v_scroll_bar.Value < -l_zoom_max) { v_scroll_bar.Value = -l_zoom_max; }
				v_scroll_bar.Minimum = -l_zoom_max;
			}
			tb_zoom_max.Text = Convert.ToString(-v_scroll_bar.Minimum);
		}

		/// <summary>
		/// True when a row ending at l_position (hundredths of an inch from the top margin) would
		/// run into the bottom margin, where the page number is printed.
		/// </summary>
		private bool pr_f_position_ist_zu_weit_unten_02(double l_position)
		{
			// Example: with a printable height of 1000, a row starting at 980 that is 30 high ends
			// at 1010 and is reported as too low.
			return l_position > p_eigenschaften.p_seitenhoehe_inch;
		}

		#region "alt"
		/// <summary>
		/// Measures one cell's text at its column width and checks whether the row still fits on
		/// the page. If not, it counts a page break and returns true without drawing. Otherwise it
		/// draws the cell and returns false. l_zeilenhoehe_tmp is passed by ref so the caller
		/// receives the row height.
		/// </summary>
		private bool alt_pr_v_steuerdetails(Graphics l_graphics, string l_text,
									int l_zhl_zeilen, int l_zhl_zellen,
									ref float l_zeilenhoehe_tmp)
		{
			cls_startwerte.p_v_default();

			RectangleF l_layoutRectangle = new RectangleF();
			SizeF l_text_size_f = new SizeF();
			PointF l_text_position = new PointF();
			double spaltenbreite = 0;
			int i = 0;

			bool bol_return = false;

			int cnt = 0;

			spaltenbreite = 0d;
			// The column width is the next column's left edge less this one's.
			// pr_dic_spalten_links therefore needs an entry for l_zhl_zellen + 1. Example: edges
			// 300 and 450 give a width of 150.
			spaltenbreite = pr_dic_spalten_links[l_zhl_zellen + 1] - pr_dic_spalten_links[l_zhl_zellen];

			l_text_size_f = new SizeF();
			try
			{
				cnt++;
				// muss hier bei Groesse ver .NET 4.8 int übergeben werden
				// sonst wird an dieser Stelle in .NET Core . NET 5 . 6
				// immer 2147483647 an width übergeben
				l_text_size_f = l_graphics.MeasureString(l_text, pr_font_daten, (int)spaltenbreite);
			}
			catch (Exception err)
			{
				p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", cnt));
			}

			// After these two checks, l_zeilenhoehe_tmp equals the measured height whether it was
			// larger or smaller before.
			if (l_text_size_f.Height > l_zeilenhoehe_tmp)
			{
				l_zeilenhoehe_tmp = l_text_size_f.Height;
			}
			else if (l_text_size_f.Height < l_zeilenhoehe_tmp)
			{
				l_zeilenhoehe_tmp = l_text_size_f.Height;
			}

			bol_return = false;

			bol_return = pr_f_position_ist_zu_weit_unten_02(pr_von_oben_inch + l_zeilenhoehe_tmp);

			// The row index is stored in pr_zhl_zeilen and pr_seitenwechsel is set, so drawing can
			// go on with this row on the next page. pr_anz_seiten grows by one.
			if (bol_return == true)
			{
				pr_anz_seiten++;

				pr_zhl_zeilen = l_zhl_zeilen;

				pr_seitenwechsel = true;

				return bol_return;
			}

			// Cell 0 is drawn left-aligned in a rectangle the size of its measured text. Every
			// other cell is right-aligned within the full column width using
			// pr_string_rechtsbuendig.
			if (l_zhl_zellen == 0)
			{
				l_text_position = new PointF();
				l_text_position = new PointF((float)(pr_dic_spalten_links[l_zhl_zellen]), (float)(pr_von_oben_inch));

				l_layoutRectangle = new RectangleF();
				l_layoutRectangle = new RectangleF(l_text_position, l_text_size_f);
				try
				{
					cnt++;
					l_graphics.DrawString(l_text, pr_font, Brushes.Black, l_layoutRectangle);

					if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.pdf_erstellen)
					{
						l_text_size_f = new SizeF();
						try
						{
							cnt++;
							l_text_size_f = l_graphics.MeasureString(l_text, pr_font_daten_bck, (int)spaltenbreite);
						}
						catch (Exception err)
						{
							p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", cnt));
						}

						i = 0;
						// The line count is the measured height divided by the font height,
						// truncated. Example: 45.2 / 15.1 gives 2. That count sets the row height
						// for the PDF and the drawing of the text there.
						i = (int)(l_text_size_f.Height / pr_font_daten_bck.Height);

						l_zeilenhoehe_tmp = pr_f_pdf_zeilenhoehe_tmp_berechnen(i);

						alt_pr_v_pdf_drawstring_rect_linksbuendig(l_text, l_layoutRectangle, i);
					}
				}
				catch (Exception err)
				{
					p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", cnt));
				}
			}
			else
			{
				l_text_position = new PointF();
				l_text_position = new PointF((float)(pr_dic_spalten_links[l_zhl_zellen]), (float)(pr_von_oben_inch));

				l_layoutRectangle = new RectangleF();
				l_layoutRectangle = new RectangleF(l_text_position, new SizeF((float)spaltenbreite, l_text_size_f.Height));
				try
				{
					cnt++;
					l_graphics.DrawString(l_text, pr_font, Brushes.Black, l_layoutRectangle, pr_string_rechtsbuendig);

					if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.pdf_erstellen)
					{
						l_text_size_f = new SizeF();
						try
						{
							cnt++;
							// Same PDF handling as for cell 0, only drawn right-aligned.
							l_text_size_f = l_graphics.MeasureString(l_text, pr_font_daten_bck, (int)spaltenbreite);
						}
						catch (Exception err)
						{
							p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", cnt));
						}

						i = 0;
						i = (int)(l_text_size_f.Height / pr_font_daten_bck.Height);

						l_zeilenhoehe_tmp = pr_f_pdf_zeilenhoehe_tmp_berechnen(i);

						alt_pr_v_pdf_drawstring_rect_rechtsbuendig(l_text, l_layoutRectangle, i);
					}
				}
				catch (Exception err)
				{
					p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", cnt));
				}
			}

			return bol_return;
		}

		/// <summary>
		/// Draws the text from the column's left edge at the current row position, unwrapped, on
		/// the Graphics only.
		/// </summary>
		private void alt_pr_v_text_einfach_linksbuendig(Graphics l_graphics, string l_text,
											int l_zhl_zellen)
		{
			cls_startwerte.p_v_default();

			PointF l_text_position = new PointF();
			int cnt = 0;

			l_text_position = new PointF();
			l_text_position = new PointF((float)(pr_dic_spalten_links[l_zhl_zellen]), (float)(pr_von_oben_inch));
			try
			{
				cnt++;
				l_graphics.DrawString(l_text, pr_font, Brushes.Black, l_text_position);
			}
			catch (Exception err)
			{
				p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", cnt));
			}
		}

		/// <summary>
		/// The rectangle has the size passed in, so the text wraps or is cut to that size.
		/// </summary>
		private void alt_pr_v_text_einfach_linksbuendig_einpassen(Graphics l_graphics, string l_text,
											int l_zhl_zellen, SizeF l_text_size_f)
		{
			cls_startwerte.p_v_default();

			PointF l_text_position = new PointF();
			RectangleF l_layoutRectangle = new RectangleF();
			int cnt = 0;

			l_text_position = new PointF();
			l_text_position = new PointF((float)(pr_dic_spalten_links[l_zhl_zellen]), (float)(pr_von_oben_inch));

			l_layoutRectangle = new RectangleF();
			l_layoutRectangle = new RectangleF(l_text_position, l_text_size_f);
			try
			{
				cnt++;
				l_graphics.DrawString(l_text, pr_font, Brushes.Black, l_layoutRectangle);
			}
			catch (Exception err)
			{
				p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", cnt));
			}
		}

		/// <summary>
		/// Anchored at the next column's left edge with right-aligned format, so the text ends at
		/// the column's right edge. The PDF call here does not depend on p_en_ausfuehrung_modus.
		/// </summary>
		private void alt_pr_v_text_einfach_rechtsbuendig(Graphics l_graphics, string l_text,
									int l_zhl_zellen)
		{
			cls_startwerte.p_v_default();

			PointF l_text_position = new PointF();
			int cnt = 0;

			l_text_position = new PointF();
			l_text_position = new PointF((float)(pr_dic_spalten_links[l_zhl_zellen + 1]), (float)(pr_von_oben_inch));
			try
			{
				cnt++;
				l_graphics.DrawString(l_text, pr_font, Brushes.Black, l_text_position, pr_string_rechtsbuendig);
				alt_pr_v_pdf_drawstring_point_rechtsbuendig(l_text, pr_dic_spalten_links[l_zhl_zellen + 1]);
			}
			catch (Exception err)
			{
				p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", cnt));
			}
		}

		private void alt_pr_v_text_einfach_rechtsbuendig_einpassen(Graphics l_graphics, string l_text,
												int l_zhl_zellen, SizeF l_text_size_f)
		{
			cls_startwerte.p_v_default();

			PointF l_text_position = new PointF();
			RectangleF l_layoutRectangle = new RectangleF();
			double spaltenbreite = 0;
			int cnt = 0;
			int i = 0;

			spaltenbreite = 0d;
			// spaltenbreite first holds the column's left edge as the x position, then is reused
			// for the column width.
			spaltenbreite = pr_dic_spalten_links[l_zhl_zellen];

			l_text_position = new PointF();
			l_text_position = new PointF((float)(spaltenbreite), (float)(pr_von_oben_inch));

			spaltenbreite = 0d;
			spaltenbreite = pr_dic_spalten_links[l_zhl_zellen + 1] - pr_dic_spalten_links[l_zhl_zellen];

			// The size passed in keeps only its height. Its width becomes the column width, so the
			// right alignment works across the whole column.
			l_text_size_f = new SizeF((float)spaltenbreite, l_text_size_f.Height);

			l_layoutRectangle = new RectangleF();
			l_layoutRectangle = new RectangleF(l_text_position, l_text_size_f);

			try
			{
				cnt++;
				l_graphics.DrawString(l_text, pr_font, Brushes.Black, l_layoutRectangle, pr_string_rechtsbuendig);
				if (p_en_ausfuehrung_modus == pc_enum.ausfuehrung_modus.pdf_erstellen)
				{
					l_text_size_f = new SizeF();
					try
					{
						cnt++;
						l_text_size_f = l_graphics.MeasureString(l_text, pr_font_daten_bck, (int)spaltenbreite);
					}
					catch (Exception err)
					{
						p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", cnt));
					}

					i = 0;
					// As in alt_pr_v_steuerdetails, the truncated ratio of measured height to font
					// height gives the line count for the PDF drawing.
					i = (int)(l_text_size_f.Height / pr_font_daten_bck.Height);

					alt_pr_v_pdf_drawstring_rect_rechtsbuendig(l_text, l_layoutRectangle, i);
				}
			}
			catch (Exception err)
			{
				p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, string.Format("{0}", cnt));
			}
		}
		#endregion
	}
}
