/// <summary>
/// Holds four edge distances as plain doubles, stored in the order left, top, right and bottom.
/// </summary>
internal struct Margins
{
	internal double Left;
	internal double Top;
	internal double Right;
	internal double Bottom;

	internal Margins(double left, double top, double right, double bottom)
	{
		Left = left;
		Top = top;
		Right = right;
		Bottom = bottom;
	}
}
