/*
 * Reads the sheet format, orientation, height, width and four margins from section Parameter of an
 * INI file, through cls_ini_thrid_party, into the shared settings in cls_statics.p_eigenschaften.
 * Each read passes the current setting as its default value. Returns true only when the file
 * exists and all eight reads finished. An empty name or a failed read goes through the stop flag,
 * and a missing file ends with false.
 */
using System;

namespace ns_er_viewer
{
    class cls_blatt_einstellungen
    {
        internal static bool p_f_blatt_einstellungen_ini_auswerten(string l_dateiname)
        {
            cls_startwerte.p_v_default();

            cls_ini_thrid_party ini_thrid_party = null;

            bool l_erg = false;
            bool bool_erg_1 = false;

            bool bool_1 = false;

            int ergebnis_value = 0;
            int znr = 0;


            l_erg = false;

            // The loop runs once. An empty file name is reported, and once p_stop is set the
            // reading loop below is skipped.
            for (; 1 == 1; )
            {
                znr++; if (string.IsNullOrEmpty(l_dateiname))
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", znr));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                break;
            }



            for (; 1 == 1; )
            {
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                bool_1 = false;
                // The file is tested before the reader is created, so a missing file returns false
                // without reaching cls_ini_thrid_party.
                bool_1 = cls_dateisystem.p_f_datei_ordner_existiert(l_dateiname, pc_enum.dateisystem_modus.datei, false);
                if (cls_statics.p_eigenschaften.p_stop) { break; }
                if (!bool_1) { break; }

                // INI Datei einlesen
                ini_thrid_party = null;
                ini_thrid_party = new cls_ini_thrid_party(l_dateiname);

                znr++; if (ini_thrid_party == null)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", znr));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                try
                {
                    // ergebnis_value is raised once before all the reads and passed to the error
                    // call, so a failure in any of the eight reads reports the same value, 1.
                    ergebnis_value++;

                    bool_erg_1 = false;

                    // Each read passes the current shared value as its default, so a missing key
                    // leaves the setting as it was.
                    cls_statics.p_eigenschaften.p_ini_blatt_format =
                        ini_thrid_party.GetValue("Parameter", "BlattFormat",
                            cls_statics.p_eigenschaften.p_ini_blatt_format);

                    cls_statics.p_eigenschaften.p_ini_blatt_ausrichtung =
                        ini_thrid_party.GetValue("Parameter", "BlattAusrichtung",
                            cls_statics.p_eigenschaften.p_ini_blatt_ausrichtung);

                    // The bounds passed cover the whole double range, so the bounds exclude no
                    // value, negative sizes included.
                    cls_statics.p_eigenschaften.p_ini_blatt_hoehe_mm =
                        ini_thrid_party.GetDouble("Parameter", "BlattHoehe",
                            cls_statics.p_eigenschaften.p_ini_blatt_hoehe_mm, Double.MinValue, Double.MaxValue);

                    cls_statics.p_eigenschaften.p_ini_blatt_breite_mm =
                        ini_thrid_party.GetDouble("Parameter", "BlattBreite",
                            cls_statics.p_eigenschaften.p_ini_blatt_breite_mm, Double.MinValue, Double.MaxValue);

                    cls_statics.p_eigenschaften.p_ini_seitenrand_oben_mm =
                        ini_thrid_party.GetDouble("Parameter", "SeitenrandOben",
                            cls_statics.p_eigenschaften.p_ini_seitenrand_oben_mm, Double.MinValue, Double.MaxValue);

                    cls_statics.p_eigenschaften.p_ini_seitenrand_unten_mm =
                        ini_thrid_party.GetDouble("Parameter", "SeitenrandUnten",
                            cls_statics.p_eigenschaften.p_ini_seitenrand_unten_mm, Double.MinValue, Double.MaxValue);

                    cls_statics.p_eigenschaften.p_ini_seitenrand_links_mm =
                        ini_thrid_party.GetDouble("Parameter", "SeitenrandLinks",
                            cls_statics.p_eigenschaften.p_ini_seitenrand_links_mm, Double.MinValue, Double.MaxValue);

                    cls_statics.p_eigenschaften.p_ini_seitenrand_rechts_mm =
                        ini_thrid_party.GetDouble("Parameter", "SeitenrandRechts",
                            cls_statics.p_eigenschaften.p_ini_seitenrand_rechts_mm, Double.MinValue, Double.MaxValue);

                    // This line is reached only if no read threw. Values already read before an
                    // exception stay in the shared settings, because each one is assigned as soon
                    // as it is read.
                    bool_erg_1 = true;
                }
                catch (Exception ex)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(ex, false, true, false, string.Format("{0}", ergebnis_value));
                }

                znr++; if (!bool_erg_1)
                {
                    cls_statics.p_eigenschaften.p_stop = cls_stop.p_f_err(true, true, false, string.Format("{0}", znr));
                }
                if (cls_statics.p_eigenschaften.p_stop) { break; }

                l_erg = true;
                break;
            }

            ini_thrid_party = null;
            return l_erg;
        }
    }
}
