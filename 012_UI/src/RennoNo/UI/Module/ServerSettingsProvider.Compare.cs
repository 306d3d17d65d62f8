using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Structure;

namespace RennoNo.UI.Module
{
    // The comparisons the module makes of the servers' list with the copy the explorer edited (in no file; written from
    // the module's calls and the servers' own Equals/OnlyActiveEquals): the same servers in the same order.
    public sealed partial class ServerSettingsProvider
    {
        /// <summary>The list holds the same servers (by their settings, Server.Equals) in the same order.</summary>
        public bool ListEquals(IList<Server> servers)
        {
            RwLock.EnterReadLock();
            try
            {
                return servers != null && this.SequenceEqual(servers);
            }
            finally
            {
                RwLock.ExitReadLock();
            }
        }

        /// <summary>The list holds the same servers as far as being on or off goes (Server.OnlyActiveEquals), in the same order.</summary>
        public bool OnlyActiveServerEquals(IList<Server> servers)
        {
            RwLock.EnterReadLock();
            try
            {
                return servers != null && Count == servers.Count && this.Zip(servers, (mine, theirs) => mine.OnlyActiveEquals(theirs)).All(e => e);
            }
            finally
            {
                RwLock.ExitReadLock();
            }
        }
    }
}
