/*
 * A WinForms user control that shows data in a DevExpress banded grid, with a toolbar, context
 * menus, a switch-tree popup and value filters. The constructor builds the designer layout,
 * records how many bands, columns and group summaries it created, and binds the lookup lists.
 * InitializeControlDefaults then pushes the filter state and captions into the editors, and it
 * needs ZennoDor to be set first. SaveViewSettings copies the toolbar, tree and filter state into
 * an ItemViewSettings object. AttachShell reapplies colors from a shell and rebuilds the columns
 * from DeviceGroups.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.StagesViewer;
using ZennoDor.UI.Modules.TripsSelector;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTreeList;

namespace ZennoDor.UI.Modules.StagesViewer
{
	public partial class StagesViewerControl : UserControl
	{
		/// <summary>
		/// Keyed first by an element Guid and then by a string key, so each pair holds its own list
		/// of fixed band descriptions.
		/// </summary>
		internal Dictionary<Guid, Dictionary<string, List<AGFixedBandInfo>>> BandsByElement;

		internal List<PresetItem> Presets;

		private List<AGFixedBandInfo> fixedBands;

		internal Guid CurrentGroupOrDeviceId;

		internal ColumnsEditForm columnsEditForm;

		private MultiCaption[] captions;

		private GarraTix.UI.IZennoDor zennoDor;

		private IDataViewerFormatters formatters;

		/// <summary>
		/// Paired with loadCancellation: the running load task and the source that can cancel it.
		/// </summary>
		private Task loadTask;

		private CancellationTokenSource loadCancellation;

		private bool filterEnabled;

		/// <summary>
		/// FromValue and ToValue both start null. InitializeControlDefaults shows them in
		/// deviceItem and filterMaxEdit, and SaveViewSettings stores them as FilterMin and
		/// FilterMax.
		/// </summary>
		private double? FromValue;

		private double? ToValue;

		/// <summary>
		/// Has the same type as the values in FilterBoolLookUp (null, 0d, 1d) and is saved as
		/// FilterBool.
		/// </summary>
		private double? filterBool;

		private AddValueType SelectedAddValueType;

		private int[] filePelriMex;

		private DateTime[] stageDates;

		private CrdFiltration[] Filtrations;

		private GarraTix.Coordinates[] Coordinates;

		private SortedDictionary<string, DevSwitchPrmStatusInfo[]> statusesByName;

		private InitComputeInfo computeInfo;

		private StageDataArrays stageData;

		private IDisposable aga2Object;

		private int[] rowIndexes;

		private DevPrmInfo devParamInfo;

		private bool[] selectedFlags;

		private bool displayFailed;

		private int bandCount;

		private int columnCount;

		private int groupSummaryCount;

		private ParametersFilter parametersFilter;

		private bool isMaskMode;

		private bool hasChanges;

		private GridBand selectedBand;

		private BandedGridColumn selectedColumn;

		private List<SwitchTreeListNode> nodeList;

		private string groupKey;

		private string parameterKey;

		private DevPrmsGroupInfo[] DeviceGroups;

		private System.Windows.Forms.Timer refreshTimer;

		private Color[] gradientStartColors;

		private Color[] gradientEndColors;

		private Color[] lineColors;

		private Color[] fillColors;

		private Color[] onStatusMixedColors;

		private Color[] borderColors;

		private Color highlightColor;

		private Color highlightMixColor;

		private Pen dashedSelectionPen;

		private Pen alphaSelectionPen;

		private Color headerMixColor;

		private Color dragColor;

		private Pen headerDashedPen;

		private Pen dragPen;

		private Pen gridLinePen;

		private const int DefaultStageWidth = 40;

		private const int DefaultDescriptionWidth = 90;

		private string lastSearchText;

		private AddValueType addValueType;

		private bool coloringColumns;

		private bool AutoBandHeight;

		private string falseText;

		private string onDisplay;

		private IContainer components;

		private Bar toolBar;

		private BarDockControl dockTop;

		private BarDockControl dockBottom;

		private BarDockControl dockLeft;

		private BarDockControl dockRight;

		private AdvBandedGridView bandedGridView;

		private BandedGridColumn ValueColumn;

		private BarManager barManager;

		private GridControl gridControl;

		private DevExpress.Utils.ImageCollection gridImages;

		private PopupMenu contextMenu;

		private BarCheckItem groupStagesItem;

		private BarButtonItem editColumnItem;

		private BarButtonItem deleteRowItem;

		private BarSubItem columnsSubMenu;

		private BarButtonItem deleteColumnItem;

		private BarCheckItem showFooterItem;

		private BandedGridColumn StatusColumn;

		private BarEditItem TreeSelector;

		private RepositoryItemPopupContainerEdit switchPopupEdit;

		private PopupContainerControl switchPopupContainer;

		private TreeList nodeTree;

		private BandedGridColumn GroupColumn;

		private BarSubItem displayMenu;

		private BarCheckItem groupFooterToggle;

		private BarCheckItem footersSummaryItem;

		private BarCheckItem footersDetailItem;

		private RepositoryItemImageComboBox imageComboEdit;

		private GridBand RootBand;

		private GridBand descriptionBand;

		private DevExpress.Utils.ImageCollection menuImages;

		private BarCheckItem syncWithPlayerItem;

		private BarButtonItem moveUpItem;

		private BarButtonItem moveDownItem;

		private BarCheckItem ColumnsItem;

		private BarCheckItem CustomizeItem;

		private PopupMenu bandContextMenu;

		private BarButtonItem editCaptionItem;

		private BarButtonItem deleteCaptionItem;

		private BarSubItem addMenu;

		private BarButtonItem exportDbfButton;

		private BarButtonItem duplicateItem;

		private BarButtonItem exportItem;

		private BarButtonItem clearButton;

		private BarButtonItem resetItem;

		private BarButtonItem closeButton;

		private BarButtonItem helpItem;

		private BarButtonItem loadButton;

		private BarButtonItem helpButton;

		private BarEditItem deviceItem;

		private RepositoryItemSpinEdit filterMinSpin;

		private BarEditItem filterMaxEdit;

		private RepositoryItemSpinEdit filterMaxSpin;

		private BarCheckItem showOffStateItem;

		private BarEditItem filterLookUpItem;

		private RepositoryItemLookUpEdit lookUpEditRepository;

		private BarCheckItem filterCheckItem;

		private Bar checkBar;

		private BarEditItem filterEditItem;

		private BarEditItem boolFilterEditItem;

		private RepositoryItemLookUpEdit boolFilterRepository;

		private BarSubItem filtersMenu;

		private BarEditItem RadiusItem;

		private RepositoryItemSpinEdit circleRadiusSpin;

		private BarButtonItem PolylineButton;

		private BarButtonItem zoomOutItem;

		private BarButtonItem PointButton;

		private BarEditItem ExteriorItem;

		private RepositoryItemSpinEdit polylineDeviationSpin;

		private BarButtonItem applyItem;

		private BarCheckItem leftBandToggle;

		private BarCheckItem rightBandToggle;

		private BarCheckItem ExpandToggle;

		private BarEditItem columnsEditItem;

		private RepositoryItemCheckedComboBoxEdit columnsCheckedCombo;

		private BarEditItem groupsEditItem;

		private RepositoryItemCheckedComboBoxEdit elementComboBox;

		private BarButtonItem closeItem;

		internal GarraTix.UI.IZennoDor ZennoDor
		{
			get
			{
				return zennoDor;
			}
			set
			{
				zennoDor = value;
				// The setter casts the value to GarraTix.IZennoDor and fetches formatters at once.
				// A value without that interface throws InvalidCastException, and null throws
				// NullReferenceException.
				formatters = ((GarraTix.IZennoDor)ZennoDor).GetFormatters();
			}
		}

		/// <summary>
		/// Reads the menu check box on every call, so there is no separate flag to keep in step
		/// with it.
		/// </summary>
		private bool GroupStages
		{
			get
			{
				return groupStagesItem.Checked;
			}
		}

		/// <summary>
		/// Field initializers like these run before the constructor body, so every string is
		/// fetched from ResourceStrings before InitializeComponent runs.
		/// </summary>
		[GarraTix.Translatable]
		public string strPage = ResourceStrings.Decrypt("", 59326);

		[GarraTix.Translatable]
		public string strOf = ResourceStrings.Decrypt("", 59003);

		[GarraTix.Translatable]
		public string str_Error = ResourceStrings.Decrypt("", 62983);

		/// <summary>
		/// Runs parallel to columnNameAddDefaults. InitializeControlDefaults pairs entry i of both
		/// arrays into one MultiCaption, so this array needs at least as many entries as that one.
		/// </summary>
		[GarraTix.Translatable]
		public string[] arr_columnNameAdd = new string[]
		{
			string.Empty,
			ResourceStrings.Decrypt("", 62761),
			ResourceStrings.Decrypt("", 60863),
			ResourceStrings.Decrypt("", 58525)
		};

		[GarraTix.Translatable]
		public string str_CopiedRows = ResourceStrings.Decrypt("", 57937);

		[GarraTix.Translatable]
		public string str_Info = ResourceStrings.Decrypt("", 59414);

		[GarraTix.Translatable]
		public string str_EditColumn = ResourceStrings.Decrypt("", 63016);

		[GarraTix.Translatable]
		public string str_EditBand = ResourceStrings.Decrypt("", 58309);

		[GarraTix.Translatable]
		public string str_DeleteColumn = ResourceStrings.Decrypt("", 63582);

		[GarraTix.Translatable]
		public string str_DeleteBand = ResourceStrings.Decrypt("", 58024);

		[GarraTix.Translatable]
		public string str_filtered = ResourceStrings.Decrypt("", 57560);

		[GarraTix.Translatable]
		public string str_from = ResourceStrings.Decrypt("", 61799);

		[GarraTix.Translatable]
		public string str_to = ResourceStrings.Decrypt("", 59015);

		[GarraTix.Translatable]
		public string str_offStateHidden = ResourceStrings.Decrypt("", 60569);

		[GarraTix.Translatable]
		public string str_showOffState = ResourceStrings.Decrypt("", 58908);

		/// <summary>
		/// Has three entries. Index 0, with a null value, supplies the bool filter's NullText, and
		/// indexes 1 and 2 (values 0 and 1) give falseText and onDisplay.
		/// </summary>
		[GarraTix.Translatable]
		public LookUpEditItem[] FilterBoolLookUp = new LookUpEditItem[]
		{
			new LookUpEditItem(null, ResourceStrings.Decrypt("", 60875)),
			new LookUpEditItem(0d, ResourceStrings.Decrypt("", 57789)),
			new LookUpEditItem(1d, ResourceStrings.Decrypt("", 62438))
		};

		private List<LookUpEditItem> statusItems = new List<LookUpEditItem>();

		private List<LookUpEditItem> elementItems = new List<LookUpEditItem>();

		private readonly string[] columnNameAddDefaults = new string[]
		{
			string.Empty,
			ResourceStrings.Decrypt("", 62761),
			ResourceStrings.Decrypt("", 60863),
			ResourceStrings.Decrypt("", 58525)
		};

		/// <summary>
		/// Starts true. It is pushed into showOffStateItem.Checked and saved unchanged as
		/// ShowOffState.
		/// </summary>
		private bool hideOffState = true;

		private GarraTix.ReturnType filterMode = (GarraTix.ReturnType)6;

		private string selectedGroupName = ResourceStrings.Decrypt("", 58257);

		private readonly List<LookUpEditItem> lookUpItems = new List<LookUpEditItem>();

		private Size ToggleSize = Size.Empty;

		private Size CachedSize = Size.Empty;

		private readonly StagePosition stagePosition = new StagePosition();

		/// <summary>
		/// Starts at -1, which SaveViewSettings stores as stageIndexGridColumnWidth if nothing has
		/// assigned it.
		/// </summary>
		private int TotalWidth = -1;

		private readonly ImageAttributes imageAttributes = new ImageAttributes();

		public StagesViewerControl()
		{
			InitializeComponent();
			WireButtonHandlers();
			// These are counted straight after InitializeComponent, so they hold only the bands,
			// columns and group summaries the designer created.
			bandCount = bandedGridView.Bands.Count;
			columnCount = bandedGridView.Columns.Count;
			groupSummaryCount = bandedGridView.GroupSummary.Count;
			// Copies each link of the columns submenu into the context menu, so the same commands
			// are reachable from both.
			foreach (LinkPersistInfo item in columnsSubMenu.LinksPersistInfo)
			{
				contextMenu.LinksPersistInfo.Add(item);
			}
			// Binds the editors to the list instances held in these fields; statusItems and
			// elementItems start empty.
			boolFilterRepository.DataSource = FilterBoolLookUp;
			elementComboBox.DataSource = elementItems;
			columnsCheckedCombo.DataSource = statusItems;
		}

		private void InitializeControlDefaults(object sender, EventArgs e)
		{
			// Reads by fixed index, which relies on FilterBoolLookUp keeping its three entries in
			// this order.
			falseText = FilterBoolLookUp[1].Display;
			onDisplay = FilterBoolLookUp[2].Display;
			gridControl.LookAndFeel.StyleChanged += OnLookAndFeelChanged;
			UpdateFilterVisibility();
			lookUpEditRepository.DataSource = lookUpItems;
			showOffStateItem.Checked = hideOffState;
			// The inner assignment sets the check item from filterEnabled, and its result also
			// shows or hides checkBar, so both follow the same flag.
			checkBar.Visible = (filterCheckItem.Checked = filterEnabled);
			deviceItem.EditValue = FromValue;
			filterMaxEdit.EditValue = ToValue;
			boolFilterRepository.NullText = FilterBoolLookUp[0].Display;
			// Builds one caption per default name, using the shell's TwoLetterLang. ZennoDor must
			// be set before this runs, or the call through the cast throws.
			captions = new MultiCaption[columnNameAddDefaults.Length];
			for (int i = 0; i < columnNameAddDefaults.Length; i++)
			{
				captions[i] = new MultiCaption(((GarraTix.IZennoDor)ZennoDor).TwoLetterLang, columnNameAddDefaults[i], arr_columnNameAdd[i]);
			}
		}

		internal void SaveViewSettings(ItemViewSettings itemViewSettings)
		{
			// A non-null EditValue of any other type makes this cast throw. A null value clears
			// both the group name and the parameter name.
			SwitchTreeListNode switchTreeListNode = (SwitchTreeListNode)TreeSelector.EditValue;
			if (switchTreeListNode != null)
			{
				itemViewSettings.groupName = switchTreeListNode.groupName;
				itemViewSettings.parameterName = switchTreeListNode.name;
			}
			else
			{
				itemViewSettings.groupName = null;
				itemViewSettings.parameterName = null;
			}
			itemViewSettings.fixedColumns = ColumnsItem.Checked;
			itemViewSettings.stageIndexGridColumnWidth = TotalWidth;
			itemViewSettings.stageDescriptionGridColumnWidth = descriptionBand.Width;
			itemViewSettings.groupStages = GroupStages;
			itemViewSettings.showIndexColumn = leftBandToggle.Checked;
			itemViewSettings.showDescriptionColumn = rightBandToggle.Checked;
			itemViewSettings.showGroupsExpanded = ExpandToggle.Checked;
			// The first checked item of the three footer items decides the value. If none is
			// checked, groupFootersVisibility keeps whatever the settings object already held.
			if (groupFooterToggle.Checked)
			{
				itemViewSettings.groupFootersVisibility = GroupFootersVisibility.Default;
			}
			else if (footersSummaryItem.Checked)
			{
				itemViewSettings.groupFootersVisibility = GroupFootersVisibility.Hide;
			}
			else if (footersDetailItem.Checked)
			{
				itemViewSettings.groupFootersVisibility = GroupFootersVisibility.Show;
			}
			itemViewSettings.showTotalRow = showFooterItem.Checked;
			itemViewSettings.syncWithPlayer = syncWithPlayerItem.Checked;
			itemViewSettings.ShowOffState = hideOffState;
			itemViewSettings.FilterEnabled = filterEnabled;
			itemViewSettings.FilterMin = FromValue;
			itemViewSettings.FilterMax = ToValue;
			itemViewSettings.FilterParameter = selectedGroupName;
			itemViewSettings.FilterAddValueType = SelectedAddValueType;
			itemViewSettings.FilterBool = filterBool;
			// Spin editors hold decimal values, and the cast truncates toward zero, so 12.7
			// becomes 12. A non-decimal value such as null leaves the setting unchanged.
			if (RadiusItem.EditValue is decimal)
			{
				itemViewSettings.CircleRadius = (int)(decimal)RadiusItem.EditValue;
			}
			if (ExteriorItem.EditValue is decimal)
			{
				itemViewSettings.PolylineDeviation = (int)(decimal)ExteriorItem.EditValue;
			}
		}

		/// <summary>
		/// Uses the passed shell only to load colors and does not store it in ZennoDor. It clears
		/// displayFailed, then rebuilds the columns from DeviceGroups with a default PositionType.
		/// </summary>
		internal void AttachShell(GarraTix.IZennoDor zennoDor)
		{
			LoadColorSettings(gridControl.LookAndFeel, zennoDor);
			displayFailed = false;
			UpdateColumnsState(DeviceGroups, true, default(GarraTix.PositionType), true);
		}
	}
}
