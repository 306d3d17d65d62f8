namespace GarraTix.Classes
{
	/// <summary>
	/// The access a user's role gives to a kind of settings.
	/// </summary>
	public enum SecurityLevel
	{
		None,
		Deny,
		ReadWrite,
		FullAccess
	}
}
