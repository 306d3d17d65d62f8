using GarraTix.UI;

namespace AutoGraphReports.UI;

public partial class ReporterPanel : GarraTix.ModuleControl
{
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions1 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject3 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject4 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions2 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject5 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject6 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject7 = new DevExpress.Utils.SerializableAppearanceObject();
        DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject8 = new DevExpress.Utils.SerializableAppearanceObject();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReporterPanel));
        FastReport.Design.DesignerSettings designerSettings = new FastReport.Design.DesignerSettings();
        FastReport.Design.DesignerRestrictions designerRestrictions = new FastReport.Design.DesignerRestrictions();
        FastReport.Export.Email.EmailSettings emailSettings = new FastReport.Export.Email.EmailSettings();
        FastReport.PreviewSettings previewSettings = new FastReport.PreviewSettings();
        FastReport.ReportSettings reportSettings = new FastReport.ReportSettings();
        reportsGroup = new DevExpress.XtraEditors.GroupControl();
        tlReportsList = new DevExpress.XtraTreeList.TreeList();
        reportIdColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        detailColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        repositoryCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
        editableColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        actionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        editTemplateButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        cloneButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
        svgImages = new DevExpress.Utils.SvgImageCollection(components);
        dockTop = new DevExpress.XtraBars.BarDockControl();
        barManager = new DevExpress.XtraBars.BarManager(components);
        mainBar = new DevExpress.XtraBars.Bar();
        FilterButton = new DevExpress.XtraBars.BarButtonItem();
        exportItem = new DevExpress.XtraBars.BarButtonItem();
        exportButton = new DevExpress.XtraBars.BarButtonItem();
        searchButton = new DevExpress.XtraBars.BarButtonItem();
        detailsButton = new DevExpress.XtraBars.BarButtonItem();
        filterButton = new DevExpress.XtraBars.BarButtonItem();
        columnsMenu = new DevExpress.XtraBars.BarSubItem();
        viewListItem = new DevExpress.XtraBars.BarButtonItem();
        viewTreeItem = new DevExpress.XtraBars.BarButtonItem();
        sortItem = new DevExpress.XtraBars.BarButtonItem();
        filterItem = new DevExpress.XtraBars.BarButtonItem();
        optionsMenu = new DevExpress.XtraBars.BarSubItem();
        toolsOptionsItem = new DevExpress.XtraBars.BarButtonItem();
        toolsRefreshItem = new DevExpress.XtraBars.BarButtonItem();
        toolsExitItem = new DevExpress.XtraBars.BarButtonItem();
        deleteButton = new DevExpress.XtraBars.BarButtonItem();
        dockRight = new DevExpress.XtraBars.BarDockControl();
        dockLeft = new DevExpress.XtraBars.BarDockControl();
        dockBottom = new DevExpress.XtraBars.BarDockControl();
        addReportItem = new DevExpress.XtraBars.BarButtonItem();
        pasteButton = new DevExpress.XtraBars.BarButtonItem();
        menuRenameItem = new DevExpress.XtraBars.BarButtonItem();
        menuDeleteItem = new DevExpress.XtraBars.BarButtonItem();
        exportSubItem = new DevExpress.XtraBars.BarSubItem();
        exportPdfItem = new DevExpress.XtraBars.BarButtonItem();
        settingsGroup = new DevExpress.XtraEditors.GroupControl();
        statusLabel = new DevExpress.XtraEditors.LabelControl();
        durationSpin = new DevExpress.XtraEditors.SpinEdit();
        includeHeaders = new DevExpress.XtraEditors.CheckEdit();
        periodLabel = new DevExpress.XtraEditors.LabelControl();
        startDate = new DevExpress.XtraEditors.DateEdit();
        startTime = new DevExpress.XtraEditors.TimeEdit();
        endDate = new DevExpress.XtraEditors.DateEdit();
        endTime = new DevExpress.XtraEditors.TimeEdit();
        modeEdit = new DevExpress.XtraEditors.LookUpEdit();
        selectAllCheck = new DevExpress.XtraEditors.CheckEdit();
        filterLabel = new DevExpress.XtraEditors.LabelControl();
        infoLabel = new DevExpress.XtraEditors.LabelControl();
        sourceTypeCombo = new DevExpress.XtraEditors.ComboBoxEdit();
        contextMenu = new DevExpress.XtraBars.PopupMenu(components);
        layoutControl = new DevExpress.XtraLayout.LayoutControl();
        leftPanel = new DevExpress.XtraEditors.PanelControl();
        tabControl = new DevExpress.XtraTab.XtraTabControl();
        firstTabPage = new DevExpress.XtraTab.XtraTabPage();
        statusPanel = new DevExpress.XtraEditors.PanelControl();
        deviceSelector = new GarraTix.DeviceSelectorControl();
        reportTabPage = new DevExpress.XtraTab.XtraTabPage();
        footerPanel = new DevExpress.XtraEditors.PanelControl();
        rightPanel = new DevExpress.XtraEditors.PanelControl();
        actionButton = new DevExpress.XtraEditors.SimpleButton();
        rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
        treeLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
        panelLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
        buttonLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
        infoLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
        splitterItem = new DevExpress.XtraLayout.SplitterItem();
        environmentSettings = new FastReport.EnvironmentSettings();
        backgroundWorker = new BackgroundWorkerWithToken();
        folderBrowser = new FolderBrowserDialog();
        treeContextMenu = new DevExpress.XtraBars.PopupMenu(components);
        ((System.ComponentModel.ISupportInitialize)dxErrorHelper).BeginInit();
        ((System.ComponentModel.ISupportInitialize)reportsGroup).BeginInit();
        reportsGroup.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)tlReportsList).BeginInit();
        ((System.ComponentModel.ISupportInitialize)repositoryCheckEdit).BeginInit();
        ((System.ComponentModel.ISupportInitialize)editTemplateButtonEdit).BeginInit();
        ((System.ComponentModel.ISupportInitialize)cloneButtonEdit).BeginInit();
        ((System.ComponentModel.ISupportInitialize)svgImages).BeginInit();
        ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
        ((System.ComponentModel.ISupportInitialize)settingsGroup).BeginInit();
        settingsGroup.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)durationSpin.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)includeHeaders.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)startDate.Properties.CalendarTimeProperties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)startDate.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)startTime.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)endDate.Properties.CalendarTimeProperties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)endDate.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)endTime.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)modeEdit.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)selectAllCheck.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)sourceTypeCombo.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)contextMenu).BeginInit();
        ((System.ComponentModel.ISupportInitialize)layoutControl).BeginInit();
        layoutControl.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)leftPanel).BeginInit();
        leftPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)tabControl).BeginInit();
        tabControl.SuspendLayout();
        firstTabPage.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)statusPanel).BeginInit();
        statusPanel.SuspendLayout();
        reportTabPage.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)footerPanel).BeginInit();
        ((System.ComponentModel.ISupportInitialize)rightPanel).BeginInit();
        rightPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)rootLayoutGroup).BeginInit();
        ((System.ComponentModel.ISupportInitialize)treeLayoutItem).BeginInit();
        ((System.ComponentModel.ISupportInitialize)panelLayoutItem).BeginInit();
        ((System.ComponentModel.ISupportInitialize)buttonLayoutItem).BeginInit();
        ((System.ComponentModel.ISupportInitialize)infoLayoutItem).BeginInit();
        ((System.ComponentModel.ISupportInitialize)splitterItem).BeginInit();
        ((System.ComponentModel.ISupportInitialize)treeContextMenu).BeginInit();
        SuspendLayout();
        // 
        // reportsGroup
        // 
        reportsGroup.Controls.Add(tlReportsList);
        reportsGroup.Controls.Add(dockTop);
        reportsGroup.Controls.Add(dockBottom);
        reportsGroup.Controls.Add(dockLeft);
        reportsGroup.Controls.Add(dockRight);
        reportsGroup.Location = new Point(0, 0);
        reportsGroup.Margin = new Padding(4, 3, 4, 3);
        reportsGroup.MinimumSize = new Size(216, 0);
        reportsGroup.Name = ResourceStrings.LookupString(28631);
        reportsGroup.Size = new Size(312, 602);
        reportsGroup.TabIndex = 1;
        reportsGroup.Text = ResourceStrings.LookupString(28613);
        // 
        // tlReportsList
        // 
        tlReportsList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        tlReportsList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            reportIdColumn,
            nameColumn,
            detailColumn,
            editableColumn,
            actionColumn});
        tlReportsList.Dock = DockStyle.Fill;
        tlReportsList.KeyFieldName = "ReportID";
        tlReportsList.Location = new Point(2, 47);
        tlReportsList.Margin = new Padding(4, 3, 4, 3);
        tlReportsList.MinWidth = 23;
        tlReportsList.Name = ResourceStrings.LookupString(28666);
        tlReportsList.OptionsCustomization.AllowQuickHideColumns = false;
        DevExpress.XtraTreeList.TreeListOptionsMenu tlReportsListTreeListOptionsMenu = tlReportsList.OptionsMenu;
        tlReportsListTreeListOptionsMenu.ShowExpandCollapseItems = false;
        tlReportsList.OptionsSelection.EnableAppearanceFocusedCell = false;
        tlReportsList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
        tlReportsList.OptionsView.ShowColumns = false;
        tlReportsList.OptionsView.ShowHorzLines = false;
        tlReportsList.OptionsView.ShowIndicator = false;
        tlReportsList.OptionsView.ShowVertLines = false;
        tlReportsList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            repositoryCheckEdit,
            editTemplateButtonEdit,
            cloneButtonEdit});
        tlReportsList.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowForFocusedRow;
        tlReportsList.Size = new Size(308, 553);
        tlReportsList.StateImageList = svgImages;
        tlReportsList.TabIndex = 0;
        tlReportsList.TreeLevelWidth = 21;
        tlReportsList.GetStateImage += OnGetStateImage;
        tlReportsList.CustomNodeCellEdit += SetCustomCellEditor;
        tlReportsList.FocusedNodeChanged += OnFocusedNodeChanged;
        tlReportsList.CustomColumnSort += OnCustomColumnSort;
        tlReportsList.CustomDrawNodeCell += ColorReportCell;
        tlReportsList.CellValueChanged += OnSelectionColumnChanged;
        tlReportsList.KeyDown += HandleDesignKeyDown;
        tlReportsList.MouseClick += tlReportsList_MouseClick;
        // 
        // reportIdColumn
        // 
        reportIdColumn.FieldName = "ReportID";
        reportIdColumn.MinWidth = 23;
        reportIdColumn.Name = "tcKey";
        reportIdColumn.Width = 87;
        // 
        // nameColumn
        // 
        nameColumn.Caption = "Header";
        nameColumn.FieldName = "ReportName";
        nameColumn.MinWidth = 23;
        nameColumn.Name = "tvcType";
        nameColumn.OptionsColumn.AllowEdit = false;
        nameColumn.OptionsColumn.AllowSort = false;
        nameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        nameColumn.SortOrder = SortOrder.Ascending;
        nameColumn.Visible = true;
        nameColumn.VisibleIndex = 0;
        nameColumn.Width = 87;
        // 
        // detailColumn
        // 
        detailColumn.Caption = "tlcAccess";
        detailColumn.ColumnEdit = repositoryCheckEdit;
        detailColumn.FieldName = "rbcAccess";
        detailColumn.MinWidth = 23;
        detailColumn.Name = "tlcAccess";
        detailColumn.OptionsColumn.AllowSize = false;
        detailColumn.OptionsColumn.AllowSort = false;
        detailColumn.OptionsColumn.FixedWidth = true;
        detailColumn.Width = 58;
        // 
        // repositoryCheckEdit
        // 
        repositoryCheckEdit.AutoHeight = false;
        repositoryCheckEdit.Caption = "Check";
        repositoryCheckEdit.Name = "repositoryItemCheckEdit";
        // 
        // editableColumn
        // 
        editableColumn.Caption = "tlcCheckCommand";
        editableColumn.ColumnEdit = repositoryCheckEdit;
        editableColumn.FieldName = "rsbcCahnge";
        editableColumn.MinWidth = 23;
        editableColumn.Name = "tlcCheckCommand";
        editableColumn.OptionsColumn.AllowSize = false;
        editableColumn.OptionsColumn.AllowSort = false;
        editableColumn.OptionsColumn.FixedWidth = true;
        editableColumn.Width = 58;
        // 
        // actionColumn
        // 
        actionColumn.MinWidth = 23;
        actionColumn.Name = "tlcEditCommand";
        actionColumn.OptionsColumn.AllowSize = false;
        actionColumn.OptionsColumn.AllowSort = false;
        actionColumn.OptionsColumn.FixedWidth = true;
        actionColumn.Width = 23;
        // 
        // editTemplateButtonEdit
        // 
        editTemplateButtonEdit.AutoHeight = false;
        editTemplateButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, ResourceStrings.LookupString(27812), -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, ResourceStrings.LookupString(27812), null, null, DevExpress.Utils.ToolTipAnchor.Default)});
        editTemplateButtonEdit.Name = ResourceStrings.LookupString(21477);
        editTemplateButtonEdit.ButtonClick += HandleDesignButtonPressed;
        // 
        // cloneButtonEdit
        // 
        cloneButtonEdit.AutoHeight = false;
        cloneButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, ResourceStrings.LookupString(27831), -1, true, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, ResourceStrings.LookupString(27831), null, null, DevExpress.Utils.ToolTipAnchor.Default)});
        cloneButtonEdit.Name = ResourceStrings.LookupString(27726);
        cloneButtonEdit.ButtonClick += CloneReport;
        // 
        // svgImages
        // 
        svgImages.Add(ResourceStrings.LookupString(27866), (DevExpress.Utils.Svg.SvgImage)resources.GetObject(ResourceStrings.LookupString(27856)));
        svgImages.Add(ResourceStrings.LookupString(27898), (DevExpress.Utils.Svg.SvgImage)resources.GetObject(ResourceStrings.LookupString(27886)));
        svgImages.Add(ResourceStrings.LookupString(27674), (DevExpress.Utils.Svg.SvgImage)resources.GetObject(ResourceStrings.LookupString(27665)));
        svgImages.Add(ResourceStrings.LookupString(27700), (DevExpress.Utils.Svg.SvgImage)resources.GetObject(ResourceStrings.LookupString(27695)));
        svgImages.Add(ResourceStrings.LookupString(27715), ResourceStrings.LookupString(27768));
        svgImages.Add(ResourceStrings.LookupString(27800), ResourceStrings.LookupString(27798));
        // 
        // dockTop
        // 
        dockTop.CausesValidation = false;
        dockTop.Dock = DockStyle.Left;
        dockTop.Location = new Point(2, 47);
        dockTop.Manager = barManager;
        dockTop.Margin = new Padding(4, 3, 4, 3);
        dockTop.Size = new Size(0, 553);
        // 
        // barManager
        // 
        barManager.AllowCustomization = false;
        barManager.AllowMoveBarOnToolbar = false;
        barManager.AllowQuickCustomization = false;
        barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            mainBar});
        barManager.DockControls.Add(dockRight);
        barManager.DockControls.Add(dockLeft);
        barManager.DockControls.Add(dockTop);
        barManager.DockControls.Add(dockBottom);
        barManager.Form = reportsGroup;
        barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            FilterButton,
            detailsButton,
            filterButton,
            exportButton,
            searchButton,
            exportItem,
            deleteButton,
            addReportItem,
            pasteButton,
            menuRenameItem,
            menuDeleteItem,
            exportSubItem,
            exportPdfItem,
            columnsMenu,
            viewListItem,
            viewTreeItem,
            sortItem,
            filterItem,
            optionsMenu,
            toolsOptionsItem,
            toolsRefreshItem,
            toolsExitItem});
        barManager.MaxItemId = 31;
        barManager.ShortcutItemClick += OnShortcutClick;
        // 
        // mainBar
        // 
        mainBar.BarName = ResourceStrings.LookupString(20966);
        mainBar.DockCol = 0;
        mainBar.DockRow = 0;
        mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
        mainBar.FloatLocation = new Point(377, 135);
        mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(FilterButton),
            new DevExpress.XtraBars.LinkPersistInfo(exportItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(exportButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(searchButton, true),
            new DevExpress.XtraBars.LinkPersistInfo(detailsButton),
            new DevExpress.XtraBars.LinkPersistInfo(filterButton),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, columnsMenu, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, optionsMenu, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(deleteButton, true)});
        mainBar.OptionsBar.AllowQuickCustomization = false;
        mainBar.OptionsBar.DisableClose = true;
        mainBar.OptionsBar.DisableCustomization = true;
        mainBar.OptionsBar.DrawBorder = false;
        mainBar.OptionsBar.DrawDragBorder = false;
        mainBar.OptionsBar.UseWholeRow = true;
        mainBar.Text = ResourceStrings.LookupString(20966);
        // 
        // FilterButton
        // 
        FilterButton.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
        FilterButton.Hint = ResourceStrings.LookupString(21046);
        FilterButton.Id = 0;
        FilterButton.ImageOptions.ImageIndex = 0;
        FilterButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject(ResourceStrings.LookupString(20912));
        FilterButton.Name = ResourceStrings.LookupString(20939);
        FilterButton.ItemClick += UpdateToolbarVisibility;
        // 
        // exportItem
        // 
        exportItem.Hint = ResourceStrings.LookupString(21023);
        exportItem.Id = 7;
        exportItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject(ResourceStrings.LookupString(21032));
        exportItem.Name = ResourceStrings.LookupString(20976);
        exportItem.ItemClick += OnExportItemClick;
        // 
        // exportButton
        // 
        exportButton.Hint = ResourceStrings.LookupString(20996);
        exportButton.Id = 3;
        exportButton.ImageOptions.ImageIndex = 1;
        exportButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject(ResourceStrings.LookupString(20887));
        exportButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut(Keys.Control | Keys.E);
        exportButton.Name = ResourceStrings.LookupString(28299);
        exportButton.ItemClick += AddGroupOrReport;
        // 
        // searchButton
        // 
        searchButton.Hint = ResourceStrings.LookupString(28350);
        searchButton.Id = 6;
        searchButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject(ResourceStrings.LookupString(28336));
        searchButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut(Keys.Control | Keys.G);
        searchButton.Name = ResourceStrings.LookupString(28365);
        searchButton.ItemClick += AddGroup;
        // 
        // detailsButton
        // 
        detailsButton.Hint = ResourceStrings.LookupString(28412);
        detailsButton.Id = 1;
        detailsButton.ImageOptions.ImageIndex = 2;
        detailsButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject(ResourceStrings.LookupString(28407));
        detailsButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut(Keys.Control | Keys.R);
        detailsButton.Name = ResourceStrings.LookupString(28439);
        detailsButton.ItemClick += AddReport;
        // 
        // filterButton
        // 
        filterButton.Hint = ResourceStrings.LookupString(28425);
        filterButton.Id = 2;
        filterButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject(ResourceStrings.LookupString(28416));
        filterButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut(Keys.Control | Keys.Delete);
        filterButton.Name = ResourceStrings.LookupString(28451);
        filterButton.ItemClick += DeleteSelectedReports;
        // 
        // columnsMenu
        // 
        columnsMenu.Id = 22;
        columnsMenu.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject(ResourceStrings.LookupString(28496));
        columnsMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(viewListItem),
            new DevExpress.XtraBars.LinkPersistInfo(viewTreeItem),
            new DevExpress.XtraBars.LinkPersistInfo(sortItem),
            new DevExpress.XtraBars.LinkPersistInfo(filterItem)});
        columnsMenu.Name = ResourceStrings.LookupString(28520);
        // 
        // viewListItem
        // 
        viewListItem.Caption = ResourceStrings.LookupString(28570);
        viewListItem.Id = 23;
        viewListItem.Name = ResourceStrings.LookupString(28547);
        viewListItem.ItemClick += ShowAllReports;
        // 
        // viewTreeItem
        // 
        viewTreeItem.Caption = ResourceStrings.LookupString(28588);
        viewTreeItem.Id = 24;
        viewTreeItem.Name = ResourceStrings.LookupString(28648);
        viewTreeItem.ItemClick += HideAllReports;
        // 
        // sortItem
        // 
        sortItem.Caption = ResourceStrings.LookupString(26651);
        sortItem.Id = 25;
        sortItem.Name = ResourceStrings.LookupString(26683);
        sortItem.ItemClick += ShowNonRootReports;
        // 
        // filterItem
        // 
        filterItem.Caption = ResourceStrings.LookupString(26662);
        filterItem.Id = 26;
        filterItem.Name = ResourceStrings.LookupString(26695);
        filterItem.ItemClick += ShowRootReportsOnly;
        // 
        // optionsMenu
        // 
        optionsMenu.Id = 27;
        optionsMenu.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject(ResourceStrings.LookupString(26737));
        optionsMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(toolsOptionsItem),
            new DevExpress.XtraBars.LinkPersistInfo(toolsRefreshItem),
            new DevExpress.XtraBars.LinkPersistInfo(toolsExitItem)});
        optionsMenu.Name = ResourceStrings.LookupString(26760);
        // 
        // toolsOptionsItem
        // 
        toolsOptionsItem.Caption = ResourceStrings.LookupString(26809);
        toolsOptionsItem.Id = 28;
        toolsOptionsItem.Name = ResourceStrings.LookupString(26840);
        toolsOptionsItem.ItemClick += ClearOperativeReports;
        // 
        // toolsRefreshItem
        // 
        toolsRefreshItem.Caption = ResourceStrings.LookupString(26822);
        toolsRefreshItem.Id = 29;
        toolsRefreshItem.Name = ResourceStrings.LookupString(26848);
        toolsRefreshItem.ItemClick += MarkNonRootAsOperative;
        // 
        // toolsExitItem
        // 
        toolsExitItem.Caption = ResourceStrings.LookupString(26893);
        toolsExitItem.Id = 30;
        toolsExitItem.Name = ResourceStrings.LookupString(26920);
        toolsExitItem.ItemClick += MarkRootReportsAsOperative;
        // 
        // deleteButton
        // 
        deleteButton.Hint = ResourceStrings.LookupString(26964);
        deleteButton.Id = 8;
        deleteButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject(ResourceStrings.LookupString(27005));
        deleteButton.Name = ResourceStrings.LookupString(27021);
        deleteButton.ItemClick += OpenOutputFolder;
        // 
        // dockRight
        // 
        dockRight.CausesValidation = false;
        dockRight.Dock = DockStyle.Top;
        dockRight.Location = new Point(2, 23);
        dockRight.Manager = barManager;
        dockRight.Margin = new Padding(4, 3, 4, 3);
        dockRight.Size = new Size(308, 24);
        // 
        // dockLeft
        // 
        dockLeft.CausesValidation = false;
        dockLeft.Dock = DockStyle.Bottom;
        dockLeft.Location = new Point(2, 600);
        dockLeft.Manager = barManager;
        dockLeft.Margin = new Padding(4, 3, 4, 3);
        dockLeft.Size = new Size(308, 0);
        // 
        // dockBottom
        // 
        dockBottom.CausesValidation = false;
        dockBottom.Dock = DockStyle.Right;
        dockBottom.Location = new Point(310, 47);
        dockBottom.Manager = barManager;
        dockBottom.Margin = new Padding(4, 3, 4, 3);
        dockBottom.Size = new Size(0, 553);
        // 
        // addReportItem
        // 
        addReportItem.Caption = ResourceStrings.LookupString(27120);
        addReportItem.Id = 9;
        addReportItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject(ResourceStrings.LookupString(27111));
        addReportItem.Name = ResourceStrings.LookupString(27136);
        addReportItem.ItemClick += OnCopyClick;
        // 
        // pasteButton
        // 
        pasteButton.Caption = ResourceStrings.LookupString(27195);
        pasteButton.Id = 10;
        pasteButton.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject(ResourceStrings.LookupString(27179));
        pasteButton.Name = ResourceStrings.LookupString(27205);
        pasteButton.ItemClick += OnPasteClick;
        // 
        // menuRenameItem
        // 
        menuRenameItem.Caption = ResourceStrings.LookupString(27257);
        menuRenameItem.Id = 11;
        menuRenameItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject(ResourceStrings.LookupString(27241));
        menuRenameItem.Name = ResourceStrings.LookupString(27271);
        menuRenameItem.ItemClick += AddGroupOrReport;
        // 
        // menuDeleteItem
        // 
        menuDeleteItem.Caption = ResourceStrings.LookupString(28425);
        menuDeleteItem.Id = 13;
        menuDeleteItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject(ResourceStrings.LookupString(27319));
        menuDeleteItem.Name = ResourceStrings.LookupString(27343);
        menuDeleteItem.ItemClick += DeleteSelectedReports;
        // 
        // exportSubItem
        // 
        exportSubItem.Caption = ResourceStrings.LookupString(27385);
        exportSubItem.Id = 15;
        exportSubItem.Name = ResourceStrings.LookupString(27375);
        // 
        // exportPdfItem
        // 
        exportPdfItem.Caption = ResourceStrings.LookupString(27812);
        exportPdfItem.Id = 16;
        exportPdfItem.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject(ResourceStrings.LookupString(27421));
        exportPdfItem.Name = ResourceStrings.LookupString(27446);
        exportPdfItem.ItemClick += OnRebuildMenuClick;
        // 
        // settingsGroup
        // 
        settingsGroup.Controls.Add(statusLabel);
        settingsGroup.Controls.Add(durationSpin);
        settingsGroup.Controls.Add(includeHeaders);
        settingsGroup.Controls.Add(periodLabel);
        settingsGroup.Controls.Add(startDate);
        settingsGroup.Controls.Add(startTime);
        settingsGroup.Controls.Add(endDate);
        settingsGroup.Controls.Add(endTime);
        settingsGroup.Controls.Add(modeEdit);
        settingsGroup.Controls.Add(selectAllCheck);
        settingsGroup.Controls.Add(filterLabel);
        settingsGroup.Controls.Add(infoLabel);
        settingsGroup.Controls.Add(sourceTypeCombo);
        settingsGroup.Location = new Point(322, 0);
        settingsGroup.Margin = new Padding(0);
        settingsGroup.MinimumSize = new Size(0, 206);
        settingsGroup.Name = ResourceStrings.LookupString(28062);
        barManager.SetPopupContextMenu(settingsGroup, contextMenu);
        settingsGroup.Size = new Size(323, 206);
        settingsGroup.TabIndex = 2;
        settingsGroup.Text = ResourceStrings.LookupString(28044);
        // 
        // statusLabel
        // 
        statusLabel.Location = new Point(13, 34);
        statusLabel.Name = ResourceStrings.LookupString(28092);
        statusLabel.Size = new Size(52, 13);
        statusLabel.TabIndex = 18;
        statusLabel.Text = ResourceStrings.LookupString(28082);
        // 
        // durationSpin
        // 
        durationSpin.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
        durationSpin.Enabled = false;
        durationSpin.Location = new Point(252, 147);
        durationSpin.Margin = new Padding(4, 3, 4, 3);
        durationSpin.Name = ResourceStrings.LookupString(28069);
        durationSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        durationSpin.Properties.IsFloatValue = false;
        durationSpin.Properties.Mask.EditMask = ResourceStrings.LookupString(28122);
        durationSpin.Properties.MaxValue = new decimal(new int[] { 10, 0, 0, 0 });
        durationSpin.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
        durationSpin.Properties.NullText = ResourceStrings.LookupString(28118);
        durationSpin.Size = new Size(52, 20);
        durationSpin.TabIndex = 16;
        // 
        // includeHeaders
        // 
        includeHeaders.DataBindings.Add(new Binding(ResourceStrings.LookupString(21149), dxErrorHelper, ResourceStrings.LookupString(28112), true));
        includeHeaders.Location = new Point(13, 175);
        includeHeaders.Margin = new Padding(4, 3, 4, 3);
        includeHeaders.Name = ResourceStrings.LookupString(28105);
        includeHeaders.Properties.Caption = ResourceStrings.LookupString(28157);
        includeHeaders.Size = new Size(231, 20);
        includeHeaders.TabIndex = 17;
        // 
        // periodLabel
        // 
        periodLabel.Location = new Point(13, 121);
        periodLabel.Margin = new Padding(4, 3, 4, 3);
        periodLabel.Name = ResourceStrings.LookupString(27918);
        periodLabel.Size = new Size(60, 13);
        periodLabel.TabIndex = 15;
        periodLabel.Text = ResourceStrings.LookupString(27964);
        // 
        // startDate
        // 
        startDate.EditValue = new DateTime(2014, 1, 1, 0, 0, 0, 0);
        startDate.Location = new Point(187, 60);
        startDate.Margin = new Padding(0);
        startDate.Name = ResourceStrings.LookupString(27952);
        startDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
        startDate.Properties.Appearance.Options.UseTextOptions = true;
        startDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        startDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        startDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        startDate.Properties.DisplayFormat.FormatString = ResourceStrings.LookupString(21443);
        startDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        startDate.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
        startDate.Properties.Mask.EditMask = ResourceStrings.LookupString(21443);
        startDate.Size = new Size(117, 20);
        startDate.TabIndex = 12;
        startDate.EditValueChanged += OnPeriodChanged;
        // 
        // startTime
        // 
        startTime.EditValue = new DateTime(2014, 1, 1, 0, 0, 0, 0);
        startTime.Location = new Point(83, 60);
        startTime.Margin = new Padding(0, 0, 5, 0);
        startTime.Name = ResourceStrings.LookupString(27942);
        startTime.Properties.Appearance.Options.UseTextOptions = true;
        startTime.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        startTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        startTime.Properties.Mask.UseMaskAsDisplayFormat = true;
        startTime.Size = new Size(103, 20);
        startTime.TabIndex = 10;
        startTime.EditValueChanged += OnPeriodChanged;
        // 
        // endDate
        // 
        endDate.EditValue = new DateTime(2014, 1, 1, 0, 0, 0, 0);
        endDate.Location = new Point(187, 89);
        endDate.Margin = new Padding(0);
        endDate.Name = ResourceStrings.LookupString(21455);
        endDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
        endDate.Properties.Appearance.Options.UseTextOptions = true;
        endDate.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        endDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        endDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        endDate.Properties.DisplayFormat.FormatString = ResourceStrings.LookupString(21443);
        endDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        endDate.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
        endDate.Properties.Mask.EditMask = ResourceStrings.LookupString(21443);
        endDate.Size = new Size(117, 20);
        endDate.TabIndex = 13;
        endDate.EditValueChanged += OnPeriodChanged;
        // 
        // endTime
        // 
        endTime.EditValue = new DateTime(2014, 1, 1, 0, 0, 0, 0);
        endTime.Location = new Point(83, 89);
        endTime.Margin = new Padding(0, 0, 5, 0);
        endTime.Name = ResourceStrings.LookupString(21489);
        endTime.Properties.Appearance.Options.UseTextOptions = true;
        endTime.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        endTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
        endTime.Properties.Mask.UseMaskAsDisplayFormat = true;
        endTime.Size = new Size(103, 20);
        endTime.TabIndex = 11;
        endTime.EditValueChanged += OnPeriodChanged;
        // 
        // modeEdit
        // 
        modeEdit.Location = new Point(83, 31);
        modeEdit.Margin = new Padding(0);
        modeEdit.Name = ResourceStrings.LookupString(21060);
        modeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.SpinLeft),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.SpinRight)});
        modeEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(ResourceStrings.LookupString(21109), ResourceStrings.LookupString(21101), 23, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
        modeEdit.Properties.DisplayMember = ResourceStrings.LookupString(21109);
        modeEdit.Properties.NullText = "";
        modeEdit.Properties.ValueMember = ResourceStrings.LookupString(21095);
        modeEdit.Size = new Size(221, 20);
        modeEdit.TabIndex = 9;
        modeEdit.ButtonClick += OnTimeSpanButtonPressed;
        modeEdit.EditValueChanged += OnModeChanged;
        // 
        // selectAllCheck
        // 
        selectAllCheck.DataBindings.Add(new Binding(ResourceStrings.LookupString(21149), dxErrorHelper, ResourceStrings.LookupString(21143), true));
        selectAllCheck.Location = new Point(13, 147);
        selectAllCheck.Margin = new Padding(4, 3, 4, 3);
        selectAllCheck.Name = ResourceStrings.LookupString(21125);
        selectAllCheck.Properties.Caption = ResourceStrings.LookupString(21174);
        selectAllCheck.Size = new Size(231, 20);
        selectAllCheck.TabIndex = 15;
        selectAllCheck.CheckedChanged += OnTripSeparateCheckChanged;
        // 
        // filterLabel
        // 
        filterLabel.Location = new Point(13, 92);
        filterLabel.Margin = new Padding(4, 3, 4, 3);
        filterLabel.Name = ResourceStrings.LookupString(21202);
        filterLabel.Size = new Size(14, 13);
        filterLabel.TabIndex = 3;
        filterLabel.Text = ResourceStrings.LookupString(21184);
        // 
        // infoLabel
        // 
        infoLabel.Location = new Point(13, 63);
        infoLabel.Margin = new Padding(4, 3, 4, 3);
        infoLabel.Name = ResourceStrings.LookupString(21244);
        infoLabel.Size = new Size(26, 13);
        infoLabel.TabIndex = 2;
        infoLabel.Text = ResourceStrings.LookupString(21234);
        // 
        // sourceTypeCombo
        // 
        sourceTypeCombo.Location = new Point(187, 118);
        sourceTypeCombo.Margin = new Padding(4, 3, 4, 3);
        sourceTypeCombo.MenuManager = barManager;
        sourceTypeCombo.Name = ResourceStrings.LookupString(27063);
        sourceTypeCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        sourceTypeCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        sourceTypeCombo.Size = new Size(117, 20);
        sourceTypeCombo.TabIndex = 14;
        // 
        // contextMenu
        // 
        contextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(addReportItem),
            new DevExpress.XtraBars.LinkPersistInfo(pasteButton)});
        contextMenu.Manager = barManager;
        contextMenu.Name = ResourceStrings.LookupString(27046);
        contextMenu.BeforePopup += UpdatePasteAvailability;
        // 
        // layoutControl
        // 
        layoutControl.AllowCustomization = false;
        layoutControl.Controls.Add(leftPanel);
        layoutControl.Controls.Add(rightPanel);
        layoutControl.Controls.Add(reportsGroup);
        layoutControl.Controls.Add(settingsGroup);
        layoutControl.Dock = DockStyle.Fill;
        layoutControl.Location = new Point(0, 0);
        layoutControl.Margin = new Padding(4, 3, 4, 3);
        layoutControl.Name = ResourceStrings.LookupString(27093);
        layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(958, 335, 533, 494);
        layoutControl.Root = rootLayoutGroup;
        layoutControl.Size = new Size(645, 650);
        layoutControl.TabIndex = 3;
        // 
        // leftPanel
        // 
        leftPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        leftPanel.Controls.Add(tabControl);
        leftPanel.Location = new Point(322, 206);
        leftPanel.Margin = new Padding(4, 3, 4, 3);
        leftPanel.Name = ResourceStrings.LookupString(27076);
        leftPanel.Padding = new Padding(0, 8, 0, 0);
        leftPanel.Size = new Size(323, 396);
        leftPanel.TabIndex = 5;
        // 
        // tabControl
        // 
        tabControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        tabControl.Dock = DockStyle.Fill;
        tabControl.Location = new Point(0, 8);
        tabControl.Margin = new Padding(4, 3, 4, 3);
        tabControl.Name = ResourceStrings.LookupString(28173);
        tabControl.SelectedTabPage = firstTabPage;
        tabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
        tabControl.Size = new Size(323, 388);
        tabControl.TabIndex = 5;
        tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            firstTabPage,
            reportTabPage});
        tabControl.SelectedPageChanged += OnTabPageChanged;
        // 
        // firstTabPage
        // 
        firstTabPage.Controls.Add(statusPanel);
        firstTabPage.Margin = new Padding(4, 3, 4, 3);
        firstTabPage.Name = ResourceStrings.LookupString(28160);
        firstTabPage.Padding = new Padding(8);
        firstTabPage.Size = new Size(321, 386);
        firstTabPage.Text = ResourceStrings.LookupString(28214);
        // 
        // statusPanel
        // 
        statusPanel.Controls.Add(deviceSelector);
        statusPanel.Dock = DockStyle.Fill;
        statusPanel.Location = new Point(8, 8);
        statusPanel.Margin = new Padding(4, 3, 4, 3);
        statusPanel.Name = ResourceStrings.LookupString(28202);
        statusPanel.Size = new Size(305, 370);
        statusPanel.TabIndex = 5;
        // 
        // deviceSelector
        // 
        deviceSelector.Dock = DockStyle.Fill;
        deviceSelector.Location = new Point(2, 2);
        deviceSelector.Margin = new Padding(4, 3, 4, 3);
        deviceSelector.Name = ResourceStrings.LookupString(28248);
        deviceSelector.Size = new Size(301, 366);
        deviceSelector.TabIndex = 0;
        deviceSelector.ViewOptions.Number = true;
        // 
        // reportTabPage
        // 
        reportTabPage.Controls.Add(footerPanel);
        reportTabPage.Margin = new Padding(4, 3, 4, 3);
        reportTabPage.Name = ResourceStrings.LookupString(21224);
        reportTabPage.Size = new Size(321, 386);
        reportTabPage.Text = ResourceStrings.LookupString(21274);
        // 
        // footerPanel
        // 
        footerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        footerPanel.Dock = DockStyle.Fill;
        footerPanel.Location = new Point(0, 0);
        footerPanel.Margin = new Padding(4, 3, 4, 3);
        footerPanel.Name = ResourceStrings.LookupString(21258);
        footerPanel.Padding = new Padding(8);
        footerPanel.Size = new Size(321, 386);
        footerPanel.TabIndex = 0;
        // 
        // rightPanel
        // 
        rightPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        rightPanel.Controls.Add(actionButton);
        rightPanel.Location = new Point(0, 602);
        rightPanel.Margin = new Padding(4, 3, 4, 3);
        rightPanel.Name = ResourceStrings.LookupString(21302);
        rightPanel.Size = new Size(645, 48);
        rightPanel.TabIndex = 4;
        // 
        // actionButton
        // 
        actionButton.Anchor = AnchorStyles.Bottom;
        actionButton.Location = new Point(227, 10);
        actionButton.Margin = new Padding(4, 3, 4, 3);
        actionButton.Name = ResourceStrings.LookupString(21284);
        actionButton.Size = new Size(191, 28);
        actionButton.TabIndex = 1;
        actionButton.Text = ResourceStrings.LookupString(21283);
        actionButton.Click += OnGenerateClick;
        // 
        // rootLayoutGroup
        // 
        rootLayoutGroup.CustomizationFormText = ResourceStrings.LookupString(21331);
        rootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        rootLayoutGroup.GroupBordersVisible = false;
        rootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            treeLayoutItem,
            panelLayoutItem,
            buttonLayoutItem,
            infoLayoutItem,
            splitterItem});
        rootLayoutGroup.Name = ResourceStrings.LookupString(21331);
        rootLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        rootLayoutGroup.Size = new Size(645, 650);
        rootLayoutGroup.TextVisible = false;
        // 
        // treeLayoutItem
        // 
        treeLayoutItem.Control = reportsGroup;
        treeLayoutItem.CustomizationFormText = ResourceStrings.LookupString(28151);
        treeLayoutItem.Location = new Point(0, 0);
        treeLayoutItem.MinSize = new Size(220, 28);
        treeLayoutItem.Name = ResourceStrings.LookupString(28151);
        treeLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        treeLayoutItem.Size = new Size(312, 602);
        treeLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        treeLayoutItem.TextSize = new Size(0, 0);
        treeLayoutItem.TextVisible = false;
        // 
        // panelLayoutItem
        // 
        panelLayoutItem.Control = settingsGroup;
        panelLayoutItem.CustomizationFormText = ResourceStrings.LookupString(28130);
        panelLayoutItem.Location = new Point(322, 0);
        panelLayoutItem.MaxSize = new Size(0, 206);
        panelLayoutItem.MinSize = new Size(309, 206);
        panelLayoutItem.Name = ResourceStrings.LookupString(28130);
        panelLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        panelLayoutItem.Size = new Size(323, 206);
        panelLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        panelLayoutItem.TextSize = new Size(0, 0);
        panelLayoutItem.TextVisible = false;
        // 
        // buttonLayoutItem
        // 
        buttonLayoutItem.Control = rightPanel;
        buttonLayoutItem.CustomizationFormText = "lcItemTreeList";
        buttonLayoutItem.Location = new Point(0, 602);
        buttonLayoutItem.MaxSize = new Size(0, 48);
        buttonLayoutItem.MinSize = new Size(121, 48);
        buttonLayoutItem.Name = "lcItemTreeList";
        buttonLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        buttonLayoutItem.Size = new Size(645, 48);
        buttonLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        buttonLayoutItem.TextSize = new Size(0, 0);
        buttonLayoutItem.TextVisible = false;
        // 
        // infoLayoutItem
        // 
        infoLayoutItem.Control = leftPanel;
        infoLayoutItem.CustomizationFormText = "lcItemNotes";
        infoLayoutItem.Location = new Point(322, 206);
        infoLayoutItem.Name = "lcItemNotes";
        infoLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        infoLayoutItem.Size = new Size(323, 396);
        infoLayoutItem.TextSize = new Size(0, 0);
        infoLayoutItem.TextVisible = false;
        // 
        // splitterItem
        // 
        splitterItem.AllowHotTrack = true;
        splitterItem.CustomizationFormText = "SplitterItem";
        splitterItem.Location = new Point(312, 0);
        splitterItem.Name = "SplitterItem";
        splitterItem.Size = new Size(10, 602);
        // 
        // designerSettings
        // 
        designerSettings.ApplicationConnection = null;
        designerSettings.DefaultFont = new Font("Tahoma", 10F);
        designerSettings.EmbeddedPreview = false;
        designerSettings.Icon = null;
        designerSettings.Restrictions = designerRestrictions;
        designerSettings.ShowInTaskbar = true;
        designerSettings.Text = "";
        environmentSettings.DesignerSettings = designerSettings;
        // 
        // emailSettings
        // 
        emailSettings.Address = "";
        emailSettings.Host = "";
        emailSettings.MessageTemplate = "";
        emailSettings.Name = "";
        emailSettings.Password = "";
        emailSettings.UserName = "";
        environmentSettings.EmailSettings = emailSettings;
        // 
        // previewSettings
        // 
        previewSettings.Buttons = FastReport.PreviewButtons.Print | FastReport.PreviewButtons.Open | FastReport.PreviewButtons.Save | FastReport.PreviewButtons.Email | FastReport.PreviewButtons.Find | FastReport.PreviewButtons.Zoom | FastReport.PreviewButtons.Outline | FastReport.PreviewButtons.Edit | FastReport.PreviewButtons.Watermark | FastReport.PreviewButtons.Navigator | FastReport.PreviewButtons.Close;
        previewSettings.Clouds = FastReport.PreviewClouds.None;
        previewSettings.Exports = (FastReport.PreviewExports)50331646;
        previewSettings.Icon = (Icon)resources.GetObject(ResourceStrings.LookupString(28231));
        previewSettings.SaveInitialDirectory = null;
        previewSettings.ShowInTaskbar = true;
        previewSettings.Text = "";
        environmentSettings.PreviewSettings = previewSettings;
        // 
        // reportSettings
        // 
        reportSettings.ImageLocationRoot = null;
        environmentSettings.ReportSettings = reportSettings;
        environmentSettings.UIStyle = FastReport.Utils.UIStyle.Office2007Silver;
        // 
        // backgroundWorker
        // 
        backgroundWorker.WorkerReportsProgress = true;
        backgroundWorker.WorkerSupportsCancellation = true;
        backgroundWorker.DoWork += OnReportDoWork;
        backgroundWorker.ProgressChanged += OnReportProgressChanged;
        backgroundWorker.RunWorkerCompleted += OnReportCompleted;
        // 
        // treeContextMenu
        // 
        treeContextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(menuRenameItem),
            new DevExpress.XtraBars.LinkPersistInfo(exportPdfItem),
            new DevExpress.XtraBars.LinkPersistInfo(exportSubItem),
            new DevExpress.XtraBars.LinkPersistInfo(menuDeleteItem)});
        treeContextMenu.Manager = barManager;
        treeContextMenu.Name = "popupMenu";
        // 
        // ReporterPanel
        // 
        AutoScaleDimensions = new SizeF(96F, 96F);
        AutoScaleMode = AutoScaleMode.Dpi;
        Controls.Add(layoutControl);
        Margin = new Padding(5, 3, 5, 3);
        MinimumSize = new Size(496, 312);
        Name = "ReporterPanel";
        Size = new Size(645, 650);
        Text = "ReporterPanel";
        SetControlSettings += SaveSettings;
        GetControlSettings += RestoreSettings;
        Load += OnPanelLoad;
        ((System.ComponentModel.ISupportInitialize)dxErrorHelper).EndInit();
        ((System.ComponentModel.ISupportInitialize)reportsGroup).EndInit();
        reportsGroup.ResumeLayout(false);
        reportsGroup.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)tlReportsList).EndInit();
        ((System.ComponentModel.ISupportInitialize)repositoryCheckEdit).EndInit();
        ((System.ComponentModel.ISupportInitialize)editTemplateButtonEdit).EndInit();
        ((System.ComponentModel.ISupportInitialize)cloneButtonEdit).EndInit();
        ((System.ComponentModel.ISupportInitialize)svgImages).EndInit();
        ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
        ((System.ComponentModel.ISupportInitialize)settingsGroup).EndInit();
        settingsGroup.ResumeLayout(false);
        settingsGroup.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)durationSpin.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)includeHeaders.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)startDate.Properties.CalendarTimeProperties).EndInit();
        ((System.ComponentModel.ISupportInitialize)startDate.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)startTime.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)endDate.Properties.CalendarTimeProperties).EndInit();
        ((System.ComponentModel.ISupportInitialize)endDate.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)endTime.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)modeEdit.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)selectAllCheck.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)sourceTypeCombo.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)contextMenu).EndInit();
        ((System.ComponentModel.ISupportInitialize)layoutControl).EndInit();
        layoutControl.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)leftPanel).EndInit();
        leftPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)tabControl).EndInit();
        tabControl.ResumeLayout(false);
        firstTabPage.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)statusPanel).EndInit();
        statusPanel.ResumeLayout(false);
        reportTabPage.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)footerPanel).EndInit();
        ((System.ComponentModel.ISupportInitialize)rightPanel).EndInit();
        rightPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)rootLayoutGroup).EndInit();
        ((System.ComponentModel.ISupportInitialize)treeLayoutItem).EndInit();
        ((System.ComponentModel.ISupportInitialize)panelLayoutItem).EndInit();
        ((System.ComponentModel.ISupportInitialize)buttonLayoutItem).EndInit();
        ((System.ComponentModel.ISupportInitialize)infoLayoutItem).EndInit();
        ((System.ComponentModel.ISupportInitialize)splitterItem).EndInit();
        ((System.ComponentModel.ISupportInitialize)treeContextMenu).EndInit();
        ResumeLayout(false);
    }
}
