/*
 * Offers the table-type strings TABLE, SYSTEM_TABLE and VIEW twice with identical values: as const
 * fields, usable in switch labels and attributes, and as static get-only properties.
 */
namespace ns_er_viewer
{
    class cls_fb_tabellen_typ
    {
        #region Eigene Eigenschaften
        internal static string TABLEs { get; } = "TABLE";
        internal static string SYSTEM_TABLEs { get; } = "SYSTEM_TABLE";
        internal static string VIEWs { get; } = "VIEW";
        #endregion

        // ---------------------------------------------------------------------
        // Firebird Typen
        // ---------------------------------------------------------------------
        internal const string TABLE = "TABLE";
        internal const string SYSTEM_TABLE = "SYSTEM_TABLE";
        internal const string VIEW = "VIEW";
    }
}
