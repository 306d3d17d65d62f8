/*
 * Holds per-session settings for one server address: a timeout, the address, a proxy client and a
 * file-loading progress callback. The constructor builds a TransportSettings from the same
 * timeout. The ProxyClient setter copies each new proxy into that object, so both stay on one
 * proxy as long as it is set through this class.
 */
using System;
using System.Threading;
using Socks;
using ServerProtocol;
using ServerProtocol.Structure;

namespace ServerClient
{
    internal class DeviceFileClient : IServerSession, IProxyable
    {
        #region Поля

        protected readonly TransportSettings transport;
        private IProxyClient _proxyClient;
        private readonly int _timeout;
        private NetServerAddress _serverAddress;
        
        private FileLoadingProgressHandler _priorityDelegate;

        #endregion

        #region Constructors
        public DeviceFileClient(int timeout, NetServerAddress x)
        {
            // A null address is rejected before any field is set, so a newly built instance always
            // has an address. Derived classes can still replace it through the protected setter.
            if (x == null) { throw new ArgumentNullException("x"); }

            _timeout = timeout;
            ServerAddress = x;
            transport = new TransportSettings(_timeout);
        }
        #endregion

        #region Properties
        public IProxyClient ProxyClient 
        {
            get { return _proxyClient; }
            set 
            {
                // Assigning the same reference again returns early, so the transport is touched
                // only on a real change.
                if (_proxyClient == value) { return; }
                _proxyClient = value;
                transport.ProxyClient = _proxyClient;
            }
        }
        public int Timeout { get { return _timeout; } }
        public NetServerAddress ServerAddress 
        {
            get { return _serverAddress; }
            protected set { _serverAddress = value; }
        }

        public FileLoadingProgressHandler ProgressDelegate
        {
            get { return _priorityDelegate; }
            set { _priorityDelegate = value; }
        }
        #endregion
    }
}
