/*
 * Reads the price part of one invoice line from an XML node: net price, discount, gross price,
 * base quantity with its unit code, and any price-level allowances and charges. The constructor
 * links the object to a cls_rechnung_02 and to the owning cls_BG_25_INVOICE_LINE. p_f_analysieren
 * then fills each field from the node's descendant list. It tries several element keys per field
 * in a fixed order and keeps the first non-empty result. Any allowancecharge children go to
 * pr_v_allowances_charges. Every string property setter also passes the new value to
 * pr_rechnung_02, so each assignment made during analysis is forwarded at once. Nodes left in the
 * working list at the end go to cls_meldungen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace ns_er_viewer
{
    class cls_BG_29_INVOICE_LINE_PRICE_DETAILS
    {
        #region ZUGFeRD

        #region Properties BT
        
        /// <summary>
        /// Every set stores the text and forwards it, with its column name and this object, to
        /// pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3. That includes null or an empty lookup
        /// result, so pr_rechnung_02 must already be set. The setter does not update net_price_dbl;
        /// p_f_analysieren converts the text separately after each assignment. The four properties
        /// below follow the same pattern.
        /// </summary>
        string pr_net_price = null; private protected string bt_146 = "Der Preis eines Postens, ohne Umsatzsteuer, nach Abzug des für diese Rechnungsposition geltenden Rabatts. Anmerkung: Item net price muss gleich Item gross price abzüglich Item price discount sein."; public double net_price_dbl { get; set; } = 0; public string net_price { get => pr_net_price; set { pr_net_price = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("net_price", value, this); } }
        string pr_price_discount = null; private protected string bt_147 = "Der gesamte zur Berechnung des Netto-Postenpreises vom Brutto-Postenpreis subtrahierte Rabatt. Anmerkung: Nur anzugeben, wenn der Nachlass pro Verpackungseinheit gegeben wird und nicht in den Item gross price inkludiert ist."; public double price_discount_dbl { get; set; } = 0; public string price_discount { get => pr_price_discount; set { pr_price_discount = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("price_discount", value, this); } }
        string pr_gross_price = null; private protected string bt_148 = "Der Postenpreis ohne Umsatzsteuer vor Abzug des Postenpreisrabatts."; public double gross_price_dbl { get; set; } = 0; public string gross_price { get => pr_gross_price; set { pr_gross_price = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("gross_price", value, this); } }
        string pr_price_base_quantity = null; private protected string bt_149 = "Die Anzahl von Einheiten, für die der Postenpreis gilt."; public double price_base_quantity_dbl { get; set; } = 0; public string price_base_quantity { get => pr_price_base_quantity; set { pr_price_base_quantity = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("price_base_quantity", value, this); } }
        /// <summary>
        /// This is the only price field without a _dbl counterpart. p_f_analysieren fills it by an
        /// XPath query on the original node rather than from the working list.
        /// </summary>
        string pr_price_base_quantity_unit_of_measure_code = null; private protected string bt_150 = "Der Code der zu Grunde gelegten Maßeinheit. Die Maßeinheit der Item price base quantity unit of measure sollte gleich der Maßeinheit der in Rechnung gestellten Menge (BT-130) sein."; public string price_base_quantity_unit_of_measure_code { get => pr_price_base_quantity_unit_of_measure_code; set { pr_price_base_quantity_unit_of_measure_code = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("price_base_quantity_unit_of_measure_code", value, this); } }

        #endregion Properties BT

        #region Properties pr_

        /// <summary>
        /// Receives every property write. It is set only in the constructor.
        /// </summary>
        private cls_rechnung_02 pr_rechnung_02 { get; set; } = null;
        /// <summary>
        /// The owning invoice line. p_f_analysieren also writes the BT-132 order line reference
        /// into it.
        /// </summary>
        private cls_BG_25_INVOICE_LINE pr_parent { get; set; } = null;

        #endregion Properties pr_

        #region Properties BG, GC

        /// <summary>
        /// Created in the constructor with group number 29. p_f_analysieren and
        /// pr_v_allowances_charges never replace it; parsed entries go to the lists below instead.
        /// </summary>
        internal cls_BG_INVOICE_LINE_PRICE_ALLOWANCE PRICE_ALLOWANCE { get; set; } = null;
        internal cls_BG_INVOICE_LINE_PRICE_CHARGE PRICE_CHARGE { get; set; } = null;
        /// <summary>
        /// Filled by pr_v_allowances_charges in parse order. The current Count is passed as the
        /// next entry's index, so the indices run 0, 1, 2.
        /// </summary>
        internal List<cls_BG_INVOICE_LINE_PRICE_ALLOWANCE> p_liste_PRICE_ALLOWANCES { get; set; } = null;
        internal List<cls_BG_INVOICE_LINE_PRICE_CHARGE> p_liste_PRICE_CHARGES { get; set; } = null;

        #endregion Properties BG

        #region Properties zgf

        /// <summary>
        /// Scratch slots. pr_v_allowances_charges replaces them with a new object for every
        /// indicator node it handles, so afterwards they hold the last allowance or charge tried,
        /// whether or not it was added to a list.
        /// </summary>
        internal cls_BG_INVOICE_LINE_PRICE_ALLOWANCE zgf_PRICE_ALLOWANCE { get; set; } = null;
        internal cls_BG_INVOICE_LINE_PRICE_CHARGE zgf_PRICE_CHARGE { get; set; } = null;

        #endregion Properties zgf

        #endregion ZUGFeRD

        #region Properties p_

        /// <summary>
        /// Set true as soon as the analysis body starts, even when no net price is found and false
        /// is returned.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;

        #endregion Properties p_

        #region Methoden

        #region Konstruktor

        /// <summary>
        /// Both references are stored before any property is assigned, so the setters have a
        /// receiver. The allowance and charge placeholders get group number 29, and the lists start
        /// empty rather than null.
        /// </summary>
        internal cls_BG_29_INVOICE_LINE_PRICE_DETAILS(cls_rechnung_02 l_rechnung_02, cls_BG_25_INVOICE_LINE l_parent)
        {

            pr_rechnung_02 = null; pr_rechnung_02 = l_rechnung_02;
            pr_parent = null; pr_parent = l_parent;

            PRICE_ALLOWANCE = null; PRICE_ALLOWANCE = new cls_BG_INVOICE_LINE_PRICE_ALLOWANCE(l_rechnung_02, l_parent, 29);
            PRICE_CHARGE = null; PRICE_CHARGE = new cls_BG_INVOICE_LINE_PRICE_CHARGE(l_rechnung_02, l_parent, 29);
            p_liste_PRICE_ALLOWANCES = null; p_liste_PRICE_ALLOWANCES = new List<cls_BG_INVOICE_LINE_PRICE_ALLOWANCE>();
            p_liste_PRICE_CHARGES = null; p_liste_PRICE_CHARGES = new List<cls_BG_INVOICE_LINE_PRICE_CHARGE>();

            zgf_PRICE_ALLOWANCE = null; zgf_PRICE_ALLOWANCE = new cls_BG_INVOICE_LINE_PRICE_ALLOWANCE(l_rechnung_02, l_parent, 29);
            zgf_PRICE_CHARGE = null; zgf_PRICE_CHARGE = new cls_BG_INVOICE_LINE_PRICE_CHARGE(l_rechnung_02, l_parent, 29);
            p_wurde_analysiert = false;

        }

        #endregion Konstruktor

        #region f_analysieren

        /// <summary>
        /// Returns true only when a net price (BT-146) was found; a gross price, discount or
        /// quantity alone gives false. l_parent_index is passed with the BT number to every
        /// cls_code_spez.p_v_listen_eintrag_v2 call. Every lookup is guarded by IsNullOrEmpty, so
        /// fields already set, for example by an earlier call, are left unchanged.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node, int l_parent_index)
        {
            cls_startwerte.p_v_default();

            List<XmlNode> liste_xml_nodes_tmp_01 = null;
            List<XmlNode> liste_xml_nodes_tmp_02 = null;
            List<XmlNode> l_liste_xml_nodes = null;
            XmlNode _xml_node = null;
            int anzahl_child_nodes = 0;

            int l_anzahl_allowances_charges = 0;
            bool l_f_node_analysiert = false;

            int _wdh = 0;
            l_f_node_analysiert = false;
            // Single-pass loop, so that break can leave it. A null node sets the shared stop flag
            // through cls_stop.p_f_err, with _wdh (1 here) as its detail text.
            for (byte i = 1; i == 1; i++)
            {
                _wdh = _wdh + 1;
                if (l_xml_node == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", _wdh)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            // Runs once, and only while the shared stop flag is false. A stop set above or earlier
            // skips all extraction, and the method returns false.
            for (byte i = 1; i == 1 && cls_statics.p_eigenschaften.p_stop == false; i++)
            {
                p_wurde_analysiert = true;

                liste_xml_nodes_tmp_01 = null;
                // Working list of the node's descendants. It is passed by ref to the lookup
                // helpers, and whatever remains in it at the end goes to
                // cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet.
                liste_xml_nodes_tmp_01 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                #region PRICE_DETAILS

                #region BT-146

                #region BT-146

                // First choice for BT-146 is a priceamount entry in the working list. The text is
                // converted to net_price_dbl right after, because the setter does not do it.
                if (string.IsNullOrEmpty(net_price)) { net_price = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref liste_xml_nodes_tmp_01, "priceamount", true); cls_code_spez.p_v_listen_eintrag_v2(146, l_parent_index, "net_price", net_price, "priceamount", false); net_price_dbl = cls_konvertierung.p_f_text_zu_double(net_price); }

                #endregion BT-146

                #region BT-146 -- ZUGFeRD 1.0  -- Item net price  -- CII_SchemaZUG_FeRD10.xsd  -- ram_IncludedSupplyChainTradeLineItem_SpecifiedSupplyChainTradeAgreement_NetPriceProductTradePrice

                // Fallback for a layout where the net price sits inside a netprice node. That
                // node's own child list supplies the amount (chargeamount), the base quantity
                // (basisquantity) and any allowancecharge groups.
                if (string.IsNullOrEmpty(net_price))
                {
                    _xml_node = null;
                    _xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref liste_xml_nodes_tmp_01, "netprice", false);

                    if (_xml_node != null)
                    {
                        anzahl_child_nodes = 0;
                        anzahl_child_nodes = _xml_node.ChildNodes.Count;

                        l_liste_xml_nodes = null;
                        l_liste_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(_xml_node);

                        if (string.IsNullOrEmpty(net_price)) { net_price = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "chargeamount", true); cls_code_spez.p_v_listen_eintrag_v2(146, l_parent_index, "net_price", net_price, "chargeamount", false); net_price_dbl = cls_konvertierung.p_f_text_zu_double(net_price); }

                        // A BT-149 value taken here wins. The later basequantity lookup and the
                        // gross price branch skip the field once it is set.
                        if (string.IsNullOrEmpty(price_base_quantity)) { price_base_quantity = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "basisquantity", true); cls_code_spez.p_v_listen_eintrag_v2(149, l_parent_index, "price_base_quantity", price_base_quantity, "basisquantity", false); price_base_quantity_dbl = cls_konvertierung.p_f_text_zu_double(price_base_quantity); };

                        liste_xml_nodes_tmp_02 = null;
                        liste_xml_nodes_tmp_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "allowancecharge", "");

                        l_anzahl_allowances_charges = 0;
                        l_anzahl_allowances_charges = liste_xml_nodes_tmp_02.Count;
                        // Allowances and charges are parsed only when at least one allowancecharge
                        // node exists, which pr_v_allowances_charges requires.
                        if (l_anzahl_allowances_charges > 0)
                        {
                            // PRICE_ALLOWANCE & PRICE_CHARGE
                            pr_v_allowances_charges(l_liste_xml_nodes, liste_xml_nodes_tmp_02, l_parent_index);
                        }

                        // Once every child has been taken, the container itself is dropped from
                        // the working list, so it is not passed on among the leftover nodes at the
                        // end.
                        if (l_liste_xml_nodes.Count == 0) { liste_xml_nodes_tmp_01.Remove(_xml_node); }

                    }

                }

                #endregion BT-146 -- ZUGFeRD 1.0  -- Item net price  -- CII_SchemaZUG_FeRD10.xsd  -- ram_IncludedSupplyChainTradeLineItem_SpecifiedSupplyChainTradeAgreement_NetPriceProductTradePrice

                #endregion BT-146

                #region BT-147

                // The generic key amount comes after the price-specific lookups. The helper
                // receives the list by ref, so which node it sees depends on what those earlier
                // steps left in the list.
                if (string.IsNullOrEmpty(price_discount)) { price_discount = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref liste_xml_nodes_tmp_01, "amount", true); cls_code_spez.p_v_listen_eintrag_v2(147, l_parent_index, "price_discount", price_discount, "amount", true); price_discount_dbl = cls_konvertierung.p_f_text_zu_double(price_discount); }

                #endregion BT-147

                #region BT-148

                _xml_node = null;
                // BT-148 is tried on a baseamount node first, and on a grossprice node only if no
                // baseamount node exists.
                _xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref liste_xml_nodes_tmp_01, "baseamount", false);

                if (_xml_node != null)
                {
                    anzahl_child_nodes = 0;
                    anzahl_child_nodes = _xml_node.ChildNodes.Count;

                    // The child count decides the shape. <BaseAmount>12.50</BaseAmount> has one
                    // text child (count 1), so the amount is read from the working list directly.
                    // A baseamount with two or more children is treated as a container, and
                    // chargeamount is read from inside it.
                    if (anzahl_child_nodes < 2)
                    {
                        if (string.IsNullOrEmpty(gross_price)) { gross_price = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref liste_xml_nodes_tmp_01, "baseamount", false); cls_code_spez.p_v_listen_eintrag_v2(148, l_parent_index, "gross_price", gross_price, "baseamount", true); gross_price_dbl = cls_konvertierung.p_f_text_zu_double(gross_price); }
                    }
                    else
                    {
                        l_liste_xml_nodes = null;
                        l_liste_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(_xml_node);
                        if (string.IsNullOrEmpty(gross_price)) { gross_price = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "chargeamount", false); cls_code_spez.p_v_listen_eintrag_v2(148, l_parent_index, "gross_price", gross_price, "chargeamount", true); gross_price_dbl = cls_konvertierung.p_f_text_zu_double(gross_price); }
                    }
                }
                else
                {

                    _xml_node = null;
                    // Gross price container. Within its children, grossprice is tried before
                    // chargeamount, and basisquantity fills BT-149 if it is still empty.
                    // Allowancecharge groups are parsed the same way as under netprice.
                    _xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref liste_xml_nodes_tmp_01, "grossprice", false);

                    if (_xml_node != null)
                    {
                        anzahl_child_nodes = 0;
                        anzahl_child_nodes = _xml_node.ChildNodes.Count;

                        l_liste_xml_nodes = null;
                        l_liste_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(_xml_node);

                        if (string.IsNullOrEmpty(gross_price)) { gross_price = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "grossprice", true); cls_code_spez.p_v_listen_eintrag_v2(148, l_parent_index, "gross_price", gross_price, "grossprice", true); gross_price_dbl = cls_konvertierung.p_f_text_zu_double(gross_price); }

                        if (string.IsNullOrEmpty(gross_price)) { gross_price = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "chargeamount", true); cls_code_spez.p_v_listen_eintrag_v2(148, l_parent_index, "gross_price", gross_price, "chargeamount", false); gross_price_dbl = cls_konvertierung.p_f_text_zu_double(gross_price); }
                        if (string.IsNullOrEmpty(price_base_quantity)) { price_base_quantity = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "basisquantity", true); cls_code_spez.p_v_listen_eintrag_v2(149, l_parent_index, "price_base_quantity", price_base_quantity, "basisquantity", false); price_base_quantity_dbl = cls_konvertierung.p_f_text_zu_double(price_base_quantity); };

                        liste_xml_nodes_tmp_02 = null;
                        liste_xml_nodes_tmp_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_liste_xml_nodes, "allowancecharge", "");

                        l_anzahl_allowances_charges = 0;
                        l_anzahl_allowances_charges = liste_xml_nodes_tmp_02.Count;
                        if (l_anzahl_allowances_charges > 0)
                        {
                            // PRICE_ALLOWANCE & PRICE_CHARGE
                            pr_v_allowances_charges(l_liste_xml_nodes, liste_xml_nodes_tmp_02, l_parent_index);
                        }

                        // Same step as in the netprice branch: an emptied container is removed so
                        // it is not passed on as a leftover.
                        if (l_liste_xml_nodes.Count == 0) { liste_xml_nodes_tmp_01.Remove(_xml_node); }
                    }
                }

                #endregion BT-148

                #region BT-149

                // Last fallback for BT-149. It reads basequantity from the working list when
                // neither container supplied a quantity.
                if (string.IsNullOrEmpty(price_base_quantity)) { price_base_quantity = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref liste_xml_nodes_tmp_01, "basequantity", true); cls_code_spez.p_v_listen_eintrag_v2(149, l_parent_index, "price_base_quantity", price_base_quantity, "basequantity", false); price_base_quantity_dbl = cls_konvertierung.p_f_text_zu_double(price_base_quantity); }

                #endregion BT-149

                #region BT-150
                // The unit code is filled from the unit attribute of the base quantity node.
                // Keep this in mind when changing the matching.
                if (string.IsNullOrEmpty(price_base_quantity_unit_of_measure_code)) { price_base_quantity_unit_of_measure_code = cls_xml_code.p_f_quantity_unit_code_auslesen(l_xml_node.SelectSingleNode(".//*[local-name()='BasisQuantity' or local-name()='BaseQuantity']")); cls_code_spez.p_v_listen_eintrag_v2(150, l_parent_index, "price_base_quantity_unit_of_measure_code", price_base_quantity_unit_of_measure_code, "unitcode", true); }
                #endregion BT-150

                #region BT-132
                // Writes into the parent invoice line, not into this object. BT-132 is taken from
                // a buyerorderreferenceddocument entry among the price nodes, and only if the
                // parent has no value yet.
                if (string.IsNullOrEmpty(pr_parent.referenced_purchase_order_line_reference)) { pr_parent.referenced_purchase_order_line_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref liste_xml_nodes_tmp_01, "buyerorderreferenceddocument", true); cls_code_spez.p_v_listen_eintrag_v2(132, l_parent_index, "referenced_purchase_order_line_reference", pr_parent.referenced_purchase_order_line_reference, "buyerorderreferenceddocument", false); }
                #endregion BT-132

                #endregion PRICE_DETAILS

                // Success depends on the net price alone.
                if (!string.IsNullOrEmpty(net_price)) { l_f_node_analysiert = true; }
            }

            // Runs whether or not the extraction ran. It passes the remaining working list to
            // cls_meldungen and then clears the locals.
            for (byte i = 1; i == 1; i++)
            {
                cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(liste_xml_nodes_tmp_01);

                liste_xml_nodes_tmp_01 = null;
                liste_xml_nodes_tmp_02 = null;
                l_liste_xml_nodes = null;
                _xml_node = null;
            }

            return l_f_node_analysiert;
        }

        #endregion f_analysieren

        /// <summary>
        /// Sorts the allowancecharge nodes of a netprice or grossprice container into price
        /// allowances and price charges by the text of each node's indicator descendant. Each node
        /// is parsed into a new object, and the parsed nodes are removed from the first list, which
        /// is the container's child list. The second list must not be empty, because the copy list
        /// used by the final removal loop is created only in that case.
        /// </summary>
        private void pr_v_allowances_charges(List<XmlNode> l_liste_xml_nodes_tmp_01, List<XmlNode> l_liste_xml_nodes_tmp_02, int l_parent_index)
        {
            cls_startwerte.p_v_default();

            List<XmlNode> _liste_xml_nodes_tmp_02_kopie = null;
            XmlNode l_xml_node = null;
            int anzahl_nodes = 0;
            bool l_f_node_analysiert = false;

            #region Analyse

            anzahl_nodes = 0;
            anzahl_nodes = l_liste_xml_nodes_tmp_02.Count;
            if (anzahl_nodes > 0)
            {

                _liste_xml_nodes_tmp_02_kopie = null;
                _liste_xml_nodes_tmp_02_kopie = new List<XmlNode>();

                foreach (XmlNode _xml_node in l_liste_xml_nodes_tmp_02)
                {
                    l_xml_node = null;
                    // The text must match exactly, including case: "false" makes an allowance and
                    // "true" a charge. Any other text, such as "0" or " true", or a missing
                    // indicator node, leaves the node unparsed and still in the first list.
                    l_xml_node = cls_xml_analyse.p_f_xml_node_aus_node_contains_rekursiv(_xml_node, "indicator");

                    if (l_xml_node != null)
                    {
                        if (l_xml_node.InnerText == "false")
                        {
                            zgf_PRICE_ALLOWANCE = null; zgf_PRICE_ALLOWANCE = new cls_BG_INVOICE_LINE_PRICE_ALLOWANCE(pr_rechnung_02);

                            l_f_node_analysiert = false;
                            // The index is the list's current size, so the first accepted
                            // allowance gets 0 and the second 1. A node that fails to parse does
                            // not use up an index.
                            l_f_node_analysiert = zgf_PRICE_ALLOWANCE.p_f_analysieren(_xml_node, p_liste_PRICE_ALLOWANCES.Count, l_parent_index);
                            if (l_f_node_analysiert == true) { p_liste_PRICE_ALLOWANCES.Add(zgf_PRICE_ALLOWANCE); _liste_xml_nodes_tmp_02_kopie.Add(_xml_node); }
                        }
                        else if (l_xml_node.InnerText == "true")
                        {
                            zgf_PRICE_CHARGE = null; zgf_PRICE_CHARGE = new cls_BG_INVOICE_LINE_PRICE_CHARGE(pr_rechnung_02);

                            l_f_node_analysiert = false;
                            l_f_node_analysiert = zgf_PRICE_CHARGE.p_f_analysieren(_xml_node, p_liste_PRICE_CHARGES.Count, l_parent_index);
                            if (l_f_node_analysiert == true) { p_liste_PRICE_CHARGES.Add(zgf_PRICE_CHARGE); _liste_xml_nodes_tmp_02_kopie.Add(_xml_node); }
                        }
                    }
                }
            }
            #endregion Analyse

            // Removal happens after the loop and only for nodes whose parse succeeded. This lets
            // the caller's Count == 0 check find the list empty once the other children have also
            // been taken.
            foreach (XmlNode l_xml_node_zu_loeschen in _liste_xml_nodes_tmp_02_kopie) { l_liste_xml_nodes_tmp_01.Remove(l_xml_node_zu_loeschen); }

            l_xml_node = null;
        }

        #endregion Methoden

    }
}
