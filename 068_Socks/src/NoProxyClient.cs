using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Socks
{
	/// <summary>
	/// Connects straight to the destination, without a proxy.
	/// </summary>
	public sealed class NoProxyClient : ProxyClientBase
	{
		public override string ProxyName => nameof(NoProxyClient);

		public override Stream Stream => Client?.GetStream();

		public override TcpClient CreateConnection(string destinationHost, int destinationPort)
		{
			var client = new TcpClient();
			bool connected;
			try
			{
				connected = client.ConnectAsync(destinationHost, destinationPort).Wait(ConnectTimeout);
			}
			catch (System.AggregateException e) when (e.InnerException is SocketException)
			{
				// A refused or failed connect surfaces as the SocketException that callers catch.
				client.Close();
				throw e.InnerException;
			}
			if (!connected)
			{
				client.Close();
				throw new SocketException((int)SocketError.TimedOut);
			}
			return Client = client;
		}

		public override void CreateConnectionAsync(string destinationHost, int destinationPort)
		{
			Task.Run(() => CreateConnection(destinationHost, destinationPort));
		}

		public override IProxyConnection Connect(string destinationHost, int destinationPort)
			=> new DirectConnection(CreateConnection(destinationHost, destinationPort));

		public override HttpWebRequest CreateWebRequest(string url)
		{
			var request = (HttpWebRequest)WebRequest.Create(url);
			request.Timeout = ConnectTimeout;
			request.Proxy = null;
			return request;
		}

		private sealed class DirectConnection : ProxyConnectionBase
		{
			private readonly TcpClient client;

			internal DirectConnection(TcpClient client) { this.client = client; }

			public override TcpClient TcpClient => client;
			public override Socket Socket => client.Client;
			public override Stream Stream => client.GetStream();

			protected override void Dispose(bool disposing)
			{
				if (disposing) client.Close();
			}
		}
	}
}
