/*
 * Parses a device packet into file entries. ReadEntries checks the header (length, request type,
 * record count) and hands the stream to ReadPacketEntries, which picks a per-record reader by
 * request type. For Bin and Route packets every record is read first, so the declared length can
 * be checked against the records plus any trailing file bytes. Those bytes are then read into each
 * entry in turn. Both methods are iterators, so nothing is read from the stream until the caller
 * starts enumerating, and the caller's reader is consumed strictly in order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ServerProtocol;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Version3;

namespace ServerClient
{
    /// <summary>
    ///     Считывает записи о файлах из пакетов устройства.
    /// </summary>
    internal partial class PacketReader
    {
        protected const string DateFormat = "ddMMyy";
        protected const int MinPacketLength = 10;
        protected const int HeaderFieldLength = 26;
        protected const int PreambleLength = 10;
        protected const int RecordLength = 24;
        protected const int NameFieldLength = 6;
        protected const int ChecksumLength = 8;
        protected const int FooterLength = 20;
        protected const int ChunkSize = 131072;

        /// <summary>
        ///     Обработчик прогресса загрузки.
        /// </summary>
        protected readonly FileLoadingProgressHandler reader;

        public PacketReader(FileLoadingProgressHandler progressHandler)
        {
            reader = progressHandler;
        }

        /// <summary>
        ///     Считывает заголовок пакета и записи о файлах.
        /// </summary>
        /// <param name="binaryReader">Поток данных.</param>
        /// <param name="cancelSignal">Отмена исполнения.</param>
        internal IEnumerable<FileEntry> ReadEntries(BinaryReader binaryReader, ManualResetEventSlim cancelSignal)
        {
            cancelSignal.ThrowCancelIfSet();

            // Header layout as read here: Int32 length, UInt16 request type, Int32 record count;
            // MinPacketLength is the smallest length accepted.
            int length = binaryReader.ReadInt32();
            if (length < MinPacketLength)
                throw new DataLoaderException(ServerErrorCode.MalformedPacket, (Exception) null);

            RequestTypeV3 requestType = (RequestTypeV3) binaryReader.ReadUInt16();
            if (!EnumHelper.IsDefined(typeof(RequestTypeV3), requestType))
                throw new DataLoaderException(ServerErrorCode.MalformedPacket, (Exception) null);

            int count = binaryReader.ReadInt32();
            // A record takes RecordLength bytes, so the count may not exceed what fits after the
            // minimum; for length 58 the limit is (58 - 10) / 24 = 2.
            if (count < 0 || count > (length - MinPacketLength) / RecordLength)
                throw new DataLoaderException(ServerErrorCode.MalformedPacket, (Exception) null);

            // A ServerError packet passes the earlier checks but is still rejected as malformed.
            if (requestType == RequestTypeV3.ServerError)
                throw new DataLoaderException(ServerErrorCode.MalformedPacket, (Exception) null);

            foreach (FileEntry entry in ReadPacketEntries(length, binaryReader, requestType, count, cancelSignal))
                yield return entry;
        }

        /// <summary>
        ///     Считывает записи о файлах пакета.
        /// </summary>
        /// <param name="expectedLength">Длина пакета.</param>
        /// <param name="binaryReader">Поток данных.</param>
        /// <param name="requestType">Тип запроса.</param>
        /// <param name="count">Количество записей.</param>
        /// <param name="cancelSignal">Отмена исполнения.</param>
        internal IEnumerable<FileEntry> ReadPacketEntries(int expectedLength, BinaryReader binaryReader, RequestTypeV3 requestType, int count, ManualResetEventSlim cancelSignal)
        {
            Func<BinaryReader, FileEntry> readEntry;
            switch (requestType)
            {
                case RequestTypeV3.Bin:
                case RequestTypeV3.Route:
                    readEntry = ReadEntry;
                    break;
                case RequestTypeV3.Photo:
                case RequestTypeV3.Log:
                    readEntry = ReadEntryWithData;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(Messages.GetString2(3325), requestType, null);
            }

            // All records are buffered before anything is yielded, because the length check needs
            // every entry's size delta.
            if (requestType == RequestTypeV3.Bin || requestType == RequestTypeV3.Route)
            {
                FileEntry[] entries = new FileEntry[count];
                for (int index = 0; index < count; index++)
                {
                    entries[index] = readEntry(binaryReader);
                    cancelSignal.ThrowCancelIfSet();
                }

                int missingTotal = entries
                    .Select(entry => entry.SizeNew - entry.SizeOld)
                    .Where(delta => delta > 0)
                    .Sum();

                // Example: two records with SizeOld/SizeNew of 0/100 and 50/40 give 10 + 24 * 2 +
                // 100 = 158, since a negative delta adds nothing.
                if (expectedLength != MinPacketLength + RecordLength * count + missingTotal)
                    throw new DataLoaderException(ServerErrorCode.MalformedPacket, (Exception) null);

                foreach (FileEntry entry in entries)
                {
                    // Trailing bytes follow all records in record order, so they are read in the
                    // same order the entries are yielded, with progress reported per entry.
                    int missing = entry.SizeNew - entry.SizeOld;
                    if (missing > 0)
                        entry.MissingData = StreamHelpers.ReadBytes(binaryReader, missing, cancelSignal, progress => OnMissingDataProgress(entry, progress));

                    yield return entry;
                }
            }
            else
            {
                // Photo and Log records are read one at a time on demand, with no length or
                // cancellation check.
                for (int index = 0; index < count; index++)
                    yield return readEntry(binaryReader);
            }
        }
    }
}
