using System;

namespace GarraTix
{
	/// <summary>
	/// A point of a processed-area image, in pixels.
	/// </summary>
	public class AreaPoint
	{
		public double X;
		public double Y;

		public AreaPoint()
		{
		}

		public AreaPoint(double x, double y)
		{
			X = x;
			Y = y;
		}
	}
}
