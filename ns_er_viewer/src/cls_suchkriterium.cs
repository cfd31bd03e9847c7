namespace ns_er_viewer
{
    /// <summary>
    /// Suchkriterium einer Textbox der Suche (im Tag): Tabelle, Spalte und Datentyp ("text" oder
    /// "date") der Datenbank, in der der eingegebene Wert gesucht wird.
    /// </summary>
    internal class cls_suchkriterium
    {
        // Eigenschaften
        internal string p_tabellenname { get; set; } = null;
        internal string p_spaltenname { get; set; } = null;
        internal string p_datentyp { get; set; } = null;

        // Konstruktor
        internal cls_suchkriterium(string l_tabellenname, string l_spaltenname, string l_datentyp)
        {
            p_tabellenname = l_tabellenname;
            p_spaltenname = l_spaltenname;
            p_datentyp = l_datentyp;
        }
    }
}
