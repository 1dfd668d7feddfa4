using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SLauncher.Classes;
using SLauncher.DataSets;
using Xunit;

namespace SLauncher.Tests
{
    /// <summary>
    /// The player tab and its audio plug-in sTabPlay (from the Plugins folder), driven through the
    /// launcher's own handlers and its AudioPlugin wrapper.
    /// </summary>
    public class PlayerTests
    {
        // Options → Tabs, Tab Type = Player.
        [Fact]
        public void SettingTabTypeToPlayerRegistersSTabPlayAndAddsTheCommandItems()
        {
            using (Player p = new Player())
            {
                ConfigDS.PluginRow plugin = DBTools.configDS.Plugin[0];
                Assert.Equal(1, DBTools.configDS.Plugin.Count);
                Assert.Equal("sTabPlay.dll", plugin.Path);
                Assert.Equal((byte)FrmLauncher.PluginType.Audio, plugin.PluginType);
                Assert.Equal(plugin.Id, p.Form.tabs[p.Tab].PluginAudioId);
                Assert.Equal(new[] { "Remove", "Stop", "Pause", "Previous", "Next" }, p.Form.tabs[p.Tab].Icons.Take(p.Form.tabs[p.Tab].IconCount).Select(i => i.Run));
                Assert.True(p.Audio.ImplementsInterface);
                // What Options → Plugins → Add checks on the chosen file.
                Assert.True(Ui.Call(() => new AudioPlugin(FrmLauncher.FormHandle, "sTabPlay.dll").ImplementsInterface));
            }
        }

        // A dropped file, clicked, hovered, paused and stopped.
        [Fact]
        public void DroppedFilePlaysShowsNowPlayingPausesAndStops()
        {
            using (Player p = new Player())
            {
                string song = p.Music("song.mp3", 600);
                int item = p.Drop(song);
                p.Click(item);
                Assert.Equal("Playing", ChannelState());
                Assert.Equal("song", p.Audio.NowPlaying);

                // The pointer moves over the open bar onto the player tab's header.
                Ui.Call(() => p.Form.ShowForm());
                Ui.WaitFor(() =>
                {
                    FrmLauncher.sTab tab = p.Form.tabs[p.Tab];
                    Call(p.Form, "FrmMouseMove", p.Form, new MouseEventArgs(MouseButtons.None, 0, (int)Get<float>(p.Form, "animX") + tab.X + tab.TabSize / 2, (int)Get<float>(p.Form, "animY") + p.Form.tabBaseY + 5, 0));
                    return Get<bool>(p.Form, "isShowingNowPlaying") ? "" : null;
                });

                Ui.Post(() => p.Audio.Execute("NowPlaying"));
                Assert.Equal(Languages.ResText.NowPlaying, Ui.Answer("OK"));
                Assert.Equal(new[] { "Path: " + song }, p.Audio.NowPlayingInformation);

                p.Click(p.Item("Pause"));
                Assert.Equal("Paused", ChannelState());
                p.Click(p.Item("Pause"));
                Assert.Equal("Playing", ChannelState());
                p.Click(p.Item("Stop"));
                Assert.Equal("Stopped", ChannelState());
                Assert.Equal("", p.Audio.NowPlaying);
            }
        }

        // A folder plays as a list; a finished track counts as played, Next as skipped.
        [Fact]
        public void DroppedFolderPlaysItsTracksInTurnAndCountsThem()
        {
            using (Player p = new Player())
            {
                foreach (string name in new[] { "a", "b", "c" })
                    p.Music(name + ".mp3", 3);
                p.Click(p.Drop(p.Dir));
                string[] order = p.Order();
                Assert.Equal(order[0], p.Audio.NowPlaying);

                Ui.WaitFor(() => p.Audio.NowPlaying == order[1] ? "" : null);
                Assert.Equal("1", p.Row(order[0])["TimesPlayed"]);
                Thread.Sleep(300); // the plug-in's timer thread is still saving the list
                p.Click(p.Item("Next"));
                Assert.Equal("1", p.Row(order[1])["TimesSkipped"]);
                Assert.Equal(order[2], p.Audio.NowPlaying);

                // At the end of the list it goes back to the first track and stops.
                Ui.WaitFor(() => p.Audio.NowPlaying == "" ? "" : null);
                Assert.Equal("1", p.Row(order[2])["TimesPlayed"]);
                Assert.Equal("0", p.List().Tables["NowPlaying"].Rows[0]["IdPlay"]);
                Assert.Equal("Stopped", ChannelState());
            }
        }

        // A .pls plays its entries in order; one with a single entry becomes that entry.
        [Fact]
        public void PlaylistFilePlaysItsEntriesAndASingleEntryOneBecomesThatEntry()
        {
            using (Player p = new Player())
            {
                string one = p.Music("one.mp3", 600), two = p.Music("two.mp3", 600);
                string pls = p.Dir + "/list.pls";
                File.WriteAllText(pls, "[playlist]\nFile1=" + one + "\nTitle1=One\nFile2=" + two + "\nNumberOfEntries=2\n");
                p.Click(p.Drop(pls));
                Assert.Equal("one", p.Audio.NowPlaying);
                p.Click(p.Item("Next"));
                Assert.Equal("two", p.Audio.NowPlaying);

                File.WriteAllText(pls, "[playlist]\nFile1=" + one + "\nTitle1=Only One\nNumberOfEntries=1\n");
                Ui.Call(() => p.Form.SelectTab(0));
                int single = p.Drop(pls, 0);
                FrmLauncher.sIcon icon = p.Form.tabs[0].Icons[single];
                Assert.Equal(one, icon.Run);
                Assert.Equal("Only One", icon.Desc);
            }
        }

        // An http:// item plays as radio.
        [Fact]
        public void RadioItemShowsTheStreamTitleAndTheStationInformation()
        {
            using (Player p = new Player())
            using (IcyServer server = new IcyServer(64, "StreamTitle='Artist - Song';StreamUrl='http://127.0.0.1/song';"))
            {
                p.Click(p.Drop(server.Url));
                Ui.WaitFor(() => p.Audio.NowPlaying == "Artist - Song" ? "" : null);
                Assert.Equal("Playing", ChannelState());
                Assert.Contains("Icy-MetaData: 1", server.Request);
                Assert.Equal(new[] { "icy-name:Loopback FM", "icy-metaint:64", "http://127.0.0.1/song" }, p.Audio.NowPlayingInformation);
                p.Click(p.Item("Stop"));
                Assert.Equal("Stopped", ChannelState());
            }
        }

        [Theory]
        [InlineData(8, "StreamTitle='A - B';StreamUrl='http://x/';", "A - B", "http://x/")]
        [InlineData(100, "StreamTitle='Only Title';StreamUrl='';", "Only Title", null)]
        public void RadioReadsEachMetadataBlockAfterMetaintBytes(int metaInt, string metadata, string title, string url)
        {
            using (Player p = new Player())
            using (IcyServer server = new IcyServer(metaInt, metadata))
            {
                p.Audio.Play(server.Url);
                Ui.WaitFor(() => p.Audio.NowPlaying == title ? "" : null);
                Assert.Equal(url, p.Audio.NowPlayingInformation.Skip(2).SingleOrDefault());
                p.Audio.Stop();
            }
        }

        // Icecast sends the title without a StreamUrl; the titles after it show too.
        [Fact]
        public void RadioTitleWithoutStreamUrlShowsAndSoDoesTheNextOne()
        {
            using (Player p = new Player())
            using (IcyServer server = new IcyServer(16, "StreamTitle='Artist - Song';", "StreamTitle='Next - Song';"))
            {
                p.Audio.Play(server.Url);
                Ui.WaitFor(() => p.Audio.NowPlaying == "Artist - Song" ? "" : null);
                Assert.Equal(new[] { "icy-name:Loopback FM", "icy-metaint:16" }, p.Audio.NowPlayingInformation);
                Ui.WaitFor(() => p.Audio.NowPlaying == "Next - Song" ? "" : null);
                p.Audio.Stop();
            }
        }

        // A removed track is not played again, in order or shuffled, when the list wraps or after
        // Refresh Playlist, while others remain.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RemovedTrackIsNotPlayedAgainAfterWrappingOrRefresh(bool random)
        {
            using (Player p = new Player())
            {
                foreach (string name in new[] { "a", "b", "c" })
                    p.Music(name + ".mp3", 600);
                int item = p.Drop(p.Dir);
                p.Form.tabs[p.Tab].Icons[item].Random = random;
                p.Form.tabs[p.Tab].Icons[item].Repeat = true;
                p.Click(item);
                string removed = p.Audio.NowPlaying;
                Assert.True(p.Audio.Remove());
                for (int i = 0; i < 12; i++)
                {
                    if (i == 6)
                        Ui.Call(() => { p.Form.SelectTab(p.Tab); p.Form.clickTabId = p.Tab; p.Form.clickIconId = item; Call(p.Form, "MenuIconRefreshList", null, EventArgs.Empty); });
                    Assert.True(p.Audio.Next());
                    Assert.NotEqual(removed, p.Audio.NowPlaying);
                }
            }
        }

        // Next, Previous and Remove walk the list in order (Random off) or in the shuffled order,
        // skip removed tracks, and wrap at either end only with Repeat.
        [Theory]
        [InlineData(false, false)]
        [InlineData(false, true)]
        [InlineData(true, false)]
        [InlineData(true, true)]
        public void NextPreviousAndRemoveFollowRandomAndRepeat(bool random, bool repeat)
        {
            using (Player p = new Player())
            {
                foreach (string name in new[] { "a", "b", "c", "d" })
                    p.Music(name + ".mp3", 600);
                int item = p.Drop(p.Dir);
                p.Form.tabs[p.Tab].Icons[item].Random = random;
                p.Form.tabs[p.Tab].Icons[item].Repeat = repeat;
                p.Click(item);

                string[] order = p.Order();
                if (random)
                    order = p.List().Tables["PlayListRandom"].Rows.Cast<DataRow>().OrderBy(r => int.Parse((string)r["Id"])).Select(r => order[int.Parse((string)r["IdPlay"])]).ToArray();
                Assert.Equal(order[0], p.Audio.NowPlaying);

                Assert.True(p.Audio.Next());
                Assert.True(p.Audio.Remove());
                Assert.Equal(order[2], p.Audio.NowPlaying);
                Assert.Equal("true", p.Row(order[1])["Ignore"]);
                Assert.True(p.Audio.Previous());
                Assert.Equal(order[0], p.Audio.NowPlaying);
                Assert.Equal(repeat, p.Audio.Previous());
                if (repeat)
                    Assert.Equal(order[3], p.Audio.NowPlaying);
                else
                {
                    Assert.True(p.Audio.Next());
                    Assert.True(p.Audio.Next());
                    Assert.False(p.Audio.Next());
                    Assert.Equal(order[3], p.Audio.NowPlaying);
                }
            }
        }

        [Fact]
        public void RefreshPlaylistAddsNewFilesDropsMissingOnesAndKeepsTheCounts()
        {
            using (Player p = new Player())
            {
                p.Music("a.mp3", 600);
                p.Music("b.mp3", 600);
                int item = p.Drop(p.Dir);
                p.Click(item);
                string skipped = p.Audio.NowPlaying;
                p.Click(p.Item("Next"));
                File.Delete(p.Dir + "/" + p.Audio.NowPlaying + ".mp3");
                p.Music("c.mp3", 600);

                Ui.Call(() => { p.Form.clickTabId = p.Tab; p.Form.clickIconId = item; Call(p.Form, "MenuIconRefreshList", null, EventArgs.Empty); });
                Assert.Equal(new[] { skipped, "c" }, p.Order());
                Assert.Equal(new[] { "1", "0" }, new[] { p.Row(skipped)["TimesSkipped"], p.Row("c")["TimesSkipped"] });
            }
        }

        [Theory]
        [InlineData("/music/Rock", "_music_Rock.xml")]
        [InlineData("/music/Rock/list.pls", "_music_Rock_list.xml")]
        [InlineData("/music_Rock/list.m3u", "_music_Rock_list.xml")]
        public void ListDataIsKeptUnderLocalAppDataByThePathsName(string path, string name)
        {
            object plugin = Plugin();
            string xml = (string)plugin.GetType().GetMethod("GetXmlName", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(plugin, new object[] { path });
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\sTabLauncher\\Plugins\\" + name, xml);
        }

        /// <summary>The Plugins folder beside the launcher, in the program's form (the test host runs elsewhere).</summary>
        static readonly string plugins = FrmLauncher.PluginsPath = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "\\Plugins\\";

        static object Plugin()
        {
            return Activator.CreateInstance(Assembly.LoadFile(Path.GetFullPath(plugins + "sTabPlay.dll")).GetType("sTabPlay.AudioPlugin"));
        }

        /// <summary>The sTabPlay BASS class's view of the current channel.</summary>
        static string ChannelState()
        {
            Type bass = Plugin().GetType().Assembly.GetType("sTabPlay.BASS");
            return bass.GetProperty("ActivityState").GetValue(null).ToString();
        }

        static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);
        }

        /// <summary>
        /// A started launcher whose new tab was set to Player in Options → Tabs, a music folder,
        /// and the plug-in's list data, removed at the end.
        /// </summary>
        class Player : IDisposable
        {
            readonly Launcher launcher = new Launcher();
            public readonly FrmLauncher Form;
            public readonly short Tab;
            public readonly string Dir;

            public Player()
            {
                Assert.NotNull(plugins);
                Dir = launcher.Folder + "music";
                Directory.CreateDirectory(Dir);
                launcher.Start();
                launcher.ChooseLanguage();
                Form = launcher.Loaded();
                Tab = (short)Form.tabCount;
                // Options → Tabs → Add, then Tab Type = Player, answered Yes, then OK.
                UserControls.Tabs tabs = Ui.Call(() => { Forms.Options.ShowMe(Forms.Options.OptionMenus.Tabs); return UserControls.Tabs.Me(); });
                Ui.Call(() => Call(tabs, "butAddTab_Click", null, EventArgs.Empty));
                Ui.Post(() => Get<ComboBox>(tabs, "comboTabType").SelectedIndex = (int)FrmLauncher.TabTypeEnum.Player);
                Ui.Answer("Yes");
                Ui.WaitFor(() => Form.tabs[Tab].IconCount == 5 ? "" : null);
                Ui.Call(() => Call(Forms.Options.Me, "butOK_Click", null, EventArgs.Empty));
            }

            public AudioPlugin Audio { get { return Ui.Call(() => AudioPlugin.Me(Form.tabs[Tab].PluginAudioId)); } }

            static readonly string data = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "/sTabLauncher/Plugins/";

            public string Xml { get { return data + Dir.Replace('/', '_') + ".xml"; } }

            /// <summary>A stand-in track that plays for the given seconds (16,000 bytes a second).</summary>
            public string Music(string name, int seconds)
            {
                using (FileStream f = File.Create(Dir + "/" + name))
                    f.SetLength(16000L * seconds);
                return Dir + "/" + name;
            }

            /// <summary>Drops a path (or text) on the tab and returns the new item's index (it goes where the pointer is).</summary>
            public int Drop(string path, short tab = -1)
            {
                tab = tab < 0 ? Tab : tab;
                DataObject data = path.StartsWith("http") ? new DataObject(DataFormats.StringFormat, path) : new DataObject(DataFormats.FileDrop, new[] { path });
                return Ui.Call(() =>
                {
                    Form.SelectTab(tab);
                    string[] before = Form.tabs[tab].Icons.Select(i => i.Run).ToArray();
                    Call(Form, "FrmDragDrop", Form, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                    return Array.FindIndex(Form.tabs[tab].Icons, i => !before.Contains(i.Run));
                });
            }

            public int Item(string run)
            {
                return Array.FindIndex(Form.tabs[Tab].Icons, i => i.Run == run);
            }

            public void Click(int item)
            {
                Ui.Call(() => Call(Form, "ExecuteApp", Tab, item));
            }

            /// <summary>
            /// The list's data file, read again while the plug-in's timer is writing it. It is read
            /// letting others write: under Mono a write that meets a reader who does not empties the
            /// file and fails.
            /// </summary>
            public DataSet List()
            {
                return Ui.WaitFor(() =>
                {
                    try
                    {
                        DataSet list = new DataSet();
                        using (FileStream file = new FileStream(Xml, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                            list.ReadXml(file);
                        return list;
                    }
                    catch (System.Xml.XmlException) { return null; }
                });
            }

            /// <summary>The list's tracks by name, in the order of their Ids.</summary>
            public string[] Order()
            {
                return List().Tables["PlayList"].Rows.Cast<DataRow>().Select(r => Path.GetFileNameWithoutExtension((string)r["Path"])).ToArray();
            }

            public DataRow Row(string name)
            {
                return List().Tables["PlayList"].Rows.Cast<DataRow>().Single(r => Path.GetFileNameWithoutExtension((string)r["Path"]) == name);
            }

            public void Dispose()
            {
                if (Audio != null) Audio.Stop();
                foreach (string xml in Directory.GetFiles(data, Dir.Replace('/', '_') + "*"))
                    File.Delete(xml);
                launcher.Dispose();
            }
        }

        /// <summary>
        /// A shoutcast server on 127.0.0.1 for one listener: after the ICY headers, metaInt bytes of
        /// audio, an empty metadata block, metaInt bytes more and then the given metadata, padded to
        /// 16 bytes, again and again until the listener hangs up (5 s at most); given several, each
        /// is sent for an equal share of that time, in turn.
        /// </summary>
        class IcyServer : IDisposable
        {
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            public string Request = "";

            public IcyServer(int metaInt, params string[] metadata)
            {
                listener.Start();
                Thread thread = new Thread(() =>
                {
                    try
                    {
                        using (TcpClient client = listener.AcceptTcpClient())
                        {
                            NetworkStream stream = client.GetStream();
                            byte[] buffer = new byte[4096];
                            while (!Request.Contains("\r\n\r\n"))
                                Request += Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer, 0, buffer.Length));
                            byte[] head = Encoding.ASCII.GetBytes("ICY 200 OK\r\nicy-name:Loopback FM\r\ncontent-type:audio/mpeg\r\nicy-metaint:" + metaInt + "\r\n\r\n");
                            stream.Write(head, 0, head.Length);
                            for (int i = 0; i < 50; i++)
                            {
                                byte[] meta = Encoding.UTF8.GetBytes(metadata[i * metadata.Length / 50]);
                                Array.Resize(ref meta, (meta.Length + 15) / 16 * 16);
                                stream.Write(new byte[metaInt + 1], 0, metaInt + 1);
                                stream.Write(new byte[metaInt], 0, metaInt);
                                stream.WriteByte((byte)(meta.Length / 16));
                                stream.Write(meta, 0, meta.Length);
                                Thread.Sleep(100);
                            }
                        }
                    }
                    catch (Exception) { }
                });
                thread.IsBackground = true;
                thread.Start();
            }

            public string Url { get { return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/stream"; } }

            public void Dispose()
            {
                listener.Stop();
            }
        }
    }
}
