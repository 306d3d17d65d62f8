/*
 * Edits a list of routes, each holding an ordered list of point elements. LoadSettings unpacks the
 * stored routes into Settings_Routes, which Load binds to the routes grid; Load also fills the
 * available-points tree with every point element from m_ZennoDor. Focusing a route rebuilds
 * currGeoFencesDS, the working list of its linked points shown in the linked tree. Before focus
 * moves, and before save, delete or copy, that list is written back into the route. Points are
 * added, reordered and removed in currGeoFencesDS, and CorrectOrder then renumbers SortOrder,
 * which later node lookups use as the key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using DevExpress.XtraEditors;
using ZennoDor.Classes;
using System.IO;
using DevExpress.XtraBars;
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ZennoDor.Modules.ElementSelector;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraLayout;
using Polenter.Serialization;

namespace ZennoDor.Modules.DeviceDataHandler
{
	/// <summary>
	/// Module panel whose settings travel through the LoadControlSettings and SaveControlSettings
	/// events of ModuleControl, wired to LoadSettings and SaveSettings in InitializeComponent.
	/// </summary>
	public class RoutesListControl : ModuleControl 
     {
         /// <summary>
         /// Строковые константы
         /// </summary>
         [Translatable]
         public string str_CantPaste = "Can not insert: the data is not the pattern of Route!";

		 /// <summary>
		 /// Routes being edited: filled by LoadSettings, bound to the grid on Load, and written
		 /// back by SaveSettings. Insert, Delete and paste change this list directly.
		 /// </summary>
		 private List<Route> Settings_Routes;
         /// <summary>
         /// When null, loading only binds the grid and skips both trees. GetLinkedCopyGeoFences
         /// uses it without a check, so it must be assigned before a route can take focus.
         /// </summary>
         internal IZennoDor m_ZennoDor = null;
         /// <summary>
         /// One instance serves every icon draw in both trees; its color matrix is replaced before
         /// each draw.
         /// </summary>
         private readonly ImageAttributes imageAttributes;
         /// <summary>
         /// Linked points of the focused route in display order. After CorrectOrder, each entry's
         /// SortOrder equals its index. A focus change replaces the whole list rather than editing
         /// it, and the list is saved back as its Data values.
         /// </summary>
         public List<ElementTreeListNode> currGeoFencesDS;

         /// <summary>
         /// Tree where the current drag began. BeforeDragNode sets it on either tree, and DragDrop
         /// clears it; its value decides whether a drop adds points or reorders them.
         /// </summary>
         private TreeList _dragSourceGeoFences;
         private IContainer components;
         private LayoutControl layoutControl;
         private PanelControl availableGeoFencesPanel;
         private PanelControl routesPanel;
         private LayoutControlGroup layoutControlGroupRoot;
         private LayoutControlItem routesLayoutItem;
         private LayoutControlItem availableGeoFencesLayoutItem;
         private SplitterItem routesSplitterItem;
         private GridControl gridRoutesList;
         private GridView gridRoutesListView;
         private GridColumn colRouteName;
         private RepositoryItemButtonEdit routeNameButtonEdit;
         private BindingSource routesBindingSource;
         private PanelControl linkedGeoFencesPanel;
         private LayoutControlItem linkedGeoFencesLayoutItem;
         private GroupControl GeoFencesGroup;
         private GroupControl AvailableGeoFencesGroup;
         private TreeList LinkedGeoFencesTree;
         private TreeListColumn colLinkedGeoFenceName;
         private RepositoryItemButtonEdit linkedGeoFenceButtonEdit;
         private PanelControl buttonsPanel;
         private SimpleButton removeFenceBtn;
         private SimpleButton addFenceBtn;
         private LayoutControlItem buttonsLayoutItem;
         private TreeList AvailableGeoFencesTree;
         private TreeListColumn colAvailableGeoFenceName;
         private RepositoryItemButtonEdit availableGeoFenceButtonEdit;
         private SplitterItem geoFencesSplitterItem;

         public RepositoryItemButtonEdit buttonEdit = new RepositoryItemButtonEdit() { Name = @"TaskConstructor.Controls.Common.ButtonColorConstructor" };
         public RoutesListControl()
         {
             // Created here because the field is readonly; InitializeComponent does not touch it.
             this.imageAttributes = new ImageAttributes();
             InitializeComponent();
         }

         private void LoadSettings(object sender, ControlSettingsEventArgs e)
         {
             // Settings of any other type are ignored, leaving Settings_Routes as it was.
             RoutesSettings settings = e.Settings as RoutesSettings;
             if (settings == null) return;

             Settings_Routes = SettingsManager.Routes_Serialize(settings);

         }

         private void SaveSettings(object sender, ControlSettingsEventArgs e)
         {
             RoutesSettings settings = e.Settings as RoutesSettings;
             if (settings == null) return;

             // Edits in the linked tree live only in currGeoFencesDS, so the focused route takes
             // them first; otherwise the last changes would be missing from the saved settings.
             Route selRoute = gridRoutesListView.GetFocusedRow() as Route;
             if (selRoute != null)
             {
                 SettingsManager.Routes_SetFenceLinks_Serialize(selRoute, currGeoFencesDS.Select(a => a.Data).ToList());
             }

             SettingsManager.Routes_Deserialize(settings, Settings_Routes);
         }

         private void RoutesListControl_Load(object sender, EventArgs e)
         {
             // The data source is bound before the trees are built so that GetFocusedRow in the
             // overload can already return the first route.
             routesBindingSource.DataSource = Settings_Routes;
             RoutesListControl_Load();
         }

         private void RoutesListControl_Load()
         {
             // Without m_ZennoDor the panel shows the bound routes but no points.
             if (m_ZennoDor != null)
             {
                 GetElementProps getProps = new GetElementProps(m_ZennoDor.PropsProvider.GetProps);
                 GetSerialNo getSN = new GetSerialNo(m_ZennoDor.GetSerialNumber);
                 GetElementNodeInfo getONI = new GetElementNodeInfo(m_ZennoDor.GetElementNodeInfo);
                 GetImageProps getImageProps = new GetImageProps(m_ZennoDor.GetImageProps);
                 // Both trees take this icon collection as SelectImageList, so the image indices
                 // drawn in CustomDrawNodeImages resolve against it.
                 ImageCollection images = ImageManager.GetIcons(m_ZennoDor, ElementType.Point)[0];

                 // A null result leaves the available tree empty; the rest of the setup still
                 // runs.
                 var routesROList = m_ZennoDor.GetElements(ElementType.Point, Guid.Empty, true);
                 var allROElements = new List<ElementTreeListNode>();
                 if (routesROList != null)
                 {
                     // igr is passed by reference starting at 1; its value afterwards is not read
                     // here.
                     int igr = 1;
                     var allROsubElements = routesROList.ConvertToElementTreeListNodeList(false, false, ref igr,
                                                                                  null, null, null, null, null, true);

                     // Icons are built on each node in two passes: first from element properties,
                     // serial number and node info, then from image properties against the shared
                     // collection.
                     ElementManager.ConstructElementIcons(allROsubElements, ElementType.Point, getProps, getSN, getONI);
                     ImageManager.ConstructElementIcons(allROsubElements, ElementType.Point, getImageProps, images);
                     allROElements.AddRange(allROsubElements);
                 }
                 ExtendTreeList.FillAscnDescnList(AvailableGeoFencesTree, allROElements);
                 AvailableGeoFencesTree.BestFitColumns();
                 AvailableGeoFencesTree.SelectImageList = images;

                 LinkedGeoFencesTree.SelectImageList = images;

                 // Clears the linked tree so no stale points show when no route is focused.
                 ExtendTreeList.FillAscnDescnList(LinkedGeoFencesTree, null);

                 //обновление вида
                 var route = gridRoutesListView.GetFocusedRow() as Route;
                 // Only a route that already has focus after binding gets its links loaded here;
                 // later changes go through RouteFragmentChanged.
                 if (route != null)
                 {
                     currGeoFencesDS = GetLinkedCopyGeoFences(SettingsManager.Routes_GetFenceLinks_Deserialize(route));
                     ExtendTreeList.FillAscnDescnList(LinkedGeoFencesTree, currGeoFencesDS);
                 }
                 GeoFencesGroup.Controls.Add(LinkedGeoFencesTree);
             }
         }

         /// <summary>
         /// The previous row is read through PrevFocusedRowHandle and saved before
         /// RouteFragmentChanged replaces currGeoFencesDS. In the reverse order, the new route's
         /// points would be written onto the old route and the old edits would be lost.
         /// </summary>
         private void gridRoutesListView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
         {
             Route selRoute = gridRoutesListView.GetRow(e.PrevFocusedRowHandle) as Route;
             if (selRoute != null)
             {
                 SettingsManager.Routes_SetFenceLinks_Serialize(selRoute, currGeoFencesDS.Select(a => a.Data).ToList());
             }

             //обновление вида
             RouteFragmentChanged();
         }

         private void RouteFragmentChanged()
         {
             // Emptied first so that a non-route focus leaves nothing shown.
             ExtendTreeList.FillAscnDescnList(LinkedGeoFencesTree, null);
             Route selRoute = gridRoutesListView.GetFocusedRow() as Route;
             // A Route row enables both trees and the add/remove buttons and loads its links. Any
             // other focus, such as no row, disables them all.
             if (selRoute != null)
             {

                 GeoFencesGroup.Enabled = true;
                 AvailableGeoFencesGroup.Enabled = true;
                 addFenceBtn.Enabled = true;
                 removeFenceBtn.Enabled = true;

                 currGeoFencesDS = GetLinkedCopyGeoFences(SettingsManager.Routes_GetFenceLinks_Deserialize(selRoute));
                 ExtendTreeList.FillAscnDescnList(LinkedGeoFencesTree, currGeoFencesDS);

             }
             else
             {
                 GeoFencesGroup.Enabled = false;
                 AvailableGeoFencesGroup.Enabled = false;
                 addFenceBtn.Enabled = false;
                 removeFenceBtn.Enabled = false;
             }
         }

         /// <summary>
         /// Rebuilds the full point list, then walks the stored Guids in order and clones each
         /// match, giving SortOrder = number added so far. The indices stay contiguous even when a
         /// Guid has no match: links [A, X, B] with X unknown give A→0, B→1. A Guid listed twice
         /// yields two separate clones.
         /// </summary>
         private List<ElementTreeListNode> GetLinkedCopyGeoFences(IEnumerable<Guid> GeoFencesGuids)
         {
             List<ElementTreeListNode> linkedElementsDS = new List<ElementTreeListNode>();
             ImageCollection images = ImageManager.GetIcons(m_ZennoDor, ElementType.Point)[0];
             GetElementProps getProps2 = new GetElementProps(m_ZennoDor.PropsProvider.GetProps);
             GetSerialNo getSN2 = new GetSerialNo(m_ZennoDor.GetSerialNumber);
             GetElementNodeInfo getONI2 = new GetElementNodeInfo(m_ZennoDor.GetElementNodeInfo);
             GetImageProps getImageProps2 = new GetImageProps(m_ZennoDor.GetImageProps);

             // Fetched again on every call, so points removed since Load drop out of the route's
             // list.
             var routesROList2 = m_ZennoDor.GetElements(ElementType.Point, Guid.Empty, true);
             if (routesROList2 != null)
             {
                 int igr2 = 1;
                 var allROsubElements2 = routesROList2.ConvertToElementTreeListNodeList(false, false, ref igr2, null, null,
                                                                              null,
                                                                              null,
                                                                              null,
                                                                              true);

                 ElementManager.ConstructElementIcons(allROsubElements2, ElementType.Point, getProps2, getSN2,
                                                      getONI2);
                 ImageManager.ConstructElementIcons(allROsubElements2, ElementType.Point, getImageProps2, images);
                 foreach (
                     var el2 in GeoFencesGuids)
                 {
                     // Linear search per Guid; the first node with that Id wins.
                     var rute2 = allROsubElements2.FirstOrDefault(a => a.Id == el2);
                     if (rute2 != null)
                     {

                         var newtli2 = NewRouteListNode(rute2, linkedElementsDS.Count);
                         linkedElementsDS.Add(newtli2);

                     }

                 }
             }

             return linkedElementsDS;
         }

         private void AvailableGeoFencesTree_DoubleClick(object sender, EventArgs e)
         {
             // Double-click and the add button both append the whole selection of the available
             // tree.
             AddRnlElements(-1);
         }

         private void addFenceBtn_Click(object sender, EventArgs e)
         {
             AddRnlElements(-1);
         }

         /// <summary>
         /// метод для добавления выбранного в панели доступных -точек Чекпоинтов в AR_Route
         /// </summary>
         private void AddRnlElements(int insertpos = -1)
         {
             // Collects the new nodes so they can be focused and selected after the tree
             // refreshes.
             var tl_sn = new List<ElementTreeListNode>();
             foreach (TreeListNode el2 in AvailableGeoFencesTree.Selection)
             {
                 var tn2 = AvailableGeoFencesTree.GetDataRecordByNode(el2) as ElementTreeListNode;
                 // Group and parameter rows are skipped, so selecting a group adds none of its
                 // children.
                 if (tn2 == null || tn2.Type != GroupNodeType.Element)
                     continue;
                 // With no focused route, every selected node is skipped and nothing is added.
                 if (!(gridRoutesListView.GetFocusedRow() is Route))
                     continue;

                 // The SortOrder given here is provisional; CorrectOrder below replaces it with
                 // the final index.
                 var newtli = NewRouteListNode(tn2, currGeoFencesDS.Count);
                 if (insertpos == -1)
                     currGeoFencesDS.Add(newtli);
                 else
                 {
                     // Consecutive inserts keep the selection's order: insertpos 2 with two nodes
                     // puts them at 2 and 3, pushing the old entry at 2 to 4.
                     currGeoFencesDS.Insert(insertpos++, newtli);
                 }
                 tl_sn.Add(newtli);
             }

             // Must run before FindNodeByKeyID, because the lookups below use the renumbered
             // SortOrder values.
             CorrectOrder();

             LinkedGeoFencesTree.RefreshDataSource();
             LinkedGeoFencesTree.Selection.Clear();
             if (tl_sn.Count > 0)
                 LinkedGeoFencesTree.FocusedNode = LinkedGeoFencesTree.FindNodeByKeyID(tl_sn[0].SortOrder);
             foreach (var cp in tl_sn)
             {
                 LinkedGeoFencesTree.Selection.Add(LinkedGeoFencesTree.FindNodeByKeyID(cp.SortOrder));

             }
         }

         private ElementTreeListNode NewRouteListNode(ElementTreeListNode rn, int insertpos)
         {
             // The clone gets its own SortOrder, Index and Type; Data and ColorManipulationMatrix
             // are then set again from the source node.
             ElementTreeListNode newtli = CommonFunctions.Clone<ElementTreeListNode>(rn);
             newtli.Data = rn.Data;
             newtli.SortOrder = insertpos;
             // Index -1 separates these route copies from the nodes of the available tree.
             newtli.Index = -1;

             newtli.Type = GroupNodeType.Element;
             newtli.ColorManipulationMatrix = rn.ColorManipulationMatrix;
             return newtli;
         }

         private void routeNameButtonEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
         {
             var btnclicked = e.Button.Kind;
             // The default button of the name editor is the ellipsis; it opens the caption editor
             // for the focused route.
             if (btnclicked == ButtonPredefines.Ellipsis)
             {
                 var route = gridRoutesListView.GetFocusedRow() as Route;
                 if (route == null)
                     return;

                 // Commits and closes the in-cell editor before the dialog opens.
                 gridRoutesListView.PostEditor();
                 gridRoutesListView.CloseEditor();
                 var caption = new DeviceMultiCaption(string.Empty);
                 // The current name is loaded under the current caption language. Only an accepted
                 // dialog writes DefaultCaption back to Name.
                 caption.SetCaption(route.Name, CaptionLanguage.Current);
                 var form = new ConstructorEditCaptionForm();
                 form.Font = Font;
                 Localization.TranslateControl(form);
                 form.Caption = caption;
                 form.ShowDialog(this);
                 if (form.IsAccepted)
                     route.Name = caption.DefaultCaption;
                 return;
             }
             // Any button other than ellipsis and Delete is ignored.
             if (btnclicked != ButtonPredefines.Delete)
                 return;

             var selRoute = gridRoutesListView.GetFocusedRow() as Route;
             if (selRoute != null)
             {
                 // Saves the current links before the route is removed, the same step the Delete
                 // key takes.
                 SettingsManager.Routes_SetFenceLinks_Serialize(selRoute, currGeoFencesDS.Select(a => a.Data).ToList());
             }

             // The focus handler is detached during the delete so the focus change it causes
             // cannot write the deleted route's links onto the row left at the old handle. The
             // callback RouteFragmentChanged reloads the panel for the new focus, and the handler
             // is attached again afterwards.
             gridRoutesListView.FocusedRowChanged -= new FocusedRowChangedEventHandler(gridRoutesListView_FocusedRowChanged);
             gridRoutesListView.ProcessKeyOnView(Settings_Routes, new KeyEventArgs(Keys.Delete), gv => RouteFragmentChanged());
             gridRoutesListView.FocusedRowChanged += new FocusedRowChangedEventHandler(gridRoutesListView_FocusedRowChanged);
         }

         /// <summary>
         /// Shared by both trees. Parameter rows fall back to default drawing. Every other row is
         /// marked handled, so nothing is drawn for it when the tree has no image list.
         /// </summary>
         private void LinkedGeoFencesTree_CustomDrawNodeImages(object sender, CustomDrawNodeImagesEventArgs e)
         {
             ElementTreeListNode curNode = ((TreeList)sender).GetDataRecordByNode(e.Node) as ElementTreeListNode;
             if (curNode == null || curNode.Type == GroupNodeType.Parameter) return;
             e.Handled = true;

             ImageCollection images = (ImageCollection)(((TreeList)sender).SelectImageList);
             if (images == null) return;

             Image img;

             // A negative index means the node has no own icon; a group then gets only its base
             // image.
             if (e.SelectImageIndex >= 0)
                 img = images.Images[e.SelectImageIndex];
             else
                 img = null;


             switch (curNode.Type)
             {
                 case GroupNodeType.Group:
                     // A group draws the "Group" image and then its own icon shrunk inside it. The
                     // offsets scale with mult = width / 32: a 32-pixel icon gives mult 1 and is
                     // drawn at (X+3, Y+5) as 26×26.
                     var image = images.Images["Group"];
                     lock (image)
                     {
                         e.Graphics.DrawImage(image, e.SelectImageLocation);
                     }
                     if (img != null)
                         lock (img)
                         {
                             var mult = img.Width / 32f;
                             // The node's ColorManipulationMatrix tints the icon through the
                             // shared imageAttributes.
                             imageAttributes.SetColorMatrix(new ColorMatrix(curNode.ColorManipulationMatrix));
                             e.Graphics.DrawImage
                                 (img,
                                  new Rectangle((int)(e.SelectImageLocation.X + 3f * mult), (int)(e.SelectImageLocation.Y + 5f * mult), (int)(img.Width - 6f * mult), (int)(img.Height - 6f * mult))
                                  , 0, 0, img.Width, img.Height,
                                  GraphicsUnit.Pixel, imageAttributes);
                         }
                     break;
                 case GroupNodeType.Element:
                     if (img != null)
                         lock (img)
                         {
                             // Element icons are drawn at full size at the image location, tinted
                             // the same way.
                             imageAttributes.SetColorMatrix(new ColorMatrix(curNode.ColorManipulationMatrix));
                             e.Graphics.DrawImage
                                 (img,
                                  new Rectangle(e.SelectImageLocation.X, e.SelectImageLocation.Y, img.Width, img.Height)
                                  , 0, 0, img.Width, img.Height,
                                  GraphicsUnit.Pixel, imageAttributes);
                         }
                     break;
             }
         }

         private void AvailableGeoFencesTree_FilterNode(object sender, FilterNodeEventArgs e)
         {
             // With an empty find box the tree filters nodes in its default way.
             if (string.IsNullOrEmpty(e.Node.TreeList.FindFilterText))
                 return;

             e.Handled = true;
             // Matching nodes stay visible and are selected together with their ancestors. The
             // search result therefore becomes the selection that add and double-click use; group
             // ancestors are skipped there because they are not elements.
             e.Node.Visible = e.IsFitDefaultFilter;
             if (e.IsFitDefaultFilter)
                 HighlightTreeListNode(e.Node);
         }

         /// <summary>
         /// Selects the node and then each ancestor in turn; the recursion ends at the root, whose
         /// ParentNode is null.
         /// </summary>
         private static void HighlightTreeListNode(TreeListNode current_node)
         {
             if (current_node == null)
                 return;

             if (!current_node.Selected)
                 current_node.Selected = true;

             HighlightTreeListNode(current_node.ParentNode);
         }

         private void removeFenceBtn_Click(object sender, EventArgs e)
         {
             // Deletes every selected linked point, then renumbers and refreshes so the SortOrder
             // keys stay equal to the positions.
             LinkedGeoFencesTree.DeleteSelectedNodes();
             CorrectOrder();
             LinkedGeoFencesTree.RefreshDataSource();
         }

         /// <summary>
         /// упорядочивает индексы для фенсов
         /// </summary>
         void CorrectOrder()
         {
             // Restores the SortOrder == index rule after any insert or removal: removing the
             // middle of [0, 1, 2] leaves [0, 1].
             int rankpos = 0;
             foreach (ElementTreeListNode cp in currGeoFencesDS)
             {
                 cp.SortOrder = rankpos++;
             }
         }
         void MoveUpFences(object sender, ButtonPressedEventArgs e)
         {
             // Handles the Up, Down and Delete buttons of the linked tree's row editor.
             var btnclicked = e.Button.Kind;
             switch (btnclicked)
             {
                 case ButtonPredefines.Up:
                     {
                         ElementTreeListNode cRoute = LinkedGeoFencesTree.GetDataRecordByNode(LinkedGeoFencesTree.FocusedNode) as ElementTreeListNode;
                         if (cRoute == null)
                             return;
                         // The neighbour is found by SortOrder = index − 1, which relies on
                         // CorrectOrder having been kept up to date.
                         int tlinexoc = currGeoFencesDS.IndexOf(cRoute);

                         int rankposoc = tlinexoc - 1;

                         var replaceRoute = currGeoFencesDS.FirstOrDefault(a => a.SortOrder == rankposoc);
                         if (replaceRoute == null) //случай самого вверхнего признака
                             return;

                         // Swap by removal and reinsert. With [A, B, C] and C focused (index 2),
                         // rankposoc is 1 and B is removed too, leaving [A]. C goes in at 1 and B
                         // at 2, giving [A, C, B].
                         currGeoFencesDS.Remove(cRoute);
                         currGeoFencesDS.Remove(replaceRoute);
                         currGeoFencesDS.Insert(rankposoc, cRoute);
                         currGeoFencesDS.Insert(tlinexoc, replaceRoute);
                         cRoute.SortOrder = rankposoc;
                         replaceRoute.SortOrder = tlinexoc;

                         LinkedGeoFencesTree.RefreshDataSource();
                         // Focus follows the moved node to its new key.
                         LinkedGeoFencesTree.FocusedNode = LinkedGeoFencesTree.FindNodeByKeyID(rankposoc);

                         break;
                     }
                 case ButtonPredefines.Down:
                     {
                         ElementTreeListNode cRoute = LinkedGeoFencesTree.GetDataRecordByNode(LinkedGeoFencesTree.FocusedNode) as ElementTreeListNode;
                         if (cRoute == null)
                             return;
                         // Mirror of Up. With [A, B, C] and A focused, B is the neighbour. After
                         // both removals [C] remains; B goes in at 0 and A at 1, giving [B, A, C].
                         int tlinexoc = currGeoFencesDS.IndexOf(cRoute);

                         int rankposoc = tlinexoc + 1;

                         var replaceRoute = currGeoFencesDS.FirstOrDefault(a => a.SortOrder == rankposoc);
                         // The last entry has no neighbour at index + 1, so nothing moves.
                         if (replaceRoute == null) //случай самого нижнего признака
                             return;

                         currGeoFencesDS.Remove(cRoute);
                         currGeoFencesDS.Remove(replaceRoute);
                         currGeoFencesDS.Insert(tlinexoc, replaceRoute);
                         currGeoFencesDS.Insert(rankposoc, cRoute);
                         cRoute.SortOrder = rankposoc;
                         replaceRoute.SortOrder = tlinexoc;

                         LinkedGeoFencesTree.RefreshDataSource();
                         LinkedGeoFencesTree.FocusedNode = LinkedGeoFencesTree.FindNodeByKeyID(rankposoc);

                         break;
                     }
                 case ButtonPredefines.Delete:
                     {
                         if (LinkedGeoFencesTree.FocusedNode == null)
                             return;

                         // Removes only the focused node, not the whole selection.
                         LinkedGeoFencesTree.DeleteNode(LinkedGeoFencesTree.FocusedNode);
                         CorrectOrder();
                         LinkedGeoFencesTree.RefreshDataSource();

                         break;
                     }
                 default: break;
             }


         }

         private void LinkedGeoFencesTree_DragOver(object sender, DragEventArgs e)
         {
             // Any dragged tree node is accepted as a move; DragDrop decides from
             // _dragSourceGeoFences what the move means.
             e.Effect = DragDropEffects.None;
             if (e.Data.GetDataPresent(typeof(TreeListNode)))
             {
                 e.Effect = DragDropEffects.Move;
             }
         }

         private void LinkedGeoFencesTree_BeforeDragNode(object sender, BeforeDragNodeEventArgs e)
         {
             // Attached to both trees, so sender identifies the source of the drag.
             _dragSourceGeoFences = sender as TreeList;
         }

         private void LinkedGeoFencesTree_DragDrop(object sender, DragEventArgs e)
         {
             if (e.Effect == DragDropEffects.Move) //если перетаскивает
             {
                 // A drop from the available tree adds that tree's whole selection, not only the
                 // dragged node. Dropping on a linked node inserts before it at its SortOrder;
                 // dropping on empty space appends.
                 if (_dragSourceGeoFences == AvailableGeoFencesTree)
                 {
                     TreeListNode targetNode = GetDragDropEventTargetNode((TreeList)sender, e.KeyState);
                     if (targetNode != null)
                     {
                         var element = LinkedGeoFencesTree.GetDataRecordByNode(targetNode) as ElementTreeListNode;
                         AddRnlElements(element.SortOrder);  //случай перетащить в набор выбранных
                     }
                     else
                     {   //если в пустое место 
                         AddRnlElements(-1);
                     }
                 }
                 else if (_dragSourceGeoFences == LinkedGeoFencesTree) //перетаскивание в ранге
                 {
                     TreeListNode targetNode = GetDragDropEventTargetNode((TreeList)sender, e.KeyState);
                     int insertpos = 0;
                     int targetpos = -1;
                     if (targetNode != null)
                     {
                         var targetEl = LinkedGeoFencesTree.GetDataRecordByNode(targetNode) as ElementTreeListNode;
                         insertpos = targetEl.SortOrder;
                         targetpos = targetEl.SortOrder;
                     }

                     // The moved set is the linked tree's selection, in selection order.
                     List<ElementTreeListNode> MovedFences = LinkedGeoFencesTree.Selection.Cast<TreeListNode>().
                         Select(p => LinkedGeoFencesTree.GetDataRecordByNode(p) as ElementTreeListNode).ToList();
                     if (MovedFences.Count == 1)
                     {
                         if (targetpos == MovedFences[0].SortOrder) //случай дропа на себя
                             return;
                     }
                     // The target stays in place only when every moved point already sits
                     // above it; then the insert index is pushed one past it so the dragged block
                     // lands below the target.
                     bool isTargetNodeDismounted = targetpos != -1
                                   && !(MovedFences.Max(a => a.SortOrder) >= insertpos);
                     // Each moved point above the target shifts the insert index up by one. With
                     // [A, B, C, D], dropping A on C gives targetpos 2, dismounted true, insertpos
                     // 2 − 1 + 1 = 2, and [B, C, A, D]. Dropping D on B gives insertpos 1 and [A,
                     // D, B, C].
                     foreach (ElementTreeListNode moun in MovedFences)
                     {
                         if (targetpos != -1)
                         {
                             if (moun.SortOrder < targetpos)
                                 insertpos--;
                         }
                     }
                     if (isTargetNodeDismounted)
                         insertpos++;


                     foreach (ElementTreeListNode moun in MovedFences)
                     {
                         currGeoFencesDS.Remove(moun);

                     }

                     // A drop on empty space moves the selection to the end.
                     if (targetpos == -1)
                         currGeoFencesDS.AddRange(MovedFences);
                     else
                     {
                         // Clamps the index so InsertRange cannot go past the end once the moved
                         // entries are removed.
                         if (insertpos > currGeoFencesDS.Count)
                             insertpos = currGeoFencesDS.Count;
                         currGeoFencesDS.InsertRange(insertpos, MovedFences);
                     }
                     // Renumbering comes before the key lookups that restore focus and selection
                     // on the moved points.
                     CorrectOrder();
                     LinkedGeoFencesTree.RefreshDataSource();

                     LinkedGeoFencesTree.Selection.Clear();
                     if (MovedFences.Count > 0)
                         LinkedGeoFencesTree.FocusedNode = LinkedGeoFencesTree.FindNodeByKeyID(MovedFences[0].SortOrder);
                     foreach (ElementTreeListNode selected in MovedFences)
                     {
                         LinkedGeoFencesTree.Selection.Add(LinkedGeoFencesTree.FindNodeByKeyID(selected.SortOrder));

                     }
                 }
             }
             // Reset on every drop, so a later drop with no BeforeDragNode matches neither branch.
             e.Effect = DragDropEffects.None;
             _dragSourceGeoFences = null;
         }

         TreeListNode GetDragDropEventTargetNode(TreeList tree, int keyState)
         {
             // Hit-tests the current mouse position rather than the event's coordinates.
             TreeListHitInfo hitInfo = tree.CalcHitInfo(tree.PointToClient(Control.MousePosition));
             if (hitInfo.Node == null)
             {
                 return null;
             }
             else if ((keyState & 4) != 0)
             {
                 return hitInfo.Node.ParentNode;
             }
             else
             {
                 return hitInfo.Node;
             }
         }


         private void AvailableGeoFencesTree_DragOver(object sender, DragEventArgs e)
         {
             // The available tree refuses every drop, so points cannot be dragged back into it.
             e.Effect = DragDropEffects.None;
         }

         private void GeoFencesTree_Click(object sender, EventArgs e)
         {
             // keyState 0 makes the helper return the node under the mouse; a click on empty space
             // clears the selection.
             if (GetDragDropEventTargetNode((TreeList)sender, 0) == null) //в случае пустот
             {
                 ((TreeList)sender).Selection.Clear(); //снимаем выделение
             }
         }

         private void LinkedGeoFencesTree_KeyDown(object sender, KeyEventArgs e)
         {
             var key = e.KeyCode;
             // Same steps as the remove button: delete the selection, renumber, refresh.
             if (key == Keys.Delete)
             {
                 LinkedGeoFencesTree.DeleteSelectedNodes();
                 CorrectOrder();
                 LinkedGeoFencesTree.RefreshDataSource();
                 e.Handled = true;
             }
         }

         private void RoutesListControl_KeyDown(object sender, KeyEventArgs e)
         {
             // Attached to the grid's KeyDown, so these keys act on the routes list.
             var key = e.KeyCode;
             switch (key)
             {
                 case Keys.Insert:
                     {
                         // Insert goes to ProcessKeyOnView with Settings_Routes and no callback.
                         gridRoutesListView.ProcessKeyOnView(Settings_Routes, e, null);
                         break;
                     }
                 case Keys.Delete:
                     {
                         var route = gridRoutesListView.GetFocusedRow() as Route;
                         if (route != null)
                         {
                             // Delete saves the current links and detaches the focus handler
                             // during removal, exactly as the Delete button does.
                             SettingsManager.Routes_SetFenceLinks_Serialize(route, currGeoFencesDS.Select(a => a.Data).ToList());
                         }

                         gridRoutesListView.FocusedRowChanged -= new FocusedRowChangedEventHandler(gridRoutesListView_FocusedRowChanged);
                         gridRoutesListView.ProcessKeyOnView(Settings_Routes, e, gv => RouteFragmentChanged());
                         gridRoutesListView.FocusedRowChanged += new FocusedRowChangedEventHandler(gridRoutesListView_FocusedRowChanged);

                         break;
                     }
                 case Keys.C:
                     // Ctrl+C and Ctrl+V are handled here; a plain C or V falls through unhandled.
                     if (e.Control)
                     {
                         CopyPattern();
                         e.Handled = true;
                     }
                     break;

                 case Keys.V:
                     if (e.Control)
                     {
                         PastePattern();
                         e.Handled = true;
                     }
                     break;
             }

         }

         /// <summary>
         /// метод для копирования выбранных маршрутов
         /// </summary>
         void CopyPattern()
         {
             // Copies only the focused route. Its links are saved first so the clipboard holds the
             // current points. A failure to set the clipboard is logged and shown, and the stream
             // is disposed whether or not the copy succeeds.
             var ms = new MemoryStream();
             try
             {
                 var taskPattern = gridRoutesListView.GetFocusedRow() as Route;
                 if (taskPattern != null)
                 {
                     SettingsManager.Routes_SetFenceLinks_Serialize(taskPattern, currGeoFencesDS.Select(a => a.Data).ToList());
                     // SharpSerializer uses GlobalSettings.serializerXmlSettings to write the
                     // route into the stream.
                     new SharpSerializer(GlobalSettings.serializerXmlSettings).Serialize(taskPattern, ms);
                     try
                     {
                         Clipboard.SetData(DataFormats.Serializable, ms.ToArray());
                     }
                     catch (Exception e)
                     {
                         GlobalSettings.LogError("Не удалось выполнить копирование. Эксепшн:", e, null);
                         MessageBox.Show(e.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                     }
                 }
             }
             finally
             {
                 ms.Dispose();
             }
         }



         /// <summary>
         /// метод для вставки выбранного маршрута
         /// </summary>
         void PastePattern()
         {
             try
             {
                 // Clipboard content that is not a byte array is ignored without a message.
                 var rawData = Clipboard.GetData(DataFormats.Serializable) as byte[];
                 if (rawData != null)
                 {
                     using (var ms = new MemoryStream(rawData))
                     {
                         var route = new SharpSerializer(ZennoDor.SchemeStorage.OwnTypesBinder.XmlSettings()).Deserialize(ms) as Route;
                         // Data that deserializes to something other than a Route is logged and
                         // dropped.
                         if (route == null)
                         {
                             GlobalSettings.LogMessage("Не удалось вставить в конструктор, данные в формате .atc не являются данными конструкторов", null, null);
                             return;
                         }
                         // Fresh Guid and ElementGuid values let the same copy be pasted several
                         // times as distinct routes.
                         route.Guid = Guid.NewGuid();
                         route.ElementGuid = Guid.NewGuid();

                         // The route is appended to the end of the list, and both the grid control
                         // and its view are refreshed to show it.
                         Settings_Routes.Add(route);
                         gridRoutesList.RefreshDataSource();
                         gridRoutesListView.RefreshData();
                     }
                 }
             }
             catch (Exception e)
             {
                 GlobalSettings.LogError(str_CantPaste, e, null);
                 MessageBox.Show(str_CantPaste, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
             }
         }

         protected override void Dispose(bool disposing)
         {
             // Only the managed path disposes the components container, which owns
             // routesBindingSource.
             if (disposing)
             {
                 if (components != null)
                     components.Dispose();
             }
             base.Dispose(disposing);
         }

         /// <summary>
         /// Builds the layout from left to right: routes grid (0–178), splitter, linked points
         /// (183), splitter, a 50-pixel button strip (426) and available points (476). Both groups
         /// and both buttons start disabled until RouteFragmentChanged enables them for a focused
         /// route. The linked name column hides its text and shows Up, Down and Delete buttons
         /// handled by MoveUpFences. The available tree filters through its always-visible find
         /// panel, and the routes grid shows a new-item row at the bottom.
         /// </summary>
         private void InitializeComponent()
         {
             this.components = new System.ComponentModel.Container();
             this.layoutControl = new LayoutControl();
             this.buttonsPanel = new PanelControl();
             this.removeFenceBtn = new SimpleButton();
             this.addFenceBtn = new SimpleButton();
             this.linkedGeoFencesPanel = new PanelControl();
             this.GeoFencesGroup = new GroupControl();
             this.LinkedGeoFencesTree = new TreeList();
             this.colLinkedGeoFenceName = new TreeListColumn();
             this.linkedGeoFenceButtonEdit = new RepositoryItemButtonEdit();
             this.availableGeoFencesPanel = new PanelControl();
             this.AvailableGeoFencesGroup = new GroupControl();
             this.AvailableGeoFencesTree = new TreeList();
             this.colAvailableGeoFenceName = new TreeListColumn();
             this.availableGeoFenceButtonEdit = new RepositoryItemButtonEdit();
             this.routesPanel = new PanelControl();
             this.gridRoutesList = new GridControl();
             this.routesBindingSource = new BindingSource(this.components);
             this.gridRoutesListView = new GridView();
             this.colRouteName = new GridColumn();
             this.routeNameButtonEdit = new RepositoryItemButtonEdit();
             this.layoutControlGroupRoot = new LayoutControlGroup();
             this.routesLayoutItem = new LayoutControlItem();
             this.availableGeoFencesLayoutItem = new LayoutControlItem();
             this.routesSplitterItem = new SplitterItem();
             this.linkedGeoFencesLayoutItem = new LayoutControlItem();
             this.buttonsLayoutItem = new LayoutControlItem();
             this.geoFencesSplitterItem = new SplitterItem();
             ((ISupportInitialize)(this.bs)).BeginInit();
             ((ISupportInitialize)(this.layoutControl)).BeginInit();
             this.layoutControl.SuspendLayout();
             ((ISupportInitialize)(this.buttonsPanel)).BeginInit();
             this.buttonsPanel.SuspendLayout();
             ((ISupportInitialize)(this.linkedGeoFencesPanel)).BeginInit();
             this.linkedGeoFencesPanel.SuspendLayout();
             ((ISupportInitialize)(this.GeoFencesGroup)).BeginInit();
             this.GeoFencesGroup.SuspendLayout();
             ((ISupportInitialize)(this.LinkedGeoFencesTree)).BeginInit();
             ((ISupportInitialize)(this.linkedGeoFenceButtonEdit)).BeginInit();
             ((ISupportInitialize)(this.availableGeoFencesPanel)).BeginInit();
             this.availableGeoFencesPanel.SuspendLayout();
             ((ISupportInitialize)(this.AvailableGeoFencesGroup)).BeginInit();
             this.AvailableGeoFencesGroup.SuspendLayout();
             ((ISupportInitialize)(this.AvailableGeoFencesTree)).BeginInit();
             ((ISupportInitialize)(this.availableGeoFenceButtonEdit)).BeginInit();
             ((ISupportInitialize)(this.routesPanel)).BeginInit();
             this.routesPanel.SuspendLayout();
             ((ISupportInitialize)(this.gridRoutesList)).BeginInit();
             ((ISupportInitialize)(this.routesBindingSource)).BeginInit();
             ((ISupportInitialize)(this.gridRoutesListView)).BeginInit();
             ((ISupportInitialize)(this.routeNameButtonEdit)).BeginInit();
             ((ISupportInitialize)(this.layoutControlGroupRoot)).BeginInit();
             ((ISupportInitialize)(this.routesLayoutItem)).BeginInit();
             ((ISupportInitialize)(this.availableGeoFencesLayoutItem)).BeginInit();
             ((ISupportInitialize)(this.routesSplitterItem)).BeginInit();
             ((ISupportInitialize)(this.linkedGeoFencesLayoutItem)).BeginInit();
             ((ISupportInitialize)(this.buttonsLayoutItem)).BeginInit();
             ((ISupportInitialize)(this.geoFencesSplitterItem)).BeginInit();
             this.SuspendLayout();
             // 
             // layoutControl
             // 
             this.layoutControl.AllowCustomization = false;
             this.layoutControl.Controls.Add(this.buttonsPanel);
             this.layoutControl.Controls.Add(this.linkedGeoFencesPanel);
             this.layoutControl.Controls.Add(this.availableGeoFencesPanel);
             this.layoutControl.Controls.Add(this.routesPanel);
             this.layoutControl.Dock = DockStyle.Fill;
             this.layoutControl.Location = new Point(0, 0);
             this.layoutControl.Name = "layoutControl";
             this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1008, 234, 250, 350);
             this.layoutControl.OptionsCustomizationForm.ShowLayoutTreeView = false;
             this.layoutControl.OptionsCustomizationForm.ShowLoadButton = false;
             this.layoutControl.OptionsCustomizationForm.ShowRedoButton = false;
             this.layoutControl.OptionsCustomizationForm.ShowSaveButton = false;
             this.layoutControl.OptionsCustomizationForm.ShowUndoButton = false;
             this.layoutControl.Root = this.layoutControlGroupRoot;
             this.layoutControl.Size = new Size(750, 439);
             this.layoutControl.TabIndex = 0;
             this.layoutControl.Text = "layoutControl";
             // 
             // buttonsPanel
             // 
             this.buttonsPanel.Controls.Add(this.removeFenceBtn);
             this.buttonsPanel.Controls.Add(this.addFenceBtn);
             this.buttonsPanel.Location = new Point(426, 0);
             this.buttonsPanel.Name = "buttonsPanel";
             this.buttonsPanel.Size = new Size(50, 439);
             this.buttonsPanel.TabIndex = 7;
             // 
             // removeFenceBtn
             // 
             this.removeFenceBtn.Anchor = AnchorStyles.Left;
             this.removeFenceBtn.Enabled = false;
             this.removeFenceBtn.Location = new Point(7, 230);
             this.removeFenceBtn.Name = "removeFenceBtn";
             this.removeFenceBtn.Size = new Size(35, 23);
             this.removeFenceBtn.TabIndex = 1;
             this.removeFenceBtn.Text = ">";
             this.removeFenceBtn.ToolTip = "Remove from route";
             this.removeFenceBtn.Click += new EventHandler(this.removeFenceBtn_Click);
             // 
             // addFenceBtn
             // 
             this.addFenceBtn.Anchor = AnchorStyles.Left;
             this.addFenceBtn.Enabled = false;
             this.addFenceBtn.Location = new Point(7, 186);
             this.addFenceBtn.Name = "addFenceBtn";
             this.addFenceBtn.Size = new Size(35, 23);
             this.addFenceBtn.TabIndex = 0;
             this.addFenceBtn.Text = "<";
             this.addFenceBtn.ToolTip = "Add to route";
             this.addFenceBtn.Click += new EventHandler(this.addFenceBtn_Click);
             // 
             // linkedGeoFencesPanel
             // 
             this.linkedGeoFencesPanel.Controls.Add(this.GeoFencesGroup);
             this.linkedGeoFencesPanel.Location = new Point(183, 0);
             this.linkedGeoFencesPanel.Name = "linkedGeoFencesPanel";
             this.linkedGeoFencesPanel.Size = new Size(238, 439);
             this.linkedGeoFencesPanel.TabIndex = 6;
             // 
             // GeoFencesGroup
             // 
             this.GeoFencesGroup.Controls.Add(this.LinkedGeoFencesTree);
             this.GeoFencesGroup.Dock = DockStyle.Fill;
             this.GeoFencesGroup.Enabled = false;
             this.GeoFencesGroup.Location = new Point(2, 2);
             this.GeoFencesGroup.Name = "GeoFencesGroup";
             this.GeoFencesGroup.Size = new Size(234, 435);
             this.GeoFencesGroup.TabIndex = 0;
             this.GeoFencesGroup.Text = "Route points";
             // 
             // LinkedGeoFencesTree
             // 
             this.LinkedGeoFencesTree.Columns.AddRange(new TreeListColumn[] {
             this.colLinkedGeoFenceName});
             this.LinkedGeoFencesTree.Dock = DockStyle.Fill;
             this.LinkedGeoFencesTree.Location = new Point(2, 20);
             this.LinkedGeoFencesTree.Name = "LinkedGeoFencesTree";
             this.LinkedGeoFencesTree.OptionsBehavior.AllowExpandOnDblClick = false;
             this.LinkedGeoFencesTree.OptionsBehavior.AutoPopulateColumns = false;
             this.LinkedGeoFencesTree.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
             this.LinkedGeoFencesTree.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Standard;
             this.LinkedGeoFencesTree.OptionsSelection.EnableAppearanceFocusedCell = false;
             this.LinkedGeoFencesTree.OptionsSelection.MultiSelect = true;
             this.LinkedGeoFencesTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
             this.LinkedGeoFencesTree.OptionsView.ShowColumns = false;
             this.LinkedGeoFencesTree.OptionsView.ShowHorzLines = false;
             this.LinkedGeoFencesTree.OptionsView.ShowIndentAsRowStyle = true;
             this.LinkedGeoFencesTree.OptionsView.ShowIndicator = false;
             this.LinkedGeoFencesTree.OptionsView.ShowVertLines = false;
             this.LinkedGeoFencesTree.RepositoryItems.AddRange(new RepositoryItem[] {
             this.linkedGeoFenceButtonEdit});
             this.LinkedGeoFencesTree.Size = new Size(230, 413);
             this.LinkedGeoFencesTree.TabIndex = 0;
             this.LinkedGeoFencesTree.BeforeDragNode += new BeforeDragNodeEventHandler(this.LinkedGeoFencesTree_BeforeDragNode);
             this.LinkedGeoFencesTree.CustomDrawNodeImages += new CustomDrawNodeImagesEventHandler(this.LinkedGeoFencesTree_CustomDrawNodeImages);
             this.LinkedGeoFencesTree.Click += new EventHandler(this.GeoFencesTree_Click);
             this.LinkedGeoFencesTree.DragDrop += new DragEventHandler(this.LinkedGeoFencesTree_DragDrop);
             this.LinkedGeoFencesTree.DragOver += new DragEventHandler(this.LinkedGeoFencesTree_DragOver);
             this.LinkedGeoFencesTree.KeyDown += new KeyEventHandler(this.LinkedGeoFencesTree_KeyDown);
             // 
             // colLinkedGeoFenceName
             // 
             this.colLinkedGeoFenceName.ColumnEdit = this.linkedGeoFenceButtonEdit;
             this.colLinkedGeoFenceName.Caption = "Name";
             this.colLinkedGeoFenceName.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
             this.colLinkedGeoFenceName.FieldName = "Name";
             this.colLinkedGeoFenceName.OptionsColumn.AllowMove = false;
             this.colLinkedGeoFenceName.OptionsColumn.AllowMoveToCustomizationForm = false;
             this.colLinkedGeoFenceName.OptionsColumn.ShowInCustomizationForm = false;
             this.colLinkedGeoFenceName.Visible = true;
             this.colLinkedGeoFenceName.VisibleIndex = 0;
             // 
             // linkedGeoFenceButtonEdit
             // 
             this.linkedGeoFenceButtonEdit.AutoHeight = false;
             this.linkedGeoFenceButtonEdit.Buttons.AddRange(new EditorButton[] {
             new EditorButton(ButtonPredefines.Up),
             new EditorButton(ButtonPredefines.Down),
             new EditorButton(ButtonPredefines.Delete)});
             this.linkedGeoFenceButtonEdit.Name = "linkedGeoFenceButtonEdit";
             this.linkedGeoFenceButtonEdit.TextEditStyle = TextEditStyles.HideTextEditor;
             this.linkedGeoFenceButtonEdit.ButtonPressed += new ButtonPressedEventHandler(this.MoveUpFences);
             // 
             // availableGeoFencesPanel
             // 
             this.availableGeoFencesPanel.Controls.Add(this.AvailableGeoFencesGroup);
             this.availableGeoFencesPanel.Location = new Point(476, 0);
             this.availableGeoFencesPanel.Name = "availableGeoFencesPanel";
             this.availableGeoFencesPanel.Size = new Size(274, 439);
             this.availableGeoFencesPanel.TabIndex = 5;
             // 
             // AvailableGeoFencesGroup
             // 
             this.AvailableGeoFencesGroup.Controls.Add(this.AvailableGeoFencesTree);
             this.AvailableGeoFencesGroup.Dock = DockStyle.Fill;
             this.AvailableGeoFencesGroup.Enabled = false;
             this.AvailableGeoFencesGroup.Location = new Point(2, 2);
             this.AvailableGeoFencesGroup.Name = "AvailableGeoFencesGroup";
             this.AvailableGeoFencesGroup.Size = new Size(270, 435);
             this.AvailableGeoFencesGroup.TabIndex = 0;
             this.AvailableGeoFencesGroup.Text = "Available points";
             // 
             // AvailableGeoFencesTree
             // 
             this.AvailableGeoFencesTree.Columns.AddRange(new TreeListColumn[] {
             this.colAvailableGeoFenceName});
             this.AvailableGeoFencesTree.Dock = DockStyle.Fill;
             this.AvailableGeoFencesTree.Location = new Point(2, 20);
             this.AvailableGeoFencesTree.Name = "AvailableGeoFencesTree";
             this.AvailableGeoFencesTree.OptionsBehavior.EnableFiltering = true;
             this.AvailableGeoFencesTree.OptionsDragAndDrop.DragNodesMode = DevExpress.XtraTreeList.DragNodesMode.Single;
             this.AvailableGeoFencesTree.OptionsDragAndDrop.DropNodesMode = DevExpress.XtraTreeList.DropNodesMode.Standard;
             this.AvailableGeoFencesTree.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Smart;
             this.AvailableGeoFencesTree.OptionsFind.AllowFindPanel = true;
             this.AvailableGeoFencesTree.OptionsFind.AlwaysVisible = true;
             this.AvailableGeoFencesTree.OptionsFind.FindDelay = 100;
             this.AvailableGeoFencesTree.OptionsFind.FindMode = DevExpress.XtraTreeList.FindMode.Always;
             this.AvailableGeoFencesTree.OptionsFind.ShowClearButton = false;
             this.AvailableGeoFencesTree.OptionsFind.ShowCloseButton = false;
             this.AvailableGeoFencesTree.OptionsFind.ShowFindButton = false;
             this.AvailableGeoFencesTree.OptionsSelection.EnableAppearanceFocusedCell = false;
             this.AvailableGeoFencesTree.OptionsSelection.MultiSelect = true;
             this.AvailableGeoFencesTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
             this.AvailableGeoFencesTree.OptionsView.ShowColumns = false;
             this.AvailableGeoFencesTree.OptionsView.ShowHorzLines = false;
             this.AvailableGeoFencesTree.OptionsView.ShowIndentAsRowStyle = true;
             this.AvailableGeoFencesTree.OptionsView.ShowIndicator = false;
             this.AvailableGeoFencesTree.OptionsView.ShowVertLines = false;
             this.AvailableGeoFencesTree.RepositoryItems.AddRange(new RepositoryItem[] {
             this.availableGeoFenceButtonEdit});
             this.AvailableGeoFencesTree.Size = new Size(266, 413);
             this.AvailableGeoFencesTree.TabIndex = 1;
             this.AvailableGeoFencesTree.BeforeDragNode += new BeforeDragNodeEventHandler(this.LinkedGeoFencesTree_BeforeDragNode);
             this.AvailableGeoFencesTree.CustomDrawNodeImages += new CustomDrawNodeImagesEventHandler(this.LinkedGeoFencesTree_CustomDrawNodeImages);
             this.AvailableGeoFencesTree.FilterNode += new FilterNodeEventHandler(this.AvailableGeoFencesTree_FilterNode);
             this.AvailableGeoFencesTree.Click += new EventHandler(this.GeoFencesTree_Click);
             this.AvailableGeoFencesTree.DragOver += new DragEventHandler(this.AvailableGeoFencesTree_DragOver);
             this.AvailableGeoFencesTree.DoubleClick += new EventHandler(this.AvailableGeoFencesTree_DoubleClick);
             // 
             // colAvailableGeoFenceName
             // 
             this.colAvailableGeoFenceName.Caption = "Name";
             this.colAvailableGeoFenceName.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
             this.colAvailableGeoFenceName.FieldName = "Caption";
             this.colAvailableGeoFenceName.OptionsColumn.AllowEdit = false;
             this.colAvailableGeoFenceName.OptionsColumn.AllowMove = false;
             this.colAvailableGeoFenceName.OptionsColumn.AllowMoveToCustomizationForm = false;
             this.colAvailableGeoFenceName.OptionsColumn.ShowInCustomizationForm = false;
             this.colAvailableGeoFenceName.OptionsColumn.ReadOnly = true;
             this.colAvailableGeoFenceName.SortOrder = System.Windows.Forms.SortOrder.Ascending;
             this.colAvailableGeoFenceName.Visible = true;
             this.colAvailableGeoFenceName.VisibleIndex = 0;
             // 
             // availableGeoFenceButtonEdit
             // 
             this.availableGeoFenceButtonEdit.AutoHeight = false;
             this.availableGeoFenceButtonEdit.Buttons.AddRange(new EditorButton[] {
             new EditorButton(ButtonPredefines.Up),
             new EditorButton(ButtonPredefines.Down),
             new EditorButton(ButtonPredefines.Delete)});
             this.availableGeoFenceButtonEdit.Name = "availableGeoFenceButtonEdit";
             this.availableGeoFenceButtonEdit.TextEditStyle = TextEditStyles.HideTextEditor;
             // 
             // routesPanel
             // 
             this.routesPanel.BorderStyle = BorderStyles.NoBorder;
             this.routesPanel.Controls.Add(this.gridRoutesList);
             this.routesPanel.Location = new Point(0, 0);
             this.routesPanel.Name = "routesPanel";
             this.routesPanel.Size = new Size(178, 439);
             this.routesPanel.TabIndex = 4;
             // 
             // gridRoutesList
             // 
             this.gridRoutesList.DataSource = this.routesBindingSource;
             this.gridRoutesList.Dock = DockStyle.Fill;
             this.gridRoutesList.Location = new Point(0, 0);
             this.gridRoutesList.MainView = this.gridRoutesListView;
             this.gridRoutesList.Name = "gridRoutesList";
             this.gridRoutesList.RepositoryItems.AddRange(new RepositoryItem[] {
             this.routeNameButtonEdit});
             this.gridRoutesList.ShowOnlyPredefinedDetails = true;
             this.gridRoutesList.Size = new Size(178, 439);
             this.gridRoutesList.TabIndex = 1;
             this.gridRoutesList.ViewCollection.AddRange(new BaseView[] {
             this.gridRoutesListView});
             this.gridRoutesList.KeyDown += new KeyEventHandler(this.RoutesListControl_KeyDown);
             // 
             // gridRoutesListView
             // 
             this.gridRoutesListView.Columns.AddRange(new GridColumn[] {
             this.colRouteName});
             this.gridRoutesListView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
             this.gridRoutesListView.GridControl = this.gridRoutesList;
             this.gridRoutesListView.Name = "gridRoutesListView";
             this.gridRoutesListView.OptionsBehavior.AllowAddRows = DefaultBoolean.True;
             this.gridRoutesListView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.True;
             this.gridRoutesListView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
             this.gridRoutesListView.OptionsBehavior.ReadOnly = true;
             this.gridRoutesListView.OptionsClipboard.AllowCopy = DefaultBoolean.False;
             this.gridRoutesListView.OptionsCustomization.AllowColumnMoving = false;
             this.gridRoutesListView.OptionsCustomization.AllowFilter = false;
             this.gridRoutesListView.OptionsCustomization.AllowGroup = false;
             this.gridRoutesListView.OptionsCustomization.AllowQuickHideColumns = false;
             this.gridRoutesListView.OptionsMenu.EnableColumnMenu = false;
             this.gridRoutesListView.OptionsMenu.EnableFooterMenu = false;
             this.gridRoutesListView.OptionsMenu.EnableGroupPanelMenu = false;
             this.gridRoutesListView.OptionsMenu.ShowAutoFilterRowItem = false;
             this.gridRoutesListView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
             this.gridRoutesListView.OptionsMenu.ShowGroupSortSummaryItems = false;
             this.gridRoutesListView.OptionsNavigation.AutoMoveRowFocus = false;
             this.gridRoutesListView.OptionsSelection.EnableAppearanceFocusedCell = false;
             this.gridRoutesListView.OptionsSelection.InvertSelection = true;
             this.gridRoutesListView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;
             this.gridRoutesListView.OptionsView.ShowGroupPanel = false;
             this.gridRoutesListView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
             this.gridRoutesListView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
             this.gridRoutesListView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.gridRoutesListView_FocusedRowChanged);
             // 
             // colRouteName
             // 
             this.colRouteName.AppearanceHeader.Options.UseTextOptions = true;
             this.colRouteName.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
             this.colRouteName.Caption = "Route";
             this.colRouteName.ColumnEdit = this.routeNameButtonEdit;
             this.colRouteName.FieldName = "Name";
             this.colRouteName.Name = "colRouteName";
             this.colRouteName.Visible = true;
             this.colRouteName.VisibleIndex = 0;
             // 
             // routeNameButtonEdit
             // 
             this.routeNameButtonEdit.AutoHeight = false;
             this.routeNameButtonEdit.Buttons.AddRange(new EditorButton[] {
             new EditorButton(),
             new EditorButton(ButtonPredefines.Delete)});
             this.routeNameButtonEdit.Name = "routeNameButtonEdit";
             this.routeNameButtonEdit.ButtonPressed += new ButtonPressedEventHandler(this.routeNameButtonEdit_ButtonPressed);
             // 
             // layoutControlGroupRoot
             // 
             this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
             this.layoutControlGroupRoot.GroupBordersVisible = false;
             this.layoutControlGroupRoot.Items.AddRange(new BaseLayoutItem[] {
             this.routesLayoutItem,
             this.availableGeoFencesLayoutItem,
             this.routesSplitterItem,
             this.linkedGeoFencesLayoutItem,
             this.buttonsLayoutItem,
             this.geoFencesSplitterItem});
             this.layoutControlGroupRoot.Location = new Point(0, 0);
             this.layoutControlGroupRoot.Name = "Root";
             this.layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
             this.layoutControlGroupRoot.Size = new Size(750, 439);
             this.layoutControlGroupRoot.TextVisible = false;
             // 
             // routesLayoutItem
             // 
             this.routesLayoutItem.Control = this.routesPanel;
             this.routesLayoutItem.Location = new Point(0, 0);
             this.routesLayoutItem.Name = "routesLayoutItem";
             this.routesLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
             this.routesLayoutItem.Size = new Size(178, 439);
             this.routesLayoutItem.TextSize = new Size(0, 0);
             this.routesLayoutItem.TextVisible = false;
             // 
             // availableGeoFencesLayoutItem
             // 
             this.availableGeoFencesLayoutItem.Control = this.availableGeoFencesPanel;
             this.availableGeoFencesLayoutItem.Location = new Point(476, 0);
             this.availableGeoFencesLayoutItem.Name = "availableGeoFencesLayoutItem";
             this.availableGeoFencesLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
             this.availableGeoFencesLayoutItem.Size = new Size(274, 439);
             this.availableGeoFencesLayoutItem.TextSize = new Size(0, 0);
             this.availableGeoFencesLayoutItem.TextVisible = false;
             // 
             // routesSplitterItem
             // 
             this.routesSplitterItem.AllowHotTrack = true;
             this.routesSplitterItem.Location = new Point(178, 0);
             this.routesSplitterItem.Name = "routesSplitterItem";
             this.routesSplitterItem.Size = new Size(5, 439);
             // 
             // linkedGeoFencesLayoutItem
             // 
             this.linkedGeoFencesLayoutItem.Control = this.linkedGeoFencesPanel;
             this.linkedGeoFencesLayoutItem.Location = new Point(183, 0);
             this.linkedGeoFencesLayoutItem.Name = "linkedGeoFencesLayoutItem";
             this.linkedGeoFencesLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
             this.linkedGeoFencesLayoutItem.Size = new Size(238, 439);
             this.linkedGeoFencesLayoutItem.TextSize = new Size(0, 0);
             this.linkedGeoFencesLayoutItem.TextVisible = false;
             // 
             // buttonsLayoutItem
             // 
             this.buttonsLayoutItem.Control = this.buttonsPanel;
             this.buttonsLayoutItem.Location = new Point(426, 0);
             this.buttonsLayoutItem.MaxSize = new Size(50, 0);
             this.buttonsLayoutItem.MinSize = new Size(50, 24);
             this.buttonsLayoutItem.Name = "buttonsLayoutItem";
             this.buttonsLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
             this.buttonsLayoutItem.Size = new Size(50, 439);
             this.buttonsLayoutItem.SizeConstraintsType = SizeConstraintsType.Custom;
             this.buttonsLayoutItem.TextSize = new Size(0, 0);
             this.buttonsLayoutItem.TextVisible = false;
             // 
             // geoFencesSplitterItem
             // 
             this.geoFencesSplitterItem.AllowHotTrack = true;
             this.geoFencesSplitterItem.Location = new Point(421, 0);
             this.geoFencesSplitterItem.Name = "geoFencesSplitterItem";
             this.geoFencesSplitterItem.Size = new Size(5, 439);
             // 
             // RoutesListControl
             // 
             this.AutoScaleDimensions = new SizeF(6F, 13F);
             this.AutoScaleMode = AutoScaleMode.Font;
             this.Controls.Add(this.layoutControl);
             this.Name = "RoutesListControl";
             this.SettingsVersion = 2;
             this.Size = new Size(750, 439);
             this.Text = "Routes";
             this.SaveControlSettings += new ControlSettingsEventHandler(this.SaveSettings);
             this.LoadControlSettings += new ControlSettingsEventHandler(this.LoadSettings);
             this.Load += new EventHandler(this.RoutesListControl_Load);
             ((ISupportInitialize)(this.bs)).EndInit();
             ((ISupportInitialize)(this.layoutControl)).EndInit();
             this.layoutControl.ResumeLayout(false);
             ((ISupportInitialize)(this.buttonsPanel)).EndInit();
             this.buttonsPanel.ResumeLayout(false);
             ((ISupportInitialize)(this.linkedGeoFencesPanel)).EndInit();
             this.linkedGeoFencesPanel.ResumeLayout(false);
             ((ISupportInitialize)(this.GeoFencesGroup)).EndInit();
             this.GeoFencesGroup.ResumeLayout(false);
             ((ISupportInitialize)(this.LinkedGeoFencesTree)).EndInit();
             ((ISupportInitialize)(this.linkedGeoFenceButtonEdit)).EndInit();
             ((ISupportInitialize)(this.availableGeoFencesPanel)).EndInit();
             this.availableGeoFencesPanel.ResumeLayout(false);
             ((ISupportInitialize)(this.AvailableGeoFencesGroup)).EndInit();
             this.AvailableGeoFencesGroup.ResumeLayout(false);
             ((ISupportInitialize)(this.AvailableGeoFencesTree)).EndInit();
             ((ISupportInitialize)(this.availableGeoFenceButtonEdit)).EndInit();
             ((ISupportInitialize)(this.routesPanel)).EndInit();
             this.routesPanel.ResumeLayout(false);
             ((ISupportInitialize)(this.gridRoutesList)).EndInit();
             ((ISupportInitialize)(this.routesBindingSource)).EndInit();
             ((ISupportInitialize)(this.gridRoutesListView)).EndInit();
             ((ISupportInitialize)(this.routeNameButtonEdit)).EndInit();
             ((ISupportInitialize)(this.layoutControlGroupRoot)).EndInit();
             ((ISupportInitialize)(this.routesLayoutItem)).EndInit();
             ((ISupportInitialize)(this.availableGeoFencesLayoutItem)).EndInit();
             ((ISupportInitialize)(this.routesSplitterItem)).EndInit();
             ((ISupportInitialize)(this.linkedGeoFencesLayoutItem)).EndInit();
             ((ISupportInitialize)(this.buttonsLayoutItem)).EndInit();
             ((ISupportInitialize)(this.geoFencesSplitterItem)).EndInit();
             this.ResumeLayout(false);
         }
     }
 }
