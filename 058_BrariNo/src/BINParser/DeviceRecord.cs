namespace BINParser
{
	/// <summary>
	/// A device record with its raw fields: the attribute, the two data words and the flags, as read from the
	/// device's binary data.
	/// </summary>
	public class DeviceRecord : DeviceRecordLite
	{
		public int ATTR;
		public long DATA_1;
		public long DATA_2;
		public int FLAGS;
	}
}
