/*
 * Opens a frm_enthaltene_dateien window for the object in p_rechnung_02 on a separate background
 * thread, so the caller is not blocked while it is shown. p_v_task_start starts the thread, and
 * the thread runs pr_v_task_start_action. That method reuses no visible window: it creates a new
 * form when none is stored on p_rechnung_02 or the stored one is hidden, links the form back to
 * p_rechnung_02 and shows it modally.
 */
using System.Windows.Forms;
using System;
using System.Threading;

namespace ns_er_viewer
{
    //test_20220805_teilweise_neu_start
    internal class cls_thread_frm_enthaltene_dateien
    {
        /// <summary>
        /// Must be set before p_v_task_start is called, because the worker thread reads it outside
        /// its try block.
        /// </summary>
        internal cls_rechnung_02 p_rechnung_02
        {
            get;
            set;
        } = null;

        Thread pr_thread
        {
            get;
            set;
        } = null;

        internal void p_v_task_start()
        {
            cls_startwerte.p_v_default();

            this.pr_thread = null;
            // Each call stores a new thread in place of the old reference; an earlier thread that
            // is still showing its dialog is not stopped here.
            this.pr_thread = new Thread(new ThreadStart(pr_v_task_start_action));
            // As a background thread it does not keep the process alive once the foreground
            // threads have ended.
            this.pr_thread.IsBackground = true;
            this.pr_thread.Start();
        }

        private void pr_v_task_start_action()
        {
            //test_20220805_start
            cls_startwerte.p_v_default();

            int status_step = 0;

            // The form is kept on p_rechnung_02; while it is open a later start shows nothing,
            // otherwise a new instance is created on this thread.
            if (this.p_rechnung_02.p_frm_enthaltene_dateien == null || !this.p_rechnung_02.p_frm_enthaltene_dateien.Visible)
            {
                this.p_rechnung_02.p_frm_enthaltene_dateien = null;

                this.p_rechnung_02.p_frm_enthaltene_dateien = new frm_enthaltene_dateien();
            }
            else
            {
                return;
            }

            if (this.p_rechnung_02.p_frm_enthaltene_dateien.p_rechnung_02 == null)
            {
                this.p_rechnung_02.p_frm_enthaltene_dateien.p_rechnung_02 =
                    this.p_rechnung_02;
            }

            try
            {
                status_step++;

                // ShowDialog blocks this worker thread and runs the form's message loop on it
                // until the dialog closes; status_step is 1 by then, so an error report carries 1.
                this.p_rechnung_02.p_frm_enthaltene_dateien.ShowDialog();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", status_step));
            }

            //test_20220805_end
        }
    }
    //test_20220805_teilweise_neu_end
}
