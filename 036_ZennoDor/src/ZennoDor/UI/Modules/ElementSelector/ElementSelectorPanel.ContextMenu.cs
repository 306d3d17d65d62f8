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
        private void UpdateMergeMenuState(ElementTreeListNode e)
        {
            DeleteFileItem.Visibility =
                e.sourceInfo == null && e.SerialNo is null ?
                    BarItemVisibility.Never : BarItemVisibility.Always;

            if (e.sourceInfo?.fileLength is not null and not 0)
            {
                MergeWithNextItem.Visibility = MergeFileItem.Visibility = BarItemVisibility.Always;

                var j = from k in ((IDeviceSelectorProvider)Shell.DeviceSelector).GetSourcesInfo(DeviceGuid)
                        where k.dataBaseGuid == e.sourceInfo.dataBaseGuid
                        orderby k.fileWriteDateTime
                        select k;

                var g = j.ToArray();
                var p = g.FirstOrDefault(k => k.fileName == e.sourceInfo.fileName);
                if (p != null)
                {
                    var n = Array.IndexOf(g, p);
                    MergeWithNextItem.Enabled = n != -1 && n < g.Length - 1;
                    if (MergeWithNextItem.Enabled) MergeSource = g[n + 1];
                    return;
                }
                MergeWithNextItem.Enabled = false;
            }
            else
                MergeWithNextItem.Visibility = MergeFileItem.Visibility = BarItemVisibility.Never;
        }

        private Guid GetNodeGuid(ElementTreeListNode e)
        {
            Guid s = Guid.Empty;
            if (e != null)
            {
                if (e.Type != GroupNodeType.SourceElement)
                    s = e.GUID;
                else
                {
                    TreeListNode g = ElementTree.FocusedNode.ParentNode;
                    if (g != null && ElementTree.DataSource is List<ElementTreeListNode> i)
                        s = i[g.Id].GUID;
                }
            }

            return s;
        }

        private void HandleTreeRefresh(object sender, EventArgs e)
        {
            RemoveContextMenuItems();
        }

        /// <summary>
        /// Retrieves and adds the context menu bar items of the element to the popup menu.
        /// </summary>
        /// <param name="e">The element instance GUID.</param>
        private void AddContextMenuItems(Guid e)
        {
            AgContextBarItem[] g = GetContextBarItems(e);
            if (g != null)
                MenuLinks = contextMenu.AddItems(g).ToArray();
        }

        /// <summary>
        /// Retrieves any context menu bar items from the node provider where the current list type supports it.
        /// </summary>
        /// <param name="e">The element instance GUID.</param>
        /// <returns>If the provider supports the list type; returns the context menu items.</returns>
        private AgContextBarItem[] GetContextBarItems(Guid e)
        {
            if (elementType == ElementType.DeviceInstance)
                return Shell.DeviceContextMenu.GetBarItems(e);

            return null;
        }

        /// <summary>
        /// Releases hosted context menu items if they exist.
        /// </summary>
        private void RemoveContextMenuItems()
        {
            if (MenuLinks != null)
            {
                foreach (BarItemLink j in MenuLinks.AsEnumerable().Reverse())
                {
                    contextMenu.ItemLinks.Remove(j);
                    barManager.Items.Remove(j.Item);
                }
                MenuLinks = null;
            }
        }

        private void RequestSelectedElements(object sender, ItemClickEventArgs e)
        {
            ElementTreeListNode r = (ElementTreeListNode)ElementTree.GetDataRecordByNode(ElementTree.FocusedNode);
            GroupOrElementInfo g = Shell.GetElementNodeInfo(ElementType.DeviceInstance, GetNodeGuid(r));
            var j = new List<GroupOrElementInfo>();
            switch (r.Type)
            {
                case GroupNodeType.Group:
                    if (ElementTree.DataSource is List<ElementTreeListNode> s)
                    {
                        List<Guid> p = new();
                        CollectGroupGuids(s, ElementTree.FocusedNode.Nodes, p);
                        j.AddRange(p.Select(GetSelectedElementInfo));
                    }
                    break;

                case GroupNodeType.Device:
                case GroupNodeType.SourceElement:
                    if (g != null)
                        j.Add(g);
                    break;
            }

            if (j.Any())
                ((IDeviceSelectorProvider)Shell.DeviceSelector).RequestDataForElements(j.ToArray());
        }

        internal void RequestSelectedElementData(object sender, AGBarEventArgs e)
        {
            if (e.Module is not DeviceSelector i) return;
            GroupOrElementInfo[] infos = null;
            switch (sender)
            {
                case var _ when sender == i.PrimaryBarButton || sender == i.SecondaryBarButton:
                    break;

                case var _ when sender == i.TertiaryBarButton || sender == i.QuaternaryBarButton:
                {
                    ElementTreeListNode r = (ElementTreeListNode)ElementTree.GetDataRecordByNode(ElementTree.FocusedNode);
                    GroupOrElementInfo g = e.ShellProvider.GetElementNodeInfo(ElementType.DeviceInstance, GetNodeGuid(r));
                    List<GroupOrElementInfo> x = new();
                    switch (r.Type)
                    {
                        case GroupNodeType.Group:
                        {
                            if (sender == i.QuaternaryBarButton) return;

                            if (ElementTree.DataSource is not List<ElementTreeListNode> j) return;

                            List<Guid> s = new();
                            CollectGroupGuids(j, ElementTree.FocusedNode.Nodes, s);
                            x.AddRange(s.Select(k => e.ShellProvider.GetElementNodeInfo(ElementType.DeviceInstance, k)));
                            break;
                        }

                        case GroupNodeType.Device:
                        case GroupNodeType.SourceElement:
                        {
                            if (g == null) return;

                            if (sender == i.TertiaryBarButton)
                            {
                                TreeListNode j = ElementTree.FocusedNode;
                                if (r.Type == GroupNodeType.SourceElement) j = j.ParentNode;
                                j = j.ParentNode;
                                if (ElementTree.DataSource is not List<ElementTreeListNode> s) return;
                                List<Guid> n = new();
                                if (j != null)
                                {
                                    CollectGroupGuids(s, j.Nodes, n);
                                    x.AddRange(n.Select(k => e.ShellProvider.GetElementNodeInfo(ElementType.DeviceInstance, k)));
                                }
                                else
                                {
                                    ((IDeviceSelectorProvider)e.ShellProvider.DeviceSelector).RequestDataForElements(null);
                                    return;
                                }
                            }
                            else
                                x.Add(g);
                            break;
                        }
                    }
                    if (!x.Any()) return;

                    infos = x.ToArray();
                    break;
                }

                default:
                    return;
            }

            ((IDeviceSelectorProvider)e.ShellProvider.DeviceSelector).RequestDataForElements(infos);
        }

        internal void UpdateItemEnabledState(object sender, AGBarEventArgs e)
        {
            DeviceSelector n = e.Module as DeviceSelector;
            DeviceSelector p = n;
            if (p == null) return;
            ElementTreeListNode i = (ElementTreeListNode)ElementTree.GetDataRecordByNode(ElementTree.FocusedNode);
            p.TertiaryBarButton.Enabled = i != null;
            AGBarButton j = p.QuaternaryBarButton;
            j.Enabled = i != null && i.Type != GroupNodeType.Group;
        }

        internal void HandleRouteBarItemClick(object sender, AGBarEventArgs e)
        {
            if (e.Module is not DeviceSelector) return;

            ApplyRouteStatus(e.ShellProvider, Convert.ToInt32(((AGBarItem)sender).Tag));
        }

        private void ApplyRouteStatus(GarraTix.IZennoDor e, int f)
        {
            ElementTreeListNode r = (ElementTreeListNode)ElementTree.GetDataRecordByNode(ElementTree.FocusedNode);
            GroupOrElementInfo g = e.GetElementNodeInfo(ElementType.DeviceInstance, GetNodeGuid(r));
            if (g is null) return;
            switch (r.Type)
            {
                case GroupNodeType.Device:
                case GroupNodeType.SourceElement:
                    ((IDeviceSelectorProvider)e.DeviceSelector).SetRouteStatus(g.GUID, f);
                    ((IDeviceSelectorProvider)e.DeviceSelector).RequestDataForElements(new[] { g });
                    break;
            }
        }

        private void MergeFiles(object sender, ItemClickEventArgs e)
        {
            if (CurrentSource == null || MergeSource == null) return;
            if (XtraMessageBox.Show(this, MergeFileCaptionStr +
                                    string.Format("'{0}'\r\n\r\n-->to\r\n\r\n'{1}'{3}{2}",
                                        CurrentSource.fileName, MergeSource.fileName,
                                        Environment.NewLine, MergeWarningMessageStr), MergingFileCaptionStr,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            try
            {
                using Stream j = File.OpenWrite(CurrentSource.fullFileName);
                j.Position = j.Length;
                using Stream s = File.OpenRead(MergeSource.fullFileName);
                s.CopyTo(j);
                File.Delete(MergeSource.fullFileName);
            }
            catch (Exception ex)
            {
                string s = $"Failed to merge data from file '{CurrentSource.fileName}' with data from file '{MergeSource.fileName}'";
                Shell.Logger.LogError(s, ex);
            }
        }

        private void DeleteSourceFile(object sender, ItemClickEventArgs e)
        {
            if (CurrentSource == null) return;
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
