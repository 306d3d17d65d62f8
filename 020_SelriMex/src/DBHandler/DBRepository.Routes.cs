/*
 * Loads reference data for routes, areas, vehicles and map event outlines from the trm schema.
 * Each method runs one query on the shared connection c and then shapes the rows. Lookups come
 * back as dictionaries keyed by ID, and map event regions are grouped by event with their vertices
 * in order. The route table is trimmed and converted to UTC before it is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Oracle.ManagedDataAccess.Client;
using Dapper;

namespace DBHandler
{
	partial class DBRepository : IDisposable
	{
		private Dictionary<int, DBRoute> getRoutes(int? LIST_ID)
		{
			// A null list ID becomes 0, which the :LISTID=0 branch turns into all routes.
			// ToDictionary throws if two rows share an ID.
			var d1 = c.Query<DBRoute>(@"select * from trm.Routes where (:LISTID=0 or List_ID = :LISTID)", new { LISTID = LIST_ID ?? 0 });
			return d1.ToDictionary(p => p.ID);
		}

		internal Dictionary<int, DBArea> GetAreas()
		{
			var d1 = c.Query<DBArea>(@"select * from trm.Areas");
			return d1.ToDictionary(p => p.ID);
		}

		internal DBRoute[] GetRoutesList()
		{
			var d1 = c.Query<DBRoute>(
@"select
    rl.ID,
    rl.Name
from trm.ROUTES_LIST rl");
			return d1.ToArray();
		}

		internal Dictionary<int, DBMapEventRegion[]> GetMapEventsRegions()
		{
			var d1 = c.Query<DBMapEventRegion>("select * from trm.Map_Event_Region");
			// Vertices are sorted by OrderID within each event.
			return d1.GroupBy(p => p.EventID).ToDictionary(p => p.Key, p => p.OrderBy(v => v.OrderID).ToArray());
		}

		internal DBVehicle[] GetVehicles()
		{
			// The left join keeps vehicles that have no terminal row matched by name. With select
			// *, Dapper maps the columns by name onto DBVehicle properties.
			var d1 = c.Query<DBVehicle>(@"select
  *
from trm.Vehicle v
left join PE_TERMINAL pe on pe.mname=v.name
");
			return d1.ToArray();
		}

		internal Dictionary<GarraTix.GroupOrElementInfo, int> GetRoutes(int? listID)
		{
			return null;
		}

		internal DBRouteTableItem[] GetRoutesTable()
		{
			var d = c.Query<DBRouteTableItem>(
@"select distinct
    v.outkey VehicleOUTKEY,
    v.ID VehicleID,
    v.comment_a VehicleName,
    pe.ROUTES_LIST_ID RouteListID,
    pe.MARSHRUT RouteListName,
    pe.BEG_DT DTBegin,
    pe.END_DT DTEnd,
    pe.SMENA Smena,
    pe.GRAFIK Grafik
from trm.vehicle v
left join PE_MARSHRUT pe on pe.VEHICLE_ID=v.ID"
				).ToArray();

			// Trim strips surrounding whitespace from the text columns, and NULLs from the left
			// join are skipped.
			for (int i = 0; i < d.Length; i++)
			{
				var p = d[i];

				if (p.VehicleOUTKEY != null) p.VehicleOUTKEY = p.VehicleOUTKEY.Trim();
				if (p.VehicleName != null) p.VehicleName = p.VehicleName.Trim();
				if (p.RouteListName != null) p.RouteListName = p.RouteListName.Trim();
				if (p.DTBegin.HasValue)
				{
					// The stored value is taken as local time and shifted to UTC. For example,
					// 12:00 on a UTC+3 machine becomes 09:00.
					p.DTBegin = new DateTime(p.DTBegin.Value.Ticks, DateTimeKind.Local).ToUniversalTime();
				}
				if (p.DTEnd.HasValue)
				{
					p.DTEnd = new DateTime(p.DTEnd.Value.Ticks, DateTimeKind.Local).ToUniversalTime();
				}
			}

			return d;
		}

		internal DBRoutePoint[] GetRoutePoints()
		{
			// Rows come back ordered by direction, part-segment index and segment-point index, so
			// the points of each direction follow in sequence.
			var d = c.Query<DBRoutePoint>(
@"select distinct
    R_Parts.ROUTE_ID as ID,
    R_Parts.Direction,
    R_Parts_Segments.Index_Number as RPS_INDEX,
    R_Parts_Segments.ID as RPS_ID,
    R_Parts_Segments.ROUTE_SEGMENT_ID,  
    R_Segments.MAX_SPEED,
    R_Segments_Points.Index_Number as RSP_INDEX,
    R_Points.Name,
    R_Points.Latitude,
    R_Points.Longitude,
    R_Points.Type
from trm.R_Points
join trm.R_Segments_Points on R_Segments_Points.ROUTE_SEGMENT_POINT_ID=R_Points.ID
join trm.R_Segments on R_Segments.ID=R_Segments_Points.ROUTE_SEGMENT_ID
join trm.R_Parts_Segments on R_Parts_Segments.ROUTE_SEGMENT_ID=R_Segments.ID
join trm.R_Parts on R_Parts.ID=R_Parts_Segments.ROUTE_PART_ID
order by R_Parts.Direction, R_Parts_Segments.Index_Number, R_Segments_Points.Index_Number").ToArray();

			return d;
		}
	}
}
