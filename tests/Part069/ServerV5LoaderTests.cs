using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version5;
using ServerProtocol.Universal;
using Xunit;

namespace Tests.Part069
{
    public class ServerV5LoaderTests
    {
        [Fact]
        public void Loader_GetsATokenForTheUser_AndReadsTheServerVersionWithIt()
        {
            using (var server = new TokenServer("user", "secret"))
            {
                IDataLoader loader = server.CreateLoader("user", "secret");

                Assert.Equal(ServerErrorCode.NoError, loader.Authorization());
                Assert.Equal(new Version(5, 6, 0), loader.GetServerVersion(null));
            }
        }

        [Fact]
        public void Loader_WithAWrongPassword_ReportsAnAuthorizationError()
        {
            using (var server = new TokenServer("user", "secret"))
                Assert.Equal(ServerErrorCode.AuthError, server.CreateLoader("user", "wrong").Authorization());
        }

        /// <summary>
        /// Answers /gettoken for one user (HTTP Basic) and /server/get/info for that user's token.
        /// </summary>
        private sealed class TokenServer : IDisposable
        {
            private readonly HttpListener listener = new HttpListener();
            private readonly string basic;
            private readonly int port;

            public TokenServer(string user, string password)
            {
                basic = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                listener.Prefixes.Add("http://localhost:" + port + "/");
                listener.Start();
                new Thread(Serve) { IsBackground = true }.Start();
            }

            public IDataLoader CreateLoader(string user, string password)
            {
                var server = new ServerV5 { Address = new NetServerAddress("localhost:" + port, 2231) };
                return server.CreateDataLoader(null, new BasicUserCredentials(user, password, false));
            }

            private void Serve()
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    string auth = context.Request.Headers["Authorization"];
                    string path = context.Request.Url.AbsolutePath;
                    string body = null;
                    if (path == "/gettoken" && auth == basic)
                        body = "{\"access_token\":\"t-1\",\"expires_in\":3600}";
                    else if (path == "/server/get/info" && auth == "Token t-1")
                        body = "{\"version\":\"5.6.0\",\"uptime\":10}";
                    context.Response.StatusCode = body == null ? 401 : 200;
                    context.Response.ContentType = "application/json";
                    byte[] bytes = Encoding.UTF8.GetBytes(body ?? "{}");
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            }

            public void Dispose()
            {
                listener.Close();
            }
        }
    }
}
