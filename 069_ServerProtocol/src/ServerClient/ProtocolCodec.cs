/*
 * Converts between transfer requests and the binary response stream. Outgoing TransferItems are
 * turned into packets by PacketToBytes. Incoming responses are read as lazy sequences of file
 * entries, file records with data, photo listings or object attributes. The readers take a
 * ResponseHeader for the response count, a BinaryReader positioned on the payload and a
 * ManualResetEventSlim that is checked between items. Every parser is an iterator, so bytes are
 * consumed only as the caller enumerates, and the shared reader must be read in stream order.
 */
#region

using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version4;

#endregion

namespace ServerClient
{
    internal partial class ProtocolCodec
    {
        protected const string DateFormat = "ddMMyy";
        private const int _commonPacketHeaderSize = 18;
        private const int _headerFormatSize = 12;
        public const int RecordSize = 24;
        public const int BinaryRequestCode = 270;
        public const int ExtendedRequestCode = 272;
        private const int _minimalHeaderSize = 6;
        private const int _maximumHeaderSize = 272;
        /// <summary>
        /// 1024 * 128 = 131072 bytes.
        /// </summary>
        private const int _maximumDataSize = 1024 * 128;

        /// <summary>
        /// Strings in attribute data are decoded as UTF-16 little-endian.
        /// </summary>
        private static readonly Encoding _encoding = Encoding.Unicode;
        /// <summary>
        /// The progress handler given to the constructor.
        /// </summary>
        protected FileLoadingProgressHandler Session;

        public ProtocolCodec(FileLoadingProgressHandler parent)
        {
            Session = parent;
        }

        /// <summary>
        /// Lazily turns each item into one packet, in input order.
        /// </summary>
        public IEnumerable<byte[]> ParsePackets(IEnumerable<TransferItem> items)
        {
            foreach (var p in items)
                yield return PacketToBytes(p.Id, p.State, p.Name, p.Path, p.Size, p.Position, p.IsPending);
        }

        protected IEnumerable<FileEntry> ParsePackets(ResponseHeader request, BinaryReader reader, ManualResetEventSlim cancellator)
        {
            FileType fileType = ConvertFileType(request.Type);
            // For Bin, Route and Last, all entry headers come before any trailing data, so the
            // first loop reads every header into an array before any data is read.
            if (request.Type == RequestTypeV4.Bin || request.Type == RequestTypeV4.Route ||
                request.Type == RequestTypeV4.Last)
            {
                var answers = new FileEntry[request.CountResponses];
                for (int i = 0; i < request.CountResponses; i++)
                {
                    var tmp = ReadUniversalAnswer(reader);
                    // A Bin entry whose flags include ThumUncompressed is retagged as SBin; every
                    // other entry takes the type mapped from the request.
                    tmp.Type = (fileType == FileType.Bin) &&
                               (((tmp.Flags & AccessFlags.ThumUncompressed) == AccessFlags.ThumUncompressed))
                        ? FileType.SBin
                        : fileType;
                    answers[i] = tmp;
                }
                for (int i = 0; i < answers.Length; i++)
                {
                    var answer = answers[i];
                    // The trailing data is the size difference, e.g. SizeOld 100 and SizeNew 250
                    // give 150 bytes read, with Answered reporting progress.
                    int missing = answer.SizeNew - answer.SizeOld;
                    // An entry whose SizeNew is not above SizeOld keeps MissingData unset and
                    // reads no bytes.
                    if (missing > 0)
                        answer.MissingData = reader.ReadNotMoreThan(missing, cancellator, l => Answered(answer, l));
                    yield return answer;
                }
            }
            else
            {
                // Other types carry no trailing data, so each header is yielded as soon as it is
                // read.
                for (int i = 0; i < request.CountResponses; i++)
                {
                    var answer = ReadUniversalAnswer(reader);
                    answer.Type = (fileType == FileType.Bin) && answer.Flags.HasFlag(AccessFlags.ThumUncompressed)
                        ? FileType.SBin
                        : fileType;
                    yield return answer;
                }
            }
        }

        protected IEnumerable<FileRecord> ParseFiles(ResponseHeader request, BinaryReader reader,
            ManualResetEventSlim cancellator)
        {
            foreach (var record in ParseFileHeaders(request, reader, cancellator))
            {
                // Data is read right after each header is produced, so header parsing and data
                // reads take turns on the same reader.
                record.Data = reader.ReadNotMoreThan(record.Length, cancellator);
                yield return record;
                // Because the check follows the yield, a cancellation is seen when the consumer
                // asks for the next record.
                cancellator.ThrowCancelIfSet();
            }
        }

        protected static IEnumerable<PhotoListResponse> ParsePhotoList(ResponseHeader request, BinaryReader reader,
            ManualResetEventSlim cancellator)
        {
            for (int i = 0; i < request.CountResponses; i++)
            {
                yield return new PhotoListResponse(reader);
                cancellator.ThrowCancelIfSet();
            }
        }

        protected static IEnumerable<ObjectAttribute> ParseAttributes(ManualResetEventSlim cancellator, BinaryReader dataReader)
        {
            // Header layout: Int32, UInt16, UInt16, a UTF-16 object name prefixed by its Int16
            // byte length, then the Int32 size of the attribute block.
            var length = dataReader.ReadInt32();
            dataReader.ReadUInt16();
            var obj = dataReader.ReadUInt16();
            var objectNameLength = dataReader.ReadInt16();
            _encoding.GetString(dataReader.ReadBytes(objectNameLength));
            var unreadedAttributeLength = dataReader.ReadInt32();
            // Each entry starts with its own Int32 size, which is subtracted at the end, e.g. a
            // block of 100 with entries of 40 and 60 yields two attributes and stops at zero.
            while (unreadedAttributeLength > 0)
            {
                cancellator.ThrowCancelIfSet();
                var currentIndex = dataReader.ReadInt32();
                // An entry that claims more bytes than remain ends the loop.
                if (currentIndex > unreadedAttributeLength)
                    break;
                var currentUnusedId = dataReader.ReadInt16();
                var currentAttributIdName = dataReader.ReadInt16();
                // Lengths are byte counts, so a 10-byte name decodes to 5 UTF-16 characters.
                var attributeName = _encoding.GetString(dataReader.ReadBytes(currentAttributIdName));
                var valueNameLength = dataReader.ReadInt16();
                var attributeValueName = _encoding.GetString(dataReader.ReadBytes(valueNameLength));
                var attributeValueLength = dataReader.ReadInt32();
                var attributeValueString =
                    _encoding.GetString(dataReader.ReadNotMoreThan(attributeValueLength, cancellator));
                // The value name becomes the parent object, always typed as User.
                yield return new ObjectAttribute
                {
                    Name = attributeName,
                    Parent = new MivotixObject(attributeValueName, ObjectType.User),
                    Value = attributeValueString
                };
                unreadedAttributeLength -= currentIndex;
            }
        }
    }
}
