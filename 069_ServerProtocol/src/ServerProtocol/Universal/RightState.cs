namespace ServerProtocol.Universal
{
	/// <summary>
	/// Two-state right; RightStateAdvanced adds an inherited state.
	/// </summary>
	public enum RightState
	{
		Forbidden = 0,
		Allowed = 1,
		// 036's rights calculator's name of a forbidden right
		Deny = Forbidden
	}
}
