using System;
using System.Collections.Generic;

namespace ZennoDor.Modules.SettingsLogger
{
    /// <summary>
    /// A module that keeps the log of the elements' settings changes (<see cref="SettingsLog"/>); the group option sheet
    /// lists the dates of an element's changes and shows the changes made at one of them.
    /// </summary>
    public interface ISettingsLogger
    {
        /// <summary>The times at which the element's settings of the type were changed through the module.</summary>
        IEnumerable<DateTime> GetSettingsChangesDates(Guid elementGuid, string settingsType, string moduleName);

        /// <summary>The changes of the element's settings of the type made through the module at that time.</summary>
        IEnumerable<SettingsLog> GetSettingsChangesHistory(Guid elementGuid, string settingsType, string moduleName, DateTime changesTime);
    }
}
