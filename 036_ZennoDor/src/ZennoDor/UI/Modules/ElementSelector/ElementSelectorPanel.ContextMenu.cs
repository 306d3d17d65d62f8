/*
 * Handles the element tree's context menu and device-selector toolbar actions, all driven by the
 * tree's focused node. UpdateMergeMenuState shows or hides the delete and merge items from the
 * node's source file and picks the next file to merge into, storing it in MergeSource for
 * MergeFiles to read later. Context menu items supplied by the shell are added for device
 * instances, and the links are kept in MenuLinks so a tree refresh can remove them. The request
 * and route handlers turn the focused group, device or source element into element infos and pass
 * them to the device selector provider.
 */
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Extenders;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// The delete item stays hidden only when the node has neither source info nor a serial
        /// number. The merge items appear only for a source with a known, non-zero file length.
        /// </summary>
        private void UpdateMergeMenuState(ElementTreeListNode node)
        {
            DeleteFileItem.Visibility =
                node.sourceInfo == null && node.SerialNo is null ?
                    BarItemVisibility.Never : BarItemVisibility.Always;

            if (node.sourceInfo?.fileLength is not null and not 0)
            {
                MergeWithNextItem.Visibility = MergeFileItem.Visibility = BarItemVisibility.Always;

                // Only sources that share the focused source's dataBaseGuid are candidates,
                // ordered oldest write time first, so the merge target is the file written just
                // after the focused one.
                var sources = from source in ((IDeviceSelectorProvider)Shell.DeviceSelector).GetSourcesInfo(DeviceGuid)
                        where source.dataBaseGuid == node.sourceInfo.dataBaseGuid
                        orderby source.fileWriteDateTime
                        select source;

                var ordered = sources.ToArray();
                var current = ordered.FirstOrDefault(source => source.fileName == node.sourceInfo.fileName);
                // The focused file is matched by fileName. For files A, B and C ordered by write
                // time, focusing B gives index 1 < 2, which enables the item and sets MergeSource
                // to C. Focusing C gives index 2, which disables the item and leaves MergeSource
                // as it was.
                if (current != null)
                {
                    var index = Array.IndexOf(ordered, current);
                    MergeWithNextItem.Enabled = index != -1 && index < ordered.Length - 1;
                    if (MergeWithNextItem.Enabled) MergeSource = ordered[index + 1];
                    return;
                }
                // No source with the focused file's name was found among the siblings, so there is
                // nothing to merge with.
                MergeWithNextItem.Enabled = false;
            }
            else
                MergeWithNextItem.Visibility = MergeFileItem.Visibility = BarItemVisibility.Never;
        }

        /// <summary>
        /// Returns the node's own GUID, or for a source element the GUID of its parent in the tree.
        /// The parent is taken from the tree's focused node, not from the argument, and parent.Id
        /// is used as an index into the data source list. The result is Guid.Empty for a null node,
        /// a parentless source element or a data source that is not a list.
        /// </summary>
        private Guid GetNodeGuid(ElementTreeListNode node)
        {
            Guid guid = Guid.Empty;
            if (node != null)
            {
                if (node.Type != GroupNodeType.SourceElement)
                    guid = node.GUID;
                else
                {
                    TreeListNode parent = ElementTree.FocusedNode.ParentNode;
                    if (parent != null && ElementTree.DataSource is List<ElementTreeListNode> nodes)
                        guid = nodes[parent.Id].GUID;
                }
            }

            return guid;
        }

        /// <summary>
        /// Drops the hosted context menu items whenever the tree refreshes, so links from an
        /// earlier element are not kept in the popup.
        /// </summary>
        private void HandleTreeRefresh(object sender, EventArgs e)
        {
            RemoveContextMenuItems();
        }

        /// <summary>
        /// Retrieves and adds the context menu bar items of the element to the popup menu.
        /// </summary>
        /// <param name="elementGuid">The element instance GUID.</param>
        private void AddContextMenuItems(Guid elementGuid)
        {
            AgContextBarItem[] items = GetContextBarItems(elementGuid);
            if (items != null)
                MenuLinks = contextMenu.AddItems(items).ToArray();
        }

        /// <summary>
        /// Retrieves any context menu bar items from the node provider where the current list type supports it.
        /// </summary>
        /// <param name="elementGuid">The element instance GUID.</param>
        /// <returns>If the provider supports the list type; returns the context menu items.</returns>
        private AgContextBarItem[] GetContextBarItems(Guid elementGuid)
        {
            if (elementType == ElementType.DeviceInstance)
                return Shell.DeviceContextMenu.GetBarItems(elementGuid);

            return null;
        }

        /// <summary>
        /// Releases hosted context menu items if they exist.
        /// </summary>
        private void RemoveContextMenuItems()
        {
            if (MenuLinks != null)
            {
                // Removes the links in reverse order of addition, taking each link off the popup
                // and then its item off the bar manager.
                foreach (BarItemLink link in MenuLinks.AsEnumerable().Reverse())
                {
                    contextMenu.ItemLinks.Remove(link);
                    barManager.Items.Remove(link.Item);
                }
                // Clearing the field makes a repeated call do nothing.
                MenuLinks = null;
            }
        }

        /// <summary>
        /// For a group, requests data for the elements collected from the focused node's children.
        /// For a device or source element, requests data for that single element. Nothing is
        /// requested when the list ends up empty.
        /// </summary>
        private void RequestSelectedElements(object sender, ItemClickEventArgs e)
        {
            ElementTreeListNode record = (ElementTreeListNode)ElementTree.GetDataRecordByNode(ElementTree.FocusedNode);
            GroupOrElementInfo info = Shell.GetElementNodeInfo(ElementType.DeviceInstance, GetNodeGuid(record));
            var elements = new List<GroupOrElementInfo>();
            switch (record.Type)
            {
                case GroupNodeType.Group:
                    if (ElementTree.DataSource is List<ElementTreeListNode> nodes)
                    {
                        List<Guid> guids = new();
                        CollectGroupGuids(nodes, ElementTree.FocusedNode.Nodes, guids);
                        elements.AddRange(guids.Select(GetSelectedElementInfo));
                    }
                    break;

                case GroupNodeType.Device:
                case GroupNodeType.SourceElement:
                    if (info != null)
                        elements.Add(info);
                    break;
            }

            if (elements.Any())
                ((IDeviceSelectorProvider)Shell.DeviceSelector).RequestDataForElements(elements.ToArray());
        }

        /// <summary>
        /// The primary and secondary buttons request data with a null list. The tertiary button
        /// requests every element in the group that contains the focused item. The quaternary
        /// button requests only the focused device or source element. Any other sender makes no
        /// request.
        /// </summary>
        internal void RequestSelectedElementData(object sender, AGBarEventArgs e)
        {
            if (e.Module is not DeviceSelector selector) return;
            GroupOrElementInfo[] infos = null;
            switch (sender)
            {
                // These buttons leave infos null, so the provider is called with null after the
                // switch.
                case var _ when sender == selector.PrimaryBarButton || sender == selector.SecondaryBarButton:
                    break;

                case var _ when sender == selector.TertiaryBarButton || sender == selector.QuaternaryBarButton:
                {
                    ElementTreeListNode record = (ElementTreeListNode)ElementTree.GetDataRecordByNode(ElementTree.FocusedNode);
                    GroupOrElementInfo info = e.ShellProvider.GetElementNodeInfo(ElementType.DeviceInstance, GetNodeGuid(record));
                    List<GroupOrElementInfo> elements = new();
                    switch (record.Type)
                    {
                        case GroupNodeType.Group:
                        {
                            // The quaternary button acts on single elements only, which matches
                            // UpdateItemEnabledState disabling it for groups.
                            if (sender == selector.QuaternaryBarButton) return;

                            if (ElementTree.DataSource is not List<ElementTreeListNode> nodes) return;

                            List<Guid> guids = new();
                            CollectGroupGuids(nodes, ElementTree.FocusedNode.Nodes, guids);
                            elements.AddRange(guids.Select(guid => e.ShellProvider.GetElementNodeInfo(ElementType.DeviceInstance, guid)));
                            break;
                        }

                        case GroupNodeType.Device:
                        case GroupNodeType.SourceElement:
                        {
                            if (info == null) return;

                            if (sender == selector.TertiaryBarButton)
                            {
                                // Climbs to the containing group: a source element moves up two
                                // levels (source to device to group), a device moves up one.
                                TreeListNode parent = ElementTree.FocusedNode;
                                if (record.Type == GroupNodeType.SourceElement) parent = parent.ParentNode;
                                parent = parent.ParentNode;
                                if (ElementTree.DataSource is not List<ElementTreeListNode> nodes) return;
                                List<Guid> guids = new();
                                if (parent != null)
                                {
                                    CollectGroupGuids(nodes, parent.Nodes, guids);
                                    elements.AddRange(guids.Select(guid => e.ShellProvider.GetElementNodeInfo(ElementType.DeviceInstance, guid)));
                                }
                                else
                                {
                                    ((IDeviceSelectorProvider)e.ShellProvider.DeviceSelector).RequestDataForElements(null);
                                    return;
                                }
                            }
                            else
                                elements.Add(info);
                            break;
                        }
                    }
                    if (!elements.Any()) return;

                    infos = elements.ToArray();
                    break;
                }

                default:
                    return;
            }

            ((IDeviceSelectorProvider)e.ShellProvider.DeviceSelector).RequestDataForElements(infos);
        }

        /// <summary>
        /// Runs before the buttons are used: the tertiary button needs any focused record, and the
        /// quaternary button needs a focused record that is not a group.
        /// </summary>
        internal void UpdateItemEnabledState(object sender, AGBarEventArgs e)
        {
            DeviceSelector selector = e.Module as DeviceSelector;
            if (selector == null) return;
            ElementTreeListNode record = (ElementTreeListNode)ElementTree.GetDataRecordByNode(ElementTree.FocusedNode);
            selector.TertiaryBarButton.Enabled = record != null;
            selector.QuaternaryBarButton.Enabled = record != null && record.Type != GroupNodeType.Group;
        }

        internal void HandleRouteBarItemClick(object sender, AGBarEventArgs e)
        {
            if (e.Module is not DeviceSelector) return;

            // The clicked bar item's Tag carries the route status, converted to an int with
            // Convert.ToInt32.
            ApplyRouteStatus(e.ShellProvider, Convert.ToInt32(((AGBarItem)sender).Tag));
        }

        private void ApplyRouteStatus(GarraTix.IZennoDor shell, int status)
        {
            ElementTreeListNode record = (ElementTreeListNode)ElementTree.GetDataRecordByNode(ElementTree.FocusedNode);
            GroupOrElementInfo info = shell.GetElementNodeInfo(ElementType.DeviceInstance, GetNodeGuid(record));
            if (info is null) return;
            // Groups are ignored. For a device or source element the status is set first, and then
            // the element's data is requested again so the new status is shown.
            switch (record.Type)
            {
                case GroupNodeType.Device:
                case GroupNodeType.SourceElement:
                    ((IDeviceSelectorProvider)shell.DeviceSelector).SetRouteStatus(info.GUID, status);
                    ((IDeviceSelectorProvider)shell.DeviceSelector).RequestDataForElements(new[] { info });
                    break;
            }
        }

        private void MergeFiles(object sender, ItemClickEventArgs e)
        {
            // MergeSource comes from the last UpdateMergeMenuState call, and the data of
            // MergeSource is appended to CurrentSource.
            if (CurrentSource == null || MergeSource == null) return;
            // The prompt shows the file the data comes from, an arrow, and the file it goes into,
            // followed by the warning text and a newline.
            if (XtraMessageBox.Show(this, MergeFileCaptionStr +
                                    string.Format("'{0}'\r\n\r\n-->to\r\n\r\n'{1}'{3}{2}",
                                        CurrentSource.fileName, MergeSource.fileName,
                                        Environment.NewLine, MergeWarningMessageStr), MergingFileCaptionStr,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            try
            {
                using Stream target = File.OpenWrite(CurrentSource.fullFileName);
                // File.OpenWrite does not truncate, so moving to the end makes the copy append to
                // the existing data.
                target.Position = target.Length;
                using Stream source = File.OpenRead(MergeSource.fullFileName);
                source.CopyTo(target);
                // The merged-in file is deleted only after the copy finishes without an exception.
                File.Delete(MergeSource.fullFileName);
            }
            catch (Exception ex)
            {
                string message = $"Failed to merge data from file '{CurrentSource.fileName}' with data from file '{MergeSource.fileName}'";
                Shell.Logger.LogError(message, ex);
            }
        }

        private void DeleteSourceFile(object sender, ItemClickEventArgs e)
        {
            if (CurrentSource == null) return;
            // The file is removed only after the user confirms with Yes.
            if (XtraMessageBox.Show(this, $"{DeleteFileStr}'{CurrentSource.fileName}'",
                                    DeletingStr, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            try
            {
                File.Delete(CurrentSource.fullFileName);
            }
            catch (Exception ex)
            {
                Shell.Logger.LogError($"Failed to delete file '{CurrentSource.fileName}'", ex);
            }
        }
    }
}
