/*
 * Forwards geofence source-invalidation notices, with change type and sender guid unchanged, to
 * the inherited `instance` inside the inherited tryCatch wrapper tagged with IGeoFenceSelector.
 */
using System;

using GarraTix;
using GarraTix.ModuleProviders;

namespace ZennoDor
{
    public class GeofenceSelectorProvider : ModuleProvider, IGeofenceSelectorProvider
    {
        internal GeofenceSelectorProvider(AGCoreProvider agCoreProvider, InstalledModule installedModule) :
            base(agCoreProvider, installedModule)
        {
        }

        public void InvalidSources(SourceChangeType changeType, Guid senderGuid)
        {
            tryCatch(() => { instance.InvalidSources(changeType, senderGuid); }, typeof(IGeoFenceSelector));
        }
    }
}
