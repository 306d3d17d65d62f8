/*
 * Rejects every login: Authenticate clears IsAuthenticated and returns the InvalidUser status
 * code, whatever credentials it is given.
 */
using GarraTix;

namespace RennoNo.Module
{
	public sealed class SCAuthenticator : ISCAccessInfo
	{
		public SCAuthenticator()
		{
			
		}

		public bool IsAuthenticated { get; private set; }
		int ISCAccessInfo.Authenticate(string userName, int passwordHash, string server, string serviceCenter)
		{
			IsAuthenticated = false;
			return (int)AGLoginStatus.InvalidUser;
		}
	}
}
