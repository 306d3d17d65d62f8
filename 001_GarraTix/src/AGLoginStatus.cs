namespace GarraTix
{
	/// <summary>
	/// The outcome of a sign-in.
	/// </summary>
	public enum AGLoginStatus
	{
		InvalidUser,
	}
}
