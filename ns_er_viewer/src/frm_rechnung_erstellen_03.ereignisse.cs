/*
 * Wires the invoice entry form's events and handles its loading, tree selection, grid sizing and
 * grid row buttons. The constructor subscribes the form, button and tree events and keeps the
 * invoice passed in. On Load the menu, tooltips, control lists, tab and tree settings are
 * prepared, and then the parameterless pr_v_load() picks the invoice model: a new xrechnung
 * invoice when none was passed, otherwise the given one, with its controls prefilled. AfterCheck
 * is attached only once the nodes exist and before the default sections are checked, and
 * AfterSelect only after the start node is selected. Most methods run inside single-pass loops
 * that leave early by break and share the global stop flag cls_statics.p_eigenschaften.p_stop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ns_bits_controls;

namespace ns_er_viewer {
   //------------------------------------------------------------------------------------------------------------------
   //------------------------------------------------------------------------------------------------------------------
   /// <summary>
   /// Rechnungsdaten für CII-XML (Factur-X, ZUGFeRD) erfassen.
   /// </summary>
   public partial class frm_rechnung_erstellen_03 : Form {
      //------------------------------------------------------------------------------------------------------------------
      //------------------------------------------------------------------------------------------------------------------
      public frm_rechnung_erstellen_03(cls_rechnung_02 l_rechnung_02) {
         // Subscribes every event before the form is shown and then stores the invoice passed in;
         // a null argument is allowed and makes pr_v_load() create a new invoice.
         cls_startwerte.p_v_default();

         DoubleBuffered = true;

         // The designer builds the controls here, so every button, the tree and the tab control
         // exist before their events are subscribed below.
         InitializeComponent();

         // Load runs pr_v_load(object, EventArgs) once the controls are created; Shown then brings
         // the window to the front and focuses the tree.
         this.Load += pr_v_load;
         this.Shown += pr_v_shown;
         this.FormClosing += pr_v_form_closing;
         this.FormClosed += pr_v_form_closed;
         // ResizeBegin stores the splitter distance and Resize puts it back, so the tree column
         // keeps its width while the window is resized.
         this.ResizeBegin += pr_v_form_resize_beginn;
         this.Resize += pr_v_form_resize;
         btn_schliessen.Click += pr_v_btn_schliessen_click;
         // Each of these buttons gets cls_menue_code.p_v_stop_zuruecksetzen before its own
         // handler; a multicast Click event calls its handlers in subscription order, so that call
         // runs first on every click.
         foreach (Button l_btn in new[] { btn_hinzufuegen, btn_entfernen, btn_rauf, btn_runter, btn_bearbeiten, btn_clean, btn_trash })
         {
            l_btn.Click += cls_menue_code.p_v_stop_zuruecksetzen;
         }
         btn_hinzufuegen.Click += pr_v_btn_hinzufuegen_click;
         btn_entfernen.Click += pr_v_btn_entfernen_click;
         btn_rauf.Click += pr_v_btn_rauf_click;
         btn_runter.Click += pr_v_btn_runter_click;
         btn_bearbeiten.Click += pr_v_btn_bearbeiten_click;
         btn_clean.Click += pr_v_btn_clean_click;
         btn_trash.Click += pr_v_btn_trash_click;
         trv.LostFocus += pr_v_trv_lost_focus;

         Text = "E-Rechnung";
         DoubleBuffered = true;
         // DialogResult starts as None, so a caller reading it after the form closes sees None
         // unless code sets another value.
         DialogResult = DialogResult.None;
         Icon = ns_er_viewer.Properties.Resources.auge_12;

         p_rechnung_02 = null;
         // The argument is kept unchanged, and pr_v_load() tests it for null to choose between a
         // new invoice and prefilled fields.
         p_rechnung_02 = l_rechnung_02;
      }

      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Invoice being edited; it is set by the constructor and, when it is null, created in
      /// pr_v_load().
      /// </summary>
      internal cls_rechnung_02 p_rechnung_02 { get; set; } = null;
      /// <summary>
      /// Filled by pr_v_load() from the xrechnung or zugferd part of p_rechnung_02, chosen by
      /// p_en_rechnungsstruktur; with any other structure value it stays null, as does
      /// p_zugferd_descriptor.
      /// </summary>
      internal cls_BG_00_INVOICE p_BG_00_INVOICE { get; set; } = null;
      internal s2industries.ZUGFeRD.InvoiceDescriptor p_zugferd_descriptor { get; set; } = null;
      /// <summary>
      /// A new, empty InvoiceDescriptor created on every pass of pr_v_load(), independent of the
      /// loaded invoice.
      /// </summary>
      internal s2industries.ZUGFeRD.InvoiceDescriptor p_zgf_neu { get; set; } = null;

      /// <summary>
      /// These start null and are replaced with new empty lists in the Load handler.
      /// </summary>
      private List<TextBox> pr_liste_aller_textboxen { get; set; } = null;
      private List<uc_cob_liste> pr_liste_aller_uc_cob_liste { get; set; } = null;
      private List<DateTimePicker> pr_liste_aller_date_time_picker { get; set; } = null;
      private List<uc_dgv> pr_liste_aller_uc_dgv { get; set; } = null;

      /// <summary>
      /// Tag objects for the top-level tree nodes, one cls_tn_tp_tag per entry; the lists below
      /// hold the same kind of tag for the nodes under each section.
      /// </summary>
      private List<cls_tn_tp_tag> pr_liste_node_namen_root { get; set; } = null;

      private List<cls_tn_tp_tag> pr_liste_sub_node_namen_rechnung { get; set; } = null;
      private List<cls_tn_tp_tag> pr_liste_sub_node_namen_verkaeufer { get; set; } = null;
      private List<cls_tn_tp_tag> pr_liste_sub_node_namen_verkaeufer_ansprechpartner { get; set; } = null;
      private List<cls_tn_tp_tag> pr_liste_sub_node_namen_kaeufer { get; set; } = null;
      private List<cls_tn_tp_tag> pr_liste_sub_node_namen_kaeufer_ansprechpartner { get; set; } = null;
      private List<cls_tn_tp_tag> pr_liste_sub_node_namen_steuervertreter { get; set; } = null;
      private List<cls_tn_tp_tag> pr_liste_sub_node_namen_lieferinformationen { get; set; } = null;
      private List<cls_tn_tp_tag> pr_liste_sub_node_namen_zahlungsempfaenger { get; set; } = null;
      private List<cls_tn_tp_tag> pr_liste_sub_node_namen_gesamtbetraege { get; set; } = null;

      /// <summary>
      /// Node that currently carries the LightSkyBlue highlight; pr_v_tn_after_select returns its
      /// colours to the tree's before it marks the new node.
      /// </summary>
      private TreeNode pr_aktuelle_node { get; set; } = null;
      private TreeNode pr_letzter_node { get; set; } = null;
      /// <summary>
      /// Splitter distance saved at ResizeBegin; 0 means nothing is saved yet, and Resize then
      /// leaves the splitter alone.
      /// </summary>
      private int pr_splitter_position { get; set; } = 0;

      /// <summary>
      /// Height of a default single-line TextBox, measured in the Load handler;
      /// pr_v_tb_text_changed returns boxes without line breaks to this height.
      /// </summary>
      private int pr_textbox_standard_hoehe { get; set; } = 0;

      /// <summary>
      /// True when an invoice was passed in; pr_v_load() then calls pr_v_vorbefuellen() after the
      /// tree is built.
      /// </summary>
      private bool pr_felder_aus_vorlage_befuellen { get; set; } = false;

      private bool pr_clean_wird_ausgefuehrt { get; set; } = false;
      /// <summary>
      /// True only while pr_v_trash() runs from the trash button handler.
      /// </summary>
      private bool pr_trash_wird_ausgefuehrt { get; set; } = false;
      //------------------------------------------------------------------------------------------------------------------
      //------------------------------------------------------------------------------------------------------------------
      /// <summary>
      /// Befehle welche ausgeführt werden, nachdem die Steuerelemente geladen und bevor das Fenster selbst geladen wurde.
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void pr_v_load(object sender, EventArgs e) {
         // Builds the menu, tooltips, control lists and tab and tree settings, then hands over to
         // pr_v_load(); the whole body is skipped when the stop flag is already set.
         cls_startwerte.p_v_default();

         MenuStrip l_ml = null;
         ToolTip l_tt = null;
         Int32 l_i1 = 0;
         byte l_u1 = 0;
         byte l_u2 = 0;
         byte l_u3 = 0;
         // l_u1 starts at 1; the while loop only moves l_u2 from 1 to 2, and l_u2 is then reset to
         // 0.
         l_u1 = 1;
         l_u2 = 1;
         while (l_u2 == l_u1) {
            l_u2++;
         }
         l_u2 = 0;
         // A stop flag already set drops l_u1 to 0, which keeps the loop below from running at
         // all.
         if (cls_statics.p_eigenschaften.p_stop == true) {
            l_u1 = 0;
         }
         // Single pass: with l_u1 = 1 the body runs once with l_u3 = 1 and the loop ends when l_u3
         // becomes 2; with l_u1 = 0 it never runs.
         for (l_u3 = 1; l_u3 == l_u1; l_u3++) {
            l_ml = null;
            // The menu is built for this form and added inside try; l_i1 counts the guarded steps,
            // and its text (here "1") goes to cls_try.p_f_err, whose result becomes the stop flag.
            l_ml = cls_menue_ml_frm_rechnung_erstellen.p_f_ml_erstellen(this);
            try {
               l_i1++;
               this.Controls.Add(l_ml);
            } catch (Exception l_expt) {
               cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_expt,
                                                                    false,
                                                                    true,
                                                                    false,
                                                                    $"{l_i1}");
            }
            // This assignment follows the try block, so it runs even when adding the menu to
            // Controls threw.
            MainMenuStrip = l_ml;

            l_tt = null;
            // Each button gets its own ToolTip object, and each object keeps its own text.
            l_tt = new System.Windows.Forms.ToolTip();
            l_tt.SetToolTip(this.btn_hinzufuegen, "Zeile hinzufügen.");
            l_tt = null;
            l_tt = new System.Windows.Forms.ToolTip();
            l_tt.SetToolTip(this.btn_entfernen, "Selektierte Zeile(n) löschen.");
            l_tt = null;
            l_tt = new System.Windows.Forms.ToolTip();
            l_tt.SetToolTip(this.btn_bearbeiten, "Selektierte Zeile bearbeiten.");
            l_tt = null;
            l_tt = new System.Windows.Forms.ToolTip();
            l_tt.SetToolTip(this.btn_clean, "Löscht die Eingaben der aktuellen Anzeige.\r\nDie Einstellungen im Baum links bleiben erhalten.");
            l_tt = null;
            l_tt = new System.Windows.Forms.ToolTip();
            l_tt.SetToolTip(this.btn_trash, "Löscht alle Eingaben.\r\nDie Einstellungen im Baum links\r\nwerden auf die Standardeinstellung zurück gesetzt.");

            pr_liste_aller_textboxen = null;
            // Each run of the Load handler starts with fresh, empty control lists.
            pr_liste_aller_textboxen = new List<TextBox>();

            pr_liste_aller_uc_cob_liste = null;
            pr_liste_aller_uc_cob_liste = new List<ns_bits_controls.uc_cob_liste>();

            pr_liste_aller_date_time_picker = null;
            pr_liste_aller_date_time_picker = new List<DateTimePicker>();

            pr_liste_aller_uc_dgv = null;
            pr_liste_aller_uc_dgv = new List<uc_dgv>();

            // tabcontrol
            tabs.SizeMode = TabSizeMode.Fixed;
            // Fixed size mode with an item height of 1 pixel and button appearance leaves the tab
            // headers almost no room; pages are switched in code, as pr_v_load() does through
            // SelectedTab.
            tabs.ItemSize = new System.Drawing.Size(0, 1);
            tabs.Appearance = TabAppearance.Buttons;

            // treeview
            trv.CheckBoxes = true;
            // The tree uses the shared font cls_statics.p_font_ms_arial_8f; with CheckBoxes on,
            // every node can be checked, and pr_v_tn_after_check handles those changes.
            trv.Font = cls_statics.p_font_ms_arial_8f;

            pr_textbox_standard_hoehe = 0;
            // A throwaway TextBox supplies the default single-line height that
            // pr_v_tb_text_changed shrinks boxes back to.
            pr_textbox_standard_hoehe = new TextBox().Height;

            // pr_v_load() checks the stop flag itself, so a failure while adding the menu also
            // skips the model and tree setup.
            pr_v_load();
         }
      }
      //------------------------------------------------------------------------------------------------------------------
      private void pr_v_load() {
         // Chooses the invoice model, builds the tree, checks the default sections and selects the
         // root, all in one pass that is skipped when the stop flag is set.
         cls_startwerte.p_v_default();

         Boolean l_b1 = false;
         Int32 l_i1 = 0;
         byte l_u1 = 0;
         byte l_u2 = 0;
         byte l_u3 = 0;
         l_u1 = 1;
         l_u2 = 1;
         while (l_u2 == l_u1) {
            l_u2++;
         }
         l_u2 = 0;
         if (cls_statics.p_eigenschaften.p_stop == true) {
            l_u1 = 0;
         }
         for (l_u3 = 1; l_u3 == l_u1; l_u3++) {
            #region root
            p_BG_00_INVOICE = null;
            p_zugferd_descriptor = null;
            pr_felder_aus_vorlage_befuellen = false;
            // No invoice was passed: a new one is created and initialised, and a false result from
            // p_f_initialisieren sets the stop flag (step "1") and leaves the pass before the tree
            // is built.
            if (p_rechnung_02 == null) {
               p_rechnung_02 = new cls_rechnung_02();
               l_b1 = false;
               l_b1 = p_rechnung_02.p_f_initialisieren();
               l_i1++;
               if (l_b1 == false) {
                  cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true,
                                                                        true,
                                                                        false,
                                                                        $"{l_i1}");
               }
               if (cls_statics.p_eigenschaften.p_stop == true) {
                  break;
               }

               // A newly created invoice always gets the xrechnung structure, so the xrechnung
               // part supplies both the model and the descriptor.
               p_rechnung_02.p_en_rechnungsstruktur = pc_enum.rechnungsstruktur.xrechnung;
               p_BG_00_INVOICE = p_rechnung_02.p_xrechnung.p_BG_00_INVOICE;
               p_zugferd_descriptor = p_rechnung_02.p_xrechnung.p_zugferd_descriptor;
            } else {
               // A passed invoice is marked for prefilling, and its own structure decides which
               // part supplies the model; a structure that is neither xrechnung nor zugferd leaves
               // both references null.
               pr_felder_aus_vorlage_befuellen = true;
               if (p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung) {
                  p_BG_00_INVOICE = p_rechnung_02.p_xrechnung.p_BG_00_INVOICE;
                  p_zugferd_descriptor = p_rechnung_02.p_xrechnung.p_zugferd_descriptor;
               } else if (p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd) {
                  p_BG_00_INVOICE = p_rechnung_02.p_zugferd.p_BG_00_INVOICE;
                  p_zugferd_descriptor = p_rechnung_02.p_zugferd.p_zugferd_descriptor;
               }
            }

            p_zgf_neu = null;
            p_zgf_neu = new s2industries.ZUGFeRD.InvoiceDescriptor();
            #endregion root

            #region liste befüllen
            // The tag lists are filled before the nodes are created; the nodes must exist before
            // the lookups by key below.
            pr_v_tn_listen_befuellen();
            #endregion liste befüllen
            #region auf oberster ebene die einträge anlegen
            pr_v_tn_erstellen();
            // jetzt die events scharf schalten
            trv.AfterCheck += pr_v_tn_after_check;

            // AfterCheck is attached just above, so checking each of these seven sections raises
            // pr_v_tn_after_check for it; nodes are found by their key.
            trv.Nodes["cls_BG_00_INVOICE"].Checked = true; // root
            trv.Nodes["cls_BG_04_SELLER"].Checked = true; // Rechnungsaussteller / Lieferant
            trv.Nodes["cls_BG_07_BUYER"].Checked = true; // Käufer / Rechnungsempfänger
            trv.Nodes["cls_BG_16_PAYMENT_INSTRUCTION"].Checked = true; // Zahlungsanweisungen
            trv.Nodes["cls_BG_25_INVOICE_LINE"].Checked = true; // Rechnungspositionen
            trv.Nodes["cls_BG_22_DOCUMENT_TOTALS"].Checked = true; // Dokumentensummen
            trv.Nodes["cls_BG_23_VAT_BREAKDOWN"].Checked = true; // Umsatzsteueraufschlüsselung

            // Payee, tax representative and delivery information start with their fields hidden,
            // reading the layout panel from each node's Tag; this expects those Tags to be
            // cls_tn_tp_tag. A section whose tab is not built yet has no panel: it is skipped
            // here (a null panel would set the stop flag) and hides its fields when its tab is built.
            if (((cls_tn_tp_tag)trv.Nodes["cls_BG_10_PAYEE"].Tag).p_tlp != null) pr_v_felder_ausblenden_zahlungsempfaenger(((cls_tn_tp_tag)trv.Nodes["cls_BG_10_PAYEE"].Tag).p_tlp); // Zahlungsempfänger
            if (((cls_tn_tp_tag)trv.Nodes["cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY"].Tag).p_tlp != null) pr_v_felder_ausblenden_steuervertreter(((cls_tn_tp_tag)trv.Nodes["cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY"].Tag).p_tlp); // Steuervertreter
            if (((cls_tn_tp_tag)trv.Nodes["cls_BG_13_DELIVERY_INFORMATION"].Tag).p_tlp != null) pr_v_felder_ausblenden_lieferinformationen(((cls_tn_tp_tag)trv.Nodes["cls_BG_13_DELIVERY_INFORMATION"].Tag).p_tlp); // Lieferinformationen

            // Only a passed invoice is prefilled, and only after the default checks and the hiding
            // of fields have run.
            if (pr_felder_aus_vorlage_befuellen == false) {
            } else {
               // Steuerelemente mit vorhandenen Daten befüllen
               pr_v_vorbefuellen();
            }
            #endregion auf oberster ebene die einträge anlegen

            // The root is selected and highlighted by hand before AfterSelect is attached, so this
            // selection does not run pr_v_tn_after_select.
            trv.SelectedNode = trv.Nodes["cls_BG_00_INVOICE"];
            trv.SelectedNode.BackColor = Color.LightSkyBlue;

            // Remembered so that the next selection can remove this highlight.
            pr_aktuelle_node = trv.SelectedNode;

            // Tab pages use the same keys as the tree nodes, so the root page is shown to match
            // the root node.
            tabs.SelectedTab = tabs.TabPages["cls_BG_00_INVOICE"];
            trv.AfterSelect += pr_v_tn_after_select;

            // Clean and trash start enabled, and pr_v_buttons_aktivieren(false) sets the other row
            // buttons.
            btn_clean.Enabled = true;
            btn_trash.Enabled = true;
            pr_v_buttons_aktivieren(false);
         }
      }
      //------------------------------------------------------------------------------------------------------------------
      private void pr_v_shown(object sender, EventArgs e) {
         // Runs after the first display: the window is brought to the front and keyboard focus
         // goes to the tree.
         cls_frm_code.p_v_frm_in_den_vordergrund(this);
         trv.Focus();
      }
      //------------------------------------------------------------------------------------------------------------------
      private void pr_v_form_closing(object sender, FormClosingEventArgs e) {
      }
      //------------------------------------------------------------------------------------------------------------------
      private void pr_v_form_closed(object sender, FormClosedEventArgs e) {
      }
      //------------------------------------------------------------------------------------------------------------------
      private void pr_v_form_resize_beginn(object sender, EventArgs e) {
         pr_splitter_position = 0;
         // Saved at the start of a user resize so that pr_v_form_resize can restore it.
         pr_splitter_position = spc_vertikal.SplitterDistance;
      }
      //------------------------------------------------------------------------------------------------------------------
      private void pr_v_form_resize(object sender, EventArgs e) {
         // Resize also fires without ResizeBegin, for example when maximizing; then the last saved
         // distance is reused, and before the first drag the value is 0 and nothing is restored.
         if (pr_splitter_position > 0) {
            spc_vertikal.SplitterDistance = pr_splitter_position;
         }
      }
      //------------------------------------------------------------------------------------------------------------------
      private void pr_v_tn_after_check(object sender, TreeViewEventArgs e) {
         // Every check change, whether made by the user or by code, goes through
         // pr_v_treenode_check with the affected node.
         pr_v_treenode_check(e.Node);
      }
      //------------------------------------------------------------------------------------------------------------------
      private void pr_v_tn_after_select(object sender, TreeViewEventArgs e) {
         // Switches the content for the chosen node, moves the highlight to it and, on the first
         // visit to a page with a grid, sizes that grid's columns to their headers.
         cls_startwerte.p_v_default();

         uc_dgv l_uc_dgv = null;
         Int32 l_i1 = 0;
         byte l_u1 = 0;
         byte l_u2 = 0;
         l_u1 = 1;
         l_u2 = 1;
         for (; l_u2 == l_u1; l_u2++) {
            pr_v_treenode_select(e.Node);

            // Null only before the first highlight; otherwise the previous node gets the tree's
            // own colours back.
            if (pr_aktuelle_node != null) {
               pr_aktuelle_node.BackColor = trv.BackColor;
               pr_aktuelle_node.ForeColor = trv.ForeColor;
            }
            pr_aktuelle_node = null;
            pr_aktuelle_node = e.Node;
            e.Node.BackColor = Color.LightSkyBlue;

            l_uc_dgv = null;
            // Pages without a grid end the pass here, after the highlight has moved.
            l_uc_dgv = pr_f_uc_dgv_aus_tabpage(tabs.SelectedTab);
            if (l_uc_dgv == null) {
               break;
            }

            // wenn die Spaltenbreite _nicht_ 100 ist, dann wurde noch keine Größenanpassung gemacht
            // bei 100 wurde mit der Designer Datei 100 hinterlegt (vorerst),
            // um die Größenanpassung vorzunehmen
            if (l_uc_dgv.Columns[0].Width != 100) {
               // Only the first column is tested; a first column whose header happens to measure
               // exactly 100 pixels would be sized again on the next visit, which just repeats the
               // same sizing.
               break;
            }
            // ColumnHeader mode measures each column once; switching back to NotSet and writing
            // the width back fixes it, so a header measuring 140 px leaves Width at 140 with no
            // further automatic sizing.
            foreach (DataGridViewColumn l_dgvc in l_uc_dgv.Columns) {
               l_dgvc.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
               l_i1 = 0;
               l_i1 = l_dgvc.Width;
               l_dgvc.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
               l_dgvc.Width = l_i1;
            }
            // letzte Spalte immer auf Fill
            l_uc_dgv.Columns[l_uc_dgv.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
         }
      }
      //------------------------------------------------------------------------------------------------------------------
      private void pr_v_trv_lost_focus(object sender, EventArgs e) {
      }
      //------------------------------------------------------------------------------------------------------------------
      private void pr_v_dgv_resize(object sender, EventArgs e) {
         // Makes a grid's row heights follow its cell content when the grid is resized; only a
         // sender of exactly type uc_dgv passes, and a subclass leaves at the type check.
         cls_startwerte.p_v_default();

         uc_dgv l_uc_dgv = null;
         string l_s1 = null;
         byte l_u1 = 0;
         byte l_u2 = 0;
         l_u1 = 1;
         l_u2 = 1;
         for (; l_u2 == l_u1; l_u2++) {
            if (sender.GetType() != typeof(uc_dgv)) {
               break;
            }
            l_uc_dgv = null;
            l_uc_dgv = sender as uc_dgv;
            if (l_uc_dgv == null) {
               break;
            }

            l_s1 = String.Empty;
            l_s1 = l_uc_dgv.Name;

            // AllCells measures every row, header and content, so each row becomes as tall as its
            // tallest cell.
            l_uc_dgv.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells);
         }
         l_uc_dgv = null;
      }
      //------------------------------------------------------------------------------------------------------------------
      private void pr_v_tb_text_changed(object sender, EventArgs e) {
         // Sizes a text box to its number of lines and returns it to the standard height when it
         // has no line break; the cast expects every sender to be a TextBox.
         var l_tb = (TextBox)sender;
         // Only CRLF counts as a line break; text that contains only LF stays at the standard
         // height.
         if (l_tb.Text.Contains("\r\n") == false) {
            if (l_tb.Height != pr_textbox_standard_hoehe) {
               l_tb.Height = pr_textbox_standard_hoehe;
            }
            return;
         }
         String[] stringSeparators = new string[] { "\r\n" };
         // StringSplitOptions.None keeps empty parts, so a trailing CRLF adds a line: "a\r\n"
         // gives two parts.
         String[] l_zeilen = l_tb.Text.Split(stringSeparators, StringSplitOptions.None);
         var l_zeilenanzahl = l_zeilen.Length;
         // Three parts with a font height of 13 px give 3 × 13 + 6 = 45 px.
         l_tb.Height = (l_zeilenanzahl * l_tb.Font.Height) + 6;
      }
      //------------------------------------------------------------------------------------------------------------------
      // formular
      internal void p_v_frm_schliessen() {
         // Closes the form; an exception from Close is reported as step "1" and its result sets
         // the stop flag.
         Int32 l_i1 = 0;
         try {
            l_i1++;
            this.Close();
         } catch (Exception l_expt) {
            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_expt,
                                                                 false,
                                                                 true,
                                                                 false,
                                                                 $"{l_i1}");
         }
      }

      // tabcontrol
      internal TabControl p_f_tabcontrol() {
         // Returns the tab control with the hidden headers; p_tabs returns the same object.
         return tabs;
      }
      // gibt Tabseite zurück
      internal TabPage p_f_aktuelle_tabpage() {
         // TabControl returns null here when no page is selected.
         return tabs.SelectedTab;
      }

      // das Formularelement
      internal TabControl p_tabs {
         get { return tabs; }
      }

      /// <summary>
      /// Adds one row with the given cell texts to the grid on the selected page, matched to
      /// columns by position, then clears the selection so that no row shows as picked.
      /// </summary>
      internal void p_v_uc_dgv_row_add(String[] l_werte) {
         uc_dgv l_uc_dgv = null;
         Int32 l_i1 = 0;
         l_uc_dgv = null;
         l_uc_dgv = pr_f_uc_dgv_aus_tabpage(tabs.SelectedTab);
         try {
            l_i1++;
            // An exception from Rows.Add is reported as step "1", and its result sets the stop
            // flag.
            l_uc_dgv.Rows.Add(l_werte);
         } catch (Exception l_expt) {
            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_expt,
                                                                 false,
                                                                 true,
                                                                 false,
                                                                 $"{l_i1}");
         }
         l_uc_dgv.ClearSelection();
      }
      //------------------------------------------------------------------------------------------------------------------
      //------------------------------------------------------------------------------------------------------------------
      /// <summary>
      /// Button trash
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void pr_v_btn_trash_click(object sender, EventArgs e) {
         // Deletes all entries only after the user confirms a warning; any answer other than OK
         // returns without changing anything.
         cls_startwerte.p_v_default();

         String l_s1 = null;
         DialogResult l_dlgr1 = DialogResult.None;

         l_s1 = string.Empty;
         l_s1 = l_s1 + "Es werden alle Eingaben vollständig gelöscht!" + Environment.NewLine;
         l_s1 += "Soll das Löschen fortgesetzt werden?";

         l_dlgr1 = DialogResult.None;
         l_dlgr1 = cls_msgbox.p_f_frm_msgbox_warnung_ok_cancel(l_s1);
         if (l_dlgr1 != DialogResult.OK) {
            return;
         }

         // The flag is true only for the duration of pr_v_trash().
         pr_trash_wird_ausgefuehrt = true;
         pr_v_trash();
         pr_trash_wird_ausgefuehrt = false;
      }
      //------------------------------------------------------------------------------------------------------------------
      //------------------------------------------------------------------------------------------------------------------
      private void pr_v_uc_dgv_nach_load_einstellen(uc_dgv l_uc_dgv, DataTable l_tabelle) {
         // Prepares a grid after its data is loaded: table captions become header texts, each
         // column's minimum width is its measured header, then columns and rows are autosized and
         // the last column fills the remaining width.
         cls_startwerte.p_v_default();

         String l_s1 = null;
         String l_s2 = null;
         Int32 l_i1 = 0;
         byte l_u1 = 0;
         byte l_u2 = 0;
         byte l_u3 = 0;
         l_u1 = 1;
         l_u2 = 1;
         // First pass only validates: a null grid sets the stop flag (step "1").
         for (; l_u2 == l_u1; l_u2++) {
            l_i1++;
            if (l_uc_dgv == null) {
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true,
                                                                     true,
                                                                     false,
                                                                     $"{l_i1}");
            }
            if (cls_statics.p_eigenschaften.p_stop == true) {
               break;
            }
         }
         // Resetting l_u2 and dropping l_u1 when stopped makes the second loop run once, or not at
         // all after a failed check.
         l_u2 = 0;
         if (cls_statics.p_eigenschaften.p_stop == true) {
            l_u1 = 0;
         }
         for (l_u3 = 1; l_u3 == l_u1; l_u3++) {
            if (l_tabelle != null) {
               foreach (DataColumn l_dc in l_tabelle.Columns) {
                  // A grid column with the same name is expected for every table column; a null
                  // table keeps the existing header texts.
                  l_uc_dgv.Columns[l_dc.ColumnName].HeaderText = l_dc.Caption;
               }
            }

            foreach (DataGridViewColumn l_dgvc in l_uc_dgv.Columns) {
               l_s1 = String.Empty;
               l_s1 = l_dgvc.Name;
               l_s2 = String.Empty;
               l_s2 = l_dgvc.HeaderText;
               Size l_s;
               l_s = new Size();
               // The column's own style has no font unless one was set, and Mono's MeasureText
               // refuses a null font: the grid's cell font is measured, as in the grid builders.
               l_s = TextRenderer.MeasureText(l_s2, l_dgvc.DefaultCellStyle.Font ?? l_uc_dgv.DefaultCellStyle.Font);
               // The header texts were renamed first, so the caption now shown is measured; a
               // header measuring 90 px keeps its column at 90 px or wider even after autosizing
               // or Fill.
               l_dgvc.MinimumWidth = l_s.Width;
            }

            // Autosizing follows the minimum widths, so no column ends up narrower than its
            // header.
            l_uc_dgv.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);
            l_uc_dgv.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells);

            // letzte Spalte immer auf Fill
            l_uc_dgv.Columns[l_uc_dgv.Columns.Count - 1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            l_uc_dgv.ClearSelection();
         }
      }
      //------------------------------------------------------------------------------------------------------------------
      private void pr_v_uc_dgv_zeilen_hinzufuegen() {
         // Starts the add-row dialog that matches the grid on the selected page, chosen by a
         // substring of the grid's name; the first matching test wins, and a name that matches no
         // test starts nothing.
         cls_startwerte.p_v_default();

         cls_thread_frm_dgv_neue_zeile_allgemein l_klasse = null;
         uc_dgv l_uc_dgv = null;
         byte l_u1 = 0;
         byte l_u2 = 0;
         l_u1 = 1;
         l_u2 = 1;
         for (; l_u2 == l_u1; l_u2++) {
            l_uc_dgv = null;
            l_uc_dgv = pr_f_uc_dgv_aus_tabpage(tabs.SelectedTab);
            if (l_uc_dgv == null) {
               break;
            }

            l_klasse = null;
            l_klasse = new cls_thread_frm_dgv_neue_zeile_allgemein();
            // The task object receives this form and a mode, one mode for each kind of grid.
            if (l_uc_dgv.Name.Contains("invoiced_object_identifier")) {
               l_klasse.p_v_task_start(this,
                                       pc_enum.frm_modus.referenzen);
            } else if (l_uc_dgv.Name.Contains("cls_BG_01_INVOICE_NOTE")) {
               l_klasse.p_v_task_start(this,
                                       pc_enum.frm_modus.bemerkungen);
            } else if (l_uc_dgv.Name.Contains("cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE")) {
               // The BG_20 grid also holds cls_BG_21_DOCUMENT_LEVEL_CHARGE rows, as the delete
               // branch shows, so this one mode serves both.
               l_klasse.p_v_task_start(this,
                                       pc_enum.frm_modus.zu_und_abschlaege);
            } else if (l_uc_dgv.Name.Contains("cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT")) {
               l_klasse.p_v_task_start(this,
                                       pc_enum.frm_modus.anlage_dateien);
            } else if (l_uc_dgv.Name.Contains("cls_BG_ZAHLUNGSBEDINGUNG")) {
               l_klasse.p_v_task_start(this,
                                       pc_enum.frm_modus.zahlungsbedingungen);
            }
         }
         l_u2 = 0;
         l_uc_dgv = null;
      }
      //------------------------------------------------------------------------------------------------------------------
      private void pr_v_uc_dgv_zeilen_loeschen() {
         // Removes each selected row from the grid and, when the row's Tag holds a model object,
         // also from the model list; the exact type of the grid's Tag decides which list.
         cls_startwerte.p_v_default();

         uc_dgv l_uc_dgv = null;
         Int32 l_i1 = 0;
         Int32 l_i2 = 0;
         Boolean l_b1 = false;
         Int32 l_i3 = 0;
         byte l_u1 = 0;
         byte l_u2 = 0;
         l_u1 = 1;
         l_u2 = 1;
         for (; l_u2 == l_u1; l_u2++) {
            l_uc_dgv = null;
            l_uc_dgv = pr_f_uc_dgv_aus_tabpage(tabs.SelectedTab);
            if (l_uc_dgv == null) {
               break;
            }

            l_i1 = 0;
            l_i1 = l_uc_dgv.SelectedRows.Count;
            // With no row selected the user is told, and the pass ends before anything is removed.
            if (l_i1 == 0) {
               cls_msgbox.p_f_frm_msgbox_information_ok("Es muss mindestens eine Zeile selektiert sein.");
            }
            if (l_i1 == 0) {
               break;
            }

            try {
               l_i2++;

               l_b1 = false;
               foreach (DataGridViewRow l_row in l_uc_dgv.SelectedRows) {
                  // A row without a Tag has no model object and is only removed from the grid.
                  if (l_row.Tag == null) {
                     l_uc_dgv.Rows.Remove(l_row);
                     continue;
                  }

                  // Dispatch on the exact runtime type of the grid's Tag list; a Tag of any other
                  // type leaves the model unchanged while the row still leaves the grid.
                  if (l_uc_dgv.Tag.GetType() == typeof(List<cls_BG_01_INVOICE_NOTE>)) {
                     ((List<cls_BG_01_INVOICE_NOTE>)l_uc_dgv.Tag).Remove((cls_BG_01_INVOICE_NOTE)l_row.Tag);
                  } else if (l_uc_dgv.Tag.GetType() == typeof(List<cls_BG_16_PAYMENT_INSTRUCTION>)) {
                     ((List<cls_BG_16_PAYMENT_INSTRUCTION>)l_uc_dgv.Tag).Remove((cls_BG_16_PAYMENT_INSTRUCTION)l_row.Tag);
                  } else if (l_uc_dgv.Tag.GetType() == typeof(List<cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT>)) {
                     // Two grids hold cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT objects and are
                     // told apart by name: the object-identifier grid removes from
                     // p_liste_BT_18_ADDITIONAL_REFERENCED_DOCUMENTS on the invoice, the
                     // supporting-document grid from its own Tag list.
                     if (l_uc_dgv.Name == "dgv_" + "invoiced_object_identifier") {
                        p_BG_00_INVOICE.p_liste_BT_18_ADDITIONAL_REFERENCED_DOCUMENTS.Remove((cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT)l_row.Tag);
                     } else if (l_uc_dgv.Name == "dgv_" + "cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT") {
                        ((List<cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT>)l_uc_dgv.Tag).Remove((cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT)l_row.Tag);
                     }
                  } else if (l_uc_dgv.Tag.GetType() == typeof(List<cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE>)) {
                     // This grid mixes allowances and charges, so the row's own type picks
                     // p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES or
                     // p_liste_BG_21_DOCUMENT_LEVEL_CHARGES on p_BG_00_INVOICE.
                     if (l_row.Tag.GetType() == typeof(cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE)) {
                        p_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Remove((cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE)l_row.Tag);
                     } else if (l_row.Tag.GetType() == typeof(cls_BG_21_DOCUMENT_LEVEL_CHARGE)) {
                        p_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Remove((cls_BG_21_DOCUMENT_LEVEL_CHARGE)l_row.Tag);
                     }
                  } else if (l_uc_dgv.Tag.GetType() == typeof(List<cls_BG_21_DOCUMENT_LEVEL_CHARGE>)) {
                     ((List<cls_BG_21_DOCUMENT_LEVEL_CHARGE>)l_uc_dgv.Tag).Remove((cls_BG_21_DOCUMENT_LEVEL_CHARGE)l_row.Tag);
                  } else if (l_uc_dgv.Tag.GetType() == typeof(List<cls_BG_23_VAT_BREAKDOWN>)) {
                     ((List<cls_BG_23_VAT_BREAKDOWN>)l_uc_dgv.Tag).Remove((cls_BG_23_VAT_BREAKDOWN)l_row.Tag);
                  } else if (l_uc_dgv.Tag.GetType() == typeof(List<cls_BG_25_INVOICE_LINE>)) {
                     ((List<cls_BG_25_INVOICE_LINE>)l_uc_dgv.Tag).Remove((cls_BG_25_INVOICE_LINE)l_row.Tag);
                  } else if (l_uc_dgv.Tag.GetType() == typeof(List<cls_BG_ZAHLUNGSBEDINGUNG>)) {
                     ((List<cls_BG_ZAHLUNGSBEDINGUNG>)l_uc_dgv.Tag).Remove((cls_BG_ZAHLUNGSBEDINGUNG)l_row.Tag);
                  }
                  // The grid row is removed after its model object, so both stay in step for each
                  // row.
                  l_uc_dgv.Rows.Remove(l_row);
               }
               // Reached only when every selected row was handled without an exception; after a
               // caught exception l_b1 stays false and cls_stop reports step "1" as well.
               l_b1 = true;
            } catch (Exception l_expt) {
               cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_expt,
                                                                    false,
                                                                    true,
                                                                    false,
                                                                    $"{l_i2}");
            }
            l_i3++;
            if (l_b1 == false) {
               cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true,
                                                                     true,
                                                                     false,
                                                                     $"{l_i3}");
            }
            if (cls_statics.p_eigenschaften.p_stop) {
               break;
            }

            // Runs only when the stop flag is clear.
            l_uc_dgv.ClearSelection();
         }
         l_u2 = 0;
         l_uc_dgv = null;
      }
      //------------------------------------------------------------------------------------------------------------------
      private void pr_v_uc_dgv_zeile_verschieben_rauf() {
         // Checks that exactly one row is selected on the current page's grid, shows a notice
         // otherwise, and then clears the selection.
         cls_startwerte.p_v_default();

         uc_dgv l_uc_dgv = null;
         Int32 l_i1 = 0;
         Boolean l_b1 = false;
         Int32 l_i2 = 0;
         Int32 l_i3 = 0;
         byte l_u1 = 0;
         byte l_u2 = 0;
         l_u1 = 1;
         l_u2 = 1;
         for (; l_u2 == l_u1; l_u2++) {
            l_uc_dgv = null;
            l_uc_dgv = pr_f_uc_dgv_aus_tabpage(tabs.SelectedTab);
            if (l_uc_dgv == null) {
               break;
            }

            l_i1 = 0;
            l_i1 = l_uc_dgv.SelectedRows.Count;
            // Zero or several selected rows both show the notice and end the pass.
            if (l_i1 != 1) {
               cls_msgbox.p_f_frm_msgbox_information_ok("Es muss eine Zeile selektiert sein.");
            }
            if (l_i1 != 1) {
               break;
            }

            l_uc_dgv.ClearSelection();
         }
         l_u2 = 0;
         l_uc_dgv = null;
      }
      //------------------------------------------------------------------------------------------------------------------
      private void pr_v_uc_dgv_zeile_verschieben_runter() {
         // Same single-row requirement as moving up: the grid on the selected page must have
         // exactly one selected row, and that selection is then cleared.
         cls_startwerte.p_v_default();

         uc_dgv l_uc_dgv = null;
         Int32 l_i1 = 0;
         Boolean l_b1 = false;
         Int32 l_i2 = 0;
         Int32 l_i3 = 0;
         byte l_u1 = 0;
         byte l_u2 = 0;
         l_u1 = 1;
         l_u2 = 1;
         for (; l_u2 == l_u1; l_u2++) {
            l_uc_dgv = null;
            l_uc_dgv = pr_f_uc_dgv_aus_tabpage(tabs.SelectedTab);
            if (l_uc_dgv == null) {
               break;
            }

            l_i1 = 0;
            l_i1 = l_uc_dgv.SelectedRows.Count;
            if (l_i1 != 1) {
               cls_msgbox.p_f_frm_msgbox_information_ok("Es muss eine Zeile selektiert sein.");
            }
            if (l_i1 != 1) {
               break;
            }

            l_uc_dgv.ClearSelection();
         }
         l_u2 = 0;
         l_uc_dgv = null;
      }
      //------------------------------------------------------------------------------------------------------------------
      private void pr_v_uc_dgv_zeile_bearbeiten() {
         // Requires exactly one selected row before it clears the selection; two selected rows,
         // for example, show the notice and end the pass.
         cls_startwerte.p_v_default();

         uc_dgv l_uc_dgv = null;
         Int32 l_i1 = 0;
         Boolean l_b1 = false;
         Int32 l_i2 = 0;
         Int32 l_i3 = 0;
         byte l_u1 = 0;
         byte l_u2 = 0;
         l_u1 = 1;
         l_u2 = 1;
         for (; l_u2 == l_u1; l_u2++) {
            l_uc_dgv = null;
            l_uc_dgv = pr_f_uc_dgv_aus_tabpage(tabs.SelectedTab);
            if (l_uc_dgv == null) {
               break;
            }

            l_i1 = 0;
            l_i1 = l_uc_dgv.SelectedRows.Count;
            if (l_i1 != 1) {
               cls_msgbox.p_f_frm_msgbox_information_ok("Es muss eine Zeile selektiert sein.");
            }
            if (l_i1 != 1) {
               break;
            }

            // Reached only with exactly one selected row, which is then deselected.
            l_uc_dgv.ClearSelection();
         }
         l_u2 = 0;
         l_uc_dgv = null;
      }

   }
   //------------------------------------------------------------------------------------------------------------------
   //------------------------------------------------------------------------------------------------------------------
}
