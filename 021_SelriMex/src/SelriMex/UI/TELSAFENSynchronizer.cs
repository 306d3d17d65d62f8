using System;
using GarraTix;
using GarraTix.UI;
using SelriMex.Settings;

namespace SelriMex.UI
{
    /// <summary>
    /// The synchronizer module of the program: its module settings (the options window's CommonSettings) get the connection sheet
    /// and the import sheet, both bound to the module's ModComSettings; its panel is the synchronizer's.
    /// </summary>
    public class TELSAFENSynchronizer : SelriMex.TELSAFENSynchronizer, GarraTix.UI.IAutoGRAPHModule
    {
        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags,
            object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            if (type == SettingsType.CommonSettings && element == ElementType.Global)
                return new ModuleControl[] { new ModComConnectionSheet(), new ModComImportSheet() };
            // The host asks a module's panels as its document (Panel): the synchronizer's log with its start and stop.
            if (type == SettingsType.Panel)
                return new ModuleControl[] { CreatePanel(shellProvider) };
            return null;
        }

        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor shellProvider, ServerLog serverLog, HostSetting hostSetting, Guid senderGuid)
        {
        }
    }
}
