/*
 * Reads one invoice line item out of an XML node into item fields: name, description, seller,
 * buyer and standard identifiers, classification code and country of origin. It also collects item
 * attributes into a list of cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTE, reads a unit quantity with its
 * unit code, and reads included referenced products as nested instances of this same class. The
 * constructor must run first, because it stores the invoice object and creates the lists.
 * p_f_analysieren then fills each field that is still empty, trying alternative element names in
 * turn. Every property setter stores its value and passes the field key and this object on to
 * pr_rechnung_02.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace ns_er_viewer
{
    class cls_BG_31_INVOICE_LINE_ITEM_INFORMATION
    {
        #region references
        /// <summary>
        /// Invoice object that receives every property assignment through
        /// p_v_datenbank_tabelle_befuellen_v3. The setters dereference it without a check, so it
        /// must be non-null before any property is set.
        /// </summary>
        private cls_rechnung_02 pr_rechnung_02 { get; set; }
        = null;
        /// <summary>
        /// Invoice line that owns this item. It is handed unchanged to the VAT group and to nested
        /// referenced products, so they all report to the same line and not to this item.
        /// </summary>
        private cls_BG_25_INVOICE_LINE pr_parent { get; set; } 
        = null;
        #endregion
        #region fields
        private string pr_name
        = null;
        /// <summary>
        /// German description text of business term 153, the item name. bt_154 to bt_159, bg_30 and
        /// bg_32 hold the same kind of text for the members declared just before each of them.
        /// </summary>
        private protected string bt_153
        = "Ein Name des Postens.";
        //----
        private string pr_description
        = null;
        private protected string bt_154
        = "Eine Beschreibung des Postens. Anmerkung: Hier kann der Posten detaillierter beschrieben werden als im Namen.";
        //----
        private string pr_sellers_identifier
        = null;
        private protected string bt_155
        = "Eine dem Posten vom Verkäufer zugewiesene Kennung.";
        //----
        private string pr_buyers_identifier
        = null;
        private protected string bt_156
        = "Eine dem Posten vom Erwerber zugewiesene Kennung.";
        //----
        private string pr_standard_identifier
        = null;
        private protected string bt_157
        = "Eine auf einem registrierten Schema basierende Postenkennung.";
        //----
        private string pr_classification_identifier
        = null;
        private protected string bt_158
        = "Ein Code für die Klassifizierung des Postens nach Typ bzw. Art oder Wesen bzw. Beschaffenheit. Anmerkung: Klassifizierungscodes werden verwendet, um die Zusammenfassung gleichartiger Posten für unterschiedliche Zwecke zu ermöglichen.";
        //----
        private string pr_country_of_origin
        = null;
        private protected string bt_159
        = "Der Ländercode, der das Land angibt, aus dem die Ware stammt oder in dem die Dienstleistung erbracht wird. Anmerkung: Die Liste der zulässigen Länder ist bei der ISO 3166-1 «Codes for the representation of names of countries and their subdivisions» erhältlich. Nur die Alpha-2-Darstellung darf verwendet werden.";
        //----
        internal cls_BG_30_INVOICE_LINE_VAT_INFORMATION BG_30_INVOICE_LINE_VAT_INFORMATION { get; set; }
        = null;
        private protected string bg_30
        = "Eine Gruppe von Informationselementen, die Informationen über die Umsatzsteuer liefern, die für die in der betreffenden Zeile in Rechnung gestellten Waren und Dienstleistungen gilt.";
        //----
        internal List<cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTE> p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES { get; set; }
        = null;
        private protected string bg_32
        = "Eine Gruppe von Informationselementen, die Informationen über die Eigenschaften der in Rechnung gestellten Waren und Dienstleistungen liefern.";
        //----
        #region ZGF
        private string pr_zgf_applicable_product_characteristic
        = null;
        private string pr_zgf_unit_quantity
        = null;
        private string pr_zgf_unit_code
        = null;
        /// <summary>
        /// Included referenced products, each analysed by a recursive p_f_analysieren call on a new
        /// instance. An entry is added only when that instance found a name.
        /// </summary>
        internal List<cls_BG_31_INVOICE_LINE_ITEM_INFORMATION> zgf_liste_included_referenced_product { get; set; }
        = null;
        #endregion
        //====
        #endregion
        #region properties

        internal bool p_wurde_analysiert { get; set; }
        = false;
        /// <summary>
        /// Every public property below follows one pattern: the getter returns the backing field,
        /// and the setter stores the value and then forwards it under a fixed key equal to the
        /// property name. Each assignment is forwarded, including empty results written by
        /// p_f_analysieren.
        /// </summary>
        public string name
        {
            get
            { return pr_name; }
            set
            {
                pr_name = value;
                // The backing field is written before the forward, so this object already carries
                // the new value when it is passed along as this.
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("name", value, this);
            }
        }
        public string description
        {
            get
            { return pr_description; }
            set
            {
                pr_description = value;
                // Key "description" matches the property name. The same holds for every other
                // setter, so renaming a property without its key would separate the two.
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("description", value, this);
            }
        }
        public string sellers_identifier
        {
            get
            { return pr_sellers_identifier; }
            set
            {
                pr_sellers_identifier = value;
                // Both fallback lookups in p_f_analysieren assign through this setter, so an empty
                // first result and a found second result are forwarded one after the other.
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("sellers_identifier", value, this);
            }
        }
        public string buyers_identifier
        {
            get
            { return pr_buyers_identifier; }
            set
            {
                pr_buyers_identifier = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("buyers_identifier", value, this);
            }
        }
        public string standard_identifier
        {
            get
            { return pr_standard_identifier; }
            set
            {
                pr_standard_identifier = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("standard_identifier", value, this);
            }
        }
        public string classification_identifier
        {
            get
            { return pr_classification_identifier; }
            set
            {
                pr_classification_identifier = value;
                // Up to four lookup steps in p_f_analysieren can assign this property, and each
                // assignment is forwarded separately.
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("classification_identifier", value, this);
            }
        }
        public string country_of_origin
        {
            get
            { return pr_country_of_origin; }
            set
            {
                pr_country_of_origin = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("country_of_origin", value, this);
            }
        }
        #region ZGF
        public string zgf_applicable_product_characteristic
        {
                get
            { return pr_zgf_applicable_product_characteristic; }
            set
            {
                pr_zgf_applicable_product_characteristic = value;
                // Nothing in p_f_analysieren assigns this property. It is forwarded only when set
                // from elsewhere.
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_applicable_product_characteristic", value, this);
            }
        }
        public string zgf_unit_quantity
        {
            get
            { return pr_zgf_unit_quantity; }
            set
            {
                pr_zgf_unit_quantity = value;
                // Set from the unitquantity lookup, and recorded with l_bt 999 instead of a 15x
                // term number.
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_unit_quantity", value, this);
            }
        }
        public string zgf_unit_code
        {
                get
            { return pr_zgf_unit_code; }
            set
            {
                pr_zgf_unit_code = value;
                // Filled from the same node that supplied zgf_unit_quantity, through
                // cls_xml_code.p_f_quantity_unit_code_auslesen.
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_unit_code", value, this);
            }
        }
        #endregion
        //----
        #endregion
        internal cls_BG_31_INVOICE_LINE_ITEM_INFORMATION(cls_rechnung_02 l_rechnung_02, cls_BG_25_INVOICE_LINE l_parent)  // constructor
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;
            //----
            pr_parent = null;
            pr_parent = l_parent;
            //----
            BG_30_INVOICE_LINE_VAT_INFORMATION = null;
            // The VAT group is given the invoice line as its parent, not this item.
            BG_30_INVOICE_LINE_VAT_INFORMATION = new cls_BG_30_INVOICE_LINE_VAT_INFORMATION(l_rechnung_02, l_parent);
            //----
            p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES = null;
            // The lists are created here, so the Add calls in p_f_analysieren never meet a null
            // list on an instance built by this constructor.
            p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES = new List<cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTE>();
            //----
            #region ZGF
            zgf_liste_included_referenced_product = null;
            zgf_liste_included_referenced_product = new List<cls_BG_31_INVOICE_LINE_ITEM_INFORMATION>();
            #endregion
            //====
            p_wurde_analysiert = false;
        }
        /// <summary>
        /// Parses l_xml_node into this item and returns true only when name ends up non-empty.
        /// l_index is passed to every result entry, while nested attributes and products are
        /// analysed with index 0. Fields that already hold a value are left untouched, so a
        /// repeated call only fills gaps.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node,
                                      int l_index)
        {
            // Runs at the start of every analysis, including each recursive call for a nested
            // product.
            cls_startwerte.p_v_default();
            //----
            cls_BG_31_INVOICE_LINE_ITEM_INFORMATION xzeile = null;
            //----
            cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTE bg_32 = null;
            //----
            List<XmlNode> xml_nodes = null;
            // xml_nodes_temp holds the container matches for one search, and temp_node_list holds
            // the child nodes of one container.
            List<XmlNode> xml_nodes_temp = null;
            List<XmlNode> temp_node_list = null;
            //----
            XmlNode xn_temp = null;
            //----
            int xii = 0;
            //----
            bool xb_gefunden = false;
            // xb_perform receives the result of each child analysis (attribute or nested product)
            // and decides whether that child is kept.
            bool xb_perform = false;
            //----
            int x_nr = 0;
            // The byte counters build two single-pass blocks. With xb_01 = 1, the loop starts
            // xb_02 at 1, runs once, and stops when xb_02 becomes 2. Setting xb_01 to 0 makes the
            // second loop run zero times.
            byte xb_01 = 0;
            byte xb_02 = 0;
            byte xb_03 = 0;
            xb_gefunden = false;
            xb_01 = 1;
            // Validation block: break leaves it early once the stop flag is set.
            for (xb_02 = 1; xb_02 == xb_01; xb_02++)
            {
                x_nr = x_nr + 1;
                // A null node sets the global stop flag through cls_stop.p_f_err, passing the step
                // counter x_nr, which is "1" here, as text.
                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", x_nr));
                }
                // This tests the global flag, not only what was set just above. A stop flag left
                // over from earlier work also makes this call skip parsing and return false.
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            xb_02 = 0;
            // A set stop flag drops xb_01 to 0, so the parsing loop below is skipped and
            // xb_gefunden stays false.
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                xb_01 = 0;
            }
            // Main parsing pass, which runs at most once.
            for (xb_03 = 1; xb_03 == xb_01; xb_03++)
            {
                // Set before any lookup, so the item counts as analysed even when no name is
                // found.
                p_wurde_analysiert = true;
                xml_nodes = null;
                // Working list of nodes taken from the item node. Every lookup below searches it,
                // and matched containers are removed from it so that only unhandled nodes remain
                // at the end.
                xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);
                //----
                if (string.IsNullOrEmpty(name))
                {
                    //<cbc:Name>Beschlag
                    name = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref xml_nodes, "name", true);
                    // The lookup is recorded under term 153 with its search code even when it
                    // found nothing, so empty attempts are logged too.
                    cls_code_spez.p_v_listen_eintrag_v2(l_index: l_index, l_bt: 153, pr_name: "name", pr_wert: name, pr_code: "name");
                }
                //----
                if (string.IsNullOrEmpty(description))
                {
                    //<cbc:Description>HA04.00/0003038 Griffstange 114                    
                    description = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref xml_nodes, "description", true);
                    // Each field is filled by a lookup on the working list, passed by ref,
                    // followed by a result entry carrying the term number and the search text that
                    // was used.
                    cls_code_spez.p_v_listen_eintrag_v2(l_index: l_index, l_bt: 154, pr_name: "description", pr_wert: description, pr_code: "description");
                }
                //----
                if (string.IsNullOrEmpty(sellers_identifier))
                {
                    //<cbc:SellersItemIdentification>
                    //    <cbc:ID>0074-000603*</cbc:ID> 
                    // </cbc:SellersItemIdentification>>
                    sellers_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref xml_nodes, "sellersitemidentification", true);
                    // First try for the seller identifier: the element name from the cbc-prefixed
                    // example.
                    cls_code_spez.p_v_listen_eintrag_v2(l_index: l_index, l_bt: 155, pr_name: "sellers_identifier", pr_wert: sellers_identifier, pr_code: "sellersitemidentification");
                }
                // Fallback, reached only when the first search left the field empty: the element
                // name from the udt-prefixed example. Both attempts log under term 155.
                if (string.IsNullOrEmpty(sellers_identifier))
                {
                    //<udt:SellerAssignedID>8901033070320</udt:SellerAssignedID>
                    sellers_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref xml_nodes, "sellerassignedid", true);
                    cls_code_spez.p_v_listen_eintrag_v2(l_index: l_index, l_bt: 155, pr_name: "sellers_identifier", pr_wert: sellers_identifier, pr_code: "sellerassignedid");
                }
                //----
                if (string.IsNullOrEmpty(buyers_identifier))
                {
                    //<cbc:BuyersItemIdentification>
                    //    <cbc:ID>0074-000603*</cbc:ID>
                    // </cbc:BuyersItemIdentification>
                    buyers_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref xml_nodes, "buyersitemidentification", true);
                    cls_code_spez.p_v_listen_eintrag_v2(l_index: l_index, l_bt: 156, pr_name: "buyers_identifier", pr_wert: buyers_identifier, pr_code: "buyersitemidentification");
                }
                // Same two-step fallback as for the seller identifier, logged under term 156.
                if (string.IsNullOrEmpty(buyers_identifier))
                {
                    //<udt:BuyerAssignedID>8901033070320</udt:BuyerAssignedID>
                    buyers_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref xml_nodes, "buyerassignedid", true);
                    cls_code_spez.p_v_listen_eintrag_v2(l_index: l_index, l_bt: 156, pr_name: "buyers_identifier", pr_wert: buyers_identifier, pr_code: "buyerassignedid");
                }
                //----
                if (string.IsNullOrEmpty(standard_identifier))
                {
                    //<cbc:StandardItemIdentification>
                    //    <cbc:ID schemeID="AB">Artikelnr.789012</cbc:ID>
                    //</cbc:StandardItemIdentification>>
                    standard_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref xml_nodes, "standarditemidentification", true);
                    cls_code_spez.p_v_listen_eintrag_v2(l_index: l_index, l_bt: 157, pr_name: "standard_identifier", pr_wert: standard_identifier, pr_code: "standarditemidentification");
                }
                // Fallback to a globalid element, reached only when no standarditemidentification
                // value was found.
                if (string.IsNullOrEmpty(standard_identifier))
                {
                    //<udt:GlobalID schemeAgencyID="003">00048791010821</udt:GlobalID>
                    standard_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref xml_nodes, "globalid", true);
                    cls_code_spez.p_v_listen_eintrag_v2(l_index: l_index, l_bt: 157, pr_name: "standard_identifier", pr_wert: standard_identifier, pr_code: "globalid");
                }
                //----
                if (string.IsNullOrEmpty(classification_identifier))
                {
                    //<cbc:CommodityClassification>
                    //    <cbc:ItemClassificationCode listID="ZZZ">98730000</cbc:ItemClassificationCode >
                    //</cbc:CommodityClassification>
                    classification_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref xml_nodes, "itemclassificationcode", true);
                    // This entry and the two classcode entries pass
                    // pr_attibut_node_wert_uebernehmen as true. The other classification entries
                    // do not.
                    cls_code_spez.p_v_listen_eintrag_v2(l_index: l_index, l_bt: 158, pr_name: "classification_identifier", pr_wert: classification_identifier, pr_code: "itemclassificationcode", pr_attibut_node_wert_uebernehmen: true);
                }
                // Classification is tried in four steps, each running only while the field is
                // still empty: a direct itemclassificationcode search, a direct
                // designatedproductclassification search, then a container-by-container search of
                // commodityclassification and of designatedproductclassification.
                if (string.IsNullOrEmpty(classification_identifier))
                {
                    //<am:DesignatedProductClassification>
                    //    <am:ClassCode listID="UP">0131</am:ClassCode>
                    //</am:DesignatedProductClassification>
                    classification_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref xml_nodes, "designatedproductclassification", true);
                    cls_code_spez.p_v_listen_eintrag_v2(l_index: l_index, l_bt: 158, pr_name: "classification_identifier", pr_wert: classification_identifier, pr_code: "designatedproductclassification");
                }
                // This step does not search the whole list. It collects every
                // commodityclassification container and searches only the children of each one in
                // turn.
                if (string.IsNullOrEmpty(classification_identifier))
                {
                    //<ram:SpecifiedTradeProduct>
                    //  <ram:GlobalID schemeID = "0160">1234556789220</ram:GlobalID>
                    //  <ram:Name>Cola 0,5l</ram:Name>
                    //  <ram:Description>Diese Flasche Cola hat einen leckeren Geschmack. Also trinken Sie das Zuckerwasser!</ram:Description>
                    //  <ram:DesignatedProductClassification><!--Hinweis: DesignatedProductClassification ist ein aggregierter BT - es gibt 36 mögliche Bundle, die BT-158 + BT-213 */
                    //    <ram:ClassCode listID="UP" listVersionID="D_Konigreidh">02146</ram:ClassCode " >204040200</ram:ClassCode>
                    //  </ram:DesignatedProductClassification>
                    //  <ram:CommodityClassification>
                    //    <ram:ItemClassificationCode listID="IM" listVersionID="2.1.1">14577</ram:ItemClassificationCode>
                    //  </ram:CommodityClassification>
                    //  <ram:BuyerAssignedID>HOT_DOG_GREY_WORD</ram:BuyerAssignedID>
                    //  <ram:CreditorAssignedID>HOT_DOG_GREY_WORD</ram:CreditorAssignedID>
                    //  <ram:ManufacturerAssignedID>HOT_DOG_GREY_WORD</ram:ManufacturerAssignedID>
                    //</ram:SpecifiedTradeProduct>
                    xml_nodes_temp = null;
                    // An empty l_schluss_ausschluss is passed, so no exclusion text applies to
                    // this container search.
                    xml_nodes_temp = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_xml_nodes: xml_nodes,
                                                                                         l_suchstring: "commodityclassification",
                                                                                         l_schluss_ausschluss: "");
                    //----
                    xii = 0;
                    xii = xml_nodes_temp.Count;
                    // When no container matches, the loop is skipped and the field stays empty for
                    // the next step.
                    if (xii > 0)
                    {
                        foreach (XmlNode xn_x in xml_nodes_temp)
                        {
                            temp_node_list = null;
                            temp_node_list = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(xml_node: xn_x);
                            //----
                            if (string.IsNullOrEmpty(classification_identifier))
                            {
                                // Searches only the nodes of the current container, so a value is
                                // never taken from a different container.
                                classification_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref temp_node_list, "itemclassificationcode", true);
                                cls_code_spez.p_v_listen_eintrag_v2(l_index: l_index, l_bt: 158, pr_name: "classification_identifier", pr_wert: classification_identifier, pr_code: "itemclassificationcode");
                            }
                            //----
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_string: classification_identifier, l_node_liste: xml_nodes, l_loesch_node: xn_x);
                            //----
                            if (!string.IsNullOrEmpty(classification_identifier))
                            {
                                // Stops at the first container that gave a value, so later
                                // containers are neither read nor passed for removal.
                                break;
                            }
                        }
                    }
                }
                // Last classification step: inside each designatedproductclassification container
                // the value is read from the classcode child, and is recorded with the attribute
                // flag set.
                if (string.IsNullOrEmpty(classification_identifier))
                {
                    xml_nodes_temp = null;
                    xml_nodes_temp = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_xml_nodes: xml_nodes,
                                                                                         l_suchstring: "designatedproductclassification",
                                                                                         l_schluss_ausschluss: "");
                    //----
                    xii = 0;
                    xii = xml_nodes_temp.Count;
                    if (xii > 0)
                    {
                        foreach (XmlNode xn_x in xml_nodes_temp)
                        {
                            temp_node_list = null;
                            temp_node_list = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(xml_node: xn_x);
                            //----
                            if (string.IsNullOrEmpty(classification_identifier))
                            {
                                // Example: for the container in the comment above, this searches
                                // the classcode node of that container only.
                                classification_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref temp_node_list, "classcode", true);
                                cls_code_spez.p_v_listen_eintrag_v2(l_index: l_index, l_bt: 158, pr_name: "classification_identifier", pr_wert: classification_identifier, pr_code: "classcode", pr_attibut_node_wert_uebernehmen: true);
                            }
                            //----
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_string: classification_identifier, l_node_liste: xml_nodes, l_loesch_node: xn_x);
                            //----
                            if (!string.IsNullOrEmpty(classification_identifier))
                            {
                                break;
                            }
                        }
                    }
                }
                //----
                if (string.IsNullOrEmpty(country_of_origin))
                {
                    //<cac:OriginCountry>
                    //    <cbc:IdentificationCode>DE</cbc:IdentificationCode>
                    // </ cac:OriginCountry>
                    country_of_origin = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref xml_nodes, "origincountry", true);
                    cls_code_spez.p_v_listen_eintrag_v2(l_index: l_index, l_bt: 159, pr_name: "country_of_origin", pr_wert: country_of_origin, pr_code: "origincountry");
                }
                // Fallback for the country, reached only when origincountry gave no value: the
                // origintradecountry element from the ram-prefixed example.
                if (string.IsNullOrEmpty(country_of_origin))
                {
                    //<ram:OriginTradeCountry>
                    //    <ram:ID>DE</ram:ID>
                    //</ram:OriginTradeCountry>
                    country_of_origin = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref xml_nodes, "origintradecountry", true);
                    cls_code_spez.p_v_listen_eintrag_v2(l_index: l_index, l_bt: 159, pr_name: "country_of_origin", pr_wert: country_of_origin, pr_code: "origintradecountry");
                }
                //----
                #region ZGF
                //----
                xml_nodes_temp = null;
                // The search text leaves out the "applicable" prefix of the example element, so
                // matching relies on the element name containing "productcharacteristic".
                xml_nodes_temp = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_xml_nodes: xml_nodes,
                                                                                     l_suchstring: "productcharacteristic",
                                                                                     l_schluss_ausschluss: "");
                //----
                #region BG_32
                xii = 0;
                xii = xml_nodes_temp.Count;
                if (xii > 0)
                {
                    #region loop
                    // Every matching node is offered as an attribute. Unlike the classification
                    // loops there is no break, so several attributes can be collected from one
                    // item.
                    foreach (XmlNode xn_x in xml_nodes_temp)
                    {
                        //<ram:ApplicableProductCharacteristic>
                        //    <ram:Description>Fettgehalt</ram:Description>
                        //    <ram:Value>12%</ram:Value>
                        //    <ram:TypeCode>UP</ram:TypeCode>
                        //    <ram:UsageInstructions>Achtung: Vor Mehlprodukten untermehlen!</ram:UsageInstructions>
                        //</ram:ApplicableProductCharacteristic>
                        //--------
                        bg_32 = null;
                        // Each attribute gets only the invoice object, not this item or its line.
                        bg_32 = new cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTE(l_rechnung_02: pr_rechnung_02);
                        //--------
                        xb_perform = false;
                        // Each attribute is analysed with index 0 and sub-index 0, whatever this
                        // item's l_index is.
                        xb_perform = bg_32.p_f_analysieren(l_xml_node: xn_x,
                                                             l_index: 0,
                                                             l_sub_index: 0);
                        //----
                        if (xb_perform == true)
                        {
                            // Only an attribute whose analysis returned true is kept, and only its
                            // node is passed for removal from the working list. A rejected node
                            // stays in the list.
                            p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.Add(item: bg_32);
                            //----
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_string: xb_perform,
                                                                         l_node_liste: xml_nodes,
                                                                         l_loesch_node: xn_x);
                        }
                    }
                    #endregion
                }
                #endregion BG_32

                #region BT-132
                // The unit quantity block runs only while zgf_unit_quantity is empty, and it needs
                // an actual unitquantity node to be found.
                if (string.IsNullOrEmpty(zgf_unit_quantity))
                {
                    xn_temp = null;
                    // The node is looked up with false as the third argument, where the string
                    // lookups pass true. The node is kept in xn_temp so that the unit code can be
                    // read from it.
                    xn_temp = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref xml_nodes,
                                                                                 "unitquantity",
                                                                                 false);
                    if (xn_temp != null)
                    {
                        if (string.IsNullOrEmpty(zgf_unit_quantity))
                        {
                            // The quantity text is read by a separate string lookup on the working
                            // list, after xn_temp has already been captured.
                            zgf_unit_quantity = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref xml_nodes, "unitquantity", true);
                             cls_code_spez.p_v_listen_eintrag_v2(l_index: l_index, l_bt: 999,
                                                                 pr_name: "zgf_unit_quantity", pr_wert: zgf_unit_quantity, pr_code: "unitquantity");
                        }
                        //----
                        if (string.IsNullOrEmpty(zgf_unit_code))
                        {
                            // The unit code comes from xn_temp, the node found above, and not from
                            // the working list.
                            zgf_unit_code = cls_xml_code.p_f_quantity_unit_code_auslesen(l_xml_node: xn_temp);
                             cls_code_spez.p_v_listen_eintrag_v2(l_index: l_index, l_bt: 999,
                                                                 pr_name: "zgf_unit_code", pr_wert: zgf_unit_code, pr_code: "unitcode");
                        }
                    }
                }
                #endregion BT-132

                #region BT-128
                xml_nodes_temp = null;
                // Every node whose name contains "referencedproduct" becomes a nested item of this
                // same class.
                xml_nodes_temp = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(l_xml_nodes: xml_nodes,
                                                                                     l_suchstring: "referencedproduct",
                                                                                     l_schluss_ausschluss: "");
                //====
                xii = 0;
                xii = xml_nodes_temp.Count;
                if (xii > 0)
                {
                    foreach (XmlNode xn_x in xml_nodes_temp)
                    {
                        //<ram:IncludedReferencedProduct>
                        xzeile = null;
                        // The nested item gets this item's parent line, not this item, as its
                        // parent.
                        xzeile = new cls_BG_31_INVOICE_LINE_ITEM_INFORMATION(l_rechnung_02: pr_rechnung_02,
                                                                                  l_parent:pr_parent);
                        //--------
                        xb_perform = false;
                        // Recursive analysis: the nested item runs the full lookup sequence on its
                        // own node, including its own referencedproduct search, so nesting depth
                        // follows the XML.
                        xb_perform = xzeile.p_f_analysieren(l_xml_node: xn_x,
                                                           l_index: 0);
                        //----
                        if (xb_perform == true)
                        {
                            // A nested product is kept only when it found a name, because that is
                            // the only condition under which p_f_analysieren returns true.
                            zgf_liste_included_referenced_product.Add(item: xzeile);
                            //----
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_string: xb_perform, l_node_liste: xml_nodes, l_loesch_node: xn_x);
                        }
                    }
                }
                #endregion BT-128

                //----
                #endregion
                //----
                if (!string.IsNullOrEmpty(name))
                {
                    xb_gefunden = true;
                }
            }
            // This report also runs on the stop path, where the main pass was skipped and
            // xml_nodes is still null.
            xb_03 = 0;
            // The nodes left in the working list after all the removals above are handed to
            // cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet as not processed.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_node_list: xml_nodes);
            //----
            xzeile = null;
            bg_32 = null;
            //----
            xml_nodes = null;
            xml_nodes_temp = null;
            temp_node_list = null;
            //====
            return xb_gefunden;
        }
    }
}
