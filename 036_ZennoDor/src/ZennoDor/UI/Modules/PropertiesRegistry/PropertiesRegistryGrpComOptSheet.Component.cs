using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    // The sheet's designer part (in no file under this name): written from the fields and handlers the sheet uses, laid
    // out as 037's twin sheet: the constructor's tree (name, caption, type, value, description) above the tree of the
    // properties inherited from the parents (name, caption, type, value, description, owner).
    public partial class PropertiesRegistryGrpComOptSheet
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.topDock = new DevExpress.XtraBars.BarDockControl();
            this.bottomDock = new DevExpress.XtraBars.BarDockControl();
            this.leftDock = new DevExpress.XtraBars.BarDockControl();
            this.rightDock = new DevExpress.XtraBars.BarDockControl();
            this.deleteItemButton = new DevExpress.XtraBars.BarButtonItem();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.propertiesTree = new DevExpress.XtraTreeList.TreeList();
            this.nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.groupEditButton = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.captionColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.deleteRepositoryEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.captionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.valueColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.descriptionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.memoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.buttonEditor = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.typeImages = new DevExpress.Utils.ImageCollection(this.components);
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.mainGroup = new DevExpress.XtraEditors.GroupControl();
            this.toolPanel = new DevExpress.XtraEditors.PanelControl();
            this.confirmButton = new DevExpress.XtraEditors.SimpleButton();
            this.dropDownAddButton = new DevExpress.XtraEditors.DropDownButton();
            this.inheritedGroup = new DevExpress.XtraEditors.GroupControl();
            this.inheritedTree = new DevExpress.XtraTreeList.TreeList();
            this.nameColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.checkColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.inheritedValueColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.inheritedCaptionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.inheritedDescriptionColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.captionEditColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.buttonsItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.treeItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.contextMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.SuspendLayout();
            // barManager
            this.barManager.DockControls.Add(this.topDock);
            this.barManager.DockControls.Add(this.bottomDock);
            this.barManager.DockControls.Add(this.leftDock);
            this.barManager.DockControls.Add(this.rightDock);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { this.deleteItemButton });
            this.topDock.Dock = System.Windows.Forms.DockStyle.Top;
            this.topDock.Manager = this.barManager;
            this.topDock.Size = new System.Drawing.Size(763, 0);
            this.bottomDock.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomDock.Manager = this.barManager;
            this.bottomDock.Size = new System.Drawing.Size(763, 0);
            this.leftDock.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftDock.Manager = this.barManager;
            this.leftDock.Size = new System.Drawing.Size(0, 542);
            this.rightDock.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightDock.Manager = this.barManager;
            this.rightDock.Size = new System.Drawing.Size(0, 542);
            // deleteItemButton: takes the selected inherited properties into the sheet
            this.deleteItemButton.Caption = "Open Editor";
            this.deleteItemButton.Name = "deleteItemButton";
            this.deleteItemButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ImportSelectedProperties);
            // propertiesTree
            this.propertiesTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
                this.nameColumn, this.captionColumn2, this.captionColumn, this.valueColumn, this.descriptionColumn });
            this.propertiesTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertiesTree.Name = "propertiesTree";
            this.propertiesTree.OptionsSelection.MultiSelect = true;
            this.propertiesTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                this.groupEditButton, this.buttonEditor, this.memoEdit, this.deleteRepositoryEdit });
            this.propertiesTree.SelectImageList = this.typeImages;
            this.propertiesTree.ToolTipController = this.toolTipController;
            this.propertiesTree.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.OnCompareNodeValues);
            this.propertiesTree.GetSelectImage += new DevExpress.XtraTreeList.GetSelectImageEventHandler(this.AssignStateImage);
            this.propertiesTree.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.OnCustomNodeCellEdit);
            this.propertiesTree.CustomUnboundColumnData += new DevExpress.XtraTreeList.CustomColumnDataEventHandler(this.OnRegistryCustomColumnData);
            this.propertiesTree.ValidatingEditor += new BaseContainerValidateEditorEventHandler(this.OnNameValidating);
            this.propertiesTree.ShownEditor += new System.EventHandler(this.HandleEditorClick);
            this.propertiesTree.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.OnCellValueChanged);
            this.propertiesTree.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.CancelReadOnlyEdit);
            // the constructor's columns
            this.nameColumn.Caption = "Name";
            this.nameColumn.ColumnEdit = this.groupEditButton;
            this.nameColumn.FieldName = "name";
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.Visible = true;
            this.nameColumn.VisibleIndex = 0;
            this.captionColumn2.Caption = "Value";
            this.captionColumn2.ColumnEdit = this.deleteRepositoryEdit;
            this.captionColumn2.FieldName = "captionColumn2";
            this.captionColumn2.Name = "captionColumn2";
            this.captionColumn2.Visible = true;
            this.captionColumn2.VisibleIndex = 1;
            this.captionColumn.Caption = "Type";
            this.captionColumn.FieldName = "type";
            this.captionColumn.Name = "captionColumn";
            this.captionColumn.Visible = true;
            this.captionColumn.VisibleIndex = 2;
            this.valueColumn.Caption = "Value";
            this.valueColumn.FieldName = "value";
            this.valueColumn.Name = "valueColumn";
            this.valueColumn.Visible = true;
            this.valueColumn.VisibleIndex = 3;
            this.descriptionColumn.Caption = "View";
            this.descriptionColumn.ColumnEdit = this.memoEdit;
            this.descriptionColumn.FieldName = "caption";
            this.descriptionColumn.Name = "descriptionColumn";
            this.descriptionColumn.Visible = true;
            this.descriptionColumn.VisibleIndex = 4;
            // groupEditButton: the group editing and delete buttons of a property's name
            this.groupEditButton.AutoHeight = false;
            this.groupEditButton.Buttons.AddRange(new EditorButton[] { new EditorButton(), new EditorButton(ButtonPredefines.Delete) });
            this.groupEditButton.Name = "groupEditButton";
            this.groupEditButton.ButtonPressed += new ButtonPressedEventHandler(this.OnButtonPressed);
            this.groupEditButton.EditValueChanging += new ChangingEventHandler(this.ValidateNameChanging);
            this.groupEditButton.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FilterNameKeyPress);
            // buttonEditor: a directory's name (delete only)
            this.buttonEditor.AutoHeight = false;
            this.buttonEditor.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Delete) });
            this.buttonEditor.Name = "buttonEditor";
            this.buttonEditor.ButtonPressed += new ButtonPressedEventHandler(this.OnButtonPressed);
            this.buttonEditor.EditValueChanging += new ChangingEventHandler(this.ValidateNameChanging);
            this.buttonEditor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FilterNameKeyPress);
            // deleteRepositoryEdit: the property's captions
            this.deleteRepositoryEdit.AutoHeight = false;
            this.deleteRepositoryEdit.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.deleteRepositoryEdit.Name = "deleteRepositoryEdit";
            this.deleteRepositoryEdit.ButtonClick += new ButtonPressedEventHandler(this.OnCaptionButtonPressed);
            this.deleteRepositoryEdit.EditValueChanged += new System.EventHandler(this.OnModified);
            // memoEdit
            this.memoEdit.AutoHeight = false;
            this.memoEdit.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.memoEdit.Name = "memoEdit";
            this.memoEdit.ShowIcon = false;
            this.memoEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.SyncMemoPopupWidth);
            // toolTipController
            this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.ShowNodeTooltip);
            // layoutControl
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.mainGroup);
            this.layoutControl.Controls.Add(this.inheritedGroup);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.rootLayoutGroup;
            // mainGroup
            this.mainGroup.Controls.Add(this.propertiesTree);
            this.mainGroup.Controls.Add(this.toolPanel);
            this.mainGroup.Name = "mainGroup";
            this.mainGroup.Text = "Constructor";
            // toolPanel
            this.toolPanel.Controls.Add(this.confirmButton);
            this.toolPanel.Controls.Add(this.dropDownAddButton);
            this.toolPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.toolPanel.Name = "toolPanel";
            this.toolPanel.Size = new System.Drawing.Size(755, 36);
            this.confirmButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.confirmButton.Name = "confirmButton";
            this.confirmButton.Text = global::ResourceStrings.DecryptString("", 62502);
            this.dropDownAddButton.Dock = System.Windows.Forms.DockStyle.Left;
            this.dropDownAddButton.MenuManager = this.barManager;
            this.dropDownAddButton.Name = "dropDownAddButton";
            this.dropDownAddButton.Text = "Edit property";
            // inheritedGroup
            this.inheritedGroup.Controls.Add(this.inheritedTree);
            this.inheritedGroup.Name = "inheritedGroup";
            this.inheritedGroup.Text = "Inherited from Parent";
            // inheritedTree
            this.inheritedTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
                this.nameColumn2, this.checkColumn, this.inheritedValueColumn, this.inheritedCaptionColumn,
                this.inheritedDescriptionColumn, this.captionEditColumn });
            this.inheritedTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.inheritedTree.Name = "inheritedTree";
            this.inheritedTree.OptionsBehavior.Editable = false;
            this.inheritedTree.OptionsSelection.MultiSelect = true;
            this.inheritedTree.SelectImageList = this.typeImages;
            this.inheritedTree.ToolTipController = this.toolTipController;
            this.inheritedTree.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.OnCompareNodeValues);
            this.inheritedTree.GetSelectImage += new DevExpress.XtraTreeList.GetSelectImageEventHandler(this.SetSelectImage);
            this.inheritedTree.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.ChooseCellEditor);
            this.inheritedTree.CustomUnboundColumnData += new DevExpress.XtraTreeList.CustomColumnDataEventHandler(this.OnInheritedCustomColumnData);
            this.inheritedTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.DrawNodeCell);
            this.inheritedTree.CustomDrawRow += new DevExpress.XtraTreeList.CustomDrawRowEventHandler(this.DrawInheritedRowConnector);
            this.inheritedTree.DoubleClick += new System.EventHandler(this.OnTreeMouseDoubleClick);
            // the inherited tree's columns
            this.nameColumn2.Caption = "Name";
            this.nameColumn2.FieldName = "name";
            this.nameColumn2.Name = "nameColumn2";
            this.nameColumn2.Visible = true;
            this.nameColumn2.VisibleIndex = 0;
            this.checkColumn.Caption = "Value";
            this.checkColumn.FieldName = "checkColumn";
            this.checkColumn.Name = "checkColumn";
            this.checkColumn.Visible = true;
            this.checkColumn.VisibleIndex = 1;
            this.inheritedValueColumn.Caption = "Type";
            this.inheritedValueColumn.FieldName = "type";
            this.inheritedValueColumn.Name = "inheritedValueColumn";
            this.inheritedValueColumn.Visible = true;
            this.inheritedValueColumn.VisibleIndex = 2;
            this.inheritedCaptionColumn.Caption = "Value";
            this.inheritedCaptionColumn.FieldName = "value";
            this.inheritedCaptionColumn.Name = "inheritedCaptionColumn";
            this.inheritedCaptionColumn.Visible = true;
            this.inheritedCaptionColumn.VisibleIndex = 3;
            this.inheritedDescriptionColumn.Caption = "View";
            this.inheritedDescriptionColumn.FieldName = "caption";
            this.inheritedDescriptionColumn.Name = "inheritedDescriptionColumn";
            this.inheritedDescriptionColumn.Visible = true;
            this.inheritedDescriptionColumn.VisibleIndex = 4;
            this.captionEditColumn.Caption = "Owner";
            this.captionEditColumn.FieldName = "ownerName";
            this.captionEditColumn.Name = "captionEditColumn";
            this.captionEditColumn.Visible = true;
            this.captionEditColumn.VisibleIndex = 5;
            // rootLayoutGroup: the constructor above the inherited properties, a splitter between them
            this.rootLayoutGroup.GroupBordersVisible = false;
            this.rootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.treeItem, this.splitterItem, this.buttonsItem });
            this.rootLayoutGroup.Name = "rootLayoutGroup";
            this.treeItem.Control = this.mainGroup;
            this.treeItem.Name = "treeItem";
            this.treeItem.Size = new System.Drawing.Size(763, 270);
            this.treeItem.TextVisible = false;
            this.buttonsItem.Control = this.inheritedGroup;
            this.buttonsItem.Location = new System.Drawing.Point(0, 280);
            this.buttonsItem.Name = "buttonsItem";
            this.buttonsItem.Size = new System.Drawing.Size(763, 262);
            this.buttonsItem.TextVisible = false;
            this.splitterItem.Name = "splitterItem";
            // contextMenu (the inherited tree's, set in ConfigureControls)
            this.contextMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(this.deleteItemButton) });
            this.contextMenu.Manager = this.barManager;
            this.contextMenu.Name = "contextMenu";
            // PropertiesRegistryGrpComOptSheet
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.leftDock);
            this.Controls.Add(this.rightDock);
            this.Controls.Add(this.bottomDock);
            this.Controls.Add(this.topDock);
            this.Name = "PropertiesRegistryGrpComOptSheet";
            this.Text = "Group Properties Constructor";
            this.SetControlSettings += new global::GarraTix.ControlSettingsEventHandler(this.SaveSettings);
            this.GetControlSettings += new global::GarraTix.ControlSettingsEventHandler(this.OnSettingsLoaded);
            this.Load += new System.EventHandler(this.ConfigureControls);
            this.ResumeLayout(false);
        }
    }
}
