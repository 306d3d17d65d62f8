/*
 * Carries the map page filter state, with the map and the org kept out of JSON.
 */
using ZennoDor.Classes;
using DBLayer;
using DryIoc;
using Newtonsoft.Json;
using System;

namespace Map.Extensions.Models
{
	public class StrictModel
	{
		[JsonIgnore] public MapModel Map { get; set; }

		public int[] ElementPelriMex { get; set; }
		public int GeoShowLabels { get; set; }
		public int GeoShowIcons { get; set; }
		public string[] Statuses { get; set; }

		[JsonIgnore] public AllowedOrgItem Org { get; set; }

		public string TrackSD { get; set; }
		public string TrackED { get; set; }

		public int[] CarPelriMex { get; set; }

		[Obsolete] public int ElementType { get; set; } = -1;
		[Obsolete] public int ElementID { get; set; } = -1;
		/// <summary>
		/// These filter ints start at -1, and GeoShowID starts as an empty array.
		/// </summary>
		public int GeoFilterType { get; set; } = -1;
		public int GeoFilterID { get; set; } = -1;

		public int[] GeoShowID { get; set; } = new int[0];

		public int RefreshTimer
		{
			get
			{
				// A positive org refresh time is raised to at least 5; otherwise the default from
				// the container's ISystemParams is used.
				int tm = Org?.RefreshTime > 0 ? Org.RefreshTime : 0;
				return tm > 0 ? Math.Max(tm, 5) : GlobalSettings.Container.Resolve<ISystemParams>().DefaultRefreshTime;
			}
		}
	}
}
