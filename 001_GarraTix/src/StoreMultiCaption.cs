using System;
using System.Collections.Generic;
using System.Linq;

namespace GarraTix
{
	/// <summary>
	/// The stored form of a caption in several languages: an individual text (or, with UseDefaultSubCaption,
	/// a postfix to the default text) and its translations by locale. MultiCaptionExtenders reads and writes it.
	/// </summary>
	[Serializable]
	public class StoreMultiCaption
	{
		public bool UseIndividualCaption { get; set; }

		public bool UseDefaultSubCaption { get; set; }

		public string IndividualCaption { get; set; } = string.Empty;

		public SortedDictionary<string, string> TranslateTable { get; set; }

		public StoreMultiCaption()
		{
		}

		/// <summary>
		/// One caption over two (a band over two stacked parameters): the first text above the second, in each
		/// language that either has (a language that one lacks takes its individual text).
		/// </summary>
		public StoreMultiCaption(StoreMultiCaption first, StoreMultiCaption second)
		{
			first = first ?? new StoreMultiCaption();
			second = second ?? new StoreMultiCaption();
			UseIndividualCaption = true;
			IndividualCaption = first.IndividualCaption + Environment.NewLine + second.IndividualCaption;
			var locales = (first.TranslateTable?.Keys ?? (IEnumerable<string>)new string[0]).Union(second.TranslateTable?.Keys ?? (IEnumerable<string>)new string[0]).ToArray();
			if (locales.Length == 0)
				return;
			TranslateTable = new SortedDictionary<string, string>();
			foreach (var locale in locales)
				TranslateTable[locale] = TextIn(first, locale) + Environment.NewLine + TextIn(second, locale);
		}

		private static string TextIn(StoreMultiCaption caption, string locale)
		{
			return caption.TranslateTable != null && caption.TranslateTable.TryGetValue(locale, out var text) ? text : caption.IndividualCaption;
		}

		/// <summary>The caption's text in a locale (its translation, the locale's case aside), else its individual text.</summary>
		public string GetLocalizedCaption(string locale)
		{
			var key = TranslateTable?.Keys.FirstOrDefault(k => string.Equals(k, locale, StringComparison.OrdinalIgnoreCase));
			return key != null ? TranslateTable[key] : IndividualCaption;
		}

		/// <summary>The caption's own texts, by locale (the first of them also as its individual text).</summary>
		public void SetCaptions(IDictionary<string, string> captions)
		{
			UseIndividualCaption = true;
			TranslateTable = new SortedDictionary<string, string>(captions);
			IndividualCaption = TranslateTable.Count > 0 ? TranslateTable.Values.First() : string.Empty;
		}

		public StoreMultiCaption(StoreMultiCaption src)
		{
			if (src == null)
			{
				return;
			}
			IndividualCaption = src.IndividualCaption;
			UseIndividualCaption = src.UseIndividualCaption;
			UseDefaultSubCaption = src.UseDefaultSubCaption;
			TranslateTable = src.TranslateTable == null ? null : new SortedDictionary<string, string>(src.TranslateTable);
		}
	}
}
