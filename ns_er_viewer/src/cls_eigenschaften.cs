/*
 * Holds the program's shared runtime state in one mutable object: stop and exit flags, the worker
 * thread, ini settings, license and module switches, paper layout in millimetres, Firebird
 * connection objects, loaded invoices, and lists of messages and column names. Every
 * reference-typed property starts as null, and the program's own enums start at none. The
 * collections exist only after p_f_default_werte and p_f_default_werte_eigene have run, and the
 * second also sets the ini defaults, including a database path beside the executable.
 * p_f_default_werte_eigene can fail; it then reports through cls_try and cls_stop, leaves p_stop
 * set and returns false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using FirebirdSql.Data.FirebirdClient;

namespace ns_er_viewer
{
    internal class cls_eigenschaften
    {
        /// <summary>
        /// p_f_default_werte_eigene assigns p_stop from the cls_try and cls_stop results and
        /// returns false whenever p_stop is true after its path step.
        /// </summary>
        internal bool p_stop { get; set; } = false;
        internal bool p_stop_bck { get; set; } = false;
        internal bool p_beenden { get; set; } = false;
        internal Thread p_thread { get; set; } = null;
        /// <summary>
        /// These four modes stay none until p_f_default_werte sets all of them to individuell.
        /// </summary>
        internal pc_enum.try_stop_modus p_ini_stop_meldung_anzeigen { get; set; } = pc_enum.try_stop_modus.none;
        internal pc_enum.try_stop_modus p_ini_stop_meldung_schreiben { get; set; } = pc_enum.try_stop_modus.none;
        internal pc_enum.try_stop_modus p_ini_try_meldung_anzeigen { get; set; } = pc_enum.try_stop_modus.none;
        internal pc_enum.try_stop_modus p_ini_try_meldung_schreiben { get; set; } = pc_enum.try_stop_modus.none;
        internal cls_ini_thrid_party p_ini_file { get; set; } = null;
        internal cls_optionen p_optionen { get; set; } = null;
        internal Assembly p_assembly { get; set; } = null;
        internal Process p_process { get; set; } = null;
        internal DataTable p_dt_ini_parameter { get; set; } = null;
        /// <summary>
        /// These lists are null until p_f_default_werte creates them, so any access before that
        /// call throws a null reference.
        /// </summary>
        internal List<string> p_liste_erforderliche_programm_dateien { get; set; } = null;
        internal List<string> p_liste_ini_parameter { get; set; } = null;
        internal List<string> p_liste_programm_optionen { get; set; } = null;
        internal List<string> p_liste_meldungen { get; set; } = null;
        internal List<string> p_liste_error_meldungen { get; set; } = null;
        internal string p_programm_name { get; set; } = null;
        internal string p_programm_ordner { get; set; } = null;
        internal string p_programm_datum { get; set; } = null;
        internal string p_programm_version_nummer { get; set; } = null;
        internal string p_programm_version { get; set; } = null;
        internal string p_programm_titel { get; set; } = null;
        internal string p_programm_umgebung { get; set; } = null;
        internal string p_user_temp_ordner { get; set; } = null;
        internal string p_system_temp_ordner { get; set; } = null;
        internal string p_os_version { get; set; } = null;
        internal string p_log_datei { get; set; } = null;
        internal string p_err_log_datei { get; set; } = null;
        internal string p_ini_datei { get; set; } = null;
        internal string p_dateisystem_meldung { get; set; } = null;
        internal string p_dummy { get; set; } = null;
        internal bool p_startwerte_log_schreiben { get; set; } = false;
        internal bool p_stop_meldung_bereits_angezeigt { get; set; } = false;
        internal bool p_ini_admin_mode { get; set; } = false;
        internal bool p_ini_debug_mode { get; set; } = false;
        internal bool p_ini_error_meldungen_einzeln { get; set; } = false;
        internal bool p_abbruch { get; set; } = false;
        internal pc_enum.programm_funktion p_en_aktuelle_programm_funktion { get; set; } = pc_enum.programm_funktion.none;
        /// <summary>
        /// Form references are never created in this class; they stay null until something else
        /// assigns them.
        /// </summary>
        internal frm_bedienung p_frm_bedienung { get; set; } = null;
        internal frm_extras_optionen p_frm_extras_optionen { get; set; } = null;
        internal frm_suche_02 p_frm_suche_02 { get; set; } = null;

        // eigene Eigenschaften
        internal List<frm_msgbox_simple> p_liste_frm_msgbox_simple { get; set; } = null;
        /// <summary>
        /// Created empty by p_f_default_werte_eigene, like the message-box list above it.
        /// </summary>
        internal List<frm_dgv> p_liste_frm_plausibilitaetspruefung_meldung { get; set; } = null;
        internal pc_enum.lizenz_server p_en_lizenz_server { get; set; } = pc_enum.lizenz_server.none;
        internal pc_enum.programm_versionen p_en_programm_version { get; set; } = pc_enum.programm_versionen.none;
        internal pc_enum.lizenztypen p_en_lizenztyp { get; set; } = pc_enum.lizenztypen.none;
        internal pc_enum.module p_en_module { get; set; } = pc_enum.module.none;
        internal pc_enum.lizenz_version p_en_lizenzversion { get; set; } = pc_enum.lizenz_version.none;
        internal string p_lizenz_code { get; set; } = null;
        internal string p_lizenz_datei { get; set; } = null;
        internal int p_laufende_programm_instanz { get; set; } = 0;
        /// <summary>
        /// p_f_default_werte_eigene resets every module switch to false, and nothing in this class
        /// turns one on.
        /// </summary>
        internal bool p_modul_ist_aktiv_basis { get; set; } = false;
        internal bool p_modul_ist_aktiv_analyse { get; set; } = false;
        internal bool p_modul_ist_aktiv_drucken { get; set; } = false;
        internal bool p_modul_ist_aktiv_dokument_speichern { get; set; } = false;
        internal bool p_modul_ist_aktiv_archivieren { get; set; } = false;
        internal bool p_modul_ist_aktiv_rechnung_neu { get; set; } = false;
        internal bool p_modul_ist_aktiv_rechnung_neu_von { get; set; } = false;
        internal bool p_lizenz_pruefung { get; set; } = false;
        internal bool p_lite { get; set; } = false;
        internal Dictionary<string, object> p_dic_ini_parameter { get; set; } = null;
        internal string p_ini_standard_drucker { get; set; } = null;
        internal string p_ini_datenbank { get; set; } = null;
        internal string p_ini_datenbank_backup_ordner { get; set; } = null;
        internal string p_ini_archiv_ordner { get; set; } = null;
        internal string p_ini_archiv_backup_ordner { get; set; } = null;
        /// <summary>
        /// p_f_default_werte_eigene sets the height to 800 and the width to 600.
        /// </summary>
        internal int p_ini_frm_rechnung_hoehe { get; set; } = 0;
        internal int p_ini_frm_rechnung_breite { get; set; } = 0;
        internal string p_ini_pdf_ausgabe_pfad { get; set; } = null;
        internal string p_ini_csv_ausgabe_pfad { get; set; } = null;
        internal Dictionary<string, object> p_dic_ini_blatt_einstellungen_parameter { get; set; } = null;
        internal List<string> p_liste_ini_blatt_einstellungen_parameter { get; set; } = null;
        internal string p_ini_blatt_einstellungen_datei { get; set; } = null;
        internal string p_ini_blatt_format { get; set; } = null;
        internal string p_ini_blatt_ausrichtung { get; set; } = null;
        /// <summary>
        /// Paper size and margins are in millimetres. The defaults are A4 portrait, 210 x 297, with
        /// margins of 15 top, 20 bottom, 10 left and 10 right, leaving 190 x 262 mm between the
        /// margins.
        /// </summary>
        internal double p_ini_blatt_breite_mm { get; set; } = 0;
        internal double p_ini_blatt_hoehe_mm { get; set; } = 0;
        internal double p_ini_seitenrand_oben_mm { get; set; } = 0;
        internal double p_ini_seitenrand_unten_mm { get; set; } = 0;
        internal double p_ini_seitenrand_links_mm { get; set; } = 0;
        internal double p_ini_seitenrand_rechts_mm { get; set; } = 0;
        /// <summary>
        /// Backing field for p_frm_rechnung_aktuelle_groesse; it defaults to a 0 x 0 Size.
        /// </summary>
        private Size am = default;
        /// <summary>
        /// No Firebird object is created here: the builder, connection and info all start null, and
        /// the server type starts at FbServerType.Default.
        /// </summary>
        internal FbConnectionStringBuilder p_fb_connection_string_builder { get; set; } = null;
        internal FbConnection p_fb_connection { get; set; } = null;
        internal FbDatabaseInfo p_fb_db_info { get; set; } = null;
        internal FbServerType p_fb_db_server_typ { get; set; } = FbServerType.Default;
        internal DataTable p_dt_rechnung_eingang { get; set; } = null;
        /// <summary>
        /// Backing field for p_frm_dgv_aktuelle_groesse, also 0 x 0 by default.
        /// </summary>
        private Size an = default;
        internal string p_fb_client_library { get; set; } = null;
        /// <summary>
        /// The inch page size sits beside the millimetre values, but nothing in this class derives
        /// one from the other.
        /// </summary>
        internal double p_seitenbreite_inch { get; set; } = 0;
        internal double p_seitenhoehe_inch { get; set; } = 0;
        internal bool p_frm_bedienung_wird_geschlossen { get; set; } = false;
        internal bool p_ini_programm_ende_ini_speichern { get; set; } = false;
        internal List<cls_rechnung_02> p_liste_geladene_rechnung_02 { get; set; } = null;
        internal cls_liste_datatables p_liste_aller_datenbank_tabellen { get; set; } = null;
        internal List<string> p_liste_aller_aktuell_erforderlichen_spalten { get; set; } = null;
        internal List<string> p_liste_angelegte_spalten_typ_date { get; set; } = null;
        internal List<string> p_liste_angelegte_spalten_typ_percentage { get; set; } = null;
        internal List<string> p_liste_angelegte_spalten_typ_amount { get; set; } = null;
        internal List<string> p_liste_angelegte_spalten_typ_quantity { get; set; } = null;
        internal List<string> p_liste_angelegte_spalten_typ_note { get; set; } = null;
        internal Dictionary<string, string> p_dic_electronic_address_scheme { get; set; } = null;
        internal string p_xml_datei_aus_optionen { get; set; } = null;
        /// <summary>
        /// This is a plain field, not a property like its neighbours, and it starts at 0.
        /// </summary>
        internal int p_tag_des_jahres = 0;

        /// <summary>
        /// Does nothing; all setup comes from the property initialisers and the two
        /// p_f_default_werte* methods.
        /// </summary>
        internal cls_eigenschaften()
        {
        }

        /// <summary>
        /// Replaces the base collections with new empty instances, dropping any earlier contents.
        /// It turns admin and debug mode off and sets all four try/stop modes to individuell. It
        /// has no failure path and always returns true.
        /// </summary>
        internal bool p_f_default_werte()
        {
            bool l_rueckgabe = false;

            p_dt_ini_parameter = new DataTable();
            p_liste_erforderliche_programm_dateien = new List<string>();
            p_liste_ini_parameter = new List<string>();
            p_liste_programm_optionen = new List<string>();
            p_liste_meldungen = new List<string>();
            p_liste_error_meldungen = new List<string>();
            p_ini_admin_mode = false;
            p_ini_debug_mode = false;
            p_ini_stop_meldung_anzeigen = pc_enum.try_stop_modus.individuell;
            p_ini_stop_meldung_schreiben = pc_enum.try_stop_modus.individuell;
            p_ini_try_meldung_anzeigen = pc_enum.try_stop_modus.individuell;
            p_ini_try_meldung_schreiben = pc_enum.try_stop_modus.individuell;
            p_startwerte_log_schreiben = false;
            p_ini_error_meldungen_einzeln = false;

            l_rueckgabe = true;
            return l_rueckgabe;
        }

        /// <summary>
        /// Passes straight through to the private field am with no validation, so a stored Size is
        /// returned unchanged.
        /// </summary>
        internal Size p_frm_rechnung_aktuelle_groesse
        {
            get
            {
                return am;
            }

            set
            {
                am = value;
            }
        }

        /// <summary>
        /// Same pass-through, here to the field an.
        /// </summary>
        internal Size p_frm_dgv_aktuelle_groesse
        {
            get
            {
                return an;
            }

            set
            {
                an = value;
            }
        }

        // eigene Eigenschaften
        internal bool p_f_default_werte_eigene()
        {
            // Each reference is cleared to null and then replaced by a new empty instance, so
            // earlier contents are discarded. l_e counts try blocks and l_s counts stop checks,
            // and their values are passed as text to cls_try.p_f_err and cls_stop.p_f_err.
            string l_dummy = null;
            bool l_rueckgabe = false;
            bool l_ok = false;
            int l_e = 0;
            int l_s = 0;

            p_liste_frm_msgbox_simple = null;
            p_liste_frm_msgbox_simple = new List<frm_msgbox_simple>();

            p_liste_frm_plausibilitaetspruefung_meldung = null;
            p_liste_frm_plausibilitaetspruefung_meldung = new List<frm_dgv>();

            p_dic_ini_parameter = null;
            p_dic_ini_parameter = new Dictionary<string, object>();

            p_dic_ini_blatt_einstellungen_parameter = null;
            p_dic_ini_blatt_einstellungen_parameter = new Dictionary<string, object>();

            p_liste_geladene_rechnung_02 = null;
            p_liste_geladene_rechnung_02 = new List<cls_rechnung_02>();

            p_liste_ini_blatt_einstellungen_parameter = null;
            p_liste_ini_blatt_einstellungen_parameter = new List<string>();

            // The default printer is the PDF printer built into Windows.
            p_ini_standard_drucker = "Microsoft Print to PDF";

            // Datenbank-Parameter
            l_dummy = string.Empty;
            // The database path is built from the running process name. For a process named
            // er_viewer the text becomes "ER_VIEWER.FDB", then "\ER_VIEWER.FDB", then
            // Application.StartupPath plus that, which puts the file beside the executable.
            try
            {
                l_e += 1;
                l_ok = false;
                l_dummy += Process.GetCurrentProcess().ProcessName;
                l_dummy += ".";
                l_dummy += "fdb";
                l_dummy = l_dummy.ToUpper();
                l_dummy = @"\" + l_dummy;
                l_dummy = Application.StartupPath + l_dummy;
                l_ok = true;
            }
            catch (Exception ex)
            {
                // After an exception l_ok is still false, so the stop check below runs too and its
                // result overwrites p_stop.
                p_stop = cls_try.p_f_err(ex, false, true, false, l_e.ToString());
            }

            l_s += 1;
            if (l_ok == false)
            {
                p_stop = cls_stop.p_f_err(true, true, false, l_s.ToString());
            }

            // p_stop is only assigned when the path failed. A p_stop that was already true before
            // this call therefore also returns false here, after the collections above have
            // already been replaced.
            if (p_stop)
            {
                return false;
            }

            // This is reached only once the path is built; the backup and archive folders start
            // empty.
            p_ini_datenbank = l_dummy;
            p_ini_datenbank_backup_ordner = string.Empty;
            p_ini_archiv_ordner = string.Empty;
            p_ini_archiv_backup_ordner = string.Empty;
            p_ini_frm_rechnung_hoehe = 800;
            p_ini_frm_rechnung_breite = 600;
            // Both output paths hold the literal text "default", not a folder.
            p_ini_pdf_ausgabe_pfad = "default";
            p_ini_csv_ausgabe_pfad = "default";
            p_ini_blatt_format = "A4";
            p_ini_blatt_ausrichtung = "Hochformat";
            p_ini_blatt_breite_mm = 210;
            p_ini_blatt_hoehe_mm = 297;
            p_ini_seitenrand_oben_mm = 15;
            p_ini_seitenrand_unten_mm = 20;
            p_ini_seitenrand_links_mm = 10;
            p_ini_seitenrand_rechts_mm = 10;

            // liste der datenbank-tabellen
            p_liste_aller_datenbank_tabellen = null;
            // The table list and the invoice DataTable start empty, with no columns.
            p_liste_aller_datenbank_tabellen = new cls_liste_datatables();

            // rechnung-eingang
            p_dt_rechnung_eingang = null;
            p_dt_rechnung_eingang = new DataTable();

            // liste aller aktuell erforderlichen spalten
            p_liste_aller_aktuell_erforderlichen_spalten = null;
            // These column-name lists and the scheme dictionary below start empty, and nothing in
            // this class fills them.
            p_liste_aller_aktuell_erforderlichen_spalten = new List<string>();

            // Liste der Spalten vom Typ DATE
            p_liste_angelegte_spalten_typ_date = null;
            p_liste_angelegte_spalten_typ_date = new List<string>();

            // Liste der Spalten vom Typ PERCENT
            p_liste_angelegte_spalten_typ_percentage = null;
            p_liste_angelegte_spalten_typ_percentage = new List<string>();

            // Liste der Spalten vom Typ AMOUNT
            p_liste_angelegte_spalten_typ_amount = null;
            p_liste_angelegte_spalten_typ_amount = new List<string>();

            // Liste der Spalten vom Typ QUANTITY
            p_liste_angelegte_spalten_typ_quantity = null;
            p_liste_angelegte_spalten_typ_quantity = new List<string>();

            // Liste der Spalten vom Typ TEXT
            p_liste_angelegte_spalten_typ_note = null;
            p_liste_angelegte_spalten_typ_note = new List<string>();

            // Liste der Schemes
            p_dic_electronic_address_scheme = null;
            p_dic_electronic_address_scheme = new Dictionary<string, string>();

            // Module und Berechtigungen
            p_modul_ist_aktiv_basis = false;
            p_modul_ist_aktiv_analyse = false;
            p_modul_ist_aktiv_drucken = false;
            p_modul_ist_aktiv_dokument_speichern = false;
            p_modul_ist_aktiv_archivieren = false;
            p_modul_ist_aktiv_rechnung_neu = false;
            p_modul_ist_aktiv_rechnung_neu_von = false;

            // The property initialiser has this as false; after this call it is true.
            p_ini_programm_ende_ini_speichern = true;

            // Every path that gets past the p_stop check returns true.
            l_rueckgabe = true;
            return l_rueckgabe;
        }
    }
}
