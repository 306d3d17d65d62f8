namespace BrariNo
{
	/// <summary>
	/// One hit of an IGeoCoder search.
	/// </summary>
	public class GeoCoderItem
	{
		public PNT Point;
		public GeoCoderKind Kind;
		public string Country;
		public string City;
		public string Address;
	}

	/// <summary>
	/// Location found by an IGeoIPLocator.
	/// </summary>
	public class GeoIPLocatorResult
	{
		public PNT Location;
		public string City;
		public string CountryCode;
		public string RegionCode;
	}
}
