namespace BINParser
{
	/// <summary>
	/// The parameter a numeric parameter record carries: the frequencies of channels 90 and 91 (frequency counters 9
	/// and 10).
	/// </summary>
	public enum NumericParamType
	{
		Frequency_90,
		Frequency_91,
	}
}
