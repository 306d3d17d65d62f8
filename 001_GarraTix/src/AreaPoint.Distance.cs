using System;

namespace GarraTix
{
	public partial class AreaPoint
	{
		/// <summary>The distance to another point on the same plane (014 sums it along a track).</summary>
		public double GetDistance(AreaPoint other)
		{
			double dx = X - other.X, dy = Y - other.Y;
			return Math.Sqrt(dx * dx + dy * dy);
		}
	}
}
