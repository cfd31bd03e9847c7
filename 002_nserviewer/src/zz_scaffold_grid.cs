// TEMPORARY scaffold (grid developer): each line goes when its real class is written
namespace ns_bits_controls { public class uc_dgv : System.Windows.Forms.DataGridView {} }
namespace ns_er_viewer { class frm_dgv{} }
