/*
 * Supplies the program's images as properties. Each getter builds a new, empty bitmap of the size
 * in its name, so every read returns a separate object and nothing is cached or shared.
 */
using System.Drawing;

namespace ns_er_viewer.Properties
{
    /// <summary>
    /// Bilder des Programms: leere (transparente) Platzhalter in der genannten Größe
    /// </summary>
    internal static class Resources
    {
        internal static Icon auge_12
        {
            // Each read makes the icon from the handle of a fresh 12x12 bitmap.
            get { return Icon.FromHandle(new Bitmap(12, 12).GetHicon()); }
        }

        internal static Bitmap bearbeiten_24x24_06_trans_png { get { return new Bitmap(24, 24); } }
        internal static Bitmap clean_24x24_02_trans_png { get { return new Bitmap(24, 24); } }
        internal static Bitmap klammer_02_trans_24x24 { get { return new Bitmap(24, 24); } }
        internal static Bitmap minus_transparent_22x22_png { get { return new Bitmap(22, 22); } }
        internal static Bitmap plus_transparent_22x22_png { get { return new Bitmap(22, 22); } }
        internal static Bitmap rauf_transparent_22x22_png { get { return new Bitmap(22, 22); } }
        internal static Bitmap runter_transparent_22x22_png { get { return new Bitmap(22, 22); } }
        internal static Bitmap trash_24x24_02_trans_png { get { return new Bitmap(24, 24); } }
    }
}
