namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    partial class DrivingQualityNumericUC
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl gridLimits;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLimitsView;
        private DevExpress.XtraGrid.Columns.GridColumn colMin;
        private DevExpress.XtraGrid.Columns.GridColumn colMax;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private System.Windows.Forms.BindingSource bsViolations;
        private DevExpress.XtraEditors.SpinEdit spnMinSpeed;
        private DevExpress.XtraEditors.LabelControl lblMinSpeed;
        private DevExpress.XtraEditors.PanelControl speedPanel;
        private DevExpress.XtraEditors.GroupControl grpMain;
        private DevExpress.XtraEditors.PanelControl gridPanel;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repEditMinMax;
        private DevExpress.XtraEditors.PanelControl speedFilterPanel;
        private DevExpress.XtraEditors.LabelControl lblMaxSpeed;
        private DevExpress.XtraEditors.SpinEdit spnMaxSpeed;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repEditDescription;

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
            this.gridLimits = new DevExpress.XtraGrid.GridControl();
            this.bsViolations = new System.Windows.Forms.BindingSource(this.components);
            this.gridLimitsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colMin = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repEditMinMax = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.colMax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repEditDescription = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.spnMinSpeed = new DevExpress.XtraEditors.SpinEdit();
            this.lblMinSpeed = new DevExpress.XtraEditors.LabelControl();
            this.speedPanel = new DevExpress.XtraEditors.PanelControl();
            this.grpMain = new DevExpress.XtraEditors.GroupControl();
            this.gridPanel = new DevExpress.XtraEditors.PanelControl();
            this.speedFilterPanel = new DevExpress.XtraEditors.PanelControl();
            this.lblMaxSpeed = new DevExpress.XtraEditors.LabelControl();
            this.spnMaxSpeed = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLimits)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsViolations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLimitsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditMinMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnMinSpeed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedPanel)).BeginInit();
            this.speedPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpMain)).BeginInit();
            this.grpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            this.gridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.speedFilterPanel)).BeginInit();
            this.speedFilterPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnMaxSpeed.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridLimits
            // 
            this.gridLimits.DataSource = this.bsViolations;
            this.gridLimits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridLimits.Location = new System.Drawing.Point(0, 0);
            this.gridLimits.MainView = this.gridLimitsView;
            this.gridLimits.Name = "gridLimits";
            this.gridLimits.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repEditMinMax,
            this.repEditDescription});
            this.gridLimits.Size = new System.Drawing.Size(499, 116);
            this.gridLimits.TabIndex = 0;
            this.gridLimits.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridLimitsView});
            this.gridLimits.Leave += new System.EventHandler(this.gridLimits_Leave);
            // 
            // gridLimitsView
            // 
            this.gridLimitsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colMin,
            this.colMax,
            this.colDescription});
            this.gridLimitsView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.gridLimitsView.GridControl = this.gridLimits;
            this.gridLimitsView.Name = "gridLimitsView";
            this.gridLimitsView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridLimitsView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridLimitsView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridLimitsView.OptionsCustomization.AllowColumnMoving = false;
            this.gridLimitsView.OptionsCustomization.AllowColumnResizing = false;
            this.gridLimitsView.OptionsCustomization.AllowFilter = false;
            this.gridLimitsView.OptionsCustomization.AllowGroup = false;
            this.gridLimitsView.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridLimitsView.OptionsCustomization.AllowSort = false;
            this.gridLimitsView.OptionsDetail.EnableMasterViewMode = false;
            this.gridLimitsView.OptionsMenu.EnableColumnMenu = false;
            this.gridLimitsView.OptionsMenu.EnableFooterMenu = false;
            this.gridLimitsView.OptionsNavigation.AutoFocusNewRow = true;
            this.gridLimitsView.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridLimitsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridLimitsView.OptionsSelection.MultiSelect = true;
            this.gridLimitsView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridLimitsView.OptionsView.ShowGroupPanel = false;
            this.gridLimitsView.OptionsView.ShowIndicator = false;
            this.gridLimitsView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridLimits_KeyDown);
            this.gridLimitsView.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridLimits_ValidatingEditor);
            // 
            // colMin
            // 
            this.colMin.AppearanceCell.Options.UseTextOptions = true;
            this.colMin.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colMin.Caption = "Min";
            this.colMin.ColumnEdit = this.repEditMinMax;
            this.colMin.FieldName = "Min";
            this.colMin.Name = "colMin";
            this.colMin.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
            this.colMin.Visible = true;
            this.colMin.VisibleIndex = 0;
            this.colMin.Width = 140;
            // 
            // repEditMinMax
            // 
            this.repEditMinMax.AutoHeight = false;
            this.repEditMinMax.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repEditMinMax.Mask.UseMaskAsDisplayFormat = true;
            this.repEditMinMax.Name = "repEditMinMax";
            // 
            // colMax
            // 
            this.colMax.AppearanceCell.Options.UseTextOptions = true;
            this.colMax.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colMax.Caption = "Max";
            this.colMax.ColumnEdit = this.repEditMinMax;
            this.colMax.FieldName = "Max";
            this.colMax.Name = "colMax";
            this.colMax.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
            this.colMax.Visible = true;
            this.colMax.VisibleIndex = 1;
            this.colMax.Width = 140;
            // 
            // colDescription
            // 
            this.colDescription.AppearanceCell.Options.UseTextOptions = true;
            this.colDescription.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colDescription.Caption = "Описание";
            this.colDescription.ColumnEdit = this.repEditDescription;
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.colDescription.UnboundType = DevExpress.Data.UnboundColumnType.Decimal;
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 2;
            this.colDescription.Width = 212;
            // 
            // repEditDescription
            // 
            this.repEditDescription.AutoHeight = false;
            this.repEditDescription.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repEditDescription.IsFloatValue = false;
            this.repEditDescription.Mask.EditMask = "N00";
            this.repEditDescription.Mask.UseMaskAsDisplayFormat = true;
            this.repEditDescription.MaxValue = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.repEditDescription.Name = "repEditDescription";
            this.repEditDescription.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repEditDescription_ButtonClick);
            // 
            // spnMinSpeed
            // 
            this.spnMinSpeed.EditValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spnMinSpeed.Location = new System.Drawing.Point(126, 6);
            this.spnMinSpeed.Name = "spnMinSpeed";
            this.spnMinSpeed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spnMinSpeed.Properties.IsFloatValue = false;
            this.spnMinSpeed.Properties.Mask.EditMask = "N00";
            this.spnMinSpeed.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spnMinSpeed.Properties.MaxValue = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.spnMinSpeed.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spnMinSpeed.Size = new System.Drawing.Size(100, 20);
            this.spnMinSpeed.TabIndex = 1;
            // 
            // lblMinSpeed
            // 
            this.lblMinSpeed.Location = new System.Drawing.Point(7, 9);
            this.lblMinSpeed.Name = "lblMinSpeed";
            this.lblMinSpeed.Size = new System.Drawing.Size(82, 13);
            this.lblMinSpeed.TabIndex = 2;
            this.lblMinSpeed.Text = "Мин. скорость:";
            // 
            // speedPanel
            // 
            this.speedPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.speedPanel.Controls.Add(this.lblMinSpeed);
            this.speedPanel.Controls.Add(this.spnMinSpeed);
            this.speedPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.speedPanel.Location = new System.Drawing.Point(2, 20);
            this.speedPanel.Name = "speedPanel";
            this.speedPanel.Size = new System.Drawing.Size(499, 30);
            this.speedPanel.TabIndex = 3;
            // 
            // grpMain
            // 
            this.grpMain.Controls.Add(this.gridPanel);
            this.grpMain.Controls.Add(this.speedFilterPanel);
            this.grpMain.Controls.Add(this.speedPanel);
            this.grpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpMain.Location = new System.Drawing.Point(0, 0);
            this.grpMain.Name = "grpMain";
            this.grpMain.Size = new System.Drawing.Size(503, 193);
            this.grpMain.TabIndex = 3;
            // 
            // gridPanel
            // 
            this.gridPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridPanel.Controls.Add(this.gridLimits);
            this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPanel.Location = new System.Drawing.Point(2, 75);
            this.gridPanel.Name = "gridPanel";
            this.gridPanel.Size = new System.Drawing.Size(499, 116);
            this.gridPanel.TabIndex = 4;
            // 
            // speedFilterPanel
            // 
            this.speedFilterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.speedFilterPanel.Controls.Add(this.lblMaxSpeed);
            this.speedFilterPanel.Controls.Add(this.spnMaxSpeed);
            this.speedFilterPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.speedFilterPanel.Location = new System.Drawing.Point(2, 50);
            this.speedFilterPanel.Name = "speedFilterPanel";
            this.speedFilterPanel.Size = new System.Drawing.Size(499, 25);
            this.speedFilterPanel.TabIndex = 5;
            // 
            // lblMaxSpeed
            // 
            this.lblMaxSpeed.Location = new System.Drawing.Point(7, 4);
            this.lblMaxSpeed.Name = "lblMaxSpeed";
            this.lblMaxSpeed.Size = new System.Drawing.Size(86, 13);
            this.lblMaxSpeed.TabIndex = 2;
            this.lblMaxSpeed.Text = "Макс. скорость:";
            // 
            // spnMaxSpeed
            // 
            this.spnMaxSpeed.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spnMaxSpeed.Location = new System.Drawing.Point(126, 1);
            this.spnMaxSpeed.Name = "spnMaxSpeed";
            this.spnMaxSpeed.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spnMaxSpeed.Properties.IsFloatValue = false;
            this.spnMaxSpeed.Properties.Mask.EditMask = "N00";
            this.spnMaxSpeed.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spnMaxSpeed.Properties.MaxValue = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
            this.spnMaxSpeed.Size = new System.Drawing.Size(100, 20);
            this.spnMaxSpeed.TabIndex = 1;
            // 
            // DrivingQualityNumericUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpMain);
            this.Name = "DrivingQualityNumericUC";
            this.Size = new System.Drawing.Size(503, 193);
            ((System.ComponentModel.ISupportInitialize)(this.gridLimits)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsViolations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLimitsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditMinMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repEditDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spnMinSpeed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedPanel)).EndInit();
            this.speedPanel.ResumeLayout(false);
            this.speedPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpMain)).EndInit();
            this.grpMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            this.gridPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.speedFilterPanel)).EndInit();
            this.speedFilterPanel.ResumeLayout(false);
            this.speedFilterPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spnMaxSpeed.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
