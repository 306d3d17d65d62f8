/*
 * Accepts source-change notifications for implement selectors together with the sender's guid.
 */
namespace GarraTix.UI.ModuleProviders
{
	public interface IImplementSelectorProvider
	{
		void InvalidSources(SourceChangeType changeType, System.Guid senderGuid);
	}
}
