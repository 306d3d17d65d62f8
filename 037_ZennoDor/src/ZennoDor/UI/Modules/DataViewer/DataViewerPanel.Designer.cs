namespace ZennoDor.UI.Modules.DataViewer
{
    public partial class DataViewerPanel : GarraTix.UI.ModuleControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataViewerPanel));
            this.Components = new System.ComponentModel.Container();
            this.MainBarManager = new DevExpress.XtraBars.BarManager(this.Components);
            this.MainBar = new DevExpress.XtraBars.Bar();
            this.SourceModuleItem = new DevExpress.XtraBars.BarEditItem();
            this.SourceModuleLookUp = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.SourceTypeItem = new DevExpress.XtraBars.BarEditItem();
            this.SourceTypeLookUp = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.EntriesMaxEditItem = new DevExpress.XtraBars.BarEditItem();
            this.SchemeLookUp = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.ViewEditItem = new DevExpress.XtraBars.BarEditItem();
            this.ProgressRepository = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.ShowStatisticItem = new DevExpress.XtraBars.BarCheckItem();
            this.ColumnsSubMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.ShowIndexesItem = new DevExpress.XtraBars.BarCheckItem();
            this.EntryDescriptionItem = new DevExpress.XtraBars.BarCheckItem();
            this.SyncWithPlayerItem = new DevExpress.XtraBars.BarCheckItem();
            this.CopyRowsItem = new DevExpress.XtraBars.BarButtonItem();
            this.ExportItem = new DevExpress.XtraBars.BarButtonItem();
            this.CopyItem = new DevExpress.XtraBars.BarButtonItem();
            this.HideIntermediateItem = new DevExpress.XtraBars.BarCheckItem();
            this.ZoomInItem = new DevExpress.XtraBars.BarButtonItem();
            this.ZoomOutItem = new DevExpress.XtraBars.BarButtonItem();
            this.FitColumnsItem = new DevExpress.XtraBars.BarButtonItem();
            this.ShowGroupsItem = new DevExpress.XtraBars.BarButtonItem();
            this.FilterSubMenuItem = new DevExpress.XtraBars.BarSubItem();
            this.SelectAllItem = new DevExpress.XtraBars.BarButtonItem();
            this.ClearSelectionItem = new DevExpress.XtraBars.BarButtonItem();
            this.FindItem = new DevExpress.XtraBars.BarButtonItem();
            this.GoToFirstItem = new DevExpress.XtraBars.BarButtonItem();
            this.GoToLastItem = new DevExpress.XtraBars.BarButtonItem();
            this.PrintItem = new DevExpress.XtraBars.BarButtonItem();
            this.RefreshItem = new DevExpress.XtraBars.BarButtonItem();
            this.SaveItem = new DevExpress.XtraBars.BarButtonItem();
            this.OpenItem = new DevExpress.XtraBars.BarButtonItem();
            this.ShowHintsItem = new DevExpress.XtraBars.BarButtonItem();
            this.ResetLayoutItem = new DevExpress.XtraBars.BarButtonItem();
            this.TopDock = new DevExpress.XtraBars.BarDockControl();
            this.BottomDock = new DevExpress.XtraBars.BarDockControl();
            this.LeftDock = new DevExpress.XtraBars.BarDockControl();
            this.RightDock = new DevExpress.XtraBars.BarDockControl();
            this.ShowHeadersItem = new DevExpress.XtraBars.BarCheckItem();
            this.ShowStatisticViewItem = new DevExpress.XtraBars.BarCheckItem();
            this.ExportParamsItem = new DevExpress.XtraBars.BarButtonItem();
            this.NavigateNextItem = new DevExpress.XtraBars.BarButtonItem();
            this.ShowTotalsItem = new DevExpress.XtraBars.BarCheckItem();
            this.ShowEntriesItem = new DevExpress.XtraBars.BarCheckItem();
            this.ShowParametersItem = new DevExpress.XtraBars.BarCheckItem();
            this.EntriesGrid = new DevExpress.XtraGrid.GridControl();
            this.BandedView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.TripBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.TripColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.FileBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.FileColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.PositionBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.PositionColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.EntryBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.EntryDescColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.IconImages = new DevExpress.Utils.ImageCollection(this.Components);
            this.HintController = new DevExpress.Utils.ToolTipController(this.Components);
            this.EntriesGridControl = new DevExpress.XtraGrid.GridControl();
            this.EntriesGridView = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView();
            this.ParametersGridControl = new DevExpress.XtraGrid.GridControl();
            this.ItemView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.CountColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.NameColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TotalColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DescriptionColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.StatusColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ValueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MainSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.ParametersSplitContainer = new DevExpress.XtraEditors.SplitContainerControl();
            this.StatisticTabs = new DevExpress.XtraTab.XtraTabControl();
            this.EntriesTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.FilesTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.AdvancedGridControl = new DevExpress.XtraGrid.GridControl();
            this.AdvancedFileView = new DevExpress.XtraGrid.Views.BandedGrid.AdvBandedGridView();
            this.ParamGroupBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.ParamNameColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.ParamValueBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.ParamValueColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.ParamStatusColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.ParamSettingsBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.ParamUnitColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.ParamInfoBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.ParamMinColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.ParamMaxColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.ParamHintBand = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            this.ParamDefaultColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.ParamHintColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn();
            this.StatisticTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.BandHeaderMenu = new DevExpress.XtraBars.PopupMenu(this.Components);
            this.EntriesPopupMenu = new DevExpress.XtraBars.PopupMenu(this.Components);
            this.GridContextMenu = new DevExpress.XtraBars.PopupMenu(this.Components);
            this.pnlWait = new DevExpress.XtraWaitForm.ProgressPanel();
            this.ColumnsMenu = new DevExpress.XtraBars.PopupMenu(this.Components);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceModuleLookUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceTypeLookUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SchemeLookUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProgressRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EntriesGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BandedView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EntriesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EntriesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParametersGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer.Panel1)).BeginInit();
            this.MainSplitContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer.Panel2)).BeginInit();
            this.MainSplitContainer.Panel2.SuspendLayout();
            this.MainSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ParametersSplitContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParametersSplitContainer.Panel1)).BeginInit();
            this.ParametersSplitContainer.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ParametersSplitContainer.Panel2)).BeginInit();
            this.ParametersSplitContainer.Panel2.SuspendLayout();
            this.ParametersSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.StatisticTabs)).BeginInit();
            this.StatisticTabs.SuspendLayout();
            this.EntriesTabPage.SuspendLayout();
            this.FilesTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AdvancedGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AdvancedFileView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BandHeaderMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EntriesPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridContextMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnsMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // MainBarManager
            // 
            this.MainBarManager.AllowShowToolbarsPopup = false;
            this.MainBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.MainBar});
            this.MainBarManager.DockControls.Add(this.TopDock);
            this.MainBarManager.DockControls.Add(this.BottomDock);
            this.MainBarManager.DockControls.Add(this.LeftDock);
            this.MainBarManager.DockControls.Add(this.RightDock);
            this.MainBarManager.Form = this;
            this.MainBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.SourceModuleItem,
            this.SourceTypeItem,
            this.ViewEditItem,
            this.EntriesMaxEditItem,
            this.ShowStatisticItem,
            this.ColumnsSubMenuItem,
            this.ShowIndexesItem,
            this.EntryDescriptionItem,
            this.SyncWithPlayerItem,
            this.ShowHeadersItem,
            this.ShowStatisticViewItem,
            this.ExportItem,
            this.CopyItem,
            this.HideIntermediateItem,
            this.CopyRowsItem,
            this.ExportParamsItem,
            this.NavigateNextItem,
            this.ZoomInItem,
            this.ZoomOutItem,
            this.ShowGroupsItem,
            this.ShowHintsItem,
            this.FilterSubMenuItem,
            this.SelectAllItem,
            this.ClearSelectionItem,
            this.FindItem,
            this.GoToFirstItem,
            this.GoToLastItem,
            this.PrintItem,
            this.RefreshItem,
            this.SaveItem,
            this.OpenItem,
            this.FitColumnsItem,
            this.ShowTotalsItem,
            this.ShowEntriesItem,
            this.ShowParametersItem,
            this.ResetLayoutItem});
            this.MainBarManager.MaxItemId = 61;
            this.MainBarManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.SourceModuleLookUp,
            this.SourceTypeLookUp,
            this.ProgressRepository,
            this.SchemeLookUp});
            // 
            // MainBar
            // 
            this.MainBar.BarName = ResourceStrings.Decrypt("", 58499);
            this.MainBar.DockCol = 0;
            this.MainBar.DockRow = 0;
            this.MainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.MainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.SourceModuleItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.SourceTypeItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.EntriesMaxEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ViewEditItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowStatisticItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ColumnsSubMenuItem)});
            this.MainBar.OptionsBar.AllowQuickCustomization = false;
            this.MainBar.OptionsBar.DisableCustomization = true;
            this.MainBar.OptionsBar.DrawDragBorder = false;
            this.MainBar.OptionsBar.UseWholeRow = true;
            this.MainBar.Text = ResourceStrings.Decrypt("", 58499);
            // 
            // SourceModuleItem
            // 
            this.SourceModuleItem.Caption = ResourceStrings.Decrypt("", 62907);
            this.SourceModuleItem.Edit = this.SourceModuleLookUp;
            this.SourceModuleItem.EditWidth = 250;
            this.SourceModuleItem.Id = 15;
            this.SourceModuleItem.Name = ResourceStrings.Decrypt("", 61968);
            this.SourceModuleItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.SourceModuleItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.SourceModuleItem.EditValueChanged += new System.EventHandler(this.UpdateVisibility);
            // 
            // SourceModuleLookUp
            // 
            this.SourceModuleLookUp.AutoHeight = false;
            this.SourceModuleLookUp.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SourceModuleLookUp.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.Decrypt("", 59389), ResourceStrings.Decrypt("", 60879))});
            this.SourceModuleLookUp.DisplayMember = ResourceStrings.Decrypt("", 59389);
            this.SourceModuleLookUp.Name = ResourceStrings.Decrypt("", 63450);
            this.SourceModuleLookUp.NullText = "";
            this.SourceModuleLookUp.ValueMember = ResourceStrings.Decrypt("", 63600);
            // 
            // SourceTypeItem
            // 
            this.SourceTypeItem.Caption = ResourceStrings.Decrypt("", 58920);
            this.SourceTypeItem.Edit = this.SourceTypeLookUp;
            this.SourceTypeItem.EditWidth = 64;
            this.SourceTypeItem.Id = 18;
            this.SourceTypeItem.Name = ResourceStrings.Decrypt("", 57563);
            this.SourceTypeItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.SourceTypeItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.SourceTypeItem.EditValueChanged += new System.EventHandler(this.UpdateVisibility);
            // 
            // SourceTypeLookUp
            // 
            this.SourceTypeLookUp.AutoHeight = false;
            this.SourceTypeLookUp.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SourceTypeLookUp.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.Decrypt("", 59389), ResourceStrings.Decrypt("", 60009))});
            this.SourceTypeLookUp.DisplayMember = ResourceStrings.Decrypt("", 59389);
            this.SourceTypeLookUp.Name = ResourceStrings.Decrypt("", 63550);
            this.SourceTypeLookUp.NullText = "";
            this.SourceTypeLookUp.ValueMember = ResourceStrings.Decrypt("", 63600);
            // 
            // EntriesMaxEditItem
            // 
            this.EntriesMaxEditItem.Caption = ResourceStrings.Decrypt("", 63328);
            this.EntriesMaxEditItem.Edit = this.SchemeLookUp;
            this.EntriesMaxEditItem.EditWidth = 80;
            this.EntriesMaxEditItem.Id = 34;
            this.EntriesMaxEditItem.Name = ResourceStrings.Decrypt("", 58601);
            this.EntriesMaxEditItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.EntriesMaxEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.EntriesMaxEditItem.EditValueChanged += new System.EventHandler(this.UpdateVisibility);
            // 
            // SchemeLookUp
            // 
            this.SchemeLookUp.AutoHeight = false;
            this.SchemeLookUp.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.SchemeLookUp.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.Decrypt("", 59389), ResourceStrings.Decrypt("", 63141))});
            this.SchemeLookUp.DisplayMember = ResourceStrings.Decrypt("", 59389);
            this.SchemeLookUp.Name = ResourceStrings.Decrypt("", 59499);
            this.SchemeLookUp.NullText = "";
            this.SchemeLookUp.ValueMember = ResourceStrings.Decrypt("", 63600);
            // 
            // ViewEditItem
            // 
            this.ViewEditItem.Caption = ResourceStrings.Decrypt("", 62740);
            this.ViewEditItem.Edit = this.ProgressRepository;
            this.ViewEditItem.EditWidth = 100;
            this.ViewEditItem.Id = 32;
            this.ViewEditItem.Name = ResourceStrings.Decrypt("", 62660);
            this.ViewEditItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.ViewEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // ProgressRepository
            // 
            this.ProgressRepository.Name = ResourceStrings.Decrypt("", 62731);
            // 
            // ShowStatisticItem
            // 
            this.ShowStatisticItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ShowStatisticItem.BindableChecked = true;
            this.ShowStatisticItem.Checked = true;
            this.ShowStatisticItem.Hint = ResourceStrings.Decrypt("", 61751);
            this.ShowStatisticItem.Id = 7;
            this.ShowStatisticItem.ImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.alignLeft;
            this.ShowStatisticItem.Name = ResourceStrings.Decrypt("", 61566);
            this.ShowStatisticItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleStatisticPanel);
            // 
            // ColumnsSubMenuItem
            // 
            this.ColumnsSubMenuItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.ColumnsSubMenuItem.Id = 24;
            this.ColumnsSubMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowIndexesItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.EntryDescriptionItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.SyncWithPlayerItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.CopyRowsItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ExportItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.CopyItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.HideIntermediateItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ZoomInItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.ZoomOutItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.FitColumnsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowGroupsItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.FilterSubMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowHintsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ResetLayoutItem)});
            this.ColumnsSubMenuItem.Name = ResourceStrings.Decrypt("", 61075);
            this.ColumnsSubMenuItem.GetItemData += new System.EventHandler(this.UpdateButtonStates);
            // 
            // ShowIndexesItem
            // 
            this.ShowIndexesItem.Caption = ResourceStrings.Decrypt("", 61901);
            this.ShowIndexesItem.Id = 31;
            this.ShowIndexesItem.Name = ResourceStrings.Decrypt("", 62766);
            this.ShowIndexesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleShowIndexes);
            // 
            // EntryDescriptionItem
            // 
            this.EntryDescriptionItem.Caption = ResourceStrings.Decrypt("", 62811);
            this.EntryDescriptionItem.Id = 56;
            this.EntryDescriptionItem.Name = ResourceStrings.Decrypt("", 60911);
            this.EntryDescriptionItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ToggleEntryDesc);
            // 
            // SyncWithPlayerItem
            // 
            this.SyncWithPlayerItem.Caption = ResourceStrings.Decrypt("", 59736);
            this.SyncWithPlayerItem.Id = 38;
            this.SyncWithPlayerItem.Name = ResourceStrings.Decrypt("", 61848);
            // 
            // CopyRowsItem
            // 
            this.CopyRowsItem.Caption = ResourceStrings.Decrypt("", 63048);
            this.CopyRowsItem.Id = 35;
            this.CopyRowsItem.Name = ResourceStrings.Decrypt("", 61421);
            this.CopyRowsItem.ShortcutKeyDisplayString = ResourceStrings.Decrypt("", 59146);
            this.CopyRowsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OpenEntryFromMenu);
            // 
            // ExportItem
            // 
            this.ExportItem.Caption = ResourceStrings.Decrypt("", 60642);
            this.ExportItem.Id = 27;
            this.ExportItem.Name = ResourceStrings.Decrypt("", 57355);
            this.ExportItem.Tag = true;
            this.ExportItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApplyColumnVisibility);
            // 
            // CopyItem
            // 
            this.CopyItem.Caption = ResourceStrings.Decrypt("", 63189);
            this.CopyItem.Id = 28;
            this.CopyItem.Name = ResourceStrings.Decrypt("", 60108);
            this.CopyItem.Tag = false;
            this.CopyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ApplyColumnVisibility);
            // 
            // HideIntermediateItem
            // 
            this.HideIntermediateItem.Caption = ResourceStrings.Decrypt("", 58923);
            this.HideIntermediateItem.Id = 52;
            this.HideIntermediateItem.Name = ResourceStrings.Decrypt("", 63234);
            this.HideIntermediateItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ReloadFocusedRow);
            // 
            // ZoomInItem
            // 
            this.ZoomInItem.Caption = ResourceStrings.Decrypt("", 60996);
            this.ZoomInItem.Id = 53;
            this.ZoomInItem.Name = ResourceStrings.Decrypt("", 62157);
            this.ZoomInItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EraseSelectedEntries);
            // 
            // ZoomOutItem
            // 
            this.ZoomOutItem.Caption = ResourceStrings.Decrypt("", 58212);
            this.ZoomOutItem.Id = 54;
            this.ZoomOutItem.Name = ResourceStrings.Decrypt("", 63380);
            this.ZoomOutItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SplitSelectedFile);
            // 
            // FitColumnsItem
            // 
            this.FitColumnsItem.Caption = ResourceStrings.Decrypt("", 61082);
            this.FitColumnsItem.Id = 55;
            this.FitColumnsItem.Name = ResourceStrings.Decrypt("", 58658);
            this.FitColumnsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SaveSelectedEntries);
            // 
            // ShowGroupsItem
            // 
            this.ShowGroupsItem.Caption = ResourceStrings.Decrypt("", 61747);
            this.ShowGroupsItem.Id = 40;
            this.ShowGroupsItem.Name = ResourceStrings.Decrypt("", 62959);
            this.ShowGroupsItem.ShortcutKeyDisplayString = ResourceStrings.Decrypt("", 62664);
            this.ShowGroupsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CopySelectedRowsToClipboard);
            // 
            // FilterSubMenuItem
            // 
            this.FilterSubMenuItem.Caption = ResourceStrings.Decrypt("", 62204);
            this.FilterSubMenuItem.Id = 42;
            this.FilterSubMenuItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.SelectAllItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ClearSelectionItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.FindItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.GoToFirstItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.GoToLastItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.PrintItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.RefreshItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.SaveItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.OpenItem)});
            this.FilterSubMenuItem.Name = ResourceStrings.Decrypt("", 59992);
            // 
            // SelectAllItem
            // 
            this.SelectAllItem.Caption = ResourceStrings.Decrypt("", 58274);
            this.SelectAllItem.Id = 43;
            this.SelectAllItem.Name = ResourceStrings.Decrypt("", 59968);
            // 
            // ClearSelectionItem
            // 
            this.ClearSelectionItem.Caption = ResourceStrings.Decrypt("", 63643);
            this.ClearSelectionItem.Id = 44;
            this.ClearSelectionItem.Name = ResourceStrings.Decrypt("", 59751);
            // 
            // FindItem
            // 
            this.FindItem.Caption = ResourceStrings.Decrypt("", 58892);
            this.FindItem.Id = 45;
            this.FindItem.Name = ResourceStrings.Decrypt("", 61046);
            // 
            // GoToFirstItem
            // 
            this.GoToFirstItem.Caption = ResourceStrings.Decrypt("", 61440);
            this.GoToFirstItem.Id = 46;
            this.GoToFirstItem.Name = ResourceStrings.Decrypt("", 63659);
            // 
            // GoToLastItem
            // 
            this.GoToLastItem.Caption = ResourceStrings.Decrypt("", 57461);
            this.GoToLastItem.Id = 47;
            this.GoToLastItem.Name = ResourceStrings.Decrypt("", 58017);
            // 
            // PrintItem
            // 
            this.PrintItem.Caption = ResourceStrings.Decrypt("", 61199);
            this.PrintItem.Id = 48;
            this.PrintItem.Name = ResourceStrings.Decrypt("", 57507);
            // 
            // RefreshItem
            // 
            this.RefreshItem.Caption = ResourceStrings.Decrypt("", 60491);
            this.RefreshItem.Id = 49;
            this.RefreshItem.Name = ResourceStrings.Decrypt("", 60613);
            // 
            // SaveItem
            // 
            this.SaveItem.Caption = ResourceStrings.Decrypt("", 58264);
            this.SaveItem.Id = 50;
            this.SaveItem.Name = ResourceStrings.Decrypt("", 61784);
            // 
            // OpenItem
            // 
            this.OpenItem.Caption = ResourceStrings.Decrypt("", 57925);
            this.OpenItem.Id = 51;
            this.OpenItem.Name = ResourceStrings.Decrypt("", 58319);
            // 
            // ShowHintsItem
            // 
            this.ShowHintsItem.Caption = ResourceStrings.Decrypt("", 61537);
            this.ShowHintsItem.Id = 39;
            this.ShowHintsItem.Name = ResourceStrings.Decrypt("", 60761);
            // 
            // ResetLayoutItem
            // 
            this.ResetLayoutItem.Caption = ResourceStrings.Decrypt("", 58235);
            this.ResetLayoutItem.Id = 60;
            this.ResetLayoutItem.Name = ResourceStrings.Decrypt("", 61664);
            this.ResetLayoutItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCollectParameters);
            // 
            // TopDock
            // 
            this.TopDock.CausesValidation = false;
            this.TopDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopDock.Location = new System.Drawing.Point(0, 0);
            this.TopDock.Manager = this.MainBarManager;
            this.TopDock.Size = new System.Drawing.Size(840, 24);
            // 
            // BottomDock
            // 
            this.BottomDock.CausesValidation = false;
            this.BottomDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomDock.Location = new System.Drawing.Point(0, 320);
            this.BottomDock.Manager = this.MainBarManager;
            this.BottomDock.Size = new System.Drawing.Size(840, 0);
            // 
            // LeftDock
            // 
            this.LeftDock.CausesValidation = false;
            this.LeftDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftDock.Location = new System.Drawing.Point(0, 24);
            this.LeftDock.Manager = this.MainBarManager;
            this.LeftDock.Size = new System.Drawing.Size(0, 296);
            // 
            // RightDock
            // 
            this.RightDock.CausesValidation = false;
            this.RightDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightDock.Location = new System.Drawing.Point(840, 24);
            this.RightDock.Manager = this.MainBarManager;
            this.RightDock.Size = new System.Drawing.Size(0, 296);
            // 
            // ShowHeadersItem
            // 
            this.ShowHeadersItem.Caption = ResourceStrings.Decrypt("", 62159);
            this.ShowHeadersItem.GroupIndex = 1;
            this.ShowHeadersItem.Id = 25;
            this.ShowHeadersItem.Name = ResourceStrings.Decrypt("", 63438);
            this.ShowHeadersItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UpdateGrouping);
            // 
            // ShowStatisticViewItem
            // 
            this.ShowStatisticViewItem.Caption = ResourceStrings.Decrypt("", 61942);
            this.ShowStatisticViewItem.GroupIndex = 1;
            this.ShowStatisticViewItem.Id = 29;
            this.ShowStatisticViewItem.Name = ResourceStrings.Decrypt("", 57412);
            this.ShowStatisticViewItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.UpdateGrouping);
            // 
            // ExportParamsItem
            // 
            this.ExportParamsItem.Caption = ResourceStrings.Decrypt("", 59350);
            this.ExportParamsItem.Id = 36;
            this.ExportParamsItem.Name = ResourceStrings.Decrypt("", 58699);
            this.ExportParamsItem.ShortcutKeyDisplayString = ResourceStrings.Decrypt("", 59146);
            this.ExportParamsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNavigateItemClick);
            // 
            // NavigateNextItem
            // 
            this.NavigateNextItem.Caption = ResourceStrings.Decrypt("", 57942);
            this.NavigateNextItem.Id = 37;
            this.NavigateNextItem.Name = ResourceStrings.Decrypt("", 58009);
            this.NavigateNextItem.ShortcutKeyDisplayString = ResourceStrings.Decrypt("", 59550);
            this.NavigateNextItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnNavigateItemClick);
            // 
            // ShowTotalsItem
            // 
            this.ShowTotalsItem.Caption = ResourceStrings.Decrypt("", 60736);
            this.ShowTotalsItem.GroupIndex = 1;
            this.ShowTotalsItem.Id = 57;
            this.ShowTotalsItem.Name = ResourceStrings.Decrypt("", 60834);
            this.ShowTotalsItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFixedBandClick);
            // 
            // ShowEntriesItem
            // 
            this.ShowEntriesItem.Caption = ResourceStrings.Decrypt("", 57825);
            this.ShowEntriesItem.GroupIndex = 1;
            this.ShowEntriesItem.Id = 58;
            this.ShowEntriesItem.Name = ResourceStrings.Decrypt("", 63284);
            this.ShowEntriesItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFixedBandClick);
            // 
            // ShowParametersItem
            // 
            this.ShowParametersItem.Caption = ResourceStrings.Decrypt("", 57936);
            this.ShowParametersItem.GroupIndex = 1;
            this.ShowParametersItem.Id = 59;
            this.ShowParametersItem.Name = ResourceStrings.Decrypt("", 63717);
            this.ShowParametersItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnFixedBandClick);
            // 
            // EntriesGrid
            // 
            this.EntriesGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EntriesGrid.Location = new System.Drawing.Point(0, 0);
            this.EntriesGrid.MainView = this.BandedView;
            this.EntriesGrid.Name = ResourceStrings.Decrypt("", 62412);
            this.EntriesGrid.Size = new System.Drawing.Size(430, 206);
            this.EntriesGrid.TabIndex = 0;
            this.EntriesGrid.ToolTipController = this.HintController;
            this.EntriesGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.BandedView});
            this.EntriesGrid.DoubleClick += new System.EventHandler(this.OpenFocusedView);
            this.EntriesGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleGridKeyDown);
            this.EntriesGrid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HandleBandHeaderMouseDown);
            // 
            // BandedView
            // 
            this.BandedView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.TripBand,
            this.FileBand,
            this.PositionBand,
            this.EntryBand});
            this.BandedView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.BandedView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.TripColumn,
            this.FileColumn,
            this.PositionColumn,
            this.EntryDescColumn});
            this.BandedView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.BandedView.GridControl = this.EntriesGrid;
            this.BandedView.Images = this.IconImages;
            this.BandedView.Name = ResourceStrings.Decrypt("", 60567);
            this.BandedView.OptionsBehavior.Editable = false;
            this.BandedView.OptionsBehavior.FocusLeaveOnTab = true;
            this.BandedView.OptionsCustomization.AllowColumnMoving = false;
            this.BandedView.OptionsCustomization.AllowFilter = false;
            this.BandedView.OptionsCustomization.AllowGroup = false;
            this.BandedView.OptionsCustomization.AllowQuickHideColumns = false;
            this.BandedView.OptionsCustomization.AllowSort = false;
            this.BandedView.OptionsMenu.EnableColumnMenu = false;
            this.BandedView.OptionsMenu.EnableFooterMenu = false;
            this.BandedView.OptionsMenu.EnableGroupPanelMenu = false;
            this.BandedView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.BandedView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.BandedView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.BandedView.OptionsNavigation.UseTabKey = false;
            this.BandedView.OptionsPrint.PrintHeader = false;
            this.BandedView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.BandedView.OptionsSelection.MultiSelect = true;
            this.BandedView.OptionsView.AllowHtmlDrawHeaders = true;
            this.BandedView.OptionsView.ColumnAutoWidth = false;
            this.BandedView.OptionsView.ShowColumnHeaders = false;
            this.BandedView.OptionsView.ShowGroupPanel = false;
            this.BandedView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.BandedView.OptionsView.ShowIndicator = false;
            this.BandedView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.BandedView.BandWidthChanged += new DevExpress.XtraGrid.Views.BandedGrid.BandEventHandler(this.OnBandLayoutChanged);
            this.BandedView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnValueCellCustomDraw);
            // 
            // TripBand
            // 
            this.TripBand.AppearanceHeader.Options.UseTextOptions = true;
            this.TripBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TripBand.Caption = ResourceStrings.Decrypt("", 57875);
            this.TripBand.Columns.Add(this.TripColumn);
            this.TripBand.Name = ResourceStrings.Decrypt("", 57393);
            this.TripBand.Tag = ResourceStrings.Decrypt("", 57393);
            this.TripBand.Visible = false;
            this.TripBand.VisibleIndex = -1;
            this.TripBand.Width = 80;
            // 
            // TripColumn
            // 
            this.TripColumn.AppearanceCell.Options.UseTextOptions = true;
            this.TripColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.TripColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.TripColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TripColumn.Caption = ResourceStrings.Decrypt("", 57875);
            this.TripColumn.FieldName = ResourceStrings.Decrypt("", 57875);
            this.TripColumn.Name = ResourceStrings.Decrypt("", 59980);
            this.TripColumn.Visible = true;
            this.TripColumn.Width = 80;
            // 
            // FileBand
            // 
            this.FileBand.AppearanceHeader.Options.UseTextOptions = true;
            this.FileBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FileBand.Caption = ResourceStrings.Decrypt("", 62864);
            this.FileBand.Columns.Add(this.FileColumn);
            this.FileBand.Name = ResourceStrings.Decrypt("", 60068);
            this.FileBand.Tag = ResourceStrings.Decrypt("", 60068);
            this.FileBand.Visible = false;
            this.FileBand.VisibleIndex = -1;
            this.FileBand.Width = 40;
            // 
            // FileColumn
            // 
            this.FileColumn.AppearanceCell.Options.UseTextOptions = true;
            this.FileColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.FileColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.FileColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.FileColumn.Caption = ResourceStrings.Decrypt("", 62864);
            this.FileColumn.FieldName = ResourceStrings.Decrypt("", 62864);
            this.FileColumn.Name = ResourceStrings.Decrypt("", 61077);
            this.FileColumn.Visible = true;
            this.FileColumn.Width = 40;
            // 
            // PositionBand
            // 
            this.PositionBand.AppearanceHeader.Options.UseTextOptions = true;
            this.PositionBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PositionBand.Caption = ResourceStrings.Decrypt("", 62418);
            this.PositionBand.Columns.Add(this.PositionColumn);
            this.PositionBand.Name = ResourceStrings.Decrypt("", 59991);
            this.PositionBand.Tag = ResourceStrings.Decrypt("", 59991);
            this.PositionBand.Visible = false;
            this.PositionBand.VisibleIndex = -1;
            this.PositionBand.Width = 80;
            // 
            // PositionColumn
            // 
            this.PositionColumn.AppearanceCell.Options.UseTextOptions = true;
            this.PositionColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.PositionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.PositionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.PositionColumn.Caption = ResourceStrings.Decrypt("", 62418);
            this.PositionColumn.FieldName = ResourceStrings.Decrypt("", 62418);
            this.PositionColumn.Name = ResourceStrings.Decrypt("", 62667);
            this.PositionColumn.Visible = true;
            this.PositionColumn.Width = 80;
            // 
            // EntryBand
            // 
            this.EntryBand.AppearanceHeader.Options.UseTextOptions = true;
            this.EntryBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.EntryBand.Caption = ResourceStrings.Decrypt("", 62811);
            this.EntryBand.Columns.Add(this.EntryDescColumn);
            this.EntryBand.Name = ResourceStrings.Decrypt("", 61087);
            this.EntryBand.Tag = ResourceStrings.Decrypt("", 61087);
            this.EntryBand.Visible = false;
            this.EntryBand.VisibleIndex = -1;
            this.EntryBand.Width = 480;
            // 
            // EntryDescColumn
            // 
            this.EntryDescColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.EntryDescColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.EntryDescColumn.Caption = ResourceStrings.Decrypt("", 62811);
            this.EntryDescColumn.FieldName = ResourceStrings.Decrypt("", 61167);
            this.EntryDescColumn.Name = ResourceStrings.Decrypt("", 61157);
            this.EntryDescColumn.Visible = true;
            this.EntryDescColumn.Width = 480;
            // 
            // IconImages
            // 
            this.IconImages.ImageSize = new System.Drawing.Size(12, 11);
            this.IconImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(ResourceStrings.Decrypt("", 63551))));
            this.IconImages.InsertImage(global::ZennoDor.UI.Properties.Resources.bullet_red, ResourceStrings.Decrypt("", 60105), typeof(global::ZennoDor.UI.Properties.Resources), 0);
            this.IconImages.Images.SetKeyName(0, ResourceStrings.Decrypt("", 60105));
            // 
            // HintController
            // 
            this.HintController.AutoPopDelay = 10000;
            this.HintController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.OnToolTipObjectInfo);
            // 
            // EntriesGridControl
            // 
            this.EntriesGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EntriesGridControl.Location = new System.Drawing.Point(0, 0);
            this.EntriesGridControl.MainView = this.EntriesGridView;
            this.EntriesGridControl.Name = ResourceStrings.Decrypt("", 58423);
            this.EntriesGridControl.Size = new System.Drawing.Size(430, 80);
            this.EntriesGridControl.TabIndex = 0;
            this.EntriesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.EntriesGridView});
            // 
            // EntriesGridView
            // 
            this.EntriesGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.EntriesGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.EntriesGridView.GridControl = this.EntriesGridControl;
            this.EntriesGridView.Images = this.IconImages;
            this.EntriesGridView.Name = ResourceStrings.Decrypt("", 63373);
            this.EntriesGridView.OptionsBehavior.Editable = false;
            this.EntriesGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.EntriesGridView.OptionsCustomization.AllowColumnMoving = false;
            this.EntriesGridView.OptionsCustomization.AllowFilter = false;
            this.EntriesGridView.OptionsCustomization.AllowGroup = false;
            this.EntriesGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.EntriesGridView.OptionsCustomization.AllowSort = false;
            this.EntriesGridView.OptionsMenu.EnableColumnMenu = false;
            this.EntriesGridView.OptionsMenu.EnableFooterMenu = false;
            this.EntriesGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.EntriesGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.EntriesGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.EntriesGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.EntriesGridView.OptionsNavigation.UseTabKey = false;
            this.EntriesGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.EntriesGridView.OptionsSelection.MultiSelect = true;
            this.EntriesGridView.OptionsView.ColumnAutoWidth = false;
            this.EntriesGridView.OptionsView.ShowColumnHeaders = false;
            this.EntriesGridView.OptionsView.ShowGroupPanel = false;
            this.EntriesGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.EntriesGridView.OptionsView.ShowIndicator = false;
            this.EntriesGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.EntriesGridView.OptionsView.ShowViewCaption = true;
            this.EntriesGridView.ViewCaption = ResourceStrings.Decrypt("", 61358);
            this.EntriesGridView.BandWidthChanged += new DevExpress.XtraGrid.Views.BandedGrid.BandEventHandler(this.OnBandLayoutChanged);
            this.EntriesGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnDynamicCellCustomDraw);
            // 
            // ParametersGridControl
            // 
            this.ParametersGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ParametersGridControl.Location = new System.Drawing.Point(4, 4);
            this.ParametersGridControl.MainView = this.ItemView;
            this.ParametersGridControl.MenuManager = this.MainBarManager;
            this.ParametersGridControl.Name = ResourceStrings.Decrypt("", 60854);
            this.ParametersGridControl.Size = new System.Drawing.Size(390, 263);
            this.ParametersGridControl.TabIndex = 0;
            this.ParametersGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ItemView});
            this.ParametersGridControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ShowRowContextMenu);
            // 
            // ItemView
            // 
            this.ItemView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.CountColumn,
            this.NameColumn,
            this.TotalColumn,
            this.DescriptionColumn,
            this.StatusColumn,
            this.ValueColumn});
            this.ItemView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.ItemView.GridControl = this.ParametersGridControl;
            this.ItemView.GroupFormat = ResourceStrings.Decrypt("", 58568);
            this.ItemView.Name = ResourceStrings.Decrypt("", 62598);
            this.ItemView.OptionsBehavior.AutoExpandAllGroups = true;
            this.ItemView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this.ItemView.OptionsBehavior.FocusLeaveOnTab = true;
            this.ItemView.OptionsCustomization.AllowColumnMoving = false;
            this.ItemView.OptionsCustomization.AllowFilter = false;
            this.ItemView.OptionsCustomization.AllowGroup = false;
            this.ItemView.OptionsCustomization.AllowQuickHideColumns = false;
            this.ItemView.OptionsMenu.EnableColumnMenu = false;
            this.ItemView.OptionsMenu.EnableFooterMenu = false;
            this.ItemView.OptionsMenu.EnableGroupPanelMenu = false;
            this.ItemView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.ItemView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.ItemView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.ItemView.OptionsNavigation.UseTabKey = false;
            this.ItemView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.ItemView.OptionsView.ShowFooter = true;
            this.ItemView.OptionsView.ShowGroupPanel = false;
            this.ItemView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.ItemView.OptionsView.ShowIndicator = false;
            this.ItemView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.ItemView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.TotalColumn, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.CountColumn, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.NameColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.ItemView.CellValueChanging += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.OnTypeVisibilityChanged);
            // 
            // CountColumn
            // 
            this.CountColumn.Caption = ResourceStrings.Decrypt("", 62159);
            this.CountColumn.FieldName = ResourceStrings.Decrypt("", 57682);
            this.CountColumn.Name = ResourceStrings.Decrypt("", 58474);
            this.CountColumn.OptionsColumn.AllowEdit = false;
            this.CountColumn.Width = 58;
            // 
            // NameColumn
            // 
            this.NameColumn.Caption = ResourceStrings.Decrypt("", 61942);
            this.NameColumn.FieldName = ResourceStrings.Decrypt("", 58206);
            this.NameColumn.Name = ResourceStrings.Decrypt("", 63496);
            this.NameColumn.OptionsColumn.AllowEdit = false;
            this.NameColumn.Width = 58;
            // 
            // TotalColumn
            // 
            this.TotalColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.TotalColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.TotalColumn.Caption = ResourceStrings.Decrypt("", 57903);
            this.TotalColumn.FieldName = ResourceStrings.Decrypt("", 57670);
            this.TotalColumn.Name = ResourceStrings.Decrypt("", 61087);
            this.TotalColumn.OptionsColumn.AllowEdit = false;
            this.TotalColumn.OptionsColumn.AllowSize = false;
            this.TotalColumn.Visible = true;
            this.TotalColumn.VisibleIndex = 0;
            this.TotalColumn.Width = 199;
            // 
            // DescriptionColumn
            // 
            this.DescriptionColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.DescriptionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.DescriptionColumn.Caption = ResourceStrings.Decrypt("", 63141);
            this.DescriptionColumn.DisplayFormat.FormatString = ResourceStrings.Decrypt("", 60358);
            this.DescriptionColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.DescriptionColumn.FieldName = ResourceStrings.Decrypt("", 59349);
            this.DescriptionColumn.Name = ResourceStrings.Decrypt("", 57495);
            this.DescriptionColumn.OptionsColumn.AllowEdit = false;
            this.DescriptionColumn.OptionsColumn.AllowSize = false;
            this.DescriptionColumn.OptionsColumn.FixedWidth = true;
            this.DescriptionColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, ResourceStrings.Decrypt("", 59349), ResourceStrings.Decrypt("", 58219))});
            this.DescriptionColumn.Visible = true;
            this.DescriptionColumn.VisibleIndex = 1;
            this.DescriptionColumn.Width = 60;
            // 
            // StatusColumn
            // 
            this.StatusColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.StatusColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.StatusColumn.Caption = ResourceStrings.Decrypt("", 57498);
            this.StatusColumn.DisplayFormat.FormatString = ResourceStrings.Decrypt("", 60358);
            this.StatusColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.StatusColumn.FieldName = ResourceStrings.Decrypt("", 58368);
            this.StatusColumn.Name = ResourceStrings.Decrypt("", 59044);
            this.StatusColumn.OptionsColumn.AllowEdit = false;
            this.StatusColumn.OptionsColumn.AllowSize = false;
            this.StatusColumn.OptionsColumn.FixedWidth = true;
            this.StatusColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, ResourceStrings.Decrypt("", 58368), ResourceStrings.Decrypt("", 58219))});
            this.StatusColumn.ToolTip = ResourceStrings.Decrypt("", 62696);
            this.StatusColumn.Visible = true;
            this.StatusColumn.VisibleIndex = 2;
            this.StatusColumn.Width = 60;
            // 
            // ValueColumn
            // 
            this.ValueColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ValueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ValueColumn.Caption = ResourceStrings.Decrypt("", 60956);
            this.ValueColumn.FieldName = ResourceStrings.Decrypt("", 61752);
            this.ValueColumn.Name = ResourceStrings.Decrypt("", 58048);
            this.ValueColumn.OptionsColumn.AllowSize = false;
            this.ValueColumn.OptionsColumn.FixedWidth = true;
            this.ValueColumn.Visible = true;
            this.ValueColumn.VisibleIndex = 3;
            this.ValueColumn.Width = 50;
            // 
            // MainSplitContainer
            // 
            this.MainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainSplitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.MainSplitContainer.Location = new System.Drawing.Point(0, 24);
            this.MainSplitContainer.Name = ResourceStrings.Decrypt("", 63084);
            // 
            // MainSplitContainer.Panel1
            // 
            this.MainSplitContainer.Panel1.Controls.Add(this.ParametersSplitContainer);
            // 
            // MainSplitContainer.Panel2
            // 
            this.MainSplitContainer.Panel2.Controls.Add(this.StatisticTabs);
            this.MainSplitContainer.Size = new System.Drawing.Size(840, 296);
            this.MainSplitContainer.SplitterPosition = 400;
            this.MainSplitContainer.TabIndex = 0;
            this.MainSplitContainer.SplitterPositionChanged += new System.EventHandler(this.SaveStatisticWidth);
            this.MainSplitContainer.Resize += new System.EventHandler(this.OnMainSplitResize);
            // 
            // ParametersSplitContainer
            // 
            this.ParametersSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ParametersSplitContainer.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
            this.ParametersSplitContainer.Horizontal = false;
            this.ParametersSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.ParametersSplitContainer.Name = ResourceStrings.Decrypt("", 58847);
            // 
            // ParametersSplitContainer.Panel1
            // 
            this.ParametersSplitContainer.Panel1.Controls.Add(this.EntriesGrid);
            // 
            // ParametersSplitContainer.Panel2
            // 
            this.ParametersSplitContainer.Panel2.Controls.Add(this.EntriesGridControl);
            this.ParametersSplitContainer.Size = new System.Drawing.Size(430, 296);
            this.ParametersSplitContainer.SplitterPosition = 80;
            this.ParametersSplitContainer.TabIndex = 2;
            this.ParametersSplitContainer.SplitterPositionChanged += new System.EventHandler(this.SaveTotalHeight);
            this.ParametersSplitContainer.Resize += new System.EventHandler(this.SyncSplitterPosition);
            // 
            // StatisticTabs
            // 
            this.StatisticTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StatisticTabs.Location = new System.Drawing.Point(0, 0);
            this.StatisticTabs.Name = ResourceStrings.Decrypt("", 60763);
            this.StatisticTabs.SelectedTabPage = this.EntriesTabPage;
            this.StatisticTabs.Size = new System.Drawing.Size(400, 296);
            this.StatisticTabs.TabIndex = 1;
            this.StatisticTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.EntriesTabPage,
            this.FilesTabPage,
            this.StatisticTabPage});
            // 
            // EntriesTabPage
            // 
            this.EntriesTabPage.Controls.Add(this.ParametersGridControl);
            this.EntriesTabPage.Name = ResourceStrings.Decrypt("", 62630);
            this.EntriesTabPage.Padding = new System.Windows.Forms.Padding(4);
            this.EntriesTabPage.Size = new System.Drawing.Size(398, 271);
            this.EntriesTabPage.Text = ResourceStrings.Decrypt("", 61751);
            // 
            // FilesTabPage
            // 
            this.FilesTabPage.Controls.Add(this.AdvancedGridControl);
            this.FilesTabPage.Name = ResourceStrings.Decrypt("", 60947);
            this.FilesTabPage.Padding = new System.Windows.Forms.Padding(4);
            this.FilesTabPage.Size = new System.Drawing.Size(398, 271);
            this.FilesTabPage.Text = ResourceStrings.Decrypt("", 59310);
            // 
            // AdvancedGridControl
            // 
            this.AdvancedGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AdvancedGridControl.Location = new System.Drawing.Point(4, 4);
            this.AdvancedGridControl.MainView = this.AdvancedFileView;
            this.AdvancedGridControl.MenuManager = this.MainBarManager;
            this.AdvancedGridControl.Name = ResourceStrings.Decrypt("", 58874);
            this.AdvancedGridControl.Size = new System.Drawing.Size(390, 256);
            this.AdvancedGridControl.TabIndex = 1;
            this.AdvancedGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.AdvancedFileView});
            this.AdvancedGridControl.DoubleClick += new System.EventHandler(this.NavigateWithModifier);
            this.AdvancedGridControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnNavigateKeyDown);
            this.AdvancedGridControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ShowGridContextMenu);
            // 
            // AdvancedFileView
            // 
            this.AdvancedFileView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] {
            this.ParamGroupBand,
            this.ParamValueBand,
            this.ParamSettingsBand,
            this.ParamInfoBand,
            this.ParamHintBand});
            this.AdvancedFileView.Columns.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] {
            this.ParamNameColumn,
            this.ParamValueColumn,
            this.ParamStatusColumn,
            this.ParamUnitColumn,
            this.ParamMinColumn,
            this.ParamMaxColumn,
            this.ParamDefaultColumn,
            this.ParamHintColumn});
            this.AdvancedFileView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.AdvancedFileView.GridControl = this.AdvancedGridControl;
            this.AdvancedFileView.GroupFormat = ResourceStrings.Decrypt("", 58568);
            this.AdvancedFileView.Name = ResourceStrings.Decrypt("", 62357);
            this.AdvancedFileView.OptionsBehavior.Editable = false;
            this.AdvancedFileView.OptionsBehavior.FocusLeaveOnTab = true;
            this.AdvancedFileView.OptionsCustomization.AllowColumnMoving = false;
            this.AdvancedFileView.OptionsCustomization.AllowFilter = false;
            this.AdvancedFileView.OptionsCustomization.AllowGroup = false;
            this.AdvancedFileView.OptionsCustomization.AllowQuickHideColumns = false;
            this.AdvancedFileView.OptionsMenu.EnableColumnMenu = false;
            this.AdvancedFileView.OptionsMenu.EnableFooterMenu = false;
            this.AdvancedFileView.OptionsMenu.EnableGroupPanelMenu = false;
            this.AdvancedFileView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.AdvancedFileView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.AdvancedFileView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.AdvancedFileView.OptionsNavigation.UseAdvVertNavigation = false;
            this.AdvancedFileView.OptionsNavigation.UseTabKey = false;
            this.AdvancedFileView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.AdvancedFileView.OptionsSelection.MultiSelect = true;
            this.AdvancedFileView.OptionsView.ColumnAutoWidth = true;
            this.AdvancedFileView.OptionsView.ShowColumnHeaders = false;
            this.AdvancedFileView.OptionsView.ShowFooter = true;
            this.AdvancedFileView.OptionsView.ShowGroupPanel = false;
            this.AdvancedFileView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.AdvancedFileView.OptionsView.ShowIndicator = false;
            this.AdvancedFileView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            this.AdvancedFileView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.DrawRowSeparator);
            this.AdvancedFileView.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.CalculateDateSummary);
            // 
            // ParamGroupBand
            // 
            this.ParamGroupBand.AppearanceHeader.Options.UseTextOptions = true;
            this.ParamGroupBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ParamGroupBand.Caption = ResourceStrings.Decrypt("", 57665);
            this.ParamGroupBand.Columns.Add(this.ParamNameColumn);
            this.ParamGroupBand.Name = ResourceStrings.Decrypt("", 58802);
            this.ParamGroupBand.OptionsBand.AllowSize = false;
            this.ParamGroupBand.OptionsBand.FixedWidth = true;
            this.ParamGroupBand.VisibleIndex = 0;
            this.ParamGroupBand.Width = 40;
            // 
            // ParamNameColumn
            // 
            this.ParamNameColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ParamNameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ParamNameColumn.DisplayFormat.FormatString = ResourceStrings.Decrypt("", 59067);
            this.ParamNameColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ParamNameColumn.FieldName = ResourceStrings.Decrypt("", 60314);
            this.ParamNameColumn.Name = ResourceStrings.Decrypt("", 61854);
            this.ParamNameColumn.OptionsColumn.AllowSize = false;
            this.ParamNameColumn.OptionsColumn.FixedWidth = true;
            this.ParamNameColumn.RowCount = 2;
            this.ParamNameColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, ResourceStrings.Decrypt("", 60314), ResourceStrings.Decrypt("", 58219))});
            this.ParamNameColumn.Visible = true;
            this.ParamNameColumn.Width = 40;
            // 
            // ParamValueBand
            // 
            this.ParamValueBand.AppearanceHeader.Options.UseTextOptions = true;
            this.ParamValueBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ParamValueBand.Caption = ResourceStrings.Decrypt("", 60303);
            this.ParamValueBand.Columns.Add(this.ParamValueColumn);
            this.ParamValueBand.Columns.Add(this.ParamStatusColumn);
            this.ParamValueBand.Name = ResourceStrings.Decrypt("", 59568);
            this.ParamValueBand.OptionsBand.AllowSize = false;
            this.ParamValueBand.VisibleIndex = 1;
            this.ParamValueBand.Width = 88;
            // 
            // ParamValueColumn
            // 
            this.ParamValueColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ParamValueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ParamValueColumn.FieldName = ResourceStrings.Decrypt("", 62397);
            this.ParamValueColumn.Name = ResourceStrings.Decrypt("", 60195);
            this.ParamValueColumn.Visible = true;
            this.ParamValueColumn.Width = 88;
            // 
            // ParamStatusColumn
            // 
            this.ParamStatusColumn.AppearanceCell.Font = new System.Drawing.Font(ResourceStrings.Decrypt("", 63289), 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point);
            this.ParamStatusColumn.AppearanceCell.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ParamStatusColumn.AppearanceCell.Options.UseFont = true;
            this.ParamStatusColumn.AppearanceCell.Options.UseForeColor = true;
            this.ParamStatusColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ParamStatusColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ParamStatusColumn.FieldName = ResourceStrings.Decrypt("", 61167);
            this.ParamStatusColumn.Name = ResourceStrings.Decrypt("", 61139);
            this.ParamStatusColumn.RowIndex = 1;
            this.ParamStatusColumn.Visible = true;
            this.ParamStatusColumn.Width = 88;
            // 
            // ParamSettingsBand
            // 
            this.ParamSettingsBand.AppearanceHeader.Options.UseTextOptions = true;
            this.ParamSettingsBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ParamSettingsBand.Caption = ResourceStrings.Decrypt("", 57728);
            this.ParamSettingsBand.Columns.Add(this.ParamUnitColumn);
            this.ParamSettingsBand.Name = ResourceStrings.Decrypt("", 61286);
            this.ParamSettingsBand.OptionsBand.AllowSize = false;
            this.ParamSettingsBand.OptionsBand.FixedWidth = true;
            this.ParamSettingsBand.ToolTip = ResourceStrings.Decrypt("", 57833);
            this.ParamSettingsBand.VisibleIndex = 2;
            this.ParamSettingsBand.Width = 60;
            // 
            // ParamUnitColumn
            // 
            this.ParamUnitColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ParamUnitColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ParamUnitColumn.DisplayFormat.FormatString = ResourceStrings.Decrypt("", 60358);
            this.ParamUnitColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ParamUnitColumn.FieldName = ResourceStrings.Decrypt("", 57592);
            this.ParamUnitColumn.Name = ResourceStrings.Decrypt("", 59456);
            this.ParamUnitColumn.OptionsColumn.FixedWidth = true;
            this.ParamUnitColumn.RowCount = 2;
            this.ParamUnitColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, ResourceStrings.Decrypt("", 57592), ResourceStrings.Decrypt("", 58219))});
            this.ParamUnitColumn.Visible = true;
            this.ParamUnitColumn.Width = 60;
            // 
            // ParamInfoBand
            // 
            this.ParamInfoBand.AppearanceHeader.Options.UseTextOptions = true;
            this.ParamInfoBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ParamInfoBand.Caption = ResourceStrings.Decrypt("", 60114);
            this.ParamInfoBand.Columns.Add(this.ParamMinColumn);
            this.ParamInfoBand.Columns.Add(this.ParamMaxColumn);
            this.ParamInfoBand.Name = ResourceStrings.Decrypt("", 60571);
            this.ParamInfoBand.OptionsBand.AllowSize = false;
            this.ParamInfoBand.OptionsBand.FixedWidth = true;
            this.ParamInfoBand.ToolTip = ResourceStrings.Decrypt("", 60447);
            this.ParamInfoBand.VisibleIndex = 3;
            this.ParamInfoBand.Width = 60;
            // 
            // ParamMinColumn
            // 
            this.ParamMinColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ParamMinColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ParamMinColumn.DisplayFormat.FormatString = ResourceStrings.Decrypt("", 60358);
            this.ParamMinColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ParamMinColumn.FieldName = ResourceStrings.Decrypt("", 59764);
            this.ParamMinColumn.Name = ResourceStrings.Decrypt("", 61461);
            this.ParamMinColumn.OptionsColumn.FixedWidth = true;
            this.ParamMinColumn.Visible = true;
            this.ParamMinColumn.Width = 60;
            // 
            // ParamMaxColumn
            // 
            this.ParamMaxColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ParamMaxColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ParamMaxColumn.DisplayFormat.FormatString = ResourceStrings.Decrypt("", 60358);
            this.ParamMaxColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ParamMaxColumn.FieldName = ResourceStrings.Decrypt("", 59061);
            this.ParamMaxColumn.Name = ResourceStrings.Decrypt("", 61896);
            this.ParamMaxColumn.OptionsColumn.FixedWidth = true;
            this.ParamMaxColumn.RowIndex = 1;
            this.ParamMaxColumn.Visible = true;
            this.ParamMaxColumn.Width = 60;
            // 
            // ParamHintBand
            // 
            this.ParamHintBand.AppearanceHeader.Options.UseTextOptions = true;
            this.ParamHintBand.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ParamHintBand.Caption = ResourceStrings.Decrypt("", 58567);
            this.ParamHintBand.Columns.Add(this.ParamDefaultColumn);
            this.ParamHintBand.Columns.Add(this.ParamHintColumn);
            this.ParamHintBand.Name = ResourceStrings.Decrypt("", 60388);
            this.ParamHintBand.OptionsBand.AllowSize = false;
            this.ParamHintBand.OptionsBand.FixedWidth = true;
            this.ParamHintBand.ToolTip = ResourceStrings.Decrypt("", 58649);
            this.ParamHintBand.VisibleIndex = 4;
            this.ParamHintBand.Width = 120;
            // 
            // ParamDefaultColumn
            // 
            this.ParamDefaultColumn.AppearanceCell.Options.UseTextOptions = true;
            this.ParamDefaultColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ParamDefaultColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ParamDefaultColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ParamDefaultColumn.DisplayFormat.FormatString = ResourceStrings.Decrypt("", 60994);
            this.ParamDefaultColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ParamDefaultColumn.FieldName = ResourceStrings.Decrypt("", 62458);
            this.ParamDefaultColumn.Name = ResourceStrings.Decrypt("", 58041);
            this.ParamDefaultColumn.OptionsColumn.AllowSize = false;
            this.ParamDefaultColumn.OptionsColumn.FixedWidth = true;
            this.ParamDefaultColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, ResourceStrings.Decrypt("", 62458), ResourceStrings.Decrypt("", 60422))});
            this.ParamDefaultColumn.Visible = true;
            this.ParamDefaultColumn.Width = 120;
            // 
            // ParamHintColumn
            // 
            this.ParamHintColumn.AppearanceCell.Options.UseTextOptions = true;
            this.ParamHintColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ParamHintColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ParamHintColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ParamHintColumn.DisplayFormat.FormatString = ResourceStrings.Decrypt("", 60994);
            this.ParamHintColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ParamHintColumn.FieldName = ResourceStrings.Decrypt("", 62878);
            this.ParamHintColumn.Name = ResourceStrings.Decrypt("", 63337);
            this.ParamHintColumn.OptionsColumn.AllowSize = false;
            this.ParamHintColumn.OptionsColumn.FixedWidth = true;
            this.ParamHintColumn.RowIndex = 1;
            this.ParamHintColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, ResourceStrings.Decrypt("", 62878), ResourceStrings.Decrypt("", 60422))});
            this.ParamHintColumn.Visible = true;
            this.ParamHintColumn.Width = 120;
            // 
            // StatisticTabPage
            // 
            this.StatisticTabPage.Name = ResourceStrings.Decrypt("", 57623);
            this.StatisticTabPage.Padding = new System.Windows.Forms.Padding(4);
            this.StatisticTabPage.Size = new System.Drawing.Size(398, 271);
            this.StatisticTabPage.Text = ResourceStrings.Decrypt("", 61002);
            // 
            // BandHeaderMenu
            // 
            this.BandHeaderMenu.Manager = this.MainBarManager;
            this.BandHeaderMenu.Name = ResourceStrings.Decrypt("", 57508);
            this.BandHeaderMenu.Popup += new System.EventHandler(this.UpdateButtonStates);
            // 
            // EntriesPopupMenu
            // 
            this.EntriesPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowHeadersItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowStatisticViewItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ExportItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.CopyItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.HideIntermediateItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ResetLayoutItem, true)});
            this.EntriesPopupMenu.Manager = this.MainBarManager;
            this.EntriesPopupMenu.Name = ResourceStrings.Decrypt("", 59618);
            this.EntriesPopupMenu.Popup += new System.EventHandler(this.UpdateStatButtons);
            // 
            // GridContextMenu
            // 
            this.GridContextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ExportParamsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.NavigateNextItem)});
            this.GridContextMenu.Manager = this.MainBarManager;
            this.GridContextMenu.Name = ResourceStrings.Decrypt("", 58644);
            this.GridContextMenu.Popup += new System.EventHandler(this.OnGridContextMenuPopup);
            // 
            // pnlWait
            // 
            this.pnlWait.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlWait.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlWait.Appearance.Options.UseBackColor = true;
            this.pnlWait.AppearanceCaption.Font = new System.Drawing.Font(ResourceStrings.Decrypt("", 58893), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.pnlWait.AppearanceCaption.Options.UseFont = true;
            this.pnlWait.AppearanceDescription.Font = new System.Drawing.Font(ResourceStrings.Decrypt("", 58893), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.pnlWait.AppearanceDescription.Options.UseFont = true;
            this.pnlWait.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.pnlWait.Caption = "";
            this.pnlWait.Description = ResourceStrings.Decrypt("", 58837);
            this.pnlWait.ImageHorzOffset = 20;
            this.pnlWait.Location = new System.Drawing.Point(320, 141);
            this.pnlWait.Name = ResourceStrings.Decrypt("", 60602);
            this.pnlWait.ShowCaption = false;
            this.pnlWait.Size = new System.Drawing.Size(200, 39);
            this.pnlWait.TabIndex = 10;
            this.pnlWait.Visible = false;
            // 
            // ColumnsMenu
            // 
            this.ColumnsMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowTotalsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowEntriesItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ShowParametersItem)});
            this.ColumnsMenu.Manager = this.MainBarManager;
            this.ColumnsMenu.Name = ResourceStrings.Decrypt("", 60092);
            // 
            // DataViewerPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlWait);
            this.Controls.Add(this.MainSplitContainer);
            this.Controls.Add(this.LeftDock);
            this.Controls.Add(this.RightDock);
            this.Controls.Add(this.BottomDock);
            this.Controls.Add(this.TopDock);
            this.Name = ResourceStrings.Decrypt("", 62982);
            this.ShowHideShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.R;
            this.Size = new System.Drawing.Size(840, 320);
            this.Text = ResourceStrings.Decrypt("", 63727);
            this.SetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.SaveViewSettings);
            this.GetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.LoadSettings);
            this.Load += new System.EventHandler(this.SetupLookUpItems);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceModuleLookUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourceTypeLookUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SchemeLookUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProgressRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EntriesGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BandedView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IconImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EntriesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EntriesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ParametersGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ItemView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer.Panel1)).EndInit();
            this.MainSplitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer.Panel2)).EndInit();
            this.MainSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer)).EndInit();
            this.MainSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ParametersSplitContainer.Panel1)).EndInit();
            this.ParametersSplitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ParametersSplitContainer.Panel2)).EndInit();
            this.ParametersSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ParametersSplitContainer)).EndInit();
            this.ParametersSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.StatisticTabs)).EndInit();
            this.StatisticTabs.ResumeLayout(false);
            this.EntriesTabPage.ResumeLayout(false);
            this.FilesTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AdvancedGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AdvancedFileView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BandHeaderMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EntriesPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GridContextMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ColumnsMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
