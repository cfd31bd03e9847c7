using System;
using System.Windows.Forms;
using System.Drawing;


namespace ns_er_viewer
{
   internal class cls_menue_ml_frm_bedienung
   {
      internal static MenuStrip          p_menueleiste { get; set; }

      private static ToolStripMenuItem   pr_tsmi_ml_datei { get; set; }
      private static ToolStripMenuItem   pr_tsmi_ml_rechnung { get; set; }

      private static ToolStripMenuItem   pr_tsmi_ml_datenbank { get; set; }
      private static ToolStripMenuItem   pr_tsmi_ml_extras { get; set; }

      private static ToolStripMenuItem   pr_tsmi_ml_hilfe { get; set; }

      private static ToolStripMenuItem   pr_tsmi_tmp { get; set; }



      //******************************************************************
      internal static void p_v_ml_erstellen (frm_bedienung l_frm_bedienung)
      {
         cls_startwerte.p_v_default ();

         int l_int_err   = 0;
         try
         {
            l_int_err++;
            p_menueleiste = null;
            p_menueleiste = new MenuStrip ();
            p_menueleiste.Tag = l_frm_bedienung;

            pr_v_ml_datei_erstellen (l_frm_bedienung);
            p_menueleiste.Items.Add (pr_tsmi_ml_datei);

            pr_v_ml_rechnung_erstellen (l_frm_bedienung);
            p_menueleiste.Items.Add (pr_tsmi_ml_rechnung);

            pr_v_ml_datenbank_erstellen (l_frm_bedienung);
            p_menueleiste.Items.Add (pr_tsmi_ml_datenbank);

            pr_v_ml_extras_erstellen (l_frm_bedienung);
            p_menueleiste.Items.Add (pr_tsmi_ml_extras);

            pr_v_ml_hilfe_erstellen (l_frm_bedienung);
            p_menueleiste.Items.Add (pr_tsmi_ml_hilfe);

         }
         catch (Exception l_err)
         {
            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err (l_err, false, true, false, string.Format ("{0}", l_int_err));
         }
         p_menueleiste.Padding = new Padding(0);
      }
      //******************************************************************
      private static void pr_v_ml_datei_erstellen (object l_objekt_fuer_tag)
      {
         cls_startwerte.p_v_default ();
         int l_int_err   = 0;
         try
         {
            l_int_err++;
            pr_tsmi_ml_datei = null;
            pr_tsmi_ml_datei = cls_menue_code.p_f_tsmi_erstellen (l_objekt_fuer_tag, "mnu_datei", "Datei");

            pr_tsmi_tmp = null;
            pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen (l_objekt_fuer_tag, "mnu_neu", "Neu ...", cls_menue_events_ml.p_v_ml_e_rechnung_erstellen);
            pr_tsmi_tmp.ToolTipText = "Öffnet ein Formular zum Erstellen einer neuen E-Rechnung.";
            if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_neu)
            {
                  pr_tsmi_ml_datei.DropDownItems.Add (pr_tsmi_tmp);
            }

            pr_tsmi_tmp = null;
            pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen (l_objekt_fuer_tag, "mnu_neu_von", "Neu von ...", cls_menue_events_ml.p_v_ml_e_rechnung_erstellen_von);
            pr_tsmi_tmp.ToolTipText = @"Öffnet eine E-Rechnung (*.xml Datei), analysiert die Daten
und verwendet die Daten als Vorlage für eine neue E-Rechnung";
            if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_neu_von)
            {
               pr_tsmi_ml_datei.DropDownItems.Add (pr_tsmi_tmp);
            }

            if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_neu || cls_statics.p_eigenschaften.p_modul_ist_aktiv_rechnung_neu_von)
            {
               pr_tsmi_ml_datei.DropDownItems.Add (new ToolStripSeparator());
            }

            pr_tsmi_tmp = null;
            pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen (l_objekt_fuer_tag, "mnu_oeffnen", "Öffnen ...", cls_menue_events_ml.p_v_ml_datei_oeffnen);
            pr_tsmi_tmp.ToolTipText = @"Öffnet eine E-Rechnung (*.xml Datei), analysiert die Daten
und zeigt diese in der Vorschau an.";
            pr_tsmi_ml_datei.DropDownItems.Add (pr_tsmi_tmp);

            pr_tsmi_ml_datei.DropDownItems.Add (new ToolStripSeparator());

            pr_tsmi_tmp = null;
            pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen (l_objekt_fuer_tag, "mnu_beenden", "Beenden", cls_menue_events_ml.p_v_ml_datei_beenden);
            pr_tsmi_tmp.ToolTipText = @"Schliesst alle ggfs. geöffneten E-Rechnungen
und beendet das Programm.";
            pr_tsmi_ml_datei.DropDownItems.Add (pr_tsmi_tmp);
         }
         catch (Exception l_err)
         {
            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err (l_err, false, true, false, string.Format("{0}",l_int_err));
         }
      }
      //******************************************************************
      private static void pr_v_ml_rechnung_erstellen (object l_objekt_fuer_tag)
      {
         cls_startwerte.p_v_default ();
         int l_int_err   = 0;
         try
         {
            l_int_err++;
            pr_tsmi_ml_rechnung = null;
            pr_tsmi_ml_rechnung = cls_menue_code.p_f_tsmi_erstellen (l_objekt_fuer_tag, "mnu_rechnung", "Rechnung");

            pr_tsmi_tmp = null;
            pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen (l_objekt_fuer_tag, "mnu_suchen", "Suchen ...", cls_menue_events_ml.p_v_ml_suchen);
            pr_tsmi_tmp.ToolTipText = "Öffnet die Suche um E-Rechnungen im Archiv zu suchen.";
            pr_tsmi_ml_rechnung.DropDownItems.Add (pr_tsmi_tmp);
            pr_tsmi_tmp.Enabled = false;
            if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren)
            {
               pr_tsmi_tmp.Enabled = true;
            }
         }
         catch (Exception l_err)
         {
            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err (l_err, false, true, false, string.Format("{0}",l_int_err));
         }
      }
      //******************************************************************
      private static void pr_v_ml_datenbank_erstellen (object l_objekt_fuer_tag)
      {
         cls_startwerte.p_v_default ();
         int l_int_err   = 0;
         try
         {
            l_int_err++;
            pr_tsmi_ml_datenbank = null;
            pr_tsmi_ml_datenbank = cls_menue_code.p_f_tsmi_erstellen (l_objekt_fuer_tag, "mnu_datenbank", "Datenbank");

            pr_tsmi_tmp = null;
            pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen (l_objekt_fuer_tag, "mnu_datenbank_backup", "Datenbank Backup (Kopie) erstellen", cls_menue_events_ml.p_v_ml_datenbank_backup_erstellen);
            pr_tsmi_tmp.ToolTipText = @"Erstellt ein Backup (eine Kopie) des Archivs (der Datenbank)
im angegebenen Datenbank Backup Verzeichnis.";
            pr_tsmi_ml_datenbank.DropDownItems.Add (pr_tsmi_tmp);
            pr_tsmi_tmp.Enabled = false;
            if (cls_statics.p_eigenschaften.p_modul_ist_aktiv_archivieren)
            {
               pr_tsmi_tmp.Enabled = true;
            }
         }
         catch (Exception l_err)
         {
            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err (l_err, false, true, false, string.Format("{0}",l_int_err));
         }
      }
      //******************************************************************
      private static void pr_v_ml_extras_erstellen (object l_objekt_fuer_tag)
      {
         cls_startwerte.p_v_default ();
         int l_int_err   = 0;
         try
         {
            l_int_err++;
            pr_tsmi_ml_extras = null;
            pr_tsmi_ml_extras = cls_menue_code.p_f_tsmi_erstellen (l_objekt_fuer_tag, "mnu_extras", "Extras");

            pr_tsmi_tmp = null;
            pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen (l_objekt_fuer_tag, "mnu_registry_explorer_km_add", "ER-Viewer für xml Dateien registrieren", cls_menue_events_ml.p_v_ml_registry_explorer_km_hinzufuegen);
            pr_tsmi_tmp.ToolTipText = @"Registriert den Contoso ER-Viewer für *.xml Dateien,
so dass man eine E-Rechnung aus dem Datei Explorer heraus
über das Kontextmenü (rechte Maustaste) öffnen kann.";
            pr_tsmi_ml_extras.DropDownItems.Add (pr_tsmi_tmp);

            pr_tsmi_tmp = null;
            pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen (l_objekt_fuer_tag, "mnu_registry_explorer_km_sub", "ER-Viewer Registrierung entfernen", cls_menue_events_ml.p_v_ml_registry_explorer_km_entfernen);
            pr_tsmi_tmp.ToolTipText = "Löscht die Registrierung des Contoso ER-Viewer für *.xml Dateien.";
            pr_tsmi_ml_extras.DropDownItems.Add (pr_tsmi_tmp);
            pr_tsmi_ml_extras.DropDownItems.Add (new ToolStripSeparator ());

            pr_tsmi_tmp = null;
            pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen (l_objekt_fuer_tag, "mnu_desktop_shortcut", "Desktop Icon (Symbol) erstellen", cls_menue_events_ml.p_v_ml_desktop_shortcut_erstellen);
            pr_tsmi_tmp.ToolTipText = @"Erstellt ein Icon (eine Verknüpfung) des Contoso ER-Viewer
auf dem Desktop (der Windows Oberfäche).";
            pr_tsmi_ml_extras.DropDownItems.Add (pr_tsmi_tmp);
            pr_tsmi_ml_extras.DropDownItems.Add (new ToolStripSeparator());

            pr_tsmi_tmp = null;
            pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen (l_objekt_fuer_tag, "mnu_optionen", "Optionen", cls_menue_events_ml.p_v_ml_optionen);
            pr_tsmi_tmp.ToolTipText = @"Öffnet das Fenster ""Optionen"".
In diesem Fenster kann man verschiedene
Programm Einstellungen vornehmen.";
            pr_tsmi_ml_extras.DropDownItems.Add (pr_tsmi_tmp);

            if (cls_statics.p_eigenschaften.p_ini_debug_mode)
            {
               pr_tsmi_ml_extras.DropDownItems.Add (new ToolStripSeparator ());
               pr_tsmi_tmp = null;
               pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen (l_objekt_fuer_tag, "mnu_admin_log_anzeigen", "ADMIN: log anzeigen", cls_menue_events_ml.p_v_ml_admin_log_anzeigen);
               pr_tsmi_ml_extras.DropDownItems.Add (pr_tsmi_tmp);
               pr_tsmi_tmp = null;
               pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen (l_objekt_fuer_tag, "mnu_admin_err_log_anzeigen", "ADMIN: Error log anzeigen", cls_menue_events_ml.p_v_ml_admin_err_log_anzeigen);
               pr_tsmi_ml_extras.DropDownItems.Add (pr_tsmi_tmp);
            }
         }
         catch (Exception l_err)
         {
            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err (l_err, false, true, false, string.Format("{0}",l_int_err));
         }
      }
      //******************************************************************
      private static void pr_v_ml_hilfe_erstellen (object l_objekt_fuer_tag)
      {
         cls_startwerte.p_v_default ();
         int l_int_err   = 0;
         try
         {
            l_int_err++;
            pr_tsmi_ml_hilfe = null;
            pr_tsmi_ml_hilfe = cls_menue_code.p_f_tsmi_erstellen (l_objekt_fuer_tag, "mnu_hilfe", "Hilfe");

            pr_tsmi_tmp = null;
            pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen (l_objekt_fuer_tag, "mnu_info", "Info", cls_menue_events_ml.p_v_ml_hilfe_info);
            pr_tsmi_tmp.ToolTipText = "Zeigt eine Information zu dem Programm an.";
            pr_tsmi_ml_hilfe.DropDownItems.Add (pr_tsmi_tmp);

            pr_tsmi_tmp = null;
            pr_tsmi_tmp = cls_menue_code.p_f_tsmi_erstellen (l_objekt_fuer_tag, "mnu_update_check", "Auf Update prüfen", cls_menue_events_ml.p_v_ml_hilfe_update_check);
            pr_tsmi_tmp.ToolTipText = "Prüft, ob es eine neuere Version der Sofware gibt.";
            pr_tsmi_ml_hilfe.DropDownItems.Add (pr_tsmi_tmp);
         }
         catch (Exception l_err)
         {
            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err (l_err, false, true, false, string.Format("{0}",l_int_err));
         }
      }
   }
}
