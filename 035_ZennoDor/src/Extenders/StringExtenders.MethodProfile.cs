using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoDor.Extenders
{
    public static partial class StringExtenders
    {
        /// <summary>
        /// The items of a downloaded device's profile record (written from the properties registry's import): its
        /// measurement methods stand separated by commas or semicolons; its tare algorithms (tare set), which hold
        /// commas themselves, by semicolons or lines. The items are trimmed; empty ones are left out.
        /// </summary>
        public static List<string> ParseMethodProfile(string value, bool tare)
        {
            if (string.IsNullOrWhiteSpace(value))
                return new List<string>();
            char[] separators = tare ? new[] { ';', '\r', '\n' } : new[] { ',', ';' };
            return value.Split(separators, StringSplitOptions.RemoveEmptyEntries).Select(item => item.Trim()).Where(item => item.Length > 0).ToList();
        }
    }
}
