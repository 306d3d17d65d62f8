using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using AutoGRAPHMonitor;
using DryIoc;
using WebMapRSNET;
using WebMapRSNET.Notify;
using Xunit;

namespace Tests.Part071
{
    /// <summary>
    /// The service's notice channels: each builds its request through its own code, to a host on this machine.
    /// </summary>
    public class ChannelTests
    {
        static int freePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Answers one request with <paramref name="reply"/> and gives back the query it got.</summary>
        static async Task<System.Collections.Specialized.NameValueCollection> answerOne(HttpListener listener, string reply)
        {
            var ctx = await listener.GetContextAsync();
            var query = ctx.Request.QueryString;
            var bytes = Encoding.UTF8.GetBytes(reply);
            ctx.Response.ContentType = "text/xml";
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
            return query;
        }

        static (NotifyChannelSMS channel, HttpListener listener) smsTraffic(string login = "webmaprs", string pass = "secret")
        {
            var port = freePort();
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://localhost:{port}/");
            listener.Start();
            var sms = new Config.SMSElement();
            sms.Type = Config.SMSType.SMSTraffic;
            sms.Host = "localhost:" + port;
            sms.Login = login;
            sms.Pass = pass;
            return (new NotifyChannelSMS(new Container(), sms), listener);
        }

        [Fact]
        public async Task SmsTraffic_sends_the_login_the_digits_of_the_number_and_the_text_and_reads_the_status()
        {
            var (channel, listener) = smsTraffic();
            using (listener)
            {
                var got = answerOne(listener, "<doc><status>0</status><message><msg><msg><id>7</id></msg></msg></message></doc>");
                var result = channel.Send("+7 (900) 111-22-33", new NotifyContainer(new PreparedMessage("Speed", "Speed 95 > 90")));
                var q = await got;

                Assert.Equal(SendResult.OK, result);
                Assert.Equal("webmaprs", q["user"]);
                Assert.Equal("secret", q["password"]);
                Assert.Equal("SEND_SMS", q["command"]);
                Assert.Equal("Speed 95 > 90", q["MESSAGE"]);
                Assert.Equal("79001112233", q["PHONE"]);
            }
        }

        [Fact]
        public async Task SmsTraffic_sends_a_login_and_password_with_url_characters_as_they_are()
        {
            var (channel, listener) = smsTraffic("fleet+1", "p&ss#1 %");
            using (listener)
            {
                var got = answerOne(listener, "<doc><status>0</status></doc>");
                var result = channel.Send("79001112233", new NotifyContainer(new PreparedMessage("Speed", "Speed 95")));
                var q = await got;

                Assert.Equal(SendResult.OK, result);
                Assert.Equal("fleet+1", q["user"]);
                Assert.Equal("p&ss#1 %", q["password"]);
                Assert.Equal("Speed 95", q["MESSAGE"]);
                Assert.Equal("79001112233", q["PHONE"]);
            }
        }

        [Fact]
        public async Task SmsTraffic_drops_the_notice_that_the_host_refuses()
        {
            var (channel, listener) = smsTraffic();
            using (listener)
            {
                var got = answerOne(listener, "<doc><status>1</status><error_code>3</error_code><error_message>no money</error_message></doc>");
                Assert.Equal(SendResult.Dropped, channel.Send("79001112233", new NotifyContainer(new PreparedMessage("s", "t"))));
                await got;
            }
        }

        /// <summary>
        /// A messenger channel (Telegram) posts the notice to the message gateway that the appSetting mgs-gateway names,
        /// with its element's token, the channel and the target, and takes the gateway's item as sent.
        /// </summary>
        [Fact]
        public async Task Telegram_posts_the_notice_with_its_token_to_the_gateway_the_setting_names()
        {
            // the gateway the tests' App.config names
            var port = new Uri(System.Configuration.ConfigurationManager.AppSettings["mgs-gateway"]).Port;
            // The sender URL-encodes the text with HttpUtility. Under mono, in the runner's domain (it has no entry
            // assembly), the first such call reads the encoder from System.Web's settings, and that puts System.Web's
            // configuration system in place of the domain's: the appSettings of Tests.dll.config are gone for every
            // later test (031's mail task). Given the default encoder here, the call reads no settings.
            System.Web.Util.HttpEncoder.Current = System.Web.Util.HttpEncoder.Default;
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add($"http://localhost:{port}/");
                listener.Start();
                var container = new Container();
                container.RegisterInstance(new Shared.HttpClientWrapper());
                var telegram = new Config.TelegramElement();
                telegram.Token = "local-token";
                var channel = new NotifyChannel_MGS(container, telegram, DBLayer.NotifyType.Telegram, IxdeLin.ChannelType.Telegram);

                var received = Task.Run(async () =>
                {
                    var ctx = await listener.GetContextAsync();
                    var body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    var bytes = Encoding.UTF8.GetBytes("{\"Items\":[{\"ID\":\"1\",\"Target\":\"@driver\"}]}");
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                    return (ctx.Request.Url.AbsolutePath, body);
                });
                var result = channel.Send("@driver", new NotifyContainer(new PreparedMessage("Speed", "Speed 95")));
                var (path, json) = await received;

                Assert.Equal(SendResult.OK, result);
                Assert.Equal("/Send", path);
                var request = Newtonsoft.Json.Linq.JObject.Parse(json);
                Assert.Equal("local-token", (string)request["ID"]);
                Assert.Equal("@driver", (string)request["Target"]);
                Assert.Equal("Speed+95", (string)request["Message"]);
            }
        }

        /// <summary>Starts the hosts' stand-in (stubs/NotifyHosts, python3) on free ports of this machine.</summary>
        static Process startHosts(string folder, int http, int https, int xmpp)
        {
            var root = AppDomain.CurrentDomain.BaseDirectory;
            while (root != null && !File.Exists(Path.Combine(root, "All.sln")))
                root = Path.GetDirectoryName(root.TrimEnd('/', '\\'));
            var host = Process.Start(new ProcessStartInfo("python3",
                $"{Path.Combine(root, "stubs", "NotifyHosts", "notify_hosts.py")} {folder} {http} {https} {xmpp} webmaprs:secret")
            { UseShellExecute = false, RedirectStandardOutput = true });
            host.StandardOutput.ReadLine(); // the listening line
            return host;
        }

        /// <summary>
        /// SMS-Profi: an HTTPS GET with the login, key, text and number; its JSON reply's code below 100 is a sent notice.
        /// The stand-in's self-signed certificate is accepted for this request alone.
        /// </summary>
        [Fact]
        public void SmsProfi_gets_the_send_url_over_https_and_reads_the_json_reply()
        {
            var folder = Path.Combine(Path.GetTempPath(), "sms-" + Guid.NewGuid().ToString("N"));
            var port = freePort();
            var host = startHosts(folder, freePort(), port, freePort());
            var before = ServicePointManager.ServerCertificateValidationCallback;
            try
            {
                var ours = new System.Security.Cryptography.X509Certificates.X509Certificate2(Path.Combine(folder, "localhost.pem"));
                ServicePointManager.ServerCertificateValidationCallback = (s, cert, chain, errors) => cert.GetCertHashString() == ours.Thumbprint;
                var sms = new Config.SMSElement();
                sms.Type = Config.SMSType.SMSProfi;
                sms.Host = "localhost:" + port;
                sms.Login = "webmaprs";
                sms.Pass = "secret";

                var result = new NotifyChannelSMS(new Container(), sms).Send("+7 900 111-22-33", new NotifyContainer(new PreparedMessage("Speed", "Speed 95")));

                Assert.Equal(SendResult.OK, result);
                var request = File.ReadAllLines(Path.Combine(folder, "received.jsonl")).Single();
                Assert.Contains("\"kind\": \"sms-profi\"", request);
                Assert.Contains("\"login\": \"webmaprs\", \"key\": \"secret\", \"message\": \"Speed 95\", \"phone\": \"79001112233\"", request);
            }
            finally
            {
                ServicePointManager.ServerCertificateValidationCallback = before;
                host.Kill();
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SmsProfi_sends_a_login_and_key_with_url_characters_as_they_are()
        {
            var folder = Path.Combine(Path.GetTempPath(), "sms-" + Guid.NewGuid().ToString("N"));
            var port = freePort();
            var host = startHosts(folder, freePort(), port, freePort());
            var before = ServicePointManager.ServerCertificateValidationCallback;
            try
            {
                var ours = new System.Security.Cryptography.X509Certificates.X509Certificate2(Path.Combine(folder, "localhost.pem"));
                ServicePointManager.ServerCertificateValidationCallback = (s, cert, chain, errors) => cert.GetCertHashString() == ours.Thumbprint;
                var sms = new Config.SMSElement();
                sms.Type = Config.SMSType.SMSProfi;
                sms.Host = "localhost:" + port;
                sms.Login = "fleet+1";
                sms.Pass = "k&y#1 %";

                var result = new NotifyChannelSMS(new Container(), sms).Send("79001112233", new NotifyContainer(new PreparedMessage("Speed", "Speed 95")));

                Assert.Equal(SendResult.OK, result);
                var request = File.ReadAllLines(Path.Combine(folder, "received.jsonl")).Single();
                Assert.Contains("\"login\": \"fleet+1\", \"key\": \"k&y#1 %\", \"message\": \"Speed 95\", \"phone\": \"79001112233\"", request);
            }
            finally
            {
                ServicePointManager.ServerCertificateValidationCallback = before;
                host.Kill();
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// The Jabber channel logs in to the XMPP stand-in (stubs/NotifyHosts) through the agsXMPP stand-in and sends the
        /// notice as a chat message, which the stand-in records.
        /// </summary>
        [Fact]
        public void Jabber_logs_in_and_sends_the_notice_as_a_chat_message()
        {
            var folder = Path.Combine(Path.GetTempPath(), "xmpp-" + Guid.NewGuid().ToString("N"));
            var port = freePort();
            var host = startHosts(folder, freePort(), freePort(), port);
            try
            {
                var jabber = new Config.JabberElement();
                jabber.Host = "localhost";
                jabber.Port = port;
                jabber.Login = "webmaprs";
                jabber.Pass = "secret";
                // the channel's worker opens its scopes on the program's container
                var container = new Container();
                var before = ZennoDor.Classes.GlobalSettings.Container;
                ZennoDor.Classes.GlobalSettings.Container = container;
                var channel = new NotifyChannelJabber(container, jabber);
                channel.Start();
                try
                {
                    Assert.Equal(SendResult.OK, channel.Send("driver@localhost", new NotifyContainer(new PreparedMessage("Speed", "Speed 95 > 90"))));
                    var records = Path.Combine(folder, "received.jsonl");
                    for (var i = 0; i < 50 && !(File.Exists(records) && File.ReadAllText(records).Contains("xmpp-message")); i++)
                        Thread.Sleep(100);
                    var message = File.ReadAllLines(records).Single(l => l.Contains("xmpp-message"));
                    Assert.Contains("\"to\": \"driver@localhost\"", message);
                    Assert.Contains("\"type\": \"chat\"", message);
                    Assert.Contains("\"body\": \"Speed 95 > 90\"", message);
                }
                finally
                {
                    channel.Stop();
                    ZennoDor.Classes.GlobalSettings.Container = before;
                }
            }
            finally
            {
                host.Kill();
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }

        /// <summary>A login the XMPP host refuses: the notice is dropped, not written to the unauthenticated stream as sent.</summary>
        [Fact]
        public void Jabber_drops_the_notice_when_the_host_refuses_its_login()
        {
            var folder = Path.Combine(Path.GetTempPath(), "xmpp-" + Guid.NewGuid().ToString("N"));
            var port = freePort();
            var host = startHosts(folder, freePort(), freePort(), port);
            var before = ZennoDor.Classes.GlobalSettings.Container;
            try
            {
                var jabber = new Config.JabberElement();
                jabber.Host = "localhost";
                jabber.Port = port;
                jabber.Login = "webmaprs";
                jabber.Pass = "wrong";
                var container = new Container();
                ZennoDor.Classes.GlobalSettings.Container = container;
                var channel = new NotifyChannelJabber(container, jabber);
                channel.Start();
                try
                {
                    Assert.Equal(SendResult.Dropped, channel.Send("driver@localhost", new NotifyContainer(new PreparedMessage("Speed", "Speed 95 > 90"))));
                }
                finally
                {
                    channel.Stop();
                }
                Assert.Contains("xmpp-refused", File.ReadAllText(Path.Combine(folder, "received.jsonl")));
            }
            finally
            {
                ZennoDor.Classes.GlobalSettings.Container = before;
                host.Kill();
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
            }
        }
    }
}
