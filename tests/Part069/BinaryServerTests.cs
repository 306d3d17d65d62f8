using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ServerProtocol;
using ServerProtocol.AtgParsing;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version3;
using ServerProtocol.Structure.Version4;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Requests;
using ServerProtocol.Universal.Version3;
using Socks;
using TrackingServer;
using Xunit;

namespace Tests.Part069
{
    /// <summary>
    /// 069's version 3/4 clients, made by ServerV3/ServerV4 as the program makes them, against the
    /// stand-in tracking server (stubs/TrackingServer) on this machine.
    /// </summary>
    public class BinaryServerTests
    {
        private static readonly DateTime Day1 = new DateTime(2024, 3, 14), Day2 = new DateTime(2024, 3, 15);

        private static IDataLoader V4Loader(TrackingServer.TrackingServer server, string password) =>
            new ServerV4 { Address = new NetServerAddress("127.0.0.1", server.Port) }
                .CreateDataLoader(new NoProxyClient(), new BasicUserCredentials("ivan", password, false), 5000);

        private static byte[] Bytes(string text) => Encoding.ASCII.GetBytes(text);

        [Fact]
        public void V4_UserListsDevices_AndLoadsEveryTrackFileToTheEnd()
        {
            using (var server = new TrackingServer.TrackingServer(TrackingProtocol.Version4))
            {
                server.AddDevice(1001, null);
                server.AddDevice(1002, null);
                server.AddFile(1001, Day1, Bytes("first day"));
                server.AddFile(1001, Day2, Bytes("second day"));
                server.AddUser("ivan", "secret", 0, 1001);
                var loader = V4Loader(server, "secret");

                Assert.Equal(ServerErrorCode.NoError, loader.Authorization());
                Assert.Equal(new[] { 1001 }, loader.GetDevices(null).SelectMany(d => d).Select(d => d.SerialNumber));

                var files = loader.GetFilesToEnd(RequestType.HeaderWithData, RequestFileType.Bin,
                    new[] { new DeviceFilesToEndRequest(1001, null, null) }, null).SelectMany(f => f).ToList();

                Assert.Equal(new[] { Day1, Day2 }, files.Select(f => f.Date));
                Assert.Equal(new[] { "first day", "second day" }, files.Select(f => Encoding.ASCII.GetString(f.BinaryData)));
            }
        }

        [Fact]
        public void V4_FileTheClientPartlyHolds_ComesBackAsTheMissingBytesOnly()
        {
            using (var server = new TrackingServer.TrackingServer(TrackingProtocol.Version4))
            {
                server.AddDevice(1001, null);
                server.AddFile(1001, Day1, Bytes("0123456789"));
                server.AddUser("ivan", "secret", 0, 1001);

                var file = V4Loader(server, "secret").GetFilesToEnd(RequestType.HeaderWithData, RequestFileType.Bin,
                    new[] { new DeviceFilesToEndRequest(1001, null, new LastFileState(Day1, 4)) }, null).SelectMany(f => f).Single();

                Assert.Equal(4, file.SizeOnClient);
                Assert.Equal(10, file.SizeOnServer);
                Assert.Equal("456789", Encoding.ASCII.GetString(file.BinaryData));
            }
        }

        [Fact]
        public void V4_WrongPassword_IsReportedByAuthorization()
        {
            using (var server = new TrackingServer.TrackingServer(TrackingProtocol.Version4))
            {
                server.AddUser("ivan", "secret", 0);
                Assert.Equal(ServerErrorCode.AuthError, V4Loader(server, "wrong").Authorization());
            }
        }

        [Fact]
        public void V4_NoServerListening_IsNoConnect()
        {
            int port;
            using (var server = new TrackingServer.TrackingServer(TrackingProtocol.Version4))
                port = server.Port;
            var loader = new ServerV4 { Address = new NetServerAddress("127.0.0.1", port) }
                .CreateDataLoader(new NoProxyClient(), new BasicUserCredentials("ivan", "secret", false), 2000);
            Assert.Equal(ServerErrorCode.NoConnect, loader.Authorization());
        }

        private class Passwords : IDevicePasswordProvider
        {
            public IEnumerable<DeviceInfo> GetDevices() => new[]
            {
                new DeviceInfo { SerialNumber = 2001, Password = "pw" },
                new DeviceInfo { SerialNumber = 2002, Password = "bad" },
            };
        }

        [Fact]
        public void V3_DevicesWithTheirPasswords_LoadTheFilesOfAPeriod_AndAWrongPasswordGetsNone()
        {
            using (var server = new TrackingServer.TrackingServer(TrackingProtocol.Version3))
            {
                server.AddDevice(2001, "pw");
                server.AddDevice(2002, "pw");
                server.AddFile(2001, Day1, Bytes("day one"));
                server.AddFile(2001, Day2, Bytes("day two"));
                server.AddFile(2002, Day1, Bytes("other"));
                var loader = new ServerV3 { Address = new NetServerAddress("127.0.0.1", server.Port) }
                    .CreateDataLoader(new NoProxyClient(), null, 5000, new Passwords());

                var devices = loader.GetDevices(null).SelectMany(d => d).ToList();
                Assert.Equal(new[] { 2001 }, devices.Select(d => d.SerialNumber));

                var files = loader.GetFiles(RequestType.HeaderWithData, RequestFileType.Bin,
                    new List<FilesRequestForPeriod>
                    {
                        new FilesRequestForPeriod(2001, "pw", Day1, Day1),
                        new FilesRequestForPeriod(2002, "bad", Day1, Day1),
                    }, null).SelectMany(f => f).ToList();

                Assert.Equal("day one", Encoding.ASCII.GetString(files.Single().BinaryData));
                Assert.Equal(2001, files.Single().DeviceSerialNumber);
            }
        }
    }
}
