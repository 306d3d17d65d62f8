/*
 * Recursive walks over a DevExpress TreeList of group and device nodes, each paired with its
 * ElementTreeListNode by using the tree node's Id as an index into listControlNodes, so that list
 * must stay aligned with node Ids. Group nodes hold no state of their own and only recurse into
 * their children; device nodes carry the checks and online data. The helpers read checked devices
 * into a GUID-to-name map, push a GUID set back into the checkboxes, roll device check states up
 * into group tri-states, refresh online info and status icons from the device selector provider,
 * and flag subtrees that hold listed GUIDs. Each counting helper keeps fresh counters per node and
 * adds them into the caller's ref totals, so every total counts devices only.
 */
using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using GarraTix.UI.ModuleProviders;
using ZennoDor.Modules.ElementSelector;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        #region CollectElementNames
        /// <summary>
        /// Собрать названия отмеченных узлов-устройств
        /// </summary>
        private static void CollectElementNames(List<ElementTreeListNode> listControlNodes, TreeListNodes nodes, Dictionary<Guid, string> names)
        {
            // Devices at any depth are reached through recursion into groups; a GUID met twice
            // keeps the name written last, and each name is Name followed directly by Number with
            // no separator.
            foreach (TreeListNode subNode in nodes)
            {
                var dataNode = listControlNodes[subNode.Id];
                var groupType = dataNode.Type;

                if (groupType == GroupNodeType.GroupNode)
                    CollectElementNames(listControlNodes, subNode.Nodes, names); // get sub-nodes
                else if (groupType == GroupNodeType.DeviceNode && subNode.Checked)
                    names[dataNode.GUID] = dataNode.Name + dataNode.Number;
            }
        }
        #endregion CollectElementNames

        #region ApplyCheckedState
        /// <summary>
        /// Активировать чекбоксы узлов-устройств по списку
        /// </summary>
        private static void ApplyCheckedState(List<ElementTreeListNode> listControlNodes, TreeListNodes nodes, HashSet<Guid> list)
        {
            // Device nodes whose GUID is not in the set are unchecked, so the set replaces the
            // earlier selection instead of adding to it.
            foreach (TreeListNode currentNode in nodes)
            {
                var dataNode = listControlNodes[currentNode.Id];
                var groupType = dataNode.Type;

                if (groupType == GroupNodeType.GroupNode)
                    ApplyCheckedState(listControlNodes, currentNode.Nodes, list);
                else if (groupType == GroupNodeType.DeviceNode)
                    currentNode.Checked = list.Contains(dataNode.GUID);
            }
        }
        #endregion ApplyCheckedState

        #region CountCheckStates

        /// <summary>
        /// Groups add nothing of their own and only pass up their children's totals. A device in
        /// the Indeterminate state adds to the total alone, so a group holding one checked and one
        /// indeterminate device ends up Indeterminate.
        /// </summary>
        private static void CountCheckStates(List<ElementTreeListNode> listControlNodes, TreeListNodes nodes, ref int uncheckedCount, ref int checkedCount, ref int nodeCount)
        {
            foreach (TreeListNode currentNode in nodes)
            {
                var dataNode = listControlNodes[currentNode.Id];
                int unCheckCount = 0;
                int checkCount = 0;
                int summCount = 0;
                var groupType = dataNode.Type;

                if (groupType == GroupNodeType.GroupNode)
                {
                    CountCheckStates(listControlNodes, currentNode.Nodes, ref unCheckCount, ref checkCount, ref summCount);
                    // Example: 2 checked and 1 unchecked device give 1, 2 and 3, which is
                    // Indeterminate. An empty group has 0 equal to 0 and becomes Unchecked.
                    if (unCheckCount == summCount)
                        currentNode.CheckState = CheckState.Unchecked;
                    else if (checkCount == summCount)
                        currentNode.CheckState = CheckState.Checked;
                    else
                        currentNode.CheckState = CheckState.Indeterminate;
                }
                else if (groupType == GroupNodeType.DeviceNode)
                {
                    switch (currentNode.CheckState)
                    {
                        case CheckState.Unchecked: unCheckCount++; break;
                        case CheckState.Checked: checkCount++; break;
                    }
                    summCount++;
                }
                uncheckedCount = uncheckedCount + unCheckCount;
                checkedCount = checkedCount + checkCount;
                nodeCount = nodeCount + summCount;
            }
        }
        #endregion CountCheckStates

        #region Получение текущих OnlineInfo

        /// <summary>
        /// Here checkCount counts devices with local data from the last day, unCheckCount those
        /// from the last hour, and summCount all devices. The recursive call passes them in that
        /// order as selectedCount, messageCount and errorCount, which add up the same three totals.
        /// </summary>
        private static void UpdateOnlineStates(List<ElementTreeListNode> listControlNodes, TreeListNodes nodes, Dictionary<Guid, OnlineInfo[]> listInfos, ref int selectedCount, ref int messageCount, ref int errorCount, DateTime now, IZennoDor agSend, ModComSettings setting)
        {
            foreach (TreeListNode currentNode in nodes)
            {
                var dataNode = listControlNodes[currentNode.Id];
                var groupType = dataNode.Type;
                int checkCount = 0;
                int unCheckCount = 0;
                int summCount = 0;
                if (groupType == GroupNodeType.GroupNode)
                {
                    // A group with a GUID asks the provider for its children's info. A group
                    // without one asks by the non-empty GUIDs of its direct child nodes. Each
                    // deeper group fetches its own.
                    UpdateOnlineStates(listControlNodes, currentNode.Nodes, dataNode.GUID != Guid.Empty
                        ? ((IDeviceSelectorProvider)agSend.DeviceSelector).GetChildrenOnlineInfoArrays(dataNode.GUID)
                        : ((IDeviceSelectorProvider)agSend.DeviceSelector).GetOnlineInfoArray(currentNode.Nodes.Select(p => listControlNodes[p.Id]).Where(p => p.GUID != Guid.Empty).Select(p => p.GUID)),
                        ref checkCount, ref unCheckCount, ref summCount, now, agSend, setting);
                }
                else if (groupType == GroupNodeType.DeviceNode)
                {
                    OnlineInfo onlineInfo = null;
                    if (listInfos != null && listInfos.TryGetValue(dataNode.GUID, out OnlineInfo[] infos) && infos != null)
                    {
                        // Picks the entry with the latest UDT. Among equal UDTs, LastOrDefault
                        // after the descending keys yields the lowest sourceType, the highest
                        // binFormatType and the lowest dataBaseGuid. An empty array gives null.
                        onlineInfo = infos
                            .OrderBy(p => p.finalFields.UDT)
                            .ThenByDescending(p => p.sourceType)
                            .ThenBy(p => p.binFormatType)
                            .ThenByDescending(p => p.dataBaseGuid)
                            .LastOrDefault();

                        // Recency comes only from the lastDT of Local sources, apart from which
                        // entry was picked above.
                        var sourceInfos = infos
                            .Where(p => p.sourceType == SourceType.Local)
                            .SelectMany(p => p.sourceInfoArray)
                            .ToArray();

                        if (sourceInfos.Any())
                        {
                            var udt = sourceInfos.Max(p => p.lastDT);
                            var diffTime = now - udt;
                            // Example: last local data 30 minutes ago counts in both counters, 5
                            // hours ago only in the day counter, and 2 days ago in neither. A time
                            // in the future gives a negative span and counts in both.
                            if (diffTime.Days < 1)
                            {
                                checkCount++;
                                if (diffTime.Hours < 1)
                                    unCheckCount++;
                            }
                        }
                    }
                    dataNode.onlineInfo = onlineInfo;
                    // TimeSpan.MaxValue stands for an unknown age when there is no info or the
                    // timestamp was never set.
                    dataNode.ActualCoords = onlineInfo == null || onlineInfo.finalFields.LastCrdUDT <= DateTime.MinValue ? TimeSpan.MaxValue : (onlineInfo.finalFields.UDT - onlineInfo.finalFields.LastCrdUDT);
                    dataNode.ActualData = onlineInfo == null || onlineInfo.finalFields.LastUDT <= DateTime.MinValue ? TimeSpan.MaxValue : (onlineInfo.finalFields.UDT - onlineInfo.finalFields.LastUDT);
                    summCount++;
                }
                // A device has summCount 1, so index 2 means data within an hour, 1 within a day,
                // and 0 older or none. A group gets 2 only when all its devices are within an
                // hour, and an empty group also gets 2.
                currentNode.StateImageIndex = unCheckCount == summCount
                    ? 2
                    : checkCount == summCount
                        ? 1
                        : 0;

                // View properties are refreshed for groups and devices alike, but only when the
                // module is a DeviceSelector; otherwise the old viewProps stay.
                if (agSend.module is DeviceSelector deviceSelector)
                    dataNode.viewProps = (deviceSelector).getGroupOrDeviceProps(agSend, dataNode.GUID, dataNode.onlineInfo, deviceSelector.getImagePropertiesList);

                selectedCount = selectedCount + checkCount;
                messageCount = messageCount + unCheckCount;
                errorCount = errorCount + summCount;
            }
        }
        #endregion Получение текущих OnlineInfo

        #region MarkMessageFlags
        /// <summary>
        /// Message becomes true on each listed device and on every group above one, while
        /// selectedCount counts only the matching devices. A null set leaves every flag false and
        /// adds zero.
        /// </summary>
        private static void MarkMessageFlags(List<ElementTreeListNode> listControlNodes, TreeListNodes nodes, HashSet<Guid> listCheckedGuids, ref int selectedCount)
        {
            foreach (TreeListNode currentNode in nodes)
            {
                var dataNode = listControlNodes[currentNode.Id];
                int checkCount = 0;
                var groupType = dataNode.Type;
                if (groupType == GroupNodeType.GroupNode)
                    MarkMessageFlags(listControlNodes, currentNode.Nodes, listCheckedGuids, ref checkCount);
                else if (groupType == GroupNodeType.DeviceNode)
                {
                    if (listCheckedGuids != null) // В перспективе не должно быть нулевых значений
                        if (listCheckedGuids.Contains(dataNode.GUID))
                            checkCount++;
                }
                dataNode.Message = checkCount > 0;
                selectedCount = selectedCount + checkCount;
            }
        }
        #endregion MarkMessageFlags
    }
}
