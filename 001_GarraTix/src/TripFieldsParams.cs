using System;
using System.Collections.Generic;
using System.Drawing.Imaging;

namespace GarraTix
{
	/// <summary>
	/// What a trip's fields (TripFields) are set from at one end of a trip: the entry and the handler's arrays, the
	/// geofences, routes and area at that entry, its address, the trip's place among the trips, the area tracks and
	/// image format (at the end), the stages and the trip parameters' groups.
	/// </summary>
	public class TripFieldsParams
	{
		public readonly int position;
		public readonly DataArrays data;
		public readonly Quadro<Guid>[] geoFences;
		public readonly Guid[] routes;
		public readonly LocationAddr address;
		public readonly Guid area;
		public readonly int rangeIndex;
		public readonly int rangeCount;
		public readonly DeviceTrack[] tracksForArea;
		public readonly ImageFormat areaImageFormat;
		public readonly SortedDictionary<string, StageArrays> stages;
		public readonly DevPrmsGroupInfo[] tripPrmsGroupInfoArray;

		public TripFieldsParams(int position, DataArrays data, Quadro<Guid>[] geoFences, Guid[] routes, LocationAddr address, Guid area,
			int rangeIndex, int rangeCount, DeviceTrack[] tracksForArea, ImageFormat areaImageFormat,
			SortedDictionary<string, StageArrays> stages, DevPrmsGroupInfo[] tripPrmsGroupInfoArray)
		{
			this.position = position;
			this.data = data;
			this.geoFences = geoFences;
			this.routes = routes;
			this.address = address;
			this.area = area;
			this.rangeIndex = rangeIndex;
			this.rangeCount = rangeCount;
			this.tracksForArea = tracksForArea;
			this.areaImageFormat = areaImageFormat;
			this.stages = stages;
			this.tripPrmsGroupInfoArray = tripPrmsGroupInfoArray;
		}
	}
}
