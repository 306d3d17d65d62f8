using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraWaitForm;

namespace ZennoDor.UI
{
	/// <summary>
	/// Диалоговое окно для работы с элементами конфигурации ("редактор элементов")
	/// </summary>
	public partial class ElementsForm : CustomSetupForm
	{
        [Translatable] public string str_SerialNo = "SerialNo";
        [Translatable] public string str_SerialNoHint = "Database SerialNo";
        [Translatable] public string str_Identifier = "Hardware ID";
        [Translatable] public string str_IdentifierHint = "Hardware functional identifier";
        [Translatable] public string str_InvalidValue = "Invalid value";
        [Translatable] public string str_OutOfRange = "Value is out of range";
		// заголовки кнопок
		[Translatable] public string str_Import = "Import";
        [Translatable] public string str_Export = "Export ...";
        [Translatable] public string str_Delete = "Delete";
		[Translatable] public string str_NoAccessibleDevices = "Element is not registered on a device";
		// фильтры типов файлов
		[Translatable] public string str_allFiles = "All files (*.*)";
        [Translatable] public string str_allSupported = "All Supported Files";
		[Translatable] public string str_AtgFiles = "Settings (*.atg)";
		[Translatable] public string str_AgeFiles = "Configuration files (*.age)";
		[Translatable] public string str_DDDFiles = "Driver card type files (*.ddd)";
		[Translatable] public string str_KmlFiles = "Keyhole Markup Language (*.kml)";
		[Translatable] public string str_WlpFiles = "Log Parser files (*.wlp)";
		[Translatable] public string str_WlpArchives = "Archives with Log Parser files (*.zip)";
        [Translatable] public string str_VehiclesGroupFiles = "Vehicle group files (*.xml)";
		[Translatable] public string str_ExcelWorkbooks = "Excel workbooks (*.xls)";
		[Translatable] public string str_CsvFiles = "CSV files (*.csv)";
		[Translatable] public string str_PLTFiles = "PLT files (*.plt)";
		[Translatable] public string str_CheckPointsFiles = "Check points files (*.cks)";
		[Translatable] public string str_GoogleEarthFiles = "Google earth files (*.kml, *.kmz)";
		// поля заголовков
		[Translatable] public string str_GroupsAdded = "Groups added";
        [Translatable] public string str_elementsAdded = "Elements added";
		[Translatable] public string str_Groups = "Groups";
		[Translatable] public string str_MonitoringObjects = "Monitoring objects";
		[Translatable] public string str_GeoFences = "Geofences";
		[Translatable] public string str_Drivers = "Drivers";
        [Translatable] public string str_Implements = "Implements";
        [Translatable] public string str_Tasks = "Tasks";
        [Translatable] public string str_settingsUpdated = "The settings are copied. Restart the program to propagate the parameters V-Cat CAN, RCROD and RotatorPositionCrop";
		// сообщения 
		[Translatable] public string str_ImportFromFileError = "Error occurred while reading file";
		[Translatable] public string str_UpdateUidQuestion = "You are trying to change unique ID field. If you change this field, an object in the database modified by AutoGRAPH is going to be deleted and a new object of the same type is going to be added. Continue?";
		[Translatable] public string str_ExportToFileError = "Error occurred while writing file";
		[Translatable] public string str_DeleteGroupsQuestion = "You are going to remove selected groups and related objects. Continue?";
        [Translatable] public string str_DeleteElementsQuestion = "You are going to remove selected element/elements. Continue?";
		[Translatable] public string str_ExportWithHierarhy = "Export hierarchy";
        [Translatable] public string str_WarningRemovePropsGeofenceTitle = "Warning";
        [Translatable] public string str_WarningRemovePropsGeofenceText = "The changes in properties 'Circle radius' and 'Area points' leads to the loss of current selection";
        [Translatable] public string str_WarningRemovePropsText = "The changes in properties 'Circle radius' and 'Area points' leads to the loss of current selection";
        [Translatable] public string str_EmptyNameError = "Name can not be empty.";
		[Translatable] public string str_CantPaste = "Paste operation could not be performed.";
        [Translatable] public string str_SerialNoWarning = "This property has been renamed" + Environment.NewLine + "to 'Database Serial No'.";


        private IObjectExporterFactoryUI objectExporterFactory;

		// идентификаторы типов элементов для импорта/экспорта
		private const string ElementExchangeItemsFormat = "ElementExchangeItems";
		private const string OptionsExchangeItemsFormat = "OptionsExchangeItems";
		// источник данных дерева элементов
		private BindingList<ElementTreeViewNode> elementNodes;
		// список элементов конфигурации (используется для быстрого поиска)
		private Dictionary<Guid, ElementTreeViewNode> nodesById;
		private readonly List<OptionsTreeViewNode> optionNodes = new List<OptionsTreeViewNode>();
		private string DevicesCaption;
		private readonly RepositoryItemSpinEdit SerialNoEditor;
		private readonly RepositoryItem DefaultEditor = new RepositoryItem();
		private readonly ImageAttributes ImageTintAttributes = new ImageAttributes();
		// иконки узлов дерева
		private Bitmap DefaultNodeImage;
		private Bitmap FocusedNodeImage;
		private Bitmap MiddleNodeImage;
		private Bitmap LastNodeImage;
		// редактируемый элемент
		private ElementTreeViewNode currentElementNode;
		private OptionsTreeViewNode SelectedOptionsNode;
		private object CurrentElementData;
		private object CurrentElementContext;

        private SortedDictionary<string, ServerSecurityInfo> RoleSecurityInfo = new SortedDictionary<string, ServerSecurityInfo>();
        private SortedDictionary<string, ServerSecurityInfo> SecurityInfo = new SortedDictionary<string, ServerSecurityInfo>();
        private Administration administration = new Administration();

        private bool dragging;
        private TreeListNode AnchorNode;
        private Guid selectedElementId;
        private int lastOptionsNodeId;
        private bool ignoreCellChange;
        private bool focusSyncing;
        private bool closePending;
        private bool cancelRequested;
        private bool isSearching;
        private bool IsImageDrawingEnabled;

        private System.Windows.Forms.Timer refreshTimer;

        private object clipboardData;
        private bool isInitialized;
        private bool hasPendingRefresh;

        private IAutoGRAPHSettings cachedSettings;

		private System.ComponentModel.IContainer components;
		private PopupMenu NodeContextMenu;
		private BarButtonItem copyShortcutItem;
		private BarButtonItem deleteItemButton;
		private BarManager barManager;
		private BarDockControl barDockTop;
		private BarDockControl barDockBottom;
		private BarDockControl barDockLeft;
		private BarDockControl barDockRight;
		private ImageCollection defaultImages;
		private BarButtonItem importButton;
		private OpenFileDialog openDialog;
		private BackgroundWorkerWithToken importWorker;
		private BarButtonItem exportButton;
		private BarButtonItem exportAllButton;
		private SaveFileDialog saveDialog;
		private BarButtonItem EditButton;
		private BarButtonItem PasteButton;
		private BackgroundWorkerWithToken exportWorker;
		private BarButtonItem DeleteButton;
		private BarButtonItem deleteMenuItem;
		private BarButtonItem copyButton;
		private BarButtonItem pasteButton;
		private PopupMenu ContextMenu;
		private BarButtonItem collapseAllButton;
		private SimpleButton browseButton;
		private SimpleButton cancelButton;
		private SimpleButton applyButton;
		private CheckEdit autosaveCheckEdit;
		private CheckEdit includeChildrenCheck;
		private LayoutControl layoutControl;
		private DropDownButton exportDropDown;
		private SimpleButton RefreshButton;
		private TreeList elementTree;
		private TreeListColumn nameColumn;
		private TreeListColumn DescriptionColumn;
		private TreeListColumn StatusColumn;
		private TreeListColumn SerialNoColumn;
		private TreeListColumn IndexColumn;
		private RepositoryItemSpinEdit GroupSerialEditor;
		private RepositoryItemTextEdit NameEditor;
		private ButtonEdit SearchBox;
		private LookUpEdit ModuleLookup;
		private GroupControl propertiesGroup;
		private ProgressPanel LoadingPanel;
		private LabelControl noPagesLabel;
		private XtraTabControl settingsTabs;
		private TreeList optionsTree;
		private TreeListColumn optionNameColumn;
		private TreeListColumn optionValueColumn;
		private RepositoryItemCheckEdit checkEditRepository;
		// элементы для работы в режиме Layout
		private LayoutControlGroup rootLayoutGroup;
		private LayoutControlItem searchItem;
		private SplitterItem firstSplitter;
		private SplitterItem secondSplitter;
		private LayoutControlItem middleLayoutItem;
		private LayoutControlItem buttonsItem;
		private LayoutControlItem statusItem;
		private LayoutControlItem leftLayoutItem;
		private LayoutControlItem tabItem;
		private LayoutControlItem optionsItem;
		private PanelControl footerPanel;
		private LayoutControlItem footerItem;

        public ElementsForm()
        {
            InitializeComponent();
            SerialNoEditor = (RepositoryItemSpinEdit)GroupSerialEditor.Clone();
            SerialNoEditor.ReadOnly = true;
        }
    }
}
