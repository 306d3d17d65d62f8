namespace GarraTix
{
	/// <summary>
	/// A module that plays the viewers along the time line.
	/// </summary>
	public interface IViewersPlayer : IAutoGRAPHModule
	{
	}
}
