using System.Linq;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version4;
using Xunit;

namespace Tests.PluginUI8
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
    }
}
