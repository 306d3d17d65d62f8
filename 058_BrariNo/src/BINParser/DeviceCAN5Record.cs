namespace BINParser
{
	/// <summary>
	/// A CAN record of the fifth kind: the vehicle's total distance and the top gear values (overall and of the first
	/// three gears); none where not read.
	/// </summary>
	public class DeviceCAN5Record : DeviceRecord
	{
		public long? TotalDistance;
		public double? GearMaxValue;
		public double? GearMax1stValue;
		public double? GearMax2ndValue;
		public double? GearMax3rdValue;
	}
}
