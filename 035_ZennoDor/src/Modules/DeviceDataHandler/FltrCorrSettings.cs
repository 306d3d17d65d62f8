using GarraTix;
using System;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	///  Filter and correct settings
	/// </summary>
	public sealed class FltrCorrSettings : IAutoGRAPHSettings
	{
		string[] IAutoGRAPHSettings.Descriptions => new[] { "Calculation|Filtration and correction|signal strength level coordinates angular velocity accelerations geo-fences departures parks flights altitude summer winter norm period radius duration calculation" };

		/// <summary>
		/// time filtration settings
		/// </summary>
		public TimeFiltrationSettings timeFiltrationSettings { get; set; }
		/// <summary>
		/// minimal possible signal strenght level
		/// </summary>
		public int acceptableSignalStrength { get; set; }
		/// <summary>
		/// skip low signal strength level coordinates
		/// </summary>
		public bool skipZeroCoordinates { get; set; }
		/// <summary>
		/// do not record teleportations for coordinates with bad/poor signal level
		/// </summary>
		public bool skipTeleportations { get; set; }
		/// <summary>
		/// skip correction of correct coordinates
		/// </summary>
		public bool skipCorrectCoordinates { get; set; }
		/// <summary>
		/// in the beginning of track
		/// </summary>
		public int skipCorrectBeforeTime { get; set; }
		/// <summary>
		/// the end of track
		/// </summary>
		public int skipCorrectAfterTime { get; set; }
		/// <summary>
		/// use in correction
		/// </summary>
		public bool useMaximalAngularVelocity { get; set; }
		/// <summary>
		/// angular velocity used in correction
		/// </summary>
		public double maximalAngularVelocity { get; set; }
		/// <summary>
		/// use in correction
		/// </summary>
		public bool useMaximalAcceleration { get; set; }
		/// <summary>
		/// acceleration used in correction
		/// </summary>
		public double maximalAcceleration { get; set; }
		/// <summary>
		/// use in correction
		/// </summary>
		public bool useMinimalAcceleration { get; set; }
		/// <summary>
		/// deceleration used in correction
		/// </summary>
		public double minimalAcceleration { get; set; }
		/// <summary>
		/// using iterpolation for move all points to the nearest road
		/// </summary>
		public bool mapMatching { get; set; }
		/// <summary>
		/// radius for points to move
		/// </summary>
		public int mapMatchingCapture { get; set; }
		/// <summary>
		/// do additional coordinates correction
		/// </summary>
		public bool additionalCoordinatesCorrection { get; set; }
		/// <summary>
		/// do additional coordinates correction
		/// </summary>
		public bool additionalParameterValuesCorrection { get; set; }
		// parking place
		/// <summary>
		/// parking detection parameter
		/// </summary>
		public ParksSearch parksSearch { get; set; }
		/// <summary>
		/// line parking (position)
		/// </summary>
		public int parkZoneRadius { get; set; }
		/// <summary>
		/// at least duration for detecting
		/// </summary>
		public int moveParkLimit { get; set; }
		/// <summary>
		/// using coordinate from the last park, if this track more, than 60 seconds
		/// </summary>
		public bool parkStartCorrection { get; set; }
		/// <summary>
		/// distance calculation method
		/// </summary>
		public DistanceCalculation distanceCalculation { get; set; }
		/// <summary>
		/// take altitude into account
		/// </summary>
		public bool matchAltitude { get; set; }
		/// <summary>
		/// norms depending on air temperature or season
		/// </summary>
		public DateTime summerNormStart { get; set; }
		/// <summary>
		/// norms depending on air temperature or season
		/// </summary>
		public DateTime summerNormEnd { get; set; }
		/// <summary>
		/// flights detection
		/// </summary>
		public bool flightsSearch { get; set; }
		/// <summary>
		/// flights take-off speed
		/// </summary>
		public int takeoffSpeed { get; set; }
		/// <summary>
		/// at least duration for detecting
		/// </summary>
		public int moveFlightLimit { get; set; }
		// расстояние до ближайшей геозоны
		/// <summary>
		/// geofence distance
		/// </summary>
		public int departuresMaxDistance { get; set; }
		/// <summary>
		/// at least duration for detecting
		/// </summary>
		public int departuresMaxDuration { get; set; }
		
		/// <summary>
		/// default constructor
		/// </summary>
		public FltrCorrSettings()
		{
			timeFiltrationSettings = new TimeFiltrationSettings();
			acceptableSignalStrength = 1;
			skipZeroCoordinates = true;
			skipCorrectCoordinates = true;
			skipCorrectBeforeTime = 0;
			skipCorrectAfterTime = 10;
			maximalAngularVelocity = 10;
			maximalAcceleration = 1.5;
			minimalAcceleration = -3;
			mapMatchingCapture = 50;
			parksSearch = ParksSearch.Fast;
			parkZoneRadius = 10;
			moveParkLimit = 60;
			parkStartCorrection = true;
			summerNormStart = new DateTime(DateTime.Now.Year, 4, 15);
			summerNormEnd = new DateTime(DateTime.Now.Year, 10, 15);
			takeoffSpeed = 120;
			moveFlightLimit = 10;
			departuresMaxDistance = 20;
		}
	}
}
