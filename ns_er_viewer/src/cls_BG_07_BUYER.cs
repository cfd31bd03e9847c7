/*
 * Adds nothing to cls_BG_COMPANY; its constructor hands the invoice object and group number
 * straight to the base.
 */
using System.Data.SqlTypes;

namespace ns_er_viewer
{
    class cls_BG_07_BUYER: cls_BG_COMPANY
    {
        internal cls_BG_07_BUYER(cls_rechnung_02 l_rechnung_02,
                                 int l_bg_nummer) : base(l_rechnung_02, l_bg_nummer)
        {
        }
    }
}
