/*
 * Loads one e-invoice file, either XML or a PDF that carries XML, detects from the root element
 * whether it is a CII or a UBL invoice, and hands the parsed XmlDocument and the ZUGFeRD library
 * descriptor to the matching parser. The p_v_* reading methods take a flat XmlNode list, fill one
 * part of a cls_BG_00_INVOICE and remove the nodes they used. The filled invoice then feeds the
 * output tables, a CSV table built row by row, and data tables filled by reflection from property
 * names. p_f_initialisieren(string) must run before p_f_analysieren, and every step reports
 * failure through the shared flag cls_statics.p_eigenschaften.p_stop.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using s2industries.ZUGFeRD;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Linq;
using ns_er_viewer.Properties;
using PdfSharp.Pdf;
using System.Xml.Serialization;
using System.Data;

namespace ns_er_viewer
{
	/// <summary>
	/// Holds one loaded invoice: the XRechnung and ZUGFeRD parsers, the descriptor read by the
	/// ZUGFeRD library, the data and output tables, and the forms that show them. The reading
	/// methods below fill a cls_BG_00_INVOICE from a flat list of XML nodes, and each one removes
	/// the nodes it has used from that list.
	/// </summary>
	public class cls_rechnung_02
	{
		// diese Variablen sind für "frm_Rechnung_02.cs" und "thr_frm_Rechnung_02.cs"
		#region Variablen (Propertys)


        internal pc_enum.rechnungsstruktur p_en_rechnungsstruktur { set; get; } = pc_enum.rechnungsstruktur.none;

		/// <summary>
		/// Parser for UBL documents. p_f_analysieren chooses it when the root element is named
		/// invoice or creditnote, and p_f_datenbank_tabellen_befuellen then reads the invoice from
		/// its p_BG_00_INVOICE because p_en_rechnungsstruktur is xrechnung.
		/// </summary>
		internal cls_xrechnung p_xrechnung { set; get; } = null;

		/// <summary>
		/// Parser for CII documents. It is chosen when exactly one top-level element name contains
		/// crossindustryinvoice, and p_f_datenbank_tabellen_befuellen reads its p_BG_00_INVOICE
		/// when p_en_rechnungsstruktur is zugferd.
		/// </summary>
		internal cls_zugferd p_zugferd { set; get; } = null;

		/// <summary>
		/// Starts as an empty InvoiceDescriptor from the constructor. p_f_analysieren replaces it
		/// with the descriptor read from the file, or with null when the library cannot read it;
		/// for an XRechnung a new empty descriptor takes the place of that null. p_v_schliessen
		/// sets it to null.
		/// </summary>
		internal InvoiceDescriptor p_zugferd_descriptor { set; get; } = null;
		
	    /// <summary>
	    /// The invoice form. Its p_en_ausfuehrung_modus decides whether the two CSV methods collect
	    /// rows at all, and they read it without a null check, so it must be set before they are
	    /// called. p_v_schliessen closes it through Invoke when it is visible.
	    /// </summary>
	    internal frm_rechnung_02 p_frm_rechnung_02 { set; get; } = null;

        /// <summary>
        /// Window for the embedded files; this class only drops its reference in p_v_schliessen.
        /// </summary>
        internal frm_enthaltene_dateien p_frm_enthaltene_dateien { set; get; } = null;

        /// <summary>
        /// Thread wrapper belonging to the window for the embedded files; like the window, it is
        /// only set to null here when the invoice is closed.
        /// </summary>
        internal cls_thread_frm_enthaltene_dateien p_task_frm_enthaltene_dateien { set; get; } = null;

        /// <summary>
        /// Loaded in p_f_analysieren from the file that is actually read, which for a PDF is the
        /// XML taken from it. The chosen parser is given a reference to this same object, not a
        /// copy.
        /// </summary>
        internal XmlDocument p_xml_document { set; get; } = null;

        /// <summary>
        /// Two text columns, Dateiname and Beschreibung, created in p_f_initialisieren(string).
        /// pr_v_enthaltene_dateien adds one row per embedded document in that column order. Unlike
        /// its neighbours this is a plain field, not a property.
        /// </summary>
        internal DataTable p_dt_enthaltene_dateien = null;

        /// <summary>
        /// Has as many unnamed columns as the widest output table and receives one string array per
        /// row from the two CSV methods. Heading rows and data rows end up in this one table in the
        /// order they are added.
        /// </summary>
        internal DataTable p_dt_csv_ausgabe_tabelle { set; get; } = null;

		/// <summary>
		/// Data tables looked up by short names such as INVOICE or SELLER.
		/// pr_f_datenbank_tabelle_befuellen finds each one with p_f_item and ends its call when no
		/// table has that name.
		/// </summary>
		internal cls_liste_datatables p_liste_datenbank_tabellen { set; get; } = null;

		/// <summary>
		/// One cls_tabelle per tabellen_typ except none, built by p_f_ausgabetabellen_anlegen_v2.
		/// Its widest table sets the CSV width, so it must be filled before
		/// pr_f_dt_fuer_csv_ausgabe_vorbereiten runs.
		/// </summary>
		internal cls_liste_cls_tabellen p_liste_ausgabetabellen { set; get; } = null;

        /// <summary>
        /// File information for p_xml_datei, created at the end of p_f_initialisieren(string)
        /// without requiring the file to exist.
        /// </summary>
        internal FileInfo p_xml_datei_info { set; get; } = null;

        /// <summary>
        /// Messages logged during analysis, for example a failed load. Each initialisation replaces
        /// it with a new empty list.
        /// </summary>
        internal List<string> p_liste_meldungen { set; get; } = null;

        /// <summary>
        /// Row buffer for the CSV table. Both CSV methods create a new array of
        /// p_max_anzahl_spalten_ausgabetabellen cells for every row, so no cell of one row carries
        /// over into the next.
        /// </summary>
        internal string[] p_csv_string { set; get; } = null;

		/// <summary>
		/// Path the user opened, which can be a PDF. It is kept even when the XML is read from
		/// another path, it is what the parsers receive, and it names the entry that p_v_schliessen
		/// removes from the control form's list.
		/// </summary>
		internal string p_xml_datei { set; get; } = null;

        internal Int64 p_invoice_id { set; get; } = 0;

        /// <summary>
        /// Width of the CSV table, set in pr_f_dt_fuer_csv_ausgabe_vorbereiten. A cell index at or
        /// beyond this value throws inside the CSV methods, where the catch reports it.
        /// </summary>
        internal int p_max_anzahl_spalten_ausgabetabellen { set; get; } = 0;

        // diese Variablen sind für die einzelnen Ausgabetabellen

        internal bool l_dt_positionen_enthaelt_brutto_preise { set; get; } = false;

        #endregion Variablen (Propertys)

        #region Variablen (private)

        /// <summary>
        /// Thread wrapper for the preview window; p_f_analysieren creates a new one each time it
        /// opens a preview.
        /// </summary>
        cls_thread_frm_rechnung_02 pr_task_frm_rechnung_02 { set; get; } = null;

        int pr_anz_ausgelesene_werte { set; get; } = 0;

        #endregion Variablen (private)

        #region Konstruktor, Initialisierung

        /// <summary>
        /// Both parsers and an empty descriptor are created up front, so each initialisation can
        /// call into them without null checks.
        /// </summary>
        internal cls_rechnung_02()
		{
			p_xrechnung = null;
            p_xrechnung = new cls_xrechnung();

            p_zugferd = null;
            p_zugferd = new cls_zugferd();

			// This empty descriptor is replaced in p_f_analysieren by the one read from the file,
			// or by null when reading fails.
			p_zugferd_descriptor = null;
			p_zugferd_descriptor = new InvoiceDescriptor();
		}

        /// <summary>
        /// Resets both parsers and the message list, but not the tables or file data. The loop runs
        /// once, and it returns true even when a parser reports failure, because l_erledigt is not
        /// checked.
        /// </summary>
        internal bool p_f_initialisieren()
        {
            cls_startwerte.p_v_default();

            bool l_erfolgreich = false;
            bool l_erledigt = false;
            byte i = 0;
            byte j = 0;

            l_erfolgreich = false;
            i = 1;
            j = 1;

            for (; j == i; j++)
            {
                l_erledigt = false;
                l_erledigt = p_xrechnung.p_f_initialisieren(this);

                l_erledigt = false;
                l_erledigt = p_zugferd.p_f_initialisieren(this);

                // A new list is created rather than cleared, so a reference to the old list held
                // elsewhere keeps its messages.
                p_liste_meldungen = null;
                p_liste_meldungen = new List<string>();

                l_erfolgreich = true;
            }

            j = 0;

            return l_erfolgreich;
        } // internal bool p_f_initialisieren()

        /// <summary>
        /// Prepares a fresh analysis of one file in this order: parsers, table of embedded files,
        /// output tables, CSV table, data tables, file information. A failure in the table steps
        /// stops the pass before p_xml_datei is set, and the method returns false.
        /// </summary>
        internal bool p_f_initialisieren(string l_xml_datei)
        {
            cls_startwerte.p_v_default();

            bool l_erfolgreich = false;
            bool l_erledigt = false;
            int l_idx_try = 0;
            int l_idx_fehler = 0;
            byte i = 0;
            byte j = 0;

            l_erfolgreich = false;
            i = 1;
            j = 1;

            // Runs once. A break jumps to the end with l_erfolgreich still false.
            for (; j == i; j++)
            {
                l_erledigt = false;
                l_erledigt = p_xrechnung.p_f_initialisieren(this);

                l_erledigt = false;
                l_erledigt = p_zugferd.p_f_initialisieren(this);

                // The table of embedded files is rebuilt with exactly two columns, in the order in
                // which pr_v_enthaltene_dateien writes its rows: file name first, then
                // description. Rebuilding it drops the rows of any file analysed before.
                p_dt_enthaltene_dateien = null;
                p_dt_enthaltene_dateien = new DataTable();
                try
                {
                    l_idx_try++;
                    p_dt_enthaltene_dateien.Columns.Add("Dateiname");
                    p_dt_enthaltene_dateien.Columns.Add("Beschreibung");
                }
                catch (Exception ex)
                {
                    // A failure here only sets the stop flag. p_f_ausgabetabellen_anlegen_v2 then
                    // finds the flag set, skips its work and returns false, and the pass ends at
                    // the check that follows it.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false,
                            true, false, l_idx_try + "");
                }

                l_erledigt = false;
                // Rebuilds p_liste_ausgabetabellen from scratch, so tables of a previous file are
                // not kept.
                l_erledigt = p_f_ausgabetabellen_anlegen_v2();
                // l_idx_fehler counts the checks in order, and its current value is handed as text
                // to the error report, so each check in this method is reported with its own
                // number. Example: a failed output table step reports 1, a missing CSV table 2, a
                // missing data table list 3.
                l_idx_fehler++;
                if (!l_erledigt)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                p_dt_csv_ausgabe_tabelle = null;
                p_dt_csv_ausgabe_tabelle = new DataTable();
                // This must run after p_f_ausgabetabellen_anlegen_v2, because the CSV width is
                // taken from p_liste_ausgabetabellen.
                p_dt_csv_ausgabe_tabelle = pr_f_dt_fuer_csv_ausgabe_vorbereiten();
                l_idx_fehler++;
                if (p_dt_csv_ausgabe_tabelle == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                p_liste_datenbank_tabellen = null;
                // The list of data tables comes from cls_listen and is filled later by
                // p_f_datenbank_tabellen_befuellen; a null result ends the pass.
                p_liste_datenbank_tabellen = cls_listen.p_f_liste_datenbank_tabellen_erstellen();
                l_idx_fehler++;
                if (p_liste_datenbank_tabellen == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // p_xml_datei is only set after every table step succeeded. On a new object a
                // failed initialisation therefore leaves it null, and p_f_analysieren stops at its
                // very first check.
                p_xml_datei = l_xml_datei;

                p_xml_datei_info = null;
                // The FileInfo constructor does not require the file to exist; existence is
                // checked later in p_f_analysieren with File.Exists.
                p_xml_datei_info = new FileInfo(l_xml_datei);

                p_liste_meldungen = null;
                p_liste_meldungen = new List<string>();

                l_erfolgreich = true;
            }

            j = 0;

            return l_erfolgreich;
        } // internal bool p_f_initialisieren(string l_xml_datei)

		#endregion Konstruktor, Initialisierung

		#region öffentliche Methoden

        /// <summary>
        /// Checks the file, reads it with the ZUGFeRD library and as an XmlDocument, detects the
        /// format from the root element, runs the matching parser and builds the output tables.
        /// After that it can run the plausibility check and open the preview. It returns true only
        /// when every step before the check finished.
        /// </summary>
        internal bool p_f_analysieren(bool l_analyse_ausfuehren, bool l_vorschau_anzeigen)
        {
            cls_startwerte.p_v_default();

            Assembly l_assembly = null;
            FileInfo l_programm_datei_info = null;
            List<XmlNode> l_liste_xml_nodes = null;
            List<XmlNode> l_liste_xml_nodes_treffer = null;
            string l_programm_pfad = null;
            string l_lese_datei = null;
            string l_fehlermeldung = null;
            int l_anzahl_1 = 0;
            bool l_erfolgreich = false;
            bool l_erledigt = false;
            bool l_geladen = false;
            bool l_pruefung = false;
            int l_idx_try = 0;
            int l_idx_fehler = 0;
            byte i = 0;
            byte j = 0;
            byte k = 0;

            l_erfolgreich = false;
            i = 1;
            j = 1;

            // The first loop only checks that a file name is set. If it is not, i becomes 0 and
            // the working loop never runs.
            while (j == i)
            {
                l_idx_fehler++;
                // This class sets p_xml_datei only in p_f_initialisieren(string), so an empty
                // value means that method has not run to its end on this object.
                if (string.IsNullOrEmpty(p_xml_datei))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                j++;
            }

            j = 0;

            // With i at 0, the condition k == i below is false from the start, so none of the
            // reading steps run and false is returned.
            if (cls_statics.p_eigenschaften.p_stop)
            {
                i = 0;
            }

            k = 1;

            // k starts at 1 and is only increased at the very end of the body. Any break leaves
            // the loop with l_erfolgreich still false; a full pass raises k to 2 and the condition
            // fails, so the body never runs twice.
            while (k == i)
            {
                try
                {
                    l_idx_try++;
                    l_assembly = null;
                    // The program's own assembly is only needed here to find the folder the
                    // program runs from.
                    l_assembly = Assembly.GetExecutingAssembly();
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false,
                            true, false, l_idx_try + "");
                }
                l_idx_fehler++;
                if (l_assembly == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                try
                {
                    l_idx_try++;
                    l_programm_pfad = string.Empty;
                    // Assembly.Location can be an empty string, for example for an assembly loaded
                    // from bytes; the check below treats that as an error and ends the analysis.
                    l_programm_pfad = l_assembly.Location;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false,
                            true, false, l_idx_try + "");
                }
                l_idx_fehler++;
                if (string.IsNullOrEmpty(l_programm_pfad))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                try
                {
                    l_idx_try++;
                    l_programm_datei_info = null;
                    l_programm_datei_info = new FileInfo(l_programm_pfad);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false,
                            true, false, l_idx_try + "");
                }
                l_idx_fehler++;
                if (l_programm_datei_info == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                try
                {
                    l_idx_try++;
                    cls_statics.p_eigenschaften.p_programm_ordner = string.Empty;
                    // The program folder is stored for all classes. If the folder cannot be found,
                    // the analysis ends.
                    cls_statics.p_eigenschaften.p_programm_ordner = l_programm_datei_info.DirectoryName;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false,
                            true, false, l_idx_try + "");
                }
                l_idx_fehler++;
                if (string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_programm_ordner))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_pruefung = false;
                // File.Exists also returns false when the path cannot be accessed, so a file
                // without read permission ends the analysis here as well, before any reader opens
                // it.
                l_pruefung = File.Exists(p_xml_datei);
                l_idx_fehler++;
                if (!l_pruefung)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // A PDF (ZUGFeRD / Factur-X) is read through the xml file it carries; the PDF
                // stays the loaded file.
                l_lese_datei = p_xml_datei;
                // Path.GetExtension returns the extension with its dot, and it is lowered before
                // it is compared with pc_txt.ext_pdf.
                if (Path.GetExtension(p_xml_datei).ToLower() == pc_txt.ext_pdf)
                {
                    // For a PDF, the helper gives the path of the XML to read; an empty or null
                    // result ends the analysis at the check below.
                    l_lese_datei = cls_er_viewer_cii.p_f_xml_datei_aus_pdf(p_xml_datei);
                }
                l_idx_fehler++;
                if (string.IsNullOrEmpty(l_lese_datei))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_pruefung = false;
                // A file that is not well-formed XML ends the analysis before either reader opens
                // it.
                l_pruefung = cls_xml_pruefung.p_f_xml_pruefung_wohlgeformt(l_lese_datei, null);
                l_idx_fehler++;
                if (!l_pruefung)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                p_zugferd_descriptor = null;
                // The library reads the same path as the XmlDocument below, so both views describe
                // one document; for a PDF neither reader is given the PDF itself.
                p_zugferd_descriptor = cls_xml_code.p_f_invoice_descriptor_aus_datei(this, l_lese_datei);
                if (p_zugferd_descriptor == null)
                {
                    // The message goes into p_liste_meldungen, which must already exist from
                    // p_f_initialisieren.
                    p_v_meldung_loggen("Beim Laden der xml Datei ist ein Fehler aufgetreten.");
                }
                l_idx_fehler++;
                if (p_zugferd_descriptor == null)
                {
                    // The error is still reported through p_f_err even though the flag it sets is
                    // cleared right after.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                // ein fehlender Descriptor bricht die Analyse nicht ab
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    // A missing descriptor has already been logged and reported above. Clearing
                    // the stop flag here lets the analysis go on with the XmlDocument path instead
                    // of ending.
                    cls_statics.p_eigenschaften.p_stop = false;
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                p_xml_document = null;
                // A new XmlDocument is made for every analysis, so nodes of a previously loaded
                // file cannot remain in it.
                p_xml_document = new XmlDocument();
                try
                {
                    l_idx_try++;
                    l_geladen = false;
                    l_fehlermeldung = string.Empty;
                    // XmlDocument.Load(string) reads the file at that path and throws on any read
                    // or parse error; in that case l_geladen stays false and the checks below end
                    // the analysis.
                    p_xml_document.Load(l_lese_datei);
                    l_geladen = true;
                }
                catch (Exception ex)
                {
                    l_fehlermeldung = ex.Message;
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false,
                            true, false, l_idx_try + "");
                }
                // The message box shows the exception's own text, while p_v_meldung_loggen below
                // only stores a fixed German sentence, so the exception text does not reach the
                // message list.
                if (!string.IsNullOrEmpty(l_fehlermeldung))
                {
                    // The load error is shown to the user in addition to the log entry below.
                    cls_msgbox.p_f_frm_msgbox_error_ok(l_fehlermeldung, false, null, true);
                }
                if (!l_geladen)
                {
                    p_v_meldung_loggen("Beim Laden der xml Datei ist ein Fehler aufgetreten.");
                }
                l_idx_fehler++;
                if (!l_geladen)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_liste_xml_nodes = null;
                l_liste_xml_nodes = new List<XmlNode>();

                l_anzahl_1 = 0;
                l_anzahl_1 = p_xml_document.ChildNodes.Count;
                // Only element children of the document are kept, so the XML declaration, comments
                // and whitespace are not taken into account when the format is detected.
                if (l_anzahl_1 > 0)
                {
                    foreach (XmlNode l_xml_node_loop in p_xml_document.ChildNodes)
                    {
                        if (!(l_xml_node_loop.NodeType == XmlNodeType.Element))
                        {
                            continue;
                        }
                        l_liste_xml_nodes.Add(l_xml_node_loop);
                    }
                }

                l_anzahl_1 = 0;
                l_anzahl_1 = l_liste_xml_nodes.Count;
                l_idx_fehler++;
                // A document without a root element ends the analysis.
                if (l_anzahl_1 == 0)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // The structure is reset before detection, so a value left from an earlier file
                // cannot make the code below treat this document as the old format.
                p_en_rechnungsstruktur = pc_enum.rechnungsstruktur.none;

                l_liste_xml_nodes_treffer = null;
                l_liste_xml_nodes_treffer = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(
                        l_liste_xml_nodes, "crossindustryinvoice");

                l_anzahl_1 = 0;
                l_anzahl_1 = l_liste_xml_nodes_treffer.Count;
                // Only exactly one top-level element whose name contains "crossindustryinvoice"
                // counts as ZUGFeRD. Zero or several matches fall through to the XRechnung check.
                if (l_anzahl_1 == 1)
                {
                    // The structure flag is set before the parser runs, so
                    // p_f_datenbank_tabellen_befuellen later reads the ZUGFeRD parser's invoice
                    // even if a following step in this branch fails.
                    p_en_rechnungsstruktur = pc_enum.rechnungsstruktur.zugferd;

                    p_zugferd.p_xml_document = null;
                    // The parser gets references to this XmlDocument and to the descriptor, not
                    // copies, so both objects are shared between this class and the parser.
                    p_zugferd.p_xml_document = p_xml_document;

                    p_zugferd.p_zugferd_descriptor = null;
                    p_zugferd.p_zugferd_descriptor = p_zugferd_descriptor;

                    l_erledigt = false;
                    // The parser receives the original path in p_xml_datei, which is the PDF when
                    // a PDF was opened, not the extracted XML that was loaded.
                    l_erledigt = p_zugferd.p_f_analysieren_01(p_xml_datei);
                    l_idx_fehler++;
                    if (!l_erledigt)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    l_erledigt = false;
                    // The output tables are built from this whole object after the parser has
                    // filled its invoice, so they are filled from the invoice just read.
                    l_erledigt = cls_ausgabetabellen.p_f_ausgabe_tabellen_erstellen_v2(this);
                    l_idx_fehler++;
                    if (!l_erledigt)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    // Each entry of the parser's p_liste_BG_24_spez becomes one row of
                    // p_dt_enthaltene_dateien; entries without content bytes lead to one warning.
                    pr_v_enthaltene_dateien(p_zugferd.p_BG_00_INVOICE.p_liste_BG_24_spez);
                }
                else
                {
                    l_liste_xml_nodes_treffer = null;
                    // For XRechnung the root must be named "invoice" exactly. If no root matches,
                    // "creditnote" is tried. If neither matches once, p_en_rechnungsstruktur stays
                    // none and no parser runs.
                    l_liste_xml_nodes_treffer = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_identisch_v2(
                            l_liste_xml_nodes, "invoice", "");

                    l_anzahl_1 = 0;
                    l_anzahl_1 = l_liste_xml_nodes_treffer.Count;
                    if (l_anzahl_1 == 0)
                    {
                        l_liste_xml_nodes_treffer = null;
                        l_liste_xml_nodes_treffer = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_identisch_v2(
                                l_liste_xml_nodes, "creditnote", "");

                        l_anzahl_1 = 0;
                        l_anzahl_1 = l_liste_xml_nodes_treffer.Count;
                    }

                    // A well-formed document has exactly one root element, so one match here means
                    // the root itself is named invoice or creditnote.
                    if (l_anzahl_1 == 1)
                    {
                        p_en_rechnungsstruktur = pc_enum.rechnungsstruktur.xrechnung;

                        p_xrechnung.p_xml_document = null;
                        p_xrechnung.p_xml_document = p_xml_document;

                        p_xrechnung.p_zugferd_descriptor = null;
                        if (p_zugferd_descriptor != null)
                        {
                            p_xrechnung.p_zugferd_descriptor = p_zugferd_descriptor;
                        }
                        else if (p_xml_document != null)
                        {
                            // The XRechnung parser is always given a descriptor when the document
                            // loaded. If the library could not read the file, an empty
                            // InvoiceDescriptor stands in, and p_zugferd_descriptor points to the
                            // same object.
                            p_zugferd_descriptor = new InvoiceDescriptor();
                            p_xrechnung.p_zugferd_descriptor = p_zugferd_descriptor;
                        }

                        l_erledigt = false;
                        // As in the ZUGFeRD branch, the original path is passed, not the file that
                        // was read.
                        l_erledigt = p_xrechnung.p_f_analysieren(p_xml_datei);
                        l_idx_fehler++;
                        if (!l_erledigt)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }

                        l_erledigt = false;
                        l_erledigt = cls_ausgabetabellen.p_f_ausgabe_tabellen_erstellen_v2(this);
                        l_idx_fehler++;
                        if (!l_erledigt)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }

                        pr_v_enthaltene_dateien(p_xrechnung.p_BG_00_INVOICE.p_liste_BG_24_spez);
                    }
                }

                l_idx_fehler++;
                // A root element that is neither a CII nor a UBL invoice ends the analysis, so no
                // window opens for it.
                if (p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.none)
                {
                    // The message box names the original path, so a PDF is shown with its own name
                    // even though its embedded XML was read.
                    cls_msgbox.p_f_frm_msgbox_error_ok("Die Datei ist keine E-Rechnung:" + Environment.NewLine + p_xml_datei, false, null, true);
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                if (l_analyse_ausfuehren)
                {
                    l_pruefung = false;
                    // The check only runs when the analysis module is active.
                    if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_analyse)
                    {
                        l_pruefung = cls_plausibilitaet.p_f_pruefung_ausfuehren(this);
                    }
                }

                if (l_vorschau_anzeigen)
                {
                    pr_task_frm_rechnung_02 = null;
                    // Any earlier wrapper reference held in this field is replaced by the new one.
                    pr_task_frm_rechnung_02 = new cls_thread_frm_rechnung_02();
                    pr_task_frm_rechnung_02.p_rechnung_02 = this;
                    // The preview window is opened on its own thread with this object, so the form
                    // can read every table filled above.
                    pr_task_frm_rechnung_02.p_v_sta_thread();
                }

                l_erfolgreich = true;
                // Ends the single pass with success.
                k++;
            }

            k = 0;

            l_assembly = null;
            l_programm_datei_info = null;
            l_liste_xml_nodes = null;
            l_liste_xml_nodes_treffer = null;

            return l_erfolgreich;
        } // internal bool p_f_analysieren(bool l_analyse_ausfuehren, bool l_vorschau_anzeigen)

        /// <summary>
        /// Closes the invoice form (unless it is the form making the call), removes the file from
        /// the list in the control form, and releases the tables and references. If the invoice
        /// form is visible and cannot be closed, nothing is released.
        /// </summary>
        internal void p_v_schliessen(Form l_form)
        {
            cls_startwerte.p_v_default();

            bool l_erledigt = false;
            int l_idx_try = 0;

            // When l_form is null the invoice form is closed if it is visible; when l_form is the
            // invoice form itself, closing is left to that form and only the release below runs.
            // Any other caller form also leads to the close.
            if (l_form != p_frm_rechnung_02 || l_form == null)
            {
                if (p_frm_rechnung_02 != null)
                {
                    // A hidden invoice form is not closed here; it only loses this object's
                    // reference further down.
                    if (p_frm_rechnung_02.Visible)
                    {
                        try
                        {
                            l_idx_try++;
                            l_erledigt = false;
                            // Invoke runs the close on the form's own UI thread, as Windows Forms
                            // requires for calls from another thread.
                            p_frm_rechnung_02.Invoke(new MethodInvoker(() =>
                            {
                                p_frm_rechnung_02.p_v_schliessen();
                            }));
                            l_erledigt = true;
                        }
                        catch (Exception ex)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false,
                                    true, false, l_idx_try + "");
                        }
                        if (!l_erledigt)
                        {
                            // Leaving early keeps every table and reference, so a later call can
                            // try the close again.
                            return;
                        }
                    }
                }
            }

            try
            {
                l_idx_try++;
                l_erledigt = false;
                // The list belongs to the control form, so the removal also runs through Invoke on
                // that form's thread.
                cls_statics.p_eigenschaften.p_frm_bedienung.Invoke(new MethodInvoker(() =>
                {
                    // p_xml_datei names the entry to remove, so it must still hold the path that
                    // the list was given.
                    cls_statics.p_eigenschaften.p_frm_bedienung.p_v_aus_der_liste_entfernen(p_xml_datei);
                }));
                l_erledigt = true;
            }
            catch (Exception ex)
            {
                // A failed removal is reported but does not prevent the release below.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false,
                        true, false, l_idx_try + "");
            }

            // The dispose helper's return value is stored back, and both fields are set to null
            // again further down in any case.
            p_dt_enthaltene_dateien = cls_dispose.p_f_dispose_datatable(p_dt_enthaltene_dateien);
            p_dt_csv_ausgabe_tabelle = cls_dispose.p_f_dispose_datatable(p_dt_csv_ausgabe_tabelle);

            // After this, every parser and table reference is null, and the object cannot be
            // analysed again without first calling p_f_initialisieren.
            p_xrechnung = null;
            p_zugferd = null;
            p_zugferd_descriptor = null;
            p_frm_rechnung_02 = null;
            p_frm_enthaltene_dateien = null;
            p_task_frm_enthaltene_dateien = null;
            p_dt_enthaltene_dateien = null;
            p_dt_csv_ausgabe_tabelle = null;
            p_liste_datenbank_tabellen = null;
            p_liste_ausgabetabellen = null;
            p_liste_meldungen = null;
        } // internal void p_v_schliessen(Form l_form)

		/// <summary>
		/// Adds a section heading row to the CSV table. Example: with a width of 8, index 0 and the
		/// text Rechnung, cell 0 gets Rechnung in double quotes and the other seven cells stay
		/// empty.
		/// </summary>
		internal void p_v_csv_ausgabe_tabelle_abschnitt_ueberschrift_einfuegen(string l_text,
				int l_spalten_index)
		{
			int l_idx_try = 0;

            // CSV rows are only collected in display mode. In every other mode, calls to this
            // method do nothing.
            if (p_frm_rechnung_02.p_en_ausfuehrung_modus != pc_enum.ausfuehrung_modus.anzeige)
            {
                return;
            }

            // Each heading gets a fresh row with empty cells, and only the given column is filled.
            // A column index at or beyond p_max_anzahl_spalten_ausgabetabellen throws, and the
            // catch below reports it.
            p_csv_string = new string[p_max_anzahl_spalten_ausgabetabellen];

            try
			{
				l_idx_try = 1;
				// Quotation marks are added around the text as it is given; the text itself is not
				// otherwise changed.
				p_csv_string[l_spalten_index] = "\"" + l_text + "\"";

				p_dt_csv_ausgabe_tabelle.Rows.Add(p_csv_string);
			}
			catch (Exception ex)
			{
				cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false,
						true, false, l_idx_try + "");
                return;
			}
		} // internal void p_v_csv_ausgabe_tabelle_abschnitt_ueberschrift_einfuegen(string l_text, int l_spalten_index)

        /// <summary>
        /// Copies one row of an output table into the CSV table, cell by cell in column order,
        /// after cleaning each value of doubled spaces, blank lines and leading or trailing line
        /// breaks and wrapping non-empty values in double quotes. l_cls_tabelle only matters for
        /// the bemerkunden type, whose first column is left out.
        /// </summary>
        internal void p_v_csv_ausgabe_tabelle_befuellen(cls_tabelle l_cls_tabelle, DataRow l_row)
        {
            cls_startwerte.p_v_default();

            string l_wert = null;
            int l_idx_spalte = 0;
            int l_idx_try = 0;

            // As with the heading rows, data rows are only collected in display mode.
            if (p_frm_rechnung_02.p_en_ausfuehrung_modus != pc_enum.ausfuehrung_modus.anzeige)
            {
                return;
            }

            p_csv_string = null;
            // The buffer is as wide as the CSV table, not as wide as l_row, so a narrower row
            // leaves its trailing cells empty. Example: a Name and Wert row fills cells 0 and 1 of
            // 8.
            p_csv_string = new string[p_max_anzahl_spalten_ausgabetabellen];

            // erst die Zeile in dem Ausgabe-Tabellen-Array befüllen

            try
            {
                l_idx_try = 1;

                l_idx_spalte = 0;
                // ItemArray returns the values in column order, so l_idx_spalte equals the source
                // column index for every value.
                foreach (object l_object in l_row.ItemArray)
                {
                    if (l_object is DBNull)
                    {
                        l_wert = string.Empty;
                    }
                    else
                    {
                        // Convert.ToString formats numbers and dates with the current culture, so
                        // decimal separators and date formats follow the user's settings.
                        l_wert = Convert.ToString(l_object);
                    }

                    // Cleans the cell step by step. Example: "  a  b\r\n" becomes " a b\r\n", then
                    // "a b" after Trim, then "\"a b\"" once it is wrapped in quotes. Collapsing
                    // runs of spaces before the Trim leaves at most one space to remove at each
                    // end.
                    while (l_wert.Contains("  "))
                    {
                        l_wert = l_wert.Replace("  ", " ");
                    }
                    l_wert = l_wert.Trim();
                    // Example: a, three line breaks, b becomes a, two breaks, b after the first
                    // pass and a, one break, b after the second, because Replace works on pairs
                    // that do not overlap.
                    while (l_wert.Contains("\r\n\r\n"))
                    {
                        l_wert = l_wert.Replace("\r\n\r\n", "\r\n");
                    }
                    if (l_wert.StartsWith("\r\n"))
                    {
                        l_wert = l_wert.Substring(2);
                    }
                    // This also covers a value that was quoted already and starts with a quote
                    // followed by a line break. The quote is removed together with the break and
                    // is added again below.
                    if (l_wert.StartsWith("\"\r\n"))
                    {
                        l_wert = l_wert.Substring(3);
                    }
                    if (l_wert.EndsWith("\r\n"))
                    {
                        l_wert = l_wert.Substring(0, l_wert.Length - 2);
                    }
                    if (l_wert.EndsWith("\r\n\""))
                    {
                        l_wert = l_wert.Substring(0, l_wert.Length - 3);
                    }
                    // The second Trim removes spaces left at either end by the cuts above.
                    // Example: a quote, a line break and " x" become " x" after the cut and "x"
                    // here.
                    l_wert = l_wert.Trim();
                    // Empty cells are never quoted, so a DBNull value stays an empty string in the
                    // CSV row.
                    if (!string.IsNullOrEmpty(l_wert))
                    {
                        // Quotes are only added where missing, so a value that already starts and
                        // ends with a quote is not quoted twice, and one with a quote at only one
                        // end gets the other. Example: abc becomes "abc".
                        if (!l_wert.StartsWith("\""))
                        {
                            l_wert = "\"" + l_wert;
                        }
                        if (!l_wert.EndsWith("\""))
                        {
                            l_wert = l_wert + "\"";
                        }
                    }
                    // Every other table type copies each column into the cell with the same index.
                    // A row wider than the CSV width throws, and the catch below reports it.
                    if (l_cls_tabelle.p_en_tabellen_typ == pc_enum.tabellen_typ.bemerkunden)
                    {
                        // bei der Tabelle/Ausgabe "Bemerkungen" darf der Wert von l_spalte 0 nicht überschrieben werden, sonst steht da immer nur "Bemerkung"
                        // und das habe ich an anderer Stelle schon ausgegeben, wird sonst doppelt angezeigt
                        if (l_idx_spalte == 1)
                        {
                            // In the "Bemerkungen" table, column 0 is not written. A value from
                            // column 1 moves into cell 0 when cell 0 is still empty, and cell
                            // 1 is then left empty. Otherwise the value from column 1 is dropped.
                            if (string.IsNullOrEmpty(p_csv_string[0]))
                            {
                                p_csv_string[0] = l_wert;
                                p_csv_string[1] = string.Empty;
                            }
                        }
                        else if (l_idx_spalte != 0)
                        {
                            // Columns from index 2 on keep their own cell index.
                            p_csv_string[l_idx_spalte] = l_wert;
                        }
                    }
                    else
                    {
                        p_csv_string[l_idx_spalte] = l_wert;
                    }
                    // l_idx_spalte advances for skipped columns too, so every value stays aligned
                    // with its source column.
                    l_idx_spalte++;
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop, so the cells after the failing one stay empty.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false,
                        true, false, l_idx_try + "");
            }

            // jetzt das Array in die Tabelle ausgeben

            try
            {
                l_idx_try = 2;

                // The row is added even after an error in the first block, so a partly filled row
                // can appear in the CSV table.
                p_dt_csv_ausgabe_tabelle.Rows.Add(p_csv_string);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false,
                        true, false, l_idx_try + "");
            }

        } // internal void p_v_csv_ausgabe_tabelle_befuellen(cls_tabelle l_cls_tabelle, DataRow l_row)

        /// <summary>
        /// p_liste_meldungen is only created in p_f_initialisieren. Calling this method before then
        /// throws a NullReferenceException.
        /// </summary>
        internal void p_v_meldung_loggen(string l_meldung)
        {
            p_liste_meldungen.Add(l_meldung);
        } // internal void p_v_meldung_loggen(string l_meldung)

		/// <summary>
		/// Adds the rows of one invoice line and all its sub lines to
		/// l_dt_positionen_subpositionen, one row per item information entry, depth first. A line
		/// without item information entries adds no row of its own, but its sub lines are still
		/// added.
		/// </summary>
		internal void p_v_sub_positionen_auswerten_rekursiv(cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE, 
					DataTable l_dt_positionen_subpositionen)
		{
			// hier werden die Unter-Positionen ermittelt

			string[] l_csv_string = null;
            int l_anz_unter_positionen = 0;

            l_csv_string = null;
            // The buffer is created once per line, so each row of this line starts from the same
            // array and only cells 1 to 7 are written again for each entry.
            l_csv_string = cls_allgemeine.p_f_neues_string_array_basierend_auf_den_spalten_der_tabelle(
                    l_dt_positionen_subpositionen);
            
            // One array is reused for every item information entry of this line. Column 0 always
            // holds the line identifier, and each entry adds its own row.
            l_csv_string[0] = l_BG_25_INVOICE_LINE.line_identifier;

            foreach (cls_BG_31_INVOICE_LINE_ITEM_INFORMATION l_positionen_invoice_line in 
                        l_BG_25_INVOICE_LINE.p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS)
            {
                // The cells follow the column order that p_f_ausgabetabellen_anlegen_v2 gives
                // positionen_subpositionen: Pos, ArtikelNr, Bezeichnung, Menge, Einheit,
                // Einzelpreis, MwSt, Gesamtpreis. Cells 3 to 7 come from the line itself, so they
                // repeat in every row of that line.
                l_csv_string[1] = cls_texte.p_f_xml_text_aufbereiten(l_positionen_invoice_line.sellers_identifier);
                // Only the name, the unit and the VAT rate are wrapped in quotes here; the number
                // cells are used as the formatting helpers return them.
                l_csv_string[2] = "\"" + cls_texte.p_f_xml_text_aufbereiten(l_positionen_invoice_line.name) + "\"";
                l_csv_string[3] = cls_texte.p_f_zahl(l_BG_25_INVOICE_LINE.quantity);
                l_csv_string[4] = "\"" + l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code + "\"";
                l_csv_string[5] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(
                        l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.net_price);
                l_csv_string[6] = "\"" + l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_rate + "\"";
                l_csv_string[7] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(
                        l_BG_25_INVOICE_LINE.line_net_amount);

                // In the lite version, the quantity, tax and price cells are replaced by "xxx".
                // Position, article number and name stay visible.
                if (cls_statics.p_eigenschaften.p_lite)
                {
                    l_csv_string[3] = "\"xxx\"";
                    l_csv_string[4] = "\"xxx\"";
                    l_csv_string[5] = "\"xxx\"";
                    l_csv_string[6] = "\"xxx\"";
                    l_csv_string[7] = "\"xxx\"";
                }

                cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_positionen_subpositionen, l_csv_string);
			}
            // und jetzt um die Unter-Positionen ergänzen

            l_anz_unter_positionen = 0;
            // Sub lines are handled after the line's own rows, so every child row comes directly
            // below its parent, depth first.
            l_anz_unter_positionen = l_BG_25_INVOICE_LINE.p_liste_BG_25_INVOICE_LINES.Count;
            if (l_anz_unter_positionen > 0)
            {
                foreach (cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE_sub in 
                        l_BG_25_INVOICE_LINE.p_liste_BG_25_INVOICE_LINES)
                {
                    // The same table is passed down, so sub lines are appended directly after
                    // their parent's rows. The recursion goes as deep as the lines are nested.
                    p_v_sub_positionen_auswerten_rekursiv(l_BG_25_INVOICE_LINE_sub,
                                l_dt_positionen_subpositionen);
                }
            }
            l_csv_string = null;
        } // internal void p_v_sub_positionen_auswerten_rekursiv(cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE, ...)

        /// <summary>
        /// Reads the first node whose name contains l_suchtext as the invoice issue date; the
        /// caller chooses the element name through l_suchtext.
        /// </summary>
        internal void p_v_issuedate(cls_BG_00_INVOICE p_BG_00_INVOICE, 
				List<XmlNode> l_liste_xml_nodes, string l_suchtext)
		{
			cls_startwerte.p_v_default();

			XmlNode l_xml_node = null;
			string l_datum = null;

			l_xml_node = null;
            // The list is passed by ref, so the helper may replace this method's reference; the
            // caller of p_v_issuedate still holds its own reference.
            l_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(
                        ref l_liste_xml_nodes, l_suchtext, false);
			if (l_xml_node != null)
			{
				l_datum = string.Empty;
                // The date text comes from the node through cls_texte, and the DateTime below is
                // converted from that text, not from the node, so both forms agree.
                l_datum = cls_texte.p_f_xml_node_datum_umwandeln(l_xml_node);
                // The first value found wins. A date that is already set is not overwritten, and
                // its node then stays in the list.
                if (string.IsNullOrEmpty(p_BG_00_INVOICE.invoice_issue_date))
				{
					p_BG_00_INVOICE.invoice_issue_date = l_datum;
                    cls_code_spez.p_v_listen_eintrag_v2(2, 1, "invoice_issue_date", 
                                p_BG_00_INVOICE.invoice_issue_date, l_suchtext, false);
                    // The text form is kept along with the parsed DateTime, so the display can
                    // show the value exactly as it was found.
                    p_BG_00_INVOICE.invoice_issue_date_date = cls_konvertierung.p_f_text_in_datetime(p_BG_00_INVOICE.invoice_issue_date);
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(p_BG_00_INVOICE.invoice_issue_date, l_liste_xml_nodes, l_xml_node);
                }
			}
			l_xml_node = null;

            return;
		} // internal void p_v_issuedate(cls_BG_00_INVOICE p_BG_00_INVOICE, ...)

		/// <summary>
		/// Reads the tax point date from the first node whose name contains taxpointdate, under the
		/// same rules as the issue date.
		/// </summary>
		internal void p_v_taxpointdate(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)
		{
			cls_startwerte.p_v_default();

			XmlNode l_xml_node = null;
			string l_datum = null;

			l_xml_node = null;
            l_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(
                        ref l_liste_xml_nodes, "taxpointdate", false);
			if (l_xml_node != null)
			{
				l_datum = string.Empty;
                l_datum = cls_texte.p_f_xml_node_datum_umwandeln(l_xml_node);

                // As with the issue date, an existing tax point date is never overwritten.
                if (string.IsNullOrEmpty(p_BG_00_INVOICE.value_added_tax_point_date))
				{
					p_BG_00_INVOICE.value_added_tax_point_date = l_datum;
                    cls_code_spez.p_v_listen_eintrag_v2(7, 1, "value_added_tax_point_date", 
                                p_BG_00_INVOICE.value_added_tax_point_date, "taxpointdate", false);
                    // The DateTime is converted from the stored text, as for the issue date.
                    p_BG_00_INVOICE.value_added_tax_point_date_date = cls_konvertierung.p_f_text_in_datetime(p_BG_00_INVOICE.value_added_tax_point_date);
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(p_BG_00_INVOICE.value_added_tax_point_date, l_liste_xml_nodes, l_xml_node);
                }
			}
			l_xml_node = null;
		} // internal void p_v_taxpointdate(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)

		/// <summary>
		/// Each call reads at most one duedate node, the one the search returns, and adds one
		/// payment term entry for it to the invoice.
		/// </summary>
		internal void p_v_duedate(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)
		{
			cls_startwerte.p_v_default();

			cls_BG_ZAHLUNGSBEDINGUNG l_BG_ZAHLUNGSBEDINGUNG = null;
			XmlNode l_xml_node = null;
            string l_datum = null;

			l_xml_node = null;
            l_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(
                        ref l_liste_xml_nodes, "duedate", false);
			if (l_xml_node != null)
			{
				l_BG_ZAHLUNGSBEDINGUNG = null;
                l_BG_ZAHLUNGSBEDINGUNG = new cls_BG_ZAHLUNGSBEDINGUNG(this);

                l_datum = string.Empty;
                l_datum = cls_texte.p_f_xml_node_datum_umwandeln(l_xml_node);

                // The entry has just been created, so its due date is always empty here and the
                // value found is always taken.
                if (string.IsNullOrEmpty(l_BG_ZAHLUNGSBEDINGUNG.payment_due_date))
				{
					// Because the entry is new, this assignment always runs when a node was found.
					l_BG_ZAHLUNGSBEDINGUNG.payment_due_date = l_datum;
                    cls_code_spez.p_v_listen_eintrag_v2(9, 1, "payment_due_date", 
                                l_BG_ZAHLUNGSBEDINGUNG.payment_due_date, "duedate", false);
                    l_BG_ZAHLUNGSBEDINGUNG.payment_due_date_date = cls_konvertierung.p_f_text_in_datetime(
                                l_BG_ZAHLUNGSBEDINGUNG.payment_due_date);
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_BG_ZAHLUNGSBEDINGUNG.payment_due_date, l_liste_xml_nodes, l_xml_node);
                }
                // Every duedate node found produces one payment term entry, even when its date
                // text is empty.
                p_BG_00_INVOICE.p_liste_BG_ZAHLUNGSBEDINGUNGEN.Add(l_BG_ZAHLUNGSBEDINGUNG);
			}
            l_BG_ZAHLUNGSBEDINGUNG = null;
			l_xml_node = null;
		} // internal void p_v_duedate(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)

		/// <summary>
		/// Reads the buyer reference, but only when exactly one node name in the list contains
		/// l_suchtext.
		/// </summary>
		internal void p_v_buyerreference(cls_BG_00_INVOICE p_BG_00_INVOICE, 
				List<XmlNode> l_liste_xml_nodes, string l_suchtext)
		{
			cls_startwerte.p_v_default();

			List<XmlNode> l_liste_nodes = null;
            int l_anzahl_1 = 0;

			l_liste_nodes = null;
            l_liste_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(
                    l_liste_xml_nodes, l_suchtext);

			l_anzahl_1 = 0;
			l_anzahl_1 = l_liste_nodes.Count;
			// Only one match is used. With zero or several "buyerreference" nodes, nothing is read
			// and nothing is removed.
			if (l_anzahl_1 == 1)
			{
				if (string.IsNullOrEmpty(p_BG_00_INVOICE.buyer_reference))
				{
					// The value is read from the one-element match list, not from the main list,
					// so the by-ref helper can only change l_liste_nodes.
					p_BG_00_INVOICE.buyer_reference = cls_xml_analyse.p_f_string_aus_nodes_contains_01(
                            ref l_liste_nodes, l_suchtext);
                    cls_code_spez.p_v_listen_eintrag_v2(10, 1, "buyer_reference", 
                            p_BG_00_INVOICE.buyer_reference, l_suchtext, false);
                }
                // The node is removed from the list even when buyer_reference was already set and
                // the new value was ignored.
                cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_suchtext, l_liste_xml_nodes, l_liste_nodes[0]);
			}
			l_liste_nodes = null;
		} // internal void p_v_buyerreference(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)

		/// <summary>
		/// Reads the purchase order number and the sales order number from the single order
		/// reference node, and falls back to its issuerassignedid sub-node for the sales order
		/// number.
		/// </summary>
		internal void p_v_orderreference(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)
		{
			cls_startwerte.p_v_default();

			List<XmlNode> l_liste_nodes = null;
            XmlNode l_xml_node = null;
            string l_string = null;
			int l_anzahl_1 = 0;

			l_liste_nodes = null;
            // The first search uses a different search text; only when it finds nothing is the
            // plain name orderreference searched.
            l_liste_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(
                    l_liste_xml_nodes, "/*orderreference*/");

            l_anzahl_1 = 0;
			l_anzahl_1 = l_liste_nodes.Count;
			if (l_anzahl_1 == 0)
			{
				l_liste_nodes = null;
				l_liste_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(
                        l_liste_xml_nodes, "orderreference");

                l_anzahl_1 = 0;
				l_anzahl_1 = l_liste_nodes.Count;
			}

			// With two or more matches neither number is read from a matched node; only the
			// issuerassignedid fallback below can still fill the sales order number.
			if (l_anzahl_1 == 1)
			{
				l_xml_node = null;
				l_xml_node = l_liste_nodes[0];
				if (string.IsNullOrEmpty(p_BG_00_INVOICE.purchase_order_reference))
				{
					// in node "orderreference" mit subnode "id" steht die Bestellnummer
					p_BG_00_INVOICE.purchase_order_reference = cls_xml_analyse.p_f_string_aus_node_contains_rekursiv(
                            l_xml_node, "id");
					cls_code_spez.p_v_listen_eintrag_v2(13, 1, "purchase_order_reference", p_BG_00_INVOICE.purchase_order_reference, "orderreference - id", false);
                }

                if (string.IsNullOrEmpty(p_BG_00_INVOICE.sales_order_reference))
				{
					// in node "orderreference" mit subnode "salesorderid" steht die Auftragsnummer
					p_BG_00_INVOICE.sales_order_reference = cls_xml_analyse.p_f_string_aus_node_contains_rekursiv(
                            l_xml_node, "salesorderid");
					cls_code_spez.p_v_listen_eintrag_v2(14, 1, "sales_order_reference", p_BG_00_INVOICE.sales_order_reference, "orderreference - salesorderid", false);
                }

                if (!string.IsNullOrEmpty(
						p_BG_00_INVOICE.purchase_order_reference))
				{
					if (!string.IsNullOrEmpty(
							p_BG_00_INVOICE.sales_order_reference))
					{
						// The orderreference node stays in the list unless both the order number
						// and the sales order number were found.
						l_liste_xml_nodes.Remove( l_xml_node );
					}
				}
            }
            // If no sales order number was found, the "issuerassignedid" sub-node of
            // orderreference is read instead. This also runs when no orderreference node was found
            // at all.
            if (string.IsNullOrEmpty(p_BG_00_INVOICE.sales_order_reference))
            {
                // ist noch was in orderreference "issuerassignedid"
                l_string = string.Empty;
                // Assigning the helper's result to l_liste_xml_nodes changes only this method's
                // reference; the caller sees only changes the helper made to the list object
                // itself.
                l_liste_xml_nodes = cls_xml_analyse.p_f_xml_sub_node_einer_xml_node_auslesen_contains(
                            l_liste_xml_nodes, "orderreference", "issuerassignedid", 14, 1, out l_string);
                // The field was empty before, so storing an empty result leaves it as it was.
                p_BG_00_INVOICE.sales_order_reference = l_string;
            }
            l_liste_nodes = null;
			l_xml_node = null;
		} // internal void p_v_orderreference(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)

		/// <summary>
		/// Reads every node whose name contains l_suchtext as a supporting document. Nodes with an
		/// attachment go to the BG-24 list, those without to the BT-18 list, and any non-empty
		/// content also becomes an embedded file.
		/// </summary>
		internal void p_v_additionaldocumentreference(cls_BG_00_INVOICE p_BG_00_INVOICE, 
						List<XmlNode> l_liste_xml_nodes, string l_suchtext)
		{
			cls_startwerte.p_v_default();

			cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT = null;
			cls_BG_24_spez l_BG_24_spez = null;
            List<XmlNode> l_liste_xml_nodes_BT_18 = null;
            List<XmlNode> l_liste_xml_nodes_BG_24 = null;
			XmlNode l_xml_node = null;
			byte[] l_bytes = null;
			int l_anzahl_1 = 0;
			int l_anzahl_2 = 0;
            int l_anzahl_3 = 0;

			l_liste_xml_nodes_BT_18 = null;
            l_liste_xml_nodes_BT_18 = new List<XmlNode>();

			l_liste_xml_nodes_BG_24 = null;
            l_liste_xml_nodes_BG_24 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(
                        l_liste_xml_nodes, l_suchtext);

			l_anzahl_1 = 0;
			l_anzahl_1 = l_liste_xml_nodes_BG_24.Count;
			if (l_anzahl_1 > 0)
			{
				l_anzahl_2 = 0;
				foreach (XmlNode l_xml_node_loop in l_liste_xml_nodes_BG_24)
				{
                    l_anzahl_2++;

					l_xml_node = null;
					// The recursive search looks below the node for a name containing attachment;
					// its presence alone decides between the two lists.
					l_xml_node = cls_xml_analyse.p_f_xml_node_aus_node_contains_rekursiv(
                            l_xml_node_loop, "attachment");
                    
                    l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT = null;
					l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT = new cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT(this);

					// Every document is analysed and its content taken before the list decision
					// below, so a document without description and reference can still yield an
					// embedded file.
					l_bytes = null;
					// l_anzahl_2 counts every matching node, with or without an attachment, and
					// numbers the documents from 1.
					l_bytes = l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.p_v_analysieren(
                                l_xml_node_loop, l_anzahl_2);
                    // Only non-empty content becomes a cls_BG_24_spez. Those entries later fill
                    // the list of embedded files.
                    if (l_bytes != null)
					{
						if (l_bytes.Length > 0)
						{
							l_BG_24_spez = null;
							l_BG_24_spez = new cls_BG_24_spez(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT, l_bytes);
                            p_BG_00_INVOICE.p_liste_BG_24_spez.Add(l_BG_24_spez);
						}
                    }

                    // Nodes with an attachment are added to the BG-24 list, and nodes without one
                    // to the BT-18 list. Either way they need a description or a reference, or
                    // they are not added and their node stays in the list.
                    if (l_xml_node != null)
					{
						// "attachment" vorhanden
						if (!string.IsNullOrEmpty(
								l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.supporting_document_description)
                            ||
                            !string.IsNullOrEmpty(
                                l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.supporting_document_reference))
                        {
							// jetzt wird BG-24 zugewiesen
							p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Add(
                                    l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT);
							l_liste_xml_nodes_BT_18.Add(l_xml_node_loop);
                        }
                    }
                    else
					{
						// "attachment" NICHT vorhanden
						if (!string.IsNullOrEmpty(
								l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.supporting_document_description)
                            ||
                            !string.IsNullOrEmpty(
                                l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.supporting_document_reference))
                        {
							// jetzt wurde BT-18 zugewiesen
							p_BG_00_INVOICE.p_liste_BT_18_ADDITIONAL_REFERENCED_DOCUMENTS.Add(
                                    l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT);
							l_liste_xml_nodes_BT_18.Add(l_xml_node_loop);
                        }
                    }
                }
                l_anzahl_3 = 0;
				l_anzahl_3 = l_liste_xml_nodes_BT_18.Count;
				if (l_anzahl_3 > 0)
				{
					// Nodes are removed after the loop, so l_liste_xml_nodes_BG_24 is not changed
					// while it is being looped over.
					foreach (XmlNode l_xml_node_loop in l_liste_xml_nodes_BT_18)
					{
                        // Removal happens only in the main list; the match list
                        // l_liste_xml_nodes_BG_24 is left unchanged and dropped at the end.
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, l_liste_xml_nodes, l_xml_node_loop);
                    }
                }
            }
			l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT = null;
			l_BG_24_spez = null;
			l_liste_xml_nodes_BT_18 = null;
			l_liste_xml_nodes_BG_24 = null;
			l_xml_node = null;
		} // internal void p_v_additionaldocumentreference(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)

		/// <summary>
		/// Reads the first node whose name contains paymentterms into a new payment term entry, as
		/// a due date when its text parses as a date and as free text otherwise.
		/// </summary>
		internal void p_v_paymentterms(cls_BG_00_INVOICE p_BG_00_INVOICE, 
				List<XmlNode> l_liste_xml_nodes)
		{
			cls_startwerte.p_v_default();

			cls_BG_ZAHLUNGSBEDINGUNG l_BG_ZAHLUNGSBEDINGUNG = null;
			XmlNode l_xml_node = null;
            DateTime l_datum_1;
            string l_wert_1 = null;
            string l_wert_2 = null;
            bool l_datum_wurde_erkannt = false;

					l_xml_node = null;
                    l_xml_node = cls_xml_analyse.p_f_xml_node_aus_nodes_contains_v1(
                            ref l_liste_xml_nodes, "paymentterms", false);
                    if (l_xml_node != null)
                    {
                        l_BG_ZAHLUNGSBEDINGUNG = null;
                        l_BG_ZAHLUNGSBEDINGUNG = new cls_BG_ZAHLUNGSBEDINGUNG(this);

                        l_wert_1 = string.Empty;
                        // InnerText joins the text of all descendant nodes without separators, so
                        // nested elements add their text to the terms.
                        l_wert_1 = l_xml_node.InnerText;
                        // The text is cleaned only when it contains '#'. Other text is kept
                        // exactly as it is.
                        if (l_wert_1.Contains("#"))
                        {
                            l_wert_1 = cls_texte.p_f_string_bereinigen_v2(l_wert_1);
                        }

                        l_datum_1 = new DateTime();
                        // Example: text such as 30 Tage netto does not parse and is kept as
                        // payment terms.
                        l_datum_wurde_erkannt = false;
                        // DateTime.TryParse uses the current culture. Terms that read as a date
                        // become a due date, and any other text is kept as payment terms.
                        l_datum_wurde_erkannt = DateTime.TryParse(l_wert_1, out l_datum_1);

                        if (l_datum_wurde_erkannt)
                        {
                            // das ist ein Datum
                            l_wert_2 = string.Empty;
                            // A recognized date is converted again from the node, not from the
                            // cleaned text.
                            l_wert_2 = cls_texte.p_f_xml_node_datum_umwandeln(l_xml_node);

                            // In the date branch payment_terms stays empty, so the original text
                            // is not kept on the entry.
                            l_BG_ZAHLUNGSBEDINGUNG.payment_due_date = l_wert_2;
                            cls_code_spez.p_v_listen_eintrag_v2(20, 1, "payment_due_date",
                                        l_BG_ZAHLUNGSBEDINGUNG.payment_due_date, "paymentterms", true);
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_BG_ZAHLUNGSBEDINGUNG.payment_due_date, l_liste_xml_nodes, l_xml_node);
                        }
                        else
                        {
                            // das ist kein Datum
                            l_BG_ZAHLUNGSBEDINGUNG.payment_terms = l_wert_1;
                            // The cleaned text is stored, so a term that contained '#' appears as
                            // cls_texte.p_f_string_bereinigen_v2 returned it.
                            cls_code_spez.p_v_listen_eintrag_v2(20, 1, "payment_terms",
                                        l_BG_ZAHLUNGSBEDINGUNG.payment_terms, "paymentterms", false);
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_BG_ZAHLUNGSBEDINGUNG.payment_terms, l_liste_xml_nodes, l_xml_node);
                        }
                        // A payment term entry is added even when its text is empty.
                        p_BG_00_INVOICE.p_liste_BG_ZAHLUNGSBEDINGUNGEN.Add(l_BG_ZAHLUNGSBEDINGUNG);
					}
			l_BG_ZAHLUNGSBEDINGUNG = null;
			l_xml_node = null;

            return;
		} // internal void p_v_paymentterms(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)

		/// <summary>
		/// Collects every node whose name contains l_suchtext as an invoice note, as long as the
		/// note's own analysis accepts it.
		/// </summary>
		internal void p_v_note(cls_BG_00_INVOICE p_BG_00_INVOICE, 
					List<XmlNode> l_liste_xml_nodes, string l_suchtext)
		{
			cls_startwerte.p_v_default();

			cls_BG_01_INVOICE_NOTE l_BG_01_INVOICE_NOTE = null;
            List<XmlNode> l_liste_xml_nodes_notes = null;
            List<XmlNode> l_liste_xml_nodes_removing = null;
			int l_anzahl_1 = 0;
			int l_anzahl_2 = 0;
            bool l_hinzufuegen = false;

            l_liste_xml_nodes_removing = null;
            l_liste_xml_nodes_removing = new List<XmlNode>();

			l_liste_xml_nodes_notes = null;
            // The contains-search can return several nodes, and each one gets its own note object
            // below.
            l_liste_xml_nodes_notes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(
                    l_liste_xml_nodes, l_suchtext);

			l_anzahl_1 = 0;
			l_anzahl_1 = l_liste_xml_nodes_notes.Count;
			if (l_anzahl_1 > 0)
			{
				foreach (XmlNode l_xml_node in l_liste_xml_nodes_notes)
				{
                    // For a Gutschriftanzeige, notes whose local name contains "credit" are
                    // skipped.
                    if (p_BG_00_INVOICE.p_en_invoice_type == pc_enum.invoice_type.Gutschriftanzeige)
                    {
                        if (l_xml_node.LocalName.ToLower().Contains("credit"))
                        {
                            continue;
                        }
                    }

					l_BG_01_INVOICE_NOTE = null;
                    l_BG_01_INVOICE_NOTE = new cls_BG_01_INVOICE_NOTE(this);

                    l_hinzufuegen = false;
                    // Passing the current list count gives each note a number from 0 in the order
                    // it is added.
                    l_hinzufuegen = l_BG_01_INVOICE_NOTE.p_f_analysieren(l_xml_node,
                                p_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES.Count);

                    if (l_hinzufuegen)
					{
						// Only accepted notes are added, so the numbers passed to p_f_analysieren
						// have no gaps. Example: if the second of three notes is rejected, the
						// accepted ones get 0 and 1.
						p_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES.Add(l_BG_01_INVOICE_NOTE);
						l_liste_xml_nodes_removing.Add(l_xml_node);
                    }
                }
                l_anzahl_2 = 0;
				l_anzahl_2 = l_liste_xml_nodes_removing.Count;
				if (l_anzahl_2 > 0)
				{
					// The used nodes are removed from the note matches only. The main list
					// l_liste_xml_nodes is not changed here.
					foreach (XmlNode l_xml_node in l_liste_xml_nodes_removing)
					{
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, l_liste_xml_nodes_notes, l_xml_node);
                    }
                }
            }
			l_BG_01_INVOICE_NOTE = null;
			l_liste_xml_nodes_notes = null;
			l_liste_xml_nodes_removing = null;
		} // internal void p_v_note(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)

		/// <summary>
		/// Hands the process control node to BG_02_PROCESS_CONTROL: the single match of l_suchtext,
		/// the first match under a parent whose name contains invoice when there are several, or
		/// every customizationid node when there is none.
		/// </summary>
		internal void p_v_processcontrol(cls_BG_00_INVOICE p_BG_00_INVOICE,
					List<XmlNode> l_liste_xml_nodes, string l_suchtext)
		{
			cls_startwerte.p_v_default();

			List<XmlNode> l_liste_nodes = null;
            List<XmlNode> l_liste_xml_nodes_customizationid = null;
			XmlNode l_xml_node = null;
            bool l_entfernen = false;
            int l_anzahl_1 = 0;
            int l_anzahl_2 = 0;

			l_liste_nodes = null;
            // l_anzahl_1 decides the branch below: 0 uses customizationid, 1 reads that node, more
            // than 1 looks for the first node below an invoice parent.
            l_liste_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(
                        l_liste_xml_nodes, l_suchtext);

            l_anzahl_1 = 0;
			l_anzahl_1 = l_liste_nodes.Count;

			// If no node matches the search text, each "customizationid" node is given to the
			// process control, and the nodes it accepts are removed.
			if (l_anzahl_1 == 0)
            {
                l_liste_xml_nodes_customizationid = null;
                l_liste_xml_nodes_customizationid = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(
                            l_liste_xml_nodes, "customizationid");
                l_anzahl_2 = 0;
                l_anzahl_2 = l_liste_xml_nodes_customizationid.Count;
                if (l_anzahl_2 > 0)
                {
                    foreach (XmlNode l_xml_node_loop in l_liste_xml_nodes_customizationid)
                    {
                        l_entfernen = false;
                        // The same process control object receives each customizationid node in
                        // turn, so later nodes are read into the object that earlier ones already
                        // filled.
                        l_entfernen = p_BG_00_INVOICE.BG_02_PROCESS_CONTROL.p_f_analysieren(l_xml_node_loop);
                        if (l_entfernen)
                        {
                            // Rejected customizationid nodes stay in the list for later steps.
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_entfernen, l_liste_xml_nodes, l_xml_node_loop);
                        }
                    }
                }
            }

			if (l_anzahl_1 == 1)
            {
                l_xml_node = null;
                l_xml_node = l_liste_nodes[0];
                l_entfernen = false;
                l_entfernen = p_BG_00_INVOICE.BG_02_PROCESS_CONTROL.p_f_analysieren(l_xml_node);
                if (l_entfernen)
                {
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_entfernen, l_liste_xml_nodes, l_xml_node);
                }
            }
            else if (l_anzahl_1 > 1)
            {
                l_anzahl_2 = 0;
                l_anzahl_2 = l_liste_nodes.Count;
                if (l_anzahl_2 > 0)
                {
                    foreach (XmlNode l_xml_node_loop in l_liste_nodes)
                    {
                        // With several matches, only the first node whose parent name contains
                        // "invoice" is read. The loop ends after that node whether it was accepted
                        // or not.
                        if (!(l_xml_node_loop.ParentNode.LocalName.ToLower().Contains("invoice")))
                        {
                            continue;
                        }

                        l_entfernen = false;
                        l_entfernen = p_BG_00_INVOICE.BG_02_PROCESS_CONTROL.p_f_analysieren(l_xml_node_loop);
                        if (l_entfernen)
                        {
                            cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_entfernen, l_liste_xml_nodes, l_xml_node_loop);
                        }
                        break;
                    }
                }
            }
			l_liste_nodes = null;
			l_xml_node = null;
		} // internal void p_v_processcontrol(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)

		/// <summary>
		/// Reads preceding invoice references from billingreference nodes, or from
		/// invoicedocumentreference nodes when there are none.
		/// </summary>
		internal void p_v_billingreference(cls_BG_00_INVOICE p_BG_00_INVOICE, 
				List<XmlNode> l_liste_xml_nodes)
		{
			cls_startwerte.p_v_default();

			cls_BG_03_PRECEDING_INVOICE_REFERENCE l_BG_03_PRECEDING_INVOICE_REFERENCE = null;
			List<XmlNode> l_liste_nodes = null;
            List<XmlNode> l_liste_xml_nodes_removing = null;
            bool l_hinzufuegen = false;
            int l_anzahl_1 = 0;
            int l_anzahl_2 = 0;

            l_liste_xml_nodes_removing = null;
            l_liste_xml_nodes_removing = new List<XmlNode>();

			l_liste_nodes = null;
            l_liste_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(
                        l_liste_xml_nodes, "billingreference");

            l_anzahl_1 = 0;
			l_anzahl_1 = l_liste_nodes.Count;
			if (l_anzahl_1 > 0)
            {
                // "billingreference" nodes take priority. "invoicedocumentreference" is only
                // searched when none are found.
                foreach (XmlNode l_xml_node in l_liste_nodes)
                {
                    l_BG_03_PRECEDING_INVOICE_REFERENCE = null;
                    l_BG_03_PRECEDING_INVOICE_REFERENCE = new cls_BG_03_PRECEDING_INVOICE_REFERENCE(this);

                    l_hinzufuegen = false;
                    // Each reference object decides from its node whether to be added; rejected
                    // nodes add nothing to the invoice.
                    l_hinzufuegen = l_BG_03_PRECEDING_INVOICE_REFERENCE.p_f_analysieren(l_xml_node);
                    if (l_hinzufuegen)
                    {
                        p_BG_00_INVOICE.p_liste_BG_03_PRECEDING_INVOICE_REFERENCE.Add(
                                l_BG_03_PRECEDING_INVOICE_REFERENCE);
                        l_liste_xml_nodes_removing.Add(l_xml_node);
                    }
                }
            }
            else if (l_anzahl_1 == 0)
            {
                l_liste_nodes = null;
                // The fallback runs only when no billingreference node matched at all;
                // billingreference nodes that were all rejected do not lead to it.
                l_liste_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(
                            l_liste_xml_nodes, "invoicedocumentreference");
                l_anzahl_1 = 0;
                l_anzahl_1 = l_liste_nodes.Count;
                if (l_anzahl_1 > 0)
                {
                    foreach (XmlNode l_xml_node in l_liste_nodes)
                    {
                        l_BG_03_PRECEDING_INVOICE_REFERENCE = null;
                        l_BG_03_PRECEDING_INVOICE_REFERENCE = new cls_BG_03_PRECEDING_INVOICE_REFERENCE(this);

                        l_hinzufuegen = false;
                        l_hinzufuegen = l_BG_03_PRECEDING_INVOICE_REFERENCE.p_f_analysieren(l_xml_node);
                        if (l_hinzufuegen)
                        {
                            p_BG_00_INVOICE.p_liste_BG_03_PRECEDING_INVOICE_REFERENCE.Add(
                                    l_BG_03_PRECEDING_INVOICE_REFERENCE);
                            l_liste_xml_nodes_removing.Add(l_xml_node);
                        }
                    }
                }
            }
            l_anzahl_2 = 0;
			l_anzahl_2 = l_liste_xml_nodes_removing.Count;
			if (l_anzahl_2 > 0)
            {
                // The nodes are removed from l_liste_nodes, the list of matches. l_liste_xml_nodes
                // keeps them.
                foreach (XmlNode l_xml_node in l_liste_xml_nodes_removing)
                {
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, l_liste_nodes, l_xml_node);
                }
            }
            l_BG_03_PRECEDING_INVOICE_REFERENCE = null;
			l_liste_nodes = null;
			l_liste_xml_nodes_removing = null;
		} // internal void p_v_billingreference(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)


		/// <summary>
		/// Reads the seller party through BG_04_SELLER from the node whose name contains
		/// l_suchtext.
		/// </summary>
		internal void p_v_supplier(cls_BG_00_INVOICE p_BG_00_INVOICE,
		            List<XmlNode> l_liste_xml_nodes, string l_suchtext)
		{
			cls_startwerte.p_v_default();

			List<XmlNode> l_liste_sellertradepartys = null;
			XmlNode l_xml_node_sellertradeparty = null;
			int l_anzahl_1 = 0;
            bool l_entfernen = false;

			l_liste_sellertradepartys = null;
            l_liste_sellertradepartys = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(
                            l_liste_xml_nodes, l_suchtext);

            l_anzahl_1 = 0;
			l_anzahl_1 = l_liste_sellertradepartys.Count;
			// As with the other parties, the seller is only read when exactly one node matches.
			// With zero or several matches, the seller stays empty.
			if (l_anzahl_1 == 1)
			{
				l_xml_node_sellertradeparty = null;
				l_xml_node_sellertradeparty = l_liste_sellertradepartys[0];
                l_entfernen = false;
                // The seller node leaves the list only when the seller analysis reports it as
                // used.
                l_entfernen = p_BG_00_INVOICE.BG_04_SELLER.p_f_analysieren(l_xml_node_sellertradeparty);
                if (l_entfernen)
                {
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_entfernen, l_liste_xml_nodes, l_xml_node_sellertradeparty);
				}
			}
			l_liste_sellertradepartys = null;
			l_xml_node_sellertradeparty = null;
		} // internal void p_v_supplier(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)

		internal void p_v_customer(cls_BG_00_INVOICE p_BG_00_INVOICE,
            List<XmlNode> l_liste_xml_nodes, string l_suchtext)
		{
			cls_startwerte.p_v_default();

			List<XmlNode> l_liste_customertradepartys = null;
			XmlNode l_xml_node_customertradeparty = null;
			int l_anzahl_1 = 0;
			bool l_loeschen = false;

			l_liste_customertradepartys = null;
            l_liste_customertradepartys = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(
                    l_liste_xml_nodes, l_suchtext);
			
			l_anzahl_1 = 0;
			l_anzahl_1 = l_liste_customertradepartys.Count;
			if (l_anzahl_1 == 1)
			{
				l_xml_node_customertradeparty = null;
				l_xml_node_customertradeparty = l_liste_customertradepartys[0];
                l_loeschen = false;
                // As with the seller, the buyer node leaves the list only when BG_07_BUYER reports
                // that it was used.
                l_loeschen = p_BG_00_INVOICE.BG_07_BUYER.p_f_analysieren(l_xml_node_customertradeparty);
                if (l_loeschen)
                {
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_loeschen, l_liste_xml_nodes, l_xml_node_customertradeparty);
                }
			}
			l_liste_customertradepartys = null;
			l_xml_node_customertradeparty = null;
		} // internal void p_v_customer(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)

		internal void p_v_payee(cls_BG_00_INVOICE p_BG_00_INVOICE,
		    List<XmlNode> l_liste_xml_nodes)
		{
			cls_startwerte.p_v_default();

            List<XmlNode> l_liste_payeepartys = null;
            XmlNode l_xml_node_payeeparty = null;
			int l_anzahl_1 = 0;
            bool l_loeschen = false;

            l_liste_payeepartys = null;
            // A contains-search for payee; with zero or several matches the payee is not read.
            l_liste_payeepartys = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(
                    l_liste_xml_nodes, "payee");

            l_anzahl_1 = 0;
			l_anzahl_1 = l_liste_payeepartys.Count;
			// The "payee" node is read into BG_10_PAYEE and the "invoicee" node into
			// BG_11_INVOICEE.
			if (l_anzahl_1 == 1)
			{
				l_xml_node_payeeparty = null;
                l_xml_node_payeeparty = l_liste_payeepartys[0];
                l_loeschen = false;
                l_loeschen = p_BG_00_INVOICE.BG_10_PAYEE.p_f_analysieren(l_xml_node_payeeparty);
                if (l_loeschen)
                {
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_loeschen, l_liste_xml_nodes, l_xml_node_payeeparty);
                }
                p_BG_00_INVOICE.BG_10_PAYEE = p_BG_00_INVOICE.BG_10_PAYEE;
            }
            l_liste_payeepartys = null;
            // The invoicee search runs whether or not a payee was found, on the list as it is
            // after any payee removal.
            l_liste_payeepartys = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(
                    l_liste_xml_nodes, "invoicee");

            l_anzahl_1 = 0;
			l_anzahl_1 = l_liste_payeepartys.Count;
			if (l_anzahl_1 == 1)
			{
				l_xml_node_payeeparty = null;
				l_xml_node_payeeparty = l_liste_payeepartys[0];
                l_loeschen = false;
                l_loeschen = p_BG_00_INVOICE.BG_11_INVOICEE.p_f_analysieren(l_xml_node_payeeparty);
                if (l_loeschen)
                {
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_loeschen, l_liste_xml_nodes, l_xml_node_payeeparty);
                }
			}
			l_liste_payeepartys = null;
			l_xml_node_payeeparty = null;
		} // internal void p_v_payee(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)

		internal void p_v_taxrepresentativeparty(cls_BG_00_INVOICE p_BG_00_INVOICE,
		    List<XmlNode> l_liste_xml_nodes)
		{
			cls_startwerte.p_v_default();

			List<XmlNode> l_liste_taxrepresentativepartys = null;
            XmlNode l_xml_node_taxrepresentativeparty = null;
			int l_anzahl_1 = 0;
            bool l_loeschen = false;

            l_liste_taxrepresentativepartys = null;
            // Only the name taxrepresentativetradeparty is searched, and only a single match is
            // read.
            l_liste_taxrepresentativepartys = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(
                        l_liste_xml_nodes, "taxrepresentativetradeparty");

            l_anzahl_1 = 0;
			l_anzahl_1 = l_liste_taxrepresentativepartys.Count;
			if (l_anzahl_1 == 1)
			{
				l_xml_node_taxrepresentativeparty = null;
				l_xml_node_taxrepresentativeparty = l_liste_taxrepresentativepartys[0];
                l_loeschen = false;
                l_loeschen = p_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.p_f_analysieren(l_xml_node_taxrepresentativeparty);
                if (l_loeschen)
                {
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_loeschen, l_liste_xml_nodes, l_xml_node_taxrepresentativeparty);
                }
			}
			l_liste_taxrepresentativepartys = null;
			l_xml_node_taxrepresentativeparty = null;
		} // internal void p_v_taxrepresentativeparty(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)

		/// <summary>
		/// Reads the delivery information from the single node whose name ends with l_suchtext.
		/// </summary>
		internal void p_v_delivery(cls_BG_00_INVOICE p_BG_00_INVOICE, 
				List<XmlNode> l_liste_xml_nodes, string l_suchtext)
		{
			cls_startwerte.p_v_default();

			List<XmlNode> l_liste_deliverys = null;
			XmlNode l_xml_node_shiptotradeparty = null;
			int l_anzahl_1 = 0;
            bool l_erledigt = false;

			l_liste_deliverys = null;
            // Matches on the end of the node name, so only nodes whose names end with the search
            // text count.
            l_liste_deliverys = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(
                        l_liste_xml_nodes, l_suchtext);

            l_anzahl_1 = 0;
			l_anzahl_1 = l_liste_deliverys.Count;
			if (l_anzahl_1 == 1)
			{
				l_xml_node_shiptotradeparty = null;
				l_xml_node_shiptotradeparty = l_liste_deliverys[0];
				l_erledigt = false;
				// The same BG_13_DELIVERY_INFORMATION object also receives the single period node
				// in p_v_period.
				l_erledigt = p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.p_f_analysieren(l_xml_node_shiptotradeparty);
                if (l_erledigt)
                {
					cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_erledigt, l_liste_xml_nodes, l_xml_node_shiptotradeparty);
				}
			}
			l_liste_deliverys = null;
			l_xml_node_shiptotradeparty = null;
		} // internal void p_v_delivery(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)

		internal void p_v_period(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)
		{
			cls_startwerte.p_v_default();

			List<XmlNode> l_liste_nodes = null;
			XmlNode l_xml_node = null;
            int l_anzahl_1 = 0;
            int l_anzahl_2 = 0;
            bool l_erledigt = false;

            l_liste_nodes = null;
            // The contains-search also matches longer names that include period, so every such
            // node in the list counts toward l_anzahl_1.
            l_liste_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(
                    l_liste_xml_nodes, "period");

            l_anzahl_1 = 0;
            l_anzahl_1 = l_liste_nodes.Count;
            if (l_anzahl_1 == 1)
			{
				l_xml_node = null;
				l_xml_node = l_liste_nodes[0];
				l_erledigt = false;
				// A single "period" node is read into the delivery information.
				l_erledigt = p_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.p_f_analysieren(l_xml_node);
				if (l_erledigt)
                {
					cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_erledigt, l_liste_xml_nodes, l_xml_node);
				}
            }
            else if (l_anzahl_1 > 1)
            {
                // hier nur die "period" im Parent-node "invoice" löschen
                l_anzahl_2 = 0;
                l_anzahl_2 = l_liste_nodes.Count;
                if (l_anzahl_2 > 0)
                {
                    cls_meldungen.p_v_hier_noch_mal_pruefen();
                    foreach (XmlNode l_xml_node_loop in l_liste_nodes)
                    {
                        // With several period nodes, only the first one whose parent is named
                        // exactly "invoice" is removed. It is not read, and no other period node
                        // is read either.
                        if (!(l_xml_node_loop.ParentNode.LocalName.ToLower() == "invoice"))
                        {
                            continue;
                        }
                        // The node is removed with List.Remove directly, without cls_xml_code.
                        l_liste_xml_nodes.Remove(l_xml_node_loop);
                        break;
                    }
                }
            }
			l_liste_nodes = null;
			l_xml_node = null;
		} // internal void p_v_period(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)

		/// <summary>
		/// Reads every node whose name ends with l_suchtext as a payment instruction; accepted ones
		/// are added and their nodes removed from the main list after the loop.
		/// </summary>
		internal void p_v_paymentmeans(cls_BG_00_INVOICE p_BG_00_INVOICE, 
				List<XmlNode> l_liste_xml_nodes, string l_suchtext)
		{
			cls_startwerte.p_v_default();

			cls_BG_16_PAYMENT_INSTRUCTION l_BG_16_PAYMENT_INSTRUCTION = null;
			List<XmlNode> l_liste_xml_nodes_paymentmeans = null;
            List<XmlNode> l_liste_xml_nodes_removing = null;
			int l_anzahl_1 = 0;
			bool l_erfolgreich = false;

			l_liste_xml_nodes_paymentmeans = null;
            // Each match on the end of the name becomes its own payment instruction, numbered by
            // the current list count.
            l_liste_xml_nodes_paymentmeans = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(
                        l_liste_xml_nodes, l_suchtext);

			l_anzahl_1 = 0;
			l_anzahl_1 = l_liste_xml_nodes_paymentmeans.Count;
			if (l_anzahl_1 > 0)
			{
				l_liste_xml_nodes_removing = null;
                l_liste_xml_nodes_removing = new List<XmlNode>();
                foreach (XmlNode l_xml_node_paymentmeans in l_liste_xml_nodes_paymentmeans)
				{
					l_BG_16_PAYMENT_INSTRUCTION = null;
                    l_BG_16_PAYMENT_INSTRUCTION = new cls_BG_16_PAYMENT_INSTRUCTION(this);
					l_erfolgreich = false;
					// The current count numbers the instructions from 0 in the order they are
					// accepted. Example: three accepted nodes get 0, 1 and 2.
					l_erfolgreich = l_BG_16_PAYMENT_INSTRUCTION.p_f_analysieren(
								l_xml_node_paymentmeans, p_BG_00_INVOICE.p_liste_BG_16_PAYMENT_INSTRUCTIONS.Count);
                    if (l_erfolgreich)
					{
						p_BG_00_INVOICE.p_liste_BG_16_PAYMENT_INSTRUCTIONS.Add(
                                l_BG_16_PAYMENT_INSTRUCTION);

						l_liste_xml_nodes_removing.Add(l_xml_node_paymentmeans);
                    }
                }
                foreach (XmlNode l_xml_node in l_liste_xml_nodes_removing)
				{
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, l_liste_xml_nodes, l_xml_node);
                }
            }
			l_BG_16_PAYMENT_INSTRUCTION = null;
			l_liste_xml_nodes_paymentmeans = null;
		} // internal void p_v_paymentmeans(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)

		/// <summary>
		/// Sorts each node whose name ends with allowancecharge, by its indicator text, into
		/// document-level allowances and charges.
		/// </summary>
		internal void p_v_allowancecharge(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)
		{
			cls_startwerte.p_v_default();

            cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE l_BG_20_DOCUMENT_LEVEL_ALLOWANCE = null;
            cls_BG_21_DOCUMENT_LEVEL_CHARGE l_BG_21_DOCUMENT_LEVEL_CHARGE = null;
            List<XmlNode> l_liste_xml_nodes_allowancecharge1;
            XmlNode l_xml_node_loop2 = null;
            int l_anzahl_2 = 0;
            bool l_erledigt = false;

            l_liste_xml_nodes_allowancecharge1 = null;
            // Any node still in the list whose name ends with allowancecharge matches, whatever
            // its depth in the document.
            l_liste_xml_nodes_allowancecharge1 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_ends_with_v2(
                        l_liste_xml_nodes, "allowancecharge");

            l_anzahl_2 = 0;
            l_anzahl_2 = l_liste_xml_nodes_allowancecharge1.Count;
            if (l_anzahl_2 > 0)
            {
                foreach (XmlNode l_xml_node_loop1 in l_liste_xml_nodes_allowancecharge1)
                {
                    cls_meldungen.p_v_hier_noch_mal_pruefen();

                    l_xml_node_loop2 = null;
                    // The recursive search looks below the allowance or charge node for a name
                    // containing indicator.
                    l_xml_node_loop2 = cls_xml_analyse.p_f_xml_node_aus_node_contains_rekursiv(
                            l_xml_node_loop1, "indicator");
                    if (l_xml_node_loop2 != null)
                    {
                        // The comparison is exact and case-sensitive. Only "false" (allowance) and
                        // "true" (charge) are handled; any other indicator text, or a missing
                        // indicator, leaves the node unread.
                        if (l_xml_node_loop2.InnerText == "false")
                        {
                            l_BG_20_DOCUMENT_LEVEL_ALLOWANCE = null;
                            // 20 and 21 mark the document-level allowance or charge. The null
                            // argument means there is no parent line.
                            l_BG_20_DOCUMENT_LEVEL_ALLOWANCE = new cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE(this, null, 20);

                            l_erledigt = false;
                            // Allowances are numbered from 0 in the order accepted; charges keep
                            // their own separate count.
                            l_erledigt = l_BG_20_DOCUMENT_LEVEL_ALLOWANCE.p_f_analysieren(
                                        l_xml_node_loop1, p_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count,
                                        0);

                            if (l_erledigt)
                            {
                                p_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Add(
                                        l_BG_20_DOCUMENT_LEVEL_ALLOWANCE);
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_erledigt, l_liste_xml_nodes, l_xml_node_loop1);
                            }
                        }
                        else if (l_xml_node_loop2.InnerText == "true")
                        {
                            l_BG_21_DOCUMENT_LEVEL_CHARGE = null;
                            l_BG_21_DOCUMENT_LEVEL_CHARGE = new cls_BG_21_DOCUMENT_LEVEL_CHARGE(this, null, 21);

                            l_erledigt = false;
                            l_erledigt = l_BG_21_DOCUMENT_LEVEL_CHARGE.p_f_analysieren(
                                        l_xml_node_loop1, p_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count,
                                        0);

                            if (l_erledigt)
                            {
                                p_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Add(
                                        l_BG_21_DOCUMENT_LEVEL_CHARGE);
                                cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_erledigt, l_liste_xml_nodes, l_xml_node_loop1);
                            }
                        }
                    }
                }
            }
            l_liste_xml_nodes_allowancecharge1 = null;
            l_xml_node_loop2 = null;
        } // internal void p_v_allowancecharge(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)

        /// <summary>
        /// Reads the document totals from the single node whose name contains l_suchtext.
        /// </summary>
        internal void p_v_legalmonetarytotal(cls_BG_00_INVOICE p_BG_00_INVOICE, 
				List<XmlNode> l_liste_xml_nodes, string l_suchtext)
		{
			cls_startwerte.p_v_default();

			List<XmlNode> l_liste_xml_nodes_legalmonetarytotal = null;
			XmlNode l_xml_node = null;
			int l_anzahl_1 = 0;
			bool l_erledigt = false;

			l_liste_xml_nodes_legalmonetarytotal = null;
            l_liste_xml_nodes_legalmonetarytotal = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(
                    l_liste_xml_nodes, l_suchtext);

			l_anzahl_1 = 0;
			l_anzahl_1 = l_liste_xml_nodes_legalmonetarytotal.Count;
			if (l_anzahl_1 == 1)
			{
				l_xml_node = null;
				l_xml_node = l_liste_xml_nodes_legalmonetarytotal[0];
				l_erledigt = false;
                // The totals node leaves the list only when BG_22_DOCUMENT_TOTALS reports it as
                // used.
                l_erledigt = p_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.p_f_analysieren(l_xml_node);
                if (l_erledigt)
                {
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_erledigt, l_liste_xml_nodes, l_xml_node);
                }
            }
			l_liste_xml_nodes_legalmonetarytotal = null;
			l_xml_node = null;
		} // internal void p_v_legalmonetarytotal(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)

		/// <summary>
		/// Reads each taxtotal node with at least two child nodes as one VAT breakdown.
		/// </summary>
		internal void p_v_taxtotal(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)
		{
			cls_startwerte.p_v_default();

			cls_BG_23_VAT_BREAKDOWN l_BG_23_taxtotals = null;
			List<XmlNode> l_liste_xml_nodes_taxtotal = null;
            List<XmlNode> l_liste_xml_nodes_removing = null;
			int l_anzahl_1 = 0;
            bool l_erfolgreich = false;

            l_liste_xml_nodes_taxtotal = null;
            l_liste_xml_nodes_taxtotal = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(
                        l_liste_xml_nodes, "taxtotal");

            l_anzahl_1 = 0;
			l_anzahl_1 = l_liste_xml_nodes_taxtotal.Count;
			if (l_anzahl_1 > 0)
            {
                l_liste_xml_nodes_removing = null;
                l_liste_xml_nodes_removing = new List<XmlNode>();
                foreach (XmlNode l_xml_node_taxtotal in l_liste_xml_nodes_taxtotal)
                {
                    // The contains-search can also return nodes whose own name does not contain
                    // "taxtotal". Those are skipped.
                    if (!(l_xml_node_taxtotal.LocalName.ToLower().Contains("taxtotal")))
					{
						continue;
					}

					// der Node beinhaltet nur das SchlüsselAttribut (taxamount), der taxtotal
					// taucht aber auch im subtaxtotal wieder auf, deswegen NICHT verarbeiten
					if (l_xml_node_taxtotal.ChildNodes.Count < 2)
					{
						continue;
					}

					l_BG_23_taxtotals = null;
                    l_BG_23_taxtotals = new cls_BG_23_VAT_BREAKDOWN(this);
					l_erfolgreich = false;
					// Breakdowns are numbered from 0 in the order they are accepted.
					l_erfolgreich = l_BG_23_taxtotals.p_f_analysieren(
									l_xml_node_taxtotal, p_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Count);
					if (l_erfolgreich)
					{
						p_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Add(
                                l_BG_23_taxtotals);
						l_liste_xml_nodes_removing.Add(l_xml_node_taxtotal);
                    }
                }
                foreach (XmlNode l_xml_node in l_liste_xml_nodes_removing)
                {
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, l_liste_xml_nodes, l_xml_node);
                }
            }
			l_BG_23_taxtotals = null;
			l_liste_xml_nodes_taxtotal = null;
		} // internal void p_v_taxtotal(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)

		/// <summary>
		/// Reads every invoiceline node, or creditnoteline for a Gutschriftanzeige, as a top-level
		/// invoice line.
		/// </summary>
		internal void p_v_invoiceline(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)
		{
			cls_startwerte.p_v_default();

			cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_line = null;
			List<XmlNode> l_liste_xml_nodes_invoiceline = null;
			int l_anzahl_1 = 0;
            bool l_erledigt = false;

            l_liste_xml_nodes_invoiceline = null;
            // The contains-search also returns nodes that merely include invoiceline in their
            // name; the loop below filters them by exact name.
            l_liste_xml_nodes_invoiceline = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(
                        l_liste_xml_nodes, "invoiceline");

            l_anzahl_1 = 0;
			l_anzahl_1 = l_liste_xml_nodes_invoiceline.Count;

			// "creditnoteline" is only searched for a Gutschriftanzeige, and only when no
			// "invoiceline" node exists at all.
			if (l_anzahl_1 == 0)
            {
                if (p_BG_00_INVOICE.p_en_invoice_type == pc_enum.invoice_type.Gutschriftanzeige)
                {
                    l_liste_xml_nodes_invoiceline = null;
                    l_liste_xml_nodes_invoiceline = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(
                                l_liste_xml_nodes, "creditnoteline");
                    l_anzahl_1 = 0;
                    l_anzahl_1 = l_liste_xml_nodes_invoiceline.Count;
                }
            }
            if (l_anzahl_1 > 0)
			{
				foreach (XmlNode l_xml_node_loop in l_liste_xml_nodes_invoiceline)
				{
                    if (p_BG_00_INVOICE.p_en_invoice_type == pc_enum.invoice_type.Gutschriftanzeige)
                    {
                        // The contains-search can also return child nodes such as line ids. Only
                        // nodes with exactly the line element name are read as lines.
                        if (l_xml_node_loop.LocalName.ToLower() != "creditnoteline")
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if (l_xml_node_loop.LocalName.ToLower() != "invoiceline")
                        {
                            continue;
                        }
                    }

                    l_BG_25_INVOICE_line = null;
                    l_BG_25_INVOICE_line = new cls_BG_25_INVOICE_LINE(this);
					l_erledigt = false;
                    // The current count numbers lines from 0 in the order they are accepted.
                    l_erledigt = l_BG_25_INVOICE_line.p_f_analysieren(l_xml_node_loop,
                                p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Count, 0);
                    if (l_erledigt)
                    {
                        p_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Add(l_BG_25_INVOICE_line);
                        // The line node leaves the main list only when its analysis succeeds.
                        cls_xml_code.p_v_xml_node_aus_liste_loeschen(l_erledigt, l_liste_xml_nodes, l_xml_node_loop);
                    }
                }
            }
			l_BG_25_INVOICE_line = null;
			l_liste_xml_nodes_invoiceline = null;
		} // internal void p_v_invoiceline(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes)


		#endregion öffentliche Methoden

		#region private Methoden


        internal void alt_pr_v_datenbank_tabelle_befuellen_v2(
            string l_variablenname, object l_wert, object l_klasse_objekt)
        {
            cls_startwerte.p_v_default();

            return;
		} // internal void alt_pr_v_datenbank_tabelle_befuellen_v2(string l_variablenname, object l_wert, object l_klasse_objekt)

        internal void p_v_datenbank_tabelle_befuellen_v3(
            string l_variablenname, object l_wert, object l_klasse_objekt)
        {

        }

        /// <summary>
        /// Fills the data tables in a fixed order: invoice, notes, process control, parties,
        /// delivery, payment, allowances and charges, totals, VAT, documents, lines, third-party
        /// payments and payment terms. The first failure sets the stop flag and ends the pass, so
        /// the tables after it stay unfilled.
        /// </summary>
        internal bool p_f_datenbank_tabellen_befuellen()
        {
            cls_startwerte.p_v_default();

            cls_BG_00_INVOICE l_BG_00_INVOICE = null;
            cls_thread_frm_dgv_simple l_task = null;

            object l_thx = null;

            bool l_befuellt = false;
            bool l_erledigt = false;
            int l_anz_bg_24 = 0;
            int l_anz_bg_16 = 0;
            int l_anz_bg_01 = 0;
            int l_idx_fehler = 0;

            byte i = 0;
            byte j = 0;

            #region Startwerte

            l_thx = l_task;
            l_befuellt = false;

            #endregion Startwerte

            i = 1;
            j = 1;

            // This check loop has no checks and ends after one pass. Only a stop flag that is
            // already set keeps the body below from running.
            while (j == i)
            {
                j++;
            }

            j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                i = 0;
            }

            // j is set back to 1 so that the for loop below can start.
            j = 1;

            // The body runs once because j == i only on the first pass. A break skips all
            // remaining steps.
            for (; j == i; j++)
            {
                l_BG_00_INVOICE = null;
                // If no format was recognized, both branches are skipped and l_BG_00_INVOICE stays
                // null, which stops the pass here.
                if (p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
				{
                    // Only the invoice of the parser that p_f_analysieren chose is written; the
                    // other parser's invoice is not read.
                    l_BG_00_INVOICE = p_xrechnung.p_BG_00_INVOICE;
                }
                else if (p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
				{
                    l_BG_00_INVOICE = p_zugferd.p_BG_00_INVOICE;
                }

                l_idx_fehler++;
                if (l_BG_00_INVOICE == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_erledigt = false;
                // INVOICE has no cls_ prefix, so pr_f_datenbank_tabelle_befuellen looks it up
                // unchanged.
                l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_00_INVOICE, "INVOICE");
                l_idx_fehler++;
                if (!l_erledigt)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_anz_bg_01 = 0;
                foreach (cls_BG_01_INVOICE_NOTE l_BG_01_INVOICE_NOTE in l_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES)
                {
                    l_erledigt = false;
                    // Each note is written with its position as index and parent index 0.
                    l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_01_INVOICE_NOTE, "INVOICE_NOTE", l_anz_bg_01);
                    l_idx_fehler++;
                    if (!l_erledigt)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    l_anz_bg_01++;
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_erledigt = false;
                // Single parts of the invoice are written with index and parent index 0.
                l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_00_INVOICE.BG_02_PROCESS_CONTROL, "PROCESS_CONTROL");
                l_idx_fehler++;
                if (!l_erledigt)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_anz_bg_01 = 0;
                foreach (cls_BG_03_PRECEDING_INVOICE_REFERENCE l_BG_03_PRECEDING_INVOICE_REFERENCE in l_BG_00_INVOICE.p_liste_BG_03_PRECEDING_INVOICE_REFERENCE)
                {
                    l_erledigt = false;
                    l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_03_PRECEDING_INVOICE_REFERENCE, "PRECEDING_INVOICE_REFERENCE", l_anz_bg_01);
                    l_idx_fehler++;
                    if (!l_erledigt)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    l_anz_bg_01++;
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_erledigt = false;
                l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_00_INVOICE.BG_04_SELLER, "SELLER");
                l_idx_fehler++;
                if (!l_erledigt)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_erledigt = false;
                // The nested parts of a party are written right after it, each to its own table,
                // with index and parent index 0.
                l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_00_INVOICE.BG_04_SELLER.BG_05_POSTAL_ADDRESS, "SELLER_POSTAL_ADDRESS");
                l_idx_fehler++;
                if (!l_erledigt)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_erledigt = false;
                l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_00_INVOICE.BG_04_SELLER.BG_06_CONTACT, "SELLER_CONTACT");
                l_idx_fehler++;
                if (!l_erledigt)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_erledigt = false;
                l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_00_INVOICE.BG_07_BUYER, "BUYER");
                l_idx_fehler++;
                if (!l_erledigt)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_erledigt = false;
                l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_00_INVOICE.BG_07_BUYER.BG_08_POSTAL_ADDRESS, "BUYER_POSTAL_ADDRESS");
                l_idx_fehler++;
                if (!l_erledigt)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_erledigt = false;
                l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_00_INVOICE.BG_07_BUYER.BG_09_CONTACT, "BUYER_CONTACT");
                l_idx_fehler++;
                if (!l_erledigt)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_erledigt = false;
                // PAYEE and INVOICEE rows are written whether or not those parties were found in
                // the file; the object's properties decide which cells are filled.
                l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_00_INVOICE.BG_10_PAYEE, "PAYEE");
                l_idx_fehler++;
                if (!l_erledigt)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_erledigt = false;
                l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_00_INVOICE.BG_11_INVOICEE, "INVOICEE");
                l_idx_fehler++;
                if (!l_erledigt)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_erledigt = false;
                l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_00_INVOICE.BG_11_INVOICEE.BG_12_INVOICEE_POSTAL_ADDRESS, "INVOICEE_POSTAL_ADDRESS");
                l_idx_fehler++;
                if (!l_erledigt)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_erledigt = false;
                // The tax representative and its postal address follow the same pattern as seller
                // and buyer.
                l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY, "SELLER_TAX_REPRESENTATIVE_PARTY");
                l_idx_fehler++;
                if (!l_erledigt)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_erledigt = false;
                l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS, "SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS");
                l_idx_fehler++;
                if (!l_erledigt)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_erledigt = false;
                l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION, "DELIVERY_INFORMATION");
                l_idx_fehler++;
                if (!l_erledigt)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_erledigt = false;
                // The invoicing period is written from the delivery information, so a period read
                // in p_v_period lands here.
                l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD, "INVOICING_PERIOD");
                l_idx_fehler++;
                if (!l_erledigt)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_erledigt = false;
                l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS, "DELIVER_TO_ADDRESS");
                l_idx_fehler++;
                if (!l_erledigt)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_anz_bg_16 = 0;
                foreach (cls_BG_16_PAYMENT_INSTRUCTION l_BG_16_PAYMENT_INSTRUCTION in l_BG_00_INVOICE.p_liste_BG_16_PAYMENT_INSTRUCTIONS)
                {
                    l_erledigt = false;
                    // Payment instructions are numbered from 0 and written before their own child
                    // rows.
                    l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_16_PAYMENT_INSTRUCTION, "PAYMENT_INSTRUCTION", l_anz_bg_16);
                    l_idx_fehler++;
                    if (!l_erledigt)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    // Credit transfers are numbered from 0 within each payment instruction, and
                    // their parent index is that instruction's number.
                    l_anz_bg_01 = 0;
                    foreach (cls_BG_17_CREDIT_TRANSFER l_BG_17_CREDIT_TRANSFER in l_BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS)
                    {
                        l_erledigt = false;
                        // Example: the second payment instruction with two credit transfers writes
                        // rows with index 0 and 1, both with parent index 1.
                        l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_17_CREDIT_TRANSFER, "CREDIT_TRANSFER", l_anz_bg_01, l_anz_bg_16);
                        l_idx_fehler++;
                        if (!l_erledigt)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        l_anz_bg_01++;
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    l_erledigt = false;
                    // Each payment instruction has one card and one direct debit row, with index 0
                    // and the instruction's number as parent.
                    l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION, "PAYMENT_CARD_INFORMATION", 0, l_anz_bg_16);
                    l_idx_fehler++;
                    if (!l_erledigt)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    l_erledigt = false;
                    l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_16_PAYMENT_INSTRUCTION.BG_19_DIRECT_DEBIT, "DIRECT_DEBIT", 0, l_anz_bg_16);
                    l_idx_fehler++;
                    if (!l_erledigt)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    // The instruction number only grows after all its child rows are written, so
                    // they all use the same parent value.
                    l_anz_bg_16++;
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_anz_bg_01 = 0;
                // Allowances and charges each number their rows from 0 with parent index 0.
                foreach (cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE l_BG_20_DOCUMENT_LEVEL_ALLOWANCE in l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES)
                {
                    l_erledigt = false;
                    l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_20_DOCUMENT_LEVEL_ALLOWANCE, "DOCUMENT_LEVEL_ALLOWANCE", l_anz_bg_01);
                    l_idx_fehler++;
                    if (!l_erledigt)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    l_anz_bg_01++;
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_anz_bg_01 = 0;
                foreach (cls_BG_21_DOCUMENT_LEVEL_CHARGE l_BG_21_DOCUMENT_LEVEL_CHARGE in l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES)
                {
                    l_erledigt = false;
                    l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_21_DOCUMENT_LEVEL_CHARGE, "DOCUMENT_LEVEL_CHARGE", l_anz_bg_01);
                    l_idx_fehler++;
                    if (!l_erledigt)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    l_anz_bg_01++;
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_erledigt = false;
                // The document totals are one object and are written once with index 0.
                l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS, "DOCUMENT_TOTALS");
                l_idx_fehler++;
                if (!l_erledigt)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_anz_bg_01 = 0;
                foreach (cls_BG_23_VAT_BREAKDOWN l_BG_23_VAT_BREAKDOWN in l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS)
                {
                    l_erledigt = false;
                    l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_23_VAT_BREAKDOWN, "VAT_BREAKDOWN", l_anz_bg_01);
                    l_idx_fehler++;
                    if (!l_erledigt)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    l_anz_bg_24 = 0;
                    foreach (cls_BG_TAXSUBTOTAL l_BG_TAXSUBTOTAL in l_BG_23_VAT_BREAKDOWN.p_liste_TAXSUBTOTALS)
                    {
                        l_erledigt = false;
                        // Sub-totals are numbered from 0 within each VAT breakdown and carry its
                        // number as parent index. Example: the first breakdown's two sub-totals
                        // get 0 and 1 with parent 0.
                        l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_TAXSUBTOTAL, "TAXSUBTOTAL", l_anz_bg_24, l_anz_bg_01);
                        l_idx_fehler++;
                        if (!l_erledigt)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }

                        l_erledigt = false;
                        // The tax category and tax scheme rows are tied to their sub-total by the
                        // sub-total's number, not by the VAT breakdown's number.
                        l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_TAXSUBTOTAL.CLASSIFIED_TAX_CATEGORY, "CLASSIFIED_TAX_CATEGORY", 0, l_anz_bg_24);
                        l_idx_fehler++;
                        if (!l_erledigt)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }

                        l_erledigt = false;
                        // The tax scheme belongs to the tax category, but it is linked to the
                        // sub-total number just like the category.
                        l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_TAXSUBTOTAL.CLASSIFIED_TAX_CATEGORY.TAXSCHEME, "TAXSCHEME", 0, l_anz_bg_24);
                        l_idx_fehler++;
                        if (!l_erledigt)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        l_anz_bg_24++;
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    l_anz_bg_01++;
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_anz_bg_01 = 0;
                // BT-18 references and BG-24 documents both go to the
                // "ADDITIONAL_SUPPORTING_DOCUMENT" table. Each list numbers its rows from 0.
                foreach (cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT in l_BG_00_INVOICE.p_liste_BT_18_ADDITIONAL_REFERENCED_DOCUMENTS)
                {
                    l_erledigt = false;
                    l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT, "ADDITIONAL_SUPPORTING_DOCUMENT", l_anz_bg_01);
                    l_idx_fehler++;
                    if (!l_erledigt)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    l_anz_bg_24 = 0;
                    foreach (cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE l_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE in l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.p_liste_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTES)
                    {
                        l_erledigt = false;
                        // Attributes are numbered from 0 for each document and carry that
                        // document's number as parent index.
                        l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE, "ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE", l_anz_bg_24, l_anz_bg_01);
                        l_idx_fehler++;
                        if (!l_erledigt)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        l_anz_bg_24++;
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    l_anz_bg_01++;
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_anz_bg_01 = 0;
                foreach (cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT in l_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS)
                {
                    l_erledigt = false;
                    l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT, "ADDITIONAL_SUPPORTING_DOCUMENT", l_anz_bg_01);
                    l_idx_fehler++;
                    if (!l_erledigt)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    l_anz_bg_24 = 0;
                    foreach (cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE l_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE in l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.p_liste_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTES)
                    {
                        l_erledigt = false;
                        l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE, "ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE", l_anz_bg_24, l_anz_bg_01);
                        l_idx_fehler++;
                        if (!l_erledigt)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        l_anz_bg_24++;
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    l_anz_bg_01++;
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_anz_bg_01 = 0;
                foreach (cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE in l_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES)
                {
                    l_erledigt = false;
                    // The recursion also counts sub lines in l_anz_bg_01 by ref. The increment
                    // that follows then moves on to the first free number for the next top line.
                    l_erledigt = pr_f_BG_25_INVOICE_LINE_auswerten_rekursiv(l_BG_25_INVOICE_LINE, ref l_anz_bg_01, 0);
                    l_idx_fehler++;
                    if (!l_erledigt)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    l_anz_bg_01++;
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_anz_bg_01 = 0;
                foreach (cls_BG_99_THIRD_PARTY_PAYMENT l_BG_99_THIRD_PARTY_PAYMENT in l_BG_00_INVOICE.p_liste_BG_99_THIRD_PARTY_PAYMENTS)
                {
                    l_erledigt = false;
                    // Third-party payments are numbered from 0 with parent index 0.
                    l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_99_THIRD_PARTY_PAYMENT, "THIRD_PARTY_PAYMENT", l_anz_bg_01);
                    l_idx_fehler++;
                    if (!l_erledigt)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    l_anz_bg_01++;
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_anz_bg_01 = 0;
                foreach (cls_BG_ZAHLUNGSBEDINGUNG l_BG_ZAHLUNGSBEDINGUNG in l_BG_00_INVOICE.p_liste_BG_ZAHLUNGSBEDINGUNGEN)
                {
                    l_erledigt = false;
                    // Payment terms from duedate and paymentterms nodes share one list and
                    // therefore one numbering.
                    l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_ZAHLUNGSBEDINGUNG, "ZAHLUNGSBEDINGUNG", l_anz_bg_01);
                    l_idx_fehler++;
                    if (!l_erledigt)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    l_anz_bg_01++;
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                // Success is only set after every table was written without a stop.
                l_befuellt = true;
            }

            j = 0;
            l_BG_00_INVOICE = null;
            l_thx = null;

            return l_befuellt;
		} // internal bool p_f_datenbank_tabellen_befuellen()

        /// <summary>
        /// Builds one output table for each tabellen_typ except none, in enum order. The column
        /// lists for positions, taxes, allowances and attachments are set below; every other type
        /// uses "Name", "Wert".
        /// </summary>
        internal bool p_f_ausgabetabellen_anlegen_v2()
        {
            cls_startwerte.p_v_default();

            Array l_array_1 = null;
            string[] l_string_1 = null;

            bool l_erfolgreich = false;
            byte i = 0;
            byte j = 0;
            byte k = 0;

            l_erfolgreich = false;
            i = 1;
            j = 1;

            while (j == i)
            {
                j++;
            }

            j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                i = 0;
            }

            k = 1;

            // As in the other methods, the body runs once, and not at all if the stop flag was
            // already set.
            for (; k == i; k++)
            {
                p_liste_ausgabetabellen = null;
                // The list is rebuilt on each call, so tables from an earlier file are not kept.
                p_liste_ausgabetabellen = new cls_liste_cls_tabellen();

                // Enum.GetValues returns the members sorted by their values, which fixes the order
                // of the tables in the list.
                l_array_1 = Enum.GetValues(typeof(pc_enum.tabellen_typ));

                l_string_1 = null;
                l_string_1 = new string[] { "Name", "Wert" };
                foreach (pc_enum.tabellen_typ l_tabellen_typ in l_array_1)
                {
                    if (l_tabellen_typ == pc_enum.tabellen_typ.none)
                    {
                        continue;
                    }

                    if (l_tabellen_typ == pc_enum.tabellen_typ.positionen)
                    {
                        l_string_1 = null;
                        // With eight columns, the two position tables are the widest set here, so
                        // the CSV table gets at least eight columns.
                        l_string_1 = new string[] { "Pos", "ArtikelNr", "Bezeichnung", "Menge", "Einheit", "Einzelpreis", "MwSt", "Gesamtpreis" };
                    }
                    else if (l_tabellen_typ == pc_enum.tabellen_typ.positionen_subpositionen)
                    {
                        l_string_1 = null;
                        l_string_1 = new string[] { "Pos", "ArtikelNr", "Bezeichnung", "Menge", "Einheit", "Einzelpreis", "MwSt", "Gesamtpreis" };
                    }
                    else if (l_tabellen_typ == pc_enum.tabellen_typ.positionen_details)
                    {
                        l_string_1 = null;
                        l_string_1 = new string[] { "Pos", "ArtikelNr", "Bezeichnung", "Beschreibung" };
                    }
                    else if (l_tabellen_typ == pc_enum.tabellen_typ.steuerdetails)
                    {
                        l_string_1 = null;
                        // The tax detail table gets six columns, one per value of a VAT breakdown
                        // row.
                        l_string_1 = new string[] { "Art(Kategorie)", "Warenwert", "Zu/Abschlag", "Basisbetrag", "MwSt", "Steuerbetrag" };
                    }
                    else if (l_tabellen_typ == pc_enum.tabellen_typ.zu_und_abschlaege)
                    {
                        l_string_1 = null;
                        // Allowances and charges share one table with six columns.
                        l_string_1 = new string[] { "Art", "Prozent", "Basisbetrag", "Basismenge", "MwSt", "Betrag" };
                    }
                    else if (l_tabellen_typ == pc_enum.tabellen_typ.anlage_dateien)
                    {
                        l_string_1 = null;
                        // Attachment tables get a single column with an empty name.
                        l_string_1 = new string[] { string.Empty };
                    }

                    // pr_f_tabelle_anlegen names the table after the enum member and adds the
                    // columns in this array's order.
                    p_liste_ausgabetabellen.Add(
                            pr_f_tabelle_anlegen(l_tabellen_typ, l_string_1));

                    // Every table type that set its own column list resets the header to "Name",
                    // "Wert" for the next type. Each type not named above therefore gets the
                    // two-column layout, whatever comes before it in the enum.
                    if (l_string_1.Length != 2)
                    {
                        l_string_1 = null;
                        l_string_1 = new string[] { "Name", "Wert" };
                    }
                }
                l_erfolgreich = true;
            }

            k = 0;

            l_array_1 = null;
            l_string_1 = null;

            return l_erfolgreich;
        } // internal bool p_f_ausgabetabellen_anlegen_v2()

        /// <summary>
        /// Creates only an empty cls_liste_cls_tabellen and adds no tables, inside the same
        /// single-pass loop pattern as p_f_ausgabetabellen_anlegen_v2.
        /// </summary>
        private bool alt_pr_f_ausgabetabellen_anlegen_v1()
        {
            cls_startwerte.p_v_default();

            bool l_erfolgreich = false;
            int l_idx_try = 0;
            byte i = 0;
            byte j = 0;
            byte k = 0;

            l_erfolgreich = false;
            i = 1;
            j = 1;

            while (j == i)
            {
                j++;
            }

            j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                i = 0;
            }

            k = 1;

            while (k == i)
            {
                // ***************************

                #region Tabellen anlegen

                try
                {
                    l_idx_try++;

                    p_liste_ausgabetabellen = null;
                    p_liste_ausgabetabellen = new cls_liste_cls_tabellen();
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false,
                            true, false, l_idx_try + "");
                }

                #endregion Tabellen anlegen

                // ***************************

                l_erfolgreich = true;
                k++;
            }

            k = 0;

            return l_erfolgreich;
        } // private bool alt_pr_f_ausgabetabellen_anlegen_v1()

        /// <summary>
        /// Creates one cls_tabelle of the given type with one text column per name. An error while
        /// adding columns is reported, and the table is still returned, possibly with fewer
        /// columns.
        /// </summary>
        private cls_tabelle pr_f_tabelle_anlegen(pc_enum.tabellen_typ l_tabellentyp, string[] l_spaltennamen)
        {
            cls_tabelle l_tabelle = null;

            int l_idx_try = 0;

            l_tabelle = null;
            l_tabelle = new cls_tabelle();
            // The table name is the enum member's name, so it can be matched against the
            // tabellen_typ later.
            l_tabelle.TableName = Enum.GetName(typeof(pc_enum.tabellen_typ), l_tabellentyp);
            l_tabelle.p_en_tabellen_typ = l_tabellentyp;
            try
            {
                l_idx_try++;
                foreach (string l_spalte in l_spaltennamen)
                {
                    // Columns.Add with a name creates a string column; a duplicate name throws
                    // DuplicateNameException, which the catch below reports.
                    l_tabelle.Columns.Add(l_spalte);
                }
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false,
                        true, false, l_idx_try + "");
            }
            // The table is returned even after an error, so the caller always gets an object.
            return l_tabelle;
        } // private cls_tabelle pr_f_tabelle_anlegen(pc_enum.tabellen_typ l_tabellentyp, string[] l_spaltennamen)

        /// <summary>
        /// Returns an empty table with as many unnamed columns as the widest output table has, and
        /// stores that width in p_max_anzahl_spalten_ausgabetabellen. If there are no output
        /// tables, the result has no columns and the width is 0.
        /// </summary>
        private DataTable pr_f_dt_fuer_csv_ausgabe_vorbereiten()
        {
            DataTable l_dt_positionen = null;
            int l_anz_max = 0;
            int l_anz_1 = 0;
            int l_idx_2 = 0;

            l_anz_max = 0;
            l_anz_1 = 0;
            // p_liste_ausgabetabellen must already exist; it is read here without a null check.
            l_anz_1 = p_liste_ausgabetabellen.Count;
            if (l_anz_1 > 0)
            {
                foreach (DataTable l_dt_vorhanden in p_liste_ausgabetabellen)
                {
                    // Only the column count is taken; names and types of the output tables are not
                    // carried over.
                    if (l_dt_vorhanden.Columns.Count > l_anz_max)
                    {
                        l_anz_max = l_dt_vorhanden.Columns.Count;
                    }
                }
            }
            l_dt_positionen = null;
            l_dt_positionen = new DataTable();

            l_idx_2 = 0;
            // The CSV table is as wide as the widest output table. If the position tables, with 8
            // columns, are the widest, every CSV row has 8 cells and
            // p_max_anzahl_spalten_ausgabetabellen is 8.
            for (l_idx_2 = 0; l_idx_2 < l_anz_max; l_idx_2++)
            {
                // Columns.Add() without arguments gives default names Column1, Column2 and so on,
                // with string type.
                l_dt_positionen.Columns.Add();
            }
            l_idx_2 = 0;

            p_max_anzahl_spalten_ausgabetabellen = l_anz_max;

            return l_dt_positionen;
        } // private DataTable pr_f_dt_fuer_csv_ausgabe_vorbereiten()

        /// <summary>
        /// Example: a root with child A, which holds B, followed by child C, adds A, B and C in
        /// that order; l_xml_node itself is not added, and the recursion goes as deep as the
        /// elements are nested.
        /// </summary>
        private void pr_v_nodes_analyse(List<XmlNode> l_liste_xml_nodes, XmlNode l_xml_node)
        {
            // Adds every element below the node, parent before child, in document order. Text,
            // comments and other nodes are skipped.
            cls_startwerte.p_v_default();

            int l_anzahl_2 = 0;

            l_anzahl_2 = 0;
            l_anzahl_2 = l_xml_node.ChildNodes.Count;
            if (l_anzahl_2 > 0)
            {
                foreach (XmlNode l_xml_node_loop in l_xml_node.ChildNodes)
                {
                    if (!(l_xml_node_loop.NodeType == XmlNodeType.Element))
                    {
                        continue;
                    }
                    l_liste_xml_nodes.Add(l_xml_node_loop);
                    // The recursive call comes right after the add, which keeps each parent ahead
                    // of its children.
                    pr_v_nodes_analyse(l_liste_xml_nodes, l_xml_node_loop);
                }
            }
        } // private void pr_v_nodes_analyse(List<XmlNode> l_liste_xml_nodes, XmlNode node)

        /// <summary>
        /// Adds one row per embedded document to p_dt_enthaltene_dateien, with a file name and a
        /// description, and shows one warning if any document has no content bytes.
        /// </summary>
        private void pr_v_enthaltene_dateien(List<cls_BG_24_spez> l_liste)
        {
            cls_startwerte.p_v_default();

            string l_dateiname = null;
            string l_beschreibung = null;
            int l_idx_1 = 0;
            int l_anz_1 = 0;
            bool l_erledigt = false;
            
            l_erledigt = false;
            l_anz_1 = 0;
            // l_liste must not be null; an empty list adds no rows and shows no warning.
            l_anz_1 = l_liste.Count;
            if (l_anz_1 > 0)
            {
                foreach (cls_BG_24_spez l_BG_24_spez_in_liste in l_liste)
                {
                    l_dateiname = null;
                    l_idx_1 = 0;
                    l_idx_1 = l_BG_24_spez_in_liste.ADDITIONAL_SUPPORTING_DOCUMENT.p_liste_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTES.Count;
                    if (l_idx_1 > 0)
                    {
                        foreach (cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE l_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE in l_BG_24_spez_in_liste.ADDITIONAL_SUPPORTING_DOCUMENT.p_liste_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTES)
                        {
                            // The attribute name is compared without regard to case. If there is
                            // no "filename" attribute, the document reference is used as the file
                            // name.
                            if (l_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE.attribute_name.ToLower() == "filename")
                            {
                                // The first filename attribute wins; later ones are ignored.
                                l_dateiname = l_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE.attribute_value;
                                break;
                            }
                        }
                    }
                    if (string.IsNullOrEmpty(l_dateiname))
                    {
                        // If the reference is empty too, the file name cell stays empty.
                        l_dateiname = l_BG_24_spez_in_liste.ADDITIONAL_SUPPORTING_DOCUMENT.supporting_document_reference;
                    }

                    l_beschreibung = string.Empty;
                    // The description is the name and the document description joined by " - ", or
                    // whichever one is present.
                    if (!string.IsNullOrEmpty(
                            l_BG_24_spez_in_liste.ADDITIONAL_SUPPORTING_DOCUMENT.zgf_name))
                    {
                        l_beschreibung = l_BG_24_spez_in_liste.ADDITIONAL_SUPPORTING_DOCUMENT.zgf_name;
                    }

                    if (!string.IsNullOrEmpty(
                            l_BG_24_spez_in_liste.ADDITIONAL_SUPPORTING_DOCUMENT.supporting_document_description))
                    {
                        if (!string.IsNullOrEmpty(l_beschreibung))
                        {
                            l_beschreibung = l_beschreibung + " - " +
                                    l_BG_24_spez_in_liste.ADDITIONAL_SUPPORTING_DOCUMENT.supporting_document_description;
                        }
                        else
                        {
                            l_beschreibung =
                                    l_BG_24_spez_in_liste.ADDITIONAL_SUPPORTING_DOCUMENT.supporting_document_description;
                        }
                    }
                    // The values go in the column order set in p_f_initialisieren(string): file
                    // name, then description.
                    p_dt_enthaltene_dateien.Rows.Add(new object[] {
                        l_dateiname, l_beschreibung });

                    // One warning is shown after the loop if any entry has no content bytes,
                    // however many such entries there are.
                    if (l_BG_24_spez_in_liste.p_bytes == null)
                    {
                        l_erledigt = true;
                    }
                }
            }
            if (l_erledigt)
            {
                cls_msgbox.p_f_frm_msgbox_warnung_ok(
                        "Die Rechnung enthält Dokumente bzw Dateien,\r\nd" +
                        "ie nicht korrekt erkannt wurden!", false);
            }
            return;
        } // private void pr_v_enthaltene_dateien(List<cls_BG_24_spez> l_liste)

        /// <summary>
        /// Adds one row to the data table named by l_tabellenname and fills every column whose name
        /// matches a property of l_klasse. "index" and "parent_index" are special columns that take
        /// the given numbers. Returns false if the object is null, the table is missing, or a value
        /// cannot be written.
        /// </summary>
        private bool pr_f_datenbank_tabelle_befuellen(object l_klasse, string l_tabellenname,
                    int l_index = 0, int l_parent_index = 0)
        {
            cls_startwerte.p_v_default();

            DataTable l_datatable = null;
            Type l_type_obj = null;
            Type l_type_col = null;
            PropertyInfo l_propertyInfo = null;
            BindingFlags l_BindingFlags = BindingFlags.Default;
            string l_string_1 = null;
            string l_spaltenname = null;
            int l_anzahl_rows = 0;
            bool l_erfolgreich = false;
            bool l_befuellt = false;
            int l_idx_try = 0;
            int l_idx_fehler = 0;
            byte i = 0;
            byte j = 0;
            byte k = 0;

            l_erfolgreich = false;
            i = 1;
            j = 1;

            while (j == i)
            {
                l_idx_fehler++;
                // A null object ends this call and, through the stop flag, the caller's pass as
                // well.
                if (l_klasse == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_idx_fehler++;
                if (string.IsNullOrEmpty(l_tabellenname))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                j++;
            }

            j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                i = 0;
            }

            k = 1;

            while (k == i)
            {
                // ***************************

                l_type_obj = null;
                // The runtime type of the object, not the declared type, supplies the properties
                // below.
                l_type_obj = l_klasse.GetType();
                l_idx_fehler++;
                if (l_type_obj == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_string_1 = string.Empty;
                // The prefix test is done on a lowered copy, so the table name keeps its own case
                // for the lookup.
                l_string_1 = l_tabellenname.ToLower();
                if (l_string_1.StartsWith("cls_bg_"))
                {
                    // Removes the ten-character prefix of names such as "cls_BG_04_SELLER",
                    // leaving "SELLER", which is the key for the data table list. Names that start
                    // with "cls_" only lose four characters. Names without either prefix, such as
                    // "INVOICE", are used as they are.
                    l_tabellenname = l_tabellenname.Substring(10);
                }
                else if (l_string_1.StartsWith("cls_"))
                {
                    l_tabellenname = l_tabellenname.Substring(4);
                }

                l_datatable = null;
                // The lookup uses the shortened name; a name with no matching table ends the call.
                l_datatable = p_liste_datenbank_tabellen.p_f_item(l_tabellenname);
                l_idx_fehler++;
                if (l_datatable == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                try
                {
                    l_idx_try++;
                    // An empty object array adds a row in which every column is DBNull, except for
                    // columns with default values.
                    l_datatable.Rows.Add(new object[] { });
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false,
                            true, false, l_idx_try + "");
                }

                l_BindingFlags = BindingFlags.Default;
                // NonPublic is included, so internal properties of the invoice classes also fill
                // matching columns.
                l_BindingFlags = BindingFlags.Instance | BindingFlags.Public |
                        BindingFlags.NonPublic;
                
                l_anzahl_rows = 0;
                l_anzahl_rows = l_datatable.Rows.Count;
                // The empty row added above is the last row, so its index is Count - 1. With 3
                // rows after the add, every column below is written into row 2.
                l_anzahl_rows--;

                try
                {
                    l_idx_try++;
                    l_befuellt = false;
                    foreach (DataColumn l_datacol in l_datatable.Columns)
                    {
                        l_spaltenname = string.Empty;
                        l_spaltenname = l_datacol.ColumnName;
                        // index and parent_index always take the given numbers, even when the
                        // object has properties of those names.
                        if (l_spaltenname == "index")
                        {
                            l_datatable.Rows[l_anzahl_rows][l_spaltenname] = l_index;
                            continue;
                        }
                        if (l_spaltenname == "parent_index")
                        {
                            l_datatable.Rows[l_anzahl_rows][l_spaltenname] = l_parent_index;
                            continue;
                        }

                        // In the supporting document table, the "attached_document" column is
                        // never filled from the object.
                        if (l_spaltenname == "attached_document")
                        {
                            // The comparison uses the shortened name, which for this table is
                            // passed in already without a prefix.
                            if (l_tabellenname == "ADDITIONAL_SUPPORTING_DOCUMENT")
                            {
                                continue;
                            }
                        }

                        l_propertyInfo = null;
                        // GetProperty matches the column name exactly and with case, so a property
                        // differing in case does not fill the column; several properties of that
                        // name throw AmbiguousMatchException, which the catch reports.
                        l_propertyInfo = l_type_obj.GetProperty(l_spaltenname, l_BindingFlags);
                        if (l_propertyInfo == null)
                        {
                            continue;
                        }

                        l_string_1 = string.Empty;
                        // Convert.ToString returns an empty string for null, so null properties
                        // are skipped by the check below.
                        l_string_1 = Convert.ToString(l_propertyInfo.GetValue(l_klasse, null));
                        // Null or empty values are skipped, so the cell stays DBNull and does not
                        // become an empty string or zero.
                        if (string.IsNullOrEmpty(l_string_1))
                        {
                            continue;
                        }

                        l_type_col = null;
                        l_type_col = l_datacol.DataType;
                        if (l_type_col == typeof(decimal))
                        {
                            // Numeric columns are converted from the property value itself, read a
                            // second time, while the text form is only used to test for emptiness.
                            l_datatable.Rows[l_anzahl_rows][l_spaltenname] = cls_konvertierung.p_f_convert_to_decimal(l_propertyInfo.GetValue(l_klasse, null));
                        }
                        else if (l_type_col == typeof(int))
                        {
                            l_datatable.Rows[l_anzahl_rows][l_spaltenname] = cls_konvertierung.p_f_convert_to_int(l_propertyInfo.GetValue(l_klasse, null));
                        }
                        else if (l_type_col == typeof(Int64))
                        {
                            l_datatable.Rows[l_anzahl_rows][l_spaltenname] = cls_konvertierung.p_f_convert_to_long(l_propertyInfo.GetValue(l_klasse, null));
                        }
                        else if (l_type_col == typeof(double))
                        {
                            l_datatable.Rows[l_anzahl_rows][l_spaltenname] = cls_konvertierung.p_f_convert_to_double(l_propertyInfo.GetValue(l_klasse, null));
                        }
                        else if (l_type_col == typeof(DateTime))
                        {
                            // DateTime columns are filled from the text form, converted by
                            // cls_konvertierung. All other types are converted from the raw
                            // property value.
                            l_datatable.Rows[l_anzahl_rows][l_spaltenname] = cls_konvertierung.p_f_text_in_datetime(l_string_1);
                        }
                        else
                        {
                            // Any other column type, such as string, gets the text form.
                            l_datatable.Rows[l_anzahl_rows][l_spaltenname] = l_string_1;
                        }
                    }
                    // Reached only when every column was handled without an exception.
                    l_befuellt = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false,
                            true, false, l_idx_try + "");
                }
                l_idx_fehler++;
                if (!l_befuellt)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_fehler + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_erfolgreich = true;

                k++;
            }

            k = 0;

            l_datatable = cls_dispose.p_f_dispose_datatable(l_datatable);
            l_datatable = null;
            l_type_obj = null;
            l_type_col = null;
            l_propertyInfo = null;

            return l_erfolgreich;
        } // private bool pr_f_datenbank_tabelle_befuellen(object l_klasse, string l_tabellenname, int l_index, int l_parent_index)

        /// <summary>
        /// Writes one line, its period, allowances, charges, price details, VAT information and
        /// item attributes, and then calls itself for each sub line. Each child row carries the
        /// line's l_index as its parent_index.
        /// </summary>
        private bool pr_f_BG_25_INVOICE_LINE_auswerten_rekursiv(cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE,
                    ref int l_index, int l_parent_index)
        {
            cls_startwerte.p_v_default();

            int l_anz_bg_24 = 0;
            int l_anz_bg_20 = 0;
            bool l_erfolgreich = false;
            bool l_erledigt = false;
            int l_idx_try = 0;
            byte i = 0;
            byte j = 0;
            byte k = 0;

            l_erfolgreich = false;
            i = 1;
            j = 1;

            // This first loop only checks the input. On failure, i becomes 0, so the working loop
            // below never runs and the method returns false.
            while (j == i)
            {
                l_idx_try++;
                if (l_BG_25_INVOICE_LINE == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_try + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                j++;
            }

            j = 0;

            if (cls_statics.p_eigenschaften.p_stop)
            {
                i = 0;
            }

            k = 1;

            for (; k == i; k++)
            {
                l_erledigt = false;
                // The line row gets its running number as index and the parent line's number as
                // parent index; top-level lines are called with parent 0.
                l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_25_INVOICE_LINE, "INVOICE_LINE", l_index, l_parent_index);
                l_idx_try++;
                if (!l_erledigt)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_try + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_erledigt = false;
                // The period, price details and VAT information are single parts of the line, so
                // they are written with index 0 and the line's number as parent.
                l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD, "INVOICE_LINE_PERIOD", 0, l_index);
                l_idx_try++;
                if (!l_erledigt)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_try + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_anz_bg_24 = 0;
                foreach (cls_BG_27_INVOICE_LINE_ALLOWANCE l_BG_27_INVOICE_LINE_ALLOWANCE in l_BG_25_INVOICE_LINE.p_liste_BG_27_INVOICE_LINE_ALLOWANCE)
                {
                    l_erledigt = false;
                    // Allowances and charges of the line are numbered from 0, each with its own
                    // counter.
                    l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_27_INVOICE_LINE_ALLOWANCE, "INVOICE_LINE_ALLOWANCE", l_anz_bg_24, l_index);
                    l_idx_try++;
                    if (!l_erledigt)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_try + "");
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    l_anz_bg_24++;
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_anz_bg_20 = 0;
                foreach (cls_BG_28_INVOICE_LINE_CHARGE l_BG_28_INVOICE_LINE_CHARGE in l_BG_25_INVOICE_LINE.p_liste_BG_28_INVOICE_LINE_CHARGE)
                {
                    l_erledigt = false;
                    l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_28_INVOICE_LINE_CHARGE, "INVOICE_LINE_CHARGE", l_anz_bg_20, l_index);
                    l_idx_try++;
                    if (!l_erledigt)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_try + "");
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    l_anz_bg_20++;
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_erledigt = false;
                l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS, "INVOICE_LINE_PRICE_DETAILS", 0, l_index);
                l_idx_try++;
                if (!l_erledigt)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_try + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_anz_bg_24 = 0;
                foreach (cls_BG_INVOICE_LINE_PRICE_ALLOWANCE l_BG_INVOICE_LINE_PRICE_ALLOWANCE in l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.p_liste_PRICE_ALLOWANCES)
                {
                    l_erledigt = false;
                    // Price allowances and charges are linked to the line's number, not to the
                    // price details row.
                    l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_INVOICE_LINE_PRICE_ALLOWANCE, "INVOICE_LINE_PRICE_ALLOWANCE", l_anz_bg_24, l_index);
                    l_idx_try++;
                    if (!l_erledigt)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_try + "");
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    l_anz_bg_24++;
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_anz_bg_20 = 0;
                foreach (cls_BG_INVOICE_LINE_PRICE_CHARGE l_BG_INVOICE_LINE_PRICE_CHARGE in l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.p_liste_PRICE_CHARGES)
                {
                    l_erledigt = false;
                    l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_INVOICE_LINE_PRICE_CHARGE, "INVOICE_LINE_PRICE_CHARGE", l_anz_bg_20, l_index);
                    l_idx_try++;
                    if (!l_erledigt)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_try + "");
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    l_anz_bg_20++;
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_erledigt = false;
                l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION, "INVOICE_LINE_VAT_INFORMATION", 0, l_index);
                l_idx_try++;
                if (!l_erledigt)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_try + "");
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                l_anz_bg_24 = 0;
                foreach (cls_BG_31_INVOICE_LINE_ITEM_INFORMATION l_BG_31_INVOICE_LINE_ITEM_INFORMATION in l_BG_25_INVOICE_LINE.p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS)
                {
                    l_erledigt = false;
                    l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_31_INVOICE_LINE_ITEM_INFORMATION, "INVOICE_LINE_ITEM_INFORMATION", l_anz_bg_24, l_index);
                    l_idx_try++;
                    if (!l_erledigt)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_try + "");
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }

                    l_anz_bg_20 = 0;
                    foreach (cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTE l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTE in l_BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES)
                    {
                        l_erledigt = false;
                        // Attributes are numbered from 0 within each item information entry, while
                        // their parent value is the line's number, not the entry's number.
                        l_erledigt = pr_f_datenbank_tabelle_befuellen(l_BG_32_INVOICE_LINE_ITEM_ATTRIBUTE, "INVOICE_LINE_ITEM_ATTRIBUTE", l_anz_bg_20, l_index);
                        l_idx_try++;
                        if (!l_erledigt)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_try + "");
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                        l_anz_bg_20++;
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                    l_anz_bg_24++;
                }
                if (cls_statics.p_eigenschaften.p_stop)
                {
                    break;
                }

                if (l_BG_25_INVOICE_LINE.p_liste_BG_25_INVOICE_LINES.Count > 0)
                {
                    // l_parent_index is set to this line's l_index, so every direct sub line
                    // carries this line's number as its parent value.
                    l_parent_index = l_index;
                    foreach (cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE_sub in l_BG_25_INVOICE_LINE.p_liste_BG_25_INVOICE_LINES)
                    {
                        // l_index is passed by ref, so each sub line gets the next number across
                        // the whole tree, depth first. Example: a top line with index 0 and two
                        // sub lines gives the sub lines 1 and 2. The caller's loop then adds one
                        // more, so the next top line gets 3.
                        l_index += 1;
                        l_erledigt = false;
                        l_erledigt = pr_f_BG_25_INVOICE_LINE_auswerten_rekursiv(l_BG_25_INVOICE_LINE_sub, ref l_index, l_parent_index);
                        l_idx_try++;
                        if (!l_erledigt)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_idx_try + "");
                        }
                        if (cls_statics.p_eigenschaften.p_stop)
                        {
                            break;
                        }
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                    {
                        break;
                    }
                }

                l_erfolgreich = true;
            }

            k = 0;

            return l_erfolgreich;
        } // private bool pr_f_BG_25_INVOICE_LINE_auswerten_rekursiv(cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE, ref int l_index, int l_parent_index)

        private void alt_pr_v_tabelle_befuellen(string l_variable, object l_wert, string l_tabelle, int l_index)
        {
            cls_startwerte.p_v_default();

            string l_tabelle_kurz = null;
            
            l_tabelle_kurz = string.Empty;
            if (l_tabelle.ToLower().StartsWith("cls_bg_"))
            {
                l_tabelle_kurz = l_tabelle.Substring(10);
            }
            else if (l_tabelle.ToLower().StartsWith("cls_"))
            {
                l_tabelle_kurz = l_tabelle.Substring(4);

                if (l_tabelle_kurz.ToLower() == "company")
                {
                    if (l_index == 4)
                    {
                        l_tabelle_kurz = "SELLER";
                        l_index = 1;
                    }
                    else if (l_index == 7)
                    {
                        l_tabelle_kurz = "BUYER";
                        l_index = 1;
                    }
                    else
                    {
                        cls_meldungen.p_v_hier_noch_mal_pruefen();

                        l_index = 1;
                    }
                }
                else if (l_tabelle_kurz.ToLower() == "postal_address")
                {
                    if (l_index == 4)
                    {
                        l_tabelle_kurz = "SELLER_" + l_tabelle_kurz;
                        l_index = 1;
                    }
                    else if (l_index == 7)
                    {
                        l_tabelle_kurz = "BUYER_" + l_tabelle_kurz;
                        l_index = 1;
                    }
                    else if (l_index == 12)
                    {
                        l_tabelle_kurz = "SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS";
                        l_index = 1;
                    }
                    else if (l_index == 15)
                    {
                        l_tabelle_kurz = "DELIVER_TO_ADDRESS";
                        l_index = 1;
                    }
                    else
                    {
                        cls_meldungen.p_v_hier_noch_mal_pruefen();
                    }
                }
                else
                {
                    if (l_index == 4)
                    {
                        l_tabelle_kurz = "SELLER_" + l_tabelle_kurz;
                        l_index = 1;
                    }
                    else if (l_index == 7)
                    {
                        l_tabelle_kurz = "BUYER_" + l_tabelle_kurz;
                        l_index = 1;
                    }
                    else
                    {
                        cls_meldungen.p_v_hier_noch_mal_pruefen();
                    }
                }
            }
            else
            {
                cls_meldungen.p_v_hier_noch_mal_pruefen();
            }

            return;
        } // private void alt_pr_v_tabelle_befuellen(string l_variable, object l_wert, string l_tabelle, int l_index)


        /// <summary>
        /// Reads only those matching nodes that contain an attachment, numbering them from 1 among
        /// themselves, and adds those with a description or a reference to the BG-24 list; any
        /// non-empty content also becomes an embedded file.
        /// </summary>
        private void alt_pr_v_additionaldocumentreference_attachment(cls_BG_00_INVOICE p_BG_00_INVOICE,
                List<XmlNode> l_liste_xml_nodes, string l_suchtext)
        {
            cls_startwerte.p_v_default();

            cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT = null;
            cls_BG_24_spez l_BG_24_spez = null;
            List<XmlNode> l_liste_xml_nodes_BT_18 = null;
            List<XmlNode> l_liste_xml_nodes_BG_24 = null;
            XmlNode l_xml_node = null;
            byte[] l_bytes = null;
            int l_anzahl_1 = 0;
            int l_anzahl_2 = 0;

            l_liste_xml_nodes_BT_18 = null;
            l_liste_xml_nodes_BT_18 = new List<XmlNode>();

            l_liste_xml_nodes_BG_24 = null;
            l_liste_xml_nodes_BG_24 = cls_xml_analyse.p_f_liste_xml_nodes_aus_nodes_contains_v2(
                        l_liste_xml_nodes, l_suchtext);

            l_anzahl_1 = 0;
            l_anzahl_1 = l_liste_xml_nodes_BG_24.Count;
            if (l_anzahl_1 > 0)
            {
                l_anzahl_2 = 0;
                foreach (XmlNode l_xml_node_loop in l_liste_xml_nodes_BG_24)
                {
                    l_xml_node = null;
                    l_xml_node = cls_xml_analyse.p_f_xml_node_aus_node_contains_rekursiv(
                            l_xml_node_loop, "attachment");
                    if (l_xml_node == null)
                    {
                        continue;
                    }

                    l_anzahl_2++;

                    l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT = null;
                    l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT = new cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT(this);

                    l_bytes = null;
                    l_bytes = l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.p_v_analysieren(
                                l_xml_node_loop, l_anzahl_2);
                    if (l_bytes != null)
                    {
                        if (l_bytes.Length > 0)
                        {
                            l_BG_24_spez = null;
                            l_BG_24_spez = new cls_BG_24_spez(l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT, l_bytes);
                            p_BG_00_INVOICE.p_liste_BG_24_spez.Add(l_BG_24_spez);
                        }
                    }
                    if (!string.IsNullOrEmpty(
                            l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.supporting_document_description)
                        ||
                        !string.IsNullOrEmpty(
                            l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.supporting_document_reference))
                    {
                        // jetzt wird BG-24 zugewiesen
                        p_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Add(
                                l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT);
                        l_liste_xml_nodes_BT_18.Add(l_xml_node_loop);
                    }
                }
                foreach (XmlNode l_xml_node_loop in l_liste_xml_nodes_BT_18)
                {
                    // A used node is taken out of the main list and out of the match list.
                    l_liste_xml_nodes.Remove(l_xml_node_loop);
                    cls_xml_code.p_v_xml_node_aus_liste_loeschen(true, l_liste_xml_nodes_BG_24, l_xml_node_loop);
                }
            }
            l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT = null;
            l_BG_24_spez = null;
            l_liste_xml_nodes_BT_18 = null;
            l_liste_xml_nodes_BG_24 = null;
            l_xml_node = null;
            l_bytes = null;
        } // private void alt_pr_v_additionaldocumentreference_attachment(cls_BG_00_INVOICE p_BG_00_INVOICE, List<XmlNode> l_liste_xml_nodes, string l_suchtext)

        private void alt_pr_v_xml_test_01()
        {
            cls_startwerte.p_v_default();

            int l_idx_try = 0;

            FileStream l_FileStream = null;
            StreamReader l_StreamReader = null;
            XmlReader l_xml_reader = null;

            XDocument l_XDocument = null;

            XmlDocument l_XmlDocument = null;

            XPathNavigator l_XPathNavigator = null;
            IDictionary<string, string> l_IDictionary = null;

            XmlNamespaceManager l_xmlNamespaceManager = null;

            try
            {
                l_idx_try++;

                using (l_FileStream = new FileStream(p_xml_datei, FileMode.Open, FileAccess.Read))
                {
                    using (l_StreamReader = new StreamReader(l_FileStream))
                    {
                        using (l_xml_reader = XmlReader.Create(l_StreamReader))
                        {
                            l_XDocument = XDocument.Load(l_xml_reader);

                            l_XmlDocument = new XmlDocument();
                            l_XmlDocument.Load(l_xml_reader);

                            l_XPathNavigator = l_XmlDocument.CreateNavigator();

                            l_XPathNavigator.MoveToFollowing(XPathNodeType.Element);

                            l_IDictionary = l_XPathNavigator.GetNamespacesInScope(XmlNamespaceScope.All);

                            l_xmlNamespaceManager = new XmlNamespaceManager(l_xml_reader.NameTable);
                            try
                            {
                                l_idx_try++;
                                foreach (KeyValuePair<string, string>
                                        item in l_IDictionary)
                                {
                                    l_xmlNamespaceManager.AddNamespace(item.Key, item.Value);
                                }
                            }
                            catch (Exception ex)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false,
                                        true, false, l_idx_try + "");
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false,
                        true, false, l_idx_try + "");
            }
        } // private void alt_pr_v_xml_test_01()

        #endregion private Methoden
    }
}
