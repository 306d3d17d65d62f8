/*
 * Handlers and helpers for the device explorer form. Changes to device collections update the
 * items they hold: servers and devices get an authenticated flag checked against the server kits
 * of serverDeviceProvider, device collections get their custom names, breadcrumb children are
 * rebuilt, and files get their sizes. The breadcrumb control drives navigation: the selected
 * node's Tag becomes currentDirData, and a previously visited entry is then focused in the item
 * view. Settings handlers restore and store the view style and the server list. The style lookup
 * switches the grid between a grid view and a WinExplorer view, and further handlers cover custom
 * sorting and drawing.
 */
using System.Linq;

namespace RennoNo.Module.Form.Settings
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using ServerProtocol;
    using GarraTix;
    using RennoNo.Module.Form.ExplorerItems;
    using RennoNo.Module.Loading;
    using RennoNo.Module.Settings;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.ViewInfo;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraGrid.Views.WinExplorer;
    using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;
    using ServerProtocol.Structure;

    /// <summary>
    /// Проводник устройств
    /// </summary>
    public sealed partial class ExplorerForm : ModuleControl
    {
        /// <summary>
        /// Обработчик изменения списка объектов
        /// </summary>
        /// <param name="items">Объекты</param>
        /// <param name="e">Параметры события</param>
        private void DeviceRoot_ListChanged(BaseDeviceCollection items, ListChangedEventArgs e)
        {
            // A null collection is ignored, so the switch below can index items safely.
            if (items == null)
                return;
            // An added item is refreshed alone; Reset and ItemDeleted re-evaluate the whole
            // collection; other change types such as ItemChanged or ItemMoved are ignored.
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    // Only DeviceGroup items are refreshed; the new item is compared against the
                    // provider's current server kits.
                    DeviceGroup newGroup = items[e.NewIndex] as DeviceGroup;
                    if (newGroup != null)
                        DeviceRoot_RefreshDeviceGroupAuthentication(newGroup, this.serverDeviceProvider.ServerKits);
                    break;
                case ListChangedType.Reset:
                // After a reset or a deletion the remaining items are recomputed, through the
                // overload that dispatches on the collection type.
                case ListChangedType.ItemDeleted:
                    DeviceRoot_RefreshDeviceGroupAuthentication(items);
                    break;
            }
        }

        /// <summary>
        /// Обновление состояния авторизации для группы устройств
        /// </summary>
        /// <param name="deviceCollection">Группа устройств</param>
        private void DeviceRoot_RefreshDeviceGroupAuthentication(BaseDeviceCollection deviceCollection)
        {
            // Dispatch by runtime type; a collection that is neither DeviceRoot nor
            // DeviceInfoCollection is left untouched.
            if (deviceCollection is DeviceRoot)
                DeviceRoot_RefreshDeviceGroupAuthentication((DeviceRoot)deviceCollection);
            else if (deviceCollection is DeviceInfoCollection)
                DeviceRoot_RefreshDeviceGroupAuthentication((DeviceInfoCollection)deviceCollection);
        }

        /// <summary>
        /// Обновление состояния авторизации
        /// </summary>
        /// <param name="deviceGroup">Группа устройств</param>
        /// <param name="serverKits">Наборы серверов</param>
        private static void DeviceRoot_RefreshDeviceGroupAuthentication(DeviceGroup deviceGroup, IEnumerable<ServerDeviceProvider.ServerKit> serverKits)
        {
            // ServerInfo is tested before DeviceInfo; a group of any other type keeps its current
            // Authenticated value.
            if (deviceGroup is ServerInfo)
                DeviceRoot_RefreshDeviceGroupAuthentication((ServerInfo)deviceGroup, serverKits);
            else if (deviceGroup is DeviceInfo)
                DeviceRoot_RefreshDeviceGroupAuthentication((DeviceInfo)deviceGroup, serverKits);
        }

        /// <summary>
        /// Обновление состояния авторизации для серверов
        /// </summary>
        /// <param name="servers">Серверы</param>
        private void DeviceRoot_RefreshDeviceGroupAuthentication(DeviceRoot servers)
        {
            // The kit sequence is fetched once and passed to every server; Any enumerates it again
            // for each server.
            IEnumerable<ServerDeviceProvider.ServerKit> serverKits = this.serverDeviceProvider.ServerKits;
            // OfType skips entries of the root that are not ServerInfo.
            foreach (var server in servers.OfType<ServerInfo>())
                DeviceRoot_RefreshDeviceGroupAuthentication(server, serverKits);
        }

        /// <summary>
        /// Обновление состояния авторизации для устройств
        /// </summary>
        /// <param name="devices">Устройства</param>
        private void DeviceRoot_RefreshDeviceGroupAuthentication(DeviceInfoCollection devices)
        {
            IEnumerable<ServerDeviceProvider.ServerKit> serverKits = this.serverDeviceProvider.ServerKits;
            // The cast to DeviceGroup selects the dispatching overload, which then routes by
            // runtime type.
            foreach (var device in devices.OfType<DeviceInfo>())
                DeviceRoot_RefreshDeviceGroupAuthentication((DeviceGroup)device, serverKits);
        }

        /// <summary>
        /// Обновление состояния авторизации
        /// </summary>
        /// <param name="device">Устройство</param>
        /// <param name="serverKits">Наборы серверов</param>
        private static void DeviceRoot_RefreshDeviceGroupAuthentication(DeviceInfo device, IEnumerable<ServerDeviceProvider.ServerKit> serverKits)
        {
            // True when at least one kit's Server equals the device's Server; an empty kit
            // sequence gives false. For example, with kits for servers A and B, a device on server
            // C becomes unauthenticated.
            device.Authenticated = serverKits.Any(serverKit => serverKit.Server.Equals(device.Server));
        }

        /// <summary>
        /// Обновление состояния авторизации
        /// </summary>
        /// <param name="server">Сервер</param>
        /// <param name="serverKits">Наборы серверов</param>
        private static void DeviceRoot_RefreshDeviceGroupAuthentication(ServerInfo server, IEnumerable<ServerDeviceProvider.ServerKit> serverKits)
        {
            // Same rule for a server: it is authenticated only while some kit holds an equal
            // Server.
            server.Authenticated = serverKits.Any(serverKit => serverKit.Server.Equals(server.Server));
        }

        /// <summary>
        /// Обработчик изменения списка объектов
        /// </summary>
        /// <param name="items">Объекты</param>
        /// <param name="e">Параметры события</param>
        private void DeviceCollection_ListChanged(BaseDeviceCollection items, ListChangedEventArgs e)
        {
            // A null collection is ignored.
            if (items == null)
                return;
            // Names are assigned to an added item, or to every item after a reset or deletion;
            // other change types do nothing.
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    // Only DeviceCollection items get a name, looked up by their serial number
                    // through GetDeviceName.
                    DeviceCollection newGroup = items[e.NewIndex] as DeviceCollection;
                    if (newGroup != null)
                        newGroup.CustomName = GetDeviceName(newGroup.SerialNumber);

                    break;
                case ListChangedType.Reset:
                case ListChangedType.ItemDeleted:
                    // Every remaining DeviceCollection is renamed, so names stay consistent after
                    // the list is rebuilt.
                    foreach (DeviceCollection deviceInfo in items.OfType<DeviceCollection>())
                        deviceInfo.CustomName = GetDeviceName(deviceInfo.SerialNumber);
                    break;
            }
        }

        /// <summary>
        /// Обработчик изменения списка объектов
        /// </summary>
        /// <param name="items">Объекты</param>
        /// <param name="e">Параметры события</param>
        private void ExplorerItemCollection_ListChanged(BaseDeviceCollection items, ListChangedEventArgs e)
        {
            // A null collection is ignored.
            if (items == null)
                return;
            // Changes are applied to the children of the breadcrumb node selected at the moment
            // the event arrives.
            BreadCrumbNode newSubNode = this.breadCrumbEdit.SelectedNode;
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    // Only collection items become breadcrumb nodes; plain entries such as files
                    // do not.
                    if (items[e.NewIndex] is BaseDeviceCollection)
                    {
                        BaseDeviceCollection newItem = (BaseDeviceCollection)items[e.NewIndex];
                        BreadCrumbNode node = CreateNode(newItem);
                        // The new node is merged into the existing children in sortUp order.
                        InsertCollectionElement(newSubNode.ChildNodes, new[] { node }, sortUp);
                    }
                    break;
                case ListChangedType.Reset:
                case ListChangedType.ItemDeleted:
                    // The children are rebuilt from scratch, ordered by the same sortUp comparer
                    // that InsertCollectionElement uses, so later insertions keep the order.
                    newSubNode.ChildNodes.Clear();
                    IOrderedEnumerable<BreadCrumbNode> nodesOrderedByName = items.OfType<BaseDeviceCollection>()
                        .Select(baseDeviceCollection => CreateNode(baseDeviceCollection))
                        .OrderBy(baseDeviceItemList => baseDeviceItemList.GetValue(), sortUp);
                    newSubNode.ChildNodes.AddRange(nodesOrderedByName);
                    break;
            }
        }

        private void BinaryFileCollection_ListChanged(BaseDeviceCollection items, ListChangedEventArgs e)
        {
            // No sizes are computed while the file provider is unavailable.
            if (items == null || !fileProvider.IsAvailable)
                return;
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    if (items[e.NewIndex] is BinaryFileItem)
                    {
                        BinaryFileItem newItem = (BinaryFileItem)items[e.NewIndex];
                        // The size on the client comes from the provider's local copy of the file.
                        newItem.SizeOnClient = GetFileSize(newItem);
                    }
                    break;
                case ListChangedType.Reset:
                case ListChangedType.ItemDeleted:
                    foreach (BinaryFileItem item in items.OfType<BinaryFileItem>())
                        item.SizeOnClient = GetFileSize(item);
                    break;
            }
        }

        /// <summary>
        /// Returns 0 when the provider has no file for the item, otherwise the file's SizeOnClient.
        /// </summary>
        private int GetFileSize(BinaryFileItem item)
        {
            BinaryFile file = fileProvider.GetFile(item.BinaryFile, false);
            if (file == null)
                return 0;
            return file.SizeOnClient;
        }

        private void fileProvider_FileLoadingCanceled(object sender, FileLoadingProgressEventArgs e)
        {
        }

        private void fileProvider_FileLoaded(object sender, LoadingTask.FileLoadedEventArgs e)
        {
            // Called off the UI thread, the handler re-invokes itself on the UI thread, where
            // InvokeRequired is false and the update below runs.
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new Action(() => fileProvider_FileLoaded(sender, e)));
                }
                catch (InvalidOperationException)
                {
                    // An InvalidOperationException from Invoke is swallowed only when the window
                    // handle does not exist, for instance while the form is being torn down; with
                    // a live handle it is rethrown.
                    if (IsHandleCreated)
                        throw;
                }
                return;
            }
            // Sizes are updated only when the current directory is the device whose serial number
            // matches the loaded file.
            DeviceCollection device = currentDirData as DeviceCollection;
            if (device == null || device.SerialNumber != e.FileLoadedInfo.DeviceSerialNumber)
                return;
            // Every entry of the device is expected to be a BinaryFileItem; the cast throws for
            // anything else.
            for (int i = 0; i < device.Count; i++)
            {
                BinaryFileItem item = (BinaryFileItem)device[i];
                // Each entry with the loaded file's name is updated, not only the first match.
                if (item.Name == e.FileLoadedInfo.FileName)
                {
                    item.SizeOnServer = e.FileLoadedInfo.SizeOnServer;
                    item.SizeOnClient = GetFileSize(item);
                }
            }
            return;
        }

        private void InitViewsSettings()
        {
            try
            {
                // The stored view settings are read through the shell; any exception leaves the
                // lookup's current value in place.
                ExplorerViewSettings settings =
                    SettingsHelper.GetSettings<ViewSettings>(
                        shell.GetMySettings(SettingsType.Control, ElementType.Member, default(Guid), InheritType.Inherit)).
                        ExplorerViewSettings;
                // Setting EditValue raises EditValueChanged, whose handler calls SetView to apply
                // the stored view and style.
                styleStyleItemLookUpEdit.EditValue =
                    ViewAndStyle.GetViewAndStyle(settings.ViewStyle);
            }
            catch (Exception)
            {
            }
        }

        private void SaveViewsSettings()
        {
            try
            {
                // The settings object is fetched the same way as in InitViewsSettings; any
                // failure, including an empty lookup, is swallowed.
                ExplorerViewSettings settings =
                    SettingsHelper.GetSettings<ViewSettings>(
                        shell.GetMySettings(SettingsType.Control, ElementType.Member, default(Guid), InheritType.Inherit)).
                        ExplorerViewSettings;
                // Only the ViewStyle of the fetched settings object is changed here.
                settings.ViewStyle = ((ViewAndStyle)styleStyleItemLookUpEdit.EditValue).ViewStyle;
            }
            catch (Exception)
            {
            }
        }

        private void ExplorerForm_ControlSettingsGetting(object sender, ControlSettingsEventArgs e)
        {
            // The view style is restored before the module settings are applied.
            InitViewsSettings();
            ModIndSettings settings = e.SettingsObject as ModIndSettings;
            if (settings != null)
            {
                this.rootDeviceCollection.ShellProvider = shell;
                this.rootDeviceCollection.Parent = this;
                // A stored TempServers list takes precedence; without it the servers held in the
                // servers field are used. Each entry is converted with ToServerInfo.
                if (settings.TempServers != null)
                    this.rootDeviceCollection.SetDefaultServers(settings.TempServers.Select(ToServerInfo));
                else
                    this.rootDeviceCollection.SetDefaultServers(this.servers.Select(ToServerInfo));
                // The old-data options are copied into fields for later use.
                this.disallowDownloadOldData = settings.DisallowDownloadOldData;
                this.ageOfOldData = settings.AgeOfOldData;
            }
        }

        private void ExplorerForm_ControlSettingsSetting(object sender, ControlSettingsEventArgs e)
        {
            ModIndSettings settings = e.SettingsObject as ModIndSettings;
            if (settings != null)
            {
                // Snapshot of the servers currently held by the root collection.
                List<Server> fileProviderServers = rootDeviceCollection.GetServers().ToList();
                // Settings are written only when the list differs from the servers field. The same
                // list instance goes into TempServers and ServersOnly, and its contents are copied
                // into the field.
                if (!this.servers.ListEquals(fileProviderServers))
                {
                    settings.TempServers = fileProviderServers;
                    settings.ServersOnly = fileProviderServers;
                    this.servers.Clear();
                    this.servers.AddRange(fileProviderServers);
                }
            }
            // The view style is saved whether or not the settings object is ModIndSettings.
            SaveViewsSettings();
        }

        private void RefreshButtonsState()
        {
            // Each navigation button is enabled only while the breadcrumb can move in that
            // direction.
            goBackSimpleButton.Enabled = breadCrumbEdit.CanGoBack;
            forwSimpleButton.Enabled = breadCrumbEdit.CanGoForward;
            upSimpleButton.Enabled = breadCrumbEdit.CanGoUp;
        }

        private void breadCrumbEdit_DoubleClick(object sender, EventArgs e)
        {
            // A double-click on the breadcrumb reloads the current directory or cancels a running
            // load.
            DoRefresh();
        }

        private void goBackSimpleButton_Click(object sender, EventArgs e)
        {
            DoGoBackward();
        }

        private void forwSimpleButton_Click(object sender, EventArgs e)
        {
            DoGoForward();
        }

        private void upSimpleButton_Click(object sender, EventArgs e)
        {
            DoGoUp();
        }

        private void DoGoUp()
        {
            breadCrumbEdit.GoUp();
        }

        private void DoGoBackward()
        {
            breadCrumbEdit.GoBack();
        }

        private void DoGoForward()
        {
            breadCrumbEdit.GoForward();
        }

        private void DoRefresh()
        {
            // Toggles: a load in progress is cancelled, and any other state starts a new
            // asynchronous load with this form as argument.
            if (currentDirData.State == DirectoryCollectionState.Loading)
                currentDirData.CancelAsync();
            else
                currentDirData.LoadAsync(this);
        }

        private void FillBreadCrumb()
        {
            // The root collection becomes the single top node and is selected immediately.
            BreadCrumbNode mainNode = CreateNode(this.rootDeviceCollection);
            this.breadCrumbEdit.Properties.Nodes.Add(mainNode);
            this.breadCrumbEdit.SelectedNode = mainNode;
        }

        private ServerInfo GetParentServer()
        {
            // Walks from the selected node up through its parents and returns the nearest
            // ServerInfo, the selected node included; null when none is found.
            for (
                BreadCrumbNode node = this.breadCrumbEdit.SelectedNode;
                node != null;
                node = node.Parent)
            {
                ServerInfo server = node.Tag as ServerInfo;
                if (server != null)
                    return server;
            }
            return null;
        }

        private DeviceInfo GetParentDevice()
        {
            // Same upward walk as GetParentServer, returning the nearest DeviceInfo or null.
            for (
                BreadCrumbNode node = this.breadCrumbEdit.SelectedNode;
                node != null;
                node = node.Parent)
            {
                DeviceInfo device = node.Tag as DeviceInfo;
                if (device != null)
                    return device;
            }
            return null;
        }

        /// <summary>
        /// Возвращает родительское устройство, если такое имеется
        /// </summary>
        private DeviceCollection GetParentDeviceCollection()
        {
            // Same upward walk, returning the nearest DeviceCollection or null.
            for (var node = this.breadCrumbEdit.SelectedNode; node != null; node = node.Parent)
            {
                var deviceCollection = node.Tag as DeviceCollection;
                if (deviceCollection != null)
                    return deviceCollection;
            }
            return null;
        }

        private void breadCrumbListBoxItem_DrawItem(object sender, ListBoxDrawItemEventArgs e)
        {
            // The default rendering is drawn first; the images from GetItemImages, except the
            // first, are then drawn over it.
            e.DefaultDraw();
            // The casts require the breadcrumb images to be an ImageCollection and the item's Tag
            // to be a BaseDeviceItemList.
            ImageCollection images = (ImageCollection)breadCrumbEdit.Properties.Images;
            BaseDeviceItemList currentList = (BaseDeviceItemList)((BreadCrumbNode)e.Item).Tag;
            int imageWidth = images.ImageSize.Width;
            int imageHeight = images.ImageSize.Height;
            // Each image is drawn at the same spot, 2 pixels in from the item's corner and at the
            // collection's image size, so later images overlay earlier ones.
            foreach (Image image in GetItemImages(currentList, images).Skip(1))
                e.Graphics.DrawImage(
                    image,
                    e.Bounds.X + 2,
                    e.Bounds.Y + 2,
                    imageWidth,
                    imageHeight);
            // Marked handled so the list box does not draw the item again.
            e.Handled = true;
        }

        private void breadCrumbEdit_EditValueChanging(object sender, EventArgs e)
        {
            // Any change of the edit value switches the breadcrumb into Edit mode if it is not
            // there already.
            BreadCrumbMode correctMode = BreadCrumbMode.Edit;
            if (breadCrumbEdit.Properties.BreadCrumbMode != correctMode)
                breadCrumbEdit.Properties.BreadCrumbMode = correctMode;
        }

        private void breadCrumbEdit_CurrentChanged(object sender, BreadCrumbPathChangedEventArgs e)
        {
            // The selected node's Tag becomes the current directory; the cast requires the Tag to
            // be a BaseDeviceCollection.
            currentDirData = (BaseDeviceCollection)breadCrumbEdit.SelectedNode.Tag;
            ReloadGridView();
            // Focusing relies on the current directory set above.
            FocusNearNeighbouringLoadedFile();
        }

        /// <summary>
        /// Устанавливает фокус ввода на первый пересекающийся по имени
        /// файл как для предыдущей, так и для текущей папки
        /// </summary>
        private void FocusNearNeighbouringLoadedFile()
        {
            // Nothing is focused until the directory's contents are loaded.
            if (currentDirData.State != DirectoryCollectionState.Loaded)
                return;
            string pathSeparator = breadCrumbEdit.Properties.PathSeparator;
            BreadCrumbHistory history = breadCrumbEdit.GetNavigationHistory();
            int historyPointer = breadCrumbEdit.GetNavigationHistoryCurrentItemIndex();
            // A trailing separator is added so the prefix tests below match whole segments. For
            // example, with "/" as separator, "Root/Dev" becomes "Root/Dev/", which does not
            // prefix "Root/Device2/x".
            string currentRemoteDir = history[historyPointer].Path;
            if (!currentRemoteDir.EndsWith(pathSeparator))
                currentRemoteDir += pathSeparator;
            // The forward history entry is checked first, covering a step back to a parent; the
            // backward entry is checked only if there is no forward entry or it is not under the
            // current path.
            if (history.Count - 1 > historyPointer)
            {
                int nextItemIndex = historyPointer + 1;
                string nextRemoteDir = history[nextItemIndex].Path;
                if (nextRemoteDir.StartsWith(currentRemoteDir))
                {
                    // Example with "/" as separator: current "Root/Srv/", next
                    // "Root/Srv/Dev1/File" leaves "Dev1/File", which is cut at the first separator
                    // to "Dev1".
                    string sameNodesPath = nextRemoteDir.Remove(0, currentRemoteDir.Length);
                    int sameNodesPathEndPos = sameNodesPath.IndexOf(breadCrumbEdit.Properties.PathSeparator, StringComparison.Ordinal);
                    if (sameNodesPathEndPos != -1)
                        sameNodesPath = sameNodesPath.Remove(sameNodesPathEndPos);
                    int sameFileIndex = FindBinaryFileItemIndexByName(sameNodesPath);
                    // Without a matching entry the method stops here and does not try the backward
                    // history entry.
                    if (sameFileIndex == -1)
                        return;
                    // The index in the collection is converted to a row handle, so the row is
                    // found even when the view is sorted.
                    int sameFileHandle = explorerItemsView.GetRowHandle(sameFileIndex);
                    FocusFile(sameFileHandle);
                    return;
                }
            }
            // The previous history entry is handled the same way when it lies under the current
            // path.
            if (historyPointer > 0)
            {
                int previousItemIndex = historyPointer - 1;
                string previousRemoteDir = history[previousItemIndex].Path;
                if (previousRemoteDir.StartsWith(currentRemoteDir))
                {
                    string sameNodesPath = previousRemoteDir.Remove(0, currentRemoteDir.Length);
                    int sameNodesPathEndPos = sameNodesPath.IndexOf(breadCrumbEdit.Properties.PathSeparator);
                    if (sameNodesPathEndPos != -1)
                        sameNodesPath = sameNodesPath.Remove(sameNodesPathEndPos);
                    int sameFileIndex = FindBinaryFileItemIndexByName(sameNodesPath);
                    if (sameFileIndex == -1)
                        return;
                    int sameFileHandle = explorerItemsView.GetRowHandle(sameFileIndex);
                    FocusFile(sameFileHandle);
                    return;
                }
            }
        }

        /// <summary>
        /// Ищет элемент коллекции по имени
        /// </summary>
        /// <returns>Индекс элемента или -1</returns>
        private int FindBinaryFileItemIndexByName(string name)
        {
            // Linear scan in enumeration order; the first entry whose Name equals the argument
            // exactly wins, and each entry is cast to BaseDeviceItemList.
            int index = 0;
            foreach (var explorerItem in this.currentDirData)
            {
                if (((BaseDeviceItemList)explorerItem).Name == name)
                    return index;
                index++;
            }
            return -1;
        }

        private void ReloadGridView()
        {
            // The index stays -1 when the first key is null or the images are not an
            // ImageCollection; First requires at least one key.
            int imageIndex = -1;
            string imageKey = GetItemImageKeys(this.currentDirData).First();
            if (imageKey != null)
            {
                ImageCollection imc = breadCrumbEdit.Properties.Images as ImageCollection;
                if (imc != null)
                {
                    // The image is looked up by key, and its position in the collection becomes
                    // the root image index.
                    Image image = imc.Images[imageKey];
                    imageIndex = imc.Images.IndexOf(image);
                }
            }
            // Only the breadcrumb's root image is updated here.
            breadCrumbEdit.Properties.RootImageIndex = imageIndex;
        }

        /// <summary>
        /// Вставляет объект в коллекцию в соответствии с порядком сортировки
        /// </summary>
        /// <param name="targetCollection">Коллекция, в которую необходимо вставить</param>
        /// <param name="insertItems">Элементы для вставки</param>
        /// <param name="comparer">Объект, который выполняет сравнение пары строк</param>
        private static void InsertCollectionElement(BreadCrumbNodeCollection targetCollection,
            IEnumerable<BreadCrumbNode> insertItems, IComparer<string> comparer)
        {
            // Merges sorted input into a collection assumed to be sorted by the same comparer. The
            // cursor i only moves forward, so each search starts where the previous one ended.
            // Example: target [a, c, e] and input [d, b] sort to [b, d]; b stops at index 1 giving
            // [a, b, c, e], then d advances past b and c to index 3 giving [a, b, c, d, e].
            int i = 0;
            foreach (BreadCrumbNode item in insertItems.OrderBy(e => e.GetValue(), comparer))
            {
                if (targetCollection.Count > i)
                {
                    // The cursor moves past every existing node that sorts before the item; equal
                    // values stop it, so the item goes in front of its equals.
                    while (i < targetCollection.Count
                           && comparer.Compare(targetCollection[i].GetValue(), item.GetValue()) < 0)
                    {
                        i++;
                    }
                    if (i < targetCollection.Count)
                        targetCollection.Insert(i, item);
                    else
                        targetCollection.Add(item);
                }
                else
                {
                    // Past the end, items are appended and the cursor follows them, so the
                    // remaining items keep being appended in sorted order.
                    targetCollection.Add(item);
                    i++;
                }
            }
        }

        /// <summary>
        /// Метод создаёт новую ноду для указанной директории (ключа)
        /// </summary>
        private BreadCrumbNode CreateNode(BaseDeviceCollection deviceCollection)
        {
            // The node wraps the collection, and its image comes from the collection's first image
            // key.
            return new DeviceCollectionNode(deviceCollection)
            {
                ImageIndex = GetImageIndex(GetItemImageKeys(deviceCollection).First())
            };
        }

        private static int RemoveNode(BreadCrumbHistory history, string path, string sep, ref int currentItemIndex)
        {
            // A separator is added to both sides, so "A/B" removes "A/B" and "A/B/C" but not
            // "A/BC".
            path += sep;
            for (int i = 0; i < history.Count; i++)
                if ((history[i].Path + sep).StartsWith(path))
                {
                    history.RemoveAt(i);
                    // Entries removed before the current index shift it down by one. Removing the
                    // entry at the index itself leaves the index unchanged, so it then points at
                    // the following entry.
                    if (i < currentItemIndex) currentItemIndex--;
                    // Steps back so the element shifted into position i is also tested.
                    i--;
                }
            return currentItemIndex;
        }

        private static void RemoveDublicates(BreadCrumbHistory history, ref int currentIndex)
        {
            // Adjacent entries with the same path collapse to the later one. Example: paths [X, X,
            // Y] with currentIndex 2 become [X, Y] with currentIndex 1.
            for (int i = 0; i < history.Count - 1; i++)
                if (history[i].Path == history[i + 1].Path)
                {
                    history.RemoveAt(i);
                    if (i < currentIndex) currentIndex--;
                    i--;
                }
        }

        #region Обработчики событий закладки "Файлы"

        private void FillStylesLookUpEdit()
        {
            styleStyleItemLookUpEdit.Properties.DataSource = listOfStyles;
            // The drop-down shows one row per style, so every style is visible without scrolling.
            styleStyleItemLookUpEdit.Properties.DropDownRows = listOfStyles.Length;
        }

        private void styleStyleItemLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Any change of style is applied to the grid immediately.
            ViewAndStyle viewsTyle = (ViewAndStyle)styleStyleItemLookUpEdit.EditValue;
            SetView(viewsTyle);
        }

        /// <summary>
        /// Устанавливает для отображения вид и стиль для WinExplorerView.
        /// </summary>
        /// <param name="mode">Вид и стиль</param>
        private void SetView(ViewAndStyle mode)
        {
            ColumnView newView;
            // Only the WinExplorer view uses the chosen style; every other view value selects the
            // grid view and ignores the style.
            switch (mode.View)
            {
                case GridMainView.WinExplorerView:
                    newView = this.explorerWinView;
                    this.explorerWinView.OptionsView.Style = mode.Style;
                    break;
                default:
                    newView = this.explorerGridView;
                    break;
            }
            // On a real switch, the old view's focused row handle and selected row handles are
            // copied as numbers to the new view.
            if (newView != this.explorerItemsGridView.MainView)
            {
                ColumnView oldView = (ColumnView)this.explorerItemsGridView.MainView;
                int[] selectedRows = oldView.GetSelectedRows();
                int focusedRow = oldView.FocusedRowHandle;
                this.explorerItemsGridView.MainView = newView;
                newView.FocusedRowHandle = focusedRow;
                SetSelectedRows(newView, selectedRows);
            }
        }

        private static void SetSelectedRows(ColumnView view, IEnumerable<int> rows)
        {
            // The previous selection is cleared so that only the given rows end up selected.
            view.ClearSelection();
            foreach (int rowHandle in rows)
                view.SelectRow(rowHandle);
        }

        private void explorerView_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter opens the selected item in either view.
            if (e.KeyCode == Keys.Return)
            {
                OpenSelectedItem();
                e.Handled = true;
                return;
            }
            // Home and End with no modifier keys are handled only in the grid view: the first or
            // last row is focused and becomes the only selection.
            if (this.explorerItemsView == this.explorerGridView)
            {
                if (e.KeyData == Keys.Home
                        && !e.Control
                        && !e.Alt
                        && !e.Shift)
                {
                    this.explorerItemsView.FocusedRowHandle = 0;
                    this.explorerItemsView.ClearSelection();
                    this.explorerItemsView.SelectRow(0);
                    e.Handled = true;
                    return;
                }
                if (e.KeyData == Keys.End
                        && !e.Control
                        && !e.Alt
                        && !e.Shift)
                {
                    this.explorerItemsView.FocusedRowHandle = this.explorerItemsView.RowCount - 1;
                    this.explorerItemsView.ClearSelection();
                    this.explorerItemsView.SelectRow(this.explorerItemsView.FocusedRowHandle);
                    e.Handled = true;
                    return;
                }
            }
            // The context-menu key opens the items menu at the centre of the grid control, only in
            // the WinExplorer view.
            if (e.KeyCode == Keys.Apps
                    && this.explorerItemsGridView.MainView == this.explorerWinView)
            {
                ShowItemsContextMenu(this.explorerItemsGridView.PointToScreen(new Point(this.explorerItemsGridView.Size.Width / 2, this.explorerItemsGridView.Size.Height / 2)));
                e.Handled = true;
                return;
            }
        }

        private void explorerView_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void OpenSelectedItem()
        {
            ColumnView view = (ColumnView)this.explorerItemsGridView.MainView;
            // Acts only when exactly one row is selected, and opens it only if it is a collection;
            // other entries are ignored.
            if (view.SelectedRowsCount == 1)
            {
                BaseDeviceItemList item = (BaseDeviceItemList)WinExplorerViewHelper.GetRow(view, view.GetSelectedRows()[0]);
                if (item is BaseDeviceCollection)
                    OpenDevice((BaseDeviceCollection)item);
            }
        }

        private void OpenDevice(BaseDeviceCollection device)
        {
            // An existing child node whose Tag is the same object is reused; otherwise a new node
            // is created and merged in sorted order.
            BreadCrumbNode newSubNode = this.breadCrumbEdit.SelectedNode.ChildNodes.FirstOrDefault(bcn => bcn.Tag == device);
            if (newSubNode == null)
            {
                newSubNode = CreateNode(device);
                InsertCollectionElement(this.breadCrumbEdit.SelectedNode.ChildNodes, new[] { newSubNode }, sortUp);
            }
            // Selecting the node navigates into it through the breadcrumb.
            this.breadCrumbEdit.SelectedNode = newSubNode;
        }

        private void OpenFile(BaseDeviceItemList itemRow)
        {
            // A null row is ignored.
            if (itemRow == null)
                return;
            try
            {
                int rowIndex = this.currentDirData.Add(itemRow);
                // The focused row is the collection's last index, so the new item is expected to
                // be added at the end.
                int rowHandle =
                    this.explorerItemsView.GetRowHandle(this.currentDirData.Count - 1);
                FocusFile(rowHandle);
                this.explorerItemsGridView.Focus();
            }
            catch (Exception exception)
            {
                // Any failure is shown to the user in a message box instead of propagating.
                XtraMessageBox.Show(exception.Message);
            }
        }

        private void FocusFile(int rowHandle)
        {
            // Leaves exactly one row focused and selected.
            this.explorerItemsView.ClearSelection();
            this.explorerItemsView.FocusedRowHandle = rowHandle;
            this.explorerItemsView.SelectRow(rowHandle);
        }

        #endregion

        private void explorerWinView_DoubleClick(object sender, EventArgs e)
        {
            // The event arguments must be DXMouseEventArgs; the row under the cursor is opened
            // only if it is a collection.
            DXMouseEventArgs m = (DXMouseEventArgs)e;
            BaseDeviceItemList row = (BaseDeviceItemList)WinExplorerViewHelper.GetRow(sender as WinExplorerView, m.Location);
            if (row is BaseDeviceCollection)
                OpenDevice((BaseDeviceCollection)row);
            // The click is marked handled even when nothing was opened.
            m.Handled = true;
        }

        #region Контекстное меню устройства

        private void explorerItemView_MouseUp(object sender, MouseEventArgs e)
        {
            // A right click opens the items menu at the screen position of the click.
            if (e.Button == MouseButtons.Right)
            {
                WinExplorerView view = (WinExplorerView)sender;
                WinExplorerViewHitInfo hit = view.CalcHitInfo(e.Location);
                Point screenPosition =
                    ((Control)view.GridControl).PointToScreen(e.Location);
                ShowItemsContextMenu(screenPosition);
            }
        }

        #endregion

        private void ExplorerForm_MouseWheel(object sender, MouseEventArgs e)
        {
            // Ctrl with the wheel changes the zoom by the sign of Delta, one step in or out, and
            // consumes the event.
            if (IsKeyPressed(Keys.Control))
            {
                ChangeZoomLevel(Math.Sign(e.Delta));
                ((DXMouseEventArgs)e).Handled = true;
            }
        }

        #region Управление сортировкой

        /// <summary>
        /// Обработка события вычисления порядка сортировки
        /// </summary>
        /// <param name="sender">Объект, вызвавший событие</param>
        /// <param name="e">Аргументы события с правилами сортировки</param>
        private void explorerItemsGridView_CustomColumnSort(
            object sender,
            CustomColumnSortEventArgs e)
        {
            // объекты, которые сравниваются    
            BaseDeviceItemList explorerItem1 = (BaseDeviceItemList)e.RowObject1;
            // Both row objects must be BaseDeviceItemList.
            BaseDeviceItemList explorerItem2 = (BaseDeviceItemList)e.RowObject2;

            // Порядок сравнения
            ComparePriority(e, explorerItem1, explorerItem2);
            // Comparisons run in a fixed order: priority, then fundamental, then the grid-specific
            // rule. Each stops the chain once it sets Handled.
            if (e.Handled) return;

            CompareFundamental(e, explorerItem1, explorerItem2);
            if (e.Handled) return;

            // The grid-specific comparison applies only to the items column.
            if (e.Column == this.explorerItemsGridColumn)
            {
                CompareWithGrid(e, explorerItem1, explorerItem2);
            }
        }
        #endregion

        private void explorerGridView_CustomUnboundColumnData(
            object sender,
            CustomColumnDataEventArgs e)
        {
            // Only value reads are served; for the style image column the value is the item's
            // image keys.
            if (e.IsGetData)
            {
                if (e.Column == this.styleImageColumn)
                    e.Value = GetItemImageKeys((BaseDeviceItemList)e.Row);
            }
        }

        private void explorerWinView_CustomDrawItem(
            object sender,
            WinExplorerViewCustomDrawItemEventArgs e)
        {
            // The default item is drawn first, then every image from GetItemImages is drawn over
            // it into the same image bounds.
            e.Draw();
            ImageCollection ic = GetProperty((WinExplorerView)sender);
            foreach (Image image in GetItemImages((BaseDeviceItemList)e.ItemInfo.Row.RowKey, ic))
                e.Graphics.DrawImage(image, e.ImageBounds);
            e.Handled = true;
        }

        /// <summary>
        /// Возвращает изображения для текущего вида
        /// </summary>
        /// <param name="explorerView">Представление проводника</param>
        /// <returns>Коллекция изображений</returns>
        private static ImageCollection GetProperty(WinExplorerView explorerView)
        {
            // The image size the current style prefers is the target for choosing a collection.
            Size preferedSize = GetStyleViewOption(explorerView).ImageSize;

            ImageCollection imageCollection = (ImageCollection)explorerView.SmallImages;
            // The loop goes from extra large to small and keeps the last collection at least as
            // large as the preferred size, which is the smallest one that fits. Example: with
            // 48x48 preferred and sets of 256, 96, 48 and 16 pixels, medium is chosen. If none
            // fits, SmallImages is returned.
            foreach (ImageCollection item in new[]
                                    {
                                        (ImageCollection) explorerView.ExtraLargeImages,
                                        (ImageCollection) explorerView.LargeImages,
                                        (ImageCollection) explorerView.MediumImages,
                                        (ImageCollection) explorerView.SmallImages
                                    })
            {
                if (item != null
                        && item.ImageSize.Height >= preferedSize.Height
                        && item.ImageSize.Width >= preferedSize.Width)
                {
                    imageCollection = item;
                }
            }
            return imageCollection;
        }

        private static WinExplorerViewStyleOptions GetStyleViewOption(WinExplorerView explorerView)
        {
            // Each style maps to its own options; any style not listed falls back to the Small
            // options.
            switch (explorerView.OptionsView.Style)
            {
                case WinExplorerViewStyle.ExtraLarge:
                    return explorerView.OptionsViewStyles.ExtraLarge;
                case WinExplorerViewStyle.Large:
                    return explorerView.OptionsViewStyles.Large;
                case WinExplorerViewStyle.Medium:
                    return explorerView.OptionsViewStyles.Medium;
                case WinExplorerViewStyle.Small:
                    return explorerView.OptionsViewStyles.Small;
                case WinExplorerViewStyle.Tiles:
                    return explorerView.OptionsViewStyles.Tiles;
                case WinExplorerViewStyle.List:
                    return explorerView.OptionsViewStyles.List;
                case WinExplorerViewStyle.Content:
                    return explorerView.OptionsViewStyles.Content;
            }
            return explorerView.OptionsViewStyles.Small;
        }
    }
}
