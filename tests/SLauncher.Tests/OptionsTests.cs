using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SLauncher.Classes;
using SLauncher.DataSets;
using SLauncher.Forms;
using SLauncher.UserControls;
using Xunit;

namespace SLauncher.Tests
{
    /// <summary>
    /// The Options window as the bar's menus open it, each page driven through its own handlers.
    /// </summary>
    public class OptionsTests
    {
        static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        static void Click(object owner, string handler)
        {
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, EventArgs.Empty });
        }

        /// <summary>
        /// Starts a launcher and opens Options from the bar menu (General) or the tab menu (Tabs),
        /// then shows the page asked for as a click on its tab would.
        /// </summary>
        static Options Open(Launcher launcher, Options.OptionMenus page)
        {
            // A window left open by another test belongs to that test's launcher.
            Ui.Call(() => { if (Options.Me != null) Options.Me.Dispose(); });
            launcher.Start();
            launcher.ChooseLanguage();
            FrmLauncher form = launcher.Loaded();
            Ui.Call(() => Click(form, page == Options.OptionMenus.Tabs ? "MenuOptionsTab" : "MenuOptions"));
            Options options = Ui.OpenForm<Options>();
            Ui.Call(() => Get<TabControl>(options, "tabControl").SelectedIndex = (int)page);
            return options;
        }

        /// <summary>
        /// Without Tahoma the pages are laid out larger than designed; each control must still lie
        /// within its parent, up to the window.
        /// </summary>
        [Fact]
        public void EveryPageShowsAllItsControls()
        {
            using (Launcher launcher = new Launcher())
            {
                Options options = Open(launcher, Options.OptionMenus.General);
                TabControl host = Get<TabControl>(options, "tabControl");
                foreach (Options.OptionMenus page in Enum.GetValues(typeof(Options.OptionMenus)))
                    Ui.Call(() =>
                    {
                        host.SelectedIndex = (int)page;
                        Control[] all = host.SelectedTab.Controls.Cast<Control>().ToArray();
                        for (int i = 0; i < all.Length; i++)
                        {
                            all = all.Concat(all[i].Controls.Cast<Control>()).ToArray();
                            Rectangle shown = all[i].Parent.RectangleToScreen(all[i].Bounds);
                            for (Control p = all[i].Parent; p != null && all[i].Visible; p = p.Parent)
                                Assert.True(p.RectangleToScreen(p.ClientRectangle).Contains(shown), page + ": " + all[i].Name + " is cut off by " + p.GetType().Name);
                        }
                    });
            }
        }

        [Fact]
        public void BehaviorSettingsReachTheBarAndAreSavedOnOk()
        {
            using (Launcher launcher = new Launcher())
            {
                Options options = Open(launcher, Options.OptionMenus.Behavior);
                Ui.Call(() =>
                {
                    Get<RadioButton>(options, "radioOpenClick").PerformClick();
                    Get<TrackBar>(options, "trackHide").Value = 40;
                    Get<RadioButton>(options, "radioChangeClick").PerformClick();
                    Get<CheckBox>(options, "checkChangeLast").Checked = true;
                    Click(options, "butOK_Click");
                });

                Assert.True(options.IsDisposed);
                Assert.False(launcher.Form.autoOpen);
                Assert.Equal(40, launcher.Form.autoHideDelay);
                Assert.False(launcher.Form.autoTabChangeOpen);
                ConfigDS saved = launcher.Saved();
                Assert.False(saved.Config[0].AutoOpen);
                Assert.Equal(40, saved.Config[0].AutoHideDelay);
                Assert.False(saved.Config[0].AutoTabChange);
            }
        }

        [Fact]
        public void GeneralDocksTheBarAtTheBottom()
        {
            using (Launcher launcher = new Launcher())
            {
                Options options = Open(launcher, Options.OptionMenus.General);
                int iconY = launcher.Form.tabs[0].TabIconY;
                Ui.Call(() => Get<RadioButton>(General.Me(), "radioDockDown").Checked = true);

                Assert.Equal(FrmLauncher.DockEnum.Down, launcher.Form.dock);
                Assert.Equal(100 - iconY, launcher.Form.tabs[0].TabIconY);
                Assert.Equal((short)FrmLauncher.DockEnum.Down, DBTools.configRow.Dock);
                Assert.Equal(Screen.PrimaryScreen.Bounds.Height - launcher.Form.formHeight, launcher.Form.Top);
            }
        }

        [Fact]
        public void GeneralLanguageSwitchesTheTextsAlsoUnderATurkishCulture()
        {
            using (Launcher launcher = new Launcher())
            {
                Options options = Open(launcher, Options.OptionMenus.General);
                CultureInfo culture = Ui.Call(() => Thread.CurrentThread.CurrentCulture), texts = Languages.ResText.Culture;
                try
                {
                    Ui.Call(() =>
                    {
                        // Its lower case of I is a dotless i.
                        Thread.CurrentThread.CurrentCulture = new CultureInfo("tr-TR");
                        ComboLanguage combo = Get<ComboLanguage>(General.Me(), "comboLanguage");
                        combo.SelectedIndex = combo.GetListIndex((int)ComboLanguage.LanguagesEnum.IT);
                    });

                    Assert.Equal("it", Languages.ResText.Culture.Name);
                    Assert.Equal("IT", launcher.Saved().Config[0].Language);
                }
                finally
                {
                    Ui.Call(() => { Thread.CurrentThread.CurrentCulture = culture; Languages.ResText.Culture = texts; });
                }
            }
        }

        [Fact]
        public void GeneralExportCopiesTheConfigurationAndReportsAFolderItCannotWriteTo()
        {
            using (Launcher launcher = new Launcher())
            {
                Options options = Open(launcher, Options.OptionMenus.General);
                General page = Ui.Call(() => General.Me());
                Ui.Post(() => Click(page, "butExport_Click"));
                Choose("Save As", launcher.Folder + "backup", "Save");
                Assert.Equal(Languages.ResText.SavingConfiguration, Ui.Answer("OK"));
                Assert.Equal(File.ReadAllText(launcher.ConfigFile), File.ReadAllText(launcher.Folder + "backup.xml"));

                Ui.Post(() => Click(page, "butExport_Click"));
                Choose("Save As", "/proc/backup.xml", "Save");
                Assert.Equal("", Ui.Answer("OK"));
                Assert.False(options.IsDisposed);
            }
        }

        [Fact]
        public void TabsAddsAPlayerTabWithItsPlayerItems()
        {
            using (Launcher launcher = new Launcher())
            {
                Options options = Open(launcher, Options.OptionMenus.Tabs);
                Tabs page = Tabs.Me();
                Ui.Call(() =>
                {
                    Click(page, "butAddTab_Click");
                    Get<TextBox>(page, "textTabDesc").Text = "Player";
                });
                // A No keeps the type the tab has, here an (empty) Quick Launch tab.
                Ui.Post(() => Get<ComboBox>(page, "comboTabType").SelectedIndex = (int)FrmLauncher.TabTypeEnum.QuickLaunch);
                Ui.Answer("Yes");
                Ui.WaitFor(() => launcher.Form.tabs[2].TabType == FrmLauncher.TabTypeEnum.QuickLaunch ? "" : null);
                Ui.Post(() => Get<ComboBox>(page, "comboTabType").SelectedIndex = (int)FrmLauncher.TabTypeEnum.Player);
                Ui.Answer("No");
                Assert.Equal((int)FrmLauncher.TabTypeEnum.QuickLaunch, Ui.Call(() => Get<ComboBox>(page, "comboTabType").SelectedIndex));
                Assert.Equal(FrmLauncher.TabTypeEnum.QuickLaunch, launcher.Form.tabs[2].TabType);
                Ui.Post(() => Get<ComboBox>(page, "comboTabType").SelectedIndex = (int)FrmLauncher.TabTypeEnum.Player);
                Ui.Answer("Yes");
                Ui.WaitFor(() => launcher.Form.tabs[2].IconCount == 5 ? "" : null);

                Assert.Equal(3, launcher.Form.tabCount);
                Assert.Equal("Player", launcher.Form.tabs[2].Desc);
                Assert.Equal(FrmLauncher.TabTypeEnum.Player, launcher.Form.tabs[2].TabType);
                ConfigDS saved = launcher.Saved();
                Assert.Equal(3, saved.Tab.Count);
                Assert.Equal(new[] { "Remove", "Stop", "Pause", "Previous", "Next" }, saved.Icon.Select("TabID = 2").Cast<ConfigDS.IconRow>().Select(i => i.Run));
            }
        }

        [Fact]
        public void TabsAddedTabHasItsOwnPageAndSkinsAndRemovingAnotherEditsTheTabShown()
        {
            // The skin arrows list the Skins folder beside the program.
            string skins = Path.Combine(Application.StartupPath, "Skins");
            bool made = !Directory.Exists(skins);
            Directory.CreateDirectory(skins);
            try
            {
                using (Launcher launcher = new Launcher())
                {
                    Options options = Open(launcher, Options.OptionMenus.Tabs);
                    Tabs page = Tabs.Me();
                    FrmLauncher form = launcher.Form;
                    string skin = form.tabs[0].SkinPaths[2];
                    Ui.Call(() =>
                    {
                        Click(page, "butAddTab_Click");
                        Get<TextBox>(page, "textTabDesc").Text = "New";
                        Click(page, "butSkin2Next_Click");
                        // Moved first, the pages are built again from the tabs.
                        Click(page, "butLeftTab_Click");
                        Click(page, "butLeftTab_Click");
                        Get<TextBox>(page, "textTabDesc").Text = "Newer";
                    });
                    Assert.Equal(skin, form.tabs[0].SkinPaths[2]);
                    Assert.NotEqual(skin, form.tabs[2].SkinPaths[2]);
                    Assert.Equal(new[] { "Newer", "Internet", "Applications" }, Ui.Call(() => page.tabControl.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray()));

                    // Internet goes; the first page then shows the new tab, now in slot 1.
                    Ui.Post(() =>
                    {
                        page.tabControl.SelectedIndex = 1;
                        Click(page, "butRemoveTab_Click");
                    });
                    Ui.Answer("Yes");
                    Ui.WaitFor(() => form.tabCount == 2 ? "" : null);
                    Ui.Call(() => Get<TextBox>(page, "textTabDesc").Text = "Last");
                    Assert.Equal(new[] { "Applications", "Last" }, form.tabs.Select(t => t.Desc));
                    Assert.Equal("Last", DBTools.GetTabRow(1).Description);
                }
            }
            finally
            {
                if (made)
                    Directory.Delete(skins);
            }
        }

        /// <summary>
        /// Answers the file dialog that has the title, as a user types a path and clicks Open (or
        /// the button given).
        /// </summary>
        static void Choose(string title, string file, string button = "Open")
        {
            Form dialog = Ui.WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == title));
            Ui.Call(() =>
            {
                dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                dialog.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
            });
            Ui.WaitFor(() => dialog.Visible ? null : "closed");
        }

        static bool Green(Image image)
        {
            return ((Bitmap)image).GetPixel(image.Width / 2, image.Height / 2).ToArgb() == Color.Lime.ToArgb();
        }

        /// <summary>
        /// The Skins folder beside the program: under the test host that is the host's folder, so
        /// the test's skin files get a name of their own and are removed again. The names are in
        /// lower case, while the page saves them in upper case, as Windows ignores case.
        /// </summary>
        [Fact]
        public void TabsAddSkinsSkinArrowAndTabIconBrowseReachTheBarAndStayAfterARestart()
        {
            string skins = Path.Combine(Application.StartupPath, "Skins"), name = "stripe" + Guid.NewGuid().ToString("N");
            bool made = !Directory.Exists(skins);
            Directory.CreateDirectory(skins);
            try
            {
                using (Launcher launcher = new Launcher())
                {
                    // Piece 2 comes through Add Skins, piece 4 is placed by hand; Browse takes a tab icon.
                    foreach (int piece in new[] { 2, 4 })
                        using (Bitmap image = new Bitmap(90, piece == 2 ? 100 : 30))
                            image.Save(piece == 2 ? launcher.Folder + name + "2.png" : Path.Combine(skins, name + "4.png"));
                    using (Bitmap image = new Bitmap(16, 16))
                    {
                        using (Graphics g = Graphics.FromImage(image))
                            g.Clear(Color.Lime);
                        image.Save(launcher.Folder + "green.png");
                    }
                    Options options = Open(launcher, Options.OptionMenus.Tabs);
                    Tabs page = Tabs.Me();
                    Ui.Post(() => Click(page, "butAddSkin_Click"));
                    Choose(Languages.ResText.SelectSkinAdd, launcher.Folder + name + "2.png");
                    Assert.True(File.Exists(Path.Combine(skins, name + "2.png")));
                    Ui.Call(() =>
                    {
                        page.skin2Index = page.skinFiles(2).FindIndex(f => f.Contains(name.ToUpper())) - 1;
                        Click(page, "butSkin2Next_Click");
                    });

                    Assert.Equal(90, launcher.Form.tabs[0].Skins[2].Width);
                    Assert.Equal(30, launcher.Form.tabs[0].Skins[4].Height);
                    Assert.Equal(name.ToUpper(), DBTools.GetTabRow(0).Skin2Path);

                    Ui.Post(() => Click(page, "butIconBrowse_Click"));
                    Choose(Languages.ResText.SelectTabIconAdd, launcher.Folder + "green.png");
                    Assert.True(Ui.Call(() => Green(Get<PictureBox>(page, "picTabIcon").Image) && Green(launcher.Form.tabs[0].TabIcon)));
                    Ui.Call(() =>
                    {
                        Click(options, "butOK_Click");
                        launcher.Form.Dispose();
                        launcher.Form = null;
                    });
                    launcher.Start();
                    FrmLauncher form = launcher.Loaded();
                    Assert.Equal(90, form.tabs[0].Skins[2].Width);
                    Assert.True(Ui.Call(() => Green(form.tabs[0].TabIcon)));
                }
            }
            finally
            {
                foreach (string file in Directory.GetFiles(skins, name + "*"))
                    File.Delete(file);
                if (made)
                    Directory.Delete(skins);
            }
        }

        [Fact]
        public void IconsAlignmentIsCopiedToAllTabs()
        {
            using (Launcher launcher = new Launcher())
            {
                Options options = Open(launcher, Options.OptionMenus.Icons);
                Icons page = Icons.Me();
                Ui.Call(() =>
                {
                    Get<ComboBox>(page, "comboIconAlign").SelectedIndex = (int)FrmLauncher.IconAlign.Right;
                    Click(page, "butCopyPos_Click");
                });

                Assert.All(launcher.Form.tabs, t => Assert.Equal(FrmLauncher.IconAlign.Right, t.IconAlign));
                Assert.All(DBTools.configDS.Tab.Cast<ConfigDS.TabRow>(), t => Assert.Equal((byte)FrmLauncher.IconAlign.Right, t.IconAlign));
            }
        }

        [Fact]
        public void IconsEditsTheTabItShows()
        {
            using (Launcher launcher = new Launcher())
            {
                Options options = Open(launcher, Options.OptionMenus.General);
                int size = launcher.Form.tabs[0].IconSize;
                Icons page = Ui.Call(() =>
                {
                    launcher.Form.SelectTab(1);
                    Get<TabControl>(options, "tabControl").SelectedIndex = (int)Options.OptionMenus.Icons;
                    Icons me = Get<TabControl>(options, "tabControl").SelectedTab.Controls.OfType<Icons>().Single();
                    Get<TrackBar>(me, "trackIconSize").Value = 20;
                    Click(me, "trackIconSize_Scroll");
                    return me;
                });

                Assert.Equal("Applications", Ui.Call(() => page.tabControl.SelectedTab.Text));
                Assert.Equal(20, launcher.Form.tabs[1].IconSize);
                Assert.Equal(size, launcher.Form.tabs[0].IconSize);
                Assert.Equal(20, DBTools.GetTabRow(1).IconSize);
            }
        }

        [Fact]
        public void AnimationMinimumOpacityReachesTheBar()
        {
            using (Launcher launcher = new Launcher())
            {
                Options options = Open(launcher, Options.OptionMenus.Animation);
                Ui.Call(() => Get<TrackBar>(Animation.Me(), "trackMinAlpha").Value = 30);

                Assert.Equal(30, launcher.Form.MinAlpha);
                Assert.Equal(30, DBTools.configRow.MinAlpha);
                Assert.True(launcher.Form.doResetFormPosition);
            }
        }

        [Fact]
        public void OkAfterANewHideSizeShowsTheBarClosedAtThatSize()
        {
            using (Launcher launcher = new Launcher())
            {
                Options options = Open(launcher, Options.OptionMenus.General);
                FrmLauncher form = launcher.Form;
                // A stored hide size beyond the slider is pulled down to its end.
                TrackBar slider = Ui.Call(() =>
                {
                    form.hideSize = DBTools.configRow.HideSize = 500;
                    Get<TabControl>(options, "tabControl").SelectedIndex = (int)Options.OptionMenus.Animation;
                    return Get<TrackBar>(Get<TabControl>(options, "tabControl").SelectedTab.Controls.OfType<Animation>().Single(), "trackHideSize");
                });
                Assert.Equal(form.tabs[0].Skins[2].Height - 10, Ui.Call(() => slider.Value));
                Assert.Equal(slider.Maximum, form.hideSize);
                Ui.Call(() => form.ShowForm());
                Ui.WaitFor(() => form.AnimForm == FrmLauncher.AnimFormEnum.StopedShow ? "" : null);
                Ui.Call(() =>
                {
                    slider.Value = 40;
                    Click(options, "butOK_Click");
                    Bitmap shown = (Bitmap)Get<Bitmap>(form, "bitmapForm").Clone();
                    form.RefreshForm();
                    Bitmap closed = Get<Bitmap>(form, "bitmapForm");
                    Assert.Equal(40, form.hideSize);
                    for (int x = 0; x < shown.Width; x += 2)
                        for (int y = 0; y < shown.Height; y += 2)
                            Assert.Equal(closed.GetPixel(x, y), shown.GetPixel(x, y));
                });
            }
        }

        [Fact]
        public void AdvancedMovesTheConfigurationBesideTheExe()
        {
            using (Launcher launcher = new Launcher())
            {
                Options options = Open(launcher, Options.OptionMenus.Advanced);
                Directory.CreateDirectory(Path.GetDirectoryName(FrmLauncher.ConfigPathFullExe));
                Ui.Call(() =>
                {
                    Get<CheckBox>(Advanced.Me(), "checkConfigOnExe").Checked = true;
                    Click(options, "butOK_Click");
                });

                Assert.Equal(FrmLauncher.ConfigPathFullExe, DBTools.mFilePath);
                ConfigDS saved = new ConfigDS();
                saved.ReadXml(FrmLauncher.ConfigPathFullExe);
                Assert.True(saved.Config[0].ConfigOnExe);
            }
        }

        [Fact]
        public void AdvancedShowDescriptionsIsKeptOnOk()
        {
            using (Launcher launcher = new Launcher())
            {
                Options options = Open(launcher, Options.OptionMenus.Advanced);
                Ui.Call(() =>
                {
                    Get<CheckBox>(Advanced.Me(), "checkShowIconDesc").Checked = false;
                    Click(options, "butOK_Click");
                });

                Assert.False(launcher.Form.showIconDesc);
                Assert.False(launcher.Saved().Config[0].ShowIconDesc);
            }
        }

        [Fact]
        public void ConfigurationBesideTheExeStaysThereOnCancelAndMovesBackOnOk()
        {
            using (Launcher launcher = new Launcher())
            {
                Options options = Open(launcher, Options.OptionMenus.Advanced);
                Directory.CreateDirectory(Path.GetDirectoryName(FrmLauncher.ConfigPathFullExe));
                Ui.Call(() =>
                {
                    Get<CheckBox>(Advanced.Me(), "checkConfigOnExe").Checked = true;
                    Click(options, "butOK_Click");
                });
                foreach (string button in new[] { "butCancel_Click", "butOK_Click" })
                {
                    Ui.Call(() => Click(launcher.Form, "MenuOptions"));
                    options = Ui.OpenForm<Options>();
                    Ui.Call(() =>
                    {
                        Get<CheckBox>(Advanced.Me(), "checkConfigOnExe").Checked = false;
                        Click(options, button);
                    });
                    Assert.Equal(button == "butCancel_Click", DBTools.configRow.ConfigOnExe);
                    Assert.Equal(button == "butCancel_Click", File.Exists(FrmLauncher.ConfigPathFullExe));
                }
                Assert.Equal(FrmLauncher.ConfigPathFull, DBTools.mFilePath);
                Assert.False(launcher.Saved().Config[0].ConfigOnExe);
            }
        }

        [Fact]
        public void PluginsRemoveClearsTheTabsThatUsedIt()
        {
            using (Launcher launcher = new Launcher())
            {
                Options options = Open(launcher, Options.OptionMenus.Plugins);
                Plugins page = Ui.Call(() =>
                {
                    DBTools.GetTabRow(1).PluginAudioId = DBTools.AddPlugin(FrmLauncher.PluginType.Audio, "sTabPlay.dll");
                    Plugins me = Plugins.Me();
                    Get<ListBox>(me, "listAudio").SelectedIndex = 0;
                    return me;
                });
                Ui.Post(() => Click(page, "butAudioRemove_Click"));
                Ui.Answer("Yes");
                Ui.WaitFor(() => DBTools.configDS.Plugin.Count == 0 ? "" : null);

                Assert.True(DBTools.GetTabRow(1).IsPluginAudioIdNull());
                Assert.Equal(0, Ui.Call(() => Get<ListBox>(page, "listAudio").Items.Count));
            }
        }

        [Fact]
        public void CancelBringsBackTheBarAndTheFileAsTheyWereOnOpening()
        {
            using (Launcher launcher = new Launcher())
            {
                Options options = Open(launcher, Options.OptionMenus.Tabs);
                int minAlpha = launcher.Form.MinAlpha, hideSize = launcher.Form.hideSize;
                string before = File.ReadAllText(launcher.ConfigFile);
                Tabs page = Tabs.Me();
                Ui.Call(() => Click(page, "butAddTab_Click"));
                Ui.Post(() => Get<ComboBox>(page, "comboTabType").SelectedIndex = (int)FrmLauncher.TabTypeEnum.Player);
                Ui.Answer("Yes");
                Ui.WaitFor(() => launcher.Form.tabs[2].IconCount == 5 ? "" : null);
                Ui.Call(() =>
                {
                    Get<TrackBar>(Animation.Me(), "trackMinAlpha").Value = 30;
                    Get<CheckBox>(Advanced.Me(), "checkAllowCopy").Checked = !launcher.Form.AllowCopy;
                    Get<CheckBox>(Advanced.Me(), "checkHide").Checked = true;
                    Get<CheckBox>(Advanced.Me(), "checkPlayAnimations").Checked = false;
                    Get<RadioButton>(General.Me(), "radioDockDown").Checked = true;
                });
                bool allowCopy = !launcher.Form.AllowCopy;

                Ui.Call(() => Click(options, "butCancel_Click"));

                Assert.True(options.IsDisposed);
                Assert.Equal(before, File.ReadAllText(launcher.ConfigFile));
                Assert.Equal(2, launcher.Form.tabs.Length);
                Assert.Equal(2, launcher.Form.tabOrder.Count);
                Assert.Equal(minAlpha, launcher.Form.MinAlpha);
                Assert.Equal(allowCopy, launcher.Form.AllowCopy);
                Assert.False(launcher.Form.hideCompletely);
                Assert.Equal(hideSize, launcher.Form.hideSize);
                Assert.True(launcher.Form.playAnimations);
                Assert.Equal(FrmLauncher.DockEnum.Up, launcher.Form.dock);
                Assert.Equal(0, launcher.Form.Top);
                Assert.Equal(2, DBTools.configDS.Tab.Count);
            }
        }

        [Fact]
        public void OkKeepsTheChangesAfterARestart()
        {
            using (Launcher launcher = new Launcher())
            {
                Options options = Open(launcher, Options.OptionMenus.Behavior);
                Ui.Call(() =>
                {
                    Get<TrackBar>(Animation.Me(), "trackMinAlpha").Value = 30;
                    Get<CheckBox>(Advanced.Me(), "checkAllowCopy").Checked = true;
                    Get<RadioButton>(options, "radioOpenClick").PerformClick();
                    Click(options, "butOK_Click");
                    launcher.Form.Dispose();
                    launcher.Form = null;
                    DBTools.configDS = null;
                    DBTools.configRow = null;
                });
                launcher.Start();
                FrmLauncher form = launcher.Loaded();

                Assert.Equal(30, form.MinAlpha);
                Assert.True(form.AllowCopy);
                Assert.False(form.autoOpen);
            }
        }
    }
}
