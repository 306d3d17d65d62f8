using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// The stored form of a caption in several languages: the individual text, its translations by
	/// two-letter locale, and whether the caption is the individual text or a default one with the
	/// individual text as its postfix.
	/// </summary>
	public class StoreMultiCaption
	{
		public bool UseIndividualCaption { get; set; }

		public bool UseDefaultSubCaption { get; set; }

		public string IndividualCaption { get; set; } = string.Empty;

		public SortedDictionary<string, string> TranslateTable { get; set; }

		public StoreMultiCaption()
		{
		}

		public StoreMultiCaption(StoreMultiCaption src)
		{
			if (src == null)
			{
				return;
			}
			UseIndividualCaption = src.UseIndividualCaption;
			UseDefaultSubCaption = src.UseDefaultSubCaption;
			IndividualCaption = src.IndividualCaption;
			TranslateTable = src.TranslateTable == null ? null : new SortedDictionary<string, string>(src.TranslateTable);
		}

		/// <summary>The caption in the given locale; defaultCaption stands when no individual one is set.</summary>
		public string get(string defaultCaption, string locale)
		{
			if (UseIndividualCaption)
			{
				return TranslateTable != null && locale != null && TranslateTable.TryGetValue(locale, out var trans) ? trans : IndividualCaption;
			}
			return UseDefaultSubCaption ? defaultCaption + IndividualCaption : defaultCaption;
		}

		/// <summary>Sets the caption of the given locale; the default caption clears the individual one.</summary>
		public void set(string defaultCaption, string value, string locale)
		{
			if (value == defaultCaption)
			{
				UseIndividualCaption = UseDefaultSubCaption = false;
				return;
			}
			if (locale != null && TranslateTable?.ContainsKey(locale) == true)
			{
				TranslateTable[locale] = value;
			}
			else
			{
				IndividualCaption = value;
			}
			UseIndividualCaption = true;
			UseDefaultSubCaption = false;
		}

		public bool IsEmpty()
		{
			return !UseIndividualCaption && !UseDefaultSubCaption && string.IsNullOrEmpty(IndividualCaption) && (TranslateTable == null || TranslateTable.Count == 0);
		}
	}
}
