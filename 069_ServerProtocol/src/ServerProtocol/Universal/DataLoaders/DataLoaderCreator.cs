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
        private readonly Version3.IDevicePasswordProvider[] passwordProviders = new Version3.IDevicePasswordProvider[0];

        public DataLoaderCreator(IAccessTokenRepository accessTokenRepository)
            : this(accessTokenRepository, null)
        {
        }

        public DataLoaderCreator(IAccessTokenRepository accessTokenRepository, IProxyClient proxyClient)
        {
            this.accessTokenRepository = accessTokenRepository;
            this.proxyClient = proxyClient;
        }

        /// <summary>passwordProviders: the devices' passwords a version 3 server's loader authenticates them with.</summary>
        public DataLoaderCreator(IAccessTokenRepository accessTokenRepository, IProxyClient proxyClient, params Version3.IDevicePasswordProvider[] passwordProviders)
            : this(accessTokenRepository, proxyClient)
        {
            this.passwordProviders = passwordProviders;
        }

        /// <summary>limit: no loader here takes one (the callers pass -1).</summary>
        public IDataLoader Create(IServer server, IUserCredentials userCredentials, int timeout, int limit)
        {
            return server.CreateDataLoader(proxyClient, userCredentials, timeout, passwordProviders);
        }
    }
}
