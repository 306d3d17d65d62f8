namespace GarraTix.UI
{
	/// <summary>
	/// The reports module as the host's scheme sync sees it: the template folders it fills from the server and the
	/// reload after them (031's Reporter implements it).
	/// </summary>
	public interface IReporter
	{
		string GetUserTemplatePath();
		string GetBasicTemplatePath();
		void TemplateDirectoryReload();
	}
}
