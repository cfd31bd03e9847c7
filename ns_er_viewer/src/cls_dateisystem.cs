using System;
using System.IO;

namespace ns_er_viewer
{
    /// <summary>
    /// Datei- und Ordner-Funktionen. Ein übergebener Meldungstext (nicht leer) wird im Fehlerfall
    /// angezeigt; jeder Fehler kommt ins Fehler-log.
    /// </summary>
    internal class cls_dateisystem
    {
        /// <summary>
        /// true, wenn die Datei existiert; sonst wird l_meldung (wenn nicht leer) angezeigt.
        /// </summary>
        internal static bool p_f_datei_existenz_pruefung(string l_datei, string l_meldung)
        {
            if (p_f_datei_existiert(l_datei)) { return true; }

            cls_dateisystem_meldungen.p_f_meld_bzw_log_fehler_datei_existiert_nicht(l_datei, false);
            if (!string.IsNullOrEmpty(l_meldung))
            {
                cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
            }
            return false;
        }

        internal static bool p_f_datei_existiert(string l_datei)
        {
            if (string.IsNullOrEmpty(l_datei)) { return false; }

            return File.Exists(l_datei);
        }

        internal static bool p_f_ordner_existiert(string l_ordner)
        {
            if (string.IsNullOrEmpty(l_ordner)) { return false; }

            return Directory.Exists(l_ordner);
        }

        /// <summary>
        /// Modus datei: die Datei existiert, bei l_nur_ordner genügt der Ordner der Datei (z.B. für
        /// eine Datei, die erst angelegt wird). Modus ordner: der Ordner existiert.
        /// </summary>
        internal static bool p_f_datei_ordner_existiert(string l_name, pc_enum.dateisystem_modus l_modus, bool l_nur_ordner)
        {
            string l_ordner = null;
            int l_e = 0;

            if (string.IsNullOrEmpty(l_name)) { return false; }

            if (l_modus == pc_enum.dateisystem_modus.ordner) { return p_f_ordner_existiert(l_name); }

            if (!l_nur_ordner) { return p_f_datei_existiert(l_name); }

            l_ordner = string.Empty;
            try
            {
                l_e++;
                // der Ordner bis zum letzten Trennzeichen (\ oder /)
                l_ordner = l_name.Substring(0, Math.Max(0, l_name.Replace('/', '\\').LastIndexOf('\\')));
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_e));
            }

            return p_f_ordner_existiert(l_ordner);
        }

        /// <summary>
        /// Kopiert die erste Datei auf die zweite (pr_dst_datei_vollname -> pr_src_datei_vollname);
        /// pr_ebene_ueberspringen: eine vorhandene Zieldatei wird überschrieben. Im Fehlerfall wird
        /// pr_fehlertext (wenn nicht leer) angezeigt.
        /// </summary>
        internal static bool p_f_datei_kopieren(string pr_dst_datei_vollname, string pr_src_datei_vollname, bool pr_ebene_ueberspringen, string pr_fehlertext)
        {
            bool l_erg = false;
            int l_e = 0;

            try
            {
                l_e++;
                File.Copy(pr_dst_datei_vollname, pr_src_datei_vollname, pr_ebene_ueberspringen);
                l_erg = true;
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_e));
            }

            if (l_erg)
            {
                cls_loggen.p_f_meldung_loggen(pc_txt.datei_kopiert + pr_dst_datei_vollname + " -> " + pr_src_datei_vollname);
                return true;
            }

            cls_dateisystem_meldungen.p_f_meld_bzw_log_fehler_datei_nicht_kopiert(pr_dst_datei_vollname, false);
            if (!string.IsNullOrEmpty(pr_fehlertext))
            {
                cls_msgbox.p_f_frm_msgbox_warnung_ok(pr_fehlertext, false, null, true);
            }
            return false;
        }

        /// <summary>
        /// true, wenn die Datei danach nicht mehr existiert; im Fehlerfall wird l_meldung (wenn
        /// nicht leer) angezeigt.
        /// </summary>
        internal static bool p_f_datei_loeschen(string l_datei, string l_meldung)
        {
            int l_e = 0;

            try
            {
                l_e++;
                if (File.Exists(l_datei))
                {
                    File.Delete(l_datei);
                    cls_loggen.p_f_meldung_loggen(pc_txt.datei_geloescht + l_datei);
                }
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_e));
            }

            if (!File.Exists(l_datei)) { return true; }

            cls_dateisystem_meldungen.p_f_meld_bzw_log_fehler_datei_nicht_geloescht(l_datei, false);
            if (!string.IsNullOrEmpty(l_meldung))
            {
                cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
            }
            return false;
        }

        /// <summary>
        /// Fragt, ob die vorhandene Datei ersetzt werden soll: OK = true, Abbrechen = false.
        /// </summary>
        internal static bool p_f_datei_vorhanden_ggfs_ersetzen(string l_datei)
        {
            string l_meldung = null;

            l_meldung = pc_txt.fehler_datei_existiert_bereits + Environment.NewLine + l_datei + Environment.NewLine + Environment.NewLine;
            l_meldung += "OK = Datei ersetzen, Abbrechen = unter einem anderen Namen speichern";

            return cls_msgbox.p_f_frm_msgbox_warnung_ok_cancel(l_meldung, false, null, true) == System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Legt den Ordner an (mit allen fehlenden Ebenen); true, wenn er danach existiert.
        /// </summary>
        internal static bool p_f_ordner_anlegen(string l_ordner, string l_meldung)
        {
            int l_e = 0;

            try
            {
                l_e++;
                if (!Directory.Exists(l_ordner))
                {
                    Directory.CreateDirectory(l_ordner);
                    cls_loggen.p_f_meldung_loggen(pc_txt.ordner_angelegt + l_ordner);
                }
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_e));
            }

            if (p_f_ordner_existiert(l_ordner)) { return true; }

            cls_dateisystem_meldungen.p_f_meld_bzw_log_fehler_ordner_nicht_angelegt(l_ordner, false);
            if (!string.IsNullOrEmpty(l_meldung))
            {
                cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
            }
            return false;
        }

        /// <summary>
        /// true, wenn der Ordner existiert; sonst wird l_meldung (wenn nicht leer) angezeigt.
        /// </summary>
        internal static bool p_f_ordner_existenz_pruefung(string l_ordner, string l_meldung)
        {
            if (p_f_ordner_existiert(l_ordner)) { return true; }

            cls_dateisystem_meldungen.p_f_meld_bzw_log_fehler_ordner_existiert_nicht(l_ordner, false);
            if (!string.IsNullOrEmpty(l_meldung))
            {
                cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
            }
            return false;
        }

        /// <summary>
        /// Name ohne führende/folgende Leerzeichen und Anführungszeichen; ein Ordner zusätzlich ohne
        /// abschliessendes Trennzeichen (der Aufrufer hängt "\" und den Rest an). Leer bleibt leer.
        /// </summary>
        internal static string p_f_ordner_namen_korrektur(string l_name, pc_enum.dateisystem_modus l_modus)
        {
            string l_erg = null;

            if (string.IsNullOrEmpty(l_name)) { return string.Empty; }

            l_erg = l_name.Trim().Trim('"').Trim();

            if (l_modus == pc_enum.dateisystem_modus.ordner && l_erg.Length > 1)
            {
                l_erg = l_erg.TrimEnd('\\', '/');
            }

            return l_erg;
        }
    }
}
