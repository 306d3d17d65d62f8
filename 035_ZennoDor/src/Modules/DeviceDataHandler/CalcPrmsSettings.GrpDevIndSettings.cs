using GarraTix;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	///  settings for correction by parameters
	/// </summary>
	public sealed class CorrByPrmsSettings : IAutoGRAPHSettings
	{
		string[] IAutoGRAPHSettings.Descriptions => new[] { "Calculation|Correction by parameters|aline track register movement" };

		/// <summary>
		/// define parameter and values, using to align track
		/// </summary>
		public ConditionProps alineTrack { get; set; }

		/// <summary>
		/// define parameter and values, using to register movement
		/// </summary>
		public ConditionProps registerMovement { get; set; }
		// не прибавлять к треку, если не было зарегистрированного движения - (с ограничением по количеству координат)
		/// <summary>
		/// do not add coordinates to track, if they are not logged
		/// </summary>
		public bool dontAlineTrack { get; set; }
		/// <summary>
		/// coordinate number to compare parameter value from last coordinate value
		/// </summary>
		public int dontAlineTrackDist { get; set; }

		/// <summary>
		/// default constructor
		/// </summary>
		public CorrByPrmsSettings()
		{
			alineTrack = new ConditionProps();
			registerMovement = new ConditionProps();
			dontAlineTrack = true;
			dontAlineTrackDist = 100;
		}

		/// <summary>
		/// getting list of parameters' names using in correction
		/// </summary>
		/// <returns>list of parameters' names</returns>
		internal HashSet<string> GetUsedPrmsName()
		{
			HashSet<string> usedPrmsNames = new HashSet<string>();
			if (!string.IsNullOrEmpty(alineTrack?.parameter)) usedPrmsNames.Add(alineTrack.parameter);
			if (!string.IsNullOrEmpty(registerMovement?.parameter)) usedPrmsNames.Add(registerMovement.parameter);
			return usedPrmsNames;
		}
	}

	/// <summary>
	///  group device individuals settings
	/// </summary>
	public sealed class GrpDevIndSettings : IAutoGRAPHSettings
	{
		string[] IAutoGRAPHSettings.Descriptions => new[] { "Calculation|Filtration and correction", "Appearance|Track colouring" };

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
		/// do additional coordinates correction
		/// </summary>
		public bool additionalCoordinatesCorrection { get; set; }
		/// <summary>
		/// do additional coordinates correction
		/// </summary>
		public bool additionalParameterValuesCorrection { get; set; }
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
		/// define maximum duration of the track
		/// </summary>
		public int trackMaxDuration { get; set; }
		/// <summary>
		/// coloring the track
		/// </summary>
		public ColoringSettings mainTrackColoring { get; set; }
		/// <summary>
		/// online tracking settings
		/// </summary>
		public ConditionProps onlineTrack { get; set; }
		/// <summary>
		/// define if mainTrackColoring is using
		/// </summary>
		public bool useMainTrackColoring { get; set; }
		/// <summary>
		/// coloring the track, online
		/// </summary>
		public ColoringSettings onlineTrackColoring { get; set; }

		/// <summary>
		/// default constructor
		/// </summary>
		public GrpDevIndSettings()
		{
			timeFiltrationSettings = new TimeFiltrationSettings();
			acceptableSignalStrength = 1;
			skipZeroCoordinates = true;
			skipCorrectBeforeTime = 0;
			skipCorrectAfterTime = 10;
			maximalAngularVelocity = 10;
			maximalAcceleration = 1.5;
			minimalAcceleration = -3;
			parksSearch = ParksSearch.Fast;
			parkZoneRadius = 10;
			moveParkLimit = 60;
			summerNormStart = new DateTime(DateTime.Now.Year, 4, 15);
			summerNormEnd = new DateTime(DateTime.Now.Year, 10, 15);
			takeoffSpeed = 120;
			moveFlightLimit = 10;
			departuresMaxDistance = 20;
			trackMaxDuration = 15;
			mainTrackColoring = new ColoringSettings { definedBy = ColorDefinedBy.Value, defaultColor = Color.Lime.ToArgb(), parameter = "Speed", oneColors = new[] { new ColorProps { color = Color.Lime.ToArgb(), value = 0 }, new ColorProps { color = Color.Yellow.ToArgb(), value = 60 }, new ColorProps { color = Color.Red.ToArgb(), value = 90 } } };
			onlineTrack = new ConditionProps();
			useMainTrackColoring = true;
			onlineTrackColoring = new ColoringSettings { definedBy = ColorDefinedBy.Value, defaultColor = Color.White.ToArgb(), parameter = "Height", oneColors = new[] { new ColorProps { color = Color.White.ToArgb(), value = 100 }, new ColorProps { color = Color.Yellow.ToArgb(), value = 300 }, new ColorProps { color = Color.Lime.ToArgb(), value = 1000 }, new ColorProps { color = Color.Aqua.ToArgb(), value = 3000 }, new ColorProps { color = Color.Blue.ToArgb(), value = 8000 }, new ColorProps { color = Color.Magenta.ToArgb(), value = 12000 }, new ColorProps { color = Color.Red.ToArgb(), value = 13000 } } };
		}

		/// <summary>
		/// separate settings on two classes
		/// </summary>
		/// <returns>array of two classes</returns>
		public IAutoGRAPHSettings[] createNewSettings()
		{
			TrackColoringSettings trackColoringClass = new TrackColoringSettings { trackMaxDuration = trackMaxDuration, mainTrackColoring = mainTrackColoring, onlineTrack = onlineTrack, useMainTrackColoring = useMainTrackColoring, onlineTrackColoring = onlineTrackColoring };
			trackColoringClass.ConvertColoringSettings();
			return new IAutoGRAPHSettings[]
			{
				new FltrCorrSettings
				{
					timeFiltrationSettings = timeFiltrationSettings,
					acceptableSignalStrength = acceptableSignalStrength,
					skipZeroCoordinates = skipZeroCoordinates,
					skipCorrectCoordinates = skipCorrectCoordinates,
					skipCorrectBeforeTime = skipCorrectBeforeTime,
					skipCorrectAfterTime = skipCorrectAfterTime,
					useMaximalAngularVelocity = useMaximalAngularVelocity,
					maximalAngularVelocity = maximalAngularVelocity,
					useMaximalAcceleration = useMaximalAcceleration,
					maximalAcceleration = maximalAcceleration,
					useMinimalAcceleration = useMinimalAcceleration,
					minimalAcceleration = minimalAcceleration,
					additionalCoordinatesCorrection = additionalCoordinatesCorrection,
					additionalParameterValuesCorrection = additionalParameterValuesCorrection,
					parksSearch = parksSearch,
					parkZoneRadius = parkZoneRadius,
					moveParkLimit = moveParkLimit,
					parkStartCorrection = true,
					distanceCalculation = distanceCalculation,
					matchAltitude = matchAltitude,
					summerNormStart = summerNormStart,
					summerNormEnd = summerNormEnd,
					flightsSearch = flightsSearch,
					takeoffSpeed = takeoffSpeed,
					moveFlightLimit = moveFlightLimit,
					departuresMaxDistance = departuresMaxDistance,
					departuresMaxDuration = departuresMaxDuration
				},
				trackColoringClass
			};
		}
	}
}
