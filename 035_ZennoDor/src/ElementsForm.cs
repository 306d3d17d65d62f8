/*
 * Drives a setup window that lists elements of one type (devices, geofences, drivers, implements
 * or tasks) in a tree, with their module option pages beside it. When the form starts it restores
 * size, splitters, column widths and sort state from the ElementsFormStore held in _myStore, binds
 * the element nodes, builds the options tree for the focused element and fills the module lookup.
 * Closing is refused while the export worker runs. After closing, layout and selection are written
 * back into the same store, each tab's module control is disposed, and the shared element
 * dictionary is released.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace ZennoDor
{
    public partial class ElementsForm: CustomSetupForm
    {
        /// <summary>
        /// Public strings marked Translatable that this form shows to the user as column captions,
        /// tooltips, file dialog filters and messages.
        /// </summary>
        [Translatable] public string str_SerialNo = "S&N: ";
        [Translatable] public string str_SerialNoHint = "Serial number";
        [Translatable] public string str_Identifier = "Identifier: ";
        [Translatable] public string str_IdentifierHint = "Geofence/Driver/Implement identifier";
        [Translatable] public string str_InvalidValue = "Invalid value";
        [Translatable] public string str_OutOfRange = "Value must be between 0 and 99999";
        [Translatable] public string str_Import = "Import";
        [Translatable] public string str_Export = "Export";
        [Translatable] public string str_NoAccessibleDevices = "No accessible devices found";
        [Translatable] public string str_allFiles = "All files (*.*)";
        [Translatable] public string str_allSupported = "All supported files";
        [Translatable] public string str_AtgFiles = "ATG files (*.atg)";
        [Translatable] public string str_AgeFiles = "AGT files (*.age)";
        [Translatable] public string str_KmlFiles = "KML files (*.kml)";
        [Translatable] public string str_VehiclesGroupFiles = "Vehicles group files (*.vgs)";
        [Translatable] public string str_ExcelWorkbooks = "Excel Workbooks (*.xlsx)";
        [Translatable] public string str_CsvFiles = "CSV and Plain Text files (*.csv, *.txt)";
        [Translatable] public string str_PLTFiles = @"TrackPlot files (*.plt)";
        [Translatable] public string str_CheckPointsFiles = @"Check points files (*.chp)";
        [Translatable] public string str_GoogleEarthFiles = @"Google Earth File (*.kmz)";
        [Translatable] public string str_GroupsAdded = "Groups have been added successfully\n";
        [Translatable] public string str_elementsAdded = "elements have been added successfully!";
        [Translatable] public string str_Groups = "Groups";
        [Translatable] public string str_Devices = "Devices";
        [Translatable] public string str_GeoFences = "Geofences";
        [Translatable] public string str_Drivers = "Drivers";
        [Translatable] public string str_Implements = "Implements";
        [Translatable] public string str_Tasks = "Tasks";
        [Translatable] public string str_settingsUpdated = "Settings successfully updated.";
        [Translatable] public string str_ImportFromFileError = "There have been some problems on import : \n";
        [Translatable] public string str_ExportToFileError = "There have been some problems on export the elements to a file :\n";
        [Translatable] public string str_ExportWithHierarhy = "Do you want to export groups hierarchy and element settings?";
        [Translatable] public string str_EmptyNameError = "Name can't be empty.";
        [Translatable] public string str_CantPaste = "Unable to paste items.";
        /// <summary>
        /// Built once for each form instance from the two-letter culture code of the current
        /// thread, so the language part inserted in the middle of the message follows the culture
        /// active when the form is constructed.
        /// </summary>
        [Translatable] public string str_SerialNoWarning = string.Concat(
            @"It seems that your account hasn't sufficient rights to edit serial numbers. After confirming the assignment the serial number will be irreversibly lost.
 Visit https://www.support.example/", System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName,
            "/shared/support to open a support ticket in order to have your rights extended.");
        
        private const string DEFAULT_IMPORT_EXPORT_PATH_VEHICLE = "ElementExchangeItems";
        private const string DEFAULT_IMPORT_EXPORT_PATH_OPTION = "OptionsExchangeItems";
        private const string str_PltExportExtention = ".plt";
        private const string str_chpExportExtention = ".chp";

        private static readonly char[] _whitespaceSeparators = { ' ', '\t' };

        /// <summary>
        /// Flat list that backs treeListOptions. It is readonly, so formStarting fills it in place
        /// with AddRange and binds it as the DataSource instead of replacing it.
        /// </summary>
        private readonly List<OptionsTreeViewNode> _optionsTreeViewNodes = new List<OptionsTreeViewNode>();
        /// <summary>
        /// Float-enabled copy of repositorySpinEdit, created in the constructor.
        /// </summary>
        private readonly RepositoryItemSpinEdit repTimeSpinEdit;
        private readonly RepositoryItem _filterColumnEditor = new RepositoryItem();
        private readonly ImageAttributes _disabledImageAttributes = new ImageAttributes();
        /// <summary>
        /// Both maps are SortedDictionary, so enumerating them visits entries in string key order.
        /// </summary>
        SortedDictionary<string, ServerSecurityInfo> serverSecurityGet = new SortedDictionary<string, ServerSecurityInfo>();
        SortedDictionary<string, ServerSecurityInfo> serverSecuritySave = new SortedDictionary<string, ServerSecurityInfo>();
        private ElementsFormState _formState = new ElementsFormState();

        /// <summary>
        /// Binding source for treeListParams, built in formStarting from the node list returned for
        /// the current element type.
        /// </summary>
        private BindingList<ElementTreeViewNode> _elementTreeViewNodes;
        /// <summary>
        /// Index of the same element nodes by ID. While the form is open it is also exposed through
        /// PublicFunctionsAndClasses.accDevsPelriMex.
        /// </summary>
        private Dictionary<Guid, ElementTreeViewNode> _elementTreeViewDictionary;
        private string _elementTypeString;
        /// <summary>
        /// State icons tinted to the active skin's Window color in formStarting. They stay null
        /// until then.
        /// </summary>
        private Bitmap _disabledIconImage;
        private Bitmap _okIconImage;
        private Bitmap _errorIconImage;
        private Bitmap _loadingIconImage;
        /// <summary>
        /// Dispatch table keyed by the string form of an ElementType value followed by a format
        /// tag. Each value is a Proceed handler whose signature takes two strings, three ints, an
        /// ElementsExchangeContext and the BackgroundWorker it runs on.
        /// </summary>
        private readonly Dictionary<string, Action<string, string, int, int, int, ElementsExchangeContext, BackgroundWorker>> _formProceedingActions;
        private ElementTreeViewNode _lastFocusedNode;
        private OptionsTreeViewNode _lastFocusedOptionsNode;
        private object _filterColumnValue;
        private object _filterColumnValue2;
        private bool _isLoading;
        private TreeListNode _draggingNode;
        private Guid _draggedGroupGuid;
        private int _dropClicksCount;
        private bool _isMouseDown;
        private bool _filterApply;
        /// <summary>
        /// Set as soon as a close is requested. It stays true even when that close is cancelled
        /// because an export is still running.
        /// </summary>
        private bool _closingForm;
        /// <summary>
        /// True only after OK has passed validation. SaveFormSettings persists the two upgrade
        /// check boxes only when this is set.
        /// </summary>
        private bool _okClicked;
        private bool _addRowIsDirty;
        private bool _cancelOptionFocusEvent;
        private System.Windows.Forms.Timer _timer;
        private object clipBoardObj;
        private bool _cutOption;
        private bool _cut;
        private IAutoGRAPHSettings iAutoGRAPHSettings;

        // windows designer elements
        private DevExpress.XtraBars.PopupMenu popupGroupColors;
        private DevExpress.XtraBars.BarButtonItem barBtnCustomColor;
        private DevExpress.XtraBars.BarButtonItem barBtnDefaultColor;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.BarButtonItem barBtnUnselectAll;
        private OpenFileDialog _openFileDialog;
        private BackgroundWorker _backgroundWorker;
        private BarButtonItem barBtnExport;
        private BarButtonItem barBtnImport;
        private SaveFileDialog _saveFileDialog;
        private BarButtonItem barBtnJumpTo;
        private BarButtonItem barBtnJumpToSelected;
        private BackgroundWorker _exportingBackgroundWorker;
        private BarButtonItem barBtnCopy;
        private BarButtonItem barBtnPaste;
        private BarButtonItem barBtnCut;
        private BarButtonItem barBtnMenuCopy;
        private PopupMenu _cmnuTreeView;
        private BarButtonItem barBtnMenuPaste;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnApply;
        private DevExpress.XtraEditors.SimpleButton btnClose;
        private CheckEdit rb_UpgradeOtherModules;
        private CheckEdit rb_UpgradeThisModule;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DropDownButton ddImportExport;
        private DevExpress.XtraEditors.SimpleButton simpleButtonFilter;
        private TreeList treeListParams;
        private TreeListColumn treeListColumnItem1;
        private TreeListColumn treeListColumnItem2;
        private TreeListColumn treeListColumnItem3;
        private TreeListColumn treeListColumnItem4;
        private TreeListColumn treeListColumnItem5;
        private RepositoryItemSpinEdit repositorySpinEdit;
        private RepositoryItemTextEdit repSNTextEdit;
        private ButtonEdit textEditFilter;
        private LookUpEdit lookUpEditGroupTo;
        private GroupControl groupControlFilter;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private XtraTabControl _xtraTabControl1;
        private TreeList treeListOptions;
        private TreeListColumn treeListColumn1;
        private TreeListColumn treeListColumn2;
        private RepositoryItemCheckEdit _repositoryItemCheckEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraLayout.SplitterItem splitterItemOptions;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem imgLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem lciUpdateAll;

        /// <summary>
        /// Creates the controls and the format dispatch table. Data loading and layout restore wait
        /// for formStarting.
        /// </summary>
        public ElementsForm()
        {
            InitializeComponent();

            // InitializeComponent must run first so that repositorySpinEdit exists and the clone
            // inherits its designer settings.
            repTimeSpinEdit = (RepositoryItemSpinEdit)repositorySpinEdit.Clone();
            repTimeSpinEdit.IsFloatValue = true;

            // Device, GeoFence and Driver have type-specific formats in addition to the two COMMON
            // formats. Implement and Task accept only COMMON_FORMAT_1 and COMMON_FORMAT_2. A type
            // and format pair that is not listed has no entry, so a lookup for it finds no
            // handler.
            _formProceedingActions = new Dictionary<string, Action<string, string, int, int, int, ElementsExchangeContext, BackgroundWorker>>
            {
                { ElementType.Device + "DEVICE_FORMAT_1", ProceedDeviceFileFormat1 },
                { ElementType.Device + "DEVICE_FORMAT_2", ProceedDeviceFileFormat2 },
                { ElementType.Device + "COMMON_FORMAT_1", ProceedCommonFileFormat1 },
                { ElementType.Device + "COMMON_FORMAT_2", ProceedCommonFileFormat2 },
                { ElementType.GeoFence + "GEOFENCE_FORMAT_1", ProceedGeoFenceFileFormat1 },
                { ElementType.GeoFence + "GEOFENCE_FORMAT_2", ProceedGeoFenceFileFormat2 },
                { ElementType.GeoFence + "GEOFENCE_FORMAT_3", ProceedGeoFenceFileFormat3 },
                { ElementType.GeoFence + "GEOFENCE_FORMAT_4", ProceedGeoFenceFileFormat3 },
                { ElementType.GeoFence + "COMMON_FORMAT_1", ProceedCommonFileFormat1 },
                { ElementType.GeoFence + "COMMON_FORMAT_2", ProceedCommonFileFormat2 },
                { ElementType.Driver + "DRIVER_FORMAT_1", ProceedDriverFileFormat },
                { ElementType.Driver + "COMMON_FORMAT_1", ProceedCommonFileFormat1 },
                { ElementType.Driver + "COMMON_FORMAT_2", ProceedCommonFileFormat2 },
                { ElementType.Implement + "COMMON_FORMAT_1", ProceedCommonFileFormat1 },
                { ElementType.Implement + "COMMON_FORMAT_2", ProceedCommonFileFormat2 },
                { ElementType.Task + "COMMON_FORMAT_1", ProceedCommonFileFormat1 },
                { ElementType.Task + "COMMON_FORMAT_2", ProceedCommonFileFormat2 }
            };
        }

        /// <summary>
        /// Startup work for the running form. The DesignMode check keeps the designer from touching
        /// the store or application data.
        /// </summary>
        private void formStarting(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                // Produces the four state bitmaps tinted with the active skin's Window color and
                // writes them into the icon fields.
                PublicFunctionsAndClasses.TintStateIcons(
                    CommonSkins.GetSkin(treeListParams.LookAndFeel.ActiveLookAndFeel).Colors.GetColor(CommonColors.Window),
                    out _disabledIconImage, out _okIconImage, out _errorIconImage, out _loadingIconImage);

                // _myStore must hold an ElementsFormStore; any other type makes this cast throw
                // InvalidCastException.
                ElementsFormStore myForm = (ElementsFormStore)_myStore;
                // An empty stored Size means nothing has been saved yet, so the designer size
                // stays. Otherwise the current display scale factor is recorded in the store and
                // the saved size is applied.
                if (!myForm.Size.IsEmpty)
                {
                    myForm.ScaleFactor = PublicFunctionsAndClasses.DisplayInfo.ScaleFactor;
                    Size = myForm.Size;
                }

                // Centering runs after resizing, so the form is placed using its final size.
                CenterToParent();

                // Splitter positions and layout item widths are restored under the same condition
                // as the size: only when a size was saved.
                if (myForm.Size.IsEmpty == false)
                {
                    ProceedingsHelper.CopyValuesToControl(this, myForm.SplitterPositionProperties);
                    layoutControlItem7.Width = myForm.ElementsColumnWidth;
                    layoutControlItem4.Width = myForm.GroupsColumnWidth;
                }

                List<ElementTreeViewNode> tempTreeViewNodes;

                // Each element type sets the window caption, the type name used in messages and
                // the first column caption, and loads nodes from the matching Accessible
                // collection. Devices relabel item4 as the serial number column and hide item3.
                // The other types hide item4 and reuse item3 as a 100-pixel identifier column.
                // Only the Device case leaves barBtnExport visible.
                switch (_elementType)
                {
                    case ElementType.Device:
                        // The window caption comes from the MDI form's StringForm, while
                        // _elementTypeString comes from this form's own translatable strings.
                        Text = PublicFunctionsAndClasses.my_MDIForm.StringForm.str_Devices;
                        _elementTypeString = str_Devices;
                        treeListColumnItem1.Caption = PublicFunctionsAndClasses.my_MDIForm.StringForm.str_Group + " / " + PublicFunctionsAndClasses.my_MDIForm.StringForm.str_Device;
                        tempTreeViewNodes = DataFunctions.GetElementTreeViewNodes(PublicFunctionsAndClasses.my_MDIForm, _elementType, PublicFunctionsAndClasses.my_MDIForm.AccessibleDevices);
                        treeListColumnItem4.Caption = str_SerialNo;
                        treeListColumnItem4.ToolTip = str_SerialNoHint;
                        treeListColumnItem3.Visible = false;
                        break;
                    case ElementType.GeoFence:
                        Text = PublicFunctionsAndClasses.my_MDIForm.StringForm.str_GeoFences;
                        _elementTypeString = str_GeoFences;
                        treeListColumnItem1.Caption = PublicFunctionsAndClasses.my_MDIForm.StringForm.str_Group + " / " + PublicFunctionsAndClasses.my_MDIForm.StringForm.str_GeoFence;
                        tempTreeViewNodes = DataFunctions.GetElementTreeViewNodes(PublicFunctionsAndClasses.my_MDIForm, _elementType, PublicFunctionsAndClasses.my_MDIForm.AccessibleGeoFences);
                        treeListColumnItem4.Visible = false;
                        treeListColumnItem2.Visible = false;
                        treeListColumnItem3.Width = 100;
                        treeListColumnItem3.Caption = str_Identifier;
                        treeListColumnItem3.ToolTip = str_IdentifierHint;
                        // Geofences also disable the default-color menu entry.
                        barBtnDefaultColor.Enabled = false;
                        barBtnExport.Visibility = BarItemVisibility.Never;
                        break;
                    case ElementType.Driver:
                        Text = PublicFunctionsAndClasses.my_MDIForm.StringForm.str_Drivers;
                        _elementTypeString = str_Drivers;
                        treeListColumnItem1.Caption = PublicFunctionsAndClasses.my_MDIForm.StringForm.str_Group + " / " + PublicFunctionsAndClasses.my_MDIForm.StringForm.str_Driver;
                        tempTreeViewNodes = DataFunctions.GetElementTreeViewNodes(PublicFunctionsAndClasses.my_MDIForm, _elementType, PublicFunctionsAndClasses.my_MDIForm.AccessibleDrivers);
                        treeListColumnItem4.Visible = false;
                        treeListColumnItem2.Visible = false;
                        treeListColumnItem3.Width = 100;
                        treeListColumnItem3.Caption = str_Identifier;
                        treeListColumnItem3.ToolTip = str_IdentifierHint;
                        barBtnExport.Visibility = BarItemVisibility.Never;
                        break;
                    case ElementType.Implement:
                        Text = PublicFunctionsAndClasses.my_MDIForm.StringForm.str_Implements;
                        _elementTypeString = str_Implements;
                        treeListColumnItem1.Caption = PublicFunctionsAndClasses.my_MDIForm.StringForm.str_Group + " / " + PublicFunctionsAndClasses.my_MDIForm.StringForm.str_Implement;
                        tempTreeViewNodes = DataFunctions.GetElementTreeViewNodes(PublicFunctionsAndClasses.my_MDIForm, _elementType, PublicFunctionsAndClasses.my_MDIForm.AccessibleImplements);
                        // Only implements make column item2 editable. The geofence, driver and
                        // task cases hide it instead.
                        treeListColumnItem2.OptionsColumn.AllowEdit = true;
                        treeListColumnItem4.Visible = false;
                        treeListColumnItem3.Width = 100;
                        treeListColumnItem3.Caption = str_Identifier;
                        treeListColumnItem3.ToolTip = str_IdentifierHint;
                        barBtnExport.Visibility = BarItemVisibility.Never;
                        break;
                    case ElementType.Task:
                        Text = PublicFunctionsAndClasses.my_MDIForm.StringForm.str_Tasks;
                        _elementTypeString = str_Tasks;
                        treeListColumnItem1.Caption = PublicFunctionsAndClasses.my_MDIForm.StringForm.str_Group + " / " + PublicFunctionsAndClasses.my_MDIForm.StringForm.str_Task;
                        tempTreeViewNodes = DataFunctions.GetElementTreeViewNodes(PublicFunctionsAndClasses.my_MDIForm, _elementType, PublicFunctionsAndClasses.my_MDIForm.AccessibleTasks);
                        treeListColumnItem3.Width = 100;
                        treeListColumnItem3.Caption = str_Identifier;
                        treeListColumnItem3.ToolTip = str_IdentifierHint;
                        treeListColumnItem2.Visible = false;
                        treeListColumnItem4.Visible = false;
                        // Tasks also hide the unselect-all button.
                        barBtnUnselectAll.Visibility = BarItemVisibility.Never;
                        barBtnExport.Visibility = BarItemVisibility.Never;
                        break;
                    // For any other type the node list is empty, so the tree binds with no rows
                    // and all captions keep their designer values.
                    default:
                        tempTreeViewNodes = new List<ElementTreeViewNode>();
                        break;
                }

                _elementTreeViewNodes = DataFunctions.GetBindingList(tempTreeViewNodes);
                // ToDictionary throws if two nodes share an ID, so every element ID must be
                // unique. The same dictionary is published through accDevsPelriMex and cleared again
                // when the form closes.
                _elementTreeViewDictionary = tempTreeViewNodes.ToDictionary(node => node.ID, node => node);
                PublicFunctionsAndClasses.accDevsPelriMex = _elementTreeViewDictionary;

                // The focus handler is detached while the data source and initial focus are set,
                // so restoring the last selected element does not run it before the options tree
                // exists. It is reattached near the end of this method.
                treeListParams.FocusedNodeChanged -= treeListParams_FocusedNodeChanged;
                treeListParams.DataSource = _elementTreeViewNodes;
                // Restores focus to the element stored in LastSelectedElementID. If no node with
                // that key exists, FindNodeByKeyID finds nothing.
                treeListParams.FocusedNode = treeListParams.FindNodeByKeyID(myForm.LastSelectedElementID);

                // A stored width of zero or less counts as not saved and leaves the designer width
                // in place.
                if (myForm.groupColumnWidth > 0)
                    treeListColumnItem1.Width = myForm.groupColumnWidth;

                if (myForm.nameColumnWidth > 0)
                    treeListColumnItem2.Width = myForm.nameColumnWidth;

                // Both saved arrays are positional: entry i belongs to column i. The loop stops at
                // the shorter of the array and the column list, so 5 saved values against 4
                // columns apply only the first 4 and do not index past the end.
                if (myForm._treeListParamsSortedColumnIndices != null)
                {
                    for (var i = 0; i < myForm._treeListParamsSortedColumnIndices.Length && i < treeListParams.Columns.Count; i++)
                    {
                        // Stored as an int and cast back to SortOrder, the reverse of the cast
                        // SaveFormSettings uses when writing it.
                        treeListParams.Columns[i].SortOrder = (SortOrder)myForm._treeListParamsSortedColumnIndices[i];
                    }
                }

                if (myForm._treeListParamsSortedColumnIndices2 != null)
                {
                    for (var i = 0; i < myForm._treeListParamsSortedColumnIndices2.Length && i < treeListParams.Columns.Count; i++)
                    {
                        // SortIndex restores the order in which the sorted columns take effect.
                        treeListParams.Columns[i].SortIndex = myForm._treeListParamsSortedColumnIndices2[i];
                    }
                }

                var focusedNode = GetFocusedParamNode(treeListParams.FocusedNode);

                // Builds option nodes for the available modules of this element type, using the
                // element dictionary and the store. It also returns which option node should take
                // focus for the focused element.
                var focusedOptionsTreeViewNodes = OptionsModule.GetOptionsTreeViewNodes(
                    PublicFunctionsAndClasses.my_MDIForm.AvailableModules,
                    _elementType,
                    null,
                    _elementTreeViewDictionary,
                    _myStore,
                    focusedNode);
                var focusedOptionsNode = focusedOptionsTreeViewNodes.focusedNode;
                _optionsTreeViewNodes.AddRange(focusedOptionsTreeViewNodes._OptionsTreeViewNodes);
             
                // The options focus handler is detached for the same reason as the element tree
                // handler above.
                treeListOptions.FocusedNodeChanged -= treeListOptions_FocusedNodeChanged;
                treeListOptions.DataSource = _optionsTreeViewNodes;
                treeListOptions.ExpandAll();

                // The saved tab index is placed on the target option node before that node
                // receives focus.
                if (focusedOptionsNode != null)
                {
                    focusedOptionsNode.TabIndex = myForm.LastSelectedTabIndex;

                    treeListOptions.FocusedNode = treeListOptions.FindNodeByKeyID(focusedOptionsNode.NodeID);

                    // When SettingsGroupIndex is non-negative and either several elements are
                    // selected or UpgradeThisModule was stored, focus in the element tree moves to
                    // the option node's SettingsOwnerNode. That node can differ from the element
                    // restored earlier.
                    if (focusedOptionsNode.SettingsGroupIndex >= 0)
                    {
                        if (_isSeveralNodesSelected || myForm.UpgradeThisModule)
                            treeListParams.FocusedNode = treeListParams.FindNodeByKeyID(focusedOptionsNode.SettingsOwnerNode.ID);
                    }
                }

                // Collects each distinct non-null module referenced by the option nodes and sorts
                // them with TripleCompareComparer. The duplicate check below compares only
                // neighbours in this order.
                var installedModules = _optionsTreeViewNodes.Select(node => node.iModule).Where(m => m != null).Distinct().ToList();
                installedModules.Sort(new TripleCompareComparer());
                var addAll = new bool[installedModules.Count];

                // i and k step through adjacent pairs (0,1), (1,2) and so on. When two neighbours
                // share both module name and product name, ignoring case, both are flagged. For
                // example, a sorted list A/X, A/X, B/Y flags items 0 and 1 but not 2. With fewer
                // than two modules the loop does not run.
                for (int i = 0, k = 1; k < installedModules.Count; ++i, ++k)
                {
                    if (
                        String.Compare(installedModules[i].ModuleInfo.ModuleName, installedModules[k].ModuleInfo.ModuleName,
                            true) == 0)
                    {
                        if (String.Compare(installedModules[i].ProductName, installedModules[k].ProductName,
                            true) == 0)
                        {
                            addAll[i] = addAll[k] = true;
                        }
                    }
                }

                // Slot 0 is the All entry with a null value, and module i goes to slot i+1, so the
                // array is one longer than the module list. Flagged modules get the chassis string
                // appended so that entries with the same product name show different text.
                var comboBoxItems = new LookUpEditItem[installedModules.Count + 1];
                comboBoxItems[0] = new LookUpEditItem(null, PublicFunctionsAndClasses.my_MDIForm.StringForm.str_All);
                
                for (int i = 0; i < installedModules.Count; ++i)
                {
                    var module = installedModules[i];

                    comboBoxItems[i + 1] = new LookUpEditItem(module, (addAll[i])
                        ? module.ProductName + " " + module.GetChassisString()
                        : module.ProductName);
                }

                lookUpEditGroupTo.Properties.DataSource = comboBoxItems;
                // Sets the drop-down row count to the number of entries, so the whole list is
                // visible without scrolling.
                lookUpEditGroupTo.Properties.DropDownRows = comboBoxItems.Length;
                // With no value selected the editor shows All, the same text as the null-valued
                // slot 0.
                lookUpEditGroupTo.Properties.NullText = PublicFunctionsAndClasses.my_MDIForm.StringForm.str_All;

                // Both handlers are reattached only now, after both trees are bound and focused,
                // so the focus changes made above did not run them.
                treeListOptions.FocusedNodeChanged += treeListOptions_FocusedNodeChanged;
                treeListParams.FocusedNodeChanged += treeListParams_FocusedNodeChanged;

                ShowSelectedOptions(true);

                // The two check boxes are read from different places: the per-form store and the
                // global shell settings.
                rb_UpgradeThisModule.Checked = myForm.UpgradeThisModule;
                rb_UpgradeOtherModules.Checked = PublicFunctionsAndClasses.ShellSettings.UpgradeOtherModules;
            }
        }

        /// <summary>
        /// Each focus change in the options tree calls ShowDynamicalParams.
        /// </summary>
        private void treeListOptions_FocusedNodeChanged(object sender, EventArgs e)
        {
            ShowDynamicalParams();
        }

        private void configurationFormClosing(object sender, FormClosingEventArgs e)
        {
            _closingForm = true;

            // While _exportingBackgroundWorker is busy, the close request is cancelled.
            if (_exportingBackgroundWorker.IsBusy)
                e.Cancel = true;
        }

        /// <summary>
        /// Runs once closing is final. It cancels pending tab-button updates, saves settings into
        /// the store, then tears down each tab's module control.
        /// </summary>
        private void configurationFormClosed(object sender, FormClosedEventArgs e)
        {
            CancellationUpdateXtraTabButton();
            SaveFormSettings();

            // Each tab page's Tag is cast to ModuleTabInfo, so a Tag of another type makes the
            // cast throw. A null Tag or a null ModuleControl throws a NullReferenceException
            // before disposal.
            foreach (XtraTabPage tabPage in _xtraTabControl1.TabPages)
            {
                var tabInfo = (ModuleTabInfo)tabPage.Tag;
                ModuleControl oldModule = tabInfo.ModuleControl;
                oldModule.Dispose();
                tabInfo.ModuleControl = null;
                tabPage.Controls.Remove(oldModule);
            }

            PublicFunctionsAndClasses.accDevsPelriMex = null;
        }

        /// <summary>
        /// Click handler shared by the form buttons. ValidateTabCheckForChanges(false, false) must
        /// pass first. After that, only btnOK sets _okClicked and closes the form; for any other
        /// sender the method ends after validation.
        /// </summary>
        private void processFormButtons(object sender, EventArgs e)
        {
            if (ValidateTabCheckForChanges(false, false))
            {
                bool chassisWasChanged = ChassisWasChanged();

                if (sender == btnOK)
                {
                    _okClicked = true;
                    Close();
                }
            }
        }

        /// <summary>
        /// Writes window, layout, sort and selection state back into the ElementsFormStore that
        /// formStarting reads, so the next opening restores them.
        /// </summary>
        private void SaveFormSettings()
        {
            var myStore = (ElementsFormStore)_myStore;

            //Save new window state and current window size
            myStore.WindowState = WindowState;

            // When the window is maximized or minimized, RestoreBounds supplies its normal-state
            // size. A maximized window therefore stores its restored size, not the screen-filling
            // one.
            Size tempSize = (WindowState != FormWindowState.Normal)
                ? RestoreBounds.Size
                : Size;

            myStore.Size = tempSize;

            // Save Splitter positions
            myStore.ElementsColumnWidth = layoutControlItem7.Width;
            myStore.GroupsColumnWidth = layoutControlItem4.Width;

            // The module selection fields are reset first, so old values do not survive when the
            // options tree has no focused node.
            myStore.SelectedModuleTypeName = null;
            myStore.SelectedModuleChassis = null;
            myStore.SelectedSettingsGroupIndex = 0;

            // When no element is focused, LastSelectedElementID keeps its previous value.
            if (treeListParams.FocusedNode != null)
            {
                var focusedNode = GetFocusedParamNode(treeListParams.FocusedNode);
                if (focusedNode != null)
                {
                    myStore.LastSelectedElementID = focusedNode.ID;
                }
            }

            // Save Group and Device column's widths and sort orders
            myStore.groupColumnWidth = treeListColumnItem1.Width;
            myStore.nameColumnWidth = treeListColumnItem2.Width;

            // Stores one int for each column, in column order, matching the positional restore
            // loops in formStarting.
            myStore._treeListParamsSortedColumnIndices = treeListParams.Columns.Cast<TreeListColumn>().Select(column => (int)column.SortOrder).ToArray();
            myStore._treeListParamsSortedColumnIndices2 = treeListParams.Columns.Cast<TreeListColumn>().Select(column => column.SortIndex).ToArray();

            // When a module-level node with children is focused, its first child is stored
            // instead, so the saved selection points to a settings entry under that module.
            if (treeListOptions.FocusedNode != null)
            {
                OptionsTreeViewNode optionsNode = GetFocusedOptionsNode(treeListOptions.FocusedNode);
                if (optionsNode.Type == SettingsType.Module)
                {
                    if (treeListOptions.FocusedNode.HasChildren)
                    {
                        optionsNode = GetFocusedOptionsNode(treeListOptions.FocusedNode.FirstNode);
                    }
                }

                InstalledModule module = optionsNode.iModule;
                // The module is identified by its type name. The chassis string is added only for
                // submodule sheets, and only when the module is not null.
                myStore.SelectedModuleTypeName = (module != null) ? module.ModuleInfo.TypeName : null;
                if (optionsNode.Type == SettingsType.SubmoduleSheet && module != null)
                {
                    myStore.SelectedModuleChassis = module.GetChassisString();
                }

                myStore.LastSelectedTabIndex = optionsNode.TabIndex;
                myStore.SelectedSettingsGroupIndex = optionsNode.SettingsGroupIndex;
            }

            // The upgrade check boxes are persisted only after OK. Closing the form any other way
            // discards changes made to them.
            if (_okClicked)
            {
                myStore.UpgradeThisModule = rb_UpgradeThisModule.Checked;
                PublicFunctionsAndClasses.ShellSettings.UpgradeOtherModules = rb_UpgradeOtherModules.Checked;
            }
        }
    }
}
