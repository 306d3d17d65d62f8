/*
 * Group update and refresh events both rebuild the server list from the node array carried in the
 * event payload, while invalidation asks the shell's device provider to drop every source.
 */
using ZennoDor.Modules.OnlineDeviceProvider;
using GarraTix;
using GarraTix.UI;
using System.Linq;
using ResolveResultDictionary = System.Collections.Generic.Dictionary<GarraTix.HostEndPoint, GarraTix.ServerAuthenticateResult>;
using ResolveResult = System.Collections.Generic.KeyValuePair<GarraTix.HostEndPoint, GarraTix.ServerAuthenticateResult>;
using IServerLoader = GarraTix.IServerLoader;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider : ZennoDor.Modules.OnlineDeviceProvider.OnlineDeviceProvider,
        GarraTix.IDeviceProvider, GarraTix.IAutoGRAPHModule,
        GarraTix.UI.IDeviceProvider, GarraTix.UI.IAutoGRAPHModule, GarraTix.UI.IServerInfo
    {
        /// <summary>
        /// The payload must be a GroupOrElementInfo array; any other type throws
        /// InvalidCastException, while null is passed on as null.
        /// </summary>
        void HandleGroupsUpdated(object e)
            => LoadServersFromNodes((GroupOrElementInfo[])e);

        void HandleGroupsRefreshed(object e)
            => LoadServersFromNodes((GroupOrElementInfo[])e);

        /// <summary>
        /// SourceChangeType.All invalidates every source kind at once.
        /// </summary>
        void InvalidateSources()
                => Shell.DevicesProvider.InvalidSources(SourceChangeType.All);
    }
}
