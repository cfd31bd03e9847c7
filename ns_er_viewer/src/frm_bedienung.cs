/*
 * Main window of the e-invoice viewer: it lists the loaded XML invoice files and links the menu
 * bar, the per-invoice windows and the shared state in cls_statics.p_eigenschaften. On Load it
 * builds and attaches the menu bar. On Shown it first opens a file handed over through the
 * options, then counts windows matching the viewer title against p_laufende_programm_instanz, and
 * closes itself if that count is too high or cannot be taken. Picking a list entry brings that
 * file's invoice window forward and then clears the selection. Closing sets the shared closing
 * flag and closes the options, plausibility message and search windows. Errors in guarded steps
 * are passed to cls_try.p_f_err, and its result is stored in the shared p_stop flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ns_er_viewer
{
    /// <summary>
    /// Holds no invoice data itself: each list entry is a file path string, matched by equality
    /// against p_xml_datei of the entries in p_liste_geladene_rechnung_02.
    /// </summary>
    internal class frm_bedienung : Form
    {
        private TableLayoutPanel tableLayoutPanel1;
        private ListBox lbo_rechnungen;
        private Label lbl_geladene_xml_dateien;
        private IContainer components = null;

        internal frm_bedienung()
        {
            cls_startwerte.p_v_default();

            DoubleBuffered = true;
            InitializeComponent();

            // Handlers are attached after InitializeComponent because lbo_rechnungen, reached
            // through p_lbo_rechnungen, only exists from then on.
            this.Load += pr_v_load;
            this.Shown += pr_v_shown;
            this.FormClosing += pr_v_form_closing;
            this.FormClosed += pr_v_form_closed;
            p_lbo_rechnungen.KeyUp += pr_v_lbo_rechnungen_key_up;
            p_lbo_rechnungen.SelectedIndexChanged += pr_v_lbo_rechnungen_selected_index_changed;

            // pr_v_shown searches for windows by "Sollelin-ITS - E-Rechnung Viewer". Both titles
            // begin with that text, so keep them in step with it.
            if (!cls_statics.p_eigenschaften.p_lite) { this.Text = "Sollelin-ITS - E-Rechnung Viewer"; }
            else { this.Text = "Sollelin-ITS - E-Rechnung Viewer - Lite"; }

            this.DoubleBuffered = true;
            this.DialogResult = DialogResult.None;
            this.Icon = Properties.Resources.auge_12;
        }
        /// <summary>
        /// Gives other code access to the list box of loaded file paths; the handlers in this form
        /// also reach the list box through this property.
        /// </summary>
        internal ListBox p_lbo_rechnungen
        {
            get
            {
                return this.lbo_rechnungen;
            }
            set
            {
                this.lbo_rechnungen = value;
            }
        }
        /// <summary>
        /// Builds the menu bar through cls_menue_ml_frm_bedienung and adds it to the form, then
        /// clears the shared closing flag that pr_v_form_closing sets.
        /// </summary>
        private void pr_v_load(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            Int32 l_try = 0;

            cls_menue_ml_frm_bedienung.p_v_ml_erstellen(this);
            try
            {
                l_try += 1;

                // l_try numbers the guarded steps in this method, so the value passed to p_f_err
                // tells which step failed; here it is always 1.
                this.Controls.Add(cls_menue_ml_frm_bedienung.p_menueleiste);
            }
            catch (Exception exc_try)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exc_try, false, true, false, $"{l_try}");
            }
            // Setting MainMenuStrip makes the form treat this strip as its main menu, for example
            // for keyboard access; this assignment runs even when adding the strip to Controls
            // failed.
            this.MainMenuStrip = cls_menue_ml_frm_bedienung.p_menueleiste;
            cls_statics.p_eigenschaften.p_frm_bedienung_wird_geschlossen = false;
        }
        /// <summary>
        /// Runs once the window is visible, so the title set in the constructor already belongs to
        /// a real window when the window search runs.
        /// </summary>
        private void pr_v_shown(object sender, EventArgs e)
        {
            IEnumerable<IntPtr> cls_childs = null;
            String l_msg = null;

            Int32 l_try = 0;
            Int32 l_anzahl_instanzen = 0;

            Boolean l_anzahl_instanzen_ermittelt = false;

            // A file given through the options is analysed first and then reset to empty, so it is
            // loaded only once.
            if (!String.IsNullOrEmpty(cls_statics.p_eigenschaften.p_xml_datei_aus_optionen))
            {
                cls_menue_funktionen.p_v_rechnung_analysieren(this, cls_statics.p_eigenschaften.p_xml_datei_aus_optionen);

                cls_statics.p_eigenschaften.p_xml_datei_aus_optionen = String.Empty;
            }
            cls_childs = null;

            try
            {
                l_try += 1;

                // On an exception cls_childs stays null, and the null branch below treats that as
                // a failed licence check.
                cls_childs = cls_programm_instanz.FindWindowsWithText("Sollelin-ITS - E-Rechnung Viewer");
            }
            catch (Exception exc_try)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exc_try, false, true, false, $"{l_try}");
            }
            // The message is built from three pieces: an error line, a blank line and a note that
            // execution stops. The form then closes itself.
            if (cls_childs == null)
            {
                l_msg = String.Empty;
                l_msg = l_msg
                        + "Bei der Prüfung der Lizenz ist ein Fehler aufgetreten."
                        + Environment.NewLine;
                l_msg = l_msg
                        + Environment.NewLine;
                l_msg = l_msg
                        + "Die Programm Ausführung wird abgebrochen.";
                cls_msgbox.p_f_frm_msgbox_error_ok(l_msg, true, null, true);

                this.Close();
            }
            else
            {
                l_anzahl_instanzen = 0;

                // The count runs inside the try because the returned sequence may only do its work
                // while it is being enumerated. l_anzahl_instanzen_ermittelt becomes true only if
                // the loop finishes.
                try
                {
                    l_try += 1;

                    l_anzahl_instanzen_ermittelt = false;

                    foreach (IntPtr l_item in cls_childs)
                    {
                        l_anzahl_instanzen += 1;
                    }
                    l_anzahl_instanzen_ermittelt = true;
                }
                catch (Exception exc_try)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exc_try, false, true, false, $"{l_try}");
                }
                // A failed count closes the form just like a null result. Otherwise the count is
                // compared with p_laufende_programm_instanz: with a limit of 2, two matching
                // windows pass and the form is brought to the front, but three close it with the
                // licence message.
                if (!l_anzahl_instanzen_ermittelt)
                {
                    l_msg = String.Empty;
                    l_msg = l_msg
                            + "Bei der Prüfung der Lizenz ist ein Fehler aufgetreten."
                            + Environment.NewLine;
                    l_msg = l_msg
                            + Environment.NewLine;
                    l_msg = l_msg
                            + "Die Programm Ausführung wird abgebrochen.";
                    cls_msgbox.p_f_frm_msgbox_error_ok(l_msg, true, null, true);

                    this.Close();
                }
                else if (l_anzahl_instanzen > cls_statics.p_eigenschaften.p_laufende_programm_instanz)
                {
                    l_msg = String.Empty;
                    l_msg = l_msg
                            + "Die Lizenz ist ungültig."
                            + Environment.NewLine;
                    l_msg = l_msg
                            + "Es stehen nicht ausreichend Lizenzen zur Verfügung."
                            + Environment.NewLine;
                    l_msg = l_msg
                            + Environment.NewLine;
                    l_msg = l_msg
                            + "Die Programm Ausführung wird abgebrochen.";
                    cls_msgbox.p_f_frm_msgbox_error_ok(l_msg, true, null, true);

                    this.Close();
                }
                else
                {
                    cls_frm_code.p_v_frm_in_den_vordergrund(this);
                }
            }
        }
        /// <summary>
        /// Sets the shared closing flag before anything else, then closes each dependent window
        /// that is still visible; a null reference or a hidden window is skipped.
        /// </summary>
        private void pr_v_form_closing(Object sender, FormClosingEventArgs e)
        {
            cls_statics.p_eigenschaften.p_frm_bedienung_wird_geschlossen = true;

            if (cls_statics.p_eigenschaften.p_frm_extras_optionen != null)
            {
                if (cls_statics.p_eigenschaften.p_frm_extras_optionen.Visible)
                {
                    try
                    {
                        // Control.Invoke runs the close on the thread that owns that form's
                        // handle. If it throws, for example because no handle exists, the error
                        // goes to p_f_err and closing carries on.
                        cls_statics.p_eigenschaften.p_frm_extras_optionen.Invoke
                        (
                            new MethodInvoker(() =>
                            {
                                cls_statics.p_eigenschaften.p_frm_extras_optionen.p_v_frm_close();
                            })
                        );
                    }
                    catch (Exception exc_try)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exc_try, false, true, false, $"{1}");
                    }
                }
            }
            if (cls_statics.p_eigenschaften.p_liste_frm_plausibilitaetspruefung_meldung != null)
            {
                // Each visible plausibility message window is closed in its own try, so one
                // failure does not stop the others.
                foreach (frm_dgv l_item in cls_statics.p_eigenschaften.p_liste_frm_plausibilitaetspruefung_meldung)
                {
                    if (l_item.Visible)
                    {
                        try
                        {
                            l_item.Invoke
                            (
                                new MethodInvoker(() =>
                                {
                                    l_item.p_v_frm_close();
                                })
                            );
                        }
                        catch (Exception exc_try)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exc_try, false, true, false, $"{1}");
                        }
                    }
                }
            }
            if (cls_statics.p_eigenschaften.p_frm_suche_02 != null)
            {
                if (cls_statics.p_eigenschaften.p_frm_suche_02.Visible)
                {
                    try
                    {
                        cls_statics.p_eigenschaften.p_frm_suche_02.Invoke
                        (
                            new MethodInvoker(() =>
                            {
                                cls_statics.p_eigenschaften.p_frm_suche_02.p_v_frm_schliessen();
                            })
                        );
                    }
                    catch (Exception exc_try)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exc_try, false, true, false, $"{1}");
                    }
                }
            }
        }
        private void pr_v_form_closed(Object sender, FormClosedEventArgs e)
        {}
        /// <summary>
        /// Escape only clears the selection. The clear goes through
        /// p_v_lbo_rechnungen_selection_clear, so no window is activated.
        /// </summary>
        private void pr_v_lbo_rechnungen_key_up(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Escape) { return; }

            p_v_lbo_rechnungen_selection_clear();
        }
        /// <summary>
        /// Resets p_stop before use and maps the selected path back to its loaded invoice. Entries
        /// for other files, or with no window or a hidden window, are skipped.
        /// </summary>
        private void pr_v_lbo_rechnungen_selected_index_changed(Object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();

            String l_xml_datei = null;

            Int32 l_try = 0;

            cls_statics.p_eigenschaften.p_stop = false;
            l_xml_datei = String.Empty;
            // Convert.ToString of a null SelectedItem gives an empty string, so with nothing
            // selected only entries with an empty p_xml_datei could match.
            l_xml_datei = Convert.ToString(p_lbo_rechnungen.SelectedItem);

            foreach (cls_rechnung_02 l_item in cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02)
            {
                if (l_item.p_xml_datei != l_xml_datei) { continue; }

                if (l_item.p_frm_rechnung_02 == null) { continue; }

                if (!l_item.p_frm_rechnung_02.Visible) { continue; }

                // A minimized invoice window is restored through its own p_v_frm_bring_to_front,
                // together with the first plausibility message window for the same file. The outer
                // loop then goes on to later entries.
                if (l_item.p_frm_rechnung_02.WindowState == FormWindowState.Minimized)
                {
                    try
                    {
                        l_try += 1;

                        l_item.p_frm_rechnung_02.Invoke
                        (
                            new MethodInvoker(() =>
                            {
                                l_item.p_frm_rechnung_02.p_v_frm_bring_to_front();
                            })
                        );
                    }
                    catch (Exception exc_try)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exc_try, false, true, false, $"{l_try}");
                    }
                    if (cls_statics.p_eigenschaften.p_liste_frm_plausibilitaetspruefung_meldung != null)
                    {
                        foreach (frm_dgv l_item_02 in cls_statics.p_eigenschaften.p_liste_frm_plausibilitaetspruefung_meldung)
                        {
                            if (l_item_02.p_xml_datei == l_item.p_xml_datei)
                            {
                                try
                                {
                                    l_try += 1;

                                    l_item_02.Invoke
                                    (
                                        new MethodInvoker(() =>
                                        {
                                            l_item_02.p_v_frm_bring_to_front();
                                        })
                                    );
                                }
                                catch (Exception exc_try)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exc_try, false, true, false, $"{l_try}");
                                }
                                // Only the first message window whose file matches is brought
                                // forward.
                                break;
                            }
                        }
                    }
                    // The selection is cleared without firing this handler again, so the list
                    // works like a launcher and the same entry can be clicked again.
                    p_v_lbo_rechnungen_selection_clear();
                }
                else
                {
                    // A window that is not minimized is just activated on its own thread. The loop
                    // then stops at the first match.
                    try
                    {
                        l_try += 1;

                        l_item.p_frm_rechnung_02.Invoke
                        (
                            new MethodInvoker(() =>
                            {
                                l_item.p_frm_rechnung_02.Activate();
                            })
                        );
                    }
                    catch (Exception exc_try)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exc_try, false, true, false, $"{l_try}");
                    }
                    p_v_lbo_rechnungen_selection_clear();

                    break;
                }
            }
        }
        /// <summary>
        /// p_v_datei_oeffnen returns the chosen paths or null. Each path is analysed in the order
        /// it was returned.
        /// </summary>
        internal void p_v_ml_datei_oeffnen()
        {
            String[] l_xml_dateien = null;

            l_xml_dateien = null;
            l_xml_dateien = cls_menue_funktionen.p_v_datei_oeffnen(this, true);
            if (l_xml_dateien == null) { return; }

            foreach (String l_item in l_xml_dateien)
            {
                cls_menue_funktionen.p_v_rechnung_analysieren(this, l_item);
            }
        }
        internal void p_v_ml_datei_beenden()
        {
            cls_menue_funktionen.p_v_datei_beenden();

            // Close raises FormClosing, which shuts down the dependent windows.
            this.Close();
        }
        internal void p_v_ml_hilfe_info()
        {
            cls_menue_funktionen.p_v_hilfe_info(this);
        }
        private static FileInfo pr_app_datei_info { get; set;}
        private static String pr_app_pfad { get; set;}
        private static String pr_xml_datei { get; set;}
        /// <summary>
        /// Removes the list entry and the loaded invoice for one file path. A null or empty path
        /// returns at once, before the handler is detached.
        /// </summary>
        internal void p_v_aus_der_liste_entfernen(String l_datei)
        {
            cls_startwerte.p_v_default();

            cls_rechnung_02 l_rechnung_02 = null;

            Int32 l_anzahl_rechnung_02 = 0;
            Int32 l_index_rechnung_02 = 0;

            if (String.IsNullOrEmpty(l_datei)) { return; }

            // Removing the selected item changes the selection. Detaching the handler keeps that
            // from activating another invoice window.
            p_lbo_rechnungen.SelectedIndexChanged -= pr_v_lbo_rechnungen_selected_index_changed;

            l_anzahl_rechnung_02 = 0;
            l_anzahl_rechnung_02 = cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.Count;
            l_index_rechnung_02 = 0;

            // The loop stops right after the first match. This matters because the loop bound was
            // read before the removal, so going on would index past the shortened list.
            for (l_index_rechnung_02 = 0; l_index_rechnung_02 < l_anzahl_rechnung_02; l_index_rechnung_02++)
            {
                l_rechnung_02 = null;

                l_rechnung_02 = cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02[l_index_rechnung_02];

                if (l_rechnung_02.p_xml_datei == l_datei)
                {
                    p_lbo_rechnungen.Items.Remove(l_rechnung_02.p_xml_datei);

                    cls_statics.p_eigenschaften.p_liste_geladene_rechnung_02.Remove(l_rechnung_02);

                    break;
                }
            }
            l_index_rechnung_02 = 0;

            l_rechnung_02 = null;

            // The handler is attached again here, so it stays attached exactly once after every
            // call that passed the empty check.
            p_lbo_rechnungen.SelectedIndexChanged += pr_v_lbo_rechnungen_selected_index_changed;
        }
        /// <summary>
        /// ClearSelected raises SelectedIndexChanged. The handler is detached around it so that
        /// clearing never reopens or activates a window.
        /// </summary>
        internal void p_v_lbo_rechnungen_selection_clear()
        {
            this.p_lbo_rechnungen.SelectedIndexChanged -= this.pr_v_lbo_rechnungen_selected_index_changed;
            this.p_lbo_rechnungen.ClearSelected();
            this.p_lbo_rechnungen.SelectedIndexChanged += this.pr_v_lbo_rechnungen_selected_index_changed;
        }
        /// <summary>
        /// Adds a file path to the list. An empty path sets p_stop through cls_stop.p_f_err.
        /// </summary>
        internal void p_v_lbo_rechnungen_item_hinzufuegen(String l_xml_datei)
        {
            Int32 l_try = 0;
            Int32 l_stop = 0;

            l_stop++;
            if (String.IsNullOrEmpty(l_xml_datei)) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{l_stop}"); }

            // p_stop is shared state, so a true value left by an earlier step also skips the add.
            if (cls_statics.p_eigenschaften.p_stop) { return; }

            try
            {
                l_try += 1;
                p_lbo_rechnungen.Items.Add(l_xml_datei);
            }
            catch (Exception exc_try)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exc_try, false, true, false, $"{l_try}");
            }
        }
        internal void p_v_frm_focus()
        {
            this.Focus();
        }
        protected override void Dispose(Boolean disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Lays out three columns, with 10-pixel margins around a column that stretches. The label
        /// sits in auto-sized row 1, and the list box fills the stretching row 2.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lbo_rechnungen = new ListBox();
            this.lbl_geladene_xml_dateien = new Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();

            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.Controls.Add(this.lbo_rechnungen, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lbl_geladene_xml_dateien, 1, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new Size(384, 211);
            this.tableLayoutPanel1.TabIndex = 0;

            this.lbo_rechnungen.Dock = DockStyle.Fill;
            this.lbo_rechnungen.FormattingEnabled = true;
            this.lbo_rechnungen.HorizontalScrollbar = true;
            this.lbo_rechnungen.IntegralHeight = false;
            this.lbo_rechnungen.Location = new Point(13, 32);
            this.lbo_rechnungen.Name = "lbo_erechnungen";
            this.lbo_rechnungen.Size = new Size(358, 166);
            this.lbo_rechnungen.TabIndex = 3;

            this.lbl_geladene_xml_dateien.AutoSize = true;
            this.lbl_geladene_xml_dateien.Dock = DockStyle.Fill;
            this.lbl_geladene_xml_dateien.Location = new Point(13, 13);
            this.lbl_geladene_xml_dateien.Margin = new Padding(3);
            this.lbl_geladene_xml_dateien.Name = "lbl_geladene_xml_dateien";
            this.lbl_geladene_xml_dateien.Size = new Size(358, 13);
            this.lbl_geladene_xml_dateien.TabIndex = 5;
            this.lbl_geladene_xml_dateien.Text = "Geladene E-Rechnungen";

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(384, 211);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MinimumSize = new Size(400, 250);
            this.Name = "frm_bedienung";
            this.SizeGripStyle = SizeGripStyle.Show;
            this.Text = "frm_bedienung";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
