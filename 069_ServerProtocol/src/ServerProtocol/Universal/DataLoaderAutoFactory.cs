/*
 * Picks a data loader by probing the server. For each timeout in turn it tries every creator. The
 * first loader whose Authorization() does not report NoConnect decides the creator, which is then
 * called again with the last timeout to build the returned loader, with NoProxyClient and setProxy
 * applied. If no attempt connects, it returns null.
 */
using System;
using System.Linq;

using Socks;
using ServerProtocol.Structure;
using ServerProtocol.Universal.DataLoaders;

namespace ServerProtocol.Universal
{
    public static class DataLoaderAutoFactory
    {
        /// <summary>
        /// Tried in array order for each timeout; a creator returns null when it cannot handle the
        /// given credentials, so the probe moves on.
        /// </summary>
        private static readonly Func<NetServerAddress, IUserCredentials, int, IDataLoader>[] creators =
            new Func<NetServerAddress, IUserCredentials, int, IDataLoader>[]
            {
                (a, c, t) => new ServerClient.ServerAdapter(a, c, t, 2, 10),
                (a, c, t) => {
                    if (c is ServerProtocol.Structure.BasicUserCredentials)
                    {
                        return new DataLoaderV4(a, c as ServerProtocol.Structure.BasicUserCredentials, t);
                    }
                    return null;
                },
             };

        public static IDataLoader Create(NetServerAddress serverAddress, IUserCredentials userCredentials, TimeoutRange timeout, Action<IDataLoader> setProxy = null)
        {
            // Turns the range into probe order; for example, Min 1000, Max 5000 and two transit
            // values give 1000, 2333, 3666, 5000.
            return Create(serverAddress, userCredentials, timeout.GetRange().ToArray(), setProxy);
        }

        public static IDataLoader Create(NetServerAddress serverAddress, IUserCredentials userCredentials, int[] timeouts, Action<IDataLoader> setProxy = null)
        {
            foreach (var timeout in timeouts)
            {
                foreach (var creator in creators)
                {
                    var dataLoader = creator(serverAddress, userCredentials, timeout);
                    if (dataLoader != null)
                    {
                        dataLoader.ProxyClient = new NoProxyClient();
                        if (setProxy != null)
                            setProxy(dataLoader);
                        // Any result except NoConnect counts as reaching the server, including
                        // other errors.
                        if (dataLoader.Authorization() != ServerErrorCode.NoConnect)
                        {
                            dataLoader = creator(serverAddress, userCredentials, timeouts.Last());
                            dataLoader.ProxyClient = new NoProxyClient();
                            if (setProxy != null)
                                setProxy(dataLoader);
                            return dataLoader;
                        }
                    }
                }
            }
            return null;
        }
    }
}
