/*
 * Reads schemes kept in the older file layout, with one .config file per scheme in the schemes
 * directory and several side files next to it, and exposes them through SchemeStorageBase.
 * GetSchemes scans the directory lazily, builds a scheme object with captions for each file and
 * refills a shared cache, which Exists reuses for ten seconds. Load, Remove and the server-info
 * methods each find the scheme by GUID through a fresh GetSchemes scan, then read or delete its
 * files. Each part is loaded on its own and logged on failure, so a result can be partial. Geo
 * fences come from KML and are flattened into groups and elements. Saving is not supported.
 */
#region using...
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.Text;

using DataLoader;

using KML;
using GarraTix.Extenders;

using Polenter.Serialization;


using BrariNo;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards;
using ZennoDor.UI.Modules.DeviceDataHandler;
using GarraTix;
using NLog;
using ZennoDor.UI.SchemesSynchronization;
#endregion

namespace ZennoDor.UI.SchemeStorage
{
	public class OldSchemeStorage : SchemeStorageBase
	{
		protected const string SecurityFileSuffix = ".security.xml";

		/// <summary>
		/// How long Exists trusts the cache, measured from the moment the last GetSchemes
		/// enumeration began.
		/// </summary>
		private readonly TimeSpan _schemesCacheLiveTimeOut = TimeSpan.FromSeconds(10);

		private readonly List<AGScheme> _schemesCache = new List<AGScheme>();

		/// <summary>
		/// Starts at MinValue, so the first Exists call always finds the cache stale and rescans.
		/// </summary>
		private DateTime _schemesCacheActualTime = DateTime.MinValue;

		protected readonly IStorage Storage;

		public OldSchemeStorage(ILogger logger, IStorage storage, IFullSchemeFileNameGenerator fullSchemeFileNameGenerator) : base(logger, fullSchemeFileNameGenerator)
		{
			Storage = storage;
		}

		/// <summary>
		/// An iterator: nothing runs, and no lock is taken, until the caller enumerates. The cache
		/// is cleared at the start and refilled one scheme per yield. A caller that stops early, as
		/// FirstOrDefault does, leaves only the schemes seen so far in the cache.
		/// </summary>
		public override IEnumerable<AGScheme> GetSchemes()
		{
			lock (_schemesCache)
			{
				_schemesCacheActualTime = DateTime.Now;
				_schemesCache.Clear();

				foreach (var directoryName in EnumSchemeFiles(FullSchemeFileNameGenerator.SchemesDir))
				{
					Logger.Debug("Завантаження схеми " + Path.GetFileName(directoryName));

					AGScheme scheme;
					try
					{
						scheme = LoadScheme(directoryName);

						// A scheme whose Created was never set is skipped without any log entry.
						if (scheme.Created == default(DateTime))
							continue;

						// When two files share a GUID, the first one loaded wins and each later
						// one is logged and dropped.
						var schemeWithDuplicatedGuid = _schemesCache.FirstOrDefault(x => x.GUID == scheme.GUID);
						if (schemeWithDuplicatedGuid != null)
						{
							Logger.Error("Схеми '{0}' та '{1}' мають однаковий ідентифікатор!", scheme.Name, schemeWithDuplicatedGuid.Name);
							continue;
						}
					}
					catch (Exception e)
					{
						Logger.Error(e, directoryName);
						continue;
					}

					_schemesCache.Add(scheme);

					yield return scheme;
				}
			}
		}

		private AGScheme LoadScheme(string schemeFileName)
		{
			var schemeInfo = Storage.Load<AGSchemeInfo>(string.Empty, schemeFileName, true);

			// The scheme name is the file name without its extension, so "Farm.config" gives
			// "Farm".
			var name = Path.GetFileNameWithoutExtension(schemeFileName);

			var agScheme = GetAgScheme(name, schemeInfo);

			ApplyCaptions(agScheme, schemeInfo);

			return agScheme;
		}

		/// <summary>
		/// UseDefaultSubCaption is forced to false. IndividualCaption is overwritten only by a
		/// non-empty value, so an empty one in the file keeps the scheme's own caption.
		/// </summary>
		private void ApplyCaptions(CustomDirAgScheme agScheme, AGSchemeInfo schemeInfo)
		{
			agScheme.UseIndividualCaption = schemeInfo.UseIndividualCaption;
			agScheme.UseDefaultSubCaption = false;
			if (!string.IsNullOrEmpty(schemeInfo.IndividualCaption))
				agScheme.IndividualCaption = schemeInfo.IndividualCaption;

			if (schemeInfo.LocalizedCaptions == null)
				return;

			foreach (var item in schemeInfo.LocalizedCaptions)
			{
				// Keys are normalized, so " ua" becomes "UA". A key is accepted only if the
				// culture lookup finds it and it is two letters long.
				var countryCode = item.Key.Trim().ToUpper();
				if (ZennoDor.Extenders.StringExtenders.getCultureInfoByTwoLetter(countryCode) == null || countryCode.Length != 2)
					continue;

				// If two raw keys normalize to the same code, such as "ua" and "UA ", only the
				// first is added; Add would otherwise throw on the duplicate. The table is created
				// the first time it is needed.
				if (agScheme.TranslateTable is null || !agScheme.TranslateTable.Any(e => e.Key == countryCode))
				{
					if (agScheme.TranslateTable == null)
						agScheme.TranslateTable = new SortedDictionary<string, string>();

					agScheme.TranslateTable.Add(countryCode, item.Value);
				}
			}
		}

		/// <summary>
		/// Virtual so a derived storage can build a scheme of another kind; here the folders come
		/// from the file-name generator.
		/// </summary>
		protected virtual CustomDirAgScheme GetAgScheme(string name, AGSchemeInfo schemeInfo)
		{
			return new CustomDirAgScheme(FullSchemeFileNameGenerator.SchemesDir, FullSchemeFileNameGenerator.DesktopDir, name, schemeInfo.GUID)
			{
				NewFormat = false,
			};
		}

		/// <summary>
		/// For example, if the last scan began 4 s ago the cached list is searched; at 12 s a full
		/// rescan runs through ToList.
		/// </summary>
		public override bool Exists(Guid schemeId)
		{
			var t = DateTime.Now - _schemesCacheActualTime;

			if (t > _schemesCacheLiveTimeOut)
				return GetSchemes().ToList().Any(e => e.GUID == schemeId);

			lock (_schemesCache)
			{
				return _schemesCache.Any(e => e.GUID == schemeId);
			}
		}

		/// <summary>
		/// Returns null when the scheme file can't be read. Otherwise it attaches a caption, using
		/// IndividualCaption unless it is blank or whitespace, in which case DefaultCaption is
		/// used.
		/// </summary>
		private SchemeStore LoadSchemeStore(AGScheme scheme)
		{
			SchemeStore schemeStore;
			try
			{
				schemeStore = Storage.Load<SchemeStore>(scheme.Name, scheme.OldSchemeFileName, true);
			}
			catch(Exception e)
			{
				Logger.Fatal(e, "Помилка читання конфігурації");
				return null;
			}

			var caption = !string.IsNullOrWhiteSpace(scheme.IndividualCaption)
				? scheme.IndividualCaption
				: scheme.DefaultCaption;

			schemeStore.Caption = new StoreMultiCaption
			{
				IndividualCaption = caption,
				TranslateTable = scheme.TranslateTable,
				UseIndividualCaption = scheme.UseIndividualCaption,
				UseDefaultSubCaption = scheme.UseDefaultSubCaption,
			};

			return schemeStore;
		}

		private DesktopStore LoadDesktopStore(AGScheme scheme)
		{
			try
			{
				return Storage.Load<DesktopStore>(scheme.Name, scheme.OldDesktopFileName, true);
			}
			catch(Exception e)
			{
				Logger.Warn("Помилка читання конфігурації плану місцевості. " + e.Message);
				return null;
			}
		}

		/// <summary>
		/// Each store is loaded independently, so one failure leaves only that property null or
		/// unset while the others still load.
		/// </summary>
		private void LoadStores(AGScheme schemeItem, SchemeOpeningResult schemeOpeningResult)
		{
			var schemeLoadingResult = new SchemeLoadingResult();

			var devicesStore = LoadElementsStore(schemeItem.OldDevicesFileName, "Помилка читання конфігурації пристроїв", schemeLoadingResult);
			schemeOpeningResult.DevicesStore = devicesStore;

			try
			{
				var geoFencesKML = Storage.KMLLoad(schemeItem.Name, schemeItem.OldGeoFencesFileName);

				schemeOpeningResult.GeoFencesStore = CreateGeoFencesStore(geoFencesKML.Items, geoFencesKML);
			}
			catch (Exception e)
			{
				Logger.Fatal(e, "Помилка читання геозон");
			}

			schemeOpeningResult.DriversStore = LoadElementsStore(schemeItem.OldDriversFileName, "Помилка читання конфігурації водіїв/переміщення", schemeLoadingResult);
			schemeOpeningResult.ImplementsStore = LoadElementsStore(schemeItem.OldImplementsFileName, "Помилка читання конфігурації обладнання", schemeLoadingResult);
			schemeOpeningResult.TasksStore = LoadElementsStore(schemeItem.OldTasksFileName, "Помилка читання конфігурації завдань", schemeLoadingResult);
		}

		/// <summary>
		/// ElementStore is a kind of GroupStore, so the flat enumeration is split by runtime type
		/// into elements and plain groups. One serializer and one buffer are shared across the
		/// whole tree walk.
		/// </summary>
		private ElementsStore CreateGeoFencesStore(List<KMLBaseObject> kmlBaseObjects, KMLFile kml)
		{
			var elementStores = new List<ElementStore>();
			var groups = new List<GroupStore>();
			var serializer = new SharpSerializer(GlobalSettings.serializerXmlSettings);

			foreach (var group in EnumGroups(kmlBaseObjects, kml, Guid.Empty, serializer, new MemoryStream()))
			{
				if (group is ElementStore)
					elementStores.Add((ElementStore) group);
				else
					groups.Add(group);
			}

			return new ElementsStore
			{
				Groups = groups.ToArray(groups.Count),
				Elements = elementStores.ToArray(elementStores.Count),
			};
		}

		/// <summary>
		/// Walks the tree depth-first and yields each object before its children. Children carry
		/// their folder's GUID as parent, and top-level objects carry Guid.Empty.
		/// </summary>
		private IEnumerable<GroupStore> EnumGroups(IEnumerable<KMLBaseObject> kmlBaseObjects, KMLFile kml, Guid parrentId, SharpSerializer serializer, 
			MemoryStream memoryStream)
		{
			if (kmlBaseObjects == null)
				yield break;

			foreach (KMLBaseObject kmlElement in kmlBaseObjects)
			{
				GroupSettingsStore groupSettings = null;
				if (kmlElement.Metadata != null)
				if (kmlElement.Metadata.TryGetValue(ElementSettingsStore.ElmSerializedDataName, out var meta))
				{
					var buff = Encoding.UTF8.GetBytes(meta.Value);
					// If the UTF-8 bytes start with this particular pair, the text is re-encoded
					// with Encoding.Default before it is deserialized.
					if (buff.Length > 2 && buff[0] == 208 && buff[1] == 191)
						buff = Encoding.Default.GetBytes(meta.Value);
					
					// Clearing the length first means no bytes from an earlier, longer payload
					// stay behind. Rewinding lets the deserializer read from the start.
					memoryStream.SetLength(0);
					memoryStream.Write(buff, 0, buff.Length);
					memoryStream.Position = 0;
					try
					{
						// A failed or mismatched deserialization is only traced, and the object is
						// then built without settings.
						groupSettings = serializer.Deserialize(memoryStream) as GroupSettingsStore;
					}
					catch (Exception ex)
					{
						Logger.Trace("Помилка: " + ex.Message, "Error");
					}
				}
	
				// A style is looked up only for geo objects. Folders and other objects get a null
				// style.
				KMLStyle kmlStyle = kmlElement is KMLGeoObject geoObject
					? kml[geoObject.StyleID]
					: null;
				
				var group = CreateGroupStore(kmlElement, kmlStyle, groupSettings, parrentId);
				yield return group;
				
				if (!(kmlElement is KMLFolder folder))
					continue;
				
				foreach (var item in EnumGroups(folder.Items, kml, group.GUID, serializer, memoryStream))
					yield return item;
			}
		}

		/// <summary>
		/// Folders become plain groups and every other object becomes an element built from its KML
		/// and style. Name and GUID come from the KML object.
		/// </summary>
		private static GroupStore CreateGroupStore(KMLBaseObject kmlObject, KMLStyle kmlStyle, GroupSettingsStore settings, Guid parrentId)
		{
			GroupStore result;
			if (kmlObject is KMLFolder)
			{
				result = new GroupStore();
			}
			else
			{
				var element = new ElementStore(kmlObject, kmlStyle);

				if (settings != null)
				{
					element.ElmComSettings = ((ElementSettingsStore)settings).ElmComSettings;
					element.ElmIndSettings = ((ElementSettingsStore)settings).ElmIndSettings;
				}

				result = element;
			}

			result.Name = kmlObject.Name;
			result.GUID = kmlObject.ID;

			if (settings != null)
			{
				result.GrpComSettings = settings.GrpComSettings;
				result.GrpIndSettings = settings.GrpIndSettings;
			}

			// TransferKml runs only after the group settings are applied.
			if (result is ElementStore elementStore)
				elementStore.TransferKml();

			result.ParentGUID = parrentId;

			return result;
		}

		/// <summary>
		/// A missing file returns null without logging. Read or parse errors are logged as fatal
		/// with the given message and also return null.
		/// </summary>
		private ElementsStore LoadElementsStore(string fXmlFileName, string message, SchemeLoadingResult loadingResult)
		{
			if (!File.Exists(fXmlFileName))
				return null;

			try
			{
				var sourceIsCompatibility = false;
				var buffWarn = new List<string>();
				try
				{
					// FileShare.Read lets other readers open the file while it is being loaded.
					using (var file = new FileStream(fXmlFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
					{
						return Storage.AGDLoad<ElementsStore>(string.Empty, file, null, ref sourceIsCompatibility, buffWarn);
					}
				}
				finally
				{
					loadingResult.Recompiling |= sourceIsCompatibility;
					foreach (var warn in buffWarn)
					{
						Logger.Warn(warn);
					}
				}
			}
			catch (Exception e)
			{
				Logger.Fatal(e, message);
			}

			return null;
		}

		private SecurityStore LoadSecurityStore(AGScheme scheme)
		{
			SecurityStore securityStore = null;
			try
			{
				securityStore = Storage.Load<SecurityStore>(scheme.Name, scheme.OldSecurityFileName, true);
			}
			catch (Exception e)
			{
				Logger.Fatal(e, "Помилка читання конфігурації прав доступу");
			}

			return securityStore;
		}

		/// <summary>
		/// Both Save overloads throw NotSupportedException, so writing has to go through another
		/// storage.
		/// </summary>
		public override bool Save(Guid schemeId, SchemeOpeningResult schemeResult)
		{
			throw new NotSupportedException();
		}

		public override bool Save(Guid schemeId, DesktopStore desktopStore)
		{
			throw new NotSupportedException();
		}

		protected virtual IEnumerable<string> EnumSchemeFiles(string schemesDir)
		{
			// When the directory check fails, the sequence is empty.
			if (!CheckSchemesDirectory())
				yield break;

			foreach (var directoryName in new DirectoryInfo(schemesDir)
							.GetFiles("*.config", SearchOption.TopDirectoryOnly)
							.Where(x => !x.Name.EndsWith(SecurityFileSuffix, StringComparison.InvariantCultureIgnoreCase))
							.Select(x => x.FullName))
				yield return directoryName;
		}

		// the other half of the class (037's copy): loading a scheme, its removal and its server information
		public override SchemeOpeningResult Load(Guid schemeId)
		{
			// Returns null for an unknown id. The parts are then loaded in order: scheme store,
			// security, element stores and geo fences, and finally the desktop view. Any of them
			// may be null.
			var scheme = GetSchemes().FirstOrDefault(e => e.GUID == schemeId);
			if (scheme == null)
				return null;

			var result = new SchemeOpeningResult
			{
				SchemeStore = LoadSchemeStore(scheme),
				SecurityStore = LoadSecurityStore(scheme)
			};
			LoadStores(scheme, result);
			result.DesktopViewStore = LoadDesktopStore(scheme);

			return result;
		}

		public override bool Remove(Guid schemeId)
		{
			var scheme = GetSchemes().FirstOrDefault(e => e.GUID == schemeId);
			if (scheme == null)
				return false;

			Logger.Info("Удаление схемы {0} ({1})", scheme.GUID, scheme.Caption);

			// Includes the ".bak" file kept beside the devices file.
			var files = new List<string>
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
			// Any exception, including the rethrow after the UAC attempt, ends the loop, so the
			// remaining files are left and false is returned.
			try
			{
				foreach (var file in files)
				{
					try
					{
						File.Delete(file);
					}
					catch (UnauthorizedAccessException)
					{
						if (UseUac)
							UACOperations.Delete(new[] { file });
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
		/// Does nothing for an unknown id. Otherwise the value is stored through AdsProvider
		/// against the scheme's main file.
		/// </summary>
		public override void SetServerInfo(Guid schemeId, ServerInfo serverInfo)
		{
			var scheme = GetSchemes().FirstOrDefault(e => e.GUID == schemeId);
			if (scheme == null)
				return;

			AdsProvider.Set(new FileInfo(scheme.OldSchemeFileName), "ServerInfo", serverInfo);
		}

		public override ServerInfo GetServerInfo(Guid schemeId)
		{
			var scheme = GetSchemes().FirstOrDefault(e => e.GUID == schemeId);

			if (scheme == null)
				return null;

			// Returns null for an unknown id.
			return AdsProvider.Get<ServerInfo>(new FileInfo(scheme.OldSchemeFileName), "Отримання інформації про сервер");
		}
		
		/// <summary>
		/// Overrides the base folder properties so every file path is built from the directories
		/// given at construction.
		/// </summary>
		protected class CustomDirAgScheme : AGScheme
		{
			protected override string SchemesFolder => _schemesFolder;
			protected override string DesktopsFolder => _desktopsFolder;

			private readonly string _schemesFolder;
			private readonly string _desktopsFolder;


			public CustomDirAgScheme(string schemesFolder, string desktopsFolder, string name, Guid id)
			{
				_schemesFolder = schemesFolder;
				_desktopsFolder = desktopsFolder;
				GUID = id;
				Name = name;
			}
		}
	}
}
