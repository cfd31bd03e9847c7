/*
 * Collects the program's fixed texts in one place: file extensions, settings keys, shell command
 * names, menu and button captions, database table and column names, SQL type texts, format
 * strings, user messages and the descriptive texts for invoice groups and elements, almost all of
 * them compile-time string constants. A smaller set of static properties and methods at the end
 * builds multi-line texts on demand. They combine those constants with shared settings read from
 * cls_statics.p_eigenschaften and cls_info and with data about the running process and operating
 * system, so each read reflects the state at that moment. The single mutable member,
 * aktuelles_programm_datum, is shared state read by log_datei_header and sollelin_its_info_v2, and
 * it shows as empty in both until other code assigns it. Apart from that field, no call order is
 * required and nothing keeps state between calls.
 */
namespace ns_er_viewer
{
    #region using
    #endregion using

    /// <summary>
    /// Declared as an ordinary internal class, but every member is either const or static, so
    /// callers reach everything through the type name and no instance ever carries data. Constant
    /// values are copied into the using code when it is compiled. The properties and methods
    /// further down, by contrast, run their code on every access, so their texts can change between
    /// two reads.
    /// </summary>
    internal class pc_txt
    {
        #region Constanten
        #region Gemeinsames

        /// <summary>
        /// Composite format for string.Format with one argument. A date of 5 March 2024, 14:07:09
        /// gives "20240305_140709", which is free of characters that paths do not allow.
        /// </summary>
        internal const string format_datum_zeit_ohne_zeichen = "{0:yyyyMMdd_HHmmss}";
        /// <summary>
        /// The same moment gives "05.03.2024 14:07:09". The dot and colon are literal characters
        /// here.
        /// </summary>
        internal const string format_datum_zeit_mit_zeichen = "{0:dd.MM.yyyy HH:mm:ss}";

        /// <summary>
        /// Each extension keeps its leading dot, the same form Path.GetExtension returns, so it can
        /// be compared directly with that result or appended to a bare file name without adding a
        /// separator. Ordinary string comparison is case-sensitive, which is why a few extensions
        /// further down also exist in an upper-case spelling next to the lower-case one.
        /// </summary>
        internal const string ext_exe = ".exe";
        internal const string ext_txt = ".txt";
        internal const string ext_ini = ".ini";

        /// <summary>
        /// txt_err, txt_log, txt_stop and txt_try are plain lower-case words without a dot or
        /// extension. The settings keys TryMeldung... and StopMeldung... further down share the
        /// same stems but hold their own literal texts, so changing one of these words leaves those
        /// keys as they are.
        /// </summary>
        internal const string txt_err = "err";

        /// <summary>
        /// Short forms next to the full words, so that settings values can be written in either
        /// form.
        /// </summary>
        internal const string txt_false = "false";
        /// <summary>
        /// A reader that accepts both forms has to test against the pair, for example "f" and
        /// "false". "F" or "FALSE" match only if that comparison ignores case, because no
        /// upper-case variants are defined here.
        /// </summary>
        internal const string txt_false_s = "f";

        internal const string txt_log = "log";

        internal const string txt_stop = "stop";

        /// <summary>
        /// The value begins with the full text of txt_stop, so a prefix test such as
        /// StartsWith(txt_stop) is also true for "stop_setzen". Only an exact comparison tells the
        /// two apart, and the longer value has to be tested first if prefix tests are used.
        /// </summary>
        internal const string txt_stop_setzen = "stop_setzen";

        internal const string txt_temp_up = "TEMP";

        internal const string txt_true = "true";
        /// <summary>
        /// Together with txt_false and txt_false_s this gives four accepted spellings of a truth
        /// value. Any other text, including an empty string or " true" with a leading space, equals
        /// none of the four, so what it means is decided by the code that reads the setting, not
        /// here.
        /// </summary>
        internal const string txt_true_s = "t";

        internal const string txt_try = "try";

        internal const string txt_version = "Version";

        /// <summary>
        /// Both title texts start with a space and end with " : ", so a text appended directly
        /// after them is separated from the colon by one space without the caller adding any. A
        /// title placed directly after another text also gets its own leading space.
        /// </summary>
        internal const string titel_warnung = " Warnung : ";

        internal const string titel_information = " Information : ";

        /// <summary>
        /// Label prefixes ending in " = ", after which the value is concatenated directly. maschine
        /// and the three os_ labels below are used this way in log_datei_header, with one label and
        /// one value per line.
        /// </summary>
        internal const string anwender = "Anwender = ";

        internal const string maschine = "Maschine = ";

        /// <summary>
        /// In log_datei_header this label is followed by Environment.Is64BitOperatingSystem, a bool
        /// that string concatenation renders as "True" or "False". The line therefore reads, for
        /// example, "OS 64Bit Version = True", describing the operating system and not the bitness
        /// of the running process.
        /// </summary>
        internal const string os_bit_breite = "OS 64Bit Version = ";

        /// <summary>
        /// Followed in the log header by Environment.OSVersion.Platform, a PlatformID enum value
        /// that concatenation renders by its member name, for example "OS Platform = Win32NT" on
        /// Windows NT based systems.
        /// </summary>
        internal const string os_platform = "OS Platform = ";

        /// <summary>
        /// Followed by OSVersion.VersionString, which is the full descriptive text with platform
        /// name, version number and any service pack, not just the numeric version. The log line
        /// therefore repeats the platform name already given on the platform line.
        /// </summary>
        internal const string os_version = "OS Version = ";

        internal const string p_err_log_datei = "p_err_log_datei";

        #endregion Gemeinsames

        #region Bat Datei

        /// <summary>
        /// Shell and batch commands used to build command lines. The command names must stay
        /// exactly as the shell expects them.
        /// </summary>
        internal const string exe_cmd = "cmd.exe";

        /// <summary>
        /// copy, del, mkdir, move, ren, rmdir and exit are commands built into the cmd.exe shell
        /// rather than separate programs. They only run as part of a command line handed to exe_cmd
        /// and cannot be started as processes of their own, while xcopy below is a separate
        /// executable.
        /// </summary>
        internal const string bat_copy = "copy";

        internal const string bat_del = "del";

        /// <summary>
        /// exit ends the cmd.exe session in which it runs. Any command placed after it in the same
        /// batch text is not executed.
        /// </summary>
        internal const string bat_exit = "exit";

        internal const string bat_mkdir = "mkdir";

        internal const string bat_move = "move";

        /// <summary>
        /// ren only changes a name within the same folder, and the shell rejects a new name that
        /// contains a drive or path. Moving an item into another folder therefore needs bat_move
        /// instead.
        /// </summary>
        internal const string bat_ren = "ren";

        /// <summary>
        /// Without the /s switch, rmdir removes only empty folders. The message ordner_nicht_leer
        /// further down holds the text for the case of a folder that still has content.
        /// </summary>
        internal const string bat_rmdir = "rmdir";

        internal const string bat_xcopy = "xcopy";

        #endregion Bat Datei

        #region Command

        /// <summary>
        /// Option letters without the leading slash.
        /// </summary>
        internal const string opt_fragezeichen = "?";

        /// <summary>
        /// Single characters compared as text. Under an ordinal comparison "H" does not equal
        /// opt_hilfe, so accepting upper-case switches needs a case-insensitive test by the caller.
        /// </summary>
        internal const string opt_hilfe = "h";

        #endregion Command

        #region Ini

        internal const string ini_default = "ini_default";

        /// <summary>
        /// Both characters mark a comment line in the settings file.
        /// </summary>
        internal const string ini_kommentar_01 = ";";
        /// <summary>
        /// The generated texts further down (ini_header, ini_header_v2 and
        /// p_f_blatt_einstellungen_ini_default) start every comment line with ini_kommentar_01.
        /// ini_kommentar_02 does not occur in any text built in this class.
        /// </summary>
        internal const string ini_kommentar_02 = "'";
        /// <summary>
        /// Two spellings of the section header, so the section can be found in either case.
        /// </summary>
        internal const string ini_parameter = "[Parameter]";
        /// <summary>
        /// Only the capitalised and the all-lower spelling exist. A case-sensitive search therefore
        /// finds "[Parameter]" and "[parameter]" but not, for example, "[PARAMETER]", which would
        /// need a case-insensitive comparison.
        /// </summary>
        internal const string ini_parameter_lo = "[parameter]";
        /// <summary>
        /// The same section name without brackets, for code that adds or strips the brackets
        /// itself. The default sheet settings text built further down writes the bracketed form
        /// ini_parameter.
        /// </summary>
        internal const string ini_parameter_abschnitt = "Parameter";

        /// <summary>
        /// Key names for the settings file. Changing one of these values changes the key text
        /// itself, while settings files already on disk keep the old spelling until they are
        /// written again.
        /// </summary>
        internal const string ini_admin_mode = "AdminMode";
        internal const string ini_debug_mode = "DebugMode";

        /// <summary>
        /// The Stop and Try keys come in pairs, one ending in _anzeigen and one in _schreiben. Each
        /// is a separate key with a value of its own, so the two can differ.
        /// </summary>
        internal const string ini_stop_meldung_anzeigen = "StopMeldungAnzeigen";
        internal const string ini_stop_meldung_schreiben = "StopMeldungSchreiben";

        internal const string ini_try_meldung_anzeigen = "TryMeldungAnzeigen";
        internal const string ini_try_meldung_schreiben = "TryMeldungSchreiben";

        internal const string ini_string = "Text";
        internal const string ini_decimal = "Dezimal";

        /// <summary>
        /// Lower-case "name" and "wert", while col_name and col_wert further down hold the
        /// capitalised "Name" and "Wert". Under any case-sensitive comparison the two sets are
        /// different texts.
        /// </summary>
        internal const string ini_col_name = "name";
        internal const string ini_col_wert = "wert";

        internal const string ini_datei_nicht_gefunden = "Die ini Datei wurde nicht gefunden.";
        internal const string ini_datei_standard_angelegt = "Es wurde eine ini Datei mit Standard Werten angelegt.";
        internal const string ini_im_ziel_ueberschreiben_alt = "im_ziel_ueberschreiben";

        /// <summary>
        /// Ends with ": ", so the name of the key that was not found can be appended directly to
        /// form the full message.
        /// </summary>
        internal const string ini_parameter_nicht_gefunden = "ini Parameter nicht gefunden: ";
        internal const string ini_unbekannter_parameter = "Unbekannter Parameter in der ini Datei.";
        internal const string ini_ungueltige_werte = "Die ini Datei enthält ungültige Werte.";

        #endregion Ini

        #region DLLs

        /// <summary>
        /// These four and the next four are public const, so their text is copied into every
        /// assembly that references them at compile time. Another assembly keeps the old file name
        /// until it is rebuilt. Each value is a complete file name including the .dll extension,
        /// ready to be combined with a folder path.
        /// </summary>
        public const string dll_infitf = "Interop.INFITF.dll";
        public const string dll_knowledge = "Interop.KnowledgewareTypeLib.dll";
        public const string dll_mecmod = "Interop.MECMOD.dll";
        public const string dll_product_structure = "Interop.ProductStructureTypeLib.dll";

        public const string dll_hybrid_shape = "Interop.HybridShapeTypeLib.dll";
        public const string dll_partitf = "Interop.PARTITF.dll";
        public const string dll_drafting = "Interop.DRAFTINGITF.dll";
        public const string dll_ide_settings = "Interop.CATIdeSettings.dll";

        #endregion DLLs

        #region CATIA

        /// <summary>
        /// Has the two-part Program.Component form used as a COM programmatic identifier. Such an
        /// identifier is looked up in the Windows registry, whose key names ignore case, so the
        /// spelling of letters does not matter but every other character must match the registered
        /// name.
        /// </summary>
        internal const string catia_application = "CATIA.Application";
        internal const string catia_genxmlworkshop = "GenXmlWorkshop";

        internal const string catia_session_kann_nicht_verbunden_werden = "Diese CATIA Session kann nicht verbunden werden.";

        internal const string catia_unaccessible = "unaccessible";

        /// <summary>
        /// Two spellings of the same word for case-sensitive comparisons. A text written in mixed
        /// case, such as "Cnext", matches neither value under an ordinal comparison.
        /// </summary>
        internal const string cnext_lo = "cnext";
        internal const string cnext_up = "CNEXT";

        internal const string konnte_verbindung_zu_catia_nicht_herstellen = "Die Verbindung zu CATIA konnnte nicht hergestellt werden.";
        internal const string system_versucht_catia_session_zu_beenden = "Das System versucht diese CATIA Session zu beenden ...";

        #endregion CATIA

        #region Button

        /// <summary>
        /// Button captions. None of them contains "&amp;", which Windows Forms controls treat as an
        /// access-key marker and do not display, so each caption appears exactly as written.
        /// </summary>
        internal const string btn_abbrechen = "Abbrechen";
        internal const string btn_beenden = "Beenden";
        internal const string btn_erstellen = "Erstellen";
        internal const string btn_ja = "Ja";
        internal const string btn_laden = "Laden";
        internal const string btn_nein = "Nein";
        internal const string btn_ok = "Ok";

        #endregion Button

        #region Sollelin its

        internal const string sollelin_its = "www.beispiel-software.example";

        internal const string https_sollelin_its = "https://www.beispiel-software.example";

        /// <summary>
        /// Bare prefixes without "://" or a trailing dot. A StartsWith test with http is also true
        /// for texts beginning with https, so a check that needs to tell them apart has to test the
        /// longer prefix.
        /// </summary>
        internal const string http = "http";

        internal const string www = "www";

        #endregion Sollelin its

        #region Fehler

        /// <summary>
        /// Messages in this group that end in " : " expect the affected path, file name or command
        /// to be appended. The ones ending in a full stop are complete sentences.
        /// </summary>
        internal const string fehler_cmd_ausfuehrung = "Bei der Ausführung dieses cmd Kommandos ist ein Fehler ausgetreten : ";
        /// <summary>
        /// The \r\n escape places a carriage return and line feed inside the constant itself. The
        /// message therefore has two lines wherever it is shown, independent of
        /// Environment.NewLine.
        /// </summary>
        internal const string fehler_cmd_ausfuehrung_alternative_methode = "Bei der Ausführung der cmd Kommandos ist ein Fehler ausgetreten.\r\nFühre alternative Methode aus.";

        internal const string fehler_datei_existiert_bereits = "Diese Datei existiert bereits : ";
        internal const string fehler_datei_existiert_nicht = "Diese Datei existiert nicht : ";
        /// <summary>
        /// Holds the same text as fehler_datei_nicht_angelegt in the database group further down.
        /// The two are separate literals, so editing one leaves the other unchanged.
        /// </summary>
        internal const string fehler_datei_nicht_erstellt = "Diese Datei konnte nicht angelegt/erstellt werden : ";
        internal const string fehler_datei_nicht_geloescht = "Diese Datei konnte nicht gelöscht werden : ";
        internal const string fehler_datei_nicht_kopiert = "Diese Datei konnte nicht kopiert werden : ";
        internal const string fehler_datei_ohne_zugriff = "Auf diese Datei kann nicht zugegriffen werden : ";
        internal const string fehler_datei_nicht_umbenannt = "Diese Datei konnte nicht umbenannt werden : ";
        internal const string fehler_dateien_existieren_nicht = "Diese Dateien wurden nicht gefunden : ";
        internal const string fehler_dateien_nicht_alle_geloescht = "Es konnten nicht alle Dateien gelöscht werden : ";
        internal const string fehler_dateien_nicht_alle_kopiert = "Es konnten nicht alle Dateien kopiert werden : ";
        internal const string fehler_keine_parameter_uebergeben = "Es wurden keine Parameter übergeben.";
        internal const string fehler_ordner_existiert_bereits = "Dieses Verzeichnis existiert bereits : ";
        internal const string fehler_ordner_existiert_nicht = "Dieses Verzeichnis existiert nicht : ";
        internal const string fehler_ordner_nicht_alle_geloescht = "Es konnten nicht alle Verzeichnisse gelöscht werden : ";
        internal const string fehler_ordner_nicht_alle_kopiert = "Es konnten nicht alle Verzeichnisse kopiert werden : ";
        internal const string fehler_ordner_nicht_angelegt = "Dieses Verzeichnis konnte nicht angelegt werden : ";
        internal const string fehler_ordner_nicht_geloescht = "Dieses Verzeichnis konnte nicht gelöscht werden : ";
        internal const string fehler_ordner_nicht_kopiert = "Dieses Verzeichnis konnte nicht kopiert werden : ";

        internal const string fehler_aufgetreten = "Es sind Fehler aufgetreten - bitte log Datei prüfen.";
        internal const string fehler_beim_einlesen_ini = "Beim Einlesen der ini Datei ist ein Fehler aufgetreten.";
        internal const string fehler_betriebssystem_nicht_erkannt = "Betriebssystem nicht erkannt.";
        /// <summary>
        /// string.Format throws a FormatException when a format item refers to an argument that was
        /// not supplied, for example {1} with only one argument. This message is worded for that
        /// situation.
        /// </summary>
        internal const string fehler_falsche_anzahl_parameter = "Dem Format String wurde nicht die entsprechende Anzahl Parameter übergeben.";
        internal const string fehler_meldung_nicht_geschrieben = "Diese Meldung konnte nicht geschrieben werden : ";
        internal const string fehler_programm_initialisieren = "Beim Initialisieren des Programms ist ein Fehler aufgetreten : ";
        internal const string fehler_programm_parameter_anlegen = "Fehler beim Anlegen der Programm Parameter.\r\nDas Programm wird beendet.";

        #endregion Fehler

        #region Funktion

        internal const string ausfuehren = "ausfuehren";

        internal const string datei_geloescht = "Diese Datei wurde gelöscht : ";
        internal const string dateien_alle_geloescht = "Alle Dateien wurden gelöscht : ";
        internal const string datei_kopiert = "Diese Datei wurde kopiert : ";

        internal const string funktion_wird_beendet = "Die Funktion wird beendet.";

        /// <summary>
        /// Drive letter and colon without a separator. On Windows "C:" alone refers to the current
        /// folder on drive C, not its root, and Path.Combine("C:", "x") yields "C:x". lw_c_root
        /// further down holds the root form.
        /// </summary>
        internal const string lw_c = "C:";

        internal const string ok_fortfahren_cancel_abbruch = "OK = Fortfahren, Abbrechen = Programm abbrechen";

        internal const string ordner_angelegt = "Dieses Verzeichnis wurde angelegt : ";
        internal const string ordner_geloescht = "Dieses Verzeichnis wurde gelöscht : ";

        internal const string ordner_kopiert = "Dieses Verzeichnis wurde kopiert : ";

        internal const string ordner_nicht_leer = "Dieses Verzeichnis ist nicht leer.";

        internal const string programm_ablauf_wird_beendet = "Der Programmablauf wird beendet.";

        internal const string programm_ausfuehrung_wird_abgebrochen = "Die Programm Ausführung wird abgebrochen.";

        internal const string programm_verzeichnis_nicht_gefunden = "Programm Verzeichnis nicht gefunden.";

        internal const string programm_wird_beendet = "Das Programm wird beendet.";

        internal const string pruefen_auf_true = "Die Option 'Prüfen' wird auf 'true' gesetzt um nach einer fehlgeschlagenen cmd Ausführung die aufgerufene Funktion zu gewährleisten.";

        internal const string system_temp_nicht_gefunden = "System 'Temp' Verzeichnis nicht gefunden.";

        internal const string txt_bit = "Bit";

        internal const string txt_windows = "Windows";

        /// <summary>
        /// Ends with " : ", so the unrecognised option text can be appended as given, for example
        /// "Unbekannte Option : /x".
        /// </summary>
        internal const string unbekannte_option = "Unbekannte Option : ";

        internal const string user_temp_nicht_gefunden = "Benutzer 'Temp' Verzeichnis nicht gefunden.";

        #endregion Funktion

        #region Info | conversion

        /// <summary>
        /// The only non-constant value in this class. It stays null until other code assigns it,
        /// and the log header and about text read it at the time they are built.
        /// </summary>
        internal static string aktuelles_programm_datum = null;

        #endregion Info | conversion

        #region Hinweis

        internal const string hier_nicht = "hier nicht";
        internal const string hier_pruefen = "Hier noch mal pruefen!";
        internal const string hier_weiter = "Hier geht es weiter!";

        #endregion Hinweis

        #region tx_3d_visu_mit_cad_manager_bteilc

        internal const string nicht_alle_nodes_abgearbeitet = "Nicht alle Xml Nodes abgearbeitet.";

        #endregion tx_3d_visu_mit_cad_manager_bteilc

        #region komplex replizieren

        internal const string blatt_einstellungen = "blatt_einstellungen";

        #endregion komplex replizieren

        #region Datenbank

        /// <summary>
        /// fdb_up is the upper-case form of fdb. fdk_up differs from fdb_up in its last letter and
        /// has no lower-case partner here.
        /// </summary>
        internal const string fdb = "fdb";

        internal const string fdb_up = "FDB";

        internal const string fdk_up = "FDK";

        #endregion Datenbank

        #region Dateiname

        internal const string ext_csv = ".csv";

        internal const string ext_fdb = ".fdb";

        /// <summary>
        /// Upper-case twin of ext_fdb. Windows file names ignore case, but string comparisons do
        /// not unless told to, so in an ordinal test a file ending in ".FDB" matches only this
        /// constant and one ending in ".fdb" only ext_fdb.
        /// </summary>
        internal const string ext_fdb_up = ".FDB";

        internal const string ext_liz = ".liz";
        internal const string ext_pdf = ".pdf";

        internal const string ext_xml = ".xml";

        #endregion Dateiname

        #region Ini

        internal const string ini_standard_drucker = "StandardDrucker";

        internal const string ini_datenbank = "Datenbank";

        internal const string ini_datenbank_backup_ordner = "DatenbankBackupOrdner";

        internal const string ini_archiv_ordner = "ArchivOrdner";

        internal const string ini_archiv_backup_ordner = "ArchivBackupOrdner";

        /// <summary>
        /// A height key and a width key for the same form, stored as separate lines. Nothing here
        /// fixes their unit, unlike the sheet keys further down, which are documented in
        /// millimetres.
        /// </summary>
        internal const string ini_frm_rechnung_hoehe = "FormRechnungHoehe";

        internal const string ini_frm_rechnung_breite = "FormRechnungBreite";

        /// <summary>
        /// This key and ini_csv_ausgabe_pfad are named in the note built by ini_header_v2, which
        /// describes the text held in txt_default as the basic setting of both.
        /// </summary>
        internal const string ini_pdf_ausgabe_pfad = "PDFAusgabePfad";

        internal const string ini_csv_ausgabe_pfad = "CSVAusgabePfad";

        internal const string ini_programm_ende_ini_speichern = "ProgrammEndeIniSpeichern";

        // Adresse des Servers der Update-Prüfung; sie ersetzt https_sollelin_its in den Adressen der Versionsdateien
        internal const string ini_update_server = "UpdateServer";

        // Parameter

        internal const string ini_blatt_format = "BlattFormat";

        /// <summary>
        /// p_f_blatt_einstellungen_ini_default writes format and orientation in this order, before
        /// the six millimetre values that follow them in the file.
        /// </summary>
        internal const string ini_blatt_ausrichtung = "BlattAusrichtung";

        /// <summary>
        /// Sheet size and margins are stored in millimetres.
        /// </summary>
        internal const string ini_blatt_breite = "BlattBreite"; // mm  alt : KopfBreite

        internal const string ini_blatt_hoehe = "BlattHoehe"; // mm    alt : KopfHoehe

        /// <summary>
        /// The four margin keys are written in the order top, bottom, left, right. Each line has
        /// the form key, "=", value with no spaces around the sign, as
        /// p_f_blatt_einstellungen_ini_default shows.
        /// </summary>
        internal const string ini_seitenrand_oben = "SeitenrandOben"; // mm    alt : Oben

        internal const string ini_seitenrand_unten = "SeitenrandUnten"; // mm   alt : Unten

        internal const string ini_seitenrand_links = "SeitenrandLinks"; // mm   alt : Links

        internal const string ini_seitenrand_rechts = "SeitenrandRechts"; // mm  alt : Rechts

        #endregion Ini

        #region Inhalt

        internal const string v_01 = "GZ";

        internal const string v_02 = "VR";

        #endregion Inhalt

        #region eingabe_namen

        internal const string person = "YY";

        internal const string rechner = "BA";

        #endregion eingabe_namen

        #region Kombinationen Detailcheckboxes

        /// <summary>
        /// Sixteen four-letter codes follow, one for each way of adding four optional features to
        /// the base: the base alone, 4 single options, 6 pairs, 4 triples and all four together, 1
        /// + 4 + 6 + 4 + 1 = 16 = 2 to the power of 4. The named aliases further down assign each
        /// code to exactly one combination.
        /// </summary>
        internal const string KKUS = "KKUS";

        internal const string AGBI = "AGBI";

        internal const string SOHG = "SOHG";

        internal const string LOGG = "LOGG";

        internal const string UXIS = "UXIS";

        internal const string GNKR = "GNKR";

        internal const string NAGR = "NAGR";

        internal const string ABDE = "ABDE";

        internal const string WWNN = "WWNN";

        internal const string OBRS = "OBRS";
        internal const string VVGT = "VVGT";
        internal const string OURT = "OURT";

        internal const string SGLK = "SGLK";

        internal const string NORV = "NORV";
        internal const string NZVR = "NZVR";

        internal const string ONVD = "ONVD";

        /// <summary>
        /// These aliases repeat the four-letter codes above, one for each combination of the detail
        /// checkboxes. Each combination must keep its own distinct code, otherwise two selections
        /// would read as the same one.
        /// </summary>
        internal const string Basis = "KKUS";

        /// <summary>
        /// Each alias repeats its code as a literal of its own rather than referring to the
        /// constant above. Changing, for example, AGBI therefore does not change Basis_Analyse, and
        /// both must be edited together to stay equal.
        /// </summary>
        internal const string Basis_Analyse = "AGBI";
        internal const string Basis_Drucken = "SOHG";
        internal const string Basis_DokumenteSpeichern = "LOGG";

        internal const string Basis_Archivieren = "UXIS";

        /// <summary>
        /// The six two-option aliases cover every pair of the four options exactly once: Analyse
        /// with each of the other three, Drucken with DokumenteSpeichern and with Archivieren, and
        /// DokumenteSpeichern with Archivieren. Every alias name lists its options in the same
        /// order: Analyse, Drucken, DokumenteSpeichern, Archivieren.
        /// </summary>
        internal const string Basis_Analyse_Drucken = "GNKR";
        internal const string Basis_Analyse_DokumenteSpeichern = "NAGR";
        internal const string Basis_Analyse_Archivieren = "OBRS";
        internal const string Basis_Drucken_DokumenteSpeichern = "ABDE";
        internal const string Basis_Drucken_Archivieren = "VVGT";
        internal const string Basis_DokumenteSpeichern_Archivieren = "OURT";

        /// <summary>
        /// Three options on top of Basis.
        /// </summary>
        internal const string Basis_Analyse_Drucken_DokumenteSpeichern = "WWNN";
        /// <summary>
        /// Each three-option alias leaves out exactly one of the four options. Starting with the
        /// one above this line, they leave out Archivieren, DokumenteSpeichern, Drucken and
        /// Analyse, so all four triples are present once.
        /// </summary>
        internal const string Basis_Analyse_Drucken_Archivieren = "SGLK";
        internal const string Basis_Analyse_DokumenteSpeichern_Archivieren = "NORV";
        internal const string Basis_Drucken_DokumenteSpeichern_Archivieren = "NZVR";

        /// <summary>
        /// All four options on top of Basis.
        /// </summary>
        internal const string Basis_Analyse_Drucken_DokumenteSpeichern_Archivieren = "ONVD";

        #endregion Kombinationen Detailcheckboxes

        #region SaveFileDialog : Speichern ...          Dateifilter

        internal const string btn_speichern = "Speichern ...";

        /// <summary>
        /// File dialog filters are pairs of description and pattern separated by |. An odd number
        /// of parts makes the dialog reject the filter.
        /// </summary>
        internal const string txt_datei_filter = "txt Dateien(*.txt)|*.txt|Alle Dateien(*.*)|*.*";
        /// <summary>
        /// Each filter string holds two description and pattern pairs. A file dialog's FilterIndex
        /// counts from 1 and starts at 1, so the specific type is preselected and "Alle
        /// Dateien(*.*)" is the second choice in the type box.
        /// </summary>
        internal const string pdf_datei_filter = "pdf Dateien(*.pdf)|*.pdf|Alle Dateien(*.*)|*.*";

        internal const string csv_datei_filter = "csv Dateien(*.csv)|*.csv|Alle Dateien(*.*)|*.*";

        internal const string xml_datei_filter = "xml Dateien(*.xml)|*.xml|Alle Dateien(*.*)|*.*";

        /// <summary>
        /// Uses the same pattern, *.xml, as xml_datei_filter, with a different description. Both
        /// dialogs list the same files, and only the label shown in the type box differs.
        /// </summary>
        internal const string xml_e_rechnung_filter = "E-Rechnung(*.xml)|*.xml|Alle Dateien(*.*)|*.*";

        #endregion SaveFileDialog : Speichern ...          Dateifilter

        #region Datenbank_Tabellen_Name

        /// <summary>
        /// Every value is the constant's name with "cls_" in front, for example BG_04_SELLER gives
        /// "cls_BG_04_SELLER". The zero-padded numbers make text sorting match numeric order:
        /// "BG_09" sorts before "BG_10", whereas "BG_9" would sort after it.
        /// </summary>
        internal const string BG_00_INVOICE = "cls_BG_00_INVOICE";
        internal const string BG_01_INVOICE_NOTE = "cls_BG_01_INVOICE_NOTE";
        internal const string BG_02_PROCESS_CONTROL = "cls_BG_02_PROCESS_CONTROL";
        internal const string BG_03_PRECEDING_INVOICE_REFERENCE = "cls_BG_03_PRECEDING_INVOICE_REFERENCE";
        internal const string BG_04_SELLER = "cls_BG_04_SELLER";
        internal const string BG_05_SELLER_POSTAL_ADDRESS = "cls_BG_05_SELLER_POSTAL_ADDRESS";
        internal const string BG_06_SELLER_CONTACT = "cls_BG_06_SELLER_CONTACT";
        internal const string BG_07_BUYER = "cls_BG_07_BUYER";
        internal const string BG_08_BUYER_POSTAL_ADDRESS = "cls_BG_08_BUYER_POSTAL_ADDRESS";
        internal const string BG_09_BUYER_CONTACT = "cls_BG_09_BUYER_CONTACT";
        internal const string BG_10_PAYEE = "cls_BG_10_PAYEE";
        /// <summary>
        /// BG_11_INVOICEE and BG_11_SELLER_TAX_REPRESENTATIVE_PARTY share the number 11 but differ
        /// in the rest of the name, so their values stay distinct.
        /// </summary>
        internal const string BG_11_INVOICEE = "cls_BG_11_INVOICEE";
        internal const string BG_11_SELLER_TAX_REPRESENTATIVE_PARTY = "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY";
        internal const string BG_12_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS = "cls_BG_12_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS";
        internal const string BG_13_DELIVERY_INFORMATION = "cls_BG_13_DELIVERY_INFORMATION";
        internal const string BG_14_INVOICING_PERIOD = "cls_BG_14_INVOICING_PERIOD";
        internal const string BG_15_DELIVER_TO_ADDRESS = "cls_BG_15_DELIVER_TO_ADDRESS";
        internal const string BG_16_PAYMENT_INSTRUCTION = "cls_BG_16_PAYMENT_INSTRUCTION";
        internal const string BG_17_CREDIT_TRANSFER = "cls_BG_17_CREDIT_TRANSFER";
        internal const string BG_18_PAYMENT_CARD_INFORMATION = "cls_BG_18_PAYMENT_CARD_INFORMATION";
        internal const string BG_19_DIRECT_DEBIT = "cls_BG_19_DIRECT_DEBIT";
        internal const string BG_20_DOCUMENT_LEVEL_ALLOWANCE = "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE";
        internal const string BG_21_DOCUMENT_LEVEL_CHARGE = "cls_BG_21_DOCUMENT_LEVEL_CHARGE";
        internal const string BG_22_DOCUMENT_TOTALS = "cls_BG_22_DOCUMENT_TOTALS";
        internal const string BG_23_VAT_BREAKDOWN = "cls_BG_23_VAT_BREAKDOWN";
        internal const string BG_24_ADDITIONAL_SUPPORTING_DOCUMENT = "cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT";
        internal const string BG_25_INVOICE_LINE = "cls_BG_25_INVOICE_LINE";
        internal const string BG_26_INVOICE_LINE_PERIOD = "cls_BG_26_INVOICE_LINE_PERIOD";
        internal const string BG_27_INVOICE_LINE_ALLOWANCE = "cls_BG_27_INVOICE_LINE_ALLOWANCE";
        internal const string BG_28_INVOICE_LINE_CHARGE = "cls_BG_28_INVOICE_LINE_CHARGE";
        internal const string BG_29_INVOICE_LINE_PRICE_DETAILS = "cls_BG_29_INVOICE_LINE_PRICE_DETAILS";
        internal const string BG_30_INVOICE_LINE_VAT_INFORMATION = "cls_BG_30_INVOICE_LINE_VAT_INFORMATION";
        internal const string BG_31_INVOICE_LINE_ITEM_INFORMATION = "cls_BG_31_INVOICE_LINE_ITEM_INFORMATION";
        internal const string BG_32_INVOICE_LINE_ITEM_ATTRIBUTE = "cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTE";
        /// <summary>
        /// From here on the names carry no number. In ordinal order letters come after digits, so
        /// these values sort after all the numbered ones.
        /// </summary>
        internal const string BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE = "cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE";
        internal const string BG_ALLOWANCE_CHARGE = "cls_BG_ALLOWANCE_CHARGE";
        internal const string BG_CLASSIFIED_TAX_CATEGORY = "cls_BG_CLASSIFIED_TAX_CATEGORY";
        internal const string BG_COMPANY = "cls_BG_COMPANY";
        internal const string BG_CONTACT = "cls_BG_CONTACT";
        internal const string BG_INVOICE_LINE_PRICE_ALLOWANCE = "cls_BG_INVOICE_LINE_PRICE_ALLOWANCE";
        internal const string BG_INVOICE_LINE_PRICE_CHARGE = "cls_BG_INVOICE_LINE_PRICE_CHARGE";
        internal const string BG_ITEM_ATTRIBUTE = "cls_BG_ITEM_ATTRIBUTE";
        internal const string BG_PERIOD = "cls_BG_PERIOD";
        internal const string BG_POSTAL_ADDRESS = "cls_BG_POSTAL_ADDRESS";
        internal const string BG_TAXSCHEME = "cls_BG_TAXSCHEME";
        internal const string BG_TAXSUBTOTAL = "cls_BG_TAXSUBTOTAL";
        internal const string BG_ZAHLUNGSBEDINGUNG = "cls_BG_ZAHLUNGSBEDINGUNG";

        // weitere ungenutze Tabelle aber notwendige Spalte

        internal const string BG_00_INVOICE_invoiced_object_identifier = "invoiced_object_identifier";

        #endregion Datenbank_Tabellen_Name

        #region Datenbank_Tabellen_Spalten_Name

        /// <summary>
        /// Most values are capitalised words, some with spaces, umlauts, parentheses or a slash,
        /// such as "Gesamt netto", "Zu/Abschlag" and "Art(Kategorie)". Unquoted, texts like these
        /// are not valid SQL identifiers.
        /// </summary>
        internal const string col_abschlaege = "Abschläge";
        internal const string col_art = "Art";
        internal const string col_art_kategorie = "Art(Kategorie)";
        internal const string col_artikelnr = "ArtikelNr";
        internal const string col_basisbetrag = "Basisbetrag";
        internal const string col_basismenge = "Basismenge";
        internal const string col_beschreibung = "Beschreibung";
        internal const string col_betrag = "Betrag";
        internal const string col_bezeichnung = "Bezeichnung";
        internal const string col_dateiname = "Dateiname";
        internal const string col_einheit = "Einheit";
        internal const string col_einzelpreis = "Einzelpreis";
        internal const string col_gesamt_netto = "Gesamt netto";
        internal const string col_gesamtbetrag = "Gesamtbetrag";
        /// <summary>
        /// The _lo constants hold lower-case texts joined by underscores, a different style from
        /// the capitalised values around them. They are separate texts, not lower-case copies of
        /// neighbouring columns.
        /// </summary>
        internal const string col_gesamtbetrag_brutto_berechnet_lo = "gesamtbetrag_brutto_berechnet";
        internal const string col_gesamtbetrag_netto_berechnet_lo = "gesamtbetrag_netto_berechnet";
        internal const string col_gesamtpreis = "Gesamtpreis";
        /// <summary>
        /// Also reached as col_db_ID further down, which is defined from this constant and
        /// therefore always holds the same text.
        /// </summary>
        internal const string col_id = "ID";
        internal const string col_index = "Index";
        internal const string col_menge = "Menge";
        internal const string col_mwst = "MwSt";
        internal const string col_mwst_betrag_berechnet_lo = "mwst_betrag_berechnet";
        internal const string col_mwst_gesamt = "MwSt gesamt";
        internal const string col_mwst_korrektur_lo = "mwst_korrektur";
        internal const string col_mwst_satz_lo = "mwst_satz";
        internal const string col_name = "Name";
        internal const string col_pos = "Pos";
        internal const string col_positionssumme = "Positionssumme";
        internal const string col_prozent = "Prozent";
        internal const string col_steuerbetrag = "Steuerbetrag";
        internal const string col_suchbegriff = "Suchbegriff";
        internal const string col_vorauszahlung = "Vorauszahlung";
        internal const string col_warenwert = "Warenwert";
        internal const string col_wert = "Wert";
        internal const string col_zu_abschlag = "Zu/Abschlag";
        internal const string col_zu_zahlen = "Zu zahlender Betrag";
        internal const string col_zuschlaege = "Zuschläge";

        #endregion Datenbank_Tabellen_Spalten_Name

        #region db-Tabellen-Namen mit _ am Ende

        /// <summary>
        /// Table names without a prefix, unlike the BG_ values above, which begin with "cls_". Many
        /// come as a singular and a plural form, such as INVOICE_LINE and INVOICE_LINES, which
        /// differ only in a trailing S.
        /// </summary>
        internal const string db_dt_ARCHIV = "ARCHIV";

        internal const string db_dt_INVOICE = "INVOICE";

        internal const string db_dt_INVOICE_NOTE = "INVOICE_NOTE";

        internal const string db_dt_INVOICE_NOTES = "INVOICE_NOTES";

        internal const string db_dt_PROCESS_CONTROL = "PROCESS_CONTROL";

        internal const string db_dt_PRECEDING_INVOICE_REFERENCE = "PRECEDING_INVOICE_REFERENCE";

        internal const string db_dt_SELLER = "SELLER";

        internal const string db_dt_SELLER_CONTACT = "SELLER_CONTACT";

        internal const string db_dt_SELLER_POSTAL_ADDRESS = "SELLER_POSTAL_ADDRESS";

        internal const string db_dt_BUYER = "BUYER";

        internal const string db_dt_BUYER_CONTACT = "BUYER_CONTACT";

        internal const string db_dt_BUYER_POSTAL_ADDRESS = "BUYER_POSTAL_ADDRESS";

        internal const string db_dt_PAYEE = "PAYEE";

        internal const string db_dt_INVOICEE = "INVOICEE";

        internal const string db_dt_INVOICEE_POSTAL_ADDRESS = "INVOICEE_POSTAL_ADDRESS";

        internal const string db_dt_SELLER_TAX_REPRESENTATIVE_PARTY = "SELLER_TAX_REPRESENTATIVE_PARTY";

        internal const string db_dt_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS = "SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS";

        internal const string db_dt_DELIVERY_INFORMATION = "DELIVERY_INFORMATION";

        internal const string db_dt_DELIVER_TO_ADDRESS = "DELIVER_TO_ADDRESS";

        internal const string db_dt_INVOICING_PERIOD = "INVOICING_PERIOD";

        internal const string db_dt_PAYMENT_INSTRUCTION = "PAYMENT_INSTRUCTION";

        internal const string db_dt_PAYMENT_INSTRUCTIONS = "PAYMENT_INSTRUCTIONS";

        internal const string db_dt_CREDIT_TRANSFER = "CREDIT_TRANSFER";

        internal const string db_dt_PAYMENT_CARD_INFORMATION = "PAYMENT_CARD_INFORMATION";

        internal const string db_dt_DIRECT_DEBIT = "DIRECT_DEBIT";

        internal const string db_dt_DOCUMENT_LEVEL_ALLOWANCE = "DOCUMENT_LEVEL_ALLOWANCE";

        internal const string db_dt_DOCUMENT_LEVEL_ALLOWANCES = "DOCUMENT_LEVEL_ALLOWANCES";

        internal const string db_dt_DOCUMENT_LEVEL_CHARGE = "DOCUMENT_LEVEL_CHARGE";

        internal const string db_dt_DOCUMENT_LEVEL_CHARGES = "DOCUMENT_LEVEL_CHARGES";

        internal const string db_dt_DOCUMENT_TOTALS = "DOCUMENT_TOTALS";

        internal const string db_dt_VAT_BREAKDOWN = "VAT_BREAKDOWN";

        internal const string db_dt_VAT_BREAKDOWNS = "VAT_BREAKDOWNS";

        internal const string db_dt_TAXSUBTOTAL = "TAXSUBTOTAL";

        internal const string db_dt_TAXSUBTOTALS = "TAXSUBTOTALS";

        internal const string db_dt_CLASSIFIED_TAX_CATEGORY = "CLASSIFIED_TAX_CATEGORY";

        internal const string db_dt_TAXSCHEME = "TAXSCHEME";

        internal const string db_dt_ADDITIONAL_SUPPORTING_DOCUMENT = "ADDITIONAL_SUPPORTING_DOCUMENT";

        internal const string db_dt_ADDITIONAL_SUPPORTING_DOCUMENTS = "ADDITIONAL_SUPPORTING_DOCUMENTS";

        internal const string db_dt_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE = "ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE";

        internal const string db_dt_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTES = "ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTES";

        internal const string db_dt_INVOICE_LINE = "INVOICE_LINE";

        internal const string db_dt_INVOICE_LINES = "INVOICE_LINES";

        internal const string db_dt_INVOICE_LINE_PERIOD = "INVOICE_LINE_PERIOD";

        internal const string db_dt_INVOICE_LINE_ALLOWANCE = "INVOICE_LINE_ALLOWANCE";

        internal const string db_dt_INVOICE_LINE_ALLOWANCES = "INVOICE_LINE_ALLOWANCES";

        internal const string db_dt_INVOICE_LINE_CHARGE = "INVOICE_LINE_CHARGE";

        internal const string db_dt_INVOICE_LINE_CHARGES = "INVOICE_LINE_CHARGES";

        internal const string db_dt_INVOICE_LINE_PRICE_DETAILS = "INVOICE_LINE_PRICE_DETAILS";

        internal const string db_dt_INVOICE_LINE_PRICE_ALLOWANCE = "INVOICE_LINE_PRICE_ALLOWANCE";

        internal const string db_dt_INVOICE_LINE_PRICE_ALLOWANCES = "INVOICE_LINE_PRICE_ALLOWANCES";

        internal const string db_dt_INVOICE_LINE_PRICE_CHARGE = "INVOICE_LINE_PRICE_CHARGE";

        internal const string db_dt_INVOICE_LINE_PRICE_CHARGES = "INVOICE_LINE_PRICE_CHARGES";

        internal const string db_dt_INVOICE_LINE_VAT_INFORMATION = "INVOICE_LINE_VAT_INFORMATION";

        internal const string db_dt_INVOICE_LINE_ITEM_INFORMATION = "INVOICE_LINE_ITEM_INFORMATION";

        internal const string db_dt_INVOICE_LINE_ITEM_INFORMATIONS = "INVOICE_LINE_ITEM_INFORMATIONS";

        internal const string db_dt_INVOICE_LINE_ITEM_ATTRIBUTE = "INVOICE_LINE_ITEM_ATTRIBUTE";

        internal const string db_dt_INVOICE_LINE_ITEM_ATTRIBUTES = "INVOICE_LINE_ITEM_ATTRIBUTES";

        /// <summary>
        /// The SUB_ names repeat the INVOICE_LINE names one for one with "SUB_" in front, from
        /// SUB_INVOICE_LINE down to SUB_INVOICE_LINE_ITEM_ATTRIBUTES, including the singular and
        /// plural pairs.
        /// </summary>
        internal const string db_dt_SUB_INVOICE_LINE = "SUB_INVOICE_LINE";

        internal const string db_dt_SUB_INVOICE_LINES = "SUB_INVOICE_LINES";

        internal const string db_dt_SUB_INVOICE_LINE_PERIOD = "SUB_INVOICE_LINE_PERIOD";

        internal const string db_dt_SUB_INVOICE_LINE_ALLOWANCE = "SUB_INVOICE_LINE_ALLOWANCE";

        internal const string db_dt_SUB_INVOICE_LINE_ALLOWANCES = "SUB_INVOICE_LINE_ALLOWANCES";

        internal const string db_dt_SUB_INVOICE_LINE_CHARGE = "SUB_INVOICE_LINE_CHARGE";

        internal const string db_dt_SUB_INVOICE_LINE_CHARGES = "SUB_INVOICE_LINE_CHARGES";

        internal const string db_dt_SUB_INVOICE_LINE_PRICE_DETAILS = "SUB_INVOICE_LINE_PRICE_DETAILS";

        internal const string db_dt_SUB_INVOICE_LINE_PRICE_ALLOWANCE = "SUB_INVOICE_LINE_PRICE_ALLOWANCE";

        internal const string db_dt_SUB_INVOICE_LINE_PRICE_ALLOWANCES = "SUB_INVOICE_LINE_PRICE_ALLOWANCES";

        internal const string db_dt_SUB_INVOICE_LINE_PRICE_CHARGE = "SUB_INVOICE_LINE_PRICE_CHARGE";

        internal const string db_dt_SUB_INVOICE_LINE_PRICE_CHARGES = "SUB_INVOICE_LINE_PRICE_CHARGES";

        internal const string db_dt_SUB_INVOICE_LINE_VAT_INFORMATION = "SUB_INVOICE_LINE_VAT_INFORMATION";

        internal const string db_dt_SUB_INVOICE_LINE_ITEM_INFORMATION = "SUB_INVOICE_LINE_ITEM_INFORMATION";

        internal const string db_dt_SUB_INVOICE_LINE_ITEM_INFORMATIONS = "SUB_INVOICE_LINE_ITEM_INFORMATIONS";

        internal const string db_dt_SUB_INVOICE_LINE_ITEM_ATTRIBUTE = "SUB_INVOICE_LINE_ITEM_ATTRIBUTE";

        internal const string db_dt_SUB_INVOICE_LINE_ITEM_ATTRIBUTES = "SUB_INVOICE_LINE_ITEM_ATTRIBUTES";

        internal const string db_dt_THIRD_PARTY_PAYMENT = "THIRD_PARTY_PAYMENT";

        /// <summary>
        /// German singular whose plural below ends in EN rather than S, so the trailing-S pattern
        /// of the English names does not apply to this pair.
        /// </summary>
        internal const string db_dt_ZAHLUNGSBEDINGUNG = "ZAHLUNGSBEDINGUNG";

        internal const string db_dt_ZAHLUNGSBEDINGUNGEN = "ZAHLUNGSBEDINGUNGEN";

        #endregion db-Tabellen-Namen mit _ am Ende

        #region col_db_

        /// <summary>
        /// Alias of col_id, so renaming col_id also renames this database column.
        /// </summary>
        internal const string col_db_ID = col_id;

        /// <summary>
        /// Lower-case English column names with underscores, unlike col_db_ID, whose text "ID"
        /// comes from col_id.
        /// </summary>
        internal const string col_db_invoice_id = "invoice_id";

        internal const string col_db_dateiname = "file_name";

        internal const string col_db_archivdatei = "archive_file";

        internal const string col_db_archivierdatum = "archived_date";

        #endregion col_db_

        #region db-Tabellen-Datentypen

        /// <summary>
        /// Data type texts for column definitions. In standard SQL a DATE value holds a calendar
        /// day without a time of day.
        /// </summary>
        internal const string sql_date = "DATE";

        /// <summary>
        /// Total precision is 18 digits with 2 after the decimal point, so the largest value is
        /// 9999999999999999.99. Further decimals are rounded or cut by the database.
        /// </summary>
        internal const string sql_decimal = "DECIMAL(18,2)";

        /// <summary>
        /// An approximate binary floating-point type, unlike the exact DECIMAL(18,2) above, so a
        /// value such as 0.1 is stored only approximately and sums can differ from the decimal
        /// result in the last places.
        /// </summary>
        internal const string sql_double_precision = "DOUBLE PRECISION";

        /// <summary>
        /// Text longer than 255 characters does not fit into columns of this type.
        /// </summary>
        internal const string sql_varchar_255 = "VARCHAR(255)";

        #endregion db-Tabellen-Datentypen

        #region Lizenz

        internal const string sollelin_its_besitzer_user_name = "<USER_NAME>";

        internal const string sollelin_its_besitzer_passwort = "<PASSWORD>";

        internal const string sollelin_its_dirtoolc_version_txt_https = "https://www.beispiel-software.example/downloads/DirToolC_Version.txt";

        internal const string sollelin_its_bitsbird_version_txt_https = "https://www.beispiel-software.example/downloads/BITSbird_Version.txt";

        internal const string sollelin_its_er_viewer_version_txt_https = "https://www.beispiel-software.example/downloads/ER-Viewer_Version.txt";

        internal const string sollelin_its_er_viewer_lite_version_txt_https = "https://www.beispiel-software.example/downloads/ER-Viewer_Lite_Version.txt";

        internal const string sollelin_its_er_viewer_lizenz_txt_https = "https://www.beispiel-software.example/downloads/KFOkCnqEu92Fr1MmgVxEIzIFKliz.woff2";

        internal const string sollelin_its_er_viewer_lizenz_txt_ftp = "ftp://www.beispiel-software.example/webseiten/beispiel_software/test/KFOkCnqEu92Fr1MmgVxEIzIFKliz.woff2";

        #endregion Lizenz

        #region Formatvorgaben

        /// <summary>
        /// Currency format with grouping and two decimals. 1234.5 gives "1,234.50" under the
        /// invariant culture and "1.234,50" under a German culture, because the separators come
        /// from the current culture.
        /// </summary>
        internal const string format_waehrung = "{0:#,##0.00}";

        /// <summary>
        /// 5 March 2024 gives "05032024".
        /// </summary>
        internal const string format_datum_de_ohne_zeichen = "{0:ddMMyyyy}";

        /// <summary>
        /// 5 March 2024 gives "05.03.2024".
        /// </summary>
        internal const string format_datum_de_mit_zeichen = "{0:dd.MM.yyyy}";

        #endregion Formatvorgaben

        #region Menüleiste Controlname Textvorgabe

        //                    Datei                                                                    Datei
        internal const string ml_datei_name = "mnu_datei";

        /// <summary>
        /// Menu entries come in pairs: a _name value with the "mnu_" prefix and a _txt value with
        /// the visible caption. The two are independent constants, so a caption can change without
        /// changing the name.
        /// </summary>
        internal const string ml_datei_txt = "Datei";

        internal const string ml_oeffnen_name = "mnu_oeffnen";

        internal const string ml_oeffnen_txt = "Öffnen ...";

        internal const string ml_beenden_name = "mnu_beenden";

        /// <summary>
        /// Same text as btn_beenden but a separate literal. Changing one does not change the other.
        /// </summary>
        internal const string ml_beenden_txt = "Beenden";

        //                    Rechnung                                                                 Rechnung

        internal const string ml_rechnung_name = "mnu_rechnung";

        internal const string ml_rechnung_txt = "Rechnung";

        internal const string ml_druck_vorschau_name = "mnu_druck_vorschau";

        internal const string ml_druck_vorschau_txt = "Druckvorschau";

        internal const string ml_drucken_name = "mnu_drucken";

        internal const string ml_drucken_txt = "Drucken ...";

        internal const string ml_schliessen_name = "mnu_schliessen";

        internal const string ml_schliessen_txt = "Schliessen";

        //                    Hilfe                                                                    Hilfe

        internal const string ml_hilfe_name = "mnu_hilfe";

        internal const string ml_hilfe_txt = "Hilfe";

        internal const string ml_info_name = "mnu_info";

        internal const string ml_info_txt = "Info";

        internal const string ml_update_check_name = "mnu_update_check";

        internal const string ml_update_check_txt = "Auf Update prüfen";

        //                    Extras Pdf                                                               Extras Pdf

        internal const string ml_pdf_erstellen_name = "mnu_pdf_erstellen";

        internal const string ml_pdf_erstellen_txt = "pdf erstellen";

        /// <summary>
        /// Each _unter name is its base name with "_unter" added, so a test with
        /// StartsWith(ml_pdf_erstellen_name) is also true for "mnu_pdf_erstellen_unter". The same
        /// holds for the csv pair below.
        /// </summary>
        internal const string ml_pdf_erstellen_unter_name = "mnu_pdf_erstellen_unter";

        internal const string ml_pdf_erstellen_unter_txt = "pdf erstellen unter ...";

        internal const string ml_csv_erstellen_name = "mnu_csv_erstellen";

        internal const string ml_csv_erstellen_txt = "csv erstellen";

        internal const string ml_csv_erstellen_unter_name = "mnu_csv_erstellen_unter";

        internal const string ml_csv_erstellen_unter_txt = "csv erstellen unter ...";

        //                    Extras                                                                   Extras

        internal const string ml_extras_name = "mnu_extras";

        internal const string ml_extras_txt = "Extras";

        internal const string ml_registry_explorer_km_add_name = "mnu_registry_explorer_km_add";

        internal const string ml_registry_explorer_km_add_txt = "ER-Viewer für xml Dateien registrieren";

        internal const string ml_registry_explorer_km_sub_name = "mnu_registry_explorer_km_sub";

        internal const string ml_registry_explorer_km_sub_txt = "ER-Viewer Registrierung entfernen";

        internal const string ml_desktop_shortcut_name = "mnu_desktop_shortcut";

        internal const string ml_desktop_shortcut_txt = "Desktop Icon (Symbol) erstellen";

        internal const string ml_admin_log_anzeigen_name = "mnu_admin_log_anzeigen";

        internal const string ml_admin_log_anzeigen_txt = "ADMIN: log anzeigen";

        internal const string ml_admin_err_log_anzeigen_name = "mnu_admin_err_log_anzeigen";

        internal const string ml_admin_err_log_anzeigen_txt = "ADMIN: Error log anzeigen";

        //                    Ansicht                                                                  Ansicht

        internal const string ml_anzeigen_name = "mnu_anzeigen";

        internal const string ml_anzeigen_txt = "Anzeigen ...";

        internal const string ml_enthaltene_dateien_name = "mnu_enthaltene_dateien";

        internal const string ml_enthaltene_dateien_txt = "Enthaltene Dateien";

        internal const string ml_archivieren_name = "mnu_archivieren";

        internal const string ml_archivieren_txt = "Archivieren";

        //                    Optionen                                                                 Optionen

        internal const string ml_optionen_name = "mnu_optionen";

        internal const string ml_optionen_txt = "Optionen";

        //                    Suchen                                                                   Suchen

        internal const string ml_suchen_name = "mnu_suchen";

        internal const string ml_suchen_txt = "Suchen ...";

        //                    Kontextmenü                                                              Kontextmenü

        // Zeilehöhe
        internal const string km_zeilenhoehe_alle_dlg_name = "mnu_zeilenhoehe_alle_dlg";

        /// <summary>
        /// Context menu entries use the same "mnu_" prefix as the menu bar entries, so the prefix
        /// alone does not tell the two groups apart.
        /// </summary>
        internal const string km_zeilenhoehe_alle_dlg_txt = "Zeilenhöhe alle Zeilen ...";

        internal const string km_zeilenhoehe_aktuelle_dlg_name = "mnu_zeilenhoehe_aktuelle_dlg";

        internal const string km_zeilenhoehe_aktuelle_dlg_txt = "Zeilenhöhe aktuelle Zeile ...";

        /// <summary>
        /// "mnu_zeilenhoehe_alle" is the start of the _dlg, _ohne_kopf, _sichtbaren and
        /// _sichtbaren_ohne_kopf names as well. Only an exact comparison picks out this one entry,
        /// and the column-width group below has the same structure.
        /// </summary>
        internal const string km_zeilenhoehe_alle_name = "mnu_zeilenhoehe_alle";

        /// <summary>
        /// The short captions "Alle", "Alle Sichtbaren" and their "ohne ..." forms appear in both
        /// the row-height and the column-width group. A caption alone therefore does not identify
        /// an entry, while each _name value is distinct.
        /// </summary>
        internal const string km_zeilenhoehe_alle_txt = "Alle";

        internal const string km_zeilenhoehe_alle_ohne_kopf_name = "mnu_zeilenhoehe_alle_ohne_kopf";

        internal const string km_zeilenhoehe_alle_ohne_kopf_txt = "Alle ohne Zeilenkopf";

        internal const string km_zeilenhoehe_alle_sichtbaren_name = "mnu_zeilenhoehe_alle_sichtbaren";

        internal const string km_zeilenhoehe_alle_sichtbaren_txt = "Alle Sichtbaren";

        internal const string km_zeilenhoehe_alle_sichtbaren_ohne_kopf_name = "mnu_zeilenhoehe_alle_sichtbaren_ohne_kopf";

        internal const string km_zeilenhoehe_alle_sichtbaren_ohne_kopf_txt = "Alle Sichtbaren ohne Zeilenkopf";

        internal const string km_zeilenhoehe_kopf_name = "mnu_zeilenhoehe_kopf";

        internal const string km_zeilenhoehe_kopf_txt = "Zeilenkopf";

        // Spaltenbreite
        internal const string km_spaltenbreite_alle_dlg_name = "mnu_spaltenbreite_alle_dlg";

        internal const string km_spaltenbreite_alle_dlg_txt = "Spaltenbreite alle Spalten ...";

        internal const string km_spaltenbreite_aktuelle_dlg_name = "mnu_spaltenbreite_aktuelle_dlg";

        internal const string km_spaltenbreite_aktuelle_dlg_txt = "Spaltenbreite aktuelle Spalte ...";

        internal const string km_spaltenbreite_alle_name = "mnu_spaltenbreite_alle";

        internal const string km_spaltenbreite_alle_txt = "Alle";

        internal const string km_spaltenbreite_alle_ohne_kopf_name = "mnu_spaltenbreite_alle_ohne_kopf";

        internal const string km_spaltenbreite_alle_ohne_kopf_txt = "Alle ohne Spaltenkopf";

        internal const string km_spaltenbreite_alle_sichtbaren_name = "mnu_spaltenbreite_alle_sichtbaren";

        internal const string km_spaltenbreite_alle_sichtbaren_txt = "Alle Sichtbaren";

        internal const string km_spaltenbreite_alle_sichtbaren_ohne_kopf_name = "mnu_spaltenbreite_alle_sichtbaren_ohne_kopf";

        internal const string km_spaltenbreite_alle_sichtbaren_ohne_kopf_txt = "Alle Sichtbaren ohne Spaltenkopf";

        internal const string km_spaltenbreite_kopf_name = "mnu_spaltenbreite_kopf";

        internal const string km_spaltenbreite_kopf_txt = "Spaltenkopf";

        internal const string ml_rechnung_oeffnen_name = "mnu_rechnung_oeffnen";

        internal const string ml_rechnung_oeffnen_txt = "Rechnung öffnen ...";

        internal const string ml_rechnung_speichern_unter_name = "mnu_rechnung_speichern_unter";

        internal const string ml_rechnung_speichern_unter_txt = "Rechnung speichern unter ...";

        internal const string ml_datenbank_name = "mnu_datenbank";

        internal const string ml_datenbank_txt = "Datenbank";

        internal const string ml_datenbank_backup_name = "mnu_datenbank_backup";

        internal const string ml_datenbank_backup_txt = "Datenbank Backup (Kopie) erstellen";

        /// <summary>
        /// "mnu_neu" is the start of "mnu_neu_von", the value of ml_rechnung_neu_name_von, so a
        /// prefix test on the first is also true for the second.
        /// </summary>
        internal const string ml_rechnung_neu_name = "mnu_neu";

        internal const string ml_rechnung_neu_txt = "Neu ...";

        internal const string ml_rechnung_neu_name_von = "mnu_neu_von";

        internal const string ml_rechnung_neu_von_txt = "Neu von ...";

        #endregion Menüleiste Controlname Textvorgabe

        #region Form_überschriften

        /// <summary>
        /// Form titles with one space on each side. Another text concatenated before or after keeps
        /// that space as a separator.
        /// </summary>
        internal const string frm_information = " Information ";

        internal const string frm_zeilenhoehe = " Zeilenhöhe ";

        internal const string frm_spalten_breite = " Spaltenbreite ";

        #endregion Form_überschriften

        internal const string windows_standard_drucker = "Windows Standard Drucker";
        internal const string standard_drucker = "Microsoft Print to PDF";

        internal const string schriftart_name_ausdruck = "Arial";

        #region update

        /// <summary>
        /// Label prefixes ending in " : ", after which a version text is appended directly.
        /// </summary>
        internal const string diese_version = "Diese Version : ";

        internal const string keine_neue_version = "Das Programm ist auf dem neusten Stand.";

        internal const string fehler_kein_www_zugang = "Es konnte keine Verbindung zum Internet hergestellt werden.";

        internal const string fehler_versions_check = "Beim Versionsvergleich ist ein Fehler aufgetreten.";

        /// <summary>
        /// The escaped quotes become part of the value itself.
        /// </summary>
        internal const string lite_betrag = "\"xxx\"";

        /// <summary>
        /// The escaped backslash gives the drive root "C:\".
        /// </summary>
        internal const string lw_c_root = "C:\\";

        internal const string neue_version = "Neue Version : ";

        internal const string neue_version_steht_zur_verfuegung = "Es steht eine neue Version zur Verfügung : ";

        /// <summary>
        /// Label prefixes ending in " : " for the number entered for all columns or all rows.
        /// </summary>
        internal const string spaltenbreite_manuell = "Spaltenbreite (alle) : ";
        internal const string zeilenhoehe_manuell = "Zeilenhöhe (alle) : ";

        /// <summary>
        /// The same text, default, that ini_header_v2 names as the basic setting of the two output
        /// path keys. The header spells it in a literal of its own, so the two must be changed
        /// together.
        /// </summary>
        internal const string txt_default = "default";

        #endregion update

        #region Datenbank

        internal const string fb_no_permission = "no permission";

        /// <summary>
        /// Ends with " : ", so a list of the errors that occurred can follow directly.
        /// </summary>
        internal const string fehler_aufgetreten_02 = "Es sind folgende Fehler aufgetreten : ";

        internal const string fehler_datenbank_anlegen = "Beim Anlegen der Datenbank ist ein Fehler aufgetreten.";

        internal const string fehler_datenbank_schliessen = "Beim Schliessen der Datenbank ist ein Fehler aufgetreten!";

        internal const string fehler_datei_nicht_angelegt = "Diese Datei konnte nicht angelegt/erstellt werden : ";

        internal const string fehler_fb_transaction_rollback = "Transaction wurde rückgängig gemacht (Rollback).";

        internal const string fehler_festschreiben = "Beim Festschreiben (Commit) ist ein Fehler aufgetreten.";

        internal const string fehler_rollback = "Beim Rollback ist ein Fehler aufgetreten.";

        #endregion Datenbank

        #region Gruppe, Element

        // BG                                                   BG
        internal const string BG_1 = "Eine Gruppe von Informationselementen für rechnungsrelevante Erläuterungen mit Hinweisen auf den Rechnungsbetreff.";
        /// <summary>
        /// Descriptions of the groups and elements of the invoice standard, shown as texts for the
        /// matching fields.
        /// </summary>
        internal const string BG_2 = "Eine Gruppe von Informationselementen, die Informationen über den Geschäftsprozess und für die Rechnung geltende Regeln liefern.";
        /// <summary>
        /// Group texts are named after the group number they describe, without zero padding. BG_3
        /// therefore pairs with the table constant BG_03_PRECEDING_INVOICE_REFERENCE, whose number
        /// is padded to two digits.
        /// </summary>
        internal const string BG_3 = "Eine Gruppe von Informationselementen, die Informationen über eine vorausgegangene Rechnung liefern, die berichtigt oder gutgeschrieben werden soll. Anmerkung: Das Informationselement ist zu verwenden, wenn eine vorangegangene Rechnung korrigiert wird, eine Abschlussrechnung auf vorangegangene Teilrechnungen Bezug nimmt oder eine Abschlussrechnung auf vorangegangene Vorauszahlungsrechnungen Bezug nimmt.";
        internal const string BG_4 = "Eine Gruppe von Informationselementen, die Informationen über den Verkäufer liefern.";
        internal const string BG_5 = "Eine Gruppe von Informationselementen, die Informationen über die Verkäuferanschrift liefern.";
        internal const string BG_6 = "Eine Gruppe von Informationselementen, die Kontaktinformationen des Verkäufers enthalten.";
        internal const string BG_7 = "Eine Gruppe von Informationselementen, die Informationen über den Erwerber liefern.";
        internal const string BG_8 = "Eine Gruppe von Informationselementen, die Informationen über die Anschrift des Erwerbers liefern. Anmerkung: Es ist eine gültige vollständige Anschrift anzugeben.";
        internal const string BG_9 = "Eine Gruppe von Informationselementen, die Angaben zum Ansprechpartner oder der Kontaktstelle beim Erwerber liefern.";
        internal const string BG_10 = "Eine Gruppe von Informationselementen, die Informationen über den Zahlungsempfänger liefern. Die Gruppe wird genutzt, wenn der Zahlungsempfänger nicht mit dem Verkäufer identisch ist.";
        internal const string BG_11 = "Eine Gruppe von Informationselementen, die Informationen über den Steuervertreter des Verkäufers liefern.";
        internal const string BG_12 = "Eine Gruppe von Informationselementen, die Informationen über die Postanschrift des Steuervertreters liefern.";
        internal const string BG_13 = "Eine Gruppe von Informationselementen, die Informationen darüber liefern, wo und wann die in Rechnung gestellten Waren und Dienstleistungen geliefert bzw. erbracht werden.";
        internal const string BG_14 = "Eine Gruppe von Informationselementen, die Informationen über den Rechnungszeitraum liefern.";
        internal const string BG_15 = "Eine Gruppe von Informationselementen, die Informationen über die Anschrift liefern, an die die Waren geliefert oder an der die Dienstleistungen erbracht werden. Die Gruppe ist nur zu verwenden, wenn die Lieferanschrift von der Erwerberanschrift abweicht. Wenn die Waren abgeholt werden, ist die Abholadresse die Lieferadresse. Eine vollständige gültige Anschrift ist anzugeben.";
        internal const string BG_16 = "Eine Gruppe von Informationselementen, die Informationen darüber liefern, wie die Zahlung erfolgen soll.";
        /// <summary>
        /// BG_17 to BG_19 each name the other two inside the text in the form NAME-BG-nn followed
        /// by a semicolon, and the semicolon is part of the text.
        /// </summary>
        internal const string BG_17 = "Eine Gruppe von Informationselementen, die Informationen über das Bankkonto geben, auf das die Überweisung zu leisten ist. Die Gruppe ist alternativ zu PAYMENT_CARD_INFORMATION-BG-18; oder zu DIRECT_DEBIT-BG-19; anzugeben, wenn eine Zahlung per Überweisung erfolgen soll.";
        internal const string BG_18 = "Eine Gruppe von Informationselementen, die Informationen über die für die Zahlung genutzte Karte liefern. Die Gruppe ist alternativ zu DIRECT_DEBIT-BG-19; (Lastschrift mit Vorliegen einer Mandatsreferenz) oder zu CREDIT_TRANSFER-BG-17; (Überweisung) anzugeben, wenn eine Zahlung per Zahlungskarte/Kreditkarte erfolgte.";
        internal const string BG_19 = "Eine Gruppe von Informationselementen, die spezifische Informationen über die vorgesehene Lastschrift geben. Die Gruppe ist alternativ zu CREDIT_TRANSFER-BG-17; oder zu PAYMENT_CARD_INFORMATION-BG-18; anzugeben, wenn ein Mandat erteilt wurde und der Rechnungsbetrag per Lastschrift beglichen werden soll.";
        internal const string BG_20 = "Eine Gruppe von Informationselementen, die Informationen über Nachlässe liefern, die für die Rechnung als Ganzes gelten. Anmerkung: Abzüge, wie z. B. einbehaltene Steuern, können auch in dieser Gruppe ausgewiesen werden.";
        internal const string BG_21 = "Eine Gruppe von Informationselementen, die Informationen über Kosten, Zuschläge, und Steuern- ausgenommen die Umsatzsteuer- enthalten, die für die Rechnung als Ganzes gelten.";
        internal const string BG_22 = "Eine Gruppe von Informationselementen, die die monetären Gesamtbeträge der Rechnung liefern.";
        internal const string BG_23 = "Eine Gruppe von Informationselementen, die Informationen über die Umsatzsteueraufschlüsselung in verschiedene Kategorien liefern.";
        internal const string BG_24 = "Eine Gruppe von Informationselementen mit Informationen über rechnungsbegründende Unterlagen, die Belege für die in der Rechnung gestellten Ansprüche enthalten. Dateinamen rechnungsbegründender Unterlagen müssen innerhalb einer Rechnung eindeutig sein (nicht case-sensitiv). Die Dateinamenserweiterung (extension), in der meist der Typ der Datei angegeben wird, ist dabei Teil des Dateinamens und wird bei der Bestimmung der Eindeutigkeit einbezogen. Anmerkung: Die Gruppe kann verwendet werden, um auf eine dem Erwerber bekannte Dokumentennummer oder ein externes Dokument(referenziert über eine URL als separat herunterladbare Ressource) oder ein eingebettetes Dokument(wie z. B.ein Leistungsnachweis als pdf) zu referenzieren.Von der Möglichkeit der Trennung von Rechnung und rechnungsbegründenden Unterlagen kann insbesondere im Fall großer Anlagen oder sensibler Daten Gebrauch gemacht werden.";
        internal const string BG_25 = "Eine Gruppe von Informationselementen, die Informationen über einzelne Rechnungspositionen liefern.";
        internal const string BG_26 = "Eine Gruppe von Informationselementen, die Informationen über den für die Rechnungsposition maßgeblichen Rechnungszeitraum liefern.";
        internal const string BG_27 = "Eine Gruppe von Informationselementen, die Informationen über die für die betreffende Rechnungsposition geltenden Nachlässe liefern.";
        internal const string BG_28 = "Eine Gruppe von Informationselementen, die Informationen über Kosten, Zuschläge, und Steuern- ausgenommen die Umsatzsteuer- enthalten, die für die jeweilige Rechnungsposition gelten. Anmerkung: Es wird davon ausgegangen, dass alle Kosten und Zuschläge dem gleichen Umsatzsteuersatz unterliegen wie die Rechnungsposition.";
        internal const string BG_29 = "Eine Gruppe von Informationselementen, die Informationen über den Preis für die in der betreffenden Rechnungsposition in Rechnung gestellten Waren und Dienstleistungen liefern.";
        internal const string BG_30 = "Eine Gruppe von Informationselementen, die Informationen über die Umsatzsteuer liefern, die für die in der betreffenden Zeile in Rechnung gestellten Waren und Dienstleistungen gilt.";
        internal const string BG_31 = "Eine Gruppe von Informationselementen, die Informationen über die in Rechnung gestellten Waren und Dienstleistungen liefern.";
        internal const string BG_32 = "Eine Gruppe von Informationselementen, die Informationen über die Eigenschaften der in Rechnung gestellten Waren und Dienstleistungen liefern.";

        // BG_DEX                                              BG_DEX
        internal const string BG_DEX_01 = "Eine Gruppe von Informationselementen, die Informationen über einzelne Rechnungspositionen liefern.";
        internal const string BG_DEX_02 = "Eine Gruppe von Informationselementen, die Informationen über die in Rechnung gestellten Waren und Dienstleistungen liefern.";
        internal const string BG_DEX_03 = "Eine Gruppe von Informationselementen, die Informationen über die für die betreffende Rechnungsposition geltenden Nachlässe liefern.";
        internal const string BG_DEX_04 = "Eine Gruppe von Informationselementen, die Informationen über Kosten, Zuschläge, und Steuern- ausgenommen die Umsatzsteuer- enthalten, die für die jeweilige Rechnungsposition gelten. Anmerkung: Es wird davon ausgegangen, dass alle Kosten und Zuschläge dem gleichen Umsatzsteuersatz unterliegen wie die Rechnungsposition.";
        internal const string BG_DEX_05 = "Eine Gruppe von Informationselementen, die Informationen über den für die Rechnungsposition maßgeblichen Rechnungszeitraum liefern.";
        internal const string BG_DEX_06 = "Eine Gruppe von Informationselementen, die Informationen über die Umsatzsteuer liefern, die für die in der betreffenden Zeile in Rechnung gestellten Waren und Dienstleistungen gilt.";
        internal const string BG_DEX_07 = "Eine Gruppe von Informationselementen, die Informationen über den Preis für die in der betreffenden Rechnungsposition in Rechnung gestellten Waren und Dienstleistungen liefern.";
        internal const string BG_DEX_08 = "Eine Gruppe von Informationselementen, die Informationen über die Eigenschaften der in Rechnung gestellten Waren und Dienstleistungen liefern.";
        internal const string BG_DEX_09 = "Eine Gruppe von Informationselementen, die Informationen über Fremdforderungen enthalten.";

        // BT                                                   BT
        internal const string BT_1 = "Eine eindeutige Kennung der Rechnung, die diese im System des Verkäufers identifiziert. Anmerkung: Es ist kein «identification scheme» zu verwenden.";
        /// <summary>
        /// Element texts are named BT_ plus the element number, in the same way as the group texts,
        /// and have no zero padding.
        /// </summary>
        internal const string BT_2 = "Das Datum, an dem die Rechnung ausgestellt wurde.";
        /// <summary>
        /// Cites another element in the same NAME-BT-nnn form followed by a semicolon as the group
        /// texts, here Invoice_total_VAT_amount_in_accounting_currency-BT-111.
        /// </summary>
        internal const string BT_5 = "Die Währung, in der alle Rechnungsbeträge angegeben werden, ausgenommen ist der Umsatzsteuer-Gesamtbetrag, der in der Abrechnungswährung anzugeben ist. Anmerkung: Nur eine Währung ist in der Rechnung zu verwenden, der Invoice_total_VAT_amount_in_accounting_currency-BT-111; ist in der Abrechnungswährung auszuweisen. Die gültigen Währungen sind bei der ISO 4217 «Codes for the representation of currencies and funds» registriert. Nur die Alpha-3-Darstellung darf verwendet werden.";
        internal const string BT_6 = "Die für die Umsatzsteuer-Abrechnungs- und -Meldezwecke verwendete Währung, die im Land des Verkäufers gültig ist oder verlangt wird. Anmerkung: Zu Verwenden in Kombination mit Invoice_total_VAT_amount_in_accounting_currency-BT-111;, wenn die Umsatzsteuerabrechnungswährung von der Rechnungswährung abweicht. Die gültigen Währungen sind bei der ISO 4217 «Codes for the representation of currencies and funds» registriert. Nur die Alpha-3-Darstellung darf verwendet werden.";
        internal const string BT_7 = "Das Datum, zu dem die Umsatzsteuer für den Verkäufer und für den Erwerber abrechnungsrelevant wird. Die Anwendung von BT-7 und 8 schließen sich gegenseitig aus.";
        internal const string BT_9 = "Das Fälligkeitsdatum des Rechnungsbetrages.";
        internal const string BT_10 = "Ein vom Erwerber zugewiesener und für interne Lenkungszwecke benutzter Bezeichner. Anmerkung: Im Rahmen des Steuerungsprojekts eRechnung ist mit der so genannten Leitweg-ID eine Zuordnungsmöglichkeit entwickelt worden, deren verbindliche Nutzung von Bund und mehreren Ländern vorgegeben wird. Die Leitweg-ID ist prinzipiell für Bund, Länder und Kommunen einsetzbar. Für die Darstellung der Leitweg-ID wird das in XRechnung verpflichtende Feld Buyer Reference benutzt. Länder und Kommunen, die ihren Rechnungsstellern abweichend von der Leitweg-ID eigene Zuordnungsmuster mitteilen, können diese statt der Leitweg-ID im Feld Buyer Reference verwenden. Hinweis: Es existiert eine Handreichung zur Bildung der Leitweg-ID, die über die KoSIT zu erhalten ist (siehe Website XRechnung bzw. FAQ-Liste).";
        internal const string BT_11 = "Die Kennung eines Projektes, auf das sich die Rechnung bezieht.";
        internal const string BT_12 = "Eine eindeutige Bezeichnung des Vertrages (z. B. Vertragsnummer).";
        internal const string BT_13 = "Eine vom Erwerber ausgegebene Kennung für eine referenzierte Bestellung.";
        internal const string BT_14 = "Eine vom Verkäufer ausgegebene Kennung für einen referenzierten  Auftrag.";
        internal const string BT_17 = "Die Kennung der Ausschreibung oder des Loses auf die/das sich die Rechnung  bezieht.";
        internal const string BT_18 = "Eine vom Verkäufer angegebene Kennung für ein Objekt, auf das sich die Rechnung bezieht (z. B. Zählernummer, Telefonnummer, Kfz-Kennzeichen, versicherte Person, Abonnement-Nummer, Rufnummer).";
        internal const string BT_19 = "Ein Textwert, der angibt, an welcher Stelle die betreffenden Daten in den Finanzkonten des Erwerbers zu buchen sind.";
        internal const string BT_20 = "Eine Textbeschreibung der Zahlungsbedingungen, die für den fälligen Zahlungsbetrag gelten (einschließlich Beschreibung möglicher Skontobedingungen).\r\nDieses Informationselement kann mehrere Zeilen und mehrere Angaben zu Zahlungsbedingungen beinhalten und sowohl unstrukturierten als strukturierten Text enthalten.r\nDer unstrukturierte Text darf dabei keine # enthalten.r\nWerden Informationen zur Gewährung von Skonto angegeben, sind sie wie folgt darzustellen:r\nAnzugeben ist im ersten Segment «SKONTO»,r\nim zweiten «TAGE=n»,r\nim dritten «PROZENT=n».r\nProzentzahlen sind ohne Vorzeichen sowie mit Punkt getrennt von zwei Nachkommastellen anzugeben.Liegt dem zu berechnenden Betrag nicht BT-115, «fälliger Betrag» zugrunde, sondern nur ein Teil des fälligen Betrags der Rechnung, ist der Grundwert zur Berechnung von Skonto als viertes Segment «BASISBETRAG= n» gemäß dem semantischen Datentypen Amount anzugeben. Jeder Eintrag beginnt mit einer #, die Segmente sind mit einer # getrennt und eine Zeile schließt mit einer # ab. Am Ende einer vollständigen Skontoangabe muss ein XML-konformer Zeilenumbruch folgen. Beispiele mit drei Segmenten je Zeile: #SKONTO#TAGE=14#PROZENT=2.25# #SKONTO#TAGE=28#PROZENT=1.00#r\nBeispiele mit vier Segmenten je Zeile (die Gewährung von Skonto bezieht sich nur auf einen Teilbetrag der Rechnung (z. B. Material) und der Grundwert zur Berechnung des Skonto muss mit angegeben werden):r\n#SKONTO#TAGE=14#PROZENT=2.25#BASISBETRAG=357.93# #SKONTO#TAGE=28#PROZENT=1.00#BASISBETRAG=357.93#r\nAlle Angaben zur Gewährung von Skonto müssen in Großbuchstaben gemacht werden.r\nZusätzliches Whitespace (Leerzeichen, Tabulatoren oder Zeilenumbrüche) ist nicht zulässig.r\nAndere Zeichen oder Texte als in den oberen Beispielen genannt sind nicht zulässig.";
        internal const string BT_21 = "Der Betreff für den nachfolgenden Textvermerk zur Rechnung. Anmerkung: Die Auswahl erfolgt aus UNTDID 4451.";
        internal const string BT_22 = "Ein Textvermerk, der unstrukturierte Informationen enthält, die für die Rechnung als Ganzes maßgeblich sind. Erforderlichenfalls können Angaben zur Aufbewahrungspflicht gem. § 14 Abs. 4 UStG hier aufgenommen werden. Anmerkung: Im Falle einer bereits fakturierten Rechnung kann hier z. B. der Grund der Korrektur angegeben werden.";
        internal const string BT_23 = "Identifiziert den Kontext des Geschäftsprozesses, in dem die Transaktion erfolgt. Er ermöglicht es dem Erwerber, die Rechnung in angemessener Weise zu verarbeiten. Anmerkung: Die mit diesem Informationselement zu übermittelnde Angabe wird vom Erwerber spezifiziert.";
        internal const string BT_24 = "Eine Kennung der Spezifikation, die das gesamte Regelwerk zum semantischen Inhalt, zu den Kardinalitäten und den Geschäftsregeln enthält, denen die in der Rechnung enthaltenen Daten entsprechen. Anmerkung: Damit wird die Konformität zum jeweiligen Dokument erklärt. Für den Verweis auf die EU-Norm ist urn:cen.eu:en16931:2017 anzugeben. Rechnungen, die zum Standard XRechnung konform sind, geben hier urn:cen.eu:en16931:2017#compliant#urn:xoev-de:kosit:standard:xrechnung_1.2 an. Es ist kein Schema zu verwenden.";
        internal const string BT_25 = "Die Kennung der vorausgegangenen Rechnung, auf die Bezug genommen wird.";
        internal const string BT_26 = "Das Datum, zu dem die vorausgegangene Rechnung ausgestellt wurde. Anmerkung: Für den Fall, dass die Nummer der vorausgegangenen Rechnung (Preceding invoice identifier) nicht eindeutig ist, soll das Datum der vorausgegangenen Rechnung (Preceding invoice issue date) angegeben werden.";
        internal const string BT_27 = "Der vollständige Name, unter dem der Verkäufer im nationalen Register für juristische Personen oder als steuerpflichtige Person eingetragen ist oder anderweitig als Person(en) handelt(Firma).";
        internal const string BT_28 = "Ein Name, unter dem der Verkäufer bekannt ist, sofern abweichend vom Namen des Verkäufers.";
        internal const string BT_29 = "Eine (i. d. R. vom Erwerber vergebene) Kennung des Verkäufers, wie z. B. die Kreditorennummer für das Mittelbewirtschaftungsverfahren oder die Lieferantennummer für das Bestellsystem.";
        internal const string BT_30 = "Eine von einer offiziellen Registrierstelle ausgegebene Kennung, die den Verkäufer als Rechtsträger oder juristische Person identifiziert.";
        internal const string BT_31 = "Die Umsatzsteuer-Identifikationsnummer des Verkäufers. Verfügt der Verkäufer über eine solche, ist sie hier anzugeben, sofern nicht Angaben zum Seller tax representative gemacht werden.";
        internal const string BT_32 = "Eine örtliche steuerrechtliche Kennung des Verkäufers (bestimmt durch dessen Adresse) oder ein Verweis auf seinen eingetragenen Steuerstatus. (Hier ist ggf. die Angabe «Steuerschuldnerschaft des Leistungsempfängers» oder die USt-Befreiung des Rechnungsstellers einzutragen.)";
        internal const string BT_33 = "Weitere rechtliche Informationen, die für den Verkäufer maßgeblich sind (wie z. B. Grundkapital).";
        internal const string BT_34 = "Gibt die elektronische Adresse des Verkäufers an, an die die Antwort der Anwendungsebene auf eine Rechnung gesendet werden kann.\r\nPS: Das scheint mir ein ungenügende Beschreibung zu sein.";
        /// <summary>
        /// The \" escapes put literal double quotes around the word Postfach inside the text.
        /// </summary>
        internal const string BT_35 = "Die Hauptzeile in einer Anschrift. Üblicherweise ist dies entweder Strasse und Hausnummer oder der Text \"Postfach\" gefolgt von der Postfachnummer.";
        internal const string BT_36 = "Eine zusätzliche Adresszeile in einer Anschrift, die verwendet werden kann, um weitere Einzelheiten in Ergänzung zur Hauptzeile anzugeben.";
        internal const string BT_37 = "Die Bezeichnung der Stadt oder Gemeinde, in der sich die Verkäuferanschrift befindet.";
        internal const string BT_38 = "Der Bezeichner für eine dem zuständigen Postdienst entsprechend adressierbare Gruppe von Eigenschaften.";
        internal const string BT_39 = "Die Unterteilung eines Landes (wie Region, Bundesland, Provinz etc.).";
        internal const string BT_40 = "Ein Code, mit dem das Land bezeichnet wird. Anmerkung: Die Liste der zulässigen Länder ist bei der ISO 3166-1 «Codes for the representation of names of countries and their subdivisions» erhältlich. Nur die Alpha-2-Darstellung darf verwendet werden.";
        internal const string BT_41 = "Angaben zu Ansprechpartner oder Kontaktstelle (wie z. B. Name einer Person, Abteilungs- oder Bürobezeichnung).";
        internal const string BT_42 = "Telefonnummer des Ansprechpartners oder der Kontaktstelle";
        internal const string BT_43 = "Eine E-Mail-Adresse des Ansprechpartners oder der Kontaktstelle.";
        internal const string BT_44 = "Der vollständige Name des Erwerbers.";
        internal const string BT_45 = "Ein Name, unter dem der Erwerber bekannt ist, sofern abweichend vom Namen des Erwerbers.";
        internal const string BT_46 = "Eine (i. d. R. vom Verkäufer vergebene) Kennung des Erwerbers, wie z. B. die Debitorennummer für die Buchhaltung oder die Kundennnummer für die Auftragsverwaltung. Anmerkung: Für die Bildung des Buyer Identifier ist kein einheitliches Schema erforderlich.";
        internal const string BT_47 = "Ein von einer offiziellen Registrierstelle ausgegebener Bezeichner, der den Erwerber als Rechtsträger oder juristische Person identifiziert. Z. B. Handelsregister-Eintrag, Vereinsregister etc.";
        internal const string BT_48 = "Die Umsatzsteuer-Identifikationsnummer des Erwerbers.";
        internal const string BT_49 = "Gibt eine elektronische Adresse des Erwerbers an, an die eine Rechnung gesendet werden sollte.\r\nPS: Das scheint mir ein ungenügende Beschreibung zu sein.";
        internal const string BT_50 = "Die Hauptzeile einer Anschrift. Üblicherweise ist dies entweder Strasse und Hausnummer oder der Text \"Postfach\" gefolgt von der Postfachnummer.";
        /// <summary>
        /// BT_36, BT_51, BT_65, BT_76 and BT_162 hold identical text as separate literals. Only
        /// BT_163 to BT_165 reuse BT_162 by reference, and BT_64 likewise repeats the wording of
        /// BT_35 as a literal of its own.
        /// </summary>
        internal const string BT_51 = "Eine zusätzliche Adresszeile in einer Anschrift, die verwendet werden kann, um weitere Einzelheiten in Ergänzung zur Hauptzeile anzugeben.";
        internal const string BT_52 = "Die Bezeichnung der Stadt oder Gemeinde, in der sich die Erwerberanschrift befindet.";
        internal const string BT_53 = "Der Bezeichner für eine dem zuständigen Postdienst entsprechend adressierbare Gruppe von Eigenschaften.";
        internal const string BT_54 = "Die Unterteilung eines Landes (wie Region, Bundesland, Provinz etc.).";
        internal const string BT_55 = "Ein Code, mit dem das Land bezeichnet wird. Anmerkung: Die Liste der zulässigen Länder ist bei der ISO 3166-1 «Codes for the representation of names of countries and their subdivisions» erhältlich. Nur die Alpha-2-Darstellung darf verwendet werden.";
        internal const string BT_56 = "Ansprechpartner oder Kontaktstelle beim Erwerber (wie z. B. Name einer Person, Abteilungs- oder Bürobezeichnung).";
        internal const string BT_57 = "Eine Telefonnummer der Kontaktstelle.";
        internal const string BT_58 = "Eine E-Mail-Adresse der Kontaktstelle.";
        internal const string BT_59 = "Der Name des Zahlungsempfängers. Anmerkung: Wird verwendet, wenn der Zahlungsempfänger nicht mit dem Verkäufer identisch ist. Gleichwohl kann der Name des Zahlungsempfänger identisch sein mit dem Namen des Verkäufers.";
        internal const string BT_60 = "Eine Kennung für den Zahlungsempfänger. Anmerkung: Wenn kein Schema verwendet wird, sollte die Kennung Erwerber und Verkäufer bekannt sein, z. B. eine von Verkäufer oder Erwerber zugewiesene Kennung.";
        internal const string BT_61 = "Eine von einer offiziellen Registrierstelle ausgegebene Kennung, die den Zahlungsempfänger als einen Rechtsträger oder eine juristische Person identifiziert.";
        internal const string BT_62 = "Der vollständige Name des Steuervertreters des Verkäufers.";
        internal const string BT_63 = "Die Umsatzsteuer-Identifikationsnummer des Steuervertreters des Verkäufers.";
        internal const string BT_64 = "Die Hauptzeile in einer Anschrift. Üblicherweise ist dies entweder Strasse und Hausnummer oder der Text \"Postfach\" gefolgt von der Postfachnummer.";
        internal const string BT_65 = "Eine zusätzliche Adresszeile in einer Anschrift, die verwendet werden kann, um weitere Einzelheiten in Ergänzung zur Hauptzeile anzugeben.";
        internal const string BT_66 = "Die Bezeichnung der Stadt oder Gemeinde, in der sich die Anschrift des Steuervertreters befindet.";
        internal const string BT_67 = "Der Bezeichner für eine dem zuständigen Postdienst entsprechend adressierbare Gruppe von Eigenschaften.";
        internal const string BT_68 = "Die Unterteilung eines Landes.";
        internal const string BT_69 = "Ein Code, mit dem das Land bezeichnet wird. Anmerkung: Die Liste der zulässigen Länder ist bei der ISO 3166-1 «Codes for the representation of names of countries and their subdivisions» erhältlich. Nur die Alpha-2-Darstellung darf verwendet werden.";
        internal const string BT_70 = "Der Name des Empfängers, an den die Waren geliefert bzw. für den die Dienstleistungen erbracht werden. Das Informationselement ist zu verwenden, wenn der Empfänger vom Erwerber abweicht.";
        internal const string BT_71 = "Ein Bezeichner für den Ort, an den die Waren geliefert oder an dem die Dienstleistungen erbracht werden.";
        internal const string BT_72 = "Datum, an dem die Lieferung tatsächlich erfolgt bzw. die Dienstleistung tatsächlich erbracht wird.";
        internal const string BT_73 = "Das Datum, an dem der Rechnungszeitraum beginnt.";
        internal const string BT_74 = "Das Datum, an dem der Rechnungszeitraum endet.";
        internal const string BT_75 = "Die Hauptzeile einer Anschrift. Üblicherweise ist dies entweder Strasse und Hausnummer oder der Text \"Postfach\" gefolgt von der Postfachnummer.";
        internal const string BT_76 = "Eine zusätzliche Adresszeile in einer Anschrift, die verwendet werden kann, um weitere Einzelheiten in Ergänzung zur Hauptzeile anzugeben.";
        internal const string BT_77 = "Die Bezeichnung der Stadt oder Gemeinde, in der sich die Erwerberanschrift befindet.";
        internal const string BT_78 = "Der Bezeichner für eine dem zuständigen Postdienst entsprechend adressierbare Gruppe von Eigenschaften.";
        internal const string BT_79 = "Die Unterteilung eines Landes (wie Region, Bundesland, Provinz etc.).";
        internal const string BT_80 = "Ein Code, mit dem das Land bezeichnet wird. Anmerkung: Die Liste der zulässigen Länder ist bei der ISO 3166-1 «Codes for the representation of names of countries and their subdivisions» erhältlich. Nur die Alpha-2-Darstellung darf verwendet werden.";
        internal const string BT_81 = "Das als Code ausgedrückte erwartete oder genutzte Zahlungsmittel. Hierzu wird auf die Codeliste UN/ECE 4461 verwiesen.";
        internal const string BT_82 = "Das in Textform ausgedrückte erwartete oder genutzte Zahlungsmittel.";
        internal const string BT_83 = "Ein Textwert, der zur Verknüpfung der Zahlung mit der vom Verkäufer ausgestellten Rechnung verwendet wird. Anmerkung: Die Angabe eines Verwendungszwecks hilft dem Verkäufer bei der Zuweisung einer eingehenden Zahlung zum jeweiligen Zahlungsprozess. Wenn  Remittance information in der Rechnung übermittelt wurde, sollte diese daher bei der Zahlung genutzt werden.";
        internal const string BT_84 = "Die Kennung des Kontos, auf das die Zahlung erfolgen soll: IBAN für Zahlungen im SEPA-Raum, Kontonummer oder IBAN im Falle von Auslandszahlungen.";
        internal const string BT_85 = "Name des Kontos bei einem Zahlungsdienstleister, auf das die Zahlung erfolgen soll. (z. B. Kontoinhaber)";
        internal const string BT_86 = "Die Kennung des Konto führenden Kreditinstitutes, ergibt sich bei Zahlungen im SEPA-Raum im Regelfall aus IBAN; für Auslandszahlungen, bei denen um BIC ergänzt werden muss: -für alle Zahlungen an Bankverbindungen des SEPA-Raumes als SCT(Code 58 des Payment_means_type_code-BT-81;) oder SDD(Code 59 des Payment_means_type_code-BT-81;) mit Ausnahme der nachstehenden Ausnahmen, reicht die Angabe der IBAN, die in der Länge variiert; BIC nicht erforderlich.Ausnahmen: z.B.San Marino, Monaco, Schweiz, Saint Pierre und Miquelon, wobei die Länge der IBAN variiert, aber immer 1. und 2. Stelle = Ländercode nach ISO, 3. und 4. Stelle = Prüfziffer; Angabe des BIC ist neben der Angabe der IBAN zwingend erforderlich. - für alle Zahlungen an Bankverbindungen außerhalb des SEPA-Raumes(Code 30 (Credit transfer (non-SEPA)) bzw. (Code 49 Direct debit(non-SEPA)) des Payment_means_type_code-BT-81;) sind, abhängig vom empfangenden Institut, IBAN bzw.Kontonummer und BIC nötig";
        internal const string BT_87 = "Die Nummer der Kreditkarte, die für die Zahlung genutzt wurde. Anmerkung: In Übereinstimmung mit den für Kreditkarten geltenden Sicherheitsstandards darf eine Rechnung nicht die vollständige Kartennummer enthalten.";
        internal const string BT_88 = "Name des Karteninhabers.";
        internal const string BT_89 = "Eindeutige Kennung, die vom Zahlungsempfänger zur Referenzierung der Einzugsermächtigung zugewiesen wird (Mandatsreferenznummer).";
        internal const string BT_90 = "Die eindeutige Kennung des Verkäufers  (Seller) oder des Zahlungsempfängers (Payee), um am SEPA-Lastschriftverfahren teilnehmen zu können (Gläubiger-ID).";
        internal const string BT_91 = "Die Kennung des Kontos, von dem die Lastschrift erfolgen soll: IBAN für Zahlungen im SEPA-Raum, Kontonummer oder IBAN im Falle von Auslandszahlungen.";
        internal const string BT_92 = "Der Nachlassbetrag ohne Umsatzsteuer.";
        internal const string BT_93 = "Der Grundbetrag, der in Verbindung mit dem Prozentsatz des Nachlasses auf der Dokumentenebene zur Berechnung des Betrags des Nachlasses auf der Dokumentenebene verwendet werden kann.";
        internal const string BT_94 = "Der Prozentsatz, der in Verbindung mit dem Grundbetrag des Nachlasses auf der Dokumentenebene zur Berechnung des Betrags des Nachlasses auf der Dokumentenebene verwendet werden kann.";
        /// <summary>
        /// Ends with a colon and lists no codes itself. BT_102, BT_118, BT_151 and BT_3 also end in
        /// a colon with nothing after it.
        /// </summary>
        internal const string BT_95 = "Ein Code für das Umsatzsteuermerkmal, das auf den Nachlass auf Dokumentenebene anzuwenden ist. Anmerkung: Folgende Codes aus der Codeliste UNTDID 5305 müssen verwendet werden:";
        internal const string BT_96 = "Der für den Nachlass auf der Dokumentenebene geltende und in Prozent angegebene Umsatzsteuersatz.";
        internal const string BT_97 = "Der in Textform angegebene Grund für den Nachlass auf der Dokumentenebene.";
        internal const string BT_98 = "Der als Code angegebene Grund für den Nachlass auf der Dokumentenebene. Anmerkung: Hier sind die Codes aus der Codeliste UNTDID 5189 zu verwenden. Dabei müssen Document level allowance reason code und Document level allowance reason text den gleichen Grund für den Nachlass angeben.";
        internal const string BT_99 = "Der Betrag einer Abgabe ohne die Umsatzsteuer.";
        internal const string BT_100 = "Der Grundbetrag, der in Verbindung mit dem Prozentsatz der Abgaben auf der Dokumentenebene zur Berechnung des Betrags der Abgaben auf der Dokumentenebene verwendet werden kann (Bemessungsgrundlage).";
        internal const string BT_101 = "Der Prozentsatz, der in Verbindung mit dem Grundbetrag der Abgaben auf der Dokumentenebene zur Berechnung des Betrags der Abgaben auf der Dokumentenebene verwendet werden kann.";
        internal const string BT_102 = "Ein Code für das Umsatzsteuermerkmal dieser Elementgruppe. Anmerkung: Folgende Codes aus der Codeliste UNTDID 5305 müssen verwendet werden:";
        internal const string BT_103 = "Der Umsatzsteuersatz, dargestellt als Prozentsatz, der für die Abgaben auf der Dokumentenebene gilt.";
        internal const string BT_104 = "Der in Textform angegebene Grund für die Abgaben auf der Dokumentenebene.";
        internal const string BT_105 = "Der als Code angegebene Grund für die Abgaben auf der Dokumentenebene. Anmerkung: Hier sind die Codes aus der Codeliste UNTDID 7161 zu verwenden. Document level charge reason code und Document level charge reason müssen auf den gleichen Grund für die Abgaben auf Dokumentenebene verweisen.";
        internal const string BT_106 = "Summe aller Rechnungspositionen-Nettobeträge der Rechnung.";
        internal const string BT_107 = "Summe aller in der Rechnung enthaltenen Nachlässe der Dokumentenebene.";
        internal const string BT_108 = "Summe aller in der Rechnung enthaltenen Abgaben der Dokumentenebene.";
        internal const string BT_109 = "Der Gesamtbetrag der Rechnung ohne Umsatzsteuer.";
        internal const string BT_110 = "Der Gesamtbetrag der Umsatzsteuer für die Rechnung.";
        internal const string BT_111 = "Der Umsatzsteuergesamtbetrag, angegeben in der Abrechnungswährung, die im Land des Verkäufers gültig ist oder verlangt wird.";
        internal const string BT_112 = "Der Gesamtbetrag der Rechnung mit Umsatzsteuer.";
        internal const string BT_113 = "Summe bereits gezahlter Beträge.";
        internal const string BT_114 = "Der Betrag, um den der Rechnungsbetrag gerundet wurde.";
        internal const string BT_115 = "Der ausstehende Betrag. Dies ist der Rechnungsbetrag inkl. Umsatzsteuer abzüglich des bereits gezahlten Betrags. Dieser Betrag ist der Rechnungsgesamtbetrag einschließlich Umsatzsteuer abzüglich der Summe bereits gezahlter Beträge. Im Falle einer vollständig beglichenen Rechnung ist dieser Betrag gleich null. Der Betrag ist negativ, falls der gezahlte Betrag größer als der Rechnungsgesamtbetrag einschließlich Umsatzsteuer ist.";
        internal const string BT_116 = "Summe aller zu versteuernden Beträge, für die ein bestimmter Code der Umsatzsteuerkategorie und ein bestimmter Umsatzsteuersatz gelten (falls ein kategoriespezifischer Umsatzsteuersatz gilt).";
        internal const string BT_117 = "Der für die betreffende Umsatzsteuerkategorie zu entrichtende Gesamtbetrag. Anmerkung: Die Berechnung erfolgt durch Multiplikation des VAT category taxable amount mit der VAT category rate der jeweiligen VAT category.";
        internal const string BT_118 = "Codierte Bezeichnung einer Umsatzsteuerkategorie. Anmerkung: Folgende Codes aus der Codeliste UNTDID 5305 müssen verwendet werden:";
        internal const string BT_119 = "Der Umsatzsteuersatz, angegeben als für die betreffende Umsatzsteuerkategorie geltender Prozentsatz.";
        internal const string BT_120 = "In Textform angegebener Grund für die Ausnahme des Betrages von der Umsatzsteuerpflicht. Sofern die Umsatzsteuerkategorie «AE» für die Rechnung gilt, ist hier der Text «Umkehrung der Steuerschuldnerschaft» oder der entsprechende Normtext in der für die Rechnung gewählten Sprache anzugeben.";
        internal const string BT_121 = "Ein Code für den Grund für die Ausnahme des Betrages von der Umsatzsteuerpflicht. Die Codeliste «VAT exemption reason code list (VATEX)» wird von der Connecting Europe Facility gepflegt und herausgegeben.";
        internal const string BT_122 = "Eine Kennung der rechnungsbegründenden Unterlage.";
        internal const string BT_123 = "Eine Beschreibung der rechnungsbegründenden Unterlage.";
        internal const string BT_124 = "Die Internetadresse bzw. URL (Uniform Resource Locator), unter der das externe Dokument verfügbar ist.";
        internal const string BT_125 = "Ein als Binärobjekt eingebettetes Anhangsdokument.";
        internal const string BT_126 = "Eindeutige Bezeichnung für die betreffende Rechnungsposition.";
        /// <summary>
        /// The _1 entries reuse the text of the base element, so changing a base text changes both.
        /// </summary>
        internal const string BT_126_1 = BT_126;
        internal const string BT_127 = "Ein Textvermerk, der unstrukturierte Informationen enthält, die für die Rechnungsposition maßgeblich sind.";
        /// <summary>
        /// The pattern holds for every element from BT_126 to BT_161: each has a _1 twin defined
        /// from it, so the compiler substitutes the base text and there is no second wording.
        /// </summary>
        internal const string BT_127_1 = BT_127;
        internal const string BT_128 = "Eine vom Verkäufer angegebene Kennung für ein Objekt, auf das sich die Rechnungsposition bezieht (z. B. Zählernummer, Telefonnummer, Kfz-Kennzeichen, versicherte Person, Abonnement-Nummer, Rufnummer).";
        internal const string BT_128_1 = BT_128;
        internal const string BT_129 = "Die Menge zu dem in der betreffenden Zeile in Rechnung gestellten Einzelposten (Waren oder Dienstleistungen).";
        internal const string BT_129_1 = BT_129;
        internal const string BT_130 = "Die für die in Rechnung gestellte Menge geltende Maßeinheit. Die Maßeinheit muss unter Anwendung der in UN/ECE Rec No 20 Intro 2.a) beschriebenen Methode aus den Listen UN/ECE Recommendation No. 20 «Codes for Units of Measure Used in International Trade» und UN/ECE Recommendation No 21 «Codes for Passengers, Types of Cargo, Packages and Packaging Materials (with Complementary Codes for Package Names)» ausgewählt werden. In den meisten Fällen ist es nicht erforderlich, dass Verkäufer und Erwerber diese Listen vollständig in ihren Anwendungen implementieren. Verkäufer müssen nur die erforderlichen Einheiten für ihre Güter und Dienstleistungen unterstützen. Erwerber überprüfen lediglich, ob die in der Rechnung verwendeten Einheiten mit denen in anderen Dokumenten zum Erwerb (wie z. B. Vertrag, Katalog, Bestellung oder Lieferschein) identisch sind. ";
        internal const string BT_130_1 = BT_130;
        internal const string BT_131 = "Der Gesamtbetrag der Rechnungsposition. Dies ist der Betrag ohne Umsatzsteuer, aber einschließlich aller für die Rechnungsposition geltenden Nachlässe und Abgaben sowie sonstiger anfallender Steuern.";
        internal const string BT_131_1 = BT_131;
        internal const string BT_132 = "Eine vom Erwerber ausgegebene Kennung für eine referenzierte Position einer Bestellung/eines Auftrags. Anmerkung: Auf den Auftrag wird auf Rechnungsebene Bezug genommen.";
        internal const string BT_132_1 = BT_132;
        internal const string BT_133 = "Ein Textwert, der angibt, an welcher Stelle die betreffenden Daten in den Finanzkonten des Erwerbers zu buchen sind. Anmerkung: Wenn die Angabe genutzt werden soll, muss der Erwerber dem Verkäufer diese Referenz vor der Rechnungserstellung mitteilen.";
        internal const string BT_133_1 = BT_133;
        internal const string BT_134 = "Das Datum, an dem der Rechnungszeitraum der betreffenden Rechnungsposition beginnt.";
        internal const string BT_134_1 = BT_134;
        internal const string BT_135 = "Das Datum, an dem der Rechnungszeitraum der betreffenden Rechnungsposition endet.";
        internal const string BT_135_1 = BT_135;
        internal const string BT_136 = "Der Nachlassbetrag ohne Umsatzsteuer.";
        internal const string BT_136_1 = BT_136;
        internal const string BT_137 = "Der Grundbetrag, der in Verbindung mit dem prozentualen Rechnungspositionennachlass zur Berechnung des Betrags des Rechnungspositionennachlasses verwendet werden kann.";
        internal const string BT_137_1 = BT_137;
        internal const string BT_138 = "Der Prozentsatz, der in Verbindung mit dem Grundbetrag des Rechnungspositionennachlasses zur Berechnung des Betrags des Rechnungspositionennachlasses verwendet werden kann.";
        internal const string BT_138_1 = BT_138;
        internal const string BT_139 = "Der in Textform angegebene Grund für den Rechnungspositionennachlass.";
        internal const string BT_139_1 = BT_139;
        internal const string BT_140 = "Der als Code angegebene Grund für den Rechnungspositionennachlass. Anmerkung: Hier sind die Codes aus der Codeliste UNTDID 5189 zu verwenden. Invoice line level allowance reason code und Invoice line level allowance reason müssen den gleichen Nachlassgrund angeben.";
        internal const string BT_140_1 = BT_140;
        internal const string BT_141 = "Der Betrag einer Abgabe ohne die Umsatzsteuer.";
        internal const string BT_141_1 = BT_141;
        internal const string BT_142 = "Der Grundbetrag, der in Verbindung mit den prozentualen Rechnungspositionenabgaben zur Berechnung des Betrags der Rechnungspositionenabgaben verwendet werden kann.";
        internal const string BT_142_1 = BT_142;
        internal const string BT_143 = "Der Prozentsatz, der in Verbindung mit dem Grundbetrag der Rechnungspositionenabgaben zur Berechnung des Betrags der Rechnungspositionenabgaben verwendet werden kann.";
        internal const string BT_143_1 = BT_143;
        internal const string BT_144 = "Der in Textform angegebene Grund für die Rechnungspositionenabgaben.";
        internal const string BT_144_1 = BT_144;
        internal const string BT_145 = "Der als Code angegebene Grund für die Rechnungspositionenabgaben. Anmerkung: Hier sind die Codes aus der Codeliste UNTDID 7161 zu verwenden. Invoice line charge reason code und Invoice line charge reason müssen auf den gleichen Grund für die Abgaben auf die Rechnungsposition verweisen.";
        internal const string BT_145_1 = BT_145;
        internal const string BT_146 = "Der Preis eines Postens, ohne Umsatzsteuer, nach Abzug des für diese Rechnungsposition geltenden Rabatts. Anmerkung: Item net price muss gleich Item gross price abzüglich Item price discount sein.";
        internal const string BT_146_1 = BT_146;
        internal const string BT_147 = "Der gesamte zur Berechnung des Netto-Postenpreises vom Brutto-Postenpreis subtrahierte Rabatt. Anmerkung: Nur anzugeben, wenn der Nachlass pro Verpackungseinheit gegeben wird und nicht in den Item gross price inkludiert ist.";
        internal const string BT_147_1 = BT_147;
        internal const string BT_148 = "Der Postenpreis ohne Umsatzsteuer vor Abzug des Postenpreisrabatts.";
        internal const string BT_148_1 = BT_148;
        internal const string BT_149 = "Die Anzahl von Einheiten, für die der Postenpreis gilt.";
        internal const string BT_149_1 = BT_149;
        /// <summary>
        /// BT_15 and BT_16 are declared here among the 150s. For constants the position in the
        /// class has no effect, since they are reached by name.
        /// </summary>
        internal const string BT_15 = "Eine Kennung für eine referenzierte Empfangsbestätigung.";
        internal const string BT_150 = "Der Code der zu Grunde gelegten Maßeinheit. Die Maßeinheit der Item price base quantity unit of measure sollte gleich der Maßeinheit der in Rechnung gestellten Menge (BT-130) sein.";
        internal const string BT_150_1 = BT_150;
        internal const string BT_151 = "Der Code der für den in Rechnung gestellten Posten geltenden Umsatzsteuerkategorie. Anmerkung: Folgende Codes aus der Codeliste UNTDID 5305 müssen verwendet werden:";
        internal const string BT_151_1 = BT_151;
        internal const string BT_152 = "Der für den in Rechnung gestellten Posten geltende und als Prozentsatz angegebene Umsatzsteuersatz. Anmerkung: Ein Umsatzsteuersatz von 0 Prozent wird für Kalkulationszwecke auch dann angewandt, wenn der Posten außerhalb der Reichweite der Umsatzsteuer ist.";
        internal const string BT_152_1 = BT_152;
        internal const string BT_153 = "Ein Name des Postens.";
        internal const string BT_153_1 = BT_153;
        internal const string BT_154 = "Eine Beschreibung des Postens. Anmerkung: Hier kann der Posten detaillierter beschrieben werden als im Namen.";
        internal const string BT_154_1 = BT_154;
        internal const string BT_155 = "Eine dem Posten vom Verkäufer zugewiesene Kennung.";
        internal const string BT_155_1 = BT_155;
        internal const string BT_156 = "Eine dem Posten vom Erwerber zugewiesene Kennung.";
        internal const string BT_156_1 = BT_156;
        internal const string BT_157 = "Eine auf einem registrierten Schema basierende Postenkennung.";
        internal const string BT_157_1 = BT_157;
        internal const string BT_158 = "Ein Code für die Klassifizierung des Postens nach Typ bzw. Art oder Wesen bzw. Beschaffenheit. Anmerkung: Klassifizierungscodes werden verwendet, um die Zusammenfassung gleichartiger Posten für unterschiedliche Zwecke zu ermöglichen.";
        internal const string BT_158_1 = BT_158;
        internal const string BT_159 = "Der Ländercode, der das Land angibt, aus dem die Ware stammt oder in dem die Dienstleistung erbracht wird. Anmerkung: Die Liste der zulässigen Länder ist bei der ISO 3166-1 «Codes for the representation of names of countries and their subdivisions» erhältlich. Nur die Alpha-2-Darstellung darf verwendet werden.";
        internal const string BT_159_1 = BT_159;
        internal const string BT_16 = "Eine Kennung für eine referenzierte Versandanzeige.";
        internal const string BT_160 = "Der Name der Eigenschaft des Postens, wie z. B. «Farbe».";
        internal const string BT_160_1 = BT_160;
        internal const string BT_161 = "Der Wert der Eigenschaft des Postens, wie z. B. «rot».";
        internal const string BT_161_1 = BT_161;
        internal const string BT_162 = "Eine zusätzliche Adresszeile in einer Anschrift, die verwendet werden kann, um weitere Einzelheiten in Ergänzung zur Hauptzeile anzugeben.";
        /// <summary>
        /// Chained aliases: BT_163 through BT_165 all resolve to the text of BT_162.
        /// </summary>
        internal const string BT_163 = BT_162;
        internal const string BT_164 = BT_163;
        internal const string BT_165 = BT_164;

        // BT_DEX
        internal const string BT_DEX_001 = "Die Art der Fremdforderung.";
        internal const string BT_DEX_002 = "Der Betrag der Fremdforderung.";
        internal const string BT_DEX_003 = "Eine innerhalb der Rechnung eindeutige Beschreibung der Fremdforderung.";

        // Anlage                                              Anlage
        internal const string BT_3 = "Ein Code, der den Funktionstyp der Rechnung angibt. Anmerkung: Der Rechnungstyp muss gemäß UNTDID 1001 spezifiziert werden. Folgende Codes aus der Codeliste sollen verwendet werden:";
        internal const string BT_8 = "Ein Code für den Zeitpunkt, an dem die Umsatzsteuer für den Erwerber und den Verkäufer in der Buchführung nachzuweisen ist. Folgende Codes aus der Codeliste UNTDID 2005 werden verwendet: xxx Das Informationselement Value_added_tax_point_date_code-BT-8; wird verwendet, wenn das Informationselement Value_added_tax_point_date-BT-7; zum Zeitpunkt der Rechnungsstellung noch nicht bekannt ist.Die Anwendung von BT-7 und 8 schließen sich gegenseitig aus.";

        #endregion Gruppe, Element

        #region Meldungen

        /// <summary>
        /// The name is inserted between quotes as given. A null name produces empty quotes rather
        /// than an exception.
        /// </summary>
        internal static string fehler_ini_datei_auswertung(string l_name)
        {
            // The text has two lines joined by Environment.NewLine and no break at the end. For
            // l_name "blatt.ini" the first line reads "Beim Schliessen von 'blatt.ini' werden für
            // unbekannte Werte".
            string return_string = string.Empty;

            return_string += "Beim Schliessen von '" + l_name + "' werden für unbekannte Werte";
            return_string += System.Environment.NewLine + "Standard Werte in die ini Datei übernommen.";

            return return_string;
        }

        /// <summary>
        /// A property rather than a constant because Environment.NewLine is read at run time and
        /// cannot appear in a const. The text is rebuilt on every read and has three lines with no
        /// break after the last.
        /// </summary>
        internal static string alte_ini_gefunden
        {
            get
            {
                string return_string = string.Empty;

                return_string += "Es wurde eine ini Datei mit einem alten Format erkannt.";
                return_string += System.Environment.NewLine + "Diese Datei wurde umbenannt und eine neue Datei";
                return_string += System.Environment.NewLine + "mit Standard Werten angelegt.";

                return return_string;
            }
        }

        /// <summary>
        /// Header written at the top of the settings file. The final line break separates it from
        /// the section line that follows.
        /// </summary>
        internal static string ini_header
        {
            get
            {
                string return_string = string.Empty;

                // Each of the three lines begins with ";", the character ini_kommentar_01 holds,
                // so the header lines fall under the comment rule they state themselves.
                return_string += "; !!! Unbedingt auf die Schreibweise achten !!!";
                return_string += System.Environment.NewLine + "; Zeilen, die mit ; beginnen werden ignoriert.";
                return_string += System.Environment.NewLine + "; Leerzeilen werden ignoriert, sind aber wichtig.";

                return_string += System.Environment.NewLine;

                return return_string;
            }
        }

        /// <summary>
        /// Log file header, rebuilt on every read from the running process and environment. It
        /// starts with a line break, so appended headers stay separated from earlier log content.
        /// </summary>
        internal static string log_datei_header
        {
            get
            {
                string return_string = string.Empty;

                // If aktuelles_programm_datum is still null, string concatenation leaves this
                // position empty instead of failing.
                return_string += System.Environment.NewLine + System.Diagnostics.Process.GetCurrentProcess().ProcessName + " - " + txt_version + " " + System.Windows.Forms.Application.ProductVersion + " - " + aktuelles_programm_datum;

                // SetupInformation is the .NET Framework application domain setup. Its
                // TargetFrameworkName can be null, in which case concatenation adds only the line
                // break and this log line stays empty.
                return_string += System.Environment.NewLine + System.AppDomain.CurrentDomain.SetupInformation.TargetFrameworkName;

                // Application.ProductVersion on the first line and ProductName here come from the
                // entry assembly's information rather than from the process name, so the first
                // line and this one can name the program differently.
                return_string += System.Environment.NewLine + System.Windows.Forms.Application.ProductName;

                // This break on its own leaves a blank line between the program lines above and
                // the environment lines below.
                return_string += System.Environment.NewLine;

                // ExecutablePath is the full path of the running executable including its file
                // name, so the log shows which copy of the program was started.
                return_string += System.Environment.NewLine + System.Windows.Forms.Application.ExecutablePath;
                return_string += System.Environment.NewLine + os_version + System.Environment.OSVersion.VersionString;
                return_string += System.Environment.NewLine + os_platform + System.Environment.OSVersion.Platform;
                return_string += System.Environment.NewLine + os_bit_breite + System.Environment.Is64BitOperatingSystem;
                // MachineName is the NetBIOS name of the computer, read afresh each time the
                // header is built.
                return_string += System.Environment.NewLine + maschine + System.Environment.MachineName; // Computername

                // The two trailing line breaks leave a blank line between the header and the first
                // log entry.
                return_string += System.Environment.NewLine;
                return_string += System.Environment.NewLine;

                return return_string;
            }
        }

        /// <summary>
        /// Built from a literal first line and the constant
        /// konnte_verbindung_zu_catia_nicht_herstellen. Because that is a const, its text is fixed
        /// into this getter at compile time.
        /// </summary>
        internal static string keine_verbindung_zu_catia_hergestellt
        {
            get
            {
                string return_string = string.Empty;

                return_string += "Es wurde keine laufende CATIA V5 Session gefunden.";
                return_string += System.Environment.NewLine + konnte_verbindung_zu_catia_nicht_herstellen;

                return return_string;
            }
        }

        /// <summary>
        /// v1 and v2 share their first line. v2 replaces v1's single request with two lines that
        /// end by asking the user to close the message with OK.
        /// </summary>
        internal static string keine_catia_session_gefunden_v1
        {
            get
            {
                string return_string = string.Empty;

                return_string += "Es wurde keine laufende CATIA V5 Sessions gefunden.";
                return_string += System.Environment.NewLine + "Bitte starten Sie CATIA V5.";

                return return_string;
            }
        }

        internal static string keine_catia_session_gefunden_v2
        {
            get
            {
                string return_string = string.Empty;

                return_string += "Es wurde keine laufende CATIA V5 Sessions gefunden.";
                return_string += System.Environment.NewLine + "Bitte starten Sie CATIA V5 und anschliessend";
                return_string += System.Environment.NewLine + "diese Meldung mit OK schliessen.";

                return return_string;
            }
        }

        /// <summary>
        /// The three variants build on each other. v2 and v3 share their first four lines and v3
        /// adds one more, while v1 shares only the first two lines with them and ends with
        /// konnte_verbindung_zu_catia_nicht_herstellen instead.
        /// </summary>
        internal static string zu_viele_catia_sessions_gefunden_v1
        {
            get
            {
                string return_string = string.Empty;

                return_string += "Es wurden zu viele laufende CATIA V5 Sessions gefunden.";
                return_string += System.Environment.NewLine + "Es ist nur eine laufende CATIA V5 Session zulässig.";
                return_string += System.Environment.NewLine + konnte_verbindung_zu_catia_nicht_herstellen;

                return return_string;
            }
        }

        internal static string zu_viele_catia_sessions_gefunden_v2
        {
            get
            {
                string return_string = string.Empty;

                return_string += "Es wurden zu viele laufende CATIA V5 Sessions gefunden.";
                return_string += System.Environment.NewLine + "Es ist nur eine laufende CATIA V5 Session zulässig.";
                return_string += System.Environment.NewLine + "Bitte beenden Sie alle CATIA V5 Sessions bis auf eine,";
                return_string += System.Environment.NewLine + "oder beenden Sie alle Sessions und starten CATIA V5 erneut.";

                return return_string;
            }
        }

        internal static string zu_viele_catia_sessions_gefunden_v3
        {
            get
            {
                string return_string = string.Empty;

                return_string += "Es wurden zu viele laufende CATIA V5 Sessions gefunden.";
                return_string += System.Environment.NewLine + "Es ist nur eine laufende CATIA V5 Session zulässig.";
                return_string += System.Environment.NewLine + "Bitte beenden Sie alle CATIA V5 Sessions bis auf eine,";
                return_string += System.Environment.NewLine + "oder beenden Sie alle Sessions und starten CATIA V5 erneut.";
                return_string += System.Environment.NewLine + "Anschliessend diese Meldung mit OK schliessen.";

                return return_string;
            }
        }

        /// <summary>
        /// Four lines. The third and fourth name the dialog answers OK and Abbrechen, so the text
        /// refers to those two choices by name.
        /// </summary>
        internal static string catia_sprache_anfrage
        {
            get
            {
                string return_string = string.Empty;

                return_string += "Die in CATIA V5 eingestellte Sprache";
                return_string += System.Environment.NewLine + "konnte nicht eindeutig ermittelt werden.";
                return_string += System.Environment.NewLine + "Bei 'English' bestätigen Sie bitte mit  'OK'";
                return_string += System.Environment.NewLine + "Ansonsten mit  'Abbrechen'  bestätigen.";

                return return_string;
            }
        }

        /// <summary>
        /// Ends with the constant programm_wird_beendet as its fourth line, so this text states
        /// that the program ends.
        /// </summary>
        internal static string catia_sprache_nicht_erkannt
        {
            get
            {
                string return_string = string.Empty;

                return_string += "Die eingestellten Sprache wurde nicht als 'English' identifiziert.";
                return_string += System.Environment.NewLine + "Das Programm ist darauf ausgelegt, dass CATIA V5 in der Sprache";
                return_string += System.Environment.NewLine + "'English' ausgeführt wird.";
                return_string += System.Environment.NewLine + programm_wird_beendet;

                return return_string;
            }
        }

        /// <summary>
        /// Ends with the constant catia_session_kann_nicht_verbunden_werden, giving two lines in
        /// total.
        /// </summary>
        internal static string nicht_angezeigte_catia_session_gefunden
        {
            get
            {
                string return_string = string.Empty;

                return_string += "Es wurde eine nicht angezeigte CATIA V5 Session gefunden.";
                return_string += System.Environment.NewLine + catia_session_kann_nicht_verbunden_werden;

                return return_string;
            }
        }

        #endregion Meldungen

        #region message

        #region axis2_er_viewer

        /// <summary>
        /// Help text for the command line. It names the switches /h and /?, which correspond to
        /// opt_hilfe and opt_fragezeichen with the leading slash.
        /// </summary>
        internal static string optionen_hilfe
        {
            get
            {
                string Rückgabe = string.Empty;

                // The program name is taken from cls_info on every read.
                Rückgabe += System.Environment.NewLine + " " + cls_info.p_f_programm_name() + " Befehlszeilenargumente: ";
                Rückgabe += System.Environment.NewLine;

                // The switch list is written out here by hand. opt_hilfe and opt_fragezeichen are
                // not used in this text, so changing either constant does not change the help.
                Rückgabe += System.Environment.NewLine + " /h oder /?   Zeigt diese Hilfe an";

                Rückgabe += System.Environment.NewLine;
                Rückgabe += System.Environment.NewLine + " Beispiele:";
                Rückgabe += System.Environment.NewLine;

                // The example uses the literal word Programmname rather than the name from
                // cls_info used on the first line.
                Rückgabe += System.Environment.NewLine + " Programmname /h ";

                // The two final breaks end the help with a blank line, the same ending that
                // sollelin_its_info has.
                Rückgabe += System.Environment.NewLine;
                Rückgabe += System.Environment.NewLine;

                return Rückgabe;
            }
        }

        #endregion axis2_er_viewer

        /// <summary>
        /// Builds the about text on every read. It reads the version data of the running
        /// executable, so each access queries the current process again.
        /// </summary>
        internal static string sollelin_its_info
        {
            get
            {
                string umgebung = string.Empty;

                // MainModule describes the executable file of the current process. Its
                // FileVersionInfo fields come from the version resource compiled into that file,
                // so the lines below show what the build stamped rather than values computed at
                // run time.
                umgebung = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileVersionInfo.ProductName;

                // Removes the file description and the " - " that follows it from the product
                // name, leaving only the environment part. For example, with product name "Tool -
                // Pro" and description "Tool", this gives "Pro". If the product name does not
                // contain that prefix, it is shown unchanged.
                umgebung = umgebung.Replace(System.Diagnostics.Process.GetCurrentProcess().MainModule.FileVersionInfo.FileDescription + " - ", string.Empty);

                string Rückgabe = string.Empty;

                Rückgabe += System.Environment.NewLine + " Beispiel Software GmbH, Germany ";
                Rückgabe += System.Environment.NewLine + " © COPYRIGHT 2024 ";

                Rückgabe += System.Environment.NewLine;

                Rückgabe += System.Environment.NewLine + " Author :  \t Max Mustermann ";
                Rückgabe += System.Environment.NewLine + " E-Mail :  \t info@beispiel-software.example ";
                Rückgabe += System.Environment.NewLine + " Homepage :\t www.beispiel-software.example ";

                Rückgabe += System.Environment.NewLine;

                // Program, version and date are each read through a fresh GetCurrentProcess call.
                // All of them refer to the same running process, so the values agree with each
                // other.
                Rückgabe += System.Environment.NewLine + " Programm :\t " + System.Diagnostics.Process.GetCurrentProcess().MainModule.FileVersionInfo.FileDescription;
                Rückgabe += System.Environment.NewLine + " Version : \t " + System.Diagnostics.Process.GetCurrentProcess().MainModule.FileVersionInfo.FileVersion;
                // The date line shows the LegalTrademarks field of the version resource, so
                // whatever the build puts into that field appears after "Datum".
                Rückgabe += System.Environment.NewLine + " Datum :   \t " + System.Diagnostics.Process.GetCurrentProcess().MainModule.FileVersionInfo.LegalTrademarks;
                // Replace removes every occurrence of the description prefix, not only a leading
                // one. A product name that does not contain it at all keeps its full text, and the
                // Umgebung line then repeats more than the environment part.
                Rückgabe += System.Environment.NewLine + " Umgebung :\t " + umgebung;

                Rückgabe += System.Environment.NewLine;
                Rückgabe += System.Environment.NewLine;

                return Rückgabe;
            }
        }

        internal static string fehler_beim_ausfuehren_sql_string
        {
            get
            {
                // Starting from null still works, because += on strings treats null as empty. The
                // result never contains the word null.
                string ergebnis = null;

                ergebnis += "Beim Ausführen des SQL Strings ist ein Fehler aufgetreten.";
                // The break is added on its own, so the result has two lines and no break at the
                // end.
                ergebnis += System.Environment.NewLine;
                ergebnis += "Die Aktion wird rückgängig gemacht (Rollback).";

                return ergebnis;
            }
        }

        /// <summary>
        /// Builds the default content of the sheet settings file from the current property values.
        /// The file therefore reflects whatever values are set when this runs, not fixed defaults.
        /// </summary>
        internal static string p_f_blatt_einstellungen_ini_default()
        {
            // Starting from null is harmless here, because the next line replaces it with an empty
            // string.
            string ergebnis = null;

            ergebnis = string.Empty;
            // Eight comment lines follow, each ending in its own line break, then one empty line
            // before the section line.
            ergebnis += "; !!! Unbedingt auf die Schreibweise achten !!!" + System.Environment.NewLine;
            ergebnis += "; Zeilen, die mit ; beginnen werden ignoriert." + System.Environment.NewLine;
            ergebnis += "; Leerzeilen werden ignoriert." + System.Environment.NewLine;
            ergebnis += ";" + System.Environment.NewLine;
            ergebnis += "; Alle Werte sind in mm anzugeben" + System.Environment.NewLine;
            ergebnis += "; ausser der Name der Variablen weist speziell drauf hin zB 'inch.'" + System.Environment.NewLine;
            // The header states a decimal comma, so the values below must be written in that form
            // for the reader to accept them again.
            ergebnis += "; Als Dezimaltrennzeichen ist ein Komma , zu verwenden." + System.Environment.NewLine;
            ergebnis += "; Tausendertrennzeichen sind unzulässig." + System.Environment.NewLine;
            // string.Empty plus a break writes an empty line between the comment block and the
            // section line.
            ergebnis += string.Empty + System.Environment.NewLine;

            // The section line must come before the keys. The same text is also held in lower case
            // in ini_parameter_lo.
            ergebnis += ini_parameter + System.Environment.NewLine;

            // Each key line is the key constant, "=", and the property value, with no spaces. The
            // value is concatenated without a format, so its text is whatever the property's
            // ToString yields at this moment, including the current culture's decimal separator
            // for numeric values.
            ergebnis += ini_blatt_format + "=" + cls_statics.p_eigenschaften.p_ini_blatt_format + System.Environment.NewLine;
            ergebnis += ini_blatt_ausrichtung + "=" + cls_statics.p_eigenschaften.p_ini_blatt_ausrichtung + System.Environment.NewLine;

            // Worked example: with a sheet width of 210 and a height of 297 these two lines read
            // "BlattBreite=210" and "BlattHoehe=297".
            ergebnis += ini_blatt_breite + "=" + cls_statics.p_eigenschaften.p_ini_blatt_breite_mm + System.Environment.NewLine;

            ergebnis += ini_blatt_hoehe + "=" + cls_statics.p_eigenschaften.p_ini_blatt_hoehe_mm + System.Environment.NewLine;

            // Four margin lines follow in the order top, bottom, left, right, matching the order
            // of the key declarations.
            ergebnis += ini_seitenrand_oben + "=" + cls_statics.p_eigenschaften.p_ini_seitenrand_oben_mm + System.Environment.NewLine;

            ergebnis += ini_seitenrand_unten + "=" + cls_statics.p_eigenschaften.p_ini_seitenrand_unten_mm + System.Environment.NewLine;

            ergebnis += ini_seitenrand_links + "=" + cls_statics.p_eigenschaften.p_ini_seitenrand_links_mm + System.Environment.NewLine;

            // The last key has no trailing line break, so the file ends directly after its value.
            ergebnis += ini_seitenrand_rechts + "=" + cls_statics.p_eigenschaften.p_ini_seitenrand_rechts_mm;

            // The result has 18 lines: eight comment lines, one empty line, the section line and
            // eight key lines.
            return ergebnis;
        }

        /// <summary>
        /// The request code is appended last, after a blank line, so the user can copy it as a
        /// separate line.
        /// </summary>
        internal static string keine_lizenz_gefunden(string l_zur_lizenzanfrage)
        {
            string Rückgabe = string.Empty;

            Rückgabe += "Es konnte keine Lizenz gefunden werden!";
            Rückgabe += System.Environment.NewLine;
            Rückgabe += "Senden Sie bitte diesen Code an den Softwarehersteller";
            Rückgabe += System.Environment.NewLine;
            Rückgabe += "um einen gültigen LizenzCode zu erhalten:";
            Rückgabe += System.Environment.NewLine;
            // Two breaks in a row: the first ends the third line and the second leaves the blank
            // line before the code.
            Rückgabe += System.Environment.NewLine;
            // The code is appended as given. A null argument adds nothing, and the text then ends
            // with the blank line.
            Rückgabe += l_zur_lizenzanfrage;

            return Rückgabe;
        }

        /// <summary>
        /// Two lines ending with programm_wird_beendet. The network variant below starts with the
        /// same first line and inserts two lines naming the needed adapter before that same closing
        /// line.
        /// </summary>
        internal static string hardware_nicht_gefunden
        {
            get
            {
                string Rückgabe = string.Empty;

                Rückgabe += "Es konnte keine benötigte Hardware gefunden werden.";
                Rückgabe += System.Environment.NewLine;
                Rückgabe += programm_wird_beendet;

                return Rückgabe;
            }
        }

        /// <summary>
        /// Five lines in total, the last being programm_wird_beendet, with no break after it.
        /// </summary>
        internal static string netzwerkkarte_bzw_wlan_nicht_gefunden
        {
            get
            {
                string Rückgabe = string.Empty;

                Rückgabe += "Es konnte keine benötigte Hardware gefunden werden.";
                Rückgabe += System.Environment.NewLine;
                Rückgabe += "Das Programm benötigt eine aktive Netzwerkkarte";
                Rückgabe += System.Environment.NewLine;
                Rückgabe += "bzw. einen aktiven WLAN Adapter.";
                Rückgabe += System.Environment.NewLine;
                Rückgabe += programm_wird_beendet;

                return Rückgabe;
            }
        }

        #region QRCode_Feld

        /// <summary>
        /// Extended settings header that also explains the "default" value of the two output path
        /// keys.
        /// </summary>
        internal static string ini_header_v2
        {
            get
            {
                string return_string = string.Empty;

                // The first three lines repeat the wording of ini_header, but here each line
                // carries its break at its end instead of at the start of the next line.
                return_string += "; !!! Unbedingt auf die Schreibweise achten !!!" + System.Environment.NewLine;
                return_string += "; Zeilen, die mit ; beginnen werden ignoriert." + System.Environment.NewLine;
                return_string += "; Leerzeilen werden ignoriert, sind aber wichtig." + System.Environment.NewLine;

                // A comment line holding only "; " separates the general rules from the note about
                // the output paths.
                return_string += "; " + System.Environment.NewLine;

                // Uses the key constants, so the hint text follows automatically if those key
                // names change.
                return_string += string.Format("; Hinweis_fuer {0} und {1}", ini_pdf_ausgabe_pfad, ini_csv_ausgabe_pfad) + System.Environment.NewLine;
                // With the current key values, the line built just above reads "; Hinweis_fuer
                // PDFAusgabePfad und CSVAusgabePfad".
                return_string += "; Grundeinstellung 'default':" + System.Environment.NewLine;
                return_string += "; Die Datei (*.pdf bzw *.cvs) wird mit dem Namen" + System.Environment.NewLine;
                // This line has no own line break; the one added just below ends it, so the header
                // still closes with exactly one line break.
                return_string += "; und im Ordner der E-Rechnung (*.xml Datei) gespeichert.";

                return_string += System.Environment.NewLine;

                return return_string;
            }
        }

        /// <summary>
        /// Newer about text. It takes the program name from the lite flag rather than from the file
        /// version data, and the date from aktuelles_programm_datum.
        /// </summary>
        internal static string sollelin_its_info_v2
        {
            get
            {
                string return_string = string.Empty;

                return_string += System.Environment.NewLine + " Beispiel Software GmbH, Germany ";
                return_string += System.Environment.NewLine + " © COPYRIGHT 2024 - 2025";

                return_string += System.Environment.NewLine;

                return_string += System.Environment.NewLine + " Author : \t Max Mustermann ";
                return_string += System.Environment.NewLine + " E-Mail : \t info@beispiel-software.example ";
                return_string += System.Environment.NewLine + " Homepage :\t www.beispiel-software.example ";

                return_string += System.Environment.NewLine;

                // The lite flag selects which program name is shown. Both branches add exactly one
                // line, so the layout below stays the same.
                if (!cls_statics.p_eigenschaften.p_lite)
                {
                    // The program name is written here as a literal rather than read from the
                    // version resource as in sollelin_its_info.
                    return_string += System.Environment.NewLine + " Programm :\t " + "ER-Viewer";
                }
                else
                {
                    return_string += System.Environment.NewLine + " Programm :\t " + "ER-Viewer - Lite";
                }

                return_string += System.Environment.NewLine + " Version : \t " + cls_statics.p_eigenschaften.p_programm_version;
                // aktuelles_programm_datum is concatenated as it is, so while it is null the date
                // line ends right after the tab.
                return_string += System.Environment.NewLine + " Datum : \t " + aktuelles_programm_datum;

                return_string += System.Environment.NewLine;

                return_string += System.Environment.NewLine + " Integrierte Standards ";
                return_string += System.Environment.NewLine + " XRechnung : \t Version 3.0.2";
                return_string += System.Environment.NewLine + " ZUGFeRD : \t Version 2.3";

                return_string += System.Environment.NewLine;

                return_string += System.Environment.NewLine + " Lizenz ";
                // The licence type and the running instance count are read from the shared
                // properties when this text is built, so the values are current at display time.
                return_string += System.Environment.NewLine + " Typ :      \t " + cls_statics.p_eigenschaften.p_en_lizenztyp;
                // Like the licence type above it, the count is concatenated without a format, so
                // its text is whatever the property's ToString yields.
                return_string += System.Environment.NewLine + " Anzahl : \t " + cls_statics.p_eigenschaften.p_laufende_programm_instanz;

                return_string += System.Environment.NewLine;

                // This about text ends with one break, unlike sollelin_its_info, which ends with
                // two.
                return return_string;
            }
        }

        #endregion QRCode_Feld

        #endregion message

        #endregion Constanten
    }
}
