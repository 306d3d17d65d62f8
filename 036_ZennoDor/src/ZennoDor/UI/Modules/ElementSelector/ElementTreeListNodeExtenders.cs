/*
 * Turns element and group info into flat lists of tree-list nodes, where each node carries an ID
 * and a ParentID that link it to its parent. CreateList is the entry point. It uses a virtual
 * tree, a grouping-info hierarchy (filled through AddNodeToGroups and flattened by the recursive
 * AddGroupNodes), a flat element list, or the Parent links in the input array. The caller passes
 * an ID counter by ref, which is advanced as nodes are numbered. SetNamesAndNumbers and
 * SetImageIndexes then fill in display values in place through the delegates they are given. They
 * skip nodes with an empty GUID, so group nodes keep the name and image copied when they were
 * created.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GarraTix;
using GarraTix.Extenders;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Classes.ModuleProviders;

namespace ZennoDor.UI.Modules.ElementSelector
{
    public static partial class ElementTreeListNodeExtenders
    {
        #region Creation

        /// <summary>
        /// Builds a group-type row from a grouping node. The GUID is set to Guid.Empty, so both
        /// setter methods skip this row, and the copied name, image index and hue stay as they are.
        /// </summary>
        public static ElementTreeListNode CreateElementTreeListNodeFromGroupTreeListNode
            (GroupTreeListNode groupNode, int ID, int ParentID) =>
            new ElementTreeListNode()
            {
                Type = GroupNodeType.Group,
                GUID = Guid.Empty,
                Name = groupNode.Name,
                path = groupNode.path,
                isUnknown = groupNode.isUnknown,
                statusImage = groupNode.statusImage,
                hue = groupNode.hue,
                ImageIndex = groupNode.ImageIndex,
                ID = ID,
                ParentID = ParentID,
            };

        public static void CreateDataSourceNodes(List<ElementTreeListNode> treeViewNodes, string noSourcesText, int id)
        {
            // The count is taken once, before the loop, so the placeholder rows appended below are
            // not visited again.
            for(int i = 0, count = treeViewNodes.Count; i < count; i++)
            {
                ElementTreeListNode node = treeViewNodes[i];
                if(node.Type == GroupNodeType.Element)
                {
                    ElementTreeListNode elementNode = node;
                    // Each element gets a child row that shows noSourcesText. The id parameter is
                    // passed by value, so the increments here stay local and the caller's counter
                    // does not move.
                    treeViewNodes.Add(new ElementTreeListNode(noSourcesText, id++, elementNode.ID));
                }
            }
        }

        #endregion

        #region Setting values

        public static void SetNamesAndNumbers
            (this List<ElementTreeListNode> treeViewNodes, ElementType element, GetModuleSettings getMySettings, GetElementProps getElementProps, GetSerialNo getSerialNumber, GetElementNodeInfo? getElementNodeInfo)
        {
            // Check for missing list
            if(treeViewNodes is null) { return; }

            // Get index-independent settings
            IAutoGRAPHSettings[] result = getMySettings(SettingsType.Visibilities, ElementType.Data, Guid.Empty, InheritType.NoInherit);
            IAutoGRAPHSettings? s;
            // Only the first entry of the settings array is used. A null array leaves s as null.
            if(result is not null) { s = result[0]; }
            else { s = null; }
            if (s is ModIndSettings ind) {
                int squarePlaces = ind.squareDecPlacesNum;
                int perimPlaces = ind.perimeterDecPlacesNum;
            }

            RegistryProperty identifier = new RegistryProperty(ResourceStrings.DecryptString("59A42BB9", 62781));
            RegistryProperty user = new RegistryProperty(ResourceStrings.DecryptString("59A629BC", 61810));
            RegistryProperty surface = new RegistryProperty(ResourceStrings.DecryptString("59A72DBF", 61449));
            RegistryProperty perimeter = new RegistryProperty(ResourceStrings.DecryptString("59A82FC2", 60000));
            // The same four property objects are reused for every node. Their value fields are
            // read back after each getElementProps call.
            RegistryProperty[] props = new RegistryProperty[] { identifier, user, surface, perimeter };

            // Setting values per index
            int lastIndex = treeViewNodes.Count;
            for(int i = 0; i < lastIndex; i++)
            {
                ElementTreeListNode node = treeViewNodes[i];
                // Skip nodes without GUID
                if(node.GUID == Guid.Empty) { continue; }
                // Get node element info
                if(getElementNodeInfo != null) {
                    // This runs before the group check, so any row with a GUID is renamed, whether
                    // it is a group or an element.
                    GroupOrElementInfo info = getElementNodeInfo(element, node.GUID);
                    node.Name = info.Name;
                }
                // Skip groups
                if(node.Type != GroupNodeType.Element) { continue; }
                // Get new properties
                getElementProps(element, node.GUID, false, props, default);
                // Set values
                node.Number = identifier.value as string;
                // The first property goes into Number and the second into Identifier.
                node.Identifier = user.value as string;
                if(element == ElementType.Device)
                {
                    // Set serial number
                    node.SerialNo = getSerialNumber(node.GUID);
                    // Devices stop here after the serial number is set, so they never get square
                    // or perimeter values.
                    continue;
                }
                // Square and perimeter only for geofences
                if(element != ElementType.Geofence) { continue; }
                // The value is cast only when the property is writable, non-null and typed
                // Decimal. In every other case the field falls back to 0.
                node.Square = surface.IsReadOnly == false && surface.value is not null && surface.type == PropType.Decimal ? (decimal)surface.value : 0M;
                node.Perimeter = perimeter.IsReadOnly == false && perimeter.value is not null && perimeter.type == PropType.Decimal ? (decimal)perimeter.value : 0M;
            }
        }
        public static void SetImageIndexes(this List<ElementTreeListNode> treeViewNodes, ElementType element, GetImageProps getImageProps, ImageCollection images)
        {
            // Check for missing list
            if(treeViewNodes is null) { return; }

            // Get default image index
            int defIndex = images.Images.IndexOf(string.Empty);

            // Setting values per index
            int lastIndex = treeViewNodes.Count;
            for(int i = 0; i < lastIndex; i++)
            {
                ElementTreeListNode node = treeViewNodes[i];
                // Rows without a GUID keep whatever image and hue they already have.
                if(node.GUID == Guid.Empty) { continue; }
                // Get new properties
                MainImageProps? mip = getImageProps(element, node.GUID);
                if(mip is not null) {
                    // The image index comes from looking up the name of the returned image in the
                    // collection. The hue is built from its packed ARGB integer.
                    node.ImageIndex = images.Images.IndexOf(mip.image);
                    node.hue = Color.FromArgb(mip.hue);
                }
                else {
                    // If no image props are returned, the row gets the default index and no hue.
                    node.ImageIndex = defIndex;
                    node.hue = ColorExtenders.noHue;
                }
            }
        }

        #endregion

        #region Creation

        /// <summary>
        /// Flattens the group dictionary depth-first. Each group row is emitted first, then its
        /// subgroups (recursively), and then its own elements as children of the group. Example:
        /// id=5, group A containing subgroup B (holding e1) and element e2 gives A=5 (parent 0),
        /// B=6 (parent 5), e1=7 (parent 6), e2=8 (parent 5).
        /// </summary>
        private static void AddGroupNodes(Dictionary<string, GroupTreeListNode> groups, List<ElementTreeListNode> list, ref int id, int parentId)
        {
            foreach(GroupTreeListNode group in groups.Values)
            {
                // The group's own ID is saved before id advances, so that both the subgroups and
                // the elements can point back to it.
                int groupId = id;
                list.Add(CreateElementTreeListNodeFromGroupTreeListNode(group, id++, parentId));
                AddGroupNodes(group.groups, list, ref id, groupId);
                foreach(GroupOrElementInfo info in group.elements)
                {
                    list.Add(new ElementTreeListNode(info, id++)
                    {
                        ParentID = groupId,
                    });
                }
            }
        }
        /// <summary>
        /// Counts the elements in a group plus, recursively, the elements in all of its nested
        /// groups.
        /// </summary>
        private static int CountElements(GroupTreeListNode group)
        {
            int count = group.elements.Count;
            foreach(KeyValuePair<string, GroupTreeListNode> pair in group.groups) { count += CountElements(pair.Value); }
            return count;
        }

        public static List<ElementTreeListNode> CreateList
            (GroupOrElementInfo[] nodes, bool hideRoot, bool grouping, ref int id,
            string? allText = null, string? unknownText = null, string? str_Error = null, IZennoDor? shellProvider = null,
            List<GroupingInfo>? groupingInfo = null, bool multiGrouping = true,
            VirtualTree? currentVirtualTree = null)
        {
            // Without grouping the virtual tree builds the list itself
            if (!grouping && currentVirtualTree != null)
            {
                // Passes 1 when the root is hidden so that the virtual tree leaves the root out of
                // the list.
                return currentVirtualTree.GetListElement(nodes, hideRoot ? 1 : 0, ref id).Cast<ElementTreeListNode>().ToList();
            }
            if (grouping)
            {
                if (currentVirtualTree != null)
                {
                    // Only element GUIDs that the virtual tree yields are kept. The input array is
                    // then filtered down to those GUIDs before grouping.
                    HashSet<Guid> elementsInVirtualTree = new HashSet<Guid>(currentVirtualTree.GetListElement(nodes, 0, ref id).Where(e => e.Type == GroupNodeType.Element).Select(e => e.GUID).Distinct());
                    nodes = nodes.Where(a => elementsInVirtualTree.Contains(a.GUID)).ToArray();
                }
                if(groupingInfo is not null && groupingInfo.Any()) //Build tree based on grouping info fromDB filter
                {
                    // 1. Retrieve online info for all elements
                    Dictionary<Guid, OnlineInfo[]>? oiad = null;
                    if(shellProvider is not null)
                    {
                        DeviceSelectorProvider dsp = (DeviceSelectorProvider)shellProvider.DeviceSelector;
                        // Online info is requested only for element entries. Without a shell
                        // provider, oiad stays null and no online info is used.
                        oiad = dsp.GetOnlineInfoArray(nodes.Where(e => e.Type == GroupNodeType.Element).Select(e => e.GUID));
                    }

                    Dictionary<string, GroupTreeListNode> groups = new Dictionary<string, GroupTreeListNode>();

                    if(multiGrouping)
                    {
                        // 2. Add nodes one-by-one, eventually building subtree
                        for(int i = currentVirtualTree == null ? 1 : 0; i < nodes.Length; i++)
                        {
                            GroupOrElementInfo node = nodes[i];
                            if (node.Type != GroupNodeType.Element) { continue; }

                            // 2.1. Get online info for this node
                            OnlineInfo? onlineInfo = null;
                            if (oiad is not null)
                            {
                                if (oiad.TryGetValue(node.GUID, out var oins) && oins is not null) {
                                    // Picks one record per element. The sort ends on the latest
                                    // LastUDT. Among ties, the last record is the one with the
                                    // smallest sourceType, the largest binFormatType and the
                                    // smallest dataBaseGuid.
                                    onlineInfo = oins.OrderBy(e => e.finalFields.LastUDT)
                                                .ThenByDescending(e => e.sourceType)
                                                .ThenBy(e => e.binFormatType)
                                                .ThenByDescending(e => e.dataBaseGuid)
                                                .LastOrDefault();
                                }
                            }
                            // In multi-grouping mode each element is added once, starting at level
                            // 0, with a null parent group.
                            AddNodeToGroups(node, onlineInfo, groups, groupingInfo, 0, null, unknownText, str_Error, multiGrouping);
                        }
                    }
                    else
                    {
                        //In case of flattened tree, create the single necessary group node as a base (named 'All')
                        GroupTreeListNode allGroup = new GroupTreeListNode(allText, null, false, null, ColorExtenders.noHue, -1);
                        // The single top-level group is keyed by its own name in the shared
                        // dictionary.
                        groups.Add(allGroup.Name, allGroup);

                        //Fill the tree
                        for(int i = currentVirtualTree == null ? 1 : 0; i < nodes.Length; i++)
                        {
                            GroupOrElementInfo node = nodes[i];
                            if (node.Type != GroupNodeType.Element) { continue; }
                            // Every element goes under the single group, whether or not online
                            // info is found for it.
                            allGroup.elements.Add(node);

                            OnlineInfo? onlineInfo = null;
                            if (oiad is not null && oiad.TryGetValue(node.GUID, out var oins) && oins is not null)
                            {
                                onlineInfo = oins.OrderBy(e => e.finalFields.LastUDT)
                                            .ThenByDescending(e => e.sourceType)
                                            .ThenBy(e => e.binFormatType)
                                            .ThenByDescending(e => e.dataBaseGuid)
                                            .LastOrDefault();
                                if (onlineInfo is not null)
                                {
                                    // In flattened mode AddNodeToGroups is called once for each
                                    // grouping level, on the same dictionary, and only for
                                    // elements that have an online record.
                                    for (int level = 0; level < groupingInfo.Count; level++)
                                    {
                                        AddNodeToGroups(node, onlineInfo, groups, groupingInfo, level, null, unknownText, str_Error, multiGrouping);
                                    }
                                }
                            }
                        }
                    }
                    List<ElementTreeListNode> groupedList = new List<ElementTreeListNode>();
                    // The flattened hierarchy starts with parent ID 0, so the top-level groups
                    // have no parent row.
                    AddGroupNodes(groups, groupedList, ref id, 0);
                    return groupedList;
                }

                // No grouping filter available: flat tree
                if (nodes.Length > 0) //Make sure there are elements to add
                {
                    // This branch is reached only when grouping is requested but no grouping info
                    // is given. It produces element rows only, and none of them gets a parent.
                    List<ElementTreeListNode> flatList = new List<ElementTreeListNode>(nodes.Length - 1); // -1 for the root node
                    for (int i = currentVirtualTree == null ? 1 : 0; i < nodes.Length; i++)
                    {
                        if (nodes[i].Type == GroupNodeType.Element)
                        {
                            // Group entries are dropped here, and each element gets the next ID
                            // from the shared counter.
                            flatList.Add(new ElementTreeListNode(nodes[i], id++));
                        }
                    }
                    return flatList;
                }
                else //Is empty 
                {
                    return new List<ElementTreeListNode>();
                }
            }

            // Create node group structure
            int z = hideRoot ? 1 : 0;
            // x is clamped at zero, because an empty array with the root hidden would otherwise
            // give a capacity of -1.
            int x = nodes.Length - z;
            if(x < 0) { x = 0; }
            List<ElementTreeListNode> list = new List<ElementTreeListNode>(x);
            for(int i = z; i < nodes.Length; i++)
            {
                GroupOrElementInfo n = nodes[i];
                // Rows are added in array order starting at z, so row k of the list matches array
                // index k + z.
                list.Add(new ElementTreeListNode(n, id++));
            }
            // Construct parenthood
            for(int i = z; i < nodes.Length; i++)
            {
                if(nodes[i].Parent is null) { continue; }
                // Find parent in node group
                int parentIndex = Array.IndexOf(nodes, nodes[i].Parent);
                // A parent that is not in the array gives -1. When the root is hidden, a parent
                // that is the root gives 0. In both cases the row keeps its default ParentID.
                if(parentIndex < z) { continue; }
                // Find parent in list
                list[i - z].ParentID = list[parentIndex - z].ID;
            }

            return list;
        }

        #endregion
    }
}
