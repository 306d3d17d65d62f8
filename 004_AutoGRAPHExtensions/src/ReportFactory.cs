/*
 * Discovers report template files (*.frx) on disk, grouped by locale subfolder, and serves them
 * with a set of predefined reports to callers by locale or by ID. The constructor builds two maps
 * from the reports root: one array of reports per folder and one ID lookup per folder. Before each
 * query, the newest write time of any file under the subfolders is compared with the one recorded
 * at the last load, and the maps are rebuilt when it differs. Lookups fall back to the configured
 * default locale when the requested locale has no folder.
 */
namespace AutoGRAPH.Extensions
{
  #region << Using >>

  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.IO;
  using System.Linq;
  using System.Text;
  using System.Xml.Linq;

  using GarraTix.Logger;

  using DBLayer;
  using DBLayer.Interfaces;

  using DryIoc;

  using NLog;

  #endregion

  public static class ReportFactoryRegister
  {
    /// <summary>
    /// Registers the factory as a DryIoc singleton, so every resolver shares one set of cached maps
    /// and one reload timestamp.
    /// </summary>
    public static IContainer UseReportFactory(this IContainer c)
    {
      c.Register<IReportFactory, ReportFactory>(Reuse.Singleton);
      return c;
    }
  }

  internal class ReportFactory : IReportFactory
  {
    private readonly ISystemPaths systemPaths;

    private const string DEF_EXT = "*.frx";

    private const string EL_REPORT = "Report";

    private const string ATT_REP_CREATED = "ReportInfo.Created";

    private const string ATT_REP_NAME = "ReportInfo.Name";

    private const string EL_DIALOG_PAGE = "DialogPage";

    private const string LOG_CANT_LOAD = "Can't load report {0}: {1}";

    /// <summary>
    /// Newest file write time seen at the last successful reload. Its default, DateTime.MinValue,
    /// matches what getLastDirectoryChanged reports for a missing root, so no reload is attempted
    /// until the folder appears.
    /// </summary>
    private DateTime LastDirChanged;

    /// <summary>
    /// Keyed by lowercased locale folder name. Each value holds that folder's parsed reports, with
    /// later duplicates of an ID dropped.
    /// </summary>
    private Dictionary<string, ReportFileItem[]> ReportFiles = new Dictionary<string, ReportFileItem[]>(StringComparer.InvariantCultureIgnoreCase);

    /// <summary>
    /// Holds the same reports as ReportFiles, indexed a second time by ID (case-insensitive) so
    /// GetReport avoids a linear scan.
    /// </summary>
    private Dictionary<string, Dictionary<string, ReportFileItem>> ReportFilesDictionary = new Dictionary<string, Dictionary<string, ReportFileItem>>(StringComparer.InvariantCultureIgnoreCase);

    private readonly ILogger logger;

    private readonly string defaultLocale;
    
    public ReportFactory(ISystemPaths paths, ISystemSettings systemSettings, ILogger logger)
    {
      this.logger = new ConstPrefixLogger(logger, "ReportFactory");
      this.defaultLocale = systemSettings.DefaultLocale.TwoLetterISOLanguageName;
      systemPaths = paths;
      reloadFiles();
    }

    /// <summary>
    /// Any difference counts, newer or older, so this scans the whole tree on every GetReports or
    /// GetReport call.
    /// </summary>
    private bool isReloadRequired => getLastDirectoryChanged() != LastDirChanged;

    private DateTime getLastDirectoryChanged()
    {
      // Only files inside subdirectories count; files directly in the root are not scanned. An
      // empty tree or a missing root yields DateTime.MinValue.
      if (Directory.Exists(systemPaths.Reports) == false) { return DateTime.MinValue; }
      return Directory.GetDirectories(systemPaths.Reports, "*.*", SearchOption.AllDirectories)
        .SelectMany(p => new DirectoryInfo(p).EnumerateFiles().Select(d => d.LastWriteTime))
        .OrderByDescending(p => p)
        .FirstOrDefault();
    }

    private void reloadFiles()
    {
      // When the root is missing, the previous maps and LastDirChanged stay as they are.
      // getLastDirectoryChanged reports DateTime.MinValue while the root is missing.
      if (Directory.Exists(systemPaths.Reports) == false)
      {
        this.logger.Warn("Directory {0} not exists, no reports available", systemPaths.Reports);
        return;
      }
      // Each immediate subfolder becomes one key, and its .frx files are collected recursively.
      // Files that fail to parse or are skipped return null and are filtered out. When IDs repeat,
      // only the first file enumerated is kept.
      ReportFiles = Directory.EnumerateDirectories(systemPaths.Reports).ToDictionary(
        p => Path.GetFileNameWithoutExtension(p).ToLower(), 
        p => Directory.EnumerateFiles(p, DEF_EXT, SearchOption.AllDirectories)
        .Select(f => parseReportFile(f, p)).Where(w => w != null)
        .GroupBy(g => g.ID, StringComparer.InvariantCultureIgnoreCase)
        .Select(g => g.First()).ToArray(), StringComparer.InvariantCultureIgnoreCase);
      ReportFilesDictionary = ReportFiles.ToDictionary(p => p.Key, p => p.Value.GroupBy(g => g.ID, StringComparer.InvariantCultureIgnoreCase).ToDictionary(w => w.Key, w => w.First(), StringComparer.InvariantCultureIgnoreCase), StringComparer.InvariantCultureIgnoreCase);
      // The timestamp is taken after both maps are rebuilt, so a change made during the rebuild
      // triggers another reload on the next query.
      LastDirChanged = getLastDirectoryChanged();
    }

    private ReportFileItem parseReportFile(string fileName, string directoryName)
    {
      try
      {
        // Trailing or leading NUL characters are trimmed before parsing. If the document root is
        // not a Report element, the file is dropped without a log entry.
        XElement root = XDocument.Parse(File.ReadAllText(fileName, Encoding.UTF8).Trim('\0')).Element(EL_REPORT);
        if (root == null) {return null;}
        XAttribute createdAtt = root.Attribute(ATT_REP_CREATED);
        XAttribute nameAtt = root.Attribute(ATT_REP_NAME);
        if (createdAtt == null) {this.logger.Debug(LOG_CANT_LOAD, fileName, "Can't read root element"); return null;}

        // Reports that contain a DialogPage element are excluded from the list entirely.
        if (root.Elements(EL_DIALOG_PAGE).Any()) { this.logger.Debug(LOG_CANT_LOAD, fileName, "Contains the dialog form, will be skipped"); return null; }

        // The containing folder name becomes the report's locale. The display name falls back to
        // the bare file name, so en/Trips.frx without ReportInfo.Name is listed as "Trips".
        return new ReportFileItem(
          fileName,
          Path.GetFileName(directoryName),
          nameAtt?.Value ?? Path.GetFileNameWithoutExtension(fileName),
          new FileInfo(fileName).LastWriteTimeUtc);
      }
      catch (Exception e)
      {
        this.logger.Warn(LOG_CANT_LOAD, fileName, (e.InnerException ?? e).Message);
        return null;
      }
    }

    #region Implementation of IReportFactory

    public ReportFileItem[] GetReports(string twoLettersLocale)
    {
      if (isReloadRequired) { reloadFiles(); }
      // The requested locale's array is used as is. Otherwise the default locale's array is sorted
      // by name. Otherwise the result is empty. For example, "de" with no de folder and a default
      // of "en" yields the en reports.
      var items = ReportFiles.TryGetValue(twoLettersLocale, out var found) ? found : ReportFiles.TryGetValue(this.defaultLocale, out found) ? found.OrderBy(p => p.Name).ToArray() : new ReportFileItem[0];
      // Predefined reports are always included, and the combined list is sorted by Name regardless
      // of which branch supplied the file reports.
      return WebConsts.PredefinedReports.Concat(items).OrderBy(p => p.Name).ToArray();
    }

    public ReportFileItem GetReport(string id, string twoLettersLocale)
    {
      if (isReloadRequired) {reloadFiles();}
      // Predefined PelriMex take precedence over file reports with the same ID, and this comparison is
      // case-sensitive.
      ReportFileItem predef = WebConsts.PredefinedReports.FirstOrDefault(p => p.ID == id);
      if (predef != null) {return predef;}
      // Only one folder is consulted. If the requested locale folder exists but lacks the ID, the
      // default locale is not tried, and null is returned only when neither folder exists.
      if (ReportFilesDictionary.TryGetValue(twoLettersLocale, out var dict) == false  && ReportFilesDictionary.TryGetValue(this.defaultLocale, out dict) == false) {return null;}
      // When no ID matches, the ID is compared case-insensitively with file names that include the
      // extension, so "trips.FRX" finds ...\en\Trips.frx.
      return dict.TryGetValue(id, out var found) ? found : dict.FirstOrDefault(p => String.Compare(Path.GetFileName(p.Value.FullPath), id, true, CultureInfo.InvariantCulture)==0).Value;
    }

    #endregion
    
    public override string ToString()
    {
      // Produces a summary of report counts per locale, such as "en=12, ru=10", or "NONE" when no
      // folders were loaded.
      return ReportFilesDictionary.Any() == false ? "NONE" : ReportFilesDictionary.Select(p => p.Key + "=" + p.Value.Count()).Aggregate((acc, sel) => acc + ", " + sel);
    }
  }
}
