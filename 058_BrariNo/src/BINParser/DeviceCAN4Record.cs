namespace BINParser
{
	/// <summary>A CAN record of the fourth kind: the acceleration sensor's readings (none where not read).</summary>
	public class DeviceCAN4Record : DeviceRecord
	{
		public double? GSensorX;
		public double? GSensorY;
		public double? GSensorZ;
		public double? GSensorTAccX;
		public double? GSensorTAccY;
		public double? TiresFilterHours;
	}
}
