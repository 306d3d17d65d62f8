using System;
using System.Collections.Generic;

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
