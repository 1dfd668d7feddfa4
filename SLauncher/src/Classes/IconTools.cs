using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SLauncher.Classes
{
    public enum IconSize
    {
        Large,
        Small
    }

    /// <summary>
    /// Turns the paths that items and tabs keep into images: image files, "file,index" icon
    /// references, exe/dll icons, folders, shortcuts, web addresses and the pseudo-paths Default,
    /// Separator, PLAYER[,n] and the player command names, each with its own built-in image.
    /// LoadIcon never returns null: whatever cannot be read gives the default image.
    /// </summary>
    public static class IconTools
    {
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        private static extern int ExtractIconEx(string lpszFile, int nIconIndex, IntPtr[] phiconLarge, IntPtr[] phiconSmall, int nIcons);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        private static readonly string[] imageExtensions = { ".PNG", ".BMP", ".JPG", ".JPEG", ".GIF" };
        private static readonly string[] playListExtensions = { ".PLS", ".M3U", ".M3U8" };

        /// <summary>
        /// The path the last LoadIcon took its image from: a shortcut's icon location, or the path
        /// itself.
        /// </summary>
        public static string newIconPath = "";

        public static Image LoadIcon(string path)
        {
            newIconPath = path;
            try
            {
                string upper = path.ToUpper();
                if (upper == "DEFAULT" || upper == "")
                    return ImageDefault();
                if (upper == "SEPARATOR")
                    return ImageDefaultSeparator();
                if (upper == "PLAYER" || upper.StartsWith("PLAYER,") || Enum.IsDefined(typeof(FrmLauncher.PlayerEnum), path))
                    return Placeholder(path.Split(',')[0].ToUpper());
                if (upper.Contains("://") || upper.StartsWith("HTTP"))
                    return Placeholder("HTTP");
                if (Directory.Exists(path))
                    return Placeholder("FOLDER");
                if (upper.EndsWith(".LNK") && File.Exists(path))
                {
                    string iconPath = Shortcuts.GetIconPath(path);
                    Image image = LoadIcon(iconPath);
                    newIconPath = iconPath;
                    return image;
                }
                int comma = path.LastIndexOf(',');
                int index = 0;
                if (comma > 0 && int.TryParse(path.Substring(comma + 1), out index))
                    path = path.Substring(0, comma);
                else
                    index = 0;
                string ext = Path.GetExtension(path).ToUpper();
                if (Array.IndexOf(imageExtensions, ext) >= 0)
                    using (FileStream stream = File.OpenRead(path))
                        return new Bitmap(Image.FromStream(stream));
                if (ext == ".ICO")
                    using (Icon icon = new Icon(path, 32, 32))
                        return icon.ToBitmap();
                if (Array.IndexOf(playListExtensions, ext) >= 0)
                    return Placeholder("PLAYER");
                Icon fileIcon = ExtractIcon(path, IconSize.Large, index);
                if (fileIcon != null)
                    return fileIcon.ToBitmap();
            }
            catch (Exception) { }
            return ImageDefault();
        }

        public static ListViewItem[] LoadIcons(string[] paths, ref ImageList imageList)
        {
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (string path in paths)
                items.AddRange(LoadIcons(path, ref imageList));
            return items.ToArray();
        }

        /// <summary>
        /// One candidate for each icon inside an exe, dll or icl file (Tag "file,index"), else one
        /// candidate for the path itself.
        /// </summary>
        public static ListViewItem[] LoadIcons(string path, ref ImageList imageList)
        {
            List<ListViewItem> items = new List<ListViewItem>();
            int count = 0;
            if (File.Exists(path) && !path.ToUpper().EndsWith(".ICO"))
                count = ExtractIconEx(path, -1, null, null, 0);
            for (int i = 0; i < count; i++)
            {
                Icon icon = ExtractIcon(path, IconSize.Large, i);
                if (icon != null)
                    items.Add(AddImage(ref imageList, icon.ToBitmap(), path + "," + i));
            }
            if (items.Count == 0)
                items.Add(AddImage(ref imageList, LoadIcon(path), path));
            return items.ToArray();
        }

        private static ListViewItem AddImage(ref ImageList imageList, Image image, string path)
        {
            ListViewItem item = new ListViewItem();
            item.ImageIndex = imageList.Images.Count;
            item.Tag = path;
            imageList.Images.Add(image);
            return item;
        }

        /// <summary>
        /// The icon inside the file, else the default image as an icon.
        /// </summary>
        public static Icon IconFromFile(string file, IconSize size, int index)
        {
            Icon icon = ExtractIcon(file, size, index);
            if (icon == null)
            {
                int side = size == IconSize.Small ? 16 : 32;
                icon = Icon.FromHandle(new Bitmap(ImageDefault(), side, side).GetHicon());
            }
            return icon;
        }

        /// <summary>
        /// The icon that the file type's DefaultIcon registry entry names, or null.
        /// </summary>
        public static Icon IconFromExtension(string ext, IconSize size)
        {
            try
            {
                string progId = (string)Registry.ClassesRoot.OpenSubKey(ext).GetValue("");
                string location = (string)Registry.ClassesRoot.OpenSubKey(progId + "\\DefaultIcon").GetValue("");
                int comma = location.LastIndexOf(',');
                if (comma < 0)
                    return ExtractIcon(location, size, 0);
                return ExtractIcon(location.Substring(0, comma), size, int.Parse(location.Substring(comma + 1)));
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static Icon ExtractIcon(string file, IconSize size, int index)
        {
            IntPtr[] large = new IntPtr[1];
            IntPtr[] small = new IntPtr[1];
            if (ExtractIconEx(file, index, large, small, 1) == 0)
                return null;
            IntPtr handle = size == IconSize.Small ? small[0] : large[0];
            if (handle == IntPtr.Zero)
                return null;
            Icon icon = (Icon)Icon.FromHandle(handle).Clone();
            DestroyIcon(large[0]);
            DestroyIcon(small[0]);
            return icon;
        }

        public static Image ImageDefault()
        {
            return Placeholder("DEFAULT");
        }

        public static Image ImageDefaultSeparator()
        {
            return Placeholder("SEPARATOR");
        }

        /// <summary>
        /// Folders and playlist files are lists for the audio plug-in.
        /// </summary>
        public static bool IsPlayList(string run)
        {
            return Directory.Exists(run) || Array.IndexOf(playListExtensions, Path.GetExtension(run).ToUpper()) >= 0;
        }

        /// <summary>
        /// Stores the pressed keys as the item's hotkey and returns their description.
        /// </summary>
        public static string SetIconKey(short tabIndex, int iconIndex, Keys keyData)
        {
            string desc = new KeysConverter().ConvertToString(keyData);
            FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].Key = (int)keyData;
            FrmLauncher.Me.tabs[tabIndex].Icons[iconIndex].KeyDesc = desc;
            return desc;
        }

        /// <summary>
        /// Draws the built-in 32 x 32 image of a pseudo-path.
        /// </summary>
        private static Image Placeholder(string name)
        {
            Bitmap bitmap = new Bitmap(32, 32, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (Brush fill = new SolidBrush(Color.FromArgb(230, 245, 245, 245)))
            using (Pen pen = new Pen(Color.FromArgb(255, 60, 80, 120), 2))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                if (name == "SEPARATOR")
                {
                    g.FillRectangle(fill, 14, 2, 4, 28);
                    g.DrawLine(pen, 16, 2, 16, 30);
                    return bitmap;
                }
                g.FillRectangle(fill, 2, 2, 28, 28);
                g.DrawRectangle(pen, 2, 2, 28, 28);
                switch (name)
                {
                    case "FOLDER":
                        g.DrawPolygon(pen, new PointF[] { new PointF(7, 10), new PointF(13, 10), new PointF(15, 13), new PointF(25, 13), new PointF(25, 23), new PointF(7, 23) });
                        break;
                    case "HTTP":
                        g.DrawEllipse(pen, 8, 8, 16, 16);
                        g.DrawLine(pen, 8, 16, 24, 16);
                        g.DrawEllipse(pen, 12, 8, 8, 16);
                        break;
                    case "PLAYER":
                        g.DrawEllipse(pen, 9, 18, 6, 5);
                        g.DrawLine(pen, 15, 20, 15, 8);
                        g.DrawLine(pen, 15, 8, 22, 11);
                        break;
                    case "PREVIOUS":
                        g.DrawPolygon(pen, new PointF[] { new PointF(16, 9), new PointF(16, 23), new PointF(8, 16) });
                        g.DrawPolygon(pen, new PointF[] { new PointF(24, 9), new PointF(24, 23), new PointF(16, 16) });
                        break;
                    case "NEXT":
                        g.DrawPolygon(pen, new PointF[] { new PointF(8, 9), new PointF(8, 23), new PointF(16, 16) });
                        g.DrawPolygon(pen, new PointF[] { new PointF(16, 9), new PointF(16, 23), new PointF(24, 16) });
                        break;
                    case "PAUSE":
                        g.DrawRectangle(pen, 10, 9, 4, 14);
                        g.DrawRectangle(pen, 18, 9, 4, 14);
                        break;
                    case "STOP":
                        g.DrawRectangle(pen, 10, 10, 12, 12);
                        break;
                    case "REMOVE":
                        g.DrawLine(pen, 10, 10, 22, 22);
                        g.DrawLine(pen, 22, 10, 10, 22);
                        break;
                    case "NOWPLAYING":
                        g.DrawLine(pen, 9, 11, 23, 11);
                        g.DrawLine(pen, 9, 16, 23, 16);
                        g.DrawLine(pen, 9, 21, 18, 21);
                        break;
                    case "VOLUME":
                    case "VOLUMESONG":
                        g.DrawPolygon(pen, new PointF[] { new PointF(8, 13), new PointF(12, 13), new PointF(17, 8), new PointF(17, 24), new PointF(12, 19), new PointF(8, 19) });
                        g.DrawArc(pen, 15, 11, 8, 10, -60, 120);
                        if (name == "VOLUMESONG")
                            g.DrawArc(pen, 15, 7, 12, 18, -60, 120);
                        break;
                    case "POSITION":
                        g.DrawLine(pen, 7, 16, 25, 16);
                        g.DrawEllipse(pen, 13, 13, 6, 6);
                        break;
                    default:
                        g.DrawRectangle(pen, 9, 9, 14, 14);
                        break;
                }
            }
            return bitmap;
        }
    }
}
