/*
 * Reads the delivery group of an invoice from one XML node. The constructor ties the object to an
 * invoice and creates an invoicing period child and a deliver-to address child. p_f_analysieren
 * lists the node's children and fills each empty field from the first matching element name, in a
 * fixed order. Each string property setter forwards the property name, the value and this object
 * to the invoice's p_v_datenbank_tabelle_befuellen_v3 on every assignment. Address and period
 * nodes are delegated to the child objects and dropped from the working list when those succeed.
 * If the period child left its start and end dates empty, they can be filled directly. The result
 * is true when a party name or an actual delivery date was found.
 */
using FirebirdSql.Data.FirebirdClient;
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace ns_er_viewer
{
    internal class cls_BG_13_DELIVERY_INFORMATION
    {
        /// <summary>
        /// Like every string property here, the setter writes the field and then calls the invoice.
        /// A null invoice from the constructor makes it throw NullReferenceException.
        /// </summary>
        public string party_name
        {
            get
            {
                return pr_party_name;
            }
            set
            {
                pr_party_name = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3(nameof(party_name), value, this);
            }
        }
        private string pr_party_name = null;
        /// <summary>
        /// Descriptive text for party_name. Being private protected, it is reachable only from
        /// derived classes in the same assembly.
        /// </summary>
        private protected string bt_70 = "Der Name des Empfängers, an den die Waren geliefert bzw. für den die Dienstleistungen erbracht werden. Das Informationselement ist zu verwenden, wenn der Empfänger vom Erwerber abweicht.";
        public string location_identifier
        {
            get
            {
                return pr_location_identifier;
            }
            set
            {
                pr_location_identifier = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3(nameof(location_identifier), value, this);
            }
        }
        private string pr_location_identifier = null;
        private protected string bt_71 = "Ein Bezeichner für den Ort, an den die Waren geliefert oder an dem die Dienstleistungen erbracht werden.";
        public string actual_delivery_date
        {
            get
            {
                return pr_actual_delivery_date;
            }
            set
            {
                pr_actual_delivery_date = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3(nameof(actual_delivery_date), value, this);
            }
        }
        private string pr_actual_delivery_date = null;
        private protected string bt_72 = "Datum, an dem die Lieferung tatsächlich erfolgt bzw. die Dienstleistung tatsächlich erbracht wird.";
        /// <summary>
        /// Public and settable, but created in the constructor. p_f_analysieren and the start/end
        /// fallback dereference it without a null check, so replacing it with null would make them
        /// throw.
        /// </summary>
        public cls_BG_14_INVOICING_PERIOD BG_14_INVOICING_PERIOD { get; set; } = null;
        private protected string bg_14 = "Eine Gruppe von Informationselementen, die Informationen über den Rechnungszeitraum liefern.";
        /// <summary>
        /// Also created in the constructor, and used by p_f_analysieren without a null check.
        /// </summary>
        public cls_BG_POSTAL_ADDRESS BG_15_DELIVER_TO_ADDRESS { get; set; } = null;
        private protected string bg_15 = "Eine Gruppe von Informationselementen, die Informationen über die Anschrift liefern, an die die Waren geliefert oder an der die Dienstleistungen erbracht werden. Die Gruppe ist nur zu verwenden, wenn die Lieferanschrift von der Erwerberanschrift abweicht. Wenn die Waren abgeholt werden, ist die Abholadresse die Lieferadresse. Eine vollständige gültige Anschrift ist anzugeben.";

        public string zgf_defined_trade_contact
        {
            get
            {
                return pr_zgf_defined_trade_contact;
            }
            set
            {
                pr_zgf_defined_trade_contact = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3(nameof(zgf_defined_trade_contact), value, this);
            }
        }
        private string pr_zgf_defined_trade_contact = null;
        public string zgf_delivery_note_referenced_document
        {
            get
            {
                return pr_zgf_delivery_note_referenced_document;
            }
            set
            {
                pr_zgf_delivery_note_referenced_document = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3(nameof(zgf_delivery_note_referenced_document), value, this);
            }
        }
        private string pr_zgf_delivery_note_referenced_document = null;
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
        /// <summary>
        /// The invoice object that every setter calls; it is also passed to both child objects.
        /// </summary>
        private cls_rechnung_02 pr_rechnung_02 { get; set; } = null;
        internal bool p_wurde_analysiert { get; set; } = false;
        /// <summary>
        /// Stores the invoice first, since the setters use it. It then builds both children with
        /// the same invoice; the address child receives 15.
        /// </summary>
        internal cls_BG_13_DELIVERY_INFORMATION(cls_rechnung_02 l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;

            BG_14_INVOICING_PERIOD = null;
            BG_14_INVOICING_PERIOD = new cls_BG_14_INVOICING_PERIOD(l_rechnung_02);

            BG_15_DELIVER_TO_ADDRESS = null;
            BG_15_DELIVER_TO_ADDRESS = new cls_BG_POSTAL_ADDRESS(l_rechnung_02, 15);

            p_wurde_analysiert = false;
        }
        /// <summary>
        /// Returns true if party_name or actual_delivery_date is non-empty after the pass. For
        /// example, a node with only an actualdeliverydate child gives true, while one with only an
        /// address gives false. Lookups fill only fields that are still empty, so values from an
        /// earlier call are kept.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node)
        {
            // V_2.1.9 11.06.2025
            cls_startwerte.p_v_default();
            List<XmlNode> ll_nodes = null;
            List<XmlNode> ll_nodes_sub = null;
            XmlNode lv_node = null;
            XmlNode lv_node_02 = null;
            string lv_date = null;

            bool lv_return = false;
            bool lv_ok = false;
            int lv_count = 0;
            byte lv_schleife_aktiv = 1;

            lv_return = false;

            // Single-pass guard loop: it runs once with the counter at 1, then stops at 2. A null
            // node sets the shared stop flag and break leaves.
            for (byte lv_schleife = 1; lv_schleife == lv_schleife_aktiv; ++lv_schleife)
            {
                lv_count++;
                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(m_global: true, m_msg_box: true, m_kill: false, $"{lv_count}");
                }

                if (cls_statics.p_eigenschaften.p_stop) { break; }
            }
            // A true stop flag here sets lv_schleife_aktiv to 0. The analysis loop, whose counter
            // starts at 1, is then skipped and false is returned.
            if (cls_statics.p_eigenschaften.p_stop) { lv_schleife_aktiv = 0; }

            for (byte lv_durchlauf = 1; lv_durchlauf == lv_schleife_aktiv; ++lv_durchlauf)
            {
                // Set at the start of the pass, before any value is found.
                p_wurde_analysiert = true;
                //94 - DELIVERY_INFORMATION-BG-13; Eine Gruppe von Informationselementen, die Informationen über die Lieferung geben tatsächliche Lieferdatum MUSS angegeben werden, seftenn kein gesonderter Lieferzeitraum angegeben wird.
                ll_nodes = null;
                ll_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                // party_name is tried with partyname, then name, and finally, further down, with
                // deliveryparty. Each try runs only while the field is still empty.
                if (string.IsNullOrEmpty(party_name))
                {
                    party_name = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes, "partyname", true);
                    cls_code_spez.p_v_listen_eintrag_v2(70, 1, "party_name", party_name, "partyname", true);
                }
                if (string.IsNullOrEmpty(party_name))
                {
                    party_name = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes, "name", true);
                    cls_code_spez.p_v_listen_eintrag_v2(70, 1, "party_name", party_name, "name");
                }
                // location_identifier falls back from id to globalid to schemeid, in that order.
                if (string.IsNullOrEmpty(location_identifier))
                {
                    //95 - DELIVERY_LOCATION_IDENTIFIER-BT-71;
                    location_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes, "id", true);
                    cls_code_spez.p_v_listen_eintrag_v2(71, 1, "location_identifier", location_identifier, "id");
                }
                if (string.IsNullOrEmpty(location_identifier))
                {
                    //95 - DELIVERY_LOCATION_IDENTIFIER-BT-71;
                    location_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes, "globalid", true);
                    cls_code_spez.p_v_listen_eintrag_v2(71, 1, "location_identifier", location_identifier, "globalid", true);
                }
                if (string.IsNullOrEmpty(location_identifier))
                {
                    //95 - DELIVERY_LOCATION_IDENTIFIER-BT-71;
                    location_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes, "schemeid", true);
                    cls_code_spez.p_v_listen_eintrag_v2(71, 1, "location_identifier", location_identifier, "schemeid", true);
                }

                // Uses the list number 70, as party_name does.
                if (string.IsNullOrEmpty(zgf_defined_trade_contact))
                {
                    zgf_defined_trade_contact = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes, "definedtradecontact", true);
                    cls_code_spez.p_v_listen_eintrag_v2(70, 1, "zgf_defined_trade_contact", zgf_defined_trade_contact, "definedtradecontact");
                }

                // Date nodes are converted by cls_texte.p_f_xml_node_datum_umwandeln rather than
                // read as plain strings. actualdeliverydate is preferred; occurrencedate is tried
                // only while the date is still empty.
                if (string.IsNullOrEmpty(actual_delivery_date))
                {
                    lv_node = null;
                    lv_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref ll_nodes, "actualdeliverydate");

                    if (lv_node != null)
                    {
                        lv_date = cls_texte.p_f_xml_node_datum_umwandeln(lv_node);
                        actual_delivery_date = lv_date;
                        cls_code_spez.p_v_listen_eintrag_v2(72, 1, "actual_delivery_date", actual_delivery_date, "actualdeliverydate");
                        // Here the found date string takes the place that the success flag has in
                        // the other removal calls.
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(actual_delivery_date, ll_nodes, lv_node);
                    }
                }
                if (string.IsNullOrEmpty(actual_delivery_date))
                {
                    lv_node = null;
                    lv_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref ll_nodes, "occurrencedate");

                    if (lv_node != null)
                    {
                        lv_date = cls_texte.p_f_xml_node_datum_umwandeln(lv_node);
                        actual_delivery_date = lv_date;
                        cls_code_spez.p_v_listen_eintrag_v2(72, 1, $"actual_delivery_date", actual_delivery_date, "occurrencedate", true);
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(actual_delivery_date, ll_nodes, lv_node);
                    }
                }
                lv_node = null;
                // Any child whose name ends in address is taken first. Only when none exists is a
                // location child searched for a nested address.
                lv_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_ends_with_v1(ref ll_nodes, "address", false);

                if (lv_node != null)
                {
                    lv_ok = false;
                    lv_ok = BG_15_DELIVER_TO_ADDRESS.p_f_analysieren(lv_node);

                    if (lv_ok)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(lv_ok, ll_nodes, lv_node);
                    }
                }
                else
                {
                    lv_node = null;
                    lv_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref ll_nodes, "location");

                    if (lv_node != null)
                    {
                        ll_nodes_sub = null;
                        // The nested address is looked up in the location's own children, not in
                        // ll_nodes.
                        ll_nodes_sub = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(lv_node);

                        lv_node_02 = null;
                        lv_node_02 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_ends_with_v1(ref ll_nodes_sub, "address", false);

                        if (lv_node_02 != null)
                        {
                            lv_ok = false;
                            lv_ok = BG_15_DELIVER_TO_ADDRESS.p_f_analysieren(lv_node_02);

                            if (lv_ok)
                            {
                                // On success, the address is removed from the location's child
                                // list and the location itself from ll_nodes, so the location is
                                // not left in the outer list.
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(lv_ok, ll_nodes_sub, lv_node_02);
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(lv_ok, ll_nodes, lv_node);
                            }
                        }
                    }
                }
                lv_node = null;
                // A period child goes to the invoicing period object with 0, 0. If none exists,
                // the node passed in is itself treated as the period when its lower-cased local
                // name contains period.
                lv_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref ll_nodes, "period");

                if (lv_node != null)
                {
                    lv_ok = false;
                    lv_ok = BG_14_INVOICING_PERIOD.p_f_analysieren(lv_node, 0, 0);

                    if (lv_ok)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(lv_ok, ll_nodes, lv_node);
                    }
                }
                else
                {
                    // l_xml_node is non-null here, because a null node sets the stop flag and
                    // skips this pass.
                    if (l_xml_node.LocalName.ToLower().Contains("period"))
                    {
                        lv_ok = false;
                        lv_ok = BG_14_INVOICING_PERIOD.p_f_analysieren(l_xml_node, 0, 0);

                        if (lv_ok)
                        {
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(lv_ok, ll_nodes, l_xml_node);
                        }
                    }
                }

                if (string.IsNullOrEmpty(zgf_description))
                {
                    zgf_description = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes, "description", true);
                    cls_code_spez.p_v_listen_eintrag_v2(999, 1, "zgf_description", zgf_description, "description");
                }

                // Last fallback for the party name, placed after the address, period and
                // description lookups.
                if (string.IsNullOrEmpty(party_name))
                {
                    party_name = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes, "deliveryparty", true);
                    cls_code_spez.p_v_listen_eintrag_v2(70, 1, "party_name", party_name, "deliveryparty");
                }

                // If the period child left its dates empty, startdate and enddate are read from
                // this node's list as plain strings and logged under 70. They do not go through
                // the date conversion used for actual_delivery_date.
                if (string.IsNullOrEmpty(BG_14_INVOICING_PERIOD.start_date))
                {
                    BG_14_INVOICING_PERIOD.start_date = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes, "startdate", true);
                    cls_code_spez.p_v_listen_eintrag_v2(70, 1, "start_date", BG_14_INVOICING_PERIOD.start_date, "startdate", true);
                }
                if (string.IsNullOrEmpty(BG_14_INVOICING_PERIOD.end_date))
                {
                    BG_14_INVOICING_PERIOD.end_date = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes, "enddate", true);
                    cls_code_spez.p_v_listen_eintrag_v2(70, 1, "end_date", BG_14_INVOICING_PERIOD.end_date, "enddate", true);
                }

                // Either a party name or a delivery date is enough. The period and address results
                // do not affect the return value.
                if (!string.IsNullOrEmpty(party_name) || !string.IsNullOrEmpty(actual_delivery_date))
                {
                    lv_return = true;
                }
            }
            // Called even when the pass was skipped, in which case ll_nodes is still null.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(ll_nodes);
            ll_nodes = null;
            ll_nodes_sub = null;
            lv_node = null;
            lv_node_02 = null;
            return lv_return;
        }
    }
}
