namespace GarraTix
{
	/// <summary>
	/// A point of a processed area's outline, in metres on the plane of the area.
	/// </summary>
	public partial class AreaPoint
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
