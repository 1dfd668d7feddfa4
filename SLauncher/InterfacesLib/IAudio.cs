using System;

namespace sTabLauncher
{
    /// <summary>
    /// An audio plug-in as the launcher drives it: one player per player tab. Initialize gets the
    /// launcher's window handle; EndReached and NowPlayingChanged tell the launcher to refresh.
    /// </summary>
    public interface IAudio
    {
        bool Initialize(long ParentHandle);
        event EventHandler EndReached;
        event EventHandler NowPlayingChanged;
        string NowPlaying { get; }
        string[] NowPlayingInformation { get; }
        void Play(string path);
        void Stop();
        void Pause();
        bool Previous();
        bool Next();
        bool Remove();
        void RefreshList(string path);
        void About();
        void Settings();
        long Volume { get; set; }
        float Position { get; set; }
        bool Random { get; set; }
        bool Repeat { get; set; }
        bool Crossfade { get; set; }
    }
}

namespace InterfacesLib
{
    /// <summary>
    /// Names the assembly that holds the plug-in interfaces.
    /// </summary>
    public static class PluginTypes
    {
    }
}
