namespace GarraTix
{
	/// <summary>
	/// The formatters as the compiled expressions know them: the handler gives each expression its
	/// IDataViewerFormatters under this name.
	/// </summary>
	public interface TranslatedFields
	{
	}
}
