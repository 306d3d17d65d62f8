namespace BINParser
{
	/// <summary>An extended record of the LS1 level sensors: the readings of two sensors.</summary>
	public class DeviceLS1ExtRecord : DeviceRecord
	{
		public LS1ExtItem[] Values = new LS1ExtItem[2];
	}

	/// <summary>One LS1 sensor's reading.</summary>
	public struct LS1ExtItem
	{
		public int SensorID;
		public bool Valid;
		public double Value;
	}
}
