/*
 * Records vehicle visits to areas, given as GFItem intervals, in an intersections table.
 * PutIntersects groups the items by area and uses GetLastIntersectArea to fetch each area's newest
 * stored row. It extends that row's end when an item starts at the same moment and drops items
 * that start before it. The remaining items are sorted by start and inserted in INSERT ALL batches
 * of BATCH_SIZE. The newest item is left open, with a NULL end, when its GFID equals currentGFID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Oracle.ManagedDataAccess.Client;
using Dapper;
using NLog;

namespace DBHandler
{
	/// <summary>
	/// One area visit: SD and ED bound it, the durations, distance and speeds describe the movement
	/// during it, and AreaID and GFID tie it to an area and a pass.
	/// </summary>
	public class GFItem
	{
        [GarraTix.Extenders.CustomFilter(GarraTix.AddValueType.BEGIN, Name = "DateTime")]
        public DateTime SD;
        [GarraTix.Extenders.CustomFilter(GarraTix.AddValueType.END, Name = "DateTime")]
        public DateTime ED;

		public TimeSpan ParkDuration;
		public TimeSpan MoveDuration;
		public TimeSpan TotalDuration;
        public double TotalDistance;
        public double MaxSpeed;
        [GarraTix.Extenders.CustomFilter(GarraTix.AddValueType.NONE, Name = "AverageSpeed")]
        public double AvgSpeed;

        [GarraTix.Extenders.CustomFilter(GarraTix.AddValueType.NONE, Name = "FirstLocation")]
        public GarraTix.Location __FirstLocation;
        [GarraTix.Extenders.CustomFilter(GarraTix.AddValueType.NONE, Name = "LastLocation")]
        public GarraTix.Location __LastLocation;

        [GarraTix.Extenders.CustomFilter(GarraTix.AddValueType.NONE, Name = "__FirstLocation")]
        public string FirstLocation;
        [GarraTix.Extenders.CustomFilter(GarraTix.AddValueType.NONE, Name = "__LastLocation")]
        public string LastLocation;
        public Guid GFID;
        public int AreaID;
        public string AreaName;
	}

	partial class DBRepository : IDisposable
	{
		internal DBAreaIntersect GetLastIntersectArea(string outKey, int areaID)
		{
            // The inner query sorts this vehicle's rows for the area newest first, and rownum=1
            // keeps the top one. Oracle assigns rownum before an ORDER BY at the same level, so
            // the sort has to sit in the subquery.
            var res = c.Query<DBAreaIntersect>(
@"select * from (
  select a.*
  from trmaut.Intersect_Areas a
  where a.Area_ID=:AREA_ID and a.Bort_ID=:BortID
  order by a.Begin_Date desc)
where rownum=1
order by rownum", new { AREA_ID = areaID, BortID = outKey }).FirstOrDefault();

            // A MinValue Begin_Date is treated the same as no row, so callers get null in both
            // cases.
            if( res==null || res.Begin_Date==DateTime.MinValue)
            {
                return null;
            }

            return res;
		}

		internal void PutIntersects(int serial, string name, string outKey, GFItem[] gfPoints, Guid currentGFID, ILogger logger)
		{
			// With nothing to store, the method returns before any query runs.
			if (!gfPoints.Any())
			{
				return;
			}

            List<GFItem> toUpdate = new List<GFItem>();
            Dictionary<GFItem, DBAreaIntersect> toWrite = new Dictionary<GFItem, DBAreaIntersect>();

            // Each area is checked on its own against that area's latest stored intersection.
            foreach (var outAreaGroup in gfPoints.GroupBy(p => p.AreaID))
            {
                var last = GetLastIntersectArea(outKey, outAreaGroup.Key);
                if (last == null)
                {
                    // This area has no stored history, so every item in the group is new.
                    toUpdate.AddRange(outAreaGroup);
                }
                else
                {
                    // Items that start before the stored row are dropped. The rest are sorted so
                    // the earliest can be matched to that row.
                    var adds = outAreaGroup.Where(p => p.SD>=last.Begin_Date)
                        .OrderBy(p=>p.SD)
                        .ToList();
                    if (adds.Any())
                    {
                        var p = adds[0];
                        // Starts less than 3 whole seconds apart count as the same visit. For
                        // example, a stored begin of 10:00:00 and an SD of 10:00:02 give 2, so the
                        // item is matched; an SD of 10:00:03 is inserted as a new row.
                        if (p.SD == last.Begin_Date || Math.Abs((int)p.SD.Subtract(last.Begin_Date).TotalSeconds)<3)
                        {
                            // The stored row is rewritten only if it is still open or its end
                            // differs by more than 3 seconds. Either way, the matched item is
                            // removed and never inserted a second time.
                            if (!last.End_Date.HasValue || Math.Abs((int)p.ED.Subtract(last.End_Date.Value).TotalSeconds)>3)
                            {
                                toWrite.Add(p, last);
                            }
                            adds.RemoveAt(0);
                        }
                    }
                    toUpdate.AddRange(adds);
                }
            }
            if( toWrite.Any())
            {
                logger.Debug("PutIntersects[{0}/{1}]: {2} gfPoints update", serial, name, toWrite.Count);
                foreach (var p in toWrite)
                {
                    logger.Warn("PutIntersects[{7}/{8}]: Update, {0} - {1} (was: {2}), AreaID/GFID={3}/{4}, {5}  ->  {6}", p.Key.SD.ToString("dd.MM.yyyy HH:mm:ss"), p.Key.ED.ToString("dd.MM.yyyy HH:mm:ss"), p.Value.End_Date.HasValue? p.Value.End_Date.Value.ToString("dd.MM.yyyy HH:mm:ss") : "NONE", p.Key.AreaID, p.Key.GFID, p.Key.FirstLocation, p.Key.LastLocation, serial, name);
                    // The update is keyed on vehicle, area and begin date taken from the stored
                    // row, so only that row's End_Date changes.
                    c.Execute("update trmaut.Intersect_Areas set End_Date=:DT_END where Bort_ID=:BORT_ID and Area_ID=:AREA_ID and Begin_Date=:DT_BEGIN", new
                    {
                        DT_BEGIN = p.Value.Begin_Date,
                        BORT_ID = p.Value.Bort_ID,
                        AREA_ID = p.Value.Area_ID,
                        DT_END = p.Key.ED
                    });
                }
            }
            // Sorting by start across all areas makes the last element the newest visit of any
            // area.
            gfPoints = toUpdate.OrderBy(p => p.SD).ToArray();
            if (gfPoints.Any())
            {
                logger.Info("PutIntersects[{0}/{1}]: {2} gfPoints after filtering", serial, name, gfPoints.Length);
                foreach (var p in gfPoints)
                {
                    logger.Debug("PutIntersects[{6}/{7}]: {0} - {1}, AreaID/GFID={2}/{3}, {4}  ->  {5}", p.SD.ToString("dd.MM.yyyy HH:mm:ss"), p.ED.ToString("dd.MM.yyyy HH:mm:ss"), p.AreaID, p.GFID, p.FirstLocation, p.LastLocation, serial, name);
                }
            }
            else
            {
                logger.Debug("PutIntersects[{0}/{1}]: NO GFs", serial, name);
            }
            // Only this item can be inserted with an open end, and only when its GFID equals
            // currentGFID.
            var lastIntersect = gfPoints.LastOrDefault();

           

            // Each statement takes BATCH_SIZE items (140 in DBRepository), so 300 items run as
            // 140, 140 and 20.
            while (gfPoints.Any())
			{
				var gfs = gfPoints.Take(BATCH_SIZE).ToArray();

				StringBuilder sb = new StringBuilder();
				sb.AppendLine("insert all ");
				for (int i = 0; i < gfs.Length; i++)
				{
					var v = gfs[i];
                    if( v==lastIntersect && v.GFID==currentGFID)
                    {
                        // A NULL End_Date leaves the visit open, so a later call reaches the
                        // update branch above for it.
                        sb.AppendLine(string.Format("into trmaut.Intersect_Areas(Bort_ID, Area_ID, Begin_Date, End_Date, Create_Date) values (:BORT_ID,{0},to_date('{1}','dd-mm-yyyy hh24:mi:ss'), NULL, to_date('{2}','dd-mm-yyyy hh24:mi:ss')) ", v.AreaID, v.SD.ToString("dd-MM-yyyy HH:mm:ss"), DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss")));
                    }
                    else
                    {
                        sb.AppendLine(string.Format("into trmaut.Intersect_Areas(Bort_ID, Area_ID, Begin_Date, End_Date, Create_Date) values (:BORT_ID,{0},to_date('{1}','dd-mm-yyyy hh24:mi:ss'), to_date('{2}','dd-mm-yyyy hh24:mi:ss'), to_date('{3}','dd-mm-yyyy hh24:mi:ss')) ", v.AreaID, v.SD.ToString("dd-MM-yyyy HH:mm:ss"), v.ED.ToString("dd-MM-yyyy HH:mm:ss"), DateTime.Now.ToString("dd-MM-yyyy HH:mm:ss")));
                    }
				}
				// Oracle's INSERT ALL needs a trailing SELECT. dual yields one row, so each INTO
				// clause runs once.
				sb.AppendLine("select * from dual");
				// A single :BORT_ID bind value serves every row in the batch.
				c.Execute(sb.ToString(), new { BORT_ID = outKey });

				gfPoints = gfPoints.Skip(BATCH_SIZE).ToArray();
			}
		}
	}
}
