namespace GarraTix
{
	/// <summary>
	/// A module that selects trips (stages) of the devices.
	/// </summary>
	public interface ITripsSelector : IAutoGRAPHModule
	{
	}
}
