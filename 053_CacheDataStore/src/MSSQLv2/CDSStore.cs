/*
 * Writes per-trip and per-stage cache rows for vehicles into a SQL Server table named Stages, and
 * deletes them by car and time range. Start must run first: it records the organisation used in
 * log prefixes and creates the table when sys.tables lacks it. StoreTrips then handles each item
 * in turn. It adds a column for each mappable parameter, fills a DataTable through buildDataTable,
 * convertTrips and convertStages, and bulk-copies it. Hours with no trip are collected and written
 * as placeholder rows at the end. Table checks, column additions and deletes all take one static
 * lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Threading.Tasks;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.Logger;
using AutoGRAPH.Extensions;
using Dapper;
using DBLayer;
using DryIoc;
using Microsoft.Data.SqlClient;
using Shared;
using BrariNo;

namespace CacheDataStore.MSSQLv2 {
    class CDSStore : ICacheDataStore {
        readonly IResolverContext resolver;
        readonly NLog.ILogger logger;

        /// <summary>
        /// Set by Start and used only in log prefixes, so it is null in those prefixes until Start
        /// has run.
        /// </summary>
        CDSOrgItem org;

        readonly string databaseName;

        /// <summary>
        /// Built by the constructor; only the catalog name comes from the system settings, while
        /// host, port and credentials come from the cache settings.
        /// </summary>
        readonly string connectionString;

        /// <summary>
        /// Pairs the SQL type used when a parameter column is added with a converter that turns a
        /// raw parameter value into the stored value.
        /// </summary>
        struct TypeMapper {
            internal readonly string DBTypeName;
            internal readonly Func<object, object> Converter;

            internal TypeMapper(string typeName, Func<object, object> converter) {
                this.DBTypeName = typeName;
                this.Converter = converter;
            }

            public override string ToString() {
                return this.DBTypeName;
            }
        }

        /// <summary>
        /// Only return types listed here become columns, because StoreTrips drops parameters of
        /// other types. Converters store "empty" values as null: empty strings, Guid.Empty,
        /// DateTime.MinValue, NaN or infinity, and a GEO_GROUP with no members. A GEO_GROUP keeps
        /// only its first member, and PERIOD is truncated to whole seconds, so 90.7 s becomes 90.
        /// </summary>
        static readonly Dictionary<ReturnType, TypeMapper> typeMapping = new Dictionary<ReturnType, TypeMapper>() {
			[ReturnType.BOOLEAN]     = new TypeMapper("bit",              o => ((bool)o) ? 1 : 0 ),
			[ReturnType.BYTE]        = new TypeMapper("tinyint",          o => o),
			[ReturnType.INTEGER]     = new TypeMapper("int",              o => o),
			[ReturnType.LONG]        = new TypeMapper("bigint",           o => o),
			[ReturnType.STRING]      = new TypeMapper("nvarchar(128)",    o => string.IsNullOrEmpty(o as string) ? null : o as string),
			[ReturnType.GEO_ELEMENT] = new TypeMapper("uniqueidentifier", o => ((Guid)o) == Guid.Empty ? (Guid?)null : ((Guid)o)),
			[ReturnType.GEO_GROUP]   = new TypeMapper("uniqueidentifier", o => { var arr = ((Quadro<Guid>)o).ToArray(); return arr.Length == 0 ? (Guid?)null : arr[0]; } ),
			[ReturnType.TIME]        = new TypeMapper("datetime",         o => { var val = (DateTime)o; return val == DateTime.MinValue ? (DateTime?)null : val; } ),
			[ReturnType.PERIOD]      = new TypeMapper("int",              o => (int)((TimeSpan)o).TotalSeconds),
			[ReturnType.NUMERIC]     = new TypeMapper("numeric(18,6)",    o => { var d = (double)o; return (double.IsNaN(d) || double.IsInfinity(d)) ? (double?)null : d; } ),
		};

		/// <summary>
		/// Static, so every instance in the process shares it; schema changes and deletes from
		/// different stores run one at a time.
		/// </summary>
		static readonly object syncObject = new object();

		/// <summary>
		/// Deletes Stages rows of the given cars whose DT lies in the period, under the shared
		/// lock. Each batch statement gets a 300-second timeout.
		/// </summary>
		public void ClearData(int[] idcars, ReportTimeSpan periodUTC) {
			var logger = new ConstPrefixLogger(this.logger, $"[{org}] {periodUTC.ToLogString()} ({string.Join(",", idcars)})");
			var sw = Stopwatch.StartNew();
			// The bounds are written into the SQL text as quoted literals in the DT_SQL format
			// rather than passed as parameters.
			var dateFrom = "'" + periodUTC.startDateTime.ToString(DT_SQL) + "'";
			var dateTo = "'" + periodUTC.endDateTime.ToString(DT_SQL) + "'";
			lock (syncObject)
				using (var c = new SqlConnection(connectionString)) {
					try {
						logger.Info($"Delete old data [stages]");
						// Car pelrimex go into the IN list 5000 at a time to keep each statement small.
						// Both ends of the DT range are inclusive.
						idcars.ProcessBatch(part => {
							c.Execute($"delete from Stages where IDCAR in ({string.Join(",", part)}) and ({dateFrom} <= DT and DT<= {dateTo})", null, null, 300, null);
							return part;
						}, 5000);

						logger.Debug($"Delete old data [stages]: {sw.ElapsedMilliseconds} ms");
					} finally {
						sw.Stop();
						c.Close();
					}

				}
		}

		public int MaxBatchItems { get; set; } = 5;
		public int MaxThreads { get; set; } = 3;

		/// <summary>
		/// The catalog comes from the cache-data connection string, or from the main database
		/// string when that one is null.
		/// </summary>
		public CDSStore(IResolverContext resolver, ISystemSettings systemSettings, NLog.ILogger logger, CacheDataStoreSettings settings) {
			this.resolver = resolver;
			this.logger = logger;
			databaseName = new ConnectionStringBuilder(systemSettings.CacheData.ConnectionString ?? systemSettings.Database.ConnectionString).InitialCatalog;
			connectionString = $"Data Source={settings.Host},{settings.Port};Initial Catalog={databaseName};User ID={settings.User};Password={settings.Password};Integrated Security=False;Persist Security Info=True";
		}


		public async Task StoreTabular(IEnumerable<CacheStoreParams> items) { }

		/// <summary>
		/// Unseparated date form used for the literals that ClearData writes into its SQL.
		/// </summary>
		const string DT_SQL = "yyyyMMdd HH:mm:ss";

		const string TABLE_STAGES = "Stages";


		/// <summary>
		/// Holds only the fixed columns; parameter columns are appended later by
		/// updateTableStructure. The index leads with IDCAR and DT, the same columns ClearData
		/// filters on.
		/// </summary>
		readonly string TABLE_STAGES_SCRIPT = @"
create table Stages (
    ID         int not null identity primary key,
    DT         DateTime not null,
    IDC        int not null,
    IDCAR      int not null,
    Serial     int not null,
    Name       nvarchar(24) not null,
    Status     int,
    StatusUID  uniqueidentifier,
    StatusName nvarchar(128))

create index IX_Stages on Stages(IDCAR,DT,Name)";

		/// <summary>
		/// Must run before ClearData or StoreTrips, so that org is set and the Stages table exists.
		/// </summary>
		public void Start(CDSOrgItem org, IGlobalSettings settings, ReportTimeSpan periodUTC) {
			this.org = org;
			lock (syncObject)
				using (var c = new SqlConnection(connectionString)) {
					c.Open();

					checkTable(c, TABLE_STAGES, TABLE_STAGES_SCRIPT);

					c.Close();
				}
		}

		/// <summary>
		/// Creates the table from the script when sys.tables has no table of that name, then tries
		/// page compression. A compression failure is only logged as a warning, and the
		/// uncompressed table is used. The lock is re-entrant, so the call from Start, which
		/// already holds it, does not block.
		/// </summary>
		void checkTable(IDbConnection c, string tableName, string tableScript) {
			lock (syncObject) {
				var table = c.Query<SchemaDatabaseItem>("select name from sys.tables where name=@Name", new { Name = tableName }).FirstOrDefault();
				if (table == null) {
					logger.Info("Table {0} not found, creating", tableName);
					c.Execute(tableScript);
					try {

						c.Execute($"alter table {tableName} rebuild partition = ALL with (data_compression = PAGE)");
					} catch (Exception e) {
						logger.Warn("Database does not support compression, cached data will take up significantly more space ({0})", e.Message);
					}
					logger.Info("Table {0} created", tableName);
				} else {
					logger.Debug("Table {0} already exists", tableName);
				}
			}
		}
		/// <summary>
		/// Reads the table's current columns and adds one for each parameter key not yet present,
		/// typed from typeMapping. Existing columns are never changed or dropped. Names are
		/// bracket-quoted with any ] doubled, and all the ALTER statements go to the server as one
		/// batch.
		/// </summary>
		void updateTableStructure(IDbConnection c, string tableName, Dictionary<string, DevPrmInfo> parms, bool withUpdateFlag = false) {
			lock (syncObject) {
				var dbColumns = c.Query<SchemaTableColumn>(@"
select	sc.name, type = st.name
from	sys.columns sc
join	sys.types st on st.user_type_id = sc.user_type_id
where	sc.object_id = object_id(@Name)"
						, new { Name = tableName }).ToDictionary(p => p.name, p => p.type);
				var toAdd = parms.Where(p => !dbColumns.ContainsKey(p.Key)).Select(p => new { name = p.Key, body = typeMapping[p.Value.returnType].DBTypeName, bodyUpdated = "bit" }).ToArray();
				// When nothing is missing, no statement is sent.
				if (!toAdd.Any()) return;
				var upd = string.Join(Environment.NewLine, toAdd.Select(p =>
					$"alter table {tableName} add [{p.name.Replace("]", "]]")}] {p.body}" + (withUpdateFlag ? Environment.NewLine + $"alter table {tableName} [{p.name.Replace("]", "]]")}_] {p.bodyUpdated}" : "")
				));
				c.Execute(upd);
			}
		}

		public async Task StoreTrips(IEnumerable<CacheStoreParams> items) {
			using (var c = new SqlConnection(connectionString)) {
				c.Open();

				// Maps each item to the hour starts that received no trip row; these become
				// placeholder rows after the loop.
				var noData = new Dictionary<CacheStoreParams, DateTime[]>();
				foreach (var item in items) {
					var logger = new ConstPrefixLogger(this.logger, $"[{org}] {item.Period.ToLogString()}: {item.Car.ID}/{item.Car.IDDEV}/{item.Car.Name}");
					var data = item.Data;

					var parms = data.tripPrmsGroupInfoArray.Flatten();
					// Start time of each hourly slice of the item's period; these are the hours
					// checked for coverage by trips.
					var hourlySlices = item.Period.startDateTime.ToHourlySlices(item.Period.endDateTime).Select(p => p.Time.startDateTime).ToArray();
					var trip = data.trip;
					var udt = data.udt;
					var tripInfo = data.tripsInfo;
					var tripRanges = data.tripRanges?.FirstOrDefault()?.tripRanges;
					var crds = data.crds;
					// If any required array is missing or empty, every hour of the item counts as
					// having no data and no trip or stage rows are built for it.
					if (udt == null || udt.Length == 0 || tripInfo == null || data.tripRanges == null || data.tripRanges.Length == 0 || crds == null || tripRanges == null || tripRanges.Length == 0) {
						noData.Add(item, hourlySlices);
						logger.Warn($"Stage items: no data ({hourlySlices.Length} slices)");
					}
					else {
						// The column name is the transliterated parameter name plus "_" and the
						// add-value type, unless that type is none. Parameters that yield the same
						// name collapse to the first one, so two parameters that both
						// transliterate to Speed with type none give a single Speed column.
						var parmNames = parms.Where(p => typeMapping.ContainsKey(p.returnType)).GroupBy(p => p.name.ToTranslit() + (p.addValueType == AddValueType.none ? "" : "_" + p.addValueType.ToString())).ToDictionary(p => p.Key, p => p.First());
						// The table is widened before the DataTable is built, so every DataTable
						// column has a matching server column when the bulk copy runs.
						updateTableStructure(c, TABLE_STAGES, parmNames);
						var dt = buildDataTable(parmNames);
						var noDataItems = convertTrips(dt, trip, udt, tripRanges, item.Car, parmNames, hourlySlices);
						if (noDataItems.Any()) noData.Add(item, noDataItems);
						var stageItems = item.GetStageItems();
						if (stageItems != null) convertStages(dt, data, stageItems, item.Car, parmNames);
						if (dt.Rows.Count > 0) {
							// Each item gets its own DataTable and bulk copy, because its
							// parameter columns can differ from other items'.
							await putToDB(dt, logger, "Trip/Stages");
						}
					}
				}

				if (noData.Any()) {
					// All placeholder rows from every item go out in one bulk copy that carries
					// only the fixed columns.
					var dtNoData = convertNoDataItems(noData);
					if (dtNoData.Rows.Count > 0) await putToDB(dtNoData, new ConstPrefixLogger(logger, $"[{org}]"), $"Trip/Stages/NoData");
				}

				c.Close();
			}
		}

		/// <summary>
		/// Renders the table as tab-separated text: a header line of column names, then one line
		/// per row with null values shown as NULL.
		/// </summary>
		string dumpTable(DataTable dt) {
			var sb = new StringBuilder();
			sb.AppendLine(string.Join("\t", dt.Columns.OfType<DataColumn>().Select(p => p.ColumnName)));
			foreach (DataRow row in dt.Rows.OfType<DataRow>()) sb.AppendLine(string.Join("\t", row.ItemArray.Select(p => p == null ? "NULL" : p.ToString())));
			return sb.ToString();
		}

		/// <summary>
		/// Uses its own connection from connectionString and maps each DataTable column to the
		/// Stages column of the same name. Errors are logged with the inner exception's message,
		/// when there is one, and are not rethrown, so StoreTrips goes on with the next item.
		/// </summary>
		async Task putToDB(DataTable dt, NLog.ILogger logger, string prefix) {
			var sw = Stopwatch.StartNew();
			try {
				logger.Debug("{0}: {1} rows(s)", prefix, dt.Rows.Count);
				using (var bc = new SqlBulkCopy(connectionString, SqlBulkCopyOptions.KeepIdentity) { DestinationTableName = TABLE_STAGES }) {
					foreach (var col in dt.Columns.OfType<DataColumn>()) bc.ColumnMappings.Add(col.ColumnName, col.ColumnName);
					bc.BulkCopyTimeout = 300;
					await bc.WriteToServerAsync(dt);
				}
				logger.Info("{0}: {1} row(s), {2} ms", prefix, dt.Rows.Count, sw.ElapsedMilliseconds);
			} catch (Exception e) {
				e = e.InnerException ?? e;
				logger.Error("{0}: Can't process: {1}", prefix, e.Message);
			} finally {
				sw.Stop();
			}
		}

		/// <summary>
		/// Adds one placeholder row per missing hour, with DT marked as UTC. Values are positional
		/// in buildDataTable's column order: Serial gets the device ID, Name "-", Status -1,
		/// StatusUID null and StatusName "-".
		/// </summary>
		DataTable convertNoDataItems(Dictionary<CacheStoreParams, DateTime[]> noDataItems) {
			var res = buildDataTable(null);
			foreach (var kv in noDataItems) {
				foreach (var dt in kv.Value) {
					var arr = new object[] {
						DateTime.SpecifyKind(dt, DateTimeKind.Utc),
						kv.Key.Car.IDC,
						kv.Key.Car.ID,
						kv.Key.Car.IDDEV,
						"-",
						-1,
						null,
						"-"
						};
					res.Rows.Add(arr);
				}
			}

			return res;
		}

		/// <summary>
		/// Creates eight fixed columns in the order DT, IDC, IDCAR, Serial, Name, Status,
		/// StatusUID, StatusName, then one nullable column per parameter. The row arrays built
		/// elsewhere depend on this order. With null parmNames only the fixed columns exist. The
		/// supported types match typeMapping's keys, so parameters filtered by StoreTrips never
		/// reach the throw.
		/// </summary>
		DataTable buildDataTable(Dictionary<string, DevPrmInfo> parmNames) {
			var dt = new DataTable();
			dt.Columns.Add(new DataColumn("DT", typeof(DateTime)) { AllowDBNull = false });
			dt.Columns.Add(new DataColumn("IDC", typeof(int)) { AllowDBNull = false });
			dt.Columns.Add(new DataColumn("IDCAR", typeof(int)) { AllowDBNull = false });
			dt.Columns.Add(new DataColumn("Serial", typeof(int)) { AllowDBNull = false });
			dt.Columns.Add(new DataColumn("Name", typeof(string)) { AllowDBNull = false });
			dt.Columns.Add(new DataColumn("Status", typeof(string)) { AllowDBNull = true });
			dt.Columns.Add(new DataColumn("StatusUID", typeof(Guid)) { AllowDBNull = true });
			dt.Columns.Add(new DataColumn("StatusName", typeof(string)) { AllowDBNull = true });
			if (parmNames != null)
				foreach (var p in parmNames)
					dt.Columns.Add(new DataColumn(p.Key,
						p.Value.returnType == ReturnType.BOOLEAN ? typeof(bool) :
						p.Value.returnType == ReturnType.BYTE ? typeof(byte) :
						p.Value.returnType == ReturnType.NUMERIC ? typeof(double) :
						p.Value.returnType == ReturnType.GEO_ELEMENT ? typeof(Guid) :
						p.Value.returnType == ReturnType.GEO_GROUP ? typeof(Guid) :
						p.Value.returnType == ReturnType.INTEGER ? typeof(int) :
						p.Value.returnType == ReturnType.LONG ? typeof(long) :
						p.Value.returnType == ReturnType.STRING ? typeof(string) :
						p.Value.returnType == ReturnType.TIME ? typeof(DateTime) :
						p.Value.returnType == ReturnType.PERIOD ? typeof(int) :
						throw new NotSupportedException("Type " + p.Value.returnType + " not supported")
					) { AllowDBNull = true });

			return dt;
		}

		/// <summary>
		/// Adds one row per trip, dated to the hour containing the trip's first point. Status holds
		/// the trip index, and parameter values are read from trip[creationIndex] at that index.
		/// The trip count comes from the length of trip[0]. The method returns the hourly slices in
		/// which no trip starts, or all of them when there are no trips.
		/// </summary>
		DateTime[] convertTrips(DataTable dtTarget, Array[] trip, DateTime[] udt, TripRange[] tripRanges, SimpleObjectItem car, Dictionary<string, DevPrmInfo> parmNames, DateTime[] hourlySlices) {
			var trips = trip[0].Length;
			if (trips == 0) return hourlySlices;
			var dt = new List<DateTime>();
			for (var index = 0; index < trips; index++) {
				var range = tripRanges[index];
				// Keeps the date and hour and drops minutes and seconds: a first point at 10:47:12
				// gives 10:00 of the same day.
				var t = udt[range.startPos].Date.AddHours(udt[range.startPos].Hour);
				dt.Add(t);
				var list = new List<object>(parmNames.Count + 8) {
					t,
					car.IDC,
					car.ID,
					car.IDDEV,
					"-",
					index,
					null,
					null
				};
				foreach (var p in parmNames) {
					var v = trip[p.Value.creationIndex].GetValue(index);
					list.Add(v == null ? null : typeMapping[p.Value.returnType].Converter(v));
				}

				dtTarget.Rows.Add(list.ToArray());
			}

			// Except compares exact DateTime values and also removes duplicates from the result.
			return hourlySlices.Except(dt).ToArray();
		}

		/// <summary>
		/// Skips stage items that have no stage info or no parameter. Each stage becomes a row at
		/// the item's hour, with its status resolved by getStatus and its parameter values read
		/// from the stage arrays at the stage index.
		/// </summary>
		void convertStages(DataTable dtTarget, DataArrays arr, TemporaryStageItem[] stageItems, SimpleObjectItem car, Dictionary<string, DevPrmInfo> parmNames) {
			foreach (var si in stageItems) {
				if (si.Values.stagesInfoArray == null || si.Values.stagesInfoArray.Length == 0 || si.Parm == null) continue;
				for (var i = 0; i < si.Values.stagesInfoArray.Length; i++) {
					var stage = si.Values.stagesInfoArray[i];
					var st = getStatus(arr, si.Parm, stage.Status);
					var list = new List<object>(parmNames.Count + 8) {
						si.Hour,
						car.IDC,
						car.ID,
						car.IDDEV,
						si.Name.TrimTo(24),
						st.Value,
						st.ID == Guid.Empty ? null : st.ID,
						st.Name
					};
					foreach (var p in parmNames) {
						var v = si.Values.stage[p.Value.creationIndex].GetValue(i);
						list.Add(v == null ? null : typeMapping[p.Value.returnType].Converter(v));
					}
					dtTarget.Rows.Add(list.ToArray());
				}
			}
		}

		/// <summary>
		/// For ZONE_CARPARK, status 0 takes the first off-status description, and a status n of 1
		/// or more takes onStatusesInfo[n-1]; status 2, for example, reads the second entry.
		/// Out-of-range values fall through with no name. For GFROUPS, the geofence UID and name
		/// come from gfStatuses. Any other case returns the status with Guid.Empty and no name.
		/// </summary>
		TemporaryStatusItem getStatus(DataArrays arr, DevPrmInfo parm, int status) {
			switch (parm.onStatusesDefined) {
				case StatusesDefinedType.ZONE_CARPARK:
					if (status == 0) {
						if (parm.offStatusInfo != null && parm.offStatusInfo.Length != 0) return new TemporaryStatusItem(status, Guid.Empty, parm.offStatusInfo[0].description);
					}

					if (parm.onStatusesInfo != null && status >= 1 && (status - 1 < parm.onStatusesInfo.Length)) return new TemporaryStatusItem(status, Guid.Empty, parm.onStatusesInfo[status - 1].description);
					break;
				case StatusesDefinedType.GFROUPS:
					if (arr.computeInfo?.initInfo?.gfStatuses != null) {
						// Inverts gfStatuses from status value to the q1 part of the key, keeping
						// the first key when several share a value. The dictionary is rebuilt on
						// every call.
						var dict = arr.computeInfo.initInfo.gfStatuses.GroupBy(p => p.Value).ToDictionary(p => p.Key, p => p.First().Key.q1);
						// If the status is unknown, uid stays Guid.Empty; if the geofence element
						// is not found, the uid is kept but the name is null.
						if (dict.TryGetValue(status, out var uid) && arr.computeInfo.initInfo.GeoFences.TryGetElement(uid, out var element)) return new TemporaryStatusItem(status, uid, element.Name);
						else return new TemporaryStatusItem(status, uid, null);
					}
					break;
				case StatusesDefinedType.NONE: return new TemporaryStatusItem(status, Guid.Empty, null);
			}
			return new TemporaryStatusItem(status, Guid.Empty, null);
		}

	}
}
