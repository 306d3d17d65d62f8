using System;

namespace GarraTix
{
	/// <summary>A data server's connection settings as a loader hands them out (IServerLoader.GetServerInfo).</summary>
	public partial class HostSetting
	{
		public string Host { get; set; }

		public int Port { get; set; }

		public string Login { get; set; }

		public string Password { get; set; }

		public ServerVersion Version { get; set; }
	}
}
