/*
 * Converts int and long arrays to flat byte arrays and back via BitConverter, in the machine's
 * byte order, so a round trip on one machine restores the values.
 */
using System;
using System.Linq;

namespace ZennoDor.Extenders
{
    public static class ArrayExtenders
    {
        public static byte[] GetBytesFromInts(this int[] ints)
        {
            return ints.SelectMany(BitConverter.GetBytes).ToArray();
        }

        public static int[] GetIntsFromBytes(this byte[] bytes)
        {
            // Integer division drops leftover bytes: 10 bytes yield 2 ints, ignoring the last 2.
            return Enumerable.Range(0, bytes.Length / sizeof(int)).Select(a => BitConverter.ToInt32(bytes, a * sizeof(int))).ToArray();
        }

        public static byte[] GetBytesFromLongs(this long[] longs)
        {
            return longs.SelectMany(BitConverter.GetBytes).ToArray();
        }

        public static long[] GetLongsFromBytes(this byte[] bytes)
        {
            // Same truncation per 8 bytes: 20 bytes give 2 longs.
            return Enumerable.Range(0, bytes.Length / sizeof(long)).Select(a => BitConverter.ToInt64(bytes, a * sizeof(long))).ToArray();
        }
    }
}
