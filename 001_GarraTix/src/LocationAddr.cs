using System;

namespace GarraTix
{
	/// <summary>
	/// The address found for a point: its index in an address base (addrID, baseID; -1 when none was found)
	/// and its distance, or the nearest geofence zone (name and distance) when the zone search found one.
	/// Empty marks a point whose address has not been searched yet.
	/// </summary>
	public struct LocationAddr : IEquatable<LocationAddr>
	{
		public static readonly LocationAddr Empty = new LocationAddr { addrID = -1, baseID = -1 };

		public int addrID;
		public int baseID;
		public double distance;
		public string nearestGFName;
		public double nearestGFDist;

		/// <summary>True when the point has an address or a nearest geofence zone.</summary>
		public bool HasAddress => addrID >= 0 || nearestGFName != null;

		public bool Equals(LocationAddr other)
		{
			return addrID == other.addrID && baseID == other.baseID && distance.Equals(other.distance)
				&& nearestGFName == other.nearestGFName && nearestGFDist.Equals(other.nearestGFDist);
		}

		public override bool Equals(object obj) => obj is LocationAddr other && Equals(other);

		public override int GetHashCode() => (addrID * 397) ^ baseID;

		public static bool operator ==(LocationAddr a, LocationAddr b) => a.Equals(b);

		public static bool operator !=(LocationAddr a, LocationAddr b) => !a.Equals(b);
	}
}
