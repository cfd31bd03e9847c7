namespace ns_er_viewer
{
    /// <summary>
    /// One account entry of a payment instruction (BG-16): the payment means with either a credit
    /// transfer account (BG-17), a payment card (BG-18) or a direct debit (BG-19).
    /// </summary>
    internal class cls_konto_daten
    {
        internal string p_means_type_code { get; set; } = null;
        internal string p_means_text { get; set; } = null;
        internal string p_remittance_information { get; set; } = null;

        internal string p_account_identifier { get; set; } = null;
        internal string p_account_name { get; set; } = null;
        internal string p_service_provider_identifier { get; set; } = null;

        internal string p_primary_account_number { get; set; } = null;
        internal string p_holder_name { get; set; } = null;

        internal string p_mandate_reference_identifier { get; set; } = null;
        internal string p_bank_assigned_creditor_identifier { get; set; } = null;
        internal string p_debited_account_identifier { get; set; } = null;
    }
}
