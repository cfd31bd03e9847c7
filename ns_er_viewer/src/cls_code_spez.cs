namespace ns_er_viewer
{
    class cls_code_spez
    {
        internal static cls_rechnung_02 p_rechnung_02 { get; set; }

        /// <summary>
        /// Returns at once for an empty value or when pr_attibut_node_wert_uebernehmen is false;
        /// otherwise only the start defaults run.
        /// </summary>
        internal static void p_v_listen_eintrag_v2(
            int l_bt,
            int l_index,
            string pr_name,
            string pr_wert,
            string pr_code,
            bool pr_attibut_node_wert_uebernehmen = true

            )
        {
            cls_startwerte.p_v_default();

            if (string.IsNullOrEmpty(pr_wert)) { return ; }

            if (pr_attibut_node_wert_uebernehmen) { }
            else { return ; }
        }
    }
}
