/*
 * Shows a configurable message dialog: the caller fills the internal properties before showing it,
 * and the Load handler reads them to choose buttons, fonts, which of the label, text box and rich
 * text box are visible, and how large they grow (capped at 1024 by 800). The button handlers write
 * a DialogResult into both the form and p_dialog_result and then close the form. When
 * p_progress_bar_starten is set, a 500 ms timer animates the progress bar, keeps the form centred
 * over a named window, and closes, minimises or restores it according to p_specials. Closing stops
 * that timer and copies a local stop flag into the shared stop flag.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ns_er_viewer.Properties;

namespace ns_er_viewer
{
    public partial class frm_msgbox_v2 : Form
    {
        // Properties

        internal string p_lbl_meldung
        {
            get
            {
                // Reads the label text directly, so Load's visibility and sizing checks see
                // whatever the caller assigned before showing the form.
                return lbl_meldung.Text;
            }
            set
            {
                lbl_meldung.Text = value;
                // Refresh repaints the label immediately, so the new text appears even while the
                // UI thread is busy elsewhere.
                lbl_meldung.Refresh();
            }
        }

        internal string p_tb_anzeigetext
        {
            get
            {
                return tb_meldung.Text;
            }
            set
            {
                tb_meldung.Text = value;
                // Clearing the selection keeps newly assigned text from being shown highlighted.
                tb_meldung.SelectionLength = 0;
                tb_meldung.Refresh();
            }
        }

        /// <summary>
        /// Same pattern as p_tb_anzeigetext, but for the rich text box whose links are handled by
        /// pr_v_rtb_meldung_link_clicked.
        /// </summary>
        internal string p_rtb_meldung
        {
            get
            {
                return rtb_meldung.Text;
            }
            set
            {
                rtb_meldung.Text = value;
                rtb_meldung.SelectionLength = 0;
                rtb_meldung.Refresh();
            }
        }

        /// <summary>
        /// Backing field for p_symbol; only the setter turns the icon into the bitmap shown in
        /// pbo_symbol.
        /// </summary>
        private Icon pr_symbol_var = null;
        internal Icon p_symbol
        {
            get
            {
                return pr_symbol_var;
            }
            set
            {
                pr_symbol_var = value;

                if (value != null)
                {
                    // The picture is only built when p_symbol_anzeigen is already true; if the
                    // order is reversed, the p_symbol_anzeigen setter builds it from the stored
                    // icon instead, so either assignment order ends with the symbol shown.
                    if (p_symbol_anzeigen)
                    {
                        p_bitmap = null; //Null setzen.

                        p_bitmap = p_symbol.ToBitmap();
                        pbo_symbol.Visible = true;
                        pbo_symbol.BackgroundImage = p_bitmap;
                        pbo_symbol.BackgroundImageLayout = ImageLayout.Zoom;
                        // Minimum and maximum are both set to the label's current height, which
                        // makes the picture box a fixed square; with the designer label height of
                        // 27 the symbol is 27 by 27, zoomed to fit.
                        pbo_symbol.MaximumSize = new Size(lbl_meldung.Height, lbl_meldung.Height);
                        pbo_symbol.MinimumSize = new Size(lbl_meldung.Height, lbl_meldung.Height);
                    }
                }
            }
        }

        /// <summary>
        /// Supplies the task state read on each timer tick; with null, the timer only animates and
        /// repositions the form.
        /// </summary>
        internal cls_frm_msgbox_task_stop p_specials { get; set; } = null;

        private bool pr_symbol_anzeigen_var = false;
        internal bool p_symbol_anzeigen
        {
            get
            {
                return pr_symbol_anzeigen_var;
            }
            set
            {
                pr_symbol_anzeigen_var = value;

                if (!value)
                {
                    pbo_symbol.Visible = false;
                }

                // When the flag is true, the bitmap is rebuilt from p_symbol if one is set;
                // otherwise p_bitmap stays null and the box is shown without a background image.
                if (value)
                {
                    pbo_symbol.Visible = true;

                    p_bitmap = null; //Null setzen.

                    if (p_symbol !=  null)
                    {
                        p_bitmap = p_symbol.ToBitmap();
                    }

                    pbo_symbol.Visible = true;
                    pbo_symbol.BackgroundImage = p_bitmap;
                    pbo_symbol.BackgroundImageLayout = ImageLayout.Zoom;
                    pbo_symbol.MaximumSize = new Size(lbl_meldung.Height, lbl_meldung.Height);
                    pbo_symbol.MinimumSize = new Size(lbl_meldung.Height, lbl_meldung.Height);
                }
            }
        }

        /// <summary>
        /// Chooses which buttons Load shows and with what captions; it also decides which
        /// DialogResult the Beenden and Abbrechen buttons produce.
        /// </summary>
        internal pc_enum.std_buttons_v2 p_button_modus_v2 { get; set; } = pc_enum.std_buttons_v2.none; //Tag1 Kodierung des StandardButtons.

        /// <summary>
        /// Picks the button that receives focus in Load; none and ok both focus btn_ok.
        /// </summary>
        internal pc_enum.button_default_modus p_button_default_modus { get; set; } = pc_enum.button_default_modus.none; //Kodierung der Buttonanzeige.

        internal pc_enum.frm_position p_frm_position_modus { get; set; } = pc_enum.frm_position.none; //Kodierung der Formposition zu einem anderen Form.

        /// <summary>
        /// Local stop flag; it is only set in alt_pr_v_position_berechnen and is copied to the
        /// shared stop flag on closing when true.
        /// </summary>
        private bool pr_stop
        {
            get; set;
        } = false;

        /// <summary>
        /// Created in Load only when p_progress_bar_starten is true; it is disposed and reset to
        /// null in FormClosing or FormClosed, whichever runs first with it set.
        /// </summary>
        private Timer pr_timer { get; set; } = null;

        /// <summary>
        /// Mirror of the form's DialogResult, written by the button handlers so callers can read
        /// the choice after closing; it stays None if the form closes any other way.
        /// </summary>
        internal DialogResult p_dialog_result { get; set; } = DialogResult.None;

        /// <summary>
        /// Current progress value, stepped by 5 on each tick and wrapped back to 0 after 100.
        /// </summary>
        private Int32 pr_prozent { get; set; } = 0;

        /// <summary>
        /// Replaces the window icon in Load only when p_icon_anzeigen is true and this is not null.
        /// </summary>
        internal Icon p_icon { get; set; } = null;

        internal Bitmap p_bitmap { get; set; } = null;

        internal String p_titeltext { get; set; } = null;

        internal String p_text_btn_ok { get; set; } = null;

        internal String p_text_btn_beenden { get; set; } = null;

        /// <summary>
        /// Name of the window the dialog is centred over in the VisibleChanged and timer handlers;
        /// if it is empty, the form keeps its own location on VisibleChanged.
        /// </summary>
        internal String p_fenster_name_zum_positionieren { get; set; } = null;

        internal Boolean p_progress_bar_anzeigen { get; set; } = false;

        internal Boolean p_progress_bar_starten { get; set; } = false;

        internal Boolean p_top_most { get; set; } = false;

        /// <summary>
        /// False selects Consolas for the label and text box; true selects MS Sans Serif.
        /// </summary>
        internal Boolean p_anzeigetext_truetype { get; set; } = false;

        internal Boolean p_lbl_meldung_weisser_hintergrund { get; set; } = false;

        internal Boolean p_frm_weisser_hintergrund { get; set; } = false;

        internal Boolean p_icon_anzeigen { get; set; } = false;

        internal Boolean p_controlbox_anzeigen { get; set; } = false;

        /// <summary>
        /// When true, Load widens the minimum form width so the caption text fits with 120 pixels
        /// to spare.
        /// </summary>
        internal Boolean p_titelzeile_text_vollstaendig_sichtbar { get; set; } = false;

        /// <summary>
        /// Zero until Load sets 1024; the sizing code compares against it, so the pr_v_groesse_*
        /// methods only cap sizes correctly after Load has run.
        /// </summary>
        private Int32 pr_frm_breite_max { get; set; } = 0;

        /// <summary>
        /// Zero until Load sets 800; used like pr_frm_breite_max as the height cap for the text
        /// boxes.
        /// </summary>
        private Int32 pr_frm_hoehe_max { get; set; } = 0;

        public frm_msgbox_v2()
        {
            cls_startwerte.p_v_default();

            pr_stop = false;

            // The event hookups below need the controls created by InitializeComponent, so they
            // must stay after this call.
            InitializeComponent();

            //Events
            this.Load += new System.EventHandler(this.p_v_frm_load);
            this.Shown += new System.EventHandler(this.pr_v_frm_shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.pr_v_frm_form_closing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(pr_v_frm_form_closed);
            this.GotFocus += new System.EventHandler(this.pr_v_frm_got_focus);
            this.LostFocus += new System.EventHandler(this.pr_v_frm_lost_focus);
            this.Activated += new System.EventHandler(this.pr_v_frm_activated);
            this.VisibleChanged += new System.EventHandler(this.pr_v_frm_visible_changed);
            this.SizeChanged += new System.EventHandler(this.pr_v_frm_size_changed);
            this.btn_ok.Click += new System.EventHandler(this.pr_v_btn_ok_click);
            this.btn_beenden.Click += new System.EventHandler(this.pr_v_btn_beenden_click);
            this.btn_abbrechen.Click += new System.EventHandler(this.pr_v_btn_abbrechen_click);
            this.btn_zusatzfunktion.Click += new System.EventHandler(this.pr_v_btn_zusatzfunktion_click);
            this.rtb_meldung.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(pr_v_rtb_meldung_link_clicked);

            //Attribute
            this.StartPosition = FormStartPosition.CenterScreen;
            // Default caption from the shared properties; Load applies it only if it is not empty,
            // and a caller may overwrite it before showing the form.
            this.p_titeltext = cls_statics.p_eigenschaften.p_programm_titel;
            this.DoubleBuffered = true;

            this.DialogResult = System.Windows.Forms.DialogResult.None;
            this.Icon = Resources.auge_12;

        } //Ende Konstruktor.

        /// <summary>
        /// Runs once before the form is first shown and turns the caller's properties into the
        /// final layout, so all properties must be set before Show or ShowDialog.
        /// </summary>
        internal void p_v_frm_load(System.Object sender, System.EventArgs e)
        {
            Size size = new Size(0, 0);
            Size size2 = new Size(0, 0);
            Boolean bo_tb_groesser = false;

            cls_startwerte.p_v_default();

            // Unhooks the size handler while the form's size limits are reset below, so
            // p_v_frm_SizeChanged does not resize the text boxes against a half-reset form.
            this.SizeChanged -= new System.EventHandler(this.pr_v_frm_size_changed);

            this.pr_frm_breite_max = 1024;
            this.pr_frm_hoehe_max = 800;
            this.AutoSize = true;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.MinimumSize = new Size(0, 0);
            // A MaximumSize of 0 by 0 removes the maximum, and the small start size lets AutoSize
            // grow the form from its content.
            this.MaximumSize = new Size(0, 0);
            this.Size = new Size(100, 50);

            // All buttons start hidden; each mode below shows only the buttons it needs, and none
            // leaves the button row empty.
            this.btn_ok.Visible = false;
            this.btn_beenden.Visible = false;
            this.btn_abbrechen.Visible = false;
            this.btn_zusatzfunktion.Visible = false;

            if (this.p_button_modus_v2 == pc_enum.std_buttons_v2.none)
            {
                //none.
            }
            else if (this.p_button_modus_v2 == pc_enum.std_buttons_v2.ok)
            {
                this.btn_ok.Visible = true;
                this.btn_ok.Text = "Ok";
            }
            else if (this.p_button_modus_v2 == pc_enum.std_buttons_v2.ja)
            {
                this.btn_ok.Visible = true;
                this.btn_ok.Text = "Ja";
            }
            else if (this.p_button_modus_v2 == pc_enum.std_buttons_v2.nein)
            {
                // Single negative or closing choices use btn_beenden, not btn_abbrechen, so they
                // end through pr_v_btn_beenden_click.
                this.btn_beenden.Visible = true;
                this.btn_beenden.Text = "Nein";
            }
            else if (this.p_button_modus_v2 == pc_enum.std_buttons_v2.abbrechen)
            {
                this.btn_beenden.Visible = true;
                this.btn_beenden.Text = "Abbrechen";
            }
            else if (this.p_button_modus_v2 == pc_enum.std_buttons_v2.beenden)
            {
                this.btn_beenden.Visible = true;
                this.btn_beenden.Text = "Beenden";
            }
            else if (this.p_button_modus_v2 == pc_enum.std_buttons_v2.ja_nein)
            {
                this.btn_ok.Visible = true;
                this.btn_ok.Text = "Ja";
                this.btn_beenden.Visible = true;
                this.btn_beenden.Text = "Nein";
            }
            else if (this.p_button_modus_v2 == pc_enum.std_buttons_v2.ok_beenden)
            {
                this.btn_ok.Visible = true;
                this.btn_ok.Text = "Ok";
                this.btn_beenden.Visible = true;
                this.btn_beenden.Text = "Beenden";
            }
            else if (this.p_button_modus_v2 == pc_enum.std_buttons_v2.ok_abbrechen)
            {
                this.btn_ok.Visible = true;
                this.btn_ok.Text = "Ok";
                this.btn_beenden.Visible = true;
                this.btn_beenden.Text = "Abbrechen";
            }
            else if (this.p_button_modus_v2 == pc_enum.std_buttons_v2.ok_speichern)
            {
                this.btn_ok.Visible = true;
                this.btn_ok.Text = "Ok";
                this.btn_zusatzfunktion.Visible = true;
                this.btn_zusatzfunktion.Text = "Speichern ...";
            }
            else if (this.p_button_modus_v2 == pc_enum.std_buttons_v2.ja_nein_abbrechen)
            {
                this.btn_ok.Visible = true;
                this.btn_ok.Text = "Ja";

                this.btn_beenden.Visible = true;
                this.btn_beenden.Text = "Nein";

                this.btn_abbrechen.Visible = true;
                this.btn_abbrechen.Text = "Abbrechen";
            }
            else if (this.p_button_modus_v2 == pc_enum.std_buttons_v2.erstellen_laden_abbrechen)
            {
                this.btn_ok.Visible = true;
                this.btn_ok.Text = "Erstellen";

                this.btn_beenden.Visible = true;
                this.btn_beenden.Text = "Laden";

                this.btn_abbrechen.Visible = true;
                this.btn_abbrechen.Text = "Abbrechen";
            }


            if (this.p_button_default_modus == pc_enum.button_default_modus.none)
            {
                this.btn_ok.Focus();
            }
            else if (this.p_button_default_modus == pc_enum.button_default_modus.ok)
            {
                this.btn_ok.Focus();
            }
            else if (this.p_button_default_modus == pc_enum.button_default_modus.beenden)
            {
                this.btn_beenden.Focus();
            }
            else if (this.p_button_default_modus == pc_enum.button_default_modus.abbrechen)
            {
                this.btn_abbrechen.Focus();
            }

            // Caller texts applied after the mode switch override the captions the mode just set;
            // empty or null texts keep the mode's captions.
            if (!string.IsNullOrEmpty(this.p_titeltext))
            {
                this.Text = this.p_titeltext;
            }

            if (!string.IsNullOrEmpty(this.p_text_btn_ok))
            {
                this.btn_ok.Text = this.p_text_btn_ok;
            }

            if (!string.IsNullOrEmpty(this.p_text_btn_beenden))
            {
                this.btn_beenden.Text = this.p_text_btn_beenden;
            }

            this.progress_bar.Visible = this.p_progress_bar_anzeigen;

            // The rich text box always uses MS Sans Serif 9.75, independent of
            // p_anzeigetext_truetype.
            this.rtb_meldung.Font = cls_statics.p_font_ms_sans_serif_9_75;

            if (p_anzeigetext_truetype == false)
            {
                this.lbl_meldung.Font = cls_statics.p_font_consolas_9;
                this.tb_meldung.Font = cls_statics.p_font_consolas_9;
            }
            else
            {
                this.lbl_meldung.Font = cls_statics.p_font_ms_sans_serif_9;
                this.tb_meldung.Font = cls_statics.p_font_ms_sans_serif_9;
            }

            if (this.p_icon_anzeigen)
            {
                if (this.p_icon != null)
                {
                    this.Icon = p_icon;
                }
            }

            // Each message control is shown only if its text is non-empty, so a caller can fill
            // any combination of the three.
            this.pbo_symbol.Visible = this.p_symbol_anzeigen;
            this.lbl_meldung.Visible = false;
            this.tb_meldung.Visible = false;
            this.rtb_meldung.Visible = false;

            if (!string.IsNullOrEmpty(this.p_lbl_meldung))
            {
                this.lbl_meldung.Visible = true;
            }

            if (!string.IsNullOrEmpty(p_tb_anzeigetext))
            {
                this.tb_meldung.Visible = true;
            }

            if (!string.IsNullOrEmpty(p_rtb_meldung))
            {
                this.rtb_meldung.Visible = true;
            }

            // Hooked back before the text boxes are measured, so later size changes, including
            // those from the size grip, reach p_v_frm_SizeChanged.
            this.SizeChanged += new System.EventHandler(this.pr_v_frm_size_changed);

            if (!string.IsNullOrEmpty(this.p_lbl_meldung))
            {
                size = new Size();
                // The measured text plus the label padding (3 on each side, 6 in all) plus 2
                // pixels; for text measuring 200 by 15 this gives 208 by 23, set as both minimum
                // and actual size so the Fill dock cannot shrink it.
                size = System.Windows.Forms.TextRenderer.MeasureText(this.lbl_meldung.Text, this.lbl_meldung.Font) + this.lbl_meldung.Padding.Size + new Size(2, 2);

                this.lbl_meldung.MinimumSize = size;
                this.lbl_meldung.Size = size;
                this.lbl_meldung.ForeColor = cls_statics.p_text_farbe_blau;
            }

            if (!string.IsNullOrEmpty(this.p_tb_anzeigetext))
            {
                size = new Size();
                size = System.Windows.Forms.TextRenderer.MeasureText(this.tb_meldung.Text, this.tb_meldung.Font);

                bo_tb_groesser = false;

                // Adds 20 pixels of width and 10 of height to the measured text; text measuring
                // 1500 by 300 gives 1520 by 310.
                this.tb_meldung.MinimumSize = new Size(size.Width + 20, size.Height + 10);
                this.tb_meldung.Size = new Size(size.Width + 20, size.Height + 10);

                size2 = new Size();
                size2 = this.tb_meldung.Size;

                // The height is capped first; MinimumSize is cleared first because a minimum
                // larger than the cap would stop the box from shrinking.
                if (size2.Height > this.pr_frm_hoehe_max)
                {
                    this.tb_meldung.MinimumSize = new Size(0, 0);
                    this.tb_meldung.Size = new Size(size2.Width, this.pr_frm_hoehe_max);
                    bo_tb_groesser = true;
                    this.tb_meldung.Refresh();
                }

                size2 = new Size();
                size2 = this.tb_meldung.Size;

                // The width is re-read after any height cap, so both limits can apply; in the 1520
                // by 310 example only the width is cut, to 1024 by 310.
                if (size2.Width > this.pr_frm_breite_max)
                {
                    this.tb_meldung.MinimumSize = new Size(0, 0);
                    this.tb_meldung.Size = new Size(this.pr_frm_breite_max, size2.Height);
                    bo_tb_groesser = true;
                    this.tb_meldung.Refresh();
                }

                size2 = new Size();
                size2 = this.tb_meldung.Size;

                // An oversized text box gets both scroll bars, and the form stops autosizing and
                // takes its current size as its minimum; the size grip lets the user enlarge it
                // from there.
                if (bo_tb_groesser)
                {
                    this.tb_meldung.ScrollBars = ScrollBars.Both;

                    size2 = new Size();
                    size2 = this.Size;

                    this.AutoSize = false;
                    this.MinimumSize = size2;
                    this.SizeGripStyle = SizeGripStyle.Show;
                }

                this.tb_meldung.ForeColor = cls_statics.p_text_farbe_blau;
                this.tb_meldung.Select(0, 0);
                this.tb_meldung.SelectionLength = 0;
            }

            if (!string.IsNullOrEmpty(this.p_rtb_meldung))
            {
                size = new Size();
                size = System.Windows.Forms.TextRenderer.MeasureText(this.rtb_meldung.Text, this.rtb_meldung.Font);

                bo_tb_groesser = false;

                // Same sizing as the text box, but with 30 pixels of extra width instead of 20.
                this.rtb_meldung.MinimumSize = new Size(size.Width + 30, size.Height + 10);
                this.rtb_meldung.Size = new Size(size.Width + 30, size.Height + 10);

                size2 = new Size();
                size2 = this.rtb_meldung.Size;

                if (size2.Height > this.pr_frm_hoehe_max)
                {
                    this.rtb_meldung.MinimumSize = new Size(0, 0);
                    this.rtb_meldung.Size = new Size(size2.Width, this.pr_frm_hoehe_max);
                    bo_tb_groesser = true;
                    this.rtb_meldung.Refresh();
                }

                size2 = new Size();
                size2 = this.rtb_meldung.Size;

                if (size2.Width > this.pr_frm_breite_max)
                {
                    this.rtb_meldung.MinimumSize = new Size(0, 0);
                    this.rtb_meldung.Size = new Size(this.pr_frm_breite_max, size2.Height);
                    bo_tb_groesser = true;
                    this.rtb_meldung.Refresh();
                }

                size2 = new Size();
                size2 = this.rtb_meldung.Size;

                if (bo_tb_groesser)
                {
                    this.rtb_meldung.ScrollBars = RichTextBoxScrollBars.Both;

                    size2 = new Size();
                    size2 = this.Size;

                    this.AutoSize = false;
                    this.MinimumSize = size2;
                    this.SizeGripStyle = SizeGripStyle.Show;
                }

                this.rtb_meldung.ForeColor = cls_statics.p_text_farbe_blau;
                this.rtb_meldung.Select(0, 0);
                this.rtb_meldung.SelectionLength = 0;
            }

            if (this.p_frm_weisser_hintergrund)
            {
                this.BackColor = Color.White;
                this.tlp_buttons.BackColor = System.Drawing.SystemColors.Control;
            }

            if (this.p_lbl_meldung_weisser_hintergrund)
            {
                this.lbl_meldung.BackColor = Color.White;
            }

            if (!this.p_controlbox_anzeigen)
            {
                // The control box stays visible in both branches, so a dialog without buttons can
                // still be closed.
                this.ControlBox = true;     //Da der Dialog evtl zu kurz ist, 
                                            //um noch buttons anzuzeigen.
            }
            else
            {
                this.ControlBox = true;
            }

            // The timer only runs when progress is requested; its ticks drive the bar, the
            // repositioning and the p_specials checks.
            if (this.p_progress_bar_starten)
            {
                this.pr_timer = null;

                this.pr_timer = new Timer();
                this.pr_timer.Interval = 500;
                this.pr_timer.Tick += new System.EventHandler(this.pr_v_timer_Tick);
                this.pr_timer.Start();

                // TopMost is forced here and on every tick, since other windows coming forward
                // could otherwise cover the progress dialog.
                if (this.p_top_most)
                {
                    TopMost = true;
                }
            }

            if (this.p_titelzeile_text_vollstaendig_sichtbar)
            {
                size = new Size();
                // Measured with the form font; a caption measuring 300 pixels raises the minimum
                // width to 420 unless it is already larger.
                size = System.Windows.Forms.TextRenderer.MeasureText(this.Text, this.Font);

                if (this.MinimumSize.Width < (size.Width + 120))
                {
                    this.MinimumSize = new Size(size.Width + 120, this.MinimumSize.Height);
                }
            }

        } //Ende Methode.

        private void pr_v_frm_shown(System.Object sender, System.EventArgs e)
        {
            // Pulls the dialog to the foreground once it is first displayed.
            cls_frm_code.p_v_frm_in_den_vordergrund(this);

            //Durch drag and drop ist eine Markierung nach dem Aufruf des Forms einzelne Zeichen markiert.
            //Um das zu entfernen ist das hier erforderlich.
            tb_meldung.SelectionLength = 0;
        } //Ende Methode.

        /// <summary>
        /// Stops the timer before the form goes away so no tick runs against a closing form; a
        /// failure is reported and still ends with pr_timer set to null.
        /// </summary>
        private void pr_v_frm_form_closing(System.Object sender, FormClosingEventArgs e)
        {
            cls_startwerte.p_v_default();

            if (this.pr_timer != null)
            {
                try
                {
                    this.pr_timer.Stop();
                    this.pr_timer.Dispose();
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, "" + 1);
                }
                this.pr_timer = null;
            }

            // Only a true local stop is forwarded; a false value never clears a stop flag that is
            // already set in the shared properties.
            if (pr_stop)
            {
                cls_statics.p_eigenschaften.p_stop = pr_stop;
            }
        } //Ende Methode.

        /// <summary>
        /// Repeats the timer cleanup for closes that do not pass through FormClosing with a timer
        /// still set; after FormClosing has run, pr_timer is already null and this block is
        /// skipped.
        /// </summary>
        private void pr_v_frm_form_closed(System.Object sender, FormClosedEventArgs e)
        {
            cls_startwerte.p_v_default();

            if (pr_timer != null)
            {
                try
                {
                    this.pr_timer.Stop();
                    this.pr_timer.Dispose();
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, "" + 1);
                }
                this.pr_timer = null;
            }
        }

        private void pr_v_frm_got_focus(System.Object sender, System.EventArgs e)
        {
        } //Ende Methode.

        private void pr_v_frm_lost_focus(System.Object sender, System.EventArgs e)
        {
            //Durch drag and drop ist eine Markierung nach dem Aufruf des Forms einzelne Zeichen markiert.
            //Um das zu entfernen ist das hier erforderlich.
            tb_meldung.SelectionLength = 0;
        } //Ende Methode.

        private void pr_v_frm_activated(System.Object sender, System.EventArgs e)
        {
            //Durch drag and drop ist eine Markierung nach dem Aufruf des Forms einzelne Zeichen markiert.
            //Um das zu entfernen ist das hier erforderlich.
            tb_meldung.SelectionLength = 0;
        } //Ende Methode.

        /// <summary>
        /// Runs on every show or hide and re-centres the dialog over the named window each time.
        /// </summary>
        private void pr_v_frm_visible_changed(System.Object sender, System.EventArgs e)
        {
            cls_startwerte.p_v_default();

            this.StartPosition = FormStartPosition.CenterScreen;

            Point point = new Point();

            Point point2 = new Point();

            point = new Point(this.Location.X, this.Location.Y);

            // Without a window name the form stays at its current location.
            if (!string.IsNullOrEmpty(this.p_fenster_name_zum_positionieren))
            {
                point2 = new Point();
                point2 = cls_frm_code.p_f_position_berechnen(this, this.p_fenster_name_zum_positionieren, pc_enum.frm_position.mittig);

                // A result of 0,0 is taken as a failed lookup, so the current location is kept; a
                // target window whose computed position really is 0,0 is treated the same way.
                if (point2.X == 0 && point2.Y == 0)
                {
                    //Fehlgeschlagen.
                }
                else
                {
                    point = point2;
                }
            }

            this.Location = point;
            tb_meldung.SelectionLength = 0;

            this.Refresh();
        } //Ende Methode.

        private void pr_v_frm_size_changed(System.Object sender, System.EventArgs e)
        {
            p_v_frm_SizeChanged();
        } //Ende Methode.

        /// <summary>
        /// Shrinks an oversized text box or rich text box to fit the form after a resize; a box
        /// exactly at the 1024 by 800 cap is not touched, because only sizes above the cap are
        /// handled.
        /// </summary>
        internal void p_v_frm_SizeChanged()
        {
            cls_startwerte.p_v_default();

            Size size = new Size(0, 0);

            if (!string.IsNullOrEmpty(this.p_tb_anzeigetext))
            {
                size = new Size();
                size = this.tb_meldung.Size;

                if (size.Width > this.pr_frm_breite_max || size.Height > this.pr_frm_hoehe_max)
                {
                    // The box becomes the form size minus 65 by 100 for the surrounding margins
                    // and button row; a form of 1100 by 850 gives a box of 1035 by 750.
                    this.tb_meldung.Size = new Size(this.Size.Width - 65, this.Size.Height - 100);
                }
            }

            if (!string.IsNullOrEmpty(this.p_rtb_meldung))
            {
                size = new Size();
                size = this.rtb_meldung.Size;

                if (size.Width > this.pr_frm_breite_max || size.Height > this.pr_frm_hoehe_max)
                {
                    this.rtb_meldung.Size = new Size(this.Size.Width - 65, this.Size.Height - 100);
                }
            }
        } //Ende Methode.

        /// <summary>
        /// Saves the plain text box content to a file chosen by the user; only the ok_speichern
        /// mode does anything.
        /// </summary>
        private void pr_v_btn_zusatzfunktion_click(System.Object sender, System.EventArgs e)
        {
            cls_startwerte.p_v_default();

            string path = null;
            Boolean bo_ausgefuehrt = false;
            Boolean bo_anzeige = false;
            Int32 activity = 0;
            Byte kcb_start = 0;
            Byte kci_ende = 0;

            kcb_start = 1;
            kci_ende = 1;

            // Start and end are both 1, so the loop body runs once; it exists so that break can
            // skip the remaining steps after a failure or a stop.
            for (var i = kcb_start; i == kci_ende; i++)
            {
                if (this.p_button_modus_v2 == pc_enum.std_buttons_v2.ok_speichern)
                {
                    path = "";
                    // An empty result, for example after the save dialog is cancelled, counts as
                    // failure step 1 and ends the handler.
                    path = cls_allgemeine.p_f_datei_speichern_unter("", ".txt");

                    activity = activity + 1;

                    if (string.IsNullOrEmpty(path))
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + activity);
                    }

                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    bo_ausgefuehrt = false;
                    // Only p_tb_anzeigetext is written, with the system default encoding; text
                    // shown in the label or rich text box is not saved.
                    bo_ausgefuehrt = cls_datei.p_f_datei_schreiben(path, this.p_tb_anzeigetext, System.Text.Encoding.Default);

                    activity = activity + 1;

                    if (!bo_ausgefuehrt)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + activity);
                    }

                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    bo_anzeige = false;
                    // A failed success message counts as step 3; activity numbers the steps 1 to 3
                    // so the error report shows which one failed.
                    bo_anzeige = cls_meldungen.p_f_datei_speichern_erfolgfreich_meldung(path);

                    activity = activity + 1;

                    if (!bo_anzeige)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + activity);
                    }

                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }
            }
        } //Ende Methode.

        /// <summary>
        /// OK is recorded in both places, whatever caption the mode gave the button (Ok, Ja or
        /// Erstellen).
        /// </summary>
        private void pr_v_btn_ok_click(System.Object sender, System.EventArgs e)
        {
            cls_startwerte.p_v_default();

            this.DialogResult = DialogResult.OK;
            p_dialog_result = this.DialogResult;

            this.Close();
        } //Ende Methode.

        private void pr_v_btn_beenden_click(System.Object sender, System.EventArgs e)
        {
            cls_startwerte.p_v_default();

            // In ja_nein_abbrechen this button means No; in every other mode, including ja_nein
            // where it reads Nein, it yields Abort.
            if (this.p_button_modus_v2 == pc_enum.std_buttons_v2.ja_nein_abbrechen)
            {
                this.DialogResult = DialogResult.No;
                p_dialog_result = this.DialogResult;
            }
            else if (!(this.p_button_modus_v2 == pc_enum.std_buttons_v2.ja_nein_abbrechen))
            {
                this.DialogResult = DialogResult.Abort;
                p_dialog_result = this.DialogResult;
            }

            this.Close();
        } //Ende Methode.

        private void pr_v_btn_abbrechen_click(System.Object sender, System.EventArgs e)
        {
            cls_startwerte.p_v_default();

            // Abort is only recorded for ja_nein_abbrechen; in erstellen_laden_abbrechen the form
            // closes with p_dialog_result left at its previous value, None unless set before.
            if (this.p_button_modus_v2 == pc_enum.std_buttons_v2.ja_nein_abbrechen)
            {
                this.DialogResult = DialogResult.Abort;
                p_dialog_result = this.DialogResult;
            }

            this.Close();
        } //Ende Methode.

        /// <summary>
        /// Runs every 500 ms while the timer is active.
        /// </summary>
        private void pr_v_timer_Tick(System.Object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();


            // Values run 5, 10, up to 100; the next step gives 105, which wraps to 0, so the bar
            // stays within the default 0 to 100 range and one cycle takes 21 ticks, about 10.5
            // seconds.
            this.pr_prozent = this.pr_prozent + 5;

            if (this.pr_prozent > 100)
            {
                this.pr_prozent = 0;
            }

            this.progress_bar.Value = this.pr_prozent;
            this.progress_bar.Refresh();

            // The form is re-centred over the named window on every tick, so it follows that
            // window while it moves.
            this.Location = cls_frm_code.p_f_position_berechnen(this, p_fenster_name_zum_positionieren, pc_enum.frm_position.mittig);

            if (p_top_most)
            {
                TopMost = true;
            }

            this.Refresh();

            // The task state is polled here rather than pushed, so a finished task closes the
            // dialog within about half a second.
            if (this.p_specials != null)
            {
                // wenn Task beendet ist, msgbox schließen
                if (this.p_specials.p_task_ist_fertig)
                {
                    this.Close();
                }

                // Fenster ausblenden / verbergen
                if (!this.p_specials.p_frm_anzeigen)
                {
                    this.WindowState = FormWindowState.Minimized;
                }

                // Fenster einblenden / anzeigen
                if (this.p_specials.p_frm_anzeigen)
                {
                    this.WindowState = FormWindowState.Normal;
                }
            }

        } //Ende Methode.

        /// <summary>
        /// The handler opens the link text from the event, starting at its first "http", or else
        /// its first "www", up to the end of that line.
        /// </summary>
        private void pr_v_rtb_meldung_link_clicked(object sender, LinkClickedEventArgs e)
        {
            cls_startwerte.p_v_default();

            String ls_gefunden = null;
            String ls_id;
            Int32 li_code = 0;

            ls_gefunden = string.Empty;
            // The link text from the rich text box may hold more than the address, so the address
            // is searched inside it.
            ls_gefunden = e.LinkText;

            if (string.IsNullOrEmpty(ls_gefunden))
            {
                return;
            }

            li_code = 0;
            // "http" is searched first; "www" is only tried when there is no "http" at all, and
            // the handler returns without action if neither occurs.
            li_code = ls_gefunden.IndexOf("http");

            if(li_code < 0)
            {
                li_code = 0;
                li_code = ls_gefunden.IndexOf("www");
            }

            if(li_code < 0)
            {
                return;
            }

            ls_id = string.Empty;

            ls_gefunden = ls_gefunden.Substring(li_code);

            li_code = 0;
            // Cuts the text at the first line break: if the remaining text has "\n" at index 12,
            // its first 12 characters are kept; with no line break, or one at index 0, the
            // remaining text is used as it is.
            li_code = ls_gefunden.IndexOf("\n");

            if(li_code < 0)
            {
                ls_id = ls_gefunden;
            }

            if(li_code > 0)
            {
                ls_gefunden = ls_gefunden.Substring(0, li_code);
            }

            try
            {
                // The remaining text is passed to the shell to open; a failure is reported and the
                // shared stop flag gets the result of the error report.
                Process.Start(ls_gefunden);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, "" + 1);
            }
        } //Ende Methode.

        /// <summary>
        /// Repeats Load's label sizing: measured text plus padding plus 2 pixels, fixed as both
        /// minimum and actual size.
        /// </summary>
        private void pr_v_groesse_lbl_berechnen()
        {
            cls_startwerte.p_v_default();

            Size size;

            size = new Size();
            size = TextRenderer.MeasureText(this.lbl_meldung.Text, this.lbl_meldung.Font) + this.lbl_meldung.Padding.Size + new Size(2, 2);

            this.lbl_meldung.MinimumSize = size;
            this.lbl_meldung.Size = size;
            this.lbl_meldung.ForeColor = cls_statics.p_text_farbe_blau;
        } //Ende Methode.

        /// <summary>
        /// Repeats Load's text box sizing so it can run again after the text changes; it depends on
        /// the maximums set in Load.
        /// </summary>
        private void pr_v_groesse_tb_berechnen()
        {
            cls_startwerte.p_v_default();

            Size size = new Size(0, 0);
            Size size2 = new Size(0, 0);
            Boolean bo_tb_groesser = false;

            size = new Size();
            size = System.Windows.Forms.TextRenderer.MeasureText(this.tb_meldung.Text, this.tb_meldung.Font);

            bo_tb_groesser = false;

            this.tb_meldung.MinimumSize = new Size(size.Width + 20, size.Height + 10);
            this.tb_meldung.Size = new Size(size.Width + 20, size.Height + 10);

            size2 = new Size();
            size2 = this.tb_meldung.Size;

            if (size2.Height > this.pr_frm_hoehe_max)
            {
                this.tb_meldung.MinimumSize = new Size(0, 0);
                this.tb_meldung.Size = new Size(size2.Width, this.pr_frm_hoehe_max);
                bo_tb_groesser = true;
                this.tb_meldung.Refresh();

                // Here the size is re-read inside the branch, so the width check sees the capped
                // height, just as Load gets by re-reading after the branch.
                size2 = new Size();
                size2 = this.tb_meldung.Size;
            }

            if (size2.Width > this.pr_frm_breite_max)
            {
                this.tb_meldung.MinimumSize = new Size(0, 0);
                this.tb_meldung.Size = new Size(this.pr_frm_breite_max, size2.Height);
                bo_tb_groesser = true;
                this.tb_meldung.Refresh();

                size2 = new Size();
                size2 = this.tb_meldung.Size;
            }

            size2 = new Size();
            size2 = this.tb_meldung.Size;

            if (bo_tb_groesser)
            {
                this.tb_meldung.ScrollBars = ScrollBars.Both;

                size2 = new Size();
                size2 = this.Size;

                this.AutoSize = false;
                this.MinimumSize = size2;
                this.SizeGripStyle = SizeGripStyle.Show;
            }

            this.tb_meldung.ForeColor = cls_statics.p_text_farbe_blau;
            this.tb_meldung.Select(0, 0);
            this.tb_meldung.SelectionLength = 0;
        } //Ende Methode.

        /// <summary>
        /// Same as pr_v_groesse_tb_berechnen for the rich text box, with 30 pixels of extra width;
        /// unlike Load it leaves the text colour as it is.
        /// </summary>
        private void pr_v_groesse_rtb_berechnen()
        {
            cls_startwerte.p_v_default();

            Size size = new Size(0, 0);
            Size size2 = new Size(0, 0);
            Boolean bo_rtb_groesser = false;

            size = new Size();
            size = System.Windows.Forms.TextRenderer.MeasureText(this.rtb_meldung.Text, this.rtb_meldung.Font);

            bo_rtb_groesser = false;

            this.rtb_meldung.MinimumSize = new Size(size.Width + 30, size.Height + 10);
            this.rtb_meldung.Size = new Size(size.Width + 30, size.Height + 10);

            size2 = new Size();
            size2 = this.rtb_meldung.Size;

            if (size2.Height > this.pr_frm_hoehe_max)
            {
                this.rtb_meldung.MinimumSize = new Size(0, 0);
                this.rtb_meldung.Size = new Size(size2.Width, this.pr_frm_hoehe_max);
                bo_rtb_groesser = true;
                this.rtb_meldung.Refresh();
            }

            size2 = new Size();
            size2 = this.rtb_meldung.Size;

            if (size2.Width > this.pr_frm_breite_max)
            {
                this.rtb_meldung.MinimumSize = new Size(0, 0);
                this.rtb_meldung.Size = new Size(this.pr_frm_breite_max, size2.Height);
                bo_rtb_groesser = true;
                this.rtb_meldung.Refresh();
            }

            size2 = new Size();
            size2 = this.rtb_meldung.Size;

            if (bo_rtb_groesser)
            {
                this.rtb_meldung.ScrollBars = RichTextBoxScrollBars.Both;

                size2 = new Size();
                size2 = this.Size;

                this.AutoSize = false;
                this.MinimumSize = size2;
                this.SizeGripStyle = SizeGripStyle.Show;
            }

            this.rtb_meldung.Select(0, 0);
            this.rtb_meldung.SelectionLength = 0;
        } //Ende Methode.

        /// <summary>
        /// Centres the form over a window rectangle read into p_struct_frm_rechteck, falling back
        /// to a fixed or screen-centred position.
        /// </summary>
        private void alt_pr_v_position_berechnen()
        {
            NativeMethods.p_struct_frm_rechteck struct_frm_rechteck = default(NativeMethods.p_struct_frm_rechteck);
            Single l_mitte_x = 0;
            Single l_mitte_y = 0;
            Single w_mitte_x = 0;
            Single w_mitte_y = 0;
            Single lw = 0;
            Single l_hoehe = 0;
            Single sum = 0;
            Boolean bo_ausgefuehrt = false;
            Int32 activity = 0;
            Byte kcb_start = 0;
            Byte kci_ende = 0;

            kcb_start = 1;
            kci_ende = 1;

            // A single-pass loop again, so each break ends the method early.
            for (var i = kcb_start; i == kci_ende; i++)
            {
                if (string.IsNullOrEmpty(this.p_fenster_name_zum_positionieren))
                {
                    // Without a window name, a manually placed form goes to 5,5 and a form with
                    // any other start position is left as it is.
                    if (this.StartPosition == FormStartPosition.Manual)
                    {
                        this.Left = 5;
                        this.Top = 5;
                    }

                    break;
                }

                try
                {
                    bo_ausgefuehrt = false;
                    struct_frm_rechteck = new NativeMethods.p_struct_frm_rechteck(0, 0, 0, 0);
                    bo_ausgefuehrt = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, "" + 1);
                }

                if (this.pr_stop)
                {
                    break;
                }

                activity = activity + 1;

                if (!bo_ausgefuehrt)
                {
                    pr_stop = cls_stop.p_f_err(true, true, false, this + " - " + activity);
                }

                if (this.pr_stop)
                {
                    break;
                }

                // All four rectangle edges below zero are taken as no usable rectangle, and the
                // form falls back to being centred on the screen.
                if (struct_frm_rechteck.p_left < 0)
                {
                    if (struct_frm_rechteck.p_right < 0)
                    {
                        if (struct_frm_rechteck.p_top < 0)
                        {
                            if (struct_frm_rechteck.p_bottom < 0)
                            {
                                this.StartPosition = FormStartPosition.CenterScreen;
                                break;
                            }
                        }
                    }
                }

                l_mitte_x = 0;
                l_mitte_x = struct_frm_rechteck.p_left;

                l_mitte_y = 0;
                l_mitte_y = struct_frm_rechteck.p_top;

                w_mitte_x = 0;
                w_mitte_x = struct_frm_rechteck.p_bottom;

                w_mitte_y = 0;
                w_mitte_y = struct_frm_rechteck.p_right;

                sum = 0;
                sum = sum + l_mitte_x + l_mitte_y + w_mitte_x + w_mitte_y;

                // A rectangle whose four values add up to 0 is also taken as no position, and the
                // form is not moved.
                if (sum == 0)
                {
                    break;
                }

                lw = 0;
                // Despite the variable names, lw is bottom minus top (the height) and l_hoehe is
                // right minus left (the width) of the target rectangle.
                lw = w_mitte_x - l_mitte_y;

                l_hoehe = 0;
                l_hoehe = w_mitte_y - l_mitte_x;

                // Centre of the target minus half the form size; for a rectangle of 100,50 to
                // 900,650 and a 300 by 200 form, Left is 100 + 400 - 150 = 350 and Top is 50 + 300
                // - 100 = 250.
                this.Left = cls_konvertierung.p_f_convert_to_int(l_mitte_x + (l_hoehe / 2) - (this.Width / 2));
                this.Top = cls_konvertierung.p_f_convert_to_int(l_mitte_y + (lw / 2) - (this.Height / 2));

                // Negative positions, which occur when the form is larger than the target window
                // near the screen edge, are clamped to 0.
                if (this.Left < 0)
                {
                    this.Left = 0;
                }

                if (this.Top < 0)
                {
                    this.Top = 0;
                }
            }
        } //Ende Methode.
    }
}
