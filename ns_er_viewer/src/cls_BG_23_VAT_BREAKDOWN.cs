/*
 * Reads one VAT breakdown group of an electronic invoice from an XML node into string properties,
 * with double copies for the amounts and the rate. Every property setter stores its value and then
 * passes the field name, the value and this object to the owning cls_rechnung_02 through
 * p_v_datenbank_tabelle_befuellen_v3, so each assignment made while parsing is forwarded at once.
 * p_f_analysieren flattens the node into a list and fills each still-empty field from a lookup
 * term. It parses nested tax subtotal nodes into cls_BG_TAXSUBTOTAL objects and derives the tax
 * amount from base and rate when the XML lacks one. It reads and may raise the shared stop flag in
 * cls_statics.p_eigenschaften, and that flag decides whether the parse body runs at all.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace ns_er_viewer
{
    class cls_BG_23_VAT_BREAKDOWN
    {
        /// <summary>
        /// Owning invoice that every setter reports to. It is set in the constructor and must be
        /// non-null before any property is assigned, because each setter calls a method on it.
        /// </summary>
        private cls_rechnung_02 pr_rechnung_02 { get; set; } = null;

        /// <summary>
        /// Setter pattern used by every string property here: keep the value in the private backing
        /// field, then forward the field name and value with this instance. Reading never forwards,
        /// but every write does, including writes of null or empty lookup results.
        /// </summary>
        public string category_taxable_amount { get { return pr_category_taxable_amount; } set { pr_category_taxable_amount = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("category_taxable_amount", value, this); } }
        private string pr_category_taxable_amount = null;
              /// <summary>
              /// German description text for this value; bt_117 to bt_121 hold the same kind of
              /// text for the fields that follow.
              /// </summary>
              private protected string bt_116 = "Summe aller zu versteuernden Beträge, für die ein bestimmter Code der Umsatzsteuerkategorie und ein bestimmter Umsatzsteuersatz gelten (falls ein kategoriespezifischer Umsatzsteuersatz gilt).";
        /// <summary>
        /// Numeric copy of category_taxable_amount, refreshed by
        /// cls_konvertierung.p_f_text_zu_double whenever the string is read from XML; it is one
        /// operand when the tax amount has to be computed.
        /// </summary>
        public double category_taxable_amount_dbl { get; set; } = 0.0;
        
        public string category_tax_amount { get { return pr_category_tax_amount; } set { pr_category_tax_amount = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("category_tax_amount", value, this); } }
        private string pr_category_tax_amount = null;
              private protected string bt_117 = "Der für die betreffende Umsatzsteuerkategorie zu entrichtende Gesamtbetrag. Anmerkung: Die Berechnung erfolgt durch Multiplikation des VAT category taxable amount mit der VAT category rate der jeweiligen VAT category.";
        public double category_tax_amount_dbl { get; set; } = 0.0;
        
        public string category_code { get { return pr_category_code; } set { pr_category_code = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("category_code", value, this); } }
        private string pr_category_code = null;
              private protected string bt_118 = "Codierte Bezeichnung einer Umsatzsteuerkategorie. Anmerkung: Folgende Codes aus der Codeliste UNTDID 5305 müssen verwendet werden:";
        
        public string category_rate { get { return pr_category_rate; } set { pr_category_rate = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("category_rate", value, this); } }
        private string pr_category_rate = null;
              private protected string bt_119 = "Der Umsatzsteuersatz, angegeben als für die betreffende Umsatzsteuerkategorie geltender Prozentsatz.";
        /// <summary>
        /// Rate as a percentage number, for example 19 for 19 percent, which is why the tax
        /// computation below divides by 100.
        /// </summary>
        public double category_rate_dbl { get; set; } = 0.0;
        
        public string exemption_reason_text { get { return pr_exemption_reason_text; } set { pr_exemption_reason_text = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("exemption_reason_text", value, this); } }
        private string pr_exemption_reason_text = null;
              private protected string bt_120 = "In Textform angegebener Grund für die Ausnahme des Betrages von der Umsatzsteuerpflicht. Sofern die Umsatzsteuerkategorie «AE» für die Rechnung gilt, ist hier der Text «Umkehrung der Steuerschuldnerschaft» oder der entsprechende Normtext in der für die Rechnung gewählten Sprache anzugeben.";
        public string exemption_reason_code { get { return pr_exemption_reason_code; } set { pr_exemption_reason_code = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("exemption_reason_code", value, this); } }
        private string pr_exemption_reason_code = null;
              private protected string bt_121 = "Ein Code für den Grund für die Ausnahme des Betrages von der Umsatzsteuerpflicht. Die Codeliste «VAT exemption reason code list (VATEX)» wird von der Connecting Europe Facility gepflegt und herausgegeben.";

        /// <summary>
        /// Subtotals parsed from nested tax subtotal nodes; created empty in the constructor, and
        /// only subtotals whose own analysis returned true are added.
        /// </summary>
        internal List<cls_BG_TAXSUBTOTAL> p_liste_TAXSUBTOTALS { get; set; } = null;

        public string zgf_type_code { get { return pr_zgf_type_code; } set { pr_zgf_type_code = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_type_code", value, this); } }
        private string pr_zgf_type_code = null;


        public string zgf_line_total_basis_amount { get { return pr_zgf_line_total_basis_amount; } set { pr_zgf_line_total_basis_amount = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_line_total_basis_amount", value, this); } }
        private string pr_zgf_line_total_basis_amount = null;
        public double zgf_line_total_basis_amount_dbl { get; set; } = 0.0;

        public string zgf_allowance_charge_basis_amount { get { return pr_zgf_allowance_charge_basis_amount; } set { pr_zgf_allowance_charge_basis_amount = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_allowance_charge_basis_amount", value, this); } }
        private string pr_zgf_allowance_charge_basis_amount = null;
        public double zgf_allowance_charge_basis_amount_dbl { get; set; } = 0.0;

        /// <summary>
        /// Becomes true once the parse body starts, so it stays false when the node was null or the
        /// stop flag was already raised.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;

        /// <summary>
        /// Creates an empty breakdown bound to its invoice; the subtotal list is allocated here so
        /// p_f_analysieren can add to it without a null check.
        /// </summary>
        internal cls_BG_23_VAT_BREAKDOWN(cls_rechnung_02 l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;
            p_liste_TAXSUBTOTALS = null;
            p_liste_TAXSUBTOTALS = new List<cls_BG_TAXSUBTOTAL>();
            p_wurde_analysiert = false;
        }

        /// <summary>
        /// Fills the breakdown from l_xml_node and returns true when a taxable amount was found or
        /// the subtotal list holds an entry. l_index goes with each looked-up value to
        /// cls_code_spez.p_v_listen_eintrag_v2. Fields that already hold a non-empty value are left
        /// alone, so a second call on the same object only fills gaps.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node, int l_index)
        {
            cls_startwerte.p_v_default();

            cls_BG_TAXSUBTOTAL l_BG_TAXSUBTOTAL = null;
            List<XmlNode> l_XmlNodeListe = null;

            bool l_erfolgreich = false;

            List<XmlNode> l_taxsubtotal_nodes = null;
            int l_taxsubtotal_anzahl = 0;
            bool l_success = false;
            int l_cycle_count = 0;
            byte l_p10 = 0;
            byte l_checkvar_assi = 0;
            byte l_checkvar = 0;

            l_cycle_count = 0;
            l_checkvar_assi = 1;
            l_checkvar = 1;
            // Guard loop that runs exactly once: both counters start at 1, a null node raises the
            // stop flag with cycle count 1 as context, a raised flag breaks, and otherwise
            // l_checkvar becomes 2, which ends the loop.
            while (l_checkvar == l_checkvar_assi)
            {
                l_cycle_count++;

                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_cycle_count));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
                l_checkvar++;
            }
            l_checkvar = 0;

            // With the stop flag set, l_checkvar_assi becomes 0, so the body loop below, which
            // starts with l_p10 at 1, does not run and the method returns false.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_checkvar_assi = 0;
            }
            l_p10 = 1;
            // Body loop that runs at most once, since l_p10 goes from 1 to 2 at its end.
            while (l_p10 == l_checkvar_assi)
            {
                p_wurde_analysiert = true;
                l_XmlNodeListe = null;
                // Flattened node list that all following lookups search. It is passed by ref, so a
                // helper may replace it, and the list as it stands after the loop goes to
                // cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet.
                l_XmlNodeListe = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                if (string.IsNullOrEmpty(category_taxable_amount))
                {
                    category_taxable_amount = cls_xml_analyse.p_f_string_aus_nodes_identisch_01(ref l_XmlNodeListe, "taxableamount", true);
                    cls_code_spez.p_v_listen_eintrag_v2(116, l_index, "category_taxable_amount", category_taxable_amount, "taxableamount", true);
                    category_taxable_amount_dbl = cls_konvertierung.p_f_text_zu_double(category_taxable_amount);
                }
                // Fallback: a basisamount lookup runs only when the taxableamount lookup left the
                // field empty, so a document with both yields the taxableamount value.
                if (string.IsNullOrEmpty(category_taxable_amount))
                {
                    category_taxable_amount = cls_xml_analyse.p_f_string_aus_nodes_identisch_01(ref l_XmlNodeListe, "basisamount", true);
                    cls_code_spez.p_v_listen_eintrag_v2(116, l_index, "category_taxable_amount", category_taxable_amount, "basisamount", false);
                    category_taxable_amount_dbl = cls_konvertierung.p_f_text_zu_double(category_taxable_amount);
                }


                // The tax amount tries taxamount and then calculatedamount; if both stay empty, it
                // is computed further down from the taxable amount and the rate.
                if (string.IsNullOrEmpty(category_tax_amount))
                {
                    category_tax_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_XmlNodeListe, "taxamount", true);
                    cls_code_spez.p_v_listen_eintrag_v2(117, l_index, "category_tax_amount", category_tax_amount, "taxamount", false);
                    category_tax_amount_dbl = cls_konvertierung.p_f_text_zu_double(category_tax_amount);
                }
                if (string.IsNullOrEmpty(category_tax_amount))
                {
                    category_tax_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_XmlNodeListe, "calculatedamount", true);
                    cls_code_spez.p_v_listen_eintrag_v2(117, l_index, "category_tax_amount", category_tax_amount, "calculatedamount", false);
                    category_tax_amount_dbl = cls_konvertierung.p_f_text_zu_double(category_tax_amount);
                }

                l_taxsubtotal_nodes = null;
                // Each node the helper returns for the term taxsubtotal is parsed into its own
                // cls_BG_TAXSUBTOTAL, with 0 passed for both of its index arguments.
                l_taxsubtotal_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_XmlNodeListe, "taxsubtotal", "");
                l_taxsubtotal_anzahl = 0;
                // An empty result gives a count of zero and skips the block; reading Count
                // requires the helper to return a list rather than null.
                l_taxsubtotal_anzahl = l_taxsubtotal_nodes.Count;
                if (l_taxsubtotal_anzahl > 0)
                {
                    // Successful nodes are gathered here and handled in a second loop, so
                    // l_taxsubtotal_nodes is not changed while the first foreach enumerates it; a
                    // List<T> changed during enumeration throws InvalidOperationException.
                    List<XmlNode> xml_node_liste_loeschen = null;
                    xml_node_liste_loeschen = new List<XmlNode>();
                    foreach (XmlNode l_taxsubtotal_node in l_taxsubtotal_nodes)
                    {
                        l_BG_TAXSUBTOTAL = null;
                        l_BG_TAXSUBTOTAL = new cls_BG_TAXSUBTOTAL(pr_rechnung_02);
                        l_success = false;
                        l_success = l_BG_TAXSUBTOTAL.p_f_analysieren(l_taxsubtotal_node, 0, 0);
                        if (l_success)
                        {
                            p_liste_TAXSUBTOTALS.Add(l_BG_TAXSUBTOTAL);
                            xml_node_liste_loeschen.Add(l_taxsubtotal_node);
                        }
                    }
                    foreach (XmlNode l_node_loeschen in xml_node_liste_loeschen)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, l_taxsubtotal_nodes, l_node_loeschen);
                    }
                }

                if (string.IsNullOrEmpty(category_code))
                {
                    category_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_XmlNodeListe, "categorycode", true);
                    cls_code_spez.p_v_listen_eintrag_v2(118, 1, "category_code", category_code, "categorycode", false);
                }
                if (string.IsNullOrEmpty(category_rate))
                {
                    category_rate = cls_xml_analyse.p_f_string_aus_nodes_ends_with_01(ref l_XmlNodeListe, "percent", true);
                    cls_code_spez.p_v_listen_eintrag_v2(119, l_index, "category_rate", category_rate, "percent", false);
                    category_rate_dbl = cls_konvertierung.p_f_text_zu_double(category_rate);
                }
                // The reason code is looked up before the reason text. Because exemptionreasoncode
                // also contains the term exemptionreason, this order decides which lookup meets
                // such a node first.
                if (string.IsNullOrEmpty(exemption_reason_code))
                {
                    exemption_reason_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_XmlNodeListe, "exemptionreasoncode", true);
                    cls_code_spez.p_v_listen_eintrag_v2(121, l_index, "exemption_reason_code", exemption_reason_code, "exemptionreasoncode", false);
                }
                if (string.IsNullOrEmpty(exemption_reason_text))
                {
                    exemption_reason_text = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_XmlNodeListe, "exemptionreason", true);
                    cls_code_spez.p_v_listen_eintrag_v2(120, l_index, "exemption_reason_text", exemption_reason_text, "exemptionreason", false);
                }

                // Derived tax amount, used only when the XML gave no tax amount and both the
                // taxable amount and the rate are present. Example: taxable 200 at rate 19 gives
                // 200 * 19 / 100 = 38. Convert.ToString formats with the current culture, so a
                // fractional result such as 37.905 uses that culture's decimal separator.
                if (string.IsNullOrEmpty(category_tax_amount))
                {
                    if (!string.IsNullOrEmpty(category_taxable_amount))
                    {
                        if (!string.IsNullOrEmpty(category_rate))
                        {
                            category_tax_amount = Convert.ToString(category_taxable_amount_dbl * category_rate_dbl / 100.0);
                            category_tax_amount_dbl = (category_taxable_amount_dbl * category_rate_dbl / 100.0);
                        }
                    }
                }


                // The zgf_ fields are passed to the list with code 999 instead of a field number
                // such as 116.
                if (string.IsNullOrEmpty(zgf_line_total_basis_amount))
                {
                    zgf_line_total_basis_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_XmlNodeListe, "totalbasisamount", true);
                    cls_code_spez.p_v_listen_eintrag_v2(999, l_index, "zgf_line_total_basis_amount", zgf_line_total_basis_amount, "totalbasisamount", false);
                    zgf_line_total_basis_amount_dbl = cls_konvertierung.p_f_text_zu_double(zgf_line_total_basis_amount);
                }
                if (string.IsNullOrEmpty(zgf_allowance_charge_basis_amount))
                {
                    zgf_allowance_charge_basis_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_XmlNodeListe, "allowancechargebasisamount", true);
                    cls_code_spez.p_v_listen_eintrag_v2(999, l_index, "zgf_allowance_charge_basis_amount", zgf_allowance_charge_basis_amount, "allowancechargebasisamount", false);
                    zgf_allowance_charge_basis_amount_dbl = cls_konvertierung.p_f_text_zu_double(zgf_allowance_charge_basis_amount);
                }
                if (string.IsNullOrEmpty(zgf_type_code))
                {
                    zgf_type_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_XmlNodeListe, "typecode", true);
                    cls_code_spez.p_v_listen_eintrag_v2(999, l_index, "zgf_type_code", zgf_type_code, "typecode", false);
                }

                // Result rule: a non-empty taxable amount alone counts as success. Without it, the
                // call still succeeds if the subtotal list has any entry, and that includes
                // entries added by earlier calls on this object.
                if (!string.IsNullOrEmpty(category_taxable_amount))
                {
                    l_erfolgreich = true;
                }
                else
                {
                    if (p_liste_TAXSUBTOTALS.Count > 0)
                    {
                        l_erfolgreich = true;
                    }
                }
                l_p10++;
            }
            l_p10 = 0;
            // Also reached when the body was skipped; in that case l_XmlNodeListe is still null
            // here.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_XmlNodeListe);

            l_BG_TAXSUBTOTAL = null;
            l_XmlNodeListe = null;
            l_taxsubtotal_nodes = null;

            return l_erfolgreich;
        }
    }
}
