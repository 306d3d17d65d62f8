namespace BINParser
{
	/// <summary>An analog inputs record: the raw reading of each input and the internal supply voltage.</summary>
	public class DeviceAnalogRecord : DeviceRecord
	{
		public AnalogItem[] Values = new AnalogItem[2];
		public double InternalVoltageRaw;
	}

	/// <summary>One analog input's raw reading.</summary>
	public struct AnalogItem
	{
		public double Raw;
	}
}
