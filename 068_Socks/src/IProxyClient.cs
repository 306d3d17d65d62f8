using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Socks
{
	/// <summary>
	/// A way out to a remote host: straight (NoProxyClient) or through a proxy server.
	/// </summary>
	public interface IProxyClient
	{
		string ProxyName { get; }
		string ProxyHost { get; set; }
		int ProxyPort { get; set; }
		TcpClient Client { get; set; }
		Stream Stream { get; }

		/// <summary>
		/// Opens a TCP connection to the destination and keeps it in Client.
		/// </summary>
		TcpClient CreateConnection(string destinationHost, int destinationPort);
		void CreateConnectionAsync(string destinationHost, int destinationPort);

		/// <summary>
		/// Opens a connection to the destination that the caller reads and writes through its Stream
		/// and disposes when done.
		/// </summary>
		IProxyConnection Connect(string destinationHost, int destinationPort);

		/// <summary>
		/// An HTTP request to url that goes the same way.
		/// </summary>
		HttpWebRequest CreateWebRequest(string url);
	}

	/// <summary>
	/// Anything that makes its connections through an IProxyClient given to it.
	/// </summary>
	public interface IProxyable
	{
		IProxyClient ProxyClient { get; set; }
	}

	public interface IProxyConnection : System.IDisposable
	{
		TcpClient TcpClient { get; }
		Socket Socket { get; }
		Stream Stream { get; }
	}
}
