using System;
using System.Drawing;
using System.Windows.Forms;

namespace ns_er_viewer
{
    /// <summary>
    /// Klasse, die ein Anfrageformular bereitstellt
    /// </summary>
    internal partial class frm_anfrage : Form
    {
        #region properties

        /// <summary>
        /// sichert die Buttons ab<para/>
        /// (ja === ok, 
        /// nein, 
        /// beenden === abbrechen)
        /// </summary>
        internal pc_enum.button_modus p_std_buttons { get; set; } = pc_enum.button_modus.none;
        /// <summary>
        /// gibt das aktuell selektierte Element an
        /// </summary>
        internal pc_enum.button_modus p_aktives_element { get; set; } = pc_enum.button_modus.none;
        /// <summary>
        /// meldung im lbl_meldung
        /// </summary>
        internal string p_meldung
        {
            // Only a changed value is written to the label. The null check on lbl_meldung returns
            // before the backing field is stored, so the value is not kept then.
            get => pr_meldung;
            set
            {
                if (lbl_meldung == null)
                { return; }

                if (pr_meldung == value)
                { return; }

                pr_meldung = value;
                lbl_meldung.Text = value;
            }
        } //internal string p_meldung
        /// <summary>
        /// Text im Anfrageformular
        /// </summary>
        internal string p_frm_titel { get; set; } = null;
        /// <summary>
        /// ControlBox anzeigen
        /// </summary>
        internal bool p_controlbox_anzeigen { get; set; } = false;
        /// <summary>
        /// Eingabe von Text
        /// </summary>
        internal bool p_eingabe_anzeigen { get; set; } = false;
        /// <summary>
        /// get returns the value last assigned here, not what the user typed. Typing updates it
        /// only through the digit filter in pr_v_tb_eingabe_text_changed. Refresh repaints the box
        /// at once.
        /// </summary>
        internal string p_eingabe {
            get => pr_eingabe;
            set
            {
                if (tb_eingabe == null)
                { return; }

                if (pr_eingabe == value && tb_eingabe.Text == value)
                { return; }

                pr_eingabe = value;
                tb_eingabe.Text = value;
                tb_eingabe.Refresh ();
            }
        }

        /// <summary>
        /// eingabe im tb_eingabe komplett selektieren
        /// </summary>
        internal bool p_eingabe_selektieren { get; set; } = false;
        /// <summary>
        /// beim Drücken von Enter im tb_eingabe ist ok angesagt
        /// </summary>
        internal bool p_enter_ist_ok { get; set; } = false;
        /// <summary>
        /// Hintergrundfarbe weiss
        /// </summary>
        internal bool p_frm_weisser_hintergrund { get; set; } = false;
        /// <summary>
        /// IconName wird angezeigt
        /// </summary>
        internal bool p_icon_anzeigen { get; set; } = false;
        /// <summary>
        /// der InfoButton wird angezeigt
        /// </summary>
        internal bool p_info_button_anzeigen { get; set; } = false;
        /// <summary>
        /// weiße Hintergrundfarbe im Meldungslabel
        /// </summary>
        internal bool p_lbl_meldung_weisser_hintergrund { get; set; } = false;
        /// <summary>
        /// fomr hat eine feste Größe
        /// </summary>
        internal bool p_position_berechnen { get; set; } = false;
        /// <summary>
        /// The constructor sets this to true, giving MS Sans Serif. Set it to false after
        /// construction and before Load to get Consolas.
        /// </summary>
        internal bool p_true_type_font { get; set; } = false;

        #endregion Properties

        #region private Declarations

        private string pr_meldung = null;
        private string pr_eingabe = null;

        #endregion Private Declarations
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        internal frm_anfrage ()
        {
            // Set before the controls are created so that every paint of the form is
            // double-buffered.
            DoubleBuffered = true;

            InitializeComponent ();

            Load += pr_v_frm_load;
            Shown += pr_v_frm_shown;

            FormClosing += pr_v_frm_closing;
            FormClosed += pr_v_frm_closed;

            btn_ja_ok.Click += pr_v_btn_ok_click;
            btn_nein.Click += pr_v_btn_nein_click;
            btn_beenden.Click += pr_v_btn_beenden_click;

            tb_eingabe.KeyUp += pr_v_tb_eingabe_key_up;
            tb_eingabe.TextChanged += pr_v_tb_eingabe_text_changed;

            p_true_type_font = true;

            // Start value. Every button sets its own result before closing.
            DialogResult = DialogResult.Cancel;
            Icon = Properties.Resources.auge_12;
        } //internal frm_anfrage ()

        #endregion // Constructor
        #region private Methods

        /// <summary>
        /// Funktionen, die beim Laden des Formulares ausgeführt werden
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pr_v_frm_load (object sender, EventArgs e)
        {
            // The Shown handler is empty, so button layout, focus and TopMost are all applied
            // during Load, before the form is first visible.
            pr_v_frm_load ();

            pr_v_frm_shown ();
        } //private void pr_v_frm_load (object sender, EventArgs e)


        /// <summary>
        /// Funktionen, die sofort nach der Anzeige des Formulares ausgeführt werden
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pr_v_frm_shown (object sender, EventArgs e)
        {
        } //private void pr_v_frm_shown (object sender, EventArgs e)


        /// <summary>
        /// Funktionen, die ausgeführt werden, während das Formular geschlossen wird
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pr_v_frm_closing (object sender, FormClosingEventArgs e)
        {
            pr_v_schliessen_aktionen ();
        } //private void pr_v_frm_closing (object sender, FormClosingEventArgs e)


        /// <summary>
        /// Funktionen, die ausgeführt werden, wenn das Formular geschlossen wurde
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pr_v_frm_closed (object sender, FormClosedEventArgs e)
        {
        } //private void pr_v_frm_closed (object sender, FormClosedEventArgs e)


        /// <summary>
        /// Ok-Button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pr_v_btn_ok_click (object sender, EventArgs e)
        {
            pr_ok_click ();
        } //private void pr_v_btn_ok_click (object sender, EventArgs e)


        private void pr_v_btn_nein_click (object sender, EventArgs e)
        {
            // DialogResult is set before Close so that the caller of ShowDialog reads No. The
            // Beenden button does the same with Cancel.
            DialogResult = DialogResult.No;
            Close ();
        } //private void pr_v_btn_nein_click (object sender, EventArgs e)

        private void pr_v_btn_beenden_click (object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close ();
        } //private void pr_v_btn_beenden_click (object sender, EventArgs e)



        private void pr_v_tb_eingabe_key_up (object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Return always moves focus to the Ok/Ja button. The form closes with OK only when
                // p_enter_ist_ok is set.
                btn_ja_ok.Focus ();

                if (p_enter_ist_ok)
                {
                    pr_ok_click ();
                }
            }
        } //private void pr_v_tb_eingabe_key_up (object sender, KeyEventArgs e)

        private void pr_v_tb_eingabe_text_changed (object sender, EventArgs e)
        {
            cls_startwerte.p_v_default ();

            string l_s_eingabe = null;

            l_s_eingabe = string.Empty;

            l_s_eingabe = tb_eingabe.Text;

            // Empty text is left alone, so clearing the box is always possible.
            if (string.IsNullOrEmpty (l_s_eingabe))
            { return; }

            // Only the column width and row height dialogs restrict input to digits. The handler
            // is detached while the filtered text is written back, so the assignment does not
            // re-enter it.
            if (cls_statics.p_eigenschaften.p_en_aktuelle_programm_funktion == pc_enum.programm_funktion.dgv_spaltenbreite_einstellen)
            {
                tb_eingabe.TextChanged -= pr_v_tb_eingabe_text_changed;
                p_eingabe = cls_texte.p_f_text_nur_zahlen (l_s_eingabe, false);
                tb_eingabe.TextChanged += pr_v_tb_eingabe_text_changed;
            }
            else if (cls_statics.p_eigenschaften.p_en_aktuelle_programm_funktion == pc_enum.programm_funktion.dgv_zeilenhoehen_einstellen)
            {
                tb_eingabe.TextChanged -= pr_v_tb_eingabe_text_changed;
                p_eingabe = cls_texte.p_f_text_nur_zahlen (l_s_eingabe, false);
                tb_eingabe.TextChanged += pr_v_tb_eingabe_text_changed;
            }
        } //private void pr_v_tb_eingabe_text_changed (object sender, EventArgs e)


        /// <summary>
        /// wenn das Formular geschlossen wird
        /// </summary>
        private void pr_v_schliessen_aktionen ()
        {
        } //private void pr_v_schliessen_aktionen ()


        /// <summary>
        /// Einstellungen, die innerhalb des Ladevorganges ausgeführt werden
        /// </summary>
        private void pr_v_frm_load ()
        {
            // Title order: p_frm_titel, then the program title, otherwise the text set in the
            // designer.
            if (!string.IsNullOrEmpty (p_frm_titel))
            {
                Text = p_frm_titel;
            }
            else
            {
                if (!string.IsNullOrEmpty (cls_statics.p_eigenschaften.p_programm_titel))
                { Text = cls_statics.p_eigenschaften.p_programm_titel; }
            }

            lbl_meldung.ForeColor = cls_statics.p_text_farbe_blau;

            if (!p_true_type_font)
            {
                lbl_meldung.Font = cls_statics.p_font_consolas_9;
                tb_eingabe.Font = cls_statics.p_font_consolas_9;
            }
            else
            {
                lbl_meldung.Font = cls_statics.p_font_ms_sans_serif_9;
                tb_eingabe.Font = cls_statics.p_font_ms_sans_serif_9;
            }
        } //private void pr_v_frm_load ()


        /// <summary>
        /// die Einstellungen, die nach dem Laden des Forms ablaufen sollen
        /// </summary>
        private void pr_v_frm_shown ()
        {
            // Hide all buttons first. If p_std_buttons is none or has no branch below, the dialog
            // shows no button at all and can only be closed through the control box, if it is
            // shown.
            btn_ja_ok.Visible = false;
            btn_nein.Visible = false;
            btn_beenden.Visible = false;

            #region Buttonkonfiguration

            // Texts set here replace the designer texts. btn_ja_ok returns OK whether it reads Ok
            // or Ja, and btn_beenden returns Cancel whether it reads Beenden or Abbrechen.
            if (p_std_buttons == pc_enum.button_modus.ok)
            {
                btn_ja_ok.Visible = true;
                btn_ja_ok.Text = "Ok";
            }
            else if (p_std_buttons == pc_enum.button_modus.beenden)
            {
                btn_beenden.Visible = true;
                btn_beenden.Text = "Beenden";
            }
            else if (p_std_buttons == pc_enum.button_modus.ok_beenden)
            {
                btn_ja_ok.Visible = true;
                btn_ja_ok.Text = "Ok";
                btn_beenden.Visible = true;
                btn_beenden.Text = "Beenden";
            }
            else if (p_std_buttons == pc_enum.button_modus.ok_abbrechen)
            {
                btn_ja_ok.Visible = true;
                btn_ja_ok.Text = "Ok";
                btn_beenden.Visible = true;
                btn_beenden.Text = "Abbrechen";
            }
            else if (p_std_buttons == pc_enum.button_modus.ja)
            {
                btn_ja_ok.Visible = true;
                btn_ja_ok.Text = "Ja";
            }
            else if (p_std_buttons == pc_enum.button_modus.ja_nein)
            {
                btn_ja_ok.Visible = true;
                btn_ja_ok.Text = "Ja";
                btn_nein.Visible = true;
                btn_nein.Text = "Nein";
            }
            else if (p_std_buttons == pc_enum.button_modus.ja_nein_abbrechen)
            {
                btn_ja_ok.Visible = true;
                btn_ja_ok.Text = "Ja";
                btn_nein.Visible = true;
                btn_nein.Text = "Nein";
                btn_beenden.Visible = true;
                btn_beenden.Text = "Abbrechen";
            }
            #endregion // Buttonkonfiguration


            #region Form konfigurieren

            if (!p_controlbox_anzeigen)
            {
                ControlBox = false;
            }
            else
            {
                ControlBox = true;
            }

            if (!p_eingabe_anzeigen)
            {
                tb_eingabe.Visible = false;
            }
            else
            { 
                tb_eingabe.Visible = true;
            }

            if (p_frm_weisser_hintergrund)
            {
                BackColor = Color.White;
                // On a white form the button strip keeps the system color.
                tlp_buttons.BackColor = SystemColors.Control;
            }

            if(p_lbl_meldung_weisser_hintergrund)
            {
                lbl_meldung.BackColor = Color.White;
            }

            #endregion // Form konfigurieren

            // ok and ja share btn_ja_ok, and beenden and abbrechen share btn_beenden, so each pair
            // gives the same focus.
            if (p_aktives_element == pc_enum.button_modus.ok)
            {
                ActiveControl = btn_ja_ok;
            }
            else if (p_aktives_element == pc_enum.button_modus.ja)
            {
                ActiveControl = btn_ja_ok;
            }
            else if (p_aktives_element == pc_enum.button_modus.nein)
            {
                ActiveControl = btn_nein;
            }
            else if (p_aktives_element == pc_enum.button_modus.beenden)
            {
                ActiveControl = btn_beenden;
            }
            else if (p_aktives_element == pc_enum.button_modus.abbrechen)
            {
                ActiveControl = btn_beenden;
            }
            else if (p_aktives_element == pc_enum.button_modus.eingabe)
            {
                // Collapse the selection at the start, then select the whole text, so the first
                // keystroke replaces the suggested value.
                tb_eingabe.SelectionLength = 0;
                tb_eingabe.SelectionStart = 0;
                tb_eingabe.SelectionLength = tb_eingabe.Text.Length;
                ActiveControl = tb_eingabe;
            }

            // Keeps the question above other windows, including the program's own.
            TopMost = true;
        } //private void pr_v_frm_shown ()

        /// <summary>
        /// Ok_Button wird geklickt
        /// </summary>
        private void pr_ok_click ()
        {
            // Used by both the Ok/Ja button and Return when p_enter_ist_ok is set.
            DialogResult = DialogResult.OK;

            Close ();
        } //private void pr_ok_click ()
        #endregion // private Methods
    } //internal partial class frm_anfrage
} //namespace ns_er_viewer
