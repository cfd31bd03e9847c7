/*
 * Holds the single program-wide settings object and fixed defaults for the Firebird connection,
 * the shared fonts, a colour and grid sizes. p_eigenschaften starts as null, and
 * cls_startwerte.p_v_minimal fills it. Every other member is a constant or a read-only field, so
 * all callers share the same values.
 */
using System.Drawing;

using FirebirdSql.Data.FirebirdClient;

namespace ns_er_viewer
{
    /// <summary>
    /// Programmweite Instanz der Eigenschaften und feste Vorgabewerte
    /// </summary>
    internal static class cls_statics
    {
        /// <summary>
        /// Stays null until cls_startwerte.p_v_minimal creates it. cls_try.p_f_err and
        /// cls_stop.p_f_err call p_v_minimal themselves when it is still null, so errors can be
        /// recorded before initialization.
        /// </summary>
        internal static cls_eigenschaften p_eigenschaften { get; set; } = null;

        // Firebird: Verbindung zum Datenbank-Server auf diesem Rechner
        internal const string p_fb_client_library = @"fb40x64\fbclient.dll";
        internal const string p_fb_connection_character_set_default = "UTF8";
        internal const string p_fb_database_character_set_default_string = "UTF8";
        internal const int p_fb_connection_connection_lifetime_default = 15;
        internal const string p_fb_connection_data_source_default = "localhost";
        internal const int p_fb_connection_dialect_default = 3;
        /// <summary>
        /// Together with the next two lines: pooling is on, with between 0 and 50 pooled
        /// connections.
        /// </summary>
        internal const int p_fb_connection_min_pool_size_default = 0;
        internal const int p_fb_connection_max_pool_size_default = 50;
        internal const int p_fb_connection_packet_size_default = 8192;
        internal const bool p_fb_connection_pooling_default = true;
        internal const int p_fb_connection_port_number_default = 3050;
        /// <summary>
        /// FbServerType.Default connects to a running server rather than an embedded engine.
        /// </summary>
        internal const FbServerType p_fb_connection_server_type = FbServerType.Default;
        internal const int p_fb_database_page_size_default = 16384;
        internal const string p_fb_database_role_default = "";
        internal const string p_fb_user_id = "ER_VIEWER";
        internal const string p_fb_password = "er_viewer";

        // Schriften, Farben, Maße
        internal static readonly Font p_font_consolas_9 = new Font("Consolas", 9F);
        /// <summary>
        /// These Font objects are created once, when the class is first used, and are shared by
        /// every caller, so disposing one would break all other users.
        /// </summary>
        internal static readonly Font p_font_ms_arial_8f = new Font("Arial", 8F);
        internal static readonly Font p_font_ms_arial_9f = new Font("Arial", 9F);
        internal static readonly Font p_font_ms_sans_serif_9 = new Font("Microsoft Sans Serif", 9F);
        internal static readonly Font p_font_ms_sans_serif_9_75 = new Font("Microsoft Sans Serif", 9.75F);
        internal static readonly Color p_text_farbe_blau = Color.Blue;
        internal const int p_suche_min_breite_letzte_spalte = 100;
        internal const int p_zeilenhoehe_vorgabe = 22;
    }
}
