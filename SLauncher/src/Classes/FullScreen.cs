/*
 * Reports whether the window that has focus exactly fills the monitor it sits on. A lazily created
 * single instance captures the desktop and shell window handles once. The public static check then
 * compares each foreground window against those handles before measuring its rectangle against the
 * bounds of its screen.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;

namespace SLauncher.Classes
{
    public class FullScreen
    {
        [DllImport("user32.dll")]
        private static extern IntPtr GetForegroundWindow();
        [DllImport("user32.dll")]
        private static extern IntPtr GetDesktopWindow();
        [DllImport("user32.dll")]
        private static extern IntPtr GetShellWindow();
        [DllImport("user32.dll", SetLastError = true)]
        private static extern int GetWindowRect(IntPtr hwnd, out RECT rc);

        /// <summary>
        /// Created on the first call to the Instance property and reused afterwards, so the two
        /// handles are fetched only once.
        /// </summary>
        private static FullScreen mInstance;//Singleton

        private IntPtr desktopHandle; //Desktop and 
        private IntPtr shellHandle;   //shell window Handles

        private static FullScreen Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new FullScreen();
                }
                return mInstance;
            }
        }

        //私有构造函数
        private FullScreen()
        {
            desktopHandle = GetDesktopWindow();
            // These two windows are kept so that they are excluded from the size comparison and
            // are never reported as a full-screen app.
            shellHandle = GetShellWindow();
        }

        private bool mHasFullScreenApp()
        {
            RECT appBounds;
            System.Drawing.Rectangle screenBounds;

            //get the window that has user focus
            IntPtr hWnd = GetForegroundWindow();

            // Is Foreground window a normal window or fullscreen app ?
            if (!hWnd.Equals(IntPtr.Zero) &&
                !hWnd.Equals(desktopHandle) &&
                !hWnd.Equals(shellHandle))
            {
                // yes: check it's size
                GetWindowRect(hWnd, out appBounds);
                // The bounds come from the monitor holding the window, so on a multi-monitor setup
                // the window is measured against its own screen rather than the primary one.
                screenBounds = Screen.FromHandle(hWnd).Bounds;
                // Only size is compared, and both sides must match exactly: a 0,0,1920,1080
                // rectangle on a 1920x1080 screen gives 1080 and 1920 and returns true, while one
                // pixel less in either direction returns false.
                if ((appBounds.Bottom - appBounds.Top) == screenBounds.Height &&
                    (appBounds.Right - appBounds.Left) == screenBounds.Width)
                {
                    // yes it's fullscreen
                    return true;
                }
            }
            // Reached when there is no foreground window, when it is the desktop or shell, or when
            // its size differs from the screen.
            return false;
        }

        public static bool HasFullScreenApp()
        {
            return Instance.mHasFullScreenApp();
        }
    }

}
