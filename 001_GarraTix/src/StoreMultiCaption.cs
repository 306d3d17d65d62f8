using System;
using System.Collections.Generic;

namespace GarraTix
{
	/// <summary>
	/// The stored form of a caption in several languages: whether the individual caption is used
	/// (alone, or as a postfix to the default one), the caption itself and its translations by
	/// language.
	/// </summary>
	[Serializable]
	public class StoreMultiCaption
	{
		public bool UseIndividualCaption { get; set; }

		public bool UseDefaultSubCaption { get; set; }

		public string IndividualCaption { get; set; }

		public SortedDictionary<string, string> TranslateTable { get; set; }

		/// <summary>
		/// True when the caption holds nothing to store: no individual caption in use and no text
		/// or translation.
		/// </summary>
		public bool IsEmpty()
		{
			return !UseIndividualCaption && !UseDefaultSubCaption && string.IsNullOrEmpty(IndividualCaption)
				&& (TranslateTable == null || TranslateTable.Count == 0);
		}

	}

	/// <summary>
	/// Reading and setting a stored caption in a language (called on the caption or through this class).
	/// </summary>
	public static class MultiCaptionExtenders
	{
		/// <summary>
		/// The caption in a language: the translation for it or the individual caption when that is
		/// used, the default caption with the individual one as its postfix, or the default caption
		/// (also when there is no stored caption).
		/// </summary>
		public static string get(this StoreMultiCaption caption, string defaultCaption, string locale)
		{
			if (caption == null)
				return defaultCaption;
			if (caption.UseIndividualCaption)
				return caption.TranslateTable != null && locale != null && caption.TranslateTable.TryGetValue(locale, out var translation) ? translation : caption.IndividualCaption;
			return caption.UseDefaultSubCaption ? defaultCaption + caption.IndividualCaption : defaultCaption;
		}

		/// <summary>
		/// Sets the caption in a language. The default caption turns the individual one off; otherwise
		/// the translation for the language is replaced when there is one, else the individual caption.
		/// </summary>
		public static void set(this StoreMultiCaption caption, string defaultCaption, string value, string locale)
		{
			if (value == defaultCaption)
			{
				caption.UseIndividualCaption = caption.UseDefaultSubCaption = false;
				return;
			}
			if (caption.TranslateTable != null && locale != null && caption.TranslateTable.ContainsKey(locale))
				caption.TranslateTable[locale] = value;
			else
				caption.IndividualCaption = value;
			caption.UseIndividualCaption = true;
			caption.UseDefaultSubCaption = false;
		}
	}
}
