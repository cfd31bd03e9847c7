/*
 * Reads the VAT details of one invoice line from an XML node: category code, rate, a tax type code
 * and an exemption reason. The constructor stores the cls_rechnung_02 that receives every property
 * write, together with the owning invoice line. p_f_analysieren then fills each still-empty field
 * from the node's descendant list, trying a more specific source before a generic key. Whatever
 * nodes remain are passed to cls_meldungen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace ns_er_viewer
{
    class cls_BG_30_INVOICE_LINE_VAT_INFORMATION
    {
        #region ZUGFeRD

        #region Properties BT

        /// <summary>
        /// Each set forwards the value, the column name and this object to
        /// pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3. The constructor must therefore have
        /// stored a receiver before any assignment.
        /// </summary>
        string pr_item_vat_category_code = null; private protected string bt_151 = "Der Code der für den in Rechnung gestellten Posten geltenden Umsatzsteuerkategorie. Anmerkung: Folgende Codes aus der Codeliste UNTDID 5305 müssen verwendet werden:"; public string item_vat_category_code { get => pr_item_vat_category_code; set { pr_item_vat_category_code = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("item_vat_category_code", value, this); } }
        string pr_item_vat_rate = null; private protected string bt_152 = "Der für den in Rechnung gestellten Posten geltende und als Prozentsatz angegebene Umsatzsteuersatz. Anmerkung: Ein Umsatzsteuersatz von 0 Prozent wird für Kalkulationszwecke auch dann angewandt, wenn der Posten außerhalb der Reichweite der Umsatzsteuer ist."; public double item_vat_rate_dbl { get; set; } = 0; public string item_vat_rate { get => pr_item_vat_rate; set { pr_item_vat_rate = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("item_vat_rate", value, this); } }
        /// <summary>
        /// Has no BT text of its own. p_f_analysieren fills it from typecode or, failing that, from
        /// taxscheme, and records it under number 151.
        /// </summary>
        string pr_zgf_type_code = null; public string zgf_type_code { get => pr_zgf_type_code; set { pr_zgf_type_code = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_type_code", value, this);} }
        string pr_zgf_exemption_reason = null; public string zgf_exemption_reason { get => pr_zgf_exemption_reason; set { pr_zgf_exemption_reason = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_exemption_reason", value, this); } }

        #endregion Properties BT

        #region Properties pr_

        private cls_rechnung_02 pr_rechnung_02 { get; set; } = null;
        private cls_BG_25_INVOICE_LINE pr_parent { get; set; } = null;

        #endregion Properties pr_

        #endregion ZUGFeRD

        #region Properties p_

        /// <summary>
        /// Set true as soon as the analysis body starts, even when no rate is found and false is
        /// returned.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;

        #endregion Properties p_

        #region Methoden

        #region Konstruktor
        
        /// <summary>
        /// Only stores the two references; this group has no nested allowance or charge objects to
        /// create.
        /// </summary>
        internal cls_BG_30_INVOICE_LINE_VAT_INFORMATION(cls_rechnung_02 l_rechnung_02, cls_BG_25_INVOICE_LINE l_parent)
        {

            pr_rechnung_02 = null; pr_rechnung_02 = l_rechnung_02;
            pr_parent = null; pr_parent = l_parent;

            p_wurde_analysiert = false;

        }

        #endregion Konstruktor

        #region f_analysieren

        /// <summary>
        /// Returns true only when a VAT rate (BT-152) was found; a category code alone gives false.
        /// l_index is passed with each BT number to cls_code_spez.p_v_listen_eintrag_v2. Fields
        /// already filled are kept.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node, int l_index)
        {
            cls_startwerte.p_v_default();

            List<XmlNode>l_liste_xml_nodes = null;
            List<XmlNode> l_liste_xml_nodes_tmp = null;
            int anzahl_nodes = 0;
            bool l_f_node_analysiert = false;

            int _wdh = 0;
            l_f_node_analysiert = false;
            // Single-pass loop. A null node sets the shared stop flag, which makes the next loop
            // skip extraction.
            for (byte i = 1; i == 1; i++)
            {
                _wdh = _wdh + 1;
                if (l_xml_node == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", _wdh)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            for (byte i = 1; i == 1 && cls_statics.p_eigenschaften.p_stop == false; i++)
            {
                p_wurde_analysiert = true;

                #region SPECIFIED_ALLOWANCE_CHARGE

                l_liste_xml_nodes = null;
                l_liste_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                #region ram_SpecifiedLineTradeSettlement_ApplicableSupplyChainTradeTax

                l_liste_xml_nodes_tmp = null;
                // Candidates for BT-151 are id entries. Only one whose parent element name
                // contains taxcategory, in any case, is accepted. For example, an ID under
                // ClassifiedTaxCategory qualifies, while an ID under TaxScheme is skipped.
                l_liste_xml_nodes_tmp = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "id", "");

                anzahl_nodes = 0;
                anzahl_nodes = l_liste_xml_nodes_tmp.Count;
                if (anzahl_nodes > 0)
                {
                    foreach (XmlNode l_XmlNode in l_liste_xml_nodes_tmp)
                    {
                        if (l_XmlNode.ParentNode.LocalName.ToLower().Contains("taxcategory") == false) { continue; }
                        if (string.IsNullOrEmpty(item_vat_category_code)) { item_vat_category_code = l_XmlNode.InnerText; cls_code_spez.p_v_listen_eintrag_v2(151, l_index, "item_vat_category_code", item_vat_category_code, "id - taxcategory", false); cls_xml_code.p_v_xml_node_aus_liste_loeschen(item_vat_category_code, l_liste_xml_nodes, l_XmlNode); }
                        // Stops at the first id under a tax category even if the code was already
                        // set, so later ids under the same kind of parent are never examined.
                        break;
                    }
                }

                #endregion
                #region BT-151 - item_vat_category_code

                // Fallback when no tax category id supplied the code.
                if (string.IsNullOrEmpty(item_vat_category_code)) { item_vat_category_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "category", true); cls_code_spez.p_v_listen_eintrag_v2(151, l_index, "item_vat_category_code", item_vat_category_code, "category", false); ; }
                #endregion
                #region BT-152 - Item_vat_rate

                // item_vat_rate_dbl is converted here because the setter keeps only the text. If
                // no percent entry yields text, the method returns false.
                if (string.IsNullOrEmpty(item_vat_rate)) { item_vat_rate = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "percent", true); cls_code_spez.p_v_listen_eintrag_v2(152, l_index, "item_vat_rate", item_vat_rate, "percent", false); item_vat_rate_dbl = cls_konvertierung.p_f_text_zu_double(item_vat_rate); }
                #endregion
                
                #region BT-151, BT-118, BT-103, BT-96 - zgf_type_code

                // BT-118, BT-151 (.1.3.7.3)
                if (string.IsNullOrEmpty(zgf_type_code)) { zgf_type_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "typecode", true); cls_code_spez.p_v_listen_eintrag_v2(151, l_index, "zgf_type_code", zgf_type_code, "typecode", false); ; }

                // BT-103
                if (string.IsNullOrEmpty(zgf_type_code)) { zgf_type_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "taxscheme", true); cls_code_spez.p_v_listen_eintrag_v2(151, l_index, "zgf_type_code", zgf_type_code, "taxscheme", false); ; }

                // BT-96
                if (string.IsNullOrEmpty(zgf_exemption_reason)) { zgf_exemption_reason = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "exemptionreason", true); cls_code_spez.p_v_listen_eintrag_v2(151, l_index, "zgf_exemption_reason", zgf_exemption_reason, "exemptionreason", false); ; }

                #endregion
                #endregion SPECIFIED_ALLOWANCE_CHARGE

                if (string.IsNullOrEmpty(item_vat_rate) == false) { l_f_node_analysiert = true; }
            }

            // Runs even when the stop flag skipped extraction. It passes the remaining list to
            // cls_meldungen and then clears the locals.
            for (byte i = 1; i == 1; i++)
            {
                cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_liste_xml_nodes);

                l_liste_xml_nodes = null;
                l_liste_xml_nodes_tmp = null;
            }

            return l_f_node_analysiert;
        }

        #endregion f_analysieren

        #endregion Methoden

    }
}
