namespace AutoGraphReports.UI
{
    /// <summary>
    /// The names the reports panel hands a template (its parameters and the assemblies its script needs),
    /// in no file: the start and end are the parameters the other panels set by name; the user folder and
    /// debug parameters and the two assemblies are the hidden strings the scheduled report uses for them.
    /// </summary>
    internal static class Crs
    {
        internal static readonly string i_UserName = ResourceStrings.LookupString(22345);
        internal static readonly string i_PrintDebug = ResourceStrings.LookupString(22389);
        internal const string i_DateSalesSetStarts = "StartDateTime";
        internal const string i_ExchangeDate = "EndDateTime";
        internal static readonly string fr_Scripts = ResourceStrings.LookupString(25017);
        internal static readonly string fr_Agreports = ResourceStrings.LookupString(25001);
    }

    /// <summary>The panel's log texts (a resource class in no file): each holds its own key.</summary>
    internal static class Resource1
    {
        internal const string str_Exception = "str_Exception";
        internal const string e_AGCALC_SETTINGS_PANEL_KEY_DOWN = "e_AGCALC_SETTINGS_PANEL_KEY_DOWN";
    }
}
