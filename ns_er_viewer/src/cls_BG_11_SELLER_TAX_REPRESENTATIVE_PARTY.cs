/*
 * Reads the seller's tax representative from one XML node into this object. The constructor ties
 * the object to an invoice object of type cls_rechnung_02 and creates an empty postal address
 * child. p_f_analysieren lists the node's children and fills each still-empty field by trying a
 * fixed series of element-name matches, handing address nodes to the child. Every string property
 * setter forwards the property name, the new value and this object to the invoice's
 * p_v_datenbank_tabelle_befuellen_v3, so each assignment during analysis is passed on, empty
 * results included. The method reports success only when a name was found.
 */
using FirebirdSql.Data.FirebirdClient;
using s2industries.ZUGFeRD;
using System.Collections.Generic;
using System.Xml;

namespace ns_er_viewer
{
    internal class cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY
    {
        /// <summary>
        /// The setter stores the value first and then passes it to the invoice object. It relies on
        /// the constructor having received a non-null invoice; otherwise the call throws
        /// NullReferenceException.
        /// </summary>
        public string tax_representative_name
        {
            get
            {
                return pr_tax_representative_name;
            }
            set
            {
                pr_tax_representative_name = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3(nameof(tax_representative_name), value, this);
            }
        }
        private string pr_tax_representative_name = null;
        /// <summary>
        /// Descriptive text for the name above. Being private protected, it is reachable only from
        /// derived classes in the same assembly.
        /// </summary>
        private protected string bt_62 = "Der vollständige Name des Steuervertreters des Verkäufers.";
        public string tax_representative_vat_identifier
        {
            get
            {
                return pr_tax_representative_vat_identifier;
            }
            set
            {
                pr_tax_representative_vat_identifier = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3(nameof(tax_representative_vat_identifier), value, this);
            }
        }
        private string pr_tax_representative_vat_identifier = null;
        private protected string bt_63 = "Die Umsatzsteuer-Identifikationsnummer des Steuervertreters des Verkäufers.";
        /// <summary>
        /// Created in the constructor, so p_f_analysieren calls into it without a null check.
        /// </summary>
        internal cls_BG_POSTAL_ADDRESS SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS { get; set; } = null;
        public string zgf_description
        {
            get
            {
                return pr_zgf_description;
            }
            set
            {
                pr_zgf_description = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3(nameof(zgf_description), value, this);
            }
        }
        private string pr_zgf_description = null;
        public string zgf_specifiedtaxregistration
        {
            get
            {
                return pr_zgf_specifiedtaxregistration;
            }
            set
            {
                pr_zgf_specifiedtaxregistration = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3(nameof(zgf_specifiedtaxregistration), value, this);
            }
        }
        private string pr_zgf_specifiedtaxregistration = null;
        /// <summary>
        /// The invoice object used by every string setter of this class and also passed to the
        /// address child.
        /// </summary>
        private cls_rechnung_02 pr_rechnung_02 { get; set; } = null;
        internal bool p_wurde_analysiert { get; set; } = false;
        /// <summary>
        /// Stores the invoice before anything else, because the property setters use it.
        /// p_wurde_analysiert stays false until p_f_analysieren runs its pass.
        /// </summary>
        internal cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY(cls_rechnung_02 l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;

            SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS = null;
            SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS = new cls_BG_POSTAL_ADDRESS(l_rechnung_02, 12);//12 = SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS;

            p_wurde_analysiert = false;
        }
        /// <summary>
        /// Returns true only when tax_representative_name is non-empty after the pass. Each lookup
        /// runs only while its field is still empty, so values filled by an earlier call are kept
        /// rather than overwritten.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node)
        {
            // V_2.1.9 11.06.2025
            cls_startwerte.p_v_default();
            List<XmlNode> ll_nodes = null;
            List<XmlNode> ll_nodes_sub = null;
            XmlNode lv_node = null;

            bool lv_return = false;
            bool lv_ok = false;
            int lv_count = 0;
            byte lv_schleife_aktiv = 1;

            lv_return = false;

            // Single-pass guard loop. lv_schleife starts at 1 and equals lv_schleife_aktiv (1), so
            // the body runs once; the counter then becomes 2 and the condition fails. break leaves
            // early once the shared stop flag is set, here by a null node.
            for (byte lv_schleife = 1; lv_schleife == lv_schleife_aktiv; ++lv_schleife)
            {
                lv_count++;
                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(m_global: true, m_msg_box: true, m_kill: false, $"{lv_count}");
                }

                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            // If the shared stop flag is true here, lv_schleife_aktiv becomes 0 and the next loop,
            // whose counter starts at 1, runs zero times. Nothing is analysed, p_wurde_analysiert
            // is unchanged, and false is returned.
            if (cls_statics.p_eigenschaften.p_stop) { lv_schleife_aktiv = 0; }

            for (byte lv_durchlauf = 1; lv_durchlauf == lv_schleife_aktiv; ++lv_durchlauf)
            {
                // Marked as analysed at the start of the pass, even if no value is found later.
                p_wurde_analysiert = true;
                //106 - SELLER_TAX_REPRESENTATIVE_PARTY-BG-11; Der Steuervertreter des Verkäufers MUSS angegeben werden, wenn er einen Sitz im Sinne von Artikel 196 der Richtlinie 2006/112/EG hat.
                ll_nodes = null;
                // The working list that every lookup below draws from; it is passed by ref to each
                // lookup.
                ll_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                if (string.IsNullOrEmpty(tax_representative_name))
                {
                    //107
                    tax_representative_name = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes, "name", true);
                    cls_code_spez.p_v_listen_eintrag_v2(62, 1, "tax_representative_name", tax_representative_name, "name");
                }
                // The VAT identifier comes from the first of companyid, partytaxscheme,
                // taxregistration or specifiedlegalorganization/id that yields a non-empty string.
                // Each later attempt runs only while the field is still empty.
                if (string.IsNullOrEmpty(tax_representative_vat_identifier))
                {
                    //108 
                    tax_representative_vat_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes, "companyid", true);
                    cls_code_spez.p_v_listen_eintrag_v2(63, 1, "tax_representative_vat_identifier", tax_representative_vat_identifier, "companyid", true);
                }
                if (string.IsNullOrEmpty(tax_representative_vat_identifier))
                {
                    //108 
                    tax_representative_vat_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes, "partytaxscheme", true);
                    cls_code_spez.p_v_listen_eintrag_v2(63, 1, "tax_representative_vat_identifier", tax_representative_vat_identifier, "partytaxscheme");
                }
                // taxregistration is read as a string only after confirming such a node exists in
                // the list.
                if (string.IsNullOrEmpty(tax_representative_vat_identifier))
                {
                    lv_node = null;
                    lv_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref ll_nodes, "taxregistration");

                    if (lv_node != null)
                    {
                        tax_representative_vat_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes, "taxregistration", true);
                        cls_code_spez.p_v_listen_eintrag_v2(63, 1, "tax_representative_vat_identifier", tax_representative_vat_identifier, "taxregistration");
                    }
                }
                if (string.IsNullOrEmpty(tax_representative_vat_identifier))
                {
                    lv_node = null;
                    lv_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref ll_nodes, "specifiedlegalorganization");

                    // The id is searched in this node's own children, not in the outer list, so an
                    // id found elsewhere under the party is not taken.
                    if (lv_node != null)
                    {
                        ll_nodes_sub = null;
                        ll_nodes_sub = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(lv_node);

                        if (string.IsNullOrEmpty(tax_representative_vat_identifier))
                        {
                            tax_representative_vat_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes_sub, "id", true);
                            cls_code_spez.p_v_listen_eintrag_v2(63, 1, "tax_representative_vat_identifier", tax_representative_vat_identifier, "id");
                        }
                    }
                }
                lv_node = null;
                // postaladdress is preferred. The address search runs only when no postaladdress
                // node exists, not when one exists but its analysis fails.
                lv_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref ll_nodes, "postaladdress");

                if (lv_node != null)
                {
                    lv_ok = false;
                    lv_ok = SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.p_f_analysieren(lv_node);

                    if (lv_ok)
                    {
                        // The node is removed from ll_nodes only after successful address
                        // analysis. A failed address stays in the list that is handed to
                        // p_v_nicht_alle_nodes_abgearbeitet at the end.
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(lv_ok, ll_nodes, lv_node);
                    }
                }
                else
                {
                    lv_node = null;
                    lv_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref ll_nodes, "address");

                    if (lv_node != null)
                    {
                        lv_ok = false;
                        lv_ok = SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.p_f_analysieren(lv_node);

                        if (lv_ok)
                        {
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(lv_ok, ll_nodes, lv_node);
                        }
                    }
                }

                if (string.IsNullOrEmpty(zgf_description))
                {
                    zgf_description = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes, "description", true);
                    // 999 is passed for both zgf_ values, which have no bt_ field here. The other
                    // calls pass the number of their bt_ field, 62 or 63.
                    cls_code_spez.p_v_listen_eintrag_v2(999, 1, "zgf_description", zgf_description, "description");
                }
                if (string.IsNullOrEmpty(zgf_specifiedtaxregistration))
                {
                    zgf_specifiedtaxregistration = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes, "specifiedtaxregistration", true);
                    cls_code_spez.p_v_listen_eintrag_v2(999, 1, "zgf_specifiedtaxregistration", zgf_specifiedtaxregistration, "specifiedtaxregistration");
                }

                if (!string.IsNullOrEmpty(tax_representative_name))
                {
                    lv_return = true;
                }
            }
            // Runs whether or not the pass ran; when the pass was skipped, ll_nodes is still null
            // here.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(ll_nodes);
            ll_nodes = null;
            ll_nodes_sub = null;
            lv_node = null;
            return lv_return;
        }
    }
}
