/*
 * Each nested class pairs an SQL column type, in the instance field sql_as, with the matching .NET
 * type, in the static field typ, so sql_as needs an instance while typ does not. unit_price_amount
 * and quantity both map to DOUBLE PRECISION/double, and amount and percentage both map to
 * DECIMAL(18, 2)/decimal.
 */
using System;

namespace ns_er_viewer
{
    // ReSharper disable once InconsistentNaming
    // ReSharper disable once IdentifierTypo
    internal class cls_er_datentypen
    {
        #region Nested Classes
        internal class unit_price_amount
        {
            internal string sql_as = "DOUBLE PRECISION";
            internal static Type typ = typeof (double);
        }

        internal class date
        {
            internal string sql_as = "DATE";
            internal static Type typ = typeof (DateTime);
        }

        internal class quantity
        {
            internal string sql_as = "DOUBLE PRECISION";
            internal static Type typ = typeof (double);
        }

        internal class percentage
        {
            /// <summary>
            /// DECIMAL(18, 2) allows 18 digits in total, 2 of them after the point, which leaves at
            /// most 16 before it.
            /// </summary>
            internal string sql_as = "DECIMAL(18, 2)";
            internal static Type typ = typeof (decimal);
        }

        internal class amount
        {
            internal string sql_as = "DECIMAL(18, 2)";
            internal static Type typ = typeof (decimal);
        }

        internal class counter
        {
            internal string sql_as = "INTEGER";
            internal static Type typ = typeof (int);
        }

        #endregion Nested Classes
    }
} //namespace ns_er_viewer
