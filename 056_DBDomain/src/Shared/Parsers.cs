using System;
using System.Globalization;
using System.Linq;

namespace Shared
{
    /// <summary>
    /// Parsing of values that come as text from clients and settings.
    /// </summary>
    public static class Parsers
    {
        /// <summary>
        /// A date and time written in the invariant culture (e.g. ISO "2020-01-31T10:00"), given the
        /// kind; the clock time is kept as written unless adjustToUniversal converts a time that
        /// names its zone to UTC. Text that is not a date throws FormatException.
        /// </summary>
        public static DateTime parseDT(string value, DateTimeKind kind = DateTimeKind.Unspecified, bool adjustToUniversal = false)
        {
            var styles = adjustToUniversal ? DateTimeStyles.AdjustToUniversal : DateTimeStyles.RoundtripKind;
            return DateTime.SpecifyKind(DateTime.Parse(value, CultureInfo.InvariantCulture, styles), kind);
        }

        /// <summary>
        /// The non-empty, trimmed items of a separated list; null for empty text.
        /// </summary>
        public static string[] ParseStrings(this string value, char separator = ',')
        {
            if (string.IsNullOrWhiteSpace(value)) return null;
            return value.Split(separator).Select(p => p.Trim()).Where(p => p.Length > 0).ToArray();
        }

        /// <summary>
        /// The integer items of a separated list (066's report schedule recipients, the last positions' devices); items
        /// that are no integer are left out, empty text gives none.
        /// </summary>
        public static int[] ParseInts(this string value, char separator = ',')
        {
            return (ParseStrings(value, separator) ?? new string[0])
                .Select(p => int.TryParse(p, NumberStyles.Integer, CultureInfo.InvariantCulture, out var n) ? (int?)n : null)
                .Where(p => p.HasValue).Select(p => p.Value).ToArray();
        }
    }
}
