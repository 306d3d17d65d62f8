/*
 * Describes a map hit: where it landed, whether it is open, and the stops it covers as
 * SelectionPoint entries. The array constructor marks the hit as looped. The single-stop
 * constructor wraps one new point and marks it not looped. The copy constructor shares the
 * source's Stops array rather than copying it.
 */
using GeoClasses;
using System.Drawing;

internal class HitResult {
	internal bool IsSingleStop() {
		return this.Stops != null && this.Stops.Length == 1;
	}

	internal HitResult(SelectionPoint[] stops, PointF location, bool isOpen) {
		this.Stops = stops;
		this.Location = location;
		this.IsOpen = isOpen;
		this.IsLooped = true;
	}

	internal HitResult(int stopId, bool isOpen, IntermediateCoordinates coordinates, PointF location, bool isIntermediate, int rank) {
		this.IsOpen = isOpen;
		this.IsLooped = false;
		this.Location = location;
		this.Stops = new SelectionPoint[]
		{
			new SelectionPoint(stopId, coordinates, isIntermediate, rank)
		};
	}

	internal HitResult(HitResult source, bool isOpen) {
		this.IsOpen = isOpen;
		this.IsLooped = source.IsLooped;
		this.Location = source.Location;
		this.Stops = source.Stops;
	}

	/// <summary>
	/// An intermediate point matches only an intermediate stop with the same id and rank. Any other
	/// point matches any stop with the same id, intermediate or not. Stops must not be null here.
	/// </summary>
	internal bool ContainsStop(SelectionPoint point) {
		int stopId = point.StopId;
		bool flag = point.IsIntermediate;
		if (flag) {
			int rank = point.Rank;
			for (int i = 0; i < this.Stops.Length; i++) {
				SelectionPoint stop = this.Stops[i];
				if (stop.IsIntermediate && rank == stop.Rank && stopId == stop.StopId) {
					return true;
				}
			}
		} else {
			for (int j = 0; j < this.Stops.Length; j++) {
				SelectionPoint stop2 = this.Stops[j];
				if (stopId == stop2.StopId) {
					return true;
				}
			}
		}
		return false;
	}

	internal SelectionPoint[] Stops;

	// The editors and shapes read the stops under these names.
	internal SelectionPoint[] Points => Stops;
	internal SelectionPoint[] Vertices => Stops;
	internal SelectionPoint[] SelectionPoints => Stops;

	internal PointF Location;

	internal bool IsOpen;

	internal bool IsLooped;
}
