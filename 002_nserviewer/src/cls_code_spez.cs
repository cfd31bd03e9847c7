namespace ns_er_viewer
{
    class cls_code_spez
    {
        internal static cls_rechnung_02 p_rechnung_02 { get; set; }

        /// <summary>
        /// Returns at once for an empty value or when l_analysieren is false; otherwise only the
        /// start defaults run.
        /// </summary>
        internal static void p_v_listen_eintrag_v2(
            int l_bt_nr,
            int l_index,
            string l_name,
            string l_wert,
            string l_suchbegriff,
            bool l_analysieren = true

            )
        {
            cls_startwerte.p_v_default();

            if (string.IsNullOrEmpty(l_wert)) { return ; }

            if (l_analysieren) { }
            else { return ; }
        }
    }
}
