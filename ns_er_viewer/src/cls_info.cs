using System;
using System.Diagnostics;
using System.IO;

namespace ns_er_viewer
{
    /// <summary>
    /// Die Programm Informationen aus der Assembly des Programms (p_assembly) und der Umgebung.
    /// </summary>
    internal class cls_info
    {
        internal static bool p_f_programm_infos_erstellen()
        {
            cls_startwerte.p_v_default();

            cls_eigenschaften l_eig = cls_statics.p_eigenschaften;
            FileVersionInfo l_fvi = null;
            bool l_erg = false;
            int l_e = 0;

            try
            {
                l_e++;
                // die Datei der Assembly, nicht der laufende Prozess (unter Mono ist das mono selbst)
                l_fvi = FileVersionInfo.GetVersionInfo(l_eig.p_assembly.Location);

                l_eig.p_programm_name = l_eig.p_assembly.GetName().Name;
                l_eig.p_programm_ordner = Path.GetDirectoryName(l_eig.p_assembly.Location);
                l_eig.p_programm_titel = l_fvi.ProductName;
                l_eig.p_programm_version = l_fvi.FileVersion;
                l_eig.p_programm_version_nummer = l_eig.p_assembly.GetName().Version.ToString();
                l_eig.p_programm_datum = pc_txt.aktuelles_programm_datum;
                l_eig.p_programm_umgebung = AppDomain.CurrentDomain.SetupInformation.TargetFrameworkName;
                l_eig.p_os_version = Environment.OSVersion.VersionString;

                // ohne abschliessendes Trennzeichen, die Aufrufer hängen "\" und den Namen an
                l_eig.p_user_temp_ordner = Path.GetTempPath().TrimEnd('\\', '/');
                l_eig.p_system_temp_ordner = (Environment.GetEnvironmentVariable(pc_txt.txt_temp_up, EnvironmentVariableTarget.Machine) ?? Path.GetTempPath()).TrimEnd('\\', '/');

                l_erg = true;
            }
            catch (Exception ex)
            {
                l_eig.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_e));
            }

            return l_erg;
        }

        /// <summary>
        /// Der Name des Programms (der Name seiner Assembly, z.B. "er_viewer").
        /// </summary>
        internal static string p_f_programm_name()
        {
            if (cls_statics.p_eigenschaften != null && !string.IsNullOrEmpty(cls_statics.p_eigenschaften.p_programm_name))
            {
                return cls_statics.p_eigenschaften.p_programm_name;
            }

            return typeof(cls_info).Assembly.GetName().Name;
        }
    }
}
