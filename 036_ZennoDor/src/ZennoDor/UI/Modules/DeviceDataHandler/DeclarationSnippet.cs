/*
 * Offers a FastColoredTextBox autocomplete snippet only when the typed fragment begins a word in
 * its text, ignoring case, and adds a trailing space when the snippet is inserted.
 */
using System.Text.RegularExpressions;
using FastColoredTextBoxNS;

namespace ZennoDor.UI.Modules.DeviceDataHandler {
    public sealed class DeclarationSnippet : SnippetAutocompleteItem {
        public DeclarationSnippet(string snippet) : base(snippet) {
        }
        // a base member of the expressions: a method with its parentheses, the caret between them
        public DeclarationSnippet(GarraTix.AGBaseMember member)
            : this(member.memberType == System.Reflection.MemberTypes.Method ? member.name + "(^)" : member.name) {
        }
        public override CompareResult Compare(string fragmentText) {
            // Escaping makes characters such as '.' or '(' in the fragment match literally, and
            // the leading \b anchors the match to a word start, so "na" shows "name" but "am"
            // hides it.
            string patternFragmentText = Regex.Escape(fragmentText);
            return Regex.IsMatch(this.Text, @"\b" + patternFragmentText, RegexOptions.IgnoreCase) ? CompareResult.Visible : CompareResult.Hidden;
        }
        public override string GetTextForReplace() => base.GetTextForReplace() + " ";
    }
}
