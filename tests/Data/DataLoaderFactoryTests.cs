using System;
using System.Linq;
using System.Text;
using DataLoader;
using TrackingServer;
using Xunit;

namespace Tests.Data
{
    /// <summary>
    /// 054's DataLoaderFactory: the loader it picks for a server version, against the stand-in
    /// tracking server (stubs/TrackingServer) on this machine.
    /// </summary>
    public class DataLoaderFactoryTests
    {
        [Fact]
        public void V4_LoaderLoadsTheUsersDeviceFiles_AndAnUnservedDeviceComesBackFailed()
        {
            using (var server = new TrackingServer.TrackingServer(TrackingProtocol.Version4))
            {
                server.AddDevice(1001, null);
                server.AddDevice(1002, null);
                server.AddFile(1001, new DateTime(2024, 3, 14), Encoding.ASCII.GetBytes("first day"));
                server.AddFile(1001, new DateTime(2024, 3, 15), Encoding.ASCII.GetBytes("second day"));
                server.AddUser("ivan", "secret", 0, 1001);

                var loader = DataLoaderFactory.Create(ServerVersion.V4, "127.0.0.1", server.Port, "ivan", "secret");
                var data = loader.GetData(new[] { loader.CreateRequest(1001, null), loader.CreateRequest(1002, null) }).ToList();

                Assert.Equal(ServerVersion.V4, loader.CurrentVersion);
                Assert.Equal(new[] { "140324", "150324" }, data.Where(d => d.ID == 1001).Select(d => d.FileName));
                Assert.Equal(new[] { "first day", "second day" }, data.Where(d => d.ID == 1001).Select(d => Encoding.ASCII.GetString(d.Data)));
                Assert.False(data.Single(d => d.ID == 1002).IsSuccess);
            }
        }

        [Fact]
        public void UnknownVersion_Throws()
        {
            Assert.Throws<NotImplementedException>(() => DataLoaderFactory.Create(ServerVersion.SC, "127.0.0.1", 1, "ivan", "secret"));
        }
    }
}
