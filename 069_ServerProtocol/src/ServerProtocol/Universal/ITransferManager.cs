/*
 * Declares the calls for reading and changing transfer servers by integer server id: listing them,
 * reading settings and devices, and setting settings or device lists or adding a server. One
 * GetTransferServerSettings overload takes several ids and returns a list.
 */
using System.Collections.Generic;

namespace ServerProtocol.Universal
{
	public interface ITransferManager
	{
		List<TransferServerInfo> GetTransferServers();
		TransferServerSettingsResponse GetTransferServerSettings(int serverId);
		List<TransferServerSettingsResponse> GetTransferServerSettings(IEnumerable<int> serverPelrimex);
		TransferDevicesResponse GetTransferDevices(int serverId);
		TransferServerResult SetTransferServerSettings(int serverId, ITransferServerSettings settings);
		TransferServerResult SetTransferServerDevices(int serverId, IEnumerable<int> devices);
		TransferServerResult AddTransferServer(TransferServerSettings settings);
	}
}
