namespace GarraTix
{
	/// <summary>
	/// The language of the interface and the translations kept for it.
	/// </summary>
	public interface ILocale
	{
		string Locale { get; }
		ILocalizationStorage LocalizationStorage { get; }
	}
}
