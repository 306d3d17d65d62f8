using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>A geofence: the shapes it covers and the holes cut out of them.</summary>
	public class AgGeoFence
	{
		public List<AgGeoObject> GeoObjects { get; set; } = new List<AgGeoObject>();

		public List<AgGeoObject> Holes { get; set; } = new List<AgGeoObject>();
	}
}
