/*
 * Shows recorded entries and their parameters in DevExpress banded grids, with toolbar and popup
 * items that choose the source module, source type, scheme, entry limit and which statistic panels
 * are visible. The constructor builds the designer components, records the names of the four
 * built-in bands and columns, and captures the starting band and column counts. SetupLookUpItems
 * fills the source-type and scheme look-up editors when the control loads, then detaches itself
 * from Load so that event does not run it again. SaveViewSettings copies toolbar check states,
 * column widths and panel sizes into a ViewSettings object when the settings event supplies one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Threading.Tasks;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.DataViewer;
using BINParser;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraWaitForm;

namespace ZennoDor.UI.Modules.DataViewer;

public partial class DataViewerPanel : ModuleControl
{
    [Translatable]
    public static string Error;

    [Translatable]
    public static string CellOverflow;

    [Translatable]
    public string strPage = "Page ";

    [Translatable]
    public string strOf = " of ";

    internal GarraTix.UI.IZennoDor Shell;

    public Action<GarraTix.UI.IZennoDor, bool, bool> recreateThread;

    private int CurrentPageIndex = -2;

    private string ViewName;

    private Task LoadTask;

    private CancellationTokenSource LoadCancellation;

    /// <summary>
    /// Scheme codes listed in SchemeLookUp after the leading [Auto] entry, each shown as
    /// hexadecimal text.
    /// </summary>
    private static readonly int[] SchemePelrimex;

    private int TotalHeight;

    private int StatisticWidth;

    /// <summary>
    /// SaveViewSettings packs these flags into eight ints, 32 per int, so the array fits at most
    /// 256 flags.
    /// </summary>
    private bool[] FixedFlags;

    private Guid DeviceId;

    private DateTime[] EntryTimes;

    private TimeZoneInfo DeviceTimeZone;

    private AddressDisplayPriority AddressPriority;

    private bool HasPendingChanges;

    private List<FixedPrm> FixedParameters = new List<FixedPrm>();

    /// <summary>
    /// Holds the names of the four bands created by the designer (trip, file, position, entry),
    /// added in the constructor.
    /// </summary>
    private readonly HashSet<string> BandNames = new HashSet<string>();

    /// <summary>
    /// Holds the names of the four matching built-in columns, added in the constructor alongside
    /// BandNames.
    /// </summary>
    private readonly HashSet<string> ColumnNames = new HashSet<string>();

    [Translatable]
    public string str_EntriesList = "Entries up to the current date: ";

    private byte[] Payload;

    private BitArray IndexFlags;

    private int[] ColumnIndexes;

    private int[] EntryIndexes;

    private int[] EntryIndexes2;

    private int[] Offsets;

    private int[] FileIndexes;

    private DeviceRecord[] DeviceRecords;

    private Color[] BandColors;

    private Color[] AltRowColors;

    private int DefaultRowHandle = -1;

    private int[] GroupPelrimex;

    private ImagingSettings ImageSettings;

    private IDisposable Aga2Session;

    private SortedDictionary<string, DevSwitchPrmStatusInfo[]> ParameterGroupsByName;

    private DevSwitchPrmStatusInfo[] SwitchStatuses;

    private readonly string EmptyValueText = Resources.GetString("DataViewerScr/Common:strAutoSel");

    [Translatable]
    public string str_Auto = "[Auto]";

    [Translatable]
    public string str_Autoselect = "Autoselect";

    [Translatable]
    public string str_Error = "---------";

    private DevPrmsGroupInfo[] ParamGroups;

    private DevPrmsGroupInfo[] ExtraPrmGroups;

    private bool IsGroupingEnabled;

    [Translatable]
    public string[] arr_columnNameAdd = new string[4] { string.Empty, "Trip:", "File:", "Entry num.:" };

    private Array[] ValueArrays;

    private DevPrmInfo CurrentParameter;

    private bool[] ParameterSelections;

    /// <summary>
    /// Band and column counts of BandedView and EntriesGridView as built by InitializeComponent,
    /// captured once in the constructor before anything else adds to those views.
    /// </summary>
    private int BandCount;

    private int ColumnCount;

    private Array[] DynamicValueArrays;

    private DevPrmInfo DynamicParameter;

    private bool[] DynamicHasData;

    private int MainBandCount;

    private int MainColumnCount;

    private Pen DimmedPen;

    private Pen HighlightPen;

    private Color HintColor;

    private Color HintBackColor;

    private Pen CurvePen;

    private Pen AxisPen;

    private Pen GridLinePen;

    private Pen MarkerPen;

    private Pen AlphaPen;

    private Color MixedBackColor;

    private Color MixedAltColor;

    private Pen SecondaryPen;

    private Pen DashedAccentPen;

    private Pen AccentPen;

    private Pen ContrastPen;

    private Pen HighlightAlphaPen;

    private Pen FramePen;

    private const int DefaultRowHeight = 40;

    private string LastSearchText;

    private string FinalColorParameterName;

    private Size LastGridSize = Size.Empty;

    private Size DynamicCellSize = Size.Empty;

    private readonly ImageAttributes ImageAttributesSet = new ImageAttributes();

    [Translatable]
    public string str_TotalEntriesNumber = "Total entries number: {0}";

    private bool ColoringColumns;

    private bool AutoHeightHeaders;

    /// <summary>
    /// Alpha is 0, so this brush paints nothing visible until its color is changed.
    /// </summary>
    private SolidBrush BackgroundBrush = new SolidBrush(Color.FromArgb(0, 0, 0, 0));

    [Translatable]
    public string str_EntryOutOfTrips = "Entry out of the trips";

    [Translatable]
    public string str_CopiedRows = "Copied rows: {0}";

    [Translatable]
    public string str_Info = "Info";

    [Translatable]
    public string Question = "Question";

    [Translatable]
    public string FileOverwriteQuestion = "The file «{0}» already exists. Overwrite it?";

    [Translatable]
    public string str_NameOfParameter = "Name of the parameter";

    [Translatable]
    public string str_DescriptionOfParameter = "Description of the parameter";

    [Translatable]
    public string str_NameOfGroup = "Name of the group of parameters";

    [Translatable]
    public string str_HintCurVal = "Current dispalyed value";

    [Translatable]
    public string str_HintNextVal = "Next visible value";

    [Translatable]
    public string str_HintPrevVal = "Previous visible value";

    [Translatable]
    public string str_HintNotUpdated = "Show/Hide not updated values";

    [Translatable]
    public string str_HintTime = "Time: {0}";

    [Translatable]
    public string str_HintFilePosition = "Entry num: {0}";

    [Translatable]
    public string[] arr_ParametersHeaders = new string[5] { "S:G", "Name", "Curr value", "Prev value", "Next value" };

    private IContainer Components;

    private BarManager MainBarManager;

    private Bar MainBar;

    private BarDockControl TopDock;

    private BarDockControl BottomDock;

    private BarDockControl LeftDock;

    private BarDockControl RightDock;

    private BarCheckItem ShowStatisticItem;

    private BarEditItem SourceModuleItem;

    private RepositoryItemLookUpEdit SourceModuleLookUp;

    private BandedGridView BandedView;

    private BarEditItem SourceTypeItem;

    private RepositoryItemLookUpEdit SourceTypeLookUp;

    private ImageCollection IconImages;

    private GridControl EntriesGridControl;

    private BandedGridView EntriesGridView;

    private GridControl ParametersGridControl;

    private GridView ItemView;

    private GridColumn CountColumn;

    private GridColumn NameColumn;

    private GridColumn TotalColumn;

    private GridColumn DescriptionColumn;

    private GridColumn ValueColumn;

    private BarSubItem ColumnsSubMenuItem;

    private BarCheckItem ShowHeadersItem;

    private BarButtonItem ExportItem;

    private BarButtonItem CopyItem;

    private BarCheckItem ShowStatisticViewItem;

    private PopupMenu BandHeaderMenu;

    private GridControl EntriesGrid;

    internal SplitContainerControl MainSplitContainer;

    private XtraTabControl StatisticTabs;

    private XtraTabPage EntriesTabPage;

    private XtraTabPage FilesTabPage;

    private XtraTabPage StatisticTabPage;

    private GridBand TripBand;

    private GridBand FileBand;

    private BandedGridColumn TripColumn;

    private BandedGridColumn FileColumn;

    private BandedGridColumn PositionColumn;

    private BandedGridColumn EntryDescColumn;

    private GridBand PositionBand;

    private GridBand EntryBand;

    private BarCheckItem ShowIndexesItem;

    private RepositoryItemProgressBar ProgressRepository;

    internal BarEditItem ViewEditItem;

    private BarEditItem EntriesMaxEditItem;

    private RepositoryItemLookUpEdit SchemeLookUp;

    private SplitContainerControl ParametersSplitContainer;

    private AdvBandedGridView AdvancedFileView;

    private BandedGridColumn ParamNameColumn;

    private BandedGridColumn ParamValueColumn;

    private BandedGridColumn ParamUnitColumn;

    private BandedGridColumn ParamMinColumn;

    private BandedGridColumn ParamMaxColumn;

    private BandedGridColumn ParamDefaultColumn;

    private BandedGridColumn ParamHintColumn;

    private GridBand ParamGroupBand;

    private GridBand ParamValueBand;

    private BandedGridColumn ParamStatusColumn;

    private GridBand ParamSettingsBand;

    private GridBand ParamInfoBand;

    private GridBand ParamHintBand;

    private GridControl AdvancedGridControl;

    private PopupMenu EntriesPopupMenu;

    private BarButtonItem CopyRowsItem;

    private PopupMenu GridContextMenu;

    private BarButtonItem ExportParamsItem;

    private BarButtonItem NavigateNextItem;

    private BarCheckItem SyncWithPlayerItem;

    private BarButtonItem ShowHintsItem;

    private BarButtonItem ShowGroupsItem;

    private BarSubItem FilterSubMenuItem;

    private BarButtonItem SelectAllItem;

    private BarButtonItem ClearSelectionItem;

    private BarButtonItem FindItem;

    private BarButtonItem GoToFirstItem;

    private BarButtonItem GoToLastItem;

    private BarButtonItem PrintItem;

    private BarButtonItem RefreshItem;

    private BarButtonItem SaveItem;

    private BarButtonItem OpenItem;

    private BarCheckItem HideIntermediateItem;

    private GridColumn StatusColumn;

    private ProgressPanel LoadingPanel;

    private BarButtonItem ZoomInItem;

    private BarButtonItem ZoomOutItem;

    private BarButtonItem FitColumnsItem;

    private BarCheckItem EntryDescriptionItem;

    private ToolTipController HintController;

    private PopupMenu ColumnsMenu;

    private BarCheckItem ShowTotalsItem;

    private BarCheckItem ShowEntriesItem;

    private BarCheckItem ShowParametersItem;

    private BarButtonItem ResetLayoutItem;

    public DataViewerPanel()
    {
        // Must run first: every later line in the constructor reads bands, columns or menu items
        // that InitializeComponent creates.
        InitializeComponent();
        BandNames.Add(TripBand.Name);
        BandNames.Add(FileBand.Name);
        BandNames.Add(PositionBand.Name);
        BandNames.Add(EntryBand.Name);
        ColumnNames.Add(TripColumn.Name);
        ColumnNames.Add(FileColumn.Name);
        ColumnNames.Add(PositionColumn.Name);
        ColumnNames.Add(EntryDescColumn.Name);
        SubscribeItemEvents();
        // These counts are read after SubscribeItemEvents, so they reflect the designer layout
        // plus anything that call adds.
        BandCount = BandedView.Bands.Count;
        ColumnCount = BandedView.Columns.Count;
        MainBandCount = EntriesGridView.Bands.Count;
        MainColumnCount = EntriesGridView.Columns.Count;
        // Each link of the columns submenu is also added to the band header popup, so
        // right-clicking a band header offers the same column items.
        foreach (LinkPersistInfo linkInfo in ColumnsSubMenuItem.LinksPersistInfo)
        {
            BandHeaderMenu.LinksPersistInfo.Add(linkInfo);
        }
    }

    private void SetupLookUpItems(object sender, EventArgs e)
    {
        // In the designer there is no running shell, so the runtime look-up and summary setup is
        // skipped.
        if (DesignMode)
        {
            return;
        }
        // A custom summary has no built-in calculation; the {0} in str_TotalEntriesNumber receives
        // whatever value the custom summary supplies.
        TotalColumn.SummaryItem.SummaryType = SummaryItemType.Custom;
        TotalColumn.SummaryItem.DisplayFormat = str_TotalEntriesNumber;
        // Enum.GetValues returns the SourceType values sorted by their underlying numbers, and the
        // look-up lists them in that order.
        SourceType[] enumValues = (SourceType[])Enum.GetValues(typeof(SourceType));
        LookUpEditItem[] array = new LookUpEditItem[enumValues.Length];
        for (int i = 0; i < enumValues.Length; i++)
        {
            // The first enum value is labelled with str_Auto instead of its name; every other
            // value shows its enum name.
            array[i] = new LookUpEditItem(enumValues[i], (i == 0) ? str_Auto : enumValues[i].ToString());
        }
        SourceTypeLookUp.DataSource = array;
        // Setting DropDownRows to the item count shows every item in the drop-down without
        // scrolling.
        SourceTypeLookUp.DropDownRows = array.Length;
        // One extra slot holds the [Auto] entry at index 0 with value 0, ahead of the scheme
        // codes.
        LookUpEditItem[] array2 = new LookUpEditItem[SchemePelrimex.Length + 1];
        array2[0] = new LookUpEditItem(0, str_Auto);
        for (int j = 0; j < SchemePelrimex.Length; j++)
        {
            // Format "X1" is hexadecimal with at least one digit, so 10 shows as "A" and 31 as
            // "1F".
            array2[j + 1] = new LookUpEditItem(SchemePelrimex[j], SchemePelrimex[j].ToString("X1"));
        }
        SchemeLookUp.DataSource = array2;
        SchemeLookUp.DropDownRows = array2.Length;
        // Subscribed here rather than in the constructor, so it only happens at runtime, after the
        // design-mode check.
        EntriesGrid.LookAndFeel.StyleChanged += new EventHandler(OnLookAndFeelChanged);
        // Removing itself from Load keeps the look-up data sources and the style handler from
        // being set a second time by later Load events.
        base.Load -= new EventHandler(SetupLookUpItems);
    }

    private void SaveViewSettings(object sender, ControlSettingsEventArgs e)
    {
        // Any other settings object type is ignored, and nothing is written.
        if (e.SettingsObject is ViewSettings viewSettings)
        {
            // Stays null when no source module is selected or when the shell returns no module
            // info for the selected guid.
            string sourceModuleName = null;
            if (SourceModuleItem.EditValue != null)
            {
                // EditValue is expected to hold a SourceModuleInfo; its guid is passed to the
                // shell to look up the module's name.
                ModuleInfo moduleInfo = ((GarraTix.IZennoDor)e.ShellProvider).GetModuleInfo(((SourceModuleInfo)SourceModuleItem.EditValue).guid);
                if (moduleInfo != null)
                {
                    sourceModuleName = moduleInfo.Name;
                }
            }
            viewSettings.sourceModuleName = sourceModuleName;
            // Vertical wins when both items are checked; if neither is checked, statisticView
            // keeps whatever value the settings object already held.
            if (ShowHeadersItem.Checked)
            {
                viewSettings.statisticView = View.Vertical;
            }
            else
            {
                if (ShowStatisticViewItem.Checked)
                {
                    viewSettings.statisticView = View.Horizontal;
                }
            }
            // BitArray.CopyTo into an int array packs 32 flags per int, starting at bit 0 of the
            // first int; for example, flags {true, false, true} give statisticShow[0] = 5. CopyTo
            // throws if FixedFlags has more than 256 entries.
            viewSettings.statisticShow = new int[8];
            new BitArray(FixedFlags).CopyTo(viewSettings.statisticShow, 0);
            // StatisticWidth and TotalHeight are stored as they are and are not read back from the
            // controls here.
            viewSettings.statisticWidth = StatisticWidth;
            viewSettings.tripColumnWidth = TripColumn.Width;
            viewSettings.fileColumnWidth = FileColumn.Width;
            viewSettings.positionColumnWidth = PositionColumn.Width;
            viewSettings.entryDescColumnWidth = EntryDescColumn.Width;
            viewSettings.totalHeight = TotalHeight;
            viewSettings.statistic = ShowStatisticItem.Checked;
            viewSettings.entryDesc = EntryDescriptionItem.Checked;
            viewSettings.indexes = ShowIndexesItem.Checked;
            // These casts unbox EditValue, so the editors must hold a boxed SourceType and a boxed
            // int; a null or a value of another type makes the cast throw.
            viewSettings.sourceType = (SourceType)SourceTypeItem.EditValue;
            viewSettings.entriesMax = (int)EntriesMaxEditItem.EditValue;
            viewSettings.hideIntermedEntries = HideIntermediateItem.Checked;
            viewSettings.syncWithPlayer = SyncWithPlayerItem.Checked;
            // Remembers which statistic tab (entries, files or statistic) is open, as a position
            // in StatisticTabs' page list.
            viewSettings.statisticPageIndex = StatisticTabs.SelectedTabPageIndex;
        }
    }
}
