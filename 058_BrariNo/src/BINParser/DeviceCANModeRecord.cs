namespace BINParser
{
	/// <summary>A CAN record of the power mode: the battery voltage (none where not read).</summary>
	public class DeviceCANModeRecord : DeviceRecord
	{
		public double? BatteryVoltage;
	}
}
