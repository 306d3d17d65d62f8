// Wire layout of the version 3 binary protocol, the one 054's version 3 loader (DataLoader3,
// RequestData, Version3.Consts REQUEST_SIZE 26 / RESPONSE_SIZE 24) writes and reads; the route
// status record, which 054 doesn't send, takes the same serial number and password fields.
// All numbers are little-endian, all names ASCII.
//   request : int32 packet length (header included), uint16 RequestTypeV3, int32 record count,
//             then the records:
//             data record (26 bytes): int32 record length (26), int32 serial number,
//                                     8-byte password (zero-padded), 6-byte file name (ddMMyy),
//                                     int32 bytes the client holds;
//             route status record (16 bytes): int32 serial number, 8-byte password, int32 status.
//   reply   : int32 packet length (header included), uint16 RequestTypeV3 (0xFFFF = error),
//             int32 record count, then count records of 24 bytes: int32 record length (24),
//             int32 serial number, 6-byte file name, int32 size on the client, int32 size on the
//             server, byte flags (ResponseFlags' low byte; HasNext: more files follow), byte
//             format (not 0: an SBin file); after all records, for the data types (Bin, Route),
//             the missing bytes of each record (size on server - size on client, when above 0) in
//             record order. A device the server gives nothing gets no record.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using ServerClient;
using ServerProtocol.Structure;

namespace ServerProtocol.Universal.Version3
{
    /// <summary>
    /// Encodes version 3 requests and decodes the replies.
    /// </summary>
    internal class DataTranslatorV3
    {
        internal const int HeaderLength = 10;
        internal const int RequestRecordLength = 26;
        internal const int RecordLength = 24;
        internal const int PasswordLength = 8;
        internal const int NameLength = 6;

        private readonly ProgressDelegate _progress;

        public DataTranslatorV3(ProgressDelegate progress)
        {
            _progress = progress;
        }

        public byte[] GetRequest(RequestTypeV3 type, IList<byte[]> records)
        {
            var body = new MemoryStream();
            foreach (var record in records)
                body.Write(record, 0, record.Length);
            var packet = new MemoryStream();
            var writer = new BinaryWriter(packet);
            writer.Write(HeaderLength + (int)body.Length);
            writer.Write((ushort)type);
            writer.Write(records.Count);
            body.WriteTo(packet);
            return packet.ToArray();
        }

        public byte[] GetDataRequest(DataRequest request)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write(RequestRecordLength);
            writer.Write(request.SerialNumber);
            writer.Write(GetFixedAscii(request.Password, PasswordLength));
            writer.Write(GetFixedAscii(request.LastFile, NameLength));
            writer.Write(request.LastFileSize);
            return stream.ToArray();
        }

        public byte[] GetSetRouteStatusRequest(int serialNumber, string password, int status)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write(serialNumber);
            writer.Write(GetFixedAscii(password, PasswordLength));
            writer.Write(status);
            return stream.ToArray();
        }

        public IEnumerable<FileEntry> DecodeResponse(BinaryReader reader, ManualResetEventSlim resetEvent)
        {
            int length = reader.ReadInt32();
            var type = (RequestTypeV3)reader.ReadUInt16();
            if (type == RequestTypeV3.ServerError || !Enum.IsDefined(typeof(RequestTypeV3), type) || length < HeaderLength)
                throw new DataLoaderException(ServerErrorCode.MalformedPacket);
            int count = reader.ReadInt32();
            if (count < 0 || count > (length - HeaderLength) / RecordLength)
                throw new DataLoaderException(ServerErrorCode.MalformedPacket);

            var entries = new FileEntry[count];
            for (int i = 0; i < count; i++)
            {
                entries[i] = ReadEntry(reader, type == RequestTypeV3.Route || type == RequestTypeV3.RouteHeader ? FileType.Route : FileType.Bin);
                resetEvent.ThrowCancelIfSet();
            }

            bool withData = type == RequestTypeV3.Bin || type == RequestTypeV3.Route;
            foreach (var entry in entries)
            {
                int missing = entry.SizeNew - entry.SizeOld;
                if (withData && missing > 0)
                    entry.MissingData = reader.ReadNotMoreThan(missing, resetEvent, received => OnProgress(entry, received));
                yield return entry;
            }
        }

        /// <summary>
        /// Reads one 24-byte reply record. A Bin record of the SBin format is an incomplete (SBin) file.
        /// </summary>
        internal static FileEntry ReadEntry(BinaryReader reader, FileType type)
        {
            if (reader.ReadInt32() != RecordLength)
                throw new DataLoaderException(ServerErrorCode.MalformedPacket);
            int serialNumber = reader.ReadInt32();
            string filename = Encoding.ASCII.GetString(reader.ReadBytes(NameLength)).TrimEnd('\0');
            int sizeOld = reader.ReadInt32();
            int sizeNew = reader.ReadInt32();
            var flags = (ResponseFlags)reader.ReadByte();
            if (reader.ReadByte() != 0)
                flags |= ResponseFlags.Sbin;
            if (type == FileType.Bin && (flags & ResponseFlags.Sbin) != 0)
                type = FileType.SBin;
            return new FileEntry(serialNumber, filename, sizeOld, sizeNew, flags, type);
        }

        internal static byte[] GetFixedAscii(string value, int length)
        {
            var bytes = new byte[length];
            if (value != null)
                Encoding.ASCII.GetBytes(value, 0, Math.Min(value.Length, length), bytes, 0);
            return bytes;
        }

        private void OnProgress(FileEntry entry, int received) => ReportProgress(_progress, entry, received);

        /// <summary>
        /// Reports the bytes of a file's missing part read so far.
        /// </summary>
        internal static void ReportProgress(ProgressDelegate progress, FileEntry entry, int received)
        {
            if (progress == null)
                return;
            DateTime date;
            DateTime.TryParseExact(entry.Filename, "ddMMyy", null, System.Globalization.DateTimeStyles.None, out date);
            progress(entry.SerialNumber, date,
                entry.Type == FileType.Route ? RequestFileType.Route : entry.Type == FileType.Last ? RequestFileType.Last : RequestFileType.Bin,
                entry.SizeOld, entry.SizeNew, received, entry.SizeNew - entry.SizeOld);
        }
    }
}
