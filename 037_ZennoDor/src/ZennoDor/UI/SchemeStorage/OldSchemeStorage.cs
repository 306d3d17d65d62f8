/*
 * Reads schemes stored as a set of separate per-scheme files in one directory and assembles them
 * into opening results; saving through it is not supported. GetSchemes scans the directory, loads
 * each scheme file and caches the schemes it yields in a shared list guarded by a lock, which
 * Exists reuses for up to ten seconds. Load, Remove and SetServerInfo all locate a scheme by GUID
 * through a fresh GetSchemes pass. Load then calls separate loaders for the scheme, security,
 * devices, geofences, drivers, implements, tasks and desktop files, each catching its own errors,
 * so a result can be partly filled.
 */
using System.Text;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.UI.SchemesSynchronization;
using ZennoDor.UI.Utils;
using DataLoader;
using KML;
using NLog;
using Polenter.Serialization;

namespace ZennoDor.UI.SchemeStorage;

public partial class OldSchemeStorage : SchemeStorageBase
{
   /// <summary>
   /// Files ending with this suffix sit next to the scheme files but are not schemes, so
   /// EnumSchemeFiles filters them out.
   /// </summary>
   protected const string SecurityFileSuffix = ".security.xml";

   protected readonly IStorage Storage;
   /// <summary>
   /// How long the cache filled by GetSchemes is treated as current by Exists before a full rescan
   /// is done.
   /// </summary>
   private readonly TimeSpan loadingTimeout = TimeSpan.FromSeconds(10);
   /// <summary>
   /// Cache of schemes yielded by the last GetSchemes enumeration; every access goes through a lock
   /// on this list.
   /// </summary>
   private readonly List<AGScheme> loadedSchemes = [];
   private DateTime lastLoadTime = DateTime.MinValue;

   public OldSchemeStorage(ILogger logger, IStorage storage, IFullSchemeFileNameGenerator fullSchemeFileNameGenerator)
            : base(logger, fullSchemeFileNameGenerator)
   {
      Storage = storage;
   }

   /// <summary>
   /// Being an iterator, nothing runs until enumeration starts, and the lock is held across each
   /// yield until the enumerator is disposed. The cache is cleared at the start, so a caller that
   /// stops early, such as FirstOrDefault, leaves it holding only the schemes yielded so far.
   /// </summary>
   public override IEnumerable<AGScheme> GetSchemes()
   {
      var shemeFiles = EnumSchemeFiles(FullSchemeFileNameGenerator.SchemesDir);

      lock (loadedSchemes)
      {
         loadedSchemes.Clear();

         // The timestamp is taken when the scan starts, not when it ends, so the ten-second window
         // in Exists counts from here.
         lastLoadTime = DateTime.Now;

         foreach (var schemePath in shemeFiles)
         {
            Logger.Debug("Загрузка схемы: " + Path.GetFileName(schemePath));

            AGScheme scheme;

            try
            {
               scheme = LoadScheme(schemePath);
               // A scheme whose Created value is left at DateTime.MinValue is skipped without
               // being cached or yielded.
               if (scheme.Created == DateTime.MinValue) continue;

               // When two files carry the same GUID, the first one loaded wins and later ones are
               // skipped, so the cache never holds duplicate GUIDs.
               var sameScheme = loadedSchemes.FirstOrDefault(e => e.GUID == scheme.GUID);
               if (sameScheme != null)
               {
                  Logger.Error("В файле {0} найден GUID ({1}), совпадающий с GUID схемы {2}. Схема пропущена", scheme.Name, sameScheme.Name);
                  continue;
               }
            }
            catch (Exception e)
            {
               // A file that fails to load is logged under its path and skipped, so one broken
               // file does not stop the rest of the scan.
               Logger.Error(e, schemePath);
               continue;
            }

            loadedSchemes.Add(scheme);

            yield return scheme;
         }
      }
   }


   /// <summary>
   /// Builds the scheme object with the generator's schemes and desktop directories and NewFormat
   /// set to false; derived storages can override it to change either.
   /// </summary>
   protected virtual CustomDirAgScheme GetAgScheme(string name, AGSchemeInfo schemeInfo)
   {
      return new CustomDirAgScheme(FullSchemeFileNameGenerator.SchemesDir,
                                   FullSchemeFileNameGenerator.DesktopDir,
                                   name, schemeInfo.GUID)
                    { NewFormat = false };
   }


   /// <summary>
   /// Copies caption settings from the scheme info, always turning the default sub-caption off.
   /// </summary>
   private void SetLocalizations(CustomDirAgScheme scheme, AGSchemeInfo schemeInfo)
   {
      scheme.UseIndividualCaption = schemeInfo.UseIndividualCaption;
      scheme.UseDefaultSubCaption = false;

      if (!string.IsNullOrEmpty(schemeInfo.IndividualCaption))
         scheme.IndividualCaption = schemeInfo.IndividualCaption;

      if (schemeInfo.LocalizedCaptions != null &&
          schemeInfo.LocalizedCaptions.Count != 0)
      {
         foreach (var pair in schemeInfo.LocalizedCaptions)
         {
            // Keys are normalised before checking, so " en " and "EN" both become "EN"; only
            // two-letter codes that resolve to a culture are kept.
            var twoLetter = pair.Key.Trim().ToUpper();
            if (twoLetter.Length != 2) continue;

            if (StringExtenders.getCultureInfoByTwoLetter(twoLetter) == null) continue;

            // The table is created lazily, so it stays null when no key passes the checks.
            scheme.TranslateTable ??= new SortedDictionary<string, string>();
            // After normalisation the first entry for a code wins; a later duplicate such as "en"
            // after "EN" is ignored.
            if (scheme.TranslateTable.Any(e => e.Key == twoLetter))
               continue;

            scheme.TranslateTable.Add(twoLetter, pair.Value);
         }
      }
   }

   public override bool Exists(Guid schemeId)
   {
      // A stale cache triggers a full rescan, which also refreshes the cache and the timestamp;
      // within the window only the cached list is checked.
      if (DateTime.Now - lastLoadTime > loadingTimeout)
         return GetSchemes().ToList().Any(e => e.GUID == schemeId);

      var lockTaken = false;

      try
      {
         // Monitor.Enter with lockTaken is used so the finally block releases the lock only if it
         // was actually acquired.
         Monitor.Enter(loadedSchemes, ref lockTaken);
         return loadedSchemes.Any(e => e.GUID == schemeId);
      }
      finally
      {
         if (lockTaken) Monitor.Exit(loadedSchemes);
      }
   }


   /// <summary>
   /// Returns null when no scheme with this GUID is found. Each part is loaded by its own method
   /// that logs and returns null or leaves the property unset on failure, so callers must expect
   /// missing stores.
   /// </summary>
   public override SchemeOpeningResult Load(Guid schemeId)
   {
      var scheme = GetSchemes().FirstOrDefault(e => e.GUID == schemeId);
      if (scheme == null) return null;

      SchemeOpeningResult result = new()
       {
          SchemeStore = LoadSchemeStore(scheme),
          SecurityStore = LoadSecurityStore(scheme)
       };
      LoadCaption(scheme, result);
      result.DesktopViewStore = LoadDesktopViewStore(scheme);

      return result;
   }

   private SchemeStore LoadSchemeStore(AGScheme scheme)
   {
      SchemeStore schemeStore;
      try
      {
         schemeStore = Storage.Load<SchemeStore>(scheme.Name, scheme.OldSchemeFileName, true);
      }
      catch (Exception e)
      {
         Logger.Fatal(e, "Ошибка при попытке загрузить SchemeStore");
         return null;
      }

      // A blank or whitespace-only individual caption falls back to the default caption, e.g. "  "
      // is replaced by DefaultCaption.
      var individualCaption =
         string.IsNullOrWhiteSpace(scheme.IndividualCaption)
            ? scheme.DefaultCaption
            : scheme.IndividualCaption;

      schemeStore.Caption = new StoreMultiCaption
                            {
                               IndividualCaption = individualCaption,
                               TranslateTable = scheme.TranslateTable,
                               UseIndividualCaption = scheme.UseIndividualCaption,
                               UseDefaultSubCaption = scheme.UseDefaultSubCaption
                            };

      return schemeStore;
   }

   /// <summary>
   /// Desktop geometry is optional, so a failure is only a warning and yields null.
   /// </summary>
   private DesktopStore LoadDesktopViewStore(AGScheme scheme)
   {
      try
      {
         return Storage.Load<DesktopStore>(scheme.Name, scheme.OldDesktopFileName, true);
      }
      catch (Exception e)
      {
         Logger.Warn("Не удалось загрузить информацию о геометрии рабочего стола: " + e.Message);
         return null;
      }
   }

   private void LoadCaption(AGScheme scheme, SchemeOpeningResult result)
   {
      ElementsStore elementsStore;

      var result1 = new SchemeLoadingResult();

      // Devices, drivers, implements and tasks all share one loader; a missing file yields null
      // and a failed read is logged as fatal with the given message.
      elementsStore = LoadElementsStore(scheme.OldDevicesFileName, "Ошибка при чтении файла устройств", result1);

      result.DevicesStore = elementsStore;

      try
      {
         // If reading the KML or converting it throws, GeoFencesStore stays unset while the other
         // stores are still loaded.
         var geoFenceKml = Storage.KMLLoad(scheme.Name, scheme.OldGeoFencesFileName);

         result.GeoFencesStore = LoadGeoFencesStore(geoFenceKml.Items, geoFenceKml);
      }
      catch (Exception e)
      {
         Logger.Fatal(e, "Ошибка при загрузке списка геозон");
      }

      result.DriversStore = LoadElementsStore(scheme.OldDriversFileName, "Ошибка при чтении файла водителей", result1);
      result.ImplementsStore = LoadElementsStore(scheme.OldImplementsFileName, "Ошибка при чтении файла навесного оборудования", result1);
      result.TasksStore = LoadElementsStore(scheme.OldTasksFileName, "Ошибка при чтении файла заданий", result1);
   }

   /// <summary>
   /// Flattens the KML tree into two arrays, sorting each produced store by its runtime type:
   /// ElementStore instances become elements and all others groups. One serializer and one memory
   /// stream are reused for every item's settings.
   /// </summary>
   private ElementsStore LoadGeoFencesStore(List<KMLBaseObject> schedules, KMLFile kmlFile)
   {
      List<ElementStore> elementStores = [];
      List<GroupStore> groupStores = [];
      SharpSerializer serializer = new(GlobalSettings.serializerXmlSettings);
      using (MemoryStream stream = new())
      {
         foreach (var item in TransferSchedules(schedules, kmlFile, Guid.Empty, serializer, stream))
         {
            if (item is ElementStore store)
               elementStores.Add(store);
            else
               groupStores.Add(item);
         }
      }

      return new ElementsStore
             {
                Groups = groupStores.ToArray(groupStores.Count),
                Elements = elementStores.ToArray(elementStores.Count)
             };
   }

   /// <summary>
   /// Walks the KML items depth-first, yielding a folder's own store before its children; top-level
   /// items get Guid.Empty as parent and children get the GUID of the folder store just yielded.
   /// </summary>
   private IEnumerable<GroupStore> TransferSchedules(IEnumerable<KMLBaseObject> schedules, KMLFile kmlFile, Guid parentId, SharpSerializer serializer, MemoryStream stream)
   {
      GroupStore store;
      foreach (var item in schedules)
      {
         GroupSettingsStore settings = null;

         if (item.Metadata != null)
         {
            if (item.Metadata.TryGetValue("SetProperties", out var value))
            {
               // When the UTF-8 bytes are longer than two and begin with this fixed byte pair, the
               // text is encoded again with Encoding.Default before being deserialized.
               var bytes = Encoding.UTF8.GetBytes(value.Value);
               if (bytes.Length > 2 && bytes[0] == 208 && bytes[1] == 191)
               {
                  bytes = Encoding.Default.GetBytes(value.Value);
               }

               // The shared stream is truncated and rewound before each item so leftover bytes
               // from a previous, longer value cannot follow the new data.
               stream.SetLength(0L);
               stream.Write(bytes, 0, bytes.Length);
               stream.Position = 0L;
               try
               {
                  // A value that fails to deserialize, or is not a GroupSettingsStore, leaves
                  // settings null and the item is still converted, only without stored settings.
                  settings = serializer.Deserialize(stream) as GroupSettingsStore;
               }
               catch (Exception ex)
               {
                  Logger.Trace("Ошибка при чтении настроек графика: " + ex.Message, "UTC21767");
               }
            }
         }

         // Only geo objects have a style, looked up by their StyleID in the KML file; folders and
         // other items get null.
         KMLStyle style = (item is KMLGeoObject geoObject ? kmlFile[geoObject.StyleID] : null);
         yield return store = TransferSchedule(item, style, settings, parentId);
         if (item is KMLFolder folder)
         {
            foreach (var groupStore in TransferSchedules(folder.Items, kmlFile, store.GUID, serializer, stream))
            {
               yield return groupStore;
            }
         }
      }
   }


   /// <summary>
   /// Folders become plain GroupStore objects, while any other item becomes an ElementStore built
   /// from the item and its style; element settings apply only to elements, group settings to both.
   /// </summary>
   private static GroupStore TransferSchedule(KMLBaseObject polygonOrFolder, KMLStyle style, GroupSettingsStore settings, Guid parentId)
   {
      GroupStore store;
      ElementStore elementStore = null;
      if (polygonOrFolder is KMLFolder)
      {
         store = new GroupStore();
      }
      else
      {
         elementStore = new ElementStore(polygonOrFolder, style);
         if (settings != null)
         {
            elementStore.ElmComSettings = settings.ElmComSettings;
            elementStore.ElmIndSettings = settings.ElmIndSettings;
         }

         store = elementStore;
      }

      store.Name = polygonOrFolder.Name;
      store.GUID = polygonOrFolder.ID;
      if (settings != null)
      {
         store.GrpComSettings = settings.GrpComSettings;
         store.GrpIndSettings = settings.GrpIndSettings;
      }

      // TransferKml runs after name and GUID are set, and only for element stores.
      elementStore?.TransferKml();

      store.ParentGUID = parentId;
      return store;
   }


   /// <summary>
   /// A missing file returns null without any log entry, unlike a file that exists but fails to
   /// read.
   /// </summary>
   private ElementsStore LoadElementsStore(string filePath, string msgError, SchemeLoadingResult loadingResult)
   {
      if (!File.Exists(filePath))
         return null;

      try
      {
         var recompiling = false;
         List<string> logMsgs = [];
         try
         {
            using var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            return Storage.AGDLoad<ElementsStore>(string.Empty, fs, null, ref recompiling, logMsgs);
         }
         finally
         {
            // The finally block runs even when AGDLoad throws, so the recompiling flag is merged
            // and collected messages are logged before the outer catch records the error.
            loadingResult.Recompiling |= recompiling;
            foreach (var msg in logMsgs)
            {
               Logger.Warn(msg);
            }
         }
      }
      catch (Exception e)
      {
         Logger.Fatal(e, msgError);
         return null;
      }
   }

   /// <summary>
   /// Returns null when the security file cannot be loaded, after logging the failure.
   /// </summary>
   private SecurityStore LoadSecurityStore(AGScheme scheme)
   {
      SecurityStore securityStore = null;
      try
      {
         securityStore = Storage.Load<SecurityStore>(scheme.Name, scheme.OldSecurityFileName, true);
      }
      catch (Exception e)
      {
         Logger.Fatal(e, "Ошибка при попытке загрузить SecurityStore");
      }
      return securityStore;
   }

   /// <summary>
   /// Schemes in this layout are read-only here; both Save overloads always throw.
   /// </summary>
   public override bool Save(Guid schemeId, SchemeOpeningResult schemeResult) => throw new NotSupportedException();
   public override bool Save(Guid schemeId, DesktopStore desktopStore) => throw new NotSupportedException();

   /// <summary>
   /// Returns false when no scheme has this GUID or when deleting any file throws; the first
   /// exception ends the loop, so files later in the list stay in place.
   /// </summary>
   public override bool Remove(Guid schemeId)
   {
      var scheme = GetSchemes().FirstOrDefault(e => e.GUID == schemeId);

      if (scheme == null)
      {
         return false;
      }

      Logger.Info("Удаление схемы {0} ({1})", scheme?.GUID, scheme?.Caption);

      List<string> path = new()
       {
          scheme.OldSchemeFileName,
          scheme.OldDevicesFileName,
          scheme.OldDevicesFileName + ".bak",
          scheme.OldGeoFencesFileName,
          scheme.OldDriversFileName,
          scheme.OldImplementsFileName,
          scheme.OldTasksFileName,
          scheme.OldDesktopFileName,
          scheme.OldSecurityFileName
       };
      bool useUac = UseUac;

      try
      {
         foreach (var pathItem in path)
         {
            try
            {
               // File.Delete does not throw for a file that does not exist, so a scheme with no
               // backup or no desktop file can still be removed.
               File.Delete(pathItem);
            }
            catch (UnauthorizedAccessException)
            {
               if (useUac)
               {
                  // With UAC enabled, a file refused with an access error is handed to
                  // UACOperations.Delete; the exception is rethrown afterwards.
                  UACOperations.Delete(new[] { pathItem });
               }
               throw;
            }
         }
         return true;
      }
      catch
      {
         return false;
      }
   }

   /// <summary>
   /// Lists top-level *.xml files, leaving out security files by a case-insensitive suffix match;
   /// nothing is yielded when CheckSchemesDirectory fails, and that check runs only once
   /// enumeration begins.
   /// </summary>
   protected virtual IEnumerable<string> EnumSchemeFiles(string schemesDir)
   {
      if (!CheckSchemesDirectory()) yield break;

      var files = new DirectoryInfo(schemesDir)
                  .GetFiles("*.xml", SearchOption.TopDirectoryOnly)
                  .Where(e => !e.Name.EndsWith(SecurityFileSuffix, StringComparison.InvariantCultureIgnoreCase))
                  .Select(e => e.FullName);

      foreach (var file in files)
      {
         yield return file;
      }
   }

   /// <summary>
   /// Does nothing when the GUID is not found; otherwise stores the server info under the
   /// "ServerInfo" key through AdsProvider, attached to the scheme's main file.
   /// </summary>
   public override void SetServerInfo(Guid schemeId, ServerInfo serverInfo)
   {
      var scheme = GetSchemes().FirstOrDefault(e => e.GUID == schemeId);
      if (scheme == null) return;

      AdsProvider.Set(new FileInfo(scheme.OldSchemeFileName), "ServerInfo", serverInfo);
   }


   /// <summary>
   /// A scheme whose folder properties return directories given at construction, so file names
   /// derived from them point into those directories.
   /// </summary>
   protected class CustomDirAgScheme : AGScheme
   {
      private readonly string _schemesFolder;
      private readonly string _desktopsFolder;

      public CustomDirAgScheme(string schemesFolder, string desktopsFolder, string name, Guid id)
      {
         _schemesFolder = schemesFolder;
         Name = name;
         _desktopsFolder = desktopsFolder;
         GUID = id;
      }

      protected override string SchemesFolder
      {
         get { return _schemesFolder; }
      }

      protected override string DesktopsFolder
      {
         get { return _desktopsFolder; }
      }
   }
}
