using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;

namespace Socks
{
	/// <summary>
	/// This class implements a proxy client which can talk to a HTTP proxy server(Squid).
	/// It can connect to a HTTP proxy through the proxy server and also supports HTTP Basic authentication.
	/// </summary>
	public sealed partial class HttpProxyClient : ProxyClientBase
	{
		/// <summary>
		/// Reflection fields.
		/// </summary>
		private const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;

		private bool m_HTTPConnected = false;

		public override string ProxyName
		{
			get { return nameof(HttpProxyClient); }
		}

		public override Stream Stream
		{
			get { return m_Stream; }
		}

		private NetworkStream m_Stream { get; set; } = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="HttpProxyClient"/> class.
		/// </summary>
		/// <param name="proxyHost">The host name or an IP address of the proxy host.</param>
		/// <param name="proxyPort">The proxy port number.</param>
		/// <param name="credential">The ProxyCredential，if network credential if HTTP Basic password</param>
		/// <exception cref="ArgumentNullException"><c>proxyHost</c> is <c>null</c> or empty.</exception>
		public HttpProxyClient(string proxyHost, int proxyPort, ProxyCredential credential)
		{
			if (string.IsNullOrEmpty(proxyHost)) throw new ArgumentNullException("proxyHost");

			ProxyHost = proxyHost;
			ProxyPort = proxyPort;
			Credential = credential;
		}

		/// <summary>
		/// Creates the connection.
		/// </summary>
		/// <param name="destinationHost">The destination host.</param>
		/// <param name="destinationPort">The destination port.</param>
		[DebuggerStepThrough]
		override public TcpClient CreateConnection(string destinationHost, int destinationPort)
		{
			var stream = CreateNetworkStream(destinationHost, destinationPort);
			var method = stream.GetType().GetProperty("Client", flags);
			Socket ret = (Socket)method.GetValue(stream, null);
			var client = new TcpClient() { Client = ret };
			this.Client = client;
			return client;
		}

		private NetworkStream CreateNetworkStream(string HostName, int port)
		{
			var HttpWeb = CreateWebRequest(HostName, port);
			var response = HttpWeb.GetResponse();
			return CreateNetworkStream(response);
		}

		public override void CreateConnectionAsync(string destinationHost, int destinationPort)
		{
			throw new NotImplementedException("CreateConnectionAsync");
		}

		/// <summary>
		/// Connects the specified host through the HTTP proxy.
		/// </summary>
		/// <param name="destinationHost">The remove server host on which the service is running.</param>
		/// <param name="destinationPort">The remove server listening port.</param>
		/// <returns>An <see cref="IProxyConnection"/> which can used to send/receive from remote host.</returns>
		override public IProxyConnection Connect(string destinationHost, int destinationPort)
		{
			var connection = CreateWebRequest(destinationHost, destinationPort);
			var response = connection.GetResponse();
			return new HttpTunnelConnection(response);
		}

		override public HttpWebRequest CreateWebRequest(string url)
		{
			var HttpWeb = HttpWebRequest.Create(url) as HttpWebRequest;
			HttpWeb.Timeout = base.ConnectTimeout;
			WebProxy proxy = new WebProxy(ProxyHost, ProxyPort);
			proxy.Credentials = Credential.ToNetworkCredential();
			HttpWeb.Proxy = proxy;
			return HttpWeb;
		}
	}
}

internal partial class HttpTunnelConnection : ProxyConnectionBase
{
	/// <summary>
	/// reflection info.
	/// </summary>
	private const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;

	/// <summary>
	/// WebResponse instance.
	/// </summary>
	private readonly WebResponse m_Response;

	private TcpClient m_TcpClient;

	private NetworkStream m_Stream;

	private Socket m_Socket;

	/// <summary>
	/// Remote host TcpClient.
	/// </summary>
	public override TcpClient TcpClient
	{
		get
		{
			if (m_TcpClient == null)
			{
				m_TcpClient = new TcpClient()
				{
					Client = Socket
				};
			}
			return m_TcpClient;
		}
	}

	public override Stream Stream
	{
		get { return NetworkStream; }
	}

	public NetworkStream NetworkStream
	{
		get
		{
			if (m_Stream == null)
			{
				m_Stream = CreateNetworkStream(m_Response);
			}
			return m_Stream;
		}
	}

	/// <summary>
	/// Gets the socket.
	/// </summary>
	/// <value>The socket.</value>
	public override Socket Socket
	{
		get
		{
			if (m_Socket == null)
			{
				m_Socket = CreateSocket(NetworkStream);
			}
			return m_Socket;
		}
	}

	private Socket CreateSocket(NetworkStream Stream)
	{
		return (Socket)Stream.GetType().GetProperty("Client", flags).GetValue(Stream, null);
	}

	/// <summary>
	/// Releases unmanaged and - optionally - managed resources
	/// </summary>
	/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources;<c>false</c> to release only unmanaged resources.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			m_Response.Close();
		}
	}
}
