/*
 * Immutable parameter bundle passed from the settings handlers to their internal steps and to
 * settings converters.
 */
using GarraTix;
using System;

namespace Map.Extensions.Settings
{
    public class ModifySettingParams
    {
        public readonly ElementType ElementType;
        public readonly Guid ElementUID; 
        public readonly SettingsType SettingType;
        /// <summary>
        /// ClearSettingsHandler passes the slot index it resolved; SetSettingsHandler passes -1 and
        /// resolves its own index from SettingClassName.
        /// </summary>
        public readonly int SettingsIndex;
        public readonly Guid ModuleUID;
        public readonly string SettingClassName;
        /// <summary>
        /// Null when clearing; when setting, the first string of the caller's data array.
        /// </summary>
        public readonly string SettingJSON;
        public readonly TimeZoneInfo TZInfo;
        public readonly ILocale Locale;

        public ModifySettingParams(Guid elementUID, SettingsType settingType, Guid moduleUID, ElementType elementType,
            string settingClassName, string settingJSON, TimeZoneInfo tzinfo, ILocale locale, int settingsIndex)
        {
            ElementUID = elementUID;
            ElementType = elementType;
            SettingJSON = settingJSON;
            ModuleUID = moduleUID;
            SettingType = settingType;
            SettingClassName = settingClassName;
            SettingsIndex = settingsIndex; 
            Locale = locale;
            TZInfo = tzinfo;
        }

    }
}
