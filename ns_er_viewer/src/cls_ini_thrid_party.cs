using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace ns_er_viewer
{
    /// <summary>
    /// Liest eine ini Datei: [Abschnitt] und Schluessel=Wert; Zeilen, die mit ; oder ' beginnen,
    /// und Leerzeilen werden ignoriert. Abschnitte und Schlüssel ohne Unterschied der
    /// Gross-/Kleinschreibung.
    /// </summary>
    internal class cls_ini_thrid_party
    {
        private readonly Dictionary<string, Dictionary<string, string>> pr_abschnitte =
            new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        internal cls_ini_thrid_party(string l_dateiname)
        {
            Dictionary<string, string> l_abschnitt = null;
            string l_zeile = null;
            int l_pos = 0;

            foreach (string l_item in File.ReadAllLines(l_dateiname, Encoding.Default))
            {
                l_zeile = l_item.Trim();

                if (l_zeile.Length == 0 || l_zeile.StartsWith(pc_txt.ini_kommentar_01) || l_zeile.StartsWith(pc_txt.ini_kommentar_02)) { continue; }

                if (l_zeile.StartsWith("[") && l_zeile.EndsWith("]"))
                {
                    l_abschnitt = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    pr_abschnitte[l_zeile.Substring(1, l_zeile.Length - 2).Trim()] = l_abschnitt;
                    continue;
                }

                l_pos = l_zeile.IndexOf('=');
                // Zeilen ausserhalb eines Abschnitts oder ohne = zählen nicht
                if (l_abschnitt == null || l_pos < 1) { continue; }

                l_abschnitt[l_zeile.Substring(0, l_pos).Trim()] = l_zeile.Substring(l_pos + 1).Trim();
            }
        }

        /// <summary>
        /// Der Wert des Schlüssels, oder l_standard, wenn Abschnitt oder Schlüssel fehlen.
        /// </summary>
        internal string GetValue(string l_abschnitt, string l_schluessel, string l_standard)
        {
            Dictionary<string, string> l_werte = null;
            string l_wert = null;

            if (pr_abschnitte.TryGetValue(l_abschnitt, out l_werte) && l_werte.TryGetValue(l_schluessel, out l_wert))
            {
                return l_wert;
            }
            return l_standard;
        }

        /// <summary>
        /// Der Wert als Zahl (Dezimaltrennzeichen Komma oder Punkt), oder l_standard, wenn er fehlt,
        /// keine Zahl ist oder ausserhalb von l_min bis l_max liegt.
        /// </summary>
        internal double GetDouble(string l_abschnitt, string l_schluessel, double l_standard, double l_min, double l_max)
        {
            string l_wert = null;
            double l_zahl = 0;

            l_wert = GetValue(l_abschnitt, l_schluessel, null);
            if (l_wert == null) { return l_standard; }

            if (!double.TryParse(l_wert.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out l_zahl)) { return l_standard; }

            if (l_zahl < l_min || l_zahl > l_max) { return l_standard; }

            return l_zahl;
        }
    }
}
