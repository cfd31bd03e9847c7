using System;
using System.Windows.Forms;

namespace ns_er_viewer
{
    /// <summary>
    /// Klasse, die Eventhandler für die Menüelemente des Hauptmenüs bereitstellt
    /// </summary>
    internal class cls_menue_events_ml
    {
        #region Contructor

        /// <summary>
        /// Contructor
        /// </summary>
        public cls_menue_events_ml () 
        {
            // Nothing to do
        }

        #endregion Contructor

        #region Internal Methods

        /// <summary>
        /// aktuellen LogFile im Programm viewer anzeigen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal static void p_v_ml_admin_log_anzeigen (object sender, EventArgs e)
        {
            // The admin, search, registry, shortcut, backup, options and update handlers drop
            // sender, because their functions take no argument.
            cls_menue_funktionen.p_v_admin_log_anzeigen ();
        }           //internal static void p_v_ml_admin_log_anzeigen (object sender, EventArgs e)


        /// <summary>
        /// Error log counterpart of the log handler above.
        /// </summary>
        internal static void p_v_ml_admin_err_log_anzeigen (object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_admin_err_log_anzeigen ();
        }       //internal static void p_v_ml_admin_err_log_anzeigen (object sender, EventArgs e)


        /// <summary>
        /// Creates an invoice without a source. The handler below passes sender so the function can
        /// work from the clicked item.
        /// </summary>
        internal static void p_v_ml_e_rechnung_erstellen (object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_ml_e_rechnung_erstellen ();
        } // internal static void p_v_ml_e_rechnung_erstellen (object sender, EventArgs e)


        internal static void p_v_ml_e_rechnung_erstellen_von (object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_ml_e_rechnung_erstellen_von(sender);
        } // internal static void p_v_ml_e_rechnung_erstellen_von (object sender, EventArgs e)



        /// <summary>
        /// Handlers that act on the main form take it from the menu item's Tag. If the conversion
        /// returns null, the click is ignored without a message.
        /// </summary>
        internal static void p_v_ml_datei_oeffnen (object sender, EventArgs e)
        {
            frm_bedienung l_frm = null;

            l_frm = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_bedienung (sender);
            if (l_frm == null)
            { return; }

            l_frm.p_v_ml_datei_oeffnen ();
        }       //internal static void p_v_ml_datei_oeffnen (object sender, EventArgs e)


        internal static void p_v_ml_datei_beenden (object sender, EventArgs e)
        {
            frm_bedienung l_frm = null;

            l_frm = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_bedienung (sender);
            if (l_frm == null)
            { return; }

            l_frm.p_v_ml_datei_beenden ();
        } //internal static void p_v_ml_datei_beenden (object sender, EventArgs e)


        internal static void p_v_ml_suchen (object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_suchen ();
        } // internal static void p_v_ml_suchen (object sender, EventArgs e)


        internal static void p_v_ml_registry_explorer_km_hinzufuegen (object sender, EventArgs e)
        {
            // Add and remove both call the _v3 functions. Switch them together so that removing
            // works on the entries that adding wrote.
            cls_menue_funktionen.p_v_registry_explorer_km_hinzufuegen_v3 ();
        } // internal static void p_v_ml_registry_explorer_km_hinzufuegen (object sender, EventArgs e)


        internal static void p_v_ml_registry_explorer_km_entfernen (object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_registry_explorer_km_entfernen_v3 ();
        } // internal static void p_v_ml_registry_explorer_km_entfernen (object sender, EventArgs e)


        internal static void p_v_ml_desktop_shortcut_erstellen (object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_verknuepfung_erstellen ();
        } // internal static void p_v_ml_desktop_shortcut_erstellen (object sender, EventArgs e)


        internal static void p_v_ml_datenbank_backup_erstellen (object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_datenbank_backup_erstellen ();
        } // internal static void p_v_ml_datenbank_backup_erstellen (object sender, EventArgs e)


        internal static void p_v_ml_optionen (object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_optionen ();
        } // internal static void p_v_ml_optionen (object sender, EventArgs e)


        internal static void p_v_ml_hilfe_info (object sender, EventArgs e)
        {
            frm_bedienung l_frm = null;

            l_frm = cls_konvertierung.p_f_objekt_als_tsmi_tag_als_frm_bedienung (sender);
            if (l_frm == null)
            { return; }

            l_frm.p_v_ml_hilfe_info ();
        } // internal static void p_v_ml_hilfe_info (object sender, EventArgs e)


        internal static void p_v_ml_hilfe_update_check (object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_hilfe_update_check ();
        } //internal static void p_v_ml_hilfe_update_check (object sender, EventArgs e)


        internal static void p_v_ml_druck_vorschau (object sender, EventArgs e)
        {
            // The print, PDF, CSV, archive and close handlers all pass the clicked item on, so one
            // function serves every menu that wires up these handlers.
            cls_menue_funktionen.p_v_druck_vorschau (sender);
        } // internal static void p_v_ml_druck_vorschau (object sender, EventArgs e)


        internal static void p_v_ml_drucken_windows_standard_drucker (object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_drucken_windows_standard_drucker (sender);
        }   //internal static void p_v_ml_drucken_windows_standard_drucker (object sender, EventArgs e)


        internal static void p_v_ml_drucken_er_viewer_standard_drucker (object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_drucken_er_viewer_standard_drucker (sender);
        } // internal static void p_v_ml_drucken_er_viewer_standard_drucker (object sender, EventArgs e)


        internal static void p_v_ml_drucken_auswahl (object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_drucken_auswahl (sender);
        } // internal static void p_v_ml_drucken_auswahl (object sender, EventArgs e)


        /// <summary>
        /// aktuelle Datei als pdf erstellen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal static void p_v_ml_pdf_erstellen (object sender, EventArgs e)
        {
            // Creates the PDF directly. p_v_ml_pdf_speichern_unter is the variant that lets the
            // user choose the target.
            cls_menue_funktionen.p_v_pdf_erstellen (sender);
        } // internal static void p_v_ml_pdf_erstellen (object sender, EventArgs e)


        /// <summary>
        /// aktuelle Datei als pdf speichern unter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal static void p_v_ml_pdf_speichern_unter (object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_pdf_speichern_unter (sender);
        } // internal static void p_v_ml_pdf_speichern_unter (object sender, EventArgs e)


        internal static void p_v_ml_csv_erstellen (object sender, EventArgs e)
        {
            // CSV counterpart of the PDF pair: create directly, or save under a chosen name below.
            cls_menue_funktionen.p_v_csv_erstellen (sender);
        } // internal static void p_v_ml_csv_erstellen (object sender, EventArgs e)


        internal static void p_v_ml_csv_speichern_unter (object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_csv_speichern_unter (sender);
        } // internal static void p_v_ml_csv_speichern_unter (object sender, EventArgs e)


        internal static void p_v_ml_archivieren (object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_archivieren (sender);
        } // internal static void p_v_ml_archivieren (object sender, EventArgs e)


        internal static void p_v_ml_enthaltene_dateien_anzeigen (object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_enthaltene_dateien_anzeigen (sender);
        } // internal static void p_v_ml_enthaltene_dateien_anzeigen (object sender, EventArgs e)


        internal static void p_v_ml_schliessen (object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_schliessen (sender);
        } // internal static void p_v_ml_schliessen (object sender, EventArgs e)

        /// <summary>
        /// These three handlers belong to the menu of the frm_suche_02 window and pass their item
        /// on like the others.
        /// </summary>
        internal static void p_v_ml_frm_suche_02_datei_oeffnen (object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_frm_suche_02_datei_oeffnen (sender);
        } // internal static void p_v_ml_frm_suche_02_datei_oeffnen (object sender, EventArgs e)


        internal static void p_v_ml_frm_suche_02_datei_speichern_unter (object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_frm_suche_02_datei_speichern_unter (sender);
        } // internal static void p_v_ml_frm_suche_02_datei_speichern_unter (object sender, EventArgs e)


        internal static void p_v_ml_frm_suche_02_datei_beenden (object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_frm_suche_02_datei_beenden (sender);
        } // internal static void p_v_ml_frm_suche_02_datei_beenden (object sender, EventArgs e)

        /// <summary>
        /// Handlers for the menu of the invoice creation window.
        /// </summary>
        internal static void p_v_ml_frm_rechnung_erstellen_speichern_unter (object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_frm_rechnung_erstellen_speichern_unter (sender);
        } // internal static void p_v_ml_frm_rechnung_erstellen_speichern_unter (object sender, EventArgs e)

        internal static void p_v_ml_frm_rechnung_erstellen_datei_beenden (object sender, EventArgs e)
        {
            cls_menue_funktionen.p_v_frm_rechnung_erstellen_datei_beenden (sender);
        } // internal static void p_v_ml_frm_rechnung_erstellen_datei_beenden (object sender, EventArgs e)
        
        #endregion Internal Methods 
    } //internal class cls_menue_events_ml
} //namespace ns_er_viewer
