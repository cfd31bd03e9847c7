/*
 * Converts millimetres to whole hundredths of an inch by dividing by 25.4, scaling by 100 and
 * rounding; 50.8 mm gives 200.
 */
using System;



namespace ns_er_viewer
{
    class cls_berechnungen
    {
        internal static int p_f_mm_in_100stel_inch(double l_wert_mm)
        {
            int l_wert_100stel_inch=0;
            int l_start = 0;

            try
            {
                l_start++;
                // 25.4 mm => 1 inch
                //100.0 mm => x 1 inch

                l_wert_100stel_inch = (Convert.ToInt32(l_wert_mm / 25.4 * 100.0));
            }
            catch (Exception l_ex)
            {
                // An overflowing or NaN input sets the shared stop flag and returns 0.
                cls_statics.p_eigenschaften.p_stop = cls_try.p_f_err(l_ex, false, true, false, String.Format("{0}", l_start));
            }

            return l_wert_100stel_inch;
        }
    }
}
