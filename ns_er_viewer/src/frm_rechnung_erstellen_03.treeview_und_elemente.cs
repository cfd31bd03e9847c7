/*
 * Builds and drives the invoice editor's tree-and-tab interface on this form. A checkbox tree
 * lists invoice sections, and each section can have subgroups. Checking a root node builds a tab
 * page with input fields for that section, and unchecking it removes the page. Checking a child
 * node shows that subgroup's field rows inside the parent's page. pr_v_tn_erstellen fills the
 * tree, pr_v_treenode_check and pr_v_treenode_select react to check and selection changes, and the
 * label-plus-editor helpers build field rows whose label Tag holds the editor, which is what the
 * show/hide helper relies on. Most methods gate their work on the shared static stop flag through
 * a run-once loop.
 */
using ns_bits_controls;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace ns_er_viewer
{
    public partial class frm_rechnung_erstellen_03 : Form
    {
        /// <summary>
        /// Fills the tree lazily and without duplicates. Roots are added only when the tree is
        /// empty, and each section's children only when that root still has none, so calling it
        /// again changes nothing. Every key used in the lookups below, such as "cls_BG_04_SELLER",
        /// must exist among the p_treenode_name values of pr_liste_node_namen_root.
        /// </summary>
        void pr_v_tn_erstellen()
        {
            if (trv.Nodes.Count == 0)
            {
                // Add(key, text) makes p_treenode_name the node's Name, which trv.Nodes[...] and
                // the Name comparisons elsewhere look up. The list item goes into Tag, and the
                // check and select handlers read it back only when its exact type is
                // cls_tn_tp_tag.
                foreach (var rt in pr_liste_node_namen_root)
                    (trv.Nodes.Add(rt.p_treenode_name, rt.p_treenode_text) as TreeNode).Tag = rt;
            }
            // Each section block follows the same pattern: it takes the root by key and fills it
            // from its own list. A section whose root already has children is left as it is, even
            // if its list has changed since.
            if (trv.Nodes["cls_BG_00_INVOICE"].Nodes.Count == 0)
            {
                foreach (var rt in pr_liste_sub_node_namen_rechnung)
                    (trv.Nodes["cls_BG_00_INVOICE"].Nodes.Add(rt.p_treenode_name, rt.p_treenode_text) as TreeNode).Tag = rt;
            }
            if (trv.Nodes["cls_BG_04_SELLER"].Nodes.Count == 0)
            {
                foreach (var rt in pr_liste_sub_node_namen_verkaeufer)
                    (trv.Nodes["cls_BG_04_SELLER"].Nodes.Add(rt.p_treenode_name, rt.p_treenode_text) as TreeNode).Tag = rt;
            }
            if (trv.Nodes["cls_BG_06_SELLER_CONTACT"].Nodes.Count == 0)
            {
                foreach (var rt in pr_liste_sub_node_namen_verkaeufer_ansprechpartner)
                    (trv.Nodes["cls_BG_06_SELLER_CONTACT"].Nodes.Add(rt.p_treenode_name, rt.p_treenode_text) as TreeNode).Tag = rt;
            }
            if (trv.Nodes["cls_BG_07_BUYER"].Nodes.Count == 0)
            {
                foreach (var rt in pr_liste_sub_node_namen_kaeufer)
                    (trv.Nodes["cls_BG_07_BUYER"].Nodes.Add(rt.p_treenode_name, rt.p_treenode_text) as TreeNode).Tag = rt;
            }
            if (trv.Nodes["cls_BG_09_BUYER_CONTACT"].Nodes.Count == 0)
            {
                foreach (var rt in pr_liste_sub_node_namen_kaeufer_ansprechpartner)
                    (trv.Nodes["cls_BG_09_BUYER_CONTACT"].Nodes.Add(rt.p_treenode_name, rt.p_treenode_text) as TreeNode).Tag = rt;
            }
            if (trv.Nodes["cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY"].Nodes.Count == 0)
            {
                foreach (var rt in pr_liste_sub_node_namen_steuervertreter)
                    (trv.Nodes["cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY"].Nodes.Add(rt.p_treenode_name, rt.p_treenode_text) as TreeNode).Tag = rt;
            }
            if (trv.Nodes["cls_BG_13_DELIVERY_INFORMATION"].Nodes.Count == 0)
            {
                foreach (var rt in pr_liste_sub_node_namen_lieferinformationen)
                    (trv.Nodes["cls_BG_13_DELIVERY_INFORMATION"].Nodes.Add(rt.p_treenode_name, rt.p_treenode_text) as TreeNode).Tag = rt;
            }
            if (trv.Nodes["cls_BG_10_PAYEE"].Nodes.Count == 0)
            {
                foreach (var rt in pr_liste_sub_node_namen_zahlungsempfaenger)
                    (trv.Nodes["cls_BG_10_PAYEE"].Nodes.Add(rt.p_treenode_name, rt.p_treenode_text) as TreeNode).Tag = rt;
            }
            if (trv.Nodes["cls_BG_22_DOCUMENT_TOTALS"].Nodes.Count == 0)
            {
                foreach (var rt in pr_liste_sub_node_namen_gesamtbetraege)
                    (trv.Nodes["cls_BG_22_DOCUMENT_TOTALS"].Nodes.Add(rt.p_treenode_name, rt.p_treenode_text) as TreeNode).Tag = rt;
            }
        }
        /// <summary>
        /// Handles a change to a node's check state. For a root node, checking builds and adds its
        /// tab page once, and unchecking removes the page and clears all descendants. For a child
        /// node, checking or unchecking shows or hides that subgroup's rows in the parent's page.
        /// Every path ends with a break out of the single-pass loop, so the cleanup at the end
        /// always runs.
        /// </summary>
        void pr_v_treenode_check(TreeNode l_treenode)
        {
            cls_startwerte.p_v_default();
            uc_dgv uc_dgv = null;
            cls_tn_tp_tag lcls_tn_tp_tag = null, lcls_tn_tp_tag_n1 = null;
            TabPage lTabPage = null, lTabPage_n1 = null;
            TreeNode lTreeNode = null;
            string ls_tn_name = null, ls_tn_text = null;
            bool lb = false, lb_tn_checked = false;
            int li_zaehler = 0, li = 0;
            #region Exception Prüfung
            // The byte counters form run-once loops. lb_b starts at 1, equal to lb_bool, so the
            // body runs once and the increment to 2 ends it, while a break leaves early. Setting
            // lb_bool to 0 makes the main loop start with 1 != 0, so it is skipped entirely.
            byte lb_bool = 0, lb_b = 0, lb_b2 = 0, lb_b_all = 0;
            #region mögliche Exceptions bereits hier prüfen

            lb_bool = 1;
            lb_b = 1;
            for (; lb_b == lb_bool; lb_b++)
            {
                // li numbers each precondition check, and its text is passed to cls_stop.p_f_err
                // so the report says which check failed. Here "1" means the node was null.
                li++;
                if (l_treenode == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + li);

                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            lb_b = 0;
            // This tests the shared static flag, not a local result, so a stop that was already
            // set before this method also suppresses the main block.
            if (cls_statics.p_eigenschaften.p_stop) lb_bool = 0;
            #endregion
            #endregion

            lb_b2 = 1;
            for (; lb_b2 == lb_bool; lb_b2++)
            {
                ls_tn_name = string.Empty;
                ls_tn_name = l_treenode.Name;

                lcls_tn_tp_tag = null;
                lTabPage = null;
                if (l_treenode.Tag != null)
                {
                    // The type test is exact, so a tag of a derived type does not match. A tag of
                    // another type leaves lcls_tn_tp_tag null, while a null Tag ends the handling
                    // at once.
                    if (l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                    {
                        lcls_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                        lTabPage = lcls_tn_tp_tag.p_tabpage;
                    }
                }
                else
                {
                    break;
                }
                lTreeNode = null;
                lcls_tn_tp_tag_n1 = null;
                ls_tn_text = string.Empty;
                // A child's tab page and panel come from its parent's tag. For a root, Parent is
                // null, so lcls_tn_tp_tag_n1 stays null and ls_tn_text stays empty.
                if (l_treenode.Parent != null)
                {
                    lTreeNode = l_treenode.Parent;
                    if (lTreeNode.Tag != null)
                    {
                        if (lTreeNode.Tag.GetType() == typeof(cls_tn_tp_tag))
                        {
                            lcls_tn_tp_tag_n1 = lTreeNode.Tag as cls_tn_tp_tag;
                        }
                    }
                    ls_tn_text = lTreeNode.Name;
                }
                // A node whose own tag gives no page falls back to its parent's page. For example,
                // a child under cls_BG_04_SELLER brings the seller section's page forward.
                if (lTabPage == null)
                {
                    if (lcls_tn_tp_tag_n1 != null)
                    {
                        lTabPage = lcls_tn_tp_tag_n1.p_tabpage;
                    }
                }
                // This selection happens before the checked and unchecked branches, so even an
                // uncheck first brings the related page into view.
                if (lTabPage != null)
                {
                    tabs.SelectedTab = lTabPage;
                }
                #region wenn Checkbox selected ist
                lb_tn_checked = false;
                lb_tn_checked = l_treenode.Checked;
                if (lb_tn_checked)
                {
                    #region wenn Checkbox selected ist auf RootNode
                    // Level 0 marks a root. pr_v_tn_erstellen builds the tree only one level deep,
                    // so every other node handled here is a direct child.
                    if (l_treenode.Level == 0)
                    {
                        #region prüfen ob bereits ein TabPage zu einem RootNode erstellt wurde 

                        // ContainsKey matches against TabPage.Name, so the tag's p_tabpage_name
                        // must equal the Name that pr_f_tabpage_und_elemente_erstellen gives the
                        // page. If no page matches, a new one is built.
                        if (tabs.TabPages.ContainsKey(lcls_tn_tp_tag.p_tabpage_name))
                        {
                            // When the page is already open, pr_v_felder_ausblenden runs on its
                            // panel only while pr_trash_wird_ausgefuehrt is set. Otherwise the
                            // existing page is left untouched.
                            if (pr_trash_wird_ausgefuehrt)
                            {
                                pr_v_felder_ausblenden(lcls_tn_tp_tag.p_tlp);
                            }

                            break;
                        }
                        #endregion
                        TabPage l_tabpage = null;
                        #region wenn noch kein TabPage vorhanden ist zu einem RootNode
                        try
                        {
                            // li_zaehler counts creation attempts, and its value tags the
                            // exception report from cls_try.
                            ++li_zaehler;
                            lb = false;
                            l_tabpage = pr_f_tabpage_und_elemente_erstellen(l_treenode);
                            tabs.Controls.Add(l_tabpage as TabPage);
                            // Under Mono the bindings of controls built before their page joined the
                            // window stay inactive until the page is given the window's binding context.
                            l_tabpage.BindingContext = this.BindingContext;
                            // lb becomes true only after building the page, adding it to the tab
                            // control and assigning the binding context have all succeeded. Any
                            // exception leaves it false.
                            lb = true;
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, "" + li_zaehler);
                        }

                        // A failed creation is reported twice: first by cls_try with the
                        // exception, then here by cls_stop with the check number. The stop flag it
                        // sets ends the handling before the panel is touched.
                        li++;
                        if (lb == false) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + li);

                        if (cls_statics.p_eigenschaften.p_stop) break;
                        #endregion

                        // This runs on the tag's panel only after the page is in the tab control.
                        // The same panel is the one in which child nodes later toggle individual
                        // label and editor rows.
                        pr_v_felder_ausblenden(lcls_tn_tp_tag.p_tlp);

                        // The pages named here hold a uc_dgv grid. The grid is taken from the page
                        // and configured after loading, and pages not listed get no grid set-up.
                        if (l_tabpage.Name == "invoiced_object_identifier")
                        {
                            uc_dgv = null;
                            uc_dgv = pr_f_uc_dgv_aus_tabpage(l_tabpage, "");
                            pr_v_uc_dgv_nach_load_einstellen(uc_dgv, null);
                        }
                        else if (l_tabpage.Name == "cls_BG_01_INVOICE_NOTE")
                        {
                            uc_dgv = null;
                            uc_dgv = pr_f_uc_dgv_aus_tabpage(l_tabpage, "");
                            pr_v_uc_dgv_nach_load_einstellen(uc_dgv, null);
                        }
                        else if (l_tabpage.Name == "cls_BG_ZAHLUNGSBEDINGUNG")
                        {
                            uc_dgv = null;
                            uc_dgv = pr_f_uc_dgv_aus_tabpage(l_tabpage, "");
                            pr_v_uc_dgv_nach_load_einstellen(uc_dgv, null);
                        }
                        else if (l_tabpage.Name == "cls_BG_16_PAYMENT_INSTRUCTION")
                        {
                            uc_dgv = null;
                            uc_dgv = pr_f_uc_dgv_aus_tabpage(l_tabpage, "");
                            pr_v_uc_dgv_nach_load_einstellen(uc_dgv, null);
                        }
                        else if (l_tabpage.Name == "cls_BG_22_DOCUMENT_TOTALS")
                        {
                            uc_dgv = null;
                            uc_dgv = pr_f_uc_dgv_aus_tabpage(l_tabpage, "");
                            pr_v_uc_dgv_nach_load_einstellen(uc_dgv, null);
                        }
                        else if (l_tabpage.Name == "cls_BG_23_VAT_BREAKDOWN")
                        {
                            uc_dgv = null;
                            uc_dgv = pr_f_uc_dgv_aus_tabpage(l_tabpage, "");
                            pr_v_uc_dgv_nach_load_einstellen(uc_dgv, null);
                        }
                        else if (l_tabpage.Name == "cls_BG_25_INVOICE_LINE")
                        {
                            uc_dgv = null;
                            uc_dgv = pr_f_uc_dgv_aus_tabpage(l_tabpage, "");
                            pr_v_uc_dgv_nach_load_einstellen(uc_dgv, null);
                        }

                        // Setting SelectedNode raises the tree's selection events for the node
                        // just checked. Focus returns keyboard input to the tree after the new
                        // page was added.
                        trv.SelectedNode = l_treenode;
                        trv.Focus();
                        break;
                    }
                    #endregion
                    #region wenn Checkbox selected ist auf ChildNode
                    // For a checked child, the parent's tag supplies the panel and the child's
                    // p_treenode_name is the suffix matched against label names. The parent's page
                    // is then brought to front by its name. If that page is not open,
                    // TabPages[name] yields null.
                    pr_v_sub_tn_ein_show_hide(lcls_tn_tp_tag_n1.p_tlp, lcls_tn_tp_tag.p_treenode_name, true);
                    tabs.SelectedTab = tabs.TabPages[lcls_tn_tp_tag_n1.p_tabpage_name];
                    break;
                    #endregion
                }
                #endregion

                #region wenn Checkbox deselected ist
                // This is reached only for an unchecked node, because every checked path above
                // ends with a break.
                if (l_treenode.Level == 0)
                {
                    #region procedure bei TabPage schließen mit Checkbox auf RootNode 
                    // If the root's page is not open, unchecking the root does nothing further.
                    if (tabs.TabPages.ContainsKey(lcls_tn_tp_tag.p_tabpage_name))
                    {
                        tabs.Controls.Remove(lcls_tn_tp_tag.p_tabpage);

                        // The handler is detached so that unchecking each descendant does not
                        // re-enter this method. pr_v_tn_uncheck_rekusiv detaches it again at every
                        // level, and removing a delegate that is not subscribed has no effect, so
                        // the single += leaves exactly as many subscriptions as existed before
                        // this call.
                        trv.AfterCheck -= pr_v_tn_after_check;
                        pr_v_tn_uncheck_rekusiv(l_treenode);
                        trv.AfterCheck += pr_v_tn_after_check;

                        // Selection moves to the invoice root, whose key must exist in the tree.
                        trv.SelectedNode = trv.Nodes["cls_BG_00_INVOICE"];
                        trv.Focus();
                        break;
                    }
                    #endregion
                }
                else
                {
                    #region procedure bei TabPage schließen mit Checkbox auf childNode 
                    // For an unchecked child, the same panel and name lookup as the checked case
                    // is used, and false hides each matching label together with its editor.
                    pr_v_sub_tn_ein_show_hide(lcls_tn_tp_tag_n1.p_tlp, lcls_tn_tp_tag.p_treenode_name, false);
                    break;
                    #endregion
                }
                #endregion
            }
            lb_b2 = 0;

            lcls_tn_tp_tag = null;
            lcls_tn_tp_tag_n1 = null;
            lTabPage = null;
            lTabPage_n1 = null;
            lTreeNode = null;
        }
        /// <summary>
        /// Maps the selected node to its tab page and enables the action buttons only for certain
        /// pages. The buttons are disabled first, so any early break leaves them off.
        /// </summary>
        void pr_v_treenode_select(TreeNode l_treenode)
        {
            cls_startwerte.p_v_default();
            cls_tn_tp_tag lcls_tn = null, lcls_tn_1 = null;
            TreeNode lTreeNode_1 = null;
            string ls_tabp_name;
            int li_zaehler = 0;
            #region Exception Prüfung
            // This uses the same run-once gating as pr_v_treenode_check. Here the main loop reuses
            // lb_b after resetting it to 1.
            byte lb_bool = 0, lb_b = 0, lb_b2 = 0, lb_b_all = 0;
            #region mögliche Exceptions bereits hier prüfen
            lb_bool = 1;
            lb_b = 1;
            for (; lb_b == lb_bool; lb_b++)
            {
                li_zaehler++;
                if (l_treenode == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + li_zaehler);

                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            lb_b = 0;
            if (cls_statics.p_eigenschaften.p_stop) lb_bool = 0;
            #endregion
            #endregion

            lb_b = 1;
            for (; lb_b == lb_bool; lb_b++)
            {
                lcls_tn = null;
                if (l_treenode.Tag != null)
                {
                    if (l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                    {
                        lcls_tn = l_treenode.Tag as cls_tn_tp_tag;
                    }
                }
                else
                {
                    break;
                }

                #region TreeNode_1 besorgen (Sub-childNode)

                lTreeNode_1 = null;
                lcls_tn_1 = null;
                // A node without a parent is a root and uses its own tag's page. A child uses its
                // parent's tag, because children have no page of their own.
                if (l_treenode.Parent != null)
                {
                    lTreeNode_1 = l_treenode.Parent;
                    if (lTreeNode_1.Tag != null)
                    {
                        if (lTreeNode_1.Tag.GetType() == typeof(cls_tn_tp_tag))
                        {
                            lcls_tn_1 = lTreeNode_1.Tag as cls_tn_tp_tag;
                        }
                    }
                }
                #endregion
                pr_v_buttons_aktivieren(false);
                #region wenn TreeNode ein Root-TreeNode ist

                // TabPages[name] yields null when no open page has that name, for example when a
                // root was selected but never checked.
                if (lTreeNode_1 == null)
                {
                    tabs.SelectedTab = tabs.TabPages[lcls_tn.p_tabpage_name];
                }
                #endregion
                #region wenn TreeNode kein Root-TreeNode ist
                else
                {
                    tabs.SelectedTab = tabs.TabPages[lcls_tn_1.p_tabpage_name];
                }
                #endregion

                // When no tab is selected, the method ends with the buttons still disabled.
                if (tabs.SelectedTab == null) { break; }
                ls_tabp_name = string.Empty;

                ls_tabp_name = tabs.SelectedTab.Name;
                // These are the pages with buttons enabled. The set differs from the one used for
                // grid set-up in pr_v_treenode_check: sections 20, 21 and 24 appear only here, and
                // document totals and VAT breakdown appear only there.
                if (ls_tabp_name == "invoiced_object_identifier")
                {
                    pr_v_buttons_aktivieren(true);
                }
                else if (ls_tabp_name == "cls_BG_01_INVOICE_NOTE")
                {
                    pr_v_buttons_aktivieren(true);
                }
                else if (ls_tabp_name == "cls_BG_16_PAYMENT_INSTRUCTION")
                {
                    pr_v_buttons_aktivieren(true);
                }
                else if (ls_tabp_name == "cls_BG_ZAHLUNGSBEDINGUNG")
                {
                    pr_v_buttons_aktivieren(true);
                }
                else if (ls_tabp_name == "cls_BG_25_INVOICE_LINE")
                {
                    pr_v_buttons_aktivieren(true);
                }
                else if (ls_tabp_name == "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE")
                {
                    pr_v_buttons_aktivieren(true);
                }
                else if (ls_tabp_name == "cls_BG_21_DOCUMENT_LEVEL_CHARGE")
                {
                    pr_v_buttons_aktivieren(true);
                }
                else if (ls_tabp_name == "cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT")
                {
                    pr_v_buttons_aktivieren(true);
                }
            }
            lb_b = 0;

            lcls_tn = null;
            lcls_tn_1 = null;
            lTreeNode_1 = null;
        }
        /// <summary>
        /// Shows or hides one subgroup's rows in a panel. It collects every Label whose name, after
        /// the first underscore, equals l_sub_tn_name, together with the control stored in that
        /// label's Tag, and then toggles all of them. A null panel or an empty name stops the
        /// method through the shared flag.
        /// </summary>
        void pr_v_sub_tn_ein_show_hide(TableLayoutPanel l_tlp,string l_sub_tn_name, bool l_show)
        {
            cls_startwerte.p_v_default();
            List<Object> l_liste_controls_send = null;
            Type l_label_base = null, l_control_typ = null, l_textbox_base = null, l_datetimepicker_base = null, l_uc_cob_typ = null, l_uc_dgv_typ = null;
            Object l_tag = null;
            string ls_control_name = null, ls_control_name2 = null;
            #region Exception Prüfung
            int li_zaehler = 0, li_pos = 0;
            byte lb_bool = 0, lb_b = 0, lb_b2 = 0, lb_b_all = 0;
            #region mögliche Exceptions bereits hier prüfen
            lb_bool = 1;
            lb_b = 1;
            for (; lb_b == lb_bool; lb_b++)
            {
                li_zaehler++;
                if (l_tlp == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + li_zaehler);
                if (cls_statics.p_eigenschaften.p_stop) break;
                
                li_zaehler++;
                if (string.IsNullOrEmpty(l_sub_tn_name)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + li_zaehler);
                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            lb_b = 0;
            if (cls_statics.p_eigenschaften.p_stop) lb_bool = 0;
            #endregion
            #endregion

            lb_b2 = 1;
            for (; lb_b2 == lb_bool; lb_b2++)
            {
                ls_control_name = string.Empty;
                ls_control_name = l_tlp.Name;

                l_control_typ = null;

                l_label_base = null;
                l_label_base = typeof(Label);

                l_textbox_base = null;
                l_textbox_base = typeof(TextBox);

                l_datetimepicker_base = null;
                l_datetimepicker_base = typeof(DateTimePicker);

                l_uc_cob_typ = null;
                l_uc_cob_typ = typeof(uc_cob_liste);

                l_uc_dgv_typ = null;
                l_uc_dgv_typ = typeof(uc_dgv);

                l_liste_controls_send = null;
                l_liste_controls_send = new List<object>();

                // Only controls whose exact type is Label are candidates. An editor is reached
                // only through its label's Tag, so an editor without a matching label is never
                // toggled.
                foreach (Control c in l_tlp.Controls)
                {
                    l_control_typ = null;
                    l_control_typ = c.GetType();
                    if (l_control_typ != l_label_base) continue;

                    ls_control_name = string.Empty;
                    ls_control_name = c.Name;

                    if (string.IsNullOrEmpty(ls_control_name)) continue;
                    li_pos = 0;
                    // The suffix is everything after the first underscore. For "lbl_p_ort",
                    // IndexOf gives 3, li_pos becomes 4, and the suffix is "p_ort". A name without
                    // an underscore gives -1 + 1 = 0, so the whole name is compared.
                    li_pos = ls_control_name.IndexOf("_");
                    li_pos++;
                    ls_control_name = ls_control_name.Substring(li_pos);
                    if (ls_control_name != l_sub_tn_name) continue;

                    // The matches are gathered first and toggled in a second loop. This keeps the
                    // panel's Controls collection apart from the Show and Hide calls.
                    l_liste_controls_send.Add(c);
                    l_tag = null;
                    l_tag = c.Tag;
                    if (l_tag != null)
                    {
                        l_liste_controls_send.Add(l_tag);
                    }
                }
                // The second loop casts each collected item to Control, so any Tag added above
                // must be a Control. The type dispatch is exact: an item of any type not listed,
                // including a subclass of one of these, is collected but neither shown nor hidden.
                foreach (Control c in l_liste_controls_send)
                {
                    l_control_typ = null;
                    l_control_typ = c.GetType();

                    if (l_control_typ == l_label_base)
                    {
                        if (!l_show)
                        {
                            (c as Label).Hide();
                        }
                        else
                        {
                            (c as Label).Show();
                        }
                    }
                    else if (l_control_typ == l_textbox_base)
                    {
                        if (!l_show)
                        {
                            (c as TextBox).Hide();
                        }
                        else
                        {
                            (c as TextBox).Show();
                        }
                    }
                    else if (l_control_typ == l_uc_cob_typ)
                    {
                        if (!l_show)
                        {
                            (c as uc_cob_liste).Hide();
                        }
                        else
                        {
                            (c as uc_cob_liste).Show();
                        }
                    }
                    else if (l_control_typ == l_datetimepicker_base)
                    {
                        if (!l_show)
                        {
                            (c as DateTimePicker).Hide();
                        }
                        else
                        {
                            (c as DateTimePicker).Show();
                        }
                    }
                    else if (l_control_typ == l_uc_dgv_typ)
                    {
                        if (!l_show)
                        {
                            (c as uc_dgv).Hide();
                        }
                        else
                        {
                            (c as uc_dgv).Show();
                        }
                    }

                }


            }
            lb_b2 = 0;

            l_liste_controls_send = null;
            l_control_typ = null;
            l_label_base = null;
            l_textbox_base = null;
            l_datetimepicker_base = null;
            l_tag = null;
        }
        /// <summary>
        /// Checks or unchecks the child of l_treenode whose name equals l_objekt_name after its
        /// first underscore. For example, "tb_p_name" selects the child "p_name". Setting Checked
        /// raises AfterCheck if a handler is attached, so the check handling runs for that child. A
        /// missing child leaves everything unchanged.
        /// </summary>
        void pr_v_sub_tn_ein_show_hide(TreeNode l_treenode, string l_objekt_name, bool l_check)
        {
            int li_pos = 0;

            li_pos = l_objekt_name.IndexOf("_");
            li_pos++;

            string ls_objekt_name = string.Empty;

            ls_objekt_name = l_objekt_name.Substring(li_pos);

            // The emptiness test comes after Substring. An empty name gives IndexOf -1, then
            // position 0 and an empty suffix, and the method returns here.
            if (string.IsNullOrEmpty(l_objekt_name)) return;

            bool l_ret = false;
            // ContainsKey only decides whether to continue. The loop then changes just the first
            // child with that name, since node keys need not be unique.
            l_ret = l_treenode.Nodes.ContainsKey(ls_objekt_name);
            if (!l_ret) return;


            foreach (TreeNode tn in l_treenode.Nodes)
            {
                if (tn.Name == ls_objekt_name)
                {
                    if (!l_check)
                        tn.Checked = false;
                    else
                        tn.Checked = true;
                    break;
                }
            }
        }
        /// <summary>
        /// Unchecks a node and then, depth-first, all its descendants. AfterCheck is detached at
        /// every level, so no check handler runs for these nodes. The method never re-attaches it,
        /// so the caller must add it back, as pr_v_treenode_check does. Each level repeats the null
        /// guard on the shared stop flag, so a stop already set halts the recursion.
        /// </summary>
        void pr_v_tn_uncheck_rekusiv(TreeNode l_node)
        {
            cls_startwerte.p_v_default();
            #region Exception Prüfung
            int li_zaehler = 0;
            byte lb_bool = 0, lb_b = 0, lb_b2 = 0, lb_b_all = 0;
            #region mögliche Exceptions bereits hier prüfen
            lb_bool = 1;
            lb_b = 1;
            for (; lb_b == lb_bool; lb_b++)
            {
                li_zaehler++;
                if (l_node == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + li_zaehler);
                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            lb_b = 0;
            if (cls_statics.p_eigenschaften.p_stop) lb_bool = 0;

            #endregion
            #endregion
            lb_b2 = 1;
            for (; lb_b2 == lb_bool; lb_b2++)
            {
                // Only the first removal actually detaches the handler, and each later removal
                // during the recursion has no effect.
                trv.AfterCheck -= pr_v_tn_after_check;
                
                l_node.Checked = false;
                foreach (TreeNode c in l_node.Nodes)
                {
                    pr_v_tn_uncheck_rekusiv(c);
                }
            }
            lb_b2 = 0;
        }
        /// <summary>
        /// Adds one row with a label in column 0 and a textbox in column 1, both in row
        /// l_row_zaehler. The caller advances the row. The optional zgf binding object and property
        /// name go unchanged to pr_f_textbox_erstellen and default to null. The panel, binding
        /// object, property name and label text must all be present.
        /// </summary>
        void pr_v_lbl_tb_erstellen(TableLayoutPanel l_tlp, Object l_binding_objekt, string l_binding_variablenname, string lbl_text, int l_row_zaehler, object l_zgf_binding_objekt = null, string l_zgf_binding_variablenname = null)
        {
            cls_startwerte.p_v_default();
            Label l_lbl = null;
            TextBox l_tb = null;

            #region Exception Prüfung
            int li_zaehler = 0;
            byte lb_bool = 0, lb_b = 0, lb_b2 = 0, lb_b_all = 0;
            #region mögliche Exceptions bereits hier prüfen
            lb_bool = 1;
            lb_b = 1;

            // The four checks are numbered 1 to 4: panel, binding object, property name and label
            // text. The first one that fails reports its number and stops the method.
            for (; lb_b == lb_bool; lb_b++)
            {
                li_zaehler++;
                if (l_tlp == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + li_zaehler);
                if (cls_statics.p_eigenschaften.p_stop) break;

                li_zaehler++;
                if (l_binding_objekt == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + li_zaehler);
                if (cls_statics.p_eigenschaften.p_stop) break;

                li_zaehler++;
                if (string.IsNullOrEmpty(l_binding_variablenname)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + li_zaehler);
                if (cls_statics.p_eigenschaften.p_stop) break;

                li_zaehler++;
                if (string.IsNullOrEmpty(lbl_text)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + li_zaehler);
                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            lb_b = 0;
            if (cls_statics.p_eigenschaften.p_stop) lb_bool = 0;
            #endregion
            #endregion

            lb_b = 1;
            for (; lb_b == lb_bool; lb_b++)
            {
                l_lbl = null;
                l_lbl = pr_f_label_erstellen(l_binding_variablenname, lbl_text, null);

                l_tb = null;
                l_tb = pr_f_textbox_erstellen( l_binding_variablenname, l_binding_objekt, l_zgf_binding_objekt, l_zgf_binding_variablenname);

                // The label's Tag holds the textbox, which is how pr_v_sub_tn_ein_show_hide later
                // hides or shows the textbox along with its label.
                l_lbl.Tag = l_tb;
                // TableLayoutPanel.Controls.Add(control, column, row) places each control directly
                // in its cell. Putting two controls in an already filled cell would let the layout
                // move them.
                l_tlp.Controls.Add(l_lbl, 0, l_row_zaehler);
                l_tlp.Controls.Add(l_tb, 1, l_row_zaehler);
            }
            lb_b = 0;
            l_lbl = null;
            l_tb = null;
        }
        /// <summary>
        /// This overload takes a cls_uebergabe_elemente that bundles the panel, row, binding data
        /// and label text. Only the bundle itself is null-checked, and its fields are passed on
        /// without validation.
        /// </summary>
        void pr_v_lbl_tb_erstellen(cls_uebergabe_elemente l_tb_uebergabe_elemente)
        {
            cls_startwerte.p_v_default();
            Label l_lbl = null;
            TextBox l_tb = null;

            #region Exception Prüfung
            int li_zaehler = 0;
            byte lb_bool = 0, lb_b = 0, lb_b2 = 0, lb_b_all = 0;
            #region mögliche Exceptions bereits hier prüfen
            lb_bool = 1;
            lb_b = 1;

            for (; lb_b == lb_bool; lb_b++)
            {
                li_zaehler++;
                if (l_tb_uebergabe_elemente == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + li_zaehler);
                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            lb_b = 0;
            if (cls_statics.p_eigenschaften.p_stop) lb_bool = 0;
            #endregion
            #endregion

            lb_b = 1;
            for (; lb_b == lb_bool; lb_b++)
            {
                l_lbl = null;
                l_lbl = pr_f_label_erstellen(l_tb_uebergabe_elemente.p_binding_variablenname, l_tb_uebergabe_elemente.p_lbl_text, null);

                l_tb = null;
                l_tb = pr_f_textbox_erstellen(l_tb_uebergabe_elemente.p_binding_variablenname, l_tb_uebergabe_elemente.p_binding_objekt, l_tb_uebergabe_elemente.p_zgf_binding_objekt, l_tb_uebergabe_elemente.p_zgf_binding_variablenname);

                l_lbl.Tag = l_tb;
                l_tb_uebergabe_elemente.p_tlp.Controls.Add(l_lbl, 0, l_tb_uebergabe_elemente.p_row_zaehler);
                l_tb_uebergabe_elemente.p_tlp.Controls.Add(l_tb, 1, l_tb_uebergabe_elemente.p_row_zaehler);
            }
            lb_b = 0;
            l_lbl = null;
            l_tb = null;
        }
        /// <summary>
        /// Adds a label and a uc_cob_liste row whose list comes from one of three enum types. The
        /// control's p_binding_textbox_text is bound to the named property of l_binding_objekt. All
        /// five inputs must be present.
        /// </summary>
        void pr_v_lbl_uc_cob_erstellen(TableLayoutPanel l_tlp, Object l_binding_objekt, Type l_enum_typ, string l_binding_variablenname, string lbl_text, int l_zaehler)
        {
            cls_startwerte.p_v_default();

            Label l_lbl = null;
            uc_cob_liste l_uc_cob = null;
            List<string> liste_code = null;

            #region Exception Prüfung
            int li_zaehler = 0;
            byte lb_bool = 0, lb_b = 0, lb_b2 = 0, lb_b_all = 0;
            #region mögliche Exceptions bereits hier prüfen
            lb_bool = 1;
            lb_b2 = 1;

            for (; lb_b2 == lb_bool; lb_b2++)
            {
                li_zaehler++;
                if (l_tlp == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + li_zaehler);
                if (cls_statics.p_eigenschaften.p_stop) break;

                li_zaehler++;
                if (l_binding_objekt == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + li_zaehler);
                if (cls_statics.p_eigenschaften.p_stop) break;

                li_zaehler++;
                if (l_enum_typ == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + li_zaehler);
                if (cls_statics.p_eigenschaften.p_stop) break;

                li_zaehler++;
                if (string.IsNullOrEmpty(l_binding_variablenname)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + li_zaehler);
                if (cls_statics.p_eigenschaften.p_stop) break;

                li_zaehler++;
                if (string.IsNullOrEmpty(lbl_text)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + li_zaehler);
                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            lb_b2 = 0;
            if (cls_statics.p_eigenschaften.p_stop) lb_bool = 0;
            #endregion
            #endregion

            lb_b = 1;
            for (; lb_b == lb_bool; lb_b++)
            {
                l_lbl = null;
                l_lbl = pr_f_label_erstellen(l_binding_variablenname, lbl_text, null);

                l_uc_cob = null;
                l_uc_cob = pr_f_uc_cob_liste_erstellen(l_binding_variablenname, null, null, null);

                l_uc_cob = null;
                // This is the control that is configured and placed. It is created with the bound
                // property name "p_binding_textbox_text" and the binding object.
                l_uc_cob = pr_f_uc_cob_liste_erstellen(l_binding_variablenname, "p_binding_textbox_text", l_binding_objekt, null);
                liste_code = null;

                // Only invoice_type, currency_codes and country_code are handled. invoice_type
                // requests its sorted list with true and the others with false. Any other enum
                // type leaves p_data_source null and p_enum_type unset.
                if (l_enum_typ == typeof(pc_enum.invoice_type))
                {
                    liste_code = cls_frm_code.p_f_sortierte_liste(typeof(pc_enum.invoice_type), true);
                    l_uc_cob.p_enum_type = typeof(pc_enum.invoice_type);
                }
                else if (l_enum_typ == typeof(pc_enum.currency_codes))
                {
                    liste_code = cls_frm_code.p_f_sortierte_liste(typeof(pc_enum.currency_codes), false);
                    l_uc_cob.p_enum_type = typeof(pc_enum.currency_codes);
                }
                else if (l_enum_typ == typeof(pc_enum.country_code))
                {
                    liste_code = cls_frm_code.p_f_sortierte_liste(typeof(pc_enum.country_code), false);
                    l_uc_cob.p_enum_type = typeof(pc_enum.country_code);
                }

                // These fixed settings match those in the bundle overload: the owner form, the
                // list, a limit of 12 for p_max_anzahl_angezeite_items and the blue text colour.
                l_uc_cob.p_form = this;
                l_uc_cob.p_data_source = liste_code;
                l_uc_cob.p_max_anzahl_angezeite_items = 12;
                l_uc_cob.p_fore_color = cls_statics.p_text_farbe_blau;

                if (l_binding_objekt != null)
                {
                    if (!string.IsNullOrEmpty(l_binding_variablenname))
                    {
                        // Formatting is off, and OnPropertyChanged writes each change of
                        // p_binding_textbox_text to the source property at once, instead of
                        // waiting for validation.
                        l_uc_cob.DataBindings.Add("p_binding_textbox_text", l_binding_objekt, l_binding_variablenname, false, DataSourceUpdateMode.OnPropertyChanged);                        
                    }
                }
                // As with the textbox rows, the label's Tag holds the combo control, so the
                // show/hide helper can toggle both.
                l_lbl.Tag = l_uc_cob;
                l_tlp.Controls.Add(l_lbl, 0, l_zaehler);
                l_tlp.Controls.Add(l_uc_cob, 1, l_zaehler);
            }
            lb_b = 0;

            l_lbl = null;
            l_uc_cob = null;
            liste_code = null;
        }
        /// <summary>
        /// The bundle overload creates its control through pr_f_uc_cob_liste_erstellen_v2, passing
        /// the binding and zgf values. It adds no DataBindings itself, so any binding is whatever
        /// that creator sets up. The enum handling and fixed settings are the same as in the other
        /// overload.
        /// </summary>
        void pr_v_lbl_uc_cob_erstellen(cls_uebergabe_elemente l_tb_uebergabe_elemente)
        {
            cls_startwerte.p_v_default();

            Label l_lbl = null;
            uc_cob_liste l_uc_cob = null;
            List<string> liste_code = null;

            #region Exception Prüfung
            int li_zaehler = 0;
            byte lb_bool = 0, lb_b = 0, lb_b2 = 0, lb_b_all = 0;
            #region mögliche Exceptions bereits hier prüfen
            lb_bool = 1;
            lb_b2 = 1;

            for (; lb_b2 == lb_bool; lb_b2++)
            {
                li_zaehler++;
                if (l_tb_uebergabe_elemente == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + li_zaehler);
                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            lb_b2 = 0;
            if (cls_statics.p_eigenschaften.p_stop) lb_bool = 0;
            #endregion
            #endregion

            lb_b = 1;
            for (; lb_b == lb_bool; lb_b++)
            {
                l_lbl = null;
                l_lbl = pr_f_label_erstellen(l_tb_uebergabe_elemente.p_binding_variablenname, l_tb_uebergabe_elemente.p_lbl_text, null);

                l_uc_cob = null;
                l_uc_cob = pr_f_uc_cob_liste_erstellen_v2(l_tb_uebergabe_elemente.p_binding_variablenname, l_tb_uebergabe_elemente.p_binding_objekt, l_tb_uebergabe_elemente.p_zgf_binding_objekt, l_tb_uebergabe_elemente.p_zgf_binding_variablenname);
                liste_code = null;

                if (l_tb_uebergabe_elemente.p_enum_typ == typeof(pc_enum.invoice_type))
                {
                    liste_code = cls_frm_code.p_f_sortierte_liste(typeof(pc_enum.invoice_type), true);
                    l_uc_cob.p_enum_type = typeof(pc_enum.invoice_type);
                }
                else if (l_tb_uebergabe_elemente.p_enum_typ == typeof(pc_enum.currency_codes))
                {
                    liste_code = cls_frm_code.p_f_sortierte_liste(typeof(pc_enum.currency_codes), false);
                    l_uc_cob.p_enum_type = typeof(pc_enum.currency_codes);
                }
                else if (l_tb_uebergabe_elemente.p_enum_typ == typeof(pc_enum.country_code))
                {
                    liste_code = cls_frm_code.p_f_sortierte_liste(typeof(pc_enum.country_code), false);
                    l_uc_cob.p_enum_type = typeof(pc_enum.country_code);
                }

                l_uc_cob.p_form = this;
                l_uc_cob.p_data_source = liste_code;
                l_uc_cob.p_max_anzahl_angezeite_items = 12;
                l_uc_cob.p_fore_color = cls_statics.p_text_farbe_blau;


                l_lbl.Tag = l_uc_cob;
                l_tb_uebergabe_elemente.p_tlp.Controls.Add(l_lbl, 0, l_tb_uebergabe_elemente.p_row_zaehler);
                l_tb_uebergabe_elemente.p_tlp.Controls.Add(l_uc_cob, 1, l_tb_uebergabe_elemente.p_row_zaehler);
            }
            lb_b = 0;

            l_lbl = null;
            l_uc_cob = null;
            liste_code = null;
        }
        /// <summary>
        /// Adds a label and a DateTimePicker row. Only the panel and the label text are checked,
        /// while the binding object and property name go unchecked to
        /// pr_f_datetime_picker_erstellen, with null for both zgf arguments.
        /// </summary>
        void pr_v_lbl_dtp_erstellen(TableLayoutPanel l_tlp, Object l_binding_objekt, string l_binding_variablenname, string lbl_text, int l_zaehler)
        {
            cls_startwerte.p_v_default();

            Label l_lbl = null;
            DateTimePicker l_dtp = null;
            #region Exception Prüfung
            int li_zaehler = 0;
            byte lb_bool = 0, lb_b = 0, lb_b2 = 0, lb_b_all = 0;
            #region mögliche Exceptions bereits hier prüfen
            lb_bool = 1;
            lb_b2 = 1;

            for (; lb_b2 == lb_bool; lb_b2++)
            {
                li_zaehler++;
                if (l_tlp == null) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + li_zaehler);
                if (cls_statics.p_eigenschaften.p_stop) break;

                li_zaehler++;
                if (string.IsNullOrEmpty(lbl_text)) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + li_zaehler);
                if (cls_statics.p_eigenschaften.p_stop) break;
            }
            lb_b2 = 0;
            if (cls_statics.p_eigenschaften.p_stop) lb_bool = 0;
            #endregion
            #endregion

            lb_b = 1;
            for (; lb_b == lb_bool; lb_b++)
            {
                l_lbl = null;
                l_lbl = pr_f_label_erstellen(l_binding_variablenname, lbl_text, null);

                l_dtp = null;
                l_dtp = pr_f_datetime_picker_erstellen(l_binding_variablenname, l_binding_objekt, null, null);

                // Storing the picker in the label's Tag lets pr_v_sub_tn_ein_show_hide reach it,
                // where the exact DateTimePicker type is one of the toggled types.
                l_lbl.Tag = l_dtp;
                l_tlp.Controls.Add(l_lbl, 0, l_zaehler);
                l_tlp.Controls.Add(l_dtp, 1, l_zaehler);
            }
            lb_b = 0;

            l_lbl = null;
            l_dtp = null;
        }
    }
}
