namespace BINParser
{
	/// <summary>An iButton (touch key, card) record: the kind of key, its number and its code.</summary>
	public class DeviceIButtonRecord : DeviceRecord
	{
		public byte Type;
		public int Number;
		public long Value;
	}
}
