/*
 * Keeps one GlobalSettingsService per organisation UID in a dictionary reached only through Read
 * and Write delegates, loading each entry on first request and refreshing it from the database
 * once its cache period has passed. get adds an entry under Write; the thread that added it loads
 * the schema through schemaLoad, while other threads asking for the same UID wait for that load. A
 * failed load marks the entry Failed, signals its inLoadingEvent, removes the entry and rethrows.
 * Clear, RemoveExpired and Remove all go through removeSettings, and each of them updates the
 * CurrentSchemeCount counter.
 */
using GarraTix;
using GarraTix.Logger;
using AutoGRAPH.Extensions.Models;
using JallaDex;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using DBLayer;
using DBLayer.Extenders;
using DryIoc;
using NLog;
using PerformanceCounters;
using Shared;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using BrariNo;


namespace AutoGRAPH.Extensions
{
	public sealed class GlobalSettingsContainer : IGlobalSettingsContainer
	{
		/// <summary>
		/// Rethrows the exception stored by a failed load. Otherwise, inside InChange, it reads the
		/// org's per-type update times from DBStorage and refreshes only the element types whose
		/// database time is later than the cached one.
		/// </summary>
		public IGlobalSettings Get(Guid orgUID)
		{
			var currentSettings = get(orgUID);
			// The failing thread removes the entry, but callers that were waiting on it, or that
			// looked it up before removal, still receive it from get in Failed state.
			if (currentSettings.loadingState == GlobalSettingsState.Failed)
				throw currentSettings.failedState;
			// Staleness check runs only when ORG_CACHE_DURATION is zero or the entry's Updated
			// time plus that duration has passed; otherwise the cached settings are returned as
			// they are.
			if (!(CacheConfig.ORG_CACHE_DURATION == TimeSpan.Zero || currentSettings.Updated.Add(CacheConfig.ORG_CACHE_DURATION) < DateTime.UtcNow))
				return currentSettings;
			return currentSettings.InChange(() =>
			{
				using (var dbLayer = resolver.Resolve<DBStorage>())
				{
					// Validators.ThrowIfNull is given ERR_CANT_FOUND_ORG and the entry, for the
					// case where GetUpdateTimes returns null for this org.
					var times = Validators.ThrowIfNull(dbLayer.GetUpdateTimes(currentSettings.ID), ERR_CANT_FOUND_ORG, currentSettings);
					ElementTypes toBeUpdated = 0;
					// Both times pass through RoundTo(1) before comparing, so differences below
					// that rounding trigger no refresh; matching types are OR-ed into one flag set
					// so Refresh runs once for all of them.
					foreach (var key in GlobalSettingsService.AllElementTypes)
						if (currentSettings.LastUpdates[key].RoundTo(1) < times[key].RoundTo(1))
							toBeUpdated |= key.ToElementTypes();
					if (toBeUpdated != 0)
						currentSettings.Refresh(dbLayer, toBeUpdated);
					return currentSettings;
				}
			});
		}

		/// <summary>
		/// Returns the cached entry without loading it, or null when the UID is absent; a hit
		/// refreshes LastTouch, which pushes back its removal by RemoveExpired.
		/// </summary>
		public IGlobalSettings GetFromCache(Guid orgUID)
		{
			var gs = _settings.Read((o) =>
			{
				if (!o.TryGetValue(orgUID, out var result))
					return null;
				return result;
			});
			if (gs != null)
				gs.LastTouch = DateTime.UtcNow;
			return gs;
		}

		public bool DontSaveAfterConversion { get; set; }

		private const string ERR_CANT_FOUND_ORG = "Can't found org: {0}";
		public const string VECTOR_MAPS_RELOAD = "VECTOR_MAPS_RELOAD";

		/// <summary>
		/// A null name trims the shared cache store with Trim(100), and any other value removes
		/// that one entry; the scheme counter is then re-read from the settings dictionary, which
		/// this method leaves unchanged.
		/// </summary>
		public void PurgeCache(string nameLikeThis)
		{
			if (nameLikeThis == null)
				cache.Trim(100);
			else
				cache.Remove(nameLikeThis);
			pc.Update(CounterType.CurrentSchemeCount, _settings.Read((r) =>
			{
				return r.Count;
			}));
		}

		/// <summary>
		/// Copies the map inside Read so callers can iterate it afterwards; the
		/// GlobalSettingsService objects are the same references, not copies.
		/// </summary>
		public Dictionary<Guid, GlobalSettingsService> GetSnapshot() =>
			_settings.Read((o) =>
			{
				var result = new Dictionary<Guid, GlobalSettingsService>();
				foreach (var key in o)
					result.Add(key.Key, key.Value);
				return result;
			});

		#region private

		#region fields
		private readonly ThreadSafeObject<Dictionary<Guid, GlobalSettingsService>> _settings = new ThreadSafeObject<Dictionary<Guid, GlobalSettingsService>>(new Dictionary<Guid, GlobalSettingsService>());
		private readonly ILogger logger;
		private readonly PerformanceCounters.IPerformanceCounters pc;
		/// <summary>
		/// Static and overwritten by every constructor call, so new GlobalSettingsService instances
		/// in the process all get the last applicationRootDirectory.
		/// </summary>
		internal static string shellPath;
		/// <summary>
		/// How long an entry may go untouched before RemoveExpired drops it.
		/// </summary>
		private readonly TimeSpan cacheOrgMaxTime;
		private readonly TimeSpan schemaLoadTimeout;
		private readonly ICacheStore cache;
		private readonly ISystemParams systemParams;
		private readonly IResolverContext resolver;
		private readonly int calculationThreadsCount;
		private readonly string forceDataDirectories;
		#endregion

		public GlobalSettingsContainer(IResolverContext resolver, string applicationRootDirectory, PerformanceCounters.IPerformanceCounters pc, string forceDataDirectories = null)
		{
			this.resolver = resolver;
			this.pc = pc;
			logger = new ConstPrefixLogger(resolver.Resolve<ILogger>(), "GSC");
			shellPath = applicationRootDirectory;
			cache = resolver.Resolve<ICacheStore>();
			var rs = resolver.Resolve<ISystemSettings>().ResourceSettings;
			cacheOrgMaxTime = rs.CacheOrgTime;
			schemaLoadTimeout = rs.SchemaLoadTimeout;
			calculationThreadsCount = rs.MaxCPU;
			resolver.Resolve<IMessageBroadcaster>().OnReceive += multicaster_OnReceive;
			// On EventSysParamsChanged, pushes the data directory list (the forced list, or the
			// system data directories joined with ';') to the device database module of every
			// cached org.
			resolver.Resolve<IMessageBus>().On<EventSysParamsChanged>((o) =>
			{
				var str = forceDataDirectories ?? String.Join(";", systemParams.Directories.Data);
				foreach (var item in GetSnapshot())
					(item.Value.CurrentDeviceDatabase.Module as IDeviceDataBase)?.SetDataFolder(str);
			});
			this.forceDataDirectories = forceDataDirectories;
			systemParams = resolver.Resolve<ISystemParams>();
			pc.Update(CounterType.CurrentSchemeCount, 0);
		}

		/// <summary>
		/// Only the VECTOR_MAPS_RELOAD command is acted on; sender, origin and payload are ignored.
		/// </summary>
		private void multicaster_OnReceive(string from, bool isMy, IPEndPoint remoteAddress, string cmd, string data)
		{
			if (cmd == VECTOR_MAPS_RELOAD)
				systemParams.Invalidate();
		}

		public void Clear()
		{
			_settings.Write((o) =>
			{
				// ToArray is needed because removeSettings deletes from this same dictionary, and
				// changing a Dictionary while enumerating it throws.
				foreach (var key in o.ToArray())
					removeSettings(o, key.Key, key.Value);
				o.Clear();
			});
			pc.Update(CounterType.CurrentSchemeCount, 0);
			// RemoveExpired then runs on the emptied map and still performs its forced garbage
			// collections.
			RemoveExpired();
		}

		/// <summary>
		/// Picks, from a snapshot, entries whose LastTouch is older than now minus cacheOrgMaxTime;
		/// with a 30-minute limit checked at 12:00, anything last touched before 11:30 goes.
		/// Returns true when at least one entry was picked.
		/// </summary>
		public bool RemoveExpired()
		{
			var result = GetSnapshot();
			var dtThreshold = DateTime.UtcNow.Subtract(cacheOrgMaxTime);

			var items = result.Where((p) =>
			{
				var overdue = p.Value.LastTouch < dtThreshold;

				return overdue;
			}).ToArray();

			_settings.Write((o) =>
			{
				foreach (var item in items)
					removeSettings(o, item.Key, item.Value);
				pc.Update(CounterType.CurrentSchemeCount, o.Count);
			});
			// These full blocking collections, with finalizers run between them, happen on every
			// call, even when nothing was removed.
			GC.Collect();
			GC.WaitForPendingFinalizers();
			GC.Collect();
			GC.Collect(2, GCCollectionMode.Forced);
			return items.Any();
		}

		/// <summary>
		/// UIDs that are missing or map to null are skipped; the result is true when at least one
		/// entry was removed.
		/// </summary>
		public bool Remove(params Guid[] orgUIDs)
		{
			var result = _settings.Write((o) =>
			{
				var counter = 0;
				foreach (var key in orgUIDs)
					if (o.TryGetValue(key, out var si) && si != null)
					{
						removeSettings(o, key, si);
						counter++;
					}
				pc.Update(CounterType.CurrentSchemeCount, o.Count);
				return counter > 0;
			});
			GC.Collect();
			return result;
		}

		/// <summary>
		/// The dictionary parameter hides the field, so callers pass the map they hold inside
		/// Write. The entry leaves the map first, then its installed modules are closed, online
		/// info is cleared for its devices, and the device, geofence, driver and implement
		/// collections are reset with Set(). Exec gets a delegate that logs errors at Debug level.
		/// </summary>
		private void removeSettings(Dictionary<Guid, GlobalSettingsService> _settings, Guid key, GlobalSettingsService settingItem)
		{
			settingItem.Exec((si) =>
			{
				_settings.Remove(key);
				// taskFactory runs CloseInstalledModules on TaskScheduler.Default, and GetResult
				// blocks until it finishes; any exception it throws is swallowed.
				try { taskFactory.StartNew(si.CloseInstalledModules).GetAwaiter().GetResult(); } catch { }
				if (settingItem.Devices != null)
					settingItem.ClearOnlineInfo(settingItem.Devices.ElementGuids.Keys.ToArray());
				si.Devices.Set();
				si.GeoFences.Set();
				si.Drivers.Set();
				si.Implements.Set();
				si.CurrentDataHandler = null;
			}, (e) => logger.Debug("Remove/ClosedInstalledModules [{0}/{1}]: {2}", settingItem.UID, settingItem.CurrentScheme?.Caption, e.Message));
		}

		/// <summary>
		/// Returns null when no org has this UID. newSettings is set when the org was already
		/// cached, and that keeps the entry; otherwise the entry is loaded through get only for
		/// this export and removed afterwards. Errors are logged at Warn with the message and at
		/// Debug with the stack trace, then rethrown.
		/// </summary>
		SchemaExchangeModel IGlobalSettingsContainer.SchemaDownload(Guid schemaUID, bool oldGeoFormat)
		{

			using (var db = resolver.Resolve<DBStorage>())
			{
				var org = db.GetOrgsByUID(schemaUID).FirstOrDefault();
				if (org == null)
					return null;
				var newSettings = false;
				try
				{
					logger.Info("SchemaDownload: {0}/{1}/{2}", org.ID, org.UID, org.Name);
					var settings = GetFromCache(org.UID);
					if (settings != null)
						newSettings = true;
					else
						settings = get(org.UID);
					var sw = settings.SaveSchemeWithObjects(true);
					var result = new SchemaExchangeModel(org, sw)
					{
						Schema = fixSchemaSettings(sw.Scheme)
					};
					if (!newSettings)
						Remove(org.UID);
					return result;
				}
				catch (Exception ex)
				{
					logger.Warn("SchemaDownload: {0}/{1}/{2}: {3}", org.ID, org.UID, org.Name, ex.Message);
					logger.Debug("SchemaDownload: {0}/{1}/{2}: {3}", org.ID, org.UID, org.Name, ex.StackTrace);
					throw;
				}
			}
		}

		/// <summary>
		/// Rewrites the value attribute of every Simple element named FileName: a leading ./bin
		/// (with the platform separator) becomes ./Modules, and any ./Modules path without a
		/// case-insensitive .dll suffix gets one. On Windows, '.\bin\Foo' becomes '.\Modules\Foo'
		/// and then '.\Modules\Foo.dll'. With XmlResolver null, Load resolves no external
		/// resources.
		/// </summary>
		private byte[] fixSchemaSettings(byte[] from)
		{
			var doc = new XmlDocument { XmlResolver = null };
			doc.Load(new MemoryStream(from));
			var sub1 = "." + Path.DirectorySeparatorChar + @"bin";
			var sub2 = "." + Path.DirectorySeparatorChar + @"Modules";
			foreach (XmlNode node in doc.SelectNodes("//Simple[@name='FileName']"))
			{
				var attr = node.Attributes["value"];
				if (attr != null && attr.Value.StartsWith(sub1))
					attr.Value = sub2 + attr.Value.Substring(sub1.Length);
				if (attr != null && attr.Value.StartsWith(sub2) && !attr.Value.EndsWith(".dll", StringComparison.InvariantCultureIgnoreCase))
					attr.Value += ".dll";
			}
			using (var str = new MemoryStream())
			{
				doc.Save(str);
				return str.ToArray();
			}
		}

		/// <summary>
		/// alreadyExist decides the role: the thread that added the entry loads it, and any other
		/// thread that finds it in Init or Loading waits. Entries in any other state pass through
		/// the switch unchanged, and every returned entry gets a fresh LastTouch.
		/// </summary>
		private GlobalSettingsService get(Guid uid)
		{
			var alreadyExist = false;
			var currentSettings = _settings.Write((o) =>
			 {
				 alreadyExist = o.TryGetValue(uid, out var result);
				 if (!alreadyExist)
					 o.Add(uid, result = new GlobalSettingsService(shellPath) { UID = uid, SchemaLoadTimeout = schemaLoadTimeout });
				 return result;
			 });
			switch (currentSettings.loadingState)
			{
				case GlobalSettingsState.Init:
					try
					{
						// Another thread can see Init before the loader sets Loading in
						// schemaLoad, so it waits here as well.
						if (alreadyExist)
							currentSettings.WaitForLoading();
						else
							currentSettings = schemaLoad(currentSettings, uid);
						// Runs after waiting too, so entries loaded by another thread also get
						// CalculationThreadsCount.
						currentSettings.CalculationThreadsCount = calculationThreadsCount;
						pc.Update(CounterType.CurrentSchemeCount, _settings.Read((o) => { return o.Count; }));
					}
					catch (Exception ex)
					{
						// State and failedState are set before waiters are released so they
						// observe Failed; modules are closed and the entry removed afterwards, so
						// the next get starts a new load.
						currentSettings.loadingState = GlobalSettingsState.Failed;
						currentSettings.failedState = ex.Flatten();
						if (currentSettings.inLoadingEvent != null)
						{
							currentSettings.inLoadingEvent.Set();
							// Когда несколько потоков ждут выполнения блокировки
							// необходимо уступить процессорное время для освобождения других потоков
							Thread.Sleep(0);
						}
						logger.Error("Get [{0}]: {1}", currentSettings, currentSettings.failedState.Message);
						logger.Trace("Get [{0}]: {1}", currentSettings, currentSettings.failedState.StackTrace);
						currentSettings.Exec((si) => si.CloseInstalledModules(), (ex2) => logger.Trace("Get [{0}]: CloseInstalledModules failed: {1}", currentSettings, ex2.Message));
						Remove(uid);
						// A ReflectionTypeLoadException has every loader exception logged, and the
						// first one is rethrown as WebAccessException; only other exceptions count
						// toward FailedSchemesCount.
						if (ex is System.Reflection.ReflectionTypeLoadException ex3)
						{
							foreach (var item in ex3.LoaderExceptions)
								logger.Error("Get [{0}]: Can't process: {1}", currentSettings, item.Message);
							var first = ex3.LoaderExceptions.First();
							throw new WebAccessException(first.Message, first);
						}
						else
						{
							pc.Event(CounterType.FailedSchemesCount, currentSettings.UID);
							throw;
						}
					}
					break;
				case GlobalSettingsState.Loading:
					currentSettings.WaitForLoading();
					break;
			}
			currentSettings.LastTouch = DateTime.UtcNow;
			return currentSettings;
		}

		/// <summary>
		/// Sets Loading, reads the config from the DB, builds the scheme from its stores, and
		/// applies serials, data directories and address settings. It may save a recompiled scheme
		/// and runs the optional refresh hook before marking Ready and signalling inLoadingEvent,
		/// so waiters see a complete entry.
		/// </summary>
		private GlobalSettingsService schemaLoad(GlobalSettingsService currentSettings, Guid uid)
		{
			currentSettings.loadingState = GlobalSettingsState.Loading;
			currentSettings.UID = uid;
			logger.Info("SchemaLoad [{0}]: Loading", uid);

			using (pc.Measure(uid, "SchemaLoad"))
			{
				SchemaConfig sc;
				using (pc.Measure(uid, "SchemaLoad/Objects"))
				{
					sc = currentSettings.LoadFromDB(DontSaveAfterConversion);
					if (sc == null)
					{
						// With no config, the state goes back to Init and the unloaded entry is
						// returned to get, which does not treat this as a failure.
						currentSettings.loadingState = GlobalSettingsState.Init;
						return currentSettings;
					}
				}
				using (var timeLogger = new PrefixedTimeLogger(logger, sc.IDORG, sc.Schema.Caption))
				{
					currentSettings.ID = sc.IDORG;
					var ldr = currentSettings.LoadScheme(new ZennoDor.SchemeOpeningResult
					{
						SchemeStore = sc.Schema,
						DevicesStore = sc.Cars,
						GeoFencesStore = sc.Geos,
						DriversStore = sc.Drivers,
						ImplementsStore = sc.Implements,
						TasksStore = sc.Tasks,
						// Для этих View мы не создаем объекты, поэтому и пустые хранилища подходят
						DesktopStore = new ZennoDor.DesktopStore(),
						SecurityStore = new ZennoDor.SecurityStore(),
						DesktopViewStore = new ZennoDor.DesktopStore(),
					});
					timeLogger.Info("Load");
					currentSettings.SetSerialNo(sc.Serials, default(ElementType));
					currentSettings.UpdateDataDirectories(forceDataDirectories ?? String.Join(";", systemParams.Directories.Data));
					currentSettings.UpdateAddressBaseSettings();
					// A scheme converted during load is written back twice, once with the load
					// result and once on its own, unless DontSaveAfterConversion is set.
					if (ldr.Recompiling && !DontSaveAfterConversion)
					{
						timeLogger.Info(LOG_SAVE_SCHEMA, "Recompiled, start");
						currentSettings.SaveToDB(ldr, timeLogger);
						currentSettings.SaveToDB(timeLogger);
						timeLogger.Info(LOG_SAVE_SCHEMA, "Recompiled, completed");
					}
					timeLogger.Info("Completed: completedHandler");
					// ReturnDefault makes the hook optional: with no registration the resolve
					// yields null and the call is skipped.
					resolver.Resolve<IGlobalSettingsRefresh>(IfUnresolved.ReturnDefault)?.OnAfterRefresh(currentSettings, ElementTypes.All);
					currentSettings.loadingState = GlobalSettingsState.Ready;
					currentSettings.inLoadingEvent?.Set();
					currentSettings.inLoadingEvent = null;
					timeLogger.Info("Loaded, recompiled: {0}", ldr.Recompiling);
				}
			}
			return currentSettings;
		}

		private const string LOG_SAVE_SCHEMA = "Save schema to DB [reason: {0}]";
		#endregion
		/// <summary>
		/// Shared by all instances; it uses TaskScheduler.Default and no cancellation.
		/// </summary>
		private static readonly TaskFactory taskFactory = new TaskFactory(CancellationToken.None, TaskCreationOptions.None, TaskContinuationOptions.None, TaskScheduler.Default);
	}
}
