using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using BrariNo;
using DataServer;
using Xunit;

namespace Tests.Part054
{
    /// <summary>
    /// 054's device data server: DataCollectorGSM takes a device's SBIN packets over TCP, checks the device against the
    /// ATG files of a folder (DataCollectorAuthenticatorATG) and stores the packets (DataCollectorStoreDiskBuffered) in
    /// the device's week file.
    /// </summary>
    public class DataServerTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "dataserver_" + Guid.NewGuid().ToString("N"));

        public void Dispose() => Directory.Delete(root, true);

        /// <summary>An SBIN data packet: '$', its length, the serial, type 0, its number, the password, the data and a closing byte.</summary>
        private static byte[] Packet(int serial, byte number, string password, byte[] data)
        {
            var p = new List<byte> { (byte)'$' };
            p.AddRange(BitConverter.GetBytes(20 + data.Length));
            p.AddRange(BitConverter.GetBytes(serial));
            p.Add(0);
            p.Add(number);
            p.AddRange(Encoding.ASCII.GetBytes(password.PadRight(8, '\0')));
            p.AddRange(data);
            p.Add(0);
            return p.ToArray();
        }

        [Fact]
        public void A_device_of_the_ATG_files_is_served_from_the_start_and_its_packets_are_stored_in_the_order_they_came()
        {
            string atg = Path.Combine(root, "atg"), data = Path.Combine(root, "data");
            Directory.CreateDirectory(atg);
            File.WriteAllText(Path.Combine(atg, "farm.atg"), "AutoGRAPH database\r\n\r\n1001:PASSWORD=pw;ALIAS=Truck 1\r\n", Encoding.GetEncoding(1251));
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var logger = NLog.LogManager.GetLogger("test");
            IStartStop auth = new DataCollectorAuthenticatorATG(atg, logger);
            auth.Start();
            var server = new DataCollectorGSM(IPAddress.Loopback, port, new[] { (IDeviceValidator)auth },
                new IDataCollectorStore[] { new DataCollectorStoreDiskBuffered(data, logger, TimeSpan.FromMinutes(5)) }, logger);
            server.Start();
            try
            {
                using (var client = new TcpClient("127.0.0.1", port) { ReceiveTimeout = 10000 })
                {
                    var stream = client.GetStream();
                    for (byte n = 1; n <= 3; n++)
                    {
                        var packet = Packet(1001, n, "pw", Enumerable.Repeat(n, 4).ToArray());
                        stream.Write(packet, 0, packet.Length);
                        var reply = new byte[64];
                        int got = stream.Read(reply, 0, reply.Length);
                        Assert.Equal($"DATA ACCEPT={n}\r\n", Encoding.ASCII.GetString(reply, 0, got));
                    }
                }
                // the device has hung up when the server has let it go
                for (int i = 0; i < 100 && server.IsDeviceOnline(1001) != null; i++)
                    System.Threading.Thread.Sleep(50);
            }
            finally
            {
                // the buffered store writes what it holds when the server stops
                server.Stop();
                auth.Stop();
            }

            var file = Directory.GetFiles(Path.Combine(data, "0001001"), "*.sbin").Single();
            Assert.Equal(new byte[] { 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3 }, File.ReadAllBytes(file));
        }

        /// <summary>Sends <paramref name="packet"/> and gives back the server's reply, or "" when it closes the connection or doesn't answer.</summary>
        private static string Exchange(NetworkStream stream, byte[] packet)
        {
            stream.Write(packet, 0, packet.Length);
            var reply = new byte[64];
            try { return Encoding.ASCII.GetString(reply, 0, stream.Read(reply, 0, reply.Length)); }
            catch (IOException) { return ""; }
        }

        [Fact]
        public void A_config_log_is_stored_for_the_device_its_connection_was_authenticated_as_and_refused_before_that()
        {
            string atg = Path.Combine(root, "atg"), data = Path.Combine(root, "data");
            Directory.CreateDirectory(atg);
            File.WriteAllText(Path.Combine(atg, "farm.atg"), "AutoGRAPH database\r\n\r\n1001:PASSWORD=pw;ALIAS=Truck 1\r\n", Encoding.GetEncoding(1251));
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var logger = NLog.LogManager.GetLogger("test");
            IStartStop auth = new DataCollectorAuthenticatorATG(atg, logger);
            auth.Start();
            var server = new DataCollectorGSM(IPAddress.Loopback, port, new[] { (IDeviceValidator)auth },
                new IDataCollectorStore[] { new DataCollectorStoreDiskBuffered(data, logger, TimeSpan.FromMinutes(5)) }, logger);
            server.Start();
            var config = Encoding.ASCII.GetBytes("@@1001@pwL5:SPEED\r\n");
            try
            {
                // a config log as a connection's first packet: the peer is not yet known
                using (var client = new TcpClient("127.0.0.1", port) { ReceiveTimeout = 2000 })
                    Assert.Equal("", Exchange(client.GetStream(), config));

                // after a data packet that passes authentication
                using (var client = new TcpClient("127.0.0.1", port) { ReceiveTimeout = 10000 })
                {
                    var stream = client.GetStream();
                    Assert.Equal("DATA ACCEPT=1\r\n", Exchange(stream, Packet(1001, 1, "pw", new byte[] { 1, 2, 3, 4 })));
                    Assert.Equal("CONF ACCEPT\r\n", Exchange(stream, config));
                }
                // the device has hung up when the server has let it go
                for (int i = 0; i < 100 && server.IsDeviceOnline(1001) != null; i++)
                    System.Threading.Thread.Sleep(50);
            }
            finally
            {
                server.Stop();
                auth.Stop();
            }

            Assert.Equal(new[] { "0001001" }, Directory.GetDirectories(data).Select(Path.GetFileName).ToArray());
            var log = Directory.GetFiles(Path.Combine(data, "0001001"), "*.txt").Single();
            Assert.Equal("@@1001@pwL5:SPEED" + Environment.NewLine, File.ReadAllText(log));
        }
    }
}
