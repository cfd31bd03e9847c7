using System;
using System.Data;
using System.Threading;

namespace ns_er_viewer
{
    /// <summary>
    /// Thread, um eine Tabelle im Fenster frm_dgv anzuzeigen (neben den anderen Fenstern, nicht
    /// modal zum Aufrufer). Das Fenster steht während der Anzeige in
    /// cls_eigenschaften.p_liste_frm_plausibilitaetspruefung_meldung, so dass das Hauptfenster es
    /// nach vorne holen und schließen kann.
    /// </summary>
    internal class cls_thread_frm_dgv
    {
        #region Properties

        internal pc_enum.std_buttons_v2 p_std_buttons_v2 { get; set; } = pc_enum.std_buttons_v2.none;

        private Thread pr_thread { get; set; } = null;
        private DataTable pr_tabelle { get; set; } = null;
        private string pr_xml_datei { get; set; } = null;
        private bool pr_immer_im_vordergrund_halten { get; set; } = false;

        #endregion // Properties

        #region internal Methods

        /// <summary>
        /// Starten des Threads
        /// </summary>
        internal void p_v_task_start(DataTable l_tabelle, string l_xml_datei, bool l_immer_im_vordergrund_halten)
        {
            cls_startwerte.p_v_default();

            int iEndlos = 0;

            // The caller disposes its table as soon as this call returns, so the window gets its
            // own copy, taken here before the thread starts.
            pr_tabelle = null;
            if (l_tabelle != null)
            {
                pr_tabelle = l_tabelle.Copy();
            }
            pr_xml_datei = l_xml_datei;
            pr_immer_im_vordergrund_halten = l_immer_im_vordergrund_halten;

            pr_thread = null;

            try
            {
                iEndlos++;
                pr_thread = new Thread(pr_v_task_start_action);
                pr_thread.SetApartmentState(ApartmentState.STA);
                pr_thread.IsBackground = true;
                pr_thread.Start();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", iEndlos));
            }
        } // internal void p_v_task_start(DataTable l_tabelle, string l_xml_datei, bool l_immer_im_vordergrund_halten)

        #endregion internal Methods
        #region Private Methods

        private void pr_v_task_start_action()
        {
            cls_startwerte.p_v_default();

            frm_dgv l_frm_dgv = null;
            int iEndlos = 0;

            l_frm_dgv = new frm_dgv(pr_tabelle, pr_xml_datei);
            l_frm_dgv.p_std_buttons_v2 = p_std_buttons_v2;
            l_frm_dgv.p_immer_im_vordergrund_halten = pr_immer_im_vordergrund_halten;

            if (cls_statics.p_eigenschaften.p_liste_frm_plausibilitaetspruefung_meldung != null)
            {
                lock (cls_statics.p_eigenschaften.p_liste_frm_plausibilitaetspruefung_meldung)
                {
                    cls_statics.p_eigenschaften.p_liste_frm_plausibilitaetspruefung_meldung.Add(l_frm_dgv);
                }
            }

            try
            {
                iEndlos++;
                // ShowDialog runs the message loop of this thread until the window is closed.
                l_frm_dgv.ShowDialog();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", iEndlos));
            }

            if (cls_statics.p_eigenschaften.p_liste_frm_plausibilitaetspruefung_meldung != null)
            {
                lock (cls_statics.p_eigenschaften.p_liste_frm_plausibilitaetspruefung_meldung)
                {
                    cls_statics.p_eigenschaften.p_liste_frm_plausibilitaetspruefung_meldung.Remove(l_frm_dgv);
                }
            }

            l_frm_dgv.Dispose();
            l_frm_dgv = null;
            pr_tabelle = cls_dispose.p_f_dispose_datatable(pr_tabelle);
        } // private void pr_v_task_start_action()

        #endregion Private Methods
    } // internal class cls_thread_frm_dgv
} // namespace ns_er_viewer
