using System;

namespace GarraTix
{
	/// <summary>
	/// The fields every device's latest state has: when data and coordinates came last, and where the device is.
	/// </summary>
	public partial class FinalFields
	{
		public DateTime LastUDT;
		public DateTime LastCrdUDT;
		public DateTime LastDT;
		public Coordinates Coords = Coordinates.Empty;
		// time of the latest entry, of the latest entry with coordinates, and the device's location
		public DateTime UDT;
		public DateTime LastCrdDT;
		public Location Location;
		// time moved, parked and tracked over the period
		public TimeSpan MoveTime;
		public TimeSpan ParkTime;
		public TimeSpan TrackingTime;
		// how long cutting the period into trips took
		public TimeSpan TripsSharingTime;
		// the first entry, the first entry with coordinates and the first time of the period
		public DateTime FirstUDT;
		public DateTime FirstCrdUDT;
		public DateTime FirstDT;
		// the device's latest course and speed, and the trail of its latest points
		public double Course;
		public double Speed;
		public Coordinates[] TrailCoords;
		public double[] TrailCourse;
		// the time in flight, and whether moving, parking or flight outlasts the period's data
		public TimeSpan FlightTime;
		public bool MoveTimeGreater;
		public bool ParkTimeGreater;
		public bool FlightTimeGreater;
		/// <summary>The trip the device is on now.</summary>
		public TripInfo OnlineTripInfo;
		// the latest route status and its time
		public int LastRouteStatus;
		public DateTime LastRouteStatusUDT;
		// the number of entries, and of each record type (all, and the inner parts of long records)
		public int EntriesNum;
		public int[] TypifiedEntriesNumArray;
		public int[] TypifiedIntermedEntriesNumArray;
		// how long loading, time filtration, geofence finding, address search and the computing took
		public TimeSpan LoadingTime;
		public TimeSpan DTFilteringTime;
		public TimeSpan GFFindingTime;
		public TimeSpan SearchAddrTime;
		public TimeSpan SearchPhotoTime;
		public TimeSpan TabularCompTime;
		public TimeSpan TripCompTime;
		public TimeSpan FinalCompTime;
		/// <summary>An expression read the fields (read), and read them for the value it gave (actual_read).</summary>
		public bool read;
		public bool actual_read;

		public void resetRead()
		{
			read = false;
		}

		public void resetActualRead()
		{
			actual_read = false;
		}
	}
}
