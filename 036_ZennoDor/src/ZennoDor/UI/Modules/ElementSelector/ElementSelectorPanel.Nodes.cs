namespace ZennoDor.UI.Modules.ElementSelector
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.XtraTreeList.Nodes;
    using GarraTix;
    using GarraTix.UI.ModuleProviders;
    using ZennoDor.Modules.ElementSelector;
    using ZennoDor.UI.DataSources;

    // The tree's node work the panel calls and no file holds.
    public partial class ElementSelectorPanel
    {
        /// <summary>The collapsed node's remembered expansion key (a key of the same element at the same place).</summary>
        private sealed class GroupTargetFilter
        {
            public ElementTreeListNode Node;

            public bool MatchesNodeKey(NodeKey key) => key.NotAllowed(Node);
        }

        /// <summary>
        /// Sets Receiving on every device whose GUID is in the set, and on every group that has at least one such device
        /// anywhere below it (as MarkMessageFlags sets Message).
        /// </summary>
        private static void MarkReceivingFlags(List<ElementTreeListNode> listControlNodes, TreeListNodes nodes, HashSet<Guid> listCheckedGuids, ref int selectedCount)
        {
            foreach (TreeListNode currentNode in nodes)
            {
                var dataNode = listControlNodes[currentNode.Id];
                int checkCount = 0;
                if (dataNode.Type == GroupNodeType.GroupNode)
                    MarkReceivingFlags(listControlNodes, currentNode.Nodes, listCheckedGuids, ref checkCount);
                else if (dataNode.Type == GroupNodeType.DeviceNode && listCheckedGuids != null && listCheckedGuids.Contains(dataNode.GUID))
                    checkCount++;
                dataNode.Receiving = checkCount > 0;
                selectedCount += checkCount;
            }
        }

        /// <summary>
        /// Checks or clears the nodes below a checked node, all the way down, and collects the devices among them.
        /// </summary>
        private void PropagateCheckState(List<ElementTreeListNode> dataSource, TreeListNodes nodes, bool isChecked, HashSet<Guid> guids)
        {
            foreach (TreeListNode node in nodes)
            {
                node.Checked = isChecked;
                var item = dataSource[node.Id];
                if (item.Type == GroupNodeType.deviceUnit && item.GUID != Guid.Empty)
                    guids.Add(item.GUID);
                PropagateCheckState(dataSource, node.Nodes, isChecked, guids);
            }
        }

        /// <summary>
        /// A device's rows of its data sources, made when the device is expanded: the sources the device selector gives for
        /// it, the newest first (as many as the depth allows, all when it is 0); with none, or with the files view off, the
        /// rows stay as they are.
        /// </summary>
        private void UpdateDeviceTreeNode(List<ElementTreeListNode> nodes, TreeListNode deviceNode, bool filesViewOff, bool expandOnFind, int depth, GarraTix.IZennoDor shell)
        {
            var device = nodes[deviceNode.Id];
            if (filesViewOff || shell == null || device.Type != GroupNodeType.Element || device.GUID == Guid.Empty)
                return;
            var sources = (shell.DeviceSelector as IDeviceSelectorProvider)?.GetSourcesInfo(device.GUID);
            if (sources == null || sources.Length == 0)
                return;
            DeleteChildNodes(nodes, deviceNode);
            foreach (var source in sources.OrderByDescending(s => s.lastDT).Take(depth > 0 ? depth : int.MaxValue))
            {
                int id = ElementTreeViewNodeExtenders.GetUniqueID(nodes);
                TreeListNode sourceNode = ElementTree.AppendNode(new ElementTreeListNode(), deviceNode);
                var info = nodes[sourceNode.Id];
                info.sourceInfo = source;
                info.Name = source.fileName ?? source.sourceType.ToString();
                info.GUID = device.GUID;
                info.ID = id;
                info.Type = GroupNodeType.SourceElement;
            }
            if (expandOnFind)
                deviceNode.Expanded = true;
        }

        /// <summary>
        /// Brings an expanded node's rows back after the tree was rebuilt: a device gets its sources again (true); a group
        /// is left to the caller (false).
        /// </summary>
        private bool RestoreNodeExpansion(List<ElementTreeListNode> nodes, TreeListNode treeNode, bool filesViewOff, bool expandOnFind, int depth, GarraTix.IZennoDor shell)
        {
            if (nodes[treeNode.Id].Type != GroupNodeType.Element)
                return false;
            UpdateDeviceTreeNode(nodes, treeNode, filesViewOff, expandOnFind, depth, shell);
            return true;
        }
    }
}
