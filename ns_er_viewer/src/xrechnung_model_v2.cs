/*
 * Models the invoice groups for allowances and charges, for the invoicee and for periods, and
 * fills them from XML nodes. Each model's string properties store their value and pass it, with
 * the property name and the owning object, to the shared cls_rechnung_02 through
 * p_v_datenbank_tabelle_befuellen_v3. Each p_f_analysieren method takes one XML element, lists its
 * child nodes and fills each still-empty property from the first matching node name in a fixed
 * order of candidates. Every lookup is also recorded through cls_code_spez.p_v_listen_eintrag_v2.
 * Parsing is skipped when the global stop flag in cls_statics.p_eigenschaften is already set or
 * becomes set because the node is null. The subclasses add only constructors, so the concrete type
 * is what tells the groups apart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace ns_er_viewer
{
    //
    // BG-20 -> DOCUMENT LEVEL ALLOWANCES
    // BG-21 -> DOCUMENT LEVEL CHARGES
    //
    // BG-27 -> INVOICE LINE ALLOWANCES
    // BG-28 -> INVOICE LINE CHARGES
    //

    internal class cls_BG_ALLOWANCE_CHARGE
    {
        /// <summary>
        /// Invoice object that every property setter reports to. It must be non-null before any
        /// string property is assigned, because each setter calls a method on it and would throw a
        /// NullReferenceException.
        /// </summary>
        cls_rechnung_02 pr_rechnung_02 { get; set; } = null;

        /// <summary>
        /// Owning invoice line. Only the three-argument constructor sets it, so it stays null for
        /// objects built with the one-argument constructor. Nothing in this class reads it.
        /// </summary>
        cls_BG_25_INVOICE_LINE pr_parent { get; set; } = null;

        //
        // AMOUNT
        //
        private string pr_amount = null;
        /// <summary>
        /// Like every string property in this file, the setter stores the value and then reports it
        /// under a fixed key. It does this on every assignment, so the lookups in p_f_analysieren
        /// also report null or empty results.
        /// </summary>
        public string amount
        {
            get { return pr_amount; }
            set
            {
                pr_amount = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("amount", value, this);
            }
        }
        /// <summary>
        /// German field descriptions for the allowance and charge variants. The numbers in the
        /// allowance names (92–98) match the codes that p_f_analysieren passes to
        /// p_v_listen_eintrag_v2, and the description field uses 99.
        /// </summary>
        private protected string bt_92 = "Der Nachlassbetrag ohne Umsatzsteuer.";
        private protected string bt_99 = "Der Betrag einer Abgabe ohne die Umsatzsteuer.";

        private protected string bt_136 = "Der Nachlassbetrag ohne Umsatzsteuer.";
        private protected string bt_141 = "Der Betrag einer Abgabe ohne die Umsatzsteuer.";

        /// <summary>
        /// Numeric copy of amount. Only p_f_analysieren fills it, right after a lookup, so
        /// assigning amount directly leaves it unchanged. It stays 0.0 until then.
        /// </summary>
        public double amount_dbl { get; set; } = 0.0;


        //
        // BASE AMOUNT
        //
        private string pr_base_amount = null;
        public string base_amount
        {
            get { return pr_base_amount; }
            set
            {
                pr_base_amount = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("base_amount", value, this);
            }
        }
        private protected string bt_93 = "Der Grundbetrag, der in Verbindung mit dem Prozentsatz des Nachlasses auf der Dokumentenebene zur Berechnung des Betrags des Nachlasses auf der Dokumentenebene verwendet werden kann.";
        private protected string bt_100 = "Der Grundbetrag, der in Verbindung mit dem Prozentsatz der Abgaben auf der Dokumentenebene zur Berechnung des Betrags der Abgaben auf der Dokumentenebene verwendet werden kann (Bemessungsgrundlage).";

        private protected string bt_137 = "Der Grundbetrag, der in Verbindung mit dem prozentualen Rechnungspositionennachlass zur Berechnung des Betrags des Rechnungspositionennachlasses verwendet werden kann.";
        private protected string bt_142 = "Der Grundbetrag, der in Verbindung mit den prozentualen Rechnungspositionenabgaben zur Berechnung des Betrags der Rechnungspositionenabgaben verwendet werden kann.";

        /// <summary>
        /// Numeric copy of base_amount. It is set only inside p_f_analysieren and is recomputed
        /// after each lookup attempt, including one that returned nothing.
        /// </summary>
        public double base_amount_dbl { get; set; } = 0.0;


        //
        // PERCENTAGE
        //
        private string pr_percentage = null;
        public string percentage
        {
            get { return pr_percentage; }
            set
            {
                pr_percentage = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("percentage", value, this);
            }
        }
        private protected string bt_94 = "Der Prozentsatz, der in Verbindung mit dem Grundbetrag des Nachlasses auf der Dokumentenebene zur Berechnung des Betrags des Nachlasses auf der Dokumentenebene verwendet werden kann.";
        private protected string bt_101 = "Der Prozentsatz, der in Verbindung mit dem Grundbetrag der Abgaben auf der Dokumentenebene zur Berechnung des Betrags der Abgaben auf der Dokumentenebene verwendet werden kann.";

        private protected string bt_138 = "Der Prozentsatz, der in Verbindung mit dem Grundbetrag des Rechnungspositionennachlasses zur Berechnung des Betrags des Rechnungspositionennachlasses verwendet werden kann.";
        private protected string bt_143 = "Der Prozentsatz, der in Verbindung mit dem Grundbetrag der Rechnungspositionenabgaben zur Berechnung des Betrags der Rechnungspositionenabgaben verwendet werden kann.";

        /// <summary>
        /// Numeric copy of percentage, filled the same way as the other _dbl companions and
        /// otherwise left at 0.0.
        /// </summary>
        public double percentage_dbl { get; set; } = 0.0;


        //
        // VAT CATEGORY CODE
        //
        private string pr_vat_category_code = null;
        /// <summary>
        /// Has no numeric companion. It comes from the "id" child of a taxcategory subtree or,
        /// failing that, from the "categorycode" child of a tradetax subtree.
        /// </summary>
        public string vat_category_code
        {
            get { return pr_vat_category_code; }
            set
            {
                pr_vat_category_code = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("vat_category_code", value, this);
            }
        }
        private protected string bt_95 = "Ein Code für das Umsatzsteuermerkmal, das auf den Nachlass auf Dokumentenebene anzuwenden ist. Anmerkung: Folgende Codes aus der Codeliste UNTDID 5305 müssen verwendet werden:";
        private protected string bt_102 = "Ein Code für das Umsatzsteuermerkmal dieser Elementgruppe. Anmerkung: Folgende Codes aus der Codeliste UNTDID 5305 müssen verwendet werden:";


        //
        // VAT RATE
        //
        private string pr_vat_rate = null;
        public string vat_rate
        {
            get { return pr_vat_rate; }
            set
            {
                pr_vat_rate = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("vat_rate", value, this);
            }
        }
        private protected string bt_96 = "Der für den Nachlass auf der Dokumentenebene geltende und in Prozent angegebene Umsatzsteuersatz.";
        private protected string bt_103 = "Der Umsatzsteuersatz, dargestellt als Prozentsatz, der für die Abgaben auf der Dokumentenebene gilt.";

        /// <summary>
        /// Numeric copy of vat_rate. It is filled in whichever tax subtree branch succeeds and
        /// stays 0.0 if neither subtree is found.
        /// </summary>
        public double vat_rate_dbl { get; set; } = 0.0;


        //
        // REASON
        //
        private string pr_reason = null;
        public string reason
        {
            get { return pr_reason; }
            set
            {
                pr_reason = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("reason", value, this);
            }
        }
        private protected string bt_97 = "Der in Textform angegebene Grund für den Nachlass auf der Dokumentenebene.";
        private protected string bt_104 = "Der in Textform angegebene Grund für die Abgaben auf der Dokumentenebene.";

        private protected string bt_139 = "Der in Textform angegebene Grund für den Rechnungspositionennachlass.";
        private protected string bt_144 = "Der in Textform angegebene Grund für die Rechnungspositionenabgaben.";


        //
        // REASON CODE
        //
        private string pr_reason_code = null;
        /// <summary>
        /// Filled by trying "allowancechargereasoncode" first and then the broader "reasoncode".
        /// </summary>
        public string reason_code
        {
            get { return pr_reason_code; }
            set
            {
                pr_reason_code = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("reason_code", value, this);
            }
        }
        private protected string bt_98 = "Der als Code angegebene Grund für den Nachlass auf der Dokumentenebene. Anmerkung: Hier sind die Codes aus der Codeliste UNTDID 5189 zu verwenden. Dabei müssen Document level allowance reason code und Document level allowance reason text den gleichen Grund für den Nachlass angeben.";
        private protected string bt_105 = "Der als Code angegebene Grund für die Abgaben auf der Dokumentenebene. Anmerkung: Hier sind die Codes aus der Codeliste UNTDID 7161 zu verwenden. Document level charge reason code und Document level charge reason müssen auf den gleichen Grund für die Abgaben auf Dokumentenebene verweisen.";

        private protected string bt_140 = "Der als Code angegebene Grund für den Rechnungspositionennachlass. Anmerkung: Hier sind die Codes aus der Codeliste UNTDID 5189 zu verwenden. Invoice line level allowance reason code und Invoice line level allowance reason müssen den gleichen Nachlassgrund angeben.";
        private protected string bt_145 = "Der als Code angegebene Grund für die Rechnungspositionenabgaben. Anmerkung: Hier sind die Codes aus der Codeliste UNTDID 7161 zu verwenden. Invoice line charge reason code und Invoice line charge reason müssen auf den gleichen Grund für die Abgaben auf die Rechnungsposition verweisen.";


        //
        // ZGF Description
        //
        private string pr_zgf_description = null;
        /// <summary>
        /// Free-text description with no BT description string. Its lookup is recorded under code
        /// 99.
        /// </summary>
        public string zgf_description
        {
            get { return pr_zgf_description; }
            set
            {
                pr_zgf_description = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_description", value, this);
            }
        }


        //
        // ZGF Type code
        //
        private string pr_zgf_type_code = null;
        /// <summary>
        /// Only the tradetax branch of p_f_analysieren fills this. The taxcategory branch never
        /// sets it.
        /// </summary>
        public string zgf_type_code
        {
            get { return pr_zgf_type_code; }
            set
            {
                pr_zgf_type_code = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_type_code", value, this);
            }
        }

        //
        // ZGF Charge Indicator
        //
        // Indicator if this is a charge
        //
        private string pr_zgf_charge_indicator = null;
        /// <summary>
        /// Holds the text "true" or "false". It is read from a chargeindicator element, or else
        /// derived from the element's own local name.
        /// </summary>
        public string zgf_charge_indicator
        {
            get { return pr_zgf_charge_indicator; }
            set
            {
                pr_zgf_charge_indicator = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_charge_indicator", value, this);
            }
        }


        /// <summary>
        /// Becomes true as soon as the parsing body is entered, even when the result is false. It
        /// stays false when parsing was skipped because of the stop flag.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;

        /// <summary>
        /// Stored only. It is 0 when the one-argument constructor is used.
        /// </summary>
        internal int p_bg_nummer { get; set; } = 0;

        /// <summary>
        /// Used for document-level groups. It leaves the parent null and the group number 0.
        /// </summary>
        internal cls_BG_ALLOWANCE_CHARGE(cls_rechnung_02 l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;
        }


        /// <summary>
        /// Used when the group belongs to an invoice line. It records the parent and the group
        /// number and resets the analysed flag.
        /// </summary>
        internal cls_BG_ALLOWANCE_CHARGE(cls_rechnung_02 l_rechnung_02, cls_BG_25_INVOICE_LINE l_parent, int l_bg_nummer)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;

            pr_parent = null;
            pr_parent = l_parent;

            p_bg_nummer = 0;
            p_bg_nummer = l_bg_nummer;


            p_wurde_analysiert = false;
        }

        /// <summary>
        /// Returns true only if an amount was found. Every other field is optional for the result.
        /// Fields that already hold a value are not overwritten, so calling this again on the same
        /// object only fills gaps.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node, int l_index, int l_parent_index)
        {
            // Resets shared start values before parsing. This must happen before the stop flag is
            // inspected below.
            cls_startwerte.p_v_default();

            List<XmlNode> listen_XmlNode_01 = null;
            List<XmlNode> listen_XmlNode_02 = null;

            XmlNode xml_node_02 = null;

            bool ok = false;

            // schutz counts passes of the guard loop and is passed as text to the error call.
            // grenze decides whether the main loop body runs.
            int schutz = 0;
            byte grenze = 1;
            ok = false;

            // This loop runs at most once: i starts at 1, the body can break early, and afterwards
            // i becomes 2, so the condition i == 1 fails.
            for (byte i = 1; i == 1; i++)
            {

                schutz = schutz + 1;

                // A null node sets the global stop flag through cls_stop.p_f_err. Every later step
                // then sees the stop flag and skips parsing.
                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{schutz}");
                }


                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

            }
            // With grenze = 0 the main loop never runs, because i starts at 1 and 1 == 0 is false.
            // The method then returns false without touching any property.
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                grenze = 0;
            }

            // With grenze = 1 the body runs once: i starts at 1, 1 == 1 holds, then i becomes 2
            // and 2 == 1 ends the loop.
            for (byte i = 1; i == grenze; i++)
            {
                p_wurde_analysiert = true;

                listen_XmlNode_01 = null;
                // Top-level child list of the element. The later lookups search it by name, and it
                // is passed by ref so the helpers may change it.
                listen_XmlNode_01 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                if (String.IsNullOrEmpty(zgf_charge_indicator) == true)
                {
                    zgf_charge_indicator = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref listen_XmlNode_01, "chargeindicator", true);
                    cls_code_spez.p_v_listen_eintrag_v2(92, l_index, "zgf_charge_indicator", zgf_charge_indicator, "chargeindicator", false);

                }
                // Fallback when there is no chargeindicator element. "charge" is tested before
                // "allowance", so a local name containing both, such as "allowancecharge" in lower
                // case, yields "true".
                if (String.IsNullOrEmpty(zgf_charge_indicator) == true)
                {
                    if (l_xml_node.LocalName.ToLower().Contains("charge") == true)
                    {
                        // charge
                        zgf_charge_indicator = "true";

                    }
                    else if (l_xml_node.LocalName.ToLower().Contains("allowance") == true)
                    {
                        // allowance
                        zgf_charge_indicator = "false";

                    }
                }

                // "baseamount" is tried first and "basisamount" only if that gave nothing. The
                // _dbl value is recomputed after each attempt.
                if (String.IsNullOrEmpty(base_amount) == true)
                {
                    base_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref listen_XmlNode_01, "baseamount", true);
                    cls_code_spez.p_v_listen_eintrag_v2(93, l_index, "base_amount", base_amount, "baseamount", false);

                    base_amount_dbl = cls_konvertierung.p_f_text_zu_double(base_amount);
                }
                if (String.IsNullOrEmpty(base_amount) == true)
                {
                    base_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref listen_XmlNode_01, "basisamount", true);
                    cls_code_spez.p_v_listen_eintrag_v2(93, l_index, "base_amount", base_amount, "basisamount", false);

                    base_amount_dbl = cls_konvertierung.p_f_text_zu_double(base_amount);
                }

                // The specific "actualamount" is tried before the plain substring "amount",
                // because a match on "amount" alone is broader and could also hit other amount
                // elements.
                if (String.IsNullOrEmpty(amount) == true)
                {
                    amount = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref listen_XmlNode_01, "actualamount", true);
                    cls_code_spez.p_v_listen_eintrag_v2(92, l_index, "amount", amount, "actualamount", false);

                    amount_dbl = cls_konvertierung.p_f_text_zu_double(amount);
                }
                if (String.IsNullOrEmpty(amount) == true)
                {
                    amount = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref listen_XmlNode_01, "amount", true);
                    cls_code_spez.p_v_listen_eintrag_v2(92, l_index, "amount", amount, "amount", false);

                    amount_dbl = cls_konvertierung.p_f_text_zu_double(amount);
                }

                // Percentage is searched in the top-level list. The VAT rate "percent" is read
                // separately, inside the tax subtree.
                if (String.IsNullOrEmpty(percentage) == true)
                {
                    percentage = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref listen_XmlNode_01, "percent", true);
                    cls_code_spez.p_v_listen_eintrag_v2(94, l_index, "percentage", percentage, "percent", false);

                    percentage_dbl = cls_konvertierung.p_f_text_zu_double(percentage);
                }
                if (String.IsNullOrEmpty(reason_code) == true)
                {
                    reason_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref listen_XmlNode_01, "allowancechargereasoncode", true);
                    cls_code_spez.p_v_listen_eintrag_v2(98, l_index, "reason_code", reason_code, "allowancechargereasoncode", false);
                }
                if (String.IsNullOrEmpty(reason_code) == true)
                {
                    reason_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref listen_XmlNode_01, "reasoncode", true);
                    cls_code_spez.p_v_listen_eintrag_v2(98, l_index, "reason_code", reason_code, "reasoncode", false);
                }
                if (String.IsNullOrEmpty(reason) == true)
                {
                    reason = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref listen_XmlNode_01, "allowancechargereason", true);
                    cls_code_spez.p_v_listen_eintrag_v2(97, l_index, "reason", reason, "allowancechargereason", false);
                }
                // Uses an ends-with match so that elements such as "...reasoncode", which contain
                // "reason" but do not end with it, are not taken as the text reason.
                if (String.IsNullOrEmpty(reason) == true)
                {
                    reason = cls_xml_analyse.p_f_string_aus_nodes_ends_with_01(ref listen_XmlNode_01, "reason", true);
                    cls_code_spez.p_v_listen_eintrag_v2(97, l_index, "reason", reason, "reason", false);
                }


                xml_node_02 = null;
                // The tax details are looked up under one of two element namings. "taxcategory" is
                // tried first, and "tradetax" is used only when no taxcategory node exists.
                xml_node_02 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref listen_XmlNode_01, "taxcategory", false);

                if (xml_node_02 != null)
                {
                    listen_XmlNode_02 = null;
                    listen_XmlNode_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(xml_node_02);


                    if (String.IsNullOrEmpty(vat_category_code) == true)
                    {
                        vat_category_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref listen_XmlNode_02, "id", true);
                        // The VAT category lookup is recorded under code 95, matching bt_95.
                        cls_code_spez.p_v_listen_eintrag_v2(95, l_index, "vat_category_code", vat_category_code, "id", false);


                    }

                    if (String.IsNullOrEmpty(vat_rate) == true)
                    {
                        vat_rate = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref listen_XmlNode_02, "percent", true);
                        cls_code_spez.p_v_listen_eintrag_v2(96, l_index, "vat_rate", vat_rate, "percent", false);

                        vat_rate_dbl = cls_konvertierung.p_f_text_zu_double(vat_rate);
                    }



                    // Hands the processed tax subtree, together with vat_rate and the top-level
                    // list, to cls_xml_code.p_v_xml_node_aus_liste_loeschen.
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(vat_rate, listen_XmlNode_01, xml_node_02);

                }
                else
                {
                    xml_node_02 = null;
                    // The second naming puts the category under "categorycode" and also carries a
                    // "typecode".
                    xml_node_02 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref listen_XmlNode_01, "tradetax", false);

                    if (xml_node_02 != null)
                    {
                        listen_XmlNode_02 = null;
                        listen_XmlNode_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(xml_node_02);


                        if (String.IsNullOrEmpty(vat_category_code) == true)
                        {
                            vat_category_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref listen_XmlNode_02, "categorycode", true);
                            cls_code_spez.p_v_listen_eintrag_v2(95, l_index, "vat_category_code", vat_category_code, "categorycode", false);
                        }

                        if (String.IsNullOrEmpty(vat_rate) == true)
                        {
                            vat_rate = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref listen_XmlNode_02, "percent", true);
                            cls_code_spez.p_v_listen_eintrag_v2(96, l_index, "vat_rate", vat_rate, "percent", false);

                            vat_rate_dbl = cls_konvertierung.p_f_text_zu_double(vat_rate);
                        }
                        if (String.IsNullOrEmpty(zgf_type_code) == true)
                        {
                            zgf_type_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref listen_XmlNode_02, "typecode", true);
                            // The type code lookup is recorded under the same code 95 as the
                            // category code.
                            cls_code_spez.p_v_listen_eintrag_v2(95, l_index, "zgf_type_code", zgf_type_code, "typecode", false);
                        }



                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(vat_rate, listen_XmlNode_01, xml_node_02);

                    }
                }


                // The description is read last, from the top-level list, and recorded under code
                // 99.
                if (String.IsNullOrEmpty(zgf_description) == true)
                {
                    zgf_description = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref listen_XmlNode_01, "description", true);
                    cls_code_spez.p_v_listen_eintrag_v2(99, l_index, "zgf_description", zgf_description, "description", false);
                }



                // Success depends only on amount. A group with a reason or a percentage but no
                // amount returns false.
                if (String.IsNullOrEmpty(amount) == false)
                {
                    ok = true;
                }
            }


            // The top-level list is passed on whether or not parsing ran. When parsing was skipped
            // it is still null here.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(listen_XmlNode_01);



            listen_XmlNode_01 = null;
            listen_XmlNode_02 = null;
            xml_node_02 = null;



            return ok;
        }

    }

    /// <summary>
    /// Document-level allowance. Apart from constructors it is identical to the base class, so only
    /// its type marks the group.
    /// </summary>
    internal class cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE : cls_BG_ALLOWANCE_CHARGE
    {

        internal cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE(cls_rechnung_02 l_rechnung_02) : base(l_rechnung_02)
        { }

        internal cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE(cls_rechnung_02 l_rechnung_02, cls_BG_25_INVOICE_LINE l_parent, int l_bg_nummer) : base(l_rechnung_02, l_parent, l_bg_nummer)
        { }
    }

    /// <summary>
    /// Document-level charge. Like the allowance, it adds nothing but constructors.
    /// </summary>
    internal class cls_BG_21_DOCUMENT_LEVEL_CHARGE : cls_BG_ALLOWANCE_CHARGE
    {
        internal cls_BG_21_DOCUMENT_LEVEL_CHARGE(cls_rechnung_02 l_rechnung_02) : base(l_rechnung_02)
        { }

        internal cls_BG_21_DOCUMENT_LEVEL_CHARGE(cls_rechnung_02 l_rechnung_02, cls_BG_25_INVOICE_LINE l_parent, int l_bg_nummer) : base(l_rechnung_02, l_parent, l_bg_nummer)
        { }
    }

    /// <summary>
    /// Invoice-line allowance. It offers only the constructor with parent and group number.
    /// </summary>
    internal class cls_BG_27_INVOICE_LINE_ALLOWANCE : cls_BG_ALLOWANCE_CHARGE
    {
        internal cls_BG_27_INVOICE_LINE_ALLOWANCE(cls_rechnung_02 l_rechnung_02, cls_BG_25_INVOICE_LINE l_parent, int l_bg_nummer) : base(l_rechnung_02, l_parent, l_bg_nummer)
        { }
    }

    /// <summary>
    /// Invoice-line charge. It offers only the constructor with parent and group number.
    /// </summary>
    internal class cls_BG_28_INVOICE_LINE_CHARGE : cls_BG_ALLOWANCE_CHARGE
    {
        internal cls_BG_28_INVOICE_LINE_CHARGE(cls_rechnung_02 l_rechnung_02, cls_BG_25_INVOICE_LINE l_parent, int l_bg_nummer) : base(l_rechnung_02, l_parent, l_bg_nummer)
        { }
    }

    internal class cls_BG_11_INVOICEE
    {
        /// <summary>
        /// Invoice object that receives every setter call. It must be set before any property is
        /// assigned.
        /// </summary>
        cls_rechnung_02 pr_rechnung_02 { get; set; } = null;

        //
        // TAX REPRESENTATIVE NAME
        //
        private string pr_tax_representative_name = null;
        /// <summary>
        /// Reports under "tax_representative_name". Its presence alone decides the result of
        /// p_f_analysieren.
        /// </summary>
        public string tax_representative_name
        {
            get { return pr_tax_representative_name; }
            set
            {
                pr_tax_representative_name = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("tax_representative_name", value, this);
            }
        }
        /// <summary>
        /// The description strings here speak of the seller's tax representative, BT-62 and BT-63,
        /// which are the codes used in the lookups below.
        /// </summary>
        private protected string bt_62 = "Der vollständige Name des Steuervertreters des Verkäufers.";


        //
        // TAX REPRESENTATIVE VAT IDENTIFIER
        //
        private string pr_tax_representative_vat_identifier = null;
        public string tax_representative_vat_identifier
        {
            get { return pr_tax_representative_vat_identifier; }
            set
            {
                pr_tax_representative_vat_identifier = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("tax_representative_vat_identifier", value, this);
            }
        }
        private protected string bt_63 = "Die Umsatzsteuer-Identifikationsnummer des Steuervertreters des Verkäufers.";


        //
        // BG_12_INVOICEE POSTAL ADDRESS
        //
        internal cls_BG_POSTAL_ADDRESS BG_12_INVOICEE_POSTAL_ADDRESS { get; set; } = null;

        //
        // ZGF DESCRIPTION /////////////
        //
        private string pr_zgf_description = null;
        public string zgf_description
        {
            get { return pr_zgf_description; }
            set
            {
                pr_zgf_description = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_description", value, this);
            }
        }

        /// <summary>
        /// Becomes true once the parsing body runs, independent of the result.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;

        /// <summary>
        /// Builds the postal address child immediately, so p_f_analysieren can call it without a
        /// null check.
        /// </summary>
        internal cls_BG_11_INVOICEE(cls_rechnung_02 l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;

            BG_12_INVOICEE_POSTAL_ADDRESS = null;
            BG_12_INVOICEE_POSTAL_ADDRESS = new cls_BG_POSTAL_ADDRESS(l_rechnung_02, 12);

            p_wurde_analysiert = false;
        }

        /// <summary>
        /// Returns true only if a name was found. It reuses the same guard-loop pattern as the
        /// allowance class: a null node or an already set stop flag skips all parsing and returns
        /// false.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node)
        {
            cls_startwerte.p_v_default();

            List<XmlNode> listen_XmlNode_01 = null;
            List<XmlNode> listen_XmlNode_02 = null;

            XmlNode xml_node_02 = null;

            bool ok = false;
            bool ok_adresse = false;

            int schutz = 0;
            byte grenze = 1;
            ok = false;

            // Runs at most once. Its break only shortens this single pass.
            for (byte i = 1; i == 1; i++)
            {

                schutz = schutz + 1;

                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{schutz}");
                }


                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

            }
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                grenze = 0;
            }

            // Runs the body once when grenze is 1 and not at all when the stop flag set grenze to
            // 0.
            for (byte i = 1; i == grenze; i++)
            {
                p_wurde_analysiert = true;

                listen_XmlNode_01 = null;
                listen_XmlNode_01 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);




                if (String.IsNullOrEmpty(tax_representative_name) == true)
                {
                    // This is a substring match on "name", and every lookup here is recorded with
                    // index 1.
                    tax_representative_name = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref listen_XmlNode_01, "name", true);

                    cls_code_spez.p_v_listen_eintrag_v2(62, 1, "tax_representative_name", tax_representative_name, "name", false);
                }

                // The VAT identifier is searched through a chain of candidates, stopping at the
                // first that yields text: "companyid", then "partytaxscheme", then a
                // "specifiedlegalorganization" subtree's "id".
                if (String.IsNullOrEmpty(tax_representative_vat_identifier) == true)
                {
                    tax_representative_vat_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref listen_XmlNode_01, "companyid", true);

                    cls_code_spez.p_v_listen_eintrag_v2(63, 1, "tax_representative_vat_identifier", tax_representative_vat_identifier, "companyid", true);

                }

                if (String.IsNullOrEmpty(tax_representative_vat_identifier) == true)
                {
                    tax_representative_vat_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref listen_XmlNode_01, "partytaxscheme", true);

                    cls_code_spez.p_v_listen_eintrag_v2(63, 1, "tax_representative_vat_identifier", tax_representative_vat_identifier, "partytaxscheme", true);
                }

                // A "taxregistration" node is only detected here. The code reads no value from it
                // and calls cls_meldungen.p_v_hier_noch_mal_pruefen instead, so the identifier
                // stays empty at this step.
                if (String.IsNullOrEmpty(tax_representative_vat_identifier) == true)
                {
                    xml_node_02 = null;
                    xml_node_02 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref listen_XmlNode_01, "taxregistration", false);

                    if (xml_node_02 != null)
                    {
                        cls_meldungen.p_v_hier_noch_mal_pruefen();


                    }
                }

                // Last candidate: the "id" child inside a "specifiedlegalorganization" subtree.
                // The inner check repeats the outer one and is always true on entry.
                if (String.IsNullOrEmpty(tax_representative_vat_identifier) == true)
                {
                    xml_node_02 = null;
                    xml_node_02 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref listen_XmlNode_01, "specifiedlegalorganization", false);

                    if (xml_node_02 != null)
                    {
                        listen_XmlNode_02 = null;
                        listen_XmlNode_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(xml_node_02);


                        if (String.IsNullOrEmpty(tax_representative_vat_identifier) == true)
                        {
                            tax_representative_vat_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref listen_XmlNode_02, "id", true);

                            cls_code_spez.p_v_listen_eintrag_v2(63, 1, "tax_representative_vat_identifier", tax_representative_vat_identifier, "id", false);
                        }



                    }
                }



                xml_node_02 = null;
                // "postaladdress" is preferred. The broader "address" is tried only when no
                // postaladdress node exists.
                xml_node_02 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref listen_XmlNode_01, "postaladdress", false);

                if (xml_node_02 != null)
                {
                    ok_adresse = false;
                    ok_adresse = BG_12_INVOICEE_POSTAL_ADDRESS.p_f_analysieren(xml_node_02);


                    // The address node is handed on for removal only when the address parse
                    // succeeded. A failed parse leaves it in the top-level list.
                    if (ok_adresse == true)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(ok_adresse, listen_XmlNode_01, xml_node_02);
                    }

                }
                else
                {

                    xml_node_02 = null;
                    xml_node_02 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref listen_XmlNode_01, "address", false);

                    if (xml_node_02 != null)
                    {
                        ok_adresse = false;
                        ok_adresse = BG_12_INVOICEE_POSTAL_ADDRESS.p_f_analysieren(xml_node_02);


                        if (ok_adresse == true)
                        {
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(ok_adresse, listen_XmlNode_01, xml_node_02);
                        }

                    }
                }

                if (String.IsNullOrEmpty(zgf_description) == true)
                {
                    // The description lookup is recorded under code 999 rather than a BT number.
                    zgf_description = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref listen_XmlNode_01, "description", true);

                    cls_code_spez.p_v_listen_eintrag_v2(999, 1, "zgf_description", zgf_description, "description", false);
                }



                if (String.IsNullOrEmpty(tax_representative_name) == false)
                {
                    ok = true;
                }
            }


            // Receives the remaining top-level list, or null when parsing was skipped.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(listen_XmlNode_01);



            listen_XmlNode_01 = null;
            listen_XmlNode_02 = null;
            xml_node_02 = null;


            return ok;
        }



    }

    /// <summary>
    /// Price allowance of an invoice line. Apart from constructors it is identical to the base
    /// class.
    /// </summary>
    internal class cls_BG_INVOICE_LINE_PRICE_ALLOWANCE : cls_BG_ALLOWANCE_CHARGE
    {
        internal cls_BG_INVOICE_LINE_PRICE_ALLOWANCE(cls_rechnung_02 l_rechnung_02) : base(l_rechnung_02)
        { }

        internal cls_BG_INVOICE_LINE_PRICE_ALLOWANCE(cls_rechnung_02 l_rechnung_02, cls_BG_25_INVOICE_LINE l_parent, int l_bg_nummer) : base(l_rechnung_02, l_parent, l_bg_nummer)
        { }
    }

    /// <summary>
    /// Price charge of an invoice line. Apart from constructors it is identical to the base class.
    /// </summary>
    internal class cls_BG_INVOICE_LINE_PRICE_CHARGE : cls_BG_ALLOWANCE_CHARGE
    {
        internal cls_BG_INVOICE_LINE_PRICE_CHARGE(cls_rechnung_02 l_rechnung_02) : base(l_rechnung_02)
        { }

        internal cls_BG_INVOICE_LINE_PRICE_CHARGE(cls_rechnung_02 l_rechnung_02, cls_BG_25_INVOICE_LINE l_parent, int l_bg_nummer) : base(l_rechnung_02, l_parent, l_bg_nummer)
        { }
    }

    /// <summary>
    /// Document-level invoicing period. It offers only the constructor without a parent.
    /// </summary>
    internal class cls_BG_14_INVOICING_PERIOD : cls_BG_PERIOD
    {
        internal cls_BG_14_INVOICING_PERIOD(cls_rechnung_02 l_rechnung_02) : base(l_rechnung_02)
        { }
    }

    /// <summary>
    /// Invoice-line period. It offers only the constructor with a parent.
    /// </summary>
    internal class cls_BG_26_INVOICE_LINE_PERIOD : cls_BG_PERIOD
    {
        internal cls_BG_26_INVOICE_LINE_PERIOD(cls_rechnung_02 l_rechnung_02, cls_BG_25_INVOICE_LINE l_parent) : base(l_rechnung_02, l_parent)
        { }
    }

    /// <summary>
    /// Holds a start and end date both as text and as DateTime, filled from "startdate" and
    /// "enddate" child elements.
    /// </summary>
    internal class cls_BG_PERIOD
    {
        /// <summary>
        /// Invoice object that receives every setter call. It must be non-null before start_date or
        /// end_date is assigned.
        /// </summary>
        cls_rechnung_02 pr_rechnung_02 { get; set; } = null;

        cls_BG_25_INVOICE_LINE pr_parent { get; set; } = null;


        //
        // START DATE
        //
        private string pr_start_date = null;
        /// <summary>
        /// Unlike the allowance class, the period is assigned only when its node is found, so an
        /// absent date causes no report call.
        /// </summary>
        public string start_date
        {
            get { return pr_start_date; }
            set
            {
                pr_start_date = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("start_date", value, this);
            }
        }
        /// <summary>
        /// The parsing code records lookups as 73 and 74 for both subclasses, including the
        /// invoice-line period described by bt_134 and bt_135.
        /// </summary>
        private protected string bt_73 = "Das Datum, an dem der Rechnungszeitraum beginnt.";
        private protected string bt_134 = "Das Datum, an dem der Rechnungszeitraum der betreffenden Rechnungsposition beginnt.";


            /// <summary>
            /// Stays at the DateTime default value (DateTime.MinValue) unless a startdate node was
            /// found and converted.
            /// </summary>
            public DateTime start_date_date {get; set;} = new DateTime();

        //
        // END DATE
        //
        private string pr_end_date = null;
        public string end_date
        {
            get { return pr_end_date; }
            set
            {
                pr_end_date = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("end_date", value, this);
            }
        }
        private protected string bt_74 = "Das Datum, an dem der Rechnungszeitraum endet.";
        private protected string bt_135 = "Das Datum, an dem der Rechnungszeitraum der betreffenden Rechnungsposition endet.";


        /// <summary>
        /// Stays at the DateTime default value unless an enddate node was found.
        /// </summary>
        public DateTime end_date_date { get; set; } = new DateTime();


        /// <summary>
        /// Becomes true once the parsing body runs, independent of whether any date was found.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;

        internal cls_BG_PERIOD(cls_rechnung_02 l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;



            p_wurde_analysiert = false;
        }


        /// <summary>
        /// Used for invoice-line periods. It records the parent, which is otherwise left unused in
        /// this class.
        /// </summary>
        internal cls_BG_PERIOD(cls_rechnung_02 l_rechnung_02, cls_BG_25_INVOICE_LINE l_parent)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;

            pr_parent = null;
            pr_parent = l_parent;


            p_wurde_analysiert = false;
        }

        /// <summary>
        /// Returns true only if a start date text was obtained. A period with only an end date
        /// counts as not found. Dates already set are kept.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node, int l_index, int l_parent_index)
        {
            cls_startwerte.p_v_default();

            List<XmlNode> listen_XmlNode_01 = null;
            XmlNode xml_node_02 = null;

            string text = null;

            bool ok = false;

            int schutz = 0;
            byte grenze = 1;
            ok = false;

            for (byte i = 1; i == 1; i++)
            {

                schutz = schutz + 1;

                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, $"{schutz}");
                }


                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }

            }
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                grenze = 0;
            }

            for (byte i = 1; i == grenze; i++)
            {
                p_wurde_analysiert = true;

                listen_XmlNode_01 = null;
                listen_XmlNode_01 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);


                // The start date is taken from the whole startdate node through
                // cls_texte.p_f_xml_node_datum_umwandeln, not through a string lookup, so the
                // conversion sees the node and not just its inner text.
                if (String.IsNullOrEmpty(start_date) == true)
                {
                    xml_node_02 = null;
                    xml_node_02 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref listen_XmlNode_01, "startdate", false);

                    if (xml_node_02 != null)
                    {
                        text = null;
                        text = cls_texte.p_f_xml_node_datum_umwandeln(xml_node_02);

                        start_date = text;
                        cls_code_spez.p_v_listen_eintrag_v2(73, l_index, "start_date", start_date, "startdate", false);

                        // The DateTime is derived from the converted text, so the string and the
                        // DateTime stay consistent only when they are set this way.
                        start_date_date = cls_konvertierung.p_f_text_in_datetime(start_date);

                        // Hands the used startdate node on to the list removal helper together
                        // with the converted text.
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(start_date, listen_XmlNode_01, xml_node_02);

                    }
                }

                // Handled the same way as the start date, with list code 74.
                if (String.IsNullOrEmpty(end_date) == true)
                {
                    xml_node_02 = null;
                    xml_node_02 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref listen_XmlNode_01, "enddate", false);

                    if (xml_node_02 != null)
                    {
                        text = null;
                        text = cls_texte.p_f_xml_node_datum_umwandeln(xml_node_02);

                        end_date = text;
                        cls_code_spez.p_v_listen_eintrag_v2(74, l_index, "end_date", end_date, "enddate", false);

                        end_date_date = cls_konvertierung.p_f_text_in_datetime(end_date);

                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(end_date, listen_XmlNode_01, xml_node_02);
                    }
                }

                // Success depends only on start_date, so an empty conversion result also yields
                // false.
                if (String.IsNullOrEmpty(start_date) == false)
                {
                    ok = true;
                }
            }


            // Receives the remaining top-level list, or null when the stop flag prevented parsing.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(listen_XmlNode_01);

            listen_XmlNode_01 = null;
            xml_node_02 = null;


            return ok;
        }
    }
}
