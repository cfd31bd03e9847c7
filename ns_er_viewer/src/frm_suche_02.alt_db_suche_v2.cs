/*
 * Searches stored invoices using the filled text boxes of the search form and shows the matches in
 * the form's grid. Helper methods merge id lists, set German column captions and show a simple
 * result table. The search takes each filled box and runs one SELECT per row of the criteria
 * tables. It collects the distinct invoice ids from column 0 of the results, then loads eight
 * invoice columns for exactly those ids into pr_dt_anzeige_einfach, which a BindingSource feeds to
 * uc_dgv. The search methods share form state (criteria tables, display tables, binding source)
 * and the global stop flag in cls_statics.p_eigenschaften, checked between steps. The caption
 * methods address columns by position and act only on tables with 8 or 40 columns, so the query's
 * column order must match their lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

using ns_bits_controls;

using s2industries.ZUGFeRD;

using ns_er_viewer;

using Font = System.Drawing.Font;
using System.Windows.Forms;
using System.Drawing;

namespace ns_er_viewer
{
	public partial class frm_suche_02 : Form
	{

		/// <summary>
		/// Hits from different boxes and criteria rows are combined as a union, so an invoice is
		/// listed if any filled box matches in any criteria row; duplicates are dropped. The result
		/// replaces pr_dt_anzeige_einfach and the grid's binding.
		/// </summary>
		void alt_pr_v_db_suche_v2(bool l_datenbank_verbindung_schliessen)
		{

			cls_startwerte.p_v_default();


			cls_suchkriterium o_suchkriterium = null;
			DataTable o_tabelle = null;

			DateTime o_datum = new DateTime();

			List<string> liste = null;
			string sql = null;
			string tag_Benutzereingaben = null;
			string tag_suchkriterium_tabelle = null;

			string code = null;

			string suchkriterium_feld = null;

			string invoice_id = null;

			double TmpDouble = 0;
			decimal TmpDecimal = 0;

			bool blnRet = false;

			int zähler;
			zähler = 0;

			byte bytCase = 0;
			byte _ = 0;

			bytCase = 1;

			// bytCase is 1, so this loop runs exactly once; each break inside jumps straight to
			// the connection close and cleanup after the loop instead of returning early.
			for (_ = 1; _ <= bytCase; _++)
			{


				// A fresh list per run, so ids from an earlier search never leak into this one.
				liste = null;
				liste = new List<string>();


				// Suchkriterien aus den TextBoxen im Suchformular bilden
				// ueber jedes Suchkriterium werden anhand der Tags die 
				//    - Suchtabellen ermittelt und 
				//    - Suchfelder ermittelt

				foreach (TextBox tb1 in pr_liste_tb_rechnung)
				{


					// Only boxes with text take part; an empty box adds no condition at all rather
					// than matching everything.
					if (string.IsNullOrEmpty(tb1.Text))
					{
						// die Textbox ist nicht gefuellt, 
						//    es werden keine Daten gesucht, 
						//    die Suche wird uebersprungen
						continue;
					}

					if (tb1.Tag == null)
					{
						// fuer die Textbox ist keine Suchkriterium / Sucheinstellung hinterlegt, 
						//   die Suche wird uebersprungen
						continue;
					}

					// The exact type is compared, so a box whose Tag is a type derived from
					// cls_suchkriterium is skipped as well.
					if (tb1.Tag.GetType() != typeof(cls_suchkriterium))
					{
						// fuer die Textbox ist keine Suchkriterium / Sucheinstellung hinterlegt, 
						//   die Suche wird uebersprungen
						continue;
					}


					// aus dem Tag het die Textbox die Infomation welches Suchkriterium hinterlegt ist
					o_suchkriterium = null;
					o_suchkriterium = (cls_suchkriterium)tb1.Tag;


					// diese Daten wurden im Formkonstruktor als Suchkriterien in einer Liste abgelegt:
					//
					//   - Zahlen
					//   - Datum 
					//   - Text
					//
					// jede Einstellung bekommt ein Tag mit diesen Werten

					// View-Datenbank nach dem Suchkriterium in den Spalten 
					//    - suchtabelle 
					//    - suchspalte 
					//    - Art im Tag
					// filtern

					foreach (DataTable tmpTabelle in pr_liste_dt_suchkriterien)
					{


						// Every filled box is matched against every row in all criteria tables.
						// Each row gives column 0 as the table for FROM, column 1 as the compared
						// column and column 2 as the kind of comparison.
						foreach (DataRow tmpZeile in tmpTabelle.Rows)
						{


							tag_suchkriterium_tabelle = string.Empty;
							tag_suchkriterium_tabelle = Convert.ToString(tmpZeile[2]);

							tag_Benutzereingaben = string.Empty;
							tag_Benutzereingaben = Convert.ToString(tmpZeile[0]);   // Suchtabelle

							suchkriterium_feld = string.Empty;
							suchkriterium_feld = Convert.ToString(tmpZeile[1]);


							sql = string.Empty;

							// The kind is compared case-sensitively; "text" gives a substring
							// match and "date" tries a date or number comparison.
							if (tag_suchkriterium_tabelle == "text")
							{
								// Single quotes are doubled so the text stays inside the SQL
								// literal, for example input 12'3 becomes LIKE '%12''3%'.
								sql = cls_texte.p_f_format_3_parameter("SELECT \"invoice_id\" FROM \"{0}\" WHERE \"{1}\" LIKE '%{2}%';", tag_Benutzereingaben, suchkriterium_feld, tb1.Text.Replace("'", "''"));
							}
							else if (tag_suchkriterium_tabelle == "date")
							{

								// ist ein Datum
								o_datum = new DateTime();

								// ist ein Fließkommazahl, sauber geparst
								TmpDouble = 0;

								// ist ein Festkommazahl, sauber geparst
								TmpDecimal = 0;

								// The order of the tries matters. A date is tried first and
								// compared as a quoted literal, and numbers are inserted unquoted.
								// A date is passed as typed, a number in its parsed form.
								if (DateTime.TryParse(tb1.Text, out o_datum))
								{
									sql = cls_texte.p_f_format_3_parameter("SELECT \"invoice_id\" FROM \"{0}\" WHERE \"{1}\" = '{2}';", tag_Benutzereingaben, suchkriterium_feld, tb1.Text.Replace("'", "''"));
								}
								else if (double.TryParse(tb1.Text, out TmpDouble))
								{
									// The number is written with the invariant culture, so under a
									// culture with comma decimals the input 12,5 parses to 12.5
									// and appears in the SQL as 12.5.
									sql = cls_texte.p_f_format_3_parameter("SELECT \"invoice_id\" FROM \"{0}\" WHERE \"{1}\" = {2};", tag_Benutzereingaben, suchkriterium_feld, TmpDouble.ToString(CultureInfo.InvariantCulture));
								}
								else if (decimal.TryParse(tb1.Text, out TmpDecimal))
								{
									// Reached only when both the date and the double parse failed.
									sql = cls_texte.p_f_format_3_parameter("SELECT \"invoice_id\" FROM \"{0}\" WHERE \"{1}\" = {2};", tag_Benutzereingaben, suchkriterium_feld, TmpDecimal.ToString(CultureInfo.InvariantCulture));
								}
								else
								{
									// die Benutzereingabe ist weder Datum noch eine Zahl
									continue;
								}

							}


							// The counter numbers each query attempt and is handed to the stop
							// handler as text. The handler's return replaces the stop flag, and if
							// it still reports stop, this row loop ends.
							zähler++;
							if (cls_statics.p_eigenschaften.p_stop)
							{
								cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, zähler.ToString());
							}

							if (cls_statics.p_eigenschaften.p_stop)
							{
								// This break leaves only the row loop; the outer loops then hit
								// the same check on their next row, and the check after the box
								// loop ends the whole run.
								break;
							}

							o_tabelle = null;
							o_tabelle = cls_fb_code.p_f_fb_db_daten_auslesen(sql, false);
							// A stop raised while reading skips this row's hits and moves on to
							// the next criteria row.
							if (cls_statics.p_eigenschaften.p_stop)
							{
								continue;
							}


							// Null, column-less and row-less results add nothing and are skipped
							// one by one.
							if (o_tabelle == null)
							{
								continue;
							}
							if (o_tabelle.Columns.Count == 0)
							{
								continue;
							}
							if (o_tabelle.Rows.Count == 0)
							{
								continue;
							}


							// in der Spalte 0 befindet sich immer die Invoice-ID
							foreach (DataRow tmpZeileT in o_tabelle.Rows)
							{

								invoice_id = string.Empty;
								// Ids are kept as strings and added only once, so a hit found by
								// two criteria appears a single time, in the order first found.
								invoice_id = Convert.ToString(tmpZeileT[0]);

								if (!liste.Contains(invoice_id))
								{
									liste.Add(invoice_id);
								}
							}

						}

					}

				}


				// Stops before the display query when a stop was set during the criteria queries.
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}


				// die ermittelten Rechnungen anzeigen
				// hier muss die ID's der Rechnungn liegen

				// alle in der Suche vorkommenden Felder

				sql = "SELECT ";

				// Exactly eight columns in this order, which is the 8-column layout the caption
				// methods expect.
				sql += "\"INVOICE\".\"invoice_id\"" + ", ";
				sql += "\"INVOICE\".\"invoice_number\"" + ", ";
				sql += "\"INVOICE\".\"invoice_issue_date\"" + ", ";
				sql += "\"INVOICE\".\"invoice_type_code\"" + ", ";
				sql += "\"INVOICE\".\"invoice_currency_code\"" + ", ";
				sql += "\"INVOICE\".\"buyer_reference\"" + ", ";
				sql += "\"INVOICE\".\"project_reference\"" + ", ";
				sql += "\"INVOICE\".\"contract_reference\"";


				sql += " FROM ";

				sql += "\"INVOICE\"";
				// An inner join, so only invoices with a matching SELLER row are returned.
				sql += " JOIN \"SELLER\" ON \"INVOICE\".\"ID\" = \"SELLER\".\"invoice_id\"";


				code = string.Empty;

				// in der Liste stehen die invoice_id die bei der Suche gefunden worden sind
				foreach (string invoice_idT in liste)
				{
					// code starts empty, so the first id gets no OR prefix and each later one
					// does.
					if (string.IsNullOrEmpty(code))
					{
						// Ids are inserted unquoted; with ids 5 and 9 the condition becomes
						// (INVOICE.invoice_id = 5) OR (INVOICE.invoice_id = 9), with the quoted
						// names.
						code += cls_texte.p_f_format_1_parameter("(\"INVOICE\".\"invoice_id\" = {0})", invoice_idT);
					}
					else
					{
						code += cls_texte.p_f_format_1_parameter(" OR (\"INVOICE\".\"invoice_id\" = {0})", invoice_idT);
					}

				}


				zähler++;
				if (cls_statics.p_eigenschaften.p_stop)
				{
					cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, zähler.ToString());
				}

				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}


				// With no hits the condition (1 = 0) matches no row, so the query returns an empty
				// result instead of every invoice.
				if (string.IsNullOrEmpty(code))
				{
					code = "(1 = 0)";
				}

				// The final clause has the form " WHERE (...) OR (...);", appended after the join.
				code = " WHERE " + code + ";";


				sql += code;

				pr_dt_anzeige_einfach = null;
				// The loaded table replaces the form's simple display table, which the grid then
				// shows.
				pr_dt_anzeige_einfach = cls_fb_code.p_f_fb_db_daten_auslesen(sql, true);
				if (cls_statics.p_eigenschaften.p_stop)
				{
					break;
				}



				// An empty result is cleared from the grid in the branch below.
				if (pr_dt_anzeige_einfach == null)
				{
					// A null result becomes an empty table, so the count checks below and the
					// binding never see null.
					pr_dt_anzeige_einfach = new DataTable();
				}
				// Emptying sql marks "nothing to show" for the branch further down, which tests it
				// together with the row count.
				if (pr_dt_anzeige_einfach.Columns.Count == 0)
				{
					sql = string.Empty;
				}
				if (pr_dt_anzeige_einfach.Rows.Count == 0)
				{
					sql = string.Empty;
				}



				// hier kann jede Datenbank in der belegten Liste einzelnen angezeigt werden.

				if (pr_binding_source_dgv == null)
				{
					pr_binding_source_dgv = new BindingSource();
				}

				// The grid is pointed at the binding source only once; later searches swap the
				// binding source's DataSource instead.
				if (((DataGridView)uc_dgv).DataSource == null)
				{
					((DataGridView)uc_dgv).DataSource = pr_binding_source_dgv;
				}


				pr_binding_source_dgv.SuspendBinding();

				pr_binding_source_dgv.DataSource = pr_dt_anzeige_einfach;
				// ResetBindings(true) reports changed metadata, so the grid rebuilds its columns
				// for the new table.
				pr_binding_source_dgv.ResetBindings(true);


				// A single hit exits the loop here, so the count message, the column sizing and
				// the ClearSelection below are not reached for it.
				if (pr_dt_anzeige_einfach.Rows.Count == 1)
				{
					// die einzige Rechnung wird ja durchsucht
					// nur wenn eine eine einzige Rechnung gefunden wird, ist die Bearbeitung schon fertig
					break;
				}


				// An empty result replaces both display tables with new empty ones and binds the
				// one that matches the current view mode.
				if ((string.IsNullOrEmpty(sql)) || (pr_dt_anzeige_einfach.Rows.Count == 0))
				{

					pr_binding_source_dgv.SuspendBinding();

					pr_dt_anzeige_einfach = null;
					pr_dt_anzeige_einfach = new DataTable();
					pr_dt_anzeige_erweitert = null;
					pr_dt_anzeige_erweitert = new DataTable();

					// pr_erweiterte_anzeige_aktiv picks which empty table the grid shows, so the
					// grid keeps the mode the user had.
					if (pr_erweiterte_anzeige_aktiv == false)
					{
						pr_binding_source_dgv.DataSource = pr_dt_anzeige_einfach;
					}
					else
					{
						pr_binding_source_dgv.DataSource = pr_dt_anzeige_erweitert;
					}

					pr_binding_source_dgv.ResetBindings(true);


					// The message label is cleared so no count from an earlier search remains.
					lbl_meldung.Text = string.Empty;

				}
				else
				{

					pr_v_letzte_dgv_spalte_auf_fill_setzen(uc_dgv);

					((DataGridView)uc_dgv).AutoResizeColumns();
					((DataGridView)uc_dgv).AutoResizeRows();

					// With three rows the label reads "3 Rechnung(en) gefunden.".
					lbl_meldung.Text = pr_dt_anzeige_einfach.Rows.Count + " Rechnung(en) gefunden.";

				}


				// auch wenn nur eine Zeile gefunden wird, soll diese nicht markiert sein.
				((DataGridView)uc_dgv).ClearSelection();




			}	// for _ = 1 to 1

			_ = 0;
			// nur einmal durchlaufen



			if (l_datenbank_verbindung_schliessen)
			{
				// The connection is closed only when the caller asks for it, for example at the
				// end of a chain of searches.
				blnRet = false;
				blnRet = cls_fb_code.p_f_fb_db_schliessen();
			}



			// o_tabelle holds only the last per-criterion result at this point; the helper's
			// return replaces the reference.
			o_tabelle = cls_dispose.p_f_dispose_datatable(o_tabelle);

			o_suchkriterium = null;
			o_tabelle = null;

			liste = null;

		}

		/// <summary>
		/// Merges one field's hits into the running result with AND. If l_liste is null, or the box
		/// text is empty, the running result is returned unchanged. A null running result (no
		/// field merged yet) is filled from l_liste; an empty one stays empty. Otherwise only ids
		/// found in both lists are kept, in the order of l_liste: running {1,2,3} and l_liste
		/// {3,4,2} give {3,2}. Callers start with null and must use the return value; the
		/// intersection returns a new list and leaves the passed one untouched.
		/// </summary>
		List<long> alt_pr_v_invoice_id_listen_verarbeiten(List<long> l_liste_invoice_id_gesamt, List<long> l_liste, TextBox l_textbox)
		{

			List<long> liste = null;

			// es wurden noch keine gültigen Suchfelder bearbeitet
			if (l_liste == null)
			{
				return l_liste_invoice_id_gesamt;
			}


			// l_textbox must not be null, since its Text is read whenever l_liste is non-null.
			if (!string.IsNullOrEmpty(l_textbox.Text))
			{

				// diese liste soll eingearbeitet werden (verundet)
				if (l_liste_invoice_id_gesamt == null)
				{
					// noch keine liste eingearbeitet -> durch diese liste befüllen
					l_liste_invoice_id_gesamt = new List<long>();
					// Copied element by element, so the running list is a separate list and later
					// changes to l_liste by the caller do not reach it.
					foreach (long i in l_liste)
					{
						l_liste_invoice_id_gesamt.Add(i);
					}
				}
				else
				{
					// die l_liste_invoice_id_gesamt darf nur Rechnungen enthalten die in l_liste ebenfalls enthalten sind *verundet*
					 
					liste = null;
					liste = new List <long> ();


					foreach (long i in l_liste)
					{
						// Contains is a linear scan, so the merge costs about the product of both
						// lengths. An id repeated in l_liste and present in the running list is
						// added each time it occurs.
						if (l_liste_invoice_id_gesamt.Contains(i))
						{
							liste.Add(i);
						}
					}

					l_liste_invoice_id_gesamt = liste;


				}


			}


			liste = null;
			return l_liste_invoice_id_gesamt;

		}



		/// <summary>
		/// Sets grid captions by position, reading the column count from l_tabelle but writing to
		/// uc_dgv, so the grid must already have generated its columns from that table in the same
		/// order. Only 8 or 40 columns get captions; any other count, and a grid without a data
		/// source, leave the grid as it is.
		/// </summary>
		void alt_pr_v_dgv_spaltenueberschriften(DataTable l_tabelle)
		{

			int anz = 0;
			int ndx = 0;

			if (((DataGridView)uc_dgv).DataSource == null)
			{
				return;
			}
			anz = 0;
			anz = l_tabelle.Columns.Count;
			if (anz == 0)
			{
				return;
			}

			// Each caption puts the group on the first line and the field on the second via \r\n;
			// index 2 is the invoice date, shown as day.month.year.
			if (anz == 8)
			{

				ndx = 0;

				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "ID";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Rechnungnr";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Rechnungsdatum";
				((DataGridView)uc_dgv).Columns[ndx].DefaultCellStyle.Format = "dd.MM.yyyy";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Rechnungstyp";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Währung";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Leitweg ID";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Projektkennung";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Vertragsnummer";


			}
			else if (anz == 40)
			{

				// 40 columns are 8 invoice, 12 seller, 10 buyer, 9 position and 1 note column; ndx
				// reaches 39 on the last caption. The seller block has tax number and information
				// columns that the buyer block lacks.
				ndx = 0;

				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "ID";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Rechnungnr";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Rechnungsdatum";
				((DataGridView)uc_dgv).Columns[ndx].DefaultCellStyle.Format = "dd.MM.yyyy";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Rechnungstyp";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Währung";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Leitweg ID";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Projektkennung";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Vertragsnummer";
				ndx++;


				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "Name";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "Handelsname";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "Kreditorennr.";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "Handelsregisternr.";
				ndx++;


				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "Umsatzsteuer ID";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "Steuernummer";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "Information";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "Email";
				ndx++;


				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "Straße";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "PLZ";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "Ort";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "Land";
				ndx++;


				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Käufer" + "\r\n" + "Name";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Käufer" + "\r\n" + "Handelsname";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Käufer" + "\r\n" + "Kreditorennr.";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Käufer" + "\r\n" + "Handelsregisternr.";
				ndx++;


				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Käufer" + "\r\n" + "Umsatzsteuer ID";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Käufer" + "\r\n" + "Email";
				ndx++;


				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Käufer" + "\r\n" + "Straße";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Käufer" + "\r\n" + "PLZ";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Käufer" + "\r\n" + "Ort";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Käufer" + "\r\n" + "Land";
				ndx++;



				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Positionen" + "\r\n" + "Notiz";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Positionen" + "\r\n" + "Verkäufer Kennung";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Positionen" + "\r\n" + "Auftragspositionsnr.";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Positionen" + "\r\n" + "Kontierungshinweis";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Positionen" + "\r\n" + "Name";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Positionen" + "\r\n" + "Beschreibung";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Positionen" + "\r\n" + "Verkäufer ID";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Positionen" + "\r\n" + "Käufer ID";
				ndx++;
				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Positionen" + "\r\n" + "Standard ID";
				ndx++;

				((DataGridView)uc_dgv).Columns[ndx].HeaderText = "Notiz" + "\r\n" + "Notiz";

			}

		}

		/// <summary>
		/// Same captions and date format as the overload above, but applied to the grid passed in
		/// l_dgv, so any grid bound to such a table can use it.
		/// </summary>
		void alt_pr_v_dgv_spaltenueberschriften(DataTable l_tabelle, DataGridView l_dgv)
		{

			int anz = 0;
			int ndx = 0;

			if (l_dgv.DataSource == null)
			{
				return;
			}
			anz = 0;
			anz = l_tabelle.Columns.Count;
			if (anz == 0)
			{
				return;
			}

			if (anz == 8)
			{

				ndx = 0;
				l_dgv.Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "ID";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Rechnungnr";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Rechnungsdatum";
				l_dgv.Columns[ndx].DefaultCellStyle.Format = "dd.MM.yyyy";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Rechnungstyp";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Währung";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Leitweg ID";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Projektkennung";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Vertragsnummer";


			}
			else if (anz == 40)
			{

				ndx = 0;

				l_dgv.Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "ID";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Rechnungnr";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Rechnungsdatum";
				l_dgv.Columns[ndx].DefaultCellStyle.Format = "dd.MM.yyyy";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Rechnungstyp";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Währung";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Leitweg ID";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Projektkennung";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Rechnung" + "\r\n" + "Vertragsnummer";
				ndx++;


				l_dgv.Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "Name";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "Handelsname";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "Kreditorennr.";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "Handelsregisternr.";
				ndx++;


				l_dgv.Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "Umsatzsteuer ID";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "Steuernummer";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "Information";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "Email";
				ndx++;



				l_dgv.Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "Straße";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "PLZ";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "Ort";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Verkäufer" + "\r\n" + "Land";
				ndx++;



				l_dgv.Columns[ndx].HeaderText = "Käufer" + "\r\n" + "Name";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Käufer" + "\r\n" + "Handelsname";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Käufer" + "\r\n" + "Kreditorennr.";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Käufer" + "\r\n" + "Handelsregisternr.";
				ndx++;



				l_dgv.Columns[ndx].HeaderText = "Käufer" + "\r\n" + "Umsatzsteuer ID";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Käufer" + "\r\n" + "Email";
				ndx++;


				l_dgv.Columns[ndx].HeaderText = "Käufer" + "\r\n" + "Straße";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Käufer" + "\r\n" + "PLZ";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Käufer" + "\r\n" + "Ort";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Käufer" + "\r\n" + "Land";
				ndx++;



				l_dgv.Columns[ndx].HeaderText = "Positionen" + "\r\n" + "Notiz";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Positionen" + "\r\n" + "Verkäufer Kennung";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Positionen" + "\r\n" + "Auftragspositionsnr.";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Positionen" + "\r\n" + "Kontierungshinweis";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Positionen" + "\r\n" + "Name";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Positionen" + "\r\n" + "Beschreibung";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Positionen" + "\r\n" + "Verkäufer ID";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Positionen" + "\r\n" + "Käufer ID";
				ndx++;
				l_dgv.Columns[ndx].HeaderText = "Positionen" + "\r\n" + "Standard ID";
				ndx++;

				l_dgv.Columns[ndx].HeaderText = "Notiz" + "\r\n" + "Notiz";

			}

		}

		/// <summary>
		/// Renames the DataTable's own columns instead of grid captions, so a grid that generates
		/// its columns from the table shows these names as headers. All 40 names are distinct, as a
		/// DataTable requires. After this, lookups by the old names such as invoice_id no longer
		/// find the columns. No date format is set here, since that lives on grid columns. Counts
		/// other than 8 or 40 leave the table unchanged.
		/// </summary>
		void alt_pr_v_dgv_spaltenueberschriften_v2(DataTable l_tabelle)
		{

			int anz = 0;
			int ndx = 0;

			anz = 0;

			anz = l_tabelle.Columns.Count;
			if (anz == 0)
			{

				return;
			}
			else if (anz == 8)
			{

				ndx = 0;

				l_tabelle.Columns[ndx].ColumnName = "Rechnung" + "\r\n" + "ID";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Rechnung" + "\r\n" + "Rechnungnr";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Rechnung" + "\r\n" + "Rechnungsdatum";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Rechnung" + "\r\n" + "Rechnungstyp";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Rechnung" + "\r\n" + "Währung";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Rechnung" + "\r\n" + "Leitweg ID";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Rechnung" + "\r\n" + "Projektkennung";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Rechnung" + "\r\n" + "Vertragsnummer";
				ndx++;

				return;

			}
			else if (anz == 40)
			{

				ndx = 0;

				l_tabelle.Columns[ndx].ColumnName = "Rechnung" + "\r\n" + "ID";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Rechnung" + "\r\n" + "Rechnungnr";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Rechnung" + "\r\n" + "Rechnungsdatum";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Rechnung" + "\r\n" + "Rechnungstyp";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Rechnung" + "\r\n" + "Währung";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Rechnung" + "\r\n" + "Leitweg ID";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Rechnung" + "\r\n" + "Projektkennung";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Rechnung" + "\r\n" + "Vertragsnummer";
				ndx++;

				l_tabelle.Columns[ndx].ColumnName = "Verkäufer" + "\r\n" + "Name";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Verkäufer" + "\r\n" + "Handelsname";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Verkäufer" + "\r\n" + "Kreditorennr.";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Verkäufer" + "\r\n" + "Handelsregisternr.";
				ndx++;


				l_tabelle.Columns[ndx].ColumnName = "Verkäufer" + "\r\n" + "Umsatzsteuer ID";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Verkäufer" + "\r\n" + "Steuernummer";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Verkäufer" + "\r\n" + "Information";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Verkäufer" + "\r\n" + "Email";
				ndx++;


				l_tabelle.Columns[ndx].ColumnName = "Verkäufer" + "\r\n" + "Straße";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Verkäufer" + "\r\n" + "PLZ";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Verkäufer" + "\r\n" + "Ort";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Verkäufer" + "\r\n" + "Land";
				ndx++;


				l_tabelle.Columns[ndx].ColumnName = "Käufer" + "\r\n" + "Name";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Käufer" + "\r\n" + "Handelsname";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Käufer" + "\r\n" + "Kreditorennr.";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Käufer" + "\r\n" + "Handelsregisternr.";
				ndx++;


				l_tabelle.Columns[ndx].ColumnName = "Käufer" + "\r\n" + "Umsatzsteuer ID";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Käufer" + "\r\n" + "Email";
				ndx++;


				l_tabelle.Columns[ndx].ColumnName = "Käufer" + "\r\n" + "Straße";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Käufer" + "\r\n" + "PLZ";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Käufer" + "\r\n" + "Ort";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Käufer" + "\r\n" + "Land";
				ndx++;


				l_tabelle.Columns[ndx].ColumnName = "Positionen" + "\r\n" + "Notiz";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Positionen" + "\r\n" + "Verkäufer Kennung";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Positionen" + "\r\n" + "Auftragspositionsnr.";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Positionen" + "\r\n" + "Kontierungshinweis";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Positionen" + "\r\n" + "Name";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Positionen" + "\r\n" + "Beschreibung";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Positionen" + "\r\n" + "Verkäufer ID";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Positionen" + "\r\n" + "Käufer ID";
				ndx++;
				l_tabelle.Columns[ndx].ColumnName = "Positionen" + "\r\n" + "Standard ID";
				ndx++;

				l_tabelle.Columns[ndx].ColumnName = "Notiz" + "\r\n" + "Notiz";


				return;
			}


			return;

		}


		void alt_pr_v_cbo_selektion_bereinigen()
		{

		}


		/// <summary>
		/// Shows the simple invoice table in the grid using two single-pass loops. The first runs
		/// pr_f_db_suche_v4 over the invoice boxes only when no table exists yet. The second binds
		/// pr_dt_anzeige_einfach when it exists and has rows. A stop flag already set on entry
		/// skips both passes, and one set during the first pass skips the second.
		/// </summary>
		void alt_pr_v_anzeige_einfach()
		{

			cls_startwerte.p_v_default();

			int anz = 0;
			int zähler = 0;

			byte bytCase = 0;
			byte _ = 0;

			bytCase = 1;

			if (cls_statics.p_eigenschaften.p_stop)
			{
				bytCase = 0;
			}

			for (_ = 1; _ <= bytCase; _++)
			{

				// A table already present means the search form produced it, so it is shown as is
				// without searching again.
				if (pr_dt_anzeige_einfach != null)
				{
					// wurde im Suchformular schon ausgeführt
					break;
				}

				pr_liste_invoice_ids_rechnung = null;
				pr_liste_invoice_ids_rechnung = new List<long>();


				// The ids returned for the invoice boxes are kept in
				// pr_liste_invoice_ids_rechnung.
				pr_liste_invoice_ids_rechnung = pr_f_db_suche_v4(pr_liste_tb_rechnung, false);
			}

			_ = 0;
			if (cls_statics.p_eigenschaften.p_stop)
			{
				bytCase = 0;
			}


			for (_ = 1; _ <= bytCase; _++)
			{

				// Nothing to show when no table exists by now, and an empty table is left unbound
				// below.
				if (pr_dt_anzeige_einfach == null)
				{
					break;
				}


				anz = 0;
				anz = pr_dt_anzeige_einfach.Rows.Count;

				if (anz == 0)
				{
					break;
				}


				// die Spaltennamen erzeugen

				try
				{
					// The counter marks which guarded step raised, and it is passed as text to
					// cls_try.p_f_err, whose result sets the stop flag.
					zähler++;
					foreach (DataColumn spalte in pr_dt_anzeige_einfach.Columns)
					{
						if (!spalte.ColumnName.StartsWith("Rechnung"))
						{
							// A column such as invoice_number becomes "Rechnung", a line break and
							// the name returned by pr_f_spaltennamen_uebersetzung. Names already
							// starting with "Rechnung" are kept, so a second call on the same
							// table adds no second prefix.
							spalte.ColumnName = "Rechnung" + "\r\n" + pr_f_spaltennamen_uebersetzung(spalte.ColumnName);
						}

					}
				}
				catch (Exception ex)
				{
					cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, zähler.ToString());
				}

				if (pr_binding_source_dgv == null)
				{
					pr_binding_source_dgv = new BindingSource();
				}

				// The grid is bound to the binding source only on first use; afterwards only the
				// binding source's DataSource changes.
				if (((DataGridView)uc_dgv).DataSource == null)
				{
					try
					{
						zähler++;
						((DataGridView)uc_dgv).DataSource = pr_binding_source_dgv;
					}
					catch (Exception ex)
					{
						cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, zähler.ToString());
					}
				}

				pr_binding_source_dgv.SuspendBinding();

				pr_binding_source_dgv.DataSource = pr_dt_anzeige_einfach;

				pr_v_letzte_dgv_spalte_auf_fill_setzen(uc_dgv);

				((DataGridView)uc_dgv).AutoResizeColumns();
				((DataGridView)uc_dgv).AutoResizeRows();

				// The label shows the row count, for example "3 Rechnung(en) gefunden." for three
				// rows.
				lbl_meldung.Text = pr_dt_anzeige_einfach.Rows.Count + " Rechnung(en) gefunden.";

				// Reset with changed metadata so the grid picks up the renamed column captions.
				pr_binding_source_dgv.ResetBindings(true);


				// auch wenn nur eine Zeile gefunden wird, soll diese nicht markiert sein.
				((DataGridView)uc_dgv).ClearSelection();




			}	// for _ = 1 to 1

			_ = 0;
			// nur einmal durchlaufen



		}


	}

}
