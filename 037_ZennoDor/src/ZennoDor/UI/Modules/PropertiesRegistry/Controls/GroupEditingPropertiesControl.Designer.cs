namespace ZennoDor.UI.Modules.PropertiesRegistry.Controls
{
    partial class GroupEditingPropertiesControl
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GroupEditingPropertiesControl));
            elementImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            fileButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            typeImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            groupImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            treeList = new ZennoDor.UI.Controls.DisableRowTreeList();
            nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            actionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            statusColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            minColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            spinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            valueColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            valueColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            buttonEditor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            TreeLevelColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            endDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            TreeAccessColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            imageCollection = new DevExpress.Utils.ImageCollection(components);
            toolTipController = new DevExpress.Utils.ToolTipController(components);
            barManager = new DevExpress.XtraBars.BarManager(components);
            topDock = new DevExpress.XtraBars.BarDockControl();
            bottomDock = new DevExpress.XtraBars.BarDockControl();
            leftDock = new DevExpress.XtraBars.BarDockControl();
            rightDock = new DevExpress.XtraBars.BarDockControl();
            deleteButton = new DevExpress.XtraBars.BarButtonItem();
            addButton = new DevExpress.XtraBars.BarButtonItem();
            removeButton = new DevExpress.XtraBars.BarButtonItem();
            contextMenu = new DevExpress.XtraBars.PopupMenu(components);
            openFileDialog = new System.Windows.Forms.OpenFileDialog();
            PropertyGrid = new DevExpress.XtraGrid.GridControl();
            gridView = new ZennoDor.UI.Controls.DisableRowGridView();
            nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            monitoringGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            gridGroupColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            gridEditColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            ValueColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            EndDateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            startDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            StartDateColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            SettingsTabs = new DevExpress.XtraTab.XtraTabControl();
            propertiesTabPage = new DevExpress.XtraTab.XtraTabPage();
            tableTabPage = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)elementImageComboBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)fileButtonEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)typeImageComboBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupImageComboBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)treeList).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spinEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)buttonEditor).BeginInit();
            ((System.ComponentModel.ISupportInitialize)endDateEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)endDateEdit.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imageCollection).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)contextMenu).BeginInit();
            ((System.ComponentModel.ISupportInitialize)PropertyGrid).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)startDateEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)startDateEdit.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)SettingsTabs).BeginInit();
            SettingsTabs.SuspendLayout();
            propertiesTabPage.SuspendLayout();
            tableTabPage.SuspendLayout();
            SuspendLayout();
            // 
            // elementImageComboBox
            // 
            elementImageComboBox.AutoHeight = false;
            elementImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            elementImageComboBox.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            elementImageComboBox.Name = "imageCellTypeEditor";
            // 
            // fileButtonEdit
            // 
            fileButtonEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            fileButtonEdit.AutoHeight = false;
            fileButtonEdit.Name = "celldActualUnitsEditor";
            fileButtonEdit.ReadOnly = true;
            // 
            // typeImageComboBox
            // 
            typeImageComboBox.AutoHeight = false;
            typeImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            typeImageComboBox.Name = "imageRowTypeEditor";
            // 
            // groupImageComboBox
            // 
            groupImageComboBox.AutoHeight = false;
            groupImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            groupImageComboBox.Name = "imagePITypeEditor";
            // 
            // treeList
            // 
            treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { nameColumn, actionColumn, statusColumn, minColumn, valueColumn, valueColumn2, TreeLevelColumn, TreeAccessColumn });
            treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            treeList.Location = new System.Drawing.Point(0, 0);
            treeList.Margin = new System.Windows.Forms.Padding(3, 3, 3, 10);
            treeList.Name = "registryValuesTree";
            treeList.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            treeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Extended;
            treeList.OptionsFind.AlwaysVisible = true;
            treeList.OptionsFind.FindDelay = 100;
            treeList.OptionsFind.FindMode = DevExpress.XtraTreeList.FindMode.Always;
            treeList.OptionsFind.ShowClearButton = false;
            treeList.OptionsFind.ShowCloseButton = false;
            treeList.OptionsFind.ShowFindButton = false;
            treeList.OptionsMenu.EnableColumnMenu = false;
            treeList.OptionsMenu.EnableFooterMenu = false;
            treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
            treeList.OptionsSelection.MultiSelect = true;
            treeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            treeList.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            treeList.OptionsView.ShowHorzLines = false;
            treeList.OptionsView.ShowIndicator = false;
            treeList.OptionsView.ShowVertLines = false;
            treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { buttonEditor, spinEdit, endDateEdit });
            treeList.SelectImageList = imageCollection;
            treeList.Size = new System.Drawing.Size(834, 383);
            treeList.TabIndex = 0;
            treeList.ToolTipController = toolTipController;
            treeList.CheckNodeEnabled += HandleNodeEnabled;
            treeList.FilterNode += OnFilterNode;
            treeList.CustomNodeCellEdit += OnTreeCustomNodeCellEdit;
            treeList.NodeCellStyle += OnGetCustomNodeCellStyle;
            treeList.CustomColumnDisplayText += HandleTreeCustomColumnDisplayText;
            treeList.CustomDrawColumnHeader += OnCustomDrawColumnHeader;
            treeList.CellValueChanging += OnValueChanged;
            treeList.CellValueChanged += OnCellValueChanged;
            treeList.ColumnFilterChanged += OnTreeListRefresh;
            treeList.DoubleClick += OnFocusedNodeChanged;
            treeList.KeyDown += OnTreeKeyDown;
            treeList.MouseDown += OnValueCellClick;
            treeList.MouseLeave += OnTreeMouseLeave;
            treeList.MouseMove += OnTreeMouseMoveHighlight;
            treeList.MouseUp += OnTreeMouseDown;
            // 
            // nameColumn
            // 
            nameColumn.AppearanceHeader.Options.UseTextOptions = true;
            nameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            nameColumn.Caption = "Параметр";
            nameColumn.FieldName = "Параметр";
            nameColumn.MinWidth = 100;
            nameColumn.Name = "colRegistryValueName";
            nameColumn.OptionsColumn.AllowEdit = false;
            nameColumn.OptionsColumn.AllowMove = false;
            nameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            nameColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            nameColumn.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Custom;
            nameColumn.Visible = true;
            nameColumn.VisibleIndex = 0;
            nameColumn.Width = 204;
            // 
            // actionColumn
            // 
            actionColumn.AppearanceCell.Options.UseTextOptions = true;
            actionColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            actionColumn.AppearanceHeader.Options.UseTextOptions = true;
            actionColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            actionColumn.Caption = "Значение";
            actionColumn.FieldName = "Значение";
            actionColumn.MinWidth = 100;
            actionColumn.Name = "valueColumn";
            actionColumn.OptionsColumn.AllowEdit = false;
            actionColumn.OptionsColumn.AllowMove = false;
            actionColumn.OptionsColumn.AllowSize = false;
            actionColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            actionColumn.Visible = true;
            actionColumn.VisibleIndex = 1;
            actionColumn.Width = 100;
            // 
            // statusColumn
            // 
            statusColumn.AppearanceCell.Options.UseTextOptions = true;
            statusColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            statusColumn.AppearanceHeader.Options.UseTextOptions = true;
            statusColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            statusColumn.Caption = "Ед. инж";
            statusColumn.FieldName = "Ед. инж";
            statusColumn.MinWidth = 100;
            statusColumn.Name = "colActualUnits";
            statusColumn.OptionsColumn.AllowEdit = false;
            statusColumn.OptionsColumn.AllowMove = false;
            statusColumn.OptionsColumn.AllowSize = false;
            statusColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            statusColumn.Visible = true;
            statusColumn.VisibleIndex = 2;
            statusColumn.Width = 100;
            // 
            // minColumn
            // 
            minColumn.AppearanceCell.Options.UseTextOptions = true;
            minColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            minColumn.AppearanceHeader.Options.UseTextOptions = true;
            minColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            minColumn.Caption = "Ед. D";
            minColumn.ColumnEdit = spinEdit;
            minColumn.FieldName = "Ед. D";
            minColumn.MaxWidth = 72;
            minColumn.MinWidth = 72;
            minColumn.Name = "unitsColumn";
            minColumn.OptionsColumn.AllowEdit = false;
            minColumn.OptionsColumn.AllowMove = false;
            minColumn.OptionsColumn.AllowSize = false;
            minColumn.OptionsColumn.FixedWidth = true;
            minColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            minColumn.ToolTip = "Единицы измерений в которых представлено значение";
            minColumn.Visible = true;
            minColumn.VisibleIndex = 3;
            minColumn.Width = 72;
            // 
            // spinEdit
            // 
            spinEdit.AutoHeight = false;
            spinEdit.Mask.EditMask = "d";
            spinEdit.Mask.UseMaskAsDisplayFormat = true;
            spinEdit.Name = "actualValueEditor";
            // 
            // valueColumn
            // 
            valueColumn.AppearanceHeader.Options.UseTextOptions = true;
            valueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            valueColumn.Caption = "Смещение";
            valueColumn.ColumnEdit = elementImageComboBox;
            valueColumn.FieldName = "Смещение";
            valueColumn.MaxWidth = 52;
            valueColumn.MinWidth = 52;
            valueColumn.Name = "colOffs";
            valueColumn.OptionsColumn.AllowMove = false;
            valueColumn.OptionsColumn.AllowSize = false;
            valueColumn.OptionsColumn.FixedWidth = true;
            valueColumn.Visible = true;
            valueColumn.VisibleIndex = 4;
            valueColumn.Width = 52;
            // 
            // valueColumn2
            // 
            valueColumn2.AppearanceHeader.Options.UseTextOptions = true;
            valueColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            valueColumn2.Caption = "Источник";
            valueColumn2.ColumnEdit = buttonEditor;
            valueColumn2.FieldName = "Источник";
            valueColumn2.MinWidth = 100;
            valueColumn2.Name = "colSource";
            valueColumn2.OptionsColumn.AllowMove = false;
            valueColumn2.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
            valueColumn2.Visible = true;
            valueColumn2.VisibleIndex = 5;
            valueColumn2.Width = 100;
            // 
            // buttonEditor
            // 
            buttonEditor.AutoHeight = false;
            buttonEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            buttonEditor.Name = "editSourceRepario";
            buttonEditor.ButtonPressed += OnButtonPressed;
            buttonEditor.KeyDown += OnTreeKeyDown2;
            buttonEditor.KeyPress += OnTreeKeyPress;
            // 
            // TreeLevelColumn
            // 
            TreeLevelColumn.AppearanceCell.Options.UseTextOptions = true;
            TreeLevelColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            TreeLevelColumn.AppearanceHeader.Options.UseTextOptions = true;
            TreeLevelColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            TreeLevelColumn.Caption = "Адрес";
            TreeLevelColumn.ColumnEdit = endDateEdit;
            TreeLevelColumn.FieldName = "Адрес";
            TreeLevelColumn.MinWidth = 100;
            TreeLevelColumn.Name = "colAddr";
            TreeLevelColumn.OptionsColumn.AllowEdit = false;
            TreeLevelColumn.OptionsColumn.AllowMove = false;
            TreeLevelColumn.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowOnlyInEditor;
            TreeLevelColumn.Visible = true;
            TreeLevelColumn.VisibleIndex = 6;
            TreeLevelColumn.Width = 100;
            // 
            // endDateEdit
            // 
            endDateEdit.AutoHeight = false;
            endDateEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            endDateEdit.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            endDateEdit.DisplayFormat.FormatString = "g";
            endDateEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            endDateEdit.EditFormat.FormatString = "g";
            endDateEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            endDateEdit.Mask.EditMask = "g";
            endDateEdit.Name = "actualValueDateTimeEditor";
            // 
            // TreeAccessColumn
            // 
            TreeAccessColumn.AppearanceCell.Options.UseTextOptions = true;
            TreeAccessColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            TreeAccessColumn.AppearanceHeader.Options.UseTextOptions = true;
            TreeAccessColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            TreeAccessColumn.Caption = "Дата время";
            TreeAccessColumn.ColumnEdit = endDateEdit;
            TreeAccessColumn.FieldName = "Дата время";
            TreeAccessColumn.MinWidth = 100;
            TreeAccessColumn.Name = "colValueDateTime";
            TreeAccessColumn.OptionsColumn.AllowMove = false;
            TreeAccessColumn.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowOnlyInEditor;
            TreeAccessColumn.Visible = true;
            TreeAccessColumn.VisibleIndex = 7;
            TreeAccessColumn.Width = 100;
            // 
            // imageCollection
            // 
            imageCollection.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollection.ImageStream");
            imageCollection.Images.SetKeyName(0, "Subset");
            imageCollection.Images.SetKeyName(1, "Cube");
            imageCollection.Images.SetKeyName(2, "CubeGroup");
            imageCollection.Images.SetKeyName(3, "SplitString");
            imageCollection.InsertGalleryImage("close_16x16.png", "devav/actions/close_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("devav/actions/close_16x16.png"), 4);
            imageCollection.Images.SetKeyName(4, "close_16x16.png");
            imageCollection.InsertGalleryImage("add_16x16.png", "devav/actions/add_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("devav/actions/add_16x16.png"), 5);
            imageCollection.Images.SetKeyName(5, "add_16x16.png");
            imageCollection.InsertGalleryImage("paste_16x16.png", "devav/edit/paste_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("devav/edit/paste_16x16.png"), 6);
            imageCollection.Images.SetKeyName(6, "paste_16x16.png");
            imageCollection.InsertGalleryImage("copy_16x16.png", "devav/edit/copy_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("devav/edit/copy_16x16.png"), 7);
            imageCollection.Images.SetKeyName(7, "copy_16x16.png");
            // 
            // toolTipController
            // 
            toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            toolTipController.GetActiveObjectInfo += HandleToolTipObjectInfo;
            // 
            // barManager
            // 
            barManager.DockControls.Add(topDock);
            barManager.DockControls.Add(bottomDock);
            barManager.DockControls.Add(leftDock);
            barManager.DockControls.Add(rightDock);
            barManager.Form = this;
            barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { deleteButton, addButton, removeButton });
            barManager.MaxItemId = 3;
            // 
            // topDock
            // 
            topDock.CausesValidation = false;
            topDock.Dock = System.Windows.Forms.DockStyle.Top;
            topDock.Location = new System.Drawing.Point(0, 0);
            topDock.Manager = barManager;
            topDock.Size = new System.Drawing.Size(836, 0);
            // 
            // bottomDock
            // 
            bottomDock.CausesValidation = false;
            bottomDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            bottomDock.Location = new System.Drawing.Point(0, 408);
            bottomDock.Manager = barManager;
            bottomDock.Size = new System.Drawing.Size(836, 0);
            // 
            // leftDock
            // 
            leftDock.CausesValidation = false;
            leftDock.Dock = System.Windows.Forms.DockStyle.Left;
            leftDock.Location = new System.Drawing.Point(0, 0);
            leftDock.Manager = barManager;
            leftDock.Size = new System.Drawing.Size(0, 408);
            // 
            // rightDock
            // 
            rightDock.CausesValidation = false;
            rightDock.Dock = System.Windows.Forms.DockStyle.Right;
            rightDock.Location = new System.Drawing.Point(836, 0);
            rightDock.Manager = barManager;
            rightDock.Size = new System.Drawing.Size(0, 408);
            // 
            // deleteButton
            // 
            deleteButton.Caption = "Копировать все параметры";
            deleteButton.Id = 0;
            deleteButton.Name = "Cube";
            deleteButton.ItemClick += OnFocusedNodeItemClick;
            // 
            // addButton
            // 
            addButton.Caption = "Копировать выбранные";
            addButton.Id = 1;
            addButton.Name = "barButtonCopySelected";
            addButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            addButton.ItemClick += OnCopyClick;
            // 
            // removeButton
            // 
            removeButton.Caption = "Вставить параметры";
            removeButton.Id = 2;
            removeButton.Name = "barButtonPasteAll";
            removeButton.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            removeButton.ItemClick += OnResetTypeClick;
            // 
            // contextMenu
            // 
            contextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(removeButton), new DevExpress.XtraBars.LinkPersistInfo(addButton), new DevExpress.XtraBars.LinkPersistInfo(deleteButton) });
            contextMenu.Manager = barManager;
            contextMenu.Name = "copyTreePopupMenu";
            // 
            // PropertyGrid
            // 
            PropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            PropertyGrid.Location = new System.Drawing.Point(0, 0);
            PropertyGrid.MainView = gridView;
            PropertyGrid.MenuManager = barManager;
            PropertyGrid.Name = "registryValueGrid";
            PropertyGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { startDateEdit });
            PropertyGrid.ToolTipController = toolTipController;
            PropertyGrid.Size = new System.Drawing.Size(834, 383);
            PropertyGrid.TabIndex = 0;
            PropertyGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView });
            // 
            // gridView
            // 
            gridView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            gridView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { nameGridColumn, monitoringGridColumn, gridGroupColumn, gridEditColumn, ValueColumn, EndDateColumn, StartDateColumn });
            gridView.GridControl = PropertyGrid;
            gridView.Name = "pasteRegistryValuesGridView";
            gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            gridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            gridView.OptionsFind.AlwaysVisible = true;
            gridView.OptionsFind.FindDelay = 100;
            gridView.OptionsFind.FindMode = DevExpress.XtraEditors.FindMode.Always;
            gridView.OptionsFind.ShowClearButton = false;
            gridView.OptionsFind.ShowCloseButton = false;
            gridView.OptionsFind.ShowFindButton = false;
            gridView.OptionsMenu.EnableColumnMenu = false;
            gridView.OptionsMenu.EnableFooterMenu = false;
            gridView.OptionsSelection.MultiSelect = true;
            gridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            gridView.OptionsView.ShowGroupPanel = false;
            gridView.OptionsView.ShowIndicator = false;
            gridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] { new DevExpress.XtraGrid.Columns.GridColumnSortInfo(nameGridColumn, DevExpress.Data.ColumnSortOrder.Ascending), new DevExpress.XtraGrid.Columns.GridColumnSortInfo(EndDateColumn, DevExpress.Data.ColumnSortOrder.Ascending) });
            gridView.CheckRowEnabled += HandleRowEnabled;
            gridView.CustomRowCellEdit += OnGridCustomRowCellEdit;
            gridView.ShownEditor += HandleActiveEditorShown;
            gridView.CellValueChanging += OnCellValueChanged2;
            gridView.InvalidRowException += OnInvalidRowException;
            gridView.ValidateRow += OnValidateRow;
            gridView.CustomColumnDisplayText += HandleGridCustomColumnDisplayText;
            gridView.KeyDown += OnGridKeyDown;
            gridView.ValidatingEditor += HandleValidatingTimeInterval;
            // 
            // nameGridColumn
            // 
            nameGridColumn.Caption = "Имя";
            nameGridColumn.FieldName = "colSourceName";
            nameGridColumn.MinWidth = 100;
            nameGridColumn.Name = "colSourceName";
            nameGridColumn.OptionsColumn.AllowMove = false;
            nameGridColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
            nameGridColumn.Visible = true;
            nameGridColumn.VisibleIndex = 0;
            nameGridColumn.Width = 217;
            // 
            // monitoringGridColumn
            // 
            monitoringGridColumn.Caption = "Значение";
            monitoringGridColumn.FieldName = "Значение";
            monitoringGridColumn.MinWidth = 100;
            monitoringGridColumn.Name = "colSourceValue";
            monitoringGridColumn.OptionsColumn.AllowEdit = false;
            monitoringGridColumn.OptionsColumn.AllowMove = false;
            monitoringGridColumn.Visible = true;
            monitoringGridColumn.VisibleIndex = 1;
            monitoringGridColumn.Width = 100;
            // 
            // gridGroupColumn
            // 
            gridGroupColumn.Caption = "Ед. D";
            gridGroupColumn.FieldName = "Ед. D";
            gridGroupColumn.MaxWidth = 72;
            gridGroupColumn.MinWidth = 72;
            gridGroupColumn.Name = "colSourceUnits";
            gridGroupColumn.OptionsColumn.AllowEdit = false;
            gridGroupColumn.OptionsColumn.AllowMove = false;
            gridGroupColumn.OptionsColumn.AllowSize = false;
            gridGroupColumn.OptionsColumn.FixedWidth = true;
            gridGroupColumn.Visible = true;
            gridGroupColumn.VisibleIndex = 2;
            gridGroupColumn.Width = 72;
            // 
            // gridEditColumn
            // 
            gridEditColumn.Caption = "Смещение";
            gridEditColumn.FieldName = "Смещение";
            gridEditColumn.MaxWidth = 52;
            gridEditColumn.MinWidth = 52;
            gridEditColumn.Name = "colSourceOffs";
            gridEditColumn.OptionsColumn.AllowMove = false;
            gridEditColumn.OptionsColumn.AllowSize = false;
            gridEditColumn.OptionsColumn.FixedWidth = true;
            gridEditColumn.Visible = true;
            gridEditColumn.VisibleIndex = 3;
            gridEditColumn.Width = 33;
            // 
            // ValueColumn
            // 
            ValueColumn.Caption = "Источник";
            ValueColumn.FieldName = "Источник";
            ValueColumn.MinWidth = 100;
            ValueColumn.Name = "colSourceActualUnits";
            ValueColumn.OptionsColumn.AllowMove = false;
            ValueColumn.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            ValueColumn.Visible = true;
            ValueColumn.VisibleIndex = 4;
            ValueColumn.Width = 175;
            // 
            // EndDateColumn
            // 
            EndDateColumn.Caption = "Адрес";
            EndDateColumn.ColumnEdit = startDateEdit;
            EndDateColumn.FieldName = "Адрес";
            EndDateColumn.MinWidth = 100;
            EndDateColumn.Name = "colSourceAbsAddr";
            EndDateColumn.OptionsColumn.AllowMove = false;
            EndDateColumn.Visible = true;
            EndDateColumn.VisibleIndex = 5;
            EndDateColumn.Width = 130;
            // 
            // startDateEdit
            // 
            startDateEdit.AutoHeight = false;
            startDateEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            startDateEdit.CalendarTimeEditing = DevExpress.Utils.DefaultBoolean.True;
            startDateEdit.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            startDateEdit.DisplayFormat.FormatString = "g";
            startDateEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            startDateEdit.EditFormat.FormatString = "g";
            startDateEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            startDateEdit.Mask.EditMask = "g";
            startDateEdit.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            startDateEdit.MaxValue = new System.DateTime(2099, 12, 31, 23, 59, 0, 0);
            startDateEdit.MinValue = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
            startDateEdit.Name = "actualValueDateTimeEditorInGrid";
            startDateEdit.QueryProcessKey += HandleKeyNavigation;
            // 
            // StartDateColumn
            // 
            StartDateColumn.Caption = "Дата время";
            StartDateColumn.ColumnEdit = startDateEdit;
            StartDateColumn.FieldName = "Дата время";
            StartDateColumn.MinWidth = 100;
            StartDateColumn.Name = "colSourceValueDateTime";
            StartDateColumn.OptionsColumn.AllowMove = false;
            StartDateColumn.Visible = true;
            StartDateColumn.VisibleIndex = 6;
            StartDateColumn.Width = 130;
            // 
            // SettingsTabs
            // 
            SettingsTabs.Dock = System.Windows.Forms.DockStyle.Fill;
            SettingsTabs.Location = new System.Drawing.Point(0, 0);
            SettingsTabs.Name = "mainTabControl";
            SettingsTabs.SelectedTabPage = propertiesTabPage;
            SettingsTabs.Size = new System.Drawing.Size(836, 408);
            SettingsTabs.TabIndex = 0;
            SettingsTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { propertiesTabPage, tableTabPage });
            SettingsTabs.SelectedPageChanged += OnTabPageChanged;
            SettingsTabs.SelectedPageChanging += OnTabPageChanging;
            // 
            // propertiesTabPage
            // 
            propertiesTabPage.Controls.Add(treeList);
            propertiesTabPage.Name = "_forEditingValuesTabPage";
            propertiesTabPage.Size = new System.Drawing.Size(834, 383);
            propertiesTabPage.Text = "Edit parameters";
            // 
            // tableTabPage
            // 
            tableTabPage.Controls.Add(PropertyGrid);
            tableTabPage.Name = "_copyValuesTabPage";
            tableTabPage.Size = new System.Drawing.Size(834, 383);
            tableTabPage.Text = "Copy parameters";
            // 
            // GroupEditingPropertiesControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(SettingsTabs);
            Controls.Add(leftDock);
            Controls.Add(rightDock);
            Controls.Add(bottomDock);
            Controls.Add(topDock);
            Name = "GroupEditingPropertiesControl";
            Size = new System.Drawing.Size(836, 408);
            Load += InitializeRepositories;
            ((System.ComponentModel.ISupportInitialize)elementImageComboBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)fileButtonEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)typeImageComboBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupImageComboBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)treeList).EndInit();
            ((System.ComponentModel.ISupportInitialize)spinEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)buttonEditor).EndInit();
            ((System.ComponentModel.ISupportInitialize)endDateEdit.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)endDateEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)imageCollection).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
            ((System.ComponentModel.ISupportInitialize)contextMenu).EndInit();
            ((System.ComponentModel.ISupportInitialize)PropertyGrid).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)startDateEdit.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)startDateEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)SettingsTabs).EndInit();
            SettingsTabs.ResumeLayout(false);
            propertiesTabPage.ResumeLayout(false);
            tableTabPage.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        private DevExpress.XtraTreeList.Columns.TreeListColumn nameColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn actionColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn minColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn valueColumn2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn valueColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TreeLevelColumn;
        private DevExpress.XtraTreeList.Columns.TreeListColumn statusColumn;
        private DevExpress.Utils.ImageCollection imageCollection;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox elementImageComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit fileButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox typeImageComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox groupImageComboBox;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit spinEdit;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit buttonEditor;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl topDock;
        private DevExpress.XtraBars.BarDockControl bottomDock;
        private DevExpress.XtraBars.BarDockControl leftDock;
        private DevExpress.XtraBars.BarDockControl rightDock;
        private DevExpress.XtraBars.BarButtonItem deleteButton;
        private DevExpress.XtraBars.BarButtonItem addButton;
        private DevExpress.XtraBars.BarButtonItem removeButton;
        private DevExpress.XtraBars.PopupMenu contextMenu;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private DevExpress.XtraGrid.GridControl PropertyGrid;
        private DevExpress.XtraGrid.Columns.GridColumn nameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn monitoringGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn gridGroupColumn;
        private DevExpress.XtraGrid.Columns.GridColumn EndDateColumn;
        private DevExpress.XtraGrid.Columns.GridColumn gridEditColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ValueColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit endDateEdit;
        private DevExpress.XtraTreeList.Columns.TreeListColumn TreeAccessColumn;
        private DevExpress.XtraGrid.Columns.GridColumn StartDateColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit startDateEdit;
        private ZennoDor.UI.Controls.DisableRowTreeList treeList;
        private ZennoDor.UI.Controls.DisableRowGridView gridView;
        private DevExpress.XtraTab.XtraTabControl SettingsTabs;
        private DevExpress.XtraTab.XtraTabPage propertiesTabPage;
        private DevExpress.XtraTab.XtraTabPage tableTabPage;
    }
}
