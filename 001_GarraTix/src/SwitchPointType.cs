namespace GarraTix
{
	/// <summary>
	/// What a switch point of a monitored value marks: the value entering the watched condition, or
	/// leaving it (changing away); Enter and Leave for the same about an area.
	/// </summary>
	public enum SwitchPointType
	{
		ValueStarted,
		ValueChanged,
		Enter,
		Leave,
	}
}
