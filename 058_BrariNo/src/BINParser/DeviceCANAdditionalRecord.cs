namespace BINParser
{
	/// <summary>An additional CAN record: pressure, revolutions per second, humidity and temperature (none where not read).</summary>
	public class DeviceCANAdditionalRecord : DeviceRecord
	{
		public double? Pressure;
		public double? RPS;
		public double? RH;
		public double? TPTEMP;
	}
}
