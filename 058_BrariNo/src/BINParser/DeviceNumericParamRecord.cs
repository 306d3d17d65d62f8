namespace BINParser
{
	/// <summary>A numeric parameter record: which parameter and its value.</summary>
	public class DeviceNumericParamRecord : DeviceRecord
	{
		public NumericParamType ParamType;
		public long ParamValue;
	}
}
