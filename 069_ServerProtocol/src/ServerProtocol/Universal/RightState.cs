namespace ServerProtocol.Universal
{
	/// <summary>
	/// Two-state right; RightStateAdvanced adds an inherited state.
	/// </summary>
	public enum RightState
	{
		Forbidden = 0,
		Allowed = 1
	}
}
