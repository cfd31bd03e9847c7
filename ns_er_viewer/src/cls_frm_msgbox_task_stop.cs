namespace ns_er_viewer
{
    /// <summary>
    /// Verbindung zwischen einer laufenden Aufgabe und ihrem Meldungsfenster (frm_msgbox,
    /// frm_msgbox_v2): der Timer des Fensters liest beide Werte bei jedem Tick.
    /// </summary>
    internal class cls_frm_msgbox_task_stop
    {
        /// <summary>false minimiert das Fenster, true zeigt es normal an.</summary>
        internal bool p_frm_anzeigen { get; set; } = true;

        /// <summary>true schließt das Fenster beim nächsten Tick.</summary>
        internal bool p_task_ist_fertig { get; set; } = false;
    }
}
