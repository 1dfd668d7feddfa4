using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SLauncher.DataSets;
using Xunit;

namespace SLauncher.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartWritesTheDefaultConfigAndBuildsItsTabs()
        {
            using (Launcher launcher = new Launcher())
            {
                launcher.Start();
                launcher.ChooseLanguage();
                FrmLauncher form = launcher.Loaded();

                ConfigDS saved = launcher.Saved();
                Assert.Equal("EN", saved.Config[0].Language);
                Assert.Equal(new[] { "Internet", "Applications" }, new[] { saved.Tab[0].Description, saved.Tab[1].Description });
                Assert.Equal(2, form.tabs.Length);
                Assert.Equal("Internet", form.tabs[0].Desc);
                Assert.Equal("Applications", form.tabs[1].Desc);
                Assert.Equal(saved.Icon.Select("TabID = 1").Length, form.tabs[1].IconCount);
            }
        }

        [Fact]
        public void AConfigurationBesideTheExeWithoutItsFlagIsCopiedToTheUserFolderAndLoaded()
        {
            using (Launcher launcher = new Launcher())
            {
                launcher.Start();
                launcher.ChooseLanguage();
                launcher.Loaded();
                Ui.Call(() => { launcher.Form.Dispose(); launcher.Form = null; });
                ConfigDS config = new ConfigDS();
                config.ReadXml(launcher.ConfigFile);
                config.Tab[0].Description = "Portable";
                Directory.CreateDirectory(Path.GetDirectoryName(FrmLauncher.ConfigPathFullExe));
                config.WriteXml(FrmLauncher.ConfigPathFullExe);
                File.Delete(launcher.ConfigFile);
                launcher.Start();
                FrmLauncher form = launcher.Loaded();

                Assert.Equal(new[] { "Portable", "Applications" }, form.tabs.Select(t => t.Desc));
                Assert.Equal(launcher.ConfigFile, Classes.DBTools.mFilePath);
                Assert.True(File.Exists(launcher.ConfigFile));
            }
        }

        [Fact]
        public void BrokenConfigIsResetWhenTheUserSaysYes()
        {
            using (Launcher launcher = new Launcher())
            {
                File.WriteAllText(launcher.ConfigFile, "this is not xml");
                launcher.Start();
                Ui.Answer("Yes");
                launcher.ChooseLanguage();
                FrmLauncher form = launcher.Loaded();

                Assert.Equal(2, form.tabs.Length);
                ConfigDS saved = launcher.Saved();
                Assert.Equal(2, saved.Tab.Count);
            }
        }

        [Fact]
        public void BrokenConfigIsLeftAloneWhenTheUserSaysNo()
        {
            using (Launcher launcher = new Launcher())
            {
                File.WriteAllText(launcher.ConfigFile, "this is not xml");
                File.WriteAllText(FrmLauncher.ConfigPath + "Config.bak", "nor is this");
                StringWriter printed = new StringWriter();
                TextWriter output = Console.Out;
                Console.SetOut(printed);
                try
                {
                    launcher.Start();
                    Ui.Answer("No");
                    Ui.Answer("No");
                    Ui.WaitFor(() => launcher.Form != null && launcher.Form.IsDisposed ? "" : null);
                }
                finally
                {
                    Console.SetOut(output);
                }

                Assert.Equal("", printed.ToString());
                Assert.Equal("this is not xml", File.ReadAllText(launcher.ConfigFile));
            }
        }

        [Fact]
        public void SecondStartExitsWhileTheFirstRuns()
        {
            string home = Path.Combine(Path.GetTempPath(), "slauncher-home-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            using (Process first = StartProgram(home))
            {
                try
                {
                    string lockFile = home + "/.local/share/sTabLauncher/SLauncher.lock";
                    Stopwatch watch = Stopwatch.StartNew();
                    while (!File.Exists(lockFile) && watch.ElapsedMilliseconds < 20000)
                        System.Threading.Thread.Sleep(100);
                    using (Process second = StartProgram(home))
                    {
                        Assert.True(second.WaitForExit(20000), "the second start kept running");
                        Assert.Equal(0, second.ExitCode);
                    }
                    Assert.False(first.HasExited);
                }
                finally
                {
                    first.Kill();
                }
            }
        }

        static Process StartProgram(string home)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "SLauncher.exe");
            info.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            info.UseShellExecute = false;
            info.EnvironmentVariables["HOME"] = home;
            info.EnvironmentVariables.Remove("XDG_DATA_HOME");
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(info);
        }
    }
}
