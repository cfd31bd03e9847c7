/*
 * Shows a data source as a pop-up list under a given text box and writes the chosen entry into
 * that box. The constructor only stores the form, the box and the source; the list itself is
 * built, bound, sized and placed in the Load handler. A left click, a double-click or Enter copies
 * the selected item's text into the box and disposes the control, while Escape or Page Up disposes
 * it without writing. Each instance serves one pick, since closing disposes it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace ns_bits_controls
{
    public class uc_listbox : UserControl
    {
        ListBox pr_listbox { get; set; } = null;
        Form pr_form { get; set; } = null;
        TextBox pr_textbox { get; set; } = null;
        object pr_dataSource { get; set; } = null;
        private System.ComponentModel.IContainer components = null;
        public uc_listbox(Form l_form, TextBox l_textbox, object l_dataSource)
        {
            this.InitializeComponent();
            this.Load += new System.EventHandler(pr_v_frm_load);
            this.pr_form = null;
            this.pr_form = l_form;
            this.pr_textbox = null;
            this.pr_textbox = l_textbox;
            this.pr_dataSource = null;
            this.pr_dataSource = l_dataSource;
            this.DoubleBuffered = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.AutoSize = true;
            this.Padding = new Padding(0);
            this.Margin = new Padding(0);
        }
        /// <summary>
        /// Height is every item at ItemHeight plus the list's margins, with no cap, and
        /// IntegralHeight is off so that exact height is kept; for example, 4 items of 13 pixels
        /// with margins of 3 give 58. Width is the box's width. The control is placed at the box's
        /// offset from the form plus the box's height, and focus goes to the list so it receives
        /// the keys.
        /// </summary>
        void pr_v_frm_load(System.Object sender, System.EventArgs e)
        {
            System.Drawing.Size size = default(System.Drawing.Size);
            System.Drawing.Point po_pos = default(System.Drawing.Point);
            int int_anzahlItems = 0;
            int int_Breite = 0;
            int int_Höhe = 0;
            this.pr_listbox = null;
            this.pr_listbox = new ListBox();
            this.Controls.Add(this.pr_listbox);
            this.pr_listbox.MouseDoubleClick += new MouseEventHandler(pr_v_pr_listbox_mouse_double_click);
            this.pr_listbox.KeyUp += new KeyEventHandler(pr_v_pr_listbox_key_up);
            this.pr_listbox.MouseClick += new MouseEventHandler(pr_v_pr_listbox_mouse_double_click);
            this.pr_listbox.IntegralHeight = false;
            this.pr_listbox.Location = new System.Drawing.Point(0, 0);
            this.pr_listbox.Dock = DockStyle.Fill;
            this.pr_listbox.BorderStyle = BorderStyle.FixedSingle;
            this.pr_listbox.Font = this.pr_textbox.Font; //Wurde von außen gesetzt!
            this.pr_listbox.DataSource = this.pr_dataSource;
            int_anzahlItems = 0;
            int_anzahlItems = this.pr_listbox.Items.Count;
            int_Breite = 0;
            int_Breite = this.pr_textbox.Width;
            int_Höhe = 0;
            int_Höhe = int_anzahlItems * this.pr_listbox.ItemHeight;
            int_Höhe = int_Höhe + this.pr_listbox.Margin.Top + this.pr_listbox.Margin.Bottom;
            size = default(System.Drawing.Size);
            size = TextRenderer.MeasureText(this.pr_listbox.Text, this.pr_listbox.Font);
            this.pr_listbox.MinimumSize = new System.Drawing.Size(int_Breite, int_Höhe);
            this.pr_listbox.MaximumSize = new System.Drawing.Size(int_Breite, int_Höhe);
            this.pr_listbox.Size = new System.Drawing.Size(int_Breite, int_Höhe);
            this.MinimumSize = new System.Drawing.Size(int_Breite, int_Höhe);
            this.MaximumSize = new System.Drawing.Size(int_Breite, int_Höhe);
            this.Size = new System.Drawing.Size(int_Breite, int_Höhe);
            po_pos = default(System.Drawing.Point);
            po_pos = this.pr_v_aktuelle_position(this.pr_form, this.pr_textbox);
            this.Location = new System.Drawing.Point(po_pos.X, po_pos.Y + this.pr_textbox.Height);
            this.pr_listbox.Focus();
        }
        /// <summary>
        /// Bound to both MouseClick and MouseDoubleClick, so a single left click commits.
        /// </summary>
        void pr_v_pr_listbox_mouse_double_click(System.Object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if(!(e.Button == MouseButtons.Left))
            {
                return;
            }
            this.pr_v_datenuebernahme_und_schliessen();
        }
        void pr_v_pr_listbox_key_up(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.pr_v_datenuebernahme_und_schliessen();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.p_v_schliessen();
            }
            else if (e.KeyCode == Keys.Prior)
            {
                this.p_v_schliessen();
            }
        }
        /// <summary>
        /// Adds the Top and Left of the control and of each parent up to, but not including,
        /// l_form. A box at (10, 5) in a panel at (20, 30) on the form gives (30, 35). The control
        /// must sit inside l_form; otherwise the walk reaches a null parent and throws.
        /// </summary>
        System.Drawing.Point pr_v_aktuelle_position(Form l_form, object sender)
        {
            System.Drawing.Point locationReturn = default(System.Drawing.Point);
            Control ctrl_myControl = default(Control);
            int int_Top = 0;
            int int_left = 0;
            ctrl_myControl = null;
            ctrl_myControl = sender as Control;
            while (!(ctrl_myControl == l_form))
            {
                int_Top += ctrl_myControl.Top;
                int_left += ctrl_myControl.Left;
                ctrl_myControl = ctrl_myControl.Parent;
            }
            ctrl_myControl = null;
            return new System.Drawing.Point(int_left, int_Top);
        }
        void pr_v_datenuebernahme_und_schliessen()
        {
            // Convert.ToString gives an empty string when nothing is selected, so in that case the
            // box is cleared.
            this.pr_textbox.Text = Convert.ToString(this.pr_listbox.SelectedItem);
            this.pr_textbox.Select(0, 0);
            this.p_v_schliessen();
        }
        /// <summary>
        /// Disposing after hiding ends this instance, and exceptions from Dispose are ignored.
        /// </summary>
        internal void p_v_schliessen()
        {
            this.Hide();
            try
            {
                base.Dispose();
            }
            catch
            {
            }
        }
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
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // uc_listbox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "uc_listbox";
            this.Size = new System.Drawing.Size(6, 13);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
