using System.Collections.Generic;

namespace ns_er_viewer
{
    /// <summary>
    /// List of the output tables of an invoice, looked up by their table type. If several tables
    /// have the same type, the first one in list order is returned.
    /// </summary>
    internal class cls_liste_cls_tabellen : List<cls_tabelle>
    {
        internal cls_liste_cls_tabellen() : base()
        {
        }

        /// <summary>
        /// gibt die Tabelle mit dem Tabellentyp l_en_tabellen_typ aus der Liste zurück<para/>
        /// gibt null, wenn die Tabelle nicht in der Liste enthalten ist
        /// </summary>
        internal cls_tabelle p_f_item(pc_enum.tabellen_typ l_en_tabellen_typ)
        {
            cls_tabelle ret_val = null;

            foreach (cls_tabelle l_tabelle in this)
            {
                if (l_tabelle.p_en_tabellen_typ == l_en_tabellen_typ)
                {
                    ret_val = l_tabelle;
                    break;
                }
            }

            return ret_val;
        }
    }
}
