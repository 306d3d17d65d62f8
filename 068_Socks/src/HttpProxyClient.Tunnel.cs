using System.IO;
using System.Net;
using System.Net.Sockets;

namespace Socks
{
	/// <summary>
	/// The other half of HttpProxyClient: the CONNECT request that opens the tunnel, and the network
	/// stream under its response (reached by reflection, as the rest of the class does).
	/// </summary>
	public sealed partial class HttpProxyClient
	{
		private HttpWebRequest CreateWebRequest(string destinationHost, int destinationPort)
		{
			var request = CreateWebRequest("http://" + destinationHost + ":" + destinationPort);
			request.Method = "CONNECT";
			return request;
		}

		private NetworkStream CreateNetworkStream(WebResponse response)
		{
			return m_Stream = HttpTunnelConnection.GetNetworkStream(response);
		}
	}
}

internal partial class HttpTunnelConnection
{
	internal HttpTunnelConnection(WebResponse response)
	{
		m_Response = response;
	}

	private NetworkStream CreateNetworkStream(WebResponse response) => GetNetworkStream(response);

	/// <summary>
	/// The response stream of a CONNECT holds the proxy connection; its network stream is the
	/// tunnel.
	/// </summary>
	internal static NetworkStream GetNetworkStream(WebResponse response)
	{
		Stream responseStream = response.GetResponseStream();
		var connection = responseStream.GetType().GetProperty("Connection", flags).GetValue(responseStream, null);
		return (NetworkStream)connection.GetType().GetProperty("NetworkStream", flags).GetValue(connection, null);
	}
}
