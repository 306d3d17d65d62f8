using System.Net;
using System.Net.Sockets;
using Socks;
using Xunit;

namespace Tests.Part068
{
    public class NoProxyClientTests
    {
        [Fact]
        public void NoProxyClient_ConnectsStraightToTheDestination()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                int port = ((IPEndPoint)listener.LocalEndpoint).Port;
                IProxyClient proxy = new NoProxyClient();
                using (var connection = proxy.Connect("localhost", port))
                using (var server = listener.AcceptTcpClient())
                {
                    connection.Stream.Write(new byte[] { 1, 2, 3 }, 0, 3);
                    var buffer = new byte[3];
                    int read = 0;
                    while (read < 3) read += server.GetStream().Read(buffer, read, 3 - read);
                    Assert.Equal(new byte[] { 1, 2, 3 }, buffer);
                }
            }
            finally { listener.Stop(); }
        }
    }
}
