using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// A device provider's sign-in on a data server: either the devices it may read (answered by the server, or from
	/// the offline store or an offline reader) with the user's role and whether the security page is shown, or the
	/// error that asks for the sign-in again (its code and message, which the login form shows).
	/// </summary>
	public class ServerAuthenticateResult
	{
		public bool AuthRequired { get; }
		public HashSet<int> Items { get; }
		public bool IsOffline { get; }
		public int ErrorCode { get; }
		public string ErrorMessage { get; }
		public string RoleName { get; set; }
		public bool ShowSecurityTab { get; set; }
		// whether the server keeps the user's attributes (the role the settings are stored under)
		public bool SupportRoles { get; set; }

		public ServerAuthenticateResult(bool authRequired, IEnumerable<int> items, bool isOffline)
		{
			AuthRequired = authRequired;
			Items = new HashSet<int>(items ?? new int[0]);
			IsOffline = isOffline;
		}

		public ServerAuthenticateResult(bool authRequired, int errorCode, string errorMessage)
		{
			AuthRequired = authRequired;
			ErrorCode = errorCode;
			ErrorMessage = errorMessage;
		}
	}
}
