/*
 * Lets a module report changed sources: InvalidSources passes this module's name and the change
 * type to worker.TimeSpanSelectors, wrapped in PerformActionWithModules with
 * typeof(ITimeSpanSelector).
 */
using GarraTix;
using GarraTix.ModuleProviders;

namespace ZennoDor
{
    public class TimeSpanSelectorProvider : ModuleProvider, ITimeSpanSelectorProvider
    {
        #region Constructors
        internal TimeSpanSelectorProvider(ax axis, InstalledModule module) : base(axis, module) { }
        #endregion

        #region Methods

        public void InvalidSources(SourceChangeType changeType) =>
            worker.PerformActionWithModules(() => worker.TimeSpanSelectors.InvalidSources(this.module.ModuleInfo.Name, changeType), typeof(ITimeSpanSelector));
        #endregion
    }
}
