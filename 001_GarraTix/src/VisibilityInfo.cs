namespace GarraTix
{
	/// <summary>
	/// Whether an item shown on the map (a layer, a track point) is shown; a viewer keeps a list of them in its settings.
	/// </summary>
	public class VisibilityInfo
	{
	}
}
