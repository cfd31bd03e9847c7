/*
 * Implements a configurable message dialog. Callers set the internal properties before showing the
 * form: texts for a label, a TextBox and a RichTextBox, the button set, symbol, fonts,
 * backgrounds, progress bar and target window. The Load handler then turns those settings into
 * visible controls and sizes. Each text control appears only when its text is non-empty, is
 * measured with TextRenderer and is capped at 1024 by 800 pixels; once a cap is hit, the form
 * switches to manual resizing with scrollbars. The button handlers copy the chosen DialogResult
 * into p_dialog_result before closing. When the progress bar is started, a 500 ms timer animates
 * it, repositions the form and polls p_specials, and both closing handlers stop and dispose that
 * timer.
 */
using System;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;

namespace ns_er_viewer
    {
    /// <summary>Eine Meldungsbox für frei wählbare Texte. </summary>
    public partial class frm_msgbox : Form
        {
        #region Definiton von

        #region Definition von Properties

        #region Definition von p_specials. Sonderwünsche.
        /// <summary>Definiert Eigenschaften des Forms. </summary>
        internal cls_frm_msgbox_task_stop p_specials { get; set; } = null;
        #endregion Definition von p_specials. Sonderwünsche.

        #region Definition von p_button_modus
        /// <summary>Definiert welche Buttons angezeigt werden. </summary>
        internal pc_enum.std_buttons p_button_modus { get; set; } = pc_enum.std_buttons.none;
        #endregion Definition von p_button_modus

        #region Definition von p_button_default_modus
        /// <summary>Definiert den Default markierten Button. </summary>
        internal pc_enum.button_default_modus p_button_default_modus { get; set; } = pc_enum.button_default_modus.none;

        #endregion Definition von p_button_default_modus

        #region Definition von p_frm_position_modus
        /// <summary>Definition Positionssteueung. </summary>
        internal pc_enum.frm_position p_frm_position_modus { get; set; } = pc_enum.frm_position.none;

        #endregion Definition von p_frm_position_modus

        #region Definiton von p_dialog_result
        /// <summary>Definition der Rückgabe von DialogResult</summary>
        internal DialogResult p_dialog_result { get; set; } = DialogResult.None;
        #endregion Definiton von p_dialog_result

        #region Definiton von p_lbl_meldung
        /// <summary>Definition des Textes im Label (Meldungstext). </summary>
        internal string p_lbl_meldung
            {
            // Reads lbl_meldung directly, so the text can be set at any time after construction.
            // The Load handler shows the label only when this text is non-empty and sizes the
            // label from it.
            get
                {
                return lbl_meldung.Text;
                }
            set
                {
                lbl_meldung.Text = value;
                // Refresh repaints the label immediately instead of waiting for the next paint
                // cycle, so a change made while the dialog is already open shows at once.
                lbl_meldung.Refresh();
                }
            }
        #endregion Definiton von p_lbl_meldung

        #region Definiton von p_tb_anzeigetext
        /// <summary>Definition des Anzeigetextes eines TextBox-Controls. </summary>
        internal string p_tb_anzeigetext
            {
            // Reads and writes tb_meldung directly. Load shows the TextBox only for a non-empty
            // value and sizes it from the measured text, and several handlers clear its selection
            // again.
            get
                {
                return tb_meldung.Text;
                }
            set
                {
                tb_meldung.Text = value;
                // SelectionLength 0 removes any highlight on the newly assigned text, so the
                // message is not displayed as selected.
                tb_meldung.SelectionLength = 0;
                tb_meldung.Refresh();
                }
            }
        #endregion Definiton von p_tb_anzeigetext

        #region Definiton von p_rtb_dalog_meldung
        /// <summary>Definition des Anzeigetextes eines RichTextBox-Controls. </summary>
        internal string p_rtb_meldung
            {
            // Reads and writes rtb_meldung directly. Load shows the RichTextBox only for a
            // non-empty value, and links clicked in it are handled by
            // pr_v_rtb_meldung_link_clicked.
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
        #endregion Definiton von p_rtb_dalog_meldung

        #region Definiton von p_icon
        /// <summary>Definition des Form.Icon. </summary>
        internal Icon p_icon { get; set; } = null;
        #endregion Definiton von p_icon

        #region Definiton von p_bitmap
        /// <summary>Definition des Bitmaps des Symbols. </summary>
        internal Bitmap p_bitmap { get; set; } = null;
        #endregion Definiton von p_bitmap

        #region Definiton von p_titeltext
        /// <summary>Definition des Form-Textes (Titel). </summary>
        internal string p_titeltext { get; set; } = null;
        #endregion Definiton von p_titeltext

        #region Definiton von p_text_btn_ok
        /// <summary>Definition des Buttontextes von btn_ok. </summary>
        internal string p_text_btn_ok { get; set; } = null;
        #endregion Definiton von p_text_btn_ok

        #region Definiton von p_text_btn_beenden
        /// <summary>Definition des Buttontextes von btn_beenden. </summary>
        internal string p_text_btn_beenden { get; set; } = null;
        #endregion Definiton von p_text_btn_beenden

        #region Definiton von p_fenster_name_zum_positionieren
        /// <summary>Definition des Fenster-Namens. </summary>
        internal string p_fenster_name_zum_positionieren { get; set; } = null;
        #endregion Definiton von p_fenster_name_zum_positionieren

        #region Definiton von p_symbol
        /// <summary>Definition des Symbols. </summary>
        internal Icon p_symbol
            {
            get
                {
                // Returns the stored Icon. The image actually drawn is p_bitmap, which only this
                // property's setter and the p_symbol_anzeigen setter rebuild.
                return pr_symbol_var;
                }
            set
                {
                // Assigning null stores null but leaves pbo_symbol and p_bitmap as they were. Only
                // a non-null icon, with p_symbol_anzeigen already true, rebuilds the picture.
                pr_symbol_var = value;
                if (value != null)
                    {
                    if (p_symbol_anzeigen)
                        {
                        p_bitmap = null;

                        p_bitmap = p_symbol.ToBitmap();

                        pbo_symbol.Visible = true;

                        pbo_symbol.BackgroundImage = p_bitmap;

                        pbo_symbol.BackgroundImageLayout = ImageLayout.Zoom;
                        // The picture box is locked to a square whose side is the label height at
                        // the moment of assignment. For example, a 20-pixel-high label gives a 20
                        // by 20 box with the icon zoomed into it. The label sizing in Load does
                        // not touch this square afterwards.
                        pbo_symbol.MaximumSize = new Size(lbl_meldung.Height, lbl_meldung.Height);
                        pbo_symbol.MinimumSize = new Size(lbl_meldung.Height, lbl_meldung.Height);
                        }
                    }
                }
            }
        #endregion Definiton von p_symbol

        #region Definiton von pr_symbol_var
        /// <summary>Interne Speichervariable der Eigenschaft p_symbol. </summary>
        private Icon pr_symbol_var = null;
        #endregion Definiton von pr_symbol_var

        #region Definiton von p_symbol_anzeigen
        /// <summary>Definition der Anzeige des Symbols. </summary>
        internal bool p_symbol_anzeigen
            {
            get
                {
                return pr_symbol_anzeigen_var;
                }
            set
                {
                // Works whether or not p_symbol is set yet. With no icon, p_bitmap becomes null
                // and the box is shown empty, and a later p_symbol assignment fills it because
                // this flag is then true. The two properties can therefore be set in either order.
                pr_symbol_anzeigen_var = value;
                if (value == false)
                    {
                    // Hiding only changes visibility; the stored icon and p_bitmap are kept and
                    // reappear when the flag is set back to true.
                    pbo_symbol.Visible = false;
                    }
                if (value == true)
                    {
                    pbo_symbol.Visible = true;

                    p_bitmap = null;
                    if (p_symbol != null)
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

        #endregion Definiton von p_symbol_anzeigen

        #region Definiton von pr_symbol_anzeigen_var
        /// <summary>Interne Speichervariable der Eigenschaft p_symbol_anzeigen</summary>
        private Boolean pr_symbol_anzeigen_var = false;

        #endregion Definiton von pr_symbol_anzeigen_var

        #region Definiton von p_progress_bar_anzeigen
        /// <summary>Definition der Anzeige der Progressbar. </summary>
        internal bool p_progress_bar_anzeigen { get; set; } = false;
        #endregion Definiton von p_progress_bar_anzeigen

        #region Definiton von p_progress_bar_starten
        /// <summary>Definition des Startens der Progressbar. Die Bar tickt dann in einer endlosschleife bis der Dialog geschlossen wird. </summary>

        internal bool p_progress_bar_starten { get; set; } = false;

        #endregion Definiton von p_progress_bar_starten

        #region Definiton von p_frm_in_den_vordergrund
        /// <summary>Definiton des Fensters nach vorne holen.</summary>
        internal bool p_top_most { get; set; } = false;
        #endregion Definiton von p_frm_in_den_vordergrund

        #region Definiton von p_anzeigetext_truetype
        /// <summary>Anzeigetext ist truetype</summary>
        internal bool p_anzeigetext_truetype { get; set; } = false;
        #endregion Definiton von p_anzeigetext_truetype

        #region Definiton von p_lbl_meldung_weisser_hintergrund
        /// <summary>Definition des Hintergrundes des Label auf Weiß.</summary>
        internal bool p_lbl_meldung_weisser_hintergrund { get; set; } = false;
        #endregion Definiton von p_lbl_meldung_weisser_hintergrund

        #region Definiton von p_frm_weisser_hintergrund
        /// <summary>Definition des Hintergrundes des Forms auf Weiß.</summary>
        internal bool p_frm_weisser_hintergrund { get; set; } = false;
        #endregion Definiton von p_frm_weisser_hintergrund

        #region Definiton von p_icon_anzeigen
        /// <summary>Definition um das Form-Icon anzuzeigen. </summary>
        internal bool p_icon_anzeigen { get; set; } = false;
        #endregion Definiton von p_icon_anzeigen

        #region Definiton von p_controlbox_anzeigen
        /// <summary>Definition um die Contropbox anzuzeigen.</summary>
        internal bool p_controlbox_anzeigen { get; set; } = false;
        #endregion Definiton von p_controlbox_anzeigen

        #region Definiton von p_titelzeile_text_vollstaendig_sichtbar
        /// <summary>Definition der vollständigen sichtbarkeit der Titelzeile. </summary>
        internal bool p_titelzeile_text_vollstaendig_sichtbar { get; set; } = false;
        #endregion Definiton von p_titelzeile_text_vollstaendig_sichtbar

        #endregion Definition von Properties

        #region Definition von privaten Eigenschaften (Properties)

        #region Definiton von pr_stop
        /// <summary>Definition um das Programm zu beenden. </summary>
        private bool pr_stop { get; set; } = false;
        #endregion Definiton von pr_stop

        #region Definiton von pr_timer
        /// <summary>Instanzvariable des Timers. </summary>
        private System.Windows.Forms.Timer pr_timer { get; set; } = null;
        #endregion Definiton von pr_timer

        #region Definiton von pr_prozent
        /// <summary>Definition Prozentanzeige. </summary>
        private int pr_prozent { get; set; } = 0;
        #endregion Definiton von pr_prozent

        #region Definiton von pr_frm_breite_max
        /// <summary>Maximale Breite der Textanzeige. </summary>
        private int pr_frm_breite_max { get; set; } = 0;
        #endregion Definiton von pr_frm_breite_max

        #region Definiton von pr_frm_hoehe_max
        /// <summary>Maximale Höhe der Textanzeige. </summary>
        private int pr_frm_hoehe_max { get; set; } = 0;
        #endregion Definiton von pr_frm_hoehe_max

        #endregion Definition von  privaten Eigenschaften (Properties)

        #endregion Definiton von

        #region Konstruktion

        #region Definiton von frm_msgbox
        /// <summary>Initialisiert dieses Form. </summary>
        public frm_msgbox()
            {
            // Every handler in this class starts with cls_startwerte.p_v_default. In the
            // constructor the events are wired only after InitializeComponent, so size changes
            // made while the controls are created do not reach pr_v_frm_SizeChanged.
            cls_startwerte.p_v_default();

            pr_stop = false;

            InitializeComponent();

            this.Load += new System.EventHandler(this.p_v_frm_Load);

            this.Shown += new System.EventHandler(this.pr_v_frm_Shown);

            this.FormClosing
                += new System.Windows.Forms.FormClosingEventHandler
                       (this.pr_v_frm_FormClosing);

            this.FormClosed
                += new System.Windows.Forms.FormClosedEventHandler
                       (this.pr_v_frm_FormClosed);

            this.GotFocus += new System.EventHandler(this.pr_v_frm_GotFocus);

            this.LostFocus += new System.EventHandler(this.pr_v_frm_LostFocus);

            this.Activated += new System.EventHandler(this.pr_v_frm_Activated);

            this.VisibleChanged += new System.EventHandler(this.pr_v_frm_VisibleChanged);

            // This subscription is detached and reattached inside the Load handler. Removing it
            // with a new delegate works because delegates for the same method and target compare
            // equal.
            this.SizeChanged += new System.EventHandler(this.pr_v_frm_SizeChanged);

            // Buttons
            this.btn_ok.Click += new System.EventHandler(this.pr_v_btn_ok_Click);

            this.btn_beenden.Click += new System.EventHandler(this.pr_v_btn_beenden_Click);

            this.btn_abbrechen.Click += new System.EventHandler(this.pr_v_btn_abbrechen_Click);

            // Controls
            this.rtb_meldung.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.pr_v_rtb_meldung_link_clicked);

            // Eigenschaften Form
            this.StartPosition = FormStartPosition.CenterScreen;

            // Form-Titel belegen.
            this.p_titeltext = cls_statics.p_eigenschaften.p_programm_titel;

            // Flackern verhindern.
            this.DoubleBuffered = true;

            // Dialogresult initialisieren.
            this.DialogResult = DialogResult.None;

            // The form starts with the auge_12 resource icon. The Load handler replaces it with
            // p_icon only when p_icon_anzeigen is true and p_icon is not null.
            this.Icon = Properties.Resources.auge_12;
            }

        #endregion Definiton von frm_msgbox

        #endregion Konstruktion

        #region Definition von Ereignisprozeduren

        #region Definiton von FrmMessageBox_Load
        /// <summary>Stellt Ereignisse am Formular ein. </summary>
        internal void p_v_frm_Load(Object sender, EventArgs e)
            {
            // Load reads every configuration property once, so callers must assign them before
            // Show or ShowDialog; values changed later are not applied here. SizeChanged is
            // detached first so that resetting the form to a small base size cannot trigger
            // p_v_frm_SizeChanged. That handler would otherwise size an oversized text box from
            // the tiny form.
            cls_startwerte.p_v_default();

            // lässt sich hier wegen Code lesbarkeit nicht direkt vom Designer
            // verwalten
            Size v_label_groesse = new Size();
            Size v_textbox_groesse = new Size();
            // Set when either the height cap or the width cap is hit. It switches the form from
            // AutoSize to a user-resizable window whose current size becomes its minimum.
            bool v_textbox_groesse_zu_gross = false;

            // Ereignisbehandlung abstellen
            this.SizeChanged -= new System.EventHandler(this.pr_v_frm_SizeChanged);

            // Bei Bedarf die max-Breite der MsgBox einstellen
            pr_frm_breite_max = 1024;

            // Bei Bedarf die max-Höhe der MsgBox einstellen
            pr_frm_hoehe_max = 800;

            // Die With-Line sorgt dafür das die MsgBox mit den verschiedenen
            // Textkomponenten expandiert.
            this.AutoSize = true;

            // Resize-Grip ausblenden.
            this.SizeGripStyle = SizeGripStyle.Hide;

            // Mindest- und Maximalgrösse zurücksetzen.
            this.MinimumSize = new Size(0, 0);
            // A MaximumSize of 0 by 0 means no upper limit.
            this.MaximumSize = new Size(0, 0);
            // The form restarts at 100 by 50, so AutoSize builds the size up from the visible
            // controls instead of keeping a larger earlier size.
            this.Size = new Size(100, 50);

            // Umstellen der Buttons und diverser Stringvariablen
            btn_ok.Visible = false;
            // All three buttons start hidden and each mode below reveals only its own. A mode
            // value not listed leaves the dialog without buttons, the same as none.
            btn_beenden.Visible = false;
            btn_abbrechen.Visible = false;

            // btn_ok always carries the first choice (Ok, Ja, Erstellen) and btn_beenden the
            // second (Beenden, Abbrechen, Nein, Laden). btn_abbrechen appears only in the two
            // three-button modes. The caption does not decide the result; the click handlers look
            // only at p_button_modus.
            if (p_button_modus == pc_enum.std_buttons.none)
                {
                //  Keine Buttons
                }
            else if (p_button_modus == pc_enum.std_buttons.ok)
                {
                //  Ok-Button
                btn_ok.Visible = true;
                btn_ok.Text = "Ok";
                }
            else if (p_button_modus == pc_enum.std_buttons.beenden)
                {
                //  Beenden-Button
                btn_beenden.Visible = true;
                btn_beenden.Text = "Beenden";
                }
            else if (p_button_modus == pc_enum.std_buttons.abbrechen)
                {
                //  Abbrechen-Button
                btn_beenden.Visible = true;
                // Here the cancel choice is btn_beenden with a different caption. Its click
                // therefore runs pr_v_btn_beenden_Click and reports Abort, not the btn_abbrechen
                // handler.
                btn_beenden.Text = "Abbrechen";
                }
            else if (p_button_modus == pc_enum.std_buttons.ok_beenden)
                {
                //  Ok-Button, Beenden-Button
                btn_ok.Visible = true;
                btn_ok.Text = "Ok";

                btn_beenden.Visible = true;
                btn_beenden.Text = "Beenden";
                }
            else if (p_button_modus == pc_enum.std_buttons.ok_abbrechen)
                {
                //  Ok-Button, Abbrechen-Button
                btn_ok.Visible = true;
                btn_ok.Text = "Ok";

                btn_beenden.Visible = true;
                btn_beenden.Text = "Abbrechen";
                }
            else if (p_button_modus == pc_enum.std_buttons.ja)
                {
                // Ja-Button
                btn_ok.Visible = true;
                btn_ok.Text = "Ja";
                }
            else if (p_button_modus == pc_enum.std_buttons.nein)
                {
                // Nein-Button
                btn_beenden.Visible = true;
                // A lone Nein also uses btn_beenden. Because only ja_nein_abbrechen maps
                // btn_beenden to No, this Nein reports Abort.
                btn_beenden.Text = "Nein";
                }
            else if (p_button_modus == pc_enum.std_buttons.ja_nein)
                {
                // Ja_Nein-Button
                btn_ok.Visible = true;
                btn_ok.Text = "Ja";
                btn_beenden.Visible = true;
                // As in the nein mode, the Nein button of ja_nein reports Abort when clicked; Ja
                // reports OK.
                btn_beenden.Text = "Nein";
                }
            else if (p_button_modus == pc_enum.std_buttons.ja_nein_abbrechen)
                {
                // Ja_Nein_Abbrechen-Button
                btn_ok.Visible = true;
                btn_ok.Text = "Ja";
                btn_beenden.Visible = true;
                btn_beenden.Text = "Nein";
                btn_abbrechen.Visible = true;
                btn_abbrechen.Text = "Abbrechen";
                }
            else if (p_button_modus == pc_enum.std_buttons.erstellen_laden_abbrechen)
                {
                // erstellen_laden_abbrechen-Button
                btn_ok.Visible = true;
                // Erstellen reports OK and Laden reports Abort. btn_abbrechen sets no result in
                // this mode, so p_dialog_result keeps whatever value it had before.
                btn_ok.Text = "Erstellen";
                btn_beenden.Visible = true;
                btn_beenden.Text = "Laden";
                btn_abbrechen.Visible = true;
                btn_abbrechen.Text = "Abbrechen";
                }

            // Umstellen des Default-Focus Buttons
            if (p_button_default_modus == pc_enum.button_default_modus.none)
                {
                //  Ohne Vorgabe erhält der Ok-Button den Fokus
                btn_ok.Focus();
                }
            else if (p_button_default_modus == pc_enum.button_default_modus.ok)
                {
                //  Ok-Button ist Default-Fokus
                btn_ok.Focus();
                }
            else if (p_button_default_modus == pc_enum.button_default_modus.beenden)
                {
                //  Beenden-Button ist Default-Fokus
                btn_beenden.Focus();
                }
            else if (p_button_default_modus == pc_enum.button_default_modus.abbrechen)
                {
                //  Abbrechen-Button ist Default-Fokus
                btn_abbrechen.Focus();
                }

            // Titel Form einstellen
            if (!string.IsNullOrEmpty(p_titeltext))
                {
                // p_titeltext is preset to the program title in the constructor. If a caller
                // clears it to null or empty, the form keeps its existing Text.
                this.Text = p_titeltext;
                }

            // Buttontext ändern
            if (!string.IsNullOrEmpty(p_text_btn_ok))
                {
                // Custom captions are applied after the mode table, so they override its texts for
                // btn_ok and btn_beenden. btn_abbrechen has no such override.
                btn_ok.Text = p_text_btn_ok;
                }

            // Buttontext ändern
            if (!string.IsNullOrEmpty(p_text_btn_beenden))
                {
                btn_beenden.Text = p_text_btn_beenden;
                }

            // Progressbar anzeigen?
            progress_bar.Visible = p_progress_bar_anzeigen;


            // Auf festgelegte Festen stellen.
            rtb_meldung.Font = cls_statics.p_font_ms_sans_serif_9_75;

            // Anzeigetext prüfen
            if (p_anzeigetext_truetype == false)
                {
                // The default (p_anzeigetext_truetype false) gives the label and TextBox the
                // cls_statics.p_font_consolas_9 font, and the other setting gives
                // p_font_ms_sans_serif_9. Fonts are assigned before the measuring below because
                // TextRenderer.MeasureText uses the font it is passed.
                lbl_meldung.Font = cls_statics.p_font_consolas_9;
                tb_meldung.Font = cls_statics.p_font_consolas_9;
                }
            else
                {
                lbl_meldung.Font = cls_statics.p_font_ms_sans_serif_9;
                tb_meldung.Font = cls_statics.p_font_ms_sans_serif_9;
                }

            // Icon ansetzen
            if (p_icon_anzeigen)
                {
                // Both conditions are required. With p_icon_anzeigen true but no p_icon, the
                // constructor's resource icon stays.
                if (p_icon != null)
                    {
                    this.Icon = p_icon;
                    }
                }


            // Nebelwand der controls vor SizeChanged-Ereignis
            pbo_symbol.Visible = p_symbol_anzeigen;
            // Each text control is hidden and then shown only for a non-empty text, so any
            // combination of label, TextBox and RichTextBox can appear together. With all three
            // empty, only the symbol, progress bar and buttons remain.
            lbl_meldung.Visible = false;
            tb_meldung.Visible = false;
            rtb_meldung.Visible = false;

            if (!string.IsNullOrEmpty(p_lbl_meldung))
                {
                lbl_meldung.Visible = true;
                }

            if (!string.IsNullOrEmpty(p_tb_anzeigetext))
                {
                tb_meldung.Visible = true;
                }

            if (!string.IsNullOrEmpty(p_rtb_meldung))
                {
                rtb_meldung.Visible = true;
                }

            // Reattached before the controls are sized, so any size change from here on runs
            // p_v_frm_SizeChanged with the 1024 by 800 maxima already in place.
            this.SizeChanged += new System.EventHandler(this.pr_v_frm_SizeChanged);

            // ..................................................................
            // lbl_meldung

            if (!string.IsNullOrEmpty(p_lbl_meldung))
                {
                v_label_groesse = new Size();
                // The size is the measured text plus the label padding plus 2 pixels per axis. For
                // example, text measured at 300 by 45 with padding 3 on every side gives 300+6+2 =
                // 308 by 45+6+2 = 53. MinimumSize gets the same value so layout cannot shrink the
                // label below its text.
                v_label_groesse = TextRenderer.MeasureText(lbl_meldung.Text, lbl_meldung.Font) + lbl_meldung.Padding.Size + new Size(2, 2);

                lbl_meldung.MinimumSize = v_label_groesse;
                lbl_meldung.Size = v_label_groesse;
                lbl_meldung.ForeColor = cls_statics.p_text_farbe_blau;
                }

            // ..................................................................
            // tb_anzeigetext

            if (!string.IsNullOrEmpty(p_tb_anzeigetext))
                {
                v_label_groesse = new Size();
                // The TextBox gets 20 pixels of extra width and 10 of extra height over the
                // measured text, then is capped: height first to pr_frm_hoehe_max, then width to
                // pr_frm_breite_max. MinimumSize is reset to 0 before each cap, because a
                // MinimumSize larger than the new Size would hold the control at its old size.
                v_label_groesse = TextRenderer.MeasureText(tb_meldung.Text, tb_meldung.Font);

                v_textbox_groesse_zu_gross = false;
                tb_meldung.MinimumSize = new Size(v_label_groesse.Width + 20, v_label_groesse.Height + 10);

                tb_meldung.Size = new Size(v_label_groesse.Width + 20, v_label_groesse.Height + 10);


                // Textbox.Height ist grösser als die MaxHöhe der Msgbox.
                v_textbox_groesse = new Size();
                v_textbox_groesse = tb_meldung.Size;

                // erst Höhe
                if (v_textbox_groesse.Height > pr_frm_hoehe_max)
                    {
                    tb_meldung.MinimumSize = new Size(0, 0);
                    tb_meldung.Size = new Size(v_textbox_groesse.Width, pr_frm_hoehe_max);
                    v_textbox_groesse_zu_gross = true;

                    tb_meldung.Refresh();

                    v_textbox_groesse = new Size();
                    // The size is read again after the height cap, so the width check below works
                    // on the already clamped height and both limits end up applied together.
                    v_textbox_groesse = tb_meldung.Size;
                    }

                // jetzt Breite
                if (v_textbox_groesse.Width > pr_frm_breite_max)
                    {
                    // For example, text measured at 1200 by 900 gives 1220 by 910. The height cap
                    // makes it 1220 by 800, the width cap then makes it 1024 by 800, and the flag
                    // is set. A width of exactly 1024 is not above the cap and stays.
                    tb_meldung.MinimumSize = new Size(0, 0);
                    tb_meldung.Size = new Size(pr_frm_breite_max, v_textbox_groesse.Height);
                    v_textbox_groesse_zu_gross = true;

                    tb_meldung.Refresh();

                    v_textbox_groesse = new Size();
                    v_textbox_groesse = tb_meldung.Size;
                    }

                // Form Minimalgrösse neu ermitteln
                v_textbox_groesse = new Size();
                v_textbox_groesse = tb_meldung.Size;

                // Wenn die Grösse der textbox an die Groesse der Form kommt
                // dann soll die Form einen MinSize bekommen und sich auch
                // in der Grösse verändern lassen können.
                if (v_textbox_groesse_zu_gross)
                    {
                    // Once capped, the TextBox gets scrollbars in both directions and the form
                    // stops auto-sizing. The form's current size becomes its minimum and the size
                    // grip appears, so the user can enlarge the dialog but not shrink it below
                    // this layout.
                    tb_meldung.ScrollBars = ScrollBars.Both;

                    v_textbox_groesse = new Size();
                    v_textbox_groesse = this.Size;

                    this.AutoSize = false;
                    this.MinimumSize = v_textbox_groesse;
                    SizeGripStyle = SizeGripStyle.Show;
                    }

                tb_meldung.ForeColor = cls_statics.p_text_farbe_blau;

                // Select(0, 0) puts the caret at the start, so the box opens on its first line
                // with nothing highlighted.
                tb_meldung.Select(0, 0);
                tb_meldung.SelectionLength = 0;
                }


            // .............................................................
            // rtb_meldung

            if (!string.IsNullOrEmpty(p_rtb_meldung))
                {
                v_label_groesse = new Size();
                // The RichTextBox is sized with the same steps as the TextBox, but with 30 pixels
                // of extra width instead of 20. The caps, scrollbars and form minimum follow
                // identically.
                v_label_groesse = TextRenderer.MeasureText(rtb_meldung.Text, rtb_meldung.Font);

                v_textbox_groesse_zu_gross = false;
                rtb_meldung.MinimumSize = new Size(v_label_groesse.Width + 30, v_label_groesse.Height + 10);

                rtb_meldung.Size = new Size(v_label_groesse.Width + 30, v_label_groesse.Height + 10);

                // Textbox.Height ist grösser als die MaxHöhe der Msgbox.
                v_textbox_groesse = new Size();
                v_textbox_groesse = rtb_meldung.Size;

                // erst Höhe
                if (v_textbox_groesse.Height > pr_frm_hoehe_max)
                    {
                    rtb_meldung.MinimumSize = new Size(0, 0);
                    rtb_meldung.Size = new Size(v_textbox_groesse.Width, pr_frm_hoehe_max);
                    v_textbox_groesse_zu_gross = true;

                    rtb_meldung.Refresh();

                    v_textbox_groesse = new Size();
                    v_textbox_groesse = rtb_meldung.Size;
                    }

                // jetzt Breite
                if (v_textbox_groesse.Width > pr_frm_breite_max)
                    {
                    rtb_meldung.MinimumSize = new Size(0, 0);
                    rtb_meldung.Size = new Size(pr_frm_breite_max, v_textbox_groesse.Height);
                    v_textbox_groesse_zu_gross = true;

                    rtb_meldung.Refresh();

                    v_textbox_groesse = new Size();
                    v_textbox_groesse = rtb_meldung.Size;
                    }

                // Form Minimalgrösse neu ermitteln
                v_textbox_groesse = new Size();
                v_textbox_groesse = rtb_meldung.Size;

                // Wenn die Grösse der textbox an die Groesse der Form kommt
                // dann soll die Form einen MinSize bekommen und sich auch
                // in der Grösse verändern lassen können.
                if (v_textbox_groesse_zu_gross)
                    {
                    // RichTextBox uses its own scrollbar enum. Both shows each bar when the
                    // content needs it.
                    rtb_meldung.ScrollBars = RichTextBoxScrollBars.Both;

                    v_textbox_groesse = new Size();
                    v_textbox_groesse = this.Size;

                    this.AutoSize = false;
                    this.MinimumSize = v_textbox_groesse;
                    SizeGripStyle = SizeGripStyle.Show;
                    }

                rtb_meldung.ForeColor = cls_statics.p_text_farbe_blau;
                rtb_meldung.Select(0, 0);
                rtb_meldung.SelectionLength = 0;
                }

            // .........................................
            // Borders & Background
            if (this.p_frm_weisser_hintergrund)
                {
                // The button panel tlp_buttons is kept at the system control colour rather than
                // turning white with the rest of the form.
                this.BackColor = Color.White;
                tlp_buttons.BackColor = SystemColors.Control;
                }

            if (this.p_lbl_meldung_weisser_hintergrund)
                {
                lbl_meldung.BackColor = Color.White;
                }

            // ..................................................................
            // Darf das Form geschlossen werden - ControlBox.
            if (p_controlbox_anzeigen == false)
                {
                this.ControlBox = true;
                }
            else
                {
                this.ControlBox = true;
                }

            // ..................................................................
            // ProgressBar starten?
            if (p_progress_bar_starten)
                {
                // The timer exists only when p_progress_bar_starten is set;
                // p_progress_bar_anzeigen alone shows a static bar. It is a Windows Forms timer,
                // so its ticks run on the UI thread every 500 ms until a closing handler stops and
                // disposes it.
                pr_timer = null;
                pr_timer = new System.Windows.Forms.Timer();
                pr_timer.Interval = 500;
                pr_timer.Tick += new System.EventHandler(pr_v_timer_Tick);
                pr_timer.Start();

                // Form nach vorne holen.
                if (p_top_most)
                    {
                    // TopMost is applied here once and again on every tick, so p_top_most only has
                    // an effect in this class when the progress timer runs.
                    this.TopMost = true;
                    }
                }

            if (p_titelzeile_text_vollstaendig_sichtbar)
                {
                // Titelzeile fix einstellen
                v_label_groesse = new Size();
                // The caption width is estimated with the form's own Font, plus 120 pixels of
                // margin. For example, a caption measured at 300 pixels raises MinimumSize.Width
                // to 420 unless it is already larger. The minimum height is kept as it is.
                v_label_groesse = TextRenderer.MeasureText(this.Text, this.Font);

                if (this.MinimumSize.Width < v_label_groesse.Width + 120)
                    {
                    this.MinimumSize = new Size(v_label_groesse.Width + 120, this.MinimumSize.Height);
                    }
                }

            }

        #endregion Definiton von FrmMessageBox_Load

        #region Definiton von pr_v_frm_Shown
        /// <summary>Ereignisprozedur von pr_v_frm_Shown</summary>
        private void pr_v_frm_Shown(Object p_sender, System.EventArgs p_e)
            {
            // Runs after the first display. It passes the form to
            // cls_frm_code.p_v_frm_in_den_vordergrund and clears the TextBox selection, which
            // giving the box focus may have created.
            cls_startwerte.p_v_default();
            cls_frm_code.p_v_frm_in_den_vordergrund(this);

            this.tb_meldung.SelectionLength = 0;
            }

        #endregion Definiton von pr_v_frm_Shown

        #region Definiton von pr_v_frm_FormClosing
        /// <summary>Ereignisbehandlung von FormClosing. </summary>
        private void pr_v_frm_FormClosing(Object sender, System.Windows.Forms.FormClosingEventArgs e)
            {
            // Stops and disposes the progress timer so that no further tick runs on a closing
            // form. pr_timer is then set to null, so the FormClosed handler, which repeats this
            // cleanup, skips it. A failure goes to cls_try.p_f_err, whose return value is stored
            // in the shared p_stop flag.
            cls_startwerte.p_v_default();

            if (!(pr_timer is null))
                {
                try
                    {
                    pr_timer.Stop();
                    pr_timer.Dispose();
                    }
                catch (Exception ex)
                    {
                    cls_statics.p_eigenschaften.p_stop = cls_try.
                        p_f_err(ex, false, true, false, (1).ToString());
                    }

                pr_timer = null;
                }

            // Only a true pr_stop is copied to the shared flag, so closing this dialog never
            // clears a stop that was requested elsewhere.
            if (pr_stop)
                {
                cls_statics.p_eigenschaften.p_stop = pr_stop;
                }
            }

        #endregion Definiton von pr_v_frm_FormClosing

        #region Definiton von pr_v_frm_FormClosed
        /// <summary>Ereignisbehandlung von FormClosed. </summary>
        private void pr_v_frm_FormClosed(Object sender, System.Windows.Forms.FormClosedEventArgs e)
            {
            // Second timer cleanup. It only acts if pr_timer is still set at this point, for
            // example when FormClosing did not reach the cleanup.
            cls_startwerte.p_v_default();

            if (!(pr_timer is null))
                {
                try
                    {
                    pr_timer.Stop();
                    pr_timer.Dispose();
                    }
                catch (Exception ex)
                    {
                    cls_statics.p_eigenschaften.p_stop = cls_try.
                        p_f_err(ex, false, true, false, (1).ToString());
                    }

                pr_timer = null;
                }
            }

        #endregion Definiton von pr_v_frm_FormClosed

        #region Definiton von pr_v_frm_GotFocus
        /// <summary>Ereignisprozedur von pr_v_frm_GotFocus</summary>
        private void pr_v_frm_GotFocus(Object p_sender, System.EventArgs p_e)
            {
            }

        #endregion Definiton von pr_v_frm_GotFocus

        #region Definiton von pr_v_frm_LostFocus
        /// <summary>Ereignisprozedur von pr_v_frm_LostFocus</summary>
        private void pr_v_frm_LostFocus(Object p_sender, System.EventArgs p_e)
            {
            // Clears the TextBox selection whenever the form loses focus, so the text does not
            // come back highlighted.
            this.tb_meldung.SelectionLength = 0;
            }

        #endregion Definiton von pr_v_frm_LostFocus

        #region Definiton von pr_v_frm_Activated
        /// <summary>Ereignisprozedur von pr_v_frm_Activated</summary>
        private void pr_v_frm_Activated(Object p_sender, System.EventArgs p_e)
            {
            // Activation, for example when the user switches back to the dialog, again clears any
            // TextBox selection.
            this.tb_meldung.SelectionLength = 0;
            }

        #endregion Definiton von pr_v_frm_Activated

        #region Definiton von pr_v_frm_VisibleChanged
        /// <summary>Ereignisprozedur von pr_v_frm_VisibleChanged</summary>
        private void pr_v_frm_VisibleChanged(Object p_sender, System.EventArgs p_e)
            {
            // Runs on every change of Visible, both when the form appears and when it is hidden.
            // It keeps the current location unless p_fenster_name_zum_positionieren names a
            // window. In that case it moves the form to the centred position that
            // cls_frm_code.p_f_position_berechnen returns for that window.
            cls_startwerte.p_v_default();

            // ------------------------------------------------------------
            // Zentrieren der Messagebox.
            Point p;
            p = new Point();

            Point mitte_calcuccalator;
            mitte_calcuccalator = new Point();

            this.StartPosition = FormStartPosition.CenterScreen;

            // ------------------------------------
            // in der Mitte des Bildschirms
            p = new Point();
            p = new Point(this.Location.X, this.Location.Y);

            // ------------------------------------------------
            // Ist der Name gesetzt, dann das Fenster in der
            // Mitte des Fensters positionieren, nicht des
            // Bildschirms
            if (!string.IsNullOrEmpty(p_fenster_name_zum_positionieren))
                {
                // Im Mittelpunkt des Fensters positionieren
                mitte_calcuccalator = new Point();
                mitte_calcuccalator = cls_frm_code.
                    p_f_position_berechnen(
                        this,
                        this.p_fenster_name_zum_positionieren,
                        pc_enum.frm_position.mittig);

                // A result of exactly (0,0) counts as no result and the current location is kept.
                // A genuine target at the screen origin is therefore ignored as well.
                if (mitte_calcuccalator.X == 0 && mitte_calcuccalator.Y == 0)
                    {
                    }
                else
                    {
                    p = mitte_calcuccalator;
                    }
                }

            this.Location = p;

            this.tb_meldung.SelectionLength = 0;

            // Refresh repaints the form at its new location right away.
            this.Refresh();
            }

        #endregion Definiton von pr_v_frm_VisibleChanged

        #region Definiton von pr_v_frm_SizeChanged
        /// <summary>Ereignisprozedur von pr_v_frm_SizeChanged. </summary>
        private void pr_v_frm_SizeChanged(Object p_sender, System.EventArgs p_e)
            {
            // Adapter for the event signature. The work is done in p_v_frm_SizeChanged, which is
            // internal and takes no event arguments.
            p_v_frm_SizeChanged();
            }

        #endregion Definiton von pr_v_frm_SizeChanged

        #region Definiton von p_v_frm_SizeChanged
        /// <summary>Ereignisprozedur von p_v_frm_SizeChanged. </summary>
        internal void p_v_frm_SizeChanged()
            {
            // A box is resized only when it exceeds pr_frm_breite_max or pr_frm_hoehe_max in
            // either direction; it then becomes the form size minus 65 in width and minus 100 in
            // height. For example, a 1100 by 900 form gives a 1035 by 800 box. Before Load sets
            // the maxima they are 0, so if this runs earlier, any non-empty box of positive size
            // counts as oversized.
            cls_startwerte.p_v_default();

            Size v_textbox_groesse;
            v_textbox_groesse = new Size();

            // ------------------------------------------------------
            // Textbox bzw RichtextBox Anzeige
            if (!string.IsNullOrEmpty(p_tb_anzeigetext))
                {
                v_textbox_groesse = new Size();
                v_textbox_groesse = this.tb_meldung.Size;

                if (v_textbox_groesse.Width > pr_frm_breite_max
                    || v_textbox_groesse.Height > pr_frm_hoehe_max)
                    {
                    // so klein wie möglich
                    this.tb_meldung.Size = new Size(
                        this.Size.Width - 65,
                        this.Size.Height - 100);
                    }
                }

            if (!string.IsNullOrEmpty(p_rtb_meldung))
                {
                v_textbox_groesse = new Size();
                v_textbox_groesse = rtb_meldung.Size;

                if (v_textbox_groesse.Width > pr_frm_breite_max
                    || v_textbox_groesse.Height > pr_frm_hoehe_max)
                    {
                    // so klein wie möglich
                    this.rtb_meldung.Size = new Size(
                                         this.Size.Width - 65,
                                         this.Size.Height - 100);
                    }
                }
            }

        #endregion Definiton von p_v_frm_SizeChanged

        #region Definiton von pr_v_btn_ok_Click
        /// <summary>Ereignisprozedur von btn_ok_Click</summary>
        private void pr_v_btn_ok_Click(System.Object p_sender, System.EventArgs p_e)
            {
            // The result is mirrored into p_dialog_result so callers can read the choice from that
            // property after the form has closed.
            this.DialogResult = DialogResult.OK;
            this.p_dialog_result = this.DialogResult;
            this.Close();
            }

        #endregion Definiton von pr_v_btn_ok_Click

        #region Definiton von pr_v_btn_beenden_Click
        /// <summary>Ereignisprozedur von btn_beenden_Click</summary>
        private void pr_v_btn_beenden_Click(System.Object p_sender, System.EventArgs p_e)
            {
            cls_startwerte.p_v_default();

            // In ja_nein_abbrechen this button is Nein and reports No. In every other mode,
            // including ja_nein and nein, it reports Abort.
            if (p_button_modus == pc_enum.std_buttons.ja_nein_abbrechen)
                {
                this.DialogResult = DialogResult.No;
                this.p_dialog_result = this.DialogResult;
                }

            if (!(p_button_modus == pc_enum.std_buttons.ja_nein_abbrechen))
                {
                this.DialogResult = DialogResult.Abort;
                this.p_dialog_result = this.DialogResult;
                }

            this.Close();
            }

        #endregion Definiton von pr_v_btn_beenden_Click

        #region Definition von pr_v_btn_abbrechen_Click
        /// <summary>Ereignisprozedur von btn_abbrechen_Click</summary>
        private void pr_v_btn_abbrechen_Click(System.Object p_sender, System.EventArgs p_e)
            {
            cls_startwerte.p_v_default();

            // Only ja_nein_abbrechen gives Abort here. In erstellen_laden_abbrechen the form
            // closes without assigning a result, leaving DialogResult and p_dialog_result as they
            // were.
            if (p_button_modus == pc_enum.std_buttons.ja_nein_abbrechen)
                {
                this.DialogResult = DialogResult.Abort;
                this.p_dialog_result = this.DialogResult;
                }

            this.Close();
            }

        #endregion Definition von pr_v_btn_abbrechen_Click

        #region Definiton von pr_v_timer_Tick
        /// <summary>Ereignisprozedur von tmr_prozent</summary>
        private void pr_v_timer_Tick(Object p_sender, EventArgs p_e)
            {

            // Each tick advances the bar by 5: 5, 10 … 100, then 105 exceeds 100 and wraps to 0.
            // One full cycle is therefore 21 ticks, about 10.5 seconds at 500 ms.
            cls_startwerte.p_v_default();

            // Progressbar
            pr_prozent += 5;

            if (pr_prozent > 100)
                {
                pr_prozent = 0;
                }

            progress_bar.Value = pr_prozent;
            progress_bar.Refresh();


            // Positionieren
            this.Location = cls_frm_code.p_f_position_berechnen(
                                                   this,
                                                   p_fenster_name_zum_positionieren,
                                                   pc_enum.frm_position.mittig);

            // Form nach vorne holen.
            if (p_top_most)
                {
                this.TopMost = true;
                }

            // The location assigned above is recomputed on every tick and applied as returned.
            // Unlike pr_v_frm_VisibleChanged, there is no (0,0) check, and it is applied even when
            // p_fenster_name_zum_positionieren is empty.
            this.Refresh();

            // p_specials is polled only from this tick, so its flags take effect within about 500
            // ms, and they are never read when the progress timer was not started.
            if (p_specials != null)
                {

                if (p_specials.p_task_ist_fertig)
                    {
                    // Close runs from inside the tick. The FormClosing handler then disposes the
                    // timer, but the window-state checks below still run in this call.
                    this.Close();
                    }

                if (!p_specials.p_frm_anzeigen)
                    {
                    // The form follows p_frm_anzeigen on every tick: minimized while it is false,
                    // restored to normal when it becomes true.
                    this.WindowState = FormWindowState.Minimized;
                    }

                if (p_specials.p_frm_anzeigen)
                    {
                    this.WindowState = FormWindowState.Normal;
                    }
                }


            }

        #endregion Definiton von pr_v_timer_Tick


        #region Definiton von pr_v_rtb_meldung_link_clicked
        /// <summary>Ereignisbehandlung Controls. </summary>
        private void pr_v_rtb_meldung_link_clicked(object sender, LinkClickedEventArgs e)
            {
            //--------------------
            // Ereignisbehandlung
            cls_startwerte.p_v_default();
            // Opens the web address contained in a clicked RichTextBox link. Any exception from
            // Process.Start is passed to cls_try.p_f_err and not rethrown, so the dialog stays
            // open.
            string v_hyperlink;
            v_hyperlink = null;
            string v_name_link;
            v_name_link = null;
            int v_pos = 0;

            v_hyperlink = string.Empty;
            v_hyperlink = e.LinkText;

            if (string.IsNullOrEmpty(v_hyperlink))
                {
                // An empty link text opens nothing.
                return;
                }

            v_pos = 0;
            // The link is taken from the clicked link text: from its first "http", otherwise its
            // first "www". If the text contains neither, nothing is opened.
            v_pos = v_hyperlink.IndexOf("http");

            if (v_pos < 0)
                {
                v_pos = 0;
                v_pos = v_hyperlink.IndexOf("www");
                }

            if (v_pos < 0)
                {
                return;
                }

            v_name_link = string.Empty;

            // Everything before the match is dropped, so leading words of the link text are not
            // part of the opened address.
            v_hyperlink = v_hyperlink.Substring(v_pos);

            v_pos = 0;
            // The address is cut at its first newline, if any. Because the text now starts with
            // http or www, a newline can never be at index 0. For example, link text "see
            // http-part", a newline, then "more", is reduced to "http-part".
            v_pos = v_hyperlink.IndexOf("\n");

            if (v_pos < 0)
                {
                v_name_link = v_hyperlink;
                }

            if (v_pos > 0)
                {
                v_hyperlink = v_hyperlink.Substring(0, v_pos);
                }

            try
                {
                System.Diagnostics.Process.Start(v_hyperlink);
                }
            catch (Exception ecc)
                {
                cls_statics.p_eigenschaften.p_stop = cls_try.
                    p_f_err(ecc, false, true, false, (1).ToString());
                }

            }

        #endregion Definiton von pr_v_rtb_meldung_link_clicked

        #region Definiton von pr_v_groesse_lbl_berechnen
        /// <summary>Berechnet die Grösse des Labels. </summary>
        private void pr_v_groesse_lbl_berechnen()
            {
            // Recomputes the label size from its current text and font, using the same measurement
            // as the Load handler. It must run after the font is set, since the result depends on
            // it.
            cls_startwerte.p_v_default();

            // MeasureText mit gegebenem Measurestring
            Size v_label_groesse;
            v_label_groesse = new Size();
            v_label_groesse = TextRenderer.MeasureText(lbl_meldung.Text, lbl_meldung.Font) + lbl_meldung.Padding.Size + new Size(2, 2);

            // Same measurement as in the Load handler. Minimum size and size equal the measured
            // text plus the label's padding and border, so the label neither clips nor wraps.
            lbl_meldung.MinimumSize = v_label_groesse;
            lbl_meldung.Size = v_label_groesse;
            lbl_meldung.ForeColor = cls_statics.p_text_farbe_blau;
            }

        #endregion Definiton von pr_v_groesse_lbl_berechnen

        #region Definiton von pr_v_groesse_tb_berechnen
        /// <summary>Berechnet die Grösse der Textbox. </summary>
        private void pr_v_groesse_tb_berechnen()
            {
            // Repeats the Load handler's TextBox sizing: the measured text plus 20 by 10, capped
            // at pr_frm_hoehe_max and then at pr_frm_breite_max. Both maxima are 0 until Load has
            // run. Before that, any text first gets height 0 and then width 0, sets the flag and
            // switches the form to manual sizing.
            cls_startwerte.p_v_default();

            Size v_label_groesse;
            v_label_groesse = new Size();

            Size v_textbox_groesse;
            v_textbox_groesse = new Size();

            bool v_textbox_groesse_zu_gross = false;

            // -----------------------------------------
            // Textbreite berechnen

            // MeasureText mit gegebenem Measurestring
            v_label_groesse = new Size();
            v_label_groesse = TextRenderer.MeasureText(tb_meldung.Text, tb_meldung.Font);

            v_textbox_groesse_zu_gross = false;
            tb_meldung.MinimumSize = new Size(v_label_groesse.Width + 20, v_label_groesse.Height + 10);

            tb_meldung.Size = new Size(v_label_groesse.Width + 20, v_label_groesse.Height + 10);

            // Textbox.Height ist grösser als die MaxHöhe der Msgbox.
            v_textbox_groesse = new Size();
            v_textbox_groesse = tb_meldung.Size;

            // erst Höhe
            if (v_textbox_groesse.Height > pr_frm_hoehe_max)
                {
                tb_meldung.MinimumSize = new Size(0, 0);
                tb_meldung.Size = new Size(v_textbox_groesse.Width, pr_frm_hoehe_max);
                v_textbox_groesse_zu_gross = true;

                tb_meldung.Refresh();

                v_textbox_groesse = new Size();
                v_textbox_groesse = tb_meldung.Size;
                }

            // jetzt Breite
            if (v_textbox_groesse.Width > pr_frm_breite_max)
                {
                tb_meldung.MinimumSize = new Size(0, 0);
                tb_meldung.Size = new Size(pr_frm_breite_max, v_textbox_groesse.Height);
                v_textbox_groesse_zu_gross = true;

                tb_meldung.Refresh();

                v_textbox_groesse = new Size();
                v_textbox_groesse = tb_meldung.Size;
                }

            // Form Minimalgrösse neu ermitteln
            v_textbox_groesse = new Size();
            v_textbox_groesse = tb_meldung.Size;

            // Wenn die Grösse der textbox an die Groesse der Form kommt
            // dann soll die Form einen MinSize bekommen und sich auch
            // in der Grösse verändern lassen können.
            if (v_textbox_groesse_zu_gross)
                {
                // Capping turns on scrollbars and freezes the form's current size as its minimum,
                // as in the Load handler.
                tb_meldung.ScrollBars = ScrollBars.Both;

                v_textbox_groesse = new Size();
                v_textbox_groesse = this.Size;

                this.AutoSize = false;
                this.MinimumSize = v_textbox_groesse;
                SizeGripStyle = SizeGripStyle.Show;
                }

            tb_meldung.ForeColor = cls_statics.p_text_farbe_blau;
            tb_meldung.Select(0, 0);
            tb_meldung.SelectionLength = 0;
            }

        #endregion Definiton von pr_v_groesse_tb_berechnen

        #region Definiton von pr_v_groesse_rtb_berechnen
        /// <summary>Berechnet die Grösse der RichTextBox. </summary>
        private void pr_v_groesse_rtb_berechnen()
            {
            // Same steps as the TextBox sizing, with 30 pixels of extra width. Unlike the matching
            // Load block, it leaves the text colour as it is.
            cls_startwerte.p_v_default();

            Size v_label_groesse;
            v_label_groesse = new Size();

            Size v_textbox_groesse;
            v_textbox_groesse = new Size();

            bool v_textbox_groesse_zu_gross = false;

            // -----------------------------------------
            // Textbreite berechnen


            // MeasureText mit gegebenem Measurestring
            v_label_groesse = new Size();
            v_label_groesse = TextRenderer.MeasureText(rtb_meldung.Text, rtb_meldung.Font);

            v_textbox_groesse_zu_gross = false;
            rtb_meldung.MinimumSize = new Size(v_label_groesse.Width + 30, v_label_groesse.Height + 10);

            rtb_meldung.Size = new Size(v_label_groesse.Width + 30, v_label_groesse.Height + 10);

            // Textbox.Height ist grösser als die MaxHöhe der Msgbox.
            v_textbox_groesse = new Size();
            v_textbox_groesse = rtb_meldung.Size;

            // erst Höhe
            if (v_textbox_groesse.Height > pr_frm_hoehe_max)
                {
                rtb_meldung.MinimumSize = new Size(0, 0);
                rtb_meldung.Size = new Size(v_textbox_groesse.Width, pr_frm_hoehe_max);
                v_textbox_groesse_zu_gross = true;

                rtb_meldung.Refresh();

                v_textbox_groesse = new Size();
                v_textbox_groesse = rtb_meldung.Size;
                }

            // jetzt Breite
            if (v_textbox_groesse.Width > pr_frm_breite_max)
                {
                rtb_meldung.MinimumSize = new Size(0, 0);
                rtb_meldung.Size = new Size(pr_frm_breite_max, v_textbox_groesse.Height);
                v_textbox_groesse_zu_gross = true;

                rtb_meldung.Refresh();

                v_textbox_groesse = new Size();
                v_textbox_groesse = rtb_meldung.Size;
                }

            // Form Minimalgrösse neu ermitteln
            v_textbox_groesse = new Size();
            v_textbox_groesse = rtb_meldung.Size;

            // Wenn die Grösse der textbox an die Groesse der Form kommt
            // dann soll die Form einen MinSize bekommen und sich auch
            // in der Grösse verändern lassen können.
            if (v_textbox_groesse_zu_gross)
                {
                rtb_meldung.ScrollBars = RichTextBoxScrollBars.Both;

                v_textbox_groesse = new Size();
                v_textbox_groesse = this.Size;

                this.AutoSize = false;
                this.MinimumSize = v_textbox_groesse;
                SizeGripStyle = SizeGripStyle.Show;
                }

            rtb_meldung.Select(0, 0);
            rtb_meldung.SelectionLength = 0;
            }

        #endregion Definiton von pr_v_groesse_rtb_berechnen

        #region Definiton von alt_pr_v_position_berechnen
        /// <summary>Berechnung der Position. </summary>
        private void alt_pr_v_position_berechnen()
            {
            // Centres the form over the rectangle held in rechteck. The for loop runs exactly
            // once: v_try and v_try_max both start at 1, and the increment makes the condition
            // false, so each break simply ends the calculation.
            NativeMethods.p_struct_frm_rechteck rechteck;
            rechteck = new NativeMethods.p_struct_frm_rechteck();

            float frm_links = 0;
            float frm_oben = 0;
            float frm_unten = 0;
            float frm_rechts = 0;
            float test = 0;
            float breite = 0;
            float hoehe = 0;
            bool f_gefunden = false;
            int v_counter = 0;

            byte v_try = 0;
            byte v_try_max = 0;

            v_try = 1;
            v_try_max = 1;

            for (; v_try == v_try_max; v_try++)
                {
                // With no target window name, a form whose StartPosition is Manual is placed at
                // 5,5, and nothing else is calculated.
                if (String.IsNullOrEmpty(p_fenster_name_zum_positionieren))
                    {
                    // alte Hardconding lösung.
                    if (this.StartPosition == FormStartPosition.Manual)
                        {
                        this.Left = 5;
                        this.Top = 5;
                        }

                    break;
                    }

                try
                    {
                    f_gefunden = false;

                    // The rectangle is built with four zero edges. f_gefunden becomes true only if
                    // this construction does not throw.
                    rechteck = new NativeMethods.
                            p_struct_frm_rechteck(0, 0, 0, 0);

                    f_gefunden = true;
                    }
                catch (Exception ecc)
                    {
                    cls_statics.p_eigenschaften.p_stop = cls_try.
                        p_f_err(ecc, false, true, false, (1).ToString());
                    }

                if (pr_stop)
                    {
                    break;
                    }

                // v_counter counts passes and is appended to the message for cls_stop.p_f_err. Its
                // result becomes pr_stop, and a true value ends the calculation at the next check.
                v_counter = v_counter + 1;
                if (f_gefunden == false)
                    {
                    pr_stop = cls_stop.
                        p_f_err(true, true, false, this + " - " + v_counter);
                    }

                if (pr_stop)
                    {
                    break;
                    }

                // Only when all four edges are negative does the form fall back to CenterScreen; a
                // single negative edge is still used for centring.
                if (rechteck.p_left < 0)
                    {
                    if (rechteck.p_right < 0)
                        {
                        if (rechteck.p_top < 0)
                            {
                            if (rechteck.p_bottom < 0)
                                {
                                this.StartPosition = FormStartPosition.CenterScreen;
                                break;
                                }
                            }
                        }
                    }

                frm_links = 0;
                frm_links = rechteck.p_left;
                frm_oben = 0;
                frm_oben = rechteck.p_top;
                frm_unten = 0;
                frm_unten = rechteck.p_bottom;
                frm_rechts = 0;
                frm_rechts = rechteck.p_right;

                test = 0;
                // The sum of the edges serves as an emptiness test: zero leaves the location
                // unchanged. The sum can also be zero for a real rectangle, for example left -10,
                // right 10, top -5, bottom 5.
                test += frm_links + frm_oben + frm_unten + frm_rechts;

                if (test == 0)
                    {
                    break;
                    }

                hoehe = 0;
                hoehe = frm_unten - frm_oben;
                breite = 0;
                breite = frm_rechts - frm_links;

                // Width / 2 and Height / 2 are integer divisions mixed into float arithmetic. For
                // example, edges left 100, right 900, top 50, bottom 650 give breite 800 and hoehe
                // 600. A 400 by 200 form then gets Left 100+400-200 = 300 and Top 50+300-100 =
                // 250.
                Left = cls_konvertierung.p_f_convert_to_int((frm_links + breite / 2) - Width / 2);
                Top = cls_konvertierung.p_f_convert_to_int((frm_oben + hoehe / 2) - Height / 2);

                // Negative results, for example when the form is larger than the rectangle near
                // the screen edge, are clamped to 0 so the top-left corner never lies left of or
                // above the origin.
                if (Left < 0)
                    {
                    Left = 0;
                    }

                if (Top < 0)
                    {
                    Top = 0;
                    }
                }

            v_try = 0;
            }

        #endregion Definiton von alt_pr_v_position_berechnen

        #endregion Definition von  Ereignisprozeduren

        }

    }
