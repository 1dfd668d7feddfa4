using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SLauncher.Classes;
using SLauncher.DataSets;
using Xunit;

namespace SLauncher.Tests
{
    /// <summary>
    /// Adding items by dropping, open with, moving items, tabs and the bar by dragging,
    /// shortcuts and link tabs. Outside data is dropped through the form's own drag handlers;
    /// item drags are real X drags made with xdotool.
    /// </summary>
    public class DragDropTests
    {
        // ---- helpers ----

        static object Run(object target, string name, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Single(m => m.Name == name && m.GetParameters().Length == args.Length
                    && m.GetParameters().Select(p => p.ParameterType).SequenceEqual(args.Select(a => a.GetType()), new Assignable()));
            return method.Invoke(target, args);
        }

        class Assignable : System.Collections.Generic.IEqualityComparer<Type>
        {
            public bool Equals(Type p, Type a) { return p.IsAssignableFrom(a); }
            public int GetHashCode(Type t) { return 0; }
        }

        static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
        }

        static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        /// <summary>A started launcher, opened, the pointer away from it.</summary>
        static FrmLauncher Open(Launcher launcher)
        {
            Xdo("mousemove 1000 700");
            launcher.Start();
            launcher.ChooseLanguage();
            FrmLauncher form = launcher.Loaded();
            Ui.Call(() => form.ShowForm());
            Ui.WaitFor(() => form.AnimForm == FrmLauncher.AnimFormEnum.StopedShow && !Get<bool>(form, "haltSelectionAnimation") ? form : null);
            return form;
        }

        static FrmLauncher Restart(Launcher launcher)
        {
            Ui.Call(() => { launcher.Form.Dispose(); launcher.Form = null; DBTools.configDS = null; DBTools.configRow = null; });
            launcher.Start();
            return launcher.Loaded();
        }

        /// <summary>Screen point of bar x on the item row, as a drag event carries it.</summary>
        static Point Screen(FrmLauncher form, int barX)
        {
            return new Point(barX + (int)Get<float>(form, "animX") - Math.Abs(Get<int>(form, "formX")),
                form.Top + (int)Get<float>(form, "animY") + (int)Get<float>(form, "iconsY") + 5);
        }

        /// <summary>Enter, over and drop at bar x, as Windows Forms raises them.</summary>
        static void Drop(FrmLauncher form, int barX, IDataObject data)
        {
            Ui.Call(() =>
            {
                Point p = Screen(form, barX);
                DragDropEffects all = DragDropEffects.Copy | DragDropEffects.Move;
                DragEventArgs enter = new DragEventArgs(data, 0, p.X, p.Y, all, DragDropEffects.None);
                Run(form, "FrmDragEnter", form, enter);
                Run(form, "FrmDragOver", form, new DragEventArgs(data, 0, p.X, p.Y, all, enter.Effect));
                Run(form, "FrmDragDrop", form, new DragEventArgs(data, 0, p.X, p.Y, all, enter.Effect));
            });
        }

        static void DropFiles(FrmLauncher form, int barX, params string[] paths)
        {
            Drop(form, barX, new DataObject(DataFormats.FileDrop, paths));
        }

        static string[] Descs(FrmLauncher form, int tab)
        {
            return Ui.Call(() => form.tabs[tab].Icons.Select(i => i.Desc).ToArray());
        }

        static string Lnk(string path, string target, string args = "", string startIn = "", string icon = "")
        {
            IWshRuntimeLibrary.IWshShortcut sc = (IWshRuntimeLibrary.IWshShortcut)new IWshRuntimeLibrary.WshShellClass().CreateShortcut(path);
            sc.TargetPath = target;
            sc.Arguments = args;
            sc.WorkingDirectory = startIn;
            sc.IconLocation = icon;
            sc.Save();
            return path;
        }

        static void Xdo(string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }))
                p.WaitForExit();
            Thread.Sleep(150);
        }

        /// <summary>A real X drag of the pointer from one screen point to another, resting a second at each stop.</summary>
        static void XDrag(Point from, Point to, params Point[] stops)
        {
            Xdo("mousemove " + from.X + " " + from.Y);
            Xdo("mousedown 1");
            foreach (Point stop in stops.Concat(new[] { to }))
            {
                for (int i = 1; i <= 6; i++)
                    Xdo("mousemove " + (from.X + (stop.X - from.X) * i / 6) + " " + (from.Y + (stop.Y - from.Y) * i / 6));
                Thread.Sleep(stop == to ? 0 : 1000);
                from = stop;
            }
            Xdo("mousemove " + to.X + " " + to.Y);
            Xdo("mouseup 1");
            Thread.Sleep(800);
            Ui.Call(() => Application.DoEvents());
        }

        static Point ItemCentre(FrmLauncher form, int tab, int item)
        {
            return Ui.Call(() => Screen(form, (int)form.tabs[tab].Icons[item].X + form.tabs[tab].IconSize / 2));
        }

        /// <summary>Another window that takes drops with the given effect, as another program would.</summary>
        class Target : Form
        {
            public string[] Files;
            public Target(DragDropEffects effect)
            {
                AllowDrop = true;
                StartPosition = FormStartPosition.Manual;
                Bounds = new Rectangle(700, 300, 200, 200);
                DragEnter += (s, e) => e.Effect = effect;
                DragOver += (s, e) => e.Effect = effect;
                DragDrop += (s, e) => Files = e.Data.GetData(DataFormats.FileDrop) as string[];
            }
        }

        // ---- adding by dropping ----

        [Fact]
        public void DroppedFilesFoldersUrlsShortcutsAndPlaylistsBecomeSavedItems()
        {
            using (Launcher launcher = new Launcher())
            {
                string dir = launcher.Folder + "drop/";
                Directory.CreateDirectory(dir + "Music");
                File.WriteAllText(dir + "notes.txt", "x");
                File.WriteAllText(dir + "radio.pls", "[playlist]\nFile1=http://radio.example/stream\nTitle1=Radio One\nNumberOfEntries=1\n");
                Lnk(dir + "Editor.lnk", dir + "notes.txt", "-n", dir + "Music");
                Lnk(dir + "Special.lnk", "");
                FrmLauncher form = Open(launcher);

                DropFiles(form, 500, dir + "notes.txt", dir + "Music");
                Drop(form, 500, new DataObject(DataFormats.StringFormat, "http://example.org/\nExample"));
                DropFiles(form, 500, dir + "Editor.lnk");
                DropFiles(form, 500, dir + "Special.lnk");
                DropFiles(form, 500, dir + "radio.pls");

                form = Restart(launcher);
                Assert.Equal(new[] { "Windows Explorer", "Internet Explorer", "notes", "Music", "Example", "Editor", "Special", "Radio One" }, Descs(form, 0));
                FrmLauncher.sIcon[] icons = Ui.Call(() => form.tabs[0].Icons);
                Assert.Equal(dir + "notes.txt", icons[2].Run);
                Assert.NotNull(icons[2].Icon);
                Assert.True(icons[3].Folder);
                Assert.Equal("http://example.org/", icons[4].Run);
                Assert.Equal(new[] { dir + "notes.txt", "-n", dir + "Music" }, new[] { icons[5].Run, icons[5].Arguments, icons[5].StartIn });
                Assert.Equal(launcher.Folder + "Tabs\\Tab0\\Special.lnk", icons[6].Run);
                Assert.True(File.Exists(launcher.Folder + "Tabs/Tab0/Special.lnk"));
                Assert.Equal("http://radio.example/stream", icons[7].Run);
            }
        }

        /// <summary>Keys with no Windows code (the Menu key under Mono) arrive as Keys.None.</summary>
        [Fact]
        public void ADroppedItemIsSavedWithoutHotkeySoKeysNoneRunsNothing()
        {
            using (Launcher launcher = new Launcher())
            {
                string script = launcher.Folder + "ran.sh";
                File.WriteAllText(script, "#!/bin/sh\ntouch '" + launcher.Folder + "ran'\n");
                Process.Start("chmod", "+x " + script).WaitForExit();
                FrmLauncher form = Open(launcher);
                DropFiles(form, 500, script);
                Ui.Call(() => Run(form, "FrmLauncher_KeyDown", form, new KeyEventArgs(Keys.None)));
                Thread.Sleep(1000);
                Assert.False(File.Exists(launcher.Folder + "ran"));
                ConfigDS saved = launcher.Saved();
                Assert.Equal(-1, saved.Icon.Rows.Cast<ConfigDS.IconRow>().Single(r => r.Description == "ran").Key);
            }
        }

        /// <summary>GetIconNewID: the first item whose centre lies right of the pointer, else the end.</summary>
        [Theory]
        [InlineData(25, 0)]
        [InlineData(50, 1)]
        [InlineData(86, 2)]
        public void ADropIsInsertedBeforeTheFirstItemWhoseCentreIsRightOfThePointer(int barX, int index)
        {
            using (Launcher launcher = new Launcher())
            {
                FrmLauncher form = Open(launcher);
                Directory.CreateDirectory(launcher.Folder + "New");
                int centre = Ui.Call(() => (int)form.tabs[0].Icons[0].X + form.tabs[0].IconSize / 2);
                Assert.Equal(36, centre);
                DropFiles(form, barX, launcher.Folder + "New");
                Assert.Equal("New", Descs(form, 0)[index]);
            }
        }

        // ---- open with ----

        [Fact]
        public void FilesDroppedOnTheMiddleOfAnItemAreOpenedWithItsProgram()
        {
            using (Launcher launcher = new Launcher())
            {
                string script = launcher.Folder + "show.sh", output = launcher.Folder + "args.txt";
                File.WriteAllText(script, "#!/bin/sh\nfor a in \"$@\"; do echo \"$a\"; done > '" + output + "'\n");
                Process.Start("chmod", "+x " + script).WaitForExit();
                File.WriteAllText(launcher.Folder + "a b.txt", "");
                FrmLauncher form = Open(launcher);
                DropFiles(form, 0, script);
                int middle = Ui.Call(() => (int)form.tabs[0].Icons[0].X + form.tabs[0].IconSize / 2);

                DropFiles(form, middle, launcher.Folder + "a b.txt", launcher.Folder + "c.txt");

                Ui.WaitFor(() => File.Exists(output) && File.ReadAllText(output).Length > 0 ? output : null);
                Assert.Equal(new[] { launcher.Folder + "a b.txt", launcher.Folder + "c.txt" }, File.ReadAllLines(output));
                Assert.Equal(3, Descs(form, 0).Length);
            }
        }

        // ---- moving and copying inside the bar, tabs and the bar ----

        [Fact]
        public void DraggingAnItemMovesItToThePlaceItIsDroppedOn()
        {
            using (Launcher launcher = new Launcher())
            {
                FrmLauncher form = Open(launcher);
                Point to = Ui.Call(() => Screen(form, 200));
                XDrag(ItemCentre(form, 0, 0), to);
                Assert.Equal(new[] { "Internet Explorer", "Windows Explorer" }, Descs(form, 0));
                ConfigDS saved = launcher.Saved();
                Assert.Equal("Windows Explorer", ((ConfigDS.IconRow)saved.Icon.Select("TabID = 0 AND Id = 1")[0]).Description);
            }
        }

        /// <summary>
        /// The branches after DoDragDrop, for an item "doc" dragged from the end of the tab:
        /// what the drop gave decides what happens to it.
        /// </summary>
        [Theory]
        [InlineData("out-move", false, "WE,IE,show")]
        [InlineData("out-copy", false, "WE,IE,show,doc")]
        [InlineData("out-move", true, "WE,IE,show")]
        [InlineData("no-drop", false, "WE,IE,show,doc")]
        [InlineData("open-with", false, "WE,IE,show,doc")]
        [InlineData("properties-open", false, "WE,IE,show,doc")]
        public void WhatAnItemDragEndsInDecidesItsFate(string end, bool allowCopy, string items)
        {
            using (Launcher launcher = new Launcher())
            {
                string doc = "doc" + Guid.NewGuid().ToString("N"), script = launcher.Folder + "show.sh", output = launcher.Folder + "args.txt";
                File.WriteAllText(script, "#!/bin/sh\necho \"$@\" > '" + output + "'\n");
                Process.Start("chmod", "+x " + script).WaitForExit();
                File.WriteAllText(launcher.Folder + doc + ".txt", "");
                FrmLauncher form = Open(launcher);
                DropFiles(form, 600, script);
                DropFiles(form, 600, launcher.Folder + doc + ".txt");
                Target target = null;
                Ui.Call(() =>
                {
                    form.AllowCopy = allowCopy;
                    if (end.StartsWith("out"))
                    {
                        target = new Target(end == "out-move" ? DragDropEffects.Move : DragDropEffects.Copy);
                        target.Show();
                    }
                    if (end == "properties-open")
                        form.frmIconConfigOn = true;
                });
                Point to = end.StartsWith("out") ? new Point(800, 400)
                    : end == "no-drop" ? ItemCentre(form, 0, 3) + new Size(-6, 25)
                    : end == "open-with" ? ItemCentre(form, 0, 2) : ItemCentre(form, 0, 0);
                XDrag(ItemCentre(form, 0, 3), to);

                Assert.Equal(items.Replace("IE", "Internet Explorer").Replace("WE", "Windows Explorer").Replace("doc", doc).Split(','), Descs(form, 0));
                if (end == "open-with")
                    Assert.Equal(launcher.Folder + doc + ".txt", Ui.WaitFor(() => File.Exists(output) ? File.ReadAllText(output).Trim() : null));
                if (target != null)
                {
                    Assert.Equal(allowCopy ? new[] { Path.GetTempPath() + doc + ".lnk" } : null, target.Files);
                    if (allowCopy)
                        Assert.Equal(launcher.Folder + doc + ".txt", Shortcuts.GetApp(target.Files[0]));
                    Ui.Call(() => target.Dispose());
                    File.Delete(Path.GetTempPath() + doc + ".lnk");
                }
            }
        }

        [Fact]
        public void DraggingATabHeaderOrTheBarMovesAndSavesItUnlessLocked()
        {
            using (Launcher launcher = new Launcher())
            {
                FrmLauncher form = Open(launcher);
                int animX = (int)Get<float>(form, "animX");
                int x0 = Ui.Call(() => form.tabs[0].X), x1 = Ui.Call(() => form.tabs[1].X);
                int headerY = Ui.Call(() => Get<int>(form, "tabBaseY") + 5 + (int)Get<float>(form, "animY"));
                Action<int, int, int> drag = (x, y, dx) => Ui.Call(() =>
                {
                    Run(form, "FrmMouseDown", form, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                    Run(form, "FrmMouseMove", form, new MouseEventArgs(MouseButtons.Left, 0, x + dx, y, 0));
                    Run(form, "FrmMouseMove", form, new MouseEventArgs(MouseButtons.Left, 0, x + 2 * dx, y, 0));
                    Run(form, "FrmMouseUp", form, new MouseEventArgs(MouseButtons.Left, 1, x + 2 * dx, y, 0));
                });

                // Tab 0 dragged 60 px right; then onto tab 1's X, which is refused.
                drag(x0 + animX + 10, headerY, 30);
                Assert.Equal(x0 + 60, Ui.Call(() => form.tabs[0].X));
                drag(x0 + 60 + animX + 10, headerY, (x1 - x0 - 55) / 2);
                Assert.Equal(x0 + 60, Ui.Call(() => form.tabs[0].X));
                Assert.Equal(x0 + 60, Ui.Call(() => DBTools.GetTabRow(0).TabX));

                // The bar dragged by its empty space.
                int emptyY = Ui.Call(() => (int)Get<float>(form, "iconsY") + 5);
                drag(animX + 300, emptyY, -50);
                Assert.Equal(animX - 50, (int)Get<float>(form, "animX"));
                ConfigDS saved = launcher.Saved();
                Assert.Equal(animX - 50, saved.Config[0].FormX);
                Assert.Equal(x0 + 60, saved.Tab[0].TabX);

                // Locked, neither moves, and an item drag does not start.
                Ui.Call(() => { Run(form, "MenuLockForm", form, EventArgs.Empty); Run(form, "MenuLockTabs", form, EventArgs.Empty); Run(form, "MenuLockIcons", form, EventArgs.Empty); });
                drag(animX - 50 + 300, emptyY, -50);
                drag(x0 + 60 + animX - 50 + 10, headerY, 60);
                drag((int)Ui.Call(() => form.tabs[0].Icons[0].X) + animX - 50 + 10, emptyY, 60);
                Assert.Equal(animX - 50, (int)Get<float>(form, "animX"));
                Assert.Equal(x0 + 60, Ui.Call(() => form.tabs[0].X));
                Assert.False(Get<bool>(form, "dragInterno"));
            }
        }

        // ---- shortcuts ----

        [Fact]
        public void AShortcutMadeByCreateShortcutReadsBackThroughTheGetters()
        {
            string dir = Path.Combine(Path.GetTempPath(), "slauncher-lnk-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(dir);
            try
            {
                Shortcuts.CreateShortcut(dir + "Tool", "/usr/bin/env", "CTRL+ALT+T");
                Assert.True(File.Exists(dir + "Tool.lnk"));
                Assert.Equal("/usr/bin/env", Shortcuts.GetApp(dir + "Tool.lnk"));
                Assert.Equal("", Shortcuts.GetArguments(dir + "Tool.lnk"));
                Assert.Equal("", Shortcuts.GetStartIn(dir + "Tool.lnk"));
                Assert.Equal("/usr/bin/env,0", Shortcuts.GetIconPath(dir + "Tool.lnk"));

                Lnk(dir + "Full.LNK", "/usr/bin/env", "-i", "/tmp", dir + "Tool.lnk");
                Shortcuts.CreateShortcut(dir + "Full.LNK", "/bin/sh");
                Assert.False(File.Exists(dir + "Full.LNK.lnk"));
                Assert.Equal("/bin/sh", Shortcuts.GetApp(dir + "Full.LNK"));
                Lnk(dir + "Full.LNK", "/usr/bin/env", "-i", "/tmp", dir + "Tool.lnk");
                Assert.Equal(new[] { "-i", "/tmp", dir + "Tool.lnk,0" },
                    new[] { Shortcuts.GetArguments(dir + "Full.LNK"), Shortcuts.GetStartIn(dir + "Full.LNK"), Shortcuts.GetIconPath(dir + "Full.LNK") });
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // ---- link tabs ----

        [Fact]
        public void ALinkTabMirrorsItsFolderAndKeepsItsShortcutsInStep()
        {
            using (Launcher launcher = new Launcher())
            {
                string links = launcher.Folder + "Quick Launch\\", all = launcher.Folder + "All Users\\";
                Directory.CreateDirectory(links);
                Directory.CreateDirectory(all);
                File.WriteAllText(launcher.Folder + "tool.sh", "");
                Lnk(links + "Shell.lnk", "/bin/sh");
                Lnk(all + "Env.lnk", "/usr/bin/env");
                File.WriteAllText(links + "readme.txt", "");
                FrmLauncher form = Open(launcher);
                Ui.Call(() =>
                {
                    form.tabs[1].TabType = FrmLauncher.TabTypeEnum.QuickLaunch;
                    form.tabs[1].LinkFolder = links;
                    form.tabs[1].LinkFolderAllUsers = all;
                    form.SelectTab(1);
                });
                Assert.Equal(new[] { "Env", "Shell" }, Descs(form, 1).OrderBy(d => d));

                DropFiles(form, 0, launcher.Folder + "tool.sh");
                Assert.Equal("/bin/sh", Shortcuts.GetApp(launcher.Folder + "Quick Launch/Shell.lnk"));
                Assert.Equal(launcher.Folder + "tool.sh", Shortcuts.GetApp(launcher.Folder + "Quick Launch/tool.lnk"));
                Assert.Equal("tool", Descs(form, 1)[0]);

                // Moving inside the tab keeps the shortcut; removing the item deletes it.
                XDrag(ItemCentre(form, 1, 0), ItemCentre(form, 1, 2) + new Size(30, 0));
                Assert.Equal("tool", Descs(form, 1)[2]);
                Assert.True(File.Exists(launcher.Folder + "Quick Launch/tool.lnk"));
                Ui.Call(() => form.RemoveIcon(1, 2));
                Assert.False(File.Exists(launcher.Folder + "Quick Launch/tool.lnk"));

                // Selecting the tab again drops items whose shortcut went away and adds new ones.
                File.Delete(links + "Shell.lnk");
                Lnk(links + "Other.lnk", "/bin/true");
                Ui.Call(() => { form.SelectTab(0); form.SelectTab(1); });
                Assert.Equal(new[] { "Env", "Other" }, Descs(form, 1).OrderBy(d => d));
            }
        }

        [Fact]
        public void AnItemMovedIntoALinkTabKeepsItsLabelAndHotkey()
        {
            using (Launcher launcher = new Launcher())
            {
                FrmLauncher form = Open(launcher);
                Ui.Call(() =>
                {
                    form.tabs[1].TabType = FrmLauncher.TabTypeEnum.QuickLaunch;
                    form.tabs[1].LinkFolder = launcher.Folder + "Quick Launch\\";
                    Directory.CreateDirectory(form.tabs[1].LinkFolder);
                    form.tabs[0].Icons[0].Key = (int)(Keys.Control | Keys.K);
                });
                Point header = Ui.Call(() => new Point(form.tabs[1].X + 10 + (int)Get<float>(form, "animX") - Math.Abs(Get<int>(form, "formX")),
                    form.Top + Get<int>(form, "tabBaseY") + 5 + (int)Get<float>(form, "animY")));
                XDrag(ItemCentre(form, 0, 0), Ui.Call(() => Screen(form, 200)), header);

                Assert.True(File.Exists(launcher.Folder + "Quick Launch/explorer.lnk"));
                Ui.Call(() => { form.SelectTab(0); form.SelectTab(1); });
                FrmLauncher.sIcon moved = Ui.Call(() => form.tabs[1].Icons.Single(i => i.Run == "explorer.exe"));
                Assert.Equal("Windows Explorer", moved.Desc);
                Assert.Equal((int)(Keys.Control | Keys.K), moved.Key);
            }
        }
    }
}
