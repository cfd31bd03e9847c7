/*
 * Builds the search window's menu strip with one "Datei" menu holding open, save-as, a separator
 * and exit entries. p_v_ml_erstellen makes a new MenuStrip, calls pr_v_ml_datei_erstellen to fill
 * the shared static pr_tsmi_ml_datei, then adds that menu. All fields are static, so each call
 * replaces the strip and menu from the previous call. Exceptions go to cls_try.p_f_err with the
 * step counter as text, and its result is stored in p_stop.
 */
using System;
using System.Windows.Forms;

namespace ns_er_viewer
{
    class cls_menue_ml_frm_suche_02
    {
        // Eigenschaften
        internal static MenuStrip p_menueleiste { get; set; } = null;
        private static ToolStripMenuItem pr_tsmi_ml_datei { get; set; } = null;
        private static ToolStripMenuItem pr_tsmi_tmp { get; set; } = null;
        
        // Methoden
        internal static void p_v_ml_erstellen(frm_suche_02 l_frm_suche_02)
        {
            cls_startwerte.p_v_default();
            int i = 0;
            try
            {
                // Only one step is counted, so a caught error always reports "1".
                i++;
                p_menueleiste = null;
                p_menueleiste = new MenuStrip();
                // The same form is also passed as the tag object to every menu item.
                p_menueleiste.Tag = l_frm_suche_02;
                pr_v_ml_datei_erstellen(l_frm_suche_02);
                p_menueleiste.Items.Add(pr_tsmi_ml_datei);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", i));
            }
            // Zero padding is set after the try block, so it also runs when building the menu
            // failed.
            p_menueleiste.Padding = new Padding(0, 0, 0, 0);
        }

        private static void pr_v_ml_datei_erstellen(object l_objekt_fuer_tag)
        {
            cls_startwerte.p_v_default();
            int i = 0;
            try
            {
                i++;
                pr_tsmi_ml_datei = null;
                pr_tsmi_ml_datei = cls_menue_code.p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_datei", "Datei", null);
                // pr_tsmi_tmp is reused as a scratch slot for each entry, and entries appear in
                // the order they are added.
                pr_tsmi_tmp = null;
                pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_rechnung_oeffnen", "Rechnung öffnen ...", cls_menue_events_ml.p_v_ml_frm_suche_02_datei_oeffnen);
                pr_tsmi_tmp.ToolTipText = "Öffnet die selektierte E-Rechnung im E-Rechnung Viewer.";
                pr_tsmi_ml_datei.DropDownItems.Add(pr_tsmi_tmp);
                pr_tsmi_tmp = null;
                pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_rechnung_speichern_unter", "Rechnung speichern unter ...", cls_menue_events_ml.p_v_ml_frm_suche_02_datei_speichern_unter);
                pr_tsmi_tmp.ToolTipText = "Speichert die selektierte E-Rechnung in einem beliebigen Verzeichnis.";
                pr_tsmi_ml_datei.DropDownItems.Add(pr_tsmi_tmp);
                // -----
                pr_tsmi_ml_datei.DropDownItems.Add(new ToolStripSeparator());
                // -----
                pr_tsmi_tmp = null;
                pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_beenden", "Beenden", cls_menue_events_ml.p_v_ml_frm_suche_02_datei_beenden);
                pr_tsmi_tmp.ToolTipText = "Schliesst das Fenster.";
                pr_tsmi_ml_datei.DropDownItems.Add(pr_tsmi_tmp);
            }
            catch (Exception ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}",  i));
            }
        }
    }
}
