namespace BINParser
{
	/// <summary>
	/// What a counter of a counters record counts: the vehicle speed and engine speed counters give frequency samples,
	/// an idle indication counter marks its channel as idle.
	/// </summary>
	public enum CounterType
	{
		VehSpeedeme,
		EngSpeed,
		IdleIndication,
	}
}
