using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ns_er_viewer
{
    /// <summary>
    /// Zählt die laufenden Instanzen des Programms und die Fenster mit einem Titel.
    /// </summary>
    internal class cls_programm_instanz
    {
        /// <summary>
        /// Die Anzahl der laufenden Prozesse dieses Programms (Prozessname = Programmname, unter
        /// Mono: die Befehlszeile startet das Programm).
        /// </summary>
        internal static int p_f_laufende_programm_instanz_pruefen()
        {
            Process[] l_prozesse = null;
            int l_anzahl = 0;
            int l_e = 0;

            try
            {
                l_e++;
                l_prozesse = Process.GetProcessesByName(cls_statics.p_eigenschaften.p_programm_name);
                l_anzahl = l_prozesse.Length;
                foreach (Process l_item in l_prozesse) { l_item.Dispose(); }

                // Unter Mono trägt nur der eigene Prozess den Programmnamen, die anderen heißen
                // "mono-sgen": von ihnen zählen die, deren Befehlszeile (/proc/<id>/cmdline) dieses
                // Programm startet. Ein Prozess, der inzwischen beendet ist, zählt nicht.
                l_e++;
                foreach (Process l_item in Process.GetProcesses())
                {
                    try
                    {
                        if (l_item.ProcessName.StartsWith("mono") && File.ReadAllText("/proc/" + l_item.Id + "/cmdline").Split('\0')
                            .Any(l_a => Path.GetFileName(l_a) == cls_statics.p_eigenschaften.p_programm_name + ".exe"))
                        {
                            l_anzahl++;
                        }
                    }
                    catch (Exception) { }
                    l_item.Dispose();
                }
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_e));
            }

            return l_anzahl;
        }

        /// <summary>
        /// Die Handles der angezeigten Fenster dieses Programms, deren Titel den Text enthält.
        /// </summary>
        internal static IEnumerable<IntPtr> FindWindowsWithText(string l_text)
        {
            List<IntPtr> l_liste = new List<IntPtr>();

            foreach (Form l_frm in Application.OpenForms)
            {
                if (l_frm.Visible && l_frm.Text.Contains(l_text))
                {
                    l_liste.Add(l_frm.Handle);
                }
            }

            return l_liste;
        }
    }
}
