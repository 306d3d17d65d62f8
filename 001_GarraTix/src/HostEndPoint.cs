using System;

namespace GarraTix
{
	/// <summary>
	/// A data server as the modules key their devices by it: host and port (and the protocol version it
	/// speaks). Two with the same host and port are the same server: callers look a server's devices up
	/// by a new one (036's OnlineDeviceProvider) and match loaders to it by ToString (038).
	/// </summary>
	public class HostEndPoint
	{
		// properties, as the option sheet's grid binds its host and port columns by them (the settings store keeps them so too)
		public string hostName { get; set; }
		public int port { get; set; }
		public ServerVersion version;
		// the option sheet's "Authentication" column binds a point's server kind by this name: the loader version its list
		// offers (054's numbers: 1 = V4, 2 to 4 = HTTP); a point with one is a user sign-in server (New), else the old one
		public int authType { get => auth; set { auth = value; version = value > 0 ? ServerVersion.New : ServerVersion.Old; } }
		private int auth;
		// the same server's other addresses (036's online provider groups a server's points under the first and asks
		// them all for its devices); not part of the server's identity
		public HostEndPoint[] Secondary = new HostEndPoint[0];

		// a new row of the option sheet's host list (036 OnlineDeviceProviderGrpIndOptSheet), filled in by the user: the old
		// server (device passwords) until its "Authentication" column names a kind (a point of no kind the module loads from no server)
		public HostEndPoint() { version = ServerVersion.Old; }

		public HostEndPoint(string hostName, int port, ServerVersion version = default)
		{
			this.hostName = hostName;
			this.port = port;
			this.version = version;
		}

		public override bool Equals(object obj)
			=> obj is HostEndPoint other && hostName == other.hostName && port == other.port;

		public override int GetHashCode() => (hostName?.GetHashCode() ?? 0) ^ port;

		public override string ToString() => hostName + ":" + port;
	}
}
