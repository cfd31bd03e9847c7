using System.Data;

namespace ns_er_viewer
{
    /// <summary>
    /// Output table of an invoice: a DataTable that also knows which kind of output table it is.
    /// The TableName is the name of the enum member (see cls_rechnung_02.pr_f_tabelle_anlegen).
    /// </summary>
    internal class cls_tabelle : DataTable
    {
        internal pc_enum.tabellen_typ p_en_tabellen_typ { get; set; } = pc_enum.tabellen_typ.none;

        internal cls_tabelle() : base()
        {
        }
    }
}
