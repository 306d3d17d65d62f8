using System;
using System.Linq;

namespace GarraTix
{
	/// <summary>
	/// A geographic point in degrees (and its altitude). Coordinates are equal when all three values are;
	/// Empty (-777 in each) marks a point that is not known.
	/// </summary>
	public class Coordinates
	{
		public static readonly Coordinates Empty = new Coordinates(-777, -777, -777);

		public double longitude;
		public double latitude;
		public double altitude;

		public double Longitude { get { return longitude; } set { longitude = value; } }
		public double Latitude { get { return latitude; } set { latitude = value; } }
		public double Altitude { get { return altitude; } set { altitude = value; } }

		public Coordinates()
		{
		}

		public Coordinates(double longitude, double latitude, double altitude)
		{
			this.longitude = longitude;
			this.latitude = latitude;
			this.altitude = altitude;
		}

		/// <summary>
		/// Equal on the map: the same longitude and latitude, whatever the altitude.
		/// </summary>
		public bool Equals2D(Coordinates other)
		{
			return Equals2D(this, other);
		}

		public static bool Equals2D(Coordinates a, Coordinates b)
		{
			if (ReferenceEquals(a, b)) return true;
			if (a is null || b is null) return false;
			return a.longitude == b.longitude && a.latitude == b.latitude;
		}

		public static bool ArrayEquals(Coordinates[] a, Coordinates[] b)
		{
			if (ReferenceEquals(a, b)) return true;
			if (a == null || b == null) return false;
			return a.SequenceEqual(b);
		}

		public override bool Equals(object obj)
		{
			var other = obj as Coordinates;
			return other is object && longitude == other.longitude && latitude == other.latitude && altitude == other.altitude;
		}

		public override int GetHashCode()
		{
			return longitude.GetHashCode() ^ (latitude.GetHashCode() * 397) ^ altitude.GetHashCode();
		}

		public static bool operator ==(Coordinates a, Coordinates b)
		{
			return a is null ? b is null : a.Equals(b);
		}

		public static bool operator !=(Coordinates a, Coordinates b)
		{
			return !(a == b);
		}

		/// <summary>Component-wise sum and quotient (a bounding box's centre is (min + max) / 2).</summary>
		public static Coordinates operator +(Coordinates a, Coordinates b)
		{
			return new Coordinates(a.longitude + b.longitude, a.latitude + b.latitude, a.altitude + b.altitude);
		}

		/// <summary>Component-wise difference and product (a point between two: a + (b - a) * share).</summary>
		public static Coordinates operator -(Coordinates a, Coordinates b)
		{
			return new Coordinates(a.longitude - b.longitude, a.latitude - b.latitude, a.altitude - b.altitude);
		}

		public static Coordinates operator *(Coordinates a, double factor)
		{
			return new Coordinates(a.longitude * factor, a.latitude * factor, a.altitude * factor);
		}

		public static Coordinates operator /(Coordinates a, double divisor)
		{
			return new Coordinates(a.longitude / divisor, a.latitude / divisor, a.altitude / divisor);
		}

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}, {1}", latitude, longitude);
		}
	}
}
