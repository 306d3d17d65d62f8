/*
 * Chooses the loader implementation for a server protocol version and passes on the connection
 * details it needs. V3 uses only host and port, while V4 and V5 take the user name and password.
 * Each HTTP variant uses the one HTTP loader with CurrentVersion set to the requested version, and
 * the anonymous and NTLM variants get null credentials. A version without a case throws
 * NotImplementedException.
 */
using System;
using DataLoader.ServerLoader;

namespace DataLoader
{
    public static class DataLoaderFactory
    {
        /// <summary>
        /// isUserPassHashString reaches only the V4 loader.
        /// </summary>
        public static IDataLoader Create(ServerVersion version, string host, int port, string userName, string userPass, bool isUserPassHashString = false)
        {
            switch (version)
            {
                case ServerVersion.V3:
                    return new DataLoader3(host, port);
                case ServerVersion.V4:
                    return new DataLoader4(host, port, userName, userPass, isUserPassHashString);
                case ServerVersion.V5:
                    return new DataLoader5(host, port, userName, userPass);
                case ServerVersion.HTTP_Anonymous:
                    return new DataLoaderHTTP(host, port, null, null) { CurrentVersion = ServerVersion.HTTP_Anonymous };
                case ServerVersion.HTTPS_Anonymous:
                    return new DataLoaderHTTP(host, port, null, null) { CurrentVersion = ServerVersion.HTTPS_Anonymous };
                case ServerVersion.HTTP_Basic:
                    return new DataLoaderHTTP(host, port, userName, userPass) { CurrentVersion = ServerVersion.HTTP_Basic };
                case ServerVersion.HTTPS_Basic:
                    return new DataLoaderHTTP(host, port, userName, userPass) { CurrentVersion = ServerVersion.HTTPS_Basic };
                case ServerVersion.HTTP_NTLM:
                    return new DataLoaderHTTP(host, port, null, null) { CurrentVersion = ServerVersion.HTTP_NTLM };
                default:
                    throw new NotImplementedException();
            }
        }


        /// <summary>
        /// Accepts a password as bytes and supports only V3 and V4; V3 ignores the user name and
        /// password.
        /// </summary>
        public static IDataLoader Create(ServerVersion version, string host, int port, string userName, byte[] userPass)
        {
            switch (version)
            {
                case ServerVersion.V3:
                    return new DataLoader3(host, port);
                case ServerVersion.V4:
                    return new DataLoader4(host, port, userName,  userPass);
                default:
                    throw new NotImplementedException();
            }
        }
    }
}
