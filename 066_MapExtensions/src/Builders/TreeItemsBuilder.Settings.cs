/*
 * Builds the data behind settings-based element trees. It makes a per-device record holding serial
 * and vrn, and a flat, sorted MRuleTargetEx list walked recursively from a start node. It also
 * makes a geofence list taken from a calculation parameter's GFGuidList, and a nested MRuleTarget
 * tree of groups only. TreeGFFromSettings calls TreeObjectsEx once for each geofence group it
 * collects. It then re-parents each subtree root under a synthetic all-selection entry whose id is
 * the empty Guid. TreeGroups orders siblings with the shared static MRuleTargetComparer.
 */
using GarraTix;
using AutoGRAPH.Extensions;
using AutoGRAPH.Extensions.Extenders;
using ZennoDor;
using ZennoDor.Modules.DeviceDataHandler;
using DBLayer;
using Map.Extensions.Extenders;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using BrariNo;

namespace Map.Extensions.Builders
{
    public static partial class TreeItemsBuilder_Extenders
    {
        #region Device tree properties
        /// <summary>
        /// The serial is always read from the shell provider. The vrn lookup runs only when
        /// hideNumber is false, so with hideNumber true the vrn is the empty string.
        /// </summary>
        public static T TreePropertiesDevice<T>(this IGlobalSettings settings, Guid uid, bool hideNumber) where T : TreePropertiesItem, new()
        {
            var serial = settings.CurrentDeviceSelector.ShellProvider.GetSerialNumber(uid);

            RegistryProperty registryProperty = null;
            if (!hideNumber)
            {
                // GetProps receives this RegistryProperty and its value is read back afterwards; a
                // null value also yields an empty vrn.
                registryProperty = new RegistryProperty("VehicleRegNumber");
#pragma warning disable CS0618 // Type or member is obsolete
                settings.GetProps(ElementType.Device, uid, ElementType.Device, true, registryProperty);
#pragma warning restore CS0618 // Type or member is obsolete
            }

            return new T() { vrn = registryProperty?.value?.ToString() ?? string.Empty, serial = serial };
        }

        /// <summary>
        /// Stateless comparer shared by every TreeGroups call for ordering sibling groups.
        /// </summary>
        static readonly MRuleTargetComparer MRuleTargetComparer = new MRuleTargetComparer();
        #endregion


        /// <summary>
        /// Flattens the subtree under startFromNode into one array whose nodes are linked by
        /// parentId rather than nested. Every recursion level re-sorts its combined list: groups
        /// first, then by comparer if given, otherwise by text. The result is therefore a global
        /// group-then-element order, not a depth-first order.
        /// </summary>
        public static MRuleTargetEx[] TreeObjectsEx<T>(this IGlobalSettings st, IUrlFactory urlFactory, GroupOrElementInfo startFromNode, ElementType elementType, Func<GroupOrElementInfo, T> getData = null, bool onlyGroups = false, HashSet<Guid> onlyPelriMex = null, IComparer<MRuleTargetEx> comparer = null) where T : TreePropertiesItem
        {
            var data = new List<MRuleTargetEx>();
            if (startFromNode == null)
            {
#pragma warning disable CS0618 // Type or member is obsolete
                // With no start node, the walk begins at the first node whose Parent is null;
                // First throws if no such node exists.
                startFromNode = st.GetElements(elementType).Nodes.First(p => p.Parent == null);
#pragma warning restore CS0618 // Type or member is obsolete
            }

            // This is the same as !onlyGroups or the node is a group. With onlyGroups set,
            // non-group nodes are not added, yet their children are still walked below.
            if ((onlyGroups && startFromNode.Type == GroupNodeType.Group) || !onlyGroups)
            {
                data.Add(new MRuleTargetEx(startFromNode.GUID.ToString(),
                                               startFromNode.Name,
                                               (startFromNode.Type == GroupNodeType.Group),
                                               startFromNode.Type == GroupNodeType.Group ? string.Empty : urlFactory.GetImage(elementType, st.GetImage(elementType, startFromNode.GUID), 100) ?? string.Empty)
                {
                    // The start node of the top-level call may have a null parentId. getData runs
                    // for every added node, groups included.
                    parentId = startFromNode.Parent?.GUID.ToString(),
                    data = getData?.Invoke(startFromNode)
                });
            }

            if (startFromNode.Children != null)
            {
                foreach (var child in startFromNode.Children)
                {
                    // Atoms outside onlyPelriMex are skipped before recursing into them.
                    if (child.Type == GroupNodeType.Element && onlyPelriMex != null)
                    {
                        if (!onlyPelriMex.Contains(child.GUID))
                        {
                            continue;
                        }
                    }

                    var childData = st.TreeObjectsEx(urlFactory, child, elementType, getData, onlyGroups, onlyPelriMex, comparer);

                    // With an onlyPelriMex filter, a child subtree that yields no element is
                    // dropped, so groups holding no listed element vanish from the result.
                    if (onlyPelriMex != null)
                    {
                        if (!childData.Any(c => !c.isGroup))
                        {
                            continue;
                        }
                    }

                    data.AddRange(childData);
                }
            }

            if (comparer != null)
            {
                // !isGroup is false for groups, and false sorts before true, so groups lead.
                return data.OrderBy(p => !p.isGroup)
                           .ThenBy(p => p, comparer)
                           .ToArray();
            }


            return data.OrderBy(p => !p.isGroup)
                       .ThenBy(p => p.text)
                       .ToArray();
        }

        /// <summary>
        /// Looks up the parameter named geofenceParameterName in the node's CalcPrmsSettings and
        /// turns its GeoFenceSettings.GFGuidList into a flat tree list. When that chain produces a
        /// null list, only the all-selection entry is returned.
        /// </summary>
        public static MRuleTargetEx[] TreeGFFromSettings(this AutoGRAPH.Extensions.IGlobalSettings settings, GroupOrElementInfo nodeFrom, string geofenceParameterName, IUrlFactory urlFactory)
        {
            var list = nodeFrom.getSettings<CalcPrmsSettings>(settings, f => f?.designerParamsList != null)
                                .IfNotNull(calcSettings => calcSettings.designerParamsList
                                                                       .FirstOrDefault(parm => !parm.IsGroup && parm.ParamField == geofenceParameterName)
                                                                       as DesignerParamExpression)
                                .IfNotNull(expressionSettings => expressionSettings.Settings as GeoFenceSettings)
                                .IfNotNull(gfSettings =>
                                {
                                    // A null GFGuidList gives an empty array rather than null,
                                    // which likewise leaves only the all-selection entry.
                                    if (gfSettings.GFGuidList != null)
                                    {
                                        return gfSettings.GFGuidList.Select(p =>
                                        {
                                            // Unknown geofence pelrimex are dropped, not reported.
                                            if (!settings.GeoFences.TryGetElement(p, out var item))
                                            {
                                                return null;
                                            }

                                            return item;
                                        })
                                        .Where(p => p != null)
                                        .Distinct()
                                        .ToArray();
                                    }

                                    return new GroupOrElementInfo[0];
                                });


            // The first entry is a synthetic group with the empty Guid id and a localized
            // all-selection label; it serves as parent for every subtree root added below.
            List<MRuleTargetEx> data = new List<MRuleTargetEx>()
            {
                new MRuleTargetEx(Guid.Empty.ToString(), $"({AutoGRAPH.Extensions.Localizer.Common.SelectionAll})", true, null)
            };

#region Prepare GF data
            if (list != null)
            {
                // Collects the distinct parent groups of directly listed elements, so an element
                // chosen on its own is shown inside its own group.
                var listGroupDictionary = new Dictionary<Guid, GroupOrElementInfo>();
                foreach (var element in list.Where(p => p.Type == GroupNodeType.Element))
                {
                    if (element.Parent != null && !listGroupDictionary.ContainsKey(element.Parent.GUID))
                    {
                        listGroupDictionary.Add(element.Parent.GUID, element.Parent);
                    }
                }

                // Ids of the elements chosen on their own; used to trim the subtrees of their
                // parent groups.
                var allowedElementPelriMex = new HashSet<string>(from p in list
                                                       where p.Type == GroupNodeType.Element
                                                       select p.GUID.ToString());

                var globalGroupID = Guid.Empty.ToString();

                foreach (var nodeInfo in list.Where(p => p.Type == GroupNodeType.Group).Concat(listGroupDictionary.Values).ToArray())
                {
                    // Each group's full subtree is fetched with the default group-then-text
                    // ordering and no element filter.
                    var resNodesItems = settings.TreeObjectsEx<TreePropertiesItem>(urlFactory, nodeInfo, ElementType.GeoFence);


                    //root element
                    var parentId = nodeInfo.GUID.ToString();

                    foreach (var item in resNodesItems)
                    {
                        // Only the subtree root is re-parented to the all-selection entry; deeper
                        // nodes keep their real parentId.
                        if (item.id == parentId)
                        {
                            item.parentId = globalGroupID;
                        }
                    }

                    // When the group is a parent of some listed element, its subtree keeps all
                    // groups but only the listed elements. For example, a group holding elements
                    // A, B and C, where only B was listed, yields the group and B.
                    if (listGroupDictionary.ContainsKey(nodeInfo.GUID))
                    {
                        resNodesItems = resNodesItems.Where(treeItem => treeItem.type == JSTreeNodeType.Group ||
                                                                        allowedElementPelriMex.Contains(treeItem.id))
                                                                   .ToArray();
                    }

                    data.AddRange(resNodesItems);
                }
            }
#endregion

            return data.ToArray();
        }

        /// <summary>
        /// Builds a nested tree of groups only. Each node's items holds its child groups sorted by
        /// MRuleTargetComparer, and n counts its element children. A node whose Children is null
        /// gets null items and an n of 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public static MRuleTarget TreeGroups(this GroupOrElementInfo parentElement)
        {
            var data = new MRuleTarget(parentElement.GUID.ToString(), parentElement.Name)
            {
                items = parentElement.Children?.Where(c => c.Type == GroupNodeType.Group).Select(p => p.TreeGroups()).OrderBy(p => p, MRuleTargetComparer).ToArray(),
                n = parentElement.Children?.Count(p => p.Type == GroupNodeType.Element) ?? 0
            };
            
            return data;
        }
    }

    /// <summary>
    /// Orders nulls first, then nodes that have an items array before nodes with null items, then
    /// by text, ignoring case under the invariant culture.
    /// </summary>
    class MRuleTargetComparer : IComparer<MRuleTarget>
    {
        int IComparer<MRuleTarget>.Compare(MRuleTarget x, MRuleTarget y)
        {
            if(x == null && y == null)
            {
                return 0;
            }

            if(x==null)
            {
                return -1;
            }

            if(y==null)
            {
                return 1;
            }


            // A node with null items sorts after one that has an array, even an empty array.
            if (x.items == null && y.items != null)
            {
                return 1;
            }
            else if (x.items != null && y.items == null)
            {
                return -1;
            }

            return string.Compare(x.text, y.text, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
