/*
 * Server description for protocol version 4, built on ServerWithUsers. Its data loaders need user
 * credentials instead of device passwords. CloneNoUsers copies the server's own settings and sets
 * no user data.
 */
using ServerClient;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version3;
using Socks;

namespace ServerProtocol.Structure.Version4
{
    public class ServerV4 : ServerWithUsers
    {
        public override ServerType Type
        {
            get
            {
                return ServerType.Version4;
            }
        }

        public ServerV4()
        {
        }

        public override IDataLoader CreateDataLoader(IProxyClient proxyClient, IUserCredentials userCredentials, params IDevicePasswordProvider[] passwordProviders)
        {
            // Returns null unless the credentials are BasicUserCredentials and the address is a
            // NetServerAddress. The password providers are not used.
            if (!(userCredentials is BasicUserCredentials) || !(base.Address is NetServerAddress))
            {
                return null;
            }
            // As in ServerV3, a null proxy client is replaced with NoProxyClient.
            return new Universal.DataLoaders.DataLoaderV4((NetServerAddress)base.Address, (BasicUserCredentials)userCredentials)
            {
                ProxyClient = (proxyClient ?? new NoProxyClient())
            };
        }

        public override IDataLoader CreateDataLoader(IProxyClient proxyClient, IUserCredentials userCredentials, int timeout, params IDevicePasswordProvider[] passwordProviders)
        {
            if (!(userCredentials is BasicUserCredentials) || !(base.Address is NetServerAddress))
            {
                return null;
            }
            // Makes the same checks as above, with the timeout passed to DataLoaderV4.
            return new Universal.DataLoaders.DataLoaderV4((NetServerAddress)base.Address, (BasicUserCredentials)userCredentials, timeout)
            {
                ProxyClient = (proxyClient ?? new NoProxyClient())
            };
        }

        protected override ServerWithUsers CloneNoUsers()
        {
            // Sets the same four properties as ServerV3.Clone and clones the address.
            return new ServerV4
            {
                Name = base.Name,
                Address = (IServerAddress)base.Address.Clone(),
                IsActive = base.IsActive,
                LastErrorCode = base.LastErrorCode
            };
        }
    }
}
