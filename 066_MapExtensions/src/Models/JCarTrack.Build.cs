using AddressBaseAga2;
using AutoGRAPH.Extensions;
using BrariNo;
using DBLayer;
using GarraTix;
using Map.Extensions.Extenders;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Map.Extensions.Models
{
	public sealed partial class JCarTrack
	{
		/// <summary>
		/// A car's track as the track result gives it (JCarTrackBuilder sets the car, message and key and whether it is
		/// found): its trips (the leaves of the trip ranges, each with its stages and values as the flags ask), the totals,
		/// the charts' parameters, the stage columns, the last position and the assigned geofences the user may see. No
		/// file names parameters the charts leave out: none is.
		/// </summary>
		public JCarTrack(CarTrackResult r, DateTime sdutc, IGlobalSettings settings, CarTrackFlags flags, RestrictionObjects allowedGeos,
			SettingsFindAddressCollection addrBase, ILocale locale, IDataViewerFormatters dataViewerFormatters) : base(false, "")
		{
			CHART_EXCEPT_NAMES = new string[0];
			CHART_EXCEPT_TYPES = new ReturnType[0];
			IDC = r.Car.IDC;
			SD = sdutc;
			UTCOffset = (int)r.UTCOffset.TotalMinutes;
			TripSplitters = r.TripSplitters;
			TripSplitterIndex = r.TripSplitterIndex;
			Columns = r.TripColumns;
			Stages = r.Stages;
			StageLabelSettings = r.VisualSettings;
			TrackProps = r.TrackProps;
			ColorSettings = r.ColorSettings;
			GeofenceUIDs = (r.AssignedGeofences ?? new Guid[0]).Where(p => !allowedGeos.Any || allowedGeos.UIDs.ContainsKey(p)).ToArray();

			var parms = setParents(r.Parms ?? new DevPrmsGroupInfo[0]);
			var tableParameters = parms.Where(p => p.name != null).GroupBy(p => p.name).ToDictionary(p => p.Key, p => p.First());
			StageColumns = getColumns(r.StageColumns, r.Parms ?? new DevPrmsGroupInfo[0], locale);

			var trips = new List<TripRange>();
			foreach (var range in r.Data.tripRanges ?? new TripRange[0])
				setParent(range, null, trips);
			Splitters = trips.SelectMany(p => p.GetSharers()).Where(p => p != null).Select(p => p.description).Distinct().ToArray();
			var tip = new TripInitParms(r, new TrackPoint[0], r.TripColumns, flags, locale, dataViewerFormatters);
			var count = Math.Min(trips.Count, r.Data.tripsInfo?.Length ?? 0);
			Trips = Enumerable.Range(0, count).Select(i => new JTrip(i, trips, r, tableParameters, addrBase, tip)).ToArray();
			TripsTotal = flags.HasFlag(CarTrackFlags.IncludeTrips) && r.Data.totalTrip != null ? r.Data.totalTrip.ConvertValues(tip, addrBase) : new object[0];
			Areas = r.Data.tripsInfo?.Any(p => p?.areaMapFileName != null) ?? false;

			var parmsTabular = tableParameters.ToDictionary(p => p.Key, p => p.Value.returnType);
			ChartItems = flags.HasFlag(CarTrackFlags.IncludeCharts)
				? (r.Data.tabularPrmsGroupChartInfoArray ?? new DevPrmsGroupChartInfo[0]).Select(p => new JChartItem(p, CHART_EXCEPT_NAMES, CHART_EXCEPT_TYPES, parmsTabular)).ToArray()
				: new JChartItem[0];

			var ff = r.OnlineInfo?.finalFields;
			if (ff != null)
			{
				LastDT = ff.LastUDT;
				lastCrdDT = ff.LastCrdUDT;
				LastSpeed = ff.Speed;
				Angle = (int)ff.Course;
				LastPosition = new PNT(ff.Coords.latitude, ff.Coords.longitude);
			}
		}
	}
}
