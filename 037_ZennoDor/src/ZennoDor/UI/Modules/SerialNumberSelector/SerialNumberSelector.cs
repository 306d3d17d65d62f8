/*
 * Combines the non-UI serial number selector with the UI module interface, adding no UI behaviour:
 * its ServerLog does nothing and its GetModuleControls returns null.
 */
using ZennoDor.Modules.SerialNumberSelector;
using System;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.SerialNumberSelector
{
    public sealed class SerialNumberSelector : ZennoDor.Modules.SerialNumberSelector.SerialNumberSelector, GarraTix.UI.IAutoGRAPHModule
    {
        /// <summary>
        /// Explicit interface implementation with an empty body, so the log request is dropped and
        /// no arguments are read.
        /// </summary>
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, GarraTix.UI.ServerLog type, GarraTix.HostSetting settingsHost, Guid shellSelector)
        {

        }

        public GarraTix.UI.ModuleControl[] GetModuleControls(
           GarraTix.UI.IZennoDor shellProvider, GarraTix.SettingsType type,
           GarraTix.ElementType element, GarraTix.UI.ModuleControlsFlags flags,
           object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject,
           object elmComSettingsObject)
        {
            // Null rather than an empty array, so callers see no controls at all.
            return null;
        }               
    }
}
