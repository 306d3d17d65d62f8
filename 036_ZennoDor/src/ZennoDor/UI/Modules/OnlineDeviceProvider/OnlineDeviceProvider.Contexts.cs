using System;
using System.Collections.Generic;
using System.Linq;
using ZennoDor.Classes;
using ZennoDor.Modules.OnlineDeviceProvider;
using DataLoader;
using GarraTix;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider : ZennoDor.Modules.OnlineDeviceProvider.OnlineDeviceProvider
    {
#if ONLINE_PROVIDER_OTHER_LOGON // the closures of another version of the servers' log-on (its DataLoader/Error/Owner fields and
        // muw/muy in no file); LoadServersFromNodes logs on through CreateAccess and SyncServerDevices
        private sealed partial class DeviceLoadContext
        {
            internal GetDeviceListResult TryGetDeviceList()
            {
                try
                {
                    return DataLoader.GetDeviceList(null);
                }
                catch (Exception e)
                {
                    Error = e;
                    return null;
                }
            }

            internal Dictionary<string, UserAttributeValue> GetAttributeValues()
            {
                try
                {
                    return DataLoader.GetAttrValues(Owner.nbn,
                        new string[] { global::ResourceStrings.DecryptString("", 59296) });
                }
                catch (Exception ex) { GlobalSettings.LogWarn("Attribute PC run failed: " + ex.Message, ex); return null; }
            }
        }

        private sealed class SerialFilterContext
        {
            public DeviceLoadResult Owner;

            internal bool MatchesExcludedSerial(ServerDeviceItem e)
            {
                return Owner.muy.Contains(e.Serial);
            }
        }

#endif
        private sealed class ProviderContext
        {
            public ModIndSettings DeviceSettings;
            public ModIndViewSettings ViewSettings;
            public global::DataRequester Logger;
            public OnlineDeviceProvider Provider;
        }

#if ONLINE_PROVIDER_OTHER_LOGON
        private sealed class EndPointDevicesContext
        {
            public KeyValuePair<HostEndPoint, ServerDeviceItem[]> EndPointDevices;
            public ProviderContext Context;
        }

        private sealed class ServerLoadState
        {
            public string SerialNumber;
            public DeviceLoadResult FilterContext;
            public EndPointDevicesContext EndPointContext;

            internal Tuple<IDataLoader, ServerDeviceItem[]> QueryDevices(HostEndPoint e)
            {
                return EndPointContext.Context.Provider.muw(e, EndPointContext.EndPointDevices.Value, EndPointContext.Context.DeviceSettings,
                    EndPointContext.Context.ViewSettings, EndPointContext.Context.Logger, SerialNumber);
            }

            internal bool IsExcludedDevice(ServerDeviceItem e)
            {
                return FilterContext.muy.Contains(e.Serial);
            }
        }

        private sealed class EndPointQueryContext
        {
            public string SerialNumber;
            public EndPointDevicesContext Context;

            internal Tuple<IDataLoader, ServerDeviceItem[]> QueryDevices(HostEndPoint e)
            {
                return Context.Context.Provider.muw(e, Context.EndPointDevices.Value, Context.Context.DeviceSettings,
                    Context.Context.ViewSettings, Context.Context.Logger, SerialNumber);
            }
        }

#endif
        private sealed class DeviceSourceContext
        {
            public HashSet<int> ExcludedSerials;

            internal bool IsNotExcluded(KeyValuePair<int, bool> e)
            {
                return !ExcludedSerials.Contains(e.Key);
            }
        }

        private sealed class LoginDialogContext
        {
            public GarraTix.ServerAuthenticateResult AuthenticateResult;
            public OnlineDeviceProvider Owner;
            public OnlineDeviceProviderLogin LoginForm;
            public Func<System.Windows.Forms.DialogResult> ShowDialogFunc;

            internal System.Windows.Forms.DialogResult ShowLoginDialog()
            {
                LoginForm.Message = AuthenticateResult != null ? AuthenticateResult.ErrorMessage : "";
                return Owner.Shell.ShowDialog(LoginForm);
            }
        }

        private sealed class RequestBuilderContext
        {
            public IDataLoader DataLoader;

            internal RequestData CreateDeviceRequest(ServerDeviceItem e)
            {
                return DataLoader.CreateRequest(e.Serial, e.Password ?? "", "", 0, null);
            }
        }

        private sealed class IntermediateItemFactory
        {
            public OnlineDeviceProvider Owner;
            public GarraTix.GetModuleSettings GetSettings;
            public GarraTix.IAutoGRAPHSettings[] DefaultSettings;
            public GarraTix.IAutoGRAPHSettings[] DefaultViewSettings;
            public Func<GarraTix.GroupOrElementInfo, GSFN_IntermediateItem> CreateItemFunc;
            public Func<GarraTix.GroupOrElementInfo, GSFN_IntermediateItem> CreateDefaultItemFunc;

            internal GSFN_IntermediateItem CreateItem(GarraTix.GroupOrElementInfo e)
            {
                int? serial = Owner.Shell.GetSerialNumber(e.GUID);
                GarraTix.IAutoGRAPHSettings[] settings = GetSettings(GarraTix.SettingsType.DataSourceSettings, GarraTix.ElementType.OverarchingContainerElement,
                    e.GUID, GarraTix.InheritType.OnlyForwardSearch) ?? DefaultSettings;
                GarraTix.IAutoGRAPHSettings[] viewSettings = GetSettings(GarraTix.SettingsType.DevInd, GarraTix.ElementType.OverarchingContainerElement,
                    e.GUID, GarraTix.InheritType.OnlyForwardSearch) ?? DefaultViewSettings;
                return new GSFN_IntermediateItem(e, serial, settings, viewSettings, null);
            }

            internal GSFN_IntermediateItem CreateItemWithChildren(GarraTix.GroupOrElementInfo e)
            {
                int? serial = null;
                GarraTix.IAutoGRAPHSettings[] settings = GetSettings(GarraTix.SettingsType.DataSourceSettings, GarraTix.ElementType.OverarchingContainerElement,
                    e.GUID, GarraTix.InheritType.OnlyForwardSearch) ?? DefaultSettings;
                GarraTix.IAutoGRAPHSettings[] viewSettings = GetSettings(GarraTix.SettingsType.DevInd, GarraTix.ElementType.OverarchingContainerElement,
                    e.GUID, GarraTix.InheritType.OnlyForwardSearch) ?? DefaultViewSettings;
                return new GSFN_IntermediateItem(e, serial, settings, viewSettings, e.Children);
            }

            internal HostEndPoint GetEndPoint(GSFN_IntermediateItem e)
            {
                return Owner.GetConnString(e.settingsSource.remotePoints);
            }

            internal HostEndPoint GetRemoteEndPoint(GSFN_IntermediateItem e)
            {
                return Owner.GetConnString(e.settingsSource.remotePoints);
            }

            internal ServerDeviceItem[] BuildDevicesByEndPoint(IGrouping<HostEndPoint, GSFN_IntermediateItem> e)
            {
                CreateItemFunc ??= CreateItemFromGroup;

                return e.Where(DelegateCache.DelegateTargets.FilterHostItem)
                    .SelectMany(DelegateCache.DelegateTargets.GetHostItemChildren)
                    .Where(DelegateCache.DelegateTargets.FilterHostElement)
                    .Select(CreateItemFunc)
                    .Where(DelegateCache.DelegateTargets.FilterHostDevice)
                    .Select(DelegateCache.DelegateTargets.ToHostServerDevice)
                    .ToArray();
            }

            internal GSFN_IntermediateItem CreateItemFromGroup(GarraTix.GroupOrElementInfo e)
            {
                int? serial = Owner.Shell.GetSerialNumber(e.GUID);
                GarraTix.IAutoGRAPHSettings[] settings = GetSettings(GarraTix.SettingsType.DataSourceSettings, GarraTix.ElementType.OverarchingContainerElement,
                    e.GUID, GarraTix.InheritType.OnlyForwardSearch) ?? DefaultSettings;
                GarraTix.IAutoGRAPHSettings[] viewSettings = GetSettings(GarraTix.SettingsType.DevInd, GarraTix.ElementType.OverarchingContainerElement,
                    e.GUID, GarraTix.InheritType.OnlyForwardSearch) ?? DefaultViewSettings;
                return new GSFN_IntermediateItem(e, serial, settings, viewSettings, null);
            }

            internal ServerDeviceItem[] BuildDevicesByEndPoint(IGrouping<string, GSFN_IntermediateItem> e)
            {
                CreateDefaultItemFunc ??= CreateDefaultItem;

                return e.Where(DelegateCache.DelegateTargets.FilterNamedItem)
                    .SelectMany(DelegateCache.DelegateTargets.GetNamedItemChildren)
                    .Where(DelegateCache.DelegateTargets.FilterNamedElement)
                    .Select(CreateDefaultItemFunc)
                    .Where(DelegateCache.DelegateTargets.FilterNamedDevice)
                    .Select(DelegateCache.DelegateTargets.ToNamedServerDevice)
                    .ToArray();
            }

            internal GSFN_IntermediateItem CreateDefaultItem(GarraTix.GroupOrElementInfo e)
            {
                int? serial = Owner.Shell.GetSerialNumber(e.GUID);
                GarraTix.IAutoGRAPHSettings[] settings = GetSettings(GarraTix.SettingsType.DataSourceSettings, GarraTix.ElementType.OverarchingContainerElement,
                    e.GUID, GarraTix.InheritType.OnlyForwardSearch) ?? new GarraTix.IAutoGRAPHSettings[]
                    { new DataSortSettings(), new DataSourceSettings() };
                GarraTix.IAutoGRAPHSettings[] viewSettings = GetSettings(GarraTix.SettingsType.DevInd, GarraTix.ElementType.OverarchingContainerElement,
                    e.GUID, GarraTix.InheritType.OnlyForwardSearch) ?? new GarraTix.IAutoGRAPHSettings[]
                    { new DevIndSettings() };
                return new GSFN_IntermediateItem(e, serial, settings, viewSettings, null);
            }
        }
    }
}
