/*
 * Turns invoice XML into the program's data objects, and pulls that XML out of a PDF that carries
 * it as an embedded file. Each cls_BG_* class is built around a shared cls_rechnung_02. Its
 * p_f_analysieren is then given one XmlNode, lists that node's children and fills empty fields by
 * searching the list for element names, trying alternative names one after another. Most setters
 * pass each value to cls_rechnung_02.p_v_datenbank_tabelle_befuellen_v3. The static flag
 * cls_statics.p_eigenschaften.p_stop is shared by every method: a null node sets it, and while it
 * is set no parsing happens. cls_BG_CLASSIFIED_TAX_CATEGORY hands its taxscheme child to its own
 * cls_BG_TAXSCHEME.
 */
using FirebirdSql.Data.FirebirdClient;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace ns_er_viewer
{
    /// <summary>
    /// Holds one tax category (id, rate, exemption reason and code) plus the tax scheme nested
    /// below it; the rate is kept both as text and as a double.
    /// </summary>
    class cls_BG_CLASSIFIED_TAX_CATEGORY
    {
        // Kategorie
        protected cls_rechnung_02 pr_rechnung_02 { get; set; } = null;

        public string id 
        {
            get 
            { 
                return pr_id; 
            } 
            set 
            { 
                pr_id = value; 
                // The setter forwards the column name, the new value and this owner object, so
                // writing a property mirrors it into cls_rechnung_02 as well as storing it;
                // assigning null or an empty lookup result is forwarded too.
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("id", value, this); 
            } 
        }
        protected string pr_id = null;

        // Ust.-Satz
        public string percent 
        {
            get 
            { 
                return pr_percent; 
            } 
            set 
            { 
                pr_percent = value; 
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("percent", value, this);
            } 
        }
        protected string pr_percent = null;
        /// <summary>
        /// Plain auto-property with no forwarding; p_f_analysieren fills it from percent, and only
        /// in the same pass that fills percent, so setting percent directly leaves it at 0.
        /// </summary>
        public double percent_dbl { get; set; } = 0;

        // Steuerbefreiungsgrund
        public string tax_exemption_reason 
        {
            get 
            { 
                return pr_tax_exemption_reason; 
            } 
            set 
            {
                pr_tax_exemption_reason = value; 
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("tax_exemption_reason", value, this);
            } 
        }
        protected string pr_tax_exemption_reason = null;

        // Steuerbefreiungsgrundcode
        public string tax_exemption_reason_code 
        {
            get 
            { 
                return pr_tax_exemption_reason_code; 
            } 
            set 
            {
                pr_tax_exemption_reason_code = value; 
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("tax_exemption_reason_code", value, this);
            } 
        }
        protected string pr_tax_exemption_reason_code = null;

        /// <summary>
        /// Created in the constructor, so it is never null after construction, and p_f_analysieren
        /// can call into it without a check.
        /// </summary>
        internal cls_BG_TAXSCHEME TAXSCHEME { get; set; } = null;

        /// <summary>
        /// Set to true as soon as an analysis passes the stop check, whether or not any value is
        /// found; false means the node was never examined.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;

        internal cls_BG_CLASSIFIED_TAX_CATEGORY(cls_rechnung_02 l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;

            TAXSCHEME = null;
            TAXSCHEME = new cls_BG_TAXSCHEME(l_rechnung_02);

            p_wurde_analysiert = false;
        }

        /// <summary>
        /// Returns true only when percent ends up non-empty; the other fields and the tax scheme
        /// are filled as found but do not affect the result. l_parent_index is passed unchanged to
        /// the tax scheme. Fields that already hold a value are kept, so calling this twice does
        /// not overwrite earlier results.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node, int l_parent_index)
        {
            // Every method in this file calls cls_startwerte.p_v_default before anything else.
            cls_startwerte.p_v_default();

            List<XmlNode> list_nodes_2 = null;
            XmlNode xml_node_2 = null;
            bool f_erfolg = false;
            bool l_return = false;
            int index = 0;
            do
            {
                // index is 1 on the only pass, so the text handed to cls_stop.p_f_err is always
                // "1".
                index++;
                if (l_xml_node == null)
                {
                    // The result of cls_stop.p_f_err becomes the shared stop flag that the next
                    // block tests, so a null node ends the analysis before any child node is read.
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", index));
                }
            } while (false);
            // do/while(false) runs once and lets break jump to the shared cleanup below; a stop
            // flag already set by earlier code also skips all parsing here.
            do
            {
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                p_wurde_analysiert = true;
                list_nodes_2 = null;
                // The child list is passed by ref to every lookup below, so a lookup may replace
                // or change it; whatever is left is what the report after the block receives.
                list_nodes_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                // id
                if (string.IsNullOrEmpty(this.id))
                {
                    this.id = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes_2, "id", true);

                }

                // percent
                if (string.IsNullOrEmpty(this.percent))
                {
                    this.percent = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes_2, "percent", true);
                    this.percent_dbl = cls_konvertierung.p_f_text_zu_double(this.percent);
                }

                // tax exemption reason code
                if (string.IsNullOrEmpty(this.tax_exemption_reason_code))
                {
                    // The exemption reason code is looked up under the name "code", not under a
                    // longer element name.
                    this.tax_exemption_reason_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes_2, "code", true);
                }

                // tax exemption reason
                if (string.IsNullOrEmpty(this.tax_exemption_reason))
                {
                    this.tax_exemption_reason = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes_2, "taxexemptionreason", true);

                }

                // taxscheme
                xml_node_2 = null;
                // Only a node found under "taxscheme" is analysed; when there is none, TAXSCHEME
                // keeps its empty state and this method's result is unaffected.
                xml_node_2 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref list_nodes_2, "taxscheme", true);
                if (xml_node_2 != null)
                {
                    f_erfolg = false;
                    f_erfolg = this.TAXSCHEME.p_f_analysieren(xml_node_2, l_parent_index);
                    // The tax scheme's own result is stored but has no effect on the outcome of
                    // this method.
                    if (f_erfolg)
                    {
                    }
                }


                // percent is the only field that decides success; a category with id and reason
                // but no rate returns false.
                if (!string.IsNullOrEmpty(this.percent))
                {
                    l_return = true;
                    break;
                }

            } while (false);

            // Reached on every path, including the stop path, where the list is still null; it
            // receives the children the lookups left behind.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(list_nodes_2);
            list_nodes_2 = null;
            xml_node_2 = null;

            return l_return;
        }

    }

    /// <summary>
    /// Holds the tax scheme identifier of a tax category and is created by
    /// cls_BG_CLASSIFIED_TAX_CATEGORY's constructor.
    /// </summary>
    class cls_BG_TAXSCHEME
    {
        protected cls_rechnung_02 pr_rechnung_02 { get; set; } = null;

        // Steuersystem
        public string scheme_id { get; set; } = null;

        internal bool p_wurde_analysiert { get; set; } = false;

        internal cls_BG_TAXSCHEME(cls_rechnung_02 l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;

            p_wurde_analysiert = false;
        }

        /// <summary>
        /// Returns true when an "id" child yields a non-empty scheme_id; l_parent_index is accepted
        /// but not used.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node, int l_parent_index)
        {
            cls_startwerte.p_v_default();

            List<XmlNode> list_nodes = null;
            bool l_return = false;
            int index = 0;
            do
            {
                index++;
                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", index));
                }
            } while (false);
            do
            {
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                p_wurde_analysiert = true;
                list_nodes = null;
                list_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                // scheme_id
                this.scheme_id = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes, "id", true);
                if (!string.IsNullOrEmpty(this.scheme_id))
                {
                    l_return = true;
                    break;
                }

            } while (false);

            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(list_nodes);
            list_nodes = null;

            return l_return;
        }

    }

    /// <summary>
    /// Holds one free-text invoice note with its subject code and content code; these properties
    /// only store their values and do not forward them to cls_rechnung_02.
    /// </summary>
    class cls_BG_01_INVOICE_NOTE
    {
        // Text
        public string note 
        {
            get { return pr_note; } 
            // A leading "#code#" prefix is split off into subject_code. For "#ABC#Text": v_text
            // "ABC#Text", v_pos 3, code "ABC", note "Text", because Substring(3 + 2) skips both
            // '#' marks. A value without a second '#', or with an empty code as in "##Text", is
            // stored unchanged.
            set 
            {
                string v_wert = String.Empty;
                string v_text = String.Empty;
                int v_pos = 0;

                v_wert = value;
                if(!String.IsNullOrEmpty(v_wert))
                {
                    if(v_wert.StartsWith("#"))
                    {
                        v_text = String.Empty;
                        v_text = v_wert.Substring(1);

                        v_pos = 0;
                        v_pos = v_text.IndexOf("#");

                        if (v_pos >= 0)
                        {
                            v_text = v_text.Substring(0, v_pos);
                            // An existing subject code is never replaced; in that case the whole
                            // value, including its "#code#" prefix, becomes the note.
                            if(String.IsNullOrEmpty(this.subject_code))
                            {
                                if(!String.IsNullOrEmpty(v_text))
                                {
                                    // Code setzen
                                    this.subject_code = v_text;

                                    // Text bereinigen
                                    v_wert = v_wert.Substring(v_pos + 2);
                                }
                            }
                        }
                    }
                }
                pr_note = v_wert;
            } 
        }
        protected string pr_note = null;

        // Kodierung des Textes
        public string mb_contentcode 
        {
            get { return pr_mb_contentcode; } 
            set
            { 
                pr_mb_contentcode = value;
            } 
        }
        protected string pr_mb_contentcode = null;

        // Sachverhalt
        public string subject_code 
        {
            get { return pr_subject_code; } 
            set
            { 
                pr_subject_code = value;
            }
        } 
        protected string pr_subject_code = null;

        protected cls_rechnung_02 pr_rechnung_02 { get; set; } = null;

        /// <summary>
        /// These texts describe the business terms; their numbers match the first argument that
        /// p_f_analysieren passes to cls_code_spez.p_v_listen_eintrag_v2 for the same field (21
        /// subject, 22 note).
        /// </summary>
        protected string bt_21 = "Der Betreff für den nachfolgenden Textvermerk zur Rechnung. Anmerkung: Die Auswahl erfolgt aus UNTDID 4451.";
        protected string bt_22 = "Ein Textvermerk, der unstrukturierte Informationen enthält, die für die Rechnung als Ganzes maßgeblich sind. Erforderlichenfalls können Angaben zur Aufbewahrungspflicht gem. § 14 Abs. 4 UStG hier aufgenommen werden. Anmerkung: Im Falle einer bereits fakturierten Rechnung kann hier z. B. der Grund der Korrektur angegeben werden.";

        internal bool p_wurde_analysiert { get; set; } = false;

        internal cls_BG_01_INVOICE_NOTE(cls_rechnung_02 l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;

            p_wurde_analysiert = false;
        }

        /// <summary>
        /// Returns true only when a note text is found. l_index is passed unchanged to every
        /// cls_code_spez.p_v_listen_eintrag_v2 call, in the position where the other classes pass
        /// 1.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node, int l_index)
        {
            cls_startwerte.p_v_default();

            List<XmlNode> list_nodes = null;
            bool l_return = false;
            int index = 0;
            do
            {
                index++;
                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", index));
                }
            } while (false);
            do
            {
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                p_wurde_analysiert = true;
                list_nodes = null;
                list_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                // subject_code
                if (String.IsNullOrEmpty(this.subject_code))
                {
                    // subject_code is read before note so that a code from a "subject" element
                    // wins; the note setter only splits a "#code#" prefix off when no code has
                    // been set yet.
                    this.subject_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes, "subject", true);
                    cls_code_spez.p_v_listen_eintrag_v2(21, l_index, "subject_code", this.subject_code, "subject", false);
                }

                // note
                if (String.IsNullOrEmpty(this.note))
                {
                    this.note = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes, "note", true);
                    cls_code_spez.p_v_listen_eintrag_v2(22, l_index, "note", this.note, "note",true);
                }
                // The fallbacks run in order: "note", an exact "content" match, a "content"
                // contains-match, then "text". Each runs only while note is still empty, so the
                // first non-empty hit wins.
                if (String.IsNullOrEmpty(this.note))
                {
                    this.note = cls_xml_analyse.p_f_string_aus_nodes_identisch_01(ref list_nodes, "content", true);
                    cls_code_spez.p_v_listen_eintrag_v2(22, l_index, "note", this.note, "content", false);
                }
                if (String.IsNullOrEmpty(this.note))
                {
                    this.note = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes, "content", true);
                    cls_code_spez.p_v_listen_eintrag_v2(22, l_index, "note", this.note, "content",true);
                }
                if (String.IsNullOrEmpty(this.note))
                {
                    this.note = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes, "text", true);
                    cls_code_spez.p_v_listen_eintrag_v2(22, l_index, "note", this.note, "text", false);
                }

                // mb_contentcode
                if (String.IsNullOrEmpty(this.mb_contentcode))
                {
                    // 999 takes the place of a business-term number for this field, which has no
                    // bt_ text in the class.
                    this.mb_contentcode = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes, "contentcode", true);
                    cls_code_spez.p_v_listen_eintrag_v2(999, l_index, "mb_contentcode", this.mb_contentcode, "contentcode", false);
                }

                // A note without text counts as a failure even if a subject or content code was
                // found.
                if (!String.IsNullOrEmpty(this.note))
                {
                    l_return = true;
                    break;
                }

            } while (false);

            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(list_nodes);
            list_nodes = null;

            return l_return;
        }

    }

    /// <summary>
    /// Holds the business process type and specification identifier, and reads them from a context
    /// element or from a customizationid element given directly.
    /// </summary>
    class cls_BG_02_PROCESS_CONTROL
    {
        // Geschäftsprozesstyp
        public string business_process_type 
        {
            get 
            {
                return pr_business_process_type;
            }
            set 
            { 
                pr_business_process_type = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("business_process_type", value, this);
            }
        }
        protected string pr_business_process_type = null;

        // Pruefung Kennung
        public string specification_identifier 
        {
            get 
            { 
                return pr_specification_identifier; 
            } 
            set 
            { 
                pr_specification_identifier = value; 
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("specification_identifier", value , this);
            }
        }
        protected string pr_specification_identifier = null;

        protected cls_rechnung_02 pr_rechnung_02 { get; set; } = null;

        protected string bt_23 = "Identifiziert den Kontext des Geschäftsprozesses, in dem die Transaktion erfolgt. Er ermöglicht es dem Erwerber, die Rechnung in angemessener Weise zu verarbeiten. Anmerkung: Die mit diesem Informationselement zu übermittelnde Angabe wird vom Erwerber spezifiziert.";
        protected string bt_24 = "Eine Kennung der Spezifikation, die das gesamte Regelwerk zum semantischen Inhalt, zu den Kardinalitäten und den Geschäftsregeln enthält, denen die in der Rechnung enthaltenen Daten entsprechen. Anmerkung: Damit wird die Konformität zum jeweiligen Dokument erklärt. Für den Verweis auf die EU-Norm ist urn:cen.eu:en16931:2017 anzugeben. Rechnungen, die zum Standard XRechnung konform sind, geben hier urn:cen.eu:en16931:2017#compliant#urn:xoev-de:kosit:standard:xrechnung_1.2 an. Es ist kein Schema zu verwenden.";

        internal bool p_wurde_analysiert { get; set; } = false;


        internal cls_BG_02_PROCESS_CONTROL(cls_rechnung_02 l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;

            p_wurde_analysiert = false;
        }

        /// <summary>
        /// Returns true when either the process type or the specification identifier is found; both
        /// are looked up even after one succeeds.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node)
        {
            cls_startwerte.p_v_default();

            List<XmlNode> list_nodes_1 = null;
            List<XmlNode> list_nodes_2 = null;
            XmlNode xml_node_2 = null;

            bool l_return = false;
            int index = 0;

            l_return = false;
            do
            {
                index++;
                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", index));
                }
            } while (false);
            do
            {
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                p_wurde_analysiert = true;
                list_nodes_1 = null;
                list_nodes_1 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                //#########################################
                // CustomisationID kommt auf derselben Ebene wie die restlichen Rechnungsinfos

                // customizationid - Modul 02
                if (l_xml_node.LocalName.ToLower() == "customizationid")
                {
                    // Only a node with exactly one child, and that child a text node, is taken;
                    // mixed or empty content falls through to the searches below.
                    if (list_nodes_1.Count == 1)
                    {
                        xml_node_2 = null;
                        xml_node_2 = list_nodes_1[0];

                        if (xml_node_2.NodeType == XmlNodeType.Text)
                        {
                            if (String.IsNullOrEmpty(this.specification_identifier))
                            {
                                this.specification_identifier = xml_node_2.InnerText;
                                cls_code_spez.p_v_listen_eintrag_v2(24, 1, "specification_identifier", this.specification_identifier, "customizationid", false);
                            }

                            // The used text node is removed from the list so that the leftover
                            // report at the end does not list it.
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(this.specification_identifier, list_nodes_1, xml_node_2);
                        }
                    }
                }
                //#########################################


                // nodes - BG-02
                if (String.IsNullOrEmpty(this.specification_identifier))
                {
                    xml_node_2 = null;
                    xml_node_2 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref list_nodes_1, "guidelinespecifieddocumentcontextparameter", false);

                    if (xml_node_2 != null)
                    {
                        list_nodes_2 = null;
                        list_nodes_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(xml_node_2);

                        // profileid - CrossIndustryInvoice/ExchangedDocumentContext/GuidelineSpecifiedDocumentContextParameter/ID
                        if (String.IsNullOrEmpty(this.business_process_type))
                        {
                            // profileid is searched in the outer list, while the id below is
                            // searched in the children of the guideline element.
                            this.business_process_type = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes_1, "profileid", true);
                            cls_code_spez.p_v_listen_eintrag_v2(23, 1, "business_process_type", this.business_process_type, "profileid", true);
                        }

                        // ID
                        if (String.IsNullOrEmpty(this.specification_identifier))
                        {
                            this.specification_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes_2, "id", true);
                            cls_code_spez.p_v_listen_eintrag_v2(24, 1, "specification_identifier", this.specification_identifier, "id", false);
                        }
                    }
                }

                // nodes - direkt nach xml_node
                if (String.IsNullOrEmpty(this.specification_identifier))
                {
                    // customizationid - CrossIndustryInvoice/ExchangedDocumentContext/CustomizationID
                    this.specification_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes_1, "customizationid", true);
                    cls_code_spez.p_v_listen_eintrag_v2(24, 1, "specification_identifier", this.specification_identifier, "customizationid", true);
                }

                // profileid - CrossIndustryInvoice/ExchangedDocumentContext/ProfileID
                if (String.IsNullOrEmpty(this.business_process_type))
                {
                    // Runs even when the guideline branch was skipped, so a profileid sitting
                    // directly under the node is still found.
                    this.business_process_type = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes_1, "profileid", true);
                    cls_code_spez.p_v_listen_eintrag_v2(23, 1, "business_process_type", this.business_process_type, "profileid", true);
                }

                if (!String.IsNullOrEmpty(this.business_process_type))
                {
                    l_return = true;
                    break;
                }
                if (!String.IsNullOrEmpty(this.specification_identifier))
                {
                    l_return = true;
                    break;
                }

            } while (false);

            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(list_nodes_1);
            list_nodes_1 = null;
            list_nodes_2 = null;
            xml_node_2 = null;

            return l_return;
        }

    }

    /// <summary>
    /// Holds the reference to a preceding invoice: its id, its issue date as text, and the same
    /// date parsed into a DateTime.
    /// </summary>
    class cls_BG_03_PRECEDING_INVOICE_REFERENCE
    {
        // Rechnungs-ID
        public string reference 
        {
            get 
            { 
                return pr_reference; 
            } 
            set 
            { 
                pr_reference = value; 
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("reference", value, this); 
            } 
        }
        protected string pr_reference = null;

        // Rechnungsdatum
        public string issue_date 
        {
            get 
            { 
                return pr_issue_date; 
            } 
            set 
            { 
                pr_issue_date = value; 
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("issue_date", value, this); 
            } 
        }
        protected string pr_issue_date = null;
        /// <summary>
        /// Stays default(DateTime), i.e. DateTime.MinValue, until p_f_analysieren finds a date; its
        /// setter does not forward to cls_rechnung_02.
        /// </summary>
        internal DateTime issue_date_date
        {
            get
            {
                return this.pr_issue_date_date;
            }
            set
            {
                this.pr_issue_date_date = value;
            }
        }
        /// <summary>
        /// Hides the backing field from the debugger's variable windows, so only issue_date_date
        /// shows up there.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime pr_issue_date_date = new DateTime();

        protected cls_rechnung_02 pr_rechnung_02 { get; set; } = null;

        protected string bt_25 = "Die Kennung der vorausgegangenen Rechnung, auf die Bezug genommen wird.";
        protected string bt_26 = "Das Datum, zu dem die vorausgegangene Rechnung ausgestellt wurde. Anmerkung: Für den Fall, dass die Nummer der vorausgegangenen Rechnung (Preceding invoice identifier) nicht eindeutig ist, soll das Datum der vorausgegangenen Rechnung (Preceding invoice issue date) angegeben werden.";

        internal bool p_wurde_analysiert { get; set; } = false;

        internal cls_BG_03_PRECEDING_INVOICE_REFERENCE(cls_rechnung_02 l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;

            p_wurde_analysiert = false;
        }

        /// <summary>
        /// Searches the given node's children first and then a nested "reference" child; returns
        /// true only when a reference id is found, whatever happened to the date.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node)
        {
            cls_startwerte.p_v_default();

            List<XmlNode> list_nodes_1 = null;
            List<XmlNode> list_nodes_2 = null;
            XmlNode xml_node_1 = null;
            XmlNode xml_node_2 = null;
            string v_datum = null;

            bool l_return = false;
            int index = 0;

            l_return = false;
            do
            {
                index++;
                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", index));
                }
            } while (false);
            do
            {
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                p_wurde_analysiert = true;
                list_nodes_1 = null;
                list_nodes_1 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                // id - CrossIndustryInvoice/ExchangedDocumentContext/InvoiceReferencedDocument/ID
                if (string.IsNullOrEmpty(this.reference))
                {
                    this.reference = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes_1, "id", true);
                    cls_code_spez.p_v_listen_eintrag_v2(25, 1, "reference", this.reference, "id", false);

                }

                // issue_date - CrossIndustryInvoice/ExchangedDocumentContext/InvoiceReferencedDocument/IssueDateTime/DateTimeString
                if (string.IsNullOrEmpty(this.issue_date))
                {
                    xml_node_1 = null;
                    // The date element is taken as a whole node because
                    // cls_texte.p_f_xml_node_datum_umwandeln builds the date text from it; the
                    // text is then parsed into issue_date_date.
                    xml_node_1 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref list_nodes_1, "issuedate", false);
                    if (xml_node_1 != null)
                    {
                        v_datum = cls_texte.p_f_xml_node_datum_umwandeln(xml_node_1);

                        this.issue_date = v_datum;
                        cls_code_spez.p_v_listen_eintrag_v2(26, 1, "issue_date", this.issue_date, "issuedate", false);
                        this.issue_date_date = cls_konvertierung.p_f_text_in_datetime(this.issue_date);

                        // The used date node is removed from the outer list, so it does not show
                        // up as unprocessed.
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(this.issue_date, list_nodes_1, xml_node_1);
                    }
                }
                // The fallback runs only while the date is missing, so a reference id inside a
                // nested "reference" element is read only on that path.
                if (string.IsNullOrEmpty(this.issue_date))
                {
                    xml_node_1 = null;
                    xml_node_1 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref list_nodes_1, "reference", false);

                    if (xml_node_1 != null)
                    {
                        list_nodes_2 = null;
                        list_nodes_2 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(xml_node_1);

                        // id - CrossIndustryInvoice/ExchangedDocumentContext/InvoiceReferencedDocument/ID
                        if (string.IsNullOrEmpty(this.reference))
                        {
                            this.reference = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes_2, "id", true);
                            cls_code_spez.p_v_listen_eintrag_v2(25, 1, "reference", this.reference, "id", false);

                        }

                        // issue_date - CrossIndustryInvoice/ExchangedDocumentContext/InvoiceReferencedDocument/IssueDateTime/DateTimeString
                        if (string.IsNullOrEmpty(this.issue_date))
                        {
                            xml_node_2 = null;
                            xml_node_2 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref list_nodes_2, "issuedate", false);
                            if (xml_node_2 != null)
                            {
                                v_datum = cls_texte.p_f_xml_node_datum_umwandeln(xml_node_2);

                                this.issue_date = v_datum;
                                cls_code_spez.p_v_listen_eintrag_v2(26, 1, "issue_date", this.issue_date, "issuedate", false);
                                this.issue_date_date = cls_konvertierung.p_f_text_in_datetime(this.issue_date);

                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(this.issue_date, list_nodes_2, xml_node_2);
                            }
                        }

                        // The nested reference node is removed from the outer list after its
                        // children were read, whether or not a date was found in it.
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(this.issue_date, list_nodes_1, xml_node_1);

                    }
                }

                // Success depends only on the reference id; a date alone returns false.
                if(!String.IsNullOrEmpty(this.reference))
                {
                    l_return = true;
                    break;
                }


            } while (false);

            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(list_nodes_1);
            list_nodes_1 = null;
            list_nodes_2 = null;
            xml_node_1 = null;
            xml_node_2 = null;

            return l_return;
        }

    }

    /// <summary>
    /// Holds the payee party (name, identifier, legal registration, description); every setter
    /// forwards its value to cls_rechnung_02.
    /// </summary>
    class cls_BG_10_PAYEE
    {
        // Name
        public string name 
        {
            get { return pr_name; } 
            set { pr_name = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("name", value, this); } 
        }
        protected string pr_name = null;

        // Kennung
        public string identifier 
        {
            get { return pr_identifier; } 
            set { pr_identifier = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("identifier", value, this); } 
        }
        protected string pr_identifier = null;

        // Registrierte Kennung
        public string legal_registration_identifier 
        {
            get { return pr_legal_registration_identifier; } 
            set { pr_legal_registration_identifier = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("legal_registration_identifier", value, this); } 
        }
        protected string pr_legal_registration_identifier = null;

        /// <summary>
        /// Not tied to a business-term number; the analysis reports it under 999.
        /// </summary>
        public string zgf_description { get { return pr_zgf_description; } set { pr_zgf_description = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_description", value ,this); } }
        protected string pr_zgf_description = null;

        protected cls_rechnung_02 pr_rechnung_02 { get; set; } = null;

        protected string bt_59 = "Der Name des Zahlungsempfängers. Anmerkung: Wird verwendet, wenn der Zahlungsempfänger nicht mit dem Verkäufer identisch ist. Gleichwohl kann der Name des Zahlungsempfänger identisch sein mit dem Namen des Verkäufers.";
        protected string bt_60 = "Eine Kennung für den Zahlungsempfänger. Anmerkung: Wenn kein Schema verwendet wird, sollte die Kennung Erwerber und Verkäufer bekannt sein, z. B. eine von Verkäufer oder Erwerber zugewiesene Kennung.";
        protected string bt_61 = "Eine von einer offiziellen Registrierstelle ausgegebene Kennung, die den Zahlungsempfänger als einen Rechtsträger oder eine juristische Person identifiziert.";

        internal bool p_wurde_analysiert { get; set; } = false;

        internal cls_BG_10_PAYEE(cls_rechnung_02 l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;

            p_wurde_analysiert = false;
        }

        /// <summary>
        /// Returns true only when a name is found; the identifier, legal registration and
        /// description are filled along the way but do not decide the result.
        /// </summary>
        internal bool p_f_analysieren(XmlNode l_xml_node)
        {
            cls_startwerte.p_v_default();

            List<XmlNode> list_nodes_1 = null;
            XmlNode xml_node_1 = null;
            bool l_return = false;
            int index = 0;

            l_return = false;
            do
            {
                index++;
                if (l_xml_node == null)
                {
                    cls_statics.p_eigenschaften.p_stop =
                        cls_stop.p_f_err(true, true, false, string.Format("{0}", index));
                }
            } while (false);
            do
            {
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                p_wurde_analysiert = true;
                list_nodes_1 = null;
                list_nodes_1 = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                // name - CrossIndustryInvoice/ApplicableHeaderTradeSettlement/PayeeTradeParty/Name
                if (string.IsNullOrEmpty(this.name))
                {
                    // "partyname" is tried before "name", so when both exist the value under
                    // "partyname" is used.
                    this.name = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes_1, "partyname", true);
                    cls_code_spez.p_v_listen_eintrag_v2(59, 1, "name", this.name, "partyname", false);
                }
                if (string.IsNullOrEmpty(this.name))
                {
                    this.name = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes_1, "name", true);
                    cls_code_spez.p_v_listen_eintrag_v2(59, 1, "name", this.name, "name", false);
                }

                // identifier - CrossIndustryInvoice/ApplicableHeaderTradeSettlement/PayeeTradeParty/ID
                if (string.IsNullOrEmpty(this.identifier))
                {
                    // The identifier chain tries "id", "globalid", "schemeid" and "identification"
                    // in that order, and stops at the first non-empty result.
                    this.identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes_1, "id", true);
                    cls_code_spez.p_v_listen_eintrag_v2(60, 1, "identifier", this.identifier, "id", false);
                }
                if (string.IsNullOrEmpty(this.identifier))
                {
                    this.identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes_1, "globalid", true);
                    cls_code_spez.p_v_listen_eintrag_v2(60, 1, "identifier", this.identifier, "globalid",true);
                }
                if (string.IsNullOrEmpty(this.identifier))
                {
                    this.identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes_1, "schemeid", true);
                    cls_code_spez.p_v_listen_eintrag_v2(60, 1, "identifier", this.identifier, "schemeid",true);
                }
                if (string.IsNullOrEmpty(this.identifier))
                {
                    this.identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes_1, "identification", true);
                    cls_code_spez.p_v_listen_eintrag_v2(60, 1, "identifier", this.identifier, "identification",true);
                }

                //#########################################################################
                // SpecifiedLegalOrganization
                xml_node_1 = null;
                // A specifiedlegalorganization element is only reported through
                // cls_meldungen.p_v_hier_noch_mal_pruefen; its children are not read here.
                xml_node_1 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref list_nodes_1, "specifiedlegalorganization", false);
                if (xml_node_1 != null)
                {
                    cls_meldungen.p_v_hier_noch_mal_pruefen();
                }

                // zgf_description - CrossIndustryInvoice/ApplicableHeaderTradeSettlement/PayeeTradeParty/Description
                if (string.IsNullOrEmpty(this.zgf_description))
                {
                    this.zgf_description = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes_1, "description", true);
                    cls_code_spez.p_v_listen_eintrag_v2(999, 1, "zgf_description", this.zgf_description, "description", false);
                }

                // legal_registration_identifier - CrossIndustryInvoice/ApplicableHeaderTradeSettlement/PayeeTradeParty/SpecifiedLegalOrganization/ID
                if (string.IsNullOrEmpty(this.legal_registration_identifier))
                {
                    // The legal registration identifier is taken from a "partylegalentity"
                    // element.
                    this.legal_registration_identifier = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref list_nodes_1, "partylegalentity", true);
                    cls_code_spez.p_v_listen_eintrag_v2(61, 1, "legal_registration_identifier", this.legal_registration_identifier, "partylegalentity", false);
                }

                if (!String.IsNullOrEmpty(this.name))
                {
                    l_return = true;
                    break;
                }


            } while (false);

            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(list_nodes_1);
            list_nodes_1 = null;

            xml_node_1 = null;

            return l_return;
        }

    }

    /// <summary>
    /// Reads the CII invoice that a PDF (ZUGFeRD / Factur-X) carries as an embedded file.
    /// </summary>
    class cls_er_viewer_cii
    {
        /// <summary>
        /// Writes the first embedded file whose name ends in ".xml" to the temp folder and returns
        /// its path; null (with the program's message) when the PDF cannot be read or holds no
        /// xml file.
        /// </summary>
        internal static string p_f_xml_datei_aus_pdf(string l_pdf_datei)
        {
            cls_startwerte.p_v_default();

            PdfDocument l_pdf = null;
            PdfDictionary l_filespec = null;
            PdfDictionary l_datei = null;
            string l_name = null;
            string l_xml_datei = null;
            int l_idx_try = 0;

            try
            {
                l_idx_try++;
                // Import mode opens the file for reading its objects; nothing is written back to
                // the PDF.
                l_pdf = PdfReader.Open(l_pdf_datei, PdfDocumentOpenMode.Import);

                // Every object in the document is scanned rather than just the catalogue's
                // attachment list, so any file specification dictionary is found, wherever it is
                // referenced from.
                foreach (PdfObject l_objekt in l_pdf.Internals.GetAllObjects())
                {
                    l_filespec = l_objekt as PdfDictionary;
                    if (l_filespec == null) { continue; }
                    // Only dictionaries whose /Type is /Filespec describe an embedded file; every
                    // other object is skipped.
                    if (l_filespec.Elements.GetName("/Type") != "/Filespec") { continue; }

                    // /UF, the Unicode file name, is preferred, and /F is used only when /UF is
                    // empty.
                    l_name = l_filespec.Elements.GetString("/UF");
                    if (string.IsNullOrEmpty(l_name)) { l_name = l_filespec.Elements.GetString("/F"); }
                    if (!l_name.ToLower().EndsWith(".xml")) { continue; }

                    // The bytes sit in the /F stream of the /EF dictionary; a file specification
                    // without one, for example a link to an external file, is skipped.
                    l_datei = l_filespec.Elements.GetDictionary("/EF")?.Elements.GetDictionary("/F");
                    if (l_datei == null || l_datei.Stream == null) { continue; }

                    // The temp file name joins the PDF's base name and the embedded name: for
                    // C:\in\invoice.pdf holding data.xml it is <temp>\invoice_data.xml. A file of
                    // that name that already exists is overwritten.
                    l_xml_datei = Path.Combine(Path.GetTempPath(),
                            Path.GetFileNameWithoutExtension(l_pdf_datei) + "_" + Path.GetFileName(l_name));
                    // UnfilteredValue gives the decoded stream content, so the XML is written as
                    // plain bytes.
                    File.WriteAllBytes(l_xml_datei, l_datei.Stream.UnfilteredValue);
                    // The search stops at the first usable XML attachment; later ones are ignored.
                    break;
                }
            }
            catch (Exception ex)
            {
                l_xml_datei = null;
                // Any failure while opening or extracting discards the result and sets the shared
                // stop flag from cls_try.p_f_err; the message below is shown as well.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_idx_try + "");
            }

            // Shown both when no XML attachment exists and after an exception, so the caller only
            // needs to check for null.
            if (l_xml_datei == null)
            {
                cls_msgbox.p_f_frm_msgbox_error_ok("Die PDF Datei enthält keine xml Rechnung:" + Environment.NewLine + l_pdf_datei, false, null, true);
            }

            // The document is disposed on both the success path and the error path, because the
            // catch block does not rethrow.
            if (l_pdf != null) { l_pdf.Dispose(); }
            l_pdf = null;
            return l_xml_datei;
        }
    }

}
