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
		/// These are explicit interface members, reachable only through an IAddressBaseLoader
		/// reference. Each returns an empty array.
		/// </summary>
		IEnumerable<ObjectInfo> IAddressBaseLoader.GetCities(string filter, AddrToCoordFilter filterType) => new ObjectInfo[0];

		IEnumerable<ObjectInfo> IAddressBaseLoader.GetStreets(int cityId, string filter, AddrToCoordFilter filterType) => new ObjectInfo[0];

		IEnumerable<AddressTextResult> IAddressBaseLoader.GetHouses(int cityId, int streetid, string filter, AddrToCoordFilter filterType) => new AddressTextResult[0];
		#endregion

	}
}
