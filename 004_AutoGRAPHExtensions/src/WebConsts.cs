using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPH.Extensions
{
    /// <summary>
    /// Constants of the server side: its version (this assembly's) as numbers and as text, and the tile maps
    /// it offers (map id to name; none are configured in this build).
    /// </summary>
    public static class WebConsts
    {
        public static readonly int[] CurrentVersion = versionOf(typeof(WebConsts).Assembly.GetName().Version);

        public static readonly string CurrentVersionText = string.Join(".", CurrentVersion);

        public static readonly Dictionary<string, string> MAP_NAMES = new Dictionary<string, string>();

        /// <summary>The sound files the web client may play (066's GetSoundFiles lists them by extension, lower case).</summary>
        public static readonly string[] SOUND_ALLOWED_EXT = { ".wav", ".mp3", ".ogg" };

        /// <summary>
        /// The interface themes a user may choose (066's user editor lists them), by name: the one a user is given by
        /// default (the Users' InterfaceTheme column's default).
        /// </summary>
        public static readonly Dictionary<string, DBLayer.Interfaces.ThemeItem> AllowedThemes = new Dictionary<string, DBLayer.Interfaces.ThemeItem>
        {
            ["default"] = new DBLayer.Interfaces.ThemeItem("default"),
        };

        /// <summary>The reports built into the server, listed before the report files; none ship with the code.</summary>
        public static readonly DBLayer.Interfaces.ReportFileItem[] PredefinedReports = new DBLayer.Interfaces.ReportFileItem[0];

        /// <summary>
        /// The languages the web pages are offered in (066's report schedule editor lists the active ones): those whose
        /// localization the Localizer loaded, by locale, with their own names.
        /// </summary>
        public static Dictionary<string, WebLanguage> KnownLangs =>
            Localizer.AvailableLocales().Distinct(System.StringComparer.OrdinalIgnoreCase)
                .ToDictionary(p => p.ToLower(), p => new WebLanguage(p, true));

        /// <summary>The languages by two-letter culture and name (066's rule editor lists them after the default one).</summary>
        public static Shared.NameItemString[] LangNames => KnownLangs.Values.Where(p => p.Active)
            .Select(p => new Shared.NameItemString(p.TwoLetterISOCulture, p.Name)).ToArray();

        /// <summary>The notification channels an organisation may enable (066's organisation editor), by bit and name.</summary>
        public static GarraTix.Classes.NameItem[] NotifyChannels => enumItems<DBLayer.NotifyType>(p => p != DBLayer.NotifyType.None);

        /// <summary>The organisation's switches (066's organisation editor), by bit and name.</summary>
        public static GarraTix.Classes.NameItem[] Flags => enumItems<DBLayer.BCFlags>(p => true);

        /// <summary>The values of an enumeration that are not obsolete, each once, under its first name.</summary>
        private static GarraTix.Classes.NameItem[] enumItems<T>(System.Func<T, bool> filter) where T : struct =>
            typeof(T).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
                .Where(p => !p.IsDefined(typeof(System.ObsoleteAttribute), false))
                .Select(p => (T)p.GetValue(null)).Where(filter).Distinct()
                .Select(p => new GarraTix.Classes.NameItem(System.Convert.ToInt32(p), p.ToString())).ToArray();

        private static int[] versionOf(System.Version v) => new[] { v.Major, v.Minor, v.Build, v.Revision }.Select(p => System.Math.Max(p, 0)).ToArray();
    }

    /// <summary>
    /// A language of the web pages: its two-letter culture and its name in that language.
    /// </summary>
    public class WebLanguage
    {
        public string TwoLetterISOCulture { get; }
        public string Name { get; }
        public bool Active { get; }

        public WebLanguage(string twoLetterISOCulture, bool active)
        {
            TwoLetterISOCulture = twoLetterISOCulture;
            Active = active;
            try
            {
                Name = System.Globalization.CultureInfo.GetCultureInfo(twoLetterISOCulture).NativeName;
            }
            catch (System.Globalization.CultureNotFoundException)
            {
                Name = twoLetterISOCulture;
            }
        }
    }
}
