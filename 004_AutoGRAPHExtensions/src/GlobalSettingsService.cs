/*
 * Serves one organisation's scheme to its callers. It loads the scheme and its cars, geofences,
 * drivers, implements and tasks from the database into the inherited GlobalSettings state, saves
 * them back, and answers queries for online info, last positions, tracks, charts, reports, stage
 * modules and grid columns. Most queries go through the modules held in CurrentTripSelector,
 * CurrentDeviceSelector, CurrentDataHandler and CurrentDeviceDatabase, so those must be set first.
 * Online info and tracks are cached in ICacheStore under keys built from the organisation,
 * element, time, time zone, locale or language. SaveToDB runs under a writer lock through
 * InChange, and loading progress is reported through loadingState, failedState and inLoadingEvent,
 * which WaitForLoading observes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AddressBaseAga2;
using GarraTix;
using GarraTix.Classes;
using GarraTix.Extenders;
using GarraTix.ModuleProviders;
using AutoGraphReports;
using AutoGRAPH.Extensions.Builders;
using AutoGRAPH.Extensions.Exporters;
using AutoGRAPH.Extensions.Extenders;
using AutoGRAPH.Extensions.Models;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.FastReportsExtFunctions;
using ZennoDor.Modules.DeviceDataBase;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.Modules.PropertiesRegistry;
using ZennoDor.Modules.StagesViewer;
using ZennoDor.Modules.TripsSelector;
using ZennoDor.SchemeStorage;
using DBLayer;
using DBLayer.Extenders;
using DBLayer.Interfaces;
using DryIoc;
using EntityFramework.Extensions;
using FastReport;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using MsgPack;
using MsgPack.Serialization;
using NLog;
using Shared;
using ModIndSettings = ZennoDor.Modules.StagesViewer.ModIndSettings;
using GrpDevIndSettings = ZennoDor.Modules.TripsSelector.GrpDevIndSettings;

namespace AutoGRAPH.Extensions {
	/// <summary>
	/// Implements IGlobalSettings on top of GlobalSettings. The explicit interface members near the
	/// end only forward to the base class, and two of them copy the base result into a
	/// SortedDictionary.
	/// </summary>
	public class GlobalSettingsService : GlobalSettings, IGlobalSettings {
		/// <summary>
		/// Volatile because Refresh writes it while WaitForLoading may read it from another thread.
		/// Refresh sets it to Loading on entry and to Ready in its finally block, and
		/// WaitForLoading treats Failed as an unsuccessful load.
		/// </summary>
		internal volatile GlobalSettingsState loadingState;
		/// <summary>
		/// Refresh stores its flattened exception here when a reload fails, while the method itself
		/// still returns normally.
		/// </summary>
		internal Exception failedState;

		/// <summary>
		/// This is the chunk size for the partitioned lookup, and also the maximum number of car
		/// PelriMex written to the debug log.
		/// </summary>
		const int GLP_THRESHOLD_DEVICES = 30;
		/// <summary>
		/// Passed to PartitionerScoped.Create as the thread count, together with
		/// GLP_THRESHOLD_DEVICES as the chunk size, when getLastPositions splits its element list.
		/// </summary>
		const int GLP_THREADS = 3;

		public const string CACHE_ONLINE_INFO = "CACHE_CLEAR_ONLINE_INFO:";

		/// <summary>
		/// GetOnlineInfo only rewrites Addr for records whose finalFields.LastDT is on or after 1
		/// January 2000. Records with a default or older timestamp keep whatever address they
		/// already had.
		/// </summary>
		private static readonly DateTime DT_MIN = new DateTime(2000, 1, 1);
		/// <summary>
		/// Lifetime of each per-element online info entry that oiCacheUpdate writes and oiCacheGet
		/// reads.
		/// </summary>
		private static readonly TimeSpan CACHE_OI = TimeSpan.FromMinutes(5);

		/// <summary>
		/// Subfolder passed to the report exporter. MODULE_STAGES is compared with
		/// ModuleInfo.TypeName to find stage modules, and AllElementTypes fixes the order in which
		/// SaveToDB writes the element kinds.
		/// </summary>
		const string REPORT_SUBDIR = "Reports";
		const string MODULE_STAGES = "StagesViewer";
		internal static readonly ElementType[] AllElementTypes = { ElementType.Car, ElementType.Geofence, ElementType.Driver, ElementType.Implement, ElementType.Task };
		/// <summary>
		/// Uses the default scheduler so that LoadScheme starts the async scheme load on the thread
		/// pool, away from any caller's scheduler, before it blocks waiting for the result.
		/// </summary>
		private static readonly TaskFactory taskFactory = new TaskFactory(CancellationToken.None, TaskCreationOptions.None, TaskContinuationOptions.None, TaskScheduler.Default);

		public static readonly IGlobalSettings Empty = new GlobalSettingsServiceStub("");

		/// <summary>
		/// Resolved once in the constructor. Each Measure block below times one named operation
		/// under this organisation's UID.
		/// </summary>
		internal readonly PerformanceCounters.IPerformanceCounters pc;

		/// <summary>
		/// Filled by updateStatusColumns from the first DeviceSelector module's ModDevIndSettings
		/// bands, and null or empty when there are none.
		/// </summary>
		AGStatusColumnInfo[] builtinBands;
		/// <summary>
		/// The longest time WaitForLoading blocks on inLoadingEvent. At its default of zero,
		/// WaitOne only tests the event and returns at once.
		/// </summary>
		public TimeSpan SchemaLoadTimeout;

		/// <summary>
		/// In these formats {0}/{1} are the organisation ID or scheme and its name or language, {2}
		/// is the calling operation, and {3} is the message.
		/// </summary>
		const string LOG_CANT_RELOAD = "{0}/{1}\t{2}: Can't reload elements: {3}";
		const string ERR_CANT_UPDATE_STATUS_COLUMNS = "Can't updateStatusColumns {0}/{1}: {2}";
		const string ERR_CANT_CREATE = "Can't create {0}/{1}: {2}";
		const string LOG_SCHEMA_WAITING = "{0}/{1}\t{2}: Waiting schema loading";
		const string LOG_WAITING_ERROR = "{0}/{1}\t{2}: Waiting schema loading {3}";

		/// <summary>
		/// Runs once before the first instance is used, and makes every element ID generated
		/// through GlobalSettingsExtenders hash-based.
		/// </summary>
		static GlobalSettingsService() {
			GlobalSettingsExtenders.elementIDGenerator = GlobalSettingsExtenders.HashElementIDGenerator;
		}

		/// <summary>
		/// Writes the static shellFolder with a trailing separator, so a folder X becomes X
		/// followed by the separator. The value is shared by every instance, and the last one
		/// constructed sets it.
		/// </summary>
		public GlobalSettingsService(string baseShellFolder) {
			GlobalSettings.shellFolder = baseShellFolder + Path.DirectorySeparatorChar;
			pc = Container.Resolve<PerformanceCounters.IPerformanceCounters>();
		}

		/// <summary>
		/// Same signature as GetOnlineInfo, so getLastPositions can swap that method for a lambda
		/// that returns an empty dictionary.
		/// </summary>
		private delegate Dictionary<Guid, OnlineInfo> GetOnlineInfoDelegate(Guid[] elementUID, SettingsFindAddressCollection addrBase, TimeZoneInfo tzinfo, DateTime? limitEndUTC, bool withMCHP = false);

		/// <summary>
		/// Параметры объекта
		/// </summary>
		/// <param name="pelrimex">UID объектов</param>
		/// <returns></returns>
		public CarParameters[] GetCarParams(Guid[] pelrimex) {
			// Reads only cars that are among the given UIDs and belong to this organisation (IDC
			// == ID), using a read-only context that is disposed before parameters are built.
			// Unknown or foreign UIDs are dropped without notice, and the result follows query
			// order, not input order.
			SimpleObjectItem[] cars;
			using(var db = Container.Resolve<DBStorageReadonly>())
				cars = db.Cars.Where(p => pelrimex.Contains(p.UID) && p.IDC == this.ID).Convert();
			return cars.Select(this.getCarParams).ToArray();
		}

		private CarParameters getCarParams(SimpleObjectItem from) {
			// Builds two name-to-parameter maps: one from all parameters and one from final-field
			// parameters. Flatten keeps only entries with creationIndex >= 0, and GroupBy keeps
			// the first entry of a repeated name. A null group array short-circuits the chain to
			// null, which becomes an empty dictionary.
			var devparams = CurrentTripSelector.ShellProvider.TripsSelector.GetDevPrmsGroupInfoArray(this.CurrentDeviceSelector.GUID, from.UID, DevPrmsType.All, ImagesSize._16x16)
				?.Flatten(p => p.creationIndex >= 0)
				.GroupBy(p => p.name)
				.ToDictionary(p => p.Key, p => p.First())
				?? new Dictionary<string, DevPrmInfo>();
			var devStatusParams = CurrentTripSelector.ShellProvider.TripsSelector.GetDevPrmsGroupInfoArray(this.CurrentDeviceSelector.GUID, from.UID, DevPrmsType.FinalFieldsFixed, ImagesSize._16x16)
				?.Flatten(p => p.creationIndex >= 0)
				.GroupBy(p => p.name)
				.ToDictionary(p => p.Key, p => p.First())
				?? new Dictionary<string, DevPrmInfo>();
			return new CarParameters(from.ID, from.Name, from.IDDEV, devparams, devStatusParams);
		}

		/// <summary>
		/// Returns the device/trip selector's parameter groups for one element, in 16x16 image
		/// size. Callers must handle a null result.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public DevPrmsGroupInfo[] GetParams(Guid uid, DevPrmsType parmType = DevPrmsType.All) {
			return CurrentTripSelector.ShellProvider.TripsSelector.GetDevPrmsGroupInfoArray(CurrentDeviceSelector.GUID, uid, parmType, ImagesSize._16x16);
		}

		/// <summary>
		/// Графики
		/// </summary>
		/// <param name="carUID">UID машины</param>
		/// <param name="time">Начальное и конечное время</param>
		/// <param name="axisXType">Тип оси X</param>
		/// <param name="splitTripIndex">Тип разделения треков</param>
		/// <param name="tripIndex">[0..n], индекс поездки</param>
		/// <param name="PelriMex">Список необходимых параметров</param>
		/// <param name="cacheSettings">Кэш</param>
		/// <returns></returns>
		public CarChartsResult GetCharts(Guid carUID, TimeParm time, AbscissType axisXType, int? splitTripIndex, int tripIndex, string[] PelriMex, OrgCacheSettings cacheSettings) {

			// A null list is treated as empty, so Length, Distinct and ToDictionary below work and
			// Data comes back empty.
			if(PelriMex == null)
				PelriMex = new string[0];

			LogDebug("{0}\t{1}/{2}: car={3}, SD/ED={4}, splitToTrips={5}, tripIndex={6}, PelriMex[count]={7}"
				, "GetCharts"
				, this.UID
				, this.Lang
				, carUID
				, time
				, splitTripIndex ?? -1
				, tripIndex
				, PelriMex.Length
			);

			// The key has the same shape as GetTrack's with includeProps true and no area or
			// other-car filters. A GetTrack call for the same car, time and split index therefore
			// shares this cache entry, and a null split index maps to -1 in both.
			CarTrackResult trackResult = Container
				.Resolve<Shared.ICacheStore>()
				.Get(Shared.CacheStoreExtenders.CreateKey("TRACK", this.UID, carUID, this.Lang, time, splitTripIndex ?? -1, true)
					, () => {
						var builder = new CarTrackResultBuilder(this);
						var track = builder.Build(carUID, time, splitTripIndex, new Guid[0], new Guid[0], true);
						return builder.UpdateLastPositions(track);
					}
					, cacheSettings.Track
				);

			// Track data is used only when online info is present. Without it, the result carries
			// the requested start time and no chart data.
			var data = trackResult.OnlineInfo == null ? null : trackResult.Data;
			var result = new CarChartsResult(axisXType);

			if(data?.tripsInfo == null || trackResult.OnlineInfo == null) {
				result.SDUTC = time.SD;
				return result;
			}

			// An index past the last trip falls back to the first one. For example, tripIndex 5
			// with three trips uses trip 0.
			if(tripIndex >= data.tripsInfo.Length)
				tripIndex = 0;

			// The start time is the chosen trip's start, not the requested period start.
			result.SDUTC = data.tripsInfo[tripIndex].timeSpan.startDateTime;

			var iface = (ITripsSelector)this.CurrentTripSelector.Module;
			// Builds one graph per distinct parameter name. Distinct prevents ToDictionary from
			// throwing on a name that was requested twice.
			result.Data = PelriMex.Distinct().ToDictionary(p => p, p => iface.GetCurrentTripGraph(this.CurrentTripSelector.ShellProvider, data, tripIndex, p, result.Type));

			// Keeps chart info only for names that got a graph. The info is drawn from both loose
			// parameters and group members, and is keyed by name.
			result.Parameters = flatten(data.tabularPrmsGroupChartInfoArray, p => result.Data.ContainsKey(p.name))
				.ToSafeDictionary(p => p.name);

			return result;
		}

		/// <summary>
		/// Returns the elements of parms that are themselves DevPrmChartInfo, followed by the
		/// members of every group's devPrmInfoArray. Both sets pass through the same filter, and a
		/// null filter accepts everything.
		/// </summary>
		private static DevPrmChartInfo[] flatten(DevPrmsGroupChartInfo[] parms, Func<DevPrmChartInfo, bool> filter = null) {

			if(filter == null)
				filter = p => true;

			return parms
				.OfType<DevPrmChartInfo>()
				.Where(filter) // простые.
				.Concat( //дополняем членами группы
					parms
					.Where(p => p.devPrmInfoArray != null)
					.SelectMany(p => p.devPrmInfoArray)
					.Where(filter)
				)
				.ToArray()
			;
		}

		/// <summary>
		/// Full lookup: fetches online info, and final items when withFinalItems is set, through
		/// getLastPositions.
		/// </summary>
		public Dictionary<Guid, GetLastOnlineResult> GetLastPositions(Guid[] elements, bool withFinalItems, TimeZoneInfo tzInfo, DateTime? limitEndUTC = null, HintItem[] onlyFinalItems = null) {
			return this.getLastPositions(elements, withFinalItems, false, tzInfo, limitEndUTC, onlyFinalItems);
		}

		/// <summary>
		/// Passes onlyFromCache true, no end limit and no final items, so getLastPositions uses its
		/// empty-dictionary lambda instead of GetOnlineInfo.
		/// </summary>
		public Dictionary<Guid, GetLastOnlineResult> GetLastPositionsFromCache(Guid[] elements, TimeZoneInfo tzInfo) {
			return this.getLastPositions(elements, false, true, tzInfo, null, null);
		}

		private Dictionary<Guid, GetLastOnlineResult> getLastPositions(Guid[] elementUIDs, bool withFinalItems, bool onlyFromCache, TimeZoneInfo tzInfo, DateTime? limitEndUTC, HintItem[] onlyFinalItems) {
			var result = new Dictionary<Guid, GetLastOnlineResult>();
			// A null or empty list returns an empty dictionary before any logging, time zone
			// access or module access.
			if(elementUIDs == null || elementUIDs.Length == 0)
				return result;

			// Removes duplicates so each element falls into exactly one chunk. Without this,
			// result.Add below would throw on a repeated key.
			elementUIDs = elementUIDs.Distinct().ToArray();

			// Writes the UID list only when there are 30 or fewer, and otherwise writes "More than
			// 30". tzInfo must not be null here, because its BaseUtcOffset is read.
			LogDebug("{0}\t{1}/{2}: [{4}] cars={3}"
				, "GetLastPositions"
				, this.UID
				, this.Lang
				, elementUIDs.Length <= GLP_THRESHOLD_DEVICES ? string.Join(",", elementUIDs) : "More than " + GLP_THRESHOLD_DEVICES
				, tzInfo.BaseUtcOffset
			);

			// Without a device selector neither online info nor element props can be produced, so
			// the result stays empty.
			if(this.CurrentDeviceSelector == null)
				return result;

			// A limit in the future counts as no limit, so GetOnlineInfo takes its cached normal
			// path rather than the report-based one.
			if(limitEndUTC.HasValue && limitEndUTC.Value > DateTime.UtcNow)
				limitEndUTC = null;

			GetOnlineInfoDelegate getOnlineInfo = onlyFromCache
				? ((u, b, tz, l, m) => new Dictionary<Guid, OnlineInfo>())
				: GetOnlineInfo
			;

			KeyValuePair<Guid, OnlineInfo>[] oicoll;
			using(this.pc.Measure(UID, "GetLastPosition", string.Format("COUNT={0}", elementUIDs.Length))) {
				// Each chunk callback receives the index range [from, to) and takes that slice of
				// elementUIDs. For example, from 30 to 60 covers elements 30 through 59. Each
				// chunk resolves and disposes its own address collection. Chunks whose lookup
				// returned null, as GetOnlineInfo does on error, are dropped, so their elements
				// are missing from the result.
				oicoll = PartitionerScoped.Create(elementUIDs, GLP_THRESHOLD_DEVICES, GLP_THREADS, (items, from, to) => {
					using(var addrBase = Container.Resolve<SettingsFindAddressCollection>()) {
						return getOnlineInfo(elementUIDs.Skip(from).Take(to - from).ToArray(), addrBase, tzInfo, limitEndUTC, false)?.ToArray();
					}
				})
				.Where(p => p != null)
				.SelectMany(p => p)
				.ToArray();
			}

			// Resolved once and shared by every getFinalItems call in the loop below.
			var formatters = Container.Resolve<IDataViewerFormatters>();

			foreach(var item in oicoll) {
				var props = ((IDeviceSelector)this.CurrentDeviceSelector.Module).GetGroupOrDeviceProps(this.CurrentDeviceSelector.ShellProvider, item.Key, item.Value);
				// Final items are built only when the element has online info and the caller asked
				// for them. The non-short-circuit & evaluates both bools.
				result.Add(item.Key, new GetLastOnlineResult(item.Value, (null != item.Value) & withFinalItems ? this.getFinalItems(item.Key, item.Value, onlyFinalItems, formatters) : null, props));
			}

			return result;
		}

		private LastOnlineItem[] getFinalItems(Guid carUID, OnlineInfo oi, HintItem[] onlyFinalItems, IDataViewerFormatters dvf) {

			// Only final-field parameters are considered. Without final fields in the record or
			// without parameters, the method returns null and the entry gets no items.
			var availableGroups = this.GetParams(carUID, DevPrmsType.FinalFieldsFixed);
			if(oi?.finalFields == null || availableGroups == null) {
				LogTrace("getFinalItems: {0}/{1}", carUID, oi);
				return null;
			}

			// Every group entry that is not a plain DevPrmInfo becomes one LastOnlineItem over its
			// own copy of finalParams, or an empty map. The sequence is lazy and is evaluated in
			// the Concat below.
			var result = availableGroups
				.Where(p => !(p is DevPrmInfo))
				.Select(p => new LastOnlineItem(this, this.CurrentLocale, dvf, p, oi.finalParams?.ToDictionary(c => c.Key, c => c.Value) ?? new Dictionary<string, object>(), onlyFinalItems));

			DevPrmInfo[] dpinfo = availableGroups.OfType<DevPrmInfo>().ToArray();

			// With an explicit selection, loose parameters must match a hint on name, alias (a
			// null alias counts as "") and addValueType.
			if(onlyFinalItems != null) {
				dpinfo = dpinfo
				.Where(p => onlyFinalItems.Any(o => o.Name == p.name && (o.Alias == (p.@alias ?? "")) && o.AddValueType == p.addValueType))
				.ToArray();
			}

			// Loose parameters are wrapped into one group named "-" with an empty caption. No
			// wrapper group is made when none are left.
			var items = dpinfo.Length == 0
			? new LastOnlineItem[0]
			: new LastOnlineItem[] { new LastOnlineItem(this, this.CurrentLocale, dvf, new DevPrmsGroupInfo() { name = "-", caption = "", devPrmInfoArray = dpinfo }, oi.finalParams?.ToDictionary(c => c.Key, c => c.Value) ?? new Dictionary<string, object>(), onlyFinalItems) };

			// The "-" group, if any, comes first, followed by the real groups that produced at
			// least one item.
			return items
				.Concat(result.Where(p => p.Items.Any()))
				.ToArray();
		}

		/// <summary>
		/// Returns one entry per distinct UID. The key combines "OI", the UID, the time zone
		/// display name, the locale and withMCHP, and the factory supplies null on a miss, so
		/// uncached elements map to null.
		/// </summary>
		private Dictionary<Guid, OnlineInfo[]> oiCacheGet(Shared.ICacheStore cache, Guid[] elementUIDs, System.TimeZoneInfo tzinfo, ILocale locale, bool withMCHP) {

			var result = new Dictionary<Guid, OnlineInfo[]>();

			foreach(var uid in elementUIDs.Distinct()) {
				result.Add(uid, cache.Get<OnlineInfo[]>(
					Shared.CacheStoreExtenders.CreateKey("OI", uid, tzinfo.DisplayName, locale.Locale, withMCHP)
					, () => null
					, CACHE_OI
					)
				);
			}
			return result;
		}

		/// <summary>
		/// Uses the same five-part key as oiCacheGet. A null array removes the entry, and anything
		/// else is stored for CACHE_OI.
		/// </summary>
		private void oiCacheUpdate(Shared.ICacheStore cache, Guid elementUID, OnlineInfo[] r, System.TimeZoneInfo tzinfo, ILocale locale, bool withMCHP) {
			var key = Shared.CacheStoreExtenders.CreateKey("OI", elementUID, tzinfo.DisplayName, locale.Locale, withMCHP);
			if(r == null)
				cache.Remove(key);
			else
				cache.Set(key, r, CACHE_OI);
		}

		/// <summary>
		/// Очистка кэша (онлайн-информации) после работы WebReportsService (т.к. она работает под админом с расширенными правами. чтобы следующим запросом от юзера получить онлайн)
		/// </summary>
		public void ClearOnlineInfo(params Guid[] elementPelriMex) {
			// Removes one entry per UID under a key built from "OI" and the UID, and does nothing
			// for an empty argument list.
			var cache = Container.Resolve<Shared.ICacheStore>();
			foreach(var uid in elementPelriMex) {
				cache.Remove(Shared.CacheStoreExtenders.CreateKey("OI", uid));
			}
		}


		/// <summary>
		/// Метод, который возвращает онлайн-информацию для списка объектов
		/// </summary>
		/// <param name="elementUIDs">допустимы как объекты, так и группы</param>
		/// <param name="addrBase"></param>
		/// <param name="tzinfo"></param>
		/// <param name="limitEndUTC"></param>
		/// <param name="withMCHP"></param>
		/// <returns>Для групп возвращается null</returns>
		public Dictionary<Guid, OnlineInfo> GetOnlineInfo(Guid[] elementUIDs, SettingsFindAddressCollection addrBase, TimeZoneInfo tzinfo, DateTime? limitEndUTC = null, bool withMCHP = false) {

			// Removes duplicates first, so the ProcessingObjects counter and the timing label
			// count each element once.
			elementUIDs = elementUIDs.Distinct().ToArray();

			this.pc.Update(PerformanceCounters.CounterType.ProcessingObjects, elementUIDs.Length, UID);
			using(this.pc.Measure(UID, "GetOnlineInfo", string.Format("COUNT={0}", elementUIDs.Length))) {
				// The scope covers the ICacheStore and CurrentLocale resolves made during the
				// lookup.
				using(Container.WithScope()) {
					try {
						// No limit, or a limit in the future, takes the cached normal path. A past
						// limit takes the report-based path, which bypasses the cache. For
						// example, a limit one hour ago reads a six-hour window ending at that
						// limit.
						var oi = !limitEndUTC.HasValue || limitEndUTC.Value > DateTime.UtcNow
						? this.getOnlineInfoNormal(elementUIDs, tzinfo, this.CurrentLocale, withMCHP, Container.Resolve<ICacheStore>(), addrBase)
						: this.getOnlineInfoLimited(elementUIDs, tzinfo, this.CurrentLocale, withMCHP, limitEndUTC.Value)
						;

						// Only the limited path returns null here, when the trips selector gives
						// no response.
						if(oi == null)
							return null;

						// Records that have final fields with a real timestamp get their address
						// from the "CurrLocation Curr" status description. A missing status or
						// null description gives "".
						foreach(var i in oi) {
							var currOnlineInfo = i.Value;
							var currFinalFields = currOnlineInfo?.finalFields;
							if(currFinalFields != null && currFinalFields.LastDT >= DT_MIN) {

								DevSwitchPrmStatusInfo tmp;
								currOnlineInfo.Addr = currOnlineInfo.finalStatuses.TryGetValue("CurrLocation Curr", out tmp)
									? (tmp.description ?? "")
									: ""
								;
							}
						}

						return oi;
					} catch(Exception _e) {
						this.pc.Event(PerformanceCounters.CounterType.GetOnlineInfo_Exceptions, UID);
						var e = _e.InnerException ?? _e;
						LogError("Settings.GetOnlineInfo[{0}/{1}]: {2}", UID, base.CurrentScheme.Caption, e.Message);
						LogDebug("Settings.GetOnlineInfo[{0}/{1}]: {2}", UID, base.CurrentScheme.Caption, e.StackTrace);
						return null;
					}
				}
			}
		}

		/// <summary>
		/// MCHP arrays are fetched only when requested, and otherwise both request fields are null.
		/// Each request carries the element's previously cached OnlineInfo array, or null.
		/// </summary>
		private Dictionary<Guid, OnlineInfo> getOnlineInfoNormal(Guid[] elementUIDs, TimeZoneInfo tzinfo, ILocale locale, bool withMCHP, ICacheStore cacheStore, SettingsFindAddressCollection addrBase) {

			//Если withMCHP == false то mchpDB, mchpSources будут null
			var mchpArrays = withMCHP ? this.CurrentDataHandler.ShellProvider.DeviceDataHandler.GetMCHPDataArrays(ImagesSize._16x16, ImagesSize._16x16, () => false) : null;

			var requests = oiCacheGet(cacheStore, elementUIDs, tzinfo, locale, withMCHP)
				.Select(p => new GetOnlineInfoRequest(p.Key, addrBase, p.Value, mchpArrays?.Item1, mchpArrays?.Item2)).ToArray();

			bool dummy = false;
			// The ref flag is required by the handler's signature, and its value is not read
			// afterwards.
			var result = this.CurrentDataHandler.ShellProvider.DeviceDataHandler.GetOnlineInfo(requests, false, ref dummy, tzinfo);

			// Every requested UID's cache entry is rewritten: elements with a result are stored
			// for five minutes, and elements without one are removed.
			foreach(var item in elementUIDs)
				oiCacheUpdate(cacheStore, item, result.TryGetValue(item, out var _r) ? _r.ToArray() : null, tzinfo, locale, withMCHP);

			// For each element, returns the first record whose source is the database, or null
			// when there is none.
			return result.ToDictionary(p => p.Key, p => p.Value?.FirstOrDefault(c => c.sourceType == SourceType.DataBase));
		}

		private Dictionary<Guid, OnlineInfo> getOnlineInfoLimited(Guid[] elementUIDs, TimeZoneInfo tzinfo, ILocale locale, bool withMCHP, DateTime limitEndUTC) {

			// Converts the UTC limit into tzinfo's clock time and marks it Local. For example,
			// 12:00 UTC with a +3 zone becomes 15:00.
			var limitUTC = DateTime.SpecifyKind(TimeZoneInfo.ConvertTime(limitEndUTC, tzinfo), DateTimeKind.Local);

			var tm = this.CurrentTripSelector.ShellProvider.TripsSelector;
			var guid = this.CurrentDeviceSelector.GUID;
			// Every element starts with no trip info, empty data arrays and a database source
			// pointing at CurrentDeviceDatabase, so the report is built from stored data only.
			var emptyTirpsInfo = elementUIDs.ToDictionary(p => p, p => (MultiTripInfo)null);

			bool isDataBase = true;
			var drArrays = elementUIDs.ToDictionary(p => p, p => new DataArrays());
			var sourcesInfo = elementUIDs.ToDictionary(p => p, p => new SourceInfo() {
				sourceType = SourceType.DataBase,
				dataBaseGuid = this.CurrentDeviceDatabase.GUID
			});
			// The report window is the six hours ending at the limit. Continuing the example
			// above, it runs from 09:00 to 15:00 local time.
			var period = new ReportTimeSpan(limitUTC.AddHours(-6), limitUTC);
			var tripSplitterIndex = -1;
			var imgOutputSize = ImagesSize._16x16;
			var imgOutputSizeMCHP = ImagesSize._16x16;
			var mchpUIDs = withMCHP ? elementUIDs : null;

			Dictionary<Guid, MultiTripInfo> response = tm.GetReportInfo(guid, emptyTirpsInfo, isDataBase, drArrays, sourcesInfo, period, tripSplitterIndex, null, null, imgOutputSize, imgOutputSizeMCHP, tzinfo, null, null, null, mchpUIDs, null, false, null, false);
			if(response == null)
				return null;

			// Takes each element's master online info, with null where the element has no trip
			// info.
			return response.ToDictionary(p => p.Key, p => p.Value?.masterOnlineInfo);
		}

		public List<OptionsTreeViewNode> GetOptionsTree(ElementType elementType, Guid? elementID) {

			// ElementType.None returns a single "Stage viewer" node bound to the first
			// StagesViewer module, or to null when there is none.
			if(elementType == ElementType.None)
				return new List<OptionsTreeViewNode>() { new OptionsTreeViewNode("Stage viewer", "none", 0, null, 0, 0, installedModules.FirstOrDefault(p => p.Module is ZennoDor.Modules.StagesViewer.StagesViewer), SettingsType.CommonModuleSettings, 0, 0, 0, null, false) };
			var els = base.GetElements(elementType, true);
			// Builds the tree for the given element, or for the first node without a parent when
			// no ID is given.
			return installedModules.getOptionsTree(elementType, elementID.HasValue ? els.ElementGuids[elementID.Value] as ElementNode : els.ElementGuids.FirstOrDefault(p => p.Value.Parent == null).Value as ElementNode).Nodes;
		}

		/// <summary>
		/// Возвращаем отчет, также сохраняем расширенный
		/// </summary>
		/// <param name="reportItem"></param>
		/// <param name="cars"></param>
		/// <param name="geofences"></param>
		/// <param name="mobileCheckpoints"></param>
		/// <param name="time"></param>
		/// <param name="tripSplitterIndex"></param>
		/// <param name="format"></param>
		/// <returns></returns>
		public GetReportResult GetReport(ReportFileItem reportItem, Guid[] cars, Guid[] geofences, Guid[] mobileCheckpoints, TimeParm time, int tripSplitterIndex, ROutFormat format, string[] parms) {

			// Uses the first viewer module that links to a device selector, and throws "Report
			// module not found" otherwise.
			var shell = this.GetModule<IViewer>(true, m => m.GetModuleWhichLinkTo(typeof(IDeviceSelector)) != null).ThrowIfNull("Report module not found").ShellProvider;

			// Start time, used to compute the generation duration passed to With after export.
			var sw = DateTime.UtcNow;
			//------------------------------------------------------------------------------
			var report = Report.FromString(ReportHelpers.FixOldDataSets(Encoding.UTF8.GetString(reportItem.ReadReport()).Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries), out var dataSetsFixed));
			// The file cache is off and nulls are not converted.
			report.UseFileCache = false;
			report.ConvertNulls = false;
			// A template without a name takes the report item's name, and ReportInfo is created
			// first when it is missing.
			if(string.IsNullOrEmpty(report.ReportInfo?.Name))
				(report.ReportInfo ?? (report.ReportInfo = new FastReport.ReportInfo())).Name = reportItem.Name;

			var devices = shell.Viewer.GetParametersDictionary(shell, DevPrmsType.Device);
			var gdparm = shell.Viewer.GetParametersDictionary(shell, DevPrmsType.All);
			var dspparm = shell.Viewer.GetParametersDictionary(shell, DevPrmsType.FinalFieldsFixed);

			// Clears the data registered in the template before the three parameter tables are
			// rebuilt from the shell's device, all and final-field parameters.
			report.Dictionary.ClearRegisteredData();
			BasicReportGenerator.RefreshAllParametersDataTables(shell, report, devices, gdparm, dspparm);

			// ReportStart, StartTime and EndTime are the parameters the report sees for the
			// requested period.
			report.SetParameterValue("ReportStart", true);
			report.SetParameterValue("StartTime", time.SD);
			report.SetParameterValue("EndTime", time.ED);

			using(this.pc.Measure(UID, "GetReport", string.Format("COUNT={0}&SD={1:s}&ED={2:s}", cars.Length, time.SD, time.ED)))
			using(var scope = FastReportsExtFunctions.Container.OpenScope())
			{
				// The time zone provider gets the base offset in whole minutes, so +05:30 becomes
				// 330. BaseUtcOffset ignores daylight saving. Both instances live only in this
				// scope, which is disposed after generation.
				scope.UseInstance<ITimeZoneProvider>(new TimeZoneProvider((int)time.TZInfo.BaseUtcOffset.TotalMinutes));
				scope.UseInstance<IFastReportsContainer>(new FastReportsContainerWeb(this));

				// Generates from the current device database for the given cars and geofences,
				// using the caller's trip splitter index.
				new AutoGRAPHReports.ReportCoreGenerator(shell, null, new ExportTrackSettings(), time.ToReportTimeSpan(), new SourceInfo(SourceType.DataBase) { dataBaseGuid = CurrentDeviceDatabase.GUID }, cars, geofences, null).Execute(report, reportItem.Name, tripSplitterIndex);
			}

			// The exporter for the format writes under Reports, and the result is stamped with the
			// elapsed time and the element lists. report.Clear releases the report's data after
			// export.
			var reportResult = Exporters.ReportExporterFactory.GetExporter(format)
				.Export(report, REPORT_SUBDIR, time)
				.With(DateTime.UtcNow.Subtract(sw), cars, geofences, mobileCheckpoints)
				;
			report.Clear();
			return reportResult;
		}

		/// <summary>
		///  Список модулей этапов
		/// </summary>
		public StageModuleInfo[] GetStageModules(bool includeSummaryStage = false) {
			// Each installed module whose type name is StagesViewer becomes one entry, and its
			// stages become that entry's children.
			var modules = this
				.InstalledModules
				.Where(p => p.ModuleInfo.TypeName == MODULE_STAGES)
				.ToArray();

			var result = new List<StageModuleInfo>();

			foreach(var module in modules) {
				var list = new List<StageModuleInfo>();
				if(includeSummaryStage) {
					// When requested, a mask entry "__SUMMARY__" with the common Summary caption
					// comes first in each module's list.
					list.Add(new StageModuleInfo(module.GUID, "__SUMMARY__", "Status ready.png", Localizer.Common.Summary) {
						IsGroup = false,
						IsMask = true,
						Parameter = "__SUMMARY__",
						Items = null,
					});
				}
				// Stages that match a default stage by filterName receive the default's
				// translation table, and a missing description object is created first. Stages
				// without a default match are left as they are.
				var indSettings = module.IndividualSettings.To<ModIndSettings>();
				var listParamTemp = new ModIndSettings().listParamTabStages;
				indSettings?.listParamTabStages.ForEach(t => {
					var translateList = listParamTemp.Find(f => f.filterName == t.filterName)?.description;
					if(translateList is null)
						return;
					if(t.description == null)
						t.description = new StoreMultiCaption();
					t.description.TranslateTable = translateList.TranslateTable;
				});
				if(indSettings?.listParamTabStages != null && indSettings.listParamTabStages.Any()) {
					// Stages with filter None are skipped. "*" is removed from name and parameter,
					// and a trailing "*" or a SingleGroup filter marks a group, so "Speed*" gives
					// name "Speed" with IsGroup true. For the caption, an individual caption
					// applies when flagged, otherwise the caption localized to Lang, otherwise the
					// stage caption.
					list.AddRange(indSettings.listParamTabStages.Where(p => p.filter != ParametersFilter.None).Select(ts => {
						var id = ts.stagesGuid;
						var name = ts.filterName.Replace("*", "");
						var image = ts.imageName;
						var caption = ts.description?.UseIndividualCaption ?? false ? ts.description.IndividualCaption : (ts.description?.GetLocalizedCaption(this.Lang) ?? ts.caption);
						return new StageModuleInfo(id, name, image, caption) {
							Parameter = ts.filterName.Replace("*", ""),
							IsMask = ts.IsMask,
							IsGroup = ts.filter == ParametersFilter.SingleGroup || ts.filterName.EndsWith("*"),
						};
					}).ToArray());
				}
				// The module entry uses the module's name and caption, and falls back to the
				// common Unnamed text when the caption is blank.
				result.Add(new StageModuleInfo(module.GUID, module.Name, "", string.IsNullOrWhiteSpace(module.Caption) ? Localizer.Common.Unnamed : module.Caption) {
					Parameter = "",
					Items = list.ToArray(),
					IsGroup = false,
				});
			}
			return result.ToArray();
		}

		/// <summary>
		///  Список модулей этапов
		/// </summary>
		public StageModuleInfo[] GetEditableStageModules(string forceLocale = null) {
			// Unlike GetStageModules, adds no summary entry, keeps "*" and stages with filter
			// None, exposes the filter as Type, and leaves a blank module caption unchanged.
			var modules = this
				.InstalledModules
				.Where(p => p.ModuleInfo.TypeName == MODULE_STAGES)
				.ToArray();

			var result = new List<StageModuleInfo>();
			foreach(var module in modules) {
				var indSettings = module.IndividualSettings.To<ModIndSettings>();
				result.Add(new StageModuleInfo(module.GUID, module.Name, "", module.Caption) {
					Parameter = "",
					Items = indSettings?.listParamTabStages?.Select(stage => {
						// With forceLocale, the order is: caption localized to that locale, then
						// the individual caption, then the stage caption. Without it, the
						// individual caption applies when flagged, otherwise the caption localized
						// to upper-cased Lang, otherwise the stage caption.
						var caption = !string.IsNullOrEmpty(forceLocale) ? (stage.description?.GetLocalizedCaption(forceLocale) ?? stage.description?.IndividualCaption ?? stage.caption)
							: (stage.description?.UseIndividualCaption ?? false) ? stage.description.IndividualCaption : (stage.description?.GetLocalizedCaption(this.Lang.ToUpper()) ?? stage.caption);
						return new StageModuleInfo(stage.stagesGuid, stage.filterName, stage.imageName, caption) {
							Type = stage.filter,
							Parameter = stage.filterName,
						};
					}).ToArray() ?? new StageModuleInfo[0],
				});
			}
			return result.ToArray();
		}

		/// <summary>
		///  Сохраняет список модулей этапов
		/// </summary>
		public void SetEditableStageModules(StageModuleInfo[] modules) {
			// Works in three passes: create modules for new entries, write names and stages into
			// the modules, then delete every installed stage module the input did not mention.
			var moduleList = InstalledModules.Where(p => p.Module is ZennoDor.Modules.StagesViewer.StagesViewer).ToList();
			var glsSetConstr = GlobalSettingsConstructor.GetInstance<GlobalSettingsConstructorService>();
			var constr = new ModuleConstructor(this, glsSetConstr);
			// Добавляем модули, если таковые не найдены
			foreach(var module in modules) {
				var installedItem = moduleList.FirstOrDefault(p => p.GUID == module.ID);
				// Entries with an empty ID, or with an ID that is not installed, get a new module,
				// and their ID is overwritten with its GUID. This changes the caller's array.
				if(module.ID != Guid.Empty && installedItem != null)
					continue;
				var stageInfo = glsSetConstr.GetAvailableModule(typeof(ZennoDor.Modules.StagesViewer.StagesViewer));
				// When no StagesViewer module can be added, the entry keeps its ID, finds no
				// module in the second pass, and is skipped.
				if(stageInfo == null)
					continue;
				var inModule = constr.AddModule(stageInfo);
				if(inModule != null)
					module.ID = inModule.GUID;
			}
			// Read again so that modules added in the first pass are updated in the second.
			moduleList = InstalledModules.Where(p => p.Module is ZennoDor.Modules.StagesViewer.StagesViewer).ToList();
			foreach(var module in modules) {
				var installedItem = moduleList.FirstOrDefault(p => p.GUID == module.ID);
				if(installedItem == null)
					continue;
				// Имя модуля и заголовок
				installedItem.Name = module.Name;
				installedItem.Caption = string.IsNullOrWhiteSpace(module.Caption) ? Localizer.Common.Unnamed : module.Caption;
				var _sts = installedItem.ShellProvider.GetMySettings(SettingsType.CommonModuleSettings, ElementType.None) ?? new IAutoGRAPHSettings[0];
				// An empty settings array is grown to one slot so that slot 0 can receive the new
				// settings.
				if(_sts.Length < 1) {
					Array.Resize(ref _sts, 1);
				}
				// Clones the existing settings, or new defaults, and replaces only the stage list
				// with the items that have a name. Other settings are kept.
				var oldSettings = (_sts[0] as ModIndSettings ?? new ModIndSettings()).CloneObject();
				oldSettings.listParamTabStages =
					module.Items.Where(p => !string.IsNullOrEmpty(p.Name)).Select(p => p.ToParamTabStage()).ToList();
				_sts[0] = oldSettings;
				installedItem.ShellProvider.SetMySettings(_sts, SettingsType.CommonModuleSettings, ElementType.None);
				// Удяляем из-под контроля
				moduleList.Remove(installedItem);
			}
			// Все оставшиеся модули удаляем
			foreach(var installedItem in moduleList)
				constr.DeleteModule(installedItem);
		}

		/// <summary>
		///  Трек
		/// </summary>
		/// <param name="carUID"></param>
		/// <param name="time"></param>
		/// <param name="splitTripIndex"></param>
		/// <param name="includeProps"></param>
		/// <param name="areaPelriMex"></param>
		/// <param name="otherCarPelriMex"></param>
		/// <param name="cacheSettings"></param>
		/// <returns></returns>
		public CarTrackResult GetTrack(Guid carUID, TimeParm time, int? splitTripIndex, bool includeProps, Guid[] areaPelriMex, Guid[] otherCarPelriMex, OrgCacheSettings cacheSettings) {
			// Both filter arrays must not be null, because Any is called on them below.
			LogDebug("{0}\t{1}/{2}: car={3}, SD/ED={4}, splitToTrips={5}"
				, "GetTrack"
				, this.UID
				, this.Lang
				, carUID
				, time
				, splitTripIndex ?? -1
			);

			// Area or other-car filters bypass the cache entirely, and the track is built on every
			// call.
			if(areaPelriMex.Any() || otherCarPelriMex.Any()) {
				var b = new CarTrackResultBuilder(this);
				var p = b.Build(carUID, time, splitTripIndex, areaPelriMex, otherCarPelriMex, includeProps);
				return b.UpdateLastPositions(p);
			}

			var key = CacheStoreExtenders.CreateKey("TRACK", UID, carUID, Lang, time, splitTripIndex ?? -1, includeProps);
			var cache = Container.Resolve<ICacheStore>();
			// A cache miss builds the track with last positions. cacheSettings.Track sets how long
			// the entry lives.
			var result = cache.Get(key, () => {
				var builder = new CarTrackResultBuilder(this);
				var track = builder.Build(carUID, time, splitTripIndex, areaPelriMex, otherCarPelriMex, includeProps);
				return builder.UpdateLastPositions(track);
			}
			, cacheSettings.Track);
			// Settings is set to this instance on every return, whether the track was built now or
			// taken from the cache.
			result.Settings = this;
			// A track without online info is removed from the cache, so the next call rebuilds it.
			// This call still returns it.
			if(result.OnlineInfo == null)
				cache.Remove(key);
			return result;
		}

		/// <summary>
		///  Треки для нескольких объектов
		/// </summary>
		/// <param name="carUIDs"></param>
		/// <param name="time"></param>
		/// <param name="splitTripIndex"></param>
		/// <param name="includeProps"></param>
		/// <param name="areaPelriMex"></param>
		/// <param name="cacheSettings"></param>
		/// <returns></returns>
		public Dictionary<Guid, CarTrackResult> GetTracks(Guid[] carUIDs, TimeParm time, int? splitTripIndex, bool includeProps, Guid[] areaPelriMex, OrgCacheSettings cacheSettings) {
			LogDebug("{0}\t{1}/{2}: car={3}, SD/ED={4}, splitToTrips={5}"
				, "GetTrack"
				, this.UID
				, this.Lang
				, carUIDs.AsString()
				, time
				, splitTripIndex ?? -1
			);
			// Builds every car's track in one pass, with no cache and no other-car filter. Null
			// entries are skipped when Settings is set.
			var builder = new CarTracksResultBuilder(this);
			var result = builder.UpdateLastPositions(builder.Build(carUIDs, time, splitTripIndex, areaPelriMex, new Guid[] { }, includeProps));
			foreach(var item in result)
				if(item.Value != null)
					item.Value.Settings = this;
			return result;
		}

		/// <summary>
		/// Параметры задачи
		/// </summary>
		/// <param name="carUID"></param>
		/// <returns></returns>
		public GrpDevIndSettings GetTripSelectorSettings(Guid carUID) {
			// Reads only the car's own settings (InheritType.None) and returns the first
			// GrpDevIndSettings, or null.
			return this.CurrentTripSelector.getGroupableIndividualSettings(carUID, InheritType.None, this.Devices.ElementGuids, null, false, out var _)?
				.OfType<GrpDevIndSettings>()
				.FirstOrDefault();
		}

		/// <summary>
		/// Структура разбиения треков
		/// </summary>
		/// <param name="carUIDs"></param>
		/// <returns></returns>
		public Dictionary<Guid, NameItem[]> GetTripSelectorSettings(Guid[] carUIDs) {
			return
				carUIDs.GroupBy(p => p)
				.ToDictionary(
					p => p.Key,
					p => {
						var splitters = this.CurrentTripSelector.getGroupableIndividualSettings(p.First(), InheritType.None, this.Devices.ElementGuids, null, false, out var _)?.OfType<GrpDevIndSettings>().FirstOrDefault()?.splittersArray;
						if(splitters == null)
							return null;
						var result = new NameItem[splitters.Length];
						for(var i = 0; i < splitters.Length; i++)
							result[i] = new NameItem(i, splitters[i].caption);
						return result;
					}
				)
			;
		}

		public SchemeLoadingResult LoadScheme(SchemeOpeningResult scheme) {
			// Blocks until the async load ends. Unwrap yields the inner task, and GetResult
			// rethrows its original exception rather than an AggregateException.
			return taskFactory.StartNew(() => GlobalSettingsConstructor.GetInstance<GlobalSettingsConstructorService>().LoadSchemeAsync(this, scheme)).Unwrap().GetAwaiter().GetResult();
		}

		public JUserColumns GetGridColumns(Guid elementUID, string stageName) {

			Dictionary<string, MobileColumnItems> carCols;
			GridColumns orgCols;
			// параметры машины
			using(var db = Container.GetService<DBStorageReadonly>()) {
				// The car must belong to this organisation and the organisation row must exist,
				// otherwise CantFindObject is thrown.
				carCols = db.Cars
					.FirstOrDefault(p => p.IDC == this.ID && p.UID == elementUID).ThrowIfNull(Localizer.Common.CantFindObject).GetColumns(db, p => p.GridColumns);
				orgCols = db.Orgs.Find(this.ID).ThrowIfNull(Localizer.Common.CantFindObject).GridColumns;
			}
			// наборы столбцов
			var dps = this.GetParams(elementUID, DevPrmsType.Device) ?? new DevPrmsGroupInfo[0];
			// Parameters with an unset row are put in the third row. This changes the returned
			// parameter objects.
			foreach(var item in dps.Where(p => p.devPrmInfoArray != null).SelectMany(p => p.devPrmInfoArray)) {
				if(item.row == ValueRow.Unset)
					item.row = ValueRow.Third;
			}
			// A null stage name is looked up as "". Organisation column widths become a
			// name-to-width map, which is empty when nothing is stored.
			var carColumns = carCols.IfFound(stageName ?? string.Empty);
			var orgColumns = orgCols?.Items?.IfFound(stageName ?? string.Empty, new GridColumnItem[0])?.ToDictionary(p => p.Name, p => p.Width) ?? new Dictionary<string, int>();
			var locale = this.CurrentLocale;
			return dps.ParamsToColumns(orgColumns, carColumns, locale);
		}

		public bool SetGridColumns(Guid elementUID, string stageName, string[] columns, bool forGroup, bool forGroupAndChilds) {
			using(var db = Container.Resolve<DBStorage>()) {
				// Returns false when the car is not in this organisation. Nothing is saved in that
				// case.
				var car = db.Cars.FirstOrDefault(p => p.UID == elementUID && p.IDC == this.ID);
				if(car == null)
					return false;
				var gid = car.IDG.GetValueOrDefault();
				// Columns for the "trips" stage are stored under the "" stage name.
				if(stageName == "trips") stageName = "";
				// For the group case, the columns go on the car's parent group and the car's own
				// entry is cleared. A car with no group gives ID 0, and its lookup then throws
				// CantFindObject.
				if(forGroup) {
					this.setGridColumns(db, db.Cars.Find(gid).ThrowIfNull(Localizer.Common.CantFindObject), stageName, columns);
					this.setGridColumns(db, car, stageName, null);
				} else {
					this.setGridColumns(db, car, stageName, columns);
				}
				// Clears the stage entry on every element and subgroup under the parent group. The
				// group itself is written last, so it holds the columns once the clearing passes
				// are done.
				if(forGroupAndChilds) {
					// одиночки
					var innerCarPelriMex = db.Cars.HierarchyKeys(gid, p => (int)p.Type == (int)GroupNodeType.Element);
					if(innerCarPelriMex.Any()) {
						foreach(var item in db.Cars.Where(p => innerCarPelriMex.Contains(p.ID)).ToArray()) {
							this.setGridColumns(db, item, stageName, null);
						}
					}
					// группы
					var innerCarGroupPelriMex = db.Cars.HierarchyKeys(gid, p => p.Type == (int)GroupNodeType.Group);
					if(innerCarGroupPelriMex.Any()) {
						foreach(var item in db.Cars.Where(p => innerCarGroupPelriMex.Contains(p.ID)).ToArray()) {
							this.setGridColumns(db, item, stageName, null);
						}
					}
					// меняем самого себя
					this.setGridColumns(db, db.Cars.Find(gid).ThrowIfNull(Localizer.Common.CantFindObject), stageName, columns);
				}
				// One SaveChanges commits every row changed above.
				db.SaveChanges();
				return true;
			}
		}

		/// <summary>
		/// A null or empty column list removes the stage entry, and any other list replaces it.
		/// db.Save only stages the row, and the caller commits.
		/// </summary>
		private void setGridColumns(DBStorage db, DBCar item, string stageName, string[] columns) {
			var gridcols = item.GridColumns ?? new MobileColumns();
			if(columns == null || !columns.Any()) {
				gridcols.Remove(stageName);
			} else {
				gridcols.Set(stageName, columns.Select(p => new MobileColumnItem(p)).ToArray());
			}
			item.GridColumns = gridcols;
			db.Save(item);
		}

		/// <summary>
		/// Resolved from the current scope on every access rather than once.
		/// </summary>
		GarraTix.IStorage storage { get { return Container.WithCurrentScope(Container.CurrentScope).Resolve<GarraTix.IStorage>(); } }

		/// <summary>
		/// Компоновка схемы
		/// </summary>
		/// <param name="dontSaveAfterConversion"></param>
		/// <returns></returns>
		internal SchemaConfig LoadFromDB(bool dontSaveAfterConversion) {

			DBOrg org;
			using(var db = Container.Resolve<DBStorage>()) {

				LogInfo("Get from DB");
				// A missing organisation logs an error and returns null, and no scheme is built.
				org = db.Orgs.FirstOrDefault(p => p.UID == UID);
				if(org == null) {
					LogError("loadFromDB [{0}]: Can't found organization", UID);
					return null;
				}

				// CurrentScheme is set before loadFromOrg because its template fallback reads
				// CurrentScheme.Name.
				CurrentScheme = new AGScheme(org.Name.FilterInvalidChars(), UID);

				using(var l = new PrefixedTimeLogger(Container.Resolve<ILogger>(), "loadFromDB", org.ID, org.Name)) {
					try {
						l.Info("LoadFromOrg");
						var ss = loadFromOrg(org, l);
						l.Info("LoadFromOrg, version: {0}", ss.CreatedByVersion);

						UpdateDeviceSelectorSettings(ss);
						l.Info("UpdateDeviceSelectorSettings");

						var dbCars = db.Cars.Where(p => p.IDC == org.ID).ToArray();
						// Maps each element UID to the IDDEV of its first car row, and becomes the
						// SchemaConfig serial number table.
						var serialNoses = dbCars.Elements().GroupBy(p => p.UID).ToDictionary(p => p.Key, p => (int?)p.First().IDDEV);

						var dbGeos = db.Geos.Where(p => p.IDC == org.ID).ToArray();
						var dbDrivers = db.Drivers.Where(p => p.IDC == org.ID).ToArray();
						var dbImplements = db.Implements.Where(p => p.IDC == org.ID).ToArray();
						var dbTasks = db.Tasks.Where(p => p.IDC == org.ID).ToArray();

						// The five kinds are converted in parallel on long-running tasks. WaitAll
						// throws if any fails, and the outer catch handles it. The task order 0–4
						// matches the SchemaConfig constructor arguments.
						var tasks = new[] {
							Task.Factory.StartNew(()=>loadObjects(dbCars, "Cars", l), TaskCreationOptions.LongRunning)
							,Task.Factory.StartNew(()=>loadObjects(dbGeos, "Geo",l), TaskCreationOptions.LongRunning)
							,Task.Factory.StartNew(()=>loadObjects(dbDrivers, "Drivers",l), TaskCreationOptions.LongRunning)
							,Task.Factory.StartNew(()=>loadObjects(dbImplements, "Implements",l), TaskCreationOptions.LongRunning)
							,Task.Factory.StartNew(()=>loadObjects(dbTasks, "Tasks",l), TaskCreationOptions.LongRunning)
						};

						Task.WaitAll(tasks);
						SchemaConfig result = new SchemaConfig(org.ID, org.UID, ss, serialNoses, tasks[0].Result, tasks[1].Result, tasks[2].Result, tasks[3].Result, tasks[4].Result);
						l.Debug("SchemaConfig");

						//Если не удалось сконвертировать колонки в DBOrg.StatusColumns - то не падаем про ошибку ($003)
						try {
							if(this.updateStatusColumns(ss, org)) {
								if(!dontSaveAfterConversion) {
									db.Update(org);
									db.SaveChanges();
									l.Debug("UpdateStatusColumns");
								}
							}
						} catch(Exception ex) {
							LogDebug(ERR_CANT_UPDATE_STATUS_COLUMNS, org.ID, org.Name, ex.Message);
						}

						// The loaded scheme's caption is always the organisation name, used as an
						// individual caption.
						result.Schema.Caption = new StoreMultiCaption {
							UseIndividualCaption = true,
							IndividualCaption = org.Name,
						};
						l.Info("Created");
						return result;
					} catch(Exception _e) {
						// On failure, the organisation row is written back unless the error is
						// FileNotFoundException or saving is disabled. The flattened error is then
						// rethrown wrapped in InvalidDataException.
						pc.Event(PerformanceCounters.CounterType.SchemaLoadError, org.UID);
						l.Error(ERR_CANT_CREATE, org.ID, org.Name, _e.Message);
						LogTrace(ERR_CANT_CREATE, org.ID, org.Name, _e.StackTrace);
						if(!(_e is FileNotFoundException) && !dontSaveAfterConversion) {
							db.Update(org);
							db.SaveChanges();
						}
						_e = _e.Flatten();
						throw new InvalidDataException(_e.Message, _e);
					}
				}
			}
		}

		/// <summary>
		/// Times one element kind's conversion and logs its element and group counts, with 0 for a
		/// null array.
		/// </summary>
		ElementsStore loadObjects<T>(T[] dbElements, string objectName, PrefixedTimeLogger l) where T : BaseOrganizationItem {
			ElementsStore result;
			using(pc.Measure(UID, "SchemaLoad/Objects/" + objectName, null)) {
				result = new ElementConverter<T>(this).Convert(dbElements);
			}
			l.Debug("ElementConverter: {2} [{0}/{1}]", result.Elements?.Length ?? 0, result.Groups?.Length ?? 0, objectName);
			return result;
		}

		SchemeStore loadFromOrg(DBOrg org, ILogger l) {

			using(this.pc.Measure(UID, "SchemaLoad/DB/Schema", null)) {
				// First tries MsgPack. The result is accepted only when it has modules, and
				// failures are reported through the warning callback.
				var ss = org.ConfigStore.Exec(buff => buff.Deserialize<SchemeStore>(), e => { l.Warn("Can't deserialize from MsgPack: {0}", (e.InnerException ?? e).Message); });
				if(ss?.Modules != null) {
					ss.GUID = org.UID;
					return ss;
				}

				// если схема сохранялась в 3.0.2.0, то в дотнете она закрепилась на xml, поэтому пробуем читать через xml
				ss = org.ConfigStore.Exec(buff => {
					l.Debug("Try to xml-deserialize");
					var ss1 = new Polenter.Serialization.SharpSerializer(getSerializerXmlSettings()).Deserialize(new MemoryStream(org.ConfigStore)) as SchemeStore;
					if(ss1 != null)
						ss1.GUID = org.UID;
					return ss1;
				}, e => { l.Warn("Can't deserialize from XML: {0}", (e.InnerException ?? e).Message); });
				if(ss != null)
					return ss;

				// схему прочитать не удалось, загружаем первый найденный шаблон схемы
				l.Warn(LOG_MODULES_NULL, "first template");
				// Last resort: the first template folder under App_Data/Templates/Schemes, reading
				// the file named after the folder. A folder "Basic" gives "Basic/Basic.xml".
				// Directory enumeration order depends on the file system.
				var templDir = Path.Combine(GlobalSettingsContainer.shellPath, "App_Data", "Templates", "Schemes");

				if(Directory.Exists(templDir)) {
					var schemeDir = Directory.EnumerateDirectories(templDir, "*.*", SearchOption.TopDirectoryOnly).FirstOrDefault();
					if(!string.IsNullOrEmpty(schemeDir)) {
						var defSchemePath = Path.Combine(schemeDir, Path.GetFileName(schemeDir) + ".xml");
						if(File.Exists(defSchemePath)) {
							using(var mem = new MemoryStream(File.ReadAllBytes(defSchemePath)))
								ss = this.storage.Load<SchemeStore>(CurrentScheme?.Name, mem, true);
							l.Debug("Loaded from template {0} bytes", org.ConfigStore.Length);
						} else {
							l.Warn(LOG_CANT_LOAD_TEMPLATE, "Invalid template? " + defSchemePath);
						}
					} else {
						l.Warn(LOG_CANT_LOAD_TEMPLATE, "No templates in: " + templDir);
					}
				} else {
					l.Warn(LOG_CANT_LOAD_TEMPLATE, "No directory exists: " + templDir);
				}
				// When all three sources fail, loading stops with InvalidDataException. Every
				// successful path stamps the organisation UID as the scheme GUID.
				if(ss == null) {
					throw new InvalidDataException(string.Format("Can't load organization [{0}/{1}]: SchemeStore is null", org.ID, org.Name));
				}
				ss.GUID = org.UID;
				return ss;
			}
		}


		const string LOG_CANT_LOAD_TEMPLATE = "Can't load template file: {0}";
		const string LOG_MODULES_NULL = "Modules==NULL, loading from {0}";


		/// <summary>
		/// Returns true only when org.StatusColumns was replaced. An organisation that already has
		/// statuses is left alone.
		/// </summary>
		bool updateStatusColumns(SchemeStore ss, DBOrg org) {

			if(org.StatusColumns?.Statuses != null && org.StatusColumns.Statuses.Any())
				return false;

			this.builtinBands = ss.Modules.Where(p => p.ModuleClass.ClassName == "DeviceSelector" && p.NewSettings != null).Select(p => p.NewSettings)
				.Select(p => p.Select(c => c.Settings).OfType<ModDevIndSettings>().FirstOrDefault()).FirstOrDefault()?.bands?.ToArray();

			StatusColumns columns;

			// With no bands, a predefined set captioned with VehicleRegNumber is used. With bands
			// and no columns, there is one status per band, using the English caption or the plain
			// one, its width, and "" for a missing icon. With bands and an existing empty column
			// set, nothing changes. For example, three bands with null columns give three
			// statuses.
			if(this.builtinBands == null || this.builtinBands.Length == 0) {
				columns = StatusColumns.Predefined(Localizer.Orgs.VehicleRegNumber);
			} else if(org.StatusColumns == null) {
				var statuses = this.builtinBands.Select(p => new StatusColumnItem(p.name, p.alias, p.addValueType, p.description?.GetLocalizedCaption("EN") ?? p.caption, p.HorzAlignment) { Width = p.width, Icon = p.Image ?? "" }).ToArray();
				columns = new StatusColumns { Statuses = statuses };
			} else if(org.StatusColumns != null) {
				columns = null;
			} else return false;


			if(columns != null) {
				org.StatusColumns = columns;
				return true;
			} else return false;
		}


		#region Хранение и обновление схемы организации
		/// <summary>
		/// Сохраняем изменния в Бд
		/// </summary>
		/// <param name="r"></param>
		/// <param name="logger"></param>
		internal void SaveToDB( SchemeLoadingResult r, ILogger logger) {
			// Runs under the writer lock in one transaction. Only kinds with a non-empty change
			// set are written, in AllElementTypes order. A failure is logged as a warning and
			// rethrown.
			this.InChange(() => {
				using(var db = Container.Resolve<DBStorage>()) {
					db.InTransaction(tr => {
						foreach(var elementType in AllElementTypes) {
							if(r.ChangedElements.TryGetValue(elementType, out var filter) && filter.Any()) {
								this.saveObjects(tr, elementType, filter, logger);
							}
						}
					});
				}
			}, ex => { logger.Warn("SaveToDB [{0}] {1}", this.ID, ex.Message); });
		}

		/// <summary>
		/// Обновляем только схему (может быть без объектов)
		/// </summary>
		/// <param name="logger"></param>
		internal void SaveToDB(ILogger logger) {
			// Writes only the scheme bytes in MsgPack form, then records the row's update time as
			// the scheme timestamp. First throws when the organisation row is missing.
			this.InChange(() => {
				using(var db = Container.Resolve<DBStorage>()) {
					var org = db.Orgs.First(p => p.UID == UID);
					org.ConfigStore = SaveSchemeOnly(false).Scheme;
					db.Save(org, withSaveChanges: true);
					this.LastUpdates[ElementType.Scheme] = org._Updated;
				}
			}, ex => { logger.Warn("SaveToDB [{0}] {1}", this.ID, ex.Message); });
		}

		void saveObjects(DBStorage db, ElementType elementType, HashSet<Guid> filter, ILogger logger) {
			var els = base.GetElements(elementType, true);

			var context = Container.Resolve<SerializationContext>();
			var serializerES = context.GetSerializer<ElementStore>();
			var serializerGS = context.GetSerializer<GroupStore>();
			// Group nodes are packed as GroupStore and elements as ElementStore, both with the
			// shared MsgPack context.
			byte[] makeConfigStore(ElementNode node) {
				return node.Type != GroupNodeType.Element
					? serializerGS.PackSingleObject(new GroupStore(node))
					: serializerES.PackSingleObject(new ElementStore(node))
				;
			}
			var timerKey = "SaveToDB/" + elementType;
			var sw = DateTime.Now;
			var nodes = new Dictionary<Guid, byte[]>(filter.Count);
			// Each changed node is serialized once, and a repeated GUID in the node list is
			// skipped.
			foreach(var item in els.Nodes) {
				if(filter.Contains(item.GUID) && !nodes.ContainsKey(item.GUID))
					nodes.Add(item.GUID, makeConfigStore(item));
			}

			logger.Debug("{0}: Update {1} items", timerKey, nodes.Count);
			var uids = filter.ToArray();
			var elementQuery = db.GetElements(elementType);
			// Existing rows are overwritten and removed from nodes, so whatever remains afterwards
			// must be inserted.
			foreach(var found in elementQuery.Where(p => p.IDC == this.ID && uids.Contains(p.UID)).ToArray()) {
				byte[] data;
				if(nodes.TryGetValue(found.UID, out data)) {
					nodes.Remove(found.UID);
					found.ConfigStore = data;
					db.Save(found);
				}
			}


			// Updates are committed before inserts start.
			db.SaveChanges();
			if(nodes.Any()) {
				logger.Debug("{0}: Insert {1} items", timerKey, nodes.Count);
				foreach(var item in nodes) {
					GroupOrElementInfo elementNode;
					// A node that is no longer in the element tree is not inserted.
					if(!els.ElementGuids.TryGetValue(item.Key, out elementNode)) {
						continue;
					}
					var dbElement = elementType.Create();
					dbElement.Type = elementNode.Type;
					dbElement.IDC = ID;
					// IDG is the ID of the parent's row in this organisation. It is null for a
					// root node, or when no such row is found in the database.
					dbElement.IDG = elementNode.Parent != null
						? elementQuery.FirstOrDefault(p => p.IDC == this.ID && p.UID == elementNode.Parent.GUID)?.ID
						: default(int?);
					dbElement.Name = elementNode.Name;
					dbElement.UID = elementNode.GUID;
					dbElement.ConfigStore = item.Value;
					db.Save(dbElement);
				}
				db.SaveChanges();
			}
			// The count logged here is the number of inserted items.
			logger.Debug("{0}: {1} items, time: {2} ms", timerKey, nodes.Count, (int)DateTime.Now.Subtract(sw).TotalMilliseconds);
		}

		/// <summary>
		/// Сохраняем текуший ConfigStore (в фоне сохраняются и все объекты)
		/// </summary>
		public SaveSchemeResult SaveSchemeOnly(bool asXML) {
			// modulesOnlyClass keeps the first module of each distinct ModuleInfo and feeds the
			// class-level settings.
			var modulesAll = this.GetModulesIncludesAutoAdded().ToList();
			var modulesOnlyClass = new List<InstalledModule>();
			foreach(var iModule in modulesAll) {
				if(modulesOnlyClass.All(m => m.ModuleInfo != iModule.ModuleInfo)) {
					modulesOnlyClass.Add(iModule);
				}
			}
			var resultScheme = new SchemeStore(
					CurrentScheme,
					new SchemeSettingsStore(),
					modulesAll,
					modulesOnlyClass,
					true,
					new List<Layout>(),
					"",
					"") {
				CreatedByVersion = WebConsts.CurrentVersionText,
				ModulesSettings = modulesAll.Where(m => m.parentModule == null).Select(m => new SchemeStoreModule(m)).ToArray()
			};
			// Modules[i] is paired with modulesAll[i] and ClassesSettings[i] with
			// modulesOnlyClass[i] by index, so SchemeStore must keep both lists' order and length.
			if(resultScheme.Modules != null) {
				for(var i = 0; i < resultScheme.Modules.Length; i++) {
					resultScheme.Modules[i].setCustomStoreModuleClass(modulesAll[i], SettingsType.CommonModuleSettings);
				}
			}
			for(var i = 0; i < resultScheme.ClassesSettings.Length; i++) {
				resultScheme.ClassesSettings[i].setCustomStoreModuleClass(modulesOnlyClass[i], SettingsType.CommonClassSettings);
			}

			var result = new SaveSchemeResult();
			using(pc.Measure(UID, "SchemaSave/Schema", null)) {
				var serializer = new Polenter.Serialization.SharpSerializer(GlobalSettings.getSerializerXmlSettings());
				// The scheme is XML or MsgPack as asked, while the scheme info and security blocks
				// are always XML.
				if(asXML) {
					using(var stream = new MemoryStream()) {
						serializer.Serialize(resultScheme, stream);
						result.Scheme = stream.ToArray();
					}
				} else {
					result.Scheme = resultScheme.Serialize();
				}
				using(var stream = new MemoryStream()) {
					serializer.Serialize(new SchemeStoreInfo(resultScheme), stream);
					result.SchemeInfo = stream.ToArray();
				}
				using(var stream = new MemoryStream()) {
					serializer.Serialize(new SecurityStore(), stream);
					result.Security = stream.ToArray();
				}

				using(var db = Container.Resolve<DBStorageReadonly>()) {
					// A scheme not loaded from the database (the converter's: ID 0) has no organisation row: its info is an empty organisation's.
					var org = db.Orgs.Find(this.ID) ?? new DBOrg();

					var orgFull = new SaveSchemeDBInfo {
						DatabaseUID = Container.Resolve<ISystemParams>().DatabaseUniqueID,
						Org = org,
						Properties = db.OrgProperties.Where(p => p.UID == org.UID).ToArray(),
						CacheSettings = org.CacheSettings,
						CarStateColors = org.CarStateColors,
					};
					// The organisation row, its properties and its settings are written as JSON,
					// GZip-packed and then encrypted.
					var buff = ExtendersCommon.GZipPack(Encoding.UTF8.GetBytes(orgFull.ToJson()));
					result.DatabaseInfo = Container.Resolve<IEncryptor>().Encrypt(buff);
				}
			}
			return result;
		}

		public SaveSchemeResult SaveSchemeWithObjects(bool asXML) {

			// Stamps the current version and time attributes on the live scheme before saving,
			// then adds each element kind as a serialized dictionary, timed with its node count.
			this.CurrentScheme.CreatedByVersion = WebConsts.CurrentVersionText;

			this.CurrentScheme.SetTimeAttributes();
			var result = this.SaveSchemeOnly(asXML);
			var serializer = Container.Resolve<IElementSerializer>();

			IDisposable idis;

			using(idis = pc.Measure(UID, "SchemaSave/Cars", string.Format("COUNT={0}", Devices.Nodes.Length)))
				result.Devices = StorageExtenders.SerializeToDictionary(Devices.Nodes, serializer);

			using(idis = pc.Measure(UID, "SchemaSave/Geo", string.Format("COUNT={0}", GeoFences.Nodes.Length)))
				result.Geofences = StorageExtenders.SerializeToDictionary(GeoFences.Nodes, serializer);

			using(idis = pc.Measure(UID, "SchemaSave/Drivers", string.Format("COUNT={0}", Drivers.Nodes.Length)))
				result.Drivers = StorageExtenders.SerializeToDictionary(Drivers.Nodes, serializer);

			using(idis = pc.Measure(UID, "SchemaSave/Implements", string.Format("COUNT={0}", Implements.Nodes.Length)))
				result.Implements = StorageExtenders.SerializeToDictionary(Implements.Nodes, serializer);

			using(idis = pc.Measure(UID, "SchemaSave/Tasks", string.Format("COUNT={0}", Tasks.Nodes.Length)))
				result.Tasks = StorageExtenders.SerializeToDictionary(Tasks.Nodes, serializer);

			return result;
		}
		#endregion






		/// <summary>
		/// Информация о колонках
		/// </summary>
		/// <param name="ss"></param>
		public void UpdateDeviceSelectorSettings(SchemeStore ss) {
			var props = ss.Modules.FirstOrDefault(p => p.ModuleClass.ClassName == "PropertiesRegistry");
			// The registration column name comes from PropertiesRegistry common settings and
			// defaults to "VehicleRegNumber".
			var regcol = props?.NewSettings.To<ZennoDor.Modules.PropertiesRegistry.ModComSettings>()?.deviceNumberPropertyName ?? "VehicleRegNumber";
			var dev = ss.Modules.FirstOrDefault(p => p.ModuleClass.ClassName == "DeviceSelector");
			if(dev?.NewSettings != null) {
				var cols = new List<NameItem>();
				var item = dev.NewSettings.Select(p => p.Settings).OfType<ModDevIndSettings>().FirstOrDefault();
				// The number column is added only when DeviceSelector settings exist and do not
				// hide the number.
				if(item != null && !item.hideNumber)
					cols.Add(new NameItem(0, regcol));
			}
		}

		public void UpdateDataDirectories(string dataDirectories) {

			var deviceDataBase = this.CurrentDeviceDatabase.Module as DeviceDataBase;
			// When the current device database is not a DeviceDataBase, nothing changes and
			// nothing is logged.
			if(deviceDataBase == null)
				return;

			((IDeviceDataBase)deviceDataBase).SetDataFolder(dataDirectories);

			LogDebug("{0}/{1}\tUpdateDataDirectories: {2}", this, base.Lang, dataDirectories);
		}

		public void UpdateAddressBaseSettings() {
			// находим обработчик данных
			var module = this.installedModules.FirstOrDefault(p => p.Name == "DeviceDataHandler");
			// получаем настройки
			this.AddrBaseDistance = (module?.CommonSettings?.OfType<ZennoDor.Modules.DeviceDataHandler.ModComSettings>()?.FirstOrDefault())?.ABaseThreshold ?? ((new ZennoDor.Modules.DeviceDataHandler.ModComSettings())).ABaseThreshold;
		}

		/// <summary>
		/// ждем, когда загрузится настройки (WEB): максимум - SchemaLoadTimeout
		/// (т.к. WEB-схема грузится в фоне, поэтому здесь отслеживаем окончание загрузки)
		/// </summary>
		internal ManualResetEvent inLoadingEvent = new ManualResetEvent(false);
		public bool WaitForLoading() {
			// Copied to a local so that the null check and the wait use the same event.
			var evt = inLoadingEvent;
			if(null == evt)
				return true;

			LogDebug(LOG_SCHEMA_WAITING, this, this.Lang, "schemaWait");
			pc.Event(PerformanceCounters.CounterType.SchemaInMemory_Load_Wait, UID);
			using(pc.Measure(UID, "Schema/Wait", null)) {
				try {
					// Returns false on timeout. After the event is signalled, returns true unless
					// the state is Failed. Failed and any exception return false, and each outcome
					// bumps its own counter.
					if(false == evt.WaitOne(this.SchemaLoadTimeout)) {
						LogError(LOG_WAITING_ERROR, this, this.Lang, "schemaWait", "TIMEOUT");
						pc.Event(PerformanceCounters.CounterType.SchemaInMemory_Load_Wait_Timeout, UID);
						return false;
					}

					if(this.loadingState != GlobalSettingsState.Failed) {
						pc.Event(PerformanceCounters.CounterType.SchemaInMemory_Load_Wait_ReadyLoad, UID);

						// all is okay
						return true;
					}

					LogError(LOG_WAITING_ERROR, this, this.Lang, "schemaWait", "TIMEOUT");
				} catch(Exception e) {
					LogError(LOG_WAITING_ERROR, this, this.Lang, "schemaWait", (e.InnerException ?? e).Message);
					return false;
				}
			}

			return false;
		}

		/// <summary>
		/// Explicit interface members that forward to the base class unchanged.
		/// </summary>
		ZennoDor.Classes.Elements IGlobalSettings.GetElements(ElementType elementType, bool throwException) => base.GetElements(elementType, throwException);
		void IGlobalSettings.GetProps(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps, RegistryProperty property, DateTime dt) => base.GetProps(element, guid, setupMode, allInheritedProps, property, dt);
		void IGlobalSettings.GetProps(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps, RegistryProperty[] properties, DateTime dt) => base.GetProps(element, guid, setupMode, allInheritedProps, properties, dt);
		bool IGlobalSettings.SetProps(ElementType element, Guid guid, ElementType setupMode, RegistryProperty property, bool replaceTableToItem, DateTime dt) => base.SetProps(element, guid, setupMode, property, replaceTableToItem, dt);
		bool IGlobalSettings.SetProps(ElementType element, Guid guid, ElementType setupMode, RegistryProperty[] properties, bool replaceTableToItem, DateTime dt) => base.SetProps(element, guid, setupMode, properties, replaceTableToItem, dt);
		/// <summary>
		/// These two copy the base result into a SortedDictionary, so keys come back in default
		/// string order.
		/// </summary>
		SortedDictionary<string, object> IGlobalSettings.GetPropValues(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps, DateTime dt) => new SortedDictionary<string, object>(base.GetPropValues(element, guid, setupMode, allInheritedProps, dt));
		SortedDictionary<string, object> IGlobalSettings.GetPropValueTables(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps) => new SortedDictionary<string, object>(base.GetPropValueTables(element, guid, setupMode, allInheritedProps));
		Dictionary<string, PropType> IGlobalSettings.GetPropTypes(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps) => base.GetPropTypes(element, guid, setupMode, allInheritedProps);
		MainImageProps IGlobalSettings.GetImageProps(ElementType elementType, Guid guid, InheritType inherit, ElementType setupMode) => base.GetImageProps(elementType, guid, inherit, setupMode);
		bool IGlobalSettings.SetAreaProps(ElementType element, Guid guid, ElementType setupMode, Tuple<double, double> measure, bool replaceTableToItem, DateTime dt) => base.SetAreaProps(element, guid, setupMode, measure, replaceTableToItem, dt);
		IAutoGRAPHSettings[] IGlobalSettings.GetMySettings(SettingsType type, ElementType element, Guid guid, InheritType inherit, InstalledModule iModule, ElementType setupMode) => base.GetMySettings(type, element, guid, inherit, iModule, setupMode);
		void IGlobalSettings.GetPropsTable(ElementType element, Guid guid, ElementType setupMode, bool allInheritedProps, RegistryProperty property, bool getSinglePropsNotAsTable) => base.GetPropsTable(element, guid, setupMode, allInheritedProps, property, getSinglePropsNotAsTable);
		bool IGlobalSettings.SetPropsTable(ElementType element, Guid guid, ElementType setupMode, RegistryProperty property, bool setSingleProps) => base.SetPropsTable(element, guid, setupMode, property, setSingleProps);
		int? IGlobalSettings.GetSerialNumber(Guid guid, ElementType setupMode) => base.GetSerialNumber(guid, setupMode);

		/// <summary>
		/// The current modules are set internally while the scheme loads, and the queries above
		/// dereference them.
		/// </summary>
		public InstalledModule CurrentTripSelector { get; internal set; }
		public InstalledModule CurrentDeviceSelector { get; internal set; }
		public InstalledModule CurrentDeviceDatabase { get; internal set; }
		public InstalledModule CurrentDataHandler { get; internal set; }
		public InstalledModule CurrentMapViewer { get; internal set; }
		public InstalledModule CurrentPropertyRegistry { get { return this.propertiesRegistryModule; } }
		public InstalledModule CurrentMainImageSelector { get { return this.mainImageSelectorModule; } }
		public InstalledModule CurrentAreaCalculation { get { return this.processedAreaCalculationModule; } }
		/// <summary>
		/// Card module for each element type.
		/// </summary>
		public Dictionary<ElementType, InstalledModule> CurrentCards { get; } = new Dictionary<ElementType, InstalledModule>();

		/// <summary>
		/// Resolved in the current scope on every access, so it follows the scope of the calling
		/// request.
		/// </summary>
		public ILocale CurrentLocale { get { return Container.WithCurrentScope(Container.CurrentScope).Resolve<ILocale>(); } }

		public List<InstalledModule> InstalledModules { get { return installedModules; } }
		public JVisualSettings VisualSettings { get; } = new JVisualSettings();

		/// <summary>
		/// Последнее обновление в LastUpdates
		/// </summary>
		internal DateTime Updated {
			get {
				// The latest of the six timestamps. It is at least MinValue, because LastUpdates
				// always holds all six keys.
				return this.LastUpdates.Max(p => p.Value);
			}
		}

		public Guid UID { get; internal set; }
		public int ID { get; internal set; }

		/// <summary>
		/// Метки времени для последнего обновления: orgs, cars, geo, drivers, etc
		/// </summary>
		public Dictionary<ElementType, DateTime> LastUpdates { get; } = new Dictionary<ElementType, DateTime>() {
			{ ElementType.Scheme, DateTime.MinValue },
			{ ElementType.Car, DateTime.MinValue },
			{ ElementType.Geofence, DateTime.MinValue },
			{ ElementType.Driver, DateTime.MinValue },
			{ ElementType.Implement, DateTime.MinValue },
			{ ElementType.Task, DateTime.MinValue },
		};
		public DateTime LastTouch = DateTime.UtcNow;
		
		/// <summary>
		/// Address base threshold, 500 until UpdateAddressBaseSettings reads the module setting.
		/// </summary>
		public int AddrBaseDistance { get; private set; } = 500;

		/// <summary>
		/// Обновление только объектов
		/// </summary>
		public DBLayer.Extenders.ElementTypes Refresh(DBLayer.DBStorage db, DBLayer.Extenders.ElementTypes elementTypes = DBLayer.Extenders.ElementTypes.All) {

			var sw = DateTime.Now;
			using(this.pc.Measure(UID, "SchemaRefresh", null)) {
				try {
					loadingState = GlobalSettingsState.Loading;

					this.LastUpdates[ElementType.Scheme] = db.Orgs.Find(this.ID)?._Updated ?? DateTime.MinValue;

					if(elementTypes.HasFlag(DBLayer.Extenders.ElementTypes.Car)) {
						//загрузка настроек всех машин
						DBCar[] dbCars;
						List<CompileValidateResult> compiledResult;

						using(pc.Measure(UID, "SchemaRefresh/Cars", null)) {
							dbCars = db.Cars.Where(p => p.IDC == this.ID).ToArray();
							this.LastUpdates[ElementType.Car] = dbCars.Any() ? dbCars.Max(p => p._Updated) : DateTime.MinValue;

							var e = new ElementConverter<DBCar>(this).Convert(dbCars);
							this.Devices.Set(e.ToElementNodeList(ElementType.Car, this));
						}

						// Fills in missing settings on car elements only, not groups, then
						// validates every car node. Compiler messages are logged at debug level.
						using(pc.Measure(UID, "SchemaRefresh/Cars/ApplySettings", string.Format("COUNT={0}", this.Devices.Nodes.Length))) {
							compiledResult = new List<CompileValidateResult>();
							foreach(var item in this.Devices.Nodes.Where(p => p.Type == GroupNodeType.Element).ToArray())
								item.AddMissedSettings(true, this, ElementType.Car);
							this.ValidateSettingsSync(this.Devices.Nodes, ElementType.Car, compiledResult);
						}
						foreach(var item in compiledResult.SelectMany(p => p.GetMessages()).ToArray())
							LogDebug("{0}/{1}\t{2}, compileLog: {3}", this.ID, this, "ElementsReload", item);
						compiledResult.Clear();

						// Rebuilds the UID-to-IDDEV serial table from the new car rows.
						var serialNoses = dbCars.Elements().GroupBy(p => p.UID).ToDictionary(p => p.Key, p => (int?)p.First().IDDEV);
						base.SetSerialNo(serialNoses, ElementType.Scheme);
						Container.Resolve<ICacheStore>().Remove(ChangeObjects.ByElement[ElementType.Car].CacheDependency);
					}

					if(elementTypes.HasFlag(DBLayer.Extenders.ElementTypes.Geo)) {
						using(pc.Measure(UID, "SchemaRefresh/Geo", null)) {
							var dbGeos = db.Geos.Where(p => p.IDC == this.ID).ToArray();
							this.LastUpdates[ElementType.Geofence] = dbGeos.Any() ? dbGeos.Max(p => p._Updated) : DateTime.MinValue;

							var e = new ElementConverter<DBGeoObject>(this).Convert(dbGeos);
							GlobalSettingsConstructor.GetInstance<GlobalSettingsConstructorService>().LoadGeofences(this, e);
							// Geofences go through the constructor's LoadGeofences. Elements left
							// without a geo cache get an empty one.
							foreach(var item in this.GeoFences.Nodes.Where(p => p.Type == GroupNodeType.Element && p.geoCache == null).ToArray()) {
								item.geoCache = new GeoCache { GeoFence = new AgGeoFence() };
							}
						}
						Container.Resolve<ICacheStore>().Remove(ChangeObjects.ByElement[ElementType.Geofence].CacheDependency);
					}

					if(elementTypes.HasFlag(DBLayer.Extenders.ElementTypes.Driver)) {
						using(pc.Measure(UID, "SchemaRefresh/Drivers", null)) {
							var dbDrivers = db.Drivers.Where(p => p.IDC == this.ID).ToArray();
							this.LastUpdates[ElementType.Driver] = dbDrivers.Any() ? dbDrivers.Max(p => p._Updated) : DateTime.MinValue;

							var e = new ElementConverter<DBDriver>(this).Convert(dbDrivers);
							this.Drivers.Set(e.ToElementNodeList(ElementType.Driver, this));
						}
						Container.Resolve<ICacheStore>().Remove(ChangeObjects.ByElement[ElementType.Driver].CacheDependency);
					}

					if(elementTypes.HasFlag(DBLayer.Extenders.ElementTypes.Implement)) {
						using(pc.Measure(UID, "SchemaRefresh/Implements", null)) {
							var dbImplements = db.Implements.Where(p => p.IDC == this.ID).ToArray();
							this.LastUpdates[ElementType.Implement] = dbImplements.Any() ? dbImplements.Max(p => p._Updated) : DateTime.MinValue;

							var e = new ElementConverter<DBImplement>(this).Convert(dbImplements);
							this.Implements.Set(e.ToElementNodeList(ElementType.Implement, this));
						}
						Container.Resolve<ICacheStore>().Remove(ChangeObjects.ByElement[ElementType.Implement].CacheDependency);
					}
					if(elementTypes.HasFlag(DBLayer.Extenders.ElementTypes.Task)) {
						using(pc.Measure(UID, "SchemaRefresh/Tasks", null)) {
							var dbTasks = db.Tasks.Where(p => p.IDC == this.ID).ToArray();
							this.LastUpdates[ElementType.Task] = dbTasks.Any() ? dbTasks.Max(p => p._Updated) : DateTime.MinValue;

							var e = new ElementConverter<DBTask>(this).Convert(dbTasks);
							this.Tasks.Set(e.ToElementNodeList(ElementType.Task, this));
						}
						Container.Resolve<ICacheStore>().Remove(ChangeObjects.ByElement[ElementType.Task].CacheDependency);
					}
					// An optional IGlobalSettingsRefresh hook is called after the reload.
					// ReturnDefault makes an unregistered hook null, and it is then skipped.
					Container.Resolve<IGlobalSettingsRefresh>(IfUnresolved.ReturnDefault)?.OnAfterRefresh(this, elementTypes);
					return elementTypes;

				} catch(Exception _e) {

					// A failure is logged and stored in failedState, and the method still returns
					// elementTypes. The finally block sets the state to Ready either way.
					_e = _e.Flatten();
					LogWarn(LOG_CANT_RELOAD, ID, this, "Refresh", _e.Message);
					LogTrace(LOG_CANT_RELOAD, ID, this, "Refresh", _e.StackTrace);

					failedState = _e;

				} finally {
					loadingState = GlobalSettingsState.Ready;
					LogDebug("{0}/{1}\t{2}: Reloaded objects: {3},  {4} ms", ID, this, "Refresh", elementTypes.ToString(), (int)DateTime.Now.Subtract(sw).TotalMilliseconds);
				}
			}
			return elementTypes;
		}

		public override string ToString() {
			// Gives the scheme name, or the organisation UID before a scheme exists. Log lines use
			// it as "{0}/{1}".
			if(base.CurrentScheme == null) { return UID.ToString(); }
			return base.CurrentScheme.Name;
		}

		/// <summary>
		/// Logs a warning when the GUID is not installed, then returns null or throws
		/// NotImplementedException naming the scheme and module, as throwAtNotFound says.
		/// </summary>
		public InstalledModule GetModule(Guid moduleUID, bool throwAtNotFound = true) {
			var result = this.installedModules.FirstOrDefault(p => p.GUID == moduleUID);
			if(result == null) {
				var strId = "<" + moduleUID.ToString() + ">";
				LogWarn(GET_MODULE_NOT_FOUND, strId);
				if(!throwAtNotFound)
					return null;
				throw new NotImplementedException(string.Format(MODULE_NOT_FOUND, this.UID, this.CurrentScheme.Caption, strId));
			}
			return result;
		}

		/// <summary>
		/// Returns the first module whose Module is T and that passes the optional filter. The
		/// not-found behaviour is the same as in the GUID overload.
		/// </summary>
		public InstalledModule GetModule<T>(bool throwAtNotFound = true, Func<InstalledModule, bool> filter = null) {
			var result = filter != null
			? this.installedModules.FirstOrDefault(p => p.Module is T && filter(p))
			: this.installedModules.FirstOrDefault(p => p.Module is T);
			if(result == null) {
				var strId = "<" + typeof(T).Name + ">";
				LogWarn(GET_MODULE_NOT_FOUND, strId);
				if(!throwAtNotFound)
					return null;
				throw new NotImplementedException(string.Format(MODULE_NOT_FOUND, this.UID, this.CurrentScheme.Caption, strId));
			}
			return result;
		}

		private const string GET_MODULE_NOT_FOUND = "getModule: {0} not found";
		private const string MODULE_NOT_FOUND = "Schema {0}/{1}, module: {2} not found";

		public void InChange(Action action, Action<Exception> exceptionHandler = null) {
			var gotLock = false;
			// The lock is taken inside the finally of an empty try, so the acquire and setting
			// gotLock cannot be split by an asynchronous abort. gotLock ensures the lock is
			// released only if it was taken.
			try {
				try { } finally {
					this.rwlock.EnterWriteLock();
					gotLock = true;
				}

				action();
			} catch(Exception ex) {
				// The handler receives the flattened exception, and the original is then rethrown.
				exceptionHandler?.Invoke(ex.Flatten());
				throw;
			} finally {
				if(gotLock) {
					this.rwlock.ExitWriteLock();
				}
			}
		}

		/// <summary>
		/// Same locking as the overload above, without a handler, so exceptions propagate
		/// unchanged.
		/// </summary>
		public T InChange<T>(Func<T> action) {
			var gotLock = false;
			try {
				try { } finally {
					this.rwlock.EnterWriteLock();
					gotLock = true;
				}

				return action();
			} finally {
				if(gotLock) {
					this.rwlock.ExitWriteLock();
				}
			}
		}

		/// <summary>
		/// Only reorders the arguments for the base SetMySettings.
		/// </summary>
		public SetSettingsResult SetMySettings(SettingsType type, ElementType element, Guid guid, InstalledModule iModule, IAutoGRAPHSettings[] settings) {
			return base.SetMySettings(settings, type, element, guid, iModule);
		}

		/// <summary>
		/// NoRecursion means that calling InChange again from inside its action throws
		/// LockRecursionException.
		/// </summary>
		private readonly ReaderWriterLockSlim rwlock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
	}
}
