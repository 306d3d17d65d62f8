using System;

namespace GarraTix
{
	/// <summary>
	/// The fields of one end of a trip (or span) that a trip expression reads; ___Invoke is given the record of
	/// the other end and gives the difference or the value it needs.
	/// </summary>
	public abstract class TripFields : ExpressionBase
	{
		public DateTime UDT;
		// distance covered up to this end (m); the distance wizard's source (036 DistanceUC picks "Distance" from the
		// GTIOddsMethods members)
		[AGInfo(nameof(Distance), null, type: AGInfoGroupType.GTIOddsMethods)]
		public double Distance;
		public Location Location;
		/// <summary>The expression read the fields.</summary>
		public bool read;
		// the processed-area state the trip expressions carry from one trip to the next
		public bool prevAreaInfoSetted;
		public bool prevOutOfMemory;
		public AreaInfo areaInfo;
		public Area deviceAreas;

		protected TripFields(ExpressionBaseInitInfo initInfo, ParameterInitInfo prmInitInfo, TranslatedFields translatedFields)
			: base(initInfo, prmInitInfo, translatedFields)
		{
		}

		/// <summary>What the fields were last set from.</summary>
		public TripFieldsParams tripParams;

		/// <summary>
		/// Sets the fields from the trip's end: the time, run and coordinates of its point, its address,
		/// and the statuses of the geofences it is in (one a level, through the initial data's geofence statuses).
		/// </summary>
		public void setRecord(TripFieldsParams p)
		{
			tripParams = p;
			if (p?.data == null) return;
			int i = p.position;
			DataArrays data = p.data;
			UDT = data.udt != null && i >= 0 && i < data.udt.Length ? data.udt[i] : default;
			Distance = data.run != null && i >= 0 && i < data.run.Length ? data.run[i] : 0;
			var location = Location.Empty;
			if (data.crds != null && i >= 0 && i < data.crds.Length)
				location.crds = data.crds[i];
			location.addr = p.address;
			var gfStatuses = initInfo?.gfStatuses;
			if (gfStatuses != null && p.geoFences != null)
			{
				if (p.geoFences.Length > 0) gfStatuses.TryGetValue(p.geoFences[0], out location.gf1);
				if (p.geoFences.Length > 1) gfStatuses.TryGetValue(p.geoFences[1], out location.gf2);
				if (p.geoFences.Length > 2) gfStatuses.TryGetValue(p.geoFences[2], out location.gf3);
				if (p.geoFences.Length > 3) gfStatuses.TryGetValue(p.geoFences[3], out location.gf4);
			}
			Location = location;
		}

		public void resetRead()
		{
			read = false;
		}
	}
}
