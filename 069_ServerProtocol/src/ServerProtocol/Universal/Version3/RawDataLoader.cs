/*
 * Opens a connection to a server through the assigned proxy client, writes the whole request and
 * returns the open stream as a BinaryReader for the caller to read and dispose. Cancellation is
 * checked before and after the write, and the stream is closed there when cancellation is seen. A
 * socket failure while connecting is reported as a DataLoaderException with NoConnect.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using ServerProtocol.Structure;
using Socks;

namespace ServerProtocol.Universal.Version3
{
    internal class RawDataLoader : IProxyable
    {
        private const int ConnectTimeout = 5000;
        private const bool WriteDebug = false;

        public IProxyClient ProxyClient { get; set; }

        public int ReadTimeout { get; set; }
        public int WriteTimeout { get; set; }

        public RawDataLoader(int timeout)
        {
            ReadTimeout = timeout;
            WriteTimeout = timeout;
        }

        /// <summary>
        /// A null resetEvent skips the cancellation checks; disposing the returned reader also
        /// disposes the stream it wraps.
        /// </summary>
        public BinaryReader RequestData(NetServerAddress serverAddress, byte[] request, ManualResetEventSlim resetEvent)
        {
            Stream stream = CreateConnection(serverAddress);
            try
            {
                if (resetEvent?.IsSet == true)
                    throw new OperationCanceledException();

                stream.Write(request, 0, request.Length);
                stream.Flush();
                if (resetEvent?.IsSet == true)
                    throw new OperationCanceledException();
                return new BinaryReader(stream);
            }
            catch (OperationCanceledException)
            {
                stream.Close();
                throw;
            }
        }
        /// <summary>
        /// The first attempt either returns a stream or throws, so the loop never repeats.
        /// </summary>
        private Stream CreateConnection(NetServerAddress serverAddress)
        {
            while (true)
            {
                try
                {
                    var proxyConnection = ProxyClient.Connect(serverAddress.IpUrl, serverAddress.Port);
                    // The wrapper is given both the stream and the proxy connection it belongs to.
                    return new ServerClient.StreamWrapper(proxyConnection.Stream, proxyConnection);
                }
                catch (SocketException)
                {
                    throw new DataLoaderException(ServerErrorCode.NoConnect);
                }
            }
        }
    }
}
