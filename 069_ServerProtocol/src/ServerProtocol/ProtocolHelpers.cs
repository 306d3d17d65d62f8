using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace ServerProtocol
{
    /// <summary>
    /// Helpers the protocol code calls: cancellation through a reset event and batching.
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
        /// Splits the items into batches of the given size; the last may be smaller.
        /// </summary>
        public static IEnumerable<T[]> TakeBy<T>(this IEnumerable<T> items, int size)
        {
            return items.TakeBy(() => size).Select(batch => batch.ToArray());
        }

        /// <summary>
        /// Splits the items into batches whose size is asked for before each batch.
        /// </summary>
        public static IEnumerable<List<T>> TakeBy<T>(this IEnumerable<T> items, Func<int> size)
        {
            using (IEnumerator<T> enumerator = items.GetEnumerator())
            {
                while (true)
                {
                    int count = Math.Max(1, size());
                    var batch = new List<T>(count);
                    while (batch.Count < count && enumerator.MoveNext())
                        batch.Add(enumerator.Current);
                    if (batch.Count == 0)
                        yield break;
                    yield return batch;
                    if (batch.Count < count)
                        yield break;
                }
            }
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
