namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// Names and aliases of the standard device parameters that the classic trip report reads.
	/// Numbered units are built as unit + number + suffix. The names the code holds elsewhere (the compiled
	/// expressions of the standard parameters in 067: FirstLocation, StartOfFirstReg, EndOfLastPark, ParkCount...)
	/// stand as they are there; the others are in no file and hold the placeholder made from their name.
	/// </summary>
	internal static class AG_Sensors
	{
		// trip parameters found by name
		public const string FIRST_LOCATION = "FirstLocation";
		public const string LAST_LOCATION = "LastLocation";
		public const string FIRST_REGISTERED_TIME = "StartOfFirstReg";
		public const string LAST_REGISTERED_TIME = "EndOfLastReg";
		public const string FIRST_PARK_TIME = "StartOfFirstPark";
		public const string LAST_PARK_TIME = "EndOfLastPark";
		public const string FIRST_MOVE_TIME = "StartOfFirstMove";
		public const string LAST_MOVE_TIME = "EndOfLastMove";
		public const string STREET = "sSTREET";
		public const string PLATON_SECTION = "sPLATON_SECTION";
		public const string TOTAL_DISTANCE = "TotalDistance";
		public const string TOTAL_DURATION = "TotalDuration";
		public const string MOVE_DURATION = "MoveDuration";
		public const string PARK_DURATION = "ParkDuration";
		public const string PARKS = "ParkCount";
		public const string MAXIMAL_SPEED = "MaxSpeed";
		public const string AVERAGE_SPEED = "AverageSpeed";
		public const string OVERSPEED = "Overspeed";
		public const string OVERSPEED_COUNTER = "OverspeedCount";
		public const string AREA = "sAREA";
		public const string TOTAL_AREA = "sTOTAL_AREA";
		public const string COMPLETED_AREA = "sCOMPLETED_AREA";
		public const string OVERLAP_AREA = "sOVERLAP_AREA";
		public const string UNCOMPLETED_AREA = "sUNCOMPLETED_AREA";
		public const string OVERLAP_COUNTER_MAXIMUM = "sOVERLAP_COUNTER_MAXIMUM";
		public const string IMPLEMENTATION = "sIMPLEMENTATION";
		public const string IMPLEMENTATION_WIDTH = "sIMPLEMENTATION_WIDTH";

		// parameters found by alias
		public const string CMPLTE_DISTANCE = "sCMPLTE_DISTANCE";
		public const string DRIVER = "sDRIVER";
		public const string GEO_FENCE_1 = "GeoFence1";
		public const string GEO_FENCE_1_FIRST_ID = "sGEO_FENCE_1_FIRST_ID";
		public const string GEO_FENCE_1_LAST_ID = "sGEO_FENCE_1_LAST_ID";
		public const string GEO_FENCE_1_FIRST_ADDRESS = "sGEO_FENCE_1_FIRST_ADDRESS";
		public const string GEO_FENCE_1_LAST_ADDRESS = "sGEO_FENCE_1_LAST_ADDRESS";
		public const string GEO_FENCE_1_FIRST_TYPE = "sGEO_FENCE_1_FIRST_TYPE";
		public const string GEO_FENCE_1_LAST_TYPE = "sGEO_FENCE_1_LAST_TYPE";
		public const string GEO_FENCE_2 = "sGEO_FENCE_2";
		public const string GEO_FENCE_2_FIRST_ID = "sGEO_FENCE_2_FIRST_ID";
		public const string GEO_FENCE_2_LAST_ID = "sGEO_FENCE_2_LAST_ID";
		public const string GEO_FENCE_2_FIRST_ADDRESS = "sGEO_FENCE_2_FIRST_ADDRESS";
		public const string GEO_FENCE_2_LAST_ADDRESS = "sGEO_FENCE_2_LAST_ADDRESS";
		public const string GEO_FENCE_2_FIRST_TYPE = "sGEO_FENCE_2_FIRST_TYPE";
		public const string GEO_FENCE_2_LAST_TYPE = "sGEO_FENCE_2_LAST_TYPE";

		// numbered units and their suffixes
		public const string COUNTER = "sCOUNTER";
		public const string FUEL_TANK = "sFUEL_TANK";
		public const string FUEL_LEVEL = "sFUEL_LEVEL";
		public const string FUEL_COUNTER_PLUS = "sFUEL_COUNTER_PLUS";
		public const string FUEL_VOLUME_PLUS = "sFUEL_VOLUME_PLUS";
		public const string FUEL_COUNTER_MINUS = "sFUEL_COUNTER_MINUS";
		public const string FUEL_VOLUME_MINUS = "sFUEL_VOLUME_MINUS";
		public const string MOTOR = "sMOTOR";
		public const string TAG_MOTOHOURS = "sTAG_MOTOHOURS";
		public const string MOTOHOURS_IN_MOVE = "sMOTOHOURS_IN_MOVE";
		public const string MOTOHOURS_ON_PARKS = "sMOTOHOURS_ON_PARKS";
		public const string FUEL_CONSUMPTION = "sFUEL_CONSUMPTION";
		public const string FUEL_CONSUMPTION_MOTOR = "sFUEL_CONSUMPTION_MOTOR";
		public const string FUEL_CONSUMPTION_PARKS = "sFUEL_CONSUMPTION_PARKS";
		public const string ADD_SENSOR = "sADD_SENSOR";
		public const string ON_COUNTER = "sON_COUNTER";
		public const string ON_DISTANCE = "sON_DISTANCE";
		public const string ON_DURATION = "sON_DURATION";
		public const string FIRST_ON_TIME = "sFIRST_ON_TIME";
		public const string FIRST_ON_DISTANCE = "sFIRST_ON_DISTANCE";
		public const string LAST_ON_TIME = "sLAST_ON_TIME";
		public const string LAST_ON_DISTANCE = "sLAST_ON_DISTANCE";
	}
}
