/*
 * Edits a list of groups, where each group holds an ordered list of parameter access names,
 * against a library of parameter nodes. The grid binds to groupItemList. Focusing a row turns that
 * group's names into childParams, nodes looked up in paramsArray and shown in paramsListTree.
 * Parameters enter childParams from libTreeList by double-click, the copy button or a drag, and
 * are reordered or removed in place; RenumberParams keeps each node's id equal to its list
 * position. childParams goes back into a group as fullAccessName strings when focus leaves the
 * group, before a group delete or copy, and on Ok, which also sets isOk. LoadParams has to run
 * first, since the handlers read paramsArray and groupItemList.
 */
using System;        
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using System.Collections;
using GarraTix;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using System.IO;
using Polenter.Serialization;

namespace ZennoDor.Modules.ElementSelector
{
    public partial class GroupListEditorControl : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set to true only by the Ok button and to false by Cancel; the form closes in both cases.
        /// </summary>
        internal bool isOk;
        /// <summary>
        /// Groups bound to the grid through gridBindingSource; paste appends to this list and the
        /// delete helpers remove from it.
        /// </summary>
        internal List<GroupItem> groupItemList;
        /// <summary>
        /// Library of parameter nodes shown in libTreeList; GetChildParams matches a group's names
        /// against these by fullAccessName.
        /// </summary>
        DevPrmTreeListNode[] paramsArray;
        internal IZennoDor zennoDor;
        /// <summary>
        /// Parameter nodes of the focused group, in display order and bound to paramsListTree; each
        /// node's id equals its index here, which the Up/Down buttons and FindNodeByKeyID lookups
        /// depend on.
        /// </summary>
        List<DevPrmTreeListNode> childParams = new List<DevPrmTreeListNode>();

        /// <summary>
        /// Marked for translation; shown and logged when a paste fails.
        /// </summary>
        [Translatable]
        public string str_CantPaste = "Ошибка операции вставки.";

        public RepositoryItemButtonEdit buttonEdit = new RepositoryItemButtonEdit { Name = "buttonEdit" };

        // дерево, из которого начато перетаскивание
        TreeList draggingTreeList;

        /// <summary>
        /// Only builds the controls; the data arrives later through LoadParams.
        /// </summary>
        public GroupListEditorControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds the groups to the grid and the library to libTreeList, then fills paramsListTree
        /// from the focused group, if there is one; a null argument becomes an empty list or array.
        /// </summary>
        public void LoadParams(List<GroupItem> _groupesList,
                                    DevPrmTreeListNode[] _paramsArray)
        {
            groupItemList = _groupesList == null ? new List<GroupItem>() : _groupesList.CastAndClone<List<GroupItem>>();
            gridBindingSource.DataSource = groupItemList;

            if (gridView.FocusedRowHandle >= 0)
            {
                gridView.FocusedRowHandle = gridView.FocusedRowHandle;
            }

            paramsArray = _paramsArray == null ? paramsArray = new DevPrmTreeListNode[0] : _paramsArray;
            // The library has to be set before GetChildParams runs below, because that lookup
            // searches paramsArray.
            this.libTreeList.DataSource = paramsArray;
            this.libTreeList.RefreshDataSource();
            this.libTreeList.ExpandAll();

            this.paramsListTree.DataSource = null;
            // GetFocusedRow yields a GroupItem only when the grid has a real data row focused, so
            // an empty list leaves paramsListTree unbound.
            if (gridView.GetFocusedRow() is GroupItem)
            {
                childParams = GetChildParams(((GroupItem)gridView.GetFocusedRow()).ParamsIdList);
                radioGroup1.EditValue = ((GroupItem)gridView.GetFocusedRow()).ShowAliasName;
                paramsListTree.DataSource = childParams;
                paramsListTree.RefreshDataSource();
            }

            grpListTree.Controls.Add(paramsListTree);
        }

        /// <summary>
        /// Writes the radio choice and the current childParams order into the group that lost
        /// focus, then rebuilds the view for the newly focused row, so switching rows never loses
        /// edits.
        /// </summary>
        private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // сохраняем изменения в группе, с которой ушёл фокус
            GroupItem group = gridView.GetRow(e.PrevFocusedRowHandle) as GroupItem;
            if (group != null)
            {
                group.ShowAliasName = (int)radioGroup1.EditValue;
                // Only the fullAccessName of each node is stored, so the group keeps names and the
                // nodes are rebuilt from paramsArray next time.
                group.ParamsIdList = childParams.Select(prm => ((DevPrmInfo)prm.grpOrPrmInfo).fullAccessName).ToList();
            }
            ShowFocusedGroup();
        }

        /// <summary>
        /// Отображает параметры группы, на которой стоит фокус, и включает элементы редактирования.
        /// </summary>
        private void ShowFocusedGroup()
        {
            // Unbinding first keeps the tree from showing the old group's rows while childParams
            // is replaced.
            paramsListTree.DataSource = null;
            GroupItem group = gridView.GetFocusedRow() as GroupItem;
            if (group != null)
            {
                pnlForConsObj1.Enabled = true;
                grpListTree.Enabled = true;
                grpLibTree.Enabled = true;
                btnCopyRow.Enabled = true;
                btnMoveRow.Enabled = true;
                radioGroup1.EditValue = group.ShowAliasName;
                childParams = GetChildParams(group.ParamsIdList);
                paramsListTree.DataSource = childParams;
                return;
            }

            // With no group focused, such as an empty grid or the new-item row, every editing
            // control is switched off.
            pnlForConsObj1.Enabled = false;
            grpListTree.Enabled = false;
            grpLibTree.Enabled = false;
            btnCopyRow.Enabled = false;
            btnMoveRow.Enabled = false;
        }

        /// <summary>
        /// Получение параметров для таблицы параметров объекта.
        /// </summary>
        /// <param name="toArchiveParamAddresses"></param>
        /// <returns></returns>
        private List<DevPrmTreeListNode> GetChildParams(IEnumerable<string> toArchiveParamAddresses)
        {
            // This local list shadows the childParams field; the caller decides whether to store
            // the result.
            List<DevPrmTreeListNode> childParams = new List<DevPrmTreeListNode>();
            // Names are processed in stored order and each result gets id = current count, so ids
            // come out as 0, 1, 2 … matching list positions.
            foreach (string fullAccessName in toArchiveParamAddresses)
            {
                // The first library node with the same fullAccessName is used; a name with no
                // match still gets a placeholder row, so it stays in the group.
                var res = paramsArray.Where(prm => ((DevPrmInfo)prm.grpOrPrmInfo).fullAccessName == fullAccessName).FirstOrDefault();
                if (res != null)
                    childParams.Add(CloneParamNode(res, childParams.Count));
                else//параметр в паспорте отсутствует, но связан в автомате
                {
                    // For a name ending in "())" the first and last characters are dropped into
                    // alias, e.g. "(a())" gives "a()" and name stays empty; any other name goes
                    // into name and alias is empty.
                    DevPrmTreeListNode withoutPass = new DevPrmTreeListNode();
                    withoutPass.grpOrPrmInfo = new DevPrmInfo
                    {
                        alias = fullAccessName.EndsWith("())") ? fullAccessName.Substring(1, fullAccessName.Length - 2) : string.Empty,
                        name = !fullAccessName.EndsWith("())") ? fullAccessName : string.Empty,
                        caption = "без Паспорта",
                        addValueType = AddValueType.No
                    };
                    // Placeholder pelrimex follow list position, like the cloned nodes.
                    withoutPass.id = childParams.Count;
                    // parentId -1 makes every row a root, so the group's parameters show as a flat
                    // list.
                    withoutPass.parentId = -1;
                    childParams.Add(withoutPass);
                }
            }
            return childParams;
        }

        /// <summary>
        /// Double-clicking the library appends its selected rows to the group, the same as the copy
        /// button.
        /// </summary>
        private void libTreeList_DoubleClick(object sender, EventArgs e)
        {
            FillListNode(-1);
        }

        /// <summary>
        /// по кнопке btnCopyRow.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCopyRow_Click(object sender, EventArgs e)
        {
            FillListNode(-1);
        }

        /// <summary>
        /// Добавляет выделенные в библиотеке параметры в текущую группу.
        /// </summary>
        /// <param name="placedIndex">позиция вставки, -1 - в конец списка</param>
        protected void FillListNode(int placedIndex = -1)
        {
            // Collects the rows actually added so they can be focused and selected after the
            // refresh.
            List<DevPrmTreeListNode> newNodes = new List<DevPrmTreeListNode> { };

            foreach (TreeListNode libSelectedNode in libTreeList.Selection)
            {
                DevPrmTreeListNode node = libTreeList.GetDataRecordByNode(libSelectedNode) as DevPrmTreeListNode;
                // Only rows with allowGroupEdit set are copied into a group.
                if (node == null || !node.allowGroupEdit)
                    continue;
                // Skips any library row whose fullAccessName is already in the group; since added
                // rows go into childParams at once, a duplicate inside the same selection is
                // skipped too.
                if (childParams.Any(dpNode => ((DevPrmInfo)dpNode.grpOrPrmInfo).fullAccessName == ((DevPrmInfo)node.grpOrPrmInfo).fullAccessName))
                    continue;

                // Without a focused group nothing is added, though the loop still runs.
                if (gridView.GetFocusedRow() is GroupItem)
                {
                    // The id passed here is provisional; RenumberParams below replaces it.
                    DevPrmTreeListNode newNode = CloneParamNode(node, childParams.Count);
                    // The post-increment keeps several selected rows in selection order: inserting
                    // A and B at 2 puts A at 2 and B at 3.
                    if (placedIndex == -1)
                        childParams.Add(newNode);
                    else
                        childParams.Insert(placedIndex++, newNode);
                    newNodes.Add(newNode);
                }
            }

            // Inserting in the middle leaves pelrimex out of order, so all pelrimex are reassigned before
            // the tree looks rows up by key.
            RenumberParams();

            paramsListTree.RefreshDataSource();

            // Replaces the old selection with exactly the new rows, focusing the first one.
            paramsListTree.Selection.Clear();
            if (newNodes.Count > 0)
                paramsListTree.FocusedNode = paramsListTree.FindNodeByKeyID(newNodes[0].id);
            foreach (DevPrmTreeListNode newNode in newNodes)
                paramsListTree.Selection.Add(paramsListTree.FindNodeByKeyID(newNode.id));
        }

        /// <summary>
        /// Makes a root-level copy of a library node for the group list, with the given id;
        /// grpOrPrmInfo is taken from the source node itself rather than from the copy.
        /// </summary>
        private DevPrmTreeListNode CloneParamNode(DevPrmTreeListNode node, int newIndex)
        {
            DevPrmTreeListNode newNode = node.CastAndClone<DevPrmTreeListNode>();
            newNode.id = newIndex;
            newNode.parentId = -1;
            newNode.grpOrPrmInfo = node.grpOrPrmInfo;

            return newNode;
        }

        /// <summary>
        /// Кнопки в таблице групп: переименование и удаление группы.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void repositoryItemButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The first grid button is created without a kind, which DevExpress treats as
            // Ellipsis; it opens the caption editor, and the Delete button removes the group.
            ButtonPredefines kind = e.Button.Kind;
            if (kind == ButtonPredefines.Ellipsis)
            {
                GroupItem group = gridView.GetFocusedRow() as GroupItem;
                if (group == null)
                    return;

                // Commits any pending cell edit so ButtonText is current before it is parsed.
                gridView.CloseEditor();
                gridView.UpdateCurrentRow();
                // The dialog edits multiCaption in place, and after Ok that same object is
                // serialized back into ButtonText.
                DeviceMultiCaption multiCaption = new DeviceMultiCaption(string.Empty);
                multiCaption.Parse(group.ButtonText, LanguageSettings.CurrentLanguage);
                ConstructorEditCaptionForm frm = new ConstructorEditCaptionForm();
                frm.Icon = this.Icon;
                Translator.TranslateForm(frm);
                frm.edValue = multiCaption;

                frm.ShowDialog(this);
                if (frm.isOk)
                    group.ButtonText = multiCaption.Serialize();
                return;
            }

            if (kind != ButtonPredefines.Delete)
                return;

            GroupItem focusedGroup = gridView.GetFocusedRow() as GroupItem;
            if (focusedGroup != null)
            {
                // The focused group's parameters are saved by hand here because the focus-change
                // handler is detached during the delete.
                focusedGroup.ParamsIdList = childParams.Select(param => ((DevPrmInfo)param.grpOrPrmInfo).fullAccessName).ToList();
            }
            // Detached so the row change caused by the delete does not run the save-and-show
            // handler; AfterGroupDeletedByButton refreshes the view once the delete is done.
            gridView.FocusedRowChanged -= gridView_FocusedRowChanged;
            DataAccess.SmartDeleteFromGridView<GroupItem>(gridView, groupItemList, new KeyEventArgs(Keys.Delete), AfterGroupDeletedByButton);
            gridView.FocusedRowChanged += gridView_FocusedRowChanged;
        }

        private void libTreeList_FilterNode(object sender, FilterNodeEventArgs e)
        {
            if (string.IsNullOrEmpty(e.Node.TreeList.FindFilterText))
                return;

            e.Handled = true;
            e.Node.Visible = e.Handled;
            if (e.Handled)
                ExpandWithParents(e.Node);
        }

        /// <summary>
        /// Walks up the parent chain and expands each collapsed ancestor, so a matching row is
        /// visible inside the tree; recursion stops at the root, whose ParentNode is null.
        /// </summary>
        private static void ExpandWithParents(TreeListNode node)
        {
            if (node == null)
                return;
            if (!node.Expanded)
                node.Expanded = true;
            ExpandWithParents(node.ParentNode);
        }

        /// <summary>
        /// по кнопке btnMoveRow: удаление выделенных параметров из группы.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMoveRow_Click(object sender, EventArgs e)
        {
            // Removes every selected row of the group, then renumbers so ids match positions
            // again.
            paramsListTree.DeleteSelectedNodes();
            RenumberParams();
            paramsListTree.RefreshDataSource();
        }

        /// <summary>
        /// Кнопки в таблице параметров группы: вверх, вниз, удалить.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void repositoryItemButtonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Each case reads the focused row; the three buttons belong to
            // repositoryItemButtonEdit1.
            switch (e.Button.Kind)
            {
                case ButtonPredefines.Up:
                    {
                        DevPrmTreeListNode node = paramsListTree.GetDataRecordByNode(paramsListTree.FocusedNode) as DevPrmTreeListNode;
                        if (node == null)
                            return;
                        // The Up and Down buttons assume that pelrimex match list positions.
                        // RenumberParams must keep that true after every change to childParams.
                        int index = childParams.IndexOf(node);
                        // Ids start at 0, so the first row gets prevIndex -1, no node has that id,
                        // and the click does nothing.
                        int prevIndex = index - 1;
                        DevPrmTreeListNode prevNode = childParams.FirstOrDefault(prm => prm.id == prevIndex);
                        if (prevNode == null)
                            return;
                        // Swap example: in [A,B,C,D] moving C up (index 2) removes C and B, giving
                        // [A,D], then inserts C at 1 and B at 2, giving [A,C,B,D].
                        childParams.Remove(node);
                        childParams.Remove(prevNode);
                        childParams.Insert(prevIndex, node);
                        childParams.Insert(index, prevNode);
                        node.id = prevIndex;
                        prevNode.id = index;
                        paramsListTree.RefreshDataSource();
                        // The moved row keeps focus at its new id, so repeated clicks keep moving
                        // the same row.
                        paramsListTree.FocusedNode = paramsListTree.FindNodeByKeyID(prevIndex);
                        return;
                    }
                case ButtonPredefines.Down:
                    {
                        DevPrmTreeListNode node = paramsListTree.GetDataRecordByNode(paramsListTree.FocusedNode) as DevPrmTreeListNode;
                        if (node == null)
                            return;
                        int index = childParams.IndexOf(node);
                        int nextIndex = index + 1;
                        // On the last row nextIndex equals the count, no node has it, and nothing
                        // moves.
                        DevPrmTreeListNode nextNode = childParams.FirstOrDefault(prm => prm.id == nextIndex);
                        if (nextNode == null)
                            return;
                        // Moving B down in [A,B,C,D] removes B and C, inserts C at 1 and B at 2,
                        // and yields [A,C,B,D].
                        childParams.Remove(node);
                        childParams.Remove(nextNode);
                        childParams.Insert(index, nextNode);
                        childParams.Insert(nextIndex, node);
                        node.id = nextIndex;
                        nextNode.id = index;
                        paramsListTree.RefreshDataSource();
                        paramsListTree.FocusedNode = paramsListTree.FindNodeByKeyID(nextIndex);
                        return;
                    }
                case ButtonPredefines.Delete:
                    // Removes only the focused row, unlike the Delete key, which removes the whole
                    // selection.
                    if (paramsListTree.FocusedNode == null)
                        return;
                    paramsListTree.DeleteNode(paramsListTree.FocusedNode);
                    RenumberParams();
                    paramsListTree.RefreshDataSource();
                    return;
            }
        }

        #region перемещение строк
        /// <summary>
        /// Перетаскивание в таблицу параметров группы: из библиотеки или внутри самой таблицы.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void paramsListTree_DragDrop(object sender, DragEventArgs e)
        {
            // The drop acts only when paramsListTree_DragOver accepted a node; the source tree
            // recorded in BeforeDragNode decides between adding from the library and reordering.
            if (e.Effect == DragDropEffects.Move)
            {
                if (draggingTreeList == libTreeList)
                {
                    // Dropping on a row inserts the library rows at that row's id, which equals
                    // its position; dropping on empty space appends them.
                    TreeListNode targetNode = GetNodeUnderCursor((TreeList)sender, e.KeyState);
                    if (targetNode != null)
                    {
                        DevPrmTreeListNode target = paramsListTree.GetDataRecordByNode(targetNode) as DevPrmTreeListNode;
                        FillListNode(target.id);
                    }
                    else
                        FillListNode(-1);
                }
                else if (draggingTreeList == paramsListTree)
                {
                    TreeListNode targetNode = GetNodeUnderCursor((TreeList)sender, e.KeyState);
                    // insertIndex is adjusted below into a position in the list after the moved
                    // rows are taken out; targetIndex keeps the target's original id, -1 when no
                    // row was hit.
                    int insertIndex = 0;
                    int targetIndex = -1;
                    if (targetNode != null)
                    {
                        DevPrmTreeListNode target = paramsListTree.GetDataRecordByNode(targetNode) as DevPrmTreeListNode;
                        insertIndex = target.id;
                        targetIndex = target.id;
                    }

                    List<DevPrmTreeListNode> movedNodes = paramsListTree.Selection.Cast<TreeListNode>().Select(GetParamNode).ToList();
                    // Dropping a single row onto itself changes nothing.
                    if (movedNodes.Count == 1 && targetIndex == movedNodes[0].id)
                        return;

                    // A block dropped below its own position goes after the target row. Only pelrimex
                    // above insertIndex force "before", so dragging rows 1 and 2 onto row 4 places
                    // them after it.
                    bool insertAfter = targetIndex != -1 && !(movedNodes.Max(prm => prm.id) > insertIndex);
                    // Each moved row above the target shifts the target up by one once the rows
                    // are removed. Example: rows 4 and 5 dropped onto row 1 leave insertIndex 1
                    // with insertAfter false, giving [r0,r4,r5,r1,r2,r3].
                    foreach (DevPrmTreeListNode node in movedNodes)
                    {
                        if (targetIndex != -1 && node.id < targetIndex)
                            insertIndex--;
                    }
                    if (insertAfter)
                        insertIndex++;

                    foreach (DevPrmTreeListNode node in movedNodes)
                        childParams.Remove(node);

                    if (targetIndex == -1)
                        childParams.AddRange(movedNodes);
                    else
                    {
                        // Clamped so InsertRange never gets an index beyond the shortened list.
                        if (insertIndex > childParams.Count)
                            insertIndex = childParams.Count;
                        childParams.InsertRange(insertIndex, movedNodes);
                    }

                    // The moved rows get new ids here, so the reselection below finds them by
                    // their new positions.
                    RenumberParams();
                    paramsListTree.RefreshDataSource();
                    paramsListTree.Selection.Clear();
                    if (movedNodes.Count > 0)
                        paramsListTree.FocusedNode = paramsListTree.FindNodeByKeyID(movedNodes[0].id);
                    foreach (DevPrmTreeListNode node in movedNodes)
                        paramsListTree.Selection.Add(paramsListTree.FindNodeByKeyID(node.id));
                }
            }
            // Reset after every drop so a later drag starts with no stale source tree.
            e.Effect = DragDropEffects.None;
            draggingTreeList = null;
        }

        /// <summary>
        /// Перенумерация параметров группы по порядку в списке.
        /// </summary>
        private void RenumberParams()
        {
            // Gives ids 0, 1, 2 … in list order; each change to childParams's order or size is
            // followed by this call.
            int index = 0;
            foreach (DevPrmTreeListNode node in childParams)
                node.id = index++;
        }

        private void paramsListTree_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            // Only tree nodes can be dropped here; other drag data shows the no-drop cursor.
            if (e.Data.GetDataPresent(typeof(TreeListNode)))
                e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Узел под курсором; с нажатым Shift - его родитель.
        /// </summary>
        private TreeListNode GetNodeUnderCursor(TreeList treeList, int keyState)
        {
            // Uses the current mouse position instead of event coordinates, so drag and click
            // handlers can share it.
            TreeListHitInfo hitInfo = treeList.CalcHitInfo(treeList.PointToClient(Control.MousePosition));
            if (hitInfo.Node == null)
                return null;
            // In DragEventArgs.KeyState the bit with value 4 is Shift; the click handler passes 0,
            // so it always gets the node itself.
            if ((keyState & 4) != 0)
                return hitInfo.Node.ParentNode;
            return hitInfo.Node;
        }

        private void libTreeList_DragOver(object sender, DragEventArgs e)
        {
            // Nothing can be dropped onto the library, so drags only go from it to the group list.
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Событие перед тем, как узел будет перетаскиваться
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeList_BeforeDragNode(object sender, BeforeDragNodeEventArgs e)
        {
            // Records which tree the drag started in; paramsListTree_DragDrop reads it and clears
            // it.
            draggingTreeList = sender as TreeList;
        }

        #endregion перемещение строк

        private void treeList_Click(object sender, EventArgs e)
        {
            // A click on empty space clears the selection, which decides what the copy and remove
            // buttons act on.
            if (GetNodeUnderCursor((TreeList)sender, 0) == null)
                ((TreeList)sender).Selection.Clear();
        }

        private void paramsListTree_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Removes the whole selection, like the remove button, then restores id order.
                paramsListTree.DeleteSelectedNodes();
                RenumberParams();
                paramsListTree.RefreshDataSource();
                e.Handled = true;
            }
        }

        private void gridControl_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Insert:
                    DataAccess.SmartDeleteFromGridView<GroupItem>(gridView, groupItemList, e, null);
                    break;
                case Keys.Delete:
                    GroupItem group = gridView.GetFocusedRow() as GroupItem;
                    if (group != null)
                    {
                        // Saved by hand, as in the Delete button handler, because the focus-change
                        // handler is detached during the delete.
                        group.ParamsIdList = childParams.Select(param => ((DevPrmInfo)param.grpOrPrmInfo).fullAccessName).ToList();
                    }
                    gridView.FocusedRowChanged -= gridView_FocusedRowChanged;
                    DataAccess.SmartDeleteFromGridView<GroupItem>(gridView, groupItemList, e, AfterGroupDeletedByKey);
                    gridView.FocusedRowChanged += gridView_FocusedRowChanged;
                    break;
                // Ctrl+C copies the focused group and Ctrl+V pastes a group; other keys fall
                // through.
                case Keys.C:
                    if (e.Control)
                    {
                        CopyGroupToClipboard();
                        e.Handled = true;
                    }
                    break;
                case Keys.V:
                    if (e.Control)
                    {
                        PasteGroupFromClipboard();
                        e.Handled = true;
                    }
                    break;
            }
        }

        private void CopyGroupToClipboard()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                GroupItem group = gridView.GetFocusedRow() as GroupItem;
                if (group == null)
                    return;

                // Brings the group's names up to date with childParams before serializing, so the
                // copy holds the order shown on screen.
                group.ParamsIdList = childParams.Select(param => ((DevPrmInfo)param.grpOrPrmInfo).fullAccessName).ToList();
                // The group is serialized to bytes with the shared XML settings and those bytes go
                // on the clipboard under the Serializable format that paste reads.
                new SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(group, stream);
                try
                {
                    Clipboard.SetData(DataFormats.Serializable, stream.ToArray());
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogError("Ошибка операции копирования.", ex, null);
                    MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        private void PasteGroupFromClipboard()
        {
            try
            {
                byte[] data = Clipboard.GetData(DataFormats.Serializable) as byte[];
                // A clipboard without bytes in that format is ignored silently.
                if (data == null)
                    return;

                using (MemoryStream stream = new MemoryStream(data))
                {
                    GroupItem group = new SharpSerializer(GlobalSettings.serializerXmlSettings).Deserialize(stream) as GroupItem;
                    if (group == null)
                    {
                        GlobalSettings.LogWarning("Данные в буфере обмена не являются группой.", null, null);
                        return;
                    }
                    // A new Id keeps the pasted group from sharing an Id with the one it was
                    // copied from.
                    group.Id = Guid.NewGuid();
                    groupItemList.Add(group);
                    gridControl.RefreshDataSource();
                    // Focusing the new last row fires FocusedRowChanged, which saves the group
                    // that was focused and shows the pasted one.
                    gridView.MoveLast();
                }
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError(str_CantPaste, ex, null);
                MessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void buttCancel_Click(object sender, EventArgs e)
        {
            isOk = false;
            this.Close();
        }

        private void buttOk_Click(object sender, EventArgs e)
        {
            // Other groups were saved when focus left them; only the focused group still holds
            // unsaved edits, so they are written here.
            GroupItem group = gridView.GetFocusedRow() as GroupItem;
            if (group != null)
            {
                group.ParamsIdList = childParams.Select(param => ((DevPrmInfo)param.grpOrPrmInfo).fullAccessName).ToList();
                group.ShowAliasName = (int)radioGroup1.EditValue;
            }

            isOk = true;
            this.Close();
        }

        /// <summary>
        /// Called by the delete helper after a group is removed; shows whichever group now has
        /// focus, or disables editing if none.
        /// </summary>
        private void AfterGroupDeletedByButton(GridView view)
        {
            ShowFocusedGroup();
        }

        /// <summary>
        /// Maps a tree row to its bound record; the drag code uses it to get the selected rows as
        /// childParams nodes.
        /// </summary>
        private DevPrmTreeListNode GetParamNode(TreeListNode node)
        {
            return paramsListTree.GetDataRecordByNode(node) as DevPrmTreeListNode;
        }

        private void AfterGroupDeletedByKey(GridView view)
        {
            ShowFocusedGroup();
        }
    }
}
