using System;

namespace GarraTix
{
	/// <summary>
	/// The fields every device's latest state has: when data and coordinates came last, and where the device is.
	/// </summary>
	public class FinalFields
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
	}
}
