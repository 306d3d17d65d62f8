/*
 * Holds one record of a settings change: the element and module it concerns, the Windows account
 * and server, when the change happened, the settings type and data, and whether the record has
 * been sent. GetCopy returns a new instance with every property assigned from this one.
 */
using System;
using GarraTix;

namespace ZennoDor.Modules.SettingsLogger
{
    public class SettingsLog
    {
        public SettingsLog()
        {
        }

        public Guid ElementGUID { get; set; }

        public string ModuleName { get; set; }

        public string WindowsAccount { get; set; }

        public DateTime ChangesTime { get; set; }

        public string SettingsType { get; set; }

        public string SettingsData { get; set; }

        public string ServerName { get; set; }

        public bool IsSent { get; set; }

        /// <summary>
        /// Copies property by property, so a property added to the class must also be assigned
        /// here, or copies will lose its value.
        /// </summary>
        public SettingsLog GetCopy()
        {
            var newOne = new SettingsLog();
            newOne.ElementGUID = ElementGUID;
            newOne.ModuleName = ModuleName;
            newOne.WindowsAccount = WindowsAccount;
            newOne.ChangesTime = ChangesTime;
            newOne.SettingsType = SettingsType;
            newOne.SettingsData = SettingsData;
            newOne.ServerName = ServerName;
            newOne.IsSent = IsSent;
            return newOne;
        }

    }
}
