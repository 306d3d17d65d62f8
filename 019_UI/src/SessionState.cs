internal class SessionState
{
	internal double Scale;

	internal double Distance;

	internal int Level;

	internal bool IsEnabled;

	internal double Ratio;

	internal bool IsVisible;

	internal bool IsLocked;

	/// <summary>
	/// Sets nothing, so a new state starts with all numbers zero and every flag false.
	/// </summary>
	public SessionState()
	{
	}
}
