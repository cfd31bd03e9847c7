using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ns_er_viewer
{
    /// <summary>
    /// List of DataTables looked up by TableName. Names are compared case-sensitively with ==, and
    /// if several tables share a name, the first one in list order is returned.
    /// </summary>
    internal class cls_liste_datatables : List <DataTable>
    {
        #region Contructor

        /// <summary>
        /// Contructor
        /// </summary>
        internal cls_liste_datatables () : base ()
        {
            // Nothing to do
        }

        #endregion // Contructor

        #region Internal Methods

        /// <summary>
        /// gibt die Tabelle mit dem TabellenName = l_tabellenname aus der Liste zurück<para/>
        /// gib null, wenn die Tabelle nicht in der Liste enthalten ist
        /// </summary>
        /// <param name="l_tabellenname"></param>
        /// <returns> bei Fehler null</returns>
        internal DataTable p_f_item (string l_tabellenname)
        {
            // Stays null when no table matches, which includes an empty list.
            DataTable ret_val = null;

            int iMax = 0;
            int i = 0;

            iMax = this.Count;

            for (i = 0; i < iMax; i++)
            {
                if (this [i].TableName == l_tabellenname)
                {
                    ret_val = this [i];
                    break;
                }
            }

            i = 0;

            return ret_val;
        } //internal DataTable p_f_item (string l_tabellenname)


        /// <summary>
        /// gibt die Tabelle mit dem TabellenName = l_tabellenname aus der Liste zurück<para/>
        /// gib null, wenn die Tabelle nicht in der Liste enthalten ist
        /// </summary>
        /// <param name="l_en_tabellenname"></param>
        /// <returns> bei Fehler null</returns>
        internal DataTable p_f_item (pc_enum.tabellen_typ l_en_tabellenname)
        {
            DataTable ret_val = null;
            string l_tabellenname = null;

            int iMax = 0;
            int i = 0;

            l_tabellenname = string.Empty;

            // The enum member's name is used as the table name, so tables must be named exactly
            // like the tabellen_typ members. For a value with no defined member, GetName returns
            // null.
            l_tabellenname = Enum.GetName (typeof (pc_enum.tabellen_typ), l_en_tabellenname);

            iMax = this.Count;

            for (i = 0; i < iMax; i++)
            {
                if (this [i].TableName == l_tabellenname)
                {
                    ret_val = this [i];
                    break;
                }
            }

            i = 0;

            return ret_val;
        } //internal DataTable p_f_item (pc_enum.tabellen_typ l_en_tabellenname)


        /// <summary>
        /// überprüft ob Tabelle bereits in der Liste enthalten ist
        /// </summary>
        /// <param name="l_tabellenname"></param>
        /// <returns> bei Fehler false</returns>
        internal bool p_f_contains (string l_tabellenname)
        {
            // Uses the same comparison as p_f_item, so true here means p_f_item with the same name
            // returns a table.
            bool ret_val = false;

            int iMax = 0;
            int i = 0;

            iMax = this.Count;

            for (i = 0; i < iMax; i++)
            {
                if (this [i].TableName == l_tabellenname)
                {
                    ret_val = true;
                    break;
                }
            }

            i = 0;

            return ret_val;
        } //internal bool p_f_contains (string l_tabellenname)

        #endregion // Internal Methods
    } // internal class cls_liste_datatables : List<DataTable>
} //namespace ns_er_viewer
