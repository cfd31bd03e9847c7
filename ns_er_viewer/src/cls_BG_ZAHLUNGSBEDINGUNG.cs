/*
 * Holds the payment terms of one invoice: the due date, the free-text terms and the parts of a
 * discount term. Each string value is passed to the owning invoice object's table as soon as it is
 * assigned. The constructor takes that invoice object and clears the processed flag, and no
 * property may be set before it has run, because each setter calls the invoice with the column
 * name, the value and this instance. Getters only return the cached backing field and never read
 * from the table. payment_due_date_date is an auto-property that is never passed to the table, and
 * bt_09 and bt_20 hold text that nothing here reads.
 */
using System;
using System.Data.SqlTypes;

namespace ns_er_viewer
{
    /// <summary>
    /// Holds the payment-term fields of one invoice; every setter writes the new value through to
    /// the owning invoice's table, so a value set here is stored as soon as it is assigned.
    /// </summary>
    class cls_BG_ZAHLUNGSBEDINGUNG
    {
        /// <summary>
        /// Must be set by the constructor before any property is assigned, because every setter
        /// dereferences it.
        /// </summary>
        private cls_rechnung_02 pr_rechnung_02 { get; set; } = null;

        //BT-9:
        public string payment_due_date
        {
            get
            {
                return pr_payment_due_date;
            }
            set
            {
                // The backing field is updated before the invoice call. If that call throws, the
                // getter still returns the new value.
                pr_payment_due_date = value;
                // Written on every set, including null and repeated values.
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("payment_due_date", value, this);
            }
        }
        /// <summary>
        /// Starts as null and is not passed to the table until the setter runs. A field that is
        /// never assigned therefore causes no table call.
        /// </summary>
        private string pr_payment_due_date = null;
               /// <summary>
               /// Reference text for the due date. Nothing in this class reads it.
               /// </summary>
               protected string bt_09 = "Das Fälligkeitsdatum des Rechnungsbetrages.";

        //BT-9:
        public DateTime payment_due_date_date { get; set; } = default;

        //BT-20:
        public string payment_terms
        {
            get
            {
                return pr_payment_terms;
            }
            set
            {
                pr_payment_terms = value;
                // The text is passed on exactly as given. The discount line format described in
                // bt_20 is not checked here, so a malformed "#SKONTO#" entry is stored unchanged.
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("payment_terms", value, this);
            }
        }
        private string pr_payment_terms = null;
               /// <summary>
               /// Reference text for the field; it is not read anywhere in this class and changing
               /// it does not change parsing or storage.
               /// </summary>
               protected string bt_20 = "Eine Textbeschreibung der Zahlungsbedingungen, die für den fälligen Zahlungsbetrag gelten (einschließlich Beschreibung möglicher Skontobedingungen).\r\n"
                                       + "Dieses Informationselement kann mehrere Zeilen und mehrere Angaben zu Zahlungsbedingungen beinhalten und sowohl unstrukturierten als strukturierten Text enthalten.r\n"
                                       + "Der unstrukturierte Text darf dabei keine # enthalten.r\n"
                                       + "Werden Informationen zur Gewährung von Skonto angegeben, sind sie wie folgt darzustellen:r\n"
                                       + "Anzugeben ist im ersten Segment «SKONTO»,r\n"
                                       + "im zweiten «TAGE=n»,r\n"
                                       + "im dritten «PROZENT=n».r\n"
                                       + "Prozentzahlen sind ohne Vorzeichen sowie mit Punkt getrennt von zwei Nachkommastellen anzugeben."
                                       + "Liegt dem zu berechnenden Betrag nicht BT-115, «fälliger Betrag» zugrunde, sondern nur ein Teil des fälligen Betrags der Rechnung, ist der Grundwert zur Berechnung von Skonto als viertes Segment «BASISBETRAG= n» gemäß dem semantischen Datentypen Amount anzugeben. "
                                       + "Jeder Eintrag beginnt mit einer #, die Segmente sind mit einer # getrennt und eine Zeile schließt mit einer # ab. Am Ende einer vollständigen Skontoangabe muss ein XML-konformer Zeilenumbruch folgen."
                                       + " Beispiele mit drei Segmenten je Zeile: #SKONTO#TAGE=14#PROZENT=2.25# #SKONTO#TAGE=28#PROZENT=1.00#r\n"
                                       + "Beispiele mit vier Segmenten je Zeile (die Gewährung von Skonto bezieht sich nur auf einen Teilbetrag der Rechnung (z. B. Material) und der Grundwert zur Berechnung des Skonto muss mit angegeben werden):r\n"
                                       + "#SKONTO#TAGE=14#PROZENT=2.25#BASISBETRAG=357.93# #SKONTO#TAGE=28#PROZENT=1.00#BASISBETRAG=357.93#r\n"
                                       + "Alle Angaben zur Gewährung von Skonto müssen in Großbuchstaben gemacht werden."
                                       + "r\nZusätzliches Whitespace (Leerzeichen, Tabulatoren oder Zeilenumbrüche) ist nicht zulässig."
                                       + "r\nAndere Zeichen oder Texte als in den oberen Beispielen genannt sind nicht zulässig.";

        //BT-20-0-1:
        public string zgf_payment_terms_description
        {
            get
            {
                return pr_zgf_payment_terms_description;
            }
            set
            {
                // These discount parts are independent of payment_terms. Setting one neither
                // builds nor changes the payment_terms text.
                pr_zgf_payment_terms_description = value;
                // The first argument is a literal equal to the property name. Renaming the
                // property leaves the column name passed here unchanged, so the two must be kept
                // in step by hand.
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_payment_terms_description", value, this);
            }
        }
        private string pr_zgf_payment_terms_description = null;

        //BT-20-0-2:
        public string zgf_payment_terms_applicable_trade_payment_discount_terms
        {
            get
            {
                return pr_zgf_payment_terms_applicable_trade_payment_discount_terms;
            }
            set
            {
                pr_zgf_payment_terms_applicable_trade_payment_discount_terms = value;
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_payment_terms_applicable_trade_payment_discount_terms", value, this);
            }
        }
        private string pr_zgf_payment_terms_applicable_trade_payment_discount_terms = null;

        //BT-20-0-3:
        public string zgf_payment_terms_basis_period_measure
        {
            get
            {
                return pr_zgf_payment_terms_basis_period_measure;
            }
            set
            {
                pr_zgf_payment_terms_basis_period_measure = value;
                // The period is kept as a string and not parsed. A value such as "14" reaches the
                // table as text.
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_payment_terms_basis_period_measure", value, this);
            }
        }
        private string pr_zgf_payment_terms_basis_period_measure = null;

        //BT-20-0-4:
        public string zgf_payment_terms_calculation_percent
        {
            get
            {
                return pr_zgf_payment_terms_calculation_percent;
            }
            set
            {
                pr_zgf_payment_terms_calculation_percent = value;
                // The percentage stays a string, so no rounding or separator conversion happens.
                // For example, "2.25" is stored exactly as assigned.
                pr_rechnung_02.p_v_datenbank_tabelle_befuellen_v3("zgf_payment_terms_calculation_percent", value, this);
            }
        }
        private string pr_zgf_payment_terms_calculation_percent = null;



        /// <summary>
        /// False until the group has been processed; the constructor resets it.
        /// </summary>
        internal bool p_wurde_analysiert { get; set; } = false;

        /// <summary>
        /// Konstruktor dieser Klasse
        /// </summary>
        /// <param name="l_rechnung_02"></param>
        internal cls_BG_ZAHLUNGSBEDINGUNG(cls_rechnung_02 l_rechnung_02)
        {
            // The null assignment is overwritten at once; only the second assignment has an
            // effect.
            pr_rechnung_02 = null;
            // A null argument is accepted here. The first property assignment afterwards would
            // then throw a NullReferenceException.
            pr_rechnung_02 = l_rechnung_02;
            // None of the setters in this class touch this flag. Assigning properties leaves it at
            // whatever value was last set from outside.
            p_wurde_analysiert = false;
        }



    }
}
