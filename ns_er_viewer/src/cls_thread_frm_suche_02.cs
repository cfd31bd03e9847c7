/*
 * Opens the search window frm_suche_02 on a new STA background thread, where ShowDialog runs that
 * thread's message loop until the window closes. Each start replaces
 * p_eigenschaften.p_frm_suche_02 with a new window, so the property refers to the most recently
 * opened one. Nothing here clears it when the window closes.
 */
using System;
using System.Threading;

namespace ns_er_viewer
{
    /// <summary>
    /// Öffnet das Suchfenster (frm_suche_02) modal in einem eigenen Thread; jeder Start legt ein
    /// neues Fenster an, das in p_eigenschaften.p_frm_suche_02 abgelegt wird.
    /// </summary>
    internal class cls_thread_frm_suche_02
    {
        private Thread pr_thread { get; set; } = null;

        internal void p_v_task_start()
        {
            cls_startwerte.p_v_default();

            int status_step = 0;
            try
            {
                status_step++;

                this.pr_thread = null;
                this.pr_thread = new Thread(new ThreadStart(pr_v_task_start_action));
                this.pr_thread.SetApartmentState(ApartmentState.STA);
                this.pr_thread.IsBackground = true;
                this.pr_thread.Start();
            }
            catch (Exception ex)
            {
                // A failed thread start is logged with l_stop false, so p_stop is set to false.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", status_step));
            }
        }

        private void pr_v_task_start_action()
        {
            cls_startwerte.p_v_default();

            int status_step = 0;
            try
            {
                status_step++;

                // The reference is stored before ShowDialog, so code on other threads can reach
                // the window through p_eigenschaften while it is shown.
                cls_statics.p_eigenschaften.p_frm_suche_02 = null;
                cls_statics.p_eigenschaften.p_frm_suche_02 = new frm_suche_02();

                status_step++;

                cls_statics.p_eigenschaften.p_frm_suche_02.ShowDialog();
            }
            catch (Exception ex)
            {
                // status_step tells apart a failure while creating the window (1) from one while
                // showing it (2).
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", status_step));
            }
        }
    }
}
