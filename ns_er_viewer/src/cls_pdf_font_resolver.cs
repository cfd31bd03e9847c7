using System;
using System.Diagnostics;
using System.IO;
using PdfSharp.Fonts;

namespace ns_er_viewer
{
    /// <summary>
    /// Font resolver for PDFsharp 6 on Linux, from the machine's fonts: a family is served by the
    /// file fontconfig gives for it (the same font Mono's System.Drawing draws and measures with,
    /// so the PDF cells fit as measured), else by a TrueType file of that name under
    /// /usr/share/fonts/truetype, else by DejaVu Sans. Bold and italic pick the matching file.
    /// </summary>
    internal class cls_pdf_font_resolver : IFontResolver
    {
        private const string pr_ordner = "/usr/share/fonts/truetype";
        private const string pr_standard_schrift = "DejaVuSans";

        /// <summary>
        /// Sets the resolver once. Where the fonts folder is missing (Windows), PDFsharp keeps
        /// its own Windows font lookup.
        /// </summary>
        internal static void p_v_registrieren()
        {
            if (GlobalFontSettings.FontResolver != null) { return; }
            if (!Directory.Exists(pr_ordner)) { return; }

            GlobalFontSettings.FontResolver = new cls_pdf_font_resolver();
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string l_datei = null;

            l_datei = pr_f_datei_fontconfig(familyName, isBold, isItalic);
            if (l_datei == null)
            {
                l_datei = pr_f_datei_suchen(familyName.Replace(" ", string.Empty), isBold, isItalic);
            }
            if (l_datei == null)
            {
                l_datei = pr_f_datei_suchen(pr_standard_schrift, isBold, isItalic);
            }
            if (l_datei == null)
            {
                return null;
            }
            // The face name is the file path, so GetFont can read it back.
            return new FontResolverInfo(l_datei);
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(faceName);
        }

        /// <summary>
        /// The file fc-match names for the family (TrueType or OpenType only); null without
        /// fontconfig.
        /// </summary>
        private static string pr_f_datei_fontconfig(string l_familie, bool l_fett, bool l_kursiv)
        {
            string l_datei = null;
            string l_muster = null;

            l_muster = l_familie + (l_fett ? ":bold" : string.Empty) + (l_kursiv ? ":italic" : string.Empty);
            try
            {
                using (Process l_prozess = Process.Start(new ProcessStartInfo("fc-match", "-f \"%{file}\" \"" + l_muster + "\"")
                { RedirectStandardOutput = true, UseShellExecute = false, CreateNoWindow = true }))
                {
                    l_datei = l_prozess.StandardOutput.ReadToEnd().Trim();
                    l_prozess.WaitForExit();
                }
            }
            catch (Exception)
            {
                return null;
            }
            if ((l_datei.EndsWith(".ttf", StringComparison.OrdinalIgnoreCase) || l_datei.EndsWith(".otf", StringComparison.OrdinalIgnoreCase))
                && File.Exists(l_datei))
            {
                return l_datei;
            }
            return null;
        }

        /// <summary>
        /// DejaVu names its files Name.ttf, Name-Bold.ttf, Name-Oblique.ttf, Name-BoldOblique.ttf
        /// (serif: -Italic, -BoldItalic). Returns null when no file of the family is there.
        /// </summary>
        private static string pr_f_datei_suchen(string l_familie, bool l_fett, bool l_kursiv)
        {
            string[] l_endungen = null;
            string[] l_dateien = null;

            if (l_fett && l_kursiv) { l_endungen = new string[] { "-BoldOblique", "-BoldItalic", "-Bold", "" }; }
            else if (l_fett) { l_endungen = new string[] { "-Bold", "" }; }
            else if (l_kursiv) { l_endungen = new string[] { "-Oblique", "-Italic", "" }; }
            else { l_endungen = new string[] { "", "-Regular" }; }

            foreach (string l_endung in l_endungen)
            {
                l_dateien = Directory.GetFiles(pr_ordner, l_familie + l_endung + ".ttf", SearchOption.AllDirectories);
                if (l_dateien.Length > 0)
                {
                    return l_dateien[0];
                }
            }
            return null;
        }
    }
}
