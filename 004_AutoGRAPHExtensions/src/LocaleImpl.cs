using GarraTix;

namespace AutoGRAPH.Extensions
{
	/// <summary>
	/// Локализация приложения
	/// </summary>
	public class LocaleImpl : ILocale
	{
		/// <summary>
		/// Инициализация
		/// </summary>
		/// <param name="locale">Язык</param>
		public LocaleImpl(string locale)
		{
			Locale = locale;
			// The storage is built once here from the locale's store, so later changes to the
			// locale are not seen.
			LocalizationStorage = new LocalizationStorage(Localizer.Get(locale).Store);
		}

		/// <summary>
		/// Язык локализации
		/// </summary>
		public string Locale { get; }

		/// <summary>
		/// Локализатор
		/// </summary>
		public ILocalizationStorage LocalizationStorage { get; }
	}
}
