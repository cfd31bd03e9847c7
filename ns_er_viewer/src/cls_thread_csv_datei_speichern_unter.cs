using System;
using System.Data;
using System.IO;
using System.Threading;

namespace ns_er_viewer
{
    /// <summary>
    /// Saves a csv table under a name the user chooses: the save dialog runs on its own STA
    /// thread (as the dialogs of the program do), the file is written by
    /// cls_csv.p_f_dateien_schreiben. Cancelling the dialog writes nothing.
    /// </summary>
    internal class cls_thread_csv_datei_speichern_unter
    {
        private DataTable pr_tabelle { get; set; } = null;
        /// <summary>
        /// Proposed place: a folder, or a file whose folder the dialog opens.
        /// </summary>
        private string pr_dateipfad { get; set; } = null;
        private Thread pr_thread { get; set; } = null;

        internal cls_thread_csv_datei_speichern_unter(DataTable l_tabelle, string l_dateipfad)
        {
            pr_tabelle = l_tabelle;
            pr_dateipfad = l_dateipfad;
        }

        internal void p_v_thread_start()
        {
            cls_startwerte.p_v_default();

            pr_thread = null;
            try
            {
                pr_thread = new Thread(pr_v_thread_start_action);
                pr_thread.SetApartmentState(ApartmentState.STA);
                pr_thread.IsBackground = true;
                pr_thread.Start();
            }
            catch (Exception l_ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, String.Format("{0}", 1));
            }
        }

        private void pr_v_thread_start_action()
        {
            cls_startwerte.p_v_default();

            string l_ordner = null;
            string l_datei = null;

            l_ordner = pr_dateipfad;
            if (File.Exists(l_ordner))
            {
                l_ordner = Path.GetDirectoryName(l_ordner);
            }

            l_datei = cls_allgemeine.p_f_datei_speichern_unter(l_ordner, ".csv");
            if (string.IsNullOrEmpty(l_datei))
            {
                return;
            }
            cls_csv.p_f_dateien_schreiben(pr_tabelle, l_datei);
        }
    }
}
