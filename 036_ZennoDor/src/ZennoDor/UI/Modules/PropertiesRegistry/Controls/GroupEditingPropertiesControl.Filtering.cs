/*
 * Drives a group property editor's tree list: focus and editor-button handling, hover
 * highlighting, find-filter visibility and cell edits. Focusing a node that passes the editability
 * check, or pressing an editor button, sends the focused record through ApplyPropTypeToProperty
 * and EditPropertyTable, then records its ID. The hovered node is kept in currentNode, which
 * OnCustomNodeCellStyle paints with highlightColor. Filtering hides nodes that don't match and
 * expands the ancestors of matches, then re-shows the children of visible groups that were left
 * with none visible. The edit handlers share selectedPelrimex and check Contains before Add, so
 * each ID goes in once.
 */
using GarraTix;
using ZennoDor.UI.Classes;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls;

public partial class GroupEditingPropertiesControl : XtraUserControl
{
  private void ApplyPropTypeToProperty(TreeDeviceProperty range)
  {
    // The control's propType is applied first and the record is corrected to it, and then the
    // editor is closed around the node refresh and reopened, all inside one BeginUpdate/EndUpdate
    // pair.
    range.Type = this.propType;
    range.CorrectByType();
    this.treeList.BeginUpdate();
    this.treeList.HideEditor();
    this.treeList.RefreshNode(this.treeList.FocusedNode);
    this.treeList.ShowEditor();
    this.treeList.EndUpdate();
  }

  private void OnFocusedNodeChanged(object sender, EventArgs e)
  {
    // The result of CheckNodeEditable is compared as an int, and values below 2 skip processing.
    if ((int) this.CheckNodeEditable(this.treeList.FocusedNode) < 2)
      return;
    this.ProcessFocusedProperty();
  }

  private void ProcessFocusedProperty()
  {
    TreeDeviceProperty dataRecordByNode = this.treeList.GetDataRecordByNode(this.treeList.FocusedNode) as TreeDeviceProperty;
    if (dataRecordByNode == null)
      return;
    this.ApplyPropTypeToProperty(dataRecordByNode);
    // When EditPropertyTable returns false, the cell is not refreshed and the ID is not recorded.
    if (!this.EditPropertyTable(dataRecordByNode, PropType.NONE))
      return;
    this.treeList.BeginUpdate();
    this.treeList.RefreshCell(this.treeList.FocusedNode, this.valueColumn);
    this.treeList.EndUpdate();
    if (this.selectedPelrimex.Contains(dataRecordByNode.ID))
      return;
    this.selectedPelrimex.Add(dataRecordByNode.ID);
  }

  private void OnLookAndFeelChanged(object sender, EventArgs e)
  {
    this.UpdateHighlightColor((UserLookAndFeel) sender);
  }

  private void UpdateHighlightColor(ISkinProvider skinProvider)
  {
    // An alpha of 40 out of 255 makes the skin's highlight colour about 16% opaque, so the cell
    // text stays readable.
    this.highlightColor = Color.FromArgb(40, CommonSkins.GetSkin(skinProvider).Colors[CommonColors.Highlight]);
  }

  private void SetHighlightedNode(TreeListNode node)
  {
    // Returning early stops a repaint on every mouse move within the same row.
    if (this.currentNode == node)
      return;
    TreeListNode previousNode = this.currentNode;
    this.currentNode = node;
    // The previous node is repainted so that it loses its highlight.
    this.treeList.RefreshNode(previousNode);
    this.treeList.RefreshNode(this.currentNode);
  }

  private void OnTreeMouseMove(object sender, MouseEventArgs e)
  {
    // CalcHitInfo gives no node when the pointer is not over a row, and this clears the highlight.
    this.SetHighlightedNode(this.treeList.CalcHitInfo(e.Location).Node);
  }

  private void ClearHighlightedNode(object sender, EventArgs e) => this.SetHighlightedNode(null);

  private void OnCustomNodeCellStyle(object sender, GetCustomNodeCellStyleEventArgs e)
  {
    if (e.Node != this.currentNode)
      return;
    e.Appearance.BackColor = this.highlightColor;
  }

  private void OnTreeListFilterChanged(object sender, EventArgs e)
  {
    GroupEditingPropertiesControl.ApplyNodeFilter((TreeList) sender);
  }

  private static void ApplyNodeFilter(TreeList tree)
  {
    string findFilterText = tree.FindFilterText;
    // With empty filter text, the tree's own visibility is left as it is.
    if (string.IsNullOrWhiteSpace(findFilterText))
      return;
    FilterNodeOperation instance = FilterNodeOperation.GetInstance(findFilterText);
    tree.NodesIterator.DoOperation(instance);
    GroupEditingPropertiesControl.HideUnmatchedNodes(tree);
  }

  private static void HideUnmatchedNodes(TreeList tree)
  {
    TreeListNode firstNode = tree.Nodes.FirstNode;
    // Only the children of the first root node are checked, and only when that root is visible.
    if (firstNode == null || !firstNode.Visible)
      return;
    foreach (TreeListNode node in firstNode.Nodes)
    {
      if (!node.Visible || !node.HasChildren)
        continue;
      if (node.Nodes.Any(x => x.Visible))
        continue;
      // A visible group whose children were all hidden shows its whole subtree again, so the group
      // isn't left empty.
      GroupEditingPropertiesControl.ShowMatchingNodes(node.Nodes);
    }
  }

  private static void ShowMatchingNodes(IEnumerable nodes)
  {
    foreach (TreeListNode node in nodes)
    {
      node.Visible = true;
      if (!node.HasChildren)
        continue;
      if (node.Nodes.Any(x => x.Visible))
        continue;
      GroupEditingPropertiesControl.ShowMatchingNodes(node.Nodes);
    }
  }

  private void OnFilterNode(object sender, FilterNodeEventArgs e)
  {
    if (string.IsNullOrWhiteSpace(e.Node.TreeList.FindFilterText))
      return;
    // Setting Handled makes the visibility set here replace the tree's default filtering.
    e.Handled = true;
    e.Node.Visible = e.IsFitDefaultFilter;
    if (!e.IsFitDefaultFilter)
      return;
    GroupEditingPropertiesControl.ExpandAncestors(e.Node);
  }

  private static void ExpandAncestors(TreeListNode node)
  {
    // The loop starts at the node itself, so the matched node is expanded along with every
    // ancestor.
    for (TreeListNode treeListNode = node; treeListNode != null; treeListNode = treeListNode.ParentNode)
    {
      if (!treeListNode.Expanded)
        treeListNode.Expanded = true;
    }
  }

  private void OnCellValueChanged(object sender, CellValueChangedEventArgs e)
  {
    TreeList treeList = (TreeList) sender;
    TreeDeviceProperty dataRecordByNode = treeList.GetDataRecordByNode(e.Node) as TreeDeviceProperty;
    if (dataRecordByNode == null)
      return;
    // An edit to the name column corrects the record by its existing type.
    if (e.Column == this.nameColumn2)
      dataRecordByNode.CorrectByType();
    // An edit to the value of an untyped property gives it the control's propType.
    if (e.Column == this.valueColumn && dataRecordByNode.Type == PropType.NONE)
    {
      dataRecordByNode.Type = this.propType;
      dataRecordByNode.CorrectByType();
    }
    // selectedPelrimex holds each changed property's ID once.
    if (this.selectedPelrimex.Contains(dataRecordByNode.ID))
      return;
    this.selectedPelrimex.Add(dataRecordByNode.ID);
  }

  private void TrackValueChange(object sender, CellValueChangedEventArgs e)
  {
    if (e.Column != this.valueColumn)
      return;
    TreeDeviceProperty dataRecordByNode = ((TreeList) sender).GetDataRecordByNode(e.Node) as TreeDeviceProperty;
    switch (dataRecordByNode)
    {
      case null:
        return;
      default:
        // A value that is empty, whitespace or not a string is not recorded.
        if (string.IsNullOrWhiteSpace(e.Value as string))
          break;
        if (dataRecordByNode.Value == e.Value)
          return;
        if (this.selectedPelrimex.Contains(dataRecordByNode.ID))
          break;
        this.selectedPelrimex.Add(dataRecordByNode.ID);
        break;
    }
  }

  /// <summary>
  /// This runs the same processing as a focus change, but without the editability check.
  /// </summary>
  private void OnEditorButtonPressed(object sender, ButtonPressedEventArgs e) => this.ProcessFocusedProperty();
}
