/*
 * Opens the invoice-creation form for a given cls_rechnung_02 on a separate STA background thread.
 * p_v_task_start stores the invoice in pr_rechnung_02 and starts the thread.
 * pr_v_task_start_action, running on that thread, passes the stored invoice to the
 * frm_rechnung_erstellen_03 constructor and shows the form modally. A null argument reaches the
 * form as null.
 */
using System;
using System.Threading;
//.................................................................................
namespace ns_er_viewer
{
    //.....................................................................
    class cls_thread_frm_rechnung_erstellen_03
    {
        /// <summary>
        /// Hands the invoice from the calling thread to pr_v_task_start_action.
        /// </summary>
        cls_rechnung_02 pr_rechnung_02 { get; set; } = null;
        Thread pr_thread { get; set; } = null;
        //.................................................................
        internal void p_v_task_start(cls_rechnung_02 l_rechnung_02)
        {
            cls_startwerte.p_v_default();
            //~~~~~~~~~~~~~~~~~~~~~~
            int e_try = 0;
            //...........................................................................
            pr_rechnung_02 = null;
            // When the argument is null, the reset above leaves the field null.
            if (l_rechnung_02 != null) { pr_rechnung_02 = l_rechnung_02; }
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
                // A background thread, so an open form does not keep the process alive once the
                // foreground threads end.
                pr_thread.IsBackground = true;
                // Started only after pr_rechnung_02 is set, so the new thread reads the value from
                // this call.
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
            // Reads the invoice that p_v_task_start stored before it started this thread.
            l_frm = new frm_rechnung_erstellen_03(pr_rechnung_02);
            //...........................................................................
            try
            {
                // Step counter passed to the error handler as text. Only ShowDialog is inside this
                // try block.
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
    //.................................................................
}
