/*
 * Holds one tax subtotal of an electronic invoice as six text fields, three of which also have
 * numeric twins, and fills them from an XML node. The analysis method reads the node's children
 * into a list and takes each field from the first matching child name. It then fills any field
 * still empty from a nested tax-category object. Every text setter also sends the field name, the
 * value and this object to the shared invoice object, so each assignment is recorded there as well
 * as in its backing field. The constructor must run first, because the setters depend on the
 * invoice reference it stores.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace ns_er_viewer
{
    internal class cls_BG_TAXSUBTOTAL
    {
        /// <summary>
        /// Invoice object shared with the nested tax category. Every property setter calls into it,
        /// so it must be non-null before any of them is assigned.
        /// </summary>
        private cls_rechnung_02 pr_rechnung_02 { get; set; } = null;





        /// <summary>
        /// The setter writes the backing field and then reports "category_taxable_amount" and the
        /// value to the invoice object's table method. The other five text properties follow the
        /// same pattern, and it runs on every assignment, including null or repeated values.
        /// </summary>
        public string category_taxable_amount
        {
            get
            {
                return pr_category_taxable_amount;
            }
            set
            {
                pr_category_taxable_amount = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("category_taxable_amount", value, this);
            }
        }

        private String pr_category_taxable_amount = null;

        /// <summary>
        /// Descriptive text for business term 116, which this field represents. bt_117 to bt_121
        /// below do the same for the following properties, and their numbers match the first
        /// argument passed to p_v_listen_eintrag_v2 during analysis.
        /// </summary>
        private protected string bt_116 = "Summe aller zu versteuernden Beträge, für die ein bestimmter Code der Umsatzsteuerkategorie und ein bestimmter Umsatzsteuersatz gelten (falls ein kategoriespezifischer Umsatzsteuersatz gilt).";

        /// <summary>
        /// Numeric form of the taxable amount. Only p_f_analysieren sets it, next to the text
        /// value, so assigning the text property from outside leaves it unchanged.
        /// </summary>
        public double category_taxable_amount_dbl { get; set; } = 0;

        public string category_tax_amount
        {
            get
            {
                return pr_category_tax_amount;
            }
            set
            {
                pr_category_tax_amount = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("category_tax_amount", value, this);
            }
        }
        private String pr_category_tax_amount = null;
        private protected string bt_117 = "Der für die betreffende Umsatzsteuerkategorie zu entrichtende Gesamtbetrag. Anmerkung: Die Berechnung erfolgt durch Multiplikation des VAT category taxable amount mit der VAT category rate der jeweiligen VAT category.";
        public double category_tax_amount_dbl { get; set; } = 0;

        public string category_code
        {
            get
            {
                return pr_category_code;
            }
            set
            {
                pr_category_code = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("category_code", value, this);
            }
        }
        private String pr_category_code = null;
        private protected string bt_118 = "Codierte Bezeichnung einer Umsatzsteuerkategorie. Anmerkung: Folgende Codes aus der Codeliste UNTDID 5305 müssen verwendet werden:";

        public string category_rate
        {
            get
            {
                return pr_category_rate;
            }
            set
            {
                pr_category_rate = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("category_rate", value, this);
            }
        }
        private String pr_category_rate = null;
        private protected string bt_119 = "Der Umsatzsteuersatz, angegeben als für die betreffende Umsatzsteuerkategorie geltender Prozentsatz.";
        public double category_rate_dbl { get; set; } = 0;

        public string exemption_reason_text
        {
            get
            {
                return pr_exemption_reason_text;
            }
            set
            {
                pr_exemption_reason_text = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("exemption_reason_text", value, this);
            }
        }
        private String pr_exemption_reason_text = null;
        private protected string bt_120 = "In Textform angegebener Grund für die Ausnahme des Betrages von der Umsatzsteuerpflicht. Sofern die Umsatzsteuerkategorie «AE» für die Rechnung gilt, ist hier der Text «Umkehrung der Steuerschuldnerschaft» oder der entsprechende Normtext in der für die Rechnung gewählten Sprache anzugeben.";

        public string exemption_reason_code
        {
            get
            {
                return pr_exemption_reason_code;
            }
            set
            {
                pr_exemption_reason_code = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("exemption_reason_code", value, this);
            }
        }
        private String pr_exemption_reason_code = null;
        private protected string bt_121 = "Ein Code für den Grund für die Ausnahme des Betrages von der Umsatzsteuerpflicht. Die Codeliste «VAT exemption reason code list (VATEX)» wird von der Connecting Europe Facility gepflegt und herausgegeben.";

        /// <summary>
        /// Created in the constructor with the same invoice object. p_f_analysieren hands it the
        /// nested tax-category node and copies its values only into fields that are still empty.
        /// </summary>
        internal cls_BG_CLASSIFIED_TAX_CATEGORY CLASSIFIED_TAX_CATEGORY { get; set; } = null;

        /// <summary>
        /// Becomes true once the analysis passes the null and stop checks, whether or not any field
        /// was found.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;


        /// <summary>
        /// Stores the invoice first and then builds the nested tax category with it. All text
        /// fields start null, so the first analysis tries to fill every one of them.
        /// </summary>
        internal cls_BG_TAXSUBTOTAL(cls_rechnung_02 l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;
            CLASSIFIED_TAX_CATEGORY = null;
            CLASSIFIED_TAX_CATEGORY = new cls_BG_CLASSIFIED_TAX_CATEGORY(l_rechnung_02);
            p_wurde_analysiert = false;
        }
        /// <summary>
        /// Returns true only when a tax rate was found, either directly under the node or in the
        /// nested tax category; amounts and codes alone give false. l_index tags the entries
        /// recorded for this subtotal, while l_parent_index goes only to the nested category.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node, int l_index, int l_parent_index)
        {
            cls_startwerte.p_v_default();
            List<XmlNode> l_xml_nodes = null;
            XmlNode xml_node = null;
            bool lf_return = false;
            bool l_treffer_cat = false;
            int li = 0;
            // Runs once, so break has a target. A null node raises an error through cls_stop with
            // the step counter "1" and sets the global stop flag.
            for (int i = 0; i < 1; i++)
            {
                li++;
                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(
                        true, true, false, String.Format("{0}", li));
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }
            // The stop flag is global, so a stop set earlier elsewhere also skips this analysis,
            // and the method then returns false.
            if (cls_statics.p_eigenschaften.p_stop) { }
            else for (int i = 0; i < 1; i++)
                {
                    p_wurde_analysiert = true;
                    l_xml_nodes = null;
                    // Child nodes of the subtotal. Each lookup below searches this list by a
                    // lower-case name fragment.
                    l_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);
                    // Each field is read only while it is still empty, so a second call on the
                    // same object keeps earlier values and fills just the gaps.
                    if (String.IsNullOrEmpty(category_taxable_amount))
                    {
                        category_taxable_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "taxableamount", true);
                        cls_code_spez.p_v_listen_eintrag_v2(116, l_index, "category_taxable_amount", category_taxable_amount, "taxableamount", false);
                        // The numeric twin is converted from whatever text was read, including an
                        // empty result when no child matched.
                        category_taxable_amount_dbl = cls_konvertierung.p_f_text_zu_double(category_taxable_amount);
                    }
                    if (String.IsNullOrEmpty(category_tax_amount))
                    {
                        category_tax_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "taxamount", true);
                        cls_code_spez.p_v_listen_eintrag_v2(117, l_index, "category_tax_amount", category_tax_amount, "taxamount", false);
                        category_tax_amount_dbl = cls_konvertierung.p_f_text_zu_double(category_tax_amount);
                    }
                    // The category code is tried first from an "id" child.
                    if (String.IsNullOrEmpty(category_code))
                    {
                        category_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "id", true);
                        cls_code_spez.p_v_listen_eintrag_v2(118, l_index, "category_code", category_code, "id", true);
                    }
                    // Fallback to a "categorycode" child when no "id" child gave a value.
                    if (String.IsNullOrEmpty(category_code))
                    {
                        category_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "categorycode", true);
                        cls_code_spez.p_v_listen_eintrag_v2(118, l_index, "category_code", category_code, "categorycode", true);
                    }
                    if (String.IsNullOrEmpty(category_rate))
                    {
                        category_rate = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "percent", true);
                        cls_code_spez.p_v_listen_eintrag_v2(119, l_index, "category_rate", category_rate, "percent", true);
                        category_rate_dbl = cls_konvertierung.p_f_text_zu_double(category_rate);
                    }
                    // The code is looked up before the text because "exemptionreason" is also part
                    // of "exemptionreasoncode". In the other order, the text lookup could pick up
                    // the code element.
                    if (String.IsNullOrEmpty(exemption_reason_code))
                    {
                        exemption_reason_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "exemptionreasoncode", true);
                        cls_code_spez.p_v_listen_eintrag_v2(121, l_index, "exemption_reason_code", exemption_reason_code, "exemptionreasoncode", true);
                    }
                    if (String.IsNullOrEmpty(exemption_reason_text))
                    {
                        exemption_reason_text = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "exemptionreason", true);
                        cls_code_spez.p_v_listen_eintrag_v2(120, l_index, "exemption_reason_text", exemption_reason_text, "exemptionreason", true);
                    }
                    xml_node = null;
                    // Nested tax-category node, if any. Its values only fill fields that the
                    // direct children left empty.
                    xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_xml_nodes, "taxcategory", true);
                    if (xml_node != null)
                    {
                        l_treffer_cat = false;
                        // Parsed with l_parent_index. If it reports no match, none of its values
                        // are copied.
                        l_treffer_cat = CLASSIFIED_TAX_CATEGORY.p_f_analysieren(xml_node, l_parent_index);
                        if (l_treffer_cat == true)
                        {
                            // Example: there is no direct "percent" child, but the tax category
                            // holds percent "19". category_rate then becomes "19", is recorded as
                            // term 119, and category_rate_dbl is converted from it. A rate already
                            // read directly is kept.
                            if (String.IsNullOrEmpty(category_rate))
                            {
                                if (!String.IsNullOrEmpty(CLASSIFIED_TAX_CATEGORY.percent))
                                {
                                    this.category_rate = this.CLASSIFIED_TAX_CATEGORY.percent;
                                    cls_code_spez.p_v_listen_eintrag_v2(119, l_index, "category_rate", category_rate, "percent", false);
                                    category_rate_dbl = cls_konvertierung.p_f_text_zu_double(category_rate);
                                }
                            }
                            if (String.IsNullOrEmpty(this.category_code))
                            {
                                if (!String.IsNullOrEmpty(this.CLASSIFIED_TAX_CATEGORY.id))
                                {
                                    this.category_code = this.CLASSIFIED_TAX_CATEGORY.id;
                                    // Copied values are recorded with false as the last argument,
                                    // unlike the direct "id" and "categorycode" reads above.
                                    cls_code_spez.p_v_listen_eintrag_v2(118, l_index, "category_code", category_code, "categorycode", false);
                                }
                            }
                            if (String.IsNullOrEmpty(this.exemption_reason_text))
                            {
                                if (!String.IsNullOrEmpty(this.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason))
                                {
                                    this.exemption_reason_text = this.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason;
                                    cls_code_spez.p_v_listen_eintrag_v2(120, l_index, "exemption_reason_text", exemption_reason_text, "exemptionreason", false);
                                }
                            }
                            if (String.IsNullOrEmpty(this.exemption_reason_code))
                            {
                                if (!String.IsNullOrEmpty(this.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason_code))
                                {
                                    this.exemption_reason_code = this.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason_code;
                                    cls_code_spez.p_v_listen_eintrag_v2(121, l_index, "exemption_reason_code", exemption_reason_code, "exemptionreasoncode", false);
                                }
                            }
                        }
                    }
                    // After all fallbacks, the rate alone decides the result.
                    if (!String.IsNullOrEmpty(category_rate))
                    {
                        lf_return = true;
                    }
                }
            li = 0;
            // Passes the node list to the message helper after the analysis. When the analysis was
            // skipped, the list is still null at this point.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_xml_nodes);
            l_xml_nodes = null;
            xml_node = null;
            return lf_return;
        }
    }
}
