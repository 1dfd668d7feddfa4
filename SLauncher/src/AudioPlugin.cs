using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using sTabLauncher;

namespace SLauncher
{
	public class AudioPlugin
	{
		/// <summary>
		/// Maps plugin id to its wrapper; an id is added at most once, so later calls reuse the
		/// same instance.
		/// </summary>
		private static Dictionary<int, AudioPlugin> _MeDict = new Dictionary<int, AudioPlugin>();

		private int mHost;

		private string mDllPath;

		private bool _ImplementsInterface;

		private Type _ObjType;

		private IAudio _Plugin;

		/// <summary>
		/// An empty path from the database returns null and caches nothing, so the lookup repeats
		/// on the next call. A path that is not found under PluginsPath is stored as given.
		/// </summary>
		public static AudioPlugin Me(int id)
		{
			if (!_MeDict.ContainsKey(id))
			{
				string pluginPath = Classes.DBTools.GetPluginPath(id);
				if (pluginPath == "")
				{
					return null;
				}
				if (File.Exists(FrmLauncher.PluginsPath + pluginPath))
				{
					_MeDict.Add(id, new AudioPlugin(FrmLauncher.FormHandle, FrmLauncher.PluginsPath + pluginPath));
					return _MeDict[id];
				}
				_MeDict.Add(id, new AudioPlugin(FrmLauncher.FormHandle, pluginPath));
			}
			return _MeDict[id];
		}

		/// <summary>
		/// True only when the constructor's Initialize call returned without throwing.
		/// </summary>
		public bool ImplementsInterface => _ImplementsInterface;

		/// <summary>
		/// Lazily resolves the plugin type. A missing file returns null without caching, so each
		/// access checks the disk again.
		/// </summary>
		private Type ObjType
		{
			get
			{
				if (_ObjType == null)
				{
					try
					{
						if (File.Exists(FrmLauncher.PluginsPath + mDllPath))
						{
							// Rewrites the stored path to the prefixed form, so later directory
							// changes and GetFullPath calls use the plugin folder.
							mDllPath = FrmLauncher.PluginsPath + mDllPath;
						}
						else if (!File.Exists(mDllPath))
						{
							return null;
						}
						try
						{
							// Failure to change directory is ignored; loading still goes ahead.
							global::System.IO.Directory.SetCurrentDirectory(global::System.IO.Path.GetDirectoryName(mDllPath));
						}
						catch
						{
						}
						string fileNameWithoutExtension = global::System.IO.Path.GetFileNameWithoutExtension(mDllPath);
						// The full path also turns the Windows separators into the native ones, so Mono
						// looks for the plugin's native libraries beside it.
						Assembly assembly = Assembly.LoadFile(global::System.IO.Path.GetFullPath(mDllPath));
						if (assembly != null)
						{
							_ObjType = assembly.GetType(fileNameWithoutExtension + ".AudioPlugin");
						}
					}
					catch (Exception ex)
					{
						Console.WriteLine(ex.Message);
						_ObjType = null;
					}
				}
				return _ObjType;
			}
		}

		/// <summary>
		/// Lazily creates the plugin instance. It stays null when ObjType is null or the cast to
		/// IAudio fails, so forwarding members then throw inside their own try/catch.
		/// </summary>
		private IAudio Plugin
		{
			get
			{
				if (_Plugin == null)
				{
					try
					{
						if (ObjType != null)
						{
							global::System.IO.Directory.SetCurrentDirectory(global::System.IO.Path.GetDirectoryName(global::System.IO.Path.GetFullPath(mDllPath)));
							_Plugin = (IAudio)Activator.CreateInstance(ObjType);
							_Plugin.Initialize(mHost);
							_Plugin.EndReached += Plugin_EndReached;
							_Plugin.NowPlayingChanged += _Plugin_NowPlayingChanged;
						}
					}
					catch (Exception ex)
					{
						Console.WriteLine(ex.Message);
						_Plugin = null;
					}
				}
				return _Plugin;
			}
		}

		public string NowPlaying => Plugin.NowPlaying;

		public string[] NowPlayingInformation => Plugin.NowPlayingInformation;

		/// <summary>
		/// When Plugin is null, the Initialize call throws a NullReferenceException, which
		/// ErrorHandle turns into ImplementsInterface = false.
		/// </summary>
		public AudioPlugin(IntPtr Host, string DllPath)
		{
			mHost = (int)Host;
			mDllPath = DllPath;
			try
			{
				Plugin.Initialize(mHost);
				_ImplementsInterface = true;
			}
			catch (Exception ex)
			{
				ErrorHandle(ex);
			}
		}

		public bool Initialize(int ParentHandle)
		{
			try
			{
				return Plugin.Initialize(ParentHandle);
			}
			catch (Exception ex)
			{
				ErrorHandle(ex);
				return false;
			}
		}

		public string[] SupportedExtensions()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public bool SupportsFolders()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		public bool SupportsRadio()
		{
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Keywords are matched without regard to case; any other text is treated as a path and
		/// passed to Play. A null argument throws on ToUpper and goes to ErrorHandle.
		/// </summary>
		public void Execute(string run)
		{
			try
			{
				switch (run.ToUpper())
				{
				case "PLAY":
					Play("");
					break;
				case "STOP":
					Stop();
					break;
				case "PAUSE":
					Pause();
					break;
				case "PREVIOUS":
					Previous();
					break;
				case "NEXT":
					Next();
					break;
				case "REMOVE":
					Remove();
					break;
				case "ABOUT":
					About();
					break;
				case "SETTINGS":
					Settings();
					break;
				case "NOWPLAYING":
					// The message box is shown only when the plugin reports at least one
					// information line; each read of the property queries the plugin again.
					if (NowPlayingInformation != null && NowPlayingInformation.Length > 0)
					{
						string message = NowPlaying + Environment.NewLine;
						foreach (string line in NowPlayingInformation)
						{
							message = message + line + Environment.NewLine;
						}
						MessageBox.Show(FrmLauncher.Me, message, Languages.ResText.NowPlaying, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					break;
				default:
					Play(run);
					break;
				}
			}
			catch (Exception ex)
			{
				ErrorHandle(ex);
			}
		}

		public void Play(string path)
		{
			try
			{
				// An empty path skips the directory change and lets the plugin resume or start its
				// own current item.
				if (path == "")
				{
					Plugin.Play("");
					return;
				}
				global::System.IO.Directory.SetCurrentDirectory(global::System.IO.Path.GetDirectoryName(mDllPath));
				Plugin.Play(path);
			}
			catch (Exception ex)
			{
				ErrorHandle(ex);
			}
		}

		public void Stop()
		{
			try
			{
				Plugin.Stop();
			}
			catch (Exception ex)
			{
				ErrorHandle(ex);
			}
		}

		public void Pause()
		{
			try
			{
				Plugin.Pause();
			}
			catch (Exception ex)
			{
				ErrorHandle(ex);
			}
		}

		/// <summary>
		/// Unlike Stop and Pause, failures here are only logged, so the cached plugin stays loaded.
		/// </summary>
		public bool Previous()
		{
			try
			{
				return Plugin.Previous();
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return false;
			}
		}

		public bool Next()
		{
			try
			{
				return Plugin.Next();
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return false;
			}
		}

		public bool Remove()
		{
			try
			{
				return Plugin.Remove();
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return false;
			}
		}

		public void RefreshList(string path)
		{
			try
			{
				Plugin.RefreshList(path);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		public void About()
		{
			try
			{
				Plugin.About();
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		public void Settings()
		{
			try
			{
				Plugin.Settings();
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		/// <summary>
		/// Failures in this getter and those below return the type's zero value, so callers cannot
		/// tell an error from a real zero or false.
		/// </summary>
		public long Volume
		{
			get
			{
				try
				{
					return Plugin.Volume;
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
					return 0L;
				}
			}
			set
			{
				try
				{
					Plugin.Volume = value;
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
				}
			}
		}

		public float Position
		{
			get
			{
				try
				{
					return Plugin.Position;
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
					return 0f;
				}
			}
			set
			{
				try
				{
					Plugin.Position = value;
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
				}
			}
		}

		public bool Random
		{
			get
			{
				try
				{
					return Plugin.Random;
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
					return false;
				}
			}
			set
			{
				try
				{
					Plugin.Random = value;
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
				}
			}
		}

		public bool Repeat
		{
			get
			{
				try
				{
					return Plugin.Repeat;
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
					return false;
				}
			}
			set
			{
				try
				{
					Plugin.Repeat = value;
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
				}
			}
		}

		public bool Crossfade
		{
			get
			{
				try
				{
					return Plugin.Crossfade;
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
					return false;
				}
			}
			set
			{
				try
				{
					Plugin.Crossfade = value;
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
				}
			}
		}

		private void _Plugin_NowPlayingChanged(object sender, EventArgs e)
		{
			Mem.FlushMemory();
		}

		private void Plugin_EndReached(object sender, EventArgs e)
		{
			Mem.FlushMemory();
		}

		/// <summary>
		/// Clearing both fields makes the next Plugin access reload the assembly, create a new
		/// instance, call Initialize again and subscribe the handlers again.
		/// </summary>
		private void ErrorHandle(Exception ex)
		{
			Console.WriteLine(ex.Message);
			_Plugin = null;
			_ObjType = null;
			_ImplementsInterface = false;
		}
	}
}
