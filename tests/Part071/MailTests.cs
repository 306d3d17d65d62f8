using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using MailKit.Security;
using Map.Extensions;
using Xunit;

namespace Tests.Part071
{
    /// <summary>
    /// The service's mail channel sends through 066's SMTP sender.
    /// </summary>
    public class MailTests
    {
        /// <summary>
        /// Takes one SMTP session on a free local port and gives back the message text (the DATA part) and the
        /// recipient.
        /// </summary>
        static async Task<(string rcpt, string data)> receiveOne(TcpListener listener)
        {
            using (var client = await listener.AcceptTcpClientAsync())
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream, Encoding.ASCII))
            using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                string rcpt = null;
                var data = new StringBuilder();
                await writer.WriteLineAsync("220 localhost");
                for (string line; (line = await reader.ReadLineAsync()) != null;)
                {
                    var cmd = line.ToUpperInvariant();
                    if (cmd.StartsWith("EHLO") || cmd.StartsWith("HELO"))
                        await writer.WriteLineAsync("250 localhost");
                    else if (cmd.StartsWith("RCPT TO:"))
                    {
                        rcpt = line.Substring(8).Trim('<', '>', ' ');
                        await writer.WriteLineAsync("250 OK");
                    }
                    else if (cmd == "DATA")
                    {
                        await writer.WriteLineAsync("354 go on");
                        for (string d; (d = await reader.ReadLineAsync()) != "." && d != null;)
                            data.AppendLine(d);
                        await writer.WriteLineAsync("250 OK");
                    }
                    else if (cmd == "QUIT")
                    {
                        await writer.WriteLineAsync("221 bye");
                        break;
                    }
                    else
                        await writer.WriteLineAsync("250 OK");
                }
                return (rcpt, data.ToString());
            }
        }

        [Fact]
        public async Task A_notice_goes_out_to_its_target_with_subject_body_and_the_rule_headers()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            try
            {
                var port = ((IPEndPoint)listener.LocalEndpoint).Port;
                var received = receiveOne(listener);
                var sender = new MailSenderSMTP(NLog.LogManager.CreateNullLogger(), new DnsEndPoint("localhost", port),
                    SecureSocketOptions.None, null, "webmaprs@localhost", "WebMap", "test");

                var sent = await sender.Send(new[] { "driver@example.org" }, "Speed 95", "<p>Speed 95 &gt; 90</p>", null,
                    new Dictionary<string, string> { { "idc", "7" }, { "schemaId", "s1" } });
                var (rcpt, data) = await received;

                Assert.True(sent);
                Assert.Equal("driver@example.org", rcpt);
                Assert.Contains("Subject: Speed 95", data);
                Assert.Contains("idc: 7", data);
                Assert.Contains("Speed 95 &gt; 90", data);
            }
            finally { listener.Stop(); }
        }

        [Fact]
        public async Task A_notice_without_a_valid_address_is_not_sent()
        {
            var sender = new MailSenderSMTP(NLog.LogManager.CreateNullLogger(), new DnsEndPoint("localhost", 1),
                SecureSocketOptions.None, null, "webmaprs@localhost", "WebMap", "test");

            Assert.False(await sender.Send(new[] { "not an address" }, "s", "b"));
        }
    }
}
