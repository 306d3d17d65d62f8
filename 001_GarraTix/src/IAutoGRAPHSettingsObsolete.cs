namespace GarraTix
{
	/// <summary>
	/// Settings a module keeps only to read old schemes: the element editor's option search leaves them out of its
	/// matches.
	/// </summary>
	public interface IAutoGRAPHSettingsObsolete : IAutoGRAPHSettings
	{
	}
}
