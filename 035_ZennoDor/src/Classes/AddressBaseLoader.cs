/*
 * Reads a binary address database of regions, cities, streets, houses and coordinate records, and
 * answers coordinate lookups, address text searches and listings from it. The constructor reads a
 * header of counts and record lengths and works out where each section starts. Every later read
 * seeks the single shared FileStream while holding a lock on it, so concurrent callers cannot
 * interleave a Seek with another caller's Read. Decoded items go into concurrent caches keyed by
 * file position, bucket id or scaled coordinates, so repeat lookups skip the file. Text search
 * walks the streets, follows each street's bucket to its cities and houses, then scans each
 * house's bucket for coordinate records that point back to that city and street.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using GarraTix;

namespace ZennoDor.Classes
{
	public sealed partial class AddressBaseLoader : IAddressBaseLoader
	{
		/// <summary>
		/// Shared by every read and also used as the lock object around each Seek and Read pair.
		/// </summary>
		private readonly FileStream _stream;
		private readonly BinaryReader _reader;
		/// <summary>
		/// Replaced by the constructor argument, so this initializer never survives construction.
		/// </summary>
		private readonly double THRESHOLD = 5000;

		private const int XOR_KEY_LEN = 10000000;
		private const int BUCKET_SIZE = 100;

		/// <summary>
		/// Must be filled before any record or name is decoded; records use entries 0, 1, 3, 4 and
		/// 5, and names cycle through the whole array.
		/// </summary>
		internal static int[] XOR_KEY;
		private readonly int _regionCount;
		private readonly int _regionRecordLen;
		private readonly int _regionExtra;
		private readonly int _firstRegion;
		private readonly int _cityCount;
		private readonly int _cityRecordLen;
		private readonly int _cityExtra;
		private readonly int _firstCity;
		private readonly int _streetCount;
		private readonly int _streetRecordLen;
		private readonly int _streetExtra;
		private readonly int _firstStreet;
		private readonly int _houseCount;
		private readonly int _houseRecordLen;
		private readonly int _houseExtra;
		private readonly int _firstHouse;
		private readonly int _objectRecordLen;
		private readonly int _objectCount;
		private readonly int _firstObject;
		private readonly int _lastObject;
		/// <summary>
		/// Keyed by absolute file position, so a region, city, street or house is decoded once per
		/// position.
		/// </summary>
		private readonly ConcurrentDictionary<int, Object> _objectCache = new ConcurrentDictionary<int, Object>();
		private readonly ConcurrentDictionary<int, Bucket> _bucketCache = new ConcurrentDictionary<int, Bucket>();
		private readonly ConcurrentDictionary<string, AddressObjectResult> addrCache = new ConcurrentDictionary<string, AddressObjectResult>();
		/// <summary>
		/// Keyed by the byte position of an object record, so any start and index pair that reaches
		/// the same bytes shares one decoded record.
		/// </summary>
		private readonly ConcurrentDictionary<int, ObjectRecord> _recordCache = new ConcurrentDictionary<int, ObjectRecord>();
		/// <summary>
		/// Once addrCache holds more entries than this, it is cleared in one step rather than
		/// trimmed entry by entry.
		/// </summary>
		private readonly int COORD_CACHE_MAX = 30000;

		public AddressBaseLoader(string file, double THRESHOLD = 5000)
		{
			this.THRESHOLD = THRESHOLD;

			_stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read, 18000);
			_reader = new BinaryReader(_stream);

			// The header is fifteen Int32 values read in this exact order: count, record length
			// and extra for each of regions, cities, streets and houses, then the region start,
			// the object count and the object record length.
			_regionCount = _reader.ReadInt32();
			_regionRecordLen = _reader.ReadInt32();
			_regionExtra = _reader.ReadInt32();
			_cityCount = _reader.ReadInt32();
			_cityRecordLen = _reader.ReadInt32();
			_cityExtra = _reader.ReadInt32();
			_streetCount = _reader.ReadInt32();
			_streetRecordLen = _reader.ReadInt32();
			_streetExtra = _reader.ReadInt32();
			_houseCount = _reader.ReadInt32();
			_houseRecordLen = _reader.ReadInt32();
			_houseExtra = _reader.ReadInt32();
			int firstRegion = _reader.ReadInt32();
			_objectCount = _reader.ReadInt32();
			_objectRecordLen = _reader.ReadInt32();
			// Object records begin right after the header, at byte 60 when the header starts at
			// offset 0.
			_firstObject = (int)_stream.Position;
			_lastObject = _firstObject + _objectCount * _objectRecordLen;
			if (_lastObject >= _regionExtra)
			{
				_lastObject = 0;
			}
			_firstRegion = firstRegion;
			// Each region, city and street slot is its record length plus 8 bytes, and the
			// sections sit back to back; with firstRegion 1000 and 10 regions of length 40, cities
			// start at 1000 + 10 * 48 = 1480.
			_firstCity = firstRegion + _regionCount * (_regionRecordLen + 8);
			_firstStreet = firstRegion + _regionCount * (_regionRecordLen + 8) + _cityCount * (_cityRecordLen + 8);
			_firstHouse = firstRegion + _regionCount * (_regionRecordLen + 8) + _cityCount * (_cityRecordLen + 8) + _streetCount * (_streetRecordLen + 8);
		}

		/// <summary>
		/// Reads count consecutive records in one locked Read, then decodes them one by one; as an
		/// iterator it touches the file only when enumerated.
		/// </summary>
		private IEnumerable<ObjectRecord> LoadObjectRecords(int start, int index, int count)
		{
			byte[] data = new byte[_objectRecordLen * (count + 1)];
			lock (_stream)
			{
				_stream.Seek(start + index * _objectRecordLen, SeekOrigin.Begin);
				_stream.Read(data, 0, _objectRecordLen * count);
			}
			for (int j = 0; j < count; j++)
			{
				int idx = j * _objectRecordLen;
				yield return new ObjectRecord
				{
					X = BitConverter.ToInt32(data, idx) ^ XOR_KEY[0],
					Y = BitConverter.ToInt32(data, idx + 4) ^ XOR_KEY[1],
					Type = data[idx + 8],
					TypeId = (BitConverter.ToUInt16(data, idx + 8 + 1) ^ XOR_KEY[3]) & 65535,
					Id = (BitConverter.ToInt32(data, idx + 8 + 1 + 2) ^ XOR_KEY[4]) & 0xffffff,
					ParentId = (BitConverter.ToInt32(data, idx + 8 + 1 + 2 + 3) ^ XOR_KEY[5]) & 0xffffff,
				};
			}
		}

		private ObjectRecord GetObjectRecord(int start, int index)
		{
			return _recordCache.GetOrAdd(start + index * _objectRecordLen, LoadObjectRecord);
		}

		private Object GetObject(int start, int recordLen, int index)
		{
			// Each call overwrites Id on the shared cached instance, but a given position always
			// maps to the same index, so the value written never changes.
			Object o = LoadCachedObject(start + (recordLen + 8) * index, recordLen);
			o.Id = index;
			return o;
		}

		private Object LoadCachedObject(int pos, int recordLen)
		{
			// Returning the existing value from the update delegate turns AddOrUpdate into a
			// get-or-add; under a race the loader may run twice, but only one result is kept.
			return _objectCache.AddOrUpdate(pos, p => LoadObject(p, recordLen), (key, value) => value);
		}

		private Object GetRegion(int i)
		{
			return GetObject(_firstRegion, _regionRecordLen, i);
		}

		private Object GetCity(int i)
		{
			return GetObject(_firstCity, _cityRecordLen, i);
		}

		private Object GetStreet(int i)
		{
			return GetObject(_firstStreet, _streetRecordLen, i);
		}

		private Object GetHouse(int i)
		{
			return GetObject(_firstHouse, _houseRecordLen, i);
		}

		private Bucket GetBucket(int id)
		{
			return _bucketCache.AddOrUpdate(id, key => LoadBucket(id), (key, value) => value);
		}

		Dictionary<PNT, AddressObjectResult> IAddressBaseLoader.Find(IEnumerable<PNT> coords, bool includeRawData)
		{
			var results = new Dictionary<PNT, AddressObjectResult>();
			IAddressBaseLoader loader = this;
			// Coordinates with no result are left out; a coordinate that PNT's equality treats as
			// equal to an earlier one makes Add throw.
			foreach (PNT c in coords)
			{
				var result = loader.Find(c.x, c.y, includeRawData);
				if (result != null)
				{
					results.Add(c, result);
				}
			}
			return results;
		}

		AddressObjectResult IAddressBaseLoader.Find(double x, double y, bool includeRawData)
		{
			if (addrCache.Count > this.COORD_CACHE_MAX)
			{
				addrCache.Clear();
			}
			// Degrees are scaled by 10^7 and truncated, so 55.7558 becomes 557558000, and two
			// inputs closer than 1e-7 can share a cache entry.
			int x2 = (int)(x * 10000000.0);
			int y2 = (int)(y * 10000000.0);
			// includeRawData is part of the key so that raw and plain results are cached
			// separately.
			string cacheKey = x2 + "," + y2 + "," + (includeRawData ? "1" : "0");
			return addrCache.GetOrAdd(cacheKey, (string _) => this.FindInternal(x2, y2, includeRawData));
		}

		IEnumerable<AddressTextResult> IAddressBaseLoader.Find(string address, AddrToCoordFilter filter, PNT location)
		{
			// Forwards to the four-argument overload with a null city.
			return ((IAddressBaseLoader)this).Find(null, address, filter, location);
		}

		IEnumerable<AddressTextResult> IAddressBaseLoader.Find(string city, string address, AddrToCoordFilter filter, PNT location)
		{
			Func<string, string[], bool> f2 = null;
			int lastStreet = _streetCount - 1;
			// The address is lowercased and split on spaces with empty pieces dropped, so "Lenina
			// 5" becomes ["lenina", "5"]; a name matches when it fits any one token.
			string[] tokens = address.ToLowerInvariant().Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries).Select(a => a.Trim()).ToArray();
			switch (filter)
			{
				case AddrToCoordFilter.EXACT:
					// EXACT ignores case, while the other modes lowercase the name and compare it
					// against tokens that are already lowercase.
					f2 = (a, aa) => aa.Any(aaa => string.Compare(a, aaa, true) == 0);
					break;
				case AddrToCoordFilter.STARTSWITH:
					f2 = (a, aa) =>
					{
						string name = a.ToLowerInvariant();
						return aa.Any(aaa => name.StartsWith(aaa));
					};
					break;
				case AddrToCoordFilter.CONTAINS:
					f2 = (a, aa) =>
					{
						string name = a.ToLowerInvariant();
						return aa.Any(aaa => name.Contains(aaa));
					};
					break;
				case AddrToCoordFilter.ENDSWITH:
					f2 = (a, aa) =>
					{
						string name = a.ToLowerInvariant();
						return aa.Any(aaa => name.EndsWith(aaa));
					};
					break;
			}

			// Records each city index, street id and house id triple already returned, so the same
			// house is not yielded twice.
			HashSet<Tuple<int, int, int>> found = new HashSet<Tuple<int, int, int>>();
			for (int i = 0; i <= lastStreet; i++)
			{
				Object street = GetStreet(i);
				if (!f2(street.Name, tokens)) continue;
				Bucket streetLinks = GetBucket(street.BucketId);
				// A street bucket's Nums hold the indices of the cities the street belongs to, and
				// its Entries hold house indices.
				foreach (int cityIndex in streetLinks.Nums)
				{
					Object c = GetCity(cityIndex);
					// Per city, only the first house whose name fits a token is kept; its bucket's
					// object records are then filtered to those whose TypeId equals the city index
					// and whose Id equals the street id, which ties the coordinate to this city
					// and street.
					IEnumerable<HousePoint> points = streetLinks.Entries
						.Select(n => GetHouse(n))
						.Where(h => f2(h.Name, tokens))
						.Take(1)
						.SelectMany(h => GetBucket(h.BucketId).Entries
							.Select(r => GetObjectRecord(_firstObject, r))
							.Where(r => r.TypeId == cityIndex && r.Id == street.Id)
							.Select(r => new HousePoint { Record = r, House = h }));
					foreach (HousePoint p in points)
					{
						// The key combines the city index, the street id and the house id.
						Tuple<int, int, int> key = Tuple.Create(cityIndex, street.Id, p.House.Id);
						if (found.Contains(key))
						{
							break;
						}
						found.Add(key);
						// Stored coordinates are in units of 1e-7 degrees, so dividing by 10^7
						// restores degrees; Distance stays 0 when no location is given.
						yield return new AddressTextResult
						{
							City = c.Name,
							Street = street.Name,
							House = p.House.Name,
							CityId = c.Id,
							StreetId = street.Id,
							HouseId = p.House.Id,
							Match = AddressMatchObject.House,
							X = p.Record.X / 10000000.0,
							Y = p.Record.Y / 10000000.0,
							Distance = location == null ? 0d : location.Distance(new PNT(p.Record.X / 10000000.0, p.Record.Y / 10000000.0))
						};
					}
				}
			}
		}

		AddressBaseInfo IAddressBaseLoader.GetInfo()
		{
			AddressBaseInfo o = new AddressBaseInfo();
			o.RegionCount = _regionCount;
			o.CityCount = _cityCount;
			o.HouseCount = _houseCount;
			o.ObjectCount = _objectCount;
			o.StreetCount = _streetCount;
			// Maps each region name to the number of entries in its sub-bucket; ToDictionary
			// throws if two regions share a name.
			o.Regions = (from a in Enumerable.Range(0, _regionCount)
						 select GetRegion(a)).ToDictionary((Object a) => a.Name, (Object a) => GetBucket(a.SubBucketId).Entries.Length);
			o.Cities = (from a in Enumerable.Range(0, _cityCount)
						select GetCity(a)).Select(ConvertCity).ToArray();
			return o;
		}

		private Func<Object, string, AddrToCoordFilter, bool> GetMatcher(string address, AddrToCoordFilter filter)
		{
			// A null or empty search text matches every object.
			if (string.IsNullOrEmpty(address))
			{
				return (a, b, f) => true;
			}
			switch (filter)
			{
				case AddrToCoordFilter.CONTAINS:
					// The text b arrives already lowercased by the callers, so only the name needs
					// lowercasing here.
					return (a, b, f) => a.Name.ToLowerInvariant().Contains(b);
				case AddrToCoordFilter.STARTSWITH:
					return (a, b, f) => a.Name.ToLowerInvariant().StartsWith(b);
				case AddrToCoordFilter.ENDSWITH:
					return (a, b, f) => a.Name.ToLowerInvariant().EndsWith(b);
				case AddrToCoordFilter.EXACT:
					return (a, b, f) => string.Compare(a.Name, b, true) == 0;
				default:
					return null;
			}
		}

		IEnumerable<ObjectInfo> IAddressBaseLoader.GetCities(string a, AddrToCoordFilter m)
		{
			Func<Object, string, AddrToCoordFilter, bool> f = GetMatcher(a, m);
			// Lowercasing after GetMatcher is enough because the matcher receives the text as an
			// argument; null becomes an empty string.
			a = (a ?? "").ToLowerInvariant();
			for (int i = 0; i < _cityCount; i++)
			{
				Object h = GetCity(i);
				if (f(h, a, m))
				{
					yield return new ObjectInfo
					{
						ID = h.Id,
						Name = h.Name
					};
				}
			}
		}

		IEnumerable<ObjectInfo> IAddressBaseLoader.GetStreets(int cityId, string a, AddrToCoordFilter m)
		{
			Func<Object, string, AddrToCoordFilter, bool> f = GetMatcher(a, m);
			a = (a ?? "").ToLowerInvariant();
			for (int i = 0; i < _streetCount; i++)
			{
				Object h = GetStreet(i);
				// A street is listed only when its bucket's city indices include cityId and its
				// name passes the matcher.
				if (GetBucket(h.BucketId).Nums.Any(n => n == cityId) && f(h, a, m))
				{
					yield return new ObjectInfo
					{
						ID = h.Id,
						Name = h.Name
					};
				}
			}
		}

		IEnumerable<AddressTextResult> IAddressBaseLoader.GetHouses(int cityId, int streetId, string a, AddrToCoordFilter m)
		{
			Func<Object, string, AddrToCoordFilter, bool> f = GetMatcher(a, m);
			a = (a ?? "").ToLowerInvariant();
			// streetId serves both as the street's index and as the Id that object records must
			// carry, and cityId must equal the record's TypeId.
			Object street = GetStreet(streetId);
			Bucket streetLinks = GetBucket(street.BucketId);
			Object c = GetCity(cityId);
			for (int i = 0; i < streetLinks.Entries.Length; i++)
			{
				Object h = GetHouse(streetLinks.Entries[i]);
				if (!f(h, a, m)) continue;
				ObjectRecord o = GetBucket(h.BucketId).Entries
					.Select(r => GetObjectRecord(_firstObject, r))
					.FirstOrDefault(r => r.TypeId == cityId && r.Id == streetId);
				// Houses with no coordinate record for this city and street are skipped.
				if (o == null) continue;
				yield return new AddressTextResult
				{
					City = c.Name,
					Street = street.Name,
					House = h.Name,
					CityId = c.Id,
					StreetId = street.Id,
					HouseId = h.Id,
					Match = AddressMatchObject.House,
					X = o.X / 10000000.0,
					Y = o.Y / 10000000.0
				};
			}
		}

		private ObjectRecord LoadObjectRecord(int pos)
		{
			// Record layout: X at byte 0, Y at 4, a type byte at 8, a 2-byte TypeId at 9, Id at 11
			// and ParentId at 14; Id and ParentId are read as 4 bytes and masked to their low 24
			// bits, so bytes that overlap the next field are dropped.
			byte[] data = new byte[_objectRecordLen + 1];

			lock (_stream)
			{
				_stream.Seek(pos, SeekOrigin.Begin);
				_stream.Read(data, 0, _objectRecordLen);
			}
			return new ObjectRecord
			{
				X = BitConverter.ToInt32(data, 0) ^ XOR_KEY[0],
				Y = BitConverter.ToInt32(data, 4) ^ XOR_KEY[1],
				Type = data[8],
				TypeId = (BitConverter.ToUInt16(data, 9) ^ XOR_KEY[3]) & 65535,
				Id = (BitConverter.ToInt32(data, 11) ^ XOR_KEY[4]) & 0xffffff,
				ParentId = (BitConverter.ToInt32(data, 14) ^ XOR_KEY[5]) & 0xffffff,
			};
		}

		private AddressBaseCityInfo ConvertCity(Object a)
		{
			// The region is taken from the first city index in the bucket's Nums, and the street
			// count is the number of entries.
			Bucket links = GetBucket(a.BucketId);
			return new AddressBaseCityInfo
			{
				Id = a.Id,
				Name = a.Name,
				Region = GetRegion(links.Nums[0]).Name,
				StreetCount = links.Entries.Length
			};
		}

		/// <summary>
		/// X and Y are coordinates in units of 1e-7 degrees; searches match TypeId against a city
		/// index and Id against a street id.
		/// </summary>
		internal sealed class ObjectRecord
		{
			internal int X;
			internal int Y;
			internal int Type;
			internal int TypeId;
			internal int Id;
			internal int ParentId;
		}

		/// <summary>
		/// A decoded named item (region, city, street or house) together with the two buckets it
		/// links to; GetObject assigns Id from the slot index.
		/// </summary>
		internal sealed class Object
		{
			internal int Id;
			internal readonly string Name;
			internal readonly int BucketId;
			internal readonly int SubBucketId;

			private static readonly Encoding TextEncoding = Encoding.UTF8;

			internal Object(byte[] data, int bucketId, int subBucketId)
			{
				// Byte 0 is the name's length and is left as is; each later byte is XORed with the
				// low byte of a key entry, starting from entry 0.
				for (int i = 1; i < data.Length; i++)
				{
					var j = i - 1;
					data[i] ^= (byte)XOR_KEY[j % XOR_KEY.Length];
				}
				// data[0] limits the name to 255 bytes, taken from offset 1 onward.
				data = Encoding.Convert(Encoding.UTF8, TextEncoding, data, 1, data[0]);
				// The UTF-8 name is decoded as UTF-8. Trailing NUL
				// padding is trimmed.
				Name = TextEncoding.GetString(data, 0, data.Length).TrimEnd(new char[1]);

				BucketId = bucketId;
				SubBucketId = subBucketId;
			}
		}

		/// <summary>
		/// Holds two integer lists: for a street, Nums are city indices and Entries are house
		/// indices, while a house bucket's Entries are object record indices.
		/// </summary>
		internal sealed class Bucket
		{
			private readonly int _ver;
			internal readonly int[] Nums;
			internal readonly int[] Entries;

			internal Bucket(int ver, int[] nums, int[] entries)
			{
				_ver = ver;
				Nums = nums;
				Entries = entries;
			}
		}

		/// <summary>
		/// Pairs a coordinate record with the house it was found through, for use inside the text
		/// search.
		/// </summary>
		internal sealed class HousePoint
		{
			internal ObjectRecord Record;
			internal Object House;
		}
	}
}
