namespace GarraTix
{
	/// <summary>
	/// The result of an area calculation; Empty when nothing was calculated.
	/// </summary>
	public class AreaInfo
	{
		public static readonly AreaInfo Empty = new AreaInfo();
	}
}
