/*
 * Builds the lookup from tree nodes to server device items and shares the list of server loaders.
 * GetServersFromNodes wraps each DataInfo and DevIndInfo node in a GSFN_IntermediateItem and drops
 * items with no input endpoint. It then indexes the device items twice, once by endpoint and once
 * by editable address, with DataInfo groups taking precedence over DevIndInfo groups. The Loaders
 * list is both the data and the lock object for the two IServerInfo loader methods. The class also
 * carries translatable UI strings and the fixed table of request periods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.OnlineDeviceProvider;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider : ZennoDor.Modules.OnlineDeviceProvider.OnlineDeviceProvider, GarraTix.IDeviceProvider, GarraTix.IAutoGRAPHModule, GarraTix.UI.IDeviceProvider, GarraTix.UI.IAutoGRAPHModule, GarraTix.UI.IServerInfo
    {
        public OnlineDeviceProvider()
        {
        }

        /// <summary>
        /// Result example: two DataInfo nodes on the same endpoint form one key with two items, and
        /// a DevIndInfo node on that endpoint is then ignored; a DevIndInfo node on a new endpoint
        /// adds its own key.
        /// </summary>
        GetServersFromNodesResult GarraTix.UI.IServerInfo.GetServersFromNodes(IEnumerable<GroupOrElementInfo> nodes, GetModuleSettings settingsGetter)
        {
            // Endpoints are grouped with this comparer, so endpoints it counts as equal land in
            // one group.
            var equalityComparer = new HostEndPointEqualityComparer();
            // A null getter falls back to the shell's own settings, which needs Shell to implement
            // GarraTix.IZennoDor or the cast throws.
            if (settingsGetter == null)
                settingsGetter = ((GarraTix.IZennoDor)Shell).GetMySettings;
            // DataInfo items read sort and source settings, while DevIndInfo items read only the
            // DevInd settings below.
            IAutoGRAPHSettings[] settings = { new ZennoDor.Modules.OnlineDeviceProvider.DataSortSettings(), new ZennoDor.Modules.OnlineDeviceProvider.DataSourceSettings() };
            IAutoGRAPHSettings[] viewSettings = { new ZennoDor.Modules.OnlineDeviceProvider.DevIndSettings() };

            // The query is deferred and is enumerated twice below, so each GSFN_IntermediateItem
            // is constructed once per enumeration. Items whose InputEndpoint is null reach neither
            // dictionary, even when they have an address.
            IEnumerable<GSFN_IntermediateItem> dataservers =
                from n in nodes
                where (n is DataInfo)
                select new GSFN_IntermediateItem((DataInfo)n, settingsGetter, settings) into nnn
                where nnn.InputEndpoint != null
                select nnn;

            IEnumerable<GSFN_IntermediateItem> devindservers =
                from n in nodes
                where (n is DevIndInfo)
                select new GSFN_IntermediateItem((DevIndInfo)n, settingsGetter, viewSettings) into nnn
                where nnn.InputEndpoint != null
                select nnn;

            Dictionary<ZennoDor.Modules.OnlineDeviceProvider.HostEndPoint, ZennoDor.Modules.OnlineDeviceProvider.ServerDeviceItem[]> serversbyhost = dataservers
                .Where(server => server.InputEndpoint != null)
                .GroupBy(server => server.InputEndpoint, equalityComparer)
                .ToDictionary(k => k.Key, m => m.Select(item => item.DeviceItem).ToArray());

            foreach (KeyValuePair<ZennoDor.Modules.OnlineDeviceProvider.HostEndPoint, ZennoDor.Modules.OnlineDeviceProvider.ServerDeviceItem[]> group in devindservers
                         .Where(server => server.InputEndpoint != null)
                         .GroupBy(server => server.InputEndpoint, equalityComparer)
                         .ToDictionary(k => k.Key, m => m.Select(item => item.DeviceItem).ToArray()))
            {
                // An endpoint already taken by DataInfo items keeps them, and the DevIndInfo group
                // for it is discarded.
                if (!serversbyhost.ContainsKey(group.Key))
                    serversbyhost.Add(group.Key, group.Value);
            }

            // Addresses are matched as exact strings, and items with a null or empty
            // EditableAddress are left out of this index only.
            Dictionary<string, ZennoDor.Modules.OnlineDeviceProvider.ServerDeviceItem[]> serversbyname = dataservers
                .Where(server => !string.IsNullOrEmpty(server.EditableAddress))
                .GroupBy(server => server.EditableAddress)
                .ToDictionary(k => k.Key, m => m.Select(item => item.DeviceItem).ToArray());

            foreach (KeyValuePair<string, ZennoDor.Modules.OnlineDeviceProvider.ServerDeviceItem[]> group in devindservers
                         .Where(server => !string.IsNullOrEmpty(server.EditableAddress))
                         .GroupBy(server => server.EditableAddress)
                         .ToDictionary(k => k.Key, m => m.Select(item => item.DeviceItem).ToArray()))
            {
                // As with endpoints, a DataInfo address group wins over a DevIndInfo group with
                // the same address.
                if (!serversbyname.ContainsKey(group.Key))
                    serversbyname.Add(group.Key, group.Value);
            }

            return new GetServersFromNodesResult(serversbyhost, serversbyname);
        }

        /// <summary>
        /// Turns a list into one endpoint with fallbacks. For [A, B, C] it returns A with Secondary
        /// set to [B, C], changing the element held in the array. An empty array gives null.
        /// </summary>
        private HostEndPoint CollectIPsBeforeFirst(HostEndPoint[] e)
        {
            if (e.Any() == false)
                return null;
            HostEndPoint ret = e[0];
            ret.Secondary = e.Skip(1).ToArray();
            return ret;
        }

        #region IServerInfo Members

        /// <summary>
        /// Used as its own lock by GetServers and GetLoaders.
        /// </summary>
        internal readonly List<IServerLoader> Loaders = new List<IServerLoader>();

        IEnumerable<HostSetting> GarraTix.UI.IServerInfo.GetServers()
        {
            lock (Loaders)
            {
                // Copies the hosts into a new array while the lock is held and skips loaders with
                // no host.
                return (from s in Loaders select s.Host).Where(s => s != null).ToArray();
            }
        }

        IEnumerable<IServerLoader> GarraTix.UI.IServerInfo.GetLoaders()
        {
            lock (Loaders)
            {
                // Returns the list itself rather than a copy, so the lock covers only obtaining
                // the reference.
                return Loaders;
            }
        }
        #endregion

        /// <summary>
        /// Strings used in the UI; str_ResponseTry takes one format argument and str_VersionKnown
        /// takes four.
        /// </summary>
        [Translatable]
        public String str_Name = "Device Server";
        [Translatable]
        public String str_Request = "Request";
        [Translatable]
        public String str_RequestShort = "Req.";
        [Translatable]
        public String str_Response = "Response";
        [Translatable]
        public String str_NoNewData = "No new data";
        [Translatable]
        public String str_Receiving = "Receiving";
        [Translatable]
        public String str_ResponseTry = "Response ({0}), trying";
        [Translatable]
        public String str_NoDataDir = "'Search' folder not found";
        [Translatable]
        public String str_Error = "Error";
        [Translatable]
        public String str_Offline = "Offline";
        [Translatable]
        public String str_Disabled = "Disabled";
        [Translatable]
        public String str_ConnectionError = "Server connection client error";
        [Translatable]
        public String str_Stopped = "Stopped";
        [Translatable]
        public String str_RoleName = "Role";
        [Translatable]
        public String str_RoleNotSet = "Operator Role";
        [Translatable]
        public String str_Auth = "Auth";

        [Translatable]
        public String str_VersionKnown = "Ver. {0}.{1}.{2}.{3}";
        [Translatable]
        public String str_VersionUnknown = "Unknown";

        [Translatable]
        public String str_WaitingAndContinue = "waiting to establish connection...";
        [Translatable]
        public String str_InvalidFile = "Invalid firmware version file";
        [Translatable]
        public String str_MB = "MB";
        [Translatable]
        public String str_DEVICES_ARE_LOCKED = "DEVICES ARE LOCKED";
        [Translatable]
        public String str_NoAvailableDevices = "No available devices";

        /// <summary>
        /// Thirteen fixed values in ascending order, from 0 to 3600.
        /// </summary>
        internal static readonly int[] RequestPeriods = {
            0, 5, 10, 20, 30, 60, 120, 180, 300, 600, 1200, 1800, 3600
        };

        private void HandleFWUpdate1()
        {
            // Marks network-device sources as changed on the shell's device provider.
            Shell.DevicesProvider.InvalidSources(SourceChangeType.NetDevice);
        }

        private readonly ISCAccessInfo ScAccessInfo = new UnauthenticatedAccessInfo();
        private readonly Dictionary<int, bool> DeviceVisibility = new Dictionary<int, bool>();
        private readonly Dictionary<HostEndPoint, ServerAuthenticateResult> AuthResults = new Dictionary<HostEndPoint, ServerAuthenticateResult>();

        private void RefreshServersFromState(object o)
        {
            // The state object must be a GroupOrElementInfo array; any other type throws
            // InvalidCastException.
            RefreshServers((GroupOrElementInfo[]) o);
        }

        private void RefreshServersCallback(object o)
        {
            // Same cast as RefreshServersFromState, for use as a callback.
            RefreshServers((GroupOrElementInfo[]) o);
        }
    }
}
