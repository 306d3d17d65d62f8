/*
 * Holds a vehicle's track for one request: trips, stages, chart items, last known position, grid
 * columns and colour settings. The JsonIgnore fields stay on the server side and are left out of
 * the JSON. getColumns builds one column set per stage from the device parameter groups. setParent
 * links nested trip ranges to their parents and gathers the leaf ranges. setParents flattens
 * parameter groups into one array and points each child parameter at its group.
 */
using GarraTix;
using GarraTix.Extenders;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using DBLayer;
using DBLayer.Extenders;
using DBLayer.Interfaces;
using Map.Extensions.Params;
using Newtonsoft.Json;
using Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Models
{
	public sealed partial class JCarTrack : JCarTrackBase
	{
		#region ignore

		/// <summary>
		/// Excluded from JSON output by the attribute.
		/// </summary>
		[JsonIgnore]
		public DateTime lastCrdDT;

		[JsonIgnore]
		public readonly Guid[] GeofenceUIDs;

		private readonly string[] CHART_EXCEPT_NAMES;
		private readonly ReturnType[] CHART_EXCEPT_TYPES;
		#endregion

		public string Key { get; set; }

		public int Angle { get; set; }

		public string[][] Info { get; set; }
		public JTrip[] Trips { get; set; }
		public object[] TripsTotal { get; set; }

		public JCarTrackStage[] Stages { get; set; }
		public Dictionary<string, GridFilter> StageFilters { get; set; }

		public double LastSpeed { get; set; }

		public DateTime LastDT { get; set; }

		public PNT LastPosition { get; set; }
		public string LastAddrSource { get; set; }
		public string LastAddrStreet { get; set; }

		public JChartItem[] ChartItems { get; set; }
		public JVisualSettings StageLabelSettings { get; set; }
		public TrackProps TrackProps { get; set; }
		public Dictionary<string, JUserColumns> StageColumns { get; set; }

		public TrackColorSettings ColorSettings { get; set; }
		public bool Areas { get; set; }

		public int[] GeofencePelriMex { get; set; }

		/// <summary>
		/// Builds each stage's columns from the parameter groups. The widths dictionary is shared
		/// by all stages, while the column counter starts again at zero for each stage and
		/// JUserColumn advances it by reference.
		/// </summary>
		private Dictionary<string, JUserColumns> getColumns(Dictionary<string, MobileColumnItems> gridColumns, DevPrmsGroupInfo[] parms, ILocale locale)
		{
			Dictionary<string, JUserColumns> r = new Dictionary<string, JUserColumns>();
			var widths = new Dictionary<string, int>();
			foreach (var stage in gridColumns)
			{
				var count = 0;
				// Keeps groups with no children, groups with any child on a nonzero row, and
				// groups that hold a Latitude or Longitude entry.
				var cols = parms
					.Where(p => p.devPrmInfoArray == null
						|| p.devPrmInfoArray.Any(c => c.row != 0)
						|| p.devPrmInfoArray.Any(c => c.name == "Latitude" || c.name == "Longitude"))
					.Select(p => new JUserColumn(p, stage.Value, widths, ref count, null, locale)).UpdateGroups();

				// A group column with children is visible only if at least one child is visible,
				// whatever it was set to before.
				var quick = cols.Where(p => p.ChildColumns != null && p.ChildColumns.Length > 0);
				foreach (var item in quick)
				{
					item.Visible = item.ChildColumns.Any(c => c.Visible);
				}

				r.Add(stage.Key, new JUserColumns(stage.Value.IsInherited, cols, count));
			}
			return r;
		}

		/// <summary>
		/// Recursively sets each range's parent and adds only leaf ranges (those with no child
		/// list) to target, in depth-first order.
		/// </summary>
		private void setParent(TripRange r, TripRange parent, List<TripRange> target)
		{
			r.parent = parent;
			if (r.tripRanges == null)
			{
				target.Add(r);
			}
			else
			{
				foreach (var item in r.tripRanges)
				{
					setParent(item, r, target);
				}
			}
		}

		/// <summary>
		/// Ungrouped entries come first, then the children of every group in group order. Each
		/// child's parentGroup is overwritten in place on the input objects, and ToArray makes
		/// these assignments happen at once rather than on later enumeration.
		/// </summary>
		private static DevPrmInfo[] setParents(DevPrmsGroupInfo[] prms)
		{
			return prms.Where(p => p.devPrmInfoArray == null).Select(p => p as DevPrmInfo)
				.Concat(prms.Where(p => p.devPrmInfoArray != null).SelectMany(p =>
				{
					for (int i = 0; i < p.devPrmInfoArray.Length; i++)
					{
						p.devPrmInfoArray[i].parentGroup = p;
					}
					return p.devPrmInfoArray;
				})).ToArray();
		}
	}
}
