namespace GarraTix
{
	/// <summary>
	/// What a switch point of a monitored value marks: the value entering the watched condition, or
	/// leaving it (changing away). 022's switch search sets these two; the other names are the same
	/// kinds as 071's rule filter (Enter, Leave) and 023's (BeginIndex, TimeAdjacentEvent) read them.
	/// </summary>
	public enum SwitchPointType
	{
		ValueStarted,
		ValueChanged,
		Enter = ValueStarted,
		Leave = ValueChanged,
		BeginIndex = ValueStarted,
		TimeAdjacentEvent = ValueChanged,
	}
}
