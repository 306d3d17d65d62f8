namespace GarraTix
{
	/// <summary>
	/// A settings object of a module. Each description reads "title|what the settings hold".
	/// </summary>
	public interface IAutoGRAPHSettings
	{
		string[] Descriptions { get; }
	}
}
