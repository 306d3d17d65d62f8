using System;
using System.Collections.Generic;
using System.Drawing;

namespace GarraTix
{
	/// <summary>
	/// What a trip shows on the map: its circles and lines, the points of its track, the statuses of
	/// its status parameters, the track's default colour, where its geometry begins and ends, and the
	/// implements' tracks and polygons of the processed areas.
	/// </summary>
	public partial class TripInfo
	{
		public Circles[] circles;
		public Coordinates[] lines;
		public TrackPoint[] trackPoints;
		public SortedDictionary<string, TrackStatusesInfo> trackStatuses;
		public Color defaultTrackColor;
		public Coordinates geomFrom;
		public Coordinates geomTo;
		public DeviceTrack[] tracksForArea;
		public IUnitPolygon[] trackPolygonsForArea;
		/// <summary>The device's photos taken during the trip, each placed on the track (the report finds them).</summary>
		public PhotoInfo[] photoPoints;

		public TripInfo(Circles[] circles, Coordinates[] lines, TrackPoint[] trackPoints, SortedDictionary<string, TrackStatusesInfo> trackStatuses,
			Color defaultTrackColor, Coordinates geomFrom, Coordinates geomTo, DeviceTrack[] tracksForArea)
		{
			this.circles = circles;
			this.lines = lines;
			this.trackPoints = trackPoints;
			this.trackStatuses = trackStatuses;
			this.defaultTrackColor = defaultTrackColor;
			this.geomFrom = geomFrom;
			this.geomTo = geomTo;
			this.tracksForArea = tracksForArea;
		}
	}
}
