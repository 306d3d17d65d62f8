/*
 * LINQ-style helpers that materialize a sequence up to a maximum count, drop null items, flatten
 * several sequences into one, and find the position of the first item matching a predicate. The
 * capped copies avoid enumerating past the limit, so they work on lazy or endless sources.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Extenders;

public static class EnumerableExtenders
{
    public static TSource[] ToArray<TSource>(this IEnumerable<TSource> source, int maxCount)
    {
        if (source == null)
        {
            throw new ArgumentNullException("source");
        }


        // A negative cap is treated as zero, giving an empty result instead of an exception.
        if (maxCount < 0)
        {
            maxCount = 0;
        }

        // A collection that already fits within the cap is copied in one step without enumerating,
        // e.g. a 3-item list with maxCount 5 yields a 3-element array.
        if (source is ICollection<TSource> { Count: var count } collection && count <= maxCount)
        {
            TSource[] array2 = new TSource[count];
            collection.CopyTo(array2, 0);
            return array2;
        }

        TSource[] array = new TSource[maxCount];
        if (maxCount == 0) return array;

        int num = 0;
        // Stops as soon as the cap is reached, so a lazy source is read for at most maxCount
        // items.
        foreach (TSource item in source)
        {
            array[num] = item;
            num++;
            if (num >= maxCount) break;
        }

        // The source ran out before the cap, e.g. 2 items with maxCount 5, so the buffer is
        // trimmed to the 2 filled slots.
        if (num < maxCount)
        {
            TSource[] array3 = new TSource[num];
            Array.Copy(array, array3, array3.Length);
            array = array3;
        }

        return array;
    }

    public static List<TSource> ToList<TSource>(this IEnumerable<TSource> source, int maxCount)
    {
        if (source == null)
        {
            throw new ArgumentNullException("source");
        }

        if (maxCount < 0)
        {
            maxCount = 0;
        }

        if (source is ICollection<TSource> { Count: var count } collection && count <= maxCount)
            return collection.ToList();

        // Capacity is reserved for maxCount items even when the source turns out shorter.
        List<TSource> list = new List<TSource>(maxCount);
        if (maxCount == 0) return list;

        int num = 0;
        foreach (TSource item in source)
        {
            list.Add(item);
            num++;
            if (num >= maxCount) break;
        }

        return list;
    }

    public static IEnumerable<TSource> WhereNotNull<TSource>(this IEnumerable<TSource> source) where TSource : class
    {
        if (source == null)
        {
            throw new ArgumentNullException(nameof(source));
        }

        return source.Where(a => a != null);
    }

    public static IEnumerable<TSource> Concat<TSource>(params IEnumerable<TSource>[] sources)
    {
        // Null sources are skipped. Because this is an iterator, a null params array only raises
        // ArgumentNullException on the first enumeration, not at the call.
        foreach (IEnumerable<TSource> source in sources.WhereNotNull())
        {
            foreach (TSource item in source)
            {
                yield return item;
            }
        }
    }

    public static int FirstIndex<TSource>(this IEnumerable<TSource> source, Predicate<TSource> predicate)
    {
        if (source == null)
        {
            throw new ArgumentNullException(nameof(source));

        }

        if (predicate is null)
        {
            throw new ArgumentNullException(nameof(predicate));
        }

        // Returns the zero-based position of the first match, e.g. 2 for the third item, or -1 if
        // nothing matches; enumeration stops at the match.
        int c = 0;
        foreach (TSource item in source)
        {
            if (predicate(item)) return c;
            c++;
        }

        return -1;
    }

}
