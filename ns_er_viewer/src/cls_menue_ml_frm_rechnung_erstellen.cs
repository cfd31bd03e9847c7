/*
 * Builds the menu bar for the invoice-creation form: one "Datei" entry whose drop-down holds
 * "Rechnung speichern unter ...", a separator and "Schliessen", each wired to a handler in
 * cls_menue_events_ml. p_f_ml_erstellen makes a new MenuStrip, calls pr_v_ml_datei_erstellen to
 * fill the static pr_tsmi_ml_datei, and then adds that item to the strip. The strip and items are
 * kept in static properties that every call overwrites, so the helper must run before its result
 * is added. Exceptions in either method are passed to cls_try.p_f_err with the step counter, and
 * the result is stored in cls_statics.p_eigenschaften.p_stop.
 */
using System;
using System.Windows.Forms;
//.................................................................................
namespace ns_er_viewer
{
    //.....................................................................
    class cls_menue_ml_frm_rechnung_erstellen
    {
        //.................................................................
        static MenuStrip pr_menueleiste { get; set; }

        /// <summary>
        /// Top-level "Datei" item, filled by pr_v_ml_datei_erstellen and read by p_f_ml_erstellen.
        /// </summary>
        static ToolStripMenuItem pr_tsmi_ml_datei { get; set; }
        /// <summary>
        /// Scratch slot reused for each drop-down entry; once an entry is added to DropDownItems,
        /// the collection holds it, so reassigning this slot does not remove it.
        /// </summary>
        static ToolStripMenuItem pr_tsmi_tmp { get; set; }
        //.................................................................
        internal static MenuStrip p_f_ml_erstellen(frm_rechnung_erstellen_03 l_frm_rechnung_erstellen)
        {
            cls_startwerte.p_v_default();
            int e_try = 0;
            //...........................................................................
            pr_menueleiste = null;
            //...........................................................................
            pr_menueleiste = new MenuStrip();
            // The form is kept on the strip, and the same object is passed on to
            // p_f_tsmi_erstellen for every item.
            pr_menueleiste.Tag = l_frm_rechnung_erstellen;
            //..........................................................................
            try
            {
                // Counts the steps reached and is sent to the error handler as text, so a failure
                // here is reported as "1".
                e_try++;
                //...........................................................................
                pr_v_ml_datei_erstellen(l_frm_rechnung_erstellen);
                // The helper handles its own exceptions, so this line adds whatever
                // pr_tsmi_ml_datei holds when the helper returns.
                pr_menueleiste.Items.Add(pr_tsmi_ml_datei);
                //...........................................................................
            }
            catch (Exception er)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(er, false, true, false, string.Format("{0}", e_try));
            }
            //...........................................................................
            pr_menueleiste.Padding = new Padding(0, 0, 0, 0);
            // The strip is returned even after a caught exception, so the caller always gets the
            // instance created above.
            return pr_menueleiste;
        }
        //.................................................................
        static void pr_v_ml_datei_erstellen(object l_objekt_fuer_tag)
        {
            cls_startwerte.p_v_default();
            //............................
            int e_try = 0;
            //...........................................................................
            try
            {
                e_try++;

                //..............................
                pr_tsmi_ml_datei = null;
                // A null event handler is passed because this entry has no click action and only
                // holds the drop-down.
                pr_tsmi_ml_datei = cls_menue_code.p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_datei", "Datei", null);
                //......
                pr_tsmi_tmp = null;
                pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_rechnung_speichern_unter", "Rechnung speichern unter ...", new EventHandler(cls_menue_events_ml.p_v_ml_frm_rechnung_erstellen_speichern_unter));
                // The tooltip is set after creation because p_f_tsmi_erstellen takes no tooltip
                // argument.
                pr_tsmi_tmp.ToolTipText = "Speichert die E-Rechnung als *.xml Datei.";
                pr_tsmi_ml_datei.DropDownItems.Add(pr_tsmi_tmp);
                //......
                pr_tsmi_ml_datei.DropDownItems.Add(new ToolStripSeparator());
                //......
                pr_tsmi_tmp = null;
                // Built the same way as the save entry, with the close handler.
                pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_schliessen", "Schliessen", new EventHandler(cls_menue_events_ml.p_v_ml_frm_rechnung_erstellen_datei_beenden));
                pr_tsmi_tmp.ToolTipText = "Schliesst dieses Fenster.";
                pr_tsmi_ml_datei.DropDownItems.Add(pr_tsmi_tmp);
                //..............................
            }
            catch (Exception er)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(er, false, true, false, string.Format("{0}", e_try));
            }
            //...........................................................................
        }
        //.....................................................................
    }
    //.........................................................................
}
