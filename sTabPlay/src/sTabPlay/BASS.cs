/*
 * Wraps the native bass.dll audio library in a static class that plays one file stream at a time.
 * The enums hold flag and code values for the native calls. A shared handle in Channel and the
 * last reading in Level tie the methods together. PlayStream initializes the device on first use
 * through BassInitialized, releases the previous stream, then creates and starts a new one.
 * ChannelGetLevel, ActivityState and StreamFree then act on that stored handle, and Free releases
 * the device so the next use initializes it again.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace sTabPlay
{
    internal class BASS
    {
        [Flags]
        public enum BASSStream
        {
            /// <summary>
            /// The enum's underlying type is int, so the top bit 0x80000000 has to be written as
            /// the negative value -2147483648.
            /// </summary>
            BASS_UNICODE = -2147483648,
            BASS_DEFAULT = 0,
            BASS_SAMPLE_8BITS = 0x1,
            BASS_SAMPLE_MONO = 0x2,
            BASS_SAMPLE_LOOP = 0x4,
            BASS_SAMPLE_3D = 0x8,
            BASS_SAMPLE_SOFTWARE = 0x10,
            BASS_WINAMP_SYNC_BITRATE = 0x64,
            BASS_SAMPLE_FX = 0x80,
            BASS_SAMPLE_FLOAT = 0x100,
            BASS_AC3_DOWNMIX_2 = 0x200,
            /// <summary>
            /// Several names share one value, such as 0x200 here and 0x400 just below, so turning a
            /// number back into a name is ambiguous; pass flags by name.
            /// </summary>
            BASS_CD_SUBCHANNEL = 0x200,
            BASS_CD_SUBCHANNEL_NOHW = 0x400,
            BASS_AC3_DOWNMIX_4 = 0x400,
            BASS_AC3_DOWNMIX_DOLBY = 0x600,
            BASS_AC3_DYNAMIC_RANGE = 0x800,
            BASS_MIXER_END = 0x10000,
            BASS_MIXER_MATRIX = 0x10000,
            BASS_STREAM_PRESCAN = 0x20000,
            BASS_MIXER_NONSTOP = 0x20000,
            BASS_STREAM_AUTOFREE = 0x40000,
            BASS_STREAM_RESTRATE = 0x80000,
            BASS_STREAM_BLOCK = 0x100000,
            BASS_STREAM_DECODE = 0x200000,
            BASS_AAC_STEREO = 0x400000,
            BASS_MIXER_DOWNMIX = 0x400000,
            BASS_WV_STEREO = 0x400000,
            BASS_MIXER_NORAMPIN = 0x800000,
            BASS_STREAM_STATUS = 0x800000,
            /// <summary>
            /// Bits 24 to 27 hold a speaker pair number from 1 to 15, and LEFT or RIGHT sets a
            /// higher bit on top of it; for example FRONTLEFT 0x11000000 is LEFT 0x10000000 | PAIR1
            /// 0x1000000.
            /// </summary>
            BASS_SPEAKER_FRONT = 0x1000000,
            BASS_SPEAKER_PAIR1 = 0x1000000,
            BASS_SPEAKER_REAR = 0x2000000,
            BASS_SPEAKER_PAIR2 = 0x2000000,
            BASS_SPEAKER_CENLFE = 0x3000000,
            BASS_SPEAKER_PAIR3 = 0x3000000,
            BASS_SPEAKER_PAIR4 = 0x4000000,
            BASS_SPEAKER_REAR2 = 0x4000000,
            BASS_SPEAKER_PAIR5 = 0x5000000,
            BASS_SPEAKER_PAIR6 = 0x6000000,
            BASS_SPEAKER_PAIR7 = 0x7000000,
            BASS_SPEAKER_PAIR8 = 0x8000000,
            BASS_SPEAKER_PAIR9 = 0x9000000,
            BASS_SPEAKER_PAIR10 = 0xA000000,
            BASS_SPEAKER_PAIR11 = 0xB000000,
            BASS_SPEAKER_PAIR12 = 0xC000000,
            BASS_SPEAKER_PAIR13 = 0xD000000,
            BASS_SPEAKER_PAIR14 = 0xE000000,
            BASS_SPEAKER_PAIR15 = 0xF000000,
            BASS_SPEAKER_LEFT = 0x10000000,
            BASS_SPEAKER_FRONTLEFT = 0x11000000,
            BASS_SPEAKER_REARLEFT = 0x12000000,
            BASS_SPEAKER_CENTER = 0x13000000,
            BASS_SPEAKER_REAR2LEFT = 0x14000000,
            BASS_SPEAKER_RIGHT = 0x20000000,
            BASS_SPEAKER_FRONTRIGHT = 0x21000000,
            BASS_SPEAKER_REARRIGHT = 0x22000000,
            BASS_SPEAKER_LFE = 0x23000000,
            BASS_SPEAKER_REAR2RIGHT = 0x24000000,
        }
        [Flags]
        public enum BASSRecord
        {
            BASS_DEFAULT = 0,
            BASS_RECORD_PAUSE = 0x8000,
            BASS_SAMPLE_8BITS = 0x1,
            BASS_SAMPLE_FLOAT = 0x100,
        }
        public enum BASSSync
        {
            /// <summary>
            /// This is the top bit, so it can be ORed with any of the small type codes below
            /// without overlapping them, e.g. ONETIME | END.
            /// </summary>
            BASS_SYNC_ONETIME = -2147483648,
            BASS_SYNC_POS = 0x0,
            BASS_SYNC_MUSICINST = 0x1,
            BASS_SYNC_END = 0x2,
            BASS_SYNC_MUSICFX = 0x3,
            BASS_SYNC_META = 0x4,
            BASS_SYNC_SLIDE = 0x5,
            BASS_SYNC_STALL = 0x6,
            BASS_SYNC_DOWNLOAD = 0x7,
            BASS_SYNC_FREE = 0x8,
            BASS_SYNC_MUSICPOS = 0xA,
            BASS_WINAMP_SYNC_BITRATE = 0x64,
            BASS_SYNC_CD_ERROR = 0x3E8,
            BASS_SYNC_WMA_CHANGE = 0x3E9,
            BASS_SYNC_CD_SPEED = 0x3EA,
            BASS_SYNC_MIDI_MARKER = 0x10000,
            BASS_SYNC_MIDI_LYRIC = 0x10001,
            BASS_SYNC_MESSAGE = 0x20000000,
            BASS_SYNC_MIXTIME = 0x40000000,
        }
        public enum BASSStreamFilePosition
        {
            /// <summary>
            /// DECODE and CURRENT share 0, so either name selects the same position mode.
            /// </summary>
            BASS_FILEPOS_DECODE = 0x0,
            BASS_FILEPOS_CURRENT = 0x0,
            BASS_FILEPOS_DOWNLOAD = 0x1,
            BASS_FILEPOS_END = 0x2,
            BASS_FILEPOS_START = 0x3,
            BASS_FILEPOS_WMA_BUFFER = 0x3E8,
        }
        public enum WMAStreamFlags
        {
            Default = 0x0,
            Loop = 0x4,
            ThreeDee = 0x8,
            FX = 0x80,
        }
        [Flags]
        public enum SampleInfoFlags
        {
            Default = 0x0,
            EightBits = 0x1,
            Mono = 0x2,
            Loop = 0x4,
            ThreeDee = 0x8,
            Software = 0x10,
            MuteMax = 0x20,
            VAM = 0x40,
            FX = 0x80,
            OverrideVolume = 0x10000,
            OverridePosition = 0x20000,
            /// <summary>
            /// 0x30000 is exactly OverrideVolume | OverridePosition, so testing for it with HasFlag
            /// is true only when both bits are set.
            /// </summary>
            OverrideDistance = 0x30000,
        }

        /// <summary>
        /// Values match the integers that BASS_ChannelIsActive returns, which ActivityState casts
        /// directly.
        /// </summary>
        public enum State : int
        {
            Stopped = 0,
            Playing = 1,
            Stalled = 2,
            Paused = 3
        }
        /// <summary>
        /// A delegate handed to a native call must stay referenced by managed code for as long as
        /// the library can call it, or the garbage collector may reclaim it.
        /// </summary>
        public delegate void DOWNLOADPROC(IntPtr buffer, int length, int user);
        public delegate bool RECORDPROC(int handle, IntPtr buffer, int length, int user);
        public delegate void SYNCPROC(int handle, int channel, int data, int user);
        private const String bassDll = "bass.dll";
        private const String bassWmaDll = "basswma.dll";
        /// <summary>
        /// Set only by the BassInitialized getter and cleared only by Free.
        /// </summary>
        private static bool _BassInitialized;
        private static uint level;
        /// <summary>
        /// Handle of the current stream; 0 means no stream is held.
        /// </summary>
        private static uint channel;

        [DllImport(bassDll)]
        public extern static bool BASS_Init(int device, uint freq, uint flag, IntPtr hParent, uint GUID);
        [DllImport(bassDll)]
        public extern static bool BASS_Free();
        [DllImport(bassDll)]
        public extern static bool BASS_StreamFree(uint Channel);
        [DllImport(bassDll)]
        public extern static uint BASS_StreamCreateFile(bool mem, string file, uint offset, uint length, uint flags);
        [DllImport(bassDll)]
        public extern static bool BASS_ChannelPlay(uint Channel, bool restart);
        [DllImport(bassDll)]
        public extern static bool BASS_ChannelStop(uint Channel);
        [DllImport(bassDll)]
        public extern static uint BASS_ChannelGetLevel(uint Channel);
        [DllImport(bassDll)]
        public extern static uint BASS_StreamCreateURL(string url, int offset, int flags, BASS.DOWNLOADPROC proc, int user);
        [DllImport(bassDll)]
        public extern static int BASS_StreamGetFilePosition(uint handle, int mode);
        [DllImport(bassDll)]
        public extern static int BASS_ChannelSetSync(uint handle, int type, long param, SYNCPROC proc, int user);
        [DllImport(bassDll)]
        public extern static bool BASS_RecordInit(int device);
        [DllImport(bassDll)]
        public extern static int BASS_RecordStart(int freq, int chans, int flags, BASS.RECORDPROC proc, int user);
        [DllImport(bassDll)]
        public extern static bool BASS_PluginFree(int handle);
        [DllImport(bassDll)]
        public extern static long BASS_Pause();
        [DllImport(bassDll)]
        public extern static long BASS_Start();
        [DllImport(bassDll)]
        public extern static bool BASS_Stop();
        [DllImport(bassDll)]
        public extern static int BASS_ChannelSetPosition(IntPtr handle, long pos);
        [DllImport(bassDll)]
        protected extern static long BASS_ChannelGetPosition(IntPtr handle);
        [DllImport(bassDll)]
        private extern static int BASS_ChannelIsActive(uint handle);
        [DllImport(bassWmaDll)]
        public extern static uint BASS_WMA_StreamCreateFile(int mem, string filename, int offset, int length, int flags);
        public static State ActivityState
        {
            get
            {
                try
                {
                    // A handle of 0 or a stopped stream casts to Stopped. Any exception, such as
                    // bass.dll failing to load, is written to the console and also reported as
                    // Stopped.
                    return (State)BASS.BASS_ChannelIsActive(BASS.Channel);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e);
                    return State.Stopped;
                }
            }
        }
        public static bool BassInitialized
        {
            get
            {
                // Lazy initialization happens on the first read: output device 1 at 44100 Hz with
                // no flags, with the window handle from AudioPlugin.mHost as parent. A failed init
                // leaves the flag false, so the next read tries again.
                if (!BASS._BassInitialized)
                {
                    BASS._BassInitialized = BASS.BASS_Init(1, 44100, 0, (IntPtr)AudioPlugin.mHost, 0);
                }
                return BASS._BassInitialized;
            }
        }
        public static uint Level
        {
            get
            {
                return BASS.level;
            }
            set
            {
                BASS.level = value;
            }
        }
        public static uint Channel
        {
            get
            {
                return BASS.channel;
            }
            set
            {
                BASS.channel = value;
            }
        }
        public static bool Free()
        {
            bool result = false;
            // The flag is read, not BassInitialized, which would call BASS_Init first.
            if (BASS._BassInitialized)
            {
                result = BASS.BASS_Free();
            }
            // The flag is cleared whatever the result, so the next BassInitialized read calls
            // BASS_Init again.
            BASS._BassInitialized = false;
            return result;
        }
        public static void StreamFree()
        {
            // The native free is skipped for the empty handle 0. Both fields are then reset, so
            // later level or state reads do not use a handle that was already released.
            if (BASS.Channel != 0u)
            {
                BASS.BASS_StreamFree(BASS.Channel);
            }
            BASS.Channel = 0u;
            BASS.Level = 0u;
        }
        public static void PlayStream(string path)
        {
            // If initialization fails, nothing happens and any earlier stream keeps playing.
            if (BASS.BassInitialized)
            {
                // The old stream is released before Channel is overwritten, since otherwise its
                // handle would be lost. If the file is missing, playback has stopped and Channel
                // stays 0.
                BASS.StreamFree();
                if (System.IO.File.Exists(path))
                {
                    // An offset of 0 and a length of 0 open the whole file, and flags of 0 select
                    // default decoding.
                    BASS.Channel = BASS.BASS_StreamCreateFile(false, path, 0u, 0u, 0u);
                    // With restart false, playback continues from the stream's current position,
                    // which is the start for a stream just created.
                    BASS.BASS_ChannelPlay(BASS.Channel, false);
                }
            }
        }
        /// <summary>
        /// Returns the reading and also stores it in Level, so Level always holds the most recent
        /// result; a handle of 0 resets it to 0 without calling the library.
        /// </summary>
        public static uint ChannelGetLevel(uint UseChannel)
        {
            if (UseChannel != 0u)
            {
                uint channelLevel = BASS.BASS_ChannelGetLevel(UseChannel);
                // uint.MaxValue has all bits set, which the native call returns on error; it is
                // mapped to 0 so callers read silence rather than a maximal level.
                if (channelLevel == uint.MaxValue)
                {
                    channelLevel = 0u;
                }
                BASS.Level = channelLevel;
            }
            else
            {
                BASS.Level = 0u;
            }
            return BASS.Level;
        }
    }
}
