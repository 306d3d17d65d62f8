/*
 * A DevExpress module panel that shows trips in a banded grid, with a toolbar, context menus, a
 * list of trip splitter sets and a tree of sharers; the text fields marked Translatable hold its
 * display strings. The constructor first builds the designer components. It then records how many
 * bands and columns exist before InitializeGrid runs, copies the insert submenu into the grid
 * context menu, binds the area-grouping lookup, and stores the names of all bands and columns it
 * finds. Cell text comes from each column's Tag: a device parameter, a sharer's row in GridCells,
 * or a row number. ApplySplitters keeps one remembered splitter selection per device and refills
 * the splitter list from the device's inherited settings. After a refill it reloads sharers,
 * updates the grouping chooser and restores the remembered selection.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using ZennoDor.Extenders;
using ZennoDor.Modules.TripsSelector;
using ZennoDor.UI.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using NLog;

namespace ZennoDor.UI.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : GarraTix.UI.ModuleControl
    {
        /// <summary>
        /// Public display text with the Translatable attribute; each default is the English text
        /// used when no other value is assigned.
        /// </summary>
        [Translatable]
        public string strPage = "Page";
        [Translatable]
        public string strOf = "of";
        [Translatable]
        public string str_Trips = "Trips";
        [Translatable]
        public string str_Error = "Error";
        /// <summary>
        /// Four entries, the first empty; the values are the same as the private columnNamesAdd
        /// array below.
        /// </summary>
        [Translatable]
        public string[] arr_columnNameAdd = new[] { "", "Add_FixedData", "Add_Implement", "Add_Parameters" };
        [Translatable]
        public string str_CopiedRows = "Copied";
        [Translatable]
        public string str_Info = "Info";
        [Translatable]
        public string str_EditColumn = "Edit column";
        [Translatable]
        public string str_EditBand = "Edit band";
        [Translatable]
        public string str_DeleteColumn = "Delete column";
        [Translatable]
        public string str_DeleteBand = "Delete band";
        [Translatable]
        public string str_OutOfMemory = "The program could not allocate enough memory for the data. Please close other programs or reduce the number of selected columns/rows/trips.";
        [Translatable]
        public string str_LinkGFSelector = "Can't link the GeoFence Selector: different Trips Selectors are already linked to the GeoFence Selector." + Environment.NewLine + "Please relink desired Trips Selectors to the GeoFence Selector to have all columns listed";
        [Translatable]
        public string str_ChooseGeoFences = "Please choose at least one GeoFence." + Environment.NewLine + "If no GeoFence is available - no data can be displayed.";
        [Translatable]
        public string str_SetOption = "Set the option on the Show Largest/First Areas or % Covered panel." + Environment.NewLine + "Either will suffice.";
        [Translatable]
        public string str_SetImplement = "Set the implement/s using the Edit Columns dialog." + Environment.NewLine + "A Selector needs to be created at least for the operation.";
        /// <summary>
        /// Pairs each AreaGrouping value with a caption; the constructor binds this array to
        /// areaGroupByRepository and sets DropDownRows to its length, so both entries show without
        /// scrolling.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] repositoryAreaGroupByComboBoxItems = new LookUpEditItem[] { new LookUpEditItem(AreaGrouping.Grouped, "Inside GeoFences"), new LookUpEditItem(AreaGrouping.Completed, "Completed (including outside)") };
        internal GarraTix.UI.IZennoDor Shell;
        internal Action<GarraTix.IZennoDor, bool, bool, bool> ReloadRequested;
        private string mainModuleName;
        internal Dictionary<Guid, List<AGFixedBandInfo>> BandsByGroup;
        private List<PresetItem> presets;
        private List<AGFixedBandInfo> FixedBands;
        private ColumnsEditForm columnsEditForm;
        private string[] columnNamesAdd = new[] { "", "Add_FixedData", "Add_Implement", "Add_Parameters" };
        private MultiCaption[] Captions;
        private Task loadTask;
        private CancellationTokenSource cancellationSource;
        /// <summary>
        /// Maps a device id to the id of the splitter set last selected for that device;
        /// ApplySplitters writes it before switching devices and reads it after refilling the list.
        /// </summary>
        private Dictionary<Guid, Guid> deviceSplitterPelrimex = new Dictionary<Guid, Guid>();
        private bool IsBusy;
        private bool IsInitialized;
        private AreaCalcResult areaCalcResult;
        private DataArrays dataArrays;
        private IDisposable ChangeSubscription;
        private SortedDictionary<string, DevSwitchPrmStatusInfo[]> statusesByGroup;
        private DevSwitchPrmStatusInfo[] DefaultStatuses;
        private AddressDisplayPriority AddressPriority;
        private bool IsLoaded;
        private Guid CurrentSharerId;
        private SharerInfo[] Sharers;
        private Array[] ArrayBuffers;
        private Array ArrayBuffer;
        private SharedTripInfo[] SharedTrips;
        private Array TripArray;
        private string[,] GridCells;
        private ImplementInfo[] Implements;
        private ImplementInfo[] ImplementSelection;
        private string[] FileNames;
        private DevPrmInfo DevParameter;
        private bool[] FooterFlags;
        private bool HasFailed;
        /// <summary>
        /// Number of bands and columns counted in the constructor before InitializeGrid runs.
        /// </summary>
        private int FirstIndex;
        private int LastIndex;
        internal int CurrentFileId;
        private Size PanelSize = Size.Empty;
        internal DateTime RangeStart = DateTime.MinValue;
        internal DateTime LastSelectedDate = DateTime.MinValue;
        internal DateTime CurrentTime = DateTime.MinValue;
        private List<FixedPrm> fixedBands = new List<FixedPrm>();
        private bool IsFormattingSuspended;
        private DevPrmsGroupInfo[] devPrmsGroups;
        private Array dataArray;
        private Color BandColor;
        private Color AlternateColor;
        private Pen BandPen;
        private Color HeaderColor;
        private Color FooterColor;
        private Pen HeaderPen;
        private Pen GridLinePen;
        /// <summary>
        /// Fixed default sizes in pixels for bands, columns and rows.
        /// </summary>
        private const int DefaultBandWidth = 40;
        private const int DefaultColumnWidth = 90;
        private const int DefaultRowHeight = 80;
        private string CurrentLabel;
        private AddValueType AddMode;
        private bool ColoringColumns;
        private bool compactBands;
        /// <summary>
        /// Names of the bands and columns present once the constructor has finished InitializeGrid.
        /// </summary>
        private readonly HashSet<string> keptBandNames = new HashSet<string>();
        private readonly HashSet<string> keptColumnNames = new HashSet<string>();
        private HashSet<string> HiddenBandNames = new HashSet<string>();
        private readonly ImageAttributes imageAttributes = new ImageAttributes();
        private GridBand selectedBand;
        private BandedGridColumn selectedColumn;
        private bool IsPresetChanged;
        private readonly RepositoryItem emptyRepositoryItem = new RepositoryItem();

        private IContainer components;
        private Bar mainBar;
        private BarDockControl barDockTop;
        private BarDockControl barDockBottom;
        private BarDockControl barDockLeft;
        private BarDockControl barDockRight;
        private BarEditItem groupEditItem;
        private RepositoryItemProgressBar progressRepository;
        private AdvBandedGridView BandedView;
        private GridBand rootBand;
        private BandedGridColumn bandedColumn;
        private BarCheckItem ShowSelectedItem;
        private RepositoryItemLookUpEdit lookUpRepository;
        private BarManager barManager;
        internal GridControl Grid;
        internal BarEditItem groupingEditItem;
        private DevExpress.Utils.ImageCollection images;
        private PopupMenu gridContextMenu;
        private BarCheckItem CurrentOnlyCheck;
        private BarCheckItem ViewModeCheck;
        private BarCheckItem expandGroupsItem;
        private BarButtonItem SetStartButton;
        private BarButtonItem SetEndButton;
        private BarSubItem insertMenuItem;
        private BarButtonItem insertBandItem;
        private BarSubItem FileMenu;
        private BarCheckItem ShortFormatCheck;
        private BarCheckItem NormalFormatCheck;
        private BarCheckItem DetailFormatCheck;
        private BarCheckItem ShowHeadersCheck;
        private BarButtonItem editColumnItem;
        private BarButtonItem ExportButton;
        private BarSubItem columnsMenuItem;
        private BarCheckItem ColumnsCheckItem;
        private BarCheckItem EditFormCheckItem;
        private BarButtonItem deleteColumnItem;
        private BarButtonItem deleteBandItem;
        private PopupMenu bandMenu;
        private BarSubItem ToolsMenu;
        private BarButtonItem CopyButton;
        private BarButtonItem printItem;
        private BarButtonItem refreshItem;
        private BarButtonItem selectAllItem;
        private BarButtonItem clearSelectionItem;
        private BarButtonItem moveFirstItem;
        private BarButtonItem moveLastItem;
        private BarButtonItem saveItem;
        private BarButtonItem ResetButton;
        private BarCheckItem ShowFilterItem;
        internal DevExpress.XtraWaitForm.ProgressPanel ProgressOverlay;
        private BarEditItem ChooserItem;
        private RepositoryItemPopupContainerEdit ChooserEdit;
        private PopupContainerControl popupContainer;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutRoot;
        private ListBoxControl SplitterList;
        private CheckedListBoxControl ItemCheckList;
        private LayoutControlItem listLayoutItem;
        private LayoutControlItem checkListLayoutItem;
        internal PanelControl bottomPanel;
        internal ProgressBarControl progressBar;
        private LabelControl statusLabel;
        private BarCheckItem CustomizationItem;
        private TreeList SplitTree;
        private TreeListColumn nameColumn;
        private TreeListColumn codeColumn;
        private TreeListColumn typeColumn;
        private TreeListColumn addressColumn;
        private TreeListColumn priorityColumn;
        private TreeListColumn enabledColumn;
        private RepositoryItemSpinEdit spinRepository;
        private TreeListColumn countColumn;
        private RepositoryItemImageComboBox imageRepository;
        private DevExpress.Utils.ImageCollection imageList;
        private BarEditItem areaGroupingItem;
        private RepositoryItemLookUpEdit areaGroupByRepository;
        private TreeListColumn sharerColumn;
        private TreeListColumn statusColumn;
        private TreeListColumn noteColumn;
        private RepositoryItemProgressBar barRepository;
        private TreeListColumn progressColumn;
        private TreeListBand mainBand;
        private TreeListBand areaGroupingBand;
        private TreeListBand infoBand;
        private TreeListBand sharerBand;
        private TreeListBand statusBand;
        private TreeListBand optionBand;
        private TreeListBand ioBand;
        private TreeListBand deviceBand;
        private TreeListBand footerBand;
        private BarCheckItem showBandHeadersItem;
        private PopupMenu treeContextMenu;
        private BarCheckItem showNodesItem;
        private BarCheckItem showSharersItem;
        private BarCheckItem showStatusItem;

        public TripsSelectorPanel()
        {
            // Must run first: BandedView, insertMenuItem, gridContextMenu and
            // areaGroupByRepository, used below, are created here.
            InitializeComponent();

            // Counted before InitializeGrid, so any bands or columns it adds are left out of these
            // two numbers.
            FirstIndex = BandedView.Bands.Count;
            LastIndex = BandedView.Columns.Count;
            InitializeGrid();
            // Adds every link of the insert submenu to the grid context menu, so the same insert
            // commands are reachable from a right-click on the grid.
            foreach (LinkPersistInfo link in insertMenuItem.LinksPersistInfo)
                gridContextMenu.LinksPersistInfo.Add(link);
            areaGroupByRepository.DataSource = repositoryAreaGroupByComboBoxItems;
            areaGroupByRepository.DropDownRows = repositoryAreaGroupByComboBoxItems.Length;
            // Collected after InitializeGrid, so these sets also hold the names of anything it
            // created.
            foreach (GridBand band in BandedView.Bands)
                keptBandNames.Add(band.Name);
            foreach (BandedGridColumn column in BandedView.Columns)
                keptColumnNames.Add(column.Name);
        }

        /// <summary>
        /// Passes the custom-draw event's column and row handle on to ResolveCellText.
        /// </summary>
        private string GetCustomCellText(RowCellCustomDrawEventArgs args, IDisposable disposable)
        {
            return ResolveCellText(args.Column, args.RowHandle, disposable);
        }

        /// <summary>
        /// Checks the column Tag in a fixed order. A device parameter with creationIndex of zero or
        /// more comes first. A SharerSelection comes next and reads GridCells, or gives an empty
        /// string while GridCells is null. A column whose FieldName is "#" gives the 1-based row
        /// number. Every other column gets an empty string.
        /// </summary>
        private string ResolveCellText(GridColumn column, int rowHandle, IDisposable disposable)
        {
            // A null Tag or a Tag that is not a TagObject gives a null devPrmInfo, and the checks
            // move on to the next case.
            DevPrmInfo devPrmInfo = (column.Tag as TagObject)?.devPrmInfo;
            if (devPrmInfo != null && devPrmInfo.creationIndex >= 0)
                return ResolveDevPrmText(devPrmInfo, rowHandle, disposable);
            if (column.Tag is SharerSelection selection)
                return GridCells != null ? GridCells[selection.Sharer.creationIndex, rowHandle] : string.Empty;
            if (column.FieldName == "#")
                return (rowHandle + 1).ToString("000");
            return string.Empty;
        }

        internal List<PresetItem> Presets
        {
            get => presets;
            set => presets = value;
        }

        /// <summary>
        /// Switches the splitter list from one device to another. A force of true skips the
        /// same-owner shortcut but not the later equality check against the current list.
        /// </summary>
        internal void ApplySplitters(Guid previousDeviceId, Guid deviceId, bool force)
        {
            bool hasPrevious = previousDeviceId != Guid.Empty;
            // Saves the current selection under the previous device before the list may be
            // cleared; an empty previousDeviceId records nothing.
            if (hasPrevious && SplitterList.SelectedItem is TripSplitters selected)
                deviceSplitterPelrimex[previousDeviceId] = selected.Id;
            // When both devices get their settings from the same owner the list is left as it is,
            // unless force is set. HaveSameOwner is still called when previousDeviceId is empty.
            if (!force && HaveSameOwner(previousDeviceId, deviceId))
                return;
            // Only the first returned settings entry is used, and only if it is a
            // GrpDevIndSettings; otherwise the method returns and the list keeps its items.
            IAutoGRAPHSettings[] settings = Shell.GetMySettings(SettingsType.PreObject, ElementType.Device, deviceId, InheritType.Inherited);
            GrpDevIndSettings deviceSettings = settings != null && settings.Length >= 1 ? settings[0] as GrpDevIndSettings : null;
            if (deviceSettings == null || deviceSettings.splittersArray == null)
                return;
            TripSplitters[] current = SplitterList.Items.OfType<TripSplitters>().ToArray();
            // If the device's splitter sets already match the list, the method returns before
            // clearing, so the selection and the sharers stay untouched.
            if (InstalledModuleExtenders.settingsEquals(deviceSettings.splittersArray, current))
                return;
            SplitterList.Items.Clear();
            foreach (TripSplitters splitters in deviceSettings.splittersArray)
            {
                // Splitter sets with no splitters are not listed.
                if (splitters.Splitters.Any())
                    SplitterList.Items.Add(splitters);
            }
            // Sharers and the chooser state are refreshed only after the list has really been
            // refilled.
            LoadSharers();
            UpdateGroupingEnabled();
            // Restores this device's remembered selection; FindSplitterIndex gives -1 when that
            // set is no longer in the list, and then nothing is selected.
            if (deviceSplitterPelrimex.ContainsKey(deviceId))
            {
                int index = FindSplitterIndex(deviceSplitterPelrimex[deviceId]);
                if (index != -1)
                    SplitterList.SetSelected(index, true);
            }
        }

        /// <summary>
        /// The chooser is enabled only when ShowSelectedItem is both enabled and checked and the
        /// splitter list has at least one item. In every other case it is disabled.
        /// </summary>
        private void UpdateGroupingEnabled()
        {
            BarEditItem item = ChooserItem;
            bool enabled;
            if (ShowSelectedItem.Enabled &&
                    ShowSelectedItem.Checked)
                enabled = SplitterList.Items.Count > 0;
            else enabled = false;
            item.Enabled = enabled;
        }

        /// <summary>
        /// Asks the Shell for the PreObject settings owner of each device and compares the two
        /// owner ids.
        /// </summary>
        private bool HaveSameOwner(Guid firstId, Guid secondId)
        {
            Guid firstOwner = Shell.GetSettingsOwner(SettingsType.PreObject, ElementType.Device, firstId);
            Guid secondOwner = Shell.GetSettingsOwner(SettingsType.PreObject, ElementType.Device, secondId);
            return firstOwner == secondOwner;
        }
    }
}
