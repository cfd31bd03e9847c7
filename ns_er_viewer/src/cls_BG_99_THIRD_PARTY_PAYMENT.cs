namespace ns_er_viewer
{
    /// <summary>
    /// Third party payment of the invoice. The properties are named like the columns of the data
    /// table THIRD_PARTY_PAYMENT, which is filled from them by name.
    /// </summary>
    class cls_BG_99_THIRD_PARTY_PAYMENT
    {
        public string payment_type { get; set; } = null;
        public string payment_amount { get; set; } = null;
        public string payment_description { get; set; } = null;
    }
}
