namespace ZennoDor.UI {
    using System;
    
    
    public partial class AdministrativeForm : CustomSetupForm {
        
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdministrativeForm));
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.applyButton = new DevExpress.XtraEditors.SimpleButton();
            this.autosaveCheck = new DevExpress.XtraEditors.CheckEdit();
            this.infoGroup = new DevExpress.XtraEditors.GroupControl();
            this.loadingPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.captionLabel = new DevExpress.XtraEditors.LabelControl();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.moduleTree = new DevExpress.XtraTreeList.TreeList();
            this.blankColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.valueColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.statusImageEdit = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.imageList = new DevExpress.Utils.ImageCollection(this.components);
            this.memoEditor = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.levelEditor = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.iconEditor = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.treePanel = new DevExpress.XtraEditors.PanelControl();
            this.dockTop = new DevExpress.XtraBars.BarDockControl();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.mainBar = new DevExpress.XtraBars.Bar();
            this.moduleItem = new DevExpress.XtraBars.BarStaticItem();
            this.saveItem = new DevExpress.XtraBars.BarButtonItem();
            this.cancelItem = new DevExpress.XtraBars.BarButtonItem();
            this.helpItem = new DevExpress.XtraBars.BarButtonItem();
            this.countItem = new DevExpress.XtraBars.BarStaticItem();
            this.statusBar = new DevExpress.XtraBars.Bar();
            this.stateItem = new DevExpress.XtraBars.BarStaticItem();
            this.saveBarItem = new DevExpress.XtraBars.BarStaticItem();
            this.reloadBarItem = new DevExpress.XtraBars.BarStaticItem();
            this.exportBarItem = new DevExpress.XtraBars.BarStaticItem();
            this.printBarItem = new DevExpress.XtraBars.BarStaticItem();
            this.buildItem = new DevExpress.XtraBars.BarStaticItem();
            this.exitBarItem = new DevExpress.XtraBars.BarStaticItem();
            this.editBar = new DevExpress.XtraBars.Bar();
            this.hintItem = new DevExpress.XtraBars.BarStaticItem();
            this.roleEditItem = new DevExpress.XtraBars.BarEditItem();
            this.schemeLookUp = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.addItem = new DevExpress.XtraBars.BarButtonItem();
            this.applyRightsButton = new DevExpress.XtraBars.BarButtonItem();
            this.dockRight = new DevExpress.XtraBars.BarDockControl();
            this.dockLeft = new DevExpress.XtraBars.BarDockControl();
            this.dockBottom = new DevExpress.XtraBars.BarDockControl();
            this.rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.treeItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.leftLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.loadWorker = new GarraTix.UI.BackgroundWorkerWithToken();
            this.clockItem = new DevExpress.XtraBars.BarStaticItem();
            ((System.ComponentModel.ISupportInitialize)(this.autosaveCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoGroup)).BeginInit();
            this.infoGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusImageEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.levelEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treePanel)).BeginInit();
            this.treePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.schemeLookUp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem)).BeginInit();
            this.SuspendLayout();
            // 
            // okButton
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(913, 410);
            this.okButton.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.okButton.Name = global::ResourceStrings.DecryptString("", 59950);
            this.okButton.Size = new System.Drawing.Size(80, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = global::ResourceStrings.DecryptString("", 62481);
            this.okButton.Click += new System.EventHandler(this.HandleOkClick);
            // 
            // cancelButton
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(997, 410);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
            this.cancelButton.Name = global::ResourceStrings.DecryptString("", 60173);
            this.cancelButton.Size = new System.Drawing.Size(80, 23);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = global::ResourceStrings.DecryptString("", 58510);
            // 
            // applyButton
            this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.applyButton.Location = new System.Drawing.Point(1086, 410);
            this.applyButton.Margin = new System.Windows.Forms.Padding(0);
            this.applyButton.Name = global::ResourceStrings.DecryptString("", 57434);
            this.applyButton.Size = new System.Drawing.Size(80, 23);
            this.applyButton.TabIndex = 4;
            this.applyButton.Text = global::ResourceStrings.DecryptString("", 62121);
            this.applyButton.Click += new System.EventHandler(this.HandleOkClick);
            // 
            // autosaveCheck
            this.autosaveCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.autosaveCheck.EditValue = true;
            this.autosaveCheck.Location = new System.Drawing.Point(9, 412);
            this.autosaveCheck.Margin = new System.Windows.Forms.Padding(0, 2, 9, 2);
            this.autosaveCheck.Name = global::ResourceStrings.DecryptString("", 62370);
            this.autosaveCheck.Properties.Caption = global::ResourceStrings.DecryptString("", 63316);
            this.autosaveCheck.Size = new System.Drawing.Size(895, 20);
            this.autosaveCheck.TabIndex = 1;
            // 
            // infoGroup
            this.infoGroup.Controls.Add(this.loadingPanel);
            this.infoGroup.Controls.Add(this.captionLabel);
            this.infoGroup.Controls.Add(this.bottomPanel);
            this.infoGroup.Location = new System.Drawing.Point(574, 0);
            this.infoGroup.Name = global::ResourceStrings.DecryptString("", 61416);
            this.infoGroup.Padding = new System.Windows.Forms.Padding(8);
            this.infoGroup.Size = new System.Drawing.Size(583, 392);
            this.infoGroup.TabIndex = 1;
            // 
            // loadingPanel
            this.loadingPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.loadingPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.loadingPanel.Appearance.Options.UseBackColor = true;
            this.loadingPanel.AppearanceCaption.Font = new System.Drawing.Font(global::ResourceStrings.DecryptString("", 62931), 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.loadingPanel.AppearanceCaption.Options.UseFont = true;
            this.loadingPanel.AppearanceDescription.Font = new System.Drawing.Font(global::ResourceStrings.DecryptString("", 62931), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.loadingPanel.AppearanceDescription.Options.UseFont = true;
            this.loadingPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.loadingPanel.Description = global::ResourceStrings.DecryptString("", 62466);
            this.loadingPanel.ImageHorzOffset = 20;
            this.loadingPanel.Location = new System.Drawing.Point(211, 186);
            this.loadingPanel.Name = global::ResourceStrings.DecryptString("", 60203);
            this.loadingPanel.ShowCaption = false;
            this.loadingPanel.Size = new System.Drawing.Size(160, 39);
            this.loadingPanel.TabIndex = 2;
            this.loadingPanel.Visible = false;
            // 
            // captionLabel
            this.captionLabel.Appearance.Options.UseTextOptions = true;
            this.captionLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.captionLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.captionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.captionLabel.Location = new System.Drawing.Point(10, 31);
            this.captionLabel.Name = global::ResourceStrings.DecryptString("", 61589);
            this.captionLabel.Size = new System.Drawing.Size(563, 351);
            this.captionLabel.TabIndex = 1;
            // 
            // bottomPanel
            this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bottomPanel.Enabled = false;
            this.bottomPanel.Location = new System.Drawing.Point(10, 31);
            this.bottomPanel.Name = global::ResourceStrings.DecryptString("", 58830);
            this.bottomPanel.Size = new System.Drawing.Size(563, 351);
            this.bottomPanel.TabIndex = 0;
            // 
            // moduleTree
            this.moduleTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.blankColumn,
            this.valueColumn});
            this.moduleTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.moduleTree.Location = new System.Drawing.Point(0, 74);
            this.moduleTree.Name = global::ResourceStrings.DecryptString("", 57790);
            this.moduleTree.OptionsBehavior.AutoNodeHeight = false;
            this.moduleTree.OptionsMenu.EnableColumnMenu = false;
            this.moduleTree.OptionsMenu.EnableFooterMenu = false;
            this.moduleTree.OptionsMenu.ShowExpandCollapseItems = false;
            this.moduleTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.moduleTree.OptionsSelection.UseIndicatorForSelection = true;
            this.moduleTree.OptionsView.AutoWidth = false;
            this.moduleTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.moduleTree.OptionsView.ShowColumns = false;
            this.moduleTree.OptionsView.ShowHorzLines = false;
            this.moduleTree.OptionsView.ShowIndicator = false;
            this.moduleTree.OptionsView.ShowVertLines = false;
            this.moduleTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.memoEditor,
            this.levelEditor,
            this.iconEditor,
            this.statusImageEdit});
            this.moduleTree.SelectImageList = this.imageList;
            this.moduleTree.Size = new System.Drawing.Size(564, 318);
            this.moduleTree.TabIndex = 0;
            this.moduleTree.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.OnCompareNodeValues);
            this.moduleTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
            this.moduleTree.FocusedColumnChanged += new DevExpress.XtraTreeList.FocusedColumnChangedEventHandler(this.OnFocusedColumnChanged);
            this.moduleTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.OnCustomDrawNodeCell);
            this.moduleTree.CellValueChanging += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.OnCellValueChanged);
            this.moduleTree.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.CancelInvalidEdit);
            this.moduleTree.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ShowHandCursorOverEditCell);
            // 
            // blankColumn
            this.blankColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.blankColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.blankColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            this.blankColumn.MinWidth = 200;
            this.blankColumn.Name = global::ResourceStrings.DecryptString("", 60618);
            this.blankColumn.OptionsColumn.AllowEdit = false;
            this.blankColumn.OptionsColumn.AllowMove = false;
            this.blankColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.blankColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.blankColumn.Visible = true;
            this.blankColumn.VisibleIndex = 0;
            this.blankColumn.Width = 218;
            // 
            // valueColumn
            this.valueColumn.ColumnEdit = this.statusImageEdit;
            this.valueColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
            this.valueColumn.Name = global::ResourceStrings.DecryptString("", 57530);
            this.valueColumn.OptionsColumn.AllowMove = false;
            this.valueColumn.OptionsColumn.AllowSize = false;
            this.valueColumn.OptionsColumn.AllowSort = false;
            this.valueColumn.OptionsColumn.FixedWidth = true;
            this.valueColumn.Visible = true;
            this.valueColumn.VisibleIndex = 1;
            this.valueColumn.Width = 24;
            // 
            // statusImageEdit
            this.statusImageEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.statusImageEdit.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(global::ResourceStrings.DecryptString("", 58863), -1, 2),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(global::ResourceStrings.DecryptString("", 57362), 0, 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(global::ResourceStrings.DecryptString("", 60643), 1, 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(global::ResourceStrings.DecryptString("", 61575), 2, 5)});
            this.statusImageEdit.LargeImages = this.imageList;
            this.statusImageEdit.Name = global::ResourceStrings.DecryptString("", 58956);
            this.statusImageEdit.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.statusImageEdit.SmallImages = this.imageList;
            // 
            // imageList
            this.imageList.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(global::ResourceStrings.DecryptString("", 61804))));
            this.imageList.Images.SetKeyName(0, global::ResourceStrings.DecryptString("", 59329));
            this.imageList.Images.SetKeyName(1, global::ResourceStrings.DecryptString("", 57968));
            this.imageList.Images.SetKeyName(2, global::ResourceStrings.DecryptString("", 59295));
            this.imageList.Images.SetKeyName(3, global::ResourceStrings.DecryptString("", 58882));
            this.imageList.Images.SetKeyName(4, global::ResourceStrings.DecryptString("", 60840));
            this.imageList.Images.SetKeyName(5, global::ResourceStrings.DecryptString("", 57828));
            this.imageList.Images.SetKeyName(6, global::ResourceStrings.DecryptString("", 57489));
            this.imageList.Images.SetKeyName(7, global::ResourceStrings.DecryptString("", 62369));
            this.imageList.Images.SetKeyName(8, global::ResourceStrings.DecryptString("", 59784));
            this.imageList.Images.SetKeyName(9, global::ResourceStrings.DecryptString("", 61341));
            this.imageList.Images.SetKeyName(10, global::ResourceStrings.DecryptString("", 62245));
            this.imageList.Images.SetKeyName(11, global::ResourceStrings.DecryptString("", 60726));
            this.imageList.Images.SetKeyName(12, global::ResourceStrings.DecryptString("", 58818));
            this.imageList.Images.SetKeyName(13, global::ResourceStrings.DecryptString("", 58757));
            this.imageList.Images.SetKeyName(14, global::ResourceStrings.DecryptString("", 59920));
            this.imageList.Images.SetKeyName(15, global::ResourceStrings.DecryptString("", 62924));
            this.imageList.Images.SetKeyName(16, global::ResourceStrings.DecryptString("", 58419));
            this.imageList.Images.SetKeyName(17, global::ResourceStrings.DecryptString("", 62690));
            this.imageList.Images.SetKeyName(18, global::ResourceStrings.DecryptString("", 62905));
            this.imageList.Images.SetKeyName(19, global::ResourceStrings.DecryptString("", 58475));
            this.imageList.Images.SetKeyName(20, global::ResourceStrings.DecryptString("", 60045));
            this.imageList.Images.SetKeyName(21, global::ResourceStrings.DecryptString("", 60828));
            this.imageList.Images.SetKeyName(22, global::ResourceStrings.DecryptString("", 58998));
            this.imageList.Images.SetKeyName(23, global::ResourceStrings.DecryptString("", 60177));
            this.imageList.Images.SetKeyName(24, global::ResourceStrings.DecryptString("", 59471));
            this.imageList.Images.SetKeyName(25, global::ResourceStrings.DecryptString("", 59390));
            this.imageList.Images.SetKeyName(26, global::ResourceStrings.DecryptString("", 60261));
            this.imageList.Images.SetKeyName(27, global::ResourceStrings.DecryptString("", 61041));
            this.imageList.Images.SetKeyName(28, global::ResourceStrings.DecryptString("", 58733));
            this.imageList.Images.SetKeyName(29, global::ResourceStrings.DecryptString("", 60941));
            this.imageList.Images.SetKeyName(30, global::ResourceStrings.DecryptString("", 61474));
            this.imageList.Images.SetKeyName(31, global::ResourceStrings.DecryptString("", 59249));
            // 
            // memoEditor
            this.memoEditor.Name = global::ResourceStrings.DecryptString("", 63107);
            // 
            // levelEditor
            this.levelEditor.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.levelEditor.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(global::ResourceStrings.DecryptString("", 57362), global::ResourceStrings.DecryptString("", 57362), 3),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(global::ResourceStrings.DecryptString("", 60643), global::ResourceStrings.DecryptString("", 60643), 4),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem(global::ResourceStrings.DecryptString("", 61575), global::ResourceStrings.DecryptString("", 61575), 5)});
            this.levelEditor.LargeImages = this.imageList;
            this.levelEditor.Name = global::ResourceStrings.DecryptString("", 58299);
            this.levelEditor.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.levelEditor.SmallImages = this.imageList;
            // 
            // iconEditor
            this.iconEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.iconEditor.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.iconEditor.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 6),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 7),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 10),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 11),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 4, 14),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 5, 15),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 6, 18),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 7, 19),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 8, 22),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 9, 23),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 10, 26),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 11, 27)});
            this.iconEditor.LargeImages = this.imageList;
            this.iconEditor.Name = global::ResourceStrings.DecryptString("", 63040);
            this.iconEditor.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
            this.iconEditor.SmallImages = this.imageList;
            this.iconEditor.SuppressMouseEventOnOuterMouseClick = true;
            // 
            // layoutControl
            this.layoutControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.layoutControl.Controls.Add(this.treePanel);
            this.layoutControl.Controls.Add(this.infoGroup);
            this.layoutControl.Location = new System.Drawing.Point(9, 9);
            this.layoutControl.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl.Name = global::ResourceStrings.DecryptString("", 62158);
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(819, 373, 538, 770);
            this.layoutControl.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl.Root = this.rootGroup;
            this.layoutControl.Size = new System.Drawing.Size(1157, 392);
            this.layoutControl.TabIndex = 0;
            // 
            // treePanel
            this.treePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.treePanel.Controls.Add(this.moduleTree);
            this.treePanel.Controls.Add(this.dockTop);
            this.treePanel.Controls.Add(this.dockBottom);
            this.treePanel.Controls.Add(this.dockLeft);
            this.treePanel.Controls.Add(this.dockRight);
            this.treePanel.Location = new System.Drawing.Point(0, 0);
            this.treePanel.Name = global::ResourceStrings.DecryptString("", 57388);
            this.treePanel.Size = new System.Drawing.Size(564, 392);
            this.treePanel.TabIndex = 0;
            // 
            // dockTop
            this.dockTop.CausesValidation = false;
            this.dockTop.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockTop.Location = new System.Drawing.Point(0, 74);
            this.dockTop.Manager = this.barManager;
            this.dockTop.Size = new System.Drawing.Size(0, 318);
            // 
            // barManager
            this.barManager.AllowCustomization = false;
            this.barManager.AllowQuickCustomization = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.mainBar,
            this.statusBar,
            this.editBar});
            this.barManager.DockControls.Add(this.dockRight);
            this.barManager.DockControls.Add(this.dockLeft);
            this.barManager.DockControls.Add(this.dockTop);
            this.barManager.DockControls.Add(this.dockBottom);
            this.barManager.Form = this.treePanel;
            this.barManager.Images = this.imageList;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.saveItem,
            this.cancelItem,
            this.helpItem,
            this.saveBarItem,
            this.reloadBarItem,
            this.exportBarItem,
            this.stateItem,
            this.moduleItem,
            this.countItem,
            this.roleEditItem,
            this.addItem,
            this.applyRightsButton,
            this.hintItem,
            this.printBarItem,
            this.buildItem,
            this.exitBarItem});
            this.barManager.MaxItemId = 18;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.schemeLookUp});
            // 
            // mainBar
            this.mainBar.BarName = global::ResourceStrings.DecryptString("", 61486);
            this.mainBar.DockCol = 0;
            this.mainBar.DockRow = 2;
            this.mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.moduleItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.saveItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.cancelItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.helpItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.countItem)});
            this.mainBar.OptionsBar.DrawBorder = false;
            this.mainBar.OptionsBar.UseWholeRow = true;
            this.mainBar.Text = global::ResourceStrings.DecryptString("", 61486);
            // 
            // moduleItem
            this.moduleItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.moduleItem.Caption = global::ResourceStrings.DecryptString("", 58582);
            this.moduleItem.Id = 9;
            this.moduleItem.Name = global::ResourceStrings.DecryptString("", 59103);
            // 
            // saveItem
            this.saveItem.Caption = global::ResourceStrings.DecryptString("", 62323);
            this.saveItem.Id = 0;
            this.saveItem.ImageOptions.ImageIndex = 3;
            this.saveItem.Name = global::ResourceStrings.DecryptString("", 60949);
            this.saveItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.saveItem.Tag = global::ResourceStrings.DecryptString("", 57362);
            this.saveItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRightsApplyClick);
            // 
            // cancelItem
            this.cancelItem.Caption = global::ResourceStrings.DecryptString("", 63071);
            this.cancelItem.Id = 1;
            this.cancelItem.ImageOptions.ImageIndex = 4;
            this.cancelItem.Name = global::ResourceStrings.DecryptString("", 62172);
            this.cancelItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.cancelItem.Tag = global::ResourceStrings.DecryptString("", 60643);
            this.cancelItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRightsApplyClick);
            // 
            // helpItem
            this.helpItem.Caption = global::ResourceStrings.DecryptString("", 62565);
            this.helpItem.Id = 2;
            this.helpItem.ImageOptions.ImageIndex = 5;
            this.helpItem.Name = global::ResourceStrings.DecryptString("", 59484);
            this.helpItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.helpItem.Tag = global::ResourceStrings.DecryptString("", 61575);
            this.helpItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRightsApplyClick);
            // 
            // countItem
            this.countItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.countItem.Caption = global::ResourceStrings.DecryptString("", 63496);
            this.countItem.Enabled = false;
            this.countItem.Id = 10;
            this.countItem.Name = global::ResourceStrings.DecryptString("", 57701);
            // 
            // statusBar
            this.statusBar.BarName = global::ResourceStrings.DecryptString("", 57626);
            this.statusBar.DockCol = 0;
            this.statusBar.DockRow = 1;
            this.statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.statusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.stateItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.saveBarItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.reloadBarItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.exportBarItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.printBarItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.buildItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.exitBarItem)});
            this.statusBar.OptionsBar.DrawBorder = false;
            this.statusBar.OptionsBar.UseWholeRow = true;
            this.statusBar.Text = global::ResourceStrings.DecryptString("", 57626);
            // 
            // stateItem
            this.stateItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.stateItem.Caption = global::ResourceStrings.DecryptString("", 60681);
            this.stateItem.Id = 8;
            this.stateItem.Name = global::ResourceStrings.DecryptString("", 61849);
            // 
            // saveBarItem
            this.saveBarItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.saveBarItem.Caption = global::ResourceStrings.DecryptString("", 59020);
            this.saveBarItem.Id = 3;
            this.saveBarItem.ImageOptions.ImageIndex = 6;
            this.saveBarItem.Name = global::ResourceStrings.DecryptString("", 60787);
            this.saveBarItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // reloadBarItem
            this.reloadBarItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.reloadBarItem.Caption = global::ResourceStrings.DecryptString("", 62332);
            this.reloadBarItem.Id = 4;
            this.reloadBarItem.ImageOptions.ImageIndex = 10;
            this.reloadBarItem.Name = global::ResourceStrings.DecryptString("", 62985);
            this.reloadBarItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // exportBarItem
            this.exportBarItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.exportBarItem.Caption = global::ResourceStrings.DecryptString("", 61626);
            this.exportBarItem.Id = 5;
            this.exportBarItem.ImageOptions.ImageIndex = 14;
            this.exportBarItem.Name = global::ResourceStrings.DecryptString("", 63601);
            this.exportBarItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // printBarItem
            this.printBarItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.printBarItem.Caption = global::ResourceStrings.DecryptString("", 58727);
            this.printBarItem.Id = 15;
            this.printBarItem.ImageOptions.ImageIndex = 18;
            this.printBarItem.Name = global::ResourceStrings.DecryptString("", 57904);
            this.printBarItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // buildItem
            this.buildItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.buildItem.Caption = global::ResourceStrings.DecryptString("", 60339);
            this.buildItem.Id = 16;
            this.buildItem.ImageOptions.ImageIndex = 22;
            this.buildItem.Name = global::ResourceStrings.DecryptString("", 61651);
            this.buildItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // exitBarItem
            this.exitBarItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.exitBarItem.Caption = global::ResourceStrings.DecryptString("", 58601);
            this.exitBarItem.Id = 17;
            this.exitBarItem.ImageOptions.ImageIndex = 26;
            this.exitBarItem.Name = global::ResourceStrings.DecryptString("", 59303);
            this.exitBarItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // editBar
            this.editBar.BarName = global::ResourceStrings.DecryptString("", 63444);
            this.editBar.DockCol = 0;
            this.editBar.DockRow = 0;
            this.editBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.editBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.hintItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.roleEditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.addItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.applyRightsButton)});
            this.editBar.OptionsBar.DrawBorder = false;
            this.editBar.OptionsBar.UseWholeRow = true;
            this.editBar.Text = global::ResourceStrings.DecryptString("", 63444);
            // 
            // hintItem
            this.hintItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hintItem.Caption = global::ResourceStrings.DecryptString("", 60902);
            this.hintItem.Id = 14;
            this.hintItem.Name = global::ResourceStrings.DecryptString("", 61183);
            // 
            // roleEditItem
            this.roleEditItem.AutoFillWidth = true;
            this.roleEditItem.Edit = this.schemeLookUp;
            this.roleEditItem.EditWidth = 150;
            this.roleEditItem.Id = 11;
            this.roleEditItem.Name = global::ResourceStrings.DecryptString("", 62647);
            this.roleEditItem.EditValueChanged += new System.EventHandler(this.OnSchemeChanged);
            // 
            // schemeLookUp
            this.schemeLookUp.AutoHeight = false;
            this.schemeLookUp.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.schemeLookUp.DisplayMember = global::ResourceStrings.DecryptString("", 62004);
            this.schemeLookUp.Name = global::ResourceStrings.DecryptString("", 61162);
            this.schemeLookUp.NullText = "";
            this.schemeLookUp.ShowHeader = false;
            // 
            // addItem
            this.addItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.addItem.Caption = global::ResourceStrings.DecryptString("", 61243);
            this.addItem.Id = 12;
            this.addItem.ImageOptions.ImageIndex = 30;
            this.addItem.Name = global::ResourceStrings.DecryptString("", 62949);
            this.addItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.addItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AddRoleClick);
            // 
            // applyRightsButton
            this.applyRightsButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.applyRightsButton.Caption = global::ResourceStrings.DecryptString("", 60701);
            this.applyRightsButton.Id = 13;
            this.applyRightsButton.ImageOptions.ImageIndex = 31;
            this.applyRightsButton.Name = global::ResourceStrings.DecryptString("", 62124);
            this.applyRightsButton.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.applyRightsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RemoveRoleClick);
            // 
            // dockRight
            this.dockRight.CausesValidation = false;
            this.dockRight.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockRight.Location = new System.Drawing.Point(0, 0);
            this.dockRight.Manager = this.barManager;
            this.dockRight.Size = new System.Drawing.Size(564, 74);
            // 
            // dockLeft
            this.dockLeft.CausesValidation = false;
            this.dockLeft.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockLeft.Location = new System.Drawing.Point(0, 392);
            this.dockLeft.Manager = this.barManager;
            this.dockLeft.Size = new System.Drawing.Size(564, 0);
            // 
            // dockBottom
            this.dockBottom.CausesValidation = false;
            this.dockBottom.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockBottom.Location = new System.Drawing.Point(564, 74);
            this.dockBottom.Manager = this.barManager;
            this.dockBottom.Size = new System.Drawing.Size(0, 318);
            // 
            // rootGroup
            this.rootGroup.CustomizationFormText = global::ResourceStrings.DecryptString("", 60360);
            this.rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootGroup.GroupBordersVisible = false;
            this.rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.treeItem,
            this.leftLayoutItem,
            this.splitterItem});
            this.rootGroup.Name = global::ResourceStrings.DecryptString("", 60360);
            this.rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.rootGroup.Size = new System.Drawing.Size(1157, 392);
            this.rootGroup.TextVisible = false;
            // 
            // treeItem
            this.treeItem.Control = this.infoGroup;
            this.treeItem.CustomizationFormText = global::ResourceStrings.DecryptString("", 62178);
            this.treeItem.Location = new System.Drawing.Point(574, 0);
            this.treeItem.MinSize = new System.Drawing.Size(450, 392);
            this.treeItem.Name = global::ResourceStrings.DecryptString("", 62178);
            this.treeItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.treeItem.Size = new System.Drawing.Size(583, 392);
            this.treeItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.treeItem.TextSize = new System.Drawing.Size(0, 0);
            this.treeItem.TextVisible = false;
            // 
            // leftLayoutItem
            this.leftLayoutItem.Control = this.treePanel;
            this.leftLayoutItem.CustomizationFormText = global::ResourceStrings.DecryptString("", 59748);
            this.leftLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.leftLayoutItem.Name = global::ResourceStrings.DecryptString("", 59748);
            this.leftLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.leftLayoutItem.Size = new System.Drawing.Size(564, 392);
            this.leftLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.leftLayoutItem.TextVisible = false;
            // 
            // splitterItem
            this.splitterItem.AllowHotTrack = true;
            this.splitterItem.CustomizationFormText = global::ResourceStrings.DecryptString("", 57712);
            this.splitterItem.Location = new System.Drawing.Point(564, 0);
            this.splitterItem.Name = global::ResourceStrings.DecryptString("", 57712);
            this.splitterItem.Size = new System.Drawing.Size(10, 392);
            // 
            // loadWorker
            this.loadWorker.WorkerReportsProgress = false;
            this.loadWorker.WorkerSupportsCancellation = false;
            this.loadWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.HandleSaveWork);
            this.loadWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnLoadWorkerCompleted);
            // 
            // clockItem
            this.clockItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.clockItem.Caption = global::ResourceStrings.DecryptString("", 61626);
            this.clockItem.Id = 5;
            this.clockItem.ImageOptions.ImageIndex = 14;
            this.clockItem.Name = global::ResourceStrings.DecryptString("", 63025);
            this.clockItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // AdministrativeForm
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(1175, 442);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.autosaveCheck);
            this.Controls.Add(this.layoutControl);
            this.IconOptions.ShowIcon = false;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(800, 474);
            this.Name = global::ResourceStrings.DecryptString("", 61557);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = global::ResourceStrings.DecryptString("", 62996);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.HandleFormClosed);
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.Shown += new System.EventHandler(this.EnsureFocusedNodeVisible);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleCloseShortcut);
            ((System.ComponentModel.ISupportInitialize)(this.autosaveCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoGroup)).EndInit();
            this.infoGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.statusImageEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.levelEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iconEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treePanel)).EndInit();
            this.treePanel.ResumeLayout(false);
            this.treePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.schemeLookUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
