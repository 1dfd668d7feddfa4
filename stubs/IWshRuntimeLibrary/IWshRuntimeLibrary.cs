// Stand-in for the Windows Script Host Object Model (the COM library behind WScript.Shell,
// imported as IWshRuntimeLibrary), used when the launcher runs on Mono. Only the shortcut
// members that Classes/Shortcuts.cs calls are here: WshShellClass.CreateShortcut and
// IWshShortcut with TargetPath, Arguments, WorkingDirectory, Description, IconLocation,
// Hotkey and Save. They read and write real .lnk files in the Shell Link binary format
// (MS-SHLLINK): the 76-byte header, LinkInfo with the local base path, and the string data.
// A LinkTargetIDList in a file that is read is skipped; none is written. On Windows the real
// COM library serves instead.

using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    /// <summary>A shell link (.lnk) file, as WScript.Shell's CreateShortcut returns it.</summary>
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Arguments { get; set; }
        string WorkingDirectory { get; set; }
        string Description { get; set; }
        /// <summary>"path,index"; ",0" when the shortcut names no icon file.</summary>
        string IconLocation { get; set; }
        /// <summary>A key such as "CTRL+ALT+F" or "Alt+Shift+K"; stored in the header's HotKey.</summary>
        string Hotkey { set; }
        void Save();
    }

    /// <summary>The WScript.Shell object; only shortcut creation is provided.</summary>
    public class WshShellClass
    {
        /// <summary>
        /// Returns an IWshShortcut for the given path. If the file exists it is read, so its
        /// properties can be inspected; nothing is written until Save is called.
        /// </summary>
        public object CreateShortcut(string path)
        {
            if (path == null)
                throw new ArgumentNullException("path");
            ShellLink link = new ShellLink(path);
            if (File.Exists(path))
                link.Load();
            return link;
        }
    }

    internal class ShellLink : IWshShortcut
    {
        // LinkFlags
        const uint HasLinkTargetIDList = 0x1, HasLinkInfo = 0x2, HasName = 0x4, HasRelativePath = 0x8,
            HasWorkingDir = 0x10, HasArguments = 0x20, HasIconLocation = 0x40, IsUnicode = 0x80,
            ForceNoLinkInfo = 0x100;
        // LinkInfoFlags
        const uint VolumeIDAndLocalBasePath = 0x1;
        const int HeaderSize = 0x4C;
        static readonly Guid LinkClsid = new Guid("00021401-0000-0000-C000-000000000046");
        // ANSI strings are read as Latin-1 (close to the usual Windows-1252 code page).
        static readonly Encoding Ansi = Encoding.GetEncoding(28591);

        readonly string linkPath;
        string target = "", arguments = "", workingDir = "", description = "", iconPath = "";
        int iconIndex;
        ushort hotKey;

        public ShellLink(string path)
        {
            linkPath = path;
        }

        public string TargetPath { get { return target; } set { target = value ?? ""; } }
        public string Arguments { get { return arguments; } set { arguments = value ?? ""; } }
        public string WorkingDirectory { get { return workingDir; } set { workingDir = value ?? ""; } }
        public string Description { get { return description; } set { description = value ?? ""; } }

        public string IconLocation
        {
            get { return iconPath + "," + iconIndex; }
            set
            {
                string v = value ?? "";
                int comma = v.LastIndexOf(',');
                int index;
                if (comma >= 0 && int.TryParse(v.Substring(comma + 1).Trim(), out index))
                {
                    iconPath = v.Substring(0, comma);
                    iconIndex = index;
                }
                else
                {
                    iconPath = v;
                    iconIndex = 0;
                }
            }
        }

        public string Hotkey
        {
            set { hotKey = ParseHotkey(value); }
        }

        /// <summary>Low byte: virtual key code; high byte: SHIFT=1, CONTROL=2, ALT=4.</summary>
        static ushort ParseHotkey(string text)
        {
            if (string.IsNullOrEmpty(text))
                return 0;
            int modifiers = 0, key = 0;
            foreach (string part in text.Split('+'))
            {
                string p = part.Trim().ToUpperInvariant();
                int n;
                if (p == "SHIFT") modifiers |= 1;
                else if (p == "CTRL" || p == "CONTROL") modifiers |= 2;
                else if (p == "ALT") modifiers |= 4;
                else if (key == 0 && p.Length == 1 && ((p[0] >= 'A' && p[0] <= 'Z') || (p[0] >= '0' && p[0] <= '9')))
                    key = p[0];
                else if (key == 0 && p.Length > 1 && p[0] == 'F' && int.TryParse(p.Substring(1), out n) && n >= 1 && n <= 24)
                    key = 0x70 + n - 1; // VK_F1..VK_F24
                else
                    throw new ArgumentException("Unsupported hotkey: " + text);
            }
            if (key == 0)
                throw new ArgumentException("Hotkey has no key: " + text);
            return (ushort)(key | (modifiers << 8));
        }

        // ---- Reading ----

        public void Load()
        {
            byte[] d = File.ReadAllBytes(linkPath);
            if (d.Length < HeaderSize || BitConverter.ToUInt32(d, 0) != HeaderSize)
                throw new InvalidDataException("Not a shell link file: " + linkPath);
            byte[] clsid = new byte[16];
            Array.Copy(d, 4, clsid, 0, 16);
            if (new Guid(clsid) != LinkClsid)
                throw new InvalidDataException("Not a shell link file: " + linkPath);
            try
            {
                Parse(d);
            }
            catch (ArgumentException e) // a count or offset pointing outside the file
            {
                throw new InvalidDataException("Damaged shell link file: " + linkPath, e);
            }
        }

        void Parse(byte[] d)
        {
            uint flags = BitConverter.ToUInt32(d, 20);
            iconIndex = BitConverter.ToInt32(d, 56);
            hotKey = BitConverter.ToUInt16(d, 64);
            int pos = HeaderSize;

            if ((flags & HasLinkTargetIDList) != 0)
                pos += 2 + ReadUInt16(d, pos); // IDListSize, then the IDList, skipped

            string basePath = "";
            if ((flags & HasLinkInfo) != 0)
            {
                int size = (int)ReadUInt32(d, pos);
                if ((flags & ForceNoLinkInfo) == 0)
                    basePath = ReadLinkInfo(d, pos, size);
                pos += size;
            }

            bool unicode = (flags & IsUnicode) != 0;
            string relativePath = "";
            if ((flags & HasName) != 0) description = ReadCountedString(d, ref pos, unicode);
            if ((flags & HasRelativePath) != 0) relativePath = ReadCountedString(d, ref pos, unicode);
            if ((flags & HasWorkingDir) != 0) workingDir = ReadCountedString(d, ref pos, unicode);
            if ((flags & HasArguments) != 0) arguments = ReadCountedString(d, ref pos, unicode);
            if ((flags & HasIconLocation) != 0) iconPath = ReadCountedString(d, ref pos, unicode);
            // Extra data blocks after the strings are not needed here.

            if (basePath != "")
                target = basePath;
            else if (relativePath != "")
                target = ResolveRelative(relativePath);
        }

        /// <summary>LocalBasePath + CommonPathSuffix, Unicode forms preferred; "" if there is none.</summary>
        static string ReadLinkInfo(byte[] d, int start, int size)
        {
            if (size < 0x1C || start + size > d.Length)
                throw new ArgumentException("LinkInfo");
            int headerSize = (int)ReadUInt32(d, start + 4);
            uint infoFlags = ReadUInt32(d, start + 8);
            if ((infoFlags & VolumeIDAndLocalBasePath) == 0)
                return "";
            int baseOffset = (int)ReadUInt32(d, start + 16);
            int suffixOffset = (int)ReadUInt32(d, start + 24);
            if (headerSize >= 0x24)
            {
                int baseOffsetW = (int)ReadUInt32(d, start + 28);
                int suffixOffsetW = (int)ReadUInt32(d, start + 32);
                if (baseOffsetW != 0)
                    return ReadZString(d, start + baseOffsetW, start + size, true) +
                        (suffixOffsetW != 0 ? ReadZString(d, start + suffixOffsetW, start + size, true) : "");
            }
            return ReadZString(d, start + baseOffset, start + size, false) +
                (suffixOffset != 0 ? ReadZString(d, start + suffixOffset, start + size, false) : "");
        }

        string ResolveRelative(string relative)
        {
            try
            {
                string dir = Path.GetDirectoryName(Path.GetFullPath(linkPath));
                return Path.IsPathRooted(relative) || string.IsNullOrEmpty(dir)
                    ? relative : Path.GetFullPath(Path.Combine(dir, relative));
            }
            catch (Exception)
            {
                return relative;
            }
        }

        static ushort ReadUInt16(byte[] d, int pos)
        {
            if (pos < 0 || pos + 2 > d.Length) throw new ArgumentException("offset");
            return BitConverter.ToUInt16(d, pos);
        }

        static uint ReadUInt32(byte[] d, int pos)
        {
            if (pos < 0 || pos + 4 > d.Length) throw new ArgumentException("offset");
            return BitConverter.ToUInt32(d, pos);
        }

        static string ReadCountedString(byte[] d, ref int pos, bool unicode)
        {
            int count = ReadUInt16(d, pos);
            int bytes = unicode ? count * 2 : count;
            if (pos + 2 + bytes > d.Length) throw new ArgumentException("string");
            string s = unicode ? Encoding.Unicode.GetString(d, pos + 2, bytes) : Ansi.GetString(d, pos + 2, bytes);
            pos += 2 + bytes;
            return s;
        }

        static string ReadZString(byte[] d, int pos, int end, bool unicode)
        {
            if (pos < 0 || pos > end) throw new ArgumentException("offset");
            int step = unicode ? 2 : 1, i = pos;
            while (i + step <= end && (d[i] != 0 || (unicode && d[i + 1] != 0)))
                i += step;
            return unicode ? Encoding.Unicode.GetString(d, pos, i - pos) : Ansi.GetString(d, pos, i - pos);
        }

        // ---- Writing ----

        public void Save()
        {
            uint flags = IsUnicode;
            if (target != "") flags |= HasLinkInfo;
            if (description != "") flags |= HasName;
            if (workingDir != "") flags |= HasWorkingDir;
            if (arguments != "") flags |= HasArguments;
            if (iconPath != "") flags |= HasIconLocation;

            uint attributes = (uint)FileAttributes.Normal;
            long created = 0, accessed = 0, written = 0, length = 0;
            try
            {
                FileSystemInfo info = null;
                if (target != "" && Directory.Exists(target)) { info = new DirectoryInfo(target); attributes = (uint)FileAttributes.Directory; }
                else if (target != "" && File.Exists(target)) { info = new FileInfo(target); attributes = (uint)FileAttributes.Archive; length = ((FileInfo)info).Length; }
                if (info != null)
                {
                    created = info.CreationTimeUtc.ToFileTimeUtc();
                    accessed = info.LastAccessTimeUtc.ToFileTimeUtc();
                    written = info.LastWriteTimeUtc.ToFileTimeUtc();
                }
            }
            catch (Exception)
            {
                // Target details are informative only; leave them zero.
            }

            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write((uint)HeaderSize);
            w.Write(LinkClsid.ToByteArray());
            w.Write(flags);
            w.Write(attributes);
            w.Write(created);
            w.Write(accessed);
            w.Write(written);
            w.Write((uint)Math.Min(length, uint.MaxValue));
            w.Write(iconIndex);
            w.Write((uint)1); // SW_SHOWNORMAL
            w.Write(hotKey);
            w.Write((ushort)0); w.Write((uint)0); w.Write((uint)0); // reserved

            if (target != "")
                WriteLinkInfo(w, target);

            if (description != "") WriteCountedString(w, description);
            if (workingDir != "") WriteCountedString(w, workingDir);
            if (arguments != "") WriteCountedString(w, arguments);
            if (iconPath != "") WriteCountedString(w, iconPath);
            w.Write((uint)0); // TerminalBlock: no extra data
            w.Flush();
            File.WriteAllBytes(linkPath, ms.ToArray());
        }

        /// <summary>
        /// LinkInfo with a VolumeID (fixed drive, no label), the LocalBasePath and an empty
        /// CommonPathSuffix. Unicode copies are added when the path is not plain ASCII.
        /// </summary>
        static void WriteLinkInfo(BinaryWriter w, string path)
        {
            bool ascii = true;
            foreach (char c in path)
                if (c > 0x7E) ascii = false;
            int headerSize = ascii ? 0x1C : 0x24;
            byte[] volumeId = { 0x11, 0, 0, 0, 3, 0, 0, 0, 0, 0, 0, 0, 0x10, 0, 0, 0, 0 }; // size, DRIVE_FIXED, serial, label offset, ""
            byte[] basePath = Ansi.GetBytes(path.ToCharArray()); // characters outside Latin-1 become '?'
            int volumeOffset = headerSize;
            int baseOffset = volumeOffset + volumeId.Length;
            int suffixOffset = baseOffset + basePath.Length + 1;
            int end = suffixOffset + 1;
            int baseOffsetW = 0, suffixOffsetW = 0;
            byte[] basePathW = null;
            if (!ascii)
            {
                basePathW = Encoding.Unicode.GetBytes(path);
                baseOffsetW = end + (end & 1);
                suffixOffsetW = baseOffsetW + basePathW.Length + 2;
                end = suffixOffsetW + 2;
            }
            int size = (end + 3) & ~3;

            w.Write((uint)size);
            w.Write((uint)headerSize);
            w.Write(VolumeIDAndLocalBasePath);
            w.Write((uint)volumeOffset);
            w.Write((uint)baseOffset);
            w.Write((uint)0); // no CommonNetworkRelativeLink
            w.Write((uint)suffixOffset);
            if (!ascii)
            {
                w.Write((uint)baseOffsetW);
                w.Write((uint)suffixOffsetW);
            }
            w.Write(volumeId);
            w.Write(basePath); w.Write((byte)0);
            w.Write((byte)0); // empty CommonPathSuffix
            int written = suffixOffset + 1;
            if (!ascii)
            {
                if (baseOffsetW > written) { w.Write((byte)0); written++; }
                w.Write(basePathW); w.Write((ushort)0);
                w.Write((ushort)0); // empty Unicode CommonPathSuffix
                written = end;
            }
            for (; written < size; written++)
                w.Write((byte)0);
        }

        static void WriteCountedString(BinaryWriter w, string s)
        {
            if (s.Length > ushort.MaxValue)
                throw new ArgumentException("String too long for a shell link.");
            w.Write((ushort)s.Length);
            w.Write(Encoding.Unicode.GetBytes(s));
        }
    }
}
