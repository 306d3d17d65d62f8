namespace BINParser
{
	/// <summary>A record of the fuel level sensors (LLS): one reading of each sensor it carries.</summary>
	public class DeviceLLSRecord : DeviceRecord
	{
		public LLSItem[] Values = new LLSItem[4];
	}

	/// <summary>One level sensor's reading: the sensor, whether the reading is valid and the level.</summary>
	public struct LLSItem
	{
		public int ID;
		public bool Valid;
		public double Value;
	}
}
