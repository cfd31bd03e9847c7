/*
 * Reads a postal address from an invoice XML node into seven text properties and reports whether a
 * city was found. The same properties are shared by several address groups, as the BT numbers on
 * each one show. p_f_analysieren checks the node and gets a node list from it through
 * cls_xml_analyse. It then fills each still-empty property from one or two candidate tag names in
 * a fixed order, logging every attempt through cls_code_spez. Each setter forwards the stored
 * value to the owning cls_rechnung_02, so only objects built with the two-argument constructor can
 * take values. After the lookups, the remaining list is passed to cls_meldungen.
 */
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Xml;

namespace ns_er_viewer
{
    class cls_BG_POSTAL_ADDRESS
    {
        /// <summary>
        /// Invoice object that every setter reports to; it is null after the parameterless
        /// constructor, and any property assignment on such an object then throws
        /// NullReferenceException.
        /// </summary>
        private cls_rechnung_02 pr_rechnung_02 { get; set; } = null;

        //BT-35 und BT-50 und BT-64 und BT-75:
        //BT-35: Seller address line 1
        //BT-50: Buyer address line 1
        //BT-64: Ship to address line 1
        //BT-75: Deliver to address line 1
        public string address_line_1
        {
            get
            {
                return pr_address_line_1;
            }
            set
            {
                pr_address_line_1 = value;
                // Every assignment is forwarded with the property name and this address object,
                // including an empty result from a failed lookup, so the invoice side gets one
                // call for each assignment, not one for each distinct value.
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("address_line_1", value, this);
            }
        }
        /// <summary>
        /// Backing fields start as null, which the IsNullOrEmpty checks in p_f_analysieren treat as
        /// not yet found.
        /// </summary>
        private string pr_address_line_1 = null;
               /// <summary>
               /// Description texts, one for each business term that shares this property; the
               /// property itself does not record which of these terms applies.
               /// </summary>
               protected string bt_35 = "Die Hauptzeile in einer Anschrift. Üblicherweise ist dies entweder Strasse und Hausnummer oder der Text \"Postfach\" gefolgt von der Postfachnummer.";
               protected string bt_50 = "Die Hauptzeile einer Anschrift. Üblicherweise ist dies entweder Strasse und Hausnummer oder der Text \"Postfach\" gefolgt von der Postfachnummer.";
               protected string bt_64 = "Die Hauptzeile in einer Anschrift. Üblicherweise ist dies entweder Strasse und Hausnummer oder der Text \"Postfach\" gefolgt von der Postfachnummer.";
               protected string bt_75 = "Die Hauptzeile einer Anschrift. Üblicherweise ist dies entweder Strasse und Hausnummer oder der Text \"Postfach\" gefolgt von der Postfachnummer.";

        //BT-36 und BT-51 und BT-65 und BT-76:
        public string address_line_2
        {
            get
            {
                return pr_address_line_2;
            }
            set
            {
                pr_address_line_2 = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("address_line_2", value, this);
            }
        }
        private string pr_address_line_2 = null;
               /// <summary>
               /// One text for each of the four terms sharing address_line_2; the lookups below log
               /// this property under 36 whatever the address group.
               /// </summary>
               protected string bt_36 = "Eine zusätzliche Adresszeile in einer Anschrift, die verwendet werden kann, um weitere Einzelheiten in Ergänzung zur Hauptzeile anzugeben.";
               protected string bt_51 = "Eine zusätzliche Adresszeile in einer Anschrift, die verwendet werden kann, um weitere Einzelheiten in Ergänzung zur Hauptzeile anzugeben.";
               protected string bt_65 = "Eine zusätzliche Adresszeile in einer Anschrift, die verwendet werden kann, um weitere Einzelheiten in Ergänzung zur Hauptzeile anzugeben.";
               protected string bt_76 = "Eine zusätzliche Adresszeile in einer Anschrift, die verwendet werden kann, um weitere Einzelheiten in Ergänzung zur Hauptzeile anzugeben.";

        //BT-162 und BT-163 und BT-164 und BT-165:
        public string address_line_3
        {
            get
            {
                return pr_address_line_3;
            }
            set
            {
                pr_address_line_3 = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("address_line_3", value, this);
            }
        }
        private string pr_address_line_3 = null;
               /// <summary>
               /// BT-162 to BT-165 share one description text; the lookups below log address_line_3
               /// under 162 for every address group.
               /// </summary>
               protected string bt_162 = "Eine zusätzliche Adresszeile in einer Anschrift, die verwendet werden kann, um weitere Einzelheiten in Ergänzung zur Hauptzeile anzugeben.";
               protected string bt_163 = "Eine zusätzliche Adresszeile in einer Anschrift, die verwendet werden kann, um weitere Einzelheiten in Ergänzung zur Hauptzeile anzugeben.";
               protected string bt_164 = "Eine zusätzliche Adresszeile in einer Anschrift, die verwendet werden kann, um weitere Einzelheiten in Ergänzung zur Hauptzeile anzugeben.";
               protected string bt_165 = "Eine zusätzliche Adresszeile in einer Anschrift, die verwendet werden kann, um weitere Einzelheiten in Ergänzung zur Hauptzeile anzugeben.";

        //BT-37 und BT-52 und BT-66 und BT-77:
        public string city
        {
            get
            {
                return pr_city;
            }
            set
            {
                pr_city = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("city", value, this);
            }
        }
        private string pr_city = null;
               /// <summary>
               /// Unlike the address lines, the city texts name the party each term belongs to,
               /// while the city property itself is the same for all of them.
               /// </summary>
               protected string bt_37 = "Die Bezeichnung der Stadt oder Gemeinde, in der sich die Verkäuferanschrift befindet.";
               protected string bt_52 = "Die Bezeichnung der Stadt oder Gemeinde, in der sich die Erwerberanschrift befindet.";
               protected string bt_66 = "Die Bezeichnung der Stadt oder Gemeinde, in der sich die Anschrift des Steuervertreters befindet.";
               protected string bt_77 = "Die Bezeichnung der Stadt oder Gemeinde, in der sich die Erwerberanschrift befindet.";

        //BT-38 und BT-53 und BT-67 und BT-78:
        public string post_code
        {
            get
            {
                return pr_post_code;
            }
            set
            {
                pr_post_code = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("post_code", value, this);
            }
        }
        private string pr_post_code = null;
               /// <summary>
               /// The post code descriptions are identical for all four terms; the value stored is
               /// whatever string the lookup returns.
               /// </summary>
               protected string bt_38 = "Der Bezeichner für eine dem zuständigen Postdienst entsprechend adressierbare Gruppe von Eigenschaften.";
               protected string bt_53 = "Der Bezeichner für eine dem zuständigen Postdienst entsprechend adressierbare Gruppe von Eigenschaften.";
               protected string bt_67 = "Der Bezeichner für eine dem zuständigen Postdienst entsprechend adressierbare Gruppe von Eigenschaften.";
               protected string bt_78 = "Der Bezeichner für eine dem zuständigen Postdienst entsprechend adressierbare Gruppe von Eigenschaften.";

        //BT-39 und BT-54 und BT-68 und BT-79:
        public string country_subdivision
        {
            get
            {
                return pr_country_subdivision;
            }
            set
            {
                pr_country_subdivision = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("country_subdivision", value, this);
            }
        }
        private string pr_country_subdivision = null;
               /// <summary>
               /// Three of the four subdivision texts give examples such as region or province,
               /// while BT-68 has the short form.
               /// </summary>
               protected string bt_39 = "Die Unterteilung eines Landes (wie Region, Bundesland, Provinz etc.).";
               protected string bt_54 = "Die Unterteilung eines Landes (wie Region, Bundesland, Provinz etc.).";
               protected string bt_68 = "Die Unterteilung eines Landes.";
               protected string bt_79 = "Die Unterteilung eines Landes (wie Region, Bundesland, Provinz etc.).";

        //BT-40 und BT-55 und BT-69 und BT-80:
        public string country_code
        {
            get
            {
                return pr_country_code;
            }
            set
            {
                pr_country_code = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("country_code", value, this);
            }
        }
        private string pr_country_code = null;
               /// <summary>
               /// The country code texts call for the ISO 3166-1 alpha-2 form; country_code stores
               /// whatever string the lookup returns and does not check that form.
               /// </summary>
               protected string bt_40 = "Ein Code, mit dem das Land bezeichnet wird. Anmerkung: Die Liste der zulässigen Länder ist bei der ISO 3166-1 «Codes for the representation of names of countries and their subdivisions» erhältlich. Nur die Alpha-2-Darstellung darf verwendet werden.";
               protected string bt_55 = "Ein Code, mit dem das Land bezeichnet wird. Anmerkung: Die Liste der zulässigen Länder ist bei der ISO 3166-1 «Codes for the representation of names of countries and their subdivisions» erhältlich. Nur die Alpha-2-Darstellung darf verwendet werden.";
               protected string bt_69 = "Ein Code, mit dem das Land bezeichnet wird. Anmerkung: Die Liste der zulässigen Länder ist bei der ISO 3166-1 «Codes for the representation of names of countries and their subdivisions» erhältlich. Nur die Alpha-2-Darstellung darf verwendet werden.";
               protected string bt_80 = "Ein Code, mit dem das Land bezeichnet wird. Anmerkung: Die Liste der zulässigen Länder ist bei der ISO 3166-1 «Codes for the representation of names of countries and their subdivisions» erhältlich. Nur die Alpha-2-Darstellung darf verwendet werden.";



        /// <summary>
        /// Becomes true once the reading loop is entered, even if every lookup comes back empty; it
        /// is left unchanged when the node check stops the method.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;

        /// <summary>
        /// Konstruktor der Klasse cls_BG_POSTAL_ADDRESS 
        /// Parent: keins
        /// </summary>
        internal cls_BG_POSTAL_ADDRESS()
        {
        }
        /// <summary>
        /// Konstruktor dieser Klasse
        /// </summary>
        /// <param name="l_rechnung_02"></param>
        internal cls_BG_POSTAL_ADDRESS(cls_rechnung_02 l_rechnung_02,
                                       int l_bg_nummer)
        {
            pr_rechnung_02 = null;
            // Sets the invoice object that all property setters report to.
            pr_rechnung_02 = l_rechnung_02;
            p_wurde_analysiert = false;
        }

        /// <summary>
        /// zum untergeordneten Element
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node)
        {
            cls_startwerte.p_v_default();

            //Variablen:
            List<XmlNode> bt_nodes_liste = null;
            bool erlaubt = false;
            int feldnummer = 0;             //(1 & 7)
            byte Fall_Status = 0;           //(1 & 7)
            byte Zähler_Status = 0;         //(1 & 7)
            byte Auslöser_Status = 0;       //(1 & 7)
            //Variablenvoreinstellungen:
            erlaubt = false;
            Fall_Status = 1;                   //(1 & 7)
            Zähler_Status = 1;
            // Runs at most once: both counters start at 1, and the body either breaks or raises
            // Zähler_Status to 2, so feldnummer is always 1 when it is formatted into the error
            // text.
            while (Zähler_Status == Fall_Status)
            {
                feldnummer = feldnummer + 1;                                      //(1 & 7)
                if (l_xml_node == null)
                {
                    // A null node is reported through cls_stop.p_f_err, and its return value
                    // becomes the shared p_stop flag checked right after.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", feldnummer));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                Zähler_Status++;
            }
            Zähler_Status = 0;
            // With p_stop true, from the null check or from earlier, Fall_Status becomes 0, the
            // reading loop below never starts, and the method returns false with no property
            // changed.
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                Fall_Status = 0;
            }
            Auslöser_Status = 1;
            // Single pass: Auslöser_Status 1 matches Fall_Status 1 once and then becomes 2, ending
            // the loop.
            while (Auslöser_Status == Fall_Status)              //1. Schleife Anfang
            {
                p_wurde_analysiert = true;

                //Liste:
                bt_nodes_liste = null;
                // The list is passed by reference to every lookup below, so the order of the
                // lookups decides which list each one sees.
                bt_nodes_liste = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                //BT:
                if (string.IsNullOrEmpty(address_line_1) == true)
                {
                    // streetname goes through the identisch helper, while every other lookup in
                    // this method uses a contains helper; swapping the helper changes which node
                    // names count as a match for this field.
                    address_line_1 = cls_xml_analyse.p_f_string_aus_nodes_identisch_01(ref bt_nodes_liste, "streetname", true);
                    // Logged under 35 whatever address group this is; the call is made even when
                    // the result is empty.
                    cls_code_spez.p_v_listen_eintrag_v2(35, 01, "address_line_1", address_line_1, "streetname");
                }
                if (string.IsNullOrEmpty(address_line_1) == true)
                {
                    // lineone is only a fallback, used when streetname gives nothing.
                    address_line_1 = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref bt_nodes_liste, "lineone", true);
                    cls_code_spez.p_v_listen_eintrag_v2(35, 01, "address_line_1", address_line_1, "lineone");
                }

                //BT:
                if (string.IsNullOrEmpty(address_line_2) == true)
                {
                    // additionalstreetname is tried first, and linetwo is used only when it yields
                    // nothing; both attempts are logged under 36.
                    address_line_2 = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref bt_nodes_liste, "additionalstreetname", true);
                    cls_code_spez.p_v_listen_eintrag_v2(36, 01, "address_line_2", address_line_2, "additionalstreetname");
                }
                if (string.IsNullOrEmpty(address_line_2) == true)
                {
                    address_line_2 = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref bt_nodes_liste, "linetwo", true);
                    cls_code_spez.p_v_listen_eintrag_v2(36, 01, "address_line_2", address_line_2, "linetwo");
                }

                if (string.IsNullOrEmpty(address_line_3) == true)
                {
                    // addressline is tried first and linethree second, both logged under 162.
                    address_line_3 = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref bt_nodes_liste, "addressline", true);
                    cls_code_spez.p_v_listen_eintrag_v2(162, 01, "address_line_3", address_line_3, "addressline");
                }
                if (string.IsNullOrEmpty(address_line_3) == true)
                {
                    address_line_3 = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref bt_nodes_liste, "linethree", true);
                    cls_code_spez.p_v_listen_eintrag_v2(162, 01, "address_line_3", address_line_3, "linethree");
                }

                //BT:
                if (string.IsNullOrEmpty(city) == true)
                {
                    // City has a single candidate, cityname; if it yields nothing, the method
                    // returns false below.
                    city = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref bt_nodes_liste, "cityname", true);
                    cls_code_spez.p_v_listen_eintrag_v2(37, 01, "city", city, "cityname");
                }

                //BT:
                if (string.IsNullOrEmpty(post_code) == true)
                {
                    // postalzone is tried first, and postcode is the fallback.
                    post_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref bt_nodes_liste, "postalzone", true);
                    cls_code_spez.p_v_listen_eintrag_v2(38, 01, "post_code", post_code, "postalzone");
                }
                if (string.IsNullOrEmpty(post_code) == true)
                {
                    // The postcode fallback uses p_f_string_aus_nodes_contains_03, not the _01
                    // variant used by the other contains lookups.
                    post_code = cls_xml_analyse.p_f_string_aus_nodes_contains_03(ref bt_nodes_liste, "postcode", true);
                    cls_code_spez.p_v_listen_eintrag_v2(38, 01, "post_code", post_code, "postcode");
                }

                //BT:
                if (string.IsNullOrEmpty(country_subdivision) == true)
                {
                    // country_subdivision is read before country_code from the same list; moving
                    // either lookup changes the list the other one receives.
                    country_subdivision = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref bt_nodes_liste, "countrysub", true);
                    cls_code_spez.p_v_listen_eintrag_v2(39, 01, "country_subdivision", country_subdivision, "countrysub");
                }

                //BT:
                if (string.IsNullOrEmpty(country_code) == true)
                {
                    // country_code is filled from the country tag and logged under 40.
                    country_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref bt_nodes_liste, "country", true);
                    cls_code_spez.p_v_listen_eintrag_v2(40, 01, "country_code", country_code, "country");
                }

                //Wenn die Stadt angegeben ist, ist alles ok:
                if (string.IsNullOrEmpty(city) == false)
                {
                    // Only the city decides the result: an address with a street, a post code and
                    // a country but no city returns false, and one with only a city returns true.
                    erlaubt = true;
                }

                Auslöser_Status++;
            }
            Auslöser_Status = 0;
            // Also runs when the reading loop was skipped, and bt_nodes_liste is still null in
            // that case.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(bt_nodes_liste);
            bt_nodes_liste = null;
            // p_wurde_analysiert stays true even when false is returned, so callers need both
            // values to tell an address that was read but has no city from one that was never
            // read.
            return erlaubt;
        }
    }
}
