/*
 * Reads and writes values in a Windows INI file through the kernel32 profile functions, with every
 * call aimed at the path given to the constructor. Typed getters read the raw text and convert it,
 * falling back to 0 or false when it does not parse.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
public class IniFile
{
    public string path;

    [DllImport("kernel32")]
    static extern long WritePrivateProfileString(string section, string key, string val, string filePath);
    [DllImport("kernel32")]
    static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
    [DllImport("kernel32")]
    static extern long WritePrivateProfileSection(string section, string val, string filePath);
    [DllImport("kernel32")]
    static extern int GetPrivateProfileSection(string section, StringBuilder retVal, int Size, string filePath);

    public IniFile (string INIPath)
    {
        this.path = INIPath;
    }
    public void WriteString (string Section, string Key, string Value)
    {
        WritePrivateProfileString(Section, Key, Value, this.path);
    }

    public string GetString (string Section, string Key)
    {
        // The native call copies at most Capacity - 1 characters plus a terminator, so values
        // longer than 254 characters come back cut short; a missing key yields the empty default.
        StringBuilder sbTemp = new StringBuilder(255);
        GetPrivateProfileString(Section, Key, "", sbTemp, sbTemp.Capacity, this.path);
        return sbTemp.ToString();
    }
    public int GetInt(string Section, string Key)
    {
        StringBuilder sbTemp = new StringBuilder(255);
        GetPrivateProfileString(Section, Key, "", sbTemp, sbTemp.Capacity, this.path);
        // A missing key gives an empty string, which Convert.ToInt32 rejects, so absent and
        // non-numeric values both return 0, while "42" returns 42.
        try
        {
            return Convert.ToInt32(sbTemp.ToString());
        }
        catch (Exception)
        {
            return 0;
        }
    }
    public bool GetBool(string Section, string Key)
    {
        StringBuilder sbTemp = new StringBuilder(255);
        GetPrivateProfileString(Section, Key, "", sbTemp, sbTemp.Capacity, this.path);
        // Convert.ToBoolean accepts "True" or "false" in any letter case; "1", "yes" or a missing
        // key land in the catch and return false.
        try
        {
            return Convert.ToBoolean(sbTemp.ToString());
        }
        catch (Exception)
        {
            return false;
        }
    }
    public void WriteSection (string section, string val)
    {
        WritePrivateProfileSection(section, val, this.path);
    }
    public string GetSection (string Section)
    {
        StringBuilder sbTemp = new StringBuilder(1000000);
        GetPrivateProfileSection(Section, sbTemp, sbTemp.Capacity, this.path);
        return sbTemp.ToString();
    }
}
