namespace BINParser
{
	/// <summary>A display status record: the status message as one 64-bit word.</summary>
	public class DeviceDisplayStatusRecord : DeviceRecord
	{
		public ulong Value;
	}
}
