/*
 * Turns a tab's parameter filter into a flat list of tree nodes that are linked by index and
 * parent index, and keeps an editor in step with the focused tree node. CollectTreeNodes walks the
 * supplied entries. Each entry is either a group that holds parameters or a single parameter
 * standing on its own, and only parameters with hasStatuses set are ever added. The index counter
 * is passed by reference, so repeated calls that share one list hand out consecutive numbers. When
 * a node gets focus, its data record is copied into the editor, which builds its display text from
 * the record's group flag and descriptions.
 */
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Modules.StagesViewer;
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;
using ServerProtocol;
using System.Linq;

namespace ZennoDor.UI.Modules.StagesViewer
{
    public partial class StagesViewerControl : UserControl
    {
        /// <summary>
        /// Заполнить параметры в табличном представлении
        /// </summary>
        private void CollectTreeNodes(ParamTabStages tab, DevPrmsGroupInfo[] groups, List<SwitchTreeListNode> nodes, ref int index, int parentIndex)
        {
            // Nodes are appended in tree order: a group node comes before its children, and each
            // child stores the index its group received. Example with index 5 and parentIndex 0: a
            // group with two statused parameters gets index 5 under parent 0, its children get 6
            // and 7 under parent 5, and index leaves as 8. A filter value not handled below adds
            // nothing and leaves index unchanged.
            ParametersFilter filter = tab.filter;
            switch (filter)
            {
                case ParametersFilter.AlwaysControlled:
                    {
                        // All statused parameters are listed. Standalone ones sit directly under
                        // parentIndex with a null group name, and grouped ones sit under their
                        // group node.
                        foreach (DevPrmsGroupInfo group in groups)
                        {
                            if (group is DevPrmInfo prm)
                            {
                                if (prm.hasStatuses)
                                {
                                    nodes.Add(new SwitchTreeListNode(null, prm.name, prm.alias, null, prm.caption, false, index++, parentIndex));
                                }
                            }
                            else
                            {
                                // The query is deferred, so Any and the later foreach each run the
                                // filter over the array. A group with no statused parameters gets
                                // no node at all.
                                var prms = group.devPrmInfoArray.Where(item => item.hasStatuses);

                                if (prms.Any() == true)
                                {
                                    // The index is captured before the increment, so the children
                                    // point at the group node added next.
                                    int groupIndex = index;
                                    nodes.Add(new SwitchTreeListNode(group.name, null, null, null, group.caption, true, index++, parentIndex));

                                    foreach (var child in prms)
                                    {
                                        nodes.Add(new SwitchTreeListNode(group.name, child.name, child.alias, group.caption, child.caption, false, index++, groupIndex));
                                    }
                                }
                            }
                        }
                        break;
                    }

                case ParametersFilter.Group:
                    {
                        // IsMask decides whether filterName is a pattern for MaskFinder or a value
                        // that must match exactly.
                        if (tab.IsMask)
                        {
                            MaskFinder finder = new MaskFinder(tab.filterName);

                            // In mask mode the pattern is tested against each entry's caption, not
                            // its name, and every match can contribute a group node.
                            IEnumerable<DevPrmsGroupInfo> matched =
                                from item in groups
                                where finder.FindMask(item.caption)
                                select item;

                            foreach (DevPrmsGroupInfo group in matched)
                            {
                                var prms = from item in @group.devPrmInfoArray where item.hasStatuses select item;

                                // Matched groups without statused parameters are skipped, so no
                                // empty group node appears.
                                if (prms.Any() == false)
                                {
                                    continue;
                                }
                                int groupIndex = index;
                                nodes.Add(new SwitchTreeListNode(group.name, null, null, null, group.caption, true, index++, parentIndex));

                                foreach (DevPrmInfo child in prms)
                                {
                                    nodes.Add(new SwitchTreeListNode(group.name, child.name, child.alias, group.caption, child.caption, false, index++, groupIndex));
                                }
                            }
                            break;
                        }
                        else
                        {
                            // Exact mode compares the group name and takes only the first match.
                            // Its parameters are added straight under parentIndex, with no group
                            // node.
                            DevPrmsGroupInfo group = (from item
                                   in groups where item.name == tab.filterName select item).FirstOrDefault();
                            // If no group has that name, the list is left unchanged.
                            if (group is null)
                            {
                                break;
                            }

                            foreach (DevPrmInfo child in group.devPrmInfoArray.Where(item => item.hasStatuses))
                            {
                                nodes.Add(new SwitchTreeListNode(group.name, child.name, child.alias, group.caption, child.caption, false, index++, parentIndex));
                            }
                        }
                        break;
                    }
                case ParametersFilter.AlwaysControlledAndStatuses:
                    {
                        // This filter tests parameter names. In mask mode every statused parameter
                        // whose name fits the pattern is listed, and a group node is created only
                        // when at least one of its children fits.
                        if (tab.IsMask)
                        {
                            MaskFinder finder = new MaskFinder(tab.filterName);
                            foreach (DevPrmsGroupInfo group in groups)
                            {
                                if (group is DevPrmInfo prm)
                                {
                                    if (prm.hasStatuses && finder.FindMask(prm.name))
                                    {
                                        nodes.Add(new SwitchTreeListNode(null, prm.name, prm.alias, null, prm.caption, false, index++, parentIndex));
                                    }
                                }
                                else
                                {
                                    // Both conditions are re-evaluated when the foreach enumerates
                                    // again after Any, so FindMask runs twice for the parameters
                                    // that reach it.
                                    var prms = group.devPrmInfoArray.Where(item => item.hasStatuses && finder.FindMask(item.name));

                                    if (prms.Any())
                                    {
                                        int groupIndex = index;
                                        nodes.Add(new SwitchTreeListNode(group.name, null, null, null, group.caption, true, index++, parentIndex));

                                        foreach (var child in prms)
                                        {
                                            nodes.Add(new SwitchTreeListNode(group.name, child.name, child.alias, group.caption, child.caption, false, index++, groupIndex));
                                        }
                                    }
                                }
                            }
                            break;
                        }
                        else
                        {
                            // Exact mode looks for one statused parameter whose name equals
                            // filterName. The first hit in array order is added directly under
                            // parentIndex, even when it belongs to a group, and the method
                            // returns, so at most one node is added.
                            foreach (DevPrmsGroupInfo group in groups)
                            {
                                if (group is DevPrmInfo prm)
                                {
                                    if (prm.hasStatuses && prm.name == tab.filterName)
                                    {
                                        nodes.Add(new SwitchTreeListNode(null, prm.name, prm.alias, null, prm.caption, false, index++, parentIndex));
                                        return;
                                    }
                                }
                                else
                                {
                                    // The group's name and caption are still stored on the node,
                                    // so the display text shows it as "group:parameter" even
                                    // though it has no group node.
                                    DevPrmInfo child = group.devPrmInfoArray.FirstOrDefault(item => item.hasStatuses && item.name == tab.filterName);
                                    if (child is not null)
                                    {
                                        nodes.Add(new SwitchTreeListNode(group.name, child.name, child.alias, group.caption, child.caption, false, index++, parentIndex));
                                        return;
                                    }
                                }
                            }
                            break;
                        }
                    }
                // This works like the name filter above, but both the mask and the exact
                // comparison use the parameter's alias instead of its name.
                case ParametersFilter.AlwaysControlledAndVariables:
                    if (tab.IsMask)
                    {
                        MaskFinder finder = new MaskFinder(tab.filterName);
                        foreach (DevPrmsGroupInfo group in groups)
                        {
                            if (group is DevPrmInfo prm)
                            {
                                if (prm.hasStatuses && finder.FindMask(prm.alias))
                                {
                                    nodes.Add(new SwitchTreeListNode(null, prm.name, prm.alias, null, prm.caption, false, index++, parentIndex));
                                }
                            }
                            else
                            {
                                var prms = group.devPrmInfoArray.Where(item => item.hasStatuses && finder.FindMask(item.alias));

                                if (prms.Any())
                                {
                                    int groupIndex = index;
                                    nodes.Add(new SwitchTreeListNode(group.name, null, null, null, group.caption, true, index++, parentIndex));

                                    foreach (DevPrmInfo child in prms)
                                    {
                                        nodes.Add(new SwitchTreeListNode(group.name, child.name, child.alias, group.caption, child.caption, false, index++, groupIndex));
                                    }
                                }
                            }
                        }
                        break;
                    }
                    else
                    {
                        foreach (DevPrmsGroupInfo group in groups)
                        {
                            if (group is DevPrmInfo prm)
                            {
                                // As with names, only the first statused parameter whose alias
                                // equals filterName is taken, and the method returns at once.
                                if (prm.hasStatuses && prm.alias == tab.filterName)
                                {
                                    nodes.Add(new SwitchTreeListNode(null, prm.name, prm.alias, null, prm.caption, false, index++, parentIndex));
                                    return;
                                }
                            }
                            else
                            {
                                DevPrmInfo child = group.devPrmInfoArray.FirstOrDefault(item => item.hasStatuses && item.alias == tab.filterName);

                                if (child is not null)
                                {
                                    // The node is placed under parentIndex rather than under a
                                    // group node, so groupIndex is not needed here.
                                    nodes.Add(new SwitchTreeListNode(group.name, child.name, child.alias, group.caption, child.caption, false, index++, parentIndex));
                                    return;
                                }
                            }
                        }
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Обработка события изменения фокусного
        /// узла в TreeList
        /// </summary>
        private void OnStagesTreeFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // Stores the record behind the newly focused node as the editor's value. The
            // display-text handler below formats that value when it is a SwitchTreeListNode.
            NodeEditItem.EditValue = ((TreeList)sender).GetDataRecordByNode(e.Node);
        }

        private void OnNodeEditorCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Values that are not a SwitchTreeListNode keep the editor's default text.
            SwitchTreeListNode node = e.Value as SwitchTreeListNode;

            if (node is null)
            {
                return;
            }

            // A group node shows "Description:". A parameter with a blank groupName shows only its
            // Description. Any other parameter shows "groupDescription:Description", so a group
            // description "A" and a node description "B" give "A:B".
            string text = node.isGroup == true ? node.Description + ":" :
                        string.IsNullOrWhiteSpace(node.groupName) == true ? node.Description :
                        $"{node.groupDescription}:{node.Description}";
            e.DisplayText = text;
        } 

        private void OnNodeEditValueChanged(object sender, EventArgs e)
        {
            // Every change of the edited node value is passed to InitRefreshTimer.
            InitRefreshTimer();
        }
    }
}
