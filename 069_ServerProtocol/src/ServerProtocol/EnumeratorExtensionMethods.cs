/*
 * Splits a sequence into consecutive chunks drawn from one shared enumerator. Each ToChunk opens
 * the enumerator once and copies the next TakeNext run into an array or list, so the enumerator
 * advances before the chunk is yielded. It stops at the first empty run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerProtocol
{
    public static class EnumeratorExtensionMethods
    {
        public static IEnumerable<T> TakeNext<T>(this IEnumerator<T> enumerator, int count)
        {
            // Count is tested before MoveNext, so no extra item is consumed once the chunk is
            // full. A count of zero or less yields nothing.
            while (count > 0 && enumerator.MoveNext())
            {
                count--;
                yield return enumerator.Current;
            }
            yield break;
        }

        public static IEnumerable<T> TakeNext<T, TUserData>(this IEnumerator<T> enumerator, Func<TUserData, T, TUserData> userDataAccumulator, Func<TUserData, bool> continueChunk)
        {
            TUserData tUserData = default(TUserData);
            // The item that makes continueChunk false is still yielded. For example, summing
            // lengths 4,4,4,4 while the total is below 10 gives the chunks [4,4,4] and [4].
            while (continueChunk(tUserData) && enumerator.MoveNext())
            {
                tUserData = userDataAccumulator(tUserData, enumerator.Current);
                yield return enumerator.Current;
            }
            yield break;
        }

        public static IEnumerable<T[]> ToChunk<T, TUserData>(this IEnumerable<T> source, Func<TUserData, T, TUserData> userDataAccumulator, Func<TUserData, bool> continueChunk)
        {
            using (IEnumerator<T> enumerator = source.GetEnumerator())
            {
                while (true)
                {
                    T[] result = enumerator.TakeNext(userDataAccumulator, continueChunk).ToArray<T>();
                    if (!result.Any<T>())
                    {
                        break;
                    }
                    yield return result;
                }
            }
            yield break;
        }

        public static IEnumerable<List<T>> ToChunk<T>(this IEnumerable<T> source, Func<int> sizeGetter)
        {
            using (IEnumerator<T> enumerator = source.GetEnumerator())
            {
                while (true)
                {
                    // sizeGetter runs once per chunk, including the last call that finds nothing.
                    // A result of zero ends the iteration early.
                    var chunk2 = enumerator.TakeNext(sizeGetter()).ToList<T>();
                    if (!chunk2.Any<T>())
                    {
                        break;
                    }
                    yield return chunk2;
                }
            }
            yield break;
        }

        public static IEnumerable<T[]> ToChunk<T>(this IEnumerable<T> source, int size)
        {
            using (IEnumerator<T> enumerator = source.GetEnumerator())
            {
                while (true)
                {
                    // For example, size 3 over 7 items yields chunks of 3, 3 and 1 items, and then
                    // an empty take stops the loop.
                    T[] result = enumerator.TakeNext(size).ToArray<T>();
                    if (!result.Any<T>())
                    {
                        break;
                    }
                    yield return result;
                }
            }
            yield break;
        }
    }
}
