/*
 * Holds the name and value of one attribute and fills them from an XML node. Every assignment to
 * either property is passed to the invoice object from the constructor, together with the column
 * name and this instance, so that object must be set before any property is assigned.
 * p_f_analysieren reads the child nodes once, fills only properties that are still empty, and
 * reports whether a name was found.
 */
using System.Collections.Generic;
using System.Xml;

namespace ns_er_viewer
{
    /// <summary>
    /// Name and value of an item attribute, shared by the invoice line item attributes (BG-32)
    /// and the attributes of a supporting document. Every property set is also written through to
    /// the invoice's table.
    /// </summary>
    class cls_BG_ITEM_ATTRIBUTE
    {
        protected cls_rechnung_02 pr_rechnung_02 { get; set; } = null;

        public string attribute_name { get { return pr_attribute_name; } set { pr_attribute_name = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("attribute_name", value, this); } }
        private string pr_attribute_name = null;
              private protected string bt_160 = "Der Name der Eigenschaft des Artikels.";

        public string attribute_value { get { return pr_attribute_value; } set { pr_attribute_value = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("attribute_value", value, this); } }
        private string pr_attribute_value = null;
              private protected string bt_161 = "Der Wert der Eigenschaft des Artikels.";

        internal bool p_wurde_analysiert { get; set; } = false;

        internal cls_BG_ITEM_ATTRIBUTE(cls_rechnung_02 l_rechnung_02)
        {
            pr_rechnung_02 = null;
            // The invoice must be non-null here, because both property setters call it directly.
            pr_rechnung_02 = l_rechnung_02;

            p_wurde_analysiert = false;
        }

        /// <summary>
        /// Reads name and value of one attribute node: UBL AdditionalItemProperty (Name, Value) or
        /// CII ApplicableProductCharacteristic (Description, Value). Returns true when a name was
        /// found.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node, int l_index, int l_sub_index)
        {
            cls_startwerte.p_v_default();

            List<XmlNode> l_liste_xml_nodes = null;
            bool l_f_node_analysiert = false;
            int _wdh = 0;

            // This block runs exactly once, and break can leave it early. A null node sets the
            // shared stop flag, which skips the analysis block below.
            for (byte i = 1; i == 1; i++)
            {
                _wdh = _wdh + 1;
                if (l_xml_node == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", _wdh)); }
                if (cls_statics.p_eigenschaften.p_stop == true) { break; }
            }

            for (byte i = 1; i == 1 && cls_statics.p_eigenschaften.p_stop == false; i++)
            {
                // The attribute is marked as analysed even when no name is found later.
                p_wurde_analysiert = true;

                l_liste_xml_nodes = null;
                l_liste_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                // BT-160
                if (string.IsNullOrEmpty(attribute_name)) { attribute_name = cls_xml_analyse.p_f_string_aus_nodes_identisch_01(ref l_liste_xml_nodes, "name", true); cls_code_spez.p_v_listen_eintrag_v2(160, l_index, "attribute_name", attribute_name, "name", false); }
                // This falls back to a description child only when no name child gave a value. For
                // example, a CII node with Description 'Farbe' fills the name here, while a UBL
                // node with Name 'Farbe' skips this line.
                if (string.IsNullOrEmpty(attribute_name)) { attribute_name = cls_xml_analyse.p_f_string_aus_nodes_identisch_01(ref l_liste_xml_nodes, "description", true); cls_code_spez.p_v_listen_eintrag_v2(160, l_index, "attribute_name", attribute_name, "description", true); }

                // BT-161
                if (string.IsNullOrEmpty(attribute_value)) { attribute_value = cls_xml_analyse.p_f_string_aus_nodes_identisch_01(ref l_liste_xml_nodes, "value", true); cls_code_spez.p_v_listen_eintrag_v2(161, l_index, "attribute_value", attribute_value, "value", false); }

                // Only a name decides success, so a value without a name returns false.
                if (string.IsNullOrEmpty(attribute_name) == false) { l_f_node_analysiert = true; }
            }

            // This runs whether or not the block ran. After a skipped block, the list passed here
            // is still null.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_liste_xml_nodes);
            l_liste_xml_nodes = null;

            return l_f_node_analysiert;
        }
    }
}
