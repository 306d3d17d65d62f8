/*
 * Forwards source-change notifications from a time-span selector module to its linked modules.
 * InvalidSources goes through the modules linked to ITimeSpanSelector inside Shell.InCrossWorking.
 * For each linked module that is an ITripsSelector, it passes on the change type and this module's
 * GUID.
 */
using System.Windows.Forms;
using GarraTix.UI.ModuleProviders;
using GarraTix;
using ZennoDor.Classes.ModuleProviders;
using BrariNo;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    public class TimeSpanSelectorProvider : ModuleProvider, ITimeSpanSelectorProvider
    {
        internal TimeSpanSelectorProvider(ShellProvider e, InstalledModule f) : base(e, f)
        {
        }

        #region ITimeSpanSelector implementation

        /// <summary>
        /// Метод вызывается, когда источники моделей были изменены
        /// </summary>
        /// <param name="changeType">Тип изменений</param>
        public void InvalidSources(SourceChangeType changeType)
        {
            Shell.InCrossWorking(() =>
                                 {
                                     foreach(InstalledModule item in InstalledModule.GetLinkedModules(typeof(ITimeSpanSelector)))
                                     {
                                         // Linked modules that are not an ITripsSelector get
                                         // nothing. Each recipient gets its own shell provider,
                                         // built from this provider's Shell.
                                         if(item.Module is ITripsSelector) ((ITripsSelector)item.Module).InvalidSources(item.CreateShellProvider(Shell), changeType, InstalledModule.GUID);
                                     }
                                 },
                                 typeof(ITimeSpanSelector));
        }
        #endregion
    }
}
