/*
 * A WinForms user control that shows stage data in a DevExpress banded grid, with toolbars for
 * grouping, footers, export and value filtering. The constructor builds the designer controls,
 * records how many columns, bands and group summaries they created, copies the add-menu links into
 * the context menu and binds the filter lookups. InitializeFilterItems then pushes the stored
 * filter state into the bar editors and builds multi-language captions, so Shell must be assigned
 * before it runs. ConnectShell applies the shell's colours and rebuilds the columns, and
 * SaveViewSettings copies the toolbar and filter state into a caller-supplied settings object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZennoDor.Modules.StagesViewer;
using ZennoDor.UI.Modules.TripsSelector;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using GarraTix;
using GarraTix.UI;

namespace ZennoDor.UI.Modules.StagesViewer
{
	public partial class StagesViewerControl : UserControl
	{

		/// <summary>
		/// Keyed first by a Guid and then by a string; each entry holds a list of fixed band
		/// descriptions.
		/// </summary>
		internal Dictionary<Guid, Dictionary<string, List<AGFixedBandInfo>>> BandInfoCache;
		internal List<PresetItem> Presets;
		private List<AGFixedBandInfo> FixedBands;
		internal Guid CurrentGroupOrDevice;

		internal ColumnsEditForm ColumnsEditor;

		#region constants
		private const int DefaultIndexWidth = 40;
		private const int DefaultDescriptionWidth = 90;
		#endregion
		[Translatable]
		public string strPage = "Рядок";
		[Translatable]
		public string strOf = "з";
		[Translatable]
		public string str_Error = "Помилка";
		/// <summary>
		/// Paired by index with columnNameAdds in InitializeFilterItems, so a translation must keep
		/// at least as many entries, or the caption loop throws IndexOutOfRangeException.
		/// </summary>
		[Translatable]
		public string[] arr_columnNameAdd = new string[] { string.Empty, "АЦП", "напруга", "опір" };
		[Translatable]
		public string str_CopiedRows = "Скопійовано рядків: ";
		[Translatable]
		public string str_Info = "Інформація";
		[Translatable]
		public string str_EditColumn = "Редагувати колонку";
		[Translatable]
		public string str_EditBand = "Редагувати групу";
		[Translatable]
		public string str_DeleteColumn = "Видалити колонку";
		[Translatable]
		public string str_DeleteBand = "Видалити групу";
		[Translatable]
		public string str_filtered = "відфільтровано: ";
		[Translatable]
		public string str_from = "від: ";
		[Translatable]
		public string str_to = "до: ";
		[Translatable]
		public string str_offStateHidden = "* Приховано параметри, що знаходяться у вимкненому стані";
		[Translatable]
		public string str_showOffState = "відображати вимкнені";
		/// <summary>
		/// Order matters: entry 0 (null) supplies the lookup's NullText, and entries 1 and 2 (0d
		/// and 1d) supply the cached false/one display texts. Values are doubles so they compare
		/// with numeric filter values.
		/// </summary>
		[Translatable]
		public LookUpEditItem[] FilterBoolLookUp = new LookUpEditItem[]
		{
			new LookUpEditItem(null, "(не фильтровать)"),
			new LookUpEditItem(0d, "(не включен)"),
			new LookUpEditItem(1d, "(включен)")
		};
		private List<LookUpEditItem> descriptionLookUpItems = new List<LookUpEditItem>();
		private List<LookUpEditItem> nameLookUpItems = new List<LookUpEditItem>();

		/// <summary>
		/// Untranslated counterpart of arr_columnNameAdd; its length alone sets how many Captions
		/// are built.
		/// </summary>
		private readonly string[] columnNameAdds = { string.Empty, "АЦП", "напруга", "опір" };
		private MultiCaption[] Captions;
		/// <summary>
		/// Starts true; copied to showOffStateItem on filter setup and saved as ShowOffState.
		/// </summary>
		private bool ShowOffStatus = true;
		private ReturnType filterMode = ReturnType.Raw;
		/// <summary>
		/// Default filter parameter until another is chosen; saved unchanged as FilterParameter.
		/// </summary>
		private string filterParameter = "ACCELERATION";

		private readonly List<LookUpEditItem> boolLookUpValues = new List<LookUpEditItem>();
		private GarraTix.UI.IZennoDor zennoDor;
		private IDataViewerFormatters dataFormatters;
		/// <summary>
		/// The formatters are fetched from the new shell on every assignment, so dataFormatters
		/// always belongs to the current shell.
		/// </summary>
		internal GarraTix.UI.IZennoDor Shell
		{
			get
			{
				return zennoDor;
			}
			set
			{
				zennoDor = value;
				dataFormatters = Shell.GetFormatters();
			}
		}
		private Task loadTask;
		private CancellationTokenSource exportCancellation;
		private Size gridSize = Size.Empty;
		private Size ImageSize = Size.Empty;
		private readonly StagePosition stagePosition = new StagePosition();
		/// <summary>
		/// Starts at -1 and is written unchanged into saved settings as the index column width
		/// unless something else sets it.
		/// </summary>
		private int availableWidth = -1;
		private bool isBarChecked;
		/// <summary>
		/// Nullable bounds; null leaves the matching bar editor empty and is saved as null.
		/// </summary>
		private double? filterMinValue;
		private double? filterMaxValue;
		private double? selectedNumericValue;
		private AddValueType filterAddValueType;
		/// <summary>
		/// Read directly from the menu check item, so there is no separate flag to keep in sync.
		/// </summary>
		private bool GroupStages
		{
			get
			{
				return groupStagesItem.Checked;
			}
		}
		private int[] filePelrimex;
		private DateTime[] dates;
		private CrdFiltration[] filtrations;
		private Coordinates[] coordinates;
		private SortedDictionary<string, DevSwitchPrmStatusInfo[]> parameterStatuses;
		private InitComputeInfo initComputeInfo;
		private StageDataArrays stageData;
		private IDisposable aga2Object;
		private int[] rowIndices;
		private DevPrmInfo devParamInfo;
		private bool[] selectionFlags;
		private bool HasDisplayError;
		private int bandCount;
		private int columnCount;
		private int extraIndex;
		private ParametersFilter filterMode2;
		private bool filterEnabledFlag;
		private bool NeedsRebuild;
		private GridBand currentBand;
		private BandedGridColumn activeColumn;
		private List<SwitchTreeListNode> treeNodes;
		private string selectedGroup;
		private string filterText;
		private DevPrmsGroupInfo[] groupInfos;
		private System.Windows.Forms.Timer refreshTimer;
		private Color[] onStatusColors;
		private Color[] offStatusColors;
		private Color[] lineColors;
		private Color[] footerColors;
		private Color[] bandColors;
		private Color[] offColors;
		private Color highlightColor;
		private Color selectedBackColor;
		private Pen gridPen;
		private Pen linePen;
		private Color markerColor;
		private Color borderColor;
		private Pen markerPen;
		private Pen borderPen;
		private Pen gridLinePen;
		private string filterCaption;
		private AddValueType addValueMode;
		private bool coloringColumns;
		private bool AutoBandHeight;
		private string falseDisplayText;
		private string oneDisplayText;
		private readonly ImageAttributes imageAttributes = new ImageAttributes();

		private IContainer components;
		private Bar topBar;
		private BarDockControl dockTop;
		private BarDockControl dockBottom;
		private BarDockControl dockLeft;
		private BarDockControl dockRight;
		private AdvBandedGridView bandedGridView;
		private BandedGridColumn NameColumn;
		private BarManager barManager;
		private GridControl gridControl;
		private ImageCollection images;
		private PopupMenu contextMenu;
		private BarCheckItem groupStagesItem;
		private BarButtonItem addColumnItem;
		private BarButtonItem addBandItem;
		private BarSubItem addMenu;
		private BarButtonItem removeItem;
		private BarCheckItem showFooterItem;
		private BandedGridColumn UnitColumn;
		private BarEditItem NodeEditItem;
		private RepositoryItemPopupContainerEdit treeNodeEditor;
		private PopupContainerControl treeNodePopup;
		private TreeList stagesTree;
		private BandedGridColumn ValueColumn;
		private BarSubItem refreshItem;
		private BarCheckItem footerHiddenItem;
		private BarCheckItem footerSummaryItem;
		private BarCheckItem footerAlwaysItem;
		private RepositoryItemImageComboBox imageComboEditor;
		private GridBand firstBand;
		private GridBand descriptionBand;
		private ImageCollection menuImages;
		private BarCheckItem dateCheckItem;
		private BarButtonItem moveUpItem;
		private BarButtonItem bandMenuItem;
		private BarCheckItem ShowEditItem;
		private BarCheckItem ColumnsFormToggle;
		private PopupMenu bandMenu;
		private BarButtonItem editBandItem;
		private BarButtonItem deleteBandItem;
		private BarSubItem bandSubItem;
		private BarButtonItem alignLeftItem;
		private BarButtonItem alignRightItem;
		private BarButtonItem alignCenterItem;
		private BarButtonItem exportItem;
		private BarButtonItem printItem;
		private BarButtonItem copyItem;
		private BarButtonItem pasteItem;
		private BarButtonItem selectAllItem;
		private BarButtonItem clearItem;
		private BarEditItem boolOffItem;
		private RepositoryItemSpinEdit filterMinEditor;
		private BarEditItem filterMaxEditItem;
		private RepositoryItemSpinEdit filterMaxEditor;
		private BarCheckItem showOffStateItem;
		private BarEditItem filterBoolEditItem;
		private RepositoryItemLookUpEdit filterBoolEditor;
		private BarCheckItem filterCheckItem;
		private Bar filterBar;
		private BarEditItem filterEditItem;
		private BarEditItem boolFilterItem;
		private RepositoryItemLookUpEdit filterBoolLookUpEditor;
		private BarSubItem filterMenu;
		private BarEditItem circleRadiusEditItem;
		private RepositoryItemSpinEdit circleRadiusEditor;
		private BarButtonItem polylineButton;
		private BarButtonItem zoomOutItem;
		private BarButtonItem pointButton;
		private BarEditItem polylineDeviationEditItem;
		private RepositoryItemSpinEdit polylineDeviationEditor;
		private BarButtonItem applyFilterItem;
		private BarCheckItem showFirstBandItem;
		private BarCheckItem showDescriptionItem;
		private BarCheckItem expandGroupsItem;
		private BarEditItem driverFilterItem;
		private RepositoryItemCheckedComboBoxEdit filterCheckedComboEditor;
		private BarEditItem filterListEditItem;
		private RepositoryItemCheckedComboBoxEdit filterListEditor;
		private BarButtonItem refreshItem2;

		public StagesViewerControl()
		{
			// Must run first: every following line reads grid, menu or editor objects created
			// here.
			InitializeControls();
			InitTerminologyTexts();
			// Captured right after initialization, so these counts cover only the columns, bands
			// and group summaries the designer created.
			columnCount = bandedGridView.Columns.Count;
			bandCount = bandedGridView.Bands.Count;
			extraIndex = bandedGridView.GroupSummary.Count;

			// Gives the context menu the same add commands as the add submenu without defining
			// them twice.
			foreach (LinkPersistInfo lpi in addMenu.LinksPersistInfo)
			{
				contextMenu.LinksPersistInfo.Add(lpi);
			}

			filterBoolLookUpEditor.DataSource = FilterBoolLookUp;
			filterListEditor.DataSource = nameLookUpItems;
			filterCheckedComboEditor.DataSource = descriptionLookUpItems;
		}

		/// <summary>
		/// Wired as an event handler; it reads Shell.TwoLetterLang, so an unassigned Shell throws
		/// NullReferenceException here.
		/// </summary>
		private void InitializeFilterItems(object sender, EventArgs e)
		{
			// Read at this point rather than in field initializers so any translated texts already
			// placed in FilterBoolLookUp are used.
			falseDisplayText = FilterBoolLookUp[1].Display;
			oneDisplayText = FilterBoolLookUp[2].Display;
			gridControl.LookAndFeel.StyleChanged += OnLookAndFeelChanged;
			UpdateFilterVisibility();
			filterBoolEditor.DataSource = boolLookUpValues;

			showOffStateItem.Checked = ShowOffStatus;
			filterCheckItem.Checked = isBarChecked;
			// The filter bar is shown only when the stored filter flag is set, matching the check
			// item above.
			filterBar.Visible = isBarChecked;
			// boolOffItem displays the stored minimum bound and filterMaxEditItem the maximum.
			boolOffItem.EditValue = filterMinValue;
			filterMaxEditItem.EditValue = filterMaxValue;
			filterBoolLookUpEditor.NullText = FilterBoolLookUp[0].Display;
			// One caption per entry, e.g. index 1 pairs "АЦП" with its translation
			// arr_columnNameAdd[1] for the shell's language.
			Captions = new MultiCaption[columnNameAdds.Length];
			for (int i = 0; i < columnNameAdds.Length; i++)
			{
				Captions[i] = new MultiCaption(Shell.TwoLetterLang, columnNameAdds[i], arr_columnNameAdd[i]);
			}
		}

		#region Initialization

		/// <summary>
		/// The shell is cast to the UI interface; one that does not implement it throws
		/// InvalidCastException.
		/// </summary>
		internal void ConnectShell(GarraTix.IZennoDor iAGShell)
		{
			LoadColorSettings(gridControl.LookAndFeel, (GarraTix.UI.IZennoDor)iAGShell);

			// The error flag is cleared before the rebuild so an earlier display error does not
			// carry over into the new column set.
			HasDisplayError = false;
			// Rebuilds the grid columns from the stored group infos after the colours are loaded,
			// so new columns use the shell's palette.
			RefreshColumns(groupInfos, true, default(PositionType), true);
		}
		#endregion

		/// <summary>
		/// Fills the caller's object in place; it returns nothing and creates no new settings.
		/// </summary>
		internal void SaveViewSettings(ItemViewSettings sets)
		{
			// EditValue must hold a SwitchTreeListNode or null; any other type throws
			// InvalidCastException.
			SwitchTreeListNode selectedNode = (SwitchTreeListNode)NodeEditItem.EditValue;

			if (selectedNode != null)
			{
				sets.groupName = selectedNode.groupName;
				sets.parameterName = selectedNode.name;
			}
			else
			{
				// Cleared explicitly so a previously saved selection is not kept when nothing is
				// selected now.
				sets.groupName = null;
				sets.parameterName = null;
			}
			sets.fixedColumns = ShowEditItem.Checked;
			sets.stageIndexGridColumnWidth = availableWidth;
			sets.stageDescriptionGridColumnWidth = descriptionBand.Width;
			sets.groupStages = GroupStages;

			sets.showIndexColumn = showFirstBandItem.Checked;
			sets.showDescriptionColumn = showDescriptionItem.Checked;
			sets.showGroupsExpanded = expandGroupsItem.Checked;

			// Checked in this order and the first checked item wins; if none is checked,
			// groupFootersVisibility keeps the value sets already had.
			if (footerHiddenItem.Checked)
			{
				sets.groupFootersVisibility = GroupFootersVisibility.DontShowAnything;
			}
			else if (footerSummaryItem.Checked)
			{
				sets.groupFootersVisibility = GroupFootersVisibility.Summary;
			}
			else if (footerAlwaysItem.Checked)
			{
				sets.groupFootersVisibility = GroupFootersVisibility.Diagram;
			}

			sets.showTotalRow = showFooterItem.Checked;
			sets.syncWithPlayer = dateCheckItem.Checked;
			// Filter values come from the backing fields, not from the bar editors, so only what
			// has been stored in the fields is saved.
			sets.ShowOffState = ShowOffStatus;
			sets.FilterEnabled = isBarChecked;
			sets.FilterMin = filterMinValue;
			sets.FilterMax = filterMaxValue;
			sets.FilterParameter = filterParameter;
			sets.FilterAddValueType = filterAddValueType;
			sets.FilterBool = selectedNumericValue;

			// Spin editors hold decimals; the type check skips null or other values and then
			// leaves the earlier CircleRadius untouched. Decimal.ToInt32 truncates toward zero
			// (12.7 becomes 12) and throws OverflowException outside the int range.
			if (circleRadiusEditItem.EditValue is decimal)
			{
				sets.CircleRadius = Decimal.ToInt32((decimal)circleRadiusEditItem.EditValue);
			}

			// Same rule as the circle radius: a non-decimal value keeps the earlier
			// PolylineDeviation, and fractions are truncated toward zero.
			if (polylineDeviationEditItem.EditValue is decimal)
			{
				sets.PolylineDeviation = Decimal.ToInt32((decimal)polylineDeviationEditItem.EditValue);
			}
		}
	}
}
