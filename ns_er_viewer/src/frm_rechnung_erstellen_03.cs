/*
 * Fills an invoice-editing form from the invoice model held in p_BG_00_INVOICE, ticking tree nodes
 * and filling the grid or field panel on each section's tab page. pr_v_vorbefuellen is the entry
 * point: it walks the invoice section by section and calls a section-specific helper only when
 * that section has data. Tree nodes and tab pages are looked up by the same string keys, such as
 * "cls_BG_16_PAYMENT_INSTRUCTION", so a section's node and page must share a name. Grid helpers
 * link each grid to its source list through the grid's Tag and each row back to its model object
 * through the row's Tag.
 */
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ns_er_viewer {
    public partial class frm_rechnung_erstellen_03:Form {
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Button btn_schliessen;
        private TableLayoutPanel tableLayoutPanel3;
        private SplitContainer spc_vertikal;
        private TableLayoutPanel tlp_treeview;
        /// <summary>
        /// Nodes are fetched by key with trv.Nodes["..."] and cast straight to TreeNode, so a key
        /// missing from the tree's top level makes the following member access throw.
        /// </summary>
        private TreeView trv;
        private TableLayoutPanel tlp_tabcontrol;
        /// <summary>
        /// Pages are fetched by key with tabs.Controls["..."] and cast to TabPage, using the same
        /// keys as the tree nodes.
        /// </summary>
        private TabControl tabs;
        private TableLayoutPanel tableLayoutPanel4;
        private Button btn_hinzufuegen;
        private Button btn_entfernen;
        private Button btn_clean;
        private Button btn_trash;
        private Button btn_bearbeiten;
        private Button btn_rauf;
        private Button btn_runter;

        /// <summary>
        /// Shows the invoice's sections in a fixed order. Single-object sections are shown when a
        /// key field is filled. List sections are shown when their list has at least one entry.
        /// </summary>
        private void pr_v_vorbefuellen() {
            cls_startwerte.p_v_default();


            string? _modus = null;
            int _records = 0;

            #region "BG_00_INVOICE"

            // The invoice, seller and buyer sections are shown on every call, with no check for
            // data.
            pr_v_tb_pruefen_und_anzeigen((TreeNode)trv.Nodes["cls_BG_00_INVOICE"]);

            #endregion

            #region "BG-4 cls_BG_04_SELLER"
            pr_v_tb_pruefen_und_anzeigen((TreeNode)trv.Nodes["cls_BG_04_SELLER"]);



            #endregion

            #region "Expand BG-6 SELLER_CONTACT"

            // A contact section is shown only when its point field is filled. Its node is ticked
            // first, and then the same display routine used for the seller and buyer is run.
            if (
                    !String.IsNullOrEmpty(p_BG_00_INVOICE.BG_04_SELLER.BG_06_CONTACT.point)
                    )
            {
                ((TreeNode)trv.Nodes["cls_BG_06_SELLER_CONTACT"]).Checked = true;
                pr_v_tb_pruefen_und_anzeigen((TreeNode)trv.Nodes["cls_BG_06_SELLER_CONTACT"]);
            }
            #endregion

            #region "cls_BG_07_BUYER"
            pr_v_tb_pruefen_und_anzeigen((TreeNode)trv.Nodes["cls_BG_07_BUYER"]);
            #endregion

            #region "cls_BG_09_BUYER_CONTACT"

            if(
                !String.IsNullOrEmpty(p_BG_00_INVOICE.BG_07_BUYER.BG_09_CONTACT.point)
                )
            {
                ((TreeNode)trv.Nodes["cls_BG_09_BUYER_CONTACT"]).Checked = true;
                pr_v_tb_pruefen_und_anzeigen((TreeNode)trv.Nodes["cls_BG_09_BUYER_CONTACT"]);
            }

            #endregion

            #region "BG_03"

            _records = 0;
            // Fills the invoiced object identifier tab from the BT_18 referenced documents list,
            // and only when that list has at least one entry.
            _records = p_BG_00_INVOICE.p_liste_BT_18_ADDITIONAL_REFERENCED_DOCUMENTS.Count;
            if(_records > 0)
            {
                pr_v_vorbefuellen_BG_00_INVOICE_invoiced_object_identifier();
            }
            #endregion

            #region "BG_01_INVOICE_NOTE"
            _records = 0;
            _records = p_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES.Count;
            if(_records > 0)
            {
                pr_v_vorbefuellen_BG_01_INVOICE_NOTES();
            }


            #endregion

            #region "cls_BG_02_PROCESS_CONTROL"

            if(
                !String.IsNullOrEmpty(p_BG_00_INVOICE.BG_02_PROCESS_CONTROL.business_process_type)
                )
            {
                _modus = string.Empty;
            }
            else if(
                    !String.IsNullOrEmpty(p_BG_00_INVOICE.BG_02_PROCESS_CONTROL.specification_identifier)
                )
            {
                _modus = string.Empty;
            }
            #endregion

            #region "cls_BG_03_PRECEDING_INVOICE_REFERENCE"
            _records = 0;
            _records = p_BG_00_INVOICE.p_liste_BG_03_PRECEDING_INVOICE_REFERENCE.Count;
            if(_records > 0)
            {
                pr_v_vorbefuellen_BG_03_PRECEDING_INVOICE_REFERENCE();
            }

            #endregion

            #region "BG_10_PAYEE"

            // The payee section is shown only when the payee name is filled. A payee with other
            // data but no name stays hidden.
            if (
                !String.IsNullOrEmpty(p_BG_00_INVOICE.BG_10_PAYEE.name)
                )
            {
                pr_v_vorbefuellen_BG_10_PAYEE();
            }
            #endregion

            #region "BG_11_SELLER_TAX_REPRESENTATIVE_PARTY"

            if (
                !String.IsNullOrEmpty(p_BG_00_INVOICE.BG_11_INVOICEE.tax_representative_name)
                )
            {
                pr_v_vorbefuellen_BG_11_INVOICEE();
            }

            // The seller tax representative section is keyed on its tax_representative_name alone.
            if (
                !String.IsNullOrEmpty(p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_representative_name)
                )
            {
                pr_v_vorbefuellen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY();
            }
            #endregion

            #region "BG_13_DELIVERY_INFORMATION"

            // Delivery information is shown when either the party name or the actual delivery date
            // is filled.
            if (
                    !String.IsNullOrEmpty(p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.party_name)
                || !String.IsNullOrEmpty(p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.actual_delivery_date)
                )
            {
                pr_v_vorbefuellen_BG_13_DELIVERY_INFORMATION();
            }
            #endregion

            #region "BG_16_PAYMENT_INSTRUCTIONS"
            // BT-81 100  Zahlungsart
            _records = 0;
            _records = p_BG_00_INVOICE.p_liste_BG_16_PAYMENT_INSTRUCTIONS.Count;
            if (_records > 0)
            {
                pr_v_vorbefuellen_BG_16_PAYMENT_INSTRUCTION();
            }

            #endregion

            #region "BG_20_DOCUMENT_LEVEL_ALLOWANCES"


            _records = 0;
            _records = p_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count;
            if (_records > 0)
            {
                pr_v_vorbefuellen_BG_20_DOCUMENT_LEVEL_ALLOWANCE();
            }

            #endregion

            #region "BG_21_DOCUMENT_LEVEL_CHARGES"
            _records = 0;
            _records = p_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count;
            if (_records > 0)
            {
                pr_v_vorbefuellen_BG_21_DOCUMENT_LEVEL_CHARGE();
            }
            #endregion

            #region "cls_BG_22_DOCUMENT_TOTALS"
            // The totals tab is filled whenever the totals object exists. Whether each total row
            // appears is decided inside that helper.
            if (
                        p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS != null
                )
            {
                pr_v_vorbefuellen_BG_22_DOCUMENT_TOTALS();
            }
            #endregion

            #region "BG_23_VAT_BREAKDOWN"
            _records = 0;
            _records = p_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Count;
            if (_records > 0)
            {
                pr_v_vorbefuellen_BG_23_VAT_BREAKDOWN();
            }
            #endregion

            #region "BG_24_ADDITIONAL_SUPPORTING_DOCUMENT"
            _records = 0;
            _records = p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Count;
            if (_records > 0)
            {
                pr_v_vorbefuellen_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT();
            }
            #endregion

            #region "BG_25_INVOICE_LINE"
            _records = 0;
            _records = p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Count;
            if (_records > 0)
            {
                pr_v_vorbefuellen_BG_25_INVOICE_LINE();
            }
            #endregion

            #region "SKONTO"
            // Payment terms are filled from p_liste_BG_ZAHLUNGSBEDINGUNGEN only when the list has
            // at least one entry.
            _records = 0;
            _records = p_BG_00_INVOICE.p_liste_BG_ZAHLUNGSBEDINGUNGEN.Count;
            if (_records > 0)
            {
                pr_v_vorbefuellen_Zahlungsbedingungen();
            }
            #endregion
        }
        /// <summary>
        /// Ticks the node, finds the tab page with the same key and adds one grid row for each
        /// referenced document in list order.
        /// </summary>
        private void pr_v_vorbefuellen_BG_00_INVOICE_invoiced_object_identifier() {
            cls_startwerte.p_v_default();
            ns_bits_controls.uc_dgv _uc_dgv_tab = null;
            TabPage? _tp = null;
            int _row = 0;

            ((TreeNode)trv.Nodes["invoiced_object_identifier"]).Checked = true;

            _tp = null;
            _tp = (TabPage)tabs.Controls["invoiced_object_identifier"];

            _uc_dgv_tab = null;
            // The grid is found inside the tab page by pr_f_uc_dgv_aus_tabpage. A null result
            // would make the Tag access below throw.
            _uc_dgv_tab = pr_f_uc_dgv_aus_tabpage(_tp, "");
            // The grid's Tag is set to the source list only when it has none yet, so an existing
            // link on a second fill is kept.
            if (_uc_dgv_tab.Tag == null)
            {
                _uc_dgv_tab.Tag = p_BG_00_INVOICE.p_liste_BT_18_ADDITIONAL_REFERENCED_DOCUMENTS;
            }

            foreach (cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT item in p_BG_00_INVOICE.p_liste_BT_18_ADDITIONAL_REFERENCED_DOCUMENTS)
            {
                _row = 0;
                // The three cells are the reference, the description and the external location, in
                // the grid's column order.
                _row = _uc_dgv_tab.Rows.Add(new object[] {  item.supporting_document_reference,
                                                            item.supporting_document_description,
                                                            item.external_document_location});
                // The row Tag holds the model object, so a selected row can be traced back to the
                // exact list entry.
                _uc_dgv_tab.Rows[_row].Tag = item;
            }
            // Grid settings are applied after the rows are in place.
            pr_v_uc_dgv_nach_load_einstellen(_uc_dgv_tab, null);

            _uc_dgv_tab = null;
            _tp = null;
        }
        /// <summary>
        /// Fills the invoice notes grid with one row per note: its subject code and the note text
        /// passed through cls_texte.p_f_dgv_text_aufbereiten.
        /// </summary>
        private void pr_v_vorbefuellen_BG_01_INVOICE_NOTES() {
            cls_startwerte.p_v_default();
            ns_bits_controls.uc_dgv _uc_dgv_tab = null;
            TabPage? _tp = null;
            int _row = 0;


            ((TreeNode)trv.Nodes["cls_BG_01_INVOICE_NOTE"]).Checked = true;
            _tp = null;
            _tp = (TabPage)tabs.Controls["cls_BG_01_INVOICE_NOTE"];

            _uc_dgv_tab = null;
            _uc_dgv_tab = pr_f_uc_dgv_aus_tabpage(_tp, "");
            if (_uc_dgv_tab.Tag == null)
            {
                _uc_dgv_tab.Tag = p_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES;
            }

            foreach (cls_BG_01_INVOICE_NOTE item in p_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES)
            {
                _row = 0;
                _row = _uc_dgv_tab.Rows.Add(new object[] {item.subject_code,
                    cls_texte.p_f_dgv_text_aufbereiten(item.note) });
                _uc_dgv_tab.Rows[_row].Tag = item;
            }
            // Only the subject code column gets top-left alignment. The note column keeps its own
            // style.
            _uc_dgv_tab.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;

            pr_v_uc_dgv_nach_load_einstellen(_uc_dgv_tab, null);

            _uc_dgv_tab = null;
            _tp = null;
        }
        private void pr_v_vorbefuellen_BG_02_PROCESS_CONTROL() {
            cls_startwerte.p_v_default();
            string? _modus = null;

            ((TreeNode)trv.Nodes["cls_BG_02_PROCESS_CONTROL"]).Checked = true;


            if (
                !String.IsNullOrEmpty(p_BG_00_INVOICE.BG_02_PROCESS_CONTROL.business_process_type)
                )
            {
                _modus = string.Empty;
            }
            else if (
                    !String.IsNullOrEmpty(p_BG_00_INVOICE.BG_02_PROCESS_CONTROL.specification_identifier)
                )
            {
                _modus = string.Empty;
            }
        }
        private void pr_v_vorbefuellen_BG_03_PRECEDING_INVOICE_REFERENCE() {
            cls_startwerte.p_v_default();
            string? _modus = null;

            _modus = string.Empty;
            foreach (cls_BG_03_PRECEDING_INVOICE_REFERENCE item in p_BG_00_INVOICE.p_liste_BG_03_PRECEDING_INVOICE_REFERENCE)
            {

            }
        }
        /// <summary>
        /// Shows the payee section. The node's Tag must be a cls_tn_tp_tag, whose p_tlp panel is
        /// passed to the field-hiding routine before the section is displayed.
        /// </summary>
        private void pr_v_vorbefuellen_BG_10_PAYEE() {
            cls_startwerte.p_v_default();
            ((TreeNode)trv.Nodes["cls_BG_10_PAYEE"]).Checked = true;

            // A null Tag or a Tag of any other type makes this line throw, since the cast result
            // is dereferenced directly.
            pr_v_felder_ausblenden_zahlungsempfaenger(((cls_tn_tp_tag)(((TreeNode)trv.Nodes["cls_BG_10_PAYEE"]).Tag)).p_tlp);

            // Hiding runs before display, so the displayed panel already reflects the hidden
            // fields.
            pr_v_tb_pruefen_und_anzeigen((TreeNode)trv.Nodes["cls_BG_10_PAYEE"]);
        }
        private void pr_v_vorbefuellen_BG_11_INVOICEE() {
            cls_startwerte.p_v_default();
            string? _modus = null;


            _modus = string.Empty;
        }
        /// <summary>
        /// Same pattern as the payee: tick the node, hide fields on the node's panel, then display.
        /// Here the field-hiding routine is the one for the tax representative.
        /// </summary>
        private void pr_v_vorbefuellen_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY() {
            cls_startwerte.p_v_default();
            ((TreeNode)trv.Nodes["cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY"]).Checked = true;

            pr_v_felder_ausblenden_steuervertreter(((cls_tn_tp_tag)(((TreeNode)trv.Nodes["cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY"]).Tag)).p_tlp);

            pr_v_tb_pruefen_und_anzeigen((TreeNode)trv.Nodes["cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY"]);
        }
        /// <summary>
        /// Same tick, hide and display sequence, using the delivery field-hiding routine on the
        /// delivery node's panel.
        /// </summary>
        private void pr_v_vorbefuellen_BG_13_DELIVERY_INFORMATION() {
            cls_startwerte.p_v_default();
            ((TreeNode)trv.Nodes["cls_BG_13_DELIVERY_INFORMATION"]).Checked = true;

            pr_v_felder_ausblenden_lieferinformationen(((cls_tn_tp_tag)(((TreeNode)trv.Nodes["cls_BG_13_DELIVERY_INFORMATION"]).Tag)).p_tlp);

            pr_v_tb_pruefen_und_anzeigen((TreeNode)trv.Nodes["cls_BG_13_DELIVERY_INFORMATION"]);
        }
        /// <summary>
        /// Flattens each payment instruction into grid rows, one per payment channel. Columns that
        /// are empty in every row are then hidden, and the last visible column is stretched.
        /// </summary>
        private void pr_v_vorbefuellen_BG_16_PAYMENT_INSTRUCTION() {
            cls_startwerte.p_v_default();
            ns_bits_controls.uc_dgv _uc_dgv_tab = null;
            List<cls_konto_daten>? _kontos = null;
            cls_konto_daten? _konto = null;
            TabPage? _tp = null;

            string[]? _ausgabe = null;
            int _row = 0;
            int _anzahl_zeilen = 0;
            bool _leer = false;

            int _i = 0;

            ((TreeNode)trv.Nodes["cls_BG_16_PAYMENT_INSTRUCTION"]).Checked = true;

            _tp = null;
            _tp = (TabPage)tabs.Controls["cls_BG_16_PAYMENT_INSTRUCTION"];

            _uc_dgv_tab = null;
            _uc_dgv_tab = pr_f_uc_dgv_aus_tabpage(_tp, "");
            if (_uc_dgv_tab.Tag == null)
            {
                _uc_dgv_tab.Tag = p_BG_00_INVOICE.p_liste_BG_16_PAYMENT_INSTRUCTIONS;
            }

            // Example: an instruction with two credit transfers and a direct debit mandate gives
            // three rows, and all three are tagged with the same instruction. An instruction with
            // no transfers, no card number and no mandate adds no rows.
            foreach (var _item in p_BG_00_INVOICE.p_liste_BG_16_PAYMENT_INSTRUCTIONS)
            {
                _kontos = null;
                // A new list is made for each instruction so that channels from one instruction
                // never carry over into the next.
                _kontos = new List<cls_konto_daten>();

                // Each credit transfer becomes its own row, copying the instruction-level means
                // code, text and remittance information alongside the account fields.
                if (_item.p_liste_BG_17_CREDIT_TRANSFERS.Count != 0)
                {
                    foreach (var _credit in _item.p_liste_BG_17_CREDIT_TRANSFERS)
                    {
                        _konto = null;
                        _konto = new cls_konto_daten();
                        _kontos.Add(_konto);

                        _konto.p_means_type_code = _item.means_type_code;
                        _konto.p_means_text = _item.means_text;
                        _konto.p_remittance_information = _item.remittance_information;

                        _konto.p_account_name = _credit.account_name;
                        _konto.p_account_identifier = _credit.account_identifier;
                        _konto.p_service_provider_identifier = _credit.service_provider_identifier;
                    }
                }

                // At most one card row per instruction, and only when the primary account number
                // is filled. The holder name alone does not produce a row.
                if (!string.IsNullOrEmpty(_item.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number))
                {
                    _konto = null;
                    _konto = new cls_konto_daten();
                    _kontos.Add(_konto);

                    _konto.p_means_type_code = _item.means_type_code;
                    _konto.p_means_text = _item.means_text;
                    _konto.p_remittance_information = _item.remittance_information;

                    _konto.p_primary_account_number = _item.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number;
                    _konto.p_holder_name = _item.BG_18_PAYMENT_CARD_INFORMATION.holder_name;

                }

                // A direct debit row needs a mandate reference. Creditor and debited account
                // values are shown only alongside it.
                if (!string.IsNullOrEmpty(_item.BG_19_DIRECT_DEBIT.mandate_reference_identifier))
                {
                    _konto = null;
                    _konto = new cls_konto_daten();
                    _kontos.Add(_konto);

                    _konto.p_means_type_code = _item.means_type_code;
                    _konto.p_means_text = _item.means_text;
                    _konto.p_remittance_information = _item.remittance_information;

                    _konto.p_mandate_reference_identifier = _item.BG_19_DIRECT_DEBIT.mandate_reference_identifier;
                    _konto.p_bank_assigned_creditor_identifier = _item.BG_19_DIRECT_DEBIT.bank_assigned_creditor_identifier;
                    _konto.p_debited_account_identifier = _item.BG_19_DIRECT_DEBIT.debited_account_identifier;
                }

                // Null properties become null cells, which the column-hiding pass below treats as
                // empty.
                foreach (var _konto_daten in _kontos)
                {
                    #region "DataGridView"
                    _ausgabe = null;
                    // Each row has twelve cells, in the order of the grid's columns. The second
                    // cell is the name of the means type code in pc_enum.payment_means_type_codes.
                    // A code that is not numeric leaves that cell empty. Enum.GetName gives
                    // null for a number the enum does not define, and that cell then stays empty.
                    _ausgabe = new string[] {_konto_daten.p_means_type_code,
                    int.TryParse(_konto_daten.p_means_type_code ?? "0", out int _code) ? Enum.GetName(typeof(pc_enum.payment_means_type_codes), _code) : null,
                    _konto_daten.p_means_text,
                    _konto_daten.p_remittance_information,
                    _konto_daten.p_account_name,
                    _konto_daten.p_account_identifier,
                    _konto_daten.p_service_provider_identifier,
                    _konto_daten.p_primary_account_number,
                    _konto_daten.p_holder_name,
                    _konto_daten.p_mandate_reference_identifier,
                    _konto_daten.p_bank_assigned_creditor_identifier,
                    _konto_daten.p_debited_account_identifier};

                    _row = 0;
                    // The string array is passed as the params object array, so each of the twelve
                    // strings lands in its own cell.
                    _row = _uc_dgv_tab.Rows.Add(_ausgabe);
                    // The row Tag is the instruction itself, not the flattened cls_konto_daten.
                    _uc_dgv_tab.Rows[_row].Tag = _item;

                    #endregion
                }
            }

            #region "nicht benutzte Spalten ausblenden"
            _anzahl_zeilen = 0;
            _anzahl_zeilen = _uc_dgv_tab.Columns.Count;
            // A column is hidden when no row has a non-empty value in it. Example: with only
            // credit transfers, columns 7 to 11 (card and debit) are all empty and get hidden.
            foreach (DataGridViewColumn _column in _uc_dgv_tab.Columns)
            {
                _leer = true;
                foreach (DataGridViewRow item in _uc_dgv_tab.Rows)
                {
                    // Cells are read by column name, and Convert.ToString turns a null value into
                    // an empty string, so null and "" both count as empty.
                    if (!String.IsNullOrEmpty(Convert.ToString(item.Cells[_column.Name].Value)))
                    {
                        _leer = false;
                        break;
                    }
                }

                if (_leer)
                {
                    _column.Visible = false;
                    _anzahl_zeilen--;
                }

            }
            #endregion

            // With no rows, every column was just hidden, and the whole grid is hidden instead of
            // being set up.
            if (_uc_dgv_tab.Rows.Count > 0)
            {
                pr_v_uc_dgv_nach_load_einstellen(_uc_dgv_tab, null);

                _row = 0;
                _row = _uc_dgv_tab.Columns.Count - 1;
                // Scans from the rightmost column leftward and gives Fill to the first visible
                // one, so that column takes the remaining width. In the credit-transfer-only
                // example this is column 6, the service provider identifier.
                for (_i = _row; _i >= 0; _i--)
                {
                    if (!_uc_dgv_tab.Columns[_i].Visible)
                    {
                        continue;
                    }
                    _uc_dgv_tab.Columns[_i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    break;
                }
                _i = 0;
            }
            else
            {
                _uc_dgv_tab.Hide();
            }

            _uc_dgv_tab = null;
            _tp = null;
        }
        /// <summary>
        /// Fills the allowance grid with one row per allowance. All amounts are shown with a
        /// leading minus sign because allowances reduce the total.
        /// </summary>
        private void pr_v_vorbefuellen_BG_20_DOCUMENT_LEVEL_ALLOWANCE() {
            cls_startwerte.p_v_default();
            ns_bits_controls.uc_dgv _uc_dgv_tab = null;
            TabPage? _tp = null;
            string? _reason = null;
            string? _percentage = null;
            string? _base_amount = null;
            string? _tax_category = null;
            string? _tax_rate = null;
            string? _amount = null;
            int _row = 0;

            ((TreeNode)trv.Nodes["cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE"]).Checked = true;

            _tp = null;
            _tp = (TabPage)tabs.Controls["cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE"];

            _uc_dgv_tab = null;
            _uc_dgv_tab = pr_f_uc_dgv_aus_tabpage(_tp, "");
            if (_uc_dgv_tab.Tag == null)
            {
                _uc_dgv_tab.Tag = p_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES;
            }

            foreach (cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE item in p_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES)
            {
                _reason = string.Empty;
                _percentage = string.Empty;
                _base_amount = string.Empty;
                _tax_category = string.Empty;
                _tax_rate = string.Empty;
                _amount = string.Empty;

                _reason = string.Empty;
                // The reason text is used when present, otherwise zgf_description. If both are
                // empty the reason cell stays empty.
                if (!string.IsNullOrEmpty(item.reason))
                {
                    _reason = cls_texte.p_f_dgv_text_aufbereiten(item.reason);
                }
                else if (!string.IsNullOrEmpty(item.zgf_description))
                {
                    _reason = cls_texte.p_f_dgv_text_aufbereiten(item.zgf_description);
                }

                // Percentage and VAT rate are shown exactly as stored. Only the base amount and
                // the amount go through currency formatting.
                _percentage = item.percentage;
                _base_amount = cls_texte.p_f_string_als_zahl_formatierung_waehrung(item.base_amount);
                // The tax category cell is always empty in this grid.
                _tax_category = string.Empty;
                _tax_rate = item.vat_rate;
                _amount = string.Empty;
                // item.amount must not be null because Trim is called on it. Example: "25.00" gets
                // a "-" put in front of its formatted form, while "-25.00" is only formatted, so
                // the minus sign is never doubled.
                if (item.amount.Trim().StartsWith("-"))
                {
                    _amount = cls_texte.p_f_string_als_zahl_formatierung_waehrung(item.amount);
                }
                else
                {
                    _amount = '-' + cls_texte.p_f_string_als_zahl_formatierung_waehrung(item.amount);
                }

                _row = 0;
                _row = _uc_dgv_tab.Rows.Add(new object[] {  _reason,
                                                            _percentage,
                                                            _base_amount,
                                                            _tax_category,
                                                            _tax_rate,
                                                            _amount});
                _uc_dgv_tab.Rows[_row].Tag = item;
            }
            // Columns 1 to 5, from percentage through amount, are right-aligned as numbers. Column
            // 0, the reason text, keeps its default alignment.
            _uc_dgv_tab.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _uc_dgv_tab.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _uc_dgv_tab.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _uc_dgv_tab.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _uc_dgv_tab.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            pr_v_uc_dgv_nach_load_einstellen(_uc_dgv_tab, null);

            _uc_dgv_tab = null;
            _tp = null;
        }
        /// <summary>
        /// Fills the charge grid with one row per document-level charge, using the same six columns
        /// and reason fallback as the allowance grid.
        /// </summary>
        private void pr_v_vorbefuellen_BG_21_DOCUMENT_LEVEL_CHARGE() {
            cls_startwerte.p_v_default();
            ns_bits_controls.uc_dgv _uc_dgv_tab = null;
            TabPage? _tp = null;
            string? _reason = null;
            string? _percentage = null;
            string? _base_amount = null;
            string? _tax_category = null;
            string? _tax_rate = null;
            string? _amount = null;
            int _row = 0;

            ((TreeNode)trv.Nodes["cls_BG_21_DOCUMENT_LEVEL_CHARGE"]).Checked = true;

            _tp = null;
            _tp = (TabPage)tabs.Controls["cls_BG_21_DOCUMENT_LEVEL_CHARGE"];

            _uc_dgv_tab = null;
            _uc_dgv_tab = pr_f_uc_dgv_aus_tabpage(_tp, "");
            if (_uc_dgv_tab.Tag == null)
            {
                _uc_dgv_tab.Tag = p_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES;
            }

            foreach (cls_BG_21_DOCUMENT_LEVEL_CHARGE item in p_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES)
            {
                _reason = string.Empty;
                _percentage = string.Empty;
                _base_amount = string.Empty;
                _tax_category = string.Empty;
                _tax_rate = string.Empty;
                _amount = string.Empty;

                _reason = string.Empty;
                if (!string.IsNullOrEmpty(item.reason))
                {
                    _reason = cls_texte.p_f_dgv_text_aufbereiten(item.reason);
                }
                else if (!string.IsNullOrEmpty(item.zgf_description))
                {
                    _reason = cls_texte.p_f_dgv_text_aufbereiten(item.zgf_description);
                }

                _percentage = item.percentage;
                _base_amount = cls_texte.p_f_string_als_zahl_formatierung_waehrung(item.base_amount);
                _tax_category = string.Empty;
                _tax_rate = item.vat_rate;
                _amount = string.Empty;
                // The amount is formatted as stored, with no minus sign added as the allowance
                // grid does.
                if (item.amount.Trim().StartsWith("-"))
                {
                    _amount = cls_texte.p_f_string_als_zahl_formatierung_waehrung(item.amount);
                }
                else
                {
                    _amount = cls_texte.p_f_string_als_zahl_formatierung_waehrung(item.amount);
                }

                _row = 0;
                _row = _uc_dgv_tab.Rows.Add(new object[] {  _reason,
                                                            _percentage,
                                                            _base_amount,
                                                            _tax_category,
                                                            _tax_rate,
                                                            _amount});
                _uc_dgv_tab.Rows[_row].Tag = item;
            }
            _uc_dgv_tab.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _uc_dgv_tab.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _uc_dgv_tab.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _uc_dgv_tab.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _uc_dgv_tab.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            pr_v_uc_dgv_nach_load_einstellen(_uc_dgv_tab, null);

            _uc_dgv_tab = null;
            _tp = null;
        }
        /// <summary>
        /// Builds the totals table row by row in a fixed order: line total, charges, allowances,
        /// net total, each VAT rate, VAT total, grand total, prepaid amount and amount due.
        /// </summary>
        private void pr_v_vorbefuellen_BG_22_DOCUMENT_TOTALS() {
            cls_startwerte.p_v_default();
            ns_bits_controls.uc_dgv _uc_dgv_tab = null;
            TabPage? _tp = null;

            string[]? _paskalbetrag = null;
            List<string[]>? _vats = null;

            _tp = null;
            _tp = (TabPage)tabs.Controls["cls_BG_22_DOCUMENT_TOTALS"];

            _uc_dgv_tab = null;
            // The grid Tag is not set here, because these rows are computed summaries rather than
            // entries of a model list.
            _uc_dgv_tab = pr_f_uc_dgv_aus_tabpage(_tp, "");

            _paskalbetrag = null;
            // Each cls_ausgabetabellen builder returns a row array, or null to leave that row out.
            _paskalbetrag = cls_ausgabetabellen.p_f_gesamt_betraege_positionssumme_bzw_gesamt_netto(p_BG_00_INVOICE, false);
            if (_paskalbetrag != null)
            {
                _uc_dgv_tab.Rows.Add(_paskalbetrag);
            }

            _paskalbetrag = null;
            _paskalbetrag = cls_ausgabetabellen.p_f_gesamt_betraege_zuschlaege(p_BG_00_INVOICE, false);
            if (_paskalbetrag != null)
            {
                _uc_dgv_tab.Rows.Add(_paskalbetrag);
            }

            _paskalbetrag = null;
            _paskalbetrag = cls_ausgabetabellen.p_f_gesamt_betraege_abschlaege(p_BG_00_INVOICE, false);
            if (_paskalbetrag != null)
            {
                _uc_dgv_tab.Rows.Add(_paskalbetrag);
            }

            _paskalbetrag = null;
            _paskalbetrag = cls_ausgabetabellen.p_f_gesamt_betraege_gesamt_netto(p_BG_00_INVOICE, false);
            if (_paskalbetrag != null)
            {
                _uc_dgv_tab.Rows.Add(_paskalbetrag);
            }

            _vats = null;
            // The per-VAT builder returns a list, giving one row for each entry it produces.
            _vats = cls_ausgabetabellen.p_f_gesamt_betraege_mwst_einzeln(p_BG_00_INVOICE, false);
            if (_vats != null)
            {
                foreach (var _item in _vats)
                {
                    _uc_dgv_tab.Rows.Add(_item);
                }
            }

            _paskalbetrag = null;
            // Only the VAT total builder also receives p_zugferd_descriptor.
            _paskalbetrag = cls_ausgabetabellen.p_f_gesamt_betraege_mwst_gesamt(p_BG_00_INVOICE,p_zugferd_descriptor, false);
            if (_paskalbetrag != null)
            {
                _uc_dgv_tab.Rows.Add(_paskalbetrag);
            }

            _paskalbetrag = null;
            _paskalbetrag = cls_ausgabetabellen.p_f_gesamt_betraege_gesamtbetrag(p_BG_00_INVOICE, false);
            if (_paskalbetrag != null)
            {
                _uc_dgv_tab.Rows.Add(_paskalbetrag);
            }

            _paskalbetrag = null;
            _paskalbetrag = cls_ausgabetabellen.p_f_gesamt_betraege_erhaltene_vorauszahlung(p_BG_00_INVOICE, false);
            if (_paskalbetrag != null)
            {
                // An empty row is added first as a visual gap before the prepaid amount. The first
                // child of the totals tab's tree node is then ticked, which requires _tp.Tag to be
                // a cls_tn_tp_tag whose tree node has at least one child.
                _uc_dgv_tab.Rows.Add();
                _uc_dgv_tab.Rows.Add(_paskalbetrag);

                ((cls_tn_tp_tag)_tp.Tag).p_treenode.Nodes[0].Checked = true;
            }

            _paskalbetrag = null;
            // The amount due row is added last, after the prepaid amount when that row exists.
            _paskalbetrag = cls_ausgabetabellen.p_f_gesamt_betraege_zu_zahlender_betrag(p_BG_00_INVOICE, false);
            if (_paskalbetrag != null)
            {
                _uc_dgv_tab.Rows.Add(_paskalbetrag);
            }


            // Column 0 holds the labels and is sized to its content, while column 1 holds the
            // amounts, right-aligned and taking the remaining width.
            _uc_dgv_tab.AutoResizeColumn(0);
            _uc_dgv_tab.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _uc_dgv_tab.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // The grid is made visible explicitly, so the totals tab shows its table even if the
            // grid was hidden before.
            _uc_dgv_tab.Show();

            pr_v_uc_dgv_nach_load_einstellen(_uc_dgv_tab, null);
            _uc_dgv_tab = null;
            _tp = null;
            _vats = null;
            _paskalbetrag = null;
        }
    }

}
