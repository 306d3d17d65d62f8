// Stand-in for the online geocoders (the Yandex, Google and OSM clients the map's address search
// makes), which are not in the code: their servers can't be had, so each search finds nothing.
using System.Collections.Generic;
using System.Net;

namespace BrariNo
{
	/// <summary>
	/// An online geocoder reached through the given proxy; no server answers, so it finds nothing.
	/// </summary>
	public abstract class GeoCodingBase : IGeoCoder
	{
		protected readonly IWebProxy Proxy;

		protected GeoCodingBase(IWebProxy proxy)
		{
			Proxy = proxy;
		}

		public IEnumerable<GeoCoderItem> Find(string text, string locale = "ru_RU") => new GeoCoderItem[0];

		public GeoCoderItem Find(double lat, double lng, string locale = "ru_RU") => null;
	}

	public sealed class GeoCodingYandex : GeoCodingBase
	{
		public GeoCodingYandex(IWebProxy proxy) : base(proxy) { }
	}

	public sealed class GeoCodingGoogle : GeoCodingBase
	{
		public GeoCodingGoogle(IWebProxy proxy) : base(proxy) { }
	}

	public sealed class GeoCodingOSM : GeoCodingBase
	{
		public GeoCodingOSM(IWebProxy proxy) : base(proxy) { }
	}
}
