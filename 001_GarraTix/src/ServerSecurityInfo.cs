using System;

namespace GarraTix
{
	/// <summary>
	/// What a data server says of the scheme's security for a role or a device (036's data base module builds one per
	/// role and per serial number from the servers' sign-in results): whether it was answered from the offline store,
	/// whether the server knows roles, whether the security page is shown, the role and the server.
	/// Of two for the same role or device the lower one stands: a server's answer before the offline store's, and the
	/// one that hides the security page before the one that shows it.
	/// </summary>
	public class ServerSecurityInfo : IComparable<ServerSecurityInfo>
	{
		public readonly bool isOffline;
		public readonly bool isSecuritySupported;
		public readonly bool showSecurity;
		public readonly string roleName;
		public readonly HostEndPoint host;

		public ServerSecurityInfo(bool isOffline, bool isSecuritySupported, bool showSecurity, string roleName, HostEndPoint host)
		{
			this.isOffline = isOffline;
			this.isSecuritySupported = isSecuritySupported;
			this.showSecurity = showSecurity;
			this.roleName = roleName;
			this.host = host;
		}

		public int CompareTo(ServerSecurityInfo other)
		{
			if (other == null) return -1;
			if (isOffline != other.isOffline) return isOffline ? 1 : -1;
			return showSecurity.CompareTo(other.showSecurity);
		}
	}
}
