using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace ServerProtocol
{
    /// <summary>
    /// Cancellation through a reset event, as the protocol code checks it.
    /// </summary>
    public static class ProtocolExtensions
    {
        /// <summary>
        /// A set reset event means the caller cancelled the operation.
        /// </summary>
        public static void ThrowCancelIfSet(this ManualResetEventSlim resetEvent)
        {
            if (resetEvent?.IsSet == true)
                throw new OperationCanceledException();
        }

        /// <summary>
        /// The items as a list of T: a list of T is taken as it is, anything else is cast item by
        /// item.
        /// </summary>
        public static List<T> ToListWithCast<T>(this System.Collections.IEnumerable source)
        {
            return source as List<T> ?? source.Cast<T>().ToList();
        }
    }

    /// <summary>
    /// Reading a known number of bytes in portions, with cancellation and progress between them.
    /// </summary>
    internal static class StreamExtensions
    {
        private const int PortionSize = 131072;

        /// <summary>
        /// Reads up to count bytes, reporting the bytes read so far out of count after each
        /// portion; fewer come back only at the end of the stream.
        /// </summary>
        public static int ReadBytes(this System.IO.Stream stream, byte[] buffer, int offset, int count,
            ManualResetEventSlim resetEvent, ServerProtocol.Universal.InternalProgressDelegate progress)
        {
            int total = 0;
            while (total < count)
            {
                resetEvent.ThrowCancelIfSet();
                int read = stream.Read(buffer, offset + total, Math.Min(PortionSize, count - total));
                if (read == 0)
                    break;
                total += read;
                progress?.Invoke(total, count);
            }
            return total;
        }

        /// <summary>
        /// Reads count bytes, or what is left of the stream when that is less.
        /// </summary>
        public static byte[] ReadNotMoreThan(this System.IO.BinaryReader reader, int count, ManualResetEventSlim resetEvent,
            Action<int> progress = null)
        {
            var buffer = new byte[Math.Max(0, count)];
            int read = reader.BaseStream.ReadBytes(buffer, 0, buffer.Length, resetEvent,
                progress == null ? null : (received, total) => progress(received));
            if (read < buffer.Length)
                Array.Resize(ref buffer, read);
            return buffer;
        }
    }
}

namespace ServerProtocol
{
    /// <summary>
    /// File name extensions of device files, as DataLoaderSmb reads them back
    /// (GetFileTypeFromExtension).
    /// </summary>
    public static class FileTypeExtensions
    {
        public static string ToFileExtension(this ServerProtocol.Structure.FileType fileType)
        {
            switch (fileType)
            {
                case ServerProtocol.Structure.FileType.Bin: return "bin";
                case ServerProtocol.Structure.FileType.SBin: return "sbin";
                case ServerProtocol.Structure.FileType.Route: return "route";
                case ServerProtocol.Structure.FileType.Last: return "last";
                default: throw new ArgumentOutOfRangeException(nameof(fileType), fileType, null);
            }
        }

        /// <summary>
        /// The kind of request that loads a file of this type (012's local store and sorting watcher ask it): the record
        /// files (.bin, .sbin) are the device data.
        /// </summary>
        public static RequestFileType ToRequestFileType(this ServerProtocol.Structure.FileType fileType)
        {
            switch (fileType)
            {
                case ServerProtocol.Structure.FileType.Bin:
                case ServerProtocol.Structure.FileType.SBin: return RequestFileType.Bin;
                case ServerProtocol.Structure.FileType.Route: return RequestFileType.Route;
                case ServerProtocol.Structure.FileType.Last: return RequestFileType.Last;
                default: throw new ArgumentOutOfRangeException(nameof(fileType), fileType, null);
            }
        }

        /// <summary>
        /// The extensions (with the dot) of the files that hold data of the requested kind: bin
        /// data is kept in .bin and .sbin files.
        /// </summary>
        public static string[] ToFileExtensions(this RequestFileType fileType)
        {
            switch (fileType)
            {
                case RequestFileType.Bin: return new[] { ".bin", ".sbin" };
                case RequestFileType.Route: return new[] { ".route" };
                case RequestFileType.Last: return new[] { ".last" };
                default: throw new ArgumentOutOfRangeException(nameof(fileType), fileType, null);
            }
        }

        /// <summary>
        /// Device files hold a day each, so a period is asked for from the start of its first day.
        /// </summary>
        public static DateTime DecreaseToGetData(this DateTime date)
        {
            return date.Date;
        }
    }
}

namespace ServerProtocol.Structure
{
    public static class UserListExtensions
    {
        /// <summary>
        /// Compares only the active users of both lists, in order.
        /// </summary>
        public static bool IsOnlyActiveEquals(this List<User> users, List<User> others)
        {
            return users.Where(u => u.IsActive).SequenceEqual(others.Where(u => u.IsActive));
        }
    }
}
