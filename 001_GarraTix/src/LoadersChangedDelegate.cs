namespace GarraTix
{
	/// <summary>
	/// Raised before and after a device provider changes its set of server loaders, with the loaders of that moment.
	/// </summary>
	public delegate void LoadersChangedDelegate(IServerLoader[] loaders);
}
