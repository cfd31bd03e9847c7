/*
 * Opens frm_rechnung_erstellen_03 as a modal dialog on its own STA background thread, so the
 * calling thread is not blocked while that window is open. p_v_task_start creates and starts the
 * thread, and pr_v_task_start_action then builds the form and shows it on that thread. Errors
 * while starting the thread or showing the form go to cls_try.p_f_err, and its result is stored in
 * the shared stop flag.
 */
using System;
using System.Threading;
//.................................................................................
namespace ns_er_viewer
{
    class cls_thread_frm_rechnung_erstellen_02
    {
        /// <summary>
        /// Holds the thread started last; each call to p_v_task_start replaces it, and nothing here
        /// joins or ends it.
        /// </summary>
        Thread pr_thread { get; set; } = null;
        //.................................................................
        internal void p_v_task_start()
        {
            cls_startwerte.p_v_default();
            //~~~~~~~~~~~~~~~~~~~~~~
            int e_try = 0;
            //...........................................................................
            pr_thread = null;
            //...........................................................................
            try
            {
                e_try++;
                //...........................
                pr_thread = new Thread(new ThreadStart(pr_v_task_start_action));
                //...........................
                pr_thread.SetApartmentState(ApartmentState.STA);
                // A background thread does not keep the process alive when the main window closes.
                pr_thread.IsBackground = true;
                // Start returns at once, and the form is built and shown on the new thread.
                pr_thread.Start();
            }
            catch (Exception er)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(er, false, true, false, string.Format("{0}", e_try));
            }
        }
        //.................................................................
        void pr_v_task_start_action()
        {
            cls_startwerte.p_v_default();
            //-------------------
            frm_rechnung_erstellen_03 l_frm = null;
            //~~~~~~~~~~~~~~~~~~~~~~
            int e_try = 0;
            //...........................................................................
            l_frm = null;
            // Constructor errors are outside the try and are not caught by the handler below.
            l_frm = new frm_rechnung_erstellen_03(null);
            //...........................................................................
            try
            {
                // ShowDialog returns only when the window closes, and the thread then ends.
                e_try++;
                //...........................
                l_frm.ShowDialog();
            }
            catch (Exception er)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(er, false, true, false, string.Format("{0}", e_try));
            }
        }
    }
}
