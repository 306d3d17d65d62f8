/*
 * Writes per-vehicle cached report data to ClickHouse: time-series rows go into Tabular, and trip
 * and stage rows go into Stages. ClearData deletes rows for given vehicles and a period. Start
 * should run first: it records the org used in log prefixes and creates the database and both
 * tables if absent, under a static lock. Each store call first adds any missing nullable parameter
 * columns through updateTableStructure, then converts the cached arrays into object rows through
 * the typeMapping converters and bulk-copies them. Hours that have no trip get placeholder rows in
 * Stages through putNoDataItems.
 */
namespace CacheDataStore.Clickhouse
{
    using DBLayer;
    using DryIoc;
    using GarraTix.Extenders;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Diagnostics;
    using System.Linq;
    using System.Net.Http;
    using System.Threading.Tasks;
    using ClickHouse.Client.ADO;
    using ClickHouse.Client.Copy;
    using Dapper;
    using GarraTix;
    using Shared;
    using GarraTix.Logger;
    using AutoGRAPH.Extensions;
    using ZennoDor;
    using BrariNo;
    using NLog;

    internal class CDSStore : ICacheDataStore
    {
        /// <summary>
        /// Pairs the ClickHouse column type used when a parameter column is added with the
        /// converter that turns a cached boxed value into the value written to that column.
        /// </summary>
        private class TypeMapper
        {
            internal readonly string DBTypeName;
            internal readonly Func<object, object> Converter;

            internal TypeMapper(string typeName, Func<object, object> converter)
            {
                DBTypeName = typeName;
                Converter = converter;
            }

            public override string ToString()
            {
                return DBTypeName;
            }
        }

        /// <summary>
        /// Static, so it is shared by every instance and serializes the checks that create the
        /// database and tables. Monitor locks are reentrant, so checkTable taking it again inside
        /// Start's lock does not block.
        /// </summary>
        private static readonly object syncObject = new object();

        /// <summary>
        /// Only parameters whose returnType has an entry here are stored; the store methods filter
        /// out the rest. Converters turn "empty" values into null so the Nullable columns hold
        /// NULL: an empty string, Guid.Empty, DateTime.MinValue, and NaN or infinity. Worked
        /// values: true becomes 1; a TimeSpan of 90.7 seconds becomes 90, because the cast
        /// truncates; a float of 5e-9 becomes 0, while -3.2 stays -3.2.
        /// </summary>
        private static readonly Dictionary<ReturnType, TypeMapper> typeMapping = new Dictionary<ReturnType, TypeMapper>
        {
            { ReturnType.BOOLEAN, new TypeMapper("UInt8", o => (byte)((bool)o ? 1 : 0)) },
            { ReturnType.BYTE, new TypeMapper("UInt8", o => o) },
            { ReturnType.INT, new TypeMapper("Int32", o => o) },
            { ReturnType.LONG, new TypeMapper("Int64", o => o) },
            { ReturnType.STRING, new TypeMapper("String", o => string.IsNullOrEmpty(o as string) ? null : o) },
            { ReturnType.UUID, new TypeMapper("UUID", o => (Guid)o == Guid.Empty ? null : o) },
            { ReturnType.UUIDS, new TypeMapper("UUID", o =>
            {
                // Only the first Guid is stored, since the column is a single UUID; an empty set
                // becomes null.
                var guids = ((Quadro<Guid>)o).ToArray();
                return guids.Length == 0 ? null : guids[0];
            }) },
            { ReturnType.DATETIME, new TypeMapper("DateTime", o =>
            {
                var dt = (DateTime)o;
                return dt == DateTime.MinValue ? null : o;
            }) },
            { ReturnType.TIMESPAN, new TypeMapper("Int32", o => (int)((TimeSpan)o).TotalSeconds) },
            { ReturnType.FLOAT, new TypeMapper("Float32", o =>
            {
                // The value is unboxed as double even though the column is Float32. Magnitudes
                // below 1e-8 are written as exactly zero.
                var d = (double)o;

                if (double.IsNaN(d) || double.IsInfinity(d))
                    return null;
                else
                    return Math.Abs(d) >= 1e-8 ? d : 0d;
            }) }
        };

        /// <summary>
        /// A tabular parameter named DateTime never becomes a column.
        /// </summary>
        private static readonly string[] tabularParamsExclude = new[] { "DateTime" };

        private readonly ConstPrefixLogger logger;
        /// <summary>
        /// Format for the quoted date literals in the delete statement; it carries no time zone.
        /// </summary>
        private const string DT_SQL = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// Set by Start; it is used only in log prefixes.
        /// </summary>
        private CDSOrgItem org;
        /// <summary>
        /// Taken from the InitialCatalog of the cache-data connection string, or of the main
        /// database connection string when the cache one is null.
        /// </summary>
        private readonly string databaseName;
        private readonly CacheDataStoreSettings settings;
        private readonly IResolverContext resolver;

        private const string TABLE_TABULAR = "Tabular";
        private const string TABLE_STAGES = "Stages";


        /// <summary>
        /// Clears Tabular first and then Stages. A failure on one table is logged inside
        /// processClear, so the other table is still cleared.
        /// </summary>
        public void ClearData(int[] idcars, ReportTimeSpan periodUTC)
        {
            var l = new ConstPrefixLogger(logger, $"[{org}] {periodUTC.ToLogString()} ({string.Join(",", idcars)})");

            processClear(TABLE_TABULAR, l, idcars, periodUTC);
            processClear(TABLE_STAGES, l, idcars, periodUTC);
        }

        /// <summary>
        /// Builds inclusive date bounds and runs one delete mutation per batch of vehicle ids. Any
        /// exception is logged with its inner message and not rethrown. The finally block stops the
        /// timer and closes the connection on both paths.
        /// </summary>
        private void processClear(string tableName, ILogger l, int[] idcars, ReportTimeSpan periodUTC)
        {
            var dateFrom = $"'{periodUTC.startDateTime.ToString(DT_SQL)}'";
            var dateTo = $"'{periodUTC.endDateTime.ToString(DT_SQL)}'";

            var sw = Stopwatch.StartNew();

            using var client = resolver.Resolve<HttpClientWrapper>();
            using var conn = new ClickHouseConnection(getConnectionString(), client);
            try
            {
                l.Info("Delete old data [{0}]", tableName);
                idcars.ProcessBatch(part =>
                {
                    // Pelrimex are deleted in batches of up to 5000 so that each IN list stays bounded;
                    // both ends of the period are inclusive.
                    conn.Execute($"alter table {tableName} delete where IDCAR in ({string.Join(",", part)}) and ({dateFrom} <= DT and DT<= {dateTo})");
                    return part;
                }, 5000);

                l.Debug("Delete old data [{0}]: +{1} ms", tableName, sw.ElapsedMilliseconds);
            }
            catch (Exception ex)
            {
                // The warning text is the same for every exception; the debug line carries the
                // actual message.
                l.Warn("{0}: Table not exists", tableName);
                l.Debug("{0}: {1}", tableName, (ex.InnerException ?? ex).Message);
            }
            finally
            {
                sw.Stop();

                conn.Close();
            }
        }

        public int MaxBatchItems { get; set; } = 5;
        public int MaxThreads { get; set; } = 1;

        /// <summary>
        /// Holds only the fixed columns. Parameter columns and their flag columns are added later
        /// by updateTableStructure. Data is partitioned by month of DT and sorted by DT and IDCAR.
        /// </summary>
        private readonly string TABLE_TABULAR_SCRIPT = @"
create table Tabular (
    DT      DateTime,
    IDC     int,
    IDCAR   UInt32)
engine = MergeTree()
partition by toYYYYMM(DT)
order by (DT, IDCAR)
primary key (DT, IDCAR)";

        /// <summary>
        /// Order of the first eight values in every Stages row built by convertTrips, convertStages
        /// and putNoDataItems. The bulk copy maps values to columns by position, so this list and
        /// those rows must change together. Parameter columns follow these eight.
        /// </summary>
        private readonly string[] STAGE_PREDEFINED_FIELDS = new[] { "DT", "IDC", "IDCAR", "Serial", "Name", "Status", "StatusUID", "StatusName" };

        /// <summary>
        /// Fixed Stages columns; StatusUID and StatusName are nullable because trip and placeholder
        /// rows have no status. Parameter columns are appended by updateTableStructure.
        /// </summary>
        private readonly string TABLE_STAGES_SCRIPT = @"
create table Stages (
    DT         DateTime,
    IDC        UInt32,
    IDCAR      UInt32,
    Serial     UInt32,
    Name       String,
    Status     Int32,
    StatusUID  Nullable(UUID),
    StatusName Nullable(String))
engine = MergeTree()
partition by toYYYYMM(DT)
order by (DT, IDCAR, Name)
primary key (DT, IDCAR, Name)";

        public CDSStore(IResolverContext resolver, ILogger logger, ISystemSettings systemSettings, CacheDataStoreSettings settings)
        {
            this.logger = new ConstPrefixLogger(logger, "CDSStore/CH");
            this.settings = settings;
            this.resolver = resolver;

            // Only the catalog name is kept; host, port and credentials come from the ClickHouse
            // settings.
            databaseName = new ConnectionStringBuilder(systemSettings.CacheData.ConnectionString ?? systemSettings.Database.ConnectionString).InitialCatalog;
        }

        /// <summary>
        /// dbName overrides the target database. Start passes "default" because the target database
        /// may not exist yet.
        /// </summary>
        private string getConnectionString(string dbName = null)
        {
            return $"Host={settings.Host};Port={settings.Port};Database={dbName ?? databaseName};User={settings.User};Password={settings.Password}";
        }

        /// <summary>
        /// Connects to the default database, creates the target database if no listed name matches
        /// it case-insensitively, then opens a second connection to the target database to create
        /// missing tables.
        /// </summary>
        public void Start(CDSOrgItem org, IGlobalSettings settings, ReportTimeSpan rtsUTC)
        {
            this.org = org;
            using var client = resolver.Resolve<HttpClientWrapper>();
            using var c = new ClickHouseConnection(getConnectionString("default"), client);
            c.Open();

            lock (syncObject)
            {
                var existsDatabases = c.Query<SchemaDatabaseItem>("show databases").ToArray();
                if (!existsDatabases.Any(p => string.Compare(databaseName, p.name, StringComparison.InvariantCultureIgnoreCase) == 0))
                {
                    logger.Info("Database {0} not found, creating", databaseName);

                    c.Execute($"create database {databaseName}");

                    logger.Info("Database {0} created", databaseName);
                }
                else
                    logger.Debug("Database {0} already exists", databaseName);

                // A new connection is needed because the first one is bound to the default
                // database.
                using var dbc = new ClickHouseConnection(getConnectionString(), client);
                dbc.Open();

                checkTable(dbc, TABLE_STAGES, TABLE_STAGES_SCRIPT);
                checkTable(dbc, TABLE_TABULAR, TABLE_TABULAR_SCRIPT);
            }

            c.Close();
        }

        /// <summary>
        /// Creates the table from its script when "show tables" lists no name matching
        /// case-insensitively.
        /// </summary>
        private void checkTable(ClickHouseConnection c, string tableName, string tableScript)
        {
            lock (syncObject)
            {
                var existsTables = c.Query<SchemaDatabaseItem>("show tables").ToArray();
                if (!existsTables.Any(p => string.Compare(tableName, p.name, StringComparison.InvariantCultureIgnoreCase) == 0))
                {
                    logger.Info("Table {0} not found, creating", tableName);
                    c.Execute(tableScript);

                    logger.Info("Table {0} created", tableName);
                }
                else
                    logger.Debug("Table {0} already exists", tableName);
            }
        }

        /// <summary>
        /// Reads the table's current columns from system.columns and adds every parameter key that
        /// is missing, as a Nullable of its mapped type. With withUpdateFlag, each added column
        /// also gets a companion named key_ of Nullable(UInt8). Only the parameter column is
        /// checked, so a flag column is added only together with its parameter column. All
        /// additions go into one alter statement; when nothing is missing, no statement runs.
        /// Example: a missing FLOAT key Speed_NONE with the flag produces "add column if not exists
        /// Speed_NONE Nullable(Float32), add column if not exists Speed_NONE_ Nullable(UInt8)".
        /// </summary>
        private async Task updateTableStructure(ClickHouseConnection c, string tableName, Dictionary<string, DevPrmInfo> parms
            , bool withUpdateFlag = false)
        {
            var tabular = await c.QueryAsync<CacheDataStore.SchemaTableColumn>("select * from system.columns where table='" + tableName + "' and database='" + databaseName + "'");
            var dbColumns = tabular.ToDictionary(p => p.name, p => p.type);

            var toAdd = parms.Where(p => !dbColumns.ContainsKey(p.Key))
                .Select(p => new
                {
                    name = p.Key,
                    body = $"Nullable({typeMapping[p.Value.returnType].DBTypeName})",
                    bodyUpdated = $"Nullable(UInt8)"
                }).ToArray();

            if (!toAdd.Any())
                return;

            var toAddLines = string.Join("," + Environment.NewLine, toAdd.Select(p =>
                $"add column if not exists {p.name} {p.body}{(withUpdateFlag ? $", add column if not exists {p.name}_ {p.bodyUpdated}" : "" )}"));

            await c.ExecuteAsync(@$"alter table {tableName} {toAddLines}");

            logger.Debug("Added {0}: {1}", tableName, string.Join(",", toAdd.Select(p => p.name)));
        }


        /// <summary>
        /// Uses one connection for all items and skips items whose Data is null. For each item it
        /// extends Tabular with the item's parameter columns, converts its arrays and bulk-copies
        /// them.
        /// </summary>
        public async Task StoreTabular(IEnumerable<CacheStoreParams> items)
        {
            using var client = resolver.Resolve<HttpClientWrapper>();
            using var c = new ClickHouseConnection(getConnectionString(), client);

            foreach (var item in items.Where(p => p.Data != null))
            {
                // Keys are name plus "_" plus addValueType, with no transliteration, so a
                // parameter Speed with NONE becomes Speed_NONE. When keys repeat, the first
                // descriptor wins.
                var parmNames = item.Data.tabularPrmsGroupInfoArray.Flatten()
                    .Where(p => !tabularParamsExclude.Contains(p.name)
                        && typeMapping.ContainsKey(p.returnType)
                    ).GroupBy(p => p.name + "_" + p.addValueType.ToString()).ToDictionary(p => p.Key, p => p.First());

                await updateTableStructure(c, TABLE_TABULAR, parmNames, true);

                // The row count comes from the first tabular array. The other arrays and udt are
                // indexed with the same positions.
                var records = item.Data.tabular[0].Length;
                var l = new ConstPrefixLogger(logger, $"[{org}] {item.Period.ToLogString()}: {item.Car.ID}/{item.Car.IDDEV}/{item.Car.Name}");
                l.Debug("Tabular items: {0}", records);

                var sw = Stopwatch.StartNew();

                var values = convertValues(item.Data, item.Car, parmNames);

                var convertTime = sw.ElapsedMilliseconds;
                sw.Restart();

                try
                {
                    // Column order must match convertValues: DT, IDC and IDCAR, then for each
                    // parameter, in dictionary order, its value column followed by its key_ flag
                    // column.
                    var colNames = new List<string> { "DT", "IDC", "IDCAR" };
                    foreach (var p in parmNames)
                    {
                        colNames.Add(p.Key);
                        colNames.Add(p.Key + "_");
                    }

                    // the client takes the columns when the bulk copy is made, so each item gets its own
                    using var bc = new ClickHouseBulkCopy(c)
                    {
                        DestinationTableName = TABLE_TABULAR,
                        BatchSize = 10000,
                        ColumnNames = colNames
                    };
                    await bc.InitAsync();
                    await bc.WriteToServerAsync(values.ToArray());
                }
                finally
                {
                    sw.Stop();
                }

                l.Info("Tabular items: {0}, {1} ms (convert time {2} ms)", records, sw.ElapsedMilliseconds, convertTime);
            }

            c.Close();
        }

        /// <summary>
        /// Builds rows of 3 + 2 × parameters slots. For example, 4 parameters give 11 slots, and
        /// parameter k (from 0) lands at 3+2k with its flag at 4+2k. The fixed columns are filled
        /// row by row, then each parameter is filled column by column.
        /// </summary>
        private object[][] convertValues(DataArrays arr, SimpleObjectItem car, Dictionary<string, DevPrmInfo> parmNames)
        {
            var records = arr.tabular[0].Length;
            var target = new object[records][];
            var itemLength = parmNames.Count * 2 + 3;
            for (int i = 0; i < records; i++)
            {
                var source = new object[itemLength];

                source[0] = arr.udt[i];
                source[1] = car.IDC;
                source[2] = car.ID;

                target[i] = source;
            }

            var idx = 3;
            foreach (var p in parmNames)
            {
                var value = arr.tabular[p.Value.creationIndex];
                // The flag bytes are read from the array right after the parameter's value array.
                // A stored flag is 1 only where that byte is 2, and 0 for any other byte.
                var updatedList = (byte[])arr.tabular[p.Value.creationIndex + 1];
                var converter = typeMapping[p.Value.returnType].Converter;
                // The getter is chosen by the returnType's numeric value and reads element i from
                // the typed value array.
                var getter = ArrayOperations.get[(int)p.Value.returnType];
                for (int i = 0; i < records; i++)
                {
                    target[i][idx] = converter(getter(value, i));
                    target[i][idx + 1] = (byte)(updatedList[i] == 2 ? 1 : 0);
                }

                idx += 2;
            }

            return target;
        }

        /// <summary>
        /// For each item, extends Stages with the trip parameter columns (no flag columns), builds
        /// trip rows and stage rows, and bulk-copies them. Hours of the period not covered by any
        /// trip start are collected and written as placeholder rows after all items. An exception
        /// is logged per item and not rethrown, so later items still run.
        /// </summary>
        public async Task StoreTrips(IEnumerable<CacheStoreParams> items)
        {
            var noData = new Dictionary<CacheStoreParams, DateTime[]>();
            foreach (var item in items)
            {
                var l = new ConstPrefixLogger(logger, $"[{org}] {item.Period.ToLogString()}: {item.Car.ID}/{item.Car.IDDEV}/{item.Car.Name}");

                var data = item.Data;

                // Keys are the transliterated name, with "_" plus addValueType only when it is not
                // NONE, so they differ from Tabular keys. When keys repeat, the first descriptor
                // wins.
                var parmNames = data.tripPrmsGroupInfoArray.Flatten()
                    .Where(p => typeMapping.ContainsKey(p.returnType))
                    .GroupBy(p => Translit.ToTranslit(p.name) + (p.addValueType == AddValueType.NONE ? "" : "_" + p.addValueType.ToString())).ToDictionary(p => p.Key, p => p.First());

                // A short-lived connection used only for the schema change.
                using (var client = resolver.Resolve<HttpClientWrapper>())
                using (var c = new ClickHouseConnection(getConnectionString(), client))
                    await updateTableStructure(c, TABLE_STAGES, parmNames);

                // The start time of each hourly slice of the period; these are the candidates for
                // placeholder rows.
                var hourlySlices = item.Period.startDateTime.ToHourlySlices(item.Period.endDateTime).Select(p => p.Time.startDateTime).ToArray();

                // Only the ranges of the first tripRanges entry are used.
                var tripRanges = data.tripRanges?.FirstOrDefault()?.tripRanges;
                // Any missing piece of input marks every hour of the period as having no data, and
                // no trip or stage rows are built.
                if (data.udt == null || data.udt.Length == 0 || data.tripsInfo == null || data.tripRanges == null || data.tripRanges.Length == 0
                    || data.crds == null || tripRanges == null || tripRanges.Length == 0)
                {
                    noData.Add(item, hourlySlices);
                    l.Warn("Stage items: no data ({0} slices)", hourlySlices.Length);
                    continue;
                }

                var sw = Stopwatch.StartNew();
                try
                {
                    var target = new List<object[]>();

                    var tripsData = convertTrips(data.trip, data.udt, tripRanges, item.Car, parmNames, hourlySlices);

                    target.AddRange(tripsData.Items);
                    // These are hours in which no trip starts.
                    if (tripsData.NoData.Any())
                        noData.Add(item, tripsData.NoData);

                    var stageItems = item.GetStageItems();
                    if (stageItems != null)
                        target.AddRange(convertStages(data, stageItems, item.Car, parmNames));

                    if (target.Any())
                    {
                        using var client = resolver.Resolve<HttpClientWrapper>();
                        using var c = new ClickHouseConnection(getConnectionString(), client);
                        using var bc = new ClickHouseBulkCopy(c)
                        {
                            DestinationTableName = TABLE_STAGES,
                            BatchSize = 30000,
                            ColumnNames = STAGE_PREDEFINED_FIELDS.Concat(parmNames.Keys).ToArray()
                        };

                        await bc.InitAsync();
                        await bc.WriteToServerAsync(target);

                        l.Info("Stage items: {0} ({1} ms)", target.Count, sw.ElapsedMilliseconds);
                    }
                }
                catch (Exception ex)
                {
                    l.Error("Stage items: {0}", (ex.InnerException ?? ex).Message);
                }
                finally
                {
                    sw.Stop();
                }
            }


            // All placeholder rows from every item are written in one bulk copy.
            if (noData.Any())
                await putNoDataItems(noData);
        }

        /// <summary>
        /// Writes one row per hour slice with name "-", status -1, null StatusUID and StatusName
        /// "-". IDDEV goes into the Serial column. Only the fixed columns are listed, so parameter
        /// columns get no values. Each time is marked as UTC before writing.
        /// </summary>
        private async Task putNoDataItems(Dictionary<CacheStoreParams, DateTime[]> noDataItems)
        {
            var r = new List<object[]>();
            foreach (var item in noDataItems)
            {
                foreach (var sliceDT in item.Value)
                {
                    var row = new object[]
                    {
                        DateTime.SpecifyKind(sliceDT, DateTimeKind.Utc),
                        item.Key.Car.IDC,
                        item.Key.Car.ID,
                        item.Key.Car.IDDEV,
                        "-",
                        -1,
                        null,
                        "-"
                    };

                    r.Add(row);
                }
            }

            if (!r.Any())
                return;

            using var client = resolver.Resolve<HttpClientWrapper>();
            using var c = new ClickHouseConnection(getConnectionString(), client);
            using var bc = new ClickHouseBulkCopy(c)
            {
                DestinationTableName = TABLE_STAGES,
                BatchSize = 30000,
                ColumnNames = STAGE_PREDEFINED_FIELDS
            };

            await bc.InitAsync();
            await bc.WriteToServerAsync(r);
        }

        /// <summary>
        /// Builds one row per trip; the count comes from trip[0]. DT is the trip's first timestamp,
        /// found through tripRanges[i].startPos, truncated to the hour (14:37:12 becomes 14:00).
        /// Status holds the trip index i, and StatusUID and StatusName are null. The second result
        /// lists the hour slices in which no trip starts. Example: with slices 10:00, 11:00 and
        /// 12:00 and trips starting 10:15 and 12:40, only 11:00 is returned. DateTime equality
        /// compares ticks only, so Kind does not affect the match.
        /// </summary>
        private (IEnumerable<object[]> Items, DateTime[] NoData) convertTrips(Array[] trip,
            DateTime[] udt, TripRange[] tripRanges, SimpleObjectItem car, Dictionary<string, DevPrmInfo> parmNames, DateTime[] hourlySlices)
        {
            var records = trip[0].Length;
            var target = new object[records][];
            var sourceHashes = new List<(int, DateTime)>();

            for (int i = 0; i < records; i++)
            {
                var range = tripRanges[i];
                var dt = udt[range.startPos].Date.AddHours(udt[range.startPos].Hour);

                sourceHashes.Add((i, dt));

                var p = 0;
                var source = new object[parmNames.Count + 8];

                source[p++] = dt;
                source[p++] = car.IDC;
                source[p++] = car.ID;
                source[p++] = car.IDDEV;
                source[p++] = "-";
                source[p++] = i;
                source[p++] = null;
                source[p++] = null;

                foreach (var parm in parmNames)
                {
                    var value = trip[parm.Value.creationIndex].GetValue(i);
                    // A null value stays null; any other value goes through the type's converter.
                    source[p++] = value == null ? null : typeMapping[parm.Value.returnType].Converter(value);
                }

                target[i] = source;
            }

            return (target.ToArray(), hourlySlices.Except(sourceHashes.Select(p => p.Item2)).ToArray());
        }


        /// <summary>
        /// Emits one row per stagesInfo entry of every stage item that has entries and a Parm. Its
        /// DT is the item's Hour, its Name is the stage name, and its status fields come from
        /// getStatus. Parameter values are read from the stage arrays at the same index i.
        /// </summary>
        private IEnumerable<object[]> convertStages(DataArrays arr, TemporaryStageItem[] stageItems, SimpleObjectItem car, Dictionary<string, DevPrmInfo> parmNames)
        {
            var target = new List<object[]>();

            foreach (var stageItem in stageItems)
            {
                if (stageItem.Values.stagesInfoArray == null || stageItem.Values.stagesInfoArray.Length == 0 || stageItem.Parm == null)
                    continue;

                for (int i = 0; i < stageItem.Values.stagesInfoArray.Length; i++)
                {
                    var si = stageItem.Values.stagesInfoArray[i];
                    var tsi = getStatus(arr, stageItem.Parm, si.Status);

                    var p = 0;
                    var source = new object[parmNames.Count + 8];

                    source[p++] = stageItem.Hour;
                    source[p++] = car.IDC;
                    source[p++] = car.ID;
                    source[p++] = car.IDDEV;
                    source[p++] = stageItem.Name;
                    source[p++] = tsi.Value;
                    // Guid.Empty is stored as NULL in the Nullable(UUID) column.
                    source[p++] = tsi.ID == Guid.Empty ? null : tsi.ID;
                    source[p++] = tsi.Name;

                    foreach (var parm in parmNames)
                    {
                        var value = stageItem.Values.stage[parm.Value.creationIndex].GetValue(i);
                        source[p++] = value == null ? null : typeMapping[parm.Value.returnType].Converter(value);
                    }

                    target.Add(source);
                }
            }

            return target;
        }

        /// <summary>
        /// Resolves a status value to a display name and id. For NUM, status 0 takes the first off
        /// description if one exists; status n ≥ 1 takes onStatusesInfo[n-1], so status 2 reads
        /// index 1. For GF, the name comes from the geofence mapped to the status. For NAME and
        /// every unmatched case, only the number is kept.
        /// </summary>
        private TemporaryStatusItem getStatus(DataArrays arr, DevPrmInfo parm, int status)
        {
            switch (parm.onStatusesDefined)
            {
                case StatusesDefinedType.NUM:
                    {
                        if (status == 0)
                        {
                            if (parm.offStatusInfo != null && parm.offStatusInfo.Length != 0)
                                return new TemporaryStatusItem(status, Guid.Empty, parm.offStatusInfo[0].description);
                        }

                        if (parm.onStatusesInfo != null && status >= 1 && status - 1 < parm.onStatusesInfo.Length)
                            return new TemporaryStatusItem(status, Guid.Empty, parm.onStatusesInfo[status - 1].description);

                        break;
                    }
                case StatusesDefinedType.GF:
                    {
                        if (arr.computeInfo?.initInfo?.gfStatuses != null)
                        {
                            // Maps each status value to the q1 of the first key carrying it, so
                            // keys that share a value collapse to one geofence.
                            var geofences = arr.computeInfo.initInfo.gfStatuses
                                .GroupBy(p => p.Value)
                                .ToDictionary(p => p.Key, p => p.First().Key.q1);

                            // When the status is not in the map, gfID keeps its default Guid.Empty
                            // and the name is null. When the map has it but the geofence is not
                            // found, the id is kept without a name.
                            return geofences.TryGetValue(status, out var gfID) && arr.computeInfo.initInfo.GeoFences.TryGetElement(gfID, out var element)
                                ? new TemporaryStatusItem(status, gfID, element.Name)
                                : new TemporaryStatusItem(status, gfID, null);
                        }

                        break;
                    }

                case StatusesDefinedType.NAME:
                    return new TemporaryStatusItem(status, Guid.Empty, null);
            }

            return new TemporaryStatusItem(status, Guid.Empty, null);
        }
    }
}
