using System;

namespace GarraTix
{
	/// <summary>
	/// The user's credential for the proxy server (kept per user): the Windows login, or a login and password.
	/// </summary>
	public class NetworkLoginPasswordCredential
	{
		public bool WinAuth { get; set; }
		public string Login { get; set; }
		public string Password { get; set; }
	}
}
