/*
 * Loads, queries and saves the launcher's configuration DataSet, which is kept as one static
 * instance that every method here reaches through the lazy configDS property. The first access
 * picks one of two XML files, an exe-side one or a user-side one, reads it and records that path
 * in mFilePath, which SaveDS later writes back to. The lookup helpers filter the Tab, Icon and
 * Plugin tables with DataTable.Select expressions. SaveSeparator and AddPlugin only change rows in
 * memory, and nothing reaches disk until SaveDS. Reset drops the cached DataSet and row, so the
 * next access reads the file again.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SLauncher.DataSets;

namespace SLauncher.Classes
{
    class DBTools
    {

        /// <summary>
        /// Lazily filled by the configDS getter; null means nothing has been loaded yet.
        /// </summary>
        private static ConfigDS _configDS = null;

        private static ConfigDS.ConfigRow _configRow;
        public static ConfigDS configDS
        {
            get
            {
                if (_configDS == null)
                {
                    _configDS = new ConfigDS();
                    // The exe-side file wins only when its first Config row has ConfigOnExe set to
                    // true; a null or false flag falls through to the user-side file.
                    if (File.Exists(FrmLauncher.ConfigPathFullExe))
                    {
                        _configDS.ReadXml(FrmLauncher.ConfigPathFullExe);
                        // configDS here re-enters this getter, which returns _configDS at once
                        // because it was just assigned; Rows[0] throws if the Config table is
                        // empty.
                        if (!((ConfigDS.ConfigRow)configDS.Config.Rows[0]).IsConfigOnExeNull() && ((ConfigDS.ConfigRow)configDS.Config.Rows[0]).ConfigOnExe)
                        {
                            mFilePath = FrmLauncher.ConfigPathFullExe;
                            return _configDS;
                        }
                    }
                    if (File.Exists(FrmLauncher.ConfigPathFull))
                    {
                        _configDS = new ConfigDS();
                        _configDS.ReadXml(FrmLauncher.ConfigPathFull);
                        // The user-side file is used when its own flag is null or false; if it
                        // says true and the exe-side file did not qualify, loading falls through
                        // to the copy step below.
                        if (((ConfigDS.ConfigRow)configDS.Config.Rows[0]).IsConfigOnExeNull() || !((ConfigDS.ConfigRow)configDS.Config.Rows[0]).ConfigOnExe)
                        {
                            mFilePath = FrmLauncher.ConfigPathFull;
                            return _configDS;
                        }
                    }
                    // Fallback path: the user-side directory is created if needed, and an existing
                    // exe-side file overwrites the user-side file. For example, an exe file with
                    // ConfigOnExe false and no user file yet ends up copied and then loaded from
                    // the user path.
                    if (!Directory.Exists(FrmLauncher.ConfigPath)) Directory.CreateDirectory(FrmLauncher.ConfigPath);
                    if (File.Exists(FrmLauncher.ConfigPathFullExe))
                    {
                        File.Copy(FrmLauncher.ConfigPathFullExe, FrmLauncher.ConfigPathFull, true);
                    }
                    // If neither file exists this throws. A fresh DataSet again, as one of the
                    // files may already have been read into the old one.
                    mFilePath = FrmLauncher.ConfigPathFull;
                    _configDS = new ConfigDS();
                    _configDS.ReadXml(FrmLauncher.ConfigPathFull);
                }
                return _configDS;
            }
            // Assigning does not change mFilePath or the cached configRow.
            set { _configDS = value; }
        }

        public static ConfigDS.ConfigRow configRow
        {
            get
            {
                // Cached separately from the DataSet; Reset clears both.
                if (_configRow == null)
                    _configRow = (ConfigDS.ConfigRow)configDS.Config.Rows[0];
                return _configRow;
            }
            set { _configRow = value; }
        }

        /// <summary>
        /// Unsaved in-memory changes are discarded, and the next configDS access repeats the file
        /// selection.
        /// </summary>
        public static void Reset() { _configDS = null; _configRow = null; }

        public static ConfigDS.TabRow GetTabRow(int tab_Id)
        {
            // Throws IndexOutOfRangeException when no tab has that Id, unlike the plugin lookups,
            // which return a fallback value.
            return (ConfigDS.TabRow)configDS.Tab.Select("Id = " + tab_Id)[0];
        }

        public static ConfigDS.IconRow GetIconRow(int tab_Id, int icon_Id)
        {
            // Icon Ids are matched together with the tab Id, so the same icon Id can occur in
            // different tabs.
            return (ConfigDS.IconRow)configDS.Icon.Select("TabID = " + tab_Id + " AND Id = " + icon_Id)[0];
        }

        public static void SaveSeparator(ConfigDS.IconRow iconRow, FrmLauncher.sIcon icon)
        {
            FrmLauncher.sSeparator separator = icon.Separator;
            // A separator with no font or with blank text is not saved, and any separator row it
            // already has is left unchanged.
            if (separator.SeparatorFont != null && separator.Desc != null && separator.Desc.Trim() != "")
            {
                ConfigDS.SeparatorRow separatorRow = iconRow.SeparatorRow;
                bool newSeparatorRow = separatorRow == null;
                // An existing row is updated in place. A new row gets every field set before it is
                // added to the table, and then the icon row is linked to it.
                if (newSeparatorRow)
                    separatorRow = configDS.Separator.NewSeparatorRow();

                separatorRow.Desc = separator.Desc;
                separatorRow.DescOrientation = (byte)separator.DescOrientation;
                separatorRow.DescX = separator.DescX;
                separatorRow.DescY = separator.DescY;
                separatorRow.FontName = separator.SeparatorFont.Name;
                // Colors are stored as ARGB integers, and the style is stored as the "Bold",
                // "Italic" or "Normal" text from Tools.GetFontStyle(Font).
                separatorRow.FontColor = separator.FontColor.ToArgb();
                separatorRow.FontOuterColor = separator.FontOuterColor.ToArgb();
                separatorRow.FontSize = separator.SeparatorFont.Size;
                separatorRow.FontStyle = Tools.GetFontStyle(separator.SeparatorFont);
                if (newSeparatorRow)
                {
                    configDS.Separator.AddSeparatorRow(separatorRow);
                    iconRow.SeparatorRow = separatorRow;
                }
            }
        }

        public static string GetPluginPath(int id)
        {
            // An unknown Id yields an empty string rather than an exception.
            ConfigDS.PluginRow[] rows = (ConfigDS.PluginRow[])configDS.Plugin.Select("Id = " + id);
            if (rows.Length > 0)
            {
                return rows[0].Path;
            }
            else
            {
                return "";
            }
        }

        public static ListItem[] GetPluginsList(FrmLauncher.PluginType pluginType)
        {
            List<ListItem> list = new List<ListItem>();
            // The enum is compared by its byte value, the same way AddPlugin stores it; with no
            // match the result is an empty array.
            ConfigDS.PluginRow[] rows = (ConfigDS.PluginRow[])configDS.Plugin.Select("PluginType = " + (byte)pluginType);
            foreach (ConfigDS.PluginRow pluginRow in rows)
            {
                list.Add(new ListItem(pluginRow.Id, pluginRow.Path));
            }
            return list.ToArray();
        }

        public static ListItem GetPluginListItem(int id)
        {
            ConfigDS.PluginRow[] rows = (ConfigDS.PluginRow[])configDS.Plugin.Select("Id = " + id);
            if (rows.Length > 0)
            {
                return new ListItem(rows[0].Id, rows[0].Path);
            }
            else
            {
                // (-1, "") is returned when no plugin has the Id.
                return new ListItem(-1, "");
            }
        }

        public static ConfigDS.PluginRow GetPluginRow(int id)
        {
            ConfigDS.PluginRow[] rows = (ConfigDS.PluginRow[])configDS.Plugin.Select("Id = " + id);
            if (rows.Length > 0)
            {
                return rows[0];
            }
            else
            {
                return null;
            }
        }

        public static int AddPlugin(FrmLauncher.PluginType pluginType, string path)
        {
            ConfigDS.PluginRow pluginRow = configDS.Plugin.NewPluginRow();
            pluginRow.PluginType = (byte)pluginType;
            pluginRow.Path = path;
            configDS.Plugin.AddPluginRow(pluginRow);
            // Id is read only after the row has joined the table, so it is the value the row holds
            // once added.
            return pluginRow.Id;
        }

        /// <summary>
        /// configDS is evaluated before mFilePath, so calling this before any load still reads the
        /// file first and sets the path to write to.
        /// </summary>
        public static void SaveDS() { configDS.WriteXml(mFilePath); }

        /// <summary>
        /// Set only by the configDS getter to the file that was loaded; SaveDS writes to it.
        /// </summary>
        public static string mFilePath = null;

    } // class DBTools
} //namespace SLauncher.Classes
