/*
 * Accepts source-change notifications for driver selectors together with the sender's guid.
 */
namespace GarraTix.UI.ModuleProviders
{
    public interface IDriverSelectorProvider
    {
        void InvalidSources(SourceChangeType changeType, System.Guid senderGuid);
    }
}
