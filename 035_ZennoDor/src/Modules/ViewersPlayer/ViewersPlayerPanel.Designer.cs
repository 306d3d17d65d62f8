namespace ZennoDor.Modules.ViewersPlayer {
	partial class ViewersPlayerPanel {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if ( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.tpos = new DevExpress.XtraEditors.TrackBarControl();
			this.barManager = new DevExpress.XtraBars.BarManager( this.components );
			this.barTools = new DevExpress.XtraBars.Bar();
			this.cboDelta = new DevExpress.XtraBars.BarEditItem();
			this.riDelta = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
			this.btnMarkFromHere = new DevExpress.XtraBars.BarButtonItem();
			this.btnMarkToHere = new DevExpress.XtraBars.BarButtonItem();
			this.rbTrip = new DevExpress.XtraBars.BarCheckItem();
			this.rbLoop = new DevExpress.XtraBars.BarCheckItem();
			this.mnuSettings = new DevExpress.XtraBars.BarSubItem();
			this.mnuTimeFormat = new DevExpress.XtraBars.BarSubItem();
			this.rb24Hour = new DevExpress.XtraBars.BarCheckItem();
			this.rbSeconds = new DevExpress.XtraBars.BarCheckItem();
			this.mnuTimeSpans = new DevExpress.XtraBars.BarSubItem();
			this.rbAll = new DevExpress.XtraBars.BarCheckItem();
			this.rbSelected = new DevExpress.XtraBars.BarCheckItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.panelBar = new DevExpress.XtraEditors.PanelControl();
			this.lblTripsSelector = new DevExpress.XtraEditors.LabelControl();
			this.lblPosition = new DevExpress.XtraEditors.LabelControl();
			this.worker = new System.ComponentModel.BackgroundWorker();
			this.btnStop = new DevExpress.XtraEditors.SimpleButton();
			this.panelButtons = new DevExpress.XtraEditors.PanelControl();
			this.btnEnd = new DevExpress.XtraEditors.SimpleButton();
			this.btnRight = new DevExpress.XtraEditors.SimpleButton();
			this.btnStart = new DevExpress.XtraEditors.SimpleButton();
			this.btnLeft = new DevExpress.XtraEditors.SimpleButton();
			this.lblZeroPosition = new DevExpress.XtraEditors.LabelControl();
			( (System.ComponentModel.ISupportInitialize) ( this.bs ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.tpos ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.tpos.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.barManager ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.riDelta ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize) ( this.panelBar ) ).BeginInit();
			this.panelBar.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.panelButtons ) ).BeginInit();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// tpos
			// 
			this.tpos.Dock = System.Windows.Forms.DockStyle.Top;
			this.tpos.EditValue = null;
			this.tpos.Visible = false;
			this.tpos.Location = new System.Drawing.Point( 0, 31 );
			this.tpos.Margin = new System.Windows.Forms.Padding( 0 );
			this.tpos.Name = "tpos";
			this.tpos.Properties.AutoSize = false;
			this.tpos.Properties.LabelAppearance.Options.UseTextOptions = true;
			this.tpos.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.tpos.Properties.LargeChange = 6;
			this.tpos.Properties.Maximum = 10000;
			this.tpos.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tpos.Size = new System.Drawing.Size( 543, 32 );
			this.tpos.TabIndex = 1;
			this.tpos.ValueChanged += new System.EventHandler( this.trackPos_ValueChanged );
			// 
			// barManager
			// 
			this.barManager.Bars.AddRange( new DevExpress.XtraBars.Bar[] {
			this.barTools} );
			this.barManager.DockControls.Add( this.barDockControlTop );
			this.barManager.DockControls.Add( this.barDockControlBottom );
			this.barManager.DockControls.Add( this.barDockControlLeft );
			this.barManager.DockControls.Add( this.barDockControlRight );
			this.barManager.Form = this.panelBar;
			this.barManager.Items.AddRange( new DevExpress.XtraBars.BarItem[] {
			this.cboDelta,
			this.btnMarkFromHere,
			this.btnMarkToHere,
			this.rbTrip,
			this.rbLoop,
			this.mnuSettings,
			this.mnuTimeFormat,
			this.rb24Hour,
			this.rbSeconds,
			this.mnuTimeSpans,
			this.rbAll,
			this.rbSelected} );
			this.barManager.MaxItemId = 19;
			this.barManager.RepositoryItems.AddRange( new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.riDelta} );
			// 
			// barTools
			// 
			this.barTools.BarName = "Player";
			this.barTools.DockCol = 0;
			this.barTools.DockRow = 0;
			this.barTools.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.barTools.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.cboDelta),
			new DevExpress.XtraBars.LinkPersistInfo(this.btnMarkFromHere, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.btnMarkToHere),
			new DevExpress.XtraBars.LinkPersistInfo(this.rbTrip, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.rbLoop),
			new DevExpress.XtraBars.LinkPersistInfo(this.mnuSettings, true)} );
			this.barTools.OptionsBar.AllowQuickCustomization = false;
			this.barTools.OptionsBar.DisableClose = true;
			this.barTools.OptionsBar.DrawDragBorder = false;
			this.barTools.OptionsBar.UseWholeRow = true;
			this.barTools.Text = "Player";
			// 
			// cboDelta
			// 
			this.cboDelta.Edit = this.riDelta;
			this.cboDelta.EditWidth = 75;
			this.cboDelta.Caption = "Speed";
			this.cboDelta.Id = 11;
			this.cboDelta.Name = "cboDelta";
			this.cboDelta.EditValueChanged += new System.EventHandler( this.deltaComboBox_pozClosed );
			// 
			// riDelta
			// 
			this.riDelta.AutoHeight = false;
			this.riDelta.AutoComplete = false;
			this.riDelta.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
			this.riDelta.MaxLength = 4;
			this.riDelta.Name = "riDelta";
			this.riDelta.KeyPress += new System.Windows.Forms.KeyPressEventHandler( this.deltaComboBox_pozOpened );
			// 
			// btnMarkFromHere
			// 
			this.btnMarkFromHere.Caption = "Mark from here";
			this.btnMarkFromHere.Id = 7;
			this.btnMarkFromHere.ImageOptions.Image = Properties.Resources.markFromHere;
			this.btnMarkFromHere.Name = "btnMarkFromHere";
			this.btnMarkFromHere.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.btnMarkFromHere_Click );
			// 
			// btnMarkToHere
			// 
			this.btnMarkToHere.Caption = "Go to mark";
			this.btnMarkToHere.Id = 8;
			this.btnMarkToHere.ImageOptions.Image = Properties.Resources.markToHere;
			this.btnMarkToHere.Name = "btnMarkToHere";
			this.btnMarkToHere.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.markToHere_Click );
			// 
			// rbTrip
			// 
			this.rbTrip.Caption = "Follow trips";
			this.rbTrip.Id = 9;
			this.rbTrip.ImageOptions.Image = Properties.Resources.followTrip;
			this.rbTrip.Name = "rbTrip";
			// 
			// rbLoop
			// 
			this.rbLoop.Caption = "Loop";
			this.rbLoop.Id = 10;
			this.rbLoop.ImageOptions.Image = Properties.Resources.loop;
			this.rbLoop.Name = "rbLoop";
			// 
			// mnuSettings
			// 
			this.mnuSettings.Caption = "Settings";
			this.mnuSettings.Id = 12;
			this.mnuSettings.ImageOptions.Image = Properties.Resources.settings;
			this.mnuSettings.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.mnuTimeFormat),
			new DevExpress.XtraBars.LinkPersistInfo(this.mnuTimeSpans)} );
			this.mnuSettings.Name = "mnuSettings";
			this.mnuSettings.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// mnuTimeFormat
			// 
			this.mnuTimeFormat.Caption = "Time format";
			this.mnuTimeFormat.Id = 16;
			this.mnuTimeFormat.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.rb24Hour),
			new DevExpress.XtraBars.LinkPersistInfo(this.rbSeconds)} );
			this.mnuTimeFormat.Name = "mnuTimeFormat";
			// 
			// rb24Hour
			// 
			this.rb24Hour.Caption = "Time of day";
			this.rb24Hour.AllowAllUp = false;
			this.rb24Hour.GroupIndex = 1;
			this.rb24Hour.Id = 17;
			this.rb24Hour.ImageOptions.Image = Properties.Resources.timeOfDay;
			this.rb24Hour.Name = "rb24Hour";
			this.rb24Hour.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.goCurrentPosition );
			// 
			// rbSeconds
			// 
			this.rbSeconds.Caption = "Seconds";
			this.rbSeconds.AllowAllUp = false;
			this.rbSeconds.GroupIndex = 1;
			this.rbSeconds.Id = 18;
			this.rbSeconds.ImageOptions.Image = Properties.Resources.seconds;
			this.rbSeconds.Name = "rbSeconds";
			this.rbSeconds.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.goCurrentPosition );
			// 
			// mnuTimeSpans
			// 
			this.mnuTimeSpans.Caption = "Time spans";
			this.mnuTimeSpans.Id = 14;
			this.mnuTimeSpans.LinksPersistInfo.AddRange( new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.rbAll),
			new DevExpress.XtraBars.LinkPersistInfo(this.rbSelected)} );
			this.mnuTimeSpans.Name = "mnuTimeSpans";
			// 
			// rbAll
			// 
			this.rbAll.Caption = "All";
			this.rbAll.AllowAllUp = false;
			this.rbAll.GroupIndex = 2;
			this.rbAll.Id = 13;
			this.rbAll.ImageOptions.Image = Properties.Resources.allSpans;
			this.rbAll.Name = "rbAll";
			this.rbAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.goCurrentPosition );
			// 
			// rbSelected
			// 
			this.rbSelected.Caption = "Selected";
			this.rbSelected.AllowAllUp = false;
			this.rbSelected.GroupIndex = 2;
			this.rbSelected.Id = 15;
			this.rbSelected.ImageOptions.Image = Properties.Resources.selectedSpans;
			this.rbSelected.Name = "rbSelected";
			this.rbSelected.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler( this.goCurrentPosition );
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point( 0, 0 );
			this.barDockControlTop.Manager = this.barManager;
			this.barDockControlTop.Size = new System.Drawing.Size( 418, 31 );
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point( 0, 31 );
			this.barDockControlBottom.Manager = this.barManager;
			this.barDockControlBottom.Size = new System.Drawing.Size( 418, 0 );
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point( 0, 31 );
			this.barDockControlLeft.Manager = this.barManager;
			this.barDockControlLeft.Size = new System.Drawing.Size( 0, 0 );
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point( 418, 31 );
			this.barDockControlRight.Manager = this.barManager;
			this.barDockControlRight.Size = new System.Drawing.Size( 0, 0 );
			// 
			// panelBar
			// 
			this.panelBar.AutoSize = true;
			this.panelBar.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelBar.Controls.Add( this.barDockControlLeft );
			this.panelBar.Controls.Add( this.barDockControlRight );
			this.panelBar.Controls.Add( this.barDockControlBottom );
			this.panelBar.Controls.Add( this.barDockControlTop );
			this.panelBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelBar.Location = new System.Drawing.Point( 125, 0 );
			this.panelBar.Name = "panelBar";
			this.panelBar.Size = new System.Drawing.Size( 418, 31 );
			this.panelBar.TabIndex = 6;
			// 
			// lblTripsSelector
			// 
			this.lblTripsSelector.Appearance.Options.UseTextOptions = true;
			this.lblTripsSelector.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.lblTripsSelector.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblTripsSelector.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblTripsSelector.Location = new System.Drawing.Point( 0, 63 );
			this.lblTripsSelector.Name = "lblTripsSelector";
			this.lblTripsSelector.Padding = new System.Windows.Forms.Padding( 8, 0, 0, 0 );
			this.lblTripsSelector.Size = new System.Drawing.Size( 272, 45 );
			this.lblTripsSelector.TabIndex = 2;
			// 
			// lblPosition
			// 
			this.lblPosition.Appearance.Options.UseTextOptions = true;
			this.lblPosition.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.lblPosition.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblPosition.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblPosition.Location = new System.Drawing.Point( 272, 63 );
			this.lblPosition.Name = "lblPosition";
			this.lblPosition.Size = new System.Drawing.Size( 172, 45 );
			this.lblPosition.TabIndex = 3;
			// 
			// worker
			// 
			this.worker.WorkerReportsProgress = true;
			this.worker.WorkerSupportsCancellation = true;
			this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler( this.worker_DoWork );
			this.worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler( this.worker_ProgressChanged );
			this.worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler( this.worker_PozionChanged );
			// 
			// btnStop
			// 
			this.btnStop.AllowFocus = false;
			this.btnStop.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnStop.ImageOptions.Image = Properties.Resources.toStart;
			this.btnStop.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.btnStop.Location = new System.Drawing.Point( 0, 0 );
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size( 25, 31 );
			this.btnStop.TabIndex = 0;
			this.btnStop.ToolTip = "To start";
			this.btnStop.Click += new System.EventHandler( this.btnStop_Click );
			// 
			// panelButtons
			// 
			this.panelButtons.AutoSize = true;
			this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelButtons.Controls.Add( this.panelBar );
			this.panelButtons.Controls.Add( this.btnEnd );
			this.panelButtons.Controls.Add( this.btnRight );
			this.panelButtons.Controls.Add( this.btnStart );
			this.panelButtons.Controls.Add( this.btnLeft );
			this.panelButtons.Controls.Add( this.btnStop );
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtons.Visible = false;
			this.panelButtons.Location = new System.Drawing.Point( 0, 0 );
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size( 543, 31 );
			this.panelButtons.TabIndex = 0;
			// 
			// btnEnd
			// 
			this.btnEnd.AllowFocus = false;
			this.btnEnd.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnEnd.ImageOptions.Image = Properties.Resources.toEnd;
			this.btnEnd.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.btnEnd.Location = new System.Drawing.Point( 100, 0 );
			this.btnEnd.Name = "btnEnd";
			this.btnEnd.Size = new System.Drawing.Size( 25, 31 );
			this.btnEnd.TabIndex = 5;
			this.btnEnd.ToolTip = "To end";
			this.btnEnd.Click += new System.EventHandler( this.btnStop_Click );
			// 
			// btnRight
			// 
			this.btnRight.AllowFocus = false;
			this.btnRight.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnRight.ImageOptions.Image = Properties.Resources.forward;
			this.btnRight.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.btnRight.Location = new System.Drawing.Point( 75, 0 );
			this.btnRight.Name = "btnRight";
			this.btnRight.Size = new System.Drawing.Size( 25, 31 );
			this.btnRight.TabIndex = 4;
			this.btnRight.ToolTip = "Fast forward";
			this.btnRight.MouseDown += new System.Windows.Forms.MouseEventHandler( this.leftRightLabel_Click );
			this.btnRight.MouseUp += new System.Windows.Forms.MouseEventHandler( this.leftRightLabel_LostFocus );
			// 
			// btnStart
			// 
			this.btnStart.AllowFocus = false;
			this.btnStart.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnStart.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.btnStart.Location = new System.Drawing.Point( 50, 0 );
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size( 25, 31 );
			this.btnStart.TabIndex = 2;
			this.btnStart.Click += new System.EventHandler( this.btnStart_Click );
			// 
			// btnLeft
			// 
			this.btnLeft.AllowFocus = false;
			this.btnLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnLeft.ImageOptions.Image = Properties.Resources.rewind;
			this.btnLeft.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			this.btnLeft.Location = new System.Drawing.Point( 25, 0 );
			this.btnLeft.Name = "btnLeft";
			this.btnLeft.Size = new System.Drawing.Size( 25, 31 );
			this.btnLeft.TabIndex = 1;
			this.btnLeft.ToolTip = "Rewind";
			this.btnLeft.MouseDown += new System.Windows.Forms.MouseEventHandler( this.leftRightLabel_Click );
			this.btnLeft.MouseUp += new System.Windows.Forms.MouseEventHandler( this.leftRightLabel_LostFocus );
			// 
			// lblZeroPosition
			// 
			this.lblZeroPosition.Appearance.Options.UseTextOptions = true;
			this.lblZeroPosition.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.lblZeroPosition.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this.lblZeroPosition.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblZeroPosition.Location = new System.Drawing.Point( 444, 63 );
			this.lblZeroPosition.Name = "lblZeroPosition";
			this.lblZeroPosition.Size = new System.Drawing.Size( 99, 45 );
			this.lblZeroPosition.TabIndex = 4;
			// 
			// ViewersPlayerPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.lblZeroPosition );
			this.Controls.Add( this.lblPosition );
			this.Controls.Add( this.lblTripsSelector );
			this.Controls.Add( this.tpos );
			this.Controls.Add( this.panelButtons );
			this.Name = "ViewersPlayerPanel";
			this.AutoSize = true;
			this.Size = new System.Drawing.Size( 543, 108 );
			this.Text = "Player";
			this.SettingsSaving += new GarraTix.ControlSettingsEventHandler( this.viewsSettings_Saving );
			this.SettingsLoading += new GarraTix.ControlSettingsEventHandler( this.viewsSettings_Loading );
			this.VisibleChanged += new System.EventHandler( this.deltaComboBox_pozOpened );
			( (System.ComponentModel.ISupportInitialize) ( this.bs ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.tpos.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.tpos ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.barManager ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.riDelta ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize) ( this.panelBar ) ).EndInit();
			this.panelBar.ResumeLayout( false );
			this.panelBar.PerformLayout();
			( (System.ComponentModel.ISupportInitialize) ( this.panelButtons ) ).EndInit();
			this.panelButtons.ResumeLayout( false );
			this.panelButtons.PerformLayout();
			this.ResumeLayout( false );
			this.PerformLayout();
		}

		private DevExpress.XtraEditors.TrackBarControl tpos;
		private DevExpress.XtraBars.Bar barTools;
		private DevExpress.XtraBars.BarEditItem cboDelta;
		private DevExpress.XtraEditors.Repository.RepositoryItemComboBox riDelta;
		private DevExpress.XtraBars.BarButtonItem btnMarkFromHere;
		private DevExpress.XtraBars.BarButtonItem btnMarkToHere;
		private DevExpress.XtraBars.BarCheckItem rbTrip;
		private DevExpress.XtraBars.BarCheckItem rbLoop;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarManager barManager;
		private DevExpress.XtraEditors.LabelControl lblTripsSelector;
		private DevExpress.XtraEditors.LabelControl lblPosition;
		private System.ComponentModel.BackgroundWorker worker;
		private DevExpress.XtraEditors.PanelControl panelBar;
		private DevExpress.XtraEditors.SimpleButton btnStop;
		private DevExpress.XtraEditors.PanelControl panelButtons;
		private DevExpress.XtraEditors.SimpleButton btnEnd;
		private DevExpress.XtraEditors.SimpleButton btnRight;
		private DevExpress.XtraEditors.SimpleButton btnStart;
		private DevExpress.XtraEditors.SimpleButton btnLeft;
		private DevExpress.XtraBars.BarSubItem mnuSettings;
		private DevExpress.XtraBars.BarSubItem mnuTimeFormat;
		private DevExpress.XtraBars.BarCheckItem rb24Hour;
		private DevExpress.XtraBars.BarCheckItem rbSeconds;
		private DevExpress.XtraBars.BarSubItem mnuTimeSpans;
		private DevExpress.XtraBars.BarCheckItem rbAll;
		private DevExpress.XtraBars.BarCheckItem rbSelected;
		private DevExpress.XtraEditors.LabelControl lblZeroPosition;
	}
}
