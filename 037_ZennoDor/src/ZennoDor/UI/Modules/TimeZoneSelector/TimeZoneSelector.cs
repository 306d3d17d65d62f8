/*
 * Adds a settings page to the time zone selector module. It only provides option controls; server
 * log messages are ignored. A group-common settings request for a Trip element gets one options
 * sheet, and any other request gets null.
 */
#region usings

using System;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.TimeZoneSelector;

#endregion

namespace ZennoDor.UI.Modules.TimeZoneSelector
{
    public sealed class TimeZoneSelector :
        ZennoDor.Modules.TimeZoneSelector.TimeZoneSelector,
        GarraTix.UI.IAutoGRAPHModule
    {
        public TimeZoneSelector()
        {
        }

        /// <summary>
        /// Explicit interface implementation, callable only through IAutoGRAPHModule, with an empty
        /// body, so incoming server logs have no effect.
        /// </summary>
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider,
                GarraTix.UI.ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
        {
        }

        public ModuleControl[] GetModuleControls(
                GarraTix.UI.IZennoDor shellProvider,
                SettingsType type,
                ElementType element,
                ModuleControlsFlags flags,
                object modComSettingsObject,
                object modIndSettingsObject,
                object grpComSettingsObject,
                object elmComSettingsObject
            )
        {
            if (type == SettingsType.GroupCommon)
            {
                if (element
                    == ElementType.Trip
                )
                {
                    // Each call builds a new sheet, so callers never share one control instance.
                    return new[]
                    {
                        new TimeZoneSelectorGrpComOptSheet()
                    };
                }

                // Returns null rather than an empty array, so callers must check for null.
                return null;
            }

            return null;
        }
    }
}
