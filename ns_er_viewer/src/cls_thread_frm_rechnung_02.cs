/*
 * Runs the invoice window frm_rechnung_02 for the invoice in p_rechnung_02 away from the caller's
 * thread, in one of four ways: a task from Task.Factory.StartNew, a task built and then started, a
 * background STA thread, or an awaited Task.Run. Each way first resets with
 * cls_startwerte.p_v_default and ends in pr_v_task_start_action, which creates or reuses the form,
 * links it to the invoice and shows it modally. Any caught error goes to cls_try.p_f_err, whose
 * result is stored in p_stop.
 */
using System;
using System.Threading.Tasks;
using System.Threading;
using System.Security.Permissions;

using ns_er_viewer.Properties;

namespace ns_er_viewer
{
    class cls_thread_frm_rechnung_02
    {
        #region Eigenschaften
        /// <summary>
        /// Must be set before any start method; while it is null the started action does nothing.
        /// </summary>
        internal cls_rechnung_02 p_rechnung_02 { get; set; } = null;

        #region private Eigenschaften
        /// <summary>
        /// Only the last started task is kept; each start overwrites the one before.
        /// </summary>
        private Task pr_task { get; set; } = null;
        private Thread pr_thread { get; set; } = null;
        #endregion private Eigenschaften

        #endregion Eigenschaften

        #region Methoden
        internal void p_v_task_start_v01()
        {
            cls_startwerte.p_v_default();
            pr_task = null;
            try
            {
                // The catch covers only starting the task; errors thrown later inside the action
                // stay in the task unless the action catches them itself.
                pr_task = Task.Factory.StartNew(() => pr_v_task_start_action());
            }
            catch (Exception l_ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                      l_ex
                    , false
                    , true
                    , false
                    , String.Format("{0}", 1)
                    );
            }
        }
        internal void p_v_task_start_v02()
        {
            cls_startwerte.p_v_default();
            pr_task = null;
            try
            {
                // Same result as StartNew, split into creating and starting.
                pr_task = new Task(() => pr_v_task_start_action());
                pr_task.Start();
            }
            catch (Exception l_ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                      l_ex
                    , false
                    , true
                    , false
                    , String.Format("{0}", 1)
                    );
            }
        }
        internal void p_v_sta_thread()
        {
            cls_startwerte.p_v_default();
            pr_thread = null;
            try
            {
                pr_thread = new Thread(pr_v_task_start_action);
                // Windows Forms needs an STA thread for features such as clipboard and drag and
                // drop; pool threads used by the other start methods are MTA.
                pr_thread.SetApartmentState(ApartmentState.STA);
                // A background thread does not keep the process alive once the foreground threads
                // end.
                pr_thread.IsBackground = true;
                pr_thread.Start();
            }
            catch (Exception l_ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                      l_ex
                    , false
                    , true
                    , false
                    , String.Format("{0}", 1)
                    );
            }
        }
        internal async Task p_f_task_start()
        {
            cls_startwerte.p_v_default();
            int l_result = 0;
            l_result = 0;
            try
            {
                // Finishes only when the dialog closes, because ShowDialog blocks; an exception
                // from the action comes back through await into the catch.
                l_result = await Task.Run(() => //lambda
                {
                    pr_v_task_start_action();
                    return 0;
                });
            }
            catch (Exception l_ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                      l_ex
                    , false
                    , true
                    , false
                    , String.Format("{0}", 1)
                    );
            }
        }
        private void pr_v_task_start_action()
        {
            cls_startwerte.p_v_default();
            if (p_rechnung_02 != null)
            {
                if (p_rechnung_02.p_frm_rechnung_02 == null)
                {
                    p_rechnung_02.p_frm_rechnung_02 = null;
                    // A form already stored on the invoice is reused, not replaced.
                    p_rechnung_02.p_frm_rechnung_02 = new frm_rechnung_02();
                }
                if (p_rechnung_02.p_frm_rechnung_02.p_rechnung_02 == null)
                {
                    p_rechnung_02.p_frm_rechnung_02.p_rechnung_02 = p_rechnung_02;
                }
                try
                {
                    // Runs the form's own message loop on this worker thread until it is closed.
                    p_rechnung_02.p_frm_rechnung_02.ShowDialog();
                }
                catch (Exception l_ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                          l_ex
                        , false
                        , true
                        , false
                        , String.Format("{0}", 1)
                        );
                }
            }
        }
        #endregion Methoden
    }
}
