namespace BINParser
{
	/// <summary>A fuel dispenser (RS-485) record that ends a filling.</summary>
	public class RS485_FuelDurationRecord : DeviceRecord
	{
	}
}
