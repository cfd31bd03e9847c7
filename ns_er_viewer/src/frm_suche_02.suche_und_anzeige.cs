/*
 * Sets up and runs the invoice search on the search form. It builds the column layout tables, the
 * German header dictionary, the help texts and the menu strip, and it switches between simple and
 * extended search mode. A search first collects invoice IDs for each section and merges them into
 * pr_liste_invoice_id_gesamt. It then checks that 1 to 1000 IDs remain, builds one SELECT with an
 * IN list from the layout rows and passes the result to pr_v_tabelle_anzeigen. Most methods skip
 * their work when the global stop flag cls_statics.p_eigenschaften.p_stop is already set on entry;
 * an error inside sets that flag and leaves through break.
 */
namespace ns_er_viewer
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using s2industries.ZUGFeRD;

	/// <summary>
	/// Summary description for frm_suche_02.
	/// </summary>
	public partial class frm_suche_02 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Builds the eight layout tables that say which database table and column each display
		/// column comes from. They are collected in pr_liste_dt_anzeige_spalten in a fixed order:
		/// invoice, seller, seller address, buyer, buyer address, lines, line item information,
		/// note.
		/// </summary>
		private void pr_v_anzeige_spalten_listen_anlegen()
		{
			cls_startwerte.p_v_default();
			int l_counter_p_1 = 0;

			byte sw_1 = 0;
			byte sw_2 = 0;
			byte sw_3 = 0;

			sw_1 = 1;
			sw_2 = 1;

			while (sw_2 == sw_1)
			{
				sw_2++;
			} // Ende while

			sw_2 = 0;

			// When the stop flag is already set, sw_1 becomes 0, so the for loop below (condition
			// sw_3 == sw_1) never runs. Otherwise it runs exactly once, because sw_3 goes from 1
			// to 2 after the first pass.
			if (cls_statics.p_eigenschaften.p_stop == true)
			{
				sw_1 = 0;
			}

			for (sw_3 = 1; sw_3 == sw_1; sw_3++) // für die mit break gehandhabten Fehlerfälle
			{
				// The old tables and list are dropped rather than cleared, so each call yields new
				// tables and a list that holds exactly these eight.
				this.pr_liste_dt_anzeige_spalten = null;
				this.pr_liste_dt_anzeige_spalten = new List<DataTable>();

				this.pr_dt_anzeige_spalten_rechnung = null;
				this.pr_dt_anzeige_spalten_rechnung = new DataTable();

				this.pr_dt_anzeige_spalten_verkaeufer = null;
				this.pr_dt_anzeige_spalten_verkaeufer = new DataTable();

				this.pr_dt_anzeige_spalten_verkaeufer_adresse = null;
				this.pr_dt_anzeige_spalten_verkaeufer_adresse = new DataTable();

				this.pr_dt_anzeige_spalten_kaeufer = null;
				this.pr_dt_anzeige_spalten_kaeufer = new DataTable();

				this.pr_dt_anzeige_spalten_kaeufer_adresse = null;
				this.pr_dt_anzeige_spalten_kaeufer_adresse = new DataTable();

				this.pr_dt_anzeige_spalten_positionen = null;
				this.pr_dt_anzeige_spalten_positionen = new DataTable();

				this.pr_dt_anzeige_spalten_positionen_information = null;
				this.pr_dt_anzeige_spalten_positionen_information = new DataTable();

				this.pr_dt_anzeige_spalten_notiz = null;
				this.pr_dt_anzeige_spalten_notiz = new DataTable();
				
				this.pr_liste_dt_anzeige_spalten.Add(this.pr_dt_anzeige_spalten_rechnung);
				this.pr_liste_dt_anzeige_spalten.Add(this.pr_dt_anzeige_spalten_verkaeufer);
				this.pr_liste_dt_anzeige_spalten.Add(this.pr_dt_anzeige_spalten_verkaeufer_adresse);
				this.pr_liste_dt_anzeige_spalten.Add(this.pr_dt_anzeige_spalten_kaeufer);
				this.pr_liste_dt_anzeige_spalten.Add(this.pr_dt_anzeige_spalten_kaeufer_adresse);
				this.pr_liste_dt_anzeige_spalten.Add(this.pr_dt_anzeige_spalten_positionen);
				this.pr_liste_dt_anzeige_spalten.Add(this.pr_dt_anzeige_spalten_positionen_information);
				this.pr_liste_dt_anzeige_spalten.Add(this.pr_dt_anzeige_spalten_notiz);

				// Every layout table gets the same four string columns. Rows added with only three
				// values leave alias as DBNull, which Convert.ToString in the query builder turns
				// into an empty string, so no AS clause is written for them.
				foreach(DataTable l_datatable_loop in this.pr_liste_dt_anzeige_spalten)
				{
					l_datatable_loop.Columns.Add("tabellenname");
					l_datatable_loop.Columns.Add("spaltenname");
					l_datatable_loop.Columns.Add("datentyp");
					l_datatable_loop.Columns.Add("alias");
				}

				// Each table is filled in its own try block, so an exception in one block is
				// logged and sets the stop flag, but the later blocks still run. l_counter_p_1
				// counts the blocks, so the number passed to cls_try.p_f_err (1 for invoice up to
				// 8 for note) shows which block failed.
				try
				{
					l_counter_p_1++;

					this.pr_dt_anzeige_spalten_rechnung.Rows.Add(new object[] { "INVOICE",																											"invoice_id",	"long"});
					this.pr_dt_anzeige_spalten_rechnung.Rows.Add(new object[] { "INVOICE",																											"invoice_number",	"text"});
					this.pr_dt_anzeige_spalten_rechnung.Rows.Add(new object[] { "INVOICE",																											"invoice_issue_date",	"date"});
					this.pr_dt_anzeige_spalten_rechnung.Rows.Add(new object[] { "INVOICE",																											"invoice_type_code",	"text"});
					this.pr_dt_anzeige_spalten_rechnung.Rows.Add(new object[] { "INVOICE",																											"invoice_currency_code",	"text"});
					this.pr_dt_anzeige_spalten_rechnung.Rows.Add(new object[] { "INVOICE",																											"buyer_reference",	"text"});
					this.pr_dt_anzeige_spalten_rechnung.Rows.Add(new object[] { "INVOICE",																											"project_reference",	"text"});
					this.pr_dt_anzeige_spalten_rechnung.Rows.Add(new object[] { "INVOICE",																											"contract_reference",	"text"});
					// The invoice layout also takes the seller and buyer name, aliased name_seller
					// and name_buyer, so the two name columns get distinct names in the result.
					// These two rows depend on the SELLER and BUYER joins in the simple display
					// query.
					this.pr_dt_anzeige_spalten_rechnung.Rows.Add(new object[] { "SELLER",																											"name",	"text", "name_seller"});
					this.pr_dt_anzeige_spalten_rechnung.Rows.Add(new object[] { "BUYER",																											"name",	"text", "name_buyer"});
				}
				catch(Exception e_l_try)
				{
					cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e_l_try, false, true, false, string.Format("{0}", l_counter_p_1));
				}

				try
				{
					l_counter_p_1++;

					// Each section table starts with invoice_id of type long, the key that links
					// the section rows back to INVOICE.
					this.pr_dt_anzeige_spalten_verkaeufer.Rows.Add(new object[] { "SELLER",																											"invoice_id",	"long"});
					this.pr_dt_anzeige_spalten_verkaeufer.Rows.Add(new object[] { "SELLER",																											"trading_name",	"text"});
					this.pr_dt_anzeige_spalten_verkaeufer.Rows.Add(new object[] { "SELLER",																											"identifier",	"text"});
					this.pr_dt_anzeige_spalten_verkaeufer.Rows.Add(new object[] { "SELLER",																											"legal_registration_identifier",	"text"});
					this.pr_dt_anzeige_spalten_verkaeufer.Rows.Add(new object[] { "SELLER",																											"vat_identifier",	"text"});
					this.pr_dt_anzeige_spalten_verkaeufer.Rows.Add(new object[] { "SELLER",																											"tax_registration_identifier",	"text"});
					this.pr_dt_anzeige_spalten_verkaeufer.Rows.Add(new object[] { "SELLER",																											"additional_legal_information",	"text"});
					this.pr_dt_anzeige_spalten_verkaeufer.Rows.Add(new object[] { "SELLER",																											"electronic_address",	"text"});
				}
				catch(Exception e_l_try)
				{
					cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e_l_try, false, true, false, string.Format("{0}", l_counter_p_1));
				}

				try
				{
					l_counter_p_1++;

					this.pr_dt_anzeige_spalten_verkaeufer_adresse.Rows.Add(new object[] { "SELLER_POSTAL_ADDRESS",						"invoice_id",	"long"});
					this.pr_dt_anzeige_spalten_verkaeufer_adresse.Rows.Add(new object[] { "SELLER_POSTAL_ADDRESS",						"address_line_1",	"text"});
					this.pr_dt_anzeige_spalten_verkaeufer_adresse.Rows.Add(new object[] { "SELLER_POSTAL_ADDRESS",						"post_code",	"text"});
					this.pr_dt_anzeige_spalten_verkaeufer_adresse.Rows.Add(new object[] { "SELLER_POSTAL_ADDRESS",						"city",	"text"});
					this.pr_dt_anzeige_spalten_verkaeufer_adresse.Rows.Add(new object[] { "SELLER_POSTAL_ADDRESS",						"country_code",	"text"});
				}
				catch(Exception e_l_try)
				{
					cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e_l_try, false, true, false, string.Format("{0}", l_counter_p_1));
				}

				try
				{
					l_counter_p_1++;

					this.pr_dt_anzeige_spalten_kaeufer.Rows.Add(new object[] { "BUYER",																											"invoice_id",	"long"});
					this.pr_dt_anzeige_spalten_kaeufer.Rows.Add(new object[] { "BUYER",																											"trading_name",	"text"});
					this.pr_dt_anzeige_spalten_kaeufer.Rows.Add(new object[] { "BUYER",																											"identifier",	"text"});
					this.pr_dt_anzeige_spalten_kaeufer.Rows.Add(new object[] { "BUYER",																											"legal_registration_identifier",	"text"});
					this.pr_dt_anzeige_spalten_kaeufer.Rows.Add(new object[] { "BUYER",																											"vat_identifier",	"text"});
					this.pr_dt_anzeige_spalten_kaeufer.Rows.Add(new object[] { "BUYER",																											"electronic_address",	"text"});
				}
				catch(Exception e_l_try)
				{
					cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e_l_try, false, true, false, string.Format("{0}", l_counter_p_1));
				}

				try
				{
					l_counter_p_1++;

					this.pr_dt_anzeige_spalten_kaeufer_adresse.Rows.Add(new object[] { "BUYER_POSTAL_ADDRESS",						"invoice_id",	"long"});
					this.pr_dt_anzeige_spalten_kaeufer_adresse.Rows.Add(new object[] { "BUYER_POSTAL_ADDRESS",						"address_line_1",	"text"});
					this.pr_dt_anzeige_spalten_kaeufer_adresse.Rows.Add(new object[] { "BUYER_POSTAL_ADDRESS",						"post_code",	"text"});
					this.pr_dt_anzeige_spalten_kaeufer_adresse.Rows.Add(new object[] { "BUYER_POSTAL_ADDRESS",						"city",	"text"});
					this.pr_dt_anzeige_spalten_kaeufer_adresse.Rows.Add(new object[] { "BUYER_POSTAL_ADDRESS",						"country_code",	"text"});
				}
				catch(Exception e_l_try)
				{
					cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e_l_try, false, true, false, string.Format("{0}", l_counter_p_1));
				}

				try
				{
					l_counter_p_1++;

					this.pr_dt_anzeige_spalten_positionen.Rows.Add(new object[] { "INVOICE_LINE",																								"invoice_id",	"long"});
					this.pr_dt_anzeige_spalten_positionen.Rows.Add(new object[] { "INVOICE_LINE",																								"line_note",	"text"});
					this.pr_dt_anzeige_spalten_positionen.Rows.Add(new object[] { "INVOICE_LINE",																								"line_object_identifier",	"text"});
					this.pr_dt_anzeige_spalten_positionen.Rows.Add(new object[] { "INVOICE_LINE",																								"referenced_purchase_order_line_reference",	"text"});
					this.pr_dt_anzeige_spalten_positionen.Rows.Add(new object[] { "INVOICE_LINE",																								"buyer_accounting_reference",	"text"});
				}
				catch(Exception e_l_try)
				{
					cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e_l_try, false, true, false, string.Format("{0}", l_counter_p_1));
				}

				try
				{
					l_counter_p_1++;

					this.pr_dt_anzeige_spalten_positionen_information.Rows.Add(new object[] { "INVOICE_LINE_ITEM_INFORMATION","invoice_id",	"long"});
					this.pr_dt_anzeige_spalten_positionen_information.Rows.Add(new object[] { "INVOICE_LINE_ITEM_INFORMATION","name",	"text"});
					this.pr_dt_anzeige_spalten_positionen_information.Rows.Add(new object[] { "INVOICE_LINE_ITEM_INFORMATION","description",	"text"});
					this.pr_dt_anzeige_spalten_positionen_information.Rows.Add(new object[] { "INVOICE_LINE_ITEM_INFORMATION","sellers_identifier",	"text"});
					this.pr_dt_anzeige_spalten_positionen_information.Rows.Add(new object[] { "INVOICE_LINE_ITEM_INFORMATION","buyers_identifier",	"text"});
					this.pr_dt_anzeige_spalten_positionen_information.Rows.Add(new object[] { "INVOICE_LINE_ITEM_INFORMATION","standard_identifier",	"text"});
				}
				catch(Exception e_l_try)
				{
					cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e_l_try, false, true, false, string.Format("{0}", l_counter_p_1));
				}

				try
				{
					l_counter_p_1++;

					this.pr_dt_anzeige_spalten_notiz.Rows.Add(new object[] { "INVOICE_NOTE",																											"invoice_id",	"long"});
					this.pr_dt_anzeige_spalten_notiz.Rows.Add(new object[] { "INVOICE_NOTE",																											"note",	"text"});
				}
				catch(Exception e_l_try)
				{
					cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e_l_try, false, true, false, string.Format("{0}", l_counter_p_1));
				}
			} // Ende for

			sw_3 = 0;
		} // Ende methode



		/// <summary>
		/// Builds the help texts for the seller, buyer, line and note search tabs and stores them
		/// in pr_info_verkaeufer, pr_info_kaeufer, pr_info_positionen and pr_info_notiz. Each text
		/// says which fields are searched and that every invoice found is listed with its first
		/// line. The last sentence of each text has no trailing line break.
		/// </summary>
		private void pr_v_info_texte_definieren()
		{
			string l_inhalt = null;

			l_inhalt = string.Empty;

			l_inhalt = l_inhalt + "Die Suche wird in \"typischen\" Textfeldern zum Abschnitt \"Verkäufer\" durchgeführt." + Environment.NewLine;
			l_inhalt = l_inhalt + "Felder wie \"Land\" etc. werden nicht berücksichtigt." + Environment.NewLine;
			l_inhalt = l_inhalt + Environment.NewLine;
			l_inhalt = l_inhalt + "Jede gefundene Rechnung wird mit der ersten Position in der Liste angezeigt.";
	
			this.pr_info_verkaeufer = null;

			this.pr_info_verkaeufer = l_inhalt;



			l_inhalt = string.Empty;

			l_inhalt = l_inhalt + "Die Suche wird in \"typischen\" Textfeldern zum Abschnitt \"Käufer\" durchgeführt." + Environment.NewLine;
			l_inhalt = l_inhalt + "Felder wie \"Land\" etc. werden nicht berücksichtigt." + Environment.NewLine;
			l_inhalt = l_inhalt + Environment.NewLine;
			l_inhalt = l_inhalt + "Jede gefundene Rechnung wird mit der ersten Position in der Liste angezeigt.";
	
			this.pr_info_kaeufer = null;

			this.pr_info_kaeufer = l_inhalt;



			l_inhalt = string.Empty;

			l_inhalt = l_inhalt + "Die Suche wird in \"typischen\" Textfeldern zum Abschnitt \"Positionen\" durchgeführt." + Environment.NewLine;
			l_inhalt = l_inhalt + "Felder mit Beträgen, \"MwSt\" etc. werden nicht berücksichtigt." + Environment.NewLine;
			l_inhalt = l_inhalt + Environment.NewLine;
			l_inhalt = l_inhalt + "Jede gefundene Rechnung wird mit der ersten Position in der Liste angezeigt.";
	
			this.pr_info_positionen = null;

			this.pr_info_positionen = l_inhalt;



			// The note text has no line about excluded fields; it names the single field that is
			// searched.
			l_inhalt = string.Empty;

			l_inhalt = l_inhalt + "Die Suche wird im Textfeld \"Notiz\" durchgeführt." + Environment.NewLine;
			l_inhalt = l_inhalt + Environment.NewLine;
			l_inhalt = l_inhalt + "Jede gefundene Rechnung wird mit der ersten Position in der Liste angezeigt.";
	
			this.pr_info_notiz = null;

			this.pr_info_notiz = l_inhalt;
		} // Ende methode



		/// <summary>
		/// Builds pr_dic_spaltennamen, which maps the column names and aliases used in the layout
		/// tables to German column headers. Every key is added with Dictionary.Add, so a duplicate
		/// key throws ArgumentException. Because all adds share one try block, that would skip the
		/// remaining entries and set the stop flag.
		/// </summary>
		private void pr_v_spaltennamen_dic_anlegen()
		{
			cls_startwerte.p_v_default();
			int l_counter_p_1 = 0;

			byte sw_1 = 0;
			byte sw_2 = 0;
			byte sw_3 = 0;

			sw_1 = 1;
			sw_2 = 1;

			while (sw_2 == sw_1)
			{
				sw_2++;
			} // Ende while

			sw_2 = 0;

			if (cls_statics.p_eigenschaften.p_stop == true)
			{
				sw_1 = 0;
			}

			for (sw_3 = 1; sw_3 == sw_1; sw_3++) // für die mit break gehandhabten Fehlerfälle
			{
				// The dictionary is rebuilt from scratch on each call, so calling the method a
				// second time does not run into duplicate keys.
				this.pr_dic_spaltennamen = null;
				this.pr_dic_spaltennamen = new Dictionary<string, string>();

				try
				{
					l_counter_p_1++;

					this.pr_dic_spaltennamen.Add("invoice_id","ID");
					this.pr_dic_spaltennamen.Add("invoice_number","Rechnungnr");
					this.pr_dic_spaltennamen.Add("invoice_issue_date","Rechnungs" + "datum");
					this.pr_dic_spaltennamen.Add("invoice_type_code","Rechnungs" + "typ");
					this.pr_dic_spaltennamen.Add("invoice_currency_code","Währung");
					this.pr_dic_spaltennamen.Add("buyer_reference","Leitweg ID");
					this.pr_dic_spaltennamen.Add("project_reference","Projekt" + "kennung");
					this.pr_dic_spaltennamen.Add("contract_reference","Vertrags" + "nummer");
					// The key name serves the item name of INVOICE_LINE_ITEM_INFORMATION. The
					// seller and buyer names reach the result under their aliases and use the
					// name_seller and name_buyer entries instead.
					this.pr_dic_spaltennamen.Add("name","Name");
					this.pr_dic_spaltennamen.Add("name_seller","Verk" + "ä" + "ufer");
					this.pr_dic_spaltennamen.Add("name_buyer","K" + "ä" + "ufer");
					this.pr_dic_spaltennamen.Add("trading_name","Handels" + "name");
					this.pr_dic_spaltennamen.Add("identifier","Kreditoren" + "nr.");
					this.pr_dic_spaltennamen.Add("legal_registration_identifier","Handels" + "registernr.");
					this.pr_dic_spaltennamen.Add("vat_identifier","Umsatzsteuer ID");
					this.pr_dic_spaltennamen.Add("tax_registration_identifier","Steuernummer");
					this.pr_dic_spaltennamen.Add("additional_legal_information","Information");
					this.pr_dic_spaltennamen.Add("electronic_address","Email");
					this.pr_dic_spaltennamen.Add("address_line_1","Stra" + "ß" + "e");
					this.pr_dic_spaltennamen.Add("post_code","PLZ");
					this.pr_dic_spaltennamen.Add("city","Ort");
					this.pr_dic_spaltennamen.Add("country_code","Land");
					// line_note and note both map to Notiz; values may repeat, only keys must be
					// unique.
					this.pr_dic_spaltennamen.Add("line_note","Notiz");
					this.pr_dic_spaltennamen.Add("line_object_identifier","Verk" + "ä" + "ufer Kennung");
					this.pr_dic_spaltennamen.Add("referenced_purchase_order_line_reference","Auftragsposition" + "snr.");
					this.pr_dic_spaltennamen.Add("buyer_accounting_reference","Kontierungs" + "hinweis");
					this.pr_dic_spaltennamen.Add("description","Beschreibung");
					this.pr_dic_spaltennamen.Add("sellers_identifier","Verk" + "ä" + "ufer ID");
					this.pr_dic_spaltennamen.Add("buyers_identifier","K" + "ä" + "ufer ID");
					this.pr_dic_spaltennamen.Add("standard_identifier","Standard ID");
					this.pr_dic_spaltennamen.Add("note","Notiz");
				}
				catch(Exception e_l_try)
				{
					cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e_l_try, false, true, false, string.Format("{0}", l_counter_p_1));
				}
			} // Ende for

			sw_3 = 0;
		} // Ende methode



		/// <summary>
		/// Creates the form's menu strip through cls_menue_ml_frm_suche_02, adds it to the form's
		/// controls and makes it the MainMenuStrip. The strip is read from the static
		/// p_menueleiste, so p_v_ml_erstellen has to run before the two uses below.
		/// </summary>
		private void pr_v_menueleiste_erstellen()
		{
			int l_counter_p_1 = 0;

			cls_menue_ml_frm_suche_02.p_v_ml_erstellen(this);

			try
			{
				l_counter_p_1++;

				this.Controls.Add(cls_menue_ml_frm_suche_02.p_menueleiste);
			}
			catch (Exception e_l_try)
			{
				cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e_l_try, false, true, false, string.Format("{0}", l_counter_p_1));
			}

			// This assignment sits outside the try block, so it runs even when adding the control
			// failed.
			this.MainMenuStrip = cls_menue_ml_frm_suche_02.p_menueleiste;
		} // Ende methode



		/// <summary>
		/// Resets the search controls for the mode in pr_erweiterte_suche_aktiv. Both branches show
		/// the invoice criteria group, select the rechnung criterion mode, and clear the search box
		/// and the four stored section terms, so a mode switch always starts on the invoice tab
		/// with no section term. The cached ID lists are not touched here.
		/// </summary>
		private void pr_v_such_modus_einstellen()
		{
			// Layout is suspended on the form and on tlp_main while several controls change
			// visibility. It is resumed in reverse order at the end, so the table layout is
			// recalculated once instead of after each change.
			this.SuspendLayout();
			this.tlp_main.SuspendLayout();

			if (this.pr_erweiterte_suche_aktiv == false)
			{
				this.btn_tab_rechnung.Show();
				this.btn_tab_verkaeufer.Hide();
				this.btn_tab_kaeufer.Hide();
				this.btn_tab_positionen.Hide();
				this.btn_tab_notiz.Hide();

				this.pr_en_suchkriterium_modus = pr_suchkriterium_modus.rechnung;

				// No tab is highlighted in this branch; the invoice tab is the only one shown.
				this.btn_tab_rechnung.BackColor = SystemColors.Control;
				this.btn_tab_verkaeufer.BackColor = SystemColors.Control;
				this.btn_tab_kaeufer.BackColor = SystemColors.Control;
				this.btn_tab_positionen.BackColor = SystemColors.Control;
				this.btn_tab_notiz.BackColor = SystemColors.Control;

				this.grp_suchkriterien_rechnung.Show();
				this.grp_suchkriterien.Hide();

				this.tb_gesuchter_begriff.Text = string.Empty;

				this.pr_gesuchter_begriff_verkaeufer = string.Empty;
				this.pr_gesuchter_begriff_kaeufer = string.Empty;
				this.pr_gesuchter_begriff_positionen = string.Empty;
				this.pr_gesuchter_begriff_notiz = string.Empty;
			}
			else
			{
				this.btn_tab_rechnung.Show();
				this.btn_tab_verkaeufer.Show();
				this.btn_tab_kaeufer.Show();
				this.btn_tab_positionen.Show();
				this.btn_tab_notiz.Show();

				this.pr_en_suchkriterium_modus = pr_suchkriterium_modus.rechnung;

				// In extended mode all five tab buttons are visible, and the invoice tab is marked
				// as the active one by its colour.
				this.btn_tab_rechnung.BackColor = Color.LightSkyBlue;
				this.btn_tab_verkaeufer.BackColor = SystemColors.Control;
				this.btn_tab_kaeufer.BackColor = SystemColors.Control;
				this.btn_tab_positionen.BackColor = SystemColors.Control;
				this.btn_tab_notiz.BackColor = SystemColors.Control;

				this.grp_suchkriterien_rechnung.Show();
				this.grp_suchkriterien.Hide();

				this.tb_gesuchter_begriff.Text = string.Empty;

				this.pr_gesuchter_begriff_verkaeufer = string.Empty;
				this.pr_gesuchter_begriff_kaeufer = string.Empty;
				this.pr_gesuchter_begriff_positionen = string.Empty;
				this.pr_gesuchter_begriff_notiz = string.Empty;
			}

			this.tlp_main.ResumeLayout();
			this.ResumeLayout();
		} // Ende methode



		/// <summary>
		/// Runs a search in simple mode and shows the result. The invoice ID list is always
		/// searched again, overwriting any earlier list, then merged with the other section lists,
		/// checked for a count of 1 to 1000, and loaded into pr_dt_anzeige_einfach for display.
		/// </summary>
		private void pr_v_db_suche_und_anzeige_einfach()
		{
			cls_startwerte.p_v_default();
			// a search is a user action of its own (button or changed criterion)
			cls_menue_code.p_v_stop_zuruecksetzen(this, EventArgs.Empty);
			bool l_ergebnie_p1 = false;

			byte sw_1 = 0;
			byte sw_2 = 0;
			byte sw_3 = 0;

			sw_1 = 1;
			sw_2 = 1;

			while (sw_2 == sw_1)
			{
				sw_2++;
			} // Ende while

			sw_2 = 0;

			if (cls_statics.p_eigenschaften.p_stop == true)
			{
				sw_1 = 0;
			}

			for (sw_3 = 1; sw_3 == sw_1; sw_3++) // für die mit break gehandhabten Fehlerfälle
			{
				this.pr_liste_invoice_ids_rechnung = null;
				this.pr_liste_invoice_ids_rechnung = new List<long>();

				// pr_f_db_suche_v4 searches with the invoice criteria text boxes held in
				// pr_liste_tb_rechnung.
				this.pr_liste_invoice_ids_rechnung = this.pr_f_db_suche_v4(this.pr_liste_tb_rechnung, false);


				// The merged list is stored in the field pr_liste_invoice_id_gesamt, because
				// pr_f_daten_fuer_anzeige_einfach_auslesen reads that field rather than a
				// parameter. This step therefore has to come before the read.
				this.pr_liste_invoice_id_gesamt = null;
				this.pr_liste_invoice_id_gesamt = this.pr_f_invoice_id_listen_auswerten();



				l_ergebnie_p1 = false;
				l_ergebnie_p1 = this.pr_f_invoice_id_list_gesamt_auswerten(this.pr_liste_invoice_id_gesamt);


				// False covers a null list, a set stop flag, zero IDs and more than 1000 IDs. In
				// the last two cases the check has already emptied the grid and written a message.
				// The loop is left before the old display table is replaced.
				if(l_ergebnie_p1 == false)
				{
					break;
				}



				// The old display table is passed to cls_dispose.p_f_dispose_datatable and the
				// field is cleared before the new table is read.
				if(this.pr_dt_anzeige_einfach != null)
				{
					this.pr_dt_anzeige_einfach = cls_dispose.p_f_dispose_datatable(this.pr_dt_anzeige_einfach);

					this.pr_dt_anzeige_einfach = null;
				}

				// True asks the reader to close the database connection once the data has been
				// read.
				this.pr_dt_anzeige_einfach = this.pr_f_daten_fuer_anzeige_einfach_auslesen(true);

				this.pr_v_tabelle_anzeigen(this.pr_dt_anzeige_einfach);
			} // Ende for

			sw_3 = 0;
		} // Ende methode



		/// <summary>
		/// Runs a search in extended mode. Each section list (invoice, seller, buyer, lines, note)
		/// is searched only while it is null. A list left from an earlier search, including the
		/// invoice list from a simple search, is reused as it stands, so a section searches again
		/// only after its list has been set to null. The merge, check and display then follow the
		/// simple search, but go through pr_dt_anzeige_erweitert and the extended reader.
		/// </summary>
		private void pr_v_db_suche_und_anzeige_erweitert()
		{
			cls_startwerte.p_v_default();
			// a search is a user action of its own (button or changed criterion)
			cls_menue_code.p_v_stop_zuruecksetzen(this, EventArgs.Empty);
			bool l_ergebnie_p1 = false;

			byte sw_1 = 0;
			byte sw_2 = 0;
			byte sw_3 = 0;

			sw_1 = 1;
			sw_2 = 1;

			while (sw_2 == sw_1)
			{
				sw_2++;
			} // Ende while

			sw_2 = 0;

			if (cls_statics.p_eigenschaften.p_stop == true)
			{
				sw_1 = 0;
			}

			for (sw_3 = 1; sw_3 == sw_1; sw_3++) // für die mit break gehandhabten Fehlerfälle
			{
				// A null list marks a section whose IDs still have to be searched.
				if(this.pr_liste_invoice_ids_rechnung == null)
				{
					this.pr_liste_invoice_ids_rechnung = new List<long>();

					this.pr_liste_invoice_ids_rechnung = this.pr_f_db_suche_v4(this.pr_liste_tb_rechnung, false);
				}



				if(this.pr_liste_invoice_ids_verkaeufer == null)
				{
					this.pr_liste_invoice_ids_verkaeufer = new List<long>();

					// The seller, buyer, line and note sections use pr_f_db_suche_v3 with that
					// section's criteria table and stored term. The invoice section uses
					// pr_f_db_suche_v4 with the text boxes instead.
					this.pr_liste_invoice_ids_verkaeufer = this.pr_f_db_suche_v3(this.pr_dt_suchkriterien_verkaeufer, this.pr_gesuchter_begriff_verkaeufer, false);
				}



				if(this.pr_liste_invoice_ids_kaeufer == null)
				{
					this.pr_liste_invoice_ids_kaeufer = new List<long>();

					this.pr_liste_invoice_ids_kaeufer = this.pr_f_db_suche_v3(this.pr_dt_suchkriterien_kaeufer, this.pr_gesuchter_begriff_kaeufer, false);
				}
				if(this.pr_liste_invoice_ids_positionen == null)
				{
					this.pr_liste_invoice_ids_positionen = new List<long>();

					this.pr_liste_invoice_ids_positionen = this.pr_f_db_suche_v3(this.pr_dt_suchkriterien_positionen, this.pr_gesuchter_begriff_positionen, false);
				}



				if(this.pr_liste_invoice_ids_notiz == null)
				{
					this.pr_liste_invoice_ids_notiz = new List<long>();

					this.pr_liste_invoice_ids_notiz = this.pr_f_db_suche_v3(this.pr_dt_suchkriterien_notiz, this.pr_gesuchter_begriff_notiz, false);
				}



				this.pr_liste_invoice_id_gesamt = null;
				this.pr_liste_invoice_id_gesamt = this.pr_f_invoice_id_listen_auswerten();



				l_ergebnie_p1 = false;
				l_ergebnie_p1 = this.pr_f_invoice_id_list_gesamt_auswerten(this.pr_liste_invoice_id_gesamt);


				if(l_ergebnie_p1 == false)
				{
					break;
				}



				if(this.pr_dt_anzeige_erweitert != null)
				{
					this.pr_dt_anzeige_erweitert = cls_dispose.p_f_dispose_datatable(this.pr_dt_anzeige_erweitert);

					this.pr_dt_anzeige_erweitert = null;
				}

				this.pr_dt_anzeige_erweitert = this.pr_f_daten_fuer_anzeige_erweitert_auslesen(true);
				this.pr_v_tabelle_anzeigen(this.pr_dt_anzeige_erweitert);
			} // Ende for

			sw_3 = 0;
		} // Ende methode



		/// <summary>
		/// Merges the per-section ID lists into one list, in a fixed order: invoice, seller, buyer,
		/// lines, note. It returns null if the stop flag was set on entry. The stop flag is checked
		/// after every step, and an empty list ends the merge: the merge step would take an empty
		/// list as "nothing merged yet" and fill it from the next section.
		/// </summary>
		private List<long> pr_f_invoice_id_listen_auswerten()
		{
			// Rückgabewerte initialisieren
			cls_startwerte.p_v_default();
			List<long> l_liste_invoice_id_gesamt = null;

			byte sw_1 = 0;
			byte sw_2 = 0;
			byte sw_3 = 0;

			l_liste_invoice_id_gesamt = null;

			sw_1 = 1;
			sw_2 = 1;

			while (sw_2 == sw_1)
			{
				sw_2++;
			} // Ende while

			sw_2 = 0;

			if (cls_statics.p_eigenschaften.p_stop == true)
			{
				sw_1 = 0;
			}

			for (sw_3 = 1; sw_3 == sw_1; sw_3++) // für die mit break gehandhabten Fehlerfälle
			{
				// The merge starts from an empty list on each call. The invoice IDs are taken
				// first and get the placeholder term dummy, where the other sections pass their
				// stored search term.
				l_liste_invoice_id_gesamt = null;
				l_liste_invoice_id_gesamt = new List<long>();

				// Invoice IDs aus Rechnungsdaten übernehmen
				l_liste_invoice_id_gesamt = this.pr_v_invoice_id_listen_verarbeiten(l_liste_invoice_id_gesamt, this.pr_liste_invoice_ids_rechnung, "dummy");

				if(cls_statics.p_eigenschaften.p_stop == true || l_liste_invoice_id_gesamt.Count == 0)
				{
					break;
				}


				l_liste_invoice_id_gesamt = this.pr_v_invoice_id_listen_verarbeiten(l_liste_invoice_id_gesamt, this.pr_liste_invoice_ids_verkaeufer, this.pr_gesuchter_begriff_verkaeufer);

				if(cls_statics.p_eigenschaften.p_stop == true || l_liste_invoice_id_gesamt.Count == 0)
				{
					break;
				}


				l_liste_invoice_id_gesamt = this.pr_v_invoice_id_listen_verarbeiten(l_liste_invoice_id_gesamt, this.pr_liste_invoice_ids_kaeufer, this.pr_gesuchter_begriff_kaeufer);

				if(cls_statics.p_eigenschaften.p_stop == true || l_liste_invoice_id_gesamt.Count == 0)
				{
					break;
				}


				l_liste_invoice_id_gesamt = this.pr_v_invoice_id_listen_verarbeiten(l_liste_invoice_id_gesamt, this.pr_liste_invoice_ids_positionen, this.pr_gesuchter_begriff_positionen);
				if(cls_statics.p_eigenschaften.p_stop == true || l_liste_invoice_id_gesamt.Count == 0)
				{
					break;
				}


				l_liste_invoice_id_gesamt = this.pr_v_invoice_id_listen_verarbeiten(l_liste_invoice_id_gesamt, this.pr_liste_invoice_ids_notiz, this.pr_gesuchter_begriff_notiz);
				// The note step is the last one, so only the stop flag is checked after it, and an
				// empty result is returned as it is for pr_f_invoice_id_list_gesamt_auswerten to
				// reject. A stop after any step returns the list merged so far, not null.
				if(cls_statics.p_eigenschaften.p_stop == true)
				{
					break;
				}
			} // Ende for

			sw_3 = 0;

			return l_liste_invoice_id_gesamt;
		} // Ende methode



		/// <summary>
		/// Decides whether a merged ID list can be shown. It returns true only for a non-null list
		/// with 1 to 1000 IDs while the stop flag is clear. For example, 1000 IDs pass and 1001 IDs
		/// are rejected with a message asking to refine the criteria.
		/// </summary>
		private bool pr_f_invoice_id_list_gesamt_auswerten(List<long> l_liste_invoice_id_gesamt)
		{
			// Rückgabewerte initialisieren
			cls_startwerte.p_v_default();
			DataTable l_datatable_p_1 = null;
			string l_string_p_1 = null;
			int l_int_p_1 = 0;

			bool l_return = false;
			int l_counter_p_1 = 0;

			byte sw_1 = 0;
			byte sw_2 = 0;
			byte sw_3 = 0;

			l_return = false;

			sw_1 = 1;
			sw_2 = 1;

			// This first pass runs once (sw_2 goes from 1 to 2) and only handles the null check. A
			// null list sets the stop flag through cls_stop.p_f_err with counter 1, which then
			// makes sw_1 zero and skips the second loop.
			for(; sw_2 == sw_1; sw_2++) // für die mit break gehandhabten Fehlerfälle
			{
				l_counter_p_1++;

				if(l_liste_invoice_id_gesamt == null)
				{
					cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_counter_p_1));
				}


				if(cls_statics.p_eigenschaften.p_stop == true)
				{
					break;
				}
			} // Ende for

			sw_2 = 0;

			if (cls_statics.p_eigenschaften.p_stop == true)
			{
				sw_1 = 0;
			}

			for(sw_3 = 1; sw_3 == sw_1; sw_3++)
			{
				// The binding source is created on first use and kept for later calls.
				if(this.pr_binding_source_dgv == null)
				{
					this.pr_binding_source_dgv = new BindingSource();
				}

				l_int_p_1 = 0;
				l_int_p_1 = l_liste_invoice_id_gesamt.Count;

				// An empty DataTable is bound in place of the old source, so rows from an earlier
				// search disappear from the grid before the message is shown.
				if(l_int_p_1 == 0)
				{
					this.pr_binding_source_dgv.SuspendBinding();

					l_datatable_p_1 = null;
					l_datatable_p_1 = new DataTable();

					this.pr_binding_source_dgv.DataSource = l_datatable_p_1;
					this.pr_binding_source_dgv.ResetBindings(true);

					this.uc_dgv.ClearSelection();

					this.lbl_meldung.Text = "Es wurden keine Rechnungen gefunden.";

					break;
				}
				else if(l_int_p_1 > 1000)
				{
					this.pr_binding_source_dgv.SuspendBinding();

					l_datatable_p_1 = null;
					l_datatable_p_1 = new DataTable();

					this.pr_binding_source_dgv.DataSource = l_datatable_p_1;
					this.pr_binding_source_dgv.ResetBindings(true);

					this.uc_dgv.ClearSelection();

					l_string_p_1 = string.Empty;
					l_string_p_1 = l_string_p_1 + "Es wurden über 1000 Rechnungen gefunden." + Environment.NewLine;
					l_string_p_1 = l_string_p_1 + "Bitte verfeinern Sie die Suchkriterien.";

					this.lbl_meldung.Text = l_string_p_1;

					break;
				}


				// Reached only for 1 to 1000 IDs; lbl_meldung is not changed on this path.
				l_return = true;
			} // Ende for

			sw_3 = 0;

			return l_return;
		} // Ende methode



		/// <summary>
		/// Reads the rows for the simple result view. It builds one SELECT over INVOICE joined to
		/// SELLER and BUYER, using the columns in pr_dt_anzeige_spalten_rechnung and an IN list
		/// over pr_liste_invoice_id_gesamt. It runs the query, gives each column a two-line German
		/// header and returns a copy. The result is null when the stop flag is set, the connection
		/// cannot be opened, or the query gives null, no columns or no rows. The parameter decides
		/// whether the connection is closed at the end, which happens after the loop on every path.
		/// </summary>
		private DataTable pr_f_daten_fuer_anzeige_einfach_auslesen(bool l_datenbank_verbindung_schliessen)
		{
			// Rückgabewerte initialisieren
			cls_startwerte.p_v_default();
			DataTable l_return = null;
			string l_string_p_1 = null;
			string l_sql_befehl_session = null;
			string l_select_statement = null;
			string l_select_statement_tmp = null;
			string l_joins = null;
			string l_where_in_clause = null;
			bool l_ergebnis_p1 = false;
			DataTable l_return_kopie = null;
			int l_counter_p_1 = 0;
			int l_counter_p_2 = 0;

			byte sw_1 = 0;
			byte sw_2 = 0;
			byte sw_3 = 0;

			l_return_kopie = null;

			sw_1 = 1;
			sw_2 = 1;

			while (sw_2 == sw_1)
			{
				sw_2++;
			} // Ende while

			sw_2 = 0;

			if(cls_statics.p_eigenschaften.p_stop == true)
			{
				sw_1 = 0;
			}

			for(sw_3 = 1; sw_3 == sw_1; sw_3++) // für die mit break gehandhabten Fehlerfälle
			{
				// Datenbankverbindung ggf. öffnen
				if(((System.Data.Common.DbConnection) cls_statics.p_eigenschaften.p_fb_connection).State != ConnectionState.Open)
				{
					l_ergebnis_p1 = false;
					l_ergebnis_p1 = cls_fb_code.p_f_fb_db_oeffnen();

					l_counter_p_1++;
					if(l_ergebnis_p1 == false)
					{
						cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_counter_p_1));
					}

					if(cls_statics.p_eigenschaften.p_stop == true)
					{
						break;
					}
				}



				l_select_statement = string.Empty;
				l_select_statement = "SELECT ";

				l_select_statement_tmp = string.Empty;

				// Each layout row adds a comma, a double-quoted table and column, and AS with the
				// alias when one is set. For example, INVOICE and invoice_id give
				// "INVOICE"."invoice_id", and SELLER and name with alias name_seller give
				// "SELLER"."name" AS "name_seller".
				foreach(DataRow l_datarow_p_2 in this.pr_dt_anzeige_spalten_rechnung.Rows)
				{
					l_string_p_1 = string.Empty;
					l_string_p_1 = Convert.ToString(l_datarow_p_2["alias"]);

					if (string.IsNullOrEmpty(l_string_p_1) == true)
					{
		  				l_select_statement_tmp = l_select_statement_tmp + ", " + "\"" + l_datarow_p_2["tabellenname"] + "\"" + "." + "\"" + l_datarow_p_2["spaltenname"] + "\"";
					}
					else
					{
		  				l_select_statement_tmp = l_select_statement_tmp + ", " + "\"" + l_datarow_p_2["tabellenname"] + "\"" + "." + "\"" + l_datarow_p_2["spaltenname"] + "\"" + " AS " + "\"" + l_string_p_1 + "\"";
					}
				} // Ende for

				// Substring(2) removes the leading comma and space of the first entry. This needs
				// at least one layout row, so pr_v_anzeige_spalten_listen_anlegen must have run
				// first.
				l_select_statement_tmp = l_select_statement_tmp.Substring(2);

				l_select_statement = l_select_statement + l_select_statement_tmp;
				





				l_joins = string.Empty;
				l_joins = " FROM ";

				l_joins = l_joins + "\"" + "INVOICE" + "\"";

				// These are inner joins, so an invoice without a matching SELLER and BUYER row is
				// left out of the result. BUYER is joined on the seller's invoice_id, which equals
				// the invoice's own.
				l_joins = l_joins + " JOIN \"SELLER\" ON \"INVOICE\".\"invoice_id\" = \"SELLER\".\"invoice_id\" JOIN \"BUYER\" ON \"BUYER\".\"invoice_id\" = \"SELLER\".\"invoice_id\"";






				l_where_in_clause = string.Empty;

				// The IDs are longs and are written as plain numbers. IDs 5 and 9 give ", 5, 9",
				// which the next steps turn into WHERE "INVOICE"."invoice_id" IN (5, 9). The list
				// must hold at least one ID; pr_f_invoice_id_list_gesamt_auswerten checks this
				// before the method is called, and its limit keeps the IN list at 1000 entries or
				// fewer.
				foreach(long l_loop_invoice_id in this.pr_liste_invoice_id_gesamt)
				{
					l_where_in_clause = l_where_in_clause + ", " + l_loop_invoice_id;
				}

				if(cls_statics.p_eigenschaften.p_stop == true)
				{
					break;
				}



				l_where_in_clause = l_where_in_clause.Substring(2);
				l_where_in_clause = "(" + l_where_in_clause + ")";

				if(string.IsNullOrEmpty(l_where_in_clause) == false)
				{
					l_where_in_clause = " WHERE " + "\"" + "INVOICE" + "\"" + "." + "\"" + "invoice_id" + "\"" + " IN " + l_where_in_clause;
				}









				l_sql_befehl_session = string.Empty;
				l_sql_befehl_session = l_sql_befehl_session + l_select_statement;
				l_sql_befehl_session = l_sql_befehl_session + l_joins;
				l_sql_befehl_session = l_sql_befehl_session + l_where_in_clause;
				l_sql_befehl_session = l_sql_befehl_session + ";";



				l_return = null;
				// The returned table is checked in turn for null, for no columns and for no rows;
				// each case ends the pass, and null is returned.
				l_return = cls_fb_code.p_f_fb_db_daten_auslesen(l_sql_befehl_session, true);

				if (cls_statics.p_eigenschaften.p_stop == true)
				{
					break;
				}

				if (l_return == null)
				{
					break;
				}

				if (l_return.Columns.Count == 0)
				{
					break;
				}

				if (l_return.Rows.Count == 0)
				{
					break;
				}



				try
				{
					l_counter_p_2++;

					// Each result column name is passed through pr_f_spaltennamen_uebersetzung and
					// prefixed with Rechnung and a CR LF, which gives a two-line header.
					foreach(DataColumn l_datacolumn_loop in l_return.Columns)
					{
						l_datacolumn_loop.ColumnName = "Rechnung" + "\r\n" + pr_f_spaltennamen_uebersetzung(l_datacolumn_loop.ColumnName);
					}
				}
				catch(Exception e_l_try)
				{
					// A renaming error sets the stop flag but does not leave the loop, so the copy
					// below is still made with whatever names were set by then.
					cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(e_l_try, false, true, false, string.Format("{0}", l_counter_p_2));
				}




				// The copy is what the method returns; the original table is passed to
				// cls_dispose.p_f_dispose_datatable after the loop.
				l_return_kopie = l_return.Copy();
			} // Ende for

			sw_3 = 0;

			// This runs after the loop, so when closing is requested the connection is closed on
			// early exits as well.
			if(l_datenbank_verbindung_schliessen == true)
			{
				l_ergebnis_p1 = false;
				l_ergebnis_p1 = cls_fb_code.p_f_fb_db_schliessen();
			}

			l_return = cls_dispose.p_f_dispose_datatable(l_return);
			l_return = null;

			return l_return_kopie;
		} // Ende methode
	} // Ende class
} // Ende namespace
