namespace BINParser
{
	/// <summary>A CAN record of the third kind: which of the engine's readings (fuel, revolutions, running times) it carries.</summary>
	public class DeviceCAN3Record : DeviceRecord
	{
		public EngineReadings TI_DHT = new EngineReadings();

		public class EngineReadings
		{
			public bool Fuel_In;
			public bool Rpm1_In;
			public bool Rpm2_In;
			public bool Rpm3_In;
			public bool Rt1_In;
			public bool Rt2_In;
			public bool MotorHoursWorking_In;
			public bool Add_In;
		}
	}
}
