/*
 * Exposes the time zone selector to the shell as a module by adding the UI module interfaces to
 * its base class. The only settings page it offers is the group options sheet, for administrator
 * settings on the system element.
 */
using System;
using GarraTix;
using GarraTix.UI;
using BrariNo;
using ZennoDor.Modules.TimeZoneSelector;

namespace ZennoDor.UI.Modules.TimeZoneSelector
{
    public sealed class TimeZoneSelector : ZennoDor.Modules.TimeZoneSelector.TimeZoneSelector, GarraTix.UI.IAutoGRAPHModule, GarraTix.IAutoGRAPHModule
    {
        /// <summary>
        /// Left empty, so server log entries passed to this module have no effect.
        /// </summary>
        void GarraTix.UI.IAutoGRAPHModule.ServerLog          (GarraTix.UI.IZennoDor aGConnection, GarraTix.ServerLog    log,           HostSetting hostSetting, Guid rqId) { }
        public ModuleControl[] GetModuleControls (GarraTix.UI.IZennoDor shellProvider, SettingsType type, ElementType element,
                                                  ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject,
                                                  object grpComSettingsObject, object elmComSettingsObject)
        {
            switch (type)
            {
                // Any other element under administrator settings gets null, the same as every
                // other settings type.
                case SettingsType.Administrator: return (element == ElementType.System) ? new[] { new TimeZoneSelectorGrpComOptSheet() }
                                                                                        : null;
                default:                        return null;
            }
        }
    }
}
