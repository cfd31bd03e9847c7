using ns_bits_controls;
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ns_er_viewer
{
    public partial class frm_rechnung_erstellen_03 : Form
    {
        #region f_lbl_erstellen_v2_forms_steuerung_dtp_erstellen ==========================================================
        /// <summary>
        /// Checks the handover object first and only then adds a label in column 0 and a bound date
        /// picker in column 1 of one row of its panel. The second loop runs only if every check
        /// passed. If any check fails, nothing is created and the panel is left untouched.
        /// </summary>
        private void pr_v_lbl_dtp_erstellen(cls_uebergabe_elemente l_tb_uebergabe_elemente)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            Label l_lbl = null;
            DateTimePicker l_dtp = null;

            // l_c counts the checks, so the text handed to p_f_err names the check that failed:
            // "1" for a null handover object, "2" for a missing panel, "3" for empty label text.
            int l_c = 0;
            byte l_i = 0;
            byte l_h = 0;
            byte l_j = 0;

            // Both counters start at 1, so the condition l_h == l_i holds once; after the body
            // l_h++ makes it 2 and the loop ends. It exists only so that break can skip the
            // remaining checks.
            l_i = 1;
            l_h = 1;
            for (; l_h == l_i; l_h++)
            {
                //------------------------------------------------------------------
                l_c++;
                if (l_tb_uebergabe_elemente == null)
                {
                    // The return of p_f_err becomes the shared stop flag. The break below tests
                    // that static flag, not this result, so a flag that is already true also ends
                    // the checks at this point.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_c));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //------------------------------------------------------------------
                l_c++;
                if (l_tb_uebergabe_elemente.p_tlp == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_c));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //------------------------------------------------------------------
                l_c++;
                // IsNullOrEmpty lets whitespace-only label text through; only null or "" fails
                // this check.
                if (String.IsNullOrEmpty(l_tb_uebergabe_elemente.p_lbl_text))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_c));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                //------------------------------------------------------------------
            }
            l_h = 0;

            // Setting l_i to 0 makes the second loop's condition 1 == 0 false, so on a failed
            // check no label or picker is built.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_i = 0;
            }

            l_j = 1;
            for (; l_j == l_i; l_j++)
            {
                //Label und DateTimePicker für die Eingabe einrichten
                l_lbl = null;
                // The label gets a null Tag here; the picker is stored in it a few lines below.
                l_lbl = pr_f_label_erstellen(l_tb_uebergabe_elemente.p_binding_variablenname, l_tb_uebergabe_elemente.p_lbl_text, null);

                l_dtp = null;
                // The picker is bound to p_binding_variablenname of p_binding_objekt and gets the
                // ZGF pair as its Tag; see pr_f_datetime_picker_erstellen for when each of these
                // actually takes effect.
                l_dtp = pr_f_datetime_picker_erstellen(l_tb_uebergabe_elemente.p_binding_variablenname,
                                                   l_tb_uebergabe_elemente.p_binding_objekt,
                                                   l_tb_uebergabe_elemente.p_zgf_binding_objekt,
                                                   l_tb_uebergabe_elemente.p_zgf_binding_variablenname);
                // Storing the picker in the label's Tag lets code that holds the label reach its
                // input control.
                l_lbl.Tag = l_dtp;

                //Elemente von der dic bezeichnung füllen
                l_tb_uebergabe_elemente.p_tlp.Controls.Add(l_lbl, 0, l_tb_uebergabe_elemente.p_row_zaehler);
                // The label goes to column 0 and the picker to column 1 of the same row.
                // p_row_zaehler is only read here, never advanced by this method.
                l_tb_uebergabe_elemente.p_tlp.Controls.Add(l_dtp, 1, l_tb_uebergabe_elemente.p_row_zaehler);
                //------------------------------------------------------------------
            }
            l_j = 0;

            l_lbl = null;
            l_dtp = null;
        }
        #endregion

        #region pr_f_tlp_erstellen =========================================================================================
        /// <summary>
        /// Creates an auto-sizing panel that fills its parent. The name gets the prefix "tlp_":
        /// l_name "cls_BG_04_SELLER" gives "tlp_cls_BG_04_SELLER", which pr_v_felder_ausblenden
        /// matches by suffix. No rows or columns are defined here.
        /// </summary>
        private TableLayoutPanel pr_f_tlp_erstellen(string l_name, object l_tag_objekt)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            TableLayoutPanel l_tlp = null;

            byte l_i = 0;
            byte l_h = 0;

            l_i = 1;
            l_h = 1;
            for (; l_h == l_i; l_h++)
            {
                l_tlp = null;
                l_tlp = new TableLayoutPanel();
                // With AutoSize and GrowAndShrink the panel follows the size of its content in
                // both directions, while Dock Fill still stretches it over its parent.
                l_tlp.AutoSize = true;
                l_tlp.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                l_tlp.Dock = DockStyle.Fill;
                l_tlp.Margin = new System.Windows.Forms.Padding(1);
                l_tlp.Padding = new System.Windows.Forms.Padding(0);
                l_tlp.Name = "tlp_" + l_name;
                // The caller's object is kept in Tag unchanged; it may be null.
                l_tlp.Tag = l_tag_objekt;
            }
            l_h = 0;

            return l_tlp;
        }
        #endregion

        #region pr_v_tabpage_ueberschrift ==================================================================================
        /// <summary>
        /// Adds a centred, light-blue, bordered heading label to l_tlp at row l_row_zaehler.
        /// Nothing is returned; the label is only reachable through the panel's Controls.
        /// </summary>
        private void pr_v_tabpage_ueberschrift(TableLayoutPanel l_tlp, string l_text, int l_row_zaehler)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            Label l_lbl_ueberschrift = null;

            byte l_i = 0;
            byte l_h = 0;

            l_lbl_ueberschrift = null;

            l_i = 1;
            l_h = 1;
            for (; l_h == l_i; l_h++)
            {
                l_lbl_ueberschrift = null;
                l_lbl_ueberschrift = new System.Windows.Forms.Label();
                l_lbl_ueberschrift.AutoSize = true;
                l_lbl_ueberschrift.Dock = DockStyle.Fill;
                l_lbl_ueberschrift.Margin = new System.Windows.Forms.Padding(1);
                l_lbl_ueberschrift.Padding = new System.Windows.Forms.Padding(0);
                l_lbl_ueberschrift.BackColor = System.Drawing.Color.LightSkyBlue;
                l_lbl_ueberschrift.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                l_lbl_ueberschrift.Text = l_text;
                l_lbl_ueberschrift.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                l_lbl_ueberschrift.Font = cls_statics.p_font_ms_arial_9f;
                // Width 0 leaves the width free; the height is kept at least 20 pixels even for
                // short or empty text.
                l_lbl_ueberschrift.MinimumSize = new System.Drawing.Size(0, 20);
                // The heading is placed in column 0 and then spread over two columns, the same
                // width as a label and input pair from pr_v_lbl_dtp_erstellen.
                l_tlp.Controls.Add(l_lbl_ueberschrift, 0, l_row_zaehler);
                l_tlp.SetColumnSpan(l_lbl_ueberschrift, 2);
                //---------------------------------------------------------------------------------------------------------
            }
            l_h = 0;
        }
        #endregion

        #region pr_f_label_erstellen =======================================================================================
        /// <summary>
        /// Creates a left-aligned label that fills its cell, named "lbl_" plus the variable name,
        /// with text and Tag taken from the arguments. A null variable name gives the name "lbl_".
        /// </summary>
        private Label pr_f_label_erstellen(string l_binding_variablenname, string l_lbl_text, object l_tag_objekt)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            Label l_lbl = null;

            byte l_i = 0;
            byte l_h = 0;

            l_lbl = null;

            l_i = 1;
            l_h = 1;
            for (; l_h == l_i; l_h++)
            {
                l_lbl = null;
                l_lbl = new System.Windows.Forms.Label();
                l_lbl.AutoSize = true;
                l_lbl.Dock = DockStyle.Fill;
                l_lbl.Margin = new System.Windows.Forms.Padding(1);
                l_lbl.Padding = new System.Windows.Forms.Padding(0);
                l_lbl.Name = "lbl_" + l_binding_variablenname;
                l_lbl.Text = l_lbl_text;
                l_lbl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                l_lbl.Tag = l_tag_objekt;
            }
            l_h = 0;
            return l_lbl;
        }
        #endregion

        #region pr_f_textbox_erstellen =====================================================================================
        /// <summary>
        /// Creates a blue-text TextBox named "tb_" plus the variable name. The box is bound to the
        /// given property only when both the binding object and the variable name are present. It
        /// carries a cls_tb_tag only when a ZGF object is given. Each box is also added to
        /// pr_liste_aller_textboxen, bound or not.
        /// </summary>
        private TextBox pr_f_textbox_erstellen(string l_binding_variablenname, object l_binding_objekt, object l_zgf_binding_objekt = null, string l_zgf_binding_variablenname = null)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            cls_tb_tag l_tb_tag = null;
            Binding l_binding = null;
            TextBox l_tb_text = null;

            byte l_i = 0;
            byte l_h = 0;

            l_tb_text = null;

            l_i = 1;
            l_h = 1;
            for (; l_h == l_i; l_h++)
            {
                l_tb_text = null;
                l_tb_text = new System.Windows.Forms.TextBox();
                l_tb_text.Dock = DockStyle.Fill;
                l_tb_text.Margin = new System.Windows.Forms.Padding(1);
                l_tb_text.Padding = new System.Windows.Forms.Padding(0);
                l_tb_text.ForeColor = cls_statics.p_text_farbe_blau;
                // Multiline lets the box take a height other than the single-line height fixed by
                // its font, so MinimumSize and Dock Fill can size it; with WordWrap off the text
                // still stays on one line unless it holds line breaks.
                l_tb_text.Multiline = true;
                l_tb_text.Name = "tb_" + l_binding_variablenname;
                l_tb_text.WordWrap = false;
                l_tb_text.MinimumSize = new System.Drawing.Size(10, 18);

                // pr_v_tb_text_changed is attached to every box, including boxes with no binding
                // and no tag.
                l_tb_text.TextChanged += pr_v_tb_text_changed;

                // Both conditions must hold. A null object or a null or empty property name leaves
                // the box unbound, but it is still created, named and listed.
                if (l_binding_objekt != null)
                {
                    if (!(String.IsNullOrEmpty(l_binding_variablenname)))
                    {
                        //Databinding verknüpfung zwischen textbox und eigenschaft über objekt
                        l_binding = null;
                        // OnPropertyChanged pushes every text change, keystroke by keystroke, to
                        // the bound property. Binding.Parse runs before each push, so
                        // pr_v_l_binding_parse sees the text before it reaches the object.
                        l_binding = new System.Windows.Forms.Binding("Text", l_binding_objekt, l_binding_variablenname, true, DataSourceUpdateMode.OnPropertyChanged);
                        l_binding.Parse += pr_v_l_binding_parse;
                        // BindingComplete fires after each transfer in either direction,
                        // successful or not; all bindings made in this file route to the same
                        // pr_v_l_binding_complete.
                        l_binding.BindingComplete += pr_v_l_binding_complete;
                        l_tb_text.DataBindings.Add(l_binding);
                    }
                }
                // Without a ZGF object Tag stays null, so code reading Tag as cls_tb_tag must
                // expect null.
                if (l_zgf_binding_objekt != null)
                {
                    //hiermit wird die Verknüpfung zwischen GZF Komponente und Textoxf vorgenommen
                    l_tb_tag = null;
                    l_tb_tag = new cls_tb_tag();
                    l_tb_tag.p_zgf_binding_objekt = l_zgf_binding_objekt;
                    l_tb_tag.p_zgf_variablenname = l_zgf_binding_variablenname;
                    l_tb_text.Tag = l_tb_tag;
                }

                //textbox für befehle liste hier hinzufügen um farbe aktualisieren zu können
                pr_liste_aller_textboxen.Add(l_tb_text);
                //---------------------------------------------------------------------------------------------------------
            }
            l_h = 0;

            l_tb_tag = null;
            l_binding = null;
            return l_tb_text;
        }
        #endregion

        #region pr_f_datetime_picker_erstellen =============================================================================
        /// <summary>
        /// Creates a blue-text DateTimePicker in short date format, named "dtp_" plus the variable
        /// name. The binding and the ZGF tag follow the same conditions as the text-box factory,
        /// and each picker is added to pr_liste_aller_date_time_picker.
        /// </summary>
        private DateTimePicker pr_f_datetime_picker_erstellen(string l_binding_variablenname, object l_binding_objekt, object l_zgf_binding_objekt = null, string l_zgf_binding_variablenname = null)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            cls_tb_tag l_tb_tag = null;
            Binding l_binding = null;
            DateTimePicker l_dtp = null;

            byte l_i = 0;
            byte l_h = 0;

            l_dtp = null;

            l_i = 1;
            l_h = 1;
            for (; l_h == l_i; l_h++)
            {
                l_dtp = null;
                l_dtp = new System.Windows.Forms.DateTimePicker();
                l_dtp.Dock = DockStyle.Fill;
                l_dtp.Margin = new System.Windows.Forms.Padding(1);
                l_dtp.Padding = new System.Windows.Forms.Padding(0);
                l_dtp.ForeColor = cls_statics.p_text_farbe_blau;
                // Short shows the date only, in the current culture's short date pattern.
                l_dtp.Format = System.Windows.Forms.DateTimePickerFormat.Short;
                l_dtp.Name = "dtp_" + l_binding_variablenname;

                if (l_binding_objekt != null)
                {
                    if (!(String.IsNullOrEmpty(l_binding_variablenname)))
                    {
                        //Databinding verknüpfung zwischen datetimepicker und eigenschaft über objekt
                        l_binding = null;
                        // The binding targets the picker's Text, not its Value, so the property
                        // receives the picker's displayed date text, parsed through
                        // pr_v_l_binding_parse. Formatting is turned off in the constructor and
                        // switched on in the next line, so it ends up on.
                        l_binding = new System.Windows.Forms.Binding("Text", l_binding_objekt, l_binding_variablenname, false, DataSourceUpdateMode.OnPropertyChanged);
                        l_binding.FormattingEnabled = true;
                        l_binding.Parse += pr_v_l_binding_parse;
                        l_binding.BindingComplete += pr_v_l_binding_complete;
                        // This is the first binding in the new picker's DataBindings, which is the
                        // index 0 that the ValueChanged handler below writes through. That handler
                        // is attached only in this branch, so an unbound picker never reaches it.
                        l_dtp.DataBindings.Add(l_binding);
                        // Mono raises no TextChanged for a new date, so the date is written back
                        // on ValueChanged.
                        l_dtp.ValueChanged += (l_sender, l_e) => ((DateTimePicker)l_sender).DataBindings[0].WriteValue();
                    }
                }

                // As with the text boxes, Tag gets a cls_tb_tag only when a ZGF object is passed
                // and stays null otherwise.
                if (l_zgf_binding_objekt != null)
                {
                    //hiermit wird die Verknüpfung zwischen ZGF Komponente und Textoxf vorgenommen
                    l_tb_tag = null;
                    l_tb_tag = new cls_tb_tag();
                    l_tb_tag.p_zgf_binding_objekt = l_zgf_binding_objekt;
                    l_tb_tag.p_zgf_variablenname = l_zgf_binding_variablenname;
                    l_dtp.Tag = l_tb_tag;
                }

                // Every picker is listed here, whether or not it got a binding or a tag.
                pr_liste_aller_date_time_picker.Add(l_dtp);
                //---------------------------------------------------------------------------------------------------------
            }
            l_h = 0;

            l_tb_tag = null;
            l_binding = null;
            return l_dtp;
        }
        #endregion

        #region pr_f_uc_cob_liste_erstellen =================================================================================
        /// <summary>
        /// Creates a uc_cob_liste with no data binding. Its name is the bare variable name, with no
        /// prefix unlike the "tb_" and "dtp_" controls. It is added to pr_liste_aller_uc_cob_liste.
        /// </summary>
        private uc_cob_liste pr_f_uc_cob_liste_erstellen(string l_binding_variablenname, object l_tag_objekt, object l_zgf_binding_objekt = null, string l_zgf_binding_variablenname = null)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            cls_tb_tag l_tb_tag = null;
            uc_cob_liste l_uc_cob_liste = null;

            byte l_i = 0;
            byte l_h = 0;

            l_uc_cob_liste = null;

            l_i = 1;
            l_h = 1;
            for (; l_h == l_i; l_h++)
            {
                l_uc_cob_liste = null;
                l_uc_cob_liste = new uc_cob_liste();
                l_uc_cob_liste.AutoSize = true;
                l_uc_cob_liste.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                l_uc_cob_liste.BackColor = System.Drawing.Color.White;
                l_uc_cob_liste.BorderStyle = BorderStyle.FixedSingle;
                l_uc_cob_liste.Dock = DockStyle.Fill;
                l_uc_cob_liste.Margin = new System.Windows.Forms.Padding(1);
                l_uc_cob_liste.Padding = new System.Windows.Forms.Padding(1);
                l_uc_cob_liste.Name = l_binding_variablenname;

                // The list starts with no data source, no font, no text and 0 for
                // p_max_anzahl_angezeite_items; p_form gives the control a reference back to this
                // form.
                l_uc_cob_liste.p_data_source = null;
                l_uc_cob_liste.p_font = null;
                l_uc_cob_liste.p_fore_color = cls_statics.p_text_farbe_blau;
                l_uc_cob_liste.p_form = this;
                l_uc_cob_liste.p_max_anzahl_angezeite_items = 0;
                l_uc_cob_liste.p_text = null;

                //tag mit objekt verknüpfen, objekt wird für update benötigt
                l_uc_cob_liste.Tag = l_tag_objekt;

                // When a ZGF object is given, this cls_tb_tag replaces l_tag_objekt in Tag, so the
                // control never holds both; only without a ZGF object does the caller's object
                // stay in Tag.
                if (l_zgf_binding_objekt != null)
                {
                    //hiermit wird die Verknüpfung zwischen ZGF Komponente und Textoxf vorgenommen
                    l_tb_tag = null;
                    l_tb_tag = new cls_tb_tag();
                    l_tb_tag.p_zgf_binding_objekt = l_zgf_binding_objekt;
                    l_tb_tag.p_zgf_variablenname = l_zgf_binding_variablenname;
                    l_uc_cob_liste.Tag = l_tb_tag;
                }
                //uc_cob_liste zu Liste für Auswertung hinzufügen
                pr_liste_aller_uc_cob_liste.Add(l_uc_cob_liste);
                //---------------------------------------------------------------------------------------------------------
            }
            l_h = 0;


            l_tb_tag = null;
            return l_uc_cob_liste;
        }
        #endregion

        #region pr_f_uc_cob_liste_erstellen_v2 =============================================================================
        /// <summary>
        /// Same setup as pr_f_uc_cob_liste_erstellen, but instead of keeping an object in Tag it
        /// binds the control's p_binding_textbox_text property to the given property. The binding
        /// and the ZGF tag follow the same conditions as the text-box factory.
        /// </summary>
        private uc_cob_liste pr_f_uc_cob_liste_erstellen_v2(string l_binding_variablenname, object l_binding_objekt, object l_zgf_binding_objekt = null, string l_zgf_binding_variablenname = null)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            cls_tb_tag l_tb_tag = null;
            Binding l_binding = null;
            uc_cob_liste l_uc_cob_liste = null;

            byte l_i = 0;
            byte l_h = 0;

            l_uc_cob_liste = null;

            l_i = 1;
            l_h = 1;
            for (; l_h == l_i; l_h++)
            {
                l_uc_cob_liste = null;
                l_uc_cob_liste = new uc_cob_liste();
                l_uc_cob_liste.AutoSize = true;
                l_uc_cob_liste.AutoSizeMode = AutoSizeMode.GrowAndShrink;
                l_uc_cob_liste.BackColor = System.Drawing.Color.White;
                l_uc_cob_liste.BorderStyle = BorderStyle.FixedSingle;
                l_uc_cob_liste.Dock = DockStyle.Fill;
                l_uc_cob_liste.Margin = new System.Windows.Forms.Padding(1);
                l_uc_cob_liste.Padding = new System.Windows.Forms.Padding(1);
                l_uc_cob_liste.Name = l_binding_variablenname;

                l_uc_cob_liste.p_data_source = null;
                l_uc_cob_liste.p_font = null;
                l_uc_cob_liste.p_fore_color = cls_statics.p_text_farbe_blau;
                l_uc_cob_liste.p_form = this;
                l_uc_cob_liste.p_max_anzahl_angezeite_items = 0;
                l_uc_cob_liste.p_text = null;

                if (l_binding_objekt != null)
                {
                    if (!(String.IsNullOrEmpty(l_binding_variablenname)))
                    {
                        //Databinding verknüpfung zwischen combobox-liste und eigenschaft über objekt
                        l_binding = null;
                        // OnPropertyChanged writes each change of the list text straight to the
                        // bound property, on uc_cob_liste's p_binding_textbox_textChanged.
                        l_binding = new System.Windows.Forms.Binding("p_binding_textbox_text", l_binding_objekt, l_binding_variablenname, false, DataSourceUpdateMode.OnPropertyChanged);
                        // Formatting is created off in the constructor and switched on here, the
                        // same as for the date picker.
                        l_binding.FormattingEnabled = true;
                        l_binding.Parse += pr_v_l_binding_parse;
                        l_binding.BindingComplete += pr_v_l_binding_complete;
                        l_uc_cob_liste.DataBindings.Add(l_binding);
                    }
                }


                // Here Tag is written only in this branch, so without a ZGF object it stays null
                // rather than holding the binding object.
                if (l_zgf_binding_objekt != null)
                {
                    //hiermit wird die Verknüpfung zwischen ZGF Komponente und Textoxf vorgenommen
                    l_tb_tag = null;
                    l_tb_tag = new cls_tb_tag();
                    l_tb_tag.p_zgf_binding_objekt = l_zgf_binding_objekt;
                    l_tb_tag.p_zgf_variablenname = l_zgf_binding_variablenname;
                    l_uc_cob_liste.Tag = l_tb_tag;
                }
                //uc_cob_liste zu Liste für Auswertung hinzufügen
                pr_liste_aller_uc_cob_liste.Add(l_uc_cob_liste);
                //---------------------------------------------------------------------------------------------------------
            }
            l_h = 0;

            l_tb_tag = null;
            l_binding = null;
            return l_uc_cob_liste;
        }
        #endregion

        #region pr_f_uc_dgv_erstellen_v3 ===================================================================================
        /// <summary>
        /// Builds an unbound grid whose columns come from l_dic_spalten: key as column name, value
        /// as header text. Each column gets a minimum width from its header text. The grid is then
        /// wired to pr_v_dgv_resize and added to pr_liste_aller_uc_dgv.
        /// </summary>
        private uc_dgv pr_f_uc_dgv_erstellen(string l_name, Dictionary<string, string> l_dic_spalten)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            System.Drawing.Size l_size;

            l_size = new System.Drawing.Size();

            string l_col_name = null;
            string l_col_header_text = null;

            uc_dgv l_uc_dgv = null;

            byte l_i = 0;
            byte l_h = 0;

            l_uc_dgv = null;

            l_i = 1;
            l_h = 1;
            for (; l_h == l_i; l_h++)
            {
                l_uc_dgv = null;
                l_uc_dgv = pr_f_uc_dgv_basis(l_name);

                // A null dictionary gives a grid with no columns, which is still registered below.
                if (l_dic_spalten != null)
                {
                    // Columns are added in the dictionary's enumeration order, and the keys, being
                    // unique, cannot collide as column names.
                    foreach (KeyValuePair<string, string> l_dic_spalte in l_dic_spalten)
                    {
                        //name der spalte
                        l_col_name = string.Empty;
                        l_col_name = l_dic_spalte.Key;
                        //text im header der spalte
                        l_col_header_text = string.Empty;
                        l_col_header_text = l_dic_spalte.Value;
                        l_uc_dgv.Columns.Add(l_col_name, l_col_header_text);

                        //die minimale Breite für die spalte mit dem text des headers bestimmen
                        l_size = new System.Drawing.Size();
                        // The header text is measured in DefaultCellStyle.Font, which
                        // pr_f_uc_dgv_basis sets to Arial 9 pt, and not in the header style's
                        // font.
                        l_size = TextRenderer.MeasureText(l_col_header_text, l_uc_dgv.DefaultCellStyle.Font);

                        // The 10 pixels are added to the measured text width: a header measuring
                        // 54 pixels gives the column a minimum width of 64.
                        l_uc_dgv.Columns[l_col_name].MinimumWidth = l_size.Width + 10;
                    }
                }
            }
            l_h = 0;

            // These two steps sit after the single-pass loop; since that loop never breaks, every
            // grid from this overload is wired and registered.
            l_uc_dgv.Resize += pr_v_dgv_resize;

            //Datagridview zu Liste für Auswertung hinzufügen
            pr_liste_aller_uc_dgv.Add(l_uc_dgv);
            //---------------------------------------------------------------------------------------------------------
            return l_uc_dgv;
        }
        #endregion



        #region pr_f_uc_dgv_erstellen ======================================================================================
        /// <summary>
        /// Builds an unbound grid whose columns copy those of the output table for
        /// l_en_tabellen_typ. The output tables on p_rechnung_02 are created first if they do not
        /// exist yet. If that creation fails, the method returns null and registers nothing.
        /// </summary>
        private uc_dgv pr_f_uc_dgv_erstellen(string l_name, pc_enum.tabellen_typ l_en_tabellen_typ)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            DataTable l_dt = null;

            System.Drawing.Size l_size;

            l_size = new System.Drawing.Size();

            string l_col_name = null;
            string l_col_caption = null;

            bool l_ret = false;

            uc_dgv l_uc_dgv = null;

            int l_erg_zaehler = 0;

            byte l_i = 0;
            byte l_h = 0;

            l_uc_dgv = null;

            l_i = 1;
            l_h = 1;
            for (; l_h == l_i; l_h++)
            {
                //Ausgabetabellen im pgm beim 1. Einsatz anlegen wenn Aufruf über WR4.1 dann excel_import nicht unbedingt nötig
                if (p_rechnung_02.p_liste_ausgabetabellen == null)
                {
                    // The output table list is created lazily on the first call that finds it
                    // null; later calls skip this step and read the existing list.
                    l_ret = false;
                    l_ret = p_rechnung_02.p_f_ausgabetabellen_anlegen_v2();

                    // Only one check uses this counter, so a failed creation reports "1".
                    l_erg_zaehler++;
                    if (!(l_ret))
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_erg_zaehler));
                    }
                    // On break l_uc_dgv is still null, so null is returned and no grid is
                    // registered or given a Resize handler.
                    if (cls_statics.p_eigenschaften.p_stop) { break; }
                }

                l_uc_dgv = null;
                l_uc_dgv = pr_f_uc_dgv_basis(l_name);

                //hier tabelle mit list für Datagridview aus dataset holen
                l_dt = null;
                // A null result leaves the grid without columns, but it is still registered below.
                l_dt = p_rechnung_02.p_liste_ausgabetabellen.p_f_item(l_en_tabellen_typ);

                if (l_dt != null)
                {
                    foreach (DataColumn l_col in l_dt.Columns)
                    {
                        //name der spalte
                        l_col_name = string.Empty;
                        // Column names are lowercased and prefixed while headers keep the original
                        // spelling: a table column "Menge" becomes grid column "col_menge" with
                        // header "Menge".
                        l_col_name = "col_" + l_col.ColumnName.ToLower();
                        //text im header der spalte
                        l_col_caption = string.Empty;
                        l_col_caption = l_col.ColumnName;
                        l_uc_dgv.Columns.Add(l_col_name, l_col_caption);

                        //die minimale Breite für die spalte mit dem text des headers bestimmen
                        l_size = new System.Drawing.Size();
                        l_size = TextRenderer.MeasureText(l_col_caption, l_uc_dgv.DefaultCellStyle.Font);

                        // Same minimum-width rule as the dictionary overload: measured header
                        // width plus 10 pixels.
                        l_uc_dgv.Columns[l_col_name].MinimumWidth = l_size.Width + 10;
                    }
                }

                // Unlike the dictionary overload, these steps are inside the loop, so they are
                // skipped when table creation fails.
                l_uc_dgv.Resize += pr_v_dgv_resize;

                //Datagridview zu Liste für Auswertung hinzufügen
                pr_liste_aller_uc_dgv.Add(l_uc_dgv);
                //---------------------------------------------------------------------------------------------------------
            }
            l_h = 0;

            // The grid only copies column names and captions and holds no reference to l_dt, so
            // l_dt is handed to p_f_dispose_datatable and the local is then cleared.
            l_dt = cls_dispose.p_f_dispose_datatable(l_dt);
            l_dt = null;
            //---------------------------------------------------------------------------------------------------------
            return l_uc_dgv;
        }
        #endregion

        #region pr_f_uc_dgv_erstellen ======================================================================================
        /// <summary>
        /// Builds a grid bound to l_tabelle through a new BindingSource and keeps the table itself
        /// in Tag. The grid is wired to pr_v_dgv_resize and registered in pr_liste_aller_uc_dgv.
        /// Its columns come from the binding, not from code here.
        /// </summary>
        private uc_dgv pr_f_uc_dgv_erstellen(string l_name, DataTable l_tabelle)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            BindingSource l_bindingsource = null;
            uc_dgv l_uc_dgv = null;

            byte l_i = 0;
            byte l_h = 0;

            l_uc_dgv = null;

            l_i = 1;
            l_h = 1;
            for (; l_h == l_i; l_h++)
            {
                //---------------------------------------------------------------------------------------------------------
                //Datagridview für die Anzeige der Positionen anlegen
                l_uc_dgv = null;
                l_uc_dgv = pr_f_uc_dgv_basis(l_name);

                //---------------------------------------------------------------------------------------------------------
                //databindung für Datagridview anlegen
                l_bindingsource = null;
                // The grid is bound to the BindingSource rather than to the table directly; the
                // source's DataSource is the caller's table, so the grid shows that table's rows.
                l_bindingsource = new BindingSource();
                l_bindingsource.DataSource = l_tabelle;

                l_uc_dgv.DataSource = l_bindingsource;
                //---------------------------------------------------------------------------------------------------------
                //tabelle wird unter l_uc_dgv.Tag als Information abgelegt
                l_uc_dgv.Tag = l_tabelle;
                //Eventhandler für Resize Event einrichten
                l_uc_dgv.Resize += pr_v_dgv_resize;
                //---------------------------------------------------------------------------------------------------------
                //Datagridview zu Liste für Auswertung hinzufügen
                pr_liste_aller_uc_dgv.Add(l_uc_dgv);
                //---------------------------------------------------------------------------------------------------------
            }
            l_h = 0;

            return l_uc_dgv;
        }
        #endregion

        #region pr_f_uc_dgv_basis ==========================================================================
        /// <summary>
        /// Shared base for all three grid overloads: layout, behaviour, font and the name "dgv_"
        /// plus l_name. It neither registers the grid nor attaches pr_v_dgv_resize; each caller
        /// does both itself.
        /// </summary>
        private uc_dgv pr_f_uc_dgv_basis(string l_name)
        {
            uc_dgv l_uc_dgv = null;
            l_uc_dgv = null;
            //---------------------------------------------------------------------------------------------------------
            //Datagridview für die Anzeige der Positionen anlegen
            l_uc_dgv = new uc_dgv();
            l_uc_dgv.Dock = DockStyle.Fill;
            l_uc_dgv.Margin = new System.Windows.Forms.Padding(1);
            l_uc_dgv.Padding = new System.Windows.Forms.Padding(0);

            //eigenschaften für das Datagridview
            l_uc_dgv.AllowUserToAddRows = false;
            // Users cannot add, delete or reorder rows and columns in the grid, but they can
            // resize columns and rows; rows change through the form's buttons instead.
            l_uc_dgv.AllowUserToDeleteRows = false;
            l_uc_dgv.AllowUserToOrderColumns = false;
            l_uc_dgv.AllowUserToResizeColumns = true;
            l_uc_dgv.AllowUserToResizeRows = true;
            l_uc_dgv.ColumnHeadersVisible = true;
            l_uc_dgv.RowHeadersVisible = true;
            // Row headers stay visible but only 20 pixels wide.
            l_uc_dgv.RowHeadersWidth = 20;
            l_uc_dgv.ScrollBars = ScrollBars.Both;
            l_uc_dgv.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            // WrapMode True lets cell text wrap onto several lines, which with resizable rows lets
            // long values show in full.
            l_uc_dgv.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            l_uc_dgv.DefaultCellStyle.ForeColor = cls_statics.p_text_farbe_blau;
            // Each grid gets its own Arial 9 pt font; the grid overloads measure header text in
            // this font to set minimum column widths.
            l_uc_dgv.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            l_uc_dgv.BackgroundColor = System.Drawing.Color.White;
            l_uc_dgv.Name = "dgv_" + l_name;
            //---------------------------------------------------------------------------------------------------------
            return l_uc_dgv;
        }
        #endregion

        #region pr_f_dt_spalten_anlegen ====================================================================================
        /// <summary>
        /// Adds one DataColumn per dictionary entry to l_tabelle, key as ColumnName and value as
        /// Caption, and returns the same table instance, not a copy. A key that matches a column
        /// already in the table makes Columns.Add throw DuplicateNameException.
        /// </summary>
        private DataTable pr_f_dt_spalten_anlegen(DataTable l_tabelle, Dictionary<string, string> l_dic_spalten)
        {
            DataColumn l_col = null;

            foreach (KeyValuePair<string, string> l_dic_spalte in l_dic_spalten)
            {
                l_col = null;
                // A new DataColumn with no type given holds strings.
                l_col = new DataColumn();
                l_col.ColumnName = l_dic_spalte.Key;
                l_col.Caption = l_dic_spalte.Value;
                l_tabelle.Columns.Add(l_col);
            }
            l_col = null;

            return l_tabelle;
        }
        #endregion

        #region pr_v_felder_ausblenden =====================================================================================
        /// <summary>
        /// Chooses the field group to hide from the end of the panel's name, for example
        /// "tlp_cls_BG_07_BUYER" from pr_f_tlp_erstellen. The first suffix that matches wins.
        /// Groups with no hide list return at once, as does a name that matches no suffix.
        /// </summary>
        private void pr_v_felder_ausblenden(TableLayoutPanel l_tlp)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            string l_name = null;

            l_name = string.Empty;
            l_name = l_tlp.Name;

            // Only the invoice, seller, buyer, both contact, payee, tax representative and
            // delivery information panels reach a hide method; every other branch returns or is
            // empty.
            if (l_name.EndsWith("cls_BG_00_INVOICE"))
            {
                pr_v_felder_ausblenden_invoice(l_tlp);
            }
            else if (l_name.EndsWith("invoiced_object_identifier"))
            {
                // A panel whose name ends in "invoiced_object_identifier" hides nothing here.
                return;
            }
            else if (l_name.EndsWith("cls_BG_01_INVOICE_NOTE"))
            {
                return;
            }
            else if (l_name.EndsWith("cls_BG_04_SELLER"))
            {
                // Seller and buyer panels share the same hide list,
                // pr_v_felder_ausblenden_company.
                pr_v_felder_ausblenden_company(l_tlp);
            }
            else if (l_name.EndsWith("cls_BG_05_SELLER_POSTAL_ADDRESS"))
            {
                return;
            }
            else if (l_name.EndsWith("cls_BG_06_SELLER_CONTACT"))
            {
                // Seller and buyer contact panels share the contact hide list.
                pr_v_felder_ausblenden_contact(l_tlp);
            }
            else if (l_name.EndsWith("cls_BG_07_BUYER"))
            {
                pr_v_felder_ausblenden_company(l_tlp);
            }
            else if (l_name.EndsWith("cls_BG_08_BUYER_POSTAL_ADDRESS"))
            {
                return;
            }
            else if (l_name.EndsWith("cls_BG_09_BUYER_CONTACT"))
            {
                pr_v_felder_ausblenden_contact(l_tlp);
            }
            else if (l_name.EndsWith("cls_BG_10_PAYEE"))
            {
                pr_v_felder_ausblenden_zahlungsempfaenger(l_tlp);
            }
            else if (l_name.EndsWith("cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY"))
            {
                pr_v_felder_ausblenden_steuervertreter(l_tlp);
            }
            else if (l_name.EndsWith("cls_BG_12_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS"))
            {
                return;
            }
            else if (l_name.EndsWith("cls_BG_13_DELIVERY_INFORMATION"))
            {
                pr_v_felder_ausblenden_lieferinformationen(l_tlp);
            }
            else if (l_name.EndsWith("cls_BG_14_INVOICING_PERIOD"))
            {
                // This and the other return branches behave exactly like a name that matches no
                // branch at all.
                return;
            }
            else if (l_name.EndsWith("cls_BG_15_DELIVER_TO_ADDRESS"))
            {
                return;
            }
            else if (l_name.EndsWith("cls_BG_16_PAYMENT_INSTRUCTION"))
            {
                return;
            }
            else if (l_name.EndsWith("cls_BG_ZAHLUNGSBEDINGUNG"))
            {
                return;
            }

            else if (l_name.EndsWith("cls_BG_17_CREDIT_TRANSFER"))
            {
                return;
            }
            else if (l_name.EndsWith("cls_BG_18_PAYMENT_CARD_INFORMATION"))
            {
                return;
            }
            else if (l_name.EndsWith("cls_BG_19_DIRECT_DEBIT"))
            {
                return;
            }
            else if (l_name.EndsWith("cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE"))
            {
                return;
            }
            else if (l_name.EndsWith("cls_BG_21_DOCUMENT_LEVEL_CHARGE"))
            {
                return;
            }
            else if (l_name.EndsWith("cls_BG_22_DOCUMENT_TOTALS"))
            {
                return;
            }
            else if (l_name.EndsWith("cls_BG_23_VAT_BREAKDOWN"))
            {
                return;
            }
            else if (l_name.EndsWith("cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT"))
            {
            }
        }
        #endregion

        #region pr_v_felder_ausblenden_invoice =============================================================================
        /// <summary>
        /// Passes nine invoice field names to pr_v_sub_tn_ein_show_hide, each with false.
        /// </summary>
        private void pr_v_felder_ausblenden_invoice(TableLayoutPanel l_tlp)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            pr_v_sub_tn_ein_show_hide(l_tlp, "contract_reference", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "purchase_order_reference", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "buyer_reference", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "sales_order_reference", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "project_reference", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "zgf_delivery_note_referenced_document", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "actual_delivery_date", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "invoiced_object_identifier", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "zgf_description", false);
    }
        #endregion

        #region pr_v_felder_ausblenden_company_162 =========================================================================
        /// <summary>
        /// Used for both seller and buyer panels: nine field names are passed with false.
        /// address_line_1, post_code, city and country_code are not in this list.
        /// </summary>
        private void pr_v_felder_ausblenden_company(TableLayoutPanel l_tlp)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            pr_v_sub_tn_ein_show_hide(l_tlp, "trading_name", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "address_line_2", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "address_line_3", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "country_subdivision", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "electronic_address", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "vat_identifier", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "tax_registration_identifier", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "legal_registration_identifier", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "zgf_description", false);
        }
        #endregion

        #region pr_v_felder_ausblenden_contact_163 =========================================================================
        /// <summary>
        /// Passes the three contact field names, point, telephone and email, with false.
        /// </summary>
        private void pr_v_felder_ausblenden_contact(TableLayoutPanel l_tlp)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            pr_v_sub_tn_ein_show_hide(l_tlp, "point", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "telephone_number", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "email_address", false);
        }
        #endregion

        #region pr_v_felder_ausblenden_steuervertreter =====================================================================
        /// <summary>
        /// Passes ten tax representative field names with false, covering its name, VAT identifier
        /// and full address.
        /// </summary>
        private void pr_v_felder_ausblenden_steuervertreter(TableLayoutPanel l_tlp)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            pr_v_sub_tn_ein_show_hide(l_tlp, "tax_representative_name", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "tax_representative_vat_identifier", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "address_line_1", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "address_line_2", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "address_line_3", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "post_code", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "city", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "country_subdivision", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "country_code", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "zgf_description", false);
        }
        #endregion

        #region pr_v_felder_ausblenden_lieferinformationen =================================================================
        /// <summary>
        /// Passes eleven delivery field names with false, from party name and full address to the
        /// start and end date.
        /// </summary>
        private void pr_v_felder_ausblenden_lieferinformationen(TableLayoutPanel l_tlp)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            pr_v_sub_tn_ein_show_hide(l_tlp, "party_name", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "address_line_1", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "address_line_2", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "address_line_3", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "post_code", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "city", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "country_subdivision", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "country_code", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "start_date", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "end_date", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "zgf_description", false);
        }
        #endregion

        #region pr_v_felder_ausblenden_zahlungsempfaenger ==================================================================
        /// <summary>
        /// Passes four payee field names with false.
        /// </summary>
        private void pr_v_felder_ausblenden_zahlungsempfaenger(TableLayoutPanel l_tlp)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            pr_v_sub_tn_ein_show_hide(l_tlp, "name", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "identifier", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "legal_registration_identifier", false);
            pr_v_sub_tn_ein_show_hide(l_tlp, "zgf_description", false);
        }
        #endregion

        #region pr_v_btn_schliessen_click ==================================================================================
        /// <summary>
        /// The close button only delegates to p_v_frm_schliessen.
        /// </summary>
        private void pr_v_btn_schliessen_click(object sender, EventArgs e)
        {
            p_v_frm_schliessen();
        }
        #endregion
        #region pr_v_btn_hinzufuegen_click =================================================================================
        /// <summary>
        /// Adding rows goes through pr_v_uc_dgv_zeilen_hinzufuegen, since the grids themselves do
        /// not let users add rows.
        /// </summary>
        private void pr_v_btn_hinzufuegen_click(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            pr_v_uc_dgv_zeilen_hinzufuegen();
        }
        #endregion
        #region pr_v_btn_entfernen_click ===================================================================================
        /// <summary>
        /// Deleting rows goes through pr_v_uc_dgv_zeilen_loeschen, since the grids themselves do
        /// not let users delete rows.
        /// </summary>
        private void pr_v_btn_entfernen_click(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            pr_v_uc_dgv_zeilen_loeschen();
        }
        #endregion
        #region pr_v_btn_rauf_click ============================================================================================
        /// <summary>
        /// Moves the selected row up through pr_v_uc_dgv_zeile_verschieben_rauf.
        /// </summary>
        private void pr_v_btn_rauf_click(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            pr_v_uc_dgv_zeile_verschieben_rauf();
        }
        #endregion
        #region pr_v_btn_runter_click ======================================================================================
        /// <summary>
        /// Moves the selected row down through pr_v_uc_dgv_zeile_verschieben_runter.
        /// </summary>
        private void pr_v_btn_runter_click(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            pr_v_uc_dgv_zeile_verschieben_runter();
        }
        #endregion
        #region pr_v_btn_bearbeiten_click ==================================================================================
        /// <summary>
        /// Editing a row is delegated to pr_v_uc_dgv_zeile_bearbeiten.
        /// </summary>
        private void pr_v_btn_bearbeiten_click(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            pr_v_uc_dgv_zeile_bearbeiten();
        }
        #endregion
        #region pr_v_btn_clean_click =======================================================================================
        /// <summary>
        /// Runs pr_v_clean with the pr_clean_wird_ausgefuehrt flag set.
        /// </summary>
        private void pr_v_btn_clean_click(object sender, EventArgs e)
        {
            cls_startwerte.p_v_default();                                                                                         //001

            //Flag setzen um in der change Routine nicht änderungen sichern zu müssen
            pr_clean_wird_ausgefuehrt = true;
            pr_v_clean();
            // The flag is reset right after pr_v_clean returns, so it is true only while that call
            // runs and normal change handling resumes afterwards.
            pr_clean_wird_ausgefuehrt = false;
        }
        #endregion
    }
}
