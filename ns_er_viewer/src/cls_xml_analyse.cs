using System.Collections.Generic;
using System.Xml;

namespace ns_er_viewer
{
    /// <summary>
    /// Search helpers for the XML nodes of an invoice. Node names are compared by their local
    /// name (without namespace prefix) in lower case, so "cbc:ID" and "ram:ID" both match "id".
    /// An empty search text matches no node. Lists keep the document order, parent before child.
    /// The "_loeschen" flag of the single-node lookups removes the node found from the list that
    /// was passed in; without it the list stays unchanged.
    /// </summary>
    internal class cls_xml_analyse
    {
        private const int pr_contains = 1;
        private const int pr_ends_with = 2;
        private const int pr_identisch = 3;

        #region Vergleich

        /// <summary>
        /// True when the local name of the node matches l_suchtext in the given way and does not
        /// end with l_schluss_ausschluss (when that is given).
        /// </summary>
        private static bool pr_f_name_passt(XmlNode l_xml_node, string l_suchtext, int l_art,
                    string l_schluss_ausschluss = "")
        {
            string l_name = null;

            if (l_xml_node == null) { return false; }
            if (string.IsNullOrEmpty(l_suchtext)) { return false; }

            l_name = l_xml_node.LocalName.ToLower();

            if (!string.IsNullOrEmpty(l_schluss_ausschluss) && l_name.EndsWith(l_schluss_ausschluss)) { return false; }

            if (l_art == pr_identisch) { return l_name == l_suchtext; }
            if (l_art == pr_ends_with) { return l_name.EndsWith(l_suchtext); }
            return l_name.Contains(l_suchtext);
        }

        private static List<XmlNode> pr_f_liste_treffer(List<XmlNode> l_xml_nodes, string l_suchtext, int l_art,
                    string l_schluss_ausschluss)
        {
            List<XmlNode> l_liste = new List<XmlNode>();

            if (l_xml_nodes == null) { return l_liste; }

            foreach (XmlNode l_xml_node in l_xml_nodes)
            {
                if (pr_f_name_passt(l_xml_node, l_suchtext, l_art, l_schluss_ausschluss))
                {
                    l_liste.Add(l_xml_node);
                }
            }
            return l_liste;
        }

        private static XmlNode pr_f_erster_treffer(ref List<XmlNode> l_xml_nodes, string l_suchtext, int l_art,
                    bool l_loeschen, string l_schluss_ausschluss = "")
        {
            XmlNode l_treffer = null;

            if (l_xml_nodes == null) { return null; }

            foreach (XmlNode l_xml_node in l_xml_nodes)
            {
                if (pr_f_name_passt(l_xml_node, l_suchtext, l_art, l_schluss_ausschluss))
                {
                    l_treffer = l_xml_node;
                    break;
                }
            }
            if (l_treffer != null && l_loeschen)
            {
                l_xml_nodes.Remove(l_treffer);
            }
            return l_treffer;
        }

        #endregion Vergleich

        #region Listen aus einer Node

        /// <summary>
        /// All element nodes below l_xml_node at every depth (not the node itself), parent before
        /// child in document order.
        /// </summary>
        internal static List<XmlNode> p_f_liste_xml_nodes_aus_node(XmlNode xml_node)
        {
            List<XmlNode> l_liste = new List<XmlNode>();

            p_v_liste_aller_xml_nodes_aus_node_rekursiv(l_liste, xml_node);

            return l_liste;
        }

        /// <summary>
        /// Adds every element below l_xml_node to l_liste, parent before child, in document order.
        /// Text, comments and other nodes are skipped.
        /// </summary>
        internal static void p_v_liste_aller_xml_nodes_aus_node_rekursiv(List<XmlNode> l_liste, XmlNode l_xml_node)
        {
            if (l_liste == null || l_xml_node == null) { return; }

            foreach (XmlNode l_xml_node_loop in l_xml_node.ChildNodes)
            {
                if (l_xml_node_loop.NodeType != XmlNodeType.Element) { continue; }

                l_liste.Add(l_xml_node_loop);
                p_v_liste_aller_xml_nodes_aus_node_rekursiv(l_liste, l_xml_node_loop);
            }
        }

        /// <summary>
        /// The child nodes of every kind of the first level that holds more than one node: a node
        /// whose only child is an element (such as the cac:Party inside a UBL
        /// AccountingSupplierParty) is passed through to that element. So a party with nothing but
        /// a name element gives the name's text node.
        /// </summary>
        internal static List<XmlNode> p_f_liste_xml_nodes_aus_node_nur_oberste_ebene_v1(XmlNode l_xml_node)
        {
            List<XmlNode> l_liste = new List<XmlNode>();

            if (l_xml_node == null) { return l_liste; }

            while (l_xml_node.ChildNodes.Count == 1 && l_xml_node.FirstChild.NodeType == XmlNodeType.Element)
            {
                l_xml_node = l_xml_node.FirstChild;
            }

            foreach (XmlNode l_xml_node_loop in l_xml_node.ChildNodes)
            {
                l_liste.Add(l_xml_node_loop);
            }
            return l_liste;
        }

        /// <summary>
        /// The direct child elements of l_xml_node.
        /// </summary>
        internal static List<XmlNode> p_f_liste_xml_nodes_aus_node_nur_oberste_ebene_v2(XmlNode l_xml_node)
        {
            List<XmlNode> l_liste = new List<XmlNode>();

            if (l_xml_node == null) { return l_liste; }

            foreach (XmlNode l_xml_node_loop in l_xml_node.ChildNodes)
            {
                if (l_xml_node_loop.NodeType != XmlNodeType.Element) { continue; }
                l_liste.Add(l_xml_node_loop);
            }
            return l_liste;
        }

        #endregion Listen aus einer Node

        #region Listen aus einer Liste

        internal static int p_f_anzahl_xml_nodes_aus_nodes_contains_v1(List<XmlNode> l_xml_nodes, string l_suchstring)
        {
            return pr_f_liste_treffer(l_xml_nodes, l_suchstring, pr_contains, "").Count;
        }

        /// <summary>
        /// The nodes of the list whose name contains l_suchstring and does not end with
        /// l_schluss_ausschluss. The list passed in is not changed.
        /// </summary>
        internal static List<XmlNode> p_f_liste_xml_nodes_aus_nodes_contains_v2(List<XmlNode> l_xml_nodes, string l_suchstring,
                    string l_schluss_ausschluss = "")
        {
            return pr_f_liste_treffer(l_xml_nodes, l_suchstring, pr_contains, l_schluss_ausschluss);
        }

        internal static List<XmlNode> p_f_liste_xml_nodes_aus_nodes_ends_with_v2(List<XmlNode> l_xml_nodes, string l_suchstring,
                    string l_schluss_ausschluss = "")
        {
            return pr_f_liste_treffer(l_xml_nodes, l_suchstring, pr_ends_with, l_schluss_ausschluss);
        }

        internal static List<XmlNode> p_f_liste_xml_nodes_aus_nodes_identisch_v2(List<XmlNode> l_xml_nodes, string l_suchstring,
                    string l_schluss_ausschluss = "")
        {
            return pr_f_liste_treffer(l_xml_nodes, l_suchstring, pr_identisch, l_schluss_ausschluss);
        }

        #endregion Listen aus einer Liste

        #region einzelne Node aus einer Liste

        internal static XmlNode p_f_xml_node_aus_nodes_contains_v1(ref List<XmlNode> l_xml_nodes, string l_suchstring,
                    bool l_loeschen = false)
        {
            return pr_f_erster_treffer(ref l_xml_nodes, l_suchstring, pr_contains, l_loeschen);
        }

        internal static XmlNode p_f_xml_node_aus_nodes_identisch_v1(ref List<XmlNode> l_xml_nodes, string l_suchstring,
                    bool l_loeschen = false)
        {
            return pr_f_erster_treffer(ref l_xml_nodes, l_suchstring, pr_identisch, l_loeschen);
        }

        /// <summary>
        /// The first node whose name ends with l_suchstring (not one that only contains it).
        /// </summary>
        internal static XmlNode p_f_xml_node_aus_nodes_contains_ends_with_v1(ref List<XmlNode> l_xml_nodes, string l_suchstring,
                    bool l_loeschen = false, string l_schluss_ausschluss = "")
        {
            return pr_f_erster_treffer(ref l_xml_nodes, l_suchstring, pr_ends_with, l_loeschen, l_schluss_ausschluss);
        }

        #endregion einzelne Node aus einer Liste

        #region Text aus einer Liste

        /// <summary>
        /// Inner text of the first node whose name contains l_suchstring; an empty string when
        /// there is none.
        /// </summary>
        internal static string p_f_string_aus_nodes_contains_01(ref List<XmlNode> l_xml_nodes, string l_suchstring,
                    bool l_loeschen = false)
        {
            XmlNode l_xml_node = pr_f_erster_treffer(ref l_xml_nodes, l_suchstring, pr_contains, l_loeschen);

            if (l_xml_node == null) { return string.Empty; }
            return l_xml_node.InnerText;
        }

        /// <summary>
        /// Like p_f_string_aus_nodes_contains_01, but nodes with an empty text are passed over, so
        /// the first match that has a text gives the value.
        /// </summary>
        internal static string p_f_string_aus_nodes_contains_03(ref List<XmlNode> l_xml_nodes, string l_suchstring,
                    bool l_loeschen = false)
        {
            foreach (XmlNode l_xml_node in pr_f_liste_treffer(l_xml_nodes, l_suchstring, pr_contains, ""))
            {
                if (string.IsNullOrEmpty(l_xml_node.InnerText)) { continue; }

                if (l_loeschen) { l_xml_nodes.Remove(l_xml_node); }
                return l_xml_node.InnerText;
            }
            return string.Empty;
        }

        internal static string p_f_string_aus_nodes_ends_with_01(ref List<XmlNode> l_xml_nodes, string l_suchstring,
                    bool l_loeschen = false)
        {
            XmlNode l_xml_node = pr_f_erster_treffer(ref l_xml_nodes, l_suchstring, pr_ends_with, l_loeschen);

            if (l_xml_node == null) { return string.Empty; }
            return l_xml_node.InnerText;
        }

        internal static string p_f_string_aus_nodes_identisch_01(ref List<XmlNode> l_xml_nodes, string l_suchstring,
                    bool l_loeschen = false)
        {
            XmlNode l_xml_node = pr_f_erster_treffer(ref l_xml_nodes, l_suchstring, pr_identisch, l_loeschen);

            if (l_xml_node == null) { return string.Empty; }
            return l_xml_node.InnerText;
        }

        #endregion Text aus einer Liste

        #region Suche in einer Node (rekursiv)

        /// <summary>
        /// The node itself when its name contains l_suchstring, otherwise the first element below
        /// it (at any depth) whose name does; null when there is none.
        /// </summary>
        internal static XmlNode p_f_xml_node_aus_node_contains_rekursiv(XmlNode l_xml_node, string l_suchstring)
        {
            List<XmlNode> l_liste = null;

            if (pr_f_name_passt(l_xml_node, l_suchstring, pr_contains)) { return l_xml_node; }

            l_liste = p_f_liste_xml_nodes_aus_node(l_xml_node);

            return pr_f_erster_treffer(ref l_liste, l_suchstring, pr_contains, false);
        }

        internal static string p_f_string_aus_node_contains_rekursiv(XmlNode l_xml_node, string l_suchstring)
        {
            XmlNode l_treffer = p_f_xml_node_aus_node_contains_rekursiv(l_xml_node, l_suchstring);

            if (l_treffer == null) { return string.Empty; }
            return l_treffer.InnerText;
        }

        /// <summary>
        /// Takes the first node of the list whose name contains l_node_name, reads the text of the
        /// first element below it whose name contains l_sub_node_name and records it under l_bt_nr. The
        /// node is removed from the list when a text was found. Returns the list.
        /// </summary>
        internal static List<XmlNode> p_f_xml_sub_node_einer_xml_node_auslesen_contains(List<XmlNode> l_xml_nodes,
                    string l_node_name, string l_sub_node_name, int l_bt_nr, int l_index, out string l_wert)
        {
            string[] l_werte = null;

            l_xml_nodes = p_f_xml_sub_nodes_einer_xml_node_auslesen_contains(l_xml_nodes, l_node_name,
                    new string[] { l_sub_node_name }, new int[] { l_bt_nr }, new int[] { l_index }, out l_werte);

            l_wert = l_werte[0];

            return l_xml_nodes;
        }

        /// <summary>
        /// As p_f_xml_sub_node_einer_xml_node_auslesen_contains for several sub nodes of the same
        /// node: l_werte[i] holds the text for l_sub_node_namen[i] (empty when not found). The
        /// node is removed from the list when any text was found.
        /// </summary>
        internal static List<XmlNode> p_f_xml_sub_nodes_einer_xml_node_auslesen_contains(List<XmlNode> l_xml_nodes,
                    string l_node_name, string[] l_sub_node_namen, int[] l_bt_nr, int[] l_index, out string[] l_werte)
        {
            List<XmlNode> l_sub_nodes = null;
            XmlNode l_xml_node = null;
            bool l_gefunden = false;
            int i = 0;

            l_werte = new string[l_sub_node_namen.Length];
            for (i = 0; i < l_werte.Length; i++) { l_werte[i] = string.Empty; }

            l_xml_node = pr_f_erster_treffer(ref l_xml_nodes, l_node_name, pr_contains, false);
            if (l_xml_node == null) { return l_xml_nodes; }

            l_sub_nodes = p_f_liste_xml_nodes_aus_node(l_xml_node);
            for (i = 0; i < l_sub_node_namen.Length; i++)
            {
                l_werte[i] = p_f_string_aus_nodes_contains_01(ref l_sub_nodes, l_sub_node_namen[i]);
                cls_code_spez.p_v_listen_eintrag_v2(l_bt_nr[i], l_index[i], l_sub_node_namen[i], l_werte[i],
                        l_node_name + " - " + l_sub_node_namen[i], false);

                if (!string.IsNullOrEmpty(l_werte[i])) { l_gefunden = true; }
            }

            if (l_gefunden) { l_xml_nodes.Remove(l_xml_node); }

            return l_xml_nodes;
        }

        #endregion Suche in einer Node (rekursiv)
    }
}
