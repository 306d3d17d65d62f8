using System;
using System.Text;
using System.Text.RegularExpressions;

namespace GarraTix
{
    /// <summary>
    /// A name mask: '*' stands for any run of characters, '?' for one. In no file; written from its callers
    /// (the stage filters, the web service's device search): a mask is found in a name when the name,
    /// from its start (StartsMask) to its end (EndsMask), fits the mask (EqualsMask).
    /// MaskType.any lets the name go on before or after the mask; MaskType.mask holds the mask to that end.
    /// </summary>
    public class MaskFinder
    {
        public enum MaskType { any, mask }

        public string Mask { get; }
        public bool IgnoreCase { get; set; } = true;
        public bool CaseSensetive { get; set; }
        public MaskType StartsMask { get; set; } = MaskType.mask;
        public MaskType EndsMask { get; set; } = MaskType.mask;
        public MaskType EqualsMask { get; set; } = MaskType.mask;

        public MaskFinder(string mask) => Mask = mask ?? "";

        public bool FindMask(string name)
        {
            if (name == null) return false;
            var body = new StringBuilder();
            foreach (var c in Mask)
            {
                if (EqualsMask == MaskType.mask && c == '*') body.Append(".*");
                else if (EqualsMask == MaskType.mask && c == '?') body.Append('.');
                else body.Append(Regex.Escape(c.ToString()));
            }
            var pattern = (StartsMask == MaskType.mask ? "^" : "") + body + (EndsMask == MaskType.mask ? "$" : "");
            var options = IgnoreCase && !CaseSensetive ? RegexOptions.IgnoreCase | RegexOptions.CultureInvariant : RegexOptions.None;
            return Regex.IsMatch(name, pattern, options | RegexOptions.Singleline);
        }

        public bool IsMatch(string name) => FindMask(name);
    }
}
