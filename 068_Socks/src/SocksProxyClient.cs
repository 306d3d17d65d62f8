using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Socks
{
	/// <summary>
	/// The kinds of proxy server a client can go through.
	/// </summary>
	public enum ProxyType
	{
		None,
		Http,
		Socks4,
		Socks4a,
		Socks5
	}

	/// <summary>
	/// Makes the client for a proxy of the given kind (the desktop program's ProxyProvider asks for them).
	/// </summary>
	public static class ProxyClientFactory
	{
		public static IProxyClient Create(ProxyType type, string proxyHost, int proxyPort, ProxyCredential credential)
		{
			switch (type)
			{
				case ProxyType.None:
					return new NoProxyClient();
				case ProxyType.Http:
					return new HttpProxyClient(proxyHost, proxyPort, credential);
				case ProxyType.Socks4:
				case ProxyType.Socks4a:
				case ProxyType.Socks5:
					return new SocksProxyClient(type, proxyHost, proxyPort, credential);
				default:
					throw new NotSupportedException("Proxy type isn't supported: " + type);
			}
		}
	}

	/// <summary>
	/// A client that connects through a SOCKS proxy: version 4 (an IPv4 address), 4a (the proxy resolves the name)
	/// or 5 (no authentication, or user name and password when a credential is given).
	/// </summary>
	public sealed class SocksProxyClient : ProxyClientBase
	{
		private readonly ProxyType type;

		public SocksProxyClient(ProxyType type, string proxyHost, int proxyPort, ProxyCredential credential)
		{
			if (string.IsNullOrEmpty(proxyHost)) throw new ArgumentNullException("proxyHost");
			this.type = type;
			ProxyHost = proxyHost;
			ProxyPort = proxyPort;
			Credential = credential;
		}

		public override string ProxyName => type.ToString();

		public override Stream Stream => Client?.GetStream();

		public override TcpClient CreateConnection(string destinationHost, int destinationPort)
		{
			var client = new NoProxyClient { ConnectTimeout = ConnectTimeout }.CreateConnection(ProxyHost, ProxyPort);
			try
			{
				var stream = client.GetStream();
				if (type == ProxyType.Socks5)
					Socks5Connect(stream, destinationHost, destinationPort);
				else
					Socks4Connect(stream, destinationHost, destinationPort);
			}
			catch
			{
				client.Close();
				throw;
			}
			return Client = client;
		}

		public override void CreateConnectionAsync(string destinationHost, int destinationPort)
		{
			Task.Run(() => CreateConnection(destinationHost, destinationPort));
		}

		public override IProxyConnection Connect(string destinationHost, int destinationPort)
			=> new SocksConnection(CreateConnection(destinationHost, destinationPort));

		/// <summary>HTTP requests cannot go through a SOCKS proxy on .NET Framework.</summary>
		public override HttpWebRequest CreateWebRequest(string url)
		{
			throw new NotSupportedException("HTTP requests through a SOCKS proxy are not supported");
		}

		private void Socks4Connect(NetworkStream stream, string host, int port)
		{
			var request = new MemoryStream();
			request.WriteByte(4);
			request.WriteByte(1);
			request.WriteByte((byte)(port >> 8));
			request.WriteByte((byte)port);
			IPAddress address = null;
			if (type == ProxyType.Socks4 && !IPAddress.TryParse(host, out address))
				address = Array.Find(Dns.GetHostAddresses(host), a => a.AddressFamily == AddressFamily.InterNetwork);
			if (type == ProxyType.Socks4 && address == null)
				throw new SocketException((int)SocketError.HostNotFound);
			byte[] ip = address != null ? address.GetAddressBytes() : new byte[] { 0, 0, 0, 1 };
			request.Write(ip, 0, 4);
			byte[] user = Encoding.ASCII.GetBytes(Credential?.UserName ?? "");
			request.Write(user, 0, user.Length);
			request.WriteByte(0);
			if (address == null)
			{
				byte[] name = Encoding.ASCII.GetBytes(host);
				request.Write(name, 0, name.Length);
				request.WriteByte(0);
			}
			stream.Write(request.ToArray(), 0, (int)request.Length);
			byte[] reply = ReadExactly(stream, 8);
			if (reply[1] != 0x5A)
				throw new IOException("The SOCKS4 proxy refused the connection (" + reply[1] + ")");
		}

		private void Socks5Connect(NetworkStream stream, string host, int port)
		{
			bool withPassword = Credential != null && !string.IsNullOrEmpty(Credential.UserName);
			byte[] greeting = withPassword ? new byte[] { 5, 2, 0, 2 } : new byte[] { 5, 1, 0 };
			stream.Write(greeting, 0, greeting.Length);
			byte[] method = ReadExactly(stream, 2);
			if (method[1] == 2 && withPassword)
			{
				byte[] user = Encoding.UTF8.GetBytes(Credential.UserName);
				byte[] password = Encoding.UTF8.GetBytes(Credential.Password ?? "");
				var auth = new MemoryStream();
				auth.WriteByte(1);
				auth.WriteByte((byte)user.Length);
				auth.Write(user, 0, user.Length);
				auth.WriteByte((byte)password.Length);
				auth.Write(password, 0, password.Length);
				stream.Write(auth.ToArray(), 0, (int)auth.Length);
				if (ReadExactly(stream, 2)[1] != 0)
					throw new IOException("The SOCKS5 proxy refused the user name and password");
			}
			else if (method[1] != 0)
				throw new IOException("The SOCKS5 proxy accepts none of the offered authentication methods");

			byte[] name = Encoding.ASCII.GetBytes(host);
			var request = new MemoryStream();
			request.Write(new byte[] { 5, 1, 0, 3, (byte)name.Length }, 0, 5);
			request.Write(name, 0, name.Length);
			request.WriteByte((byte)(port >> 8));
			request.WriteByte((byte)port);
			stream.Write(request.ToArray(), 0, (int)request.Length);
			byte[] reply = ReadExactly(stream, 4);
			if (reply[1] != 0)
				throw new IOException("The SOCKS5 proxy refused the connection (" + reply[1] + ")");
			int addressLength = reply[3] == 1 ? 4 : reply[3] == 4 ? 16 : ReadExactly(stream, 1)[0];
			ReadExactly(stream, addressLength + 2);
		}

		private static byte[] ReadExactly(Stream stream, int count)
		{
			var buffer = new byte[count];
			for (int read = 0; read < count;)
			{
				int n = stream.Read(buffer, read, count - read);
				if (n <= 0)
					throw new IOException("The proxy closed the connection");
				read += n;
			}
			return buffer;
		}

		private sealed class SocksConnection : ProxyConnectionBase
		{
			private readonly TcpClient client;

			internal SocksConnection(TcpClient client) { this.client = client; }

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
