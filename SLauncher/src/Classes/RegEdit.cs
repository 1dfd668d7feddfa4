/*
 * Manages per-user startup entries in the Run key and lists the shell verbs registered for a
 * file's type. GetRunMenus goes from the file extension to its ProgID, then through each verb
 * under ProgID\shell. GetKeyDescription and GetKeyCommand supply each verb's label and command
 * line, and verbs lacking either are left out.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.Win32;
using System.IO;

namespace SLauncher.Classes
{
	public class RegEdit
	{
		public struct sRunMenu
		{
			public string Description;

			public string Run;

			public sRunMenu(string description, string run)
			{
				Description = description;
				Run = run;
			}
		}

		/// <summary>
		/// Opened once and shared by all startup methods; CreateSubKey creates the key if absent
		/// and returns it writable.
		/// </summary>
		private static RegistryKey _RunKey;

		public static RegistryKey RunKey
		{
			get
			{
				if (_RunKey == null)
				{
					_RunKey = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");
				}
				return _RunKey;
			}
		}

		/// <summary>
		/// True only when the stored string equals Value exactly; a missing name gives null and so
		/// false, and a non-string value makes the cast throw, which also gives false.
		/// </summary>
		public static bool ExistsOnStartUp(string Name, string Value)
		{
			try
			{
				return Value == (string)RunKey.GetValue(Name);
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// An existing entry with the same name but a different value is overwritten.
		/// </summary>
		public static bool AddToStartUp(string Name, string Value)
		{
			try
			{
				if (ExistsOnStartUp(Name, Value))
				{
					return true;
				}
				RunKey.SetValue(Name, Value);
				return true;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Deleting a name that does not exist still returns true.
		/// </summary>
		public static bool DeleteFromStartUp(string Name)
		{
			try
			{
				RunKey.DeleteValue(Name, throwOnMissingValue: false);
				return true;
			}
			catch
			{
				return false;
			}
		}

		public static string GetKey(string KeyPath)
		{
			RegistryKey registryKey = Registry.ClassesRoot.OpenSubKey("*\\shellex\\ContextMenuHandlers");
			registryKey.GetSubKeyNames();
			return "";
		}

		/// <summary>
		/// Any exception, such as an unregistered extension making OpenSubKey return null, returns
		/// the verbs gathered so far.
		/// </summary>
		public static sRunMenu[] GetRunMenus(string file)
		{
			List<sRunMenu> list = new List<sRunMenu>();
			try
			{
				RegistryKey registryKey = Registry.ClassesRoot.OpenSubKey(global::System.IO.Path.GetExtension(file));
				if (registryKey.ValueCount == 0)
				{
					return list.ToArray();
				}
				// Takes the first value name's data, not necessarily the unnamed default, as the
				// ProgID.
				string progId = registryKey.GetValue(registryKey.GetValueNames()[0]).ToString();
				registryKey = Registry.ClassesRoot.OpenSubKey(progId + "\\shell");
				string[] subKeyNames = registryKey.GetSubKeyNames();
				foreach (string verb in subKeyNames)
				{
					RegistryKey regKey = registryKey.OpenSubKey(verb);
					string keyDescription = GetKeyDescription(regKey);
					string keyCommand = GetKeyCommand(regKey);
					StringBuilder stringBuilder = new StringBuilder(keyCommand);
					// For example, "app.exe %1" becomes "app.exe C:\a.txt", while "app.exe"
					// becomes "app.exe \"C:\a.txt\"".
					if (keyCommand.Contains("%1"))
					{
						stringBuilder.Replace("%1", file);
						keyCommand = stringBuilder.ToString();
					}
					else
					{
						keyCommand = keyCommand + " \"" + file + "\"";
					}
					if (!(keyDescription == "") && !(keyCommand == ""))
					{
						list.Add(new sRunMenu(keyDescription, keyCommand));
					}
				}
				return list.ToArray();
			}
			catch (Exception)
			{
				return list.ToArray();
			}
		}

		public static string GetKeyDescription(RegistryKey regKey)
		{
			try
			{
				if (regKey.ValueCount == 0)
				{
					// A verb key with no values is labelled by the last segment of its full
					// registry name, such as "open".
					string[] parts = regKey.Name.Split('\\');
					return parts[parts.Length - 1];
				}
				return regKey.GetValue(regKey.GetValueNames()[0]).ToString();
			}
			catch
			{
				return "";
			}
		}

		public static string GetKeyCommand(RegistryKey regKey)
		{
			try
			{
				RegistryKey registryKey = regKey.OpenSubKey("Command");
				if (registryKey.ValueCount == 0)
				{
					return "";
				}
				return registryKey.GetValue(registryKey.GetValueNames()[0]).ToString();
			}
			catch
			{
				return "";
			}
		}
	}
}
