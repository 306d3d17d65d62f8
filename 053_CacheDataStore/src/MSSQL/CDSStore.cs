/*
 * Writes trip and tabular cache data to SQL Server through DBStorage. Start must run first, since
 * it stores the global settings that StoreTrips passes to each CDSTrips. Both store methods open
 * one storage context for the whole batch. They skip, with a "No data" warning, any item whose
 * udt, tripsInfo, tripRanges or crds is missing or empty. The rest go to CDSTrips per trip or to
 * CDSTabular per time slice.
 */
using GarraTix;
using GarraTix.Logger;
using DBLayer;
using System.Threading.Tasks;
using DryIoc;
using Microsoft.Extensions.DependencyInjection;
using NLog;
using System.Collections.Generic;
using System.Linq;

namespace CacheDataStore.MSSQL
{
    internal class CDSStore : ICacheDataStore
    {
        private readonly IResolverContext resolver;
        private readonly ILogger logger;
        private AutoGRAPH.Extensions.IGlobalSettings settings;

        public CDSStore(IResolverContext resolver, ILogger logger)
        {
            this.resolver = resolver;
            this.logger = logger;
        }

        public void ClearData(int[] idcars, ReportTimeSpan periodUTC) { }

        public async Task StoreTrips(IEnumerable<CacheStoreParams> items)
        {
            using (var db = resolver.GetService<DBStorage>())
                foreach (var item in items)
                {
                    // Every message logged for this item carries a constant prefix naming the
                    // store and its format.
                    var logger = new ConstPrefixLogger(this.logger, "CDSStore[Trips]/MSSQL");
                    var trips = new CDSTrips(db, settings, item.Data, item.Car);
                    // Besides the outer arrays, the inner tripRanges of the first entry must exist
                    // and be non-empty.
                    if ((item.Data.udt == null) || (item.Data.udt.Length == 0) || (item.Data.tripsInfo == null) ||
                        (item.Data.tripRanges == null) || (item.Data.tripRanges.Length == 0) || (item.Data.crds == null) ||
                        (item.Data.tripRanges.FirstOrDefault()?.tripRanges == null) || (item.Data.tripRanges.FirstOrDefault()?.tripRanges.Length == 0))
                    {
                        logger.Warn("No data");
                        continue;
                    }
                    // One Process call per entry in tripsInfo, by index.
                    for (var tripIndex = 0; tripIndex < item.Data.tripsInfo.Length; tripIndex++)
                        trips.Process(tripIndex);
                }
        }

        public async Task StoreTabular(IEnumerable<CacheStoreParams> items)
        {
            using (var db = resolver.GetService<DBStorage>())
                foreach (var item in items)
                {
                    var logger = new ConstPrefixLogger(this.logger, "CDSStore[Tab]/MSSQL");
                    var tabular = new CDSTabular(db, logger, item.Data, item.Car);
                    if ((item.Data.udt == null) || (item.Data.udt.Length == 0) || (item.Data.tripsInfo == null) ||
                        (item.Data.tripRanges == null) || (item.Data.tripRanges.Length == 0) || (item.Data.crds == null) ||
                        (item.Data.tripRanges.FirstOrDefault()?.tripRanges == null) || (item.Data.tripRanges.FirstOrDefault()?.tripRanges.Length == 0))
                    {
                        logger.Warn("No data");
                        continue;
                    }
                    // The item's period is cut into the slices from Extenders.ToHourlySlices and
                    // passed to CDSTabular in a single call.
                    var timespans = Extenders.ToHourlySlices(item.Period.startDateTime, item.Period.endDateTime);
                    tabular.Process(timespans.ToArray());
                }
        }

        public int MaxBatchItems { get; set; } = 5;
        public int MaxThreads { get; set; } = 2;
        /// <summary>
        /// Only keeps the settings; org and period are not stored here.
        /// </summary>
        public void Start(CDSOrgItem org, AutoGRAPH.Extensions.IGlobalSettings settings, ReportTimeSpan periodUTC)
        {
            this.settings = settings;
        }
    }
}
