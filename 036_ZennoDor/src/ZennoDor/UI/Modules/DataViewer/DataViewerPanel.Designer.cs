using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraWaitForm;
using GarraTix.UI;
using ModuleControl = GarraTix.ModuleControl;
using ControlSettingsEventHandler = GarraTix.ControlSettingsEventHandler;

namespace ZennoDor.UI.Modules.DataViewer
{
    /// <summary>
    /// Data Viewer Panel for AutoGRAPH Shell.
    /// </summary>
    public partial class DataViewerPanel : ModuleControl
    {
        private void InitializeControls()
        {
            Components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DataViewerPanel));
            ToolbarManager = new BarManager(Components);
            MainBar = new Bar();
            SourceItem = new BarEditItem();
            SourceLookUp = new RepositoryItemLookUpEdit();
            SourceTypeItem = new BarEditItem();
            SourceTypeLookUp = new RepositoryItemLookUpEdit();
            EntriesMaxItem = new BarEditItem();
            ColumnLookUp = new RepositoryItemLookUpEdit();
            StatusItem = new BarEditItem();
            ProgressEditor = new RepositoryItemProgressBar();
            StatisticItem = new BarCheckItem();
            ColumnsMenu = new BarSubItem();
            IndexesItem = new BarCheckItem();
            EntryDescItem = new BarCheckItem();
            SyncPlayerItem = new BarCheckItem();
            StatisticCopyItem = new BarButtonItem();
            ExportItem = new BarButtonItem();
            PrintItem = new BarButtonItem();
            HideIntermedItem = new BarCheckItem();
            OpenItem = new BarButtonItem();
            SaveItem = new BarButtonItem();
            CloseItem = new BarButtonItem();
            EnterActionItem = new BarButtonItem();
            ViewMenu = new BarSubItem();
            ExportCsvItem = new BarButtonItem();
            CopyItem = new BarButtonItem();
            ExportPdfItem = new BarButtonItem();
            ClearItem = new BarButtonItem();
            GroupItem = new BarButtonItem();
            FirstPageItem = new BarButtonItem();
            HelpItem = new BarButtonItem();
            FindItem = new BarButtonItem();
            PreviewItem = new BarButtonItem();
            ExportItem2 = new BarButtonItem();
            ResetItem = new BarButtonItem();
            TopDock = new BarDockControl();
            BottomDock = new BarDockControl();
            LeftDock = new BarDockControl();
            RightDock = new BarDockControl();
            ShowHeaderItem = new BarCheckItem();
            ViewModeItem = new BarCheckItem();
            FocusRowItem = new BarButtonItem();
            GridSelectAllItem = new BarButtonItem();
            ShowTotalsItem = new BarCheckItem();
            ShowGridLinesItem = new BarCheckItem();
            ShowFooterItem = new BarCheckItem();
            GridControl = new GridControl();
            bandedView = new BandedGridView();
            EntriesBand = new GridBand();
            TripColumn = new BandedGridColumn();
            TripBand = new GridBand();
            FileColumn = new BandedGridColumn();
            FileBand = new GridBand();
            PositionColumn = new BandedGridColumn();
            PositionBand = new GridBand();
            EntryDescColumn = new BandedGridColumn();
            Icons = new ImageCollection(Components);
            HintController = new ToolTipController(Components);
            ParamsGrid = new GridControl();
            EntriesView = new BandedGridView();
            EntriesGrid = new GridControl();
            DetailsView = new GridView();
            ColumnEntry = new GridColumn();
            ColumnSource = new GridColumn();
            TotalColumn = new GridColumn();
            ColumnTime = new GridColumn();
            HiddenColumn = new GridColumn();
            ColumnStatus = new GridColumn();
            MainSplitter = new SplitContainerControl();
            ParamsSplitter = new SplitContainerControl();
            StatisticTabs = new XtraTabControl();
            EntriesTab = new XtraTabPage();
            StatisticsTab = new XtraTabPage();
            fileGrid = new GridControl();
            AdvancedGrid = new AdvBandedGridView();
            StatisticBand = new GridBand();
            StatDateColumn = new BandedGridColumn();
            StatisticTimeBand = new GridBand();
            StatCountColumn = new BandedGridColumn();
            StatisticNoteColumn = new BandedGridColumn();
            StatisticSummaryBand = new GridBand();
            StatMinColumn = new BandedGridColumn();
            StatisticDetailBand = new GridBand();
            StatMaxColumn = new BandedGridColumn();
            StatAvgColumn = new BandedGridColumn();
            StatisticFooterBand = new GridBand();
            StatSumColumn = new BandedGridColumn();
            StatTimeColumn = new BandedGridColumn();
            ParamsTab = new XtraTabPage();
            ColumnsPopup = new PopupMenu(Components);
            CellContextMenu = new PopupMenu(Components);
            GridPopup = new PopupMenu(Components);
            WaitPanel = new ProgressPanel();
            ColumnsMenu2 = new PopupMenu(Components);
            ((ISupportInitialize)bs).BeginInit();
            ((ISupportInitialize)ToolbarManager).BeginInit();
            ((ISupportInitialize)SourceLookUp).BeginInit();
            ((ISupportInitialize)SourceTypeLookUp).BeginInit();
            ((ISupportInitialize)ColumnLookUp).BeginInit();
            ((ISupportInitialize)ProgressEditor).BeginInit();
            ((ISupportInitialize)GridControl).BeginInit();
            ((ISupportInitialize)bandedView).BeginInit();
            ((ISupportInitialize)Icons).BeginInit();
            ((ISupportInitialize)ParamsGrid).BeginInit();
            ((ISupportInitialize)EntriesView).BeginInit();
            ((ISupportInitialize)EntriesGrid).BeginInit();
            ((ISupportInitialize)DetailsView).BeginInit();
            ((ISupportInitialize)MainSplitter).BeginInit();
            ((ISupportInitialize)MainSplitter.Panel1).BeginInit();
            MainSplitter.Panel1.SuspendLayout();
            ((ISupportInitialize)MainSplitter.Panel2).BeginInit();
            MainSplitter.Panel2.SuspendLayout();
            MainSplitter.SuspendLayout();
            ((ISupportInitialize)ParamsSplitter).BeginInit();
            ((ISupportInitialize)ParamsSplitter.Panel1).BeginInit();
            ParamsSplitter.Panel1.SuspendLayout();
            ((ISupportInitialize)ParamsSplitter.Panel2).BeginInit();
            ParamsSplitter.Panel2.SuspendLayout();
            ParamsSplitter.SuspendLayout();
            ((ISupportInitialize)StatisticTabs).BeginInit();
            StatisticTabs.SuspendLayout();
            EntriesTab.SuspendLayout();
            StatisticsTab.SuspendLayout();
            ((ISupportInitialize)fileGrid).BeginInit();
            ((ISupportInitialize)AdvancedGrid).BeginInit();
            ((ISupportInitialize)ColumnsPopup).BeginInit();
            ((ISupportInitialize)CellContextMenu).BeginInit();
            ((ISupportInitialize)GridPopup).BeginInit();
            ((ISupportInitialize)ColumnsMenu2).BeginInit();
            SuspendLayout();
            // 
            // ToolbarManager
            // 
            ToolbarManager.AllowShowToolbarsPopup = false;
            ToolbarManager.Bars.AddRange(new Bar[] { MainBar });
            ToolbarManager.DockControls.Add(TopDock);
            ToolbarManager.DockControls.Add(BottomDock);
            ToolbarManager.DockControls.Add(LeftDock);
            ToolbarManager.DockControls.Add(RightDock);
            ToolbarManager.Form = this;
            ToolbarManager.Items.AddRange(new BarItem[] { SourceItem, SourceTypeItem, StatusItem, EntriesMaxItem, StatisticItem, ColumnsMenu, IndexesItem, EntryDescItem, SyncPlayerItem, ShowHeaderItem, ViewModeItem, ExportItem, PrintItem, HideIntermedItem, StatisticCopyItem, FocusRowItem, GridSelectAllItem, OpenItem, SaveItem, EnterActionItem, ExportItem2, ViewMenu, ExportCsvItem, CopyItem, ExportPdfItem, ClearItem, GroupItem, FirstPageItem, HelpItem, FindItem, PreviewItem, CloseItem, ShowTotalsItem, ShowGridLinesItem, ShowFooterItem, ResetItem });
            ToolbarManager.MaxItemId = 61;
            ToolbarManager.RepositoryItems.AddRange(new RepositoryItem[] { SourceLookUp, SourceTypeLookUp, ProgressEditor, ColumnLookUp });
            // 
            // MainBar
            // 
            MainBar.BarName = ResourceStrings.DecryptString("", 59278);
            MainBar.DockCol = 0;
            MainBar.DockRow = 0;
            MainBar.DockStyle = BarDockStyle.Top;
            MainBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(SourceItem), new LinkPersistInfo(SourceTypeItem), new LinkPersistInfo(EntriesMaxItem), new LinkPersistInfo(StatusItem, true), new LinkPersistInfo(StatisticItem), new LinkPersistInfo(ColumnsMenu) });
            MainBar.OptionsBar.AllowQuickCustomization = false;
            MainBar.OptionsBar.DisableCustomization = true;
            MainBar.OptionsBar.DrawDragBorder = false;
            MainBar.OptionsBar.UseWholeRow = true;
            MainBar.Text = ResourceStrings.DecryptString("", 59278);
            // 
            // SourceItem
            // 
            SourceItem.Caption = ResourceStrings.DecryptString("", 60317);
            SourceItem.Edit = SourceLookUp;
            SourceItem.EditWidth = 250;
            SourceItem.Id = 15;
            SourceItem.Name = ResourceStrings.DecryptString("", 61856);
            SourceItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            SourceItem.Visibility = BarItemVisibility.Never;
            SourceItem.EditValueChanged += new EventHandler(OnTypeSelectionChanged);
            // 
            // SourceLookUp
            // 
            SourceLookUp.AutoHeight = false;
            SourceLookUp.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            SourceLookUp.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(ResourceStrings.DecryptString("", 62632), ResourceStrings.DecryptString("", 62080)) });
            SourceLookUp.DisplayMember = ResourceStrings.DecryptString("", 62632);
            SourceLookUp.Name = ResourceStrings.DecryptString("", 61234);
            SourceLookUp.NullText = "";
            SourceLookUp.ValueMember = ResourceStrings.DecryptString("", 62638);
            // 
            // SourceTypeItem
            // 
            SourceTypeItem.Caption = ResourceStrings.DecryptString("", 57688);
            SourceTypeItem.Edit = SourceTypeLookUp;
            SourceTypeItem.EditWidth = 64;
            SourceTypeItem.Id = 18;
            SourceTypeItem.Name = ResourceStrings.DecryptString("", 62594);
            SourceTypeItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            SourceTypeItem.Visibility = BarItemVisibility.Never;
            SourceTypeItem.EditValueChanged += new EventHandler(OnTypeSelectionChanged);
            // 
            // SourceTypeLookUp
            // 
            SourceTypeLookUp.AutoHeight = false;
            SourceTypeLookUp.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            SourceTypeLookUp.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(ResourceStrings.DecryptString("", 62632), ResourceStrings.DecryptString("", 63583)) });
            SourceTypeLookUp.DisplayMember = ResourceStrings.DecryptString("", 62632);
            SourceTypeLookUp.Name = ResourceStrings.DecryptString("", 57981);
            SourceTypeLookUp.NullText = "";
            SourceTypeLookUp.ValueMember = ResourceStrings.DecryptString("", 62638);
            // 
            // EntriesMaxItem
            // 
            EntriesMaxItem.Caption = ResourceStrings.DecryptString("", 63136);
            EntriesMaxItem.Edit = ColumnLookUp;
            EntriesMaxItem.EditWidth = 80;
            EntriesMaxItem.Id = 34;
            EntriesMaxItem.Name = ResourceStrings.DecryptString("", 59604);
            EntriesMaxItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            EntriesMaxItem.Visibility = BarItemVisibility.Never;
            EntriesMaxItem.EditValueChanged += new EventHandler(OnTypeSelectionChanged);
            // 
            // ColumnLookUp
            // 
            ColumnLookUp.AutoHeight = false;
            ColumnLookUp.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            ColumnLookUp.Columns.AddRange(new LookUpColumnInfo[] { new LookUpColumnInfo(ResourceStrings.DecryptString("", 62632), ResourceStrings.DecryptString("", 63085)) });
            ColumnLookUp.DisplayMember = ResourceStrings.DecryptString("", 62632);
            ColumnLookUp.Name = ResourceStrings.DecryptString("", 57950);
            ColumnLookUp.NullText = "";
            ColumnLookUp.ValueMember = ResourceStrings.DecryptString("", 62638);
            // 
            // StatusItem
            // 
            StatusItem.Caption = ResourceStrings.DecryptString("", 58127);
            StatusItem.Edit = ProgressEditor;
            StatusItem.EditWidth = 100;
            StatusItem.Id = 32;
            StatusItem.Name = ResourceStrings.DecryptString("", 61233);
            StatusItem.PaintStyle = BarItemPaintStyle.CaptionGlyph;
            StatusItem.Visibility = BarItemVisibility.Never;
            // 
            // ProgressEditor
            // 
            ProgressEditor.Name = ResourceStrings.DecryptString("", 59013);
            // 
            // StatisticItem
            // 
            StatisticItem.Alignment = BarItemLinkAlignment.Right;
            StatisticItem.BindableChecked = true;
            StatisticItem.Checked = true;
            StatisticItem.Hint = ResourceStrings.DecryptString("", 59202);
            StatisticItem.Id = 7;
            StatisticItem.ImageOptions.SvgImage = ZennoDor.UI.Properties.Resources.StatisticsPanelSvg;
            StatisticItem.Name = ResourceStrings.DecryptString("", 61591);
            StatisticItem.ItemClick += new ItemClickEventHandler(ToggleStatisticPanel);
            // 
            // ColumnsMenu
            // 
            ColumnsMenu.Alignment = BarItemLinkAlignment.Right;
            ColumnsMenu.Id = 24;
            ColumnsMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(IndexesItem), new LinkPersistInfo(EntryDescItem), new LinkPersistInfo(SyncPlayerItem), new LinkPersistInfo(StatisticCopyItem, true), new LinkPersistInfo(ExportItem, true), new LinkPersistInfo(PrintItem), new LinkPersistInfo(HideIntermedItem), new LinkPersistInfo(OpenItem, true), new LinkPersistInfo(SaveItem), new LinkPersistInfo(CloseItem), new LinkPersistInfo(EnterActionItem, true), new LinkPersistInfo(ViewMenu), new LinkPersistInfo(ExportItem2), new LinkPersistInfo(ResetItem) });
            ColumnsMenu.Name = ResourceStrings.DecryptString("", 57679);
            ColumnsMenu.GetItemData += new EventHandler(UpdateButtonStates);
            // 
            // IndexesItem
            // 
            IndexesItem.Caption = ResourceStrings.DecryptString("", 60237);
            IndexesItem.Id = 31;
            IndexesItem.Name = ResourceStrings.DecryptString("", 59904);
            IndexesItem.ItemClick += new ItemClickEventHandler(ApplyBandVisibility);
            // 
            // EntryDescItem
            // 
            EntryDescItem.Caption = ResourceStrings.DecryptString("", 58361);
            EntryDescItem.Id = 56;
            EntryDescItem.Name = ResourceStrings.DecryptString("", 61174);
            EntryDescItem.ItemClick += new ItemClickEventHandler(ApplyEntryDescBandVisibility);
            // 
            // SyncPlayerItem
            // 
            SyncPlayerItem.Caption = ResourceStrings.DecryptString("", 58520);
            SyncPlayerItem.Id = 38;
            SyncPlayerItem.Name = ResourceStrings.DecryptString("", 61976);
            // 
            // StatisticCopyItem
            // 
            StatisticCopyItem.Caption = ResourceStrings.DecryptString("", 61188);
            StatisticCopyItem.Id = 35;
            StatisticCopyItem.Name = ResourceStrings.DecryptString("", 62184);
            StatisticCopyItem.ShortcutKeyDisplayString = ResourceStrings.DecryptString("", 61396);
            StatisticCopyItem.ItemClick += new ItemClickEventHandler(OnSelectItemClick);
            // 
            // ExportItem
            // 
            ExportItem.Caption = ResourceStrings.DecryptString("", 62870);
            ExportItem.Id = 27;
            ExportItem.Name = ResourceStrings.DecryptString("", 62104);
            ExportItem.Tag = true;
            ExportItem.ItemClick += new ItemClickEventHandler(HandleStatMenuClick);
            // 
            // PrintItem
            // 
            PrintItem.Caption = ResourceStrings.DecryptString("", 62704);
            PrintItem.Id = 28;
            PrintItem.Name = ResourceStrings.DecryptString("", 63141);
            PrintItem.Tag = false;
            PrintItem.ItemClick += new ItemClickEventHandler(HandleStatMenuClick);
            // 
            // HideIntermedItem
            // 
            HideIntermedItem.Caption = ResourceStrings.DecryptString("", 61587);
            HideIntermedItem.Id = 52;
            HideIntermedItem.Name = ResourceStrings.DecryptString("", 63648);
            HideIntermedItem.ItemClick += new ItemClickEventHandler(HandleReportMenuClick);
            // 
            // OpenItem
            // 
            OpenItem.Caption = ResourceStrings.DecryptString("", 61224);
            OpenItem.Id = 53;
            OpenItem.Name = ResourceStrings.DecryptString("", 60734);
            OpenItem.ItemClick += new ItemClickEventHandler(EraseSelectedEntries);
            // 
            // SaveItem
            // 
            SaveItem.Caption = ResourceStrings.DecryptString("", 57969);
            SaveItem.Id = 54;
            SaveItem.Name = ResourceStrings.DecryptString("", 62769);
            SaveItem.ItemClick += new ItemClickEventHandler(SplitSelectedFile);
            // 
            // CloseItem
            // 
            CloseItem.Caption = ResourceStrings.DecryptString("", 63742);
            CloseItem.Id = 55;
            CloseItem.Name = ResourceStrings.DecryptString("", 59397);
            CloseItem.ItemClick += new ItemClickEventHandler(SaveSelectedEntries);
            // 
            // EnterActionItem
            // 
            EnterActionItem.Caption = ResourceStrings.DecryptString("", 61348);
            EnterActionItem.Id = 40;
            EnterActionItem.Name = ResourceStrings.DecryptString("", 59700);
            EnterActionItem.ShortcutKeyDisplayString = ResourceStrings.DecryptString("", 63441);
            EnterActionItem.ItemClick += new ItemClickEventHandler(CopySelectedRows);
            // 
            // ViewMenu
            // 
            ViewMenu.Caption = ResourceStrings.DecryptString("", 58525);
            ViewMenu.Id = 42;
            ViewMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(ExportCsvItem), new LinkPersistInfo(CopyItem), new LinkPersistInfo(ExportPdfItem), new LinkPersistInfo(ClearItem), new LinkPersistInfo(GroupItem), new LinkPersistInfo(FirstPageItem), new LinkPersistInfo(HelpItem), new LinkPersistInfo(FindItem), new LinkPersistInfo(PreviewItem) });
            ViewMenu.Name = ResourceStrings.DecryptString("", 59821);
            // 
            // ExportCsvItem
            // 
            ExportCsvItem.Caption = ResourceStrings.DecryptString("", 62018);
            ExportCsvItem.Id = 43;
            ExportCsvItem.Name = ResourceStrings.DecryptString("", 59236);
            // 
            // CopyItem
            // 
            CopyItem.Caption = ResourceStrings.DecryptString("", 59375);
            CopyItem.Id = 44;
            CopyItem.Name = ResourceStrings.DecryptString("", 63142);
            // 
            // ExportPdfItem
            // 
            ExportPdfItem.Caption = ResourceStrings.DecryptString("", 59873);
            ExportPdfItem.Id = 45;
            ExportPdfItem.Name = ResourceStrings.DecryptString("", 60976);
            // 
            // ClearItem
            // 
            ClearItem.Caption = ResourceStrings.DecryptString("", 62573);
            ClearItem.Id = 46;
            ClearItem.Name = ResourceStrings.DecryptString("", 58816);
            // 
            // GroupItem
            // 
            GroupItem.Caption = ResourceStrings.DecryptString("", 62985);
            GroupItem.Id = 47;
            GroupItem.Name = ResourceStrings.DecryptString("", 63731);
            // 
            // FirstPageItem
            // 
            FirstPageItem.Caption = ResourceStrings.DecryptString("", 59756);
            FirstPageItem.Id = 48;
            FirstPageItem.Name = ResourceStrings.DecryptString("", 61667);
            // 
            // HelpItem
            // 
            HelpItem.Caption = ResourceStrings.DecryptString("", 57532);
            HelpItem.Id = 49;
            HelpItem.Name = ResourceStrings.DecryptString("", 62375);
            // 
            // FindItem
            // 
            FindItem.Caption = ResourceStrings.DecryptString("", 62754);
            FindItem.Id = 50;
            FindItem.Name = ResourceStrings.DecryptString("", 59997);
            // 
            // PreviewItem
            // 
            PreviewItem.Caption = ResourceStrings.DecryptString("", 60387);
            PreviewItem.Id = 51;
            PreviewItem.Name = ResourceStrings.DecryptString("", 61356);
            // 
            // ExportItem2
            // 
            ExportItem2.Caption = ResourceStrings.DecryptString("", 59495);
            ExportItem2.Id = 39;
            ExportItem2.Name = ResourceStrings.DecryptString("", 60111);
            // 
            // ResetItem
            // 
            ResetItem.Caption = ResourceStrings.DecryptString("", 57852);
            ResetItem.Id = 60;
            ResetItem.Name = ResourceStrings.DecryptString("", 59303);
            ResetItem.ItemClick += new ItemClickEventHandler(OnBuildParameterGroupsClick);
            // 
            // TopDock
            // 
            TopDock.CausesValidation = false;
            TopDock.Dock = DockStyle.Top;
            TopDock.Location = new Point(0, 0);
            TopDock.Manager = ToolbarManager;
            TopDock.Size = new Size(840, 24);
            // 
            // BottomDock
            // 
            BottomDock.CausesValidation = false;
            BottomDock.Dock = DockStyle.Bottom;
            BottomDock.Location = new Point(0, 320);
            BottomDock.Manager = ToolbarManager;
            BottomDock.Size = new Size(840, 0);
            // 
            // LeftDock
            // 
            LeftDock.CausesValidation = false;
            LeftDock.Dock = DockStyle.Left;
            LeftDock.Location = new Point(0, 24);
            LeftDock.Manager = ToolbarManager;
            LeftDock.Size = new Size(0, 296);
            // 
            // RightDock
            // 
            RightDock.CausesValidation = false;
            RightDock.Dock = DockStyle.Right;
            RightDock.Location = new Point(840, 24);
            RightDock.Manager = ToolbarManager;
            RightDock.Size = new Size(0, 296);
            // 
            // ShowHeaderItem
            // 
            ShowHeaderItem.Caption = ResourceStrings.DecryptString("", 60364);
            ShowHeaderItem.GroupIndex = 1;
            ShowHeaderItem.Id = 25;
            ShowHeaderItem.Name = ResourceStrings.DecryptString("", 63502);
            ShowHeaderItem.ItemClick += new ItemClickEventHandler(ApplyGrouping);
            // 
            // ViewModeItem
            // 
            ViewModeItem.Caption = ResourceStrings.DecryptString("", 58099);
            ViewModeItem.GroupIndex = 1;
            ViewModeItem.Id = 29;
            ViewModeItem.Name = ResourceStrings.DecryptString("", 60078);
            ViewModeItem.ItemClick += new ItemClickEventHandler(ApplyGrouping);
            // 
            // FocusRowItem
            // 
            FocusRowItem.Caption = ResourceStrings.DecryptString("", 62557);
            FocusRowItem.Id = 36;
            FocusRowItem.Name = ResourceStrings.DecryptString("", 60476);
            FocusRowItem.ShortcutKeyDisplayString = ResourceStrings.DecryptString("", 61396);
            FocusRowItem.ItemClick += new ItemClickEventHandler(HandleNavigateClick);
            // 
            // GridSelectAllItem
            // 
            GridSelectAllItem.Caption = ResourceStrings.DecryptString("", 62893);
            GridSelectAllItem.Id = 37;
            GridSelectAllItem.Name = ResourceStrings.DecryptString("", 61732);
            GridSelectAllItem.ShortcutKeyDisplayString = ResourceStrings.DecryptString("", 57859);
            GridSelectAllItem.ItemClick += new ItemClickEventHandler(HandleNavigateClick);
            // 
            // ShowTotalsItem
            // 
            ShowTotalsItem.Caption = ResourceStrings.DecryptString("", 62035);
            ShowTotalsItem.GroupIndex = 1;
            ShowTotalsItem.Id = 57;
            ShowTotalsItem.Name = ResourceStrings.DecryptString("", 60471);
            ShowTotalsItem.ItemClick += new ItemClickEventHandler(OnFixBandClick);
            // 
            // ShowGridLinesItem
            // 
            ShowGridLinesItem.Caption = ResourceStrings.DecryptString("", 62966);
            ShowGridLinesItem.GroupIndex = 1;
            ShowGridLinesItem.Id = 58;
            ShowGridLinesItem.Name = ResourceStrings.DecryptString("", 60516);
            ShowGridLinesItem.ItemClick += new ItemClickEventHandler(OnFixBandClick);
            // 
            // ShowFooterItem
            // 
            ShowFooterItem.Caption = ResourceStrings.DecryptString("", 60659);
            ShowFooterItem.GroupIndex = 1;
            ShowFooterItem.Id = 59;
            ShowFooterItem.Name = ResourceStrings.DecryptString("", 60819);
            ShowFooterItem.ItemClick += new ItemClickEventHandler(OnFixBandClick);
            // 
            // GridControl
            // 
            GridControl.Dock = DockStyle.Fill;
            GridControl.Location = new Point(0, 0);
            GridControl.MainView = bandedView;
            GridControl.Name = ResourceStrings.DecryptString("", 60978);
            GridControl.Size = new Size(430, 206);
            GridControl.TabIndex = 0;
            GridControl.ToolTipController = HintController;
            GridControl.ViewCollection.AddRange(new BaseView[] { bandedView });
            GridControl.DoubleClick += new EventHandler(OnSelectionRequested);
            GridControl.KeyDown += new KeyEventHandler(HandleGridKeyDown2);
            GridControl.MouseUp += new MouseEventHandler(ShowBandedContextMenu);
            // 
            // bandedView
            // 
            bandedView.Bands.AddRange(new GridBand[] { EntriesBand, TripBand, FileBand, PositionBand });
            bandedView.BorderStyle = BorderStyles.NoBorder;
            bandedView.Columns.AddRange(new BandedGridColumn[] { TripColumn, FileColumn, PositionColumn, EntryDescColumn });
            bandedView.FocusRectStyle = DrawFocusRectStyle.None;
            bandedView.GridControl = GridControl;
            bandedView.Images = Icons;
            bandedView.Name = ResourceStrings.DecryptString("", 59874);
            bandedView.OptionsBehavior.Editable = false;
            bandedView.OptionsBehavior.FocusLeaveOnTab = true;
            bandedView.OptionsCustomization.AllowColumnMoving = false;
            bandedView.OptionsCustomization.AllowFilter = false;
            bandedView.OptionsCustomization.AllowGroup = false;
            bandedView.OptionsCustomization.AllowQuickHideColumns = false;
            bandedView.OptionsCustomization.AllowSort = false;
            bandedView.OptionsMenu.EnableColumnMenu = false;
            bandedView.OptionsMenu.EnableFooterMenu = false;
            bandedView.OptionsMenu.EnableGroupPanelMenu = false;
            bandedView.OptionsMenu.ShowAutoFilterRowItem = false;
            bandedView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            bandedView.OptionsMenu.ShowGroupSortSummaryItems = false;
            bandedView.OptionsNavigation.UseTabKey = false;
            bandedView.OptionsPrint.PrintHeader = false;
            bandedView.OptionsSelection.EnableAppearanceFocusedCell = false;
            bandedView.OptionsSelection.MultiSelect = true;
            bandedView.OptionsView.AllowHtmlDrawHeaders = true;
            bandedView.OptionsView.ColumnAutoWidth = false;
            bandedView.OptionsView.ShowColumnHeaders = false;
            bandedView.OptionsView.ShowGroupPanel = false;
            bandedView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            bandedView.OptionsView.ShowIndicator = false;
            bandedView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            bandedView.BandWidthChanged += new BandEventHandler(OnBandLayoutChanged);
            bandedView.CustomDrawCell += new RowCellCustomDrawEventHandler(OnCellCustomDraw);
            // 
            // EntriesBand
            // 
            EntriesBand.AppearanceHeader.Options.UseTextOptions = true;
            EntriesBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            EntriesBand.Caption = ResourceStrings.DecryptString("", 57738);
            EntriesBand.Columns.Add(TripColumn);
            EntriesBand.Name = ResourceStrings.DecryptString("", 62361);
            EntriesBand.Tag = ResourceStrings.DecryptString("", 62361);
            EntriesBand.Visible = false;
            EntriesBand.VisibleIndex = -1;
            EntriesBand.Width = 80;
            // 
            // TripColumn
            // 
            TripColumn.AppearanceCell.Options.UseTextOptions = true;
            TripColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            TripColumn.AppearanceHeader.Options.UseTextOptions = true;
            TripColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            TripColumn.Caption = ResourceStrings.DecryptString("", 57738);
            TripColumn.FieldName = ResourceStrings.DecryptString("", 57738);
            TripColumn.Name = ResourceStrings.DecryptString("", 61358);
            TripColumn.Visible = true;
            TripColumn.Width = 80;
            // 
            // TripBand
            // 
            TripBand.AppearanceHeader.Options.UseTextOptions = true;
            TripBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            TripBand.Caption = ResourceStrings.DecryptString("", 62549);
            TripBand.Columns.Add(FileColumn);
            TripBand.Name = ResourceStrings.DecryptString("", 58408);
            TripBand.Tag = ResourceStrings.DecryptString("", 58408);
            TripBand.Visible = false;
            TripBand.VisibleIndex = -1;
            TripBand.Width = 40;
            // 
            // FileColumn
            // 
            FileColumn.AppearanceCell.Options.UseTextOptions = true;
            FileColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            FileColumn.AppearanceHeader.Options.UseTextOptions = true;
            FileColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            FileColumn.Caption = ResourceStrings.DecryptString("", 62549);
            FileColumn.FieldName = ResourceStrings.DecryptString("", 62549);
            FileColumn.Name = ResourceStrings.DecryptString("", 60492);
            FileColumn.Visible = true;
            FileColumn.Width = 40;
            // 
            // FileBand
            // 
            FileBand.AppearanceHeader.Options.UseTextOptions = true;
            FileBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            FileBand.Caption = ResourceStrings.DecryptString("", 59599);
            FileBand.Columns.Add(PositionColumn);
            FileBand.Name = ResourceStrings.DecryptString("", 62942);
            FileBand.Tag = ResourceStrings.DecryptString("", 62942);
            FileBand.Visible = false;
            FileBand.VisibleIndex = -1;
            FileBand.Width = 80;
            // 
            // PositionColumn
            // 
            PositionColumn.AppearanceCell.Options.UseTextOptions = true;
            PositionColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            PositionColumn.AppearanceHeader.Options.UseTextOptions = true;
            PositionColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            PositionColumn.Caption = ResourceStrings.DecryptString("", 59599);
            PositionColumn.FieldName = ResourceStrings.DecryptString("", 59599);
            PositionColumn.Name = ResourceStrings.DecryptString("", 60339);
            PositionColumn.Visible = true;
            PositionColumn.Width = 80;
            // 
            // PositionBand
            // 
            PositionBand.AppearanceHeader.Options.UseTextOptions = true;
            PositionBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            PositionBand.Caption = ResourceStrings.DecryptString("", 58361);
            PositionBand.Columns.Add(EntryDescColumn);
            PositionBand.Name = ResourceStrings.DecryptString("", 62785);
            PositionBand.Tag = ResourceStrings.DecryptString("", 62785);
            PositionBand.Visible = false;
            PositionBand.VisibleIndex = -1;
            PositionBand.Width = 480;
            // 
            // EntryDescColumn
            // 
            EntryDescColumn.AppearanceHeader.Options.UseTextOptions = true;
            EntryDescColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            EntryDescColumn.Caption = ResourceStrings.DecryptString("", 58361);
            EntryDescColumn.FieldName = ResourceStrings.DecryptString("", 60386);
            EntryDescColumn.Name = ResourceStrings.DecryptString("", 63676);
            EntryDescColumn.Visible = true;
            EntryDescColumn.Width = 480;
            // 
            // Icons
            // 
            Icons.ImageSize = new Size(12, 11);
            Icons.ImageStream = (ImageCollectionStreamer)resources.GetObject(ResourceStrings.DecryptString("", 58710));
            Icons.InsertImage(ZennoDor.UI.Properties.Resources.EntryMarkImage, ResourceStrings.DecryptString("", 59709), typeof(ZennoDor.UI.Properties.Resources), 0);
            Icons.Images.SetKeyName(0, ResourceStrings.DecryptString("", 59709));
            // 
            // HintController
            // 
            HintController.AutoPopDelay = 10000;
            HintController.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(ShowCellToolTip);
            // 
            // ParamsGrid
            // 
            ParamsGrid.Dock = DockStyle.Fill;
            ParamsGrid.Location = new Point(0, 0);
            ParamsGrid.MainView = EntriesView;
            ParamsGrid.Name = ResourceStrings.DecryptString("", 61891);
            ParamsGrid.Size = new Size(430, 80);
            ParamsGrid.TabIndex = 0;
            ParamsGrid.ViewCollection.AddRange(new BaseView[] { EntriesView });
            // 
            // EntriesView
            // 
            EntriesView.BorderStyle = BorderStyles.NoBorder;
            EntriesView.FocusRectStyle = DrawFocusRectStyle.None;
            EntriesView.GridControl = ParamsGrid;
            EntriesView.Images = Icons;
            EntriesView.Name = ResourceStrings.DecryptString("", 61532);
            EntriesView.OptionsBehavior.Editable = false;
            EntriesView.OptionsBehavior.FocusLeaveOnTab = true;
            EntriesView.OptionsCustomization.AllowColumnMoving = false;
            EntriesView.OptionsCustomization.AllowFilter = false;
            EntriesView.OptionsCustomization.AllowGroup = false;
            EntriesView.OptionsCustomization.AllowQuickHideColumns = false;
            EntriesView.OptionsCustomization.AllowSort = false;
            EntriesView.OptionsMenu.EnableColumnMenu = false;
            EntriesView.OptionsMenu.EnableFooterMenu = false;
            EntriesView.OptionsMenu.EnableGroupPanelMenu = false;
            EntriesView.OptionsMenu.ShowAutoFilterRowItem = false;
            EntriesView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            EntriesView.OptionsMenu.ShowGroupSortSummaryItems = false;
            EntriesView.OptionsNavigation.UseTabKey = false;
            EntriesView.OptionsSelection.EnableAppearanceFocusedCell = false;
            EntriesView.OptionsSelection.MultiSelect = true;
            EntriesView.OptionsView.ColumnAutoWidth = false;
            EntriesView.OptionsView.ShowColumnHeaders = false;
            EntriesView.OptionsView.ShowGroupPanel = false;
            EntriesView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            EntriesView.OptionsView.ShowIndicator = false;
            EntriesView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            EntriesView.OptionsView.ShowViewCaption = true;
            EntriesView.ViewCaption = ResourceStrings.DecryptString("", 57867);
            EntriesView.BandWidthChanged += new BandEventHandler(OnBandLayoutChanged);
            EntriesView.CustomDrawCell += new RowCellCustomDrawEventHandler(OnCellCustomDrawWithImages);
            // 
            // EntriesGrid
            // 
            EntriesGrid.Dock = DockStyle.Fill;
            EntriesGrid.Location = new Point(4, 4);
            EntriesGrid.MainView = DetailsView;
            EntriesGrid.MenuManager = ToolbarManager;
            EntriesGrid.Name = ResourceStrings.DecryptString("", 62088);
            EntriesGrid.Size = new Size(390, 263);
            EntriesGrid.TabIndex = 0;
            EntriesGrid.ViewCollection.AddRange(new BaseView[] { DetailsView });
            EntriesGrid.MouseUp += new MouseEventHandler(ShowCellContextMenu);
            // 
            // DetailsView
            // 
            DetailsView.Columns.AddRange(new GridColumn[] { ColumnEntry, ColumnSource, TotalColumn, ColumnTime, HiddenColumn, ColumnStatus });
            DetailsView.FocusRectStyle = DrawFocusRectStyle.None;
            DetailsView.GridControl = EntriesGrid;
            DetailsView.GroupFormat = ResourceStrings.DecryptString("", 59166);
            DetailsView.Name = ResourceStrings.DecryptString("", 61743);
            DetailsView.OptionsBehavior.AutoExpandAllGroups = true;
            DetailsView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;
            DetailsView.OptionsBehavior.FocusLeaveOnTab = true;
            DetailsView.OptionsCustomization.AllowColumnMoving = false;
            DetailsView.OptionsCustomization.AllowFilter = false;
            DetailsView.OptionsCustomization.AllowGroup = false;
            DetailsView.OptionsCustomization.AllowQuickHideColumns = false;
            DetailsView.OptionsMenu.EnableColumnMenu = false;
            DetailsView.OptionsMenu.EnableFooterMenu = false;
            DetailsView.OptionsMenu.EnableGroupPanelMenu = false;
            DetailsView.OptionsMenu.ShowAutoFilterRowItem = false;
            DetailsView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            DetailsView.OptionsMenu.ShowGroupSortSummaryItems = false;
            DetailsView.OptionsNavigation.UseTabKey = false;
            DetailsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            DetailsView.OptionsView.ShowFooter = true;
            DetailsView.OptionsView.ShowGroupPanel = false;
            DetailsView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            DetailsView.OptionsView.ShowIndicator = false;
            DetailsView.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            DetailsView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(TotalColumn, ColumnSortOrder.Ascending), new GridColumnSortInfo(ColumnEntry, ColumnSortOrder.Ascending), new GridColumnSortInfo(ColumnSource, ColumnSortOrder.Ascending) });
            DetailsView.CellValueChanging += new CellValueChangedEventHandler(HandleCellValueChanged);
            // 
            // ColumnEntry
            // 
            ColumnEntry.Caption = ResourceStrings.DecryptString("", 60364);
            ColumnEntry.FieldName = ResourceStrings.DecryptString("", 62391);
            ColumnEntry.Name = ResourceStrings.DecryptString("", 63674);
            ColumnEntry.OptionsColumn.AllowEdit = false;
            ColumnEntry.Width = 58;
            // 
            // ColumnSource
            // 
            ColumnSource.Caption = ResourceStrings.DecryptString("", 58099);
            ColumnSource.FieldName = ResourceStrings.DecryptString("", 60708);
            ColumnSource.Name = ResourceStrings.DecryptString("", 62737);
            ColumnSource.OptionsColumn.AllowEdit = false;
            ColumnSource.Width = 58;
            // 
            // TotalColumn
            // 
            TotalColumn.AppearanceHeader.Options.UseTextOptions = true;
            TotalColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            TotalColumn.Caption = ResourceStrings.DecryptString("", 60442);
            TotalColumn.FieldName = ResourceStrings.DecryptString("", 63696);
            TotalColumn.Name = ResourceStrings.DecryptString("", 61410);
            TotalColumn.OptionsColumn.AllowEdit = false;
            TotalColumn.OptionsColumn.AllowSize = false;
            TotalColumn.Visible = true;
            TotalColumn.VisibleIndex = 0;
            TotalColumn.Width = 199;
            // 
            // ColumnTime
            // 
            ColumnTime.AppearanceHeader.Options.UseTextOptions = true;
            ColumnTime.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            ColumnTime.Caption = ResourceStrings.DecryptString("", 63085);
            ColumnTime.DisplayFormat.FormatString = ResourceStrings.DecryptString("", 60727);
            ColumnTime.DisplayFormat.FormatType = FormatType.Numeric;
            ColumnTime.FieldName = ResourceStrings.DecryptString("", 62242);
            ColumnTime.Name = ResourceStrings.DecryptString("", 57490);
            ColumnTime.OptionsColumn.AllowEdit = false;
            ColumnTime.OptionsColumn.AllowSize = false;
            ColumnTime.OptionsColumn.FixedWidth = true;
            ColumnTime.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem(SummaryItemType.Sum, ResourceStrings.DecryptString("", 62242), ResourceStrings.DecryptString("", 58626)) });
            ColumnTime.Visible = true;
            ColumnTime.VisibleIndex = 1;
            ColumnTime.Width = 60;
            // 
            // HiddenColumn
            // 
            HiddenColumn.AppearanceHeader.Options.UseTextOptions = true;
            HiddenColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            HiddenColumn.Caption = ResourceStrings.DecryptString("", 60626);
            HiddenColumn.DisplayFormat.FormatString = ResourceStrings.DecryptString("", 60727);
            HiddenColumn.DisplayFormat.FormatType = FormatType.Numeric;
            HiddenColumn.FieldName = ResourceStrings.DecryptString("", 59745);
            HiddenColumn.Name = ResourceStrings.DecryptString("", 60812);
            HiddenColumn.OptionsColumn.AllowEdit = false;
            HiddenColumn.OptionsColumn.AllowSize = false;
            HiddenColumn.OptionsColumn.FixedWidth = true;
            HiddenColumn.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem(SummaryItemType.Sum, ResourceStrings.DecryptString("", 59745), ResourceStrings.DecryptString("", 58626)) });
            HiddenColumn.ToolTip = ResourceStrings.DecryptString("", 57715);
            HiddenColumn.Visible = true;
            HiddenColumn.VisibleIndex = 2;
            HiddenColumn.Width = 60;
            // 
            // ColumnStatus
            // 
            ColumnStatus.AppearanceHeader.Options.UseTextOptions = true;
            ColumnStatus.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            ColumnStatus.Caption = ResourceStrings.DecryptString("", 58418);
            ColumnStatus.FieldName = ResourceStrings.DecryptString("", 57951);
            ColumnStatus.Name = ResourceStrings.DecryptString("", 59807);
            ColumnStatus.OptionsColumn.AllowSize = false;
            ColumnStatus.OptionsColumn.FixedWidth = true;
            ColumnStatus.Visible = true;
            ColumnStatus.VisibleIndex = 3;
            ColumnStatus.Width = 50;
            // 
            // MainSplitter
            // 
            MainSplitter.Dock = DockStyle.Fill;
            MainSplitter.FixedPanel = SplitFixedPanel.Panel2;
            MainSplitter.Location = new Point(0, 24);
            MainSplitter.Name = ResourceStrings.DecryptString("", 61679);
            MainSplitter.Panel1.Controls.Add(ParamsSplitter);
            MainSplitter.Panel2.Controls.Add(StatisticTabs);
            MainSplitter.Size = new Size(840, 296);
            MainSplitter.SplitterPosition = 400;
            MainSplitter.TabIndex = 0;
            MainSplitter.SplitterPositionChanged += new EventHandler(SaveStatisticWidth);
            MainSplitter.Resize += new EventHandler(UnhookSplitter);
            // 
            // ParamsSplitter
            // 
            ParamsSplitter.Dock = DockStyle.Fill;
            ParamsSplitter.FixedPanel = SplitFixedPanel.Panel2;
            ParamsSplitter.Horizontal = false;
            ParamsSplitter.Location = new Point(0, 0);
            ParamsSplitter.Name = ResourceStrings.DecryptString("", 61955);
            ParamsSplitter.Panel1.Controls.Add(GridControl);
            ParamsSplitter.Panel2.Controls.Add(ParamsGrid);
            ParamsSplitter.Size = new Size(430, 296);
            ParamsSplitter.SplitterPosition = 80;
            ParamsSplitter.TabIndex = 2;
            ParamsSplitter.SplitterPositionChanged += new EventHandler(SaveTotalHeight);
            ParamsSplitter.Resize += new EventHandler(OnParamsSplitterResize);
            // 
            // StatisticTabs
            // 
            StatisticTabs.Dock = DockStyle.Fill;
            StatisticTabs.Location = new Point(0, 0);
            StatisticTabs.Name = ResourceStrings.DecryptString("", 57802);
            StatisticTabs.SelectedTabPage = EntriesTab;
            StatisticTabs.Size = new Size(400, 296);
            StatisticTabs.TabIndex = 1;
            StatisticTabs.TabPages.AddRange(new XtraTabPage[] { EntriesTab, StatisticsTab, ParamsTab });
            // 
            // EntriesTab
            // 
            EntriesTab.Controls.Add(EntriesGrid);
            EntriesTab.Name = ResourceStrings.DecryptString("", 58145);
            EntriesTab.Padding = new Padding(4);
            EntriesTab.Size = new Size(398, 271);
            EntriesTab.Text = ResourceStrings.DecryptString("", 59202);
            // 
            // StatisticsTab
            // 
            StatisticsTab.Controls.Add(fileGrid);
            StatisticsTab.Name = ResourceStrings.DecryptString("", 58972);
            StatisticsTab.Padding = new Padding(4);
            StatisticsTab.Size = new Size(398, 271);
            StatisticsTab.Text = ResourceStrings.DecryptString("", 58512);
            // 
            // fileGrid
            // 
            fileGrid.Dock = DockStyle.Fill;
            fileGrid.Location = new Point(4, 4);
            fileGrid.MainView = AdvancedGrid;
            fileGrid.MenuManager = ToolbarManager;
            fileGrid.Name = ResourceStrings.DecryptString("", 60452);
            fileGrid.Size = new Size(390, 256);
            fileGrid.TabIndex = 1;
            fileGrid.ViewCollection.AddRange(new BaseView[] { AdvancedGrid });
            fileGrid.DoubleClick += new EventHandler(HandleGridClickWithModifiers);
            fileGrid.KeyDown += new KeyEventHandler(HandleGridKeyDown);
            fileGrid.MouseUp += new MouseEventHandler(ShowRowContextMenu);
            // 
            // AdvancedGrid
            // 
            AdvancedGrid.Bands.AddRange(new GridBand[] { StatisticBand, StatisticTimeBand, StatisticSummaryBand, StatisticDetailBand, StatisticFooterBand });
            AdvancedGrid.Columns.AddRange(new BandedGridColumn[] { StatDateColumn, StatCountColumn, StatisticNoteColumn, StatMinColumn, StatMaxColumn, StatAvgColumn, StatSumColumn, StatTimeColumn });
            AdvancedGrid.FocusRectStyle = DrawFocusRectStyle.None;
            AdvancedGrid.GridControl = fileGrid;
            AdvancedGrid.GroupFormat = ResourceStrings.DecryptString("", 59166);
            AdvancedGrid.Name = ResourceStrings.DecryptString("", 58165);
            AdvancedGrid.OptionsBehavior.Editable = false;
            AdvancedGrid.OptionsBehavior.FocusLeaveOnTab = true;
            AdvancedGrid.OptionsCustomization.AllowColumnMoving = false;
            AdvancedGrid.OptionsCustomization.AllowFilter = false;
            AdvancedGrid.OptionsCustomization.AllowGroup = false;
            AdvancedGrid.OptionsCustomization.AllowQuickHideColumns = false;
            AdvancedGrid.OptionsMenu.EnableColumnMenu = false;
            AdvancedGrid.OptionsMenu.EnableFooterMenu = false;
            AdvancedGrid.OptionsMenu.EnableGroupPanelMenu = false;
            AdvancedGrid.OptionsMenu.ShowAutoFilterRowItem = false;
            AdvancedGrid.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            AdvancedGrid.OptionsMenu.ShowGroupSortSummaryItems = false;
            AdvancedGrid.OptionsNavigation.UseAdvVertNavigation = false;
            AdvancedGrid.OptionsNavigation.UseTabKey = false;
            AdvancedGrid.OptionsSelection.EnableAppearanceFocusedCell = false;
            AdvancedGrid.OptionsSelection.MultiSelect = true;
            AdvancedGrid.OptionsView.ColumnAutoWidth = true;
            AdvancedGrid.OptionsView.ShowColumnHeaders = false;
            AdvancedGrid.OptionsView.ShowFooter = true;
            AdvancedGrid.OptionsView.ShowGroupPanel = false;
            AdvancedGrid.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            AdvancedGrid.OptionsView.ShowIndicator = false;
            AdvancedGrid.OptionsView.ShowVerticalLines = DefaultBoolean.True;
            AdvancedGrid.CustomDrawCell += new RowCellCustomDrawEventHandler(DrawRowSeparator);
            AdvancedGrid.CustomSummaryCalculate += new CustomSummaryEventHandler(CalculateDateSummary);
            // 
            // StatisticBand
            // 
            StatisticBand.AppearanceHeader.Options.UseTextOptions = true;
            StatisticBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            StatisticBand.Caption = ResourceStrings.DecryptString("", 61673);
            StatisticBand.Columns.Add(StatDateColumn);
            StatisticBand.Name = ResourceStrings.DecryptString("", 59559);
            StatisticBand.OptionsBand.AllowSize = false;
            StatisticBand.OptionsBand.FixedWidth = true;
            StatisticBand.VisibleIndex = 0;
            StatisticBand.Width = 40;
            // 
            // StatDateColumn
            // 
            StatDateColumn.AppearanceHeader.Options.UseTextOptions = true;
            StatDateColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            StatDateColumn.DisplayFormat.FormatString = ResourceStrings.DecryptString("", 63307);
            StatDateColumn.DisplayFormat.FormatType = FormatType.Numeric;
            StatDateColumn.FieldName = ResourceStrings.DecryptString("", 62300);
            StatDateColumn.Name = ResourceStrings.DecryptString("", 57970);
            StatDateColumn.OptionsColumn.AllowSize = false;
            StatDateColumn.OptionsColumn.FixedWidth = true;
            StatDateColumn.RowCount = 2;
            StatDateColumn.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem(SummaryItemType.Count, ResourceStrings.DecryptString("", 62300), ResourceStrings.DecryptString("", 58626)) });
            StatDateColumn.Visible = true;
            StatDateColumn.Width = 40;
            // 
            // StatisticTimeBand
            // 
            StatisticTimeBand.AppearanceHeader.Options.UseTextOptions = true;
            StatisticTimeBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            StatisticTimeBand.Caption = ResourceStrings.DecryptString("", 63127);
            StatisticTimeBand.Columns.Add(StatCountColumn);
            StatisticTimeBand.Columns.Add(StatisticNoteColumn);
            StatisticTimeBand.Name = ResourceStrings.DecryptString("", 58335);
            StatisticTimeBand.OptionsBand.AllowSize = false;
            StatisticTimeBand.VisibleIndex = 1;
            StatisticTimeBand.Width = 88;
            // 
            // StatCountColumn
            // 
            StatCountColumn.AppearanceHeader.Options.UseTextOptions = true;
            StatCountColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            StatCountColumn.FieldName = ResourceStrings.DecryptString("", 63271);
            StatCountColumn.Name = ResourceStrings.DecryptString("", 57921);
            StatCountColumn.Visible = true;
            StatCountColumn.Width = 88;
            // 
            // StatisticNoteColumn
            // 
            StatisticNoteColumn.AppearanceCell.Font = new Font(ResourceStrings.DecryptString("", 60928), 8.25F, FontStyle.Italic, GraphicsUnit.Point);
            StatisticNoteColumn.AppearanceCell.ForeColor = SystemColors.GrayText;
            StatisticNoteColumn.AppearanceCell.Options.UseFont = true;
            StatisticNoteColumn.AppearanceCell.Options.UseForeColor = true;
            StatisticNoteColumn.AppearanceHeader.Options.UseTextOptions = true;
            StatisticNoteColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            StatisticNoteColumn.FieldName = ResourceStrings.DecryptString("", 63185);
            StatisticNoteColumn.Name = ResourceStrings.DecryptString("", 63192);
            StatisticNoteColumn.RowIndex = 1;
            StatisticNoteColumn.Visible = true;
            StatisticNoteColumn.Width = 88;
            // 
            // StatisticSummaryBand
            // 
            StatisticSummaryBand.AppearanceHeader.Options.UseTextOptions = true;
            StatisticSummaryBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            StatisticSummaryBand.Caption = ResourceStrings.DecryptString("", 60825);
            StatisticSummaryBand.Columns.Add(StatMinColumn);
            StatisticSummaryBand.Name = ResourceStrings.DecryptString("", 62867);
            StatisticSummaryBand.OptionsBand.AllowSize = false;
            StatisticSummaryBand.OptionsBand.FixedWidth = true;
            StatisticSummaryBand.ToolTip = ResourceStrings.DecryptString("", 58506);
            StatisticSummaryBand.VisibleIndex = 2;
            StatisticSummaryBand.Width = 60;
            // 
            // StatMinColumn
            // 
            StatMinColumn.AppearanceHeader.Options.UseTextOptions = true;
            StatMinColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            StatMinColumn.DisplayFormat.FormatString = ResourceStrings.DecryptString("", 60727);
            StatMinColumn.DisplayFormat.FormatType = FormatType.Numeric;
            StatMinColumn.FieldName = ResourceStrings.DecryptString("", 58226);
            StatMinColumn.Name = ResourceStrings.DecryptString("", 61517);
            StatMinColumn.OptionsColumn.FixedWidth = true;
            StatMinColumn.RowCount = 2;
            StatMinColumn.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem(SummaryItemType.Sum, ResourceStrings.DecryptString("", 58226), ResourceStrings.DecryptString("", 58626)) });
            StatMinColumn.Visible = true;
            StatMinColumn.Width = 60;
            // 
            // StatisticDetailBand
            // 
            StatisticDetailBand.AppearanceHeader.Options.UseTextOptions = true;
            StatisticDetailBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            StatisticDetailBand.Caption = ResourceStrings.DecryptString("", 60485);
            StatisticDetailBand.Columns.Add(StatMaxColumn);
            StatisticDetailBand.Columns.Add(StatAvgColumn);
            StatisticDetailBand.Name = ResourceStrings.DecryptString("", 63203);
            StatisticDetailBand.OptionsBand.AllowSize = false;
            StatisticDetailBand.OptionsBand.FixedWidth = true;
            StatisticDetailBand.ToolTip = ResourceStrings.DecryptString("", 58060);
            StatisticDetailBand.VisibleIndex = 3;
            StatisticDetailBand.Width = 60;
            // 
            // StatMaxColumn
            // 
            StatMaxColumn.AppearanceHeader.Options.UseTextOptions = true;
            StatMaxColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            StatMaxColumn.DisplayFormat.FormatString = ResourceStrings.DecryptString("", 60727);
            StatMaxColumn.DisplayFormat.FormatType = FormatType.Numeric;
            StatMaxColumn.FieldName = ResourceStrings.DecryptString("", 59334);
            StatMaxColumn.Name = ResourceStrings.DecryptString("", 61348);
            StatMaxColumn.OptionsColumn.FixedWidth = true;
            StatMaxColumn.Visible = true;
            StatMaxColumn.Width = 60;
            // 
            // StatAvgColumn
            // 
            StatAvgColumn.AppearanceHeader.Options.UseTextOptions = true;
            StatAvgColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            StatAvgColumn.DisplayFormat.FormatString = ResourceStrings.DecryptString("", 60727);
            StatAvgColumn.DisplayFormat.FormatType = FormatType.Numeric;
            StatAvgColumn.FieldName = ResourceStrings.DecryptString("", 58163);
            StatAvgColumn.Name = ResourceStrings.DecryptString("", 60021);
            StatAvgColumn.OptionsColumn.FixedWidth = true;
            StatAvgColumn.RowIndex = 1;
            StatAvgColumn.Visible = true;
            StatAvgColumn.Width = 60;
            // 
            // StatisticFooterBand
            // 
            StatisticFooterBand.AppearanceHeader.Options.UseTextOptions = true;
            StatisticFooterBand.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            StatisticFooterBand.Caption = ResourceStrings.DecryptString("", 60500);
            StatisticFooterBand.Columns.Add(StatSumColumn);
            StatisticFooterBand.Columns.Add(StatTimeColumn);
            StatisticFooterBand.Name = ResourceStrings.DecryptString("", 62033);
            StatisticFooterBand.OptionsBand.AllowSize = false;
            StatisticFooterBand.OptionsBand.FixedWidth = true;
            StatisticFooterBand.ToolTip = ResourceStrings.DecryptString("", 61656);
            StatisticFooterBand.VisibleIndex = 4;
            StatisticFooterBand.Width = 120;
            // 
            // StatSumColumn
            // 
            StatSumColumn.AppearanceCell.Options.UseTextOptions = true;
            StatSumColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            StatSumColumn.AppearanceHeader.Options.UseTextOptions = true;
            StatSumColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            StatSumColumn.DisplayFormat.FormatString = ResourceStrings.DecryptString("", 61117);
            StatSumColumn.DisplayFormat.FormatType = FormatType.DateTime;
            StatSumColumn.FieldName = ResourceStrings.DecryptString("", 61159);
            StatSumColumn.Name = ResourceStrings.DecryptString("", 60501);
            StatSumColumn.OptionsColumn.AllowSize = false;
            StatSumColumn.OptionsColumn.FixedWidth = true;
            StatSumColumn.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem(SummaryItemType.Custom, ResourceStrings.DecryptString("", 61159), ResourceStrings.DecryptString("", 62776)) });
            StatSumColumn.Visible = true;
            StatSumColumn.Width = 120;
            // 
            // StatTimeColumn
            // 
            StatTimeColumn.AppearanceCell.Options.UseTextOptions = true;
            StatTimeColumn.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            StatTimeColumn.AppearanceHeader.Options.UseTextOptions = true;
            StatTimeColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            StatTimeColumn.DisplayFormat.FormatString = ResourceStrings.DecryptString("", 61117);
            StatTimeColumn.DisplayFormat.FormatType = FormatType.DateTime;
            StatTimeColumn.FieldName = ResourceStrings.DecryptString("", 63704);
            StatTimeColumn.Name = ResourceStrings.DecryptString("", 62362);
            StatTimeColumn.OptionsColumn.AllowSize = false;
            StatTimeColumn.OptionsColumn.FixedWidth = true;
            StatTimeColumn.RowIndex = 1;
            StatTimeColumn.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem(SummaryItemType.Custom, ResourceStrings.DecryptString("", 63704), ResourceStrings.DecryptString("", 62776)) });
            StatTimeColumn.Visible = true;
            StatTimeColumn.Width = 120;
            // 
            // ParamsTab
            // 
            ParamsTab.Name = ResourceStrings.DecryptString("", 61167);
            ParamsTab.Padding = new Padding(4);
            ParamsTab.Size = new Size(398, 271);
            ParamsTab.Text = ResourceStrings.DecryptString("", 60968);
            // 
            // ColumnsPopup
            // 
            ColumnsPopup.Manager = ToolbarManager;
            ColumnsPopup.Name = ResourceStrings.DecryptString("", 57465);
            ColumnsPopup.Popup += new EventHandler(UpdateButtonStates);
            // 
            // CellContextMenu
            // 
            CellContextMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(ShowHeaderItem), new LinkPersistInfo(ViewModeItem), new LinkPersistInfo(ExportItem, true), new LinkPersistInfo(PrintItem), new LinkPersistInfo(HideIntermedItem), new LinkPersistInfo(ResetItem, true) });
            CellContextMenu.Manager = ToolbarManager;
            CellContextMenu.Name = ResourceStrings.DecryptString("", 58905);
            CellContextMenu.Popup += new EventHandler(UpdateStatButtons);
            // 
            // GridPopup
            // 
            GridPopup.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(FocusRowItem), new LinkPersistInfo(GridSelectAllItem) });
            GridPopup.Manager = ToolbarManager;
            GridPopup.Name = ResourceStrings.DecryptString("", 63046);
            GridPopup.Popup += new EventHandler(UpdateRowButtons);
            // 
            // WaitPanel
            // 
            WaitPanel.Anchor = AnchorStyles.None;
            WaitPanel.Appearance.BackColor = Color.Transparent;
            WaitPanel.Appearance.Options.UseBackColor = true;
            WaitPanel.AppearanceCaption.Font = new Font(ResourceStrings.DecryptString("", 62310), 12F, FontStyle.Regular, GraphicsUnit.Point);
            WaitPanel.AppearanceCaption.Options.UseFont = true;
            WaitPanel.AppearanceDescription.Font = new Font(ResourceStrings.DecryptString("", 62310), 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            WaitPanel.AppearanceDescription.Options.UseFont = true;
            WaitPanel.BorderStyle = BorderStyles.Simple;
            WaitPanel.Caption = "";
            WaitPanel.Description = ResourceStrings.DecryptString("", 59467);
            WaitPanel.ImageHorzOffset = 20;
            WaitPanel.Location = new Point(320, 141);
            WaitPanel.Name = ResourceStrings.DecryptString("", 62462);
            WaitPanel.ShowCaption = false;
            WaitPanel.Size = new Size(200, 39);
            WaitPanel.TabIndex = 10;
            WaitPanel.Visible = false;
            // 
            // ColumnsMenu2
            // 
            ColumnsMenu2.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(ShowTotalsItem), new LinkPersistInfo(ShowGridLinesItem), new LinkPersistInfo(ShowFooterItem) });
            ColumnsMenu2.Manager = ToolbarManager;
            ColumnsMenu2.Name = ResourceStrings.DecryptString("", 57997);
            // 
            // DataViewerPanel
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(WaitPanel);
            Controls.Add(MainSplitter);
            Controls.Add(LeftDock);
            Controls.Add(RightDock);
            Controls.Add(BottomDock);
            Controls.Add(TopDock);
            Name = ResourceStrings.DecryptString("", 58057);
            ShowHideShortcutKeys = Keys.Control | Keys.Shift | Keys.R;
            Size = new Size(840, 320);
            Text = ResourceStrings.DecryptString("", 60676);
            SetControlSettings += new ControlSettingsEventHandler(CollectSettings);
            GetControlSettings += new ControlSettingsEventHandler(ApplySettings);
            Load += new EventHandler(HandleLoad);
            ((ISupportInitialize)bs).EndInit();
            ((ISupportInitialize)ToolbarManager).EndInit();
            ((ISupportInitialize)SourceLookUp).EndInit();
            ((ISupportInitialize)SourceTypeLookUp).EndInit();
            ((ISupportInitialize)ColumnLookUp).EndInit();
            ((ISupportInitialize)ProgressEditor).EndInit();
            ((ISupportInitialize)GridControl).EndInit();
            ((ISupportInitialize)bandedView).EndInit();
            ((ISupportInitialize)Icons).EndInit();
            ((ISupportInitialize)ParamsGrid).EndInit();
            ((ISupportInitialize)EntriesView).EndInit();
            ((ISupportInitialize)EntriesGrid).EndInit();
            ((ISupportInitialize)DetailsView).EndInit();
            ((ISupportInitialize)MainSplitter.Panel1).EndInit();
            MainSplitter.Panel1.ResumeLayout(false);
            ((ISupportInitialize)MainSplitter.Panel2).EndInit();
            MainSplitter.Panel2.ResumeLayout(false);
            ((ISupportInitialize)MainSplitter).EndInit();
            MainSplitter.ResumeLayout(false);
            ((ISupportInitialize)ParamsSplitter.Panel1).EndInit();
            ParamsSplitter.Panel1.ResumeLayout(false);
            ((ISupportInitialize)ParamsSplitter.Panel2).EndInit();
            ParamsSplitter.Panel2.ResumeLayout(false);
            ((ISupportInitialize)ParamsSplitter).EndInit();
            ParamsSplitter.ResumeLayout(false);
            ((ISupportInitialize)StatisticTabs).EndInit();
            StatisticTabs.ResumeLayout(false);
            EntriesTab.ResumeLayout(false);
            StatisticsTab.ResumeLayout(false);
            ((ISupportInitialize)fileGrid).EndInit();
            ((ISupportInitialize)AdvancedGrid).EndInit();
            ((ISupportInitialize)ColumnsPopup).EndInit();
            ((ISupportInitialize)CellContextMenu).EndInit();
            ((ISupportInitialize)GridPopup).EndInit();
            ((ISupportInitialize)ColumnsMenu2).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
