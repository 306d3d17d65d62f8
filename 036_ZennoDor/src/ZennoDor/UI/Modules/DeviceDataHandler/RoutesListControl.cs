/*
 * Edits a list of routes and, for the focused route, the ordered list of geofences it uses. The
 * route list is taken from the settings object when settings are read, bound to the grid on Load,
 * and handed back when settings are written. FillLists builds the full geofence catalog tree from
 * Shell. On each change of focused route, that route's GUID list is turned into cloned catalog
 * nodes in currGeoFencesDS, shown in FgeoFences and edited by add, drag and drop, spin and delete
 * buttons. The GUIDs are copied back into the route when focus leaves it, before a route is
 * deleted, on copy and when settings are written. After each reorder, RenumberGeoFences makes
 * every node's ID equal its list index, which the spin buttons and the drop handler depend on.
 */
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI;
using ZennoDor.UI.Extenders;
using ZennoDor.UI.Modules.ElementSelector;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Polenter.Serialization;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class RoutesListControl : ModuleControl
    {
        /// <summary>
        /// The same list object that the settings object supplied, so adding, deleting or editing
        /// routes in the grid changes the settings list directly.
        /// </summary>
        private List<Route> RouteSettings;
        /// <summary>
        /// Source of the catalog nodes, names, numbers and images; FillLists returns at once,
        /// leaving both trees unbound, while this is null.
        /// </summary>
        internal GarraTix.IZennoDor Shell;

        /// <summary>
        /// Used both as the log message and as the message box text when a paste fails.
        /// </summary>
        [TranslatableAttribute]
        public string str_CantPaste = "Can't paste";
        /// <summary>
        /// Working copy of the focused route's geofences, bound to FgeoFences and rebuilt from the
        /// route's GUIDs on each focus change. List order is route order, and edits reach
        /// Route.GeoFences only when the GUIDs are copied back.
        /// </summary>
        public List<ElementTreeListNode> currGeoFencesDS;

        public RepositoryItemButtonEdit buttonEdit = new RepositoryItemButtonEdit { Name = "buttonEdit" };

        /// <summary>
        /// One attribute object shared by every node image draw; each draw sets its colour matrix
        /// to that node's hue just before drawing.
        /// </summary>
        private readonly ImageAttributes _imgAttribute = new ImageAttributes();

        /// <summary>
        /// Tree in which the current drag began, set by BeforeDragNode for both trees and cleared
        /// at the end of every drop; DragDrop uses it to tell adding from the catalog apart from
        /// reordering.
        /// </summary>
        private TreeList draggingTreeList;
        private System.ComponentModel.IContainer components;
        private LayoutControl layoutControl;
        private PanelControl geoFencesPanel;
        private PanelControl routesPanel;
        private LayoutControlGroup layoutControlGroup;
        private LayoutControlItem routesLayoutItem;
        private LayoutControlItem geoFencesLayoutItem;
        private SplitterItem splitterItem1;
        private GridControl gridControl;
        private GridView gridView;
        private GridColumn routeColumn;
        private RepositoryItemButtonEdit routeButtonEdit;
        private BindingSource routesBindingSource;
        private PanelControl routeGeoFencesPanel;
        private LayoutControlItem routeGeoFencesLayoutItem;
        private GroupControl routeGeoFencesGroup;
        private GroupControl geoFencesGroup;
        private TreeList FgeoFences;
        private TreeListColumn routeGeoFencesColumn;
        private RepositoryItemButtonEdit routeGeoFencesButtonEdit;
        private PanelControl buttonsPanel;
        private SimpleButton btn_Clean;
        private SimpleButton btn_Add;
        private LayoutControlItem buttonsLayoutItem;
        private TreeList geoFencesTree;
        private TreeListColumn geoFencesColumn;
        private RepositoryItemButtonEdit geoFencesButtonEdit;
        private SplitterItem splitterItem2;

        public RoutesListControl()
        {
            InitializeComponent();
        }

        private void RoutesListControl_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // Settings objects of any other type are ignored and leave RouteSettings unchanged.
            if (!(e.SettingsObject is RoutesSettings settings)) return;

            this.RouteSettings = settings.RoutesList;
        }

        private void RoutesListControl_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // The focused route's geofence edits reach the route only on focus change, so they are
            // flushed here first; otherwise the last edits would be missing from the saved
            // settings.
            if (!(e.SettingsObject is RoutesSettings settings)) return;

            var currentRoute = gridView.GetFocusedRow() as Route;
            if (currentRoute != null)
                currentRoute.GeoFences = currGeoFencesDS.Select(x => x.GUID).ToList();

            settings.RoutesList = this.RouteSettings;
        }

        private void RoutesListControl_Load(object sender, EventArgs e)
        {
            // The grid is bound before FillLists so that FillLists can find a focused route and
            // load its geofences.
            this.routesBindingSource.DataSource = this.RouteSettings;
            this.FillLists();
        }

        private void FillLists()
        {
            // Without a shell neither tree gets a data source, and currGeoFencesDS stays unset.
            if (this.Shell == null) return;

            GetModuleSettings model = this.Shell.GetMySettings;
            GetElementProps ps = this.Shell.PropertiesRegistry.GetProps;
            GetSerialNo sn = this.Shell.GetSerialNumber;
            GetElementNodeInfo ni = this.Shell.GetElementNodeInfo;
            GetImageProps ip = this.Shell.GetImageProps;
            // The first image collection for geofences serves both trees and is what
            // CustomDrawNodeImages reads through SelectImageList.
            var il = ((GarraTix.UI.IZennoDor)this.Shell).GetModuleImages(ElementType.GeoFence)[0];
            var list = new List<ElementTreeListNode>();

            GroupOrElementInfo[] nodes = this.Shell.GetElementNodes(ElementType.GeoFence, default(Guid), true);
            if (nodes != null)
            {
                // Passed by reference to CreateList, starting from 1.
                int counter = 1;
                var tree = ElementTreeListNodeExtenders.CreateList(nodes, false, false, ref counter, null, null, null, null, null, true, null);
                tree.SetNamesAndNumbers(ElementType.GeoFence, model, ps, sn, ni);
                tree.SetImageIndexes(ElementType.GeoFence, ip, il);
                list.AddRange(tree);
            }
            // When the shell returns no nodes the catalog is bound to an empty list, so
            // GetGeoFencesNodes then finds nothing for any GUID.
            this.geoFencesTree.DataSource = list;
            this.geoFencesTree.ExpandAll();

            this.geoFencesTree.SelectImageList = il;

            this.FgeoFences.SelectImageList = il;
            this.FgeoFences.DataSource = null;

            // The catalog must already be bound at this point, because GetGeoFencesNodes looks
            // nodes up in geoFencesTree.DataSource.
            var route = this.gridView.GetFocusedRow() as Route;
            if (route != null)
            {
                this.currGeoFencesDS = this.GetGeoFencesNodes(route.GeoFences);
                this.FgeoFences.DataSource = this.currGeoFencesDS;
            }

            this.routeGeoFencesGroup.Controls.Add(this.FgeoFences);
        }

        private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Saves the route being left before UpdateGeoFencesPanel replaces currGeoFencesDS;
            // without this the edits made to it would be lost. When the previous row is not a
            // Route, nothing is saved.
            Route oldFocusedElement = (sender as GridView).GetRow(e.PrevFocusedRowHandle) as Route;

            if (oldFocusedElement != null)
                oldFocusedElement.GeoFences = currGeoFencesDS.Select(x => x.GUID).ToList();

            this.UpdateGeoFencesPanel();
        }

        private void UpdateGeoFencesPanel()
        {
            // Unbinds first so that a stale list is not left showing when no route is focused.
            this.FgeoFences.DataSource = null;

            var curElement = this.gridView.GetFocusedRow() as Route;

            // The geofence panes and both buttons are enabled only while a route row is focused.
            // Otherwise they are disabled and currGeoFencesDS keeps its old contents, now unbound.
            if (curElement != null)
            {
                this.routeGeoFencesGroup.Enabled = true;
                this.geoFencesGroup.Enabled = true;
                this.btn_Add.Enabled = true;
                this.btn_Clean.Enabled = true;
                this.currGeoFencesDS = this.GetGeoFencesNodes(curElement.GeoFences);
                this.FgeoFences.DataSource = currGeoFencesDS;
            }
            else
            {
                this.routeGeoFencesGroup.Enabled = false;
                this.geoFencesGroup.Enabled = false;
                this.btn_Add.Enabled = false;
                this.btn_Clean.Enabled = false;
            }
        }

        private void geoFencesTree_DoubleClick(object sender, System.EventArgs e) => this.AddSelectedGeoFences();
        private void btn_Add_Click(object sender, EventArgs e) => this.AddSelectedGeoFences();
        /// <summary>
        /// Clones each selected catalog element into the route list; group nodes are skipped, and
        /// nothing is added unless a route is focused. The default -1 appends; any other value
        /// inserts from that index, stepping forward so the selected nodes stay together in
        /// selection order. Example: with IDs 0,1,2 and position 1, fences A and B go to indexes 1
        /// and 2 and the old nodes 1 and 2 move to 3 and 4. The same fence may be added more than
        /// once.
        /// </summary>
        private void AddSelectedGeoFences(int position = -1)
        {
            var insertedNodes = new List<ElementTreeListNode>();
            foreach (TreeListNode node in this.geoFencesTree.Selection)
            {
                var newNode = this.geoFencesTree.GetDataRecordByNode(node) as ElementTreeListNode;
                if (newNode != null && newNode.Type == GroupNodeType.ElementTemplate && this.gridView.GetFocusedRow() is Route)
                {
                    // Count is only a provisional ID; RenumberGeoFences below replaces it with the
                    // node's final index.
                    var na = this.CloneGeoFenceNode(newNode, currGeoFencesDS.Count);

                    switch (position)
                    {
                        case -1:
                            currGeoFencesDS.Add(na);
                            break;
                        default:
                            currGeoFencesDS.Insert(position++, na);
                            break;
                    }

                    insertedNodes.Add(na);
                }
            }

            // Renumbering must come before the lookups below, since the inserted nodes are found
            // again by their new IDs and then focused and selected.
            this.RenumberGeoFences();
            this.FgeoFences.RefreshDataSource();
            this.FgeoFences.Selection.Clear();
            if (insertedNodes.Count > 0)
                this.FgeoFences.FocusedNode = this.FgeoFences.FindNodeByKeyID(insertedNodes[0].ID);
            foreach (var inserted in insertedNodes) this.FgeoFences.Selection.Add(this.FgeoFences.FindNodeByKeyID(inserted.ID));
        }
        // the route's geofences in its order, each a copy of its node in the geofence tree (numbered from 0)
        private List<ElementTreeListNode> GetGeoFencesNodes(IEnumerable<Guid> geoFences)
        {
            // With no catalog bound, every GUID is dropped. GUIDs missing from the catalog are
            // skipped, so they also drop out of the route the next time its GUIDs are copied back
            // from this list.
            var nodes = this.geoFencesTree.DataSource as List<ElementTreeListNode> ?? new List<ElementTreeListNode>();
            var result = new List<ElementTreeListNode>();
            foreach (var guid in geoFences)
            {
                var node = nodes.FirstOrDefault(n => n.GUID == guid);
                if (node != null)
                    result.Add(this.CloneGeoFenceNode(node, result.Count));
            }
            return result;
        }

        /// <summary>
        /// Copies a catalog node as a flat route entry. ParentID -1 makes it a root node, Type
        /// ElementTemplate makes it draw as an element, and GUID and hue are set from the source
        /// after cloning. The given id is its position in the list.
        /// </summary>
        private ElementTreeListNode CloneGeoFenceNode(ElementTreeListNode st, int id)
        {
            var clonedStruct = st.CloneObject();
            clonedStruct.GUID = st.GUID;
            clonedStruct.ID = id;
            clonedStruct.ParentID = -1;
            clonedStruct.Type = GroupNodeType.ElementTemplate;
            clonedStruct.hue = st.hue;
            return clonedStruct;
        }

        private void routeButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            switch (e.Button.Kind)
            {
                case ButtonPredefines.Ellipsis:
                    var currentRow = this.gridView.GetFocusedRow() as Route;
                    if (currentRow == null)
                        return;

                    // Commits any text typed into the cell to the row and closes the editor before
                    // the description is read and replaced through the dialog.
                    this.gridView.PostEditor();
                    this.gridView.HideEditor();

                    // The description holds a stored multi-caption. It is loaded, edited in the
                    // dialog, and written back only if the dialog reports a change.
                    var currentCaption = new DeviceMultiCaption(String.Empty);
                    currentCaption.LoadMultiCaption(currentRow.description);
                    ConstructorEditCaptionForm constructorEditCaptionForm = new ConstructorEditCaptionForm
                    {
                        RightToLeft = this.RightToLeft
                    };
                    constructorEditCaptionForm.TranslateForm();
                    constructorEditCaptionForm.multiCaption = currentCaption;
                    constructorEditCaptionForm.ShowDialog(this);
                    if (constructorEditCaptionForm.modified)
                        currentRow.description = currentCaption.CreateStore();
                    break;
                case ButtonPredefines.Delete:
                    var curRow = this.gridView.GetFocusedRow() as Route;
                    // The list is flushed first, because the route's geofences are otherwise saved
                    // only on focus change.
                    if (curRow != null)
                        curRow.GeoFences = currGeoFencesDS.Select(x => x.GUID).ToList();

                    // The focus handler is unhooked while rows shift, so it cannot copy the
                    // current list into whichever route ends up under the previous handle. The
                    // callback then rebuilds the panel for the route that is focused afterwards.
                    this.gridView.FocusedRowChanged -= this.gridView_FocusedRowChanged;
                    this.gridView.HandleDeleteKey(this.RouteSettings, new KeyEventArgs(Keys.Delete), gv => this.UpdateGeoFencesPanel());
                    this.gridView.FocusedRowChanged += this.gridView_FocusedRowChanged;
                    break;
            }
        }

        /// <summary>
        /// Draws node images for both trees. Group and element nodes are tinted with the node's
        /// hue, UsingGroupTemplate nodes keep the default drawing, and any other type is marked
        /// handled but left without an image.
        /// </summary>
        private void FgeoFences_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            var el = ((TreeList)sender).GetDataRecordByNode(e.Node) as ElementTreeListNode;
            if (el == null) return;

            if (el.Type == GroupNodeType.UsingGroupTemplate) return;
            e.Handled = true;

            var imgs = (DevExpress.Utils.ImageCollection)((TreeList)sender).SelectImageList;
            if (imgs == null) return;
            Image img = e.SelectImageIndex >= 0 ? imgs.Images[e.SelectImageIndex] : null;

            switch (el.Type)
            {
                case GroupNodeType.GroupTemplate:
                    var img2 = imgs.Images["blank"];
                    lock (img2)
                        e.Graphics.DrawImage(img2, e.SelectImageLocation);

                    if (img != null)
                    {
                        // Scale relative to a 32 px icon. A 32 px icon gives k2 = 1, so it is
                        // drawn 3 px right and 5 px down at 26x26 over the blank image. A 16 px
                        // icon gives k2 = 0.5 and a 13x13 image offset by 1.5 and 2.5, truncated.
                        var k2 = img.Width / 32F;

                        this._imgAttribute.SetColorMatrix(el.hue.getColorMatrix());

                        e.Graphics.DrawImage(img, new Rectangle((int)(e.SelectImageLocation.X + 3 * k2), (int)(e.SelectImageLocation.Y + 5 * k2), (int)(img.Width - 6 * k2), (int)(img.Height - 6 * k2)), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, this._imgAttribute);
                    }
                    break;
                case GroupNodeType.ElementTemplate:
                    if (img == null)
                        return;

                    this._imgAttribute.SetColorMatrix(el.hue.getColorMatrix());

                    // Element icons are drawn at full size, with only the hue's colour matrix
                    // applied.
                    e.Graphics.DrawImage(img, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, img.Width, img.Height), 0, 0, img.Width, img.Height, GraphicsUnit.Pixel, this._imgAttribute);

                    break;
                default:
                    return;
            }
        }

        private void scroll_FilterNode(object sender, FilterNodeEventArgs e)
        {
            // With no find text the tree's default filtering is left alone.
            if (String.IsNullOrWhiteSpace(e.Node.TreeList.FindFilterText))
                return;

            e.Node.Visible = e.IsFitDefaultFilter;
            e.Handled = true;

            // Nodes that match have their ancestors, and themselves, expanded, so that matches
            // inside collapsed groups become visible.
            if (e.IsFitDefaultFilter)
                ExpandParents(e.Node);
        }

        /// <summary>
        /// Walks up to the root, expanding each collapsed node; reaching a null parent ends the
        /// recursion.
        /// </summary>
        private static void ExpandParents(TreeListNode node)
        {
            if (node == null)
                return;

            if (!node.Expanded)
                node.Expanded = true;

            ExpandParents(node.ParentNode);
        }

        private void btn_Clean_Click(object sender, EventArgs e)
        {
            // Deleting from the bound tree shrinks currGeoFencesDS, so the IDs are renumbered to
            // match the new indexes.
            this.FgeoFences.DeleteSelectedNodes();
            this.RenumberGeoFences();
            this.FgeoFences.RefreshDataSource();
        }

        private void routeGeoFencesButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            switch (e.Button.Kind)
            {
                case ButtonPredefines.SpinUp:
                    {
                        // Swaps the focused node with the one above it. This relies on each ID
                        // equalling its index. Example: for A0,B1,C2 with C focused, C and B are
                        // removed, C is inserted at 1 and B at 2, giving A,C,B with C=1 and B=2.
                        // At the top no node has ID -1, so nothing happens.
                        var currRow = this.FgeoFences.GetDataRecordByNode(this.FgeoFences.FocusedNode) as ElementTreeListNode;
                        if (currRow is null)
                            return;

                        int currRowIndx = currGeoFencesDS.IndexOf(currRow);

                        int currRowPelriMex = currRowIndx - 1;

                        var roun = currGeoFencesDS.FirstOrDefault(x => x.ID == currRowPelriMex);

                        if (roun == null)
                            return;

                        currGeoFencesDS.Remove(currRow);
                        currGeoFencesDS.Remove(roun);
                        currGeoFencesDS.Insert(currRowPelriMex, currRow);
                        currGeoFencesDS.Insert(currRowIndx, roun);
                        currRow.ID = currRowPelriMex;
                        roun.ID = currRowIndx;
                        this.FgeoFences.RefreshDataSource();
                        this.FgeoFences.FocusedNode = this.FgeoFences.FindNodeByKeyID(currRowPelriMex);
                        // Both spin cases fix the IDs themselves and return here, so only Delete
                        // reaches the renumbering below.
                        return;
                    }
                case ButtonPredefines.SpinDown:
                    {
                        var curRow = this.FgeoFences.GetDataRecordByNode(this.FgeoFences.FocusedNode) as ElementTreeListNode;
                        if (curRow == null)
                            return;

                        var curRowIndex = currGeoFencesDS.IndexOf(curRow);
                        var currRowId = curRowIndex + 1;
                        // At the last node no ID equals the list count, so the handler returns
                        // without moving anything.
                        var nextElement = currGeoFencesDS.FirstOrDefault(x => x.ID == currRowId);

                        if (nextElement == null)
                            return;

                        currGeoFencesDS.Remove(curRow);
                        currGeoFencesDS.Remove(nextElement);
                        currGeoFencesDS.Insert(curRowIndex, nextElement);
                        currGeoFencesDS.Insert(currRowId, curRow);
                        curRow.ID = currRowId;
                        nextElement.ID = curRowIndex;
                        this.FgeoFences.RefreshDataSource();
                        this.FgeoFences.FocusedNode = this.FgeoFences.FindNodeByKeyID(currRowId);
                        return;
                    }
                case ButtonPredefines.Delete:
                    if (this.FgeoFences.FocusedNode == null)
                        return;
                    // Only the focused node is removed; the multi-selection is ignored here.
                    this.FgeoFences.DeleteNode(this.FgeoFences.FocusedNode);
                    break;
                default:
                    return;
            }
            this.RenumberGeoFences();
            this.FgeoFences.RefreshDataSource();
        }

        private void FgeoFences_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Effect == DragDropEffects.Move)
            {
                if (this.draggingTreeList == this.geoFencesTree)
                {
                    // From the catalog, a drop on empty space appends and a drop on a node inserts
                    // before it, at that node's ID.
                    var hitInfo = this.GetNodeUnderCursor((TreeList)sender, e.KeyState);

                    // Если бросили в пустом месте
                    if (hitInfo == null)
                    {
                        this.AddSelectedGeoFences(-1);
                    }
                    else
                    {
                        var currentObject = FgeoFences.GetDataRecordByNode(hitInfo) as ElementTreeListNode;
                        this.AddSelectedGeoFences(currentObject.ID);
                    }
                }
                else if (this.draggingTreeList == this.FgeoFences)
                {
                    // Reorders within the route list. Example with A0,B1,C2,D3: dragging A onto C
                    // gives insertAfter true and position 2-1+1 = 2, so A lands after C (B,C,A,D).
                    // Dragging D onto B gives position 1, so D lands before B (A,D,B,C). Downward
                    // moves land after the target and upward moves before it, and a drop on empty
                    // space appends.
                    var targetNode = this.GetNodeUnderCursor((TreeList)sender, e.KeyState);
                    int position = 0;
                    int targetId = -1;
                    if (targetNode != null)
                    {
                        var target = FgeoFences.GetDataRecordByNode(targetNode) as ElementTreeListNode;
                        position = target.ID;
                        targetId = target.ID;
                    }

                    var movedNodes = FgeoFences.Selection.Cast<TreeListNode>().Select(x => FgeoFences.GetDataRecordByNode(x) as ElementTreeListNode).ToList();
                    // A single node dropped on itself changes nothing.
                    if (movedNodes.Count == 1 && targetId == movedNodes[0].ID)
                        return;

                    bool insertAfter = targetId != -1 && movedNodes.Max(x => x.ID) < position;
                    foreach (var moved in movedNodes)
                    {
                        // Each moved node above the target shifts the target's index down by one
                        // once the moved nodes are removed.
                        if (targetId != -1 && moved.ID < targetId)
                            position--;
                    }
                    if (insertAfter)
                        position++;

                    foreach (var moved in movedNodes)
                        currGeoFencesDS.Remove(moved);

                    if (targetId == -1)
                        currGeoFencesDS.AddRange(movedNodes);
                    else
                    {
                        // Keeps the insert index within the shortened list.
                        if (position > currGeoFencesDS.Count)
                            position = currGeoFencesDS.Count;
                        currGeoFencesDS.InsertRange(position, movedNodes);
                    }

                    this.RenumberGeoFences();
                    this.FgeoFences.RefreshDataSource();
                    this.FgeoFences.Selection.Clear();
                    if (movedNodes.Count > 0)
                        this.FgeoFences.FocusedNode = this.FgeoFences.FindNodeByKeyID(movedNodes[0].ID);
                    foreach (var moved in movedNodes)
                        this.FgeoFences.Selection.Add(this.FgeoFences.FindNodeByKeyID(moved.ID));
                }
            }

            // Cleared on every drop, so a drop whose drag did not start in either tree does
            // nothing.
            e.Effect = DragDropEffects.None;
            this.draggingTreeList = null;
        }
        /// <summary>
        /// Sets IDs to 0..n-1 in list order. It must follow any change to currGeoFencesDS, because
        /// the spin buttons, the drop handler and the node lookups all treat ID as the index.
        /// </summary>
        private void RenumberGeoFences()
        {
            int i = 0;
            foreach (var f in currGeoFencesDS)
            {
                f.ID = i++;
            }
        }

        private void FgeoFences_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            // Only dragged tree nodes are accepted; other data shows no drop effect.
            if (!e.Data.GetDataPresent(typeof(TreeListNode))) return;

            e.Effect = DragDropEffects.Move;
        }

        private TreeListNode GetNodeUnderCursor(TreeList tlList, int keyState)
        {
            // Uses the current mouse position rather than event coordinates and returns null over
            // empty space.
            TreeListHitInfo hitInfo = tlList.CalcHitInfo(tlList.PointToClient(Control.MousePosition));
            if (hitInfo.Node == null)
                return null;

            // Bit 4 of the drag key state is the Shift key, so holding Shift returns the parent.
            // For the flat route list this is null, and the drop acts as if on empty space.
            return (keyState & 4) != 0 ? hitInfo.Node.ParentNode ?? null : hitInfo.Node;
        }

        /// <summary>
        /// The catalog tree refuses every drop, so dragging never changes it.
        /// </summary>
        private void geoFencesTree_DragOver(object sender, DragEventArgs e) => e.Effect = DragDropEffects.None;

        private void TreeList_BeforeDragNode(object sender, BeforeDragNodeEventArgs e) => this.draggingTreeList = sender as TreeList;

        private void TreeList_Click(object sender, EventArgs e)
        {
            // Clicking empty space clears the selection; a key state of 0 makes sure the node
            // itself is tested.
            if (this.GetNodeUnderCursor((TreeList)sender, 0) == null)
                ((TreeList)sender).Selection.Clear();
        }

        private void FgeoFences_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    // Same effect as the Clean button: deletes all selected nodes and renumbers.
                    FgeoFences.DeleteSelectedNodes();
                    this.RenumberGeoFences();
                    this.FgeoFences.RefreshDataSource();
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Registered on the grid control. Ctrl+C and Ctrl+V copy and paste whole routes; C or V
        /// without Ctrl returns without marking the key handled, so normal typing goes on.
        /// </summary>
        private void gridView_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Insert:
                    this.gridView.HandleDeleteKey(this.RouteSettings, e, null);
                    break;
                case Keys.Delete:
                    {
                        var curr = this.gridView.GetFocusedRow() as Route;
                        if (curr != null)
                            curr.GeoFences = currGeoFencesDS.Select(x => x.GUID).ToList();

                        this.gridView.FocusedRowChanged -= this.gridView_FocusedRowChanged;
                        this.gridView.HandleDeleteKey(this.RouteSettings, e, (gv) => this.UpdateGeoFencesPanel());
                        this.gridView.FocusedRowChanged += this.gridView_FocusedRowChanged;
                    }
                    break;
                case Keys.C:
                    {
                        if (!e.Control)
                            return;
                        this.CopyRoute();
                        e.Handled = true;
                    }
                    break;
                case Keys.V:
                    {
                        if (!e.Control)
                            return;
                        this.PasteRoute();
                        e.Handled = true;
                    }
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Скопировать маршрут в буфер обмена
        /// </summary>
        private void CopyRoute()
        {
            // Flushes the focused route's geofences first so that the copy carries the current
            // list. The route is then serialized with the XML settings and put on the clipboard as
            // a byte array; clipboard failures are logged and shown.
            using (var stream = new MemoryStream())
            {
                var currentDataRow = this.gridView.GetFocusedRow() as Route;
                if (currentDataRow == null)
                    return;

                currentDataRow.GeoFences = currGeoFencesDS.Select(x => x.GUID).ToList();

                (new SharpSerializer(GlobalSettings.serializerXmlSettings)).Serialize(currentDataRow, stream);
                try
                {
                    Clipboard.SetData(DataFormats.Serializable, stream.ToArray());
                }
                catch (Exception ex)
                {
                    GlobalSettings.LogError("Copy exception", ex);
                    XtraMessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Вставить маршрут из буфера обмена
        /// </summary>
        private void PasteRoute()
        {
            // Nothing happens when the clipboard holds no byte array. Data that does not
            // deserialize to a Route is logged as a warning.
            try
            {
                var rt = Clipboard.GetData(DataFormats.Serializable) as byte[];
                if (rt != null)
                {
                    using (var stream = new MemoryStream(rt))
                    {
                        var curElement = new SharpSerializer(ZennoDor.SchemeStorage.OwnTypesBinder.XmlSettings()).Deserialize(stream) as Route;

                        if (curElement == null)
                        {
                            GlobalSettings.LogWarn("Clipboard is empty");
                            return;
                        }

                        // Fresh GUIDs keep the pasted route distinct from the route it was copied
                        // from.
                        curElement.RouteGuid = Guid.NewGuid();
                        curElement.RouteReserveGuid = Guid.NewGuid();

                        this.RouteSettings.Add(curElement);

                        this.gridControl.RefreshDataSource();

                        // Moving focus to the appended route lets the focus-change handler save
                        // the previous route's geofences and load the pasted one's.
                        this.gridView.MoveLast();
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalSettings.LogError(this.str_CantPaste, ex);
                XtraMessageBox.Show(this.str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container owns the binding source created in InitializeComponent.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from left to right: routes grid, splitter, route geofence list, Add
        /// and Clean buttons, and the catalog tree, with a second splitter before the buttons. The
        /// geofence groups and both buttons start disabled until a route is focused. Both trees
        /// share the click, drag-start and image-drawing handlers; only the route list accepts
        /// drops, and only the catalog has find and filtering.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl = new LayoutControl();
            this.buttonsPanel = new PanelControl();
            this.btn_Clean = new SimpleButton();
            this.btn_Add = new SimpleButton();
            this.routeGeoFencesPanel = new PanelControl();
            this.routeGeoFencesGroup = new GroupControl();
            this.FgeoFences = new TreeList();
            this.routeGeoFencesColumn = new TreeListColumn();
            this.routeGeoFencesButtonEdit = new RepositoryItemButtonEdit();
            this.geoFencesPanel = new PanelControl();
            this.geoFencesGroup = new GroupControl();
            this.geoFencesTree = new TreeList();
            this.geoFencesColumn = new TreeListColumn();
            this.geoFencesButtonEdit = new RepositoryItemButtonEdit();
            this.routesPanel = new PanelControl();
            this.gridControl = new GridControl();
            this.routesBindingSource = new BindingSource(this.components);
            this.gridView = new GridView();
            this.routeColumn = new GridColumn();
            this.routeButtonEdit = new RepositoryItemButtonEdit();
            this.layoutControlGroup = new LayoutControlGroup();
            this.routesLayoutItem = new LayoutControlItem();
            this.geoFencesLayoutItem = new LayoutControlItem();
            this.splitterItem1 = new SplitterItem();
            this.routeGeoFencesLayoutItem = new LayoutControlItem();
            this.buttonsLayoutItem = new LayoutControlItem();
            this.splitterItem2 = new SplitterItem();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanel)).BeginInit();
            this.buttonsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.routeGeoFencesPanel)).BeginInit();
            this.routeGeoFencesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.routeGeoFencesGroup)).BeginInit();
            this.routeGeoFencesGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FgeoFences)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.routeGeoFencesButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.geoFencesPanel)).BeginInit();
            this.geoFencesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.geoFencesGroup)).BeginInit();
            this.geoFencesGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.geoFencesTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.geoFencesButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.routesPanel)).BeginInit();
            this.routesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.routesBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.routeButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.routesLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.geoFencesLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.routeGeoFencesLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.buttonsPanel);
            this.layoutControl.Controls.Add(this.routeGeoFencesPanel);
            this.layoutControl.Controls.Add(this.geoFencesPanel);
            this.layoutControl.Controls.Add(this.routesPanel);
            this.layoutControl.Dock = DockStyle.Fill;
            this.layoutControl.Location = new Point(0, 0);
            this.layoutControl.Name = ResourceStrings.DecryptString("", 63300);
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1008, 234, 250, 350);
            this.layoutControl.OptionsCustomizationForm.ShowLayoutTreeView = false;
            this.layoutControl.OptionsCustomizationForm.ShowLoadButton = false;
            this.layoutControl.OptionsCustomizationForm.ShowRedoButton = false;
            this.layoutControl.OptionsCustomizationForm.ShowSaveButton = false;
            this.layoutControl.OptionsCustomizationForm.ShowUndoButton = false;
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new Size(750, 439);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = ResourceStrings.DecryptString("", 63300);
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Controls.Add(this.btn_Clean);
            this.buttonsPanel.Controls.Add(this.btn_Add);
            this.buttonsPanel.Location = new Point(434, 0);
            this.buttonsPanel.Name = ResourceStrings.DecryptString("", 58544);
            this.buttonsPanel.Size = new Size(50, 439);
            this.buttonsPanel.TabIndex = 7;
            // 
            // btn_Clean
            // 
            this.btn_Clean.Anchor = AnchorStyles.Left;
            this.btn_Clean.Enabled = false;
            this.btn_Clean.Location = new Point(7, 230);
            this.btn_Clean.Name = ResourceStrings.DecryptString("", 62033);
            this.btn_Clean.Size = new Size(35, 23);
            this.btn_Clean.TabIndex = 1;
            this.btn_Clean.Text = ResourceStrings.DecryptString("", 61154);
            this.btn_Clean.ToolTip = ResourceStrings.DecryptString("", 60099);
            this.btn_Clean.Click += this.btn_Clean_Click;
            // 
            // btn_Add
            // 
            this.btn_Add.Anchor = AnchorStyles.Left;
            this.btn_Add.Enabled = false;
            this.btn_Add.Location = new Point(7, 186);
            this.btn_Add.Name = ResourceStrings.DecryptString("", 63347);
            this.btn_Add.Size = new Size(35, 23);
            this.btn_Add.TabIndex = 0;
            this.btn_Add.Text = ResourceStrings.DecryptString("", 57919);
            this.btn_Add.ToolTip = ResourceStrings.DecryptString("", 62036);
            this.btn_Add.Click += this.btn_Add_Click;
            // 
            // routeGeoFencesPanel
            // 
            this.routeGeoFencesPanel.Controls.Add(this.routeGeoFencesGroup);
            this.routeGeoFencesPanel.Location = new Point(188, 0);
            this.routeGeoFencesPanel.Name = ResourceStrings.DecryptString("", 58274);
            this.routeGeoFencesPanel.Size = new Size(236, 439);
            this.routeGeoFencesPanel.TabIndex = 6;
            // 
            // routeGeoFencesGroup
            // 
            this.routeGeoFencesGroup.Controls.Add(this.FgeoFences);
            this.routeGeoFencesGroup.Dock = DockStyle.Fill;
            this.routeGeoFencesGroup.Enabled = false;
            this.routeGeoFencesGroup.Location = new Point(2, 2);
            this.routeGeoFencesGroup.Name = ResourceStrings.DecryptString("", 60297);
            this.routeGeoFencesGroup.Size = new Size(232, 435);
            this.routeGeoFencesGroup.TabIndex = 0;
            this.routeGeoFencesGroup.Text = ResourceStrings.DecryptString("", 57523);
            // 
            // FgeoFences
            // 
            this.FgeoFences.Columns.AddRange(new TreeListColumn[] { this.routeGeoFencesColumn });
            this.FgeoFences.Dock = DockStyle.Fill;
            this.FgeoFences.Location = new Point(2, 23);
            this.FgeoFences.Name = ResourceStrings.DecryptString("", 59867);
            this.FgeoFences.OptionsBehavior.AutoChangeParent = false;
            this.FgeoFences.OptionsBehavior.EditorShowMode = TreeListEditorShowMode.MouseDownFocused;
            this.FgeoFences.OptionsDragAndDrop.DragNodesMode = DragNodesMode.Single;
            this.FgeoFences.OptionsDragAndDrop.DropNodesMode = DropNodesMode.Standard;
            this.FgeoFences.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.FgeoFences.OptionsSelection.MultiSelect = true;
            this.FgeoFences.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.FgeoFences.OptionsView.ShowColumns = false;
            this.FgeoFences.OptionsView.ShowHorzLines = false;
            this.FgeoFences.OptionsView.ShowIndentAsRowStyle = true;
            this.FgeoFences.OptionsView.ShowIndicator = false;
            this.FgeoFences.OptionsView.ShowVertLines = false;
            this.FgeoFences.RepositoryItems.AddRange(new RepositoryItem[] { this.routeGeoFencesButtonEdit });
            this.FgeoFences.Size = new Size(228, 410);
            this.FgeoFences.TabIndex = 0;
            this.FgeoFences.BeforeDragNode += this.TreeList_BeforeDragNode;
            this.FgeoFences.CustomDrawNodeImages += this.FgeoFences_CustomDrawNodeImages;
            this.FgeoFences.Click += this.TreeList_Click;
            this.FgeoFences.DragDrop += this.FgeoFences_DragDrop;
            this.FgeoFences.DragOver += this.FgeoFences_DragOver;
            this.FgeoFences.KeyDown += this.FgeoFences_KeyDown;
            // 
            // routeGeoFencesColumn
            // 
            this.routeGeoFencesColumn.ColumnEdit = this.routeGeoFencesButtonEdit;
            this.routeGeoFencesColumn.FieldName = ResourceStrings.DecryptString("", 58545);
            this.routeGeoFencesColumn.FilterMode = ColumnFilterMode.DisplayText;
            this.routeGeoFencesColumn.Name = ResourceStrings.DecryptString("", 58037);
            this.routeGeoFencesColumn.OptionsColumn.AllowMove = false;
            this.routeGeoFencesColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.routeGeoFencesColumn.OptionsColumn.AllowSort = false;
            this.routeGeoFencesColumn.Visible = true;
            this.routeGeoFencesColumn.VisibleIndex = 0;
            // 
            // routeGeoFencesButtonEdit
            // 
            this.routeGeoFencesButtonEdit.AutoHeight = false;
            this.routeGeoFencesButtonEdit.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.SpinUp),
                new EditorButton(ButtonPredefines.SpinDown),
                new EditorButton(ButtonPredefines.Delete)});
            this.routeGeoFencesButtonEdit.Name = ResourceStrings.DecryptString("", 58475);
            this.routeGeoFencesButtonEdit.TextEditStyle = TextEditStyles.HideTextEditor;
            this.routeGeoFencesButtonEdit.ButtonClick += this.routeGeoFencesButtonEdit_ButtonClick;
            // 
            // geoFencesPanel
            // 
            this.geoFencesPanel.Controls.Add(this.geoFencesGroup);
            this.geoFencesPanel.Location = new Point(484, 0);
            this.geoFencesPanel.Name = ResourceStrings.DecryptString("", 60909);
            this.geoFencesPanel.Size = new Size(266, 439);
            this.geoFencesPanel.TabIndex = 5;
            // 
            // geoFencesGroup
            // 
            this.geoFencesGroup.Controls.Add(this.geoFencesTree);
            this.geoFencesGroup.Dock = DockStyle.Fill;
            this.geoFencesGroup.Enabled = false;
            this.geoFencesGroup.Location = new Point(2, 2);
            this.geoFencesGroup.Name = ResourceStrings.DecryptString("", 62312);
            this.geoFencesGroup.Size = new Size(262, 435);
            this.geoFencesGroup.TabIndex = 0;
            this.geoFencesGroup.Text = ResourceStrings.DecryptString("", 61257);
            // 
            // geoFencesTree
            // 
            this.geoFencesTree.Columns.AddRange(new TreeListColumn[] { this.geoFencesColumn });
            this.geoFencesTree.Dock = DockStyle.Fill;
            this.geoFencesTree.Location = new Point(2, 23);
            this.geoFencesTree.Name = ResourceStrings.DecryptString("", 61795);
            this.geoFencesTree.OptionsDragAndDrop.DragNodesMode = DragNodesMode.Single;
            this.geoFencesTree.OptionsDragAndDrop.DropNodesMode = DropNodesMode.Standard;
            this.geoFencesTree.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Extended;
            this.geoFencesTree.OptionsFind.AlwaysVisible = true;
            this.geoFencesTree.OptionsFind.FindDelay = 100;
            this.geoFencesTree.OptionsFind.FindMode = DevExpress.XtraTreeList.FindMode.Always;
            this.geoFencesTree.OptionsFind.ShowClearButton = false;
            this.geoFencesTree.OptionsFind.ShowCloseButton = false;
            this.geoFencesTree.OptionsFind.ShowFindButton = false;
            this.geoFencesTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.geoFencesTree.OptionsSelection.MultiSelect = true;
            this.geoFencesTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.geoFencesTree.OptionsView.ShowColumns = false;
            this.geoFencesTree.OptionsView.ShowHorzLines = false;
            this.geoFencesTree.OptionsView.ShowIndentAsRowStyle = true;
            this.geoFencesTree.OptionsView.ShowIndicator = false;
            this.geoFencesTree.OptionsView.ShowVertLines = false;
            this.geoFencesTree.RepositoryItems.AddRange(new RepositoryItem[] { this.geoFencesButtonEdit });
            this.geoFencesTree.Size = new Size(258, 410);
            this.geoFencesTree.TabIndex = 1;
            this.geoFencesTree.FilterNode += this.scroll_FilterNode;
            this.geoFencesTree.BeforeDragNode += this.TreeList_BeforeDragNode;
            this.geoFencesTree.CustomDrawNodeImages += this.FgeoFences_CustomDrawNodeImages;
            this.geoFencesTree.Click += this.TreeList_Click;
            this.geoFencesTree.DragOver += this.geoFencesTree_DragOver;
            this.geoFencesTree.DoubleClick += this.geoFencesTree_DoubleClick;
            // 
            // geoFencesColumn
            // 
            this.geoFencesColumn.FieldName = ResourceStrings.DecryptString("", 58545);
            this.geoFencesColumn.FilterMode = ColumnFilterMode.DisplayText;
            this.geoFencesColumn.Name = ResourceStrings.DecryptString("", 63719);
            this.geoFencesColumn.OptionsColumn.AllowEdit = false;
            this.geoFencesColumn.OptionsColumn.AllowMove = false;
            this.geoFencesColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.geoFencesColumn.OptionsColumn.AllowSort = false;
            this.geoFencesColumn.OptionsColumn.ReadOnly = true;
            this.geoFencesColumn.SortOrder = SortOrder.Ascending;
            this.geoFencesColumn.Visible = true;
            this.geoFencesColumn.VisibleIndex = 0;
            // 
            // geoFencesButtonEdit
            // 
            this.geoFencesButtonEdit.AutoHeight = false;
            this.geoFencesButtonEdit.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.SpinUp),
                new EditorButton(ButtonPredefines.SpinDown),
                new EditorButton(ButtonPredefines.Delete)});
            this.geoFencesButtonEdit.Name = ResourceStrings.DecryptString("", 60028);
            this.geoFencesButtonEdit.TextEditStyle = TextEditStyles.HideTextEditor;
            // 
            // routesPanel
            // 
            this.routesPanel.BorderStyle = BorderStyles.NoBorder;
            this.routesPanel.Controls.Add(this.gridControl);
            this.routesPanel.Location = new Point(0, 0);
            this.routesPanel.Name = ResourceStrings.DecryptString("", 62995);
            this.routesPanel.Size = new Size(178, 439);
            this.routesPanel.TabIndex = 4;
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.routesBindingSource;
            this.gridControl.Dock = DockStyle.Fill;
            this.gridControl.Location = new Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = ResourceStrings.DecryptString("", 60566);
            this.gridControl.RepositoryItems.AddRange(new RepositoryItem[] { this.routeButtonEdit });
            this.gridControl.ShowOnlyPredefinedDetails = true;
            this.gridControl.Size = new Size(178, 439);
            this.gridControl.TabIndex = 1;
            this.gridControl.ViewCollection.AddRange(new BaseView[] { this.gridView });
            this.gridControl.KeyDown += this.gridView_KeyDown;
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new GridColumn[] { this.routeColumn });
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = ResourceStrings.DecryptString("", 59431);
            this.gridView.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
            this.gridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
            this.gridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
            this.gridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView.OptionsClipboard.CopyColumnHeaders = DefaultBoolean.False;
            this.gridView.OptionsCustomization.AllowColumnMoving = false;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView.OptionsMenu.EnableColumnMenu = false;
            this.gridView.OptionsMenu.EnableFooterMenu = false;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridView.OptionsNavigation.UseTabKey = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsSelection.MultiSelect = true;
            this.gridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            this.gridView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            this.gridView.FocusedRowChanged += this.gridView_FocusedRowChanged;
            // 
            // routeColumn
            // 
            this.routeColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.routeColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            this.routeColumn.Caption = ResourceStrings.DecryptString("", 57632);
            this.routeColumn.ColumnEdit = this.routeButtonEdit;
            this.routeColumn.FieldName = ResourceStrings.DecryptString("", 57574);
            this.routeColumn.Name = ResourceStrings.DecryptString("", 60522);
            this.routeColumn.Visible = true;
            this.routeColumn.VisibleIndex = 0;
            // 
            // routeButtonEdit
            // 
            this.routeButtonEdit.AutoHeight = false;
            this.routeButtonEdit.Buttons.AddRange(new EditorButton[] {
                new EditorButton(),
                new EditorButton(ButtonPredefines.Delete)});
            this.routeButtonEdit.Name = ResourceStrings.DecryptString("", 62783);
            this.routeButtonEdit.ButtonClick += this.routeButtonEdit_ButtonClick;
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new BaseLayoutItem[] {
                this.routesLayoutItem,
                this.geoFencesLayoutItem,
                this.splitterItem1,
                this.routeGeoFencesLayoutItem,
                this.buttonsLayoutItem,
                this.splitterItem2});
            this.layoutControlGroup.Name = ResourceStrings.DecryptString("", 61335);
            this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup.Size = new Size(750, 439);
            this.layoutControlGroup.TextVisible = false;
            // 
            // routesLayoutItem
            // 
            this.routesLayoutItem.Control = this.routesPanel;
            this.routesLayoutItem.Location = new Point(0, 0);
            this.routesLayoutItem.Name = ResourceStrings.DecryptString("", 62381);
            this.routesLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.routesLayoutItem.Size = new Size(178, 439);
            this.routesLayoutItem.TextSize = new Size(0, 0);
            this.routesLayoutItem.TextVisible = false;
            // 
            // geoFencesLayoutItem
            // 
            this.geoFencesLayoutItem.Control = this.geoFencesPanel;
            this.geoFencesLayoutItem.Location = new Point(484, 0);
            this.geoFencesLayoutItem.Name = ResourceStrings.DecryptString("", 61564);
            this.geoFencesLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.geoFencesLayoutItem.Size = new Size(266, 439);
            this.geoFencesLayoutItem.TextSize = new Size(0, 0);
            this.geoFencesLayoutItem.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.Location = new Point(178, 0);
            this.splitterItem1.Name = ResourceStrings.DecryptString("", 62189);
            this.splitterItem1.Size = new Size(10, 439);
            // 
            // routeGeoFencesLayoutItem
            // 
            this.routeGeoFencesLayoutItem.Control = this.routeGeoFencesPanel;
            this.routeGeoFencesLayoutItem.Location = new Point(188, 0);
            this.routeGeoFencesLayoutItem.Name = ResourceStrings.DecryptString("", 58479);
            this.routeGeoFencesLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.routeGeoFencesLayoutItem.Size = new Size(236, 439);
            this.routeGeoFencesLayoutItem.TextSize = new Size(0, 0);
            this.routeGeoFencesLayoutItem.TextVisible = false;
            // 
            // buttonsLayoutItem
            // 
            this.buttonsLayoutItem.Control = this.buttonsPanel;
            this.buttonsLayoutItem.Location = new Point(434, 0);
            this.buttonsLayoutItem.MaxSize = new Size(50, 0);
            this.buttonsLayoutItem.MinSize = new Size(50, 24);
            this.buttonsLayoutItem.Name = ResourceStrings.DecryptString("", 60794);
            this.buttonsLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.buttonsLayoutItem.Size = new Size(50, 439);
            this.buttonsLayoutItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.buttonsLayoutItem.TextSize = new Size(0, 0);
            this.buttonsLayoutItem.TextVisible = false;
            // 
            // splitterItem2
            // 
            this.splitterItem2.AllowHotTrack = true;
            this.splitterItem2.Location = new Point(424, 0);
            this.splitterItem2.Name = ResourceStrings.DecryptString("", 61006);
            this.splitterItem2.Size = new Size(10, 439);
            // 
            // RoutesListControl
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.layoutControl);
            this.Name = ResourceStrings.DecryptString("", 59109);
            this.SettingsGroupIndex = 2;
            this.Size = new Size(750, 439);
            this.Text = ResourceStrings.DecryptString("", 63085);
            this.SetControlSettings += this.RoutesListControl_SetControlSettings;
            this.GetControlSettings += this.RoutesListControl_GetControlSettings;
            this.Load += this.RoutesListControl_Load;
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.buttonsPanel)).EndInit();
            this.buttonsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.routeGeoFencesPanel)).EndInit();
            this.routeGeoFencesPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.routeGeoFencesGroup)).EndInit();
            this.routeGeoFencesGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.FgeoFences)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.routeGeoFencesButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.geoFencesPanel)).EndInit();
            this.geoFencesPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.geoFencesGroup)).EndInit();
            this.geoFencesGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.geoFencesTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.geoFencesButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.routesPanel)).EndInit();
            this.routesPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.routesBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.routeButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.routesLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.geoFencesLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.routeGeoFencesLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
