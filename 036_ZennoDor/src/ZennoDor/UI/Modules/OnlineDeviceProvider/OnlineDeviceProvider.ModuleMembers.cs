/*
 * Connects the module to the host shell by stopping server loaders, refreshing the provider panel,
 * and reacting to settings changes by clearing panels and queuing a background rebuild from device
 * nodes. FireChanges stores the shell reference that UpdatePanelState, ReloadElementNodes and
 * ClearCanceledHostsList later read, so it has to run before them. ImportSettings turns key/value
 * device settings into remote-point data source settings and a device password. Close stops and
 * clears the loaders before it clears pending photo requests.
 */
using GarraTix;
using GarraTix.Extenders;

using ZennoDor.Modules.OnlineDeviceProvider;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;


namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider : global::ZennoDor.Modules.OnlineDeviceProvider.OnlineDeviceProvider, GarraTix.IDeviceProvider, GarraTix.IAutoGRAPHModule, GarraTix.UI.IDeviceProvider, GarraTix.UI.IAutoGRAPHModule, GarraTix.UI.IServerInfo
    {
        internal void StopAllLoaders(bool clearAfter)
        {
            // Subscribers get a snapshot array, so they see the loaders as they were even when
            // clearAfter empties the list right afterwards.
            if (beforeChanged != null)
                beforeChanged(ServerLoaders.ToArray());
            foreach (IServerLoader l in ServerLoaders)
                l.Stop(UpdatePanelState);
            if (clearAfter)
                ServerLoaders.Clear();
            // Sleep(0) gives the rest of this thread's time slice to other ready threads.
            Thread.Sleep(0);
        }

        internal void UpdatePanelState(IServerLoader l)
        {
            var panels = Shell.GetMyPanels();
            DataRequester view;
            // Only a first panel of type OnlineDeviceProviderPanel is used; otherwise a
            // DefaultDataRequester stands in, so UpdateState can still be called when no such
            // panel is open.
            if (panels != null && panels.Any() && panels[0] is OnlineDeviceProviderPanel panel)
                view = panel;
            else
                view = new DefaultDataRequester();
            view.UpdateState();
        }

        void IAutoGRAPHModule.FireChanges(IZennoDor s, SettingsType y, ElementType e, PrevSettingsDelegates pr, Guid sechash)
        {
            Shell = (GarraTix.UI.IZennoDor) s;
            var panels = ((GarraTix.UI.IZennoDor) s).GetMyPanels();
            DataRequester opc;
            if (panels != null && panels.Any() && panels[0] is OnlineDeviceProviderPanel panel)
                opc = panel;
            else
                opc = new DefaultDataRequester();
            // When the lookup yields null, a default ModComSettings supplies the view mode.
            ModComSettings comSettings = s.GetMySettings(SettingsType.ModuleCommon, ElementType.Server, Guid.Empty, InheritType.Default).To<ModComSettings>() ?? new ModComSettings();

            opc.Attach(this, (ViewMode)comSettings.viewMode);

            bool hasHosts;
            // The lock makes this read agree with other code that locks HostFlags.
            lock (HostFlags)
                hasHosts = HostFlags.Any();

            GroupOrElementInfo[] nodes = s.GetElementNodes(ElementType.Device, Guid.Empty, true);
            // For device changes to individual settings, properties, groups or elements, a rebuild
            // happens only when the nodes differ from the previous ones or no hosts are known yet;
            // it runs on the thread pool, and the early return skips the server refresh below.
            if (e == ElementType.Device && (y.HasFlag(SettingsType.DeviceIndividual) || y.HasFlag(SettingsType.DeviceProperties) || y.HasFlag(SettingsType.Groups) || y.HasFlag(SettingsType.Elements)))
            {
                if (ElementNodesChanged(pr.getMyPrevSettings, pr.getPrevElementNodes, nodes) || !hasHosts)
                {
                    opc.ClearPanels();
                    ThreadPool.QueueUserWorkItem(HandleGroupsUpdated, nodes);
                    return;
                }
            }

            // Beyond that, only module-individual changes on the server element cause a refresh,
            // and only when nodes were returned.
            if (e != ElementType.Server)
                return;
            if (!y.HasFlag(SettingsType.ModuleIndividual))
                return;
            if (nodes == null)
                return;
            opc.ClearPanels();
            ThreadPool.QueueUserWorkItem(HandleGroupsRefreshed, nodes);
        }

        internal void ReloadElementNodes()
        {
            LoadServersFromNodes(Shell.GetElementNodes(ElementType.Device, Guid.Empty, true));
        }

        public bool ClearCanceledHostsList()
        {
            bool result = false;
            var s = Shell.GetMySettings(SettingsType.ViewSettings, ElementType.Server, Guid.Empty, InheritType.Default).To<ModIndViewSettings>();
            if (s != null)
            {
                // The result is true only if the canceled list held entries before it was cleared;
                // it is false when the settings are missing.
                result = s.Canceled.Any();
                s.Canceled.Clear();
            }
            return result;
        }

        System.Collections.Generic.HashSet<Guid> IDeviceProvider.GetReceivingArray(IZennoDor s)
        {
            return null;
        }


        void IAutoGRAPHModule.ImportSettings(ElementType ty, string old, Dictionary<string, string> setts, object curSetts, object sets, ref object newSetsObject, ref object newSetsElement, ref object newSetts1, ref object newSetts2, int vers)
        {
            if (ty != ElementType.Device)
                return;
            // The import runs only when the old id equals the string form of the empty Guid.
            bool ok = old == Guid.Empty.ToString();
            if (!ok)
                return;
                // COAIP_IND and COAIP_PRIM each fall back to COAIP_ORIG when blank, so with both
                // blank the same address can be added twice.
                setts.TryGetValue("COAIP_IND", out string ip);
                bool x = string.IsNullOrWhiteSpace(ip);
                if (x)
                    setts.TryGetValue("COAIP_ORIG", out ip);

                string ip2;
                setts.TryGetValue("COAIP_PRIM", out ip2);
                if (string.IsNullOrWhiteSpace(ip2))
                    setts.TryGetValue("COAIP_ORIG", out ip2);

                List<HostEndPoint> hz = new List<HostEndPoint>();
                int i = ((ModIndSettings)((IAutoGRAPHSettings[])sets)[0]).initialPort;
                if(!string.IsNullOrWhiteSpace(ip))
                    if ((ip != "127.0.0.1") && (ip != "::1"))
                        hz.Add(new HostEndPoint(ip, i, ServerVersion.S1));
                if (!string.IsNullOrWhiteSpace(ip2))
                    if ((ip2 != "127.0.0.1") && (ip2 != "::1"))
                        hz.Add(new HostEndPoint(ip2, i, ServerVersion.S1));
                // When at least one endpoint remains, the second element settings slot is set to
                // the RemotePoint source with those endpoints.
                if (hz.Any())
                {
                    if (!(newSetsElement is IAutoGRAPHSettings) || ((IAutoGRAPHSettings[])newSetsElement).Length < 1)
                        newSetsElement = new IAutoGRAPHSettings[]
                        {
                        new DataSortSettings(), new DataSourceSettings()
                        };
                    ((DataSourceSettings) ((IAutoGRAPHSettings[]) newSetsElement)[1]).dataSource = DataSource.RemotePoint;
                    ((DataSourceSettings) ((IAutoGRAPHSettings[]) newSetsElement)[1]).remotePoints = hz.ToArray();
                }

                // The password is copied only when the MY_PASSWORD key is present.
                if (!setts.ContainsKey("MY_PASSWORD"))
                    return;
                if (!(newSetts2 is IAutoGRAPHSettings) || ((IAutoGRAPHSettings[])newSetts2).Length < 1)
                    newSetts2 = new IAutoGRAPHSettings[] {new DevIndSettings()};
                ((DevIndSettings) ((IAutoGRAPHSettings[]) newSetts2)[0]).password = setts["MY_PASSWORD"];
        }

        void IAutoGRAPHModule.ImportSettings(ElementType y, string oldGuid, Dictionary<string, Dictionary<string, ElementImportData>> setts, object curSetts, object sets, ref object newSetsObject, ref object newSetsElement, ref object newSetts1, ref object newSetts2, int v)
        {
        }

        void IAutoGRAPHModule.Close(IZennoDor s)
        {
            const bool clearAfter = true;
            // Loaders are stopped and cleared before the panel checks, so this happens even when
            // there are no panels.
            StopAllLoaders(clearAfter);
            var panels = ((GarraTix.UI.IZennoDor) s).GetMyPanels();
            if (panels == null)
                return;
            PhotoLoaderPanel plp = (panels.Length > 2) ? (panels[1] as PhotoLoaderPanel) : null;
            if (plp == null)
                return;
            plp.ClearRequests();
        }

        IEnumerable<IAutoGRAPHSettings> IAutoGRAPHModule.GetAffectCalculationSettings(IZennoDor s, Guid q)
        {
            return null;
        }
    }
}
