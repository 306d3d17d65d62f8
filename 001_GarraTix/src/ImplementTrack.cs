using System;

namespace GarraTix
{
	/// <summary>
	/// A pass of an implement over an area: the implement, the area (geofence), the track points of
	/// the pass, and whether the implement has working units there.
	/// </summary>
	public class ImplementTrack
	{
		public Guid ImplementId { get; }

		public Guid AreaId { get; }

		public TrackPoint[] TrackPoints { get; }

		public bool IsNotEmpty { get; }

		public ImplementTrack(Guid implementId, Guid areaId, TrackPoint[] trackPoints, bool isNotEmpty)
		{
			ImplementId = implementId;
			AreaId = areaId;
			TrackPoints = trackPoints;
			IsNotEmpty = isNotEmpty;
		}
	}
}
