/*
 * Reads direct-debit data from an invoice XML node into three string properties. Each setter also
 * forwards the value, with its column name, to the cls_rechnung_02 instance given to the
 * constructor. p_f_analysieren runs a guard pass for a null node, then one main pass that flattens
 * the node into a list and tries node names in a fixed priority. Each identifier has a primary
 * name and a fallback name, and the debited account is read only after a separate existence check.
 * Every attempt is recorded through cls_code_spez, leftover nodes are reported, and the method
 * returns true only when a mandate reference was found.
 */
using System.Collections.Generic;

namespace ns_er_viewer
{
    class cls_BG_19_DIRECT_DEBIT
    {
        /// <summary>
        /// Owner that receives every property value; it must be non-null, or each setter throws
        /// NullReferenceException.
        /// </summary>
        private cls_rechnung_02 pr_rechnung_02 { get; set; } = null;
        private string pr_mandate_reference_identifier = null;
        public string mandate_reference_identifier
        {
            get { return pr_mandate_reference_identifier; }
            set
            {
                pr_mandate_reference_identifier = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("mandate_reference_identifier", value, this);
            }
        }// property
        private protected string bt_89 = "Eindeutige Kennung, die vom Zahlungsempfänger zur Referenzierung der Einzugsermächtigung zugewiesen wird (Mandatsreferenznummer).";
        private string pr_bank_assigned_creditor_identifier = null;
        public string bank_assigned_creditor_identifier
        {
            get { return pr_bank_assigned_creditor_identifier; }
            set
            {
                pr_bank_assigned_creditor_identifier = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("bank_assigned_creditor_identifier", value, this);
            }
        }// property
        private protected string bt_90 = "Die eindeutige Kennung des Verkäufers  (Seller) oder des Zahlungsempfängers (Payee), um am SEPA-Lastschriftverfahren teilnehmen zu können (Gläubiger-ID).";
        private string pr_debited_account_identifier = null;
        public string debited_account_identifier
        {
            get { return pr_debited_account_identifier; }
            set
            {
                pr_debited_account_identifier = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("debited_account_identifier", value, this);
            }
        }// property
        private protected string bt_91 = "Die Kennung des Kontos, von dem die Lastschrift erfolgen soll: IBAN für Zahlungen im SEPA-Raum, Kontonummer oder IBAN im Falle von Auslandszahlungen.";

        /// <summary>
        /// Set true when the main pass starts, whether or not any value is found.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;
        internal cls_BG_19_DIRECT_DEBIT(cls_rechnung_02 l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;
            p_wurde_analysiert = false;
        }//constructor
        internal bool p_f_analysieren(System.Xml.XmlNode l_xml_node, int l_parent_index)
        {
            cls_startwerte.p_v_default();
            List<System.Xml.XmlNode> l_xml_nodes = null;
            // Holds the payerfinancialaccount node only to test that it exists; its text is read
            // by a separate string lookup.
            System.Xml.XmlNode l_xml_node_child = null;
            bool l_f_abgearbeitet = false;
            int l_loop_index = 0;
            // absicherung gegen Endlos-Schleife - loop
            {
                byte I = 0;
                byte I_max = 1;
                byte I_ab = 1;
                l_f_abgearbeitet = false;
                // Single guard pass (I_ab = 1, I_max = 1), so a null node reports loop index "1"
                // to cls_stop.p_f_err.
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
                // I_max = 0 makes 1 <= 0 false, so the main pass is skipped without returning
                // early.
                if (cls_statics.p_eigenschaften.p_stop)
                    I_max = 0;

                // nachfolgend darf keine **return-**-Anweisung angegeben werden, sondern:  I_max = 0;
                for (I = I_ab; I <= I_max; I++)//-----------------------loop--------------
                {
                    this.p_wurde_analysiert = true;
                    l_xml_nodes = null;
                    // alle xml-nodes in eine Liste packen, zur einfacheren Auswertung
                    l_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                    #region mandate_reference_identifier
                    // First choice for the mandate reference. Because the "id" lookup further down
                    // runs only while this is still empty, a "mandanteid" value always wins over a
                    // generic "id" value.
                    if (string.IsNullOrEmpty(this.mandate_reference_identifier))
                    {
                        this.mandate_reference_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "mandanteid", true);
                        cls_code_spez.p_v_listen_eintrag_v2(89, 1, "mandate_reference_identifier", this.mandate_reference_identifier, "mandanteid", true);
                    }//if
                    #endregion

                    #region bank_assigned_creditor_identifier
                    if (string.IsNullOrEmpty(this.bank_assigned_creditor_identifier))
                    {
                        // First choice for the creditor identifier; "creditorreference" is tried
                        // only if this lookup leaves it empty.
                        this.bank_assigned_creditor_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "referenceid", true);
                        cls_code_spez.p_v_listen_eintrag_v2(90, 1, "bank_assigned_creditor_identifier", this.bank_assigned_creditor_identifier, "referenceid", true);
                    }//if
                    #endregion

                    #region mandate_reference_identifier
                    // Second chance for the mandate reference, tried only after both primary
                    // lookups. Example: a node list with an id node but no mandanteid node yields
                    // the id value here, recorded with source "id".
                    if (string.IsNullOrEmpty(this.mandate_reference_identifier))//noch kein Treffer
                    {
                        this.mandate_reference_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "id", true);
                        cls_code_spez.p_v_listen_eintrag_v2(89, 1, "mandate_reference_identifier", this.mandate_reference_identifier, "id", false);
                    }//if
                    #endregion

                    #region bank_assigned_creditor_identifier
                    // Fallback for the creditor identifier. It does not run when "referenceid"
                    // already produced a non-empty value.
                    if (string.IsNullOrEmpty(this.bank_assigned_creditor_identifier))//noch kein Treffer
                    {
                        this.bank_assigned_creditor_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "creditorreference", true);
                        cls_code_spez.p_v_listen_eintrag_v2(90, 1, "bank_assigned_creditor_identifier", this.bank_assigned_creditor_identifier, "creditorreference", true);
                    }//if
                    #endregion

                    #region debited_account_identifier
                    if (string.IsNullOrEmpty(this.debited_account_identifier))
                    {
                        l_xml_node_child = null;
                        // Existence check that passes false as the last argument, unlike the
                        // string lookups. Only when a node is found are the string lookup and the
                        // cls_code_spez entry made, so a missing payer account leaves
                        // debited_account_identifier untouched and records nothing.
                        l_xml_node_child = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_xml_nodes, "payerfinancialaccount", false);
                        if (l_xml_node_child != null)
                        {
                            this.debited_account_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "payerfinancialaccount", true);
                            cls_code_spez.p_v_listen_eintrag_v2(91, 1, "debited_account_identifier", this.debited_account_identifier, "payerfinancialaccount", false);
                        }//if
                    }//if
                    #endregion

                    // Success depends on the mandate reference only; creditor and debited account
                    // values do not affect the return value.
                    if (!string.IsNullOrEmpty(this.mandate_reference_identifier))
                        l_f_abgearbeitet = true;
                    // wir muessen keine Eigenschaften uebernehmen, die Elemente kommen in der Datenbank in parent .. stehen
                }// for I .. 
                I_max = 0;
                // On the stop path the list passed here is null, because the main pass did not
                // run.
                cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_xml_nodes);
                l_xml_nodes = null;
                l_xml_node_child = null;
            }
            return l_f_abgearbeitet;
        }//procedure
    }// class
}// namespace
