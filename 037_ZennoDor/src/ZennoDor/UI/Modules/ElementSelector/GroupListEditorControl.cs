/*
 * Edits a list of parameter groups in a dialog. The left grid lists GroupItem rows, the middle
 * tree shows the focused group's parameters, and the right tree offers parameters to add. The
 * focused group's parameters live in the shared selectedParams list: it is rebuilt from the
 * group's name list when a row gains focus, and written back as names, with the radio-group type,
 * when focus leaves and on Save. Parameters join a group by double-click, the Up button or a drag
 * from the right tree, and are reordered by spin buttons or by dragging within the middle tree.
 * RenumberParams keeps each ID equal to its list index, which the swap and drop code and
 * FindNodeByKeyID lookups rely on.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using GarraTix;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.DeviceDataHandler;
using Polenter.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.ElementSelector
{
public partial class GroupListEditorControl : XtraForm {
 /// <summary>
 /// Set by Save and Cancel before the form closes, so the caller can tell which button ended the
 /// dialog.
 /// </summary>
 internal bool DialogAccepted = false;
 /// <summary>
 /// Edited in place: focus changes, Save and copy write into its items, paste appends to it, and
 /// the grid's delete helper removes from it.
 /// </summary>
 internal List<GroupItem> GroupItems;
 /// <summary>
 /// Working copy of the focused group's parameters, bound to the middle tree; after each edit, each
 /// ID equals its index.
 /// </summary>
 List<DevPrmTreeListNode> selectedParams = new List<DevPrmTreeListNode>();
 private DevPrmTreeListNode[] deviceParams;
 internal IZennoDor AppShell;
 /// <summary>
 /// Recorded when a drag starts in either tree; DragDrop uses it to tell adding from the right tree
 /// apart from reordering within the middle tree.
 /// </summary>
 private TreeList dragSourceTree;
 private IContainer components;
 private LayoutControl layoutControl;
 private PanelControl allParamsPanel;
 private PanelControl groupsPanel;
 private LayoutControlGroup rootGroup;
 private LayoutControlItem groupsPanelItem;
 private LayoutControlItem allParamsPanelItem;
 private SplitterItem paramsSplitter;
 private GridControl groupsGridControl;
 private GridView groupsGridView;
 private RepositoryItemButtonEdit descriptionButtonEdit;
 private PanelControl groupParamsPanel;
 private LayoutControlItem groupParamsPanelItem;
 private GroupControl groupParamsGroupControl;
 private GroupControl allParamsGroupControl;
 private TreeList groupParamsTreeList;
 private TreeListColumn groupParamsGroupColumn;
 private RepositoryItemButtonEdit groupParamsButtonEdit;
 private PanelControl moveButtonsPanel;
 private SimpleButton btnParamsDown;
 private SimpleButton btnParamsUp;
 private LayoutControlItem moveButtonsPanelItem;
 private TreeList allParamsTreeList;
 private TreeListColumn allParamsGroupColumn;
 private RepositoryItemButtonEdit allParamsButtonEdit;
 private SplitterItem groupsSplitter;
 private GridColumn descriptionColumn;
 private TreeListColumn allParamsNameColumn;
 private TreeListColumn allParamsTypeColumn;
 private PanelControl actionsPanel;
 private SimpleButton btnCancel;
 private SimpleButton btnSave;
 private LayoutControlItem actionsPanelItem;
 private BindingSource groupsBindingSource;
 private TreeListColumn groupParamsNameColumn;
 private TreeListColumn groupParamsTypeColumn;
 private PanelControl groupTypePanel;
 private RadioGroup groupTypeRadioGroup;
 private LayoutControlItem groupTypePanelItem;

 /// <summary>
 /// Shown and logged when clipboard data cannot be read back as a group.
 /// </summary>
 [Translatable]
 public string str_CantPaste = "Не удалось выполнить вставку из-за неподходящего формата данных.";
 public RepositoryItemButtonEdit buttonEdit = new RepositoryItemButtonEdit() { Name = "SystemButtonEdit" };

 public GroupListEditorControl() {
  InitializeComponent();
 }

 /// <summary>
 /// Commits the edits held in selectedParams and the radio group to the row that lost focus before
 /// they are replaced with the new row's data.
 /// </summary>
 private void groupsGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
  var previousItem = groupsGridView.GetRow(e.PrevFocusedRowHandle) as GroupItem;
  if (previousItem != null) {
   previousItem.GroupType = (int)groupTypeRadioGroup.EditValue;
   previousItem.ParamsList = selectedParams.Select(param => param.simpleName).ToList();
  }
  RefreshGroupParams();
 }
 /// <summary>
 /// Clearing DataSource first means that when no row is focused, the middle tree goes empty rather
 /// than keeping the previous group's parameters.
 /// </summary>
 private void RefreshGroupParams() {
  groupParamsTreeList.DataSource = null;
  var item = groupsGridView.GetFocusedRow() as GroupItem;
  if (item != null) {
   groupTypePanel.Enabled = true;
   btnParamsUp.Enabled = true;
   groupTypeRadioGroup.EditValue = item.GroupType;
   // From here on, tree edits change this list, not item.ParamsList, until a commit copies the
   // names back.
   selectedParams = BuildParamNodes(item.ParamsList);
   allParamsGroupControl.Enabled = true;
   btnParamsDown.Enabled = true;
   groupParamsGroupControl.Enabled = true;
   groupParamsTreeList.DataSource = selectedParams;
  }
  else {
   // With no focused row, the type selector, both parameter panes and the move buttons are
   // disabled.
   groupTypePanel.Enabled = false;
   allParamsGroupControl.Enabled = false;
   btnParamsDown.Enabled = false;
   btnParamsUp.Enabled = false;
   groupParamsGroupControl.Enabled = false;
  }
 }

 private void allParamsTreeList_DoubleClick(object sender, EventArgs e) {
  AddSelectedParams(-1);
 }
 private void btnParamsUp_Click(object sender, EventArgs e) {
  AddSelectedParams(-1);
 }

 /// <summary>
 /// Copies each selected leaf of the right tree into selectedParams; -1 appends, and any other
 /// value inserts there, shifting forward so several picks keep their order. Afterwards the new
 /// rows are focused and selected.
 /// </summary>
 private void AddSelectedParams(int insertIndex = -1) {
  var added = new List<DevPrmTreeListNode>();
  foreach(TreeListNode node in allParamsTreeList.Selection) {
   var record = allParamsTreeList.GetDataRecordByNode(node) as DevPrmTreeListNode;
   // Group headers are skipped, and so are parameters whose simpleName the group already holds, so
   // a name appears at most once.
   if (record == null || record.IsGroup || selectedParams.Any(param => param.simpleName == record.simpleName)) continue;
   if (!(groupsGridView.GetFocusedRow() is GroupItem)) continue;
   // Count is a fresh temporary ID, one past the existing 0..n-1, and it grows with each add;
   // RenumberParams then makes IDs match positions.
   var copy = CloneParam(record, selectedParams.Count);
   if (insertIndex == -1) selectedParams.Add(copy);
   else selectedParams.Insert(insertIndex++, copy);
   added.Add(copy);
  }
  RenumberParams();
  groupParamsTreeList.RefreshDataSource();
  groupParamsTreeList.Selection.Clear();
  // Lookup by ID only works after RenumberParams has run and the data source has been refreshed.
  if (added.Count > 0) groupParamsTreeList.FocusedNode = groupParamsTreeList.FindNodeByKeyID(added[0].ID);
  foreach(var param in added) groupParamsTreeList.Selection.Add(groupParamsTreeList.FindNodeByKeyID(param.ID));
 }

 /// <summary>
 /// ParentID -1 matches no ID, because all IDs are 0 or more, so the copy shows at the top level of
 /// the flat middle tree.
 /// </summary>
 private DevPrmTreeListNode CloneParam(DevPrmTreeListNode source, int id) {
  var copy = source.CloneObject();
  copy.ID = id;
  copy.ParentID = -1;
  copy.grpOrPrmInfo = source.grpOrPrmInfo;
  return copy;
 }

 /// <summary>
 /// The ellipsis button edits the group's multi-language caption in a separate dialog and stores it
 /// only if the dialog reports a change. The Delete button removes the focused group.
 /// </summary>
 private void descriptionButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e) {
  switch (e.Button.Kind) {
   case ButtonPredefines.Ellipsis:
    {
     var item = groupsGridView.GetFocusedRow() as GroupItem;
     if (item == null) return;
     // Posting and hiding the cell editor before the dialog opens keeps the grid's in-place text
     // from overwriting the description stored afterwards.
     groupsGridView.PostEditor();
     groupsGridView.HideEditor();
     var caption = new DeviceMultiCaption(String.Empty);
     caption.LoadMultiCaption(item.description);
     var form = new ConstructorEditCaptionForm(){RightToLeft = RightToLeft};
     form.TranslateForm();
     form.multiCaption = caption;
     form.ShowDialog(this);
     if (form.modified) item.description = caption.CreateStore();
     break;
    }
   case ButtonPredefines.Delete:
    {
     var item = groupsGridView.GetFocusedRow() as GroupItem;
     if (item != null) item.ParamsList = selectedParams.Select(param => param.simpleName).ToList();
     // The handler is detached so that the focus change caused by the deletion cannot write the
     // deleted group's parameters into the row that becomes focused; the callback rebuilds the
     // panes instead.
     groupsGridView.FocusedRowChanged -= groupsGridView_FocusedRowChanged;
     groupsGridView.HandleDeleteKey(GroupItems, new KeyEventArgs(Keys.Delete), OnGroupRemovedByButton);
     groupsGridView.FocusedRowChanged += groupsGridView_FocusedRowChanged;
     break;
    }
  }
 }

 /// <summary>
 /// While find text is present, each node's visibility is set from the default match, and the
 /// ancestors of a match are expanded so it can be seen; with empty text the tree filters as usual.
 /// </summary>
 private void allParamsTreeList_FilterNode(object sender, FilterNodeEventArgs e) {
  if (string.IsNullOrWhiteSpace(e.Node.TreeList.FindFilterText)) return;
  FilterNodeEventArgs args = e;
  bool handled = true;
  args.Handled = handled;
  e.Node.Visible = e.IsFitDefaultFilter;
  if (e.IsFitDefaultFilter) ExpandParents(e.Node);
 }
 private static void ExpandParents(TreeListNode node) {
  if (node == null) return;
  if (!node.Expanded) node.Expanded = true;
  ExpandParents(node.ParentNode);
 }

 /// <summary>
 /// Removes the selected rows from the group's list, then renumbers so IDs again equal positions.
 /// </summary>
 private void btnParamsDown_Click(object sender, EventArgs e) {
  groupParamsTreeList.DeleteSelectedNodes();
  RenumberParams();
  groupParamsTreeList.RefreshDataSource();
 }

 /// <summary>
 /// SpinUp swaps the focused parameter with the one before it, Combo with the one after it, and
 /// Delete removes it. For [A,B,C,D] with C focused, SpinUp gives [A,C,B,D], and C gets ID 1.
 /// </summary>
 private void groupParamsButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e) {
  switch (e.Button.Kind) {
   case ButtonPredefines.SpinUp:
    {
     var current = groupParamsTreeList.GetDataRecordByNode(groupParamsTreeList.FocusedNode) as DevPrmTreeListNode;
     if (current == null) return;
     int currentIndex = selectedParams.IndexOf(current);
     int previousIndex = currentIndex - 1;
     // The neighbour is found by ID, which relies on IDs equalling indexes; at the first row
     // previousIndex is -1, nothing matches, and nothing changes.
     var previous = selectedParams.FirstOrDefault(param => param.ID == previousIndex);
     if (previous == null) return;
     selectedParams.Remove(current);
     selectedParams.Remove(previous);
     selectedParams.Insert(previousIndex, current);
     selectedParams.Insert(currentIndex, previous);
     current.ID = previousIndex;
     previous.ID = currentIndex;
     groupParamsTreeList.RefreshDataSource();
     groupParamsTreeList.FocusedNode = groupParamsTreeList.FindNodeByKeyID(previousIndex);
    }
    break;
   case ButtonPredefines.Combo:
    {
     var current = groupParamsTreeList.GetDataRecordByNode(groupParamsTreeList.FocusedNode) as DevPrmTreeListNode;
     if (current == null) return;
     int currentIndex = selectedParams.IndexOf(current);
     int nextIndex = currentIndex + 1;
     // At the last row nextIndex equals Count, no ID matches, and nothing changes.
     var next = selectedParams.FirstOrDefault(param => param.ID == nextIndex);
     if (next == null) return;
     selectedParams.Remove(current);
     selectedParams.Remove(next);
     selectedParams.Insert(currentIndex, next);
     selectedParams.Insert(nextIndex, current);
     current.ID = nextIndex;
     next.ID = currentIndex;
     groupParamsTreeList.RefreshDataSource();
     groupParamsTreeList.FocusedNode = groupParamsTreeList.FindNodeByKeyID(nextIndex);
    }
    break;
   case ButtonPredefines.Delete:
    if (groupParamsTreeList.FocusedNode == null) return;
    groupParamsTreeList.DeleteNode(groupParamsTreeList.FocusedNode);
    RenumberParams();
    groupParamsTreeList.RefreshDataSource();
    break;
  }
 }

 /// <summary>
 /// A drop from the right tree inserts before the node under the mouse, or appends when there is
 /// none. A drop within the middle tree moves the selected rows to the target.
 /// </summary>
 private void groupParamsTreeList_DragDrop(object sender, DragEventArgs e) {
  if (e.Effect == DragDropEffects.Move) {
   if (dragSourceTree == allParamsTreeList) {
    TreeListNode targetNode = GetNodeUnderMouse(sender as TreeList, e.KeyState);
    if (targetNode != null) {
     var target = groupParamsTreeList.GetDataRecordByNode(targetNode) as DevPrmTreeListNode;
     // target.ID equals its index, so the new parameters are inserted just ahead of the target.
     AddSelectedParams(target.ID);
    }
    else AddSelectedParams(-1);
   }
   else if (dragSourceTree == groupParamsTreeList) {
    TreeListNode targetNode = GetNodeUnderMouse(sender as TreeList, e.KeyState);
    int insertIndex, targetId;
    if (targetNode != null) {
     var target = groupParamsTreeList.GetDataRecordByNode(targetNode) as DevPrmTreeListNode;
     insertIndex = target.ID;
     targetId = target.ID;
    }
    else {
     insertIndex = 0;
     targetId = -1;
    }
    var moved = groupParamsTreeList.Selection.Cast<TreeListNode>().Select(GetParamRecord).ToList();
    // Dropping a single row onto itself changes nothing.
    if (moved.Count == 1 && targetId == moved[0].ID) return;
    // When every moved row comes at or before the target, they go after it; otherwise they go
    // before it. Moving B (ID 1) of [A,B,C,D,E] onto D (ID 3): the index goes 3, then 2 after the
    // decrement, then 3, giving [A,C,D,B,E]. Moving D onto B gives [A,D,B,C,E].
    var placeAfterTarget = targetId != -1 && moved.Max(param => param.ID) <= insertIndex;
    foreach (var param in moved) {
     // Each moved row before the target shifts the target's index down by one once the moved rows
     // are removed.
     if (targetId != -1 && param.ID < targetId) insertIndex--;
    }
    if (placeAfterTarget) insertIndex++;
    foreach (var param in moved) selectedParams.Remove(param);
    // A drop on empty space sends the moved rows to the end.
    if (targetId == -1) selectedParams.AddRange(moved);
    else {
     if (insertIndex > selectedParams.Count) insertIndex = selectedParams.Count;
     selectedParams.InsertRange(insertIndex, moved);
    }
    RenumberParams();
    groupParamsTreeList.RefreshDataSource();
    groupParamsTreeList.Selection.Clear();
    if (moved.Count > 0) groupParamsTreeList.FocusedNode = groupParamsTreeList.FindNodeByKeyID(moved[0].ID);
    foreach (var param in moved) groupParamsTreeList.Selection.Add(groupParamsTreeList.FindNodeByKeyID(param.ID));
   }
  }
  e.Effect = DragDropEffects.None;
  dragSourceTree = null;
 }
 /// <summary>
 /// Restores the rule that each ID equals its index; every add, remove or move calls it before the
 /// tree is refreshed.
 /// </summary>
 private void RenumberParams() {
  int id = 0;
  foreach (var param in selectedParams) param.ID = id++;
 }

 /// <summary>
 /// Only tree nodes are accepted as a move; any other data gets no drop effect.
 /// </summary>
 private void groupParamsTreeList_DragOver(object sender, DragEventArgs e) {
  DragEventArgs args = e;
  DragDropEffects effect = DragDropEffects.None;
  args.Effect = effect;
  if (e.Data.GetDataPresent(typeof(TreeListNode))) e.Effect = DragDropEffects.Move;
 }
 private TreeListNode GetNodeUnderMouse(TreeList treeList, int keyState) {
  TreeListHitInfo hitInfo = treeList.CalcHitInfo(treeList.PointToClient(Control.MousePosition));
  if (hitInfo.Node == null) return null;
  // Bit 4 of the drag key state is Shift, so a Shift-drop targets the parent of the hovered node.
  // Click passes 0, so it always gets the node itself.
  if ((keyState & 4) != 0) return hitInfo.Node.ParentNode;
  return hitInfo.Node;
 }
 /// <summary>
 /// The right tree never accepts drops, so it stays a read-only source.
 /// </summary>
 private void allParamsTreeList_DragOver(object sender, DragEventArgs e) {
  e.Effect = DragDropEffects.None;
 }
 private void treeList_BeforeDragNode(object sender, BeforeDragNodeEventArgs e) {
  dragSourceTree = sender as TreeList;
 }
 /// <summary>
 /// Clicking empty space clears the tree's selection.
 /// </summary>
 private void treeList_Click(object sender, EventArgs e) {
  if (GetNodeUnderMouse((TreeList)sender, 0) is null) ((TreeList)sender).Selection.Clear();
 }
 /// <summary>
 /// Delete removes the selected rows, renumbers them, and marks the key handled.
 /// </summary>
 private void groupParamsTreeList_KeyDown(object sender, KeyEventArgs e) {
  Keys key = e.KeyCode;
  if (key != Keys.Delete)
   return;
  groupParamsTreeList.DeleteSelectedNodes();
  RenumberParams();
  groupParamsTreeList.RefreshDataSource();
  e.Handled = true;
 }
 /// <summary>
 /// Ctrl+C and Ctrl+V copy and paste the focused group; Insert and Delete go through the grid's
 /// delete helper.
 /// </summary>
 private void groupsGridControl_KeyDown(object sender, KeyEventArgs e) {
  Keys key = e.KeyCode;
  switch (key) {
   case Keys.C:
    if (e.Control) {
     CopyFocusedGroup();
     e.Handled = true;
    }
    break;
   case Keys.V:
    if (e.Control) {
     PasteGroup();
     e.Handled = true;
    }
    break;
   case Keys.Insert:
    groupsGridView.HandleDeleteKey(GroupItems, e, null);
    break;
   // Same sequence as the Delete button: commit parameters, detach the focus handler, delete,
   // reattach.
   case Keys.Delete: {
    var item = groupsGridView.GetFocusedRow() as GroupItem;
    if (item != null) {
     item.ParamsList = selectedParams.Select(param => param.simpleName).ToList();
    }
    groupsGridView.FocusedRowChanged -= groupsGridView_FocusedRowChanged;
    groupsGridView.HandleDeleteKey(GroupItems, e, OnGroupRemovedByKey);
    groupsGridView.FocusedRowChanged += groupsGridView_FocusedRowChanged;
    break;
   }
  }
 }
 /// <summary>
 /// The parameter names are committed first so the clipboard holds the current edits; the group is
 /// stored as SharpSerializer XML bytes under the Serializable format.
 /// </summary>
 private void CopyFocusedGroup() {
  using (var stream = new MemoryStream()) {
   var item = groupsGridView.GetFocusedRow() as GroupItem;
   if (item == null) return;
   item.ParamsList = selectedParams.Select(param => param.simpleName).ToList();
   new SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(item, stream);
   try {
    Clipboard.SetData(DataFormats.Serializable, stream.ToArray());
   } catch(Exception ex) {
    GlobalSettings.LogError("Ошибка при копировании 'Группы'", ex);
    XtraMessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
   }
  }
 }

 /// <summary>
 /// Missing clipboard data is ignored silently; any failure to read or deserialize is logged and
 /// reported with str_CantPaste.
 /// </summary>
 private void PasteGroup() {
  try {
   var data = Clipboard.GetData(DataFormats.Serializable) as byte[];
   if (data == null) return;
   var stream = new MemoryStream(data);
   try {
    var item = new SharpSerializer(GlobalSettings.serializerXmlSettings)
     .Deserialize(stream) as GroupItem;
    if (item == null)
    {
     GlobalSettings.LogWarn("Попытка вставить 'пустой' объект типа GroupItem");
     return; 
    }
    // A new Guid makes the pasted group distinct from the one it was copied from.
    item.GroupItemGuid = Guid.NewGuid();
    GroupItems.Add(item);
    groupsGridControl.RefreshDataSource();
    // Moving focus to the pasted row triggers FocusedRowChanged, which commits the edits of the
    // previously focused group.
    groupsGridView.MoveLast();
   }
   finally {
    stream.Dispose();
   }
  }
  catch (Exception ex) {
   GlobalSettings.LogError(str_CantPaste, ex);
   XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
  }
 }

 /// <summary>
 /// The focused group's edits are only written back on focus changes, so they are committed here
 /// before the dialog is marked accepted.
 /// </summary>
 private void btnSave_Click(object sender, EventArgs e) {
  var item = groupsGridView.GetFocusedRow() as GroupItem;
  if (item != null) {
   item.ParamsList = selectedParams.Select(param => param.simpleName).ToList();
   item.GroupType = (int)groupTypeRadioGroup.EditValue;
  }
  DialogAccepted = true;
  Close();
 }

 /// <summary>
 /// Cancel does not undo edits that earlier focus changes already wrote into GroupItem objects.
 /// </summary>
 private void btnCancel_Click(object sender, EventArgs e) {
  DialogAccepted = false;
  Close();
 }

 protected override void Dispose(bool disposing) {
  if (disposing && components != null) {
   components.Dispose();
  }
  base.Dispose(disposing);
 }

 /// <summary>
 /// Builds the three-pane layout and wires every event handler. The type selector, both parameter
 /// panes and both move buttons start disabled until RefreshGroupParams finds a focused row.
 /// </summary>
 private void InitializeComponent() {
  components = new System.ComponentModel.Container();
  layoutControl = new LayoutControl();
  groupsGridControl = new GridControl();
  groupsBindingSource = new BindingSource(components);
  groupsGridView = new GridView();
  descriptionColumn = new GridColumn();
  descriptionButtonEdit = new RepositoryItemButtonEdit();
  rootGroup = new LayoutControlGroup();
  groupsPanelItem = new LayoutControlItem();
  allParamsPanelItem = new LayoutControlItem();
  paramsSplitter = new SplitterItem();
  groupParamsPanelItem = new LayoutControlItem();
  moveButtonsPanelItem = new LayoutControlItem();
  actionsPanelItem = new LayoutControlItem();
  groupTypePanelItem = new LayoutControlItem();
  groupsSplitter = new SplitterItem();
  allParamsGroupColumn = new TreeListColumn();
  allParamsNameColumn = new TreeListColumn();
  allParamsTypeColumn = new TreeListColumn();
  allParamsButtonEdit = new RepositoryItemButtonEdit();
  groupsPanel = new PanelControl();
  groupTypePanel = new PanelControl();
  groupTypeRadioGroup = new RadioGroup();
  actionsPanel = new PanelControl();
  btnCancel = new SimpleButton();
  btnSave = new SimpleButton();
  moveButtonsPanel = new PanelControl();
  btnParamsDown = new SimpleButton();
  btnParamsUp = new SimpleButton();
  groupParamsPanel = new PanelControl();
  groupParamsGroupControl = new GroupControl();
  groupParamsTreeList = new TreeList();
  groupParamsGroupColumn = new TreeListColumn();
  groupParamsNameColumn = new TreeListColumn();
  groupParamsTypeColumn = new TreeListColumn();
  groupParamsButtonEdit = new RepositoryItemButtonEdit();
  allParamsPanel = new PanelControl();
  allParamsGroupControl = new GroupControl();
  allParamsTreeList = new TreeList();
  ((System.ComponentModel.ISupportInitialize)layoutControl).BeginInit();
  layoutControl.SuspendLayout();
  ((System.ComponentModel.ISupportInitialize)groupsGridControl).BeginInit();
  ((System.ComponentModel.ISupportInitialize)groupsBindingSource).BeginInit();
  ((System.ComponentModel.ISupportInitialize)groupsGridView).BeginInit();
  ((System.ComponentModel.ISupportInitialize)descriptionButtonEdit).BeginInit();
  ((System.ComponentModel.ISupportInitialize)rootGroup).BeginInit();
  ((System.ComponentModel.ISupportInitialize)groupsPanelItem).BeginInit();
  ((System.ComponentModel.ISupportInitialize)allParamsPanelItem).BeginInit();
  ((System.ComponentModel.ISupportInitialize)paramsSplitter).BeginInit();
  ((System.ComponentModel.ISupportInitialize)groupParamsPanelItem).BeginInit();
  ((System.ComponentModel.ISupportInitialize)moveButtonsPanelItem).BeginInit();
  ((System.ComponentModel.ISupportInitialize)actionsPanelItem).BeginInit();
  ((System.ComponentModel.ISupportInitialize)groupTypePanelItem).BeginInit();
  ((System.ComponentModel.ISupportInitialize)groupsSplitter).BeginInit();
  ((System.ComponentModel.ISupportInitialize)groupsPanel).BeginInit();
  groupsPanel.SuspendLayout();
  ((System.ComponentModel.ISupportInitialize)allParamsPanel).BeginInit();
  allParamsPanel.SuspendLayout();
  ((System.ComponentModel.ISupportInitialize)groupParamsPanel).BeginInit();
  groupParamsPanel.SuspendLayout();
  ((System.ComponentModel.ISupportInitialize)groupTypePanel).BeginInit();
  groupTypePanel.SuspendLayout();
  ((System.ComponentModel.ISupportInitialize)groupTypeRadioGroup.Properties).BeginInit();
  ((System.ComponentModel.ISupportInitialize)groupParamsGroupControl).BeginInit();
  groupParamsGroupControl.SuspendLayout();
  ((System.ComponentModel.ISupportInitialize)groupParamsTreeList).BeginInit();
  ((System.ComponentModel.ISupportInitialize)groupParamsButtonEdit).BeginInit();
  ((System.ComponentModel.ISupportInitialize)actionsPanel).BeginInit();
  actionsPanel.SuspendLayout();
  ((System.ComponentModel.ISupportInitialize)moveButtonsPanel).BeginInit();
  moveButtonsPanel.SuspendLayout();
  ((System.ComponentModel.ISupportInitialize)allParamsGroupControl).BeginInit();
  allParamsGroupControl.SuspendLayout();
  ((System.ComponentModel.ISupportInitialize)allParamsTreeList).BeginInit();
  ((System.ComponentModel.ISupportInitialize)allParamsButtonEdit).BeginInit();
  SuspendLayout();
  // 
  // layoutControl
  // 
  layoutControl.AllowCustomization = false;
  layoutControl.Controls.Add(groupTypePanel);
  layoutControl.Controls.Add(actionsPanel);
  layoutControl.Controls.Add(moveButtonsPanel);
  layoutControl.Controls.Add(groupParamsPanel);
  layoutControl.Controls.Add(allParamsPanel);
  layoutControl.Controls.Add(groupsPanel);
  layoutControl.Dock = DockStyle.Fill;
  layoutControl.Location = new System.Drawing.Point(0, 0);
  layoutControl.Name = "layoutControl1";
  layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2831, 626, 250, 350);
  layoutControl.OptionsCustomizationForm.ShowLayoutTreeView = false;
  layoutControl.OptionsCustomizationForm.ShowLoadButton = false;
  layoutControl.OptionsCustomizationForm.ShowRedoButton = false;
  layoutControl.OptionsCustomizationForm.ShowSaveButton = false;
  layoutControl.OptionsCustomizationForm.ShowUndoButton = false;
  layoutControl.Root = rootGroup;
  layoutControl.Size = new System.Drawing.Size(734, 421);
  layoutControl.TabIndex = 0;
  layoutControl.Text = "layoutControl1";
  // 
  // groupsPanel
  // 
  groupsPanel.Controls.Add(groupsGridControl);
  groupsPanel.Location = new System.Drawing.Point(0, 0);
  groupsPanel.Name = "groupsTreeStoragePanel";
  groupsPanel.Size = new System.Drawing.Size(148, 379);
  groupsPanel.TabIndex = 4;
  // 
  // groupsGridControl
  // 
  groupsGridControl.DataSource = groupsBindingSource;
  groupsGridControl.Dock = DockStyle.Fill;
  groupsGridControl.Location = new System.Drawing.Point(0, 0);
  groupsGridControl.MainView = groupsGridView;
  groupsGridControl.Name = "groupsGridControl";
  groupsGridControl.RepositoryItems.AddRange(new RepositoryItem[] { descriptionButtonEdit });
  groupsGridControl.ShowOnlyPredefinedDetails = true;
  groupsGridControl.Size = new System.Drawing.Size(148, 379);
  groupsGridControl.TabIndex = 1;
  groupsGridControl.ViewCollection.AddRange(new BaseView[] { groupsGridView });
  groupsGridControl.KeyDown += groupsGridControl_KeyDown;
  // 
  // groupsGridView
  // 
  groupsGridView.Columns.AddRange(new GridColumn[] { descriptionColumn });
  groupsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
  groupsGridView.GridControl = groupsGridControl;
  groupsGridView.Name = "groupsGridView";
  groupsGridView.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
  groupsGridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
  groupsGridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
  groupsGridView.OptionsBehavior.FocusLeaveOnTab = true;
  groupsGridView.OptionsClipboard.CopyColumnHeaders = DefaultBoolean.False;
  groupsGridView.OptionsCustomization.AllowColumnMoving = false;
  groupsGridView.OptionsCustomization.AllowFilter = false;
  groupsGridView.OptionsCustomization.AllowGroup = false;
  groupsGridView.OptionsCustomization.AllowQuickHideColumns = false;
  groupsGridView.OptionsMenu.EnableColumnMenu = false;
  groupsGridView.OptionsMenu.EnableFooterMenu = false;
  groupsGridView.OptionsMenu.EnableGroupPanelMenu = false;
  groupsGridView.OptionsMenu.ShowAutoFilterRowItem = false;
  groupsGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
  groupsGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
  groupsGridView.OptionsNavigation.UseTabKey = false;
  groupsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
  groupsGridView.OptionsSelection.MultiSelect = true;
  groupsGridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
  groupsGridView.OptionsView.ShowGroupPanel = false;
  groupsGridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
  groupsGridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
  groupsGridView.FocusedRowChanged += groupsGridView_FocusedRowChanged;
  // 
  // descriptionColumn
  // 
  descriptionColumn.AppearanceHeader.Options.UseTextOptions = true;
  descriptionColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
  descriptionColumn.Caption = "Название";
  descriptionColumn.ColumnEdit = descriptionButtonEdit;
  descriptionColumn.FieldName = "description"; 
  descriptionColumn.Name = "gridColumn1";
  descriptionColumn.OptionsColumn.AllowSort = DefaultBoolean.False;
  descriptionColumn.Visible = true;
  descriptionColumn.VisibleIndex = 0;
  // 
  // descriptionButtonEdit
  // 
  descriptionButtonEdit.AutoHeight = false;
  descriptionButtonEdit.Buttons.AddRange(new EditorButton[] { new EditorButton(), new EditorButton(ButtonPredefines.Delete) });
  descriptionButtonEdit.Name = "nonEditableRepoButtonEdit";
  descriptionButtonEdit.ButtonClick += descriptionButtonEdit_ButtonClick;
  // 
  // rootGroup
  // 
  rootGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
  rootGroup.GroupBordersVisible = false;
  rootGroup.Items.AddRange(new BaseLayoutItem[] { groupsPanelItem, allParamsPanelItem, paramsSplitter, groupParamsPanelItem, moveButtonsPanelItem, actionsPanelItem, groupTypePanelItem, groupsSplitter });
  rootGroup.Name = "Root";
  rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
  rootGroup.Size = new System.Drawing.Size(734, 421);
  rootGroup.TextVisible = false;
  // 
  // groupsPanelItem
  // 
  groupsPanelItem.Control = groupsPanel;
  groupsPanelItem.Location = new System.Drawing.Point(0, 0);
  groupsPanelItem.Name = "groupsTreePanel";
  groupsPanelItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
  groupsPanelItem.Size = new System.Drawing.Size(148, 379);
  groupsPanelItem.TextSize = new System.Drawing.Size(0, 0);
  groupsPanelItem.TextVisible = false;
  // 
  // allParamsPanelItem
  // 
  allParamsPanelItem.Control = allParamsPanel;
  allParamsPanelItem.Location = new System.Drawing.Point(420, 43);
  allParamsPanelItem.Name = "selectedParamsPanel";
  allParamsPanelItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
  allParamsPanelItem.Size = new System.Drawing.Size(314, 336);
  allParamsPanelItem.TextSize = new System.Drawing.Size(0, 0);
  allParamsPanelItem.TextVisible = false;
  // 
  // paramsSplitter
  // 
  paramsSplitter.AllowHotTrack = true;
  paramsSplitter.Location = new System.Drawing.Point(360, 43);
  paramsSplitter.Name = "splitterItem2";
  paramsSplitter.Size = new System.Drawing.Size(10, 336);
  // 
  // groupParamsPanelItem
  // 
  groupParamsPanelItem.Control = groupParamsPanel;
  groupParamsPanelItem.Location = new System.Drawing.Point(158, 43);
  groupParamsPanelItem.Name = "availablePramsPanel";
  groupParamsPanelItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
  groupParamsPanelItem.Size = new System.Drawing.Size(202, 336);
  groupParamsPanelItem.TextSize = new System.Drawing.Size(0, 0);
  groupParamsPanelItem.TextVisible = false;
  // 
  // moveButtonsPanelItem
  // 
  moveButtonsPanelItem.Control = moveButtonsPanel;
  moveButtonsPanelItem.Location = new System.Drawing.Point(370, 43);
  moveButtonsPanelItem.MaxSize = new System.Drawing.Size(50, 0);
  moveButtonsPanelItem.MinSize = new System.Drawing.Size(50, 1);
  moveButtonsPanelItem.Name = "moveBtns";
  moveButtonsPanelItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
  moveButtonsPanelItem.Size = new System.Drawing.Size(50, 336);
  moveButtonsPanelItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
  moveButtonsPanelItem.TextSize = new System.Drawing.Size(0, 0);
  moveButtonsPanelItem.TextVisible = false;
  // 
  // actionsPanelItem
  // 
  actionsPanelItem.Control = actionsPanel;
  actionsPanelItem.Location = new System.Drawing.Point(0, 379);
  actionsPanelItem.MaxSize = new System.Drawing.Size(0, 42);
  actionsPanelItem.MinSize = new System.Drawing.Size(5, 42);
  actionsPanelItem.Name = "actionsPanel";
  actionsPanelItem.Size = new System.Drawing.Size(734, 42);
  actionsPanelItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
  actionsPanelItem.TextSize = new System.Drawing.Size(0, 0);
  actionsPanelItem.TextVisible = false;
  // 
  // groupTypePanelItem
  // 
  groupTypePanelItem.Control = groupTypePanel;
  groupTypePanelItem.Location = new System.Drawing.Point(158, 0);
  groupTypePanelItem.Name = "MultisamplingPanel";
  groupTypePanelItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
  groupTypePanelItem.Size = new System.Drawing.Size(576, 43);
  groupTypePanelItem.TextSize = new System.Drawing.Size(0, 0);
  groupTypePanelItem.TextVisible = false;
  // 
  // groupsSplitter
  // 
  groupsSplitter.AllowHotTrack = true;
  groupsSplitter.Location = new System.Drawing.Point(148, 0);
  groupsSplitter.Name = "splitterItem1";
  groupsSplitter.Size = new System.Drawing.Size(10, 379);
  // 
  // allParamsGroupColumn
  // 
  allParamsGroupColumn.Caption = "Group";
  allParamsGroupColumn.FieldName = "Group";
  allParamsGroupColumn.Name = "GroupCaptionColumn";
  allParamsGroupColumn.OptionsColumn.AllowEdit = false;
  allParamsGroupColumn.OptionsColumn.AllowMove = false;
  allParamsGroupColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
  allParamsGroupColumn.OptionsColumn.AllowSort = false;
  allParamsGroupColumn.OptionsColumn.ReadOnly = true;
  // 
  // allParamsNameColumn
  // 
  allParamsNameColumn.Caption = "Параметр";
  allParamsNameColumn.FieldName = "simpleName";
  allParamsNameColumn.Name = "PramCaption";
  allParamsNameColumn.OptionsColumn.AllowEdit = false;
  allParamsNameColumn.OptionsColumn.AllowMove = false;
  allParamsNameColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
  allParamsNameColumn.OptionsColumn.AllowSort = false;
  allParamsNameColumn.Visible = true;
  allParamsNameColumn.VisibleIndex = 0;
  allParamsNameColumn.Width = 137;
  // 
  // allParamsTypeColumn
  // 
  allParamsTypeColumn.Caption = "Тип";
  allParamsTypeColumn.FieldName = "type_Description";
  allParamsTypeColumn.Name = "type_Description";
  allParamsTypeColumn.OptionsColumn.AllowEdit = false;
  allParamsTypeColumn.OptionsColumn.AllowMove = false;
  allParamsTypeColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
  allParamsTypeColumn.OptionsColumn.AllowSort = false;
  allParamsTypeColumn.Visible = true;
  allParamsTypeColumn.VisibleIndex = 1;
  // 
  // allParamsButtonEdit
  // 
  allParamsButtonEdit.AutoHeight = false;
  allParamsButtonEdit.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.SpinUp),
                            new EditorButton(ButtonPredefines.Combo),
                            new EditorButton(ButtonPredefines.Delete) });
  allParamsButtonEdit.Name = "tree_repositoryItemButtonEdit";
  allParamsButtonEdit.TextEditStyle = TextEditStyles.HideTextEditor;
  // 
  // groupsPanel
  // 
  groupsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
  // 
  // groupTypePanel
  // 
  groupTypePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
  groupTypePanel.Controls.Add(groupTypeRadioGroup);
  groupTypePanel.Enabled = false;
  groupTypePanel.Location = new System.Drawing.Point(158, 0);
  groupTypePanel.Name = "MultisamplingPanelCaption";
  groupTypePanel.Size = new System.Drawing.Size(576, 43);
  groupTypePanel.TabIndex = 8;
  // 
  // groupTypeRadioGroup
  // 
  groupTypeRadioGroup.Dock = DockStyle.Fill;
  groupTypeRadioGroup.EditValue = 0;
  groupTypeRadioGroup.Location = new System.Drawing.Point(0, 0);
  groupTypeRadioGroup.Name = "GroupCaption";
  groupTypeRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
  groupTypeRadioGroup.Properties.Appearance.Options.UseBackColor = true;
  groupTypeRadioGroup.Properties.Items.AddRange(new RadioGroupItem[] { new RadioGroupItem(0, "Объединить значения"), new RadioGroupItem(1, "Отображать каждое значение отдельно") });
  groupTypeRadioGroup.Size = new System.Drawing.Size(576, 43);
  groupTypeRadioGroup.TabIndex = 0;
  // 
  // actionsPanel
  // 
  actionsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
  actionsPanel.Controls.Add(btnCancel);
  actionsPanel.Controls.Add(btnSave);
  actionsPanel.Location = new System.Drawing.Point(2, 381);
  actionsPanel.Name = "cancelSave";
  actionsPanel.Size = new System.Drawing.Size(730, 38);
  actionsPanel.TabIndex = 2;
  // 
  // btnCancel
  // 
  btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
  btnCancel.DialogResult = DialogResult.Cancel;
  btnCancel.Location = new System.Drawing.Point(645, 8);
  btnCancel.Name = "CancelDialog";
  btnCancel.Size = new System.Drawing.Size(75, 23);
  btnCancel.TabIndex = 1;
  btnCancel.Text = "Отмена";
  btnCancel.Click += btnCancel_Click;
  // 
  // btnSave
  // 
  btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
  btnSave.Location = new System.Drawing.Point(560, 8);
  btnSave.Name = "SaveDialog";
  btnSave.Size = new System.Drawing.Size(75, 23);
  btnSave.TabIndex = 0;
  btnSave.Text = "Сохранить";
  btnSave.Click += btnSave_Click;
  // 
  // moveButtonsPanel
  // 
  moveButtonsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
  moveButtonsPanel.Controls.Add(btnParamsDown);
  moveButtonsPanel.Controls.Add(btnParamsUp);
  moveButtonsPanel.Location = new System.Drawing.Point(370, 43);
  moveButtonsPanel.Name = "moveBtnsPanel";
  moveButtonsPanel.Size = new System.Drawing.Size(50, 336);
  moveButtonsPanel.TabIndex = 7;
  // 
  // btnParamsDown
  // 
  btnParamsDown.Anchor = AnchorStyles.Left;
  btnParamsDown.Enabled = false;
  btnParamsDown.Location = new System.Drawing.Point(7, 179);
  btnParamsDown.Name = "btnParamsDown";
  btnParamsDown.Size = new System.Drawing.Size(35, 23);
  btnParamsDown.TabIndex = 1;
  btnParamsDown.Text = "Down";
  btnParamsDown.ToolTip = "Сместить параметр вниз";
  btnParamsDown.Click += btnParamsDown_Click;
  // 
  // btnParamsUp
  // 
  btnParamsUp.Anchor = AnchorStyles.Left;
  btnParamsUp.Enabled = false;
  btnParamsUp.Location = new System.Drawing.Point(7, 135);
  btnParamsUp.Name = "btnParamsUp";
  btnParamsUp.Size = new System.Drawing.Size(35, 23);
  btnParamsUp.TabIndex = 0;
  btnParamsUp.Text = "Up";
  btnParamsUp.ToolTip = "Сместить параметр вверх";
  btnParamsUp.Click += btnParamsUp_Click;
  // 
  // groupParamsPanel
  // 
  groupParamsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
  groupParamsPanel.Controls.Add(groupParamsGroupControl);
  groupParamsPanel.Location = new System.Drawing.Point(158, 43);
  groupParamsPanel.Name = "availableParamsPanel";
  groupParamsPanel.Size = new System.Drawing.Size(202, 336);
  groupParamsPanel.TabIndex = 6;
  // 
  // groupParamsGroupControl
  // 
  groupParamsGroupControl.Controls.Add(groupParamsTreeList);
  groupParamsGroupControl.Dock = DockStyle.Fill;
  groupParamsGroupControl.Enabled = false;
  groupParamsGroupControl.Location = new System.Drawing.Point(0, 0);
  groupParamsGroupControl.Name = "availableParams";
  groupParamsGroupControl.Size = new System.Drawing.Size(202, 336);
  groupParamsGroupControl.TabIndex = 0;
  groupParamsGroupControl.Text = "groupControl1";
  // 
  // groupParamsTreeList
  // 
  groupParamsTreeList.Columns.AddRange(new TreeListColumn[] { groupParamsGroupColumn, groupParamsNameColumn, groupParamsTypeColumn });
  groupParamsTreeList.Dock = DockStyle.Fill;
  groupParamsTreeList.Location = new System.Drawing.Point(2, 23);
  groupParamsTreeList.Name = "treeListParams";
  groupParamsTreeList.OptionsBehavior.AutoChangeParent = false;
  groupParamsTreeList.OptionsBehavior.EditorShowMode = TreeListEditorShowMode.MouseDownFocused;
  groupParamsTreeList.OptionsDragAndDrop.DragNodesMode = DragNodesMode.Single;
  groupParamsTreeList.OptionsDragAndDrop.DropNodesMode = DropNodesMode.Standard;
  groupParamsTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
  groupParamsTreeList.OptionsView.ShowColumns = false;
  groupParamsTreeList.OptionsView.ShowHorzLines = false;
  groupParamsTreeList.OptionsView.ShowIndentAsRowStyle = true;
  groupParamsTreeList.OptionsView.ShowIndicator = false;
  groupParamsTreeList.OptionsView.ShowVertLines = false;
  groupParamsTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
  groupParamsTreeList.OptionsSelection.MultiSelect = true;
  groupParamsTreeList.RepositoryItems.AddRange(new RepositoryItem[] { groupParamsButtonEdit });
  groupParamsTreeList.Size = new System.Drawing.Size(198, 311);
  groupParamsTreeList.TabIndex = 0;
  groupParamsTreeList.BeforeDragNode += treeList_BeforeDragNode;
  groupParamsTreeList.Click += treeList_Click;
  groupParamsTreeList.DragDrop += groupParamsTreeList_DragDrop;
  groupParamsTreeList.DragOver += groupParamsTreeList_DragOver;
  groupParamsTreeList.KeyDown += groupParamsTreeList_KeyDown;
  // 
  // groupParamsGroupColumn
  // 
  groupParamsGroupColumn.Caption = "Group";
  groupParamsGroupColumn.FieldName = "Group";
  groupParamsGroupColumn.Name = "GroupCaption2";
  groupParamsGroupColumn.OptionsColumn.AllowEdit = false;
  groupParamsGroupColumn.OptionsColumn.AllowFocus = false;
  groupParamsGroupColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
  groupParamsGroupColumn.OptionsColumn.AllowSort = false;
  groupParamsGroupColumn.OptionsColumn.ReadOnly = true;
  // 
  // groupParamsNameColumn
  // 
  groupParamsNameColumn.Caption = "Параметр";
  groupParamsNameColumn.FieldName = "simpleName";
  groupParamsNameColumn.Name = "PramCaption3";
  groupParamsNameColumn.OptionsColumn.AllowEdit = false;
  groupParamsNameColumn.OptionsColumn.AllowFocus = false;
  groupParamsNameColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
  groupParamsNameColumn.OptionsColumn.AllowSort = false;
  groupParamsNameColumn.OptionsColumn.ReadOnly = true;
  groupParamsNameColumn.Visible = true;
  groupParamsNameColumn.VisibleIndex = 0;
  // 
  // groupParamsTypeColumn
  // 
  groupParamsTypeColumn.Caption = "Тип";
  groupParamsTypeColumn.FieldName = "type_Description";
  groupParamsTypeColumn.Name = "TypeDescName2";
  groupParamsTypeColumn.OptionsColumn.AllowEdit = false;
  groupParamsTypeColumn.OptionsColumn.AllowFocus = false;
  groupParamsTypeColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
  groupParamsTypeColumn.OptionsColumn.AllowSort = false;
  groupParamsTypeColumn.OptionsColumn.ReadOnly = true;
  groupParamsTypeColumn.Visible = true;
  groupParamsTypeColumn.VisibleIndex = 1;
  // 
  // groupParamsButtonEdit
  // 
  groupParamsButtonEdit.AutoHeight = false;
  groupParamsButtonEdit.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.SpinUp),
                            new EditorButton(ButtonPredefines.Combo),
                            new EditorButton(ButtonPredefines.Delete) });
  groupParamsButtonEdit.Name = "tree_repositoryItemButtonEdit";
  groupParamsButtonEdit.TextEditStyle = TextEditStyles.HideTextEditor;
  groupParamsButtonEdit.ButtonClick += groupParamsButtonEdit_ButtonClick;
  // 
  // allParamsPanel
  // 
  allParamsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
  allParamsPanel.Controls.Add(allParamsGroupControl);
  allParamsPanel.Location = new System.Drawing.Point(420, 43);
  allParamsPanel.Name = "selectedParams";
  allParamsPanel.Size = new System.Drawing.Size(314, 336);
  allParamsPanel.TabIndex = 5;
  // 
  // allParamsGroupControl
  // 
  allParamsGroupControl.Controls.Add(allParamsTreeList);
  allParamsGroupControl.Dock = DockStyle.Fill;
  allParamsGroupControl.Enabled = false;
  allParamsGroupControl.Location = new System.Drawing.Point(0, 0);
  allParamsGroupControl.Name = "selectedParams2";
  allParamsGroupControl.Size = new System.Drawing.Size(314, 336);
  allParamsGroupControl.TabIndex = 0;
  allParamsGroupControl.Text = "Выбранные параметры";
  // 
  // allParamsTreeList
  // 
  allParamsTreeList.Columns.AddRange(new TreeListColumn[] { allParamsGroupColumn, allParamsNameColumn, allParamsTypeColumn });
  allParamsTreeList.Dock = DockStyle.Fill;
  allParamsTreeList.Location = new System.Drawing.Point(2, 23);
  allParamsTreeList.Name = "treeListSelected";
  allParamsTreeList.OptionsDragAndDrop.DragNodesMode = DragNodesMode.Single;
  allParamsTreeList.OptionsDragAndDrop.DropNodesMode = DropNodesMode.Standard;
  allParamsTreeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Extended;
  allParamsTreeList.OptionsFind.AlwaysVisible = true;
  allParamsTreeList.OptionsFind.FindDelay = 100;
  allParamsTreeList.OptionsFind.FindMode = DevExpress.XtraTreeList.FindMode.Always;
  allParamsTreeList.OptionsFind.ShowClearButton = false;
  allParamsTreeList.OptionsFind.ShowCloseButton = false;
  allParamsTreeList.OptionsFind.ShowFindButton = false;
  allParamsTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
  allParamsTreeList.OptionsView.ShowColumns = false;
  allParamsTreeList.OptionsView.ShowHorzLines = false;
  allParamsTreeList.OptionsView.ShowIndentAsRowStyle = true;
  allParamsTreeList.OptionsView.ShowIndicator = false;
  allParamsTreeList.OptionsView.ShowVertLines = false;
  allParamsTreeList.OptionsSelection.EnableAppearanceFocusedCell = false;
  allParamsTreeList.OptionsSelection.MultiSelect = true;
  allParamsTreeList.RepositoryItems.AddRange(new RepositoryItem[] { allParamsButtonEdit });
  allParamsTreeList.Size = new System.Drawing.Size(310, 311);
  allParamsTreeList.TabIndex = 1;
  allParamsTreeList.FilterNode += allParamsTreeList_FilterNode;
  allParamsTreeList.BeforeDragNode += treeList_BeforeDragNode;
  allParamsTreeList.Click += treeList_Click;
  allParamsTreeList.DragOver += allParamsTreeList_DragOver;
  allParamsTreeList.DoubleClick += allParamsTreeList_DoubleClick;
  // 
  // GroupListEditorControl
  // 
  AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
  AutoScaleMode = AutoScaleMode.Dpi;
  ClientSize = new System.Drawing.Size(734, 421);
  ControlBox = false;
  Controls.Add(layoutControl);
  MinimumSize = new System.Drawing.Size(450, 300);
  Name = "GroupListEditorControl";
  ShowInTaskbar = false;
  StartPosition = FormStartPosition.CenterParent;
  Text = "Редактор списка групп";
  ((System.ComponentModel.ISupportInitialize)layoutControl).EndInit();
  layoutControl.ResumeLayout(false);
  ((System.ComponentModel.ISupportInitialize)groupTypePanel).EndInit();
  groupTypePanel.ResumeLayout(false);
  ((System.ComponentModel.ISupportInitialize)groupTypeRadioGroup.Properties).EndInit();
  ((System.ComponentModel.ISupportInitialize)actionsPanel).EndInit();
  actionsPanel.ResumeLayout(false);
  ((System.ComponentModel.ISupportInitialize)moveButtonsPanel).EndInit();
  moveButtonsPanel.ResumeLayout(false);
  ((System.ComponentModel.ISupportInitialize)groupParamsPanel).EndInit();
  groupParamsPanel.ResumeLayout(false);
  ((System.ComponentModel.ISupportInitialize)groupParamsGroupControl).EndInit();
  groupParamsGroupControl.ResumeLayout(false);
  ((System.ComponentModel.ISupportInitialize)groupParamsTreeList).EndInit();
  ((System.ComponentModel.ISupportInitialize)groupParamsButtonEdit).EndInit();
  ((System.ComponentModel.ISupportInitialize)allParamsPanel).EndInit();
  allParamsPanel.ResumeLayout(false);
  ((System.ComponentModel.ISupportInitialize)allParamsGroupControl).EndInit();
  allParamsGroupControl.ResumeLayout(false);
  ((System.ComponentModel.ISupportInitialize)allParamsTreeList).EndInit();
  ((System.ComponentModel.ISupportInitialize)allParamsButtonEdit).EndInit();
  ((System.ComponentModel.ISupportInitialize)groupsPanel).EndInit();
  groupsPanel.ResumeLayout(false);
  ((System.ComponentModel.ISupportInitialize)groupsGridControl).EndInit();
  ((System.ComponentModel.ISupportInitialize)groupsBindingSource).EndInit();
  ((System.ComponentModel.ISupportInitialize)groupsGridView).EndInit();
  ((System.ComponentModel.ISupportInitialize)descriptionButtonEdit).EndInit();
  ((System.ComponentModel.ISupportInitialize)rootGroup).EndInit();
  ((System.ComponentModel.ISupportInitialize)groupsPanelItem).EndInit();
  ((System.ComponentModel.ISupportInitialize)allParamsPanelItem).EndInit();
  ((System.ComponentModel.ISupportInitialize)paramsSplitter).EndInit();
  ((System.ComponentModel.ISupportInitialize)groupParamsPanelItem).EndInit();
  ((System.ComponentModel.ISupportInitialize)moveButtonsPanelItem).EndInit();
  ((System.ComponentModel.ISupportInitialize)actionsPanelItem).EndInit();
  ((System.ComponentModel.ISupportInitialize)groupTypePanelItem).EndInit();
  ((System.ComponentModel.ISupportInitialize)groupsSplitter).EndInit();
  ResumeLayout(false);
 }

 /// <summary>
 /// Called by the grid's delete helper after the Delete button removes a group, to show the newly
 /// focused group.
 /// </summary>
 private void OnGroupRemovedByButton(GridView view) {
  RefreshGroupParams();
 }
 /// <summary>
 /// Maps a middle-tree node to its bound parameter, for selection projections during drag.
 /// </summary>
 private DevPrmTreeListNode GetParamRecord(TreeListNode node) {
  return groupParamsTreeList.GetDataRecordByNode(node) as DevPrmTreeListNode;
 }

 /// <summary>
 /// Called by the grid's delete helper after the Delete key removes a group.
 /// </summary>
 private void OnGroupRemovedByKey(GridView view) {
  RefreshGroupParams();
 }
}
}
