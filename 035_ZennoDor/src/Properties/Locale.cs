namespace ZennoDor.Properties
{
    // The localized tags the designer's parameters are named and written with: each returns the placeholder made
    // from its name, as Strings does.
    internal static class Locale
    {
        public static string deviceParameterNameWarningAndCriticalTag => Strings.Get(nameof(deviceParameterNameWarningAndCriticalTag));
        public static string deviceParameterNameShortMinTag => Strings.Get(nameof(deviceParameterNameShortMinTag));
        public static string deviceParameterNameShortMaxTag => Strings.Get(nameof(deviceParameterNameShortMaxTag));
        public static string deviceParameterNameMiddleTag => Strings.Get(nameof(deviceParameterNameMiddleTag));
        public static string deviceParameterNameFirstTag => Strings.Get(nameof(deviceParameterNameFirstTag));
        public static string deviceParameterNameLastTag => Strings.Get(nameof(deviceParameterNameLastTag));
        public static string deviceParameterNameShortDiffTag => Strings.Get(nameof(deviceParameterNameShortDiffTag));
        public static string deviceParameterNameRangeTag => Strings.Get(nameof(deviceParameterNameRangeTag));
        public static string deviceParameterMinimumTag => Strings.Get(nameof(deviceParameterMinimumTag));
        public static string deviceParameterMaximumTag => Strings.Get(nameof(deviceParameterMaximumTag));
        public static string deviceParameterMiddleTag => Strings.Get(nameof(deviceParameterMiddleTag));
        public static string deviceParameterFirstTag => Strings.Get(nameof(deviceParameterFirstTag));
        public static string deviceParameterLastTag => Strings.Get(nameof(deviceParameterLastTag));
    }
}
