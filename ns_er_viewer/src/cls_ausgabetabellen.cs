/*
 * Fills the display tables of an electronic invoice from a parsed invoice model
 * (cls_BG_00_INVOICE) and a ZUGFeRD InvoiceDescriptor. p_f_ausgabe_tabellen_erstellen_v2 stores
 * the invoice, the model and the descriptor in private static properties, then runs a fixed chain
 * of private fillers. Each filler fetches its DataTable from p_liste_ausgabetabellen by table type
 * and appends rows through cls_allgemeine.p_f_zeile_hinzufuegen, and the chain ends as soon as the
 * global p_stop flag is set. The internal p_f_gesamt_betraege_* helpers each yield one
 * label/amount row or null. The charge and allowance sums they compute stay in static properties
 * that the charges/allowances table reads later, so the totals table must be filled first.
 */
using System;
using System.Collections.Generic;
using System.Data;





namespace ns_er_viewer
{
    /// <summary>
    /// Static-only class: all of its state lives in the private static properties, so it holds one
    /// invoice at a time and two table builds must not run interleaved.
    /// </summary>
    internal class cls_ausgabetabellen
	{
		/// <summary>
		/// Builds the first totals row. Any document-level charge or allowance, as list entries or
		/// as a non-empty sum string, gives the label Positionssumme with the sum of the line net
		/// amounts. Otherwise the label is Gesamt netto with the total without VAT. It never
		/// returns null, and passing false for l_mit_anfuehrungszeichen drops the double quotes
		/// around the label.
		/// </summary>
		internal static string[] p_f_gesamt_betraege_positionssumme_bzw_gesamt_netto(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true)
		{
			cls_startwerte.p_v_default();
			string l_s_dummy = null;
			string[] l_a_ausgabe = null;

			l_a_ausgabe = null;


			// The single | evaluates all four operands, so BG_22_DOCUMENT_TOTALS and both lists
			// must be non-null even when the first test already holds. The sums are tested here as
			// strings, while p_f_gesamt_betraege_gesamt_netto tests their numeric forms. A
			// non-empty sum string whose numeric form is zero therefore selects Positionssumme
			// here but gives no extra Gesamt netto row there.
			if (l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count > 0
				| l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count > 0
				| string.IsNullOrEmpty(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_document_level) == false
				| string.IsNullOrEmpty(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_charges_on_document_level) == false)
			{
				//Einzelpositionssumme
				l_a_ausgabe = new string[2];

				// The quoted label is built first and is replaced by the bare label only when
				// quotes are not wanted. Every label in this class uses the same pattern.
				l_s_dummy = string.Empty;
				l_s_dummy = ("\"" + "Positionssumme" + "\"");
				if (l_mit_anfuehrungszeichen == false)
				{
					l_s_dummy = string.Empty;
					l_s_dummy = "Positionssumme";
				}
				l_a_ausgabe[0] = l_s_dummy;

				// The amount string goes through the currency formatter as it stands. The label
				// choice above decides which of the two totals is shown.
				l_a_ausgabe[1] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_invoice_line_net_amount);
			}
			else
			{
				//Gesamt netto
				l_a_ausgabe = new string[2];

				l_s_dummy = string.Empty;
				l_s_dummy = ("\"" + "Gesamt netto" + "\"");
				if (l_mit_anfuehrungszeichen == false)
				{
					l_s_dummy = string.Empty;
					l_s_dummy = "Gesamt netto";
				}
				l_a_ausgabe[0] = l_s_dummy;

				// When this branch runs, both lists are empty. p_f_gesamt_betraege_gesamt_netto
				// therefore returns null unless one of the numeric sums is nonzero, so Gesamt
				// netto normally appears only once.
				l_a_ausgabe[1] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_without_vat);
			}

			return l_a_ausgabe;
		}





		/// <summary>
		/// Builds the Zuschläge totals row. As a side effect it stores the charge sum in
		/// pr_zuschlaege_summe, which p_f_zuschlaege, p_f_abschlaege and
		/// pr_v_dt_abschlaege_zuschlaege read later. It returns null when there are no charges or
		/// when the resulting sum is exactly zero.
		/// </summary>
		internal static string[] p_f_gesamt_betraege_zuschlaege(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true)
		{
			cls_startwerte.p_v_default();
			string l_s_dummy = null;
			double l_dbl_dummy = 0;
			int l_i_dummy = 0;
			string[] l_a_ausgabe = null;

			l_a_ausgabe = null;

			// Entered when there is at least one charge entry or the document-level charge total
			// is nonzero. Both operands are always evaluated.
			if (l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count > 0
				| l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_charges_on_document_level_dbl != 0)
			{
				//Zuschläge
				l_a_ausgabe = new string[2];

				// The shared sum is reset before summing so that a value left from a previous
				// invoice cannot be added to this one.
				pr_zuschlaege_summe = 0;

				l_s_dummy = string.Empty;
				l_s_dummy = ("\"" + "Zuschläge" + "\"");
				if (l_mit_anfuehrungszeichen == false)
				{
					l_s_dummy = string.Empty;
					l_s_dummy = "Zuschläge";
				}
				l_a_ausgabe[0] = l_s_dummy;

				l_i_dummy = 0;
				l_i_dummy = l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count;
				if (l_i_dummy > 0)
				{
					foreach (cls_BG_21_DOCUMENT_LEVEL_CHARGE l_cls_BG_21_DOCUMENT_LEVEL_CHARGE in l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES)
					{
						// Entries are added with their own sign, so charges of 5.00 and -1.50 give
						// 3.50.
						pr_zuschlaege_summe = (pr_zuschlaege_summe + l_cls_BG_21_DOCUMENT_LEVEL_CHARGE.amount_dbl);
					}
				}

				if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_charges_on_document_level_dbl != 0)
				{
					// The comparison uses exact double equality with no rounding, unlike the
					// allowance path. Without entries the document total is the sum; entries
					// that sum to another value keep their sum, and p_f_zuschlaege lists the
					// document total as an extra row. Example: entries summing to 10 with a
					// total of 12 give 10.
					if (pr_zuschlaege_summe != l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_charges_on_document_level_dbl)
					{
						cls_meldungen.p_v_hier_noch_mal_pruefen();

						if (pr_zuschlaege_summe == 0)
						{
							pr_zuschlaege_summe = l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_charges_on_document_level_dbl;
						}
					}
				}

				// The value cell is written only for a nonzero sum, and a zero sum also nulls the
				// whole row below. A row with an empty amount is therefore never returned.
				// Example: charges of 3 and -3 with no document total give 0 and no row.
				l_dbl_dummy = 0;
				l_dbl_dummy = Math.Abs(pr_zuschlaege_summe);
				if (l_dbl_dummy != 0)
				{
					l_a_ausgabe[1] = cls_texte.p_f_double_als_string_zahl_formatierung_waehrung(pr_zuschlaege_summe);
				}
				else
				{
					//nichts zu enthalten
				}

				if (pr_zuschlaege_summe == 0)
				{
					l_a_ausgabe = null;
				}
				else
				{
					//nichts zu enthalten
				}
			}
			else
			{
				//nichts zu enthalten
			}

			// Callers must treat null as "no row"; pr_v_dt_gesamt_betraege checks for it before
			// adding.
			return l_a_ausgabe;
		}





		/// <summary>
		/// Builds the Abschläge totals row and stores the allowance sum in pr_abschlaege_summe for
		/// the later allowance and charge tables. The stored sum is always zero or negative,
		/// whatever sign the entries or the document total carry.
		/// </summary>
		internal static string[] p_f_gesamt_betraege_abschlaege(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true)
		{
			cls_startwerte.p_v_default();
			string l_s_dummy = null;
			double l_dbl_dummy1 = 0;
			double l_dbl_dummy2 = 0;
			double l_dbl_dummy3 = 0;
			int l_i_dummy = 0;
			string[] l_a_ausgabe = null;

			l_a_ausgabe = null;

			//Hinweis: Beim bäh-kommunalen ZUGFeRD-XML-Format ist die Summe als positiver Wert eingetragen,
			//         weshalb der Wert zu Negativ konvertiert wird.
			if (l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count > 0
				| l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_document_level_dbl != 0)
			{
				//Abschläge
				l_a_ausgabe = new string[2];

				// Reset before summing so that a previous invoice's value cannot leak in. The list
				// and total tests above decide whether this row exists at all.
				pr_abschlaege_summe = 0;

				l_s_dummy = string.Empty;
				l_s_dummy = ("\"" + "Abschläge" + "\"");
				if (l_mit_anfuehrungszeichen == false)
				{
					l_s_dummy = string.Empty;
					l_s_dummy = "Abschläge";
				}
				l_a_ausgabe[0] = l_s_dummy;

				l_i_dummy = 0;
				l_i_dummy = l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count;
				if (l_i_dummy > 0)
				{
					foreach (cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE l_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE in l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES)
					{
						// Positive entries are subtracted and negative ones added, so each entry
						// lowers the sum by its magnitude: entries 10 and -5 give -15.
						if (l_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE.amount_dbl > 0)
						{
							pr_abschlaege_summe = (pr_abschlaege_summe - l_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE.amount_dbl);
						}
						else
						{
							pr_abschlaege_summe = (pr_abschlaege_summe + l_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE.amount_dbl);
						}

					}
				}

				if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_document_level_dbl != 0)
				{
					// The sum of the entries and the document total are compared by magnitude
					// after both pass through p_f_math_round with 2. A sign difference between
					// them is therefore not a mismatch: -15 against a total of 15 counts as equal.
					l_dbl_dummy1 = 0;
					l_dbl_dummy1 = Math.Abs(cls_konvertierung.p_f_math_round(pr_abschlaege_summe, 2));

					l_dbl_dummy2 = 0;
					l_dbl_dummy2 = Math.Abs(cls_konvertierung.p_f_math_round(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_document_level_dbl, 2));

					if (l_dbl_dummy1 != l_dbl_dummy2)
					{
						// Both branches do the same thing. A zero sum takes the total, otherwise
						// the entries keep their sum and p_f_abschlaege lists the document total
						// as an extra row. Example: computed -8 with total 10 stays -8.
						if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_document_level_dbl > 0)
						{
							if (pr_abschlaege_summe == 0)
							{
								pr_abschlaege_summe = l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_document_level_dbl;
							}
							else
							{
								//nichts zu enthalten
							}
						}
						else
						{
							if (pr_abschlaege_summe == 0)
							{
								pr_abschlaege_summe = l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_document_level_dbl;
							}
							else
							{
								//nichts zu enthalten
							}
						}
					}
					else
					{
						// On a match the positive magnitude replaces the sum, and the next step
						// turns it negative. Example: entries summing to -10 with a total of 10
						// store 10 here, then -10.
						pr_abschlaege_summe = l_dbl_dummy1;
					}
				}

				// Forces the final sum to zero or below. Example: with no entries and a document
				// total of 10, the sum is 0, the mismatch branch takes 10, and this step makes it
				// -10.
				pr_abschlaege_summe = Math.Abs(pr_abschlaege_summe) * -1;

				l_dbl_dummy3 = 0;
				l_dbl_dummy3 = Math.Abs(pr_abschlaege_summe);
				// As with charges, a zero result yields null instead of a row with an empty
				// amount.
				if (l_dbl_dummy3 != 0)
				{
					l_a_ausgabe[1] = cls_texte.p_f_double_als_string_zahl_formatierung_waehrung(pr_abschlaege_summe);
				}
				else
				{
					//nichts zu enthalten
				}

				if (pr_abschlaege_summe == 0)
				{
					l_a_ausgabe = null;
				}
				else
				{
					//nichts zu enthalten
				}
			}
			else
			{
				//nichts zu enthalten
			}

			return l_a_ausgabe;
		}





		/// <summary>
		/// Returns the Gesamt netto row (total without VAT) only when some document-level charge or
		/// allowance exists, judged by a non-empty list or a nonzero numeric total. Otherwise it
		/// returns null, because the first totals row then already carries Gesamt netto.
		/// </summary>
		internal static string[] p_f_gesamt_betraege_gesamt_netto(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true)
		{
			cls_startwerte.p_v_default();
			string l_s_dummy = null;
			string[] l_a_ausgabe = null;

			l_a_ausgabe = null;

			if (l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count > 0
				| l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count > 0
				| l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_document_level_dbl != 0
				| l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_charges_on_document_level_dbl != 0)
			{
				//Gesamt netto
				l_a_ausgabe = new string[2];

				l_s_dummy = string.Empty;
				l_s_dummy = ("\"" + "Gesamt netto" + "\"");
				if (l_mit_anfuehrungszeichen == false)
				{
					l_s_dummy = string.Empty;
					l_s_dummy = "Gesamt netto";
				}
				l_a_ausgabe[0] = l_s_dummy;

				l_a_ausgabe[1] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_without_vat);
			}
			else
			{
				//nichts zu enthalten
			}

			return l_a_ausgabe;
		}





		/// <summary>
		/// Builds one row per VAT rate for the totals table, or returns null when the invoice has
		/// no VAT breakdowns. If breakdowns exist but every entry is skipped, the result is an
		/// empty list instead. A breakdown without tax subtotals gives one row. A breakdown with
		/// subtotals gives one row per subtotal and none for itself.
		/// </summary>
		internal static List<string[]> p_f_gesamt_betraege_mwst_einzeln(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true)
		{
			cls_startwerte.p_v_default();
			string[] l_a_ausgabe = null;
			string l_s_dummy = null;
			int l_i_dummy1 = 0;
			int l_i_dummy2 = 0;
			List<string[]> l_liste_ausgabe = null;

			l_a_ausgabe = null;

			l_i_dummy1 = 0;
			l_i_dummy1 = l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Count;
			if (l_i_dummy1 > 0)
			{
				l_liste_ausgabe = new List<string[]>();

				foreach (cls_BG_23_VAT_BREAKDOWN l_cls_BG_23_VAT_BREAKDOWN in l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS)
				{
					// Entries with an empty or zero rate are skipped, so 0 % categories never
					// reach the totals table, even though pr_v_dt_umsatzsteuer_details may list
					// them.
					if (l_cls_BG_23_VAT_BREAKDOWN.p_liste_TAXSUBTOTALS.Count == 0)
					{
						//Einzel-MwSt, non Taxsubtotals
						if (string.IsNullOrEmpty(l_cls_BG_23_VAT_BREAKDOWN.category_rate) == true)
						{
							continue;
						}

						if (l_cls_BG_23_VAT_BREAKDOWN.category_rate_dbl == 0)
						{
							continue;
						}

						// A fresh array per row is required because the list keeps references.
						// Reusing one array would make every row show the last rate.
						l_a_ausgabe = new string[2];

						l_s_dummy = string.Empty;
						// The rate string is inserted as written in the invoice, so a rate of
						// 19.00 gives the label MwSt 19.00%.
						l_s_dummy = ("\"" + ("MwSt " + l_cls_BG_23_VAT_BREAKDOWN.category_rate + "%") + "\"");
						if (l_mit_anfuehrungszeichen == false)
						{
							l_s_dummy = string.Empty;
							l_s_dummy = ("MwSt " + l_cls_BG_23_VAT_BREAKDOWN.category_rate + "%");
						}
						l_a_ausgabe[0] = l_s_dummy;

						l_a_ausgabe[1] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_cls_BG_23_VAT_BREAKDOWN.category_tax_amount);

						l_liste_ausgabe.Add(l_a_ausgabe);
					}
					else
					{
						//Einzel-MwSt, mit Taxsubtotals
						l_i_dummy2 = 0;
						l_i_dummy2 = l_cls_BG_23_VAT_BREAKDOWN.p_liste_TAXSUBTOTALS.Count;
						if (l_i_dummy2 > 0)
						{
							// Subtotals use the percent of their classified tax category and their
							// own tax amount, with the same empty and zero skips as above.
							foreach (cls_BG_TAXSUBTOTAL l_cls_BG_TAXSUBTOTAL in l_cls_BG_23_VAT_BREAKDOWN.p_liste_TAXSUBTOTALS)
							{
								if (string.IsNullOrEmpty(l_cls_BG_TAXSUBTOTAL.CLASSIFIED_TAX_CATEGORY.percent) == true)
								{
									continue;
								}

								if (l_cls_BG_TAXSUBTOTAL.CLASSIFIED_TAX_CATEGORY.percent_dbl == 0)
								{
									continue;
								}

								l_a_ausgabe = new string[2];

								l_s_dummy = string.Empty;
								l_s_dummy = ("\"" + ("MwSt " + l_cls_BG_TAXSUBTOTAL.CLASSIFIED_TAX_CATEGORY.percent + "%") + "\"");
								if (l_mit_anfuehrungszeichen == false)
								{
									l_s_dummy = string.Empty;
									l_s_dummy = ("MwSt " + l_cls_BG_TAXSUBTOTAL.CLASSIFIED_TAX_CATEGORY.percent + "%");
								}
								l_a_ausgabe[0] = l_s_dummy;

								l_a_ausgabe[1] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_cls_BG_TAXSUBTOTAL.category_tax_amount);

								l_liste_ausgabe.Add(l_a_ausgabe);
							}
						}
						else
						{
							//nichts zu enthalten
						}
					}

				}
			}
			else
			{
				//nichts zu enthalten
			}
			// Clearing the local array does not affect the rows already added to the list.
			l_a_ausgabe = null;

			return l_liste_ausgabe;
		}





		/// <summary>
		/// Builds the MwSt gesamt row, which is always returned. The amount comes from the first
		/// source that yields a value: the document VAT total when its numeric form is nonzero,
		/// then the VAT breakdowns, then the descriptor's TaxTotalAmount. When none yields a value,
		/// the amount cell stays an empty string.
		/// </summary>
		internal static string[] p_f_gesamt_betraege_mwst_gesamt(cls_BG_00_INVOICE l_BG_00_INVOICE, s2industries.ZUGFeRD.InvoiceDescriptor l_zugferd_descriptor, bool l_mit_anfuehrungszeichen = true)
		{
			cls_startwerte.p_v_default();
			string l_s_dummy = null;
			int l_i_dummy = 0;
			string[] l_a_ausgabe = null;

			l_a_ausgabe = null;

			l_a_ausgabe = new string[2];

			l_s_dummy = string.Empty;
			l_s_dummy = ("\"" + ("MwSt gesamt") + "\"");
			if (l_mit_anfuehrungszeichen == false)
			{
				l_s_dummy = string.Empty;
				l_s_dummy = "MwSt gesamt";
			}
			l_a_ausgabe[0] = l_s_dummy;

			//zuerst schauen, ob als Gesamt-MwSt eine Summe enthalten ist
			l_a_ausgabe[1] = string.Empty;
			// The empty string set just above is the marker the later fallbacks test. Each
			// fallback runs only while the cell is still empty.
			if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount_dbl != 0)
			{
				l_a_ausgabe[1] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount);
			}
			else
			{
				//nichts zu enthalten
			}

			cls_meldungen.p_v_hier_noch_mal_pruefen();

			//falls keine Summe enthalten ist, dann ist die Summe in der MwSt-Aufschlüsselung vorhanden
			if (string.IsNullOrEmpty(l_a_ausgabe[1]) == true)
			{
				if (l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Count > 0)
				{
					l_i_dummy = 0;
					l_i_dummy = l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Count;
					if (l_i_dummy > 0)
					{
						// Only the first breakdown with a nonzero tax amount is taken; once the
						// cell is filled, later breakdowns are passed over. Example: breakdowns
						// with tax 0, 5.70 and 1.33 give 5.70.
						foreach (cls_BG_23_VAT_BREAKDOWN l_cls_BG_23_VAT_BREAKDOWN in l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS)
						{
							if (l_cls_BG_23_VAT_BREAKDOWN.category_tax_amount_dbl != 0)
							{
								if (string.IsNullOrEmpty(l_a_ausgabe[1]) == true)
								{
									l_a_ausgabe[1] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_cls_BG_23_VAT_BREAKDOWN.category_tax_amount);
								}
								else
								{
									//nichts zu enthalten
								}

							}
							else
							{
								//nichts zu enthalten
							}
						}
					}
					else
					{
						//nichts zu enthalten
					}
				}
				else
				{
					//nichts zu enthalten
				}
			}
			else
			{
				//nichts zu enthalten
			}

			//falls keine Summe enthalten ist, dann ist die Summe im Descriptor vorhanden
			if (string.IsNullOrEmpty(l_a_ausgabe[1]) == true)
			{
				// A null descriptor leaves the cell empty. Within a table build the descriptor is
				// never null, because p_f_ausgabe_tabellen_erstellen_v2 stops before the fillers
				// in that case.
				if (l_zugferd_descriptor != null)
				{
					// The descriptor value is used only when its string form is not empty.
					if (string.IsNullOrEmpty(Convert.ToString(l_zugferd_descriptor.TaxTotalAmount)) == false)
					{
						l_a_ausgabe[1] = cls_texte.p_f_decimal_als_string_zahl_formatierung_waehrung(l_zugferd_descriptor.TaxTotalAmount);
					}
					else
					{
						//nichts zu enthalten
					}
				}
				else
				{
					//nichts zu enthalten
				}
			}
			else
			{
				//nichts zu enthalten
			}

			return l_a_ausgabe;
		}





		/// <summary>
		/// Builds the Gesamtbetrag row from the total with VAT. It never returns null, so this row
		/// is always part of the totals table.
		/// </summary>
		internal static string[] p_f_gesamt_betraege_gesamtbetrag(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true)
		{
			cls_startwerte.p_v_default();
			string l_s_dummy = null;
			string[] l_a_ausgabe = null;

			l_a_ausgabe = null;

			l_a_ausgabe = new string[2];

			l_s_dummy = string.Empty;
			l_s_dummy = ("\"" + ("Gesamtbetrag") + "\"");
			if (l_mit_anfuehrungszeichen == false)
			{
				l_s_dummy = string.Empty;
				l_s_dummy = "Gesamtbetrag";
			}
			l_a_ausgabe[0] = l_s_dummy;

			l_a_ausgabe[1] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_with_vat);

			return l_a_ausgabe;
		}





		/// <summary>
		/// Builds the Vorauszahlung row from the paid amount. The row exists only when
		/// paid_amount_dbl is nonzero; otherwise the method returns null.
		/// </summary>
		internal static string[] p_f_gesamt_betraege_erhaltene_vorauszahlung(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true)
		{
			cls_startwerte.p_v_default();
			string l_s_dummy = null;
			string[] l_a_ausgabe = null;

			l_a_ausgabe = null;

			if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.paid_amount_dbl != 0
				& l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.paid_amount_dbl != 0)
			{
				l_a_ausgabe = new string[2];

				l_s_dummy = string.Empty;
				l_s_dummy = ("\"" + ("Vorauszahlung") + "\"");
				if (l_mit_anfuehrungszeichen == false)
				{
					l_s_dummy = string.Empty;
					l_s_dummy = "Vorauszahlung";
				}
				l_a_ausgabe[0] = l_s_dummy;

				l_a_ausgabe[1] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.paid_amount);
			}
			else
			{
				//nichts zu enthalten
			}

			return l_a_ausgabe;
		}





		/// <summary>
		/// Builds the Zu zahlender Betrag row. It appears only when something was paid and the
		/// amount due differs from the total with VAT. The two amounts are compared as strings,
		/// ordinally, so 99.0 and 99.00 count as different. Example: paid 20, total 119.00 and due
		/// 99.00 give a row with 99.00.
		/// </summary>
		internal static string[] p_f_gesamt_betraege_zu_zahlender_betrag(cls_BG_00_INVOICE l_BG_00_INVOICE, bool l_mit_anfuehrungszeichen = true)
		{
			cls_startwerte.p_v_default();
			string l_s_dummy = null;
			string[] l_a_ausgabe = null;

			l_a_ausgabe = null;

			if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.paid_amount_dbl != 0
				& (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.amount_due_for_payment != l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_with_vat))
			{
				l_a_ausgabe = new string[2];

				l_s_dummy = string.Empty;
				l_s_dummy = ("\"" + "Zu zahlender Betrag" + "\"");
				if (l_mit_anfuehrungszeichen == false)
				{
					l_s_dummy = string.Empty;
					l_s_dummy = "Zu zahlender Betrag";
				}
				l_a_ausgabe[0] = l_s_dummy;

				l_a_ausgabe[1] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.amount_due_for_payment);
			}
			else
			{
				//nichts zu enthalten
			}

			return l_a_ausgabe;
		}





		/// <summary>
		/// Builds the detail rows for document-level allowances in six columns: reason, percentage,
		/// base amount, an empty column, VAT rate and amount. It relies on pr_zuschlaege_summe and
		/// pr_abschlaege_summe, so p_f_gesamt_betraege_zuschlaege and
		/// p_f_gesamt_betraege_abschlaege must have run for the same invoice first.
		/// </summary>
		internal static List<string[]> p_f_abschlaege(cls_BG_00_INVOICE l_BG_00_INVOICE)
		{
			cls_startwerte.p_v_default();
			string[] l_a_zeile = null;
			double l_dbl_summe_positionen = 0;
			double l_dbl_summe_dokument = 0;
			double l_dbl_betrag = 0;
			double l_dbl_zuschlaege = 0;
			double l_dbl_abschlaege = 0;
			double l_dbl_gesamt = 0;
			int l_i_dummy = 0;
			List<string[]> l_liste_ausgabe = null;

			l_liste_ausgabe = null;

			l_dbl_zuschlaege = Math.Abs(pr_zuschlaege_summe);
			l_dbl_abschlaege = Math.Abs(pr_abschlaege_summe);
			l_dbl_gesamt = (l_dbl_zuschlaege + l_dbl_abschlaege);

			// When both sums are zero there is nothing to show, so null is returned at once. A
			// nonzero charge sum on its own still lets allowance rows be built.
			if (l_dbl_gesamt == 0)
			{
				return l_liste_ausgabe;
			}
			else
			{
				//nichts zu enthalten
			}

			l_i_dummy = l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count;
			if (l_i_dummy > 0)
			{
				// The list is created only when there are allowance entries; with none it stays
				// null.
				l_liste_ausgabe = new List<string[]>();

				foreach (cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE l_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE in l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES)
				{
					l_a_zeile = new string[6];

					// The reason text is preferred over the description. With neither present,
					// column 0 stays null.
					if (string.IsNullOrEmpty(l_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE.reason) == false)
					{
						l_a_zeile[0] = cls_texte.p_f_dgv_text_aufbereiten(l_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE.reason);
					}
					else if (string.IsNullOrEmpty(l_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE.zgf_description) == false)
					{
						l_a_zeile[0] = cls_texte.p_f_dgv_text_aufbereiten(l_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE.zgf_description);
					}
					l_a_zeile[1] = l_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE.percentage;
					l_a_zeile[2] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE.base_amount);
					l_a_zeile[3] = string.Empty;
					l_a_zeile[4] = l_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE.vat_rate;
					// The amount column is always shown negative. A string already starting with a
					// minus is formatted as it is; any other gets a minus prefixed to its
					// formatted form, so 5.00 becomes minus the formatted 5.00. Trim is called on
					// amount, so amount must not be null here.
					if (l_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE.amount.Trim().StartsWith("-") == true)
					{
						l_a_zeile[5] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE.amount);
					}
					else
					{
						l_a_zeile[5] = "-" + cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE.amount);
					}

					// When p_lite is set, every column except the reason text is masked with the
					// quoted text xxx.
					if (cls_statics.p_eigenschaften.p_lite == true)
					{
						l_a_zeile[1] = "\"xxx\"";
						l_a_zeile[2] = "\"xxx\"";
						l_a_zeile[3] = "\"xxx\"";
						l_a_zeile[4] = "\"xxx\"";
						l_a_zeile[5] = "\"xxx\"";
					}
					else
					{
						//nichts zu enthalten
					}

					// The row is built first and kept only when the numeric amount is nonzero, so
					// zero allowances are dropped.
					l_dbl_betrag = Math.Abs(l_cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE.amount_dbl);
					if (l_dbl_betrag != 0)
					{
						l_liste_ausgabe.Add(l_a_zeile);
					}
					else
					{
						//nichts zu enthalten
					}
				}
			}
			else
			{
				//nichts zu enthalten
			}

			// pr_abschlaege_summe holds the entries' sum when they differ from the document total.
			// In that case an extra row with the raw total is added.
			l_dbl_summe_positionen = Math.Abs(cls_konvertierung.p_f_math_round(pr_abschlaege_summe, 2));
			// Both magnitudes pass through p_f_math_round with 2 before the comparison, just as in
			// p_f_gesamt_betraege_abschlaege. A document total that was adopted there therefore
			// never produces this extra row.
			l_dbl_summe_dokument = Math.Abs(cls_konvertierung.p_f_math_round(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_document_level_dbl, 2));

			if (l_dbl_summe_positionen != l_dbl_summe_dokument)
			{
				if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_document_level_dbl != 0)
				{
					// The extra row leaves columns 0 to 4 empty and carries only the document
					// total.
					l_a_zeile = new string[6];
					l_a_zeile[0] = string.Empty;
					l_a_zeile[1] = string.Empty;
					l_a_zeile[2] = string.Empty;
					l_a_zeile[3] = string.Empty;
					l_a_zeile[4] = string.Empty;
					// The raw total is converted with Convert.ToString rather than the currency
					// formatter, so it uses the current culture's default number text. Under a
					// German culture, an allowance total of 12.5 shows as -12,5.
					if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_document_level_dbl < 0)
					{
						l_a_zeile[5] = Convert.ToString(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_document_level_dbl);
					}
					else
					{
						l_a_zeile[5] = Convert.ToString(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_document_level_dbl * -1);
					}

					if (cls_statics.p_eigenschaften.p_lite == true)
					{
						l_a_zeile[1] = "\"xxx\"";
						l_a_zeile[2] = "\"xxx\"";
						l_a_zeile[3] = "\"xxx\"";
						l_a_zeile[4] = "\"xxx\"";
						l_a_zeile[5] = "\"xxx\"";
					}
					else
					{
						//nichts zu enthalten
					}

					l_dbl_betrag = Math.Abs(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_allowances_on_document_level_dbl);
					if (l_dbl_betrag != 0)
					{
						l_liste_ausgabe.Add(l_a_zeile);
					}
					else
					{
						//nichts zu enthalten
					}
				}
				else
				{
					//nichts zu enthalten
				}
			}
			else
			{
				//nichts zu enthalten
			}

			l_a_zeile = null;

			return l_liste_ausgabe;
		}





		/// <summary>
		/// Builds the detail rows for document-level charges. It uses the same six-column layout as
		/// p_f_abschlaege and the same early null return when both shared sums are zero.
		/// </summary>
		internal static List<string[]> p_f_zuschlaege(cls_BG_00_INVOICE l_BG_00_INVOICE)
		{
			cls_startwerte.p_v_default();
			string[] l_a_zeile = null;
			double l_dbl_summe_positionen = 0;
			double l_dbl_summe_dokument = 0;
			double l_dbl_betrag = 0;
			double l_dbl_zuschlaege = 0;
			double l_dbl_abschlaege = 0;
			double l_dbl_gesamt = 0;
			int l_i_dummy = 0;
			List<string[]> l_liste_ausgabe = null;

			l_liste_ausgabe = null;

			l_dbl_zuschlaege = Math.Abs(pr_zuschlaege_summe);
			l_dbl_abschlaege = Math.Abs(pr_abschlaege_summe);
			l_dbl_gesamt = (l_dbl_zuschlaege + l_dbl_abschlaege);

			if (l_dbl_gesamt == 0)
			{
				return l_liste_ausgabe;
			}
			else
			{
				//nichts zu enthalten
			}

			l_i_dummy = l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count;
			if (l_i_dummy > 0)
			{
				l_liste_ausgabe = new List<string[]>();

				foreach (cls_BG_21_DOCUMENT_LEVEL_CHARGE l_cls_BG_21_DOCUMENT_LEVEL_CHARGE in l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES)
				{
					l_a_zeile = new string[6];

					// Unlike allowances, charges prefer the description and fall back to the
					// reason.
					if (string.IsNullOrEmpty(l_cls_BG_21_DOCUMENT_LEVEL_CHARGE.zgf_description) == false)
					{
						l_a_zeile[0] = cls_texte.p_f_dgv_text_aufbereiten(l_cls_BG_21_DOCUMENT_LEVEL_CHARGE.zgf_description);
					}
					else if (string.IsNullOrEmpty(l_cls_BG_21_DOCUMENT_LEVEL_CHARGE.reason) == false)
					{
						l_a_zeile[0] = cls_texte.p_f_dgv_text_aufbereiten(l_cls_BG_21_DOCUMENT_LEVEL_CHARGE.reason);
					}
					l_a_zeile[1] = l_cls_BG_21_DOCUMENT_LEVEL_CHARGE.percentage;
					l_a_zeile[2] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_cls_BG_21_DOCUMENT_LEVEL_CHARGE.base_amount);
					l_a_zeile[3] = string.Empty;
					l_a_zeile[4] = l_cls_BG_21_DOCUMENT_LEVEL_CHARGE.vat_rate;
					// The charge amount is formatted with its own sign; no minus is added.
					l_a_zeile[5] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_cls_BG_21_DOCUMENT_LEVEL_CHARGE.amount);

					if (cls_statics.p_eigenschaften.p_lite == true)
					{
						l_a_zeile[1] = "\"xxx\"";
						l_a_zeile[2] = "\"xxx\"";
						l_a_zeile[3] = "\"xxx\"";
						l_a_zeile[4] = "\"xxx\"";
						l_a_zeile[5] = "\"xxx\"";
					}
					else
					{
						//nichts zu enthalten
					}

					// As with allowances, zero charges are dropped after their row is built.
					l_dbl_betrag = Math.Abs(l_cls_BG_21_DOCUMENT_LEVEL_CHARGE.amount_dbl);
					if (l_dbl_betrag != 0)
					{
						l_liste_ausgabe.Add(l_a_zeile);
					}
					else
					{
						//nichts zu enthalten
					}
				}
			}
			else
			{
				//nichts zu enthalten
			}

			// An extra row with the document-level charge total is added when its rounded
			// magnitude differs from that of pr_zuschlaege_summe. With no entries, the totals
			// helper has already adopted the total, so both magnitudes match and no row is added.
			l_dbl_summe_positionen = Math.Abs(cls_konvertierung.p_f_math_round(pr_zuschlaege_summe, 2));
			l_dbl_summe_dokument = Math.Abs(cls_konvertierung.p_f_math_round(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_charges_on_document_level_dbl, 2));

			if (l_dbl_summe_positionen != l_dbl_summe_dokument)
			{
				if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_charges_on_document_level_dbl != 0)
				{
					l_a_zeile = new string[6];
					l_a_zeile[0] = string.Empty;
					l_a_zeile[1] = string.Empty;
					l_a_zeile[2] = string.Empty;
					l_a_zeile[3] = string.Empty;
					l_a_zeile[4] = string.Empty;
					if (l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_charges_on_document_level_dbl < 0)
					{
						l_a_zeile[5] = Convert.ToString(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_charges_on_document_level_dbl);
					}
					else
					{
						l_a_zeile[5] = Convert.ToString(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_charges_on_document_level_dbl * -1);
					}

					if (cls_statics.p_eigenschaften.p_lite == true)
					{
						l_a_zeile[1] = "\"xxx\"";
						l_a_zeile[2] = "\"xxx\"";
						l_a_zeile[3] = "\"xxx\"";
						l_a_zeile[4] = "\"xxx\"";
						l_a_zeile[5] = "\"xxx\"";
					}
					else
					{
						//nichts zu enthalten
					}

					l_dbl_betrag = Math.Abs(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_charges_on_document_level_dbl);
					if (l_dbl_betrag != 0)
					{
						l_liste_ausgabe.Add(l_a_zeile);
					}
					else
					{
						//nichts zu enthalten
					}
				}
				else
				{
					//nichts zu enthalten
				}
			}
			else
			{
				//nichts zu enthalten
			}

			l_a_zeile = null;

			return l_liste_ausgabe;
		}
		/// <summary>
		/// Looks up the existing charges/allowances table in the invoice's table list by type; it
		/// does not create one.
		/// </summary>
		private static DataTable pr_f_dt_zu_und_abschlaege_erstellen(cls_rechnung_02 l_rechnung_02)
		{
			cls_startwerte.p_v_default();
			DataTable l_dt_ausgabe = null;

			l_dt_ausgabe = null;

			l_dt_ausgabe = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zu_und_abschlaege);

			return l_dt_ausgabe;
		}
		/// <summary>
		/// Invoice whose tables are being filled. It is set by p_f_ausgabe_tabellen_erstellen_v2
		/// and read by every pr_v_dt_* filler. Unlike the two properties below, it is not cleared
		/// when the build ends.
		/// </summary>
		private static cls_rechnung_02 pr_rechnung_02 { get; set; }
		/// <summary>
		/// Parsed invoice model for the current build; null outside a build.
		/// </summary>
		private static cls_BG_00_INVOICE pr_BG_00_INVOICE { get; set; }
		/// <summary>
		/// Descriptor for the current build. For XRechnung invoices without one, an empty
		/// descriptor is stored here so that the fillers can read it without null checks.
		/// </summary>
		private static s2industries.ZUGFeRD.InvoiceDescriptor pr_zugferd_descriptor { get; set; }
		/// <summary>
		/// Charges/allowances table as last fetched by pr_v_dt_abschlaege_zuschlaege.
		/// </summary>
		private static DataTable pr_dt_zu_und_abschlaege { get; set; }
		/// <summary>
		/// Charge sum, written by p_f_gesamt_betraege_zuschlaege and read by the charge, allowance
		/// and combined table builders.
		/// </summary>
		private static double pr_zuschlaege_summe { get; set; }
		/// <summary>
		/// Allowance sum, always zero or negative. It is written by p_f_gesamt_betraege_abschlaege
		/// and read by the same builders.
		/// </summary>
		private static double pr_abschlaege_summe { get; set; }
		/// <summary>
		/// Fills all output tables of one invoice and returns true only when every filler ran
		/// without setting the global stop flag. Precondition: p_stop must be false on entry. A
		/// flag left set by earlier code ends both loops before any work is done, and the result is
		/// false.
		/// </summary>
		internal static bool p_f_ausgabe_tabellen_erstellen_v2(cls_rechnung_02 l_rechnung_02)
		{
			cls_startwerte.p_v_default();
			bool l_erg = false;
			int l_i_stopp = 0;
			byte b_start = 0;
			byte b_ende = 0;
			byte b_ok = 0;

			l_erg = false;
			b_start = 1;
			// This for loop runs at most once (b_ende goes from 1 to 2). It serves as a block that
			// break can leave early.
			for (b_ende = b_start; b_ende == b_start; b_ende++)
			{
				l_i_stopp = (l_i_stopp + 1);

				// A null invoice sets the stop flag through cls_stop.p_f_err, passing the current
				// step counter as text.
				if (l_rechnung_02 == null)
				{
					cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_i_stopp.ToString());
				}
				else
				{
					//nichts zu enthalten
				}
				if (cls_statics.p_eigenschaften.p_stop == true)
				{
					break;
				}
				else
				{
					//nichts zu enthalten
				}
			}
			b_ende = 0;
			// b_start also gates the second loop: it stays 1 when the checks passed and drops to 0
			// after a stop.
			if (cls_statics.p_eigenschaften.p_stop == true)
			{
				b_start = 0;
			}
			else
			{
				//nichts zu enthalten
			}
			b_ok = 1;
			// Runs once when b_start is 1 and not at all when it is 0, since b_ende starts at 1.
			for (b_ende = b_ok; b_ende == b_start; b_ende++)
			{
				pr_rechnung_02 = null;
				pr_rechnung_02 = l_rechnung_02;
				pr_BG_00_INVOICE = null;
				pr_zugferd_descriptor = null;

				// XRechnung invoices take the model from p_xrechnung and fall back to an empty
				// descriptor. ZUGFeRD invoices take both from p_zugferd with no fallback. Any
				// other structure leaves the model null, which stops the build at the next check.
				if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
				{
					pr_BG_00_INVOICE = pr_rechnung_02.p_xrechnung.p_BG_00_INVOICE;
					if (pr_rechnung_02.p_xrechnung.p_zugferd_descriptor != null)
					{
						pr_zugferd_descriptor = pr_rechnung_02.p_xrechnung.p_zugferd_descriptor;
					}
					else
					{
						pr_zugferd_descriptor = new s2industries.ZUGFeRD.InvoiceDescriptor();
					}

				}
				else if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
				{
					pr_BG_00_INVOICE = pr_rechnung_02.p_zugferd.p_BG_00_INVOICE;
					pr_zugferd_descriptor = pr_rechnung_02.p_zugferd.p_zugferd_descriptor;
				}

				// l_i_stopp counts the checks, so each stop reports which one failed: 1 for a null
				// invoice, 2 for a missing model, 3 for a missing descriptor.
				l_i_stopp = (l_i_stopp + 1);

				if (pr_BG_00_INVOICE == null)
				{
					cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_i_stopp.ToString());
				}
				else
				{
					//nichts zu enthalten
				}

				if (cls_statics.p_eigenschaften.p_stop == true)
				{
					break;
				}
				else
				{
					//nichts zu enthalten
				}

				l_i_stopp = (l_i_stopp + 1);

				// Only the ZUGFeRD path can reach this check with a null descriptor.
				if (pr_zugferd_descriptor == null)
				{
					cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, l_i_stopp.ToString());
				}
				else
				{
					//nichts zu enthalten
				}

				if (cls_statics.p_eigenschaften.p_stop == true)
				{
					break;
				}
				else
				{
					//nichts zu enthalten
				}

				// The fillers run in this fixed order, and the stop flag is checked after each
				// one. A filler that sets the flag ends the build and leaves the later tables
				// unfilled.
				pr_v_dt_rechnung();

				if (cls_statics.p_eigenschaften.p_stop == true)
				{
					break;
				}
				else
				{
					//nichts zu enthalten
				}

				pr_v_dt_verkaeufer();

				if (cls_statics.p_eigenschaften.p_stop == true)
				{
					break;
				}
				else
				{
					//nichts zu enthalten
				}

				pr_v_dt_verkaeufer_ansprechpartner();

				if (cls_statics.p_eigenschaften.p_stop == true)
				{
					break;
				}
				else
				{
					//nichts zu enthalten
				}

				pr_v_dt_kaeufer();

				if (cls_statics.p_eigenschaften.p_stop == true)
				{
					break;
				}
				else
				{
					//nichts zu enthalten
				}

				pr_v_dt_kaeufer_ansprechpartner();

				if (cls_statics.p_eigenschaften.p_stop == true)
				{
					break;
				}
				else
				{
					//nichts zu enthalten
				}

				pr_v_dt_lieferadresse();

				if (cls_statics.p_eigenschaften.p_stop == true)
				{
					break;
				}
				else
				{
					//nichts zu enthalten
				}

				pr_v_dt_zahlungsempfaenger();

				if (cls_statics.p_eigenschaften.p_stop == true)
				{
					break;
				}
				else
				{
					//nichts zu enthalten
				}

				pr_v_dt_steuervertreter();

				if (cls_statics.p_eigenschaften.p_stop == true)
				{
					break;
				}
				else
				{
					//nichts zu enthalten
				}

				pr_v_dt_bemerkungen();

				if (cls_statics.p_eigenschaften.p_stop == true)
				{
					break;
				}
				else
				{
					//nichts zu enthalten
				}

				pr_v_dt_zahlungsbedingungen();

				if (cls_statics.p_eigenschaften.p_stop == true)
				{
					break;
				}
				else
				{
					//nichts zu enthalten
				}

				pr_v_dt_konto_daten();

				if (cls_statics.p_eigenschaften.p_stop == true)
				{
					break;
				}
				else
				{
					//nichts zu enthalten
				}

				pr_v_dt_teile_und_teile_details();

				if (cls_statics.p_eigenschaften.p_stop == true)
				{
					break;
				}
				else
				{
					//nichts zu enthalten
				}

				// Must run before pr_v_dt_abschlaege_zuschlaege. Its helpers compute
				// pr_zuschlaege_summe and pr_abschlaege_summe, which that filler and its row
				// builders read.
				pr_v_dt_gesamt_betraege();

				if (cls_statics.p_eigenschaften.p_stop == true)
				{
					break;
				}
				else
				{
					//nichts zu enthalten
				}

				pr_v_dt_umsatzsteuer_details();

				if (cls_statics.p_eigenschaften.p_stop == true)
				{
					break;
				}
				else
				{
					//nichts zu enthalten
				}

				pr_v_dt_abschlaege_zuschlaege();

				if (cls_statics.p_eigenschaften.p_stop == true)
				{
					break;
				}
				else
				{
					//nichts zu enthalten
				}

				pr_v_dt_dateien();

				if (cls_statics.p_eigenschaften.p_stop == true)
				{
					break;
				}
				else
				{
					//nichts zu enthalten
				}

				// Reached only after every filler has passed without a stop.
				l_erg = true;
			}
			b_ok = 0;

			// The model and the descriptor are cleared after the build whatever the outcome;
			// pr_rechnung_02 keeps its reference.
			pr_BG_00_INVOICE = null;
			pr_zugferd_descriptor = null;

			return l_erg;
		}
		/// <summary>
		/// Fills the invoice header table with label/value rows: number, date, type, currency,
		/// contract, order and other references, delivery note, delivery date, and one row per
		/// additional referenced document.
		/// </summary>
		private static void pr_v_dt_rechnung()
		{
			cls_startwerte.p_v_default();
			DataTable l_dt_dummy = null;
			string l_s_dummy = null;
			int l_i_dummy = 0;

			l_dt_dummy = null;
			l_dt_dummy = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.rechnung);

			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Rechnungsnr.\"", pr_BG_00_INVOICE.invoice_number }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Vom\"", pr_BG_00_INVOICE.invoice_issue_date }, 1);

			l_s_dummy = string.Empty;
			// The type code passes through cls_konvertierung.p_f_convert_to_int and is looked up
			// in pc_enum.invoice_type. Enum.GetName yields null when no member has that value.
			if (string.IsNullOrEmpty(pr_BG_00_INVOICE.invoice_type_code) == false)
			{
				l_s_dummy = Enum.GetName(typeof(pc_enum.invoice_type), cls_konvertierung.p_f_convert_to_int(pr_BG_00_INVOICE.invoice_type_code));
			}
			else
			{
				//nichts zu enthalten
			}
			// The descriptor name on pr_rechnung_02 is preferred over the enum name, and either is
			// followed by the raw code in parentheses, so a name for code 380 becomes "name
			// (380)". With neither name, no type row is added.
			if (string.IsNullOrEmpty(pr_rechnung_02.p_zugferd_descriptor.Name) == false)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Rechnungstyp\"", pr_rechnung_02.p_zugferd_descriptor.Name + " (" + pr_BG_00_INVOICE.invoice_type_code + ")" }, 1);
			}
			else if (string.IsNullOrEmpty(l_s_dummy) == false)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Rechnungstyp\"", l_s_dummy + " (" + pr_BG_00_INVOICE.invoice_type_code + ")" }, 1);
			}
			else
			{
				//nichts zu enthalten
			}

			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Währung\"", pr_BG_00_INVOICE.invoice_currency_code }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Vertragsnummer\"", pr_BG_00_INVOICE.contract_reference }, 1);
			// The buyer's order number comes from the model, with the descriptor's OrderNo as
			// fallback.
			if (string.IsNullOrEmpty(pr_BG_00_INVOICE.purchase_order_reference) == false)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Bestellnr. des Käufers\"", pr_BG_00_INVOICE.purchase_order_reference }, 1);
			}
			else if (string.IsNullOrEmpty(pr_zugferd_descriptor.OrderNo) == false)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Bestellnr. des Käufers\"", pr_zugferd_descriptor.OrderNo }, 1);
			}
			else
			{
				//nichts zu enthalten
			}

			if (string.IsNullOrEmpty(pr_BG_00_INVOICE.buyer_reference) == false)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Käuferreferenz\"", pr_BG_00_INVOICE.buyer_reference }, 1);
			}
			else
			{
				//nichts zu enthalten
			}
			if (string.IsNullOrEmpty(pr_BG_00_INVOICE.sales_order_reference) == false)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Verkaufsvertragsref.\"", pr_BG_00_INVOICE.sales_order_reference }, 1);
			}
			else
			{
				//nichts zu enthalten
			}
			if (string.IsNullOrEmpty(pr_BG_00_INVOICE.project_reference) == false)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Projektreferenz\"", pr_BG_00_INVOICE.project_reference }, 1);
			}
			else
			{
				//nichts zu enthalten
			}
			if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_delivery_note_referenced_document) == false)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Lieferschein\"", pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.zgf_delivery_note_referenced_document }, 1);
			}
			else
			{
				//nichts zu enthalten
			}
			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Lieferdatum\"", pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.actual_delivery_date }, 1);

			l_i_dummy = 0;
			// Each entry of this list adds its own Referenz row, so several references give
			// several rows with the same label.
			l_i_dummy = pr_BG_00_INVOICE.p_liste_BT_18_ADDITIONAL_REFERENCED_DOCUMENTS.Count;
			if (l_i_dummy > 0)
			{
				foreach (cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT in pr_BG_00_INVOICE.p_liste_BT_18_ADDITIONAL_REFERENCED_DOCUMENTS)
				{
					cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Referenz\"", l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.supporting_document_reference }, 1);
				}
			}
			else
			{
				//nichts zu enthalten
			}

			// Every filler ends by handing its local table reference to
			// cls_dispose.p_f_dispose_datatable and clearing the local. The rows were added to the
			// table held in p_liste_ausgabetabellen.
			l_dt_dummy = cls_dispose.p_f_dispose_datatable(l_dt_dummy);
			l_dt_dummy = null;
		}
		/// <summary>
		/// Fills the seller table from BG_04_SELLER: name, trading name, address, e-mail, VAT ID,
		/// tax number, registration number and further information.
		/// </summary>
		private static void pr_v_dt_verkaeufer()
		{
			cls_startwerte.p_v_default();
			DataTable l_dt_dummy = null;
			string[] l_a_zeile = null;
			string l_s_dummy = null;

			l_dt_dummy = null;
			l_dt_dummy = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.verkaeufer);

			if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_04_SELLER.name) == false)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Name\"", pr_BG_00_INVOICE.BG_04_SELLER.name }, 1);
			}
			else
			{
				//nichts zu enthalten
			}
			// The trading name gets its own row only when it differs from the name.
			if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_04_SELLER.trading_name) == false)
			{
				if (pr_BG_00_INVOICE.BG_04_SELLER.trading_name != pr_BG_00_INVOICE.BG_04_SELLER.name)
				{
					cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Handelsname\"", pr_BG_00_INVOICE.BG_04_SELLER.trading_name }, 1);
				}
				else
				{
					//nichts zu enthalten
				}
			}
			else
			{
				//nichts zu enthalten
			}

			l_a_zeile = null;
			l_a_zeile = new string[1] { pr_BG_00_INVOICE.BG_04_SELLER.legal_registration_identifier };
			l_s_dummy = string.Empty;
			l_s_dummy = cls_texte.p_f_string_array_zu_string(l_a_zeile);

			l_a_zeile = null;
			// The three address lines are merged into one Strasse value by
			// cls_texte.p_f_string_array_zu_string.
			l_a_zeile = new string[3] { pr_BG_00_INVOICE.BG_04_SELLER.BG_05_POSTAL_ADDRESS.address_line_1, pr_BG_00_INVOICE.BG_04_SELLER.BG_05_POSTAL_ADDRESS.address_line_2, pr_BG_00_INVOICE.BG_04_SELLER.BG_05_POSTAL_ADDRESS.address_line_3 };
			l_s_dummy = string.Empty;
			l_s_dummy = cls_texte.p_f_string_array_zu_string(l_a_zeile);
			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Strasse\"", l_s_dummy }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Ort\"", pr_BG_00_INVOICE.BG_04_SELLER.BG_05_POSTAL_ADDRESS.city }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"PLZ\"", pr_BG_00_INVOICE.BG_04_SELLER.BG_05_POSTAL_ADDRESS.post_code }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Bundesland\"", pr_BG_00_INVOICE.BG_04_SELLER.BG_05_POSTAL_ADDRESS.country_subdivision }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Land\"", pr_BG_00_INVOICE.BG_04_SELLER.BG_05_POSTAL_ADDRESS.country_code }, 1);

			// When the electronic address equals the VAT identifier, only the VAT row is added;
			// otherwise both rows are added. Two null values count as equal under ==, so a seller
			// with neither value gets a single Umsatzsteuer-ID row.
			if (pr_BG_00_INVOICE.BG_04_SELLER.electronic_address == pr_BG_00_INVOICE.BG_04_SELLER.vat_identifier)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Umsatzsteuer-ID\"", pr_BG_00_INVOICE.BG_04_SELLER.vat_identifier }, 1);
			}
			else
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"E-Mail\"", pr_BG_00_INVOICE.BG_04_SELLER.electronic_address }, 1);
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Umsatzsteuer-ID\"", pr_BG_00_INVOICE.BG_04_SELLER.vat_identifier }, 1);
			}

			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Steuernummer\"", pr_BG_00_INVOICE.BG_04_SELLER.tax_registration_identifier }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Handelsregisternr.\"", pr_BG_00_INVOICE.BG_04_SELLER.legal_registration_identifier }, 1);

			l_a_zeile = null;
			// The additional legal information and the description are merged into one Weitere
			// Informationen row.
			l_a_zeile = new string[2] { pr_BG_00_INVOICE.BG_04_SELLER.additional_legal_information, pr_BG_00_INVOICE.BG_04_SELLER.zgf_description };
			l_s_dummy = string.Empty;
			l_s_dummy = cls_texte.p_f_string_array_zu_string(l_a_zeile);
			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Weitere Informationen\"", l_s_dummy }, 1);

			l_dt_dummy = cls_dispose.p_f_dispose_datatable(l_dt_dummy);
			l_dt_dummy = null;
			l_a_zeile = null;
		}
		/// <summary>
		/// Fills the seller contact table, but only when BG_06_CONTACT exists.
		/// </summary>
		private static void pr_v_dt_verkaeufer_ansprechpartner()
		{
			cls_startwerte.p_v_default();
			DataTable l_dt_dummy = null;

			l_dt_dummy = null;
			l_dt_dummy = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.verkaeufer_ansprechpartner);

			if (pr_BG_00_INVOICE.BG_04_SELLER.BG_06_CONTACT != null)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Ansprechpartner\"", pr_BG_00_INVOICE.BG_04_SELLER.BG_06_CONTACT.point }, 1);
				// The descriptor's seller contact name is added as a second Ansprechpartner row
				// only when it differs from the model's contact point. Names A and B give two
				// rows; equal names give one.
				if (pr_zugferd_descriptor.SellerContact != null)
				{
					if (pr_BG_00_INVOICE.BG_04_SELLER.BG_06_CONTACT.point != pr_zugferd_descriptor.SellerContact.Name)
					{
						cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Ansprechpartner\"", pr_zugferd_descriptor.SellerContact.Name }, 1);
					}
					else
					{
						//nichts zu enthalten
					}
				}
				else
				{
					//nichts zu enthalten
				}
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Telefon\"", pr_BG_00_INVOICE.BG_04_SELLER.BG_06_CONTACT.telephone_number }, 1);
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"E-Mail\"", pr_BG_00_INVOICE.BG_04_SELLER.BG_06_CONTACT.email_address }, 1);
			}
			else
			{
				//nichts zu enthalten
			}

			l_dt_dummy = cls_dispose.p_f_dispose_datatable(l_dt_dummy);
			l_dt_dummy = null;
		}
		/// <summary>
		/// Fills the buyer table from BG_07_BUYER in much the same way as the seller table, but
		/// without a tax number row.
		/// </summary>
		private static void pr_v_dt_kaeufer()
		{
			cls_startwerte.p_v_default();
			DataTable l_dt_dummy = null;
			string[] l_a_zeile = null;
			string l_s_dummy = null;

			l_dt_dummy = null;
			l_dt_dummy = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.kaeufer);

			if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_07_BUYER.name) == false)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Name\"", pr_BG_00_INVOICE.BG_07_BUYER.name }, 1);
			}
			else
			{
				//nichts zu enthalten
			}
			if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_07_BUYER.trading_name) == false)
			{
				if (pr_BG_00_INVOICE.BG_07_BUYER.trading_name != pr_BG_00_INVOICE.BG_07_BUYER.name)
				{
					cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Handelsname\"", pr_BG_00_INVOICE.BG_07_BUYER.trading_name }, 0);
				}
				else
				{
					//nichts zu enthalten
				}
			}
			else
			{
				//nichts zu enthalten
			}

			l_a_zeile = null;

			l_a_zeile = new string[1] { pr_BG_00_INVOICE.BG_07_BUYER.legal_registration_identifier };
			l_s_dummy = string.Empty;
			l_s_dummy = cls_texte.p_f_string_array_zu_string(l_a_zeile);
			l_a_zeile = null;
			l_a_zeile = new string[3] { pr_BG_00_INVOICE.BG_07_BUYER.BG_08_POSTAL_ADDRESS.address_line_1, pr_BG_00_INVOICE.BG_07_BUYER.BG_08_POSTAL_ADDRESS.address_line_2, pr_BG_00_INVOICE.BG_07_BUYER.BG_08_POSTAL_ADDRESS.address_line_3 };
			l_s_dummy = string.Empty;
			l_s_dummy = cls_texte.p_f_string_array_zu_string(l_a_zeile);
			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Strasse\"", l_s_dummy }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Ort\"", pr_BG_00_INVOICE.BG_07_BUYER.BG_08_POSTAL_ADDRESS.city }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"PLZ\"", pr_BG_00_INVOICE.BG_07_BUYER.BG_08_POSTAL_ADDRESS.post_code }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Bundesland\"", pr_BG_00_INVOICE.BG_07_BUYER.BG_08_POSTAL_ADDRESS.country_subdivision }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Land\"", pr_BG_00_INVOICE.BG_07_BUYER.BG_08_POSTAL_ADDRESS.country_code }, 1);

			// Same e-mail and VAT identifier rule as for the seller, including the case where both
			// values are null.
			if (pr_BG_00_INVOICE.BG_07_BUYER.electronic_address == pr_BG_00_INVOICE.BG_07_BUYER.vat_identifier)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Umsatzsteuer-ID\"", pr_BG_00_INVOICE.BG_07_BUYER.vat_identifier }, 1);
			}
			else
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"E-Mail\"", pr_BG_00_INVOICE.BG_07_BUYER.electronic_address }, 1);
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Umsatzsteuer-ID\"", pr_BG_00_INVOICE.BG_07_BUYER.vat_identifier }, 1);
			}

			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Handelsregisternr.\"", pr_BG_00_INVOICE.BG_07_BUYER.legal_registration_identifier }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Weitere Informationen\"", pr_BG_00_INVOICE.BG_07_BUYER.additional_legal_information }, 1);

			l_a_zeile = null;
			l_a_zeile = new string[2] { pr_BG_00_INVOICE.BG_07_BUYER.additional_legal_information, pr_BG_00_INVOICE.BG_07_BUYER.zgf_description };
			l_s_dummy = string.Empty;
			l_s_dummy = cls_texte.p_f_string_array_zu_string(l_a_zeile);
			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Weitere Informationen\"", l_s_dummy }, 1);

			l_dt_dummy = cls_dispose.p_f_dispose_datatable(l_dt_dummy);
			l_dt_dummy = null;

			l_a_zeile = null;
		}
		/// <summary>
		/// Fills the buyer contact table with the same rules as the seller contact, using
		/// BG_09_CONTACT and the descriptor's BuyerContact.
		/// </summary>
		private static void pr_v_dt_kaeufer_ansprechpartner()
		{
			cls_startwerte.p_v_default();
			DataTable l_dt_dummy = null;

			l_dt_dummy = null;
			l_dt_dummy = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.kaeufer_ansprechpartner);

			if (pr_BG_00_INVOICE.BG_07_BUYER.BG_09_CONTACT != null)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Ansprechpartner\"", pr_BG_00_INVOICE.BG_07_BUYER.BG_09_CONTACT.point }, 1);
				if (pr_zugferd_descriptor.BuyerContact != null)
				{
					if (pr_BG_00_INVOICE.BG_07_BUYER.BG_09_CONTACT.point != pr_zugferd_descriptor.BuyerContact.Name)
					{
						cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Ansprechpartner\"", pr_zugferd_descriptor.BuyerContact.Name }, 1);
					}
					else
					{
						//nichts zu enthalten
					}
				}
				else
				{
					//nichts zu enthalten
				}
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Telefon\"", pr_BG_00_INVOICE.BG_07_BUYER.BG_09_CONTACT.telephone_number }, 1);
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"E-Mail\"", pr_BG_00_INVOICE.BG_07_BUYER.BG_09_CONTACT.email_address }, 1);
			}
			else
			{
				//nichts zu enthalten
			}

			l_dt_dummy = cls_dispose.p_f_dispose_datatable(l_dt_dummy);
			l_dt_dummy = null;
		}
		/// <summary>
		/// Fills the delivery table: recipient name, trading name, the delivery address under a
		/// Lieferadresse heading, then the invoicing period under its own heading. Nothing is added
		/// when BG_13_DELIVERY_INFORMATION is null.
		/// </summary>
		private static void pr_v_dt_lieferadresse()
		{
			cls_startwerte.p_v_default();
			DataTable l_dt_dummy = null;
			DataRow l_row = null;
			string[] l_a_zeile = null;
			string l_s_dummy = null;
			int l_i_stopp = 0;

			l_dt_dummy = null;
			l_dt_dummy = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.lieferinformationen);

			if (pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION != null)
			{
				// The name comes from the model's party name, with the descriptor's ShipTo name as
				// fallback.
				if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.party_name) == false)
				{
					cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Name\"", pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.party_name }, 1);
				}
				else
				{
					if (pr_zugferd_descriptor.ShipTo != null)
					{
						if (string.IsNullOrEmpty(pr_zugferd_descriptor.ShipTo.Name) == false)
						{
							cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Name\"", pr_zugferd_descriptor.ShipTo.Name }, 1);
						}
						else
						{
							//nichts zu enthalten
						}
					}
					else
					{
						//nichts zu enthalten
					}
				}

				// The trading name row is filled from the descriptor only, through ShipTo and its
				// legal organization.
				if (pr_zugferd_descriptor.ShipTo != null)
				{
					if (pr_zugferd_descriptor.ShipTo.SpecifiedLegalOrganization != null)
					{
						if (string.IsNullOrEmpty(pr_zugferd_descriptor.ShipTo.SpecifiedLegalOrganization.TradingBusinessName) == false)
						{
							cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Handelsname\"", pr_zugferd_descriptor.ShipTo.SpecifiedLegalOrganization.TradingBusinessName }, 1);
						}
						else
						{
							//nichts zu enthalten
						}
					}
					else
					{
						//nichts zu enthalten
					}
				}
				else
				{
					//nichts zu enthalten
				}


				if (pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS != null)
				{
					l_a_zeile = null;
					l_a_zeile = new string[3] { pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.address_line_1, pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.address_line_2, pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.address_line_3 };
					l_s_dummy = string.Empty;
					l_s_dummy = cls_texte.p_f_string_array_zu_string(l_a_zeile);
					cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Strasse\"", l_s_dummy }, 1);
					cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Ort\"", pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.city }, 1);
					cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"PLZ\"", pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.post_code }, 1);
					cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Bundesland\"", pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.country_subdivision }, 1);
					cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Land\"", pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.country_code }, 1);

					// The heading row is inserted at index 0 after the address rows are added, so
					// it sits above the name and trading name rows too. Its two-value ItemArray
					// requires the table to have at least two columns.
					if (l_dt_dummy.Rows.Count > 0)
					{
						l_row = null;
						l_row = l_dt_dummy.NewRow();
						l_row.ItemArray = new string[2] { "\"Lieferadresse:\"", string.Empty };
						l_dt_dummy.Rows.InsertAt(l_row, 0);
					}
					else
					{
						//nichts zu enthalten
					}
				}
				else
				{
					//nichts zu enthalten
				}

				if (pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD != null)
				{
					if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.start_date) == false)
					{
						// When the table already has rows, an empty row is added first as a gap
						// before the period block. A failing Add sets the stop flag through
						// cls_try.p_f_err.
						if (l_dt_dummy.Rows.Count > 0)
						{

							try
							{
								l_i_stopp = (l_i_stopp + 1);
								l_dt_dummy.Rows.Add();
							}
							catch (Exception ex)
							{
								cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_i_stopp.ToString());
							}
						}
						else
						{
							//nichts zu enthalten
						}

						// The heading and the Von and Bis rows follow. Only the start date is
						// tested, so the Bis row is added even when the end date is empty.
						cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Lieferzeitraum:\"", string.Empty }, 0);

						cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Von\"", pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.start_date }, 1);
						cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Bis\"", pr_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.end_date }, 1);
					}
					else
					{
						//nichts zu enthalten
					}
				}
				else
				{
					//nichts zu enthalten
				}
			}
			else
			{
				//nichts zu enthalten
			}

			l_dt_dummy = cls_dispose.p_f_dispose_datatable(l_dt_dummy);
			l_dt_dummy = null;

			l_row = null;
			l_a_zeile = null;
		}
		/// <summary>
		/// Fills the payee table. The Name and Kennung rows are always added, even when empty. The
		/// legal identifier comes from the model, or else from the descriptor's Payee legal
		/// organization ID.
		/// </summary>
		private static void pr_v_dt_zahlungsempfaenger()
		{
			cls_startwerte.p_v_default();
			DataTable l_dt_dummy = null;

			l_dt_dummy = null;
			l_dt_dummy = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zahlungsempfaenger);

			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Name\"", pr_BG_00_INVOICE.BG_10_PAYEE.name }, 1);
			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Kennung\"", pr_BG_00_INVOICE.BG_10_PAYEE.identifier }, 1);

			if (string.IsNullOrEmpty(pr_BG_00_INVOICE.BG_10_PAYEE.legal_registration_identifier) == false)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Rechtl. Kennung\"", pr_BG_00_INVOICE.BG_10_PAYEE.legal_registration_identifier }, 1);
			}
			else if (pr_zugferd_descriptor.Payee != null)
			{
				if (pr_zugferd_descriptor.Payee.SpecifiedLegalOrganization != null)
				{
					if (pr_zugferd_descriptor.Payee.SpecifiedLegalOrganization.ID != null)
					{
						if (string.IsNullOrEmpty(pr_zugferd_descriptor.Payee.SpecifiedLegalOrganization.ID.ID) == false)
						{
							// The descriptor value is also written back into the model's
							// BG_10_PAYEE, so building this table changes the model.
							pr_BG_00_INVOICE.BG_10_PAYEE.legal_registration_identifier = pr_zugferd_descriptor.Payee.SpecifiedLegalOrganization.ID.ID;
							cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Rechtl. Kennung\"", pr_BG_00_INVOICE.BG_10_PAYEE.legal_registration_identifier }, 1);
						}
						else
						{
							//nichts zu enthalten
						}
					}
					else
					{
						//nichts zu enthalten
					}
				}
				else
				{
					//nichts zu enthalten
				}
			}
			else
			{
				//nichts zu enthalten
			}

			l_dt_dummy = cls_dispose.p_f_dispose_datatable(l_dt_dummy);
			l_dt_dummy = null;
		}
		/// <summary>
		/// Fills the tax representative table only when the representative's postal address exists.
		/// BG_11_SELLER_TAX_REPRESENTATIVE_PARTY itself must not be null.
		/// </summary>
		private static void pr_v_dt_steuervertreter()
		{
			cls_startwerte.p_v_default();
			DataTable l_dt_dummy = null;
			string[] l_a_zeile = null;
			string l_s_dummy = null;

			l_dt_dummy = null;
			l_dt_dummy = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.steuervertreter);
			if (pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS != null)
			{
				// Only null is tested here, so an empty name still yields a Name row.
				if (pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_representative_name != null)
				{
					cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Name\"", pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_representative_name }, 1);
				}
				else
				{
					//nichts zu enthalten
				}
				l_a_zeile = null;
				l_a_zeile = new string[3] { pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.address_line_1, pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.address_line_2, pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.address_line_3 };
				l_s_dummy = string.Empty;
				l_s_dummy = cls_texte.p_f_string_array_zu_string(l_a_zeile);
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Strasse\"", l_s_dummy }, 1);
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Ort\"", pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.city }, 1);
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"PLZ\"", pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.post_code }, 1);
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Bundesland\"", pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.country_subdivision }, 1);
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Land\"", pr_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.country_code }, 1);
			}
			else
			{
				//nichts zu enthalten
			}

			l_dt_dummy = cls_dispose.p_f_dispose_datatable(l_dt_dummy);
			l_dt_dummy = null;
			l_a_zeile = null;
		}
		/// <summary>
		/// Fills the notes table with one quoted row per invoice note, its text prepared by
		/// p_f_xml_text_aufbereiten. When p_lite is set, a single masked row replaces all notes.
		/// </summary>
		private static void pr_v_dt_bemerkungen()
		{
			cls_startwerte.p_v_default();
			DataTable l_dt_dummy = null;
			string l_s_dummy = null;
			int l_i_dummy = 0;
			int l_i_dummy2 = 0;
			int l_i_stopp = 0;

			l_dt_dummy = null;
			l_dt_dummy = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.bemerkunden);

			l_i_dummy2 = 0;
			if (cls_statics.p_eigenschaften.p_lite == true)
			{
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { string.Empty, "xxx" }, 0);
			}
			else
			{
				l_i_dummy = 0;
				l_i_dummy = pr_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES.Count;
				if (l_i_dummy > 0)
				{
					foreach (cls_BG_01_INVOICE_NOTE l_cls_INVOICE_NOTE in pr_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES)
					{
						l_s_dummy = string.Empty;
						l_s_dummy = cls_texte.p_f_xml_text_aufbereiten(l_cls_INVOICE_NOTE.note);
						l_s_dummy = "\"" + l_s_dummy + "\"";
						cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { string.Empty, l_s_dummy}, 0);

						// The counter is compared before it is incremented, so this test holds for
						// every note, and an empty row follows each note, the last one included.
						// With 2 notes the checks are 0 < 2 and 1 < 2.
						if (l_i_dummy2 < pr_BG_00_INVOICE.p_liste_BG_01_INVOICE_NOTES.Count)
						{
							try
							{
								l_i_stopp = (l_i_stopp + 1);
								l_dt_dummy.Rows.Add();
							}
							catch (Exception ex)
							{
								cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_i_stopp.ToString());
							}
						}
						l_i_dummy2 = (l_i_dummy2 + 1);
					}
				}
				else
				{
					//nichts zu enthalten
				}

				l_dt_dummy = cls_dispose.p_f_dispose_datatable(l_dt_dummy);
				l_dt_dummy = null;
			}
		}
		/// <summary>
		/// Fills the payment terms table with one-column rows built from each payment term entry.
		/// </summary>
		private static void pr_v_dt_zahlungsbedingungen()
		{
			cls_startwerte.p_v_default();
			DataTable l_dt_dummy = null;
			string l_s_dummy = null;
			int l_i_dummy = 0;

			l_dt_dummy = null;
			l_dt_dummy = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zahlungsbedingungen);

			l_i_dummy = 0;
			l_i_dummy = pr_BG_00_INVOICE.p_liste_BG_ZAHLUNGSBEDINGUNGEN.Count;
			if (l_i_dummy > 0)
			{
				foreach (cls_BG_ZAHLUNGSBEDINGUNG l_cls_BG_ZAHLUNGSBEDINGUNG in pr_BG_00_INVOICE.p_liste_BG_ZAHLUNGSBEDINGUNGEN)
				{
					if (string.IsNullOrEmpty(l_cls_BG_ZAHLUNGSBEDINGUNG.payment_due_date) == false)
					{
						// A due date equal to this literal is treated as absent. Such an entry
						// then adds no rows at all, not even its terms text.
						if (l_cls_BG_ZAHLUNGSBEDINGUNG.payment_due_date != "01.01.0001")
						{
							// A due date gives a Zahlungsziel row, followed by the terms text in
							// its own row.
							cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[1] { "Zahlungsziel" + " " + l_cls_BG_ZAHLUNGSBEDINGUNG.payment_due_date }, 0);
							cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[1] { l_cls_BG_ZAHLUNGSBEDINGUNG.payment_terms }, 0);
						}
						else
						{
							//nichts zu enthalten
						}
					}
					else
					{
						if (string.IsNullOrEmpty(l_cls_BG_ZAHLUNGSBEDINGUNG.payment_terms) == false)
						{
							// Terms containing # are passed, together with the invoice issue date,
							// to cls_texte.p_f_skonto_berechnet, whose result is shown instead of
							// the raw text. Other terms are shown as written.
							if (l_cls_BG_ZAHLUNGSBEDINGUNG.payment_terms.Contains("#") == true)
							{
								l_s_dummy = string.Empty;
								l_s_dummy = cls_texte.p_f_skonto_berechnet(l_cls_BG_ZAHLUNGSBEDINGUNG.payment_terms, pr_BG_00_INVOICE.invoice_issue_date);
								cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[1] { l_s_dummy }, 0);
							}
							else
							{
								cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[1] { l_cls_BG_ZAHLUNGSBEDINGUNG.payment_terms }, 0);
							}
						}
						else
						{
							//nichts zu enthalten
						}
					}
				}
			}
			else
			{
				//nichts zu enthalten
			}

			l_dt_dummy = cls_dispose.p_f_dispose_datatable(l_dt_dummy);
			l_dt_dummy = null;
		}
		/// <summary>
		/// Fills the bank data table. XRechnung invoices read the model's payment instructions;
		/// ZUGFeRD invoices read the descriptor's payment means and creditor accounts.
		/// </summary>
		private static void pr_v_dt_konto_daten()
		{
			cls_startwerte.p_v_default();
			DataTable l_dt_dummy = null;
			string l_s_dummy = null;
			int l_i_dummy = 0;
			int l_i_dummy2 = 0;
			bool l_bol_dummy = false;


			l_dt_dummy = null;
			l_dt_dummy = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.kontodaten);

			if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
			{
				l_i_dummy = 0;
				l_i_dummy = pr_BG_00_INVOICE.p_liste_BG_16_PAYMENT_INSTRUCTIONS.Count;
				if (l_i_dummy > 0)
				{
					foreach (cls_BG_16_PAYMENT_INSTRUCTION l_cls_BG_16_PAYMENT_INSTRUCTION in pr_BG_00_INVOICE.p_liste_BG_16_PAYMENT_INSTRUCTIONS)
					{
						// From the second instruction on, an empty row separates the blocks.
						if (l_dt_dummy.Rows.Count > 0)
						{
							l_dt_dummy.Rows.Add();
						}
						else
						{
							//nichts zu enthalten
						}

						l_s_dummy = string.Empty;
						if (string.IsNullOrEmpty(l_cls_BG_16_PAYMENT_INSTRUCTION.means_type_code) == false)
						{
							l_i_dummy2 = 0;
							l_bol_dummy = false;
							// The means code is parsed with int.TryParse and named through
							// pc_enum.payment_means_type_codes. A non-numeric code leaves the Typ
							// value empty; a number with no matching member leaves it null.
							l_bol_dummy = int.TryParse(l_cls_BG_16_PAYMENT_INSTRUCTION.means_type_code, out l_i_dummy2);
							if (l_bol_dummy == true)
							{
								l_s_dummy = Enum.GetName(typeof(pc_enum.payment_means_type_codes), l_i_dummy2);
							}
							else
							{
								//nichts zu enthalten
							}
						}
						else
						{
							//nichts zu enthalten
						}
						cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Typ\"", l_s_dummy }, 1);

						// Both branches add the same five rows per credit transfer, so the
						// descriptor's account counts do not change the output. The instruction's
						// means text and remittance information are repeated for every transfer of
						// that instruction.
						if (pr_zugferd_descriptor.GetCreditorFinancialAccounts().Count == 0
						& pr_zugferd_descriptor.GetDebitorFinancialAccounts().Count == 0)
						{
							l_i_dummy = 0;
							l_i_dummy = l_cls_BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS.Count;
							if (l_i_dummy > 0)
							{
								foreach (cls_BG_17_CREDIT_TRANSFER l_credit_transfer in l_cls_BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS)
								{
									cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Kontoinhaber\"", l_credit_transfer.account_name }, 1);
									cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"IBAN\"", l_credit_transfer.account_identifier }, 1);
									cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"BIC\"", l_credit_transfer.service_provider_identifier }, 1);
									cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { string.Empty, l_cls_BG_16_PAYMENT_INSTRUCTION.means_text }, 0);
									cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Verwendungszweck\"", l_cls_BG_16_PAYMENT_INSTRUCTION.remittance_information }, 1);
								}
							}
							else
							{
								//nichts zu enthalten
							}
						}
						else
						{
							l_i_dummy = 0;
							l_i_dummy = l_cls_BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS.Count;
							if (l_i_dummy > 0)
							{
								foreach (cls_BG_17_CREDIT_TRANSFER credit_transfer in l_cls_BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS)
								{
									cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Kontoinhaber\"", credit_transfer.account_name }, 1);
									cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"IBAN\"", credit_transfer.account_identifier }, 1);
									cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"BIC\"", credit_transfer.service_provider_identifier }, 1);
									cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { string.Empty, l_cls_BG_16_PAYMENT_INSTRUCTION.means_text }, 0);
									cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Verwendungszweck\"", l_cls_BG_16_PAYMENT_INSTRUCTION.remittance_information }, 1);
								}
							}
							else
							{
								//nichts zu enthalten
							}
						}
					}
				}
				else
				{
					//nichts zu enthalten
				}
			}
			else if (pr_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
			{
				// Any exception while naming the type code, for example from a null PaymentMeans,
				// is swallowed, and only the Typ row is left out.
				try
				{
					cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Typ\"", Enum.GetName(typeof(s2industries.ZUGFeRD.PaymentMeansTypeCodes), pr_zugferd_descriptor.PaymentMeans.TypeCode) }, 1);
				}
				catch (Exception)
				{

				}

				l_i_dummy = 0;
				l_i_dummy = pr_zugferd_descriptor.GetCreditorFinancialAccounts().Count;
				if (l_i_dummy > 0)
				{
					// Each creditor account adds five rows: holder, IBAN, BIC, bank name and ID.
					foreach (s2industries.ZUGFeRD.BankAccount banktransfer in pr_zugferd_descriptor.GetCreditorFinancialAccounts())
					{
						cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Kontoinhaber\"", banktransfer.Name }, 1);
						cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"IBAN\"", banktransfer.IBAN }, 1);
						cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"BIC\"", banktransfer.BIC }, 1);
						cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Name der Bank\"", banktransfer.BankName }, 1);
						cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"ID\"", banktransfer.ID }, 1);
					}
				}
				else
				{
					//nichts zu enthalten
				}

				if (string.IsNullOrEmpty(pr_zugferd_descriptor.PaymentReference) == false)
				{
					cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[2] { "\"Verwendungszweck\"", pr_zugferd_descriptor.PaymentReference }, 1);
				}
				else
				{
					//nichts zu enthalten
				}


				l_i_dummy = 0;
				// Debitor accounts are not listed; their presence only triggers
				// cls_meldungen.p_v_hier_noch_mal_pruefen.
				l_i_dummy = pr_zugferd_descriptor.GetDebitorFinancialAccounts().Count;
				if (l_i_dummy > 0)
				{
					cls_meldungen.p_v_hier_noch_mal_pruefen();
				}
				else
				{
					//nichts zu enthalten
				}
			}
			else
			{
				//nichts zu enthalten
			}

			l_dt_dummy = cls_dispose.p_f_dispose_datatable(l_dt_dummy);
			l_dt_dummy = null;
		}
		/// <summary>
		/// Fills three tables: positions, position details and sub-positions. Each starts with a
		/// row of its column names. Positions and details are then filled from one reused string
		/// array each, sized to the table's columns.
		/// </summary>
		private static void pr_v_dt_teile_und_teile_details()
		{
			cls_startwerte.p_v_default();
			DataTable l_dt_dummy1 = null;
			DataTable l_dt_dummy2 = null;
			DataTable l_dt_dummy3 = null;
			string[] l_a_zeile = null;
			string[] l_a_zeile2 = null;
			int l_i_dummy = 0;
			int l_i_dummy2 = 0;

			l_dt_dummy1 = null;
			l_dt_dummy1 = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.positionen);

			l_dt_dummy2 = null;
			l_dt_dummy2 = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.positionen_details);

			l_dt_dummy3 = null;
			l_dt_dummy3 = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.positionen_subpositionen);

			l_a_zeile = null;
			l_a_zeile = cls_allgemeine.p_neues_string_array_mit_den_spaltennamen_basierend_auf_den_spalten_der_tabelle(l_dt_dummy1);

			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy1, l_a_zeile, 0);

			l_a_zeile = null;
			l_a_zeile = cls_allgemeine.p_f_neues_string_array_basierend_auf_den_spalten_der_tabelle(l_dt_dummy1);

			l_a_zeile2 = null;
			l_a_zeile2 = cls_allgemeine.p_neues_string_array_mit_den_spaltennamen_basierend_auf_den_spalten_der_tabelle(l_dt_dummy2);

			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy2, l_a_zeile2, 0);

			l_a_zeile2 = null;
			l_a_zeile2 = cls_allgemeine.p_f_neues_string_array_basierend_auf_den_spalten_der_tabelle(l_dt_dummy2);

			//Schauen, welche Preise als Netto, Brutto oder gemischt vorliegen
			pr_rechnung_02.l_dt_positionen_enthaelt_brutto_preise = true;
			// The flag set just above stays true only if every line has a gross price; a single
			// line without one switches all lines to net prices. With no lines the flag stays
			// true. It is kept on pr_rechnung_02.
			l_i_dummy = 0;
			l_i_dummy = pr_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Count;
			if (l_i_dummy > 0)
			{
				foreach (cls_BG_25_INVOICE_LINE l_cls_BG_25_INVOICE_LINE in pr_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES)
				{
					if (string.IsNullOrEmpty(l_cls_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.gross_price) == false)
					{
						//nichts zu enthalten
					}
					else
					{
						pr_rechnung_02.l_dt_positionen_enthaelt_brutto_preise = false;
						break;
					}
				}
			}
			else
			{
				//nichts zu enthalten
			}

			l_i_dummy = 0;
			l_i_dummy = pr_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Count;
			if (l_i_dummy > 0)
			{
				foreach (cls_BG_25_INVOICE_LINE l_cls_BG_25_INVOICE_LINE in pr_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES)
				{
					//Positionen
					foreach (cls_BG_31_INVOICE_LINE_ITEM_INFORMATION l_cls_BG_31_INVOICE_LINE_ITEM_INFORMATION in l_cls_BG_25_INVOICE_LINE.p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS)
					{
						// One position row is added per item information of a line. A line with
						// two item entries gives two rows repeating its quantity and amounts; a
						// line with none gives no row.
						l_a_zeile[0] = l_cls_BG_25_INVOICE_LINE.line_identifier;
						l_a_zeile[1] = cls_texte.p_f_xml_text_aufbereiten(l_cls_BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier);
						l_a_zeile[2] = ("\"" + cls_texte.p_f_xml_text_aufbereiten(l_cls_BG_31_INVOICE_LINE_ITEM_INFORMATION.name) + "\"");
						l_a_zeile[3] = cls_texte.p_f_zahl(l_cls_BG_25_INVOICE_LINE.quantity);
						l_a_zeile[4] = ("\"" + l_cls_BG_25_INVOICE_LINE.quantity_unit_of_measure_code + "\"");
						// The price column follows the invoice-wide flag, never a per-line choice.
						if (pr_rechnung_02.l_dt_positionen_enthaelt_brutto_preise == false)
						{
							l_a_zeile[5] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_cls_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.net_price);
						}
						else
						{
							l_a_zeile[5] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_cls_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.gross_price);
						}
						l_a_zeile[6] = ("\"" + l_cls_BG_25_INVOICE_LINE.BG_30_INVOICE_LINE_VAT_INFORMATION.item_vat_rate + "\"");
						l_a_zeile[7] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_cls_BG_25_INVOICE_LINE.line_net_amount);

						// When p_lite is set, quantity, unit, price, VAT rate and net amount are
						// masked, while the identifier, the seller's ID and the name remain.
						if (cls_statics.p_eigenschaften.p_lite == true)
						{
							l_a_zeile[3] = "\"xxx\"";
							l_a_zeile[4] = "\"xxx\"";
							l_a_zeile[5] = "\"xxx\"";
							l_a_zeile[6] = "\"xxx\"";
							l_a_zeile[7] = "\"xxx\"";
						}
						else
						{
							//nichts zu enthalten
						}

						cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy1, l_a_zeile, 0);

						//Positionsdetails
						if (cls_statics.p_eigenschaften.p_lite == false)
						{
							// Description, order line reference and accounting reference rows are
							// built only when p_lite is off. Each detail row repeats the line
							// identifier and the seller's ID in columns 0 and 1, which ties it to
							// its position.
							if (string.IsNullOrEmpty(l_cls_BG_31_INVOICE_LINE_ITEM_INFORMATION.description) == false)
							{
								l_a_zeile2[0] = l_cls_BG_25_INVOICE_LINE.line_identifier;
								l_a_zeile2[1] = cls_texte.p_f_xml_text_aufbereiten(l_cls_BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier);
								l_a_zeile2[2] = ("\"Beschreibung\"");
								l_a_zeile2[3] = ("\"" + l_cls_BG_31_INVOICE_LINE_ITEM_INFORMATION.description + "\"");

								cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy2, l_a_zeile2, 0);
							}
							else
							{
								//nichts zu enthalten
							}
							if (string.IsNullOrEmpty(l_cls_BG_25_INVOICE_LINE.referenced_purchase_order_line_reference) == false)
							{
								l_a_zeile2[0] = l_cls_BG_25_INVOICE_LINE.line_identifier;
								l_a_zeile2[1] = cls_texte.p_f_xml_text_aufbereiten(l_cls_BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier);
								l_a_zeile2[2] = ("\"Nummer der Auftragsposition\"");
								l_a_zeile2[3] = ("\"" + cls_texte.p_f_xml_text_aufbereiten(l_cls_BG_25_INVOICE_LINE.referenced_purchase_order_line_reference) + "\"");
								cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy2, l_a_zeile2, 0);
							}
							else
							{
								//nichts zu enthalten
							}
							if (string.IsNullOrEmpty(l_cls_BG_25_INVOICE_LINE.buyer_accounting_reference) == false)
							{
								l_a_zeile2[0] = l_cls_BG_25_INVOICE_LINE.line_identifier;
								l_a_zeile2[1] = cls_texte.p_f_xml_text_aufbereiten(l_cls_BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier);
								l_a_zeile2[2] = ("\"Kontierungshinweis\"");
								l_a_zeile2[3] = ("\"" + cls_texte.p_f_xml_text_aufbereiten(l_cls_BG_25_INVOICE_LINE.buyer_accounting_reference) + "\"");
								cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy2, l_a_zeile2, 0);
							}
							else
							{
								//nichts zu enthalten
							}
						}
						else
						{
							//nichts zu enthalten
						}

						// Period rows and line note rows are added whether or not p_lite is set.
						if (string.IsNullOrEmpty(l_cls_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.start_date) == false)
						{
							l_a_zeile2[0] = l_cls_BG_25_INVOICE_LINE.line_identifier;
							l_a_zeile2[1] = cls_texte.p_f_xml_text_aufbereiten(l_cls_BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier);
							l_a_zeile2[2] = "\"Rechnungszeitraum\"";
							l_a_zeile2[3] = ("\"" + l_cls_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.start_date + " - " + l_cls_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.end_date + "\"");
							cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy2, l_a_zeile2, 0);
						}
						else
						{
							//nichts zu enthalten
						}

						if (string.IsNullOrEmpty(l_cls_BG_25_INVOICE_LINE.line_note) == false)
						{
							l_a_zeile2[0] = l_cls_BG_25_INVOICE_LINE.line_identifier;
							l_a_zeile2[1] = cls_texte.p_f_xml_text_aufbereiten(l_cls_BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier);
							l_a_zeile2[2] = string.Empty;
							l_a_zeile2[3] = ("\"" + cls_texte.p_f_xml_text_aufbereiten(l_cls_BG_25_INVOICE_LINE.line_note) + "\"");
							cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy2, l_a_zeile2, 0);
						}
						else
						{
							//nichts zu enthalten
						}

						// Items with attributes get a heading row with the item name and
						// description, even when p_lite is set. The attribute rows themselves
						// follow only when p_lite is off, with columns 0 and 1 blanked.
						if (l_cls_BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.Count > 0)
						{
							l_a_zeile2[0] = l_cls_BG_25_INVOICE_LINE.line_identifier;
							l_a_zeile2[1] = cls_texte.p_f_xml_text_aufbereiten(l_cls_BG_31_INVOICE_LINE_ITEM_INFORMATION.sellers_identifier);
							l_a_zeile2[2] = ("\"" + cls_texte.p_f_xml_text_aufbereiten(l_cls_BG_31_INVOICE_LINE_ITEM_INFORMATION.name) + "\"");
							l_a_zeile2[3] = ("\"" + cls_texte.p_f_xml_text_aufbereiten(l_cls_BG_31_INVOICE_LINE_ITEM_INFORMATION.description) + "\"");
							cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy2, l_a_zeile2, 0);

							//ItemAttributes
							if (cls_statics.p_eigenschaften.p_lite == false)
							{
								l_i_dummy2 = 0;
								l_i_dummy2 = l_cls_BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.Count;
								if (l_i_dummy2 > 0)
								{
									foreach (cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTE l_cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTE in l_cls_BG_31_INVOICE_LINE_ITEM_INFORMATION.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES)
									{
										l_a_zeile2[0] = string.Empty;
										l_a_zeile2[1] = string.Empty;
										l_a_zeile2[2] = ("\"" + cls_texte.p_f_xml_text_aufbereiten(l_cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTE.attribute_name) + "\"");
										l_a_zeile2[3] = ("\"" + cls_texte.p_f_xml_text_aufbereiten(l_cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTE.attribute_value) + "\"");
										cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy2, l_a_zeile2, 0);
									}
								}
								else
								{
									//nichts zu enthalten
								}
							}
							else
							{
								//nichts zu enthalten
							}
						}
						else
						{
							//nichts zu enthalten
						}
					}
				}
			}
			else
			{
				//nichts zu enthalten
			}

			l_a_zeile = null;
			// The sub-position table gets its header row even when no line has sub-items.
			l_a_zeile = cls_allgemeine.p_neues_string_array_mit_den_spaltennamen_basierend_auf_den_spalten_der_tabelle(l_dt_dummy3);
			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy3, l_a_zeile, 0);

			l_i_dummy = 0;
			l_i_dummy = pr_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Count;
			if (l_i_dummy > 0)
			{
				foreach (cls_BG_25_INVOICE_LINE l_cls_BG_25_INVOICE_LINE in pr_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES)
				{
					// Only lines that contain nested lines are handed, together with the
					// sub-position table, to pr_rechnung_02.p_v_sub_positionen_auswerten_rekursiv.
					if (l_cls_BG_25_INVOICE_LINE.p_liste_BG_25_INVOICE_LINES.Count == 0)
					{
						//es sind keine Subitems enthalten
					}
					else
					{
						pr_rechnung_02.p_v_sub_positionen_auswerten_rekursiv(l_cls_BG_25_INVOICE_LINE, l_dt_dummy3);
					}
				}
			}
			else
			{
				//nichts zu enthalten
			}

			l_dt_dummy1 = cls_dispose.p_f_dispose_datatable(l_dt_dummy1);
			l_dt_dummy2 = cls_dispose.p_f_dispose_datatable(l_dt_dummy2);
			l_dt_dummy3 = cls_dispose.p_f_dispose_datatable(l_dt_dummy3);

			l_dt_dummy1 = null;
			l_dt_dummy2 = null;
			l_dt_dummy3 = null;

			l_a_zeile = null;
			l_a_zeile2 = null;
		}
		/// <summary>
		/// Fills the totals table in a fixed order: line sum or net total, charges, allowances, net
		/// total, VAT per rate, total VAT, grand total, prepayment and amount due. Example: with a
		/// line sum of 100, one allowance of 10 and invoice totals of 90, 17.10 and 107.10 at rate
		/// 19, the rows are Positionssumme 100, Abschläge -10, Gesamt netto 90, MwSt 19% 17.10,
		/// MwSt gesamt 17.10 and Gesamtbetrag 107.10.
		/// </summary>
		private static void pr_v_dt_gesamt_betraege()
		{
			cls_startwerte.p_v_default();
			DataTable l_dt_dummy = null;
			string[] l_a_zeile = null;
			List<string[]> l_liste_dummy = null;
			int l_i_dummy = 0;

			l_dt_dummy = null;
			l_dt_dummy = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege);

			l_a_zeile = null;
			l_a_zeile = cls_allgemeine.p_f_neues_string_array_basierend_auf_den_spalten_der_tabelle(l_dt_dummy);

			// The first row is never null, so it is masked and added without a check.
			l_a_zeile = p_f_gesamt_betraege_positionssumme_bzw_gesamt_netto(pr_BG_00_INVOICE);
			if (cls_statics.p_eigenschaften.p_lite == true)
			{
				l_a_zeile[1] = "\"xxx\"";
			}
			else
			{
				//nichts zu enthalten
			}
			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, l_a_zeile, 0);

			// Besides returning their rows, these two calls set pr_zuschlaege_summe and
			// pr_abschlaege_summe for pr_v_dt_abschlaege_zuschlaege.
			l_a_zeile = p_f_gesamt_betraege_zuschlaege(pr_BG_00_INVOICE);
			if (l_a_zeile != null)
			{
				if (cls_statics.p_eigenschaften.p_lite == true)
				{
					l_a_zeile[1] = "\"xxx\"";
				}
				else
				{
					//nichts zu enthalten
				}
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, l_a_zeile, 0);
			}
			else
			{
				//nichts zu enthalten
			}

			l_a_zeile = p_f_gesamt_betraege_abschlaege(pr_BG_00_INVOICE);
			if (l_a_zeile != null)
			{
				if (cls_statics.p_eigenschaften.p_lite == true)
				{
					l_a_zeile[1] = "\"xxx\"";
				}
				else
				{
					//nichts zu enthalten
				}
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, l_a_zeile, 0);
			}
			else
			{
				//nichts zu enthalten
			}

			l_a_zeile = p_f_gesamt_betraege_gesamt_netto(pr_BG_00_INVOICE);
			if (l_a_zeile != null)
			{
				if (cls_statics.p_eigenschaften.p_lite == true)
				{
					l_a_zeile[1] = "\"xxx\"";
				}
				else
				{
					//nichts zu enthalten
				}
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, l_a_zeile, 0);
			}
			else
			{
				//nichts zu enthalten
			}

			l_liste_dummy = null;
			// When p_lite is set, each per-rate row is masked in place before it is added.
			l_liste_dummy = p_f_gesamt_betraege_mwst_einzeln(pr_BG_00_INVOICE);
			if (l_liste_dummy != null)
			{
				foreach (string[] l_array in l_liste_dummy)
				{
					if (cls_statics.p_eigenschaften.p_lite == true)
					{
						l_array[1] = "\"xxx\"";
					}
					else
					{
						//nichts zu enthalten
					}
					cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, l_array, 0);
				}
			}
			else
			{
				//nichts zu enthalten
			}

			// Within a build the descriptor passed here is never null, so its tax total serves as
			// the last fallback whenever the invoice totals and breakdowns give no amount.
			l_a_zeile = p_f_gesamt_betraege_mwst_gesamt(pr_BG_00_INVOICE, pr_zugferd_descriptor);
			if (l_a_zeile != null)
			{
				if (cls_statics.p_eigenschaften.p_lite == true)
				{
					l_a_zeile[1] = "\"xxx\"";
				}
				else
				{
					//nichts zu enthalten
				}
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, l_a_zeile, 0);
			}
			else
			{
				//nichts zu enthalten
			}

			l_a_zeile = p_f_gesamt_betraege_gesamtbetrag(pr_BG_00_INVOICE);
			if (l_a_zeile != null)
			{
				if (cls_statics.p_eigenschaften.p_lite == true)
				{
					l_a_zeile[1] = "\"xxx\"";
				}
				else
				{
					//nichts zu enthalten
				}
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, l_a_zeile, 0);
			}
			else
			{
				//nichts zu enthalten
			}

			l_a_zeile = p_f_gesamt_betraege_erhaltene_vorauszahlung(pr_BG_00_INVOICE);
			if (l_a_zeile != null)
			{
				// An empty row goes in before the prepayment row to set it apart from the totals
				// above. A failed Add sets the stop flag through cls_try.p_f_err with counter 1.
				try
				{
					l_i_dummy = (l_i_dummy + 1);
					l_dt_dummy.Rows.Add();
				}
				catch (Exception ex)
				{
					cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, l_i_dummy.ToString());
				}
				if (cls_statics.p_eigenschaften.p_lite == true)
				{
					l_a_zeile[1] = "\"xxx\"";
				}
				else
				{
					//nichts zu enthalten
				}
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, l_a_zeile, 0);
			}
			else
			{
				//nichts zu enthalten
			}

			// Last row of the table; it appears only with a prepayment and an amount due that
			// differs from the total.
			l_a_zeile = p_f_gesamt_betraege_zu_zahlender_betrag(pr_BG_00_INVOICE);
			if (l_a_zeile != null)
			{
				if (cls_statics.p_eigenschaften.p_lite == true)
				{
					l_a_zeile[1] = "\"xxx\"";
				}
				else
				{
					//nichts zu enthalten
				}
				cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, l_a_zeile, 0);
			}
			else
			{
				//nichts zu enthalten
			}

			l_dt_dummy = cls_dispose.p_f_dispose_datatable(l_dt_dummy);
			l_dt_dummy = null;

			l_liste_dummy = null;

			l_a_zeile = null;
		}
		/// <summary>
		/// Fills the VAT details table with a header row and then one row per breakdown, or per tax
		/// subtotal: category, two basis amounts, taxable amount, rate and tax.
		/// </summary>
		private static void pr_v_dt_umsatzsteuer_details()
		{
			cls_startwerte.p_v_default();
			DataTable l_dt_dummy = null;
			string[] l_a_zeile = null;
			string l_s_dummy = null;
			int l_i_dummy = 0;
			int l_i_dummy2 = 0;

			l_dt_dummy = null;
			l_dt_dummy = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.steuerdetails);

			l_a_zeile = null;
			l_a_zeile = cls_allgemeine.p_neues_string_array_mit_den_spaltennamen_basierend_auf_den_spalten_der_tabelle(l_dt_dummy);

			cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, l_a_zeile, 0);

			l_a_zeile = null;
			l_a_zeile = cls_allgemeine.p_f_neues_string_array_basierend_auf_den_spalten_der_tabelle(l_dt_dummy);

			l_i_dummy = 0;
			l_i_dummy = pr_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Count;
			if (l_i_dummy > 0)
			{

				foreach (cls_BG_23_VAT_BREAKDOWN l_cls_BG_23_VAT_BREAKDOWN in pr_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS)
				{

					if (l_cls_BG_23_VAT_BREAKDOWN.p_liste_TAXSUBTOTALS.Count == 0)
					{
						if (string.IsNullOrEmpty(l_cls_BG_23_VAT_BREAKDOWN.category_rate) == true)
						{
							continue;
						}

						// A zero-rate breakdown is skipped only when its taxable amount and tax are
						// zero too.
						if (l_cls_BG_23_VAT_BREAKDOWN.category_rate_dbl == 0)
						{
							if (l_cls_BG_23_VAT_BREAKDOWN.category_taxable_amount_dbl == 0)
							{
								if (l_cls_BG_23_VAT_BREAKDOWN.category_tax_amount_dbl == 0)
								{
									if (l_cls_BG_23_VAT_BREAKDOWN.category_rate_dbl == 0)
									{
										continue;
									}
								}
							}
						}

						// Column 0 is reset for each entry and filled from the category code, else
						// the exemption reason text, else the reason code. An entry with none of
						// these shows an empty category rather than the previous entry's value.
						l_s_dummy = string.Empty;

						if (string.IsNullOrEmpty(l_cls_BG_23_VAT_BREAKDOWN.category_code) == false)
						{
							l_s_dummy = l_cls_BG_23_VAT_BREAKDOWN.category_code;
						}
						else if (string.IsNullOrEmpty(l_cls_BG_23_VAT_BREAKDOWN.exemption_reason_text) == false)
						{
							l_s_dummy = l_cls_BG_23_VAT_BREAKDOWN.exemption_reason_text;
						}
						else if (string.IsNullOrEmpty(l_cls_BG_23_VAT_BREAKDOWN.exemption_reason_code) == false)
						{
							l_s_dummy = l_cls_BG_23_VAT_BREAKDOWN.exemption_reason_code;
						}

						l_a_zeile[0] = l_s_dummy;
						// The two basis columns are filled only when both values exist. Otherwise
						// both columns are left empty.
						if (string.IsNullOrEmpty(l_cls_BG_23_VAT_BREAKDOWN.zgf_line_total_basis_amount) == false)
						{
							if (string.IsNullOrEmpty(l_cls_BG_23_VAT_BREAKDOWN.zgf_allowance_charge_basis_amount) == false)
							{
								l_a_zeile[1] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_cls_BG_23_VAT_BREAKDOWN.zgf_line_total_basis_amount);
							}
							else
							{
								l_a_zeile[1] = string.Empty;
							}
						}
						else
						{
							l_a_zeile[1] = string.Empty;
						}
						if (string.IsNullOrEmpty(l_cls_BG_23_VAT_BREAKDOWN.zgf_allowance_charge_basis_amount) == false)
						{
							if (string.IsNullOrEmpty(l_cls_BG_23_VAT_BREAKDOWN.zgf_line_total_basis_amount) == false)
							{
								l_a_zeile[2] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_cls_BG_23_VAT_BREAKDOWN.zgf_allowance_charge_basis_amount);
							}
							else
							{
								l_a_zeile[2] = string.Empty;
							}
						}
						else
						{
							l_a_zeile[2] = string.Empty;
						}
						l_a_zeile[3] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_cls_BG_23_VAT_BREAKDOWN.category_taxable_amount);
						// The rate is shown as written in the invoice, without number formatting.
						l_a_zeile[4] = l_cls_BG_23_VAT_BREAKDOWN.category_rate;
						l_a_zeile[5] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_cls_BG_23_VAT_BREAKDOWN.category_tax_amount);

						// When p_lite is set, the taxable amount, rate and tax are masked, but the
						// category and basis columns are kept.
						if (cls_statics.p_eigenschaften.p_lite == true)
						{
							l_a_zeile[3] = "\"xxx\"";
							l_a_zeile[4] = "\"xxx\"";
							l_a_zeile[5] = "\"xxx\"";
						}
						else
						{
							//nichts zu enthalten
						}
						cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, l_a_zeile, 0);
					}
					else
					{
						l_i_dummy2 = 0;
						l_i_dummy2 = l_cls_BG_23_VAT_BREAKDOWN.p_liste_TAXSUBTOTALS.Count;
						if (l_i_dummy2 > 0)
						{
							foreach (cls_BG_TAXSUBTOTAL l_cls_BG_TAXSUBTOTAL in l_cls_BG_23_VAT_BREAKDOWN.p_liste_TAXSUBTOTALS)
							{
								if (string.IsNullOrEmpty(l_cls_BG_TAXSUBTOTAL.CLASSIFIED_TAX_CATEGORY.percent) == true)
								{
									continue;
								}

								// A zero-percent subtotal is skipped only when its category rate,
								// taxable amount and tax amount are all zero too. An exempt
								// category with a taxable amount of 50 and no tax therefore gets a
								// row here, while p_f_gesamt_betraege_mwst_einzeln drops it.
								if (l_cls_BG_TAXSUBTOTAL.CLASSIFIED_TAX_CATEGORY.percent_dbl == 0)
								{
									if (l_cls_BG_TAXSUBTOTAL.category_rate_dbl == 0)
									{
										if (l_cls_BG_TAXSUBTOTAL.category_taxable_amount_dbl == 0)
										{
											if (l_cls_BG_TAXSUBTOTAL.category_tax_amount_dbl == 0)
											{
												continue;
											}
										}
									}
								}

								l_s_dummy = string.Empty;

								// Subtotals add the classified category's exemption reason as a
								// fourth fallback for column 0.
								if (string.IsNullOrEmpty(l_cls_BG_TAXSUBTOTAL.category_code) == false)
								{
									l_s_dummy = l_cls_BG_TAXSUBTOTAL.category_code;
								}
								else if (string.IsNullOrEmpty(l_cls_BG_TAXSUBTOTAL.exemption_reason_text) == false)
								{
									l_s_dummy = l_cls_BG_TAXSUBTOTAL.exemption_reason_text;
								}
								else if (string.IsNullOrEmpty(l_cls_BG_TAXSUBTOTAL.exemption_reason_code) == false)
								{
									l_s_dummy = l_cls_BG_TAXSUBTOTAL.exemption_reason_code;
								}
								else if (string.IsNullOrEmpty(l_cls_BG_TAXSUBTOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason) == false)
								{
									l_s_dummy = l_cls_BG_TAXSUBTOTAL.CLASSIFIED_TAX_CATEGORY.tax_exemption_reason;
								}

								l_a_zeile[0] = l_s_dummy;
								// Subtotal rows never carry the two basis amounts.
								l_a_zeile[1] = string.Empty;
								l_a_zeile[2] = string.Empty;
								l_a_zeile[3] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_cls_BG_TAXSUBTOTAL.category_taxable_amount);
								l_a_zeile[4] = l_cls_BG_TAXSUBTOTAL.CLASSIFIED_TAX_CATEGORY.percent;
								l_a_zeile[5] = cls_texte.p_f_string_als_zahl_formatierung_waehrung(l_cls_BG_TAXSUBTOTAL.category_tax_amount);

								if (cls_statics.p_eigenschaften.p_lite == true)
								{
									l_a_zeile[3] = "\"xxx\"";
									l_a_zeile[4] = "\"xxx\"";
									l_a_zeile[5] = "\"xxx\"";
								}
								else
								{
									//nichts zu enthalten
								}
								cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, l_a_zeile, 0);
							}
						}
						else
						{
							//nichts zu enthalten
						}
					}

				}
			}
			else
			{
				//nichts zu enthalten
			}

			l_dt_dummy = cls_dispose.p_f_dispose_datatable(l_dt_dummy);
			l_dt_dummy = null;

			l_a_zeile = null;
		}
		/// <summary>
		/// Fills the charges/allowances table: a header row, then allowance rows, then charge rows.
		/// It adds nothing, not even the header, when both shared sums are zero, and it depends on
		/// the totals table having been built just before.
		/// </summary>
		private static void pr_v_dt_abschlaege_zuschlaege()
		{
			cls_startwerte.p_v_default();

			List<string[]> l_liste_dummy = null;
			string[] l_a_zeile = null;
			double l_dbl_dummy1 = 0;
			double l_dbl_dummy2 = 0;
			double l_dbl_dummy3 = 0;

			l_dbl_dummy1 = 0;
			l_dbl_dummy1 = Math.Abs(pr_zuschlaege_summe);

			l_dbl_dummy2 = 0;
			l_dbl_dummy2 = Math.Abs(pr_abschlaege_summe);

			l_dbl_dummy3 = 0;
			l_dbl_dummy3 = (l_dbl_dummy1 + l_dbl_dummy2);

			if (l_dbl_dummy3 == 0)
			{
				return;
			}
			else
			{
				//nichts zu enthalten
			}

			pr_dt_zu_und_abschlaege = null;
			// The fetched table is kept in pr_dt_zu_und_abschlaege, and the rows are added to it
			// directly.
			pr_dt_zu_und_abschlaege = pr_f_dt_zu_und_abschlaege_erstellen(pr_rechnung_02);

			l_a_zeile = null;
			l_a_zeile = cls_allgemeine.p_neues_string_array_mit_den_spaltennamen_basierend_auf_den_spalten_der_tabelle(pr_dt_zu_und_abschlaege);

			cls_allgemeine.p_f_zeile_hinzufuegen(pr_dt_zu_und_abschlaege, l_a_zeile, 0);

			l_a_zeile = null;
			l_a_zeile = cls_allgemeine.p_f_neues_string_array_basierend_auf_den_spalten_der_tabelle(pr_dt_zu_und_abschlaege);

			l_liste_dummy = null;
			l_liste_dummy = p_f_abschlaege(pr_BG_00_INVOICE);
			if (l_liste_dummy != null)
			{
				foreach (string[] l_array in l_liste_dummy)
				{
					cls_allgemeine.p_f_zeile_hinzufuegen(pr_dt_zu_und_abschlaege, l_array, 0);
				}
			}
			else
			{
				//nichts zu enthalten
			}

			// Charge rows follow the allowance rows in the same table. Either list may be null, in
			// which case it adds nothing.
			l_liste_dummy = null;
			l_liste_dummy = p_f_zuschlaege(pr_BG_00_INVOICE);
			if (l_liste_dummy != null)
			{
				foreach (string[] l_array in l_liste_dummy)
				{
					cls_allgemeine.p_f_zeile_hinzufuegen(pr_dt_zu_und_abschlaege, l_array, 0);
				}
			}
			else
			{
				//nichts zu enthalten
			}

			l_liste_dummy = null;
			l_a_zeile = null;
		}
		/// <summary>
		/// Fills the attachments table with one-column text rows for each supporting document, with
		/// a dash row between documents.
		/// </summary>
		private static void pr_v_dt_dateien()
		{
			cls_startwerte.p_v_default();
			DataTable l_dt_dummy = null;
			string[] l_a_zeile = null;
			string l_s_identifier = null;
			string l_s_description = null;
			string l_s_location = null;
			string l_s_mimecode = null;
			string l_s_filename = null;
			int l_i_dummy = 0;
			int l_i_dummy2 = 0;

			l_dt_dummy = null;
			l_dt_dummy = pr_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.anlage_dateien);

			l_a_zeile = null;
			l_a_zeile = cls_allgemeine.p_f_neues_string_array_basierend_auf_den_spalten_der_tabelle(l_dt_dummy);

			l_i_dummy = 0;
			l_i_dummy = pr_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Count;
			if (l_i_dummy > 0)
			{
				l_i_dummy2 = 0;
				foreach (cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT in pr_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS)
				{
					l_i_dummy2 = (l_i_dummy2 + 1);

					l_s_identifier = string.Empty;
					l_s_description = string.Empty;
					l_s_location = string.Empty;
					l_s_mimecode = string.Empty;
					l_s_filename = string.Empty;
					l_s_identifier = l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.supporting_document_reference;
					l_s_description = l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.supporting_document_description;
					l_s_location = l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.external_document_location;
					l_s_mimecode = l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.attached_document_mime_format;
					l_s_filename = l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.attached_document_dateiname;

					// When the reference equals the MIME code, including when both are null, the
					// document's type code replaces the identifier if one is present.
					if (l_s_identifier == l_s_mimecode)
					{
						if (string.IsNullOrEmpty(l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.zgf_type_code) == false)
						{
							l_s_identifier = l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.zgf_type_code;
						}
						else
						{
							//nichts zu enthalten
						}
					}
					else
					{
						//nichts zu enthalten
					}

					// An empty description falls back to the document's name.
					if (string.IsNullOrEmpty(l_s_description) == true)
					{
						if (string.IsNullOrEmpty(l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.zgf_name) == false)
						{
							l_s_description = l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.zgf_name;
						}
						else
						{
							//nichts zu enthalten
						}
					}
					else
					{
						//nichts zu enthalten
					}

					if (string.IsNullOrEmpty(l_s_identifier) == false)
					{
						// An identifier equal to the type code is shown as Kennung. Any other
						// identifier is shown as Name, unless it only repeats the file name.
						if (l_s_identifier == l_cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT.zgf_type_code)
						{
							cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[1] { "Kennung: " + l_s_identifier }, 0);
						}
						else
						{
							if (l_s_identifier != l_s_filename)
							{
								cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[1] { "Name: " + l_s_identifier }, 0);
							}
							else
							{
								//nichts zu enthalten
							}
						}
					}
					else
					{
						//nichts zu enthalten
					}

					if (string.IsNullOrEmpty(l_s_description) == false)
					{
						cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[1] { "Beschreibung: " + l_s_description }, 0);
					}
					else
					{
						//nichts zu enthalten
					}

					if (string.IsNullOrEmpty(l_s_location) == false)
					{
						cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[1] { "Verweis: " + l_s_location }, 0);
					}
					else
					{
						//nichts zu enthalten
					}

					if (string.IsNullOrEmpty(l_s_mimecode) == false)
					{
						cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[1] { "Dateiformat: " + l_s_mimecode }, 0);
					}
					else
					{
						//nichts zu enthalten
					}

					if (string.IsNullOrEmpty(l_s_filename) == false)
					{
						cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[1] { "Dateiname: " + l_s_filename }, 0);
					}
					else
					{
						//nichts zu enthalten
					}

					// The counter is incremented before this test, so the dash separator follows
					// every document but the last. With 3 documents it appears after the first and
					// the second only.
					if (l_i_dummy2 < l_i_dummy)
					{
						cls_allgemeine.p_f_zeile_hinzufuegen(l_dt_dummy, new string[1] { " - " }, 0);
					}
				}
			}
			else
			{
				//nichts zu enthalten
			}

			l_dt_dummy = cls_dispose.p_f_dispose_datatable(l_dt_dummy);
			l_dt_dummy = null;

			l_a_zeile = null;
		}
	}
}
