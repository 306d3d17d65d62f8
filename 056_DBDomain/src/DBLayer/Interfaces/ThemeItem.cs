using System.Collections.Generic;
using System.Linq;

namespace DBLayer.Interfaces
{
    /// <summary>
    /// Describes a UI theme: name, logo, font, captions and layout flags.
    /// </summary>
    public class ThemeItem
    {
        public string ImageDirectory { get; set; } = "~/Content/images";
        private readonly Dictionary<string, string> logoCaption;

        public string Name { get; }
        public string Logo {
            get;
        }
        public string Font { get; }
        public string Caption { get; set; }
        public bool ShowLogoTop { get; }
        public string LogoUrl { get; }

        public bool CustomBar { get; set; }

        public string CustomBodyClass { get; set; }
        public ThemeCursor Cursor { get; set; }

        public ThemeItem(string name, string logo = "", Dictionary<string, string> logoCaption = null, string logoUrl = "", string font = "", bool showLogoTop = true)
        {
            Name = name;
            Logo = logo;
            // A null caption map becomes an empty map, so GetLogoCaption never sees null.
            this.logoCaption = logoCaption ?? new Dictionary<string, string>();
            Font = font;
            ShowLogoTop = showLogoTop;
            LogoUrl = logoUrl;
        }

        /// <summary>
        /// Looks up the lowercased locale, so keys must be lowercase to match. If it misses, it
        /// falls back to the first entry in enumeration order, and to "" when the map is empty. A
        /// null locale throws.
        /// </summary>
        public string GetLogoCaption(string locale)
        {
            return logoCaption.TryGetValue(locale.ToLower(), out var logo) ? logo : (logoCaption.FirstOrDefault().Value ?? "");
        }
    }
}
