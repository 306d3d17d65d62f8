using GarraTix;
using GarraTix.UI;

namespace ZennoDor.UI.Modules.ProcessedAreaCalculation
{
    /// <summary>
    /// The processed-area module of the program (GlobalSettingsConstructor names it): 035's module, with its sheet of
    /// implements where its settings are (the application's portable settings).
    /// </summary>
    public sealed class ProcessedAreaCalculationModule : ZennoDor.Modules.ProcessedAreaCalculation.ProcessedAreaCalculationModule, GarraTix.UI.IAutoGRAPHModule
    {
        /// <summary>Server log messages are ignored by this module.</summary>
        void GarraTix.UI.IAutoGRAPHModule.ServerLog(GarraTix.UI.IZennoDor aGConnection, GarraTix.ServerLog log, HostSetting hostSetting, System.Guid rqId) { }

        public ModuleControl[] GetModuleControls(GarraTix.UI.IZennoDor shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags,
            object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            return type == SettingsType.Portable && element == ElementType.Application
                ? new ModuleControl[] { new ProcessedAreaCalculationGrpComOptSheet(shellProvider) }
                : null;
        }
    }
}
