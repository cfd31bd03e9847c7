using System;
using System.Net.Sockets;

namespace ns_er_viewer
{
    /// <summary>
    /// Verbindung zum Server des Programms. Seine Adresse kommt aus der ini Datei
    /// (UpdateServer), es wird keine feste Adresse gerufen.
    /// </summary>
    internal class cls_internet
    {
        /// <summary>
        /// true, wenn der Server der ini Datei erreichbar ist (TCP Verbindung, 3 Sekunden).
        /// </summary>
        internal static bool p_f_internet_verbindung_vorhanden()
        {
            string l_adresse = null;
            Uri l_uri = null;
            bool l_erg = false;
            int l_e = 0;

            l_adresse = p_f_server_adresse();
            if (string.IsNullOrEmpty(l_adresse)) { return false; }

            try
            {
                l_e++;
                l_uri = new Uri(l_adresse);
                using (TcpClient l_client = new TcpClient())
                {
                    l_erg = l_client.ConnectAsync(l_uri.Host, l_uri.Port).Wait(3000) && l_client.Connected;
                }
            }
            catch (Exception ex)
            {
                // keine Verbindung ist kein Programmfehler: nur ins log
                cls_loggen.p_f_meldung_loggen(pc_txt.fehler_kein_www_zugang + " " + l_adresse + " : " + ex.Message);
                l_erg = false;
            }

            return l_erg;
        }

        /// <summary>
        /// Die Adresse des Servers aus der ini Datei (z.B. http://127.0.0.1:8790), ohne "/" am
        /// Ende; leer, wenn keine angegeben ist.
        /// </summary>
        internal static string p_f_server_adresse()
        {
            if (cls_statics.p_eigenschaften == null || cls_statics.p_eigenschaften.p_ini_file == null) { return string.Empty; }

            return cls_statics.p_eigenschaften.p_ini_file.GetValue(pc_txt.ini_parameter_abschnitt, pc_txt.ini_update_server, string.Empty).TrimEnd('/');
        }
    }
}
