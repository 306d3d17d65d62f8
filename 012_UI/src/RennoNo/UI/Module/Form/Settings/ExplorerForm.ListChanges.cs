/*
 * Keeps the explorer's tree, breadcrumb bar and item flags in step with a bound list of device
 * items, and loads and saves the module's view style and server list. HandleListChanged moves each
 * list event onto the UI thread and hands the changed DeviceItem to four helpers. Each helper
 * updates only the element at NewIndex on ItemAdded, recomputes every child on Reset or
 * ItemDeleted, and ignores any other change type. Local-existence flags are derived from the
 * ServerKits snapshot held by serverDeviceProvider. On save, the servers list is replaced only
 * when the tree's servers differ from it.
 */
using ModuleControl = GarraTix.ModuleControl;
using ControlSettingsEventArgs = GarraTix.ControlSettingsEventArgs;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using GarraTix.UI;
using RennoNo.Module.Settings;
using RennoNo.UI.Module.Form.ExplorerItems;
using DevExpress.XtraEditors;
using ServerProtocol;
using ServerProtocol.Structure;
using Server = ServerProtocol.Structure.Server;

namespace RennoNo.UI.Module.Form.Settings
{
    public sealed partial class ExplorerForm : ModuleControl
    {
        private void HandleListChanged(object sender, ListChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                try
                {
                    // Invoke re-enters this method on the UI thread, so every step below runs only
                    // there.
                    Invoke(() => HandleListChanged(sender, e));
                }
                catch (InvalidOperationException)
                {
                    // The InvalidOperationException is swallowed only when the control has no
                    // handle; with a live handle it is rethrown.
                    if (IsHandleCreated)
                        throw;
                }
                return;
            }
            // Senders that are not DeviceItem instances are ignored.
            if (!(sender is DeviceItem deviceItem))
                return;
            HandleNodeChanged(deviceItem, e);
            // Because && binds tighter than ||, this reads as (ServerEntry and not
            // ServerUsersCollection) or UserItem. Billing details are refreshed only for those
            // nodes.
            if (deviceItem is ServerEntry && !(deviceItem is ServerUsersCollection) || deviceItem is UserItem)
                RefreshDevices(deviceItem, e);
            RebuildBreadCrumbs(deviceItem, e);
            UpdateFileSizes(deviceItem, e);
        }

        private void HandleNodeChanged(DeviceItem node, ListChangedEventArgs e)
        {
            if (node == null)
                return;

            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    // NewIndex indexes into the changed node, so this is the element that was just
                    // added.
                    if (node[e.NewIndex] is IExplorerItem item)
                        DispatchItem(item, serverDeviceProvider.ServerKits);
                    break;

                // A deletion leaves no removed item to inspect, so the whole node is re-evaluated
                // against the current kits.
                case ListChangedType.Reset:
                case ListChangedType.ItemDeleted:
                    DispatchNode(node);
                    break;
            }
        }

        private void DispatchNode(DeviceItem node)
        {
            // Only ServerList and ServerUsersCollection nodes are recomputed. Any other node type
            // is left unchanged.
            if (node is ServerList serverList)
                ApplyToServers(serverList);
            else if (node is ServerUsersCollection users)
                ApplyToDevices(users);
        }

        private static void DispatchItem(IExplorerItem item, ReadOnlyCollection<ServerDeviceProvider.ServerKit> serverKits)
        {
            switch (item)
            {
                case ServerEntry serverEntry:
                    UpdateServerState(serverEntry, serverKits);
                    break;

                case UserItem userItem:
                    UpdateDeviceState(userItem, serverKits);
                    break;
            }
        }

        private void ApplyToServers(ServerList serverList)
        {
            // ServerKits is read once, so every entry in the loop is compared against the same
            // collection.
            ReadOnlyCollection<ServerDeviceProvider.ServerKit> serverKits = serverDeviceProvider.ServerKits;
            foreach (ServerEntry serverEntry in serverList.OfType<ServerEntry>())
                UpdateServerState(serverEntry, serverKits);
        }

        private void ApplyToDevices(ServerUsersCollection users)
        {
            ReadOnlyCollection<ServerDeviceProvider.ServerKit> serverKits = serverDeviceProvider.ServerKits;
            foreach (UserItem userItem in users.OfType<UserItem>())
                DispatchItem(userItem, serverKits);
        }

        private static void UpdateDeviceState(UserItem device, ReadOnlyCollection<ServerDeviceProvider.ServerKit> serverKits)
        {
            // A user counts as local only when a kit matches both its server and its credentials;
            // the same credentials on another server do not count.
            device.ExistsLocally = serverKits.Any(s => s.Server.Equals(device.Server) && s.UserCredentials.Equals(device.UserCredentials));
        }

        private static void UpdateServerState(ServerEntry server, ReadOnlyCollection<ServerDeviceProvider.ServerKit> serverKits)
        {
            // A server counts as local when any kit has an equal Server, whatever its credentials.
            // With no kits, the flag becomes false.
            server.ExistsLocally = serverKits.Any(s => s.Server.Equals(server.Server));
        }

        private void RefreshDevices(DeviceItem node, ListChangedEventArgs e)
        {
            if (node == null)
                return;

            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    // The element details are looked up by the item's SerialNumber.
                    if (node[e.NewIndex] is BillingItem newItem)
                        ApplyElementDetails(newItem, FindElementById(newItem.SerialNumber));
                    break;

                case ListChangedType.Reset:
                case ListChangedType.ItemDeleted:
                    foreach (BillingItem billingItem in node.OfType<BillingItem>())
                        ApplyElementDetails(billingItem, FindElementById(billingItem.SerialNumber));
                    break;
            }
        }

        private void RebuildBreadCrumbs(DeviceItem node, ListChangedEventArgs e)
        {
            if (node == null)
                return;
            // Children are edited on whichever breadcrumb node is currently selected, not on a
            // node looked up from the changed item.
            BreadCrumbNode crumb = breadCrumbEdit.SelectedNode;
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    if (!(node[e.NewIndex] is DeviceItem newItem))
                        break;

                    BreadCrumbNode newNode = CreateBreadCrumbNode(newItem);
                    // The new node is inserted using SortComparer, the same comparer that orders
                    // captions in the Reset branch.
                    InsertSortedNodes(crumb.ChildNodes, new[] { newNode }, SortComparer);
                    break;

                case ListChangedType.Reset:
                case ListChangedType.ItemDeleted:
                    // Clearing first prevents duplicates. Every DeviceItem child is then rebuilt
                    // and added back in Caption order.
                    crumb.ChildNodes.Clear();
                    IOrderedEnumerable<BreadCrumbNode> childNodes = node.OfType<DeviceItem>()
                        .Select(CreateBreadCrumbNode)
                        .OrderBy(c => c.Caption, SortComparer);
                    crumb.ChildNodes.AddRange(childNodes);
                    break;
            }
        }

        private void UpdateFileSizes(DeviceItem node, ListChangedEventArgs e)
        {
            // When the file provider is unavailable, nothing is recomputed and items keep their
            // earlier SizeOnClient values.
            if (node == null || !fileProvider.IsAvailable)
                return;
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    if (node[e.NewIndex] is BinaryFileItem file1)
                        file1.SizeOnClient = GetFileSizeOnClient(file1);
                    break;
                case ListChangedType.Reset:
                case ListChangedType.ItemDeleted:
                    foreach (BinaryFileItem file2 in node.OfType<BinaryFileItem>())
                        file2.SizeOnClient = GetFileSizeOnClient(file2);
                    break;
            }
        }

        private int GetFileSizeOnClient(BinaryFileItem item)
        {
            BinaryFile binaryFile = fileProvider.GetFile(item.BinaryFile, false);
            // When the provider returns no file, the size is reported as 0.
            return binaryFile?.SizeOnClient ?? 0;
        }

        private void OnFileLoadingProgress(object sender, FileLoadingProgressEventArgs e)
        {
        }

        private void LoadViewStyle()
        {
            try
            {
                // Any exception from this lookup chain is caught and ignored, leaving styleLookUp
                // with its current value.
                ExplorerViewSettings explorerViewSettings = shell.GetMySettings(GarraTix.SettingsType.ViewSettings, GarraTix.ElementType.Module, default(Guid), GarraTix.InheritType.Inherit)
                    .FirstOrDefaultSetting<ViewSettings>().ExplorerViewSettings;
                styleLookUp.EditValue = ViewAndStyle.GetViewAndStyle(explorerViewSettings.ViewStyle);
            }
            catch (Exception)
            {
            }
        }

        private void SaveViewStyle()
        {
            try
            {
                // The new style is written straight into the settings object returned here. If
                // EditValue is not a ViewAndStyle, the cast throws and the exception is swallowed.
                shell.GetMySettings(GarraTix.SettingsType.ViewSettings, GarraTix.ElementType.Module, default(Guid), GarraTix.InheritType.Inherit)
                    .FirstOrDefaultSetting<ViewSettings>().ExplorerViewSettings.ViewStyle = ((ViewAndStyle)styleLookUp.EditValue).ViewStyle;
            }
            catch (Exception)
            {
            }
        }

        private void LoadSettings(object sender, ControlSettingsEventArgs e)
        {
            // The view style is loaded even when the settings object is not a ModIndSettings.
            LoadViewStyle();
            if (!(e.SettingsObject is ModIndSettings settingsObject))
                return;

            // Shell and Host are assigned before LoadItems builds the server items.
            explorerItems.Shell = shell;
            explorerItems.Host = this;
            // Saved TempServers take precedence. The servers field is used only when TempServers
            // is null.
            if (settingsObject.TempServers != null)
                explorerItems.LoadItems(settingsObject.TempServers.Select(CreateServerItem));
            else
                explorerItems.LoadItems(servers.Select(CreateServerItem));
            // These two values are read only after the items are loaded, and only for a
            // ModIndSettings object.
            disallowDownloadOldData = settingsObject.DisallowDownloadOldData;
            oldDataAge = settingsObject.AgeOfOldData;
        }

        private void SaveSettings(object sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is ModIndSettings settingsObject)
            {
                // The tree is read back as a list of Server values so it can be compared with the
                // servers the form already holds.
                List<Server> list = explorerItems.EnumerateServers().ToList();
                // When the lists match, nothing is written. When they differ, TempServers and
                // ServersOnly both get the new list, and servers is cleared and refilled so the
                // same collection instance is kept.
                if (!servers.ListEquals(list))
                {
                    settingsObject.TempServers = list;
                    settingsObject.ServersOnly = list;
                    servers.Clear();
                    servers.AddRange(list);
                }
            }
            // The view style is saved whether or not the settings object was a ModIndSettings.
            SaveViewStyle();
        }
    }
}
