using System.Collections.Generic;

namespace DBLayer.Interfaces
{
    public interface IUserSettings
    {
        /// <summary>
        /// Get the value as a string
        /// </summary>
        string Get(SettingType stype, int idorg, string defValue);

        /// <summary>
        /// Get the value as an integer
        /// </summary>
        int Get(SettingType stype, int idorg, int defValue);

        /// <summary>
        /// These overloads take no organization id; the type of the default value picks whether the
        /// result is text or a number.
        /// </summary>
        int Get(SettingType type, int defaultValue);
        string Get(SettingType type, string defaultValue);
        void Set(SettingType type, int newValue);
        void Set(SettingType type, string newValue);
        /// <summary>
        /// Values come back as text, keyed by setting type, whatever type each setting has.
        /// </summary>
        Dictionary<SettingType, string> GetOrganizationSetting(int orgId);
    }
}
