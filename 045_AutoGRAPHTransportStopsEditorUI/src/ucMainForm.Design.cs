/*
 * Builds the layout of the transport-stop editing control. A tab control holds two pages: one with
 * a three-choice radio group, the other with a grid. The grid has one read-only file column, and
 * its cell editor carries browse, up, down and delete buttons that all route to
 * reEditBtn_ButtonClick. A top bar shows a caption item, and an open-file dialog filters for mp3
 * and wav announcements.
 */
namespace AutoGRAPHTransportStopsEditor.UI
{
    partial class ucMainForm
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
            // Only the designer container is released here; base.Dispose still runs on every call.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
			xPageReEditPreference = new DevExpress.XtraTab.XtraTabPage();
			rgTransportStops = new DevExpress.XtraEditors.RadioGroup();
			xPageLinkColors = new DevExpress.XtraTab.XtraTabPage();
			gcAnnouncement = new DevExpress.XtraGrid.GridControl();
			gvAnnouncement = new DevExpress.XtraGrid.Views.Grid.GridView();
			colFileAnnouncement = new DevExpress.XtraGrid.Columns.GridColumn();
			reEditBtn = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			barManager = new DevExpress.XtraBars.BarManager(components);
			barMainMenu = new DevExpress.XtraBars.Bar();
			bsiFileName = new DevExpress.XtraBars.BarStaticItem();
			barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			openFileDialog = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.barDockControlLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
			this.xtraTabControl.SuspendLayout();
			this.xPageReEditPreference.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.rgTransportStops.Properties)).BeginInit();
			this.xPageLinkColors.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gcAnnouncement)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvAnnouncement)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reEditBtn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			this.SuspendLayout();
			// 
			// xtraTabControl
			// 
			this.xtraTabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xtraTabControl.Location = new System.Drawing.Point(0, 20);
			this.xtraTabControl.Name = "xtraTabControl";
			this.xtraTabControl.SelectedTabPage = this.xPageReEditPreference;
			this.xtraTabControl.Size = new System.Drawing.Size(649, 519);
			this.xtraTabControl.TabIndex = 0;
			this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.xPageReEditPreference, this.xPageLinkColors });
			// 
			// xPageReEditPreference
			// 
			this.xPageReEditPreference.Controls.Add(this.rgTransportStops);
			this.xPageReEditPreference.Name = "xPageReEditPreference";
			this.xPageReEditPreference.Size = new System.Drawing.Size(647, 494);
			this.xPageReEditPreference.Text = "Remote information";
			// 
			// rgTransportStops
			// 
			this.rgTransportStops.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.rgTransportStops.Location = new System.Drawing.Point(3, 3);
			this.rgTransportStops.Name = "rgTransportStops";
			this.rgTransportStops.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] { new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "отключить перепроверку пунктов назначения"), new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "включить перепроверку пунктов назначения"), new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "включить перепроверку с проигрыванием объявлений") });
			this.rgTransportStops.Size = new System.Drawing.Size(641, 90);
			this.rgTransportStops.TabIndex = 0;
			// 
			// xPageLinkColors
			// 
			this.xPageLinkColors.Controls.Add(this.gcAnnouncement);
			this.xPageLinkColors.Name = "xPageLinkColors";
			this.xPageLinkColors.Size = new System.Drawing.Size(647, 494);
			this.xPageLinkColors.Text = "Map";
			// 
			// gcAnnouncement
			// 
			this.gcAnnouncement.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gcAnnouncement.Location = new System.Drawing.Point(0, 0);
			this.gcAnnouncement.MainView = this.gvAnnouncement;
			this.gcAnnouncement.Name = "gcAnnouncement";
			this.gcAnnouncement.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.reEditBtn });
			this.gcAnnouncement.Size = new System.Drawing.Size(647, 492);
			this.gcAnnouncement.TabIndex = 0;
			this.gcAnnouncement.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvAnnouncement });
			// 
			// gvAnnouncement
			// 
			this.gvAnnouncement.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.colFileAnnouncement });
			this.gvAnnouncement.GridControl = this.gcAnnouncement;
			this.gvAnnouncement.Name = "gvAnnouncement";
			this.gvAnnouncement.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			this.gvAnnouncement.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			this.gvAnnouncement.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
			this.gvAnnouncement.OptionsBehavior.FocusLeaveOnTab = true;
			this.gvAnnouncement.OptionsCustomization.AllowColumnMoving = false;
			this.gvAnnouncement.OptionsCustomization.AllowFilter = false;
			this.gvAnnouncement.OptionsCustomization.AllowGroup = false;
			this.gvAnnouncement.OptionsCustomization.AllowQuickHideColumns = false;
			this.gvAnnouncement.OptionsCustomization.AllowSort = false;
			this.gvAnnouncement.OptionsMenu.EnableColumnMenu = false;
			this.gvAnnouncement.OptionsMenu.EnableFooterMenu = false;
			this.gvAnnouncement.OptionsMenu.EnableGroupPanelMenu = false;
			this.gvAnnouncement.OptionsMenu.ShowAutoFilterRowItem = false;
			this.gvAnnouncement.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.gvAnnouncement.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.gvAnnouncement.OptionsNavigation.UseTabKey = false;
			this.gvAnnouncement.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gvAnnouncement.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
			this.gvAnnouncement.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
			this.gvAnnouncement.OptionsView.ShowGroupPanel = false;
			// 
			// colFileAnnouncement
			// 
			this.colFileAnnouncement.Caption = "File";
			this.colFileAnnouncement.ColumnEdit = this.reEditBtn;
			this.colFileAnnouncement.FieldName = "nameFile";
			this.colFileAnnouncement.Name = "colFileAnnouncement";
			this.colFileAnnouncement.OptionsColumn.ReadOnly = true;
			this.colFileAnnouncement.Visible = true;
			this.colFileAnnouncement.VisibleIndex = 0;
			// 
			// reEditBtn
			// 
			this.reEditBtn.AutoHeight = false;
			this.reEditBtn.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Up), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Down), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete) });
			this.reEditBtn.Name = "reEditBtn";
			this.reEditBtn.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.reEditBtn_ButtonClick);
			// 
			// barManager
			// 
			this.barManager.AllowShowToolbarsPopup = false;
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] { this.barMainMenu });
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { this.bsiFileName });
			this.barManager.MainMenu = this.barMainMenu;
			this.barManager.MaxItemId = 2;
			// 
			// barMainMenu
			// 
			this.barMainMenu.BarName = "Main menu";
			this.barMainMenu.DockCol = 0;
			this.barMainMenu.DockRow = 0;
			this.barMainMenu.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.barMainMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(this.bsiFileName) });
			this.barMainMenu.OptionsBar.DrawBorder = false;
			this.barMainMenu.OptionsBar.DrawDragBorder = false;
			this.barMainMenu.OptionsBar.MultiLine = true;
			this.barMainMenu.OptionsBar.UseWholeRow = true;
			this.barMainMenu.Text = "Main menu";
			// 
			// bsiFileName
			// 
			this.bsiFileName.Id = 0;
			this.bsiFileName.Name = "bsiFileName";
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.barManager;
			this.barDockControlTop.Size = new System.Drawing.Size(649, 20);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 539);
			this.barDockControlBottom.Manager = this.barManager;
			this.barDockControlBottom.Size = new System.Drawing.Size(649, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 20);
			this.barDockControlLeft.Manager = this.barManager;
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 519);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(649, 20);
			this.barDockControlRight.Manager = this.barManager;
			this.barDockControlRight.Size = new System.Drawing.Size(0, 519);
			// 
			// openFileDialog
			// 
			this.openFileDialog.Filter = "Announcements|*.mp3;*.wav|MP3|*.mp3|WAV|*.wav";
			// 
			// ucMainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.xtraTabControl);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = "ucMainForm";
			this.Size = new System.Drawing.Size(649, 539);
			this.Text = "Edit transport stops";
			((System.ComponentModel.ISupportInitialize)(this.barDockControlLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
			this.xtraTabControl.ResumeLayout(false);
			this.xPageReEditPreference.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.rgTransportStops.Properties)).EndInit();
			this.xPageLinkColors.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gcAnnouncement)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvAnnouncement)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reEditBtn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
        #endregion

		private DevExpress.XtraTab.XtraTabControl xtraTabControl;
		private DevExpress.XtraTab.XtraTabPage xPageReEditPreference;
		private DevExpress.XtraTab.XtraTabPage xPageLinkColors;
		private DevExpress.XtraGrid.GridControl gcAnnouncement;
		private DevExpress.XtraGrid.Views.Grid.GridView gvAnnouncement;
		private DevExpress.XtraEditors.RadioGroup rgTransportStops;
		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraBars.Bar barMainMenu;
		private DevExpress.XtraBars.BarStaticItem bsiFileName;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraGrid.Columns.GridColumn colFileAnnouncement;
		/// <summary>
		/// Shared by every cell of the file column, so one click handler receives all four buttons.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit reEditBtn;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
	}
}
