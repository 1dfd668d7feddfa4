using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SLauncher;
using SLauncher.Classes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SLauncher.Tests
{
    /// <summary>
    /// One UI thread for every test, as the program has one: work is sent to it, and a modal
    /// dialog it shows can be answered from the test like a user would.
    /// </summary>
    static class Ui
    {
        static readonly Control marshal = Start();

        static Control Start()
        {
            Control control = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                control = new Control();
                control.CreateControl();
                IntPtr handle = control.Handle;
                ready.Set();
                // Application.Exit, as the program calls it, ends a loop; the thread serves on.
                while (true)
                    Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            return control;
        }

        public static T Call<T>(Func<T> work) { return (T)marshal.Invoke(work); }

        public static void Call(Action work) { marshal.Invoke(work); }

        static Exception error;

        /// <summary>
        /// Starts work that may show modal dialogs; what it throws is thrown by the next WaitFor.
        /// </summary>
        public static void Post(Action work)
        {
            marshal.BeginInvoke((Action)(() => { try { work(); } catch (Exception e) { error = e; } }));
        }

        public static T WaitFor<T>(Func<T> probe, int milliseconds = 20000) where T : class
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
            {
                if (error != null)
                {
                    Exception e = error;
                    error = null;
                    throw new InvalidOperationException("The UI thread failed", e);
                }
                T result = Call(probe);
                if (result != null)
                    return result;
                Thread.Sleep(50);
            }
            throw new TimeoutException("Waited in vain for " + typeof(T).Name);
        }

        public static T OpenForm<T>() where T : Form
        {
            return WaitFor(() => Application.OpenForms.OfType<T>().FirstOrDefault());
        }

        /// <summary>
        /// Clicks the button with the given text on the message box that is open (one already
        /// answered may still be listed while it closes).
        /// </summary>
        public static string Answer(string button)
        {
            return WaitFor(() =>
            {
                foreach (Form form in Application.OpenForms)
                    foreach (Button b in form.Controls.OfType<Button>())
                        if (b.Text.Replace("&", "") == button && form.GetType().Name == "MessageBoxForm" && form.Visible)
                        {
                            string text = form.Text;
                            b.PerformClick();
                            return text;
                        }
                return null;
            });
        }
    }

    /// <summary>
    /// A launcher with its own config folder, started on the UI thread as Program.Main starts it.
    /// </summary>
    class Launcher : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "slauncher-" + Guid.NewGuid().ToString("N")) + "/";
        public FrmLauncher Form;

        public Launcher()
        {
            Directory.CreateDirectory(Folder);
            Ui.Call(() =>
            {
                FrmLauncher.ConfigPath = Folder;
                FrmLauncher.ConfigPathFull = Folder + "Config.xml";
                FrmLauncher.ConfigPathFullExe = Folder + "Exe/Config.xml";
                DBTools.configDS = null;
                DBTools.configRow = null;
            });
        }

        public string ConfigFile { get { return FrmLauncher.ConfigPathFull; } }

        /// <summary>
        /// The saved configuration, read on the UI thread, so never while the launcher saves: under
        /// Mono a save that meets a reader empties the file and fails.
        /// </summary>
        public DataSets.ConfigDS Saved()
        {
            return Ui.Call(() =>
            {
                DataSets.ConfigDS saved = new DataSets.ConfigDS();
                saved.ReadXml(ConfigFile);
                return saved;
            });
        }

        /// <summary>
        /// Starts the launcher; the caller answers the dialogs it shows, then calls Loaded.
        /// </summary>
        public void Start()
        {
            Ui.Post(() => { Form = new FrmLauncher(); Form.Show(); });
        }

        public void ChooseLanguage()
        {
            Forms.Language language = Ui.OpenForm<Forms.Language>();
            Ui.Call(() => language.Close());
        }

        public FrmLauncher Loaded()
        {
            return Ui.WaitFor(() => Form != null && Form.Visible && FrmLauncher.Me == Form && Form.tabs != null && !Application.OpenForms.OfType<Form>().Any(f => f.Modal) ? Form : null);
        }

        public void Dispose()
        {
            Ui.Call(() => { if (Form != null) Form.Dispose(); });
            // A launched item may have made the folder the current directory.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
