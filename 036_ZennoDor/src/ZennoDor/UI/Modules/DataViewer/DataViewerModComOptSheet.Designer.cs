namespace ZennoDor.UI.Modules.DataViewer
{
    partial class DataViewerModComOptSheet
    {
        System.ComponentModel.IContainer components = null;


        private void InitializeComponent ()
        {
            _colorControl = new DevExpress.XtraGrid.GridControl();
            _colorsTableView = new DevExpress.XtraGrid.Views.Grid.GridView();
            _columnColorType = new DevExpress.XtraGrid.Columns.GridColumn();
            _columnColorItem = new DevExpress.XtraGrid.Columns.GridColumn();
            _columnColor = new DevExpress.XtraGrid.Columns.GridColumn();
            _advancedColorEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorEdit();
            _optLayoutControl = new System.Windows.Forms.TableLayoutPanel();
            _optStampThePCCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            _optSerialNumberCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            _optSerialNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
            _lblSerialNumber = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_colorControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_colorsTableView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_advancedColorEdit)).BeginInit();
            _optLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(_optStampThePCCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_optSerialNumberCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(_optSerialNumberTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _colorControl
            // 
            this._colorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._colorControl.Location = new System.Drawing.Point(0, 0);
            this._colorControl.MainView = this._colorsTableView;
            this._colorControl.Name = "_colorControl";
            this._colorControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this._advancedColorEdit});
            this._colorControl.Size = new System.Drawing.Size(360, 128);
            this._colorControl.TabIndex = 0;
            this._colorControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._colorsTableView});
            // 
            // _advancedColorEdit
            // 
            this._advancedColorEdit.AutoHeight = false;
            this._advancedColorEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this._advancedColorEdit.Name = "_advancedColorEdit";
            this._advancedColorEdit.ShowSystemColors = false;
            this._advancedColorEdit.StoreColorAsInteger = true;
            // 
            // _optLayoutControl
            // 
            this._optLayoutControl.ColumnCount = 2;
            this._optLayoutControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._optLayoutControl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this._optLayoutControl.Controls.Add(this._optStampThePCCheckEdit, 0, 2);
            this._optLayoutControl.Controls.Add(this._optSerialNumberCheckEdit, 0, 1);
            this._optLayoutControl.Controls.Add(this._optSerialNumberTextEdit, 1, 0);
            this._optLayoutControl.Controls.Add(this._lblSerialNumber, 0, 0);
            this._optLayoutControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._optLayoutControl.Location = new System.Drawing.Point(0, 128);
            this._optLayoutControl.Name = "_optLayoutControl";
            this._optLayoutControl.RowCount = 3;
            this._optLayoutControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._optLayoutControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._optLayoutControl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._optLayoutControl.Size = new System.Drawing.Size(360, 72);
            this._optLayoutControl.TabIndex = 1;
            // 
            // _optStampThePCCheckEdit
            // 
            this._optLayoutControl.SetColumnSpan(this._optStampThePCCheckEdit, 3);
            this._optStampThePCCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "StampThePC", true));
            this._optStampThePCCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this._optStampThePCCheckEdit.Location = new System.Drawing.Point(0, 52);
            this._optStampThePCCheckEdit.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this._optStampThePCCheckEdit.Name = "_optStampThePCCheckEdit";
            this._optStampThePCCheckEdit.Properties.Caption = "Printing Stamps the PC Name";
            this._optStampThePCCheckEdit.Size = new System.Drawing.Size(360, 20);
            this._optStampThePCCheckEdit.TabIndex = 3;
            // 
            // _optSerialNumberCheckEdit
            // 
            this._optLayoutControl.SetColumnSpan(this._optSerialNumberCheckEdit, 2);
            this._optSerialNumberCheckEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "PrintingSerialNumbers", true));
            this._optSerialNumberCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this._optSerialNumberCheckEdit.Location = new System.Drawing.Point(0, 28);
            this._optSerialNumberCheckEdit.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this._optSerialNumberCheckEdit.Name = "_optSerialNumberCheckEdit";
            this._optSerialNumberCheckEdit.Properties.Caption = "Printing Serial Numbers";
            this._optSerialNumberCheckEdit.Size = new System.Drawing.Size(360, 20);
            this._optSerialNumberCheckEdit.TabIndex = 2;
            // 
            // _optSerialNumberTextEdit
            // 
            this._optSerialNumberTextEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "SerialNumber", true));
            this._optSerialNumberTextEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this._optSerialNumberTextEdit.Location = new System.Drawing.Point(220, 4);
            this._optSerialNumberTextEdit.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this._optSerialNumberTextEdit.Name = "_optSerialNumberTextEdit";
            this._optSerialNumberTextEdit.Size = new System.Drawing.Size(140, 20);
            this._optSerialNumberTextEdit.TabIndex = 1;
            // 
            // _lblSerialNumber
            // 
            this._lblSerialNumber.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._lblSerialNumber.Dock = System.Windows.Forms.DockStyle.Top;
            this._lblSerialNumber.Location = new System.Drawing.Point(0, 4);
            this._lblSerialNumber.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this._lblSerialNumber.Name = "_lblSerialNumber";
            this._lblSerialNumber.Size = new System.Drawing.Size(220, 20);
            this._lblSerialNumber.TabIndex = 0;
            this._lblSerialNumber.Text = "Serial number printed with reports:";
            // 
            // _colorsTableView
            // 
            this._colorsTableView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._columnColorType,
            this._columnColorItem,
            this._columnColor});
            this._colorsTableView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this._colorsTableView.GridControl = this._colorControl;
            this._colorsTableView.GroupCount = 1;
            this._colorsTableView.GroupFormat = "[#image]{1} {2}";
            this._colorsTableView.Name = "_colorsTableView";
            this._colorsTableView.OptionsBehavior.AutoExpandAllGroups = true;
            this._colorsTableView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
            this._colorsTableView.OptionsMenu.EnableFooterMenu = false;
            this._colorsTableView.OptionsMenu.EnableGroupPanelMenu = false;
            this._colorsTableView.OptionsMenu.ShowAutoFilterRowItem = false;
            this._colorsTableView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this._colorsTableView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this._colorsTableView.OptionsNavigation.UseTabKey = false;
            this._colorsTableView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this._colorsTableView.OptionsSelection.MultiSelect = true;
            this._colorsTableView.OptionsView.ShowGroupPanel = false;
            this._colorsTableView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this._colorsTableView.OptionsView.ShowIndicator = false;
            this._colorsTableView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this._colorsTableView.OptionsCustomization.AllowColumnMoving = false;
            this._colorsTableView.OptionsCustomization.AllowFilter = false;
            this._colorsTableView.OptionsCustomization.AllowGroup = false;
            this._colorsTableView.OptionsCustomization.AllowQuickHideColumns = false;
            this._colorsTableView.OptionsCustomization.AllowSort = false;
            this._colorsTableView.OptionsMenu.EnableColumnMenu = false;
            this._colorsTableView.OptionsBehavior.FocusLeaveOnTab = true;
            this._colorsTableView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this._columnColorType, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // _columnColorType
            // 
            this._columnColorType.FieldName = "Type";
            this._columnColorType.Name = "_columnColorType";
            this._columnColorType.OptionsColumn.AllowEdit = false;
            this._columnColorType.OptionsColumn.AllowSize = false;
            this._columnColorType.Visible = true;
            this._columnColorType.VisibleIndex = 0;
            // 
            // _columnColorItem
            // 
            this._columnColorItem.AppearanceHeader.Options.UseTextOptions = true;
            this._columnColorItem.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._columnColorItem.Caption = "Item";
            this._columnColorItem.FieldName = "Item";
            this._columnColorItem.Name = "_columnColorItem";
            this._columnColorItem.OptionsColumn.AllowEdit = false;
            this._columnColorItem.OptionsColumn.AllowSize = false;
            this._columnColorItem.Visible = true;
            this._columnColorItem.VisibleIndex = 0;
            this._columnColorItem.Width = 278;
            // 
            // _columnColor
            // 
            this._columnColor.AppearanceHeader.Options.UseTextOptions = true;
            this._columnColor.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this._columnColor.Caption = "Color";
            this._columnColor.ColumnEdit = this._advancedColorEdit;
            this._columnColor.FieldName = "Color";
            this._columnColor.Name = "_columnColor";
            this._columnColor.OptionsColumn.AllowSize = false;
            this._columnColor.OptionsColumn.FixedWidth = true;
            this._columnColor.Visible = true;
            this._columnColor.VisibleIndex = 1;
            this._columnColor.Width = 120;
            // 
            // DataViewerModComOptSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._colorControl);
            this.Controls.Add(this._optLayoutControl);
            this.Name = "DataViewerModComOptSheet";
            this.Size = new System.Drawing.Size(360, 200);
            this.Text = "Com Port Settings";
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._colorControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._colorsTableView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._advancedColorEdit)).EndInit();
            this._optLayoutControl.ResumeLayout(false);
            this._optLayoutControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._optStampThePCCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._optSerialNumberCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._optSerialNumberTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private global::System.Windows.Forms.TableLayoutPanel _optLayoutControl;
        private global::DevExpress.XtraGrid.Columns.GridColumn _columnColor;
        private global::DevExpress.XtraGrid.Columns.GridColumn _columnColorItem;
        private global::DevExpress.XtraGrid.Columns.GridColumn _columnColorType;
        private global::DevExpress.XtraGrid.Views.Grid.GridView _colorsTableView;
        private global::DevExpress.XtraEditors.Repository.RepositoryItemColorEdit _advancedColorEdit;
        private global::DevExpress.XtraEditors.CheckEdit _optStampThePCCheckEdit;
        private global::DevExpress.XtraEditors.CheckEdit _optSerialNumberCheckEdit;
        private global::DevExpress.XtraEditors.TextEdit _optSerialNumberTextEdit;
        private global::DevExpress.XtraEditors.LabelControl _lblSerialNumber;
        private global::DevExpress.XtraGrid.GridControl _colorControl;
    }
}
