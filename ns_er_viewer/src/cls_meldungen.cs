using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;

namespace ns_er_viewer
{
    /// <summary>
    /// Feste Meldungen des Programms und Hinweise für die Entwicklung (diese gehen ins log).
    /// </summary>
    internal static class cls_meldungen
    {
        /// <summary>
        /// Meldet, dass die Datei gespeichert wurde. false, wenn die Datei nicht existiert (dann
        /// ohne Meldung).
        /// </summary>
        internal static bool p_f_datei_speichern_erfolgfreich_meldung(string l_datei)
        {
            cls_startwerte.p_v_default();

            if (string.IsNullOrEmpty(l_datei) || File.Exists(l_datei) == false)
            {
                return false;
            }

            cls_loggen.p_f_meldung_loggen("Datei gespeichert : " + l_datei);
            cls_msgbox.p_f_frm_msgbox_information_ok("Die Datei wurde erfolgreich gespeichert :" + Environment.NewLine + l_datei, false, null, true);
            return true;
        }

        /// <summary>Entwicklungshinweis: im debug-Modus wird die aufrufende Methode ins log geschrieben.</summary>
        internal static void p_v_daten_sammeln_bei_der_entwicklung()
        {
            cls_startwerte.p_v_default();

            if (cls_statics.p_eigenschaften.p_ini_debug_mode)
            {
                cls_loggen.p_f_meldung_loggen("Daten sammeln : " + cls_try.p_f_methode(new StackFrame(1)));
            }
        }

        /// <summary>Die Archiv-Datenbank ist geprüft und wird benutzt: Eintrag ins log.</summary>
        internal static void p_v_datenbank_aktivieren()
        {
            cls_startwerte.p_v_default();

            cls_loggen.p_f_meldung_loggen("Datenbank aktiviert : " + cls_statics.p_eigenschaften.p_ini_datenbank);
        }

        /// <summary>
        /// Zeigt im debug-Modus ein Hinweisfenster (nicht modal); es wird am Programmende
        /// geschlossen.
        /// </summary>
        internal static void p_v_debug_mode_meldung_v2()
        {
            cls_startwerte.p_v_default();

            frm_msgbox_simple l_frm = null;

            l_frm = new frm_msgbox_simple();
            l_frm.p_meldung = "Das Programm läuft im Debug-Modus.";

            if (cls_statics.p_eigenschaften.p_liste_frm_msgbox_simple == null)
            {
                cls_statics.p_eigenschaften.p_liste_frm_msgbox_simple = new List<frm_msgbox_simple>();
            }
            cls_statics.p_eigenschaften.p_liste_frm_msgbox_simple.Add(l_frm);

            l_frm.Show();
        }

        /// <summary>Entwicklungshinweis: eine Stelle, die noch geprüft werden muss, kommt ins log.</summary>
        internal static void p_v_hier_noch_mal_pruefen()
        {
            cls_startwerte.p_v_default();

            cls_loggen.p_f_meldung_loggen("Hier noch mal prüfen : " + cls_try.p_f_methode(new StackFrame(1)));
        }

        internal static void p_v_lizenz_ungueltig()
        {
            cls_startwerte.p_v_default();

            cls_msgbox.p_f_frm_msgbox_error_ok("Der Lizenzcode ist ungültig.", true, null, true);
        }

        /// <summary>Warnung mit einer Überschrift und einer Liste (eine Zeile je Eintrag).</summary>
        internal static void p_v_meldung_warnung(string l_ueberschrift, List<string> l_liste)
        {
            cls_startwerte.p_v_default();

            using (frm_msgbox_simple_tlp l_frm = new frm_msgbox_simple_tlp())
            {
                l_frm.p_titeltext = cls_statics.p_eigenschaften.p_programm_titel + pc_txt.titel_warnung;
                l_frm.p_tabelle_ueberschrift = l_ueberschrift;
                l_frm.p_frm_msgbox_simple_tlp_element = pc_enum.frm_msgbox_simple_tlp_element.tb;
                if (l_liste != null)
                {
                    l_frm.p_meldung = string.Join("\r\n", l_liste);
                }

                l_frm.ShowDialog();
            }
        }

        /// <summary>
        /// Schreibt die XML-Nodes, die keine Auswertung übernommen hat, ins log. Eine leere Liste
        /// oder null (nach einem Stop) bleibt ohne Eintrag.
        /// </summary>
        internal static void p_v_nicht_alle_nodes_abgearbeitet(List<XmlNode> l_node_list)
        {
            string l_methode = null;

            if (l_node_list == null || l_node_list.Count == 0)
            {
                return;
            }

            l_methode = cls_try.p_f_methode(new StackFrame(1));

            foreach (XmlNode l_node in l_node_list)
            {
                if (l_node == null) { continue; }
                cls_loggen.p_f_meldung_loggen("Nicht abgearbeitet in " + l_methode + " : " + l_node.Name);
            }
        }

        internal static void p_v_programm_admin_rechte_noetig()
        {
            cls_startwerte.p_v_default();

            cls_msgbox.p_f_frm_msgbox_warnung_ok("Für diese Funktion sind Administrator-Rechte nötig." + Environment.NewLine +
                "Bitte das Programm als Administrator starten.", true, null, true);
        }

        internal static void p_v_warn_meldung_anzeigen(string l_meldung, string l_titel)
        {
            cls_startwerte.p_v_default();

            cls_msgbox.p_f_frm_msgbox_warnung_ok(l_meldung, true, l_titel, true);
        }
    }
}
