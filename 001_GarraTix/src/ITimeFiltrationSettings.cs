namespace GarraTix
{
	/// <summary>
	/// The settings that change which times a device's records keep; a cached time span is valid
	/// only for settings equal to the ones it was built with.
	/// </summary>
	public interface ITimeFiltrationSettings
	{
	}
}
