/*
 * Checks one parsed invoice. pr_f_pruefung_zahlen_werte recomputes line, surcharge, discount, tax
 * and total amounts from the invoice's output tables and compares them with the values read in.
 * pr_f_pruefung_integritaetsbedingungen_BR tests mandatory fields and BR rules on the parsed
 * model, and checks each line through pr_f_pruefung_vorschriften_invoice_line_item. Findings go
 * through pr_v_fehlermeldungen_hinzufuegen into one static list, which p_f_pruefung_ausfuehren
 * creates before the checks and drops after them. That method then writes the list into a
 * one-column table and a log text, shows the table in a modal window and logs the text. Each
 * method that takes a parameter first runs a one-pass guard, which skips its body on null input or
 * when the global stop flag is set.
 */
using s2industries.ZUGFeRD;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ns_er_viewer
{
    /// <summary>
    /// Static checker for one invoice. Its methods share one message list, so checks must not run
    /// for two invoices at the same time.
    /// </summary>
    internal class cls_plausibilitaet
    {
        /// <summary>
        /// Collects every finding for the current run. It only exists while p_f_pruefung_ausfuehren
        /// runs: it is created at the start of that call and set back to null at its end.
        /// </summary>
        private static List<string> pr_liste_fehlermeldungen;

        /// <summary>
        /// Runs all checks on one invoice, shows the findings in a modal list window, logs them and
        /// returns true. It returns false when the invoice is null or a stop was already raised. In
        /// that case nothing is shown or logged.
        /// </summary>
        internal static bool p_f_pruefung_ausfuehren(cls_rechnung_02 l_rechnung_02)
        {
            // Called at the top of every method here that takes a parameter. It runs before any
            // local is set and before the guard reads the global stop flag, so whatever it
            // prepares is in place for the guard.
            cls_startwerte.p_v_default();

            // Stays null unless the user leaves the first window with Yes. Only then is a helper
            // created through it, and the second display is started from that helper. It is
            // cleared again before the method returns.
            cls_thread_frm_dgv l_thread_frm_dgv = null;
            frm_dgv l_frm_dgv = null;
            DialogResult l_dialog_result = DialogResult.None;
            // Built only inside the main block. When the guard skips the run, it is still null
            // when it reaches the disposal call near the end, and that call then receives null.
            DataTable l_DT_anzeige = null;
            // Holds the CRLF-separated parts of one list entry. It is refilled for each entry in
            // the output loop, so one entry can yield several table rows.
            String[] l_arr_meldung = null;
            // Built in step with the table rows, line for line. It is written to the log only
            // after the modal window has closed, and also after a failed ShowDialog.
            String l_msg = null;
            //
            bool l_boo_erg = false;
            //
            int l_int_ausfuehren = 0;
            // Drives both one-pass loops. It is reset to 0 between them, so each loop starts again
            // at 1 and compares that against l_int_ausfuehren.
            int l_int_zaehler = 0;
            // Raised before each point that may call cls_stop.p_f_err, and its value is passed
            // there as text. On a normal run the guard reports 1, the arithmetic check 2 and the
            // rule check 3, so the number tells which step raised the stop.
            int l_ind_try = 0;
            // Same numbering scheme for catch blocks, passed to cls_try.p_f_err. This method has
            // only the ShowDialog catch, so it reports 1.
            int l_ind_catch = 0;

            /* +++++++++++++++++++++++++++++++++++ */
            /*                                     */
            /* Vorbelegungen.                      */
            /*                                     */
            /* +++++++++++++++++++++++++++++++++++ */

            l_boo_erg = false;

            // Trace of the loop: it starts at 1, the test 1 == 1 runs the body once, the increment
            // gives 2, and 2 == 1 ends it. The second loop below uses the same pair of variables.
            l_int_ausfuehren = 1;
            // This loop runs at most once and serves as a block that break can leave. The same
            // guard pattern opens every method here.
            for (l_int_zaehler = 1; l_int_zaehler == l_int_ausfuehren; l_int_zaehler++)
            {
                l_ind_try += 1;
                if (l_rechnung_02 == null)
                {
                    // A null invoice raises the stop flag, so the main block below is skipped.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_ind_try));
                }
                // The stop flag is global and shared across calls. A stop raised earlier by any
                // caller therefore ends the run here as well, even when the invoice itself is
                // valid, and the method then returns false.
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            l_int_zaehler = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                // With l_int_ausfuehren at 0 the loop condition 1 == 0 fails, so the main block
                // never runs.
                l_int_ausfuehren = 0;
            }


            /* +++++++++++++++++++++++++++++++++++ */
            /*                                     */
            /* Programmcode.                       */
            /*                                     */
            /* +++++++++++++++++++++++++++++++++++ */

            for (l_int_zaehler = 1; l_int_zaehler == l_int_ausfuehren; l_int_zaehler++)
            {

                // The list is rebuilt for each run so that findings from an earlier invoice never
                // show up in this one.
                pr_liste_fehlermeldungen = null;
                // Every call of pr_v_fehlermeldungen_hinzufuegen made during this run appends to
                // this list. The order of the check calls below is therefore the order of the rows
                // in the output.
                pr_liste_fehlermeldungen = new List<string>();

                // --- XRechnung und ZUGFeRD ---
                l_boo_erg = false;
                // The arithmetic checks run first. Their messages come before the rule messages in
                // the output.
                l_boo_erg = pr_f_pruefung_zahlen_werte(l_rechnung_02);
                // p_dummy is set but never read in this method.
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                // On a normal run this gives 2, which is the number passed to the handler if the
                // arithmetic check returns false.
                l_ind_try += 1;
                // pr_f_pruefung_zahlen_werte returns false only when its own guard skipped the
                // body. The invoice is already known to be non-null here, so false means the stop
                // flag was set by the time that method started.
                if (l_boo_erg == false)
                {
                    // A failed check is reported through the stop handler, but the following
                    // checks still run.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, String.Format("{0}", l_ind_try));
                }


                // --- XRechnung und ZUGFeRD ---
                l_boo_erg = false;
                // Mandatory-field and BR-rule checks on the parsed invoice model. These add their
                // messages after the arithmetic findings.
                l_boo_erg = pr_f_pruefung_integritaetsbedingungen_BR(l_rechnung_02);
                cls_statics.p_eigenschaften.p_dummy = "hier nicht";

                // On a normal run this gives 3, which is the number reported for a failed rule
                // check.
                l_ind_try += 1;
                // Besides a set stop flag, false also comes from an invoice whose structure is
                // neither xrechnung nor zugferd. Such an invoice is therefore reported through the
                // handler here, while the run and the display still go on.
                if (l_boo_erg == false)
                {
                    // The handler's return value becomes the new p_stop. The guard of the next
                    // call into this class reads that value.
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(false, true, false, String.Format("{0}", l_ind_try));
                }


                // --- XRechnung ---
                l_boo_erg = false;
                // Each of the following rule groups returns true and adds no message, and its
                // result is overwritten before anyone reads it.
                l_boo_erg = pr_f_pruefung_bedingungen_BR_CO();

                // --- XRechnung ---
                l_boo_erg = false;
                l_boo_erg = pr_f_pruefung_umsatzsteuerregeln_BR_S();

                // --- XRechnung ---
                l_boo_erg = false;
                l_boo_erg = pr_f_pruefung_umsatzsteuersatz_0_BR_Z();

                // --- XRechnung ---
                l_boo_erg = false;
                l_boo_erg = pr_f_pruefung_umsatzsteuersatz_keine_BR_E();

                // --- XRechnung ---
                l_boo_erg = false;
                l_boo_erg = pr_f_pruefung_reverse_charge_BR_AE();

                // --- XRechnung ---
                l_boo_erg = false;
                l_boo_erg = pr_f_pruefung_innergemeinschaftliche_lieferung_BR_IC();

                // --- XRechnung ---
                l_boo_erg = false;
                l_boo_erg = pr_f_pruefung_export_BR_G();

                // --- XRechnung ---
                l_boo_erg = false;
                l_boo_erg = pr_f_pruefung_kein_anwendung_des_steuerrechts_BR_O();

                // --- XRechnung ---
                l_boo_erg = false;
                l_boo_erg = pr_f_pruefung_kanarische_inseln_BR_IG();

                // --- XRechnung ---
                l_boo_erg = false;
                l_boo_erg = pr_f_pruefung_ceuta_und_melilla_BR_IP();

                // --- XRechnung ---
                l_boo_erg = false;
                l_boo_erg = pr_f_pruefung_peppol_PEPPOL();

                // --- XRechnung ---
                l_boo_erg = false;
                // This is the last rule group. From here on the list is only read, to build the
                // display table and the log text, and nothing is added to it.
                l_boo_erg = pr_f_pruefung_national_BR_DE();

                //

                l_DT_anzeige = null;
                // The table has one unnamed column. Each row holds one output line, and null rows
                // show up as blank lines.
                l_DT_anzeige = new DataTable();
                // With no name given, DataTable assigns the default name Column1 to the column.
                // Every Rows.Add below passes at most one value, so each row fills only this cell.
                l_DT_anzeige.Columns.Add();

                l_msg = string.Empty;
                // The text for the log is built in parallel with the table, so both hold the same
                // lines in the same order.
                l_msg += l_rechnung_02.p_xml_datei + Environment.NewLine;
                // The blank line in the log text matches the empty row that is added to the table
                // right after the file name.
                l_msg += Environment.NewLine;

                // Rows.Add with one value fills the single column. The parameterless Rows.Add on
                // the next line leaves the cell as DBNull, which the window shows as an empty
                // line.
                l_DT_anzeige.Rows.Add(l_rechnung_02.p_xml_datei);
                l_DT_anzeige.Rows.Add();

                // With no findings a fixed success line is shown instead of the header.
                if (pr_liste_fehlermeldungen.Count == 0)
                {
                    // This text gets no trailing newline. The lines written in the error branch
                    // end with Environment.NewLine.
                    l_msg += "Die Analyse ergab keine Fehler.";
                    l_DT_anzeige.Rows.Add("Die Analyse ergab keine Fehler.");
                    l_DT_anzeige.Rows.Add();
                }
                else
                {
                    // The header and a blank line are written the same way into the log text and
                    // the table, so the two stay aligned.
                    l_msg += "Die Analyse ergab folgende Fehler/Warnungen:" + Environment.NewLine;
                    l_msg += Environment.NewLine;
                    l_DT_anzeige.Rows.Add("Die Analyse ergab folgende Fehler/Warnungen:");
                    l_DT_anzeige.Rows.Add();

                    // Entries come out in the order they were added: the arithmetic findings
                    // first, then the rule findings. An entry that holds several lines keeps its
                    // inner order.
                    foreach (var l_itm in pr_liste_fehlermeldungen)
                    {
                        l_arr_meldung = null;
                        // One list entry can span several lines. Each line becomes its own table
                        // row.
                        l_arr_meldung = Regex.Split(l_itm, "\r\n");
                        // Example: an entry "a" CRLF "b" CRLF splits into "a", "b" and "". This
                        // gives two rows and two log lines, because the empty last part is
                        // skipped.
                        foreach (var l_meldung in l_arr_meldung)
                        {
                            if (string.IsNullOrEmpty(l_meldung))   // nur nach dem letzten
                            {
                                continue;
                            }

                            // Each kept part gets exactly one log line and one table row. Below
                            // the header, the log and the table therefore always hold the same
                            // lines.
                            l_msg += l_meldung + Environment.NewLine;
                            l_DT_anzeige.Rows.Add(l_meldung);
                        }
                    }
                }

                l_frm_dgv = null;
                // The file name doubles as the window caption and as the first row of the table.
                l_frm_dgv = new frm_dgv(l_DT_anzeige, l_rechnung_02.p_xml_datei);
                // The window is kept in front, so the findings stay visible above the invoice
                // view.
                l_frm_dgv.p_immer_im_vordergrund_halten = true;
                // Offers close, continue and save. frm_dgv decides which DialogResult each button
                // sets, and only Yes is acted on below.
                l_frm_dgv.p_std_buttons_v2 = pc_enum.std_buttons_v2.schliessen_weiter_speichern;

                l_dialog_result = DialogResult.None;
                // ShowDialog blocks until the window closes. The table is therefore disposed only
                // after the user has finished with this window, and the second window receives it
                // after this one has closed.
                try
                {
                    l_ind_catch += 1;
                    // If showing the window fails, the error goes to the handler and the result
                    // stays None, so no second window is opened.
                    l_dialog_result = l_frm_dgv.ShowDialog();
                }
                catch (Exception e1)
                {
                    // The run continues after a failed ShowDialog. The Yes test fails, the log
                    // text is still written and the method still returns true.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e1, false, true, false, String.Format("{0}", l_ind_catch));
                }

                // Yes comes from the window's extra button. It opens the same table in a separate
                // window that only offers close and save.
                if (l_dialog_result == DialogResult.Yes)
                {
                    l_thread_frm_dgv = null;
                    // A new helper is created each time Yes is chosen. It is set up first and then
                    // started with the table and the file name.
                    l_thread_frm_dgv = new cls_thread_frm_dgv();
                    // Set before the start call, so the second window opens with only close and
                    // save.
                    l_thread_frm_dgv.p_std_buttons_v2 = pc_enum.std_buttons_v2.schliessen_speichern;
                    // The table is handed to the second window while it is disposed below. Whether
                    // that window still needs its own copy is decided inside cls_thread_frm_dgv.
                    l_thread_frm_dgv.p_v_task_start(l_DT_anzeige, l_rechnung_02.p_xml_datei, false);
                }

                // meldung loggen
                cls_loggen.p_f_meldung_loggen(l_msg);

                // This is reached only after a full run, so true means the checks were executed,
                // not that the invoice had no faults.
                l_boo_erg = true;
            }

            /* +++++++++++++++++++++++++++++++++++ */
            /*                                     */
            /* Rückgabewert/Parameter.             */
            /*                                     */
            /* +++++++++++++++++++++++++++++++++++ */

            l_int_zaehler = 0;
            // Disposes the display table after the modal window has closed.
            l_DT_anzeige = cls_dispose.p_f_dispose_datatable(l_DT_anzeige);

            // Drops the shared list, so any later call to the check methods without a new run
            // finds no list.
            pr_liste_fehlermeldungen = null;
            // Setting this local to null only drops the reference. The object that was started is
            // left as it is.
            l_thread_frm_dgv = null;
            l_DT_anzeige = null;
            l_arr_meldung = null;

            // False only when the guard skipped the run. Otherwise the result is true, whatever
            // was found and even when the window could not be shown.
            return l_boo_erg;
        }

        //__________________________________________________________________________________________________________________

        private static bool pr_f_pruefung_zahlen_werte(cls_rechnung_02 l_rechnung_02)
        {
            // Recomputes line sums, surcharges and discounts, tax per rate and the totals, and
            // compares them with the values read from the invoice tables. Every mismatch becomes a
            // message. It returns true once the block has run.
            cls_startwerte.p_v_default();
            //
            DataTable l_dt_summenbildung_01 = null;
            // Receives typed copies of the sub-position rows. It has the same five source columns
            // and three computed columns as the copy of the main positions.
            DataTable l_dt_summenbildung_02 = null;
            // Receives every totals row as Name and Wert before that row's name is compared. Its
            // last added row is the one whose Name the per-rate tax test reads.
            DataTable l_dt_summenbildung_03 = null;
            DataTable l_dt_summenbildung_04 = null;
            //
            DataTable l_dt_pruefung_positionen = null;
            DataTable l_dt_pruefung_positionen_subpositionen = null;
            DataTable l_dt_pruefung_steuersaetze = null;
            //
            DataRow l_dr_nach = null;
            // In the totals loop this points at the row just added. The per-rate tax test in the
            // same pass reads its Name, so that test always concerns the current totals row.
            DataRow l_dr_neu1 = null;
            //
            List<string> l_lis_pos_spalten = null;
            List<string> l_lis_pos_neue_spalten = null;
            // Shared scratch text. It holds cell contents, the first cell of a table during header
            // detection, and finished message texts.
            string l_str = null;
            string l_str_name = null;
            // Pattern with four placeholders: the position, the computed net, the read net and
            // their difference. Each number is shown with two decimals.
            string l_str_format = null;
            //
            double l_dou_menge = 0;
            double l_dou_einzelpreis = 0;
            double l_dou_gesamtpreis = 0;
            double l_dou_wert = 0;
            // The signed Betrag of a surcharge or discount row. In the totals loop it holds the
            // converted Wert of the current row instead.
            double l_dou_betrag = 0;
            double l_dou_steuer = 0;
            // Scratch value. It holds a rounded read total, a rate taken from the rate table or a
            // base amount from the tax details.
            double l_dou_zwischenwert = 0;
            double l_dou_differenz = 0;
            // The computed side of each totals comparison. It is rounded to 2 places, except in
            // the first Gesamtbetrag test, where only the tax part is rounded.
            double l_dou_berechnet = 0;
            // The current totals row's value rounded to 2 places. The per-rate tax test compares
            // against it.
            double l_dou_ausgelesen = 0;
            // The tax of all main positions at one rate plus that rate's correction from
            // surcharges and discounts. It is rounded before the comparison.
            double l_dou_mwst_satz_summe = 0;
            // Net total of the main positions. The Gesamt netto row later adds the discounts and
            // surcharges to it in place, and Gesamtbetrag uses the changed value.
            double l_dou_netto_preis_summe_01 = 0;
            // Net of one position: quantity times unit price, unrounded. It is also the base for
            // that position's gross and tax.
            double l_dou_netto_preis_summe_02 = 0;
            // The read line total rounded to 2 places, used only for the line comparison.
            double l_dou_netto_preis_summe_03 = 0;
            // Gross of one position. Its tax is derived from it as gross minus net.
            double l_dou_brutto_preis_summe = 0;
            double l_dou_brutto_preis_summe_01 = 0;
            // Tax total of the main positions. The MwSt gesamt row adds the per-rate corrections
            // to it in place, and Gesamtbetrag reads the result.
            double l_dou_mwst_batrag_berechnet_summe_01 = 0;
            // Tax of one position, computed as gross minus net and stored in that position's row.
            double l_dou_mwst_batrag_berechnet_summe_02 = 0;
            double l_dou_subposition_netto = 0;
            double l_dou_subposition_netto_gerundet = 0;
            double l_dou_summe_subpositionen = 0;
            double l_dou_dt_positionssumme = 0;
            double l_dou_dt_umsatzsteuer = 0;
            // Sum of the positive Betrag values in the surcharge table. It is compared with the
            // Zuschläge row and added to the net in the Gesamt netto row.
            double l_dou_dt_zuschlaege = 0;
            // Sum of the zero and negative Betrag values, so it is never positive. It is compared
            // with the Abschläge row as a negative number.
            double l_dou_dt_abschlaege = 0;
            // Gesamtbetrag as read from the first totals pass. Only the prepayment check uses it.
            double l_dou_dt_gesamtsumme = 0;
            double l_dou_dt_vorauszahlung = 0;
            double l_dou_dt_zu_zahlender_betrag = 0;
            double l_dou_zu_zahlen_berechnet = 0;
            double l_dou_zu_zahlen_differenz = 0;
            double l_dou_rundung_erg = 0;
            // Tax recomputed from the tax details. It stays 0 unless the MwSt gesamt row
            // mismatched, and while it is 0 a Gesamtbetrag mismatch is not reported.
            double l_dou_summe_steuersumme = 0;
            double l_dou_steuerdetails_summe = 0;
            //
            int l_int_count1 = 0;
            // Row count of the table currently being read, header row included.
            int l_int_count2 = 0;
            // Index of the first data row: 0, or 1 after a header row. The copy loops start from
            // it.
            int l_int_count3 = 0;
            int l_int_count4 = 0;
            //
            bool l_boo_bedingung = false;
            // Set true at the end of the body. Findings never set it back to false.
            bool l_boo_pruefung = false;
            //
            int l_int_ausfuehren = 0;
            int l_int_zaehler = 0;
            int l_ind_try = 0;
            int l_ind_catch = 0;

            /* +++++++++++++++++++++++++++++++++++ */
            /*                                     */
            /* Vorbelegungen.                      */
            /*                                     */
            /* +++++++++++++++++++++++++++++++++++ */

            l_boo_pruefung = false;

            l_int_ausfuehren = 1;
            for (l_int_zaehler = 1; l_int_zaehler == l_int_ausfuehren; l_int_zaehler++)
            {
                l_ind_try += 1;
                if (l_rechnung_02 == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_ind_try));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            l_int_zaehler = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                l_int_ausfuehren = 0;
            }


            /* +++++++++++++++++++++++++++++++++++ */
            /*                                     */
            /* Programmcode.                       */
            /*                                     */
            /* +++++++++++++++++++++++++++++++++++ */

            for (l_int_zaehler = 1; l_int_zaehler == l_int_ausfuehren; l_int_zaehler++)
            {

                l_dt_summenbildung_01 = null;
                // All working tables exist before any section runs. Each disposal call at the end
                // therefore receives a table, even when its section was skipped.
                l_dt_summenbildung_01 = new DataTable();
                l_dt_summenbildung_02 = null;
                l_dt_summenbildung_02 = new DataTable();
                l_dt_summenbildung_03 = null;
                l_dt_summenbildung_03 = new DataTable();
                l_dt_summenbildung_04 = null;
                l_dt_summenbildung_04 = new DataTable();
                l_dt_pruefung_positionen = null;
                l_dt_pruefung_positionen = new DataTable();
                l_dt_pruefung_positionen_subpositionen = null;
                l_dt_pruefung_positionen_subpositionen = new DataTable();
                l_dt_pruefung_steuersaetze = null;
                l_dt_pruefung_steuersaetze = new DataTable();

                try
                {
                    // l_ind_catch is raised before each try block. The number handed to
                    // cls_try.p_f_err tells which catch fired, counted in the order the blocks
                    // were reached.
                    l_ind_catch += 1;
                    // Holds each distinct tax rate once. mwst_korrektur collects the tax share of
                    // the surcharges and discounts at that rate.
                    l_dt_pruefung_steuersaetze.Columns.Add("mwst_satz").DataType = typeof(double);
                    // Both columns are typed double. Rows are later added by position as (rate,
                    // 0), so the column order matters.
                    l_dt_pruefung_steuersaetze.Columns.Add("mwst_korrektur").DataType = typeof(double);
                }
                catch (Exception e1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e1, false, true, false, String.Format("{0}", l_ind_catch));
                }


                // --- Positionen ---
                l_lis_pos_spalten = null;
                l_lis_pos_spalten = new List<string>();
                l_lis_pos_neue_spalten = null;
                l_lis_pos_neue_spalten = new List<string>();

                // The positions table may be missing or empty. In that case all sums stay 0 and
                // the totals below are compared against 0.
                if (l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.positionen) != null)
                {

                    // A positions table that exists but has no rows is treated like a missing one.
                    // The header test below would fail without a row 0.
                    if (l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.positionen).Rows.Count > 0)
                    {

                        //  - in tabellenzeile wechseln
                        l_int_count3 = 0;
                        // True means the table is copied and calculated. Only a table that holds
                        // just a header row sets it to false.
                        l_boo_bedingung = true;
                        l_int_count2 = 0;

                        // Example: a header and three data rows give a count of 4 and a start of
                        // 1, so rows 1 to 3 are copied.
                        l_int_count2 = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.positionen).Rows.Count;
                        l_str = string.Empty;
                        // The first row may be a header row whose first cell is Pos, with or
                        // without quotes. Data then starts at index 1.
                        l_str = Convert.ToString(l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.positionen).Rows[0].ItemArray.GetValue(0));
                        // Only the first cell of the first row is tested. Any other text there
                        // makes row 0 a data row, so copying starts at 0.
                        if (l_str == @"Pos" || l_str == "\"" + @"Pos" + "\"")
                        {
                            l_int_count3 = 1;

                            // 	wenn es keine Inhalte gibt
                            if (l_int_count2 == l_int_count3)
                            {
                                l_boo_bedingung = false;
                            }
                        }

                        // --- diese Tabelle kommt

                        if (l_boo_bedingung == true)
                        {
                            // The typed copy takes only these columns. The source table must have
                            // all of them, otherwise the indexer throws and the catch below ends
                            // the copy early.
                            l_lis_pos_spalten = null;
                            l_lis_pos_spalten = new List<string>();
                            // Each name in this list is read from every source row by name, so it
                            // has to exist as a column in the source.
                            l_lis_pos_spalten.Add("Pos");
                            l_lis_pos_spalten.Add("Menge");
                            l_lis_pos_spalten.Add("Einzelpreis");
                            l_lis_pos_spalten.Add("MwSt");
                            l_lis_pos_spalten.Add("Gesamtpreis");

                            l_lis_pos_neue_spalten = null;
                            l_lis_pos_neue_spalten = new List<string>();
                            // These computed columns are filled during the calculation, so they
                            // can later be summed per tax rate.
                            l_lis_pos_neue_spalten.Add("mwst_betrag_berechnet");
                            // Filled later with quantity × unit price for the row.
                            l_lis_pos_neue_spalten.Add("gesamtbetrag_netto_berechnet");
                            // Filled later with net / 100 × (100 + rate) for the row.
                            l_lis_pos_neue_spalten.Add("gesamtbetrag_brutto_berechnet");

                            try
                            {
                                l_ind_catch += 1;
                                foreach (var l_itm in l_lis_pos_spalten)
                                {
                                    l_dt_summenbildung_01.Columns.Add(l_itm).DataType = typeof(double);
                                }
                            }
                            catch (Exception e2)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e2, false, true, false, String.Format("{0}", l_ind_catch));
                            }

                            try
                            {
                                l_ind_catch += 1;
                                foreach (var l_itm in l_lis_pos_neue_spalten)
                                {
                                    // These columns come after the source columns. NewRow leaves
                                    // them as DBNull until the calculation writes them.
                                    l_dt_summenbildung_01.Columns.Add(l_itm).DataType = typeof(double);
                                }
                            }
                            catch (Exception e3)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e3, false, true, false, String.Format("{0}", l_ind_catch));
                            }

                            try
                            {
                                l_ind_catch += 1;
                                // Pos is an identifier, not a number. It is switched back to
                                // string after the loop above made every column double.
                                l_dt_summenbildung_01.Columns["Pos"].DataType = typeof(string);
                            }
                            catch (Exception e4)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e4, false, true, false, String.Format("{0}", l_ind_catch));
                            }

                            try
                            {
                                l_ind_catch += 1;
                                // Starts after the header row when there is one (l_int_count3 =
                                // 1).
                                for (l_int_count1 = l_int_count3; l_int_count1 < l_int_count2; l_int_count1++)
                                {
                                    l_dr_nach = null;
                                    // Cells are read from this row by column name, whatever type
                                    // the source column has.
                                    l_dr_nach = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.positionen).Rows[l_int_count1];
                                    l_dr_neu1 = null;
                                    // The new row takes this table's schema but becomes part of
                                    // the table only through Rows.Add.
                                    l_dr_neu1 = l_dt_summenbildung_01.NewRow();
                                    //

                                    foreach (var l_itm in l_lis_pos_spalten)
                                    {
                                        l_str = string.Empty;
                                        // Convert.ToString turns DBNull into an empty string. An
                                        // empty source cell therefore reaches the converter as "",
                                        // and the converter decides the resulting double.
                                        l_str = Convert.ToString(l_dr_nach[l_itm]);
                                        //
                                        if (l_dt_summenbildung_01.Columns[l_itm].DataType == typeof(string))
                                        {
                                            // Pos keeps the source text unchanged, including any
                                            // surrounding quotes, and appears that way in
                                            // messages.
                                            l_dr_neu1[l_itm] = l_str;
                                        }
                                        else if (l_dt_summenbildung_01.Columns[l_itm].DataType == typeof(double))
                                        {
                                            l_dou_wert = 0;
                                            // Text is converted through the project converter,
                                            // which decides how separators and empty text are
                                            // read.
                                            l_dou_wert = cls_konvertierung.p_f_text_zu_double(l_str);
                                            l_dr_neu1[l_itm] = l_dou_wert;
                                        }
                                    }
                                    //

                                    l_dt_summenbildung_01.Rows.Add(l_dr_neu1);
                                }

                                // If one row throws, control passes to the catch below. The rows
                                // added so far stay in the table, and the calculation then works
                                // on that partial table.
                                l_int_count1 = 0;
                            }
                            catch (Exception e5)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e5, false, true, false, String.Format("{0}", l_ind_catch));
                            }


                            /* -------------------------------- */
                            /*                                  */
                            /*  Berechnungen durchfuehren.      */
                            /*                                  */
                            /* -------------------------------- */

                            l_dou_netto_preis_summe_01 = 0;
                            // All three sums start at 0 and stay at 0 when no data row can be
                            // calculated. The totals are then compared against 0.
                            l_dou_brutto_preis_summe_01 = 0;
                            l_dou_mwst_batrag_berechnet_summe_01 = 0;

                            // EN 16931-1 : 2017+A1 : 2019 - Seite 55 / 62
                            //  "Anzahl Einheiten " x " Einzelpreis der Einheit " - " Preisnachlass auf der Ebene der Rechnungsposition " + " Gebühren auf der Ebene der Rechnungsposition "

                            foreach (DataRow l_dr_position in l_dt_summenbildung_01.Rows)
                            {
                                // A row without quantity or unit price is reported unless it is
                                // entirely empty. Entirely empty rows are skipped without a
                                // message.
                                if (l_dr_position["Menge"] == DBNull.Value || l_dr_position["Einzelpreis"] == DBNull.Value)
                                {
                                    l_boo_bedingung = false;
                                    l_boo_bedingung = cls_allgemeine.p_f_datarow_ist_leer(l_dr_position);
                                    if (l_boo_bedingung == false)
                                    {
                                        l_str = string.Empty;
                                        // The row's Pos text is the only parameter of the message.
                                        l_str = cls_texte.p_f_format_1_parameter("Pos {0} enthält für Menge bzw. Einzelpreis keine gueltigen Werte.", l_dr_position["Pos"]);

                                        l_ind_try += 1;
                                        // The stop flag is checked before every message. Once it
                                        // is set, the remaining rows are left out.
                                        if (cls_statics.p_eigenschaften.p_stop == true)
                                        {
                                            // The stop is reported again with this check's number,
                                            // and then the loop is left.
                                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_ind_try));
                                        }
                                        if (cls_statics.p_eigenschaften.p_stop == true)
                                        {
                                            // break leaves only the loop over positions. The
                                            // sections after it still run, and each of them reads
                                            // the same flag before each of its messages.
                                            break;
                                        }

                                        //
                                        pr_v_fehlermeldungen_hinzufuegen(l_str);
                                    }
                                }
                                else
                                {
                                    //  - Berechung erzwingen -
                                    //  hier alle Berechnungen der XML ignorieren und eigene berechnen
                                    //  zum Vergleich

                                    // Mengenangabe der Position
                                    l_dou_menge = 0;
                                    // Read back from the typed column as a double.
                                    l_dou_menge = cls_konvertierung.p_f_convert_to_double(l_dr_position["Menge"]);

                                    // Preis pro Einheit (exkl. USt.)
                                    l_dou_einzelpreis = 0;
                                    l_dou_einzelpreis = cls_konvertierung.p_f_convert_to_double(l_dr_position["Einzelpreis"]);

                                    // Summe der Position
                                    l_dou_gesamtpreis = 0;
                                    // This is only the value to compare with. The calculation
                                    // itself never uses it.
                                    l_dou_gesamtpreis = cls_konvertierung.p_f_convert_to_double(l_dr_position["Gesamtpreis"]);

                                    // errechneter Preis (exkl. USt.) = Anzahl der Einheiten * Preis pro Einheit
                                    l_dou_netto_preis_summe_02 = 0;
                                    // The line sum is recomputed as quantity × unit price. Line
                                    // allowances and charges are not included. Example: 3 × 1.333
                                    // = 3.999, which rounds to 4.00.
                                    l_dou_netto_preis_summe_02 = l_dou_menge * l_dou_einzelpreis;

                                    l_dou_rundung_erg = 0;
                                    // This rounded copy is used only for the comparison. The sums
                                    // below keep the unrounded product.
                                    l_dou_rundung_erg = cls_konvertierung.p_f_math_round(l_dou_netto_preis_summe_02, 2);

                                    l_dou_netto_preis_summe_03 = 0;
                                    // Example: a read total of 3.999 rounds to 4.00 and matches 3
                                    // × 1.333, which also rounds to 4.00.
                                    l_dou_netto_preis_summe_03 = cls_konvertierung.p_f_math_round(l_dou_gesamtpreis, 2);

                                    // Both sides are rounded to 2 places before the exact
                                    // comparison, so differences below half a cent are not
                                    // reported.
                                    if (l_dou_rundung_erg != l_dou_netto_preis_summe_03)
                                    {
                                        l_str_format = string.Empty;
                                        // N2 shows each number with two decimals in the current
                                        // culture's number format.
                                        l_str_format = "Pos {0} - \"netto Gesamtpreis\" berechnet ({1:N2}) und ausgelesen ({2:N2}) differieren um {3:N2}.";
                                        l_dou_zwischenwert = 0;
                                        l_dou_zwischenwert = cls_konvertierung.p_f_math_round(l_dou_gesamtpreis, 2);
                                        l_dou_differenz = 0;
                                        // The difference uses the unrounded product against the
                                        // value read in, rounded only at the end.
                                        l_dou_differenz = cls_konvertierung.p_f_math_round(l_dou_netto_preis_summe_02 - l_dou_gesamtpreis, 2);

                                        l_str = string.Empty;
                                        // The computed value is passed unrounded. N2 rounds it
                                        // only for display, so the shown value and the shown
                                        // difference agree with the rounded figures.
                                        l_str = cls_texte.p_f_format_4_parameter(l_str_format, l_dr_position["Pos"], l_dou_netto_preis_summe_02, l_dou_zwischenwert, l_dou_differenz);

                                        l_ind_try += 1;
                                        if (cls_statics.p_eigenschaften.p_stop == true)
                                        {
                                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_ind_try));
                                        }
                                        if (cls_statics.p_eigenschaften.p_stop == true)
                                        {
                                            break;
                                        }

                                        //
                                        pr_v_fehlermeldungen_hinzufuegen(l_str);
                                    }


                                    // Umsatzsteuersatz auf den Preis (exkl. USt)
                                    l_dou_steuer = 0;
                                    // The rate is a percentage, such as 19 for 19 percent, as the
                                    // gross formula below assumes.
                                    l_dou_steuer = cls_konvertierung.p_f_convert_to_double(l_dr_position["MwSt"]);

                                    l_boo_bedingung = false;
                                    // Linear search; the table holds each rate only once, so it
                                    // stays small.
                                    foreach (DataRow l_dr_steuersatz in l_dt_pruefung_steuersaetze.Rows)
                                    {
                                        l_dou_wert = 0;
                                        l_dou_wert = cls_konvertierung.p_f_convert_to_double(l_dr_steuersatz["mwst_satz"]);

                                        // Rates are compared as exact doubles, so 19 and 19.0
                                        // share one row.
                                        if (l_dou_wert == l_dou_steuer)
                                        {
                                            l_boo_bedingung = true;
                                            break;
                                        }
                                    }

                                    // Example: positions at 19, 7 and 19 leave two rate rows, one
                                    // for 19 and one for 7, each with correction 0.
                                    if (l_boo_bedingung == false)
                                    {
                                        try
                                        {
                                            l_ind_catch += 1;
                                            // A new rate starts with correction 0. Surcharges and
                                            // discounts add to it later.
                                            l_dt_pruefung_steuersaetze.Rows.Add(l_dou_steuer, 0);
                                        }
                                        catch (Exception e6)
                                        {
                                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e6, false, true, false, String.Format("{0}", l_ind_catch));
                                        }
                                    }


                                    // Preis der Position inkl. USt = Preis (exkl. USt) *  (Umsatzsteuersatz / 100 + 1)
                                    // Preis der Position inkl. USt = Preis (exkl. USt) + USt
                                    l_dou_brutto_preis_summe = 0;
                                    // Example: 200 net at 19 gives 200 / 100 × 119 = 238 gross and
                                    // 38 tax. Nothing is rounded here; rounding happens only on
                                    // the totals.
                                    l_dou_brutto_preis_summe = l_dou_netto_preis_summe_02 / 100 * (100 + l_dou_steuer);

                                    l_dou_mwst_batrag_berechnet_summe_02 = 0;
                                    // Example: 238 − 200 gives 38 tax for that position.
                                    l_dou_mwst_batrag_berechnet_summe_02 = l_dou_brutto_preis_summe - l_dou_netto_preis_summe_02;

                                    // Stored per row, so the per-rate tax test in the totals loop
                                    // can add these amounts up again by rate.
                                    l_dr_position["mwst_betrag_berechnet"] = l_dou_mwst_batrag_berechnet_summe_02;
                                    l_dr_position["gesamtbetrag_netto_berechnet"] = l_dou_netto_preis_summe_02;
                                    l_dr_position["gesamtbetrag_brutto_berechnet"] = l_dou_brutto_preis_summe;

                                    //

                                    l_dou_mwst_batrag_berechnet_summe_01 += l_dou_mwst_batrag_berechnet_summe_02;
                                    //
                                    l_dou_netto_preis_summe_01 += l_dou_netto_preis_summe_02;
                                    // 
                                    l_dou_brutto_preis_summe_01 += l_dou_brutto_preis_summe;
                                    //
                                }
                            }
                        }
                    }
                }


                // --- Positionen mit Teilpositionen ---
                l_dou_summe_subpositionen = 0;

                // Same header test and typed copy as for the main positions, into the second
                // working table. Sub-position amounts are checked row by row but never enter the
                // net or tax totals compared later.
                if (l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.positionen_subpositionen) != null)
                {

                    if (l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.positionen_subpositionen).Rows.Count > 0)
                    {
                        //  - in tabellenzeile wechseln
                        l_int_count3 = 0;
                        l_boo_bedingung = true;
                        l_int_count2 = 0;

                        l_int_count2 = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.positionen_subpositionen).Rows.Count;
                        l_str = string.Empty;
                        l_str = Convert.ToString(l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.positionen_subpositionen).Rows[0].ItemArray.GetValue(0));
                        if (l_str == @"Pos" || l_str == "\"" + @"Pos" + "\"")
                        {
                            l_int_count3 = 1;

                            // 	wenn es keine Inhalte gibt
                            if (l_int_count2 == l_int_count3)
                            {
                                l_boo_bedingung = false;
                            }
                        }

                        // --- diese Tabelle kommt

                        if (l_boo_bedingung == true)
                        {
                            l_lis_pos_spalten = null;
                            l_lis_pos_spalten = new List<string>();
                            l_lis_pos_spalten.Add("Pos");
                            l_lis_pos_spalten.Add("Menge");
                            l_lis_pos_spalten.Add("Einzelpreis");
                            l_lis_pos_spalten.Add("MwSt");
                            l_lis_pos_spalten.Add("Gesamtpreis");

                            l_lis_pos_neue_spalten = null;
                            l_lis_pos_neue_spalten = new List<string>();
                            l_lis_pos_neue_spalten.Add("mwst_betrag_berechnet");
                            l_lis_pos_neue_spalten.Add("gesamtbetrag_netto_berechnet");
                            l_lis_pos_neue_spalten.Add("gesamtbetrag_brutto_berechnet");

                            try
                            {
                                l_ind_catch += 1;
                                foreach (var l_itm in l_lis_pos_spalten)
                                {
                                    l_dt_summenbildung_02.Columns.Add(l_itm).DataType = typeof(double);
                                }
                            }
                            catch (Exception e7)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e7, false, true, false, String.Format("{0}", l_ind_catch));
                            }

                            try
                            {
                                l_ind_catch += 1;
                                foreach (var l_itm in l_lis_pos_neue_spalten)
                                {
                                    l_dt_summenbildung_02.Columns.Add(l_itm).DataType = typeof(double);
                                }
                            }
                            catch (Exception e8)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e8, false, true, false, String.Format("{0}", l_ind_catch));
                            }

                            try
                            {
                                l_ind_catch += 1;
                                l_dt_summenbildung_02.Columns["Pos"].DataType = typeof(string);
                            }
                            catch (Exception e9)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e9, false, true, false, String.Format("{0}", l_ind_catch));
                            }

                            try
                            {
                                l_ind_catch += 1;
                                for (l_int_count1 = l_int_count3; l_int_count1 < l_int_count2; l_int_count1++)
                                {
                                    l_dr_nach = null;
                                    // Rows come from the sub-position table, indexed from the
                                    // start row found above.
                                    l_dr_nach = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.positionen_subpositionen).Rows[l_int_count1];
                                    l_dr_neu1 = null;
                                    l_dr_neu1 = l_dt_summenbildung_02.NewRow();
                                    //

                                    foreach (var l_itm in l_lis_pos_spalten)
                                    {
                                        l_str = string.Empty;
                                        l_str = Convert.ToString(l_dr_nach[l_itm]);
                                        //
                                        if (l_dt_summenbildung_02.Columns[l_itm].DataType == typeof(string))
                                        {
                                            l_dr_neu1[l_itm] = l_str;
                                        }
                                        else if (l_dt_summenbildung_02.Columns[l_itm].DataType == typeof(double))
                                        {
                                            l_dou_wert = 0;
                                            l_dou_wert = cls_konvertierung.p_f_text_zu_double(l_str);
                                            l_dr_neu1[l_itm] = l_dou_wert;
                                        }
                                    }
                                    //

                                    l_dt_summenbildung_02.Rows.Add(l_dr_neu1);
                                }

                                l_int_count1 = 0;
                            }
                            catch (Exception e10)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e10, false, true, false, String.Format("{0}", l_ind_catch));
                            }


                            /* -------------------------------- */
                            /*                                  */
                            /*  Berechnungen durchfuehren.      */
                            /*                                  */
                            /* -------------------------------- */

                            // EN 16931-1 : 2017+A1 : 2019 - Seite 55 / 62
                            //  "Anzahl Einheiten " x " Einzelpreis der Einheit " - " Preisnachlass auf der Ebene der Rechnungsposition " + " Gebühren auf der Ebene der Rechnungsposition "

                            foreach (DataRow l_dr_position in l_dt_summenbildung_02.Rows)
                            {
                                // Same missing-value test and message as for the main positions.
                                if (l_dr_position["Menge"] == DBNull.Value || l_dr_position["Einzelpreis"] == DBNull.Value)
                                {
                                    l_boo_bedingung = false;
                                    l_boo_bedingung = cls_allgemeine.p_f_datarow_ist_leer(l_dr_position);
                                    if (l_boo_bedingung == false)
                                    {
                                        l_str = string.Empty;
                                        l_str = cls_texte.p_f_format_1_parameter("Pos {0} enthält für Menge bzw. Einzelpreis keine gueltigen Werte.", l_dr_position["Pos"]);

                                        l_ind_try += 1;
                                        if (cls_statics.p_eigenschaften.p_stop == true)
                                        {
                                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_ind_try));
                                        }
                                        if (cls_statics.p_eigenschaften.p_stop == true)
                                        {
                                            break;
                                        }

                                        //
                                        pr_v_fehlermeldungen_hinzufuegen(l_str);
                                    }
                                }
                                else
                                {
                                    //  - Berechung erzwingen -
                                    //  hier alle Berechnungen der XML ignorieren und eigene berechnen
                                    //  zum Vergleich

                                    // Mengenangabe der Position
                                    l_dou_menge = 0;
                                    l_dou_menge = cls_konvertierung.p_f_convert_to_double(l_dr_position["Menge"]);

                                    // Sub-positions with quantity 0 are skipped entirely. Their
                                    // rate is not recorded either.
                                    if (l_dou_menge == 0)
                                    {
                                        // The skip comes before the line-sum comparison, so a
                                        // zero-quantity row's Gesamtpreis is never compared.
                                        continue;
                                    }

                                    // Preis pro Einheit (exkl. USt.)
                                    l_dou_einzelpreis = 0;
                                    l_dou_einzelpreis = cls_konvertierung.p_f_convert_to_double(l_dr_position["Einzelpreis"]);

                                    // Summe der Position
                                    l_dou_gesamtpreis = 0;
                                    l_dou_gesamtpreis = cls_konvertierung.p_f_convert_to_double(l_dr_position["Gesamtpreis"]);

                                    // errechneter Preis (exkl. USt.) = Anzahl der Einheiten * Preis pro Einheit
                                    l_dou_netto_preis_summe_02 = 0;
                                    // Example: 2 × 12.345 = 24.69.
                                    l_dou_netto_preis_summe_02 = l_dou_menge * l_dou_einzelpreis;

                                    l_dou_subposition_netto = 0;
                                    // Rounded to 2 places before being added, so
                                    // l_dou_summe_subpositionen is a sum of cent values.
                                    l_dou_subposition_netto = cls_konvertierung.p_f_math_round(l_dou_netto_preis_summe_02, 2);

                                    // Adds the cent value of this sub-position to the running
                                    // sub-position sum.
                                    l_dou_summe_subpositionen += l_dou_subposition_netto;

                                    l_dou_subposition_netto_gerundet = 0;
                                    // Rounding a value that is already rounded to 2 places returns
                                    // it unchanged.
                                    l_dou_subposition_netto_gerundet = cls_konvertierung.p_f_math_round(l_dou_subposition_netto, 2);

                                    l_dou_netto_preis_summe_03 = 0;
                                    l_dou_netto_preis_summe_03 = cls_konvertierung.p_f_math_round(l_dou_gesamtpreis, 2);

                                    // Cent values are compared on both sides, the same test as for
                                    // the main positions.
                                    if (l_dou_subposition_netto_gerundet != l_dou_netto_preis_summe_03)
                                    {
                                        l_str_format = string.Empty;
                                        l_str_format = "Pos {0} - \"netto Gesamtpreis\" berechnet ({1:N2}) und ausgelesen ({2:N2}) differieren um {3:N2}.";
                                        l_dou_zwischenwert = 0;
                                        l_dou_zwischenwert = cls_konvertierung.p_f_math_round(l_dou_gesamtpreis, 2);
                                        l_dou_differenz = 0;
                                        // The difference is taken from the unrounded product, as
                                        // for the main positions.
                                        l_dou_differenz = cls_konvertierung.p_f_math_round(l_dou_netto_preis_summe_02 - l_dou_gesamtpreis, 2);

                                        l_str = string.Empty;
                                        // Unlike the main positions, the message here shows the
                                        // rounded computed value.
                                        l_str = cls_texte.p_f_format_4_parameter(l_str_format, l_dr_position["Pos"], l_dou_subposition_netto, l_dou_zwischenwert, l_dou_differenz);

                                        l_ind_try += 1;
                                        if (cls_statics.p_eigenschaften.p_stop == true)
                                        {
                                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_ind_try));
                                        }
                                        if (cls_statics.p_eigenschaften.p_stop == true)
                                        {
                                            break;
                                        }

                                        //
                                        pr_v_fehlermeldungen_hinzufuegen(l_str);
                                    }


                                    // Umsatzsteuersatz auf den Preis (exkl. USt)
                                    l_dou_steuer = 0;
                                    l_dou_steuer = cls_konvertierung.p_f_convert_to_double(l_dr_position["MwSt"]);

                                    l_boo_bedingung = false;
                                    try
                                    {
                                        l_ind_catch += 1;
                                        // Rates seen in sub-positions join the same rate table, so
                                        // surcharges at those rates also find a row.
                                        foreach (DataRow l_dr_steuersatz in l_dt_pruefung_steuersaetze.Rows)
                                        {
                                            // Exact double comparison of the rates, as in the main
                                            // positions.
                                            if (cls_konvertierung.p_f_convert_to_double(l_dr_steuersatz["mwst_satz"]) == l_dou_steuer)
                                            {
                                                l_boo_bedingung = true;
                                                break;
                                            }
                                        }
                                    }
                                    catch (Exception e11)
                                    {
                                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e11, false, true, false, String.Format("{0}", l_ind_catch));
                                    }

                                    if (l_boo_bedingung == false)
                                    {
                                        try
                                        {
                                            l_ind_catch += 1;
                                            l_dt_pruefung_steuersaetze.Rows.Add(l_dou_steuer, 0);
                                        }
                                        catch (Exception e12)
                                        {
                                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e12, false, true, false, String.Format("{0}", l_ind_catch));
                                        }
                                    }


                                    // Preis der Position inkl. USt = Preis (exkl. USt) *  (Umsatzsteuersatz / 100 + 1)
                                    // Preis der Position inkl. USt = Preis (exkl. USt) + USt
                                    l_dou_brutto_preis_summe = 0;
                                    // The sub-position's gross and tax are written only into its
                                    // own row of the second working table.
                                    l_dou_brutto_preis_summe = l_dou_netto_preis_summe_02 / 100 * (100 + l_dou_steuer);

                                    l_dou_mwst_batrag_berechnet_summe_02 = 0;
                                    l_dou_mwst_batrag_berechnet_summe_02 = l_dou_brutto_preis_summe - l_dou_netto_preis_summe_02;

                                    l_dr_position["mwst_betrag_berechnet"] = l_dou_mwst_batrag_berechnet_summe_02;
                                    l_dr_position["gesamtbetrag_netto_berechnet"] = l_dou_netto_preis_summe_02;
                                    l_dr_position["gesamtbetrag_brutto_berechnet"] = l_dou_brutto_preis_summe;
                                }
                            }
                        }
                    }
                }


                // --- Zu- und Abschlaege ---
                l_dou_dt_abschlaege = 0;
                // Both sums start at 0, so a missing table leaves the Zuschläge and Abschläge
                // checks comparing against 0.
                l_dou_dt_zuschlaege = 0;

                // The rows of this table are summed by the sign of Betrag. Their rates feed the
                // per-rate corrections that MwSt gesamt and the per-rate test add later.
                if (l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zu_und_abschlaege) != null)
                {

                    if (l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zu_und_abschlaege).Rows.Count > 0)
                    {
                        //  - in tabellenzeile wechseln
                        l_int_count3 = 0;
                        l_str = string.Empty;
                        l_str = Convert.ToString(l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zu_und_abschlaege).Rows[0].ItemArray.GetValue(0));
                        // The header cell here is Art instead of Pos. Unlike the positions table,
                        // a header-only table just yields no rows.
                        if (l_str == @"Art" || l_str == "\"" + @"Art" + "\"")
                        {
                            l_int_count3 = 1;
                        }

                        l_int_count2 = 0;
                        // The start row depends only on whether the first cell reads Art.
                        l_int_count2 = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zu_und_abschlaege).Rows.Count;

                        // The index starts at the data start and is advanced at the end of each
                        // pass of the while loop.
                        l_int_count1 = l_int_count3;
                        while (l_int_count1 < l_int_count2)
                        {
                            l_dr_nach = null;
                            l_dr_nach = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.zu_und_abschlaege).Rows[l_int_count1];

                            // The message text reuses the position wording, but the name given
                            // comes from the Art column.
                            if (l_dr_nach["Betrag"] == DBNull.Value)
                            {
                                l_boo_bedingung = false;
                                l_boo_bedingung = cls_allgemeine.p_f_datarow_ist_leer(l_dr_nach);
                                if (l_boo_bedingung == false)
                                {
                                    l_str = string.Empty;
                                    l_str = cls_texte.p_f_format_1_parameter("Pos {0} enthält für Menge bzw. Einzelpreis keine gueltigen Werte.", l_dr_nach["Art"]);

                                    l_ind_try += 1;
                                    if (cls_statics.p_eigenschaften.p_stop == true)
                                    {
                                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_ind_try));
                                    }
                                    if (cls_statics.p_eigenschaften.p_stop == true)
                                    {
                                        // break leaves the while loop. The totals section after it
                                        // still runs.
                                        break;
                                    }

                                    //
                                    pr_v_fehlermeldungen_hinzufuegen(l_str);
                                }
                            }
                            else
                            {
                                l_str = string.Empty;
                                l_str = Convert.ToString(l_dr_nach["Betrag"]);
                                l_dou_betrag = 0;
                                // The Betrag text goes through the same converter as the position
                                // cells, so the same separator handling applies.
                                l_dou_betrag = cls_konvertierung.p_f_text_zu_double(l_str);

                                // A positive amount counts as a surcharge. Zero and negative
                                // amounts are added to the discounts, so discounts are expected as
                                // negative values.
                                if (l_dou_betrag > 0)
                                {
                                    // Example: rows of +5.00 and −10.00 give surcharges of 5.00
                                    // and discounts of −10.00.
                                    l_dou_dt_zuschlaege += l_dou_betrag;
                                }
                                else
                                {
                                    l_dou_dt_abschlaege += l_dou_betrag;
                                }

                                l_str = string.Empty;
                                l_dou_wert = 0;

                                try
                                {
                                    l_ind_catch += 1;
                                    // The row's MwSt cell as text. If this throws, the catch
                                    // leaves l_dou_wert at 0, and only a rate of 0 in the rate
                                    // table could then match.
                                    l_str = Convert.ToString(l_dr_nach["MwSt"]);
                                    // The rate is rounded to 2 places and must equal a rate from
                                    // the positions exactly. A rate that occurs in no position
                                    // gets no correction.
                                    l_dou_wert = cls_konvertierung.p_f_math_round(cls_konvertierung.p_f_text_zu_double(l_str), 2);
                                }
                                catch (Exception e13)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e13, false, true, false, String.Format("{0}", l_ind_catch));
                                }

                                try
                                {
                                    l_ind_catch += 1;
                                    // Only rates taken from positions or sub-positions are
                                    // candidates here.
                                    foreach (DataRow l_dr_steuersatz in l_dt_pruefung_steuersaetze.Rows)
                                    {
                                        if (cls_konvertierung.p_f_convert_to_double(l_dr_steuersatz["mwst_satz"]) == l_dou_wert)
                                        {
                                            // Adds the tax on the surcharge or discount to that
                                            // rate. Example: a discount of −10 at 19 adds −1.90.
                                            l_dr_steuersatz["mwst_korrektur"] = cls_konvertierung.p_f_convert_to_double(l_dr_steuersatz["mwst_korrektur"]) + l_dou_betrag / 100 * cls_konvertierung.p_f_convert_to_double(l_dr_steuersatz["mwst_satz"]);
                                            // Stops at the first match. The rate table holds each
                                            // rate only once.
                                            break;
                                        }
                                    }
                                }
                                catch (Exception e14)
                                {
                                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e14, false, true, false, String.Format("{0}", l_ind_catch));
                                }
                            }

                            // Not reached when break leaves the loop.
                            l_int_count1 += 1;
                        }

                        l_int_count1 = 0;
                    }
                }


                // --- Gesamt-Beträge ---
                l_dou_summe_steuersumme = 0;

                // Totals table: the first pass picks out key values by substring, the second pass
                // compares each row by its exact quoted name.
                if (l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege) != null)
                {

                    if (l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege).Rows.Count > 0)
                    {
                        //  - Datentabelle vorbereiten

                        try
                        {
                            l_ind_catch += 1;
                            // Two typed columns. Wert holds the converted value of each totals
                            // row.
                            l_dt_summenbildung_03.Columns.Add("Name").DataType = typeof(string);
                            l_dt_summenbildung_03.Columns.Add("Wert").DataType = typeof(double);
                        }
                        catch (Exception e15)
                        {
                            cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e15, false, true, false, String.Format("{0}", l_ind_catch));
                        }


                        // Zwischenbetragsberechnung
                        l_dou_dt_positionssumme = 0;
                        // All three stay 0 when their names are not found in any row.
                        l_dou_dt_umsatzsteuer = 0;
                        l_dou_dt_gesamtsumme = 0;

                        l_int_count3 = 0;
                        l_int_count2 = 0;

                        // Starts at row 0, because no header test is made for this table.
                        l_int_count2 = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege).Rows.Count;
                        // Matching by Contains on column 0 lets quoted and unquoted names both
                        // hit. A later row containing the same text overwrites an earlier one.
                        for (l_int_count1 = l_int_count3; l_int_count1 < l_int_count2; l_int_count1++)
                        {
                            l_dr_nach = null;
                            l_dr_nach = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege).Rows[l_int_count1];
                            //   
                            l_str = string.Empty;
                            // The first pass reads the name from column 0 and the value from
                            // column 1, by position and not by column name.
                            l_str = Convert.ToString(l_dr_nach[0]);

                            if (l_str.Contains("Positionssumme"))
                            {
                                l_dou_dt_positionssumme = cls_konvertierung.p_f_text_zu_double(Convert.ToString(l_dr_nach[1]));
                            }
                            else if (l_str.Contains("MwSt gesamt"))
                            {
                                // Used later to recognise a Positionssumme difference that equals
                                // the VAT.
                                l_dou_dt_umsatzsteuer = cls_konvertierung.p_f_text_zu_double(Convert.ToString(l_dr_nach[1]));
                            }
                            else if (l_str.Contains("Gesamtbetrag"))
                            {
                                // Used only by the prepayment check.
                                l_dou_dt_gesamtsumme = cls_konvertierung.p_f_text_zu_double(Convert.ToString(l_dr_nach[1]));
                            }
                        }

                        //   
                        l_int_count3 = 0;
                        l_int_count2 = 0;

                        l_int_count2 = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege).Rows.Count;
                        l_int_count1 = l_int_count3;
                        // Second pass over the same rows, this time by the Name and Wert column
                        // names and with exact name matches.
                        while (l_int_count1 < l_int_count2)
                        {
                            l_dr_nach = null;
                            l_dr_nach = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege).Rows[l_int_count1];

                            l_dr_neu1 = null;
                            l_dr_neu1 = l_dt_summenbildung_03.NewRow();
                            // The source table must have Name and Wert columns, otherwise this
                            // throws outside any catch.
                            l_dr_neu1["Name"] = l_dr_nach["Name"];

                            l_str = string.Empty;
                            l_str = Convert.ToString(l_dr_nach["Wert"]);

                            l_dou_betrag = 0;
                            // The read value keeps all its decimal places. It is compared directly
                            // with the rounded computed values.
                            l_dou_betrag = cls_konvertierung.p_f_text_zu_double(l_str);
                            l_dr_neu1["Wert"] = l_dou_betrag;

                            try
                            {
                                l_ind_catch += 1;
                                // A failed add is reported, but the row's name is still read from
                                // the new row and compared below.
                                l_dt_summenbildung_03.Rows.Add(l_dr_neu1);
                            }
                            catch (Exception e16)
                            {
                                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e16, false, true, false, String.Format("{0}", l_ind_catch));
                            }

                            //                       

                            l_str_name = string.Empty;
                            // Read back from the new row, so it holds the source Name unchanged,
                            // with any quotes.
                            l_str_name = Convert.ToString(l_dr_neu1["Name"]);

                            // Names are compared including the surrounding double quotes as they
                            // appear in the table.
                            if (l_str_name == "\"" + @"Positionssumme" + "\"")
                            {
                                //netto summe
                                l_dou_berechnet = 0;
                                // Example: positions with nets of 200.00 and 38.50 give 238.50.
                                l_dou_berechnet = cls_konvertierung.p_f_math_round(l_dou_netto_preis_summe_01, 2);

                                // The value read in is not rounded; only the computed side is. A
                                // read value with more than 2 places therefore always differs.
                                if (l_dou_betrag != l_dou_berechnet)
                                {
                                    l_str = string.Empty;
                                    // The difference is computed minus read. Example: 238.00 −
                                    // 200.00 = 38.00.
                                    l_str = cls_texte.p_f_format_3_parameter("\"Positionssumme\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.", l_dou_berechnet, l_dou_betrag, cls_konvertierung.p_f_math_round(l_dou_berechnet - l_dou_betrag, 2));

                                    l_ind_try += 1;
                                    if (cls_statics.p_eigenschaften.p_stop == true)
                                    {
                                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_ind_try));
                                    }
                                    if (cls_statics.p_eigenschaften.p_stop == true)
                                    {
                                        // break leaves the whole totals loop, so the rows after
                                        // this one are not checked.
                                        break;
                                    }

                                    //
                                    pr_v_fehlermeldungen_hinzufuegen(l_str);

                                    // If the difference equals the total VAT, the positions most
                                    // likely carry gross prices. Example: computed 238.00, read
                                    // 200.00, VAT 38.00.
                                    if (cls_konvertierung.p_f_math_round(l_dou_berechnet - l_dou_betrag, 2) == l_dou_dt_umsatzsteuer)
                                    {
                                        // The flag set on the invoice decides whether the hint is
                                        // stated as a fact or as a guess.
                                        if (l_rechnung_02.l_dt_positionen_enthaelt_brutto_preise == true)
                                        {
                                            // Two separate entries, so each becomes its own
                                            // display row.
                                            pr_v_fehlermeldungen_hinzufuegen("Die Liste der Positionen enthält die Bruttopreise der Artikel.");
                                            pr_v_fehlermeldungen_hinzufuegen("Der Differenzbetrag entspricht der MwSt.");
                                        }
                                        else
                                        {
                                            pr_v_fehlermeldungen_hinzufuegen("Die Liste der Positionen enthält vermutlich die Bruttopreise der Artikel, da der Differenzbetrag der MwSt entspricht.");
                                        }
                                    }
                                }


                                // zuschläge
                            }
                            else if (l_str_name == "\"" + @"Zuschläge" + "\"")
                            {
                                // The read value must equal the rounded surcharge sum. Example: a
                                // read 5.00 against a computed 5.00 passes.
                                if (l_dou_betrag != cls_konvertierung.p_f_math_round(l_dou_dt_zuschlaege, 2))
                                {
                                    l_str = string.Empty;
                                    // The computed value is shown unrounded. N2 rounds it only for
                                    // display.
                                    l_str = cls_texte.p_f_format_3_parameter("\"Zuschläge\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.", l_dou_dt_zuschlaege, l_dou_betrag, cls_konvertierung.p_f_math_round(l_dou_dt_zuschlaege - l_dou_betrag, 2));

                                    l_ind_try += 1;
                                    if (cls_statics.p_eigenschaften.p_stop == true)
                                    {
                                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_ind_try));
                                    }
                                    if (cls_statics.p_eigenschaften.p_stop == true)
                                    {
                                        break;
                                    }

                                    //
                                    pr_v_fehlermeldungen_hinzufuegen(l_str);
                                }


                                // abschlaege
                            }
                            else if (l_str_name == "\"" + @"Abschläge" + "\"")
                            {
                                // Discounts are compared as a negative sum. A read −10.00 matches
                                // a computed −10.00, and a read 10.00 differs by −20.00.
                                if (l_dou_betrag != cls_konvertierung.p_f_math_round(l_dou_dt_abschlaege, 2))
                                {
                                    l_str = string.Empty;
                                    l_str = cls_texte.p_f_format_3_parameter("\"Abschläge\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.", l_dou_dt_abschlaege, l_dou_betrag, cls_konvertierung.p_f_math_round(l_dou_dt_abschlaege - l_dou_betrag, 2));

                                    l_ind_try += 1;
                                    if (cls_statics.p_eigenschaften.p_stop == true)
                                    {
                                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_ind_try));
                                    }
                                    if (cls_statics.p_eigenschaften.p_stop == true)
                                    {
                                        break;
                                    }

                                    //
                                    pr_v_fehlermeldungen_hinzufuegen(l_str);
                                }


                                // Gesamt netto
                            }
                            else if (l_str_name == "\"" + @"Gesamt netto" + "\"")
                            {
                                // This changes the running net sum in place. Gesamtbetrag uses it
                                // afterwards, so this row must come before Gesamtbetrag in the
                                // table, or the total is checked without surcharges and discounts.
                                if (l_dou_dt_abschlaege != 0)
                                {
                                    // Discounts are negative, so adding them lowers the net sum.
                                    l_dou_netto_preis_summe_01 += l_dou_dt_abschlaege;
                                }

                                if (l_dou_dt_zuschlaege != 0)
                                {
                                    l_dou_netto_preis_summe_01 += l_dou_dt_zuschlaege;
                                }

                                l_dou_berechnet = 0;
                                // Example: a net of 200.00 with a discount of −10.00 and no
                                // surcharges becomes 190.00.
                                l_dou_berechnet = cls_konvertierung.p_f_math_round(l_dou_netto_preis_summe_01, 2);

                                if (l_dou_betrag != l_dou_berechnet)
                                {
                                    l_str = string.Empty;
                                    l_str = cls_texte.p_f_format_3_parameter("\"Gesamt netto\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.", l_dou_berechnet, l_dou_betrag, cls_konvertierung.p_f_math_round(l_dou_berechnet - l_dou_betrag, 2));

                                    l_ind_try += 1;
                                    if (cls_statics.p_eigenschaften.p_stop == true)
                                    {
                                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_ind_try));
                                    }
                                    if (cls_statics.p_eigenschaften.p_stop == true)
                                    {
                                        break;
                                    }

                                    //
                                    pr_v_fehlermeldungen_hinzufuegen(l_str);
                                }


                                // mwst gesamt
                            }
                            else if (l_str_name == "\"" + @"MwSt gesamt" + "\"")
                            {

                                // Also changes the running tax sum in place. The Gesamtbetrag
                                // check relies on this having run first for the corrected tax.
                                foreach (DataRow l_dr_steuersatz in l_dt_pruefung_steuersaetze.Rows)
                                {
                                    // Example: tax of 38.00 from positions and a correction of
                                    // −1.90 give 36.10.
                                    l_dou_mwst_batrag_berechnet_summe_01 += cls_konvertierung.p_f_convert_to_double(l_dr_steuersatz["mwst_korrektur"]);
                                }

                                l_dou_berechnet = 0;
                                l_dou_berechnet = cls_konvertierung.p_f_math_round(l_dou_mwst_batrag_berechnet_summe_01, 2);

                                // On a mismatch the note is always given first. Then the tax is
                                // recomputed from the tax details as base / 100 × rate for every
                                // rate found both in the positions and in the details.
                                if (l_dou_betrag != l_dou_berechnet)
                                {
                                    l_str = string.Empty;
                                    l_str = "Die \"MwSt gesamt\" wurde vermutlich speziell berechnet (siehe \"Steuerdetails\").";
                                    pr_v_fehlermeldungen_hinzufuegen(l_str);

                                    // Reset before the recomputation. The value left here is kept
                                    // for the Gesamtbetrag row.
                                    l_dou_summe_steuersumme = 0;

                                    // Each rate from the positions is matched against every
                                    // tax-details row. A details row therefore adds once for each
                                    // rate it matches.
                                    foreach (DataRow l_dr_steuersatz in l_dt_pruefung_steuersaetze.Rows)
                                    {
                                        // Requires the tax details table to exist. It is not
                                        // checked for null here.
                                        foreach (DataRow l_dr_steuerdetail in l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.steuerdetails).Rows)
                                        {
                                            l_dou_zwischenwert = 0;
                                            l_dou_zwischenwert = cls_konvertierung.p_f_text_zu_double(Convert.ToString(l_dr_steuersatz["mwst_satz"]));
                                            l_dou_steuer = 0;
                                            l_dou_steuer = cls_konvertierung.p_f_text_zu_double(Convert.ToString(l_dr_steuerdetail["MwSt"]));

                                            if (l_dou_steuer == l_dou_zwischenwert)
                                            {
                                                l_dou_zwischenwert = 0;
                                                // Example: a base of 190.00 at 19 adds 190.00 / 100
                                                // × 19 = 36.10.
                                                l_dou_zwischenwert = cls_konvertierung.p_f_text_zu_double(Convert.ToString(l_dr_steuerdetail["Basisbetrag"]));

                                                // Zero rates and zero bases are skipped; they would
                                                // only add 0 anyway.
                                                if (l_dou_steuer != 0 && l_dou_zwischenwert != 0)
                                                {
                                                    l_dou_summe_steuersumme += l_dou_zwischenwert / 100 * l_dou_steuer;
                                                }
                                            }
                                        }
                                    }

                                    l_dou_berechnet = 0;
                                    l_dou_berechnet = cls_konvertierung.p_f_math_round(l_dou_summe_steuersumme, 2);

                                    // Only a mismatch with the details-based figure becomes an
                                    // error. A match leaves just the note above.
                                    if (l_dou_betrag != l_dou_berechnet)
                                    {
                                        l_str = string.Empty;
                                        l_str = cls_texte.p_f_format_3_parameter("\"MwSt gesamt\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.", l_dou_berechnet, l_dou_betrag, cls_konvertierung.p_f_math_round(l_dou_berechnet - l_dou_betrag, 2));

                                        l_ind_try += 1;
                                        if (cls_statics.p_eigenschaften.p_stop == true)
                                        {
                                            cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_ind_try));
                                        }
                                        if (cls_statics.p_eigenschaften.p_stop == true)
                                        {
                                            break;
                                        }

                                        //
                                        pr_v_fehlermeldungen_hinzufuegen(l_str);
                                    }
                                }


                                // gesamtbetrag
                            }
                            else if (l_str_name == "\"" + @"Gesamtbetrag" + "\"")
                            {

                                l_dou_berechnet = 0;
                                // Net sum (already including surcharges and discounts when Gesamt
                                // netto came first) plus the rounded tax. Example: 190.00 + 36.10
                                // = 226.10.
                                l_dou_berechnet = l_dou_netto_preis_summe_01 + cls_konvertierung.p_f_math_round(l_dou_mwst_batrag_berechnet_summe_01, 2);

                                // The read total is compared exactly with the net plus the rounded
                                // tax. The net itself is not rounded here.
                                if (l_dou_betrag != l_dou_berechnet)
                                {
                                    // Without a details-based tax from the MwSt gesamt row, a
                                    // mismatch here is not reported at all.
                                    if (l_dou_summe_steuersumme != 0)
                                    {
                                        l_str = string.Empty;
                                        l_str = "Der \"Gesamtbetrag\" berechnet sich mit einer speziellen \"MwSt gesamt\" (siehe \"Steuerdetails\").";
                                        pr_v_fehlermeldungen_hinzufuegen(l_str);

                                        l_dou_berechnet = 0;
                                        // Second try with the tax recomputed from the tax details.
                                        // Only a mismatch here is reported.
                                        l_dou_berechnet = cls_konvertierung.p_f_math_round(l_dou_netto_preis_summe_01 + l_dou_summe_steuersumme, 2);

                                        // Example: a net of 190.00 and a details-based tax of
                                        // 36.10 give 226.10.
                                        if (l_dou_betrag != l_dou_berechnet)
                                        {
                                            l_str = string.Empty;
                                            l_str = cls_texte.p_f_format_3_parameter("\"Gesamtbetrag\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.", l_dou_berechnet, l_dou_betrag, cls_konvertierung.p_f_math_round(l_dou_berechnet - l_dou_betrag, 2));

                                            l_ind_try += 1;
                                            if (cls_statics.p_eigenschaften.p_stop == true)
                                            {
                                                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_ind_try));
                                            }
                                            if (cls_statics.p_eigenschaften.p_stop == true)
                                            {
                                                break;
                                            }

                                            //
                                            pr_v_fehlermeldungen_hinzufuegen(l_str);
                                        }
                                    }
                                }


                                // vorauszahlung
                            }
                            else
                            {
                                // Every other row name lands in this branch. The prepayment check
                                // runs only for the Vorauszahlung row, while the tax-rate check
                                // below runs for all of them.
                                if (l_str_name == "\"" + @"Vorauszahlung" + "\"")
                                {
                                    l_int_count4 = 0;
                                    l_int_count4 = l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege).Rows.Count;

                                    l_dou_dt_vorauszahlung = 0;
                                    l_dou_dt_zu_zahlender_betrag = 0;

                                    try
                                    {
                                        l_ind_catch += 1;
                                        // Every totals row is scanned. A later row that contains
                                        // the same text overwrites the earlier value.
                                        foreach (DataRow l_dr_betrag in l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.gesamt_betraege).Rows)
                                        {
                                            if (Convert.ToString(l_dr_betrag[0]).Contains("Vorauszahlung"))
                                            {
                                                l_dou_dt_vorauszahlung = Convert.ToDouble(l_dr_betrag[1]);
                                            }
                                            else if (Convert.ToString(l_dr_betrag[0]).Contains("Zu zahlender Betrag"))
                                            {
                                                l_dou_dt_zu_zahlender_betrag = Convert.ToDouble(l_dr_betrag[1]);
                                            }
                                        }
                                    }
                                    catch (Exception e17)
                                    {
                                        cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e17, false, true, false, String.Format("{0}", l_ind_catch));
                                    }

                                    // Checked only when prepayment, amount due and total are all
                                    // non-zero. A zero anywhere skips the check.
                                    if (l_dou_dt_vorauszahlung != 0 && l_dou_dt_zu_zahlender_betrag != 0 && l_dou_dt_gesamtsumme != 0)
                                    {
                                        l_dou_zu_zahlen_berechnet = 0;
                                        // Example: total 226.10 minus prepayment 100.00 gives
                                        // 126.10 to pay.
                                        l_dou_zu_zahlen_berechnet = l_dou_dt_gesamtsumme - l_dou_dt_vorauszahlung;

                                        l_dou_zu_zahlen_differenz = 0;
                                        // Example: a read amount due of 126.10 minus a computed
                                        // 126.10 gives 0, and no message is added.
                                        l_dou_zu_zahlen_differenz = cls_konvertierung.p_f_math_round(l_dou_dt_zu_zahlender_betrag - l_dou_zu_zahlen_berechnet, 2);

                                        // Compared after rounding to 2 places, so a floating-point
                                        // rest does not count as a difference.
                                        if (l_dou_zu_zahlen_differenz != 0)
                                        {
                                            l_str = string.Empty;
                                            l_str = cls_texte.p_f_format_3_parameter("\"Zu zahlender Betrag\" berechnet ({0:N2}) und ausgelesen ({1:N2}) differieren um {2:N2}.", l_dou_zu_zahlen_berechnet, l_dou_dt_zu_zahlender_betrag, cls_konvertierung.p_f_math_round(l_dou_zu_zahlen_differenz, 2));

                                            l_ind_try += 1;
                                            if (cls_statics.p_eigenschaften.p_stop == true)
                                            {
                                                cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_ind_try));
                                            }
                                            if (cls_statics.p_eigenschaften.p_stop == true)
                                            {
                                                break;
                                            }

                                            //
                                            pr_v_fehlermeldungen_hinzufuegen(l_str);
                                        }
                                    }
                                }


                                /* -------------------------------------- */
                                /*                                        */
                                /*  Pruefung der Steuertabelle.           */
                                /*                                        */
                                /* -------------------------------------- */

                                foreach (DataRow l_dr_steuersatz in l_dt_pruefung_steuersaetze.Rows)
                                {
                                    // For each rate, the computed tax of all positions at that
                                    // rate is added up again from the computed column.
                                    l_dou_mwst_satz_summe = 0;

                                    // Only main positions count here; sub-positions are not
                                    // included.
                                    foreach (DataRow l_dr_position in l_dt_summenbildung_01.Rows)
                                    {
                                        //
                                        if (l_dr_position["Menge"] == DBNull.Value || l_dr_position["Einzelpreis"] == DBNull.Value)
                                        {
                                            l_boo_bedingung = false;
                                            l_boo_bedingung = cls_allgemeine.p_f_datarow_ist_leer(l_dr_position);
                                            if (l_boo_bedingung == false)
                                            {
                                                l_str = string.Empty;
                                                // The same message as in the first pass appears
                                                // again here. It is repeated once per rate row for
                                                // each row that lacks a quantity or price.
                                                l_str = cls_texte.p_f_format_1_parameter("Pos {0} enthält für Menge bzw. Einzelpreis keine gueltigen Werte.", l_dr_position["Pos"]);

                                                l_ind_try += 1;
                                                if (cls_statics.p_eigenschaften.p_stop == true)
                                                {
                                                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_ind_try));
                                                }
                                                if (cls_statics.p_eigenschaften.p_stop == true)
                                                {
                                                    break;
                                                }

                                                //
                                                pr_v_fehlermeldungen_hinzufuegen(l_str);
                                            }
                                        }
                                        else
                                        {
                                            l_dou_wert = 0;
                                            l_dou_wert = cls_konvertierung.p_f_convert_to_double(l_dr_position["MwSt"]);

                                            if (l_dou_wert == cls_konvertierung.p_f_convert_to_double(l_dr_steuersatz["mwst_satz"]))
                                            {
                                                // DBNull here means the calculation never wrote the
                                                // tax for this row.
                                                if (l_dr_position["mwst_betrag_berechnet"] != DBNull.Value)
                                                {
                                                    l_dou_mwst_satz_summe += cls_konvertierung.p_f_convert_to_double(l_dr_position["mwst_betrag_berechnet"]);
                                                }
                                            }
                                        }
                                    }

                                    // Punkt-Variante
                                    if (Convert.ToString(l_dr_neu1["Name"]).Contains(Convert.ToString(l_dr_steuersatz["mwst_satz"])))
                                    {
                                        // Reached when the row name contains the rate as text.
                                        // Example: a name with 19 matches the rate 19.
                                        l_dou_ausgelesen = 0;
                                        l_dou_ausgelesen = cls_konvertierung.p_f_math_round(l_dou_betrag, 2);

                                        // The rate's share from surcharges and discounts is added
                                        // before the comparison with the value read in.
                                        l_dou_mwst_satz_summe += cls_konvertierung.p_f_convert_to_double(l_dr_steuersatz["mwst_korrektur"]);
                                        // Example: 38.00 from positions plus a correction of −1.90
                                        // gives 36.10.
                                        l_dou_mwst_satz_summe = cls_konvertierung.p_f_math_round(l_dou_mwst_satz_summe, 2);

                                        // A mismatch is only reported when the base-times-rate sum
                                        // from the tax details also differs.
                                        if (l_dou_mwst_satz_summe != l_dou_ausgelesen)
                                        {
                                            // Reset for each rate before the details are summed.
                                            l_dou_steuerdetails_summe = 0;

                                            // This sums the details for the current rate only and
                                            // compares the sum with that rate's value.
                                            foreach (DataRow l_dr_steuersatz_02 in l_dt_pruefung_steuersaetze.Rows)
                                            {
                                                // Only the current rate row passes, so this outer
                                                // loop acts as a single lookup.
                                                if (l_dr_steuersatz_02 != l_dr_steuersatz)
                                                {
                                                    continue;
                                                }
                                                foreach (DataRow l_dr_steuerdetail in l_rechnung_02.p_liste_ausgabetabellen.p_f_item(pc_enum.tabellen_typ.steuerdetails).Rows)
                                                {
                                                    l_dou_zwischenwert = 0;
                                                    l_dou_zwischenwert = cls_konvertierung.p_f_text_zu_double(Convert.ToString(l_dr_steuersatz_02["mwst_satz"]));
                                                    l_dou_steuer = 0;
                                                    l_dou_steuer = cls_konvertierung.p_f_text_zu_double(Convert.ToString(l_dr_steuerdetail["MwSt"]));

                                                    if (l_dou_steuer == l_dou_zwischenwert)
                                                    {
                                                        l_dou_zwischenwert = 0;
                                                        l_dou_zwischenwert = cls_konvertierung.p_f_text_zu_double(Convert.ToString(l_dr_steuerdetail["Basisbetrag"]));

                                                        if (l_dou_steuer != 0 && l_dou_zwischenwert != 0)
                                                        {
                                                            // Example: a base of 190.00 at 19 adds 36.10.
                                                            l_dou_steuerdetails_summe += l_dou_zwischenwert / 100 * l_dou_steuer;
                                                        }
                                                    }
                                                }
                                            }

                                            // Compares the rounded details sum with the rounded
                                            // read value.
                                            if (cls_konvertierung.p_f_math_round(l_dou_steuerdetails_summe, 2) != l_dou_ausgelesen)
                                            {
                                                l_str = string.Empty;
                                                // The message shows the position-based sum, not the
                                                // details-based one.
                                                l_str = cls_texte.p_f_format_4_parameter("\"MwSt {0}%\" berechnet ({1:N2}) und ausgelesen ({2:N2}) differieren um {3:N2}.", l_dr_steuersatz["mwst_satz"], l_dou_mwst_satz_summe, l_dou_ausgelesen, cls_konvertierung.p_f_math_round(l_dou_mwst_satz_summe - l_dou_ausgelesen, 2));

                                                l_ind_try += 1;
                                                if (cls_statics.p_eigenschaften.p_stop == true)
                                                {
                                                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_ind_try));
                                                }
                                                if (cls_statics.p_eigenschaften.p_stop == true)
                                                {
                                                    break;
                                                }

                                                //
                                                pr_v_fehlermeldungen_hinzufuegen(l_str);
                                            }
                                        }
                                    }
                                }
                            }

                            // Not reached when a break leaves the loop.
                            l_int_count1 += 1;
                        }

                        l_int_count1 = 0;
                    }
                }

                /* ----------------------------------------------------------- */
                /*                                                             */
                /*           Fehlermeldungen fuer den Anwender aufbereiten.    */
                /*                                                             */
                /* ----------------------------------------------------------- */

                if (pr_liste_fehlermeldungen.Count > 0)
                {
                    // A trailing separator entry. In the display it splits into empty parts only,
                    // which are skipped.
                    pr_v_fehlermeldungen_hinzufuegen(Environment.NewLine);
                }

                // Reached only when the guard let the block run. Mismatches don't change this
                // result.
                l_boo_pruefung = true;
            }

            /* +++++++++++++++++++++++++++++++++++ */
            /*                                     */
            /* Rückgabewerte.                      */
            /*                                     */
            /* +++++++++++++++++++++++++++++++++++ */

            l_int_zaehler = 0;

            // All working tables are disposed here, including those that stayed empty or were
            // never used.
            l_dt_summenbildung_01 = cls_dispose.p_f_dispose_datatable(l_dt_summenbildung_01);
            l_dt_summenbildung_02 = cls_dispose.p_f_dispose_datatable(l_dt_summenbildung_02);
            l_dt_summenbildung_03 = cls_dispose.p_f_dispose_datatable(l_dt_summenbildung_03);
            l_dt_summenbildung_04 = cls_dispose.p_f_dispose_datatable(l_dt_summenbildung_04);
            l_dt_pruefung_positionen = cls_dispose.p_f_dispose_datatable(l_dt_pruefung_positionen);
            l_dt_pruefung_positionen_subpositionen = cls_dispose.p_f_dispose_datatable(l_dt_pruefung_positionen_subpositionen);
            l_dt_pruefung_steuersaetze = cls_dispose.p_f_dispose_datatable(l_dt_pruefung_steuersaetze);

            // Only the local references are cleared here. The disposal calls above have already
            // run.
            l_dt_summenbildung_01 = null;
            l_dt_summenbildung_02 = null;
            l_dt_summenbildung_03 = null;
            l_dt_summenbildung_04 = null;
            l_dt_pruefung_positionen = null;
            l_dt_pruefung_positionen_subpositionen = null;
            l_dt_pruefung_steuersaetze = null;
            l_dr_nach = null;
            l_dr_neu1 = null;
            l_lis_pos_spalten = null;
            l_lis_pos_neue_spalten = null;

            // False only when the guard skipped the body.
            return l_boo_pruefung;
        }

        //__________________________________________________________________________________________________________________

        private static bool pr_f_pruefung_integritaetsbedingungen_BR(cls_rechnung_02 l_rechnung_02)
        {
            // Checks the mandatory fields and BR rules on the parsed model. Each missing item adds
            // one message and the checks go on. It returns false if no model matches the invoice
            // type.
            cls_startwerte.p_v_default();

            // Points to the model of the matching structure, or stays null for any other
            // structure.
            cls_BG_00_INVOICE l_BG_00_INVOICE = null;
            // Receives each line check's result in turn. It is set true only at the end of the
            // body.
            bool l_boo_erg = false;
            //          
            int l_int_ausfuehren = 0;
            int l_int_zaehler = 0;
            int l_ind_try = 0;

            /* +++++++++++++++++++++++++++++++++++ */
            /*                                     */
            /* Vorbelegungen.                      */
            /*                                     */
            /* +++++++++++++++++++++++++++++++++++ */
            l_boo_erg = false;

            l_int_ausfuehren = 1;
            for (l_int_zaehler = 1; l_int_zaehler == l_int_ausfuehren; l_int_zaehler++)
            {
                l_ind_try += 1;
                if (l_rechnung_02 == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_ind_try));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            l_int_zaehler = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                l_int_ausfuehren = 0;
            }


            /* +++++++++++++++++++++++++++++++++++ */
            /*                                     */
            /* Programmcode.                       */
            /*                                     */
            /* +++++++++++++++++++++++++++++++++++ */
            for (l_int_zaehler = 1; l_int_zaehler == l_int_ausfuehren; l_int_zaehler++)
            {

                l_BG_00_INVOICE = null;

                // Only the xrechnung and zugferd structures provide a model. For any other
                // structure the checks are left out.
                if (l_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.xrechnung)
                {
                    l_BG_00_INVOICE = l_rechnung_02.p_xrechnung.p_BG_00_INVOICE;
                }
                else if (l_rechnung_02.p_en_rechnungsstruktur == pc_enum.rechnungsstruktur.zugferd)
                {
                    l_BG_00_INVOICE = l_rechnung_02.p_zugferd.p_BG_00_INVOICE;
                }


                if (l_BG_00_INVOICE == null)
                {
                    // Leaves the run-once block, so the method returns false without any message.
                    break;
                }

                // The groups BG_02, BG_04, BG_07 and BG_22 are used without a null check. They
                // must always be present on the model.
                if (string.IsNullOrEmpty(l_BG_00_INVOICE.BG_02_PROCESS_CONTROL.specification_identifier))
                {
                    pr_v_fehlermeldungen_hinzufuegen(@"BR-1 Eine Rechnung (INVOICE) muss eine Spezifikationskennung ""Specification identifier"" (BT-24) enthalten.");
                }

                // IsNullOrEmpty counts both null and "" as missing. A value made only of spaces
                // counts as present.
                if (string.IsNullOrEmpty(l_BG_00_INVOICE.invoice_number))
                {
                    pr_v_fehlermeldungen_hinzufuegen(@"BR-2 Eine Rechnung(INVOICE) muss eine Rechnungsnummer ""Invoice number"" (BT-1) enthalten.");
                }

                if (string.IsNullOrEmpty(l_BG_00_INVOICE.invoice_issue_date))
                {
                    pr_v_fehlermeldungen_hinzufuegen(@"BR-3 Eine Rechnung (INVOICE) muss ein Rechnungsdatum ""Invoice issue date"" (BT-2) enthalten.");
                }

                if (string.IsNullOrEmpty(l_BG_00_INVOICE.invoice_type_code))
                {
                    pr_v_fehlermeldungen_hinzufuegen(@"BR-4 Eine Rechnung (INVOICE) muss einen Rechnungstyp-Code ""Invoice type code"" (BT-3) enthalten.");
                }

                if (string.IsNullOrEmpty(l_BG_00_INVOICE.invoice_currency_code))
                {
                    pr_v_fehlermeldungen_hinzufuegen(@"BR-5 Eine Rechnung (INVOICE) muss einen Rechnungstyp-Code ""Invoice currency code"" (BT-5) enthalten.");
                }

                // --- BG-4: Die Datengruppe „SELLER (Verkäufer)“ muss genau einmal auftreten.

                if (string.IsNullOrEmpty(l_BG_00_INVOICE.BG_04_SELLER.name))
                {
                    pr_v_fehlermeldungen_hinzufuegen(@"BR-6 Eine Rechnung(INVOICE) muss den Verkäufernamen ""Seller name"" (BT-27) enthalten.");
                }

                // --- BG-7: Die Datengruppe „BUYER (Erwerber)“ muss genau einmal auftreten.

                if (string.IsNullOrEmpty(l_BG_00_INVOICE.BG_07_BUYER.name))
                {
                    pr_v_fehlermeldungen_hinzufuegen(@"BR-7 Eine Rechnung(INVOICE) muss den Erwerbernamen ""Buyer name"" (BT-44) enthalten.");
                }

                // A missing address group and an unread one give the same BR-8 text.
                if (l_BG_00_INVOICE.BG_04_SELLER.BG_05_POSTAL_ADDRESS == null)
                {
                    pr_v_fehlermeldungen_hinzufuegen(@"BR-8 Eine Rechnung(INVOICE) muss die postalische Anschrift des Verkäufers ""SELLER POSTAL ADDRESS"" (BG-5) enthalten.");
                }
                else
                {
                    // A group that exists but was not filled from the file counts as missing.
                    if (l_BG_00_INVOICE.BG_04_SELLER.BG_05_POSTAL_ADDRESS.p_wurde_analysiert == false)
                    {
                        pr_v_fehlermeldungen_hinzufuegen(@"BR-8 Eine Rechnung(INVOICE) muss die postalische Anschrift des Verkäufers ""SELLER POSTAL ADDRESS"" (BG-5) enthalten.");
                    }
                    else
                    {
                        // The country code is tested only when the address was read.
                        if (string.IsNullOrEmpty(l_BG_00_INVOICE.BG_04_SELLER.BG_05_POSTAL_ADDRESS.country_code))
                        {
                            pr_v_fehlermeldungen_hinzufuegen(@"BR-9 Die postalische Anschrift des Verkäufers ""SELLER POSTAL ADDRESS"" (BG-5) muss einen Verkäufer-Ländercode ""Seller country code"" (BT-40) enthalten.");
                        }
                    }
                }


                // --- BG-8: Die Datengruppe „BUYER POSTAL ADDRESS (Postanschrift des Erwerbers)“
                //          muss genau einmal auftreten.

                if (l_BG_00_INVOICE.BG_07_BUYER.BG_08_POSTAL_ADDRESS == null)
                {
                    pr_v_fehlermeldungen_hinzufuegen(@"BR-10 Eine Rechnung(INVOICE) muss die postalische Anschrift des Erwerbers ""BUYER POSTAL ADDRESS"" (BG-8) enthalten.");
                }
                else
                {
                    if (l_BG_00_INVOICE.BG_07_BUYER.BG_08_POSTAL_ADDRESS.p_wurde_analysiert == false)
                    {
                        pr_v_fehlermeldungen_hinzufuegen(@"BR-10 Eine Rechnung(INVOICE) muss die postalische Anschrift des Erwerbers ""BUYER POSTAL ADDRESS"" (BG-8) enthalten.");
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(l_BG_00_INVOICE.BG_07_BUYER.BG_08_POSTAL_ADDRESS.country_code))
                        {
                            pr_v_fehlermeldungen_hinzufuegen(@"BR-11 Die postalische Anschrift des Erwerbers ""BUYER POSTAL ADDRESS"" (BG-8) muss einen Erwerber-Ländercode ""Buyer country code"" (BT-55) enthalten.");
                        }
                    }
                }


                // --- BG-22: Die Datengruppe DOCUMENT TOTALS (Gesamtbeträge auf Dokumentebene)
                //          muss genau einmal auftreten.

                if (string.IsNullOrEmpty(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.sum_of_invoice_line_net_amount))
                {
                    // Only presence is tested for these totals. The text is not parsed as a number
                    // here.
                    pr_v_fehlermeldungen_hinzufuegen(@"BR-12 Eine Rechnung(INVOICE) muss die Summe der Nettobeträge der Rechnungspositionen ""Sum of Invoice line net amount"" (BT-106) enthalten.");
                }

                if (string.IsNullOrEmpty(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_without_vat))
                {
                    pr_v_fehlermeldungen_hinzufuegen(@"BR-13 Eine Rechnung(INVOICE) muss den Gesamtbetrag der Rechnung ohne Umsatzsteuer ""Invoice total amount without VAT"" (BT-109) enthalten.");
                }

                if (string.IsNullOrEmpty(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_amount_with_vat))
                {
                    pr_v_fehlermeldungen_hinzufuegen(@"BR-14 Eine Rechnung(INVOICE) muss den Gesamtbetrag der Rechnung mit Umsatzsteuer ""Invoice total amount with VAT"" (BT-112) enthalten.");
                }

                if (string.IsNullOrEmpty(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.amount_due_for_payment))
                {
                    pr_v_fehlermeldungen_hinzufuegen(@"BR-15 Eine Rechnung(INVOICE) muss den ausstehenden Betrag ""Amount due for payment"" (BT-115) enthalten.");
                }

                // --- BG-25: In der Datengruppe INVOICE LINE (Rechnungsposition)
                //          muss mindestens eine Datengruppe vorkommen.
                //          Anzahl Positionen < 1

                if (l_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES.Count == 0)
                {
                    // Only top-level lines count here. Sub-lines are not counted.
                    pr_v_fehlermeldungen_hinzufuegen(@"BR-16 Eine Rechnung(INVOICE) muss mindestens eine Rechnungsposition ""INVOICE LINE"" (BG-25) enthalten.");
                }

                // The PAYEE rules apply only when the group exists and was read.
                if (l_BG_00_INVOICE.BG_10_PAYEE != null)
                {
                    // --- BG-10
                    if (l_BG_00_INVOICE.BG_10_PAYEE.p_wurde_analysiert == true)
                    {
                        if (string.IsNullOrEmpty(l_BG_00_INVOICE.BG_10_PAYEE.name))
                        {
                            pr_v_fehlermeldungen_hinzufuegen(@"BR-17 Eine Rechnung(INVOICE) muss den Namen des Zahlungsempfängers ""Payee name"" (BT-59) enthalten, wenn sich der Zahlungsempfänger ""PAYEE"" (BG-10) vom Verkäufer ""SELLER"" (BG-4) unterscheidet.");
                        }
                        else
                        {
                            // A payee with the same name as the seller is reported with the BR-17
                            // text too.
                            if (l_BG_00_INVOICE.BG_10_PAYEE.name == l_BG_00_INVOICE.BG_04_SELLER.name)
                            {
                                // An exact, case-sensitive string equality, so names that differ
                                // only in case do not trigger this text.
                                pr_v_fehlermeldungen_hinzufuegen(@"BR-17 Eine Rechnung(INVOICE) muss den Namen des Zahlungsempfängers ""Payee name"" (BT-59) enthalten, wenn sich der Zahlungsempfänger ""PAYEE"" (BG-10) vom Verkäufer ""SELLER"" (BG-4) unterscheidet.");
                            }
                        }
                    }
                }


                // Der Steuervertreter des Verkäufers "SELLER TAX REPRESENTATIVE PARTY" (BG-11) wird verwendet,
                // wenn eine Rechnung von einem Verkäufer ausgestellt wird, der nicht in dem 
                // Land der Umsatzsteuerzahlung ansässig ist und dort einen Umsatzsteuervertreter 
                // bestellt hat; in diesem Fall ist die Identifikationsnummer des Vertreters anzugeben.
                // Um einen maschinellen Zahlungsverkehr zu ermöglichen, ist der Postanschrift 
                // ein entsprechender Ländercode beizufügen. 

                if (l_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY != null)
                {
                    if (l_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.p_wurde_analysiert == true)
                    {
                        if (string.IsNullOrEmpty(l_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_representative_name))
                        {
                            pr_v_fehlermeldungen_hinzufuegen(@"BR-18 Eine Rechnung(INVOICE) muss den Namen des Steuervertreters des Verkäufers ""Seller tax representative name"" (BT-62) enthalten, wenn der Verkäufer ""SELLER"" (BG-4) einen Steuervertreter ""SELLER TAX REPRESENTATIVE PARTY"" (BG-11) hat.");
                        }

                        // BG-12 is only required when a tax representative was actually read.
                        if (l_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS == null)
                        {
                            // A missing and an unread representative address give the same BR-19
                            // text.
                            pr_v_fehlermeldungen_hinzufuegen(@"BR-19 Eine Rechnung(INVOICE) muss die postalische Anschrift des Steuervertreters ""SELLER TAX REPRESENTATIVE POSTAL ADDRESS"" (BG-12) enthalten, wenn der Verkäufer ""SELLER"" (BG-4) einen Steuervertreter ""SELLER TAX REPRESENTATIVE PARTY"" (BG-11) hat.");
                        }
                        else
                        {
                            if (l_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.p_wurde_analysiert == false)
                            {
                                pr_v_fehlermeldungen_hinzufuegen(@"BR-19 Eine Rechnung(INVOICE) muss die postalische Anschrift des Steuervertreters ""SELLER TAX REPRESENTATIVE POSTAL ADDRESS"" (BG-12) enthalten, wenn der Verkäufer ""SELLER"" (BG-4) einen Steuervertreter ""SELLER TAX REPRESENTATIVE PARTY"" (BG-11) hat.");
                            }
                            else
                            {
                                if (string.IsNullOrEmpty(l_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS.country_code))
                                {
                                    pr_v_fehlermeldungen_hinzufuegen(@"BR-20 Die postalische Anschrift des Steuervertreters des Verkäufers ""SELLER TAX REPRESENTATIVE POSTAL ADDRESS"" (BG-12) muss einen Steuervertreter-Ländercode ""Tax representative country code"" (BT-69) enthalten, wenn der Verkäufer ""SELLER"" (BG-4) einen Steuervertreter ""SELLER TAX REPRESENTATIVE PARTY"" (BG-11) hat.");
                                }
                            }
                        }
                    }
                }


                // --- BG-25 ---

                foreach (cls_BG_25_INVOICE_LINE itm in l_BG_00_INVOICE.p_liste_BG_25_INVOICE_LINES)
                {
                    l_boo_erg = false;
                    // The return value is not used. Each line adds its own messages.
                    l_boo_erg = pr_f_pruefung_vorschriften_invoice_line_item(itm);

                    // Only one level of sub-lines is checked. Deeper nesting is not visited.
                    if (itm.p_liste_BG_25_INVOICE_LINES != null)
                    {
                        if (itm.p_liste_BG_25_INVOICE_LINES.Count > 0)
                        {
                            foreach (cls_BG_25_INVOICE_LINE itm2 in itm.p_liste_BG_25_INVOICE_LINES)
                            {
                                l_boo_erg = false;
                                // Sub-line messages use the sub-line's own identifier in their
                                // header entry.
                                l_boo_erg = pr_f_pruefung_vorschriften_invoice_line_item(itm2);
                            }
                        }
                    }
                }


                // --- BG-13
                // Die Datengruppe „DELIVERY INFORMATION (Lieferinformationen)“ ist zwingend,
                // wenn Positionen abgerechnet werden, die keine Waren oder Leistungen sind,
                // für die eine geplante Nutzungsdauer vorgegeben wird.
                // Eine dieser Gruppen muss angegeben werden.

                if (l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION != null)
                {
                    // BR-29 needs both the delivery information and the invoicing period to be
                    // present and read.
                    if (l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.p_wurde_analysiert == true)
                    {
                        if (l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD != null)
                        {
                            if (l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.p_wurde_analysiert == true)
                            {
                                // Compares the parsed dates. Equal dates pass, since the end may
                                // equal the start.
                                if (l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.start_date_date > l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_14_INVOICING_PERIOD.end_date_date)
                                {
                                    pr_v_fehlermeldungen_hinzufuegen("BR-29 Wenn Start- und Enddatum des Abrechnungszeitraums gegeben sind," + " muss das Enddatum \"Invoicing period end date\" (BT-74) nach dem" + " Startdatum \"Invoicing period start date\" (BT-73) liegen" + " oder mit diesem identisch sein.");
                                }
                            }
                        }
                    }
                }


                // --- BG-20 ---

                if (l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES != null)
                {
                    if (l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES.Count > 0)
                    {

                        // Nachlass auf der Ebene der Rechnung als Ganzes wird in BT-20 "Zahlungsbedingungen, Freitext" (Nutzungshinweisetext nach DIN EN 16931-1) erfasst.

                        foreach (cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE itm in l_BG_00_INVOICE.p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES)
                        {
                            // Entries that were not read are skipped.
                            if (itm.p_wurde_analysiert == true)
                            {
                                if (string.IsNullOrEmpty(itm.amount))
                                {
                                    pr_v_fehlermeldungen_hinzufuegen("BR-31 Jeder Nachlass für die Rechnung als Ganzes" + " \"DOCUMENT LEVEL ALLOWANCES\" (BG-20) muss einen" + " Betrag \"Document level allowance amount\" (BT-92) aufweisen.");
                                }

                                if (string.IsNullOrEmpty(itm.vat_category_code))
                                {
                                    pr_v_fehlermeldungen_hinzufuegen("BR-32 Jeder Nachlass für die Rechnung als Ganzes" + " \"DOCUMENT LEVEL ALLOWANCES\" (BG-20) muss einen Umsatzsteuer-Code" + " \"Document level allowance VAT category code\" (BT-95) aufweisen.");
                                }

                                // Either a reason or a reason code is enough.
                                if (string.IsNullOrEmpty(itm.reason) && string.IsNullOrEmpty(itm.reason_code))
                                {
                                    pr_v_fehlermeldungen_hinzufuegen("BR-33 Jeder Nachlass für die Rechnung als Ganzes " + "\"DOCUMENT LEVEL ALLOWANCES\" (BG-20) muss einen Nachlassgrund " + "\"Document level allowance reason\" (BT-97) oder einen entsprechenden" + " Code \"Document level allowance reason code\" (BT-98) aufweisen.");
                                }
                            }
                        }
                    }
                }


                // --- BG-21 ---

                if (l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES != null)
                {
                    if (l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES.Count > 0)
                    {

                        // Gebühr auf der Ebene der Rechnung als Ganzes wird in BT-20 "Zahlungsbedingungen, Freitext" (Nutzungshinweisetext nach DIN EN 16931-1) erfasst.

                        foreach (cls_BG_21_DOCUMENT_LEVEL_CHARGE itm in l_BG_00_INVOICE.p_liste_BG_21_DOCUMENT_LEVEL_CHARGES)
                        {
                            if (itm.p_wurde_analysiert == true)
                            {
                                if (string.IsNullOrEmpty(itm.amount))
                                {
                                    // For charges the current field value is listed first,
                                    // followed by the rule under a dash.
                                    pr_v_fehlermeldungen_hinzufuegen("\"Document level charge amount\" (BT-99) = " + itm.amount);
                                    // Follows the field entry, which shows the empty value as
                                    // nothing after "= ".
                                    pr_v_fehlermeldungen_hinzufuegen("- " + "BR-36 Jede Abgabe auf Dokumentenebene \"DOCUMENT LEVEL CHARGES\" (BG-21)" + " muss einen Betrag \"Document level charge amount\" (BT-99) aufweisen.");
                                }

                                if (string.IsNullOrEmpty(itm.vat_category_code))
                                {
                                    pr_v_fehlermeldungen_hinzufuegen("\"Document level charge VAT category code\" (BT-102) = " + itm.vat_category_code);
                                    pr_v_fehlermeldungen_hinzufuegen("- " + "BR-37 Jede Abgabe auf Dokumentenebene \"DOCUMENT LEVEL CHARGES\" (BG-21)" + " muss einen Umsatzsteuer-Code \"Document level charge VAT category code\"" + " (BT-102) aufweisen.");
                                }

                                if (string.IsNullOrEmpty(itm.reason) && string.IsNullOrEmpty(itm.reason_code))
                                {
                                    // Both fields are shown, and both are empty.
                                    pr_v_fehlermeldungen_hinzufuegen("\"Document level charge reason\" (BT-104) = " + itm.reason + " und \"Document level charge reason code\" (BT-105) = " +
                                                                                itm.reason_code);
                                    pr_v_fehlermeldungen_hinzufuegen("- " + "BR-38 Jede Abgabe auf Dokumentenebene \"DOCUMENT LEVEL CHARGES\" (BG-21)" + " muss einen Abgabegrund \"Document level charge reason\" (BT-104) oder einen" + " entsprechenden Code \"Document level charge reason code\" (BT-105) aufweisen.");
                                }
                            }
                        }
                    }
                }


                // --- BG-23 ---

                if (l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS != null)
                {
                    if (l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS.Count > 0)
                    {
                        foreach (cls_BG_23_VAT_BREAKDOWN l_item in l_BG_00_INVOICE.p_liste_BG_23_VAT_BREAKDOWNS)
                        {
                            if (l_item.p_wurde_analysiert == true)
                            {
                                if (l_item.p_liste_TAXSUBTOTALS != null)
                                {
                                    if (l_item.p_liste_TAXSUBTOTALS.Count > 0)
                                    {
                                        // The rules are applied to each tax subtotal of a
                                        // breakdown that was read.
                                        foreach (cls_BG_TAXSUBTOTAL l_item2 in l_item.p_liste_TAXSUBTOTALS)
                                        {

                                            // BG-23 hat dieselben Vorschriften wie BG-TAXTOTAL
                                            if (string.IsNullOrEmpty(l_item2.category_taxable_amount))
                                            {
                                                pr_v_fehlermeldungen_hinzufuegen("BR-45 Jede Umsatzsteueraufschlüsselung" + " \"VAT BREAKDOWN\" (BG-23) muss die Summe aller nach" + " dem jeweiligen Schlüssel zu versteuernden Beträge" + " \"VAT category taxable amount\" (BT-116) aufweisen.");
                                            }

                                            if (string.IsNullOrEmpty(l_item2.category_tax_amount))
                                            {
                                                pr_v_fehlermeldungen_hinzufuegen("BR-46 Jede Umsatzsteueraufschlüsselung" + " \"VAT BREAKDOWN\" (BG-23) muss den für die" + " betreffende Umsatzsteuerkategorie zu" + " entrichtenden Gesamtbetrag \"VAT category tax amount\"" + " (BT-117) aufweisen.");
                                            }

                                            // CLASSIFIED_TAX_CATEGORY is used without a null check
                                            // on each subtotal.
                                            if (string.IsNullOrEmpty(l_item2.CLASSIFIED_TAX_CATEGORY.id))
                                            {
                                                pr_v_fehlermeldungen_hinzufuegen("BR-47 Jede Umsatzsteueraufschlüsselung" + " \"VAT BREAKDOWN\" (BG-23) muss über eine codierte" + " Bezeichnung einer Umsatzsteuerkategorie \"VAT category code\"" + " (BT-118) definiert werden.");
                                            }

                                            if (string.IsNullOrEmpty(l_item2.CLASSIFIED_TAX_CATEGORY.percent))
                                            {
                                                pr_v_fehlermeldungen_hinzufuegen("BR-48 Jede Umsatzsteueraufschlüsselung" + " \"VAT BREAKDOWN\" (BG-23) muss einen Umsatzsteuersatz gemäß" + " einer Kategorie \"VAT category rate\" (BT-119) haben." + " Sofern die Rechnung von der Umsatzsteuer ausgenommen" + " ist, ist \"0\" zu übermitteln.");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


                // --- BG-16 ---

                if (l_BG_00_INVOICE.p_liste_BG_16_PAYMENT_INSTRUCTIONS != null)
                {
                    // Null entries and unread entries are skipped.
                    foreach (cls_BG_16_PAYMENT_INSTRUCTION l_BG_16_PAYMENT_INSTRUCTION in l_BG_00_INVOICE.p_liste_BG_16_PAYMENT_INSTRUCTIONS)
                    {

                        if (l_BG_16_PAYMENT_INSTRUCTION == null)
                        {
                            continue;
                        }

                        if (l_BG_16_PAYMENT_INSTRUCTION.p_wurde_analysiert == false)
                        {
                            continue;
                        }

                        if (string.IsNullOrEmpty(l_BG_16_PAYMENT_INSTRUCTION.means_type_code))
                        {
                            // The value is empty here, so the entry ends right after "= ".
                            pr_v_fehlermeldungen_hinzufuegen("\"Payment means type code\" (BT-81) = " + l_BG_16_PAYMENT_INSTRUCTION.means_type_code);
                            pr_v_fehlermeldungen_hinzufuegen("- " + "BR-49 Die Zahlungsinstruktionen \"PAYMENT INSTRUCTIONS\" (BG-16) müssen den" + " Zahlungsart-Code \"Payment means type code\" (BT-81) enthalten.");
                        }

                        if (l_BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS != null)
                        {
                            foreach (cls_BG_17_CREDIT_TRANSFER l_BG_17_CREDIT_TRANSFER in l_BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS)
                            {

                                if (l_BG_17_CREDIT_TRANSFER == null)
                                {
                                    continue;
                                }

                                if (l_BG_17_CREDIT_TRANSFER.p_wurde_analysiert == false)
                                {
                                    continue;
                                }

                                if (string.IsNullOrEmpty(l_BG_17_CREDIT_TRANSFER.account_identifier))
                                {
                                    pr_v_fehlermeldungen_hinzufuegen("\"Payment account identifier\" (BT-84) = " + l_BG_17_CREDIT_TRANSFER.account_identifier);
                                    pr_v_fehlermeldungen_hinzufuegen("- " + "BR-50 Die Kennung des Kontos, auf das die Zahlung erfolgen soll " + "\"Payment account identifier\" (BT-84), muss angegeben werden, wenn " + "Überweisungsinformationen \"CREDIT TRANSFER\" (BG-17)" + "in der Rechnung angegeben werden.");
                                    // A third entry per finding carries a note on the group
                                    // reference.
                                    pr_v_fehlermeldungen_hinzufuegen("- " + "Hinweis: Im finalen Dokument EN 16931-1 wird an dieser Stelle auf Credit transfer(BG-16) verwiesen. Diese Kombination existiert nicht. Daher wurde hier eine Korrektur auf BG-17 vorgenommen.");
                                }
                            }
                        }


                        if (l_BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION != null)
                        {
                            if (l_BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.p_wurde_analysiert == true)
                            {
                                if (string.IsNullOrEmpty(l_BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number))
                                {
                                    pr_v_fehlermeldungen_hinzufuegen("\"Payment card primary account number\" (BT-87) = " + l_BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number);
                                    pr_v_fehlermeldungen_hinzufuegen("- " + "BR-51 Die letzten vier bis sechs Ziffern der Kreditkartennummer" + " \"Payment card primary account number\" (BT-87) müssen angegeben" + " werden, wenn Informationen zur Kartenzahlung \"PAYMENT CARD INFORMATION\"" + " (BG-18) übermittelt werden.");
                                }
                                else
                                {
                                    // Fewer than 4 characters counts as too short. There is no
                                    // upper limit and no digit check.
                                    if (l_BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number.Length < 4)
                                    {
                                        // Example: "12" is too short and reported, while "1234"
                                        // passes.
                                        pr_v_fehlermeldungen_hinzufuegen("\"Payment card primary account number\" (BT-87) = " + l_BG_16_PAYMENT_INSTRUCTION.BG_18_PAYMENT_CARD_INFORMATION.primary_account_number);
                                        pr_v_fehlermeldungen_hinzufuegen("- " + "BR-51 Die letzten vier bis sechs Ziffern der Kreditkartennummer" + " \"Payment card primary account number\" (BT-87) müssen angegeben" + " werden, wenn Informationen zur Kartenzahlung \"PAYMENT CARD INFORMATION\"" + " (BG-18) übermittelt werden.");
                                    }
                                }
                            }
                        }
                    }
                }


                // --- BG-24 ---

                if (l_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS != null)
                {
                    if (l_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS.Count > 0)
                    {
                        foreach (cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT itm in l_BG_00_INVOICE.p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS)
                        {
                            if (itm.p_wurde_analysiert == true)
                            {
                                if (string.IsNullOrEmpty(itm.supporting_document_reference))
                                {
                                    pr_v_fehlermeldungen_hinzufuegen("BR-52 Jede Rechnungsbegründende Unterlage \"ADDITIONAL SUPPORTING DOCUMENTS\" (BG-24)" + " muss einen Dokumentenbezeichner \"Supporting document reference\" (BT-122) haben.");
                                }
                            }
                        }
                    }
                }


                // --- BT-6 ---
                // vat accounting currency code 

                if (!string.IsNullOrEmpty(l_BG_00_INVOICE.vat_accounting_currency_code))
                {
                    // The total VAT amount in accounting currency must be given when a currency
                    // code is present.
                    if (string.IsNullOrEmpty(l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount_in_accounting_currency))
                    {
                        // The first entry shows the code next to the empty total.
                        pr_v_fehlermeldungen_hinzufuegen("\"VAT accounting currency code\" (BT-6) = " + l_BG_00_INVOICE.vat_accounting_currency_code + " ist ungleich \"Invoice total VAT amount in accounting currency\" " + "(BT-111) = " + l_BG_00_INVOICE.BG_22_DOCUMENT_TOTALS.total_vat_amount_in_accounting_currency);
                        pr_v_fehlermeldungen_hinzufuegen("- " + "BR-53 Wenn ein Währungscode für die Umsatzsteuerabrechnung" + " \"VAT accounting currency code\" (BT-6) angegeben" + " wurde, muss der Umsatzsteuergesamtbetrag in der Abrechnungswährung" + " \"Invoice total VAT amount in accounting currency\"" + " (BT-111) angegeben werden.");
                    }
                }


                // --- BG-3 ---

                if (l_BG_00_INVOICE.p_liste_BG_03_PRECEDING_INVOICE_REFERENCE != null)
                {
                    foreach (cls_BG_03_PRECEDING_INVOICE_REFERENCE itm in l_BG_00_INVOICE.p_liste_BG_03_PRECEDING_INVOICE_REFERENCE)
                    {

                        if (itm == null)
                        {
                            continue;
                        }

                        if (itm.p_wurde_analysiert == false)
                        {
                            continue;
                        }

                        if (string.IsNullOrEmpty(itm.reference))
                        {
                            pr_v_fehlermeldungen_hinzufuegen("BR-55 Jede Bezugnahme auf eine vorausgegangene Rechnung" + " \"PRECEDING INVOICE REFERENCE\" (BG-3) muss die Kennung" + " der vorausgegangenen Rechnung \"Preceding Invoice reference\" (BT-25) enthalten.");
                        }
                    }
                }


                // Checked separately from BR-18 to BR-20, with the same guard on whether the group
                // was read.
                if (l_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY != null)
                {
                    if (l_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.p_wurde_analysiert == true)
                    {
                        if (string.IsNullOrEmpty(l_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_representative_vat_identifier))
                        {
                            pr_v_fehlermeldungen_hinzufuegen("\"Seller tax representative VAT identifier\" (BT-63) = " + l_BG_00_INVOICE.BG_11_SELLER_TAX_REPRESENTATIVE_PARTY.tax_representative_vat_identifier);
                            pr_v_fehlermeldungen_hinzufuegen("- " + "BR-56 Jeder Steuervertreter des Verkäufers \"SELLER TAX REPRESENTATIVE " + "PARTY\" (BG-11) muss eine Umsatzsteuer-Identifikationsnummer " + "\"Seller tax representative VAT identifier\" (BT-63) haben.");
                        }
                    }
                }


                // --- BG-13 --- DELIVERY INFORMATION ---
                // DELIVER TO ADDRESS = BG-15

                if (l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION != null)
                {
                    if (l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.p_wurde_analysiert == true)
                    {
                        if (l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS != null)
                        {
                            if (l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.p_wurde_analysiert == true)
                            {
                                if (string.IsNullOrEmpty(l_BG_00_INVOICE.BG_13_DELIVERY_INFORMATION.BG_15_DELIVER_TO_ADDRESS.country_code))
                                {
                                    pr_v_fehlermeldungen_hinzufuegen("BR-57 Jede Lieferadresse \"DELIVER TO ADDRESS\" (BG-15) muss einen" + " entsprechenden Ländercode \"Deliver to country code\" (BT-80)" + " enthalten.");
                                }
                            }
                        }
                    }
                }


                // --- BG-16 --- 'PAYMENT INSTRUCTIONS' ---

                if (l_BG_00_INVOICE.p_liste_BG_16_PAYMENT_INSTRUCTIONS != null)
                {
                    // A second pass over the payment instructions, this time for BR-61.
                    foreach (cls_BG_16_PAYMENT_INSTRUCTION l_BG_16_PAYMENT_INSTRUCTION in l_BG_00_INVOICE.p_liste_BG_16_PAYMENT_INSTRUCTIONS)
                    {

                        if (l_BG_16_PAYMENT_INSTRUCTION == null)
                        {
                            continue;
                        }

                        if (l_BG_16_PAYMENT_INSTRUCTION.p_wurde_analysiert == false)
                        {
                            continue;
                        }

                        // siehe auch: BR-54
                        if (l_BG_16_PAYMENT_INSTRUCTION.means_type_code_enum != pc_enum.payment_means_type_codes.SEPACreditTransfer && l_BG_16_PAYMENT_INSTRUCTION.means_type_code_enum != pc_enum.payment_means_type_codes.SEPADirectDebit)
                        {
                            // Reached for any means type other than the two SEPA codes.
                            if (l_BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS != null)
                            {
                                foreach (cls_BG_17_CREDIT_TRANSFER l_BG_17_CREDIT_TRANSFER in l_BG_16_PAYMENT_INSTRUCTION.p_liste_BG_17_CREDIT_TRANSFERS)
                                {

                                    // A null entry in the list is reported as a missing account
                                    // instead of being skipped.
                                    if (l_BG_17_CREDIT_TRANSFER == null)
                                    {
                                        // Enum.GetName returns the member name, or null for a
                                        // value that has no member. A null name concatenates as
                                        // empty text.
                                        pr_v_fehlermeldungen_hinzufuegen("Zahlungsmittel-Typ \"Payment means type code\" (BT-81) = " + Enum.GetName(typeof(pc_enum.payment_means_type_codes), l_BG_16_PAYMENT_INSTRUCTION.means_type_code_enum));
                                        pr_v_fehlermeldungen_hinzufuegen("- " + "BR-61 Wenn der Zahlungsmittel-Typ \"Payment means type code\" (BT-81) SEPA," + " lokale Überweisung oder Nicht-SEPA-Überweisung" + " ist, muss die Kennung des Kontos, auf das die Zahlung erfolgen soll" + " \"Payment account identifier\" (BT-84) angegeben werden.");
                                    }
                                    else
                                    {
                                        if (string.IsNullOrEmpty(l_BG_17_CREDIT_TRANSFER.account_identifier))
                                        {
                                            pr_v_fehlermeldungen_hinzufuegen("Zahlungsmittel-Typ \"Payment means type code\" (BT-81) = " + Enum.GetName(typeof(pc_enum.payment_means_type_codes), l_BG_16_PAYMENT_INSTRUCTION.means_type_code_enum));
                                            pr_v_fehlermeldungen_hinzufuegen("- " + "BR-61 Wenn der Zahlungsmittel-Typ \"Payment means type code\" (BT-81) SEPA," + " lokale Überweisung oder Nicht-SEPA-Überweisung" + " ist, muss die Kennung des Kontos, auf das die Zahlung erfolgen soll" + " \"Payment account identifier\" (BT-84) angegeben werden.");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


                // --- elektronische Adressen:

                if (string.IsNullOrEmpty(l_BG_00_INVOICE.BG_04_SELLER.electronic_address))
                {
                    // An empty electronic address only calls the project hook. It adds no message
                    // to the list.
                    cls_meldungen.p_v_hier_noch_mal_pruefen();
                }


                // The same hook is called for an empty buyer address.
                if (string.IsNullOrEmpty(l_BG_00_INVOICE.BG_07_BUYER.electronic_address))
                {
                    cls_meldungen.p_v_hier_noch_mal_pruefen();
                }


                // True means the rule checks ran, not that the invoice passed them.
                l_boo_erg = true;
            }

            /* +++++++++++++++++++++++++++++++++++ */
            /*                                     */
            /* Rückgabe-Parameter.                 */
            /*                                     */
            /* +++++++++++++++++++++++++++++++++++ */

            l_int_zaehler = 0;
            l_BG_00_INVOICE = null;

            // False when the guard skipped the body or when no model matched the structure.
            return l_boo_erg;
        }

        //__________________________________________________________________________________________________________________

        private static bool pr_f_pruefung_bedingungen_BR_CO()
        {

            // Adds no message and always returns true.
            return true;
        }

        //__________________________________________________________________________________________________________________

        private static bool pr_f_pruefung_umsatzsteuerregeln_BR_S()
        {
            return true;
        }

        //__________________________________________________________________________________________________________________

        private static bool pr_f_pruefung_umsatzsteuersatz_0_BR_Z()
        {
            return true;
        }

        //__________________________________________________________________________________________________________________

        private static bool pr_f_pruefung_umsatzsteuersatz_keine_BR_E()
        {
            return true;
        }

        //__________________________________________________________________________________________________________________

        private static bool pr_f_pruefung_reverse_charge_BR_AE()
        {
            return true;
        }

        //__________________________________________________________________________________________________________________

        private static bool pr_f_pruefung_innergemeinschaftliche_lieferung_BR_IC()
        {
            return true;
        }

        //__________________________________________________________________________________________________________________

        private static bool pr_f_pruefung_export_BR_G()
        {
            return true;
        }

        //__________________________________________________________________________________________________________________

        private static bool pr_f_pruefung_kein_anwendung_des_steuerrechts_BR_O()
        {
            return true;
        }

        //__________________________________________________________________________________________________________________

        private static bool pr_f_pruefung_kanarische_inseln_BR_IG()
        {
            return true;
        }

        //__________________________________________________________________________________________________________________

        private static bool pr_f_pruefung_ceuta_und_melilla_BR_IP()
        {
            return true;
        }

        //__________________________________________________________________________________________________________________

        private static bool pr_f_pruefung_peppol_PEPPOL()
        {
            return true;
        }

        //__________________________________________________________________________________________________________________

        private static bool pr_f_pruefung_national_BR_DE()
        {
            return true;
        }

        //__________________________________________________________________________________________________________________

        private static bool pr_f_pruefung_vorschriften_invoice_line_item(cls_BG_25_INVOICE_LINE l_BG_25_INVOICE_LINE)
        {
            // Line-level rules BR-21 to BR-30, BR-41 to BR-44 and BR-54 for one invoice line.
            // Every finding is written as two entries, a position header and the rule under a
            // dash.
            cls_startwerte.p_v_default();

            // Reused for the net price and then for the gross price.
            double l_dou_preis = 0;
            bool l_boo_erg = false;
            //          
            int l_int_ausfuehren = 0;
            int l_int_zaehler = 0;
            int l_ind_try = 0;

            /* +++++++++++++++++++++++++++++++++++ */
            /*                                     */
            /* Vorbelegungen.                      */
            /*                                     */
            /* +++++++++++++++++++++++++++++++++++ */
            l_boo_erg = false;

            l_int_ausfuehren = 1;
            for (l_int_zaehler = 1; l_int_zaehler == l_int_ausfuehren; l_int_zaehler++)
            {
                l_ind_try += 1;
                // While the stop flag stays set, the guards of the following lines skip them too.
                if (l_BG_25_INVOICE_LINE == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, String.Format("{0}", l_ind_try));
                }
                if (cls_statics.p_eigenschaften.p_stop == true)
                {
                    break;
                }
            }
            l_int_zaehler = 0;
            if (cls_statics.p_eigenschaften.p_stop == true)
            {
                l_int_ausfuehren = 0;
            }


            /* +++++++++++++++++++++++++++++++++++ */
            /*                                     */
            /* Programmcode.                       */
            /*                                     */
            /* +++++++++++++++++++++++++++++++++++ */
            for (l_int_zaehler = 1; l_int_zaehler == l_int_ausfuehren; l_int_zaehler++)
            {

                // --- BG-25 ---

                if (string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.line_identifier))
                {
                    // With an empty identifier the header reads just "Pos. :" because there is
                    // nothing to name.
                    pr_v_fehlermeldungen_hinzufuegen("Pos. " + l_BG_25_INVOICE_LINE.line_identifier + ": ");
                    pr_v_fehlermeldungen_hinzufuegen("- " + "BR-21 Jede Rechnungsposition \"INVOICE LINE\" (BG-25) muss eine" + " Bezeichnung \"Invoice line identifier\" (BT-126) haben.");
                }

                if (string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.quantity))
                {
                    // Each finding repeats the header entry. A line with three findings therefore
                    // shows its header three times.
                    pr_v_fehlermeldungen_hinzufuegen("Pos. " + l_BG_25_INVOICE_LINE.line_identifier + ": ");
                    pr_v_fehlermeldungen_hinzufuegen("- " + "BR-22 Jede Rechnungsposition \"INVOICE LINE\" (BG-25) muss" + " die Menge der in der betreffenden Position in Rechnung gestellten" + " Waren oder Dienstleistungen als Einzelposten" + " \"Invoiced quantity\" (BT-129) enthalten.");
                }

                if (string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.quantity_unit_of_measure_code))
                {
                    pr_v_fehlermeldungen_hinzufuegen("Pos. " + l_BG_25_INVOICE_LINE.line_identifier + ": ");
                    pr_v_fehlermeldungen_hinzufuegen("- " + "BR-23 Jede Rechnungsposition \"INVOICE LINE\" (BG-25) muss eine" + " Einheit zur Mengenangabe \"Invoiced quantity unit of measure code\"" + " (BT-130) enthalten.");
                }

                if (string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.line_net_amount))
                {
                    pr_v_fehlermeldungen_hinzufuegen("Pos. " + l_BG_25_INVOICE_LINE.line_identifier + ": ");
                    pr_v_fehlermeldungen_hinzufuegen("- " + "BR-24 Jede Rechnungsposition \"INVOICE LINE\" (BG-25) muss den Nettobetrag" + " der Rechnungsposition \"Invoice line net amount\" (BT-131) enthalten.");
                }

                if (l_BG_25_INVOICE_LINE.p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS == null)
                {
                    pr_v_fehlermeldungen_hinzufuegen("Pos. " + l_BG_25_INVOICE_LINE.line_identifier + ": ");
                    // A null item list and an empty one produce the same BR-25 text.
                    pr_v_fehlermeldungen_hinzufuegen("- " + "BR-25 Jede Rechnungsposition \"INVOICE LINE\" (BG-25) muss den Namen" + " des Postens \"Item name\" (BT-153) enthalten.");
                }
                else
                {
                    // An empty item list is treated the same as a missing one. When items exist,
                    // each one needs a name.
                    if (l_BG_25_INVOICE_LINE.p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS.Count == 0)
                    {
                        pr_v_fehlermeldungen_hinzufuegen("Pos. " + l_BG_25_INVOICE_LINE.line_identifier + ": ");
                        pr_v_fehlermeldungen_hinzufuegen("- " + "BR-25 Jede Rechnungsposition \"INVOICE LINE\" (BG-25) muss den Namen" + " des Postens \"Item name\" (BT-153) enthalten.");
                    }
                    else
                    {
                        foreach (cls_BG_31_INVOICE_LINE_ITEM_INFORMATION itm in l_BG_25_INVOICE_LINE.p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS)
                        {
                            if (string.IsNullOrEmpty(itm.name))
                            {
                                // One header and rule pair for each item that has no name.
                                pr_v_fehlermeldungen_hinzufuegen("Pos. " + l_BG_25_INVOICE_LINE.line_identifier + ": ");
                                pr_v_fehlermeldungen_hinzufuegen("- " + "BR-25 Jede Rechnungsposition \"INVOICE LINE\" (BG-25) muss den Namen" + " des Postens \"Item name\" (BT-153) enthalten.");
                            }
                        }
                    }
                }


                // BG_29 is used without a null check. A line without price details throws here.
                if (string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.net_price))
                {
                    pr_v_fehlermeldungen_hinzufuegen("Pos. " + l_BG_25_INVOICE_LINE.line_identifier + ": ");
                    pr_v_fehlermeldungen_hinzufuegen("- " + "BR-26 Jede Rechnungsposition \"INVOICE LINE\" (BG-25) muss den Preis des" + " Postens, ohne Umsatzsteuer, nach Abzug des für diese Rechnungsposition geltenden" + " Rabatts \"Item net price\" (BT-146) beinhalten.");
                }

                if (!string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.net_price))
                {
                    l_dou_preis = 0;
                    // Only checked when a price was given. Text that can't be read becomes
                    // whatever the converter returns.
                    l_dou_preis = cls_konvertierung.p_f_text_zu_double(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.net_price);

                    // Zero passes. Only values below 0 are reported.
                    if (l_dou_preis < 0)
                    {
                        pr_v_fehlermeldungen_hinzufuegen("Pos. " + l_BG_25_INVOICE_LINE.line_identifier + ": ");
                        pr_v_fehlermeldungen_hinzufuegen("- " + "BR-27 Der Artikel-Nettobetrag \"Item net price\"" + " (BT-146) darf nicht negativ sein.");
                    }
                }

                if (!string.IsNullOrEmpty(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.gross_price))
                {
                    l_dou_preis = 0;
                    // The gross price is optional. Only its sign is tested, and only when it is
                    // given.
                    l_dou_preis = cls_konvertierung.p_f_text_zu_double(l_BG_25_INVOICE_LINE.BG_29_INVOICE_LINE_PRICE_DETAILS.gross_price);

                    if (l_dou_preis < 0)
                    {
                        pr_v_fehlermeldungen_hinzufuegen("Pos. " + l_BG_25_INVOICE_LINE.line_identifier + ": ");
                        pr_v_fehlermeldungen_hinzufuegen("- " + "BR-28 Der Einheitspreis ohne Umsatzsteuer" + " vor Abzug des Postenpreisrabatts einer Rechnungsposition \"Item gross price\"" + " (BT-148) darf nicht negativ sein.");
                    }
                }

                // --- BG-26 ---
                // Invoice line period

                if (l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD != null)
                {
                    // Unlike BR-29 at document level, the period is compared here without a check
                    // on whether it was read.
                    if (l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.start_date_date > l_BG_25_INVOICE_LINE.BG_26_INVOICE_LINE_PERIOD.end_date_date)
                    {
                        pr_v_fehlermeldungen_hinzufuegen("Pos. " + l_BG_25_INVOICE_LINE.line_identifier + ": ");
                        pr_v_fehlermeldungen_hinzufuegen("- " + "BR-30 Wenn Start- und Enddatum des Abrechnungszeitraums einer" + " Rechnungsposition gegeben sind, muss das Enddatum" + " \"Invoice line period end date\" (BT-135) nach dem" + " Startdatum \"Invoice line period start date\" (BT-134) liegen oder mit" + " diesem identisch sein.");
                    }
                }


                // --- BG-27 ---

                if (l_BG_25_INVOICE_LINE.p_liste_BG_27_INVOICE_LINE_ALLOWANCE != null)
                {
                    // Null allowances and unread allowances are skipped.
                    foreach (cls_BG_27_INVOICE_LINE_ALLOWANCE itm in l_BG_25_INVOICE_LINE.p_liste_BG_27_INVOICE_LINE_ALLOWANCE)
                    {

                        if (itm == null)
                        {
                            continue;
                        }

                        if (itm.p_wurde_analysiert == false)
                        {
                            continue;
                        }

                        if (string.IsNullOrEmpty(itm.amount))
                        {
                            pr_v_fehlermeldungen_hinzufuegen("Pos. " + l_BG_25_INVOICE_LINE.line_identifier + ": ");
                            pr_v_fehlermeldungen_hinzufuegen("- " + "BR-41 Jeder Nachlass auf der Ebene der Rechnungsposition " + "\"INVOICE LINE ALLOWANCES\" (BG-27) muss einen Betrag " + "\"Invoice line allowance amount\" (BT-136) aufweisen.");
                        }

                        // Either a reason or a reason code is enough.
                        if (string.IsNullOrEmpty(itm.reason) && string.IsNullOrEmpty(itm.reason_code))
                        {
                            pr_v_fehlermeldungen_hinzufuegen("Pos. " + l_BG_25_INVOICE_LINE.line_identifier + ": ");
                            pr_v_fehlermeldungen_hinzufuegen("- " + "BR-42 Jeder Nachlass auf der Ebene der Rechnungsposition " + "\"INVOICE LINE ALLOWANCES\" (BG-27) muss einen Nachlassgrund " + "\"Invoice line allowance reason\" (BT-139) oder einen entsprechenden " + "Code \"Invoice line allowance reason code\" (BT-140) aufweisen.");
                        }
                    }
                }


                // --- BG-28 ---

                if (l_BG_25_INVOICE_LINE.p_liste_BG_28_INVOICE_LINE_CHARGE != null)
                {
                    // Null charges and unread charges are skipped.
                    foreach (cls_BG_28_INVOICE_LINE_CHARGE itm in l_BG_25_INVOICE_LINE.p_liste_BG_28_INVOICE_LINE_CHARGE)
                    {

                        if (itm == null)
                        {
                            continue;
                        }

                        if (itm.p_wurde_analysiert == false)
                        {
                            continue;
                        }

                        if (string.IsNullOrEmpty(itm.amount))
                        {
                            pr_v_fehlermeldungen_hinzufuegen("Pos. " + l_BG_25_INVOICE_LINE.line_identifier + ": ");
                            pr_v_fehlermeldungen_hinzufuegen("- " + "BR-43 Jede Abgabe auf der Ebene der Rechnungsposition " + "\"INVOICE LINE CHARGES\" (BG-28) muss einen Betrag " + "\"Invoice line charge amount\" (BT-141) aufweisen.");
                        }

                        if (string.IsNullOrEmpty(itm.reason) && string.IsNullOrEmpty(itm.reason_code))
                        {
                            pr_v_fehlermeldungen_hinzufuegen("Pos. " + l_BG_25_INVOICE_LINE.line_identifier + ": ");
                            pr_v_fehlermeldungen_hinzufuegen("- " + "BR-44 Jede Abgabe auf der Ebene der Rechnungsposition " + "\"INVOICE LINE CHARGES\" (BG-28) muss einen Abgabegrund " + "\"Invoice line charge reason\" (BT-144) oder einen entsprechenden Code " + "\"Invoice line charge reason code\" (BT-145) aufweisen.");
                        }
                    }
                }


                // Empty standard or classification identifiers only call the project hook and add
                // no message.
                if (l_BG_25_INVOICE_LINE.p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS != null)
                {
                    foreach (cls_BG_31_INVOICE_LINE_ITEM_INFORMATION itm in l_BG_25_INVOICE_LINE.p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS)
                    {

                        if (itm == null)
                        {
                            continue;
                        }

                        // standard identifier
                        if (string.IsNullOrEmpty(itm.standard_identifier))
                        {
                            cls_meldungen.p_v_hier_noch_mal_pruefen();
                        }


                        // classification identifier
                        if (string.IsNullOrEmpty(itm.classification_identifier))
                        {
                            cls_meldungen.p_v_hier_noch_mal_pruefen();
                        }
                    }
                }


                // --- BG-31 --- BG-32

                if (l_BG_25_INVOICE_LINE.p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS != null)
                {
                    // The same identifier hooks run a second time in this loop, followed by the
                    // BG-32 attribute check.
                    if (l_BG_25_INVOICE_LINE.p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS.Count > 0)
                    {
                        foreach (cls_BG_31_INVOICE_LINE_ITEM_INFORMATION itm in l_BG_25_INVOICE_LINE.p_liste_BG_31_INVOICE_LINE_ITEM_INFORMATIONS)
                        {

                            // standard identifier
                            if (string.IsNullOrEmpty(itm.standard_identifier))
                            {
                                cls_meldungen.p_v_hier_noch_mal_pruefen();
                            }


                            // classification identifier
                            if (string.IsNullOrEmpty(itm.classification_identifier))
                            {
                                cls_meldungen.p_v_hier_noch_mal_pruefen();
                            }


                            // --- BG-32 ---

                            if (itm.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES != null)
                            {
                                if (itm.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES.Count > 0)
                                {
                                    foreach (cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTE itm2 in itm.p_liste_BG_32_INVOICE_LINE_ITEM_ATTRIBUTES)
                                    {
                                        // Name and value are checked separately, so an attribute
                                        // missing both gets the BR-54 text twice.
                                        if (string.IsNullOrEmpty(itm2.attribute_name))
                                        {
                                            pr_v_fehlermeldungen_hinzufuegen("Pos. " + l_BG_25_INVOICE_LINE.line_identifier + ": ");
                                            pr_v_fehlermeldungen_hinzufuegen("- " + "BR-54 Jede Eigenschaft eines in Rechnung gestellten Postens " + "\"ITEM ATTRIBUTES\" (BG-32) muss eine Bezeichnung " + "\"Item attribute name\" (BT-160) und einen Wert " + "\"Item attribute value\" (BT-161) haben.");
                                        }

                                        if (string.IsNullOrEmpty(itm2.attribute_value))
                                        {
                                            pr_v_fehlermeldungen_hinzufuegen("Pos. " + l_BG_25_INVOICE_LINE.line_identifier + ": ");
                                            pr_v_fehlermeldungen_hinzufuegen("- " + "BR-54 Jede Eigenschaft eines in Rechnung gestellten Postens " + "\"ITEM ATTRIBUTES\" (BG-32) muss eine Bezeichnung " + "\"Item attribute name\" (BT-160) und einen Wert " + "\"Item attribute value\" (BT-161) haben.");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Set once the body has run, whatever was found.
                l_boo_erg = true;
            }

            /* +++++++++++++++++++++++++++++++++++ */
            /*                                     */
            /* Rückgabe-Parameter.                 */
            /*                                     */
            /* +++++++++++++++++++++++++++++++++++ */

            l_int_zaehler = 0;
            // False only when the guard stopped the block, for a null line or a stop already
            // raised.
            return l_boo_erg;
        }

        //__________________________________________________________________________________________________________________

        private static void pr_v_fehlermeldungen_hinzufuegen(string l_meldung)
        {
            string l_str;

            l_str = string.Empty;
            // The text is added unchanged. A multi-line text is split into rows only when it is
            // displayed.
            l_str = l_meldung;
            // Throws if called outside a running p_f_pruefung_ausfuehren, because the list is null
            // then.
            pr_liste_fehlermeldungen.Add(l_str);
        }
    }
}
