/*
 * Builds the fixed lookup data the program keeps in cls_statics.p_eigenschaften: lists of required
 * file paths and setting names, dictionaries that pair setting names with the current property
 * values, a list of empty DataTables with fixed column layouts, and a dictionary from address
 * scheme codes to descriptions. p_f_listen_erstellen_v2 calls the builders in a fixed order,
 * stores each result in its property and stops at the first null result or true p_stop flag.
 * p_f_listen_erstellen does the same for an older set of lists and a DataTable. Every table is
 * created through pr_f_tabelle_anlegen, which adds the Int64 columns ID and invoice_id and appends
 * the table to the list. Failures go through cls_stop.p_f_err and cls_try.p_f_err, whose results
 * become the shared p_stop flag.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace ns_er_viewer
{
    /// <summary>
    /// Klasse zum Setzen von Listen- und Dictionary-Werten
    /// </summary>
    internal class cls_listen
    {
        //###########################################################################

        /// <summary>
        /// erstellt vom 07.07.2021 bis zum 07.07.2021
        /// Die Funktion erstellt die benötigten Listen und Tabellen
        /// Rückgabe:<br />
        /// true     -> Die Funktion wurde erfolgreich ausgeführt<br />
        /// false    -> Bei der Ausführung der Funktion ist ein Fehler aufgetreten
        /// </summary>
        /// <returns></returns>
        internal static bool p_f_listen_erstellen_v2()
        {
            // Runs before p_stop is read further down, so whatever this start call does is already
            // done when the stop test decides whether the loop body runs at all. The table builder
            // and pr_f_tabelle_anlegen make the same call again at their own start.
            cls_startwerte.p_v_default();

            // f_rc turns true only on the last statement of the loop body, after all seven steps
            // have stored a result and passed their stop test. Any break, or a p_stop that is
            // already true on entry, leaves it false. The caller therefore gets false both for a
            // failed step and for a run that never started, and cannot tell the two apart from the
            // return value alone.
            bool f_rc = false;                                                  // Rückgabewert
            // Step number passed as text to cls_stop.p_f_err. It is raised just before each null
            // test, so the text names the failing step: 1 file list, 2 INI names, 3 sheet names, 4
            // INI dictionary, 5 sheet dictionary, 6 table list, 7 address schemes. For example, a
            // null table list reaches p_f_err with "6". Inserting a new step in the middle shifts
            // the numbers of all steps after it.
            int f_i_fehler = 0;                                              // Zählt Fehler-Stellen

            // Variablen vorbelegen
            f_rc = false;

            // Schleifenwert vorbelegen und Endlosschleife splitten
            byte f_ez = 1;                                                      // Endlosschleife Soll-Wert
            byte f_ei = (byte)(f_ez + 1);                                       // Endlosschleife Ist-Wert
            if (f_ei == f_ez) { }
            f_ei = 0;

            // Fehlerbeendung
            if (cls_statics.p_eigenschaften.p_stop) { f_ez = 0; }

            // Schleife um befohlene Programmteile durchzuführen
            for (byte c = 1; c == f_ez; c++)
            {
                // Liste aller erforderlichen Programm-Dateien erstellen
                cls_statics.p_eigenschaften.p_liste_erforderliche_programm_dateien = null;
                // The enclosing for loop runs its body at most once: c starts at 1, the test c ==
                // f_ez holds while f_ez is 1, and after c++ makes c 2 the test fails. Each break
                // below therefore jumps straight to the return with f_rc still false. When p_stop
                // was already true, f_ez was set to 0 and the body is skipped entirely. The
                // property is set to null first, so if the builder throws, the property is left
                // null; no try block in this method catches that exception.
                cls_statics.p_eigenschaften.p_liste_erforderliche_programm_dateien = pr_f_liste_erforderliche_programm_dateien_erstellen_v2();
                f_i_fehler++;
                // The null test and the stop test are two statements on one line. The first
                // replaces p_stop with whatever cls_stop.p_f_err returns; the second breaks
                // whenever p_stop is true, whether this step set it or it was already true. The
                // list builder this step calls has no path that returns null, so here the break
                // depends on p_stop alone.
                if (cls_statics.p_eigenschaften.p_liste_erforderliche_programm_dateien == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + f_i_fehler); } if (cls_statics.p_eigenschaften.p_stop) { break; }

                // Liste aller INI-Parameter erstellen
                cls_statics.p_eigenschaften.p_liste_ini_parameter = null;
                // Same null-then-assign pattern. When an earlier step broke out of the loop, this
                // line is never reached and the property keeps the value it had before this call.
                // After a failed run, only the properties of the steps up to and including the
                // failing one have been replaced; later properties may still hold results of an
                // earlier call.
                cls_statics.p_eigenschaften.p_liste_ini_parameter = pr_f_liste_ini_parameter_erstellen_v2();
                f_i_fehler++;
                // Step 2: a null list passes "2" to p_f_err, and the p_stop test that follows ends
                // the loop if the flag is true.
                if (cls_statics.p_eigenschaften.p_liste_ini_parameter == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + f_i_fehler); } if (cls_statics.p_eigenschaften.p_stop) { break; }

                // Liste aller INI-Blatt-Einstellungs-Parameter erstellen
                cls_statics.p_eigenschaften.p_liste_ini_blatt_einstellungen_parameter = null;
                // Step 3 fills the sheet-setting names. The list holds the same eight names, in
                // the same order, that step 5 uses as dictionary keys, so adding or renaming a
                // sheet setting means changing both builders or the name list and the dictionary
                // no longer line up.
                cls_statics.p_eigenschaften.p_liste_ini_blatt_einstellungen_parameter = pr_f_liste_ini_blatt_einstellungen_parameter_erstellen_v2();
                f_i_fehler++;
                // Step 3 check: a null list reports "3". The builder always returns a filled list,
                // so as with the earlier steps the stop test decides whether the loop continues.
                if (cls_statics.p_eigenschaften.p_liste_ini_blatt_einstellungen_parameter == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + f_i_fehler); } if (cls_statics.p_eigenschaften.p_stop) { break; }

                // Dictionary der INI-Parameter erstellen
                cls_statics.p_eigenschaften.p_dic_ini_parameter = null;
                // Step 4 pairs each INI setting name with the value its cls_statics property holds
                // at this moment, plus the UpdateServer entry from cls_internet. The dictionary
                // does not read the name lists built in steps 1 to 3, so the order of these steps
                // does not change its content; it depends only on what those properties hold when
                // this line runs.
                cls_statics.p_eigenschaften.p_dic_ini_parameter = p_f_dic_ini_parameter_erstellen_v2();
                f_i_fehler++;
                // Step 4 check, reporting "4". The dictionary builder has no null-returning path;
                // an exception from it leaves this method, because nothing here catches it.
                if (cls_statics.p_eigenschaften.p_dic_ini_parameter == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + f_i_fehler); } if (cls_statics.p_eigenschaften.p_stop) { break; }

                // Dictionary der INI-Blatt-Einstellungs-Parameter erstellen
                cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter = null;
                // Step 5 builds the sheet dictionary from the current sheet properties, keyed by
                // the same names as the list from step 3. Values are boxed into object, so a
                // reader has to cast each value back to the type of the property it came from.
                cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter = p_f_dic_ini_blatt_einstellungen_parameter_erstellen_v2();
                f_i_fehler++;
                // Step 5 check, reporting "5". Like step 4, failure can only come as an exception
                // or through a p_stop that is already true.
                if (cls_statics.p_eigenschaften.p_dic_ini_blatt_einstellungen_parameter == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + f_i_fehler); } if (cls_statics.p_eigenschaften.p_stop) { break; }

                // Liste aller Datenbanktabellen (DataTables) erstellen
                cls_statics.p_eigenschaften.p_liste_aller_datenbank_tabellen = null;
                // Step 6 builds the DataTable list. That builder catches its own exceptions,
                // reports them through p_stop and still returns the list it created before the
                // failure, partly filled, rather than null. After a table failure it is therefore
                // the p_stop test on the next line, not the null test, that can end this loop.
                cls_statics.p_eigenschaften.p_liste_aller_datenbank_tabellen = p_f_liste_datenbank_tabellen_erstellen();
                f_i_fehler++;
                // Step 6 check, reporting "6". The null test fires only if the builder itself
                // returned null, which its shown code does not do once its list exists.
                if (cls_statics.p_eigenschaften.p_liste_aller_datenbank_tabellen == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + f_i_fehler); } if (cls_statics.p_eigenschaften.p_stop) { break; }

                // Dictionary aller Electronic Address Schemes erstellen
                cls_statics.p_eigenschaften.p_dic_electronic_address_scheme = null;
                // Step 7 builds the address scheme dictionary from fixed pairs and needs no other
                // state. It can fail only by an exception from Dictionary.Add, for example a
                // repeated key, and that exception is not caught in this method.
                cls_statics.p_eigenschaften.p_dic_electronic_address_scheme = p_f_dic_electronic_address_scheme();
                f_i_fehler++;
                // Step 7 check, reporting "7". When it passes, the next statement sets f_rc to
                // true, and the loop ends because c no longer equals f_ez.
                if (cls_statics.p_eigenschaften.p_dic_electronic_address_scheme == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + f_i_fehler); } if (cls_statics.p_eigenschaften.p_stop) { break; }

                // Rückgabewert setzen
                f_rc = true;
            }

            // Schleifenende
            f_ez = 0;

            // Rückgabe
            return f_rc;
        }

        /// <summary>
        /// erstellt vom 07.07.2021 bis zum 07.07.2021
        /// geändert vom 13.10.2021 bis zum 13.10.2021
        /// Die Funktion erstellt eine Liste aller erforderlichen Programm-Dateien
        /// Rückgabe:<br />
        /// null     -> bei der Funktion ist ein Fehler aufgetreten<br />
        /// (List vom Typ string)    -> erfolgreich ausgeführt
        /// </summary>
        /// <returns></returns>
        private static List<string> pr_f_liste_erforderliche_programm_dateien_erstellen_v2()
        {
            // Builds the list of required program files in a fixed order. Each entry is a path
            // with no drive and no leading separator, so it reads as relative. Subfolders are
            // joined with @"\", a verbatim string that is exactly one backslash character, so the
            // entries use Windows-style separators.
            List<string> f_o_liste = null;                                               // Datentabelle

            // Tabelle erstellen
            f_o_liste = null;
            // A new list on every call, so a caller that changes the returned list does not change
            // what the next call returns.
            f_o_liste = new System.Collections.Generic.List<string>();
            // The first three entries are plain assembly file names with no folder part. Their
            // position at the top of the list differs from the older builder, which also names
            // different assemblies.
            f_o_liste.Add("Microsoft.Win32.Registry.dll");
            f_o_liste.Add("s2industries.ZUGFeRD.dll");
            f_o_liste.Add("bits_controls.dll");
            // Schema files under the common subfolder. The concatenation "common" + @"\" +
            // "CCTS_CCT_SchemaModule-2.1.xsd" gives common\CCTS_CCT_SchemaModule-2.1.xsd; the
            // result equals the single literal.
            f_o_liste.Add("common" + @"\" + "CCTS_CCT_SchemaModule-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-CommonAggregateComponents-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-CommonBasicComponents-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-CommonExtensionComponents-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-CommonSignatureComponents-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-CoreComponentParameters-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-ExtensionContentDataType-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-Invoice-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-QualifiedDataTypes-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-SignatureAggregateComponents-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-SignatureBasicComponents-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-UnqualifiedDataTypes-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-XAdESv132-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-XAdESv141-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-xmldsig-core-schema-2.1.xsd");
            // Both xmldsig schema files are listed: the plain one above and this one ending in
            // _org, so both names are expected under common.
            f_o_liste.Add("common" + @"\" + "UBL-xmldsig-core-schema-2.1_org.xsd");
            // From here the entries sit under the zugferd subfolder. Their long names are kept
            // exactly as written; a change of a single character means the entry no longer names
            // the same file.
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_EDIFICAS-EU_AccountingAccountType_D11A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_EDIFICAS-EU_AccountingAmountType_D11A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_ISO_ISO3AlphaCurrencyCode_2012-08-31.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_ActionCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_AddressType_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_AdjustmentReasonDescriptionCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_AllowanceChargeIdentificationCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_AllowanceChargeReasonCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_AutomaticDataCaptureMethodCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_CargoOperationalCategoryCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_CargoTypeCode_1996Rev2Final.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_CommodityIdentificationCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_CommunicationMeansTypeCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_ContactFunctionCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DangerousGoodsPackingCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DangerousGoodsRegulationCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DateOnlyFormatCode_D21B.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DeliveryTermsCode_2020.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DeliveryTermsFunctionCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DimensionTypeCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DocumentNameCode_Accounting_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DocumentNameCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DocumentStatusCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DutyorTaxorFeeCategoryCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DutyTaxFeeTypeCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_EventTimeReferenceCodePaymentTermsEvent_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_EventTimeReferenceCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_FreightChargeQuantityUnitBasisCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_FreightChargeTariffCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_GoodsTypeCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_GoodsTypeExtensionCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_LocationFunctionCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_MeasurementUnitCommonCodeLinear_4.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_MeasurementUnitCommonCodeVolume_4.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_MeasurementUnitCommonCodeWeight_4.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_MessageFunctionCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PackageTypeCode_2006.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PackagingMarkingCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PartyRoleCode_ChargePaying_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PartyRoleCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PaymentGuaranteeMeansCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PaymentMeansChannelCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PaymentMeansCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PaymentTermsTypeCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PriceTypeCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_ReferenceTypeCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_SealConditionCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_SealingPartyRoleCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_StatusCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_StatusDescriptionCode_AccountingDebitCredit_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TimeOnlyFormatCode_D21B.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TimePointFormatCode_D21B.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportEquipmentCategoryCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportEquipmentFullnessCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportMeansTypeCode_2007.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportModeCode_2.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportMovementStageCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportPaymentArrangementCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_data_standard_QualifiedDataType_100.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_data_standard_ReusableAggregateBusinessInformationEntity_100.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_data_standard_UnqualifiedDataType_100.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_identifierlist_standard_ISO_ISOTwo-letterCountryCode_SecondEdition2006.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_identifierlist_standard_UNECE_FreightCostCode_4.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_identifierlist_standard_UNECE_PaymentTermsDescriptionIdentifier_D22A.xsd");
            // The last three zugferd entries begin with Factur-X instead of CrossIndustryInvoice;
            // they are still joined with the same zugferd folder prefix.
            f_o_liste.Add("zugferd" + @"\" + "Factur-X_1.0.07_EXTENDED_urn_un_unece_uncefact_data_standard_QualifiedDataType_100.xsd");
            f_o_liste.Add("zugferd" + @"\" + "Factur-X_1.0.07_EXTENDED_urn_un_unece_uncefact_data_standard_ReusableAggregateBusinessInformationEntity_100.xsd");
            f_o_liste.Add("zugferd" + @"\" + "Factur-X_1.0.07_EXTENDED_urn_un_unece_uncefact_data_standard_UnqualifiedDataType_100.xsd");
            // PdfSharp and the Firebird client assembly come after the schema files here, while
            // the older builder lists them at the top. The two lists also differ in
            // bits_controls.dll, which only this list contains.
            f_o_liste.Add("PdfSharp.dll");
            f_o_liste.Add("FirebirdSql.Data.FirebirdClient.dll");
            // Files under the fb40x64 subfolder end the list; this entry becomes
            // fb40x64\fbclient.dll.
            f_o_liste.Add("fb40x64" + @"\" + "fbclient.dll");
            f_o_liste.Add("fb40x64" + @"\" + "ib_util.dll");
            // Two folder levels are joined the same way: "fb40x64" + @"\" + "intl" + @"\" +
            // "fbintl.conf" gives fb40x64\intl\fbintl.conf. Both intl entries share that middle
            // folder.
            f_o_liste.Add("fb40x64" + @"\" + "intl" + @"\" + "fbintl.conf");
            f_o_liste.Add("fb40x64" + @"\" + "intl" + @"\" + "fbintl.dll");
            // Last entry: fb40x64\plugins\engine13.dll, the only one under plugins.
            f_o_liste.Add("fb40x64" + @"\" + "plugins" + @"\" + "engine13.dll");

            // The method has no path that returns null; the list always comes back with all
            // entries in the order added.
            return f_o_liste;
        }

        /// <summary>
        /// erstellt vom 07.07.2021 bis zum 07.07.2021
        /// Die Funktion erstellt eine Liste aller Einträge der INI-Datei
        /// Rückgabe:<br />
        /// null     -> bei der Funktion ist ein Fehler aufgetreten<br />
        /// (List vom Typ string)    -> erfolgreich ausgeführt
        /// </summary>
        /// <returns></returns>
        private static List<string> pr_f_liste_ini_parameter_erstellen_v2()
        {
            // Every name here is also a key of p_f_dic_ini_parameter_erstellen_v2, but that
            // dictionary holds seven more keys. This list covers StandardDrucker, Datenbank and
            // ArchivOrdner only.
            List<string> f_o_liste = null;                                               // Datentabelle

            // Tabelle erstellen
            f_o_liste = null;
            // A new list for each call. The names are compared as ordinary strings by List
            // operations such as Contains, which means exact spelling and case: "Datenbank"
            // matches, "datenbank" does not.
            f_o_liste = new System.Collections.Generic.List<string>();
            f_o_liste.Add("StandardDrucker");
            f_o_liste.Add("Datenbank");
            f_o_liste.Add("ArchivOrdner");

            // Returned in insertion order, StandardDrucker first and ArchivOrdner last; no path
            // returns null.
            return f_o_liste;
        }

        /// <summary>
        /// erstellt vom 07.07.2021 bis zum 07.07.2021
        /// Die Funktion erstellt eine Liste aller Einstellungs-Parameter der INI-Datei für Blatt-Einstellungen
        /// Rückgabe:<br />
        /// null     -> bei der Funktion ist ein Fehler aufgetreten<br />
        /// (List vom Typ string)    -> erfolgreich ausgeführt
        /// </summary>
        /// <returns></returns>
        private static List<string> pr_f_liste_ini_blatt_einstellungen_parameter_erstellen_v2()
        {
            // Same shape as the other name-list builders: a new list, fixed entries, no failing
            // branch.
            List<string> f_o_liste = null;                                               // Datentabelle

            // Tabelle erstellen
            f_o_liste = null;
            f_o_liste = new System.Collections.Generic.List<string>();
            // The eight names follow the same order as the keys in the sheet dictionary builder.
            // Keeping the two in step matters because both describe the same set of sheet
            // settings.
            f_o_liste.Add("BlattFormat");
            f_o_liste.Add("BlattAusrichtung");
            f_o_liste.Add("BlattBreite");
            f_o_liste.Add("BlattHoehe");
            f_o_liste.Add("SeitenrandOben");
            f_o_liste.Add("SeitenrandUnten");
            f_o_liste.Add("SeitenrandLinks");
            f_o_liste.Add("SeitenrandRechts");

            // Always returns the full eight-entry list, never null.
            return f_o_liste;
        }

        /// <summary>
        /// erstellt vom 07.07.2021 bis zum 07.07.2021
        /// Die Funktion erstellt eine Dictionary aller Parameter der INI-Datei
        /// Rückgabe:<br />
        /// null     -> bei der Funktion ist ein Fehler aufgetreten<br />
        /// (Dictionary vom Typ Dictionary)    -> erfolgreich ausgeführt
        /// </summary>
        /// <returns></returns>
        internal static Dictionary<string, object> p_f_dic_ini_parameter_erstellen_v2()
        {
            // Builds the INI setting dictionary. Values are typed object, so each property value
            // is stored as returned, with value types boxed; a reader must cast back to the
            // property's own type. The values are read once here, so they reflect the properties
            // at call time.
            Dictionary<string, object> f_o_dic = null;           // Dictionary

            // Tabelle erstellen
            f_o_dic = null;
            // Dictionary.Add throws ArgumentException on a repeated key, so each key below must
            // stay unique. There is no try in this method, so such an exception goes to the
            // caller.
            f_o_dic = new System.Collections.Generic.Dictionary<string, object>();

            // Dictionary mit den einzelnen Zeilen beschreiben
            f_o_dic.Add("StandardDrucker", cls_statics.p_eigenschaften.p_ini_standard_drucker);
            // Keys use the same spelling as the INI name list where they overlap; a dictionary
            // lookup uses ordinal case-sensitive comparison, so "Datenbank" is found and
            // "DATENBANK" is not.
            f_o_dic.Add("Datenbank", cls_statics.p_eigenschaften.p_ini_datenbank);
            // DatenbankBackupOrdner, ArchivBackupOrdner, FormRechnungBreite, FormRechnungHoehe,
            // PDFAusgabePfad, CSVAusgabePfad and UpdateServer are keys here but not names in the INI
            // name list.
            f_o_dic.Add("DatenbankBackupOrdner", cls_statics.p_eigenschaften.p_ini_datenbank_backup_ordner);
            f_o_dic.Add("ArchivOrdner", cls_statics.p_eigenschaften.p_ini_archiv_ordner);
            f_o_dic.Add("ArchivBackupOrdner", cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner);
            f_o_dic.Add("FormRechnungBreite", cls_statics.p_eigenschaften.p_ini_frm_rechnung_breite);
            f_o_dic.Add("FormRechnungHoehe", cls_statics.p_eigenschaften.p_ini_frm_rechnung_hoehe);
            f_o_dic.Add("PDFAusgabePfad", cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad);
            f_o_dic.Add("CSVAusgabePfad", cls_statics.p_eigenschaften.p_ini_csv_ausgabe_pfad);
            // The update server is read from the settings file itself (empty before it is read), so
            // the rewritten file keeps it.
            f_o_dic.Add("UpdateServer", cls_internet.p_f_server_adresse());

            // No path returns null. A failure shows up only as an exception from Add or from the
            // UpdateServer call above.
            return f_o_dic;
        }

        /// <summary>
        /// erstellt vom 07.07.2021 bis zum 07.07.2021
        /// Die Funktion erstellt eine Dictionary aller INI-Blatt-Einstellungs-Parameter
        /// Rückgabe:<br />
        /// null     -> bei der Funktion ist ein Fehler aufgetreten<br />
        /// (Dictionary vom Typ Dictionary)    -> erfolgreich ausgeführt
        /// </summary>
        /// <returns></returns>
        internal static Dictionary<string, object> p_f_dic_ini_blatt_einstellungen_parameter_erstellen_v2()
        {
            // Builds the sheet-setting dictionary with the same eight keys and order as the sheet
            // name list. Values are boxed into object as with the INI dictionary.
            Dictionary<string, object> f_o_dic = null;           // Dictionary

            // Tabelle erstellen
            f_o_dic = null;
            // A new dictionary per call. A repeated key among the Add calls below would throw
            // ArgumentException out of this method, as it has no try block.
            f_o_dic = new System.Collections.Generic.Dictionary<string, object>();

            // Dictionary mit den einzelnen Zeilen beschreiben
            f_o_dic.Add("BlattFormat", cls_statics.p_eigenschaften.p_ini_blatt_format);
            f_o_dic.Add("BlattAusrichtung", cls_statics.p_eigenschaften.p_ini_blatt_ausrichtung);
            f_o_dic.Add("BlattBreite", cls_statics.p_eigenschaften.p_ini_blatt_breite_mm);
            f_o_dic.Add("BlattHoehe", cls_statics.p_eigenschaften.p_ini_blatt_hoehe_mm);
            f_o_dic.Add("SeitenrandOben", cls_statics.p_eigenschaften.p_ini_seitenrand_oben_mm);
            f_o_dic.Add("SeitenrandUnten", cls_statics.p_eigenschaften.p_ini_seitenrand_unten_mm);
            f_o_dic.Add("SeitenrandLinks", cls_statics.p_eigenschaften.p_ini_seitenrand_links_mm);
            f_o_dic.Add("SeitenrandRechts", cls_statics.p_eigenschaften.p_ini_seitenrand_rechts_mm);

            // Returned without further checks; never null.
            return f_o_dic;
        }

        /// <summary>
        /// erstellt vom 07.07.2021 bis zum 07.07.2021
        /// geändert vom 29.09.2021 bis zum 03.10.2021
        /// geändert vom 02.10.2021 bis zum 02.10.2021
        /// geändert vom 12.10.2021 bis zum 12.10.2021
        /// Die Funktion erstellt eine objektierte Liste aller Tabellen und Spalten der Datenbank
        /// Rückgabe:<br />
        /// null     -> bei der Funktion ist ein Fehler aufgetreten<br />
        /// (cls_liste_datatables vom Typ cls_liste_datatables)    -> erfolgreich ausgeführt
        /// </summary>
        /// <returns></returns>
        internal static cls_liste_datatables p_f_liste_datenbank_tabellen_erstellen()
        {
            // Makes the same p_v_default call as the two list orchestrators at its start. The
            // method is internal, so it also runs this call when invoked outside
            // p_f_listen_erstellen_v2.
            cls_startwerte.p_v_default();

            // Variablen deklarieren
            DataTable f_o_dt = null;                                            // DataTable-Objekt
            // Column types for the typed columns, read once from cls_er_datentypen at the start of
            // the loop body and reused for every table. Columns added without a type fall back to
            // the DataColumn default, which is string.
            Type f_t_t_amount = null;                                           // Typ-Spalte datentyp_betrag für amount einer DataTable
            Type f_t_t_date = null;                                             // Typ-Spalte datentyp_datum für issueDate, dueDate und deliveryDate einer DataTable
            Type f_t_t_percentage = null;                                       // Typ-Spalte datentyp_prozentsatz für percentage einer DataTable
            Type f_t_t_quantity = null;                                         // Typ-Spalte datentyp_anzahl für quantity einer DataTable
            Type f_t_t_unit_price_amount = null;                                // Typ-Spalte datentyp_stueck_preis_betrag für unitPrice einer DataTable
            Type f_t_t_counter = null;                                          // Typ-Spalte datentyp_zaehler für counter einer DataTable
            object f_obj_temp = null;                                           // tempöräres Objekt
            string f_s_bg = null;                                               // String für die BG in der richtigen Reihenfolge 
            bool f_b_rc = false;                                                // Rückrückgabe des try-Block
            // The list that is returned. It is created inside the loop body before the try, so
            // once creation succeeds the method returns this list even when building a later table
            // failed; it is then only partly filled.
            cls_liste_datatables f_liste = null;                                // erstellte Tabellenliste

            // Variablen vorbelegen
            f_obj_temp = f_s_bg;
            f_liste = null;

            // Schleifenwert vorbelegen
            byte f_ez = 1;                                      // Endlosschleife Soll-Wert

            // Schleife um befohlene Programmteile durchzuführen
            for (byte c = 1; c == f_ez; c++)
            {
                // Typen für Tabellen-Spalten festlegen
                f_t_t_amount =                                                                                      // Typ-Spalte datentyp_betrag für amount einer DataTable
                    cls_er_datentypen.amount.typ;
                // The .typ reads sit outside the try block, so an exception thrown while reading
                // cls_er_datentypen leaves this method instead of reaching the catch below.
                f_t_t_date =                                                                                        // Typ-Spalte datentyp_datum für issueDate, dueDate und deliveryDate einer DataTable
                    cls_er_datentypen.date.typ;
                f_t_t_percentage =                                                                                  // Typ-Spalte datentyp_prozentsatz für percentage einer DataTable
                    cls_er_datentypen.percentage.typ;
                f_t_t_quantity =                                                                                    // Typ-Spalte datentyp_anzahl für quantity einer DataTable
                    cls_er_datentypen.quantity.typ;
                f_t_t_unit_price_amount =                                                                           // Typ-Spalte datentyp_stueck_preis_betrag für unitPrice einer DataTable
                    cls_er_datentypen.unit_price_amount.typ;
                f_t_t_counter =                                                                                     // Typ-Spalte datentyp_zaehler für counter einer DataTable
                    cls_er_datentypen.counter.typ;

                // Liste aller Datenbanktabellen erstellen
                f_liste = null;
                // A new list on each call. Tables are appended by pr_f_tabelle_anlegen in the
                // order the blocks below run, from ARCHIV first to ZAHLUNGSBEDINGUNG last.
                f_liste = new cls_liste_datatables();

                // Variablen vorbbelegen
                int f_i_fehler = 0;                                         // Zählt Fehlerstellen
                // f_i_fehler counts try blocks and f_i_fehler_abfrage counts error checks. With
                // one of each, both reach 1, so any failure during table building is reported with
                // "1", whichever table caused it.
                int f_i_fehler_abfrage = 0;                                 // Zählt Fehlerstellen der Fehlerabfrage

                // One try block covers every table. The first exception skips all remaining
                // tables, leaves f_b_rc false and goes to the catch; tables added before that
                // point stay in the list.
                try // 1
                {
                    // Variablen vorbelegen
                    f_i_fehler++;
                    // f_b_rc turns true only after the last table's columns are added, so the
                    // check after the try can tell whether the whole block ran through.
                    f_b_rc = false;

                    // ARCHIV
                    f_o_dt = null;
                    // Each block follows two steps: pr_f_tabelle_anlegen creates the table with
                    // its ID and invoice_id columns and appends it to f_liste, then the block adds
                    // the table's own columns. If the helper returned null, the first Columns.Add
                    // throws a NullReferenceException inside the try and ends the whole build.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "ARCHIV");
                    // Columns.Add(name) without a type gives a string column, so file_name and
                    // archive_file hold text; only archived_date uses the date type. Column order
                    // is insertion order: ID is column 0, invoice_id 1, file_name 2.
                    f_o_dt.Columns.Add("file_name");
                    f_o_dt.Columns.Add("archive_file");
                    f_o_dt.Columns.Add("archived_date", f_t_t_date);
                    // Every table ends with a bits_notiz string column, added last. DataTable
                    // throws DuplicateNameException if the same name is added twice to one table,
                    // so a column list must not repeat a name.
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_00_INVOICE
                    f_s_bg = "cls_BG_00_INVOICE";

                    // INVOICE
                    f_o_dt = null;
                    // INVOICE has no index or parent_index column. Its three date columns,
                    // invoice_issue_date, value_added_tax_point_date and payment_due_date, use the
                    // date type; value_added_tax_point_date_code and all reference columns are
                    // strings.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "INVOICE");
                    f_o_dt.Columns.Add("invoice_number");
                    f_o_dt.Columns.Add("invoice_issue_date", f_t_t_date);
                    f_o_dt.Columns.Add("invoice_type_code");
                    f_o_dt.Columns.Add("invoice_currency_code");
                    f_o_dt.Columns.Add("vat_accounting_currency_code");
                    f_o_dt.Columns.Add("value_added_tax_point_date", f_t_t_date);
                    f_o_dt.Columns.Add("value_added_tax_point_date_code");
                    f_o_dt.Columns.Add("payment_due_date", f_t_t_date);
                    f_o_dt.Columns.Add("buyer_reference");
                    f_o_dt.Columns.Add("project_reference");
                    f_o_dt.Columns.Add("contract_reference");
                    f_o_dt.Columns.Add("purchase_order_reference");
                    f_o_dt.Columns.Add("sales_order_reference");
                    f_o_dt.Columns.Add("receiving_advice_reference");
                    f_o_dt.Columns.Add("despatch_advice_reference");
                    f_o_dt.Columns.Add("tender_or_lot_reference");
                    f_o_dt.Columns.Add("invoiced_object_identifier");
                    f_o_dt.Columns.Add("buyer_accounting_reference");
                    f_o_dt.Columns.Add("payment_terms");
                    // Columns named with zgf_ or bits_ prefixes are ordinary string columns;
                    // DataTable attaches no meaning to the prefix.
                    f_o_dt.Columns.Add("zgf_name");
                    f_o_dt.Columns.Add("zgf_specified_procuring_project");
                    f_o_dt.Columns.Add("zgf_seller_order_referenced_document");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_01_INVOICE_NOTE
                    f_s_bg = "cls_BG_01_INVOICE_NOTE";

                    // INVOICE_NOTE
                    f_o_dt = null;
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "INVOICE_NOTE");
                    // index uses the counter type. INVOICE_NOTE, PRECEDING_INVOICE_REFERENCE,
                    // PAYMENT_INSTRUCTION, VAT_BREAKDOWN, ADDITIONAL_SUPPORTING_DOCUMENT,
                    // SUB_INVOICE_LINE, THIRD_PARTY_PAYMENT and ZAHLUNGSBEDINGUNG have index
                    // without parent_index; tables such as CREDIT_TRANSFER have both.
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("subject_code");
                    f_o_dt.Columns.Add("note");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_01_INVOICE_NOTE
                    f_s_bg = "cls_BG_01_INVOICE_NOTE";

                    // cls_BG_02_PROCESS_CONTROL
                    f_s_bg = "cls_BG_02_PROCESS_CONTROL";

                    // PROCESS_CONTROL
                    f_o_dt = null;
                    // PROCESS_CONTROL holds two string columns besides ID, invoice_id and
                    // bits_notiz, and no counter column.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "PROCESS_CONTROL");
                    f_o_dt.Columns.Add("business_process_type");
                    f_o_dt.Columns.Add("specification_identifier");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_03_PRECEDING_INVOICE_REFERENCE
                    f_s_bg = "cls_BG_03_PRECEDING_INVOICE_REFERENCE";

                    // PRECEDING_INVOICE_REFERENCE
                    f_o_dt = null;
                    // issue_date uses the date type; reference is a string. With ID and invoice_id
                    // first, index sits at position 2 and issue_date at 4.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "PRECEDING_INVOICE_REFERENCE");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("reference");
                    f_o_dt.Columns.Add("issue_date", f_t_t_date);
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_COMPANY
                    f_s_bg = "cls_BG_COMPANY";

                    // cls_BG_04_SELLER
                    f_s_bg = "cls_BG_04_SELLER";

                    // SELLER
                    f_o_dt = null;
                    // SELLER and BUYER get the same twelve own columns in the same order, so code
                    // that reads one by column position reads the other the same way.
                    // electronic_address is a string column; the scheme codes live in a separate
                    // dictionary, not in this table.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "SELLER");
                    f_o_dt.Columns.Add("name");
                    f_o_dt.Columns.Add("trading_name");
                    f_o_dt.Columns.Add("identifier");
                    f_o_dt.Columns.Add("legal_registration_identifier");
                    f_o_dt.Columns.Add("vat_identifier");
                    f_o_dt.Columns.Add("tax_registration_identifier");
                    f_o_dt.Columns.Add("additional_legal_information");
                    f_o_dt.Columns.Add("electronic_address");
                    f_o_dt.Columns.Add("zgf_name");
                    f_o_dt.Columns.Add("zgf_description");
                    f_o_dt.Columns.Add("zgf_universal_communication");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_CONTACT
                    f_s_bg = "cls_BG_CONTACT";

                    // cls_BG_06_SELLER_CONTACT
                    f_s_bg = "cls_BG_06_SELLER_CONTACT";

                    // SELLER_CONTACT
                    f_o_dt = null;
                    // SELLER_CONTACT and BUYER_CONTACT share the same five own columns, all
                    // strings.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "SELLER_CONTACT");
                    f_o_dt.Columns.Add("point");
                    f_o_dt.Columns.Add("telephone_number");
                    f_o_dt.Columns.Add("email_address");
                    f_o_dt.Columns.Add("zgf_department_name");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_POSTAL_ADDRESS
                    f_s_bg = "cls_BG_POSTAL_ADDRESS";

                    // cls_BG_05_SELLER_POSTAL_ADDRESS
                    f_s_bg = "cls_BG_05_SELLER_POSTAL_ADDRESS";

                    // SELLER_POSTAL_ADDRESS
                    f_o_dt = null;
                    // SELLER_POSTAL_ADDRESS, BUYER_POSTAL_ADDRESS, INVOICEE_POSTAL_ADDRESS,
                    // SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS and DELIVER_TO_ADDRESS all get the
                    // same eight string columns, address_line_1 through bits_notiz.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "SELLER_POSTAL_ADDRESS");
                    f_o_dt.Columns.Add("address_line_1");
                    f_o_dt.Columns.Add("address_line_2");
                    f_o_dt.Columns.Add("address_line_3");
                    f_o_dt.Columns.Add("city");
                    f_o_dt.Columns.Add("post_code");
                    f_o_dt.Columns.Add("country_subdivision");
                    f_o_dt.Columns.Add("country_code");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_COMPANY
                    f_s_bg = "cls_BG_COMPANY";

                    // cls_BG_07_BUYER
                    f_s_bg = "cls_BG_07_BUYER";

                    // BUYER
                    f_o_dt = null;
                    // Same column list as SELLER; only the table name differs.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "BUYER");
                    f_o_dt.Columns.Add("name");
                    f_o_dt.Columns.Add("trading_name");
                    f_o_dt.Columns.Add("identifier");
                    f_o_dt.Columns.Add("legal_registration_identifier");
                    f_o_dt.Columns.Add("vat_identifier");
                    f_o_dt.Columns.Add("tax_registration_identifier");
                    f_o_dt.Columns.Add("additional_legal_information");
                    f_o_dt.Columns.Add("electronic_address");
                    f_o_dt.Columns.Add("zgf_name");
                    f_o_dt.Columns.Add("zgf_description");
                    f_o_dt.Columns.Add("zgf_universal_communication");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_CONTACT
                    f_s_bg = "cls_BG_CONTACT";

                    // cls_BG_09_BUYER_CONTACT
                    f_s_bg = "cls_BG_09_BUYER_CONTACT";

                    // BUYER_CONTACT
                    f_o_dt = null;
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "BUYER_CONTACT");
                    f_o_dt.Columns.Add("point");
                    f_o_dt.Columns.Add("telephone_number");
                    f_o_dt.Columns.Add("email_address");
                    f_o_dt.Columns.Add("zgf_department_name");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_POSTAL_ADDRESS
                    f_s_bg = "cls_BG_POSTAL_ADDRESS";

                    // cls_BG_08_BUYER_POSTAL_ADDRESS
                    f_s_bg = "cls_BG_08_BUYER_POSTAL_ADDRESS";

                    // BUYER_POSTAL_ADDRESS
                    f_o_dt = null;
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "BUYER_POSTAL_ADDRESS");
                    f_o_dt.Columns.Add("address_line_1");
                    f_o_dt.Columns.Add("address_line_2");
                    f_o_dt.Columns.Add("address_line_3");
                    f_o_dt.Columns.Add("city");
                    f_o_dt.Columns.Add("post_code");
                    f_o_dt.Columns.Add("country_subdivision");
                    f_o_dt.Columns.Add("country_code");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_10_PAYEE
                    f_s_bg = "cls_BG_10_PAYEE";

                    // PAYEE
                    f_o_dt = null;
                    // PAYEE has fewer own columns than SELLER: name, identifier,
                    // legal_registration_identifier, zgf_description and bits_notiz, with no
                    // trading name, VAT or electronic address column.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "PAYEE");
                    f_o_dt.Columns.Add("name");
                    f_o_dt.Columns.Add("identifier");
                    f_o_dt.Columns.Add("legal_registration_identifier");
                    f_o_dt.Columns.Add("zgf_description");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_11_INVOICEE
                    f_s_bg = "cls_BG_11_INVOICEE";

                    // INVOICEE
                    f_o_dt = null;
                    // INVOICEE and SELLER_TAX_REPRESENTATIVE_PARTY have identical own columns,
                    // both starting with tax_representative_name and
                    // tax_representative_vat_identifier.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "INVOICEE");
                    f_o_dt.Columns.Add("tax_representative_name");
                    f_o_dt.Columns.Add("tax_representative_vat_identifier");
                    f_o_dt.Columns.Add("zgf_description");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_POSTAL_ADDRESS
                    f_s_bg = "cls_BG_POSTAL_ADDRESS";

                    // cls_BG_11_INVOICEE
                    f_s_bg = "cls_BG_11_INVOICEE";

                    // INVOICEE_POSTAL_ADDRESS
                    f_o_dt = null;
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "INVOICEE_POSTAL_ADDRESS");
                    f_o_dt.Columns.Add("address_line_1");
                    f_o_dt.Columns.Add("address_line_2");
                    f_o_dt.Columns.Add("address_line_3");
                    f_o_dt.Columns.Add("city");
                    f_o_dt.Columns.Add("post_code");
                    f_o_dt.Columns.Add("country_subdivision");
                    f_o_dt.Columns.Add("country_code");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY
                    f_s_bg = "cls_BG_11_SELLER_TAX_REPRESENTATIVE_PARTY";

                    // SELLER_TAX_REPRESENTATIVE_PARTY
                    f_o_dt = null;
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "SELLER_TAX_REPRESENTATIVE_PARTY");
                    f_o_dt.Columns.Add("tax_representative_name");
                    f_o_dt.Columns.Add("tax_representative_vat_identifier");
                    f_o_dt.Columns.Add("zgf_description");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_POSTAL_ADDRESS
                    f_s_bg = "cls_BG_POSTAL_ADDRESS";

                    // cls_BG_12_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS
                    f_s_bg = "cls_BG_12_SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS";

                    // SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS
                    f_o_dt = null;
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS");
                    f_o_dt.Columns.Add("address_line_1");
                    f_o_dt.Columns.Add("address_line_2");
                    f_o_dt.Columns.Add("address_line_3");
                    f_o_dt.Columns.Add("city");
                    f_o_dt.Columns.Add("post_code");
                    f_o_dt.Columns.Add("country_subdivision");
                    f_o_dt.Columns.Add("country_code");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_13_DELIVERY_INFORMATION
                    f_s_bg = "cls_BG_13_DELIVERY_INFORMATION";

                    // DELIVERY_INFORMATION
                    f_o_dt = null;
                    // actual_delivery_date is the only typed column here; the zgf_ columns are
                    // strings.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "DELIVERY_INFORMATION");
                    f_o_dt.Columns.Add("party_name");
                    f_o_dt.Columns.Add("location_identifier");
                    f_o_dt.Columns.Add("actual_delivery_date", f_t_t_date);
                    f_o_dt.Columns.Add("zgf_defined_trade_contact");
                    f_o_dt.Columns.Add("zgf_delivery_note_referenced_document");
                    f_o_dt.Columns.Add("zgf_description");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_POSTAL_ADDRESS
                    f_s_bg = "cls_BG_POSTAL_ADDRESS";

                    // cls_BG_15_DELIVER_TO_ADDRESS
                    f_s_bg = "cls_BG_15_DELIVER_TO_ADDRESS";

                    // DELIVER_TO_ADDRESS
                    f_o_dt = null;
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "DELIVER_TO_ADDRESS");
                    f_o_dt.Columns.Add("address_line_1");
                    f_o_dt.Columns.Add("address_line_2");
                    f_o_dt.Columns.Add("address_line_3");
                    f_o_dt.Columns.Add("city");
                    f_o_dt.Columns.Add("post_code");
                    f_o_dt.Columns.Add("country_subdivision");
                    f_o_dt.Columns.Add("country_code");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_PERIOD
                    f_s_bg = "cls_BG_PERIOD";

                    // cls_BG_14_INVOICING_PERIOD
                    f_s_bg = "cls_BG_14_INVOICING_PERIOD";

                    // INVOICING_PERIOD
                    f_o_dt = null;
                    // Two date-typed columns. INVOICE_LINE_PERIOD and SUB_INVOICE_LINE_PERIOD
                    // repeat them but add index and parent_index in front, which this table does
                    // not have.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "INVOICING_PERIOD");
                    f_o_dt.Columns.Add("start_date", f_t_t_date);
                    f_o_dt.Columns.Add("end_date", f_t_t_date);
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_16_PAYMENT_INSTRUCTION
                    f_s_bg = "cls_BG_16_PAYMENT_INSTRUCTION";

                    // PAYMENT_INSTRUCTION
                    f_o_dt = null;
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "PAYMENT_INSTRUCTION");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("means_type_code");
                    f_o_dt.Columns.Add("means_text");
                    f_o_dt.Columns.Add("remittance_information");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_16_PAYMENT_INSTRUCTION
                    f_s_bg = "cls_BG_16_PAYMENT_INSTRUCTION";

                    // cls_BG_17_CREDIT_TRANSFER
                    f_s_bg = "cls_BG_17_CREDIT_TRANSFER";

                    // CREDIT_TRANSFER
                    f_o_dt = null;
                    // CREDIT_TRANSFER carries both index and parent_index, both of the counter
                    // type; the account columns are strings.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "CREDIT_TRANSFER");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("account_identifier");
                    f_o_dt.Columns.Add("account_name");
                    f_o_dt.Columns.Add("service_provider_identifier");
                    f_o_dt.Columns.Add("zgf_ibanid");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_18_PAYMENT_CARD_INFORMATION
                    f_s_bg = "cls_BG_18_PAYMENT_CARD_INFORMATION";

                    // PAYMENT_CARD_INFORMATION
                    f_o_dt = null;
                    // PAYMENT_CARD_INFORMATION and DIRECT_DEBIT carry parent_index but no index of
                    // their own, so apart from ID their rows have no counter of their own.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "PAYMENT_CARD_INFORMATION");
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("primary_account_number");
                    f_o_dt.Columns.Add("holder_name");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_19_DIRECT_DEBIT
                    f_s_bg = "cls_BG_19_DIRECT_DEBIT";

                    // DIRECT_DEBIT
                    f_o_dt = null;
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "DIRECT_DEBIT");
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("mandate_reference_identifier");
                    f_o_dt.Columns.Add("bank_assigned_creditor_identifier");
                    f_o_dt.Columns.Add("debited_account_identifier");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_ALLOWANCE_CHARGE
                    f_s_bg = "cls_BG_ALLOWANCE_CHARGE";

                    // cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE
                    f_s_bg = "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE";

                    // DOCUMENT_LEVEL_ALLOWANCE
                    f_o_dt = null;
                    // This column list is shared by ten tables: document-level, invoice-line and
                    // invoice-line price allowances and charges, and the matching SUB_ line and
                    // price tables. amount and base_amount use the amount type, percentage and
                    // vat_rate the percentage type, and zgf_charge_indicator is a string column.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "DOCUMENT_LEVEL_ALLOWANCE");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("amount", f_t_t_amount);
                    f_o_dt.Columns.Add("base_amount", f_t_t_amount);
                    f_o_dt.Columns.Add("percentage", f_t_t_percentage);
                    f_o_dt.Columns.Add("vat_category_code");
                    f_o_dt.Columns.Add("vat_rate", f_t_t_percentage);
                    f_o_dt.Columns.Add("reason");
                    f_o_dt.Columns.Add("reason_code");
                    f_o_dt.Columns.Add("zgf_description");
                    f_o_dt.Columns.Add("zgf_type_code");
                    f_o_dt.Columns.Add("zgf_charge_indicator");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_ALLOWANCE_CHARGE
                    f_s_bg = "cls_BG_ALLOWANCE_CHARGE";

                    // cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE
                    f_s_bg = "cls_BG_20_DOCUMENT_LEVEL_ALLOWANCE";

                    // cls_BG_ALLOWANCE_CHARGE
                    f_s_bg = "cls_BG_ALLOWANCE_CHARGE";

                    // cls_BG_21_DOCUMENT_LEVEL_CHARGE
                    f_s_bg = "cls_BG_21_DOCUMENT_LEVEL_CHARGE";

                    // DOCUMENT_LEVEL_CHARGE
                    f_o_dt = null;
                    // Identical to the DOCUMENT_LEVEL_ALLOWANCE block; the two tables differ only
                    // in their name.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "DOCUMENT_LEVEL_CHARGE");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("amount", f_t_t_amount);
                    f_o_dt.Columns.Add("base_amount", f_t_t_amount);
                    f_o_dt.Columns.Add("percentage", f_t_t_percentage);
                    f_o_dt.Columns.Add("vat_category_code");
                    f_o_dt.Columns.Add("vat_rate", f_t_t_percentage);
                    f_o_dt.Columns.Add("reason");
                    f_o_dt.Columns.Add("reason_code");
                    f_o_dt.Columns.Add("zgf_description");
                    f_o_dt.Columns.Add("zgf_type_code");
                    f_o_dt.Columns.Add("zgf_charge_indicator");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_ALLOWANCE_CHARGE
                    f_s_bg = "cls_BG_ALLOWANCE_CHARGE";

                    // cls_BG_21_DOCUMENT_LEVEL_CHARGE
                    f_s_bg = "cls_BG_21_DOCUMENT_LEVEL_CHARGE";

                    // cls_BG_22_DOCUMENT_TOTALS
                    f_s_bg = "cls_BG_22_DOCUMENT_TOTALS";

                    // DOCUMENT_TOTALS
                    f_o_dt = null;
                    // Ten amount-typed totals, from sum_of_invoice_line_net_amount to
                    // amount_due_for_payment, then taxamount and taxcategory, which are added
                    // without a type and are therefore string columns.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "DOCUMENT_TOTALS");
                    f_o_dt.Columns.Add("sum_of_invoice_line_net_amount", f_t_t_amount);
                    f_o_dt.Columns.Add("sum_of_allowances_on_document_level", f_t_t_amount);
                    f_o_dt.Columns.Add("sum_of_charges_on_document_level", f_t_t_amount);
                    f_o_dt.Columns.Add("total_amount_without_vat", f_t_t_amount);
                    f_o_dt.Columns.Add("total_vat_amount", f_t_t_amount);
                    f_o_dt.Columns.Add("total_vat_amount_in_accounting_currency", f_t_t_amount);
                    f_o_dt.Columns.Add("total_amount_with_vat", f_t_t_amount);
                    f_o_dt.Columns.Add("paid_amount", f_t_t_amount);
                    f_o_dt.Columns.Add("rounding_amount", f_t_t_amount);
                    f_o_dt.Columns.Add("amount_due_for_payment", f_t_t_amount);
                    f_o_dt.Columns.Add("taxamount");
                    f_o_dt.Columns.Add("taxcategory");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_23_VAT_BREAKDOWN
                    f_s_bg = "cls_BG_23_VAT_BREAKDOWN";

                    // VAT_BREAKDOWN
                    f_o_dt = null;
                    // category_taxable_amount and category_tax_amount are amount-typed and
                    // category_rate is percentage-typed, while zgf_line_total_basis_amount and
                    // zgf_allowance_charge_basis_amount are strings because they are added without
                    // a type.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "VAT_BREAKDOWN");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("category_taxable_amount", f_t_t_amount);
                    f_o_dt.Columns.Add("category_tax_amount", f_t_t_amount);
                    f_o_dt.Columns.Add("category_code");
                    f_o_dt.Columns.Add("category_rate", f_t_t_percentage);
                    f_o_dt.Columns.Add("exemption_reason_text");
                    f_o_dt.Columns.Add("exemption_reason_code");
                    f_o_dt.Columns.Add("zgf_type_code");
                    f_o_dt.Columns.Add("zgf_line_total_basis_amount");
                    f_o_dt.Columns.Add("zgf_allowance_charge_basis_amount");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_23_VAT_BREAKDOWN
                    f_s_bg = "cls_BG_23_VAT_BREAKDOWN";

                    // cls_BG_TAXSUBTOTAL
                    f_s_bg = "cls_BG_TAXSUBTOTAL";

                    // TAXSUBTOTAL
                    f_o_dt = null;
                    // Same category and exemption columns as VAT_BREAKDOWN, with parent_index
                    // added after index and without the three zgf_ columns.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "TAXSUBTOTAL");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("category_taxable_amount", f_t_t_amount);
                    f_o_dt.Columns.Add("category_tax_amount", f_t_t_amount);
                    f_o_dt.Columns.Add("category_code");
                    f_o_dt.Columns.Add("category_rate", f_t_t_percentage);
                    f_o_dt.Columns.Add("exemption_reason_text");
                    f_o_dt.Columns.Add("exemption_reason_code");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_TAXSUBTOTAL
                    f_s_bg = "cls_BG_TAXSUBTOTAL";

                    // cls_BG_CLASSIFIED_TAX_CATEGORY
                    f_s_bg = "cls_BG_CLASSIFIED_TAX_CATEGORY";

                    // CLASSIFIED_TAX_CATEGORY
                    f_o_dt = null;
                    // percent uses the percentage type; id and the two exemption columns are
                    // strings. There is no index, only parent_index.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "CLASSIFIED_TAX_CATEGORY");
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("id");
                    f_o_dt.Columns.Add("percent", f_t_t_percentage);
                    f_o_dt.Columns.Add("tax_exemption_reason");
                    f_o_dt.Columns.Add("tax_exemption_reason_code");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_TAXSCHEME
                    f_s_bg = "cls_BG_TAXSCHEME";

                    // TAXSCHEME
                    f_o_dt = null;
                    // The smallest table besides PROCESS_CONTROL: parent_index, scheme_id and
                    // bits_notiz after the two helper columns.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "TAXSCHEME");
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("scheme_id");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT
                    f_s_bg = "cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT";

                    // ADDITIONAL_SUPPORTING_DOCUMENT
                    f_o_dt = null;
                    // All document columns, including attached_document,
                    // attached_document_mime_format and attached_document_dateiname, are strings;
                    // only index is typed.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "ADDITIONAL_SUPPORTING_DOCUMENT");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("supporting_document_reference");
                    f_o_dt.Columns.Add("supporting_document_description");
                    f_o_dt.Columns.Add("external_document_location");
                    f_o_dt.Columns.Add("attached_document");
                    f_o_dt.Columns.Add("attached_document_mime_format");
                    f_o_dt.Columns.Add("attached_document_dateiname");
                    f_o_dt.Columns.Add("zgf_type_code");
                    f_o_dt.Columns.Add("zgf_name");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT
                    f_s_bg = "cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT";

                    // cls_BG_ITEM_ATTRIBUTE
                    f_s_bg = "cls_BG_ITEM_ATTRIBUTE";

                    // cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE
                    f_s_bg = "cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE";

                    // ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE
                    f_o_dt = null;
                    // ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE, INVOICE_LINE_ITEM_ATTRIBUTE
                    // and SUB_INVOICE_LINE_ITEM_ATTRIBUTE share these five own columns in the same
                    // order.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("attribute_name");
                    f_o_dt.Columns.Add("attribute_value");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_ITEM_ATTRIBUTE
                    f_s_bg = "cls_BG_ITEM_ATTRIBUTE";

                    // cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE
                    f_s_bg = "cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE";

                    // cls_BG_25_INVOICE_LINE
                    f_s_bg = "cls_BG_25_INVOICE_LINE";

                    // INVOICE_LINE
                    f_o_dt = null;
                    // quantity uses the quantity type and line_net_amount the amount type. With ID
                    // and invoice_id first, index is column 2, parent_index 3 and line_identifier
                    // 4.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "INVOICE_LINE");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("line_identifier");
                    f_o_dt.Columns.Add("line_note");
                    f_o_dt.Columns.Add("line_object_identifier");
                    f_o_dt.Columns.Add("quantity", f_t_t_quantity);
                    f_o_dt.Columns.Add("quantity_unit_of_measure_code");
                    f_o_dt.Columns.Add("line_net_amount", f_t_t_amount);
                    f_o_dt.Columns.Add("referenced_purchase_order_line_reference");
                    f_o_dt.Columns.Add("buyer_accounting_reference");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_25_INVOICE_LINE
                    f_s_bg = "cls_BG_25_INVOICE_LINE";

                    // cls_BG_PERIOD
                    f_s_bg = "cls_BG_PERIOD";

                    // cls_BG_26_INVOICE_LINE_PERIOD
                    f_s_bg = "cls_BG_26_INVOICE_LINE_PERIOD";

                    // INVOICE_LINE_PERIOD
                    f_o_dt = null;
                    // Same two date columns as INVOICING_PERIOD, preceded by index and
                    // parent_index.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "INVOICE_LINE_PERIOD");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("start_date", f_t_t_date);
                    f_o_dt.Columns.Add("end_date", f_t_t_date);
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_ALLOWANCE_CHARGE
                    f_s_bg = "cls_BG_ALLOWANCE_CHARGE";

                    // cls_BG_27_INVOICE_LINE_ALLOWANCE
                    f_s_bg = "cls_BG_27_INVOICE_LINE_ALLOWANCE";

                    // INVOICE_LINE_ALLOWANCE
                    f_o_dt = null;
                    // Invoice-line allowance: same thirteen own columns as the document-level
                    // allowance and charge tables.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "INVOICE_LINE_ALLOWANCE");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("amount", f_t_t_amount);
                    f_o_dt.Columns.Add("base_amount", f_t_t_amount);
                    f_o_dt.Columns.Add("percentage", f_t_t_percentage);
                    f_o_dt.Columns.Add("vat_category_code");
                    f_o_dt.Columns.Add("vat_rate", f_t_t_percentage);
                    f_o_dt.Columns.Add("reason");
                    f_o_dt.Columns.Add("reason_code");
                    f_o_dt.Columns.Add("zgf_description");
                    f_o_dt.Columns.Add("zgf_type_code");
                    f_o_dt.Columns.Add("zgf_charge_indicator");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_ALLOWANCE_CHARGE
                    f_s_bg = "cls_BG_ALLOWANCE_CHARGE";

                    // cls_BG_27_INVOICE_LINE_ALLOWANCE
                    f_s_bg = "cls_BG_27_INVOICE_LINE_ALLOWANCE";

                    // cls_BG_ALLOWANCE_CHARGE
                    f_s_bg = "cls_BG_ALLOWANCE_CHARGE";

                    // cls_BG_28_INVOICE_LINE_CHARGE
                    f_s_bg = "cls_BG_28_INVOICE_LINE_CHARGE";

                    // INVOICE_LINE_CHARGE
                    f_o_dt = null;
                    // Invoice-line charge: same column list as the line allowance just above.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "INVOICE_LINE_CHARGE");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("amount", f_t_t_amount);
                    f_o_dt.Columns.Add("base_amount", f_t_t_amount);
                    f_o_dt.Columns.Add("percentage", f_t_t_percentage);
                    f_o_dt.Columns.Add("vat_category_code");
                    f_o_dt.Columns.Add("vat_rate", f_t_t_percentage);
                    f_o_dt.Columns.Add("reason");
                    f_o_dt.Columns.Add("reason_code");
                    f_o_dt.Columns.Add("zgf_description");
                    f_o_dt.Columns.Add("zgf_type_code");
                    f_o_dt.Columns.Add("zgf_charge_indicator");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_ALLOWANCE_CHARGE
                    f_s_bg = "cls_BG_ALLOWANCE_CHARGE";

                    // cls_BG_28_INVOICE_LINE_CHARGE
                    f_s_bg = "cls_BG_28_INVOICE_LINE_CHARGE";

                    // cls_BG_29_INVOICE_LINE_PRICE_DETAILS
                    f_s_bg = "cls_BG_29_INVOICE_LINE_PRICE_DETAILS";

                    // INVOICE_LINE_PRICE_DETAILS
                    f_o_dt = null;
                    // net_price, price_discount and gross_price use the unit price type, not the
                    // amount type; price_base_quantity uses the quantity type and its unit code
                    // column is a string. Only parent_index links the row, there is no index.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "INVOICE_LINE_PRICE_DETAILS");
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("net_price", f_t_t_unit_price_amount);
                    f_o_dt.Columns.Add("price_discount", f_t_t_unit_price_amount);
                    f_o_dt.Columns.Add("gross_price", f_t_t_unit_price_amount);
                    f_o_dt.Columns.Add("price_base_quantity", f_t_t_quantity);
                    f_o_dt.Columns.Add("price_base_quantity_unit_of_measure_code");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_ALLOWANCE_CHARGE
                    f_s_bg = "cls_BG_ALLOWANCE_CHARGE";

                    // cls_BG_INVOICE_LINE_PRICE_ALLOWANCE
                    f_s_bg = "cls_BG_INVOICE_LINE_PRICE_ALLOWANCE";

                    // cls_BG_29_INVOICE_LINE_PRICE_DETAILS
                    f_s_bg = "cls_BG_29_INVOICE_LINE_PRICE_DETAILS";

                    // INVOICE_LINE_PRICE_ALLOWANCE
                    f_o_dt = null;
                    // Price-level allowance with the shared allowance and charge column list.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "INVOICE_LINE_PRICE_ALLOWANCE");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("amount", f_t_t_amount);
                    f_o_dt.Columns.Add("base_amount", f_t_t_amount);
                    f_o_dt.Columns.Add("percentage", f_t_t_percentage);
                    f_o_dt.Columns.Add("vat_category_code");
                    f_o_dt.Columns.Add("vat_rate", f_t_t_percentage);
                    f_o_dt.Columns.Add("reason");
                    f_o_dt.Columns.Add("reason_code");
                    f_o_dt.Columns.Add("zgf_description");
                    f_o_dt.Columns.Add("zgf_type_code");
                    f_o_dt.Columns.Add("zgf_charge_indicator");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_ALLOWANCE_CHARGE
                    f_s_bg = "cls_BG_ALLOWANCE_CHARGE";

                    // cls_BG_INVOICE_LINE_PRICE_ALLOWANCE
                    f_s_bg = "cls_BG_INVOICE_LINE_PRICE_ALLOWANCE";

                    // cls_BG_29_INVOICE_LINE_PRICE_DETAILS
                    f_s_bg = "cls_BG_29_INVOICE_LINE_PRICE_DETAILS";

                    // cls_BG_ALLOWANCE_CHARGE
                    f_s_bg = "cls_BG_ALLOWANCE_CHARGE";

                    // cls_BG_INVOICE_LINE_PRICE_CHARGE
                    f_s_bg = "cls_BG_INVOICE_LINE_PRICE_CHARGE";

                    // cls_BG_29_INVOICE_LINE_PRICE_DETAILS
                    f_s_bg = "cls_BG_29_INVOICE_LINE_PRICE_DETAILS";

                    // INVOICE_LINE_PRICE_CHARGE
                    f_o_dt = null;
                    // Price-level charge with the same column list as the price-level allowance.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "INVOICE_LINE_PRICE_CHARGE");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("amount", f_t_t_amount);
                    f_o_dt.Columns.Add("base_amount", f_t_t_amount);
                    f_o_dt.Columns.Add("percentage", f_t_t_percentage);
                    f_o_dt.Columns.Add("vat_category_code");
                    f_o_dt.Columns.Add("vat_rate", f_t_t_percentage);
                    f_o_dt.Columns.Add("reason");
                    f_o_dt.Columns.Add("reason_code");
                    f_o_dt.Columns.Add("zgf_description");
                    f_o_dt.Columns.Add("zgf_type_code");
                    f_o_dt.Columns.Add("zgf_charge_indicator");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_ALLOWANCE_CHARGE
                    f_s_bg = "cls_BG_ALLOWANCE_CHARGE";

                    // cls_BG_INVOICE_LINE_PRICE_CHARGE
                    f_s_bg = "cls_BG_INVOICE_LINE_PRICE_CHARGE";

                    // cls_BG_29_INVOICE_LINE_PRICE_DETAILS
                    f_s_bg = "cls_BG_29_INVOICE_LINE_PRICE_DETAILS";

                    // cls_BG_30_INVOICE_LINE_VAT_INFORMATION
                    f_s_bg = "cls_BG_30_INVOICE_LINE_VAT_INFORMATION";

                    // INVOICE_LINE_VAT_INFORMATION
                    f_o_dt = null;
                    // item_vat_rate uses the percentage type; item_vat_category_code and the two
                    // zgf_ columns are strings.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "INVOICE_LINE_VAT_INFORMATION");
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("item_vat_category_code");
                    f_o_dt.Columns.Add("item_vat_rate", f_t_t_percentage);
                    f_o_dt.Columns.Add("zgf_type_code");
                    f_o_dt.Columns.Add("zgf_exemption_reason");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_31_INVOICE_LINE_ITEM_INFORMATION
                    f_s_bg = "cls_BG_31_INVOICE_LINE_ITEM_INFORMATION";

                    // INVOICE_LINE_ITEM_INFORMATION
                    f_o_dt = null;
                    // zgf_unit_quantity is added without a type and is therefore a string, unlike
                    // the quantity-typed columns of INVOICE_LINE.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "INVOICE_LINE_ITEM_INFORMATION");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("name");
                    f_o_dt.Columns.Add("description");
                    f_o_dt.Columns.Add("sellers_identifier");
                    f_o_dt.Columns.Add("buyers_identifier");
                    f_o_dt.Columns.Add("standard_identifier");
                    f_o_dt.Columns.Add("classification_identifier");
                    f_o_dt.Columns.Add("country_of_origin");
                    f_o_dt.Columns.Add("zgf_applicable_product_characteristic");
                    f_o_dt.Columns.Add("zgf_unit_quantity");
                    f_o_dt.Columns.Add("zgf_unit_code");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_31_INVOICE_LINE_ITEM_INFORMATION
                    f_s_bg = "cls_BG_31_INVOICE_LINE_ITEM_INFORMATION";

                    // cls_BG_ITEM_ATTRIBUTE
                    f_s_bg = "cls_BG_ITEM_ATTRIBUTE";

                    // INVOICE_LINE_ITEM_ATTRIBUTE
                    f_o_dt = null;
                    // Same five own columns as the other item attribute tables.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "INVOICE_LINE_ITEM_ATTRIBUTE");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("attribute_name");
                    f_o_dt.Columns.Add("attribute_value");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_ITEM_ATTRIBUTE
                    f_s_bg = "cls_BG_ITEM_ATTRIBUTE";

                    // cls_BG_25_INVOICE_LINE
                    f_s_bg = "cls_BG_25_INVOICE_LINE";

                    // SUB_INVOICE_LINE
                    f_o_dt = null;
                    // Same columns as INVOICE_LINE minus parent_index, so index is column 2 in
                    // both tables but line_identifier is column 3 here and column 4 in
                    // INVOICE_LINE. Code that reads by position has to treat the two tables
                    // differently.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "SUB_INVOICE_LINE");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("line_identifier");
                    f_o_dt.Columns.Add("line_note");
                    f_o_dt.Columns.Add("line_object_identifier");
                    f_o_dt.Columns.Add("quantity", f_t_t_quantity);
                    f_o_dt.Columns.Add("quantity_unit_of_measure_code");
                    f_o_dt.Columns.Add("line_net_amount", f_t_t_amount);
                    f_o_dt.Columns.Add("referenced_purchase_order_line_reference");
                    f_o_dt.Columns.Add("buyer_accounting_reference");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_25_INVOICE_LINE
                    f_s_bg = "cls_BG_25_INVOICE_LINE";

                    // cls_BG_PERIOD
                    f_s_bg = "cls_BG_PERIOD";

                    // cls_BG_26_INVOICE_LINE_PERIOD
                    f_s_bg = "cls_BG_26_INVOICE_LINE_PERIOD";

                    // SUB_INVOICE_LINE_PERIOD
                    f_o_dt = null;
                    // The SUB_ tables from here on repeat the column lists of their INVOICE_LINE
                    // counterparts, each with index and parent_index where the counterpart has
                    // them.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "SUB_INVOICE_LINE_PERIOD");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("start_date", f_t_t_date);
                    f_o_dt.Columns.Add("end_date", f_t_t_date);
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_ALLOWANCE_CHARGE
                    f_s_bg = "cls_BG_ALLOWANCE_CHARGE";

                    // cls_BG_27_INVOICE_LINE_ALLOWANCE
                    f_s_bg = "cls_BG_27_INVOICE_LINE_ALLOWANCE";

                    // SUB_INVOICE_LINE_ALLOWANCE
                    f_o_dt = null;
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "SUB_INVOICE_LINE_ALLOWANCE");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("amount", f_t_t_amount);
                    f_o_dt.Columns.Add("base_amount", f_t_t_amount);
                    f_o_dt.Columns.Add("percentage", f_t_t_percentage);
                    f_o_dt.Columns.Add("vat_category_code");
                    f_o_dt.Columns.Add("vat_rate", f_t_t_percentage);
                    f_o_dt.Columns.Add("reason");
                    f_o_dt.Columns.Add("reason_code");
                    f_o_dt.Columns.Add("zgf_description");
                    f_o_dt.Columns.Add("zgf_type_code");
                    f_o_dt.Columns.Add("zgf_charge_indicator");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_ALLOWANCE_CHARGE
                    f_s_bg = "cls_BG_ALLOWANCE_CHARGE";

                    // cls_BG_27_INVOICE_LINE_ALLOWANCE
                    f_s_bg = "cls_BG_27_INVOICE_LINE_ALLOWANCE";

                    // cls_BG_ALLOWANCE_CHARGE
                    f_s_bg = "cls_BG_ALLOWANCE_CHARGE";

                    // cls_BG_28_INVOICE_LINE_CHARGE
                    f_s_bg = "cls_BG_28_INVOICE_LINE_CHARGE";

                    // SUB_INVOICE_LINE_CHARGE
                    f_o_dt = null;
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "SUB_INVOICE_LINE_CHARGE");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("amount", f_t_t_amount);
                    f_o_dt.Columns.Add("base_amount", f_t_t_amount);
                    f_o_dt.Columns.Add("percentage", f_t_t_percentage);
                    f_o_dt.Columns.Add("vat_category_code");
                    f_o_dt.Columns.Add("vat_rate", f_t_t_percentage);
                    f_o_dt.Columns.Add("reason");
                    f_o_dt.Columns.Add("reason_code");
                    f_o_dt.Columns.Add("zgf_description");
                    f_o_dt.Columns.Add("zgf_type_code");
                    f_o_dt.Columns.Add("zgf_charge_indicator");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_ALLOWANCE_CHARGE
                    f_s_bg = "cls_BG_ALLOWANCE_CHARGE";

                    // cls_BG_28_INVOICE_LINE_CHARGE
                    f_s_bg = "cls_BG_28_INVOICE_LINE_CHARGE";

                    // cls_BG_29_INVOICE_LINE_PRICE_DETAILS
                    f_s_bg = "cls_BG_29_INVOICE_LINE_PRICE_DETAILS";

                    // SUB_INVOICE_LINE_PRICE_DETAILS
                    f_o_dt = null;
                    // Same column list as INVOICE_LINE_PRICE_DETAILS, with unit price and quantity
                    // types in the same places.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "SUB_INVOICE_LINE_PRICE_DETAILS");
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("net_price", f_t_t_unit_price_amount);
                    f_o_dt.Columns.Add("price_discount", f_t_t_unit_price_amount);
                    f_o_dt.Columns.Add("gross_price", f_t_t_unit_price_amount);
                    f_o_dt.Columns.Add("price_base_quantity", f_t_t_quantity);
                    f_o_dt.Columns.Add("price_base_quantity_unit_of_measure_code");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_ALLOWANCE_CHARGE
                    f_s_bg = "cls_BG_ALLOWANCE_CHARGE";

                    // cls_BG_INVOICE_LINE_PRICE_ALLOWANCE
                    f_s_bg = "cls_BG_INVOICE_LINE_PRICE_ALLOWANCE";

                    // SUB_INVOICE_LINE_PRICE_ALLOWANCE
                    f_o_dt = null;
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "SUB_INVOICE_LINE_PRICE_ALLOWANCE");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("amount", f_t_t_amount);
                    f_o_dt.Columns.Add("base_amount", f_t_t_amount);
                    f_o_dt.Columns.Add("percentage", f_t_t_percentage);
                    f_o_dt.Columns.Add("vat_category_code");
                    f_o_dt.Columns.Add("vat_rate", f_t_t_percentage);
                    f_o_dt.Columns.Add("reason");
                    f_o_dt.Columns.Add("reason_code");
                    f_o_dt.Columns.Add("zgf_description");
                    f_o_dt.Columns.Add("zgf_type_code");
                    f_o_dt.Columns.Add("zgf_charge_indicator");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_ALLOWANCE_CHARGE
                    f_s_bg = "cls_BG_ALLOWANCE_CHARGE";

                    // cls_BG_INVOICE_LINE_PRICE_ALLOWANCE
                    f_s_bg = "cls_BG_INVOICE_LINE_PRICE_ALLOWANCE";

                    // cls_BG_ALLOWANCE_CHARGE
                    f_s_bg = "cls_BG_ALLOWANCE_CHARGE";

                    // cls_BG_INVOICE_LINE_PRICE_CHARGE
                    f_s_bg = "cls_BG_INVOICE_LINE_PRICE_CHARGE";

                    // SUB_INVOICE_LINE_PRICE_CHARGE
                    f_o_dt = null;
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "SUB_INVOICE_LINE_PRICE_CHARGE");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("amount", f_t_t_amount);
                    f_o_dt.Columns.Add("base_amount", f_t_t_amount);
                    f_o_dt.Columns.Add("percentage", f_t_t_percentage);
                    f_o_dt.Columns.Add("vat_category_code");
                    f_o_dt.Columns.Add("vat_rate", f_t_t_percentage);
                    f_o_dt.Columns.Add("reason");
                    f_o_dt.Columns.Add("reason_code");
                    f_o_dt.Columns.Add("zgf_description");
                    f_o_dt.Columns.Add("zgf_type_code");
                    f_o_dt.Columns.Add("zgf_charge_indicator");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_ALLOWANCE_CHARGE
                    f_s_bg = "cls_BG_ALLOWANCE_CHARGE";

                    // cls_BG_INVOICE_LINE_PRICE_CHARGE
                    f_s_bg = "cls_BG_INVOICE_LINE_PRICE_CHARGE";

                    // cls_BG_30_INVOICE_LINE_VAT_INFORMATION
                    f_s_bg = "cls_BG_30_INVOICE_LINE_VAT_INFORMATION";

                    // SUB_INVOICE_LINE_VAT_INFORMATION
                    f_o_dt = null;
                    // Same column list as INVOICE_LINE_VAT_INFORMATION.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "SUB_INVOICE_LINE_VAT_INFORMATION");
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("item_vat_category_code");
                    f_o_dt.Columns.Add("item_vat_rate", f_t_t_percentage);
                    f_o_dt.Columns.Add("zgf_type_code");
                    f_o_dt.Columns.Add("zgf_exemption_reason");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_31_INVOICE_LINE_ITEM_INFORMATION
                    f_s_bg = "cls_BG_31_INVOICE_LINE_ITEM_INFORMATION";

                    // SUB_INVOICE_LINE_ITEM_INFORMATION
                    f_o_dt = null;
                    // Same column list as INVOICE_LINE_ITEM_INFORMATION, including the string
                    // zgf_unit_quantity.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "SUB_INVOICE_LINE_ITEM_INFORMATION");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("name");
                    f_o_dt.Columns.Add("description");
                    f_o_dt.Columns.Add("sellers_identifier");
                    f_o_dt.Columns.Add("buyers_identifier");
                    f_o_dt.Columns.Add("standard_identifier");
                    f_o_dt.Columns.Add("classification_identifier");
                    f_o_dt.Columns.Add("country_of_origin");
                    f_o_dt.Columns.Add("zgf_applicable_product_characteristic");
                    f_o_dt.Columns.Add("zgf_unit_quantity");
                    f_o_dt.Columns.Add("zgf_unit_code");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_31_INVOICE_LINE_ITEM_INFORMATION
                    f_s_bg = "cls_BG_31_INVOICE_LINE_ITEM_INFORMATION";

                    // cls_BG_ITEM_ATTRIBUTE
                    f_s_bg = "cls_BG_ITEM_ATTRIBUTE";

                    // SUB_INVOICE_LINE_ITEM_ATTRIBUTE
                    f_o_dt = null;
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "SUB_INVOICE_LINE_ITEM_ATTRIBUTE");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("parent_index", f_t_t_counter);
                    f_o_dt.Columns.Add("attribute_name");
                    f_o_dt.Columns.Add("attribute_value");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_ITEM_ATTRIBUTE
                    f_s_bg = "cls_BG_ITEM_ATTRIBUTE";

                    // THIRD_PARTY_PAYMENT
                    f_o_dt = null;
                    // payment_amount uses the amount type; payment_type and payment_description
                    // are strings.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "THIRD_PARTY_PAYMENT");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("payment_type");
                    f_o_dt.Columns.Add("payment_amount", f_t_t_amount);
                    f_o_dt.Columns.Add("payment_description");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_ZAHLUNGSBEDINGUNG
                    f_s_bg = "cls_BG_ZAHLUNGSBEDINGUNG";

                    // ZAHLUNGSBEDINGUNG
                    f_o_dt = null;
                    // payment_due_date uses the date type; zgf_payment_terms_calculation_percent
                    // is added without a type and is a string, not a percentage column.
                    f_o_dt = pr_f_tabelle_anlegen(f_liste, "ZAHLUNGSBEDINGUNG");
                    f_o_dt.Columns.Add("index", f_t_t_counter);
                    f_o_dt.Columns.Add("payment_due_date", f_t_t_date);
                    f_o_dt.Columns.Add("payment_terms");
                    f_o_dt.Columns.Add("zgf_payment_terms_description");
                    f_o_dt.Columns.Add("zgf_payment_terms_applicable_trade_payment_discount_terms");
                    f_o_dt.Columns.Add("zgf_payment_terms_basis_period_measure");
                    f_o_dt.Columns.Add("zgf_payment_terms_calculation_percent");
                    f_o_dt.Columns.Add("bits_notiz");

                    // cls_BG_ZAHLUNGSBEDINGUNG
                    f_s_bg = "cls_BG_ZAHLUNGSBEDINGUNG";

                    // Rückgabewert vorbelegen
                    f_b_rc = true;
                }
                catch (Exception f_ex)
                {
                    // A thrown exception goes to cls_try.p_f_err with the text "1", and its return
                    // value becomes p_stop. f_b_rc stays false, so the check below also calls
                    // cls_stop.p_f_err; p_stop is overwritten twice, and the later value decides
                    // whether the loop breaks.
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(f_ex, false, true, false, "" + f_i_fehler);
                }

                // Fehlerabfrage
                f_i_fehler_abfrage++;
                // Runs after the try in both cases. On failure p_stop is replaced by
                // cls_stop.p_f_err's result; if p_stop is true at this point the loop is left and
                // the log message below is skipped, otherwise the message is written.
                if (!f_b_rc) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + f_i_fehler_abfrage); } if (cls_statics.p_eigenschaften.p_stop) { break; }                

                // Information erstellen
                cls_loggen.p_f_meldung_loggen("Tabellen und Spalten erfolgreich angelegt.");
            }

            // Schleifenende
            f_ez = 0;

            // Nicht mehr benötigte Variablen löschen
            f_o_dt = cls_dispose.p_f_dispose_datatable(f_o_dt);                 // DataTable-Objekt
            f_o_dt = null;
            f_t_t_amount = null;                                           // Typ-Spalte datentyp_betrag für amount einer DataTable
            f_t_t_date = null;                                             // Typ-Spalte datentyp_datum für issueDate, dueDate und deliveryDate einer DataTable
            f_t_t_percentage = null;                                       // Typ-Spalte datentyp_prozentsatz für percentage einer DataTable
            f_t_t_quantity = null;                                         // Typ-Spalte datentyp_anzahl für quantity einer DataTable
            f_t_t_unit_price_amount = null;                                // Typ-Spalte datentyp_stueck_preis_betrag für unitPrice einer DataTable

            // Rückgabe
            return f_liste;
        }

        /// <summary>
        /// erstellt vom 30.09.2021 bis zum 30.09.2021
        /// Die Funktion erstellt eine Datatable mit der angegebenen Namen
        /// zusätzlich wird der Name der Tabelle in eine Liste hinzugefügt
        /// Eingabe:<br />
        /// List<cls_liste_datatables> vom Typ <cls_liste_datatables>                -> Liste in den der Name der zu erstellenden Tabelle hinzugefügt wird
        /// string l_tabellenname vom Typ String                                     -> gewünschten Name der Tabelle
        /// Rückgabe:<br />
        /// null     -> bei der Funktion ist ein Fehler aufgetreten<br />
        /// (DataTable vom Typ DataTable)    -> erfolgreich ausgeführt
        /// </summary>
        /// <param name="l_liste_datenbank_tabellen"></param>
        /// <param name="l_tabellenname"></param>
        /// <returns></returns>
        private static DataTable pr_f_tabelle_anlegen(cls_liste_datatables l_liste_datenbank_tabellen, string l_tabellenname)
        {
            // Called once per table, so this start call runs again for every table the builder
            // creates.
            cls_startwerte.p_v_default();

            // Variablen deklarieren
            DataTable f_o_dt = null;                                            // DataTable-Objekt
            // Set true only after the table exists, has both columns and has been added to the
            // list; the check after the try reads it.
            bool f_b_rc = false;                                                // Rückrückgabe des try-Block
            int f_i_fehler = 0;                                              // Zählt Fehler-Stellen
            int f_i_fehler_abfrage = 0;                                      // Zählt Fehler-Stellen der Fehlerabfrage

            // Variablen vorbelegen
            f_o_dt = null;

            // Schleifenwert vorbelegen
            byte f_ez = 1;                                                      // Endlosschleife Soll-Wert

            // Schleife um befohlene Programmteile durchzuführen
            for (byte c = 1; c == f_ez; c++)
            {
                // Variablen vorbelegen
                f_o_dt = null;

                // The try covers creation, naming, both columns and the Add call; an exception at
                // any of these points goes to the catch with the text "1".
                try // 1
                {
                    // Variablen vorbelegen
                    f_i_fehler++;
                    f_b_rc = false;

                    // Tabelle erstellen
                    f_o_dt = new DataTable();
                    // The table carries its name only through TableName; the list receives the
                    // DataTable object itself.
                    f_o_dt.TableName = l_tabellenname;
                    // ID and invoice_id are added before any of the caller's columns, so in every
                    // table they are columns 0 and 1, both typed Int64.
                    f_o_dt.Columns.Add("ID", typeof(System.Int64));
                    f_o_dt.Columns.Add("invoice_id", typeof(System.Int64));

                    // The table goes into the caller's list before the caller adds its own
                    // columns. If the list argument is null, Add throws, the catch runs, and the
                    // table built so far is still returned, because f_o_dt was already set.
                    l_liste_datenbank_tabellen.Add(f_o_dt);

                    // Rückgabewert setzen
                    f_b_rc = true;
                }
                catch (Exception f_ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(f_ex, false, true, false, "" + f_i_fehler); }

                // Fehlerabfrage
                f_i_fehler_abfrage++;
                // Same check as in the other builders: a false f_b_rc replaces p_stop with
                // cls_stop.p_f_err's result, and a true p_stop ends the single pass.
                if (!f_b_rc) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + f_i_fehler_abfrage); } if (cls_statics.p_eigenschaften.p_stop) { break; }
            }

            // Schleifenende
            f_ez = 0;

            // Returns null only when the DataTable could not be created at all; in every other
            // case the caller receives the table object.
            return f_o_dt;
        }

        /// <summary>
        /// erstellt vom 01.10.2021 bis zum 01.10.2021
        /// Die Funktion erstellt ein Dictionary mit den Schemas der gültigen electronicAddress
        /// Eingabe:<br />
        /// Rückgabe:<br />
        /// null     -> bei der Funktion ist ein Fehler aufgetreten<br />
        /// (Dictionary vom Typ Dictionary)    -> erfolgreich ausgeführt
        /// </summary>
        /// <returns></returns>
        internal static Dictionary<string, string> p_f_dic_electronic_address_scheme()
        {
            // Maps scheme codes to descriptions. Keys are strings, not numbers, so leading zeros
            // are part of the key: "0088" is found, "88" is not. The default string comparer is
            // ordinal and case-sensitive, so "EM" matches but "em" does not.
            Dictionary<string, string> f_o_dic = null;                                               // Dictionary

            f_o_dic = null;
            // A new dictionary on each call. With no try here, a repeated key in the Add calls
            // below would throw ArgumentException to the caller, and p_f_listen_erstellen_v2 does
            // not catch it either.
            f_o_dic = new Dictionary<string, string>();
            // Four-digit codes come first in ascending order, up to 0235, then codes from 9901 up
            // to 9959, then the two-letter codes AN, AQ, AS, AU and EM.
            f_o_dic.Add("0002", "System Information et Repertoire des Entreprise et des Etablissements: SIRENE");
            f_o_dic.Add("0007", "Organisationsnummer (Swedish legal entities)");
            f_o_dic.Add("0009", "SIRET-CODE");
            f_o_dic.Add("0037", "LY-tunnus");
            f_o_dic.Add("0060", "Data Universal Numbering System(D-U-N-S Number)");
            f_o_dic.Add("0088", "EAN Location Code");
            f_o_dic.Add("0096", "DANISH CHAMBER OF COMMERCE Scheme(EDIRA compliant)");
            f_o_dic.Add("0097", "FTI - Ediforum Italia, (EDIRA compliant)");
            // A verbatim string with doubled quotes, @"""...""", yields text that begins and ends
            // with a literal double quote character. This value and those of 9915 and 9918 carry
            // those quotes in their text; the other values do not.
            f_o_dic.Add("0106", @"""Vereniging van Kamers van Koophandel en Fabrieken in Nederland(Association of Chambers of Commerce and Industry in the Netherlands), Scheme(EDIRA compliant)""");
            f_o_dic.Add("0130", "Directorates of the European Commission");
            f_o_dic.Add("0135", "SIA Object Identifiers");
            f_o_dic.Add("0142", "SECETI Object Identifiers");
            f_o_dic.Add("0151", "Australian Business Number(ABN) Scheme");
            f_o_dic.Add("0177", "Odette International Limited");
            // Values with accented letters, such as this one and 9914, depend on the source file
            // being read with the right encoding to keep those characters.
            f_o_dic.Add("0183", "Numéro d'identification suisse des enterprises (IDE), Swiss Unique Business Identification Number (UIDB)");
            f_o_dic.Add("0184", "DIGSTORG");
            f_o_dic.Add("0188", "Corporate Number of The Social Security and Tax Number System");
            f_o_dic.Add("0190", "Dutch Originator's Identification Number");
            f_o_dic.Add("0191", "Centre of Registers and Information Systems of the Ministry of Justice");
            f_o_dic.Add("0192", "Enhetsregisteret ved Bronnoysundregisterne");
            f_o_dic.Add("0193", "UBL.BE party identifier");
            f_o_dic.Add("0195", "Singapore UEN identifier");
            f_o_dic.Add("0196", "Kennitala - Iceland legal id for individuals and legal entities");
            f_o_dic.Add("0198", "ERSTORG");
            f_o_dic.Add("0199", "Legal Entity Identifier(LEI)");
            f_o_dic.Add("0200", "Legal entity code(Lithuania)");
            f_o_dic.Add("0201", "Codice Univoco Unità Organizzativa iPA");
            f_o_dic.Add("0202", "Indirizzo di Posta Elettronica Certificata");
            f_o_dic.Add("0204", "Leitweg-ID");
            f_o_dic.Add("0208", "Numero d'entreprise / ondernemingsnummer / Unternehmensnummer");
            f_o_dic.Add("0209", "GS1 identification keys");
            f_o_dic.Add("0210", "CODICE FISCALE");
            f_o_dic.Add("0211", "PARTITA IVA");
            f_o_dic.Add("0212", "Finnish Organization Identifier");
            f_o_dic.Add("0213", "Finnish Organization Value Add Tax Identifier");
            f_o_dic.Add("0215", "Net service ID");
            f_o_dic.Add("0216", "OVTcode");
            f_o_dic.Add("0218", "Unified registration number(Latvia)");
            f_o_dic.Add("0221", "The registered number of the qualified invoice issuer(Japan)");
            f_o_dic.Add("0230", "National e-Invoicing Framework(Malaysia)");
            f_o_dic.Add("0235", "UAE Tax Identification Number(TIN)");
            f_o_dic.Add("9901", "Danish Ministry of the Interior and Health");
            f_o_dic.Add("9910", "Hungary VAT number");
            f_o_dic.Add("9913", "Business Registers Network");
            f_o_dic.Add("9914", "Österreichische Umsatzsteuer-Identifikationsnummer");
            f_o_dic.Add("9915", @"""Österreichisches Verwaltungs bzw.Organisationskennzeichen""");
            f_o_dic.Add("9918", @"""SOCIETY FOR WORLDWIDE INTERBANK FINANCIAL, TELECOMMUNICATION S.W.I.F.T""");
            f_o_dic.Add("9919", "Kennziffer des Unternehmensregisters");
            f_o_dic.Add("9920", "Agencia Española de Administración Tributaria");
            f_o_dic.Add("9922", "Andorra VAT number");
            f_o_dic.Add("9923", "Albania VAT number");
            f_o_dic.Add("9924", "Bosnia and Herzegovina VAT number");
            f_o_dic.Add("9925", "Belgium VAT number");
            f_o_dic.Add("9926", "Bulgaria VAT number");
            f_o_dic.Add("9927", "Switzerland VAT number");
            f_o_dic.Add("9928", "Cyprus VAT number");
            f_o_dic.Add("9929", "Czech Republic VAT number");
            f_o_dic.Add("9930", "Germany VAT number");
            f_o_dic.Add("9931", "Estonia VAT number");
            f_o_dic.Add("9932", "United Kingdom VAT number");
            f_o_dic.Add("9933", "Greece VAT number");
            f_o_dic.Add("9934", "Croatia VAT number");
            f_o_dic.Add("9935", "Ireland VAT number");
            f_o_dic.Add("9936", "Liechtenstein VAT number");
            f_o_dic.Add("9937", "Lithuania VAT number");
            f_o_dic.Add("9938", "Luxemburg VAT number");
            f_o_dic.Add("9939", "Latvia VAT number");
            f_o_dic.Add("9940", "Monaco VAT number");
            f_o_dic.Add("9941", "Montenegro VAT number");
            f_o_dic.Add("9942", "Macedonia, the former Yugoslav Republic of VAT number");
            f_o_dic.Add("9943", "Malta VAT number");
            f_o_dic.Add("9944", "Netherlands VAT number");
            f_o_dic.Add("9945", "Poland VAT number");
            f_o_dic.Add("9946", "Portugal VAT number");
            f_o_dic.Add("9947", "Romania VAT number");
            f_o_dic.Add("9948", "Serbia VAT number");
            f_o_dic.Add("9949", "Slovenia VAT number");
            f_o_dic.Add("9950", "Slovakia VAT number");
            f_o_dic.Add("9951", "San Marino VAT number");
            f_o_dic.Add("9952", "Turkey VAT number");
            f_o_dic.Add("9953", "Holy See(Vatican City State) VAT number");
            f_o_dic.Add("9957", "French VAT number");
            f_o_dic.Add("9959", "Employer Identification Number(EIN, USA)");
            f_o_dic.Add("AN", "O.F.T.P. (ODETTE File Transfer Protocol)");
            f_o_dic.Add("AQ", "X.400 address for mail text");
            f_o_dic.Add("AS", "AS2 exchange");
            f_o_dic.Add("AU", "File Transfer Protocol");
            // Last entry; the dictionary is complete after this line.
            f_o_dic.Add("EM", "Electronic mail(SMPT)");

            // Returned as built; the method has no null-returning path.
            return f_o_dic;
        }



        /// <summary>
        /// erstellt vom 07.07.2021 bis zum 07.07.2021
        /// geändert vom 29.09.2021 bis zum 29.09.2021
        /// Die Funktion erstellt eine Datatable mit allen INI-Parameter
        /// Rückgabe:<br />
        /// null     -> bei der Funktion ist ein Fehler aufgetreten<br />
        /// (DataTable vom Typ DataTable)    -> erfolgreich ausgeführt
        /// </summary>
        /// <returns></returns>
        private static DataTable alt_pr_f_dt_ini_parameter_erstellen_v2()
        {
            // Builds a two-column DataTable, name as string and wert as object, with one row per
            // INI setting in a fixed order. Only the column setup sits inside the try; the
            // Rows.Add calls run after it.
            DataTable f_o_dt = null;                                            // DataTable-Objekt
            int f_i_fehler = 0;                                              // Zählt Fehler-Stellen

            // Tabelle erstellen
            f_o_dt = null;
            f_o_dt = new DataTable();
            try // 1
            {
                // Variablen vorbelegen
                f_i_fehler++;

                // Tabelle beschreiben
                f_o_dt.Columns.Add("name", typeof(String));
                f_o_dt.Columns.Add("wert", typeof(Object));
            }
            catch (Exception f_ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(f_ex, false, true, false, "" + f_i_fehler); }

            // Rows.Add with two values fills name and wert in column order. Here FormRechnungHoehe
            // comes before FormRechnungBreite, the reverse of the order in the INI dictionary
            // builder.
            f_o_dt.Rows.Add("StandardDrucker", cls_statics.p_eigenschaften.p_ini_standard_drucker);
            f_o_dt.Rows.Add("Datenbank", cls_statics.p_eigenschaften.p_ini_datenbank);
            f_o_dt.Rows.Add("DatenbankBackupOrdner", cls_statics.p_eigenschaften.p_ini_datenbank_backup_ordner);
            f_o_dt.Rows.Add("ArchivOrdner", cls_statics.p_eigenschaften.p_ini_archiv_ordner);
            f_o_dt.Rows.Add("ArchivBackupOrdner", cls_statics.p_eigenschaften.p_ini_archiv_backup_ordner);
            f_o_dt.Rows.Add("FormRechnungHoehe", cls_statics.p_eigenschaften.p_ini_frm_rechnung_hoehe);
            f_o_dt.Rows.Add("FormRechnungBreite", cls_statics.p_eigenschaften.p_ini_frm_rechnung_breite);
            f_o_dt.Rows.Add("PDFAusgabePfad", cls_statics.p_eigenschaften.p_ini_pdf_ausgabe_pfad);
            f_o_dt.Rows.Add("CSVAusgabePfad", cls_statics.p_eigenschaften.p_ini_csv_ausgabe_pfad);

            // Returns the table with its nine rows.
            return f_o_dt;
        }

        /// <summary>
        /// erstellt vom 07.07.2021 bis zum 07.07.2021
        /// Die Funktion erstellt eine Datatable mit allen INI-Blatt-Einstellungs-Parameter
        /// Rückgabe:<br />
        /// null     -> bei der Funktion ist ein Fehler aufgetreten<br />
        /// (DataTable vom Typ DataTable)    -> erfolgreich ausgeführt
        /// </summary>
        /// <returns></returns>
        private static DataTable alt_pr_f_dt_ini_blatt_einstellungen_parameter_erstellen_v2()
        {
            // Same two-column layout as the INI table above, filled with the eight sheet settings.
            DataTable f_o_dt = null;                                            // DataTable-Objekt
            int f_i_fehler = 0;                                              // Zählt Fehler-Stellen

            // Tabelle erstellen
            f_o_dt = null;
            f_o_dt = new DataTable();
            try // 1
            {
                // Variablen vorbelegen
                f_i_fehler++;

                // Tabelle beschreiben
                f_o_dt.Columns.Add("name", typeof(String));
                f_o_dt.Columns.Add("wert", typeof(Object));
            }
            catch (Exception f_ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(f_ex, false, true, false, "" + f_i_fehler); }

            // Rows follow the same name order as the sheet name list and sheet dictionary.
            f_o_dt.Rows.Add("BlattFormat", cls_statics.p_eigenschaften.p_ini_blatt_format);
            f_o_dt.Rows.Add("BlattAusrichtung", cls_statics.p_eigenschaften.p_ini_blatt_ausrichtung);
            f_o_dt.Rows.Add("BlattBreite", cls_statics.p_eigenschaften.p_ini_blatt_breite_mm);
            f_o_dt.Rows.Add("BlattHoehe", cls_statics.p_eigenschaften.p_ini_blatt_hoehe_mm);
            f_o_dt.Rows.Add("SeitenrandOben", cls_statics.p_eigenschaften.p_ini_seitenrand_oben_mm);
            f_o_dt.Rows.Add("SeitenrandUnten", cls_statics.p_eigenschaften.p_ini_seitenrand_unten_mm);
            f_o_dt.Rows.Add("SeitenrandLinks", cls_statics.p_eigenschaften.p_ini_seitenrand_links_mm);
            f_o_dt.Rows.Add("SeitenrandRechts", cls_statics.p_eigenschaften.p_ini_seitenrand_rechts_mm);

            return f_o_dt;
        }

        /// <summary>
        /// erstellt vom 17.05.2021 bis zum 17.05.2021
        /// geändert vom 07.07.2021 bis zum 07.07.2021
        /// geändert vom 12.12.2022 bis zum 12.12.2022
        /// geändert vom 13.12.2022 bis zum 13.12.2022
        /// geändert vom 19.12.2022 bis zum 19.12.2022
        /// geändert vom 26.01.2024 bis zum 26.01.2024
        /// Die Funktion erstellt eine Liste, aus der die Zeilen des BGs in der richtigen Reihenfolge entnommen werden können
        /// Rückgabe:<br />
        /// null     -> bei der Funktion ist ein Fehler aufgetreten<br />
        /// (List vom Typ string)    -> erfolgreich ausgeführt
        /// </summary>
        /// <returns></returns>
        private static List<string> alt_pr_f_liste_bg_erstellen()
        {
            // Returns a plain string list in the order written below; the order is not
            // alphabetical, for example INVOICE follows INVOICE_LINE_PERIOD.
            List<string> f_o_liste = null;                                               // Datentabelle

            // Tabelle erstellen
            f_o_liste = null;
            f_o_liste = new System.Collections.Generic.List<string>();
            f_o_liste.Add("ADDITIONAL_SUPPORTING_DOCUMENTS");
            f_o_liste.Add("BUYER");
            f_o_liste.Add("BUYER_CONTACT");
            f_o_liste.Add("BUYER_POSTAL_ADDRESS");
            f_o_liste.Add("CREDIT_TRANSFER");
            f_o_liste.Add("DELIVER_TO_ADDRESS");
            f_o_liste.Add("DELIVERY_INFORMATION");
            f_o_liste.Add("DIRECT_DEBIT");
            f_o_liste.Add("DOCUMENT_LEVEL_ALLOWANCES");
            f_o_liste.Add("DOCUMENT_LEVEL_CHARGES");
            f_o_liste.Add("DOCUMENT_TOTALS");
            f_o_liste.Add("INVOICE_LINE");
            f_o_liste.Add("INVOICE_LINE_ALLOWANCES");
            f_o_liste.Add("INVOICE_LINE_CHARGES");
            f_o_liste.Add("INVOICE_LINE_PERIOD");
            f_o_liste.Add("INVOICE");
            f_o_liste.Add("INVOICEE");
            f_o_liste.Add("INVOICE_NOTE");
            f_o_liste.Add("INVOICING_PERIOD");
            f_o_liste.Add("INVOICE_LINE_ITEM_ATTRIBUTES");
            f_o_liste.Add("INVOICE_LINE_ITEM_INFORMATION");
            f_o_liste.Add("INVOICE_LINE_VAT_INFORMATION");
            f_o_liste.Add("PAYEE");
            f_o_liste.Add("PAYMENT_CARD_INFORMATION");
            f_o_liste.Add("PAYMENT_INSTRUCTIONS");
            f_o_liste.Add("PRECEDING_INVOICE_REFERENCE");
            f_o_liste.Add("INVOICE_LINE_PRICE_DETAILS");
            f_o_liste.Add("PROCESS_CONTROL");
            f_o_liste.Add("SELLER");
            f_o_liste.Add("SELLER_CONTACT");
            f_o_liste.Add("SELLER_POSTAL_ADDRESS");
            f_o_liste.Add("SELLER_TAX_REPRESENTATIVE_PARTY");
            f_o_liste.Add("SELLER_TAX_REPRESENTATIVE_POSTAL_ADDRESS");
            f_o_liste.Add("VAT_BREAKDOWN");
            f_o_liste.Add("THIRD_PARTY_PAYMENT");
            f_o_liste.Add("SUB_INVOICE_LINE");
            f_o_liste.Add("SUB_INVOICE_LINE_ALLOWANCES");
            f_o_liste.Add("SUB_INVOICE_LINE_CHARGES");
            f_o_liste.Add("SUB_INVOICE_LINE_ITEM_ATTRIBUTES");
            f_o_liste.Add("SUB_INVOICE_LINE_ITEM_INFORMATION");
            f_o_liste.Add("SUB_INVOICE_LINE_PERIOD");
            f_o_liste.Add("SUB_INVOICE_LINE_PRICE_DETAILS");
            f_o_liste.Add("SUB_INVOICE_LINE_VAT_INFORMATION");
            f_o_liste.Add("ARCHIV");
            f_o_liste.Add("INVOICE_LINE_ITEM_ATTRIBUTE");
            f_o_liste.Add("INVOICE_LINE_PRICE_ALLOWANCES");
            f_o_liste.Add("INVOICE_LINE_PRICE_CHARGES");
            f_o_liste.Add("CLASSIFIED_TAX_CATEGORY");
            f_o_liste.Add("TAXSCHEME");
            f_o_liste.Add("TAXSUBTOTAL");
            f_o_liste.Add("ZAHLUNGSBEDINGUNGEN");

            return f_o_liste;
        }


        /// <summary>
        /// erstellt vom 07.07.2021 bis zum 07.07.2021
        /// Die Funktion erstellt die benötigten Listen und Tabellen
        /// Rückgabe:<br />
        /// true     -> Die Funktion wurde erfolgreich ausgeführt<br />
        /// false    -> Bei der Ausführung der Funktion ist ein Fehler aufgetreten
        /// </summary>
        /// <returns></returns>
        internal static bool p_f_listen_erstellen()
        {
            cls_startwerte.p_v_default();

            // Same single-pass pattern as p_f_listen_erstellen_v2, with four steps: program files,
            // INI names, program options and the INI DataTable. f_rc is true only when all four
            // pass.
            bool f_rc = false;                                                  // Rückgabewert
            int f_i_fehler = 0;                                              // Zählt Fehler-Stellen

            // Variablen vorbelegen
            f_rc = false;

            // Schleifenwert vorbelegen und Endlosschleife splitten
            byte f_ez = 1;                                                      // Endlosschleife Soll-Wert
            byte f_ei = (byte)(f_ez + 1);                                       // Endlosschleife Ist-Wert
            if (f_ei == f_ez) { }
            f_ei = 0;

            // Fehlerbeendung
            if (cls_statics.p_eigenschaften.p_stop) { f_ez = 0; }

            // Schleife um befohlene Programmteile durchzuführen
            for (byte c = 1; c == f_ez; c++)
            {
                // Liste aller erforderlichen Programm-Dateien erstellen
                cls_statics.p_eigenschaften.p_liste_erforderliche_programm_dateien = null;
                // Uses the older file list builder but stores its result in the same property as
                // step 1 of the v2 method, so whichever orchestrator runs last decides that
                // property's content.
                cls_statics.p_eigenschaften.p_liste_erforderliche_programm_dateien = pr_f_liste_erforderliche_programm_dateien_erstellen();
                f_i_fehler++;
                // Step numbers here are 1 files, 2 INI names, 3 options and 4 INI table, passed as
                // text to cls_stop.p_f_err.
                if (cls_statics.p_eigenschaften.p_liste_erforderliche_programm_dateien == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + f_i_fehler); } if (cls_statics.p_eigenschaften.p_stop) { break; }

                // Liste aller INI-Parameter erstellen
                cls_statics.p_eigenschaften.p_liste_ini_parameter = null;
                // The same property the v2 method fills with StandardDrucker, Datenbank and
                // ArchivOrdner; this builder fills it with six different names instead.
                cls_statics.p_eigenschaften.p_liste_ini_parameter = pr_f_liste_ini_parameter_erstellen();
                f_i_fehler++;
                if (cls_statics.p_eigenschaften.p_liste_ini_parameter == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + f_i_fehler); } if (cls_statics.p_eigenschaften.p_stop) { break; }

                // Liste aller Programm-Optionen erstellen
                cls_statics.p_eigenschaften.p_liste_programm_optionen = null;
                // The option list is set only by this method in the code shown;
                // p_f_listen_erstellen_v2 does not touch it.
                cls_statics.p_eigenschaften.p_liste_programm_optionen = pr_f_liste_programm_optionen_erstellen();
                f_i_fehler++;
                if (cls_statics.p_eigenschaften.p_liste_programm_optionen == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + f_i_fehler); } if (cls_statics.p_eigenschaften.p_stop) { break; }

                // DataTable der INI-Parameter erstellen
                cls_statics.p_eigenschaften.p_dt_ini_parameter = null;
                // The INI table returned here has its two columns but no rows, so after this step
                // p_dt_ini_parameter holds an empty two-column table.
                cls_statics.p_eigenschaften.p_dt_ini_parameter = p_f_dt_ini_parameter_erstellen();
                f_i_fehler++;
                // Step 4 check. A column failure inside the table builder still returns a table,
                // so only the p_stop test can end the loop in that case.
                if (cls_statics.p_eigenschaften.p_dt_ini_parameter == null) { cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, "" + f_i_fehler); } if (cls_statics.p_eigenschaften.p_stop) { break; }

                // Rückgabewert setzen
                f_rc = true;
            }

            // Schleifenende
            f_ez = 0;

            // Rückgabe
            return f_rc;
        }

        /// <summary>
        /// erstellt vom 07.07.2021 bis zum 07.07.2021
        /// geändert vom 13.10.2021 bis zum 13.10.2021
        /// Die Funktion erstellt eine Liste aller erforderlichen Programm-Dateien
        /// Rückgabe:<br />
        /// null     -> bei der Funktion ist ein Fehler aufgetreten<br />
        /// (List vom Typ string)    -> erfolgreich ausgeführt
        /// </summary>
        /// <returns></returns>
        private static List<string> pr_f_liste_erforderliche_programm_dateien_erstellen()
        {
            // Starts with four assemblies in a different order from the v2 list and has no
            // bits_controls.dll; the schema and fb40x64 entries follow in the same order as in the
            // v2 list.
            List<string> f_o_liste = null;                                               // Datentabelle

            // Tabelle erstellen
            f_o_liste = null;
            f_o_liste = new System.Collections.Generic.List<string>();
            f_o_liste.Add("FirebirdSql.Data.FirebirdClient.dll");
            f_o_liste.Add("Microsoft.Win32.Registry.dll");
            f_o_liste.Add("PdfSharp.dll");
            f_o_liste.Add("s2industries.ZUGFeRD.dll");
            f_o_liste.Add("common" + @"\" + "CCTS_CCT_SchemaModule-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-CommonAggregateComponents-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-CommonBasicComponents-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-CommonExtensionComponents-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-CommonSignatureComponents-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-CoreComponentParameters-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-ExtensionContentDataType-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-Invoice-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-QualifiedDataTypes-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-SignatureAggregateComponents-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-SignatureBasicComponents-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-UnqualifiedDataTypes-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-XAdESv132-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-XAdESv141-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-xmldsig-core-schema-2.1.xsd");
            f_o_liste.Add("common" + @"\" + "UBL-xmldsig-core-schema-2.1_org.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_EDIFICAS-EU_AccountingAccountType_D11A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_EDIFICAS-EU_AccountingAmountType_D11A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_ISO_ISO3AlphaCurrencyCode_2012-08-31.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_ActionCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_AddressType_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_AdjustmentReasonDescriptionCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_AllowanceChargeIdentificationCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_AllowanceChargeReasonCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_AutomaticDataCaptureMethodCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_CargoOperationalCategoryCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_CargoTypeCode_1996Rev2Final.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_CommodityIdentificationCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_CommunicationMeansTypeCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_ContactFunctionCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DangerousGoodsPackingCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DangerousGoodsRegulationCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DateOnlyFormatCode_D21B.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DeliveryTermsCode_2020.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DeliveryTermsFunctionCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DimensionTypeCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DocumentNameCode_Accounting_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DocumentNameCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DocumentStatusCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DutyorTaxorFeeCategoryCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_DutyTaxFeeTypeCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_EventTimeReferenceCodePaymentTermsEvent_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_EventTimeReferenceCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_FreightChargeQuantityUnitBasisCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_FreightChargeTariffCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_GoodsTypeCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_GoodsTypeExtensionCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_LocationFunctionCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_MeasurementUnitCommonCodeLinear_4.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_MeasurementUnitCommonCodeVolume_4.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_MeasurementUnitCommonCodeWeight_4.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_MessageFunctionCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PackageTypeCode_2006.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PackagingMarkingCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PartyRoleCode_ChargePaying_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PartyRoleCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PaymentGuaranteeMeansCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PaymentMeansChannelCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PaymentMeansCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PaymentTermsTypeCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_PriceTypeCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_ReferenceTypeCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_SealConditionCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_SealingPartyRoleCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_StatusCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_StatusDescriptionCode_AccountingDebitCredit_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TimeOnlyFormatCode_D21B.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TimePointFormatCode_D21B.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportEquipmentCategoryCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportEquipmentFullnessCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportMeansTypeCode_2007.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportModeCode_2.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportMovementStageCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_codelist_standard_UNECE_TransportPaymentArrangementCode_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_data_standard_QualifiedDataType_100.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_data_standard_ReusableAggregateBusinessInformationEntity_100.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_data_standard_UnqualifiedDataType_100.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_identifierlist_standard_ISO_ISOTwo-letterCountryCode_SecondEdition2006.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_identifierlist_standard_UNECE_FreightCostCode_4.xsd");
            f_o_liste.Add("zugferd" + @"\" + "CrossIndustryInvoice_100pD22B_urn_un_unece_uncefact_identifierlist_standard_UNECE_PaymentTermsDescriptionIdentifier_D22A.xsd");
            f_o_liste.Add("zugferd" + @"\" + "Factur-X_1.0.07_EXTENDED_urn_un_unece_uncefact_data_standard_QualifiedDataType_100.xsd");
            f_o_liste.Add("zugferd" + @"\" + "Factur-X_1.0.07_EXTENDED_urn_un_unece_uncefact_data_standard_ReusableAggregateBusinessInformationEntity_100.xsd");
            f_o_liste.Add("zugferd" + @"\" + "Factur-X_1.0.07_EXTENDED_urn_un_unece_uncefact_data_standard_UnqualifiedDataType_100.xsd");
            // fb40x64 entries are built as in the v2 list, e.g. fb40x64\fbclient.dll and
            // fb40x64\plugins\engine13.dll.
            f_o_liste.Add("fb40x64" + @"\" + "fbclient.dll");
            f_o_liste.Add("fb40x64" + @"\" + "ib_util.dll");
            f_o_liste.Add("fb40x64" + @"\" + "intl" + @"\" + "fbintl.conf");
            f_o_liste.Add("fb40x64" + @"\" + "intl" + @"\" + "fbintl.dll");
            f_o_liste.Add("fb40x64" + @"\" + "plugins" + @"\" + "engine13.dll");

            // Always returns the full list; there is no null-returning path.
            return f_o_liste;
        }

        /// <summary>
        /// erstellt vom 07.07.2021 bis zum 07.07.2021
        /// Die Funktion erstellt eine Liste aller Parameter der INI-Datei
        /// Rückgabe:<br />
        /// null     -> bei der Funktion ist ein Fehler aufgetreten<br />
        /// (List vom Typ string)    -> erfolgreich ausgeführt
        /// </summary>
        /// <returns></returns>
        private static List<string> pr_f_liste_ini_parameter_erstellen()
        {
            // Six setting names, none of which appears in the v2 INI name list.
            List<string> f_o_liste = null;                                               // Datentabelle

            // Tabelle erstellen
            f_o_liste = null;
            f_o_liste = new System.Collections.Generic.List<string>();
            f_o_liste.Add("AdminMode");
            f_o_liste.Add("DebugMode");
            f_o_liste.Add("StopMeldungAnzeigen");
            f_o_liste.Add("StopMeldungSchreiben");
            f_o_liste.Add("TryMeldungAnzeigen");
            f_o_liste.Add("TryMeldungSchreiben");

            return f_o_liste;
        }

        /// <summary>
        /// erstellt vom 08.12.2022 bis zum 08.12.2022
        /// Die Funktion erstellt eine Liste aller Programm-Optionen
        /// Rückgabe:<br />
        /// null     -> bei der Funktion ist ein Fehler aufgetreten<br />
        /// (List vom Typ string)    -> erfolgreich ausgeführt
        /// </summary>
        /// <returns></returns>
        private static List<string> pr_f_liste_programm_optionen_erstellen()
        {
            // Two single-character entries, "?" and "h". List operations compare whole strings, so
            // "?" does not match "/?" and "h" does not match "-h".
            List<string> f_o_liste = null;                                               // Datentabelle

            // Tabelle erstellen
            f_o_liste = null;
            f_o_liste = new System.Collections.Generic.List<string>();
            f_o_liste.Add("?");
            f_o_liste.Add("h");

            return f_o_liste;
        }

        /// <summary>
        /// erstellt vom 07.07.2021 bis zum 07.07.2021
        /// Die Funktion erstellt eine Datatable der INI-Parameter
        /// Rückgabe:<br />
        /// null     -> bei der Funktion ist ein Fehler aufgetreten<br />
        /// (DataTable vom Typ DataTable)    -> erfolgreich ausgeführt
        /// </summary>
        /// <returns></returns>
        internal static DataTable p_f_dt_ini_parameter_erstellen()
        {
            // Creates the name and wert table but adds no rows, unlike the alt_ builder above,
            // which has the same columns and nine rows.
            DataTable f_o_dt = null;                                            // DataTable-Objekt
            int f_i_fehler = 0;                                              // Zählt Fehler-Stellen

            // Tabelle erstellen
            f_o_dt = null;
            f_o_dt = new DataTable();
            // If adding a column throws, the catch reports it and sets p_stop, but the partly
            // built table is still returned, not null. The caller's null test in
            // p_f_listen_erstellen therefore does not see this failure; only its p_stop test does.
            try // 1
            {
                // Variablen vorbelegen
                f_i_fehler++;

                // Tabelle beschreiben
                f_o_dt.Columns.Add("name", typeof(String));
                f_o_dt.Columns.Add("wert", typeof(Object));
            }
            catch (Exception f_ex) { cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(f_ex, false, true, false, "" + f_i_fehler); }

            // Returns the table object created above in every case.
            return f_o_dt;
        }



    }
}
