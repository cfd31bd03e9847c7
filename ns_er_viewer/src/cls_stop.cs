using System.Collections.Generic;
using System.Diagnostics;

namespace ns_er_viewer
{
    /// <summary>
    /// Fehlerbehandlung einer fehlgeschlagenen Prüfung. Aufzeichnen und Anzeigen richten sich nach
    /// p_ini_stop_meldung_schreiben / p_ini_stop_meldung_anzeigen (none, individuell, alle).
    /// </summary>
    internal static class cls_stop
    {
        /// <summary>
        /// Zeichnet den Stop an der aufrufenden Methode mit dem Hinweis m_hinweis (meist die
        /// Nummer der Prüfung) auf und gibt m_global als neuen Stop-Wert zurück.
        /// m_msg_box: einen Stop anzeigen (bei individuell); eine Folge von Stops, die mit einem Stop bei
        /// noch nicht gesetztem p_stop beginnt, zeigt nur ihre erste Meldung, außer bei
        /// p_ini_error_meldungen_einzeln. m_kill: den Eintrag sofort in die Fehler-log-Datei
        /// schreiben.
        /// </summary>
        internal static bool p_f_err(bool m_global, bool m_msg_box, bool m_kill, string m_hinweis)
        {
            cls_eigenschaften l_eig = null;
            string l_meldung = null;

            if (cls_statics.p_eigenschaften == null) { cls_startwerte.p_v_minimal(); }
            l_eig = cls_statics.p_eigenschaften;

            // eine neue Folge von Stops beginnt
            if (l_eig.p_stop == false)
            {
                l_eig.p_stop_meldung_bereits_angezeigt = false;
            }

            l_meldung = "Stop in " + cls_try.p_f_methode(new StackFrame(1)) + ", Position " + m_hinweis;

            if (cls_try.p_f_modus_gilt(l_eig.p_ini_stop_meldung_schreiben, m_global || m_msg_box || m_kill))
            {
                cls_fehler_loggen.p_f_meldung_loggen(l_meldung);
            }

            if (m_kill)
            {
                cls_fehler_loggen.p_f_liste_meldungen_schreiben(new List<string> { cls_loggen.p_f_zeile(l_meldung) }, true);
            }

            // angezeigt wird nur ein Stop (m_global); eine Prüfung, die nicht stoppt, wird nur aufgezeichnet
            if (m_global && cls_try.p_f_modus_gilt(l_eig.p_ini_stop_meldung_anzeigen,
                    m_msg_box && (l_eig.p_stop_meldung_bereits_angezeigt == false || l_eig.p_ini_error_meldungen_einzeln)))
            {
                l_eig.p_stop_meldung_bereits_angezeigt = true;
                cls_msgbox.p_f_frm_msgbox_error_ok(l_meldung, true, null, true);
            }

            return m_global;
        }
    }
}
