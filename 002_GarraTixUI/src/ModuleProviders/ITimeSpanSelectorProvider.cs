/*
 * Accepts source-change notifications for the time span selector, without a sender guid.
 */
namespace GarraTix.UI.ModuleProviders
{
    public interface ITimeSpanSelectorProvider
    {
        void InvalidSources(SourceChangeType changeType);
    }
}
