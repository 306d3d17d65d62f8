namespace ZennoDor.UI.Modules.TripsSelector {
    public partial class TripsSelectorPanel : GarraTix.ModuleControl {
        internal GarraTix.UI.IZennoDor ZennoDor;
        internal System.Action<GarraTix.IZennoDor, bool, bool, bool> RefreshCallback;
        private string selectedPresetName;
        internal System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.List<AGFixedBandInfo>> BandsByGroup;
        private System.Collections.Generic.List<PresetItem> presetItems;
        private System.Collections.Generic.List<AGFixedBandInfo> fixedBands;
        private ColumnsEditForm columnsEditForm;
        private MultiCaption[] captions;
        private System.Threading.Tasks.Task backgroundTask;
        private System.Threading.CancellationTokenSource cancellationSource;
        private bool AreaFilterEnabled;
        private bool AreaGroupingEnabled;
        private ZennoDor.Modules.TripsSelector.AreaCalcResult areaResult;
        private GarraTix.DataArrays dataArrays;
        private System.IDisposable Subscription;
        private System.Collections.Generic.SortedDictionary<string, GarraTix.DevSwitchPrmStatusInfo[]> switchStatusByName;
        private GarraTix.DevSwitchPrmStatusInfo[] defaultStatuses;
        private GarraTix.AddressDisplayPriority AddressPriority;
        private bool IsFiltered;
        private System.Guid SelectedSharerId;
        private GarraTix.SharerInfo[] sharers;
        private System.Array[] sourceArrays;
        private System.Array ArrayBuffer;
        private GarraTix.SharedTripInfo[] sharedTrips;
        private System.Array TripArray;
        private string[,] GridValues;
        private ImplementInfo[] Implements;
        private ImplementInfo[] FilteredImplements;
        private string[] FileNames;
        private GarraTix.DevPrmInfo DeviceParameter;
        private bool[] FlagArray;
        private bool HasError;
        private int RangeStart;
        private int RangeEnd;
        internal int FirstFileId;
        private bool isGroupTextEnabled;
        private GarraTix.DevPrmsGroupInfo[] DevPrmGroups;
        private System.Array groupValues;
        private System.Drawing.Color bandColor;
        private System.Drawing.Color columnColor;
        private System.Drawing.Pen bandPen;
        private System.Drawing.Color gridColor;
        private System.Drawing.Color gridLineColor;
        private System.Drawing.Pen gridPen;
        private System.Drawing.Pen gridLinePen;
        private const int BandHeight = 40;
        private const int ColumnWidth = 90;
        private const int RowHeight = 80;
        private string FilterText;
        private GarraTix.AddValueType AddValueMode;
        private bool isAdding;
        private bool BandHeightFlag;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand ActiveBand;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn ActiveColumn;
        private bool SkipNextReload;
        private System.ComponentModel.IContainer Components;
        private DevExpress.XtraBars.Bar mainBar;
        private DevExpress.XtraBars.BarDockControl dockTop;
        private DevExpress.XtraBars.BarDockControl dockBottom;
        private DevExpress.XtraBars.BarDockControl dockLeft;
        private DevExpress.XtraBars.BarDockControl dockRight;
        private DevExpress.XtraBars.BarEditItem editItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar progressBarRepo;
        private DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView bandedGridView;
        private DevExpress.XtraGrid.Views.BandedGrid.GridBand SelectedBand;
        private DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn rowCountColumn;
        private DevExpress.XtraBars.BarCheckItem AreaToggleItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit areaLookUpRepository;
        private DevExpress.XtraBars.BarManager barManager;
        internal DevExpress.XtraGrid.GridControl gridControl;
        internal DevExpress.XtraBars.BarEditItem viewEditItem;
        private DevExpress.Utils.ImageCollection images;
        private DevExpress.XtraBars.PopupMenu GridPopupMenu;
        private DevExpress.XtraBars.BarCheckItem ShowAllItem;
        private DevExpress.XtraBars.BarCheckItem ShowSelectedItem;
        private DevExpress.XtraBars.BarCheckItem copyOptionItem;
        private DevExpress.XtraBars.BarButtonItem addColumnItem;
        private DevExpress.XtraBars.BarButtonItem ExpandAllItem;
        private DevExpress.XtraBars.BarSubItem presetsMenuItem;
        private DevExpress.XtraBars.BarButtonItem savePresetItem;
        private DevExpress.XtraBars.BarSubItem bandsMenuItem;
        private DevExpress.XtraBars.BarCheckItem ShortViewItem;
        private DevExpress.XtraBars.BarCheckItem NormalViewItem;
        private DevExpress.XtraBars.BarCheckItem DetailViewItem;
        private DevExpress.XtraBars.BarCheckItem showGroupsItem;
        private DevExpress.XtraBars.BarButtonItem DefaultActionItem;
        private DevExpress.XtraBars.BarButtonItem exportItem;
        private DevExpress.XtraBars.BarSubItem groupMenuItem;
        private DevExpress.XtraBars.BarCheckItem GroupToggleItem;
        private DevExpress.XtraBars.BarCheckItem BandedModeItem;
        private DevExpress.XtraBars.BarButtonItem EditItem;
        private DevExpress.XtraBars.BarButtonItem DeleteItem;
        private DevExpress.XtraBars.PopupMenu BandPopupMenu;
        private DevExpress.XtraBars.BarSubItem exportMenuItem;
        private DevExpress.XtraBars.BarButtonItem clearItem;
        private DevExpress.XtraBars.BarButtonItem columnsButton;
        private DevExpress.XtraBars.BarButtonItem collapseButton;
        private DevExpress.XtraBars.BarButtonItem printItem;
        private DevExpress.XtraBars.BarButtonItem moveUpButton;
        private DevExpress.XtraBars.BarButtonItem deleteItem;
        private DevExpress.XtraBars.BarButtonItem renameItem;
        private DevExpress.XtraBars.BarButtonItem colorButton;
        private DevExpress.XtraBars.BarButtonItem pasteItem;
        private DevExpress.XtraBars.BarCheckItem SelectToggleItem;
        internal DevExpress.XtraWaitForm.ProgressPanel LoadingPanel;
        private DevExpress.XtraBars.BarEditItem AreaEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit AreaPopupEdit;
        private DevExpress.XtraEditors.PopupContainerControl popupContainer;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutRoot;
        private DevExpress.XtraEditors.ListBoxControl bandListBox;
        private DevExpress.XtraEditors.CheckedListBoxControl AreaCheckList;
        private DevExpress.XtraLayout.LayoutControlItem gridItem;
        private DevExpress.XtraLayout.LayoutControlItem checkItem;
        internal DevExpress.XtraEditors.PanelControl statusPanel;
        internal DevExpress.XtraEditors.ProgressBarControl progressBar;
        private DevExpress.XtraEditors.LabelControl statusLabel;
        private DevExpress.XtraBars.BarCheckItem allTripsItem;
        private DevExpress.XtraTreeList.TreeList SourceTreeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn NameColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn startColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn endColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn distanceColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn durationColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn countColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinRepo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn iconColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox imageComboRepo;
        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraBars.BarEditItem OptionEditItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit areaLookUpRepo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn typeColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn stateColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn noteColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar ProgressBarEditor;
        private DevExpress.XtraTreeList.Columns.TreeListColumn NumberColumn;
        private DevExpress.XtraTreeList.Columns.TreeListBand band1;
        private DevExpress.XtraTreeList.Columns.TreeListBand TreeBand;
        private DevExpress.XtraTreeList.Columns.TreeListBand band3;
        private DevExpress.XtraTreeList.Columns.TreeListBand band4;
        private DevExpress.XtraTreeList.Columns.TreeListBand band5;
        private DevExpress.XtraTreeList.Columns.TreeListBand band6;
        private DevExpress.XtraTreeList.Columns.TreeListBand band7;
        private DevExpress.XtraTreeList.Columns.TreeListBand band8;
        private DevExpress.XtraTreeList.Columns.TreeListBand band9;
        private DevExpress.XtraBars.BarCheckItem FixBandItem;
        private DevExpress.XtraBars.PopupMenu TreePopupMenu;
        private DevExpress.XtraBars.BarCheckItem showRowsItem;
        private DevExpress.XtraBars.BarCheckItem showNodesItem;
        private DevExpress.XtraBars.BarCheckItem showIconsItem;

        string GetCellText(DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e, System.IDisposable context) {
            DevExpress.XtraGrid.Columns.GridColumn column = e.Column;
            int rowHandle = e.RowHandle;
            return ResolveCellText(column, rowHandle, context);
        }

        private string ResolveCellText(DevExpress.XtraGrid.Columns.GridColumn column, int rowHandle, System.IDisposable context) {
            TagObject tag = column.Tag as TagObject;
            GarraTix.DevPrmInfo prmInfo = tag == null ? null : tag.devPrmInfo;
            if (prmInfo != null && prmInfo.creationIndex >= 0) {
                return FormatParameterCell(prmInfo, rowHandle, context);
            }
            SharerState sharerState = column.Tag as SharerState;
            if (sharerState != null) {
                if (GridValues != null) {
                    return GridValues[sharerState.Sharer.creationIndex, rowHandle];
                }
                return string.Empty;
            }
            if (column.FieldName == ResourceStrings.DecryptString("", 58299)) {
                int number = rowHandle + 1;
                return number.ToString(ResourceStrings.DecryptString("", 59611));
            }
            return string.Empty;
        }

        internal System.Collections.Generic.List<PresetItem> Presets {
            get {
                return presetItems;
            }
            set {
                presetItems = value;
            }
        }

        [GarraTix.Translatable]
        public string strPage = ResourceStrings.DecryptString("", 61292);
        [GarraTix.Translatable]
        public string strOf = ResourceStrings.DecryptString("", 59780);
        [GarraTix.Translatable]
        public string str_Trips = ResourceStrings.DecryptString("", 61507);
        [GarraTix.Translatable]
        public string str_Error = ResourceStrings.DecryptString("", 61409);
        [GarraTix.Translatable]
        public string[] arr_columnNameAdd = new string[] { string.Empty, ResourceStrings.DecryptString("", 61451), ResourceStrings.DecryptString("", 60974), ResourceStrings.DecryptString("", 60857) };
        [GarraTix.Translatable]
        public string str_CopiedRows = ResourceStrings.DecryptString("", 59391);
        [GarraTix.Translatable]
        public string str_Info = ResourceStrings.DecryptString("", 62190);
        [GarraTix.Translatable]
        public string str_EditColumn = ResourceStrings.DecryptString("", 59806);
        [GarraTix.Translatable]
        public string str_EditBand = ResourceStrings.DecryptString("", 58093);
        [GarraTix.Translatable]
        public string str_DeleteColumn = ResourceStrings.DecryptString("", 59741);
        [GarraTix.Translatable]
        public string str_DeleteBand = ResourceStrings.DecryptString("", 63609);
        [GarraTix.Translatable]
        public string str_OutOfMemory = ResourceStrings.DecryptString("", 61700);
        [GarraTix.Translatable]
        public string str_LinkGFSelector = string.Concat(ResourceStrings.DecryptString("", 58515), System.Environment.NewLine, ResourceStrings.DecryptString("", 60213));
        [GarraTix.Translatable]
        public string str_ChooseGeoFences = string.Concat(ResourceStrings.DecryptString("", 63425), System.Environment.NewLine, ResourceStrings.DecryptString("", 61508));
        [GarraTix.Translatable]
        public string str_SetOption = string.Concat(ResourceStrings.DecryptString("", 60338), System.Environment.NewLine, ResourceStrings.DecryptString("", 61343));
        [GarraTix.Translatable]
        public string str_SetImplement = string.Concat(ResourceStrings.DecryptString("", 57358), System.Environment.NewLine, ResourceStrings.DecryptString("", 59503));
        [GarraTix.Translatable]
        public GarraTix.LookUpEditItem[] repositoryAreaGroupByComboBoxItems = new GarraTix.LookUpEditItem[] {
            new GarraTix.LookUpEditItem(global::ZennoDor.Modules.TripsSelector.AreaGrouping.ByImplement, ResourceStrings.DecryptString("", 61319)),
            new GarraTix.LookUpEditItem(global::ZennoDor.Modules.TripsSelector.AreaGrouping.ByGeoFence, ResourceStrings.DecryptString("", 57482))
        };
        private string[] defaultColumnNames = new string[] { string.Empty, ResourceStrings.DecryptString("", 61451), ResourceStrings.DecryptString("", 60974), ResourceStrings.DecryptString("", 60857) };
        private System.Collections.Generic.Dictionary<System.Guid, System.Guid> deviceSplitterPelrimex = new System.Collections.Generic.Dictionary<System.Guid, System.Guid>();
        private System.Drawing.Size PanelSize = System.Drawing.Size.Empty;
        internal System.DateTime ReferenceTime = System.DateTime.MinValue;
        internal System.DateTime ReferenceStart = System.DateTime.MinValue;
        internal System.DateTime SelectedEndTime = System.DateTime.MinValue;
        private System.Collections.Generic.List<ZennoDor.Modules.TripsSelector.FixedPrm> FixedBands = new System.Collections.Generic.List<ZennoDor.Modules.TripsSelector.FixedPrm>();
        private readonly System.Collections.Generic.HashSet<string> keptBandNames = new System.Collections.Generic.HashSet<string>();
        private readonly System.Collections.Generic.HashSet<string> keptColumnNames = new System.Collections.Generic.HashSet<string>();
        private System.Collections.Generic.HashSet<string> HiddenBandCaptions = new System.Collections.Generic.HashSet<string>();
        private readonly System.Drawing.Imaging.ImageAttributes imageAttributes = new System.Drawing.Imaging.ImageAttributes();
        private readonly DevExpress.XtraEditors.Repository.RepositoryItem EmptyCellEditor = new DevExpress.XtraEditors.Repository.RepositoryItem();

        public TripsSelectorPanel() {
            InitializeComponent();
            SubscribeBarEvents();
            RangeStart = bandedGridView.Bands.Count;
            RangeEnd = bandedGridView.Columns.Count;
            foreach (DevExpress.XtraBars.LinkPersistInfo link in presetsMenuItem.LinksPersistInfo) {
                GridPopupMenu.LinksPersistInfo.Add(link);
            }
            areaLookUpRepo.DataSource = repositoryAreaGroupByComboBoxItems;
            areaLookUpRepo.DropDownRows = repositoryAreaGroupByComboBoxItems.Length;
            foreach (DevExpress.XtraGrid.Views.BandedGrid.GridBand band in bandedGridView.Bands) {
                keptBandNames.Add(band.Name);
            }
            foreach (DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column in bandedGridView.Columns) {
                keptColumnNames.Add(column.Name);
            }
        }

        private void OnPanelLoad(object sender, System.EventArgs e) {
            gridControl.LookAndFeel.StyleChanged += new System.EventHandler(OnLookAndFeelChanged);
            captions = new MultiCaption[defaultColumnNames.Length];
            for (int index = 0; index < defaultColumnNames.Length; index++) {
                captions[index] = new MultiCaption(ZennoDor.TwoLetterLang, defaultColumnNames[index], arr_columnNameAdd[index]);
            }
            base.Load -= new System.EventHandler(OnPanelLoad);
        }
    }
}
