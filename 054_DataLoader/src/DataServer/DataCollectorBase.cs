/*
 * Runs a TCP listener that accepts device connections and drives each one through an asynchronous
 * receive loop. The loop passes the accumulated bytes to the subclass's OnDataArrived and acts on
 * the DataRecvAction it returns. Each peer's Buffer and BufferOffset are the shared state:
 * receives append at BufferOffset, and OnSend resets it to zero after each reply, so every
 * request/reply exchange starts with an empty buffer. Validated peers are tracked in remotePeers
 * by device ID, which Stop, CloseSocket and IsDeviceOnline rely on. CommandSend queues per-device
 * command text that a subclass can send back in a reply. Stop tears everything down and leaves the
 * instance ready for another Start.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace DataServer
{
    public abstract class DataCollectorBase : BrariNo.IStartStop
    {
        protected sealed class PeerStateCollector : PeerStateBase
        {
            /// <summary>
            /// Last non-duplicate payload seen on this connection; IsDuplicatePacket compares
            /// against it.
            /// </summary>
            internal byte[] LastPacket;
            
            internal bool IsValidated = false;
            internal int ID = 0;
            
            /// <summary>
            /// Number of bytes received into Buffer since the last reset, and also the index where
            /// the next receive writes.
            /// </summary>
            internal int BufferOffset = 0;

            /// <summary>
            /// Passes the socket's ReceiveBufferSize to the base as the buffer size.
            /// </summary>
            internal PeerStateCollector(Socket sck) : base(sck, sck.ReceiveBufferSize)
            {
            }

            /// <summary>
            /// Reports whether data equals the previous payload byte for byte. Only a non-duplicate
            /// replaces LastPacket, so a payload sent three times in a row is kept once and flagged
            /// as a duplicate twice. The first packet on a connection is never a duplicate.
            /// </summary>
            internal bool IsDuplicatePacket(byte[] data)
            {
                var isdup = LastPacket != null && data.Length == LastPacket.Length && LastPacket.SequenceEqual(data);
                if (!isdup)
                    LastPacket = data;

                return isdup;
            }
        }

        /// <summary>
        /// Next step of the receive loop: ContinueAccumulate issues another receive that appends at
        /// BufferOffset, and Disconnect closes the socket. NoAction issues no receive and leaves it
        /// to OnSend once a reply has been written, so a handler returning NoAction without writing
        /// leaves no receive pending.
        /// </summary>
        protected enum DataRecvAction
        {
            ContinueAccumulate,
            Disconnect,
            NoAction
        }

        private Socket sckListener;
        private readonly IPAddress localAddress;
        private readonly int localPort;

        protected NLog.ILogger logger;

        /// <summary>
        /// Holds validated peers keyed by device ID; connections that have not passed
        /// authentication are not in it.
        /// </summary>
        protected ConcurrentDictionary<int, PeerStateCollector> remotePeers = new ConcurrentDictionary<int, PeerStateCollector>();

        /// <summary>
        /// Read from socket callback threads. Stop sets it so that receive failures during shutdown
        /// are logged with "Stopping" as the reason.
        /// </summary>
        internal volatile bool isTerminate = false;

        /// <summary>
        /// Callbacks registered by CommandSend, keyed first by device serial and then by command
        /// text.
        /// </summary>
        protected readonly ConcurrentDictionary<int, ConcurrentDictionary<string, CommandSentDelegate>> sinkSent = new ConcurrentDictionary<int, ConcurrentDictionary<string, CommandSentDelegate>>();
        protected readonly ConcurrentDictionary<int, ConcurrentDictionary<string, CommandResponseDelegate>> sinkResponse = new ConcurrentDictionary<int, ConcurrentDictionary<string, CommandResponseDelegate>>();
        protected readonly ConcurrentDictionary<int, ConcurrentQueue<string>> peerCommands = new ConcurrentDictionary<int, ConcurrentQueue<string>>();

        /// <summary>
        /// Called after every nonzero receive, with BufferOffset bytes in the peer's buffer; the
        /// return value decides the loop's next step.
        /// </summary>
        abstract protected DataRecvAction OnDataArrived(PeerStateCollector remotePeer);

        protected DataCollectorBase(IPAddress localAddress, int port, NLog.ILogger logger)
        {
            this.localAddress = localAddress;
            localPort = port;
            this.logger = logger;

            // Start builds the listener again if Stop has set it to null, which lets the instance
            // be restarted.
            sckListener = new Socket(localAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

            sckListener.SendTimeout = sckListener.ReceiveTimeout = 60000;
        }

        protected virtual void InternalStart() { }

        public void Start()
        {
            isTerminate = false;

            // Runs the subclass hook before binding, so its resources are ready before the first
            // connection is accepted.
            InternalStart();

            if (sckListener == null)
            {
                sckListener = new Socket(localAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                sckListener.SendTimeout = sckListener.ReceiveTimeout = 60000;
            }

            sckListener.Bind(new IPEndPoint(localAddress, localPort));
            sckListener.Listen(300);

            // The accept loop sustains itself: each OnAccept issues the next BeginAccept.
            sckListener.BeginAccept(OnAccept, sckListener);
        }

        protected virtual void InternalStop() { }

        public void Stop()
        {
            // Set first, so receive callbacks that fail while sockets close report "Stopping".
            isTerminate = true;

            // Disconnects only peers registered by ID, removing each one after its socket is
            // disconnected, until the dictionary is empty.
            while (remotePeers.Any())
            {
                var key = remotePeers.Keys.First();
                if (remotePeers.TryGetValue(key, out PeerStateCollector peer))
                {
                    peer.RemoteSocket.Disconnect(false);
                    remotePeers.TryRemove(key, out peer);
                }
            }
            remotePeers.Clear();

            // peerCommands is not cleared, so queued command texts survive a restart.
            sinkSent.Clear();
            sinkResponse.Clear();

            InternalStop();

            try
            {
                // Each step is guarded on its own, so a failure in Shutdown still lets Close and
                // the null assignment run. The null makes Start build a fresh listener.
                try { sckListener.Shutdown(SocketShutdown.Receive); } catch { }
                try { sckListener.Close(); } catch { }
                try { sckListener = null; } catch { }
            }
            catch { }
        }

        private void OnAccept(IAsyncResult args)
        {
            var serv = (Socket)args.AsyncState;
            var remoteAddress = "?";

            try
            {
                var acceptor = serv.EndAccept(args);

                // Starts accepting the next client before handling this one, so a failure while
                // setting up this peer does not end the accept loop.
                serv.BeginAccept(OnAccept, serv);

                remoteAddress = acceptor.RemoteEndPoint.ToString();

                var peer = new PeerStateCollector(acceptor);
                logger.Debug("{0}\tIncoming connection", remoteAddress);

                acceptor.BeginReceive(peer.Buffer, peer.BufferOffset, peer.Buffer.Length - peer.BufferOffset, SocketFlags.None, OnEndRecieve, peer);
            }
            catch (Exception e)
            {
                // Closing the listener in Stop completes the pending accept with
                // ObjectDisposedException, which is expected and not logged.
                if (!(e is ObjectDisposedException))
                    logger.Error("{0}\tConnection error: [{1}] {2}", remoteAddress, e.GetType(), e.Message);
            }
        }

        private void OnEndRecieve(IAsyncResult args)
        {
            var peer = (PeerStateCollector)args.AsyncState;
            if (peer == null)
                return;

            try
            {
                var count = peer.RemoteSocket.EndReceive(args, out SocketError status);
                // Zero bytes means the remote side closed the connection.
                if (count == 0)
                {
                    CloseSocket(peer);
                    return;
                }

                // Bytes are appended to what is already there, so two reads of 60 bytes give
                // BufferOffset 120 before OnDataArrived is called the second time.
                peer.BufferOffset += count;
                peer.Recv += count;

                var recv = OnDataArrived(peer);
                logger.Trace("{0}\t{1}\t{2}", peer, peer.ID, recv);
                switch (recv)
                {
                    case DataRecvAction.ContinueAccumulate: peer.RemoteSocket.BeginReceive(peer.Buffer, peer.BufferOffset, peer.Buffer.Length - peer.BufferOffset, SocketFlags.None, OnEndRecieve, peer); break;
                    case DataRecvAction.Disconnect: CloseSocket(peer); break;
                }
            }
            catch (Exception e)
            {
                // Chooses the close reason: "Stopping" during shutdown, the message plus the
                // SocketError code for socket errors, and the exception message otherwise.
                var closereson = "";
                if (isTerminate)
                {
                    closereson = "Stopping";
                }
                else if (e is SocketException)
                    closereson = e.Message + " [" + (e as SocketException).SocketErrorCode.ToString() + "]";
                else
                    closereson = e.Message;

                CloseSocket(peer, closereson);
            }
        }

        /// <summary>
        /// Runs when a reply has been sent: it counts the bytes, then resets the buffer and starts
        /// a new receive at offset 0. This is how the loop resumes after a handler returned
        /// NoAction.
        /// </summary>
        protected void OnSend(IAsyncResult ar)
        {
            var peer = ar.AsyncState as PeerStateCollector;

            var count = peer.RemoteSocket.EndSend(ar, out SocketError status);
            peer.Sent += count;

            peer.BufferOffset = 0;

            peer.RemoteSocket.BeginReceive(peer.Buffer, 0, peer.Buffer.Length, SocketFlags.None, out status, OnEndRecieve, peer);
            if (status != SocketError.Success)
                CloseSocket(peer, "closed from remote side");
        }

        /// <summary>
        /// Re-encodes the text from the system default encoding into SocketHelpers.enc1251 bytes
        /// before sending it.
        /// </summary>
        protected void Write(PeerStateCollector peer, string data)
        {
            Write(peer, Encoding.Convert(Encoding.Default, SocketHelpers.enc1251, Encoding.Default.GetBytes(data)));
        }

        /// <summary>
        /// Every reply goes through here, and its completion in OnSend starts receiving again.
        /// </summary>
        protected void Write(PeerStateCollector peer, byte[] data)
        {
            peer.RemoteSocket.BeginSend(data, 0, data.Length, SocketFlags.None, out SocketError status, OnSend, peer);
            if (status != SocketError.Success)
                CloseSocket(peer, "closed from remote side");
        }

        /// <summary>
        /// Removes the peer from remotePeers only when its ID is nonzero, that is, after a packet
        /// has set it. The disconnect is asynchronous with reuse allowed; a socket that is no
        /// longer connected is left alone.
        /// </summary>
        protected void CloseSocket(PeerStateCollector peer, string reason = null)
        {
            PeerStateCollector dummyPeer = null;
            if (peer.ID > 0)
                remotePeers.TryRemove(peer.ID, out dummyPeer);

            if (peer.RemoteSocket.Connected)
            {
                try
                {
                    logger.Info("{0}{1}\tClosing socket\tRecv/Sent: {2}/{3} bytes{4}", peer.RemoteEndpoint, peer.ID == 0 ? "" : "\t" + peer.ID.ToString(), peer.Recv, peer.Sent, string.IsNullOrEmpty(reason) ? "" : "\tReason: " + reason);
                    peer.RemoteSocket.BeginDisconnect(true, OnInternalDisconnect, peer);
                }
                catch (Exception e)
                {
                    logger.Error("{0}{1}\tClosing socket: {4}\tRecv/Sent: {2}/{3} bytes", peer.RemoteEndpoint, peer.ID == 0 ? "" : "\t" + peer.ID.ToString(), peer.Recv, peer.Sent, e.Message);
                }
            }
        }

        private void OnInternalDisconnect(IAsyncResult args)
        {
            try { (args.AsyncState as PeerStateCollector).RemoteSocket.EndDisconnect(args); }
            catch (Exception e) { logger.Error("Disconnect error: {0}", e.Message); }
        }

        /// <summary>
        /// Returns the creation time of the device's registered connection, or null if no peer with
        /// that ID is registered.
        /// </summary>
        public DateTime? IsDeviceOnline(int id)
        {
            return remotePeers.TryGetValue(id, out PeerStateCollector endp) ? new DateTime?(endp.Created) : null;
        }

        /// <summary>
        /// Registers the optional callbacks for this serial and command text, then always enqueues
        /// the text. TryAdd keeps the first callback when the same text is sent twice to the same
        /// serial, while the text itself is queued twice.
        /// </summary>
        public void CommandSend(int serial, string text, CommandSentDelegate sentDelegate = null, CommandResponseDelegate responseDelegate = null)
        {
            if (sentDelegate != null)
            {
                sinkSent.AddOrUpdate(serial, (int id) =>
                {
                    var item = new ConcurrentDictionary<string, CommandSentDelegate>();
                    item.TryAdd(text, sentDelegate);
                    return item;
                }, (int id, ConcurrentDictionary<string, CommandSentDelegate> item) =>
                {
                    item.TryAdd(text, sentDelegate);
                    return item;
                });
            }
            if (responseDelegate != null)
            {
                sinkResponse.AddOrUpdate(serial, (int id) =>
                {
                    var item = new ConcurrentDictionary<string, CommandResponseDelegate>();
                    item.TryAdd(text, responseDelegate);
                    return item;
                }, (int id, ConcurrentDictionary<string, CommandResponseDelegate> item) =>
                {
                    item.TryAdd(text, responseDelegate);
                    return item;
                });
            }

            peerCommands.AddOrUpdate(serial, (int id) =>
            {
                var item = new ConcurrentQueue<string>();
                item.Enqueue(text);
                return item;
            }, (int id, ConcurrentQueue<string> item) =>
            {
                item.Enqueue(text);
                return item;
            });
        }
    }
}
