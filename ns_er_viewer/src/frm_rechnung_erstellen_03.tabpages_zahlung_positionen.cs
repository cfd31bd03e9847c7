/*
 * Builds the tab pages for seven invoice sections of frm_rechnung_erstellen_03, one method per
 * section, each taking a tree node and returning a TabPage with a heading above a grid. Each
 * method first checks that the node exists, that its Tag is exactly a cls_tn_tp_tag and that this
 * tag names a tab page. A failed check goes through cls_stop.p_f_err into the shared flag
 * cls_statics.p_eigenschaften.p_stop, and the method then returns null. On success it builds a
 * one-column TableLayoutPanel through pr_f_tlp_erstellen, places the heading from
 * pr_v_tabpage_ueberschrift in row 0 and a uc_dgv from pr_f_uc_dgv_erstellen in row 1, then writes
 * the new page and panel back into the node's tag. Grids get their columns either from a local
 * dictionary of column names and headers or from a pc_enum.tabellen_typ value.
 */
using ns_bits_controls;
using ns_er_viewer;
using PdfSharp.Drawing;
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ns_er_viewer
{
    public partial class frm_rechnung_erstellen_03 : Form
    {
        /// <summary>
        /// Builds the payment instructions page with the heading "Kontodaten" and a twelve-column
        /// grid for payment type, account, card, direct debit and payee data. It returns null when
        /// the node, its tag or the tab page name is missing. Otherwise the returned page is also
        /// stored in the node's tag together with its layout panel.
        /// </summary>
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_16_PAYMENT_INSTRUCTION(TreeNode l_treenode)
        {
            // Called before any check, so whatever cls_startwerte.p_v_default sets up is in place
            // even on the paths that return null.
            cls_startwerte.p_v_default();
            cls_tn_tp_tag l_tn_tp_tag = null; string l_tabpage_name = null;
            TabPage l_tabpage = null; TableLayoutPanel l_tlp = null;
            Dictionary<string, string> l_dgv_spalten = null;
            // l_stop_indf is raised before each check and passed as text to p_f_err, so the error
            // tells which check failed: "1" for a null node, "2" for a null tag, "3" for an empty
            // tab page name.
            ns_bits_controls.uc_dgv l_uc_dgv = null; int l_row_index = 0,
                l_stop_indf = 0; byte l_case = 0; byte l_while = 0; byte l_fkt_ret = 0;
            l_tabpage = null;
            // l_while and l_fkt_ret both start at 1, so the guard loop body runs exactly once; its
            // breaks serve as early exits, not as repetition.
            l_while = 1; l_fkt_ret = 1;
            while (l_fkt_ret == l_while)
            {
                l_stop_indf++;
                // A null node stores p_f_err's result in the stop flag with marker "1". The loop
                // ends either way at the unconditional break below.
                if (l_treenode == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop_indf)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                break;
            }
            l_fkt_ret = 0;
            // p_stop is shared state read after the guard. Whenever it is true, whether set here
            // or still set before this call, l_while drops to 0. The building loop then never runs
            // and l_tabpage stays null.
            if (cls_statics.p_eigenschaften.p_stop) { l_while = 0; }
            l_case = 1;
            // Runs at most once. Every stopping check breaks out with l_tabpage still null, and
            // the final break ends the pass after a successful build.
            while (l_case == l_while)
            {
                l_tn_tp_tag = null; l_tabpage_name = string.Empty;
                // GetType() is compared for the exact type. A Tag of a derived type or of any
                // other type leaves l_tn_tp_tag null and the name empty, and the empty-name check
                // below then reports marker "3".
                if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    l_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    l_tabpage_name = l_tn_tp_tag.p_tabpage_name;
                }
                l_stop_indf++;
                // Marker "2": the node carries no Tag at all.
                if (l_treenode.Tag == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop_indf)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                l_stop_indf++;
                // Marker "3": p_tabpage_name is null or empty, or the Tag was of another type. The
                // name is needed because it becomes the page Name and is handed to the grid
                // factory.
                if (string.IsNullOrEmpty(l_tabpage_name)) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop_indf)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                l_tabpage = null;
                l_tabpage = new TabPage();
                l_tlp = null;
                // pr_f_tlp_erstellen gets the page name and null. The panel is added to the page
                // before the page receives its Name.
                l_tlp = pr_f_tlp_erstellen(l_tabpage_name, null);
                l_tabpage.Controls.Add(l_tlp);
                l_tabpage.Name = l_tabpage_name;
                // A single column at 100 percent lets the heading and the grid span the full page
                // width.
                l_tlp.ColumnCount = 1;
                l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                l_tlp.RowCount = 2;
                l_row_index = 1;
                // Starting at 1 adds RowCount - 1 default RowStyles, and a default RowStyle sizes
                // to its content. With RowCount 2 that is exactly one style, for the heading row.
                // The 100 percent style added next belongs to the last row, so the grid fills the
                // remaining height.
                while (l_row_index < l_tlp.RowCount) { l_tlp.RowStyles.Add(new RowStyle()); l_row_index++; }
                l_row_index = 0; l_tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                l_row_index = 0;
                // The heading goes in row 0, and l_row_index moves to 1, the row where the grid is
                // placed.
                pr_v_tabpage_ueberschrift(l_tlp, "Kontodaten", l_row_index); l_row_index++;
                l_dgv_spalten = null;
                l_dgv_spalten = new Dictionary<string, string>();
                // Keys are grid column names built as "col_" plus a suffix, and values are the
                // visible headers. Dictionary.Add throws on a repeated key, so keys must differ
                // even when headers repeat: iban1 and iban2 both display "IBAN".
                l_dgv_spalten.Add(string.Concat("col_", "zahlungsart"), "Zahlungsart");
                l_dgv_spalten.Add(string.Concat("col_", "bezeichnung"), "Bezeichnung");
                l_dgv_spalten.Add(string.Concat("col_", "zahlungsmittel"), "Zahlungsmittel");
                l_dgv_spalten.Add(string.Concat("col_", "verwendungszweck"), "Verwendungszweck");
                l_dgv_spalten.Add(string.Concat("col_", "kontoinhaber"), "Kontoinhaber");
                l_dgv_spalten.Add(string.Concat("col_", "iban1"), "IBAN");
                l_dgv_spalten.Add(string.Concat("col_", "bic"), "BIC");
                l_dgv_spalten.Add(string.Concat("col_", "kreditkartennummer"), "Kreditkartennummer");
                l_dgv_spalten.Add(string.Concat("col_", "karteninhaber"), "Karteninhaber");
                l_dgv_spalten.Add(string.Concat("col_", "einzugsermaechtigung"), "Einzugsermächtigung");
                l_dgv_spalten.Add(string.Concat("col_", "zahlungsempfaenger"), "Zahlungsempfänger");
                l_dgv_spalten.Add(string.Concat("col_", "iban2"), "IBAN");
                l_uc_dgv = null;
                // The grid is built from the page name and this column dictionary rather than from
                // a table type.
                l_uc_dgv = pr_f_uc_dgv_erstellen(l_tabpage.Name, l_dgv_spalten);
                l_tlp.Controls.Add(l_uc_dgv, 0, l_row_index);
                // ResumeLayout(false) turns layout logic back on without laying out at once.
                // EndInit then closes the grid's initialization, and PerformLayout runs one layout
                // pass with the grid already in its cell.
                l_tlp.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(l_uc_dgv)).EndInit();
                l_tlp.PerformLayout();
                // The tag receives the built page and panel so code that reaches the tree node can
                // find them. Assigning the same tag object back to Tag keeps the node pointing at
                // it.
                l_tn_tp_tag.p_tabpage = l_tabpage;
                l_tn_tp_tag.p_tlp = l_tlp;
                l_treenode.Tag = l_tn_tp_tag;
                break;
            }
            l_case = 0;
            // Clearing these locals does not affect the returned page; page and panel stay
            // reachable through the node's tag.
            l_tn_tp_tag = null; l_uc_dgv = null; l_dgv_spalten = null; l_tlp = null;
            return l_tabpage;
        }
        /// <summary>
        /// Builds the document-level allowances and charges page, headed "Zu- und Abschläge", with
        /// a grid whose columns come from pc_enum.tabellen_typ.zu_und_abschlaege. The checks, the
        /// null result and the tag update work as in the payment page method.
        /// </summary>
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_20_DOCUMENT_LEVEL_ALLOWANCE(TreeNode l_treenode)
        {
            cls_startwerte.p_v_default();
            cls_tn_tp_tag l_tn_tp_tag = null; string l_tabpage_name = null;
            TabPage l_tabpage = null; TableLayoutPanel l_tlp = null;
            ns_bits_controls.uc_dgv l_uc_dgv = null; int l_table_row_index = 0,
                l_row_index = 0, l_stop_indf = 0; byte l_case = 0; byte l_while = 0; byte l_fkt_ret = 0;
            l_tabpage = null;
            l_while = 1; l_fkt_ret = 1;
            while (l_fkt_ret == l_while)
            {
                l_stop_indf++;
                // Same guard as in every method here: a null node yields marker "1" and, once the
                // stop flag is set, skips the whole build.
                if (l_treenode == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop_indf)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                break;
            }
            l_fkt_ret = 0;
            if (cls_statics.p_eigenschaften.p_stop) { l_while = 0; }
            l_case = 1;
            while (l_case == l_while)
            {
                l_tn_tp_tag = null; l_tabpage_name = string.Empty;
                if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    l_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    l_tabpage_name = l_tn_tp_tag.p_tabpage_name;
                }
                l_stop_indf++;
                if (l_treenode.Tag == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop_indf)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                l_stop_indf++;
                if (string.IsNullOrEmpty(l_tabpage_name)) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop_indf)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                l_tabpage = null;
                l_tabpage = new TabPage();
                l_tlp = null;
                l_tlp = pr_f_tlp_erstellen(l_tabpage_name, null);
                l_tabpage.Controls.Add(l_tlp);
                l_tabpage.Name = l_tabpage_name;
                l_tlp.ColumnCount = 1;
                l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                l_tlp.RowCount = 2;
                l_row_index = 1;
                while (l_row_index < l_tlp.RowCount) { l_tlp.RowStyles.Add(new RowStyle()); l_row_index++; }
                l_row_index = 0; l_tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                // Here l_table_row_index places the heading and the grid; l_row_index only counts
                // through the row style loop.
                l_table_row_index = 0;
                pr_v_tabpage_ueberschrift(l_tlp, "Zu- und Abschläge", l_table_row_index); l_table_row_index++;
                l_uc_dgv = null;
                // The enum overload of pr_f_uc_dgv_erstellen defines the columns, so the column
                // indexes used below depend on that layout.
                l_uc_dgv = pr_f_uc_dgv_erstellen(l_tabpage.Name, pc_enum.tabellen_typ.zu_und_abschlaege);
                l_tlp.Controls.Add(l_uc_dgv, 0, l_table_row_index);
                // Columns at indexes 1, 2, 4 and 5 get decimal as their value type, so the grid
                // holds entries there as numbers. The grid for this table type must have at least
                // six columns, or the indexer throws ArgumentOutOfRangeException.
                l_uc_dgv.Columns[1].ValueType = typeof(decimal);
                l_uc_dgv.Columns[2].ValueType = typeof(decimal);
                l_uc_dgv.Columns[4].ValueType = typeof(decimal);
                l_uc_dgv.Columns[5].ValueType = typeof(decimal);
                // The same four columns are right aligned so that the amounts line up by their
                // digits.
                l_uc_dgv.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                l_uc_dgv.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                l_uc_dgv.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                l_uc_dgv.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                l_tlp.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(l_uc_dgv)).EndInit();
                l_tlp.PerformLayout();
                // Reached only when no check stopped the method; the page and panel are now linked
                // to the node's tag for later use.
                l_tn_tp_tag.p_tabpage = l_tabpage;
                l_tn_tp_tag.p_tlp = l_tlp;
                l_treenode.Tag = l_tn_tp_tag;
                break;
            }
            l_case = 0;
            l_tn_tp_tag = null; l_uc_dgv = null; l_tlp = null;
            return l_tabpage;
        }
        /// <summary>
        /// Builds the totals page, headed "Gesamtbeträge", with the grid defined by
        /// pc_enum.tabellen_typ.gesamt_betraege. No column is retyped or realigned here, so value
        /// types and alignment are whatever the grid factory sets.
        /// </summary>
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_22_DOCUMENT_TOTALS(TreeNode l_treenode)
        {
            cls_startwerte.p_v_default();
            cls_tn_tp_tag l_tn_tp_tag = null; string l_tabpage_name = null;
            TabPage l_tabpage = null; TableLayoutPanel l_tlp = null;
            int l_table_row_index = 0, l_row_index = 0, l_stop_indf = 0;
            ns_bits_controls.uc_dgv l_uc_dgv = null; byte l_case = 0;
            byte l_while = 0; byte l_fkt_ret = 0;
            l_tabpage = null;
            l_while = 1; l_fkt_ret = 1;
            while (l_fkt_ret == l_while)
            {
                l_stop_indf++;
                if (l_treenode == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop_indf)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                break;
            }
            l_fkt_ret = 0;
            if (cls_statics.p_eigenschaften.p_stop) { l_while = 0; }
            l_case = 1;
            while (l_case == l_while)
            {
                l_tn_tp_tag = null; l_tabpage_name = string.Empty;
                if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    l_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    l_tabpage_name = l_tn_tp_tag.p_tabpage_name;
                }
                l_stop_indf++;
                // A Tag that exists but names no page passes this check and is caught by the name
                // check that follows.
                if (l_treenode.Tag == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop_indf)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                l_stop_indf++;
                if (string.IsNullOrEmpty(l_tabpage_name)) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop_indf)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                l_tabpage = null;
                l_tabpage = new TabPage();
                l_tlp = null;
                l_tlp = pr_f_tlp_erstellen(l_tabpage_name, null);
                l_tabpage.Controls.Add(l_tlp);
                l_tabpage.Name = l_tabpage_name;
                l_tlp.ColumnCount = 1;
                l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                l_tlp.RowCount = 2;
                l_row_index = 1;
                while (l_row_index < l_tlp.RowCount) { l_tlp.RowStyles.Add(new RowStyle()); l_row_index++; }
                // The percent style is added last, so it applies to row 1, where the grid goes;
                // the heading row keeps its content-sized style.
                l_row_index = 0; l_tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                l_table_row_index = 0;
                pr_v_tabpage_ueberschrift(l_tlp, "Gesamtbeträge", l_table_row_index); l_table_row_index++;
                l_uc_dgv = null;
                // The grid's Name-related input is the page name assigned two steps earlier, so
                // the Name must be set before this call.
                l_uc_dgv = pr_f_uc_dgv_erstellen(l_tabpage.Name, pc_enum.tabellen_typ.gesamt_betraege);
                l_tlp.Controls.Add(l_uc_dgv, 0, l_table_row_index);
                l_tlp.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(l_uc_dgv)).EndInit();
                l_tlp.PerformLayout();
                l_tn_tp_tag.p_tabpage = l_tabpage;
                l_tn_tp_tag.p_tlp = l_tlp;
                l_treenode.Tag = l_tn_tp_tag;
                break;
            }
            l_case = 0;
            l_tn_tp_tag = null; l_uc_dgv = null; l_tlp = null;
            return l_tabpage;
        }
        /// <summary>
        /// Builds the VAT breakdown page, headed "Umsatzsteueraufschlüsselung", using the
        /// steuerdetails table type. Apart from the heading and the table type, it matches the
        /// totals method step for step.
        /// </summary>
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_23_VAT_BREAKDOWN(TreeNode l_treenode)
        {
            cls_startwerte.p_v_default();
            cls_tn_tp_tag l_tn_tp_tag = null; string l_tabpage_name = null;
            TabPage l_tabpage = null; TableLayoutPanel l_tlp = null;
            ns_bits_controls.uc_dgv l_uc_dgv = null; int l_table_row_index = 0,
                l_row_index = 0, l_stop_indf = 0; byte l_case = 0; byte l_while = 0; byte l_fkt_ret = 0;
            l_tabpage = null;
            l_while = 1; l_fkt_ret = 1;
            while (l_fkt_ret == l_while)
            {
                l_stop_indf++;
                if (l_treenode == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop_indf)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                break;
            }
            l_fkt_ret = 0;
            if (cls_statics.p_eigenschaften.p_stop) { l_while = 0; }
            l_case = 1;
            while (l_case == l_while)
            {
                l_tn_tp_tag = null; l_tabpage_name = string.Empty;
                if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    l_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    l_tabpage_name = l_tn_tp_tag.p_tabpage_name;
                }
                l_stop_indf++;
                if (l_treenode.Tag == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop_indf)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                l_stop_indf++;
                // An empty name stops the build before any control is created, so no half-built
                // page is left in the tag.
                if (string.IsNullOrEmpty(l_tabpage_name)) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop_indf)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                l_tabpage = null;
                l_tabpage = new TabPage();
                l_tlp = null;
                l_tlp = pr_f_tlp_erstellen(l_tabpage_name, null);
                l_tabpage.Controls.Add(l_tlp);
                l_tabpage.Name = l_tabpage_name;
                l_tlp.ColumnCount = 1;
                l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                l_tlp.RowCount = 2;
                l_row_index = 1;
                while (l_row_index < l_tlp.RowCount) { l_tlp.RowStyles.Add(new RowStyle()); l_row_index++; }
                l_row_index = 0; l_tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                l_table_row_index = 0;
                pr_v_tabpage_ueberschrift(l_tlp, "Umsatzsteueraufschlüsselung", l_table_row_index); l_table_row_index++;
                l_uc_dgv = null;
                // Column definitions for the tax detail grid come entirely from the enum-based
                // factory; this method adds no column settings.
                l_uc_dgv = pr_f_uc_dgv_erstellen(l_tabpage.Name, pc_enum.tabellen_typ.steuerdetails);
                l_tlp.Controls.Add(l_uc_dgv, 0, l_table_row_index);
                l_tlp.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(l_uc_dgv)).EndInit();
                l_tlp.PerformLayout();
                l_tn_tp_tag.p_tabpage = l_tabpage;
                l_tn_tp_tag.p_tlp = l_tlp;
                l_treenode.Tag = l_tn_tp_tag;
                break;
            }
            // Returns null when a check failed; otherwise it returns the page already stored in
            // the node's tag.
            l_case = 0;
            l_tn_tp_tag = null; l_uc_dgv = null; l_tlp = null;
            return l_tabpage;
        }
        /// <summary>
        /// Builds the supporting documents page, headed "Anlage Dateien", with a five-column grid
        /// defined locally for identifier, description, reference, MIME code and file name.
        /// </summary>
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT(TreeNode l_treenode)
        {
            cls_startwerte.p_v_default();
            cls_tn_tp_tag l_tn_tp_tag = null; string l_tabpage_name = null;
            TabPage l_tabpage = null; TableLayoutPanel l_tlp = null;
            Dictionary<string, string> l_dgv_spalten = null;
            ns_bits_controls.uc_dgv l_uc_dgv = null; int l_row_index = 0,
                l_stop_indf = 0; byte l_case = 0; byte l_while = 0; byte l_fkt_ret = 0;
            l_tabpage = null;
            l_while = 1; l_fkt_ret = 1;
            while (l_fkt_ret == l_while)
            {
                l_stop_indf++;
                if (l_treenode == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop_indf)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                break;
            }
            l_fkt_ret = 0;
            if (cls_statics.p_eigenschaften.p_stop) { l_while = 0; }
            l_case = 1;
            while (l_case == l_while)
            {
                l_tn_tp_tag = null; l_tabpage_name = string.Empty;
                if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    l_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    l_tabpage_name = l_tn_tp_tag.p_tabpage_name;
                }
                l_stop_indf++;
                if (l_treenode.Tag == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop_indf)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                l_stop_indf++;
                if (string.IsNullOrEmpty(l_tabpage_name)) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop_indf)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                l_tabpage = null;
                l_tabpage = new TabPage();
                l_tlp = null;
                l_tlp = pr_f_tlp_erstellen(l_tabpage_name, null);
                l_tabpage.Controls.Add(l_tlp);
                l_tabpage.Name = l_tabpage_name;
                l_tlp.ColumnCount = 1;
                l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                l_tlp.RowCount = 2;
                l_row_index = 1;
                while (l_row_index < l_tlp.RowCount) { l_tlp.RowStyles.Add(new RowStyle()); l_row_index++; }
                l_row_index = 0; l_tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                l_row_index = 0;
                pr_v_tabpage_ueberschrift(l_tlp, "Anlage Dateien", l_row_index); l_row_index++;
                l_dgv_spalten = null;
                l_dgv_spalten = new Dictionary<string, string>();
                // All five keys are distinct, so Add cannot throw here, and each header appears
                // once.
                l_dgv_spalten.Add(string.Concat("col_", "kennung"), "Kennung");
                l_dgv_spalten.Add(string.Concat("col_", "beschreibung"), "Beschreibung");
                l_dgv_spalten.Add(string.Concat("col_", "verweis"), "Verweis");
                l_dgv_spalten.Add(string.Concat("col_", "mime"), "MIME Code");
                l_dgv_spalten.Add(string.Concat("col_", "dateiname"), "Dateiname");
                l_uc_dgv = null;
                // Uses the dictionary overload, as the payment page does, instead of a table type.
                l_uc_dgv = pr_f_uc_dgv_erstellen(l_tabpage.Name, l_dgv_spalten);
                l_tlp.Controls.Add(l_uc_dgv, 0, l_row_index);
                l_tlp.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(l_uc_dgv)).EndInit();
                l_tlp.PerformLayout();
                // The node's tag now holds the attachments page and its panel, just as for the
                // other sections.
                l_tn_tp_tag.p_tabpage = l_tabpage;
                l_tn_tp_tag.p_tlp = l_tlp;
                l_treenode.Tag = l_tn_tp_tag;
                break;
            }
            l_case = 0;
            l_tn_tp_tag = null; l_uc_dgv = null; l_dgv_spalten = null; l_tlp = null;
            return l_tabpage;
        }
        /// <summary>
        /// Builds the invoice line page, headed "Positionen", with the grid layout of
        /// pc_enum.tabellen_typ.positionen. Failure and success paths match the other section
        /// methods.
        /// </summary>
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_25_INVOICE_LINE(TreeNode l_treenode)
        {
            cls_startwerte.p_v_default();
            ns_bits_controls.uc_dgv l_uc_dgv = null;
            cls_tn_tp_tag l_tn_tp_tag = null; string l_tabpage_name = null;
            TabPage l_tabpage = null; TableLayoutPanel l_tlp = null;
            int l_table_row_index = 0, l_row_index = 0, l_stop_indf = 0;
            byte l_case = 0; byte l_while = 0; byte l_fkt_ret = 0;
            l_tabpage = null;
            l_while = 1; l_fkt_ret = 1;
            while (l_fkt_ret == l_while)
            {
                l_stop_indf++;
                if (l_treenode == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop_indf)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                break;
            }
            l_fkt_ret = 0;
            if (cls_statics.p_eigenschaften.p_stop) { l_while = 0; }
            l_case = 1;
            while (l_case == l_while)
            {
                l_tn_tp_tag = null; l_tabpage_name = string.Empty;
                if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    l_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    l_tabpage_name = l_tn_tp_tag.p_tabpage_name;
                }
                l_stop_indf++;
                if (l_treenode.Tag == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop_indf)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                l_stop_indf++;
                if (string.IsNullOrEmpty(l_tabpage_name)) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop_indf)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                l_tabpage = null;
                l_tabpage = new TabPage();
                l_tlp = null;
                l_tlp = pr_f_tlp_erstellen(l_tabpage_name, null);
                l_tabpage.Controls.Add(l_tlp);
                l_tabpage.Name = l_tabpage_name;
                l_tlp.ColumnCount = 1;
                l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                l_tlp.RowCount = 2;
                l_row_index = 1;
                while (l_row_index < l_tlp.RowCount) { l_tlp.RowStyles.Add(new RowStyle()); l_row_index++; }
                l_row_index = 0; l_tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                l_table_row_index = 0;
                // The heading takes row 0, and l_table_row_index becomes 1 for the grid below it.
                pr_v_tabpage_ueberschrift(l_tlp, "Positionen", l_table_row_index); l_table_row_index++;
                l_uc_dgv = null;
                // The columns of the line grid come from the positionen table type, and no column
                // is adjusted afterwards in this method.
                l_uc_dgv = pr_f_uc_dgv_erstellen(l_tabpage.Name, pc_enum.tabellen_typ.positionen);
                l_tlp.Controls.Add(l_uc_dgv, 0, l_table_row_index);
                l_tlp.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(l_uc_dgv)).EndInit();
                l_tlp.PerformLayout();
                l_tn_tp_tag.p_tabpage = l_tabpage;
                l_tn_tp_tag.p_tlp = l_tlp;
                l_treenode.Tag = l_tn_tp_tag;
                break;
            }
            l_case = 0;
            l_tn_tp_tag = null; l_uc_dgv = null; l_tlp = null;
            return l_tabpage;
        }
        /// <summary>
        /// Builds the payment terms page, headed "Zahlungsbedingungen", with a two-column grid for
        /// the due date and the payment term text.
        /// </summary>
        private TabPage pr_f_tabpage_und_elemente_erstellen_BG_ZAHLUNGSBEDINGUNG(TreeNode l_treenode)
        {
            cls_startwerte.p_v_default();
            cls_tn_tp_tag l_tn_tp_tag = null; string l_tabpage_name = null;
            TabPage l_tabpage = null; TableLayoutPanel l_tlp = null;
            Dictionary<string, string> l_dgv_spalten = null;
            ns_bits_controls.uc_dgv l_uc_dgv = null; int l_table_row_index = 0,
                l_row_index = 0, l_stop_indf = 0; byte l_case = 0; byte l_while = 0; byte l_fkt_ret = 0;
            l_tabpage = null;
            l_while = 1; l_fkt_ret = 1;
            while (l_fkt_ret == l_while)
            {
                l_stop_indf++;
                if (l_treenode == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop_indf)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                break;
            }
            l_fkt_ret = 0;
            if (cls_statics.p_eigenschaften.p_stop) { l_while = 0; }
            l_case = 1;
            while (l_case == l_while)
            {
                l_tn_tp_tag = null; l_tabpage_name = string.Empty;
                if (l_treenode.Tag != null && l_treenode.Tag.GetType() == typeof(cls_tn_tp_tag))
                {
                    l_tn_tp_tag = l_treenode.Tag as cls_tn_tp_tag;
                    l_tabpage_name = l_tn_tp_tag.p_tabpage_name;
                }
                l_stop_indf++;
                if (l_treenode.Tag == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop_indf)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                l_stop_indf++;
                if (string.IsNullOrEmpty(l_tabpage_name)) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_stop_indf)); }
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                l_tabpage = null;
                l_tabpage = new TabPage();
                l_tlp = null;
                l_tlp = pr_f_tlp_erstellen(l_tabpage_name, null);
                l_tabpage.Controls.Add(l_tlp);
                l_tabpage.Name = l_tabpage_name;
                l_tlp.ColumnCount = 1;
                l_tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                l_tlp.RowCount = 2;
                l_row_index = 1;
                while (l_row_index < l_tlp.RowCount) { l_tlp.RowStyles.Add(new RowStyle()); l_row_index++; }
                l_row_index = 0; l_tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
                l_dgv_spalten = null;
                l_dgv_spalten = new Dictionary<string, string>();
                // Two distinct keys: "col_faelligkeitsdatum" for the due date and
                // "col_zahlungsbedingung" for the term text.
                l_dgv_spalten.Add(string.Concat("col_", "faelligkeitsdatum"), "Fälligkeitsdatum");
                l_dgv_spalten.Add(string.Concat("col_", "zahlungsbedingung"), "Zahlungsbedingung");
                l_uc_dgv = null;
                // Here the grid is created before the heading is placed. The order does not affect
                // the layout, because the grid is only added to the panel after the heading, into
                // row 1.
                l_uc_dgv = pr_f_uc_dgv_erstellen(l_tabpage.Name, l_dgv_spalten);
                l_table_row_index = 0;
                pr_v_tabpage_ueberschrift(l_tlp, "Zahlungsbedingungen", l_table_row_index); l_table_row_index++;
                // Column 0, the due date, is aligned top left, so its value stays at the top when
                // a row grows taller than one line.
                l_uc_dgv.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
                // l_table_row_index is 1 after the heading, which puts the grid into the 100
                // percent row.
                l_tlp.Controls.Add(l_uc_dgv, 0, l_table_row_index);
                l_tlp.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(l_uc_dgv)).EndInit();
                l_tlp.PerformLayout();
                l_tn_tp_tag.p_tabpage = l_tabpage;
                l_tn_tp_tag.p_tlp = l_tlp;
                l_treenode.Tag = l_tn_tp_tag;
                break;
            }
            l_case = 0;
            l_tn_tp_tag = null; l_uc_dgv = null; l_dgv_spalten = null; l_tlp = null;
            // The result is null when any check failed; otherwise it is the payment terms page
            // already linked to the node's tag.
            return l_tabpage;
        }
    }
}
