/*
 * Manages transfer servers over a ServerAdapter, listing them, reading and writing their settings
 * and device lists, and adding new ones, each through a fixed path. The server list goes straight
 * to the adapter's Request with a null body. Every other call wraps its input in a request object,
 * sends it through SendListRequest and, for single-item calls, takes the first reply. Every call
 * passes false and a null event.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Universal;
namespace ServerClient
{
    // ReSharper disable once InconsistentNaming
    partial class TransferManager : ITransferManager
    {
        #region Consts
        // ReSharper disable InconsistentNaming

        internal const string ServerPathPrefix = "/server/";
        /// <summary>
        /// The only path sent through Request rather than SendListRequest.
        /// </summary>
        const string Path_GetTransferServers = "/server/get/transferserverlist";
        const string Path_GetTransferServerSettings = "/server/get/transferserversettings";
        const string Path_GetTransferServerDevices = "/server/get/transferserverdevices";
        const string Path_SetTransferServerSettings = "/server/set/transferserversettings";
        const string Path_SetTransferServerDevices = "/server/set/transferserverdevices";
        const string Path_AddTransferServer = "/server/add/transferserver";

        // ReSharper restore InconsistentNaming
        #endregion
        readonly ServerAdapter _manager;
        ///////////////////////////////////////////////////////////////////////
        public TransferManager(ServerAdapter srvManager)
        {
            // Null is not rejected here; GetTransferServers would then throw
            // NullReferenceException.
            _manager = srvManager;
        }
        ///////////////////////////////////////////////////////////////////////
        public List<TransferServerInfo> GetTransferServers()
        {
            // The reply is unwrapped to its Objects list.
            return _manager.Request<object, ServerListBase<TransferServerInfo>>(Path_GetTransferServers, null, false, null).Objects;
        }
        ///////////////////////////////////////////////////////////////////////
        public TransferServerSettingsResponse GetTransferServerSettings(int serverId)
        {
            var serverIdObj = new TransferServerId
            { Id = serverId };
            // First() throws InvalidOperationException when the reply list is empty, so one reply
            // per id is expected.
            return SendListRequest<TransferServerId, TransferServerSettingsResponse>(Path_GetTransferServerSettings,
                new[] { serverIdObj }, false, null).First();
        }
        ///////////////////////////////////////////////////////////////////////
        public List<TransferServerSettingsResponse> GetTransferServerSettings(IEnumerable<int> serverPelrimex)
        {
            // Pelrimex are wrapped lazily; the enumerable is enumerated when the request is built. An
            // empty input sends an empty list.
            return SendListRequest<TransferServerId, TransferServerSettingsResponse>(Path_GetTransferServerSettings,
                serverPelrimex.Select(e => new TransferServerId { Id = e }), false, null);
        }
        ///////////////////////////////////////////////////////////////////////
        public TransferDevicesResponse GetTransferDevices(int serverId)
        {
            var serverIdObj = new TransferServerId
            { Id = serverId };
            // Same single-id pattern as GetTransferServerSettings, sent to the devices path.
            return SendListRequest<TransferServerId, TransferDevicesResponse>(Path_GetTransferServerDevices,
                new[] { serverIdObj }, false, null).First();
        }
        ///////////////////////////////////////////////////////////////////////
        public TransferServerResult SetTransferServerSettings(int serverId,
            ITransferServerSettings settings)
        {
            // Only settings is checked; serverId takes any int.
            if (settings == null)
                throw new ArgumentNullException(Messages.GetString2(350));

            var requestObj = new TransferServerSettingsWithId(serverId, settings);
            return SendListRequest<TransferServerSettingsWithId, TransferServerResult>(Path_SetTransferServerSettings,
                new[] { requestObj }, false, null).First();
        }
        ///////////////////////////////////////////////////////////////////////
        public TransferServerResult SetTransferServerDevices(int serverId,
            IEnumerable<int> devices)
        {
            // devices is not null-checked here, unlike settings in SetTransferServerSettings.
            var requestObj = new TransferDevicesWithId(serverId, devices);
            return SendListRequest<TransferDevicesWithId, TransferServerResult>(Path_SetTransferServerDevices,
                new[] { requestObj }, false, null).First();
        }
        ///////////////////////////////////////////////////////////////////////
        public TransferServerResult AddTransferServer(TransferServerSettings settings)
        {
            // A new TransferServerSettings is built from the argument instead of sending the
            // argument itself; a null argument is handed to that constructor as is.
            var listObj = new TransferServerSettings(settings);
            return SendListRequest<TransferServerSettings, TransferServerResult>(Path_AddTransferServer,
                new[] { listObj }, false, null).First();
        }
    }
}
