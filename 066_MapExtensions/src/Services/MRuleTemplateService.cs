/*
 * Reads message templates stored as name.lang.html files in a Templates.MRules folder under
 * application data. GetTemplateList groups the files by language suffix. GetTemplate loads one
 * file and extracts the text inside the subject and body tags. A missing folder or file yields
 * empty results rather than an error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DBLayer;

namespace Map.Extensions.Services
{
  public class MRuleTemplateService : IMRuleTemplateService
  {
    /// <summary>
    /// Greedy and Singleline, so a match spans line breaks and runs to the last closing tag in the
    /// file.
    /// </summary>
    static readonly Regex rxSUBJECT = new Regex("<subject>(.*)</subject>", RegexOptions.Singleline);
    static readonly Regex rxBODY = new Regex("<body>(.*)</body>", RegexOptions.Singleline);

    readonly string baseDir;

    public MRuleTemplateService(ISystemPaths systemPaths)
    {
      baseDir = Path.Combine(systemPaths.AppData, "Templates.MRules");
    }

    /// <summary>
    /// Get list/language map of all templates
    /// </summary>
    /// <returns>Dictionary with language name in KEY and array of templates in VALUE</returns>
    public Dictionary<string, string[]> GetTemplateList()
    {
      if (!Directory.Exists(baseDir)) return new Dictionary<string, string[]>();

      return Directory.EnumerateFiles(baseDir, "*.html")
        .Select(p =>
        {
          var fn = Path.GetFileNameWithoutExtension(p);

          // The language is the part after the last dot: "alert.daily.en" gives lang "en" and name
          // "alert.daily". Files without a dot are skipped, and language keys compare
          // case-insensitively, so "en" and "EN" fall into one sorted group.
          var point = fn.LastIndexOf('.');
          if (point >= 0)
            return new { lang = fn.Substring(point + 1), name = fn.Substring(0, point) };

          return null;
        }).Where(p => p != null).GroupBy(p => p.lang, StringComparer.InvariantCultureIgnoreCase)
      .ToDictionary(p => p.Key, p => p.Select(c => c.name).OrderBy(c => c).ToArray(), StringComparer.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// Get particular tempalte
    /// </summary>
    /// <param name="lang">Language name</param>
    /// <param name="name">Template name</param>
    /// <returns>Template</returns>
    public TemplateResult GetTemplate(string lang, string name)
    {
      // The folder check comes before argument validation, so invalid arguments return an empty
      // result when the folder is missing.
      if (!Directory.Exists(baseDir)) return new TemplateResult ("", "");

      // Rejecting slashes keeps the combined path inside baseDir.
      if (string.IsNullOrEmpty(lang) || lang.Contains('/') || lang.Contains('\\'))
        throw new ArgumentException("Invalid parameter", nameof(lang));

      if (string.IsNullOrEmpty(name) || name.Contains('/') || name.Contains('\\'))
        throw new ArgumentException("Invalid parameter", nameof(name));

      var file = Path.Combine(baseDir, $"{name}.{lang}.html");

      if (!File.Exists(file)) return new TemplateResult("", "");

      var conts = File.ReadAllText(file);

      var m = rxSUBJECT.Match(conts);
      // Only leading and trailing line breaks are trimmed; spaces stay.
      var sub = m.Success ? m.Groups[1].Value.Trim('\r', '\n') : "";

      m = rxBODY.Match(conts);
      var body = m.Success ? m.Groups[1].Value.Trim('\r', '\n') : "";

      return new TemplateResult (sub, body);
    }
  }
}
