using System;
using System.Linq;
using System.Threading;
using GarraTix;
using RennoNo.UI.Module;
using RennoNo.UI.Module.Form.ExplorerItems;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version4;
using ServerProtocol.Universal;
using Socks;
using TrackingServer;
using Xunit;

namespace Tests.Part012
{
    // 012's servers' explorer lists the servers of the module's settings and their users, and refuses a server or a
    // user whose name (or a server's address) the list already holds; what it holds is written back as settings.
    public class ServerExplorerTests
    {
        private static ServerV4 Server(string name, int port, params string[] users)
        {
            var server = new ServerV4 { Name = name, Address = new NetServerAddress("localhost", port), IsActive = true };
            foreach (var user in users)
                server.Users.Add(new User { UserCredentials = new BasicUserCredentials(user, "secret", true), IsActive = true });
            return server;
        }

        [Fact]
        public void ListsTheSettingsServersAndUsersAndRefusesADuplicate()
        {
            var list = new ServerList();
            list.LoadItems(new[] { Server("main", 5140, "ivan"), Server("spare", 5141) }
                .Select(s => (ServerEntry)new ServerUsersCollection(s, null)));

            Assert.Equal(new[] { "main", "spare" }, list.OfType<ServerEntry>().Select(s => s.Name));
            var users = (ServerUsersCollection)list[0];
            Assert.Equal("ivan", ((UserItem)users[0]).Name);

            // the same name, or the same address under another name, is refused
            Assert.Equal(-1, list.Add(new ServerUsersCollection(Server("main", 5150), null)));
            Assert.Equal(-1, list.Add(new ServerUsersCollection(Server("other", 5141), null)));
            Assert.Equal(-1, users.Add(new UserItem(new User { UserCredentials = new BasicUserCredentials("ivan", "x", true) })));
            Assert.Equal(2, list.Count);
            Assert.Equal(1, users.Count);

            Assert.Equal(2, list.Add(new ServerUsersCollection(Server("third", 5142), null)));
            Assert.Equal(1, users.Add(new UserItem(new User { UserCredentials = new BasicUserCredentials("petr", "x", true) })));
            var written = list.EnumerateServers().Cast<ServerV4>().ToList();
            Assert.Equal(new[] { "main", "spare", "third" }, written.Select(s => s.Name));
            Assert.Equal(new[] { "ivan", "petr" }, written[0].Users.Select(u => u.Name));
        }

        private sealed class Creator : IProxyDataLoaderCreator
        {
            public IDataLoader Create(IServer server, IUserCredentials userCredentials, ProxyTarget proxyTarget)
                => server.CreateDataLoader(new NoProxyClient(), userCredentials, 5000);
        }

        // Opened, a user of a server reads the devices the server gives it (against the tracking server stand-in); a
        // user the server refuses ends not loaded and its refusal is reported.
        [Fact]
        public void AUserListsTheServersDevicesForItAndARefusalIsReported()
        {
            using (var server = new TrackingServer.TrackingServer(TrackingProtocol.Version4))
            {
                server.AddDevice(1001, null);
                server.AddDevice(1002, null);
                server.AddUser("ivan", "secret", 0, 1001, 1002);
                var settings = new ServerV4 { Name = "main", Address = new NetServerAddress("127.0.0.1", server.Port), IsActive = true };
                settings.Users.Add(new User { UserCredentials = new BasicUserCredentials("ivan", "secret", true), IsActive = true });
                settings.Users.Add(new User { UserCredentials = new BasicUserCredentials("ivan2", "wrong", true), IsActive = true });
                var list = new ServerList();
                list.LoadItems(new[] { (ServerEntry)new ServerUsersCollection(settings, new Creator()) });
                var users = (ServerUsersCollection)list[0];

                var ivan = (UserItem)users[0];
                var loaded = new ManualResetEventSlim();
                ivan.StateChanged += (s, e) => { if (ivan.LoadState == DirectoryCollectionState.Loaded) loaded.Set(); };
                ivan.NotifyReset(null);
                Assert.True(loaded.Wait(TimeSpan.FromSeconds(30)));
                Assert.Equal(new[] { 1001, 1002 }, ivan.OfType<BillingItem>().Select(d => d.SerialNumber).OrderBy(n => n));

                var refused = (UserItem)users[1];
                Exception failure = null;
                var failed = new ManualResetEventSlim();
                refused.RefreshFailed += (s, e) => { failure = e.Exception; failed.Set(); };
                refused.NotifyReset(null);
                Assert.True(failed.Wait(TimeSpan.FromSeconds(30)));
                Assert.IsType<DataLoaderException>(failure);
                Assert.Equal(DirectoryCollectionState.NotLoaded, refused.LoadState);
                Assert.Equal(0, refused.Count);
            }
        }
    }
}
