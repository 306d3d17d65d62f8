namespace GarraTix
{
	/// <summary>
	/// Where an image stands against its point: the first nine values index the 3x3 anchor tables
	/// of the track drawing (top row, centre row, bottom row).
	/// </summary>
	public enum Alignment2D
	{
		TopLeft = 0,
		TopRight = 2,
		CenterLeft = 3,
		Center = 4,
		CenterRight = 5,
		BottomLeft = 6,
		BottomCenter = 7,
		BottomRight = 8,
		Left,
		Right,
		Stretch,
		Nothing,
		TopLocated,
		BottomLocated,
		LeftLocated,
		RightLocated
	}
}
