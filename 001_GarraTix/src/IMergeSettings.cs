namespace GarraTix
{
	/// <summary>
	/// Settings that merge the server's, the last synchronized and the local copy into one.
	/// </summary>
	public interface IMergeSettings
	{
		IAutoGRAPHSettings Merge(IAutoGRAPHSettings serverSettings, IAutoGRAPHSettings syncSettings, IAutoGRAPHSettings localSettings);
	}
}
