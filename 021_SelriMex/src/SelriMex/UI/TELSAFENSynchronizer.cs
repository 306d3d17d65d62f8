using System;
using GarraTix;
using GarraTix.UI;
using SelriMex.Settings;

namespace SelriMex.UI
{
    /// <summary>
    /// The synchronizer module of the program: its module settings (the options window's CommonSettings) get the connection sheet
    /// and the import sheet, both bound to the module's ModComSettings.
    /// </summary>
    public class TELSAFENSynchronizer : SelriMex.TELSAFENSynchronizer, GarraTix.UI.IAutoGRAPHModule
    {
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags,
            object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            if (type == SettingsType.CommonSettings && element == ElementType.Global)
                return new ModuleControl[] { new ModComConnectionSheet(), new ModComImportSheet() };
            return null;
        }

        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
        {
        }
    }
}
