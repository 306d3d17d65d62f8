internal class SessionState
{
	internal double Scale;

	// The shapes set and read the screen X above under these names.
	internal double CentreX { get => Scale; set => Scale = value; }
	internal double Offset { get => Scale; set => Scale = value; }
	internal double Anchor { get => Scale; set => Scale = value; }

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
