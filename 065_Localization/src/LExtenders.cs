/*
 * Small helpers for the parsers and the store: turning an attribute string into a value, and
 * merging dictionaries without overwriting existing keys.
 */
using System.Linq;
using System.Diagnostics;
using System.Collections.Generic;

namespace Localization
{
    internal static class LExtenders
    {
        /// <summary>
        /// null gives 0, text that parses as an int gives that int boxed, and anything else stays a
        /// string; for example "12" gives 12 and "a1" gives "a1".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        internal static object getValue(this string value) => value == null ? 0 : (int.TryParse(value, out var i) ? i : value);

        /// <summary>
        /// Only keys missing from to are added, so existing entries always win. Each addition is
        /// traced when kind is set, and the return value is the number of entries added.
        /// </summary>
        internal static int merge<T>(this Dictionary<string, T> to, Dictionary<string, T> from, string kind = null)
        {
            int counter = 0;
            foreach (var p in from)
                if (!to.ContainsKey(p.Key))
                {
                    to.Add(p.Key, p.Value);
                    if (!string.IsNullOrEmpty(kind))
                        Trace.WriteLine(kind + "Add: " + p.Key, "L");

                    counter++;
                }
            return counter;
        }
    }
}
