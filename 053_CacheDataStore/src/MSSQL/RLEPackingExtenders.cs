/*
 * Run-length encodes a range of an array into bytes and decodes such bytes back; callers supply
 * how one run is written or read. RLEPack writes a 2-byte element count and then calls convert
 * once per run of equal values. RLEUnpack reads that count and calls reader until it reports a run
 * of zero.
 */
using System;
using System.IO;

namespace CacheDataStore.MSSQL
{
	public delegate T RLEUnpackItemDelegate<T>(Stream stm, out int count);

	internal static class RLEPackingExtenders
	{
		internal static byte[] RLEPack<T>(this T[] data, int fromInclusive, int toExclusive,
			Action<Stream, int, T> convert, Func<T, T, bool> comparer = null)
		{
			// A negative end means the whole array; an empty range throws.
			if (toExclusive < 0)
				toExclusive = data.Length;
			if (fromInclusive == toExclusive || fromInclusive < 0 ||
				toExclusive < fromInclusive)
				throw new InvalidDataException("Invalid params: fromInclusive or toExclusive");
			if (convert == null)
				throw new ArgumentNullException("Invalid params: convert");

			if (comparer == null)
				comparer = new Func<T, T, bool>((x, y) => x != null && x.Equals(y) || y != null && y.Equals(x) || x == null && y == null);
			using (var stm = new MemoryStream())
			{
				{
					stm.Write(BitConverter.GetBytes((ushort)(toExclusive - fromInclusive)), 0, 2);
					var i = fromInclusive;
					var current = data[i++];
					var step = 1;
					while (true)
					{
						// Example: [5,5,7] over 0..3 writes the header 3, then convert(2, 5) and
						// convert(1, 7).
						while (i < toExclusive && comparer(data[i], current))
						{
							i++;
							step++;
						}
						convert(stm, step, current);
						if (i == toExclusive)
							break;
						current = data[i];
						step = 0;
					}
				}
				return stm.ToArray();
			}
		}

		internal static T[] RLEUnpack<T>(this byte[] from, RLEUnpackItemDelegate<T> reader)
		{
			using (var ms = new MemoryStream(from, false))
			{
				var a = new Byte[2];
				ms.Read(a, 0, 2);
				var count = BitConverter.ToUInt16(a, 0);
				var result = new T[count];
				var index = 0;

				while (true)
				{
					var item = reader(ms, out var itemCount);
					// The reader must return a count of zero to stop; each run is copied into
					// consecutive slots.
					if (itemCount == 0) break;
					for (var j = index; j < index + itemCount; j++)
						result[j] = item;
					index += itemCount;
				}
				return result;
			}
		}
	}
}
