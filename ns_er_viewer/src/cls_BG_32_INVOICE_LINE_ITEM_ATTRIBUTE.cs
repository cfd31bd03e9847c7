/*
 * Item attribute for invoice lines; hands the invoice object to cls_BG_ITEM_ATTRIBUTE.
 */
namespace ns_er_viewer
{
    class cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTE : cls_BG_ITEM_ATTRIBUTE
    {
        internal cls_BG_32_INVOICE_LINE_ITEM_ATTRIBUTE(cls_rechnung_02 l_rechnung_02) : base(l_rechnung_02)  // constructor
        { }
    }
}
