/*
 * Manages check state and cell editors for the element tree, plus a few drawing and toolbar
 * helpers. Most methods require the tree's DataSource to be a List<ElementTreeListNode> and return
 * early otherwise; a node's Id is used as an index into that list. When a node is checked,
 * OnNodeChecked propagates the state to its children and gathers the affected formula GUIDs. In
 * grouping mode with column 1 visible, or when ActiveGuid2 is set, it also rebuilds the checked
 * set through GetOrderedElementPelrimex and ApplySelectedPelrimex. All of this runs inside one
 * BeginUpdate/EndUpdate pair, and sources are invalidated afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Classes;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.ElementSelector;

public partial class ElementSelectorPanel : ModuleControl
{
    /// <summary>
    /// Finds the node after e: the first child of a group that has children, otherwise the nearest
    /// next sibling of e or of one of its ancestors, wrapping to the first root node when none
    /// exists.
    /// </summary>
    private TreeListNode ResolveTargetNode(TreeListNode e)
    {
        var node = (ElementTreeListNode) elementTree.GetDataRecordByNode(e);

        // e moves to the parent, but node still holds the ParamsAdd record, so the group branch is
        // skipped and the search starts from the parent's next sibling.
        if (node.Type == GroupNodeType.ParamsAdd)
            e = e.ParentNode;

        if (node.Type == GroupNodeType.Group && e.HasChildren)
            e = e.FirstNode;
        else
        {
            // Climbs until some level has a next sibling. From the last child of the last root
            // group, the group has no NextNode and its parent is null, so the loop ends with null.
            do
            {
                var next = e.NextNode;
                if (next != null)
                {
                    e = next;
                    break;
                }

                e = e.ParentNode;
            } while (e != null);
        }

        e ??= elementTree.Nodes.FirstNode;

        return e;
    }

    /// <summary>
    /// Unless ordered is set, the result is a HashSet, and OnNodeChecked depends on that through
    /// its `as` cast. With ordered set, the result is a lazy sequence sorted by the dictionary's
    /// string values.
    /// </summary>
    internal IEnumerable<Guid> GetOrderedElementPelrimex(bool ordered = false)
    {
        if (elementTree.DataSource is not List<ElementTreeListNode> etlnList)
            return new HashSet<Guid>();
        var onlineElements = new Dictionary<Guid, string>();

        CollectCheckedGuids(etlnList, elementTree.Nodes, onlineElements);

        if (onlineElements.Count <= 0)
            return new HashSet<Guid>();

        if (!ordered)
            return new HashSet<Guid>(onlineElements.Keys);

        return onlineElements.OrderBy(pair => pair.Value).Select(pair => pair.Key);
    }

    private void ApplySelectedPelrimex(HashSet<Guid> e)
    {
        if (elementTree.DataSource is not List<ElementTreeListNode> etlnList)
            return;

        elementTree.BeginUpdate();

        var checkedCount = 0;
        var uncheckedCount = 0;
        var indeterminateCount = 0;
        CountCheckedNodes(etlnList, elementTree.Nodes, ref checkedCount, ref uncheckedCount, ref indeterminateCount);

        ApplyCheckedState(etlnList, elementTree.Nodes, e);

        elementTree.EndUpdate();
    }

    private void OnNodeChecked(object sender, NodeEventArgs e)
    {
        IsEnabledState = false;

        var node = e.Node;
        // IsEnabledState has already been cleared, even for checks that are ignored below.
        if (node == null || e.Node.Id < 0)
            return;
        if (elementTree.DataSource is not List<ElementTreeListNode> etlnList)
            return;
        // Guards the list index, because Id comes from the tree rather than from the list.
        if (e.Node.Id >= etlnList.Count)
            return;
        var item = etlnList[e.Node.Id];
        if (item.Type == GroupNodeType.ParamsAdd)
            return;

        elementTree.BeginUpdate();

        var guids = new HashSet<Guid>();

        // Only formula rows contribute their own GUID; PropagateCheckState receives the same set
        // along with the children.
        if (item.Type == GroupNodeType.Formula)
            guids.Add(item.GUID);

        var isChecked = e.Node.Checked;

        PropagateCheckState(etlnList, e.Node.Nodes, isChecked, guids);

        if (GroupingItem.Checked && VisibleColumnIndex == 1
            || ActiveGuid2 != Guid.Empty)
        {
            var selectedPelrimex = GetOrderedElementPelrimex() as HashSet<Guid>;

            // On uncheck, the gathered GUIDs are removed from the freshly collected set before it
            // is reapplied.
            if (isChecked == false)
                foreach (var guid in guids)
                    selectedPelrimex!.Remove(guid);

            ApplySelectedPelrimex(selectedPelrimex!);
        }
        else
        {
            var checkedCount = 0;
            var uncheckedCount = 0;
            var indeterminateCount = 0;
            CountCheckedNodes(etlnList, elementTree.Nodes, ref checkedCount, ref uncheckedCount, ref indeterminateCount);
        }

        elementTree.EndUpdate();
        InvalidateSources(Shell.Guid, true);
    }

    private void OnCustomNodeCellEdit(object sender, GetCustomNodeCellEditEventArgs e)
    {
        var node = (ElementTreeListNode) ((TreeList) sender).GetDataRecordByNode(e.Node);

        if (e.Column == SerialNoColumn)
        {
            // Only formula rows get the spin editor in the serial-number column.
            e.RepositoryItem = node is {Type: GroupNodeType.Formula} ? SpinEditor : DefaultEditor;
            return;
        }

        if (e.Column.Tag is not AGStatusColumnInfo info)
            return;

        if (node is not {Type: GroupNodeType.Formula} || node.onlineInfo == null)
        {
            e.RepositoryItem = DefaultEditor;
            return;
        }

        // если из колонки алиаса - то ищем все по алиасу иначе по имени
        string key;
        SortedDictionary<string, DevPrmAddStatusInfo> values;
        if (string.IsNullOrEmpty(info.alias))
        {
            key = info.name;
            values = node.onlineInfo.finalParamsAddInfo;
        }
        else
        {
            key = info.alias;
            values = node.onlineInfo.finalParamsAddInfoByAlias;
        }

        DevPrmAddStatusInfo status = null;
        // For key "T", this looks up "T_maxima" first and falls back to "T_minima".
        if (values != null && !values.TryGetValue($"{key}_{AddValueType.maxima.ToString()}", out status))
            values.TryGetValue($"{key}_{AddValueType.minima.ToString()}", out status);

        // The progress editor is used only for a non-empty range; otherwise the cell keeps the
        // editor it already has.
        if (status != null && status.min < status.max)
            e.RepositoryItem = ProgressEditor;
    }

    /// <summary>
    /// Each corner arc sits in a 2r square. For bounds 0,0,100,50 with r=5, the squares start at
    /// (0,0), (90,0), (90,40) and (0,40), traced clockwise from the top-left corner.
    /// </summary>
    public static GraphicsPath RoundedRect(RectangleF bounds, float radius)
    {
        var radius_corner = radius + radius;
        var size = new SizeF(radius_corner, radius_corner);
        var arc = new RectangleF(bounds.Location, size);
        var path = new GraphicsPath();

        if (radius == 0)
        {
            path.AddRectangle(bounds);
            return path;
        }

        path.AddArc(arc, 180, 90); // левый угол верхний арк
        arc.X = bounds.Right - radius_corner;

        path.AddArc(arc, 270, 90);

        arc.Y = bounds.Bottom - radius_corner;

        path.AddArc(arc, 0, 90);

        arc.X = bounds.Left;

        path.AddArc(arc, 90, 90);

        path.CloseFigure();
        return path;
    }

    private int GetLuma(Color e)
    {
        // The weights sum to 100, so the result ranges from 0 for black to 25500 for white.
        return 30 * e.R + 59 * e.G + 11 * e.B;
    }

    private void OnRefreshTick(object sender, EventArgs e)
    {
        // RowHeight cycles 0, 1, 2, 0.
        var hk1 = (RowHeight + 1) % 3;
        // True when the value's zero-ness flips: 0→1 and 2→0 refresh the tree, while 1→2 does not.
        var changed = hk1 != 0 != (RowHeight != 0);

        RowHeight = hk1;

        if (changed)
            elementTree.Refresh();
    }

    private void OnTagItemClick(object sender, ItemClickEventArgs e)
    {
        // Convert.ToInt32 returns 0 for a null Tag.
        SetRouteStatus2(Shell, Convert.ToInt32(e.Item.Tag));
    }

    private void OnShowSetupClick(object sender, ItemClickEventArgs e)
    {
        // The `as` cast yields null when there is no focused node or its record is of another
        // type.
        var guid = elementTree.GetDataRecordByNode(elementTree.FocusedNode) as ElementTreeListNode;
        Shell.ShowSetupForm(elementType, GetNodeGuid(guid));
    }

    private void OnShowSummaryFooterClick(object sender, ItemClickEventArgs e)
    {
        // The footer's visibility follows the check item's state, which assumes the sender's item
        // is a BarCheckItem.
        elementTree.OptionsView.ShowSummaryFooter = ((BarCheckItem) e.Item).Checked;
    }
}
