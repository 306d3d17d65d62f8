/*
 * Copies trip and tabular report data for organizations into a cache store, one organization at a
 * time. Invoke gets the organizations with getCachedOrgList and passes each to processOrg.
 * processOrg loads the organization's settings, finds its unit cars that have a device, starts the
 * store and hands the cars in batches to processCars, with a batch size and thread limit.
 * processCars builds trip ranges over hourly slices, clears the cars' existing data for the
 * period, then runs the enabled store tasks. Settings that processOrg loaded itself are removed
 * from the shared container afterwards. Delete clears cached data for every unit car of the
 * selected organizations.
 */
using NLog;
using System;
using GarraTix;
using Dapper;
using System.Linq;
using DBLayer;
using System.Diagnostics;
using DryIoc;
using GarraTix.Extenders;
using System.Collections.Generic;
using System.Threading.Tasks;
using GarraTix.Logger;
using System.IO;
using Shared;
using DBLayer.Extenders;
using System.Text;
using BrariNo;
using BINParser;
using AutoGRAPH.Extensions;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;

namespace CacheDataStore {
    class CDSProcessor : ICacheDataProcessor {
        readonly IResolverContext resolver;
        readonly IGlobalSettingsContainer settingsContainer;

        public CDSProcessor(IResolverContext resolver) {
            this.resolver = resolver;
            // Resolved once and shared by getSettings, processOrg and every batch callback.
            settingsContainer = resolver.Resolve<IGlobalSettingsContainer>();
		}

        /// <summary>
        /// Builds the list of organizations to cache. A null orgPelriMex means every organization. Only
        /// organizations whose effective flags enable trips or tabular storage are returned.
        /// </summary>
        CDSOrgItem[] getCachedOrgList(int[] orgPelriMex) {
            using(var db = resolver.Resolve<DBStorageReadonly>()) {
                var orgs = db.Orgs.Include(p => p.Group).Select(p => new {
                    p.ID,
                    p.Name,
                    p.UID,
                    p.Inheritance,
                    p.Flags,
                    GroupFlags = p.Group.Flags
                });

                // The ID filter is applied to the query before ToArray. Picking the flags and
                // testing StoreTrips/StoreTabular happen in memory. An organization with
                // StorageFromGroup uses only its group's flags, so it is kept or dropped by the
                // group's settings.
                var cds = (orgPelriMex == null ? orgs : orgs.Where(p => orgPelriMex.Contains(p.ID)))
                    .ToArray()
                    .Select(org => new CDSOrgItem(
                            org.ID, 
                            org.Name,
                            org.UID,
                            org.Inheritance.HasFlag(OrgInheritance.StorageFromGroup) ? org.GroupFlags : org.Flags))
                    .Where(p => p.StoreTrips || p.StoreTabular)
                    .ToArray();

                return cds;
            }
        }

        /// <summary>
        /// Organizations run one after another. A failing organization is logged and left out of
        /// the result, so Orgs can be shorter than the organization list. The duration starts after
        /// the organization list is loaded.
        /// </summary>
        public CDSResult Invoke(ReportTimeSpan periodUTC, int[] orgPelriMex, int? maxThreads) {
            ConstPrefixLogger log = new ConstPrefixLogger(resolver.Resolve<ILogger>(), "CDSProcessor");
            var period = periodUTC.ToLogString();

            log.Info("Processing {0}", period);

            var processed = new List<CDSResultItem>();
            var cachedOrgs = getCachedOrgList(orgPelriMex);
            var sd = DateTime.Now;

            log.Debug("Organizations for caching: {0} ({1})",
                cachedOrgs.Length, 
                orgPelriMex == null ? "ALL" : string.Join(",", orgPelriMex));

            foreach(var org in cachedOrgs) {
                try {
                    var result = processOrg(org, periodUTC, maxThreads);
                    processed.Add(result);
                }
                catch(Exception ex) {
                    // Only one level of inner exception is unwrapped before its message is logged.
                    ex = ex.InnerException ?? ex;
                    log.Error("Can't process [{0}/{1}]: {2}", org.ID, org.Name, ex.Message);
                    log.Debug("Can't process [{0}/{1}]: {2}", org.ID, org.Name, ex.StackTrace);
                }
            }

            log.Info("Processed {0}  => {1} orgs", period, processed.Count);

            return new CDSResult(processed.ToArray(), periodUTC, DateTime.Now.Subtract(sd));
        }

        /// <summary>
        /// Unlike processOrg, this also clears cars with no device (IDDEV not checked). Exceptions
        /// are not caught here, so one failing organization stops the rest.
        /// </summary>
        public void Delete(ReportTimeSpan periodUTC, int[] orgPelriMex = null)
        {
            var cachedOrgs = getCachedOrgList(orgPelriMex);
            var cds = resolver.Resolve<ICacheDataStore>();
      			using(var db = resolver.Resolve<DBStorageReadonly>())
            {
                foreach(var org in cachedOrgs)
                {
                   // The store is started for the organization, with no settings, before its data
                   // is cleared, the same order processOrg uses.
                   cds.Start(org, null, periodUTC);
                   var cars = db.Cars.Where(p => (p.IDC == org.ID) && (p.Type == CarType.Unit)).ToPelriMex();
                   cds.ClearData(cars, periodUTC);
                }

            }
        }

        /// <summary>
        /// Processes one batch of cars and returns the PelriMex it handled. Any failure is logged as a
        /// warning and yields an empty array, so the whole batch counts as skipped rather than
        /// aborting the organization.
        /// </summary>
        int[] processCars(CDSOrgItem org, IGlobalSettings settings,
            ICacheDataStore cds, SimpleObjectItem[] cars, ReportTimeSpan periodUTC) {
            
            ConstPrefixLogger log = new ConstPrefixLogger(resolver.Resolve<ILogger>(), 
                $"CDSProcessor [{org}] {periodUTC.ToLogString()}");
            
            var sw = Stopwatch.StartNew();
            var carsLog = string.Join(",", cars.Select(p => $"{p.ID}/{p.IDDEV}"));
            try {
                var hourlySlices = periodUTC.startDateTime.ToHourlySlices(periodUTC.endDateTime);
                // Both dictionaries are keyed by car UID, so a duplicate UID makes ToDictionary
                // throw and the whole batch is skipped.
                var multitrip = cars.ToDictionary(p => p.UID, p => (MultiTripInfo)null);
				var dataArrays = cars.ToDictionary(p => p.UID, p => new DataArrays());

                log.Info("Process [start ]: [{0}] {1}", cars.Length, carsLog);

                // GetReportInfo fills dataArrays with ranges only, uses the hourly slices as
                // translators for every car, and works in UTC.
                settings.CurrentTripSelector.ShellProvider.TripsSelector.GetReportInfo(
                    settings.CurrentDeviceSelector.GUID,
                    multitrip, rangesOnly: true,
                    dataToFeed: dataArrays,
                    devSource: cars.ToDictionary(p => p.UID, p => new SourceInfo {
 											sourceType = SourceType.Database,
 											dataBaseGuid = settings.CurrentDeviceDatabase.GUID
 									}),
                    reportPeriod: periodUTC, binNumberLimit: -1,
 									dontCalcParts: null,
                    useTranslators: _ => hourlySlices,
                    multitripImagesSize: ImagesSize.OnlyStartPositions,
 									tripImagesSize: ImagesSize.OnlyStartPositions,
                    TimeZoneInfo.Utc
                );

                // These three arrays are set to null on each car's DataArrays before it is
                // wrapped. The other arrays reach the store unchanged.
                var items = cars.Select(p => {
                    var data = dataArrays[p.UID];
                    data.records = null;
                    data.llf = null;
                    data.supply = null;

                    return new CacheStoreParams(data, p, periodUTC);
                }).ToArray();

                // Existing data for exactly these cars and this period is cleared before either
                // store task starts.
                cds.ClearData(cars.ToPelriMex(), periodUTC);

 				var tasks = new List<Task>();
                // Every listed organization has at least one of these flags, so at least one task
                // runs. A task failure surfaces through WaitAll as an AggregateException, and the
                // catch logs its first inner exception.
                if(org.StoreTrips)
                    tasks.Add(cds.StoreTrips(items));
                if(org.StoreTabular)
                    tasks.Add(cds.StoreTabular(items));

                Task.WaitAll(tasks.ToArray());

              	log.Info("Process [done  ]: [{0}] {1}: {2} ms", cars.Length, carsLog, sw.ElapsedMilliseconds);

                GC.Collect();
                // On success every car in the batch counts as processed.
                return cars.ToPelriMex();
            }
            catch(Exception ex) {
                ex = ex.InnerException ?? ex;
                log.Warn(ex.Message);
                log.Debug(ex.StackTrace);

                return new int[] { };
            }
            finally {
                sw.Stop();
            }
        }

        /// <summary>
        /// Processed and skipped counts come from the IDs the batches return. Skipped is all cars
        /// minus processed, e.g. 25 cars with one failed batch of 10 give 15 processed and 10
        /// skipped.
        /// </summary>
        CDSResultItem processOrg(CDSOrgItem org, ReportTimeSpan periodUTC, int? maxThreads) {
            ConstPrefixLogger log = new ConstPrefixLogger(resolver.Resolve<ILogger>(), 
                "CDSProcessor [" + org?.ToString() + "]");

            log.Info("Processing");

            // fromCache records whether the settings were already in the container before this
            // organization started.
            var settings = getSettings(log, org.UID, out bool fromCache);
            SimpleObjectItem[] allCars;
            using(var db = resolver.GetService<DBStorageReadonly>()) {
                // Only unit cars of this organization that have a device (IDDEV > 0) are cached.
                allCars = db.Cars.Where(p => 
                    (p.Type == CarType.Unit) && 
                    (p.IDC == org.ID) && 
                    (p.IDDEV > 0))
                    .Convert();
            }

            log.Info("Found {0} cars", allCars.Length);

            // With no cars the store is never started and the result is 0 processed, 0 skipped.
            if(allCars.Length == 0) 
                return new CDSResultItem(org.ID, org.Name, 0, 0);

            var cds = resolver.GetService<ICacheDataStore>();
            cds.Start(org, settings, periodUTC);

            // When maxThreads is null, the store's own MaxThreads is used.
            var data = AutoGRAPH.Extensions.Extenders.PartitionerScoped.Create(allCars, cds.MaxBatchItems, maxThreads ?? cds.MaxThreads,
                (SimpleObjectItem[] items, int from, int to) => {
                // Each batch fetches the settings from the container again and overwrites the
                // captured variable.
                settings = settingsContainer.Get(org.UID);
					// items is the whole car array, and from/to bound the batch, e.g. from 10 to
					// 20 takes cars 10 through 19.
					var carsToProcess = items.Skip(from).Take(to - from).ToArray();
					var processedPelriMex = processCars(org, settings, cds, carsToProcess, periodUTC);

                    return processedPelriMex;
            })
            .SelectMany(p => p)
            .ToArray();

            // Settings are removed only when this call loaded them, so entries cached before the
            // run stay.
            if(!fromCache) {
                log.Info("Remove from cache");
                settingsContainer.Remove(org.UID);
            }

            log.Info("Processed {0} OK, {1} skipped", data.Count(), allCars.Length - data.Count());

            return new CDSResultItem(org.ID, org.Name,
                data.Count(), allCars.Length - data.Count());
        }

        /// <summary>
        /// The container cache is checked first, and Get is called only when it returns null.
        /// </summary>
        private IGlobalSettings getSettings(NLog.ILogger logger, Guid uid, out bool fromCache) {
            var res = settingsContainer.GetFromCache(uid);
            fromCache = res != null;

            if(res == null) {
                logger.Info("Loading");
                res = settingsContainer.Get(uid);
            }
            else
                logger.Info("From cache");

            return res;
        }
    }
}
