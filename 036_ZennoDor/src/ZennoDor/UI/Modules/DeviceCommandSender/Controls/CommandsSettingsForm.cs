/*
 * Edits a tree of context bar items (commands and menus) kept in a BindingList that is bound to
 * tlItems through the Id/ParentId key fields. GetControlSettings copies the settings' items into
 * that list, and SetControlSettings writes them back in the tree's node order. Add, move, group,
 * ungroup, remove, copy and paste all work on the focused or selected nodes. Copy flattens
 * subtrees into cloned items with each parent placed before its children, and paste gives those
 * items new Ids and rewires their ParentId links. Bar shortcuts act only while the tree has focus.
 */
namespace ZennoDor.UI.Modules.DeviceCommandSender.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.Utils;
    using DevExpress.XtraBars;
    using ZennoDor.Extenders;
    using ZennoDor.Modules.DeviceCommandSender.Settings;

    public partial class CommandsSettingsForm : GarraTix.ModuleControl
    {
        private const string strContextBarMenu = "ContextBarItem_330141EB-DED0-4B81-87B3-8FF7B308578F";

        public CommandsSettingsForm()
        {
            InitializeComponent();

            // Items whose ParentId is Guid.Empty become top-level nodes, which matches AddItem
            // using Guid.Empty as the parent when no menu is involved.
            tlItems.RootValue = Guid.Empty;
            // These handlers keep isTreeFocused current for barManager_ShortcutItemClick.
            tlItems.GotFocus += tlItems_GotFocus;
            tlItems.LostFocus += tlItems_LostFocus;
            barManager.ShortcutItemClick += barManager_ShortcutItemClick;

            LoadItems();
        }

        #region [Private Methods]
        /// <summary>
        /// Builds the hatch brush from the default control colours and wraps it in a pen;
        /// tlItems_CustomDrawRow uses that pen for the separator line.
        /// </summary>
        private void LoadItems()
        {
            // Brushes.
            dashedBrush = new HatchBrush(HatchStyle.LightVertical, Control.DefaultForeColor, Control.DefaultBackColor);
            dashedPen = new Pen(dashedBrush);
        }

        private void CommandsSettingsForm_GetControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
        {
            // Any other settings type fails the as-cast and is ignored, leaving the tree
            // unchanged.
            DeviceCommandsSettings settings = e.SettingsObject as DeviceCommandsSettings;
            if (settings != null)
            {
                // The tree edits a new list, not the settings array, so settings only change in
                // SetControlSettings; a null ContextBarItems gives an empty tree.
                data = new BindingList<IContextBarItem>(new List<IContextBarItem>(settings.ContextBarItems ?? new IContextBarItem[] { }));
                tlItems.DataSource = data;

                // Collapsing is always refused in tlItems_BeforeCollapse, so the tree is kept
                // fully expanded from the start.
                tlItems.ExpandAll();
            }
        }

        private void CommandsSettingsForm_SetControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
        {
            DeviceCommandsSettings settings = e.SettingsObject as DeviceCommandsSettings;
            if (settings != null)
            {
                // Items are read from the tree's nodes rather than from data, so order changes
                // made with SetNodeIndex and MoveNode reach the saved array.
                settings.ContextBarItems = tlItems.NodesIterator.All.Select(DataRowFromnode).ToArray(data.Count);
            }
        }               
        private void barManager_ShortcutItemClick(object sender, ShortcutItemClickEventArgs e)
        {
            // Shortcuts such as Delete, Insert or Ctrl+C are cancelled unless the tree has focus,
            // so typing in the command editor does not edit the tree.
            if (isTreeFocused == false)
            {
                e.Cancel = true;
            }
        }

        private void tlItems_CustomDrawRow(object sender, CustomDrawRowEventArgs e)
        {
            TreeListNode node = e.RowInfo.Node;
	
            var item = GetItem(node);

            // Rows without BeginGroup return without setting Handled, so the tree draws them
            // normally.
            if (item == null || !item.BeginGroup)
            {
                return;
            }
				
            // The default row is drawn first and the dashed line is then drawn along its top edge;
            // Handled stops the tree from drawing the row a second time.
            e.DefaultDraw();
            
            e.Cache.DrawLine(dashedPen, e.Bounds.Location, new Point(e.Bounds.Right, e.Bounds.Top));
            
            e.Handled = true;
        }
        #endregion

        #region [Event Handling]
        private void tlItems_GotFocus(object sender, EventArgs e)
        {
            isTreeFocused = true;
        }

        private void tlItems_LostFocus(object sender, EventArgs e)
        {
            isTreeFocused = false;
        }
			        
		private void tlItems_BeforeCollapse(object sender, BeforeCollapseEventArgs e)
		{
            e.CanCollapse = false;
        }

        private void tlItems_DragOver(object sender, DragEventArgs e)
        {
            DXDragEventArgs dxDragEventArgs = tlItems.GetDXDragEventArgs(e);

            // Only drops that would make the dragged nodes children are checked: a drop onto a
            // command is refused, while drops before or after any node stay allowed.
            if (dxDragEventArgs.DragInsertPosition == DragInsertPosition.AsChild)
            {
                var item = GetItem(dxDragEventArgs.TargetNode);
                
                if(! (item is IContextBarMenu))
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        private void lvItems_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            // The editor gets the focused item, or null when no node is focused.
            commandSettings.CurrentItem = GetSelectedItem();
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            // The selection is copied into a list first, because removing nodes changes
            // tlItems.Selection while the loop runs.
            var nodes = tlItems.Selection.ToList(tlItems.Selection.Count);
            RemoveItems(nodes);
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            // Moving proceeds only when nothing is selected or the single selected node is the
            // focused one, because the move methods act on the focused node.
            if (!CheckButtonsEnabled())
                return;

            MoveItemUp();
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            if (!CheckButtonsEnabled())
                return;

            MoveItemDown();
        }

        #region Item Context Menu
        private void itAddMenu_ItemClick(object sender, ItemClickEventArgs e)
        {
            NewMenuItem();
        }

        private void itAddCommand_ItemClick(object sender, ItemClickEventArgs e)
        {
            NewCommandItem();
        }

        private void itEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            CheckSettingsBoard();
        }

        private void itMoveUp_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!CheckButtonsEnabled())
                return;

            MoveItemUp();
        }

        private void itMoveDown_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!CheckButtonsEnabled())
                return;

            MoveItemDown();
        }

        private void itGroup_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!CheckButtonsEnabled())
                return;

            ExpandMenuItem();
        }

        private void itUngroupItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!CheckButtonsEnabled())
                return;

            CollapseMenuItem();
        }

        private void itRemove_ItemClick(object sender, ItemClickEventArgs e)
        {
            var nodes = tlItems.Selection.ToList(tlItems.Selection.Count);
            RemoveItems(nodes);
        }

        private void itCopy_ItemClick(object sender, ItemClickEventArgs e)
        {
            // When every node is selected, only root nodes are passed, because GetAllItems already
            // adds each node's children; passing the whole selection would emit each child again.
            if (tlItems.AllNodesCount == tlItems.Selection.Count)
            {
                CopyItems(tlItems.Nodes.ToList());
            }
            else
            {
                CopyItems(tlItems.Selection.ToList(tlItems.Selection.Count));
            }
        }

        private void itPaste_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!CheckPasteEnabled())
            {
                return;
            }

            // The returned items already carry fresh Ids, so pasting the same data twice does not
            // clash with existing keys.
            var rows = PasteFromClipBoard();
            if (rows == null)
            {
                return;
            }

            // All pasted items use the focused item as reference; nested items keep the ParentId
            // they came with, so only root items take their parent from it.
            var targetItem = GetSelectedItem();
            var someNodes = new List<TreeListNode>(rows.Count);

            foreach (IContextBarItem row in rows)
            {
                TreeListNode node = AddItem(row, targetItem);
                someNodes.Add(node);
            }

            // The pasted nodes become the new selection.
            tlItems.Selection.Clear();
            tlItems.Selection.Add(someNodes);
        }
        #endregion
        #endregion

        #region [Private Methods]
        /// <summary>
        /// Создает новый пункт меню
        /// </summary>
        private TreeListNode NewCommandItem()
        {
            var command = new ContextBarButton { Caption = str_NewCommand };

            // Setting FocusedNode afterwards raises FocusedNodeChanged, which loads the new item
            // into the editor.
            var newCommandItem = AddItem(command, GetSelectedItem());

            tlItems.FocusedNode = newCommandItem;

            return newCommandItem;
        }

        private TreeListNode NewMenuItem()
        {
            var menu = new ContextBarMenu(str_NewMenu, false);

            var newMenuItem = AddItem(menu, GetSelectedItem());

            tlItems.FocusedNode = newMenuItem;

            return newMenuItem;
        }

        /// <summary>
        /// Добавляет один пункт меню
        /// </summary>
        /// <param name="srcItem">добавляемый элемент</param>
        /// <param name="parentItem">выбранный элемент, относительно которого добавляется новый</param>
        /// <returns>узел дерева добавленного элемента</returns>
        private TreeListNode AddItem(IContextBarItem srcItem, IContextBarItem parentItem)
        {
            TreeListNode newNode = null;

            // A menu target makes the new item its child; a command target makes it a sibling
            // under the command's parent. For example, if the focused command sits in menu M, the
            // new item gets ParentId M.Id, and with no target it becomes a root item.
            Guid parentId = Guid.Empty;
            if (parentItem != null)
            {
                parentId = parentItem is ContextBarMenu ? parentItem.Id : parentItem.ParentId;
            }

            int newNodeIndex = -1;
            // This test runs before ParentId is assigned below, so it applies only to items that
            // arrive with a ParentId, such as nested pasted items; those are placed one index
            // after the focused node.
            if (!(parentItem is ContextBarMenu) && srcItem.ParentId != Guid.Empty)
            {
                newNodeIndex = tlItems.GetNodeIndex(tlItems.FocusedNode) + 1;
            }

            // An existing ParentId is kept, which preserves the structure of pasted subtrees.
            if (srcItem.ParentId == Guid.Empty)
                srcItem.ParentId = parentId;
            
            // Adding to the bound list creates the node, which is then found through the Id key
            // field.
            data.Add(srcItem);
            newNode = tlItems.FindNodeByKeyID(srcItem.Id);

            if (newNodeIndex != -1)
            {
                tlItems.SetNodeIndex(newNode, newNodeIndex);
            }

            tlItems.ExpandAll();
            return newNode;
        }

        private void CheckSettingsBoard()
        {
            commandSettings.Focus();
            // Edit moves keyboard focus into the settings editor at its starting control.
            commandSettings.FocusStart();
        }

        #region Move items
        void MoveItemUp(TreeListNode targetNode = null)
        {
            // BeginUpdate is paired with EndUpdate in finally, so redrawing resumes even on the
            // early return.
            tlItems.BeginUpdate();
            try
            {
                if (targetNode == null)
                {
                    targetNode = tlItems.FocusedNode;
                }

                if (targetNode == null)
                    return;

                // The index is the node's position among its siblings; at index 0 the node stays
                // where it is.
                int index = tlItems.GetNodeIndex(targetNode) - 1;
                if (index >= 0) 
                {
                    tlItems.SetNodeIndex(targetNode, index);
                }
            }
            finally
            {
                tlItems.EndUpdate();
            }
        }
        void MoveItemDown(TreeListNode targetNode = null)
        {
            tlItems.BeginUpdate();
            try
            {
                if (targetNode == null)
                {
                    targetNode = tlItems.FocusedNode;
                }

                if (targetNode == null)
                    return;

                // The node moves one position later among its siblings through SetNodeIndex.
                int index = tlItems.GetNodeIndex(targetNode) + 1;
                tlItems.SetNodeIndex(targetNode, index);
            }
            finally
            {
                tlItems.EndUpdate();
            }
        }
        #endregion

        #region Expand/Collapse menu item
        private void ExpandMenuItem(TreeListNode targetNode = null)
        {
            tlItems.BeginUpdate();
            try
            {
                if (targetNode == null)
                {
                    targetNode = tlItems.FocusedNode;
                }

                if(targetNode == null)
                    return;

                IContextBarItem menuItem = GetItem(targetNode);
                // NextNode is the following sibling; the node is grouped only when that sibling is
                // a menu.
                TreeListNode neighborBotNode =  targetNode.NextNode;
                IContextBarMenu neighborTopMenu = GetItem(neighborBotNode) as IContextBarMenu;

                if (menuItem == null || neighborBotNode == null || neighborTopMenu == null)
                    return;

                // For example, with siblings [A, M] and A focused, A becomes the first child of M.
                tlItems.MoveNode(targetNode, neighborBotNode, true);
                tlItems.SetNodeIndex(targetNode, 0);
            }
            finally
            {
                tlItems.EndUpdate();
            }
        }
        private void CollapseMenuItem(TreeListNode targetNode = null)
        {
            tlItems.BeginUpdate();
            try
            {
                if (targetNode == null)
                {
                    targetNode = tlItems.FocusedNode;
                }

                if (targetNode == null)
                    return;

                IContextBarItem menuItem = GetItem(targetNode);

                // The node must sit inside a menu; at root level its ParentNode is null, GetItem
                // returns null and nothing moves.
                TreeListNode topNode =  targetNode.ParentNode;

                IContextBarItem topMenuItem = GetItem(topNode);

                if (menuItem == null || topMenuItem == null)
                    return;

                // The node moves up to its grandparent and takes its old parent's index, so it
                // lands just before that menu. For example, with M at index 2 and child A, A goes
                // to index 2 and M shifts to 3.
                tlItems.MoveNode(targetNode, topNode.ParentNode, true);
                tlItems.SetNodeIndex(targetNode, tlItems.GetNodeIndex(topNode));
            }
            finally
            {
                tlItems.EndUpdate();
            }
        }
        #endregion

        private void RemoveItem(TreeListNode targetNode = null)
        {
            if (targetNode == null)
                targetNode = tlItems.FocusedNode;

            if (targetNode == null)
                return;

            targetNode.Remove();
        }

        private void RemoveItems(List<TreeListNode> targetNodes)
        {
            foreach (TreeListNode node in targetNodes)
            {
                // Nodes no longer in the tree are skipped, such as a child removed together with
                // its parent earlier in the list.
                TreeListNode row = tlItems.FindNodeByID(node.Id);
                if (row == null)
                {
                    continue;
                }

                RemoveItem(node);
            }
        }

        private IEnumerable<IContextBarItem> GetAllItems(IEnumerable<TreeListNode> targetNodes, bool topItemRoot)
        {
            foreach (var targetNode in targetNodes)
            {
                // Items are cloned, so the clipboard data does not share objects with the bound
                // list.
                var item = (IContextBarItem)GetItem(targetNode)?.Clone();
                if (item == null)
                {
                    continue;
                }

                // Only top-level items of the outer call are made roots; nested items keep their
                // ParentId, which PasteFromClipBoard maps to new Ids.
                if (topItemRoot == true)
                {
                    item.ParentId = Guid.Empty;
                }

                // A node is yielded before its children (depth-first), which is the order
                // PasteFromClipBoard relies on to resolve parents.
                yield return item;
                
                if (!targetNode.HasChildren)
                {
                    continue;
                }

                foreach (var nextRow in GetAllItems(targetNode.Nodes, false))
                {
                    yield return nextRow;
                }
            }            
        }

        private void CopyItems(IList<TreeListNode> targetNodes)
        {
            if (targetNodes == null)
            {
                throw new ArgumentNullException(nameof(targetNodes));
            }

            var rows = GetAllItems(targetNodes, true).ToList();
            CopyItems(rows);
        }

        private static void CopyItems(List<IContextBarItem> data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            CopyPaste<List<IContextBarItem>>.Copy(data, "");
        }
        #endregion

        #region Working with srcItems Clipboard
        #region Pasting from clipboard
        /// <summary>
        /// Пытаемся вставить данные из буфера обмена
        /// </summary>
        /// <returns>Возвращает список, сгенерированный из данных в буфере обмена, или null - если нет доступа к буферу обмена или в буфере обмена нет данных</returns>
        private List<IContextBarItem> PasteFromClipBoard()
        {
            if (!CheckPasteEnabled())
            {
                return null;
            }

            List<IContextBarItem> items = CopyPaste<List<IContextBarItem>>.Paste("");
            if (items == null)
            {
                return null;
            }

            // Maps each copied Id to its new Id. Because a parent precedes its children, a child's
            // ParentId is already in the map: copied M(id1) and A(parent id1) become M(n1) and
            // A(parent n1). A repeated Id overwrites its entry, so later children follow the
            // latest copy.
            Dictionary<Guid, Guid> remap = new Dictionary<Guid, Guid>();
            List<IContextBarItem> newItems = new List<IContextBarItem>(items.Count);
            foreach (var item in items)
            {
                var newId = Guid.NewGuid();

                if (!remap.ContainsKey(item.Id))
                    remap.Add(item.Id, newId);
                else
                    remap[item.Id] = newId;

                item.Id = newId;

                // Root items keep Guid.Empty, and AddItem assigns their parent from the paste
                // target.
                if (item.ParentId != Guid.Empty)
                    item.ParentId = remap[item.ParentId];

                newItems.Add(item);
            }

            return newItems;
        }

        private static bool CheckPasteEnabled()
        {
            return CopyPaste<List<IContextBarItem>>.CheckDataFormat("");
        }
        #endregion
        #endregion

        #region OTHER
        private IContextBarItem GetSelectedItem()
        {
            return GetItem(tlItems.FocusedNode);
        }

        private IContextBarItem GetItem(TreeListNode row)
        {
            if (row == null)
            {
                return null;
            }

            // GetRow returns the bound list object behind the node, found by the node's Id.
            return (IContextBarItem)tlItems.GetRow(row.Id);
        }

        private IContextBarItem DataRowFromnode(TreeListNode node)
        {
            // The as-cast gives null instead of throwing for a row that is not an IContextBarItem.
            return tlItems.GetRow(node.Id) as IContextBarItem;
        }

        // Переместить вверх/вниз, в меню/из меню
        private bool CheckButtonsEnabled()
        {
            var selectedNodes = tlItems.Selection;
            // More than one selected node blocks the action; with none selected, the methods fall
            // back to the focused node.
            if (selectedNodes.Count > 1)
            {
                return false;
            }

            if (selectedNodes.Count == 0)
            {
                return true;
            }

            return selectedNodes[0] == tlItems.FocusedNode;
        }
        #endregion

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // A plain click on the Add button adds a command; its drop-down offers both a command
            // and a menu.
            NewCommandItem();
        }
    }
}
