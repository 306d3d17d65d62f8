namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    partial class DeviceDataHandlerModComOptTypesSheet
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gcEngines = new DevExpress.XtraGrid.GridControl();
            this.bsEngineTypes = new System.Windows.Forms.BindingSource(this.components);
            this.gvEngines = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnImage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sPINEditModuleCapacity = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.gridColumnIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.riicImage = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.gridColumnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ebModuleDescription = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcEngines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEngineTypes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvEngines)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sPINEditModuleCapacity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riicImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ebModuleDescription)).BeginInit();
            this.SuspendLayout();
            // 
            // gcEngines
            // 
            this.gcEngines.DataSource = this.bsEngineTypes;
            this.gcEngines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcEngines.Location = new System.Drawing.Point(0, 0);
            this.gcEngines.MainView = this.gvEngines;
            this.gcEngines.Name = ResourceStrings.Decrypt("", 62582);
            this.gcEngines.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ebModuleDescription,
            this.sPINEditModuleCapacity,
            this.riicImage});
            this.gcEngines.Size = new System.Drawing.Size(360, 231);
            this.gcEngines.TabIndex = 0;
            this.gcEngines.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvEngines});
            // 
            // gvEngines
            // 
            this.gvEngines.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnImage,
            this.gridColumnID,
            this.gridColumnIcon,
            this.gridColumnDescription});
            this.gvEngines.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gvEngines.GridControl = this.gcEngines;
            this.gvEngines.Name = ResourceStrings.Decrypt("", 61373);
            this.gvEngines.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gvEngines.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gvEngines.OptionsBehavior.FocusLeaveOnTab = true;
            this.gvEngines.OptionsCustomization.AllowColumnMoving = false;
            this.gvEngines.OptionsCustomization.AllowFilter = false;
            this.gvEngines.OptionsCustomization.AllowGroup = false;
            this.gvEngines.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvEngines.OptionsMenu.EnableColumnMenu = false;
            this.gvEngines.OptionsMenu.EnableFooterMenu = false;
            this.gvEngines.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvEngines.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gvEngines.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gvEngines.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gvEngines.OptionsNavigation.UseTabKey = false;
            this.gvEngines.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvEngines.OptionsSelection.MultiSelect = true;
            this.gvEngines.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gvEngines.OptionsView.ShowGroupPanel = false;
            this.gvEngines.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvEngines.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gvEngines.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridColumnID, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvEngines.InitNewRow += new DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler(this.gvEngines_InitNewRow);
            this.gvEngines.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gvEngines_FocusedColumnChanged);
            this.gvEngines.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvEngines_KeyDown);
            this.gvEngines.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gvEngines_ValidatingEditor);
            this.gvEngines.RowCountChanged += new System.EventHandler(this.gvEngines_RowCountChanged);
            // 
            // gridColumnImage
            // 
            this.gridColumnImage.FieldName = ResourceStrings.Decrypt("", 60412);
            this.gridColumnImage.Name = ResourceStrings.Decrypt("", 62110);
            this.gridColumnImage.OptionsColumn.AllowSize = false;
            this.gridColumnImage.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnImage.OptionsColumn.FixedWidth = true;
            this.gridColumnImage.OptionsColumn.ShowCaption = false;
            this.gridColumnImage.Visible = true;
            this.gridColumnImage.VisibleIndex = 0;
            this.gridColumnImage.Width = 20;
            // 
            // gridColumnID
            // 
            this.gridColumnID.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnID.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnID.Caption = ResourceStrings.Decrypt("", 59385);
            this.gridColumnID.ColumnEdit = this.sPINEditModuleCapacity;
            this.gridColumnID.FieldName = ResourceStrings.Decrypt("", 61912);
            this.gridColumnID.Name = ResourceStrings.Decrypt("", 57485);
            this.gridColumnID.OptionsColumn.AllowSize = false;
            this.gridColumnID.OptionsColumn.FixedWidth = true;
            this.gridColumnID.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowForFocusedCell;
            this.gridColumnID.Visible = true;
            this.gridColumnID.VisibleIndex = 1;
            this.gridColumnID.Width = 60;
            // 
            // sPINEditModuleCapacity
            // 
            this.sPINEditModuleCapacity.AutoHeight = false;
            this.sPINEditModuleCapacity.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.sPINEditModuleCapacity.IsFloatValue = false;
            this.sPINEditModuleCapacity.Mask.EditMask = ResourceStrings.Decrypt("", 62919);
            this.sPINEditModuleCapacity.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.sPINEditModuleCapacity.Name = ResourceStrings.Decrypt("", 58968);
            this.sPINEditModuleCapacity.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ebDeleteModuleDefinition_ButtonPressed);
            // 
            // gridColumnIcon
            // 
            this.gridColumnIcon.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnIcon.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnIcon.Caption = ResourceStrings.Decrypt("", 63295);
            this.gridColumnIcon.ColumnEdit = this.riicImage;
            this.gridColumnIcon.FieldName = ResourceStrings.Decrypt("", 60233);
            this.gridColumnIcon.Name = ResourceStrings.Decrypt("", 63733);
            this.gridColumnIcon.OptionsColumn.AllowSize = false;
            this.gridColumnIcon.OptionsColumn.FixedWidth = true;
            this.gridColumnIcon.Visible = true;
            this.gridColumnIcon.VisibleIndex = 2;
            this.gridColumnIcon.Width = 60;
            // 
            // riicImage
            // 
            this.riicImage.AutoHeight = false;
            this.riicImage.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.riicImage.DropDownRows = 15;
            this.riicImage.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.riicImage.Name = ResourceStrings.Decrypt("", 62031);
            // 
            // gridColumnDescription
            // 
            this.gridColumnDescription.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnDescription.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnDescription.Caption = ResourceStrings.Decrypt("", 58343);
            this.gridColumnDescription.ColumnEdit = this.ebModuleDescription;
            this.gridColumnDescription.FieldName = ResourceStrings.Decrypt("", 59291);
            this.gridColumnDescription.Name = ResourceStrings.Decrypt("", 58792);
            this.gridColumnDescription.Visible = true;
            this.gridColumnDescription.VisibleIndex = 3;
            // 
            // ebModuleDescription
            // 
            this.ebModuleDescription.AutoHeight = false;
            this.ebModuleDescription.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ebModuleDescription.Name = ResourceStrings.Decrypt("", 63378);
            this.ebModuleDescription.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ebModuleDescription_ButtonPressed);
            // 
            // DeviceDataHandlerModComOptTypesSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gcEngines);
            this.Name = ResourceStrings.Decrypt("", 61568);
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(360, 231);
            this.Text = ResourceStrings.Decrypt("", 61381);
            this.SetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.DeviceDataHandlerModComOptTypesSheet_SetControlSettings);
            this.GetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(this.DeviceDataHandlerModComOptTypesSheet_GetControlSettings);
            this.Load += new System.EventHandler(this.DeviceDataHandlerModComOptTypesSheet_Load);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcEngines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsEngineTypes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvEngines)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sPINEditModuleCapacity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riicImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ebModuleDescription)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.GridControl gcEngines;
        private DevExpress.XtraGrid.Views.Grid.GridView gvEngines;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnDescription;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ebModuleDescription;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnID;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit sPINEditModuleCapacity;
        private System.Windows.Forms.BindingSource bsEngineTypes;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnIcon;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox riicImage;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnImage;
    }
}
