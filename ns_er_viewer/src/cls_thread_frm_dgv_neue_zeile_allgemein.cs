/*
 * Shows the new-row dialog for the current tab of frm_rechnung_erstellen_03 on a separate STA
 * background thread and appends the entered values to that tab's grid. p_v_task_start runs on the
 * calling thread. It checks the window and grid, copies the column header texts, picks the title
 * from the form mode, and stores everything in fields before starting the thread.
 * pr_v_task_start_action builds frm_dgv_neue_zeile_allgemein from those fields and shows it
 * modally. Only on OK does it pass the values back through Invoke to p_v_uc_dgv_row_add.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace ns_er_viewer
{
    /// <summary>
    /// Thread für den Dialog "neue Zeile" im Fenster frm_rechnung_erstellen_03: der Dialog zeigt
    /// die Spalten des Grids der aktuellen Tabseite als eine leere Zeile; mit Ok wird die
    /// eingegebene Zeile an dieses Grid angehängt.
    /// </summary>
    internal class cls_thread_frm_dgv_neue_zeile_allgemein
    {
        #region Properties

        private Thread pr_thread { get; set; } = null;
        /// <summary>
        /// Written only by p_v_task_start before Start; the dialog thread only reads these fields.
        /// </summary>
        private frm_rechnung_erstellen_03 pr_frm_rechnung_erstellen_03 { get; set; } = null;
        /// <summary>
        /// Holds one header text per grid column, in column order. The dialog returns its values in
        /// p_werte, which goes unchanged to p_v_uc_dgv_row_add.
        /// </summary>
        private string[] pr_spalten { get; set; } = null;
        private string pr_titel { get; set; } = null;

        #endregion // Properties

        #region internal Methods

        /// <summary>
        /// Starten des Threads
        /// </summary>
        internal void p_v_task_start(frm_rechnung_erstellen_03 l_frm_rechnung_erstellen_03, pc_enum.frm_modus l_en_frm_modus)
        {
            cls_startwerte.p_v_default();

            ns_bits_controls.uc_dgv l_uc_dgv = null;
            int iEndlos = 0;
            // l_start and l_ende are both 1, so the loop body runs once, and each break skips the
            // rest of it, including the thread start.
            byte l_start = 1;
            byte l_ende = 1;

            for (; l_start == l_ende; l_start++)
            {
                // iEndlos counts the steps passed, and its value is passed as the position hint.
                // For example, a missing grid is reported as position 2.
                iEndlos++;
                if (l_frm_rechnung_erstellen_03 == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iEndlos));
                }
                // The break tests p_stop itself, so a p_stop that is already true also ends the
                // call here.
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                // The columns are read here, on the thread of the create window that owns the
                // grid; the dialog's thread only gets the header texts.
                l_uc_dgv = null;
                l_uc_dgv = cls_frm_code.p_f_uc_dgv_aus_tabpage(l_frm_rechnung_erstellen_03.p_tabs, l_frm_rechnung_erstellen_03.p_f_aktuelle_tabpage());
                iEndlos++;
                if (l_uc_dgv == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", iEndlos));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                pr_spalten = null;
                pr_spalten = new string[l_uc_dgv.Columns.Count];
                for (int i = 0; i < l_uc_dgv.Columns.Count; i++)
                {
                    pr_spalten[i] = l_uc_dgv.Columns[i].HeaderText;
                }

                // A mode not listed here leaves the title empty.
                pr_titel = string.Empty;
                if (l_en_frm_modus == pc_enum.frm_modus.referenzen) { pr_titel = "Neue Zeile - Referenzen"; }
                else if (l_en_frm_modus == pc_enum.frm_modus.bemerkungen) { pr_titel = "Neue Zeile - Bemerkungen"; }
                else if (l_en_frm_modus == pc_enum.frm_modus.zu_und_abschlaege) { pr_titel = "Neue Zeile - Zu- und Abschläge"; }
                else if (l_en_frm_modus == pc_enum.frm_modus.anlage_dateien) { pr_titel = "Neue Zeile - Anlage Dateien"; }
                else if (l_en_frm_modus == pc_enum.frm_modus.zahlungsbedingungen) { pr_titel = "Neue Zeile - Zahlungsbedingungen"; }

                pr_frm_rechnung_erstellen_03 = l_frm_rechnung_erstellen_03;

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
                    // cls_try.p_f_err returns its l_stop argument, here false, so a failed start
                    // is only logged and p_stop is set to false.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", iEndlos));
                }
            }
            l_start = 0;
            l_uc_dgv = null;
        } // internal void p_v_task_start(frm_rechnung_erstellen_03 l_frm_rechnung_erstellen_03, pc_enum.frm_modus l_en_frm_modus)

        #endregion internal Methods
        #region Private Methods

        private void pr_v_task_start_action()
        {
            cls_startwerte.p_v_default();

            frm_dgv_neue_zeile_allgemein l_frm = null;
            DialogResult l_dialog_result = DialogResult.None;
            string[] l_werte = null;
            int iEndlos = 0;

            l_frm = new frm_dgv_neue_zeile_allgemein(pr_spalten, pr_titel);

            try
            {
                iEndlos++;
                // ShowDialog blocks this thread until the dialog closes. If it throws,
                // l_dialog_result stays None and no row is added.
                l_dialog_result = l_frm.ShowDialog();
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", iEndlos));
            }

            // The values are taken before Dispose, since the form is not used afterwards.
            l_werte = l_frm.p_werte;
            l_frm.Dispose();
            l_frm = null;

            // Any result other than OK, including a cancelled dialog, adds nothing.
            if (l_dialog_result != DialogResult.OK) { return; }

            try
            {
                iEndlos++;
                // The row goes to the grid through the create window's own thread.
                pr_frm_rechnung_erstellen_03.Invoke(new MethodInvoker(() =>
                {
                    pr_frm_rechnung_erstellen_03.p_v_uc_dgv_row_add(l_werte);
                }));
            }
            catch (Exception ex)
            {
                // A failure of Invoke, for example when the create window was closed while the
                // dialog was open, is only logged, and p_stop becomes false.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", iEndlos));
            }
        } // private void pr_v_task_start_action()

        #endregion Private Methods
    } // internal class cls_thread_frm_dgv_neue_zeile_allgemein
} // namespace ns_er_viewer
