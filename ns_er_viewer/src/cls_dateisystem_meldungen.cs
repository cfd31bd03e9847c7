/*
 * Builds German file and folder error messages, always writes each one to the error log through
 * cls_fehler_loggen, and shows it in a cls_msgbox warning dialog when asked. Each
 * p_f_meld_bzw_log_fehler_* method picks a fixed text and one of two formatters: pr_f_meldung_ok
 * for OK warnings, or pr_f_meldung_ok_cancel, which adds a continue-or-abort hint and uses the
 * OK/Cancel dialog. The dialog's result goes back to the caller, or DialogResult.None when nothing
 * is shown. The remaining helpers join a message with an object, log it to cls_loggen or
 * cls_fehler_loggen, and return that text or a fixed bool.
 */
using System;

namespace ns_er_viewer
{
    internal class cls_dateisystem_meldungen
    {
        /// <summary>
        /// Logging happens inside pr_f_meldung_ok before the flag is checked, so the message
        /// reaches the error log even when l_meldung_anzeigen is false.
        /// </summary>
        internal static System.Windows.Forms.DialogResult p_f_meld_bzw_log_fehler_datei_existiert_nicht(string l_datei, bool l_meldung_anzeigen)
        {
            string l_meldung = null;

            // LogDatei
            l_meldung = string.Empty;
            l_meldung = pr_f_meldung_ok("Diese Datei existiert nicht : ", l_datei);

            if (l_meldung_anzeigen)
            {
                // The caller gets the dialog's own result, so it can react to the button that was
                // pressed.
                return cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
            }

            // None means no dialog was shown, and a caller must not treat it as an OK answer.
            return System.Windows.Forms.DialogResult.None;
        }

        internal static System.Windows.Forms.DialogResult p_f_meld_bzw_log_fehler_datei_existiert_bereits(string l_datei, bool l_meldung_anzeigen)
        {
            string l_meldung = null;

            // LogDatei
            l_meldung = string.Empty;
            l_meldung = pr_f_meldung_ok("Diese Datei existiert bereits : ", l_datei);

            if (l_meldung_anzeigen)
            {
                return cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
            }

            return System.Windows.Forms.DialogResult.None;
        }

        internal static System.Windows.Forms.DialogResult p_f_meld_bzw_log_fehler_datei_nicht_kopiert(string l_datei, bool l_meldung_anzeigen)
        {
            string l_meldung = null;

            // LogDatei
            l_meldung = string.Empty;
            l_meldung = pr_f_meldung_ok("Diese Datei konnte nicht kopiert werden : ", l_datei);

            if (l_meldung_anzeigen)
            {
                return cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
            }

            return System.Windows.Forms.DialogResult.None;
        }

        internal static System.Windows.Forms.DialogResult p_f_meld_bzw_log_fehler_datei_nicht_geloescht(string l_datei, bool l_meldung_anzeigen)
        {
            string l_meldung = null;

            // LogDatei
            l_meldung = string.Empty;
            l_meldung = pr_f_meldung_ok("Diese Datei konnte nicht gelöscht werden : ", l_datei);

            if (l_meldung_anzeigen)
            {
                return cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
            }

            return System.Windows.Forms.DialogResult.None;
        }

        internal static System.Windows.Forms.DialogResult p_f_meld_bzw_log_fehler_datei_nicht_umbenannt(string l_datei, bool l_meldung_anzeigen)
        {
            string l_meldung = null;

            // LogDatei
            l_meldung = string.Empty;
            l_meldung = pr_f_meldung_ok("Diese Datei konnte nicht umbenannt werden : ", l_datei);

            if (l_meldung_anzeigen)
            {
                return cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
            }

            return System.Windows.Forms.DialogResult.None;
        }

        /// <summary>
        /// This is the OK/Cancel variant: the dialog text gets an extra line explaining the
        /// buttons. The method itself ends nothing, so the caller must check for Cancel and stop
        /// the program itself.
        /// </summary>
        internal static System.Windows.Forms.DialogResult p_f_meld_bzw_log_fehler_dateien_nicht_alle_geloescht(string l_ordner, bool l_meldung_anzeigen)
        {
            string l_meldung = null;

            // LogDatei
            l_meldung = string.Empty;
            // The logged text is only the message plus the folder; the OK/Cancel hint is appended
            // after logging and appears only in the dialog.
            l_meldung = pr_f_meldung_ok_cancel("Es konnten nicht alle Dateien gelöscht werden : ", l_ordner);

            if (l_meldung_anzeigen)
            {
                return cls_msgbox.p_f_frm_msgbox_warnung_ok_cancel(l_meldung, false, null, true);
            }

            return System.Windows.Forms.DialogResult.None;
        }

        internal static System.Windows.Forms.DialogResult p_f_meld_bzw_log_fehler_dateien_nicht_alle_kopiert(string l_ordner, bool l_meldung_anzeigen)
        {
            string l_meldung = null;

            // LogDatei
            l_meldung = string.Empty;
            l_meldung = pr_f_meldung_ok_cancel("Es konnten nicht alle Dateien kopiert werden : ", l_ordner);

            if (l_meldung_anzeigen)
            {
                return cls_msgbox.p_f_frm_msgbox_warnung_ok_cancel(l_meldung, false, null, true);
            }

            return System.Windows.Forms.DialogResult.None;
        }

        /// <summary>
        /// Folder messages follow the same pattern: copy, delete and partial-copy failures use
        /// OK/Cancel, while existence and creation failures use OK only.
        /// </summary>
        internal static System.Windows.Forms.DialogResult p_f_meld_bzw_log_fehler_ordner_existiert_nicht(string l_ordner, bool l_meldung_anzeigen)
        {
            string l_meldung = null;

            // LogDatei
            l_meldung = string.Empty;
            l_meldung = pr_f_meldung_ok("Dieses Verzeichnis existiert nicht : ", l_ordner);

            if (l_meldung_anzeigen)
            {
                return cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
            }

            return System.Windows.Forms.DialogResult.None;
        }

        internal static System.Windows.Forms.DialogResult p_f_meld_bzw_log_fehler_ordner_existiert_bereits(string l_ordner, bool l_meldung_anzeigen)
        {
            string l_meldung = null;

            // LogDatei
            l_meldung = string.Empty;
            l_meldung = pr_f_meldung_ok("Dieses Verzeichnis existiert bereits : ", l_ordner);

            if (l_meldung_anzeigen)
            {
                return cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
            }

            return System.Windows.Forms.DialogResult.None;
        }

        internal static System.Windows.Forms.DialogResult p_f_meld_bzw_log_fehler_ordner_nicht_angelegt(string l_ordner, bool l_meldung_anzeigen)
        {
            string l_meldung = null;

            // LogDatei
            l_meldung = string.Empty;
            l_meldung = pr_f_meldung_ok("Dieses Verzeichnis konnte nicht angelegt werden : ", l_ordner);

            if (l_meldung_anzeigen)
            {
                return cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
            }

            return System.Windows.Forms.DialogResult.None;
        }

        internal static System.Windows.Forms.DialogResult p_f_meld_bzw_log_fehler_ordner_nicht_kopiert(string l_ordner, bool l_meldung_anzeigen)
        {
            string l_meldung = null;

            // LogDatei
            l_meldung = string.Empty;
            l_meldung = pr_f_meldung_ok_cancel("Dieses Verzeichnis konnte nicht kopiert werden : ", l_ordner);

            if (l_meldung_anzeigen)
            {
                return cls_msgbox.p_f_frm_msgbox_warnung_ok_cancel(l_meldung, false, null, true);
            }

            return System.Windows.Forms.DialogResult.None;
        }

        internal static System.Windows.Forms.DialogResult p_f_meld_bzw_log_fehler_ordner_nicht_geloescht(string l_ordner, bool l_meldung_anzeigen)
        {
            string l_meldung = null;

            // LogDatei
            l_meldung = string.Empty;
            l_meldung = pr_f_meldung_ok_cancel("Dieses Verzeichnis konnte nicht gelöscht werden : ", l_ordner);

            if (l_meldung_anzeigen)
            {
                return cls_msgbox.p_f_frm_msgbox_warnung_ok_cancel(l_meldung, false, null, true);
            }

            return System.Windows.Forms.DialogResult.None;
        }

        internal static System.Windows.Forms.DialogResult p_f_meld_bzw_log_fehler_ordner_nicht_alle_kopiert(string l_ordner, bool l_meldung_anzeigen)
        {
            string l_meldung = null;

            // LogDatei
            l_meldung = string.Empty;
            l_meldung = pr_f_meldung_ok_cancel("Es konnten nicht alle Verzeichnisse kopiert werden : ", l_ordner);

            if (l_meldung_anzeigen)
            {
                return cls_msgbox.p_f_frm_msgbox_warnung_ok_cancel(l_meldung, false, null, true);
            }

            return System.Windows.Forms.DialogResult.None;
        }

        /// <summary>
        /// Unlike the p_f_meld_bzw_log_fehler_* methods, this returns the formatted two-line text
        /// and discards the dialog result, so the caller cannot tell which button was pressed; the
        /// error log is still written either way.
        /// </summary>
        internal static string p_f_meldung_ok(string l_meldung, string l_objekt, bool l_meldung_anzeigen)
        {
            string l_meldung_zurueck = null;

            l_meldung_zurueck = string.Empty;
            l_meldung_zurueck = pr_f_meldung_ok(l_meldung, l_objekt);

            if (l_meldung_anzeigen)
            {
                cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung_zurueck, false, null, true);
            }

            return l_meldung_zurueck;
        }

        /// <summary>
        /// Writes to cls_loggen rather than the error log and always returns true, which lets a
        /// caller log and return success in one statement.
        /// </summary>
        internal static bool p_f_meldung_b(string l_meldung, string l_objekt)
        {
            cls_loggen.p_f_meldung_loggen(l_meldung + l_objekt);
            return true;
        }

        /// <summary>
        /// Logs like p_f_meldung_b but returns the joined text, with no line break between the
        /// message and the object.
        /// </summary>
        internal static string p_f_meldung_s(string l_meldung, string l_objekt)
        {
            string l_meldung_zurueck = null;

            l_meldung_zurueck = string.Empty;
            l_meldung_zurueck = l_meldung + l_objekt;
            cls_loggen.p_f_meldung_loggen(l_meldung_zurueck);
            return l_meldung_zurueck;
        }

        /// <summary>
        /// Error-log counterpart of p_f_meldung_b; it always returns false, so a failing check can
        /// return its result directly.
        /// </summary>
        internal static bool p_f_meldung_fehler_b(string l_meldung, string l_objekt)
        {
            cls_fehler_loggen.p_f_meldung_loggen(l_meldung + l_objekt);
            return false;
        }

        /// <summary>
        /// The returned text is the same single line that goes to the error log.
        /// </summary>
        internal static string p_f_meldung_fehler_s(string l_meldung, string l_objekt)
        {
            string l_meldung_zurueck = null;
            l_meldung_zurueck = string.Empty;
            l_meldung_zurueck = l_meldung + l_objekt;

            cls_fehler_loggen.p_f_meldung_loggen(l_meldung_zurueck);
            return l_meldung_zurueck;
        }

        /// <summary>
        /// The display text and the log text differ. For ("Diese Datei existiert nicht : ",
        /// "rechnung.xml") the result is the message, Environment.NewLine, then "rechnung.xml",
        /// while the log receives "Diese Datei existiert nicht : rechnung.xml" on one line. A null
        /// l_objekt adds nothing, because string concatenation treats null as empty.
        /// </summary>
        private static string pr_f_meldung_ok(string l_meldung, string l_objekt)
        {
            string l_meldung_zurueck = null;

            l_meldung_zurueck = string.Empty;
            l_meldung_zurueck = l_meldung_zurueck + l_meldung;
            l_meldung_zurueck = l_meldung_zurueck + Environment.NewLine;
            l_meldung_zurueck = l_meldung_zurueck + l_objekt;
            // Every p_f_meld_bzw_log_fehler_* method and p_f_meldung_ok pass through here, so this
            // one call writes all of their error-log entries.
            cls_fehler_loggen.p_f_meldung_loggen(l_meldung + l_objekt);
            return l_meldung_zurueck;
        }

        /// <summary>
        /// Because this builds on pr_f_meldung_ok, the message is logged exactly once, before the
        /// hint line is appended.
        /// </summary>
        private static string pr_f_meldung_ok_cancel(string l_meldung, string l_objekt)
        {
            string l_meldung_zurueck = null;

            l_meldung_zurueck = string.Empty;
            l_meldung_zurueck = l_meldung_zurueck + pr_f_meldung_ok(l_meldung, l_objekt);
            l_meldung_zurueck = l_meldung_zurueck + Environment.NewLine;
            // The final dialog text has three lines: the message, the object, then this hint.
            l_meldung_zurueck = l_meldung_zurueck + "OK = Fortfahren, Abbrechen = Programm abbrechen";
            return l_meldung_zurueck;
        }
    }
}
