using System;
using System.IO;

namespace SLauncher
{
    /// <summary>
    /// Only one launcher runs per user: the first start holds a lock on a file in the config
    /// folder for as long as it runs, and a later start that cannot take the lock finds it.
    /// </summary>
    public static class PreviousInstance
    {
        private static FileStream lockFile;

        public static IntPtr MainWindowHandle { get; private set; }

        public static bool HasPreviousInstance()
        {
            try
            {
                Directory.CreateDirectory(FrmLauncher.ConfigPath);
                lockFile = new FileStream(FrmLauncher.ConfigPath + "SLauncher.lock", FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                lockFile.Lock(0, 1);
                return false;
            }
            catch (IOException)
            {
                return true;
            }
        }

        public static void SetMainWindowHandle(IntPtr hwnd)
        {
            MainWindowHandle = hwnd;
        }
    }
}
