using System.Collections.Generic;

namespace DBLayer
{
    /// <summary>
    /// An app's settings, stored as JSON in App.Settings: its named values (passed to the app's template) and whether the
    /// page includes the font and the map providers.
    /// </summary>
    public class AppSettings
    {
        public Dictionary<string, string> Items { get; set; }
        public bool IncludeFont { get; set; }
        public bool IncludeMapProviders { get; set; }
    }
}
