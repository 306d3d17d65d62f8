namespace BINParser
{
	/// <summary>A fuel dispenser (RS-485) record: the amount filled and the card it was filled on.</summary>
	public class RS485_FuelTankRecord : DeviceRecord
	{
		public double Amount;
		public long CardID;
	}
}
