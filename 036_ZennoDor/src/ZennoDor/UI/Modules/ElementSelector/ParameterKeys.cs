namespace ZennoDor.UI.Modules.ElementSelector
{
    // The separator between a parameter's name and its added value in the online values' keys (GarraTix.Constants.Controls'
    // field separator), under the names the geofence and implement selectors read it by.
    internal static class VersionInfo
    {
        public const string PrOCurrentVersion = GarraTix.Constants.Controls.fieldSeparator;
    }

    internal static class word
    {
        public const string x = GarraTix.Constants.Controls.fieldSeparator;
    }
}
