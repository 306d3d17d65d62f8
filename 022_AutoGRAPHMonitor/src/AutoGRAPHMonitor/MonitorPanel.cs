#if ZENNODOR022
using A;
#endif
using GarraTix;
using GarraTix.Classes;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace AutoGRAPHMonitor.UI {
	public partial class MonitorPanel {
#if ZENNODOR022 // 022's members of this panel (an older twin): the program builds 023's (AutoGRAPHMonitor.UI)
		internal IZennoDor shell;
		internal MonitorModule module;
		[Translatable]
		public string str_QueueEvents = h.dz(22457);
		[Translatable]
		public string str_QueueMails = h.dz(22518);
		[Translatable]
		public string parmFinal = h.dz(13069);
		#region Iconos personalizados estáticos
		private readonly Image[] severityIcons = new [] { w.popup_info, w.popup_warning, w.popup_error };
		#endregion
		#region Vista
		public MonitorPanel() {
			InitializeComponent();
		}
		#endregion
		private static readonly CustomAlertControl sharedAlertControl = new CustomAlertControl { AutoHeight = true };
		private EventSeverity SelectedSeverity {
			get {
				// Combines the three check boxes into one flag set; with all three unchecked the
				// result is zero, and that zero is what gets passed on to the history query.
				return (informationCheck.Checked ? EventSeverity.Information : 0) |
					(warningCheck.Checked ? EventSeverity.Warning : 0) |
					(criticalCheck.Checked ? EventSeverity.Critical : 0);
			}
		}
		#region Inicializar
		private void MonitorPanel_Load(object sender, EventArgs e) {
			if (DesignMode) return;
			// Unsubscribes so the defaults and grid wiring below run only on the first Load, even
			// if the control is loaded again.
			Load -= new EventHandler(MonitorPanel_Load);
			fromDateItem.EditValue = DateTime.Now.Date;
			// The range runs from midnight today to midnight tomorrow, so the default filter
			// covers exactly the current day.
			toDateItem.EditValue = DateTime.Now.Date.AddDays(1);
			liveEventGrid.acq = historyEventGrid.acq = shell;
			historyEventGrid.adt(shell.SchemeGuid.ToString());
			// A null yj counts as not running, so the panel starts with Start enabled and the
			// queue bars hidden.
			SetRunning(module.yj?.State == true);
			if (module.yj?.State == true) {
				queueTimer.Start();
			}
		}
		internal void SetRunning(bool running) {
			startButton.Enabled = running == false;
			stopButton.Enabled = running == true;
			eventQueueItem.Visibility = mailQueueItem.Visibility = running == true ? BarItemVisibility.Always : BarItemVisibility.Never;
		}
		private void StopButton_ItemClick(object sender, ItemClickEventArgs e) {
			// The Stop entry is added before the timer and yj are stopped, while Start adds its
			// entry only after both are started, so each entry is logged while monitoring is still
			// active.
			liveEventGrid.AddItem(EventType.Stop);
			queueTimer.Stop();
			module.yj?.yg();
		}
		private void StartButton_ItemClick(object sender, ItemClickEventArgs e) {
			module.yj?.arv();
			queueTimer.Start();
			liveEventGrid.AddItem(EventType.Start);
		}
		#endregion
		private Tuple<Color, Color>[] behaviorColors;
		internal void ApplySettings(ModIndSettings settings) {
			// The array is rebuilt with one pair per behavior, each holding a darkened background
			// and the plain background, both at BGOpacity alpha.
			behaviorColors = new Tuple<Color, Color>[settings.Behaviors.Length];
			for (var x = 0; x < behaviorColors.Length; x++) {
				var color = Color.FromArgb(settings.Behaviors[x].Background);
				behaviorColors[x] = new Tuple<Color, Color>(Color.FromArgb(settings.BGOpacity, color.darker(0.9)), Color.FromArgb(settings.BGOpacity, color));
			}
			liveEventGrid.RaiseConfigurationChanged(null, settings);
			historyEventGrid.RaiseConfigurationChanged(null, settings);
		}
		internal void ApplySettings(string[] names, ModIndSettings settings) {
			liveEventGrid.RaiseConfigurationChanged(names, settings);
			historyEventGrid.RaiseConfigurationChanged(null, settings);
		}
		#region Eventos miscelaneos
		private void TabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e) {
			// The date and severity filters apply only to the history tab, so they are enabled
			// only while it is selected.
			fromDateItem.Enabled = toDateItem.Enabled = filterLabel.Enabled = criticalCheck.Enabled = warningCheck.Enabled = informationCheck.Enabled = e.Page == historyTabPage;
			if (e.Page == historyTabPage) {
				if (module.yj != null && fromDateItem.EditValue is DateTime from && toDateItem.EditValue is DateTime to) {
					// The history grid is reloaded on every switch to its tab, so it reflects
					// events logged since the last query.
					historyEventGrid.adt(from, to, SelectedSeverity, module.yj);
				}
			}
		}
		private void DateItem_EditValueChanged(object sender, EventArgs e) {
			if (module.yj != null && fromDateItem.EditValue is DateTime from && toDateItem.EditValue is DateTime to) {
				historyEventGrid.adt(from, to, SelectedSeverity, module.yj);
			}
		}
		private void QueueTimer_Tick(object sender, EventArgs e) {
			if (module.yj == null) {
				return;
			}
			var s = module.yj.ari;
			RepositoryItemProgressBar ps;
			// The maximum only grows and never shrinks, so the bar keeps the scale of the largest
			// queue seen: with a maximum of 30 and a count of 45, the maximum becomes 45 and the
			// bar stays full scale for later, smaller counts.
			if ((ps = eventQueueItem.Edit as RepositoryItemProgressBar) != null) {
				if (s > ps.Maximum) {
					ps.Maximum = s;
				}
			}
			eventQueueItem.EditValue = s;
			eventQueueItem.Hint = string.Format(str_QueueEvents, s);
			// The same variable s is reused here for the mail queue count.
			s = module.yn.Count;
			RepositoryItemProgressBar rs;
			if ((rs = mailQueueItem.Edit as RepositoryItemProgressBar) != null) {
				if (s > rs.Maximum) {
					rs.Maximum = s;
				}
			}
			mailQueueItem.EditValue = s;
			mailQueueItem.Hint = string.Format(str_QueueMails, s);
		}
		private void SeverityCheck_CheckedChanged(object sender, ItemClickEventArgs e) {
			if (module.yj != null && fromDateItem.EditValue is DateTime from && toDateItem.EditValue is DateTime to) {
				historyEventGrid.adt(from, to, SelectedSeverity, module.yj);
			}
		}
		#endregion
#endif
		#region Añadir una notificación
#if ZENNODOR022
		/// <summary>
		/// May be called from any thread; the notification is marshalled onto the UI thread through
		/// the first open form.
		/// </summary>
		public void AddItem(JournalItem item, RuleContainer rule, PreparedMessage formattedMessage) {
			PendingNotification notification = new PendingNotification();
			notification.Panel = this;
			notification.Item = item;
			notification.Rule = rule;
			notification.Message = formattedMessage;
			// Application.OpenForms[0] throws when no form is open; this happens before the try
			// block, so that exception reaches the caller.
			notification.Owner = Application.OpenForms[0];
			// Exceptions thrown by Invoke, or by Show on the UI thread, are swallowed, so a
			// notification that cannot be shown is dropped without any error.
			try {
				object o = notification.Owner.Invoke(new Action(notification.Show));
			} catch {
				// Ignored
			}
		}
#endif
		private sealed partial class PendingNotification {
			public MonitorPanel Panel;
			public JournalItem Item;
			public RuleContainer Rule;
			public Form Owner;
			public PreparedMessage Message;
		}
		#endregion
#if ZENNODOR022
		private void ActionButton_ItemClick(object sender, ItemClickEventArgs e) {
		}
		#region Reservado
		protected override void Dispose(bool disposing) {
			if (disposing) {
				components?.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Инициализация компонентов
		private System.ComponentModel.IContainer components;
		private BarManager barManager;
		private Bar toolBar;
		private Bar statusBar;
		private RepositoryItemProgressBar repositoryItemProgressBar;
		private BarDockControl barDockControlTop;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarButtonItem startButton;
		private BarButtonItem stopButton;
		private DevExpress.XtraTab.XtraTabControl tabControl;
		private DevExpress.XtraTab.XtraTabPage liveTabPage;
		private DevExpress.XtraTab.XtraTabPage historyTabPage;
		private BarEditItem fromDateItem;
		private RepositoryItemDateEdit fromDateRepository;
		private BarEditItem toDateItem;
		private RepositoryItemDateEdit toDateRepository;
		private UC_EventGrid liveEventGrid;
		private UC_EventGrid historyEventGrid;
		private BarEditItem eventQueueItem;
		private RepositoryItemProgressBar eventQueueProgressBar;
		private Timer queueTimer;
		private RepositoryItemRadioGroup radioGroupRepository;
		private BarCheckItem informationCheck;
		private BarCheckItem warningCheck;
		private BarCheckItem criticalCheck;
		private BarStaticItem filterLabel;
		private BarEditItem mailQueueItem;
		private RepositoryItemProgressBar mailQueueProgressBar;
		private System.Windows.Forms.NotifyIcon notifyIcon;
		private CustomAlertControl alertControl;
		private BarButtonItem actionButton;
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitorPanel));
			this.barManager = new BarManager(this.components);
			this.toolBar = new Bar();
			this.startButton = new BarButtonItem();
			this.stopButton = new BarButtonItem();
			this.fromDateItem = new BarEditItem();
			this.fromDateRepository = new RepositoryItemDateEdit();
			this.toDateItem = new BarEditItem();
			this.toDateRepository = new RepositoryItemDateEdit();
			this.filterLabel = new BarStaticItem();
			this.informationCheck = new BarCheckItem();
			this.warningCheck = new BarCheckItem();
			this.criticalCheck = new BarCheckItem();
			this.statusBar = new Bar();
			this.eventQueueItem = new BarEditItem();
			this.eventQueueProgressBar = new RepositoryItemProgressBar();
			this.mailQueueItem = new BarEditItem();
			this.mailQueueProgressBar = new RepositoryItemProgressBar();
			this.barDockControlTop = new BarDockControl();
			this.barDockControlBottom = new BarDockControl();
			this.barDockControlLeft = new BarDockControl();
			this.barDockControlRight = new BarDockControl();
			this.repositoryItemProgressBar = new RepositoryItemProgressBar();
			this.radioGroupRepository = new RepositoryItemRadioGroup();
			this.tabControl = new DevExpress.XtraTab.XtraTabControl();
			this.liveTabPage = new DevExpress.XtraTab.XtraTabPage();
			this.liveEventGrid = new UC_EventGrid();
			this.historyTabPage = new DevExpress.XtraTab.XtraTabPage();
			this.historyEventGrid = new UC_EventGrid();
			this.queueTimer = new System.Windows.Forms.Timer(this.components);
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.alertControl = new GarraTix.Classes.CustomAlertControl(this.components);
			this.actionButton = new BarButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fromDateRepository)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fromDateRepository.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.toDateRepository)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.toDateRepository.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.eventQueueProgressBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mailQueueProgressBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupRepository)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
			this.tabControl.SuspendLayout();
			this.liveTabPage.SuspendLayout();
			this.historyTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// barManager
			// 
			this.barManager.Bars.AddRange(new Bar[] {
            this.toolBar,
            this.statusBar});
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new BarItem[] {
            this.startButton,
            this.stopButton,
            this.fromDateItem,
            this.toDateItem,
            this.eventQueueItem,
            this.informationCheck,
            this.warningCheck,
            this.criticalCheck,
            this.filterLabel,
            this.mailQueueItem,
            this.actionButton});
			this.barManager.MaxItemId = 17;
			this.barManager.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemProgressBar,
            this.fromDateRepository,
            this.toDateRepository,
            this.eventQueueProgressBar,
            this.radioGroupRepository,
            this.mailQueueProgressBar});
			this.barManager.StatusBar = this.statusBar;
			// 
			// toolBar
			// 
			this.toolBar.BarName = A.h.dz(21451);
			this.toolBar.DockCol = 0;
			this.toolBar.DockRow = 0;
			this.toolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.toolBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(this.startButton), new LinkPersistInfo(this.stopButton), new LinkPersistInfo(this.fromDateItem, true), new LinkPersistInfo(this.toDateItem), new LinkPersistInfo(this.filterLabel), new LinkPersistInfo(this.informationCheck), new LinkPersistInfo(this.warningCheck), new LinkPersistInfo(this.criticalCheck), new LinkPersistInfo(this.actionButton) });
			this.toolBar.OptionsBar.AllowQuickCustomization = false;
			this.toolBar.OptionsBar.DrawDragBorder = false;
			this.toolBar.OptionsBar.UseWholeRow = true;
			this.toolBar.Text = A.h.dz(21451);
			// 
			// startButton
			// 
			this.startButton.Caption = A.h.dz(21462);
			this.startButton.Id = 1;
			this.startButton.Name = A.h.dz(21473);
			this.startButton.ItemClick += new ItemClickEventHandler(this.StartButton_ItemClick);
			// 
			// stopButton
			// 
			this.stopButton.Caption = A.h.dz(21490);
			this.stopButton.Enabled = false;
			this.stopButton.Id = 2;
			this.stopButton.Name = A.h.dz(21499);
			this.stopButton.ItemClick += new ItemClickEventHandler(this.StopButton_ItemClick);
			// 
			// fromDateItem
			// 
			this.fromDateItem.Caption = A.h.dz(21514);
			this.fromDateItem.Edit = this.fromDateRepository;
			this.fromDateItem.EditValue = new DateTime(2015, 11, 4, 0, 26, 35, 102);
            this.fromDateItem.EditWidth = 89;
			this.fromDateItem.Enabled = false;
			this.fromDateItem.Id = 3;
			this.fromDateItem.Name = A.h.dz(21547);
			this.fromDateItem.PaintStyle = BarItemPaintStyle.Caption;
			this.fromDateItem.EditValueChanged += new EventHandler(this.DateItem_EditValueChanged);
			// 
			// fromDateRepository
			// 
			this.fromDateRepository.AutoHeight = false;
			this.fromDateRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.fromDateRepository.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.fromDateRepository.Name = A.h.dz(21558);
			// 
			// toDateItem
			// 
			this.toDateItem.Caption = A.h.dz(6279);
			this.toDateItem.Edit = this.toDateRepository;
			this.toDateItem.EditValue = new DateTime(2015, 11, 4, 0, 27, 3, 810);
            this.toDateItem.EditWidth = 83;
			this.toDateItem.Enabled = false;
			this.toDateItem.Id = 4;
			this.toDateItem.Name = A.h.dz(21605);
			this.toDateItem.PaintStyle = BarItemPaintStyle.Caption;
			this.toDateItem.EditValueChanged += new EventHandler(this.DateItem_EditValueChanged);
			// 
			// toDateRepository
			// 
			this.toDateRepository.AutoHeight = false;
			this.toDateRepository.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.toDateRepository.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.toDateRepository.Name = A.h.dz(21616);
			// 
			// filterLabel
			// 
			this.filterLabel.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.filterLabel.Caption = A.h.dz(21663);
			this.filterLabel.Enabled = false;
			this.filterLabel.Id = 13;
			this.filterLabel.Name = A.h.dz(21716);
			// 
			// informationCheck
			// 
			this.informationCheck.BindableChecked = true;
			this.informationCheck.Caption = A.h.dz(5253);
			this.informationCheck.Checked = true;
			this.informationCheck.Id = 8;
			this.informationCheck.Name = A.h.dz(21749);
			this.informationCheck.CheckedChanged += new ItemClickEventHandler(this.SeverityCheck_CheckedChanged);
			// 
			// warningCheck
			// 
			this.warningCheck.BindableChecked = true;
			this.warningCheck.Caption = A.h.dz(5266);
			this.warningCheck.Checked = true;
			this.warningCheck.Id = 9;
			this.warningCheck.Name = A.h.dz(21786);
			this.warningCheck.CheckedChanged += new ItemClickEventHandler(this.SeverityCheck_CheckedChanged);
			// 
			// criticalCheck
			// 
			this.criticalCheck.BindableChecked = true;
			this.criticalCheck.Caption = A.h.dz(5281);
			this.criticalCheck.Checked = true;
			this.criticalCheck.Id = 10;
			this.criticalCheck.Name = A.h.dz(21825);
			this.criticalCheck.CheckedChanged += new ItemClickEventHandler(this.SeverityCheck_CheckedChanged);
			// 
			// statusBar
			// 
			this.statusBar.BarName = A.h.dz(21860);
			this.statusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
			this.statusBar.DockCol = 0;
			this.statusBar.DockRow = 0;
			this.statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
			this.statusBar.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(this.eventQueueItem), new LinkPersistInfo(this.mailQueueItem) });
			this.statusBar.OptionsBar.AllowQuickCustomization = false;
			this.statusBar.OptionsBar.DrawDragBorder = false;
			this.statusBar.OptionsBar.UseWholeRow = true;
			this.statusBar.Text = A.h.dz(21860);
			// 
			// eventQueueItem
			// 
			this.eventQueueItem.Caption = A.h.dz(21881);
			this.eventQueueItem.Edit = this.eventQueueProgressBar;
            this.eventQueueItem.EditWidth = 250;
			this.eventQueueItem.Id = 6;
			this.eventQueueItem.Name = A.h.dz(21908);
			this.eventQueueItem.PaintStyle = BarItemPaintStyle.Caption;
			this.eventQueueItem.Visibility = BarItemVisibility.Never;
			// 
			// eventQueueProgressBar
			// 
			this.eventQueueProgressBar.Maximum = 30;
			this.eventQueueProgressBar.Name = A.h.dz(21939);
			this.eventQueueProgressBar.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid;
			// 
			// mailQueueItem
			// 
			this.mailQueueItem.Alignment = BarItemLinkAlignment.Right;
			this.mailQueueItem.Caption = A.h.dz(21992);
			this.mailQueueItem.Edit = this.mailQueueProgressBar;
			this.mailQueueItem.EditWidth = 132;
			this.mailQueueItem.Id = 14;
			this.mailQueueItem.Name = A.h.dz(22015);
			this.mailQueueItem.PaintStyle = BarItemPaintStyle.Caption;
			this.mailQueueItem.Visibility = BarItemVisibility.Never;
			// 
			// mailQueueProgressBar
			// 
			this.mailQueueProgressBar.Maximum = 10;
			this.mailQueueProgressBar.Name = A.h.dz(22044);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.barManager;
			this.barDockControlTop.Size = new System.Drawing.Size(925, 29);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 526);
			this.barDockControlBottom.Manager = this.barManager;
			this.barDockControlBottom.Size = new System.Drawing.Size(925, 25);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 29);
			this.barDockControlLeft.Manager = this.barManager;
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 497);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(925, 29);
			this.barDockControlRight.Manager = this.barManager;
			this.barDockControlRight.Size = new System.Drawing.Size(0, 497);
			// 
			// repositoryItemProgressBar
			// 
			this.repositoryItemProgressBar.Name = A.h.dz(22097);
			// 
			// radioGroupRepository
			// 
			this.radioGroupRepository.Name = A.h.dz(22150);
			// 
			// tabControl
			// 
			this.tabControl.Dock = DockStyle.Fill;
			this.tabControl.Location = new Point(0, 29);
			this.tabControl.Name = A.h.dz(22201);
			this.tabControl.SelectedTabPage = this.liveTabPage;
			this.tabControl.Size = new Size(925, 497);
			this.tabControl.TabIndex = 6;
			this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.liveTabPage,
            this.historyTabPage});
			this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.TabControl_SelectedPageChanged);
			// 
			// liveTabPage
			// 
			this.liveTabPage.Controls.Add(this.liveEventGrid);
			this.liveTabPage.Name = A.h.dz(22210);
			this.liveTabPage.Size = new Size(919, 469);
			this.liveTabPage.Text = A.h.dz(22231);
			// 
			// liveEventGrid
			// 
			this.liveEventGrid.Dock = DockStyle.Fill;
			this.liveEventGrid.Location = new Point(0, 0);
			this.liveEventGrid.Name = A.h.dz(22244);
			this.liveEventGrid.Size = new Size(919, 469);
			this.liveEventGrid.TabIndex = 0;
			// 
			// historyTabPage
			// 
			this.historyTabPage.Controls.Add(this.historyEventGrid);
			this.historyTabPage.Name = A.h.dz(22269);
			this.historyTabPage.Size = new Size(919, 469);
			this.historyTabPage.Text = A.h.dz(22292);
			// 
			// historyEventGrid
			// 
			this.historyEventGrid.Dock = DockStyle.Fill;
			this.historyEventGrid.Location = new Point(0, 0);
			this.historyEventGrid.Name = A.h.dz(22307);
			this.historyEventGrid.Size = new Size(919, 469);
			this.historyEventGrid.TabIndex = 0;
			// 
			// queueTimer
			// 
			this.queueTimer.Interval = 150;
			this.queueTimer.Tick += new EventHandler(this.QueueTimer_Tick);
			// 
			// notifyIcon
			// 
			this.notifyIcon.Icon = (System.Drawing.Icon)resources.GetObject(A.h.dz(22334));
			this.notifyIcon.Text = A.h.dz(22365);
			// 
			// alertControl
			// 
			this.alertControl.AutoHeight = true;
			// 
			// actionButton
			// 
			this.actionButton.Caption = A.h.dz(22386);
			this.actionButton.Id = 16;
			this.actionButton.Name = A.h.dz(22415);
			this.actionButton.Visibility = BarItemVisibility.Never;
			this.actionButton.ItemClick += new ItemClickEventHandler(this.ActionButton_ItemClick);
			// 
			// MonitorPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.Name = A.h.dz(22432);
			this.Size = new System.Drawing.Size(925, 551);
			this.Text = A.h.dz(2274);
			this.Load += new System.EventHandler(this.MonitorPanel_Load);
			((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fromDateRepository.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fromDateRepository)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toDateRepository.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toDateRepository)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.eventQueueProgressBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mailQueueProgressBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupRepository)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.liveTabPage.ResumeLayout(false);
			this.historyTabPage.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
#endif
	}
}
