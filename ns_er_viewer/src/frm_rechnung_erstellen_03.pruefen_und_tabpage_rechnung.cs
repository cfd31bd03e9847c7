/*
 * Keeps the invoice editor's tree of sections and its tab pages in step with the entered data.
 * Each tree node's Tag can hold a cls_tn_tp_tag that links the node, its tab page and the
 * TableLayoutPanel of label and input pairs. pr_f_tabpage_und_elemente_erstellen picks a page
 * builder by the tag's page name and stores the page and panel in that tag, where
 * pr_v_tb_pruefen_und_anzeigen and pr_v_clean later read them back. pr_v_tb_pruefen_und_anzeigen
 * hides or shows each pair depending on whether its input holds a value, pr_v_clean empties the
 * selected page, and pr_v_trash empties every page and then reloads. Each method first runs a
 * one-time check pass that reports failures through cls_stop.p_f_err, with a counter as the hint,
 * and runs its main pass only if the shared stop flag is still false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ns_bits_controls;

namespace ns_er_viewer
{
    public partial class frm_rechnung_erstellen_03 : Form
    {
		// Treemap Funktionen
		#region Treemap Funktionen

		private void pr_v_tb_pruefen_und_anzeigen(TreeNode l_treenode)
		{
			cls_startwerte.p_v_default();

			// AfterCheck is detached for the whole method, so no check change made while it runs
			// calls pr_v_tn_after_check. The handler is added again only after the main pass.
			trv.AfterCheck -= pr_v_tn_after_check;

			System.Reflection.PropertyInfo l_propertyInfo = null;

			/// <summary>
			/// uc_dgv
			/// </summary>
			ns_bits_controls.uc_dgv luc_dgv = null;

			/// <summary>
			/// uc_cob_liste
			/// </summary>
			ns_bits_controls.uc_cob_liste luc_cob_liste = null;

			/// <summary>
			/// cls_tb_tag l_cls_tb_tag
			/// </summary>
			cls_tb_tag l_cls_tb_tag = null;

			/// <summary>
			/// cls_tn_tp_tag
			/// </summary>
			cls_tn_tp_tag l_cls_tn_tp_tag = null;

			/// <summary>
			/// TableLayoutPanel l_tlp
			/// </summary>
			System.Windows.Forms.TableLayoutPanel l_tlp = null;

			/// <summary>
			/// lbl_
			/// </summary>
			Label l_lbl = null;

			/// <summary>
			/// TextBox l_tb
			/// </summary>
			TextBox l_tb = null;

			/// <summary>
			/// DateTimePicker l_dtp
			/// </summary>
			DateTimePicker l_dtp = null;

			/// <summary>
			/// <para>l_type</para>
			/// <para>Typ des übergebenen Objektes</para>
			/// </summary>
			System.Type l_type = null;

			/// <summary>
			/// object l_object
			/// </summary>
			object l_object = null;

			/// <summary>
			/// object l_variable_wert
			/// </summary>
			object l_variable_wert = null;

			/// <summary>
			/// string l_name
			/// </summary>
			string l_name = string.Empty;

			/// <summary>
			/// <para>l_ckeck</para>
			/// </summary>
			bool l_check = false;

			/// <summary>
			/// int z
			/// </summary>
			int z = 0;






			/// <summary>
			/// byte l_byte_00
			/// </summary>
			byte l_byte_00 = 0;

			/// <summary>
			/// byte l_byte_01
			/// </summary>
			byte l_byte_01 = 0;

			/// <summary>
			/// byte l_byte_02
			/// </summary>
			byte l_byte_02 = 0;



			// Setting l_byte_00 to 1 and looping while l_byte_01 equals it runs the body at most
			// once, because the increment to 2 ends the loop. A break therefore works as an early
			// exit from the checks.
			l_byte_00 = 1;

			for (l_byte_01 = 1; l_byte_01 == l_byte_00; l_byte_01++)
			{
				// z numbers the checks so the hint passed to cls_stop.p_f_err tells which one
				// failed; here hint 1 means no tree node was given.
				z++;

				if (l_treenode == null)
				{
					cls_statics.p_eigenschaften.p_stop =
						cls_stop.p_f_err(m_global: true
										, m_msg_box: true
										, m_kill: false
										, m_hinweis: string.Format("{0}", z));
				}
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
			}
			l_byte_01 = 0;

			// Clearing l_byte_00 after a failed check makes the main loop's condition false from
			// the start, so none of its work runs.
			if (cls_statics.p_eigenschaften.p_stop)
			{
				l_byte_00 = 0;
			}



			l_byte_02 = 1;

			// This is the same at-most-once pattern: l_byte_02 starts at 1, and the body runs only
			// while l_byte_00 is still 1.
			for (; l_byte_02 == l_byte_00; l_byte_02++)
			{
				/// <summary>
				/// Es kann auch Treenodes ohne TLP geben. Wenn keine Texboxen da sind,
				/// gibt es auch keine TLP.
				/// </summary>
				if (l_treenode.Tag.GetType() != typeof(cls_tn_tp_tag))
				{
					break;
				}

				l_cls_tn_tp_tag = null;
				l_cls_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;

				l_tlp = null;
				l_tlp = l_cls_tn_tp_tag.p_tlp;

				// Es kann auch Treenodes Geben, die keine TLP haben
				if (l_tlp == null)
				{
					break;
				}

				// Only labels are acted on. A label whose name starts with lbl_ carries in its Tag
				// the input control it describes, and that input decides whether the pair is
				// hidden or shown.
				foreach (System.Windows.Forms.Control ll_control in l_tlp.Controls)
				{
					l_name = string.Empty;
					l_name = ll_control.Name;

					if (!l_name.StartsWith("lbl_"))
					{
						continue;
					}

					l_lbl = null;
					l_lbl = (System.Windows.Forms.Label)ll_control;

					l_object = null;
					l_object = l_lbl.Tag;

					// A label without a Tag has no input to judge and is left as it is.
					if (l_object == null)
					{
						continue;
					}


					l_check = false;
					// l_check holds the input's current visibility. Each branch below acts only
					// when the value state and the visibility disagree, so a pair is never hidden
					// or shown a second time.
					l_check = ((System.Windows.Forms.Control)l_object).Visible;


					l_type = null;
					l_type = l_lbl.Tag.GetType();

					// Textbox
					if (l_type == typeof(System.Windows.Forms.TextBox))
					{
						l_tb = null;
						l_tb = l_object as System.Windows.Forms.TextBox;

						// Null or empty text counts as no value. A visible pair is then hidden and
						// the entry for this label name gets false; a filled but hidden pair is
						// shown and gets true.
						if (string.IsNullOrEmpty(l_tb.Text))
						{
							if (l_check)
							{
								l_lbl.Hide();
								l_tb.Hide();
								pr_v_sub_tn_ein_show_hide(l_treenode, l_name, false);
							}
						}
						else
						{
							if (!l_check)
							{
								l_lbl.Show();
								l_tb.Show();
								pr_v_sub_tn_ein_show_hide(l_treenode, l_name, true);
							}
						}
					}
					// Datetimepicker
					else if (l_type == typeof(System.Windows.Forms.DateTimePicker))
					{
						l_dtp = null;
						l_dtp = l_object as System.Windows.Forms.DateTimePicker;

						l_object = null;
						// The picker is judged by its own Tag, a cls_tb_tag naming the bound
						// ZUGFeRD object and property, because the picker's Value is a DateTime
						// and can never be null.
						l_object = l_dtp.Tag;

						if (l_object == null)
						{
							// A picker whose Tag is empty is skipped without changing its
							// visibility.
							continue;
						}

						l_cls_tb_tag = null;
						l_cls_tb_tag = l_object as cls_tb_tag;

						l_type = null;
						l_type = l_cls_tb_tag.p_zgf_binding_objekt.GetType();

						l_propertyInfo = null;
						// The property is looked up by name on the runtime type of the bound
						// object and read with GetValue. A null result hides the pair; any other
						// value shows it.
						l_propertyInfo = l_type.GetProperty(l_cls_tb_tag.p_zgf_variablenname);

						l_variable_wert = null;
						l_variable_wert = l_propertyInfo.GetValue(l_cls_tb_tag.p_zgf_binding_objekt);

						// wert ist null
						if (l_variable_wert == null)
						{
							if (l_check)
							{
								l_lbl.Hide();
								l_dtp.Hide();
								pr_v_sub_tn_ein_show_hide(l_treenode, l_name, false);
							}
						}
						// wert ist nicht null
						else
						{
							if (!l_check)
							{
								l_lbl.Show();
								l_dtp.Show();
								pr_v_sub_tn_ein_show_hide(l_treenode, l_name, true);
							}
						}
					}
					// ComboboxUser-Control
					else if (l_type == typeof(ns_bits_controls.uc_cob_liste))
					{
						// The combo user control is judged by its p_text, in the same way a
						// TextBox is judged by its Text.
						luc_cob_liste = null;
						luc_cob_liste = l_object as ns_bits_controls.uc_cob_liste;

						// wert in Textbox ist leer
						if (string.IsNullOrEmpty(luc_cob_liste.p_text))
						{
							if (l_check)
							{
								l_lbl.Hide();
								luc_cob_liste.Hide();
								pr_v_sub_tn_ein_show_hide(l_treenode, l_name, false);
							}
						}
						// wert in Textbox ist nicht leer
						else
						{
							if (!l_check)
							{
								l_lbl.Show();
								luc_cob_liste.Show();
								pr_v_sub_tn_ein_show_hide(l_treenode, l_name, true);
							}
						}
					}
					//ucd_dgv
					else if (l_type == typeof(ns_bits_controls.uc_dgv))
					{
						luc_dgv = null;
						luc_dgv = l_object as ns_bits_controls.uc_dgv;

						// A grid counts as filled when it has at least one row; zero rows hide the
						// pair.
						if (luc_dgv.Rows.Count == 0)
						{
							if (l_check)
							{
								l_lbl.Hide();
								luc_dgv.Hide();
								pr_v_sub_tn_ein_show_hide(l_treenode, l_name, false);
							}
						}
						else
						{
							if (!l_check)
							{
								l_lbl.Show();
								luc_dgv.Show();
								pr_v_sub_tn_ein_show_hide(l_treenode, l_name, true);
							}
						}
					}
					else
					{
                        /// <summary>
                        /// Nichts tun
                        /// </summary>
                    }
				}
			}
			l_byte_02 = 0;

			// This line runs whether or not the checks stopped the main pass, so the handler is
			// restored in both cases.
			trv.AfterCheck += pr_v_tn_after_check;


			// Clearing these locals leaves the controls untouched; it only drops the references
			// this method held.
			l_propertyInfo = null;
			luc_dgv = null;
			luc_cob_liste = null;
			l_cls_tb_tag = null;
			l_cls_tn_tp_tag = null;
			l_tlp = null;
			l_lbl = null;
			l_tb = null;
			l_dtp = null;
			l_type = null;
			l_object = null;
			l_variable_wert = null;
		}

		/// <summary>
		/// Alle Werte aus Textboxen und Combboxen löschen
		/// <para>Die Caombobox wird mit einem databinding an eine Textbox gebung</para>
		/// </summary>
		private void pr_v_clean()
		{
			cls_startwerte.p_v_default();

			/// <summary>
			/// cls_tn_tp_tag
			/// </summary>
			cls_tn_tp_tag l_cls_tn_tp_tag = null;

			/// <summary>
			/// Liste Textboxen
			/// </summary>
			List<TextBox> l_liste_tb = null;

			/// <summary>
			/// Liste uc_cob_liste
			/// </summary>
			List<uc_cob_liste> l_liste_uc_cob_liste = null;

			/// <summary>
			/// Liste DateTimePicker
			/// </summary>
			List<DateTimePicker> l_liste_dtp = null;

			/// <summary>
			/// Liste DataGridView
			/// </summary>
			List<ns_bits_controls.uc_dgv> l_liste_uc_dgv = null;

			/// <summary>
			/// TableLayoutpanel-Control
			/// </summary>
			TableLayoutPanel l_tlp = null;
			// Typen
			Type ll_type = null;

            /// <summary>
            /// ll_type_text
            /// </summary>
            Type ll_type_tb = null;

            /// <summary>
            /// ll_type_cob_liste
            /// </summary>
            Type ll_type_cob_liste = null;

            /// <summary>
            /// ll_type_dtp
            /// </summary>
            Type ll_type_dtp = null;

            /// <summary>
            /// ll_type_uc_dgv
            /// </summary>
            Type ll_type_uc_dgv = null;

			object l_object = null;

			/// <summary>
			/// string l_aktiveTrabpage
			/// </summary>
			string l_aktiveTrabpage = string.Empty;

			/// <summary>
			/// int z
			/// </summary>
			int z = 0;

			/// <summary>
			/// bool l_check
			/// </summary>
			bool l_check = false;





			/// <summary>
			/// byte l_byte_00
			/// </summary>
			byte l_byte_00 = 0;

			/// <summary>
			/// byte l_byte_01
			/// </summary>
			byte l_byte_01 = 0;



			l_byte_00 = 1;

			// The loop runs at most once and works as a block. Each break below ends the method
			// quietly, without an error, when the selected page has no usable tag or panel.
			for (l_byte_01 = 1; l_byte_01 == l_byte_00; l_byte_01++)
			{
				/// <summary>
				/// Liste Textboxen
				/// </summary>
				l_liste_tb = null;
				// The four lists are created new on each call, so only controls of the currently
				// selected page are collected and cleared.
				l_liste_tb = new List<TextBox>();

				/// <summary>
				/// Liste uc_cob_liste
				/// </summary>
				l_liste_uc_cob_liste = null;
				l_liste_uc_cob_liste = new List<uc_cob_liste>();

				/// <summary>
				/// Liste DateTimePicker
				/// </summary>
				l_liste_dtp = null;
				l_liste_dtp = new List<DateTimePicker>();

				/// <summary>
				/// Liste DataGridView
				/// </summary>
				l_liste_uc_dgv = null;
				l_liste_uc_dgv = new List<ns_bits_controls.uc_dgv>();

				//	Datenreset in den Tabpages
				l_aktiveTrabpage = string.Empty;
				l_aktiveTrabpage = tabs.SelectedTab.Name;

				l_object = null;
				// The selected page's Tag is the cls_tn_tp_tag that
				// pr_f_tabpage_und_elemente_erstellen stores on each page it builds. A page with
				// no Tag, or a Tag of another type, is left unchanged.
				l_object = tabs.SelectedTab.Tag;

				if (l_object == null)
				{
					break;
				}
				if (l_object.GetType() != typeof(cls_tn_tp_tag))
				{
					break;
				}

				l_cls_tn_tp_tag = null;
				l_cls_tn_tp_tag = l_object as cls_tn_tp_tag;

				if (l_cls_tn_tp_tag == null)
				{
					break;
				}
				// A page whose tag has no panel has no inputs to clear.
				if (l_cls_tn_tp_tag.p_tlp == null)
				{
					break;
				}

				l_tlp = null;
				l_tlp = l_cls_tn_tp_tag.p_tlp;

				ll_type_tb = null;
				ll_type_tb = typeof(System.Windows.Forms.TextBox);

				ll_type_cob_liste = null;
				ll_type_cob_liste = typeof(ns_bits_controls.uc_cob_liste);

				ll_type_dtp = null;
				ll_type_dtp = typeof(System.Windows.Forms.DateTimePicker);

				ll_type_uc_dgv = null;
				ll_type_uc_dgv = typeof(ns_bits_controls.uc_dgv);

				// Controls are sorted by exact runtime type using ==. A control whose type only
				// derives from TextBox, DateTimePicker or one of the user controls is not
				// collected, and labels match none of the branches.
				foreach (System.Windows.Forms.Control ll_control in l_tlp.Controls)
				{
					ll_type = null;
					ll_type = ll_control.GetType();

                    if (ll_type == ll_type_tb)
                    {
                        l_liste_tb.Add((System.Windows.Forms.TextBox)ll_control);
                    }
                    else if (ll_type == ll_type_cob_liste)
                    {
                        l_liste_uc_cob_liste.Add((uc_cob_liste)ll_control);
                    }
                    else if (ll_type == ll_type_dtp)
                    {
                        l_liste_dtp.Add((System.Windows.Forms.DateTimePicker)ll_control);
                    }
                    else if (ll_type == ll_type_uc_dgv)
                    {
                        l_liste_uc_dgv.Add((uc_dgv)ll_control);
                    }
                }

				l_check = false;
				// pr_f_clean_trash_ausfuehren returns true only when its clearing pass ran to the
				// end. z is 1 on this single pass, so a failure is reported with hint 1.
				l_check = pr_f_clean_trash_ausfuehren(l_liste_tb, l_liste_uc_cob_liste, l_liste_dtp, l_liste_uc_dgv);

                z++;
                if (!l_check)
				{
					cls_statics.p_eigenschaften.p_stop =
						cls_stop.p_f_err(m_global: true
										, m_msg_box: true
										, m_kill: false
										, m_hinweis: string.Format("{0}", z));
				}
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
			}
			l_byte_01 = 0;

			l_cls_tn_tp_tag = null;
			l_liste_tb = null;
			l_liste_uc_cob_liste = null;
			l_liste_dtp = null;
			l_liste_uc_dgv = null;
			l_tlp = null;
			ll_type = null;
			ll_type_tb = null;
			ll_type_cob_liste = null;
			ll_type_dtp = null;
			ll_type_uc_dgv = null;
			l_object = null;
		}

		/// <summary>
		/// alle Textboxen der Rechnung leeren 
		/// Anschließend wird mit pr_v_load alles komplett neu geladen.
		/// </summary>
		private void pr_v_trash()
		{
			cls_startwerte.p_v_default();

			/// <summary>
			/// bool l_bool
			/// </summary>
			bool l_bool = false;

			/// <summary>
			/// <para>z</para>
			/// <para>Zähler</para>
			/// </summary>
			int z = 0;



			/// <summary>
			/// byte l_byte_00
			/// </summary>
			byte l_byte_00 = 0;

			/// <summary>
			/// byte l_byte_01
			/// </summary>
			byte l_byte_01 = 0;



			l_byte_00 = 1;

			// The body runs at most once and either stops after a failed clear or ends with a full
			// reload.
			for (l_byte_01 = 1; l_byte_01 == l_byte_00; l_byte_01++)
			{
				/// <summary>
				/// Die Ereignissauslöser AfterCheck werden ausgesetzt.
				/// </summary>
				trv.AfterCheck -= pr_v_tn_after_check;
				// Every root node is unchecked together with its descendants while AfterCheck is
				// detached, so the unchecking raises no pr_v_tn_after_check calls. The handler is
				// restored before the clearing starts.
				foreach (TreeNode l_treenode in trv.Nodes)
				{
					pr_v_tn_uncheck_rekusiv(l_treenode);
				}
				trv.AfterCheck += pr_v_tn_after_check;

				l_bool = false;
				// Unlike pr_v_clean, this passes the form-wide lists of all text boxes, combo
				// controls, date pickers and grids, so every page is emptied, not only the
				// selected one.
				l_bool = pr_f_clean_trash_ausfuehren(pr_liste_aller_textboxen
													, pr_liste_aller_uc_cob_liste
													, pr_liste_aller_date_time_picker
													, pr_liste_aller_uc_dgv);
                z++;
                if (!l_bool)
				{
					cls_statics.p_eigenschaften.p_stop =
						cls_stop.p_f_err(m_global: true
										, m_msg_box: true
										, m_kill: false
										, m_hinweis: string.Format("{0}", z));
				}
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}

				// The reset of p_rechnung_02 and the call to pr_v_load are reached only when the
				// clear succeeded and the stop flag is false; on failure the form is left cleared
				// but not reloaded.
				p_rechnung_02 = null;
				pr_v_load();
			}

			l_byte_01 = 0;
		}

		/// <summary>
		/// pr_f_clean_trash_ausfuehren
		/// </summary>
		/// <param name="l_liste_tb"></param>
		/// <param name="l_liste_uc_cob_liste"></param>
		/// <param name="l_liste_dtp"></param>
		/// <param name="l_liste_uc_dgv"></param>
		/// <returns></returns>
		private bool pr_f_clean_trash_ausfuehren(List<TextBox> l_liste_tb
												, List<uc_cob_liste> l_liste_uc_cob_liste
												, List<DateTimePicker> l_liste_dtp
												, List<ns_bits_controls.uc_dgv> l_liste_uc_dgv)
		{
			cls_startwerte.p_v_default();

			/// <summary>
			/// Rückgabe
			/// </summary>
			bool l_bool = false;

			/// <summary>
			/// int z
			/// </summary>
			int z = 0;



			/// <summary>
			/// byte l_byte_00
			/// </summary>
			byte l_byte_00 = 0;

			/// <summary>
			/// byte l_byte_01
			/// </summary>
			byte l_byte_01 = 0;

			/// <summary>
			/// byte l_byte_02
			/// </summary>
			byte l_byte_02 = 0;

			// l_bool stays false unless the clearing pass below reaches its end, so any failed
			// check makes the method return false.
			l_bool = false;

			l_byte_00 = 1;

			for (l_byte_01 = 1; l_byte_01 == l_byte_00; l_byte_01++)
			{
				// Each list is checked in turn while z counts: hint 1 means the text boxes, 2 the
				// combo controls, 3 the date pickers and 4 the grids. The first null list stops
				// the checks.
				z++;

				if (l_liste_tb == null)
				{
					cls_statics.p_eigenschaften.p_stop =
						cls_stop.p_f_err(m_global: true
										, m_msg_box: true
										, m_kill: false
										, m_hinweis: string.Format("{0}", z));
				}
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}



				z++;

				if (l_liste_uc_cob_liste == null)
				{
					cls_statics.p_eigenschaften.p_stop =
						cls_stop.p_f_err(m_global: true
										, m_msg_box: true
										, m_kill: false
										, m_hinweis: string.Format("{0}", z));
				}
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}





				z++;

				if (l_liste_dtp == null)
				{
					cls_statics.p_eigenschaften.p_stop =
						cls_stop.p_f_err(m_global: true
										, m_msg_box: true
										, m_kill: false
										, m_hinweis: string.Format("{0}", z));
				}
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}



				z++;

				if (l_liste_uc_dgv == null)
				{
					cls_statics.p_eigenschaften.p_stop =
						cls_stop.p_f_err(m_global: true
										, m_msg_box: true
										, m_kill: false
										, m_hinweis: string.Format("{0}", z));
				}
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
			}
			l_byte_01 = 0;

			if (cls_statics.p_eigenschaften.p_stop)
			{
				l_byte_00 = 0;
			}



			l_byte_02 = 1;

			for (; l_byte_02 == l_byte_00; l_byte_02++)
			{
				// Before anything is emptied, each combo control with exactly one binding has both
				// update directions set to Never. Clearing the other inputs then cannot flow
				// through that binding into or out of the combo. Combos with zero or several
				// bindings are not touched here.
				foreach (uc_cob_liste l_uc_cob_liste in l_liste_uc_cob_liste)
				{
					// lösche letzter Wert & die Kombobox entkoppeln
					if (l_uc_cob_liste.DataBindings.Count != 1)
					{
						continue;
					}

					// DataSourceUpdateMode
					l_uc_cob_liste.DataBindings[0].ControlUpdateMode = System.Windows.Forms.ControlUpdateMode.Never;
					l_uc_cob_liste.DataBindings[0].DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.Never;
				}

				// Setting Text raises TextChanged on each box whose text changes, so handlers
				// attached to these boxes run during the clear.
				foreach (System.Windows.Forms.TextBox ll_tb in l_liste_tb)
				{
					ll_tb.Text = string.Empty;
				}

				foreach (System.Windows.Forms.DateTimePicker ll_dtp in l_liste_dtp)
				{
					ll_dtp.Text = string.Empty;
				}

				foreach (ns_bits_controls.uc_dgv ll_uc_dgv in l_liste_uc_dgv)
				{
					// Rows.Clear leaves a grid with zero rows, which is the state
					// pr_v_tb_pruefen_und_anzeigen treats as empty.
					ll_uc_dgv.Rows.Clear();
				}

				// This second pass covers the same single-binding combos. The bound property is
				// emptied while updates are still off, and WriteValue then pushes that empty value
				// into the data source explicitly. Only after that are both modes set back to
				// OnPropertyChanged, so the source ends up empty instead of keeping its last
				// value.
				foreach (uc_cob_liste l_uc_cob_liste in l_liste_uc_cob_liste)
				{
					// Wert leeren, zurückschreiben und die Kombobox wieder koppeln
					if (l_uc_cob_liste.DataBindings.Count != 1)
					{
						continue;
					}

					// Combobox-Inhalt leeren
					((uc_cob_liste)l_uc_cob_liste.DataBindings[0].Control).p_binding_textbox_text = string.Empty;
					l_uc_cob_liste.DataBindings[0].WriteValue();
					((uc_cob_liste)l_uc_cob_liste.DataBindings[0].Control).p_text = string.Empty;
					l_uc_cob_liste.DataBindings[0].ControlUpdateMode = System.Windows.Forms.ControlUpdateMode.OnPropertyChanged;
					l_uc_cob_liste.DataBindings[0].DataSourceUpdateMode = System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged;
				}

				// Every combo is then reset, including those skipped above for not having exactly
				// one binding: the enum value becomes null and both texts become empty.
				foreach (uc_cob_liste l_uc_cob_liste in l_liste_uc_cob_liste)
				{
					// setze die Combobox zurück
					l_uc_cob_liste.p_enum_wert = null;
					l_uc_cob_liste.p_binding_textbox_text = string.Empty;
					l_uc_cob_liste.p_text = string.Empty;
				}

				// This line is reached only after all four lists were cleared, and it is the
				// method's only path to returning true.
				l_bool = true;
			}
			l_byte_02 = 0;

			return l_bool;
		}

		#endregion









		// Tabpagefunktionen
		#region Tabpagefunktionen

		/// <summary>
		/// pr_f_tabpage_und_elemente_erstellen
		/// </summary>
		/// <param name="l_treenode"></param>
		/// <returns></returns>
		private TabPage pr_f_tabpage_und_elemente_erstellen(TreeNode l_treenode)
		{
			cls_startwerte.p_v_default();

			/// <summary>
			/// tpl_BG_00_INVOICE
			/// </summary>
			TabPage l_tp = null;

			/// <summary>
			/// var l_tn_tp_tag_01
			/// </summary>
			cls_tn_tp_tag l_tn_tp_tag_01 = null;

			/// <summary>
			/// <para>string l_tabpage_name</para>
			/// <para>Hier wird ein Name übergeben,</para>
			/// <para>anhand des Namens werden</para>
			/// <para>alle Controlls gesetzt.</para>
			/// </summary>
			string l_tabpage_name = null;

			/// <summary>
			/// z
			/// </summary>
			int z = 0;



			/// <summary>
			/// byte l_byte_00
			/// </summary>
			byte l_byte_00 = 0;

			/// <summary>
			/// byte l_byte_01
			/// </summary>
			byte l_byte_01 = 0;

			/// <summary>
			/// byte l_byte_02
			/// </summary>
			byte l_byte_02 = 0;





			// l_tp stays null if any check fails, so the caller receives null when the node, the
			// tag or the page name is missing.
			l_tp = null;

			l_byte_00 = 1;

			for (l_byte_01 = 1; l_byte_01 == l_byte_00; l_byte_01++)
			{
				// Hints in this method are 1 for no node and 2 for a node without a Tag. Later, 3
				// and 4 cover the tag and the page name, and 5 covers a name that no builder
				// handles.
				z++;

				if (l_treenode == null)
				{
					cls_statics.p_eigenschaften.p_stop =
						cls_stop.p_f_err(m_global: true
										, m_msg_box: true
										, m_kill: false
										, m_hinweis: string.Format("{0}", z));
				}
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}



				z++;

				if (l_treenode.Tag == null)
				{
					cls_statics.p_eigenschaften.p_stop =
						cls_stop.p_f_err(m_global: true
										, m_msg_box: true
										, m_kill: false
										, m_hinweis: string.Format("{0}", z));
				}
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
			}
			l_byte_01 = 0;

			if (cls_statics.p_eigenschaften.p_stop)
			{
				l_byte_00 = 0;
			}



			l_byte_02 = 1;

			for (; l_byte_02 == l_byte_00; l_byte_02++)
			{
				// cls_tn_tp_tag
				l_tn_tp_tag_01 = null;
				l_tabpage_name = string.Empty;

				// Only a cls_tn_tp_tag supplies a page name. With a Tag of any other type the name
				// stays empty, and the check with hint 4 reports it.
				if (l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
				{
					l_tn_tp_tag_01 = l_treenode.Tag as cls_tn_tp_tag;

					l_tabpage_name = l_tn_tp_tag_01.p_tabpage_name;
				}

				z++;

				if (l_treenode.Tag == null)
				{
					cls_statics.p_eigenschaften.p_stop =
						cls_stop.p_f_err(m_global: true
										, m_msg_box: true
										, m_kill: false
										, m_hinweis: string.Format("{0}", z));
				}
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}



				z++;

				if (string.IsNullOrEmpty(l_tabpage_name))
				{
					cls_statics.p_eigenschaften.p_stop =
						cls_stop.p_f_err(m_global: true
										, m_msg_box: true
										, m_kill: false
										, m_hinweis: string.Format("{0}", z));
				}
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}



				l_tp = null;

				// BG_00_INVOICE
				// übergeben wird der Name, einfach als statischen Wert, wobei die
				// Information zur Verarbeitung des statischen States besser wäre.
				if (l_tabpage_name == "cls_BG_00_INVOICE")
				{
					// The builder is chosen by exact, case-sensitive string comparison, so these
					// names must match the p_tabpage_name values stored in the node tags.
					l_tp = pr_f_tabpage_und_elemente_erstellen_BG_00_INVOICE(l_treenode);
				}
				else if (l_tabpage_name == "invoiced_object_identifier")
				{
					l_tp = pr_f_tabpage_und_elemente_erstellen_BG_00_INVOICE_invoiced_object_identifier(l_treenode);
				}
				else if (l_tabpage_name == "cls_BG_01_INVOICE_NOTE")
				{
					l_tp = pr_f_tabpage_und_elemente_erstellen_BG_01_INVOICE_NOTE(l_treenode);
				}
				else if (l_tabpage_name == "cls_BG_04_SELLER")
				{
					l_tp = pr_f_tabpage_und_elemente_erstellen_BG_04_SELLER(l_treenode);
				}
				else if (l_tabpage_name == "cls_BG_06_SELLER_CONTACT")
				{
					l_tp = pr_f_tabpage_und_elemente_erstellen_BG_06_SELLER_CONTACT(l_treenode);
				}
				else if (l_tabpage_name == "cls_BG_07_BUYER")
				{
					l_tp = pr_f_tabpage_und_elemente_erstellen_BG_07_BUYER(l_treenode);
				}
				else if (l_tabpage_name == "cls_BG_09_BUYER_CONTACT")
				{
					l_tp = pr_f_tabpage_und_elemente_erstellen_BG_09_BUYER_CONTACT(l_treenode);
				}
				else if (l_tabpage_name == "cls_BG_10_PAYEE")
				{
					l_tp = pr_f_tabpage_und_elemente_erstellen_BG_10_PAYEE(l_treenode);
				}
				else if (l_tabpage_name == "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY")
				{
					l_tp = pr_f_tabpage_und_elemente_erstellen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY(l_treenode);
				}
				else if (l_tabpage_name == "cls_BG_13_DELIVERY_INFORMATION")
				{
					l_tp = pr_f_tabpage_und_elemente_erstellen_BG_13_DELIVERY_INFORMATION(l_treenode);
				}
				else if (l_tabpage_name == "cls_BG_ZAHLUNGSBEDINGUNG")
				{
					l_tp = pr_f_tabpage_und_elemente_erstellen_BG_ZAHLUNGSBEDINGUNG(l_treenode);
				}
				else if (l_tabpage_name == "cls_BG_16_PAYMENT_INSTRUCTION")
				{
					l_tp = pr_f_tabpage_und_elemente_erstellen_BG_16_PAYMENT_INSTRUCTION(l_treenode);
				}
				else if (l_tabpage_name == "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE")
				{
					l_tp = pr_f_tabpage_und_elemente_erstellen_BG_20_DOCUMENT_LEVEL_ALLOWANCE(l_treenode);
				}
				else if (l_tabpage_name == "cls_BG_22_DOCUMENT_TOTALS")
				{
					l_tp = pr_f_tabpage_und_elemente_erstellen_BG_22_DOCUMENT_TOTALS(l_treenode);
				}
				else if (l_tabpage_name == "cls_BG_23_VAT_BREAKDOWN")
				{
					l_tp = pr_f_tabpage_und_elemente_erstellen_BG_23_VAT_BREAKDOWN(l_treenode);
				}
				else if (l_tabpage_name == "cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT")
				{
					l_tp = pr_f_tabpage_und_elemente_erstellen_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT(l_treenode);
				}
				else if (l_tabpage_name == "cls_BG_25_INVOICE_LINE")
				{
					l_tp = pr_f_tabpage_und_elemente_erstellen_BG_25_INVOICE_LINE(l_treenode);
				}

				z++;

				// A name that matches none of the branches, or a builder that returns null, leaves
				// l_tp null, and this is reported with hint 5.
				if (l_tp == null)
				{
					cls_statics.p_eigenschaften.p_stop =
						cls_stop.p_f_err(m_global: true
										, m_msg_box: true
										, m_kill: false
										, m_hinweis: string.Format("{0}", z));
				}
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}



				// Tag, node and page are linked in both directions: the tag knows its node and
				// page, and the page's Tag holds the tag, which pr_v_clean reads from the selected
				// page.
				l_tn_tp_tag_01.p_treenode = l_treenode;
				l_tn_tp_tag_01.p_tabpage = l_tp;

				l_tp.Tag = l_tn_tp_tag_01;
			}
			l_byte_02 = 0;

			l_tn_tp_tag_01 = null;

			return l_tp;
		}

		/// <summary>
		/// BG_00_INVOICE
		/// </summary>
		/// <param name="l_treenode"></param>
		/// <returns></returns>
		private TabPage pr_f_tabpage_und_elemente_erstellen_BG_00_INVOICE(TreeNode l_treenode)
		{
			cls_startwerte.p_v_default();

			/// <summary>
			/// uebergabe l_uebergabe
			/// </summary>
			cls_uebergabe_elemente l_uebergabe = null;

			/// <summary>
			/// var l_tn_tp_tag_01
			/// </summary>
			cls_tn_tp_tag l_tn_tp_tag_01 = null;

			/// <summary>
			/// tabpage tpl_BG_00_INVOICE
			/// </summary>
			System.Windows.Forms.TableLayoutPanel l_tlp = null;

			/// <summary>
			/// <para>string l_tabpage_name</para>
			/// <para>Hier wird ein Name übergeben,</para>
			/// <para>anhand des Namens werden</para>
			/// <para>alle Controlls gesetzt.</para>
			/// </summary>
			string l_tabpage_name = null;

			/// <summary>
			/// TabPage l_tpl_BG_00_INVOICE
			/// </summary>
			TabPage l_tp = null;



			/// <summary>
			/// int l_row_zaehler
			/// </summary>
			int l_row_zaehler = 0;

			/// <summary>
			/// int l_colum_zaehler
			/// </summary>
			int l_colum_zaehler = 0;

			/// <summary>
			/// int z
			/// </summary>
			int z = 0;





			/// <summary>
			/// byte l_byte_00
			/// </summary>
			byte l_byte_00 = 0;

			/// <summary>
			/// byte l_byte_01
			/// </summary>
			byte l_byte_01 = 0;

			/// <summary>
			/// byte l_byte_02
			/// </summary>
			byte l_byte_02 = 0;



			l_tp = null;

			l_byte_00 = 1;

			for (l_byte_01 = 1; l_byte_01 == l_byte_00; l_byte_01++)
			{
				// Name
				z++;

				// Hint 1 marks a missing node. The Tag and the page name are checked in the main
				// pass with hints 2 and 3.
				if (l_treenode == null)
				{
					cls_statics.p_eigenschaften.p_stop =
						cls_stop.p_f_err(m_global: true
										, m_msg_box: true
										, m_kill: false
										, m_hinweis: string.Format("{0}", z));
				}
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}
			}
			l_byte_01 = 0;

			if (cls_statics.p_eigenschaften.p_stop)
			{
				l_byte_00 = 0;
			}



			l_byte_02 = 1;

			for (; l_byte_02 == l_byte_00; l_byte_02++)
			{
				// cls_tn_tp_tag
				l_tn_tp_tag_01 = null;
				l_tabpage_name = string.Empty;

				// As in the dispatcher, the page name comes only from a cls_tn_tp_tag. The same
				// tag object later receives the finished page and panel.
				if (l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
				{
					l_tn_tp_tag_01 = l_treenode.Tag as cls_tn_tp_tag;

					l_tabpage_name = l_tn_tp_tag_01.p_tabpage_name;
				}

				z++;

				if (l_treenode.Tag == null)
				{
					cls_statics.p_eigenschaften.p_stop =
						cls_stop.p_f_err(m_global: true
										, m_msg_box: true
										, m_kill: false
										, m_hinweis: string.Format("{0}", z));
				}
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}



				z++;

				if (string.IsNullOrEmpty(l_tabpage_name))
				{
					cls_statics.p_eigenschaften.p_stop =
						cls_stop.p_f_err(m_global: true
										, m_msg_box: true
										, m_kill: false
										, m_hinweis: string.Format("{0}", z));
				}
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}



				l_tp = null;
				l_tp = new System.Windows.Forms.TabPage();





				//	das Tabpage selbst
				l_tlp = null;
				l_tlp = pr_f_tlp_erstellen(l_tabpage_name, null);

				//	Das Table Layout dem Tabpage zuweisen
				l_tp.Controls.Add(l_tlp);

				//	Namen des Tabpages wird als Variable zum starten gebraucht
				l_tp.Name = l_tabpage_name;
				// Zellen erstellen
				// SizeType: absolut, prozential, automatisch & Grösse
				l_tlp.ColumnCount = 2;

				//	Erste Column mit automatischer Breite
				l_tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));

				//	Zweite Column soll 100 Prozent des restlichen Platzes belegen
				l_tlp.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));

				// The panel gets thirteen rows: row 0 for the heading, rows 1 to 11 for the eleven
				// label and input pairs below, and row 12 as filler.
				l_tlp.RowCount = 13;

				// Die ersten 12 Zeilen erhalten die Standardhöhe,
				// die letzte Zeile belegt den restlichen Platz.
				for (l_colum_zaehler = 1; l_colum_zaehler < l_tlp.RowCount; l_colum_zaehler++)
				{
					// With RowCount 13 the loop stops at 12, so it adds twelve default styles.
					// Adding a pair means raising RowCount by one so that the percent-sized style
					// stays last.
					l_tlp.RowStyles.Add(new System.Windows.Forms.RowStyle());
				}
				// erst jetzt Prozent als Zeilengrösse für die 13. Zeile
				l_colum_zaehler = 0;
				l_tlp.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

				// Jetzt steht die Anzahl Zeilen und Spalten und damit die Grösse
				// bereit.Jetzt fehlen die Elemente für das Form.

				// Überschrift
				l_row_zaehler = 0;
				// Each builder places its controls in the row given by l_row_zaehler, which is
				// advanced after every pair. The heading takes row 0, so the invoice number lands
				// in row 1.
				pr_v_tabpage_ueberschrift(l_tlp, "Rechnung", l_row_zaehler);
				l_row_zaehler++;

				// Rechnungsnummer
				l_uebergabe = null;
				// Each cls_uebergabe_elemente names two properties for one input: one on the
				// internal model object (p_binding_objekt with p_binding_variablenname) and one on
				// the ZUGFeRD object (p_zgf_binding_objekt with p_zgf_binding_variablenname).
				l_uebergabe = new cls_uebergabe_elemente()
				{
					p_tlp = l_tlp,
					p_binding_objekt = p_BG_00_INVOICE,
					p_zgf_binding_objekt = p_zgf_neu,
					p_binding_variablenname = "invoice_number",
					p_lbl_text = "Rechnungsnr.",
					p_zgf_binding_variablenname = "InvoiceNo",
					p_row_zaehler = l_row_zaehler
				};

				pr_v_lbl_tb_erstellen(l_uebergabe);

				l_row_zaehler++;

				// Rechnungsdatum
				l_uebergabe = null;
				l_uebergabe = new cls_uebergabe_elemente()
				{
					p_tlp = l_tlp,
					p_binding_objekt = p_BG_00_INVOICE,
					p_zgf_binding_objekt = p_zgf_neu,
					p_binding_variablenname = "invoice_issue_date",
					p_lbl_text = "Vom",
					p_zgf_binding_variablenname = "InvoiceDate",
					p_row_zaehler = l_row_zaehler
				};

				// The date gets a picker. pr_v_tb_pruefen_und_anzeigen later decides its
				// visibility by reading the named ZUGFeRD property through reflection.
				pr_v_lbl_dtp_erstellen(l_uebergabe);

				l_row_zaehler++;

				// Rechnungstyp
				l_uebergabe = null;
				// Enum-backed fields also pass p_enum_typ, which the text and date fields leave
				// unset; here it is the invoice type codes.
				l_uebergabe = new cls_uebergabe_elemente()
				{
					p_enum_typ = typeof(pc_enum.invoice_type),
					p_tlp = l_tlp,
					p_binding_objekt = p_BG_00_INVOICE,
					p_zgf_binding_objekt = p_zgf_neu,
					p_binding_variablenname = "invoice_type_code",
					p_lbl_text = "Rechnungstyp",
					p_zgf_binding_variablenname = "Type",
					p_row_zaehler = l_row_zaehler
				};

				pr_v_lbl_uc_cob_erstellen(l_uebergabe);

				l_row_zaehler++;

				// Trasaktionswährung
				l_uebergabe = null;
				l_uebergabe = new cls_uebergabe_elemente()
				{
					p_enum_typ = typeof(pc_enum.currency_codes),
					p_tlp = l_tlp,
					p_binding_objekt = p_BG_00_INVOICE,
					p_zgf_binding_objekt = p_zgf_neu,
					p_binding_variablenname = "invoice_currency_code",
					p_lbl_text = "Währung",
					p_zgf_binding_variablenname = "Currency",
					p_row_zaehler = l_row_zaehler
				};

				pr_v_lbl_uc_cob_erstellen(l_uebergabe);

				l_row_zaehler++;

				// Vertragsnummer
				if (p_zgf_neu != null)
				{
					// The referenced-document objects are created when missing because the binding
					// needs a non-null target object. If p_zgf_neu itself is null, the initializer
					// below binds no ZUGFeRD target object.
					if (p_zgf_neu.ContractReferencedDocument == null)
					{
						p_zgf_neu.ContractReferencedDocument = new s2industries.ZUGFeRD.ContractReferencedDocument();
					}
				}

				l_uebergabe = null;
				// The contract number binds on the ZUGFeRD side to the ID of the contract
				// referenced-document object, not to a property of the invoice object itself.
				l_uebergabe = new cls_uebergabe_elemente()
				{
					p_tlp = l_tlp,
					p_binding_objekt = p_BG_00_INVOICE,
					p_zgf_binding_objekt = p_zgf_neu != null ? p_zgf_neu.ContractReferencedDocument : null,
					p_binding_variablenname = "contract_reference",
					p_lbl_text = "Vertragsnummer",
					p_zgf_binding_variablenname = "ID",
					p_row_zaehler = l_row_zaehler
				};

				pr_v_lbl_tb_erstellen(l_uebergabe);

				l_row_zaehler++;

				// Bestellnummer des Käufers
				l_uebergabe = null;
				l_uebergabe = new cls_uebergabe_elemente()
				{
					p_tlp = l_tlp,
					p_binding_objekt = p_BG_00_INVOICE,
					p_zgf_binding_objekt = p_zgf_neu,
					p_binding_variablenname = "purchase_order_reference",
					p_lbl_text = "Bestellnr. des Käufers",
					p_zgf_binding_variablenname = "OrderNo",
					p_row_zaehler = l_row_zaehler
				};

				pr_v_lbl_tb_erstellen(l_uebergabe);

				l_row_zaehler++;

				// Käuferreferenz
				l_uebergabe = null;
				l_uebergabe = new cls_uebergabe_elemente()
				{
					p_tlp = l_tlp,
					p_binding_objekt = p_BG_00_INVOICE,
					p_zgf_binding_objekt = p_zgf_neu,
					p_binding_variablenname = "buyer_reference",
					p_lbl_text = "Käuferreferenz",
					p_zgf_binding_variablenname = "ReferenceOrderNo",
					p_row_zaehler = l_row_zaehler
				};

				pr_v_lbl_tb_erstellen(l_uebergabe);

				l_row_zaehler++;

				// Verkaufsvertragsragsreferenz
				if (p_zgf_neu != null)
				{
					if (p_zgf_neu.SellerOrderReferencedDocument == null)
					{
						p_zgf_neu.SellerOrderReferencedDocument = new s2industries.ZUGFeRD.SellerOrderReferencedDocument();
					}
				}
				l_uebergabe = null;
				// The sales order reference also binds to an ID, here on the seller order
				// referenced-document object ensured just above.
				l_uebergabe = new cls_uebergabe_elemente()
				{
					p_tlp = l_tlp,
					p_binding_objekt = p_BG_00_INVOICE,
					p_zgf_binding_objekt = p_zgf_neu != null ? p_zgf_neu.SellerOrderReferencedDocument : null,
					p_binding_variablenname = "sales_order_reference",
					p_lbl_text = "Verkaufsvertragsref.",
					p_zgf_binding_variablenname = "ID",
					p_row_zaehler = l_row_zaehler
				};

				pr_v_lbl_tb_erstellen(l_uebergabe);

				l_row_zaehler++;

				// Projektreferenz
				if (p_zgf_neu != null)
				{
					if (p_zgf_neu.SpecifiedProcuringProject == null)

					{
						p_zgf_neu.SpecifiedProcuringProject = new s2industries.ZUGFeRD.SpecifiedProcuringProject();
					}
				}
				l_uebergabe = null;
				// The project reference binds to the ID of the procuring project object created
				// above when it was missing.
				l_uebergabe = new cls_uebergabe_elemente()
				{
					p_tlp = l_tlp,
					p_binding_objekt = p_BG_00_INVOICE,
					p_zgf_binding_objekt = p_zgf_neu != null ? p_zgf_neu.SpecifiedProcuringProject : null,
					p_binding_variablenname = "project_reference",
					p_lbl_text = "Projektreferenz",
					p_zgf_binding_variablenname = "ID",
					p_row_zaehler = l_row_zaehler
				};

				pr_v_lbl_tb_erstellen(l_uebergabe);

				l_row_zaehler++;

				// Lieferschein
				if (p_zgf_neu != null)
				{
					if (p_zgf_neu.DeliveryNoteReferencedDocument == null)
					{
						p_zgf_neu.DeliveryNoteReferencedDocument = new s2industries.ZUGFeRD.DeliveryNoteReferencedDocument();
					}
				}

				l_uebergabe = null;
				// The delivery note and the delivery date bind on the internal side to the
				// invoice's BG_13_DELIVERY_INFORMATION part rather than to the invoice itself. The
				// delivery note's ZUGFeRD target is the delivery-note referenced document.
				l_uebergabe = new cls_uebergabe_elemente()
				{
					p_tlp = l_tlp,
					p_binding_objekt = p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION,
					p_zgf_binding_objekt = p_zgf_neu != null ? p_zgf_neu.DeliveryNoteReferencedDocument : null,
					p_binding_variablenname = "zgf_delivery_note_referenced_document",
					p_lbl_text = "Lieferschein",
					p_zgf_binding_variablenname = "ID",
					p_row_zaehler = l_row_zaehler
				};

				pr_v_lbl_tb_erstellen(l_uebergabe);

				l_row_zaehler++;

				// Lieferdatum
				l_uebergabe = null;
				l_uebergabe = new cls_uebergabe_elemente()
				{
					p_tlp = l_tlp,
					p_binding_objekt = p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION,
					p_zgf_binding_objekt = p_zgf_neu,
					p_binding_variablenname = "actual_delivery_date",
					p_lbl_text = "Lieferdatum",
					p_zgf_binding_variablenname = "ActualDeliveryDate",
					p_row_zaehler = l_row_zaehler
				};

				// This is the last pair, in row 11. The counter is not advanced afterwards, which
				// leaves row 12 as the percent-sized filler.
				pr_v_lbl_dtp_erstellen(l_uebergabe);




				// die Basis-Tablelayoutpanel
				l_tlp.ResumeLayout(false);
				// ResumeLayout(false) resumes layout without running it, and PerformLayout then
				// lays out the panel once with all rows in place.
				l_tlp.PerformLayout();

				// das wird dem TreenodeTag übergeben,
				// wenn dieser gedrückt wird, dann erscheint der Tap
				l_tn_tp_tag_01.p_tabpage = l_tp;
				// Storing the panel in the tag is what lets pr_v_tb_pruefen_und_anzeigen and
				// pr_v_clean find this page's controls; the dispatcher sets the page's Tag
				// afterwards.
				l_tn_tp_tag_01.p_tlp = l_tlp;
			}
			l_byte_02 = 0;

			l_tn_tp_tag_01 = null;
			l_tlp = null;

			// After a failed check l_tp is still null at this point, and the dispatcher reports
			// that with hint 5.
			return l_tp;
		}

		#endregion
	}
}
