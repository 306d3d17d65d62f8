/*
 * Holds the four edges of a map area as public mutable doubles that the constructor sets together.
 */
namespace JallaDex.UI
{
	internal class MapBounds
	{
		public double Left;
		
		public double Top;
		
		public double Right;
		
		public double Bottom;

		internal MapBounds(double left, double top, double right, double bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}
	}
}
