/*
 * Shows a frm_msgbox_simple_tlp dialog modally on its own STA background thread, so the caller
 * does not block. The caller sets the four internal properties and then calls p_v_task_start. The
 * new thread copies those values into a fresh form when it runs. Errors go to cls_try.p_f_err,
 * whose result is stored in cls_statics.p_eigenschaften.p_stop, with the step counter iEndlos
 * passed as text.
 */
using System;
using System.Threading;

namespace ns_er_viewer
{
    /// <summary>
    /// Thread, um das Meldungsfenster frm_msgbox_simple_tlp zu öffnen
    /// </summary>
    internal class cls_thread_frm_msgbox_simple_tlp
    {
        #region Properties

        internal pc_enum.frm_msgbox_simple_tlp_element p_frm_msgbox_simple_tlp_element { get; set; } = pc_enum.frm_msgbox_simple_tlp_element.none;
        internal string p_titeltext { get; set; } = null;
        internal string p_tabelle_ueberschrift { get; set; } = null;
        internal string p_meldung { get; set; } = null;
        private Thread pr_thread { get; set; } = null;    
        private frm_msgbox_simple_tlp pr_frm_msgbox_simple_tlp { get; set; } = null;

        #endregion // Properties

        #region internal Methods

        /// <summary>
        /// Starten des Threads
        /// </summary>
        internal void p_v_task_start ()
        {
            cls_startwerte.p_v_default ();

            int iEndlos = 0;

            pr_thread = null;

            try
            {
                iEndlos++;
                pr_thread = new Thread (pr_v_task_start_action);
                // A Windows Forms dialog thread needs a single-threaded apartment, and
                // SetApartmentState must come before Start or it throws.
                pr_thread.SetApartmentState (ApartmentState.STA);
                // As a background thread, an open dialog does not keep the process alive after the
                // foreground threads end.
                pr_thread.IsBackground = true;
                pr_thread.Start ();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err (ex, false, true, false, string.Format ("{0}", iEndlos));
            }
        } //internal void p_v_task_start ()

        #endregion Internal Methods
        #region Private Methods

        /// <summary>
        /// Thread zum Öffnen des Meldungsfensters (tlp, Könnte auf jndere Weise evtl. geändert werden)
        /// </summary>
        private void pr_v_task_start_action ()
        {
            cls_startwerte.p_v_default ();

            int iEndlos = 0;

            // A form held from an earlier run on this instance is disposed and replaced, so each
            // run shows a new form.
            if (pr_frm_msgbox_simple_tlp == null)
            {
                pr_frm_msgbox_simple_tlp = null;

                pr_frm_msgbox_simple_tlp = new frm_msgbox_simple_tlp ();
            }
            else
            {
                try
                {
                    iEndlos++;
                    pr_frm_msgbox_simple_tlp.Dispose ();
                }
                catch (Exception ex)
                {
                    // A failed Dispose is only reported, and a new form is still created.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err (ex, false, true, false, string.Format ("{0}", iEndlos));
                }
                pr_frm_msgbox_simple_tlp = null;
                pr_frm_msgbox_simple_tlp = new frm_msgbox_simple_tlp ();
            }

            // The properties are read here on the dialog thread, not when p_v_task_start was
            // called.
            pr_frm_msgbox_simple_tlp.p_frm_msgbox_simple_tlp_element = p_frm_msgbox_simple_tlp_element;
            pr_frm_msgbox_simple_tlp.p_titeltext = p_titeltext;
            pr_frm_msgbox_simple_tlp.p_tabelle_ueberschrift = p_tabelle_ueberschrift;
            pr_frm_msgbox_simple_tlp.p_meldung = p_meldung;

            try
            {
                iEndlos++;
                pr_frm_msgbox_simple_tlp.ShowDialog ();
            }
            catch (Exception ex)
            {
                // iEndlos reads "1" if the form was newly created and "2" if an old form was
                // disposed first.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err (ex, false, true, false, string.Format ("{0}", iEndlos));
            }
        } // private void pr_v_task_start_action ()

        #endregion Private Methods
    } //internal class cls_thread_frm_msgbox_simple_tlp
} //namespace ns_er_viewer
