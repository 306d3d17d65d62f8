using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using ZennoDor.Modules.OnlineDeviceProvider;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider
    {
        // The scheme's devices by the source their groups name (IntermediateItemFactory's steps): the groups that read a
        // server, by its end point (the first of the group's points, the others its secondary ones), and the groups that
        // read a data folder, by the folder.
        GetServersFromNodesResult GarraTix.UI.IServerInfo.GetServersFromNodes(IEnumerable<GroupOrElementInfo> items, GetModuleSettings getSettings)
        {
            var factory = new IntermediateItemFactory
            {
                Owner = this,
                GetSettings = getSettings ?? Shell.GetMySettings,
                DefaultSettings = new IAutoGRAPHSettings[] { new DataSortSettings(), new DataSourceSettings() },
                DefaultViewSettings = new IAutoGRAPHSettings[] { new DevIndSettings() }
            };
            // the groups at every level of the tree given (its roots, or all its nodes), each once
            GSFN_IntermediateItem[] groups = items.SelectMany(i => i.ToList()).Distinct()
                .Where(i => i.Type == GroupNodeType.Group)
                .Select(factory.CreateItemWithChildren).Where(i => i.settingsSource != null).ToArray();
            Dictionary<HostEndPoint, ServerDeviceItem[]> servers = groups
                .Where(i => i.settingsSource.dataSource == DataSource.Server && i.settingsSource.remotePoints?.Any() == true)
                .GroupBy(factory.GetEndPoint, new HostEndPointEqualityComparer())
                .ToDictionary(g => g.Key, g => factory.BuildDevicesByEndPoint(g));
            Dictionary<string, ServerDeviceItem[]> folders = groups
                .Where(i => i.settingsSource.dataSource == DataSource.Folder && !string.IsNullOrEmpty(i.settingsSource.dataFolder))
                .GroupBy(i => i.settingsSource.dataFolder)
                .ToDictionary(g => g.Key, g => factory.BuildDevicesByEndPoint(g));
            return new GetServersFromNodesResult(servers, folders);
        }

        // the steps of BuildDevicesByEndPoint: a group's devices (its children that are elements) with a serial number
        private sealed class DelegateCache
        {
            internal static readonly DelegateCache DelegateTargets = new DelegateCache();

            internal readonly Func<GSFN_IntermediateItem, bool> FilterHostItem = i => i.childrens != null;
            internal readonly Func<GSFN_IntermediateItem, IEnumerable<GroupOrElementInfo>> GetHostItemChildren = i => i.childrens;
            internal readonly Func<GroupOrElementInfo, bool> FilterHostElement = n => n.Type == GroupNodeType.Element;
            internal readonly Func<GSFN_IntermediateItem, bool> FilterHostDevice = i => i.serial != null;
            internal readonly Func<GSFN_IntermediateItem, ServerDeviceItem> ToHostServerDevice = i => i.ToServerDeviceItem();

            internal readonly Func<GSFN_IntermediateItem, bool> FilterNamedItem = i => i.childrens != null;
            internal readonly Func<GSFN_IntermediateItem, IEnumerable<GroupOrElementInfo>> GetNamedItemChildren = i => i.childrens;
            internal readonly Func<GroupOrElementInfo, bool> FilterNamedElement = n => n.Type == GroupNodeType.Element;
            internal readonly Func<GSFN_IntermediateItem, bool> FilterNamedDevice = i => i.serial != null;
            internal readonly Func<GSFN_IntermediateItem, ServerDeviceItem> ToNamedServerDevice = i => i.ToServerDeviceItem();
        }

        // servers compared by host and port (HostEndPoint's own equality)
        private sealed class HostEndPointEqualityComparer : IEqualityComparer<HostEndPoint>
        {
            public bool Equals(HostEndPoint x, HostEndPoint y) => object.Equals(x, y);

            public int GetHashCode(HostEndPoint point) => point?.GetHashCode() ?? 0;
        }

        // the panel's start (the loaders of the scheme's devices made and started, unless made for the panel's views
        // already: each announcement to the module attaches the panel again, as the start button checks) and stop
        internal void Process(bool start = true)
        {
            if (start && ServerLoaders.Any() && (ServerLoaders.First() as ServerLoader)?.Context is not NullServerGroup)
                return;
            if (start)
                LoadServersFromNodes(Shell.GetElementNodes(ElementType.Device, Guid.Empty, true));
            else
                StopAllLoaders(false);
        }

        // the separator of the loaders' debug lines
        private static string LogSeparator => ResourceStrings.DecryptString("", 60788);
    }

    // the module's default view: the loaders' views one tab a server (037's default, 1)
    internal static class GroupViewMode
    {
        internal const int HIERARCHICAL = (int)ViewMode.Tabbed;
    }

    // the panel's texts are marked for the translator and shown as written
    internal static class Tr
    {
        internal static string _(string text) => text;
    }
}
