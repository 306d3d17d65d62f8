/*
 * Loads system parameters from the database's SysParams table and exposes them as typed settings
 * sections, flags and map file lists. Invalidate reads every row into a dictionary keyed by
 * SysParamType, with environment variables in the values expanded. It then has update rebuild each
 * property from that dictionary and announces the change with EventSysParamsChanged on the message
 * bus. The constructor calls Invalidate once. Any failure is logged, and the properties keep their
 * previous values, which are still unset after a failed first load, except Billing and TileMaps.
 * Vector map files are listed from the app data folder and configured map folders through a
 * short-lived cache entry.
 */
namespace AutoGRAPH.Extensions
{
  #region << Using >>

  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.IO;
  using System.Linq;


  using GarraTix;
  using GarraTix.Logger;

  using AutoGRAPH.Extensions.Extenders;

  using DBLayer;

  using DryIoc;

  using NLog;
  

  using Shared;

  using BrariNo;

  #endregion

  internal class SystemParams : ISystemParams
  {
    #region Static members

    /// <summary>
    /// Fallback toll map list, used only when the TOLL_MapFiles parameter is absent or blank.
    /// </summary>
    private const string TOLL_MAP = "~/App_Data/Platon.agv";

    #endregion

    private readonly IResolver resolver;

    private readonly ISystemPaths systemPaths;

    private readonly ISystemSettings systemSettings;

    private readonly ILogger logger;

    private readonly ICacheStore cacheStore;

    private readonly IMessageBus bus;

    #region Implementation of ISystemParams

    #region Properties

    public Guid DatabaseUniqueID { get; private set; }

    public SystemParamAGServer AGServer { get; private set; }

    public SystemParamDirectories Directories { get; private set; }

    public SystemParamKeys Keys { get; private set; }

    public SystemParamMap MapCache { get; private set; }

    public SystemParamDemo Demo { get; private set; }

    public NotifyType DisabledChannels { get; private set; }

    public SystemParamRegistration Registration { get; private set; }

    public string[] ModuleAsButtons { get; private set; }

    public SystemParamLoginza Loginza { get; private set; }

    public SystemParamFlags Flags { get; private set; }

    public StreetViewType StreetViewType { get; private set; }

    public int DefaultRefreshTime { get; private set; }

    public SystemParamGeoRouter GeoRouter { get; private set; }

    public SystemParamGeoCoder GeoCoder { get; private set; }

    /// <summary>
    /// Initialized with an empty parameter set so the property is non-null even when the first
    /// database read fails.
    /// </summary>
    public SystemParamBilling Billing { get; private set; } = new SystemParamBilling(new Dictionary<SysParamType, string>());

    /// <summary>
    /// Built once per instance from WebConsts.MAP_NAMES and sorted by Name; later Invalidate calls
    /// do not change it.
    /// </summary>
    public NameItemString[] TileMaps { get; } = WebConsts.MAP_NAMES.Select(p => new NameItemString(p.Key, p.Value)).OrderBy(p => p.Name).ToArray();

    public string[] TollMaps { get; private set; }

    /// <summary>
    /// Recomputed on every read from the cached vector map list, ordered by file name.
    /// </summary>
    public NameItemString[] VectorMaps => getVectorMapFileList().Keys.OrderBy(p => p).Select(p => new NameItemString(ExtendersWebPublic.ConvertFileName(p), Path.GetFileName(p))).ToArray();

    #endregion

    #region Methods

    public string GetVectorMapFileName(string fileNameOnly)
    {
      // The extension check is case-sensitive, so "city" becomes "city.agv" but "city.AGV" becomes
      // "city.AGV.agv". The lookup itself ignores case.
      var fname = fileNameOnly + (fileNameOnly.EndsWith(".agv") ? "" : ".agv");
      if (getVectorMapFileList().TryGetValue(fname, out var dir) == false) {return null;}
      return Path.Combine(dir, fname);
    }

    public void Invalidate()
    {
      try
      {
        Dictionary<SysParamType, string> o;
        // The read-only storage is disposed before update runs, so the database connection is not
        // held while settings are rebuilt.
        using (var db = this.resolver.Resolve<DBStorageReadonly>())
        {
          o = db.SysParams.ToDictionary(p => (SysParamType) p.ID, p => Environment.ExpandEnvironmentVariables(p.Value));
        }

        // update and the bus message sit inside the try, so subscribers are notified only after a
        // complete rebuild. Errors thrown while rebuilding, including duplicate IDs in
        // ToDictionary, are logged like database errors.
        update(o);
        this.bus.Send(new EventSysParamsChanged());
      }
      catch (Exception e0)
      {
        e0 = Converters.Flatten(e0);
        logger.Warn("Invalidate: can't access to DB: {0}", e0.Message);
        logger.Debug("Invalidate: can't access to DB: {0}", e0.StackTrace);
      }
    }

    #endregion

    #endregion

    #region Constructors

    public SystemParams(
      IResolver resolver,
      ISystemPaths systemPaths,
      ICacheStore cacheStore,
      ISystemSettings systemSettings,
      IMessageBus bus,
      ILogger logger)
    {
      this.resolver = resolver;
      this.logger = new ConstPrefixLogger(logger, nameof(SystemParams));
      this.systemPaths = systemPaths;
      
      this.systemSettings = systemSettings;
      this.cacheStore = cacheStore;
      this.bus = bus;

      this.Invalidate();
    }

    #endregion

    private void update(Dictionary<SysParamType, string> o)
    {
      // A missing or unparsable stored ID yields a fresh random GUID on every Invalidate, so the
      // value can change between calls.
      this.DatabaseUniqueID = o.TryGetValue(SysParamType.UniqueDatabaseId, out var guidStr) && Guid.TryParse(guidStr, out var guid) ? guid : Guid.NewGuid();
      Directories = new SystemParamDirectories(o);
      AGServer = new SystemParamAGServer(o);
      Keys = new SystemParamKeys(o);
      MapCache = new SystemParamMap(o);
      Demo = new SystemParamDemo(o);
      Registration = new SystemParamRegistration(o);

      if (o.TryGetValue(SysParamType.LeftCategoriesIfRoot, out var leftCategsIfRoot) == false || String.IsNullOrEmpty(leftCategsIfRoot))
      {
        ModuleAsButtons = new string[0];
      }
      else
      {
        // The parameter is split on semicolons; a null result from ParseStrings becomes an empty
        // array.
        ModuleAsButtons = leftCategsIfRoot.ParseStrings(';') ?? new string[0];
      }

      Loginza = new SystemParamLoginza(o);
      this.Billing = new SystemParamBilling(o);

      // Each parameter sets its own bit when it is non-zero. For example, HideFullscreen=1 and
      // Login_AllowToChangePassword=1 with all others zero give 0x002 | 0x020 = 0x022.
      Flags = (SystemParamFlags)
        ((o.GetAndValidate(SysParamType.Member_HidePreviewOnScanner) == 0X00000000 ? 0X000 : 0X001) |
         (o.GetAndValidate(SysParamType.Member_HideFullscreen) == 0X00000000 ? 0X000 : 0X002) |
         (o.GetAndValidate(SysParamType.Member_DisableNightModes) == 0X00000000 ? 0X000 : 0X004) |
         (o.GetAndValidate(SysParamType.Demo_AllowStreetView) == 0X00000000 ? 0X000 : 0X008) |
         (o.GetAndValidate(SysParamType.Demo_AllowPopupAgentProperties) == 0X00000000 ? 0X000 : 0X010) |
         (o.GetAndValidate(SysParamType.Login_AllowToChangePassword) == 0X00000000 ? 0X000 : 0X020) |
         (o.GetAndValidate(SysParamType.Member_AllowToDownloadArchive) == 0X00000000 ? 0X000 : 0X040) |
         (o.GetAndValidate(SysParamType.Member_AllowMobileViewNetscan) == 0X00000000 ? 0X000 : 0X080) |
        0x0);

      StreetViewType = (StreetViewType)o.GetAndValidate(SysParamType.Member_StreetViewType, 0, 0, 1);
      DefaultRefreshTime = o.GetAndValidate(SysParamType.Agent_DefaultRefreshTime, 60, 5);

      GeoRouter = new SystemParamGeoRouter(o);
      GeoCoder = new SystemParamGeoCoder(o);

      // Blank or missing values mean no channels are disabled. Otherwise parseChannels combines
      // the listed numbers.
      this.DisabledChannels = o.TryGetValue(SysParamType.Notify_DisableChannels, out var disabledChannels) && String.IsNullOrEmpty(disabledChannels) == false ? this.parseChannels(disabledChannels) : NotifyType.None;
      // Entries are kept only if they end in .agv (ignoring case) and a file of that name exists
      // in AppData. Only bare file names are stored, so "C:\x\roads.agv;notes.txt" yields
      // "roads.agv" when AppData holds it. If every entry is filtered out, the result is empty
      // rather than TOLL_MAP.
      this.TollMaps = o.TryGetValue(SysParamType.TOLL_MapFiles, out var raw_toll_maps) && string.IsNullOrWhiteSpace(raw_toll_maps) == false
                        ?
                          raw_toll_maps.Split(new []{';'}, StringSplitOptions.RemoveEmptyEntries)
                          .Where(p => p.EndsWith(".agv", true, CultureInfo.InvariantCulture))
                          .Select(p => Path.Combine(this.systemPaths.AppData, Path.GetFileName(p)))
                          .Where(File.Exists)
                          .Select(Path.GetFileName)
                          .ToArray()
                        : new []{TOLL_MAP};
    }

    private NotifyType parseChannels(string from)
    {
      // Non-numeric and non-positive entries are dropped, so "1;4;x;-2" yields 1 and 4, which are
      // then OR-ed into one NotifyType value.
      var vals = from.Split(new []{';'}, StringSplitOptions.RemoveEmptyEntries).Select(p => int.TryParse(p, out var chNum) ? chNum : 0).Where(p => p > 0).ToArray();
      return vals.Aggregate(NotifyType.None, (acc, p) => acc | (NotifyType)p);
    }

    private Dictionary<string, string> getVectorMapFileList()
    {
      // Cached under a fixed key with a 15-second span, so files added to or removed from map
      // folders show up after the entry is rebuilt.
      return this.cacheStore.Get("Vector-Map-List", () =>
                                {
                                  var res = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                                  // AppData is scanned first, and the first file seen with a given
                                  // name wins, so AppData copies take precedence over configured
                                  // folders with the same file name.
                                  foreach (var aDir in new[] { this.systemPaths.AppData}.Concat(this.systemSettings.MapSettings.VectorMapDirectories))
                                  {
                                    var dir = this.toAbsolutePath(aDir);
                                    try
                                    {
                                      foreach (var file in Directory.EnumerateFiles(dir, "*.agv"))
                                      {
                                        var fileTitle = Path.GetFileName(file);
                                        if (!res.ContainsKey(fileTitle)) {res.Add(fileTitle, Path.GetDirectoryName(file));}
                                      }
                                    }
                                    catch (Exception)
                                    {
                                      // An unreadable or missing folder is logged and skipped, and
                                      // the remaining folders are still scanned.
                                      this.logger.Warn("Can't access to directory: {0}", dir);
                                    }
                                  }

                                  return res;
                                },  TimeSpan.FromSeconds(15));
    }

    private string toAbsolutePath(string dir)
    {
      // Если относительный путь, то корень = systemPaths.Root
      if (dir.Replace("\\", "/").StartsWith("~/") == false) {return dir;}
      // Both "~/maps" and "~\maps" resolve to Root combined with "maps", because the backslash
      // replacement keeps the length and only the first two characters are cut. Other relative
      // paths are returned unchanged.
      return Path.Combine(this.systemPaths.Root, dir.Substring(2));
    }
  }
}
