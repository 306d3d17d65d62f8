namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    public partial class DesignerPanel : GarraTix.ModuleControl
    {
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DesignerPanel));
            layoutControl = new DevExpress.XtraLayout.LayoutControl();
            buttonPanel = new DevExpress.XtraEditors.PanelControl();
            unitLabel = new DevExpress.XtraEditors.LabelControl();
            ThicknessEdit = new DevExpress.XtraEditors.SpinEdit();
            ordinateCaptionEdit = new DevExpress.XtraEditors.ButtonEdit();
            pathLabel = new DevExpress.XtraEditors.LabelControl();
            colorLabel = new DevExpress.XtraEditors.LabelControl();
            NameEdit = new DevExpress.XtraEditors.ButtonEdit();
            iconLabel = new DevExpress.XtraEditors.LabelControl();
            ColorEdit = new DevExpress.XtraEditors.ColorEdit();
            paramLabel = new DevExpress.XtraEditors.LabelControl();
            AdditionalTypesEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            descriptionEdit = new DevExpress.XtraEditors.ButtonEdit();
            nameEdit = new DevExpress.XtraEditors.TextEdit();
            nameLabel = new DevExpress.XtraEditors.LabelControl();
            descriptionLabel = new DevExpress.XtraEditors.LabelControl();
            scrollPanel = new DevExpress.XtraEditors.XtraScrollableControl();
            panelForUC = new DevExpress.XtraEditors.PanelControl();
            panelMainSettings = new DevExpress.XtraEditors.PanelControl();
            layoutPanel = new DevExpress.XtraEditors.PanelControl();
            paramTree = new DevExpress.XtraTreeList.TreeList();
            NameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            valueColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            unitColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            GuidColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            TypeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            actionButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            focusedNodeButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            treeLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            buttonsLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            mainSettingsLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            splitterLayoutItem = new DevExpress.XtraLayout.SplitterItem();
            validationProvider = new DevExpress.XtraEditors.DXErrorProvider.DXValidationProvider(components);
            barManager = new DevExpress.XtraBars.BarManager(components);
            topDock = new DevExpress.XtraBars.BarDockControl();
            bottomDock = new DevExpress.XtraBars.BarDockControl();
            leftDock = new DevExpress.XtraBars.BarDockControl();
            rightDock = new DevExpress.XtraBars.BarDockControl();
            localImages = new DevExpress.Utils.ImageCollection(components);
            editItem = new DevExpress.XtraBars.BarButtonItem();
            editParamItem = new DevExpress.XtraBars.BarButtonItem();
            addMenu = new DevExpress.XtraBars.BarSubItem();
            calcWizardItem = new DevExpress.XtraBars.BarButtonItem();
            cutItem = new DevExpress.XtraBars.BarButtonItem();
            duplicateItem = new DevExpress.XtraBars.BarButtonItem();
            moveDownItem = new DevExpress.XtraBars.BarButtonItem();
            copyItem = new DevExpress.XtraBars.BarButtonItem();
            insertItem = new DevExpress.XtraBars.BarButtonItem();
            refreshItem = new DevExpress.XtraBars.BarButtonItem();
            pasteMenuItem = new DevExpress.XtraBars.BarButtonItem();
            contextMenu = new DevExpress.XtraBars.PopupMenu(components);
            ((System.ComponentModel.ISupportInitialize)bs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl).BeginInit();
            layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)buttonPanel).BeginInit();
            buttonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ThicknessEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ordinateCaptionEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)NameEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ColorEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)AdditionalTypesEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)descriptionEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)nameEdit.Properties).BeginInit();
            scrollPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)panelForUC).BeginInit();
            ((System.ComponentModel.ISupportInitialize)panelMainSettings).BeginInit();
            ((System.ComponentModel.ISupportInitialize)layoutPanel).BeginInit();
            layoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)paramTree).BeginInit();
            ((System.ComponentModel.ISupportInitialize)actionButtonEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)focusedNodeButtonEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rootLayoutGroup).BeginInit();
            ((System.ComponentModel.ISupportInitialize)treeLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)buttonsLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)mainSettingsLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)splitterLayoutItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)validationProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
            ((System.ComponentModel.ISupportInitialize)localImages).BeginInit();
            ((System.ComponentModel.ISupportInitialize)contextMenu).BeginInit();
            SuspendLayout();
            // 
            // layoutControl
            // 
            layoutControl.AllowCustomization = false;
            layoutControl.Controls.Add(buttonPanel);
            layoutControl.Controls.Add(scrollPanel);
            layoutControl.Controls.Add(layoutPanel);
            layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl.Location = new System.Drawing.Point(0, 0);
            layoutControl.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            layoutControl.Name = "layoutControl";
            layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1033, 179, 250, 350);
            layoutControl.Root = rootLayoutGroup;
            layoutControl.Size = new System.Drawing.Size(1062, 473);
            layoutControl.TabIndex = 0;
            layoutControl.Text = "layoutControl1";
            // 
            // buttonPanel
            // 
            buttonPanel.Controls.Add(unitLabel);
            buttonPanel.Controls.Add(ThicknessEdit);
            buttonPanel.Controls.Add(ordinateCaptionEdit);
            buttonPanel.Controls.Add(pathLabel);
            buttonPanel.Controls.Add(colorLabel);
            buttonPanel.Controls.Add(NameEdit);
            buttonPanel.Controls.Add(iconLabel);
            buttonPanel.Controls.Add(ColorEdit);
            buttonPanel.Controls.Add(paramLabel);
            buttonPanel.Controls.Add(AdditionalTypesEdit);
            buttonPanel.Controls.Add(descriptionEdit);
            buttonPanel.Controls.Add(nameEdit);
            buttonPanel.Controls.Add(nameLabel);
            buttonPanel.Controls.Add(descriptionLabel);
            buttonPanel.Location = new System.Drawing.Point(280, 0);
            buttonPanel.Name = "fastPanel";
            buttonPanel.Size = new System.Drawing.Size(782, 128);
            buttonPanel.TabIndex = 0;
            // 
            // unitLabel
            // 
            unitLabel.Location = new System.Drawing.Point(486, 72);
            unitLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            unitLabel.Name = "labelControl6";
            unitLabel.Size = new System.Drawing.Size(28, 13);
            unitLabel.TabIndex = 37;
            unitLabel.Text = "Limit";
            // 
            // ThicknessEdit
            // 
            ThicknessEdit.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            ThicknessEdit.Location = new System.Drawing.Point(557, 69);
            ThicknessEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            ThicknessEdit.Name = "spinEdit1";
            ThicknessEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            ThicknessEdit.Properties.IsFloatValue = false;
            ThicknessEdit.Properties.Mask.EditMask = "d";
            ThicknessEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            ThicknessEdit.Properties.MaxValue = new decimal(new int[] { 10, 0, 0, 0 });
            ThicknessEdit.Size = new System.Drawing.Size(50, 20);
            ThicknessEdit.TabIndex = 36;
            ThicknessEdit.EditValueChanged += ThicknessChanged;
            // 
            // ordinateCaptionEdit
            // 
            ordinateCaptionEdit.Location = new System.Drawing.Point(332, 68);
            ordinateCaptionEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            ordinateCaptionEdit.Name = "buttonEdit3";
            ordinateCaptionEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            ordinateCaptionEdit.Size = new System.Drawing.Size(147, 20);
            ordinateCaptionEdit.TabIndex = 35;
            ordinateCaptionEdit.ButtonPressed += EditOrdinateCaption;
            ordinateCaptionEdit.EditValueChanged += OrdinateCaptionChanged;
            // 
            // pathLabel
            // 
            pathLabel.Location = new System.Drawing.Point(271, 72);
            pathLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            pathLabel.Name = "labelControl7";
            pathLabel.Size = new System.Drawing.Size(46, 13);
            pathLabel.TabIndex = 34;
            pathLabel.Text = "Name of";
            // 
            // colorLabel
            // 
            colorLabel.Location = new System.Drawing.Point(617, 72);
            colorLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            colorLabel.Name = "labelControl8";
            colorLabel.Size = new System.Drawing.Size(28, 13);
            colorLabel.TabIndex = 33;
            colorLabel.Text = "Value";
            // 
            // NameEdit
            // 
            NameEdit.Location = new System.Drawing.Point(675, 68);
            NameEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            NameEdit.Name = "buttonEdit2";
            NameEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            NameEdit.Size = new System.Drawing.Size(99, 20);
            NameEdit.TabIndex = 32;
            NameEdit.ButtonClick += EditUnitsCaption;
            NameEdit.EditValueChanged += UnitsCaptionChanged;
            // 
            // iconLabel
            // 
            iconLabel.Location = new System.Drawing.Point(14, 72);
            iconLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            iconLabel.Name = "labelControl5";
            iconLabel.Size = new System.Drawing.Size(63, 13);
            iconLabel.TabIndex = 31;
            iconLabel.Text = "Color number";
            // 
            // ColorEdit
            // 
            ColorEdit.EditValue = System.Drawing.Color.Empty;
            ColorEdit.Location = new System.Drawing.Point(120, 68);
            ColorEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            ColorEdit.Name = "colorEdit1";
            ColorEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            ColorEdit.Properties.ShowSystemColors = false;
            ColorEdit.Properties.StoreColorAsInteger = true;
            ColorEdit.Size = new System.Drawing.Size(142, 20);
            ColorEdit.TabIndex = 30;
            // 
            // paramLabel
            // 
            paramLabel.Location = new System.Drawing.Point(14, 103);
            paramLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            paramLabel.Name = "labelControl3";
            paramLabel.Size = new System.Drawing.Size(65, 13);
            paramLabel.TabIndex = 16;
            paramLabel.Text = "Channels filter";
            // 
            // AdditionalTypesEdit
            // 
            AdditionalTypesEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            AdditionalTypesEdit.Location = new System.Drawing.Point(120, 99);
            AdditionalTypesEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            AdditionalTypesEdit.Name = "checkedComboBoxEdit1";
            AdditionalTypesEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            AdditionalTypesEdit.Properties.DisplayMember = "Name";
            AdditionalTypesEdit.Properties.ValueMember = "ID";
            AdditionalTypesEdit.Size = new System.Drawing.Size(654, 20);
            AdditionalTypesEdit.TabIndex = 15;
            AdditionalTypesEdit.EditValueChanged += OnAdditionalTypesChanged;
            // 
            // descriptionEdit
            // 
            descriptionEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            descriptionEdit.Location = new System.Drawing.Point(120, 9);
            descriptionEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            descriptionEdit.Name = "buttonEdit1";
            descriptionEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            descriptionEdit.Size = new System.Drawing.Size(654, 20);
            descriptionEdit.TabIndex = 14;
            descriptionEdit.ButtonClick += OnDescriptionButtonPressed;
            descriptionEdit.EditValueChanged += OnDescriptionEditValueChanged;
            // 
            // nameEdit
            // 
            nameEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            nameEdit.Location = new System.Drawing.Point(120, 39);
            nameEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            nameEdit.Name = "textEdit1";
            nameEdit.Size = new System.Drawing.Size(654, 20);
            nameEdit.TabIndex = 4;
            nameEdit.EditValueChanging += OnNameChanging;
            nameEdit.KeyPress += OnParamKeyPress;
            nameEdit.Validating += ValidateParamName;
            // 
            // nameLabel
            // 
            nameLabel.Location = new System.Drawing.Point(14, 43);
            nameLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            nameLabel.Name = "labelControl2";
            nameLabel.Size = new System.Drawing.Size(31, 13);
            nameLabel.TabIndex = 3;
            nameLabel.Text = "Path";
            // 
            // descriptionLabel
            // 
            descriptionLabel.Location = new System.Drawing.Point(14, 13);
            descriptionLabel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            descriptionLabel.Name = "labelControl1";
            descriptionLabel.Size = new System.Drawing.Size(57, 13);
            descriptionLabel.TabIndex = 2;
            descriptionLabel.Text = "Folder name";
            // 
            // scrollPanel
            // 
            scrollPanel.Controls.Add(panelForUC);
            scrollPanel.Controls.Add(panelMainSettings);
            scrollPanel.Location = new System.Drawing.Point(280, 128);
            scrollPanel.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            scrollPanel.Name = "scrollPanel";
            scrollPanel.Size = new System.Drawing.Size(782, 345);
            scrollPanel.TabIndex = 0;
            // 
            // panelForUC
            // 
            panelForUC.Dock = System.Windows.Forms.DockStyle.Fill;
            panelForUC.Location = new System.Drawing.Point(0, 20);
            panelForUC.Name = "panelForUC";
            panelForUC.Size = new System.Drawing.Size(782, 325);
            panelForUC.TabIndex = 1;
            // 
            // panelMainSettings
            // 
            panelMainSettings.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelMainSettings.Dock = System.Windows.Forms.DockStyle.Top;
            panelMainSettings.Location = new System.Drawing.Point(0, 0);
            panelMainSettings.Name = "panelMainSettings";
            panelMainSettings.Size = new System.Drawing.Size(782, 20);
            panelMainSettings.TabIndex = 0;
            panelMainSettings.Visible = false;
            // 
            // layoutPanel
            // 
            layoutPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            layoutPanel.Controls.Add(paramTree);
            layoutPanel.Location = new System.Drawing.Point(0, 0);
            layoutPanel.Margin = new System.Windows.Forms.Padding(0);
            layoutPanel.Name = "groupPanel";
            layoutPanel.Size = new System.Drawing.Size(270, 473);
            layoutPanel.TabIndex = 4;
            // 
            // paramTree
            // 
            paramTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { NameColumn, valueColumn, unitColumn, GuidColumn, TypeColumn });
            paramTree.Dock = System.Windows.Forms.DockStyle.Fill;
            paramTree.KeyFieldName = "ParamGuid";
            paramTree.Location = new System.Drawing.Point(0, 0);
            paramTree.Margin = new System.Windows.Forms.Padding(0);
            paramTree.MinWidth = 23;
            paramTree.Name = "groupsTreeList";
            paramTree.OptionsBehavior.EditorShowMode = DevExpress.XtraTreeList.TreeListEditorShowMode.MouseDownFocused;
            paramTree.OptionsCustomization.AllowQuickHideColumns = false;
            paramTree.OptionsMenu.EnableColumnMenu = false;
            paramTree.OptionsMenu.EnableFooterMenu = false;
            paramTree.OptionsMenu.ShowExpandCollapseItems = false;
            paramTree.OptionsSelection.EnableAppearanceFocusedCell = false;
            paramTree.OptionsSelection.MultiSelect = true;
            paramTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            paramTree.OptionsView.ShowHorzLines = false;
            paramTree.OptionsView.ShowIndicator = false;
            paramTree.OptionsView.ShowVertLines = false;
            paramTree.ParentFieldName = "ParentGuid";
            paramTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { actionButtonEdit, focusedNodeButtonEdit });
            paramTree.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
            paramTree.Size = new System.Drawing.Size(270, 473);
            paramTree.TabIndex = 1;
            paramTree.TreeLevelWidth = 21;
            paramTree.CustomNodeCellEdit += OnGetCustomNodeCellEdit;
            paramTree.FocusedNodeChanged += OnParamTreeFocusedNodeChanged;
            paramTree.CustomDrawNodeCell += CustomDrawNodeCell;
            paramTree.NodesReloaded += RestoreTreeState;
            paramTree.KeyDown += OnTreeKeyDown;
            paramTree.MouseClick += OnTreeMouseUp;
            // 
            // NameColumn
            // 
            NameColumn.AppearanceHeader.Options.UseTextOptions = true;
            NameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            NameColumn.Caption = "Folder";
            NameColumn.FieldName = "ExpressionTitle";
            NameColumn.MinWidth = 23;
            NameColumn.Name = "treeListColumn5";
            NameColumn.OptionsColumn.AllowMove = false;
            NameColumn.OptionsColumn.AllowSort = false;
            NameColumn.OptionsColumn.ReadOnly = true;
            NameColumn.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
            NameColumn.Visible = true;
            NameColumn.VisibleIndex = 0;
            NameColumn.Width = 174;
            // 
            // valueColumn
            // 
            valueColumn.AppearanceHeader.Options.UseTextOptions = true;
            valueColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            valueColumn.Caption = "Marker load";
            valueColumn.FieldName = "ParamField";
            valueColumn.MinWidth = 23;
            valueColumn.Name = "treeListColumn6";
            valueColumn.OptionsColumn.AllowEdit = false;
            valueColumn.OptionsColumn.AllowFocus = false;
            valueColumn.OptionsColumn.AllowMove = false;
            valueColumn.OptionsColumn.AllowSort = false;
            valueColumn.OptionsColumn.ReadOnly = true;
            valueColumn.Visible = true;
            valueColumn.VisibleIndex = 1;
            valueColumn.Width = 93;
            // 
            // unitColumn
            // 
            unitColumn.FieldName = "MarkerLoadGap";
            unitColumn.MinWidth = 23;
            unitColumn.Name = "treeListColumn7";
            unitColumn.Width = 87;
            // 
            // GuidColumn
            // 
            GuidColumn.FieldName = "ParamGuid";
            GuidColumn.MinWidth = 23;
            GuidColumn.Name = "treeListColumn8";
            GuidColumn.Width = 87;
            // 
            // TypeColumn
            // 
            TypeColumn.FieldName = "paramType";
            TypeColumn.MinWidth = 23;
            TypeColumn.Name = "treeListColumn9";
            TypeColumn.Width = 87;
            // 
            // actionButtonEdit
            // 
            actionButtonEdit.AutoHeight = false;
            actionButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus) });
            actionButtonEdit.Name = "repositoryItemButtonEdit3";
            actionButtonEdit.ButtonPressed += OnParamButtonClick;
            actionButtonEdit.DoubleClick += ToggleFocusedNodeExpanded;
            actionButtonEdit.KeyPress += OnKeyPressExpandCollapse;
            // 
            // focusedNodeButtonEdit
            // 
            focusedNodeButtonEdit.AutoHeight = false;
            focusedNodeButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Minus), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete) });
            focusedNodeButtonEdit.Name = "repositoryItemButtonEdit1";
            focusedNodeButtonEdit.ButtonClick += OnParamButtonClick;
            // 
            // rootLayoutGroup
            // 
            rootLayoutGroup.CustomizationFormText = "Root";
            rootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            rootLayoutGroup.GroupBordersVisible = false;
            rootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { treeLayoutItem, buttonsLayoutItem, mainSettingsLayoutItem, splitterLayoutItem });
            rootLayoutGroup.Name = "layoutControlGroup";
            rootLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            rootLayoutGroup.Size = new System.Drawing.Size(1062, 473);
            rootLayoutGroup.TextVisible = false;
            // 
            // treeLayoutItem
            // 
            treeLayoutItem.Control = scrollPanel;
            treeLayoutItem.CustomizationFormText = "layoutControlItem2";
            treeLayoutItem.Location = new System.Drawing.Point(280, 128);
            treeLayoutItem.Name = "layoutControlItem2";
            treeLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            treeLayoutItem.Size = new System.Drawing.Size(782, 345);
            treeLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            treeLayoutItem.TextVisible = false;
            // 
            // buttonsLayoutItem
            // 
            buttonsLayoutItem.Control = buttonPanel;
            buttonsLayoutItem.CustomizationFormText = "layoutControlItem3";
            buttonsLayoutItem.Location = new System.Drawing.Point(280, 0);
            buttonsLayoutItem.MinSize = new System.Drawing.Size(121, 28);
            buttonsLayoutItem.Name = "layoutControlItem3";
            buttonsLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            buttonsLayoutItem.Size = new System.Drawing.Size(782, 128);
            buttonsLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            buttonsLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            buttonsLayoutItem.TextVisible = false;
            buttonsLayoutItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // mainSettingsLayoutItem
            // 
            mainSettingsLayoutItem.Control = layoutPanel;
            mainSettingsLayoutItem.CustomizationFormText = "layoutControlItem4";
            mainSettingsLayoutItem.Location = new System.Drawing.Point(0, 0);
            mainSettingsLayoutItem.Name = "layoutControlItem4";
            mainSettingsLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            mainSettingsLayoutItem.Size = new System.Drawing.Size(270, 473);
            mainSettingsLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            mainSettingsLayoutItem.TextVisible = false;
            // 
            // splitterLayoutItem
            // 
            splitterLayoutItem.AllowHotTrack = true;
            splitterLayoutItem.CustomizationFormText = "splitterItem1";
            splitterLayoutItem.Location = new System.Drawing.Point(270, 0);
            splitterLayoutItem.Name = "splitterItem1";
            splitterLayoutItem.Size = new System.Drawing.Size(10, 473);
            // 
            // validationProvider
            // 
            validationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Manual;
            // 
            // barManager
            // 
            barManager.DockControls.Add(topDock);
            barManager.DockControls.Add(bottomDock);
            barManager.DockControls.Add(leftDock);
            barManager.DockControls.Add(rightDock);
            barManager.Form = this;
            barManager.Images = localImages;
            barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { editItem, editParamItem, addMenu, calcWizardItem, cutItem, duplicateItem, moveDownItem, copyItem, insertItem, refreshItem, pasteMenuItem });
            barManager.MaxItemId = 8;
            // 
            // topDock
            // 
            topDock.CausesValidation = false;
            topDock.Dock = System.Windows.Forms.DockStyle.Top;
            topDock.Location = new System.Drawing.Point(0, 0);
            topDock.Manager = barManager;
            topDock.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            topDock.Size = new System.Drawing.Size(1062, 0);
            // 
            // bottomDock
            // 
            bottomDock.CausesValidation = false;
            bottomDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            bottomDock.Location = new System.Drawing.Point(0, 473);
            bottomDock.Manager = barManager;
            bottomDock.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            bottomDock.Size = new System.Drawing.Size(1062, 0);
            // 
            // leftDock
            // 
            leftDock.CausesValidation = false;
            leftDock.Dock = System.Windows.Forms.DockStyle.Left;
            leftDock.Location = new System.Drawing.Point(0, 0);
            leftDock.Manager = barManager;
            leftDock.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            leftDock.Size = new System.Drawing.Size(0, 473);
            // 
            // rightDock
            // 
            rightDock.CausesValidation = false;
            rightDock.Dock = System.Windows.Forms.DockStyle.Right;
            rightDock.Location = new System.Drawing.Point(1062, 0);
            rightDock.Manager = barManager;
            rightDock.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            rightDock.Size = new System.Drawing.Size(0, 473);
            // 
            // localImages
            // 
            localImages.ImageStream = (DevExpress.Utils.ImageCollectionStreamer)resources.GetObject("imageCollection1.ImageStream");
            localImages.InsertGalleryImage("Plus.gif", "images/actions/add_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/add_16x16.png"), 0);
            localImages.Images.SetKeyName(0, "Plus.gif");
            localImages.InsertGalleryImage("Minus.gif", "images/actions/remove_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/remove_16x16.png"), 1);
            localImages.Images.SetKeyName(1, "Minus.gif");
            localImages.InsertGalleryImage("Remove.png", "images/actions/cancel_16x16.png", DevExpress.Images.ImageResourceCache.Default.GetImage("images/actions/cancel_16x16.png"), 2);
            localImages.Images.SetKeyName(2, "Remove.png");
            // 
            // editItem
            // 
            editItem.Caption = "List style";
            editItem.Id = 0;
            editItem.ImageOptions.ImageIndex = 0;
            editItem.Name = "barButtonAdd";
            editItem.ShortcutKeyDisplayString = "Ctrl + A";
            editItem.ItemClick += OnCopyItemClick;
            // 
            // editParamItem
            // 
            editParamItem.Caption = "Tree style";
            editParamItem.Id = 1;
            editParamItem.ImageOptions.ImageIndex = 1;
            editParamItem.Name = "barButtonRemove";
            editParamItem.ShortcutKeyDisplayString = "Ctrl + D";
            editParamItem.ItemClick += OnPasteItemClick;
            // 
            // addMenu
            // 
            addMenu.Caption = "Export &to";
            addMenu.Id = 2;
            addMenu.ImageOptions.ImageIndex = 2;
            addMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(calcWizardItem), new DevExpress.XtraBars.LinkPersistInfo(cutItem), new DevExpress.XtraBars.LinkPersistInfo(duplicateItem), new DevExpress.XtraBars.LinkPersistInfo(moveDownItem), new DevExpress.XtraBars.LinkPersistInfo(copyItem), new DevExpress.XtraBars.LinkPersistInfo(insertItem), new DevExpress.XtraBars.LinkPersistInfo(refreshItem) });
            addMenu.Name = "barButtonStyle";
            // 
            // calcWizardItem
            // 
            calcWizardItem.Caption = "Load by Marker...";
            calcWizardItem.Id = 3;
            calcWizardItem.Name = "barSubItem1";
            calcWizardItem.ItemClick += OnAddGroup3Click;
            // 
            // cutItem
            // 
            cutItem.Caption = "Save by Marker...";
            cutItem.Id = 4;
            cutItem.Name = "barButtonMarkerLoad";
            cutItem.ItemClick += OnAddGroup5Click;
            // 
            // duplicateItem
            // 
            duplicateItem.Caption = "Add marker";
            duplicateItem.Id = 5;
            duplicateItem.Name = "barButtonMarkerSave";
            duplicateItem.ItemClick += OnAddGroup9Click;
            // 
            // moveDownItem
            // 
            moveDownItem.Caption = "Rename marker";
            moveDownItem.Id = 6;
            moveDownItem.Name = "barSubItem2";
            moveDownItem.ItemClick += OnAddGroup11Click;
            // 
            // copyItem
            // 
            copyItem.Caption = "Remove marker";
            copyItem.Id = 6;
            copyItem.Name = "barSubItem3";
            copyItem.ItemClick += OnAddSubGroup12Click;
            // 
            // insertItem
            // 
            insertItem.Caption = "Clear all markers";
            insertItem.Id = 6;
            insertItem.Name = "barSubItem4";
            insertItem.ItemClick += OnAddSubGroup13Click;
            // 
            // refreshItem
            // 
            refreshItem.Caption = "barButtonItem7";
            refreshItem.Id = 6;
            refreshItem.Name = "barButtonItem7";
            refreshItem.ItemClick += OnAddSubGroup14Click;
            // 
            // pasteMenuItem
            // 
            pasteMenuItem.Caption = "barButtonItem6";
            pasteMenuItem.Id = 7;
            pasteMenuItem.ImageOptions.ImageIndex = 1;
            pasteMenuItem.Name = "barButtonItem6";
            pasteMenuItem.ShortcutKeyDisplayString = "Ctrl + M";
            pasteMenuItem.ItemClick += OnPasteLinkedItemClick;
            // 
            // contextMenu
            // 
            contextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(editItem), new DevExpress.XtraBars.LinkPersistInfo(editParamItem), new DevExpress.XtraBars.LinkPersistInfo(pasteMenuItem), new DevExpress.XtraBars.LinkPersistInfo(addMenu) });
            contextMenu.Manager = barManager;
            contextMenu.Name = "repositoryItemGrid";
            // 
            // DesignerPanel
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(layoutControl);
            Controls.Add(leftDock);
            Controls.Add(rightDock);
            Controls.Add(bottomDock);
            Controls.Add(topDock);
            Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            Name = "DesignerPanel";
            Size = new System.Drawing.Size(1062, 473);
            Text = "Data for Graph";
            SetControlSettings += SaveSettings;
            GetControlSettings += ApplySettings;
            OnControlDeactivate += OnFocusedNodeChanged;
            Load += UpdateLayoutItemSize;
            VisibleChanged += ReloadParamsFromSynchronizer;
            ((System.ComponentModel.ISupportInitialize)bs).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutControl).EndInit();
            layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)buttonPanel).EndInit();
            buttonPanel.ResumeLayout(false);
            buttonPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)ThicknessEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ordinateCaptionEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)NameEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ColorEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)AdditionalTypesEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)descriptionEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)nameEdit.Properties).EndInit();
            scrollPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)panelForUC).EndInit();
            ((System.ComponentModel.ISupportInitialize)panelMainSettings).EndInit();
            ((System.ComponentModel.ISupportInitialize)layoutPanel).EndInit();
            layoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)paramTree).EndInit();
            ((System.ComponentModel.ISupportInitialize)actionButtonEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)focusedNodeButtonEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)rootLayoutGroup).EndInit();
            ((System.ComponentModel.ISupportInitialize)treeLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)buttonsLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)mainSettingsLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)splitterLayoutItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)validationProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
            ((System.ComponentModel.ISupportInitialize)localImages).EndInit();
            ((System.ComponentModel.ISupportInitialize)contextMenu).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
