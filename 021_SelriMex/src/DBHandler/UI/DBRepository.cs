/*
 * Reads routes, vehicles, areas, map events and schedules from an Oracle database through Dapper,
 * and writes vehicle positions and area-visit records back. One connection is opened in the
 * constructor, shared by every method and closed on dispose. SaveIntersections calls
 * FindAreaIntersect once per area to find the open visit row, then drops or replaces overlapping
 * items before inserting the rest in batches. Times cross into SQL either as whole seconds since
 * the Unix epoch or as dd.MM.yyyy HH:mm:ss strings.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DBHandler.UI
{
    public class DBRepository : IDisposable
    {
        /// <summary>
        /// Single connection shared by all queries; it is opened once in the constructor and is
        /// never reopened, so calls made after Dispose have no open connection to use.
        /// </summary>
        private readonly Oracle.ManagedDataAccess.Client.OracleConnection db;

        /// <summary>
        /// Unix epoch in UTC, the base for the second counts read in GetSecondsAsDateTime and
        /// written in InsertPosition.
        /// </summary>
        private DateTime dt1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Largest number of rows sent in one insert round in SaveIntersections; 300 items go out
        /// as 140, 140 and 20.
        /// </summary>
        private readonly int keepLoads = 140;

        /// <summary>
        /// Builds the data source, user and password into one connection string and opens it at
        /// once, so a bad login or an unreachable server throws here.
        /// </summary>
        public DBRepository(string connectionString, string login, string password)
        {
            db = new Oracle.ManagedDataAccess.Client.OracleConnection($"DATA SOURCE={connectionString}; PERSIST SECURITY INFO=True;USER ID={login};PASSWORD={password}");
            db.Open();
        }

        /// <summary>
        /// Explicit implementation, so it runs through a using block or a cast to IDisposable; any
        /// error from Close is swallowed so disposal never throws.
        /// </summary>
        void IDisposable.Dispose()
        {
            if (db == null) return;
            try
            {
                db.Close();
            }
            catch
            {
            }
        }

        public string[] GetVersion()
        {
            const string sql = @"select * from video.time_spt_votrax where ver_sys = :ver_sys";
            return db.Query<string>(sql).ToArray();
        }

        private Dictionary<int, DBRoute> GetRoutes(int? id)
        {
            const string sql = @"select ID,Name,Comm from video.routes where ID = :id";
            return db.Query<DBRoute>(sql, new { id = id ?? 0 }).ToDictionary(i => i.ID);
        }

        /// <summary>
        /// Keys areas by ID, taking members of the object groups whose type and names are listed in
        /// the SQL; ToDictionary throws if one area belongs to both groups, since its ID would
        /// appear twice.
        /// </summary>
        internal Dictionary<int, DBArea> GetAreasById()
        {
            const string sql = @"
select gi.id_ame as id , a.Name 
from (
select id_ame,id_group from ag_group_item where id_group in 
(
select ID from ag_mobject_group where id_otype = 175 and name in ('ГФ для остановок', 'ЗПР для постов')
)) gi join ame a on gi.id_ame = a.id
";

            return db.Query<DBArea>(sql).ToDictionary(i => i.ID);
        }

        public DBMapEventStop[] GetMapEventStops()
        {
            return db.Query<DBMapEventStop>(@"select * from te_ms_v").ToArray();
        }

        /// <summary>
        /// The view returns one row per point, so rows are grouped by event ID. Name, area and
        /// owner come from the group's first row, and the name falls back to the area name when
        /// null. Points are ordered by POrder to keep the outline in sequence.
        /// </summary>
        internal MEvent[] GetMapEvents()
        {
            const string sql = @"
select *
--m.id,m.id_owner,m.maxname,ma.name,ma.id_ame,m.soot
--,ms.X,ms.Y,ms.ORD p_order
from asmu.te_ms_v m
--left join ag_mobject_group p on m.id_owner = p.id
--left join ag_group_item gi on gi.ID_GROUP = p.id
--left join ame ma on ma.id = gi.id_ame
--left join asmu.TE_MS ms on ms.id_ms = m.id
--where m.id_owner is not null
--and m.id_otype = 205
--and p.id_otype = 206
--order by m.id asc
";
            return db.Query<DBMapEventStop>(sql).GroupBy(i => i.ID).Select(i => new MEvent
            {
                ID = i.Key,
                Name = i.First().Name ?? i.First().AreaName,
                AreaID = i.First().AreaID,
                AreaName = i.First().AreaName,
                IDGroupOwner = i.First().IDGroupOwner,
                Points = i.OrderBy(j => j.POrder).Select(j => new MStopPoint
                {
                    X = j.X,
                    Y = j.Y
                }).ToArray()
            }).ToArray();
        }

        public DBRoute[] GetRoutesList()
        {
            return db.Query<DBRoute>(@"SELECT * FROM video.routes order by name").ToArray();
        }

        /// <summary>
        /// Returns each event's region rows keyed by EventID and sorted by OrderID. An event with
        /// no rows gets no key, so callers must check that a key exists before reading it.
        /// </summary>
        internal Dictionary<int, DBMapEventRegion[]> GetMapEventRegions()
        {
            const string sql = @"
select *
--m.id,m.id_owner,m.maxname,ma.name,ma.id_ame,mr.pointq,m.soot
--,mrp.X,mrp.Y,mrp.ORD p_order
from asmu.te_mr_v m
--left join ag_mobject_group p on m.id_owner = p.id
--left join ag_group_item gi on gi.ID_GROUP = p.id
--left join ame ma on ma.id = gi.id_ame
--left join asmu.TE_MR_ID mr on mr.id_mr = m.id
--left join asmu.TE_MR_ID_POINT mrp on mrp.id_mr = mr.id
----where m.id in (17457,17456)
--where m.id_owner is not null
--and m.id_otype = 176
--and p.id_otype = 177
--order by m.id,mr.pointid,mrp.ord asc";

            return db.Query<DBMapEventRegion>(sql).GroupBy(i => i.EventID).ToDictionary(i => i.Key, i => i.OrderBy(j => j.OrderID).ToArray());
        }

        public DBVehicle[] GetVehicles()
        {
            const string sql = "SELECT * FROM NSIVEHICLES order by vehiclename";
            return db.Query<DBVehicle>(sql).ToArray();
        }

        internal Dictionary<GarraTix.GroupOrElementInfo, int> GetGroupInfoMap(int? i)
        {
            return null;
        }

        /// <summary>
        /// Reads the schedule ordered by day, then trims the padded vehicle and route-list text and
        /// moves the dates to UTC before returning.
        /// </summary>
        public DBRouteTableItem[] GetRoutesTable()
        {
            const string sql = @"
select sortnum as dromorder, route2packschedule.brand as BrandOUTKEY,
       packs.block_num as VehicleOUTKEY, packs.block_num||' '||packs.gov_num as VehicleName,
       routelist.name_||' / '||routes.name as routelistname,
       routes.name as routename, route2packschedule.day as dtbegin,
       route2packschedule.floor as stcap,
       route2packschedule.ceiling as seatcap, routes.comm as Comment, 0 as isDublicate,
       route2packschedule.ID_Route as ID
  from packs, routelist, routes,route2packschedule
 where (route2packschedule.id_pack = packs.id) and
       (route2packschedule.id_routelist = routelist.id) and
       (route2packschedule.id_route = routes.id)
 order by route2packschedule.day
";

            var dtrt = db.Query<DBRouteTableItem>(sql).ToArray();

            for (var i = 0; i < dtrt.Length; i++)
            {
                var j = dtrt[i];

                if (j.VehicleOUTKEY != null)
                {
                    j.VehicleOUTKEY = j.VehicleOUTKEY.Trim();
                }
                if (j.VehicleName != null)
                {
                    j.VehicleName = j.VehicleName.Trim();
                }
                if (j.RouteListName != null)
                {
                    j.RouteListName = j.RouteListName.Trim();
                }
                if (j.DTBegin != null)
                {
                    // The stored value is treated as local clock time: the kind is relabelled
                    // without shifting the ticks, and then converted. With a local offset of +3
                    // hours, 10:00 becomes 07:00 UTC.
                    var tmp = j.DTBegin.Value;
                    tmp = new DateTime(tmp.Ticks, DateTimeKind.Local);
                    j.DTBegin = tmp.ToUniversalTime();
                }
                // DTEnd, when present, goes through the same local-to-UTC step as DTBegin.
                if (j.DTEnd != null)
                {
                    var tmp = j.DTEnd.Value;
                    tmp = new DateTime(tmp.Ticks, DateTimeKind.Local);
                    j.DTEnd = tmp.ToUniversalTime();
                }
            }
            return dtrt;
        }

        public DBRoutePoint[] GetRoutePoints()
        {
            const string sql = @"select * from video.routespoints";
            return db.Query<DBRoutePoint>(sql).ToArray();
        }

        /// <summary>
        /// Reads the latest T for the area as seconds since the epoch. No row gives 0, which
        /// returns null; otherwise the value is truncated to int, so 86400.7 gives midnight UTC one
        /// day after the epoch.
        /// </summary>
        internal DateTime? GetSecondsAsDateTime(int areaId)
        {
            const string sql = @"select max(T) Begin_Date from v_areas_processing_view t where id_area = :id_area";
            var tmp = db.Query<decimal>(sql, new { id_area = areaId }).FirstOrDefault();
            var ticks = (int)tmp;
            return ticks == default ? null : dt1970.AddSeconds(ticks);
        }

        /// <summary>
        /// Finds at most one open visit of the vehicle in the area: not completed, error status 0,
        /// and only for vehicles flagged as shown. A row whose begin date mapped to
        /// DateTime.MinValue is treated the same as no row.
        /// </summary>
        internal DBAreaIntersect FindAreaIntersect(string bortId, int areaId)
        {
            const string sql = @"
select ARE.AREA_ID as Area_ID, BU.BORT_ID as Bort_ID, BEGIN_DATE as Begin_Date, END_DATE as End_Date
  FROM V_AREAS_VEHICLES_STATUS ARE
  JOIN BUSES BU on ARE.ID_VEHICLE = BU.BORT_ID
 where Area_ID = :id_area
   and bort_id = :id_bort
   and bu.BORT_ID in (select BORT_ID from BUSES where VEHICLESHOW = 1)
   AND ARE.COMPL_POINT_DATE IS NULL
   AND ARE.ERR_STATUS = 0
   --AND ARE.SQUASH = 1
   AND ROWNUM = 1
";
            var aa = db.Query<DBAreaIntersect>(sql, new { id_bort = bortId, id_area = areaId }).FirstOrDefault();
            return aa == null || aa.Begin_Date == DateTime.MinValue ? null : aa;
        }

        /// <summary>
        /// The PL/SQL writes a position to BUS_DATES only when the vehicle has no bus_game_user
        /// rows, and also to bus_timedates when :dt equals sysdate; otherwise it does nothing.
        /// </summary>
        internal void InsertPosition(int bortId, GarraTix.Coordinates position, DateTime time, double speed, double direction)
        {
            const string sql = @"
declare
v_id number;
n number;
begin
dbms_session.set_context(
 'VIDEO_CONTEXT',
 'IS_INTERNAL_WRITE',
 'TRUE');
 
SELECT s_bus_game_user.nextval into v_id FROM dual;
SELECT  count(*) into n FROM  bus_game_user t
					   WHERE     t.bus_id IN ( SELECT id_vehicle
											     FROM BUSES
											    WHERE bort_id = :ID);
					
IF n=0 THEN
INSERT INTO BUS_DATES ( ID,ID_TYPE, ID_VEHICLE,
					   DTIME,
					   COORDINATEX,COORDINATEY,
					   ID_TRANSP, ID_STATUS, SPEED,
					   POS_STATUS, MASSIV_COUNTER, DATACORRECT)
SELECT  v_id, 3, id_vehicle,
		:SEC,--cast((DATE '1970-01-01' + ( interval '1' second * (to_date(:dt, 'dd.MM.yyyy HH24:mi:ss')-'01.01.1970') -8/24) ) as timestamp),
		:P1,:P2,
	    2, 1, :SPEED,
	    1, 1, 1
FROM BUSES WHERE bort_id=:ID;

if(to_date(:dt,'DD.MM.YYYY HH24:mi:ss')=sysdate) THEN
 INSERT INTO bus_timedates (BUS_ID,dtime,suburbanid,coordinatex,coordinatey,courectid,ID_STATUS) VALUES(cast(:id as NUMBER),:SEC,'2',:P1,:P2,2,1);
end if;

ELSE
null;
--INSERT INTO obj_data ( ID,ID_TYPE, ID_OBJ,id_motype,
--					   DTIME,
--					   COORDINATEX,COORDINATEY,
--					   ID_TRANSP, ID_STATUS, SPEED,
--					   POS_STATUS, MASSIV_COUNTER, DATACORRECT, DTIME_LARGE)
--SELECT  v_id,
--        2, t.bus_id,t.bustype bustype,
--		:SEC,
--		:P1,:P2,
--	    2,DECODE (id_status, 1, 1, 2, 1, 2), :SPEED,
--	    1, 1, 1, cast(:dt as timestamp) 
--FROM bus_game_user t
--WHERE     t.bus_id IN ( SELECT id_vehicle
--						  FROM BUSES
--						  WHERE bort_id = :ID);
END IF;

end;
";

            // Time is sent as whole seconds since the epoch. Subtract ignores Kind, so a local
            // time is counted from its clock value: 00:01:40 on the epoch day gives 100.
            // Coordinates are scaled by 600000 and truncated, so latitude 0.5 becomes 300000.
            db.Execute(sql, new { id = bortId, sec = (int)time.Subtract(dt1970).TotalSeconds, p1 = (int)(position.latitude * 100000 * 6), p2 = (int)(position.longitude * 100000 * 6), speed = (int)speed, y = direction, dt = time.ToString("dd.MM.yyyy HH:mm:ss") });
        }

        /// <summary>
        /// Items are grouped by area and checked against that area's open visit. Items with no open
        /// visit are all kept. Items starting before the visit's begin date are dropped. When the
        /// earliest remaining item starts within 3 seconds of the begin date, it is either treated
        /// as a duplicate and dropped (ends also within 3 seconds), or the stored visit is deleted
        /// and the item is reinserted.
        /// </summary>
        internal void SaveIntersections(int VehicleID, string BortName, string BortID, GFItem[] areaData, Guid gid, NLog.ILogger log)
        {
            // Nothing is queried or logged for an empty input.
            if (!areaData.Any()) return;

            var intersectData = new List<GFItem>();

            var intersects = new Dictionary<GFItem, DBAreaIntersect>();

            foreach (var i in areaData.GroupBy(i => i.AreaID))
            {
                var bb = FindAreaIntersect(BortID, i.Key);
                if (bb == null)
                {
                    intersectData.AddRange(i);
                    continue;
                }

                var src = i.Where(j => j.SD >= bb.Begin_Date).OrderBy(j => j.SD).ToList();

                if (src.Any())
                {
                    var tmp = src[0];
                    // The seconds are truncated to int before comparing, so any gap under 3 whole
                    // seconds counts as the same start.
                    if (tmp.SD == bb.Begin_Date || Math.Abs((int)tmp.SD.Subtract(bb.Begin_Date).TotalSeconds) < 3)
                    {
                        if (bb.End_Date == null || Math.Abs((int)tmp.ED.Subtract((DateTime)bb.End_Date).TotalSeconds) > 3)
                        {
                            intersects.Add(tmp, bb);
                        }
                        // A matched item queued for the delete stays for insertion; otherwise it
                        // is removed.
                        else
                        {
                            src.RemoveAt(0);
                        }
                    }
                }

                intersectData.AddRange(src);
            }

            if (intersects.Any())
            {
                log.Debug("[VID#{0}][BID#{1}] Чтобы было пересечение", VehicleID, BortName, intersects.Count);
                foreach (var i in intersects)
                {
                    log.Warn("[Какие данные отбросил {0} => {1} (зона до {2})][зона {3}, GFID {4}, {5} => {6}] - VID#{7}][BID#{8}]", i.Key.SD.ToString("dd.MM.yyyy HH:mm:ss"),
                        i.Key.ED.ToString("dd.MM.yyyy HH:mm:ss"),
                        i.Value.End_Date == null ? "<NO END DATE>" : ((DateTime)i.Value.End_Date).ToString("dd.MM.yyyy HH:mm:ss"),
                        i.Key.AreaID, i.Key.GFID, i.Key.FirstLocation, i.Key.LastLocation, VehicleID, BortName);
                    // The IS NULL branch is needed because end_date = NULL is never true in SQL,
                    // so an open visit could not be matched without it.
                    const string sql = @"delete from V_AREAS_VEHICLES_STATUS where AREA_ID = :AID and ID_VEHICLE = (select ID_VEHICLE from buses where bort_id = :VID)
and begin_date = :Begin_Date and  (end_date = :End_Date or (end_date is null and :End_Date is null))";
                    // The row is found by the stored begin date and the stored End_Date.
                    db.Execute(sql, new { i.Value.Begin_Date, VID = i.Value.Bort_ID, AID = i.Value.Area_ID, End_Date = i.Value.End_Date });
                }
            }

            // Inserts run in start-time order across all areas. lastItem is the latest item
            // overall.
            var ab = intersectData.OrderBy(j => j.SD).ToArray();
            if (ab.Any())
            {
                log.Info("[VID#{0}][BID#{1}] Добавлять будет {2}", VehicleID, BortName, ab.Length);
                foreach (var i in ab) log.Debug("[ВСТАВКА В АГ] {0} => {1}, AreaID = {2}, GFID = {3}, {4} => {5} - VID#{6}][BID#{7}]", i.SD.ToString("dd.MM.yyyy HH:mm:ss"), i.ED.ToString("dd.MM.yyyy HH:mm:ss"), i.AreaID, i.GFID, i.FirstLocation, i.LastLocation, VehicleID, BortName);
            }
            else
            {
                log.Debug("[VID#{0}][BID#{1}]", VehicleID, BortName);
            }

            var lastItem = ab.LastOrDefault();
            const string insertSql = @"Insert into V_AREAS_VEHICLES_STATUS(AREA_ID,ID_VEHICLE,BEGIN_DATE,END_DATE,COMPL_POINT_DATE,ERR_STATUS,CORRECT_FLAG,SQUASH,AREATYPE,AREANAME,SHOWNAME,SP,SQUASHMAXDIST) values (:AID,:VID,:SD,:ED,:CPD,2,1,1,1,-1,null,2,null)";
            while (ab.Any())
            {
                var areaDataClear = ab.Take(keepLoads).ToArray();
                // Dapper runs the insert once per element of rows. The overall last item is
                // written with a null end date when its GFID equals gid, which leaves that visit
                // open; every other row gets its own end date.
                var rows = areaDataClear.Select(i => new
                {
                    AID = i.AreaID.ToString(),
                    VID = BortID,
                    SD = i.SD.ToString("dd.MM.yyyy HH:mm:ss"),
                    ED = lastItem == i && i.GFID == gid ? null : i.ED.ToString("dd.MM.yyyy HH:mm:ss"),
                    CPD = DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss")
                }).ToArray();
                db.Execute(insertSql, rows);

                // Drops the batch just sent; the loop ends once every item has been inserted.
                ab = ab.Skip(keepLoads).ToArray();
            }
        }
    }
}
