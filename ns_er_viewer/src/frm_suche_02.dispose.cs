/*
 * Handles right single-clicks on the grid's column headers by opening a context menu for the
 * clicked column, and releases the form's components on disposal.
 */
using System.Windows.Forms;
using ns_bits_controls;

namespace ns_er_viewer
{
    public partial class frm_suche_02 : Form
    {
        void pr_v_dgv_column_header_mouse_click(object sender, DataGridViewCellMouseEventArgs e)
        {
            if(e.Button != MouseButtons.Right)
            {
                return;
            }

            // Double-clicks are ignored, so one click opens one menu.
            if(e.Clicks > 1)
            {
                return;
            }

            // Recorded before the menu is built, marking column-width adjustment as the current
            // program function.
            cls_statics.p_eigenschaften.p_en_aktuelle_programm_funktion = pc_enum.programm_funktion.dgv_spaltenbreite_einstellen;

            ContextMenuStrip  cms = null;
            
            cms = cls_menue_code.p_f_cms_generieren(uc_dgv[e.ColumnIndex, 0], pc_enum.cms_typ.dgv_column_header);
            
            cms.Show(Cursor.Position);

        }

        protected override void Dispose(bool disposing)
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
