/*
 * Keeps per-connection read and write timeouts and an optional proxy client. The constructor
 * starts both timeouts from one shared value, and each can be changed separately afterwards.
 */
using System.Net.Sockets;
using Socks;

namespace ServerClient
{
    internal class TransportSettings : IProxyable
    {
        #region fields
        private const int DefaultTimeout = 5000;
        private const bool _log = false;

        private IProxyClient _proxyClient;
        int _readTimeout;
        int _writeTimeout;
        #endregion

        public TransportSettings(int globalTimeout)
        {
            // Both timeouts take the passed value as is. For example, 3000 gives 3000 for reading
            // and 3000 for writing, and zero or negative values are not checked.
            ReadTimeout = globalTimeout;
            WriteTimeout = globalTimeout;
        }

        public IProxyClient ProxyClient
        {
            get { return _proxyClient; }
            set { _proxyClient = value; }
        }

        public int ReadTimeout
        {
            get { return _readTimeout; }
            set { _readTimeout = value; }
        }

        public int WriteTimeout
        {
            get { return _writeTimeout; }
            set { _writeTimeout = value; }
        }
    }
}
