using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using SLauncher.Classes;
using SLauncher.DataSets;
using SLauncher.Languages;
using Xunit;

namespace SLauncher.Tests
{
    /// <summary>
    /// The context menus, the input box, About and the mini browser, driven through the bar's own
    /// mouse handlers as a right-click drives them.
    /// </summary>
    public class MenuTests
    {
        static object Get(FrmLauncher form, string name)
        {
            return typeof(FrmLauncher).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        static void Mouse(FrmLauncher form, string handler, MouseButtons button, int x, int y)
        {
            typeof(FrmLauncher).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(form, new object[] { form, new MouseEventArgs(button, 1, x, y, 0) });
        }

        static FrmLauncher Open(Launcher launcher)
        {
            FrmLauncher form = launcher.Loaded();
            Ui.Call(() => form.ShowForm());
            return Ui.WaitFor(() => form.AnimForm == FrmLauncher.AnimFormEnum.StopedShow ? form : null);
        }

        /// <summary>
        /// Presses and releases the button at bar coordinates (x, y from the bar's top as drawn);
        /// a right-click leaves its menu open and returns it.
        /// </summary>
        static ContextMenu Click(FrmLauncher form, MouseButtons button, int x, int y, string menu)
        {
            Ui.Call(() => typeof(FrmLauncher).GetField("emMenu", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, false));
            Ui.Post(() =>
            {
                int wx = x + (int)(float)Get(form, "animX"), wy = y + (int)(float)Get(form, "animY");
                Mouse(form, "FrmMouseDown", button, wx, wy);
                Mouse(form, "FrmMouseUp", button, wx, wy);
            });
            if (menu == null) return null;
            return Ui.WaitFor(() => (bool)Get(form, "emMenu") ? (ContextMenu)Get(form, menu) : null);
        }

        static ContextMenu RightClickTab(FrmLauncher form, int tab)
        {
            return Click(form, MouseButtons.Right, form.tabs[tab].X + 5, (int)Get(form, "tabBaseY") + 5, "menuTab");
        }

        static ContextMenu RightClickItem(FrmLauncher form, int item)
        {
            return Click(form, MouseButtons.Right, (int)form.tabs[form.tabIndex].Icons[item].X + 2, (int)(float)Get(form, "iconsY") + 2, "menuIcon");
        }

        static string[] Labels(ContextMenu menu)
        {
            return Ui.Call(() => menu.MenuItems.Cast<MenuItem>().Select(m => m.Text.Replace("&", "")).ToArray());
        }

        /// <summary>
        /// Closes the menu and picks the entry as the menu does on release.
        /// </summary>
        static void Pick(ContextMenu menu, string label)
        {
            MenuItem item = Ui.Call(() => menu.MenuItems.Cast<MenuItem>().First(m => m.Text == "&" + label));
            Ui.Call(() => typeof(ContextMenu).GetMethod("Hide", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, null));
            Ui.Post(() => item.PerformClick());
        }

        static void Type(string text, string button)
        {
            Forms.InputText input = Ui.OpenForm<Forms.InputText>();
            Ui.Call(() =>
            {
                input.Controls.OfType<TextBox>().First().Text = text;
                input.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
            });
            Ui.WaitFor(() => Application.OpenForms.OfType<Forms.InputText>().Any() ? null : "closed");
        }

        [Fact]
        public void TabMenuRenamesAndRemovesTabsAndKeepsTheLastOne()
        {
            using (Launcher launcher = new Launcher())
            {
                launcher.Start();
                launcher.ChooseLanguage();
                FrmLauncher form = Open(launcher);

                Pick(RightClickTab(form, 1), ResText.RenameTab);
                Type("Tools", "Cancel");
                Assert.Equal("Applications", launcher.Saved().Tab.Select("Id = 1")[0]["Description"]);
                Pick(RightClickTab(form, 1), ResText.RenameTab);
                Type("Tools", "Ok");
                // The input box is gone from the open forms before InputBox returns.
                Ui.WaitFor(() => form.tabs[1].Desc == "Tools" ? "" : null);
                Assert.Equal("Tools", launcher.Saved().Tab.Select("Id = 1")[0]["Description"]);

                Pick(RightClickTab(form, 0), ResText.RemoveTab);
                Ui.Answer("No");
                Assert.Equal(2, launcher.Saved().Tab.Count);
                Pick(RightClickTab(form, 0), ResText.RemoveTab);
                Ui.Answer("Yes");
                ConfigDS saved = Ui.WaitFor(() => launcher.Saved().Tab.Count == 1 ? launcher.Saved() : null);
                Assert.Equal("Tools", saved.Tab[0].Description);
                Assert.Equal(0, saved.Tab[0].Id);

                Pick(RightClickTab(form, 0), ResText.RemoveTab);
                Assert.Equal(ResText.RemoveTab, Ui.Answer("OK"));
                Assert.Equal(1, Ui.Call(() => form.tabs.Length));
            }
        }

        [Theory]
        [InlineData(0, 1, "Applications")]
        [InlineData(1, 0, "Internet")]
        public void RemoveTabClosesTheGapAndRenumbersTabsAndRows(int removed, int kept, string desc)
        {
            using (Launcher launcher = new Launcher())
            {
                launcher.Start();
                launcher.ChooseLanguage();
                FrmLauncher form = launcher.Loaded();
                int icons = Ui.Call(() => form.tabs[kept].IconCount);
                int x = Ui.Call(() => form.tabs[0].X);

                Ui.Call(() => form.RemoveTab(removed));

                Assert.Equal(1, Ui.Call(() => form.tabs.Length));
                Assert.Equal(0, Ui.Call(() => form.tabs[0].Id));
                Assert.Equal(x, Ui.Call(() => form.tabs[0].X));
                ConfigDS saved = launcher.Saved();
                Assert.Equal(desc, saved.Tab[0].Description);
                Assert.Equal(0, saved.Tab[0].Id);
                Assert.Equal(x, saved.Tab[0].TabX);
                Assert.Equal(icons, saved.Icon.Select("TabID = 0").Length);
                Assert.Equal(icons, saved.Icon.Count);
            }
        }

        [Theory]
        [InlineData(FrmLauncher.IconTypeEnum.Application, FrmLauncher.TabTypeEnum.Normal, false, "Rename Remove FindTarget")]
        [InlineData(FrmLauncher.IconTypeEnum.Application, FrmLauncher.TabTypeEnum.Normal, true, "Rename Remove FindTarget - BrowseFolder")]
        [InlineData(FrmLauncher.IconTypeEnum.Application, FrmLauncher.TabTypeEnum.Player, true, "Rename Remove FindTarget - Random Repeat RefreshPlayList")]
        [InlineData(FrmLauncher.IconTypeEnum.Separator, FrmLauncher.TabTypeEnum.Normal, false, "Remove")]
        [InlineData(FrmLauncher.IconTypeEnum.Player, FrmLauncher.TabTypeEnum.Player, false, "Rename Remove")]
        [InlineData(FrmLauncher.IconTypeEnum.Plugin, FrmLauncher.TabTypeEnum.Normal, false, "Rename Remove")]
        public void ItemMenuHoldsTheEntriesOfItsType(FrmLauncher.IconTypeEnum type, FrmLauncher.TabTypeEnum tab, bool folder, string entries)
        {
            using (Launcher launcher = new Launcher())
            {
                launcher.Start();
                launcher.ChooseLanguage();
                FrmLauncher form = Open(launcher);
                Ui.Call(() =>
                {
                    form.tabs[form.tabIndex].TabType = tab;
                    form.tabs[form.tabIndex].Icons[0].IconType = type;
                    form.tabs[form.tabIndex].Icons[0].Folder = folder;
                    form.tabs[form.tabIndex].Icons[0].Run = folder ? launcher.Folder : "calc.exe";
                });

                ContextMenu menu = RightClickItem(form, 0);
                string[] labels = Labels(menu);
                Ui.Call(() => typeof(ContextMenu).GetMethod("Hide", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, null));

                string[] middle = entries.Split(' ').Select(k => k == "-" ? "-" : (string)typeof(ResText).GetProperty(k, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(null)).ToArray();
                Assert.Equal(new[] { ResText.Properties, "-" }.Concat(middle).Concat(new[] { "-", ResText.AddNewItem, ResText.AddSeparator, "-", ResText.LockIcons }), labels);
            }
        }

        [Fact]
        public void ItemMenuRemovesALinkedItemWithItsShortcutAndIsRefusedWhileItsPropertiesAreOpen()
        {
            using (Launcher launcher = new Launcher())
            {
                launcher.Start();
                launcher.ChooseLanguage();
                FrmLauncher form = Open(launcher);
                string link = launcher.Folder + "Calc.lnk";
                File.WriteAllText(link, "");
                Ui.Call(() =>
                {
                    form.tabs[form.tabIndex].LinkFolder = launcher.Folder;
                    form.tabs[form.tabIndex].Icons[0].LinkPath = link;
                    form.frmIconConfigOn = true;
                });
                int count = Ui.Call(() => form.tabs[form.tabIndex].IconCount);

                Pick(RightClickItem(form, 0), ResText.Remove);
                Assert.Equal(ResText.RemoveItem, Ui.Answer("OK"));
                Assert.Equal(count, Ui.Call(() => form.tabs[form.tabIndex].IconCount));

                Ui.Call(() => form.frmIconConfigOn = false);
                Pick(RightClickItem(form, 0), ResText.Remove);
                Assert.Equal(ResText.RemoveItem, Ui.Answer("OK"));
                Ui.WaitFor(() => form.tabs[form.tabIndex].IconCount == count - 1 ? "removed" : null);
                Assert.False(File.Exists(link));
                Assert.Equal(count - 1, launcher.Saved().Icon.Select("TabID = " + Ui.Call(() => form.tabIndex)).Length);
            }
        }

        static Control App(Forms.IconConfig window, string name)
        {
            return window.Controls.Find(name, true).First(c => c.Parent is UserControls.IconApp);
        }

        /// <summary>
        /// Add New Item on a Quick Launch tab: the new item gets a shortcut in the folder, so
        /// selecting the tab keeps it and the window edits it, not the next one.
        /// </summary>
        [Fact]
        public void AddNewItemOnALinkTabEditsTheNewItemAndKeepsItWithItsShortcut()
        {
            using (Launcher launcher = new Launcher())
            {
                string links = launcher.Folder + "Quick Launch/", script = launcher.Folder + "tool.sh";
                Directory.CreateDirectory(links);
                Shortcuts.CreateShortcut(links + "Blue Tool.lnk", "/bin/true");
                Shortcuts.CreateShortcut(links + "Red Tool.lnk", "/bin/false");
                File.WriteAllText(script, "#!/bin/sh\ntouch '" + launcher.Folder + "ran'\n");
                System.Diagnostics.Process.Start("chmod", "+x " + script).WaitForExit();
                launcher.Start();
                launcher.ChooseLanguage();
                FrmLauncher form = Open(launcher);
                short tab = Ui.Call(() => form.tabIndex);
                Ui.Call(() =>
                {
                    form.tabs[tab].TabType = FrmLauncher.TabTypeEnum.QuickLaunch;
                    form.tabs[tab].LinkFolder = links;
                    DBTools.GetTabRow(tab).TabType = (byte)FrmLauncher.TabTypeEnum.QuickLaunch;
                    DBTools.GetTabRow(tab).LinkFolder = links;
                    form.SelectTab(tab);
                });
                Func<string[]> descs = () => Ui.Call(() => form.tabs[tab].Icons.Select(i => i.Desc).ToArray());
                Func<Forms.IconConfig> addNew = () =>
                {
                    int blue = Array.IndexOf(descs(), "Blue Tool");
                    int x = Ui.Call(() => (int)form.tabs[tab].Icons[blue].X + form.tabs[tab].IconSize - 2);
                    Pick(Click(form, MouseButtons.Right, x, Ui.Call(() => (int)(float)Get(form, "iconsY") + 2), "menuIcon"), ResText.AddNewItem);
                    return Ui.OpenForm<Forms.IconConfig>();
                };

                Forms.IconConfig window = addNew();
                Ui.Call(() =>
                {
                    Assert.Equal("", App(window, "textDescription").Text);
                    Assert.Equal("", App(window, "textRun").Text);
                    ((Button)window.Controls.Find("butCancel", true)[0]).PerformClick();
                });
                Assert.Equal(new[] { "Blue Tool", "Red Tool" }, descs().OrderBy(d => d));
                Assert.Equal(new[] { "Blue Tool.lnk", "Red Tool.lnk" }, Directory.GetFiles(links).Select(Path.GetFileName).OrderBy(f => f));

                window = addNew();
                Ui.Call(() =>
                {
                    App(window, "textDescription").Text = "Tool";
                    App(window, "textRun").Text = script;
                    ((Button)window.Controls.Find("butOK", true)[0]).PerformClick();
                });
                Ui.Call(() => { form.SelectTab((short)(1 - tab)); form.SelectTab(tab); });
                string[] kept = descs();
                Assert.Equal(3, kept.Length);
                Assert.Equal("Tool", kept[Array.IndexOf(kept, "Blue Tool") + 1]);
                Assert.Equal(3, Directory.GetFiles(links).Length);

                Ui.Call(() => form.Dispose());
                launcher.Start();
                form = Open(launcher);
                Ui.Call(() => form.SelectTab(tab));
                Assert.Equal(kept, descs());
                int item = Array.IndexOf(kept, "Tool");
                Click(form, MouseButtons.Left, Ui.Call(() => (int)form.tabs[tab].Icons[item].X + 2), Ui.Call(() => (int)(float)Get(form, "iconsY") + 2), null);
                Ui.WaitFor(() => File.Exists(launcher.Folder + "ran") ? "ran" : null);
            }
        }

        [Fact]
        public void BarMenuLockSurvivesARestartAndAboutShowsTheVersion()
        {
            using (Launcher launcher = new Launcher())
            {
                launcher.Start();
                launcher.ChooseLanguage();
                FrmLauncher form = Open(launcher);
                int empty = Ui.Call(() => form.tabs[form.tabIndex].Skins[0].Width + (int)form.tabs[form.tabIndex].Icons.Max(i => i.X) + 60);
                int y = Ui.Call(() => (int)(float)Get(form, "iconsY") + 2);

                Pick(Click(form, MouseButtons.Right, empty, y, "menuLauncher"), ResText.LockTabs);
                Ui.WaitFor(() => form.menuLockTabs.Checked ? "checked" : null);
                Assert.True(launcher.Saved().Config[0].LockTabs);

                Pick(Click(form, MouseButtons.Right, empty, y, "menuLauncher"), ResText.About);
                Forms.About about = Ui.OpenForm<Forms.About>();
                Assert.Contains(Ui.Call(() => about.Controls.OfType<Label>().Select(l => l.Text).ToArray()), t => t == FrmLauncher.versionDesc);
                Ui.Call(() => about.Close());

                Ui.Call(() => form.Dispose());
                launcher.Start();
                FrmLauncher again = launcher.Loaded();
                Assert.True(Ui.Call(() => again.menuLockTabs.Checked));
                Assert.False(Ui.Call(() => again.menuLockForm.Checked));
            }
        }

        [Fact]
        public void FolderItemOpensTheMiniBrowserWhichListsTheFolderAndClosesOnEscape()
        {
            using (Launcher launcher = new Launcher())
            {
                Directory.CreateDirectory(launcher.Folder + "docs/sub/deeper");
                File.WriteAllText(launcher.Folder + "docs/sub/a.txt", "");
                launcher.Start();
                launcher.ChooseLanguage();
                FrmLauncher form = Open(launcher);
                Ui.Call(() =>
                {
                    form.tabs[form.tabIndex].Icons[0].Run = launcher.Folder + "docs";
                    form.tabs[form.tabIndex].Icons[0].Folder = true;
                });

                Pick(RightClickItem(form, 0), ResText.BrowseFolder);
                Ui.WaitFor(() => form.tabs[form.tabIndex].Icons[0].FolderBrowse ? "on" : null);
                Assert.True(launcher.Saved().Icon.Select("TabID = " + Ui.Call(() => form.tabIndex) + " AND Id = 0")[0]["FolderBrowse"].Equals(true));

                Click(form, MouseButtons.Left, Ui.Call(() => (int)form.tabs[form.tabIndex].Icons[0].X + 2), Ui.Call(() => (int)(float)Get(form, "iconsY") + 2), null);
                Forms.MiniBrowser browser = Ui.OpenForm<Forms.MiniBrowser>();
                Assert.True(Ui.Call(() => form.stayOpen));
                TreeView tree = Ui.Call(() => browser.Controls.Find("treeView", true).OfType<TreeView>().First());
                ListView list = Ui.Call(() => browser.Controls.Find("listView", true).OfType<ListView>().First());
                Ui.Call(() => tree.SelectedNode = tree.Nodes[0].Nodes[0]);
                Assert.Equal("deeper", Ui.Call(() => tree.Nodes[0].Nodes[0].Nodes[0].Text));
                Assert.Equal(new[] { "a.txt" }, Ui.Call(() => list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray()));
                Assert.Equal("a.txt", Ui.Call(() => list.Items[0].ImageKey == ".TXT" && list.SmallImageList.Images.ContainsKey(".TXT") ? "a.txt" : null));

                Ui.Call(() => typeof(Forms.MiniBrowser).GetMethod("FolderBrowse_KeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(browser, new object[] { browser, new KeyPressEventArgs((char)Keys.Escape) }));
                Assert.True(Ui.Call(() => browser.IsDisposed || !browser.Visible));
                Assert.False(Ui.Call(() => form.stayOpen));
            }
        }

        [Theory]
        [InlineData("/bin/cp %1 /tmp/x", "/bin/cp {0} /tmp/x")]
        [InlineData("/usr/bin/touch", "/usr/bin/touch \"{0}\"")]
        public void RunMenusReadTheFileTypeVerbs(string command, string expected)
        {
            string ext = ".slm" + Guid.NewGuid().ToString("N").Substring(0, 8), type = "slmenutest" + ext.Substring(4);
            try
            {
                Registry.ClassesRoot.CreateSubKey(ext).SetValue("", type);
                Registry.ClassesRoot.CreateSubKey(type + "\\shell\\doit").SetValue("", "Do it");
                Registry.ClassesRoot.CreateSubKey(type + "\\shell\\doit\\Command").SetValue("", command);
                RegEdit.sRunMenu[] menus = RegEdit.GetRunMenus("/tmp/a" + ext);
                Assert.Equal(new[] { "Do it" }, menus.Select(m => m.Description));
                Assert.Equal(string.Format(expected, "/tmp/a" + ext), menus[0].Run);
            }
            finally
            {
                Registry.ClassesRoot.DeleteSubKeyTree(ext, false);
                Registry.ClassesRoot.DeleteSubKeyTree(type, false);
            }
        }
    }
}
