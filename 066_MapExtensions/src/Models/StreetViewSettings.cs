/*
 * Picks the street view provider from the system params and pairs it with that provider's key, or
 * with an empty key for any other type. StreetViewModel carries the position, direction and size
 * of a view request together with these settings.
 */
using DBLayer;

namespace Map.Extensions.Models
{
	public class StreetViewSettings
	{
		public string Key { get; }
		public int Type { get; }

		public StreetViewSettings(ISystemParams sysParams)
		{
			Type = (int)sysParams.StreetViewType;
			switch (sysParams.StreetViewType)
			{
				case StreetViewType.Yandex: Key = sysParams.Keys.Yandex; break;
				case StreetViewType.Google: Key = sysParams.Keys.Google; break;
				default: Key = ""; break;
			}
		}
	}

	public class StreetViewModel
	{
		public double lat { get; set; }
		public double lng { get; set; }
		public double direction { get; set; }

		public int w { get; set; }
		public int h { get; set; }

		public StreetViewSettings settings { get; set; }
	}
}
