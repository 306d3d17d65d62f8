namespace BINParser
{
	/// <summary>A CAN record of the second kind: the fuel tanks' readings (none where a tank gave none).</summary>
	public class DeviceCAN2Record : DeviceRecord
	{
		public CAN2Item[] Values = new CAN2Item[6];
	}

	/// <summary>One tank's reading.</summary>
	public class CAN2Item
	{
		public int TankID;
		public bool Valid;
		public double Value;
	}
}
