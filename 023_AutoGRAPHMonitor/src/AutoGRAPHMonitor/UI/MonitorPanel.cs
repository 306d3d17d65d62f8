/*
 * Runs a monitoring controller from a panel and shows its events in two grids. The Start and Stop
 * buttons call Module.controller and switch a 150 ms timer; each tick copies the controller's
 * queue length and the module's notify-queue count into two status-bar progress bars. AddItem can
 * be called from any thread: it marshals onto the first open form and adds the item to the current
 * grid, then shows a popup colored by the rule's severity. The history grid reloads from the
 * controller whenever the history tab opens, the date range changes or a severity check changes.
 * Shell and Module must be set before Load, and popups stay uncolored until ApplySettings has run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.UI.IZennoDor;
using GarraTix.Extenders;

using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using Application = System.Windows.Forms.Application;

namespace AutoGRAPHMonitor.UI
{
    /// <summary>
    /// Panel che gestisce il catturatore di eventi
    /// </summary>
    public partial class MonitorPanel : ModuleControl
    {
        #region Resources

        /// <summary>
        /// Static, so every MonitorPanel instance shows its popups through this one control.
        /// </summary>
        private static readonly CustomAlertControl alertControl = new CustomAlertControl { AutoHeight = true };

        /// <summary>
        /// The {0} placeholder is filled with the current queue length on each timer tick.
        /// </summary>
        [Translatable]
        public string str_QueueEvents = "Eventi pendenti: {0}";
        [Translatable]
        public string str_QueueMails = "Notifiche in attesa: {0}";
        [Translatable]
        public string parmFinal = "Final";

        /// <summary>
        /// Indexed by rule severity in AddItem: severity 0 gives Image16, 1 gives Image17, 2 gives
        /// Image15, and any other value gives no status image.
        /// </summary>
        private readonly Image[] notificationImages = new Image[] {
            Properties.Resources.Image16,
            Properties.Resources.Image17,
            Properties.Resources.Image15
        };
        #endregion

        #region Properties
        /// <summary>
        /// Must be assigned before Load, which reads Shell.SchemeGuid and passes Shell to both
        /// grids.
        /// </summary>
        internal IZennoDor Shell;
        internal MonitorModule Module;
        /// <summary>
        /// Holds one (darker, base) color pair per configured behavior and is indexed by rule
        /// severity. It stays null until ApplySettings runs.
        /// </summary>
        private Tuple<Color, Color>[] behaviorColors;
		#endregion

		#region Constructors/Destructors

		/// <summary>
		/// Constructor
		/// </summary>
		public MonitorPanel()
        {
            InitializeComponent();
        }

        private void MonitorPanel_Load(object sender, EventArgs e)
        {
            // Shell and Module are not set in the designer, so the setup below would fail there.
            if (DesignMode)
                return;

            // Unsubscribing makes the setup run only once, even if Load is raised again.
            Load -= MonitorPanel_Load;

            // The default history range runs from today's midnight to tomorrow's midnight.
            dateFrom.EditValue = DateTime.Now.Date;
            gridCurrent.Shell = Shell;
            gridHistory.Shell = Shell;
            dateTo.EditValue = DateTime.Now.Date.AddDays(1);
            // The history grid's database name is the scheme GUID as a string.
            gridHistory.SetDatabaseName(Shell.SchemeGuid.ToString());

            // A missing controller is treated as stopped.
            bool isRunning = Module.controller == null ? false : Module.controller.State;

            UpdateButtonStates(isRunning);

            if (Module.controller != null && Module.controller.State)
                refreshTimer.Start();
        }
        #endregion

        #region Panel inteface
        /// <summary>
        /// With run true, Start is disabled, Stop is enabled and both queue bars are shown. With
        /// false, the reverse applies and the bars are hidden.
        /// </summary>
        internal void UpdateButtonStates(bool run)
        {
            btnStart.Enabled = !run;
            btnStop.Enabled = run;

            queueEventsItem.Visibility = queueMailsItem.Visibility = run ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// Logs a Stop entry before stopping the timer and controller. Button states are not
        /// changed here, so UpdateButtonStates must be called separately.
        /// </summary>
        private void btnStop_ItemClick(object sender, ItemClickEventArgs e)
        {
            gridCurrent.AddItem(EventType.Stop);

            refreshTimer.Stop();

            if (Module.controller != null)
                Module.controller.Stop();
        }

        /// <summary>
        /// The controller starts before the timer, so the first tick already reads a running queue.
        /// </summary>
        private void btnStart_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (Module.controller != null)
                Module.controller.Start();

            refreshTimer.Start();
            gridCurrent.AddItem(EventType.Start);
        }
        #endregion

        #region Configuration
        internal void ApplySettings(ModIndSettings config)
        {
            // The array length equals Behaviors.Length, so a severity at or above that count gets
            // no colors.
            behaviorColors = new Tuple<Color, Color>[config.Behaviors.Length];

            for (int i = 0; i < behaviorColors.Length; i++)
            {
                Color cb = Color.FromArgb(config.Behaviors[i].Background); // behavior background
                // Item1 is the darker(0.9) shade and Item2 is the base color, both with BGOpacity
                // as alpha. The popup uses them as BackColor and BackColor2.
                behaviorColors[i] = new Tuple<Color, Color>(Color.FromArgb(config.BGOpacity, cb.darker(0.9)), Color.FromArgb(config.BGOpacity, cb));
            }

            gridCurrent.RaiseConfigurationChanged(null, config);
            gridHistory.RaiseConfigurationChanged(null, config);
        }

        
        /// <summary>
        /// Unlike ApplySettings, this passes the behavior list to the current grid only and leaves
        /// behaviorColors unchanged.
        /// </summary>
        internal void RefreshEventGrids(string[] behaviors, ModIndSettings config)
        {
            this.gridCurrent.RaiseConfigurationChanged(behaviors, config);
            this.gridHistory.RaiseConfigurationChanged(null, config);
        }
        #endregion

        #region Storico
        private EventSeverity m_eventSeverity
        {
            get
            {
                // ORs the flags of the checked boxes. With Info and Alert checked the result is
                // Info|Alert; with none checked it is default(EventSeverity).
                return (chkInfo.Checked ? EventSeverity.Info : default(EventSeverity))
                    | (chkWarning.Checked ? EventSeverity.Warning : default(EventSeverity))
                    | (chkAlert.Checked ? EventSeverity.Alert : default(EventSeverity));
            }
        }

        private void tabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // The date and severity filters are enabled only while the history tab is selected.
            dateFrom.Enabled = dateTo.Enabled = lblSeverity.Enabled = chkAlert.Enabled = chkInfo.Enabled = chkWarning.Enabled =
                e.Page == tabHistory;

            // Both edit values must be DateTime; a cleared date skips the reload.
            if (e.Page == tabHistory && Module.controller != null && dateFrom.EditValue is DateTime from && dateTo.EditValue is DateTime to)
                gridHistory.ReloadJournal(from, to, m_eventSeverity, Module.controller);
        }

        /// <summary>
        /// Quando si cambia il periodo da visualizzare aggiorna la grid
        /// </summary>
        private void DateFilterValueChanged(object sender, EventArgs e)
        {
            if (Module.controller != null && dateFrom.EditValue is DateTime from && dateTo.EditValue is DateTime to)
                gridHistory.ReloadJournal(from, to, m_eventSeverity, Module.controller);
        }

        /// <summary>
        /// Aggiorna la coda dei task
        /// </summary>
        private void TimerEvent(object sender, EventArgs e)
        {
            if (Module.controller == null)
                return;

            int queueLength = Module.controller.QueueLength;
            
            // The maximum only grows, to the largest length seen. With a maximum of 30 and a queue
            // of 45, the bar's maximum becomes 45 and stays there.
            if (queueEventsItem.Edit is RepositoryItemProgressBar pb && queueLength > pb.Maximum)
                pb.Maximum = queueLength;

            queueEventsItem.EditValue = queueLength;
            queueEventsItem.Hint = string.Format(str_QueueEvents, queueLength);

            int length = Module.notifyQueue.Count;

            // Follows the same growth rule as the events bar, starting from the designer maximum
            // of 10.
            if (queueMailsItem.Edit is RepositoryItemProgressBar mailBar && length > mailBar.Maximum)
                mailBar.Maximum = length;

            queueMailsItem.EditValue = length;
            queueMailsItem.Hint = string.Format(str_QueueMails, length);
        }

		private void cb_CheckedChanged(object sender, ItemClickEventArgs e)
		{
            if (Module.controller != null && dateFrom.EditValue is DateTime from && dateTo.EditValue is DateTime to)
                gridHistory.ReloadJournal(from, to, m_eventSeverity, Module.controller);
        }
        #endregion

        #region [ Notify Methods ]       
        public void AddItem(JournalItem item, RuleContainer rule, PreparedMessage formattedMessage)
        {
            // The first open form is both the Invoke target and the owner of the alert.
            var form = Application.OpenForms[0];

            // Any exception from Invoke or the delegate is discarded, so the caller never sees a
            // failure.
            try
            {
                // Invoke blocks the calling thread until the delegate finishes on the UI thread.
                form.Invoke(new Action(delegate
                {
                    // The grid update is skipped before the handle exists, but the popup is still
                    // shown.
                    if (IsHandleCreated)
                        gridCurrent.AddItem(item, rule);

                    if (rule.Rule.Action.IsPopup)
                    {
                        // A negative or out-of-range severity, or colors not yet configured,
                        // yields null, and the popup then uses Color.Empty.
                        Tuple<Color, Color> c = behaviorColors != null && rule.Rule.Severity >= 0 && rule.Rule.Severity < behaviorColors.Length
                            ? behaviorColors[rule.Rule.Severity]
                            : null;

                        var info = new CustomAlertInfo(item.DeviceName, formattedMessage.Message)
                        {
                            Tag         = item,
                            StatusImage = rule.Rule.Severity >= 0 && rule.Rule.Severity < notificationImages.Length ? notificationImages[rule.Rule.Severity] : null,
                            BackColor   = c != null ? c.Item1 : Color.Empty,
                            BackColor2  = c != null ? c.Item2 : Color.Empty,
                            Image       = item.DeviceImageSmall
                        };

                        alertControl.Show(form, info);
                    }
                }));
            }
            catch
            {
            }
        }
        #endregion
        private void showTest_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        #region Designer
        /// <summary>
        /// The timer, notify icon, bar manager and alert control are registered in this container
        /// and released with it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.Bar toolBar;
        private DevExpress.XtraBars.Bar statusBar;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem btnStart;
        private DevExpress.XtraBars.BarButtonItem btnStop;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage tabCurrent;
        private DevExpress.XtraTab.XtraTabPage tabHistory;
        private DevExpress.XtraBars.BarEditItem dateFrom;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryDateFrom;
        private DevExpress.XtraBars.BarEditItem dateTo;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryDateTo;
        private UC_EventGrid gridCurrent;
        private UC_EventGrid gridHistory;
        private DevExpress.XtraBars.BarEditItem queueEventsItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar queueEventsProgress;
        /// <summary>
        /// Started and stopped by Load and the two buttons; each tick runs TimerEvent.
        /// </summary>
        private System.Windows.Forms.Timer refreshTimer;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup;
        private DevExpress.XtraBars.BarCheckItem chkInfo;
        private DevExpress.XtraBars.BarCheckItem chkWarning;
        private DevExpress.XtraBars.BarCheckItem chkAlert;
        private DevExpress.XtraBars.BarStaticItem lblSeverity;
        private DevExpress.XtraBars.BarEditItem queueMailsItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar queueMailsProgress;
        private System.Windows.Forms.NotifyIcon notifyIcon;
        private CustomAlertControl customAlertControl;
        private DevExpress.XtraBars.BarButtonItem btnShowTest;

        /// <summary>
        /// Disposing the container also stops and releases the refresh timer and the bar manager.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initial state set here: Stop and the date filters start disabled, all three severity
        /// checks start checked, both queue bars start hidden, and the timer interval is 150 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MonitorPanel));
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.toolBar = new DevExpress.XtraBars.Bar();
            this.btnStart = new DevExpress.XtraBars.BarButtonItem();
            this.btnStop = new DevExpress.XtraBars.BarButtonItem();
            this.dateFrom = new DevExpress.XtraBars.BarEditItem();
            this.repositoryDateFrom = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.dateTo = new DevExpress.XtraBars.BarEditItem();
            this.repositoryDateTo = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.lblSeverity = new DevExpress.XtraBars.BarStaticItem();
            this.chkInfo = new DevExpress.XtraBars.BarCheckItem();
            this.chkWarning = new DevExpress.XtraBars.BarCheckItem();
            this.chkAlert = new DevExpress.XtraBars.BarCheckItem();
            this.btnShowTest = new DevExpress.XtraBars.BarButtonItem();
            this.statusBar = new DevExpress.XtraBars.Bar();
            this.queueEventsItem = new DevExpress.XtraBars.BarEditItem();
            this.queueEventsProgress = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.queueMailsItem = new DevExpress.XtraBars.BarEditItem();
            this.queueMailsProgress = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemRadioGroup = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabCurrent = new DevExpress.XtraTab.XtraTabPage();
            this.gridCurrent = new UC_EventGrid();
            this.tabHistory = new DevExpress.XtraTab.XtraTabPage();
            this.gridHistory = new UC_EventGrid();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.customAlertControl = new CustomAlertControl(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryDateFrom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryDateFrom.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryDateTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryDateTo.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.queueEventsProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.queueMailsProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabCurrent.SuspendLayout();
            this.tabHistory.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.toolBar,
            this.statusBar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnStart,
            this.btnStop,
            this.dateFrom,
            this.dateTo,
            this.queueEventsItem,
            this.chkInfo,
            this.chkWarning,
            this.chkAlert,
            this.lblSeverity,
            this.queueMailsItem,
            this.btnShowTest});
            this.barManager.MaxItemId = 17;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemProgressBar,
            this.repositoryDateFrom,
            this.repositoryDateTo,
            this.queueEventsProgress,
            this.repositoryItemRadioGroup,
            this.queueMailsProgress});
            this.barManager.StatusBar = this.statusBar;
            // 
            // toolBar
            // 
            this.toolBar.BarName = "toolBar";
            this.toolBar.DockCol = 0;
            this.toolBar.DockRow = 0;
            this.toolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.toolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnStart),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnStop),
            new DevExpress.XtraBars.LinkPersistInfo(this.dateFrom, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.dateTo),
            new DevExpress.XtraBars.LinkPersistInfo(this.lblSeverity),
            new DevExpress.XtraBars.LinkPersistInfo(this.chkInfo),
            new DevExpress.XtraBars.LinkPersistInfo(this.chkWarning),
            new DevExpress.XtraBars.LinkPersistInfo(this.chkAlert),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnShowTest)});
            this.toolBar.OptionsBar.AllowQuickCustomization = false;
            this.toolBar.OptionsBar.DrawDragBorder = false;
            this.toolBar.OptionsBar.UseWholeRow = true;
            this.toolBar.Text = "toolBar";
            // 
            // btnStart
            // 
            this.btnStart.Caption = "";
            this.btnStart.Id = 1;
            this.btnStart.Name = "btnStart";
            this.btnStart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnStart_ItemClick);
            // 
            // btnStop
            // 
            this.btnStop.Caption = "";
            this.btnStop.Enabled = false;
            this.btnStop.Id = 2;
            this.btnStop.Name = "btnStop";
            this.btnStop.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnStop_ItemClick);
            // 
            // dateFrom
            // 
            this.dateFrom.Caption = "";
            this.dateFrom.Edit = this.repositoryDateFrom;
            this.dateFrom.EditValue = new System.DateTime(2015, 11, 4, 0, 26, 35, 102);
            this.dateFrom.EditWidth = 89;
            this.dateFrom.Enabled = false;
            this.dateFrom.Id = 3;
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.dateFrom.EditValueChanged += new System.EventHandler(this.DateFilterValueChanged);
            // 
            // repositoryDateFrom
            // 
            this.repositoryDateFrom.AutoHeight = false;
            this.repositoryDateFrom.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryDateFrom.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryDateFrom.Name = "repositoryDateFrom";
            // 
            // dateTo
            // 
            this.dateTo.Caption = "";
            this.dateTo.Edit = this.repositoryDateTo;
            this.dateTo.EditValue = new System.DateTime(2015, 11, 4, 0, 27, 3, 810);
            this.dateTo.EditWidth = 83;
            this.dateTo.Enabled = false;
            this.dateTo.Id = 4;
            this.dateTo.Name = "dateTo";
            this.dateTo.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.dateTo.EditValueChanged += new System.EventHandler(this.DateFilterValueChanged);
            // 
            // repositoryDateTo
            // 
            this.repositoryDateTo.AutoHeight = false;
            this.repositoryDateTo.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryDateTo.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryDateTo.Name = "repositoryDateTo";
            // 
            // lblSeverity
            // 
            this.lblSeverity.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblSeverity.Caption = "";
            this.lblSeverity.Enabled = false;
            this.lblSeverity.Id = 13;
            this.lblSeverity.Name = "lblSeverity";
            // 
            // chkInfo
            // 
            this.chkInfo.BindableChecked = true;
            this.chkInfo.Caption = "";
            this.chkInfo.Checked = true;
            this.chkInfo.Id = 8;
            this.chkInfo.Name = "chkInfo";
            this.chkInfo.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.cb_CheckedChanged);
            // 
            // chkWarning
            // 
            this.chkWarning.BindableChecked = true;
            this.chkWarning.Caption = "";
            this.chkWarning.Checked = true;
            this.chkWarning.Id = 9;
            this.chkWarning.Name = "chkWarning";
            this.chkWarning.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.cb_CheckedChanged);
            // 
            // chkAlert
            // 
            this.chkAlert.BindableChecked = true;
            this.chkAlert.Caption = "";
            this.chkAlert.Checked = true;
            this.chkAlert.Id = 10;
            this.chkAlert.Name = "chkAlert";
            this.chkAlert.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.cb_CheckedChanged);
            // 
            // btnShowTest
            // 
            this.btnShowTest.Caption = "";
            this.btnShowTest.Id = 16;
            this.btnShowTest.Name = "btnShowTest";
            this.btnShowTest.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnShowTest.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.showTest_ItemClick);
            // 
            // statusBar
            // 
            this.statusBar.BarName = "statusBar";
            this.statusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.statusBar.DockCol = 0;
            this.statusBar.DockRow = 0;
            this.statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.statusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.queueEventsItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.queueMailsItem)});
            this.statusBar.OptionsBar.AllowQuickCustomization = false;
            this.statusBar.OptionsBar.DrawDragBorder = false;
            this.statusBar.OptionsBar.UseWholeRow = true;
            this.statusBar.Text = "statusBar";
            // 
            // queueEventsItem
            // 
            this.queueEventsItem.Caption = "";
            this.queueEventsItem.Edit = this.queueEventsProgress;
            this.queueEventsItem.EditWidth = 250;
            this.queueEventsItem.Id = 6;
            this.queueEventsItem.Name = "queueEventsItem";
            this.queueEventsItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.queueEventsItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // queueEventsProgress
            // 
            this.queueEventsProgress.Maximum = 30;
            this.queueEventsProgress.Name = "queueEventsProgress";
            this.queueEventsProgress.ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
            // 
            // queueMailsItem
            // 
            this.queueMailsItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.queueMailsItem.Caption = "";
            this.queueMailsItem.Edit = this.queueMailsProgress;
            this.queueMailsItem.EditWidth = 132;
            this.queueMailsItem.Id = 14;
            this.queueMailsItem.Name = "queueMailsItem";
            this.queueMailsItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.queueMailsItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // queueMailsProgress
            // 
            this.queueMailsProgress.Maximum = 10;
            this.queueMailsProgress.Name = "queueMailsProgress";
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(925, 22);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 527);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(925, 24);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 22);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 505);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(925, 22);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 505);
            // 
            // repositoryItemProgressBar
            // 
            this.repositoryItemProgressBar.Name = "repositoryItemProgressBar";
            // 
            // repositoryItemRadioGroup
            // 
            this.repositoryItemRadioGroup.Name = "repositoryItemRadioGroup";
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 22);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.tabCurrent;
            this.tabControl.Size = new System.Drawing.Size(925, 505);
            this.tabControl.TabIndex = 6;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabCurrent,
            this.tabHistory});
            this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.tabControl_SelectedPageChanged);
            // 
            // tabCurrent
            // 
            this.tabCurrent.Controls.Add(this.gridCurrent);
            this.tabCurrent.Name = "tabCurrent";
            this.tabCurrent.Size = new System.Drawing.Size(923, 480);
            this.tabCurrent.Text = "";
            // 
            // gridCurrent
            // 
            this.gridCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCurrent.Location = new System.Drawing.Point(0, 0);
            this.gridCurrent.Margin = new System.Windows.Forms.Padding(41, 19, 41, 19);
            this.gridCurrent.Name = "gridCurrent";
            this.gridCurrent.Size = new System.Drawing.Size(923, 480);
            this.gridCurrent.TabIndex = 0;
            // 
            // tabHistory
            // 
            this.tabHistory.Controls.Add(this.gridHistory);
            this.tabHistory.Name = "tabHistory";
            this.tabHistory.Size = new System.Drawing.Size(923, 480);
            this.tabHistory.Text = "";
            // 
            // gridHistory
            // 
            this.gridHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridHistory.Location = new System.Drawing.Point(0, 0);
            this.gridHistory.Margin = new System.Windows.Forms.Padding(41, 19, 41, 19);
            this.gridHistory.Name = "gridHistory";
            this.gridHistory.Size = new System.Drawing.Size(923, 472);
            this.gridHistory.TabIndex = 0;
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 150;
            this.refreshTimer.Tick += new System.EventHandler(this.TimerEvent);
            // 
            // notifyIcon
            // 
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "";
            // 
            // customAlertControl
            // 
            this.customAlertControl.AutoHeight = true;
            // 
            // MonitorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "MonitorPanel";
            this.Size = new System.Drawing.Size(925, 551);
            this.Text = "";
            this.Load += new System.EventHandler(this.MonitorPanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryDateFrom.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryDateFrom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryDateTo.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryDateTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.queueEventsProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.queueMailsProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemRadioGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabCurrent.ResumeLayout(false);
            this.tabHistory.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
