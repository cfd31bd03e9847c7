namespace ns_er_viewer
{
    /// <summary>
    /// One attribute (name and value) of the attachment element of a supporting document (BG-24),
    /// such as mimeCode or filename.
    /// </summary>
    class cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE : cls_BG_ITEM_ATTRIBUTE
    {
        internal cls_BG_ADDITIONAL_SUPPORTING_DOCUMENT_ITEM_ATTRIBUTE(cls_rechnung_02 l_rechnung_02) : base(l_rechnung_02)
        { }
    }
}
