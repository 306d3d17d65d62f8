namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    partial class TechControlUC
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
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
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions3 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject9 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject10 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject11 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject12 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions4 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject13 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject14 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject15 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject16 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions5 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject17 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject18 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject19 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject20 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions6 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject21 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject22 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject23 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject24 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions7 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject25 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject26 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject27 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject28 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions8 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject29 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject30 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject31 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject32 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraEditors.Controls.EditorButtonImageOptions editorButtonImageOptions9 = new DevExpress.XtraEditors.Controls.EditorButtonImageOptions();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject33 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject34 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject35 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject36 = new DevExpress.Utils.SerializableAppearanceObject();
            this.gridView_parameters = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnParameter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemParameters = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.repositoryItemParametersView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnInterval = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridColumnReminder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnAlert = new DevExpress.XtraGrid.Columns.GridColumn();
            this.grid_objects = new DevExpress.XtraGrid.GridControl();
            this.view_objects = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemObjects = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.gridColumnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDescription = new DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit();
            this.repositoryItemField = new DevExpress.XtraEditors.Repository.RepositoryItemTimeSpanEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositoryItemLookUpEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.btn_Add = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroupRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemAdd = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.gridView_parameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemParameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemParametersView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid_objects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.view_objects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemObjects)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemField)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).BeginInit();
            this.SuspendLayout();
            // 
            // gridView_parameters
            // 
            this.gridView_parameters.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnParameter,
            this.gridColumnInterval,
            this.gridColumnReminder,
            this.gridColumnAlert});
            this.gridView_parameters.GridControl = this.grid_objects;
            this.gridView_parameters.Name = global::ResourceStrings.Decrypt("", 57676);
            this.gridView_parameters.OptionsView.ShowGroupPanel = false;
            this.gridView_parameters.OptionsView.ShowIndicator = false;
            this.gridView_parameters.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.Grid_objects_CustomRowCellEdit);
            // 
            // gridColumnParameter
            // 
            this.gridColumnParameter.Caption = global::ResourceStrings.Decrypt("", 62298);
            this.gridColumnParameter.ColumnEdit = this.repositoryItemParameters;
            this.gridColumnParameter.FieldName = global::ResourceStrings.Decrypt("", 59647);
            this.gridColumnParameter.Name = global::ResourceStrings.Decrypt("", 63294);
            this.gridColumnParameter.Visible = true;
            this.gridColumnParameter.VisibleIndex = 0;
            // 
            // repositoryItemParameters
            // 
            this.repositoryItemParameters.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemParameters.AutoHeight = false;
            this.repositoryItemParameters.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemParameters.DisplayMember = global::ResourceStrings.Decrypt("", 60805);
            this.repositoryItemParameters.Name = global::ResourceStrings.Decrypt("", 60568);
            this.repositoryItemParameters.NullText = "";
            this.repositoryItemParameters.PopupFormMinSize = new System.Drawing.Size(10, 10);
            this.repositoryItemParameters.PopupSizeable = false;
            this.repositoryItemParameters.PopupView = this.repositoryItemParametersView;
            this.repositoryItemParameters.ShowFooter = false;
            this.repositoryItemParameters.ValueMember = global::ResourceStrings.Decrypt("", 59647);
            this.repositoryItemParameters.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.GridLookUpEdit_parameters_QueryPopUp);
            this.repositoryItemParameters.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.Btn_Delete_Click);
            this.repositoryItemParameters.EditValueChanged += new System.EventHandler(this.RepositoryItemParameters_EditValueChanged);
            // 
            // repositoryItemParametersView
            // 
            this.repositoryItemParametersView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.repositoryItemParametersView.Name = global::ResourceStrings.Decrypt("", 58335);
            this.repositoryItemParametersView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.repositoryItemParametersView.OptionsView.ShowColumnHeaders = false;
            this.repositoryItemParametersView.OptionsView.ShowGroupPanel = false;
            this.repositoryItemParametersView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemParametersView.OptionsView.ShowIndicator = false;
            this.repositoryItemParametersView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.ParametersView_RowCellStyle);
            this.repositoryItemParametersView.CustomRowFilter += new DevExpress.XtraGrid.Views.Base.RowFilterEventHandler(this.Parameters_CustomRowFilter);
            // 
            // gridColumnInterval
            // 
            this.gridColumnInterval.Caption = global::ResourceStrings.Decrypt("", 60241);
            this.gridColumnInterval.ColumnEdit = this.repositoryItemSpinEdit;
            this.gridColumnInterval.FieldName = global::ResourceStrings.Decrypt("", 60241);
            this.gridColumnInterval.Name = global::ResourceStrings.Decrypt("", 61577);
            this.gridColumnInterval.OptionsEditForm.StartNewRow = true;
            this.gridColumnInterval.Visible = true;
            this.gridColumnInterval.VisibleIndex = 1;
            // 
            // repositoryItemSpinEdit
            // 
            this.repositoryItemSpinEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemSpinEdit.AutoHeight = false;
            this.repositoryItemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEdit.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemSpinEdit.Name = global::ResourceStrings.Decrypt("", 60885);
            this.repositoryItemSpinEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.RepositoryItemField_EditValueChanging);
            // 
            // gridColumnReminder
            // 
            this.gridColumnReminder.Caption = global::ResourceStrings.Decrypt("", 58055);
            this.gridColumnReminder.ColumnEdit = this.repositoryItemSpinEdit;
            this.gridColumnReminder.FieldName = global::ResourceStrings.Decrypt("", 58055);
            this.gridColumnReminder.Name = global::ResourceStrings.Decrypt("", 62582);
            this.gridColumnReminder.Visible = true;
            this.gridColumnReminder.VisibleIndex = 2;
            // 
            // gridColumnAlert
            // 
            this.gridColumnAlert.Caption = global::ResourceStrings.Decrypt("", 61150);
            this.gridColumnAlert.ColumnEdit = this.repositoryItemSpinEdit;
            this.gridColumnAlert.FieldName = global::ResourceStrings.Decrypt("", 61150);
            this.gridColumnAlert.Name = global::ResourceStrings.Decrypt("", 61784);
            this.gridColumnAlert.Visible = true;
            this.gridColumnAlert.VisibleIndex = 3;
            // 
            // grid_objects
            // 
            this.grid_objects.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.LevelTemplate = this.gridView_parameters;
            gridLevelNode1.RelationName = global::ResourceStrings.Decrypt("", 59885);
            this.grid_objects.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.grid_objects.Location = new System.Drawing.Point(2, 28);
            this.grid_objects.MainView = this.view_objects;
            this.grid_objects.Margin = new System.Windows.Forms.Padding(0);
            this.grid_objects.Name = global::ResourceStrings.Decrypt("", 60377);
            this.grid_objects.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEdit,
            this.repositoryItemObjects,
            this.repositoryItemDescription,
            this.repositoryItemParameters,
            this.repositoryItemField});
            this.grid_objects.Size = new System.Drawing.Size(570, 464);
            this.grid_objects.TabIndex = 8;
            this.grid_objects.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.view_objects,
            this.gridView1,
            this.gridView2,
            this.gridView_parameters});
            // 
            // view_objects
            // 
            this.view_objects.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.view_objects.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.view_objects.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnName,
            this.gridColumnDescription});
            this.view_objects.GridControl = this.grid_objects;
            this.view_objects.Name = global::ResourceStrings.Decrypt("", 58491);
            this.view_objects.OptionsCustomization.AllowColumnMoving = false;
            this.view_objects.OptionsCustomization.AllowFilter = false;
            this.view_objects.OptionsDetail.DetailMode = DevExpress.XtraGrid.Views.Grid.DetailMode.Embedded;
            this.view_objects.OptionsDetail.ShowDetailTabs = false;
            this.view_objects.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.view_objects.OptionsSelection.UseIndicatorForSelection = false;
            this.view_objects.OptionsView.ShowGroupPanel = false;
            this.view_objects.OptionsView.ShowIndicator = false;
            this.view_objects.MasterRowExpanded += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(this.Grid_objects_MasterRowExpanded);
            this.view_objects.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.Parameters_CustomRowCellEdit);
            this.view_objects.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.Grid_objects_ValidatingEditor);
            // 
            // gridColumnName
            // 
            this.gridColumnName.Caption = global::ResourceStrings.Decrypt("", 59647);
            this.gridColumnName.ColumnEdit = this.repositoryItemObjects;
            this.gridColumnName.FieldName = global::ResourceStrings.Decrypt("", 59647);
            this.gridColumnName.Name = global::ResourceStrings.Decrypt("", 59405);
            this.gridColumnName.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedRow;
            this.gridColumnName.Visible = true;
            this.gridColumnName.VisibleIndex = 0;
            // 
            // repositoryItemObjects
            // 
            this.repositoryItemObjects.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemObjects.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemObjects.AutoHeight = false;
            this.repositoryItemObjects.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, editorButtonImageOptions1, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, serializableAppearanceObject2, serializableAppearanceObject3, serializableAppearanceObject4, global::ResourceStrings.Decrypt("", 57539), null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, true, false, editorButtonImageOptions2, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject5, serializableAppearanceObject6, serializableAppearanceObject7, serializableAppearanceObject8, global::ResourceStrings.Decrypt("", 62184), null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, editorButtonImageOptions3, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject9, serializableAppearanceObject10, serializableAppearanceObject11, serializableAppearanceObject12, global::ResourceStrings.Decrypt("", 63174), null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.repositoryItemObjects.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(global::ResourceStrings.Decrypt("", 59647), global::ResourceStrings.Decrypt("", 59647))});
            this.repositoryItemObjects.DisplayMember = global::ResourceStrings.Decrypt("", 59647);
            this.repositoryItemObjects.Name = global::ResourceStrings.Decrypt("", 62023);
            this.repositoryItemObjects.NullText = "";
            this.repositoryItemObjects.PopupFormMinSize = new System.Drawing.Size(10, 10);
            this.repositoryItemObjects.PopupSizeable = false;
            this.repositoryItemObjects.ShowFooter = false;
            this.repositoryItemObjects.ShowHeader = false;
            this.repositoryItemObjects.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.repositoryItemObjects.ValueMember = global::ResourceStrings.Decrypt("", 59647);
            this.repositoryItemObjects.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.RepositoryItemObjects_QueryPopUp);
            this.repositoryItemObjects.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.RepositoryItemObjects_ButtonPressed);
            this.repositoryItemObjects.EditValueChanged += new System.EventHandler(this.RepositoryItemObjects_EditValueChanged);
            // 
            // gridColumnDescription
            // 
            this.gridColumnDescription.Caption = global::ResourceStrings.Decrypt("", 57579);
            this.gridColumnDescription.ColumnEdit = this.repositoryItemDescription;
            this.gridColumnDescription.FieldName = global::ResourceStrings.Decrypt("", 57579);
            this.gridColumnDescription.Name = global::ResourceStrings.Decrypt("", 61409);
            this.gridColumnDescription.Visible = true;
            this.gridColumnDescription.VisibleIndex = 1;
            // 
            // repositoryItemDescription
            // 
            this.repositoryItemDescription.AutoHeight = false;
            this.repositoryItemDescription.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDescription.Name = global::ResourceStrings.Decrypt("", 61805);
            this.repositoryItemDescription.PopupFormMinSize = new System.Drawing.Size(10, 10);
            this.repositoryItemDescription.PopupFormSize = new System.Drawing.Size(0, 100);
            this.repositoryItemDescription.PopupSizeable = false;
            this.repositoryItemDescription.ShowIcon = false;
            this.repositoryItemDescription.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.RepositoryItemDescription_QueryPopUp);
            // 
            // repositoryItemField
            // 
            this.repositoryItemField.AllowEditSeconds = false;
            this.repositoryItemField.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemField.AutoHeight = false;
            this.repositoryItemField.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemField.Mask.EditMask = global::ResourceStrings.Decrypt("", 59109);
            this.repositoryItemField.MaxDays = 10;
            this.repositoryItemField.MaxHours = 12;
            this.repositoryItemField.MaxMinutes = 31;
            this.repositoryItemField.Name = global::ResourceStrings.Decrypt("", 63601);
            this.repositoryItemField.TimeEditStyle = DevExpress.XtraEditors.Repository.TimeEditStyle.SpinButtons;
            this.repositoryItemField.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.RepositoryItemTimeSpanEdit1_Properties_EditValueChanging);
            this.repositoryItemField.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.TimeSpan_CustomDisplayText);
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.grid_objects;
            this.gridView1.Name = global::ResourceStrings.Decrypt("", 58985);
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.grid_objects;
            this.gridView2.Name = global::ResourceStrings.Decrypt("", 58874);
            // 
            // repositoryItemLookUpEdit1
            // 
            this.repositoryItemLookUpEdit1.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemLookUpEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemLookUpEdit1.AutoHeight = false;
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, editorButtonImageOptions4, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject13, serializableAppearanceObject14, serializableAppearanceObject15, serializableAppearanceObject16, global::ResourceStrings.Decrypt("", 57539), null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, true, false, editorButtonImageOptions5, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject17, serializableAppearanceObject18, serializableAppearanceObject19, serializableAppearanceObject20, global::ResourceStrings.Decrypt("", 62184), null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, editorButtonImageOptions6, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject21, serializableAppearanceObject22, serializableAppearanceObject23, serializableAppearanceObject24, global::ResourceStrings.Decrypt("", 63174), null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.repositoryItemLookUpEdit1.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(global::ResourceStrings.Decrypt("", 59647), global::ResourceStrings.Decrypt("", 59647))});
            this.repositoryItemLookUpEdit1.DisplayMember = global::ResourceStrings.Decrypt("", 59647);
            this.repositoryItemLookUpEdit1.Name = global::ResourceStrings.Decrypt("", 63230);
            this.repositoryItemLookUpEdit1.NullText = "";
            this.repositoryItemLookUpEdit1.PopupFormMinSize = new System.Drawing.Size(10, 10);
            this.repositoryItemLookUpEdit1.PopupSizeable = false;
            this.repositoryItemLookUpEdit1.ShowFooter = false;
            this.repositoryItemLookUpEdit1.ShowHeader = false;
            this.repositoryItemLookUpEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.repositoryItemLookUpEdit1.ValueMember = global::ResourceStrings.Decrypt("", 59647);
            // 
            // repositoryItemLookUpEdit2
            // 
            this.repositoryItemLookUpEdit2.AcceptEditorTextAsNewValue = DevExpress.Utils.DefaultBoolean.True;
            this.repositoryItemLookUpEdit2.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemLookUpEdit2.AutoHeight = false;
            this.repositoryItemLookUpEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "", -1, true, true, false, editorButtonImageOptions7, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject25, serializableAppearanceObject26, serializableAppearanceObject27, serializableAppearanceObject28, global::ResourceStrings.Decrypt("", 57539), null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Plus, "", -1, true, true, false, editorButtonImageOptions8, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject29, serializableAppearanceObject30, serializableAppearanceObject31, serializableAppearanceObject32, global::ResourceStrings.Decrypt("", 62184), null, null, DevExpress.Utils.ToolTipAnchor.Default),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "", -1, true, true, false, editorButtonImageOptions9, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject33, serializableAppearanceObject34, serializableAppearanceObject35, serializableAppearanceObject36, global::ResourceStrings.Decrypt("", 63174), null, null, DevExpress.Utils.ToolTipAnchor.Default)});
            this.repositoryItemLookUpEdit2.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(global::ResourceStrings.Decrypt("", 59647), global::ResourceStrings.Decrypt("", 59647))});
            this.repositoryItemLookUpEdit2.DisplayMember = global::ResourceStrings.Decrypt("", 59647);
            this.repositoryItemLookUpEdit2.Name = global::ResourceStrings.Decrypt("", 62511);
            this.repositoryItemLookUpEdit2.NullText = "";
            this.repositoryItemLookUpEdit2.PopupFormMinSize = new System.Drawing.Size(10, 10);
            this.repositoryItemLookUpEdit2.PopupSizeable = false;
            this.repositoryItemLookUpEdit2.ShowFooter = false;
            this.repositoryItemLookUpEdit2.ShowHeader = false;
            this.repositoryItemLookUpEdit2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.repositoryItemLookUpEdit2.ValueMember = global::ResourceStrings.Decrypt("", 59647);
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.grid_objects);
            this.layoutControl.Controls.Add(this.btn_Add);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = global::ResourceStrings.Decrypt("", 62000);
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(665, 106, 250, 350);
            this.layoutControl.Root = this.layoutControlGroupRoot;
            this.layoutControl.Size = new System.Drawing.Size(574, 494);
            this.layoutControl.TabIndex = 9;
            // 
            // btn_Add
            // 
            this.btn_Add.Location = new System.Drawing.Point(2, 2);
            this.btn_Add.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Add.Name = global::ResourceStrings.Decrypt("", 58360);
            this.btn_Add.Size = new System.Drawing.Size(120, 22);
            this.btn_Add.StyleController = this.layoutControl;
            this.btn_Add.TabIndex = 0;
            this.btn_Add.Text = global::ResourceStrings.Decrypt("", 61925);
            this.btn_Add.Click += new System.EventHandler(this.Btn_Add_Click);
            // 
            // layoutControlGroupRoot
            // 
            this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupRoot.GroupBordersVisible = false;
            this.layoutControlGroupRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemAdd,
            this.layoutControlItemGrid,
            this.emptySpaceItem});
            this.layoutControlGroupRoot.Name = global::ResourceStrings.Decrypt("", 57837);
            this.layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupRoot.Size = new System.Drawing.Size(574, 494);
            this.layoutControlGroupRoot.TextVisible = false;
            // 
            // layoutControlItemAdd
            // 
            this.layoutControlItemAdd.Control = this.btn_Add;
            this.layoutControlItemAdd.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemAdd.Name = global::ResourceStrings.Decrypt("", 63359);
            this.layoutControlItemAdd.Size = new System.Drawing.Size(124, 26);
            this.layoutControlItemAdd.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAdd.TextVisible = false;
            // 
            // layoutControlItemGrid
            // 
            this.layoutControlItemGrid.Control = this.grid_objects;
            this.layoutControlItemGrid.Location = new System.Drawing.Point(0, 26);
            this.layoutControlItemGrid.Name = global::ResourceStrings.Decrypt("", 57996);
            this.layoutControlItemGrid.Size = new System.Drawing.Size(574, 468);
            this.layoutControlItemGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemGrid.TextVisible = false;
            // 
            // emptySpaceItem
            // 
            this.emptySpaceItem.AllowHotTrack = false;
            this.emptySpaceItem.Location = new System.Drawing.Point(124, 0);
            this.emptySpaceItem.Name = global::ResourceStrings.Decrypt("", 59499);
            this.emptySpaceItem.Size = new System.Drawing.Size(450, 26);
            this.emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // TechControlUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.layoutControl);
            this.Name = global::ResourceStrings.Decrypt("", 62905);
            this.Size = new System.Drawing.Size(628, 515);
            this.Load += new System.EventHandler(this.TechControlUC_Load);
            this.Controls.SetChildIndex(this.layoutControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.gridView_parameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemParameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemParametersView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid_objects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.view_objects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemObjects)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemField)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.GridControl grid_objects;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView_parameters;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnParameter;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit repositoryItemParameters;
        private DevExpress.XtraGrid.Views.Grid.GridView repositoryItemParametersView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnInterval;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnReminder;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnAlert;
        private DevExpress.XtraGrid.Views.Grid.GridView view_objects;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnName;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemObjects;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoExEdit repositoryItemDescription;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraEditors.SimpleButton btn_Add;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupRoot;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdd;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGrid;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeSpanEdit repositoryItemField;
    }
}
