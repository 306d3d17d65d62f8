namespace BINParser
{
	/// <summary>A motion record: the altitude (none where not read).</summary>
	public class DeviceMotionRecord : DeviceRecord
	{
		public double? Altitude;
	}
}
