/*
 * Shared helpers for the launcher. They launch commands through cmd.exe with the Win32
 * ShellExecute call and convert between Font objects and the style strings the configuration
 * stores. They also give rotation angles for the orientation enum, open a target in a browser or
 * Explorer, and turn a language code into a culture name. ListItem pairs an integer Id with
 * display text for ComboBox entries and has static helpers to find or select an entry by Id. The
 * helpers keep no state of their own; ShellRun locks on the main form instance while it launches.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Principal;
using SLauncher.Languages;
using System.Diagnostics;
using IWshRuntimeLibrary;
using Microsoft.Win32;
using System.Xml.Serialization;

namespace SLauncher.Classes
{
    public class Tools
    {

        public enum Operation
        {
            /// <summary>
            /// Each name is passed to ShellExecute as the verb text through ToString, so its exact
            /// spelling is what the shell receives.
            /// </summary>
            Edit, Explore, Find, open, Print, NULL
        }

        public enum ShowCommands : int
        {
            /// <summary>
            /// Values match the Win32 ShowWindow codes that ShellExecute expects, and several names
            /// share a value.
            /// </summary>
            SW_HIDE = 0,
            SW_SHOWNORMAL = 1,
            SW_NORMAL = 1,
            SW_SHOWMINIMIZED = 2,
            SW_SHOWMAXIMIZED = 3,
            SW_MAXIMIZE = 3,
            SW_SHOWNOACTIVATE = 4,
            SW_SHOW = 5,
            SW_MINIMIZE = 6,
            SW_SHOWMINNOACTIVE = 7,
            SW_SHOWNA = 8,
            SW_RESTORE = 9,
            SW_SHOWDEFAULT = 10,
            SW_FORCEMINIMIZE = 11,
            SW_MAX = 11
        }

        [DllImport("shell32.dll")]
        private static extern IntPtr ShellExecute(IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, ShowCommands nShowCmd);

        public static void ShellRun(string run)
        {
            ShellRun(Operation.open, run);
        }

        public static void ShellRun(Operation operation, string run)
        {
            // Concurrent ShellRun calls run one at a time because they all lock the same form
            // object. The command goes through cmd.exe /C, so the console closes when it ends.
            // SW_SHOWNOACTIVATE shows it without taking focus.
            lock (FrmLauncher.Me)
            {
                ShellExecute(IntPtr.Zero, operation.ToString(), "cmd.exe", "/C " + run, "", ShowCommands.SW_SHOWNOACTIVATE);
            }
        }

        public static Font GetFont(string name, float size, string style)
        {
            // Building a Font throws when the family cannot be created with a style. The styles
            // are therefore tried in turn: the requested one, then Regular, Italic, Bold,
            // Strikeout and Underline, and finally Arial Regular, whose failure is not caught.
            try
            {
                return new Font(name, size, Tools.GetFontStyle(style));
            }
            catch (Exception)
            {
                try
                {
                    return new Font(name, size, FontStyle.Regular);
                }
                catch (Exception)
                {
                    try
                    {
                        return new Font(name, size, FontStyle.Italic);
                    }
                    catch (Exception)
                    {
                        try
                        {
                            return new Font(name, size, FontStyle.Bold);
                        }
                        catch (Exception)
                        {
                            try
                            {
                                return new Font(name, size, FontStyle.Strikeout);
                            }
                            catch (Exception)
                            {
                                try
                                {
                                    return new Font(name, size, FontStyle.Underline);
                                }
                                catch (Exception)
                                {
                                    return new Font("Arial", size, FontStyle.Regular);
                                }
                            }
                        }
                    }
                }
            }
        }

        public static FontStyle GetFontStyle(string style)
        {
            // Matching ignores case. Anything else, including "Normal" as written by the Font
            // overload, becomes Regular, and a null style throws.
            switch (style.ToLower())
            {
                case "bold":
                    return FontStyle.Bold;
                case "italic":
                    return FontStyle.Italic;
                default:
                    return FontStyle.Regular;
            }
        }

        public static string GetFontStyle(Font font)
        {
            // Bold is checked first, so a bold italic font is saved as "Bold" and loads back as
            // bold only.
            if (font.Bold)
                return "Bold";
            else if (font.Italic)
                return "Italic";
            else
                return "Normal";
        }

        public static float GetOrientationDegrees(FrmLauncher.OrientationEnum orientation)
        {
            // Angles are in degrees with Horizontal as 0, and each pair differs only in sign:
            // VerticalLeft is -90 and VerticalRight is 90, DiagonalUp is -45 and DiagonalDown is
            // 45. Any other value falls back to 0.
            switch (orientation)
            {
                case FrmLauncher.OrientationEnum.Horizontal:
                    return 0;
                case FrmLauncher.OrientationEnum.VerticalLeft:
                    return -90;
                case FrmLauncher.OrientationEnum.VerticalRight:
                    return 90;
                case FrmLauncher.OrientationEnum.DiagonalUp:
                    return -45;
                case FrmLauncher.OrientationEnum.DiagonalDown:
                    return 45;
                default:
                    return 0;
            }
        }

        public static void FindTarget(string run)
        {
            try
            {
                // A run starting with "http" in any letter case is handed to the shell as a URL.
                // Everything else opens a new Explorer window with the item selected; for example,
                // C:\Apps\tool.exe gives /N,C:\Apps,/select,C:\Apps\tool.exe.
                if (run.ToUpper().StartsWith("HTTP"))
                {
                    Process.Start(run);
                }
                else
                {
                    Process.Start("EXPLORER.EXE", @"/N," + Path.GetDirectoryName(run) + @",/select," + run);
                }
            }
            catch (Exception)
            {
                // Any failure, such as a malformed path, ends in a warning box owned by the main
                // form instead of an exception.
                MessageBox.Show(FrmLauncher.Me, ResText.CantFindTarget, ResText.FindTarget, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #region Ping function
        public static void WritePing()
        {
        }

        public static void IsPingInTime()
        {
        }
        #endregion Ping function

        public static string GetCultureInfoName(string language)
        {
            // The code is lowercased, and anything after the first two characters is uppercased
            // behind a hyphen: "ENUS" gives "en-US", while "EN" gives "en".
            string name = language.ToLower();
            if (name.Length > 2)
                name = name.Substring(0, 2) + "-" + name.Substring(2).ToUpper();
            return name;
        }
    }



    /// <summary>
    /// ToString returns Value, so a ComboBox holding these items displays the text while the code
    /// works with the Id.
    /// </summary>
    public class ListItem
    {
        private int _Id;
        private string _Value;

        public static int GetListIndex(ref ComboBox ComboBox, int id)
        {
            // Every item must be a ListItem or the cast throws; the result is the first matching
            // index, or -1.
            for (int i = 0; i < ComboBox.Items.Count; i++)
            {
                if (((ListItem)ComboBox.Items[i]).Id == id)
                {
                    return i;
                }
            }
            return -1;
        }
        public static void SelectId(ref ComboBox ComboBox, int id)
        {
            // The loop does not stop at a match, so with duplicate Ids the last one ends up
            // selected; with no match the selection is unchanged.
            for (int i = 0; i < ComboBox.Items.Count; i++)
            {
                if (((ListItem)ComboBox.Items[i]).Id == id)
                {
                    ComboBox.SelectedIndex = i;
                }
            }
        }

        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }
        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        public ListItem(int id, string value)
        {
            this.Id = id;
            this.Value = value;
        }

        public override string ToString()
        {
            return Value;
        }
    }
}
