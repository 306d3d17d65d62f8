// Part 040: the .ddd loader, joined to 054's IDataLoader and 069's version 4 client, lists the devices the
// signed-in user may see on the tracking server (its stand-in on this machine), as a plain user.
using System.Linq;
using DataLoader;
using Socks;
using TeltaTix;
using TrackingServer;
using Xunit;

namespace Tests.Part040
{
	public class DddLoaderTests
	{
		[Fact]
		public void ListsTheUsersDevicesWithPlainUserRights()
		{
			using (var server = new TrackingServer.TrackingServer(TrackingProtocol.Version4))
			{
				server.AddDevice(1001, null);
				server.AddDevice(1002, null);
				server.AddUser("ivan", "secret", 0, 1002);
				var loader = new DddLoader(new NoProxyClient(), "127.0.0.1", server.Port, "ivan", "secret", v4: true);

				GetDeviceListResult result = loader.GetDeviceList();

				Assert.Equal(new[] { 1002 }, result.Items.ToArray());
				Assert.Equal(UserRights.User, result.UserRights);
			}
		}
	}
}
