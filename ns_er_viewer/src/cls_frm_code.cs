/*
 * Builds and queries the rows of a two-column TableLayoutPanel form. It adds headings,
 * label-plus-TextBox rows and label-plus-DateTimePicker rows bound through WinForms data binding,
 * naming each control by a prefix plus the bound variable name so the lookup methods can find it
 * later. It also builds enum name lists for pickers and finds a named grid on a tab page through
 * the cls_tn_tp_tag in the page's Tag. It works out a start position for a form, either centred on
 * the primary screen or relative to another process's main window read through GetWindowRect.
 * Several methods first check their inputs in a one-pass loop that may set the shared p_stop flag,
 * then run their build pass only while that flag is false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Font = System.Drawing.Font;
using FontFamily = System.Drawing.FontFamily;
//....................................................................
namespace ns_er_viewer
{
    //.................................................................
    class cls_frm_code
    {
        //.................................................................
        internal static List<string> p_f_sortierte_liste(Type l_enum_typ, bool l_enum_int_integrieren)
        {
            // Builds a display list of enum names with an empty first entry, so the user can pick
            // nothing.
            List<string> l_liste = null;
            // en_liste holds the names in the order Enum.GetNames returns them, which is sorted by
            // the members' underlying values, not alphabetically.
            string[] en_liste = null;
            string l_string = null;
            //~~~~~~~~~~~~~~~
            int e_try = 0;
            //...........................................................................
            try
            {
                // e_try numbers the step reached, and its value is formatted into the text handed
                // to the error logger so a logged failure can be traced to its step.
                e_try++;
                //...........................
                en_liste = null;
                // If l_enum_typ is not an enum type, the error is logged and en_liste stays null.
                // The foreach below then throws.
                en_liste = Enum.GetNames(l_enum_typ);
                //----------------------
                //...........................
            }
            catch (Exception er)
            {
                // cls_try.p_f_err receives the exception and the step number, and its result is
                // stored in the shared stop flag that other methods here check before doing work.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(er, false, true, false, string.Format("{0}", e_try));
            }
            //---------------------
            l_liste = null;
            //---------------------
            l_liste = new List<string>();
            // The empty entry is always at index 0, ahead of every enum name.
            l_liste.Add(string.Empty);
            //---------------------
            foreach (string en_text in en_liste)
            {
                // Each name is lowered only for the comparison, and the added entry keeps the
                // name's original spelling.
                l_string = null;
                // The comparison ignores case, so members named "Unbekannt", "UNKNOWN" and the
                // like are all left out of the list.
                l_string = en_text.ToLower();
                //-------------
                if (l_string == "unbekannt") { continue; }
                //-------------
                if (l_string == "unknown") { continue; }
                //-------------
                if (l_enum_int_integrieren == false)
                {
                    // Example: for members Unbekannt=0, A=1 and B=2 the result is "", "A", "B"
                    // without numbers, or "", "(1) A", "(2) B" with numbers.
                    l_liste.Add(en_text);
                }
                else
                {
                    // With numbers turned on, an entry looks like "(3) Name", where 3 is the
                    // member's integer value.
                    l_liste.Add(string.Format("({0}) {1}", (int)Enum.Parse(l_enum_typ, en_text), en_text));
                }
            }
            //~~~~~~~~~~~~~~~~~~~~~~
            return l_liste;
        }
        //.................................................................
        internal static void p_v_tabpage_ueberschrift(TableLayoutPanel l_tlp, string l_text, int l_row_zaehler)
        {
            // p_v_default is called first, as in most methods of this class, before any local work
            // begins.
            cls_startwerte.p_v_default();
            //-------------
            Label l_lbl = null;
            //-------------
            byte i_try = 0;
            byte i_try_max = 0;
            //................................
            l_lbl = null;
            //...........................................................................
            i_try = 1;
            i_try_max = 1;
            // This loop runs exactly once. Here it only groups the steps, and nothing inside
            // breaks out of it.
            while (i_try == i_try_max)
            {
                // The heading gets no Name, unlike the field labels and inputs, which are named by
                // prefix plus variable name.
                l_lbl = null;
                //-------------
                l_lbl = new Label();
                //--------------------
                l_lbl.AutoSize = true;
                // Dock Fill with a 1-pixel margin makes the heading fill its cell, the same way as
                // the field labels and inputs built below.
                l_lbl.Dock = DockStyle.Fill;
                l_lbl.Margin = new Padding(1);
                l_lbl.Padding = new Padding(0);
                // The blue background and single border set the heading apart from field labels,
                // which pr_f_label_erstellen creates with neither.
                l_lbl.BackColor = Color.LightSkyBlue;
                l_lbl.BorderStyle = BorderStyle.FixedSingle;
                //--------------------
                l_lbl.Text = l_text;
                // Heading text is centred, while field labels are aligned middle-left.
                l_lbl.TextAlign = ContentAlignment.MiddleCenter;
                // The font comes from the shared static cls_statics.p_font_ms_arial_9f, so every
                // heading uses that same font object.
                l_lbl.Font = cls_statics.p_font_ms_arial_9f;
                // With AutoSize on, the 20-pixel minimum height keeps the heading from getting
                // shorter than that even for short text.
                l_lbl.MinimumSize = new Size(0, 20);
                //--------------------
                l_tlp.Controls.Add(l_lbl, 0, l_row_zaehler);
                // The heading spans both columns, label and input, of the given row.
                l_tlp.SetColumnSpan(l_lbl, 2);
                // Raising i_try to 2 makes it differ from i_try_max, which ends the single pass.
                i_try++;
            }
            //~~~~~~~~~~~~~~~~~~~~~~~~
            i_try = 0;
        }
        //.................................................................
        internal static void p_v_lbl_tb_erstellen(TableLayoutPanel l_tlp, object l_binding_objekt, string l_binding_variablenname, string lbl_text,  int l_row_zaehler, 
                                                  object l_zgf_binding_objekt = null, string l_zgf_binding_variablenname = null)
        {
            // Adds one input row. A label named "lbl_" plus the variable name goes in column 0,
            // and a TextBox named "tb_" plus the variable name goes in column 1, bound to that
            // property of l_binding_objekt.
            cls_startwerte.p_v_default();
            //-------------------
            Label l_lbl = null;
            TextBox l_tb = null;
            //~~~~~~~~~~~~~~~~~~~~~~
            int e_try = 0;
            //-------
            byte i_try = 0;
            byte i_try_max = 0;
            byte i_err = 0;
            //...........................................................................
            i_try = 1;
            i_try_max = 1;
            // This pass checks the inputs. Any break leaves i_try unchanged, and p_stop then stops
            // the build pass from running.
            while (i_try == i_try_max)
            {
                // e_try numbers the four checks 1 to 4, so the logged number tells which input was
                // missing: panel, binding object, variable name or label text.
                e_try++;
                //...........................
                if (l_tlp == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", e_try)); }
                // The stop flag is global. Any stop set earlier also skips this method, even when
                // its own inputs are valid.
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                //...........................
                e_try++;
                //...........................
                if (l_binding_objekt == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", e_try)); }
                // A null binding object stops the whole row here, unlike p_v_lbl_dtp_erstellen,
                // which then builds its row unbound.
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                //...........................
                e_try++;
                //...........................
                if (string.IsNullOrEmpty(l_binding_variablenname) == true)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", e_try)); }
                // Without this check an empty name would give controls named just "lbl_" and "tb_"
                // and a binding with no property.
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                //...........................
                e_try++;
                //...........................
                if (string.IsNullOrEmpty(lbl_text))
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", e_try)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                // Reaching this line means all four checks passed; i_try becomes 2 and the check
                // loop ends.
                i_try++;
            }
            i_try = 0;
            // Setting i_try_max to 0 means i_try (1) never equals it, so the build loop below is
            // skipped.
            if (cls_statics.p_eigenschaften.p_stop == true) { i_try_max = 0; }
            //...................................
            i_try = 1;
            // The build pass also runs at most once, and it adds nothing if the check pass left
            // the stop flag set.
            while (i_try == i_try_max)
            {
                l_lbl = null;
                // The label is created with a null Tag, which is overwritten with the TextBox a
                // few lines below.
                l_lbl = pr_f_label_erstellen(l_binding_variablenname, lbl_text, null);
                //-------
                l_tb = null;
                // The variable name serves both as the control name suffix and as the name of the
                // bound property on l_binding_objekt.
                l_tb = pr_f_textbox_erstellen(l_binding_variablenname, l_binding_objekt, l_zgf_binding_objekt, l_zgf_binding_variablenname);
                // The label keeps a reference to its input in Tag, so code given the label can
                // find the field.
                l_lbl.Tag = l_tb;
                //-------
                l_tlp.Controls.Add(l_lbl, 0, l_row_zaehler);
                // Column 0 holds the label and column 1 the input, both in the same row.
                l_tlp.Controls.Add(l_tb, 1, l_row_zaehler);
                i_try++;
            }
            //~~~~~~~~~~~~~~~~~~~~~~~~
            i_try = 0;
            l_lbl = null;
            l_tb = null;
        }
        //.................................................................
        internal static void p_v_lbl_dtp_erstellen(TableLayoutPanel l_tlp, object l_binding_objekt, string l_binding_variablenname, string lbl_text, 
                                                   int l_zaehler)
        {
            // Builds a label and DateTimePicker row the same way as p_v_lbl_tb_erstellen, but it
            // takes no second binding target.
            cls_startwerte.p_v_default();
            //-------------------
            Label l_lbl = null;
            DateTimePicker l_dtp = null;
            //~~~~~~~~~~~~~~~~~~~~~~
            int e_try = 0;
            //-------
            byte i_try = 0;
            byte i_try_max = 0;
            byte i_err = 0;
            //...........................................................................
            i_try = 1;
            i_try_max = 1;
            // Only two checks run here, numbered 1 and 2 by e_try: the panel and the label text.
            while (i_try == i_try_max)
            {
                e_try++;
                //...........................
                if (l_tlp == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", e_try)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                //...........................
                e_try++;
                //...........................
                if (string.IsNullOrEmpty(lbl_text))
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", e_try)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                i_try++;
            }
            i_try = 0;
            // Only the panel and the label text are checked here. With a null binding object, the
            // picker is simply created unbound.
            if (cls_statics.p_eigenschaften.p_stop == true) { i_try_max = 0; }
            //...................................
            i_try = 1;
            while (i_try == i_try_max)
            {
                l_lbl = null;
                // The variable name is not checked in this method; if it is null or empty the
                // label is named just "lbl_" and the picker just "dtp_".
                l_lbl = pr_f_label_erstellen(l_binding_variablenname, lbl_text, null);
                //--------
                l_dtp = null;
                // The picker's value is bound to l_binding_objekt when one is given.
                l_dtp = pr_f_datetime_picker_erstellen(l_binding_variablenname, l_binding_objekt);
                // As with TextBox rows, the label's Tag points at its input, so the pair can be
                // found from either control.
                l_lbl.Tag = l_dtp;
                //-------
                l_tlp.Controls.Add(l_lbl, 0, l_zaehler);
                l_tlp.Controls.Add(l_dtp, 1, l_zaehler);
                i_try++;
            }
            //~~~~~~~~~~~~~~~~~~~~~~~~
            i_try = 0;
            l_lbl = null;
            l_dtp = null;
        }
        //.................................................................
        internal static TextBox p_f_textbox_aus_tlp(TableLayoutPanel l_tlp, string l_name)
        {
            // l_tlp is read without a null check, so callers must pass an existing panel; the
            // TextBoxes found here are those named by pr_f_textbox_erstellen.
            TextBox l_tb = null;
            //..................................
            l_tb = null;
            // Only direct children of the panel are searched. The name must match exactly, for
            // example "tb_" plus the variable name. If nothing matches, the result is null.
            foreach (Control cw in l_tlp.Controls)
            {
                if (cw.Name == l_name)
                {
                    // A control with a matching name that is not a TextBox makes this cast throw.
                    l_tb = (TextBox)cw;
                    // The first match ends the search, so a later control with the same name is
                    // never returned.
                    break;
                }
            }
            //~~~~~~~~~~~~~~~~~~~~
            return l_tb;
        }
        //.................................................................
        internal static DateTimePicker p_f_dtp_aus_tlp(TableLayoutPanel l_tlp, string l_name)
        {
            // Counterpart of p_f_textbox_aus_tlp for the pickers that
            // pr_f_datetime_picker_erstellen names "dtp_" plus the variable name; the result is
            // null when no name matches.
            DateTimePicker l_dtp = null;
            //..................................
            l_dtp = null;
            foreach (Control cw in l_tlp.Controls)
            {
                if (cw.Name == l_name)
                {
                    // A control with a matching name that is not a DateTimePicker makes this cast
                    // throw.
                    l_dtp = (DateTimePicker)cw;
                    // Stops at the first match in the panel's control order.
                    break;
                }
            }
            return l_dtp;
        }//.................................................................
         /// <summary>
         /// liefert ein uc_dgv
         /// ermittelt uc_dgv anhand des suchstrings am ende des dgv namen. zB "_ntw"
         /// das erste gefundene wird geliefert.
         /// </summary>
        internal static ns_bits_controls.uc_dgv p_f_uc_dgv_aus_tabpage(TabControl l_tabs, TabPage l_tabpage, string l_dgv_name_ends_with = "")
        {
            // Reads the page's Tag, expects a cls_tn_tp_tag holding the page's TableLayoutPanel,
            // and scans that panel's direct children for the grid.
            cls_startwerte.p_v_default();
            //---------------
            cls_tn_tp_tag l_tptag = null;
            TabPage l_tp = null;
            object l_o_tag = null;
            ns_bits_controls.uc_dgv l_uc_dgv = null;
            //~~~~~~~~~~~~~~~~~~~~~~
            int e_try = 0;
            //-------
            byte i_try = 0;
            byte i_try_max = 0;
            byte i_err = 0;
            //...........................................................................
            l_uc_dgv = null;
            //...........................................................................
            i_try = 1;
            i_try_max = 1;
            while (i_try == i_try_max)
            {
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";
                e_try++;
                //...........................
                if (l_tabpage == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, false, false, string.Format("{0}", e_try)); }
                // A null tab page stops the method here, so the SelectedTab fallback below is
                // never reached.
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                i_try++;
            }
            i_try = 0;
            if (cls_statics.p_eigenschaften.p_stop == true) { i_try_max = 0; }
            //...................................
            i_try = 1;
            while (i_try == i_try_max)
            {
                l_tp = null;
                if (l_tabpage == null)
                { l_tp = l_tabs.SelectedTab; }
                else
                { l_tp = l_tabpage; }
                if (l_tp == null) { break; }
                //...............................
                l_o_tag = null;
                l_o_tag = l_tp.Tag;
                // A page without a Tag yields a null result without setting the stop flag.
                if (l_o_tag == null) { break; }
                // Only an exact cls_tn_tp_tag in Tag counts. Subclasses are rejected as well.
                if (l_o_tag.GetType() != typeof(cls_tn_tp_tag)) { break; }
                //...............................
                l_tptag = null;
                l_tptag = (cls_tn_tp_tag)l_o_tag;
                //...............................
                if (l_tptag.p_tlp == null) { break; }
                //...............................
                foreach (Control cw in l_tptag.p_tlp.Controls)
                {
                    // A grid must have a name starting with "dgv_" and be exactly a uc_dgv. The
                    // first match in control order wins.
                    if (cw.Name.StartsWith("dgv_") == false) { continue; }
                    //................
                    if (string.IsNullOrEmpty(l_dgv_name_ends_with) == false)
                    {
                        // An empty suffix accepts any "dgv_" grid.
                        if (cw.Name.EndsWith(l_dgv_name_ends_with) == false) { continue; }
                    }
                    //................
                    if (cw.GetType() != typeof(ns_bits_controls.uc_dgv)) { continue; }
                    //................
                    l_uc_dgv = (ns_bits_controls.uc_dgv)cw;
                    // Example: with the suffix "_ntw", a control "dgv_kunden" is skipped and
                    // "dgv_kunden_ntw" is returned, provided its type is exactly uc_dgv.
                    break;
                }
                //...............................
                i_try++;
            }
            //~~~~~~~~~~~~~~~~~~~~~~~~
            i_try = 0;
            l_tptag = null;
            l_tp = null;
            l_o_tag = null;
            // The result is null unless a matching grid was found, and every failure after the
            // input check returns null without touching the stop flag.
            return l_uc_dgv;
        }

        //.................................................................................................
        static Label pr_f_label_erstellen(string l_binding_variablenname, string l_lbl_text, object l_tag_objekt)
        {
            // Makes a field label that is not yet placed; the callers add it to the panel and
            // replace its Tag.
            cls_startwerte.p_v_default();
            //-------------------
            Label l_lbl = null;
            //-------------
            byte i_try = 0;
            byte i_try_max = 0;
            //................................
            l_lbl = null;
            //...........................................................................
            i_try = 1;
            i_try_max = 1;
            while (i_try == i_try_max)
            {
                l_lbl = null;
                //-------------
                l_lbl = new Label();
                //--------------------
                l_lbl.AutoSize = true;
                l_lbl.Dock = DockStyle.Fill;
                l_lbl.Margin = new Padding(1);
                l_lbl.Padding = new Padding(0);
                //--------------------
                l_lbl.Name = "lbl_" + l_binding_variablenname;
                l_lbl.Text = l_lbl_text;
                // Middle-left alignment with Dock Fill keeps the text at the left of its cell and
                // vertically centred in the row.
                l_lbl.TextAlign = ContentAlignment.MiddleLeft;
                //--------------------
                l_lbl.Tag = l_tag_objekt;
                i_try++;
            }
            i_try = 0;
            //-------------

            return l_lbl;
        }
        //.................................................................
        static TextBox pr_f_textbox_erstellen(string l_binding_variablenname, object l_binding_objekt,
                                              object l_zgf_binding_objekt = null, string l_zgf_binding_variablenname = null)
        {
            // Creates a TextBox that is not yet placed, binds it to a property of l_binding_objekt
            // when one is given, and stores a second target in its Tag when one is given.
            cls_startwerte.p_v_default();
            //---------------
            cls_tb_tag l_tb_tag = null;
            Binding l_b = null;
            //-------------------
            TextBox l_tb = null;
            //-------------
            byte i_try = 0;
            byte i_try_max = 0;
            //................................
            l_tb = null;
            //...........................................................................
            i_try = 1;
            i_try_max = 1;
            while (i_try == i_try_max)
            {
                l_tb = null;
                l_tb = new TextBox();
                //--------------------
                l_tb.Dock = DockStyle.Fill;
                l_tb.Margin = new Padding(1);
                l_tb.Padding = new Padding(0);
                //--------------------
                l_tb.ForeColor = cls_statics.p_text_farbe_blau;
                // Multiline is set with WordWrap off. This lets MinimumSize set a height, which a
                // single-line TextBox ignores.
                l_tb.Multiline = true;
                // The name "tb_" plus the variable name is what callers of p_f_textbox_aus_tlp
                // search for.
                l_tb.Name = "tb_" + l_binding_variablenname;
                l_tb.WordWrap = false;
                //--------------------
                l_tb.MinimumSize = new Size(10, 18);
                //--------------------
                if (l_binding_objekt != null)
                {
                    // Binding needs both an object and a property name; if either is missing, the
                    // TextBox is still returned, only unbound.
                    if (string.IsNullOrEmpty(l_binding_variablenname) == false)
                    {
                        l_b = null;
                        // Formatting is on, and the source is updated on every change to the text,
                        // not only when focus leaves.
                        l_b = new Binding("Text", l_binding_objekt, l_binding_variablenname, true, DataSourceUpdateMode.OnPropertyChanged);
                        l_tb.DataBindings.Add(l_b);
                    }
                }

                //--------------------
                if (l_zgf_binding_objekt != null)
                {
                    // The second binding target is not bound. It is only stored in Tag for other
                    // code to use.
                    l_tb_tag = null;
                    l_tb_tag = new cls_tb_tag();
                    l_tb_tag.p_zgf_binding_objekt = l_zgf_binding_objekt;
                    l_tb_tag.p_zgf_variablenname = l_zgf_binding_variablenname;
                    // Tag holds a cls_tb_tag only when a second target is given; otherwise Tag
                    // stays null.
                    l_tb.Tag = l_tb_tag;
                }
                i_try++;
            }
            //~~~~~~~~~~~~~~~~~~~~~~~~
            i_try = 0;
            l_tb_tag = null;
            l_b = null;

            return l_tb;
        }
        //.................................................................
        static DateTimePicker pr_f_datetime_picker_erstellen(string l_binding_variablenname, object l_binding_objekt, 
                                                             object l_zgf_binding_objekt = null, string l_zgf_binding_variablenname = null)
    {
            // Builds a DateTimePicker that is not yet placed, the same way pr_f_textbox_erstellen
            // builds a TextBox, but it binds the picker's Value instead of Text.
            cls_startwerte.p_v_default();
            //---------------
            cls_tb_tag l_tb_tag = null;
            Binding l_b = null;
            //-------------------
            DateTimePicker l_dtp = null;
            //-------------
            byte i_try = 0;
            byte i_try_max = 0;
            //................................
            l_dtp = null;
            //...........................................................................
            i_try = 1;
            i_try_max = 1;
            while (i_try == i_try_max)
            {
                l_dtp = null;
                l_dtp = new DateTimePicker();
                //--------------------
                l_dtp.Dock = DockStyle.Fill;
                l_dtp.Margin = new Padding(1);
                l_dtp.Padding = new Padding(0);
                //--------------------
                l_dtp.ForeColor = cls_statics.p_text_farbe_blau;
                // Short format shows only the date, without the time part.
                l_dtp.Format = DateTimePickerFormat.Short;
                // The "dtp_" prefix is the name p_f_dtp_aus_tlp is given to search by.
                l_dtp.Name = "dtp_" + l_binding_variablenname;
                //--------------------
                if (l_binding_objekt != null)
                {
                    // As with the TextBox, a missing object or property name leaves the picker
                    // unbound.
                    if (string.IsNullOrEmpty(l_binding_variablenname) == false)
                    {
                        l_b = null;
                        // Formatting is enabled and the source updates on each value change, the
                        // same as for TextBox bindings.
                        l_b = new Binding("Value", l_binding_objekt, l_binding_variablenname, true, DataSourceUpdateMode.OnPropertyChanged);
                        l_dtp.DataBindings.Add(l_b);
                    }
                }
                //--------------------
                if (l_zgf_binding_objekt != null)
                {
                    // Its only caller here, p_v_lbl_dtp_erstellen, passes no second target, so on
                    // that path Tag stays null.
                    l_tb_tag = null;
                    l_tb_tag = new cls_tb_tag();
                    l_tb_tag.p_zgf_binding_objekt = l_zgf_binding_objekt;
                    l_tb_tag.p_zgf_variablenname = l_zgf_binding_variablenname;
                    l_dtp.Tag = l_tb_tag;
                }
                i_try++;
            }
            //~~~~~~~~~~~~~~~~~~~~~~~~
            i_try = 0;
            l_tb_tag = null;
            l_b = null;
            return l_dtp;
        }
        //.................................................................
        //.................................................................
        //.................................................................
        internal static Point p_f_position_berechnen(Form l_form, string p_fenster_name_zum_positionieren, pc_enum.frm_position l_en_frm_position)
        {
            // Returns the screen position for l_form. With no window name it centres on the
            // primary screen, or falls back to (5,5). Otherwise it centres on, or places just
            // below, the window of a matching process.
            cls_startwerte.p_v_default();
            //-------------------
            NativeMethods.p_struct_frm_rechteck l_rectangle = new NativeMethods.p_struct_frm_rechteck();
            Screen[] l_screens = null;
            Screen l_screen = null;
            int l_zaehler = 0;
            //---------------
            int l_x = 0;
            int l_y = 0;
            float l_left = 0;
            float l_top = 0;
            float l_bottom = 0;
            float l_right = 0;
            float l_bottom_top = 0;
            float l_right_left = 0;
            float l_zaehler_float = 0;
            // l_frage records whether the window search returned without throwing.
            bool l_frage = false;
            System.Drawing.Point l_point = new System.Drawing.Point();
            //~~~~~~~~~~~~~~~~~~~~~~
            int e_try = 0;
            //-------
            byte i_try = 0;
            byte i_try_max = 0;
            byte i_err = 0;
            //...........................................................................
            l_point = new System.Drawing.Point();
            //...........................................................................
            i_try = 1;
            i_try_max = 1;
            // Only l_form is checked; an empty window name is valid input and selects screen
            // centring.
            while (i_try == i_try_max)
            {
                e_try++;
                //...........................
                if (l_form == null)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", e_try)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                i_try++;
            }
            i_try = 0;
            if (cls_statics.p_eigenschaften.p_stop == true) { i_try_max = 0; }
            //...................................
            i_try = 1;
            // The body always ends in a break, so this loop runs at most once, and each break
            // returns the point reached so far.
            while (i_try == i_try_max)
            {
                //................
                // mitte
                if (string.IsNullOrEmpty(p_fenster_name_zum_positionieren) == true)
                {
                    l_screens = null;
                    l_screens = Screen.AllScreens;
                    l_zaehler = 0;
                    l_zaehler = l_screens.Length;
                    //-------------
                    for (int i = 0; i < l_zaehler; i++)
                    {
                        l_screen = null;
                        l_screen = l_screens[i];
                        // Only the primary screen is used, and any other monitors are skipped.
                        if (l_screen.Primary == false) { continue; }
                        // The centre uses work-area size only and ignores the screen's offset.
                        // Example: a 1920×1040 work area and an 800×600 form give (560, 220).
                        l_point = new System.Drawing.Point(l_screen.WorkingArea.Width / 2 - (l_form.Width / 2), l_screen.WorkingArea.Height / 2 - (l_form.Height / 2));
                        break;
                    }
                    // The fallback to (5,5) applies only when neither the mittig position nor
                    // CenterScreen was asked for.
                    if (l_en_frm_position == pc_enum.frm_position.mittig) { break; }
                    // With CenterScreen as the start position, the centre computed above is
                    // returned even for other position modes.
                    if (l_form.StartPosition == FormStartPosition.CenterScreen) { break; }
                    //------------------------
                    l_point = new System.Drawing.Point(5, 5);
                    break;
                }
                //................ 
                // suche nach fenster.....
                // l_left,  l_top,  l_bottom,  l_right
                l_rectangle = new NativeMethods.p_struct_frm_rechteck();
                // The rectangle starts as all zeros, which is also what the search returns when it
                // finds no single window.
                l_rectangle = new NativeMethods.p_struct_frm_rechteck(0, 0, 0, 0);
                //...............
                try
                {
                    // l_zaehler still holds the screen count here, so the number logged on error
                    // is that count plus one.
                    l_zaehler++;
                    //....................
                    l_frage = false;
                    // The given name is matched against running process names, not window titles.
                    l_rectangle = pr_f_prozess_fenster_suchen(p_fenster_name_zum_positionieren);
                    l_frage = true;
                }
                catch (Exception er)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(er, false, true, false, string.Format("{0}", l_zaehler));
                }
                //----------
                e_try++;
                //...........................
                if (l_frage == false)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", e_try)); }
                // This check also reacts to a stop flag the search may have set itself, such as
                // for a process with no main window.
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                //...............
                // not found
                if (l_rectangle.p_left < 0)
                {
                    // All four edges must be negative; a single negative edge does not count as
                    // not found.
                    if (l_rectangle.p_right < 0)
                    {
                        if (l_rectangle.p_top < 0)
                        {
                            if (l_rectangle.p_bottom < 0)
                            {
                                // Only the form's StartPosition changes here, and the returned
                                // point stays (0,0).
                                l_form.StartPosition = FormStartPosition.CenterScreen;
                                break;
                            }
                        }
                    }
                }
                //...............
                l_left = 0;
                // The edges are copied into floats so that halving the window size below keeps
                // fractions until the conversion to int.
                l_left = l_rectangle.p_left;
                l_top = 0;
                l_top = l_rectangle.p_top;
                l_bottom = 0;
                l_bottom = l_rectangle.p_bottom;
                l_right = 0;
                l_right = l_rectangle.p_right;
                //---------------
                l_zaehler_float = 0;
                // prüfen ob summe = 0
                l_zaehler_float = l_left + l_top + l_bottom + l_right;
                // A zero sum means no window was found, either no match or more than one, so the
                // default (0,0) point is returned.
                if (l_zaehler_float == 0) { break; }
                //---------------
                l_bottom_top = 0;
                // Window height is bottom minus top. Example: top 100 and bottom 700 give 600, so
                // drunter places the form at y = 100 + 600 + 2 = 702.
                l_bottom_top = l_bottom - l_top;
                //---
                l_right_left = 0;
                l_right_left = l_right - l_left;
                //...............
                l_x = 0;
                // A position mode other than mittig or drunter leaves x and y at 0, so the form
                // goes to (0,0).
                l_y = 0;
                //...............
                // mittig
                if (l_en_frm_position == pc_enum.frm_position.mittig)
                {
                    // Centres on the target window. Example: left 100, width 1000, form 400 gives
                    // x = 100 + 500 − 200 = 400.
                    l_x = cls_konvertierung.p_f_convert_to_int(l_left + (l_right_left / 2) - (l_form.Width / 2));
                    // The form's own size is halved with integer division before the float
                    // subtraction.
                    l_y = cls_konvertierung.p_f_convert_to_int(l_top + (l_bottom_top / 2) - (l_form.Height / 2));
                }
                //...............
                if (l_en_frm_position == pc_enum.frm_position.drunter)
                {
                    // direkt drunter
                    l_x = cls_konvertierung.p_f_convert_to_int(l_left);
                    // Places the form 2 pixels below the window's bottom edge, lined up with its
                    // left edge.
                    l_y = cls_konvertierung.p_f_convert_to_int(l_top + l_bottom_top + 2);
                }
                //................
                if (l_x < 0) { l_x = 0; }
                // Clamping keeps a form larger than the target window from starting left of or
                // above the screen edge. Example: a centred x of -150 becomes 0.
                if (l_y < 0) { l_y = 0; }
                l_point = new System.Drawing.Point(l_x, l_y);
                //...............
                break;
            }
            //...........................................................................
            i_try = 0;
            l_screens = null;
            l_screen = null;
            //~~~~~~~~~~~~~~~~~~
            return l_point;
        }
        //..............................................
        static NativeMethods.p_struct_frm_rechteck pr_f_prozess_fenster_suchen(string l_gesuchter_prozess_name)
        {
            // Finds the single process whose name contains the given text and returns its main
            // window's screen rectangle. No match, several matches or no main window all give an
            // all-zero rectangle.
            cls_startwerte.p_v_default();
            //-------------------
            NativeMethods.p_struct_frm_rechteck l_rectangle = new NativeMethods.p_struct_frm_rechteck();
            Process[] l_processes = null;
            Process l_prozess = null;
            Process l_prozess_akt = null;
            IntPtr l_window_handle = new IntPtr();
            String l_such_prozess_name = null;
            string l_prozess_name = null;
            int l_process_number = 0;
            int l_Id = 0;
            bool l_frage = false;
            //---------------------
            NativeMethods.p_struct_frm_rechteck l_rechteck;
            l_rechteck = new NativeMethods.p_struct_frm_rechteck();
            int l_zaehler = 0;
            int l_prozesse_gefunden = 0;
            int l_schleife = 0;
            //~~~~~~~~~~~~~~~~~~~~~~
            int e_try = 0;
            //-------
            byte i_try = 0;
            byte i_try_max = 0;
            byte i_err = 0;
            //...........................................................................
            //...........................................................................
            l_rechteck = new NativeMethods.p_struct_frm_rechteck();
            //...........................................................................
            i_try = 1;
            i_try_max = 1;
            // An empty name stops here, and the all-zero rectangle is returned.
            while (i_try == i_try_max)
            {
                e_try++;
                //...........................
                if (string.IsNullOrEmpty(l_gesuchter_prozess_name) == true)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", e_try)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                i_try++;
            }
            i_try = 0;
            if (cls_statics.p_eigenschaften.p_stop == true) { i_try_max = 0; }
            //...................................
            i_try = 1;
            while (i_try == i_try_max)
            {
                l_such_prozess_name = string.Empty;
                // The match is a case-insensitive substring, so "word" also matches longer process
                // names that contain it.
                l_such_prozess_name = l_gesuchter_prozess_name.ToLower();
                l_processes = null;
                // GetProcesses lists the processes running on the local computer at this moment.
                l_processes = Process.GetProcesses();
                l_process_number = 0;
                l_process_number = l_processes.Length;
                //-------------
                l_prozesse_gefunden = 0;
                for (l_schleife = 0; l_schleife < l_process_number; l_schleife++)
                {
                    l_prozess = null;
                    l_prozess = l_processes[l_schleife];
                    //------------
                    l_prozess_name = null;
                    l_prozess_name = l_prozess.ProcessName;
                    // ProcessName carries no file extension, so a search text such as "word.exe"
                    // does not match "winword".
                    l_prozess_name = l_prozess_name.ToLower();
                    //---------
                    if (l_prozess_name.Contains(l_such_prozess_name))
                    {
                        l_prozess_akt = null;
                        // Only the last match is kept, and it is used only when it turns out to be
                        // the single match.
                        l_prozess_akt = l_prozess;
                        //------------
                        l_Id = 0;
                        l_Id = l_prozess.Id;
                        //-------------
                        l_prozesse_gefunden++;
                    }
                }
                // Zero matches and more than one match both end the search with the all-zero
                // rectangle, so a text that several running processes contain yields no window.
                l_schleife = 0;
                //...........................
                if (l_prozesse_gefunden == 0) { break; }
                //...........................
                if (l_prozesse_gefunden > 1) { break; }
                //...................................
                l_window_handle = new IntPtr();
                //...................................
                try
                {
                    // l_zaehler numbers the two try blocks in this method, 1 and 2, for the error
                    // log.
                    l_zaehler++;
                    l_window_handle = IntPtr.Zero;
                    // MainWindowHandle is zero for a process without a main window, and it throws
                    // if the process has exited since the list was taken; the catch logs that
                    // case, and the handle stays zero.
                    l_window_handle = l_prozess_akt.MainWindowHandle;
                }
                catch (Exception er)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(er, false, true, false, string.Format("{0}", l_zaehler));
                }
                //----------
                e_try++;
                //...........................
                if (l_window_handle == IntPtr.Zero)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", e_try)); }
                // A process without a main window has a zero handle. The search stops with an
                // all-zero rectangle.
                if (l_window_handle == IntPtr.Zero) { break; }
                //...................................
                l_rectangle = new NativeMethods.p_struct_frm_rechteck();
                l_rectangle = new NativeMethods.p_struct_frm_rechteck(0, 0, 0, 0);
                //...............
                try
                {
                    l_zaehler++;
                    l_frage = false;
                    // GetWindowRect writes the window's edges in screen coordinates into
                    // l_rectangle through the out parameter.
                    NativeMethods.GetWindowRect(l_window_handle, out l_rectangle);
                    l_frage = true;
                }
                catch (Exception er)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(er, false, true, false, string.Format("{0}", l_zaehler));
                }
                //----------
                e_try++;
                //...........................
                if (l_frage == false)
                { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", e_try)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
                //...................................
                l_rechteck = l_rectangle;
                // Only this fully successful path copies the rectangle into the result; every
                // earlier break returns all zeros.
                i_try++;
            }
            //~~~~~~~~~~~~~~~~~~~~~~~~
            i_try = 0;
            l_processes = null;
            l_prozess = null;
            l_prozess_akt = null;

            return l_rechteck;
        }
        //..............................................
        internal static void p_v_frm_in_den_vordergrund(Form l_form)
        {
            // Looks up l_form's window by its title and asks Windows to bring it to the front.
            try
            {
                // The window is found by its title. If several windows have the same title, any
                // one of them may come to the front.
                IntPtr l_window_handle = NativeMethods.FindWindow(null, l_form.Text);
                // Windows can refuse this request, for example when the calling process is not in
                // the foreground, and the result is not checked.
                NativeMethods.SetForegroundWindow(l_window_handle);
            }
            catch { }
            // The form is redrawn whether or not the lookup or the call failed, because any
            // exception above is swallowed.
            l_form.Refresh();
        }
        //.................................................................
    }
    //.....................................................................
}
