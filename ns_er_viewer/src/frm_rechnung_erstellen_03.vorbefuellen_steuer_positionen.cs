/*
 * Fills the data grids on four tab pages of the invoice form from the invoice object held in
 * p_BG_00_INVOICE: VAT breakdown, supporting documents, invoice lines and payment terms. Each
 * filler finds its tab by a fixed key and gets the grid on it through pr_f_uc_dgv_aus_tabpage. It
 * appends one or more rows per source item, tags each row with that item and then calls
 * pr_v_uc_dgv_nach_load_einstellen. Invoice lines are walked recursively so nested lines appear
 * directly after their parent. pr_v_tn_listen_befuellen builds the label and key lists for the
 * tree; its root keys are the same strings the fillers use to find their tabs and tree nodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
namespace ns_er_viewer
{
    public partial class frm_rechnung_erstellen_03 : Form
    {
        /// <summary>
        /// Writes one grid row per VAT breakdown entry (ZUGFeRD only) and one row per tax subtotal
        /// under it, in six columns: category or exemption text, line basis, allowance/charge
        /// basis, taxable amount, rate and tax amount. Nothing here removes existing rows, so rows
        /// are always appended to whatever the grid already holds.
        /// </summary>
        private void pr_v_vorbefuellen_BG_23_VAT_BREAKDOWN()
        {
            cls_startwerte.p_v_default();


            ns_bits_controls.uc_dgv ucdgv_1 = null;
            TabPage l_tab = null;

            string l_wert_1 = null;
            string l_wert_2 = null;
            string l_wert_3 = null;
            string l_wert_4 = null;
            string l_wert_5 = null;
            string l_wert_6 = null;
            int l_int_zeile = 0;

            l_tab = null;
            // The tab is looked up by key in tabs.Controls; this key must match the root entry
            // "cls_BG_23_VAT_BREAKDOWN" in pr_v_tn_listen_befuellen, or the lookup yields null.
            l_tab = (TabPage)tabs.Controls["cls_BG_23_VAT_BREAKDOWN"];

            ucdgv_1 = null;
            ucdgv_1 = pr_f_uc_dgv_aus_tabpage(l_tab, "");
            // The grid's Tag is bound to the invoice's breakdown list only when it is still empty,
            // so a Tag set by an earlier call or elsewhere is kept.
            if (ucdgv_1.Tag == null)
            {
                ucdgv_1.Tag = p_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS;
            }


            foreach (cls_BG_23_VAT_BREAKDOWN l_item in p_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS)
            {
                // Column 1 takes the first non-empty of category code, exemption reason text and
                // exemption reason code. For example, an empty category code with exemption text
                // "X" shows "X"; if all three are empty, it stays empty.
                l_wert_1 = string.Empty;
                if (!string.IsNullOrEmpty(l_item.category_code))
                {
                    l_wert_1 = l_item.category_code;
                }
                else
                if (!string.IsNullOrEmpty(l_item.exemption_reason_text))
                {
                    l_wert_1 = l_item.exemption_reason_text;
                }
                else
                if (!string.IsNullOrEmpty(l_item.exemption_reason_code))
                {
                    l_wert_1 = l_item.exemption_reason_code;
                }

                l_wert_2 = string.Empty;

                // Column 2 gets the line total basis only when both that value and the
                // allowance/charge basis are non-empty. Otherwise it stays empty.
                if (!string.IsNullOrEmpty(l_item.zgf_allowance_charge_basis_amount))
                {
                    if (!string.IsNullOrEmpty(l_item.zgf_line_total_basis_amount))
                    {
                        l_wert_2 = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_item.zgf_line_total_basis_amount);
                    }
                }
                else
                {
                    l_wert_2 = string.Empty;
                }
                l_wert_3 = string.Empty;
                l_wert_3 = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_item.zgf_allowance_charge_basis_amount);
                l_wert_4 = string.Empty;
                // Columns 3, 4 and 6 are passed through the currency formatter with no emptiness
                // check, unlike column 2; the rate in column 5 is copied as is.
                l_wert_4 = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_item.category_taxable_amount);
                l_wert_5 = string.Empty;
                l_wert_5 = l_item.category_rate;
                l_wert_6 = string.Empty;
                l_wert_6 = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_item.category_tax_amount);


                // The breakdown's own row is added only when the invoice structure is ZUGFeRD. For
                // other structures only the subtotal rows below appear, so a breakdown with no
                // subtotals then produces no row at all.
                if (p_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                {
                    l_int_zeile = 0;
                    l_int_zeile = ucdgv_1.Rows.Add(new object[]
                    {
                        l_wert_1,
                        l_wert_2,
                        l_wert_3,
                        l_wert_4,
                        l_wert_5,
                        l_wert_6
                    });
                    // Rows.Add returns the index of the new row, which is used to attach the
                    // source item to that row's Tag.
                    ucdgv_1.Rows[l_int_zeile].Tag = l_item;
                }


                //einzelne Aufschlusselemente
                foreach (cls_BG_TAXSUBTOTAL l_item_TAXSUBTOTAL in l_item.p_liste_TAXSUBTOTALS)
                {
                    // Subtotal rows use the same fallback order as the breakdown row, plus a
                    // fourth source: the exemption reason on CLASSIFIED_TAX_CATEGORY. That object
                    // is also read unconditionally for the rate in column 5, so it must be
                    // non-null for every subtotal.
                    l_wert_1 = string.Empty;
                    if (!string.IsNullOrEmpty(l_item_TAXSUBTOTAL.category_code))
                    {
                        l_wert_1 = l_item_TAXSUBTOTAL.category_code;
                    }
                    else
                    if (!string.IsNullOrEmpty(l_item_TAXSUBTOTAL.exemption_reason_text))
                    {
                        l_wert_1 = l_item_TAXSUBTOTAL.exemption_reason_text;
                    }
                    else
                    if (!string.IsNullOrEmpty(l_item_TAXSUBTOTAL.exemption_reason_code))
                    {
                        l_wert_1 = l_item_TAXSUBTOTAL.exemption_reason_code;
                    }
                    else
                    if (!string.IsNullOrEmpty(l_item_TAXSUBTOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason))
                    {
                        l_wert_1 = l_item_TAXSUBTOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason;
                    }


                    // Subtotal rows leave both basis columns empty; only the taxable amount, rate
                    // and tax amount are filled.
                    l_wert_2 = string.Empty;
                    l_wert_3 = string.Empty;
                    l_wert_4 = string.Empty;
                    l_wert_4 = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_item_TAXSUBTOTAL.category_taxable_amount);
                    l_wert_5 = string.Empty;
                    l_wert_5 = l_item_TAXSUBTOTAL.CLASSIFIED_TAX_CATEGORY.percent;
                    l_wert_6 = string.Empty;
                    l_wert_6 = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_item_TAXSUBTOTAL.category_tax_amount);

                    l_int_zeile = 0;
                    l_int_zeile = ucdgv_1.Rows.Add(new object[]
                    {
                        l_wert_1,
                        l_wert_2,
                        l_wert_3,
                        l_wert_4,
                        l_wert_5,
                        l_wert_6
                    });
                    // The subtotal row is tagged with its parent breakdown item, not with the
                    // subtotal. Code that reads the row Tag therefore gets a
                    // cls_BG_23_VAT_BREAKDOWN for every row in this grid.
                    ucdgv_1.Rows[l_int_zeile].Tag = l_item;

                }





            }

            // Column indices 1 to 5 assume the grid has at least six columns; only column 0, the
            // text column, keeps its default alignment.
            ucdgv_1.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ucdgv_1.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ucdgv_1.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ucdgv_1.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ucdgv_1.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            pr_v_uc_dgv_nach_load_einstellen(ucdgv_1,null);

            ucdgv_1 = null;
            l_tab = null;
        }

        /// <summary>
        /// Writes one row per additional supporting document, in five columns: reference,
        /// description, external location, MIME code and file name. It marks the matching tree node
        /// as checked before filling.
        /// </summary>
        private void pr_v_vorbefuellen_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT()
        {
            cls_startwerte.p_v_default();

            ns_bits_controls.uc_dgv ucdgv_1 = null;
            TabPage l_tab = null;
            

            string l_wert_1 = null;
            string l_wert_2 = null;
            string l_wert_3 = null;
            string l_wert_4 = null;
            string l_wert_5 = null;
            int l_int_zeile = 0;

            // The tree node is looked up by the same key as the tab; if no node has that key, the
            // indexer returns null and this line throws.
            trv.Nodes["cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT"].Checked = true;
            l_tab = null;
            l_tab = (TabPage)tabs.Controls["cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT"];

            ucdgv_1 = null;
            ucdgv_1 = pr_f_uc_dgv_aus_tabpage(l_tab, "");
            // As in the VAT filler, the grid's Tag is set to the invoice's document list only when
            // it is still empty.
            if (ucdgv_1.Tag == null)
            {
                ucdgv_1.Tag = p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS;
            }


            foreach (cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT l_item in p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS)
            {
                // Every column is reset per document, so values found in one document's attributes
                // never carry over to the next.
                l_wert_1 = string.Empty;
                l_wert_2 = string.Empty;
                l_wert_3 = string.Empty;
                l_wert_4 = string.Empty;
                l_wert_5 = string.Empty;

                // Attribute names are compared exactly and case-sensitively. "filename" goes to
                // column 5 and "mimeCode" to column 4; any other name is ignored. If a name occurs
                // twice, the later value wins.
                foreach (cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE l_item_DOCUMENT_ATTRIBUTE in l_item.p_liste_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTES)
                {
                    if (l_item_DOCUMENT_ATTRIBUTE.attribute_name == "filename")
                    {
                        l_wert_5 = l_item_DOCUMENT_ATTRIBUTE.attribute_value;
                    }
                    else
                    if (l_item_DOCUMENT_ATTRIBUTE.attribute_name == "mimeCode")
                    {
                        l_wert_4 = l_item_DOCUMENT_ATTRIBUTE.attribute_value;
                    }
                    else
                    {

                    }
                }

               
                // Reference, description and location are copied as they are, so they can be null,
                // not only empty.
                l_wert_1 = l_item.supporting_document_reference;
                l_wert_2 = l_item.supporting_document_description;
                // The description falls back to zgf_name only when the description is null or
                // empty. If both are empty, the column keeps the description's own value.
                if (string.IsNullOrEmpty(l_wert_2))
                {
                    if (!string.IsNullOrEmpty(l_item.zgf_name))
                    {
                        l_wert_2 = l_item.zgf_name;
                    }
                }
                l_wert_3 = l_item.external_document_location;

                l_int_zeile = 0;
                l_int_zeile = ucdgv_1.Rows.Add(new object[]
                {
                    l_wert_1,
                    l_wert_2,
                    l_wert_3,
                    l_wert_4,
                    l_wert_5
                });
                // The Tag holds the document object itself, so row selection can be mapped back to
                // its list entry.
                ucdgv_1.Rows[l_int_zeile].Tag = l_item;

            }
            pr_v_uc_dgv_nach_load_einstellen(ucdgv_1, null);

            ucdgv_1 = null;
            l_tab = null;
        }
        /// <summary>
        /// Fills the invoice line grid by walking every top-level line and its nested lines. The
        /// column alignments below assume at least eight columns: quantity (index 3) and the
        /// amounts (5 to 7) are right-aligned, and the unit code (4) is centred.
        /// </summary>
        private void pr_v_vorbefuellen_BG_25_INVOICE_LINE()
        {
            cls_startwerte.p_v_default();

            ns_bits_controls.uc_dgv ucdgv_1 = null;
            TabPage l_tab = null;

            l_tab = null;
            l_tab = (TabPage)tabs.Controls["cls_BG_25_INVOICE_LINE"];

            ucdgv_1 = null;
            ucdgv_1 = pr_f_uc_dgv_aus_tabpage(l_tab, "");
            if (ucdgv_1.Tag == null)
            {
                ucdgv_1.Tag = p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES;
            }



            // Only top-level lines are iterated here; their children are reached through
            // pr_v_BG_25_INVOICE_LINE_auslesen_rekursiv, which keeps each child directly below its
            // parent in the grid.
            foreach (cls_BG_25_INVOICE_LINE l_item_BG_25_INVOICE_LINE in p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES)
            {
                pr_v_BG_25_INVOICE_LINE_auslesen_rekursiv(ucdgv_1, l_item_BG_25_INVOICE_LINE);
            }

            // Unlike the other fillers, the alignments are set after
            // pr_v_uc_dgv_nach_load_einstellen has run.
            pr_v_uc_dgv_nach_load_einstellen(ucdgv_1, null);

            ucdgv_1.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ucdgv_1.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ucdgv_1.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ucdgv_1.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ucdgv_1.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            ucdgv_1 = null;
            l_tab = null;
        }


        /// <summary>
        /// Writes the payment terms as label/value pairs in two columns. A term can produce zero,
        /// one or two rows: one for the due date and one for the terms text.
        /// </summary>
        private void pr_v_vorbefuellen_Zahlungsbedingungen()
        {
            cls_startwerte.p_v_default();

            ns_bits_controls.uc_dgv ucdgv_1 = null;
            TabPage l_tab = null;



            string c2 = null;
            int l_int_zeile = 0;

            // Marks the payment terms tree node as checked; as with the documents filler, a
            // missing node key makes this throw.
            trv.Nodes["cls_BG_ZAHLUNGSBEDINGUNG"].Checked = true;
            l_tab = null;
            l_tab = (TabPage)tabs.Controls["cls_BG_ZAHLUNGSBEDINGUNG"];


            ucdgv_1 = null;
            ucdgv_1 = pr_f_uc_dgv_aus_tabpage(l_tab, "");
            if (ucdgv_1.Tag == null)
            {
                ucdgv_1.Tag = p_BG_00_INVOICE.p_liste_BG_ZAHLUNGSBEDINGUNGEN;
            }

            foreach (cls_BG_ZAHLUNGSBEDINGUNG l_item in p_BG_00_INVOICE.p_liste_BG_ZAHLUNGSBEDINGUNGEN)
            {
                // A due date row is written only when the string is non-empty and differs from the
                // fixed default-date string, so a date left at the default shows no row.
                if (!string.IsNullOrEmpty(l_item.payment_due_date))
                {
                    if (l_item.payment_due_date != "01.01.0001")
                    {
                        l_int_zeile = 0;
                        l_int_zeile = ucdgv_1.Rows.Add(new object[]
                        {
                            "Fälligkeitsdatum",
                            l_item.payment_due_date
                        });
                        ucdgv_1.Rows[l_int_zeile].Tag = l_item;
                    }
                }

                if (!string.IsNullOrEmpty(l_item.payment_terms))
                {
                    //Fälligkeit nach xx Tagen, Skonto 1: x Tage -x%, 
                    //Skonto 2: x Tage -x% 

                    c2 = string.Empty;
                    // Terms text containing '#' is handed to cls_texte.p_f_skonto_berechnet
                    // together with the invoice issue date. Any other text is shown verbatim.
                    if (l_item.payment_terms.Contains("#"))
                    {
                        c2 = cls_texte.p_f_skonto_berechnet(l_item.payment_terms, p_BG_00_INVOICE.invoice_issue_date);
                    }
                    else
                    {
                        c2 = l_item.payment_terms;
                    }

                    l_int_zeile = 0;
                    // Both rows of one payment term are tagged with the same term object, so
                    // either row leads back to it.
                    l_int_zeile = ucdgv_1.Rows.Add(new object[]
                    {
                            "Zahlungsbedingung",
                            c2
                    });
                    ucdgv_1.Rows[l_int_zeile].Tag = l_item;
                }

            }
            pr_v_uc_dgv_nach_load_einstellen(ucdgv_1, null);

            ucdgv_1 = null;
            l_tab = null;
        }

        /// <summary>
        /// Adds rows for one invoice line and then recurses into its nested lines in list order
        /// (depth first, parent before children). For example, a line with children A and B, where
        /// A has child A1, yields the order: line, A, A1, B. The recursion ends at lines with an
        /// empty child list.
        /// </summary>
        private void pr_v_BG_25_INVOICE_LINE_auslesen_rekursiv(ns_bits_controls.uc_dgv l_uc_dgv, cls_BG_25_INVOICE_LINE l_item_BG_25_INVOICE_LINE)
        {
            cls_startwerte.p_v_default();


            // The parent's rows are written before its children are visited; swapping these two
            // steps would place children above their parent.
            pr_v_uc_dgv_BG_25_INVOICE_LINE_befuellen(l_uc_dgv, l_item_BG_25_INVOICE_LINE);

            foreach (cls_BG_25_INVOICE_LINE l_item_tmp in l_item_BG_25_INVOICE_LINE.p_liste_BG_25_INVOICE_LINES)
            {
                pr_v_BG_25_INVOICE_LINE_auslesen_rekursiv(l_uc_dgv, l_item_tmp);

            }
        }
        /// <summary>
        /// Writes the grid rows for a single invoice line: one row per item-information entry in
        /// BG_31, in eight columns. A line with no item-information entries produces no row,
        /// although its nested lines are still visited by the caller.
        /// </summary>
        private void pr_v_uc_dgv_BG_25_INVOICE_LINE_befuellen(ns_bits_controls.uc_dgv l_uc_dgv, cls_BG_25_INVOICE_LINE l_item_BG_25_INVOICE_LINE)
        {
            cls_startwerte.p_v_default();
            string l_wert_1 = null;
            string l_wert_2 = null;
            string l_wert_3 = null;
            string l_wert_4 = null;
            string l_wert_5 = null;
            string l_wert_6 = null;
            string l_wert_7 = null;
            string l_wert_8 = null;


            int l_int_zeile = 0;

            // Reset once before the loops; each row overwrites all eight values, so no column is
            // taken from the previous row.
            l_wert_1 = string.Empty;
            l_wert_2 = string.Empty;
            l_wert_3 = string.Empty;
            l_wert_4 = string.Empty;
            l_wert_5 = string.Empty;
            l_wert_6 = string.Empty;
            l_wert_7 = string.Empty;
            l_wert_8 = string.Empty;

            foreach (cls_BG_27_INVOICE_LINE_ALLOWANCE l_item_BG_27_INVOICE_LINE_ALLOWANCE in l_item_BG_25_INVOICE_LINE.p_liste_BG_27_INVOICE_LINE_ALLOWANCE)
            {

            }

            foreach (cls_BG_28_INVOICE_LINE_CHARGE l_item_BG_28_INVOICE_LINE_CHARGE in l_item_BG_25_INVOICE_LINE.p_liste_BG_28_INVOICE_LINE_CHARGE)
            {

            }

            foreach (cls_BG_31_INVOICE_LINE_ITEM_INFORMATION l_item_BG_31_INVOICE_LINE_ITEM_INFORMATION in l_item_BG_25_INVOICE_LINE.p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS)
            {
                // Line identifier, quantity, unit, price, VAT rate and net amount come from the
                // line itself. Only the seller's identifier and the name come from the item
                // information, so two entries for one line repeat the line's figures.
                l_wert_1 = l_item_BG_25_INVOICE_LINE.line_identifier;
                // Seller identifier and name go through p_f_xml_text_aufbereiten; the identifier
                // and unit code are copied unchanged.
                l_wert_2 = cls_texte.p_f_xml_text_aufbereiten(l_item_BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier);
                l_wert_3 = cls_texte.p_f_xml_text_aufbereiten(l_item_BG_31_INVOICE_LINE_ITEM_INFORMATION.name);
                // Quantity uses the plain number formatter, while net price and line net amount
                // use the currency formatter.
                l_wert_4 = cls_texte.p_f_zahl(l_item_BG_25_INVOICE_LINE.quantity);
                l_wert_5 = l_item_BG_25_INVOICE_LINE.quantity_unit_of_measure_code;
                // BG_29 price details and BG_30 VAT information are dereferenced without a null
                // check, so both must be set on every line that has item information.
                l_wert_6 = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_item_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.net_price);
                l_wert_7 = l_item_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_rate;
                l_wert_8 = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_item_BG_25_INVOICE_LINE.line_net_amount);

                l_int_zeile = 0;
                l_int_zeile = l_uc_dgv.Rows.Add(new object[]
                {
                    l_wert_1,
                    l_wert_2,
                    l_wert_3,
                    l_wert_4,
                    l_wert_5,
                    l_wert_6,
                    l_wert_7,
                    l_wert_8
                });
                // Every row of a line, including repeated ones, is tagged with the invoice line
                // object.
                l_uc_dgv.Rows[l_int_zeile].Tag = l_item_BG_25_INVOICE_LINE;


            }

        }

        /// <summary>
        /// Rebuilds the lists that map tree labels to keys. Each cls_tn_tp_tag is built from a
        /// display text, a group key and a field key. Each list is replaced by a new instance, so
        /// earlier contents and references to the old lists no longer match.
        /// </summary>
        private void pr_v_tn_listen_befuellen()
        {
            //zusätzliche Liste notwendig, da flache Liste mit einem TAG pro einzelner Node angezeigt werden

            pr_liste_node_namen_root = null;
            pr_liste_node_namen_root = new List<cls_tn_tp_tag>();
            // Root entries use their group key for both key arguments. These keys are the same
            // strings that the fillers use to look up tabs and tree nodes, so renaming one
            // requires renaming the other.
            pr_liste_node_namen_root.Add(new cls_tn_tp_tag("Rechnung", "cls_BG_00_INVOICE", "cls_BG_00_INVOICE"));
            // The references entry uses a field name as its key, not a class name like the other
            // root entries.
            pr_liste_node_namen_root.Add(new cls_tn_tp_tag("Referenzen", "invoiced_object_identifier", "invoiced_object_identifier"));
            pr_liste_node_namen_root.Add(new cls_tn_tp_tag("Verkäufer", "cls_BG_04_SELLER", "cls_BG_04_SELLER"));
            pr_liste_node_namen_root.Add(new cls_tn_tp_tag("Verkäufer Ansprechpartner", "cls_BG_06_SELLER_CONTACT", "cls_BG_06_SELLER_CONTACT"));
            pr_liste_node_namen_root.Add(new cls_tn_tp_tag("Käufer", "cls_BG_07_BUYER", "cls_BG_07_BUYER"));
            pr_liste_node_namen_root.Add(new cls_tn_tp_tag("Käufer Ansprechpartner", "cls_BG_09_BUYER_CONTACT", "cls_BG_09_BUYER_CONTACT"));
            pr_liste_node_namen_root.Add(new cls_tn_tp_tag("Lieferinformationen", "cls_BG_13_DELIVERY_INFORMATION", "cls_BG_13_DELIVERY_INFORMATION"));
            pr_liste_node_namen_root.Add(new cls_tn_tp_tag("Zahlungsempfänger", "cls_BG_10_PAYEE", "cls_BG_10_PAYEE"));
            pr_liste_node_namen_root.Add(new cls_tn_tp_tag("Steuervertreter des Verkäufers", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY"));
            pr_liste_node_namen_root.Add(new cls_tn_tp_tag("Bemerkungen", "cls_BG_01_INVOICE_NOTE", "cls_BG_01_INVOICE_NOTE"));
            pr_liste_node_namen_root.Add(new cls_tn_tp_tag("Zahlungsbedingungen", "cls_BG_ZAHLUNGSBEDINGUNG", "cls_BG_ZAHLUNGSBEDINGUNG"));
            pr_liste_node_namen_root.Add(new cls_tn_tp_tag("Kontodaten", "cls_BG_16_PAYMENT_INSTRUCTION", "cls_BG_16_PAYMENT_INSTRUCTION"));
            pr_liste_node_namen_root.Add(new cls_tn_tp_tag("Positionen", "cls_BG_25_INVOICE_LINE", "cls_BG_25_INVOICE_LINE"));
            pr_liste_node_namen_root.Add(new cls_tn_tp_tag("Gesamtbeträge", "cls_BG_22_DOCUMENT_TOTALS", "cls_BG_22_DOCUMENT_TOTALS"));
            pr_liste_node_namen_root.Add(new cls_tn_tp_tag("Umsatzsteueraufschlüsselung", "cls_BG_23_VAT_BREAKDOWN", "cls_BG_23_VAT_BREAKDOWN"));
            pr_liste_node_namen_root.Add(new cls_tn_tp_tag("Zu- und Abschläge", "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE", "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE"));
            pr_liste_node_namen_root.Add(new cls_tn_tp_tag("Anlage Dateien", "cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT", "cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT"));


            pr_liste_sub_node_namen_rechnung = null;
            pr_liste_sub_node_namen_rechnung = new List<cls_tn_tp_tag>();
            // Sub-node entries pair a parent group key with a field name; the list order is the
            // order in which the entries are added.
            pr_liste_sub_node_namen_rechnung.Add(new cls_tn_tp_tag("Vertragsnummer", "cls_BG_00_INVOICE", "contract_reference"));
            pr_liste_sub_node_namen_rechnung.Add(new cls_tn_tp_tag("Bestellnr. des Käufers", "cls_BG_00_INVOICE", "purchase_order_reference"));
            pr_liste_sub_node_namen_rechnung.Add(new cls_tn_tp_tag("Käuferreferenz", "cls_BG_00_INVOICE", "buyer_reference"));
            pr_liste_sub_node_namen_rechnung.Add(new cls_tn_tp_tag("Verkaufsvertragsref.", "cls_BG_00_INVOICE", "sales_order_reference"));
            pr_liste_sub_node_namen_rechnung.Add(new cls_tn_tp_tag("Projektreferenz", "cls_BG_00_INVOICE", "project_reference"));
            pr_liste_sub_node_namen_rechnung.Add(new cls_tn_tp_tag("Lieferschein", "cls_BG_00_INVOICE", "zgf_delivery_note_referenced_document"));
            pr_liste_sub_node_namen_rechnung.Add(new cls_tn_tp_tag("Lieferdatum", "cls_BG_00_INVOICE", "actual_delivery_date"));

            pr_liste_sub_node_namen_verkaeufer = null;
            pr_liste_sub_node_namen_verkaeufer = new List<cls_tn_tp_tag>();
            pr_liste_sub_node_namen_verkaeufer.Add(new cls_tn_tp_tag("Handelsname", "cls_BG_04_SELLER", "trading_name"));
            pr_liste_sub_node_namen_verkaeufer.Add(new cls_tn_tp_tag("Strasse 2", "cls_BG_04_SELLER", "address_line_2"));
            pr_liste_sub_node_namen_verkaeufer.Add(new cls_tn_tp_tag("Strasse 3", "cls_BG_04_SELLER", "address_line_3"));
            pr_liste_sub_node_namen_verkaeufer.Add(new cls_tn_tp_tag("E-Mail", "cls_BG_04_SELLER", "electronic_address"));
            pr_liste_sub_node_namen_verkaeufer.Add(new cls_tn_tp_tag("Umsatzsteuer-ID", "cls_BG_04_SELLER", "vat_identifier"));
            pr_liste_sub_node_namen_verkaeufer.Add(new cls_tn_tp_tag("Steuernummer", "cls_BG_04_SELLER", "tax_registration_identifier"));
            pr_liste_sub_node_namen_verkaeufer.Add(new cls_tn_tp_tag("Handelsregisternummer", "cls_BG_04_SELLER", "legal_registration_identifier"));
            pr_liste_sub_node_namen_verkaeufer.Add(new cls_tn_tp_tag("Weitere Informationen", "cls_BG_04_SELLER", "zgf_description"));

            pr_liste_sub_node_namen_verkaeufer_ansprechpartner = null;
            pr_liste_sub_node_namen_verkaeufer_ansprechpartner = new List<cls_tn_tp_tag>();
            // The seller contact entries carry the seller's group key cls_BG_04_SELLER rather than
            // the contact's key cls_BG_06_SELLER_CONTACT used in the root list.
            pr_liste_sub_node_namen_verkaeufer_ansprechpartner.Add(new cls_tn_tp_tag("Name", "cls_BG_04_SELLER", "point"));
            pr_liste_sub_node_namen_verkaeufer_ansprechpartner.Add(new cls_tn_tp_tag("Telefonnr.", "cls_BG_04_SELLER", "telephone_number"));
            pr_liste_sub_node_namen_verkaeufer_ansprechpartner.Add(new cls_tn_tp_tag("E-Mail", "cls_BG_04_SELLER", "email_address"));

            pr_liste_sub_node_namen_kaeufer = null;
            pr_liste_sub_node_namen_kaeufer = new List<cls_tn_tp_tag>();
            pr_liste_sub_node_namen_kaeufer.Add(new cls_tn_tp_tag("Handelsname", "cls_BG_07_BUYER", "trading_name"));
            pr_liste_sub_node_namen_kaeufer.Add(new cls_tn_tp_tag("Strasse 2", "cls_BG_07_BUYER", "address_line_2"));
            pr_liste_sub_node_namen_kaeufer.Add(new cls_tn_tp_tag("Strasse 3", "cls_BG_07_BUYER", "address_line_3"));
            pr_liste_sub_node_namen_kaeufer.Add(new cls_tn_tp_tag("E-Mail", "cls_BG_07_BUYER", "electronic_address"));
            pr_liste_sub_node_namen_kaeufer.Add(new cls_tn_tp_tag("Umsatzsteuer-ID", "cls_BG_07_BUYER", "vat_identifier"));
            pr_liste_sub_node_namen_kaeufer.Add(new cls_tn_tp_tag("Steuernummer", "cls_BG_07_BUYER", "tax_registration_identifier"));
            pr_liste_sub_node_namen_kaeufer.Add(new cls_tn_tp_tag("Handelsregisternummer", "cls_BG_07_BUYER", "legal_registration_identifier"));
            pr_liste_sub_node_namen_kaeufer.Add(new cls_tn_tp_tag("Weitere Informationen", "cls_BG_07_BUYER", "zgf_description"));

            pr_liste_sub_node_namen_kaeufer_ansprechpartner = null;
            pr_liste_sub_node_namen_kaeufer_ansprechpartner = new List<cls_tn_tp_tag>();
            // Likewise, the buyer contact entries carry the buyer's group key cls_BG_07_BUYER.
            pr_liste_sub_node_namen_kaeufer_ansprechpartner.Add(new cls_tn_tp_tag("Name", "cls_BG_07_BUYER", "point"));
            pr_liste_sub_node_namen_kaeufer_ansprechpartner.Add(new cls_tn_tp_tag("Telefonnr.", "cls_BG_07_BUYER", "telephone_number"));
            pr_liste_sub_node_namen_kaeufer_ansprechpartner.Add(new cls_tn_tp_tag("E-Mail", "cls_BG_07_BUYER", "email_address"));

            pr_liste_sub_node_namen_steuervertreter = null;
            pr_liste_sub_node_namen_steuervertreter = new List<cls_tn_tp_tag>();
            pr_liste_sub_node_namen_steuervertreter.Add(new cls_tn_tp_tag("Name", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "tax_representative_name"));
            pr_liste_sub_node_namen_steuervertreter.Add(new cls_tn_tp_tag("Umsatzsteuer-ID", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "tax_representative_vat_identifier"));
            // The tax representative list includes a first address line; the seller and buyer
            // lists start at the second address line.
            pr_liste_sub_node_namen_steuervertreter.Add(new cls_tn_tp_tag("Strasse", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "address_line_1"));
            pr_liste_sub_node_namen_steuervertreter.Add(new cls_tn_tp_tag("Strasse 2", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "address_line_2"));
            pr_liste_sub_node_namen_steuervertreter.Add(new cls_tn_tp_tag("Strasse 3", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "address_line_3"));
            pr_liste_sub_node_namen_steuervertreter.Add(new cls_tn_tp_tag("PLZ", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "post_code"));
            pr_liste_sub_node_namen_steuervertreter.Add(new cls_tn_tp_tag("Ort", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "city"));
            pr_liste_sub_node_namen_steuervertreter.Add(new cls_tn_tp_tag("Bundesland", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "country_subdivision"));
            pr_liste_sub_node_namen_steuervertreter.Add(new cls_tn_tp_tag("Land", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "country_code"));
            pr_liste_sub_node_namen_steuervertreter.Add(new cls_tn_tp_tag("Weitere Informationen", "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY", "zgf_description"));

            pr_liste_sub_node_namen_lieferinformationen = null;
            pr_liste_sub_node_namen_lieferinformationen = new List<cls_tn_tp_tag>();
            pr_liste_sub_node_namen_lieferinformationen.Add(new cls_tn_tp_tag("Empfänger", "cls_BG_13_DELIVERY_INFORMATION", "party_name"));
            pr_liste_sub_node_namen_lieferinformationen.Add(new cls_tn_tp_tag("Strasse", "cls_BG_13_DELIVERY_INFORMATION", "address_line_1"));
            pr_liste_sub_node_namen_lieferinformationen.Add(new cls_tn_tp_tag("Strasse 2", "cls_BG_13_DELIVERY_INFORMATION", "address_line_2"));
            pr_liste_sub_node_namen_lieferinformationen.Add(new cls_tn_tp_tag("Strasse 3", "cls_BG_13_DELIVERY_INFORMATION", "address_line_3"));
            pr_liste_sub_node_namen_lieferinformationen.Add(new cls_tn_tp_tag("PLZ", "cls_BG_13_DELIVERY_INFORMATION", "post_code"));
            pr_liste_sub_node_namen_lieferinformationen.Add(new cls_tn_tp_tag("Ort", "cls_BG_13_DELIVERY_INFORMATION", "city"));
            pr_liste_sub_node_namen_lieferinformationen.Add(new cls_tn_tp_tag("Bundesland", "cls_BG_13_DELIVERY_INFORMATION", "country_subdivision"));
            pr_liste_sub_node_namen_lieferinformationen.Add(new cls_tn_tp_tag("Land", "cls_BG_13_DELIVERY_INFORMATION", "country_code"));
            pr_liste_sub_node_namen_lieferinformationen.Add(new cls_tn_tp_tag("Lieferdatum von", "cls_BG_13_DELIVERY_INFORMATION", "start_date"));
            pr_liste_sub_node_namen_lieferinformationen.Add(new cls_tn_tp_tag("Lieferdatum bis", "cls_BG_13_DELIVERY_INFORMATION", "end_date"));
            pr_liste_sub_node_namen_lieferinformationen.Add(new cls_tn_tp_tag("Weitere Informationen", "cls_BG_13_DELIVERY_INFORMATION", "zgf_description"));

            pr_liste_sub_node_namen_zahlungsempfaenger = null;
            pr_liste_sub_node_namen_zahlungsempfaenger = new List<cls_tn_tp_tag>();
            pr_liste_sub_node_namen_zahlungsempfaenger.Add(new cls_tn_tp_tag("Empfänger", "cls_BG_10_PAYEE", "name"));
            pr_liste_sub_node_namen_zahlungsempfaenger.Add(new cls_tn_tp_tag("Kennung", "cls_BG_10_PAYEE", "identifier"));
            pr_liste_sub_node_namen_zahlungsempfaenger.Add(new cls_tn_tp_tag("Rechtl. Kennung", "cls_BG_10_PAYEE", "legal_registration_identifier"));
            pr_liste_sub_node_namen_zahlungsempfaenger.Add(new cls_tn_tp_tag("Weitere Informationen", "cls_BG_10_PAYEE", "zgf_description"));


            // The totals list holds a single entry, the prepaid amount.
            pr_liste_sub_node_namen_gesamtbetraege = null;
            pr_liste_sub_node_namen_gesamtbetraege = new List<cls_tn_tp_tag>();
            pr_liste_sub_node_namen_gesamtbetraege.Add(new cls_tn_tp_tag("Vorauszahlung", "cls_BG_22_DOCUMENT_TOTALS", "paid_amount"));

        }
    }
}
