/*
 * Names one selectable point by stop id, coordinates, an intermediate flag and a rank.
 * HitResult.ContainsStop compares the rank only for intermediate points.
 */
using GeoClasses;

internal class SelectionPoint {
	internal SelectionPoint(int stopId, IntermediateCoordinates coordinates, bool isIntermediate, int rank) {
		this.StopId = stopId;
		this.Coordinates = coordinates;
		this.IsIntermediate = isIntermediate;
		this.Rank = rank;
	}

	internal int StopId;

	internal IntermediateCoordinates Coordinates;

	internal bool IsIntermediate;

	internal int Rank;

	// The editors read the point's vertex and ring under these names.
	internal int PointIndex => StopId;
	internal int Index => StopId;
	internal int VertexIndex => StopId;
	internal bool IsHole => IsIntermediate;
	internal int HoleIndex => Rank;
}
