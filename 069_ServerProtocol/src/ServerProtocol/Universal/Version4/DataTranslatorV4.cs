// Wire layout of the version 4 binary protocol. The replies follow the readers present in
// ServerClient (ResponseHeader, the two-pass record/data order of ProtocolCodec, FileRecord,
// PhotoListResponse, ProtocolCodec.ParseAttributes); the data record is the one 054's RequestData
// writes for version 4 (Version4.Consts REQUEST_DATA_SIZE 18), the other requests, which no file
// gives, take the plainest layout that fits them.
// All numbers little-endian; a string is int16 byte count + UTF-16LE; a file name is a fixed
// 256-byte UTF-16LE field, zero-padded.
//   request : int32 packet length (header included), byte RequestTypeV4, byte RequestV4Attributes,
//             string user name, string password, int32 record count, the records, then the
//             content blocks of an upload in record order.
//             data record (18 bytes): int32 record length (18), int32 serial number,
//                                     6-byte ASCII file name (ddMMyy), int32 bytes the client holds;
//             version record: empty;
//             file record: int32 serial number, byte catalog, string user name, file name,
//                          int32 offset, int32 length, int16 flags (1 = last part of an upload);
//             route status record: int32 serial number, int32 status;
//             attribute record: uint16 AttributeControlRequestType, string object name,
//                               int32 count, then count pairs of strings (name, value).
//   reply   : the header that ResponseHeader reads (int32 length, byte type, byte attributes, uint32 Permissions, then
//             int32 count, or int16 ServerErrorCode when the type is ServerError), then by type:
//             data: count 24-byte records as in version 3 (DataTranslatorV3), then for Bin, Route
//                   and Last the missing bytes of each record in record order;
//             ServerVersion: four int32 (major, minor, build, revision);
//             DownloadFiles: count FileRecords, each followed by its Length bytes;
//             UploadFiles: count FileRecords without data;
//             PhotoRequest: count PhotoListResponses;
//             UserAttributeOperation: the block that ParseAttributes reads (int32 length, uint16,
//             uint16, string object name, int32 block length, then entries of int32 entry length,
//             int16, string name, string owner name, int32 value length + UTF-16LE value).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using ServerClient;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Version3;

namespace ServerProtocol.Universal.Version4
{
    /// <summary>
    /// Encodes version 4 requests and decodes the replies.
    /// </summary>
    internal class DataTranslatorV4
    {
        internal const int FilenameLength = 256;
        internal const int DataRecordLength = 18;

        private static readonly Encoding Unicode = Encoding.Unicode;
        private readonly ProgressDelegate _progress;

        public DataTranslatorV4()
        {
        }

        public DataTranslatorV4(ProgressDelegate progress)
        {
            _progress = progress;
        }

        public byte[] GetRequest(string username, string password, RequestTypeV4 type, IList<byte[]> records,
            IList<byte[]> contents = null)
        {
            var body = new MemoryStream();
            var writer = new BinaryWriter(body);
            WriteString(writer, username);
            WriteString(writer, password);
            writer.Write(records.Count);
            foreach (var record in records)
                writer.Write(record);
            if (contents != null)
                foreach (var content in contents)
                    writer.Write(content);
            var packet = new MemoryStream();
            var packetWriter = new BinaryWriter(packet);
            packetWriter.Write(6 + (int)body.Length);
            packetWriter.Write((byte)type);
            packetWriter.Write((byte)RequestV4Attributes.None);
            body.WriteTo(packet);
            return packet.ToArray();
        }

        public byte[] GetVersionRequest() => new byte[0];

        public byte[] GetDataRequest(DataRequest request)
        {
            return Build(writer =>
            {
                writer.Write(DataRecordLength);
                writer.Write(request.SerialNumber);
                writer.Write(DataTranslatorV3.GetFixedAscii(request.LastFile, DataTranslatorV3.NameLength));
                writer.Write(request.LastFileSize);
            });
        }

        public byte[] GetFilesRequest(CommonFileRequestV4 request)
        {
            return Build(writer =>
            {
                writer.Write(request.SerialNumber);
                writer.Write((byte)request.CatalogType);
                WriteString(writer, request.Username);
                WriteFilename(writer, request.Filename);
                writer.Write(request.Offset);
                writer.Write(request.Length);
                writer.Write((short)(request.Completed ? 1 : 0));
            });
        }

        public IEnumerable<byte[]> GetFilesUploadRequest(IList<CommonFileRequestV4> requests)
        {
            return requests.Select(GetFilesRequest);
        }

        public byte[] GetSetRouteStatusRequest(int serialNumber, int status)
        {
            return Build(writer =>
            {
                writer.Write(serialNumber);
                writer.Write(status);
            });
        }

        public byte[] GetAttributeControlRequest(AttributeControlRequestType type, string objectName,
            Dictionary<string, string> attributes)
        {
            return Build(writer =>
            {
                writer.Write((ushort)type);
                WriteString(writer, objectName);
                writer.Write(attributes?.Count ?? 0);
                if (attributes != null)
                    foreach (var pair in attributes)
                    {
                        WriteString(writer, pair.Key);
                        WriteString(writer, pair.Value);
                    }
            });
        }

        /// <summary>
        /// Reads the reply header; an error reply throws its ServerErrorCode.
        /// </summary>
        public ResponseHeader GetCommonResponse(BinaryReader reader)
        {
            return new ResponseHeader(reader);
        }

        public Version GetVersionResponse(ResponseHeader response, BinaryReader reader)
        {
            return new Version(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32());
        }

        public IEnumerable<FileEntry> GetDataResponses(ResponseHeader response, BinaryReader reader,
            ManualResetEventSlim resetEvent)
        {
            var type = response.Type == RequestTypeV4.Route || response.Type == RequestTypeV4.RouteHeader ? FileType.Route
                : response.Type == RequestTypeV4.Last || response.Type == RequestTypeV4.LastHeader ? FileType.Last
                : FileType.Bin;
            var entries = new FileEntry[response.CountResponses];
            for (int i = 0; i < entries.Length; i++)
            {
                entries[i] = DataTranslatorV3.ReadEntry(reader, type);
                resetEvent.ThrowCancelIfSet();
            }
            bool withData = response.Type == RequestTypeV4.Bin || response.Type == RequestTypeV4.Route ||
                            response.Type == RequestTypeV4.Last;
            foreach (var entry in entries)
            {
                int missing = entry.SizeNew - entry.SizeOld;
                if (withData && missing > 0)
                    entry.MissingData = reader.ReadNotMoreThan(missing, resetEvent, received => OnProgress(entry, received));
                yield return entry;
            }
        }

        public IEnumerable<PhotoListResponse> GetPhotoResponses(ResponseHeader response, BinaryReader reader,
            ManualResetEventSlim resetEvent)
        {
            for (int i = 0; i < response.CountResponses; i++)
            {
                yield return new PhotoListResponse(reader);
                resetEvent.ThrowCancelIfSet();
            }
        }

        public IEnumerable<FileRecord> GetCommonFileInfoResponses(ResponseHeader response, BinaryReader reader,
            ManualResetEventSlim resetEvent)
        {
            for (int i = 0; i < response.CountResponses; i++)
            {
                var record = new FileRecord(reader);
                record.Data = reader.ReadNotMoreThan(record.Length, resetEvent);
                yield return record;
                resetEvent.ThrowCancelIfSet();
            }
        }

        public IEnumerable<FileRecord> GetCommonFileInfoResponsesNoData(ResponseHeader response, BinaryReader reader,
            ManualResetEventSlim resetEvent)
        {
            for (int i = 0; i < response.CountResponses; i++)
            {
                yield return new FileRecord(reader);
                resetEvent.ThrowCancelIfSet();
            }
        }

        public IEnumerable<ObjectAttribute> GetAttributes(ResponseHeader response, BinaryReader reader,
            ManualResetEventSlim resetEvent)
        {
            reader.ReadInt32();
            reader.ReadUInt16();
            reader.ReadUInt16();
            Unicode.GetString(reader.ReadBytes(reader.ReadInt16()));
            var unread = reader.ReadInt32();
            while (unread > 0)
            {
                resetEvent.ThrowCancelIfSet();
                var entryLength = reader.ReadInt32();
                if (entryLength > unread)
                    break;
                reader.ReadInt16();
                var name = Unicode.GetString(reader.ReadBytes(reader.ReadInt16()));
                var owner = Unicode.GetString(reader.ReadBytes(reader.ReadInt16()));
                var value = Unicode.GetString(reader.ReadNotMoreThan(reader.ReadInt32(), resetEvent));
                yield return new ObjectAttribute
                {
                    Name = name,
                    Parent = new MivotixObject(owner, ObjectType.User),
                    Value = value
                };
                unread -= entryLength;
            }
        }

        internal static void WriteString(BinaryWriter writer, string value)
        {
            var bytes = Unicode.GetBytes(value ?? string.Empty);
            writer.Write((short)bytes.Length);
            writer.Write(bytes);
        }

        internal static void WriteFilename(BinaryWriter writer, string value)
        {
            var bytes = new byte[FilenameLength];
            if (value != null)
                Unicode.GetBytes(value, 0, Math.Min(value.Length, FilenameLength / 2), bytes, 0);
            writer.Write(bytes);
        }

        private static byte[] Build(Action<BinaryWriter> write)
        {
            var stream = new MemoryStream();
            write(new BinaryWriter(stream));
            return stream.ToArray();
        }

        private void OnProgress(FileEntry entry, int received) => DataTranslatorV3.ReportProgress(_progress, entry, received);
    }
}
