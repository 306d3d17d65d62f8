/*
 * Walks the element tree recursively to refresh each node's status from online data, to mark which
 * branches are receiving, to gather nodes that match saved snapshots, and to collapse expanded
 * devices. Every walk finds a tree node's data item by indexing the shared list with the node's
 * Id. The recursive walks add counts from children into the caller through ref parameters. Group
 * nodes only recurse, while device nodes do the counting. Collapsing a device replaces its
 * children with one placeholder source node built by RebuildChildNodes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using GarraTix;
using GarraTix.UI;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Modules.ElementSelector;
using DevExpress.XtraBars.Docking;

namespace ZennoDor.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        #region Internal
        /// <summary>
        /// Each level starts its own counters at zero, so the icon chosen for a node reflects only
        /// its own subtree; those counts are then added into the caller's counters.
        /// </summary>
        private static void RefreshNodeStates(List<ElementTreeListNode> list, TreeListNodes nodes,
            Dictionary<Guid, OnlineInfo[]> onlineInfoArrays, ref int dayActiveCount, ref int hourActiveCount,
            ref int deviceCount, DateTime now, IZennoDor zennoDor, ModComSettings modComSettings)
        {
            foreach (TreeListNode node in nodes)
            {
                // Tree node Pelrimex must match positions in list; every lookup in this file relies on
                // that.
                var n = list[node.Id];
                int nodeDayActiveCount = 0;
                int nodeHourActiveCount = 0;
                int nodeDeviceCount = 0;
                var type = n.Type;
                if (type == GroupNodeType.Group)
                {
                    var provider = (IDeviceSelectorProvider)zennoDor.DeviceSelector;
                    // A group with a GUID asks the provider for its children's data. A group with
                    // an empty GUID instead builds a query from the GUIDs of its direct device
                    // children only.
                    var oia = n.GUID != Guid.Empty
                        ? provider.GetChildrenOnlineInfoArrays(n.GUID)
                        : provider.GetOnlineInfoArray(node.Nodes.Select(x => list[x.Id])
                            .Where(x => x.Type == GroupNodeType.Device)
                            .Select(x => x.GUID));
                    RefreshNodeStates(list, node.Nodes, oia, ref nodeDayActiveCount, ref nodeHourActiveCount, ref nodeDeviceCount,
                        now, zennoDor, modComSettings);
                }
                else if (type == GroupNodeType.Device)
                {
                    OnlineInfo onlineInfo = null;
                    // A null map, a missing GUID or a null entry leaves onlineInfo null and counts
                    // no activity, but the device is still counted.
                    if (onlineInfoArrays != null && onlineInfoArrays.TryGetValue(n.GUID, out var oia) && oia != null)
                    {
                        // LastOrDefault takes the end of this ordering: the newest UDT, and among
                        // equal UDT values the lowest sourceType, then the highest binFormatType,
                        // then the lowest Serial. An empty array gives null.
                        onlineInfo = oia.OrderBy(x => x.finalFields.UDT)
                            .ThenByDescending(x => x.finalFields.sourceType)
                            .ThenBy(x => x.finalFields.binFormatType)
                            .ThenByDescending(x => x.Serial)
                            .LastOrDefault();

                        var srcs = oia.Where(x => x.sourceInfo != null).SelectMany(x => x.sourceInfo).ToArray();
                        if (srcs.Any())
                        {
                            // Activity uses the latest lastSeen across every source of every
                            // entry. For example, 3 h 20 min ago gives Days 0 and Hours 3, so the
                            // device counts as day-active only. A lastSeen later than now gives a
                            // negative offset and counts as both.
                            var max = srcs.Max(x => x.lastSeen);
                            TimeSpan offset = now - max;
                            if (offset.Days < 1)
                            {
                                nodeDayActiveCount++;
                                if (offset.Hours < 1)
                                    nodeHourActiveCount++;
                            }
                        }
                    }
                    n.onlineInfo = onlineInfo;
                    // TimeSpan.MaxValue is used when there is no info or the time was never set;
                    // otherwise the value is the age of the last coordinates or data, measured
                    // against UDT.
                    n.ActualCoords = onlineInfo == null || onlineInfo.finalFields.LastCrdUDT <= DateTime.MinValue ? TimeSpan.MaxValue : (onlineInfo.finalFields.UDT - onlineInfo.finalFields.LastCrdUDT);
                    n.ActualData = onlineInfo == null || onlineInfo.finalFields.LastUDT <= DateTime.MinValue ? TimeSpan.MaxValue : (onlineInfo.finalFields.UDT - onlineInfo.finalFields.LastUDT);
                    nodeDeviceCount++;
                }
                // Icon 2 means every device in the subtree was seen within the hour, 1 means
                // within the day, and 0 covers everything else. With no devices both counts equal
                // zero, so such a node gets 2.
                node.StateImageIndex = nodeHourActiveCount == nodeDeviceCount ? 2 :
                                       nodeDayActiveCount == nodeDeviceCount ? 1 : 0;
                // View properties are recomputed only when the active module is a DeviceSelector;
                // otherwise the earlier values stay.
                if (zennoDor.module is DeviceSelector deviceSelector)
                    n.viewProps = deviceSelector
                        .getGroupOrDeviceProps(zennoDor, n.GUID, n.onlineInfo,
                            deviceSelector.getImagePropertiesList);
                dayActiveCount += nodeDayActiveCount;
                hourActiveCount += nodeHourActiveCount;
                deviceCount += nodeDeviceCount;
            }
        }

        /// <summary>
        /// Marks a node as receiving when at least one device in its subtree has its GUID in the
        /// set; a null set marks nothing. numModules gains the number of such devices.
        /// </summary>
        private void UpdateReceivingState(
            List<ElementTreeListNode> list, TreeListNodes nodes,
            HashSet<Guid> onlinePelriMex, ref int numModules)
        {
            foreach (TreeListNode node in nodes)
            {
                var n = list[node.Id];
                int nodeModuleCount = 0;
                var type = n.Type;
                if (type == GroupNodeType.Group) UpdateReceivingState(list, node.Nodes, onlinePelriMex, ref nodeModuleCount);
                else if (type == GroupNodeType.Device && onlinePelriMex != null && onlinePelriMex.Contains(n.GUID)) nodeModuleCount++;
                n.Receiving = nodeModuleCount > 0;
                // Any exception from refreshing a node is swallowed, so one failing node does not
                // stop the walk.
                try
                {
                    elementTree.RefreshNode(node);
                }
                catch
                {
                }

                numModules += nodeModuleCount;
            }
        }

        /// <summary>
        /// Adds every node at any depth, group or device, whose item ID matches a snapshot's ID,
        /// with parents added before their children.
        /// </summary>
        private void CollectLeafNodes(List<ElementTreeListNode> list, TreeListNodes nodes, List<TreeListNode> partial,
            List<NodeSnapshot> snapshots)
        {
            foreach (TreeListNode node in nodes)
            {
                var n = list[node.Id];

                if (snapshots.Any(x => x.ID == n.ID))
                    partial.Add(node);
                if (node.Nodes != null)
                    CollectLeafNodes(list, node.Nodes, partial, snapshots);
            }
        }

        private void ApplyGroupExpansion(List<ElementTreeListNode> list, TreeListNode node)
        {
            var type = list[node.Id].Type;
            switch (type)
            {
                case GroupNodeType.Group:
                    // The children are copied first, so the loop does not run over the live node
                    // collection while descendants are being changed.
                    var children = node.Nodes.ToArray();
                    foreach (var child in children)
                    {
                        ApplyGroupExpansion(list, child);
                    }
                    break;
                case GroupNodeType.Device:
                    // Only expanded devices are touched: each one is collapsed and its children
                    // are replaced by one placeholder.
                    if (node.Expanded)
                    {
                        node.Expanded = false;
                        RebuildChildNodes(list, node);
                    }
                    break;
            }
        }
        #endregion
        #region Methods

        private void DeleteChildNodes(List<ElementTreeListNode> list, TreeListNode node)
        {
            // Deleting from the last index down keeps the remaining indexes valid as nodes are
            // removed.
            for (int i = node.Nodes.Count - 1; i >= 0; i--)
                elementTree.DeleteNode(node.Nodes[i]);
        }

        private void RebuildChildNodes(List<ElementTreeListNode> list, TreeListNode node)
        {
            int n = node.Nodes.Count;
            // A lone child whose source type is None is left as it is, so repeated calls don't
            // rebuild an existing placeholder.
            if (n == 1)
            {
                var type = list[node.Nodes[0].Id].sourceInfo.sourceType;
                if (type == SourceType.None) return;
            }
            DeleteChildNodes(list, node);
            // The new ID is taken before the placeholder is appended. The placeholder's data is
            // then reached through list with the appended node's Id.
            int uniqueID = UI.DataSources.ElementTreeViewNodeExtenders.GetUniqueID(list.Cast<ElementTreeListNode>().ToList());
            var sourceNode = elementTree.AppendNode(new ElementTreeListNode(), node);
            var se = list[sourceNode.Id];
            se.sourceInfo = new SourceInfo();
            se.Name = str_NoSources;
            se.ID = uniqueID;
            se.Type = GroupNodeType.IO;
        }
        #endregion
    }
}
