using System.Net;
using DryIoc;
using Shared;

namespace AutoGRAPH.Extensions
{
    public static class RegisterCache
    {
        /// <summary>
        /// The object cache: the in-process store. No Redis client is in the project, so a Redis host in the
        /// settings is not used.
        /// </summary>
        public static IContainer UseCache(this IContainer c, DnsEndPoint redisHost)
        {
            c.Register<ICacheStore, CacheStoreManager>(Reuse.Singleton, ifAlreadyRegistered: IfAlreadyRegistered.AppendNewImplementation);
            return c;
        }
    }
}
