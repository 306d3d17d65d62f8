/*
 * Hosts a DevExpress panel where the user picks a trips module, a trip-splitter group and its
 * sharers, and views trip rows in a banded grid beside a tree of selected ranges.
 * Module_SettingsLoaded creates the column editor form and restores toolbar toggles from
 * ViewSettings, and Module_SettingsSaving writes the same state back. The remembered splitter for
 * each element lives in a dictionary that ElementSelectionChanged and both settings handlers read
 * and update. setTripsDataSource fills the module lookup and calls reloadData, and the read-only
 * properties give callers the focused trip, splitter index and sharer checks. The loaded handler
 * must run before the saving handler, which reads columnsEditForm without a null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraWaitForm;

namespace ZennoDor.Modules.TripsSelector
{
    public partial class TripsSelectorPanel : ModuleControl
    {
        [Translatable]
        public string strPage = " Page ";

        [Translatable]
        public string strOf = " of ";

        [Translatable]
        public string str_Trips = "Trip";

        [Translatable]
        public string str_Error = "Error";

        /// <summary>
        /// Four suffixes paired by index with sBandsCaption when the dispose handler builds
        /// multiCaptionsArray1; both arrays must keep the same length.
        /// </summary>
        [Translatable]
        public string[] arr_columnNameAdd = new string[4] { string.Empty, " Distinct Vehicle", " Implement", " Other Devices" };

        [Translatable]
        public string str_CopiedRows = "Copied rows to clipboard";

        [Translatable]
        public string str_Info = "Info";

        [Translatable]
        public string str_EditColumn = "Edit Column...";

        [Translatable]
        public string str_EditBand = "Edit Band...";

        [Translatable]
        public string str_DeleteColumn = "Delete Column...";

        [Translatable]
        public string str_DeleteBand = "Delete Band...";

        [Translatable]
        public string str_OutOfMemory = "Unfortunately there is not enough memory to show the report";

        [Translatable]
        public string str_LinkGFSelector = HelpLink.Create("help.example:8085/AutoGRAPH.Intl/Shell/ShellModifications.ssp#GFLoader", HelpLink.Target, "Click here for more information on using the Geofence Loader.");

        [Translatable]
        public string str_ChooseGeoFences = HelpLink.Create("help.example:8085/AutoGRAPH.Intl/Shell/ShellModifications.ssp#GFSelector", HelpLink.Target, "Click here for more information on using the Geofence Selector.");

        [Translatable]
        public string str_SetOption = HelpLink.Create("help.example:8085/AutoGRAPH.Intl/Shell/ShellModifications.ssp#A_Option", HelpLink.Target, "Click here for more information on using the Options Wizard.");

        [Translatable]
        public string str_SetImplement = HelpLink.Create("help.example:8085/AutoGRAPH.Intl/Shell/ShellModifications.ssp#B_Option", HelpLink.Target, "Click here for more information on setting Implements in AutoGRAPH.");

        /// <summary>
        /// The two area grouping choices offered by repositoryAreaGroupByComboBox; the constructor
        /// sizes its drop-down to this array's length.
        /// </summary>
        [Translatable]
        public LookUpEditItem[] repositoryAreaGroupByComboBoxItems = new LookUpEditItem[2]
        {
            new LookUpEditItem((object)AreaGrouping.ByArea, "By Area"),
            new LookUpEditItem((object)AreaGrouping.ByDevice, "By Device")
        };

        internal IZennoDor shell;

        /// <summary>
        /// Invoked by setTripsDataSource with the shell and three false flags whenever the module
        /// choice has to be reloaded.
        /// </summary>
        internal Action<IZennoDor, bool, bool, bool> reloadData;

        /// <summary>
        /// Module name read from view settings and passed to TripsForm.GetSortedTripsArray; it is
        /// set to null once a default module has been applied.
        /// </summary>
        private string selectedModuleName;

        internal Dictionary<Guid, List<AGFixedBandInfo>> fixedBands;

        private List<PresetItem> presetItems;

        private List<AGFixedBandInfo> currentFixedBands;

        private ColumnsEditForm columnsEditForm;

        private string[] sBandsCaption = new string[4] { string.Empty, " Distinct Vehicle", " Implement", " Other Devices" };

        /// <summary>
        /// Maps an element id to the DeviceSwitchGroupID of the trip splitter last selected for it,
        /// so the choice comes back when that element is selected again; saved as and loaded from
        /// ViewSettings.SelectedTripSplitters.
        /// </summary>
        private Dictionary<Guid, Guid> dicDeviceSwitchGroupIDToTripSplitGroupIDDictionary = new Dictionary<Guid, Guid>();

        private Size gridImageSize = Size.Empty;

        /// <summary>
        /// Filled only in the Disposed handler, one entry per band caption.
        /// </summary>
        private MultiCaption[] multiCaptionsArray1;

        private Thread _Thread;

        private bool bCalculateArea;

        internal DateTime dateTimeTripsFrom = DateTime.MinValue;

        internal DateTime dateTimeTripsTo = DateTime.MinValue;

        internal DateTime dateTimeTripsStartup = DateTime.MinValue;

        private bool bFreeRange;

        private AreaCalcResult calculatedArea;

        private DataArrays dataArrays = null;

        private IDisposable classicGridIDisposableTagVisible;

        private SortedDictionary<string, DevSwitchPrmStatusInfo[]> devSwitchPrmStatusInfoDictionary;

        private DevSwitchPrmStatusInfo[] devSwitchPrmStatusInfoArray1;

        private DevSwitchPrmStatusInfo[] devSwitchPrmStatusInfoArray2;

        private AddressDisplayPriority eAddressDisplayPriority;

        private bool bShowComments;

        /// <summary>
        /// Element id used as the dictionary key when the current splitter selection is stored
        /// during settings saving.
        /// </summary>
        private Guid guidCurrent;

        private SharerInfo[] sharerInfoArray;

        private Array[] arrayArray;

        private Array arraySharerColors;

        /// <summary>
        /// Indexed directly by grid row handle in FocusedSharedTripInfo and GetFocusedStageArrays,
        /// so its order must match the grid's data rows.
        /// </summary>
        private SharedTripInfo[] sharedTripInfosNoArea;

        private Array arrayDiscardedSharers;

        private string[,] strArryDevicesBandsInfo;

        private ImplementInfo[] implementInfoArray;

        private ImplementInfo[] implementInfoArrayNoArea;

        private string[] OpenMapsNames;

        private DevPrmInfo ttobjAddDriverIdentity;

        private bool[] matrixDeviceSwitch;

        private bool bVehicleProvided;

        /// <summary>
        /// Band and column counts taken once the constructor has run both initialisers.
        /// </summary>
        private int designerBandCount;

        private int designerColumnCount;

        private int iUserTimeZoneOffset = 0;

        private DevPrmsGroupInfo[] bandPresetsArray;

        private Array rangeInfos;

        private Color pen1Color1;

        private Color pen1Color2;

        private Pen pen1;

        private Color pen2Color1;

        private Color pen2Color2;

        private Pen pen2;

        private string OldCultureName;

        private Pen boundaryPen;

        private const int iWarningTime_Min = 40;

        private const int iWarningTime_Max = 90;

        private string strDirectoryTruckTrips;

        private AddValueType commentStatus;

        private bool bDeviceClick = false;

        private readonly ImageAttributes imageAttributes = new ImageAttributes();

        private GridBand DeviceColumns_CurrentBand;

        private BandedGridColumn topColumn;

        private bool bReportThreaded;

        private readonly RepositoryItem emptyRepositoryItem = new RepositoryItem();

        private IContainer components = null;

        private Bar bar1;

        private BarDockControl barDockControlTop;

        private BarDockControl barDockControlBottom;

        private BarDockControl barDockControlLeft;

        private BarDockControl barDockControlRight;

        private BarEditItem barEditItemModule;

        private RepositoryItemProgressBar repositoryItemProgressBarInfiniPlay;

        private AdvBandedGridView advBandedGridView1;

        private GridBand DeviceColumns;

        private BandedGridColumn _gridView1_UnitIDPrivateField;

        private BarCheckItem barCheckItemHighlight;

        private RepositoryItemLookUpEdit repositoryItemLookUpEditModule;

        private BarManager barManager1;

        internal GridControl gridControl1;

        internal BarEditItem barEditAreaPeaters;

        private ImageCollection listBufferIcon;

        private PopupMenu popupMenuMap;

        private BarCheckItem barCheckItemShowDeviceSwitches;

        private BarCheckItem barCheckItemShowComments;

        private BarButtonItem barButtonItemVehicleProfile;

        private BarButtonItem barButtonItemTripMap;

        private BarSubItem barSubItemBandOptions;

        private BarButtonItem barButtonItemDeleteBand;

        private BarSubItem barButtonItemEditBand;

        private BarCheckItem barCheckItemViewShort;

        private BarCheckItem barCheckItemViewNormal;

        private BarCheckItem barCheckItemViewDetail;

        private BarCheckItem barCheckItemAsyncGis;

        private BarButtonItem barButtonItemCopyTrips;

        private BarButtonItem barButtonItemResetGrid;

        private BarSubItem barSubItemView;

        private BarCheckItem barCheckItemShowAddresses;

        private BarCheckItem barCheckItemAsyncAreaCalc;

        private BarCheckItem barCheckItemAsyncReport;

        private BarCheckItem barCheckItemEditTrip;

        private BarButtonItem barButtonItemRefreshTrips;

        private BarButtonItem barButtonRefreshGoogle;

        private PopupMenu popupMenuBandOptions;

        private BarSubItem barSubItemAddressPriority;

        private BarButtonItem barButtonItemDeleteTrip;

        private BarButtonItem barButtonItem1;

        private BarButtonItem barButtonItem2;

        private BarButtonItem barButtonItem3;

        private BarButtonItem barButtonItem4;

        private BarButtonItem barButtonItem5;

        private BarButtonItem barButtonItem6;

        private BarButtonItem barButtonItem7;

        private BarButtonItem barButtonItem8;

        private BarCheckItem barCheckItemChart;

        internal ProgressPanel progressPanel1;

        private BarEditItem barEditItemGroupsComboBox;

        private RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;

        private PopupContainerControl popupContainerControlGroupsComboBox;

        private LayoutControl layoutControl3;

        private LayoutControlGroup layoutControlGroup1;

        private ListBoxControl listBoxControlTripSplitters;

        private CheckedListBoxControl checkedListBoxControlSharers;

        private LayoutControlItem layoutControlItem5;

        private LayoutControlItem layoutControlItem6;

        internal PanelControl panelControlChartRollUp;

        internal ProgressBarControl progressBarControlRollUp;

        private LabelControl labelControlRollUp;

        private BarCheckItem bsiMacroHighlight;

        private TreeList treeListSelection;

        private TreeListColumn treeListColumnColour;

        private TreeListColumn treeListColumnName;

        private TreeListColumn treeListColumnMap;

        private TreeListColumn treeListColumnTimeOfRangeStart;

        private TreeListColumn treeListColumnTimeOfRangeEnd;

        private TreeListColumn treeListColumnWidth;

        private RepositoryItemSpinEdit repositoryItemLookUpEdit2;

        private TreeListColumn treeListColumnHeight;

        private RepositoryItemImageComboBox repositoryItemImageComboBox2;

        private ImageCollection imageCollection2;

        private BarEditItem barEditItemAreaGroupBy;

        private RepositoryItemLookUpEdit repositoryAreaGroupByComboBox;

        private TreeListColumn treeListColumnPhase;

        private TreeListColumn treeListColumnProcessing;

        private TreeListColumn treeListColumnMethod;

        private RepositoryItemProgressBar repositoryItemProgressBarAreaCalc;

        private TreeListColumn treeListCalculatedArea;

        private TreeListBand treeListBandID;

        private TreeListBand treeListBandCurrentAddress;

        private TreeListBand treeListBandTrackMap;

        private TreeListBand treeListBandUnitGroup;

        private TreeListBand treeListBandTimeOfRangeStart;

        private TreeListBand treeListBandTimeOfRangeEnd;

        private TreeListBand treeListBandTimeSpan;

        private TreeListBand treeListBandDrivenDistance;

        private TreeListBand treeListBandCoverageRegions;

        public TripsSelectorPanel()
        {
            // InitializeControls runs after InitializeComponent, so the designer-created controls
            // it uses already exist.
            InitializeComponent();
            InitializeControls();
            // Record the band and column counts as they stand after both initialisers.
            designerBandCount = advBandedGridView1.Bands.Count;
            designerColumnCount = advBandedGridView1.Columns.Count;
            // Copy every band options link into the map popup so both menus show the same entries.
            foreach (LinkPersistInfo linkInfo in barSubItemBandOptions.LinksPersistInfo)
            {
                popupMenuMap.LinksPersistInfo.Add(linkInfo);
            }
            repositoryAreaGroupByComboBox.DataSource = repositoryAreaGroupByComboBoxItems;
            // With two items, DropDownRows is 2 and both options show without scrolling.
            repositoryAreaGroupByComboBox.DropDownRows = repositoryAreaGroupByComboBoxItems.Length;
        }

        /// <summary>
        /// Plain wrapper around presetItems; it stores no copy and does no validation.
        /// </summary>
        internal List<PresetItem> bandsPresetsList
        {
            get
            {
                return presetItems;
            }
            set
            {
                presetItems = value;
            }
        }

        /// <summary>
        /// Unhooks the data source handler and then this handler itself, so the panel drops its
        /// subscriptions when disposed.
        /// </summary>
        private void TripsSelectorPanel_Disposed(object sender, EventArgs e)
        {
            gridControl1.MainView.DataSourceChanged -= MainView_DataSourceChanged;
            // One MultiCaption per index, joining sBandsCaption[i] and arr_columnNameAdd[i] in the
            // shell's language; arr_columnNameAdd must be at least as long as sBandsCaption.
            multiCaptionsArray1 = new MultiCaption[sBandsCaption.Length];
            for (int i = 0; i < sBandsCaption.Length; i++)
            {
                multiCaptionsArray1[i] = new MultiCaption(shell.Language, sBandsCaption[i], arr_columnNameAdd[i]);
            }
            Disposed -= TripsSelectorPanel_Disposed;
        }

        /// <summary>
        /// protoid is the element being left and elementId the one being entered; bForce rebuilds
        /// the splitter list even when both use the same settings source.
        /// </summary>
        internal void ElementSelectionChanged(Guid protoid, Guid elementId, bool bForce)
        {
            // Store the splitter chosen for the previous element before the list is replaced, so
            // it can be reselected later.
            if (protoid != Guid.Empty)
            {
                TripSplitters tripSplitters = listBoxControlTripSplitters.SelectedItem as TripSplitters;
                if (tripSplitters != null)
                {
                    dicDeviceSwitchGroupIDToTripSplitGroupIDDictionary[protoid] = tripSplitters.DeviceSwitchGroupID;
                }
            }
            // When both elements take their trip split settings from the same source, the list
            // would come out the same, so it is kept as it is.
            if (!bForce && HasSameTripSplitSettings(protoid, elementId))
            {
                return;
            }
            IAutoGRAPHSettings[] settings = shell.GetSettings(SettingsType.TripSplit, ElementType.Device, elementId, InheritType.Current);
            // Only the first returned settings object is used; a null or empty result, or a
            // non-GrpDevIndSettings entry, ends the method with the old list left in place.
            GrpDevIndSettings grpDevIndSettings = ((settings != null && settings.Length >= 1) ? (settings[0] as GrpDevIndSettings) : null);
            if (grpDevIndSettings == null || grpDevIndSettings.TripSplitsRecords == null)
            {
                return;
            }
            listBoxControlTripSplitters.Items.Clear();
            // Splitters with no sharers are left out, so the list may end up empty and the groups
            // combo disabled.
            foreach (TripSplitters tripSplitInfo in grpDevIndSettings.TripSplitsRecords)
            {
                if (tripSplitInfo.Sharers.Any())
                {
                    listBoxControlTripSplitters.Items.Add(tripSplitInfo);
                }
            }
            // Runs while nothing is selected in the freshly cleared list, so the sharer list is
            // emptied; the remembered splitter is selected afterwards.
            LoadSharers();
            UpdateGroupsComboBoxEnabled();
            if (dicDeviceSwitchGroupIDToTripSplitGroupIDDictionary.ContainsKey(elementId))
            {
                // A remembered group that no longer appears among the loaded splitters yields -1
                // and leaves the list unselected.
                int index = FindTripSplitterIndex(dicDeviceSwitchGroupIDToTripSplitGroupIDDictionary[elementId]);
                if (index != -1)
                {
                    listBoxControlTripSplitters.SetSelected(index, true);
                }
            }
        }

        /// <summary>
        /// Enabled only when highlighting is available and switched on and at least one splitter is
        /// listed.
        /// </summary>
        private void UpdateGroupsComboBoxEnabled()
        {
            barEditItemGroupsComboBox.Enabled = barCheckItemHighlight.Enabled && barCheckItemHighlight.Checked && listBoxControlTripSplitters.Items.Count > 0;
        }

        /// <summary>
        /// Compares the ids of the objects each element takes its trip split settings from; equal
        /// ids mean inherited, identical settings.
        /// </summary>
        private bool HasSameTripSplitSettings(Guid protoid, Guid elementId)
        {
            Guid previousSettingsId = shell.GetSettingsSourceID(SettingsType.TripSplit, ElementType.Device, protoid);
            Guid currentSettingsId = shell.GetSettingsSourceID(SettingsType.TripSplit, ElementType.Device, elementId);
            return previousSettingsId == currentSettingsId;
        }

        /// <summary>
        /// Rebuilds the sharer list from the selected splitter, with every sharer checked, then
        /// refreshes the combo text; with no selection the list is simply left empty.
        /// </summary>
        private void LoadSharers()
        {
            checkedListBoxControlSharers.Items.Clear();
            TripSplitters tripSplitters = listBoxControlTripSplitters.SelectedItem as TripSplitters;
            if (tripSplitters == null)
            {
                return;
            }
            foreach (SharerInfo sharerInfo in tripSplitters.Sharers.Select((TripSharer tripSharer) => tripSharer.Sharer))
            {
                checkedListBoxControlSharers.Items.Add(sharerInfo, CheckState.Checked);
            }
            barEditItemGroupsComboBox.EditValue = GetSelectedSharersText();
        }

        /// <summary>
        /// Copies toolbar, module and editor form state into ViewSettings; other settings types are
        /// ignored.
        /// </summary>
        private void Module_SettingsSaving(object sender, ControlSettingsEventArgs e)
        {
            ViewSettings viewSettings = e.Settings as ViewSettings;
            if (viewSettings == null)
            {
                return;
            }
            string moduleName = null;
            // A module id that the shell cannot resolve leaves ModuleName null.
            if (barEditItemModule.EditValue != null)
            {
                ModuleInfo moduleInfo = e.Shell.GetModuleInfo((Guid)barEditItemModule.EditValue);
                if (moduleInfo != null)
                {
                    moduleName = moduleInfo.Name;
                }
            }
            TripSplitters tripSplitters = listBoxControlTripSplitters.SelectedItem as TripSplitters;
            if (tripSplitters != null)
            {
                // Saves the live splitter choice under guidCurrent, so the dictionary written
                // below holds it even if no element change has recorded it yet.
                dicDeviceSwitchGroupIDToTripSplitGroupIDDictionary[guidCurrent] = tripSplitters.DeviceSwitchGroupID;
            }
            // The dictionary object itself is handed over, so ViewSettings and this panel hold the
            // same instance.
            viewSettings.SelectedTripSplitters = dicDeviceSwitchGroupIDToTripSplitGroupIDDictionary;
            // This cast requires EditValue to hold an AreaGrouping.
            viewSettings.AreaGrouping = (AreaGrouping)barEditItemAreaGroupBy.EditValue;
            viewSettings.ModuleName = moduleName;
            viewSettings.FilterByTripSplitter = barCheckItemHighlight.Checked;
            viewSettings.ShowChart = barCheckItemChart.Checked;
            viewSettings.MacroHighlight = bsiMacroHighlight.Checked;
            viewSettings.ShowAddresses = barCheckItemShowAddresses.Checked;
            viewSettings.ShowDeviceSwitches = barCheckItemShowDeviceSwitches.Checked;
            // If none of the three view items is checked, GroupItemView keeps whatever value it
            // already had; Extension below works the same way.
            if (barCheckItemViewShort.Checked)
            {
                viewSettings.GroupItemView = GroupItemView.Short;
            }
            else if (barCheckItemViewNormal.Checked)
            {
                viewSettings.GroupItemView = GroupItemView.Normal;
            }
            else if (barCheckItemViewDetail.Checked)
            {
                viewSettings.GroupItemView = GroupItemView.Detail;
            }
            viewSettings.ShowComments = barCheckItemShowComments.Checked;
            viewSettings.AsyncGis = barCheckItemAsyncGis.Checked;
            // Requires the shell's main form to be a TripsForm, otherwise the cast throws.
            TripsForm tripsForm = (TripsForm)e.Shell.MainForm;
            if (tripsForm.barCheckItemPdf.Checked)
            {
                viewSettings.Extension = Extension.Pdf;
            }
            else if (tripsForm.barCheckItemExcel.Checked)
            {
                viewSettings.Extension = Extension.Excel;
            }
            else if (tripsForm.barCheckItemHtml.Checked)
            {
                viewSettings.Extension = Extension.Html;
            }
            viewSettings.EditFormLeft = columnsEditForm.Left;
            viewSettings.EditFormTop = columnsEditForm.Top;
            viewSettings.EditFormWidth = columnsEditForm.Width;
            viewSettings.EditFormHeight = columnsEditForm.Height;
            // Clears the owner set in Module_SettingsLoaded.
            columnsEditForm.Owner = null;
        }

        private void Module_SettingsLoaded(object sender, ControlSettingsEventArgs e)
        {
            // A new editor form is created on every load, attached to the shell and owned by the
            // main form.
            columnsEditForm = new ColumnsEditForm();
            columnsEditForm.Shell = e.Shell;
            e.Shell.AttachForm(columnsEditForm);
            columnsEditForm.Owner = Program.MainForm;
            ViewSettings viewSettings = e.Settings as ViewSettings;
            if (viewSettings != null)
            {
                // The band caption is set to the text of the matching grouping item, or to null if
                // none matches.
                barEditItemAreaGroupBy.EditValue = (object)viewSettings.AreaGrouping;
                LookUpEditItem areaGroupingItem = repositoryAreaGroupByComboBoxItems.FirstOrDefault(IsSelectedAreaGrouping);
                treeListBandCurrentAddress.Caption = areaGroupingItem?.Text;
                selectedModuleName = viewSettings.ModuleName;
                dicDeviceSwitchGroupIDToTripSplitGroupIDDictionary = viewSettings.SelectedTripSplitters;
                // PerformClick is used instead of setting Checked so the item's click handling
                // runs; it is called only on a mismatch, since each click toggles the state.
                if (viewSettings.FilterByTripSplitter != barCheckItemHighlight.Checked)
                {
                    barCheckItemHighlight.PerformClick();
                }
                if (viewSettings.ShowChart != barCheckItemChart.Checked)
                {
                    barCheckItemChart.PerformClick();
                }
                if (viewSettings.MacroHighlight != bsiMacroHighlight.Checked)
                {
                    bsiMacroHighlight.PerformClick();
                }
                if (viewSettings.ShowAddresses != barCheckItemShowAddresses.Checked)
                {
                    barCheckItemShowAddresses.PerformClick();
                }
                if (viewSettings.ShowDeviceSwitches != barCheckItemShowDeviceSwitches.Checked)
                {
                    barCheckItemShowDeviceSwitches.PerformClick();
                }
                // The view choices are clicked every time, whatever their current state.
                switch (viewSettings.GroupItemView)
                {
                    case GroupItemView.Short:
                        barCheckItemViewShort.PerformClick();
                        break;
                    case GroupItemView.Normal:
                        barCheckItemViewNormal.PerformClick();
                        break;
                    case GroupItemView.Detail:
                        barCheckItemViewDetail.PerformClick();
                        break;
                }
                if (viewSettings.ShowComments != barCheckItemShowComments.Checked)
                {
                    barCheckItemShowComments.PerformClick();
                }
                if (viewSettings.AsyncGis != barCheckItemAsyncGis.Checked)
                {
                    barCheckItemAsyncGis.PerformClick();
                }
                // Export format items are set directly through Checked, without a click.
                TripsForm tripsForm = (TripsForm)e.Shell.MainForm;
                switch (viewSettings.Extension)
                {
                    case Extension.Pdf:
                        tripsForm.barCheckItemPdf.Checked = true;
                        break;
                    case Extension.Excel:
                        tripsForm.barCheckItemExcel.Checked = true;
                        break;
                    case Extension.Html:
                        tripsForm.barCheckItemHtml.Checked = true;
                        break;
                }
                // A saved width of zero means no geometry was stored, so the form keeps its
                // default size and position and its Tag stays unset.
                if (viewSettings.EditFormWidth != 0)
                {
                    columnsEditForm.Left = viewSettings.EditFormLeft;
                    columnsEditForm.Top = viewSettings.EditFormTop;
                    columnsEditForm.Width = viewSettings.EditFormWidth;
                    columnsEditForm.Height = viewSettings.EditFormHeight;
                    columnsEditForm.Tag = (object)true;
                }
            }
            // Runs even without saved settings, pulling the form's location back onto a visible
            // screen area relative to this panel's form.
            columnsEditForm.Bounds = ScreenHelper.EnsureVisible(columnsEditForm.Bounds, BoundsSpecified.Location, FindForm());
            ApplyViewSettings(gridControl1.MainView, e.Shell);
        }

        /// <summary>
        /// Reapplies view settings, clears bVehicleProvided, then pushes all cached report data
        /// back through ControlSettingsChanged so the panel redraws without fetching it again.
        /// </summary>
        internal void ModuleSettingsHasChanged(IZennoDor AG)
        {
            ApplyViewSettings(gridControl1.MainView, AG);
            bVehicleProvided = false;
            ControlSettingsChanged(AG, bCalculateArea, bFreeRange, calculatedArea, bandPresetsArray, dataArrays, devSwitchPrmStatusInfoDictionary, devSwitchPrmStatusInfoArray1, devSwitchPrmStatusInfoArray2, eAddressDisplayPriority, bShowComments, guidCurrent, sharerInfoArray, arrayArray, arraySharerColors, sharedTripInfosNoArea, arrayDiscardedSharers, strArryDevicesBandsInfo, implementInfoArray, implementInfoArrayNoArea, OpenMapsNames, true, ModIndSettings.Position.First, true, true);
        }

        internal void setTripsDataSource(IZennoDor AG)
        {
            // GetSortedTripsArray may change defaultIndex through the ref argument; it starts at
            // 0.
            int defaultIndex = 0;
            LookUpEditItem[] array = TripsForm.GetSortedTripsArray(AG, selectedModuleName, ref defaultIndex);
            repositoryItemLookUpEditModule.DataSource = array;
            // At most 16 rows are shown: 20 modules give 16 rows, 5 give 5.
            repositoryItemLookUpEditModule.DropDownRows = (array.Length < 16) ? array.Length : 16;
            // Keeps the value from before the resets so the end of the method can tell whether a
            // reload is due.
            object EditValue = barEditItemModule.EditValue;
            // A current value is cleared when the predicate holds for every item in the new list.
            if (barEditItemModule.EditValue != null && array.All(IsNotSelectedModule))
            {
                // The handler is detached around the assignment so this programmatic change does
                // not raise barEditItemModule_EditValueChanged; the reload below happens once
                // instead.
                barEditItemModule.EditValueChanged -= barEditItemModule_EditValueChanged;
                barEditItemModule.EditValue = null;
                barEditItemModule.EditValueChanged += barEditItemModule_EditValueChanged;
            }
            // With no value, the default entry is chosen, provided defaultIndex falls inside the
            // array.
            if (barEditItemModule.EditValue == null && array.Length > defaultIndex)
            {
                barEditItemModule.EditValueChanged -= barEditItemModule_EditValueChanged;
                barEditItemModule.EditValue = array[defaultIndex].Value;
                barEditItemModule.EditValueChanged += barEditItemModule_EditValueChanged;
                selectedModuleName = null;
            }
            // The module picker is hidden when there is one module or none.
            barEditItemModule.Visibility = (array.Length > 1) ? BarItemVisibility.Always : BarItemVisibility.Never;
            // This compares the boxed edit values as object references, and also reloads when no
            // module could be selected.
            if (barEditItemModule.EditValue != EditValue || barEditItemModule.EditValue == null)
            {
                reloadData(AG, false, false, false);
            }
        }

        /// <summary>
        /// Unboxes EditValue as a nullable Guid; no selection gives Guid.Empty.
        /// </summary>
        internal Guid SelectedModuleID
        {
            get
            {
                Guid? moduleId = (Guid?)barEditItemModule.EditValue;
                if (!moduleId.HasValue)
                {
                    return Guid.Empty;
                }
                return moduleId.GetValueOrDefault();
            }
        }

        /// <summary>
        /// Returns a copy of the trip for the focused data row, or null when the focus is on a
        /// group or other non-data row.
        /// </summary>
        internal SharedTripInfo FocusedSharedTripInfo
        {
            get
            {
                int rowHandle = advBandedGridView1.FocusedRowHandle;
                if (!advBandedGridView1.IsDataRow(rowHandle))
                {
                    return null;
                }
                SharedTripInfo sharedTripInfo = sharedTripInfosNoArea[rowHandle].Copy();
                // In free range mode, the copy's range takes the area polygons of the
                // ImplementInfo behind the focused tree node, if that node is one.
                if (bFreeRange && sharedTripInfo.rangeInfo != null)
                {
                    ImplementInfo implementInfo = treeListSelection.GetDataRecordByNode(treeListSelection.FocusedNode) as ImplementInfo;
                    if (implementInfo != null)
                    {
                        sharedTripInfo.rangeInfo.trackPolygonsForArea = implementInfo.trackPolygonsForArea;
                    }
                }
                return sharedTripInfo;
            }
        }

        /// <summary>
        /// Returns null for a non-data row, for a null or empty stage name, and for a name missing
        /// from the row's rangeStages.
        /// </summary>
        internal StageArrays GetFocusedStageArrays(string stageName)
        {
            int rowHandle = advBandedGridView1.FocusedRowHandle;
            if (!advBandedGridView1.IsDataRow(rowHandle))
            {
                return null;
            }
            StageArrays stageArrays = null;
            if (!string.IsNullOrEmpty(stageName))
            {
                sharedTripInfosNoArea[rowHandle].rangeStages.TryGetValue(stageName, out stageArrays);
            }
            return stageArrays;
        }

        /// <summary>
        /// -1 while highlighting is off; otherwise the list's own SelectedIndex, which may also be
        /// -1.
        /// </summary>
        internal int SelectedTripSplitterIndex
        {
            get
            {
                if (!barCheckItemHighlight.Checked)
                {
                    return -1;
                }
                return listBoxControlTripSplitters.SelectedIndex;
            }
        }

        internal bool ShowChart
        {
            get
            {
                return barCheckItemChart.Checked;
            }
        }

        internal bool MacroHighlight
        {
            get
            {
                return bsiMacroHighlight.Checked;
            }
        }

        /// <summary>
        /// One flag per sharer in list order, or null when the list is empty; with three sharers
        /// and the second unchecked the result is true, false, true.
        /// </summary>
        internal bool[] CheckedSharers
        {
            get
            {
                int count = checkedListBoxControlSharers.Items.Count;
                if (count == 0)
                {
                    return null;
                }
                bool[] checkedSharers = new bool[count];
                for (int i = 0; i < count; i++)
                {
                    checkedSharers[i] = checkedListBoxControlSharers.Items[i].CheckState == CheckState.Checked;
                }
                return checkedSharers;
            }
        }

        /// <summary>
        /// Adds a tinted copy of each implement's icon to imageCollection2 and stores its position
        /// in the implement's ImageIndex; entries without ImageProps are skipped.
        /// </summary>
        private void CreateImplementImages(ImplementInfo[] implements)
        {
            if (implements == null)
            {
                return;
            }
            // Only the first collection the shell returns for each element type is used; a null
            // result leaves that type without images.
            ImageCollection implementImages = shell.GetImageCollections(ElementType.Implement)?[0];
            ImageCollection deviceImages = shell.GetImageCollections(ElementType.Device)?[0];
            ImageCollection trailerImages = shell.GetImageCollections(ElementType.Trailer)?[0];
            foreach (ImplementInfo implementInfo in implements.Where((ImplementInfo implement) => implement.ImageProps != null))
            {
                ImageCollection imageCollection = null;
                switch (implementInfo.ElementType)
                {
                    case ElementType.Implement:
                        imageCollection = implementImages;
                        break;
                    case ElementType.Device:
                        imageCollection = deviceImages;
                        break;
                    case ElementType.Trailer:
                        imageCollection = trailerImages;
                        break;
                }
                // Element types other than implement, device and trailer, and types with no
                // collection, get no image.
                if (imageCollection == null)
                {
                    continue;
                }
                Image image;
                if (ImageHelper.TryGetImage(imageCollection.Images, implementInfo.ImageProps.ImageName, out image))
                {
                    // Holds a lock on the source image while it is read and drawn.
                    lock (image)
                    {
                        Bitmap imageValue = new Bitmap(image.Width, image.Height);
                        implementInfo.ImageIndex = imageCollection2.Images.Count;
                        // When imageCollection2 is still empty, a plain copy of the source image
                        // is added before the tinted one.
                        if (imageCollection2.Images.Count == 0)
                        {
                            imageCollection2.AddImage(new Bitmap(image));
                        }
                        Graphics graphics = Graphics.FromImage(imageValue);
                        ImageAttributes ia = new ImageAttributes();
                        // The color matrix built from the stored ARGB color sets the tint applied
                        // while drawing.
                        ia.SetColorMatrix(ColorMatrixHelper.CreateColorMatrix(Color.FromArgb(implementInfo.ImageProps.Color)));
                        // Draws the full source rectangle at its own size onto the new bitmap,
                        // applying the tint through the image attributes.
                        graphics.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, ia);
                        imageCollection2.AddImage(imageValue);
                    }
                }
            }
        }
    }
}
