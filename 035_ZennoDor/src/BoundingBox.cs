/*
 * Longitude/latitude rectangle the quadtree uses to place elements and answer queries. The edge
 * rules differ: box-in-box containment includes both edges, point containment includes the minimum
 * but not the maximum, and intersection is strict.
 */
using System.Runtime.CompilerServices;
using GarraTix;

namespace ZennoDor
{
	public class BoundingBox
	{

		public readonly Coordinates MinCoords;
		public readonly Coordinates MaxCoords;
		/// <summary>
		/// Both deltas assume MaxCoords is not below MinCoords on either axis. Node splitting
		/// halves them.
		/// </summary>
		public double DeltaLng => MaxCoords.longitude - MinCoords.longitude;
		public double DeltaLat => MaxCoords.latitude - MinCoords.latitude;

		public BoundingBox(Coordinates minCoords, Coordinates maxCoords)
		{
			this.MinCoords = minCoords;
			this.MaxCoords = maxCoords;
		}

		public bool IsEmpty => this.MinCoords == Coordinates.Empty || this.MaxCoords == Coordinates.Empty;
		public Coordinates Center => (this.MinCoords + this.MaxCoords) / 2d;

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public bool Contains(BoundingBox boundingBox)
		{
			return this.MinCoords.longitude <= boundingBox.MinCoords.longitude
					&& boundingBox.MaxCoords.longitude <= this.MaxCoords.longitude
					&& this.MinCoords.latitude <= boundingBox.MinCoords.latitude
					&& boundingBox.MaxCoords.latitude <= this.MaxCoords.latitude;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public bool Contains(Coordinates a)
		{
			// The test is half-open. For a box spanning longitude 0 to 10, a point at 0 is inside
			// but one at 10 is not, so a point on the edge shared by two sibling halves falls in
			// only one of them.
			return this.MinCoords.longitude <= a.longitude
					&& a.longitude < this.MaxCoords.longitude
					&& this.MinCoords.latitude <= a.latitude
					&& a.latitude < this.MaxCoords.latitude;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public bool IntersectsWith(BoundingBox boundingBox)
		{
			// The comparisons are strict, so boxes 0..5 and 5..10, which share only an edge, do
			// not intersect.
			return boundingBox.MinCoords.longitude < this.MaxCoords.longitude
					&& this.MinCoords.longitude < boundingBox.MaxCoords.longitude
					&& boundingBox.MinCoords.latitude < this.MaxCoords.latitude
					&& this.MinCoords.latitude < boundingBox.MaxCoords.latitude;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public bool IntersectsWith(Coordinates point1, Coordinates point2)
		{
			// Normalises two opposite corners given in any order into per-axis min and max before
			// the ordered test. For example, (lng 5, lat 1) and (lng 2, lat 3) become min (2, 1)
			// and max (5, 3).
			Coordinates min = new Coordinates();
			Coordinates max = new Coordinates();
			if(point1.longitude < point2.longitude)
			{
				min.longitude = point1.longitude;
				max.longitude = point2.longitude;
			}
			else
			{
				max.longitude = point1.longitude;
				min.longitude = point2.longitude;
			}

			if(point1.latitude < point2.latitude)
			{
				min.latitude = point1.latitude;
				max.latitude = point2.latitude;
			}
			else
			{
				max.latitude = point1.latitude;
				min.latitude = point2.latitude;
			}
            
            return IntersectsWithOrder(min, max);
		}
		
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool IntersectsWithOrder(Coordinates min, Coordinates max)
        {
            // Callers must pass a min that is not above max on either axis, because no reordering
            // happens here.
            return min.longitude < MaxCoords.longitude
					&& MinCoords.longitude < max.longitude
					&& min.latitude < MaxCoords.latitude
					&& MinCoords.latitude < max.latitude;
        }
    }
}
