/*
 * Shows five checkable element trees, each in its own collapsible layout group, and raises Export
 * through OnExport. Load records the designer captions, fills every tree with nodes and images
 * from AppBootstrap.AppSettings, collapses all groups and then opens the Exp classes group; Shown
 * expands the root nodes and sets the initial checks. Each check change rewrites its group caption
 * from the recorded caption plus a count, and opening one group collapses the others and stretches
 * the open one over the inner layout's client area. The form size is kept in a static property, so
 * it carries over between instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using GarraTix.Extenders;
using GarraTix.UI.Extenders;
using ZennoDor.Classes;
using ZennoDor.Extenders;
using ZennoDor.UI.Extenders;
using ZennoDor.Modules.MainImageSelector;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace ZennoDor.UI.PartialExportScheme
{
    public partial class PartialExportSchemeForm : XtraForm
    {
        public PartialExportSchemeForm()
        {
            InitializeComponent();
            // SavedSize is static, so every new instance opens at the size the last closed one
            // had, or 550 x 550 before any has closed.
            Size = SavedSize;
        }

        public static Size SavedSize { get; set; } = new Size(550, 550);
        /// <summary>
        /// The handlers pass the checked count as argument 0 and the DataSource count as argument
        /// 1.
        /// </summary>
        [Translatable] public string str_CaptionSelected = "0 / {1}";
        /// <summary>
        /// These hold the captions read in Load, so each handler rebuilds the caption from them
        /// instead of appending to the current Text; with 12 locations the result is "Locations 0 /
        /// 12" however often checks change.
        /// </summary>
        private string _originalExpClassesText = "";
        private string _originalExpInstancesText = "";
        private string _originalMessagesText = "";
        private string _originalLocationsText = "";
        private string _originalPassengersText = "";

        public event EventHandler<PartialExportEventArgs> Export;

        private void _treeGroups_CheckedItemsChanged(object sender, EventArgs e)
        {
            ElementsTreeList treeBox = (ElementsTreeList) sender;

            string captionSelected = string.Format(str_CaptionSelected, treeBox.CheckedItemsCount,
                treeBox.DataSource.Count);
            _groupItemExpClasses.Text = string.Join(" ", _originalExpClassesText, captionSelected);
        }

        private void _treeAccidents_CheckedItemsChanged(object sender, EventArgs e)
        {
            ElementsTreeList treeBox = (ElementsTreeList) sender;

            string captionSelected = string.Format(str_CaptionSelected, treeBox.CheckedItemsCount,
                treeBox.DataSource.Count);
            _groupItemExpInstances.Text = string.Join(" ", _originalExpInstancesText, captionSelected);
        }

        private void _treeDevicesGroups_CheckedItemsChanged(object sender, EventArgs e)
        {
            ElementsTreeList treeBox = (ElementsTreeList) sender;

            string captionSelected = string.Format(str_CaptionSelected, treeBox.CheckedItemsCount,
                treeBox.DataSource.Count);
            _groupItemMessages.Text = string.Join(" ", _originalMessagesText, captionSelected);
        }

        private void _treeTrains_CheckedItemsChanged(object sender, EventArgs e)
        {
            ElementsTreeList treeBox = (ElementsTreeList) sender;

            string captionSelected = string.Format(str_CaptionSelected, treeBox.CheckedItemsCount,
                treeBox.DataSource.Count);
            _groupItemLocations.Text = string.Join(" ", _originalLocationsText, captionSelected);
        }

        private void _treeUG_CheckedItemsChanged(object sender, EventArgs e)
        {
            ElementsTreeList treeBox = (ElementsTreeList) sender;

            string captionSelected = string.Format(str_CaptionSelected, treeBox.CheckedItemsCount,
                treeBox.DataSource.Count);
            _groupItemPassengers.Text = string.Join(" ", _originalPassengersText, captionSelected);
        }

        private void PartialExportSchemeForm_Load(object sender, EventArgs e)
        {
            _originalExpClassesText = _groupItemExpClasses.Text;
            _originalExpInstancesText = _groupItemExpInstances.Text;
            _originalMessagesText = _groupItemMessages.Text;
            _originalLocationsText = _groupItemLocations.Text;
            _originalPassengersText = _groupItemPassengers.Text;

            LoadTree(_treeGroups);
            LoadTree(_treeAccidents);
            LoadTree(_treeDevicesGroups);
            LoadTree(_treeTrains);
            LoadTree(_treeUG);

            // Setting Expanded to true lets GroupExpandChanged collapse the other groups and size
            // this one; setting it back to false means the loop ends with every root group
            // collapsed.
            foreach (LayoutControlGroup lg in ((BaseItemCollection) _layoutControl.Root.Items).OfType<LayoutControlGroup>()
                )
            {
                lg.Expanded = true;
                lg.Expanded = false;
            }

            // Opening this group goes through GroupExpandChanged as well, so it becomes the only
            // expanded group and fills the client area.
            _groupItemExpClasses.Expanded = true;
        }

        private void PartialExportSchemeForm_Shown(object sender, EventArgs e)
        {
            // This runs in Shown rather than Load, after LoadTree has already assigned every
            // DataSource.
            _treeGroups.ExpandRootNodes();
            _treeAccidents.ExpandRootNodes();
            _treeDevicesGroups.ExpandRootNodes();
            _treeTrains.ExpandRootNodes();
            _treeUG.ExpandRootNodes();

            // The Exp classes tree gets only its roots checked, while the other four trees start
            // fully checked.
            _treeGroups.CheckRoots();
            _treeAccidents.CheckAll();
            _treeDevicesGroups.CheckAll();
            _treeTrains.CheckAll();
            _treeUG.CheckAll();
        }

        private void _layout_GroupExpandChanged(object sender, LayoutGroupEventArgs e)
        {
            // Only expansion is handled; collapsing a group changes nothing else, so the groups
            // act as an accordion with at most one open through this path.
            if (e.Group.Expanded)
            {
                foreach (LayoutControlGroup lg in ((BaseItemCollection) _layoutControl.Root.Items)
                         .OfType<LayoutControlGroup>().Where(c => c != e.Group))
                {
                    lg.Expanded = false;
                }

                ResizeLayout(e.Group);
            }
        }


        private void PartialExportSchemeForm_Resize(object sender, EventArgs e)
        {
            ResizeLayout();
        }

        void PartialExportSchemeForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            SavedSize = Size;
        }

        private void _layout_Resize(object sender, EventArgs e)
        {
            ResizeLayout();
        }

        /// <summary>
        /// Called on both the form's and the inner layout's Resize, so an open group keeps filling
        /// the area while the window changes size.
        /// </summary>
        private void ResizeLayout()
        {
            foreach (LayoutControlGroup item in ((BaseItemCollection) _layoutControl.Root.Items).OfType<LayoutControlGroup>()
                .Where(e => e.Expanded))
            {
                ResizeLayout(item);
            }
        }

        private void ResizeLayout(BaseLayoutItem item)
        {
            if (item == null) return;
            // Giving the item the whole client size of the inner layout lets the expanded group
            // take all the room, pushing the empty space item below it.
            item.Size = _layoutControl.ClientSize;
        }

        private void LoadTree(ElementsTreeList tree)
        {
            IList<ElementTreeViewNode> nodes = GetTreeNodes(tree.ElementType);
            // DataSource is assigned before the null check, so a null result clears the tree and
            // skips the image setup.
            tree.DataSource = nodes;
            if (nodes == null) return;

            // ToDictionary throws ArgumentException if two nodes share an ID.
            Dictionary<Guid, ElementTreeViewNode> nodesById = nodes.ToDictionary(n => n.ID);
            GarraTix.Extenders.ImageCollection moduleImages = AppBootstrap.AppSettings.GetModuleImages(tree.ElementType)[1];
            GarraTix.Extenders.ImageCollection images = moduleImages != null ? ZennoDor.UI.Extenders.OtherExtenders.createCopy(moduleImages) : null;
            // The lambda lets SetImageIndexes look up each node's main image through
            // GetMainImageProps, using the ID map built above; images may be null when the module
            // supplies none.
            ElementTreeViewNode.SetImageIndexes(nodes, tree.ElementType,
                (elementType, id) => GetMainImageProps(nodesById, elementType, id), images);
            tree.SelectImageList = GraphicsExtenders.ToDEImageCollection(images);
        }

        private IList<ElementTreeViewNode> GetTreeNodes(ElementType elementType)
        {
            // The flag passed to GetElements stays as is; its Nodes array is turned into tree view
            // nodes for this element type.
            ElementNode[] elements = AppBootstrap.AppSettings.GetElements(elementType, true).Nodes;
            return AppBootstrap.AppSettings.elementNodesToElementTreeViewNodeList(elementType, elements);
        }

        private MainImageProps GetMainImageProps(Dictionary<Guid, ElementTreeViewNode> nodesById, ElementType elementType, Guid id)
        {
            // Null means no main image; it is also returned when no settings come back or the
            // first one is not a GrpElmComSettings, since only the first entry is examined.
            if (AppBootstrap.AppSettings.mainImageSelectorModule == null) return null;

            bool inherited;
            IAutoGRAPHSettings[] settings = ZennoDor.Extenders.InstalledModuleExtenders.getGroupableCommonSettings(
                AppBootstrap.AppSettings.mainImageSelectorModule, id, InheritType.Inherited, null, nodesById, true,
                out inherited);
            if (settings == null || settings.Length < 1) return null;

            GrpElmComSettings imageSettings = settings[0] as GrpElmComSettings;
            if (imageSettings == null) return null;
            return imageSettings.mainImage;
        }

        protected virtual void OnExport(PartialExportEventArgs e)
        {
            // Copying the delegate to a local keeps the null check and the call on the same
            // invocation list even if a handler unsubscribes in between.
            EventHandler<PartialExportEventArgs> handler = Export;
            if (handler == null) return;
            handler(this, e);
        }
    }
}
