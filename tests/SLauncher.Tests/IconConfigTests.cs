using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using SLauncher.Classes;
using SLauncher.DataSets;
using SLauncher.Forms;
using SLauncher.UserControls;
using Xunit;

namespace SLauncher.Tests
{
    /// <summary>
    /// One launcher for the item properties tests; each test uses items of its own.
    /// </summary>
    public class IconConfigLauncher : IDisposable
    {
        internal readonly Launcher Launcher = new Launcher();
        internal readonly FrmLauncher Form;

        public IconConfigLauncher()
        {
            Launcher.Start();
            Launcher.ChooseLanguage();
            Form = Launcher.Loaded();
        }

        public void Dispose() { Launcher.Dispose(); }
    }

    public class IconConfigTests : IClassFixture<IconConfigLauncher>
    {
        readonly FrmLauncher form;
        readonly Launcher launcher;
        readonly string folder;

        public IconConfigTests(IconConfigLauncher fixture)
        {
            form = fixture.Form;
            launcher = fixture.Launcher;
            folder = fixture.Launcher.Folder;
        }

        [Fact]
        public void PropertiesEditsAnApplicationItemLiveAndOkSavesItsRow()
        {
            string image = Png("Images/Red.png", Color.Red);
            string run = folder + "Tool.sh";
            File.WriteAllText(run, "");
            int i = Append("Tool", run, image, FrmLauncher.IconTypeEnum.Application);

            IconConfig window = Open(i);
            Ui.Call(() => IconConfig.ShowMe(0, i, false));
            Ui.Call(() =>
            {
                Assert.Single(Application.OpenForms.OfType<IconConfig>());
                Assert.Equal(Pixels(IconTools.LoadIcon(image)), Pixels(window.picIcon.Image));
                // The candidates come from the icon path and from Run.
                Assert.Equal(new[] { image, run }, Candidates(window).Select(c => (string)c.Tag));
                Assert.Equal(Pixels(Color.Red), Pixels(CandidateImage(window, 0)));

                IconApp app = Sub<IconApp>(window);
                Find<TextBox>(app, "textDescription").Text = "Files";
                Find<TextBox>(app, "textRun").Text = "/bin/true";
                Find<TextBox>(app, "textArguments").Text = "-x";
                Find<TextBox>(app, "textStartIn").Text = "/tmp";
                TextBox key = Find<TextBox>(app, "textKey");
                Call(app, "textKey_KeyDown", key, new KeyEventArgs(Keys.Control | Keys.Shift | Keys.F5));
                Assert.Equal("Ctrl+Shift+F5", key.Text);

                FrmLauncher.sIcon icon = form.tabs[0].Icons[i];
                Assert.Equal(new[] { "Files", "/bin/true", "-x", "/tmp", "Ctrl+Shift+F5" }, new[] { icon.Desc, icon.Run, icon.Arguments, icon.StartIn, icon.KeyDesc });
                Assert.Equal((int)(Keys.Control | Keys.Shift | Keys.F5), icon.Key);
                Find<Button>(window, "butOK").PerformClick();
            });

            ConfigDS.IconRow row = SavedRow(i);
            Assert.Equal(new[] { "Files", "/bin/true", "-x", "/tmp", "Ctrl+Shift+F5", image }, new[] { row.Description, row.Run, row.Arguments, row.StartIn, row.KeyDesc, row.Icon });
            Assert.Equal((int)(Keys.Control | Keys.Shift | Keys.F5), row.Key);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ClosingSavesTheItemAndCancelPutsItBack(bool cancel)
        {
            string image = Png("Blue.png", Color.Blue);
            int i = Append("Before", "", "Default", FrmLauncher.IconTypeEnum.Application);
            IconConfig window = Open(i);
            Ui.Call(() =>
            {
                Find<TextBox>(Sub<IconApp>(window), "textDescription").Text = "After";
                window.SetIcon(image);
                if (cancel)
                    Find<Button>(window, "butCancel").PerformClick();
                else
                    window.Close();
            });

            string[] expected = cancel ? new[] { "Before", "Default" } : new[] { "After", image };
            FrmLauncher.sIcon icon = form.tabs[0].Icons[i];
            Assert.Equal(expected, new[] { icon.Desc, icon.IconPath });
            Assert.Equal(expected[1], Ui.Call(() => DBTools.GetIconRow(0, i).Icon));
            ConfigDS.IconRow row = SavedRow(i);
            Assert.Equal(expected, new[] { row.Description, row.Icon });
        }

        [Fact]
        public void BrowsedDroppedAndDeletedImagesChangeTheCandidatesAndAClickSetsOne()
        {
            string red = Png("Red.png", Color.Red), green = Png("Green.bmp", Color.Green), dll = folder + "Lib.dll";
            File.Copy(typeof(FrmLauncher).Assembly.Location, dll, true);
            int i = Append("Pictures", "", "", FrmLauncher.IconTypeEnum.Application);
            IconConfig window = Open(i);
            Ui.Call(() =>
            {
                Find<Button>(window, "butRemove").PerformClick();
                Assert.Empty(Candidates(window));
                // What Browse hands over: image files and a PE file, whose icons Mono cannot read.
                window.AddIcons(new[] { red, green, dll });
                Assert.Equal(new[] { red, green, dll }, Candidates(window).Select(c => (string)c.Tag));
                Assert.Equal(new[] { Pixels(Color.Red), Pixels(Color.Green), Pixels(IconTools.ImageDefault()) },
                    Enumerable.Range(0, 3).Select(n => Pixels(CandidateImage(window, n))));

                ListView list = Find<ListView>(window, "listView");
                list.Items[1].Selected = true;
                Call(window, "listView_KeyDown", list, new KeyEventArgs(Keys.Delete));
                Assert.Equal(new[] { red, dll }, Candidates(window).Select(c => (string)c.Tag));
                Assert.Equal(Pixels(IconTools.ImageDefault()), Pixels(CandidateImage(window, 1)));

                list.Items[0].Selected = true;
                Call(window, "listView_Click", list, EventArgs.Empty);
                Assert.Equal(red, form.tabs[0].Icons[i].IconPath);
                Assert.Equal(Pixels(Color.Red), Pixels(window.picIcon.Image));

                // A file dropped on the window adds candidates; an item of the bar dropped on the
                // picture sets its image.
                Call(window, "picIcon_DragDrop", window.picIcon, Drop(new DataObject(DataFormats.FileDrop, new[] { green })));
                Assert.Equal(green, (string)Candidates(window).Last().Tag);
                form.dragIcon = form.tabs[0].Icons[i];
                form.dragIcon.IconPath = green;
                form.dragInterno = true;
                Call(window, "picIcon_DragDrop", window.picIcon, Drop(new DataObject(DataFormats.StringFormat, "sTabLauncher")));
                form.dragInterno = false;
                Assert.Equal(green, form.tabs[0].Icons[i].IconPath);
                Assert.Equal(Pixels(Color.Green), Pixels(window.picIcon.Image));
                Find<Button>(window, "butOK").PerformClick();
            });
            Assert.Equal(green, SavedRow(i).Icon);
        }

        [Fact]
        public void SeparatorTextSettingsRedrawTheSeparatorAndAreSavedToItsRow()
        {
            IconConfig window = AddNew(true);
            int i = (int)Field(window, "iconIndex");
            Ui.Call(() =>
            {
                Assert.IsType<IconSeparator>(Find<Panel>(Sub<IconConfigAdd>(window), "panelContainer").Controls[0]);
                IconImage image = Sub<IconImage>(window);
                Find<TextBox>(image, "textDescription").Text = "Hi";
                Find<ComboBox>(image, "comboOrientation").SelectedIndex = (int)FrmLauncher.OrientationEnum.Horizontal;
                Find<TextBox>(image, "texFontSize").Text = "14";
                // A blank size box keeps the size; a new size keeps the style.
                Find<TextBox>(image, "texFontSize").Text = "";
                Find<Button>(image, "butI").PerformClick();
                Assert.Equal(14f, form.tabs[0].Icons[i].Separator.SeparatorFont.Size);
                Find<TextBox>(image, "texFontSize").Text = "16";
                Find<TrackBar>(image, "trackDescX").Value = 20;
                Call(image, "trackDescX_Scroll", null, EventArgs.Empty);
                Find<TrackBar>(image, "trackDescY").Value = 10;
                Call(image, "trackDescY_Scroll", null, EventArgs.Empty);

                FrmLauncher.sIcon icon = form.tabs[0].Icons[i];
                Assert.Equal("Hi", icon.Separator.Desc);
                Assert.Equal(FrmLauncher.OrientationEnum.Horizontal, icon.Separator.DescOrientation);
                Assert.Equal(new[] { 20, -10 }, new[] { icon.Separator.DescX, icon.Separator.DescY });
                Assert.True(icon.Separator.SeparatorFont.Italic);
                Assert.Equal(16f, icon.Separator.SeparatorFont.Size);
                Assert.NotEqual(Pixels(icon.IconOriginal), Pixels(icon.Icon));
                Assert.Equal(Pixels(icon.Icon), Pixels(window.picIcon.Image));
                Find<Button>(window, "butOK").PerformClick();
            });

            ConfigDS.SeparatorRow row = SavedRow(i).SeparatorRow;
            Assert.Equal(new object[] { "Hi", 0, 20, -10, 16f, "Italic" }, new object[] { row.Desc, (int)row.DescOrientation, row.DescX, row.DescY, row.FontSize, row.FontStyle });
        }

        [Fact]
        public void PlayerCommandsSetRunDescriptionAndImagesAndThePluginEditorStoresItsFields()
        {
            int player = Append("Next", "Next", "Next", FrmLauncher.IconTypeEnum.Player);
            IconConfig window = Open(player);
            Ui.Call(() =>
            {
                Assert.Equal(Pixels(IconTools.LoadIcon("Next")), Pixels(CandidateImage(window, 0)));
                Find<ComboBox>(Sub<IconPlayer>(window), "comboPlayer").SelectedIndex = (int)FrmLauncher.PlayerEnum.Pause;
                FrmLauncher.sIcon icon = form.tabs[0].Icons[player];
                Assert.Equal(new[] { "Pause", Languages.ResText.Pause }, new[] { icon.Run, icon.Desc });
                Assert.Equal(new[] { "Pause" }, Candidates(window).Select(c => (string)c.Tag));
                Assert.Equal(Pixels(IconTools.LoadIcon("Pause")), Pixels(CandidateImage(window, 0)));
                Find<Button>(window, "butOK").PerformClick();
            });
            Assert.Equal("Pause", SavedRow(player).Run);

            int plugin = Append("Plug", "", "", FrmLauncher.IconTypeEnum.Plugin);
            window = Open(plugin);
            Ui.Call(() =>
            {
                IconPlugin editor = Sub<IconPlugin>(window);
                Find<TextBox>(editor, "textDescription").Text = "Radio";
                Call(editor, "textKey_KeyDown", null, new KeyEventArgs(Keys.Alt | Keys.R));
                Find<Button>(window, "butOK").PerformClick();
            });
            ConfigDS.IconRow row = SavedRow(plugin);
            Assert.Equal(new object[] { "Radio", "Alt+R", (int)(Keys.Alt | Keys.R) }, new object[] { row.Description, row.KeyDesc, row.Key });
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ANewItemTakesTheChosenTypeOnOkAndCancelRemovesIt(bool cancel)
        {
            int count = Ui.Call(() => form.tabs[0].IconCount);
            IconConfig window = AddNew(false);
            int i = (int)Field(window, "iconIndex");
            Ui.Call(() =>
            {
                IconConfigAdd add = Sub<IconConfigAdd>(window);
                Find<ComboBox>(add, "comboType").SelectedIndex = (int)FrmLauncher.IconTypeEnum.Plugin;
                Assert.IsType<IconPlugin>(Find<Panel>(add, "panelContainer").Controls[0]);
                Assert.Equal(FrmLauncher.IconTypeEnum.Plugin, form.tabs[0].Icons[i].IconType);
                Find<Button>(window, cancel ? "butCancel" : "butOK").PerformClick();
            });

            Assert.Equal(cancel ? count : count + 1, form.tabs[0].IconCount);
            ConfigDS saved = launcher.Saved();
            Assert.Equal(form.tabs[0].IconCount, saved.Icon.Select("TabID = 0").Length);
            if (!cancel)
                Assert.Equal((byte)FrmLauncher.IconTypeEnum.Plugin, SavedRow(i).IconType);
        }

        [Fact]
        public void LoadIconGivesEachPseudoPathItsOwnPlaceholder()
        {
            string[] names = { "Default", "Separator", "PLAYER", "Previous", "Next", "Pause", "Stop", "Remove", "NowPlaying", "Volume", "VolumeSong", "Position", "http://example.org", folder };
            string[] images = names.Select(n => Pixels(IconTools.LoadIcon(n))).ToArray();
            Assert.Equal(names.Length, images.Distinct().Count());
            Assert.Equal(images[2], Pixels(IconTools.LoadIcon("PLAYER,138")));
            Assert.Equal(images[0], Pixels(IconTools.LoadIcon("")));
        }

        [Theory]
        [InlineData("Red.png", true)]
        [InlineData("Red.png,0", true)]
        [InlineData("Red.lnk", true)]
        [InlineData("Red.ico", true)]
        [InlineData("Lib.dll,3", false)]
        [InlineData("Missing.exe", false)]
        public void LoadIconReadsImageFilesAndShortcutsAndGivesTheDefaultForTheRest(string file, bool red)
        {
            Png("Red.png", Color.Red);
            File.Copy(typeof(FrmLauncher).Assembly.Location, folder + "Lib.dll", true);
            using (Bitmap bitmap = Bitmap(Color.Red))
            using (FileStream stream = File.Create(folder + "Red.ico"))
                Icon.FromHandle(bitmap.GetHicon()).Save(stream);
            Shortcuts.CreateShortcut(folder + "Red.lnk", folder + "Red.png");

            Image image = IconTools.LoadIcon(folder + file);
            Assert.Equal(red ? Pixels(Color.Red) : Pixels(IconTools.ImageDefault()), Pixels(image));
            Assert.Equal(file == "Red.lnk" ? Shortcuts.GetIconPath(folder + file) : folder + file, IconTools.newIconPath);
        }

        [Theory]
        [InlineData("{folder}", true)]
        [InlineData("list.pls", true)]
        [InlineData("list.M3U", true)]
        [InlineData("list.m3u8", true)]
        [InlineData("http://radio.example.org/listen.pls", true)]
        [InlineData("song.mp3", false)]
        [InlineData("http://radio.example.org:8000/", false)]
        public void IsPlayListSaysYesForFoldersAndPlaylistFiles(string run, bool expected)
        {
            Assert.Equal(expected, IconTools.IsPlayList(run.Replace("{folder}", folder)));
        }

        #region Helpers

        int Append(string desc, string run, string iconPath, FrmLauncher.IconTypeEnum type)
        {
            return Ui.Call(() =>
            {
                form.SelectTab(0);
                form.AddIconSpecial(run, desc, iconPath, type, true);
                return form.tabs[0].IconCount - 1;
            });
        }

        IconConfig Open(int iconIndex)
        {
            Ui.Call(() => IconConfig.ShowMe(0, iconIndex, false));
            return Ui.OpenForm<IconConfig>();
        }

        /// <summary>
        /// Add new item / Add separator of the bar's menu.
        /// </summary>
        IconConfig AddNew(bool separator)
        {
            Ui.Call(() => { form.SelectTab(0); Call(form, "AddIconNew", separator); });
            return Ui.OpenForm<IconConfig>();
        }

        ConfigDS.IconRow SavedRow(int iconIndex)
        {
            return (ConfigDS.IconRow)launcher.Saved().Icon.Select("TabID = 0 AND Id = " + iconIndex)[0];
        }

        string Png(string name, Color color)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(folder + name));
            using (Bitmap bitmap = Bitmap(color))
                bitmap.Save(folder + name, name.EndsWith(".bmp") ? System.Drawing.Imaging.ImageFormat.Bmp : System.Drawing.Imaging.ImageFormat.Png);
            return folder + name;
        }

        static Bitmap Bitmap(Color color)
        {
            Bitmap bitmap = new Bitmap(32, 32);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(color);
            return bitmap;
        }

        static string Pixels(Color color)
        {
            using (Bitmap bitmap = Bitmap(color))
                return Pixels(bitmap);
        }

        /// <summary>
        /// The picture in coarse colours, which an ImageList's copy keeps.
        /// </summary>
        static string Pixels(Image image)
        {
            StringBuilder text = new StringBuilder();
            using (Bitmap bitmap = new Bitmap(image, 32, 32))
                for (int y = 0; y < 32; y++)
                    for (int x = 0; x < 32; x++)
                    {
                        Color c = bitmap.GetPixel(x, y);
                        text.Append(c.A < 128 ? 8 : (c.R > 127 ? 4 : 0) + (c.G > 127 ? 2 : 0) + (c.B > 127 ? 1 : 0));
                    }
            return text.ToString();
        }

        static ListViewItem[] Candidates(IconConfig window)
        {
            return Find<ListView>(window, "listView").Items.Cast<ListViewItem>().ToArray();
        }

        static Image CandidateImage(IconConfig window, int n)
        {
            ListView list = Find<ListView>(window, "listView");
            return list.LargeImageList.Images[list.Items[n].ImageIndex];
        }

        static DragEventArgs Drop(DataObject data)
        {
            return new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy);
        }

        static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        static T Sub<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                T found = child as T ?? Sub<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }

        static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, args.Select(a => a == null ? typeof(object) : a.GetType()).ToArray(), null).Invoke(target, args);
        }

        static object Field(object target, string name)
        {
            return Ui.Call(() => target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target));
        }

        #endregion
    }
}
