using System;

namespace GarraTix
{
	/// <summary>
	/// Where a device is: the statuses of the four geofences it is in (gf1..gf4), its address and its coordinates.
	/// </summary>
	public struct Location : IEquatable<Location>
	{
		public static readonly Location Empty = new Location { addr = LocationAddr.Empty, crds = Coordinates.Empty };

		public int gf1;
		public int gf2;
		public int gf3;
		public int gf4;
		public LocationAddr addr;
		public Coordinates crds;

		/// <summary>True when an address (or a nearest geofence zone) was found for the point.</summary>
		public bool HasAddress => addr.HasAddress;

		/// <summary>True when the point is in a geofence (one of gf1..gf4 is set).</summary>
		public bool HasGeoFences => gf1 > 0 || gf2 > 0 || gf3 > 0 || gf4 > 0;

		/// <summary>
		/// The texts of the geofence statuses the point is in (gf1..gf4 index the statuses; 0 is none), joined by
		/// commas; null when it is in none.
		/// </summary>
		public string GFsToString(DevSwitchPrmStatusInfo[] statuses)
		{
			if (statuses == null)
				return null;
			var texts = new System.Collections.Generic.List<string>();
			foreach (int index in new[] { gf1, gf2, gf3, gf4 })
				if (index > 0 && index < statuses.Length && !string.IsNullOrEmpty(statuses[index]?.description) && !texts.Contains(statuses[index].description))
					texts.Add(statuses[index].description);
			return texts.Count == 0 ? null : string.Join(", ", texts);
		}

		public bool Equals(Location other)
		{
			return gf1 == other.gf1 && gf2 == other.gf2 && gf3 == other.gf3 && gf4 == other.gf4
				&& addr == other.addr && Equals(crds, other.crds);
		}

		public override bool Equals(object obj) => obj is Location other && Equals(other);

		public override int GetHashCode() => addr.GetHashCode() ^ (gf1 * 31 + gf2) ^ (gf3 * 17 + gf4);

		public static bool operator ==(Location a, Location b) => a.Equals(b);

		public static bool operator !=(Location a, Location b) => !a.Equals(b);
	}
}
