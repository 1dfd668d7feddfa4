using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;
using System.Timers;
using sTabPlay.DataSets;
using System.Threading;

namespace sTabPlay
{
    public class AudioPlugin : sTabLauncher.IAudio
    {
        public static long mHost;
        public static PlayingType playingType;

        /// <summary>
        /// Contains:
        /// -PlayList: The Files to play
        /// -PlayListRandom: Shuffled ids of PlayList
        /// -NowPlaying: The current status of the music player
        /// </summary>
        private PlayListDS _playListDS;
        private PlayListDS playListDS
        {
            get
            {
                if (_playListDS == null)
                {
                    _playListDS = new PlayListDS();
                }
                return _playListDS;
            }
            set { _playListDS = value; }
        }

        private Radio _radio;
        private Radio radio
        {
            get
            {
                if (_radio == null)
                {
                    _radio = new Radio();
                    _radio.NowPlayingChanged += new EventHandler(_radio_NowPlayingChanged);
                }
                return _radio;
            }
        }

        private PlayListDS.NowPlayingRow _nowPlayingRow = null;
        private PlayListDS.NowPlayingRow nowPlayingRow
        {
            get
            {
                if (_nowPlayingRow == null)
                {
                    CheckNowPlaying();
                    // The status row is cached; loaders reset _nowPlayingRow to null so a newly
                    // loaded list is read again.
                    _nowPlayingRow = playListDS.NowPlaying[0];
                }
                return _nowPlayingRow;
            }
        }

        System.Timers.Timer TimePass = new System.Timers.Timer(1000);
        bool IsPlayList = false;
        bool IsPaused = false;
        bool IsEndOfPlaylist = false;
        string XmlPath = "";
        string _NowPlaying = "";
        string[] _NowPlayingInformation = null;
        bool _Random = false;
        bool _Repeat = false;
        bool _Crossfade = false;

        public AudioPlugin()
        {
            TimePass.Elapsed += new ElapsedEventHandler(TimePass_Elapsed);
        }

        public bool Initialize(long ParentHandle)
        {
            mHost = ParentHandle;
            return true;
        }

        public void Play(string path)
        {
            Play(path, false);
        }

        /// <summary>
        /// Any input is tried in order: playlist file or existing file, then directory, then as a
        /// radio URL, so an unreadable path ends up handed to the radio.
        /// </summary>
        private void Play(string path, bool isPlayingList)
        {
            // The previous source is released before the new one starts; StopPlaying uses
            // playingType, which still describes the old source here.
            StopPlaying();
            IsPlayList = isPlayingList;
            if (!PlayFile(path))
                if (!PlayDirectory(path))
                    try
                    {
                        radio.Initialize();
                        radio.Play(path);
                        playingType = PlayingType.PlayingRadio;
                        TimePass.Enabled = true;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                    }
        }

        private bool PlayFile(string path)
        {
            try
            {
                // Playlist extensions are matched before the existence check, so a missing .pls is
                // still loaded and its data file created. Only .PLS is parsed by ReadPlaylistFile;
                // .M3U and .M3U8 produce an empty list with one placeholder row.
                switch (Path.GetExtension(path).ToUpper())
                {
                    case ".PLS": PlayPlaylistFile(path);
                        return true;
                    case ".M3U": PlayPlaylistFile(path);
                        return true;
                    case ".M3U8": PlayPlaylistFile(path);
                        return true;
                }

                if (File.Exists(path))
                {
                    BASS.PlayStream(path);
                    playingType = PlayingType.PlayingStream;
                    _NowPlaying = Path.GetFileNameWithoutExtension(path);
                    _NowPlayingInformation = new string[] { "Path: " + path };
                    RaiseNowPlayingChanged();
                    TimePass.Enabled = true;
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
        }

        private bool PlayPlaylistFile(string path)
        {
            playListDS = new PlayListDS();
            LoadXmlPlaylistFile(playListDS, path);
            PlayCurrent();
            return true;
        }

        private bool PlayDirectory(string path)
        {
            if (!Directory.Exists(path)) return false;

            playListDS = new PlayListDS();
            LoadXmlDirectory(playListDS, path);
            PlayCurrent();
            return true;
        }

        public void Pause()
        {
            // The timer is stopped while paused so the stopped check in TimePass_Elapsed does not
            // treat the pause as end of track.
            if (IsPaused)
            {
                BASS.BASS_Start();
                IsPaused = false;
                TimePass.Enabled = true;
            }
            else
            {
                TimePass.Enabled = false;
                BASS.BASS_Pause();
                IsPaused = true;
            }
        }

        public void Stop()
        {
            // The timer is turned off first so it cannot advance the list while the stream is
            // being freed.
            TimePass.Enabled = false;
            StopPlaying();
            playingType = PlayingType.PlayingNothing;
            RaiseEndReached();
        }

        private void StopPlaying()
        {
            switch (playingType)
            {
                case PlayingType.PlayingStream:
                    BASS.StreamFree();
                    BASS.Free();
                    break;
                case PlayingType.PlayingRadio:
                    radio.Stop();
                    break;
            }
            IsPaused = false;
            _NowPlaying = "";
            _NowPlayingInformation = null;
            RaiseNowPlayingChanged();
        }

        public long Volume
        {
            get { throw new Exception("The method or operation is not implemented."); }
            set { throw new Exception("The method or operation is not implemented."); }
        }

        public float Position
        {
            get { throw new Exception("The method or operation is not implemented."); }
            set { throw new Exception("The method or operation is not implemented."); }
        }

        public float TotalTime
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public float ElapsedTime
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public float RemainingTime
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public string NowPlaying
        {
            get { return _NowPlaying; }
        }

        public string[] NowPlayingInformation
        {
            get { return _NowPlayingInformation; }
        }

        public string[] SupportedExtensions
        {
            get { return new string[] { "MP3", "WAV" }; }
        }

        public bool SupportsFolders
        {
            get { return true; }
        }

        public bool SupportsRadio
        {
            get { return true; }
        }

        public bool SupportsCrossfade
        {
            get { return false; }
        }

        public bool SupportsRandom
        {
            get { return true; }
        }

        public bool SupportsRepeat
        {
            get { return true; }
        }

        public bool Next()
        {
            TimePass.Enabled = false;
            try
            {
                // A track still playing or paused when Next is called counts as skipped; a stopped
                // stream means it finished, and the timer has already counted it as played.
                if (BASS.ActivityState != BASS.State.Stopped)
                    AddTimesSkipped();
            }
            catch
            {
            }

            // A list with one row is never advanced, so a single-track list stops after that
            // track.
            if (IsPlayList && playListDS.PlayList.Rows.Count > 1)
            {
                if (Random)
                {
                    // Next in shuffle mode walks PlayListRandom by Id; when none is left the order
                    // is reshuffled before deciding whether to wrap, so a new round never repeats
                    // the previous order.
                    var noRs = (PlayListDS.PlayListRandomRow[])playListDS.PlayListRandom.Select("Id > " + nowPlayingRow.IdRandom.ToString(), "Id");
                    if (noRs.Length > 0)
                    {
                        nowPlayingRow.IdRandom = noRs[0].Id;
                    }
                    else
                    {
                        RandomizePlayList();
                        if (Repeat)
                        {
                            nowPlayingRow.IdRandom = playListDS.PlayListRandom[0].Id;
                        }
                        else
                            return false;
                    }
                }
                else
                {
                    // Ignored rows are skipped in sequential order. Without Repeat, reaching the
                    // end returns false and the caller decides what to do.
                    var noR = (PlayListDS.PlayListRow[])playListDS.PlayList.Select("Ignore = 0 AND Id > " + nowPlayingRow.IdPlay.ToString());
                    if (noR.Length > 0)
                    {
                        nowPlayingRow.IdPlay = noR[0].Id;
                    }
                    else if (Repeat)
                    {
                        nowPlayingRow.IdPlay = ((PlayListDS.PlayListRow[])playListDS.PlayList.Select("Ignore = 0"))[0].Id;
                    }
                    else
                        return false;
                }

                PlayCurrent();
                playListDS.WriteXml(XmlPath);
                return true;
            }
            return false;
        }

        public bool Previous()
        {
            TimePass.Enabled = false;
            if (IsPlayList && playListDS.PlayList.Rows.Count > 1)
            {
                if (Random)
                {
                    var noRs = (PlayListDS.PlayListRandomRow[])playListDS.PlayListRandom.Select("Id < " + nowPlayingRow.IdRandom.ToString(), "Id Desc");
                    if (noRs.Length > 0)
                    {
                        nowPlayingRow.IdRandom = noRs[0].Id;
                    }
                    else if (Repeat)
                    {
                        // Wrapping backwards picks the entry with the highest Id.
                        noRs = (PlayListDS.PlayListRandomRow[])playListDS.PlayListRandom.Select("", "Id Desc");
                        nowPlayingRow.IdRandom = noRs[0].Id;
                    }
                    else
                        return false;
                }
                else
                {
                    var noR = (PlayListDS.PlayListRow[])playListDS.PlayList.Select("Ignore = 0 AND Id < " + nowPlayingRow.IdPlay.ToString(), "Id Desc");
                    if (noR.Length > 0)
                    {
                        nowPlayingRow.IdPlay = noR[0].Id;
                    }
                    else if (Repeat)
                    {
                        noR = (PlayListDS.PlayListRow[])playListDS.PlayList.Select("Ignore = 0", "Id Desc");
                        nowPlayingRow.IdPlay = noR[0].Id;
                    }
                    else
                        return false;
                }

                PlayCurrent();
                playListDS.WriteXml(XmlPath);
                return true;
            }
            return false;
        }

        public bool Remove()
        {
            if (IsPlayList)
            {
                if (Random)
                {
                    // In shuffle mode the random entry is deleted and its track flagged Ignore;
                    // sequential mode deletes every random entry pointing at the track so shuffle
                    // will not reach it either.
                    nowPlayingRow.PlayListRandomRow.PlayListRow.Ignore = true;
                    nowPlayingRow.PlayListRandomRow.Delete();
                }
                else
                {
                    nowPlayingRow.PlayListRow.Ignore = true;
                    foreach (PlayListDS.PlayListRandomRow rR in nowPlayingRow.PlayListRow.GetPlayListRandomRows())
                    {
                        rR.Delete();
                    }
                }
                CheckEmptyList();
                playListDS.WriteXml(XmlPath);
                // Next runs after the save, so skip counting and advancing happen on the already
                // shortened list.
                Next();
                return true;
            }
            return false;
        }

        public bool Random
        {
            get { return _Random; }
            // Turning shuffle on builds a random order only when a list is playing and none exists
            // yet.
            set
            {
                _Random = value;
                if (_Random)
                {
                    CheckRandomizePlayList();
                }
            }
        }

        public void RefreshList(string path)
        {
            if (Directory.Exists(path))
            {
                RefreshXmlDirectory(path);
            }
            else
            {
                RefreshXmlPlaylistFile(path);
            }
        }

        public void ManageList(string path)
        {
        }

        public bool Repeat
        {
            get { return _Repeat; }
            set { _Repeat = value; }
        }

        public bool Crossfade
        {
            get { return _Crossfade; }
            set { _Crossfade = value; }
        }

        /// <summary>
        /// Creates the single status row when the data file has none, starting at the first row of
        /// both tables. PlayListRandom must already hold a row here, or indexing [0] throws.
        /// </summary>
        private void CheckNowPlaying()
        {
            if (playListDS.NowPlaying.Rows.Count == 0)
            {
                var nRow = playListDS.NowPlaying.NewNowPlayingRow();
                nRow.IdPlay = playListDS.PlayList[0].Id;
                nRow.IdRandom = playListDS.PlayListRandom[0].Id;
                nRow.Path = "";
                nRow.Random = Random;
                playListDS.NowPlaying.AddNowPlayingRow(nRow);
                playListDS.WriteXml(XmlPath);
            }
        }

        /// <summary>
        /// Only the position is reset and saved; nothing is played.
        /// </summary>
        private void GoToFirst() //this is called at end of playlist, so that the playback does not continue silently
        {
            if (Random)
            {
                nowPlayingRow.IdRandom = playListDS.PlayListRandom[0].Id;
            }
            else
            {
                nowPlayingRow.IdPlay = playListDS.PlayList[0].Id;
            }

            playListDS.WriteXml(XmlPath);
        }

        private void AddTimesPlayed()
        {
            if (Random)
            {
                nowPlayingRow.PlayListRandomRow.PlayListRow.TimesPlayed++;
            }
            else
            {
                nowPlayingRow.PlayListRow.TimesPlayed++;
            }

            playListDS.WriteXml(XmlPath);
        }

        private void AddTimesSkipped()
        {
            if (Random)
            {
                nowPlayingRow.PlayListRandomRow.PlayListRow.TimesSkipped++;
            }
            else
            {
                nowPlayingRow.PlayListRow.TimesSkipped++;
            }

            playListDS.WriteXml(XmlPath);
        }

        /// <summary>
        /// Plays through Play(path, true), which stops the current source and keeps IsPlayList set.
        /// </summary>
        private void PlayCurrent()
        {
            string mSong = "";
            if (Random)
            {
                mSong = nowPlayingRow.PlayListRandomRow.PlayListRow.Path;
            }
            else
            {
                mSong = nowPlayingRow.PlayListRow.Path;
            }
            Play(mSong, true);
        }

        private void LoadXmlDirectory(PlayListDS plsDS, string path)
        {
            _nowPlayingRow = null;
            XmlPath = GetXmlName(path);
            if (File.Exists(XmlPath))
            {
                plsDS.ReadXml(XmlPath);
            }
            else
            {
                CreateXmlDirectory(plsDS, path);
            }
        }

        private void CreateXmlDirectory(PlayListDS plsDS, string path)
        {
            foreach (var mFile in Directory.GetFiles(path, "*.mp3", SearchOption.AllDirectories))
            {
                PlayListDS.PlayListRow pRow = plsDS.PlayList.NewPlayListRow();
                pRow.Path = mFile;
                pRow.Volume = 0;
                pRow.TimesPlayed = 0;
                pRow.TimesSkipped = 0;
                pRow.Ignore = false;
                plsDS.PlayList.AddPlayListRow(pRow);
            }

            CheckEmptyList(plsDS);

            string xmlPath = GetXmlName(path);

            RandomizePlayList(plsDS, xmlPath);

            plsDS.WriteXml(xmlPath);
        }

        private void RefreshXmlDirectory(string path)
        {
            string xmlName = GetXmlName(path);
            // When the refreshed path is the loaded list, the in-memory DataSet is updated so the
            // current play state is kept; other lists go through a temporary DataSet.
            if (xmlName == XmlPath)
            {
                if (File.Exists(xmlName))
                {
                    RefreshXmlDirectory(playListDS, path, XmlPath);
                }
                else
                {
                    CreateXmlDirectory(playListDS, path);
                }
            }
            else
            {
                PlayListDS plsDS = new PlayListDS();
                if (File.Exists(xmlName))
                {
                    plsDS.ReadXml(xmlName);
                    RefreshXmlDirectory(plsDS, path, xmlName);
                }
                else
                {
                    CreateXmlDirectory(plsDS, path);
                }
            }
        }

        private void RefreshXmlDirectory(PlayListDS playListDSR, string path, string pathXML)
        {
            RefreshXmlList(playListDSR, pathXML, new List<string>(Directory.GetFiles(path, "*.mp3", SearchOption.AllDirectories)));
        }

        private void LoadXmlPlaylistFile(PlayListDS plsDS, string path)
        {
            _nowPlayingRow = null;
            XmlPath = GetXmlName(path);
            if (File.Exists(XmlPath))
            {
                plsDS.ReadXml(XmlPath);
            }
            else
            {
                CreateXmlPlaylistFile(plsDS, path);
            }
        }

        private void CreateXmlPlaylistFile(PlayListDS plsDS, string path)
        {
            foreach (var mFile in ReadPlaylistFile(path))
            {
                PlayListDS.PlayListRow pRow = plsDS.PlayList.NewPlayListRow();
                pRow.Path = mFile;
                pRow.Volume = 0;
                pRow.TimesPlayed = 0;
                pRow.TimesSkipped = 0;
                pRow.Ignore = false;
                plsDS.PlayList.AddPlayListRow(pRow);
            }

            CheckEmptyList(plsDS);

            string xmlPath = GetXmlName(path);

            RandomizePlayList(plsDS, xmlPath);

            plsDS.WriteXml(xmlPath);
        }

        private void RefreshXmlPlaylistFile(string path)
        {
            string xmlName = GetXmlName(path);
            if (xmlName == XmlPath)
            {
                if (File.Exists(xmlName))
                {
                    RefreshXmlPlaylistFile(playListDS, path, XmlPath);
                }
                else
                {
                    CreateXmlPlaylistFile(playListDS, path);
                }
            }
            else
            {
                PlayListDS plsDS = new PlayListDS();
                if (File.Exists(xmlName))
                {
                    plsDS.ReadXml(xmlName);
                    RefreshXmlPlaylistFile(plsDS, path, xmlName);
                }
                else
                {
                    CreateXmlPlaylistFile(plsDS, path);
                }
            }
        }

        private void RefreshXmlPlaylistFile(PlayListDS playListDSR, string path, string pathXML)
        {
            RefreshXmlList(playListDSR, pathXML, ReadPlaylistFile(path));
        }

        private List<string> ReadPlaylistFile(string path)
        {
            List<string> res = new List<string>();
            switch (Path.GetExtension(path).ToUpper())
            {
                case ".PLS":
                    IniFile iniR = new IniFile(path);
                    // Entries are read as File1, File2 and so on until the first missing key, so a
                    // gap in numbering ends the list.
                    for (int i = 1; i < 100000; i++)
                    {
                        string mFile = iniR.GetString("playlist", String.Format("File{0}", i));
                        if (mFile != "")
                        {
                            res.Add(mFile);
                        }
                        else
                        {
                            break;
                        }
                    }
                    break;
            }
            return res;
        }

        private void RefreshXmlList(PlayListDS playListDSR, string pathXML, List<string> files)
        {
            foreach (var file in files)
            {
                // Single quotes in the path are doubled so a file name containing an apostrophe
                // does not break the Select filter expression.
                var pRows = (PlayListDS.PlayListRow[])playListDSR.PlayList.Select(String.Format("Path = '{0}'", file.Replace("'", "''")));
                if (pRows.Length == 0)
                {
                    PlayListDS.PlayListRow pRow = playListDSR.PlayList.NewPlayListRow();
                    pRow.Path = file;
                    pRow.Volume = 0;
                    pRow.TimesPlayed = 0;
                    pRow.TimesSkipped = 0;
                    pRow.Ignore = false;
                    playListDSR.PlayList.AddPlayListRow(pRow);
                }
            }

            int i = 0;
            // The row count is captured once and the index i only advances past kept rows; a
            // deleted row keeps its slot in Rows until changes are accepted, so each pass moves on
            // to the next unchecked row.
            for (int c = playListDSR.PlayList.Rows.Count, x = 0; x < c; x++)
            {
                // Only rows whose path is no longer in the source list are removed; rows already
                // present keep their play and skip counts, and new files were appended above with
                // zeroed counters.
                if (!files.Contains(playListDSR.PlayList.Rows[i]["Path"].ToString()))
                {
                    playListDSR.PlayList.Rows[i].Delete();
                }
                else
                {
                    i++;
                }
            }

            CheckEmptyList(playListDSR);

            RandomizePlayList(playListDSR, pathXML);

            playListDSR.WriteXml(pathXML);
        }

        private void CheckEmptyList()
        {
            CheckEmptyList(playListDS);
        }

        /// <summary>
        /// Guarantees at least one PlayList row so that PlayList[0] in CheckNowPlaying and
        /// GoToFirst does not fail; the placeholder has an empty Path.
        /// </summary>
        private void CheckEmptyList(PlayListDS playList)
        {
            if (playList.PlayList.Rows.Count == 0)
            {
                PlayListDS.PlayListRow pRow = playList.PlayList.NewPlayListRow();
                pRow.Path = "";
                pRow.Volume = 0;
                pRow.TimesPlayed = 0;
                pRow.TimesSkipped = 0;
                pRow.Ignore = false;
                playList.PlayList.AddPlayListRow(pRow);
            }
        }

        private void CheckRandomizePlayList()
        {
            if (playListDS.PlayListRandom.Rows.Count == 0 && IsPlayList)
            {
                RandomizePlayList();
            }
        }

        private void RandomizePlayList()
        {
            RandomizePlayList(playListDS);
        }

        private void RandomizePlayList(PlayListDS playList)
        {
            RandomizePlayList(playList, XmlPath);
        }

        private void RandomizePlayList(PlayListDS playList, string pathXML)
        {
            // The shuffled table is rebuilt from scratch, so any previous random order is lost;
            // every PlayList row that is not ignored gets one entry whose Id equals its own Id
            // before the swap loop.
            playList.PlayListRandom.Rows.Clear();

            foreach (PlayListDS.PlayListRow pRow in playList.PlayList)
            {
                if (pRow.Ignore) continue;
                var pRandomRow = playList.PlayListRandom.NewPlayListRandomRow();
                pRandomRow.Id = pRow.Id;
                pRandomRow.IdPlay = pRow.Id;
                playList.PlayListRandom.AddPlayListRandomRow(pRandomRow);
            }

            // With a single row there is nothing to shuffle, and Next(0) would be the only choice
            // anyway.
            if (playList.PlayListRandom.Rows.Count > 1)
            {
                Random random = new Random();
                for (int r = 0; r < playList.PlayListRandom.Rows.Count; r++)
                {
                    // Random.Next(n) returns 0 to n-1 exclusive of n, so with 5 rows rNumber is 0
                    // to 3 and the last row is never picked as a swap target. Only IdPlay values
                    // are swapped; the Id column stays in original order, which Next and Previous
                    // rely on when they walk by Id.
                    int rNumber = random.Next(playList.PlayListRandom.Rows.Count - 1);
                    int newVal = playList.PlayListRandom[r].IdPlay;

                    playList.PlayListRandom[r].IdPlay = playList.PlayListRandom[rNumber].IdPlay;
                    playList.PlayListRandom[rNumber].IdPlay = newVal;
                }
            }

            playList.WriteXml(pathXML);
        }

        public void About()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public void Settings()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        private void _radio_NowPlayingChanged(object sender, EventArgs e)
        {
            _NowPlaying = _radio.Status;
            _NowPlayingInformation = _radio.NowPlayingInformation;

            if (_NowPlaying.StartsWith("StreamTitle="))
            {
                // Radio status arrives as ICY metadata like StreamTitle='Artist -
                // Song';StreamUrl='x';, or from icecast as StreamTitle='Artist - Song'; alone.
                // Skipping 13 characters jumps past "';StreamUrl='" to the URL value, and a
                // trailing "';" is stripped.
                int urlAt = _NowPlaying.IndexOf("';StreamUrl");
                string Url = urlAt < 0 ? "" : _NowPlaying.Substring(urlAt + 13);
                if (Url.EndsWith("';"))
                {
                    Url = Url.Substring(0, Url.Length - 2);
                }
                if (Url != "")
                {
                    List<string> information = new List<string>(_NowPlayingInformation);
                    information.Add(Url);
                    _NowPlayingInformation = information.ToArray();
                }

                _NowPlaying = _NowPlaying.Replace("StreamTitle='", "");
                // Without a "';StreamUrl" marker the title ends at the last "';".
                int titleEnd = _NowPlaying.IndexOf("';StreamUrl");
                _NowPlaying = _NowPlaying.Substring(0, titleEnd < 0 ? _NowPlaying.LastIndexOf("';") : titleEnd);
            }

            RaiseNowPlayingChanged();
        }

        #region Events
        public enum PlayingType { PlayingNothing, PlayingStream, PlayingRadio };

        public event EventHandler EndReached;
        private void RaiseEndReached()
        {
            // Clears the display text before listeners are told playback ended.
            _NowPlaying = "";
            _NowPlayingInformation = null;
            if (EndReached != null)
                EndReached(this, new EventArgs());
        }

        public event EventHandler NowPlayingChanged;
        private void RaiseNowPlayingChanged()
        {
            if (NowPlayingChanged != null)
                NowPlayingChanged(this, new EventArgs());
        }

        public event EventHandler TimeSpan;
        private void RaiseTimeSpan()
        {
            if (TimeSpan != null)
                TimeSpan(this, new EventArgs());
        }

        /// <summary>
        /// Fires every second while playing. A stopped stream in a list counts as played and
        /// advances; at the end the position resets to the first track and EndReached is raised.
        /// </summary>
        private void TimePass_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (BASS.ActivityState == BASS.State.Stopped)
            {
                if (IsPlayList)
                {
                    AddTimesPlayed();

                    if (!Next())
                    {
                        GoToFirst(); //this is called at end of playlist, so that the playback does not continue silently
                        RaiseEndReached();
                    }
                }
                else
                {
                    _NowPlaying = "";
                    _NowPlayingInformation = null;
                }
            }
        }
        #endregion

        private string GetXmlName(string path)
        {
            // Per-list data is kept under local application data in sTabLauncher\Plugins, created
            // on first use.
            var pluginDataFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\sTabLauncher\\Plugins\\";
            if (!Directory.Exists(pluginDataFolder))
            {
                Directory.CreateDirectory(pluginDataFolder);
            }

            // The data file name is derived from the full path: C:\Music\Rock becomes
            // Music_Rock.xml after the drive colon is dropped and slashes become underscores. Two
            // paths that differ only in those characters map to the same file.
            string xmlName = System.IO.Path.GetDirectoryName(path) + "_" + Path.GetFileNameWithoutExtension(path);
            xmlName = xmlName.Replace('/', '_');
            xmlName = xmlName.Replace('\\', '_');
            xmlName = xmlName.Replace(":", "");
            xmlName = pluginDataFolder + xmlName.Trim() + ".xml";
            return xmlName;
        }
    }
}
