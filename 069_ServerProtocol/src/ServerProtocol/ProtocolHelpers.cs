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
