/*
 * Server description for protocol version 3, which authenticates by device and has no roles.
 * CreateDataLoader builds a DataLoaderV3 only when the address is a NetServerAddress. It passes on
 * the device password providers and ignores the user credentials.
 */
using ServerClient;
using Polenter.Serialization;
using ServerProtocol;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version3;
using Socks;
using System;

namespace ServerProtocol.Structure.Version3
{
    public class ServerV3 : Server
    {
        /// <summary>
        /// These values are fixed by the class and are computed rather than stored, so they are
        /// kept out of serialized output.
        /// </summary>
        [ExcludeFromSerialization]
        public override ServerType Type
        {
            get
            {
                return ServerType.Version3;
            }
        }

        [ExcludeFromSerialization]
        public override AuthenticationType SupportedAuthenticationTypes
        {
            get
            {
                return AuthenticationType.Device;
            }
        }

        [ExcludeFromSerialization]
        public override bool SupportRoles
        {
            get
            {
                return false;
            }
        }

        public ServerV3()
        {
        }

        public override object Clone()
        {
            // Only these four properties are set, and the address is copied through its own Clone.
            // Any other property keeps its constructor default.
            return new ServerV3
            {
                Name = base.Name,
                Address = (IServerAddress)base.Address.Clone(),
                IsActive = base.IsActive,
                LastErrorCode = base.LastErrorCode
            };
        }

        public override IDataLoader CreateDataLoader(IProxyClient proxyClient, IUserCredentials userCredentials, params IDevicePasswordProvider[] passwordProviders)
        {
            if (!(base.Address is NetServerAddress))
            {
                return null;
            }
            // A null proxy client falls back to NoProxyClient, so the loader always gets one.
            return new Universal.DataLoaders.DataLoaderV3((NetServerAddress)base.Address, passwordProviders)
            {
                ProxyClient = (proxyClient ?? new NoProxyClient())
            };
        }

        public override IDataLoader CreateDataLoader(IProxyClient proxyClient, IUserCredentials userCredentials, int timeout, params IDevicePasswordProvider[] passwordProviders)
        {
            if (!(base.Address is NetServerAddress))
            {
                return null;
            }
            // Works the same as the overload above, with the timeout passed on to the loader.
            return new Universal.DataLoaders.DataLoaderV3((NetServerAddress)base.Address, passwordProviders, timeout)
            {
                ProxyClient = (proxyClient ?? new NoProxyClient())
            };
        }
    }
}
