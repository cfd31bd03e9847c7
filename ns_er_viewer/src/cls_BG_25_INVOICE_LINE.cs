using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace ns_er_viewer
{
    /// <summary>
    /// One line item of an electronic invoice, read from XML. A line may itself carry sub-lines,
    /// which are parsed into p_liste_BG_25_INVOICE_LINES as further instances of this class; the
    /// real billable positions then sit in that list rather than in the outer line.
    /// </summary>
    class cls_BG_25_INVOICE_LINE
    {
        //Eigenschaften der offenen Klasse:
        //Invoice line


        //Eigenschaften der eingebetteten Klassen:
        //Eigenschaft "BG_26_INVOICE_LINE_PERIOD"
        //Eigenschaft "BG_29_INVOICE_LINE_PRICE_DETAILS"
        //Eigenschaft "BG_30_INVOICE_LINE_VAT_INFORMATION"

        //Eigenschaften der eingebetteten Klassenfelder:
        //Liste "p_liste_BG_27_INVOICE_LINE_ALLOWANCE"
        //(siehe Textbeschreibung der Eigenschaft)
        //Liste "p_liste_BG_28_INVOICE_LINE_CHARGE"
        //(siehe Textbeschreibung der Eigenschaft)
        //VORSICHT!!! Es kann sich um eine Übergeordnete "invoiceline" handeln, bei der es unterpostionen gibt. Die eigentliche Rechnungsposition start erst bei "p_liste_BG_25_INVOICE_LINES".
        //Liste "p_liste_BG_25_INVOICE_LINES"
        //(siehe Textbeschreibung der Eigenschaft)
        //Liste "p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS"
        //(siehe Textbeschreibung der Eigenschaft)


        //Eigenschaften für den Datenbankexport:
        //keine


        //Eigenschaften der eingebetteten Klasse:
        //Eigenschaft "BG_26_INVOICE_LINE_PERIOD"
        //hier steht der Code der Tabellenzeile "BG_26"
        protected string bg_26 = "Eine Gruppe von Informationselementen, die Informationen über den für die Rechnungsposition maßgeblichen Rechnungszeitraum liefern.";
        public cls_BG_26_INVOICE_LINE_PERIOD BG_26_INVOICE_LINE_PERIOD { get; set; } = null;
        //Eigenschaft "BG_29_INVOICE_LINE_PRICE_DETAILS"
        //hier steht der Code der Tabellenzeile "BG_29"
        protected string bg_29 = "Eine Gruppe von Informationselementen, die Informationen über den Preis für die in der betreffenden Rechnungsposition in Rechnung gestellten Waren und Dienstleistungen liefern.";
        internal cls_BG_29_INVOICE_LINE_PRICE_DETAILS BG_29_INVOICE_LINE_PRICE_DETAILS { get; set; } = null;
        //Eigenschaft "BG_30_INVOICE_LINE_VAT_INFORMATION"
        //hier steht der Code der Tabellenzeile "BG_30"
        protected string bg_30 = "Eine Gruppe von Informationselementen, die Informationen über die Umsatzsteuer liefern, die für die in der betreffenden Zeile in Rechnung gestellten Waren und Dienstleistungen gilt.";
        internal cls_BG_30_INVOICE_LINE_VAT_INFORMATION BG_30_INVOICE_LINE_VAT_INFORMATION { get; set; } = null;


        //Eigenschaften der eingebetteten Klassenfelder:
        //Liste "p_liste_BG_25_INVOICE_LINES"
        //hier steht der Code der Tabellenzeile "BG_25"
        protected string bg_25 = "Eine Gruppe von Informationselementen, die Einzelinformationen für jede Rechnungsposition enthält. Wenn eine Rechnung Rechnungspositionen enthält, muss sie mindestens eine Rechnungsposition aufweisen.";
        internal List<cls_BG_25_INVOICE_LINE> p_liste_BG_25_INVOICE_LINES { get; set; } = null;
        //Liste "p_liste_BG_27_INVOICE_LINE_ALLOWANCE"
        //hier steht der Code der Tabellenzeile "BG_27"
        protected string bg_27 = "Eine Gruppe von Informationselementen, die Informationen über die für die betreffende Rechnungsposition geltenden Nachlässe liefern.";
        internal List<cls_BG_27_INVOICE_LINE_ALLOWANCE> p_liste_BG_27_INVOICE_LINE_ALLOWANCE { get; set; } = null;
        //Liste "p_liste_BG_28_INVOICE_LINE_CHARGE"
        //hier steht der Code der Tabellenzeile "BG_28"
        protected string bg_28 = "Eine Gruppe von Informationselementen, die Informationen über Kosten, Zuschläge, und Steuern- ausgenommen die Umsatzsteuer- enthalten, die für die jeweilige Rechnungsposition gelten. Anmerkung: Es wird davon ausgegangen, dass alle Kosten und Zuschläge dem gleichen Umsatzsteuersatz unterliegen wie die Rechnungsposition.";
        internal List<cls_BG_28_INVOICE_LINE_CHARGE> p_liste_BG_28_INVOICE_LINE_CHARGE { get; set; } = null;
        //Liste "p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS"
        //hier steht der Code der Tabellenzeile "BG_31"
        protected string bg_31 = "Eine Gruppe von Informationselementen, die Informationen über die in Rechnung gestellten Waren und Dienstleistungen liefern.";
        internal List<cls_BG_31_INVOICE_LINE_ITEM_INFORMATION> p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS { get; set; } = null;

        //weitere Felder und Eigeschaften der Klasse:
        //Eigenschaft "line_identifier"
        private string pr_line_identifier = null;
        public string line_identifier
        {
            get { return pr_line_identifier; }
            set { pr_line_identifier = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("line_identifier", value, this); }
        }
        //hier steht der Code der Tabellenzeile "BT_126"
        protected string bt_126 = "Eindeutige Bezeichnung für die betreffende Rechnungsposition.";
        //Eigenschaft "line_note"
        private string pr_line_note = null;
        public string line_note
        {
            get { return pr_line_note; }
            set { pr_line_note = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("line_note", value, this); }
        }
        //hier steht der Code der Tabellenzeile "BT_127"
        protected string bt_127 = "Ein Textvermerk, der unstrukturierte Informationen enthält, die für die Rechnungsposition maßgeblich sind.";
        //Eigenschaft line_object_identifier
        private string pr_line_object_identifier = null;
        public string line_object_identifier
        {
            get { return pr_line_object_identifier; }
            set { pr_line_object_identifier = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("line_object_identifier", value, this); }
        }
        //hier steht der Code der Tabellenzeile "BT_128"
        protected string bt_128 = "Eine vom Verkäufer angegebene Kennung für ein Objekt, auf das sich die Rechnungsposition bezieht (z. B. Zählernummer, Telefonnummer, Kfz-Kennzeichen, versicherte Person, Abonnement-Nummer, Rufnummer).";
        //Eigenschaft quantity
        private string pr_quantity = null;
        public string quantity
        {
            get { return pr_quantity; }
            set { pr_quantity = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("quantity", value, this); }
        }
        //Hilfseigenschaft quantity_dbl
        public double quantity_dbl { get; set; } = 0;
        //hier steht der Code der Tabellenzeile "BT_129"
        protected string bt_129 = "Die Menge zu dem in der betreffenden Zeile in Rechnung gestellten Einzelposten (Waren oder Dienstleistungen).";

        //Eigenschaft quantity_unit_of_measure_code
        private string pr_quantity_unit_of_measure_code = null;
        public string quantity_unit_of_measure_code
        {
            get { return pr_quantity_unit_of_measure_code; }
            set { pr_quantity_unit_of_measure_code = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("quantity_unit_of_measure_code", value, this); }
        }
        //hier steht der Code der Tabellenzeile "BT_130"
        protected string bt_130 = "Die für die in Rechnung gestellte Menge geltende Maßeinheit. Die Maßeinheit muss unter Anwendung der in UN/ECE Rec No 20 Intro 2.a) beschriebenen Methode aus den Listen UN/ECE Recommendation No. 20 «Codes for Units of Measure Used in International Trade» und UN/ECE Recommendation No 21 «Codes for Passengers, Types of Cargo, Packages and Packaging Materials (with Complementary Codes for Package Names)» ausgewählt werden. In den meisten Fällen ist es nicht erforderlich, dass Verkäufer und Erwerber diese Listen vollständig in ihren Anwendungen implementieren. Verkäufer müssen nur die erforderlichen Einheiten für ihre Güter und Dienstleistungen unterstützen. Erwerber überprüfen lediglich, ob die in der Rechnung verwendeten Einheiten mit denen in anderen Dokumenten zum Erwerb (wie z. B. Vertrag, Katalog, Bestellung oder Lieferschein) identisch sind. ";
        //Eigenschaft line_net_amount
        private string pr_line_net_amount = null;
        public string line_net_amount
        {
            get { return pr_line_net_amount; }
            set { pr_line_net_amount = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("line_net_amount", value, this); }
        }
        //Hilfseigenschaft line_net_amount_dbl
        public double line_net_amount_dbl { get; set; } = 0;
        //hier steht der Code der Tabellenzeile "BT_131"
        protected string bt_131 = "Der Gesamtbetrag der Rechnungsposition. Dies ist der Betrag ohne Umsatzsteuer, aber einschließlich aller für die Rechnungsposition geltenden Nachlässe und Abgaben sowie sonstiger anfallender Steuern.";
        //Eigenschaft referenced_purchase_order_line_reference
        private string pr_referenced_purchase_order_line_reference = null;
        public string referenced_purchase_order_line_reference
        {
            get { return pr_referenced_purchase_order_line_reference; }
            set { pr_referenced_purchase_order_line_reference = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("referenced_purchase_order_line_reference", value, this); }
        }
        //hier steht der Code der Tabellenzeile "BT_132"
        protected string bt_132 = "Eine vom Erwerber ausgegebene Kennung für eine referenzierte Position einer Bestellung/eines Auftrags. Anmerkung: Auf den Auftrag wird auf Rechnungsebene Bezug genommen.";
        //Eigenschaft "buyer_accounting_reference"
        private string pr_buyer_accounting_reference = null;
        public string buyer_accounting_reference
        {
            get { return pr_buyer_accounting_reference; }
            set { pr_buyer_accounting_reference = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("buyer_accounting_reference", value, this); }
        }
        //hier steht der Code der Tabellenzeile "BT_133"
        protected string bt_133 = "Ein Textwert, der angibt, an welcher Stelle die betreffenden Daten in den Finanzkonten des Erwerbers zu buchen sind. Anmerkung: Wenn die Angabe genutzt werden soll, muss der Erwerber dem Verkäufer diese Referenz vor der Rechnungserstellung mitteilen.";

        //Eigenschaft pr_rechnung_02
        private cls_rechnung_02 pr_rechnung_02 { get; set; } = null;
        //Eigenschaft "p_wurde_analysiert"
        internal bool p_wurde_analysiert { get; set; } = false;


        //Standardkonstruktor der Klasse
        internal cls_BG_25_INVOICE_LINE(cls_rechnung_02 l_rechnung_02)
        {
            //Setzen der Startwerte der Klasse:

            //Eigenschaft "pr_rechnung_02"
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;

            //Initialisieren der eingebetteten Klassen:
            //Klasse "BG_26_INVOICE_LINE_PERIOD"
            BG_26_INVOICE_LINE_PERIOD = null;
            BG_26_INVOICE_LINE_PERIOD = new cls_BG_26_INVOICE_LINE_PERIOD(l_rechnung_02, this);
            //Klasse "BG_29_INVOICE_LINE_PRICE_DETAILS"
            BG_29_INVOICE_LINE_PRICE_DETAILS = null;
            BG_29_INVOICE_LINE_PRICE_DETAILS = new cls_BG_29_INVOICE_LINE_PRICE_DETAILS(l_rechnung_02, this);
            //Klasse "BG_30_INVOICE_LINE_VAT_INFORMATION"
            BG_30_INVOICE_LINE_VAT_INFORMATION = null;
            BG_30_INVOICE_LINE_VAT_INFORMATION = new cls_BG_30_INVOICE_LINE_VAT_INFORMATION(l_rechnung_02, this);


            //Initialisieren der eingebetteten Listen:
            //Liste "p_liste_BG_27_INVOICE_LINE_ALLOWANCE"
            p_liste_BG_27_INVOICE_LINE_ALLOWANCE = null;
            p_liste_BG_27_INVOICE_LINE_ALLOWANCE = new List<cls_BG_27_INVOICE_LINE_ALLOWANCE>();
            //Liste "p_liste_BG_28_INVOICE_LINE_CHARGE"
            p_liste_BG_28_INVOICE_LINE_CHARGE = null;
            p_liste_BG_28_INVOICE_LINE_CHARGE = new List<cls_BG_28_INVOICE_LINE_CHARGE>();
            //Liste "p_liste_BG_25_INVOICE_LINES"
            p_liste_BG_25_INVOICE_LINES = null;
            p_liste_BG_25_INVOICE_LINES = new List<cls_BG_25_INVOICE_LINE>();
            //Liste "p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS"
            p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS = null;
            p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS = new List<cls_BG_31_INVOICE_LINE_ITEM_INFORMATION>();

            //Eigenschaft "p_wurde_analysiert"
            p_wurde_analysiert = false;
        }


        /// <summary>
        /// Entry point for one line node. The return value is true only when a quantity or a line
        /// net amount was found, so callers add the line to their list only in that case. l_index
        /// is the position used when recording value overrides for this line.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node, int l_index, int l_parent_index)
        {
            // Resets the shared start values before parsing; every parsing method in this class
            // begins the same way.
            cls_startwerte.p_v_default();

            //Variable deklarieren + Startwert setzen
            List<XmlNode> l_liste_xml_nodes = null;
            int l_anzahl_bestimmter_xml_nodes = 0;
            bool l_line_net_amount_existiert = false;
            bool l_value_abgearbeitet = false;
            int l_test = 0;
            // l_abbruch_0 is the run flag: it starts at 1 and drops to 0 when the shared stop flag
            // is set. Each for loop below runs only while its counter equals this flag, so it runs
            // at most once and is skipped entirely after an error.
            byte l_abbruch_0 = 1;
            byte l_abbruch_1 = 1;
            byte l_abbruch_2 = 0;

            l_line_net_amount_existiert = false;

            //Übergebenen XML-Node prüfen
            for (; l_abbruch_1 == l_abbruch_0; l_abbruch_1++)
            {
                //Prüfung auf Testfehler
                l_test++;
                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_test));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            // Both loops increment their counter past the flag value, so they can never execute a
            // second time; resetting to 0 keeps that guarantee.
            l_abbruch_1 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                l_abbruch_0 = 0;
            }

            //Übergebenen XML-Node abarbeiten, so lange bis nichts mehr zu tun ist
            l_abbruch_2 = 1;
            // Single-pass work loop. If p_stop was already true from an earlier error anywhere in
            // the program, it is skipped and the method returns false.
            for (; l_abbruch_2 == l_abbruch_0; l_abbruch_2++)
            {
                //Variable ändern
                p_wurde_analysiert = true;

                //Eine neue XML-Node-Liste erstellen
                l_liste_xml_nodes = null;
                //Enthält die XML-Node-Liste die gewünschten XML-Nodes und gebe die Liste zurück
                l_liste_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                //Wert setzen
                l_anzahl_bestimmter_xml_nodes = 0;
                //Anzahl der bestimmten XML-Nodes aus den übergebenen XML-Nodes
                l_anzahl_bestimmter_xml_nodes = cls_xml_analyse.p_f_anzahl_xml_nodes_aus_nodes_contains_v1(l_liste_xml_nodes, "subinvoiceline");

                // The presence of any child whose name contains "subinvoiceline" decides the path.
                // Without sub-lines, the allowance, charge, period and VAT groups are read from
                // this line. With sub-lines, the nested lines are parsed recursively instead.
                if (l_anzahl_bestimmter_xml_nodes == 0)
                {
                    //Wert setzen
                    l_value_abgearbeitet = false;
                    //Analysieren ohne Unterpositionen
                    l_value_abgearbeitet = pr_f_analyse_ohne_unterpositionen(ref l_liste_xml_nodes, l_index, l_parent_index);
                    if (l_value_abgearbeitet == true)
                    {
                        //nichts zu tun
                    }
                }
                else
                {
                    //Wert setzen
                    l_value_abgearbeitet = false;
                    //Analysieren mit Unterpositionen
                    l_value_abgearbeitet = pr_f_analyse_mit_unterpositionen(ref l_liste_xml_nodes, l_index, l_parent_index);
                    if (l_value_abgearbeitet == true)
                    {
                        //nichts zu tun
                    }

                }

                //quantity oder line_net_amount gefunden?
                if (string.IsNullOrEmpty(quantity) == false || string.IsNullOrEmpty(line_net_amount) == false)
                {
                    l_line_net_amount_existiert = true;
                }
            }
            l_abbruch_2 = 0;

            l_value_abgearbeitet = false;
            l_liste_xml_nodes = null;

            return l_line_net_amount_existiert;
        }

        /// <summary>
        /// Parses a line that has no sub-lines. The order of the steps matters: each lookup removes
        /// the node it consumes from l_liste_xml_nodes, so later "contains" searches do not match
        /// elements already used. Each field is filled only while it is still empty, so a value
        /// found first is never overwritten. The method returns true when quantity or line net
        /// amount is set.
        /// </summary>
        private bool pr_f_analyse_ohne_unterpositionen(ref List<XmlNode> l_liste_xml_nodes, int l_index, int l_parent_index)
        {
            cls_startwerte.p_v_default();

            //Eine neue Klasseninstanz erstellen
            cls_BG_27_INVOICE_LINE_ALLOWANCE l_objekt_BG_27_invoice_line_allowance = null;
            //Eine neue Klasseninstanz erstellen
            cls_BG_28_INVOICE_LINE_CHARGE l_objekt_BG_28_invoice_line_charge = null;
            //Eine neue Klasseninstanz erstellen
            cls_BG_31_INVOICE_LINE_ITEM_INFORMATION l_objekt_BG_31_invoice_line_item_information = null;
            //Variable deklarieren und zurücksetzen
            List<XmlNode> l_liste_xml_nodes_subnode = null;
            List<XmlNode> l_liste_xml_nodes_subnode2 = null;
            //Variable deklarieren und zurücksetzen
            XmlNode l_xml_node_identifier = null;
            XmlNode l_xml_node_quantity = null;
            XmlNode l_xml_node_invoiceperiod = null;
            XmlNode l_xml_node_indicator = null;
            XmlNode l_xml_node_price = null;
            XmlNode l_xml_node_taxesate = null;
            //Variable deklarieren + Startwert setzen
            int l_test = 0;
            int l_count = 0;
            bool l_line_net_amount_existiert = false;
            bool l_value_abgearbeitet = false;
            bool l_ergebnis = false;
            byte l_abbruch_0 = 1;
            byte l_abbruch_1 = 1;
            byte l_abbruch_2 = 0;

            l_line_net_amount_existiert = false;

            //Übergebene XML-Node-Liste prüfen
            for (; l_abbruch_1 == l_abbruch_0; l_abbruch_1++)
            {
                //Prüfung auf Testfehler
                l_test++;
                // A null node list stops parsing through the global stop flag, the same way as in
                // p_f_analysieren.
                if (l_liste_xml_nodes == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_test));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            l_abbruch_1 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                l_abbruch_0 = 0;
            }

            //Übergebenen XML-Node abarbeiten, so lange bis nichts mehr zu tun ist
            l_abbruch_2 = 1;
            // Runs once at most, and not at all once the global stop flag is set.
            for (; l_abbruch_2 == l_abbruch_0; l_abbruch_2++)
            {
                //Variable ändern
                p_wurde_analysiert = true;


                //Eigenschaft line_identifier
                if (string.IsNullOrEmpty(line_identifier) == true)
                {
                    //Xml-Node übergeben und dann den XML-Node zurückgeben
                    l_xml_node_identifier = null;
                    //Übergebenen XML-Nodes abarbeiten und den ersten gefundenen XML-Node zurückgeben
                    l_xml_node_identifier = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "invoiceline", true);
                    if (l_xml_node_identifier != null)
                    {
                        //Übergebenen XML-Node abarbeiten und den String zurückgeben
                        line_identifier = cls_xml_analyse.p_f_string_aus_node_contains_rekursiv(l_xml_node_identifier, "invoiceline");
                        //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                        cls_code_spez.p_v_listen_eintrag_v2(126, l_index, "line_identifier", line_identifier, "invoiceline", true);
                    }
                    else
                    {
                        //Xml-Node übergeben und dann den XML-Node zurückgeben
                        l_xml_node_identifier = null;
                        //Übergebenen XML-Nodes abarbeiten und den ersten gefundenen XML-Node zurückgeben
                        l_xml_node_identifier = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "id", true);
                        if (l_xml_node_identifier != null)
                        {
                            //Übergebenen XML-Node abarbeiten und den String zurückgeben
                            line_identifier = cls_xml_analyse.p_f_string_aus_node_contains_rekursiv(l_xml_node_identifier, "id");
                            //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                            cls_code_spez.p_v_listen_eintrag_v2(126, l_index, "line_identifier", line_identifier, "id", false);
                        }
                    }
                }

                //Eigenschaft line_note
                if (string.IsNullOrEmpty(line_note) == true)
                {
                    //Übergebenen XML-Nodes abarbeiten und den String zurückgeben
                    line_note = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "note", true);
                    //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                    cls_code_spez.p_v_listen_eintrag_v2(127, l_index, "line_note", line_note, "note", false);
                }

                //Eigenschaft line_object_identifier
                if (string.IsNullOrEmpty(line_object_identifier) == true)
                {
                    //Übergebenen XML-Nodes abarbeiten und den String zurückgeben
                    line_object_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "originatordocumentreference", true);
                    //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                    cls_code_spez.p_v_listen_eintrag_v2(128, l_index, "line_object_identifier", line_object_identifier, "originatordocumentreference", true);
                }

                //Eigenschaften quantity / quantity_dbl 
                l_xml_node_quantity = null;
                // The quantity node is kept so its unit attribute can be read from it directly.
                // The node is removed from the list only after both the value and the unit have
                // been taken from it.
                l_xml_node_quantity = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "invoicedquantity");
                if (l_xml_node_quantity != null)
                {
                    if (string.IsNullOrEmpty(quantity) == true)
                    {
                        //Übergebenen XML-Nodes abarbeiten und den String zurückgeben
                        quantity = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "invoicedquantity");
                        //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                        cls_code_spez.p_v_listen_eintrag_v2(129, l_index, "quantity", quantity, "invoicedquantity", false);
                        //Text in double-zahl umwandeln, nach möglichkeit im en Format
                        quantity_dbl = cls_konvertierung.p_f_text_zu_double(quantity);
                    }

                    // Eigenschaft quantity_unit_of_measure_code
                    if (string.IsNullOrEmpty(quantity_unit_of_measure_code) == true)
                    {
                        quantity_unit_of_measure_code = cls_xml_code.p_f_quantity_unit_code_auslesen(l_xml_node_quantity);
                        //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                        cls_code_spez.p_v_listen_eintrag_v2(130, l_index, "quantity_unit_of_measure_code", quantity_unit_of_measure_code, "unitcode", false);
                    }

                    //Übergebenen XML-Node löschen
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(quantity, l_liste_xml_nodes, l_xml_node_quantity);
                }
                else
                {
                    // When there is no invoiced quantity, "creditedquantity" is accepted only for
                    // a credit note type. p_xrechnung may be null, and that case is skipped.
                    if (pr_rechnung_02.p_xrechnung != null)
                    {
                        //Code prüfen
                        if (pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.p_en_invoice_type == pc_enum.invoice_type.Gutschriftanzeige)
                        {
                            //Übergebenen XML-Node abarbeiten
                            l_xml_node_quantity = null;
                            //Übergebenen XML-Nodes abarbeiten und den ersten gefundenen XML-Node zurückgeben
                            l_xml_node_quantity = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "creditedquantity");
                            if (l_xml_node_quantity != null)
                            {
                                if (string.IsNullOrEmpty(quantity) == true)
                                {
                                    //Übergebenen XML-Nodes abarbeiten und den String zurückgeben
                                    quantity = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "creditedquantity");
                                    //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                                    cls_code_spez.p_v_listen_eintrag_v2(129, l_index, "quantity", quantity, "creditedquantity", false);
                                    //Text in double-zahl umwandeln, nach möglichkeit im en Format
                                    quantity_dbl = cls_konvertierung.p_f_text_zu_double(quantity);
                                }

                                // Eigenschaft quantity_unit_of_measure_code
                                if (string.IsNullOrEmpty(quantity_unit_of_measure_code) == true)
                                {
                                    quantity_unit_of_measure_code = cls_xml_code.p_f_quantity_unit_code_auslesen(l_xml_node_quantity);
                                    //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                                    cls_code_spez.p_v_listen_eintrag_v2(130, l_index, "quantity_unit_of_measure_code", quantity_unit_of_measure_code, "unitcode", false);
                                }

                                //Übergebenen XML-Node löschen
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(quantity, l_liste_xml_nodes, l_xml_node_quantity);
                            }
                        }
                    }
                }

                //taxsubtotalpercent - quantity_unit_of_measure_code
                //Eine neue XML-Node-Liste erstellen
                l_liste_xml_nodes_subnode = null;
                //Prüfen, ob die übergebene XML-Node-Liste XML-Nodes mit dem nachfolgenden Wert im Namen enthält
                l_liste_xml_nodes_subnode = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(l_liste_xml_nodes, "id");
                //Wert setzen
                l_count = 0;
                //Anzahl der XML-Nodes zurückgeben
                l_count = l_liste_xml_nodes_subnode.Count;
                // Fallback for the unit code: it takes the "id" child of the first node whose
                // parent is a taxcategory element. The loop ends at that first tax category node
                // whether or not a value was set, and nodes under any other parent are ignored.
                if (l_count > 0)
                {
                    //nachfolgende Xml-Nodes
                    foreach (XmlNode l_xml_node_subnode in l_liste_xml_nodes_subnode)
                    {
                        if (l_xml_node_subnode.ParentNode.LocalName.ToLower().Contains("taxcategory") == false)
                        {
                            continue;
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(quantity_unit_of_measure_code) == true)
                            {
                                //Wert setzen
                                quantity_unit_of_measure_code = l_xml_node_subnode.InnerText;
                                //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                                cls_code_spez.p_v_listen_eintrag_v2(130, l_index, "quantity_unit_of_measure_code", quantity_unit_of_measure_code, "taxcategory - id", true);
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(quantity_unit_of_measure_code, l_liste_xml_nodes, l_xml_node_subnode);
                            }
                            break;
                        }
                    }
                }


                //Eigenschaft line_net_amount  
                if (string.IsNullOrEmpty(line_net_amount) == true)
                {
                    //Übergebenen XML-Nodes abarbeiten und den String zurückgeben
                    line_net_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "lineextensionamount", true);
                    //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                    cls_code_spez.p_v_listen_eintrag_v2(131, l_index, "line_net_amount", line_net_amount, "lineextensionamount", false);
                    //Text in double-zahl umwandeln, nach möglichkeit im en Format
                    line_net_amount_dbl = cls_konvertierung.p_f_text_zu_double(line_net_amount);
                }

                //Eigenschaft referenced_purchase_order_line_reference
                if (string.IsNullOrEmpty(referenced_purchase_order_line_reference) == true)
                {
                    //Übergebenen XML-Nodes abarbeiten und den String zurückgeben
                    referenced_purchase_order_line_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "buyerorderreferencedocument", true);
                    //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                    cls_code_spez.p_v_listen_eintrag_v2(132, l_index, "referenced_purchase_order_line_reference", referenced_purchase_order_line_reference, "buyerorderreferencedocument", true);
                }
                // A second source for the order line reference, used only when
                // "buyerorderreferencedocument" gave nothing.
                if (string.IsNullOrEmpty(referenced_purchase_order_line_reference) == true)
                {
                    //Übergebenen XML-Nodes abarbeiten und den String zurückgeben
                    referenced_purchase_order_line_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "orderlinereference", true);
                    //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                    cls_code_spez.p_v_listen_eintrag_v2(132, l_index, "referenced_purchase_order_line_reference", referenced_purchase_order_line_reference, "orderlinereference", false);
                }

                //Eigenschaft buyer_accounting_reference
                if (string.IsNullOrEmpty(buyer_accounting_reference) == true)
                {
                    //Übergebenen XML-Nodes abarbeiten und den String zurückgeben
                    buyer_accounting_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "accountingcost", true);
                    //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                    cls_code_spez.p_v_listen_eintrag_v2(133, l_index, "buyer_accounting_reference", buyer_accounting_reference, "accountingcost", false);
                }

                //Eigenschaft BG_26_invoice_line_period
                //Übergebenen XML-Node abarbeiten
                l_xml_node_invoiceperiod = null;
                //Übergebenen XML-Nodes abarbeiten und den ersten gefundenen XML-Node zurückgeben
                l_xml_node_invoiceperiod = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "invoiceperiod");
                // The period node is removed only when the period group reports success, so a
                // failed period stays in the list and is reported as unprocessed.
                if (l_xml_node_invoiceperiod != null)
                {
                    //Wert setzen
                    l_value_abgearbeitet = false;
                    //Analysieren
                    l_value_abgearbeitet = BG_26_INVOICE_LINE_PERIOD.p_f_analysieren(l_xml_node_invoiceperiod, l_index, l_parent_index);
                    if (l_value_abgearbeitet == true)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_value_abgearbeitet, l_liste_xml_nodes, l_xml_node_invoiceperiod);
                    }
                }


                //Eigenschaft  p_liste_BG_27_invoice_line_allowance
                //Klasse  p_liste_BG_27_invoice_line_allowance
                //Variable deklarieren
                //Eine neue XML-Node-Liste erstellen
                l_liste_xml_nodes_subnode = null;
                //Prüfen, ob die übergebene XML-Node-Liste XML-Nodes mit dem nachfolgenden Wert im Namen enthält
                l_liste_xml_nodes_subnode = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(l_liste_xml_nodes, "allowancecharge");
                //Wert setzen
                l_count = 0;
                //Anzahl der XML-Nodes zurückgeben
                l_count = l_liste_xml_nodes_subnode.Count;
                // Each "allowancecharge" node is sorted by the exact text of its indicator child.
                // "false" makes it an allowance and "true" makes it a charge. Any other text, or a
                // missing indicator, leaves the node in the list. Each new entry's index is the
                // current list count, so indices run 0, 1, 2 in order of appearance.
                if (l_count > 0)
                {
                    //nachfolgende Xml-Nodes
                    foreach (XmlNode l_xml_node_subnode in l_liste_xml_nodes_subnode)
                    {
                        // Called for every allowance or charge node, which reports this place as
                        // one that still needs checking.
                        cls_meldungen.p_v_hier_noch_mal_pruefen();
                        //Übergebenen XML-Node abarbeiten
                        l_xml_node_indicator = null;
                        //Übergebenen XML-Nodes abarbeiten und den ersten gefundenen XML-Node zurückgeben
                        l_xml_node_indicator = cls_xml_analyse.p_f_xml_node_aus_node_contains_rekursiv(l_xml_node_subnode, "indicator");
                        if (l_xml_node_indicator != null)
                        {
                            //nachfolgende Bedingung prüfen
                            if (l_xml_node_indicator.InnerText == "false")
                            {
                                //Wert setzen
                                l_objekt_BG_27_invoice_line_allowance = null;
                                //Eine neue Klasseninstanz erstellen
                                l_objekt_BG_27_invoice_line_allowance = new cls_BG_27_INVOICE_LINE_ALLOWANCE(pr_rechnung_02, this, 27);
                                //Wert setzen
                                l_value_abgearbeitet = false;
                                //Analysieren in dieser übergeordneten Klasse
                                l_value_abgearbeitet = l_objekt_BG_27_invoice_line_allowance.p_f_analysieren(l_xml_node_subnode, p_liste_BG_27_INVOICE_LINE_ALLOWANCE.Count, 0);
                                if (l_value_abgearbeitet == true)
                                {
                                    //Die eingebettete Liste "p_liste_BG_27_invoice_line_allowance" mit der angegebenen Klasseninstanz füllen
                                    p_liste_BG_27_INVOICE_LINE_ALLOWANCE.Add(l_objekt_BG_27_invoice_line_allowance);
                                    //Übergebenen XML-Node löschen
                                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_value_abgearbeitet, l_liste_xml_nodes, l_xml_node_subnode);
                                }
                            }
                            else if (l_xml_node_indicator.InnerText == "true")
                            {
                                //nachfolgende Bedingung prüfen
                                //Wert setzen
                                l_objekt_BG_28_invoice_line_charge = null;
                                //Eine neue Klasseninstanz erstellen
                                l_objekt_BG_28_invoice_line_charge = new cls_BG_28_INVOICE_LINE_CHARGE(pr_rechnung_02, this, 28);
                                //Wert setzen
                                l_value_abgearbeitet = false;
                                //Analysieren in dieser übergeordneten Klasse
                                l_value_abgearbeitet = l_objekt_BG_28_invoice_line_charge.p_f_analysieren(l_xml_node_subnode, p_liste_BG_28_INVOICE_LINE_CHARGE.Count, 0);
                                if (l_value_abgearbeitet == true)
                                {
                                    //Die eingebettete Liste "p_liste_BG_28_invoice_line_charge" mit der angegebenen Klasseninstanz füllen
                                    p_liste_BG_28_INVOICE_LINE_CHARGE.Add(l_objekt_BG_28_invoice_line_charge);
                                    //Übergebenen XML-Node löschen
                                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_value_abgearbeitet, l_liste_xml_nodes, l_xml_node_subnode);
                                }
                            }
                        }
                    }
                }


                //Eigenschaft  BG_29_invoice_line_price_details
                //Übergebenen XML-Node abarbeiten
                l_xml_node_price = null;
                //Übergebenen XML-Nodes abarbeiten und den ersten gefundenen XML-Node zurückgeben
                l_xml_node_price = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_ends_with_v1(ref l_liste_xml_nodes, "price");
                // The price node is matched by name ending rather than containment, so that names
                // which only contain "price" inside them are not picked up.
                if (l_xml_node_price != null)
                {
                    //Wert setzen
                    l_value_abgearbeitet = false;
                    //Analysieren
                    l_value_abgearbeitet = BG_29_INVOICE_LINE_PRICE_DETAILS.p_f_analysieren(l_xml_node_price, 0);
                    if (l_value_abgearbeitet == true)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_value_abgearbeitet, l_liste_xml_nodes, l_xml_node_price);
                    }
                }

                //Eigenschaft  BG_30_invoice_line_vat_information
                //Übergebenen XML-Node abarbeiten
                l_xml_node_taxesate = null;
                //Übergebenen XML-Nodes abarbeiten und den ersten gefundenen XML-Node zurückgeben
                l_xml_node_taxesate = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "taxcategory");
                // The first taxcategory left in the list becomes the line VAT group. Tax category
                // nodes that were consumed earlier by the unit-code fallback are no longer found
                // here.
                if (l_xml_node_taxesate != null)
                {
                    //Wert setzen
                    l_value_abgearbeitet = false;
                    //Analysieren
                    l_value_abgearbeitet = BG_30_INVOICE_LINE_VAT_INFORMATION.p_f_analysieren(l_xml_node_taxesate, 0);
                    if (l_value_abgearbeitet == true)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_value_abgearbeitet, l_liste_xml_nodes, l_xml_node_taxesate);
                    }
                }


                //Eigenschaft p_liste_BG_31_invoice_line_item_informations
                //Klasse p_liste_BG_31_invoice_line_item_informations
                //Variable deklarieren
                //Eine neue XML-Node-Liste erstellen
                l_liste_xml_nodes_subnode = null;
                //Prüfen, ob die übergebene XML-Node-Liste XML-Nodes mit dem nachfolgenden Wert im Namen enthält
                l_liste_xml_nodes_subnode = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(l_liste_xml_nodes, "item");
                //Wert setzen
                l_count = 0;
                //Anzahl der XML-Nodes zurückgeben
                l_count = l_liste_xml_nodes_subnode.Count;
                // Every item node is parsed into its own item-information entry. The item's own
                // taxcategory is read as VAT information only while no VAT rate has been set yet.
                // That tax node is never removed, because it belongs to the item's child list, not
                // to this line's list.
                if (l_count > 0)
                {

                    //nachfolgende Xml-Nodes
                    foreach (XmlNode l_xml_node_subnode in l_liste_xml_nodes_subnode)
                    {
                        //Wert setzen
                        l_objekt_BG_31_invoice_line_item_information = null;
                        //Eine neue Klasseninstanz erstellen
                        l_objekt_BG_31_invoice_line_item_information = new cls_BG_31_INVOICE_LINE_ITEM_INFORMATION(pr_rechnung_02, this);
                        //Wert setzen
                        l_value_abgearbeitet = false;
                        //Analysieren in dieser übergeordneten Klasse
                        l_value_abgearbeitet = l_objekt_BG_31_invoice_line_item_information.p_f_analysieren(l_xml_node_subnode, l_index);
                        if (l_value_abgearbeitet == true)
                        {
                            //Die eingebettete Liste "p_liste_BG_31_invoice_line_item_informations" mit der angegebenen Klasseninstanz füllen
                            p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS.Add(l_objekt_BG_31_invoice_line_item_information);

                        }
                        //Eine neue XML-Node-Liste erstellen
                        l_liste_xml_nodes_subnode2 = null;
                        //Prüfen, ob die übergebene XML-Node-Liste XML-Nodes mit dem nachfolgenden Wert im Namen enthält
                        l_liste_xml_nodes_subnode2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node_subnode);
                        //XML-Nodes abarbeiten und einzelnen XML-Node zurückgeben
                        l_xml_node_taxesate = null;
                        //Übergebenen XML-Nodes abarbeiten und den ersten gefundenen XML-Node zurückgeben
                        l_xml_node_taxesate = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_ends_with_v1(ref l_liste_xml_nodes_subnode2, "taxcategory");
                        if (l_xml_node_taxesate != null)
                        {
                            if (string.IsNullOrEmpty(BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_rate) == true)
                            {
                                //Wert setzen
                                l_ergebnis = false;
                                //Analysieren
                                l_ergebnis = BG_30_INVOICE_LINE_VAT_INFORMATION.p_f_analysieren(l_xml_node_taxesate, l_index);
                                if (l_ergebnis == true)
                                {
                                    //kein löschen
                                }
                            }
                        }
                        // The item node is removed from the line's list only when the item parsed
                        // successfully.
                        if (l_value_abgearbeitet == true)
                        {
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_value_abgearbeitet, l_liste_xml_nodes, l_xml_node_subnode);
                        }
                    }
                }

                // Last fallback for the unit code: if it is still empty after all the steps above,
                // the line VAT category code is copied into it. This therefore has to run after
                // the VAT group has been read.
                if (string.IsNullOrEmpty(quantity_unit_of_measure_code) == true)
                {
                    //nachfolgende Bedingung prüfen
                    if (string.IsNullOrEmpty(BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_category_code) == false)
                    {
                        //Wert setzen
                        quantity_unit_of_measure_code = BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_category_code;
                        //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                        cls_code_spez.p_v_listen_eintrag_v2(130, l_index, "quantity_unit_of_measure_code", quantity_unit_of_measure_code, "line_vat_information - item_vat_category_code", false);
                    }
                }
                //quantity oder line_net_amount gefunden?
                if (string.IsNullOrEmpty(quantity) == false || string.IsNullOrEmpty(line_net_amount) == false)
                {
                    l_line_net_amount_existiert = true;
                }
            }
            l_abbruch_2 = 0;
            //Prüfen, ob jeder übergebene XML-Node bearbeitet wird
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_liste_xml_nodes);
            //Alle verwendeten Objekte als ungültig kennzeichnen
            l_objekt_BG_27_invoice_line_allowance = null;
            l_objekt_BG_28_invoice_line_charge = null;
            l_objekt_BG_31_invoice_line_item_information = null;
            l_liste_xml_nodes_subnode = null;
            //Alle verwendeten Objekte als ungültig kennzeichnen
            l_liste_xml_nodes_subnode2 = null;
            l_xml_node_identifier = null;
            l_xml_node_quantity = null;
            l_xml_node_invoiceperiod = null;
            l_xml_node_indicator = null;
            l_xml_node_price = null;
            l_xml_node_taxesate = null;
            //Alle verwendeten Objekte als ungültig kennzeichnen
            l_test = 0;
            l_value_abgearbeitet = false;
            l_ergebnis = false;
            return l_line_net_amount_existiert;
        }

        /// <summary>
        /// Parses a parent line that contains sub-lines. It reads only the line's own header
        /// fields, price and items, then parses each "subinvoiceline" recursively as a new line.
        /// Allowances, charges, the period and line VAT are not read at this level, so any such
        /// nodes are left over and reported.
        /// </summary>
        private bool pr_f_analyse_mit_unterpositionen(ref List<XmlNode> l_liste_xml_nodes, int l_index, int l_parent_index)
        {
            cls_startwerte.p_v_default();

            //Eine neue Klasseninstanz erstellen
            cls_BG_25_INVOICE_LINE l_objekt_BG_25_invoice_line = null;
            //Eine neue Klasseninstanz erstellen
            cls_BG_31_INVOICE_LINE_ITEM_INFORMATION l_objekt_BG_31_invoice_line_item_information = null;
            //Variable deklarieren und zurücksetzen
            List<XmlNode> l_liste_xml_nodes_subnode = null;
            List<XmlNode> l_liste_xml_nodes_subnode2 = null;
            //Variable deklarieren und zurücksetzen
            XmlNode l_xml_node_identifier = null;
            XmlNode l_xml_node_quantity = null;
            XmlNode l_xml_node_price = null;
            XmlNode l_xml_node_taxesate = null;
            //Variable deklarieren + Startwert setzen
            int l_test = 0;
            int l_count = 0;
            bool l_line_net_amount_existiert = false;
            bool l_ergebnis = false;
            bool l_ergebnis2 = false;
            byte l_abbruch_0 = 1;
            byte l_abbruch_1 = 1;
            byte l_abbruch_2 = 0;

            l_line_net_amount_existiert = false;

            //Übergebene XML-Node-Liste prüfen
            for (; l_abbruch_1 == l_abbruch_0; l_abbruch_1++)
            {
                //Prüfung auf Testfehler
                l_test++;
                // A null node list sets the global stop flag and skips the work loop.
                if (l_liste_xml_nodes == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_test));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            l_abbruch_1 = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                l_abbruch_0 = 0;
            }

            //Übergebenen XML-Node abarbeiten, so lange bis nichts mehr zu tun ist
            l_abbruch_2 = 1;
            for (; l_abbruch_2 == l_abbruch_0; l_abbruch_2++)
            {
                //Variable ändern
                p_wurde_analysiert = true;

                //Klasse: BG_25_invoice_line
                //Eigenschaften: line_identifier/line_note/line_object_identifier/note/quantity/quantity_unit_of_measure_code/line_net_amount
                //                             referenced_purchase_order_line_reference/buyer_accounting_reference
                // keine 1 zu 1 zu Datenbankkonvertierung


                //Eigenschaft line_identifier
                if (string.IsNullOrEmpty(line_identifier) == true)
                {
                    //Xml-Node übergeben und dann den XML-Node zurückgeben
                    l_xml_node_identifier = null;
                    //Übergebenen XML-Nodes abarbeiten und den ersten gefundenen XML-Node zurückgeben
                    l_xml_node_identifier = cls_xml_analyse.p_f_xml_node_aus_nodes_identisch_v1(ref l_liste_xml_nodes, "invoiceline", true);
                    if (l_xml_node_identifier != null)
                    {
                        //Wert setzen
                        line_identifier = l_xml_node_identifier.InnerText;
                        //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                        cls_code_spez.p_v_listen_eintrag_v2(126, l_index, "line_identifier", line_identifier, "invoiceline", true);
                    }
                    else
                    {
                        //Xml-Node übergeben und dann den XML-Node zurückgeben
                        l_xml_node_identifier = null;
                        //Übergebenen XML-Nodes abarbeiten und den ersten gefundenen XML-Node zurückgeben
                        l_xml_node_identifier = cls_xml_analyse.p_f_xml_node_aus_nodes_identisch_v1(ref l_liste_xml_nodes, "id", true);
                        if (l_xml_node_identifier != null)
                        {
                            //Wert setzen
                            line_identifier = l_xml_node_identifier.InnerText;
                            //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                            cls_code_spez.p_v_listen_eintrag_v2(126, l_index, "line_identifier", line_identifier, "id", false);
                        }
                    }
                }

                //Eigenschaft line_note
                if (string.IsNullOrEmpty(line_note) == true)
                {
                    //Übergebenen XML-Nodes abarbeiten und den String zurückgeben
                    line_note = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "note", true);
                    //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                    cls_code_spez.p_v_listen_eintrag_v2(127, l_index, "line_note", line_note, "note", true);
                }

                //Eigenschaft line_object_identifier
                if (string.IsNullOrEmpty(line_object_identifier) == true)
                {
                    //Übergebenen XML-Nodes abarbeiten und den String zurückgeben
                    line_object_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "originatordocumentreference", true);
                    //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                    cls_code_spez.p_v_listen_eintrag_v2(128, l_index, "line_object_identifier", line_object_identifier, "originatordocumentreference", true);
                }

                //Eigenschaften quantity / quantity_dbl
                //Übergebenen XML-Node abarbeiten
                l_xml_node_quantity = null;
                //Übergebenen XML-Nodes abarbeiten und den ersten gefundenen XML-Node zurückgeben
                l_xml_node_quantity = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "invoicedquantity");
                // Unlike the path without sub-lines, the invoiced quantity node is removed only
                // when the unit code is also read here. If the unit was already set, the node
                // stays in the list.
                if (l_xml_node_quantity != null)
                {
                    if (string.IsNullOrEmpty(quantity) == true)
                    {
                        //Übergebenen XML-Nodes abarbeiten und den String zurückgeben
                        quantity = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "invoicedquantity");
                        //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                        cls_code_spez.p_v_listen_eintrag_v2(129, l_index, "quantity", quantity, "invoicedquantity", false);
                        //Text in double-zahl umwandeln, nach möglichkeit im en Format
                        quantity_dbl = cls_konvertierung.p_f_text_zu_double(quantity);
                    }

                    // Eigenschaft quantity_unit_of_measure_code
                    if (string.IsNullOrEmpty(quantity_unit_of_measure_code) == true)
                    {
                        quantity_unit_of_measure_code = cls_xml_code.p_f_quantity_unit_code_auslesen(l_xml_node_quantity);
                        //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                        cls_code_spez.p_v_listen_eintrag_v2(130, l_index, "quantity_unit_of_measure_code", quantity_unit_of_measure_code, "unitcode", false);
                        //Übergebenen XML-Node löschen
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(quantity, l_liste_xml_nodes, l_xml_node_quantity);
                    }
                }
                else
                {
                    // Credited quantity is used only for credit notes, and only when p_xrechnung
                    // is present.
                    if (pr_rechnung_02.p_xrechnung != null)
                    {
                        //Code prüfen
                        if (pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE.p_en_invoice_type == pc_enum.invoice_type.Gutschriftanzeige)
                        {
                            //Übergebenen XML-Node abarbeiten
                            l_xml_node_quantity = null;
                            //Übergebenen XML-Nodes abarbeiten und den ersten gefundenen XML-Node zurückgeben
                            l_xml_node_quantity = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_liste_xml_nodes, "creditedquantity");
                            if (l_xml_node_quantity != null)
                            {
                                if (string.IsNullOrEmpty(quantity) == true)
                                {
                                    //Übergebenen XML-Nodes abarbeiten und den String zurückgeben
                                    quantity = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "creditedquantity");
                                    //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                                    cls_code_spez.p_v_listen_eintrag_v2(129, l_index, "quantity", quantity, "creditedquantity", true);
                                    //Text in double-zahl umwandeln, nach möglichkeit im en Format
                                    quantity_dbl = cls_konvertierung.p_f_text_zu_double(quantity);
                                }

                                // Eigenschaft quantity_unit_of_measure_code
                                if (string.IsNullOrEmpty(quantity_unit_of_measure_code) == true)
                                {
                                    quantity_unit_of_measure_code = cls_xml_code.p_f_quantity_unit_code_auslesen(l_xml_node_quantity);
                                    //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                                    cls_code_spez.p_v_listen_eintrag_v2(130, l_index, "quantity_unit_of_measure_code", quantity_unit_of_measure_code, "unitcode", true);
                                }

                                //Übergebenen XML-Node löschen
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(quantity, l_liste_xml_nodes, l_xml_node_quantity);
                            }
                        }
                    }
                }

                //Eigenschaft line_net_amount  
                if (string.IsNullOrEmpty(line_net_amount) == true)
                {
                    //Übergebenen XML-Nodes abarbeiten und den String zurückgeben
                    line_net_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "lineextensionamount", true);
                    //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                    cls_code_spez.p_v_listen_eintrag_v2(131, l_index, "line_net_amount", line_net_amount, "lineextensionamount", false);
                    //Text in double-zahl umwandeln, nach möglichkeit im en Format
                    line_net_amount_dbl = cls_konvertierung.p_f_text_zu_double(line_net_amount);
                }

                //Eigenschaft referenced_purchase_order_line_reference
                if (string.IsNullOrEmpty(referenced_purchase_order_line_reference) == true)
                {
                    //Übergebenen XML-Nodes abarbeiten und den String zurückgeben
                    referenced_purchase_order_line_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "orderlinereference", true);
                    //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                    cls_code_spez.p_v_listen_eintrag_v2(132, l_index, "referenced_purchase_order_line_reference", referenced_purchase_order_line_reference, "orderlinereference", true);
                }

                //Eigenschaft buyer_accounting_reference
                if (string.IsNullOrEmpty(buyer_accounting_reference) == true)
                {
                    //Übergebenen XML-Nodes abarbeiten und den String zurückgeben
                    buyer_accounting_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_liste_xml_nodes, "accountingcost", true);
                    //Prüfen ob eine berschriebung für diesen XML Eintrag im Setting vorhanden ist und diese Speichern
                    cls_code_spez.p_v_listen_eintrag_v2(133, l_index, "buyer_accounting_reference", buyer_accounting_reference, "accountingcost", true);
                }


                //Eigenschaft BG_29_invoice_line_price_details
                //Übergebenen XML-Node abarbeiten
                l_xml_node_price = null;
                //Übergebenen XML-Nodes abarbeiten und den ersten gefundenen XML-Node zurückgeben
                l_xml_node_price = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_ends_with_v1(ref l_liste_xml_nodes, "price");
                // Unlike the other path, price details here receive the line index instead of 0.
                if (l_xml_node_price != null)
                {
                    //Wert setzen
                    l_ergebnis = false;
                    //Analysieren
                    l_ergebnis = BG_29_INVOICE_LINE_PRICE_DETAILS.p_f_analysieren(l_xml_node_price, l_index);
                    if (l_ergebnis == true)
                    {
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_ergebnis, l_liste_xml_nodes, l_xml_node_price);
                    }
                }

                //Eigenschaft p_liste_BG_31_invoice_line_item_informations
                //Klasse p_liste_BG_31_invoice_line_item_informations
                //Variable deklarieren
                //Eine neue XML-Node-Liste erstellen
                l_liste_xml_nodes_subnode = null;
                //Prüfen, ob die übergebene XML-Node-Liste XML-Nodes mit dem nachfolgenden Wert im Namen enthält
                l_liste_xml_nodes_subnode = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(l_liste_xml_nodes, "item");
                //Wert setzen
                l_count = 0;
                //Anzahl der XML-Nodes zurückgeben
                l_count = l_liste_xml_nodes_subnode.Count;
                // Here the tax category from an item is read only for items that parsed
                // successfully, and each such item is removed from the list straight away.
                if (l_count > 0)
                {
                    //nachfolgende Xml-Nodes
                    foreach (XmlNode l_xml_node_subnode in l_liste_xml_nodes_subnode)
                    {
                        //Wert setzen
                        l_objekt_BG_31_invoice_line_item_information = null;
                        //Eine neue Klasseninstanz erstellen
                        l_objekt_BG_31_invoice_line_item_information = new cls_BG_31_INVOICE_LINE_ITEM_INFORMATION(pr_rechnung_02, this);
                        //Wert setzen
                        l_ergebnis = false;
                        //Analysieren in dieser übergeordneten Klasse
                        l_ergebnis = l_objekt_BG_31_invoice_line_item_information.p_f_analysieren(l_xml_node_subnode, l_index);
                        if (l_ergebnis == true)
                        {
                            //Die eingebettete Liste "p_liste_BG_31_invoice_line_item_informations" mit der angegebenen Klasseninstanz füllen
                            p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS.Add(l_objekt_BG_31_invoice_line_item_information);

                            //Eine neue XML-Node-Liste erstellen
                            l_liste_xml_nodes_subnode2 = null;
                            //Prüfen, ob die übergebene XML-Node-Liste XML-Nodes mit dem nachfolgenden Wert im Namen enthält
                            l_liste_xml_nodes_subnode2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node_subnode);
                            //XML-Nodes abarbeiten und einzelnen XML-Node zurückgeben
                            l_xml_node_taxesate = null;
                            //Übergebenen XML-Nodes abarbeiten und den ersten gefundenen XML-Node zurückgeben
                            l_xml_node_taxesate = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_ends_with_v1(ref l_liste_xml_nodes_subnode2, "taxcategory");
                            if (l_xml_node_taxesate != null)
                            {
                                if (string.IsNullOrEmpty(BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_rate) == true)
                                {
                                    //Wert setzen
                                    l_ergebnis2 = false;
                                    //Analysieren
                                    l_ergebnis2 = BG_30_INVOICE_LINE_VAT_INFORMATION.p_f_analysieren(l_xml_node_taxesate, l_index);
                                    if (l_ergebnis2 == true)
                                    {
                                        //kein löschen
                                    }
                                }
                            }

                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_ergebnis, l_liste_xml_nodes, l_xml_node_subnode);
                        }
                    }
                }

                //Eigenschaft p_liste_BG_25_invoice_lines
                //Klasse p_liste_BG_25_invoice_lines
                //Variable deklarieren
                //Eine neue XML-Node-Liste erstellen
                l_liste_xml_nodes_subnode = null;
                //Prüfen, ob die übergebene XML-Node-Liste XML-Nodes mit dem nachfolgenden Wert im Namen enthält
                l_liste_xml_nodes_subnode = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_identisch_v2(l_liste_xml_nodes, "subinvoiceline");
                //Wert setzen
                l_count = 0;
                //Anzahl der XML-Nodes zurückgeben
                l_count = l_liste_xml_nodes_subnode.Count;
                if (l_count > 0)
                {
                    //nachfolgende Xml-Nodes
                    foreach (XmlNode l_xml_node_subnode in l_liste_xml_nodes_subnode)
                    {
                        //Wert setzen
                        l_objekt_BG_25_invoice_line = null;
                        //Eine neue Klasseninstanz erstellen
                        l_objekt_BG_25_invoice_line = new cls_BG_25_INVOICE_LINE(pr_rechnung_02);
                        //Wert setzen
                        l_ergebnis = false;
                        //Analysieren in dieser übergeordneten Klasse
                        l_ergebnis = l_objekt_BG_25_invoice_line.p_f_analysieren(l_xml_node_subnode, p_liste_BG_25_INVOICE_LINES.Count, 0);
                        // Sub-lines with neither quantity nor net amount are dropped. Their nodes
                        // are not removed from this list, so they show up in the unprocessed
                        // report.
                        if (l_ergebnis == true)
                        {
                            //Die eingebettete Liste "p_liste_BG_25_invoice_lines" mit der angegebenen Klasseninstanz füllen
                            p_liste_BG_25_INVOICE_LINES.Add(l_objekt_BG_25_invoice_line);
                        }
                    }
                }


                //quantity oder line_net_amount gefunden?
                if (string.IsNullOrEmpty(quantity) == false || string.IsNullOrEmpty(line_net_amount) == false)
                {
                    l_line_net_amount_existiert = true;
                }
            }
            l_abbruch_2 = 0;
            //Prüfen, ob jeder übergebene XML-Node bearbeitet wird
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_liste_xml_nodes);
            //Alle verwendeten Objekte als ungültig kennzeichnen
            l_objekt_BG_25_invoice_line = null;
            l_objekt_BG_31_invoice_line_item_information = null;
            l_liste_xml_nodes_subnode = null;
            l_liste_xml_nodes_subnode2 = null;
            l_xml_node_identifier = null;
            l_xml_node_quantity = null;
            l_xml_node_price = null;
            l_xml_node_taxesate = null;
            //Alle verwendeten Objekte als ungültig kennzeichnen
            l_test = 0;
            l_ergebnis = false;
            l_ergebnis2 = false;
            return l_line_net_amount_existiert;
        }

    }
}
