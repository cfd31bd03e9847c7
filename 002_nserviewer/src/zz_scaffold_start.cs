// TEMPORARY scaffold (start/extras developer): each line goes when its real class is written
namespace IWshRuntimeLibrary { public class X{} }
namespace ns_er_viewer { class frm_extras_optionen{} class cls_optionen{} class cls_ini_thrid_party{} }
