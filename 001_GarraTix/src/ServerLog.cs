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
		// the informer's name: a host's log was disconnected (its loader is dropped)
		Disconnect = Disconnected,
		// a user signed in on the host (the online device provider logs it)
		AuthSucess = On,
		// a host's list was refreshed (047's user manager rebuilds the host's tab)
		Refresh,
		// 012's provider: a host's setting changed (its list is rebuilt), a host removed (its loader dropped)
		ServerUpdate = Refresh,
		ServerRemove = Disconnected,
	}
}
