namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    partial class DeviceDataHandlerModComABaseSheet
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.openFileDialogBB = new System.Windows.Forms.OpenFileDialog();
            this.openFileDialogSettings = new System.Windows.Forms.OpenFileDialog();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.checkEditEnableCyc = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.radioButtonByProtocol = new DevExpress.XtraEditors.CheckEdit();
            this.radioButtonByAddress = new DevExpress.XtraEditors.CheckEdit();
            this.radioButtonByModel = new DevExpress.XtraEditors.CheckEdit();
            this.radioButtonByName = new DevExpress.XtraEditors.CheckEdit();
            this.btnRemoveFile = new DevExpress.XtraEditors.SimpleButton();
            this.btnOpenSettingsFile = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.addrSettingsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.gridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnPath = new DevExpress.XtraGrid.Columns.GridColumn();
            this.spinEditHWChCount = new DevExpress.XtraEditors.SpinEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemGrid = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAdd = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemRemove = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemGroup = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSpinEdit = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCheck = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.aGSettingsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEnableCyc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonByModel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonByName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonByAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonByProtocol.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addrSettingsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditHWChCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRemove)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCheck)).BeginInit();
            this.SuspendLayout();
            // 
            // openFileDialogBB
            // 
            this.openFileDialogBB.Filter = "Адресные данные (*.aga)|*.aga|Любой|*.*";
            // 
            // openFileDialogSettings
            // 
            this.openFileDialogSettings.Filter = "Файлы настроек оборудования (*.aga2)|*.aga2|Любой|*.*";
            this.openFileDialogSettings.Multiselect = true;
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.checkEditEnableCyc);
            this.layoutControl.Controls.Add(this.groupControl);
            this.layoutControl.Controls.Add(this.btnRemoveFile);
            this.layoutControl.Controls.Add(this.btnOpenSettingsFile);
            this.layoutControl.Controls.Add(this.gridControl);
            this.layoutControl.Controls.Add(this.spinEditHWChCount);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(758, 79, 250, 350);
            this.layoutControl.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl.Root = this.layoutControlGroup1;
            this.layoutControl.Size = new System.Drawing.Size(632, 374);
            this.layoutControl.TabIndex = 0;
            // 
            // checkEditEnableCyc
            // 
            this.checkEditEnableCyc.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aGSettingsBindingSource, "EnableCyclePolling", true));
            this.checkEditEnableCyc.Location = new System.Drawing.Point(2, 160);
            this.checkEditEnableCyc.Name = "checkEditEnableCyc";
            this.checkEditEnableCyc.Properties.Caption = "Использовать циклический опрос модулей оборудования";
            this.checkEditEnableCyc.Size = new System.Drawing.Size(628, 20);
            this.checkEditEnableCyc.StyleController = this.layoutControl;
            this.checkEditEnableCyc.TabIndex = 2;
            // 
            // groupControl
            // 
            this.groupControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupControl.Controls.Add(this.radioButtonByProtocol);
            this.groupControl.Controls.Add(this.radioButtonByAddress);
            this.groupControl.Controls.Add(this.radioButtonByModel);
            this.groupControl.Controls.Add(this.radioButtonByName);
            this.groupControl.Location = new System.Drawing.Point(2, 2);
            this.groupControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.groupControl.Name = "groupControl";
            this.groupControl.Padding = new System.Windows.Forms.Padding(8);
            this.groupControl.Size = new System.Drawing.Size(628, 130);
            this.groupControl.TabIndex = 0;
            this.groupControl.Text = "Приоритет свойства для отображения в окне свойств задачи";
            // 
            // radioButtonByProtocol
            // 
            this.radioButtonByProtocol.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonByProtocol.Location = new System.Drawing.Point(10, 100);
            this.radioButtonByProtocol.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.radioButtonByProtocol.Name = "radioButtonByProtocol";
            this.radioButtonByProtocol.Properties.Caption = "Использовать поле \"Протокол\"";
            this.radioButtonByProtocol.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonByProtocol.Properties.RadioGroupIndex = 0;
            this.radioButtonByProtocol.Size = new System.Drawing.Size(608, 19);
            this.radioButtonByProtocol.TabIndex = 3;
            this.radioButtonByProtocol.TabStop = false;
            // 
            // radioButtonByAddress
            // 
            this.radioButtonByAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonByAddress.Location = new System.Drawing.Point(10, 76);
            this.radioButtonByAddress.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.radioButtonByAddress.Name = "radioButtonByAddress";
            this.radioButtonByAddress.Properties.Caption = "Использовать поле \"Адрес\"";
            this.radioButtonByAddress.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonByAddress.Properties.RadioGroupIndex = 0;
            this.radioButtonByAddress.Size = new System.Drawing.Size(608, 19);
            this.radioButtonByAddress.TabIndex = 2;
            this.radioButtonByAddress.TabStop = false;
            // 
            // radioButtonByModel
            // 
            this.radioButtonByModel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonByModel.Location = new System.Drawing.Point(10, 52);
            this.radioButtonByModel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.radioButtonByModel.Name = "radioButtonByModel";
            this.radioButtonByModel.Properties.Caption = "Использовать поле \"Модель\"";
            this.radioButtonByModel.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonByModel.Properties.RadioGroupIndex = 0;
            this.radioButtonByModel.Size = new System.Drawing.Size(608, 19);
            this.radioButtonByModel.TabIndex = 1;
            this.radioButtonByModel.TabStop = false;
            // 
            // radioButtonByName
            // 
            this.radioButtonByName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.radioButtonByName.Location = new System.Drawing.Point(10, 28);
            this.radioButtonByName.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.radioButtonByName.Name = "radioButtonByName";
            this.radioButtonByName.Properties.Caption = "Использовать поле \"Имя\"";
            this.radioButtonByName.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonByName.Properties.RadioGroupIndex = 0;
            this.radioButtonByName.Size = new System.Drawing.Size(608, 19);
            this.radioButtonByName.TabIndex = 0;
            this.radioButtonByName.TabStop = false;
            // 
            // btnRemoveFile
            // 
            this.btnRemoveFile.Location = new System.Drawing.Point(150, 344);
            this.btnRemoveFile.Name = "btnRemoveFile";
            this.btnRemoveFile.Size = new System.Drawing.Size(144, 28);
            this.btnRemoveFile.StyleController = this.layoutControl;
            this.btnRemoveFile.TabIndex = 5;
            this.btnRemoveFile.Text = "Удалить настроенный модуль оборудования ";
            this.btnRemoveFile.Click += new System.EventHandler(this.btnRemoveFile_Click);
            // 
            // btnOpenSettingsFile
            // 
            this.btnOpenSettingsFile.Location = new System.Drawing.Point(2, 344);
            this.btnOpenSettingsFile.Name = "btnOpenSettingsFile";
            this.btnOpenSettingsFile.Size = new System.Drawing.Size(144, 28);
            this.btnOpenSettingsFile.StyleController = this.layoutControl;
            this.btnOpenSettingsFile.TabIndex = 4;
            this.btnOpenSettingsFile.Text = "Добавить настраиваемый модуль оборудования ";
            this.btnOpenSettingsFile.Click += new System.EventHandler(this.btnOpenSettingsFile_Click);
            // 
            // gridControl
            // 
            this.gridControl.DataSource = this.addrSettingsBindingSource;
            this.gridControl.Location = new System.Drawing.Point(2, 183);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new System.Drawing.Size(628, 157);
            this.gridControl.TabIndex = 3;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView});
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnPath});
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsNavigation.UseTabKey = false;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.OptionsView.ShowIndicator = false;
            // 
            // gridColumnPath
            // 
            this.gridColumnPath.Caption = "Путь к файлу настроек";
            this.gridColumnPath.FieldName = "Aga2Location";
            this.gridColumnPath.Name = "gridColumnPath";
            this.gridColumnPath.OptionsColumn.AllowEdit = false;
            this.gridColumnPath.Visible = true;
            this.gridColumnPath.VisibleIndex = 0;
            // 
            // spinEditHWChCount
            // 
            this.spinEditHWChCount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.aGSettingsBindingSource, "HardwareChannelsCount", true));
            this.spinEditHWChCount.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinEditHWChCount.Location = new System.Drawing.Point(189, 136);
            this.spinEditHWChCount.MaximumSize = new System.Drawing.Size(60, 0);
            this.spinEditHWChCount.Name = "spinEditHWChCount";
            this.spinEditHWChCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditHWChCount.Properties.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.spinEditHWChCount.Properties.IsFloatValue = false;
            this.spinEditHWChCount.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinEditHWChCount.Properties.MaxValue = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.spinEditHWChCount.Properties.MinValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinEditHWChCount.Size = new System.Drawing.Size(60, 20);
            this.spinEditHWChCount.StyleController = this.layoutControl;
            this.spinEditHWChCount.TabIndex = 1;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemGrid,
            this.layoutControlItemAdd,
            this.emptySpaceItem1,
            this.layoutControlItemRemove,
            this.layoutControlItemGroup,
            this.layoutControlItemSpinEdit,
            this.layoutControlItemCheck});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(632, 374);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemGrid
            // 
            this.layoutControlItemGrid.Control = this.gridControl;
            this.layoutControlItemGrid.Location = new System.Drawing.Point(0, 181);
            this.layoutControlItemGrid.Name = "layoutControlItemGrid";
            this.layoutControlItemGrid.Size = new System.Drawing.Size(632, 161);
            this.layoutControlItemGrid.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemGrid.TextVisible = false;
            // 
            // layoutControlItemAdd
            // 
            this.layoutControlItemAdd.Control = this.btnOpenSettingsFile;
            this.layoutControlItemAdd.Location = new System.Drawing.Point(0, 342);
            this.layoutControlItemAdd.MaxSize = new System.Drawing.Size(148, 32);
            this.layoutControlItemAdd.MinSize = new System.Drawing.Size(148, 32);
            this.layoutControlItemAdd.Name = "layoutControlItemAdd";
            this.layoutControlItemAdd.Size = new System.Drawing.Size(148, 32);
            this.layoutControlItemAdd.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemAdd.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAdd.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(296, 342);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(336, 32);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemRemove
            // 
            this.layoutControlItemRemove.Control = this.btnRemoveFile;
            this.layoutControlItemRemove.Location = new System.Drawing.Point(148, 342);
            this.layoutControlItemRemove.MaxSize = new System.Drawing.Size(148, 32);
            this.layoutControlItemRemove.MinSize = new System.Drawing.Size(148, 32);
            this.layoutControlItemRemove.Name = "layoutControlItemRemove";
            this.layoutControlItemRemove.Size = new System.Drawing.Size(148, 32);
            this.layoutControlItemRemove.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemRemove.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemRemove.TextVisible = false;
            // 
            // layoutControlItemGroup
            // 
            this.layoutControlItemGroup.Control = this.groupControl;
            this.layoutControlItemGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemGroup.MaxSize = new System.Drawing.Size(0, 134);
            this.layoutControlItemGroup.MinSize = new System.Drawing.Size(5, 134);
            this.layoutControlItemGroup.Name = "layoutControlItemGroup";
            this.layoutControlItemGroup.Size = new System.Drawing.Size(632, 134);
            this.layoutControlItemGroup.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemGroup.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemGroup.TextVisible = false;
            // 
            // layoutControlItemSpinEdit
            // 
            this.layoutControlItemSpinEdit.Control = this.spinEditHWChCount;
            this.layoutControlItemSpinEdit.Location = new System.Drawing.Point(0, 134);
            this.layoutControlItemSpinEdit.MaxSize = new System.Drawing.Size(0, 24);
            this.layoutControlItemSpinEdit.MinSize = new System.Drawing.Size(232, 24);
            this.layoutControlItemSpinEdit.Name = "layoutControlItemSpinEdit";
            this.layoutControlItemSpinEdit.Size = new System.Drawing.Size(632, 24);
            this.layoutControlItemSpinEdit.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemSpinEdit.Text = "Количество программных каналов:";
            this.layoutControlItemSpinEdit.TextSize = new System.Drawing.Size(175, 13);
            // 
            // layoutControlItemCheck
            // 
            this.layoutControlItemCheck.Control = this.checkEditEnableCyc;
            this.layoutControlItemCheck.Location = new System.Drawing.Point(0, 158);
            this.layoutControlItemCheck.MaxSize = new System.Drawing.Size(0, 23);
            this.layoutControlItemCheck.MinSize = new System.Drawing.Size(191, 23);
            this.layoutControlItemCheck.Name = "layoutControlItemCheck";
            this.layoutControlItemCheck.Size = new System.Drawing.Size(632, 23);
            this.layoutControlItemCheck.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItemCheck.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCheck.TextVisible = false;
            // 
            // DeviceDataHandlerModComABaseSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.layoutControl);
            this.Name = "DeviceDataHandlerModComABaseSheet";
            this.SettingsGroupIndex = 2;
            this.Size = new System.Drawing.Size(632, 374);
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.DeviceControlGetSettingsEvent);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.DeviceControlSettingsEvent);
            ((System.ComponentModel.ISupportInitialize)(this.aGSettingsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEnableCyc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonByModel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonByName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonByAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonByProtocol.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addrSettingsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditHWChCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRemove)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCheck)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openFileDialogBB;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.SpinEdit spinEditHWChCount;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSpinEdit;
        private System.Windows.Forms.OpenFileDialog openFileDialogSettings;
        private DevExpress.XtraGrid.GridControl gridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGrid;
        private System.Windows.Forms.BindingSource addrSettingsBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnPath;
        private DevExpress.XtraEditors.SimpleButton btnRemoveFile;
        private DevExpress.XtraEditors.SimpleButton btnOpenSettingsFile;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdd;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRemove;
        private DevExpress.XtraEditors.GroupControl groupControl;
        private DevExpress.XtraEditors.CheckEdit radioButtonByAddress;
        private DevExpress.XtraEditors.CheckEdit radioButtonByModel;
        private DevExpress.XtraEditors.CheckEdit radioButtonByName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGroup;
        private DevExpress.XtraEditors.CheckEdit radioButtonByProtocol;
        private DevExpress.XtraEditors.CheckEdit checkEditEnableCyc;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCheck;

    }
}
