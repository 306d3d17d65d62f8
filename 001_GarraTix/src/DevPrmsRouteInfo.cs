using System;

namespace GarraTix
{
	/// <summary>
	/// A route of a device as other modules see it: its GUID and reserve GUID, its caption and the
	/// geofences to be passed in order.
	/// </summary>
	public class DevPrmsRouteInfo
	{
		public Guid guid;
		public Guid reserveGuid;
		public string caption;
		public Guid[] geoFences;

		public DevPrmsRouteInfo(Guid guid, Guid reserveGuid, string caption, Guid[] geoFences)
		{
			this.guid = guid;
			this.reserveGuid = reserveGuid;
			this.caption = caption;
			this.geoFences = geoFences;
		}
	}
}
