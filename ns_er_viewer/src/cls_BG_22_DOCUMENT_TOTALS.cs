/*
 * Reads the document totals of an invoice XML node into string properties, most of which have a
 * numeric _dbl counterpart. Each string setter also forwards its value, with its column name, to
 * the cls_rechnung_02 instance given to the constructor. p_f_analysieren runs a guard pass for a
 * null node and then one main pass that flattens the node into a list. That pass fills each
 * still-empty amount by looking up a node name, trying a second name for the net line sum, the
 * amount without VAT and the amount with VAT. Each found string is converted with
 * cls_konvertierung.p_f_text_zu_double into its _dbl property, every attempt is recorded through
 * cls_code_spez, and the method returns true only when the net line sum is non-empty.
 */
using System.Collections.Generic;

namespace ns_er_viewer
{
    class cls_BG_22_DOCUMENT_TOTALS
    {
        /// <summary>
        /// Owner that receives every string value; if it is null, every string setter throws
        /// NullReferenceException.
        /// </summary>
        private cls_rechnung_02 pr_rechnung_02 { get; set; } = null;
        private string pr_sum_of_invoice_line_net_amount = null;
        public string sum_of_invoice_line_net_amount
        {
            get { return pr_sum_of_invoice_line_net_amount; }
            set
            {
                pr_sum_of_invoice_line_net_amount = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("sum_of_invoice_line_net_amount", value, this);
            }
        }// property
        private protected string bt_106 = "Summe aller Rechnungspositionen-Nettobeträge der Rechnung.";
        /// <summary>
        /// Numeric copy of sum_of_invoice_line_net_amount. Only p_f_analysieren sets it, so
        /// assigning the string property directly leaves this at its previous value, 0 by default.
        /// </summary>
        public double sum_of_invoice_line_net_amount_dbl { get; set; } = 0;
        private string pr_sum_of_allowances_on_document_level = null;
        public string sum_of_allowances_on_document_level
        {
            get { return pr_sum_of_allowances_on_document_level; }
            set
            {
                pr_sum_of_allowances_on_document_level = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("sum_of_allowances_on_document_level", value, this);
            }
        }// property
        private protected string bt_107 = "Summe aller in der Rechnung enthaltenen Nachlässe der Dokumentenebene.";
        /// <summary>
        /// Like every _dbl property here, it is updated only inside p_f_analysieren and only in the
        /// same step that fills the matching string.
        /// </summary>
        public double sum_of_allowances_on_document_level_dbl { get; set; } = 0;
        private string pr_sum_of_charges_on_document_level = null;
        public string sum_of_charges_on_document_level
        {
            get { return pr_sum_of_charges_on_document_level; }
            set
            {
                pr_sum_of_charges_on_document_level = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("sum_of_charges_on_document_level", value, this);
            }
        }// property
        private protected string bt_108 = "Summe aller in der Rechnung enthaltenen Abgaben der Dokumentenebene.";
        public double sum_of_charges_on_document_level_dbl { get; set; } = 0;
        private string pr_total_amount_without_vat = null;
        public string total_amount_without_vat
        {
            get { return pr_total_amount_without_vat; }
            set
            {
                pr_total_amount_without_vat = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("total_amount_without_vat", value, this);
            }
        }// property
        private protected string bt_109 = "Der Gesamtbetrag der Rechnung ohne Umsatzsteuer.";
        /// <summary>
        /// Its value comes from whichever of the two lookups filled total_amount_without_vat.
        /// </summary>
        public double total_amount_without_vat_dbl { get; set; } = 0;
        private string pr_total_vat_amount = null;
        public string total_vat_amount
        {
            get { return pr_total_vat_amount; }
            set
            {
                pr_total_vat_amount = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("total_vat_amount", value, this);
            }
        }// property
        private protected string bt_110 = "Der Gesamtbetrag der Umsatzsteuer für die Rechnung.";
        public double total_vat_amount_dbl { get; set; } = 0;
        private string pr_total_vat_amount_in_accounting_currency = null;
        public string total_vat_amount_in_accounting_currency
        {
            get { return pr_total_vat_amount_in_accounting_currency; }
            set
            {
                pr_total_vat_amount_in_accounting_currency = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("total_vat_amount_in_accounting_currency", value, this);
            }
        }// property
        /// <summary>
        /// Unlike the other amounts, this one has no _dbl counterpart.
        /// </summary>
        private protected string bt_111 = "Der Umsatzsteuergesamtbetrag, angegeben in der Abrechnungswährung, die im Land des Verkäufers gültig ist oder verlangt wird.";
        private string pr_total_amount_with_vat = null;
        public string total_amount_with_vat
        {
            get { return pr_total_amount_with_vat; }
            set
            {
                pr_total_amount_with_vat = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("total_amount_with_vat", value, this);
            }
        }// property
        private protected string bt_112 = "Der Gesamtbetrag der Rechnung mit Umsatzsteuer.";
        /// <summary>
        /// Its value comes from whichever of the two lookups filled total_amount_with_vat.
        /// </summary>
        public double total_amount_with_vat_dbl { get; set; } = 0;
        private string pr_paid_amount = null;
        public string paid_amount
        {
            get { return pr_paid_amount; }
            set
            {
                pr_paid_amount = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("paid_amount", value, this);
            }
        }// property
        private protected string bt_113 = "Summe bereits gezahlter Beträge.";
        public double paid_amount_dbl { get; set; } = 0;
        private string pr_rounding_amount = null;
        public string rounding_amount
        {
            get { return pr_rounding_amount; }
            set
            {
                pr_rounding_amount = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("rounding_amount", value, this);
            }
        }// property
        private protected string bt_114 = "Der Betrag, um den der Rechnungsbetrag gerundet wurde.";
        public double rounding_amount_dbl { get; set; } = 0;
        private string pr_amount_due_for_payment = null;
        public string amount_due_for_payment
        {
            get { return pr_amount_due_for_payment; }
            set
            {
                pr_amount_due_for_payment = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("amount_due_for_payment", value, this);
            }
        }// property
        private protected string bt_115 = "Der ausstehende Betrag. Dies ist der Rechnungsbetrag inkl. Umsatzsteuer abzüglich des bereits gezahlten Betrags. Dieser Betrag ist der Rechnungsgesamtbetrag einschließlich Umsatzsteuer abzüglich der Summe bereits gezahlter Beträge. Im Falle einer vollständig beglichenen Rechnung ist dieser Betrag gleich null. Der Betrag ist negativ, falls der gezahlte Betrag größer als der Rechnungsgesamtbetrag einschließlich Umsatzsteuer ist.";
        /// <summary>
        /// Only the value read from the XML is kept; it is not recomputed from
        /// total_amount_with_vat_dbl and paid_amount_dbl.
        /// </summary>
        public double amount_due_for_payment_dbl { get; set; } = 0;
        private string pr_taxamount = null;
        public string taxamount
        {
            get { return pr_taxamount; }
            set
            {
                pr_taxamount = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("taxamount", value, this);
            }
        }// property
        private string pr_taxcategory = null;
        public string taxcategory
        {
            get { return pr_taxcategory; }
            set
            {
                pr_taxcategory = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("taxcategory", value, this);
            }
        }// property

        /// <summary>
        /// True once the main pass starts, even if no total is found; stays false for a null node
        /// or a raised stop flag.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;
        internal cls_BG_22_DOCUMENT_TOTALS(cls_rechnung_02 l_rechnung_02)
        {
            pr_rechnung_02 = null;
            pr_rechnung_02 = l_rechnung_02;
            p_wurde_analysiert = false;
        }//constructor
        /// <summary>
        /// Unlike the other group classes, this method takes no parent index.
        /// </summary>
        internal bool p_f_analysieren(System.Xml.XmlNode l_xml_node)
        {
            cls_startwerte.p_v_default();
            List<System.Xml.XmlNode> l_xml_nodes = null;
            bool l_f_abgearbeitet = false;
            int l_loop_index = 0;
            // absicherung gegen Endlos-Schleife - loop
            {
                byte I = 0;
                byte I_max = 1;
                byte I_ab = 1;
                l_f_abgearbeitet = false;
                // Single guard pass (I_ab = 1, I_max = 1), so a null node reports loop index "1"
                // to cls_stop.p_f_err.
                for (I = I_ab; I <= I_max; I++)//-----------------------------loop---------------------------
                {
                    l_loop_index += 1;
                    if (l_xml_node == null)
                    {
                        cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", l_loop_index));
                    }
                    if (cls_statics.p_eigenschaften.p_stop)
                        break;
                }//for loop
                // I_max = 0 makes 1 <= 0 false, skipping the main pass while still reaching the
                // clean-up after it.
                if (cls_statics.p_eigenschaften.p_stop)
                    I_max = 0;

                // nachfolgend darf keine **return-**-Anweisung angegeben werden, sondern:  I_max = 0;
                for (I = I_ab; I <= I_max; I++)//-----------------------loop--------------
                {
                    this.p_wurde_analysiert = true;
                    l_xml_nodes = null;
                    // alle xml-nodes in eine Liste packen, zur einfacheren Auswertung
                    l_xml_nodes = cls_xml_analyse.p_f_liste_xml_nodes_aus_node(l_xml_node);

                    #region sum_of_invoice_line_net_amount
                    // An amount already set before the call is kept, and its _dbl value is then
                    // not recalculated.
                    if (string.IsNullOrEmpty(this.sum_of_invoice_line_net_amount))
                    {
                        this.sum_of_invoice_line_net_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "lineextensionamount", true);
                        cls_code_spez.p_v_listen_eintrag_v2(106, 1, "sum_of_invoice_line_net_amount", this.sum_of_invoice_line_net_amount, "lineextensionamount", false);
                        // The conversion runs on whatever the lookup returned, even null or empty.
                        // The resulting number depends on how cls_konvertierung handles that text.
                        this.sum_of_invoice_line_net_amount_dbl = cls_konvertierung.p_f_text_zu_double(this.sum_of_invoice_line_net_amount);
                    }//if 

                    // Fallback name. Example: with no lineextensionamount node but a
                    // linetotalamount node holding "100.00", the string becomes that text and the
                    // _dbl value is set again from it.
                    if (string.IsNullOrEmpty(this.sum_of_invoice_line_net_amount))
                    {
                        this.sum_of_invoice_line_net_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "linetotalamount", true);
                        cls_code_spez.p_v_listen_eintrag_v2(106, 1, "sum_of_invoice_line_net_amount", this.sum_of_invoice_line_net_amount, "linetotalamount", false);
                        this.sum_of_invoice_line_net_amount_dbl = cls_konvertierung.p_f_text_zu_double(this.sum_of_invoice_line_net_amount);
                    }//if    
                    #endregion

                    #region sum_of_allowances_on_document_level
                    // No fallback name is tried for allowances, so a missing allowancetotalamount
                    // node leaves the string empty after this pass.
                    if (string.IsNullOrEmpty(this.sum_of_allowances_on_document_level))
                    {
                        this.sum_of_allowances_on_document_level = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "allowancetotalamount", true);
                        cls_code_spez.p_v_listen_eintrag_v2(107, 1, "sum_of_allowances_on_document_level", this.sum_of_allowances_on_document_level, "allowancetotalamount", false);
                        this.sum_of_allowances_on_document_level_dbl = cls_konvertierung.p_f_text_zu_double(this.sum_of_allowances_on_document_level);
                    }//if   
                    #endregion

                    #region sum_of_charges_on_document_level
                    // Charges also have a single lookup name, and their _dbl value is converted
                    // from the result just as for the other amounts.
                    if (string.IsNullOrEmpty(this.sum_of_charges_on_document_level))
                    {
                        this.sum_of_charges_on_document_level = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "chargetotalamount", true);
                        cls_code_spez.p_v_listen_eintrag_v2(108, 1, "sum_of_charges_on_document_level", this.sum_of_charges_on_document_level, "chargetotalamount", false);
                        this.sum_of_charges_on_document_level_dbl = cls_konvertierung.p_f_text_zu_double(this.sum_of_charges_on_document_level);
                    }//if  
                    #endregion

                    #region total_amount_without_vat
                    // First choice for the amount without VAT; taxbasistotalamount is used only
                    // when this lookup leaves it empty.
                    if (string.IsNullOrEmpty(this.total_amount_without_vat))
                    {
                        this.total_amount_without_vat = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "taxexclusiveamount", true);
                        cls_code_spez.p_v_listen_eintrag_v2(109, 1, "total_amount_without_vat", this.total_amount_without_vat, "taxexclusiveamount", false);
                        this.total_amount_without_vat_dbl = cls_konvertierung.p_f_text_zu_double(this.total_amount_without_vat);
                    }//if 
                    #endregion

                    #region total_amount_without_vat
                    // Second chance, which also overwrites total_amount_without_vat_dbl with the
                    // conversion of this result.
                    if (string.IsNullOrEmpty(this.total_amount_without_vat))
                    {
                        this.total_amount_without_vat = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "taxbasistotalamount", true);
                        cls_code_spez.p_v_listen_eintrag_v2(109, 1, "total_amount_without_vat", this.total_amount_without_vat, "taxbasistotalamount", false);
                        this.total_amount_without_vat_dbl = cls_konvertierung.p_f_text_zu_double(this.total_amount_without_vat);
                    }//if 
                    #endregion

                    #region total_vat_amount
                    // Single lookup name; the method only reads totals and does not check, for
                    // example, that 100 net plus 19 VAT matches a 119 gross total.
                    if (string.IsNullOrEmpty(this.total_vat_amount))
                    {
                        this.total_vat_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "taxtotalamount", true);
                        cls_code_spez.p_v_listen_eintrag_v2(110, 1, "total_vat_amount", this.total_vat_amount, "taxtotalamount", false);
                        this.total_vat_amount_dbl = cls_konvertierung.p_f_text_zu_double(this.total_vat_amount);
                    }//if   
                    #endregion

                    #region total_vat_amount_in_accounting_currency
                    if (string.IsNullOrEmpty(this.total_vat_amount_in_accounting_currency))
                    {
                        this.total_vat_amount_in_accounting_currency = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "", true);
                        cls_code_spez.p_v_listen_eintrag_v2(111, 1, "total_vat_amount_in_accounting_currency", this.total_vat_amount_in_accounting_currency, "", true);
                    }//if
                    #endregion

                    #region total_amount_with_vat
                    // First choice for the gross total; grandtotalamount is tried only if this
                    // lookup yields nothing.
                    if (string.IsNullOrEmpty(this.total_amount_with_vat))
                    {
                        this.total_amount_with_vat = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "taxinclusiveamount", true);
                        cls_code_spez.p_v_listen_eintrag_v2(112, 1, "total_amount_with_vat", this.total_amount_with_vat, "taxinclusiveamount", false);
                        this.total_amount_with_vat_dbl = cls_konvertierung.p_f_text_zu_double(this.total_amount_with_vat);
                    }//if 
                    #endregion

                    #region total_amount_with_vat
                    // Second chance for the gross total; it runs and converts again only while the
                    // string is still null or empty.
                    if (string.IsNullOrEmpty(this.total_amount_with_vat))
                    {
                        this.total_amount_with_vat = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "grandtotalamount", true);
                        cls_code_spez.p_v_listen_eintrag_v2(112, 1, "total_amount_with_vat", this.total_amount_with_vat, "grandtotalamount", false);
                        this.total_amount_with_vat_dbl = cls_konvertierung.p_f_text_zu_double(this.total_amount_with_vat);
                    }//if 
                    #endregion

                    #region paid_amount
                    // Prepaid amount, read and converted in the same way as the other totals.
                    if (string.IsNullOrEmpty(this.paid_amount))
                    {
                        this.paid_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "prepaidamount", true);
                        cls_code_spez.p_v_listen_eintrag_v2(113, 1, "paid_amount", this.paid_amount, "prepaidamount", false);
                        this.paid_amount_dbl = cls_konvertierung.p_f_text_zu_double(this.paid_amount);
                    }//if  
                    #endregion

                    #region rounding_amount
                    // Rounding amount, filled only while still empty and converted in the same
                    // way.
                    if (string.IsNullOrEmpty(this.rounding_amount))
                    {
                        this.rounding_amount = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "roundingamount", true);
                        cls_code_spez.p_v_listen_eintrag_v2(114, 1, "rounding_amount", this.rounding_amount, "roundingamount", false);
                        this.rounding_amount_dbl = cls_konvertierung.p_f_text_zu_double(this.rounding_amount);
                    }//if 
                    #endregion

                    #region amount_due_for_payment
                    // Payable amount as written in the XML, together with its numeric copy.
                    if (string.IsNullOrEmpty(this.amount_due_for_payment))
                    {
                        this.amount_due_for_payment = cls_xml_analyse.p_f_string_aus_nodes_contains_01(ref l_xml_nodes, "payableamount", true);
                        cls_code_spez.p_v_listen_eintrag_v2(115, 1, "amount_due_for_payment", this.amount_due_for_payment, "payableamount", false);
                        this.amount_due_for_payment_dbl = cls_konvertierung.p_f_text_zu_double(this.amount_due_for_payment);
                    }//if 
                    #endregion

                    // Success depends only on the net line sum; other totals found without it
                    // still yield false.
                    if (!string.IsNullOrEmpty(this.sum_of_invoice_line_net_amount))
                        l_f_abgearbeitet = true;
                    // wir muessen keine Eigenschaften uebernehmen, die Elemente kommen in der Datenbank in parent .. stehen
                }// for I .. 
                // On the stop path this passes a null list to cls_meldungen, because the main pass
                // did not build one.
                I_max = 0;
                cls_meldungen.p_v_nicht_alle_nodes_abgearbeitet(l_xml_nodes);
                l_xml_nodes = null;
            }
            return l_f_abgearbeitet;
        }//procedure
    }// class
}// namespace
