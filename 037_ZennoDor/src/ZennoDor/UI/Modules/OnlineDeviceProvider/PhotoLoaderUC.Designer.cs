namespace ZennoDor.UI.Modules.OnlineDeviceProvider
{
    partial class PhotoLoaderUC
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotoLoaderUC));
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.btnInfo = new DevExpress.XtraBars.BarButtonItem();
            this.beiCameraType = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.btnReadPhotos = new DevExpress.XtraBars.BarButtonItem();
            this.btnCancel = new DevExpress.XtraBars.BarButtonItem();
            this.beiProgress = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.btnSelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnDeselectAll = new DevExpress.XtraBars.BarButtonItem();
            this.btnGrouped = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.clPhotoHasSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.clPhotoDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clPhotoGroupByHost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clPhotoStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clPhotoDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clPhotoInfo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.clPhotoNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.mmoProgressInfo = new DevExpress.XtraEditors.MemoEdit();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmoProgressInfo.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(ResourceStrings.Decrypt("", 61031))));
            this.imageCollection1.InsertGalleryImage(ResourceStrings.Decrypt("", 59964), ResourceStrings.Decrypt("", 58958), DevExpress.Images.ImageResourceCache.Default.GetImage(ResourceStrings.Decrypt("", 58958)), 0);
            this.imageCollection1.Images.SetKeyName(0, ResourceStrings.Decrypt("", 59964));
            this.imageCollection1.Images.SetKeyName(1, ResourceStrings.Decrypt("", 59654));
            this.imageCollection1.Images.SetKeyName(2, ResourceStrings.Decrypt("", 61650));
            this.imageCollection1.Images.SetKeyName(3, ResourceStrings.Decrypt("", 61331));
            this.imageCollection1.Images.SetKeyName(4, ResourceStrings.Decrypt("", 58009));
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1,
            this.bar2});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Images = this.imageCollection1;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnInfo,
            this.btnCancel,
            this.btnReadPhotos,
            this.beiProgress,
            this.btnGrouped,
            this.btnSelectAll,
            this.btnDeselectAll,
            this.beiCameraType});
            this.barManager1.MaxItemId = 13;
            this.barManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar1,
            this.repositoryItemTextEdit1,
            this.repositoryItemCheckEdit2,
            this.repositoryItemComboBox1});
            // 
            // bar1
            // 
            this.bar1.BarName = ResourceStrings.Decrypt("", 59090);
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnInfo),
            new DevExpress.XtraBars.LinkPersistInfo(this.beiCameraType),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnReadPhotos, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCancel),
            new DevExpress.XtraBars.LinkPersistInfo(this.beiProgress)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = ResourceStrings.Decrypt("", 59090);
            // 
            // btnInfo
            // 
            this.btnInfo.Caption = ResourceStrings.Decrypt("", 59133);
            this.btnInfo.Id = 0;
            this.btnInfo.ImageOptions.ImageIndex = 0;
            this.btnInfo.Name = ResourceStrings.Decrypt("", 57892);
            this.btnInfo.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnInfoItemClick);
            // 
            // beiCameraType
            // 
            this.beiCameraType.Edit = this.repositoryItemComboBox1;
            this.beiCameraType.EditValue = ResourceStrings.Decrypt("", 60347);
            this.beiCameraType.EditWidth = 119;
            this.beiCameraType.Id = 12;
            this.beiCameraType.Name = ResourceStrings.Decrypt("", 58886);
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.DropDownRows = 2;
            this.repositoryItemComboBox1.Items.AddRange(new object[] {
            ResourceStrings.Decrypt("", 60347),
            ResourceStrings.Decrypt("", 62262)});
            this.repositoryItemComboBox1.Name = ResourceStrings.Decrypt("", 57431);
            this.repositoryItemComboBox1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // btnReadPhotos
            // 
            this.btnReadPhotos.Caption = ResourceStrings.Decrypt("", 58538);
            this.btnReadPhotos.Enabled = false;
            this.btnReadPhotos.Id = 2;
            this.btnReadPhotos.ImageOptions.SvgImage = ZennoDor.UI.Properties.Resources.wzg;
            this.btnReadPhotos.Name = ResourceStrings.Decrypt("", 63340);
            this.btnReadPhotos.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnReadPhotos.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnReadPhotosItemClick);
            // 
            // btnCancel
            // 
            this.btnCancel.Caption = ResourceStrings.Decrypt("", 61026);
            this.btnCancel.Enabled = false;
            this.btnCancel.Id = 1;
            this.btnCancel.ImageOptions.SvgImage = ZennoDor.UI.Properties.Resources.xjn;
            this.btnCancel.Name = ResourceStrings.Decrypt("", 60920);
            this.btnCancel.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.btnCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCancelItemClick);
            // 
            // beiProgress
            // 
            this.beiProgress.Edit = this.repositoryItemProgressBar1;
            this.beiProgress.EditWidth = 85;
            this.beiProgress.Id = 4;
            this.beiProgress.Name = ResourceStrings.Decrypt("", 59344);
            this.beiProgress.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = ResourceStrings.Decrypt("", 59215);
            this.repositoryItemProgressBar1.ShowTitle = true;
            // 
            // bar2
            // 
            this.bar2.BarName = ResourceStrings.Decrypt("", 63241);
            this.bar2.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Top;
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeselectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnGrouped, true)});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawBorder = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = ResourceStrings.Decrypt("", 63241);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Enabled = false;
            this.btnSelectAll.Hint = ResourceStrings.Decrypt("", 61029);
            this.btnSelectAll.Id = 10;
            this.btnSelectAll.ImageOptions.ImageIndex = 3;
            this.btnSelectAll.Name = ResourceStrings.Decrypt("", 58434);
            this.btnSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSelectAllItemClick);
            // 
            // btnDeselectAll
            // 
            this.btnDeselectAll.Enabled = false;
            this.btnDeselectAll.Hint = ResourceStrings.Decrypt("", 62650);
            this.btnDeselectAll.Id = 11;
            this.btnDeselectAll.ImageOptions.ImageIndex = 4;
            this.btnDeselectAll.Name = ResourceStrings.Decrypt("", 61837);
            this.btnDeselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeselectAllItemClick);
            // 
            // btnGrouped
            // 
            this.btnGrouped.Id = 5;
            this.btnGrouped.ImageOptions.ImageIndex = 2;
            this.btnGrouped.Name = ResourceStrings.Decrypt("", 63167);
            this.btnGrouped.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnGroupedClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(504, 24);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 400);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(504, 24);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 376);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(504, 24);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 376);
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = ResourceStrings.Decrypt("", 61472);
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = ResourceStrings.Decrypt("", 62456);
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 24);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = ResourceStrings.Decrypt("", 61682);
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.gridControl1.Size = new System.Drawing.Size(504, 277);
            this.gridControl1.TabIndex = 4;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridControl1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridControl1_KeyPress);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.clPhotoHasSelected,
            this.clPhotoDescription,
            this.clPhotoGroupByHost,
            this.clPhotoStatus,
            this.clPhotoDate,
            this.clPhotoInfo,
            this.clPhotoNumber});
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.GroupCount = 1;
            this.gridView1.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "", null, "")});
            this.gridView1.Name = ResourceStrings.Decrypt("", 61350);
            this.gridView1.OptionsBehavior.AutoPopulateColumns = false;
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            this.gridView1.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridView1.OptionsFind.AllowFindPanel = false;
            this.gridView1.OptionsMenu.EnableColumnMenu = false;
            this.gridView1.OptionsMenu.EnableFooterMenu = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsSelection.UseIndicatorForSelection = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.clPhotoGroupByHost, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.clPhotoDate, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.GridView1_CustomDrawCell);
            this.gridView1.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.GridView1_CustomRowCellEdit);
            this.gridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.GridView1_CustomColumnDisplayText);
            this.gridView1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.gridView1_KeyPress);
            // 
            // clPhotoHasSelected
            // 
            this.clPhotoHasSelected.ColumnEdit = this.repositoryItemCheckEdit1;
            this.clPhotoHasSelected.FieldName = ResourceStrings.Decrypt("", 60325);
            this.clPhotoHasSelected.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.clPhotoHasSelected.MaxWidth = 35;
            this.clPhotoHasSelected.MinWidth = 35;
            this.clPhotoHasSelected.Name = ResourceStrings.Decrypt("", 62397);
            this.clPhotoHasSelected.OptionsColumn.AllowMove = false;
            this.clPhotoHasSelected.OptionsColumn.AllowSize = false;
            this.clPhotoHasSelected.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.clPhotoHasSelected.OptionsColumn.ShowCaption = false;
            this.clPhotoHasSelected.OptionsColumn.ShowInCustomizationForm = false;
            this.clPhotoHasSelected.OptionsColumn.ShowInExpressionEditor = false;
            this.clPhotoHasSelected.OptionsFilter.AllowFilter = false;
            this.clPhotoHasSelected.Visible = true;
            this.clPhotoHasSelected.VisibleIndex = 0;
            this.clPhotoHasSelected.Width = 35;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = ResourceStrings.Decrypt("", 62222);
            // 
            // clPhotoDescription
            // 
            this.clPhotoDescription.AppearanceHeader.Options.UseTextOptions = true;
            this.clPhotoDescription.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.clPhotoDescription.Caption = ResourceStrings.Decrypt("", 60457);
            this.clPhotoDescription.FieldName = ResourceStrings.Decrypt("", 61365);
            this.clPhotoDescription.Name = ResourceStrings.Decrypt("", 63114);
            this.clPhotoDescription.OptionsColumn.AllowEdit = false;
            this.clPhotoDescription.OptionsColumn.AllowFocus = false;
            this.clPhotoDescription.OptionsColumn.AllowMove = false;
            this.clPhotoDescription.OptionsColumn.ShowInCustomizationForm = false;
            this.clPhotoDescription.OptionsColumn.ShowInExpressionEditor = false;
            this.clPhotoDescription.Visible = true;
            this.clPhotoDescription.VisibleIndex = 1;
            this.clPhotoDescription.Width = 158;
            // 
            // clPhotoGroupByHost
            // 
            this.clPhotoGroupByHost.Caption = ResourceStrings.Decrypt("", 59115);
            this.clPhotoGroupByHost.FieldName = ResourceStrings.Decrypt("", 59474);
            this.clPhotoGroupByHost.Name = ResourceStrings.Decrypt("", 58870);
            this.clPhotoGroupByHost.OptionsColumn.AllowEdit = false;
            this.clPhotoGroupByHost.OptionsColumn.AllowMove = false;
            this.clPhotoGroupByHost.Visible = true;
            this.clPhotoGroupByHost.VisibleIndex = 2;
            // 
            // clPhotoStatus
            // 
            this.clPhotoStatus.AppearanceHeader.Options.UseTextOptions = true;
            this.clPhotoStatus.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.clPhotoStatus.Caption = ResourceStrings.Decrypt("", 62697);
            this.clPhotoStatus.FieldName = ResourceStrings.Decrypt("", 62697);
            this.clPhotoStatus.Name = ResourceStrings.Decrypt("", 60343);
            this.clPhotoStatus.OptionsColumn.AllowEdit = false;
            this.clPhotoStatus.OptionsColumn.AllowFocus = false;
            this.clPhotoStatus.OptionsColumn.AllowMove = false;
            this.clPhotoStatus.OptionsColumn.ShowInCustomizationForm = false;
            this.clPhotoStatus.OptionsColumn.ShowInExpressionEditor = false;
            this.clPhotoStatus.Visible = true;
            this.clPhotoStatus.VisibleIndex = 2;
            this.clPhotoStatus.Width = 71;
            // 
            // clPhotoDate
            // 
            this.clPhotoDate.AppearanceHeader.Options.UseTextOptions = true;
            this.clPhotoDate.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.clPhotoDate.Caption = ResourceStrings.Decrypt("", 61010);
            this.clPhotoDate.DisplayFormat.FormatString = ResourceStrings.Decrypt("", 62767);
            this.clPhotoDate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.clPhotoDate.FieldName = ResourceStrings.Decrypt("", 62479);
            this.clPhotoDate.Name = ResourceStrings.Decrypt("", 63432);
            this.clPhotoDate.OptionsColumn.AllowEdit = false;
            this.clPhotoDate.OptionsColumn.AllowFocus = false;
            this.clPhotoDate.OptionsColumn.AllowMove = false;
            this.clPhotoDate.OptionsColumn.AllowSize = false;
            this.clPhotoDate.OptionsColumn.FixedWidth = true;
            this.clPhotoDate.OptionsColumn.ShowInCustomizationForm = false;
            this.clPhotoDate.OptionsColumn.ShowInExpressionEditor = false;
            this.clPhotoDate.Visible = true;
            this.clPhotoDate.VisibleIndex = 3;
            this.clPhotoDate.Width = 100;
            // 
            // clPhotoInfo
            // 
            this.clPhotoInfo.AppearanceCell.Options.UseTextOptions = true;
            this.clPhotoInfo.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.clPhotoInfo.AppearanceHeader.Options.UseTextOptions = true;
            this.clPhotoInfo.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.clPhotoInfo.Caption = ResourceStrings.Decrypt("", 57759);
            this.clPhotoInfo.FieldName = ResourceStrings.Decrypt("", 62313);
            this.clPhotoInfo.Name = ResourceStrings.Decrypt("", 58823);
            this.clPhotoInfo.OptionsColumn.AllowEdit = false;
            this.clPhotoInfo.OptionsColumn.AllowFocus = false;
            this.clPhotoInfo.OptionsColumn.AllowMove = false;
            this.clPhotoInfo.OptionsColumn.AllowSize = false;
            this.clPhotoInfo.OptionsColumn.FixedWidth = true;
            this.clPhotoInfo.OptionsColumn.ShowInCustomizationForm = false;
            this.clPhotoInfo.OptionsColumn.ShowInExpressionEditor = false;
            this.clPhotoInfo.Visible = true;
            this.clPhotoInfo.VisibleIndex = 4;
            this.clPhotoInfo.Width = 55;
            // 
            // clPhotoNumber
            // 
            this.clPhotoNumber.AppearanceCell.Options.UseTextOptions = true;
            this.clPhotoNumber.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.clPhotoNumber.AppearanceHeader.Options.UseTextOptions = true;
            this.clPhotoNumber.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.clPhotoNumber.Caption = ResourceStrings.Decrypt("", 57468);
            this.clPhotoNumber.DisplayFormat.FormatString = ResourceStrings.Decrypt("", 62188);
            this.clPhotoNumber.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.clPhotoNumber.FieldName = ResourceStrings.Decrypt("", 60083);
            this.clPhotoNumber.Name = ResourceStrings.Decrypt("", 61047);
            this.clPhotoNumber.OptionsColumn.AllowEdit = false;
            this.clPhotoNumber.OptionsColumn.AllowFocus = false;
            this.clPhotoNumber.OptionsColumn.AllowMove = false;
            this.clPhotoNumber.OptionsColumn.AllowSize = false;
            this.clPhotoNumber.OptionsColumn.FixedWidth = true;
            this.clPhotoNumber.OptionsColumn.ShowInCustomizationForm = false;
            this.clPhotoNumber.OptionsColumn.ShowInExpressionEditor = false;
            this.clPhotoNumber.Visible = true;
            this.clPhotoNumber.VisibleIndex = 5;
            this.clPhotoNumber.Width = 70;
            // 
            // mmoProgressInfo
            // 
            this.mmoProgressInfo.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mmoProgressInfo.Location = new System.Drawing.Point(0, 301);
            this.mmoProgressInfo.MenuManager = this.barManager1;
            this.mmoProgressInfo.Name = ResourceStrings.Decrypt("", 58580);
            this.mmoProgressInfo.Properties.Appearance.Font = new System.Drawing.Font(ResourceStrings.Decrypt("", 60253), 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.mmoProgressInfo.Properties.Appearance.Options.UseFont = true;
            this.mmoProgressInfo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mmoProgressInfo.Properties.ReadOnly = true;
            this.mmoProgressInfo.Properties.UseReadOnlyAppearance = false;
            this.mmoProgressInfo.Size = new System.Drawing.Size(504, 99);
            this.mmoProgressInfo.TabIndex = 9;
            // 
            // splitterControl1
            // 
            this.splitterControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitterControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterControl1.Location = new System.Drawing.Point(0, 291);
            this.splitterControl1.MinExtra = 40;
            this.splitterControl1.MinSize = 40;
            this.splitterControl1.Name = ResourceStrings.Decrypt("", 60489);
            this.splitterControl1.Size = new System.Drawing.Size(504, 10);
            this.splitterControl1.TabIndex = 14;
            this.splitterControl1.TabStop = false;
            // 
            // PhotoLoaderUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.mmoProgressInfo);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = ResourceStrings.Decrypt("", 59072);
            this.Size = new System.Drawing.Size(504, 424);
            this.Load += new System.EventHandler(this.PhotoLoaderUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mmoProgressInfo.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem btnInfo;
        private DevExpress.XtraBars.BarButtonItem btnReadPhotos;
        private DevExpress.XtraBars.BarEditItem beiProgress;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraBars.BarButtonItem btnCancel;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn clPhotoHasSelected;
        private DevExpress.XtraGrid.Columns.GridColumn clPhotoDescription;
        private DevExpress.XtraGrid.Columns.GridColumn clPhotoStatus;
        private DevExpress.XtraGrid.Columns.GridColumn clPhotoDate;
        private DevExpress.XtraGrid.Columns.GridColumn clPhotoInfo;
        private DevExpress.XtraGrid.Columns.GridColumn clPhotoNumber;
        private DevExpress.XtraGrid.Columns.GridColumn clPhotoGroupByHost;
        private DevExpress.XtraEditors.MemoEdit mmoProgressInfo;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraBars.Bar bar2;
        private DevExpress.XtraBars.BarButtonItem btnGrouped;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarButtonItem btnSelectAll;
        private DevExpress.XtraBars.BarButtonItem btnDeselectAll;
        private DevExpress.XtraBars.BarEditItem beiCameraType;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
    }
}
