using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Xml;

namespace ns_er_viewer
{
    /// <summary>
    /// Helpers shared by the invoice readers: loading the descriptor with the ZUGFeRD library,
    /// reading the unit code of a quantity node and removing a processed node from a work list.
    /// </summary>
    internal class cls_xml_code
    {
        /// <summary>
        /// Reads the file with the ZUGFeRD library. Returns null when the library cannot read it
        /// (a file that is no CII or UBL invoice); the reason is added to the invoice's messages.
        /// </summary>
        internal static InvoiceDescriptor p_f_invoice_descriptor_aus_datei(cls_rechnung_02 l_rechnung_02, string l_xml_datei)
        {
            InvoiceDescriptor l_descriptor = null;

            try
            {
                l_descriptor = InvoiceDescriptor.Load(l_xml_datei);
            }
            catch (Exception ex)
            {
                l_descriptor = null;
                if (l_rechnung_02 != null && l_rechnung_02.p_liste_meldungen != null)
                {
                    l_rechnung_02.p_v_meldung_loggen(ex.Message);
                }
            }
            return l_descriptor;
        }

        /// <summary>
        /// The unit code attribute of a quantity node (unitCode in UBL and CII), compared without
        /// regard to case; an empty string when the node has none.
        /// </summary>
        internal static string p_f_quantity_unit_code_auslesen(XmlNode l_xml_node)
        {
            if (l_xml_node == null || l_xml_node.Attributes == null) { return string.Empty; }

            foreach (XmlAttribute l_attribut in l_xml_node.Attributes)
            {
                if (l_attribut.LocalName.ToLower() == "unitcode")
                {
                    return l_attribut.Value;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Removes l_loesch_node from l_node_liste when l_string is true, i.e. the node was
        /// processed.
        /// </summary>
        internal static void p_v_xml_node_aus_liste_loeschen(bool l_string, List<XmlNode> l_node_liste, XmlNode l_loesch_node)
        {
            if (!l_string) { return; }
            if (l_node_liste == null || l_loesch_node == null) { return; }

            l_node_liste.Remove(l_loesch_node);
        }

        /// <summary>
        /// Removes l_loesch_node from l_node_liste when a value (l_string) was read from it.
        /// </summary>
        internal static void p_v_xml_node_aus_liste_loeschen(string l_string, List<XmlNode> l_node_liste, XmlNode l_loesch_node)
        {
            p_v_xml_node_aus_liste_loeschen(!string.IsNullOrEmpty(l_string), l_node_liste, l_loesch_node);
        }
    }
}
