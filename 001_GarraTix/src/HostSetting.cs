using System;

namespace GarraTix
{
	/// <summary>
	/// A server the program reaches: its address, the credentials it signs in with and the kind of server
	/// (its protocol version or role). Written from its callers (012, 036, 037, 047).
	/// </summary>
	public class HostSetting
	{
		public string Host { get; set; }
		public int Port { get; set; }
		public string Login { get; set; }
		public string Password { get; set; }
		public ServerVersion Version { get; set; }
	}

	/// <summary>
	/// The kind of a server in the program's server list (<see cref="HostSetting.Version"/>), with the names
	/// its callers use.
	/// </summary>
	public enum ServerVersion
	{
		Version1,
		Version2,
		Version3,
		Version4,
		Old,
		New,
		OnlineDeviceProvider,
		// a server of user accounts (the user manager lists these)
		User_Monitor,
	}
}
