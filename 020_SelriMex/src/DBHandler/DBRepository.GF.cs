/*
 * Reads map events with their area and outline vertices from a three-table join. GetMapEventStops
 * returns one flat row per vertex. GetMapEvents runs the same query and folds the rows by event ID
 * into MEvent objects whose Points are sorted by vertex order.
 */
using System;
using System.Linq;
using Oracle.ManagedDataAccess.Client;
using Dapper;
using NLog;

namespace DBHandler
{
	partial class DBRepository : IDisposable
	{
		internal DBMapEventStop[] GetMapEventStops()
		{
			return c.Query<DBMapEventStop>(
@"select
    me.ID,
    me.Name,
    a.Name as AreaName,
    a.ID as AreaID,
    mer.X,
    mer.Y,
    mer.ORDERID as POrder,
    a.Group_Owner as IDGroupOwner
from trm.MAP_EVENT me
join trm.MAP_EVENT_REGION mer on mer.EVENTID=me.ID
join trm.AREAS a on a.ID=me.AREA_ID").ToArray();
		}

		internal MEvent[] GetMapEvents()
		{
			return c.Query<DBMapEventStop>(
@"select
    me.ID,
    me.Name,
    a.Name as AreaName,
    a.ID as AreaID,
    mer.X,
    mer.Y,
    mer.ORDERID as POrder,
    a.Group_Owner as IDGroupOwner
from trm.MAP_EVENT me
join trm.MAP_EVENT_REGION mer on mer.EVENTID=me.ID
join trm.AREAS a on a.ID=me.AREA_ID").ToArray().GroupBy(p => p.ID).Select(p => new MEvent
			{
				ID = p.Key,
				Name = p.First().Name ?? p.First().AreaName,
				AreaID = p.First().AreaID,
				AreaName = p.First().AreaName,
				IDGroupOwner = p.First().IDGroupOwner,
				Points = p.OrderBy(q => q.POrder)
					.Select(q => new MStopPoint
				{
					X = q.X,
					Y = q.Y
				}).ToArray()
			}).ToArray();
		}
	}

}
