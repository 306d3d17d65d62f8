using System;
using System.IO;

namespace JallaDex
{
    /// <summary>
    /// The maps ini file (as InternetServiceMapParam.WriteToFile writes it): "[section]" lines,
    /// each followed by its "name=value" lines.
    /// </summary>
    internal sealed class MapsIniFile
    {
        private readonly string[] lines;

        internal MapsIniFile(string path)
        {
            lines = File.ReadAllLines(path);
        }

        /// <summary>The value of name in section ("[keys]"); empty when the file has none.</summary>
        internal string GetParam(string section, string name)
        {
            bool inSection = false;
            foreach (string raw in lines)
            {
                string line = raw.Trim();
                if (line.StartsWith("["))
                {
                    inSection = string.Equals(line, section, StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                int eq = line.IndexOf('=');
                if (inSection && eq > 0 && line.Substring(0, eq).Trim() == name)
                    return line.Substring(eq + 1).Trim();
            }
            return string.Empty;
        }
    }
}
