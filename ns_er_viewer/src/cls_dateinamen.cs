namespace ns_er_viewer
{
    /// <summary>
    /// Die Namen der Dateien des Programms: die ini Dateien und die Lizenzdatei im
    /// Programmordner, die log Dateien im temp Ordner des Anwenders.
    /// </summary>
    internal class cls_dateinamen
    {
        internal static bool p_f_dateinamen_erstellen()
        {
            cls_startwerte.p_v_default();

            cls_eigenschaften l_eig = cls_statics.p_eigenschaften;
            int l_s = 0;

            // die Programm Informationen müssen vorher erstellt sein
            l_s++;
            if (string.IsNullOrEmpty(l_eig.p_programm_ordner) || string.IsNullOrEmpty(l_eig.p_programm_name))
            {
                l_eig.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_s));
                return false;
            }

            // z.B. <Programmordner>\er_viewer.ini und <Programmordner>\blatt_einstellungen.ini
            l_eig.p_ini_datei = l_eig.p_programm_ordner + @"\" + l_eig.p_programm_name + pc_txt.ext_ini;
            l_eig.p_ini_blatt_einstellungen_datei = l_eig.p_programm_ordner + @"\" + pc_txt.blatt_einstellungen + pc_txt.ext_ini;
            l_eig.p_lizenz_datei = l_eig.p_programm_ordner + @"\" + l_eig.p_programm_name + pc_txt.ext_liz;

            // z.B. <temp>\er_viewer_log.txt und <temp>\er_viewer_err.txt
            l_eig.p_log_datei = l_eig.p_user_temp_ordner + @"\" + l_eig.p_programm_name + "_" + pc_txt.txt_log + pc_txt.ext_txt;
            l_eig.p_err_log_datei = l_eig.p_user_temp_ordner + @"\" + l_eig.p_programm_name + "_" + pc_txt.txt_err + pc_txt.ext_txt;

            return true;
        }
    }
}
