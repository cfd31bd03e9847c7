/*
 * Gathers string constants whose values equal their own names, giving collection names such as
 * Tables, Columns or ForeignKeys one compile-checked spelling instead of scattered literals. The
 * class holds no state and no methods. Nothing here checks that a name is supported; each string
 * is only as valid as whatever code receives it.
 */
namespace ns_er_viewer
{
    class cls_fb_db_objekte
    {
        internal const string CharacterSets = "CharacterSets";
        internal const string CheckConstraints = "CheckConstraints";
        internal const string CheckConstraintsByTable = "CheckConstraintsByTable";
        internal const string Collations = "Collations";
        internal const string ColumnPrivileges = "ColumnPrivileges";
        internal const string Columns = "Columns";
        /// <summary>
        /// DataSourceInformation, DataTypes, MetaDataCollections, ReservedWords and Restrictions
        /// carry the same strings as the common collection names in ADO.NET's
        /// DbMetaDataCollectionNames.
        /// </summary>
        internal const string DataSourceInformation = "DataSourceInformation";
        internal const string DataTypes = "DataTypes";
        internal const string Domains = "Domains";
        internal const string Exceptions = "Exceptions";
        internal const string ForeignKeyColumns = "ForeignKeyColumns";
        internal const string ForeignKeys = "ForeignKeys";
        internal const string Functions = "Functions";
        /// <summary>
        /// Generator and Generators, like Trigger and Triggers, are distinct strings, so swapping
        /// singular for plural yields a different collection name.
        /// </summary>
        internal const string Generator = "Generator";
        internal const string Generators = "Generators";
        internal const string IndexColumns = "IndexColumns";
        internal const string Indexes = "Indexes";
        internal const string MetaDataCollections = "MetaDataCollections";
        internal const string PrimaryKeys = "PrimaryKeys";
        internal const string ProcedureParameters = "ProcedureParameters";
        internal const string ProcedurePrivileges = "ProcedurePrivileges";
        internal const string Procedures = "Procedures";
        internal const string ReservedWords = "ReservedWords";
        internal const string Restrictions = "Restrictions";
        internal const string Roles = "Roles";
        internal const string Tables = "Tables";
        internal const string TableConstraints = "TableConstraints";
        internal const string TablePrivileges = "TablePrivileges";
        internal const string Trigger = "Trigger";
        internal const string Triggers = "Triggers";
        internal const string UniqueKeys = "UniqueKeys";
        internal const string ViewColumns = "ViewColumns";
        internal const string ViewPrivileges = "ViewPrivileges";
        internal const string Views = "Views";
    }
}
