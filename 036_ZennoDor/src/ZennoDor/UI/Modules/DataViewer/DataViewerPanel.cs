/*
 * Builds the data viewer panel: the constructor sets up the designer controls, notes the grids'
 * starting column and band counts, and copies the column menu links into a popup. On the first
 * non-design load, HandleLoad fills the source-type and entry-limit drop-downs. CollectSettings
 * copies the current toolbar, column and layout state into a ViewSettings object when the host
 * asks for it. HandleLoad reads the localized fields (str_Auto, str_TotalEntriesNumber), so a
 * translation applied to them before the first load shows up in the drop-downs and summary.
 */
using ZennoDor.Modules.DataViewer;
using ZennoDor.UI.Modules.DeviceDataHandler;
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
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGI = GarraTix;

namespace ZennoDor.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : GarraTix.ModuleControl
    {
        /// <summary>
        /// Fixed choices for the entry-limit drop-down. HandleLoad puts each value one slot after
        /// an extra leading "auto" item whose value is 0, so the seven values fill items 1 to 7 of
        /// an eight-item list.
        /// </summary>
        private static readonly int[] EntryPelrimex = { 0, 8192, 16384, 32768, 65536, 131072, 262144 };
        /// <summary>
        /// Fields marked Translatable carry user-visible text. Instance fields start from
        /// ResourceStrings.DecryptString results. The static Error and CellOverflow have no
        /// initializer, so they stay null until something assigns them.
        /// </summary>
        [GarraTix.TranslatableAttribute]
        public static string Error;
        [GarraTix.TranslatableAttribute]
        public string strPage = global::ResourceStrings.DecryptString(null, 61990);
        [GarraTix.TranslatableAttribute]
        public string strOf = global::ResourceStrings.DecryptString(null, 63016);
        [GarraTix.TranslatableAttribute]
        public string str_EntriesList = global::ResourceStrings.DecryptString(null, 59281);
        [GarraTix.TranslatableAttribute]
        public string str_Auto = global::ResourceStrings.DecryptString(null, 63189);
        [GarraTix.TranslatableAttribute]
        public string str_Autoselect = global::ResourceStrings.DecryptString(null, 60035);
        [GarraTix.TranslatableAttribute]
        public string str_Error = global::ResourceStrings.DecryptString(null, 62223);
        /// <summary>
        /// Four-element header list whose first entry is an empty string and whose other three come
        /// from the resource table.
        /// </summary>
        [GarraTix.TranslatableAttribute]
        public string[] arr_columnNameAdd = { string.Empty, global::ResourceStrings.DecryptString(null, 62878), global::ResourceStrings.DecryptString(null, 61663), global::ResourceStrings.DecryptString(null, 57744) };
        [GarraTix.TranslatableAttribute]
        public string str_TotalEntriesNumber = global::ResourceStrings.DecryptString(null, 60132);
        [GarraTix.TranslatableAttribute]
        public string str_EntryOutOfTrips = global::ResourceStrings.DecryptString(null, 62595);
        [GarraTix.TranslatableAttribute]
        public string str_CopiedRows = global::ResourceStrings.DecryptString(null, 58432);
        [GarraTix.TranslatableAttribute]
        public string str_Info = global::ResourceStrings.DecryptString(null, 60921);
        [GarraTix.TranslatableAttribute]
        public string Question = global::ResourceStrings.DecryptString(null, 60674);
        [GarraTix.TranslatableAttribute]
        public string FileOverwriteQuestion = global::ResourceStrings.DecryptString(null, 58217);
        [GarraTix.TranslatableAttribute]
        public string str_NameOfParameter = global::ResourceStrings.DecryptString(null, 58859);
        [GarraTix.TranslatableAttribute]
        public string str_DescriptionOfParameter = global::ResourceStrings.DecryptString(null, 58591);
        [GarraTix.TranslatableAttribute]
        public string str_NameOfGroup = global::ResourceStrings.DecryptString(null, 59727);
        [GarraTix.TranslatableAttribute]
        public string str_HintCurVal = global::ResourceStrings.DecryptString(null, 62783);
        [GarraTix.TranslatableAttribute]
        public string str_HintNextVal = global::ResourceStrings.DecryptString(null, 60211);
        [GarraTix.TranslatableAttribute]
        public string str_HintPrevVal = global::ResourceStrings.DecryptString(null, 58608);
        [GarraTix.TranslatableAttribute]
        public string str_HintNotUpdated = global::ResourceStrings.DecryptString(null, 60258);
        [GarraTix.TranslatableAttribute]
        public string str_HintTime = global::ResourceStrings.DecryptString(null, 61773);
        [GarraTix.TranslatableAttribute]
        public string str_HintFilePosition = global::ResourceStrings.DecryptString(null, 62441);
        /// <summary>
        /// Five header strings, all taken from the resource table.
        /// </summary>
        [GarraTix.TranslatableAttribute]
        public string[] arr_ParametersHeaders = { global::ResourceStrings.DecryptString(null, 61434), global::ResourceStrings.DecryptString(null, 59914), global::ResourceStrings.DecryptString(null, 61741), global::ResourceStrings.DecryptString(null, 58904), global::ResourceStrings.DecryptString(null, 59169) };
        [GarraTix.TranslatableAttribute]
        public static string CellOverflow;
        internal GarraTix.UI.IZennoDor Shell;
        /// <summary>
        /// Starts at -2. Keep this sentinel in mind before comparing it with real row indexes,
        /// which start at 0.
        /// </summary>
        private int ActiveRow = -2;
        private string Title;
        /// <summary>
        /// Public delegate that the owner can set; it takes the shell and two flags.
        /// </summary>
        public Action<GarraTix.UI.IZennoDor, bool, bool> recreateThread;
        private Task LoadTask;
        private List<FixedPrm> FixedParameters = new List<FixedPrm>();
        /// <summary>
        /// Name sets filled in the constructor with the designer names of the extra entry columns
        /// and bands. They are readonly, so the set objects are fixed and only their contents can
        /// change.
        /// </summary>
        private readonly HashSet<string> HiddenColumnNames = new HashSet<string>();
        private readonly HashSet<string> HiddenBandNames = new HashSet<string>();
        private readonly string Caption = global::ResourceStrings.DecryptString(null, 58548);
        private CancellationTokenSource LoadCancellation;
        /// <summary>
        /// SelectedIndex starts at -1, which means no selection. CollectSettings saves TotalHeight
        /// and StatisticWidth as they are.
        /// </summary>
        private int SelectedIndex = -1, TotalHeight, StatisticWidth;
        /// <summary>
        /// One flag per checkable statistic item. CollectSettings packs these flags into a bit
        /// array, so the array must be set before settings are collected.
        /// </summary>
        private bool[] ItemCheckedFlags;
        private System.Guid DeviceGuid;
        private System.DateTime[] timestamps;
        private TimeZoneInfo TimeZone;
        private GarraTix.AddressDisplayPriority AddressPriority;
        private bool IsBusy;
        private byte[] RawData;
        private BitArray VisibilityFlags;
        private int[] ColumnIndexes, RowIndexes, EntryIndexes, GroupIndexes, SelectedIndexes;
        private Size CellSize = Size.Empty;
        private DeviceRecord[] DeviceRecords;
        private Color[] BandColors, RowColors;
        private int[] ColumnWidths;
        private GarraTix.ImagingSettings ImageSettings;
        private IDisposable DataSourceHandle;
        private SortedDictionary<string, GarraTix.DevSwitchPrmStatusInfo[]> SwitchStatusByName;
        private GarraTix.DevSwitchPrmStatusInfo[] SwitchStatuses;
        private GarraTix.DevPrmsGroupInfo[] ParamGroups, VisibleParamGroups;
        private bool IsGrouped;
        private Array[] CachedArrays;
        private GarraTix.DevPrmInfo CurrentParam;
        private bool[] ColumnFlags;
        private int BandCount, ColumnCount;
        private Array[] ParamArrays;
        private GarraTix.DevPrmInfo SelectedParam;
        private bool[] ParamSelected;
        private int SecondaryBandCount, SecondaryColumnCount;
        private Size MinimumSize = Size.Empty;
        private Pen HeaderPen, GridPen;
        private Color AlternateRowColor,HeaderBackColor;
        private Pen CurrentPen, FocusRectPen, GroupLinePen, NotUpdatedPen, TimePen;
        private Color CurrentColor,NextColor;
        private Pen PreviousPen, ErrorPen, HeaderLinePen, ColumnLinePen, AxisPen, GridLinePen;
        /// <summary>
        /// Default row height in pixels used by this panel.
        /// </summary>
        private const int DefaultRowHeight = 40;
        private string Filter, FinalColorParamName;
        private bool ColoringColumnsEnabled, AutoHeightHeaders;
        /// <summary>
        /// Shared image attributes and a fully transparent brush (alpha 0), both created with the
        /// panel.
        /// </summary>
        private readonly ImageAttributes ImageTint = new ImageAttributes();
        private System.Drawing.SolidBrush BackgroundBrush = new SolidBrush(Color.FromArgb(0,0,0,0));
        private System.ComponentModel.IContainer Components;
        private BarManager ToolbarManager;
        private Bar MainBar;
        private BarDockControl TopDock;
        private BarDockControl BottomDock;
        private BarDockControl LeftDock;
        private BarDockControl RightDock;
        private BarCheckItem StatisticItem;
        private BarEditItem SourceItem;
        private RepositoryItemLookUpEdit SourceLookUp;
        private BandedGridView bandedView;
        private BarEditItem SourceTypeItem;
        private RepositoryItemLookUpEdit SourceTypeLookUp;
        private ImageCollection Icons;
        private GridControl ParamsGrid;
        private BandedGridView EntriesView;
        private GridControl EntriesGrid;
        private GridView DetailsView;
        private GridColumn ColumnEntry;
        private GridColumn ColumnSource;
        private GridColumn TotalColumn;
        private GridColumn ColumnTime;
        private GridColumn ColumnStatus;
        private BarSubItem ColumnsMenu;
        private BarCheckItem ShowHeaderItem;
        private BarButtonItem ExportItem;
        private BarButtonItem PrintItem;
        private BarCheckItem ViewModeItem;
        private PopupMenu ColumnsPopup;
        private GridControl GridControl;
        internal SplitContainerControl MainSplitter;
        private XtraTabControl StatisticTabs;
        private XtraTabPage EntriesTab;
        private XtraTabPage StatisticsTab;
        private XtraTabPage ParamsTab;
        private BandedGridColumn TripColumn;
        private BandedGridColumn FileColumn;
        private BandedGridColumn PositionColumn;
        private BandedGridColumn EntryDescColumn;
        private BarCheckItem IndexesItem;
        private RepositoryItemProgressBar ProgressEditor;
        internal BarEditItem StatusItem;
        private BarEditItem EntriesMaxItem;
        private RepositoryItemLookUpEdit ColumnLookUp;
        private SplitContainerControl ParamsSplitter;
        private GridBand EntriesBand;
        private GridBand TripBand;
        private GridBand FileBand;
        private GridBand PositionBand;
        private GridControl fileGrid;
        private AdvBandedGridView AdvancedGrid;
        private BandedGridColumn StatDateColumn;
        private BandedGridColumn StatCountColumn;
        private BandedGridColumn StatMinColumn;
        private BandedGridColumn StatMaxColumn;
        private BandedGridColumn StatAvgColumn;
        private BandedGridColumn StatSumColumn;
        private BandedGridColumn StatTimeColumn;
        private GridBand StatisticBand;
        private GridBand StatisticTimeBand;
        private BandedGridColumn StatisticNoteColumn;
        private GridBand StatisticSummaryBand;
        private GridBand StatisticDetailBand;
        private GridBand StatisticFooterBand;
        private PopupMenu CellContextMenu;
        private BarButtonItem StatisticCopyItem;
        private PopupMenu GridPopup;
        private BarButtonItem FocusRowItem;
        private BarButtonItem GridSelectAllItem;
        private BarCheckItem SyncPlayerItem;
        private BarButtonItem ExportItem2;
        private BarButtonItem EnterActionItem;
        private BarSubItem ViewMenu;
        private BarButtonItem ExportCsvItem;
        private BarButtonItem CopyItem;
        private BarButtonItem ExportPdfItem;
        private BarButtonItem ClearItem;
        private BarButtonItem GroupItem;
        private BarButtonItem FirstPageItem;
        private BarButtonItem HelpItem;
        private BarButtonItem FindItem;
        private BarButtonItem PreviewItem;
        private BarCheckItem HideIntermedItem;
        private GridColumn HiddenColumn;
        private ProgressPanel LoadingPanel;
        private BarButtonItem OpenItem;
        private BarButtonItem SaveItem;
        private BarButtonItem CloseItem;
        private BarCheckItem EntryDescItem;
        private ToolTipController HintController;
        private PopupMenu ColumnsMenu2;
        private BarCheckItem ShowTotalsItem;
        private BarCheckItem ShowGridLinesItem;
        private BarCheckItem ShowFooterItem;
        private BarButtonItem ResetItem;
        /// <summary>
        /// InitializeControls has to run first, because every line after it reads controls that it
        /// creates. The counts are taken right after it, so they reflect only the designer-built
        /// columns and bands, before any columns are added at run time.
        /// </summary>
        public DataViewerPanel()
        {
            InitializeControls();
            SecondaryColumnCount = EntriesView.Columns.Count;
            // The names of the trip, file, position and entry-description columns go into
            // HiddenBandNames. The band names go into HiddenColumnNames just below.
            HiddenBandNames.Add(TripColumn.Name);
            HiddenBandNames.Add(FileColumn.Name);
            HiddenBandNames.Add(PositionColumn.Name);
            HiddenBandNames.Add(EntryDescColumn.Name);
            SecondaryBandCount = EntriesView.Bands.Count;
            HiddenColumnNames.Add(EntriesBand.Name);
            HiddenColumnNames.Add(FileBand.Name);
            HiddenColumnNames.Add(PositionBand.Name);
            HiddenColumnNames.Add(TripBand.Name);
            // Button events are wired only after the name sets are filled, so handlers that check
            // those sets see them complete.
            WireButtonEvents();
            ColumnCount = bandedView.Columns.Count;
            BandCount = bandedView.Bands.Count;
            // Each link from the toolbar's column submenu is also added to ColumnsPopup, so the
            // context popup lists the same items without defining them twice.
            foreach (DevExpress.XtraBars.LinkPersistInfo linkInfo in ColumnsMenu.LinksPersistInfo)
            {
                this.ColumnsPopup.LinksPersistInfo.Add(linkInfo);
            }
        }
        /// <summary>
        /// Runs on the control's Load event. In design mode it does nothing and stays subscribed.
        /// Otherwise it fills the drop-downs and then unsubscribes, so later Load events do not add
        /// the StyleChanged handler or rebuild the lists a second time.
        /// </summary>
        private void HandleLoad(object sender, EventArgs args)
        {
            GarraTix.SourceType[] sourceTypes;
            GarraTix.LookUpEditItem[] sourceTypeItems;
            GarraTix.LookUpEditItem[] entriesMaxItems;
            int typeIndex;
            int valueIndex;
            int itemIndex;

            if (!base.DesignMode)
            {
                // A custom summary type means the footer total comes from a custom summary
                // calculation, not from a built-in aggregate. The display format is the localized
                // total-entries text.
                TotalColumn.SummaryItem.SummaryType = SummaryItemType.Custom;
                TotalColumn.SummaryItem.DisplayFormat = str_TotalEntriesNumber;
                // Enum.GetValues returns the SourceType members sorted by underlying value. The
                // lookup list therefore follows that order, with one item per member.
                sourceTypes = (GarraTix.SourceType[])Enum.GetValues (typeof (GarraTix.SourceType));
                sourceTypeItems = new GarraTix.LookUpEditItem[sourceTypes.Length];
                // Starts at 1 because slot 0 is filled after the loop with the same enum value but
                // the localized "auto" caption. Every other slot shows the member name from
                // ToString.
                for (typeIndex = 1; typeIndex < sourceTypes.Length;
                    typeIndex++)
                {
                    sourceTypeItems [typeIndex] = new GarraTix.LookUpEditItem (
                        sourceTypes.GetValue (typeIndex), 
                        sourceTypes.GetValue (typeIndex).ToString ());
                }
                sourceTypeItems [0] = new GarraTix.LookUpEditItem(
                    sourceTypes.GetValue(0), str_Auto);
                SourceTypeLookUp.DataSource = sourceTypeItems;
                // One extra slot for the leading (0, "auto") item. With seven limit values the
                // list has eight items: item 0 is auto, and items 1 to 7 hold the values 0, 8192
                // and so on up to 262144, in array order.
                entriesMaxItems = new GarraTix.LookUpEditItem [EntryPelrimex.Length + 1];
                entriesMaxItems [0] = new GarraTix.LookUpEditItem (0, str_Auto);
                // valueIndex walks EntryPelrimex while itemIndex stays one ahead of it, to skip
                // the auto slot. For example, valueIndex 2 writes item 3 with value 16384. Each
                // caption is the number formatted with a format string taken from the resource
                // table.
                for (valueIndex = 0, itemIndex = 1; valueIndex < EntryPelrimex.Length; valueIndex++, itemIndex++)
                {
                    entriesMaxItems [itemIndex] = new GarraTix.LookUpEditItem (
                        EntryPelrimex [valueIndex], EntryPelrimex [valueIndex].ToString (global::ResourceStrings.DecryptString(null, 60600)));
                }
                // The entry-limit list is bound to ColumnLookUp. CollectSettings later unboxes
                // EntriesMaxItem.EditValue as an int, which matches the int values stored in these
                // items.
                ColumnLookUp.DataSource = entriesMaxItems;
                // Each drop-down's visible row count is set to its item count, so every option
                // shows at once without scrolling.
                SourceTypeLookUp.DropDownRows = sourceTypeItems.Length;
                ColumnLookUp.DropDownRows = entriesMaxItems.Length;

                // The handler is added here, not in the constructor, so it is attached only at run
                // time, once the grid's look-and-feel exists.
                GridControl.LookAndFeel.StyleChanged
                    += new EventHandler (OnLookAndFeelChanged);
                this.Load -= new EventHandler(HandleLoad);
            }
        }

        /// <summary>
        /// Fills the settings object when the host asks for this control's settings. If the object
        /// is not a ViewSettings, the as-cast returns null and nothing is written. Each value is
        /// read from the live controls at that moment.
        /// </summary>
        private void CollectSettings(object sender, GarraTix.ControlSettingsEventArgs args)
        {
            ViewSettings settings = args.SettingsObject as ViewSettings;

            if (settings != null)
            {
                // If no source is selected, the module name is null. Otherwise the name comes from
                // the shell's module info for the selected guid. The null-conditional also gives
                // null when no module info is returned for that guid.
                settings.sourceModuleName = SourceItem.EditValue == null ? null
                    : args.ShellProvider.GetModuleInfo(
                        ((SourceModuleInfo)SourceItem.EditValue).guid)?.Name;
                // This direct cast needs SourceTypeItem.EditValue to hold a boxed SourceType. A
                // null value would throw here.
                settings.sourceType = (GarraTix.SourceType)SourceTypeItem.EditValue;
                settings.statistic = StatisticItem.Checked;
                settings.hideIntermedEntries = HideIntermedItem.Checked;
                settings.tripColumnWidth = TripColumn.Width;
                settings.entryDescColumnWidth = EntryDescColumn.Width;
                settings.entryDesc = EntryDescItem.Checked;
                settings.fileColumnWidth = FileColumn.Width;
                settings.positionColumnWidth = PositionColumn.Width;
                settings.statisticWidth = StatisticWidth;
                // BitArray.CopyTo into an int array packs 32 flags into each int, bit 0 first.
                // Eight ints therefore hold up to 256 flags, and CopyTo throws if ItemCheckedFlags
                // is longer. For example, flags {true, false, true} make statisticShow[0] = 5 and
                // leave the other ints at 0. A null ItemCheckedFlags makes the BitArray
                // constructor throw.
                settings.statisticShow = new int[8];
                new BitArray(ItemCheckedFlags).CopyTo(settings.statisticShow, 0);
                settings.statisticPageIndex = StatisticTabs.SelectedTabPageIndex;
                settings.totalHeight = TotalHeight;
                settings.syncWithPlayer = SyncPlayerItem.Checked;
                // Unboxing to int throws if EditValue is null or holds any other type. It relies
                // on the int values placed in the entry-limit items by HandleLoad.
                settings.entriesMax = (int)EntriesMaxItem.EditValue;
                settings.indexes = IndexesItem.Checked;
                // ShowHeaderItem takes priority: when it is checked the view is GridGraphs
                // whatever ViewModeItem says. If ViewModeItem is checked, the view is Plots. If
                // neither is checked, statisticView keeps whatever value the settings object
                // already held.
                if (ShowHeaderItem.Checked)
                {
                    settings.statisticView = global::ZennoDor.Modules.DataViewer.View.GridGraphs;
                }
                else
                {
                    if (ViewModeItem.Checked)
                    {
                        settings.statisticView = global::ZennoDor.Modules.DataViewer.View.Plots;
                    }
                }                
            }
        }
    }
}
