namespace GarraTix
{
	/// <summary>
	/// Log server option.
	/// </summary>
	public enum ServerLog
	{
		Off,
		On,
		Disconnected,
	}
}
