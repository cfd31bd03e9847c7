/*
 * Holds the program's enumerations: button sets and modes for its dialogs, form and table kinds,
 * module and licence options, and the code lists for invoice type, payment means, currency and
 * country. The code lists carry meaning either by member name (currencies, countries) or by
 * explicit numeric values (invoice type, payment means), so converting from external data goes by
 * name or by number.
 */
namespace ns_er_viewer
{
    /// <summary>
    /// Aufzählungen des Programms
    /// </summary>
    internal static class pc_enum
    {
        /// <summary>
        /// Members up to beenden line up by number with button_modus (0 to 9), so an int cast
        /// between the two keeps the meaning there; value 10 is erstellen_laden_abbrechen here but
        /// eingabe there.
        /// </summary>
        internal enum std_buttons { none, ok, ok_abbrechen, ok_beenden, ja, nein, ja_nein, ja_nein_abbrechen, abbrechen, beenden, erstellen_laden_abbrechen }

        /// <summary>
        /// The extra ok_speichern sits after ok_beenden and shifts every later number by one, e.g.
        /// ja is 4 in std_buttons but 5 here, so converting between the two types must go by name,
        /// not by int cast.
        /// </summary>
        internal enum std_buttons_v2 { none, ok, ok_abbrechen, ok_beenden, ok_speichern, ja, nein, ja_nein, ja_nein_abbrechen, abbrechen, beenden, erstellen_laden_abbrechen, schliessen_speichern, schliessen_weiter_speichern }

        internal enum button_modus { none, ok, ok_abbrechen, ok_beenden, ja, nein, ja_nein, ja_nein_abbrechen, abbrechen, beenden, eingabe }

        internal enum button_default_modus { none, ok, abbrechen, beenden }

        internal enum frm_position { none, mittig, drunter }

        /// <summary>
        /// With no none member, a default or unset value of this type reads as anlage_dateien;
        /// dateisystem_modus (datei) and cms_typ (dgv_column_header) behave the same way.
        /// </summary>
        internal enum frm_modus { anlage_dateien, bemerkungen, referenzen, zahlungsbedingungen, zu_und_abschlaege }

        internal enum dateisystem_modus { datei, ordner }

        internal enum tabellen_typ { none, rechnung, verkaeufer, verkaeufer_ansprechpartner, kaeufer, kaeufer_ansprechpartner, lieferinformationen, zahlungsempfaenger, steuervertreter, bemerkunden, zahlungsbedingungen, kontodaten, positionen, positionen_details, positionen_subpositionen, gesamt_betraege, steuerdetails, zu_und_abschlaege, anlage_dateien }

        /// <summary>
        /// Each of the 16 combinations of Basis with any subset of Analyse, Drucken,
        /// DokumenteSpeichern and Archivieren has its own member, numbered consecutively from none
        /// = 0. These are not bit flags: Basis_Analyse (2) | Basis_Drucken (3) gives 3, which is
        /// Basis_Drucken again, so testing for one module means checking the member itself.
        /// </summary>
        internal enum module
        {
            none, Basis, Basis_Analyse, Basis_Drucken, Basis_DokumenteSpeichern, Basis_Archivieren,
            Basis_Analyse_Drucken, Basis_Analyse_DokumenteSpeichern, Basis_Analyse_Archivieren,
            Basis_Drucken_DokumenteSpeichern, Basis_Drucken_Archivieren, Basis_DokumenteSpeichern_Archivieren,
            Basis_Analyse_Drucken_DokumenteSpeichern, Basis_Analyse_Drucken_Archivieren, Basis_Analyse_DokumenteSpeichern_Archivieren,
            Basis_Drucken_DokumenteSpeichern_Archivieren, Basis_Analyse_Drucken_DokumenteSpeichern_Archivieren
        }

        internal enum ausfuehrung_modus { none, anzeige, analyse, drucken, drucken_windows_standard_drucker, pdf_erstellen }

        internal enum lizenztypen { none, Lite, Person, Rechner }

        internal enum lizenz_version { none, v01, v02 }

        internal enum lizenz_server { none, v01, v02 }

        internal enum frm_msgbox_simple_tlp_element { none, lb, tb, rtb }

        internal enum frm_extras_optionen_modus { none, pfade, drucker, archivierung }

        internal enum try_stop_modus { none, individuell, alle }

        internal enum rechnungsstruktur { none, xrechnung, zugferd }

        internal enum programm_versionen { none, V_01, V_02 }

        internal enum programm_funktion { none, dgv_zeilenhoehen_einstellen, dgv_spaltenbreite_einstellen }

        internal enum drucken_modus { none, preview_eine_seite, ausdrucken }

        internal enum datei_erstellen_modus { none, erstellen, speichern_unter }

        internal enum cms_typ { dgv_column_header, dgv_row_header }

        /// <summary>
        /// Rechnungsart (Invoice type code, UNTDID 1001)
        /// </summary>
        internal enum invoice_type
        {
            /// <summary>
            /// The default value 0 is Unknown, and an int cast maps a code directly, e.g.
            /// (invoice_type)380 is Rechnung; a code not listed, such as 393, still casts but gives
            /// an unnamed value.
            /// </summary>
            Unbekannt = 0,
            Teilrechnung = 326,
            Rechnung = 380,
            Gutschriftanzeige = 381,
            Belastungsanzeige = 383,
            Rechnungskorrektur = 384,
            Selbst_ausgestellte_Rechnung = 389,
            Teilschlussrechnung_Bau = 875,
            Teilrechnung_Bau = 876,
            Schlussrechnung_Bau = 877
        }

        /// <summary>
        /// Zahlungsmittel (Payment means type code, UNTDID 4461)
        /// </summary>
        internal enum payment_means_type_codes
        {
            /// <summary>
            /// Unknown (0) is only the default of this type, while NotDefined (1) is a real code,
            /// so the two must not be treated as the same.
            /// </summary>
            Unknown = 0,
            NotDefined = 1,
            InCash = 10,
            Cheque = 20,
            CreditTransfer = 30,
            DebitTransfer = 31,
            PaymentToBankAccount = 42,
            BankCard = 48,
            DirectDebit = 49,
            StandingAgreement = 57,
            SEPACreditTransfer = 58,
            SEPADirectDebit = 59,
            ClearingBetweenPartners = 97
        }

        /// <summary>
        /// Währungen (ISO 4217)
        /// </summary>
        internal enum currency_codes
        {
            /// <summary>
            /// No values are given, so the numbers follow the listed order and 0 is AED: a default
            /// or unset field reads as AED, not as no currency. A code text such as "EUR" parses to
            /// its member by name; a code not listed fails to parse.
            /// </summary>
            AED, AFN, ALL, AMD, ANG, AOA, ARS, AUD, AWG, AZN, BAM, BBD, BDT, BGN, BHD, BIF, BMD, BND, BOB, BRL,
            BSD, BTN, BWP, BYN, BZD, CAD, CDF, CHF, CLP, CNY, COP, CRC, CUP, CVE, CZK, DJF, DKK, DOP, DZD, EGP,
            ERN, ETB, EUR, FJD, FKP, GBP, GEL, GHS, GIP, GMD, GNF, GTQ, GYD, HKD, HNL, HTG, HUF, IDR, ILS, INR,
            IQD, IRR, ISK, JMD, JOD, JPY, KES, KGS, KHR, KMF, KPW, KRW, KWD, KYD, KZT, LAK, LBP, LKR, LRD, LSL,
            LYD, MAD, MDL, MGA, MKD, MMK, MNT, MOP, MRU, MUR, MVR, MWK, MXN, MYR, MZN, NAD, NGN, NIO, NOK, NPR,
            NZD, OMR, PAB, PEN, PGK, PHP, PKR, PLN, PYG, QAR, RON, RSD, RUB, RWF, SAR, SBD, SCR, SDG, SEK, SGD,
            SHP, SLE, SOS, SRD, SSP, STN, SYP, SZL, THB, TJS, TMT, TND, TOP, TRY, TTD, TWD, TZS, UAH, UGX, USD,
            UYU, UZS, VES, VND, VUV, WST, XAF, XCD, XOF, XPF, YER, ZAR, ZMW, ZWL
        }

        /// <summary>
        /// Länder (ISO 3166-1 alpha-2)
        /// </summary>
        internal enum country_code
        {
            /// <summary>
            /// As with the currencies, numbers follow the listed order, so the default value 0 is
            /// AD, and codes map by name.
            /// </summary>
            AD, AE, AF, AG, AI, AL, AM, AO, AQ, AR, AS, AT, AU, AW, AX, AZ, BA, BB, BD, BE, BF, BG, BH, BI, BJ,
            BL, BM, BN, BO, BQ, BR, BS, BT, BV, BW, BY, BZ, CA, CC, CD, CF, CG, CH, CI, CK, CL, CM, CN, CO, CR,
            CU, CV, CW, CX, CY, CZ, DE, DJ, DK, DM, DO, DZ, EC, EE, EG, EH, ER, ES, ET, FI, FJ, FK, FM, FO, FR,
            GA, GB, GD, GE, GF, GG, GH, GI, GL, GM, GN, GP, GQ, GR, GS, GT, GU, GW, GY, HK, HM, HN, HR, HT, HU,
            ID, IE, IL, IM, IN, IO, IQ, IR, IS, IT, JE, JM, JO, JP, KE, KG, KH, KI, KM, KN, KP, KR, KW, KY, KZ,
            LA, LB, LC, LI, LK, LR, LS, LT, LU, LV, LY, MA, MC, MD, ME, MF, MG, MH, MK, ML, MM, MN, MO, MP, MQ,
            MR, MS, MT, MU, MV, MW, MX, MY, MZ, NA, NC, NE, NF, NG, NI, NL, NO, NP, NR, NU, NZ, OM, PA, PE, PF,
            PG, PH, PK, PL, PM, PN, PR, PS, PT, PW, PY, QA, RE, RO, RS, RU, RW, SA, SB, SC, SD, SE, SG, SH, SI,
            SJ, SK, SL, SM, SN, SO, SR, SS, ST, SV, SX, SY, SZ, TC, TD, TF, TG, TH, TJ, TK, TL, TM, TN, TO, TR,
            TT, TV, TW, TZ, UA, UG, UM, US, UY, UZ, VA, VC, VE, VG, VI, VN, VU, WF, WS, YE, YT, ZA, ZM, ZW
        }
    }
}
