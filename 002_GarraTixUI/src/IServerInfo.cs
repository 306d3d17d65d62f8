/*
 * Exposes configured host settings, server loaders, authentication results keyed by endpoint, and
 * a mapping from device tree nodes to their servers; the module-settings delegate is optional.
 */
using GarraTix.Classes;
using System.Collections.Generic;

namespace GarraTix.UI
{
    // интерфейс для получения информации о серверах
    public interface IServerInfo
	{
		IEnumerable<HostSetting> GetServers();

        IEnumerable<IServerLoader> GetLoaders();

        GetServersFromNodesResult GetServersFromNodes(
               IEnumerable<GroupOrElementInfo> deviceNodes,
               GetModuleSettings getMySettings = null);

        Dictionary<HostEndPoint, ServerAuthenticateResult> GetAuthenticateResults();
    }
}
