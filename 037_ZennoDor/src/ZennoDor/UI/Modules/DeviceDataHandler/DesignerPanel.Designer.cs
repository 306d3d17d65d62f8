namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    partial class DesignerPanel
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesignerPanel));
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.speedLabel = new DevExpress.XtraEditors.LabelControl();
            this.thicknessEdit = new DevExpress.XtraEditors.SpinEdit();
            this.ordinateCaptionEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.colorLabel = new DevExpress.XtraEditors.LabelControl();
            this.captionLabel = new DevExpress.XtraEditors.LabelControl();
            this.unitsCaptionEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.fontLabel = new DevExpress.XtraEditors.LabelControl();
            this.colorEdit = new DevExpress.XtraEditors.ColorEdit();
            this.pathLabel = new DevExpress.XtraEditors.LabelControl();
            this.additionalTypesEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.descriptionEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.NameEdit = new DevExpress.XtraEditors.TextEdit();
            this.nameLabel = new DevExpress.XtraEditors.LabelControl();
            this.descriptionLabel = new DevExpress.XtraEditors.LabelControl();
            this.scrollPanel = new DevExpress.XtraEditors.XtraScrollableControl();
            this.panelForUC = new DevExpress.XtraEditors.PanelControl();
            this.panelMainSettings = new DevExpress.XtraEditors.PanelControl();
            this.outerPanel = new DevExpress.XtraEditors.PanelControl();
            this.paramTree = new DevExpress.XtraTreeList.TreeList();
            this.ColorColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.labelColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.keyColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.guidColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.typeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.buttonEditRepository = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.expressionEditor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.layoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.treeItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.panelItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(this.components);
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.dockTop = new DevExpress.XtraBars.BarDockControl();
            this.dockBottom = new DevExpress.XtraBars.BarDockControl();
            this.dockLeft = new DevExpress.XtraBars.BarDockControl();
            this.dockRight = new DevExpress.XtraBars.BarDockControl();
            this.toolImages = new DevExpress.Utils.ImageCollection(this.components);
            this.CopyItem = new DevExpress.XtraBars.BarButtonItem();
            this.PasteItem = new DevExpress.XtraBars.BarButtonItem();
            this.AddMenu = new DevExpress.XtraBars.BarSubItem();
            this.EditItem = new DevExpress.XtraBars.BarButtonItem();
            this.DeleteItem = new DevExpress.XtraBars.BarButtonItem();
            this.MoveUpItem = new DevExpress.XtraBars.BarButtonItem();
            this.MoveDownItem = new DevExpress.XtraBars.BarButtonItem();
            this.ExpandItem = new DevExpress.XtraBars.BarButtonItem();
            this.AddGroupItem = new DevExpress.XtraBars.BarButtonItem();
            this.AddParamItem = new DevExpress.XtraBars.BarButtonItem();
            this.PasteMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.ContextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thicknessEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ordinateCaptionEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitsCaptionEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.additionalTypesEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).BeginInit();
            this.scrollPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelForUC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMainSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.outerPanel)).BeginInit();
            this.outerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.paramTree)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditRepository)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.expressionEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContextMenu)).BeginInit();
            this.SuspendLayout();
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.bottomPanel);
            this.layoutControl.Controls.Add(this.scrollPanel);
            this.layoutControl.Controls.Add(this.outerPanel);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.layoutControl.Name = global::ResourceStrings.Decrypt("", 60149);
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1033, 179, 250, 350);
            this.layoutControl.Root = this.layoutGroup;
            this.layoutControl.Size = new System.Drawing.Size(1062, 473);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = global::ResourceStrings.Decrypt("", 60149);
            this.bottomPanel.Controls.Add(this.speedLabel);
            this.bottomPanel.Controls.Add(this.thicknessEdit);
            this.bottomPanel.Controls.Add(this.ordinateCaptionEdit);
            this.bottomPanel.Controls.Add(this.colorLabel);
            this.bottomPanel.Controls.Add(this.captionLabel);
            this.bottomPanel.Controls.Add(this.unitsCaptionEdit);
            this.bottomPanel.Controls.Add(this.fontLabel);
            this.bottomPanel.Controls.Add(this.colorEdit);
            this.bottomPanel.Controls.Add(this.pathLabel);
            this.bottomPanel.Controls.Add(this.additionalTypesEdit);
            this.bottomPanel.Controls.Add(this.descriptionEdit);
            this.bottomPanel.Controls.Add(this.NameEdit);
            this.bottomPanel.Controls.Add(this.nameLabel);
            this.bottomPanel.Controls.Add(this.descriptionLabel);
            this.bottomPanel.Location = new System.Drawing.Point(280, 0);
            this.bottomPanel.Name = global::ResourceStrings.Decrypt("", 57737);
            this.bottomPanel.Size = new System.Drawing.Size(782, 128);
            this.bottomPanel.TabIndex = 0;
            this.speedLabel.Location = new System.Drawing.Point(486, 72);
            this.speedLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.speedLabel.Name = global::ResourceStrings.Decrypt("", 61870);
            this.speedLabel.Size = new System.Drawing.Size(28, 13);
            this.speedLabel.TabIndex = 37;
            this.speedLabel.Text = global::ResourceStrings.Decrypt("", 58844);
            this.thicknessEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.thicknessEdit.Location = new System.Drawing.Point(557, 69);
            this.thicknessEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.thicknessEdit.Name = global::ResourceStrings.Decrypt("", 60028);
            this.thicknessEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.thicknessEdit.Properties.IsFloatValue = false;
            this.thicknessEdit.Properties.Mask.EditMask = global::ResourceStrings.Decrypt("", 60316);
            this.thicknessEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.thicknessEdit.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.thicknessEdit.Size = new System.Drawing.Size(50, 20);
            this.thicknessEdit.TabIndex = 36;
            this.thicknessEdit.EditValueChanged += new System.EventHandler(this.ThicknessChanged);
            this.ordinateCaptionEdit.Location = new System.Drawing.Point(332, 68);
            this.ordinateCaptionEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ordinateCaptionEdit.Name = global::ResourceStrings.Decrypt("", 61180);
            this.ordinateCaptionEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ordinateCaptionEdit.Size = new System.Drawing.Size(147, 20);
            this.ordinateCaptionEdit.TabIndex = 35;
            this.ordinateCaptionEdit.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.EditOrdinateCaption);
            this.ordinateCaptionEdit.EditValueChanged += new System.EventHandler(this.OrdinateCaptionChanged);
            this.colorLabel.Location = new System.Drawing.Point(271, 72);
            this.colorLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.colorLabel.Name = global::ResourceStrings.Decrypt("", 62108);
            this.colorLabel.Size = new System.Drawing.Size(46, 13);
            this.colorLabel.TabIndex = 34;
            this.colorLabel.Text = global::ResourceStrings.Decrypt("", 60421);
            this.captionLabel.Location = new System.Drawing.Point(617, 72);
            this.captionLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.captionLabel.Name = global::ResourceStrings.Decrypt("", 58470);
            this.captionLabel.Size = new System.Drawing.Size(28, 13);
            this.captionLabel.TabIndex = 33;
            this.captionLabel.Text = global::ResourceStrings.Decrypt("", 62628);
            this.unitsCaptionEdit.Location = new System.Drawing.Point(675, 68);
            this.unitsCaptionEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.unitsCaptionEdit.Name = global::ResourceStrings.Decrypt("", 60565);
            this.unitsCaptionEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.unitsCaptionEdit.Size = new System.Drawing.Size(99, 20);
            this.unitsCaptionEdit.TabIndex = 32;
            this.unitsCaptionEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.EditUnitsCaption);
            this.unitsCaptionEdit.EditValueChanged += new System.EventHandler(this.UnitsCaptionChanged);
            this.fontLabel.Location = new System.Drawing.Point(14, 72);
            this.fontLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.fontLabel.Name = global::ResourceStrings.Decrypt("", 62771);
            this.fontLabel.Size = new System.Drawing.Size(63, 13);
            this.fontLabel.TabIndex = 31;
            this.fontLabel.Text = global::ResourceStrings.Decrypt("", 59682);
            this.colorEdit.EditValue = System.Drawing.Color.Empty;
            this.colorEdit.Location = new System.Drawing.Point(120, 68);
            this.colorEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.colorEdit.Name = global::ResourceStrings.Decrypt("", 62053);
            this.colorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.colorEdit.Properties.ShowSystemColors = false;
            this.colorEdit.Properties.StoreColorAsInteger = true;
            this.colorEdit.Size = new System.Drawing.Size(142, 20);
            this.colorEdit.TabIndex = 30;
            this.pathLabel.Location = new System.Drawing.Point(14, 103);
            this.pathLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.pathLabel.Name = global::ResourceStrings.Decrypt("", 63469);
            this.pathLabel.Size = new System.Drawing.Size(65, 13);
            this.pathLabel.TabIndex = 16;
            this.pathLabel.Text = global::ResourceStrings.Decrypt("", 62454);
            this.additionalTypesEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.additionalTypesEdit.Location = new System.Drawing.Point(120, 99);
            this.additionalTypesEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.additionalTypesEdit.Name = global::ResourceStrings.Decrypt("", 61567);
            this.additionalTypesEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.additionalTypesEdit.Properties.DisplayMember = global::ResourceStrings.Decrypt("", 63307);
            this.additionalTypesEdit.Properties.ValueMember = global::ResourceStrings.Decrypt("", 63289);
            this.additionalTypesEdit.Size = new System.Drawing.Size(654, 20);
            this.additionalTypesEdit.TabIndex = 15;
            this.additionalTypesEdit.EditValueChanged += new System.EventHandler(this.OnAdditionalTypesValueChanged);
            this.descriptionEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionEdit.Location = new System.Drawing.Point(120, 9);
            this.descriptionEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.descriptionEdit.Name = "buttonEdit";
            this.descriptionEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.descriptionEdit.Size = new System.Drawing.Size(654, 20);
            this.descriptionEdit.TabIndex = 14;
            this.descriptionEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.EditDescription);
            this.descriptionEdit.EditValueChanged += new System.EventHandler(this.DescriptionChanged);
            this.NameEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.NameEdit.Location = new System.Drawing.Point(120, 39);
            this.NameEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.NameEdit.Name = "textEditName";
            this.NameEdit.Size = new System.Drawing.Size(654, 20);
            this.NameEdit.TabIndex = 4;
            this.NameEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.ValidateNewValue);
            this.NameEdit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FilterKeyPress);
            this.NameEdit.Validating += new System.ComponentModel.CancelEventHandler(this.ValidateParamEdit);
            this.nameLabel.Location = new System.Drawing.Point(14, 43);
            this.nameLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.nameLabel.Name = "labelControlName";
            this.nameLabel.Size = new System.Drawing.Size(31, 13);
            this.nameLabel.TabIndex = 3;
            this.nameLabel.Text = "Name:";
            this.descriptionLabel.Location = new System.Drawing.Point(14, 13);
            this.descriptionLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.descriptionLabel.Name = "labelControlHeader";
            this.descriptionLabel.Size = new System.Drawing.Size(57, 13);
            this.descriptionLabel.TabIndex = 2;
            this.descriptionLabel.Text = "<Empty UI>";
            this.scrollPanel.Controls.Add(this.panelForUC);
            this.scrollPanel.Controls.Add(this.panelMainSettings);
            this.scrollPanel.Location = new System.Drawing.Point(280, 128);
            this.scrollPanel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.scrollPanel.Name = "scrollableControlUC";
            this.scrollPanel.Size = new System.Drawing.Size(782, 345);
            this.scrollPanel.TabIndex = 0;
            this.panelForUC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelForUC.Location = new System.Drawing.Point(0, 20);
            this.panelForUC.Name = "panelControlForUC";
            this.panelForUC.Size = new System.Drawing.Size(782, 325);
            this.panelForUC.TabIndex = 1;
            this.panelMainSettings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMainSettings.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMainSettings.Location = new System.Drawing.Point(0, 0);
            this.panelMainSettings.Name = "panelControlSettings";
            this.panelMainSettings.Size = new System.Drawing.Size(782, 20);
            this.panelMainSettings.TabIndex = 0;
            this.panelMainSettings.Visible = false;
            this.outerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.outerPanel.Controls.Add(this.paramTree);
            this.outerPanel.Location = new System.Drawing.Point(0, 0);
            this.outerPanel.Margin = new System.Windows.Forms.Padding(0);
            this.outerPanel.Name = "panelControlTlUC";
            this.outerPanel.Size = new System.Drawing.Size(270, 473);
            this.outerPanel.TabIndex = 4;
            this.paramTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.ColorColumn,
            this.labelColumn,
            this.keyColumn,
            this.guidColumn,
            this.typeColumn});
            this.paramTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paramTree.KeyFieldName = "UID";
            this.paramTree.Location = new System.Drawing.Point(0, 0);
            this.paramTree.Margin = new System.Windows.Forms.Padding(0);
            this.paramTree.MinWidth = 23;
            this.paramTree.Name = global::ResourceStrings.Decrypt("", 63310);
            this.paramTree.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            this.paramTree.OptionsCustomization.AllowQuickHideColumns = false;
            this.paramTree.OptionsMenu.EnableColumnMenu = false;
            this.paramTree.OptionsMenu.EnableFooterMenu = false;
            this.paramTree.OptionsMenu.ShowExpandCollapseItems = false;
            this.paramTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.paramTree.OptionsSelection.MultiSelect = true;
            this.paramTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.paramTree.OptionsView.ShowHorzLines = false;
            this.paramTree.OptionsView.ShowIndicator = false;
            this.paramTree.OptionsView.ShowVertLines = false;
            this.paramTree.ParentFieldName = "ParentName";
            this.paramTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.buttonEditRepository,
            this.expressionEditor});
            this.paramTree.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
            this.paramTree.Size = new System.Drawing.Size(270, 473);
            this.paramTree.TabIndex = 1;
            this.paramTree.TreeLevelWidth = 21;
            this.paramTree.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.ChooseCellEditor);
            this.paramTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
            this.paramTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.CustomDrawCell);
            this.paramTree.NodesReloaded += new System.EventHandler(this.RestoreNodeState);
            this.paramTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnTreeKeyDown);
            this.paramTree.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnTreeMouseDown);
            this.ColorColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.ColorColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.ColorColumn.Caption = "Name";
            this.ColorColumn.FieldName = "Name";
            this.ColorColumn.MinWidth = 23;
            this.ColorColumn.Name = "colName";
            this.ColorColumn.OptionsColumn.AllowMove = false;
            this.ColorColumn.OptionsColumn.AllowSort = false;
            this.ColorColumn.OptionsColumn.ReadOnly = true;
            this.ColorColumn.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
            this.ColorColumn.Visible = true;
            this.ColorColumn.VisibleIndex = 0;
            this.ColorColumn.Width = 174;
            this.labelColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.labelColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelColumn.Caption = "Type";
            this.labelColumn.FieldName = "Description";
            this.labelColumn.MinWidth = 23;
            this.labelColumn.Name = "colDescription";
            this.labelColumn.OptionsColumn.AllowEdit = false;
            this.labelColumn.OptionsColumn.AllowFocus = false;
            this.labelColumn.OptionsColumn.AllowMove = false;
            this.labelColumn.OptionsColumn.AllowSort = false;
            this.labelColumn.OptionsColumn.ReadOnly = true;
            this.labelColumn.Visible = true;
            this.labelColumn.VisibleIndex = 1;
            this.labelColumn.Width = 93;
            this.keyColumn.FieldName = "Code";
            this.keyColumn.MinWidth = 23;
            this.keyColumn.Name = "colCode";
            this.keyColumn.Width = 87;
            this.guidColumn.FieldName = "UID";
            this.guidColumn.MinWidth = 23;
            this.guidColumn.Name = "colUid";
            this.guidColumn.Width = 87;
            this.typeColumn.FieldName = "UID";
            this.typeColumn.MinWidth = 23;
            this.typeColumn.Name = "colUid2";
            this.typeColumn.Width = 87;
            this.buttonEditRepository.AutoHeight = false;
            this.buttonEditRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)4)});
            this.buttonEditRepository.Name = "repositoryItemButtonEdit1";
            this.buttonEditRepository.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnButtonPressed);
            this.buttonEditRepository.DoubleClick += new System.EventHandler(this.ToggleFocusedNodeExpansion);
            this.buttonEditRepository.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleCollapseKeyPress);
            this.expressionEditor.AutoHeight = false;
            this.expressionEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)(-2)),
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)(-1)),
            new DevExpress.XtraEditors.Controls.EditorButton((DevExpress.XtraEditors.Controls.ButtonPredefines)2)});
            this.expressionEditor.Name = "emptyButtonItem";
            this.expressionEditor.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.OnButtonPressed);
            this.layoutGroup.CustomizationFormText = "Root";
            this.layoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutGroup.GroupBordersVisible = false;
            this.layoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.treeItem,
            this.layoutItem,
            this.panelItem,
            this.splitterItem});
            this.layoutGroup.Name = "Root";
            this.layoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutGroup.Size = new System.Drawing.Size(1062, 473);
            this.layoutGroup.TextVisible = false;
            this.treeItem.Control = this.scrollPanel;
            this.treeItem.CustomizationFormText = "layoutControlItemControlSettings";
            this.treeItem.Location = new System.Drawing.Point(280, 128);
            this.treeItem.Name = "layoutControlItemForUC";
            this.treeItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.treeItem.Size = new System.Drawing.Size(782, 345);
            this.treeItem.TextSize = new System.Drawing.Size(0, 0);
            this.treeItem.TextVisible = false;
            this.layoutItem.Control = this.bottomPanel;
            this.layoutItem.CustomizationFormText = "layoutControlItemSettingsPanel";
            this.layoutItem.Location = new System.Drawing.Point(280, 0);
            this.layoutItem.MinSize = new System.Drawing.Size(121, 28);
            this.layoutItem.Name = "layoutControlItemSettingsPanel";
            this.layoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutItem.Size = new System.Drawing.Size(782, 128);
            this.layoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItem.TextVisible = false;
            this.layoutItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.panelItem.Control = this.outerPanel;
            this.panelItem.CustomizationFormText = "layoutControlItemTreeList";
            this.panelItem.Location = new System.Drawing.Point(0, 0);
            this.panelItem.Name = "layoutControlItemTreeList";
            this.panelItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.panelItem.Size = new System.Drawing.Size(270, 473);
            this.panelItem.TextSize = new System.Drawing.Size(0, 0);
            this.panelItem.TextVisible = false;
            this.splitterItem.AllowHotTrack = true;
            this.splitterItem.CustomizationFormText = "splitterItem1";
            this.splitterItem.Location = new System.Drawing.Point(270, 0);
            this.splitterItem.Name = "splitterItem1";
            this.splitterItem.Size = new System.Drawing.Size(10, 473);
            this.validationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Manual;
            this.barManager.DockControls.Add(this.dockTop);
            this.barManager.DockControls.Add(this.dockBottom);
            this.barManager.DockControls.Add(this.dockLeft);
            this.barManager.DockControls.Add(this.dockRight);
            this.barManager.Form = this;
            this.barManager.Images = this.toolImages;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.CopyItem,
            this.PasteItem,
            this.AddMenu,
            this.EditItem,
            this.DeleteItem,
            this.MoveUpItem,
            this.MoveDownItem,
            this.ExpandItem,
            this.AddGroupItem,
            this.AddParamItem,
            this.PasteMenuItem});
            this.barManager.MaxItemId = 8;
            this.dockTop.CausesValidation = false;
            this.dockTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.dockTop.Location = new System.Drawing.Point(0, 0);
            this.dockTop.Manager = this.barManager;
            this.dockTop.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dockTop.Size = new System.Drawing.Size(1062, 0);
            this.dockBottom.CausesValidation = false;
            this.dockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dockBottom.Location = new System.Drawing.Point(0, 473);
            this.dockBottom.Manager = this.barManager;
            this.dockBottom.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dockBottom.Size = new System.Drawing.Size(1062, 0);
            this.dockLeft.CausesValidation = false;
            this.dockLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.dockLeft.Location = new System.Drawing.Point(0, 0);
            this.dockLeft.Manager = this.barManager;
            this.dockLeft.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dockLeft.Size = new System.Drawing.Size(0, 473);
            this.dockRight.CausesValidation = false;
            this.dockRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.dockRight.Location = new System.Drawing.Point(1062, 0);
            this.dockRight.Manager = this.barManager;
            this.dockRight.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.dockRight.Size = new System.Drawing.Size(0, 473);
            this.toolImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(global::ResourceStrings.Decrypt("", 57948))));
            this.toolImages.InsertGalleryImage(global::ResourceStrings.Decrypt("", 63271), global::ResourceStrings.Decrypt("", 62796), DevExpress.Images.ImageResourceCache.Default.GetImage(global::ResourceStrings.Decrypt("", 62796)), 0);
            this.toolImages.Images.SetKeyName(0, global::ResourceStrings.Decrypt("", 63271));
            this.toolImages.InsertGalleryImage(global::ResourceStrings.Decrypt("", 61102), global::ResourceStrings.Decrypt("", 59311), DevExpress.Images.ImageResourceCache.Default.GetImage(global::ResourceStrings.Decrypt("", 59311)), 1);
            this.toolImages.Images.SetKeyName(1, global::ResourceStrings.Decrypt("", 61102));
            this.toolImages.InsertGalleryImage(global::ResourceStrings.Decrypt("", 60313), global::ResourceStrings.Decrypt("", 58257), DevExpress.Images.ImageResourceCache.Default.GetImage(global::ResourceStrings.Decrypt("", 58257)), 2);
            this.toolImages.Images.SetKeyName(2, global::ResourceStrings.Decrypt("", 60313));
            this.CopyItem.Caption = global::ResourceStrings.Decrypt("", 61011);
            this.CopyItem.Id = 0;
            this.CopyItem.ImageOptions.ImageIndex = 0;
            this.CopyItem.Name = global::ResourceStrings.Decrypt("", 60833);
            this.CopyItem.ShortcutKeyDisplayString = global::ResourceStrings.Decrypt("", 61066);
            this.CopyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnCopyItemClick);
            this.PasteItem.Caption = global::ResourceStrings.Decrypt("", 61255);
            this.PasteItem.Id = 1;
            this.PasteItem.ImageOptions.ImageIndex = 1;
            this.PasteItem.Name = global::ResourceStrings.Decrypt("", 59812);
            this.PasteItem.ShortcutKeyDisplayString = global::ResourceStrings.Decrypt("", 57952);
            this.PasteItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMoveUpClick);
            this.AddMenu.Caption = global::ResourceStrings.Decrypt("", 60322);
            this.AddMenu.Id = 2;
            this.AddMenu.ImageOptions.ImageIndex = 2;
            this.AddMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.EditItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.DeleteItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.MoveUpItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.MoveDownItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.ExpandItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.AddGroupItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.AddParamItem)});
            this.AddMenu.Name = global::ResourceStrings.Decrypt("", 63565);
            this.EditItem.Caption = global::ResourceStrings.Decrypt("", 63171);
            this.EditItem.Id = 3;
            this.EditItem.Name = global::ResourceStrings.Decrypt("", 62831);
            this.EditItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGroupType3Click);
            this.DeleteItem.Caption = global::ResourceStrings.Decrypt("", 62853);
            this.DeleteItem.Id = 4;
            this.DeleteItem.Name = global::ResourceStrings.Decrypt("", 61463);
            this.DeleteItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGroupType5Click);
            this.MoveUpItem.Caption = global::ResourceStrings.Decrypt("", 61063);
            this.MoveUpItem.Id = 5;
            this.MoveUpItem.Name = global::ResourceStrings.Decrypt("", 59240);
            this.MoveUpItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGroupType9Click);
            this.MoveDownItem.Caption = global::ResourceStrings.Decrypt("", 58714);
            this.MoveDownItem.Id = 6;
            this.MoveDownItem.Name = global::ResourceStrings.Decrypt("", 62184);
            this.MoveDownItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnGroupType11Click);
            this.ExpandItem.Caption = global::ResourceStrings.Decrypt("", 57894);
            this.ExpandItem.Id = 6;
            this.ExpandItem.Name = global::ResourceStrings.Decrypt("", 60165);
            this.ExpandItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAssignType12Click);
            this.AddGroupItem.Caption = global::ResourceStrings.Decrypt("", 58835);
            this.AddGroupItem.Id = 6;
            this.AddGroupItem.Name = global::ResourceStrings.Decrypt("", 58659);
            this.AddGroupItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAssignType13Click);
            this.AddParamItem.Caption = global::ResourceStrings.Decrypt("", 61699);
            this.AddParamItem.Id = 6;
            this.AddParamItem.Name = global::ResourceStrings.Decrypt("", 59245);
            this.AddParamItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAssignType14Click);
            this.PasteMenuItem.Caption = global::ResourceStrings.Decrypt("", 58622);
            this.PasteMenuItem.Id = 7;
            this.PasteMenuItem.ImageOptions.ImageIndex = 1;
            this.PasteMenuItem.Name = global::ResourceStrings.Decrypt("", 60124);
            this.PasteMenuItem.ShortcutKeyDisplayString = global::ResourceStrings.Decrypt("", 61249);
            this.PasteMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnMoveDownClick);
            this.ContextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.CopyItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.PasteItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.PasteMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.AddMenu)});
            this.ContextMenu.Manager = this.barManager;
            this.ContextMenu.Name = "popupMenu";
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.dockLeft);
            this.Controls.Add(this.dockRight);
            this.Controls.Add(this.dockBottom);
            this.Controls.Add(this.dockTop);
            this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.Name = "DesignerPanel";
            this.Size = new System.Drawing.Size(1062, 473);
            this.Text = "Designer Panel is for editting device or system configuration";
            this.SetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.OnSettingsSaving);
            this.GetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.ApplySettingsChanged);
            this.OnControlDeactivate += new GarraTix.UI.OnControlDeactivateEventHandler(this.OnFocusedNodeChanged);
            this.Load += new System.EventHandler(this.AdjustLayoutItemSize);
            this.VisibleChanged += new System.EventHandler(this.OnSynchronizerRefreshed);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.thicknessEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ordinateCaptionEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitsCaptionEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colorEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.additionalTypesEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.descriptionEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NameEdit.Properties)).EndInit();
            this.scrollPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelForUC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMainSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outerPanel)).EndInit();
            this.outerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.paramTree)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditRepository)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.expressionEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ContextMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
