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
		FullAccess,
		// the properties registry's names: no access, the level that may add (and write)
		AccessDenied = Deny,
		add = ReadWrite,
		Write = ReadWrite,
		// as 036's stages viewer's tabs options check them
		Denied = Deny, Allowed = FullAccess,
	}
}
