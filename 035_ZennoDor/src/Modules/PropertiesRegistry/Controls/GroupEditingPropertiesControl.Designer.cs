namespace ZennoDor.Modules.PropertiesRegistry.Controls
{
    partial class GroupEditingPropertiesControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupEditingPropertiesControl));
            this.repositoryItemPropType = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemImageComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.treeList = new ZennoDor.Controls.DisableRowTreeList();
            this.ColumnOfName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ColumnSelected = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ColumnValueText = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ColumnValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.ColumnPropType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.ColumnPropValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemValueEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.ColumnStartTime = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemTreeDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.ColumnEndTime = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonFind = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonResetType = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.gcDevicePropertiesTable = new DevExpress.XtraGrid.GridControl();
            this.rgvDevicePropertiesTable = new ZennoDor.Controls.DisableRowGridView();
            this.ColumnOfObject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnSelected = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPropType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnPropValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnStartTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemTableDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.gridColumnEndTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPropType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemValueEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTreeDateEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTreeDateEdit.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcDevicePropertiesTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgvDevicePropertiesTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTableDateEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTableDateEdit.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // repositoryItemPropType
            // 
            this.repositoryItemPropType.AutoHeight = false;
            this.repositoryItemPropType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemPropType.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.repositoryItemPropType.Name = "repositoryItemPropType";
            // 
            // repositoryItemButtonEdit
            // 
            this.repositoryItemButtonEdit.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemButtonEdit.AutoHeight = false;
            this.repositoryItemButtonEdit.Name = "repositoryItemButtonEdit";
            this.repositoryItemButtonEdit.ReadOnly = true;
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // repositoryItemImageComboBox2
            // 
            this.repositoryItemImageComboBox2.AutoHeight = false;
            this.repositoryItemImageComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox2.Name = "repositoryItemImageComboBox2";
            // 
            // treeList
            // 
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.ColumnOfName,
            this.ColumnSelected,
            this.ColumnValueText,
            this.ColumnValue,
            this.ColumnPropType,
            this.ColumnPropValue,
            this.ColumnStartTime,
            this.ColumnEndTime});
            this.treeList.Cursor = System.Windows.Forms.Cursors.Default;
            this.treeList.DataSource = null;
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList.Location = new System.Drawing.Point(0, 0);
            this.treeList.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            this.treeList.Name = "treeList";
            this.treeList.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.treeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Smart;
            this.treeList.OptionsFind.AllowFindPanel = true;
            this.treeList.OptionsFind.FindDelay = 100;
            this.treeList.OptionsFind.FindMode = DevExpress.XtraTreeList.FindMode.Always;
            this.treeList.OptionsFind.ShowClearButton = false;
            this.treeList.OptionsFind.ShowCloseButton = false;
            this.treeList.OptionsFind.ShowFindButton = false;
            this.treeList.OptionsMenu.EnableColumnMenu = false;
            this.treeList.OptionsMenu.EnableFooterMenu = false;
            this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeList.OptionsSelection.MultiSelect = true;
            this.treeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.treeList.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.treeList.OptionsView.ShowHorzLines = false;
            this.treeList.OptionsView.ShowIndicator = false;
            this.treeList.OptionsView.ShowVertLines = false;
            this.treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemValueEdit,
            this.repositoryItemSpinEdit,
            this.repositoryItemTreeDateEdit});
            this.treeList.SelectImageList = this.imageCollection;
            this.treeList.Size = new System.Drawing.Size(830, 380);
            this.treeList.TabIndex = 0;
            this.treeList.ToolTipController = this.toolTipController;
            this.treeList.NodeEnabled += new System.EventHandler<ZennoDor.Controls.NodeEnabledEventArgs>(this.treeList_NodeEnabled);
            this.treeList.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.treeList_FilterNode);
            this.treeList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.treeList_CustomNodeCellEdit);
            this.treeList.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.treeList_NodeCellStyle);
            this.treeList.CustomColumnDisplayText += new DevExpress.XtraTreeList.CustomColumnDisplayTextEventHandler(this.treeList_CustomColumnDisplayText);
            this.treeList.CustomDrawColumnHeader += new DevExpress.XtraTreeList.CustomDrawColumnHeaderEventHandler(this.treeList_CustomDrawColumnHeader);
            this.treeList.CellValueChanging += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.treeList_CellValueChanging);
            this.treeList.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.treeList_CellValueChanged);
            this.treeList.ColumnFilterChanged += new System.EventHandler(this.treeList_ColumnFilterChanged);
            this.treeList.DoubleClick += new System.EventHandler(this.treeList_DoubleClick);
            this.treeList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeList_KeyDown);
            this.treeList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeList_MouseDown);
            this.treeList.MouseLeave += new System.EventHandler(this.treeList_MouseLeave);
            this.treeList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.treeList_MouseMove);
            this.treeList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeList_MouseUp);
            // 
            // ColumnOfName
            // 
            this.ColumnOfName.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnOfName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnOfName.Caption = "Name";
            this.ColumnOfName.FieldName = "DeviceName";
            this.ColumnOfName.MinWidth = 34;
            this.ColumnOfName.Name = "ColumnOfName";
            this.ColumnOfName.OptionsColumn.AllowEdit = false;
            this.ColumnOfName.OptionsColumn.AllowMove = false;
            this.ColumnOfName.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.ColumnOfName.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.ColumnOfName.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Custom;
            this.ColumnOfName.Visible = true;
            this.ColumnOfName.VisibleIndex = 0;
            this.ColumnOfName.Width = 304;
            // 
            // ColumnSelected
            // 
            this.ColumnSelected.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnSelected.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnSelected.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnSelected.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnSelected.Caption = "Selected";
            this.ColumnSelected.FieldName = "Selected";
            this.ColumnSelected.Name = "ColumnSelected";
            this.ColumnSelected.OptionsColumn.AllowEdit = false;
            this.ColumnSelected.OptionsColumn.AllowMove = false;
            this.ColumnSelected.OptionsColumn.AllowSort = false;
            this.ColumnSelected.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.ColumnSelected.Visible = true;
            this.ColumnSelected.VisibleIndex = 1;
            this.ColumnSelected.Width = 125;
            // 
            // ColumnValueText
            // 
            this.ColumnValueText.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnValueText.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.ColumnValueText.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnValueText.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnValueText.Caption = "ValueText";
            this.ColumnValueText.FieldName = "ValueText";
            this.ColumnValueText.Name = "ColumnValueText";
            this.ColumnValueText.OptionsColumn.AllowEdit = false;
            this.ColumnValueText.OptionsColumn.AllowMove = false;
            this.ColumnValueText.OptionsColumn.AllowSort = false;
            this.ColumnValueText.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.ColumnValueText.Visible = true;
            this.ColumnValueText.VisibleIndex = 2;
            this.ColumnValueText.Width = 99;
            // 
            // ColumnValue
            // 
            this.ColumnValue.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnValue.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnValue.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnValue.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnValue.Caption = "Number";
            this.ColumnValue.ColumnEdit = this.repositoryItemSpinEdit;
            this.ColumnValue.FieldName = "Number";
            this.ColumnValue.Name = "ColumnValue";
            this.ColumnValue.OptionsColumn.AllowEdit = false;
            this.ColumnValue.OptionsColumn.AllowMove = false;
            this.ColumnValue.OptionsColumn.AllowSort = false;
            this.ColumnValue.OptionsColumn.FixedWidth = true;
            this.ColumnValue.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.ColumnValue.ToolTip = "Number";
            this.ColumnValue.Visible = true;
            this.ColumnValue.VisibleIndex = 3;
            this.ColumnValue.Width = 68;
            // 
            // repositoryItemSpinEdit
            // 
            this.repositoryItemSpinEdit.AutoHeight = false;
            this.repositoryItemSpinEdit.Mask.EditMask = "d";
            this.repositoryItemSpinEdit.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEdit.Name = "repositoryItemSpinEdit";
            // 
            // ColumnPropType
            // 
            this.ColumnPropType.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnPropType.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnPropType.Caption = "PropType";
            this.ColumnPropType.ColumnEdit = this.repositoryItemPropType;
            this.ColumnPropType.FieldName = "PropType";
            this.ColumnPropType.Name = "ColumnPropType";
            this.ColumnPropType.OptionsColumn.AllowMove = false;
            this.ColumnPropType.OptionsColumn.AllowSort = false;
            this.ColumnPropType.OptionsColumn.FixedWidth = true;
            this.ColumnPropType.Visible = true;
            this.ColumnPropType.VisibleIndex = 4;
            this.ColumnPropType.Width = 50;
            // 
            // ColumnPropValue
            // 
            this.ColumnPropValue.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnPropValue.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnPropValue.Caption = "Value";
            this.ColumnPropValue.ColumnEdit = this.repositoryItemValueEdit;
            this.ColumnPropValue.FieldName = "Value";
            this.ColumnPropValue.Name = "ColumnPropValue";
            this.ColumnPropValue.OptionsColumn.AllowMove = false;
            this.ColumnPropValue.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
            this.ColumnPropValue.Visible = true;
            this.ColumnPropValue.VisibleIndex = 5;
            this.ColumnPropValue.Width = 227;
            // 
            // repositoryItemValueEdit
            // 
            this.repositoryItemValueEdit.AutoHeight = false;
            this.repositoryItemValueEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemValueEdit.Name = "repositoryItemValueEdit";
            this.repositoryItemValueEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemValueEdit_ButtonClick);
            this.repositoryItemValueEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoryItemValueEdit_KeyDown);
            this.repositoryItemValueEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.repositoryItemValueEdit_KeyPress);
            // 
            // ColumnStartTime
            // 
            this.ColumnStartTime.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnStartTime.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnStartTime.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnStartTime.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnStartTime.Caption = "Start";
            this.ColumnStartTime.ColumnEdit = this.repositoryItemTreeDateEdit;
            this.ColumnStartTime.FieldName = "StartTime";
            this.ColumnStartTime.Name = "ColumnStartTime";
            this.ColumnStartTime.OptionsColumn.AllowEdit = false;
            this.ColumnStartTime.OptionsColumn.FixedWidth = true;
            this.ColumnStartTime.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowOnlyInEditor;
            this.ColumnStartTime.Visible = true;
            this.ColumnStartTime.VisibleIndex = 6;
            this.ColumnStartTime.Width = 135;
            // 
            // repositoryItemTreeDateEdit
            // 
            this.repositoryItemTreeDateEdit.AutoHeight = false;
            this.repositoryItemTreeDateEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemTreeDateEdit.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemTreeDateEdit.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
            this.repositoryItemTreeDateEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repositoryItemTreeDateEdit.EditFormat.FormatString = "dd.MM.yyyy HH:mm";
            this.repositoryItemTreeDateEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repositoryItemTreeDateEdit.Mask.EditMask = "dd.MM.yyyy HH:mm";
            this.repositoryItemTreeDateEdit.Name = "repositoryItemTreeDateEdit";
            // 
            // ColumnEndTime
            // 
            this.ColumnEndTime.AppearanceCell.Options.UseTextOptions = true;
            this.ColumnEndTime.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ColumnEndTime.AppearanceHeader.Options.UseTextOptions = true;
            this.ColumnEndTime.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColumnEndTime.Caption = "End";
            this.ColumnEndTime.ColumnEdit = this.repositoryItemTreeDateEdit;
            this.ColumnEndTime.FieldName = "EndTime";
            this.ColumnEndTime.Name = "ColumnEndTime";
            this.ColumnEndTime.OptionsColumn.FixedWidth = true;
            this.ColumnEndTime.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowOnlyInEditor;
            this.ColumnEndTime.Visible = true;
            this.ColumnEndTime.VisibleIndex = 7;
            this.ColumnEndTime.Width = 142;
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "image0");
            this.imageCollection.Images.SetKeyName(1, "image1");
            this.imageCollection.Images.SetKeyName(2, "image2");
            this.imageCollection.Images.SetKeyName(3, "image3");
            this.imageCollection.InsertGalleryImage("image4", "images/image4.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/image4.png"), 4);
            this.imageCollection.Images.SetKeyName(4, "image4");
            this.imageCollection.InsertGalleryImage("image5", "images/image5.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/image5.png"), 5);
            this.imageCollection.Images.SetKeyName(5, "image5");
            this.imageCollection.InsertGalleryImage("image6", "images/image6.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/image6.png"), 6);
            this.imageCollection.Images.SetKeyName(6, "image6");
            this.imageCollection.InsertGalleryImage("image7", "images/image7.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/image7.png"), 7);
            this.imageCollection.Images.SetKeyName(7, "image7");
            // 
            // toolTipController
            // 
            this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController_GetActiveObjectInfo);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonDelete,
            this.barButtonFind,
            this.barButtonResetType});
            this.barManager.MaxItemId = 3;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(836, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 408);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(836, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 408);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(836, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 408);
            // 
            // barButtonDelete
            // 
            this.barButtonDelete.Caption = "Delete";
            this.barButtonDelete.Id = 0;
            this.barButtonDelete.Name = "barButtonDelete";
            this.barButtonDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonDelete_ItemClick);
            // 
            // barButtonFind
            // 
            this.barButtonFind.Caption = "Find";
            this.barButtonFind.Id = 1;
            this.barButtonFind.Name = "barButtonFind";
            this.barButtonFind.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonFind.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonFind_ItemClick);
            // 
            // barButtonResetType
            // 
            this.barButtonResetType.Caption = "Reset type";
            this.barButtonResetType.Id = 2;
            this.barButtonResetType.Name = "barButtonResetType";
            this.barButtonResetType.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barButtonResetType.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonResetType_ItemClick);
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonResetType),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonFind),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonDelete)});
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "popupMenu";
            // 
            // gcDevicePropertiesTable
            // 
            this.gcDevicePropertiesTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcDevicePropertiesTable.Location = new System.Drawing.Point(0, 0);
            this.gcDevicePropertiesTable.MainView = this.rgvDevicePropertiesTable;
            this.gcDevicePropertiesTable.MenuManager = this.barManager;
            this.gcDevicePropertiesTable.Name = "gcDevicePropertiesTable";
            this.gcDevicePropertiesTable.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTableDateEdit});
            this.gcDevicePropertiesTable.Size = new System.Drawing.Size(1004, 382);
            this.gcDevicePropertiesTable.TabIndex = 0;
            this.gcDevicePropertiesTable.ToolTipController = this.toolTipController;
            this.gcDevicePropertiesTable.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.rgvDevicePropertiesTable});
            // 
            // rgvDevicePropertiesTable
            // 
            this.rgvDevicePropertiesTable.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.rgvDevicePropertiesTable.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.rgvDevicePropertiesTable.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ColumnOfObject,
            this.gridColumnSelected,
            this.gridColumnValue,
            this.gridColumnPropType,
            this.gridColumnPropValue,
            this.gridColumnStartTime,
            this.gridColumnEndTime});
            this.rgvDevicePropertiesTable.GridControl = this.gcDevicePropertiesTable;
            this.rgvDevicePropertiesTable.Name = "rgvDevicePropertiesTable";
            this.rgvDevicePropertiesTable.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.rgvDevicePropertiesTable.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.rgvDevicePropertiesTable.OptionsFind.AllowFindPanel = true;
            this.rgvDevicePropertiesTable.OptionsFind.FindDelay = 100;
            this.rgvDevicePropertiesTable.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            this.rgvDevicePropertiesTable.OptionsFind.ShowClearButton = false;
            this.rgvDevicePropertiesTable.OptionsFind.ShowCloseButton = false;
            this.rgvDevicePropertiesTable.OptionsFind.ShowFindButton = false;
            this.rgvDevicePropertiesTable.OptionsMenu.EnableColumnMenu = false;
            this.rgvDevicePropertiesTable.OptionsMenu.EnableFooterMenu = false;
            this.rgvDevicePropertiesTable.OptionsSelection.MultiSelect = true;
            this.rgvDevicePropertiesTable.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.rgvDevicePropertiesTable.OptionsView.ShowGroupPanel = false;
            this.rgvDevicePropertiesTable.OptionsView.ShowIndicator = false;
            this.rgvDevicePropertiesTable.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.ColumnOfObject, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnStartTime, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.rgvDevicePropertiesTable.RowEnabled += new System.EventHandler<ZennoDor.Controls.RowEnabledEventArgs>(this.rgvDevicePropertiesTable_RowEnabled);
            this.rgvDevicePropertiesTable.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.rgvDevicePropertiesTable_CustomRowCellEdit);
            this.rgvDevicePropertiesTable.ShownEditor += new System.EventHandler(this.rgvDevicePropertiesTable_ShownEditor);
            this.rgvDevicePropertiesTable.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.rgvDevicePropertiesTable_CellValueChanged);
            this.rgvDevicePropertiesTable.InvalidRowException += new DevExpress.XtraGrid.Views.Base.InvalidRowExceptionEventHandler(this.rgvDevicePropertiesTable_InvalidRowException);
            this.rgvDevicePropertiesTable.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.rgvDevicePropertiesTable_ValidateRow);
            this.rgvDevicePropertiesTable.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.rgvDevicePropertiesTable_CustomColumnDisplayText);
            this.rgvDevicePropertiesTable.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rgvDevicePropertiesTable_KeyDown);
            this.rgvDevicePropertiesTable.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.rgvDevicePropertiesTable_ValidatingEditor);
            // 
            // ColumnOfObject
            // 
            this.ColumnOfObject.Caption = "Object";
            this.ColumnOfObject.FieldName = "DeviceId";
            this.ColumnOfObject.Name = "ColumnOfObject";
            this.ColumnOfObject.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            this.ColumnOfObject.Visible = true;
            this.ColumnOfObject.VisibleIndex = 0;
            this.ColumnOfObject.Width = 333;
            // 
            // gridColumnSelected
            // 
            this.gridColumnSelected.Caption = "Selected";
            this.gridColumnSelected.FieldName = "Selected";
            this.gridColumnSelected.Name = "gridColumnSelected";
            this.gridColumnSelected.OptionsColumn.AllowEdit = false;
            this.gridColumnSelected.Visible = true;
            this.gridColumnSelected.VisibleIndex = 1;
            this.gridColumnSelected.Width = 110;
            // 
            // gridColumnValue
            // 
            this.gridColumnValue.Caption = "Number";
            this.gridColumnValue.FieldName = "Number";
            this.gridColumnValue.Name = "gridColumnValue";
            this.gridColumnValue.OptionsColumn.AllowEdit = false;
            this.gridColumnValue.Visible = true;
            this.gridColumnValue.VisibleIndex = 2;
            this.gridColumnValue.Width = 90;
            // 
            // gridColumnPropType
            // 
            this.gridColumnPropType.Caption = "PropType";
            this.gridColumnPropType.FieldName = "PropType";
            this.gridColumnPropType.Name = "gridColumnPropType";
            this.gridColumnPropType.Visible = true;
            this.gridColumnPropType.VisibleIndex = 3;
            this.gridColumnPropType.Width = 51;
            // 
            // gridColumnPropValue
            // 
            this.gridColumnPropValue.Caption = "Value";
            this.gridColumnPropValue.FieldName = "Value";
            this.gridColumnPropValue.Name = "gridColumnPropValue";
            this.gridColumnPropValue.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridColumnPropValue.Visible = true;
            this.gridColumnPropValue.VisibleIndex = 4;
            this.gridColumnPropValue.Width = 266;
            // 
            // gridColumnStartTime
            // 
            this.gridColumnStartTime.Caption = "Start";
            this.gridColumnStartTime.ColumnEdit = this.repositoryItemTableDateEdit;
            this.gridColumnStartTime.FieldName = "StartTime";
            this.gridColumnStartTime.Name = "gridColumnStartTime";
            this.gridColumnStartTime.OptionsColumn.FixedWidth = true;
            this.gridColumnStartTime.Visible = true;
            this.gridColumnStartTime.VisibleIndex = 5;
            this.gridColumnStartTime.Width = 130;
            // 
            // repositoryItemTableDateEdit
            // 
            this.repositoryItemTableDateEdit.AutoHeight = false;
            this.repositoryItemTableDateEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemTableDateEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemTableDateEdit.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemTableDateEdit.DisplayFormat.FormatString = "dd.MM.yyyy HH:mm";
            this.repositoryItemTableDateEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repositoryItemTableDateEdit.EditFormat.FormatString = "dd.MM.yyyy HH:mm";
            this.repositoryItemTableDateEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.repositoryItemTableDateEdit.Mask.EditMask = "dd.MM.yyyy HH:mm";
            this.repositoryItemTableDateEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.repositoryItemTableDateEdit.MaxValue = new System.DateTime(2099, 12, 31, 23, 59, 0, 0);
            this.repositoryItemTableDateEdit.MinValue = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            this.repositoryItemTableDateEdit.Name = "repositoryItemTableDateEdit";
            this.repositoryItemTableDateEdit.QueryProcessKey += new DevExpress.XtraEditors.Controls.QueryProcessKeyEventHandler(this.rgvDevicePropertiesTable_QueryProcessKey);
            // 
            // gridColumnEndTime
            // 
            this.gridColumnEndTime.Caption = "End";
            this.gridColumnEndTime.ColumnEdit = this.repositoryItemTableDateEdit;
            this.gridColumnEndTime.FieldName = "EndTime";
            this.gridColumnEndTime.Name = "gridColumnEndTime";
            this.gridColumnEndTime.OptionsColumn.FixedWidth = true;
            this.gridColumnEndTime.Visible = true;
            this.gridColumnEndTime.VisibleIndex = 6;
            this.gridColumnEndTime.Width = 130;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl1.Location = new System.Drawing.Point(0, 0);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.Size = new System.Drawing.Size(836, 408);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            this.xtraTabControl1.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl1_SelectedPageChanged);
            this.xtraTabControl1.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.xtraTabControl1_SelectedPageChanging);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.treeList);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(830, 380);
            this.xtraTabPage1.Text = "Tree";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.gcDevicePropertiesTable);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(1004, 382);
            this.xtraTabPage2.Text = "Table";
            // 
            // GroupEditingPropertiesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "GroupEditingPropertiesControl";
            this.Size = new System.Drawing.Size(836, 408);
            this.Load += new System.EventHandler(this.GroupEditingPropertiesControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPropType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemValueEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTreeDateEdit.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTreeDateEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcDevicePropertiesTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rgvDevicePropertiesTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTableDateEdit.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTableDateEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox2;
        private ZennoDor.Controls.DisableRowTreeList treeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ColumnOfName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ColumnPropType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ColumnPropValue;
        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ColumnValueText;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ColumnValue;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ColumnStartTime;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ColumnEndTime;
        private DevExpress.XtraBars.PopupMenu popupMenu;
        private DevExpress.XtraBars.BarButtonItem barButtonDelete;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonFind;
        private DevExpress.XtraBars.BarButtonItem barButtonResetType;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemValueEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemPropType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn ColumnSelected;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private DevExpress.XtraGrid.GridControl gcDevicePropertiesTable;
        private ZennoDor.Controls.DisableRowGridView rgvDevicePropertiesTable;
        private DevExpress.XtraGrid.Columns.GridColumn ColumnOfObject;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnSelected;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnValue;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPropType;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPropValue;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnStartTime;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnEndTime;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemTableDateEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemTreeDateEdit;
        private DevExpress.Utils.ToolTipController toolTipController;
    }
}
