using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// The geofences a device's points are found in: the geofences of each level, whether a level is
	/// of processed areas, has its routes detected, is taken from a property (and which), the
	/// geofences and groups the properties give, whether geofences may overlap, and whether the
	/// areas could not be made.
	/// </summary>
	public class GeoFenceArrays
	{
		public GroupOrElementInfo[][] geoFences;
		public List<bool> asAreas;
		public List<bool> detectRoutes;
		public List<bool> byProperty;
		public List<string> propertyNames;
		public GroupOrElementInfo[] geoFencesFromProps;
		public GroupOrElementInfo[] groupsFromProps;
		public bool supportOverlays;
		public bool asAreasCreateError;
	}
}
