using System.Drawing;

namespace GarraTix
{
	/// <summary>
	/// A circle on the map: its centre and radius (a park of the track).
	/// </summary>
	public struct Circle
	{
		public Coordinates centr;
		public double radius;
	}

	/// <summary>
	/// Circles of a trip drawn in one colour.
	/// </summary>
	public class Circles
	{
		public Color color;
		public Circle[] circles;

		public Circles(Color color, Circle[] circles)
		{
			this.color = color;
			this.circles = circles;
		}
	}
}
