/*
 * Builds a drop-down picker from a borderless text box and an arrow button, with a separate
 * ListBox that is placed on p_form only while it is open. Setting p_data_source binds the list; a
 * List<string> source is also cached in pr_datasource, which sizing, the typing search and the
 * button all read. Typing selects the first entry that contains the text. A click, Enter or an
 * Up/Down wrap copies the chosen entry into the box through p_text, which keeps the full entry in
 * pr_wert_ungekuerzt and, when p_enum_type is set, parses a leading "(code)" into p_enum_wert.
 * Many steps detach a handler briefly so that writing to the box or the list does not re-enter the
 * search or selection handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ns_bits_controls
{

    public class uc_cob_liste : UserControl
    {
        #region Deklaration
        #region Private Member

        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Opens and closes the list. p_data_source disables it when a List&lt;string&gt; source
        /// has fewer than two entries.
        /// </summary>
        private Button uc_btn_liste_oeffnen;
        public TextBox uc_textbox;

        #endregion Private Member

        #region Properties

        #region Externe Properties

        /// <summary>
        /// Form the list is added to while open and positioned against. The button click uses it
        /// without a null check, so it must be set before the list is opened with a
        /// List&lt;string&gt; source.
        /// </summary>
        public Form p_form { get; set; } = null;

        #region Interne Properties

        private Type pr_enum_type = null;
        /// <summary>
        /// When set, p_text treats its value as the name or number of a member of this enum type.
        /// </summary>
        public Type p_enum_type
        {
            get
            {
                return pr_enum_type;
            }
            set
            {
                pr_enum_type = value;
            }
        }
        /// <summary>
        /// Result of the last parse in p_text. It is null when p_enum_type is set and the text is
        /// null, empty or does not parse.
        /// </summary>
        private object pr_enum_wert = null;
        public object p_enum_wert
        {
            get
            {
                return pr_enum_wert;
            }
            set
            {
                pr_enum_wert = value;
            }
        }
        
        /// <summary>
        /// Caps the number of rows the list is sized for in pr_v_listbox_reisize. With the default
        /// of 0, the list height is only its top and bottom margins.
        /// </summary>
        public int p_max_anzahl_angezeite_items { get; set; } = 0;
        /// <summary>
        /// Created in the constructor and reused. It is a child of p_form only between opening and
        /// pr_v_schliessen.
        /// </summary>
        ListBox p_listbox { get; set; } = null;
        private Font pr_font = null;
        public Font p_font
        {
            get
            {
                return this.pr_font;
            }
            set
            {
                // A null font is ignored, so the box and the list keep their current font.
                if (value == null)
                { return; }
                pr_font = value;
                this.uc_textbox.Font = value;
                this.p_listbox.Font = value;
                // Row height depends on the font, so the list height is recalculated.
                this.pr_v_listbox_reisize();
            }
        }
        private Color pr_fore_color = new Color();
        public Color p_fore_color
        {
            get
            {
                return this.pr_fore_color;
            }
            set
            {
                pr_fore_color = value;
                this.uc_textbox.ForeColor = value;
                p_listbox.ForeColor = value;
            }
        }
        private object pr_data_source = null;
        public object p_data_source
        {
            get
            {
                return pr_data_source;
            }
            set
            {
                pr_data_source = value;
                // The list is bound for any source type, but only a List<string> updates
                // pr_datasource and the button. Other types leave both as they were.
                p_listbox.DataSource = value;

                if (p_data_source != null)
                {
                    if (p_data_source is List<string>)
                    {
                        pr_datasource = null;
                        pr_datasource = p_data_source as List<string>;
                        // The button is enabled only for two or more entries; for example, a list
                        // with a single entry disables it.
                        if(pr_datasource.Count < 2)
                        {
                            uc_btn_liste_oeffnen.Enabled = false;
                        }
                        else
                        {
                            uc_btn_liste_oeffnen.Enabled = true;
                        }
                    } 
                }
            }
        }
        /// <summary>
        /// Typed copy of the source used for sizing, the typing search and the button's checks. It
        /// is null until a List&lt;string&gt; is assigned.
        /// </summary>
        private List<string> pr_datasource { get; set; } = null;
        private string pr_text = null;
        public string p_text
        {
            get
            {
                return pr_text;
            }
            set
            {
                // Equal values return early, so assigning the current text again neither updates
                // pr_wert_ungekuerzt nor re-parses the enum.
                if (pr_text == value)
                {
                    return;
                }
                pr_text = value;
                // The full text is kept here before any shortening below.
                // pr_v_p_text_in_uc_textbox_uebertragen writes this value into the box.
                pr_wert_ungekuerzt = value;
                if (this.p_enum_type != null)
                {
                    this.p_enum_wert = null;
                    if (value == null)
                    { return; }
                    // A leading "(code)" is cut down to the code. For "(380) Rechnung" the ")" is
                    // at index 4, pos becomes 3, and Substring(1, 3) gives "380". Without a ")"
                    // the value is left whole.
                    if (value.StartsWith("("))
                    {
                        int pos = 0;
                        pos = value.IndexOf(")");
                        if (pos > -1)
                        {
                            pos = pos - 1;
                            value = value.Substring(1, pos);
                        };
                    }
                    // "()" yields an empty code, which clears p_enum_wert.
                    if (string.IsNullOrEmpty(value))
                    {
                        p_enum_wert = null;
                    }
                    else
                    {
                        // Enum.Parse takes a member name or a numeric string. On success pr_text
                        // holds the short form, "380", so p_text and the binding read the code. On
                        // failure the exception is swallowed, p_enum_wert stays null and pr_text
                        // keeps the full text.
                        try
                        {
                            p_enum_wert = Enum.Parse(p_enum_type, value);
                            pr_text = value;
                        }
                        catch { }
                    }
                }
            }
        }


        /// <summary>
        /// Last full, unshortened value. It is what goes into the box when a choice is committed,
        /// and the button preselects it in the list.
        /// </summary>
        private string prp_wert_ungekuerzt = null;
        private string pr_wert_ungekuerzt
        {
            get
            {
                return prp_wert_ungekuerzt;
            }
            set
            {
                prp_wert_ungekuerzt = value;
            }
        }

        private string pr_binding_textbox_text = null;
        /// <summary>
        /// With a List&lt;string&gt; source, the text box shows the first entry containing the
        /// value, and stays as it was when none matches. Without a source it shows the value
        /// itself. TextChanged is detached meanwhile so the search in the handler does not run.
        /// It reads p_text: with an enum type the chosen "(380) Rechnung" reads "380".
        /// </summary>
        public string p_binding_textbox_text
        {
            get
            {
                return p_text;
            }
            set
            {
                if ((p_text == value))
                {
                    return;
                }
                pr_binding_textbox_text = value;
                p_text = value;

                uc_textbox.TextChanged -= pr_v_textbox_text_changed;
                if (pr_data_source != null)
                {
                    if (pr_data_source.GetType() == typeof(List<string>))
                    {
                        List<string> ds = null;
                        ds = (List<string>)this.p_data_source;
                        foreach (string i in ds)
                        {
                            if (value != null && i.Contains(value))
                            {
                                uc_textbox.TextChanged -= pr_v_textbox_text_changed;
                                uc_textbox.Text = i;
                                // The matching entry also becomes the full value, so the button
                                // preselects it. The match is a case-sensitive substring test.
                                pr_wert_ungekuerzt = i;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    uc_textbox.Text = value;
                }
                uc_textbox.TextChanged += pr_v_textbox_text_changed;
            }
        }
        /// <summary>
        /// Raised when a value is typed or chosen, so a binding of p_binding_textbox_text writes
        /// it back.
        /// </summary>
        public event EventHandler p_binding_textbox_textChanged;
        /// <summary>
        /// Selected index recorded in the list's PreviewKeyDown, before the key moves the
        /// selection. The Up/Down helpers compare it with the new index to detect a press at either
        /// end.
        /// </summary>
        private int pr_letzter_index { get; set; } = 0;
        private System.ComponentModel.IContainer components = null;
        #endregion
        #endregion
        #endregion
        #endregion

        #region Konstruktor

        /// <summary>
        /// The list is created without a parent. pr_v_uc_load hides it and hooks its events, and
        /// the button handler adds it to p_form on demand.
        /// </summary>
        public uc_cob_liste()
        {
            this.DoubleBuffered = true;
            this.InitializeComponent();
            this.p_listbox = null;
            this.p_listbox = new ListBox();
            this.p_listbox.IntegralHeight = true;
            // Its own binding context fills the list from p_data_source while it has no parent.
            this.p_listbox.BindingContext = new BindingContext();
            this.Load += pr_v_uc_load;
            this.uc_btn_liste_oeffnen.Click += pr_v_btn_liste_oeffnen_click;
            this.Padding = new Padding(0);
            this.Margin = new Padding(0);
        }

        #endregion
        #region Methoden

        #region private

        /// <summary>
        /// MouseClick shares the double-click handler, so one left click already commits an entry.
        /// The list starts hidden so that the first button click opens it rather than closing it.
        /// </summary>
        private void pr_v_uc_load(object sender, EventArgs e)
        {
            this.Resize += pr_v_uc_resize;
            p_listbox.KeyUp += pr_v_listbox_key_up;
            p_listbox.PreviewKeyDown += pr_v_listbox_preview_key_down;
            p_listbox.MouseDoubleClick += pr_v_listbox_mouse_double_click;
            this.p_listbox.MouseClick += pr_v_listbox_mouse_double_click;
            p_listbox.SelectedValueChanged += pr_v_listbox_selected_value_changed;
            this.uc_textbox.KeyUp += pr_v_textbox_key_up;
            this.uc_textbox.TextChanged += pr_v_textbox_text_changed;
            this.p_listbox.Hide();
        }

        /// <summary>
        /// Unhooks itself while working so that size changes it causes do not re-enter it. The
        /// button gets a square minimum size from the taller of the button and the box; for
        /// example, heights 17 and 13 give 17×17. The list is then resized and, when p_form is set,
        /// moved under the control.
        /// </summary>
        private void pr_v_uc_resize(object sender, EventArgs e)
        {
            this.Resize -= pr_v_uc_resize;
            if (uc_btn_liste_oeffnen.Height> uc_textbox.Height)
            {
                uc_btn_liste_oeffnen.MinimumSize = new Size(uc_btn_liste_oeffnen.Height, uc_btn_liste_oeffnen.Height);
            }
            else
            {

                uc_btn_liste_oeffnen.MinimumSize = new Size(uc_textbox.Height ,uc_textbox.Height);
            }
            pr_v_listbox_reisize();
            if (this.p_form != null)
            {
                pr_v_listbox_location();
            }
            this.Resize += pr_v_uc_resize;
        }
        private void pr_v_btn_liste_oeffnen_click(object sender, EventArgs e)
        {
            string wert_ungekuerzt = null;
            // With no List<string> source the button does nothing. With a single entry that is
            // already shown in the box, there is nothing to open.
            if (this.pr_datasource == null) return;
            if (this.pr_datasource.Count == 1)
            {
                if (uc_textbox.Text == this.pr_datasource[0])
                {
                    return;
                }
            }
            // A second click closes an open list.
            if (p_listbox.Visible == true)
            {
                this.pr_v_schliessen();
                return;
            }
            // Only now does the list get a parent. It is sized and placed before the selection is
            // set.
            this.p_form.Controls.Add(p_listbox);
            this.pr_v_listbox_reisize();
            this.pr_v_listbox_location();
            // For preselection, an empty box clears the selection. Otherwise the full value is
            // selected, or the box text when no full value is kept.
            if (string.IsNullOrEmpty(this.uc_textbox.Text))
            {
                this.pr_v_listbox_clear_selected();
            }
            else
            {
                if (string.IsNullOrEmpty(this.pr_wert_ungekuerzt))
                {
                    p_listbox.SelectedItem = this.uc_textbox.Text;
                }
                else
                {
                    // A visible list already returned above, so this shows the hidden list with
                    // the selection handler detached. The saved full value is then put back, so it
                    // still holds when it is selected below.
                    if (this.p_listbox.Visible == false)
                    {
                        wert_ungekuerzt = null;
                        wert_ungekuerzt = this.pr_wert_ungekuerzt;
                        this.p_listbox.SelectedValueChanged -= this.pr_v_listbox_selected_value_changed;
                        this.p_listbox.Visible = true;
                        this.p_listbox.SelectedValueChanged += this.pr_v_listbox_selected_value_changed;
                        this.pr_wert_ungekuerzt = wert_ungekuerzt;
                    }
                    if (!string.IsNullOrEmpty(this.pr_wert_ungekuerzt))
                    {
                        this.p_listbox.SelectedItem = this.pr_wert_ungekuerzt;
                    }
                    else if (!string.IsNullOrEmpty(this.uc_textbox.Text))
                    {
                        this.p_listbox.SelectedItem = this.uc_textbox.Text;
                    }
                }
            }
            // Showing, bringing to front and focusing come last, so the list lies above sibling
            // controls on the form and receives the arrow and Enter keys.
            this.pr_v_listbox_show();
            this.p_listbox.BringToFront();
            this.p_listbox.Focus();
        }
        /// <summary>
        /// Serves both click and double-click. A left button commits the selected entry, or an
        /// empty string when nothing is selected, since Convert.ToString gives that for null. It
        /// then writes the full value into the box, clears the selection and closes the list.
        /// </summary>
        private void pr_v_listbox_mouse_double_click(object sender, MouseEventArgs e)
        {
            if (!(e.Button == MouseButtons.Left))
            {
                return;
            }
            else
            {
                this.p_text = Convert.ToString(this.p_listbox.SelectedItem);
                this.pr_v_p_text_in_uc_textbox_uebertragen();
                this.pr_v_listbox_clear_selected();
                this.pr_v_schliessen();
            }
        }
        private void pr_v_listbox_preview_key_down(object sender, PreviewKeyDownEventArgs e)
        {
            this.pr_letzter_index = this.p_listbox.SelectedIndex;
        }
        /// <summary>
        /// Enter commits only when an entry is selected. Escape and Page Up close the list without
        /// changing the text. Up and Down go to the wrap helpers after the list has already moved
        /// its own selection.
        /// </summary>
        private void pr_v_listbox_key_up(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this.p_listbox.SelectedItem != null)
                {
                    this.p_text = Convert.ToString(this.p_listbox.SelectedItem);
                    this.pr_v_p_text_in_uc_textbox_uebertragen();
                    this.pr_v_listbox_clear_selected();
                    this.pr_v_schliessen();
                    this.uc_textbox.Select(0, 0);
                }
                else
                {
                    return;
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.pr_v_listbox_clear_selected();
                this.pr_v_schliessen();
            }
            else if (e.KeyCode == Keys.Prior)
            {
                this.pr_v_listbox_clear_selected();
                this.pr_v_schliessen();
            }
            else if ((e.KeyCode == Keys.Up))
            {
                this.pr_v_listbox_key_up();
            }
            else if ((e.KeyCode == Keys.Down))
            {
                this.pr_v_listbox_key_down();
            }
            else if ((e.KeyCode == Keys.ShiftKey))
            {
                return;
            }
        }
        /// <summary>
        /// Moving through the list updates p_text, and with it pr_wert_ungekuerzt, but not the box.
        /// The box changes only when a commit or an Up/Down helper calls
        /// pr_v_p_text_in_uc_textbox_uebertragen. A null selection, or one equal to the box text,
        /// is ignored.
        /// </summary>
        private void pr_v_listbox_selected_value_changed(object sender, EventArgs e)
        {
            if(this.p_listbox.SelectedItem == null)
            {
                return;
            }
            if (Convert.ToString(this.p_listbox.SelectedItem) == this.uc_textbox.Text)
            {
                return;
            }
            this.p_text = Convert.ToString(this.p_listbox.SelectedItem);
        }
        /// <summary>
        /// Works like the list's key handler but has no Page Up case. Enter here commits the entry
        /// that typing selected in the hidden list; for example, typing "Rech" and pressing Enter
        /// puts "(380) Rechnung" in the box.
        /// </summary>
        private void pr_v_textbox_key_up(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this.p_listbox.SelectedItem != null)
                {
                    this.p_text = Convert.ToString(this.p_listbox.SelectedItem);
                    this.pr_v_p_text_in_uc_textbox_uebertragen();
                    this.pr_v_listbox_clear_selected();
                    this.pr_v_schliessen();
                    this.uc_textbox.Select(0, 0);
                }
                else
                {
                    return;
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.pr_v_listbox_clear_selected();
                this.pr_v_schliessen();
            }
            else if ((e.KeyCode == Keys.Up))
            {
                this.pr_v_listbox_key_up();
            }
            else if ((e.KeyCode == Keys.Down))
            {
                this.pr_v_listbox_key_down();
            }
        }

        /// <summary>
        /// Runs on every change of the box text. The typed text becomes p_text, the first source
        /// entry containing it is selected in the list, and the binding event is raised.
        /// </summary>
        private void pr_v_textbox_text_changed(object sender, EventArgs e)
        {
            string so_text = null;
            int pos = 0;
            int i = 0;
            so_text = String.Empty;
            so_text = this.uc_textbox.Text;
            // Clearing the box clears p_text and rewrites the box from pr_wert_ungekuerzt.
            if (string.IsNullOrEmpty(so_text))
            {
                this.p_text = string.Empty;
                this.pr_v_p_text_in_uc_textbox_uebertragen();
            }
            else
            {
                this.p_text = so_text;
                try
                {
                    i = i + 1;
                    // Text starting with "(" skips the list search.
                    if (so_text.StartsWith("("))
                    {
                        pos = 0;
                        pos = so_text.IndexOf(")");
                        if (pos > -1)
                        {
                            pos = pos - 1;
                            so_text = so_text.Substring(1, pos);
                        };
                    }
                    else
                    {
                        // With no List<string> source, pr_datasource is null. The exception from
                        // this loop lands in the empty catch, so only p_text is changed.
                        foreach (string listenEintrag in pr_datasource)
                        {
                            if (listenEintrag.Contains(this.uc_textbox.Text))
                            {
                                // With these three handlers detached, the new selection neither
                                // rewrites p_text nor re-enters text or key handling.
                                this.uc_textbox.TextChanged -= this.pr_v_textbox_text_changed;
                                this.p_listbox.SelectedValueChanged -= this.pr_v_listbox_selected_value_changed;
                                this.uc_textbox.KeyUp -= this.pr_v_textbox_key_up;
                                this.p_listbox.SelectedItem = listenEintrag;
                                this.uc_textbox.TextChanged += this.pr_v_textbox_text_changed;
                                this.p_listbox.SelectedValueChanged += this.pr_v_listbox_selected_value_changed;
                                this.uc_textbox.KeyUp += this.pr_v_textbox_key_up;
                                break;
                            }
                        }
                    }
                }
                catch
                {
                }
            }
            this.p_binding_textbox_textChanged?.Invoke(this, EventArgs.Empty);
        }

        private void pr_v_listbox_show()
        {
            // Show runs with the selection handler detached, so showing the list does not change
            // p_text.
            this.p_listbox.SelectedValueChanged -= this.pr_v_listbox_selected_value_changed;
            this.p_listbox.Show();
            this.p_listbox.SelectedValueChanged += this.pr_v_listbox_selected_value_changed;
        }
        /// <summary>
        /// Width follows the control. Height is the capped entry count times the height of one
        /// measured line, plus the list's top and bottom margins; the line is measured from the
        /// third entry when there are more than two, otherwise from "X". For example, 10 entries
        /// with a cap of 5, a line height of 15 and margins of 3 give 5 × 15 + 6 = 81. Minimum,
        /// maximum and size are all set, so layout cannot change the result.
        /// </summary>
        private void pr_v_listbox_reisize()
        {
            Size size = default(Size);
            int listboxEntries = 0;
            int width = 0;
            int height = 0;

            if (p_listbox.DataSource == null || pr_datasource == null)
            {
                return;
            }
            width = 0;
            width =Width;
            listboxEntries = 0;
            listboxEntries = pr_datasource.Count;
            if(listboxEntries > p_max_anzahl_angezeite_items)
            {
                listboxEntries = p_max_anzahl_angezeite_items;
            }
            size = default(Size);
            size = TextRenderer.MeasureText(pr_datasource.Count > 2 ? pr_datasource[2] : "X", p_listbox.Font);
            height = 0;
            height = listboxEntries * size.Height;
            height = height + p_listbox.Margin.Top + p_listbox.Margin.Bottom;
            p_listbox.MinimumSize = new Size(width, height);
            p_listbox.MaximumSize = new Size(width, height);
            p_listbox.Size = new Size(width, height);
        }
        /// <summary>
        /// Both PointToClient calls subtract from this.Location, so it cancels out. point1 − point2
        /// is this control's client origin minus the form's, in screen terms, which is its position
        /// in form client coordinates. For example, origins at (300, 200) and (100, 50) give (200,
        /// 150), and the list goes to (199, 150 + Height − 1).
        /// </summary>
        private void pr_v_listbox_location()
        {
            Point point = default(Point);
            Point point1 = default(Point);
            Point point2 = default(Point);
            int ax = 0;
            int ay = 0;
            point1 = default(Point);
            point1 = p_form.PointToClient(this.Location);
            point2 = default(Point);
            point2 = this.PointToClient(this.Location);
            ax = 0;
            ax = point1.X - point2.X - 1; // listbox sichtbar machen-> Abstand adjustieren gegenüber TextBox (vierbreitung der Borderstile)
            ay = 0;
            ay = point1.Y - point2.Y + this.Height - 1; // listbox sichtbar machen-> Abstand adjustieren gegenüber TextBox (vier*2breitung der Borderstile) 
            point = default(Point);
            point = new Point(ax, ay);
            p_listbox.Location = point;
        }
        /// <summary>
        /// Called after Up. An index of 0 that was already 0 before the key means Up was pressed on
        /// the first entry, so the selection wraps to the last. In every case the box is refreshed
        /// from pr_wert_ungekuerzt, which the selection handler keeps current.
        /// </summary>
        private void pr_v_listbox_key_up()
        {
                int iSelectedIndex = 0;
                iSelectedIndex = 0;
                iSelectedIndex = p_listbox.SelectedIndex;
                if (iSelectedIndex == 0)
                {
                    if (pr_letzter_index == 0)
                    {
                        p_listbox.SelectedIndex = p_listbox.Items.Count - 1;
                        p_text = Convert.ToString(p_listbox.SelectedItem);
                    }
                    else
                    {
                        p_text = Convert.ToString(p_listbox.SelectedItem);
                    }
                }
            this.pr_v_p_text_in_uc_textbox_uebertragen();
        }
        /// <summary>
        /// Mirror of the Up helper. Pressing Down on the last entry, seen as the last index both
        /// before and after the key, wraps to index 0. For example, with 4 items, 3 then 3 wraps,
        /// while 2 then 3 only takes the item.
        /// </summary>
        private void pr_v_listbox_key_down()
        {
            int iSelectedIndex = 0;
            iSelectedIndex = 0;
            iSelectedIndex = p_listbox.SelectedIndex;
            if (iSelectedIndex == this.p_listbox.Items.Count - 1)
            {
                if (pr_letzter_index == this.p_listbox.Items.Count - 1)
                {
                    p_listbox.SelectedIndex = 0;
                    p_text = Convert.ToString(p_listbox.SelectedItem);
                }
                else
                {
                    p_text = Convert.ToString(p_listbox.SelectedItem);
                }
            }
            this.pr_v_p_text_in_uc_textbox_uebertragen();
        }
        /// <summary>
        /// Writes the full value, not p_text, so with an enum type the box keeps "(380) Rechnung"
        /// while p_text reads "380". TextChanged is detached so that this write does not run the
        /// search and set p_text again.
        /// </summary>
        private void pr_v_p_text_in_uc_textbox_uebertragen()
        {
            this.uc_textbox.TextChanged -= this.pr_v_textbox_text_changed;
            this.uc_textbox.Text = this.pr_wert_ungekuerzt;
            this.uc_textbox.TextChanged += this.pr_v_textbox_text_changed;
            this.p_binding_textbox_textChanged?.Invoke(this, EventArgs.Empty);
        }
        private void pr_v_listbox_clear_selected()
        {
            // Clearing with the handler detached leaves p_text untouched.
            this.p_listbox.SelectedValueChanged -= this.pr_v_listbox_selected_value_changed;
            this.p_listbox.ClearSelected();
            this.p_listbox.SelectedValueChanged += this.pr_v_listbox_selected_value_changed;
        }
        /// <summary>
        /// The list is hidden and taken off the form but kept, so the next click reuses it.
        /// </summary>
        private void pr_v_schliessen()
        {
            this.p_listbox.Hide();
            if (this.p_form != null)
            {
                this.p_form.Controls.Remove(p_listbox);

            }
        }
        #endregion
        #endregion
        #region Dispose Methode
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Designer generierte Methode

        /// <summary>
        /// The box sits in the auto-sized middle row between two 50% rows, which keeps it
        /// vertically centred, and in the 100% column after a fixed 3-pixel gap. The button spans
        /// all three rows in the auto-sized right column.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.uc_btn_liste_oeffnen = new System.Windows.Forms.Button();
            this.uc_textbox = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 3F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.uc_btn_liste_oeffnen, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.uc_textbox, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(45, 17);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // uc_btn_liste_oeffnen
            // 
            this.uc_btn_liste_oeffnen.AutoSize = true;
            this.uc_btn_liste_oeffnen.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.uc_btn_liste_oeffnen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_btn_liste_oeffnen.FlatAppearance.BorderSize = 0;
            this.uc_btn_liste_oeffnen.Image = global::ns_bits_controls.Properties.Resources.pfeil_runter_11x11_png;
            this.uc_btn_liste_oeffnen.Location = new System.Drawing.Point(28, 0);
            this.uc_btn_liste_oeffnen.Margin = new System.Windows.Forms.Padding(0);
            this.uc_btn_liste_oeffnen.Name = "uc_btn_liste_oeffnen";
            this.tableLayoutPanel1.SetRowSpan(this.uc_btn_liste_oeffnen, 3);
            this.uc_btn_liste_oeffnen.Size = new System.Drawing.Size(17, 17);
            this.uc_btn_liste_oeffnen.TabIndex = 0;
            this.uc_btn_liste_oeffnen.UseVisualStyleBackColor = true;
            // 
            // uc_textbox
            // 
            this.uc_textbox.BackColor = System.Drawing.Color.White;
            this.uc_textbox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.uc_textbox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_textbox.Location = new System.Drawing.Point(3, 2);
            this.uc_textbox.Margin = new System.Windows.Forms.Padding(0);
            this.uc_textbox.Name = "uc_textbox";
            this.uc_textbox.Size = new System.Drawing.Size(25, 13);
            this.uc_textbox.TabIndex = 1;
            this.uc_textbox.WordWrap = false;
            // 
            // uc_cob_liste
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Name = "bits_controls_uc_combobox";
            this.Size = new System.Drawing.Size(45, 17);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Vom Designer generierte Methode
        #endregion
    }

}
