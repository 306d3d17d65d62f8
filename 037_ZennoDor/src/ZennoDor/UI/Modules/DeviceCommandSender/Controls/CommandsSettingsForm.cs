/*
 * Edits a tree of context bar commands and menus loaded from a DeviceCommandsSettings object, and
 * writes the tree back when settings are saved. The tree list is bound to a private BindingList
 * copy of the items and is keyed by Id and ParentId, with Guid.Empty as the root. Adding, moving,
 * deleting, copying and pasting all act on tree nodes, and the bound list follows those changes.
 * The focused node decides where new or pasted items go and which item the settings control shows.
 * Menu shortcuts only run while the tree has focus.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;

using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceCommandSender.Settings;
using ZennoDor.UI.Classes;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.DeviceCommandSender.Controls;

public partial class CommandsSettingsForm: ModuleControl
{
	private const string ContextBarPropertyGroupName                        = "ContextBarItem_330141EB-DED0-4B81-87B3-8FF7B308578F";

	/// <summary>
	/// Default caption given to a newly added command button.
	/// </summary>
	[Translatable]
	public string       str_NewCommand = "New command";
	[Translatable]
	public string       str_NewMenu    = "New menu";

	/// <summary>
	/// Hatched brush and pen used to draw the group separator line in rows whose item begins a
	/// group.
	/// </summary>
	private Brush        mr_ContextMenuColorBrush;
	private Pen          mr_ContextMenuColorPen;
	/// <summary>
	/// Tracked from the tree's focus events so that OnShortcutItemClick can cancel shortcuts aimed
	/// elsewhere.
	/// </summary>
	private bool         m_IsTreeListFocused = false;

	/// <summary>
	/// Working copy of the items bound to the tree; it stays null until LoadControlSettings
	/// receives a DeviceCommandsSettings.
	/// </summary>
	private BindingList<IContextBarItem> m_ControlSettings = null;

	private IContainer             components;
	private LabelControl           labelCommandSettings;
	private PopupMenu              popupMenuAdd;
	private BarButtonItem          barButtonItemAddMenu;
	private BarButtonItem          barButtonItemAddCommand;
	private BarManager             barManager;
	private BarDockControl         barDockControlTop;
	private BarDockControl         barDockControlBottom;
	private BarDockControl         barDockControlLeft;
	private BarDockControl         barDockControlRight;
	private CommandSettingsControl commandSettingsControl;
	private SplitContainerControl  splitContainerControl;
	private TreeList               treeListCommands;
	private LabelControl           labelCommands;
	private SimpleButton           buttonDelete;
	private SimpleButton           buttonMoveDown;
	private SimpleButton           buttonMoveUp;
	private DropDownButton         dropDownButtonAdd;
	private TreeListColumn         treeListColumnCaption;
	private ImageCollection        imageCollection;
	private BarButtonItem          barButtonItemDelete;
	private BarButtonItem          barButtonItemMoveUp;
	private BarButtonItem          barButtonItemMoveDown;
	private PopupMenu              popupMenuContext;
	private BarButtonItem          barButtonItemMoveIntoMenu;
	private BarButtonItem          barButtonItemMoveOutOfMenu;
	private BarButtonItem          barButtonItemEdit;
	private BarButtonItem          barButtonItemCopy;
	private BarButtonItem          barButtonItemPaste;



	public CommandsSettingsForm()
	{
		this.InitializeComponent();

		// Items whose ParentId is Guid.Empty show as top-level nodes, because the tree's root
		// value matches them.
		treeListCommands.RootValue         =  Guid.Empty;
		treeListCommands.GotFocus          += this.OnTreeListGotFocus;
		treeListCommands.LostFocus         += this.OnTreeListLostFocus;
		barManager.ShortcutItemClick       += this.OnShortcutItemClick;
		this.CreateDrawingTools();
	}



	private void CreateDrawingTools()
	{
		this.mr_ContextMenuColorBrush = new HatchBrush(HatchStyle.LightVertical, Control.DefaultForeColor, Control.DefaultBackColor);
		this.mr_ContextMenuColorPen   = new Pen(mr_ContextMenuColorBrush);
	}

	/// <summary>
	/// Copies the stored items into a new list so that edits stay local until SaveControlSettings
	/// runs. A null item array gives an empty tree. Any other settings type returns early and
	/// leaves the tree unbound.
	/// </summary>
	private void LoadControlSettings(object p_Sender, ControlSettingsEventArgs p_Args)
	{
		switch (p_Args.SettingsObject)
		{
			case DeviceCommandsSettings l_DeviceCommandsSettings:
				m_ControlSettings = new BindingList<IContextBarItem>(new List<IContextBarItem>(l_DeviceCommandsSettings.ContextBarItems ?? new IContextBarItem[0]));
				treeListCommands.DataSource    = m_ControlSettings;
				break;
			default:
				return;
		}
		// Expanded at once because OnTreeListBeforeCollapse forbids collapsing and the tree shows
		// no expand buttons.
		treeListCommands.ExpandAll();
	}

	private void SaveControlSettings(object p_Sender, ControlSettingsEventArgs p_Args)
	{
		switch (p_Args.SettingsObject)
		{
			case DeviceCommandsSettings l_DeviceCommandsSettings:
				// Rows are read in the tree's current node order, so reorders made with
				// SetNodeIndex and MoveNode are what get stored.
				l_DeviceCommandsSettings.ContextBarItems = treeListCommands.NodesIterator.All.Select(x => treeListCommands.GetRow(x.Id) as IContextBarItem).ToArray(m_ControlSettings.Count);
				break;
			default:
				return;
		}
	}

	/// <summary>
	/// Cancels every bar shortcut while the tree is unfocused, so keys such as Delete or Ctrl+C
	/// typed in the settings editor do not act on tree nodes.
	/// </summary>
	private void OnShortcutItemClick(object p_Sender, ShortcutItemClickEventArgs p_Args)
	{
		if (m_IsTreeListFocused)
			return;

		p_Args.Cancel = true;
	}

	private void OnTreeListCustomDrawRow(object p_Sender, CustomDrawRowEventArgs p_Args)
	{
		TreeListNode l_TreeListNode = p_Args.RowInfo.Node;
		// Only items with BeginGroup set get a custom draw: the default row is drawn first, then a
		// line runs along its top edge as a separator.
		if (this.GetItem(l_TreeListNode) is IContextBarItem { BeginGroup: true })
		{
			p_Args.DefaultDraw();
			p_Args.Cache.DrawLine(mr_ContextMenuColorPen, p_Args.Bounds.Location, new Point(p_Args.Bounds.Right, p_Args.Bounds.Top));
			p_Args.Handled = true;
		}
	}

	private void OnTreeListGotFocus(object p_Sender, EventArgs p_Args)
	{
		m_IsTreeListFocused = true;
	}

	private void OnTreeListLostFocus(object p_Sender, EventArgs p_Args)
	{
		m_IsTreeListFocused = false;
	}

	private void OnTreeListFocusedNodeChanged(object p_Sender, FocusedNodeChangedEventArgs p_Args)
	{
		commandSettingsControl.CurrentItem = this.GetFocusedItem();
	}

	private void OnTreeListBeforeCollapse(object p_Sender, BeforeCollapseEventArgs p_Args)
	{
		p_Args.CanCollapse = false;
	}

	private void OnTreeListDragOver(object p_Sender, DragEventArgs p_Args)
	{
		// Dropping a node as a child is refused unless the target node holds a menu; drops before
		// or after a node are left to the tree.
		if (treeListCommands.GetDXDragEventArgs(p_Args) is { DragInsertPosition: DragInsertPosition.AsChild } l_Args
		 && this.GetItem(l_Args.TargetNode) is not IContextBarMenu)
			p_Args.Effect = DragDropEffects.None;
	}

	private void OnAddDropDownButtonClick(object p_Sender, EventArgs p_Args)
	{
		this.AddNewCommand();
	}

	private void OnAddMenuItemClick(object p_Sender, ItemClickEventArgs p_Args)
	{
		this.AddNewMenu();
	}

	private void OnAddCommandItemClick(object p_Sender, ItemClickEventArgs p_Args)
	{
		this.AddNewCommand();
	}

	private void OnDeleteButtonClick(object p_Sender, EventArgs p_Args)
	{
		// The selection is copied to a list first, because removing nodes changes the live
		// selection.
		List<TreeListNode> l_TreeListNodes = treeListCommands.Selection.ToList(treeListCommands.Selection.Count);
		this.RemoveNodes(l_TreeListNodes);
	}

	private void OnMoveUpButtonClick(object p_Sender, EventArgs p_Args)
	{
		if (this.CanMoveFocusedNode() == false)
			return;
		this.MoveNodeUp();
	}

	private void OnMoveDownButtonClick(object p_Sender, EventArgs p_Args)
	{
		if (this.CanMoveFocusedNode() == false)
			return;
		this.MoveNodeDown();
	}

	private void OnEditItemClick(object p_Sender, ItemClickEventArgs p_Args)
	{
		this.FocusCommandSettings();
	}

	private void OnMoveUpItemClick(object p_Sender, ItemClickEventArgs p_Args)
	{
		if (this.CanMoveFocusedNode() == false)
			return;
		this.MoveNodeUp();
	}

	private void OnMoveDownItemClick(object p_Sender, ItemClickEventArgs p_Args)
	{
		if (this.CanMoveFocusedNode() == false)
			return;
		this.MoveNodeDown();
	}

	private void OnMoveIntoMenuItemClick(object p_Sender, ItemClickEventArgs p_Args)
	{
		if (this.CanMoveFocusedNode() == false)
			return;
		this.MoveNodeIntoMenu();
	}

	private void OnMoveOutOfMenuItemClick(object p_Sender, ItemClickEventArgs p_Args)
	{
		if (this.CanMoveFocusedNode() == false)
			return;
		this.MoveNodeOutOfMenu();
	}

	private void OnDeleteItemClick(object p_Sender, ItemClickEventArgs p_Args)
	{
		List<TreeListNode> l_TreeListNodes = treeListCommands.Selection.ToList(treeListCommands.Selection.Count);
		this.RemoveNodes(l_TreeListNodes);
	}

	private void OnCopyItemClick(object p_Sender, ItemClickEventArgs p_Args)
	{
		// When every node is selected, only the top-level nodes are passed in, since CloneItems
		// adds each node's descendants itself and a full selection would otherwise copy children
		// twice.
		if (treeListCommands.AllNodesCount == treeListCommands.Selection.Count)
		{
			this.CopyNodes(treeListCommands.Nodes.ToList());
			return;
		}

		this.CopyNodes(treeListCommands.Selection.ToList(treeListCommands.Selection.Count));
	}

	private void OnPasteItemClick(object p_Sender, ItemClickEventArgs p_Args)
	{
		if (IsClipboardContentValid() == false)
			return;

		List<IContextBarItem> l_ContextBarItems = PasteFromClipboard();
		if (l_ContextBarItems == null)
			return;

		// Pasted items are placed relative to the focused item, using the same rules as AddItem.
		IContextBarItem l_ParentItem = this.GetFocusedItem();

		List<TreeListNode> l_NodesList = new List<TreeListNode>(l_ContextBarItems.Count);

		foreach (var l_Item in l_ContextBarItems)
		{
			l_NodesList.Add(this.AddItem(l_Item, l_ParentItem));
		}

		// After the paste, the selection is replaced with the new nodes.
		treeListCommands.Selection.Clear();
		treeListCommands.Selection.Add(l_NodesList);
	}

	private TreeListNode AddNewCommand()
	{
		IContextBarItem l_ContextBarItem = new ContextBarButton()
		{
			Caption = str_NewCommand
		};
		TreeListNode l_Node = this.AddItem(l_ContextBarItem, GetFocusedItem());
		treeListCommands.FocusedNode = l_Node;
		return l_Node;
	}

	/// <summary>
	/// Sets the new item's parent and adds it to the bound list; the bound tree then creates its
	/// node, which is found by key. If the parent item is a menu, the item goes inside that menu;
	/// otherwise it becomes a sibling of the parent item. An item that already has a ParentId (a
	/// pasted child) keeps it.
	/// </summary>
	private TreeListNode AddItem(IContextBarItem p_ContextBarItem, IContextBarItem p_ParentItem)
	{
		TreeListNode l_TreeListNode = null;
		Guid         l_ParentGuid = Guid.Empty;

		if (p_ParentItem != null)
			l_ParentGuid = p_ParentItem is ContextBarMenu ? p_ParentItem.Id : p_ParentItem.ParentId;

		int l_TreeIndex = -1;
		// A root item placed as a sibling goes just after the focused node; for example, a focused
		// node at index 2 gives the new node index 3.
		if (p_ParentItem is ContextBarMenu == false
		 && p_ContextBarItem.ParentId == Guid.Empty)
			l_TreeIndex = treeListCommands.GetNodeIndex(treeListCommands.FocusedNode) + 1;

		if (p_ContextBarItem.ParentId == Guid.Empty)
			p_ContextBarItem.ParentId = l_ParentGuid;

		this.m_ControlSettings.Add(p_ContextBarItem);

		l_TreeListNode = treeListCommands.FindNodeByKeyID(p_ContextBarItem.Id);
		if (l_TreeIndex != -1)
			treeListCommands.SetNodeIndex(l_TreeListNode, l_TreeIndex);

		treeListCommands.ExpandAll();
		return l_TreeListNode;
	}

	private void FocusCommandSettings()
	{
		commandSettingsControl.Focus();
		commandSettingsControl.FocusStart();
	}

	/// <summary>
	/// Moves the node one place up among its siblings and does nothing when it is already first.
	/// BeginUpdate and EndUpdate batch the repaint, and the finally block runs EndUpdate even on
	/// the early return.
	/// </summary>
	private void MoveNodeUp(TreeListNode p_Node = null)
	{
		treeListCommands.BeginUpdate();
		try
		{
			if (p_Node == null)
				p_Node = treeListCommands.FocusedNode;

			if (p_Node == null)
				return;

			int l_Index = treeListCommands.GetNodeIndex(p_Node) - 1;
			if (l_Index >= 0)
				treeListCommands.SetNodeIndex(p_Node, l_Index);
		}
		finally
		{
			treeListCommands.EndUpdate();
		}
	}

	private void MoveNodeDown(TreeListNode p_Node = null)
	{
		treeListCommands.BeginUpdate();
		try
		{
			if (p_Node == null)
				p_Node = treeListCommands.FocusedNode;

			if (p_Node == null)
				return;

			// No upper bound is checked here before SetNodeIndex is called.
			int l_Index = treeListCommands.GetNodeIndex(p_Node) + 1;
			treeListCommands.SetNodeIndex(p_Node, l_Index);
		}
		finally
		{
			treeListCommands.EndUpdate();
		}
	}

	/// <summary>
	/// Moves a node into the sibling directly after it, only when that sibling is a menu, and makes
	/// it that menu's first child.
	/// </summary>
	private void MoveNodeIntoMenu(TreeListNode p_Node = null)
	{
		treeListCommands.BeginUpdate();
		try
		{
			if (p_Node == null)
				p_Node = treeListCommands.FocusedNode;
			if (p_Node == null)
				return;

			IContextBarItem   l_ContextBarItem = this.GetItem(p_Node);
			TreeListNode      l_Node           = p_Node.NextNode;
			IContextBarMenu   l_ContextBarMenu = this.GetItem(l_Node) as IContextBarMenu;
			if (l_ContextBarItem != null
			 && l_Node is not null
			 && l_ContextBarMenu is not null)
			{
				treeListCommands.MoveNode(p_Node, l_Node, true);
				treeListCommands.SetNodeIndex(p_Node, 0);
			}
		}
		finally
		{
			treeListCommands.EndUpdate();
		}
	}

	/// <summary>
	/// Lifts a node out of its parent menu to the grandparent level (the root when the parent is
	/// top-level). It then gives the node the former menu's index, so it takes that menu's position
	/// among its new siblings.
	/// </summary>
	private void MoveNodeOutOfMenu(TreeListNode p_Node = null)
	{
		treeListCommands.BeginUpdate();
		try
		{
			if (p_Node == null)
				p_Node = treeListCommands.FocusedNode;
			if (p_Node == null)
				return;

			IContextBarItem l_ContextBarItem = this.GetItem(p_Node);
			TreeListNode    l_TreeListNode   = p_Node.ParentNode;
			IContextBarItem l_ParentItem     = this.GetItem(l_TreeListNode);
			if (l_ContextBarItem == null
			 || l_TreeListNode   == null
			 || l_ParentItem     == null)
				return;
			treeListCommands.MoveNode(p_Node, l_TreeListNode.ParentNode, true);
			treeListCommands.SetNodeIndex(p_Node, treeListCommands.GetNodeIndex(l_TreeListNode));
		}
		finally
		{
			treeListCommands.EndUpdate();
		}
	}

	/// <summary>
	/// With no argument, removes the focused node; removing a node also takes its children with it.
	/// </summary>
	private void RemoveNode(TreeListNode p_Node = null)
	{
		TreeListNode l_TreeListNode = p_Node;
		if (l_TreeListNode == null)
			p_Node = treeListCommands.FocusedNode;

		if (p_Node != null)
			p_Node.Remove();
	}

	private void RemoveNodes(List<TreeListNode> p_Nodes)
	{
		using var l_Enumerator = p_Nodes.GetEnumerator();
		while (l_Enumerator.MoveNext())
		{
			TreeListNode l_Current  = l_Enumerator.Current;
			// A node in the list may already be gone if an ancestor earlier in the list was
			// removed, so it is looked up before removal.
			TreeListNode l_TreeNode = treeListCommands.FindNodeByID(l_Current.Id);
			if (l_TreeNode == null)
				continue;
			this.RemoveNode(l_Current);
		}
	}

	private void CopyNodes(IList<TreeListNode> p_Nodes)
	{
		if (p_Nodes == null)
		{
			throw new ArgumentNullException(nameof(p_Nodes));
		}
		CopyToClipboard(this.CloneItems(p_Nodes, copyChilds: true).ToList());
	}

	/// <summary>
	/// Yields each node's cloned item followed by its descendants, depth first, so a parent always
	/// comes before its children. Top-level clones get ParentId cleared so they attach wherever
	/// they are pasted, while descendants keep their original ParentId for PasteFromClipboard to
	/// remap. Items that are not ICloneable are skipped, together with their subtrees.
	/// </summary>
	private IEnumerable<IContextBarItem> CloneItems(IEnumerable<TreeListNode> p_Nodes, bool copyChilds)
	{
		foreach (TreeListNode l_TreeListNode in p_Nodes)
		{
			IContextBarItem l_ContextBarItem = (this.GetItem(l_TreeListNode) as ICloneable)?.Clone() as IContextBarItem;
			if (l_ContextBarItem == null)
				continue;

			if (copyChilds) 
				l_ContextBarItem.ParentId = Guid.Empty;
			yield return l_ContextBarItem;
			if (l_TreeListNode.HasChildren == false)
				continue;
			foreach (IContextBarItem l_Item in this.CloneItems(l_TreeListNode.Nodes, copyChilds: false))
			{
				yield return l_Item;
			}
		}
	}

	private static void CopyToClipboard(List<IContextBarItem> p_ContextBarItems)
	{
		if (p_ContextBarItems == null)
		{
			throw new ArgumentNullException(nameof(p_ContextBarItems));
		}
		// The list is stored under the tree list's type name as the clipboard format, and Paste
		// and CheckDataFormat use the same name.
		CopyPaste<List<IContextBarItem>>.Copy(p_ContextBarItems, "DevExpress.XtraTreeList.TreeList");
	}

	/// <summary>
	/// Gives every pasted item a new Id so it cannot clash with keys already in the tree. A map
	/// from old Id to new Id lets children point to their parent's new Id. For example, clipboard
	/// [A, B with parent A] becomes [A', B' with parent A']. This relies on parents coming before
	/// children, which CloneItems ensures. A repeated old Id overwrites its map entry, so later
	/// children follow the latest copy.
	/// </summary>
	private List<IContextBarItem> PasteFromClipboard()
	{
		bool isClipboardContentCorrect = IsClipboardContentValid();
		if (!isClipboardContentCorrect)
		{
			return null;
		}
		List<IContextBarItem> clipboard = CopyPaste<List<IContextBarItem>>.Paste("DevExpress.XtraTreeList.TreeList");
		if (clipboard == null)
		{
			return null;
		}
		Dictionary<Guid, Guid> helper = new Dictionary<Guid, Guid>();
		List<IContextBarItem> result = new List<IContextBarItem>(clipboard.Count);
		foreach (IContextBarItem contextBarItem in clipboard)
		{
			Guid newGuid = Guid.NewGuid();
			if (helper.ContainsKey(contextBarItem.Id) == false)
			{
				helper.Add(contextBarItem.Id, newGuid);
			}
			else
			{
				helper[contextBarItem.Id] = newGuid;
			}
			contextBarItem.Id = newGuid;
			if (contextBarItem.ParentId != Guid.Empty)
			{
				contextBarItem.ParentId = helper[contextBarItem.ParentId];
			}
			result.Add(contextBarItem);
		}
		return result;
	}

	private static bool IsClipboardContentValid()
	{
		return CopyPaste<List<IContextBarItem>>.CheckDataFormat("DevExpress.XtraTreeList.TreeList");
	}

	private IContextBarItem GetFocusedItem()
	{
		return this.GetItem(treeListCommands.FocusedNode);
	}

	private IContextBarItem GetItem(TreeListNode p_Node)
	{
		if (p_Node == null)
			return null;
		// Rows are looked up by node Id; a row that is not an IContextBarItem gives null despite
		// the suppression operator.
		return (treeListCommands.GetRow(p_Node.Id) as IContextBarItem)!;
	}

	/// <summary>
	/// Moves apply to one node only: the move is refused when more than one node is selected, or
	/// when the single selected node is not the focused one. An empty selection is allowed, and the
	/// focused node is moved.
	/// </summary>
	private bool CanMoveFocusedNode()
	{
		var selection = treeListCommands.Selection;
		if (selection.Count > 1)
			return false;
		if (selection.Any() && (selection[0] != treeListCommands.FocusedNode))
			return false;
		return true;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the split layout with the tree, add/delete/move buttons and the settings editor, and
	/// attaches the bar manager, whose item shortcuts drive the same handlers as the context menu.
	/// It also wires GetControlSettings to LoadControlSettings and SetControlSettings to
	/// SaveControlSettings, and binds the tree through its key and parent field names.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new Container();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(CommandsSettingsForm));
		this.labelCommandSettings = new LabelControl();
		this.popupMenuAdd = new PopupMenu(this.components);
		this.barButtonItemAddCommand = new BarButtonItem();
		this.barButtonItemAddMenu = new BarButtonItem();
		this.barManager = new BarManager(this.components);
		this.barDockControlTop = new BarDockControl();
		this.barDockControlBottom = new BarDockControl();
		this.barDockControlLeft = new BarDockControl();
		this.barDockControlRight = new BarDockControl();
		this.imageCollection = new ImageCollection(this.components);
		this.barButtonItemDelete = new BarButtonItem();
		this.barButtonItemMoveUp = new BarButtonItem();
		this.barButtonItemMoveDown = new BarButtonItem();
		this.barButtonItemMoveIntoMenu = new BarButtonItem();
		this.barButtonItemMoveOutOfMenu = new BarButtonItem();
		this.barButtonItemEdit = new BarButtonItem();
		this.barButtonItemCopy = new BarButtonItem();
		this.barButtonItemPaste = new BarButtonItem();
		this.commandSettingsControl = new CommandSettingsControl();
		this.splitContainerControl = new SplitContainerControl();
		this.treeListCommands = new TreeList();
		this.treeListColumnCaption = new TreeListColumn();
		this.labelCommands = new LabelControl();
		this.buttonDelete = new SimpleButton();
		this.buttonMoveDown = new SimpleButton();
		this.buttonMoveUp = new SimpleButton();
		this.dropDownButtonAdd = new DropDownButton();
		this.popupMenuContext = new PopupMenu(this.components);
		((ISupportInitialize)this.bs).BeginInit();
		((ISupportInitialize)this.popupMenuAdd).BeginInit();
		((ISupportInitialize)this.barManager).BeginInit();
		((ISupportInitialize)this.imageCollection).BeginInit();
		((ISupportInitialize)this.splitContainerControl).BeginInit();
		((ISupportInitialize)this.splitContainerControl.Panel1).BeginInit();
		this.splitContainerControl.Panel1.SuspendLayout();
		((ISupportInitialize)this.splitContainerControl.Panel2).BeginInit();
		this.splitContainerControl.Panel2.SuspendLayout();
		this.splitContainerControl.SuspendLayout();
		((ISupportInitialize)this.treeListCommands).BeginInit();
		((ISupportInitialize)this.popupMenuContext).BeginInit();
		this.SuspendLayout();
		// 
		// labelCommandSettings
		// 
		this.labelCommandSettings.Location = new Point(3, 3);
		this.labelCommandSettings.Name = ResourceStrings.Decrypt("", 62059);
		this.labelCommandSettings.Size = new Size(67, 13);
		this.labelCommandSettings.TabIndex = 1;
		this.labelCommandSettings.Text = ResourceStrings.Decrypt("", 61845);
		// 
		// popupMenuAdd
		// 
		this.popupMenuAdd.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
			new LinkPersistInfo(this.barButtonItemAddCommand),
			new LinkPersistInfo(this.barButtonItemAddMenu)});
		this.popupMenuAdd.Manager = this.barManager;
		this.popupMenuAdd.Name = ResourceStrings.Decrypt("", 58755);
		// 
		// barButtonItemAddCommand
		// 
		this.barButtonItemAddCommand.Caption = ResourceStrings.Decrypt("", 60977);
		this.barButtonItemAddCommand.Id = 1;
		this.barButtonItemAddCommand.ImageOptions.ImageIndex = 1;
		this.barButtonItemAddCommand.ItemShortcut = new BarShortcut(Keys.Insert);
		this.barButtonItemAddCommand.Name = ResourceStrings.Decrypt("", 57973);
		this.barButtonItemAddCommand.ItemClick += new ItemClickEventHandler(this.OnAddCommandItemClick);
		// 
		// barButtonItemAddMenu
		// 
		this.barButtonItemAddMenu.Caption = ResourceStrings.Decrypt("", 63423);
		this.barButtonItemAddMenu.Id = 0;
		this.barButtonItemAddMenu.ImageOptions.ImageIndex = 0;
		this.barButtonItemAddMenu.ItemShortcut = new BarShortcut(Keys.Control | Keys.Insert);
		this.barButtonItemAddMenu.Name = ResourceStrings.Decrypt("", 63167);
		this.barButtonItemAddMenu.ItemClick += new ItemClickEventHandler(this.OnAddMenuItemClick);
		// 
		// barManager
		// 
		this.barManager.DockControls.Add(this.barDockControlTop);
		this.barManager.DockControls.Add(this.barDockControlBottom);
		this.barManager.DockControls.Add(this.barDockControlLeft);
		this.barManager.DockControls.Add(this.barDockControlRight);
		this.barManager.Form = this;
		this.barManager.Images = this.imageCollection;
		this.barManager.Items.AddRange(new BarItem[] {
			this.barButtonItemAddMenu,
			this.barButtonItemAddCommand,
			this.barButtonItemDelete,
			this.barButtonItemMoveUp,
			this.barButtonItemMoveDown,
			this.barButtonItemMoveIntoMenu,
			this.barButtonItemMoveOutOfMenu,
			this.barButtonItemEdit,
			this.barButtonItemCopy,
			this.barButtonItemPaste});
		this.barManager.MaxItemId = 11;
		// 
		// barDockControlTop
		// 
		this.barDockControlTop.CausesValidation = false;
		this.barDockControlTop.Dock = DockStyle.Top;
		this.barDockControlTop.Location = new Point(0, 0);
		this.barDockControlTop.Manager = this.barManager;
		this.barDockControlTop.Size = new Size(508, 0);
		// 
		// barDockControlBottom
		// 
		this.barDockControlBottom.CausesValidation = false;
		this.barDockControlBottom.Dock = DockStyle.Bottom;
		this.barDockControlBottom.Location = new Point(0, 370);
		this.barDockControlBottom.Manager = this.barManager;
		this.barDockControlBottom.Size = new Size(508, 0);
		// 
		// barDockControlLeft
		// 
		this.barDockControlLeft.CausesValidation = false;
		this.barDockControlLeft.Dock = DockStyle.Left;
		this.barDockControlLeft.Location = new Point(0, 0);
		this.barDockControlLeft.Manager = this.barManager;
		this.barDockControlLeft.Size = new Size(0, 370);
		// 
		// barDockControlRight
		// 
		this.barDockControlRight.CausesValidation = false;
		this.barDockControlRight.Dock = DockStyle.Right;
		this.barDockControlRight.Location = new Point(508, 0);
		this.barDockControlRight.Manager = this.barManager;
		this.barDockControlRight.Size = new Size(0, 370);
		// 
		// imageCollection
		// 
		this.imageCollection.ImageStream = (ImageCollectionStreamer)resources.GetObject(ResourceStrings.Decrypt("", 63378));
		this.imageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 60747), ResourceStrings.Decrypt("", 57485), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 57485)), 0);
		this.imageCollection.Images.SetKeyName(0, ResourceStrings.Decrypt("", 60747));
		this.imageCollection.InsertGalleryImage(ResourceStrings.Decrypt("", 57712), ResourceStrings.Decrypt("", 58461), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 58461)), 1);
		this.imageCollection.Images.SetKeyName(1, ResourceStrings.Decrypt("", 57712));
		// 
		// barButtonItemDelete
		// 
		this.barButtonItemDelete.Caption = ResourceStrings.Decrypt("", 59303);
		this.barButtonItemDelete.Id = 2;
		this.barButtonItemDelete.ItemShortcut = new BarShortcut(Keys.Delete);
		this.barButtonItemDelete.Name = ResourceStrings.Decrypt("", 61309);
		this.barButtonItemDelete.ItemClick += new ItemClickEventHandler(this.OnDeleteItemClick);
		// 
		// barButtonItemMoveUp
		// 
		this.barButtonItemMoveUp.Caption = ResourceStrings.Decrypt("", 57385);
		this.barButtonItemMoveUp.Id = 3;
		this.barButtonItemMoveUp.ItemShortcut = new BarShortcut(Keys.Control | Keys.Shift | Keys.Alt | Keys.Up);
		this.barButtonItemMoveUp.Name = ResourceStrings.Decrypt("", 62137);
		this.barButtonItemMoveUp.ItemClick += new ItemClickEventHandler(this.OnMoveUpItemClick);
		// 
		// barButtonItemMoveDown
		// 
		this.barButtonItemMoveDown.Caption = ResourceStrings.Decrypt("", 59993);
		this.barButtonItemMoveDown.Id = 4;
		this.barButtonItemMoveDown.ItemShortcut = new BarShortcut(Keys.Control | Keys.Shift | Keys.Alt | Keys.Down);
		this.barButtonItemMoveDown.Name = ResourceStrings.Decrypt("", 61409);
		this.barButtonItemMoveDown.ItemClick += new ItemClickEventHandler(this.OnMoveDownItemClick);
		// 
		// barButtonItemMoveIntoMenu
		// 
		this.barButtonItemMoveIntoMenu.Caption = ResourceStrings.Decrypt("", 57585);
		this.barButtonItemMoveIntoMenu.Id = 6;
		this.barButtonItemMoveIntoMenu.ItemShortcut = new BarShortcut(Keys.Control | Keys.Shift | Keys.Alt | Keys.Right);
		this.barButtonItemMoveIntoMenu.Name = ResourceStrings.Decrypt("", 58393);
		this.barButtonItemMoveIntoMenu.ItemClick += new ItemClickEventHandler(this.OnMoveIntoMenuItemClick);
		// 
		// barButtonItemMoveOutOfMenu
		// 
		this.barButtonItemMoveOutOfMenu.Caption = ResourceStrings.Decrypt("", 62985);
		this.barButtonItemMoveOutOfMenu.Id = 7;
		this.barButtonItemMoveOutOfMenu.ItemShortcut = new BarShortcut(Keys.Control | Keys.Shift | Keys.Alt | Keys.Left);
		this.barButtonItemMoveOutOfMenu.Name = ResourceStrings.Decrypt("", 60819);
		this.barButtonItemMoveOutOfMenu.ItemClick += new ItemClickEventHandler(this.OnMoveOutOfMenuItemClick);
		// 
		// barButtonItemEdit
		// 
		this.barButtonItemEdit.Caption = ResourceStrings.Decrypt("", 62810);
		this.barButtonItemEdit.Id = 8;
		this.barButtonItemEdit.ItemShortcut = new BarShortcut(Keys.F2);
		this.barButtonItemEdit.Name = ResourceStrings.Decrypt("", 62465);
		this.barButtonItemEdit.ItemClick += new ItemClickEventHandler(this.OnEditItemClick);
		// 
		// barButtonItemCopy
		// 
		this.barButtonItemCopy.Caption = ResourceStrings.Decrypt("", 62268);
		this.barButtonItemCopy.Id = 9;
		this.barButtonItemCopy.ItemShortcut = new BarShortcut(Keys.Control | Keys.C);
		this.barButtonItemCopy.Name = ResourceStrings.Decrypt("", 61013);
		this.barButtonItemCopy.ItemClick += new ItemClickEventHandler(this.OnCopyItemClick);
		// 
		// barButtonItemPaste
		// 
		this.barButtonItemPaste.Caption = ResourceStrings.Decrypt("", 63525);
		this.barButtonItemPaste.Id = 10;
		this.barButtonItemPaste.ItemShortcut = new BarShortcut(Keys.Control | Keys.V);
		this.barButtonItemPaste.Name = ResourceStrings.Decrypt("", 63312);
		this.barButtonItemPaste.ItemClick += new ItemClickEventHandler(this.OnPasteItemClick);
		// 
		// commandSettingsControl
		// 
		this.commandSettingsControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.commandSettingsControl.Enabled = false;
		this.commandSettingsControl.Location = new Point(3, 22);
		this.commandSettingsControl.Margin = new Padding(48, 22, 48, 22);
		this.commandSettingsControl.Name = ResourceStrings.Decrypt("", 60015);
		this.commandSettingsControl.Size = new Size(334, 345);
		this.commandSettingsControl.TabIndex = 11;
		// 
		// splitContainerControl
		// 
		this.splitContainerControl.Dock = DockStyle.Fill;
		this.splitContainerControl.Location = new Point(0, 0);
		this.splitContainerControl.Name = ResourceStrings.Decrypt("", 57850);
		// 
		// splitContainerControl.Panel1
		// 
		this.splitContainerControl.Panel1.Controls.Add(this.treeListCommands);
		this.splitContainerControl.Panel1.Controls.Add(this.labelCommands);
		this.splitContainerControl.Panel1.Controls.Add(this.buttonDelete);
		this.splitContainerControl.Panel1.Controls.Add(this.buttonMoveDown);
		this.splitContainerControl.Panel1.Controls.Add(this.buttonMoveUp);
		this.splitContainerControl.Panel1.Controls.Add(this.dropDownButtonAdd);
		this.splitContainerControl.Panel1.MinSize = 135;
		this.splitContainerControl.Panel1.Padding = new Padding(3);
		this.splitContainerControl.Panel1.Text = ResourceStrings.Decrypt("", 62864);
		// 
		// splitContainerControl.Panel2
		// 
		this.splitContainerControl.Panel2.Controls.Add(this.commandSettingsControl);
		this.splitContainerControl.Panel2.Controls.Add(this.labelCommandSettings);
		this.splitContainerControl.Panel2.Padding = new Padding(3);
		this.splitContainerControl.Panel2.Text = ResourceStrings.Decrypt("", 57775);
		this.splitContainerControl.Size = new Size(508, 370);
		this.splitContainerControl.SplitterPosition = 163;
		this.splitContainerControl.TabIndex = 12;
		this.splitContainerControl.Text = ResourceStrings.Decrypt("", 57850);
		// 
		// treeListCommands
		// 
		this.treeListCommands.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		this.treeListCommands.Columns.AddRange(new TreeListColumn[] {
			this.treeListColumnCaption});
		this.treeListCommands.KeyFieldName = ResourceStrings.Decrypt("", 58831);
		this.treeListCommands.Location = new Point(3, 22);
		this.treeListCommands.Name = ResourceStrings.Decrypt("", 60055);
		this.treeListCommands.OptionsBehavior.Editable = false;
		this.treeListCommands.OptionsCustomization.AllowBandMoving = false;
		this.treeListCommands.OptionsCustomization.AllowBandResizing = false;
		this.treeListCommands.OptionsCustomization.AllowColumnMoving = false;
		this.treeListCommands.OptionsCustomization.AllowFilter = false;
		this.treeListCommands.OptionsCustomization.AllowQuickHideColumns = false;
		this.treeListCommands.OptionsDragAndDrop.DragNodesMode = DragNodesMode.Multiple;
		this.treeListCommands.OptionsFilter.AllowFilterEditor = false;
		this.treeListCommands.OptionsFind.AllowFindPanel = false;
		this.treeListCommands.OptionsMenu.EnableColumnMenu = false;
		this.treeListCommands.OptionsMenu.EnableFooterMenu = false;
		this.treeListCommands.OptionsMenu.ShowAutoFilterRowItem = false;
		this.treeListCommands.OptionsSelection.EnableAppearanceFocusedCell = false;
		this.treeListCommands.OptionsSelection.MultiSelect = true;
		this.treeListCommands.OptionsView.FocusRectStyle = DrawFocusRectStyle.RowFullFocus;
		this.treeListCommands.OptionsView.ShowButtons = false;
		this.treeListCommands.OptionsView.ShowColumns = false;
		this.treeListCommands.OptionsView.ShowFirstLines = false;
		this.treeListCommands.OptionsView.ShowHorzLines = false;
		this.treeListCommands.OptionsView.ShowIndicator = false;
		this.treeListCommands.OptionsView.ShowVertLines = false;
		this.treeListCommands.ParentFieldName = ResourceStrings.Decrypt("", 61849);
		this.treeListCommands.SelectImageList = this.imageCollection;
		this.treeListCommands.Size = new Size(157, 317);
		this.treeListCommands.TabIndex = 14;
		this.treeListCommands.BeforeCollapse += new BeforeCollapseEventHandler(this.OnTreeListBeforeCollapse);
		this.treeListCommands.FocusedNodeChanged += new FocusedNodeChangedEventHandler(this.OnTreeListFocusedNodeChanged);
		this.treeListCommands.CustomDrawRow += new CustomDrawRowEventHandler(this.OnTreeListCustomDrawRow);
		this.treeListCommands.DragOver += new DragEventHandler(this.OnTreeListDragOver);
		// 
		// treeListColumnCaption
		// 
		this.treeListColumnCaption.FieldName = ResourceStrings.Decrypt("", 62921);
		this.treeListColumnCaption.Name = ResourceStrings.Decrypt("", 58904);
		this.treeListColumnCaption.OptionsColumn.AllowEdit = false;
		this.treeListColumnCaption.OptionsColumn.ReadOnly = true;
		this.treeListColumnCaption.Visible = true;
		this.treeListColumnCaption.VisibleIndex = 0;
		// 
		// labelCommands
		// 
		this.labelCommands.Location = new Point(3, 3);
		this.labelCommands.Name = ResourceStrings.Decrypt("", 63536);
		this.labelCommands.Size = new Size(56, 13);
		this.labelCommands.TabIndex = 13;
		this.labelCommands.Text = ResourceStrings.Decrypt("", 62515);
		// 
		// buttonDelete
		// 
		this.buttonDelete.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		this.buttonDelete.AutoSize = true;
		this.buttonDelete.ImageOptions.Image = (Image)resources.GetObject(ResourceStrings.Decrypt("", 59668));
		this.buttonDelete.Location = new Point(49, 345);
		this.buttonDelete.Name = ResourceStrings.Decrypt("", 63191);
		this.buttonDelete.Size = new Size(22, 22);
		this.buttonDelete.TabIndex = 16;
		this.buttonDelete.ToolTip = ResourceStrings.Decrypt("", 61700);
		this.buttonDelete.Click += new EventHandler(this.OnDeleteButtonClick);
		// 
		// buttonMoveDown
		// 
		this.buttonMoveDown.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		this.buttonMoveDown.AutoSize = true;
		this.buttonMoveDown.ImageOptions.Image = (Image)resources.GetObject(ResourceStrings.Decrypt("", 59579));
		this.buttonMoveDown.Location = new Point(109, 345);
		this.buttonMoveDown.Name = ResourceStrings.Decrypt("", 59258);
		this.buttonMoveDown.Size = new Size(22, 22);
		this.buttonMoveDown.TabIndex = 18;
		this.buttonMoveDown.Click += new EventHandler(this.OnMoveDownButtonClick);
		// 
		// buttonMoveUp
		// 
		this.buttonMoveUp.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		this.buttonMoveUp.AutoSize = true;
		this.buttonMoveUp.ImageOptions.Image = (Image)resources.GetObject(ResourceStrings.Decrypt("", 58125));
		this.buttonMoveUp.Location = new Point(79, 345);
		this.buttonMoveUp.Name = ResourceStrings.Decrypt("", 59446);
		this.buttonMoveUp.Size = new Size(22, 22);
		this.buttonMoveUp.TabIndex = 17;
		this.buttonMoveUp.Click += new EventHandler(this.OnMoveUpButtonClick);
		// 
		// dropDownButtonAdd
		// 
		this.dropDownButtonAdd.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
		this.dropDownButtonAdd.AutoSize = true;
		this.dropDownButtonAdd.DropDownControl = this.popupMenuAdd;
		this.dropDownButtonAdd.ImageOptions.Image = (Image)resources.GetObject(ResourceStrings.Decrypt("", 61785));
		this.dropDownButtonAdd.Location = new Point(3, 345);
		this.dropDownButtonAdd.Name = ResourceStrings.Decrypt("", 57864);
		this.dropDownButtonAdd.Size = new Size(37, 22);
		this.dropDownButtonAdd.TabIndex = 15;
		this.dropDownButtonAdd.ToolTip = ResourceStrings.Decrypt("", 59742);
		this.dropDownButtonAdd.Click += new EventHandler(this.OnAddDropDownButtonClick);
		// 
		// popupMenuContext
		// 
		this.popupMenuContext.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
			new LinkPersistInfo(this.barButtonItemEdit, true),
			new LinkPersistInfo(this.barButtonItemMoveUp, true),
			new LinkPersistInfo(this.barButtonItemMoveDown),
			new LinkPersistInfo(this.barButtonItemMoveIntoMenu),
			new LinkPersistInfo(this.barButtonItemMoveOutOfMenu),
			new LinkPersistInfo(this.barButtonItemCopy, true),
			new LinkPersistInfo(this.barButtonItemPaste),
			new LinkPersistInfo(this.barButtonItemDelete, true)});
		this.popupMenuContext.Manager = this.barManager;
		this.popupMenuContext.Name = ResourceStrings.Decrypt("", 59829);
		// 
		// CommandsSettingsForm
		// 
		this.AutoScaleDimensions = new SizeF(96F, 96F);
		this.AutoScaleMode = AutoScaleMode.Dpi;
		this.Controls.Add(this.splitContainerControl);
		this.Controls.Add(this.barDockControlLeft);
		this.Controls.Add(this.barDockControlRight);
		this.Controls.Add(this.barDockControlBottom);
		this.Controls.Add(this.barDockControlTop);
		this.MinimumSize = new Size(300, 200);
		this.Name = ResourceStrings.Decrypt("", 59957);
		this.Size = new Size(508, 370);
		this.Text = ResourceStrings.Decrypt("", 63466);
		this.SetControlSettings += new ControlSettingsEventHandler(this.SaveControlSettings);
		this.GetControlSettings += new ControlSettingsEventHandler(this.LoadControlSettings);
		((ISupportInitialize)this.bs).EndInit();
		((ISupportInitialize)this.popupMenuAdd).EndInit();
		((ISupportInitialize)this.barManager).EndInit();
		((ISupportInitialize)this.imageCollection).EndInit();
		((ISupportInitialize)this.splitContainerControl.Panel1).EndInit();
		this.splitContainerControl.Panel1.ResumeLayout(false);
		this.splitContainerControl.Panel1.PerformLayout();
		((ISupportInitialize)this.splitContainerControl.Panel2).EndInit();
		this.splitContainerControl.Panel2.ResumeLayout(false);
		this.splitContainerControl.Panel2.PerformLayout();
		((ISupportInitialize)this.splitContainerControl).EndInit();
		this.splitContainerControl.ResumeLayout(false);
		((ISupportInitialize)this.treeListCommands).EndInit();
		((ISupportInitialize)this.popupMenuContext).EndInit();
		this.ResumeLayout(false);
		this.PerformLayout();
	}
}
