/*
 * Pairs an old file name with a new one, both stored as given, so a null argument leaves that
 * property null.
 */
namespace ns_er_viewer
{
    class cls_objekt_datei_kopieren
    {
        // Eigenschaften
        internal string p_alter_name { get; set; } = null;
        internal string p_neuer_name { get; set; } = null;

        // Konstruktor
        internal cls_objekt_datei_kopieren(string l_alter_name, string l_neuer_name)
        {
            p_alter_name = string.Empty;
            p_alter_name = l_alter_name;
            p_neuer_name = string.Empty;
            p_neuer_name = l_neuer_name;
        }
    }
}
