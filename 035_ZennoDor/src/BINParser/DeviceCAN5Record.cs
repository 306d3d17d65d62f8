namespace BINParser
{
	/// <summary>A CAN record of the fifth kind: the vehicle's total distance (none where not read).</summary>
	public class DeviceCAN5Record : DeviceRecord
	{
		public long? TotalDistance;
	}
}
