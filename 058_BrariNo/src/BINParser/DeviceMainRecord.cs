namespace BINParser
{
	/// <summary>A main record: the position (degrees), the fix quality (HDOP, 0 without a fix) and whether the speed may be wrong.</summary>
	public class DeviceMainRecord : DeviceRecord
	{
		public double Latitude;
		public double Longitude;
		public int HDOP;
		public bool PossibleSpeedError;
	}
}
