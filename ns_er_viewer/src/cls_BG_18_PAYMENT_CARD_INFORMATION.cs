/*
 * Reads payment card data from an invoice XML node into primary_account_number and holder_name.
 * Their setters also forward each value, with its column name, to the cls_rechnung_02 instance
 * given to the constructor. p_f_analysieren first runs a single guard pass that raises the stop
 * flag on a null node. It then runs one main pass that flattens the node into a list, fills each
 * still-empty property by looking up "id" and "holdername", records each attempt through
 * cls_code_spez, and reports leftover nodes. It returns true only when primary_account_number is
 * non-empty.
 */
using System.Collections.Generic;

namespace ns_er_viewer
{
    class cls_BG_18_PAYMENT_CARD_INFORMATION
    {
        /// <summary>
        /// Owner that receives each property value; a null here makes both setters throw
        /// NullReferenceException.
        /// </summary>
        private cls_rechnung_02 pr_rechnung_02 { get; set; } = null;
        private string pr_primary_account_number = null;
        public string primary_account_number
        {
            get { return pr_primary_account_number; }
            set
            {
                pr_primary_account_number = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("primary_account_number", value, this);
            }
        }// property
        private protected string bt_87 = "Die Nummer der Kreditkarte, die für die Zahlung genutzt wurde. Anmerkung: In Übereinstimmung mit den für Kreditkarten geltenden Sicherheitsstandards darf eine Rechnung nicht die vollständige Kartennummer enthalten.";
        private string pr_holder_name = null;
        public string holder_name
        {
            get { return pr_holder_name; }
            set
            {
                pr_holder_name = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("holder_name", value, this);
            }
        }// property
        private protected string bt_88 = "Name des Karteninhabers.";

        /// <summary>
        /// Becomes true only when the main pass is entered, so it stays false for a null node or a
        /// raised stop flag.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;
        internal cls_BG_18_PAYMENT_CARD_INFORMATION(cls_rechnung_02 l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;
            p_wurde_analysiert = false;
        }//constructor
        internal bool p_f_analysieren(System.Xml.XmlNode l_xml_node, int l_parent_index)
        {
            cls_startwerte.p_v_default();
            List<System.Xml.XmlNode> l_xml_nodes = null;
            bool l_f_abgearbeitet = false;
            int l_loop_index = 0;
            // absicherung gegen Endlos-Schleife - loop
            {
                byte I = 0;
                byte I_max = 1;
                byte I_ab = 1;
                l_f_abgearbeitet = false;
                // Runs once (I_ab = 1, I_max = 1), so the error text passed for a null node is
                // "1".
                for (I = I_ab; I <= I_max; I++)//-----------------------------loop---------------------------
                {
                    l_loop_index += 1;
                    if (l_xml_node == null)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_loop_index));
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                        break;
                }//for loop
                // I_max = 0 turns the main loop test into 1 <= 0, which skips the body while still
                // reaching the clean-up below.
                if (cls_statics.p_eigenschaften.p_stop)
                    I_max = 0;

                // nachfolgend darf keine **return-**-Anweisung angegeben werden, sondern:  I_max = 0;
                for (I = I_ab; I <= I_max; I++)//-----------------------loop--------------
                {
                    this.p_wurde_analysiert = true;
                    l_xml_nodes = null;
                    // alle xml-nodes in eine Liste packen, zur einfacheren Auswertung
                    l_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                    #region primary_account_number
                    // Filled only when still empty; the setter runs even if the lookup returns
                    // nothing, so the empty result is forwarded too.
                    if (string.IsNullOrEmpty(this.primary_account_number))
                    {
                        this.primary_account_number = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "id", true);
                        // Unlike the credit-transfer entries, both entries here pass true as the
                        // last argument.
                        cls_code_spez.p_v_listen_eintrag_v2(87, 1, "primary_account_number", this.primary_account_number, "id", true);
                    }//if    
                    #endregion

                    #region holder_name
                    if (string.IsNullOrEmpty(this.holder_name))
                    {
                        this.holder_name = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "holdername", true);
                        cls_code_spez.p_v_listen_eintrag_v2(88, 1, "holder_name", this.holder_name, "holdername", true);
                    }//if
                    #endregion

                    // A holder name alone does not count as success.
                    if (!string.IsNullOrEmpty(this.primary_account_number))
                        l_f_abgearbeitet = true;
                    // wir muessen keine Eigenschaften uebernehmen, die Elemente kommen in der Datenbank in parent .. stehen
                }// for I .. 
                I_max = 0;
                // On the stop path this receives a null list, because the main pass never built
                // one.
                cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_xml_nodes);
                l_xml_nodes = null;
            }
            return l_f_abgearbeitet;
        }//procedure
    }// class
}// namespace
