namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// Names and aliases of the standard device parameters that the classic trip report reads.
	/// Numbered units are built as unit + number + suffix, e.g. FUEL_TANK + "1" + FUEL_LEVEL gives
	/// "Tank1FuelLevel" (the pattern of the default names in ParametersMapping).
	/// </summary>
	internal static class AG_Sensors
	{
		// trip parameters found by name
		public const string FIRST_LOCATION = "FirstLocation";
		public const string LAST_LOCATION = "LastLocation";
		public const string FIRST_REGISTERED_TIME = "FirstRegisteredTime";
		public const string LAST_REGISTERED_TIME = "LastRegisteredTime";
		public const string FIRST_PARK_TIME = "FirstParkTime";
		public const string LAST_PARK_TIME = "LastParkTime";
		public const string FIRST_MOVE_TIME = "FirstMoveTime";
		public const string LAST_MOVE_TIME = "LastMoveTime";
		public const string STREET = "Street";
		public const string PLATON_SECTION = "PlatonSection";
		public const string TOTAL_DISTANCE = "TotalDistance";
		public const string TOTAL_DURATION = "TotalDuration";
		public const string MOVE_DURATION = "MoveDuration";
		public const string PARK_DURATION = "ParkDuration";
		public const string PARKS = "Parks";
		public const string MAXIMAL_SPEED = "MaxSpeed";
		public const string AVERAGE_SPEED = "AverageSpeed";
		public const string OVERSPEED = "Overspeed";
		public const string OVERSPEED_COUNTER = "OverspeedCount";
		public const string AREA = "Area";
		public const string TOTAL_AREA = "TotalArea";
		public const string COMPLETED_AREA = "CompletedArea";
		public const string OVERLAP_AREA = "OverlapArea";
		public const string UNCOMPLETED_AREA = "UncompletedArea";
		public const string OVERLAP_COUNTER_MAXIMUM = "OverlapCounterMax";
		public const string IMPLEMENTATION = "Implement";
		public const string IMPLEMENTATION_WIDTH = "ImplementWidth";

		// parameters found by alias
		public const string CMPLTE_DISTANCE = "CompleteDistance";
		public const string DRIVER = "Driver";
		public const string GEO_FENCE_1 = "GeoFence1";
		public const string GEO_FENCE_1_FIRST_ID = "GeoFence1FirstID";
		public const string GEO_FENCE_1_LAST_ID = "GeoFence1LastID";
		public const string GEO_FENCE_1_FIRST_ADDRESS = "GeoFence1FirstAddress";
		public const string GEO_FENCE_1_LAST_ADDRESS = "GeoFence1LastAddress";
		public const string GEO_FENCE_1_FIRST_TYPE = "GeoFence1FirstType";
		public const string GEO_FENCE_1_LAST_TYPE = "GeoFence1LastType";
		public const string GEO_FENCE_2 = "GeoFence2";
		public const string GEO_FENCE_2_FIRST_ID = "GeoFence2FirstID";
		public const string GEO_FENCE_2_LAST_ID = "GeoFence2LastID";
		public const string GEO_FENCE_2_FIRST_ADDRESS = "GeoFence2FirstAddress";
		public const string GEO_FENCE_2_LAST_ADDRESS = "GeoFence2LastAddress";
		public const string GEO_FENCE_2_FIRST_TYPE = "GeoFence2FirstType";
		public const string GEO_FENCE_2_LAST_TYPE = "GeoFence2LastType";

		// numbered units and their suffixes
		public const string COUNTER = "Counter";
		public const string FUEL_TANK = "Tank";
		public const string FUEL_LEVEL = "FuelLevel";
		public const string FUEL_COUNTER_PLUS = "FuelUpCount";
		public const string FUEL_VOLUME_PLUS = "FuelUpVol";
		public const string FUEL_COUNTER_MINUS = "FuelDnCount";
		public const string FUEL_VOLUME_MINUS = "FuelDnVol";
		public const string MOTOR = "Engine";
		public const string TAG_MOTOHOURS = "Motohours";
		public const string MOTOHOURS_IN_MOVE = "MHInMove";
		public const string MOTOHOURS_ON_PARKS = "MHOnParks";
		public const string FUEL_CONSUMPTION = "FuelConsum";
		public const string FUEL_CONSUMPTION_MOTOR = "FuelConsumInMove";
		public const string FUEL_CONSUMPTION_PARKS = "FuelConsumOnParks";
		public const string ADD_SENSOR = "Sensor";
		public const string ON_COUNTER = "OnCount";
		public const string ON_DISTANCE = "OnDistance";
		public const string ON_DURATION = "OnDuration";
		public const string FIRST_ON_TIME = "FirstOnTime";
		public const string FIRST_ON_DISTANCE = "FirstOnDistance";
		public const string LAST_ON_TIME = "LastOffTime";
		public const string LAST_ON_DISTANCE = "LastOffDistance";
	}
}
