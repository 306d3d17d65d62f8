using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Socks
{
	/// <summary>
	/// What the proxy clients share: the proxy's address and credential, the connect timeout in
	/// milliseconds and the last connection made.
	/// </summary>
	public abstract class ProxyClientBase : IProxyClient
	{
		public string ProxyHost { get; set; }
		public int ProxyPort { get; set; }
		public ProxyCredential Credential { get; set; }
		public int ConnectTimeout { get; set; } = 30000;
		public TcpClient Client { get; set; }

		public abstract string ProxyName { get; }
		public abstract Stream Stream { get; }

		public abstract TcpClient CreateConnection(string destinationHost, int destinationPort);
		public abstract void CreateConnectionAsync(string destinationHost, int destinationPort);
		public abstract IProxyConnection Connect(string destinationHost, int destinationPort);
		public abstract HttpWebRequest CreateWebRequest(string url);
	}

	/// <summary>
	/// User name and password for the proxy server.
	/// </summary>
	public class ProxyCredential
	{
		public string UserName { get; set; }
		public string Password { get; set; }

		public ProxyCredential(string userName, string password)
		{
			UserName = userName;
			Password = password;
		}
	}

	public static class ProxyCredentialExtenders
	{
		/// <summary>
		/// No credential (null) gives none.
		/// </summary>
		public static NetworkCredential ToNetworkCredential(this ProxyCredential credential)
			=> credential == null ? null : new NetworkCredential(credential.UserName, credential.Password);
	}
}

/// <summary>
/// Base of the connections a proxy client opens (global, where HttpTunnelConnection names it).
/// </summary>
internal abstract class ProxyConnectionBase : Socks.IProxyConnection
{
	public abstract TcpClient TcpClient { get; }
	public abstract Socket Socket { get; }
	public abstract Stream Stream { get; }

	public void Dispose()
	{
		Dispose(true);
		System.GC.SuppressFinalize(this);
	}

	protected abstract void Dispose(bool disposing);
}
