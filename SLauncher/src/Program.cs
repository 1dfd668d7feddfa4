/*
 * Starts the launcher. It exits at once if another instance is already running; otherwise it
 * enables visual styles, raises thread and process priority and runs the main form's message loop.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;

namespace SLauncher
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (PreviousInstance.HasPreviousInstance()) return;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Thread.CurrentThread.Priority = ThreadPriority.Highest;
            Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.High;
            Application.Run(new FrmLauncher());
        }
    }
}
