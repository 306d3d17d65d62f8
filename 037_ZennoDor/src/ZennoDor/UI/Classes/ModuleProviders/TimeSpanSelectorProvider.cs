using GarraTix;

namespace ZennoDor.UI.Classes.ModuleProviders
{
    public class TimeSpanSelectorProvider : ZennoDor.Classes.ModuleProviders.ModuleProvider, GarraTix.UI.ModuleProviders.ITimeSpanSelectorProvider
    {
        internal TimeSpanSelectorProvider(ShellProvider shell, InstalledModule installedModule) : base(shell, installedModule)
        {
        }
        /// <summary>
        /// wird aufgerufen, wenn sich Einstellungen an der Schnittstelle ITimeSpanSelector innerhalb 
        /// der Applikation geändert haben. Sollten sich die Einstellungen auf dem Parameter SourceChangeType 
        /// beziehen, kann in Abhängigkeit von den vorliegenden Einstellungen ein Neuaufruf der Schnittstelle 
        /// erfolgen.
        /// </summary>
        /// <param name="changeType">bei neuen Einstellungen aufzurufendes SourceChangeType</param> 
        /// <seealso cref="GarraTix.SourceChangeType"/>
        public void InvalidSources(GarraTix.SourceChangeType changeType)
        {
            // The whole notification loop runs inside InCrossWorking, tagged with
            // ITimeSpanSelector.
            this.Shell.InCrossWorking(() =>
            {
                foreach (InstalledModule mod in InstalledModule.GetLinkedModules(typeof(ITimeSpanSelector)))
                {
                    // Linked modules that are not ITripsSelector are skipped without notice. Each
                    // receiver gets a shell provider built for its own module, plus this module's
                    // GUID as the sender.
                    if (mod.Module is ITripsSelector timeSpanSelectorModule)
                        timeSpanSelectorModule.InvalidSources(mod.CreateShellProvider(this.Shell), changeType, InstalledModule.GUID);
                }
            }, typeof(ITimeSpanSelector));
        }
    }
}
