/*
 * Splits a list into contiguous chunks whose count is capped by a thread limit; only Defaults
 * requests are split.
 */
using System.Collections.Generic;
using System.Linq;
using ServerProtocol;

internal static class ListChunkExtensions
{
    public static IList<IEnumerable<T>> SplitIntoChunks<T>(this IList<T> section, RequestFileType requestFileType, int maxThreadCount, int maxFileCount)
    {
        if (requestFileType != RequestFileType.Defaults)
        {
            return new[] { section };
        }
            
        return section.SplitIntoChunks(maxThreadCount, maxFileCount);
    }

    public static IList<IEnumerable<T>> SplitIntoChunks<T>(this IList<T> section, int maxThreads, int sizeOfBins)
    {
        // Example: 1000 items, bins of 100, 4 threads gives 10 capped to 4 chunks of (1000+3)/4 =
        // 250; 250 items gives 2 chunks of 125.
        if (section.Count > sizeOfBins && maxThreads >= 2)
        {
            var size = (section.Count / sizeOfBins);
            
            if (size > maxThreads)
                size = maxThreads;

            var splitLength = (section.Count + size - 1) / size;

            var result = new List<IEnumerable<T>>();
            for (var i = 0; i < section.Count;)
            {
                // Each chunk is a lazy Skip/Take view, reflecting the list when enumerated.
                result.Add(section.Skip(i).Take(splitLength));
                i += splitLength;
            }

            return result;
        }

        return new[] { section };
    }
}
