/*
 * Edits a set of virtual trees, each a user-built hierarchy that groups nodes taken from the
 * module's real element tree. LoadParam works on a clone of the caller's list, loads the real
 * nodes into treeRight and indexes them by GUID. Focusing a grid row rebuilds treeLeft from that
 * tree's stored items. Nodes reach treeLeft through buttons, keys, double-click or drag from
 * treeRight, and virtual groups can be added, moved and renamed there. Before the focused row
 * changes, and on OK, treeLeft is flattened back into the tree's elementsListNode; children of
 * copied real folders are skipped because loading regenerates them from the element tree.
 * LoadParam must run before the form's Load event, which reattaches the focus handler and builds
 * the first view.
 */
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI.Extenders;
using ZennoDor.Extenders;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.DeviceDataHandler;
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
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.ElementSelector;

public partial class VirtualTreeEditForm : XtraForm
{
	/// <summary>
	/// Signature for the comparers in CompareNodes: negative, zero or positive, as with
	/// string.Compare.
	/// </summary>
	public delegate int NodeComparer(ElementTreeListNode node1, ElementTreeListNode node2);

	/// <summary>
	/// Translatable prefix for default captions; captions are this text, a space and a number, so a
	/// translated value changes which numbers GetNextUnassignedCaptionNumber sees as taken.
	/// </summary>
	[global::GarraTix.Translatable]
	public string str_virtualTree = "virtualTree";

	private ElementType elementType;

	private IZennoDor shell;

	/// <summary>
	/// Tree a drag started from, compared against treeLeft and treeRight by the drag handlers and
	/// reset to null after a drop on treeLeft.
	/// </summary>
	private TreeList treeOriginal;

	/// <summary>
	/// Working copy of the trees being edited, bound to the grid; the caller's list is not touched
	/// because LoadParam clones it.
	/// </summary>
	internal List<VirtualTree> virtualTrees;

	/// <summary>
	/// The tree whose items treeLeft currently shows; still the previous tree while
	/// StoreVirtualTreeNodes runs during a focus change.
	/// </summary>
	private VirtualTree focusedVirtualTree;

	/// <summary>
	/// Flat binding list behind treeLeft for the focused tree; adding to it adds a node to
	/// treeLeft, found by VirtualGUID, its key field.
	/// </summary>
	private BindingList<TempElementTreeListNode> tempTreeListNodes = new BindingList<TempElementTreeListNode>();

	/// <summary>
	/// Real element and folder infos keyed by GUID; their Children arrays drive the recursive
	/// expansion of a copied folder.
	/// </summary>
	private Dictionary<Guid, GroupOrElementInfo> deviceFolderNodes;

	/// <summary>
	/// Display node of each real element keyed by GUID; the same objects are shared by treeLeft
	/// rows, so they share name, number and image.
	/// </summary>
	private Dictionary<Guid, ElementTreeListNode> originalNodes;

	private List<ElementTreeListNode> original;

	/// <summary>
	/// Shared attributes whose color matrix is reset to a node's hue before each tinted draw.
	/// </summary>
	private readonly ImageAttributes disabledImage = new ImageAttributes();

	/// <summary>
	/// Sort comparers, in order: name via NumCompare, Number as text, Identifier as text ignoring
	/// case, and SerialNo, where a null sorts before any value. Number is compared as text, so "10"
	/// sorts before "9".
	/// </summary>
	public readonly NodeComparer[] CompareNodes = new NodeComparer[]
	{
		(ElementTreeListNode node1, ElementTreeListNode node2) => node1.Name.NumCompare(node2.Name),
		(ElementTreeListNode node1, ElementTreeListNode node2) => string.Compare(Convert.ToString(node1.Number), Convert.ToString(node2.Number), ignoreCase: true),
		(ElementTreeListNode node1, ElementTreeListNode node2) => string.Compare(Convert.ToString(node1.Identifier), Convert.ToString(node2.Identifier), ignoreCase: true),
		(ElementTreeListNode node1, ElementTreeListNode node2) => Nullable.Compare(node1.SerialNo, node2.SerialNo)
	};

	private global::System.ComponentModel.IContainer components;

	private GridControl virtualTreeGridControl;

	private GridView virtualTreeView;

	private GridColumn colItem;

	private RepositoryItemButtonEdit spinEdit;

	private GroupControl treeGroup;

	private TreeList treeRight;

	private RepositoryItemButtonEdit virtElementsNameEdit;

	private PanelControl panelControl1;

	private SimpleButton colPlus;

	private SimpleButton colMinus;

	private GroupControl deviceTreeGroup;

	private TreeList treeLeft;

	private PanelControl panelControl3;

	private SimpleButton okButton;

	private SimpleButton cancelButton;

	private LayoutControl layoutCtrl;

	private LayoutControlGroup layoutRoot;

	private LayoutControlItem virtualTreeControlItem;

	private LayoutControlItem deviceTreeControlItem;

	private LayoutControlItem buttonControlItem;

	private LayoutControlItem treesControlItem;

	private LayoutControlItem tablesControlItem;

	private SplitterItem splitterItem1;

	private global::System.Windows.Forms.BindingSource virtualTreeBindingSource;

	private SimpleButton btnDelete;

	private SimpleButton btnAddGroup;

	private PanelControl panelControl4;

	private DevExpress.XtraTreeList.Columns.TreeListColumn colName;

	private DevExpress.XtraTreeList.Columns.TreeListColumn colNumber;

	private DevExpress.XtraTreeList.Columns.TreeListColumn colIdentifier;

	private DevExpress.XtraTreeList.Columns.TreeListColumn colSerialNumber;

	private DevExpress.XtraTreeList.Columns.TreeListColumn colVirtualTreeName;

	private DevExpress.XtraTreeList.Columns.TreeListColumn colVirtualTreeChildCount;

	private DevExpress.XtraTreeList.Columns.TreeListColumn colVirtualTreeNameIdentifier;

	private DevExpress.XtraTreeList.Columns.TreeListColumn treeVirtualColNodeIdentifier;

	private PanelControl panelControl2;

	private SimpleButton simpleButton1;

	private SimpleButton simpleButton2;

	private LayoutControlItem layoutCtrlItem;

	public VirtualTreeEditForm()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Hides columns that do not apply to the element type. DEVICE hides the identifier columns;
	/// DRIVER, TRAILER and PASSENGER hide count, number and serial columns; any other type keeps
	/// only the name columns.
	/// </summary>
	public VirtualTreeEditForm(ElementType elementType, IZennoDor shellProvider)
	{
		InitializeComponent();
		this.elementType = elementType;
		shell = shellProvider;
		switch (this.elementType)
		{
		case ElementType.DEVICE:
			colVirtualTreeNameIdentifier.Visible = false;
			colIdentifier.Visible = false;
			break;
		case ElementType.DRIVER:
		case ElementType.TRAILER:
		case ElementType.PASSENGER:
			colVirtualTreeChildCount.Visible = false;
			colNumber.Visible = false;
			treeVirtualColNodeIdentifier.Visible = false;
			colSerialNumber.Visible = false;
			break;
		default:
			colVirtualTreeNameIdentifier.Visible = false;
			colIdentifier.Visible = false;
			colVirtualTreeChildCount.Visible = false;
			colNumber.Visible = false;
			treeVirtualColNodeIdentifier.Visible = false;
			colSerialNumber.Visible = false;
			break;
		}
	}

	public void LoadParam(List<VirtualTree> listVirtualTree, Guid currentTreeGuid)
	{
		// Detached so that rebinding the grid below cannot store or rebuild treeLeft before the
		// dictionaries exist; Load reattaches it.
		virtualTreeView.FocusedRowChanged -= treeVirtualColName_FocusedNodeChanged;
		tempTreeListNodes = new BindingList<TempElementTreeListNode>();
		// Edits go to this clone, so Cancel leaves the caller's list as it was.
		virtualTrees = GlobalSettingsExtenders.CloneObject<List<VirtualTree>>(listVirtualTree);
		virtualTreeBindingSource.DataSource = virtualTrees;
		GroupOrElementInfo[] elementNodes = shell.GetElementNodes(elementType, Guid.Empty, true);
		// ToDictionary throws if two nodes share a GUID.
		deviceFolderNodes = elementNodes.ToDictionary((GroupOrElementInfo a) => a.GUID, (GroupOrElementInfo a) => a);
		int start = 1;
		original = ElementTreeListNodeExtenders.CreateList(elementNodes, false, false, ref start, null, null, null, null, null, true, null);
		originalNodes = original.ToDictionary((ElementTreeListNode a) => a.GUID, (ElementTreeListNode a) => a);
		treeRight.DataSource = original;
		treeLeft.DataSource = null;
		// Only remembered here; Load selects and focuses the row, since the grid has no rows
		// before it is initialized.
		VirtualTree currentTree = virtualTrees.FirstOrDefault((VirtualTree t) => t.Guid == currentTreeGuid);
		if (currentTree != null)
		{
			focusedVirtualTree = currentTree;
		}
		SetImages(original);
		treeRight.RefreshDataSource();
		treeRight.ExpandToLevel(0);
	}

	/// <summary>
	/// Selects the requested tree, then attaches the focus handler and builds treeLeft once for
	/// whichever row is focused. The call passes -1 as the previous handle, so
	/// StoreVirtualTreeNodes finds no tree row to overwrite.
	/// </summary>
	private void VirtualTreeEditForm_Load(object sender, EventArgs e)
	{
		if (focusedVirtualTree != null)
		{
			// Forces the grid to create its rows from the binding source so IndexOf can be used as
			// a row handle.
			virtualTreeGridControl.ForceInitialize();
			virtualTreeView.ClearSelection();
			int rowHandle = virtualTrees.IndexOf(focusedVirtualTree);
			virtualTreeView.SelectRow(rowHandle);
			virtualTreeView.FocusedRowHandle = rowHandle;
		}
		virtualTreeView.FocusedRowChanged += treeVirtualColName_FocusedNodeChanged;
		VirtualTreeView_FocusedRowChanged(-1);
	}

	/// <summary>
	/// Builds a 16x16 copy of the module's image collection, gives it to both trees, then fills in
	/// names, numbers and image indexes on the given nodes. Only the real nodes pass through here;
	/// treeLeft reuses the same node objects.
	/// </summary>
	private void SetImages(List<ElementTreeListNode> nodes)
	{
		GetModuleSettings getModuleSettings = shell.GetMySettings;
		GetImageProps getImageProps = shell.GetImageProps;
		GetElementProps getElementProps = shell.PropertiesRegistry.GetProps;
		GetSerialNo getSerialNo = shell.GetSerialNumber;
		GetElementNodeInfo getElementNodeInfo = shell.GetElementNodeInfo;
		GarraTix.Extenders.ImageCollection imageCollection = AppBootstrap.AppSettings.GetModuleImages(elementType)[1];
		imageCollection = ZennoDor.UI.Extenders.OtherExtenders.createCopy(imageCollection);
		imageCollection.ImageSize = new Size(16, 16);
		treeRight.SelectImageList = GraphicsExtenders.ToDEImageCollection(imageCollection);
		treeLeft.SelectImageList = GraphicsExtenders.ToDEImageCollection(imageCollection);
		ElementTreeListNodeExtenders.SetNamesAndNumbers(nodes, elementType, getModuleSettings, getElementProps, getSerialNo, getElementNodeInfo);
		ElementTreeListNodeExtenders.SetImageIndexes(nodes, elementType, getImageProps, imageCollection);
	}

	/// <summary>
	/// Rebuilds the display rows for one stored tree. A stored item whose GUID is still a real node
	/// is added with that node, and its whole subtree is added under it with fresh virtual GUIDs;
	/// an item with a group name becomes a virtual group; an item with neither is dropped. An empty
	/// result gets one root group named after the first top-level real node.
	/// </summary>
	private BindingList<TempElementTreeListNode> CreateVirtualTreeList(VirtualTree virtualTree)
	{
		BindingList<TempElementTreeListNode> list = new BindingList<TempElementTreeListNode>();
		foreach (VirtualTreeItem item in virtualTree.elementsListNode)
		{
			if (deviceFolderNodes.ContainsKey(item.GUID))
			{
				list.Add(new TempElementTreeListNode(item.VirtualID, item.VirtualParentID, originalNodes[item.GUID], false));
				AddDeviceKidsToVirtualTreeListTree(list, deviceFolderNodes[item.GUID], item.VirtualID);
			}
			else if (!string.IsNullOrWhiteSpace(item.VirtualGroupName))
			{
				list.Add(new TempElementTreeListNode(item.VirtualID, item.VirtualParentID, CreateVirtualGroupNode(item.VirtualGroupName, item.GUID), true));
			}
		}
		if (list.Count == 0)
		{
			list.Add(new TempElementTreeListNode(Guid.NewGuid(), Guid.Empty, CreateVirtualGroupNode(original.First((ElementTreeListNode a) => a.ParentID == 0).Name, Guid.NewGuid()), true));
		}
		return list;
	}

	/// <summary>
	/// Depth-first: each child gets a new virtual GUID that becomes the parent for its own
	/// children, so a folder copied twice yields two independent subtrees. Only FOLDER children
	/// recurse.
	/// </summary>
	private void AddDeviceKidsToVirtualTreeListTree(IList<TempElementTreeListNode> list, GroupOrElementInfo parentNode, Guid virtualNumber)
	{
		if (parentNode.Children == null)
		{
			return;
		}
		GroupOrElementInfo[] children = parentNode.Children;
		for (int i = 0; i < children.Length; i++)
		{
			GroupOrElementInfo child = children[i];
			Guid virtualGUID = Guid.NewGuid();
			list.Add(new TempElementTreeListNode(virtualGUID, virtualNumber, originalNodes[child.GUID], false));
			if (child.Type == GroupNodeType.FOLDER)
			{
				AddDeviceKidsToVirtualTreeListTree(list, child, virtualGUID);
			}
		}
	}

	/// <summary>
	/// Draws folder icons itself and leaves ELEMENT nodes to the default drawing. A FOLDER shows
	/// the generic folder image with the node's own image tinted by its hue on top; a GRAY_FOLDER
	/// shows only its own image tinted. Handled is set before the image list check, so with no list
	/// nothing is drawn.
	/// </summary>
	private void treeRight_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
	{
		TreeList treeList = (TreeList)sender;
		ElementTreeListNode elementTreeListNode = treeList.GetDataRecordByNode(e.Node) as ElementTreeListNode;
		if (elementTreeListNode == null || elementTreeListNode.Type == GroupNodeType.ELEMENT)
		{
			return;
		}
		e.Handled = true;
		DevExpress.Utils.ImageCollection imageCollection = (DevExpress.Utils.ImageCollection)treeList.SelectImageList;
		if (imageCollection == null)
		{
			return;
		}
		Image image = ((e.SelectImageIndex >= 0) ? imageCollection.Images[e.SelectImageIndex] : null);
		switch (elementTreeListNode.Type)
		{
		case GroupNodeType.FOLDER:
		{
			Image folderImage = imageCollection.Images["groupNodes.groupNormal16.png"];
			if (folderImage == null)
			{
				break;
			}
			// Each shared Image is locked for the length of its draw.
			lock (folderImage)
			{
				e.Graphics.DrawImage(folderImage, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, 16, 16), 0, 0, folderImage.Width, folderImage.Height, GraphicsUnit.Pixel);
				if (image != null)
				{
					lock (image)
					{
						// The overlay is inset by 3*num and 2.5 pixels and shrunk by 6*num; for a
						// location of (10, 20) it lands at (11, 22) with size 13x13 after
						// truncation.
						float num = 0.5f;
						disabledImage.SetColorMatrix(ColorExtenders.getColorMatrix(elementTreeListNode.hue));
						e.Graphics.DrawImage(image, new Rectangle((int)(e.SelectImageLocation.X + 3f * num), (int)(e.SelectImageLocation.Y + 5f * num), (int)(16f - 6f * num), (int)(16f - 6f * num)), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, disabledImage);
					}
				}
			}
			break;
		}
		case GroupNodeType.GRAY_FOLDER:
			if (image == null)
			{
				break;
			}
			lock (image)
			{
				disabledImage.SetColorMatrix(ColorExtenders.getColorMatrix(elementTreeListNode.hue));
				e.Graphics.DrawImage(image, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, 16, 16), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, disabledImage);
			}
			break;
		}
	}

	/// <summary>
	/// Same drawing as treeRight_CustomDrawNodeImages, applied to the element wrapped in a treeLeft
	/// row.
	/// </summary>
	private void treeLeft_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
	{
		TreeList treeList = (TreeList)sender;
		TempElementTreeListNode tempElementTreeListNode = treeList.GetDataRecordByNode(e.Node) as TempElementTreeListNode;
		ElementTreeListNode elementTreeListNode = tempElementTreeListNode?.element;
		if (elementTreeListNode == null || elementTreeListNode.Type == GroupNodeType.ELEMENT)
		{
			return;
		}
		e.Handled = true;
		DevExpress.Utils.ImageCollection imageCollection = (DevExpress.Utils.ImageCollection)treeList.SelectImageList;
		if (imageCollection == null)
		{
			return;
		}
		Image image = ((e.SelectImageIndex >= 0) ? imageCollection.Images[e.SelectImageIndex] : null);
		switch (elementTreeListNode.Type)
		{
		case GroupNodeType.FOLDER:
		{
			Image folderImage = imageCollection.Images["groupNodes.groupNormal16.png"];
			if (folderImage == null)
			{
				break;
			}
			lock (folderImage)
			{
				e.Graphics.DrawImage(folderImage, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, 16, 16), 0, 0, folderImage.Width, folderImage.Height, GraphicsUnit.Pixel);
				if (image != null)
				{
					lock (image)
					{
						float num = 0.5f;
						disabledImage.SetColorMatrix(ColorExtenders.getColorMatrix(elementTreeListNode.hue));
						e.Graphics.DrawImage(image, new Rectangle((int)(e.SelectImageLocation.X + 3f * num), (int)(e.SelectImageLocation.Y + 5f * num), (int)(16f - 6f * num), (int)(16f - 6f * num)), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, disabledImage);
					}
				}
			}
			break;
		}
		case GroupNodeType.GRAY_FOLDER:
			if (image == null)
			{
				break;
			}
			lock (image)
			{
				disabledImage.SetColorMatrix(ColorExtenders.getColorMatrix(elementTreeListNode.hue));
				e.Graphics.DrawImage(image, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, 16, 16), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, disabledImage);
			}
			break;
		}
	}

	/// <summary>
	/// Colors every cell of a virtual row red, in all columns of treeLeft.
	/// </summary>
	private void treeVirtualColNodeIdentifier_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
	{
		if (((TreeList)sender).GetDataRecordByNode(e.Node) is TempElementTreeListNode tempElementTreeListNode && tempElementTreeListNode.IsVirtual)
		{
			e.Appearance.ForeColor = Color.Red;
		}
	}

	/// <summary>
	/// Handles DragOver on treeRight: a drop there is allowed only for nodes dragged from treeLeft,
	/// and treeRight_DragDrop removes them from the virtual tree.
	/// </summary>
	private void treeVirtualColNodeIdentifier_DragOver(object sender, DragEventArgs e)
	{
		if (treeOriginal == treeLeft)
		{
			e.Effect = DragDropEffects.Link;
		}
		else
		{
			e.Effect = DragDropEffects.None;
		}
	}

	private void treeVirtualColNodeIdentifier_DoubleClick(object sender, EventArgs e)
	{
		CopyNode();
	}

	/// <summary>
	/// Decides the drop effect over treeLeft. The target must be a virtual node; from treeRight the
	/// effect is Copy, from treeLeft Move. With exactly one node selected, the drop is refused when
	/// the same element already sits directly under the target; with several selected this check is
	/// skipped.
	/// </summary>
	private void treeLeft_DragOver(object sender, DragEventArgs e)
	{
		e.Effect = DragDropEffects.None;
		TreeListNode targetNode = GetDropTargetNode((TreeList)sender, e.KeyState);
		TempElementTreeListNode targetElement = GetRowDataByNode(targetNode);
		if (targetNode == null || !targetElement.IsVirtual)
		{
			return;
		}
		if (treeOriginal == treeRight && e.Data.GetDataPresent(typeof(TreeListNode)))
		{
			if (treeRight.Selection.Count == 1)
			{
				ElementTreeListNode sourceElement = treeRight.GetDataRecordByNode(treeRight.Selection[0]) as ElementTreeListNode;
				if (sourceElement == null || tempTreeListNodes.Any((TempElementTreeListNode t) => t.element.GUID == sourceElement.GUID && t.VirtualParentGUID == targetElement.VirtualGUID))
				{
					return;
				}
			}
			e.Effect = DragDropEffects.Copy;
			return;
		}
		if (treeLeft.Selection.Count == 1)
		{
			TempElementTreeListNode draggedNode = GetRowDataByNode(treeLeft.Selection[0]);
			if (draggedNode == null || tempTreeListNodes.Any((TempElementTreeListNode t) => t.element.GUID == draggedNode.element.GUID && t.VirtualParentGUID == targetElement.VirtualGUID))
			{
				return;
			}
		}
		e.Effect = DragDropEffects.Move;
	}

	/// <summary>
	/// Copy drops from treeRight add the selection under the target's virtual GUID. Move drops
	/// inside treeLeft re-parent the selection under a virtual folder. Either way the drag state is
	/// cleared afterwards.
	/// </summary>
	private void DragAndDrop_DragDrop(object sender, DragEventArgs e)
	{
		if (e.Effect == DragDropEffects.Copy && treeOriginal == treeRight)
		{
			TreeListNode targetNode = GetDropTargetNode((TreeList)sender, e.KeyState);
			if (targetNode != null)
			{
				CopySelectedNodesTo(GetRowDataByNode(targetNode).VirtualGUID);
			}
			else
			{
				// No node under the pointer: falls back to the target GetTargetVirtualGuid picks
				// from treeLeft's selection.
				CopyNode();
			}
		}
		else if (e.Effect == DragDropEffects.Move && treeOriginal == treeLeft)
		{
			TreeListNode targetNode = GetDropTargetNode((TreeList)sender, e.KeyState);
			if (targetNode != null)
			{
				TempElementTreeListNode targetElement = GetRowDataByNode(targetNode);
				// Only a virtual folder can receive moved nodes.
				if (targetElement.element.Type != GroupNodeType.FOLDER || !targetElement.IsVirtual)
				{
					return;
				}
				// Nodes inside a copied real folder cannot be moved on their own, and the target
				// with all its ancestors is excluded so no node is moved into itself or its own
				// subtree.
				List<TreeListNode> excludedNodes = new List<TreeListNode>();
				foreach (TreeListNode node in treeLeft.Selection)
				{
					if (!GetRowDataByNode(node.ParentNode).IsVirtual)
					{
						excludedNodes.Add(node);
					}
				}
				for (TreeListNode node = targetNode; node != null; node = node.ParentNode)
				{
					excludedNodes.Add(node);
				}
				foreach (TreeListNode node in treeLeft.Selection.Where((TreeListNode n) => !excludedNodes.Contains(n)))
				{
					TempElementTreeListNode draggedNode = GetRowDataByNode(node);
					if (!tempTreeListNodes.Any((TempElementTreeListNode t) => t.element.GUID == draggedNode.element.GUID && t.VirtualParentGUID == targetElement.VirtualGUID))
					{
						treeLeft.MoveNode(node, targetNode);
						// Keeps the row's parent GUID in step with the move, since
						// VirtualNodesFillManager stores VirtualParentGUID.
						draggedNode.VirtualParentGUID = targetElement.VirtualGUID;
					}
				}
				if (treeLeft.FocusedNode != null)
				{
					treeLeft.MakeNodeVisible(treeLeft.FocusedNode);
				}
			}
		}
		e.Effect = DragDropEffects.None;
		treeOriginal = null;
	}

	private void treeRight_DragDrop(object sender, DragEventArgs e)
	{
		if (e.Effect == DragDropEffects.Link && treeOriginal == treeLeft)
		{
			DeleteSelectedVirtualNodes();
		}
	}

	/// <summary>
	/// Returns the node under the mouse. Bit 4 of KeyState is the Shift key; with Shift held, the
	/// target becomes that node's parent, which is null for a top-level node.
	/// </summary>
	private TreeListNode GetDropTargetNode(TreeList tree, int keyState)
	{
		TreeListHitInfo hitInfo = tree.CalcHitInfo(tree.PointToClient(Control.MousePosition));
		if (hitInfo.Node == null)
		{
			return null;
		}
		if ((keyState & 4) != 0)
		{
			return hitInfo.Node.ParentNode;
		}
		return hitInfo.Node;
	}

	private void treeVirtualColName_FocusedNodeChanged(object sender, FocusedRowChangedEventArgs e)
	{
		VirtualTreeView_FocusedRowChanged(e.PrevFocusedRowHandle);
	}

	/// <summary>
	/// Flattens treeLeft into stored items in depth-first order: each node gives its virtual GUID,
	/// parent GUID and element GUID, plus its name only if it is a virtual group. It descends only
	/// into virtual nodes; the children of a copied real folder are rebuilt from the element tree
	/// on load.
	/// </summary>
	private List<VirtualTreeItem> VirtualNodesFillManager(TreeListNodes nodes)
	{
		List<VirtualTreeItem> list = new List<VirtualTreeItem>();
		foreach (TreeListNode node in nodes)
		{
			TempElementTreeListNode tempElementTreeListNode = GetRowDataByNode(node);
			list.Add(new VirtualTreeItem(tempElementTreeListNode.VirtualGUID, tempElementTreeListNode.VirtualParentGUID, tempElementTreeListNode.element.GUID, tempElementTreeListNode.IsVirtual ? tempElementTreeListNode.element.Name : null));
			if (tempElementTreeListNode.IsVirtual && node.Nodes.Count > 0)
			{
				list.AddRange(VirtualNodesFillManager(node.Nodes));
			}
		}
		return list;
	}

	/// <summary>
	/// Writes treeLeft back into the tree at rowHandle. It checks focusedVirtualTree, which during
	/// a focus change is still the tree treeLeft was built from, so a tree whose Guid is Guid.Empty
	/// is never overwritten.
	/// </summary>
	private void StoreVirtualTreeNodes(int rowHandle)
	{
		if (virtualTreeView.GetRow(rowHandle) is VirtualTree virtualTree && focusedVirtualTree.Guid != Guid.Empty)
		{
			virtualTree.elementsListNode = VirtualNodesFillManager(treeLeft.Nodes);
		}
	}

	/// <summary>
	/// Order matters: the outgoing tree is stored before treeLeft is unbound, and only then is
	/// focusedVirtualTree moved to the new row. A row that is missing or has an empty Guid disables
	/// both trees and the copy/remove buttons.
	/// </summary>
	private void VirtualTreeView_FocusedRowChanged(int index)
	{
		StoreVirtualTreeNodes(index);
		treeLeft.DataSource = null;
		focusedVirtualTree = virtualTreeView.GetFocusedRow() as VirtualTree;
		if (focusedVirtualTree != null && focusedVirtualTree.Guid != Guid.Empty)
		{
			treeGroup.Enabled = true;
			deviceTreeGroup.Enabled = true;
			colPlus.Enabled = true;
			colMinus.Enabled = true;
			tempTreeListNodes = CreateVirtualTreeList(focusedVirtualTree);
			treeLeft.DataSource = tempTreeListNodes;
			treeLeft.RefreshDataSource();
			treeLeft.ExpandToLevel(0);
		}
		else
		{
			treeGroup.Enabled = false;
			deviceTreeGroup.Enabled = false;
			colPlus.Enabled = false;
			colMinus.Enabled = false;
			treeLeft.RefreshDataSource();
		}
	}

	/// <summary>
	/// The ellipsis button posts and closes the inline editor, then edits the description in a
	/// dialog and stores it only if the dialog reports a change; a blank caption then gets the next
	/// free default. The delete button removes the focused tree unless its Guid is empty.
	/// </summary>
	private void colItem_ButtonClick(object sender, ButtonPressedEventArgs e)
	{
		ButtonPredefines kind = e.Button.Kind;
		if (kind == ButtonPredefines.Ellipsis)
		{
			VirtualTree virtualTree = virtualTreeView.GetFocusedRow() as VirtualTree;
			if (virtualTree == null)
			{
				return;
			}
			virtualTreeView.PostEditor();
			virtualTreeView.HideEditor();
			DeviceMultiCaption deviceMultiCaption = new DeviceMultiCaption(string.Empty);
			deviceMultiCaption.LoadMultiCaption(virtualTree.description);
			ConstructorEditCaptionForm constructorEditCaptionForm = new ConstructorEditCaptionForm
			{
				RightToLeft = RightToLeft
			};
			constructorEditCaptionForm.TranslateForm();
			constructorEditCaptionForm.multiCaption = deviceMultiCaption;
			constructorEditCaptionForm.ShowDialog(this);
			if (constructorEditCaptionForm.modified)
			{
				virtualTree.description = deviceMultiCaption.CreateStore();
			}
			if (string.IsNullOrWhiteSpace(virtualTree.caption))
			{
				virtualTree.caption = str_virtualTree + " " + GetNextUnassignedCaptionNumber();
			}
		}
		else if (kind == ButtonPredefines.Delete)
		{
			if (virtualTreeView.GetFocusedRow() is VirtualTree virtualTree && virtualTree.Guid != Guid.Empty)
			{
				RemoveFocusedVirtualTree();
			}
		}
	}

	private void colPlus_Click(object sender, EventArgs e)
	{
		CopyNode();
		treeRight.Focus();
	}

	private void colMinus_Click(object sender, EventArgs e)
	{
		DeleteSelectedVirtualNodes();
		treeLeft.Focus();
	}

	/// <summary>
	/// Copies each selected real node into treeLeft. The target is recomputed for each node, and a
	/// node is skipped when no virtual target can be found.
	/// </summary>
	private void CopyNode()
	{
		foreach (TreeListNode node in treeRight.Selection)
		{
			Guid targetGuid = GetTargetVirtualGuid(treeLeft);
			if (targetGuid != Guid.Empty)
			{
				CopyNodeToVirtualTree(node, targetGuid);
			}
		}
	}

	private void CopySelectedNodesTo(Guid virtualGuid)
	{
		foreach (TreeListNode node in treeRight.Selection)
		{
			CopyNodeToVirtualTree(node, virtualGuid);
		}
	}

	/// <summary>
	/// Deletes treeLeft's selection, except the node with ID 0, which is kept as the root. Selected
	/// nodes that are neither virtual nor direct children of a virtual node are deselected first,
	/// because they belong to a copied folder's expansion. Deleting a copied folder takes its
	/// expansion with it.
	/// </summary>
	private void DeleteSelectedVirtualNodes()
	{
		treeLeft.Selection.Remove(treeLeft.FindNodeByID(0));
		if (!treeLeft.Selection.Any())
		{
			return;
		}
		List<TreeListNode> list = new List<TreeListNode>(treeLeft.Selection.Count);
		foreach (TreeListNode item in treeLeft.Selection)
		{
			if (!GetRowDataByNode(item).IsVirtual && !GetRowDataByNode(item.ParentNode).IsVirtual)
			{
				list.Add(item);
			}
		}
		foreach (TreeListNode item2 in list)
		{
			treeLeft.Selection.Remove(item2);
		}
		treeLeft.DeleteSelectedNodes();
	}

	private TempElementTreeListNode GetRowDataByNode(TreeListNode node)
	{
		return treeLeft.GetDataRecordByNode(node) as TempElementTreeListNode;
	}

	/// <summary>
	/// Picks where new nodes go. With no selection it is the root's virtual GUID. Otherwise the
	/// first selected node is used if it is a virtual folder, or its parent if that parent is
	/// virtual; else Guid.Empty. For example, a real element inside group G yields G, but a file
	/// inside a copied real folder yields Guid.Empty, and callers then do nothing. Rows are always
	/// read from treeLeft, whatever tree is passed.
	/// </summary>
	private Guid GetTargetVirtualGuid(TreeList tree)
	{
		Guid result = Guid.Empty;
		TempElementTreeListNode selectedNode = null;
		if (tree.Selection.Any())
		{
			selectedNode = GetRowDataByNode(tree.Selection.FirstOrDefault());
		}
		else
		{
			TempElementTreeListNode rootNode = GetRowDataByNode(tree.FindNodeByID(0));
			result = ((rootNode == null) ? Guid.Empty : rootNode.VirtualGUID);
		}
		if (selectedNode == null)
		{
			return result;
		}
		if (selectedNode.element.Type == GroupNodeType.FOLDER && selectedNode.IsVirtual)
		{
			return selectedNode.VirtualGUID;
		}
		if (tempTreeListNodes.FirstOrDefault((TempElementTreeListNode t) => t.VirtualGUID == selectedNode.VirtualParentGUID && t.IsVirtual) != null)
		{
			result = selectedNode.VirtualParentGUID;
		}
		return result;
	}

	private void btnAddGroup_Click(object sender, EventArgs e)
	{
		AddVirtualGroup();
	}

	private void btnDelete_Click(object sender, EventArgs e)
	{
		DeleteSelectedVirtualNodes();
	}

	/// <summary>
	/// In treeRight, Right arrow copies the selection; in treeLeft, Left arrow or Delete removes
	/// and Insert adds a group. Arrow keys with Ctrl are left to the tree.
	/// </summary>
	private void Tree_KeyDown(object sender, KeyEventArgs e)
	{
		if (sender as TreeList == treeRight)
		{
			if (e.KeyCode == Keys.Right && !e.Control)
			{
				CopyNode();
			}
			return;
		}
		if (sender as TreeList != treeLeft)
		{
			return;
		}
		switch (e.KeyCode)
		{
		case Keys.Left:
			if (!e.Control)
			{
				DeleteSelectedVirtualNodes();
			}
			break;
		case Keys.Insert:
			AddVirtualGroup();
			break;
		case Keys.Delete:
			DeleteSelectedVirtualNodes();
			break;
		}
	}

	/// <summary>
	/// Adds a named group under the current target and opens its name editor at once;
	/// treeLeft_ValidatingEditor rejects a blank name. Binding the node to tempTreeListNodes is
	/// what makes FindNodeByKeyID find it by its VirtualGUID.
	/// </summary>
	private void AddVirtualGroup()
	{
		Guid parentGuid = GetTargetVirtualGuid(treeLeft);
		if (parentGuid == Guid.Empty)
		{
			return;
		}
		TreeListNode parentNode = treeLeft.FindNodeByKeyID(parentGuid);
		ElementTreeListNode groupNode = CreateVirtualGroupNode(GetNewGroupName(parentNode), Guid.NewGuid());
		Guid virtualGuid = Guid.NewGuid();
		tempTreeListNodes.Add(new TempElementTreeListNode(virtualGuid, parentGuid, groupNode, true));
		treeLeft.FocusedNode = treeLeft.FindNodeByKeyID(virtualGuid);
		treeLeft.FocusedColumn = colVirtualTreeName;
		treeLeft.ShowEditor();
	}

	/// <summary>
	/// Wraps a group name in a display node with a fixed image index and no hue tint; the GUID is
	/// only the group's identity.
	/// </summary>
	private ElementTreeListNode CreateVirtualGroupNode(string name, Guid guid)
	{
		return new ElementTreeListNode
		{
			Name = name,
			GUID = guid,
			ImageIndex = 2,
			hue = ColorExtenders.noHue
		};
	}

	/// <summary>
	/// Shared by OK and Cancel. Only OK commits the open cell edit and stores the focused tree's
	/// treeLeft; both buttons carry a DialogResult for the caller.
	/// </summary>
	private void OkButton_Click(object sender, EventArgs e)
	{
		if (sender as SimpleButton == okButton)
		{
			virtualTreeView.PostEditor();
			StoreVirtualTreeNodes(virtualTreeView.FocusedRowHandle);
		}
		Close();
	}

	/// <summary>
	/// Escape is swallowed so it does not reach other handlers. Insert adds a tree, and Delete
	/// removes the focused tree unless its Guid is empty.
	/// </summary>
	private void virtualTreeGridControl_KeyDown(object sender, KeyEventArgs e)
	{
		switch (e.KeyCode)
		{
		case Keys.Escape:
			e.Handled = true;
			break;
		case Keys.Insert:
			AddVirtualTree();
			break;
		case Keys.Delete:
			if (virtualTreeView.GetFocusedRow() is VirtualTree virtualTree && virtualTree.Guid != Guid.Empty)
			{
				RemoveFocusedVirtualTree();
			}
			break;
		}
	}

	private void VirtualTreeEditForm_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Escape)
		{
			e.Handled = true;
		}
	}

	/// <summary>
	/// Only virtual group rows can be edited, so real node names stay read-only.
	/// </summary>
	private void treeLeft_ShowingEditor(object sender, CancelEventArgs e)
	{
		TempElementTreeListNode tempElementTreeListNode = (TempElementTreeListNode)treeLeft.GetDataRecordByNode(treeLeft.FocusedNode);
		if (tempElementTreeListNode != null && !tempElementTreeListNode.IsVirtual)
		{
			e.Cancel = true;
		}
	}

	private void treeLeft_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
	{
		if (treeLeft.FocusedColumn == colVirtualTreeName && string.IsNullOrWhiteSpace(e.Value as string))
		{
			e.Valid = false;
		}
	}

	private void spinEdit_Validating(object sender, CancelEventArgs e)
	{
		if (string.IsNullOrWhiteSpace(((TextEdit)sender).Text))
		{
			e.Cancel = true;
		}
	}

	private void simpleButton1_Click(object sender, EventArgs e)
	{
		if (virtualTreeView.GetFocusedRow() is VirtualTree virtualTree && virtualTree.Guid != Guid.Empty)
		{
			RemoveFocusedVirtualTree();
		}
	}

	private void simpleButton2_Click(object sender, EventArgs e)
	{
		AddVirtualTree();
	}

	/// <summary>
	/// Creates a tree with the next free number and focuses it, which stores the previous tree and
	/// builds treeLeft for the new one, then opens the caption editor. When the shell language is
	/// not "ru", an "en" caption using the translatable prefix is also supplied.
	/// </summary>
	private void AddVirtualTree()
	{
		VirtualTree virtualTree;
		if (shell.TwoLetterLang == "ru")
		{
			virtualTree = new VirtualTree("Virtual tree " + GetNextUnassignedCaptionNumber());
		}
		else
		{
			int number = GetNextUnassignedCaptionNumber();
			SortedDictionary<string, string> captions = new SortedDictionary<string, string>();
			captions.Add("en", str_virtualTree + " " + number);
			virtualTree = new VirtualTree("Virtual tree " + number, captions);
		}
		virtualTrees.Add(virtualTree);
		virtualTreeGridControl.RefreshDataSource();
		virtualTreeView.FocusedRowHandle = virtualTreeView.RowCount - 1;
		virtualTreeView.ShowEditor();
	}

	private void VirtualTreeView_ValidateRow(object sender, ValidateRowEventArgs e)
	{
		if (e.Row is VirtualTree virtualTree && string.IsNullOrWhiteSpace(virtualTree.caption))
		{
			e.Valid = false;
		}
	}

	/// <summary>
	/// Returns the lowest number from 1 whose caption, the prefix, a space and the number, is
	/// unused. With "virtualTree 1" and "virtualTree 2" taken it returns 3; if 1 to 999 are all
	/// taken it returns 1000 without checking it.
	/// </summary>
	private int GetNextUnassignedCaptionNumber()
	{
		int num = 1;
		while (num < 1000)
		{
			string strCaption = str_virtualTree + " " + num;
			if (!virtualTrees.Any((VirtualTree t) => t.caption == strCaption))
			{
				break;
			}
			num++;
		}
		return num;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Both trees share the CompareNodeValues, BeforeDragNode and Tree_KeyDown handlers, but each
	/// has its own drag, drop and draw handlers. treeLeft is keyed by VirtualGUID. Both trees and
	/// the copy and remove buttons start disabled. The grid's focus handler is attached here, which
	/// is why LoadParam detaches it first.
	/// </summary>
	private void InitializeComponent()
	{
		components = new global::System.ComponentModel.Container();
		virtualTreeGridControl = new DevExpress.XtraGrid.GridControl();
		virtualTreeBindingSource = new global::System.Windows.Forms.BindingSource(components);
		virtualTreeView = new DevExpress.XtraGrid.Views.Grid.GridView();
		colItem = new DevExpress.XtraGrid.Columns.GridColumn();
		spinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
		treeGroup = new DevExpress.XtraEditors.GroupControl();
		treeRight = new DevExpress.XtraTreeList.TreeList();
		colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
		colNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
		colIdentifier = new DevExpress.XtraTreeList.Columns.TreeListColumn();
		colSerialNumber = new DevExpress.XtraTreeList.Columns.TreeListColumn();
		virtElementsNameEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
		panelControl1 = new DevExpress.XtraEditors.PanelControl();
		colPlus = new DevExpress.XtraEditors.SimpleButton();
		colMinus = new DevExpress.XtraEditors.SimpleButton();
		deviceTreeGroup = new DevExpress.XtraEditors.GroupControl();
		treeLeft = new DevExpress.XtraTreeList.TreeList();
		colVirtualTreeName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
		colVirtualTreeChildCount = new DevExpress.XtraTreeList.Columns.TreeListColumn();
		colVirtualTreeNameIdentifier = new DevExpress.XtraTreeList.Columns.TreeListColumn();
		treeVirtualColNodeIdentifier = new DevExpress.XtraTreeList.Columns.TreeListColumn();
		panelControl4 = new DevExpress.XtraEditors.PanelControl();
		btnDelete = new DevExpress.XtraEditors.SimpleButton();
		btnAddGroup = new DevExpress.XtraEditors.SimpleButton();
		panelControl3 = new DevExpress.XtraEditors.PanelControl();
		cancelButton = new DevExpress.XtraEditors.SimpleButton();
		okButton = new DevExpress.XtraEditors.SimpleButton();
		layoutCtrl = new DevExpress.XtraLayout.LayoutControl();
		panelControl2 = new DevExpress.XtraEditors.PanelControl();
		simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
		simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
		layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
		deviceTreeControlItem = new DevExpress.XtraLayout.LayoutControlItem();
		treesControlItem = new DevExpress.XtraLayout.LayoutControlItem();
		splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
		virtualTreeControlItem = new DevExpress.XtraLayout.LayoutControlItem();
		tablesControlItem = new DevExpress.XtraLayout.LayoutControlItem();
		buttonControlItem = new DevExpress.XtraLayout.LayoutControlItem();
		layoutCtrlItem = new DevExpress.XtraLayout.LayoutControlItem();
		((global::System.ComponentModel.ISupportInitialize)virtualTreeGridControl).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)virtualTreeBindingSource).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)virtualTreeView).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)spinEdit).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)treeGroup).BeginInit();
		treeGroup.SuspendLayout();
		((global::System.ComponentModel.ISupportInitialize)treeRight).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)virtElementsNameEdit).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
		panelControl1.SuspendLayout();
		((global::System.ComponentModel.ISupportInitialize)deviceTreeGroup).BeginInit();
		deviceTreeGroup.SuspendLayout();
		((global::System.ComponentModel.ISupportInitialize)treeLeft).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)panelControl4).BeginInit();
		panelControl4.SuspendLayout();
		((global::System.ComponentModel.ISupportInitialize)panelControl3).BeginInit();
		panelControl3.SuspendLayout();
		((global::System.ComponentModel.ISupportInitialize)layoutCtrl).BeginInit();
		layoutCtrl.SuspendLayout();
		((global::System.ComponentModel.ISupportInitialize)panelControl2).BeginInit();
		panelControl2.SuspendLayout();
		((global::System.ComponentModel.ISupportInitialize)layoutRoot).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)deviceTreeControlItem).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)treesControlItem).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)splitterItem1).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)virtualTreeControlItem).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)tablesControlItem).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)buttonControlItem).BeginInit();
		((global::System.ComponentModel.ISupportInitialize)layoutCtrlItem).BeginInit();
		base.SuspendLayout();
		virtualTreeGridControl.DataSource = virtualTreeBindingSource;
		virtualTreeGridControl.Location = new global::System.Drawing.Point(7, 7);
		virtualTreeGridControl.MainView = virtualTreeView;
		virtualTreeGridControl.Name = "virtualTreeGridControl";
		virtualTreeGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { spinEdit });
		virtualTreeGridControl.ShowOnlyPredefinedDetails = true;
		virtualTreeGridControl.Size = new global::System.Drawing.Size(570, 120);
		virtualTreeGridControl.TabIndex = 2;
		virtualTreeGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { virtualTreeView });
		virtualTreeGridControl.KeyDown += new global::System.Windows.Forms.KeyEventHandler(virtualTreeGridControl_KeyDown);
		virtualTreeView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { colItem });
		virtualTreeView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
		virtualTreeView.GridControl = virtualTreeGridControl;
		virtualTreeView.Name = "virtualTreeView";
		virtualTreeView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
		virtualTreeView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
		virtualTreeView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
		virtualTreeView.OptionsBehavior.FocusLeaveOnTab = true;
		virtualTreeView.OptionsClipboard.CopyColumnHeaders = DevExpress.Utils.DefaultBoolean.False;
		virtualTreeView.OptionsCustomization.AllowColumnMoving = false;
		virtualTreeView.OptionsCustomization.AllowFilter = false;
		virtualTreeView.OptionsCustomization.AllowGroup = false;
		virtualTreeView.OptionsCustomization.AllowQuickHideColumns = false;
		virtualTreeView.OptionsMenu.EnableColumnMenu = false;
		virtualTreeView.OptionsMenu.EnableFooterMenu = false;
		virtualTreeView.OptionsMenu.EnableGroupPanelMenu = false;
		virtualTreeView.OptionsMenu.ShowAutoFilterRowItem = false;
		virtualTreeView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
		virtualTreeView.OptionsMenu.ShowGroupSortSummaryItems = false;
		virtualTreeView.OptionsNavigation.UseTabKey = false;
		virtualTreeView.OptionsSelection.EnableAppearanceFocusedCell = false;
		virtualTreeView.OptionsView.ShowGroupPanel = false;
		virtualTreeView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
		virtualTreeView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
		virtualTreeView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(treeVirtualColName_FocusedNodeChanged);
		virtualTreeView.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(VirtualTreeView_ValidateRow);
		colItem.AppearanceHeader.Options.UseTextOptions = true;
		colItem.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		colItem.Caption = "Virtual Tree";
		colItem.ColumnEdit = spinEdit;
		colItem.FieldName = "virtualTree";
		colItem.Name = "colItem";
		colItem.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
		colItem.Visible = true;
		colItem.VisibleIndex = 0;
		spinEdit.AutoHeight = false;
		spinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
		});
		spinEdit.Name = "spinEdit";
		spinEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(colItem_ButtonClick);
		spinEdit.Validating += new CancelEventHandler(spinEdit_Validating);
		treeGroup.Controls.Add(treeRight);
		treeGroup.Enabled = false;
		treeGroup.Location = new global::System.Drawing.Point(7, 167);
		treeGroup.Name = "treeGroup";
		treeGroup.Size = new global::System.Drawing.Size(260, 385);
		treeGroup.TabIndex = 3;
		treeGroup.Text = "Elements";
		treeRight.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { colName, colNumber, colIdentifier, colSerialNumber });
		treeRight.Dock = global::System.Windows.Forms.DockStyle.Fill;
		treeRight.Location = new global::System.Drawing.Point(2, 23);
		treeRight.Name = "treeRight";
		treeRight.OptionsBehavior.AllowExpandOnDblClick = false;
		treeRight.OptionsBehavior.Editable = false;
		treeRight.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
		treeRight.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Standard;
		treeRight.OptionsMenu.EnableColumnMenu = false;
		treeRight.OptionsMenu.EnableFooterMenu = false;
		treeRight.OptionsSelection.EnableAppearanceFocusedCell = false;
		treeRight.OptionsSelection.MultiSelect = true;
		treeRight.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
		treeRight.OptionsView.ShowHorzLines = false;
		treeRight.OptionsView.ShowIndentAsRowStyle = true;
		treeRight.OptionsView.ShowIndicator = false;
		treeRight.OptionsView.ShowVertLines = false;
		treeRight.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { virtElementsNameEdit });
		treeRight.Size = new global::System.Drawing.Size(256, 360);
		treeRight.TabIndex = 0;
		treeRight.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(CompareNodeValues);
		treeRight.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(BeforeDragNode);
		treeRight.CustomDrawNodeImages += new DevExpress.XtraTreeList.CustomDrawNodeImagesEventHandler(treeRight_CustomDrawNodeImages);
		treeRight.DragDrop += new global::System.Windows.Forms.DragEventHandler(treeRight_DragDrop);
		treeRight.DragOver += new global::System.Windows.Forms.DragEventHandler(treeVirtualColNodeIdentifier_DragOver);
		treeRight.DoubleClick += new global::System.EventHandler(treeVirtualColNodeIdentifier_DoubleClick);
		treeRight.KeyDown += new global::System.Windows.Forms.KeyEventHandler(Tree_KeyDown);
		colName.AppearanceHeader.Options.UseTextOptions = true;
		colName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		colName.Caption = "Folder";
		colName.FieldName = "Folder";
		colName.Name = "colName";
		colName.OptionsColumn.AllowMove = false;
		colName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
		colName.SortOrder = global::System.Windows.Forms.SortOrder.Ascending;
		colName.Visible = true;
		colName.VisibleIndex = 0;
		colNumber.AppearanceHeader.Options.UseTextOptions = true;
		colNumber.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		colNumber.Caption = "Number";
		colNumber.FieldName = "childcount";
		colNumber.Name = "colNumber";
		colNumber.OptionsColumn.AllowMove = false;
		colNumber.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
		colNumber.Visible = true;
		colNumber.VisibleIndex = 1;
		colIdentifier.AppearanceHeader.Options.UseTextOptions = true;
		colIdentifier.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		colIdentifier.Caption = "Identifier";
		colIdentifier.FieldName = "Identifier";
		colIdentifier.Name = "colIdentifier";
		colIdentifier.OptionsColumn.AllowMove = false;
		colIdentifier.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
		colIdentifier.Visible = true;
		colIdentifier.VisibleIndex = 2;
		colSerialNumber.AppearanceHeader.Options.UseTextOptions = true;
		colSerialNumber.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		colSerialNumber.Caption = "Serial No";
		colSerialNumber.FieldName = "SerialNo";
		colSerialNumber.Name = "colSerialNumber";
		colSerialNumber.OptionsColumn.AllowMove = false;
		colSerialNumber.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
		colSerialNumber.Visible = true;
		colSerialNumber.VisibleIndex = 3;
		virtElementsNameEdit.AutoHeight = false;
		virtElementsNameEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]
		{
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.DropDown),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
		});
		virtElementsNameEdit.Name = "emptyTextEditWithMagnifyingGlassEdit";
		virtElementsNameEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
		panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		panelControl1.Controls.Add(colPlus);
		panelControl1.Controls.Add(colMinus);
		panelControl1.Location = new global::System.Drawing.Point(281, 167);
		panelControl1.Name = "panelControl1";
		panelControl1.Size = new global::System.Drawing.Size(46, 385);
		panelControl1.TabIndex = 8;
		colPlus.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
		colPlus.Enabled = false;
		colPlus.Location = new global::System.Drawing.Point(8, 159);
		colPlus.Name = "colPlus";
		colPlus.Size = new global::System.Drawing.Size(35, 23);
		colPlus.TabIndex = 1;
		colPlus.Text = "<<";
		colPlus.ToolTip = "<-- Copia nodo nell'Elemento Virtuale";
		colPlus.Click += new global::System.EventHandler(colPlus_Click);
		colMinus.Anchor = global::System.Windows.Forms.AnchorStyles.Left;
		colMinus.Enabled = false;
		colMinus.Location = new global::System.Drawing.Point(8, 188);
		colMinus.Name = "colMinus";
		colMinus.Size = new global::System.Drawing.Size(35, 23);
		colMinus.TabIndex = 0;
		colMinus.Text = "X";
		colMinus.ToolTip = "Rimuovi nodo dall'Elemento Virtuale";
		colMinus.Click += new global::System.EventHandler(colMinus_Click);
		deviceTreeGroup.Controls.Add(treeLeft);
		deviceTreeGroup.Controls.Add(panelControl4);
		deviceTreeGroup.Enabled = false;
		deviceTreeGroup.Location = new global::System.Drawing.Point(331, 167);
		deviceTreeGroup.Name = "deviceTreeGroup";
		deviceTreeGroup.Size = new global::System.Drawing.Size(246, 385);
		deviceTreeGroup.TabIndex = 9;
		deviceTreeGroup.Text = "Virtual Tree";
		treeLeft.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { colVirtualTreeName, colVirtualTreeChildCount, colVirtualTreeNameIdentifier, treeVirtualColNodeIdentifier });
		treeLeft.Dock = global::System.Windows.Forms.DockStyle.Fill;
		treeLeft.KeyFieldName = "VirtualGUID";
		treeLeft.Location = new global::System.Drawing.Point(2, 23);
		treeLeft.Name = "treeLeft";
		treeLeft.OptionsBehavior.AllowExpandOnDblClick = false;
		treeLeft.OptionsBehavior.AutoChangeParent = false;
		treeLeft.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
		treeLeft.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
		treeLeft.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Standard;
		treeLeft.OptionsMenu.EnableColumnMenu = false;
		treeLeft.OptionsMenu.EnableFooterMenu = false;
		treeLeft.OptionsSelection.EnableAppearanceFocusedCell = false;
		treeLeft.OptionsSelection.MultiSelect = true;
		treeLeft.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFocus;
		treeLeft.OptionsView.ShowHorzLines = false;
		treeLeft.OptionsView.ShowIndentAsRowStyle = true;
		treeLeft.OptionsView.ShowIndicator = false;
		treeLeft.OptionsView.ShowVertLines = false;
		treeLeft.ParentFieldName = "ParentID";
		treeLeft.Size = new global::System.Drawing.Size(242, 326);
		treeLeft.TabIndex = 1;
		treeLeft.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(CompareNodeValues);
		treeLeft.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(BeforeDragNode);
		treeLeft.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(treeLeft_ValidatingEditor);
		treeLeft.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(treeVirtualColNodeIdentifier_CustomDrawNodeCell);
		treeLeft.CustomDrawNodeImages += new DevExpress.XtraTreeList.CustomDrawNodeImagesEventHandler(treeLeft_CustomDrawNodeImages);
		treeLeft.ShowingEditor += new CancelEventHandler(treeLeft_ShowingEditor);
		treeLeft.DragDrop += new global::System.Windows.Forms.DragEventHandler(DragAndDrop_DragDrop);
		treeLeft.DragOver += new global::System.Windows.Forms.DragEventHandler(treeLeft_DragOver);
		treeLeft.KeyDown += new global::System.Windows.Forms.KeyEventHandler(Tree_KeyDown);
		colVirtualTreeName.AppearanceHeader.Options.UseTextOptions = true;
		colVirtualTreeName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		colVirtualTreeName.Caption = "Folder";
		colVirtualTreeName.FieldName = "Folder";
		colVirtualTreeName.Name = "colVirtualTreeName";
		colVirtualTreeName.OptionsColumn.AllowMove = false;
		colVirtualTreeName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
		colVirtualTreeName.SortOrder = global::System.Windows.Forms.SortOrder.Ascending;
		colVirtualTreeName.Visible = true;
		colVirtualTreeName.VisibleIndex = 0;
		colVirtualTreeChildCount.AppearanceHeader.Options.UseTextOptions = true;
		colVirtualTreeChildCount.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		colVirtualTreeChildCount.Caption = "Number";
		colVirtualTreeChildCount.FieldName = "childcount";
		colVirtualTreeChildCount.Name = "colVirtualTreeChildCount";
		colVirtualTreeChildCount.OptionsColumn.AllowEdit = false;
		colVirtualTreeChildCount.OptionsColumn.AllowMove = false;
		colVirtualTreeChildCount.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
		colVirtualTreeChildCount.Visible = true;
		colVirtualTreeChildCount.VisibleIndex = 1;
		colVirtualTreeNameIdentifier.AppearanceHeader.Options.UseTextOptions = true;
		colVirtualTreeNameIdentifier.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		colVirtualTreeNameIdentifier.Caption = "Identifier";
		colVirtualTreeNameIdentifier.FieldName = "Identifier";
		colVirtualTreeNameIdentifier.Name = "colVirtualTreeNameIdentifier";
		colVirtualTreeNameIdentifier.OptionsColumn.AllowEdit = false;
		colVirtualTreeNameIdentifier.OptionsColumn.AllowMove = false;
		colVirtualTreeNameIdentifier.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
		colVirtualTreeNameIdentifier.Visible = true;
		colVirtualTreeNameIdentifier.VisibleIndex = 2;
		treeVirtualColNodeIdentifier.AppearanceHeader.Options.UseTextOptions = true;
		treeVirtualColNodeIdentifier.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
		treeVirtualColNodeIdentifier.Caption = "Serial No";
		treeVirtualColNodeIdentifier.FieldName = "SerialNo";
		treeVirtualColNodeIdentifier.Name = "treeVirtualColNodeIdentifier";
		treeVirtualColNodeIdentifier.OptionsColumn.AllowEdit = false;
		treeVirtualColNodeIdentifier.OptionsColumn.AllowMove = false;
		treeVirtualColNodeIdentifier.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
		treeVirtualColNodeIdentifier.Visible = true;
		treeVirtualColNodeIdentifier.VisibleIndex = 3;
		panelControl4.Controls.Add(btnDelete);
		panelControl4.Controls.Add(btnAddGroup);
		panelControl4.Dock = global::System.Windows.Forms.DockStyle.Bottom;
		panelControl4.Location = new global::System.Drawing.Point(2, 349);
		panelControl4.Name = "panelControl4";
		panelControl4.Size = new global::System.Drawing.Size(242, 34);
		panelControl4.TabIndex = 4;
		btnDelete.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
		btnDelete.Location = new global::System.Drawing.Point(162, 6);
		btnDelete.Name = "btnDelete";
		btnDelete.Size = new global::System.Drawing.Size(75, 23);
		btnDelete.TabIndex = 3;
		btnDelete.Text = "Elimina";
		btnDelete.Click += new global::System.EventHandler(btnDelete_Click);
		btnAddGroup.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
		btnAddGroup.Location = new global::System.Drawing.Point(42, 6);
		btnAddGroup.Name = "btnAddGroup";
		btnAddGroup.Size = new global::System.Drawing.Size(114, 23);
		btnAddGroup.TabIndex = 2;
		btnAddGroup.Text = "Aggiungi gruppo";
		btnAddGroup.Click += new global::System.EventHandler(btnAddGroup_Click);
		panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		panelControl3.Controls.Add(cancelButton);
		panelControl3.Controls.Add(okButton);
		panelControl3.Location = new global::System.Drawing.Point(7, 556);
		panelControl3.Name = "panelControl3";
		panelControl3.Size = new global::System.Drawing.Size(570, 32);
		panelControl3.TabIndex = 10;
		cancelButton.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
		cancelButton.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
		cancelButton.Location = new global::System.Drawing.Point(487, 4);
		cancelButton.Name = "cancelButton";
		cancelButton.Size = new global::System.Drawing.Size(75, 23);
		cancelButton.TabIndex = 1;
		cancelButton.Text = "Cancella";
		cancelButton.Click += new global::System.EventHandler(OkButton_Click);
		okButton.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
		okButton.DialogResult = global::System.Windows.Forms.DialogResult.OK;
		okButton.Location = new global::System.Drawing.Point(402, 4);
		okButton.Name = "okButton";
		okButton.Size = new global::System.Drawing.Size(75, 23);
		okButton.TabIndex = 0;
		okButton.Text = "OK";
		okButton.Click += new global::System.EventHandler(OkButton_Click);
		layoutCtrl.AllowCustomization = false;
		layoutCtrl.Controls.Add(panelControl2);
		layoutCtrl.Controls.Add(panelControl3);
		layoutCtrl.Controls.Add(deviceTreeGroup);
		layoutCtrl.Controls.Add(panelControl1);
		layoutCtrl.Controls.Add(treeGroup);
		layoutCtrl.Controls.Add(virtualTreeGridControl);
		layoutCtrl.Dock = global::System.Windows.Forms.DockStyle.Fill;
		layoutCtrl.Location = new global::System.Drawing.Point(0, 0);
		layoutCtrl.Name = "layoutCtrl";
		layoutCtrl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new global::System.Drawing.Rectangle(829, 167, 906, 837);
		layoutCtrl.Root = layoutRoot;
		layoutCtrl.Size = new global::System.Drawing.Size(584, 595);
		layoutCtrl.TabIndex = 11;
		layoutCtrl.Text = "layoutCtrl";
		panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
		panelControl2.Controls.Add(simpleButton1);
		panelControl2.Controls.Add(simpleButton2);
		panelControl2.Location = new global::System.Drawing.Point(7, 131);
		panelControl2.Name = "panelControl2";
		panelControl2.Size = new global::System.Drawing.Size(570, 32);
		panelControl2.TabIndex = 11;
		simpleButton1.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
		simpleButton1.Location = new global::System.Drawing.Point(487, 4);
		simpleButton1.Name = "simpleButton1";
		simpleButton1.Size = new global::System.Drawing.Size(75, 23);
		simpleButton1.TabIndex = 1;
		simpleButton1.Text = "Elimina";
		simpleButton1.Click += new global::System.EventHandler(simpleButton1_Click);
		simpleButton2.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
		simpleButton2.Location = new global::System.Drawing.Point(402, 4);
		simpleButton2.Name = "simpleButton2";
		simpleButton2.Size = new global::System.Drawing.Size(75, 23);
		simpleButton2.TabIndex = 0;
		simpleButton2.Text = "Aggiungi";
		simpleButton2.Click += new global::System.EventHandler(simpleButton2_Click);
		layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
		layoutRoot.GroupBordersVisible = false;
		layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { deviceTreeControlItem, treesControlItem, splitterItem1, virtualTreeControlItem, tablesControlItem, buttonControlItem, layoutCtrlItem });
		layoutRoot.Name = "Root";
		layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
		layoutRoot.Size = new global::System.Drawing.Size(584, 595);
		layoutRoot.TextVisible = false;
		deviceTreeControlItem.Control = panelControl1;
		deviceTreeControlItem.Location = new global::System.Drawing.Point(274, 160);
		deviceTreeControlItem.MaxSize = new global::System.Drawing.Size(50, 0);
		deviceTreeControlItem.MinSize = new global::System.Drawing.Size(50, 5);
		deviceTreeControlItem.Name = "deviceTreeControlItem";
		deviceTreeControlItem.Size = new global::System.Drawing.Size(50, 389);
		deviceTreeControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
		deviceTreeControlItem.Text = "deviceTreeControlItem";
		deviceTreeControlItem.TextSize = new global::System.Drawing.Size(0, 0);
		deviceTreeControlItem.TextVisible = false;
		treesControlItem.Control = panelControl3;
		treesControlItem.Location = new global::System.Drawing.Point(0, 549);
		treesControlItem.MaxSize = new global::System.Drawing.Size(0, 36);
		treesControlItem.MinSize = new global::System.Drawing.Size(5, 36);
		treesControlItem.Name = "treesControlItem";
		treesControlItem.Size = new global::System.Drawing.Size(574, 36);
		treesControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
		treesControlItem.Text = "treesControlItem";
		treesControlItem.TextSize = new global::System.Drawing.Size(0, 0);
		treesControlItem.TextVisible = false;
		splitterItem1.AllowHotTrack = true;
		splitterItem1.Location = new global::System.Drawing.Point(264, 160);
		splitterItem1.Name = "splitterItem1";
		splitterItem1.Size = new global::System.Drawing.Size(10, 389);
		virtualTreeControlItem.Control = treeGroup;
		virtualTreeControlItem.Location = new global::System.Drawing.Point(0, 160);
		virtualTreeControlItem.Name = "virtualTreeControlItem";
		virtualTreeControlItem.Size = new global::System.Drawing.Size(264, 389);
		virtualTreeControlItem.Text = "virtualTreeControlItem";
		virtualTreeControlItem.TextSize = new global::System.Drawing.Size(0, 0);
		virtualTreeControlItem.TextVisible = false;
		tablesControlItem.Control = virtualTreeGridControl;
		tablesControlItem.Location = new global::System.Drawing.Point(0, 0);
		tablesControlItem.MaxSize = new global::System.Drawing.Size(0, 194);
		tablesControlItem.MinSize = new global::System.Drawing.Size(1, 24);
		tablesControlItem.Name = "tablesControlItem";
		tablesControlItem.Size = new global::System.Drawing.Size(574, 124);
		tablesControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
		tablesControlItem.Text = "tablesControlItem";
		tablesControlItem.TextSize = new global::System.Drawing.Size(0, 0);
		tablesControlItem.TextVisible = false;
		buttonControlItem.Control = deviceTreeGroup;
		buttonControlItem.Location = new global::System.Drawing.Point(324, 160);
		buttonControlItem.Name = "buttonControlItem";
		buttonControlItem.Size = new global::System.Drawing.Size(250, 389);
		buttonControlItem.Text = "buttonControlItem";
		buttonControlItem.TextSize = new global::System.Drawing.Size(0, 0);
		buttonControlItem.TextVisible = false;
		layoutCtrlItem.Control = panelControl2;
		layoutCtrlItem.Location = new global::System.Drawing.Point(0, 124);
		layoutCtrlItem.MaxSize = new global::System.Drawing.Size(0, 36);
		layoutCtrlItem.MinSize = new global::System.Drawing.Size(1, 36);
		layoutCtrlItem.Name = "layoutCtrlItem";
		layoutCtrlItem.Size = new global::System.Drawing.Size(574, 36);
		layoutCtrlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
		layoutCtrlItem.Text = "gridItem";
		layoutCtrlItem.TextSize = new global::System.Drawing.Size(0, 0);
		layoutCtrlItem.TextVisible = false;
		base.AutoScaleDimensions = new global::System.Drawing.SizeF(96f, 96f);
		base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Dpi;
		base.ClientSize = new global::System.Drawing.Size(584, 595);
		base.ControlBox = false;
		base.Controls.Add(layoutCtrl);
		MinimumSize = new global::System.Drawing.Size(586, 500);
		base.Name = "VirtualTreeEditForm";
		base.ShowInTaskbar = false;
		base.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
		Text = "Virtual Trees";
		base.Load += new global::System.EventHandler(VirtualTreeEditForm_Load);
		base.KeyDown += new global::System.Windows.Forms.KeyEventHandler(VirtualTreeEditForm_KeyDown);
		((global::System.ComponentModel.ISupportInitialize)virtualTreeGridControl).EndInit();
		((global::System.ComponentModel.ISupportInitialize)virtualTreeBindingSource).EndInit();
		((global::System.ComponentModel.ISupportInitialize)virtualTreeView).EndInit();
		((global::System.ComponentModel.ISupportInitialize)spinEdit).EndInit();
		((global::System.ComponentModel.ISupportInitialize)treeGroup).EndInit();
		treeGroup.ResumeLayout(false);
		((global::System.ComponentModel.ISupportInitialize)treeRight).EndInit();
		((global::System.ComponentModel.ISupportInitialize)virtElementsNameEdit).EndInit();
		((global::System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
		panelControl1.ResumeLayout(false);
		((global::System.ComponentModel.ISupportInitialize)deviceTreeGroup).EndInit();
		deviceTreeGroup.ResumeLayout(false);
		((global::System.ComponentModel.ISupportInitialize)treeLeft).EndInit();
		((global::System.ComponentModel.ISupportInitialize)panelControl4).EndInit();
		panelControl4.ResumeLayout(false);
		((global::System.ComponentModel.ISupportInitialize)panelControl3).EndInit();
		panelControl3.ResumeLayout(false);
		((global::System.ComponentModel.ISupportInitialize)layoutCtrl).EndInit();
		layoutCtrl.ResumeLayout(false);
		((global::System.ComponentModel.ISupportInitialize)panelControl2).EndInit();
		panelControl2.ResumeLayout(false);
		((global::System.ComponentModel.ISupportInitialize)layoutRoot).EndInit();
		((global::System.ComponentModel.ISupportInitialize)deviceTreeControlItem).EndInit();
		((global::System.ComponentModel.ISupportInitialize)treesControlItem).EndInit();
		((global::System.ComponentModel.ISupportInitialize)splitterItem1).EndInit();
		((global::System.ComponentModel.ISupportInitialize)virtualTreeControlItem).EndInit();
		((global::System.ComponentModel.ISupportInitialize)tablesControlItem).EndInit();
		((global::System.ComponentModel.ISupportInitialize)buttonControlItem).EndInit();
		((global::System.ComponentModel.ISupportInitialize)layoutCtrlItem).EndInit();
		base.ResumeLayout(false);
	}
}
