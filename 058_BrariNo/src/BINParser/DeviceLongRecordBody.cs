namespace BINParser
{
	/// <summary>One body record of a long message: its number in the message and its six bytes.</summary>
	public class DeviceLongRecordBody : DeviceRecord
	{
		public int RecordIndex;
		public byte[] Data = new byte[6];
	}
}
