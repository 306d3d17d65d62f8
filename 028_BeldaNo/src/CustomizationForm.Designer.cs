namespace BeldaNo
{
    partial class CustomizationForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grid = new DevExpress.XtraGrid.GridControl();
            this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.columnValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemSpinEditValue = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.columnCaption = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditCaption = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.txtHint = new DevExpress.XtraEditors.TextEdit();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.numberEditMax = new DevExpress.XtraEditors.SpinEdit();
            this.numberEditMin = new DevExpress.XtraEditors.SpinEdit();
            this.chbRealType = new DevExpress.XtraEditors.CheckEdit();
            this.txtName = new DevExpress.XtraEditors.TextEdit();
            this.chbHintBold = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroupRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemHint = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemHintBold = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemName = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemRealType = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemMin = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemMax = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditCaption)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHint.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numberEditMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberEditMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbRealType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbHintBold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemHint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemHintBold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemRealType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemMax)).BeginInit();
            this.SuspendLayout();
            // 
            // grid
            // 
            this.grid.Cursor = System.Windows.Forms.Cursors.Default;
            this.grid.DataSource = this.bindingSource;
            this.grid.Location = new System.Drawing.Point(5, 140);
            this.grid.MainView = this.gridView;
            this.grid.Name = "grid";
            this.grid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEditValue,
            this.repositoryItemButtonEditCaption});
            this.grid.Size = new System.Drawing.Size(184, 165);
            this.grid.TabIndex = 4;
            this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnValue,
            this.columnCaption});
            this.gridView.GridControl = this.grid;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridView.OptionsBehavior.AutoPopulateColumns = false;
            this.gridView.OptionsBehavior.EditingMode = DevExpress.XtraGrid.Views.Grid.GridEditingMode.Inplace;
            this.gridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridView.OptionsView.ShowDetailButtons = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.OnRepositoryItemRowUpdated);
            // 
            // columnValue
            // 
            this.columnValue.Caption = nameof(PropertyControlSubItem.Value);
            this.columnValue.ColumnEdit = this.repositoryItemSpinEditValue;
            this.columnValue.FieldName = nameof(PropertyControlSubItem.Value);
            this.columnValue.Name = "columnValue";
            this.columnValue.OptionsColumn.FixedWidth = true;
            this.columnValue.Visible = true;
            this.columnValue.VisibleIndex = 0;
            this.columnValue.Width = 60;
            // 
            // repositoryItemSpinEditValue
            // 
            this.repositoryItemSpinEditValue.AutoHeight = false;
            this.repositoryItemSpinEditValue.IsFloatValue = false;
            this.repositoryItemSpinEditValue.Mask.EditMask = "d";
            this.repositoryItemSpinEditValue.Name = "repositoryItemSpinEditValue";
            // 
            // columnCaption
            // 
            this.columnCaption.Caption = nameof(PropertyControlSubItem.Caption);
            this.columnCaption.ColumnEdit = this.repositoryItemButtonEditCaption;
            this.columnCaption.FieldName = nameof(PropertyControlSubItem.Caption);
            this.columnCaption.Name = "columnCaption";
            this.columnCaption.Visible = true;
            this.columnCaption.VisibleIndex = 1;
            this.columnCaption.Width = 293;
            // 
            // repositoryItemButtonEditCaption
            // 
            this.repositoryItemButtonEditCaption.AutoHeight = false;
            this.repositoryItemButtonEditCaption.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Up),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemButtonEditCaption.Name = "repositoryItemButtonEditCaption";
            this.repositoryItemButtonEditCaption.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ButtonPressed);
            // 
            // txtHint
            // 
            this.txtHint.Location = new System.Drawing.Point(93, 29);
            this.txtHint.Name = "txtHint";
            this.txtHint.Size = new System.Drawing.Size(96, 20);
            this.txtHint.StyleController = this.layoutControl;
            this.txtHint.TabIndex = 0;
            this.txtHint.TextChanged += new System.EventHandler(this.OnTxtHintTextChanged);
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.numberEditMax);
            this.layoutControl.Controls.Add(this.numberEditMin);
            this.layoutControl.Controls.Add(this.chbRealType);
            this.layoutControl.Controls.Add(this.txtName);
            this.layoutControl.Controls.Add(this.chbHintBold);
            this.layoutControl.Controls.Add(this.grid);
            this.layoutControl.Controls.Add(this.txtHint);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsView.RightToLeftMirroringApplied = true;
            this.layoutControl.Root = this.layoutControlGroupRoot;
            this.layoutControl.Size = new System.Drawing.Size(194, 310);
            this.layoutControl.TabIndex = 11;
            this.layoutControl.Text = "layoutControl";
            // 
            // numberEditMax
            // 
            this.numberEditMax.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numberEditMax.Location = new System.Drawing.Point(93, 77);
            this.numberEditMax.Name = "numberEditMax";
            this.numberEditMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numberEditMax.Size = new System.Drawing.Size(96, 20);
            this.numberEditMax.StyleController = this.layoutControl;
            this.numberEditMax.TabIndex = 8;
            this.numberEditMax.ValueChanged += new System.EventHandler(this.OnNumberEditMaxValueChanged);
            // 
            // numberEditMin
            // 
            this.numberEditMin.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numberEditMin.Location = new System.Drawing.Point(93, 53);
            this.numberEditMin.Name = "numberEditMin";
            this.numberEditMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numberEditMin.Size = new System.Drawing.Size(96, 20);
            this.numberEditMin.StyleController = this.layoutControl;
            this.numberEditMin.TabIndex = 7;
            this.numberEditMin.ValueChanged += new System.EventHandler(this.OnNumberEditMinValueChanged);
            // 
            // chbRealType
            // 
            this.chbRealType.Location = new System.Drawing.Point(5, 101);
            this.chbRealType.Name = "chbRealType";
            this.chbRealType.Properties.Caption = "Дробное";
            this.chbRealType.Size = new System.Drawing.Size(66, 19);
            this.chbRealType.StyleController = this.layoutControl;
            this.chbRealType.TabIndex = 6;
            this.chbRealType.CheckedChanged += new System.EventHandler(this.OnChbRealTypeCheckedChanged);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(93, 5);
            this.txtName.Name = "txtName";
            this.txtName.Properties.Mask.EditMask = @"\w+";
            this.txtName.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.txtName.Size = new System.Drawing.Size(96, 20);
            this.txtName.StyleController = this.layoutControl;
            this.txtName.TabIndex = 5;
            this.txtName.TextChanged += new System.EventHandler(this.OnTxtNameTextChanged);
            // 
            // chbHintBold
            // 
            this.chbHintBold.Location = new System.Drawing.Point(75, 101);
            this.chbHintBold.Name = "chbHintBold";
            this.chbHintBold.Properties.Caption = "Жирный шрифт";
            this.chbHintBold.Size = new System.Drawing.Size(114, 19);
            this.chbHintBold.StyleController = this.layoutControl;
            this.chbHintBold.TabIndex = 1;
            this.chbHintBold.CheckedChanged += new System.EventHandler(this.OnChbHintBoldCheckedChanged);
            // 
            // layoutControlGroupRoot
            // 
            this.layoutControlGroupRoot.CustomizationFormText = "Root";
            this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupRoot.GroupBordersVisible = false;
            this.layoutControlGroupRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutItemGrid,
            this.layoutItemHint,
            this.layoutItemHintBold,
            this.layoutItemName,
            this.layoutItemRealType,
            this.layoutItemMin,
            this.layoutItemMax});
            this.layoutControlGroupRoot.Name = "Root";
            this.layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlGroupRoot.Size = new System.Drawing.Size(194, 310);
            this.layoutControlGroupRoot.TextVisible = false;
            // 
            // layoutItemGrid
            // 
            this.layoutItemGrid.Control = this.grid;
            this.layoutItemGrid.CustomizationFormText = "Значения";
            this.layoutItemGrid.Location = new System.Drawing.Point(0, 119);
            this.layoutItemGrid.Name = "layoutItemGrid";
            this.layoutItemGrid.Size = new System.Drawing.Size(188, 185);
            this.layoutItemGrid.Text = "Значения";
            this.layoutItemGrid.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutItemGrid.TextSize = new System.Drawing.Size(85, 13);
            // 
            // layoutItemHint
            // 
            this.layoutItemHint.Control = this.txtHint;
            this.layoutItemHint.CustomizationFormText = "Подсказка";
            this.layoutItemHint.Location = new System.Drawing.Point(0, 24);
            this.layoutItemHint.Name = "layoutItemHint";
            this.layoutItemHint.Size = new System.Drawing.Size(188, 24);
            this.layoutItemHint.Text = "Подсказка";
            this.layoutItemHint.TextSize = new System.Drawing.Size(85, 13);
            // 
            // layoutItemHintBold
            // 
            this.layoutItemHintBold.Control = this.chbHintBold;
            this.layoutItemHintBold.CustomizationFormText = "layoutItemHintBold";
            this.layoutItemHintBold.Location = new System.Drawing.Point(70, 96);
            this.layoutItemHintBold.Name = "layoutItemHintBold";
            this.layoutItemHintBold.Size = new System.Drawing.Size(118, 23);
            this.layoutItemHintBold.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemHintBold.TextVisible = false;
            // 
            // layoutItemName
            // 
            this.layoutItemName.AppearanceItemCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.layoutItemName.AppearanceItemCaption.Options.UseFont = true;
            this.layoutItemName.Control = this.txtName;
            this.layoutItemName.CustomizationFormText = "Имя";
            this.layoutItemName.Location = new System.Drawing.Point(0, 0);
            this.layoutItemName.Name = "layoutItemName";
            this.layoutItemName.Size = new System.Drawing.Size(188, 24);
            this.layoutItemName.Text = "Имя";
            this.layoutItemName.TextSize = new System.Drawing.Size(85, 13);
            // 
            // layoutItemRealType
            // 
            this.layoutItemRealType.Control = this.chbRealType;
            this.layoutItemRealType.CustomizationFormText = "layoutItemRealType";
            this.layoutItemRealType.Location = new System.Drawing.Point(0, 96);
            this.layoutItemRealType.Name = "layoutItemRealType";
            this.layoutItemRealType.Size = new System.Drawing.Size(70, 23);
            this.layoutItemRealType.TextSize = new System.Drawing.Size(0, 0);
            this.layoutItemRealType.TextVisible = false;
            // 
            // layoutItemMin
            // 
            this.layoutItemMin.Control = this.numberEditMin;
            this.layoutItemMin.CustomizationFormText = "Минимум";
            this.layoutItemMin.Location = new System.Drawing.Point(0, 48);
            this.layoutItemMin.Name = "layoutItemMin";
            this.layoutItemMin.Size = new System.Drawing.Size(188, 24);
            this.layoutItemMin.Text = "Минимум";
            this.layoutItemMin.TextSize = new System.Drawing.Size(85, 13);
            // 
            // layoutItemMax
            // 
            this.layoutItemMax.Control = this.numberEditMax;
            this.layoutItemMax.CustomizationFormText = "Максимум";
            this.layoutItemMax.Location = new System.Drawing.Point(0, 72);
            this.layoutItemMax.Name = "layoutItemMax";
            this.layoutItemMax.Size = new System.Drawing.Size(188, 24);
            this.layoutItemMax.Text = "Максимум";
            this.layoutItemMax.TextSize = new System.Drawing.Size(85, 13);
            // 
            // CustomizationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(194, 310);
            this.Controls.Add(this.layoutControl);
            this.MinimumSize = new System.Drawing.Size(200, 96);
            this.Name = "CustomizationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройка";
            this.Load += new System.EventHandler(this.CustomizationForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEditValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditCaption)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHint.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numberEditMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numberEditMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbRealType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chbHintBold.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemHint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemHintBold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemRealType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemMax)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl grid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraEditors.TextEdit txtHint;
        private DevExpress.XtraEditors.CheckEdit chbHintBold;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupRoot;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemGrid;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemHint;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemHintBold;
        private DevExpress.XtraGrid.Columns.GridColumn columnValue;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEditValue;
        private DevExpress.XtraGrid.Columns.GridColumn columnCaption;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditCaption;
        private System.Windows.Forms.BindingSource bindingSource;
        private DevExpress.XtraEditors.TextEdit txtName;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemName;
        private DevExpress.XtraEditors.CheckEdit chbRealType;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemRealType;
        private DevExpress.XtraEditors.SpinEdit numberEditMax;
        private DevExpress.XtraEditors.SpinEdit numberEditMin;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemMin;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemMax;
    }
}
