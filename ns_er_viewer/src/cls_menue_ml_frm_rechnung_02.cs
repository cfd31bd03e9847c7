/*
 * Builds the menu bar of the invoice window frm_rechnung_02 and keeps it and its top-level entries
 * in static properties. p_v_ml_erstellen creates a new MenuStrip and calls one helper per
 * top-level entry. Each helper writes its result into a static field, and p_v_ml_erstellen adds
 * that field to the bar right after the call, so the call has to come first. Item states come from
 * flags in cls_statics.p_eigenschaften and from the invoice's attached-file table. Every method
 * hands exceptions to cls_try.p_f_err and stores its result in p_stop.
 */
using System;
using System.Windows.Forms;


using ns_er_viewer.Properties;

namespace ns_er_viewer
{
    /// <summary>
    /// Builds the menu bar for the invoice window. The items are held in static properties, so a
    /// second window rebuilds them and replaces the first window's references.
    /// </summary>
    class cls_menue_ml_frm_rechnung_02
    {
        #region Eigenschaften
        /// <summary>
        /// Holds the bar from the latest call to p_v_ml_erstellen; it is reassigned on every call
        /// and is the only one of these properties visible outside the class.
        /// </summary>
        internal static MenuStrip p_menueleiste { get; set; } = null;
        private static ToolStripMenuItem pr_tsmi_ml_rechnung { get; set; } = null;
        private static ToolStripMenuItem pr_tsmi_ml_dateien { get; set; } = null;
        private static ToolStripMenuItem pr_tsmi_ml_extras { get; set; } = null;
        /// <summary>
        /// Scratch slot for the item being built; it holds no lasting state between helper calls.
        /// </summary>
        private static ToolStripMenuItem pr_tsmi_tmp { get; set; } = null;
        #endregion Eigenschaften

        #region Methode
        internal static void p_v_ml_erstellen(frm_rechnung_02 l_frm_rechnung_02)
        {
            cls_startwerte.p_v_default();
            // Counts steps for the error report; it is raised once at the start of the try block,
            // so any exception caught there reports "1".
            int l_int_anzahl_ausfuehrungen = 0;
            try
            {
                l_int_anzahl_ausfuehrungen++;
                p_menueleiste = null;
                // A fresh MenuStrip per call, so a rebuild never adds items to the bar of an
                // earlier window.
                p_menueleiste = new MenuStrip();
                // Tag holds the owning form, so menu events can find their window.
                p_menueleiste.Tag = l_frm_rechnung_02;
                // The form is passed on as a plain object and ends up as the tag of each item,
                // alongside the bar's own Tag.
                pr_v_ml_rechnung_erstellen(l_frm_rechnung_02);
                // Items.Add order sets the left-to-right order on the bar: Rechnung, then
                // Enthaltene Dateien, then Extras if present.
                p_menueleiste.Items.Add(pr_tsmi_ml_rechnung);
                #region modul drucken
                // Runs after the Rechnung menu, so the files entry is placed to its right.
                pr_v_ml_dateien_erstellen(l_frm_rechnung_02);
                p_menueleiste.Items.Add(pr_tsmi_ml_dateien);
                #endregion modul drucken
                //extras
                if (cls_statics.p_eigenschaften.p_ini_debug_mode == true)
                {
                    #region ml extras
                    // Extras needs both debug mode and admin mode; with either flag off, the bar
                    // has only two entries.
                    if (cls_statics.p_eigenschaften.p_ini_admin_mode == true)
                    {
                        pr_v_ml_extras_erstellen(l_frm_rechnung_02);
                        p_menueleiste.Items.Add(pr_tsmi_ml_extras);
                    }
                    #endregion ml extras
                }
            }
            catch (Exception l_ex)
            {
                // The three flags and the step count go to the shared error handler, whose return
                // value decides p_stop.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                      l_ex
                    , false
                    , true
                    , false
                    , String.Format("{0}", l_int_anzahl_ausfuehrungen)
                    );
            }
            // This line runs even after an exception. If the error came before the MenuStrip was
            // created, p_menueleiste can still be null here.
            p_menueleiste.Padding = new Padding(0, 0, 0, 0);
        }
        /// <summary>
        /// Creates the "Rechnung" menu. Each item starts disabled and is only switched on when its
        /// module is active.
        /// </summary>
        private static void pr_v_ml_rechnung_erstellen(object l_objekt_fuer_tag)
        {
            cls_startwerte.p_v_default();
            int l_int_anzahl_ausfuehrungen = 0;
            try
            {
                l_int_anzahl_ausfuehrungen++;
                #region tsmi_tmp
                // Cleared first, so if creation throws, the field is null rather than the entry of
                // an earlier window.
                pr_tsmi_ml_rechnung = null;
                // No event handler is given; this top-level entry serves as the parent of the
                // dropdown items below.
                pr_tsmi_ml_rechnung = cls_menue_code.p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_rechnung", "Rechnung", null);
                #endregion tsmi_tmp
                #region tsmi_tmp
                // pr_tsmi_tmp is reused for every item; each one is added to the dropdown before
                // the variable is overwritten.
                pr_tsmi_tmp = null;
                pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_druck_vorschau", "Druckvorschau", cls_menue_events_ml.p_v_ml_druck_vorschau);
                // The \r\n splits the tooltip into two lines.
                pr_tsmi_tmp.ToolTipText = "Erstellt die Druckvorschau und blendet\r\nzusätzliche Funktion ein.";
                {
                    // The item is added before its Enabled state is set; that works because the
                    // dropdown and pr_tsmi_tmp refer to the same object.
                    pr_tsmi_ml_rechnung.DropDownItems.Add(pr_tsmi_tmp);
                }
                // Disabling first and enabling only on a true flag makes the item enabled exactly
                // when the print module is active.
                pr_tsmi_tmp.Enabled = false;
                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken == true)
                {
                    pr_tsmi_tmp.Enabled = true;
                }
                #endregion tsmi_tmp
                #region tsmi_tmp
                pr_tsmi_tmp = null;
                pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_drucken", "Drucken ...", cls_menue_events_ml.p_v_ml_drucken_auswahl);
                pr_tsmi_tmp.ToolTipText = "Öffnet die Drucker Auswahl und\r\ndruckt auf dem gewählten Drucker aus.";
                {
                    pr_tsmi_ml_rechnung.DropDownItems.Add(pr_tsmi_tmp);
                }
                // As the other items, "Drucken ..." is on with the print module.
                pr_tsmi_tmp.Enabled = false;
                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken == true)
                {
                    pr_tsmi_tmp.Enabled = true;
                }
                #endregion tsmi_tmp
                #region tsmi_tmp
                pr_tsmi_tmp = null;
                pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_pdf_erstellen", "pdf erstellen", cls_menue_events_ml.p_v_ml_pdf_erstellen);
                pr_tsmi_tmp.ToolTipText = "Erstellt eine *.pdf Datei in dem Verzeichnis, dass in den Optionen angegeben ist.";
                {
                    pr_tsmi_ml_rechnung.DropDownItems.Add(pr_tsmi_tmp);
                }
                // With p_modul_ist_aktiv_drucken false, this and the other five print and export
                // items stay disabled, so only Archivieren (if its module is active) and
                // Schliessen can be used.
                pr_tsmi_tmp.Enabled = false;
                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken == true)
                {
                    pr_tsmi_tmp.Enabled = true;
                }
                #endregion tsmi_tmp
                #region tsmi_tmp
                pr_tsmi_tmp = null;
                pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_pdf_erstellen_unter", "pdf erstellen unter ...", cls_menue_events_ml.p_v_ml_pdf_speichern_unter);
                pr_tsmi_tmp.ToolTipText = "Erstellt eine *.pdf Datei in einem beliebigen Verzeichnis unter einem beliebigen Namen.";
                {
                    pr_tsmi_ml_rechnung.DropDownItems.Add(pr_tsmi_tmp);
                }
                pr_tsmi_tmp.Enabled = false;
                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken == true)
                {
                    pr_tsmi_tmp.Enabled = true;
                }
                #endregion tsmi_tmp
                #region tsmi_tmp
                pr_tsmi_tmp = null;
                pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_csv_erstellen", "csv erstellen", cls_menue_events_ml.p_v_ml_csv_erstellen);
                pr_tsmi_tmp.ToolTipText = "Erstellt eine *.csv Datei in dem Verzeichnis, dass in den Optionen angegeben ist.";
                {
                    pr_tsmi_ml_rechnung.DropDownItems.Add(pr_tsmi_tmp);
                }
                // The CSV items also follow the print module flag, not a flag of their own.
                pr_tsmi_tmp.Enabled = false;
                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken == true)
                {
                    pr_tsmi_tmp.Enabled = true;
                }
                #endregion tsmi_tmp
                #region tsmi_tmp
                pr_tsmi_tmp = null;
                pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_csv_erstellen_unter", "csv erstellen unter ...", cls_menue_events_ml.p_v_ml_csv_speichern_unter);
                pr_tsmi_tmp.ToolTipText = "Erstellt eine *.csv Datei in einem beliebigen Verzeichnis unter einem beliebigen Namen.";
                {
                    pr_tsmi_ml_rechnung.DropDownItems.Add(pr_tsmi_tmp);
                }
                pr_tsmi_tmp.Enabled = false;
                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_drucken == true)
                {
                    pr_tsmi_tmp.Enabled = true;
                }
                #endregion tsmi_tmp
                #region tsmi_tmp
                pr_tsmi_tmp = null;
                pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_archivieren", "Archivieren", cls_menue_events_ml.p_v_ml_archivieren);
                pr_tsmi_tmp.ToolTipText = "Archiviert die E-Rechnung.";
                {
                    pr_tsmi_ml_rechnung.DropDownItems.Add(pr_tsmi_tmp);
                }
                pr_tsmi_tmp.Enabled = false;
                // Archiving depends on the archive module, not on the print module.
                if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren == true)
                {
                    pr_tsmi_tmp.Enabled = true;
                }
                #endregion tsmi_tmp
                // The separator keeps Schliessen apart from the print, export and archive items
                // above it.
                pr_tsmi_ml_rechnung.DropDownItems.Add(new ToolStripSeparator());
                #region tsmi_tmp
                pr_tsmi_tmp = null;
                // "Schliessen" has no condition and is always enabled.
                pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_schliessen", "Schliessen", cls_menue_events_ml.p_v_ml_schliessen);
                pr_tsmi_tmp.ToolTipText = "Schliesst das Fenster.";
                {
                    pr_tsmi_ml_rechnung.DropDownItems.Add(pr_tsmi_tmp);
                }
                #endregion tsmi_tmp
            }
            catch (Exception l_ex)
            {
                // An exception here leaves the dropdown with the items added so far;
                // p_v_ml_erstellen still adds pr_tsmi_ml_rechnung to the bar.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                      l_ex
                    , false
                    , true
                    , false
                    , String.Format("{0}", l_int_anzahl_ausfuehrungen)
                    );
            }
        }
        /// <summary>
        /// Creates the attached-files item. It is enabled with a paperclip icon only when the
        /// invoice holds at least one attached file.
        /// </summary>
        private static void pr_v_ml_dateien_erstellen(object l_objekt_fuer_tag)
        {
            cls_startwerte.p_v_default();
            // Declared outside the try block, but it is only used inside it.
            frm_rechnung_02 l_form = null;
            int l_int_anzahl_ausfuehrungen = 0;
            try
            {
                l_int_anzahl_ausfuehrungen++;
                #region tsmi_tmp
                // Cleared first for the same reason as the Rechnung entry: a failed build never
                // leaves the previous window's item in the field.
                pr_tsmi_ml_dateien = null;
                pr_tsmi_ml_dateien = cls_menue_code.p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_enthaltene_dateien", "Enthaltene Dateien",
                    cls_menue_events_ml.p_v_ml_enthaltene_dateien_anzeigen);
                pr_tsmi_ml_dateien.ToolTipText = "Öffnet ein Fenster mit einer Liste\r\naller enthaltenen Dateien.";
                // AutoToolTip is switched on so the item shows the ToolTipText set above.
                pr_tsmi_ml_dateien.AutoToolTip = true;
                // Disabled by default; only the row check below can enable it.
                pr_tsmi_ml_dateien.Enabled = false;
                // With a tag that is not a frm_rechnung_02, the item stays disabled.
                if (l_objekt_fuer_tag is frm_rechnung_02)
                {
                    l_form = null;
                    // The is-check above ensures the as-cast yields a non-null form here.
                    l_form = l_objekt_fuer_tag as frm_rechnung_02;
                    // If p_rechnung_02 or its table is null, this throws, and the item stays
                    // disabled through the catch.
                    if (l_form.p_rechnung_02.p_dt_enthaltene_dateien.Rows.Count > 0)
                    {
                        // Example: a table with 3 rows takes this branch and shows the paperclip
                        // and text, enabled; with 0 rows the else branch keeps text only and
                        // disabled.
                        pr_tsmi_ml_dateien.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                        pr_tsmi_ml_dateien.Image = Resources.klammer_02_trans_24x24;
                        pr_tsmi_ml_dateien.Enabled = true;
                        pr_tsmi_ml_dateien.ToolTipText = "Öffnet ein Fenster mit einer Liste\r\naller enthaltenen Dateien.";
                        pr_tsmi_ml_dateien.AutoToolTip = true;
                    }
                    else
                    {
                        // Text-only style, so no icon appears when there is nothing to open.
                        pr_tsmi_ml_dateien.DisplayStyle = ToolStripItemDisplayStyle.Text;
                        pr_tsmi_ml_dateien.Enabled = false;
                    }
                }
                #endregion tsmi_tmp
            }
            catch (Exception l_ex)
            {
                // Reported like the other helpers; the field keeps whatever value it had when the
                // exception was raised.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                      l_ex
                    , false
                    , true
                    , false
                    , String.Format("{0}", l_int_anzahl_ausfuehrungen)
                    );
            }
        }
        /// <summary>
        /// Creates the Extras menu with the admin log entry. It is only called in debug and admin
        /// mode.
        /// </summary>
        private static void pr_v_ml_extras_erstellen(object l_objekt_fuer_tag)
        {
            cls_startwerte.p_v_default();
            int l_int_anzahl_ausfuehrungen = 0;
            try
            {
                l_int_anzahl_ausfuehrungen++;
                #region tsmi_ml_extras
                pr_tsmi_ml_extras = null;
                // Top-level entry without a handler, acting only as the parent of the admin item.
                pr_tsmi_ml_extras = cls_menue_code.p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_extras", "Extras", null);
                #endregion tsmi_ml_extras
                #region tsmi_tmp
                pr_tsmi_tmp = null;
                pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_admin_log_anzeigen", "ADMIN: log anzeigen", cls_menue_events_ml.p_v_ml_admin_log_anzeigen);
                // The admin log item is the only entry in Extras and has no Enabled condition.
                pr_tsmi_ml_extras.DropDownItems.Add(pr_tsmi_tmp);
                #endregion tsmi_tmp
            }
            catch (Exception l_ex)
            {
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(
                      l_ex
                    , false
                    , true
                    , false
                    , String.Format("{0}", l_int_anzahl_ausfuehrungen)
                    );
            }
        }
        #endregion Methode
    }
}
