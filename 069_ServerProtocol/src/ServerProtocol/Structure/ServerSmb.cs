/*
 * A server entry reached by path over SMB. It declares its type as SMB, supports no authentication
 * and builds its data loader from the SMB address alone. Proxy, credentials, timeout and device
 * password providers are accepted to fit the shared signature, but they are not passed on.
 */
using System;
using Polenter.Serialization;
using ServerClient;
using ServerProtocol.Structure.Version3;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version3;
using Socks;

namespace ServerProtocol.Structure
{
    public class ServerSmb : ServerV3
    {
        public ServerSmb()
        {
        }

        #region interface IServer

        [ExcludeFromSerialization]
        public override ServerType Type { get { return ServerType.Smb; } }

        [ExcludeFromSerialization]
        public override AuthenticationType SupportedAuthenticationTypes { get { return AuthenticationType.None; } }

        #endregion

        public override object Clone()
        {
            // The address is cloned, so editing the copy's address leaves the original untouched;
            // LastErrorCode is copied too, although it is not serialized.
            return new ServerSmb
            {
                Name = Name,
                Address = (IServerAddress)Address.Clone(),
                IsActive = IsActive,
                LastErrorCode = LastErrorCode,
            };
        }

        #region interface IDataLoaderBuilder

        // Returns DataLoader which will be responsible for connecting to current server. 
        // It's responsible for checking all parameters from UI
        public override IDataLoader CreateDataLoader(IProxyClient proxyClient, IUserCredentials userCredentials, params IDevicePasswordProvider[] passwordProviders)
        {
            // With an address of another kind, or no address at all, the caller gets null instead
            // of a loader.
            if(!(Address is SmbServerAddress))
                return null;

            return new Universal.DataLoaders.DataLoaderSmb((SmbServerAddress)Address);
        }

        // Returns DataLoader which will be responsible for connecting to current server. 
        // It's responsible for checking all parameters from UI
        public override IDataLoader CreateDataLoader(IProxyClient proxyClient, IUserCredentials userCredentials, int timeout, params IDevicePasswordProvider[] passwordProviders)
        {
            // Drops timeout and passwordProviders and forwards to the overload above, so both
            // overloads return the same kind of loader.
            return CreateDataLoader(proxyClient, userCredentials);
        }

        #endregion
    }
}
