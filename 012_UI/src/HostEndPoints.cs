using GarraTix;

namespace ZennoDor.Modules.OnlineDeviceProvider
{
	/// <summary>A network data server as 012 keys its devices by it (ServerExtensions.ToHostEndPoint): its name, host, port and version, and the user it is reached as.</summary>
	public class NetHostEndPoint : HostEndPoint
	{
		public readonly string name;
		public readonly string defaultDataID;

		public NetHostEndPoint(string name, string hostName, int port, ServerVersion version, string defaultDataID)
			: base(hostName, port, version)
		{
			this.name = name;
			this.defaultDataID = defaultDataID;
		}
	}

	/// <summary>A data server in a shared folder (SMB): its name and path, which stands as its host.</summary>
	public class SmbHostEndPoint : HostEndPoint
	{
		public readonly string name;

		public SmbHostEndPoint(string name, string path)
			: base(path, 0)
		{
			this.name = name;
		}
	}
}
