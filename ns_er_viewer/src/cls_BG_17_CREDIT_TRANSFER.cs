/*
 * Reads the credit-transfer part of an invoice XML node into four string properties. Each setter
 * stores the value and also forwards it, with its column name, to the shared cls_rechnung_02
 * instance through p_v_datenbank_tabelle_befuellen_v3, so the constructor must receive that
 * instance before any property is set. p_f_analysieren flattens the node into a list via
 * cls_xml_analyse and fills each property that is still empty by a name lookup, recording every
 * attempt through cls_code_spez. It then uses zgf_ibanid as a fallback for account_identifier and
 * reports leftover nodes to cls_meldungen. It returns true only when account_identifier ends up
 * non-empty.
 */
using System.Collections.Generic;

namespace ns_er_viewer
{
    class cls_BG_17_CREDIT_TRANSFER
    {
        /// <summary>
        /// Owner instance that receives every property value. It is assigned only by the
        /// constructor, and if it is null every public setter throws NullReferenceException.
        /// </summary>
        private cls_rechnung_02 pr_rechnung_02 { get; set; } = null;
        private string pr_account_identifier = null;
        public string account_identifier
        {
            get { return pr_account_identifier; }
            // Writes the backing field first and then forwards the same value, null or empty
            // included, under the column name "account_identifier". In one run of p_f_analysieren
            // this can happen twice: once from the id lookup and once from the zgf_ibanid
            // fallback.
            set
            {
                pr_account_identifier = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("account_identifier", value, this);
            }
        }// property
        /// <summary>
        /// German description text belonging to account_identifier.
        /// </summary>
        private protected string bt_84 = "Die Kennung des Kontos, auf das die Zahlung erfolgen soll: IBAN für Zahlungen im SEPA-Raum, Kontonummer oder IBAN im Falle von Auslandszahlungen.";
        private string pr_account_name = null;
        public string account_name
        {
            get { return pr_account_name; }
            set
            {
                pr_account_name = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("account_name", value, this);
            }
        }// property
        private protected string bt_85 = "Name des Kontos bei einem Zahlungsdienstleister, auf das die Zahlung erfolgen soll. (z. B. Kontoinhaber)";
        private string pr_service_provider_identifier = null;
        public string service_provider_identifier
        {
            get { return pr_service_provider_identifier; }
            set
            {
                pr_service_provider_identifier = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("service_provider_identifier", value, this);
            }
        }// property
        private protected string bt_86 = "Die Kennung des Konto führenden Kreditinstitutes, ergibt sich bei Zahlungen im SEPA-Raum im Regelfall aus IBAN; für Auslandszahlungen, bei denen um BIC ergänzt werden muss: -für alle Zahlungen an Bankverbindungen des SEPA-Raumes als SCT(Code 58 des Payment_means_type_code-BT-81;) oder SDD(Code 59 des Payment_means_type_code-BT-81;) mit Ausnahme der nachstehenden Ausnahmen, reicht die Angabe der IBAN, die in der Länge variiert; BIC nicht erforderlich.Ausnahmen: z.B.San Marino, Monaco, Schweiz, Saint Pierre und Miquelon, wobei die Länge der IBAN variiert, aber immer 1. und 2. Stelle = Ländercode nach ISO, 3. und 4. Stelle = Prüfziffer; Angabe des BIC ist neben der Angabe der IBAN zwingend erforderlich. - für alle Zahlungen an Bankverbindungen außerhalb des SEPA-Raumes(Code 30 (Credit transfer (non-SEPA)) bzw. (Code 49 Direct debit(non-SEPA)) des Payment_means_type_code-BT-81;) sind, abhängig vom empfangenden Institut, IBAN bzw.Kontonummer und BIC nötig";
        private string pr_zgf_ibanid = null;
        /// <summary>
        /// Holds the value found under an ibanid node; p_f_analysieren copies it into
        /// account_identifier when the id lookup found nothing.
        /// </summary>
        public string zgf_ibanid
        {
            get { return pr_zgf_ibanid; }
            set
            {
                pr_zgf_ibanid = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_ibanid", value, this);
            }
        }// property

        /// <summary>
        /// Set to true as soon as the main pass of p_f_analysieren starts, even if no property gets
        /// filled. It stays false when the node is null or the stop flag is raised.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;
        internal cls_BG_17_CREDIT_TRANSFER(cls_rechnung_02 l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;
            p_wurde_analysiert = false;
        }//constructor
        /// <summary>
        /// Returns false when the node is null, when the global stop flag is set, or when no
        /// account identifier could be found by either lookup.
        /// </summary>
        internal bool p_f_analysieren(System.Xml.XmlNode l_xml_node, int l_parent_index)
        {
            cls_startwerte.p_v_default();
            List<System.Xml.XmlNode> l_xml_nodes = null;
            bool l_f_abgearbeitet = false;
            int l_loop_index = 0;
            // absicherung gegen Endlos-Schleife - loop
            {
                // Guard pass: with I_ab = 1 and I_max = 1 this loop body runs exactly once.
                // l_loop_index therefore becomes 1, and the text "1" is what cls_stop.p_f_err
                // receives for a null node.
                byte I = 0;
                byte I_max = 1;
                byte I_ab = 1;
                l_f_abgearbeitet = false;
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
                // Setting I_max to 0 makes the main loop test 1 <= 0 false, so its body is
                // skipped. Because there is no early return, the clean-up after the loop still
                // runs.
                if (cls_statics.p_eigenschaften.p_stop)
                    I_max = 0;

                // nachfolgend darf keine **return-**-Anweisung angegeben werden, sondern:  I_max = 0;
                for (I = I_ab; I <= I_max; I++)//-----------------------loop--------------
                {
                    this.p_wurde_analysiert = true;
                    l_xml_nodes = null;
                    // alle xml-nodes in eine Liste packen, zur einfacheren Auswertung
                    l_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                    #region account_identifier
                    // Each property is looked up only while it is null or empty. Values set before
                    // this call, or by an earlier call on the same instance, are kept unchanged.
                    if (string.IsNullOrEmpty(this.account_identifier))
                    {
                        // The list is passed by ref, so the lookup helper can change or replace
                        // it. Later lookups and the final leftover report work on that state.
                        this.account_identifier = cls_xml_analyse.p_f_string_aus_nodes_identisch_01(ref l_xml_nodes, "id", true);
                        // Records the result, empty or not, under number 84 together with the node
                        // name that was searched.
                        cls_code_spez.p_v_listen_eintrag_v2(84, 1, "account_identifier", this.account_identifier, "id", false);
                    }//if    
                    #endregion

                    #region account_name
                    if (string.IsNullOrEmpty(this.account_name))
                    {
                        this.account_name = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "name", true);
                        cls_code_spez.p_v_listen_eintrag_v2(85, 1, "account_name", this.account_name, "name", false);
                    }//if
                    #endregion

                    #region service_provider_identifier
                    if (string.IsNullOrEmpty(this.service_provider_identifier))
                    {
                        this.service_provider_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "financialinstitutionbranch", true);
                        cls_code_spez.p_v_listen_eintrag_v2(86, 1, "service_provider_identifier", this.service_provider_identifier, "financialinstitutionbranch", false);
                    }//if    
                    #endregion

                    #region zgf_ibanid
                    if (string.IsNullOrEmpty(this.zgf_ibanid))
                    {
                        this.zgf_ibanid = cls_xml_analyse.p_f_string_aus_nodes_identisch_01(ref l_xml_nodes, "ibanid", true);
                        // zgf_ibanid is recorded under the same number 84 as account_identifier.
                        cls_code_spez.p_v_listen_eintrag_v2(84, 1, "zgf_ibanid", this.zgf_ibanid, "ibanid", false);
                    }//if   
                    #endregion

                    #region account_identifier
                    // Runs only when the id lookup left account_identifier empty. Example: with no
                    // id node but an ibanid node holding a value, both zgf_ibanid and
                    // account_identifier get that value, and a second 84 entry is recorded with
                    // source "ibanid".
                    if (string.IsNullOrEmpty(this.account_identifier))
                    {
                        if (!string.IsNullOrEmpty(this.zgf_ibanid))
                        {
                            this.account_identifier = this.zgf_ibanid;
                            cls_code_spez.p_v_listen_eintrag_v2(84, 1, "account_identifier", this.account_identifier, "ibanid", false);
                        }//if  
                    }//if    
                    #endregion

                    if (!string.IsNullOrEmpty(this.account_identifier))
                        l_f_abgearbeitet = true;
                    // wir muessen keine Eigenschaften uebernehmen, die Elemente kommen in der Datenbank in parent .. stehen
                }// for I .. 
                // On every path the list is then handed to cls_meldungen and released. On the stop
                // path l_xml_nodes is still null at that point.
                I_max = 0;
                cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_xml_nodes);
                l_xml_nodes = null;
            }
            return l_f_abgearbeitet;
        }//procedure
    }// class
}// namespace
