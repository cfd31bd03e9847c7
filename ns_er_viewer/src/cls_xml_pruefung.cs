using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;

namespace ns_er_viewer
{
    /// <summary>
    /// Checks of an invoice file: well-formed XML, and validation against the XSD files in the
    /// program folder (common\UBL-Invoice-2.1.xsd for UBL, zugferd\CrossIndustryInvoice_100pD22B.xsd
    /// for CII). Only schema errors count; warnings (e.g. an element no schema declares) do not.
    /// </summary>
    internal class cls_xml_pruefung
    {
        /// <summary>
        /// True when the file can be read to the end as XML. The reason for a false result is
        /// added to l_liste_meldungen, or shown when no list is given.
        /// </summary>
        internal static bool p_f_xml_pruefung_wohlgeformt(string l_xml_datei, List<string> l_liste_meldungen)
        {
            string l_meldung = null;

            try
            {
                using (XmlReader l_reader = XmlReader.Create(l_xml_datei))
                {
                    while (l_reader.Read()) { }
                }
                return true;
            }
            catch (Exception ex)
            {
                l_meldung = "Die Datei ist keine wohlgeformte xml Datei:" + Environment.NewLine + l_xml_datei + Environment.NewLine + ex.Message;
            }

            if (l_liste_meldungen != null)
            {
                l_liste_meldungen.Add(l_meldung);
            }
            else
            {
                cls_msgbox.p_f_frm_msgbox_error_ok(l_meldung, false, null, true);
            }
            return false;
        }

        /// <summary>
        /// Validates a UBL invoice. Schema errors are shown; the result is false when there is any.
        /// </summary>
        internal static bool p_f_xml_schema_pruefung_ubl(XmlDocument l_xml_document, string l_xml_datei)
        {
            List<string> l_liste_meldungen = new List<string>();
            bool l_ok = false;

            l_ok = pr_f_schema_pruefung(l_xml_document, l_xml_datei,
                    Path.Combine(cls_statics.p_eigenschaften.p_programm_ordner, "common", "UBL-Invoice-2.1.xsd"), l_liste_meldungen);

            if (l_liste_meldungen.Count > 0)
            {
                cls_meldungen.p_v_meldung_warnung("Bei der Schema Prüfung wurde folgender Fehler festgestellt:", l_liste_meldungen);
                l_ok = false;
            }
            return l_ok;
        }

        /// <summary>
        /// Validates a CII invoice. Schema errors are added to l_liste_zgf_datei_log; the result is
        /// false only when the check itself could not run.
        /// </summary>
        internal static bool p_f_xml_schema_pruefung_zugferd(XmlDocument l_xml_document, string l_xml_datei, List<string> l_liste_zgf_datei_log)
        {
            return pr_f_schema_pruefung(l_xml_document, l_xml_datei,
                    Path.Combine(cls_statics.p_eigenschaften.p_programm_ordner, "zugferd", "CrossIndustryInvoice_100pD22B.xsd"), l_liste_zgf_datei_log);
        }

        private static bool pr_f_schema_pruefung(XmlDocument l_xml_document, string l_xml_datei, string l_xsd_datei,
                    List<string> l_liste_meldungen)
        {
            XmlReaderSettings l_settings = null;

            if (l_xml_document == null) { return false; }

            try
            {
                l_settings = new XmlReaderSettings();
                l_settings.ValidationType = ValidationType.Schema;
                l_settings.Schemas.Add(null, l_xsd_datei);
                l_settings.ValidationEventHandler += (sender, e) =>
                {
                    if (e.Severity == XmlSeverityType.Error)
                    {
                        l_liste_meldungen.Add(l_xml_datei + ": " + e.Message);
                    }
                };

                using (XmlReader l_reader = XmlReader.Create(new XmlNodeReader(l_xml_document), l_settings))
                {
                    while (l_reader.Read()) { }
                }
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, "1");
                return false;
            }
            return true;
        }
    }
}
