using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.Classes;

namespace ZennoDor.UI
{
    /// <summary>
    /// Whether the option and element editors show a module's settings of the given kinds to the given roles: a sheet
    /// that none of the roles is restricted on is shown; a restricted one is shown unless every level the roles hold on
    /// it is None (a level of Deny still shows the page, read-only).
    /// </summary>
    internal static class SecurityLevelsVisibility
    {
        public static bool CheckVisibility(this SortedDictionary<SettingsSheetInfo, SecurityLevel> levels, IEnumerable<string> roles,
            ElementType elementType, params SettingsType[] settingsTypes)
        {
            if (levels == null)
                return true;
            var roleSet = new HashSet<string>(roles ?? Enumerable.Empty<string>());
            var held = levels.Where(pair => roleSet.Contains(pair.Key.role) && pair.Key.elementType == elementType
                    && settingsTypes.Contains(pair.Key.settingsType))
                .Select(pair => pair.Value).ToList();
            return held.Count == 0 || held.Any(level => level != SecurityLevel.None);
        }
    }
}
