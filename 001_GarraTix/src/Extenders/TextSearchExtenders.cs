using System;
using System.Linq;

namespace GarraTix.Extenders
{
    /// <summary>
    /// The search of the option, element and parameter lists: a text matches when it holds every word searched for,
    /// in any order and case; no words match every text.
    /// </summary>
    public static class TextSearchExtenders
    {
        public static bool ComplexTextSearching(this string text, string[] words)
        {
            if (words == null || words.Length == 0)
                return true;
            if (string.IsNullOrEmpty(text))
                return false;
            return words.All(word => text.IndexOf(word, StringComparison.CurrentCultureIgnoreCase) >= 0);
        }

        /// <summary>The search text split into its words (blanks between them).</summary>
        public static bool ComplexTextSearching(this string text, string searchText)
        {
            return text.ComplexTextSearching((searchText ?? string.Empty).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
