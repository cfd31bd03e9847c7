/*
 * Tries to load each assembly referenced directly by the assembly held in
 * p_eigenschaften.p_assembly. It collects the full names of those that fail so that one error
 * message lists them all, and it returns true only when every load succeeded.
 */
using System;
using System.Reflection;

namespace ns_er_viewer
{
    /// <summary>
    /// Prüft, ob sich alle Assemblies laden lassen, auf die das Programm verweist.
    /// </summary>
    internal class cls_dll_check
    {
        internal static bool p_f_reference_check()
        {
            string l_fehlend = null;
            int l_e = 0;

            l_fehlend = string.Empty;
            foreach (AssemblyName l_name in cls_statics.p_eigenschaften.p_assembly.GetReferencedAssemblies())
            {
                try
                {
                    l_e++;
                    Assembly.Load(l_name);
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", l_e));
                    // Each failure is also logged with the running attempt number, and loading
                    // goes on with the next reference.
                    l_fehlend += l_name.FullName + Environment.NewLine;
                }
            }

            if (string.IsNullOrEmpty(l_fehlend)) { return true; }

            cls_msgbox.p_f_frm_msgbox_error_ok(pc_txt.fehler_dateien_existieren_nicht + Environment.NewLine + Environment.NewLine + l_fehlend, false, null, true);
            return false;
        }
    }
}
