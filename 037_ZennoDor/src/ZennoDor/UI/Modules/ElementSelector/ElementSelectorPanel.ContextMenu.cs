/*
 * Drives the element tree's context menu and the device selector's bar buttons, turning the
 * focused tree node into data requests, route status changes and file actions. A focused node is
 * resolved to an element GUID (a data-file node resolves to its parent) and then to element info
 * through the shell. UpdateMenuState picks the visible menu items and stores the next data file of
 * the same serial number in SecondarySource, which MergeFiles later appends to PrimarySource.
 * Extension items from the shell are added by BuildContextMenu and kept in MenuLinks until
 * RemoveContextMenuItems takes them out on refresh.
 */
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Extenders;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraBars.Helpers;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ZennoDor.UI.Modules.ElementSelector
{

    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Appended after a dash on its own line in the merge confirmation text.
        /// </summary>
        [Translatable]
        public string MergeWarningMessageStr;

        /// <summary>
        /// Updates the visibility and availability of the context menu items for the given node.
        /// Merging is only available when a later data file of the same device exists.
        /// </summary>
        private void UpdateMenuState(ElementTreeListNode e)
        {
            SourceInfo source = e.sourceInfo;
            // Hidden only when the node has neither a source info nor a serial number.
            InvertButton.Visibility = source == null && e.SerialNo == null ? BarItemVisibility.Never : BarItemVisibility.Always;

            // An empty file counts as no source; the early return leaves SelectAllButton.Enabled
            // and SecondarySource as the previous node left them.
            if (source == null || source.fileLength == 0)
            {
                SelectAllButton.Visibility = SelectNoneButton.Visibility = BarItemVisibility.Never;
                return;
            }
            else
            {
                SelectAllButton.Visibility = SelectNoneButton.Visibility = BarItemVisibility.Always;
            }
            
            // Only data files with the focused file's serial number take part.
            IEnumerable<SourceInfo> sci = ((IDeviceSelectorProvider)Shell.DeviceSelector).GetSourcesInfo(deviceGuid)
                    .Where(info => info.serialNo == source.serialNo);
            
            // Sorted by run time so that index + 1 is the next later run. For runs at 10:00, 11:00
            // and 12:00 with 11:00 focused, curIndex is 1 and the 12:00 file becomes
            // SecondarySource; with 12:00 focused, curIndex is 2 = Length - 1 and the button is
            // disabled.
            SourceInfo[] sciInfos = sci.OrderBy(i=>i.runDatetime).ToArray();
            // Matched by file name; if several share it, the earliest run wins.
            SourceInfo focusedSourceInfo = sciInfos.FirstOrDefault(i => i.fileName == source.fileName);

            if (focusedSourceInfo != null)
            {
                // The element was taken from this array, so -1 cannot occur here.
                int curIndex = Array.IndexOf(sciInfos, focusedSourceInfo);
                SelectAllButton.Enabled = (curIndex != -1 && curIndex < sciInfos.Length - 1);

                if (SelectAllButton.Enabled)
                {
                    // Set only when a later file exists; otherwise SecondarySource keeps its
                    // earlier value.
                    SecondarySource = sciInfos[curIndex + 1];
                }
            }
            else
            {
                SelectAllButton.Enabled = false;
            }
        }

        /// <summary>
        /// Gets the GUID of the element the node stands for; for a data file node that of its parent node.
        /// </summary>
        private Guid GetNodeGuid(ElementTreeListNode e)
        {
            // Stays Guid.Empty for a null node or when the parent lookup fails; the
            // do/while(false) blocks serve only as exits via break.
            Guid portPath = Guid.Empty;
            do
            {
                if (e == null)
                {
                    break;
                }

                ElementTreeListNode node = e;

                do
                {
                    if (node.Type == GroupNodeType.DataFile)
                    {
                        // Uses the tree's focused node rather than e, so a data-file node resolves
                        // to its parent only when e is the focused node's record, as every caller
                        // here passes.
                        var treeNode = elementTree.FocusedNode.ParentNode;
                        if (treeNode == null) break;
                        if (!(elementTree.DataSource is List<ElementTreeListNode> dataSource)) break;
                        // The tree node's Id is used as an index into the data source list.
                        portPath = dataSource[treeNode.Id].GUID;
                    }
                    else
                    {
                        portPath = node.GUID;
                    }
                    break;
                } while (false);
            } while (false);

            return portPath;
        }

        /// <summary>
        /// Only removes the extension items; they come back through BuildContextMenu.
        /// </summary>
        private void OnRefreshRequested(object sender, EventArgs e)
        {
            RemoveContextMenuItems();
        }

        /// <summary>
        /// This method adds the extension items to the device-related context menu.
        /// </summary>
        private void BuildContextMenu(Guid deviceSelected)
        {
            // Null for anything but devices, in which case MenuLinks is left unchanged.
            AgContextBarItem[] items = GetContextBarItems(deviceSelected);

            if (items != null)
            {
                // The returned links are kept so RemoveContextMenuItems can take out exactly these
                // items.
                MenuLinks = contextMenu.AddItems(items).ToArray();
            }
        }

        /// <summary>
        /// Gets the extension items of the device context menu for the given device.
        /// </summary>
        private AgContextBarItem[] GetContextBarItems(Guid deviceSelected)
        {
            if (elementType == ElementType.Device) return Shell.DeviceContextMenu.GetBarItems(deviceSelected);
            return null;
        }

        /// <summary>
        /// This method removes the added extension items.
        /// </summary>
        private void RemoveContextMenuItems()
        {
            if (MenuLinks == null)
            {
                return;
            }

            // Each link is removed from the menu and its item from the bar manager, last added
            // first.
            foreach (BarItemLink item in MenuLinks.Reverse())
            {
                contextMenu.ItemLinks.Remove(item);
                barManager.Items.Remove(item.Item);
            }
            // Cleared so a second call does nothing.
            MenuLinks = null;
        }

        /// <summary>
        /// Requests data for the focused element or for the elements below the focused node.
        /// </summary>
        private void OnRequestDataClick(object sender, ItemClickEventArgs e)
        {
            var elementInfo = elementTree.GetDataRecordByNode(elementTree.FocusedNode) as ElementTreeListNode;
            // Resolved up front but used only for group and data-file nodes.
            GroupOrElementInfo node = Shell.GetElementNodeInfo(ElementType.Device, GetNodeGuid(elementInfo));
            var nodes = new List<GroupOrElementInfo>();

            switch (elementInfo.Type)
            {
                // A node of type None is a grouping node: _treeList_Click is given its child nodes
                // and the guids list, and each GUID in that list is resolved to element info.
                case GroupNodeType.None:
                    if (!(elementTree.DataSource is List<ElementTreeListNode> dataSource))
                    {
                        break;
                    }

                    List<Guid> guids = new List<Guid>();
                    _treeList_Click(dataSource, elementTree.FocusedNode.Nodes, guids);
                    nodes.AddRange(guids.Select(guid => Shell.GetElementNodeInfo(ElementType.Device, guid)));
                    break;
                case GroupNodeType.Group:
                case GroupNodeType.DataFile:
                    if (node != null)
                    {
                        nodes.Add(node);
                    }
                    break;
            }
            
            // Nothing is requested when no element was collected.
            if (nodes.Any())
            {
                ((IDeviceSelectorProvider)Shell.DeviceSelector).RequestDataForElements(nodes.ToArray());
            }
        }

        internal void HandleRouteBarClick(object e, AGBarEventArgs eventArgs)
        {
            // Ignores clicks coming from any module other than a DeviceSelector.
            if (!(eventArgs.Module is DeviceSelector selector)) return;

            // The primary and group buttons request with null, whatever node is focused.
            if (e == selector.PrimaryBarButton || e == selector.GroupBarButton)
            {
                ((IDeviceSelectorProvider)eventArgs.ShellProvider.DeviceSelector).RequestDataForElements(null);
                return;
            }

            // Any other button apart from image and cursor is ignored.
            if (e != selector.ImageBarButton && e != selector.CursorBarButton) return;

            var deviceNode = elementTree.GetDataRecordByNode(elementTree.FocusedNode) as ElementTreeListNode;
            GroupOrElementInfo deviceInfo = eventArgs.ShellProvider.GetElementNodeInfo(ElementType.Device, GetNodeGuid(deviceNode));
            var nodes = new List<GroupOrElementInfo>();

            switch (deviceNode.Type)
            {
                case GroupNodeType.None:
                    {
                        // The cursor button does nothing on grouping nodes, matching its disabled
                        // state from UpdateBarItemStates.
                        if (e == selector.CursorBarButton) return;
                        if (!(elementTree.DataSource is List<ElementTreeListNode> dataSource)) return;

                        var guids = new List<Guid>();
                        _treeList_Click(dataSource, elementTree.FocusedNode.Nodes, guids);
                        nodes.AddRange(guids.Select(guid => eventArgs.ShellProvider.GetElementNodeInfo(ElementType.Device, guid)));
                        break;
                    }
                case GroupNodeType.Group:
                case GroupNodeType.DataFile:
                    {
                        if (deviceInfo == null) return;

                        if (e == selector.ImageBarButton)
                        {
                            // Climbs to the parent of the element's node: a data file goes up two
                            // levels, a group one. For a data file under device A under folder F,
                            // parentNode ends at F and all children of F are collected.
                            TreeListNode parentNode = elementTree.FocusedNode;
                            if (deviceNode.Type == GroupNodeType.DataFile)
                            {
                                parentNode = parentNode.ParentNode;
                            }
                            parentNode = parentNode.ParentNode;

                            if (!(elementTree.DataSource is List<ElementTreeListNode> dataSource)) return;

                            var guids = new List<Guid>();
                            // At the top level there is no parent, so the request is made with
                            // null as for the primary button.
                            if (parentNode == null)
                            {
                                ((IDeviceSelectorProvider)eventArgs.ShellProvider.DeviceSelector).RequestDataForElements(null);
                                return;
                            }

                            _treeList_Click(dataSource, parentNode.Nodes, guids);
                            nodes.AddRange(guids.Select(guid => eventArgs.ShellProvider.GetElementNodeInfo(ElementType.Device, guid)));
                        }
                        else
                        {
                            // The cursor button requests only the focused element.
                            nodes.Add(deviceInfo);
                        }
                        break;
                    }
            }

            if (!nodes.Any()) return;

            ((IDeviceSelectorProvider)eventArgs.ShellProvider.DeviceSelector).RequestDataForElements(nodes.ToArray());
        }

        internal void UpdateBarItemStates(object e, AGBarEventArgs eventArgs)
        {
            if (!(eventArgs.Module is DeviceSelector selector)) return;

            var node = elementTree.GetDataRecordByNode(elementTree.FocusedNode) as ElementTreeListNode;
            // Image needs any focused record; cursor also needs it not to be a grouping node.
            selector.ImageBarButton.Enabled = node != null;
            selector.CursorBarButton.Enabled = node != null && node.Type != GroupNodeType.None;
        }

        internal void OnRouteStatusClick(object sender, AGBarEventArgs eventArgs)
        {
            if (!(eventArgs.Module is DeviceSelector)) return;

            // The status value comes from the clicked item's Tag, which must be convertible to
            // int.
            SetRouteStatus2(eventArgs.ShellProvider, Convert.ToInt32(((AGBarItem)sender).Tag));
        }

        /// <summary>
        /// This method sets the route status of the focused element and requests its data.
        /// </summary>
        private void SetRouteStatus2(GarraTix.IZennoDor shell, int status)
        {
            if (!(elementTree.GetDataRecordByNode(elementTree.FocusedNode) is ElementTreeListNode deviceNode))
                return;

            GroupOrElementInfo currentDeviceNodeInfo = shell.GetElementNodeInfo(ElementType.Device, GetNodeGuid(deviceNode));
            GroupOrElementInfo newDeviceNodeInfo = currentDeviceNodeInfo;

            // Stops when the GUID resolves to no element info, including Guid.Empty from a failed
            // lookup.
            if (newDeviceNodeInfo == null) return;
            var nodeType = deviceNode.Type;

            // Grouping nodes get no status change; for the others the status is set first and the
            // data then requested again.
            switch (nodeType)
            {
                case GroupNodeType.Group:
                case GroupNodeType.DataFile:
                    ((IDeviceSelectorProvider)shell.DeviceSelector).SetRouteStatus(newDeviceNodeInfo.GUID, status);
                    ((IDeviceSelectorProvider)shell.DeviceSelector).RequestDataForElements(new[] { newDeviceNodeInfo });
                    break;
            }
        }

        /// <summary>
        /// This method appends the next data file to the selected one after confirmation and deletes the next file.
        /// </summary>
        private void MergeFiles(object sender, ItemClickEventArgs e)
        {
            // Both files are needed; SecondarySource is filled by UpdateMenuState.
            if (PrimarySource == null || SecondarySource == null)
                return;

            if (XtraMessageBox.Show(this, MergeFileCaptionStr + $@" ({PrimarySource.fileName} & {SecondarySource.fileName}) {Environment.NewLine}-{MergeWarningMessageStr}", MergingFileCaptionStr, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            try
            {
                // OpenWrite does not truncate, and moving to the end makes the copy an append.
                using (var curFileStream = File.OpenWrite(PrimarySource.fullFileName))
                {
                    curFileStream.Position = curFileStream.Length;
                    using (var nextFileStream = File.OpenRead(SecondarySource.fullFileName))
                    {
                        nextFileStream.CopyTo(curFileStream);
                    }
                }

                // Runs only after both streams are closed and the copy finished; an exception
                // before it leaves the second file in place.
                File.Delete(SecondarySource.fullFileName);
            }
            catch (Exception ex)
            {
                // Errors are logged only, with no message shown to the user.
                string message = string.Format(@"Failed to merge '{0}' & '{1}'", PrimarySource.fileName, SecondarySource.fileName);
                Shell.Logger.LogError(message, ex);
            }
        }

        /// <summary>
        /// This method deletes the selected data file after confirmation.
        /// </summary>
        private void DeleteFile(object sender, ItemClickEventArgs e)
        {
            // Without a selected data file there is nothing to delete.
            if (PrimarySource == null)
            {
                return;
            }

            if (XtraMessageBox.Show(this, $@"{DeleteFileStr} '{PrimarySource.fileName}'", DeletingStr, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            try
            {
                // A failure is logged rather than raised.
                File.Delete(PrimarySource.fullFileName);
            }
            catch (Exception ex)
            {
                Shell.Logger.LogError($@"failed to delete the scheme file - {PrimarySource.fileName}", ex);
            }
        }

        /// <summary>
        /// This method opens the location of the data file or of the device's data folder.
        /// </summary>
        private void OpenFileLocation(object sender, ItemClickEventArgs e)
        {
            // The file must still exist on disk; otherwise the code falls back to the device
            // folder.
            if (PrimarySource != null && !string.IsNullOrEmpty(PrimarySource.fullFileName) && File.Exists(PrimarySource.fullFileName))
            {
                //The / select, argument indicates that the file needs to be highlighted and the folder window be used.
                System.Diagnostics.Process.Start(
                    @"explorer",
                    @"/select, """ + PrimarySource.fullFileName + @"""");
                return;
            }

            // The serial number is looked up from the selected GUID; null means no folder is
            // opened.
            var serialNo = Shell.GetSerialNumber(GetSelectedGuid());

            if (serialNo != null)
            {
                string appLocation = Shell.GetDataFolder();

                if (!string.IsNullOrEmpty(appLocation))
                {
                    // The folder name is the serial number as upper-case hex padded to seven
                    // digits, e.g. 255 gives "00000FF".
                    string deviceLocation = Path.Combine(appLocation, serialNo.Value.ToString("X7"));

                    // Opens the data folder itself when the device folder does not exist.
                    System.Diagnostics.Process.Start(@"explorer",
                        @"""" + (Directory.Exists(deviceLocation) ? deviceLocation : appLocation) + @"""");
                }
            }
        }
    }
}
