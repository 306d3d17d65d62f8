using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace BrariNo
{
  /// <summary>
  /// The two profile calls IniFile makes: kernel32's on Windows; elsewhere (kernel32 is not there under Mono) the same
  /// calls on the file itself, as kernel32 makes them: sections and keys found regardless of case, the value trimmed
  /// and stripped of one pair of enclosing quotes and cut to the buffer, the default when missing; a write replaces the
  /// key's line or adds it at the end of its section (the section at the end of the file), a null value removes the key.
  /// </summary>
  public partial class IniFile
  {
    static bool onWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

    static int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath)
    {
      if (onWindows)
        return GetPrivateProfileStringW32(section, key, def, retVal, size, filePath);
      string value = def ?? "";
      string[] lines = File.Exists(filePath) ? File.ReadAllLines(filePath, Encoding.Default) : new string[0];
      int at = findKey(lines, section, key);
      if (at >= 0)
      {
        value = lines[at].Substring(lines[at].IndexOf('=') + 1).Trim();
        if (value.Length > 1 && (value[0] == '"' || value[0] == '\'') && value[value.Length - 1] == value[0])
          value = value.Substring(1, value.Length - 2);
      }
      if (value.Length > size - 1)
        value = value.Substring(0, size - 1);
      retVal.Clear().Append(value);
      return value.Length;
    }

    static long WritePrivateProfileString(string section, string key, string val, string filePath)
    {
      if (onWindows)
        return WritePrivateProfileStringW32(section, key, val, filePath);
      var lines = (File.Exists(filePath) ? File.ReadAllLines(filePath, Encoding.Default) : new string[0]).ToList();
      int at = findKey(lines.ToArray(), section, key);
      if (at >= 0)
      {
        if (val == null) lines.RemoveAt(at);
        else lines[at] = key + "=" + val;
      }
      else if (val != null)
      {
        int start = findSection(lines.ToArray(), section);
        if (start < 0)
        {
          lines.Add("[" + section + "]");
          lines.Add(key + "=" + val);
        }
        else
        {
          int end = start + 1;
          while (end < lines.Count && !lines[end].TrimStart().StartsWith("[")) end++;
          while (end > start + 1 && lines[end - 1].Trim().Length == 0) end--;
          lines.Insert(end, key + "=" + val);
        }
      }
      File.WriteAllLines(filePath, lines, Encoding.Default);
      return 1;
    }

    static int findSection(IList<string> lines, string section)
    {
      for (int i = 0; i < lines.Count; i++)
      {
        string line = lines[i].Trim();
        if (line.StartsWith("[") && line.IndexOf(']') > 0
            && string.Equals(line.Substring(1, line.IndexOf(']') - 1).Trim(), section, StringComparison.OrdinalIgnoreCase))
          return i;
      }
      return -1;
    }

    static int findKey(IList<string> lines, string section, string key)
    {
      int start = findSection(lines, section);
      if (start < 0) return -1;
      for (int i = start + 1; i < lines.Count && !lines[i].TrimStart().StartsWith("["); i++)
      {
        int eq = lines[i].IndexOf('=');
        if (eq > 0 && string.Equals(lines[i].Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
          return i;
      }
      return -1;
    }
  }
}
