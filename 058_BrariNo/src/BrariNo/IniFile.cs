/*
 * Reads and writes keys in one INI file whose path is fixed at construction. The kernel32 profile
 * functions are imported under W32 names, while Write and Read call the WritePrivateProfileString
 * and GetPrivateProfileString members of this partial class.
 */
using System.Text;
using System.Runtime.InteropServices;

namespace BrariNo
{
  /// <summary>
  /// Thin wrapper over the Windows profile API; elsewhere (Mono) the same calls are made by IniFile.Profile.cs.
  /// </summary>
  public partial class IniFile
  {
    private readonly string path;
    [DllImport("kernel32", EntryPoint = "WritePrivateProfileString")]
    static extern long WritePrivateProfileStringW32(string section, string key,
    string val, string filePath);
    [DllImport("kernel32", EntryPoint = "GetPrivateProfileString")]
    static extern int GetPrivateProfileStringW32(string section, string key,
    string def, StringBuilder retVal, int size, string filePath);
    public IniFile(string INIPath)
    { this.path = INIPath; }

    public void Write(string Section, string Key, string Value)
    {
      WritePrivateProfileString(Section, Key, Value, this.path);
    }
    public string Read(string Section, string Key)
    {
      var RetVal = new StringBuilder(255);
      // The 255-character buffer truncates longer values, and a missing section or key yields the
      // empty default.
      GetPrivateProfileString(Section, Key, "", RetVal, 255, this.path);
      return RetVal.ToString();
    }
  }
}
