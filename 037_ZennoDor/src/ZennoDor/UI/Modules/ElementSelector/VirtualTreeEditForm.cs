/*
 * Edits a set of named virtual trees in a modal DevExpress form: the grid lists the trees, the
 * left tree list shows the available elements and the right tree list shows what the focused tree
 * contains. LoadParam must run before the form is shown, because it clones the trees, builds the
 * element lookups and picks the tree whose row is focused in Load. Content rows are flat
 * TempElementTreeListNode records linked by VirtualGUID and VirtualParentGUID. Elements are copied
 * right by button, double click, the Right key or drag, and removed by the mirror actions. Groups
 * are added by button or Insert. OK flattens the right tree back into the focused VirtualTree
 * inside the cloned VirtualTrees list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI.Extenders;
using ZennoDor.Classes.GlobalSettings;
using ZennoDor.Extenders;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.DeviceDataHandler;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor.UI.Modules.ElementSelector {
    public partial class VirtualTreeEditForm : XtraForm
    {
        /// <summary>
        /// Localized prefix for new tree captions, used as "prefix N" by ElementNewNumber,
        /// OnGridButtonClicked and RefreshConfig.
        /// </summary>
        [Translatable]
        public string str_virtualTree = "";
        /// <summary>
        /// Set only by the constructor. It decides which columns stay visible and which elements
        /// and images are fetched from the shell provider.
        /// </summary>
        private ElementType elementType;
        /// <summary>
        /// Source of the element list, names, serial numbers, images and the UI language. The
        /// parameterless constructor leaves it null, so LoadParam needs the two-argument
        /// constructor.
        /// </summary>
        private IZennoDor shellProvider;
        /// <summary>
        /// The tree list a drag started from. The drop handlers compare it by reference to choose
        /// between copy, move and remove, and currTreeList_DragDrop clears it after each drop.
        /// </summary>
        private TreeList dragSourceTree;
        /// <summary>
        /// Deep copy of the caller's list made in LoadParam and bound to the grid. All edits land
        /// here, never in the list passed in.
        /// </summary>
        internal List<VirtualTree> VirtualTrees;
        /// <summary>
        /// Tree whose row is focused when the form loads. SaveTree also reads its Guid to decide
        /// whether to write anything.
        /// </summary>
        private VirtualTree selectedTree;
        /// <summary>
        /// Content rows of the right tree list, one per node, keyed by VirtualGUID. The duplicate
        /// checks and the lookups for virtual parents search this list.
        /// </summary>
        private BindingList<TempElementTreeListNode> newTreeNode = new BindingList<TempElementTreeListNode>();
        /// <summary>
        /// Element info by element GUID. LoadTreeListSource uses it to tell known elements from
        /// virtual groups and to expand their children.
        /// </summary>
        private Dictionary<Guid, GroupOrElementInfo> elementNodeInfo;
        /// <summary>
        /// The display node for each element GUID, so that content rows share the left tree's node
        /// objects (names, numbers, hue, image index).
        /// </summary>
        private Dictionary<Guid, ElementTreeListNode> dictionaryElementNode;
        /// <summary>
        /// Nodes shown in the left tree list. LoadTreeListSource takes the fallback root name from
        /// the first entry with ParentID 0.
        /// </summary>
        private List<ElementTreeListNode> listElementNodes;
        
        /// <summary>
        /// One ImageAttributes shared by both image-drawing handlers. Its colour matrix is reset
        /// from the node's hue right before each tinted draw, so a draw never reuses the last
        /// node's tint.
        /// </summary>
        private readonly System.Drawing.Imaging.ImageAttributes iaOwnerGray = new System.Drawing.Imaging.ImageAttributes();

        /// <summary>
        /// One comparer per sortable column, in the same order as the columns' visible indexes:
        /// name (numeric-aware), number and identifier (case-insensitive text), then serial number,
        /// where a null SerialNo sorts before any value.
        /// </summary>
        public readonly NodeComparer[] CompareNodes = new NodeComparer[]
        {
            (node1, node2) => StringExtenders.NumCompare(node1.Name, node2.Name),
            (node1, node2) => String.Compare(Convert.ToString(node1.Number), Convert.ToString(node2.Number), true),
            (node1, node2) => String.Compare(Convert.ToString(node1.Identifier), Convert.ToString(node2.Identifier), true),
            (node1, node2) => Nullable.Compare<Int32>(node1.SerialNo, node2.SerialNo)
        };

        /// <summary>
        /// Leaves elementType at its default value and shellProvider null.
        /// </summary>
        public VirtualTreeEditForm() {
            this.InitializeComponent();
        }
        /// <summary>
        /// Stores the element kind and provider, then hides the columns that do not apply to that
        /// kind in either tree list.
        /// </summary>
        public VirtualTreeEditForm(ElementType elementType, IZennoDor shellProvider) {
            this.InitializeComponent();

            this.elementType = elementType;
            this.shellProvider = shellProvider;

            // Group keeps number and serial and hides the identifier columns. Modification,
            // Channel and TransmittedMessage keep only name and identifier. Every other kind shows
            // the name column alone.
            switch (this.elementType) {
                case ElementType.Group:
                    this.columnElementLevel.Visible = false;
                    this.columnElementIdentifier.Visible = false;
                    break;

                case ElementType.Modification:
                case ElementType.Channel:
                case ElementType.TransmittedMessage:
                    this.columnElementType.Visible = false;
                    this.columnElementNumberOrType.Visible = false;
                    this.columnContentLevel.Visible = false;
                    this.columnSerialNo.Visible = false;
                    break;

                default:
                    this.columnElementLevel.Visible = false;
                    this.columnElementIdentifier.Visible = false;
                    this.columnElementType.Visible = false;
                    this.columnElementNumberOrType.Visible = false;
                    this.columnContentLevel.Visible = false;
                    this.columnSerialNo.Visible = false;
                    break;
            }
        }
        /// <summary>
        /// Prepares all data for editing. It must be called before the form is shown and after the
        /// two-argument constructor.
        /// </summary>
        public void LoadParam(List<VirtualTree> listVirtualTree, Guid currentTreeGuid) {
            Guid currentCfgGuid = currentTreeGuid;

            // Detached while the grid is rebound, so the focus changes caused by binding do not
            // run gridView_FocusedRowChanged. Load attaches it again.
            this.gridView.FocusedRowChanged -= this.gridView_FocusedRowChanged;

            // Starts from an empty content list, so rows left from an earlier call are never shown
            // again.
            this.newTreeNode = new BindingList<TempElementTreeListNode>();

            // Works on a clone, so closing with Cancel leaves the caller's list unchanged.
            this.VirtualTrees = GlobalSettingsExtenders.CloneObject(listVirtualTree);
            this.bindingSource.DataSource = this.VirtualTrees;

            // Fetches every element of this kind, starting from the root (Guid.Empty).
            GroupOrElementInfo[] groupOrElementInfo = shellProvider.GetElementNodes(this.elementType, Guid.Empty, true);
            this.elementNodeInfo = groupOrElementInfo.ToDictionary(e => e.GUID, e => e);
            // Running counter passed by reference to the list builder.
            Int32 nodeCounter = 1;
            this.listElementNodes = ElementTreeListNodeExtenders.CreateList(groupOrElementInfo, false, false, ref nodeCounter, null, null, null, null, null, true, null);
            this.dictionaryElementNode = this.listElementNodes.ToDictionary(x => x.GUID, x => x);

            this.treeList.DataSource = this.listElementNodes;
            this.currTreeList.DataSource = null;

            // First needs a tree with currentTreeGuid in the list. If no tree matches, it throws
            // before selectedTree is set.
            VirtualTree treeOnEdit = this.VirtualTrees.First(x => x.Guid == currentCfgGuid);

            if (treeOnEdit != null)
            {
                this.selectedTree = treeOnEdit;
            }

            // Names, numbers and image indexes are filled into the shared nodes before the left
            // tree list is refreshed.
            this.LoadControlImageList(this.listElementNodes);

            this.treeList.RefreshDataSource();
            // Only the top level stays expanded at first.
            this.treeList.ExpandToLevel(0);
        }
        /// <summary>
        /// Focuses the grid row of the tree chosen in LoadParam, then attaches the focus handler
        /// and loads the content tree.
        /// </summary>
        private void VirtualTreeEditForm_Load(object sender, EventArgs e) {
            if (this.selectedTree != null)
            {
                // Forces the grid to build its rows now, so that the row handle used below exists
                // before the form is first painted.
                this.gridControl.ForceInitialize();

                this.gridView.ClearSelection();

                // Uses the list index as the row handle, which holds only while the grid stays
                // unsorted and unfiltered; with no such setting at load, index 2 is handle 2.
                int tempInd = this.VirtualTrees.IndexOf(this.selectedTree);

                this.gridView.SelectRow(tempInd);

                this.gridView.FocusedRowHandle = tempInd;
            }

            // Attached only after the initial focus is set, so focusing the first row does not
            // count as a change of tree.
            this.gridView.FocusedRowChanged += this.gridView_FocusedRowChanged;

            this.LoadTreeListSource(-1);
        }
        /// <summary>
        /// Builds the 16×16 image list used by both tree lists and fills in the display data of the
        /// given nodes.
        /// </summary>
        private void LoadControlImageList(List<ElementTreeListNode> nodes) {
            GetModuleSettings getModuleSettings = this.shellProvider.GetMySettings;

            GetImageProps getImageProps = this.shellProvider.GetImageProps;
            GetElementProps getElementProps = this.shellProvider.PropertiesRegistry.GetProps;
            GetSerialNo getSerialNo = this.shellProvider.GetSerialNumber;
            GetElementNodeInfo getElementNodeInfo = this.shellProvider.GetElementNodeInfo;

            // Takes the module's second image collection and copies it, so resizing it to 16×16
            // leaves the shared settings untouched.
            GarraTix.Extenders.ImageCollection imageCollection = AppBootstrap.Settings.GetModuleImages(this.elementType)[1];
            imageCollection = OtherExtenders.createCopy(imageCollection);
            imageCollection.ImageSize = new Size(16, 16);

            // Each tree list gets its own DevExpress collection built from the same copy. The draw
            // handlers read images back by index and by name.
            this.treeList.SelectImageList = GraphicsExtenders.ToDEImageCollection(imageCollection);

            this.currTreeList.SelectImageList = GraphicsExtenders.ToDEImageCollection(imageCollection);

            // Names and numbers are set first, then image indexes, both on the node objects that
            // content rows also point to.
            ElementTreeListNodeExtenders.SetNamesAndNumbers(nodes, this.elementType, getModuleSettings, getElementProps, getSerialNo, getElementNodeInfo);
            ElementTreeListNodeExtenders.SetImageIndexes(nodes, this.elementType, getImageProps, imageCollection);
        }
        /// <summary>
        /// Turns the stored items of one tree into content rows. Known elements are expanded into
        /// their full subtree, named groups become virtual rows, and anything else is dropped.
        /// </summary>
        private BindingList<TempElementTreeListNode> LoadTreeListSource(VirtualTree virtualTree)
        {
            BindingList<TempElementTreeListNode> nodesList = new BindingList<TempElementTreeListNode>();

            foreach (VirtualTreeItem item in virtualTree.elementsListNode)
            {
                // An item whose element GUID is known becomes a real row that keeps its stored
                // VirtualID and VirtualParentID.
                Boolean isExists = this.elementNodeInfo.ContainsKey(item.GUID);

                if (isExists)
                {
                    nodesList.Add(new TempElementTreeListNode(item.VirtualID, item.VirtualParentID, this.dictionaryElementNode[item.GUID], false));

                    // The element's children are not stored with the tree; they are rebuilt here
                    // from the current element info, under fresh virtual IDs.
                    this.AddTreeTableNode(nodesList, this.elementNodeInfo[item.GUID], item.VirtualID);
                    continue;
                }

                // An unknown GUID without a group name is dropped, which covers elements that no
                // longer exist.
                if (String.IsNullOrWhiteSpace(item.VirtualGroupName))
                {
                    continue;
                }

                nodesList.Add(new TempElementTreeListNode(item.VirtualID, item.VirtualParentID, this.GetVirtualTreeList(item.VirtualGroupName, item.GUID), true));
            }

            // An empty tree still gets one virtual root group, with parent Guid.Empty, named after
            // the first top-level element. Items can then be added under it.
            if (nodesList.Count == 0)
            {
                nodesList.Add(new TempElementTreeListNode(Guid.NewGuid(), Guid.Empty, this.GetVirtualTreeList(this.listElementNodes.First(x => x.ParentID == 0).Name, Guid.NewGuid()), true));
            }

            return nodesList;
        }
        /// <summary>
        /// Adds a content row for each child of info under virtualId, recursing into children of
        /// Group type. Every child GUID must exist in dictionaryElementNode, or the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        private void AddTreeTableNode(IList<TempElementTreeListNode> source, GroupOrElementInfo info, Guid virtualId) {
            Guid childVirtualID;

            if (info.Children == null)
            {
                return;
            }

            foreach (GroupOrElementInfo childElement in info.Children)
            {
                // Each generated child gets a new VirtualGUID, so the same element can appear
                // under several parents without a key clash.
                childVirtualID = Guid.NewGuid();

                source.Add(new TempElementTreeListNode(childVirtualID, virtualId, this.dictionaryElementNode[childElement.GUID], false));

                // Only groups are walked further; a plain node's own children are not added.
                if (childElement.Type != GroupNodeType.Group)
                {
                    continue;
                }

                this.AddTreeTableNode(source, childElement, childVirtualID);
            }
        }
        /// <summary>
        /// Draws images for the left tree list, whose records are ElementTreeListNode. Plain nodes
        /// get their image tinted by hue; groups get "vtree.png" with the tinted image overlaid
        /// smaller.
        /// </summary>
        private void OnCustomDrawTreeImage(Object sender, CustomDrawNodeImagesEventArgs e) {
            TreeList treeList = (TreeList)sender;

            ElementTreeListNode node = treeList.GetDataRecordByNode(e.Node) as ElementTreeListNode;

            // Virtual or unknown records keep the tree list's default image drawing.
            if (node == null || node.Type == GroupNodeType.Virtual)
            {
                return;
            }

            // Marked handled before the image checks, so if an image is missing the default image
            // is suppressed and nothing is drawn for that node.
            e.Handled = true;

            DevExpress.Utils.ImageCollection imageCollection = (DevExpress.Utils.ImageCollection)treeList.SelectImageList;

            if (imageCollection == null)
            {
                return;
            }

            // A negative SelectImageIndex means the node has no image.
            Image selectimage = e.SelectImageIndex >= 0 ? imageCollection.Images[e.SelectImageIndex] : null;
            Image image;

            switch (node.Type)
            {
                case GroupNodeType.Node:
                    if (selectimage == null)
                    {
                        return;
                    }

                    // Locks the Image object while drawing, so no other lock holder on the same
                    // image draws at once.
                    lock (selectimage)
                    {
                        iaOwnerGray.SetColorMatrix(ColorExtenders.getColorMatrix(node.hue));
                        e.Graphics.DrawImage(selectimage, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, 16, 16), 0, 0, selectimage.Width, selectimage.Height, GraphicsUnit.Pixel, iaOwnerGray);
                    }
                    break;

                // Group icon: "vtree.png" fills the 16×16 cell and the node's own image sits on
                // top, inset.
                case GroupNodeType.Group:
                    image = imageCollection.Images["vtree.png"];

                    if (image == null)
                    {
                        return;
                    }

                    lock (image)
                    {
                        e.Graphics.DrawImage(image, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, 16, 16), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);

                        if (selectimage != null)
                        {
                            lock (selectimage)
                            {
                                // With scale 0.5 the overlay is inset 1.5 and 2.5 pixels and sized
                                // 16-3=13. For X=10, Y=20 the casts truncate this to the rectangle
                                // (11, 22, 13, 13).
                                float scale = 0.5f;

                                iaOwnerGray.SetColorMatrix(ColorExtenders.getColorMatrix(node.hue));

                                e.Graphics.DrawImage(selectimage,
                                               new Rectangle(
                                                (int)(e.SelectImageLocation.X + (3 * scale)),
                                                (int)(e.SelectImageLocation.Y + (5 * scale)),
                                                (int)(16 - (6 * scale)),
                                                (int)(16 - (6 * scale))),
                                               0, 0, selectimage.Width, selectimage.Height, GraphicsUnit.Pixel
                                               , iaOwnerGray
                                              );
                            }
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Same drawing as OnCustomDrawTreeImage, but for the right tree list, whose records are
        /// TempElementTreeListNode and are drawn from their element.
        /// </summary>
        private void LoadGlyphImage(Object sender, CustomDrawNodeImagesEventArgs e) {
            TreeList treeList = (TreeList)sender;

            TempElementTreeListNode data = treeList.GetDataRecordByNode(e.Node) as TempElementTreeListNode;
            ElementTreeListNode node = data == null ? null : data.element;

            if (node == null || node.Type == GroupNodeType.Virtual)
            {
                return;
            }

            e.Handled = true;

            DevExpress.Utils.ImageCollection imageCollection = (DevExpress.Utils.ImageCollection)treeList.SelectImageList;

            if (imageCollection == null)
            {
                return;
            }

            Image selectimage = e.SelectImageIndex >= 0 ? imageCollection.Images[e.SelectImageIndex] : null;
            Image image;

            switch (node.Type)
            {
                case GroupNodeType.Node:
                    if (selectimage == null)
                    {
                        return;
                    }

                    lock (selectimage)
                    {
                        iaOwnerGray.SetColorMatrix(ColorExtenders.getColorMatrix(node.hue));
                        e.Graphics.DrawImage(selectimage, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, 16, 16), 0, 0, selectimage.Width, selectimage.Height, GraphicsUnit.Pixel, iaOwnerGray);
                    }
                    break;

                case GroupNodeType.Group:
                    image = imageCollection.Images["vtree.png"];

                    if (image == null)
                    {
                        return;
                    }

                    lock (image)
                    {
                        e.Graphics.DrawImage(image, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, 16, 16), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);

                        if (selectimage != null)
                        {
                            lock (selectimage)
                            {
                                float scale = 0.5f;

                                iaOwnerGray.SetColorMatrix(ColorExtenders.getColorMatrix(node.hue));

                                e.Graphics.DrawImage(selectimage,
                                               new Rectangle(
                                                (int)(e.SelectImageLocation.X + (3 * scale)),
                                                (int)(e.SelectImageLocation.Y + (5 * scale)),
                                                (int)(16 - (6 * scale)),
                                                (int)(16 - (6 * scale))),
                                               0, 0, selectimage.Width, selectimage.Height, GraphicsUnit.Pixel
                                               , iaOwnerGray
                                              );
                            }
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// Shows virtual groups in red text, so user-made groups stand out from real elements.
        /// </summary>
        private void currTreeList_CustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            TempElementTreeListNode data = currTreeList.GetDataRecordByNode(e.Node) as TempElementTreeListNode;

            if (data != null && data.IsVirtual)
            {
                e.Appearance.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Handles drops on the right tree list. A Copy from the left list adds the selected
        /// elements. A Move within the right list re-parents the selected rows under a virtual
        /// group.
        /// </summary>
        private void currTreeList_DragDrop(Object sender, DragEventArgs e) {
            DragDropEffects dragState = e.Effect;

            // The effect checked here is the one currTreeList_DragOver chose, and dragSourceTree
            // must name the tree that started the drag.
            if (dragState == DragDropEffects.Copy && Object.ReferenceEquals(this.dragSourceTree, this.treeList))
            {
                // With Shift held, GetDragNode returns the hovered node's parent instead of the
                // node itself.
                TreeListNode node = this.GetDragNode((TreeList)sender, e.KeyState);

                if (node != null)
                {
                    TempElementTreeListNode nodeData = this.GetTreeListNode(node);
                    this.AddVirtualNode(nodeData.VirtualGUID);
                }
                else
                {
                    // Nothing under the cursor: the parent comes from the right list's selection
                    // instead, through GetParentVirtualID.
                    this.AddVirtualNode();
                }
            }
            else if (e.Effect == DragDropEffects.Move && Object.ReferenceEquals(this.dragSourceTree, this.currTreeList))
            {
                // Move branch: the target must be a virtual group.
                TreeListNode dropNode = this.GetDragNode((TreeList)sender, e.KeyState);

                if (dropNode != null)
                {
                    TempElementTreeListNode nodeData = this.GetTreeListNode(dropNode);

                    // Moving into a real element or a virtual row of another type is refused.
                    if (nodeData.element.Type != GroupNodeType.Group || !nodeData.IsVirtual)
                    {
                        return;
                    }

                    // Collects the nodes that must not move: selected rows inside a real element,
                    // since their place comes from the element, plus the target and every
                    // ancestor, so a node cannot end up inside itself.
                    List<TreeListNode> sourceNodes = new List<TreeListNode>();
                    foreach (TreeListNode node in this.currTreeList.Selection)
                    {
                        if (!this.GetTreeListNode(node.ParentNode).IsVirtual)
                        {
                            sourceNodes.Add(node);
                        }
                    }

                    // Climbs from the target to the root. Dropping on group C inside B inside A
                    // excludes C, B and A from the move.
                    TreeListNode currNode = dropNode;
                    while (currNode != null)
                    {
                        sourceNodes.Add(currNode);
                        currNode = currNode.ParentNode;
                    }

                    // Moves each remaining selected row unless the target already holds a row for
                    // the same element.
                    foreach (TreeListNode destNode in this.currTreeList.Selection.Where(x => !sourceNodes.Contains(x)))
                    {
                        TempElementTreeListNode dragNode = this.GetTreeListNode(destNode);

                        // The row's VirtualParentGUID is updated as well as the visual node,
                        // because GetTreeNodesList reads the parent from the row data when saving.
                        if (!this.newTreeNode.Any(x => x.element.GUID == dragNode.element.GUID && x.VirtualParentGUID == nodeData.VirtualGUID))
                        {
                            this.currTreeList.MoveNode(destNode, dropNode);

                            dragNode.VirtualParentGUID = nodeData.VirtualGUID;
                        }
                    }

                    if (this.currTreeList.FocusedNode != null)
                    {
                        this.currTreeList.MakeNodeVisible(this.currTreeList.FocusedNode);
                    }
                }
            }

            // Reset for every drop, including refused ones, and the drag source is forgotten.
            e.Effect = DragDropEffects.None;
            this.dragSourceTree = null;
        }
        /// <summary>
        /// Chooses the drop effect over the right tree list: Copy for drags from the left list,
        /// Move for drags inside the right list, None when the target is not a virtual row.
        /// </summary>
        private void currTreeList_DragOver(Object sender, DragEventArgs e) {
            e.Effect = DragDropEffects.None;

            // Uses the same Shift rule as the drop, so the node checked here is the one the drop
            // will use.
            TreeListNode node = this.GetDragNode((TreeList)sender, e.KeyState);
            TempElementTreeListNode nodeData = this.GetTreeListNode(node);

            // Blocks drops on empty space and on real element rows.
            if (node == null || !nodeData.IsVirtual)
            {
                return;
            }

            if (Object.ReferenceEquals(this.dragSourceTree, this.treeList) && e.Data.GetDataPresent(typeof(TreeListNode)))
            {
                // With several rows selected the duplicate check is skipped here;
                // AddVirtualNode(TreeListNode, Guid) still skips duplicates one by one when the
                // drop happens.
                if (this.treeList.Selection.Count != 1)
                {
                    e.Effect = DragDropEffects.Copy;
                    return;
                }

                ElementTreeListNode treeNode = this.treeList.GetDataRecordByNode(this.treeList.Selection[0]) as ElementTreeListNode;

                // One selected row: the drop is refused if the target already holds that element.
                if (treeNode == null || this.newTreeNode.Any(x => x.element.GUID == treeNode.GUID && x.VirtualParentGUID == nodeData.VirtualGUID))
                {
                    return;
                }

                e.Effect = DragDropEffects.Copy;
                return;
            }

            // Same rule for moves inside the right tree list. The drop handler filters each row of
            // a multiple selection.
            if (this.currTreeList.Selection.Count != 1)
            {
                e.Effect = DragDropEffects.Move;
                return;
            }

            TempElementTreeListNode selectedData = this.GetTreeListNode(this.currTreeList.Selection[0]);

            if (selectedData == null || this.newTreeNode.Any(x => x.element.GUID == selectedData.element.GUID && x.VirtualParentGUID == nodeData.VirtualGUID))
            {
                return;
            }

            e.Effect = DragDropEffects.Move;
        }
        /// <summary>
        /// A Link drop on the left list removes the dragged rows from the right list.
        /// </summary>
        private void treeList_DragDrop(Object sender, DragEventArgs e) {
            if (e.Effect == DragDropEffects.Link && Object.ReferenceEquals(this.dragSourceTree, this.currTreeList))
            {
                this.DeleteVirtualNode();
            }
        }
        /// <summary>
        /// Only drags from the right list may drop on the left one, and they show the Link effect.
        /// </summary>
        private void treeList_DragOver(Object sender, DragEventArgs e) {
            e.Effect = DragDropEffects.None;

            if (Object.ReferenceEquals(this.dragSourceTree, this.currTreeList))
            {
                e.Effect = DragDropEffects.Link;
            }
        }

        /// <summary>
        /// Hit-tests the node under the mouse. Bit 4 of the key state is Shift, which changes the
        /// target to the hovered node's parent, so a top-level node gives null.
        /// </summary>
        private TreeListNode GetDragNode(TreeList treeList, Int32 state) {
            TreeListHitInfo hitInfo = treeList.CalcHitInfo(treeList.PointToClient(Control.MousePosition));
            
            if(hitInfo.Node == null)
            {
                return null;
            }

            return (state & 4) != 0
                ? hitInfo.Node.ParentNode
                : hitInfo.Node;
        }
        /// <summary>
        /// Called with the handle of the row that lost focus.
        /// </summary>
        private void gridView_FocusedRowChanged(Object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e) {
            this.LoadTreeListSource(e.PrevFocusedRowHandle);
        }
        /// <summary>
        /// Flattens the right tree list into stored items in depth-first order. Only virtual groups
        /// carry a name.
        /// </summary>
        private List<VirtualTreeItem> GetTreeNodesList(TreeListNodes nodes)
        {
            List<VirtualTreeItem> result = new List<VirtualTreeItem>();
            foreach (TreeListNode node in nodes)
            {
                TempElementTreeListNode data = this.GetTreeListNode(node);

                result.Add(new VirtualTreeItem(data.VirtualGUID, data.VirtualParentGUID, data.element.GUID, data.IsVirtual ? data.element.Name : null));

                // Children of real elements are not stored, because LoadTreeListSource rebuilds
                // them from the current element info on load.
                if (!data.IsVirtual)
                {
                    continue;
                }

                if ((node.Nodes.Count > 0))
                {
                    result.AddRange(this.GetTreeNodesList(node.Nodes));
                }
            }
            return result;
        }

        /// <summary>
        /// Writes the right tree list's content into the grid row at rowHandle. Nothing is written
        /// if that row is not a VirtualTree.
        /// </summary>
        private void SaveTree(Int32 rowHandle) {
            VirtualTree prevTree = this.gridView.GetRow(rowHandle) as VirtualTree;

            if (prevTree != null)
            {
                // Also skipped when the tree chosen in LoadParam has an empty Guid.
                if (this.selectedTree.Guid != Guid.Empty)
                {
                    prevTree.elementsListNode = this.GetTreeNodesList(this.currTreeList.Nodes);
                }
            }
        }
        /// <summary>
        /// Handles the two buttons of the caption editor in the grid: one opens the multi-language
        /// caption dialog and the other deletes the tree.
        /// </summary>
        private void OnGridButtonClicked(Object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            switch (e.Button.Kind)
            {
                case ButtonPredefines.Ellipsis:

                    VirtualTree focusedRow = this.gridView.GetFocusedRow() as VirtualTree;

                    if (focusedRow == null)
                    {
                        return;
                    }

                    // Commits and closes the inline editor first, so any typed caption is stored
                    // on the row before the dialog opens.
                    this.gridView.PostEditor();
                    this.gridView.HideEditor();

                    DeviceMultiCaption deviceMultiCaption = new DeviceMultiCaption(String.Empty);

                    deviceMultiCaption.LoadMultiCaption(focusedRow.description);

                    ConstructorEditCaptionForm constructor = new ConstructorEditCaptionForm()
                    {
                        RightToLeft = this.RightToLeft
                    };

                    TranslateExtendersUi.TranslateForm(constructor);
                    constructor.multiCaption = deviceMultiCaption;

                    constructor.ShowDialog(this);

                    // The description is replaced only when the dialog reports a change.
                    if (constructor.modified)
                    {
                        focusedRow.description = deviceMultiCaption.CreateStore();
                    }

                    // A blank caption gets the first free default, such as "prefix 3" when "prefix
                    // 1" and "prefix 2" exist.
                    if (String.IsNullOrWhiteSpace(focusedRow.caption))
                    {
                        focusedRow.caption = String.Format("{0} {1}", this.str_virtualTree, this.ElementNewNumber());
                    }
                    break;

                case ButtonPredefines.Delete:

                    VirtualTree selectRow = this.gridView.GetFocusedRow() as VirtualTree;

                    // Rows with an empty Guid cannot be deleted.
                    if ((selectRow != null) && (selectRow.Guid != Guid.Empty))
                    {
                        this.DeleteVirtualTree();
                    }
                    break;
            }
        }

        /// <summary>
        /// Double-clicking the left list adds its selection. The designer turns off
        /// expand-on-double-click, so the gesture only adds.
        /// </summary>
        private void treeList_DoubleClick(Object sender, EventArgs e) {
            this.AddVirtualNode();
        }

        private void itemButtonNext_Click(object sender, EventArgs e)
        {
            this.AddVirtualNode();
            this.treeList.Focus();
        }
        private void itemButtonPrev_Click(object sender, EventArgs e)
        {
            this.DeleteVirtualNode();
            this.currTreeList.Focus();
        }

        /// <summary>
        /// Adds each selected left-list node under the parent chosen from the right list's
        /// selection. When no parent is found (Guid.Empty), nothing is added.
        /// </summary>
        private void AddVirtualNode()
        {
            foreach (TreeListNode currNode in this.treeList.Selection)
            {
                // The parent is looked up again for every node rather than once before the loop.
                Guid parentGUID = this.GetParentVirtualID(this.currTreeList);

                if (parentGUID != Guid.Empty)
                {
                    this.AddVirtualNode(currNode, parentGUID);
                }
            }
        }
        /// <summary>
        /// Adds every selected left-list node under an explicit parent, as a drop onto a known
        /// group needs.
        /// </summary>
        private void AddVirtualNode(Guid parentVirtualGUID)
        {
            foreach (TreeListNode currNode in this.treeList.Selection)
            {
                this.AddVirtualNode(currNode, parentVirtualGUID);
            }
        }
        /// <summary>
        /// Removes the selected right-list rows that may be deleted. The root and the children of
        /// real elements are protected.
        /// </summary>
        private void DeleteVirtualNode()
        {
            // The node with ID 0 is the first root and is never deleted.
            this.currTreeList.Selection.Remove(this.currTreeList.FindNodeByID(0));

            if (!this.currTreeList.Selection.Any())
            {
                return;
            }

            List<TreeListNode> virtNodes = new List<TreeListNode>(this.currTreeList.Selection.Count);

            // Only virtual groups and rows directly under a virtual group stay selected. A child
            // of a real element belongs to that element and cannot be removed alone.
            foreach (TreeListNode node in this.currTreeList.Selection)
            {
                if (this.GetTreeListNode(node).IsVirtual)
                {
                    continue;
                }
                if (this.GetTreeListNode(node.ParentNode).IsVirtual)
                {
                    continue;
                }

                virtNodes.Add(node);
            }

            foreach (TreeListNode virtNode in virtNodes)
            {
                this.currTreeList.Selection.Remove(virtNode);
            }

            // Deletes the remaining selection along with the subtrees of those rows.
            this.currTreeList.DeleteSelectedNodes();
        }

        /// <summary>
        /// Always reads from currTreeList, whatever tree list the node belongs to. A node of
        /// another tree list gives null or a wrong record.
        /// </summary>
        private TempElementTreeListNode GetTreeListNode(TreeListNode node)
        {
            return this.currTreeList.GetDataRecordByNode(node) as TempElementTreeListNode;
        }
        /// <summary>
        /// Finds the virtual group that new rows should go under, and returns Guid.Empty when no
        /// group fits.
        /// </summary>
        private Guid GetParentVirtualID(TreeList treeView)
        {
            Guid parentVirtualGUID = Guid.Empty;
            TempElementTreeListNode firstNodeData = null;

            // With nothing selected it falls back to the root node, or Guid.Empty if the right
            // list is empty.
            if ((!treeView.Selection.Any()))
            {
                parentVirtualGUID = (this.GetTreeListNode(treeView.FindNodeByID(0)) == null) ? Guid.Empty : this.GetTreeListNode(treeView.FindNodeByID(0)).VirtualGUID;
            }
            else
            {
                firstNodeData = this.GetTreeListNode(treeView.Selection.FirstOrDefault());
            }

            if (firstNodeData != null)
            {
                // A selected virtual group is the parent itself. Otherwise the selected row's
                // parent is used when that parent is a virtual row in newTreeNode.
                if ((firstNodeData.element.Type == GroupNodeType.Group) && firstNodeData.IsVirtual)
                {
                    parentVirtualGUID = firstNodeData.VirtualGUID;
                }
                else if (this.newTreeNode.FirstOrDefault(x => x.VirtualGUID == firstNodeData.VirtualParentGUID && x.IsVirtual) != null)
                {
                    parentVirtualGUID = firstNodeData.VirtualParentGUID;
                }
            }

            return parentVirtualGUID;
        }
        /// <summary>
        /// Returns the first name "&lt;str_Group&gt; N", for N from 1 to 999, that is unused among
        /// the direct children of parentNode. With "Group 1" and "Group 3" present it returns
        /// "Group 2".
        /// </summary>
        private String GetUniqueGroupName(TreeListNode parentNode)
        {
            Int32 num = 1;
            String groupName;
            Boolean exists = true;

            while (num < 1000)
            {
                groupName = CommonFields.str_Group + " " + num;
                exists = false;
                foreach (TreeListNode node in parentNode.Nodes)
                {
                    if (this.GetTreeListNode(node).Name != groupName)
                    {
                        continue;
                    }

                    exists = true;
                    break;
                }

                if (!exists)
                {
                    return groupName;
                }

                num = (num + 1);
            }

            // When all 999 numbers are taken, the bare group name is returned, even if it clashes.
            return CommonFields.str_Group;
        }
        /// <summary>
        /// Builds the element record of a virtual group with a fixed image index and no hue, so the
        /// glyph handlers draw it untinted.
        /// </summary>
        private ElementTreeListNode GetVirtualTreeList(String nodeName, Guid guid) => new ElementTreeListNode()
        {
            Name = nodeName,
            GUID = guid,
            ImageIndex = 2,
            hue = ColorExtenders.noHue
        };

        #region narzdzia dolne

        /// <summary>
        /// Handles both OK and Cancel. The designer sets their DialogResult values; only OK saves
        /// before the form closes.
        /// </summary>
        private void OnButtonAdd(Object sender, EventArgs e)
        {
            SimpleButton btClicked = sender as SimpleButton;

            // Commits any open caption editor, then saves the content into the row focused at that
            // moment.
            if (this.sbOK == btClicked)
            {
                this.gridView.PostEditor();

                this.SaveTree(this.gridView.FocusedRowHandle);
            }

            this.Close();
        }
        private void OnButtonAddGroup(Object sender, EventArgs e)
        {
            this.AddGroup();
        }
        private void OnButtonDelete(Object sender, EventArgs e)
        {
            this.DeleteVirtualNode();
        }
        /// <summary>
        /// Deletes the focused tree unless its Guid is empty.
        /// </summary>
        private void OnButtonDeleteTree(Object sender, EventArgs e)
        {
            VirtualTree selectRow = this.gridView.GetFocusedRow() as VirtualTree;

            if ((selectRow != null) && (selectRow.Guid != Guid.Empty))
            {
                this.DeleteVirtualTree();
            }
        }

        /// <summary>
        /// Removes the focused grid row from VirtualTrees and reloads the content tree with -1.
        /// </summary>
        private void DeleteVirtualTree()
        {
            // Detached so the focus change caused by DeleteRow does not also run
            // gridView_FocusedRowChanged; the reload below replaces it.
            this.gridView.FocusedRowChanged -= this.gridView_FocusedRowChanged;

            this.gridView.DeleteRow(this.gridView.FocusedRowHandle);

            this.LoadTreeListSource(-1);

            this.gridView.FocusedRowChanged += this.gridView_FocusedRowChanged;
        }
        /// <summary>
        /// Marks Escape as handled at form level. The form has no control box, so closing goes
        /// through the two buttons.
        /// </summary>
        private void OnCustomKeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
            }
        }
        #endregion

        #region repo 

        /// <summary>
        /// Keyboard shortcuts. In the left list, Right adds the selection. In the right list, Left
        /// or Delete removes it and Insert adds a group. Ctrl with an arrow does nothing.
        /// </summary>
        private void TreeList_KeyDown(Object sender, KeyEventArgs e) {
            TreeList listTree = this.treeList;
            TreeList currTree = this.currTreeList;

            if (Object.ReferenceEquals((sender as TreeList), listTree))
            {
                Keys keyData = e.KeyCode;
                Boolean controlPressed = e.Control;
                // Ctrl+Right is left to the tree list's own key handling.
                if (keyData != Keys.Right || controlPressed)
                {
                    return;
                }
                this.AddVirtualNode();
                return;
            }

            if (!Object.ReferenceEquals((sender as TreeList), currTree))
            {
                return;
            }

            Keys ke = e.KeyCode;

            // Left and Delete call the same removal, so both keep its protections.
            switch (ke)
            {
                case Keys.Left:

                    Boolean cp = e.Control;

                    if (cp)
                    {
                        break;
                    }

                    this.DeleteVirtualNode();
                    break;

                case Keys.Insert:

                    this.AddGroup();
                    break;

                case Keys.Delete:

                    this.DeleteVirtualNode();
                    break;
            }
        }

        /// <summary>
        /// Adds a virtual group under the current parent with a unique name and opens its name
        /// editor right away.
        /// </summary>
        private void AddGroup()
        {
            Guid parentVirtualGuid = this.GetParentVirtualID(this.currTreeList);

            if (parentVirtualGuid == Guid.Empty)
            {
                return;
            }

            // The parent node gives the siblings that GetUniqueGroupName checks against.
            TreeListNode node = this.currTreeList.FindNodeByKeyID(parentVirtualGuid);

            ElementTreeListNode groupElement = this.GetVirtualTreeList(this.GetUniqueGroupName(node), Guid.NewGuid());
            Guid virtualGuid = Guid.NewGuid();

            // Both the element GUID and the virtual GUID are new, so the group never matches an
            // existing element.
            this.newTreeNode.Add(new TempElementTreeListNode(virtualGuid, parentVirtualGuid, groupElement, true));

            // Finding the new row by VirtualGUID depends on currTreeList being bound to
            // newTreeNode at this point. ShowingEditor allows editing because the row is virtual.
            this.currTreeList.FocusedNode = this.currTreeList.FindNodeByKeyID(virtualGuid);
            this.currTreeList.FocusedColumn = this.columnTreeEditName;
            this.currTreeList.ShowEditor();
        }
        /// <summary>
        /// Copies one left-list node and its whole subtree under parentGUID, so a group is copied
        /// with all of its children.
        /// </summary>
        private void AddVirtualNode(TreeListNode node, Guid parentGUID)
        {
            ElementTreeListNode nodeData = this.treeList.GetDataRecordByNode(node) as ElementTreeListNode;

            // Top-level entries (ParentID 0) and records that are not elements are never copied.
            if (nodeData == null || nodeData.ParentID == 0)
            {
                return;
            }
            // An element that already sits under the same parent is skipped, along with its
            // subtree.
            if (this.newTreeNode.Any(x => x.element.GUID == nodeData.GUID && x.VirtualParentGUID == parentGUID))
            {
                return;
            }

            TempElementTreeListNode newNode = new TempElementTreeListNode(Guid.NewGuid(), parentGUID, nodeData, false);

            this.newTreeNode.Add(newNode);

            TreeListNode addedNode = this.currTreeList.FindNodeByKeyID(newNode.VirtualGUID);
            TreeListNode parentNode = this.currTreeList.FindNodeByKeyID(parentGUID);

            // The parent is expanded so the new row is visible, and the node is placed under it.
            if (parentNode != null)
            {
                parentNode.Expand();
                this.currTreeList.MoveNode(addedNode, parentNode);
            }

            // Children are added under the new row's VirtualGUID, so the same duplicate rule
            // applies at every level.
            if (node.Nodes.Count > 0)
            {
                foreach (TreeListNode childNode in node.Nodes)
                {
                    this.AddVirtualNode(childNode, newNode.VirtualGUID);
                }
            }
        }

        #endregion

        /// <summary>
        /// The "str_edit" button adds a new tree through RefreshConfig.
        /// </summary>
        private void OnRepoTubeEyePress(object sender, EventArgs e)
        {
            this.RefreshConfig();
        }
        /// <summary>
        /// A blank caption cancels validation, so focus stays in the grid editor.
        /// </summary>
        private void OnRepoEditValidating(object sender, CancelEventArgs e)
        {
            if (String.IsNullOrWhiteSpace(((TextEdit)sender).Text))
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Only virtual groups may be renamed. Real element rows keep the names from the element
        /// data.
        /// </summary>
        private void VirtualTreeListFromElements_ShowingEditor(object sender, CancelEventArgs e)
        {
            TempElementTreeListNode data = (TempElementTreeListNode)this.currTreeList.GetDataRecordByNode(this.currTreeList.FocusedNode);

            if (data != null && !data.IsVirtual)
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// A blank name in the name column is rejected while editing. Other columns are not
        /// checked.
        /// </summary>
        private void OnValidateCurrTree(object sender, BaseContainerValidateEditorEventArgs e)
        {
            if (this.currTreeList.FocusedColumn != this.columnTreeEditName)
            {
                return;
            }

            if (!String.IsNullOrWhiteSpace(e.Value as string))
            {
                return;
            }

            e.Valid = false;
        }

        /// <summary>
        /// A grid row with a blank caption cannot be committed.
        /// </summary>
        private void OnGridValidateRow(Object sender, ValidateRowEventArgs e) {
            VirtualTree tree = e.Row as VirtualTree;

            if (tree != null)
            {
                if (String.IsNullOrWhiteSpace(tree.caption))
                {
                    e.Valid = false;
                }
            }
        }

        /// <summary>
        /// Returns the smallest N from 1 that is not yet used as the caption "prefix N". With
        /// "prefix 1" and "prefix 2" taken it returns 3.
        /// </summary>
        private Int32 ElementNewNumber()
        {
            Int32 num =
            1;

            while (true)
            {
                String caption =
               String.Format("{0} {1}", this.str_virtualTree, num);

                if (!this.VirtualTrees.Any(x => x.caption == caption))
                {
                    break;
                }

                num++;

                // Stops at 1000. If numbers 1 to 999 are all taken, it returns 1000 without
                // checking that caption.
                if (num >= 1000)
                {
                    break;
                }
            }

            return num;
        }

        #region form

        /// <summary>
        /// Appends a new tree with a numbered default caption, focuses its row and opens the
        /// caption editor.
        /// </summary>
        private void RefreshConfig()
        {
            VirtualTree tree;

            // In English only the fixed English caption is set. Other languages also get a "ru-RU"
            // entry built from the localized prefix.
            if (this.shellProvider.TwoLetterLang == "en")
            {
                tree = new VirtualTree(String.Format("Virtual tree {0}", this.ElementNewNumber()));
            }
            else
            {
                // One number serves both captions, so the English and the localized caption match.
                Int32 num = this.ElementNewNumber();
                SortedDictionary<string, string> sortedDict = new SortedDictionary<string, string>();

                sortedDict.Add("ru-RU", String.Format("{0} {1}", this.str_virtualTree, num));

                tree = new VirtualTree(String.Format("Virtual tree {0}", num), sortedDict);
            }

            this.VirtualTrees.Add(tree);

            this.gridControl.RefreshDataSource();

            // The new tree was added at the end of VirtualTrees, so with no sorting it is the last
            // grid row.
            this.gridView.FocusedRowHandle = this.gridView.RowCount - 1;
            this.gridView.ShowEditor();
        }
        #endregion

        #region dispose components

        /// <summary>
        /// Disposes the designer container along with the form.
        /// </summary>
        protected override void Dispose(Boolean disposing) {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        /// <summary>
        /// Signature of the entries in CompareNodes: negative, zero or positive, as in
        /// String.Compare.
        /// </summary>
        public delegate Int32 NodeComparer(ElementTreeListNode node1, ElementTreeListNode node2);
    }
}
