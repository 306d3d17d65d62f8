/*
 * Receives device packets through the base collector, picks a parser by each packet's first byte,
 * and passes decoded content to every configured store and to a monitor. The BIN text and SBIN
 * binary formats both carry a serial and a password. The first such packet on an unvalidated
 * connection sets peer.ID and is checked by the validators, and a peer that passes is registered
 * in remotePeers. Config-change text relies on that ID. Accepted packets are answered with an
 * acknowledgment, or, for SBIN data, with a command queued for the serial in peerCommands. A
 * failing store is logged and does not stop the other stores or the reply.
 */
using DataLoader;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DataServer
{
    public class DataCollectorGSM : DataCollectorBase
    {
        /// <summary>
        /// Validators are tried in array order until one returns OK.
        /// </summary>
        private readonly IDeviceValidator[] dataAuthenticators;

        private readonly IDataCollectorStore[] dataStores;
        /// <summary>
        /// Never null after construction, so the parsers call it without checks.
        /// </summary>
        private readonly IDataCollectorMonitor monitor;

        public DataCollectorGSM(IPAddress localAddress, int port, IEnumerable<IDeviceValidator> dataAuthenticators, IEnumerable<IDataCollectorStore> dataStores, NLog.ILogger logger, IDataCollectorMonitor monitor = null) : base(localAddress, port, logger)
        {
            this.dataAuthenticators = dataAuthenticators.ToArray();
            this.dataStores = dataStores.ToArray();
            // A stub stands in when no monitor is given, so every monitor call below can run
            // unconditionally.
            this.monitor = monitor ?? new DataCollectorMonitorStub();
        }

        private const string RESPONSE_DATA_ACCEPT = "DATA ACCEPT";

        /// <summary>
        /// Placeholders are the peer, its serial, the name of the rejected field and the rejected
        /// value.
        /// </summary>
        private const string MSG_DATA_INCORRECT = "{0}\t{1}\tInvalid data [field {2} = {3}], close connection";

        /// <summary>
        /// Groups: 1 is the decimal serial, 2 is an 8-character password, 3 is 8 hex characters
        /// encoding the payload length, and 4 is the hex payload.
        /// </summary>
        private readonly Regex rxBIN_MASK = new Regex(@"##(\d+)@(.{8})L(.{8}):(\S+)", RegexOptions.None);
        private readonly Regex rxCONF_CHANGED_MASK = new Regex(@"@@(\d+)@(\S+)L(\d+):(\S+)", RegexOptions.None);

        /// <summary>
        /// Returns Absent when there are no validators. A validator that throws is logged and
        /// skipped, and the result from the previous validator stays in place. Only OK registers
        /// the peer.
        /// </summary>
        private ValidateResult peerAuthenticate(PeerStateCollector peer, string password)
        {
            var authenticated = ValidateResult.Absent;
            for (var idx = 0; idx < dataAuthenticators.Length; idx++)
            {
                try
                {
                    authenticated = dataAuthenticators[idx].Validate(peer.ID, password);
                    if (authenticated == ValidateResult.OK)
                        break;
                }
                catch (Exception ex)
                {
                    logger.Error("{0}\tValidator error: {1}", peer.ID, ex.Message);
                }
            }

            if (authenticated == ValidateResult.OK)
                remotePeers.AddOrUpdate(peer.ID, (int _serial) => peer, (int _serial, PeerStateCollector item) => peer);

            return authenticated;
        }

        private DataRecvAction processPacketBIN(PeerStateCollector peer)
        {
            int pos = 0;
            // The whole accumulated buffer up to BufferOffset is read as one string, so a BIN
            // packet is handled in a single pass without waiting for more bytes.
            var str_win1251 = BufferHelpers.ReadString(peer.Buffer, ref pos, peer.BufferOffset);

            var m = rxBIN_MASK.Match(str_win1251);
            if (!m.Success)
            {
                logger.Error("{0}\t{1}\tInvalid data, close connection", peer, "?");
                return DataRecvAction.Disconnect;
            }

            if (!int.TryParse(m.Groups[1].Value, out int serial))
            {
                logger.Error(MSG_DATA_INCORRECT, peer, "?", "serial", m.Groups[1].Value);
                return DataRecvAction.Disconnect;
            }

            if (!peer.IsValidated)
            {
                peer.ID = serial;

                // Trailing spaces and NULs are stripped, so passwords shorter than the fixed
                // 8-character group still match.
                var authValidate = peerAuthenticate(peer, m.Groups[2].Value.Trim(' ', '\0'));
                if (authValidate != ValidateResult.OK)
                {
                    logger.Error("{0}\t{1}\tConnection close, {2}", peer, serial, authValidate);
                    return DataRecvAction.Disconnect;
                }

                monitor.OnConnected(this, serial);
            }

            var _data_size = BufferHelpers.arrayFromHex(m.Groups[3].Value);
            if (_data_size == null || _data_size.Length != 4)
            {
                logger.Error(MSG_DATA_INCORRECT, peer, peer.ID, "data length[1]", m.Groups[3].Value);
                monitor.OnDisconnected(this, serial);
                return DataRecvAction.Disconnect;
            }

            // BitConverter uses the machine byte order. For example, if arrayFromHex yields 10 00
            // 00 00 on a little-endian machine, hex_len is 16, so group 4 must be exactly 32 hex
            // characters.
            int hex_len = BitConverter.ToInt32(_data_size, 0);
            if (hex_len == 0 || hex_len != (m.Groups[4].Length / 2))
            {
                logger.Error(MSG_DATA_INCORRECT, peer, peer.ID, "data length[2]", m.Groups[3].Value);
                monitor.OnDisconnected(this, serial);
                return DataRecvAction.Disconnect;
            }

            var _data = BufferHelpers.arrayFromHex(m.Groups[4].Value);
            if (_data == null || _data.Length != hex_len)
            {
                if (_data == null || _data.Length != hex_len)
                {
                    logger.Error(MSG_DATA_INCORRECT, peer, peer.ID, "data", m.Groups[4].Value);
                    monitor.OnDisconnected(this, serial);
                    return DataRecvAction.Disconnect;
                }
            }

            // A duplicate is not stored, but it still gets DATA ACCEPT below, so the device treats
            // it as delivered.
            if (!peer.IsDuplicatePacket(_data))
            {
                var block = new BlockItem(serial, _data, PacketFormat.BIN);
                
                monitor.OnPacket(this, block);

                for (int idx = 0; idx < dataStores.Length; idx++)
                {
                    try
                    {
                        dataStores[idx].WriteData(block);
                    }
                    catch (Exception ex)
                    {
                        logger.Error("{0}\tCan't write [data]: {1}", serial, ex.Message);
                    }
                }
            }
            else
                logger.Warn("{0}\t{1}\tPacket duplicate, ignored", peer, peer.ID);

            if (_data != null)
                logger.Trace("{0}\t{1}\tData {2} bytes", peer, peer.ID, _data.Length);

            // The acknowledgment carries no packet number, unlike the SBIN replies.
            Write(peer, $"{RESPONSE_DATA_ACCEPT}\r\n");
            return DataRecvAction.NoAction;
        }

        private DataRecvAction processPacketSBIN(PeerStateCollector peer)
        {
            // The payload is everything after the header. For example, a package_len of 52 gives a
            // 32-byte payload.
            const int HEADER_SIZE = 20;

            int p = 1;

            // The length field starts at offset 1, right after the '$' marker, and counts the
            // whole packet including the header.
            int package_len = BitConverter.ToInt32(peer.Buffer, p);
            p += 4;

            // A length larger than the buffer could never be fully received, so the connection is
            // dropped rather than left accumulating forever.
            if (package_len < HEADER_SIZE || package_len > peer.Buffer.Length)
            {
                logger.Error(MSG_DATA_INCORRECT, peer, peer.ID, "package length", package_len);
                return DataRecvAction.Disconnect;
            }

            // Waits until the whole declared packet has arrived; the header fields are only read
            // after that.
            if (peer.BufferOffset < package_len)
                return DataRecvAction.ContinueAccumulate;

            int serial = BitConverter.ToInt32(peer.Buffer, p);
            p += 4;

            byte packetType = peer.Buffer[p]; p += 1;
            // This byte is echoed back in each acknowledgment so the device can match replies to
            // packets.
            byte number = peer.Buffer[p]; p += 1;

            var password_win1251 = BufferHelpers.ReadString(peer.Buffer, ref p, 8);

            if (!peer.IsValidated)
            {
                peer.ID = serial;

                var authValidate = peerAuthenticate(peer, password_win1251);
                if (authValidate != ValidateResult.OK)
                {
                    logger.Warn("{0}\t{1}\t{2}", peer, peer.ID, authValidate == ValidateResult.Absent ? "Not served" : "Invalid password");
                    return DataRecvAction.Disconnect;
                }

                peer.IsValidated = true;
                monitor.OnConnected(this, serial);
            }

            var data = new byte[package_len - HEADER_SIZE];
            Array.Copy(peer.Buffer, p, data, 0, data.Length);

            if (peer.IsDuplicatePacket(data))
            {
                logger.Warn("{0}\t{1}\tDuplicate packet ({2} bytes), ignored", peer, peer.ID, data.Length);

                // A duplicate is acknowledged with its number so the device moves on, but it is
                // not written to the stores again.
                Write(peer, $"{RESPONSE_DATA_ACCEPT}={number}\r\n");
                return DataRecvAction.NoAction;
            }

            try
            {
                switch (packetType)
                {
                    case 0:
                        {
                            logger.Trace("{0}\t{1}\tData {2} bytes [{3}]", peer, peer.ID, data.Length, number);

                            // Since number is a byte, this logs traffic totals when number is 100
                            // or 200.
                            if (number % 100 == 0 && number > 0)
                                logger.Info("{0}{1}\tRecv/Sent: {2}/{3} bytes", peer, peer.ID == 0 ? "" : "\t" + peer.ID.ToString(), peer.Recv, peer.Sent);

                            var block = new BlockItem(peer.ID, data, PacketFormat.SBIN);
                            
                            monitor.OnPacket(this, block);

                            for (int idx = 0; idx < dataStores.Length; idx++)
                            {
                                try
                                {
                                    dataStores[idx].WriteData(block);
                                }
                                catch (Exception ex)
                                {
                                    logger.Error("{0}\tCan't write [data]: {1}", serial, ex.Message);
                                }
                            }

                            var reply = "";
                            // A pending command for this serial replaces the acknowledgment, and
                            // only one queued command is sent per data packet.
                            if (peerCommands.TryGetValue(peer.ID, out ConcurrentQueue<string> list) && list.TryDequeue(out reply))
                            {
                                // The command text is converted to code page 1251, then one CRC
                                // byte computed over those bytes is appended.
                                var arr_reply = Encoding.Convert(Encoding.Default, Encoding.GetEncoding(1251), Encoding.Default.GetBytes($"{reply};\r\n"));
                                var ms = new MemoryStream();
                                ms.Write(arr_reply, 0, arr_reply.Length);
                                ms.WriteByte(ArrayExtenders.CRC(ms.ToArray()));

                                Write(peer, ms.ToArray());
                            }
                            else
                                Write(peer, $"{RESPONSE_DATA_ACCEPT}={number}\r\n");
                            return DataRecvAction.NoAction;
                        }
                    case 1:
                        {
                            // Type 1 payloads are text messages in code page 1251, stored through
                            // WriteMessage instead of WriteData.
                            var message = Encoding.GetEncoding(1251).GetString(data);
                            logger.Debug("{0}\t{1}\tMessage {2} bytes ({3})", peer, peer.ID, data.Length, message);

                            for (int idx = 0; idx < dataStores.Length; idx++)
                            {
                                try
                                {
                                    dataStores[idx].WriteMessage(peer.ID, message);
                                }
                                catch (Exception ex)
                                {
                                    logger.Error("{0}\tCan't write [message]: {1}", serial, ex.Message);
                                }
                            }
                            Write(peer, $"{RESPONSE_DATA_ACCEPT}={number}\r\n");
                            return DataRecvAction.NoAction;
                        }
                    case 2:
                        {
                            // Type 2 packets are only checked for a 28-byte payload and
                            // acknowledged; their content is not stored.
                            if (data.Length != 28)
                            {
                                monitor.OnDisconnected(this, serial);
                                return DataRecvAction.Disconnect;
                            }
                            Write(peer, $"{RESPONSE_DATA_ACCEPT}={number}\r\n");
                            return DataRecvAction.NoAction;
                        }
                    default:
                        {
                            logger.Error(MSG_DATA_INCORRECT, peer, peer.ID, "packet type", packetType);
                            monitor.OnDisconnected(this, serial);
                            return DataRecvAction.Disconnect;
                        }
                }
            }
            catch (Exception e)
            {
                logger.Error("{0}\t{1}\t{2}", peer, peer.ID, e.Message);
            }

            // Reached only when a case throws, so any exception while handling a packet closes the
            // connection.
            monitor.OnDisconnected(this, serial);
            return DataRecvAction.Disconnect;
        }

        private const string RESPONSE_CONF_ACCEPT = "CONF ACCEPT";

        private DataRecvAction processPacketConfigChange(PeerStateCollector peer)
        {
            // The raw bytes are converted from code page 1251 before decoding, and the line breaks
            // are removed next so the whole buffer is logged and stored as one line.
            var text = ASCIIEncoding.Default.GetString(Encoding.Convert(Encoding.GetEncoding(1251), Encoding.Default, peer.Buffer), 0, peer.BufferOffset);
            text = text.Replace("\r", "").Replace("\n", "");

            // The log is stored under the serial that a data packet of this connection was authenticated with
            // (peer.ID is 0 until then), so a connection that hasn't passed authentication is closed.
            var m = rxCONF_CHANGED_MASK.Match(text);
            if (m.Success && peer.ID != 0)
            {
                logger.Info("{0}\t{1}\tConfig changed log: {2}", peer, peer.ID, text);

                // The device is answered before the stores are written, so a slow or failing store
                // does not delay the reply.
                Write(peer, $"{RESPONSE_CONF_ACCEPT}\r\n");

                monitor.OnConfigChanged(this, peer.ID, text);

                for (int idx = 0; idx < dataStores.Length; idx++)
                {
                    try
                    {
                        dataStores[idx].WriteConfigLog(peer.ID, text);
                    }
                    catch (Exception ex)
                    {
                        logger.Error("{0}\tCan't write [config log]: {1}", peer.ID, ex.Message);
                    }
                }
            }
            else
            {
                monitor.OnDisconnected(this, peer.ID);
                return DataRecvAction.Disconnect;
            }

            return DataRecvAction.NoAction;
        }

        /// <summary>
        /// Any first byte other than '#', '$' or '@' closes the connection.
        /// </summary>
        private DataRecvAction processPacketOther(PeerStateCollector peer)
        {
            monitor.OnDisconnected(this, peer.ID);
            return DataRecvAction.Disconnect;
        }

        protected override DataRecvAction OnDataArrived(PeerStateCollector peer)
        {
            // Nothing has been received yet, so there is no marker byte to dispatch on.
            if (peer.BufferOffset == 0)
                return DataRecvAction.ContinueAccumulate;

            switch (peer.Buffer[0])
            {
                case (byte)'#': return processPacketBIN(peer);
                case (byte)'$': return processPacketSBIN(peer);
                case (byte)'@': return processPacketConfigChange(peer);

                default: return processPacketOther(peer);
            }
        }

        /// <summary>
        /// Stores are started before the monitor is notified, and a store whose Start throws stops
        /// the rest from starting.
        /// </summary>
        protected override void InternalStart()
        {
            for (int idx = 0; idx < dataStores.Length; idx++)
                dataStores[idx].Start();
            monitor.OnStart(this);
        }

        protected override void InternalStop()
        {
            // Mirrors InternalStart: stores are stopped in order first, then the monitor is told.
            for (int idx = 0; idx < dataStores.Length; idx++)
                dataStores[idx].Stop();
            monitor.OnStop(this);
        }
    }
}
