/*
 * Autocomplete entry that is shown only when the typed fragment matches its text,
 * case-insensitively, after a fixed regex prefix, and that adds a fixed suffix when inserted.
 */
using System.Text.RegularExpressions;
using FastColoredTextBoxNS;

namespace ZennoDor.UI.Modules.DeviceDataHandler;

public sealed class DeclarationSnippet : SnippetAutocompleteItem
{
	public DeclarationSnippet(string snippet)
		: base(snippet)
	{
	}

	public override CompareResult Compare(string fragmentText)
	{
		// Escaping makes characters such as dots or brackets in the fragment match literally.
		string pattern = Regex.Escape(fragmentText);
		if (Regex.IsMatch(base.Text, global::ResourceStrings.Decrypt("", 57704) + pattern, RegexOptions.IgnoreCase))
		{
			return CompareResult.Visible;
		}
		return CompareResult.Hidden;
	}

	public override string GetTextForReplace()
	{
		return base.GetTextForReplace() + global::ResourceStrings.Decrypt("", 62081);
	}
}
