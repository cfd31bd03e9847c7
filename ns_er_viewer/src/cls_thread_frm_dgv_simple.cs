namespace ns_er_viewer
{
    /// <summary>
    /// Thread for a plain table window. cls_rechnung_02 only declares a variable of this type
    /// and calls nothing on it, so the class has no members.
    /// </summary>
    internal class cls_thread_frm_dgv_simple
    {
    } // internal class cls_thread_frm_dgv_simple
} // namespace ns_er_viewer
