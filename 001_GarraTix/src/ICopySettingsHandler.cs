namespace GarraTix
{
	/// <summary>
	/// A settings object that must change itself when it is copied to another element (e.g. give
	/// its items new identifiers); Update is called on the copy.
	/// </summary>
	public interface ICopySettingsHandler
	{
		void Update();
	}
}
