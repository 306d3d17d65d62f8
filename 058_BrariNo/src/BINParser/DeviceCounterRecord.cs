namespace BINParser
{
	/// <summary>A counters record: the reading of each counter channel.</summary>
	public class DeviceCounterRecord : DeviceRecord
	{
		public CounterItem[] Values = new CounterItem[2];
	}

	/// <summary>
	/// One counter channel's reading: the channel number (from 1), what it counts, whether it is not the first reading of
	/// the channel, and the value (a frequency in hundredths).
	/// </summary>
	public struct CounterItem
	{
		public int ID;
		public CounterType CounterType;
		public bool IsntFirst;
		public long Value;
	}
}
