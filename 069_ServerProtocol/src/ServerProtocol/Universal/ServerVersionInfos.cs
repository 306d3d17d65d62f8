using System;

namespace ServerProtocol.Universal
{
	/// <summary>
	/// The server versions from which the client offers a feature. No file gives the version that brought the key
	/// revision rights: it is taken as the newest server version a file names (the data requests' 5.5).
	/// </summary>
	public static class ServerVersionInfos
	{
		public static readonly Version KeyRevRightServerversion = new Version(5, 5, 0);
	}
}
