namespace BINParser
{
	/// <summary>An extended level sensor record: the readings (level and temperature) of two sensors.</summary>
	public class DeviceLLSExtRecord : DeviceRecord
	{
		public LLSExtItem[] Values = new LLSExtItem[2];
	}

	/// <summary>One extended level sensor's reading.</summary>
	public struct LLSExtItem
	{
		public int SensorID;
		public bool Valid;
		public double Value;
		public double Temp;
	}
}
