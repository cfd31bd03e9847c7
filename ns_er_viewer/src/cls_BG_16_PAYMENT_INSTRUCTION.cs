/*
 * Reads one payment instruction of an invoice from an XML node. The constructor ties the object to
 * an invoice and creates a card information child, a direct debit child and an empty list of
 * credit transfers. p_f_analysieren fills the means code, means text and remittance text from the
 * first matching element names, builds one credit transfer object per account node, and hands
 * paymentmeans and paymentmandate nodes to the card and debit children. Every string property
 * setter forwards the property name, the value and this object to the invoice's
 * p_v_datenbank_tabelle_befuellen_v3; the enum and int forms of the means code do not. The
 * caller's index is passed through to every child analysis. Success needs a means code, or a first
 * credit transfer with an account identifier.
 */
using FirebirdSql.Data.FirebirdClient;
using s2industries.ZUGFeRD;
using System.Collections.Generic;
using System.Xml;

namespace ns_er_viewer
{
    internal class cls_BG_16_PAYMENT_INSTRUCTION
    {
        /// <summary>
        /// The setter writes the field, then calls the invoice. It depends on a non-null invoice
        /// from the constructor, or it throws NullReferenceException.
        /// </summary>
        public string means_type_code
        {
            get
            {
                return pr_means_type_code;
            }
            set
            {
                pr_means_type_code = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3(nameof(means_type_code), value, this);
            }
        }
        private string pr_means_type_code = null;
        private protected string bt_81 = "Das als Code ausgedrückte erwartete oder genutzte Zahlungsmittel. Hierzu wird auf die Codeliste UN/ECE 4461 verwiesen.";
        /// <summary>
        /// Derived from means_type_code in p_f_analysieren. Unlike the string setters, this setter
        /// does not notify the invoice.
        /// </summary>
        public pc_enum.payment_means_type_codes means_type_code_enum
        {
            get
            {
                return pr_means_type_code_enum;
            }
            set
            {
                pr_means_type_code_enum = value;
            }
        }
        /// <summary>
        /// Stays NotDefined until a means code is found and converted.
        /// </summary>
        private pc_enum.payment_means_type_codes pr_means_type_code_enum = pc_enum.payment_means_type_codes.NotDefined;
        public int means_type_code_int
        {
            get
            {
                return pr_means_type_code_int;
            }
            set
            {
                pr_means_type_code_int = value;
            }
        }
        /// <summary>
        /// Stays 0 until a means code is converted.
        /// </summary>
        private int pr_means_type_code_int = 0;
        public string means_text
        {
            get
            {
                return pr_means_text;
            }
            set
            {
                pr_means_text = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3(nameof(means_text), value, this);
            }
        }
        private string pr_means_text = null;
        private protected string bt_82 = "Das in Textform ausgedrückte erwartete oder genutzte Zahlungsmittel.";
        public string remittance_information
        {
            get
            {
                return pr_remittance_information;
            }
            set
            {
                pr_remittance_information = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3(nameof(remittance_information), value, this);
            }
        }
        private string pr_remittance_information = null;
        private protected string bt_83 = "Ein Textwert, der zur Verknüpfung der Zahlung mit der vom Verkäufer ausgestellten Rechnung verwendet wird. Anmerkung: Die Angabe eines Verwendungszwecks hilft dem Verkäufer bei der Zuweisung einer eingehenden Zahlung zum jeweiligen Zahlungsprozess. Wenn  Remittance information in der Rechnung übermittelt wurde, sollte diese daher bei der Zahlung genutzt werden.";

        /// <summary>
        /// Created in the constructor and used without a null check in p_f_analysieren, as is
        /// BG_19_DIRECT_DEBIT.
        /// </summary>
        public cls_BG_18_PAYMENT_CARD_INFORMATION BG_18_PAYMENT_CARD_INFORMATION { get; set; } = null;
        private protected string bg_18 = "Eine Gruppe von Informationselementen, die Informationen über die für die Zahlung genutzte Karte liefern. Die Gruppe ist alternativ zu DIRECT_DEBIT-BG-19; (Lastschrift mit Vorliegen einer Mandatsreferenz) oder zu CREDIT_TRANSFER-BG-17; (Überweisung) anzugeben, wenn eine Zahlung per Zahlungskarte/Kreditkarte erfolgte.";
        public cls_BG_19_DIRECT_DEBIT BG_19_DIRECT_DEBIT { get; set; } = null;
        private protected string bg_19 = "Eine Gruppe von Informationselementen, die spezifische Informationen über die vorgesehene Lastschrift geben. Die Gruppe ist alternativ zu CREDIT_TRANSFER-BG-17; oder zu PAYMENT_CARD_INFORMATION-BG-18; anzugeben, wenn ein Mandat erteilt wurde und der Rechnungsbetrag per Lastschrift beglichen werden soll.";
        /// <summary>
        /// Filled only by p_f_analysieren, which appends without clearing. Each further call on the
        /// same object adds its transfers after the earlier ones.
        /// </summary>
        public List<cls_BG_17_CREDIT_TRANSFER> p_liste_BG_17_CREDIT_TRANSFERS
        {
            get
            {
                return pr_liste_BG_17_CREDIT_TRANSFERS;
            }
            set
            {
                pr_liste_BG_17_CREDIT_TRANSFERS = value;
            }
        }
        private List<cls_BG_17_CREDIT_TRANSFER> pr_liste_BG_17_CREDIT_TRANSFERS = null;
        private protected string bg_17 = "Eine Gruppe von Informationselementen, die Informationen über das Bankkonto geben, auf das die Überweisung zu leisten ist. Die Gruppe ist alternativ zu PAYMENT_CARD_INFORMATION-BG-18; oder zu DIRECT_DEBIT-BG-19; anzugeben, wenn eine Zahlung per Überweisung erfolgen soll.";
        /// <summary>
        /// The invoice object every setter calls. It is passed to both children and to each new
        /// credit transfer object.
        /// </summary>
        private cls_rechnung_02 pr_rechnung_02 { get; set; } = null;
        internal bool p_wurde_analysiert { get; set; } = false;
        /// <summary>
        /// Stores the invoice first, since the setters and the later credit transfer objects need
        /// it. It then creates both children and the empty list.
        /// </summary>
        internal cls_BG_16_PAYMENT_INSTRUCTION(cls_rechnung_02 l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;

            BG_18_PAYMENT_CARD_INFORMATION = null;
            BG_18_PAYMENT_CARD_INFORMATION = new cls_BG_18_PAYMENT_CARD_INFORMATION(l_rechnung_02);

            BG_19_DIRECT_DEBIT = null;
            BG_19_DIRECT_DEBIT = new cls_BG_19_DIRECT_DEBIT(l_rechnung_02);

            p_liste_BG_17_CREDIT_TRANSFERS = null;
            p_liste_BG_17_CREDIT_TRANSFERS = new List<cls_BG_17_CREDIT_TRANSFER>();


            p_wurde_analysiert = false;
        }
        /// <summary>
        /// l_index is used here only to pass it to each credit transfer, card and debit analysis.
        /// Returns true when means_type_code is non-empty, or else when the first stored credit
        /// transfer has a non-empty account_identifier.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node, int l_index)
        {
            // V_2.1.9 07.07.2025
            cls_startwerte.p_v_default();
            cls_BG_17_CREDIT_TRANSFER l_BG_17_CREDIT_TRANSFER = null;
            List<XmlNode> ll_nodes = null;
            List<XmlNode> ll_nodes_sub = null;
            XmlNode lv_node = null;

            int lv_count = 0;
            bool lv_return = false;
            bool lv_ok = false;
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
            // A true stop flag sets lv_schleife_aktiv to 0, so the analysis loop below runs zero
            // times and false is returned.
            if (cls_statics.p_eigenschaften.p_stop) { lv_schleife_aktiv = 0; }

            for (byte lv_durchlauf = 1; lv_durchlauf == lv_schleife_aktiv; ++lv_durchlauf)
            {
                // Set at the start of the pass, regardless of what is found.
                p_wurde_analysiert = true;
                //114 Eine Gruppe von Informationselementen, die Informationen über die Zahlungsanweisungen geben
                //ZugFerd 59	SpecifiedTradeSettlementPaymentMeans	TEXT1	GROUP	1	20	1.0
                ll_nodes = null;
                ll_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                // paymentmeanscode is preferred; typecode is tried only while the code is still
                // empty.
                if (string.IsNullOrEmpty(means_type_code))
                {
                    //115 - PAYMENT_MEANS_TYPE_CODE 3035 #1DEM AS "paymentmeanscode", "typecode"
                    means_type_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes, "paymentmeanscode", true);
                    cls_code_spez.p_v_listen_eintrag_v2(81, 1, "means_type_code", means_type_code, "paymentmeanscode");
                }
                if (string.IsNullOrEmpty(means_type_code))
                {
                    means_type_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes, "typecode", true);
                    cls_code_spez.p_v_listen_eintrag_v2(81, 1, "means_type_code", means_type_code, "typecode");
                }
                // Both numeric forms are derived only when code text was found. For example, if
                // the converter turns "58" into 58, means_type_code_int is 58. The enum cast keeps
                // 58 even when the enum has no member with that value, because C# allows any value
                // of the underlying type in an enum cast.
                if (!string.IsNullOrEmpty(means_type_code))
                {
                    means_type_code_int = cls_konvertierung.p_f_convert_to_int(means_type_code);
                    means_type_code_enum = (pc_enum.payment_means_type_codes)means_type_code_int;
                }
                if (string.IsNullOrEmpty(means_text))
                {
                    //116 - PAYMENT_MEANS_TEXT 4440 #1RR-Seite 159 (PDF-Datei Seite 1) Zahlungsg DEM AS "information"
                    means_text = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes, "information", true);
                    cls_code_spez.p_v_listen_eintrag_v2(82, 1, "means_text", means_text, "information");
                }
                // remittance_information falls back from paymentid to paymentreference.
                if (string.IsNullOrEmpty(remittance_information))
                {
                    //117 - PAYMENT_REMITTANCE_INFORMATION 4440-1 Verwendungszweck-Zahlung AS "paymentid", "paymentreference"
                    remittance_information = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes, "paymentid", true);
                    cls_code_spez.p_v_listen_eintrag_v2(83, 1, "remittance_information", remittance_information, "paymentid");
                }
                if (string.IsNullOrEmpty(remittance_information))
                {
                    //117 - PAYMENT_REMITTANCE_INFORMATION 4440-1 Verwendungszweck-Zahlung AS "paymentid", "paymentreference"
                    remittance_information = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes, "paymentreference", true);
                    cls_code_spez.p_v_listen_eintrag_v2(83, 1, "remittance_information", remittance_information, "paymentreference", true);
                }

                //118 - Eine Gruppe von Informationselementen, die Informationen über das Bankkonto geben, auf das die Überweisung zu leisten ist.
                ll_nodes_sub = null;
                // Accounts are searched first by names containing payeefinancialaccount. Only when
                // none match are names ending in financialaccount used.
                ll_nodes_sub = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(ll_nodes, "payeefinancialaccount");
                // lv_count is reused here for the number of matching account nodes; its guard-loop
                // value is no longer needed.
                lv_count = ll_nodes_sub.Count;
                if (lv_count > 0)
                {
                    foreach (XmlNode lv_node_sub in ll_nodes_sub)
                    {
                        l_BG_17_CREDIT_TRANSFER = null;
                        l_BG_17_CREDIT_TRANSFER = new cls_BG_17_CREDIT_TRANSFER(pr_rechnung_02);
                        lv_ok = false;
                        // Each account node gets a fresh credit transfer object, analysed with the
                        // caller's index.
                        lv_ok = l_BG_17_CREDIT_TRANSFER.p_f_analysieren(lv_node_sub, l_index);

                        // If the account node gave no provider identifier, it is looked up in this
                        // payment node's own list under financialinstitution. This lookup runs
                        // whether or not the transfer analysis succeeded.
                        if (string.IsNullOrEmpty(l_BG_17_CREDIT_TRANSFER.service_provider_identifier))
                        {
                            l_BG_17_CREDIT_TRANSFER.service_provider_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes, "financialinstitution", true);
                            cls_code_spez.p_v_listen_eintrag_v2(86, 1, "service_provider_identifier", l_BG_17_CREDIT_TRANSFER.service_provider_identifier, "financialinstitution", true);
                        }

                        // Only successful transfers are kept, and only their account nodes are
                        // removed from ll_nodes.
                        if (lv_ok)
                        {
                            p_liste_BG_17_CREDIT_TRANSFERS.Add(l_BG_17_CREDIT_TRANSFER);
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(lv_ok, ll_nodes, lv_node_sub);
                        }
                    }
                }
                else
                {
                    ll_nodes_sub = null;
                    // Same per-node handling as the payeefinancialaccount branch, applied to names
                    // ending in financialaccount.
                    ll_nodes_sub = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(ll_nodes, "financialaccount");
                    lv_count = ll_nodes_sub.Count;
                    if (lv_count > 0)
                    {
                        foreach (XmlNode lv_node_sub in ll_nodes_sub)
                        {
                            l_BG_17_CREDIT_TRANSFER = null;
                            l_BG_17_CREDIT_TRANSFER = new cls_BG_17_CREDIT_TRANSFER(pr_rechnung_02);
                            lv_ok = false;
                            lv_ok = l_BG_17_CREDIT_TRANSFER.p_f_analysieren(lv_node_sub, l_index);

                            if (string.IsNullOrEmpty(l_BG_17_CREDIT_TRANSFER.service_provider_identifier))
                            {
                                l_BG_17_CREDIT_TRANSFER.service_provider_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref ll_nodes, "financialinstitution", true);
                                cls_code_spez.p_v_listen_eintrag_v2(86, 1, "service_provider_identifier", l_BG_17_CREDIT_TRANSFER.service_provider_identifier, "financialinstitution");
                            }

                            if (lv_ok)
                            {
                                p_liste_BG_17_CREDIT_TRANSFERS.Add(l_BG_17_CREDIT_TRANSFER);
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(lv_ok, ll_nodes, lv_node_sub);
                            }
                        }
                    }
                }

                lv_node = null;
                // A paymentmeans child is analysed as card information. The node is removed from
                // ll_nodes only when that analysis succeeds.
                lv_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref ll_nodes, "paymentmeans");

                if (lv_node != null)
                {
                    //120 - Eine Gruppe von Informationselementen, die Informationen über die für die Zahlung genutzte Karte liefern.
                    lv_ok = false;
                    lv_ok = BG_18_PAYMENT_CARD_INFORMATION.p_f_analysieren(lv_node, l_index);

                    if (lv_ok)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(lv_ok, ll_nodes, lv_node);
                    }
                }

                lv_node = null;
                // A paymentmandate child is analysed as direct debit, with the same
                // remove-on-success rule.
                lv_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref ll_nodes, "paymentmandate");

                if (lv_node != null)
                {
                    //121 - Eine Gruppe von Informationselementen, die spezifische Informationen über die vorgesehene Lastschrift geben.
                    lv_ok = false;
                    lv_ok = BG_19_DIRECT_DEBIT.p_f_analysieren(lv_node, l_index);

                    if (lv_ok)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(lv_ok, ll_nodes, lv_node);
                    }
                }

                // A means code alone is enough. Otherwise only the first list entry's account
                // identifier is checked, so two transfers where only the second has an account
                // give false. Because the list keeps entries from earlier calls, that first entry
                // may come from a previous node. break ends the single pass.
                if (!string.IsNullOrEmpty(means_type_code))
                {
                    lv_return = true;
                    break;
                }
                else
                {
                    if (p_liste_BG_17_CREDIT_TRANSFERS != null)
                    {
                        if (p_liste_BG_17_CREDIT_TRANSFERS.Count > 0)
                        {
                            if (!string.IsNullOrEmpty(p_liste_BG_17_CREDIT_TRANSFERS[0].account_identifier))
                            {
                                lv_return = true;
                                break;
                            }
                        }
                    }
                }
            }
            // Runs even when the pass was skipped, in which case ll_nodes is still null.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(ll_nodes);
            l_BG_17_CREDIT_TRANSFER = null;
            ll_nodes = null;
            ll_nodes_sub = null;
            lv_node = null;
            return lv_return;
        }
    }
}
