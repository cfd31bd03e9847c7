using System;

using System.Collections.Generic;
using System.Linq;
using System.Linq;
using System.Windows.Forms;
using s2industries.ZUGFeRD;
using System;


using System.Xml.Serialization;

using s2industries.ZUGFeRD;

namespace ns_er_viewer
{
  /// <summary>
  /// Holds the invoice-level fields of one invoice. Every string property setter writes through
  /// pr_rechnung_02, so an instance only works when built with a non-null cls_rechnung_02.
  /// </summary>
  class cls_BG_00_INVOICE
  {
    // die router
    cls_rechnung_02 pr_rechnung_02 { get; set; } = null;

    //id in der datenbank
    internal long p_invoice_id { get; set; } = 0;

    // ist kompletter test schon durchgelaufen
    internal bool p_wurde_analysiert { get; set; } = false;

    #region 0

    #region #-1
    #region #01
    // document.invoice (InvoiceType) checked

    #endregion
    #region #02
    #endregion


    #endregion

    #region #-2

    #region #01

    // Tag anzeigen
    public string invoice_number { get { return pr_invoice_number; } set{ pr_invoice_number = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("invoice_number", value, this);} } private string pr_invoice_number = null;  // ordered set. Variable vom off_Typ, wird Inhalt zugewiesen, kann am Objekt abgerufen werden.
    // Beschreibung
    // Eintrag aus eigener Datenbank ziehen.
    private protected string bt_01 = "Eine eindeutige Kennung der Rechnung, die diese im System des Verkäufers identifiziert. Anmerkung: Es ist kein «identification scheme» zu verwenden.";

    #endregion

    #region #02
    // Tag anzeigen
    public string invoice_issue_date { get { return pr_invoice_issue_date; } set { pr_invoice_issue_date = value;
      // Like every setter in this class, the value is stored first and then recorded under the
      // column name given as a literal. That name must match the property name for the record to
      // line up.
      pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("invoice_issue_date", value, this);
    } } 
    private string pr_invoice_issue_date = null;
    /// <summary>
    /// The setter does not update this. The string and DateTime forms are kept apart, so whoever
    /// parses the date must fill this and invoice_issue_date_cls.
    /// </summary>
    internal DateTime invoice_issue_date_date { get;  set; } =   new DateTime();
    internal cls_typ_date invoice_issue_date_cls { get; set; } = null;


    // Beschreibung
    // Eintrag aus eigener Datenbank ziehen.
    private protected string bt_02 = "Das Datum, an dem die Rechnung ausgestellt wurde.";

    #endregion
    #endregion

    #region #-3

    #region #07

    // Tag anzeigen
    public string invoice_type_code { get { return pr_invoice_type_code; } set { pr_invoice_type_code = value; 
        // The database entry gets the value as passed in, before any parenthesis stripping or the
        // Unbekannt substitution below. The recorded text and the shown text can therefore differ.
        pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("invoice_type_code", value, this);
        // The type is reset before parsing so a code from an earlier assignment never survives a
        // new value that fails to parse.
        p_en_invoice_type = pc_enum.invoice_type.Unbekannt;
        // The raw value has already been stored and recorded at this point. A null or empty code
        // leaves the type at Unbekannt and skips parsing.
        if (string.IsNullOrEmpty(value)) return;
        ;
        // A display form such as "Rechnung (380)" is cut down to the text between the first "("
        // and the next ")" after it, giving "380". Stripping only happens when both brackets are
        // present. Otherwise the whole value is parsed.
        if (value.Contains("("))
      {
          if (value.Contains(")"))
          {
            // The search starts after the first "(", so a ")" that appears earlier in the text is
            // not used as the closing bracket.
            int idx = value.IndexOf("(");
            idx += 1;
            string hstr = value.Substring(idx);
            idx = hstr.IndexOf(")");
            hstr = hstr.Substring(0,idx);
            // Only the local copy is changed here. pr_invoice_type_code keeps the full text with
            // brackets.
            value = hstr;
          }
      }
        // A parse failure is caught here and reported. The enum then stays at Unbekannt from the
        // reset above.
        try
        {
          // A numeric code is cast straight to the enum. A number with no named member is kept as
          // that raw enum value and is not mapped to Unbekannt.
          p_en_invoice_type = (pc_enum.invoice_type)Convert.ToInt32(value);
          // A number equal to Unbekannt's own value gets a second try as an enum member name.
          if (p_en_invoice_type == pc_enum.invoice_type.Unbekannt)
          {
            
            Enum.TryParse(value, out p_en_invoice_type);
          }
        }
        catch (Exception err)
        {
          // The report result is stored in the global stop flag, so a bad code can affect the rest
          // of the run, not just this field.
          cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(err, false, true, false, 1.ToString());

        }
        // This also covers the case where parsing produced nothing usable, for example after the
        // catch.
        if (p_en_invoice_type == pc_enum.invoice_type.Unbekannt)
        {
          // The backing field is written directly, not through the property. This avoids
          // re-entering the setter, a second database write and another parse. The stored value
          // stays as the raw input.
          pr_invoice_type_code = "Unbekannt";
        }

      } } private string pr_invoice_type_code = null;
    /// <summary>
    /// This is set only by the invoice_type_code setter. Assigning it directly does not update the
    /// code string or the database.
    /// </summary>
    internal pc_enum.invoice_type p_en_invoice_type = pc_enum.invoice_type.Unbekannt;

    // Beschreibung
    // entweder Codelisten- Code oder Besonderheit
    // Bedeutung steht dann im Dictionary

    // Eintrag aus eigener Datenbank ziehen.
    private protected string bt_03 = "Ein Code, der den Funktionstyp der Rechnung angibt. Anmerkung: Der Rechnungstyp muss gemäß UNTDID 1001 spezifiziert werden. Folgende Codes aus der Codeliste sollen verwendet werden:";

    #endregion
    #region #08
    // Tag anzeigen
    public string invoice_currency_code { get { return pr_invoice_currency_code; } set { pr_invoice_currency_code = value;
        pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("invoice_currency_code", value, this);
      } } private string pr_invoice_currency_code = null;

    // Beschreibung
    // Eintrag aus eigener Datenbank ziehen.
    private protected string bt_05 = "Die Währung, in der alle Rechnungsbeträge angegeben werden, ausgenommen ist der Umsatzsteuer-Gesamtbetrag, der in der Abrechnungswährung anzugeben ist. Anmerkung: Nur eine Währung ist in der Rechnung zu verwenden, der Invoice_total_VAT_amount_in_accounting_currency-BT-111; ist in der Abrechnungswährung auszuweisen. Die gültigen Währungen sind bei der ISO 4217 «Codes for the representation of currencies and funds» registriert. Nur die Alpha-3-Darstellung darf verwendet werden.";
    #endregion
    #region #09


    // Tag anzeigen
    public string vat_accounting_currency_code { get { return pr_vat_accounting_currency_code; } set { pr_vat_accounting_currency_code = value;
        pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("vat_accounting_currency_code", value, this);
      } } 
    private string pr_vat_accounting_currency_code = null;

    // Beschreibung
    // Eintrag aus eigener Datenbank ziehen.
    private protected string bt_06 = "Die für die Umsatzsteuer-Abrechnungs- und -Meldezwecke verwendete Währung, die im Land des Verkäufers gültig ist oder verlangt wird. Anmerkung: Zu Verwenden in Kombination mit Invoice_total_VAT_amount_in_accounting_currency-BT-111;, wenn die Umsatzsteuerabrechnungswährung von der Rechnungswährung abweicht. Die gültigen Währungen sind bei der ISO 4217 «Codes for the representation of currencies and funds» registriert. Nur die Alpha-3-Darstellung darf verwendet werden.";
    #endregion

    
    
    #endregion

    #region #-4

    #region #10


    // Tag anzeigen
    public string value_added_tax_point_date { get { return pr_value_added_tax_point_date; } set { pr_value_added_tax_point_date = value;
        pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("value_added_tax_point_date", value, this); } } private string pr_value_added_tax_point_date = null;
    /// <summary>
    /// This is a public field rather than a property, and the setter above does not fill it.
    /// </summary>
    public DateTime value_added_tax_point_date_date = new DateTime();

    // Beschreibung
    // Eintrag aus eigener Datenbank ziehen.
    private protected string bt_07 = "Das Datum, zu dem die Umsatzsteuer für den Verkäufer und für den Erwerber abrechnungsrelevant wird. Die Anwendung von BT-7 und 8 schließen sich gegenseitig aus.";


    #endregion
    #region #11

    // Tag anzeigen
    public string value_added_tax_point_date_code { get { return pr_value_added_tax_point_date_code; } set { pr_value_added_tax_point_date_code = value;
        pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("value_added_tax_point_date_code", value, this); } } private string pr_value_added_tax_point_date_code = null;


    // Beschreibung
    // Eintrag aus eigener Datenbank ziehen.
    private protected string bt_08 = "Ein Code für den Zeitpunkt, an dem die Umsatzsteuer für den Erwerber und den Verkäufer in der Buchführung nachzuweisen ist. Folgende Codes aus der Codeliste UNTDID 2005 werden verwendet: xxx Das Informationselement Value_added_tax_point_date_code-BT-8; wird verwendet, wenn das Informationselement Value_added_tax_point_date-BT-7; zum Zeitpunkt der Rechnungsstellung noch nicht bekannt ist.Die Anwendung von BT-7 und 8 schließen sich gegenseitig aus.";
    #endregion
    #region #14

    // Tag anzeigen
    public string payment_due_date { get { return pr_payment_due_date; } set { pr_payment_due_date = value;
      pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("payment_due_date", value, this);
    } } 
    private string pr_payment_due_date = null;
    /// <summary>
    /// This is not derived from payment_due_date. It stays at DateTime's default until assigned.
    /// </summary>
    public DateTime payment_due_date_date { get; set; } = new DateTime();
    /// <summary>
    /// Stays null until a caller assigns it. It is not created in the constructor.
    /// </summary>
    public cls_typ_date payment_due_date_cls { get; set; } = null;

    // Beschreibung
    // Eintrag aus eigener Datenbank ziehen.
    private protected string bt_09 = "Das Fälligkeitsdatum des Rechnungsbetrages.";


    #endregion

    
    #endregion

    #region #-5

    #region #16
    // Tag anzeigen
    public string buyer_reference { get { return pr_buyer_reference; } set { pr_buyer_reference = value;
        pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("buyer_reference", value, this); } } private string pr_buyer_reference = null;

    // Beschreibung
    // Eintrag aus eigener Datenbank ziehen.
    private protected string bt_10 = "Ein vom Erwerber zugewiesener und für interne Lenkungszwecke benutzter Bezeichner. Anmerkung: Im Rahmen des Steuerungsprojekts eRechnung ist mit der so genannten Leitweg-ID eine Zuordnungsmöglichkeit entwickelt worden, deren verbindliche Nutzung von Bund und mehreren Ländern vorgegeben wird. Die Leitweg-ID ist prinzipiell für Bund, Länder und Kommunen einsetzbar. Für die Darstellung der Leitweg-ID wird das in XRechnung verpflichtende Feld Buyer Reference benutzt. Länder und Kommunen, die ihren Rechnungsstellern abweichend von der Leitweg-ID eigene Zuordnungsmuster mitteilen, können diese statt der Leitweg-ID im Feld Buyer Reference verwenden. Hinweis: Es existiert eine Handreichung zur Bildung der Leitweg-ID, die über die KoSIT zu erhalten ist (siehe Website XRechnung bzw. FAQ-Liste).";
    #endregion
    #region #17

    // Tag anzeigen
    public string project_reference { get { return pr_project_reference; } set { pr_project_reference = value;
        pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("project_reference", value, this); } } private string pr_project_reference = null;


    // Beschreibung
    // Eintrag aus eigener Datenbank ziehen.
    private protected string bt_11 = "Die Kennung eines Projektes, auf das sich die Rechnung bezieht.";
    #endregion
    #region #18
    // Tag anzeigen
    public string contract_reference { get { return pr_contract_reference; } set { pr_contract_reference = value;
        pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("contract_reference", value, this); } } private string pr_contract_reference = null;


    // Beschreibung
    // Eintrag aus eigener Datenbank ziehen.
    private protected string bt_12 = "Eine eindeutige Bezeichnung des Vertrages (z. B. Vertragsnummer).";
    #endregion
    #region #19
    // Tag anzeigen
    public string purchase_order_reference { get { return pr_purchase_order_reference; } set { pr_purchase_order_reference = value;
        pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("purchase_order_reference", value, this); } } private string pr_purchase_order_reference = null;


    // Beschreibung
    // Eintrag aus eigener Datenbank ziehen.
    private protected string bt_13 = "Eine vom Erwerber ausgegebene Kennung für eine referenzierte Bestellung.";
    #endregion
    #region #20
    // Tag anzeigen
    public string sales_order_reference { get { return pr_sales_order_reference; } set { pr_sales_order_reference = value;
        pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("sales_order_reference", value, this); } } private string pr_sales_order_reference = null;


    // Beschreibung
    // Eintrag aus eigener Datenbank ziehen.
    private protected string bt_14 = "Eine vom Verkäufer ausgegebene Kennung für einen referenzierten  Auftrag.";
    #endregion
    #region #21
    // Tag anzeigen
    public string receiving_advice_reference { get { return pr_receiving_advice_reference; } set { pr_receiving_advice_reference = value;
        pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("receiving_advice_reference", value, this); } } private string pr_receiving_advice_reference = null;


    // Beschreibung
    // Eintrag aus eigener Datenbank ziehen.
    private protected string bt_15 = "Eine Kennung für eine referenzierte Empfangsbestätigung.";
    #endregion
    #region #22
    // Tag anzeigen
    public string despatch_advice_reference { get { return pr_despatch_advice_reference; } set { pr_despatch_advice_reference = value;
        pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("despatch_advice_reference", value, this); } } private string pr_despatch_advice_reference = null;


    // Beschreibung
    // Eintrag aus eigener Datenbank ziehen.
    private protected string bt_16 = "Eine Kennung für eine referenzierte Versandanzeige.";


    #endregion
    #region #23


    // Tag anzeigen
    public string tender_or_lot_reference { get { return pr_tender_or_lot_reference; } set { pr_tender_or_lot_reference = value;
        pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("tender_or_lot_reference", value, this); } } private string pr_tender_or_lot_reference = null;


    // Beschreibung
    // Eintrag aus eigener Datenbank ziehen.
    private protected string bt_17 = "Die Kennung der Ausschreibung oder des Loses auf die/das sich die Rechnung  bezieht.";
    #endregion
    #region #24

    // Tag anzeigen
    public string invoiced_object_identifier { get { return pr_invoiced_object_identifier; } set { pr_invoiced_object_identifier = value;
        pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("invoiced_object_identifier", value, this); } } private string pr_invoiced_object_identifier = null;

    // Beschreibung
    // Eintrag aus eigener Datenbank ziehen.
    private protected string bt_18 = "Eine vom Verkäufer angegebene Kennung für ein Objekt, auf das sich die Rechnung bezieht (z. B. Zählernummer, Telefonnummer, Kfz-Kennzeichen, versicherte Person, Abonnement-Nummer, Rufnummer).";
    #endregion
    #region #25

    // Tag anzeigen
    public string buyer_accounting_reference { get { return pr_buyer_accounting_reference; } set { pr_buyer_accounting_reference = value;
        pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("buyer_accounting_reference", value, this); } } private string pr_buyer_accounting_reference = null;


    // Beschreibung
    // Eintrag aus eigener Datenbank ziehen.
    private protected string bt_19 = "Ein Textwert, der angibt, an welcher Stelle die betreffenden Daten in den Finanzkonten des Erwerbers zu buchen sind.";
    #endregion
    #region #26


    // Tag anzeigen
    public string payment_terms { get { return pr_payment_terms; } set { pr_payment_terms = value; pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("payment_terms", value, this); } } private string pr_payment_terms  = null;


    // Beschreibung
    // Eintrag aus eigener Datenbank ziehen.
    private protected string bt_20 = "Eine Textbeschreibung der Zahlungsbedingungen, die für den fälligen Zahlungsbetrag gelten (einschließlich Beschreibung möglicher Skontobedingungen).\r\nDieses Informationselement kann mehrere Zeilen und mehrere Angaben zu Zahlungsbedingungen beinhalten und sowohl unstrukturierten als strukturierten Text enthalten.r\nDer unstrukturierte Text darf dabei keine # enthalten.r\nWerden Informationen zur Gewährung von Skonto angegeben, sind sie wie folgt darzustellen:r\nAnzugeben ist im ersten Segment «SKONTO»,r\nim zweiten «TAGE=n»,r\nim dritten «PROZENT=n».r\nProzentzahlen sind ohne Vorzeichen sowie mit Punkt getrennt von zwei Nachkommastellen anzugeben.Liegt dem zu berechnenden Betrag nicht BT-115, «fälliger Betrag» zugrunde, sondern nur ein Teil des fälligen Betrags der Rechnung, ist der Grundwert zur Berechnung von Skonto als viertes Segment «BASISBETRAG= n» gemäß dem semantischen Datentypen Amount anzugeben. Jeder Eintrag beginnt mit einer #, die Segmente sind mit einer # getrennt und eine Zeile schließt mit einer # ab. Am Ende einer vollständigen Skontoangabe muss ein XML-konformer Zeilenumbruch folgen. Beispiele mit drei Segmenten je Zeile: #SKONTO#TAGE=14#PROZENT=2.25# #SKONTO#TAGE=28#PROZENT=1.00#r\nBeispiele mit vier Segmenten je Zeile (die Gewährung von Skonto bezieht sich nur auf einen Teilbetrag der Rechnung (z. B. Material) und der Grundwert zur Berechnung des Skonto muss mit angegeben werden):r\n#SKONTO#TAGE=14#PROZENT=2.25#BASISBETRAG=357.93# #SKONTO#TAGE=28#PROZENT=1.00#BASISBETRAG=357.93#r\nAlle Angaben zur Gewährung von Skonto müssen in Großbuchstaben gemacht werden.r\nZusätzliches Whitespace (Leerzeichen, Tabulatoren oder Zeilenumbrüche) ist nicht zulässig.r\nAndere Zeichen oder Texte als in den oberen Beispielen genannt sind nicht zulässig.";
    #endregion
    
    #endregion

    #region #-6

    #region #27

    // #27-30  process_control  (ProcessControlType)  (0..1) GroupBG-2 {Eine Gruppe von Informationselementen, die Informationen über den Geschäftsprozess und für die Rechnung geltende Regeln liefern.}
    public cls_BG_02_PROCESS_CONTROL BG_02_PROCESS_CONTROL = null;
    // anclicken erzeugt die Views für 27-28-29- 30 in die Datenbank IN_BG_02_PROCESS_CONTROL
    private protected string bg_02 = "Eine Gruppe von Informationselementen, die Informationen über den Geschäftsprozess und für die Rechnung geltende Regeln liefern.";
    #endregion
    #region #31-54

    #region #31
    // document.invoice.tradeparty[erste].xx (erste)
    // #31-38 seller (TradePartyType) (1..1) GroupBG-4 { (strenggenommen 0..1d) Eine Gruppe von Informationselementen, die Informationen über den Verkäufer liefern.}

    public cls_BG_04_SELLER BG_04_SELLER { get; set; } = null;
    // anclicken erzeugt die Views  fr 31-38 in die Datenbank IN_BG_04_SELLER

    private protected string bg_04 = "Eine Gruppe von Informationselementen, die Informationen über den Verkäufer liefern.";
    #endregion
    #region #32
    // document.invoice.tradeparty[zweite].xx (zweite)
    // #39-46 BT_7_BUYER  (TradePartyType)(1..1) GroupBG-7 {Eine Gruppe von Informationselementen, die Informationen über den Erwerber liefern.}
    public cls_BG_07_BUYER BG_07_BUYER { get; set; } = null;
    // anclicken erzeugt die Views  fr 39-46 in die Datenbank IN_BG_07_BUYER
    private protected string bg_07 = "Eine Gruppe von Informationselementen, die Informationen über den Erwerber liefern.";
    #endregion
    #region #33

    // document.invoice.tradeparty[class-name=PayeeTradePartyType] (PayeeTradePartyType)
    // class-namePayeeTradePartyType fehlt in bits!!

    // #47-52 payee  (TradePartyType) (0..1) GroupBG-10 {Eine Gruppe von Informationselementen, die Informationen über den Zahlungsempfänger liefern. Die Gruppe wird genutzt, wenn der Zahlungsempfänger nicht mit dem Verkäufer identisch ist.}

    public cls_BG_10_PAYEE BG_10_PAYEE { get; set; } = null;
    // anclicken erzeugt die Views  fr 47-52 in die Datenbank IN_BG_10_PAYEE
    private protected string bg_10 = "Eine Gruppe von Informationselementen, die Informationen über den Zahlungsempfänger liefern. Die Gruppe wird genutzt, wenn der Zahlungsempfänger nicht mit dem Verkäufer identisch ist.";
    #endregion
    #region #34
    // document.invoice.tradeparty[class-name=SellerTaxRepresentativeTradePartyType] (SellerTaxRepresentativeTradePartyType)
    // #53-58 seller_tax_representative_party  (TradePartyType) (0..1) GroupBG-11 {Eine Gruppe von Informationselementen, die Informationen über den Steuervertreter des Verkäufers liefern.}
    public cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY BG_11_SELLER_TAX_REPRESENTATIVE_PARTY { get; set; } = null;
    // anclicken erzeugt die Views  fr 53-58 in die Datenbank IN_BG_11_SELLER_TAX_REPRE
    private protected string bg_11 = "Eine Gruppe von Informationselementen, die Informationen über den Steuervertreter des Verkäufers liefern.";
    #endregion
    // document.invoice.tradeparty[class-name=InvoiceeTradePartyType] (InvoiceeTradePartyType)

    // #57-60 invoicee  (TradePartyType)  (0..1) GroupBG-11 {A group of business terms providing information about the seller's tax representative.}
    public cls_BG_11_INVOICEE BG_11_INVOICEE { get; set; } = null;
    
    #endregion

    #region #55-59

    // document.delivery_information  (DeliveryInformationType)

    // #61-64 delivery_information (DeliveryInformationType) (0..1) GroupBG-13 {Eine Gruppe von Informationselementen, die Informationen darüber liefern, wo und wann die in Rechnung gestellten Waren und Dienstleistungen geliefert bzw. erbracht werden.}

    public cls_BG_13_DELIVERY_INFORMATION BG_13_DELIVERY_INFORMATION { get; set; } = null;
    // anclicken erzeugt die Views  fr 57-60 in die Datenbank IN_BG_13_DELIVERY_INFORMATI
    private protected string bg_13 = "Eine Gruppe von Informationselementen, die Informationen darüber liefern, wo und wann die in Rechnung gestellten Waren und Dienstleistungen geliefert bzw. erbracht werden.";

    #endregion

    #region #60-68


    // document.monetary_summation  (TradeSettlementType)

    // #65-66 document_totals (TradeSettlementType)(1..1) GroupBG-22 {Eine Gruppe von Informationselementen, die die monetären Gesamtbeträge der Rechnung liefern.}
    public cls_BG_22_DOCUMENT_TOTALS BG_22_DOCUMENT_TOTALS { get; set; } = null;
    // anclicken erzeugt die Views  fr 60-68 in die Datenbank IN_BG_22_DOCUMENT_TOTALS
    private protected string bg_22 = "Eine Gruppe von Informationselementen, die die monetären Gesamtbeträge der Rechnung liefern.";

    #endregion

    #region #69-79

    // #67-71 document invoice_note  "document.invoice.note [erste]"(TradeSettlementType)(0..1) GroupBG-1 {Eine Gruppe von Informationselementen für rechnungsrelevante Erläuterungen mit Hinweisen auf den Rechnungsbetreff.}
    public List<cls_BG_01_INVOICE_NOTE> p_liste_BG_01_INVOICE_NOTES { get; set; } = null;
    // anclicken erzeugt die Views  fr 67-71 in die Datenbank IN_BG_01_INVOICE_NOTE
    private protected string bg_01 = "Eine Gruppe von Informationselementen für rechnungsrelevante Erläuterungen mit Hinweisen auf den Rechnungsbetreff.";
    #endregion
    #region #72-79
    // #72-77 preceding_invoice_reference (TradeSettlementType)(0..1*) GroupBG-3 {Eine Gruppe von Informationselementen, die Informationen über eine vorausgegangene Rechnung liefern, die berichtigt oder gutgeschrieben werden soll. Anmerkung: Das Informationselement ist zu verwenden, wenn eine vorangegangene Rechnung korrigiert wird, eine Abschlussrechnung  auf vorangegangene Teilrechnungen Bezug nimmt oder eine Abschlussrechnung auf vorangegangene Vorauszahlungsrechnungen Bezug nimmt.}

    public List<cls_BG_03_PRECEDING_INVOICE_REFERENCE> p_liste_BG_03_PRECEDING_INVOICE_REFERENCE { get; set; } = null;
    // anclicken erzeugt die Views  fr 75-79 in die Datenbank IN_BG_03_PRECEDING_INVOICE_R
    private protected string bg_03 = "Eine Gruppe von Informationselementen, die Informationen über eine vorausgegangene Rechnung liefern, die berichtigt oder gutgeschrieben werden soll. Anmerkung: Das Informationselement ist zu verwenden, wenn eine vorangegangene Rechnung korrigiert wird, eine Abschlussrechnung auf vorangegangene Teilrechnungen Bezug nimmt oder eine Abschlussrechnung auf vorangegangene Vorauszahlungsrechnungen Bezug nimmt.";
#endregion

#endregion
#region #80-96

#region #80
    // document.payment  (TradeSettlementType)
    // #80-86 payment_instructions(TradeSettlementType) (0..1) GroupBG-16 {Eine Gruppe von Informationselementen, die Informationen darüber liefern, wie die Zahlung erfolgen soll.}
    //die Views der Datenbank für 80-86  erstellen sich erst, wenn auf einen Ordner geklickt wird. d.h, auf document.payment klicken, und im nächsten OPEN die View incl. Beschreibung laden
    public List<cls_BG_16_PAYMENT_INSTRUCTION> p_liste_BG_16_PAYMENT_INSTRUCTIONS { get; set; } = null;
    // anclicken erzeugt die Views  fr 80-86 in die Datenbank IN_BG_16_PAYMENT_INSTRUCTIONS
    private protected string bg_16 = "Eine Gruppe von Informationselementen, die Informationen darüber liefern, wie die Zahlung erfolgen soll.";
    #endregion

    #region #81
    // document.preceding_invoice_reference  (TradeSettlementType)
    // #87-89 Rechnungen, auf die die Rechnung referenziert  (TradeSettlementType)  (0..*) GroupBT-24_19 {Eine Gruppe von Informationselementen mit Informationen über rechnungsbegründende Unterlagen, die Belege für die in der Rechnung gestellten Ansprüche enthalten. Dateinamen rechnungsbegründender Unterlagen müssen innerhalb einer Rechnung eindeutig sein (nicht case-sensitiv). Die Dateinamenserweiterung (extension), in der meist der Typ der Datei angegeben wird, ist dabei Teil des Dateinamens und wird bei der Bestimmung der Eindeutigkeit einbezogen.
    // Anmerkung: Die Gruppe kann verwendet werden, um auf eine dem Erwerber bekannte Dokumentennummer oder ein externes Dokument(referenziert über eine URL als separat herunterladbare Ressource) oder  ein eingebettetes Dokument(wie z. B.ein Leistungsnachweis als pdf) zu referenzieren.Von der Möglichkeit der Trennung von Rechnung und rechnungsbegründenden Unterlagen  kann insbesondere im Fall großer Anlagen oder sensibler Daten Gebrauch gemacht werden.
    // (0..*)

    public List<cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT> p_liste_BT_18_ADDITIONAL_REFERENCED_DOCUMENTS { get; set; } = null;
    // anclicken erzeugt die Views  fr 87-94 in die Datenbank IN_BG_24_ADDITIONAL_SUPPORT

    #endregion

    #region #82
    // document.spezified proc doc reference  (TradeSettlementType)
    // #94-96 Rechnungen, auf die die Rechnung referenziert  (TradeSettlementType)  (0..*) GroupBG-24_19 {Eine Gruppe von Informationselementen mit Informationen über rechnungsbegründende Unterlagen, die Belege für die in der Rechnung gestellten Ansprüche enthalten. Dateinamen rechnungsbegründender Unterlagen müssen innerhalb einer Rechnung eindeutig sein (nicht case-sensitiv). Die Dateinamenserweiterung (extension), in der meist der Typ der Datei angegeben wird, ist dabei Teil des Dateinamens und wird bei der Bestimmung der Eindeutigkeit einbezogen.
    // Anmerkung: Die Gruppe kann verwendet werden, um auf eine dem Erwerber bekannte Dokumentennummer oder ein externes Dokument(referenziert über eine URL als separat herunterladbare Ressource) oder  ein eingebettetes Dokument(wie z. B.ein Leistungsnachweis als pdf) zu referenzieren.Von der Möglichkeit der Trennung von Rechnung und rechnungsbegründenden Unterlagen  kann insbesondere im Fall großer Anlagen oder sensibler Daten Gebrauch gemacht werden.
    // (0..1)

    public List<cls_BG_24_spez> p_liste_BG_24_spez { get; set; } = null;
    // anclicken erzeugt die Views  fr 92-96 in die Datenbank IN_BG_SP_24_spez
    #endregion
    #region #87??
    // eig. von invoice.data.document.delivery_information [nr. 1!] (es gibt auch ein invoice.data.header.document.delivery_information (nr. 2)
    // (DeliveryInformationType)
    // #97-101 despatch_advice_reference (BT-16)  (TradeDeliveryType)  (0..1) {Eine Kennung für eine referenzierte Versandanzeige.}

    #endregion
    #region #87
    //  invoice.data.document
    // #94-100; Document level discount Zuschläge und Steuern  (TradeCreditDebitType)  (0..*CG GroupBG-20
    // Eine Gruppe von Informationselementen, die Informationen über Nachlässe liefern, die für die Rechnung
    // als Ganzes gelten. Anmerkung: Abzüge, wie z. B. einbehaltene Steuern, können auch in dieser Gruppe
    // ausgewiesen werden,

    public List<cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE> p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES { get; set; } = null;
    // anclicken erzeugt die Views  fr 97-106 in die Datenbank IN_BG_20_DOCUMENT_LEVEL_AL
    private protected string bg_20 = "Eine Gruppe von Informationselementen, die Informationen über Nachlässe liefern, die für die Rechnung als Ganzes gelten. Anmerkung: Abzüge, wie z. B. einbehaltene Steuern, können auch in dieser Gruppe ausgewiesen werden.";
    #endregion
    #region #88
    //  document.additional_information.note.subject damit ist nicht geeint.charge.calculation_percent

    // #97-101; document level allowance (TradeCreditDebitType) (0..*CG GroupBG-21
    // Eine Gruppe von Informationselementen, die Informationen über Kosten, Zuschläge, und Steuern-  ausgenommen
    // die Umsatzsteuer- enthalten, die für die Rechnung als Ganzes gelten.

    public List<cls_BG_21_DOCUMENT_LEVEL_CHARGE> p_liste_BG_21_DOCUMENT_LEVEL_CHARGES { get; set; } = null;
    // anclicken erzeugt die Views  fr 107-115 in die Datenbank IN_BG_21_DOCUMENT_LEVEL_CH
    private protected string bg_21 = "Eine Gruppe von Informationselementen, die Informationen über Kosten, Zuschläge, und Steuern- ausgenommen die Umsatzsteuer- enthalten, die für die Rechnung als Ganzes gelten.";

    #endregion
    #region #89
    // eig. von invoice.data.document.monetary_summacion
    #region #None
    // [document_totals]

    //    #102-119 VAT-Breakdown  (ApplicableTradeTaxType)  (1..*RG GroupBG-23
    // Eine Gruppe von Informationselementen, die Informationen über die Umsatzsteueraufschlüsselung in
    // verschiedene Kategorien liefern.

    public List<cls_BG_23_VAT_BREAKDOWN> p_liste_BG_23_VAT_BREAKDOWNS { get; set; } = null;
    private protected string bg_23 = "Eine Gruppe von Informationselementen, die Informationen über die Umsatzsteueraufschlüsselung in verschiedene Kategorien liefern.";
    #endregion
    // anclicken erzeugt die Views  fr 102-119 in die Datenbank IN_BG_23_VAT_BREAKDOWNS


    #endregion
    #region #90
    // invoice.data.document.supporting_document  (SpecifiedReferencedDocumentType)

    // #120-130 additional_supporting_document  (SpecifiedReferencedDocumentType)
    // (3.16) GroupBT-24 {Eine Gruppe von Informationselementen mit Informationen über rechnungsbegründende Unterlagen, die Belege für die in der Rechnung gestellten Ansprüche enthalten. Dateinamen rechnungsbegründender Unterlagen müssen innerhalb einer Rechnung eindeutig sein (nicht case-sensitiv). Die Dateinamenserweiterung (extension), in der meist der Typ der Datei angegeben wird, ist dabei Teil des Dateinamens und wird bei der Bestimmung der Eindeutigkeit einbezogen.
    // Anmerkung: Die Gruppe kann verwendet werden, um auf eine dem Erwerber bekannte Dokumentennummer oder ein externes Dokument(referenziert über eine URL als separat herunterladbare Ressource) oder  ein eingebettetes Dokument(wie z. B.ein Leistungsnachweis als pdf) zu referenzieren.Von der Möglichkeit der Trennung von Rechnung und rechnungsbegründenden Unterlagen  kann insbesondere im Fall großer Anlagen oder sensibler Daten Gebrauch gemacht werden.
    public List<cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT> p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS { get; set; } = null;
    // anclicken erzeugt die Views  fr 120-130 in die Datenbank IN_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT
    private protected string bg_24 = "Eine Gruppe von Informationselementen mit Informationen über rechnungsbegründende Unterlagen, die Belege für die in der Rechnung gestellten Ansprüche enthalten. Dateinamen rechnungsbegründender Unterlagen müssen innerhalb einer Rechnung eindeutig sein (nicht case-sensitiv). Die Dateinamenserweiterung (extension), in der meist der Typ der Datei angegeben wird, ist dabei Teil des Dateinamens und wird bei der Bestimmung der Eindeutigkeit einbezogen. Anmerkung: Die Gruppe kann verwendet werden, um auf eine dem Erwerber bekannte Dokumentennummer oder ein externes Dokument(referenziert über eine URL als separat herunterladbare Ressource) oder ein eingebettetes Dokument(wie z. B.ein Leistungsnachweis als pdf) zu referenzieren.Von der Möglichkeit der Trennung von Rechnung und rechnungsbegründenden Unterlagen kann insbesondere im Fall großer Anlagen oder sensibler Daten Gebrauch gemacht werden.";


    #endregion
    #region #91


    // invoice.data.document.item (SpecifiedTradeSettlementLineMonetarySummationType) (1..1)
    #region BG_25_INVOICE_LINE
    // #134-xxx Invoice lines (SupplyChainTradeLineItemType) (1..*RG GroupBG-25

    //Rechnungsposition
    public List<cls_BG_25_INVOICE_LINE> p_liste_BG_25_INVOICE_LINES { get; set; } = null;
    // anclicken erzeugt die Views für die Datenbank IN_BG_25_INVOICE_LINES

    // anclicken erzeugt die Views (133- 147) in die Datenbank IN_BG_25_INVOICE_LINES
    private protected string bg_25 = "Eine Gruppe von Informationselementen, die Informationen über einzelne Rechnungspositionen liefern.";
    #endregion
    #endregion

    #region #92
    // **invoice.data.document.invoice.libray_function
    // (SpecifiedTradeSettlementLineMonetarySummationType)
    // #150-166 Payment  (RelevantSpecifiedTradeSettlementLineMonetarySummationType)  (0..*) GroupBG-99 {Eine Gruppe von Informationselementen, die Informationen über eine andere Person als den Verkäufer liefern, die vom Erwerber durchgeführten Zahlung hat.}
    public List<cls_BG_99_THIRD_PARTY_PAYMENT> p_liste_BG_99_THIRD_PARTY_PAYMENTS { get; set; } = null;

    // anclicken erzeugt die Views (150- 166) in die Datenbank IN_BG_99_THIRD_PARTY_PAYMENTS

    // #139-xxx Ergänzende Text entstehen durch Trade-Text (Rabatt-Text) 
    // und in die Rechnungsposition durch die SpecifiedTradeAllowanceCharge

    public List<cls_BG_ZAHLUNGSBEDINGUNG> p_liste_BG_ZAHLUNGSBEDINGUNGEN { get; set; } = null;

    #endregion

    #endregion
    #region #134 -143
    /// <summary>
    /// These three values are recorded the same way as the header fields, under their own literal
    /// names.
    /// </summary>
    public string zgf_name { get { return pr_zgf_name; } set { pr_zgf_name = value;
        pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_name", value, this); } } private string pr_zgf_name=null;

    public string zgf_specified_procuring_project { get { return pr_zgf_specified_procuring_project; } set { pr_zgf_specified_procuring_project = value;
        pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_specified_procuring_project", value, this); } } private string pr_zgf_specified_procuring_project=null;

    public string zgf_seller_order_referenced_document { get { return pr_zgf_seller_order_referenced_document; } set { pr_zgf_seller_order_referenced_document = value;
        pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_seller_order_referenced_document", value, this); } } private string pr_zgf_seller_order_referenced_document=null;

    #endregion

    #endregion

    /// <summary>
    /// The order matters. pr_rechnung_02 has to be set before anything else, because every property
    /// setter goes through it.
    /// </summary>
    internal cls_BG_00_INVOICE(cls_rechnung_02 l_rechnung_02)
    {
      // Any later assignment to a recording property depends on this reference. Setting a property
      // before this line would throw a NullReferenceException.
      pr_rechnung_02 = null;
      pr_rechnung_02 = l_rechnung_02;

      // Each group gets the same cls_rechnung_02, so all parts of one invoice share that object.
      BG_02_PROCESS_CONTROL = null;
      BG_02_PROCESS_CONTROL = new cls_BG_02_PROCESS_CONTROL(l_rechnung_02);

      BG_04_SELLER = null;
      // The seller and buyer are built with an extra number, 4 and 7. The other groups take only
      // the shared object.
      BG_04_SELLER = new cls_BG_04_SELLER(l_rechnung_02, 4);
      BG_07_BUYER = null;
      BG_07_BUYER = new cls_BG_07_BUYER(l_rechnung_02, 7);
      BG_10_PAYEE = null;
      BG_10_PAYEE = new cls_BG_10_PAYEE(l_rechnung_02);
      BG_11_SELLER_TAX_REPRESENTATIVE_PARTY = null;
      BG_11_SELLER_TAX_REPRESENTATIVE_PARTY = new cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY(l_rechnung_02);
      BG_11_INVOICEE = null;
      BG_11_INVOICEE = new cls_BG_11_INVOICEE(l_rechnung_02);
      BG_13_DELIVERY_INFORMATION = null;
      BG_13_DELIVERY_INFORMATION = new cls_BG_13_DELIVERY_INFORMATION(l_rechnung_02);
      BG_22_DOCUMENT_TOTALS = null;
      BG_22_DOCUMENT_TOTALS = new cls_BG_22_DOCUMENT_TOTALS(l_rechnung_02);

      // All lists start empty rather than null, so callers can add items and count them without
      // null checks.
      p_liste_BG_01_INVOICE_NOTES = null;
      p_liste_BG_01_INVOICE_NOTES = new List<cls_BG_01_INVOICE_NOTE>();

      p_liste_BG_03_PRECEDING_INVOICE_REFERENCE = null;
      p_liste_BG_03_PRECEDING_INVOICE_REFERENCE = new List<cls_BG_03_PRECEDING_INVOICE_REFERENCE>();

      p_liste_BG_16_PAYMENT_INSTRUCTIONS = null;
      p_liste_BG_16_PAYMENT_INSTRUCTIONS = new List<cls_BG_16_PAYMENT_INSTRUCTION>();

      // This list has the same item type as p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS but is a
      // separate instance. Items added to one do not appear in the other.
      p_liste_BT_18_ADDITIONAL_REFERENCED_DOCUMENTS = null;
      p_liste_BT_18_ADDITIONAL_REFERENCED_DOCUMENTS = new List<cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT>();

      p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES = null;
      p_liste_BG_20_DOCUMENT_LEVEL_ALLOWANCES = new List<cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE>();

      p_liste_BG_21_DOCUMENT_LEVEL_CHARGES = null;
      p_liste_BG_21_DOCUMENT_LEVEL_CHARGES = new List<cls_BG_21_DOCUMENT_LEVEL_CHARGE>();

      p_liste_BG_23_VAT_BREAKDOWNS = null;
      p_liste_BG_23_VAT_BREAKDOWNS = new List<cls_BG_23_VAT_BREAKDOWN>();

      p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS = null;
      p_liste_BG_24_ADDITIONAL_SUPPORTING_DOCUMENTS = new List<cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT>();

      p_liste_BG_24_spez = null;
      p_liste_BG_24_spez = new List<cls_BG_24_spez>();

      p_liste_BG_25_INVOICE_LINES = null;
      p_liste_BG_25_INVOICE_LINES = new List<cls_BG_25_INVOICE_LINE>();

      p_liste_BG_99_THIRD_PARTY_PAYMENTS = null;
      p_liste_BG_99_THIRD_PARTY_PAYMENTS = new List<cls_BG_99_THIRD_PARTY_PAYMENT>();

      p_liste_BG_ZAHLUNGSBEDINGUNGEN = null;
      p_liste_BG_ZAHLUNGSBEDINGUNGEN = new List<cls_BG_ZAHLUNGSBEDINGUNG>();

      // A new invoice always starts as not yet analysed.
      p_wurde_analysiert = false;
    }
  }


}
