/*
 * Holds the host, port and credentials for the cache store connection, and splits an optional port
 * off the host string.
 */
using System;

namespace CacheDataStore
{
    public class CacheDataStoreSettings
    {
        public readonly string Host;
        public readonly int Port;
        public readonly string User;
        public readonly string Password;
        /// <summary>
        /// The parameterless constructor leaves everything null, so IsEmpty is true.
        /// </summary>
        public bool IsEmpty { get => string.IsNullOrEmpty(Host) || string.IsNullOrEmpty(User); }

        public CacheDataStoreSettings() {}
        public CacheDataStoreSettings(string host, string user, string password) {
            var i = host.IndexOf(':');
            Host = (i > 0) ? host.Substring(0, i) : host;
            // "db:9000" gives Host "db" and Port 9000; "db" or "db:x" gives port 8123. ":9000" has
            // the colon at index 0, so the whole string stays the host.
            Port = ((i > 0) && int.TryParse(host.Substring(i + 1), out int p)) ? p : 8123;
            (User, Password) = (user, password);
        }
    }
}
