using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// Reads and writes a StoreMultiCaption for a locale, the default text standing where no caption of its own is set.
	/// </summary>
	public static class MultiCaptionExtenders
	{
		public static bool IsEmpty(this StoreMultiCaption caption)
		{
			return caption == null || (!caption.UseIndividualCaption && !caption.UseDefaultSubCaption && string.IsNullOrEmpty(caption.IndividualCaption) && (caption.TranslateTable == null || caption.TranslateTable.Count == 0));
		}

		public static string get(this StoreMultiCaption caption, string defCaption, string locale)
		{
			return get(caption, defCaption, defCaption, locale);
		}

		/// <summary>
		/// The translation for the locale (else the individual text) when the caption is individual; the default
		/// sub-caption with the individual text as its postfix when UseDefaultSubCaption is set; else the default.
		/// </summary>
		public static string get(this StoreMultiCaption caption, string defCaption, string defSubCaption, string locale)
		{
			if (caption == null)
			{
				return defCaption;
			}
			if (caption.UseIndividualCaption)
			{
				return caption.TranslateTable != null && locale != null && caption.TranslateTable.TryGetValue(locale, out var translated) ? translated : caption.IndividualCaption;
			}
			return caption.UseDefaultSubCaption ? defSubCaption + caption.IndividualCaption : defCaption;
		}

		public static void set(this StoreMultiCaption caption, string defCaption, string value, string locale)
		{
			set(caption, defCaption, defCaption, value, locale);
		}

		/// <summary>
		/// The default text clears the caption's own; else the translation of the locale, when the table has one,
		/// takes the value, or the individual text does.
		/// </summary>
		public static void set(this StoreMultiCaption caption, string defCaption, string defSubCaption, string value, string locale)
		{
			if (value == defCaption)
			{
				caption.UseIndividualCaption = caption.UseDefaultSubCaption = false;
				return;
			}
			if (locale != null && caption.TranslateTable?.ContainsKey(locale) == true)
			{
				caption.TranslateTable[locale] = value;
			}
			else
			{
				caption.IndividualCaption = value;
			}
			caption.UseIndividualCaption = true;
			caption.UseDefaultSubCaption = false;
		}

		/// <summary>
		/// Sets the caption's translations from value/locale pairs: each non-empty value goes into the table under
		/// its locale, and the caption becomes individual.
		/// </summary>
		public static void set(this StoreMultiCaption caption, string defCaption, string value1, string locale1, string value2, string locale2, params string[] moreValuesAndLocales)
		{
			var pairs = new List<string> { value1, locale1, value2, locale2 };
			pairs.AddRange(moreValuesAndLocales);
			for (int i = 0; i + 1 < pairs.Count; i += 2)
			{
				if (string.IsNullOrEmpty(pairs[i]) || pairs[i] == defCaption)
				{
					continue;
				}
				caption.TranslateTable ??= new SortedDictionary<string, string>();
				caption.TranslateTable[pairs[i + 1]] = pairs[i];
				caption.UseIndividualCaption = true;
				caption.UseDefaultSubCaption = false;
			}
		}
	}
}
