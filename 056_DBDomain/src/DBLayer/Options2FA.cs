/*
 * Holds a user's second-factor data: a registered FIDO credential, or an authenticator domain and
 * secret key.
 */
using System;

namespace DBLayer
{
	public class Options2FA_FIDO
	{
		public string CredentialID { get; set; }
		public string PublicKey { get; set; }
		public DateTime Registered { get; set; }
	}

	public class Options2FA_GoogleAuthenticator
	{
		public string Domain { get; set; }
		public string SecretKey { get; set; }
	}
}
