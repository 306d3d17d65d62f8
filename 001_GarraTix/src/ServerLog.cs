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
		// a server's data was reloaded (the user manager then adds the server to its panels)
		Refresh,
	}
}
