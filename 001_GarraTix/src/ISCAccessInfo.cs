namespace GarraTix
{
	/// <summary>
	/// Access through a service center: signs a user in and tells whether that succeeded.
	/// </summary>
	public interface ISCAccessInfo
	{
		bool IsAuthenticated { get; }

		/// <summary>Returns an <see cref="AGLoginStatus"/> code.</summary>
		int Authenticate(string userName, int passwordHash, string server, string serviceCenter);
	}
}
