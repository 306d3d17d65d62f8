namespace BINParser
{
	/// <summary>The header of a long message sent in body records of six bytes: its kind, its length in bytes and the number of bodies.</summary>
	public class DeviceLongRecordHeader : DeviceRecord
	{
		public int DataType;
		public int TotalLength;
		public int RecordCount;
	}
}
