using ServerProtocol.Structure;
using Socks;

namespace ServerProtocol.Universal.DataLoaders
{
    /// <summary>
    /// Makes the loader of a server's protocol (the server's own CreateDataLoader) for the given credentials,
    /// through the creator's proxy when it has one.
    /// </summary>
    public class DataLoaderCreator : IDataLoaderCreator
    {
        private readonly IAccessTokenRepository accessTokenRepository;
        private readonly IProxyClient proxyClient;

        public DataLoaderCreator(IAccessTokenRepository accessTokenRepository)
            : this(accessTokenRepository, null)
        {
        }

        public DataLoaderCreator(IAccessTokenRepository accessTokenRepository, IProxyClient proxyClient)
        {
            this.accessTokenRepository = accessTokenRepository;
            this.proxyClient = proxyClient;
        }

        /// <summary>limit: no loader here takes one (the callers pass -1).</summary>
        public IDataLoader Create(IServer server, IUserCredentials userCredentials, int timeout, int limit)
        {
            return server.CreateDataLoader(proxyClient, userCredentials, timeout);
        }
    }
}
