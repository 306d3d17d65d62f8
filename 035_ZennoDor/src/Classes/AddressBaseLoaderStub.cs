using GarraTix;
using System.Collections.Generic;

namespace ZennoDor.Classes
{
	/// <summary>
	/// Заглушка для загрузчика адресной базы
	/// </summary>
	public sealed class AddressBaseLoaderStub : IAddressBaseLoader
	{
		public AddressBaseLoaderStub()
		{
		}

		/// <summary>
		/// There is no address base behind the stand-in, so there is nothing to load.
		/// </summary>
		public void Load(IZennoDor shellProvider, PrevSettingsDelegates previousSettings)
		{
		}

		#region по координатам

		/// <summary>
		/// The text searches return an empty array, not null, so callers can enumerate the result
		/// without a null check.
		/// </summary>
		public IEnumerable<AddressTextResult> Find(string filter, AddrToCoordFilter filterType, PNT nearestPoint) => new AddressTextResult[0];

		public IEnumerable<AddressTextResult> Find(string cityName, string filter, AddrToCoordFilter filterType, PNT nearestPoint) => new AddressTextResult[0];

		/// <summary>
		/// The single-point lookup returns null, so callers must handle a missing address.
		/// </summary>
		public AddressObjectResult Find(double _lat, double _lng, bool translit) => null;
		
		/// <summary>
		/// The batch lookup returns an empty dictionary, so every point comes back unresolved.
		/// </summary>
		public Dictionary<PNT, AddressObjectResult> Find(IEnumerable<PNT> points, bool translit) => new Dictionary<PNT,AddressObjectResult>();
		#endregion
		
		#region статистика

		/// <summary>
		/// The statistics report no cities.
		/// </summary>
		public AddressBaseInfo GetInfo() => new AddressBaseInfo { Cities = new AddressBaseCityInfo[0] };
		#endregion

		#region Методы для работы с бинарным сценарием

		/// <summary>
		/// Each returns an empty array.
		/// </summary>
		public IEnumerable<ObjectInfo> GetCities(string filter, AddrToCoordFilter filterType) => new ObjectInfo[0];

		public IEnumerable<ObjectInfo> GetStreets(int cityId, string filter, AddrToCoordFilter filterType) => new ObjectInfo[0];

		public IEnumerable<AddressTextResult> GetHouses(int cityId, int streetid, string filter, AddrToCoordFilter filterType) => new AddressTextResult[0];
		#endregion

	}
}
