/*
 * Supports keyboard-style navigation, text search and check-box selection over a DevExpress
 * TreeList of ElementTreeListNode records, plus a few painting and toolbar helpers.
 * FindPreviousNode and FindNextNode walk the tree in pre-order, wrapping at the ends, and enter
 * children only through records of type none. A check change runs OnNodeCheckChanged, which pushes
 * the new state to the node's descendants and, in grouped or filtered views, rebuilds the selected
 * GUID set with GetElementPelrimex and reapplies it through ApplySelection. OnCustomNodeCellEdit
 * picks a per-cell editor from the record's type and online parameter ranges.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using ZennoDor.Modules.ElementSelector;

namespace ZennoDor.UI.Modules.ElementSelector
{
    public partial class ElementSelectorPanel : ModuleControl
    {
        /// <summary>
        /// Returns true on the first case-insensitive substring hit, trying Name, then Number,
        /// Identifier and finally SerialNo as text; an empty search text matches every node because
        /// IndexOf of an empty string returns 0.
        /// </summary>
        private static bool NodeMatchesText(TreeList treeList, TreeListNode node, string text)
        {
            var element = (ElementTreeListNode)treeList.GetDataRecordByNode(node);
            if (element.Name.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)
            {
                return true;
            }
            if (element.Number != null && element.Number.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)
            {
                return true;
            }
            if (element.Identifier != null && element.Identifier.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)
            {
                return true;
            }
            if (element.SerialNo.ToString().IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Steps backwards in pre-order: a group node goes straight to its parent; otherwise the
        /// previous sibling is taken and, if it is of type none, the walk drops to its last
        /// descendant reachable through type-none nodes. With no previous sibling the parent is
        /// returned.
        /// </summary>
        private TreeListNode FindPreviousNode(TreeListNode node)
        {
            var nodeType = ((ElementTreeListNode)ElementTree.GetDataRecordByNode(node)).Type;
            if (nodeType != GroupNodeType.group)
            {
                TreeListNode prevNode = node.PrevNode;
                if (prevNode != null)
                {
                    node = prevNode;
                    if (node.HasChildren)
                    {
                        for (; ((ElementTreeListNode)ElementTree.GetDataRecordByNode(node)).Type == GroupNodeType.none && node.HasChildren; node = node.LastNode)
                        {
                        }
                    }
                }
                else
                {
                    node = node.ParentNode;
                }
            }
            else
            {
                node = node.ParentNode;
            }
            // Stepping back past the first root wraps to the deepest last node, using the same
            // type-none descent as above.
            if (node == null)
            {
                node = ElementTree.Nodes.LastNode;
                while (((ElementTreeListNode)ElementTree.GetDataRecordByNode(node)).Type == GroupNodeType.none && node.HasChildren)
                {
                    node = node.LastNode;
                }
            }
            return node;
        }

        /// <summary>
        /// Steps forward in pre-order; a group node first moves to its parent, and because element
        /// still holds the group's record, the child-descent branch is skipped and the walk moves
        /// past the parent.
        /// </summary>
        private TreeListNode FindNextNode(TreeListNode node)
        {
            var element = (ElementTreeListNode)ElementTree.GetDataRecordByNode(node);
            if (element.Type == GroupNodeType.group)
            {
                node = node.ParentNode;
            }
            // Only type-none nodes are entered; for any other type the walk looks for the next
            // sibling, climbing to ancestors until one has a following sibling.
            if (element.Type == GroupNodeType.none && node.HasChildren)
            {
                node = node.FirstNode;
            }
            else
            {
                while (true)
                {
                    TreeListNode nextNode = node.NextNode;
                    if (nextNode == null)
                    {
                        node = node.ParentNode;
                        if (node != null)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        node = nextNode;
                    }
                    break;
                }
            }
            // Climbing past the last root wraps to the first root node.
            if (node == null)
            {
                node = ElementTree.Nodes.FirstNode;
            }
            return node;
        }

        /// <summary>
        /// Collects GUID-to-name pairs from the bound list and the visible node hierarchy into
        /// names; an unbound tree or an empty result gives an empty HashSet.
        /// </summary>
        internal IEnumerable<Guid> GetElementPelrimex(bool ordered = false)
        {
            IEnumerable<Guid> guids;
            List<ElementTreeListNode> dataSource = ElementTree.DataSource as List<ElementTreeListNode>;
            if (dataSource == null)
            {
                return new HashSet<Guid>();
            }
            Dictionary<Guid, string> names = new Dictionary<Guid, string>();
            CollectElementNames(dataSource, ElementTree.Nodes, names);
            if (names.Count <= 0)
            {
                guids = new HashSet<Guid>();
                return guids;
            }
            // The ordered result is a lazy LINQ sequence sorted by name, not a HashSet, so callers
            // that cast the result to HashSet must pass false.
            if (ordered)
            {
                guids = (
                    from d in names
                    orderby d.Value
                    select d.Key);
                return guids;
            }
            else
            {
                guids = new HashSet<Guid>(names.Keys);
                return guids;
            }
        }

        private void ApplySelection(HashSet<Guid> selectedPelrimex)
        {
            int checkedCount = 0;
            int uncheckedCount = 0;
            int partialCount = 0;
            List<ElementTreeListNode> dataSource = ElementTree.DataSource as List<ElementTreeListNode>;
            if (dataSource == null)
            {
                return;
            }
            // Applying the checked state and tallying the three check states run inside one
            // BeginUpdate/EndUpdate pair, so the tree repaints once.
            ElementTree.BeginUpdate();
            ApplyCheckedState(dataSource, ElementTree.Nodes, selectedPelrimex);
            CountCheckStates(dataSource, ElementTree.Nodes, ref checkedCount, ref uncheckedCount, ref partialCount);
            ElementTree.EndUpdate();
        }

        private void OnNodeCheckChanged(object sender, NodeEventArgs e)
        {
            // Any user check change clears isInitialized before the change is processed.
            isInitialized = false;
            TreeListNode node = e.Node;
            // The node Id is used as an index into the bound list, so it is range-checked against
            // dataSource.Count first; group records are ignored.
            if (node != null && e.Node.Id >= 0)
            {
                List<ElementTreeListNode> dataSource = ElementTree.DataSource as List<ElementTreeListNode>;
                if (dataSource != null && e.Node.Id < dataSource.Count)
                {
                    var item = dataSource[e.Node.Id];
                    if (item.Type != GroupNodeType.group)
                    {
                        ElementTree.BeginUpdate();
                        var isChecked = e.Node.Checked;
                        var guids = new HashSet<Guid>();
                        // Only a device unit adds its own GUID; the set is then handed to
                        // PropagateCheckState along with the child nodes and the new state.
                        if (item.Type == GroupNodeType.deviceUnit)
                        {
                            guids.Add(item.GUID);
                        }
                        PropagateCheckState(dataSource, e.Node.Nodes, isChecked, guids);
                        // With grouping of type 1 or an active group, the full selection is
                        // rebuilt and reapplied; on uncheck, the collected GUIDs are removed so
                        // every node carrying them is cleared as well.
                        if ((GroupingItem.Checked && GroupType == 1) || activeGroupId != Guid.Empty)
                        {
                            var selectedPelrimex = GetElementPelrimex(false) as HashSet<Guid>;
                            if (!isChecked)
                            {
                                foreach (var guid in guids)
                                {
                                    selectedPelrimex.Remove(guid);
                                }
                            }
                            ApplySelection(selectedPelrimex);
                        }
                        else
                        {
                            int checkedCount = 0;
                            int uncheckedCount = 0;
                            int partialCount = 0;
                            CountCheckStates(dataSource, ElementTree.Nodes, ref checkedCount, ref uncheckedCount, ref partialCount);
                        }
                        ElementTree.EndUpdate();
                        // Selectors are invalidated after EndUpdate, once the tree already shows
                        // the final check states.
                        InvalidateSelectors(Shell.Guid, true);
                    }
                }
            }
        }

        private void OnCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
        {
            SortedDictionary<string, DevPrmAddStatusInfo> paramsInfo;
            string key;
            var element = (ElementTreeListNode)((TreeList)sender).GetDataRecordByNode(e.Node);
            // The serial number cell is editable with the spin editor only for device units; other
            // rows get the placeholder.
            if (e.Column == SerialNoColumn)
            {
                e.RepositoryItem = element != null && element.Type == GroupNodeType.deviceUnit ? spinEditor : placeholderEditor;
                return;
            }
            AGStatusColumnInfo tag = e.Column.Tag as AGStatusColumnInfo;
            // Columns without an AGStatusColumnInfo tag keep the tree's default editor.
            if (tag == null)
            {
                return;
            }
            if (element == null || element.Type != GroupNodeType.deviceUnit || element.onlineInfo == null)
            {
                e.RepositoryItem = placeholderEditor;
                return;
            }
            AGStatusColumnInfo columnInfo = (AGStatusColumnInfo)e.Column.Tag;
            // A column with an alias looks up the alias-keyed dictionary, otherwise the name-keyed
            // one; keys are the column key, a dot and the AddValueType member text, trying value 0
            // first and then value 2.
            if (string.IsNullOrEmpty(columnInfo.@alias))
            {
                key = columnInfo.name;
                paramsInfo = element.onlineInfo.finalParamsAddInfo;
            }
            else
            {
                key = columnInfo.@alias;
                paramsInfo = element.onlineInfo.finalParamsAddInfoByAlias;
            }
            DevPrmAddStatusInfo info = null;
            // The progress editor is chosen only when a range exists with min below max; otherwise
            // the default editor stays, since no placeholder is set here.
            if (paramsInfo != null && (paramsInfo.TryGetValue(string.Concat(key, ".", (AddValueType)0), out info) || paramsInfo.TryGetValue(string.Concat(key, ".", (AddValueType)2), out info)) && info != null && info.min < info.max)
            {
                e.RepositoryItem = progressEditor;
            }
        }

        /// <summary>
        /// Builds a clockwise outline of four corner arcs of size 2×radius, starting at the
        /// top-left at 180°; for bounds 0,0,100,50 and radius 10 the arc squares sit at (0,0),
        /// (80,0), (80,30) and (0,30). The caller owns and must dispose the returned path.
        /// </summary>
        public static GraphicsPath RoundedRect(System.Drawing.RectangleF bounds, float radius)
        {
            float diameter = radius + radius;
            var size = new SizeF(diameter, diameter);
            var arcRect = new System.Drawing.RectangleF(bounds.Location, size);
            var graphicsPath = new GraphicsPath();
            // A zero radius would give zero-size arcs, so a plain rectangle is used instead.
            if (radius == 0f)
            {
                graphicsPath.AddRectangle(bounds);
                return graphicsPath;
            }
            graphicsPath.AddArc(arcRect, 180f, 90f);
            arcRect.X = bounds.Right - diameter;
            graphicsPath.AddArc(arcRect, 270f, 90f);
            arcRect.Y = bounds.Bottom - diameter;
            graphicsPath.AddArc(arcRect, 0f, 90f);
            arcRect.X = bounds.Left;
            graphicsPath.AddArc(arcRect, 90f, 90f);
            graphicsPath.CloseFigure();
            return graphicsPath;
        }

        private int GetBrightness(Color color)
        {
            // Weights 30/59/11 sum to 100, so the result runs from 0 for black to 25500 for white;
            // pure red gives 7650.
            return (30 * color.R) + (59 * color.G) + (11 * color.B);
        }
        private void OnViewRefresh(object sender, EventArgs e)
        {
            // expandedLevel cycles 0, 1, 2, 0; the tree is refreshed only when the level moves
            // into or out of 0, so 0→1 and 2→0 refresh but 1→2 does not.
            int level = (expandedLevel + 1) % 3;
            bool refresh = level == 0 != (expandedLevel == 0);
            expandedLevel = level;
            if (refresh)
            {
                ElementTree.Refresh();
            }
        }

        private void OnPrimaryItemClick(object sender, ItemClickEventArgs e)
        {
            // The item's Tag carries the status number; Convert.ToInt32 turns a null Tag into 0
            // and throws on non-numeric text.
            ApplyRouteStatus(Shell, Convert.ToInt32(e.Item.Tag));
        }

        private void OnShowSetupClick(object sender, ItemClickEventArgs e)
        {
            // The record is null when no node is focused or the record is of another type, and is
            // passed to GetNodeGuid as is.
            var tag = ElementTree.GetDataRecordByNode(ElementTree.FocusedNode) as ElementTreeListNode;
            Shell.ShowSetupForm(elementType, GetNodeGuid(tag));
        }

        private void OnShowSummaryFooterClick(object sender, ItemClickEventArgs e)
        {
            // The summary footer's visibility follows the check item's state.
            ElementTree.OptionsView.ShowSummaryFooter = ((BarCheckItem)e.Item).Checked;
        }
    }
}
