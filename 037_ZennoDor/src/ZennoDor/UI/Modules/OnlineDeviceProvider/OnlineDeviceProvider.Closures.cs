/*
 * State-holder classes nested in OnlineDeviceProvider, whose instance methods are handed out as
 * predicates, selectors, loaders and dialog callbacks. The caller fills the public fields first,
 * and every method reads them with no null checks. ProviderContext carries the module settings,
 * view settings, source view and owner. HostDeviceContext pairs that context with one host's
 * devices, and the two host contexts pass those into Owner.LoadDeviceList. ItemBuildContext turns
 * GroupOrElementInfo entries into GSFN_IntermediateItem objects, with per-device settings or
 * fallbacks. Its BuildDeviceArray overloads run grouped items through the DelegateCache filters
 * and converters to produce ServerDeviceItem arrays.
 */
using GarraTix;
using ZennoDor;
using ZennoDor.Classes;
using ZennoDor.Modules.OnlineDeviceProvider;
using DataLoader;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider : ZennoDor.Modules.OnlineDeviceProvider.OnlineDeviceProvider, GarraTix.IDeviceProvider, GarraTix.IAutoGRAPHModule, GarraTix.UI.IDeviceProvider, GarraTix.UI.IAutoGRAPHModule, GarraTix.UI.IServerInfo
    {
        private sealed partial class AttributeLoadContext
        {
            /// <summary>
            /// Fetches attribute values for Context.UserId under a single fixed key. Any exception
            /// is logged as a warning and turned into a null result, so callers must handle null as
            /// well as an empty dictionary.
            /// </summary>
            internal Dictionary<string, UserAttributeValue> LoadAttributes()
            {
                try
                {
                    return Loader.GetAttrValues(Context.UserId, new[] { global::ResourceStrings.Decrypt("", 62821) });
                }
                catch (Exception ex)
                {
                    // The exception message is appended to the warning text, and no
                    // InstalledModule is attached to the log entry.
                    GlobalSettings.LogWarn(global::ResourceStrings.Decrypt("", 62407) + ex.Message, ex, (InstalledModule)null);
                    return null;
                }
            }
        }

        private sealed class SerialFilterContext
        {
            /// <summary>
            /// Must be set before IsSelectedSerial runs; its RoleId collection is the set of
            /// accepted serials.
            /// </summary>
            public DeviceResult SerialFilter;

            /// <summary>
            /// True when the device's Serial is contained in SerialFilter.RoleId. A null
            /// SerialFilter or RoleId throws instead of returning false.
            /// </summary>
            internal bool IsSelectedSerial(ServerDeviceItem device)
            {
                return SerialFilter.RoleId.Contains(device.Serial);
            }
        }

        private sealed class ProviderContext
        {
            public ModIndSettings ModSettings;
            public ModIndViewSettings ViewSettings;
            public IDeviceProviderView SourceInfo;
            public OnlineDeviceProvider Owner;
        }

        private sealed class HostDeviceContext
        {
            /// <summary>
            /// Key is the host; Value is the device array that LoadHostDevices and
            /// LoadHostDevicesFor pass to LoadDeviceList.
            /// </summary>
            public KeyValuePair<HostEndPoint, ServerDeviceItem[]> HostDevices;
            public ProviderContext Context;
        }

        private sealed class HostConnectContext
        {
            /// <summary>
            /// Passed unchanged as the last argument of LoadDeviceList.
            /// </summary>
            public string ConnectionKey;
            public DeviceResult SerialFilter;
            public HostDeviceContext HostContext;

            /// <summary>
            /// The host comes from the argument, but the device array always comes from
            /// HostContext.HostDevices.Value, so the host passed in need not match the pair's key.
            /// </summary>
            internal Tuple<IDataLoader, ServerDeviceItem[]> LoadHostDevices(HostEndPoint host)
            {
                ProviderContext context = HostContext.Context;
                return context.Owner.LoadDeviceList(host, HostContext.HostDevices.Value, context.ModSettings, context.ViewSettings, context.SourceInfo, ConnectionKey);
            }

            internal bool IsSelectedDevice(ServerDeviceItem device)
            {
                return SerialFilter.RoleId.Contains(device.Serial);
            }
        }

        private sealed class HostLoadContext
        {
            public string ConnectionKey;
            public HostDeviceContext HostContext;

            /// <summary>
            /// Does the same as HostConnectContext.LoadHostDevices, but this class carries no
            /// serial filter.
            /// </summary>
            internal Tuple<IDataLoader, ServerDeviceItem[]> LoadHostDevicesFor(HostEndPoint host)
            {
                ProviderContext context = HostContext.Context;
                return context.Owner.LoadDeviceList(host, HostContext.HostDevices.Value, context.ModSettings, context.ViewSettings, context.SourceInfo, ConnectionKey);
            }
        }

        private sealed class KnownSerialContext
        {
            public HashSet<int> KnownSerials;

            /// <summary>
            /// Only the key is checked and the bool value is ignored. With KnownSerials {5, 7},
            /// entry (9, true) gives true and (5, false) gives false.
            /// </summary>
            internal bool IsUnknownSerial(KeyValuePair<int, bool> entry)
            {
                return !KnownSerials.Contains(entry.Key);
            }
        }

        private sealed class LoginContext
        {
            public ServerAuthenticateResult AuthResult;
            public OnlineDeviceProvider Owner;
            public OnlineDeviceProviderLogin Login;
            public Func<DialogResult> ShowLoginDialog;

            internal DialogResult ShowLogin()
            {
                // Shows the previous authentication error, or an empty status when AuthResult is
                // null.
                Login.StatusText = AuthResult != null ? AuthResult.ErrorMessage : "";
                return Owner.Shell.ShowDialog(Login);
            }
        }

        private sealed class DeviceRequestContext
        {
            public IDataLoader Loader;

            internal RequestData CreateDeviceRequest(ServerDeviceItem device)
            {
                // A null device password becomes an empty string; the remaining arguments are
                // fixed at empty string, 0 and null.
                return Loader.CreateRequest(device.Serial, device.Password ?? "", "", 0, null);
            }
        }

        private sealed class ItemBuildContext
        {
            public OnlineDeviceProvider Owner;
            /// <summary>
            /// Must be assigned before any Create method runs, because LoadSettings calls it
            /// directly.
            /// </summary>
            public GetModuleSettings GetSettings;
            public IAutoGRAPHSettings[] DefaultSettings;
            public IAutoGRAPHSettings[] DefaultViewSettings;
            public Func<GroupOrElementInfo, GSFN_IntermediateItem> ItemFactory;
            public Func<GroupOrElementInfo, GSFN_IntermediateItem> GroupItemFactory;

            internal GSFN_IntermediateItem CreateItem(GroupOrElementInfo info)
            {
                // The serial is looked up in the shell by the element's GUID and may be null.
                int? serial = ((GarraTix.IZennoDor)Owner.Shell).GetSerialNumber(info.GUID);
                // DefaultSettings is used only when GetSettings returns null for this GUID.
                IAutoGRAPHSettings[] settings = LoadSettings(SettingsType.ModuleIndividual, info) ?? DefaultSettings;
                IAutoGRAPHSettings[] viewSettings = LoadSettings(SettingsType.DeviceIndividual, info) ?? DefaultViewSettings;
                return new GSFN_IntermediateItem(info, serial, settings, viewSettings, null);
            }

            /// <summary>
            /// Unlike CreateItem, the serial is always null and info.Children is passed on, so the
            /// item keeps its child list.
            /// </summary>
            internal GSFN_IntermediateItem CreateItemWithChildren(GroupOrElementInfo info)
            {
                int? serial = null;
                IAutoGRAPHSettings[] settings = LoadSettings(SettingsType.ModuleIndividual, info) ?? DefaultSettings;
                IAutoGRAPHSettings[] viewSettings = LoadSettings(SettingsType.DeviceIndividual, info) ?? DefaultViewSettings;
                return new GSFN_IntermediateItem(info, serial, settings, viewSettings, info.Children);
            }

            /// <summary>
            /// Returns the first host of the item's remote points; GetHostEndPointOf computes the
            /// same value.
            /// </summary>
            internal HostEndPoint GetHostEndPoint(GSFN_IntermediateItem item)
            {
                return Owner.GetFirstHostName(item.settingsSource.remotePoints);
            }

            internal HostEndPoint GetHostEndPointOf(GSFN_IntermediateItem item)
            {
                return Owner.GetFirstHostName(item.settingsSource.remotePoints);
            }

            /// <summary>
            /// On the first call, ItemFactory is filled with CreateGroupItem, so later calls reuse
            /// one delegate; a factory assigned beforehand is kept. The pipeline filters items,
            /// flattens their children, filters elements, builds items, filters devices and
            /// converts them to ServerDeviceItem.
            /// </summary>
            internal ServerDeviceItem[] BuildDeviceArray(IGrouping<HostEndPoint, GSFN_IntermediateItem> group)
            {
                if (ItemFactory == null)
                {
                    ItemFactory = CreateGroupItem;
                }
                return group
                    .Where(DelegateCache.Instance.FilterHostItem)
                    .SelectMany<GSFN_IntermediateItem, GroupOrElementInfo>(DelegateCache.Instance.GetHostItemChildren)
                    .Where(DelegateCache.Instance.FilterHostElement)
                    .Select(ItemFactory)
                    .Where(DelegateCache.Instance.FilterHostDevice)
                    .Select<GSFN_IntermediateItem, ServerDeviceItem>(DelegateCache.Instance.ToHostServerDevice)
                    .ToArray();
            }

            internal GSFN_IntermediateItem CreateGroupItem(GroupOrElementInfo info)
            {
                int? serial = ((GarraTix.IZennoDor)Owner.Shell).GetSerialNumber(info.GUID);
                IAutoGRAPHSettings[] settings = LoadSettings(SettingsType.ModuleIndividual, info) ?? DefaultSettings;
                IAutoGRAPHSettings[] viewSettings = LoadSettings(SettingsType.DeviceIndividual, info) ?? DefaultViewSettings;
                return new GSFN_IntermediateItem(info, serial, settings, viewSettings, null);
            }

            /// <summary>
            /// Same pipeline keyed by string, using the Named filters and converters.
            /// GroupItemFactory defaults to CreateDefaultItem.
            /// </summary>
            internal ServerDeviceItem[] BuildDeviceArray(IGrouping<string, GSFN_IntermediateItem> group)
            {
                if (GroupItemFactory == null)
                {
                    GroupItemFactory = CreateDefaultItem;
                }
                return group
                    .Where(DelegateCache.Instance.FilterNamedItem)
                    .SelectMany<GSFN_IntermediateItem, GroupOrElementInfo>(DelegateCache.Instance.GetNamedItemChildren)
                    .Where(DelegateCache.Instance.FilterNamedElement)
                    .Select(GroupItemFactory)
                    .Where(DelegateCache.Instance.FilterNamedDevice)
                    .Select<GSFN_IntermediateItem, ServerDeviceItem>(DelegateCache.Instance.ToNamedServerDevice)
                    .ToArray();
            }

            /// <summary>
            /// Unlike CreateGroupItem, the fallbacks are new arrays created per call, not the
            /// shared Default fields. Each item therefore gets its own DataSortSettings,
            /// DataSourceSettings and DevIndSettings instances.
            /// </summary>
            internal GSFN_IntermediateItem CreateDefaultItem(GroupOrElementInfo info)
            {
                int? serial = ((GarraTix.IZennoDor)Owner.Shell).GetSerialNumber(info.GUID);
                IAutoGRAPHSettings[] settings = LoadSettings(SettingsType.ModuleIndividual, info)
                    ?? new IAutoGRAPHSettings[] { new DataSortSettings(), new DataSourceSettings() };
                IAutoGRAPHSettings[] viewSettings = LoadSettings(SettingsType.DeviceIndividual, info)
                    ?? new IAutoGRAPHSettings[] { new DevIndSettings() };
                return new GSFN_IntermediateItem(info, serial, settings, viewSettings, null);
            }

            private IAutoGRAPHSettings[] LoadSettings(SettingsType type, GroupOrElementInfo info)
            {
                // Queries device-level settings for the GUID with inheritance; a null result
                // triggers the callers' fallbacks.
                return GetSettings(type, ElementType.Device, info.GUID, InheritType.Inherit);
            }
        }
    }
}
