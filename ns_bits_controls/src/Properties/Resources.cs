using System.Drawing;

namespace ns_bits_controls.Properties
{
    /// <summary>
    /// Bilder der Steuerelemente: leere (transparente) Platzhalter in der genannten Größe
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap pfeil_runter_11x11_png
        {
            get { return new Bitmap(11, 11); }
        }
    }
}
