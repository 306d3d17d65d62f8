/*
 * Shows a dialog of five collapsible groups, each holding an ElementsTreeList of one element kind,
 * and raises Export with the elements picked in each list. On Load every list is bound to nodes
 * built from MainForm.Instance and given images, the group captions are saved, and only the CC
 * group is left expanded. On Shown the CC list is fully selected and the others have no selection.
 * Expanding any group collapses the rest and stretches the open one to fill the filter area, and
 * resizing the form or that area repeats the stretch. Each list's selection change rewrites its
 * group caption with a count, and the Export button gathers all five selections into one event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using ZennoDor.Modules.MainImageSelector;

namespace ZennoDor.PartialExportScheme
{
    public class PartialExportSchemeForm : XtraForm
    {
        /// <summary>
        /// Backing delegate for Export: the custom add and remove accessors change it, and OnExport
        /// reads it.
        /// </summary>
        private EventHandler<PartialExportEventArgs> exportEvent;

        private IContainer components = null;
        private SimpleButton buttonExport;
        private LayoutControl layoutControlMain;
        private LayoutControl layoutFilters;
        private LayoutControlGroup layoutFiltersRoot;
        private LayoutControlGroup transformationPR;
        private LayoutControlGroup transformationCC;
        private LayoutControlGroup transformationPG;
        private LayoutControlGroup transformationPON;
        private LayoutControlGroup transformationMI;
        private LayoutControlGroup layoutControlMainRoot;
        private LayoutControlItem layoutItemExport;
        private LayoutControlItem layoutItemFilters;
        private EmptySpaceItem emptySpaceItem;
        private ElementsTreeList rawDataCC;
        private LayoutControlItem layoutItemCC;
        private ElementsTreeList rawDataMI;
        private ElementsTreeList rawDataPON;
        private ElementsTreeList rawDataPG;
        private ElementsTreeList rawDataPR;
        private LayoutControlItem layoutItemPR;
        private LayoutControlItem layoutItemPG;
        private LayoutControlItem layoutItemPON;
        private LayoutControlItem layoutItemMI;

        /// <summary>
        /// Static, so one value is shared by every instance of the form and outlives each one. It
        /// starts at 550 by 550, and FormClosing overwrites it.
        /// </summary>
        private static Size savedSize = new Size(550, 550);

        /// <summary>
        /// Caption bases that the selection handlers prefix to their counts. Load replaces these
        /// initial values with the groups' texts after localization.
        /// </summary>
        private string originalTextCC = "Комментарий";
        private string originalTextPON = CaptionStringTable.CAPTION_ALLALLELEMENTS;
        private string originalTextPG = CaptionStringTable.CAPTION_PREPARATION;
        private string originalTextPR = CaptionStringTable.CAPTION_PROCESSING;
        private string originalTextMI = "Главные изображения";

        /// <summary>
        /// Format pattern for caption counts, given the selected count as argument 0 and the list's
        /// total as argument 1. Being a public field, it can be set from outside before the
        /// handlers run.
        /// </summary>
        [Translatable]
        public string
            str_CaptionSelected = CaptionStringTable.CAPTION_SELECTEDELEMENTSINTREE;


        public PartialExportSchemeForm()
        {
            InitializeComponent();
            // Localization runs after InitializeComponent so it sees the designer texts, and Load
            // later copies the localized group texts into the originalText fields.
            CaptionsLocalizationService.LocalizeContainer(this, CaptionsLocalizationService.State);
        }

        public event EventHandler<PartialExportEventArgs> Export
        {
            // Delegate.Combine with a null current value returns value itself, and removing the
            // last handler leaves null, which OnExport checks.
            add { exportEvent = (EventHandler<PartialExportEventArgs>)Delegate.Combine(exportEvent, value); }
            remove { exportEvent = (EventHandler<PartialExportEventArgs>)Delegate.Remove(exportEvent, value); }
        }

        public static Size SavedSize
        {
            get { return savedSize; }
            set { savedSize = value; }
        }

        /// <summary>
        /// Load handler. Captions are read before selectGroup binds the data, so they hold base
        /// text with no count yet. Each group is then expanded and collapsed once, which runs
        /// layoutFilters_GroupExpandChanged for it and sizes it. All groups end collapsed, and
        /// expanding CC last leaves only it open.
        /// </summary>
        private void factoryOnElementUnselected(object sender, EventArgs e)
        {
            originalTextCC = transformationCC.Text;
            originalTextPR = transformationPR.Text;
            originalTextPG = transformationPG.Text;
            originalTextPON = transformationPON.Text;
            originalTextMI = transformationMI.Text;
            selectGroup(rawDataCC);
            selectGroup(rawDataPR);
            selectGroup(rawDataPG);
            selectGroup(rawDataPON);
            selectGroup(rawDataMI);

            foreach (var layoutControlGroup in layoutFilters.Root.Items.OfType<LayoutControlGroup>())
            {
                layoutControlGroup.Expanded = true;
                layoutControlGroup.Expanded = false;
            }
            transformationCC.Expanded = true;
        }

        /// <summary>
        /// Shown handler, which runs after Load has bound the lists. Each list is cleared first.
        /// Then CC gets every item selected and the other four get none.
        /// </summary>
        private void factoryOnElementSelected(object sender, EventArgs e)
        {
            rawDataCC.Clear();
            rawDataPR.Clear();
            rawDataPG.Clear();
            rawDataPON.Clear();
            rawDataMI.Clear();

            rawDataCC.SelectAll();
            rawDataPR.SelectNone();
            rawDataPG.SelectNone();
            rawDataPON.SelectNone();
            rawDataMI.SelectNone();
        }

        /// <summary>
        /// Resizing the form restretches whichever group is expanded.
        /// </summary>
        private void PartialExportSchemeForm_SizeChanged(object sender, EventArgs e)
        {
            currentSelectedFactory();
        }

        private void PartialExportSchemeForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            SavedSize = Size;
        }

        /// <summary>
        /// Makes the groups act as an accordion. Collapsing the others fires this handler again for
        /// each of them, but with Expanded false, so nothing recurses. The opened group is then
        /// stretched to the filter area.
        /// </summary>
        private void layoutFilters_GroupExpandChanged(object sender, LayoutGroupEventArgs e)
        {
            if (e.Group.Expanded)
            {
                foreach (var layoutControlGroup in layoutFilters.Root.Items.OfType<LayoutControlGroup>().Where(v => v != e.Group))
                {
                    layoutControlGroup.Expanded = false;
                }
                currentSelectedFactory(e.Group);
            }
        }

        protected virtual void OnExport(PartialExportEventArgs e)
        {
            // The delegate is copied to a local before the null test, so a handler removed between
            // the test and the call cannot cause a null call.
            EventHandler<PartialExportEventArgs> eventHandler = exportEvent;
            if (eventHandler != null) eventHandler(this, e);
        }

        /// <summary>
        /// Wired to layoutFilters.SizeChanged, so the open group follows the filter area's own size
        /// as well as the form's.
        /// </summary>
        private void filterPT_CheckedStateChanged(object sender, EventArgs e)
        {
            currentSelectedFactory();
        }
        
        private void CC(object sender, EventArgs e)
        {
            var tl = (ElementsTreeList)sender;
            // The heading is the saved text, a space, and the localized count pattern. For
            // example, 3 of 10 selected gives "<text> <pattern with 3 and 10>". It reads
            // DataSource.Count, and a list left unbound by Load counts as zero.
            transformationCC.Text = string.Join(" ", new[] { originalTextCC, string.Format(str_CaptionSelected, tl.SelectedCount, tl.DataSource?.Count ?? 0) });
        }

        /// <summary>
        /// Same caption rule as CC, for the APP list. Starting from the saved text each time
        /// replaces the previous count instead of appending another.
        /// </summary>
        private void PR(object sender, EventArgs e)
        {
            var tl = (ElementsTreeList)sender;
            transformationPR.Text = string.Join(" ", new[] { originalTextPR, string.Format(str_CaptionSelected, tl.SelectedCount, tl.DataSource?.Count ?? 0) });
        }

        private void PG(object sender, EventArgs e)
        {
            var tl = (ElementsTreeList)sender;
            transformationPG.Text = string.Join(" ", new[] { originalTextPG, string.Format(str_CaptionSelected, tl.SelectedCount, tl.DataSource?.Count ?? 0) });
        }

        private void PON(object sender, EventArgs e)
        {
            var tl = (ElementsTreeList)sender;
            transformationPON.Text = string.Join(" ", new[] { originalTextPON, string.Format(str_CaptionSelected, tl.SelectedCount, tl.DataSource?.Count ?? 0) });
        }

        private void selectMI(object sender, EventArgs e)
        {
            var tl = (ElementsTreeList)sender;
            transformationMI.Text = string.Join(" ", new[] { originalTextMI, string.Format(str_CaptionSelected, tl.SelectedCount, tl.DataSource?.Count ?? 0) });
        }

        /// <summary>
        /// Stretches every expanded group. After the accordion handler has run, there is at most
        /// one.
        /// </summary>
        private void currentSelectedFactory()
        {
            foreach (
                var layoutControlGroup in layoutFilters.Root.Items.OfType<LayoutControlGroup>().Where(v => v.Expanded))
            {
                currentSelectedFactory(layoutControlGroup);
            }
        }

        /// <summary>
        /// Binds a list to nodes of its ElementType and gives it images. A null node list is still
        /// assigned, which leaves the list unbound, and the rest of the method is skipped.
        /// </summary>
        void selectGroup(ElementsTreeList treeListView)
        {
            var lst = GetNodes(treeListView.ElementType);

            treeListView.DataSource = lst;
            if (lst == null)
                return;
            // ToDictionary throws on a duplicate ID, so node IDs must be unique.
            var dict = lst.ToDictionary(i => i.ID);
            // Image collection 1 from MainForm is cloned, and the clone goes to both
            // SetDefaultImageProps and the list. If the source is null, or the clone is not an
            // ImageCollection, the list gets null images.
            var source = MainForm.Instance.GetImageCollections(treeListView.ElementType)[1];
            var images = source == null ? null : source.Clone() as ImageCollection;
            lst.SetDefaultImageProps(
                treeListView.ElementType, new GetImageProps((type, id) => GetImageProperty(dict, type, id)), images);
            treeListView.Images = images;
        }

        /// <summary>
        /// Picks the NodeIS getter by element type and wraps its array into tree nodes. Any other
        /// type throws ArgumentOutOfRangeException before anything is built.
        /// </summary>
        private IList<ElementTreeViewNode> GetNodes(ElementType type)
        {
            ElementNode[] arr;
            switch (type)
            {
                case ElementType.Supply:
                    arr = NodeIS.GetSupplyNodes(MainForm.Instance);
                    break;
                case ElementType.APP:
                    arr = NodeIS.GetDeviceNodes(MainForm.Instance);
                    break;
                case ElementType.Organization:
                    arr = NodeIS.GetOrganizationNodes(MainForm.Instance);
                    break;
                case ElementType.Measurement:
                    arr = NodeIS.GetMeasurementNodes(MainForm.Instance);
                    break;
                case ElementType.ImageKind:
                    arr = NodeIS.GetImageKindNodes(MainForm.Instance);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
            return NodeIS.CreateNodes(MainForm.Instance, type, arr);
        }

        /// <summary>
        /// Image props callback for one node, which returns null for every id when
        /// mainImageSelectorModule is null. ImageKind nodes all share the library cover props. Any
        /// other node uses the first inherited settings entry for its id, with dict passed along.
        /// It gets null if that array is empty or the entry is not GrpElmComSettings.
        /// </summary>
        MainImageProps GetImageProperty(Dictionary<Guid, ElementTreeViewNode> dict, ElementType type, Guid id)
        {
            if (MainForm.Instance.mainImageSelectorModule != null)
            {
                if (type == ElementType.ImageKind)
                {
                    return MainForm.Instance.CurrentDefaultLibraryCoverImageProps;
                }

                var arr = MainForm.Instance.mainImageSelectorModule.GetAllInheritedImageSettingsForId(id, InheritType.MainValuesInherited, (Dictionary<Guid, GroupOrElementInfo>)null, dict, true, out var em);
                if (arr != null && arr.Length >= 1)
                {
                    var mi = arr[0] as GrpElmComSettings;
                    if (mi != null)
                        return mi.GetMainImageProps();
                }
            }
            return null;
        }

        /// <summary>
        /// Setting the item to the filter control's client size makes the expanded group fill it. A
        /// null item is ignored.
        /// </summary>
        private void currentSelectedFactory(BaseLayoutItem rt)
        {
            if (rt == null)
                return;
            
            rt.Size = layoutFilters.ClientSize;
        }

        /// <summary>
        /// Handler for the Export button. It gathers the selected PelriMex from all five lists, in the
        /// order CC, PR, PG, PON, MI, and raises Export. The form does not write anything itself.
        /// </summary>
        private void CC_CheckChanged(object sender, EventArgs e)
        {
            var selected = rawDataCC.GetSelectedPelriMex();
            var selected1 = rawDataPR.GetSelectedPelriMex();
            var selected2 = rawDataPG.GetSelectedPelriMex();
            var selected3 = rawDataPON.GetSelectedPelriMex();
            var selected4 = rawDataMI.GetSelectedPelriMex();
            OnExport(new PartialExportEventArgs(selected, selected1, selected2, selected3,selected4));
        }

        protected override void Dispose(bool disposing)
        {
            // Standard dispose pattern: components is disposed only on an explicit Dispose, not
            // from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the nested layout: layoutControlMain holds the filter area above the Export
        /// button. layoutFilters holds the five groups, with CC placed at the top, followed by
        /// filler space. It also wires every handler this form uses, including Load, Shown, the
        /// button's Click and each list's SelectionChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonExport = new SimpleButton();
            this.layoutControlMain = new LayoutControl();
            this.layoutFilters = new LayoutControl();
            this.rawDataMI = new ElementsTreeList();
            this.rawDataPON = new ElementsTreeList();
            this.rawDataPG = new ElementsTreeList();
            this.rawDataPR = new ElementsTreeList();
            this.rawDataCC = new ElementsTreeList();
            this.layoutFiltersRoot = new LayoutControlGroup();
            this.transformationPR = new LayoutControlGroup();
            this.layoutItemPR = new LayoutControlItem();
            this.transformationCC = new LayoutControlGroup();
            this.layoutItemCC = new LayoutControlItem();
            this.transformationPG = new LayoutControlGroup();
            this.layoutItemPG = new LayoutControlItem();
            this.transformationPON = new LayoutControlGroup();
            this.layoutItemPON = new LayoutControlItem();
            this.transformationMI = new LayoutControlGroup();
            this.layoutItemMI = new LayoutControlItem();
            this.emptySpaceItem = new EmptySpaceItem();
            this.layoutControlMainRoot = new LayoutControlGroup();
            this.layoutItemExport = new LayoutControlItem();
            this.layoutItemFilters = new LayoutControlItem();
            ((ISupportInitialize)this.layoutControlMain).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((ISupportInitialize)this.layoutFilters).BeginInit();
            this.layoutFilters.SuspendLayout();
            ((ISupportInitialize)this.layoutFiltersRoot).BeginInit();
            ((ISupportInitialize)this.transformationPR).BeginInit();
            ((ISupportInitialize)this.layoutItemPR).BeginInit();
            ((ISupportInitialize)this.transformationCC).BeginInit();
            ((ISupportInitialize)this.layoutItemCC).BeginInit();
            ((ISupportInitialize)this.transformationPG).BeginInit();
            ((ISupportInitialize)this.layoutItemPG).BeginInit();
            ((ISupportInitialize)this.transformationPON).BeginInit();
            ((ISupportInitialize)this.layoutItemPON).BeginInit();
            ((ISupportInitialize)this.transformationMI).BeginInit();
            ((ISupportInitialize)this.layoutItemMI).BeginInit();
            ((ISupportInitialize)this.emptySpaceItem).BeginInit();
            ((ISupportInitialize)this.layoutControlMainRoot).BeginInit();
            ((ISupportInitialize)this.layoutItemExport).BeginInit();
            ((ISupportInitialize)this.layoutItemFilters).BeginInit();
            this.SuspendLayout();
            // 
            // buttonExport
            // 
            this.buttonExport.AutoWidthInLayoutControl = true;
            this.buttonExport.Location = new Point(455, 483);
            this.buttonExport.Name = "buttonExport";
            this.buttonExport.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.buttonExport.Size = new Size(73, 22);
            this.buttonExport.StyleController = this.layoutControlMain;
            this.buttonExport.TabIndex = 2;
            this.buttonExport.Text = "Экспорт";
            this.buttonExport.Click += new EventHandler(this.CC_CheckChanged);
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.layoutFilters);
            this.layoutControlMain.Controls.Add(this.buttonExport);
            this.layoutControlMain.Dock = DockStyle.Fill;
            this.layoutControlMain.Location = new Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.OptionsCustomizationWindow.DesignTimeCustomizationFormPositionAndSize = new Rectangle(1023, 357, 650, 400);
            this.layoutControlMain.Root = this.layoutControlMainRoot;
            this.layoutControlMain.Size = new Size(535, 512);
            this.layoutControlMain.TabIndex = 10;
            // 
            // layoutFilters
            // 
            this.layoutFilters.AllowCustomization = false;
            this.layoutFilters.AutoSizeMode = AutoSizeMode.GrowOnly;
            this.layoutFilters.Controls.Add(this.rawDataMI);
            this.layoutFilters.Controls.Add(this.rawDataPON);
            this.layoutFilters.Controls.Add(this.rawDataPG);
            this.layoutFilters.Controls.Add(this.rawDataPR);
            this.layoutFilters.Controls.Add(this.rawDataCC);
            this.layoutFilters.Location = new Point(7, 7);
            this.layoutFilters.Name = "layoutFilters";
            this.layoutFilters.OptionsCustomizationWindow.DesignTimeCustomizationFormPositionAndSize = new Rectangle(752, 440, 717, 513);
            this.layoutFilters.Root = this.layoutFiltersRoot;
            this.layoutFilters.Size = new Size(521, 472);
            this.layoutFilters.TabIndex = 9;
            this.layoutFilters.GroupExpandChanged += new LayoutGroupEventHandler(this.layoutFilters_GroupExpandChanged);
            this.layoutFilters.SizeChanged += new EventHandler(this.filterPT_CheckedStateChanged);
            // 
            // rawDataMI
            // 
            this.rawDataMI.ElementType = ElementType.ImageKind;
            this.rawDataMI.Location = new Point(7, 233);
            this.rawDataMI.Name = "rawDataMI";
            this.rawDataMI.Size = new Size(507, 20);
            this.rawDataMI.TabIndex = 9;
            this.rawDataMI.SelectionChanged += new EventHandler(this.selectMI);
            // 
            // rawDataPON
            // 
            this.rawDataPON.ElementType = ElementType.Measurement;
            this.rawDataPON.Location = new Point(7, 181);
            this.rawDataPON.Name = "rawDataPON";
            this.rawDataPON.Size = new Size(507, 20);
            this.rawDataPON.TabIndex = 8;
            this.rawDataPON.SelectionChanged += new EventHandler(this.PON);
            // 
            // rawDataPG
            // 
            this.rawDataPG.ElementType = ElementType.Organization;
            this.rawDataPG.Location = new Point(7, 129);
            this.rawDataPG.Name = "rawDataPG";
            this.rawDataPG.Size = new Size(507, 20);
            this.rawDataPG.TabIndex = 7;
            this.rawDataPG.SelectionChanged += new EventHandler(this.PG);
            // 
            // rawDataPR
            // 
            this.rawDataPR.ElementType = ElementType.APP;
            this.rawDataPR.Location = new Point(7, 77);
            this.rawDataPR.Name = "rawDataPR";
            this.rawDataPR.Size = new Size(507, 20);
            this.rawDataPR.TabIndex = 6;
            this.rawDataPR.SelectionChanged += new EventHandler(this.PR);
            // 
            // rawDataCC
            // 
            this.rawDataCC.Location = new Point(7, 25);
            this.rawDataCC.Name = "rawDataCC";
            this.rawDataCC.Size = new Size(507, 20);
            this.rawDataCC.TabIndex = 5;
            this.rawDataCC.SelectionChanged += new EventHandler(this.CC);
            // 
            // layoutFiltersRoot
            // 
            this.layoutFiltersRoot.CustomizationFormText = "layoutFiltersRoot";
            this.layoutFiltersRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutFiltersRoot.GroupBordersVisible = false;
            this.layoutFiltersRoot.Items.AddRange(new BaseLayoutItem[] {
            this.transformationPR,
            this.transformationCC,
            this.transformationPG,
            this.transformationPON,
            this.transformationMI,
            this.emptySpaceItem});
            this.layoutFiltersRoot.Name = "Root";
            this.layoutFiltersRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutFiltersRoot.Size = new Size(521, 472);
            this.layoutFiltersRoot.Text = " ";
            this.layoutFiltersRoot.TextVisible = false;
            // 
            // transformationPR
            // 
            this.transformationPR.CustomizationFormText = "transformationPR";
            this.transformationPR.ExpandButtonVisible = true;
            this.transformationPR.ExpandOnDoubleClick = true;
            this.transformationPR.Items.AddRange(new BaseLayoutItem[] {
            this.layoutItemPR});
            this.transformationPR.Location = new Point(0, 52);
            this.transformationPR.Name = "transformationPR";
            this.transformationPR.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.transformationPR.Size = new Size(521, 52);
            this.transformationPR.Text = CaptionStringTable.CAPTION_PROCESSING;
            // 
            // layoutItemPR
            // 
            this.layoutItemPR.Control = this.rawDataPR;
            this.layoutItemPR.CustomizationFormText = "layoutItemPR";
            this.layoutItemPR.Location = new Point(0, 0);
            this.layoutItemPR.Name = "layoutItemPR";
            this.layoutItemPR.Size = new Size(511, 24);
            this.layoutItemPR.Text = " ";
            this.layoutItemPR.TextSize = new Size(0, 0);
            this.layoutItemPR.TextVisible = false;
            // 
            // transformationCC
            // 
            this.transformationCC.CustomizationFormText = "transformationCC";
            this.transformationCC.ExpandButtonVisible = true;
            this.transformationCC.ExpandOnDoubleClick = true;
            this.transformationCC.Items.AddRange(new BaseLayoutItem[] {
            this.layoutItemCC});
            this.transformationCC.Location = new Point(0, 0);
            this.transformationCC.Name = "transformationCC";
            this.transformationCC.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.transformationCC.Size = new Size(521, 52);
            this.transformationCC.Text = "Комментарий";
            // 
            // layoutItemCC
            // 
            this.layoutItemCC.Control = this.rawDataCC;
            this.layoutItemCC.CustomizationFormText = "layoutItemCC";
            this.layoutItemCC.Location = new Point(0, 0);
            this.layoutItemCC.Name = "layoutItemCC";
            this.layoutItemCC.Size = new Size(511, 24);
            this.layoutItemCC.Text = " ";
            this.layoutItemCC.TextSize = new Size(0, 0);
            this.layoutItemCC.TextVisible = false;
            // 
            // transformationPG
            // 
            this.transformationPG.CustomizationFormText = "transformationPG";
            this.transformationPG.ExpandButtonVisible = true;
            this.transformationPG.ExpandOnDoubleClick = true;
            this.transformationPG.Items.AddRange(new BaseLayoutItem[] {
            this.layoutItemPG});
            this.transformationPG.Location = new Point(0, 104);
            this.transformationPG.Name = "transformationPG";
            this.transformationPG.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.transformationPG.Size = new Size(521, 52);
            this.transformationPG.Text = CaptionStringTable.CAPTION_PREPARATION;
            // 
            // layoutItemPG
            // 
            this.layoutItemPG.Control = this.rawDataPG;
            this.layoutItemPG.CustomizationFormText = "layoutItemPG";
            this.layoutItemPG.Location = new Point(0, 0);
            this.layoutItemPG.Name = "layoutItemPG";
            this.layoutItemPG.Size = new Size(511, 24);
            this.layoutItemPG.Text = " ";
            this.layoutItemPG.TextSize = new Size(0, 0);
            this.layoutItemPG.TextVisible = false;
            // 
            // transformationPON
            // 
            this.transformationPON.CustomizationFormText = "transformationPON";
            this.transformationPON.ExpandButtonVisible = true;
            this.transformationPON.ExpandOnDoubleClick = true;
            this.transformationPON.Items.AddRange(new BaseLayoutItem[] {
            this.layoutItemPON});
            this.transformationPON.Location = new Point(0, 156);
            this.transformationPON.Name = "transformationPON";
            this.transformationPON.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.transformationPON.Size = new Size(521, 52);
            this.transformationPON.Text = CaptionStringTable.CAPTION_ALLALLELEMENTS;
            // 
            // layoutItemPON
            // 
            this.layoutItemPON.Control = this.rawDataPON;
            this.layoutItemPON.CustomizationFormText = "layoutItemPON";
            this.layoutItemPON.Location = new Point(0, 0);
            this.layoutItemPON.Name = "layoutItemPON";
            this.layoutItemPON.Size = new Size(511, 24);
            this.layoutItemPON.Text = " ";
            this.layoutItemPON.TextSize = new Size(0, 0);
            this.layoutItemPON.TextVisible = false;
            // 
            // transformationMI
            // 
            this.transformationMI.CustomizationFormText = "transformationMI";
            this.transformationMI.ExpandButtonVisible = true;
            this.transformationMI.ExpandOnDoubleClick = true;
            this.transformationMI.Items.AddRange(new BaseLayoutItem[] {
            this.layoutItemMI});
            this.transformationMI.Location = new Point(0, 208);
            this.transformationMI.Name = "transformationMI";
            this.transformationMI.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.transformationMI.Size = new Size(521, 52);
            this.transformationMI.Text = "Главные изображения";
            // 
            // layoutItemMI
            // 
            this.layoutItemMI.Control = this.rawDataMI;
            this.layoutItemMI.CustomizationFormText = "layoutItemMI";
            this.layoutItemMI.Location = new Point(0, 0);
            this.layoutItemMI.Name = "layoutItemMI";
            this.layoutItemMI.Size = new Size(511, 24);
            this.layoutItemMI.Text = " ";
            this.layoutItemMI.TextSize = new Size(0, 0);
            this.layoutItemMI.TextVisible = false;
            // 
            // emptySpaceItem
            // 
            this.emptySpaceItem.AllowHotTrack = false;
            this.emptySpaceItem.Location = new Point(0, 260);
            this.emptySpaceItem.MinSize = new Size(1, 1);
            this.emptySpaceItem.Name = "emptySpaceItem";
            this.emptySpaceItem.Size = new Size(521, 212);
            this.emptySpaceItem.SizeConstraintsType = SizeConstraintsType.Custom;
            this.emptySpaceItem.TextSize = new Size(0, 0);
            // 
            // layoutControlMainRoot
            // 
            this.layoutControlMainRoot.CustomizationFormText = "layoutControlMainRoot";
            this.layoutControlMainRoot.EnableIndentsWithoutBorders = DefaultBoolean.True;
            this.layoutControlMainRoot.GroupBordersVisible = false;
            this.layoutControlMainRoot.Items.AddRange(new BaseLayoutItem[] {
            this.layoutItemExport,
            this.layoutItemFilters});
            this.layoutControlMainRoot.Name = "Root";
            this.layoutControlMainRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlMainRoot.Size = new Size(535, 512);
            this.layoutControlMainRoot.Text = " ";
            this.layoutControlMainRoot.TextVisible = false;
            // 
            // layoutItemExport
            // 
            this.layoutItemExport.Control = this.buttonExport;
            this.layoutItemExport.ControlAlignment = ContentAlignment.BottomRight;
            this.layoutItemExport.CustomizationFormText = "layoutItemExport";
            this.layoutItemExport.Location = new Point(0, 476);
            this.layoutItemExport.Name = "layoutItemExport";
            this.layoutItemExport.Size = new Size(525, 26);
            this.layoutItemExport.Text = " ";
            this.layoutItemExport.TextSize = new Size(0, 0);
            this.layoutItemExport.TextVisible = false;
            this.layoutItemExport.TrimClientAreaToControl = false;
            // 
            // layoutItemFilters
            // 
            this.layoutItemFilters.Control = this.layoutFilters;
            this.layoutItemFilters.CustomizationFormText = "layoutItemFilters";
            this.layoutItemFilters.Location = new Point(0, 0);
            this.layoutItemFilters.Name = "layoutItemFilters";
            this.layoutItemFilters.Size = new Size(525, 476);
            this.layoutItemFilters.Text = " ";
            this.layoutItemFilters.TextSize = new Size(0, 0);
            this.layoutItemFilters.TextVisible = false;
            // 
            // PartialExportSchemeForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(535, 512);
            this.Controls.Add(this.layoutControlMain);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(400, 400);
            this.Name = "PartialExportSchemeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Частичный экспорт";
            this.FormClosing += new FormClosingEventHandler(this.PartialExportSchemeForm_FormClosing);
            this.Load += new EventHandler(this.factoryOnElementUnselected);
            this.Shown += new EventHandler(this.factoryOnElementSelected);
            this.SizeChanged += new EventHandler(this.PartialExportSchemeForm_SizeChanged);
            ((ISupportInitialize)this.layoutControlMain).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((ISupportInitialize)this.layoutFilters).EndInit();
            this.layoutFilters.ResumeLayout(false);
            ((ISupportInitialize)this.layoutFiltersRoot).EndInit();
            ((ISupportInitialize)this.transformationPR).EndInit();
            ((ISupportInitialize)this.layoutItemPR).EndInit();
            ((ISupportInitialize)this.transformationCC).EndInit();
            ((ISupportInitialize)this.layoutItemCC).EndInit();
            ((ISupportInitialize)this.transformationPG).EndInit();
            ((ISupportInitialize)this.layoutItemPG).EndInit();
            ((ISupportInitialize)this.transformationPON).EndInit();
            ((ISupportInitialize)this.layoutItemPON).EndInit();
            ((ISupportInitialize)this.transformationMI).EndInit();
            ((ISupportInitialize)this.layoutItemMI).EndInit();
            ((ISupportInitialize)this.emptySpaceItem).EndInit();
            ((ISupportInitialize)this.layoutControlMainRoot).EndInit();
            ((ISupportInitialize)this.layoutItemExport).EndInit();
            ((ISupportInitialize)this.layoutItemFilters).EndInit();
            this.ResumeLayout(false);
        }
    }
}
