/*
 * Reads a contact block from an invoice XML node into four text properties and reports whether the
 * contact is acceptable. p_f_analysieren first checks the node. It then gets a node list from the
 * node through cls_xml_analyse and fills each still-empty property from the first candidate tag
 * that yields a value, logging every attempt through cls_code_spez. Every property setter forwards
 * the new value to the owning cls_rechnung_02, so values can only be set on objects made with the
 * two-argument constructor. The list left after the lookups goes to cls_meldungen, and the result
 * is true only when an email address is present.
 */
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Xml;

namespace ns_er_viewer
{
    class cls_BG_CONTACT
    {
        /// <summary>
        /// Invoice object that every setter reports to; it stays null when the parameterless
        /// constructor is used, and any property assignment on such an object then throws
        /// NullReferenceException.
        /// </summary>
        private cls_rechnung_02 pr_rechnung_02 { get; set; } = null;

        //BT-41 und BT-56:
        public string point
        {
            get
            {
                return pr_point;
            }
            set
            {
                pr_point = value;
                // The value is stored first and then forwarded with the property name and this
                // contact object; null or empty results from a failed lookup are forwarded too, so
                // each assignment produces one call.
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("point", value, this);
            }
        }
        /// <summary>
        /// Backing fields start as null, which the IsNullOrEmpty checks in p_f_analysieren treat as
        /// still to be looked up.
        /// </summary>
        private string pr_point = null;
               /// <summary>
               /// Description texts for the two business terms named above, which share this one
               /// property.
               /// </summary>
               protected string bt_41 = "Angaben zu Ansprechpartner oder Kontaktstelle (wie z. B. Name einer Person, Abteilungs- oder Bürobezeichnung).";
               protected string bt_56 = "Ansprechpartner oder Kontaktstelle beim Erwerber (wie z. B. Name einer Person, Abteilungs- oder Bürobezeichnung).";

        //BT-42 und BT-57:
        public string telephone_number
        {
            get
            {
                return pr_telephone_number;
            }
            set
            {
                pr_telephone_number = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("telephone_number", value, this);
            }
        }
        private string pr_telephone_number = null;
               protected string bt_42   = "Telefonnummer des Ansprechpartners oder der Kontaktstelle";
               protected string bt_57   = "Eine Telefonnummer der Kontaktstelle.";

        //BT-43 und BT-58:
        public string email_address
        {
            get
            {
                return pr_email_address;
            }
            set
            {
                pr_email_address = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("email_address", value, this);
            }
        }
        private string pr_email_address = null;
               protected string bt_43    = "Eine E-Mail-Adresse des Ansprechpartners oder der Kontaktstelle.";
               protected string bt_58    = "Eine E-Mail-Adresse der Kontaktstelle.";

        //BT-41-0 und BT-56-0
        public string zgf_department_name
        {
            get
            {
                return pr_zgf_department_name;
            }
            set
            {
                pr_zgf_department_name = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_department_name", value, this);
            }
        }
        private string pr_zgf_department_name = null;



        /// <summary>
        /// Becomes true as soon as the reading loop is entered, even if no property gets a value;
        /// it is left unchanged when the node check stops the method.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;

        /// <summary>
        /// Konstruktor der Klasse 
        /// Parent: keins
        /// </summary>
        internal cls_BG_CONTACT()
        {
        }

        /// <summary>
        /// Konstruktor dieser Klasse
        /// </summary>
        /// <param name="l_rechnung_02"></param>
        internal cls_BG_CONTACT(cls_rechnung_02 l_rechnung_02,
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
            // Zähler_Status to 2, so feldnummer is always 1 in the error text.
            while (Zähler_Status == Fall_Status)
            {
                feldnummer = feldnummer + 1;                                      //(1 & 7)
                if (l_xml_node == null)
                {
                    // A null node is reported through cls_stop.p_f_err, whose return value becomes
                    // the shared p_stop flag.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", feldnummer));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
                Zähler_Status++;
            }
            Zähler_Status = 0;
            // If p_stop is true at this point, whether from the null check or from earlier,
            // Fall_Status drops to 0, the reading loop is skipped and the method returns false.
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                Fall_Status = 0;
            }
            Auslöser_Status = 1;
            // Also a single pass: Auslöser_Status 1 matches Fall_Status 1 once and then becomes 2.
            while (Auslöser_Status == Fall_Status)              //1. Schleife Anfang
            {
                p_wurde_analysiert = true;

                //Liste:
                bt_nodes_liste = null;
                // The list is passed by reference to every lookup below, so each lookup works on
                // the list as the earlier ones left it.
                bt_nodes_liste = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                //BT:
                if (string.IsNullOrEmpty(point) == true)
                {
                    // Only empty properties are looked up, so a second call keeps values already
                    // found; personname is tried first, and name is used only when personname
                    // yields nothing.
                    point = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref bt_nodes_liste, "personname", true);
                    // Each attempt is logged with BT number 41, variant 01, the property name, the
                    // result (possibly empty) and the tag that was searched.
                    cls_code_spez.p_v_listen_eintrag_v2(41, 01, "point", point, "personname");
                }
                if (string.IsNullOrEmpty(point) == true)
                {
                    point = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref bt_nodes_liste, "name", true);
                    cls_code_spez.p_v_listen_eintrag_v2(41, 01, "point", point, "name");
                }

                if (string.IsNullOrEmpty(telephone_number) == true)
                {
                    telephone_number = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref bt_nodes_liste, "telephone", true);
                    cls_code_spez.p_v_listen_eintrag_v2(42, 01, "telephone_number", telephone_number, "telephone");
                }

                if (string.IsNullOrEmpty(email_address) == true)
                {
                    // electronicmail is tried first, and email is a fallback only when
                    // electronicmail yields nothing.
                    email_address = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref bt_nodes_liste, "electronicmail", true);
                    cls_code_spez.p_v_listen_eintrag_v2(43, 01, "email_address", email_address, "electronicmail");
                }
                if (string.IsNullOrEmpty(email_address) == true)
                {
                    email_address = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref bt_nodes_liste, "email", true);
                    cls_code_spez.p_v_listen_eintrag_v2(43, 01, "email_address", email_address, "email");
                }

                //BT:
                if (string.IsNullOrEmpty(zgf_department_name) == true)
                {
                    zgf_department_name = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref bt_nodes_liste, "departmentname", true);
                    // The department name is logged under 41, the same number as point, in line
                    // with the BT-41-0 note on the property.
                    cls_code_spez.p_v_listen_eintrag_v2(41, 01, "zgf_department_name", zgf_department_name, "departmentname");
                }

                //BT-43 eine ist doch schon erlaubt:
                if (string.IsNullOrEmpty(email_address) == false)
                {
                    // Only the email address decides the result: a contact with a name and a
                    // telephone number but no email address returns false.
                    erlaubt = true;
                }
                Auslöser_Status++;
            }
            Auslöser_Status = 0;
            // Also runs when the reading loop was skipped, and bt_nodes_liste is still null in
            // that case.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(bt_nodes_liste);
            bt_nodes_liste = null;
            return erlaubt;
        }
    }
}
