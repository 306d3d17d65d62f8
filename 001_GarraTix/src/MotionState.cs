namespace GarraTix
{
	/// <summary>
	/// How the vehicle moves at an entry (0: neither moving nor in flight).
	/// </summary>
	public enum MotionState
	{
		Moving = 1,
		Flight = 2
	}
}
