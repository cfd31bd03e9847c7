/*
 * Builds the tab pages that the invoice-creation form shows for invoice tree nodes, each page
 * filled with controls bound to parts of p_BG_00_INVOICE. Every method takes a tree node and
 * reports failures the same way: the result of cls_stop.p_f_err goes into the shared flag
 * cls_statics.p_eigenschaften.p_stop, and the method returns null. The reference and notes
 * builders, and the payee, tax-representative and delivery builders, read the page name from the
 * node's cls_tn_tp_tag and build a TableLayoutPanel through pr_f_tlp_erstellen. The first two
 * place a heading and one grid on that table; the other three fill it with label/editor rows.
 * Those same five store the new page and table back into the node's tag before returning the page.
 * The seller and buyer builders and their contact builders only check the node and pass the real
 * work to the company and contact helpers.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ns_bits_controls;

namespace ns_er_viewer
{
    public partial class frm_rechnung_erstellen_03 : Form
    {
        //      18
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_00_INVOICE_invoiced_object_identifier(TreeNode l_treenode)
        {
            // Builds the page for the invoiced object identifier: a heading "Referenzen" and a
            // grid with the columns Kennung, Beschreibung and Verweis below it. Nothing is built,
            // and null is returned, when the node, its tag or the page name fails a check. Every
            // builder in this class calls the defaults method first.
            cls_startwerte.p_v_default();


            cls_tn_tp_tag l_tn_tp_tag = null;
            uc_dgv l_uc_dgv = null;
            TableLayoutPanel l_tlp = null;
            Dictionary<string, string> l_col_dict = null;
            string l_tabpage_name_dgv = null;
            TabPage l_tabpage = null;
            int l_z_1 = 0;
            int l_z_1_max = 0;
            // l_z_zf has two jobs. Until the page is built it counts the checks reached, so the
            // text given to cls_stop.p_f_err is "1" for a null node, "2" for a null tag and "3"
            // for an empty page name. After that it is reset to 0 and reused as the table row
            // index.
            int l_z_zf = 0;

            l_tabpage = null;

            #region l_tn_tp_tag
            // Each of the two for loops below runs at most once. l_byte starts at 1 and the loop
            // only continues while it equals l_wenn_01, so after one pass it is 2 and the loop
            // ends. A failed check can then leave the block with break instead of nesting ifs.
            byte l_wenn_01 = 1;
            byte l_wenn_20 = 1;
            for (byte l_byte_01 = 1; l_byte_01 == l_wenn_01; l_byte_01++)
            {
                ++l_z_zf; // 19_03_01
                if (l_treenode == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_z_zf));
                }
                // If the stop flag is already set on entry, and the defaults call did not clear
                // it, this also breaks. The page is then not built.
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            l_wenn_20 = 0;
            // Setting l_wenn_01 to 0 makes the build loop's first test (1 == 0) false. The whole
            // build is then skipped, and the method returns the initial null.
            if (cls_statics.p_eigenschaften.p_stop) { l_wenn_01 = 0; }

            for (byte l_byte_20 = 1; l_byte_20 == l_wenn_01; l_byte_20++)
            {
                l_tn_tp_tag = null;
                l_tabpage_name_dgv = string.Empty;
                // Only a tag whose runtime type is exactly cls_tn_tp_tag supplies the page name. A
                // tag of any other type, even a derived one, leaves the name empty, and the
                // empty-name check below then stops with code "3".
                if (l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    l_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    l_tabpage_name_dgv = l_tn_tp_tag.p_tabpage_name;
                }
                ++l_z_zf; // 19_06_01
                if (l_treenode.Tag == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_z_zf));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                ++l_z_zf; // 19_07_01
                if (string.IsNullOrEmpty(l_tabpage_name_dgv))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_z_zf));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }


                #region l_tabpage
                l_tabpage = null;
                l_tabpage = new TabPage();
                #endregion l_tabpage


                #region l_tlp
                l_tlp = null;
                // The table comes from pr_f_tlp_erstellen and is added to the page. The page then
                // takes the tag's p_tabpage_name as its Name, and that Name is later used to name
                // the grid.
                l_tlp = pr_f_tlp_erstellen(l_tabpage_name_dgv, null);
                l_tabpage.Controls.Add(l_tlp);


                l_tabpage.Name = l_tabpage_name_dgv;


                l_tlp.ColumnCount = 1;
                l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0F));
                // With RowCount 2, the loop adds RowCount - 1 = 1 default (auto-size) RowStyle for
                // the heading. The final 100 percent row holds the grid, so the grid takes all the
                // remaining height.
                l_tlp.RowCount = 2;

                l_z_1_max = l_tlp.RowCount; for (l_z_1 = 1; l_z_1 < l_z_1_max; l_z_1++)
                {
                    l_tlp.RowStyles.Add(new RowStyle());
                }
                l_z_1 = 0;

                l_tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                #endregion l_tlp


                // 39_42_01
                l_z_zf = 0;
                // The heading goes in row 0. After the increment, l_z_zf is 1, the grid's row.
                pr_v_tabpage_ueberschrift(l_tlp, "Referenzen", l_z_zf);
                ++l_z_zf;

                #region l_col_dict
                l_col_dict = null;
                l_col_dict = new Dictionary<string, string>();
                // Each key is a grid column name ("col_" plus a field name) and each value is its
                // header text. Dictionary.Add throws on a duplicate key, so every new column needs
                // its own key.
                l_col_dict.Add("col_" + "kennung", "Kennung");
                l_col_dict.Add("col_" + "beschreibung", "Beschreibung");
                l_col_dict.Add("col_" + "verweis", "Verweis");
                #endregion l_col_dict


                #region l_uc_dgv
                l_uc_dgv = null;
                // The grid is created from the page name and the column map, then placed in column
                // 0 of the filling row.
                l_uc_dgv = pr_f_uc_dgv_erstellen(l_tabpage.Name, l_col_dict);
                l_tlp.Controls.Add(l_uc_dgv, 0, l_z_zf);
                #endregion l_uc_dgv


                // ResumeLayout(false) turns layout back on without running it right away.
                // PerformLayout then runs one pass with the heading and grid in place. The EndInit
                // call between them tells the grid, through ISupportInitialize, that its setup is
                // finished.
                l_tlp.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(l_uc_dgv)).EndInit();
                l_tlp.PerformLayout();

                // The tag read from the node is the object updated here, so assigning it to Tag
                // again keeps the same reference. Later code can reach the page and its table
                // through the node.
                l_tn_tp_tag.p_tabpage = l_tabpage;
                l_tn_tp_tag.p_tlp = l_tlp;
                l_treenode.Tag = l_tn_tp_tag;
            }
            #endregion l_tn_tp_tag
            l_wenn_20 = 0;

            l_tn_tp_tag = null;
            l_uc_dgv = null;
            l_tlp = null;
            l_col_dict = null;


            #region ret
            // Returns the new page, or null when a check stopped the build before the page was
            // created.
            return l_tabpage;
            #endregion ret
        }
        //      18


        //      20
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_01_INVOICE_NOTE(TreeNode l_treenode)
        {
            // Builds the notes page in the same way as the reference page: the same three checks
            // with stop codes "1" to "3", the heading "Bemerkungen" in row 0, and a grid in the
            // filling row 1. This grid has only two columns, Kennung and Bemerkung.
            cls_startwerte.p_v_default();


            cls_tn_tp_tag l_tn_tp_tag = null;
            uc_dgv l_uc_dgv = null;
            Dictionary<string, string> l_dictionary_col = null;
            TableLayoutPanel l_tlp = null;
            string l_tabpage_name_dgv = null;
            TabPage l_tabpage = null;
            int l_z_1 = 0;
            int l_z_1_max = 0;
            int l_z_zf = 0;

            l_tabpage = null;

            #region l_tn_tp_tag
            byte l_wenn_01 = 1;
            byte l_wenn_20 = 1;
            for (byte l_byte_01 = 1; l_byte_01 == l_wenn_01; l_byte_01++)
            {
                ++l_z_zf; // 19_03_01
                if (l_treenode == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_z_zf));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            l_wenn_20 = 0;
            // Skips the build loop when the node check set the stop flag, so null is returned.
            if (cls_statics.p_eigenschaften.p_stop) { l_wenn_01 = 0; }

            for (byte l_byte_20 = 1; l_byte_20 == l_wenn_01; l_byte_20++)
            {
                l_tn_tp_tag = null;
                l_tabpage_name_dgv = string.Empty;
                // A tag that is not exactly cls_tn_tp_tag leaves the name empty, which leads to
                // stop code "3" below.
                if (l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    l_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    l_tabpage_name_dgv = l_tn_tp_tag.p_tabpage_name;
                }
                ++l_z_zf; // 19_06_01
                if (l_treenode.Tag == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_z_zf));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                ++l_z_zf; // 19_07_01
                if (string.IsNullOrEmpty(l_tabpage_name_dgv))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_z_zf));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }


                #region l_tabpage
                l_tabpage = null;
                l_tabpage = new TabPage();
                #endregion l_tabpage


                #region l_tlp
                l_tlp = null;
                l_tlp = pr_f_tlp_erstellen(l_tabpage_name_dgv, null);
                l_tabpage.Controls.Add(l_tlp);


                l_tabpage.Name = l_tabpage_name_dgv;


                l_tlp.ColumnCount = 1;
                l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                // One auto-size row for the heading plus the 100 percent row for the grid, as on
                // the reference page.
                l_tlp.RowCount = 2;

                l_z_1_max = l_tlp.RowCount; for (l_z_1 = 1; l_z_1 < l_z_1_max; l_z_1++)
                {
                    l_tlp.RowStyles.Add(new RowStyle());
                }
                l_z_1 = 0;

                l_tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                #endregion l_tlp



                // 39_42_02
                l_z_zf = 0;
                pr_v_tabpage_ueberschrift(l_tlp, "Bemerkungen", l_z_zf);
                ++l_z_zf;

                #region l_dictionary_col
                l_dictionary_col = null;
                l_dictionary_col = new Dictionary<string, string>();
                l_dictionary_col.Add("col_" + "kennung", "Kennung");
                // Distinct keys are required here too. A repeated key makes Dictionary.Add throw.
                l_dictionary_col.Add("col_" + "bemerkung", "Bemerkung");
                #endregion l_dictionary_col


                #region l_uc_dgv
                l_uc_dgv = null;
                l_uc_dgv = pr_f_uc_dgv_erstellen(l_tabpage.Name, l_dictionary_col);


                // Unlike the reference grid, this grid carries the invoice's notes list in its
                // Tag, so code that handles the grid can reach the list behind it. The first
                // column, Kennung, is aligned to the top left of its cell, so a row made taller by
                // a long note shows its key at the top.
                l_uc_dgv.Tag = p_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES;
                l_uc_dgv.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                l_tlp.Controls.Add(l_uc_dgv, 0, l_z_zf);
                #endregion l_uc_dgv


                // Lays the table out once after the grid is added and its initialisation is ended.
                l_tlp.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(l_uc_dgv)).EndInit();
                l_tlp.PerformLayout();

                l_tn_tp_tag.p_tabpage = l_tabpage;
                l_tn_tp_tag.p_tlp = l_tlp;
                // Stores the page and table in the node's tag, the same object read at the start
                // of the loop.
                l_treenode.Tag = l_tn_tp_tag;
            }
            #endregion l_tn_tp_tag
            l_wenn_20 = 0;


            l_tn_tp_tag = null;
            l_uc_dgv = null;
            l_dictionary_col = null;
            l_tlp = null;


            #region ret
            return l_tabpage;
            #endregion ret
        }
        //      20


        //      BG_04_SELLER
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_04_SELLER(TreeNode l_treenode)
        {
            // Seller page. This wrapper only checks that the node is not null (stop code "1").
            // pr_f_tabpage_elemente_erstellen_company builds the page from the seller party
            // p_BG_00_INVOICE.BG_04_SELLER with the heading "Verkäufer".
            cls_startwerte.p_v_default();

            
            TabPage l_tabpage = null;
            // l_z is only the stop-code counter here; no table rows are placed in this method.
            int l_z = 0;

            l_tabpage = null;

            #region loops
            byte l_wenn_01 = 1;
            byte l_wenn_20 = 1;
            for (byte l_byte_01 = 1; l_byte_01 == l_wenn_01; l_byte_01++)
            {
                ++l_z; // 19_03_01
                if (l_treenode == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_z));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            l_wenn_20 = 0;
            // A stop after the node check skips the call to the helper, and the method returns
            // null.
            if (cls_statics.p_eigenschaften.p_stop) { l_wenn_01 = 0; }

            for (byte l_byte_20 = 1; l_byte_20 == l_wenn_01; l_byte_20++)
            {
                l_tabpage=null;
            
                l_tabpage=pr_f_tabpage_elemente_erstellen_company(l_treenode, p_BG_00_INVOICE.BG_04_SELLER, "Verkäufer");

                ++l_z;
                // A null page from the helper sets stop with code "2", and that null is returned
                // to the caller.
                if (l_tabpage == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_z));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            #endregion loops
            l_wenn_20 = 0;

            // Returns whatever page the helper built, unchanged.
            return l_tabpage;
        }
        //      BG_04_SELLER


        //      BG_06_SELLER_CONTACT
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_06_SELLER_CONTACT(TreeNode l_treenode)
        {
            // Seller contact page. It uses the same wrapper pattern as the seller page, but goes
            // through pr_f_tabpage_elemente_erstellen_contact with the heading "Verkäufer
            // Ansprechpartner".
            cls_startwerte.p_v_default();
        
            TabPage l_tabpage = null;
            int l_z = 0;

            l_tabpage = null;

            #region loops
            byte l_wenn_01 = 1;
            byte l_wenn_20 = 1;
            for (byte l_byte_01 = 1; l_byte_01 == l_wenn_01; l_byte_01++)
            {
                ++l_z; // 19_03_01
                if (l_treenode == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_z));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            l_wenn_20 = 0;
            if (cls_statics.p_eigenschaften.p_stop) { l_wenn_01 = 0; }

            for (byte l_byte_20 = 1; l_byte_20 == l_wenn_01; l_byte_20++)
            {
                l_tabpage = null;
            
                // The helper receives the seller party object BG_04_SELLER, not a separate contact
                // object, together with the node.
                l_tabpage=pr_f_tabpage_elemente_erstellen_contact(l_treenode, p_BG_00_INVOICE.BG_04_SELLER, "Verkäufer Ansprechpartner");

                ++l_z;
                // Stop code "2" marks a null result from the contact helper.
                if (l_tabpage == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_z));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            #endregion loops
            l_wenn_20 = 0;

            return l_tabpage;
        }
        //      BG_06_SELLER_CONTACT


        //      BG_07_BUYER
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_07_BUYER(TreeNode l_treenode)
        {
            // Buyer page. It uses the same wrapper pattern as the seller page, passing the buyer
            // party BG_07_BUYER and the heading "Käufer" to the company helper.
            cls_startwerte.p_v_default();

            
            TabPage l_tabpage = null;
            int l_z = 0;

            l_tabpage = null;

            #region loops
            byte l_wenn_01 = 1;
            byte l_wenn_20 = 1;
            for (byte l_byte_01 = 1; l_byte_01 == l_wenn_01; l_byte_01++)
            {
                ++l_z; // 19_03_01
                if (l_treenode == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_z));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            l_wenn_20 = 0;
            if (cls_statics.p_eigenschaften.p_stop) { l_wenn_01 = 0; }

            for (byte l_byte_20 = 1; l_byte_20 == l_wenn_01; l_byte_20++)
            {
                l_tabpage=null;
                
                l_tabpage=pr_f_tabpage_elemente_erstellen_company(l_treenode, p_BG_00_INVOICE.BG_07_BUYER, "Käufer");

                ++l_z;
                // A null page from the helper becomes stop code "2".
                if (l_tabpage == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_z));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            #endregion loops
            l_wenn_20 = 0;

            return l_tabpage;
        }
        //      BG_07_BUYER


        //      BG_09_BUYER_CONTACT
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_09_BUYER_CONTACT(TreeNode l_treenode)
        {
            // Buyer contact page. It uses the same wrapper pattern, through the contact helper
            // with the heading "Käufer Ansprechpartner".
            cls_startwerte.p_v_default();
        
            TabPage l_tabpage = null;
            int l_z = 0;

            l_tabpage = null;

            #region loops
            byte l_wenn_01 = 1;
            byte l_wenn_20 = 1;
            for (byte l_byte_01 = 1; l_byte_01 == l_wenn_01; l_byte_01++)
            {
                ++l_z; // 19_03_01
                if (l_treenode == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_z));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            l_wenn_20 = 0;
            if (cls_statics.p_eigenschaften.p_stop) { l_wenn_01 = 0; }

            for (byte l_byte_20 = 1; l_byte_20 == l_wenn_01; l_byte_20++)
            {
                l_tabpage = null;
                
                // As on the seller contact page, the party object BG_07_BUYER is passed, not a
                // contact object.
                l_tabpage=pr_f_tabpage_elemente_erstellen_contact(l_treenode, p_BG_00_INVOICE.BG_07_BUYER, "Käufer Ansprechpartner");

                ++l_z;
                // A null page from the contact helper becomes stop code "2".
                if (l_tabpage == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_z));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            #endregion loops
            l_wenn_20 = 0;

            return l_tabpage;
        }
        //      BG_09_BUYER_CONTACT






        //      BG_10_PAYEE
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_10_PAYEE(TreeNode l_treenode)
        {
            // Payee page. It makes the same three checks with stop codes "1" to "3" as the grid
            // pages. Its table, though, has an auto-size label column and a 100 percent editor
            // column, filled with label/text-box rows bound to p_BG_00_INVOICE.BG_10_PAYEE.
            cls_startwerte.p_v_default();


            cls_tn_tp_tag l_tn_tp_tag = null;
            TableLayoutPanel l_tlp = null;
            string l_tabpage_name_dgv = null;
            TabPage l_tabpage = null;
            int l_z_1 = 0;
            int l_z_1_max = 0;
            int l_z_zf = 0;

            l_tabpage = null;

            #region loops
            byte l_wenn_01 = 1;
            byte l_wenn_20 = 1;
            for (byte l_byte_01 = 1; l_byte_01 == l_wenn_01; l_byte_01++)
            {
                ++l_z_zf; // 19_03_01
                if (l_treenode == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_z_zf));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            l_wenn_20 = 0;
            if (cls_statics.p_eigenschaften.p_stop) { l_wenn_01 = 0; }

            for (byte l_byte_20 = 1; l_byte_20 == l_wenn_01; l_byte_20++)
            {
                l_tn_tp_tag = null;
                l_tabpage_name_dgv = string.Empty;
                // A tag of any type other than exactly cls_tn_tp_tag leaves the name empty, which
                // leads to stop code "3".
                if (l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    l_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    l_tabpage_name_dgv = l_tn_tp_tag.p_tabpage_name;
                }
                ++l_z_zf; // 19_06_01
                if (l_treenode.Tag == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_z_zf));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                ++l_z_zf; // 19_07_01
                if (string.IsNullOrEmpty(l_tabpage_name_dgv))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_z_zf));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }



                #region l_tabpage
                l_tabpage = null;
                l_tabpage = new TabPage();
                #endregion l_tabpage


                #region l_tlp
                l_tlp = null;
                l_tlp=pr_f_tlp_erstellen(l_tabpage_name_dgv, null);
                

                l_tabpage.Controls.Add(l_tlp);


                l_tabpage.Name = l_tabpage_name_dgv;


                l_tlp.ColumnCount = 2;
                l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0F));
                // RowCount 6 gives five auto-size rows from the loop plus the final 100 percent
                // row. Rows 0 to 4 hold the heading, Name, Kennung, Rechtl. Kennung and Weitere
                // Informationen. Row 5 stays empty and takes up the spare height, so the fields
                // sit at the top. Adding a field means raising RowCount by one.
                l_tlp.RowCount = 6;

                l_z_1_max = l_tlp.RowCount; for (l_z_1 = 1; l_z_1 < l_z_1_max; l_z_1++)
                {
                    l_tlp.RowStyles.Add(new RowStyle());
                }
                l_z_1 = 0;

                l_tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                #endregion l_tlp



                // 39_42_03
                l_z_zf = 0;
                pr_v_tabpage_ueberschrift(l_tlp, "Zahlungsempfänger", l_z_zf);
                ++l_z_zf;

                // Each field is named by a string, so a misspelt field name still compiles. The ++
                // after each call moves the next control to the next row.
                pr_v_lbl_tb_erstellen(l_tlp, p_BG_00_INVOICE.BG_10_PAYEE, "name", "Name", l_z_zf);
                ++l_z_zf;

                pr_v_lbl_tb_erstellen(l_tlp, p_BG_00_INVOICE.BG_10_PAYEE, "identifier", "Kennung", l_z_zf);
                ++l_z_zf;

                pr_v_lbl_tb_erstellen(l_tlp, p_BG_00_INVOICE.BG_10_PAYEE, "legal_registration_identifier", "Rechtl. Kennung", l_z_zf);
                ++l_z_zf;

                // The last field has no increment because no row follows it.
                pr_v_lbl_tb_erstellen(l_tlp, p_BG_00_INVOICE.BG_10_PAYEE, "zgf_description", "Weitere Informationen", l_z_zf);


                l_tlp.ResumeLayout(false);
                // Runs one layout pass now that all rows are filled; there is no grid here, so no
                // EndInit is needed.
                l_tlp.PerformLayout();

                l_tn_tp_tag.p_tabpage = l_tabpage;
                l_tn_tp_tag.p_tlp = l_tlp;
                // Stores the page and table in the node's tag, as on the other built pages.
                l_treenode.Tag = l_tn_tp_tag;
            }
            #endregion loops
            l_wenn_20 = 0;

            l_tn_tp_tag = null;
            l_tlp = null;


            #region ret
            // Returns null if a check stopped the build, otherwise the payee page.
            return l_tabpage;
            #endregion ret
        }
        //      BG_10_PAYEE


        //      BG_11_SELLER_TAX_REPRESENTATIVE_PARTY
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY(TreeNode l_treenode)
        {
            // Seller tax representative page. It is built exactly like the payee page, with more
            // rows: name, VAT identifier, the postal address, and a free-text field.
            cls_startwerte.p_v_default();


            cls_tn_tp_tag l_tn_tp_tag = null;
            TableLayoutPanel l_tlp = null;
            string l_tabpage_name_dgv = null;
            TabPage l_tabpage = null;
            int l_z_1 = 0;
            int l_z_1_max = 0;
            int l_z_zf = 0;

            l_tabpage = null;

            #region loops
            byte l_wenn_01 = 1;
            byte l_wenn_20 = 1;
            for (byte l_byte_01 = 1; l_byte_01 == l_wenn_01; l_byte_01++)
            {
                ++l_z_zf; // 19_03_01
                if (l_treenode == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_z_zf));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            l_wenn_20 = 0;
            if (cls_statics.p_eigenschaften.p_stop) { l_wenn_01 = 0; }

            for (byte l_byte_20 = 1; l_byte_20 == l_wenn_01; l_byte_20++)
            {
                l_tn_tp_tag = null;
                l_tabpage_name_dgv = string.Empty;
                if (l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    l_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    l_tabpage_name_dgv = l_tn_tp_tag.p_tabpage_name;
                }
                ++l_z_zf; // 19_06_01
                if (l_treenode.Tag == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_z_zf));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                ++l_z_zf; // 19_07_01
                if (string.IsNullOrEmpty(l_tabpage_name_dgv))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_z_zf));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }


                #region l_tabpage
                l_tabpage = null;
                l_tabpage = new TabPage();
                #endregion l_tabpage


                #region l_tlp
                l_tlp = null;
                l_tlp=pr_f_tlp_erstellen(l_tabpage_name_dgv, null);
                

                l_tabpage.Controls.Add(l_tlp);


                l_tabpage.Name = l_tabpage_name_dgv;


                l_tlp.ColumnCount = 2;
                l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0F));
                // RowCount 12 gives eleven auto-size rows plus the filling row. The rows in use
                // are 0 (heading), 1 (Name), 2 (Umsatzsteuer-ID), 3 to 9 (the three street lines,
                // PLZ, Ort, Bundesland, Land) and 10 (Weitere Informationen). Row 11 is the empty
                // filler.
                l_tlp.RowCount = 12;

                l_z_1_max = l_tlp.RowCount; for (l_z_1 = 1; l_z_1 < l_z_1_max; l_z_1++)
                {
                    l_tlp.RowStyles.Add(new RowStyle());
                }
                l_z_1 = 0;

                l_tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                #endregion l_tlp



                // 39_42_04
                l_z_zf = 0;
                pr_v_tabpage_ueberschrift(l_tlp, "Steuervertreter des Verkäufers", l_z_zf);
                ++l_z_zf;

                pr_v_lbl_tb_erstellen(l_tlp, p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY, "tax_representative_name", "Name", l_z_zf);
                ++l_z_zf;

                pr_v_lbl_tb_erstellen(l_tlp, p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY, "tax_representative_vat_identifier", "Umsatzsteuer-ID", l_z_zf);
                ++l_z_zf;

                // The address rows bind to the nested SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS
                // object, not to the party. Evaluating the argument dereferences
                // BG_11_SELLER_TAX_REPRESENTATIVE_PARTY first.
                pr_v_lbl_tb_erstellen(l_tlp, p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS, "address_line_1", "Strasse", l_z_zf);
                ++l_z_zf;

                pr_v_lbl_tb_erstellen(l_tlp, p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS, "address_line_2", "Strasse 2", l_z_zf);
                ++l_z_zf;

                pr_v_lbl_tb_erstellen(l_tlp, p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS, "address_line_3", "Strasse 3", l_z_zf);
                ++l_z_zf;

                pr_v_lbl_tb_erstellen(l_tlp, p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS, "post_code", "PLZ", l_z_zf);
                ++l_z_zf;

                pr_v_lbl_tb_erstellen(l_tlp, p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS, "city", "Ort", l_z_zf);
                ++l_z_zf;

                pr_v_lbl_tb_erstellen(l_tlp, p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS, "country_subdivision", "Bundesland", l_z_zf);
                ++l_z_zf;

                // The country is built by a different helper, pr_v_lbl_uc_cob_erstellen, which
                // also receives the enum type pc_enum.country_code instead of using a plain text
                // box.
                pr_v_lbl_uc_cob_erstellen(l_tlp, p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS, typeof(pc_enum.country_code), "country_code", "Land", l_z_zf);
                ++l_z_zf;

                // Weitere Informationen binds back to the party object itself, not to the address.
                // Being the last row, it has no increment.
                pr_v_lbl_tb_erstellen(l_tlp, p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY, "zgf_description", "Weitere Informationen", l_z_zf);


                l_tlp.ResumeLayout(false);
                // Lays out the filled table once after layout is resumed.
                l_tlp.PerformLayout();

                l_tn_tp_tag.p_tabpage = l_tabpage;
                l_tn_tp_tag.p_tlp = l_tlp;
                // Stores the page and table in the node's tag.
                l_treenode.Tag = l_tn_tp_tag;
            }
            #endregion loops
            l_wenn_20 = 0;

            l_tn_tp_tag = null;
            l_tlp = null;


            #region ret
            return l_tabpage;
            #endregion ret
        }
        //      BG_11_SELLER_TAX_REPRESENTATIVE_PARTY


        //      BG_13_DELIVERY_INFORMATION
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_13_DELIVERY_INFORMATION(TreeNode l_treenode)
        {
            // Delivery information page. It has the same checks and two-column layout as the payee
            // page, with the recipient, the delivery address, a date range and a free-text field.
            cls_startwerte.p_v_default();


            cls_tn_tp_tag l_tn_tp_tag = null;
            TableLayoutPanel l_tlp = null;
            string l_tabpage_name_dgv = null;
            TabPage l_tabpage = null;
            int l_z_1 = 0;
            int l_z_1_max = 0;
            int l_z_zf = 0;

            l_tabpage = null;

            #region loops
            byte l_wenn_01 = 1;
            byte l_wenn_20 = 1;
            for (byte l_byte_01 = 1; l_byte_01 == l_wenn_01; l_byte_01++)
            {
                ++l_z_zf; // 19_03_01
                if (l_treenode == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_z_zf));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            l_wenn_20 = 0;
            if (cls_statics.p_eigenschaften.p_stop) { l_wenn_01 = 0; }

            for (byte l_byte_20 = 1; l_byte_20 == l_wenn_01; l_byte_20++)
            {
                l_tn_tp_tag = null;
                l_tabpage_name_dgv = string.Empty;
                if (l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    l_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    l_tabpage_name_dgv = l_tn_tp_tag.p_tabpage_name;
                }
                ++l_z_zf; // 19_06_01
                if (l_treenode.Tag == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_z_zf));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                ++l_z_zf; // 19_07_01
                if (string.IsNullOrEmpty(l_tabpage_name_dgv))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_z_zf));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }


                #region l_tabpage
                l_tabpage = null;
                l_tabpage = new TabPage();
                #endregion l_tabpage


                #region l_tlp
                l_tlp = null;
                l_tlp=pr_f_tlp_erstellen(l_tabpage_name_dgv, null);
                

                l_tabpage.Controls.Add(l_tlp);


                l_tabpage.Name = l_tabpage_name_dgv;


                l_tlp.ColumnCount = 2;
                l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
                l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100.0F));
                // RowCount 13 gives twelve auto-size rows plus the filling row. Rows 0 to 11 hold
                // the heading, Empfänger, the three street lines, PLZ, Ort, Bundesland, Land, the
                // two dates and Weitere Informationen. Row 12 is the empty filler.
                l_tlp.RowCount = 13;

                l_z_1_max = l_tlp.RowCount; for (l_z_1 = 1; l_z_1 < l_z_1_max; l_z_1++)
                {
                    l_tlp.RowStyles.Add(new RowStyle());
                }
                l_z_1 = 0;

                l_tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                #endregion l_tlp



                // 39_42_05
                l_z_zf = 0;
                pr_v_tabpage_ueberschrift(l_tlp, "Lieferinformationen", l_z_zf);
                ++l_z_zf;

                pr_v_lbl_tb_erstellen(l_tlp, p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION, "party_name", "Empfänger", l_z_zf);
                ++l_z_zf;

                // The address rows bind to BG_15_DELIVER_TO_ADDRESS, nested inside the delivery
                // information.
                pr_v_lbl_tb_erstellen(l_tlp, p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS, "address_line_1", "Strasse", l_z_zf);
                ++l_z_zf;

                pr_v_lbl_tb_erstellen(l_tlp, p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS, "address_line_2", "Strasse 2", l_z_zf);
                ++l_z_zf;

                pr_v_lbl_tb_erstellen(l_tlp, p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS, "address_line_3", "Strasse 3", l_z_zf);
                ++l_z_zf;

                pr_v_lbl_tb_erstellen(l_tlp, p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS, "post_code", "PLZ", l_z_zf);
                ++l_z_zf;

                pr_v_lbl_tb_erstellen(l_tlp, p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS, "city", "Ort", l_z_zf);
                ++l_z_zf;

                pr_v_lbl_tb_erstellen(l_tlp, p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS, "country_subdivision", "Bundesland", l_z_zf);
                ++l_z_zf;

                // The country row again uses the helper that takes the pc_enum.country_code type.
                pr_v_lbl_uc_cob_erstellen(l_tlp, p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS, typeof(pc_enum.country_code), "country_code", "Land", l_z_zf);
                ++l_z_zf;

                // The two date rows use pr_v_lbl_dtp_erstellen and bind start_date and end_date of
                // BG_14_INVOICING_PERIOD, reached through the delivery information. They are
                // labelled as delivery from and delivery to.
                pr_v_lbl_dtp_erstellen(l_tlp, p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD, "start_date", "Lieferdatum von", l_z_zf);
                ++l_z_zf;

                pr_v_lbl_dtp_erstellen(l_tlp, p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD, "end_date", "Lieferdatum bis", l_z_zf);
                ++l_z_zf;

                // The free-text row binds to the delivery information object itself. Being the
                // last row, it has no increment.
                pr_v_lbl_tb_erstellen(l_tlp, p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION, "zgf_description", "Weitere Informationen", l_z_zf);




                l_tlp.ResumeLayout(false);
                l_tlp.PerformLayout();

                l_tn_tp_tag.p_tabpage = l_tabpage;
                l_tn_tp_tag.p_tlp = l_tlp;
                // Stores the page and table in the node's tag.
                l_treenode.Tag = l_tn_tp_tag;
            }
            #endregion loops
            l_wenn_20 = 0;

            l_tn_tp_tag = null;
            l_tlp = null;


            #region ret
            // Returns the delivery page, or null when a check stopped the build.
            return l_tabpage;
            #endregion ret
        }
        //      BG_13_DELIVERY_INFORMATION
    }
}
