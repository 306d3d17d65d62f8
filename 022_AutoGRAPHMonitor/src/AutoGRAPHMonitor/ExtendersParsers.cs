using System;
using System.Globalization;

namespace AutoGRAPHMonitor
{
    /// <summary>
    /// A rule's stored value read back (071's rule settings, 066's rule views and editor).
    /// </summary>
    public static class ExtendersParsers
    {
        /// <summary>
        /// A rule's value as its stored type (invariant culture); without a type, the text itself.
        /// </summary>
        public static object ParseObject(string value, Type type)
        {
            if (type == null || type == typeof(string))
                return value;
            if (type == typeof(TimeSpan))
                return TimeSpan.Parse(value, CultureInfo.InvariantCulture);
            if (type == typeof(Guid))
                return Guid.Parse(value);
            if (type.IsEnum)
                return Enum.Parse(type, value);
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>A stored date and time (invariant culture).</summary>
        public static DateTime ParseDateTime(string value) => DateTime.Parse(value, CultureInfo.InvariantCulture);

        /// <summary>A stored time span, e.g. a time of day "08:30" (invariant culture).</summary>
        public static TimeSpan ParseTimeSpan(string value) => TimeSpan.Parse(value, CultureInfo.InvariantCulture);
    }
}
