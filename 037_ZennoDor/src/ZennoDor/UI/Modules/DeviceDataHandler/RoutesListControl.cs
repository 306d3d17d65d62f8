/*
 * Edits a list of routes, each holding an ordered list of geozone GUIDs: a grid on the left lists
 * the routes, the middle tree shows the focused route's geozones, and the right tree offers every
 * geozone element that can be added. Settings events read routesList from a RoutesSettings object
 * and write it back, and Load binds it to the grid and fills both trees. The focused route's
 * geozones are edited in currGeoFencesDS, a list of cloned tree nodes whose ID equals their
 * position. Those edits reach Route.GeoFences only when the list is turned back into GUIDs on
 * focus change, route deletion, copy or settings save. Adding, removing, dragging and the per-row
 * Up/Down buttons all change currGeoFencesDS, renumber it and then refresh the tree, and routes
 * can be copied to and pasted from the clipboard as bytes produced by SharpSerializer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ZennoDor.Classes;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.ElementSelector;
using ZennoDor.UI.Modules.ElementSelector;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI;
using Polenter.Serialization;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using ZennoDor.UI.Extenders;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// Module control for the route editor; it shares routesList with its settings object and keeps
    /// the focused route's geozones in currGeoFencesDS until they are written back.
    /// </summary>
    public class RoutesListControl : ModuleControl
    {
        /// <summary>
        /// The route list shown in the grid; it is taken from RoutesSettings in GetControlSettings
        /// and is the same list handed back in SetControlSettings, so grid edits, pastes and
        /// deletions change it directly.
        /// </summary>
        private List<Route> routesList;
        /// <summary>
        /// Host interface used to read geozone nodes, names, numbers and images; FillTreeLists does
        /// nothing while it is null, so it has to be assigned before Load.
        /// </summary>
        internal GarraTix.IZennoDor zennoDor;
        /// <summary>
        /// Working copy of the focused route's geozones and the data source of GeoFenciesSelected.
        /// Entry IDs are kept equal to list positions (0, 1, 2...) by RearrangeRoutes, and the
        /// Up/Down buttons and the reselection after a drop depend on that.
        /// </summary>
        public List<ElementTreeListNode> currGeoFencesDS;

        /// <summary>
        /// Tree that started the current drag, set in BeforeDragNode and cleared when a drop ends;
        /// it tells DragDrop whether to insert from the catalog or reorder the route.
        /// </summary>
        private TreeList dragNodeSource;
        private IContainer components;
        private LayoutControl layoutControl1;
        private PanelControl panelControl3;
        private PanelControl panelControl2;
        private LayoutControlGroup layoutControlGroup;
        private LayoutControlItem layoutControlItem1;
        private LayoutControlItem layoutControlItem2;
        private SplitterItem splitterItem1;
        private DevExpress.XtraGrid.GridControl gridControl;
        private GridView gridView;
        private GridColumn gridColumn;
        private RepositoryItemButtonEdit repositoryItemButtonEdit;
        private BindingSource routeBindingSource;
        private PanelControl panelControl1;
        private LayoutControlItem layoutControlItem3;
        private GroupControl elementsGroupBox;
        private GroupControl geoFenciesGroupBox;
        private TreeList Elements;
        private TreeListColumn elementsTreeListColumn;
        private RepositoryItemButtonEdit elementsButton;
        private PanelControl panelControl4;
        private SimpleButton addToPathButton;
        private SimpleButton removeFromPathButton;
        private LayoutControlItem layoutControlItem5;
        private TreeList GeoFenciesSelected;
        private TreeListColumn treeListColumn1;
        private RepositoryItemButtonEdit geoFenciesButton;
        private SplitterItem splitterItem2;
        /// <summary>
        /// Text used when logging copy failures and when logging and showing paste failures.
        /// </summary>
        [GarraTix.Translatable]
        public string str_CantPaste = "Cant paste";

        public RoutesListControl()
        {
            InitializeComponent();
        }

        private void RoutesListControl_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            // Settings of another type are ignored, which leaves routesList unchanged.
            var settings = e.SettingsObject as RoutesSettings;
            if (settings == null) return;
            routesList = settings.RoutesList;
        }

        private void RoutesListControl_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as RoutesSettings;
            if (settings == null) return;
            // The focused route's pending geozone edits are written back first, so the list stored
            // in the settings includes them.
            var route = gridView.GetFocusedRow() as Route;
            if (route != null)
            {
                route.GeoFences = currGeoFencesDS.Select(x => x.GUID).ToList();
            }
            settings.RoutesList = routesList;
        }

        private void FrmRoutesList_Load(object sender, EventArgs e)
        {
            // Binding happens on Load, after GetControlSettings has supplied routesList.
            routeBindingSource.DataSource = routesList;
            FillTreeLists();
        }

        /// <summary>
        /// Fills the right-hand catalog with every geozone element node, named, numbered and given
        /// image indexes. It then shows the geozones of the route focused at that moment, if there
        /// is one.
        /// </summary>
        private void FillTreeLists()
        {
            if (zennoDor == null) return;
            var mySettings = new GetModuleSettings(zennoDor.GetMySettings);
            var elementNodes = zennoDor.GetElementNodes(ElementType.Geozone, default(Guid), true);
            var listOfData = new List<ElementTreeListNode>();
            int id = 1;
            var serialNo = new GetSerialNo(zennoDor.GetSerialNumber);
            var elementInfo = new GetElementNodeInfo(zennoDor.GetElementNodeInfo);
            var imageProps = new GetImageProps(zennoDor.GetImageProps);
            var props = new GetElementProps(zennoDor.PropertiesRegistry.GetProps);
            // The first image list the host returns for geozones; both trees use it, and so does
            // the custom image drawing.
            var imageList = ((GarraTix.UI.IZennoDor)zennoDor).GetModuleImages(ElementType.Geozone)[0];
            if (elementNodes != null)
            {
                // IDs for the catalog nodes start at 1 and are advanced through the ref argument.
                var nodes = ElementTreeListNodeExtenders.CreateList(elementNodes, false, false, ref id, null, null, null, null, null, true, null);
                ElementTreeListNodeExtenders.SetNamesAndNumbers(nodes, ElementType.Geozone, mySettings, props, serialNo, elementInfo);
                ElementTreeListNodeExtenders.SetImageIndexes(nodes, ElementType.Geozone, imageProps, imageList);
                listOfData.AddRange(nodes);
            }
            Elements.DataSource = listOfData;
            Elements.ExpandAll();
            Elements.SelectImageList = imageList;

            GeoFenciesSelected.SelectImageList = imageList;
            GeoFenciesSelected.DataSource = null;

            // With no focused route, currGeoFencesDS is left as it is and the middle tree stays
            // empty.
            var route = gridView.GetFocusedRow() as Route;
            if (route != null)
            {
                currGeoFencesDS = GetPelrimex(route.GeoFences);
                GeoFenciesSelected.DataSource = currGeoFencesDS;
            }

            this.geoFenciesGroupBox.Controls.Add(this.GeoFenciesSelected);
        }

        /// <summary>
        /// Saves the list being edited into the route that is losing focus, then loads the newly
        /// focused route. The order matters, because FillGeozonesDisplayData replaces
        /// currGeoFencesDS.
        /// </summary>
        private void gridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            var prevRoute = this.gridView.GetRow(e.PrevFocusedRowHandle) as Route;
            if (prevRoute != null)
            {
                prevRoute.GeoFences = currGeoFencesDS.Select(x => x.GUID).ToList();
            }
            FillGeozonesDisplayData();
        }

        /// <summary>
        /// Rebuilds currGeoFencesDS for the focused route and enables the route tree, the catalog
        /// and both arrow buttons. When no route row is focused, all of them are disabled and
        /// currGeoFencesDS is left untouched.
        /// </summary>
        private void FillGeozonesDisplayData()
        {
            GeoFenciesSelected.DataSource = null;
            var route = gridView.GetFocusedRow() as Route;
            if (route != null)
            {
                geoFenciesGroupBox.Enabled = true;
                currGeoFencesDS = GetPelrimex(route.GeoFences);
                GeoFenciesSelected.DataSource = currGeoFencesDS;
                removeFromPathButton.Enabled = true;
                elementsGroupBox.Enabled = true;
                addToPathButton.Enabled = true;
            }
            else
            {
                geoFenciesGroupBox.Enabled = false;

                removeFromPathButton.Enabled = false;
                elementsGroupBox.Enabled = false;
                addToPathButton.Enabled = false;
            }
        }

        /// <summary>
        /// Turns a route's GUID list into display nodes: it builds the full geozone node list, then
        /// for each GUID in order clones the first node with that GUID. A GUID with no matching
        /// node is skipped, and a repeated GUID gives a repeated entry. IDs are assigned as 0, 1,
        /// 2... in output order, so the result already meets the ID-equals-position rule.
        /// </summary>
        private List<ElementTreeListNode> GetPelrimex(IEnumerable<Guid> fencies)
        {
            var imageList = ((GarraTix.UI.IZennoDor)zennoDor).GetModuleImages(ElementType.Geozone)[0];
            var mySettings = new GetModuleSettings(zennoDor.GetMySettings);
            var elementNodes = zennoDor.GetElementNodes(ElementType.Geozone, default(Guid), true);
            var elements = new List<ElementTreeListNode>();
            if (elementNodes != null)
            {
                var id = 1;
                var nodes = ElementTreeListNodeExtenders.CreateList(elementNodes, false, false, ref id, null, null, null, null, null, true, null);

                var serialNo = new GetSerialNo(zennoDor.GetSerialNumber);
                var elementInfo = new GetElementNodeInfo(zennoDor.GetElementNodeInfo);
                var imageProps = new GetImageProps(zennoDor.GetImageProps);
                var props = new GetElementProps(zennoDor.PropertiesRegistry.GetProps);
                ElementTreeListNodeExtenders.SetNamesAndNumbers(nodes, ElementType.Geozone, mySettings, props, serialNo, elementInfo);
                ElementTreeListNodeExtenders.SetImageIndexes(nodes, ElementType.Geozone, imageProps, imageList);

                foreach (var guid in fencies)
                {
                    var node = nodes.FirstOrDefault(element => element.GUID == guid);
                    if (node != null)
                    {
                        var element = CreateObjFromTreeNode(node, elements.Count);
                        elements.Add(element);
                    }
                }
            }
            return elements;
        }

        /// <summary>
        /// Double-clicking the catalog appends the selected elements to the end of the route.
        /// </summary>
        private void Elements_DoubleClick(object sender, EventArgs e)
        {
            AddElements(-1);
        }

        private void addToPathButton_Click(object sender, EventArgs e)
        {
            AddElements(-1);
        }

        /// <summary>
        /// Copies each selected catalog node of Element type into currGeoFencesDS, skipping groups,
        /// with no check for geozones already present. With start = -1 the copies are appended;
        /// otherwise they are inserted from start onward in selection order. Example: [A,B,C] with
        /// start = 1 and X,Y selected gives [A,X,Y,B,C]. Nothing is added while no route row is
        /// focused.
        /// </summary>
        private void AddElements(int start = -1)
        {
            var addedNodes = new List<ElementTreeListNode>();
            foreach (TreeListNode treeNode in Elements.Selection)
            {
                var node = Elements.GetDataRecordByNode(treeNode) as ElementTreeListNode;
                if (node == null || node.Type != GroupNodeType.Element) continue;
                if (!(gridView.GetFocusedRow() is Route)) continue;
                // The ID given here is only temporary; RearrangeRoutes renumbers every entry once
                // the loop ends.
                var clonedNode = CreateObjFromTreeNode(node, currGeoFencesDS.Count);
                if (start == -1)
                {
                    currGeoFencesDS.Add(clonedNode);
                }
                else
                {
                    // start is advanced after each insert so that several selected nodes keep
                    // their relative order instead of each landing in front of the previous one.
                    currGeoFencesDS.Insert(start++, clonedNode);
                }
                addedNodes.Add(clonedNode);
            }
            RearrangeRoutes();

            GeoFenciesSelected.RefreshDataSource();
            GeoFenciesSelected.Selection.Clear();
            // After the refresh, the new entries are found again by their renumbered IDs, and the
            // first of them gets focus.
            if (addedNodes.Count > 0)
            {
                GeoFenciesSelected.FocusedNode = GeoFenciesSelected.FindNodeByKeyID(addedNodes[0].ID);
            }
            foreach (var node in addedNodes)
            {
                GeoFenciesSelected.Selection.Add(GeoFenciesSelected.FindNodeByKeyID(node.ID));
            }
        }

        /// <summary>
        /// Clones a catalog node as a flat, top-level Element row for the route tree. GUID and hue
        /// are set again explicitly from the source node, ParentID -1 puts the row at root level,
        /// and id becomes its position key.
        /// </summary>
        private ElementTreeListNode CreateObjFromTreeNode(ElementTreeListNode ptl,
            int id)
        {
            var element = ZennoDor.Extenders.GlobalSettingsExtenders.CloneObject(ptl);
            element.GUID = ptl.GUID;
            element.ID = id;
            element.ParentID = -1;
            element.Type = GroupNodeType.Element;
            element.hue = ptl.hue;
            return element;
        }

        /// <summary>
        /// Handles the route cell's buttons. Ellipsis edits the route description in a caption
        /// dialog; Delete saves the pending geozones and then removes the route.
        /// </summary>
        private void repositoryItemButtonEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            switch (e.Button.Kind)
            {
                case ButtonPredefines.Ellipsis:
                    var route = gridView.GetFocusedRow() as Route;
                    if (route == null) return;
                    // Posting and hiding the in-cell editor commits any typed name before the
                    // modal dialog opens.
                    gridView.PostEditor();
                    gridView.HideEditor();
                    var multiCaption = new DeviceMultiCaption(string.Empty);
                    multiCaption.LoadMultiCaption(route.description);
                    var owner = new ConstructorEditCaptionForm() { RightToLeft = RightToLeft };
                    ZennoDor.UI.Extenders.TranslateExtendersUi.TranslateForm(owner);
                    owner.multiCaption = multiCaption;
                    owner.ShowDialog(this);
                    // The description is replaced only when the dialog reports a change; the
                    // dialog edits multiCaption, which is then stored again with CreateStore.
                    if (owner.modified)
                    {
                        route.description = multiCaption.CreateStore();
                    }
                    break;

                case ButtonPredefines.Delete:
                    var prevRouteINself = gridView.GetFocusedRow() as Route;
                    if (prevRouteINself != null)
                    {
                        prevRouteINself.GeoFences = currGeoFencesDS.Select(y => y.GUID).ToList();
                    }

                    // The focus-change handler is detached while the row is deleted, so the
                    // shifting rows cannot make it copy currGeoFencesDS into another route.
                    // gridView_RowClick is passed to reload the middle tree for whichever row ends
                    // up focused.
                    gridView.FocusedRowChanged -= gridView_FocusedRowChanged;
                    GridViewExtenders.HandleDeleteKey(gridView, this.routesList, new KeyEventArgs(Keys.Delete), gridView_RowClick);
                    gridView.FocusedRowChanged += gridView_FocusedRowChanged;

                    break;
            }
        }

        /// <summary>
        /// Draws node images for both trees, with tinting. Groups and unbound nodes fall back to
        /// default drawing. Element nodes get their image tinted by the node's hue at full size.
        /// Global nodes get an Earth image with a shrunken tinted image on top. Handled is set
        /// before the image-list check, so a tree without a select image list draws no image for
        /// such nodes.
        /// </summary>
        private void Elements_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
        {
            var id = ((TreeList)sender).GetDataRecordByNode(e.Node) as ElementTreeListNode;

            if (id == null) return;
            if (id.Type == GroupNodeType.Group) return;
            var handled = true;
            e.Handled = handled;
            var list = (DevExpress.Utils.ImageCollection)((TreeList)sender).SelectImageList;
            if (list == null) return;

            var i = e.SelectImageIndex >= 0 ? list.Images[e.SelectImageIndex] : null;
            Image eyeImage;
            switch (id.Type)
            {
                case GroupNodeType.Global: eyeImage = list.Images["Earth_16x16.png"]; break;
                case GroupNodeType.Element:
                    if (i == null) return;
                    // qAttr is reused for every draw, so its color matrix is set again for each
                    // node's hue just before drawing.
                    qAttr.SetColorMatrix(ColorExtenders.getColorMatrix(id.hue));
                    e.Graphics.DrawImage(i, new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, i.Width, i.Height), 0, 0, i.Width, i.Height, GraphicsUnit.Pixel, qAttr);
                    return;
                default: return;
            }
            lock (eyeImage)
            {
                e.Graphics.DrawImage(eyeImage, e.SelectImageLocation);
            }
            if (i == null) return;
            // The overlay is scaled from a 32-pixel design. For a 16-pixel image, scaleFac is 0.5,
            // giving an offset of 1 px right and 2 px down (3×0.5 and 5×0.5, truncated) and a size
            // of 13×13 (16 − 3). A 32-pixel image gets an offset of 3,5 and a size of 26×26.
            var scaleFac = i.Width / 32f;
            qAttr.SetColorMatrix(ColorExtenders.getColorMatrix(id.hue));
            e.Graphics.DrawImage(i, new Rectangle((int)(e.SelectImageLocation.X + 3 * scaleFac), (int)(e.SelectImageLocation.Y + 5 * scaleFac), (int)(i.Width - 6 * scaleFac), (int)(i.Height - 6 * scaleFac)), 0, 0, i.Width, i.Height, GraphicsUnit.Pixel, qAttr);
        }

        /// <summary>
        /// When the find box is empty, default filtering applies. Otherwise each node's visibility
        /// follows the default match, and every matching node is expanded together with all its
        /// ancestors so it can be seen.
        /// </summary>
        private void Elements_FilterNode(object sender, FilterNodeEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(e.Node.TreeList.FindFilterText)) return;
            e.Handled = true;
            e.Node.Visible = e.IsFitDefaultFilter;
            if (e.IsFitDefaultFilter) EnsureParentExpanded(e.Node);
        }

        /// <summary>
        /// Expands the given node and then each of its parents in turn, up to the root.
        /// </summary>
        private static void EnsureParentExpanded(TreeListNode node)
        {
            if (node == null) return;
            if (!node.Expanded) node.Expanded = true;
            EnsureParentExpanded(node.ParentNode);
        }

        /// <summary>
        /// Removes the selected rows from the route, then renumbers what is left so IDs match
        /// positions again before the tree refreshes.
        /// </summary>
        private void removeFromPathButton_Click(object sender, EventArgs e)
        {
            GeoFenciesSelected.DeleteSelectedNodes();
            RearrangeRoutes();
            GeoFenciesSelected.RefreshDataSource();
        }

        /// <summary>
        /// Up/Down swaps the focused geozone with its neighbour. The neighbour is found by ID =
        /// index ± 1, so this relies on IDs being positions; at the top or bottom no such ID exists
        /// and nothing happens. Example for Up on C in [A0,B1,C2]: both C and B are removed, C is
        /// inserted at 1 and B at 2, giving [A,C,B] with C.ID = 1 and B.ID = 2, and focus follows
        /// C. Delete removes the focused row and renumbers.
        /// </summary>
        private void repositoryItemButtonEdit1_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            switch (e.Button.Kind)
            {
                case ButtonPredefines.Up:
                    {
                        var item = GeoFenciesSelected.GetDataRecordByNode(GeoFenciesSelected.FocusedNode) as ElementTreeListNode;
                        if (item == null) return;
                        var oldIndexOfElementAsGeozone = this.currGeoFencesDS.IndexOf(item);
                        var indexOfuiElementInList = oldIndexOfElementAsGeozone - 1;
                        var uiElement = currGeoFencesDS.FirstOrDefault(x => x.ID == indexOfuiElementInList);
                        if (uiElement == null) return;
                        currGeoFencesDS.Remove(item);
                        currGeoFencesDS.Remove(uiElement);
                        currGeoFencesDS.Insert(indexOfuiElementInList, item);
                        currGeoFencesDS.Insert(oldIndexOfElementAsGeozone, uiElement);
                        item.ID = indexOfuiElementInList;
                        uiElement.ID = oldIndexOfElementAsGeozone;
                        GeoFenciesSelected.RefreshDataSource();
                        GeoFenciesSelected.FocusedNode = GeoFenciesSelected.FindNodeByKeyID(indexOfuiElementInList);
                        break;
                    }
                case ButtonPredefines.Down:
                    {
                        var item = GeoFenciesSelected.GetDataRecordByNode(GeoFenciesSelected.FocusedNode) as ElementTreeListNode;
                        if (item == null) return;
                        var oldIndexOfElementAsGeozone = this.currGeoFencesDS.IndexOf(item);
                        var indexOfuiElementInList = oldIndexOfElementAsGeozone + 1;
                        var uiElement = currGeoFencesDS.FirstOrDefault(x => x.ID == indexOfuiElementInList);
                        if (uiElement == null) return;
                        currGeoFencesDS.Remove(item);
                        currGeoFencesDS.Remove(uiElement);
                        // Inserting the neighbour first at the old index and the item one place
                        // later gives the mirror of Up: for A in [A,B,C] the result is [B,A,C].
                        currGeoFencesDS.Insert(oldIndexOfElementAsGeozone, uiElement);
                        currGeoFencesDS.Insert(indexOfuiElementInList, item);
                        item.ID = indexOfuiElementInList;
                        uiElement.ID = oldIndexOfElementAsGeozone;
                        GeoFenciesSelected.RefreshDataSource();
                        GeoFenciesSelected.FocusedNode = GeoFenciesSelected.FindNodeByKeyID(indexOfuiElementInList);
                        break;
                    }
                case ButtonPredefines.Delete:
                    if (GeoFenciesSelected.FocusedNode != null)
                    {
                        GeoFenciesSelected.DeleteNode(GeoFenciesSelected.FocusedNode);
                        RearrangeRoutes();
                        GeoFenciesSelected.RefreshDataSource();
                    }
                    break;
            }
        }

        /// <summary>
        /// Drops are handled only for Move. From the catalog, the elements are inserted in front of
        /// the row under the mouse, or appended if no row is under it. From the route tree itself,
        /// the selected rows are moved to the drop position. The effect and the drag source are
        /// reset at the end.
        /// </summary>
        private void GeoFenciesSelected_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Effect == DragDropEffects.Move)
            {
                if (dragNodeSource == Elements)
                {
                    TreeListNode dropNode = CalculatePosition(((TreeList)sender), e.KeyState);
                    if (dropNode != null)
                    {
                        var dropData = GeoFenciesSelected.GetDataRecordByNode(dropNode) as ElementTreeListNode;
                        this.AddElements(dropData.ID);
                    }
                    else
                    {
                        this.AddElements(-1);
                    }
                }
                else if (dragNodeSource == GeoFenciesSelected)
                {
                    // target stays -1 when the drop lands on empty space, and the moved rows are
                    // then appended at the end.
                    TreeListNode dropNode = CalculatePosition(((TreeList)sender), e.KeyState);
                    int position = 0;
                    int target = -1;
                    if (dropNode != null)
                    {
                        var dropData = GeoFenciesSelected.GetDataRecordByNode(dropNode) as ElementTreeListNode;
                        position = dropData.ID;
                        target = dropData.ID;
                    }

                    var movedNodes = GeoFenciesSelected.Selection.Cast<TreeListNode>().Select(GetNodeFromCurrentItem).ToList();
                    // Dropping a single row onto itself changes nothing.
                    if (movedNodes.Count == 1 && target == movedNodes[0].ID) return;

                    // When every moved row lies at or above the target, the rows are moving down
                    // and go after the target; position is lowered once for each moved row above
                    // the target, because removing those rows shifts it up. Example: moving A onto
                    // C in [A0,B1,C2,D3] gives position 2−1+1 = 2, and [B,C,D] becomes [B,C,A,D].
                    // Moving D onto B keeps position 1 and gives [A,D,B,C].
                    var dropAfter = target != -1 && movedNodes.Max(x => x.ID) <= position;
                    foreach (var node in movedNodes)
                    {
                        if (target != -1 && node.ID < target) position--;
                    }
                    if (dropAfter) position++;

                    foreach (var node in movedNodes)
                    {
                        currGeoFencesDS.Remove(node);
                    }
                    if (target == -1)
                    {
                        currGeoFencesDS.AddRange(movedNodes);
                    }
                    else
                    {
                        // Position is clamped so InsertRange stays within the shortened list.
                        if (position > currGeoFencesDS.Count)
                        {
                            position = currGeoFencesDS.Count;
                        }
                        currGeoFencesDS.InsertRange(position, movedNodes);
                    }
                    RearrangeRoutes();

                    GeoFenciesSelected.RefreshDataSource();
                    GeoFenciesSelected.Selection.Clear();
                    if (movedNodes.Count > 0)
                    {
                        GeoFenciesSelected.FocusedNode = GeoFenciesSelected.FindNodeByKeyID(movedNodes[0].ID);
                    }
                    foreach (var node in movedNodes)
                    {
                        GeoFenciesSelected.Selection.Add(GeoFenciesSelected.FindNodeByKeyID(node.ID));
                    }
                }
            }

            e.Effect = DragDropEffects.None;
            dragNodeSource = null;
        }

        /// <summary>
        /// Renumbers the route entries 0..n−1 in list order. It must run after every change to
        /// currGeoFencesDS, because the Up/Down neighbour lookup and the FindNodeByKeyID
        /// reselection both treat ID as position.
        /// </summary>
        private void RearrangeRoutes()
        {
            int id = 0;
            foreach (var element in currGeoFencesDS)
            {
                element.ID = id++;
            }
        }

        /// <summary>
        /// The route tree accepts only dragged tree nodes, and only as a move.
        /// </summary>
        private void GeoFenciesSelected_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (e.Data.GetDataPresent(typeof(TreeListNode))) e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Hit-tests the current mouse position rather than the event's coordinates. Bit 4 of
        /// keyState is Shift, and with Shift held the parent of the row under the mouse is returned
        /// instead of the row itself; null means no row is under the mouse.
        /// </summary>
        private TreeListNode CalculatePosition(TreeList treeList, int keyState)
        {
            TreeListHitInfo hitInfo = treeList.CalcHitInfo(treeList.PointToClient(MousePosition));
            if (hitInfo.Node == null) return null;
            Boolean isNode = (keyState & 4) == 0;
            if (isNode)
                return hitInfo.Node;
            else
                return hitInfo.Node.ParentNode;
        }

        /// <summary>
        /// The catalog never accepts drops, so it can only act as a drag source.
        /// </summary>
        private void Elements_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Attached to both trees, so DragDrop can tell a catalog insert from a reorder within the
        /// route.
        /// </summary>
        private void Elements_BeforeDragNode(object sender, BeforeDragNodeEventArgs e)
        {
            dragNodeSource = sender as TreeList;
        }

        /// <summary>
        /// Attached to both trees: clicking empty space clears the selection. Passing 0 as keyState
        /// means Shift is never considered here.
        /// </summary>
        private void GeoFenciesSelected_Click(object sender, EventArgs e)
        {
            var dropNode = CalculatePosition(((TreeList)sender), 0);
            if (dropNode == null) ((TreeList)sender).Selection.Clear();
        }

        /// <summary>
        /// The Delete key does the same as the remove button: delete the selected rows, renumber,
        /// refresh.
        /// </summary>
        private void GeoFenciesSelected_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    GeoFenciesSelected.DeleteSelectedNodes();
                    RearrangeRoutes();
                    GeoFenciesSelected.RefreshDataSource();
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Grid shortcuts: Insert and Delete go to the shared HandleDeleteKey helper, Ctrl+C copies
        /// the focused route and Ctrl+V pastes a route.
        /// </summary>
        private void gridView_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Insert:
                    GridViewExtenders.HandleDeleteKey(gridView, this.routesList, e, null);
                    break;
                case Keys.C:
                    if (e.Control)
                    {
                        gridView_CopyToClipboard();
                        e.Handled = true;
                    }
                    break;
                case Keys.V:
                    if (e.Control)
                    {
                        gridView_PasteFromClipboard();
                        e.Handled = true;
                    }
                    break;
                case Keys.Delete:
                    // Save the changes made in the currently focused route's geozones property
                    var route = gridView.GetFocusedRow() as Route;
                    if (route != null)
                    {
                        route.GeoFences = currGeoFencesDS.Select(x => x.GUID).ToList();
                    }

                    // As with the delete button, the focus handler is detached during deletion.
                    // The callback passed here also reloads the middle tree afterwards.
                    gridView.FocusedRowChanged -= gridView_FocusedRowChanged;
                    GridViewExtenders.HandleDeleteKey(gridView, this.routesList, e, repositoryItemButtonEdit_ButtonClick);
                    gridView.FocusedRowChanged += gridView_FocusedRowChanged;
                    break;
            }
        }

        /// <summary>
        /// Serializes the focused route into a memory stream and puts the bytes on the clipboard in
        /// the Serializable format. The route's geozones are updated from currGeoFencesDS first, so
        /// the copy includes unsaved edits. The stream is disposed in every case, including the
        /// early return when no route is focused.
        /// </summary>
        void gridView_CopyToClipboard()
        {
            var m = new MemoryStream();
            try
            {
                var route = gridView.GetFocusedRow() as Route;
                if (route == null) return;
                route.GeoFences = currGeoFencesDS.Select(x => x.GUID).ToList();

                var serializer = new SharpSerializer(GlobalSettings.serializerXmlSettings);
                serializer.Serialize(route, m);
                try
                {
                    // Only a clipboard failure is caught and reported here; a serialization error
                    // leaves the method once the stream has been disposed.
                    Clipboard.SetData(DataFormats.Serializable, m.ToArray());
                }
                catch (Exception caughtException)
                {
                    GlobalSettings.LogError(str_CantPaste, caughtException);
                    XtraMessageBox.Show(caughtException.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                m.Dispose();
            }
        }

        /// <summary>
        /// Reads clipboard bytes in the Serializable format and deserializes them as a Route.
        /// Anything that is not a Route is logged as a warning and skipped, and any exception is
        /// logged and shown with str_CantPaste.
        /// </summary>
        void gridView_PasteFromClipboard()
        {
            try
            {
                // Retrieves the data from the clipboard.
                var arrayOfBytes = Clipboard.GetData(DataFormats.Serializable) as byte[];
                // Determines whether the data is in a format you can use.
                if (arrayOfBytes != null)
                {
                    var memStream = new MemoryStream(arrayOfBytes);
                    try
                    {
                        var route = new SharpSerializer(ZennoDor.SchemeStorage.OwnTypesBinder.XmlSettings()).Deserialize(memStream) as Route;
                        if (route == null)
                        {
                            GlobalSettings.LogWarn("Deserialized object is null, there's nothing to paste");
                            return;
                        }

                        // A pasted route gets fresh RouteGuid and RouteReserveGuid values, so it
                        // does not share identifiers with the route it was copied from.
                        route.RouteGuid = Guid.NewGuid();
                        route.RouteReserveGuid = Guid.NewGuid();

                        routesList.Add(route);
                        this.gridControl.RefreshDataSource();
                        // Moving to the last row focuses the pasted route, which goes through
                        // gridView_FocusedRowChanged and loads its geozones.
                        gridView.MoveLast();
                    }
                    finally
                    {
                        memStream.Dispose();
                    }
                }
            }
            catch (Exception caughtException)
            {
                GlobalSettings.LogError(str_CantPaste, caughtException);
                XtraMessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// One ImageAttributes instance is shared by all tinted image draws; its color matrix is
        /// replaced before each use.
        /// </summary>
        private readonly ImageAttributes qAttr = new ImageAttributes();
        public RepositoryItemButtonEdit buttonEdit = new RepositoryItemButtonEdit { Name = "buttonEdit" };

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from left to right: the route grid (178 px), a splitter, the route
        /// geozone tree (236 px), a splitter, a fixed 50 px column with the "&lt;&lt;" add and
        /// "&gt;&gt;" remove buttons, and the catalog tree (266 px). It also wires the grid, tree,
        /// button and settings events. The route cell editor has a default Ellipsis button and a
        /// Delete button; the route geozone cells have Up, Down and Delete.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.removeFromPathButton = new DevExpress.XtraEditors.SimpleButton();
            this.addToPathButton = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.geoFenciesGroupBox = new DevExpress.XtraEditors.GroupControl();
            this.GeoFenciesSelected = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.geoFenciesButton = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.elementsGroupBox = new DevExpress.XtraEditors.GroupControl();
            this.Elements = new DevExpress.XtraTreeList.TreeList();
            this.elementsTreeListColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.elementsButton = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.routeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.geoFenciesGroupBox)).BeginInit();
            this.geoFenciesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GeoFenciesSelected)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.geoFenciesButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.elementsGroupBox)).BeginInit();
            this.elementsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Elements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.elementsButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.routeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.panelControl3);
            this.layoutControl1.Controls.Add(this.panelControl2);
            this.layoutControl1.Controls.Add(this.panelControl4);
            this.layoutControl1.Controls.Add(this.panelControl1);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1008, 234, 250, 350);
            this.layoutControl1.OptionsCustomizationForm.ShowLayoutTreeView = false;
            this.layoutControl1.OptionsCustomizationForm.ShowLoadButton = false;
            this.layoutControl1.OptionsCustomizationForm.ShowRedoButton = false;
            this.layoutControl1.OptionsCustomizationForm.ShowSaveButton = false;
            this.layoutControl1.OptionsCustomizationForm.ShowUndoButton = false;
            this.layoutControl1.Root = this.layoutControlGroup;
            this.layoutControl1.Size = new System.Drawing.Size(750, 439);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.removeFromPathButton);
            this.panelControl3.Controls.Add(this.addToPathButton);
            this.panelControl3.Location = new System.Drawing.Point(434, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(50, 439);
            this.panelControl3.TabIndex = 7;
            // 
            // removeFromPathButton
            // 
            this.removeFromPathButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.removeFromPathButton.Enabled = false;
            this.removeFromPathButton.Location = new System.Drawing.Point(7, 230);
            this.removeFromPathButton.Name = "removeFromPathButton";
            this.removeFromPathButton.Size = new System.Drawing.Size(35, 23);
            this.removeFromPathButton.TabIndex = 1;
            this.removeFromPathButton.Text = ">>";
            this.removeFromPathButton.ToolTip = "Removes elements";
            this.removeFromPathButton.Click += new System.EventHandler(this.removeFromPathButton_Click);
            // 
            // addToPathButton
            // 
            this.addToPathButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.addToPathButton.Enabled = false;
            this.addToPathButton.Location = new System.Drawing.Point(7, 186);
            this.addToPathButton.Name = "addToPathButton";
            this.addToPathButton.Size = new System.Drawing.Size(35, 23);
            this.addToPathButton.TabIndex = 0;
            this.addToPathButton.Text = "<<";
            this.addToPathButton.ToolTip = "Adds elements";
            this.addToPathButton.Click += new System.EventHandler(this.addToPathButton_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.geoFenciesGroupBox);
            this.panelControl2.Location = new System.Drawing.Point(188, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(236, 439);
            this.panelControl2.TabIndex = 6;
            // 
            // geoFenciesGroupBox
            // 
            this.geoFenciesGroupBox.Controls.Add(this.GeoFenciesSelected);
            this.geoFenciesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.geoFenciesGroupBox.Enabled = false;
            this.geoFenciesGroupBox.Location = new System.Drawing.Point(2, 2);
            this.geoFenciesGroupBox.Name = "geoFenciesGroupBox";
            this.geoFenciesGroupBox.Size = new System.Drawing.Size(232, 435);
            this.geoFenciesGroupBox.TabIndex = 0;
            this.geoFenciesGroupBox.Text = "Route";
            // 
            // GeoFenciesSelected
            // 
            this.GeoFenciesSelected.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.GeoFenciesSelected.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GeoFenciesSelected.Location = new System.Drawing.Point(2, 23);
            this.GeoFenciesSelected.Name = "GeoFenciesSelected";
            this.GeoFenciesSelected.OptionsBehavior.AutoChangeParent = false;
            this.GeoFenciesSelected.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.GeoFenciesSelected.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
            this.GeoFenciesSelected.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Standard;
            this.GeoFenciesSelected.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.GeoFenciesSelected.OptionsSelection.MultiSelect = true;
            this.GeoFenciesSelected.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.GeoFenciesSelected.OptionsView.ShowColumns = false;
            this.GeoFenciesSelected.OptionsView.ShowHorzLines = false;
            this.GeoFenciesSelected.OptionsView.ShowIndentAsRowStyle = true;
            this.GeoFenciesSelected.OptionsView.ShowIndicator = false;
            this.GeoFenciesSelected.OptionsView.ShowVertLines = false;
            this.GeoFenciesSelected.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.geoFenciesButton});
            this.GeoFenciesSelected.Size = new System.Drawing.Size(228, 410);
            this.GeoFenciesSelected.TabIndex = 0;
            this.GeoFenciesSelected.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.Elements_BeforeDragNode);
            this.GeoFenciesSelected.CustomDrawNodeImages += new DevExpress.XtraTreeList.CustomDrawNodeImagesEventHandler(this.Elements_CustomDrawNodeImages);
            this.GeoFenciesSelected.Click += new System.EventHandler(this.GeoFenciesSelected_Click);
            this.GeoFenciesSelected.DragDrop += new System.Windows.Forms.DragEventHandler(this.GeoFenciesSelected_DragDrop);
            this.GeoFenciesSelected.DragOver += new System.Windows.Forms.DragEventHandler(this.GeoFenciesSelected_DragOver);
            this.GeoFenciesSelected.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GeoFenciesSelected_KeyDown);
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.ColumnEdit = this.geoFenciesButton;
            this.treeListColumn1.FieldName = "Name";
            this.treeListColumn1.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowMove = false;
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn1.OptionsColumn.AllowSort = false;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // geoFenciesButton
            // 
            this.geoFenciesButton.AutoHeight = false;
            this.geoFenciesButton.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Up),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.geoFenciesButton.Name = "geoFenciesButton";
            this.geoFenciesButton.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.geoFenciesButton.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonPressed);
            // 
            // panelControl4
            // 
            this.panelControl4.Controls.Add(this.elementsGroupBox);
            this.panelControl4.Location = new System.Drawing.Point(484, 0);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(266, 439);
            this.panelControl4.TabIndex = 5;
            // 
            // elementsGroupBox
            // 
            this.elementsGroupBox.Controls.Add(this.Elements);
            this.elementsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementsGroupBox.Enabled = false;
            this.elementsGroupBox.Location = new System.Drawing.Point(2, 2);
            this.elementsGroupBox.Name = "elementsGroupBox";
            this.elementsGroupBox.Size = new System.Drawing.Size(262, 435);
            this.elementsGroupBox.TabIndex = 0;
            this.elementsGroupBox.Text = "Properties";
            // 
            // Elements
            // 
            this.Elements.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.elementsTreeListColumn});
            this.Elements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Elements.Location = new System.Drawing.Point(2, 23);
            this.Elements.Name = "Elements";
            this.Elements.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
            this.Elements.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Standard;
            this.Elements.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Smart;
            this.Elements.OptionsFind.AlwaysVisible = true;
            this.Elements.OptionsFind.FindDelay = 100;
            this.Elements.OptionsFind.FindMode = DevExpress.XtraTreeList.FindMode.Always;
            this.Elements.OptionsFind.ShowClearButton = false;
            this.Elements.OptionsFind.ShowCloseButton = false;
            this.Elements.OptionsFind.ShowFindButton = false;
            this.Elements.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.Elements.OptionsSelection.MultiSelect = true;
            this.Elements.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.Elements.OptionsView.ShowColumns = false;
            this.Elements.OptionsView.ShowHorzLines = false;
            this.Elements.OptionsView.ShowIndentAsRowStyle = true;
            this.Elements.OptionsView.ShowIndicator = false;
            this.Elements.OptionsView.ShowVertLines = false;
            this.Elements.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.elementsButton});
            this.Elements.Size = new System.Drawing.Size(258, 410);
            this.Elements.TabIndex = 1;
            this.Elements.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.Elements_FilterNode);
            this.Elements.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.Elements_BeforeDragNode);
            this.Elements.CustomDrawNodeImages += new DevExpress.XtraTreeList.CustomDrawNodeImagesEventHandler(this.Elements_CustomDrawNodeImages);
            this.Elements.Click += new System.EventHandler(this.GeoFenciesSelected_Click);
            this.Elements.DragOver += new System.Windows.Forms.DragEventHandler(this.Elements_DragOver);
            this.Elements.DoubleClick += new System.EventHandler(this.Elements_DoubleClick);
            // 
            // elementsTreeListColumn
            // 
            this.elementsTreeListColumn.FieldName = "Name";
            this.elementsTreeListColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.elementsTreeListColumn.Name = "elementsTreeListColumn";
            this.elementsTreeListColumn.OptionsColumn.AllowEdit = false;
            this.elementsTreeListColumn.OptionsColumn.AllowMove = false;
            this.elementsTreeListColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.elementsTreeListColumn.OptionsColumn.AllowSort = false;
            this.elementsTreeListColumn.OptionsColumn.ReadOnly = true;
            this.elementsTreeListColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.elementsTreeListColumn.Visible = true;
            this.elementsTreeListColumn.VisibleIndex = 0;
            // 
            // elementsButton
            // 
            this.elementsButton.AutoHeight = false;
            this.elementsButton.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Up),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.elementsButton.Name = "elementsButton";
            this.elementsButton.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.gridControl);
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(178, 439);
            this.panelControl1.TabIndex = 4;
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.routeBindingSource;
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit});
            this.gridControl.ShowOnlyPredefinedDetails = true;
            this.gridControl.Size = new System.Drawing.Size(178, 439);
            this.gridControl.TabIndex = 1;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            this.gridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridView_KeyDown);
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn});
            this.gridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridView.OptionsClipboard.CopyColumnHeaders = DevExpress.Utils.DefaultBoolean.False;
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
            this.gridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView_FocusedRowChanged);
            // 
            // gridColumn
            // 
            this.gridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn.Caption = "Routes";
            this.gridColumn.ColumnEdit = this.repositoryItemButtonEdit;
            this.gridColumn.FieldName = "Name";
            this.gridColumn.Name = "gridColumn";
            this.gridColumn.Visible = true;
            this.gridColumn.VisibleIndex = 0;
            // 
            // repositoryItemButtonEdit
            // 
            this.repositoryItemButtonEdit.AutoHeight = false;
            this.repositoryItemButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemButtonEdit.Name = "repositoryItemButtonEdit";
            this.repositoryItemButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit_ButtonPressed);
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem2,
            this.splitterItem1,
            this.layoutControlItem3,
            this.layoutControlItem5,
            this.splitterItem2});
            this.layoutControlGroup.Name = "Root";
            this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup.Size = new System.Drawing.Size(750, 439);
            this.layoutControlGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.panelControl1;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(178, 439);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.panelControl4;
            this.layoutControlItem2.Location = new System.Drawing.Point(484, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem2.Size = new System.Drawing.Size(266, 439);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.Location = new System.Drawing.Point(178, 0);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.Size = new System.Drawing.Size(10, 439);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.panelControl2;
            this.layoutControlItem3.Location = new System.Drawing.Point(188, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem3.Size = new System.Drawing.Size(236, 439);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.panelControl3;
            this.layoutControlItem5.Location = new System.Drawing.Point(434, 0);
            this.layoutControlItem5.MaxSize = new System.Drawing.Size(50, 0);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(50, 24);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlItem5.Size = new System.Drawing.Size(50, 439);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // splitterItem2
            // 
            this.splitterItem2.AllowHotTrack = true;
            this.splitterItem2.Location = new System.Drawing.Point(424, 0);
            this.splitterItem2.Name = "splitterItem2";
            this.splitterItem2.Size = new System.Drawing.Size(10, 439);
            // 
            // RoutesListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.layoutControl1);
            this.Name = "RoutesListControl";
            this.SettingsGroupIndex = 2;
            this.Size = new System.Drawing.Size(750, 439);
            this.Text = "Routes list form";
            this.SetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.RoutesListControl_SetControlSettings);
            this.GetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.RoutesListControl_GetControlSettings);
            this.Load += new System.EventHandler(this.FrmRoutesList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.geoFenciesGroupBox)).EndInit();
            this.geoFenciesGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GeoFenciesSelected)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.geoFenciesButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.elementsGroupBox)).EndInit();
            this.elementsGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Elements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.elementsButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.routeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Callback given to HandleDeleteKey from the route Delete button; it reloads the middle
        /// tree and the enabled state for the focused row.
        /// </summary>
        private void gridView_RowClick(GridView sender)
        {
            FillGeozonesDisplayData();
        }

        /// <summary>
        /// Maps a tree row in the route tree to its bound entry; drag-and-drop uses it to collect
        /// the moved entries.
        /// </summary>
        private ElementTreeListNode GetNodeFromCurrentItem(TreeListNode node)
        {
            return GeoFenciesSelected.GetDataRecordByNode(node) as ElementTreeListNode; ;
        }

        /// <summary>
        /// Callback given to HandleDeleteKey from the grid's Delete key; like gridView_RowClick, it
        /// reloads the geozone display.
        /// </summary>
        private void repositoryItemButtonEdit_ButtonClick(GridView sender)
        {
            FillGeozonesDisplayData();
        }
    }
}
