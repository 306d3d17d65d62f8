/*
 * Copies a sequence of servers into a list at construction. The property cannot be reassigned from
 * outside, but the list's contents can still be changed through the getter.
 */
using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Structure;

namespace RennoNo.Module
{
    public class MultiServerCredentialsRequest
    {
        public MultiServerCredentialsRequest(IEnumerable<ServerWithUsers> servers)
        {
            Servers = servers.ToList();
        }
        
        private List<ServerWithUsers> m_Servers;

        public List<ServerWithUsers> Servers
        {
            get { return m_Servers; }
            private set { m_Servers = value; }
        }
    }
}
