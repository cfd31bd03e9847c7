/*
 * Pairs one parsed additional supporting document with a byte array, such as the decoded
 * attachment that p_v_analysieren returns; the constructor stores both references without copying
 * the array.
 */
namespace ns_er_viewer
{
    class cls_BG_24_spez
    {
        internal cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT ADDITIONAL_SUPPORTING_DOCUMENT { get; set; } = null;
        public byte[] p_bytes { get; set; } = null;

        internal cls_BG_24_spez(cls_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT, byte[] l_bytes)
        {
            ADDITIONAL_SUPPORTING_DOCUMENT = null;
            ADDITIONAL_SUPPORTING_DOCUMENT = l_BG_24_ADDITIONAL_SUPPORTING_DOCUMENT;
            p_bytes = null;
            p_bytes = l_bytes;
        }
    }
}
