/*
 * Each constant's value equals its own name, giving table metadata column names such as TABLE_NAME
 * and TABLE_TYPE a single compile-checked spelling.
 */
namespace ns_er_viewer
{
    class cls_fb_tabellen_parameter
    {
        internal const string TABLE_CATALOG = "TABLE_CATALOG";
        internal const string TABLE_SCHEMA = "TABLE_SCHEMA";
        internal const string TABLE_NAME = "TABLE_NAME";
        internal const string TABLE_TYPE = "TABLE_TYPE";
        internal const string IS_SYSTEM_TABLE = "IS_SYSTEM_TABLE";
        internal const string OWNER_NAME = "OWNER_NAME";
        internal const string DESCRIPTION = "DESCRIPTION";
    }
}
