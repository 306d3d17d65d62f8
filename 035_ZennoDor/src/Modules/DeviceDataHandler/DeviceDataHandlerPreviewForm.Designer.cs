namespace ZennoDor.Modules.DeviceDataHandler
{
    partial class DeviceDataHandlerPreviewForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grdDevPrmExceptions = new DevExpress.XtraGrid.GridControl();
            this.bsDevPrmExceptions = new System.Windows.Forms.BindingSource(this.components);
            this.grdvwDevPrmExceptions = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colassgnmt_idx_lev = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ccbx_IdxLev = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colscan_interval = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.memo_Descrip = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colassgnmt_idx_type = new DevExpress.XtraGrid.Columns.GridColumn();
            this.coldescrip = new DevExpress.XtraGrid.Columns.GridColumn();
            this.bckwrksCalcPrm = new System.ComponentModel.BackgroundWorker();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barStatus = new DevExpress.XtraBars.Bar();
            this.lbl_Status = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.grdDevPrmExceptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDevPrmExceptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdvwDevPrmExceptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccbx_IdxLev)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memo_Descrip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // grdDevPrmExceptions
            // 
            this.grdDevPrmExceptions.Cursor = System.Windows.Forms.Cursors.Default;
            this.grdDevPrmExceptions.DataSource = this.bsDevPrmExceptions;
            this.grdDevPrmExceptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdDevPrmExceptions.Location = new System.Drawing.Point(0, 0);
            this.grdDevPrmExceptions.MainView = this.grdvwDevPrmExceptions;
            this.grdDevPrmExceptions.Name = "grdDevPrmExceptions";
            this.grdDevPrmExceptions.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.memo_Descrip,
            this.ccbx_IdxLev});
            this.grdDevPrmExceptions.Size = new System.Drawing.Size(547, 407);
            this.grdDevPrmExceptions.TabIndex = 0;
            this.grdDevPrmExceptions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grdvwDevPrmExceptions});
            // 
            // grdvwDevPrmExceptions
            // 
            this.grdvwDevPrmExceptions.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colassgnmt_idx_lev,
            this.colscan_interval,
            this.colNName,
            this.colassgnmt_idx_type,
            this.coldescrip});
            this.grdvwDevPrmExceptions.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.grdvwDevPrmExceptions.GridControl = this.grdDevPrmExceptions;
            this.grdvwDevPrmExceptions.GroupCount = 1;
            this.grdvwDevPrmExceptions.GroupPanelText = "";
            this.grdvwDevPrmExceptions.Name = "grdvwDevPrmExceptions";
            this.grdvwDevPrmExceptions.OptionsBehavior.Editable = false;
            this.grdvwDevPrmExceptions.OptionsBehavior.ReadOnly = true;
            this.grdvwDevPrmExceptions.OptionsCustomization.AllowColumnMoving = false;
            this.grdvwDevPrmExceptions.OptionsCustomization.AllowFilter = false;
            this.grdvwDevPrmExceptions.OptionsCustomization.AllowGroup = false;
            this.grdvwDevPrmExceptions.OptionsCustomization.AllowQuickHideColumns = false;
            this.grdvwDevPrmExceptions.OptionsCustomization.AllowSort = false;
            this.grdvwDevPrmExceptions.OptionsFilter.AllowColumnMRUFilterList = false;
            this.grdvwDevPrmExceptions.OptionsFilter.AllowFilterEditor = false;
            this.grdvwDevPrmExceptions.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.grdvwDevPrmExceptions.OptionsFilter.AllowMRUFilterList = false;
            this.grdvwDevPrmExceptions.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            this.grdvwDevPrmExceptions.OptionsFilter.FilterEditorUseMenuForOperandsAndOperators = false;
            this.grdvwDevPrmExceptions.OptionsMenu.EnableColumnMenu = false;
            this.grdvwDevPrmExceptions.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.grdvwDevPrmExceptions.OptionsSelection.MultiSelect = true;
            this.grdvwDevPrmExceptions.OptionsView.RowAutoHeight = true;
            this.grdvwDevPrmExceptions.OptionsView.ShowGroupPanel = false;
            this.grdvwDevPrmExceptions.OptionsView.ShowIndicator = false;
            this.grdvwDevPrmExceptions.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.grdvwDevPrmExceptions.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colassgnmt_idx_lev, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.grdvwDevPrmExceptions.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.grdvwDevPrmExceptions_RowCellCustomDraw);
            // 
            // colassgnmt_idx_lev
            // 
            this.colassgnmt_idx_lev.AppearanceHeader.Options.UseTextOptions = true;
            this.colassgnmt_idx_lev.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colassgnmt_idx_lev.Caption = "";
            this.colassgnmt_idx_lev.ColumnEdit = this.ccbx_IdxLev;
            this.colassgnmt_idx_lev.FieldName = "assgnmt_idx_lev";
            this.colassgnmt_idx_lev.Name = "colassgnmt_idx_lev";
            this.colassgnmt_idx_lev.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            // 
            // ccbx_IdxLev
            // 
            this.ccbx_IdxLev.AutoHeight = false;
            this.ccbx_IdxLev.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ccbx_IdxLev.DisplayMember = "";
            this.ccbx_IdxLev.Name = "ccbx_IdxLev";
            this.ccbx_IdxLev.ValueMember = "";
            // 
            // colscan_interval
            // 
            this.colscan_interval.AppearanceHeader.Options.UseTextOptions = true;
            this.colscan_interval.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colscan_interval.Caption = "";
            this.colscan_interval.FieldName = "scan_interval";
            this.colscan_interval.Name = "colscan_interval";
            this.colscan_interval.Visible = true;
            this.colscan_interval.VisibleIndex = 0;
            this.colscan_interval.Width = 100;
            // 
            // colNName
            // 
            this.colNName.AppearanceHeader.Options.UseTextOptions = true;
            this.colNName.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colNName.Caption = "";
            this.colNName.ColumnEdit = this.memo_Descrip;
            this.colNName.FieldName = "NName";
            this.colNName.Name = "colNName";
            this.colNName.Visible = true;
            this.colNName.VisibleIndex = 1;
            this.colNName.Width = 184;
            // 
            // memo_Descrip
            // 
            this.memo_Descrip.Name = "memo_Descrip";
            this.memo_Descrip.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.memo_Descrip.WordWrap = false;
            // 
            // colassgnmt_idx_type
            // 
            this.colassgnmt_idx_type.AppearanceHeader.Options.UseTextOptions = true;
            this.colassgnmt_idx_type.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colassgnmt_idx_type.Caption = "";
            this.colassgnmt_idx_type.FieldName = "assgnmt_idx_type";
            this.colassgnmt_idx_type.Name = "colassgnmt_idx_type";
            this.colassgnmt_idx_type.Visible = true;
            this.colassgnmt_idx_type.VisibleIndex = 2;
            this.colassgnmt_idx_type.Width = 100;
            // 
            // coldescrip
            // 
            this.coldescrip.AppearanceHeader.Options.UseTextOptions = true;
            this.coldescrip.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.coldescrip.Caption = "";
            this.coldescrip.ColumnEdit = this.memo_Descrip;
            this.coldescrip.FieldName = "descrip";
            this.coldescrip.Name = "coldescrip";
            this.coldescrip.Visible = true;
            this.coldescrip.VisibleIndex = 3;
            this.coldescrip.Width = 221;
            // 
            // bckwrksCalcPrm
            // 
            this.bckwrksCalcPrm.WorkerSupportsCancellation = true;
            this.bckwrksCalcPrm.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bckwrksCalcPrm_DoWork);
            this.bckwrksCalcPrm.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bckwrksLoadDevPrms_RunWorkerCompleted);
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barStatus});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.lbl_Status});
            this.barManager.MaxItemId = 1;
            this.barManager.StatusBar = this.barStatus;
            // 
            // barStatus
            // 
            this.barStatus.BarName = "";
            this.barStatus.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.barStatus.DockCol = 0;
            this.barStatus.DockRow = 0;
            this.barStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.barStatus.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.lbl_Status)});
            this.barStatus.OptionsBar.AllowQuickCustomization = false;
            this.barStatus.OptionsBar.DrawDragBorder = false;
            this.barStatus.OptionsBar.UseWholeRow = true;
            this.barStatus.Text = "";
            // 
            // lbl_Status
            // 
            this.lbl_Status.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lbl_Status.Caption = "";
            this.lbl_Status.Id = 0;
            this.lbl_Status.Name = "lbl_Status";
            this.lbl_Status.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(547, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 407);
            this.barDockControlBottom.Size = new System.Drawing.Size(547, 25);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 407);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(547, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 407);
            // 
            // DeviceDataHandlerPreviewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 432);
            this.Controls.Add(this.grdDevPrmExceptions);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(420, 240);
            this.Name = "DeviceDataHandlerPreviewForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DevPrmsPreviewFormMain_FormClosing);
            this.Load += new System.EventHandler(this.DevPrmsPreviewForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grdDevPrmExceptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDevPrmExceptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdvwDevPrmExceptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ccbx_IdxLev)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memo_Descrip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraGrid.GridControl grdDevPrmExceptions;
        private DevExpress.XtraGrid.Views.Grid.GridView grdvwDevPrmExceptions;
        private System.Windows.Forms.BindingSource bsDevPrmExceptions;
        private DevExpress.XtraGrid.Columns.GridColumn colassgnmt_idx_lev;
        private DevExpress.XtraGrid.Columns.GridColumn colscan_interval;
        private DevExpress.XtraGrid.Columns.GridColumn colNName;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit memo_Descrip;
        private DevExpress.XtraGrid.Columns.GridColumn colassgnmt_idx_type;
        private DevExpress.XtraGrid.Columns.GridColumn coldescrip;
        private System.ComponentModel.BackgroundWorker bckwrksCalcPrm;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit ccbx_IdxLev;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barStatus;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarStaticItem lbl_Status;
    }
}
