/*
 * Carries the stores read when a scheme is opened (scheme, security, desktop, desktop view and
 * five element stores) as settable properties. It also reports whether any security settings are
 * present.
 */
using System.Linq;

namespace ZennoDor
{
    public class SchemeOpeningResult
    {
        public SchemeStore SchemeStore { get; set; }
        public SecurityStore SecurityStore { get; set; }
        public DesktopStore DesktopStore { get; set; }
        public DesktopStore DesktopViewStore { get; set; }
        public ElementsStore DevicesStore { get; set; }
        public ElementsStore GeoFencesStore { get; set; }
        public ElementsStore DriversStore { get; set; }
        public ElementsStore ImplementsStore { get; set; }
        public ElementsStore TasksStore { get; set; }

        /// <summary>
        /// True when ModulesSettings or ClassesSettings has at least one entry. A null store or
        /// null collections count as having no settings.
        /// </summary>
        public bool AreThereSecuritySettings
        {
            get
            {
                SecurityStore sStore = SecurityStore;
                if (sStore != null)
                {
                    if (SecurityStore.ModulesSettings != null)
                    {
                        if (SecurityStore.ModulesSettings.Any())
                            return true;
                    }
                    if (SecurityStore.ClassesSettings != null)
                        return SecurityStore.ClassesSettings.Any();
                    return false;
                }
                return false;
            }
        }
    }
}
