/*
 * Wraps file creation, reading and writing so that exceptions never leave the methods. Each
 * failure sets the shared stop flag from cls_try.p_f_err, passing a step counter as text, and is
 * written to the error log. p_v_dateien_speichern writes the embedded documents of a loaded
 * invoice into a folder the user picks, then lists the saved files in one message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ns_er_viewer
{
    /// <summary>
    /// Dateien anlegen, lesen und schreiben; die enthaltenen Dateien einer Rechnung speichern.
    /// </summary>
    internal class cls_datei
    {
        /// <summary>
        /// Legt eine leere Datei an; im Fehlerfall wird l_meldung (wenn nicht leer) angezeigt.
        /// </summary>
        internal static bool p_f_datei_anlegen(string l_datei, string l_meldung)
        {
            bool l_erg = false;
            int l_e = 0;

            try
            {
                l_e++;
                // File.Create returns an open stream, and disposing it at once releases the file.
                // An existing file is truncated to zero length.
                File.Create(l_datei).Dispose();
                l_erg = true;
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_e));
            }

            if (!l_erg)
            {
                cls_fehler_loggen.p_f_meldung_loggen(pc_txt.fehler_datei_nicht_erstellt + l_datei);
                if (!string.IsNullOrEmpty(l_meldung))
                {
                    cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, false, null, true);
                }
            }
            return l_erg;
        }

        /// <summary>
        /// Die Zeilen der Datei; null, wenn sie nicht gelesen werden kann.
        /// </summary>
        internal static List<string> p_f_datei_in_string_liste_einlesen(string l_datei)
        {
            List<string> l_liste = null;
            int l_e = 0;

            try
            {
                l_e++;
                // Encoding.Default makes the result depend on the platform's default encoding.
                l_liste = new List<string>(File.ReadAllLines(l_datei, Encoding.Default));
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_e));
                l_liste = null;
            }
            return l_liste;
        }

        /// <summary>
        /// Schreibt den Text als ganze Datei (eine vorhandene Datei wird ersetzt).
        /// </summary>
        internal static bool p_f_datei_schreiben(string l_datei, string l_text, Encoding l_encoding)
        {
            bool l_erg = false;
            int l_e = 0;

            try
            {
                l_e++;
                File.WriteAllText(l_datei, l_text, l_encoding);
                l_erg = true;
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_e));
            }

            // Unlike p_f_datei_anlegen, a failure here is only logged and never shown to the user.
            if (!l_erg)
            {
                cls_fehler_loggen.p_f_meldung_loggen(pc_txt.fehler_datei_nicht_erstellt + l_datei);
            }
            return l_erg;
        }

        /// <summary>
        /// Speichert die enthaltenen Dateien der Rechnung (die Zeilen von p_dt_enthaltene_dateien,
        /// in der Reihenfolge ihrer Dokumente) in einem Ordner, den der Anwender wählt.
        /// </summary>
        internal static void p_v_dateien_speichern(cls_rechnung_02 l_rechnung_02, frm_enthaltene_dateien l_frm)
        {
            cls_startwerte.p_v_default();

            List<cls_BG_24_spez> l_liste = null;
            string l_ordner = null;
            string l_datei = null;
            string l_meldung = null;
            int l_e = 0;
            int l_i = 0;

            // The method returns without saving when no folder is chosen.
            l_ordner = cls_allgemeine.p_f_ordner_auswaehlen();
            if (string.IsNullOrEmpty(l_ordner)) { return; }

            // Any structure other than zugferd takes the documents of the xrechnung object.
            if (l_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
            {
                l_liste = l_rechnung_02.p_zugferd.p_BG_00_INVOICE.p_liste_BG_24_spez;
            }
            else
            {
                l_liste = l_rechnung_02.p_xrechnung.p_BG_00_INVOICE.p_liste_BG_24_spez;
            }

            l_meldung = string.Empty;
            // Documents and table rows are paired by index, so the loop stops at the shorter of
            // the two. With 3 documents and 2 rows, at most the first 2 are saved.
            for (l_i = 0; l_i < l_liste.Count && l_i < l_rechnung_02.p_dt_enthaltene_dateien.Rows.Count; l_i++)
            {
                // ein Dokument ohne Inhalt (nur ein Verweis) wird nicht gespeichert
                if (l_liste[l_i].p_bytes == null) { continue; }

                // Path.GetFileName drops any folder part from the stored name, so 'sub\a.pdf'
                // becomes <folder>\a.pdf. File.WriteAllBytes then replaces any file of that name.
                l_datei = l_ordner + @"\" + Path.GetFileName(Convert.ToString(l_rechnung_02.p_dt_enthaltene_dateien.Rows[l_i]["Dateiname"]));
                try
                {
                    // l_e counts only documents with content, so a failure on the second written
                    // file is reported as 2.
                    l_e++;
                    File.WriteAllBytes(l_datei, l_liste[l_i].p_bytes);
                    l_meldung += l_datei + Environment.NewLine;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_e));
                    // A failed file is reported, and the loop goes on with the next document.
                    cls_msgbox.p_f_frm_msgbox_warnung_ok(pc_txt.fehler_datei_nicht_erstellt + Environment.NewLine + l_datei, false, null, true);
                }
            }

            // The summary appears only when at least one file was written.
            if (!string.IsNullOrEmpty(l_meldung))
            {
                cls_msgbox.p_f_frm_msgbox_information_ok("Diese Dateien wurden gespeichert :" + Environment.NewLine + l_meldung, false, null, true);
            }
        }
    }
}
