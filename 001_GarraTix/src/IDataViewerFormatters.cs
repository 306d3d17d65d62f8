namespace GarraTix
{
	/// <summary>
	/// Turns the values of device parameters into text by the parameters' formats.
	/// </summary>
	public interface IDataViewerFormatters : TranslatedFields
	{
		string ToCustomString(object value, string format = null);
		// coordinates as the program shows them where no address is found
		string CrdsToString(Coordinates crds);
	}
}
