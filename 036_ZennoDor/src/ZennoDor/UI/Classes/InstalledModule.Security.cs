using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.Classes;

namespace ZennoDor.UI.Classes
{
    public sealed partial class InstalledModule
    {
        /// <summary>
        /// The module's security levels (per role, element type and sheet) for one kind of settings.
        /// </summary>
        public SortedDictionary<SettingsSheetInfo, SecurityLevel> GetSecurityLevels(SettingsType settingsType)
        {
            var result = new SortedDictionary<SettingsSheetInfo, SecurityLevel>();
            if (SecurityLevels != null)
                foreach (var pair in SecurityLevels.Where(pair => pair.Key.settingsType == settingsType))
                    result[pair.Key] = pair.Value;
            return result;
        }
    }

    internal static class SecurityLevelsExtenders
    {
        /// <summary>
        /// The lowest level that the given roles hold for a sheet; a sheet none of them is restricted on is fully accessible.
        /// </summary>
        public static SecurityLevel GetMinimumSecurityLevel(this SortedDictionary<SettingsSheetInfo, SecurityLevel> levels,
            string[] roles, ElementType elementType, SettingsType settingsType, string sheetName)
        {
            var held = levels.Where(pair => roles.Contains(pair.Key.role) && pair.Key.elementType == elementType
                    && pair.Key.settingsType == settingsType && pair.Key.sheetName == sheetName && pair.Value != SecurityLevel.None)
                .Select(pair => pair.Value).ToList();
            return held.Count == 0 ? SecurityLevel.FullAccess : held.Min();
        }
    }
}
