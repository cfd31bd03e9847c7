// Small stand-in for the Windows Script Host object library (COM on Windows), written for this
// project from its callers: the shell, its special folders and the shortcut, whose Save() writes
// a .lnk shortcut file.
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    /// <summary>
    /// The shell object: its special folders and the shortcuts it creates.
    /// </summary>
    public class WshShell
    {
        public IWshCollection SpecialFolders { get; } = new IWshCollection();

        /// <summary>
        /// Returns a shortcut object for the given .lnk path; nothing is written before Save().
        /// </summary>
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    /// <summary>
    /// The special folders by name ("Desktop", ...), as folder paths.
    /// </summary>
    public class IWshCollection
    {
        public object Item(ref object Index)
        {
            string l_name = Convert.ToString(Index);
            Environment.SpecialFolder l_folder;
            string l_pfad = null;

            // "Desktop" is the folder the desktop shows; the other names as the .NET enumeration has them.
            if (string.Equals(l_name, "Desktop", StringComparison.OrdinalIgnoreCase)) l_folder = Environment.SpecialFolder.DesktopDirectory;
            else if (!Enum.TryParse(l_name, true, out l_folder)) return string.Empty;

            l_pfad = Environment.GetFolderPath(l_folder);
            // Windows always has the desktop folder; a Linux home may lack it until it is made.
            if (!string.IsNullOrEmpty(l_pfad)) Directory.CreateDirectory(l_pfad);
            return l_pfad;
        }
    }

    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        void Save();
    }

    /// <summary>
    /// A shortcut written as a Windows shell link file (MS-SHLLINK): header, link info with the
    /// target as local base path, terminal block.
    /// </summary>
    internal class WshShortcut : IWshShortcut
    {
        private readonly string pr_pfad;

        internal WshShortcut(string l_pfad)
        {
            pr_pfad = l_pfad;
        }

        public string TargetPath { get; set; } = string.Empty;

        public void Save()
        {
            byte[] l_ziel = Encoding.Default.GetBytes(TargetPath ?? string.Empty);
            int l_volume_id_groesse = 17;
            int l_link_info_groesse = 0x1C + l_volume_id_groesse + l_ziel.Length + 1 + 1;

            using (BinaryWriter l_bw = new BinaryWriter(File.Create(pr_pfad)))
            {
                // ShellLinkHeader (76 bytes): flags HasLinkInfo | IsUnicode, attribute ARCHIVE, SW_SHOWNORMAL
                l_bw.Write(0x4C);
                l_bw.Write(new Guid("00021401-0000-0000-C000-000000000046").ToByteArray());
                l_bw.Write(0x02 | 0x80);
                l_bw.Write(0x20);
                l_bw.Write(new byte[24]);
                l_bw.Write(File.Exists(TargetPath) ? (int)new FileInfo(TargetPath).Length : 0);
                l_bw.Write(0);
                l_bw.Write(1);
                l_bw.Write((short)0);
                l_bw.Write((short)0);
                l_bw.Write(0);
                l_bw.Write(0);

                // LinkInfo with VolumeID (fixed drive, empty label) and the target as LocalBasePath
                l_bw.Write(l_link_info_groesse);
                l_bw.Write(0x1C);
                l_bw.Write(0x01);
                l_bw.Write(0x1C);
                l_bw.Write(0x1C + l_volume_id_groesse);
                l_bw.Write(0);
                l_bw.Write(0x1C + l_volume_id_groesse + l_ziel.Length + 1);
                l_bw.Write(l_volume_id_groesse);
                l_bw.Write(3);
                l_bw.Write(0);
                l_bw.Write(0x10);
                l_bw.Write((byte)0);
                l_bw.Write(l_ziel);
                l_bw.Write((byte)0);
                l_bw.Write((byte)0);

                // TerminalBlock
                l_bw.Write(0);
            }
        }
    }
}
