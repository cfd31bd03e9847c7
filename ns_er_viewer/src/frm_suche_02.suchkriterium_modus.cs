/*
 * Names which part of an invoice a search criterion targets, none by default.
 */
using System.Data.Common;
using System.Windows.Forms;

namespace ns_er_viewer
{
    public partial class frm_suche_02 : Form
    {
        private enum pr_suchkriterium_modus { none, rechnung, verkaeufer, kaeufer, positionen, notiz }
    }
}
