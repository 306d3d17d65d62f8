/*
 * Runs a handler in parallel over fixed-size index ranges of an array and collects one result per
 * range.
 */
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.CompilerServices;

namespace AutoGRAPH.Extensions.Extenders
{
    
        public class PartitionerScoped
        {
            [MethodImpl(MethodImplOptions.AggressiveInlining)]
            public static R[] Create<T, R>(T[] items, int batchSize, int threads,   System.Func<T[], int, int, R> handler)
            {

                // An empty array returns at once without starting any parallel work.
                if (items.Length == 0)
                    return new R[0];
                // Ranges are half-open and hold at most batchSize items, e.g. 10 items with
                // batchSize 4 give (0,4), (4,8) and (8,10). Without AsOrdered the results need not
                // follow range order.
                return Partitioner.Create(0, items.Length, batchSize)
                    .AsParallel()
                    .WithDegreeOfParallelism(threads)
                    .WithExecutionMode(ParallelExecutionMode.ForceParallelism)
                    .WithMergeOptions(ParallelMergeOptions.FullyBuffered)
                    .Select(p => handler(items, p.Item1, p.Item2))
                    .ToArray();

            }

            /// <summary>The same, each range's result then passed through selector (the web service API's track reads).</summary>
            public static TR[] Create<T, R, TR>(T[] items, int batchSize, int threads, System.Func<T[], int, int, R> handler, System.Func<R, TR> selector) =>
                Create(items, batchSize, threads, handler).Select(selector).ToArray();
        }
    
}
