using System.Text.RegularExpressions;
using FastColoredTextBoxNS;

namespace ZennoDor.UI.Modules.DeviceDataHandler {
    public sealed class DeclarationSnippet : SnippetAutocompleteItem {
        public DeclarationSnippet(string snippet) : base(snippet) {
        }
        public override CompareResult Compare(string fragmentText) {
            string patternFragmentText = Regex.Escape(fragmentText);
            return Regex.IsMatch(this.Text, @"\b" + patternFragmentText, RegexOptions.IgnoreCase) ? CompareResult.Visible : CompareResult.Hidden;
        }
        public override string GetTextForReplace() => base.GetTextForReplace() + " ";
    }
}
