// TEMPORARY scaffold (core developer): each line goes when its real class is written
namespace ns_er_viewer { class cls_frm_msgbox_task_stop{} class frm_msgbox_simple{} partial class NativeMethods { internal struct p_struct_frm_rechteck{} } static class cls_startwerte{} }
