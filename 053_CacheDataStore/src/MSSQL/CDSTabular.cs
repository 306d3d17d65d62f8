/*
 * Packs hourly slices of one vehicle's sampled arrays into compressed byte blobs and saves one row
 * per named column for each slice. Process walks the hourly slices in order and uses findIndexes
 * to find the sample range of each. It hands that range to getValues, which runs one serializer
 * per column from the static dataSerializers table. Timestamps, mileage and coordinates are stored
 * as a first full value followed by per-sample deltas and then GZip-packed. The discrete types are
 * run-length encoded through RLEPack. The search position carries over from slice to slice, so the
 * slices are expected in ascending time order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.Extenders;
using AutoGRAPH.Extensions.Extenders;
using DBLayer;
using NLog;

namespace CacheDataStore.MSSQL
{
	internal class CDSTabular
	{
		private readonly DBStorage db;
		private readonly DataArrays arr;
		private readonly ILogger logger;
		private readonly SimpleObjectItem car;

		/// <summary>
		/// Each serializer takes the source array plus an inclusive start index and an exclusive
		/// end index and returns the encoded bytes; getValues skips any parameter whose return type
		/// has no entry here.
		/// </summary>
		private static readonly Dictionary<ReturnType, Func<Array, int, int, byte[]>> dataSerializers = new
			Dictionary<ReturnType, Func<Array, int, int, byte[]>>
			{
				[ReturnType.TYPE_DATETIME] = (dataIn, from, to) =>
				{
					var ddd = (DateTime[])dataIn;

					// The layout is 8 bytes of ticks for the first timestamp, then 4 bytes per
					// following sample holding whole seconds since the previous one; for from=10,
					// to=13 that is 8 + 4*2 = 16 bytes before compression.
					var result = new byte[4 * (to - from - 1) + 8];
					Array.Copy(BitConverter.GetBytes(ddd[from].Ticks), 0, result, 0, 8);

					var j = 8;
					for (var i = from + 1; i < to; i++, j += 4)
					{
						var d = (int)(ddd[i].Subtract(ddd[i - 1]).TotalSeconds);
						Array.Copy(BitConverter.GetBytes(d), 0, result, j, 4);
					}

					return ExtendersCommon.GZipPack(result);
				},
				[ReturnType.TYPE_RUN] = (dataIn, from, to) =>
				{
					var ddd = (double[])dataIn;

					var result = new byte[4 * (to - from - 1) + 8];
					Array.Copy(BitConverter.GetBytes(ddd[from]), 0, result, 0, 8);
					var j = 8;
					for (var i = from + 1; i < to; i++, j += 4)
					{
						// The first element is a full 8-byte double; each delta after it is the
						// previous value minus the current one, narrowed to a float.
						var d = (float)(ddd[i - 1] - ddd[i]);
						Array.Copy(BitConverter.GetBytes(d), 0, result, j, 4);
					}

					return ExtendersCommon.GZipPack(result);
				},
				[ReturnType.TYPE_TIMESPAN] = (dataIn, from, to) =>
				{
					var ddd = (TimeSpan[])dataIn;

					var result = new byte[4 * (to - from)];
					var j = 0;
					for (var i = from; i < to; i++, j += 4)
					{
						// Stores whole seconds, truncated by the int cast, at 4 bytes per element
						// with no base value.
						Array.Copy(BitConverter.GetBytes((int)ddd[i].TotalSeconds), 0, result, j, 4);
					}

					return ExtendersCommon.GZipPack(result);
				},
				[ReturnType.TYPE_BYTE] = RLEPack<byte>(),
				[ReturnType.TYPE_BOOL] = RLEPack<bool>(),
				[ReturnType.TYPE_INT] = RLEPack<int>(),
				[ReturnType.TYPE_LONG] = RLEPack<long>(),
				[ReturnType.TYPE_UID] = RLEPack<Guid>(),
				[ReturnType.TYPE_UID_UID_UID_UID] = RLEPack<Quadro<Guid>>(),
				[ReturnType.TYPE_COORD] = (dataIn, from, to) =>
				{
					{
						var ddd = (Coordinates[])dataIn;
						// The first 16 bytes hold the first latitude and longitude as doubles;
						// each later sample adds two float deltas, previous minus current, so 3
						// samples take 16 + 8*2 = 32 bytes.
						var result = new byte[8 * (to - from - 1) + 16];
						Array.Copy(BitConverter.GetBytes(ddd[from].latitude), 0, result, 0, 8);
						Array.Copy(BitConverter.GetBytes(ddd[from].longitude), 0, result, 8, 8);

						var j = 16;
						for (var i = from + 1; i < to; i++, j += 8)
						{
							Array.Copy(BitConverter.GetBytes((float)(ddd[i - 1].latitude - ddd[i].latitude)), 0, result, j, 4);
							Array.Copy(BitConverter.GetBytes((float)(ddd[i - 1].longitude - ddd[i].longitude)), 0, result, j + 4, 4);
						}

						return ExtendersCommon.GZipPack(result);
					}
				}
			};

		internal CDSTabular(DBStorage db, ILogger logger, DataArrays arr, SimpleObjectItem car)
		{
			this.db = db;
			this.arr = arr;
			this.car = car;
			this.logger = logger;
		}

		internal void Process(ImplementTimeSpan[] hourlySlices)
		{
			// Keys are the parameter name plus the add-value type as a suffix unless it is ADD_NO;
			// ToDictionary throws if two parameters produce the same key.
			var prprmsAgra = arr.tabularPrmsGroupInfoArray
				.Flatten()
				.ToDictionary(p => p.name + (p.addValueType == AddValueType.ADD_NO ? "" : p.addValueType.ToString()));

			var indexInSlice = 0;
			foreach (var slice in hourlySlices)
			{
				var sliceSD = slice.Time.startDateTime.ToUniversalTime();
				var sliceED = slice.Time.endDateTime.ToUniversalTime();

				// The search resumes from the previous slice's end index, so samples already
				// assigned to a slice are not scanned again.
				var (sliceIndexes1, sliceIndexes2) = findIndexes(arr.udt, indexInSlice, sliceSD, sliceED);

				// No sample at or after the slice start or end was found, and later slices are not
				// processed either.
				if (sliceIndexes1 < 0)
					return;

				// Equal indexes mean no samples fall inside this hour, so nothing is saved for it.
				if (sliceIndexes1 == sliceIndexes2)
				{
					continue;
				}

				var paramValues = getValues(prprmsAgra, sliceIndexes1, sliceIndexes2);

				// Each row's DT is the slice start truncated to the whole UTC hour, with one row
				// per column key.
				db.Save(paramValues.Select(p => new DBCacheTab
				{
					UID = Guid.NewGuid(),
					DT = new DateTime(sliceSD.Year, sliceSD.Month, sliceSD.Day, sliceSD.Hour, 0, 0, 0, DateTimeKind.Utc),
					IDCAR = car.ID,
					Name = p.Key,
					Data = p.Value,
					DataLength = p.Value.Length
				}), true);
				indexInSlice = sliceIndexes2;
			}
		}

		/// <summary>
		/// Returns the first index whose time is at least sd and the first whose time is at least
		/// ed, giving the range [fromIndex, toIndex); both are -1 when either search runs past the
		/// end of udt.
		/// </summary>
		private (int fromIndex, int toIndex) findIndexes(DateTime[] udt, int indexStartFrom, DateTime sd, DateTime ed)
		{
			var index1 = indexStartFrom;
			while (index1 < udt.Length && udt[index1] < sd)
				index1++;
			if (index1 >= udt.Length) return (-1, -1);
			var i1 = index1;
			while (index1 < udt.Length && udt[index1] < ed)
				index1++;
			if (index1 >= udt.Length) return (-1, -1);
			var i2 = index1;
			return (i1, i2);
		}

		private Dictionary<string, byte[]> getValues(Dictionary<string, DevPrmInfo> parms, int from, int to)
		{
			var ret = new Dictionary<string, byte[]>
			{
				{ "__DT", dataSerializers[ReturnType.TYPE_DATETIME](arr.udt, from, to) },
				{ "__RUN", dataSerializers[ReturnType.TYPE_RUN](arr.run, from, to) },
				{ "__TRACKCOLOR", dataSerializers[ReturnType.TYPE_INT](arr.trackColor.Skip(from).Take(to - from).Select(p => p.ToArgb()).ToArray(), 0, to - from) },
				{ "__COORDS", dataSerializers[ReturnType.TYPE_COORD](arr.crds, from, to) }
			};

			// Each parameter column is read from arr.tabular at its creationIndex; reading
			// arr.udt[to] in the log message stays in range because findIndexes only returns an
			// end index below udt.Length.
			foreach (var parm in parms)
				if (dataSerializers.TryGetValue(parm.Value.returnType, out var converter))
					ret.Add(parm.Key, converter(arr.tabular[parm.Value.creationIndex], from, to));
				else
					logger.Debug("[{0}/{1}] Can't process type: {2}/{3} ({4} - {5})", car.ID, car.Name, parm.Key,
						parm.Value.returnType, arr.udt[from].ToString("s"), arr.udt[to].ToString("s"));
			return ret;
		}

		#region RLEPack

		/// <summary>
		/// Builds a serializer for element type T in which each run is written as a 2-byte count
		/// followed by the value's bytes: 1 for byte and bool, 4 for int, 8 for long and 16 per
		/// Guid. Any other type throws InvalidProgramException.
		/// </summary>
		private static Func<Array, int, int, byte[]> RLEPack<T>()
		{
			return (dataIn, from, to) =>
				((T[])dataIn).RLEPack(from, to, (str, count, value) =>
				{
					str.Write(BitConverter.GetBytes((ushort)count), 0, 2);
					switch (value)
					{
						case byte a:
							str.Write(new[] { a }, 0, 1);
							return;
						case bool a:
							str.Write(new[] { (byte)(a ? 1 : 0) }, 0, 1);
							return;
						case int a:
							str.Write(BitConverter.GetBytes(a), 0, 4);
							return;
						case long a:
							str.Write(BitConverter.GetBytes(a), 0, 8);
							return;
						case Guid a:
							str.Write(a.ToByteArray(), 0, 16);
							return;
						case Quadro<Guid> a:
							foreach (var guid in a.ToArray())
								str.Write(guid.ToByteArray(), 0, 16);
							return;
						default: throw new InvalidProgramException();
					}
				});
		}

		#endregion
	}
}
