using ServerClient;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version3;
using Socks;

namespace ServerProtocol.Structure.Version5
{
    /// <summary>
    /// Version 5 server, reached over HTTP with a token got for the user's name and password or
    /// Windows account.
    /// </summary>
    public class ServerV5 : ServerWithUsers
    {
        public override ServerType Type
        {
            get
            {
                return ServerType.Version5;
            }
        }

        public override AuthenticationType SupportedAuthenticationTypes
        {
            get
            {
                return AuthenticationType.Basic | AuthenticationType.Windows;
            }
        }

        public ServerV5()
        {
        }

        /// <summary>
        /// Returns null unless the address is a network address; passwordProviders are ignored.
        /// A missing proxy becomes a direct no-proxy client.
        /// </summary>
        public override IDataLoader CreateDataLoader(IProxyClient proxyClient, IUserCredentials userCredentials, params IDevicePasswordProvider[] passwordProviders)
        {
            if (!(base.Address is NetServerAddress))
            {
                return null;
            }
            return new ServerAdapter((NetServerAddress)base.Address, userCredentials)
            {
                ProxyClient = (proxyClient ?? new NoProxyClient())
            };
        }

        /// <summary>
        /// Same check as the overload above, passing timeout to the loader.
        /// </summary>
        public override IDataLoader CreateDataLoader(IProxyClient proxyClient, IUserCredentials userCredentials, int timeout, params IDevicePasswordProvider[] passwordProviders)
        {
            if (!(base.Address is NetServerAddress))
            {
                return null;
            }
            return new ServerAdapter((NetServerAddress)base.Address, userCredentials, timeout, 2, 10)
            {
                ProxyClient = (proxyClient ?? new NoProxyClient())
            };
        }

        protected override ServerWithUsers CloneNoUsers()
        {
            return new ServerV5
            {
                Name = base.Name,
                Address = (IServerAddress)base.Address.Clone(),
                IsActive = base.IsActive,
                LastErrorCode = base.LastErrorCode
            };
        }
    }
}
