/*
 * Holds one invoice party, seller or buyer, and builds it from one party XML node. Each string
 * property forwards every assignment to the shared cls_rechnung_02 object through
 * p_v_datenbank_tabelle_befuellen_v3. p_f_analysieren lists the node's top-level children and
 * fills each still-empty property from a fixed sequence of element-name lookups. These cover both
 * plain party names and the ZUGFeRD-style names the code's own comments mark, and each attempt is
 * logged through cls_code_spez.p_v_listen_eintrag_v2. The node's local name decides whether
 * address and contact elements go to BG_05_POSTAL_ADDRESS and BG_06_CONTACT or to
 * BG_08_POSTAL_ADDRESS and BG_09_CONTACT. The two-argument constructor has to be used, because it
 * supplies the cls_rechnung_02 the setters call and creates the four sub-objects the parser needs.
 */
#pragma warning disable S4487 // Unread "private" fields should be removed
#pragma warning disable S1144 // Unused private types or members should be removed
using System;
using System.Collections.Generic;
using System.Xml;

namespace ns_er_viewer
{
    /// <summary>
    /// One class serves both the seller and the buyer side, so description strings for both sit
    /// side by side, such as bt_27 with bt_44 and bt_28 with bt_45. These private protected strings
    /// are not read anywhere in this class, which is why the unread-field warnings are switched off
    /// above.
    /// </summary>
    internal class cls_BG_COMPANY
    {

        /// <summary>
        /// This is the invoice object that every string setter reports to. The parameterless
        /// constructor leaves it null, and then any property setter below throws a
        /// NullReferenceException when it calls p_v_datenbank_tabelle_befuellen_v3 through it.
        /// </summary>
        private cls_rechnung_02 pr_rechnung_02 { get; set; } = null;




        /// <summary>
        /// The setter first stores the value and then passes the property's own name, the value and
        /// this instance to p_v_datenbank_tabelle_befuellen_v3. Every other string property follows
        /// the same pattern with its own name. Every assignment is forwarded, including a null or
        /// empty result that p_f_analysieren assigns after a lookup that found nothing.
        /// </summary>
        public string name
        {
            get { return pr_name; }
            set
            {
                pr_name = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("name", value, this);
            }
        }
        private string pr_name = null;
        /// <summary>
        /// The numbers in these field names match the first argument p_f_analysieren passes to
        /// p_v_listen_eintrag_v2 when it logs a property. For example, 27 is used whenever name is
        /// logged.
        /// </summary>
        private protected string bt_27 = "Der vollständige Name, unter dem der Verkäufer im nationalen Register für juristische Personen oder als steuerpflichtige Person eingetragen ist oder anderweitig als Person(en) handelt(Firma).";

        private protected string bt_44 = "Der vollständige Name des Erwerbers.";



        public string trading_name
        {
            get { return pr_trading_name; }
            set
            {
                pr_trading_name = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("trading_name", value, this);
            }
        }
        private string pr_trading_name = null;
        private protected string bt_28 = "Ein Name, unter dem der Verkäufer bekannt ist, sofern abweichend vom Namen des Verkäufers.";

        private protected string bt_45 = "Ein Name, unter dem der Erwerber bekannt ist, sofern abweichend vom Namen des Erwerbers.";



        /// <summary>
        /// This value can hold several ids joined by Environment.NewLine when p_f_analysieren finds
        /// more than one partyidentification element with a non-empty id.
        /// </summary>
        public string identifier
        {
            get { return pr_identifier; }
            set
            {
                pr_identifier = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("identifier", value, this);
            }
        }
        private string pr_identifier = null;
        private protected string bt_29 = "Eine (i. d. R. vom Erwerber vergebene) Kennung des Verkäufers, wie z. B. die Kreditorennummer für das Mittelbewirtschaftungsverfahren oder die Lieferantennummer für das Bestellsystem.";

        private protected string bt_46 = "Eine (i. d. R. vom Verkäufer vergebene) Kennung des Erwerbers, wie z. B. die Debitorennummer für die Buchhaltung oder die Kundennnummer für die Auftragsverwaltung. Anmerkung: Für die Bildung des Buyer Identifier ist kein einheitliches Schema erforderlich.";



        public string legal_registration_identifier
        {
            get { return pr_legal_registration_identifier; }
            set
            {
                pr_legal_registration_identifier = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("legal_registration_identifier", value, this);
            }
        }
        private string pr_legal_registration_identifier = null;
        private protected string bt_30 = "Eine von einer offiziellen Registrierstelle ausgegebene Kennung, die den Verkäufer als Rechtsträger oder juristische Person identifiziert.";

        private protected string bt_47 = "Ein von einer offiziellen Registrierstelle ausgegebener Bezeichner, der den Erwerber als Rechtsträger oder juristische Person identifiziert. Z. B. Handelsregister-Eintrag, Vereinsregister etc.";



        public string vat_identifier
        {
            get { return pr_vat_identifier; }
            set
            {
                pr_vat_identifier = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("vat_identifier", value, this);
            }
        }
        private string pr_vat_identifier = null;
        private protected string bt_31 = "Die Umsatzsteuer-Identifikationsnummer des Verkäufers. Verfügt der Verkäufer über eine solche, ist sie hier anzugeben, sofern nicht Angaben zum Seller tax representative gemacht werden.";

        private protected string bt_48 = "Die Umsatzsteuer-Identifikationsnummer des Erwerbers.";



        /// <summary>
        /// In the partytaxscheme step this can receive the same id text as vat_identifier when the
        /// scheme is neither VAT nor FC.
        /// </summary>
        public string tax_registration_identifier
        {
            get { return pr_tax_registration_identifier; }
            set
            {
                pr_tax_registration_identifier = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("tax_registration_identifier", value, this);
            }
        }
        private string pr_tax_registration_identifier = null;
        private protected string bt_32 = "Eine örtliche steuerrechtliche Kennung des Verkäufers (bestimmt durch dessen Adresse) oder ein Verweis auf seinen eingetragenen Steuerstatus. (Hier ist ggf. die Angabe «Steuerschuldnerschaft des Leistungsempfängers» oder die USt-Befreiung des Rechnungsstellers einzutragen.)"; //Hier ist ggf. die Angabe «Steuerschuldnerschaft des Leistungsempfängers» oder die USt-Befreiung des Rechnungsstellers einzutragen.


        public string additional_legal_information
        {
            get { return pr_additional_legal_information; }
            set
            {
                pr_additional_legal_information = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("additional_legal_information", value, this);
            }
        }
        private string pr_additional_legal_information = null;
        private protected string bt_33 = "Weitere rechtliche Informationen, die für den Verkäufer maßgeblich sind (wie z. B. Grundkapital).";



        public string electronic_address
        {
            get { return pr_electronic_address; }
            set
            {
                pr_electronic_address = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("electronic_address", value, this);
            }
        }
        private string pr_electronic_address = null;
        private protected string bt_34 = "Gibt die elektronische Adresse des Verkäufers an, an die die Antwort der Anwendungsebene auf eine Rechnung gesendet werden kann.\r\nPS: Das scheint mir ein ungenügende Beschreibung zu sein.";
        //Gibt die elektronische Adresse des Verkäufers an, an die die Antwort der Anwendungsebene auf eine Rechnung gesendet werden kann.
        // PS: Das scheint mir ein ungenügende Beschreibung zu sein.
        private protected string bt_49 = "Gibt eine elektronische Adresse des Erwerbers an, an die eine Rechnung gesendet werden sollte.\r\nPS: Das scheint mir ein ungenügende Beschreibung zu sein.";
        //Gibt eine elektronische Adresse des Erwerbers an, an die eine Rechnung gesendet werden sollte.
        // PS: Das scheint mir ein ungenügende Beschreibung zu sein.





        public cls_BG_POSTAL_ADDRESS BG_05_POSTAL_ADDRESS { get; set; } = null;
        /// <summary>
        /// BG_05 and BG_06 serve the seller side and BG_08 and BG_09 the buyer side. One call of
        /// p_f_analysieren fills at most one address object and one contact object, chosen by the
        /// node's local name.
        /// </summary>
        private protected string bg_05 = "Eine Gruppe von Informationselementen, die Informationen über die Verkäuferanschrift liefern.";

        public cls_BG_POSTAL_ADDRESS BG_08_POSTAL_ADDRESS { get; set; } = null;
        private protected string bg_08 = "Eine Gruppe von Informationselementen, die Informationen über die Anschrift des Erwerbers liefern. Anmerkung: Es ist eine gültige vollständige Anschrift anzugeben.";

        public cls_BG_CONTACT BG_06_CONTACT { get; set; } = null;
        private protected string bg_06 = "Eine Gruppe von Informationselementen, die Kontaktinformationen des Verkäufers enthalten.";

        public cls_BG_CONTACT BG_09_CONTACT { get; set; } = null;
        private protected string bg_09 = "Eine Gruppe von Informationselementen, die Angaben zum Ansprechpartner oder der Kontaktstelle beim Erwerber liefern.";





        /// <summary>
        /// The zgf_ properties are filled only by the ZUGFeRD-style lookups in p_f_analysieren.
        /// zgf_name, zgf_description and zgf_universal_communication are logged under number 27,
        /// the same number as name.
        /// </summary>
        public string zgf_name
        {
            get { return pr_zgf_name; }
            set
            {
                pr_zgf_name = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_name", value, this);
            }
        }
        private string pr_zgf_name = null;

        public string zgf_description
        {
            get { return pr_zgf_description; }
            set
            {
                pr_zgf_description = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_description", value, this);
            }
        }
        private string pr_zgf_description = null;

        public string zgf_universal_communication
        {
            get { return pr_zgf_universal_communication; }
            set
            {
                pr_zgf_universal_communication = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_universal_communication", value, this);
            }
        }
        private string pr_zgf_universal_communication = null;

        /// <summary>
        /// zgf_uriid is not an element's text. It is the quoted schemeID attribute value cut out of
        /// the OuterXml of an endpointid or uriuniversalcommunication node. It is assigned without
        /// an empty check, so a later uriid match replaces an earlier endpointid one.
        /// </summary>
        public string zgf_uriid
        {
            get { return pr_zgf_uriid; }
            set
            {
                pr_zgf_uriid = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_uriid", value, this);
            }
        }
        private string pr_zgf_uriid = null;


        /// <summary>
        /// p_f_analysieren sets this to true as soon as its parsing pass begins, before any value
        /// is found. So it records that parsing ran, not that it succeeded. The constructor sets it
        /// back to false.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;




        /// <summary>
        /// This constructor leaves pr_rechnung_02 and all four group objects null. Property setters
        /// and p_f_analysieren both dereference those members, so an instance made this way cannot
        /// be filled.
        /// </summary>
        internal cls_BG_COMPANY()
        {
        }
        /// <summary>
        /// The null assignments before each creation are overwritten at once; what matters is that
        /// every sub-object receives the same invoice object and group number.
        /// </summary>
        internal cls_BG_COMPANY(cls_rechnung_02 l_rechnung_02, int l_bg_nummer)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;

            //BG_05
            BG_05_POSTAL_ADDRESS = null;
            // Both address objects and both contact objects are created up front because
            // p_f_analysieren only decides per call, from the node's local name, which one of each
            // pair to fill.
            BG_05_POSTAL_ADDRESS = new cls_BG_POSTAL_ADDRESS(l_rechnung_02, l_bg_nummer);

            //BG_08
            BG_08_POSTAL_ADDRESS = null;
            BG_08_POSTAL_ADDRESS = new cls_BG_POSTAL_ADDRESS(l_rechnung_02, l_bg_nummer);

            //BG-06
            BG_06_CONTACT = null;
            BG_06_CONTACT = new cls_BG_CONTACT(l_rechnung_02, l_bg_nummer);

            //BG-09
            BG_09_CONTACT = null;
            BG_09_CONTACT = new cls_BG_CONTACT(l_rechnung_02, l_bg_nummer);

            p_wurde_analysiert = false;
        }	//internal cls_BG_COMPANY(cls_rechnung_02 l_rechnung_02, int l_bg_nummer)
        /// <summary>
        /// Returns true only when name is non-empty at the end of the parsing pass. Most
        /// assignments are guarded by an empty check on their target, so a value set by an earlier
        /// call or an earlier step is kept, and the first source in the order below wins. Lookups
        /// run over lL_xml_node_liste, the node's direct children. Matched nodes are handed to
        /// cls_xml_code.p_v_xml_node_aus_liste_loeschen together with that list, and whatever list
        /// is left goes to cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet at the end.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node)
        {
            cls_startwerte.p_v_default();

            List<XmlNode> lL_xml_node_liste = null;
            List<XmlNode> lL_xml_node_liste_01 = null;
            List<XmlNode> lL_xml_node_liste_02 = null;
            XmlNode lL_xml_node = null;
            XmlNode lL_xml_node_taxscheme = null;
            XmlNode lL_xml_node_id = null;

            string lL_inner_text = null;
            string lL_outer_xml = null;
            string lL_outer_xml_klein = null;
            string lL_inner_text_taxscheme = null;
            string lL_inner_text_tax_identifier = null;

            int lL_anzahl = 0;
            int lL_anzahl_01 = 0;
            int lL_start_tag = 0;

            bool lL_gefunden = false;
            bool lL_teil_gefunden = false;
            bool lL_country_code = false;

            bool lL_supplier = false;
            bool lL_customer = false;

            int lL_loop = 0;
            byte lL_exit_01 = 0;
            byte lL_exit_02 = 0;
            byte lL_exit_03 = 0;
            lL_gefunden = false;
            lL_exit_01 = 1;
            lL_exit_02 = 1;
            // lL_exit_01 and lL_exit_02 both start at 1, so this for runs its body exactly once.
            // After the first pass lL_exit_02 becomes 2 and the condition fails. The break only
            // leaves that single pass early.
            for (; lL_exit_02 == lL_exit_01; lL_exit_02++)
            {
                lL_loop++;
                if (l_xml_node == null)
                {
                    // A null node sets the shared stop flag from the result of cls_stop.p_f_err.
                    // The pass counter is passed as text, and it is 1 here because the body runs
                    // only once.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", lL_loop));
                }

                // The shared flag is tested even when l_xml_node is not null, so a stop flag that
                // was already set before this call also prevents any parsing.
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }
            }   //for (; lL_exit_02 == lL_exit_01; lL_exit_02++)

            lL_exit_02 = 0;
            if (cls_statics.p_eigenschaften.p_stop)
            {
                // Setting lL_exit_01 to 0 turns the next loop's condition into 1 == 0, so its body
                // never runs and no property is touched once a stop is flagged.
                lL_exit_01 = 0;
            }

            // This is a single pass in the same style: lL_exit_03 starts at 1, equal to
            // lL_exit_01, and becomes 2 after the body. The break taken for a lone text node ends
            // it early.
            for (lL_exit_03 = 1; lL_exit_03 == lL_exit_01; lL_exit_03++)
            {
                p_wurde_analysiert = true;

                lL_xml_node_liste = null;
                // Only direct children are listed here. Deeper elements are reached by listing a
                // found child again, as the partylegalentity, partytaxscheme and
                // specifiedlegalorganization steps do.
                lL_xml_node_liste = cls_xml_analyse.p_f_liste_xml_nodes_aus_node_nur_oberste_ebene_v1(l_xml_node);

                lL_supplier = false;
                lL_customer = false;
                // The substrings omit the first letter so that the case-sensitive Contains matches
                // both capitalised and lower-case names. For example, AccountingSupplierParty and
                // SellerTradeParty mark the seller side, while AccountingCustomerParty and
                // BuyerTradeParty mark the buyer side. The first test that hits decides. A name
                // that matches none leaves both flags false, and then address and contact elements
                // found later are not parsed at all.
                if (l_xml_node.LocalName.Contains("upplier"))
                {
                    lL_supplier = true;
                }
                else if (l_xml_node.LocalName.Contains("ustomer"))
                {
                    lL_customer = true;
                }
                else if (l_xml_node.LocalName.Contains("eller"))
                {
                    lL_supplier = true;
                }
                else if (l_xml_node.LocalName.Contains("uyer"))
                {
                    lL_customer = true;
                }


                if (string.IsNullOrEmpty(name))
                {
                    name = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref lL_xml_node_liste, "registrationname", true);
                    // The logging call is made whether or not the lookup returned a value, so an
                    // empty result is logged too.
                    cls_code_spez.p_v_listen_eintrag_v2(27, 1, "name", name, "registrationname", true);
                }

                if (string.IsNullOrEmpty(trading_name))
                {
                    trading_name = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref lL_xml_node_liste, "tradingbusinessname", true);
                    cls_code_spez.p_v_listen_eintrag_v2(28, 1, "trading_name", trading_name, "tradingbusinessname", true);
                }

                if (string.IsNullOrEmpty(electronic_address))
                {
                    lL_xml_node = null;
                    // endpointid is the first source for electronic_address. The
                    // uriuniversalcommunication lookup further down is used only if this one
                    // leaves the property empty.
                    lL_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref lL_xml_node_liste, "endpointid", false);

                    if (lL_xml_node != null)
                    {
                        electronic_address = lL_xml_node.InnerText;
                        cls_code_spez.p_v_listen_eintrag_v2(34, 1, "electronic_address", electronic_address, "endpointid", false);

                        lL_outer_xml = string.Empty;
                        lL_outer_xml = lL_xml_node.OuterXml;

                        lL_outer_xml_klein = string.Empty;
                        // Positions found in the lower-cased copy are applied to the original
                        // string. This works because ToLower maps character by character and keeps
                        // the length. The match needs the attribute to follow the element name
                        // after exactly one space.
                        lL_outer_xml_klein = lL_outer_xml.ToLower();
                        if (lL_outer_xml_klein.Contains("endpointid schemeid"))
                        {
                            lL_start_tag = 0;
                            lL_start_tag = lL_outer_xml_klein.IndexOf("endpointid schemeid");
                            // Worked example: for the OuterXml <cbc:EndpointID
                            // schemeID="AB">x</cbc:EndpointID>, the lower-case match starts at 5.
                            // Adding the 19 characters of "endpointid schemeid" gives 24, and the
                            // substring starting there begins with ="AB">x.
                            lL_start_tag = lL_start_tag + "endpointid schemeid".Length;
                            lL_outer_xml = lL_outer_xml.Substring(lL_start_tag);

                            lL_start_tag = 0;
                            lL_start_tag = lL_outer_xml.IndexOf("\"");
                            // In the example the first quote is at 1, so the start becomes 2 and
                            // the remaining text begins with AB">. When there is no quote at all,
                            // IndexOf returns -1, the increment turns it into 0 and the test below
                            // fails.
                            lL_start_tag++;
                            if (lL_start_tag > 0)
                            {
                                lL_outer_xml = lL_outer_xml.Substring(lL_start_tag);

                                lL_start_tag = 0;
                                lL_start_tag = lL_outer_xml.IndexOf("\"");
                                // In the example the closing quote is at 2, so the first two
                                // characters, AB, become zgf_uriid. An empty attribute value puts
                                // the quote at 0 and leaves zgf_uriid unchanged.
                                if (lL_start_tag > 0)
                                {
                                    lL_outer_xml = lL_outer_xml.Substring(0, lL_start_tag);

                                    zgf_uriid = string.Empty;
                                    zgf_uriid = lL_outer_xml;
                                }
                            }   //if (lL_start_tag > 0)

                        }   //if (lL_outer_xml_klein.Contains("endpointid schemeid"))

                        // An endpoint element with empty text is not handed over, so it stays in
                        // the list for the final leftover report.
                        if (!string.IsNullOrEmpty(electronic_address))
                        {
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, lL_xml_node_liste, lL_xml_node);
                        }

                    }   //if (lL_xml_node != null)
                }   //if (string.IsNullOrEmpty(electronic_address))



                //--------------------------------------------------------------
                if (string.IsNullOrEmpty(identifier))
                {
                    lL_xml_node_liste_01 = null;
                    // This step collects every top-level element whose name contains
                    // partyidentification and reads an id from each one's own node list.
                    lL_xml_node_liste_01 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(lL_xml_node_liste, "partyidentification", "");
                    lL_anzahl_01 = 0;
                    lL_anzahl_01 = lL_xml_node_liste_01.Count;
                    if (lL_anzahl_01 > 0)
                    {
                        //falls mehrere ids gefunden worden sind
                        foreach (XmlNode l_xml_node_01 in lL_xml_node_liste_01)
                        {
                            lL_xml_node_liste_02 = null;
                            lL_xml_node_liste_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node_01);

                            lL_inner_text_tax_identifier = string.Empty;
                            lL_inner_text_tax_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref lL_xml_node_liste_02, "id", true);
                            if (!string.IsNullOrEmpty(lL_inner_text_tax_identifier))
                            {
                                if (string.IsNullOrEmpty(identifier))
                                {
                                    // The first id is assigned without a p_v_listen_eintrag_v2
                                    // entry. Only the appended ids below are logged, each time
                                    // with the whole joined value.
                                    identifier = lL_inner_text_tax_identifier;
                                }
                                else
                                {
                                    // Worked example: two partyidentification elements with ids A
                                    // and B set identifier to A, then to A followed by
                                    // Environment.NewLine and B. Each assignment runs the setter,
                                    // so the database fill is called once per id.
                                    identifier = identifier + Environment.NewLine + lL_inner_text_tax_identifier;
                                    cls_code_spez.p_v_listen_eintrag_v2(29, 1, "identifier", identifier, "id", false);
                                }

                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(identifier, lL_xml_node_liste, l_xml_node_01);

                            }   //if (!string.IsNullOrEmpty(lL_inner_text_tax_identifier))
                        }   //foreach (XmlNode l_xml_node_01 in lL_xml_node_liste_01)
                    }   //if (lL_anzahl_01 > 0)
                }   //if (string.IsNullOrEmpty(identifier))

                // Fallback order for identifier: partyidentification ids first, then globalid,
                // then schemeid. Each fallback runs only while identifier is still empty.
                if (string.IsNullOrEmpty(identifier))
                {
                    identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref lL_xml_node_liste, "globalid", true);
                    cls_code_spez.p_v_listen_eintrag_v2(29, 1, "identifier", identifier, "globalid", false);
                }

                if (string.IsNullOrEmpty(identifier))
                {
                    identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref lL_xml_node_liste, "schemeid", true);
                    cls_code_spez.p_v_listen_eintrag_v2(29, 1, "identifier", identifier, "schemeid", true);
                }

                if (string.IsNullOrEmpty(legal_registration_identifier))
                {
                    // companyid is searched in lL_xml_node_liste_01, which here still holds the
                    // partyidentification list whenever that block ran. Further companyid and id
                    // sources follow in partylegalentity and in the top-level list.
                    legal_registration_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref lL_xml_node_liste_01, "companyid", true);
                    cls_code_spez.p_v_listen_eintrag_v2(30, 1, "legal_registration_identifier", legal_registration_identifier, "companyid", true);
                }
                //--------------------------------------------------------------

                //zugferd
                if (string.IsNullOrEmpty(zgf_name))
                {
                    // This uses the _identisch_ lookup instead of the _contains_ one used for most
                    // other fields, with the key id.
                    zgf_name = cls_xml_analyse.p_f_string_aus_nodes_identisch_01(ref lL_xml_node_liste, "id", true);
                    cls_code_spez.p_v_listen_eintrag_v2(27, 1, "zgf_name", zgf_name, "id", false);
                }

                lL_xml_node = null;
                // Inside partylegalentity, companyid, companylegalform and registrationname are
                // each looked up only if their target is still empty. Name sources found earlier
                // at the top level therefore take precedence over this element.
                lL_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref lL_xml_node_liste, "partylegalentity", false);
                if (lL_xml_node != null)
                {
                    lL_xml_node_liste_01 = null;
                    lL_xml_node_liste_01 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node_nur_oberste_ebene_v2(lL_xml_node);

                    if (string.IsNullOrEmpty(legal_registration_identifier))
                    {
                        legal_registration_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref lL_xml_node_liste_01, "companyid", true);
                        cls_code_spez.p_v_listen_eintrag_v2(30, 1, "legal_registration_identifier", legal_registration_identifier, "companyid", false);
                    }

                    if (string.IsNullOrEmpty(additional_legal_information))
                    {
                        additional_legal_information = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref lL_xml_node_liste_01, "companylegalform", true);
                        cls_code_spez.p_v_listen_eintrag_v2(33, 1, "additional_legal_information", additional_legal_information, "companylegalform", false);
                    }

                    if (string.IsNullOrEmpty(name))
                    {
                        name = cls_xml_analyse.p_f_string_aus_nodes_identisch_01(ref lL_xml_node_liste_01, "registrationname", true);
                        cls_code_spez.p_v_listen_eintrag_v2(27, 1, "name", name, "registrationname", false);
                    }

                    // The partylegalentity node is handed over together with the top-level list,
                    // with name passed as the first argument.
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(name, lL_xml_node_liste, lL_xml_node);

                }   //if (lL_xml_node != null)


                if (string.IsNullOrEmpty(legal_registration_identifier))
                {
                    // This generic id lookup runs after partylegalentity, so a companyid found
                    // there takes precedence over it.
                    legal_registration_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref lL_xml_node_liste, "id", true);
                    cls_code_spez.p_v_listen_eintrag_v2(30, 1, "legal_registration_identifier", legal_registration_identifier, "id", false);

                }   //if (string.IsNullOrEmpty(legal_registration_identifier))


                if (string.IsNullOrEmpty(name))
                {
                    // Fallback order for name: registrationname at the top level, then inside
                    // partylegalentity, then partyname, then an element named name, and finally a
                    // lone text node further down.
                    name = cls_xml_analyse.p_f_string_aus_nodes_identisch_01(ref lL_xml_node_liste, "partyname", true);
                    cls_code_spez.p_v_listen_eintrag_v2(27, 1, "name", name, "partyname", true);
                }
                if (string.IsNullOrEmpty(name))
                {
                    name = cls_xml_analyse.p_f_string_aus_nodes_identisch_01(ref lL_xml_node_liste, "name", true);
                    cls_code_spez.p_v_listen_eintrag_v2(27, 1, "name", name, "name", false);
                }


                ///company
                ///<partytaxscheme>
                ///<taxscheme><currencycode listid="ISO 4217" listversionid="2001">CHF</currencycode><id>VAT</id></taxscheme>
                ///<id>CHE000000000MWST</id> vat_identifier
                ///</partytaxscheme>
                lL_xml_node_liste_01 = null;
                // Only elements whose names end in partytaxscheme are taken here. When there is
                // none at all, the taxregistration branch below is used instead, so the two styles
                // are never combined in one call.
                lL_xml_node_liste_01 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(lL_xml_node_liste, "partytaxscheme", "");
                lL_anzahl_01 = 0;
                lL_anzahl_01 = lL_xml_node_liste_01.Count;
                if (lL_anzahl_01 > 0)
                {
                    List<XmlNode> lL_xml_node_liste_sammler = null;
                    // This list gathers the partytaxscheme nodes that supplied a value, so they
                    // can be handed over only after the loop below has finished.
                    lL_xml_node_liste_sammler = new List<XmlNode>();

                    foreach (XmlNode l_xml_node_01 in lL_xml_node_liste_01)
                    {
                        lL_xml_node_liste_02 = null;
                        // Each partytaxscheme node is listed again to reach its taxscheme and id
                        // descendants.
                        lL_xml_node_liste_02 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node_01);

                        lL_anzahl = 0;
                        lL_anzahl = lL_xml_node_liste_02.Count;

                        if (lL_anzahl > 0)
                        {
                            // Each pass searches lL_xml_node_liste_02 as a whole for a taxscheme
                            // node and an id node and reads their texts. The break statements
                            // leave this inner loop once the current partytaxscheme has supplied a
                            // value, and the outer loop then moves on to the next one.
                            foreach (XmlNode l_xml_node_02 in lL_xml_node_liste_02)
                            {
                                lL_xml_node_taxscheme = null;
                                lL_xml_node_id = null;

                                // Both texts are reset to empty rather than null, so the Contains
                                // tests below are safe when no taxscheme or id node is found. A
                                // missing taxscheme falls into the last branch.
                                lL_inner_text_taxscheme = string.Empty;
                                lL_inner_text_tax_identifier = string.Empty;

                                lL_xml_node = null;
                                lL_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref lL_xml_node_liste_02, "taxscheme", false);
                                if (lL_xml_node != null)
                                {
                                    lL_xml_node_taxscheme = lL_xml_node;
                                    lL_inner_text_taxscheme = lL_xml_node_taxscheme.InnerText;
                                }

                                lL_xml_node = null;
                                lL_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref lL_xml_node_liste_02, "id", false);
                                if (lL_xml_node != null)
                                {
                                    lL_xml_node_id = lL_xml_node;
                                    lL_inner_text_tax_identifier = lL_xml_node_id.InnerText;
                                }

                                // Contains is case-sensitive and VAT is tested first, so a scheme
                                // text that holds both VAT and FC counts as VAT.
                                if (lL_inner_text_taxscheme.Contains("VAT"))
                                {
                                    //<partytaxscheme>
                                    //<taxscheme><id>VAT</id></taxscheme>
                                    //<id>CHE000000000MWST</id> vat_identifier
                                    //</partytaxscheme>
                                    if (string.IsNullOrEmpty(vat_identifier))
                                    {
                                        lL_country_code = false;
                                        // The id is taken as the VAT id only when
                                        // cls_texte.p_f_text_ist_country_code accepts it.
                                        // Otherwise vat_identifier stays empty, nothing is
                                        // collected and the inner loop continues.
                                        lL_country_code = cls_texte.p_f_text_ist_country_code(lL_inner_text_tax_identifier);    //das ist bei der zugferd noch mehr detailiert
                                        if (lL_country_code)
                                        {
                                            vat_identifier = lL_inner_text_tax_identifier;
                                            cls_code_spez.p_v_listen_eintrag_v2(31, 1, "vat_identifier", vat_identifier, "VAT", false);
                                            if (!string.IsNullOrEmpty(vat_identifier))
                                            {
                                                lL_xml_node_liste_sammler.Add(l_xml_node_01);
                                                break;
                                            }
                                        }   //if (lL_country_code)
                                    }   //if (string.IsNullOrEmpty(vat_identifier))
                                }
                                else if (lL_inner_text_taxscheme.Contains("FC"))
                                {
                                    //<partytaxscheme>
                                    //<taxscheme><id>FC</id></taxscheme>
                                    //<id>8</id>
                                    //</partytaxscheme>
                                    if (string.IsNullOrEmpty(tax_registration_identifier))
                                    {
                                        tax_registration_identifier = lL_inner_text_tax_identifier;
                                        cls_code_spez.p_v_listen_eintrag_v2(32, 1, "tax_registration_identifier", tax_registration_identifier, "FC", false);
                                    }

                                    if (!string.IsNullOrEmpty(tax_registration_identifier))
                                    {
                                        lL_xml_node_liste_sammler.Add(l_xml_node_01);
                                        break;
                                    }


                                }   //if (lL_inner_text_taxscheme.Contains("VAT"))
                                else
                                {
                                    // With an unknown or missing scheme, both fields can be filled
                                    // from the same id text in one pass: vat_identifier if the id
                                    // passes the country-code test, and
                                    // tax_registration_identifier whenever it is still empty.
                                    // There is no break here, so the inner loop keeps going and
                                    // the same partytaxscheme node can be added to the collector
                                    // twice.
                                    if (string.IsNullOrEmpty(vat_identifier))
                                    {
                                        lL_country_code = false;
                                        lL_country_code = cls_texte.p_f_text_ist_country_code(lL_inner_text_tax_identifier);    //das ist bei der zugferd noch mehr detailiert
                                        if (lL_country_code)
                                        {
                                            vat_identifier = lL_inner_text_tax_identifier;
                                            cls_code_spez.p_v_listen_eintrag_v2(31, 1, "vat_identifier", vat_identifier, "unbekannt", true);
                                            if (!string.IsNullOrEmpty(vat_identifier))
                                            {
                                                lL_xml_node_liste_sammler.Add(l_xml_node_01);
                                            }
                                        }
                                    }

                                    if (string.IsNullOrEmpty(tax_registration_identifier))
                                    {
                                        tax_registration_identifier = lL_inner_text_tax_identifier;
                                        cls_code_spez.p_v_listen_eintrag_v2(32, 1, "tax_registration_identifier", tax_registration_identifier, "unbekannt", false);
                                        if (!string.IsNullOrEmpty(tax_registration_identifier))
                                        {
                                            lL_xml_node_liste_sammler.Add(l_xml_node_01);
                                        }
                                    }
                                }   //if (lL_inner_text_taxscheme.Contains("VAT"))
                            }   //foreach (XmlNode l_xml_node_02 in lL_xml_node_liste_02)

                        }   //if (lL_anzahl > 0)
                    }   //foreach (XmlNode l_xml_node_01 in lL_xml_node_liste_01)

                    // Handing the nodes over only after the foreach over lL_xml_node_liste_01 has
                    // ended keeps that list unchanged while it is being enumerated. A List<T> that
                    // is changed during a foreach makes the enumerator throw
                    // InvalidOperationException.
                    foreach (XmlNode l_xml_node_sammler in lL_xml_node_liste_sammler)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, lL_xml_node_liste_01, l_xml_node_sammler);
                    }

                }   //if (lL_anzahl_01 > 0)
                else
                {
                    lL_xml_node_liste_01 = null;
                    // This is the other naming style, where tax ids sit in elements ending in
                    // taxregistration with the scheme given as a schemeID attribute value such as
                    // VA or FC.
                    lL_xml_node_liste_01 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(lL_xml_node_liste, "taxregistration", "");
                    lL_anzahl_01 = 0;
                    lL_anzahl_01 = lL_xml_node_liste_01.Count;
                    if (lL_anzahl_01 > 0)
                    {
                        //falls mehrere ids gefunden worden sind
                        foreach (XmlNode l_xml_node_01 in lL_xml_node_liste_01)
                        {
                            // InnerXml includes the child markup, so a child such as <ram:ID
                            // schemeID="VA">DE1</ram:ID> makes it contain "VA" with its quotes,
                            // while InnerText yields only DE1. Because the quotes are part of the
                            // search, an attribute value like VAT does not match.
                            if (l_xml_node_01.InnerXml.Contains("\"VA\""))
                            {
                                if (string.IsNullOrEmpty(vat_identifier))
                                {
                                    vat_identifier = l_xml_node_01.InnerText;
                                    cls_code_spez.p_v_listen_eintrag_v2(31, 1, "vat_identifier", vat_identifier, "\"VA\"", false);

                                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(vat_identifier, lL_xml_node_liste, l_xml_node_01);

                                }   //if (string.IsNullOrEmpty(vat_identifier))

                            }
                            else if (l_xml_node_01.InnerXml.Contains("\"FC\""))
                            {
                                if (string.IsNullOrEmpty(tax_registration_identifier))
                                {
                                    tax_registration_identifier = l_xml_node_01.InnerText;
                                    cls_code_spez.p_v_listen_eintrag_v2(32, 1, "tax_registration_identifier", tax_registration_identifier, "\"FC\"", false);

                                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(tax_registration_identifier, lL_xml_node_liste, l_xml_node_01);

                                }   //if (string.IsNullOrEmpty(tax_registration_identifier))

                            }   //if (l_xml_node_01.InnerXml.Contains("\"VA\""))
                            else
                            {
                                // An entry with an unrecognised scheme fills vat_identifier first
                                // and tax_registration_identifier on the next such entry. A third
                                // unrecognised entry finds both set and stays in the list.
                                if (string.IsNullOrEmpty(vat_identifier))
                                {
                                    vat_identifier = l_xml_node_01.InnerText;
                                    cls_code_spez.p_v_listen_eintrag_v2(31, 1, "vat_identifier", vat_identifier, "unbekannt", true);

                                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(vat_identifier, lL_xml_node_liste, l_xml_node_01);

                                }
                                else if (string.IsNullOrEmpty(tax_registration_identifier))
                                {
                                    tax_registration_identifier = l_xml_node_01.InnerText;
                                    cls_code_spez.p_v_listen_eintrag_v2(32, 1, "tax_registration_identifier", tax_registration_identifier, "unbekannt", true);

                                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(tax_registration_identifier, lL_xml_node_liste, l_xml_node_01);

                                }   //if (string.IsNullOrEmpty(vat_identifier))

                            }   //if (l_xml_node_01.InnerXml.Contains("\"FC\""))
                        }   //foreach (XmlNode l_xml_node_01 in lL_xml_node_liste_01)
                    }   //if (lL_anzahl_01 > 0)
                }   //if (lL_anzahl_01 > 0)

                if (string.IsNullOrEmpty(additional_legal_information))
                {
                    // companylegalform is searched at the top level only if partylegalentity did
                    // not supply it.
                    additional_legal_information = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref lL_xml_node_liste, "companylegalform", true);
                    cls_code_spez.p_v_listen_eintrag_v2(33, 1, "additional_legal_information", additional_legal_information, "companylegalform", true);
                }

                if (string.IsNullOrEmpty(electronic_address))
                {
                    lL_xml_node = null;
                    // This uses the same quote extraction as endpointid, with the 14-character key
                    // "uriid schemeid" searched in this node's OuterXml, which also contains the
                    // markup of its children. electronic_address receives the whole InnerText of
                    // the uriuniversalcommunication node.
                    lL_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref lL_xml_node_liste, "uriuniversalcommunication", false);

                    if (lL_xml_node != null)
                    {
                        electronic_address = lL_xml_node.InnerText;
                        cls_code_spez.p_v_listen_eintrag_v2(34, 1, "electronic_address", electronic_address, "uriuniversalcommunication", false);

                        lL_outer_xml = string.Empty;
                        lL_outer_xml = lL_xml_node.OuterXml;

                        lL_outer_xml_klein = string.Empty;
                        lL_outer_xml_klein = lL_outer_xml.ToLower();
                        if (lL_outer_xml_klein.Contains("uriid schemeid"))
                        {
                            lL_start_tag = 0;
                            lL_start_tag = lL_outer_xml_klein.IndexOf("uriid schemeid");
                            lL_start_tag = lL_start_tag + "uriid schemeid".Length;
                            lL_outer_xml = lL_outer_xml.Substring(lL_start_tag);

                            lL_start_tag = 0;
                            lL_start_tag = lL_outer_xml.IndexOf("\"");
                            lL_start_tag++;
                            if (lL_start_tag > 0)
                            {
                                lL_outer_xml = lL_outer_xml.Substring(lL_start_tag);

                                lL_start_tag = 0;
                                lL_start_tag = lL_outer_xml.IndexOf("\"");
                                if (lL_start_tag > 0)
                                {
                                    // For OuterXml that contains <ram:URIID
                                    // schemeID="AB">x</ram:URIID>, the cut below leaves AB, which
                                    // becomes zgf_uriid and replaces any value taken from
                                    // endpointid.
                                    lL_outer_xml = lL_outer_xml.Substring(0, lL_start_tag);

                                    zgf_uriid = string.Empty;
                                    zgf_uriid = lL_outer_xml;
                                }
                            }   //if (lL_start_tag > 0)

                        }   //if (lL_outer_xml_klein.Contains("uriid schemeid"))

                        if (!string.IsNullOrEmpty(electronic_address))
                        {
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, lL_xml_node_liste, lL_xml_node);
                        }

                    }   //if (lL_xml_node != null)

                }   //if (string.IsNullOrEmpty(electronic_address))

                lL_xml_node = null;
                // An address goes to the seller or buyer object chosen by the role flags. The node
                // is handed over only when that object reports success, so an address that failed
                // to parse or had no role stays in the list.
                lL_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref lL_xml_node_liste, "postaladdress", false);
                if (lL_xml_node != null)
                {
                    lL_teil_gefunden = false;
                    if (lL_supplier)
                    {
                        lL_teil_gefunden = BG_05_POSTAL_ADDRESS.p_f_analysieren(lL_xml_node);
                    }
                    else if (lL_customer)
                    {
                        lL_teil_gefunden = BG_08_POSTAL_ADDRESS.p_f_analysieren(lL_xml_node);
                    }

                    if (lL_teil_gefunden)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(lL_teil_gefunden, lL_xml_node_liste, lL_xml_node);
                    }
                }   //if (lL_xml_node != null)
                else
                {
                    lL_xml_node = null;
                    // Only when no postaladdress element exists is the broader address lookup
                    // tried, and it follows the same rule for role and success.
                    lL_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_ends_with_v1(ref lL_xml_node_liste, "address", false, "");
                    if (lL_xml_node != null)
                    {
                        lL_teil_gefunden = false;
                        if (lL_supplier)
                        {
                            lL_teil_gefunden = BG_05_POSTAL_ADDRESS.p_f_analysieren(lL_xml_node);
                        }
                        else if (lL_customer)
                        {
                            lL_teil_gefunden = BG_08_POSTAL_ADDRESS.p_f_analysieren(lL_xml_node);
                        }

                        if (lL_teil_gefunden)
                        {
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(lL_teil_gefunden, lL_xml_node_liste, lL_xml_node);
                        }
                    }   //if (lL_xml_node != null)
                }   //if (lL_xml_node != null)



                lL_xml_node = null;
                // Contacts follow the same pattern: BG_06_CONTACT for the seller side,
                // BG_09_CONTACT for the buyer side, and nothing when neither role was recognised.
                lL_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref lL_xml_node_liste, "contact", false);
                if (lL_xml_node != null)
                {
                    lL_teil_gefunden = false;
                    if (lL_supplier)
                    {
                        lL_teil_gefunden = BG_06_CONTACT.p_f_analysieren(lL_xml_node);
                    }
                    else if (lL_customer)
                    {
                        lL_teil_gefunden = BG_09_CONTACT.p_f_analysieren(lL_xml_node);
                    }
                    if (lL_teil_gefunden)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(lL_teil_gefunden, lL_xml_node_liste, lL_xml_node);
                    }

                }   //if (lL_xml_node != null)


                //------
                //zugferd
                if (string.IsNullOrEmpty(zgf_description))
                {
                    // These two ZUGFeRD-style values are read from the top-level list after the
                    // address and contact steps.
                    zgf_description = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref lL_xml_node_liste, "description", true);
                    cls_code_spez.p_v_listen_eintrag_v2(27, 1, "zgf_description", zgf_description, "description", false);
                }
                if (string.IsNullOrEmpty(zgf_universal_communication))
                {
                    zgf_universal_communication = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref lL_xml_node_liste, "universalcommunication", true);
                    cls_code_spez.p_v_listen_eintrag_v2(27, 1, "zgf_universal_communication", zgf_universal_communication, "universalcommunication", true);
                }
                //------
                if (string.IsNullOrEmpty(name))
                {
                    // When exactly one node is left and it is a plain text node, its text is taken
                    // as name. This covers a party element that carries its name as direct text.
                    if (lL_xml_node_liste.Count == 1)
                    {
                        if (lL_xml_node_liste[0].NodeType == XmlNodeType.Text)
                        {
                            name = lL_xml_node_liste[0].InnerText;
                            cls_code_spez.p_v_listen_eintrag_v2(27, 1, "name", name, "nur eine xmlnode", false);

                            if (!string.IsNullOrEmpty(name))
                            {
                                lL_xml_node_liste.RemoveAt(0);
                            }
                            // This break leaves the single-pass loop, so everything after it in
                            // the body is skipped: the trading_name fallback, the
                            // specifiedlegalorganization and specifiedtaxregistration steps and
                            // the final name check. It is reached whether or not the text was
                            // empty.
                            break;
                        }
                    }
                }

                //------
                if (string.IsNullOrEmpty(trading_name))
                {
                    // partyname is the last top-level source for trading_name. It can give the
                    // same text already used for name.
                    trading_name = cls_xml_analyse.p_f_string_aus_nodes_identisch_01(ref lL_xml_node_liste, "partyname", true);
                    cls_code_spez.p_v_listen_eintrag_v2(28, 1, "trading_name", trading_name, "partyname", false);
                }



                //<ram:SpecifiedLegalOrganization> 
                //    <ram:ID schemeID = "0002" > 7654321098765 </ram: ID >
                //    <ram:TradingBusinessName> TechnicalProsLtd </ram:TradingBusinessName>
                //</ram:SpecifiedLegalOrganization>
                lL_xml_node = null;
                // The legal organisation element is read only if it is still present in the
                // top-level list.
                lL_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref lL_xml_node_liste, "specifiedlegalorganization", false);
                if (lL_xml_node != null)
                {
                    lL_xml_node_liste_01 = null;
                    lL_xml_node_liste_01 = new List<XmlNode>();
                    // The new list is filled with all descendants, not just direct children, so an
                    // ID or TradingBusinessName nested at any depth is reachable.
                    cls_xml_analyse.p_v_liste_aller_xml_nodes_aus_node_rekursiv(lL_xml_node_liste_01, lL_xml_node);

                    lL_anzahl_01 = 0;
                    lL_anzahl_01 = lL_xml_node_liste_01.Count;

                    if (lL_anzahl_01 > 0)
                    {
                        if (string.IsNullOrEmpty(trading_name))
                        {
                            trading_name = cls_xml_analyse.p_f_string_aus_nodes_identisch_01(ref lL_xml_node_liste_01, "tradingbusinessname", true);
                            cls_code_spez.p_v_listen_eintrag_v2(28, 1, "trading_name", trading_name, "specifiedlegalorganization - tradingbusinessname", false);
                        }

                        if (string.IsNullOrEmpty(legal_registration_identifier))
                        {
                            legal_registration_identifier = cls_xml_analyse.p_f_string_aus_nodes_identisch_01(ref lL_xml_node_liste_01, "id", true);
                            cls_code_spez.p_v_listen_eintrag_v2(30, 1, "legal_registration_identifier", legal_registration_identifier, "specifiedlegalorganization - id", false);
                        }

                        if (!string.IsNullOrEmpty(trading_name))
                        {
                            // The node is removed from the top-level list directly, and only when
                            // trading_name is non-empty. That is also the case when trading_name
                            // was filled by an earlier step.
                            lL_xml_node_liste.Remove(lL_xml_node);
                        }
                    }   //if (lL_anzahl_01 > 0)
                }   //if (lL_xml_node!= null)


                //Die erforderlichen Informationen müssen auf der Rechnung bzw. der entsprechenden Sequenz in den Feldern vorhanden sein: 
                //    -    Mehrwertsteueridentifikation des Lieferanten BT-31 (oder Steuerpflichtigeridentifikation des Lieferanten BT-32/ Fiscal Information BG-6),
                //-    Mehrwertsteueridentifikation des Kunden BT-48 (oder Steuerpflichtigeridentifikation des Kunden BT-48),
                //-    Steuerbetrag BT-110/BT-117.

                //<ram: SpecifiedTaxRegistration>
                //    <ram: ID schemeID = "VA" > DE000000000 </ ram:ID >
                //</ ram: SpecifiedTaxRegistration >
                //<ram: SpecifiedTaxRegistration>
                //    <ram: ID schemeID = "FC" > 0000000000 </ ram:ID >
                //</ ram: SpecifiedTaxRegistration >

                if (string.IsNullOrEmpty(vat_identifier))
                {
                    lL_xml_node = null;
                    // Only the one node returned by this lookup is read, and its schemeID is not
                    // examined here. With several SpecifiedTaxRegistration elements,
                    // vat_identifier therefore comes from whichever one the lookup returns.
                    lL_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref lL_xml_node_liste, "specifiedtaxregistration", false);
                    if (lL_xml_node != null)
                    {
                        lL_xml_node_liste_01 = null;
                        lL_xml_node_liste_01 = new List<XmlNode>();
                        cls_xml_analyse.p_v_liste_aller_xml_nodes_aus_node_rekursiv(lL_xml_node_liste_01, lL_xml_node);

                        lL_anzahl_01 = 0;
                        lL_anzahl_01 = lL_xml_node_liste_01.Count;

                        if (lL_anzahl_01 > 0)
                        {
                            vat_identifier = cls_xml_analyse.p_f_string_aus_nodes_identisch_01(ref lL_xml_node_liste_01, "id", true);
                            cls_code_spez.p_v_listen_eintrag_v2(31, 1, "vat_identifier", vat_identifier, "specifiedtaxregistration - id", false);

                            if (!string.IsNullOrEmpty(vat_identifier))
                            {
                                lL_xml_node_liste.Remove(lL_xml_node);
                            }

                        }   //if (lL_anzahl_01 > 0)
                    }   //if (lL_xml_node!= null)
                }   //if (string.IsNullOrEmpty(vat_identifier))



                //Nach so viel such muss ein name gefunden worden sein
                if (!string.IsNullOrEmpty(name))
                {
                    // The result depends on name alone. Every other property can stay empty
                    // without making the method return false.
                    lL_gefunden = true;
                }

            }   //for (lL_exit_03 = 1; lL_exit_03 == lL_exit_01; lL_exit_03++)
            lL_exit_03 = 0;

            // The remaining top-level list is reported here. When the parsing pass was skipped
            // because of a null node or a stop flag, lL_xml_node_liste is still null at this
            // point.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(lL_xml_node_liste);

            lL_xml_node_liste = null;
            lL_xml_node_liste_01 = null;
            lL_xml_node_liste_02 = null;
            lL_xml_node = null;
            lL_xml_node_taxscheme = null;
            lL_xml_node_id = null;

            // lL_gefunden is true only when the parsing pass reached the final check with a
            // non-empty name.
            return lL_gefunden;
        }   //internal bool p_f_analysieren(XmlNode l_xml_node)




    }   //internal class cls_BG_COMPANY
}   //namespace ns_er_viewer
