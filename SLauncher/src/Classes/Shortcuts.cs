/*
 * Creates Windows .lnk shortcuts and reads back their target, description, arguments, working
 * directory and icon through the Windows Script Host shell object. That object opens an existing
 * shortcut file when asked to create one at its path. Every public method builds its own shell
 * object, so the calls share no state and can come in any order. A separate private pair reads raw
 * 16-byte identifiers at fixed offsets in the .lnk file and chains them into a
 * "/N,::{...}\::{...}" string.
 */
using System;
using System.IO;

namespace SLauncher.Classes
{
    /// <summary>
    /// Code for dealing with .lnk shortcuts
    /// </summary>
    class Shortcuts
    {
        public static void CreateShortcut(string ShortcutPath, string AppPath)
        {
            CreateShortcut(ShortcutPath, AppPath, "");
        }

        public static void CreateShortcut(string ShortcutPath, string AppPath, string hotKey)
        {
            // Create a Windows shell class
            IWshRuntimeLibrary.WshShellClass wsh = new IWshRuntimeLibrary.WshShellClass();
            // The extension check ignores case, so "Game" becomes "Game.lnk" while "Game.LNK" is
            // kept as is.
            if (!ShortcutPath.ToLower().EndsWith(".lnk"))
                ShortcutPath += ".lnk";
            // Create a new, empty shortcut
            IWshRuntimeLibrary.IWshShortcut sc = (IWshRuntimeLibrary.IWshShortcut)
                wsh.CreateShortcut(ShortcutPath);
            // Fill in some of its properties
            sc.TargetPath = AppPath;
            // An empty hot key leaves the shortcut without one; the two-argument overload relies
            // on this by passing "".
            if (hotKey != "")
                sc.Hotkey = hotKey;
            // Save it
            sc.Save();       
        }

        public static string GetApp(string ShortcutPath)
        {
            // Create a Windows shell class
            IWshRuntimeLibrary.WshShellClass wsh = new IWshRuntimeLibrary.WshShellClass();

            // Open the shortcut
            IWshRuntimeLibrary.IWshShortcut sc = (IWshRuntimeLibrary.IWshShortcut)
                wsh.CreateShortcut(ShortcutPath);
            // Nothing is saved here, so reading a property leaves the file on disk unchanged; the
            // same holds for the getters below.
            return sc.TargetPath;
        }

        public static string GetDescription(string ShortcutPath)
        {
            // Create a Windows shell class
            IWshRuntimeLibrary.WshShellClass wsh = new IWshRuntimeLibrary.WshShellClass();

            // Open the shortcut
            IWshRuntimeLibrary.IWshShortcut sc = (IWshRuntimeLibrary.IWshShortcut)
                wsh.CreateShortcut(ShortcutPath);
            return sc.Description;
        }

        public static string GetArguments(string ShortcutPath)
        {
            // Create a Windows shell class
            IWshRuntimeLibrary.WshShellClass wsh = new IWshRuntimeLibrary.WshShellClass();

            // Open the shortcut
            IWshRuntimeLibrary.IWshShortcut sc = (IWshRuntimeLibrary.IWshShortcut)
                wsh.CreateShortcut(ShortcutPath);
            return sc.Arguments;
        }

        public static string GetStartIn(string ShortcutPath)
        {
            // Create a Windows shell class
            IWshRuntimeLibrary.WshShellClass wsh = new IWshRuntimeLibrary.WshShellClass();

            // Open the shortcut
            IWshRuntimeLibrary.IWshShortcut sc = (IWshRuntimeLibrary.IWshShortcut)
                wsh.CreateShortcut(ShortcutPath);
            return sc.WorkingDirectory;
        }

        public static string GetIconPath(string ShortcutPath)
        {
            // Create a Windows shell class
            IWshRuntimeLibrary.WshShellClass wsh = new IWshRuntimeLibrary.WshShellClass();

            // Open the shortcut
            IWshRuntimeLibrary.IWshShortcut sc = (IWshRuntimeLibrary.IWshShortcut)
                wsh.CreateShortcut(ShortcutPath);
            string icon=sc.IconLocation;
            // A stored icon path that exists as a file is returned as is. Otherwise, an empty
            // location falls back to the target itself, and a bare index such as ",3" is joined to
            // the target, giving "C:\Apps\x.exe,3". Any other missing path is returned unchanged.
            if (!File.Exists(icon))
                if (icon == "")
                    icon = sc.TargetPath;
                else if (icon.StartsWith(","))
                    icon = sc.TargetPath + icon;
            return icon;
        }

        private static string GetRegistryCode(string ShortcutPath)
        {
            // Each later identifier is read only when the previous one was found, so the chain
            // stops at the first offset that yields nothing. An empty result means the first read
            // already failed.
            string code = "";
            string clsId = GetRegistryCode(ShortcutPath, 0x52);
            if (clsId != "")
            {
                // With two identifiers found, the result reads "/N,::{first}\::{second}", each
                // later one joined with a backslash.
                code = "/N,::" + clsId;
                clsId = GetRegistryCode(ShortcutPath, 0x66);
                if (clsId != "")
                {
                    code += @"\::" + clsId;
                    clsId = GetRegistryCode(ShortcutPath, 0x84);
                    if (clsId != "")
                    {
                        code += @"\::" + clsId;
                        clsId = GetRegistryCode(ShortcutPath, 0x9A);
                        if (clsId != "")
                            code += @"\::" + clsId;
                    }
                }
            }
            return code;
        }

        private static string GetRegistryCode(string ShortcutPath, long offset)
        {
            string code = "";
            try
            {
                // A file shorter than the offset plus 16 bytes yields an empty string instead of a
                // partial identifier.
                using (FileStream file = File.OpenRead(ShortcutPath))
                if (offset + 16 <= file.Length)
                {
                    byte[] clsId = new byte[16];
                    file.Seek(offset, SeekOrigin.Begin);
                    file.Read(clsId, 0, 16);
                    // The first four bytes are written reversed, then two reversed, then two more
                    // reversed, while the last eight keep file order. Each byte is padded to two
                    // hex digits, so 0x0A prints as "0A".
                    code = "{" +
                        clsId[3].ToString("X").PadLeft(2, '0') +
                        clsId[2].ToString("X").PadLeft(2, '0') +
                        clsId[1].ToString("X").PadLeft(2, '0') +
                        clsId[0].ToString("X").PadLeft(2, '0') + "-" +
                        clsId[5].ToString("X").PadLeft(2, '0') +
                        clsId[4].ToString("X").PadLeft(2, '0') + "-" +
                        clsId[7].ToString("X").PadLeft(2, '0') +
                        clsId[6].ToString("X").PadLeft(2, '0') + "-" +
                        clsId[8].ToString("X").PadLeft(2, '0') +
                        clsId[9].ToString("X").PadLeft(2, '0') + "-" +
                        clsId[10].ToString("X").PadLeft(2, '0') +
                        clsId[11].ToString("X").PadLeft(2, '0') +
                        clsId[12].ToString("X").PadLeft(2, '0') +
                        clsId[13].ToString("X").PadLeft(2, '0') +
                        clsId[14].ToString("X").PadLeft(2, '0') +
                        clsId[15].ToString("X").PadLeft(2, '0') + "}";
                }
            }
            catch (Exception e)
            {
                // Any failure to open or read the file is only written to the console, and the
                // empty string is returned.
                Console.WriteLine(e.Message);
            }
            return code;
        }
    }
}
