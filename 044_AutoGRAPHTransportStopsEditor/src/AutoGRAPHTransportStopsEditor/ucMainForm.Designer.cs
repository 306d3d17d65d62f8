namespace AutoGRAPHTransportStopsEditor
{
    partial class ucMainForm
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageStops = new DevExpress.XtraTab.XtraTabPage();
            this.m_radGroupStops = new DevExpress.XtraEditors.RadioGroup();
            this.xtraTabPageAnnouncement = new DevExpress.XtraTab.XtraTabPage();
            this.gridControlAnnouncement = new DevExpress.XtraGrid.GridControl();
            this.gridViewAnnouncemt = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnNameFile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEditPath = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barStatus = new DevExpress.XtraBars.Bar();
            this.m_barStaticLeftInfo = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.openFileDialogAnnouncement = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.xtraTabPageStops.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_radGroupStops.Properties)).BeginInit();
            this.xtraTabPageAnnouncement.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAnnouncement)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAnnouncemt)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditPath)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraTabControl.Location = new System.Drawing.Point(0, 22);
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.xtraTabPageStops;
            this.xtraTabControl.Size = new System.Drawing.Size(649, 517);
            this.xtraTabControl.TabIndex = 0;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageStops,
            this.xtraTabPageAnnouncement});
            // 
            // xtraTabPageStops
            // 
            this.xtraTabPageStops.Controls.Add(this.m_radGroupStops);
            this.xtraTabPageStops.Name = "xtraTabPageStops";
            this.xtraTabPageStops.Size = new System.Drawing.Size(643, 489);
            this.xtraTabPageStops.Text = "Stop type";
            // 
            // m_radGroupStops
            // 
            this.m_radGroupStops.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_radGroupStops.Location = new System.Drawing.Point(3, 3);
            this.m_radGroupStops.Name = "m_radGroupStops";
            this.m_radGroupStops.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "None"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Type 1"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Type 2")});
            this.m_radGroupStops.Size = new System.Drawing.Size(637, 90);
            this.m_radGroupStops.TabIndex = 0;
            // 
            // xtraTabPageAnnouncement
            // 
            this.xtraTabPageAnnouncement.Controls.Add(this.gridControlAnnouncement);
            this.xtraTabPageAnnouncement.Name = "xtraTabPageAnnouncement";
            this.xtraTabPageAnnouncement.Size = new System.Drawing.Size(643, 489);
            this.xtraTabPageAnnouncement.Text = "Announcements";
            // 
            // gridControlAnnouncement
            // 
            this.gridControlAnnouncement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControlAnnouncement.Location = new System.Drawing.Point(0, 0);
            this.gridControlAnnouncement.MainView = this.gridViewAnnouncemt;
            this.gridControlAnnouncement.Name = "gridControlAnnouncement";
            this.gridControlAnnouncement.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEditPath});
            this.gridControlAnnouncement.Size = new System.Drawing.Size(643, 489);
            this.gridControlAnnouncement.TabIndex = 0;
            this.gridControlAnnouncement.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAnnouncemt});
            // 
            // gridViewAnnouncemt
            // 
            this.gridViewAnnouncemt.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnNameFile});
            this.gridViewAnnouncemt.GridControl = this.gridControlAnnouncement;
            this.gridViewAnnouncemt.Name = "gridViewAnnouncemt";
            this.gridViewAnnouncemt.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewAnnouncemt.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.gridViewAnnouncemt.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
            this.gridViewAnnouncemt.OptionsBehavior.FocusLeaveOnTab = true;
            this.gridViewAnnouncemt.OptionsCustomization.AllowColumnMoving = false;
            this.gridViewAnnouncemt.OptionsCustomization.AllowFilter = false;
            this.gridViewAnnouncemt.OptionsCustomization.AllowGroup = false;
            this.gridViewAnnouncemt.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewAnnouncemt.OptionsCustomization.AllowSort = false;
            this.gridViewAnnouncemt.OptionsMenu.EnableColumnMenu = false;
            this.gridViewAnnouncemt.OptionsMenu.EnableFooterMenu = false;
            this.gridViewAnnouncemt.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewAnnouncemt.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridViewAnnouncemt.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridViewAnnouncemt.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewAnnouncemt.OptionsNavigation.UseTabKey = false;
            this.gridViewAnnouncemt.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewAnnouncemt.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.gridViewAnnouncemt.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.gridViewAnnouncemt.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumnNameFile
            // 
            this.gridColumnNameFile.Caption = "File";
            this.gridColumnNameFile.ColumnEdit = this.repositoryItemButtonEditPath;
            this.gridColumnNameFile.FieldName = "nameFile";
            this.gridColumnNameFile.Name = "gridColumnNameFile";
            this.gridColumnNameFile.OptionsColumn.ReadOnly = true;
            this.gridColumnNameFile.Visible = true;
            this.gridColumnNameFile.VisibleIndex = 0;
            // 
            // repositoryItemButtonEditPath
            // 
            this.repositoryItemButtonEditPath.AutoHeight = false;
            this.repositoryItemButtonEditPath.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Up),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.repositoryItemButtonEditPath.Name = "repositoryItemButtonEditPath";
            this.repositoryItemButtonEditPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEditPath_ButtonClick);
            // 
            // barManager
            // 
            this.barManager.AllowShowToolbarsPopup = false;
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barStatus});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.m_barStaticLeftInfo});
            this.barManager.MainMenu = this.barStatus;
            this.barManager.MaxItemId = 2;
            // 
            // barStatus
            // 
            this.barStatus.BarName = "Status bar";
            this.barStatus.DockCol = 0;
            this.barStatus.DockRow = 0;
            this.barStatus.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barStatus.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barStaticLeftInfo)});
            this.barStatus.OptionsBar.DrawBorder = false;
            this.barStatus.OptionsBar.DrawDragBorder = false;
            this.barStatus.OptionsBar.MultiLine = true;
            this.barStatus.OptionsBar.UseWholeRow = true;
            this.barStatus.Text = "Status bar";
            // 
            // m_barStaticLeftInfo
            // 
            this.m_barStaticLeftInfo.Id = 0;
            this.m_barStaticLeftInfo.Name = "m_barStaticLeftInfo";
            this.m_barStaticLeftInfo.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(649, 22);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 539);
            this.barDockControlBottom.Size = new System.Drawing.Size(649, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 22);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 517);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(649, 22);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 517);
            // 
            // ucMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "ucMainForm";
            this.Size = new System.Drawing.Size(649, 539);
            this.Text = "Transport stops";
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.xtraTabPageStops.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_radGroupStops.Properties)).EndInit();
            this.xtraTabPageAnnouncement.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControlAnnouncement)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAnnouncemt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEditPath)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageStops;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageAnnouncement;
        private DevExpress.XtraGrid.GridControl gridControlAnnouncement;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewAnnouncemt;
        private DevExpress.XtraEditors.RadioGroup m_radGroupStops;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar barStatus;
        private DevExpress.XtraBars.BarStaticItem m_barStaticLeftInfo;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnNameFile;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEditPath;
        private System.Windows.Forms.OpenFileDialog openFileDialogAnnouncement;
    }
}
