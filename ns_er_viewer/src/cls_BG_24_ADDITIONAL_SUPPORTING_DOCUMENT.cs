/*
 * Reads one additional supporting document group of an invoice from an XML node and returns the
 * embedded attachment as decoded bytes. Each property setter stores its value and forwards the
 * name, the value and this object to the owning cls_rechnung_02. p_v_analysieren fills the
 * reference, description, location and attachment text from the flattened node list and records
 * the attachment element's attributes. It deletes a file named after the reference from the
 * program folder only when that path stays inside the folder, and then decodes the attachment from
 * Base64. It reads and can raise the shared stop flag in cls_statics.p_eigenschaften.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace ns_er_viewer
{
    class cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT
    {
        private cls_rechnung_02 pr_rechnung_02 { get; set; } = null;

        public string supporting_document_reference { get { return pr_supporting_document_reference; } set { pr_supporting_document_reference = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("supporting_document_reference", value, this); } }
        private string pr_supporting_document_reference = null;
              private protected string bt_122 = "Eine Kennung der rechnungsbegründenden Unterlage.";

        public string supporting_document_description { get { return pr_supporting_document_description; } set { pr_supporting_document_description = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("supporting_document_description", value, this); } }
        private string pr_supporting_document_description = null;
              private protected string bt_123 = "Eine Beschreibung der rechnungsbegründenden Unterlage.";

        public string external_document_location { get { return pr_external_document_location; } set { pr_external_document_location = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("external_document_location", value, this); } }
        private string pr_external_document_location = null;
              private protected string bt_124 = "Die Internetadresse bzw. URL (Uniform Resource Locator), unter der das externe Dokument verfügbar ist.";

        /// <summary>
        /// Attachment content as text. After trimming it is decoded from Base64, and the resulting
        /// bytes are returned to the caller rather than kept on this object.
        /// </summary>
        public string attached_document { get { return pr_attached_document; } set { pr_attached_document = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("attached_document", value, this); } }
        private string pr_attached_document = null;
              private protected string bt_125 = "Ein als Binärobjekt eingebettetes Anhangsdokument.";

        public string attached_document_mime_format { get { return pr_attached_document_mime_format; } set { pr_attached_document_mime_format = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("attached_document_mime_format", value, this); } }
        private string pr_attached_document_mime_format = null;
        public string attached_document_dateiname { get { return pr_attached_document_dateiname; } set { pr_attached_document_dateiname = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("attached_document_dateiname", value, this); } }
        private string pr_attached_document_dateiname = null;
        internal cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE { get; set; } = null;
        /// <summary>
        /// One entry per attribute of the attachment node, appended by p_v_analysieren; created
        /// empty in the constructor.
        /// </summary>
        internal List<cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE> p_liste_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTES { get; set; } = null;


        public string zgf_type_code { get { return pr_zgf_type_code; } set { pr_zgf_type_code = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_type_code", value, this); } }
        private string pr_zgf_type_code = null;

        public string zgf_name { get { return pr_zgf_name; } set { pr_zgf_name = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_name", value, this); } }
        private string pr_zgf_name = null;

        /// <summary>
        /// Becomes true once the parse body starts; it stays false for a null node or a stop flag
        /// that is already raised.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;

        internal cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT(cls_rechnung_02 l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;

            ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE = null;
            ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE = new cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE(l_rechnung_02);
            p_liste_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTES = null;
            p_liste_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTES = new List<cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE>();
            p_wurde_analysiert = false;
        }

        /// <summary>
        /// Parses l_xml_node and returns the attachment bytes, or null when there is no attachment
        /// text or the text is not valid Base64. Fields that already hold a value are not read
        /// again. l_index goes with each value to cls_code_spez.p_v_listen_eintrag_v2.
        /// </summary>
        internal byte[] p_v_analysieren(XmlNode l_xml_node, int l_index)
        {
            cls_startwerte.p_v_default();

            cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE l_cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE = null;
            List<XmlNode> l_XmlNodeListe = null;
            XmlNode l_xml_node_1 = null;

            byte[] l_bt = null;
            string dateiname = null;
            int attributeList_count = 0;
            int l_attribut_index = 0;
            string temp_pfad = null;
            int l_try_count = 0;
            int l_cycle_count = 0;
            byte l_p2 = 0;
            byte l_checkvar_assi = 0;
            byte l_checkvar = 0;

            l_cycle_count = 0;
            l_checkvar_assi = 1;
            l_checkvar = 1;
            // Single-pass guard: a null node raises the stop flag, and otherwise the loop ends
            // after one increment. A raised flag then sets l_checkvar_assi to 0, so the body loop
            // starting at 1 is skipped.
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

            if (cls_statics.p_eigenschaften.p_stop)
            {
                l_checkvar_assi = 0;
            }
            l_p2 = 1;
            while (l_p2 == l_checkvar_assi)
            {
                p_wurde_analysiert = true;
                l_XmlNodeListe = null;
                l_XmlNodeListe = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                if (string.IsNullOrEmpty(supporting_document_reference))
                {
                    supporting_document_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_XmlNodeListe, "id", true);
                    cls_code_spez.p_v_listen_eintrag_v2(122, l_index, "supporting_document_reference", supporting_document_reference, "id", false);
                }
                if (string.IsNullOrEmpty(supporting_document_description))
                {
                    supporting_document_description = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_XmlNodeListe, "documentdescription", true);
                    cls_code_spez.p_v_listen_eintrag_v2(123, l_index, "supporting_document_description", supporting_document_description, "documentdescription", false);
                }
                if (string.IsNullOrEmpty(external_document_location))
                {
                    external_document_location = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_XmlNodeListe, "externalreference", true);
                    cls_code_spez.p_v_listen_eintrag_v2(124, l_index, "external_document_location", external_document_location, "externalreference", true);
                }

                l_xml_node_1 = null;
                // Attachment metadata: when the attachment element has attributes, each one
                // becomes an item attribute object in the list.
                l_xml_node_1 = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(ref l_XmlNodeListe, "attachment", false);
                if (l_xml_node_1 != null)
                {
                    attributeList_count = 0;
                    attributeList_count = l_xml_node_1.Attributes.Count;
                    if (attributeList_count > 0)
                    {
                        l_attribut_index = 0;
                        foreach (XmlAttribute l_attribut in l_xml_node_1.Attributes)
                        {
                            l_attribut_index++;

                            l_cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE = null;
                            l_cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE = new cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE(pr_rechnung_02);
                            l_cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE.attribute_name = l_attribut.Name;
                            // ToLower makes the name match case-insensitive, so mimeCode or
                            // MIMECODE also set attached_document_mime_format; any other attribute
                            // name is only kept in the list.
                            if (l_attribut.Name.ToLower() == "mimecode")
                            {
                                attached_document_mime_format = l_attribut.Value;
                            }
                            else if (l_attribut.Name.ToLower() == "filename")
                            {
                                attached_document_dateiname = l_attribut.Value;
                            }
                            l_cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE.attribute_value = l_attribut.Value;
                            p_liste_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTES.Add(l_cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE);
                        }
                    }
                    else
                    {
                        // Without attributes, the file name and MIME type are searched in the
                        // inner XML text. Each search string begins with a space and ends with the
                        // opening quote. Each result is assigned, and therefore forwarded, even if
                        // it is empty.
                        dateiname = string.Empty;
                        dateiname = " filename=\"";
                        attached_document_dateiname = cls_texte.p_f_attribut_aus_innerxml(l_xml_node_1.InnerXml, dateiname);

                        dateiname = string.Empty;
                        dateiname = " mimecode=\"";
                        attached_document_mime_format = cls_texte.p_f_attribut_aus_innerxml(l_xml_node_1.InnerXml, dateiname);
                    }
                }

                // The text lookup uses the same term, attachment, that the metadata step used to
                // find the element.
                if (string.IsNullOrEmpty(attached_document))
                {
                    attached_document = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_XmlNodeListe, "attachment", true);
                    cls_code_spez.p_v_listen_eintrag_v2(125, l_index, "attached_document", attached_document, "attachment", false);
                }

                if (attached_document != null)
                {
                    // Normalization: a leading CR LF is cut first, and then Trim drops any
                    // whitespace left at either end, so the decoder receives the payload without
                    // surrounding line breaks.
                    if (attached_document.StartsWith("\r\n"))
                    {
                        attached_document = attached_document.Substring(2);
                    }
                    attached_document = attached_document.Trim();
                    if (attached_document.EndsWith("\r\n"))
                    {
                        attached_document = attached_document.Substring(0, attached_document.Length - 2);
                    }
                }

                // The target path is the program folder plus the reference, and the file is
                // deleted only when pr_f_pfad_im_ordner confirms that the path resolves inside
                // that folder. A reference of ..\x.pdf resolves to the parent folder, so that file
                // is kept. A null or empty reference yields the folder itself, which the check
                // rejects because the path is not longer than the folder.
                temp_pfad = cls_statics.p_eigenschaften.p_programm_ordner + "\\" + supporting_document_reference;
                if (pr_f_pfad_im_ordner(cls_statics.p_eigenschaften.p_programm_ordner + "\\", temp_pfad) && File.Exists(temp_pfad))
                {
                    File.Delete(temp_pfad);
                }

                if (string.IsNullOrEmpty(zgf_type_code))
                {
                    zgf_type_code = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_XmlNodeListe, "typecode", true);
                    cls_code_spez.p_v_listen_eintrag_v2(122, l_index, "zgf_type_code", zgf_type_code, "typecode", false);
                }
                if (string.IsNullOrEmpty(zgf_name))
                {
                    zgf_name = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_XmlNodeListe, "name", true);
                    cls_code_spez.p_v_listen_eintrag_v2(122, l_index, "zgf_name", zgf_name, "name", false);
                }
                l_p2++;
            }
            l_p2 = 0;

            // Also reached when the body was skipped, in which case the list is still null.
            cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_XmlNodeListe);

            l_bt = null;
            // Decoding happens after the loop. A Base64 error raises the stop flag through
            // cls_try.p_f_err with try count 1 and leaves the result null instead of letting the
            // exception escape.
            if (attached_document != null)
            {
                try
                {
                    l_try_count++;

                    l_bt = Convert.FromBase64String(attached_document);
                }
                catch (Exception exc)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(exc, false, true, false, string.Format("{0}", l_try_count));
                }
            }

            // When there is no name, no attachment text and no bytes, the name, description and
            // location are all set to Unbekannt. This overwrites any description or location read
            // above, and each assignment is forwarded by its setter.
            if (string.IsNullOrEmpty(zgf_name) && string.IsNullOrEmpty(attached_document) && (l_bt == null))
            {
                zgf_name = "Unbekannt";
                supporting_document_description = "Unbekannt";
                external_document_location = "Unbekannt";
            }

            l_cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE = null;
            l_XmlNodeListe = null;
            l_xml_node_1 = null;

            return l_bt;
        }

        /// <summary>
        /// Returns true only when l_pfad resolves to an entry strictly below l_ordner. Both paths
        /// are made absolute with Path.GetFullPath, the folder gets exactly one trailing backslash,
        /// and the comparison ignores case. Example: folder C:\app with path C:\app\doc.pdf gives
        /// true, while C:\appdata\doc.pdf gives false because the prefix C:\app\ must include the
        /// backslash. Any exception from path handling, such as an invalid path, gives false.
        /// </summary>
        private static bool pr_f_pfad_im_ordner(string l_ordner, string l_pfad)
        {
            try
            {
                string l_basis = Path.GetFullPath(l_ordner).TrimEnd('\\', '/') + "\\";
                string l_voll = Path.GetFullPath(l_pfad);
                return l_voll.Length > l_basis.Length && l_voll.StartsWith(l_basis, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
