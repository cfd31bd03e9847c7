/*
 * Builds WinForms context menus for a grid's row header or column header, where every entry
 * carries the same tag object and a click handler. p_f_cms_generieren checks the tag, creates a
 * ContextMenuStrip and fills it through p_f_tsmi_erstellen according to the requested menu type;
 * any other type gives an empty strip. p_f_tsmi_erstellen attaches p_v_stop_zuruecksetzen ahead of
 * the supplied handler, so the shared p_stop flag in cls_statics.p_eigenschaften is cleared before
 * an action runs. When the tag is null or building throws, p_stop is set through cls_stop.p_f_err
 * and null is returned.
 */
using System.Windows.Forms;

namespace ns_er_viewer
{
    internal class cls_menue_code
	{
		/// <summary>
		/// Callers get either a fully built strip or null, never a partly filled one.
		/// </summary>
		internal static ContextMenuStrip p_f_cms_generieren(object l_objekt_fuer_tag, pc_enum.cms_typ l_cms_typ)
		{
			cls_startwerte.p_v_default();

			ContextMenuStrip l_cms = null;
			ToolStripMenuItem l_tsmi = null;
			bool l_ok = false;
			ContextMenuStrip l_aktuelles_cms = null;
			int exc_nr = 0;
			int l_try_count = 0;

			// The first loop makes one pass: setting l_case to 0 ends it, and the break leaves
			// early once p_stop is set.
			byte p_case = 1;
			byte l_case = 1;
			while (p_case == l_case)
			{
				l_try_count++;

				if (l_objekt_fuer_tag == null)
				{
					cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_try_count));
				}
				if (cls_statics.p_eigenschaften.p_stop) break;

				l_case = 0;
			}
			// Setting p_case to 0 skips the build loop, so l_aktuelles_cms stays null.
			if (cls_statics.p_eigenschaften.p_stop) p_case = 0;

			while (p_case == 1)
			{
				l_cms = null;
				l_cms = new ContextMenuStrip();

				// The strip gets the same Tag as each of its items, so a handler can read the
				// object from either.
				l_cms.Tag = l_objekt_fuer_tag;
				try
				{
					// exc_nr is passed to cls_try.p_f_err to identify the step that threw; only
					// step 1 exists here.
					exc_nr = 1;

					l_ok = false;
					if (l_cms_typ == pc_enum.cms_typ.dgv_row_header)
					{
						l_tsmi = null;
						l_tsmi = p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_zeilenhoehe_alle_dlg", "Zeilenhöhe alle Zeilen ...", cls_menue_events_km.p_v_km_dgv_zeilenhoehe_einstellen);
						l_cms.Items.Add(l_tsmi);
						l_tsmi = null;
						l_tsmi = p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_zeilenhoehe_aktuelle_dlg", "Zeilenhöhe aktuelle Zeile ...", cls_menue_events_km.p_v_km_dgv_zeilenhoehe_einstellen);
						l_cms.Items.Add(l_tsmi);

						l_tsmi = null;
						l_tsmi = p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_zeilenhoehe_alle", "Alle", cls_menue_events_km.p_v_km_dgv_zeilenhoehe_einstellen);
						l_cms.Items.Add(l_tsmi);
						l_tsmi = null;
						l_tsmi = p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_zeilenhoehe_kopf", "Zeilenkopf", cls_menue_events_km.p_v_km_dgv_zeilenhoehe_einstellen);
						l_cms.Items.Add(l_tsmi);
						l_tsmi = null;
						l_tsmi = p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_zeilenhoehe_alle_sichtbaren", "Alle Sichtbaren", cls_menue_events_km.p_v_km_dgv_zeilenhoehe_einstellen);
						l_cms.Items.Add(l_tsmi);
						l_tsmi = null;
						l_tsmi = p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_zeilenhoehe_alle_ohne_kopf", "Alle ohne Zeilenkopf", cls_menue_events_km.p_v_km_dgv_zeilenhoehe_einstellen);
						l_cms.Items.Add(l_tsmi);
						l_tsmi = null;
						l_tsmi = p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_zeilenhoehe_alle_sichtbaren_ohne_kopf", "Alle Sichtbaren ohne Zeilenkopf", cls_menue_events_km.p_v_km_dgv_zeilenhoehe_einstellen);
						l_cms.Items.Add(l_tsmi);
						l_cms.Items.Add(new ToolStripSeparator());
						l_tsmi = null;
						l_tsmi = p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_rechnung_oeffnen", "Rechnung öffnen ...", cls_menue_events_ml.p_v_ml_frm_suche_02_datei_oeffnen);
						l_cms.Items.Add(l_tsmi);
						l_tsmi = null;
						l_tsmi = p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_rechnung_speichern_unter", "Rechnung speichern unter ...", cls_menue_events_ml.p_v_ml_frm_suche_02_datei_speichern_unter);
						l_cms.Items.Add(l_tsmi);

					}
					else if (l_cms_typ == pc_enum.cms_typ.dgv_column_header)
					{
						// The column menu has the same seven entries for width, with no separator
						// or file entries.
						l_tsmi = null;
						l_tsmi = p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_spaltenbreite_alle_dlg", "Spaltenbreite alle Spalten ...", cls_menue_events_km.p_v_km_dgv_spaltenbreite_einstellen);
						l_cms.Items.Add(l_tsmi);
						l_tsmi = null;
						l_tsmi = p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_spaltenbreite_aktuelle_dlg", "Spaltenbreite aktuelle Spalte ...", cls_menue_events_km.p_v_km_dgv_spaltenbreite_einstellen);
						l_cms.Items.Add(l_tsmi);

						l_tsmi = null;
						l_tsmi = p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_spaltenbreite_alle", "Alle", cls_menue_events_km.p_v_km_dgv_spaltenbreite_einstellen);
						l_cms.Items.Add(l_tsmi);
						l_tsmi = null;
						l_tsmi = p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_spaltenbreite_kopf", "Spaltenkopf", cls_menue_events_km.p_v_km_dgv_spaltenbreite_einstellen);
						l_cms.Items.Add(l_tsmi);
						l_tsmi = null;
						l_tsmi = p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_spaltenbreite_alle_sichtbaren", "Alle Sichtbaren", cls_menue_events_km.p_v_km_dgv_spaltenbreite_einstellen);
						l_cms.Items.Add(l_tsmi);
						l_tsmi = null;
						l_tsmi = p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_spaltenbreite_alle_ohne_kopf", "Alle ohne Spaltenkopf", cls_menue_events_km.p_v_km_dgv_spaltenbreite_einstellen);
						l_cms.Items.Add(l_tsmi);
						l_tsmi = null;
						l_tsmi = p_f_tsmi_erstellen(l_objekt_fuer_tag, "mnu_spaltenbreite_alle_sichtbaren_ohne_kopf", "Alle Sichtbaren ohne Spaltenkopf", cls_menue_events_km.p_v_km_dgv_spaltenbreite_einstellen);
						l_cms.Items.Add(l_tsmi);
					}
					// This is reached only if no item creation or Add threw; otherwise l_ok stays
					// false and the check below sets p_stop.
					l_ok = true;
				}
				catch (System.Exception ex)
				{
					cls_try.p_f_err(ex, true, true, false, string.Format("{0}", exc_nr));
				}

				// The counter carries over from the first loop, so with a valid tag it goes from 1
				// to 2 here, and "2" is the text passed to cls_stop.p_f_err.
				l_try_count++;
				if (!l_ok) cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_try_count));
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}

				// The break makes the build loop run once.
				l_aktuelles_cms = l_cms;
				break;
			}
			p_case = 0;

			l_cms = null;
			l_tsmi = null;

			return l_aktuelles_cms;
		}
		/// <summary>
		/// Items created without a handler get no Click wiring at all, including no reset of
		/// p_stop.
		/// </summary>
		internal static ToolStripMenuItem p_f_tsmi_erstellen(object l_objekt_fuer_tag, string l_tsmi_name, string l_tsmi_text, System.EventHandler l_click_event = null)
		{
			cls_startwerte.p_v_default();

			ToolStripMenuItem l_tsmi = null;

			l_tsmi = null;
			l_tsmi = new ToolStripMenuItem();
			l_tsmi.DisplayStyle = ToolStripItemDisplayStyle.Text;
			l_tsmi.Name = l_tsmi_name;
			l_tsmi.Text = l_tsmi_text;
			l_tsmi.Tag = l_objekt_fuer_tag;
			if (l_click_event != null)
			{
				// WinForms raises Click handlers in the order they were added, so the reset runs
				// before l_click_event.
				l_tsmi.Click += p_v_stop_zuruecksetzen;
				l_tsmi.Click += l_click_event;
			}

			return l_tsmi;
		}
		/// <summary>
		/// Each user action starts without the stop of an earlier one: registered before the
		/// action's own handler, it sets p_stop back to false.
		/// </summary>
		internal static void p_v_stop_zuruecksetzen(object sender, System.EventArgs e)
		{
			cls_statics.p_eigenschaften.p_stop = false;
		}
	}
}
