/*
 * Accepts source-change notifications for geofence selectors together with the sender's guid.
 */
namespace GarraTix.UI.ModuleProviders
{
	public interface IGeofenceSelectorProvider
	{
		void InvalidSources(SourceChangeType changeType, System.Guid senderGuid);
	}
}
