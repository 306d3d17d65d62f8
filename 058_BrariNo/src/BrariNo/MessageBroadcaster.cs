/*
 * Exchanges short text commands between processes over UDP multicast. MulticastMessageBroadcaster
 * turns each sender ID, command and data into a packet through MulticastPacketConstructor and
 * sends it from a locked UdpClient. Start binds a second, reusable listener socket to the group
 * port and begins an asynchronous receive loop. The loop decodes each packet, raises OnReceive and
 * re-arms itself. Stop closes the sender and shuts the listener down, which ends the loop.
 * StubMessageBroadcaster has the same surface but sends nothing and raises nothing.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;

namespace BrariNo
{
    /// <summary>
    /// Send reports success without sending, and OnReceive is never raised.
    /// </summary>
    public class StubMessageBroadcaster : IMessageBroadcaster, IStartStop
    {
        public string ID => Guid.Empty.ToString();
        public event OnMessageBroadcastDelegate OnReceive;
        public bool Send(string command, string message) => true;
        public void Start() { }
        public void Stop() { }
    }

    /// <summary>
    /// Обмен управляющими сообщениями, используя мультикаст 
    /// </summary>
    public class MulticastMessageBroadcaster : IMessageBroadcaster, IStartStop
    {
        private readonly IPEndPoint emptyAddress = new IPEndPoint(IPAddress.Any, 0);
        private readonly ThreadSafeObject<UdpClient> client;
        private readonly MulticastPacketConstructor packetConstructor = new MulticastPacketConstructor();
        private readonly UdpClient listener;
        private readonly IPEndPoint multicastEndpoint;
        private readonly IPAddress multicastAddress;
        private readonly int multicastPort;

        public string ID { get; }
        public event OnMessageBroadcastDelegate OnReceive;

        /// <summary>
        /// Each instance gets a fresh GUID unless an ID is given, so receivers can tell senders
        /// apart. The listener uses ReuseAddress so several sockets on one machine can bind the
        /// same group port. Binding is deferred to Start.
        /// </summary>
        public MulticastMessageBroadcaster(IPAddress multicastAddress, int multicastPort, string myId = null)
        {
            ID = myId ?? Guid.NewGuid().ToString();

            var c = new UdpClient();
            c.JoinMulticastGroup(multicastAddress);
            client = new ThreadSafeObject<UdpClient>(c);

            multicastEndpoint = new IPEndPoint(multicastAddress, multicastPort);

            listener = new UdpClient { ExclusiveAddressUse = false };
            listener.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.ExclusiveAddressUse = false;

            this.multicastAddress = multicastAddress;
            this.multicastPort = multicastPort;
        }

        /// <summary>
        /// Throws for a blank command. Returns false when the packet exceeds the size cap or the
        /// socket send fails. The send runs under the client's lock, so it is serialized with other
        /// sends and with Stop.
        /// </summary>
        public bool Send(string command, string message)
        {
            if (string.IsNullOrWhiteSpace(command))
                throw new System.IO.InvalidDataException("message is null or empty");

            var data = packetConstructor.Create(ID, command, message);
            if (data == null)
                return false;

            try
            {
                client.Write(c => c.Send(data, data.Length, multicastEndpoint));
                return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Nothing is received until this runs. It binds to every local address on the group port
        /// and issues the first BeginReceive, which callbackReceive then keeps going.
        /// </summary>
        public void Start()
        {
            var ep = new IPEndPoint(IPAddress.Any, multicastPort);
            listener.Client.Bind(ep);
            listener.JoinMulticastGroup(multicastAddress);
            listener.BeginReceive(callbackReceive, this);
        }

        public void Stop()
        {
            try
            {
                client.Write(c => {
                    c.Close();
                });
                listener.Client.Shutdown(SocketShutdown.Both);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Each completion issues the next BeginReceive, so only one receive is outstanding at a
        /// time. Packets that Parse rejects are dropped silently. The boolean passed to OnReceive
        /// is true when the sender ID equals this instance's ID ignoring case, so handlers can
        /// recognize messages this instance sent itself.
        /// </summary>
        private void callbackReceive(IAsyncResult ar)
        {
            MulticastMessageBroadcaster slf = (MulticastMessageBroadcaster)ar.AsyncState;

            IPEndPoint groupEndPoint = emptyAddress;
            // EndReceive throws after Stop shuts the socket down; receiving then ends here.
            byte[] buff;
            try
            {
                buff = slf.listener.EndReceive(ar, ref groupEndPoint);
            }
            catch (Exception)
            {
                return;
            }

            var msg = packetConstructor.Parse(buff);
            if (msg != null)
                slf.OnReceive?.Invoke(msg.SenderID, string.Compare(ID, msg.SenderID, StringComparison.InvariantCultureIgnoreCase) == 0, groupEndPoint, msg.Command, msg.Data);

            // After Stop this throws, the exception is swallowed and the receive loop stops.
            try
            {
                slf.listener.BeginReceive(callbackReceive, slf);
            }
            catch (Exception) { }
        }

    }

    /// <summary>
    /// Packet layout: the signature bytes, then three fields (command, sender ID, data). Each field
    /// is an Int32 byte count in BitConverter's machine order followed by UTF-8 bytes. The data
    /// field also carries a 16-byte MD5 of its bytes between count and bytes. For example, command
    /// "ping", sender "a1" and empty data give 4 + (4+4) + (4+2) + (4+16) = 38 bytes.
    /// </summary>
    class MulticastPacketConstructor
    {
        private static readonly byte[] SIGN = System.Text.Encoding.Default.GetBytes("TKMP");

        private const int MAX_COMMAND_LENGTH = 1024;
        private const int MAX_SENDERID_LENGTH = 128;
        private const int MAX_DATA_LENGTH = 65000;
        /// <summary>
        /// The shared MD5 instance is not thread-safe, so every use of it holds a lock on it.
        /// </summary>
        private readonly System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create();
        /// <summary>
        /// With the four-byte signature this is 8. Parse rejects any buffer of 8 bytes or fewer
        /// before reading.
        /// </summary>
        private readonly int MIN_HDR_LENGTH = SIGN.Length + sizeof(int);

        public byte[] Create(string senderID, string command, string data)
        {
            using (var mem = new System.IO.MemoryStream())
            {
                // write sign
                mem.Write(SIGN, 0, SIGN.Length);
                // command
                writeString(mem, command);
                // senderID
                writeString(mem, senderID);
                // data
                writeString(mem, data, true);
                // Applies to the whole packet, not just the data. An oversized packet yields null,
                // which Send reports as false.
                if (mem.Length > MAX_DATA_LENGTH)
                    return null;

                mem.Flush();
                return mem.ToArray();
            }
        }

        [MethodImplAttribute(MethodImplOptions.AggressiveInlining)]
        private void writeString(System.IO.Stream stm, string data, bool includeHash = false)
        {
            var buff = System.Text.Encoding.UTF8.GetBytes(data ?? "");

            var leb = BitConverter.GetBytes(buff.Length);
            stm.Write(leb, 0, leb.Length);
            if (leb.Length == 0)
                return;

            if (includeHash)
            {
                byte[] hash;
                lock (md5)
                    hash = md5.ComputeHash(buff, 0, buff.Length);
                stm.Write(hash, 0, 16);
            }
            stm.Write(buff, 0, buff.Length);
        }

        /// <summary>
        /// Returns null for a short buffer, a wrong signature, or a missing or empty command or
        /// sender ID. If only the data field fails its checks, the message is still returned, with
        /// null Data.
        /// </summary>
        public MulticastMessage Parse(byte[] buff)
        {
            if (buff.Length <= MIN_HDR_LENGTH)
                return null;

            using (var mem = new System.IO.MemoryStream(buff))
            using (var br = new System.IO.BinaryReader(mem))
            {
                var sign = br.ReadBytes(SIGN.Length);
                if (!SIGN.SequenceEqual(sign))
                    return null;

                var command = readString(br, MAX_COMMAND_LENGTH);
                if (string.IsNullOrEmpty(command))
                    return null;

                var senderID = readString(br, MAX_SENDERID_LENGTH);
                if (string.IsNullOrEmpty(senderID))
                    return null;

                var data = readString(br, MAX_DATA_LENGTH, true);
                br.Close();

                return new MulticastMessage(senderID, command, data);
            }
        }

        /// <summary>
        /// Returns null when fewer than four bytes remain for the count, or when the count is
        /// negative, at least maxLength, or larger than the remaining buffer permits. A zero count
        /// yields an empty string without reading a hash. A hashed field yields null if the MD5 of
        /// the bytes read differs from the stored hash.
        /// </summary>
        private string readString(System.IO.BinaryReader br, int maxLength, bool includeHash = false)
        {
            if (br.BaseStream.Length - br.BaseStream.Position < sizeof(int))
                return null;
            var clen = br.ReadInt32();
            if (clen < 0 || clen >= maxLength || clen > br.BaseStream.Length - br.BaseStream.Position + (includeHash ? 16 : 0))
                return null;

            if (clen == 0)
                return "";


            byte[] buff;
            if (includeHash)
            {
                var hash = br.ReadBytes(16);
                buff = br.ReadBytes(clen);
                byte[] actual;
                lock (md5)
                    actual = md5.ComputeHash(buff);
                if (!actual.SequenceEqual(hash))
                    return null;
            }
            else
                buff = br.ReadBytes(clen);

            return System.Text.Encoding.UTF8.GetString(buff);
        }

    }

    class MulticastMessage
    {
        public readonly string SenderID;
        public readonly string Command;
        public readonly string Data;

        internal MulticastMessage(string senderId, string command, string data)
        {
            SenderID = senderId;
            Command = command;
            Data = data;
        }
    }
}
