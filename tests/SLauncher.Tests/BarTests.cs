using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using SLauncher.Languages;
using Xunit;
using static SLauncher.FrmLauncher;

namespace SLauncher.Tests
{
    /// <summary>
    /// The bar: opening and closing, tabs, launching, the keyboard highlight and the docking,
    /// driven through FrmLauncher's own handlers. Each scenario that counts ticks runs inside one
    /// Ui.Call, so the real timers cannot tick in between.
    /// </summary>
    public class BarTests
    {
        /// <summary>
        /// A launcher with three tabs (X 20, 130, 240). Tab 0 holds: a script writing one.out with
        /// its arguments and folder, a separator, a missing program, and a script with the hotkey
        /// Ctrl+K writing two.out. Settings are "Name=Value" overrides of the Config row.
        /// </summary>
        class Bar : IDisposable
        {
            public readonly Launcher Launcher = new Launcher();
            public readonly FrmLauncher Form;
            readonly string directory = Environment.CurrentDirectory;

            public Bar(params string[] settings)
            {
                string folder = Launcher.Folder;
                Dictionary<string, string> config = new Dictionary<string, string>
                {
                    {"FormX", "20"}, {"FormY", "0"}, {"HideSize", "65"}, {"ShowSize", "0"}, {"Dock", "1"},
                    {"LockForm", "false"}, {"LockIcons", "false"}, {"AutoOpen", "true"}, {"AutoOpenDelay", "0"},
                    {"AutoHide", "true"}, {"AutoHideDelay", "0"}, {"AutoTabChange", "true"}, {"AutoTabChangeDelay", "0"},
                    {"AutoTabChangeOpen", "true"}, {"StartDragDistance", "20"}, {"MinAlpha", "60"}, {"MaxAlpha", "230"},
                    {"Language", "EN"}
                };
                foreach (string setting in settings)
                    config[setting.Split('=')[0]] = setting.Split('=')[1];
                StringBuilder xml = new StringBuilder("<?xml version=\"1.0\" standalone=\"yes\"?><ConfigDS xmlns=\"http://tempuri.org/ConfigDS.xsd\"><Config>");
                foreach (KeyValuePair<string, string> pair in config)
                    xml.AppendFormat("<{0}>{1}</{0}>", pair.Key, pair.Value);
                xml.Append("</Config>");
                for (int tab = 0; tab < 3; tab++)
                    xml.AppendFormat("<Tab><Id>{0}</Id><Description>T{0}</Description><TabStyle>0</TabStyle><TabColor>-4128768</TabColor>"
                        + "<TabFontName>Tahoma</TabFontName><TabFontSize>14</TabFontSize><TabFontStyle>Bold</TabFontStyle><TabFontColor>-1</TabFontColor>"
                        + "<TabFontOuterColor>-16777216</TabFontOuterColor><IconSize>32</IconSize><IconSpace>5</IconSpace><IconFontName>Tahoma</IconFontName>"
                        + "<IconFontSize>16</IconFontSize><IconFontStyle>Bold</IconFontStyle><IconFontPosition>2</IconFontPosition><IconFontColor>-1</IconFontColor>"
                        + "<IconFontOuterColor>-16777216</IconFontOuterColor><TabX>{1}</TabX></Tab>"
                        + "<Icon><TabID>{0}</TabID><Id>0</Id><Description>Script one</Description><Run>{2}one.sh</Run><Arguments>alpha beta</Arguments><StartIn>{2}in</StartIn></Icon>",
                        tab, 20 + tab * 110, folder);
                xml.AppendFormat("<Icon><TabID>0</TabID><Id>1</Id><IconType>1</IconType><Description>-</Description><Run></Run></Icon>"
                    + "<Icon><TabID>0</TabID><Id>2</Id><Description>Missing</Description><Run>{0}nothere.exe</Run></Icon>"
                    + "<Icon><TabID>0</TabID><Id>3</Id><Description>Script two</Description><Run>{0}two.sh</Run><Arguments>two</Arguments><Key>{1}</Key></Icon>",
                    folder, (int)(Keys.Control | Keys.K));
                File.WriteAllText(Launcher.ConfigFile, xml.Append("</ConfigDS>").ToString());
                Directory.CreateDirectory(folder + "in");
                foreach (string name in new[] { "one", "two" })
                {
                    File.WriteAllText(folder + name + ".sh", "#!/bin/sh\necho \"$(pwd) $*\" > " + folder + name + ".out\n");
                    Process.Start("chmod", "+x " + folder + name + ".sh").WaitForExit();
                }
                Launcher.Start();
                Form = Launcher.Loaded();
            }

            public string Output(string name)
            {
                string file = Launcher.Folder + name + ".out";
                return Ui.WaitFor(() => File.Exists(file) && File.ReadAllText(file).EndsWith("\n") ? File.ReadAllText(file).Trim() : null);
            }

            public void Dispose()
            {
                Ui.Call(() => Cursor.Position = new Point(600, 400));
                Launcher.Dispose();
                Environment.CurrentDirectory = directory;
            }
        }

        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static object Run(FrmLauncher form, string method, params object[] args)
        {
            try
            {
                return typeof(FrmLauncher).GetMethod(method, All, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(form, args);
            }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        static T Get<T>(FrmLauncher form, string field) { return (T)typeof(FrmLauncher).GetField(field, All).GetValue(form); }

        static void Set(FrmLauncher form, string field, object value) { typeof(FrmLauncher).GetField(field, All).SetValue(form, value); }

        static void Tick(FrmLauncher form, int times = 1)
        {
            for (int i = 0; i < times; i++)
                Run(form, "TimerAnime_Tick", form, EventArgs.Empty);
        }

        /// <summary>Ticks until TimerAnime stops itself; returns the number of ticks.</summary>
        static int Still(FrmLauncher form)
        {
            int n = 0;
            for (; form.TimerAnime.Enabled && n < 1000; n++)
                Tick(form);
            return n;
        }

        static void Key(FrmLauncher form, Keys key) { Run(form, "FrmLauncher_KeyDown", form, new KeyEventArgs(key)); }

        static void Mouse(FrmLauncher form, string handler, int x, int y, MouseButtons button = MouseButtons.None)
        {
            Run(form, handler, form, new MouseEventArgs(button, 1, x, y, 0));
        }

        /// <summary>A left click at bar x (animX is added) and window y.</summary>
        static void Click(FrmLauncher form, int x, int y)
        {
            x += (int)Get<float>(form, "animX");
            Mouse(form, "FrmMouseDown", x, y, MouseButtons.Left);
            Mouse(form, "FrmMouseUp", x, y, MouseButtons.Left);
        }

        static void Open(FrmLauncher form)
        {
            form.ShowForm();
            Still(form);
        }

        // Headers are 110 x 30 at the foot of the 100 px selected-tab skin; items are 32 px, 5 apart,
        // after the 20 px left cap, at IconTop 19.
        const int HeaderY = 85, ItemY = 19 + 16;

        static int ItemX(int item) { return 20 + item * 37 + 16; }

        static int HeaderX(int tab) { return 20 + tab * 110 + 55; }

        // --- Open and close ---

        [Fact]
        public void ThePointerOpensTheBarAfterTheOpenDelayAndLeavingClosesItAfterTheHideDelay()
        {
            using (Bar bar = new Bar("AutoOpenDelay=3", "AutoHideDelay=4"))
            {
                FrmLauncher form = bar.Form;
                Ui.Call(() =>
                {
                    Run(form, "FrmMouseEnter", form, EventArgs.Empty);
                    Tick(form, 2);
                    Assert.Equal(AnimFormEnum.StopedHide, form.AnimForm);
                    Tick(form);
                    Assert.Equal(AnimFormEnum.Open, form.AnimForm);
                    Still(form);
                    Assert.Equal(AnimFormEnum.StopedShow, form.AnimForm);

                    Run(form, "FrmMouseLeave", form, EventArgs.Empty);
                    Tick(form, 3);
                    Assert.Equal(AnimFormEnum.StopedShow, form.AnimForm);
                    Tick(form);
                    Assert.Equal(AnimFormEnum.Close, form.AnimForm);
                    Still(form);
                    Assert.Equal(AnimFormEnum.StopedHide, form.AnimForm);
                });
            }
        }

        [Fact]
        public void WithAutoOpenOffAClickOnATabOpensEscClosesAndSpaceOpens()
        {
            using (Bar bar = new Bar("AutoOpen=false"))
            {
                FrmLauncher form = bar.Form;
                Ui.Call(() =>
                {
                    Run(form, "FrmMouseEnter", form, EventArgs.Empty);
                    Assert.Equal(0, Still(form));
                    Assert.Equal(AnimFormEnum.StopedHide, form.AnimForm);
                    Click(form, HeaderX(0), HeaderY - 65);
                    Still(form);
                    Assert.Equal(AnimFormEnum.StopedShow, form.AnimForm);
                    Key(form, Keys.Escape);
                    Still(form);
                    Assert.Equal(AnimFormEnum.StopedHide, form.AnimForm);
                    Key(form, Keys.Space);
                    Still(form);
                    Assert.Equal(AnimFormEnum.StopedShow, form.AnimForm);
                });
            }
        }

        [Fact]
        public void HiddenCompletelyTheClosedBarIsAThinLineAndAPressOnItOpensTheFirstTab()
        {
            using (Bar bar = new Bar("HideCompletely=true", "AutoOpen=false"))
            {
                FrmLauncher form = bar.Form;
                Ui.Call(() =>
                {
                    form.SelectTab(2);
                    form.RefreshFormOrHideCompletely();
                    Bitmap frame = Get<Bitmap>(form, "bitmapForm");
                    Assert.Equal(100, form.hideSize);
                    Assert.NotEqual(0, frame.GetPixel(500, 1).A);
                    Assert.Equal(0, frame.GetPixel(HeaderX(0) + 20, HeaderY - 65).A);

                    Click(form, 450, 1);
                    Still(form);
                    Assert.Equal(AnimFormEnum.StopedShow, form.AnimForm);
                    Assert.Equal(0, form.tabIndex);
                });
            }
        }

        /// <summary>Every style, with animations and without, ends exactly open and closed.</summary>
        [Theory]
        [InlineData(AnimFormStyleEnum.Sinusoidal, DockEnum.Up, true)]
        [InlineData(AnimFormStyleEnum.Slowdown, DockEnum.Up, true)]
        [InlineData(AnimFormStyleEnum.Drawer, DockEnum.Up, true)]
        [InlineData(AnimFormStyleEnum.Sinusoidal, DockEnum.Down, true)]
        [InlineData(AnimFormStyleEnum.Slowdown, DockEnum.Down, true)]
        [InlineData(AnimFormStyleEnum.Drawer, DockEnum.Down, true)]
        [InlineData(AnimFormStyleEnum.Drawer, DockEnum.Up, false)]
        [InlineData(AnimFormStyleEnum.Drawer, DockEnum.Down, false)]
        public void EachFormStyleEndsInTheOpenAndClosedPositions(AnimFormStyleEnum style, DockEnum dock, bool animations)
        {
            using (Bar bar = new Bar("ShowSize=10", "AnimFormStyle=" + (int)style, "Dock=" + (int)dock, "PlayAnimations=" + (animations ? "true" : "false")))
            {
                FrmLauncher form = bar.Form;
                Ui.Call(() =>
                {
                    form.ShowForm();
                    Assert.Equal(animations, Still(form) > 2);
                    Assert.Equal(AnimFormEnum.StopedShow, form.AnimForm);
                    Assert.Equal(dock == DockEnum.Up ? -10f : 10f, Get<float>(form, "animY"));
                    Assert.Equal((short)230, Get<short>(form, "opacity"));

                    form.HideForm();
                    Assert.Equal(animations, Still(form) > 2);
                    Assert.Equal(AnimFormEnum.StopedHide, form.AnimForm);
                    Assert.Equal(dock == DockEnum.Up ? -65f : 65f, Get<float>(form, "animY"));
                    Assert.Equal((short)60, Get<short>(form, "opacity"));
                });
            }
        }

        [Fact]
        public void ZeroDelaysOpenCloseAndSwitchTabsAtOnce()
        {
            using (Bar bar = new Bar())
            {
                FrmLauncher form = bar.Form;
                Ui.Call(() =>
                {
                    Run(form, "FrmMouseEnter", form, EventArgs.Empty);
                    Assert.Equal(AnimFormEnum.Open, form.AnimForm);
                    Still(form);
                    Mouse(form, "FrmMouseMove", 20 + HeaderX(1), HeaderY);
                    Assert.Equal(1, form.tabIndex);
                    Run(form, "FrmMouseLeave", form, EventArgs.Empty);
                    Assert.Equal(AnimFormEnum.Close, form.AnimForm);
                });
            }
        }

        // --- Switch tabs ---

        [Fact]
        public void HoveringAnotherTabSwitchesAfterTheDelayUnlessThePointerMovesBack()
        {
            using (Bar bar = new Bar("AutoTabChangeDelay=3"))
            {
                FrmLauncher form = bar.Form;
                Ui.Call(() =>
                {
                    Open(form);
                    Mouse(form, "FrmMouseMove", 20 + HeaderX(1), HeaderY);
                    Tick(form, 2);
                    Mouse(form, "FrmMouseMove", 20 + HeaderX(0), HeaderY);
                    Tick(form, 3);
                    Assert.Equal(0, form.tabIndex);

                    Mouse(form, "FrmMouseMove", 20 + HeaderX(1), HeaderY);
                    Tick(form, 2);
                    Assert.Equal(0, form.tabIndex);
                    Tick(form);
                    Assert.Equal(1, form.tabIndex);
                });
            }
        }

        [Fact]
        public void AClickSelectsATabAndTheBarOpensOnTheTabUnderThePointer()
        {
            using (Bar bar = new Bar("AutoTabChange=false"))
            {
                FrmLauncher form = bar.Form;
                Ui.Call(() =>
                {
                    Cursor.Position = new Point(form.Left + 20 + HeaderX(1), form.Top + HeaderY - 65);
                    Run(form, "FrmMouseEnter", form, EventArgs.Empty);
                    Still(form);
                    Assert.Equal(1, form.tabIndex);
                    Click(form, HeaderX(2), HeaderY);
                    Assert.Equal(2, form.tabIndex);
                });
            }
        }

        [Theory]
        [InlineData(Keys.Tab, 0, 1)]
        [InlineData(Keys.Down, 2, 0)]
        [InlineData(Keys.Tab | Keys.Shift, 0, 2)]
        [InlineData(Keys.Up, 2, 1)]
        public void TabAndDownGoRightShiftTabAndUpGoLeftWrappingRound(Keys key, short from, short to)
        {
            using (Bar bar = new Bar())
            {
                Ui.Call(() =>
                {
                    Open(bar.Form);
                    bar.Form.SelectTab(from);
                    Key(bar.Form, key);
                    Assert.Equal(to, bar.Form.tabIndex);
                });
            }
        }

        // --- Launch an item ---

        [Fact]
        public void AClickOnAnItemRunsItWithItsArgumentsInItsFolderAndBouncesIt()
        {
            using (Bar bar = new Bar("ShowSize=10"))
            {
                FrmLauncher form = bar.Form;
                Ui.Call(() =>
                {
                    Open(form);
                    Click(form, ItemX(0), ItemY);
                    Tick(form, 5);
                    Assert.True(form.tabs[0].Icons[0].AnimYAdd < 0);
                });
                Assert.Equal(bar.Launcher.Folder + "in alpha beta", bar.Output("one"));
            }
        }

        [Theory]
        [InlineData(Keys.Return)]
        [InlineData(Keys.F4)]
        [InlineData(Keys.Control | Keys.K)]
        public void EnterOnTheHighlightAFunctionKeyOrTheItemsHotkeyRunsIt(Keys key)
        {
            using (Bar bar = new Bar())
            {
                Ui.Call(() =>
                {
                    Open(bar.Form);
                    Key(bar.Form, Keys.End);
                    Key(bar.Form, key);
                });
                Assert.Equal(bar.Launcher.Folder.TrimEnd('/') + " two", bar.Output("two"));
            }
        }

        [Fact]
        public void AnItemThatCannotStartShowsTheCantExecuteBox()
        {
            using (Bar bar = new Bar())
            {
                Ui.Call(() =>
                {
                    Open(bar.Form);
                    Click(bar.Form, ItemX(2), ItemY);
                });
                Assert.Equal(ResText.ExecutingApplication, Ui.Answer("OK"));
            }
        }

        // --- Keyboard highlight ---

        [Fact]
        public void LeftRightHomeAndEndMoveTheHighlightSkippingSeparators()
        {
            using (Bar bar = new Bar())
            {
                FrmLauncher form = bar.Form;
                Ui.Call(() =>
                {
                    Open(form);
                    List<int> seen = new List<int>();
                    foreach (Keys key in new[] { Keys.Home, Keys.Right, Keys.Left, Keys.End, Keys.Right, Keys.Left })
                    {
                        Key(form, key);
                        seen.Add(Get<int>(form, "IdIconMouseOver"));
                    }
                    Assert.Equal(new[] { 0, 2, 0, 3, 0, 3 }, seen);
                });
            }
        }

        [Theory]
        [InlineData(Keys.Apps)]
        [InlineData(Keys.Menu | Keys.Alt)]
        public void AppsAndAltOpenTheHighlightedItemsMenu(Keys key)
        {
            using (Bar bar = new Bar())
            {
                FrmLauncher form = bar.Form;
                ContextMenu menu = Get<ContextMenu>(form, "menuIcon");
                bool shown = false;
                Ui.Call(() =>
                {
                    Open(form);
                    menu.Popup += (s, e) => shown = true;
                    Key(form, Keys.End);
                });
                Ui.Post(() => Key(form, key));
                Ui.WaitFor(() => shown ? menu : null);
                Ui.Call(() => typeof(ContextMenu).GetMethod("Hide", All).Invoke(menu, null));
                Assert.Equal(3, form.clickIconId);
                Assert.Equal("&" + ResText.Properties, menu.MenuItems[0].Text);
            }
        }

        // --- Screens and top-most ---

        [Theory]
        [InlineData(DockEnum.Up)]
        [InlineData(DockEnum.Down)]
        public void EachSecondTheWindowSpansAllScreensKeepsItsDockAndStaysOnTop(DockEnum dock)
        {
            using (Bar bar = new Bar("Dock=" + (int)dock, "FormY=5"))
            {
                FrmLauncher form = bar.Form;
                Ui.Call(() =>
                {
                    form.Bounds = new Rectangle(50, 200, 300, 100);
                    form.TopMost = false;
                    Run(form, "TimerSchedule_Tick", form, EventArgs.Empty);
                    Assert.Equal(Screen.AllScreens.Sum(s => s.Bounds.Width), form.Width);
                    Assert.Equal(Math.Min(0, Screen.AllScreens.Min(s => s.Bounds.Left)), form.Left);
                    Assert.Equal(dock == DockEnum.Up ? 5 : Screen.GetBounds(Point.Empty).Height - 100 - 5, form.Top);
                    Assert.True(form.TopMost);
                });
            }
        }

        // --- The rules these rest on ---

        /// <summary>Offsets from the first item's corner; both edges count, gaps and rows above or below do not.</summary>
        [Theory]
        [InlineData(0, 0, 0)]
        [InlineData(32, 32, 0)]
        [InlineData(33, 10, -1)]
        [InlineData(37, 10, 1)]
        [InlineData(3 * 37 + 32, 10, 3)]
        [InlineData(10, -1, -1)]
        [InlineData(10, 33, -1)]
        public void GetIconIDFindsTheItemUnderAPoint(int dx, int dy, int expected)
        {
            using (Bar bar = new Bar("ShowSize=10"))
            {
                Ui.Call(() =>
                {
                    Open(bar.Form);
                    Assert.Equal(expected, Run(bar.Form, "GetIconID", 20 + dx, 19 - 10 + dy));
                });
            }
        }

        /// <summary>Only the header band counts; where two headers meet the right one wins.</summary>
        [Theory]
        [InlineData(DockEnum.Up, 20, 71, 0)]
        [InlineData(DockEnum.Up, 129, 99, 0)]
        [InlineData(DockEnum.Up, 130, 80, 1)]
        [InlineData(DockEnum.Up, 350, 80, 2)]
        [InlineData(DockEnum.Up, 351, 80, -1)]
        [InlineData(DockEnum.Up, 60, 70, -1)]
        [InlineData(DockEnum.Down, 60, 29, 0)]
        [InlineData(DockEnum.Down, 60, 30, -1)]
        public void GetTabIDFindsTheHeaderUnderThePointer(DockEnum dock, int x, int y, int expected)
        {
            using (Bar bar = new Bar("Dock=" + (int)dock))
            {
                Ui.Call(() =>
                {
                    Open(bar.Form);
                    Set(bar.Form, "mouseMoveX", x);
                    Set(bar.Form, "mouseMoveY", y);
                    Assert.Equal((short)expected, Run(bar.Form, "GetTabID"));
                });
            }
        }

        /// <summary>Item X minus the 20 px cap, for four 32 px items 5 apart in a 400 px body.</summary>
        [Theory]
        [InlineData(IconAlign.Left, 130, new[] { 0, 37, 74, 111 })]
        [InlineData(IconAlign.Center, 130, new[] { 126, 163, 200, 237 })]
        [InlineData(IconAlign.Right, 130, new[] { 257, 294, 331, 368 })]
        [InlineData(IconAlign.NearTab, 130, new[] { 91, 128, 165, 202 })]
        [InlineData(IconAlign.NearTab, 20, new[] { 0, 37, 74, 111 })]
        [InlineData(IconAlign.NearTab, 380, new[] { 257, 294, 331, 368 })]
        [InlineData(IconAlign.Spread, 130, new[] { 54, 140, 226, 312 })]
        public void ResetIconXPlacesItemsByTheTabsAlignment(IconAlign align, int tabX, int[] expected)
        {
            using (Bar bar = new Bar())
            {
                FrmLauncher form = bar.Form;
                Ui.Call(() =>
                {
                    Set(form, "tabCorpoTotal", 400);
                    form.tabs[0].IconAlign = align;
                    form.tabs[0].X = tabX;
                    form.ResetIconX(0);
                    Assert.Equal(expected, form.tabs[0].Icons.Select(i => (int)i.X - 20));
                });
            }
        }
    }
}
