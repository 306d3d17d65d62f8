namespace BINParser
{
	/// <summary>A record of the temperature sensors: one reading of each sensor it carries.</summary>
	public class DeviceTempSensorRecord : DeviceRecord
	{
		public SensorTempItem[] Values = new SensorTempItem[4];
	}

	/// <summary>One temperature sensor's reading (none when the sensor gave no value).</summary>
	public struct SensorTempItem
	{
		public int ID;
		public double? Value;
	}
}
