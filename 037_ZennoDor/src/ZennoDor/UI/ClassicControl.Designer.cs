namespace ZennoDor.UI
{
    partial class ClassicControl
    {
        /// <summary>
        /// Освобождение ресурсов
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Инициализация компонентов
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClassicControl));
            this.classicLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.tabControlPanelTC = new DevExpress.XtraEditors.PanelControl();
            this.statisticControlPanel = new DevExpress.XtraEditors.PanelControl();
            this.logsControlPanel = new DevExpress.XtraEditors.PanelControl();
            this.stagesControlPanel = new DevExpress.XtraEditors.PanelControl();
            this.barDockControl53 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl48 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl51 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl46 = new DevExpress.XtraBars.BarDockControl();
            this.mapRightPanel = new DevExpress.XtraEditors.PanelControl();
            this.mapControl = new ZennoDor.UI.ClassicMapControl();
            this.mapTopPanel = new DevExpress.XtraEditors.PanelControl();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabControlLayoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.mapItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.mapHostItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.mapTopSplitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.mapRightSplitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.bottomPanelEntries = new DevExpress.XtraEditors.PanelControl();
            this.barDockControl24 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl22 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl23 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl21 = new DevExpress.XtraBars.BarDockControl();
            this.devicePropsPanel = new DevExpress.XtraEditors.PanelControl();
            this.devicePanel = new DevExpress.XtraEditors.PanelControl();
            this.reporterPanel = new DevExpress.XtraEditors.PanelControl();
            this.devicePropsDockLeft = new DevExpress.XtraBars.BarDockControl();
            this.devicePropsDockRight = new DevExpress.XtraBars.BarDockControl();
            this.devicePropsDockBottom = new DevExpress.XtraBars.BarDockControl();
            this.devicePropsDockTop = new DevExpress.XtraBars.BarDockControl();
            this.tripsListPanel = new DevExpress.XtraEditors.PanelControl();
            this.tripsListDockLeft = new DevExpress.XtraBars.BarDockControl();
            this.tripsListDockRight = new DevExpress.XtraBars.BarDockControl();
            this.tripsListDockBottom = new DevExpress.XtraBars.BarDockControl();
            this.tripsListDockTop = new DevExpress.XtraBars.BarDockControl();
            this.leftPanel = new DevExpress.XtraEditors.PanelControl();
            this.barDockControl9 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl7 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl8 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl6 = new DevExpress.XtraBars.BarDockControl();
            this.groupsListPanel = new DevExpress.XtraEditors.PanelControl();
            this.groupsListControlPanel = new DevExpress.XtraEditors.PanelControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.timeSpanSelectorPanel = new DevExpress.XtraEditors.PanelControl();
            this.classicLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.groupsListSplitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.timeSpanSelectorLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.groupsListControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.middleSplitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.leftPanelSplitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.leftPanelLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.tripsListLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.devicePropsSplitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.devicePropsLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.entriesSplitterItem = new DevExpress.XtraLayout.SplitterItem();
            this.entriesLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.centrLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.classicImages = new DevExpress.Utils.ImageCollection(this.components);
            this.startProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.tripsListLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.stopProgressBar = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.tripsSelectorLookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.classicBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.classicAppLabel = new DevExpress.XtraBars.BarStaticItem();
            this.classicOptionsButton = new DevExpress.XtraBars.BarButtonItem();
            this.tabControlBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.tabControlBar = new DevExpress.XtraBars.Bar();
            this.classicStagesCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.classicLogsCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.classicStatsCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.leftPanelBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.leftPanelBar = new DevExpress.XtraBars.Bar();
            this.leftPanelBarText = new DevExpress.XtraBars.BarStaticItem();
            this.groupsListOptionsButton = new DevExpress.XtraBars.BarButtonItem();
            this.tabControlMessagesGroup = new DevExpress.XtraEditors.GroupControl();
            this.tripsListBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.tripsListBar = new DevExpress.XtraBars.Bar();
            this.tripsListBarText = new DevExpress.XtraBars.BarStaticItem();
            this.optionsButton1 = new DevExpress.XtraBars.BarButtonItem();
            this.optionsButton2 = new DevExpress.XtraBars.BarButtonItem();
            this.optionsButton3 = new DevExpress.XtraBars.BarButtonItem();
            this.optionsButton4 = new DevExpress.XtraBars.BarButtonItem();
            this.showDevicePropsButton = new DevExpress.XtraBars.BarButtonItem();
            this.devicePropsBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.devicePropsBar = new DevExpress.XtraBars.Bar();
            this.deviceReporterCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.deviceCardCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.hideDevicePropsButton = new DevExpress.XtraBars.BarButtonItem();
            this.bottomPanelBarManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bottomPanelBar = new DevExpress.XtraBars.Bar();
            this.bottomPanelBarText = new DevExpress.XtraBars.BarStaticItem();
            ((System.ComponentModel.ISupportInitialize)(this.classicLayoutControl)).BeginInit();
            this.classicLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlPanelTC)).BeginInit();
            this.tabControlPanelTC.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statisticControlPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logsControlPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stagesControlPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapRightPanel)).BeginInit();
            this.mapRightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mapTopPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlLayoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapHostItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapTopSplitterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapRightSplitterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanelEntries)).BeginInit();
            this.bottomPanelEntries.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.devicePropsPanel)).BeginInit();
            this.devicePropsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.devicePanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reporterPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tripsListPanel)).BeginInit();
            this.tripsListPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leftPanel)).BeginInit();
            this.leftPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListPanel)).BeginInit();
            this.groupsListPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListControlPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanSelectorPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.classicLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListSplitterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanSelectorLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.middleSplitterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftPanelSplitterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftPanelLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tripsListLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicePropsSplitterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicePropsLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.entriesSplitterItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.entriesLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.centrLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.classicImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tripsListLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopProgressBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tripsSelectorLookUpEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.classicBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftPanelBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMessagesGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tripsListBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicePropsBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanelBarManager)).BeginInit();
            this.SuspendLayout();
            // 
            // classicLayoutControl
            // 
            this.classicLayoutControl.Controls.Add(this.layoutControl1);
            this.classicLayoutControl.Controls.Add(this.bottomPanelEntries);
            this.classicLayoutControl.Controls.Add(this.devicePropsPanel);
            this.classicLayoutControl.Controls.Add(this.tripsListPanel);
            this.classicLayoutControl.Controls.Add(this.leftPanel);
            this.classicLayoutControl.Controls.Add(this.groupsListPanel);
            this.classicLayoutControl.Controls.Add(this.timeSpanSelectorPanel);
            this.classicLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.classicLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.classicLayoutControl.Name = "classicLayoutControl";
            this.classicLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1571, 544, 250, 350);
            this.classicLayoutControl.Root = this.classicLayoutControlGroup;
            this.classicLayoutControl.Size = new System.Drawing.Size(1116, 622);
            this.classicLayoutControl.TabIndex = 0;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.tabControlPanelTC);
            this.layoutControl1.Controls.Add(this.mapRightPanel);
            this.layoutControl1.Controls.Add(this.mapTopPanel);
            this.layoutControl1.Location = new System.Drawing.Point(210, 128);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(962, 610, 250, 350);
            this.layoutControl1.Root = this.layoutControlGroup;
            this.layoutControl1.Size = new System.Drawing.Size(906, 404);
            this.layoutControl1.TabIndex = 0;
            // 
            // tabControlPanelTC
            // 
            this.tabControlPanelTC.Controls.Add(this.statisticControlPanel);
            this.tabControlPanelTC.Controls.Add(this.logsControlPanel);
            this.tabControlPanelTC.Controls.Add(this.stagesControlPanel);
            this.tabControlPanelTC.Controls.Add(this.barDockControl53);
            this.tabControlPanelTC.Controls.Add(this.barDockControl48);
            this.tabControlPanelTC.Controls.Add(this.barDockControl51);
            this.tabControlPanelTC.Controls.Add(this.barDockControl46);
            this.tabControlPanelTC.Location = new System.Drawing.Point(0, 203);
            this.tabControlPanelTC.MinimumSize = new System.Drawing.Size(200, 80);
            this.tabControlPanelTC.Name = "tabControlPanelTC";
            this.tabControlPanelTC.Size = new System.Drawing.Size(591, 201);
            this.tabControlPanelTC.TabIndex = 1;
            // 
            // statisticControlPanel
            // 
            this.statisticControlPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.statisticControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statisticControlPanel.Location = new System.Drawing.Point(2, 24);
            this.statisticControlPanel.Name = "statisticControlPanel";
            this.statisticControlPanel.Size = new System.Drawing.Size(587, 175);
            this.statisticControlPanel.TabIndex = 2;
            this.statisticControlPanel.Visible = false;
            // 
            // logsControlPanel
            // 
            this.logsControlPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.logsControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logsControlPanel.Location = new System.Drawing.Point(2, 24);
            this.logsControlPanel.Name = "logsControlPanel";
            this.logsControlPanel.Size = new System.Drawing.Size(587, 175);
            this.logsControlPanel.TabIndex = 1;
            this.logsControlPanel.Visible = false;
            // 
            // stagesControlPanel
            // 
            this.stagesControlPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.stagesControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.stagesControlPanel.Location = new System.Drawing.Point(2, 24);
            this.stagesControlPanel.Name = "stagesControlPanel";
            this.stagesControlPanel.Size = new System.Drawing.Size(587, 175);
            this.stagesControlPanel.TabIndex = 0;
            // 
            // barDockControl53
            // 
            this.barDockControl53.CausesValidation = false;
            this.barDockControl53.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl53.Location = new System.Drawing.Point(2, 24);
            this.barDockControl53.Manager = this.tabControlBarManager;
            this.barDockControl53.Size = new System.Drawing.Size(0, 175);
            // 
            // barDockControl48
            // 
            this.barDockControl48.CausesValidation = false;
            this.barDockControl48.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl48.Location = new System.Drawing.Point(589, 24);
            this.barDockControl48.Manager = this.tabControlBarManager;
            this.barDockControl48.Size = new System.Drawing.Size(0, 175);
            // 
            // barDockControl51
            // 
            this.barDockControl51.CausesValidation = false;
            this.barDockControl51.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl51.Location = new System.Drawing.Point(2, 199);
            this.barDockControl51.Manager = this.tabControlBarManager;
            this.barDockControl51.Size = new System.Drawing.Size(587, 0);
            // 
            // barDockControl46
            // 
            this.barDockControl46.CausesValidation = false;
            this.barDockControl46.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl46.Location = new System.Drawing.Point(2, 2);
            this.barDockControl46.Manager = this.tabControlBarManager;
            this.barDockControl46.Size = new System.Drawing.Size(587, 22);
            // 
            // mapRightPanel
            // 
            this.mapRightPanel.Controls.Add(this.mapControl);
            this.mapRightPanel.Location = new System.Drawing.Point(601, 203);
            this.mapRightPanel.MinimumSize = new System.Drawing.Size(200, 193);
            this.mapRightPanel.Name = "mapRightPanel";
            this.mapRightPanel.Size = new System.Drawing.Size(305, 201);
            this.mapRightPanel.TabIndex = 2;
            // 
            // mapControl
            // 
            this.mapControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mapControl.Location = new System.Drawing.Point(2, 2);
            this.mapControl.Margin = new System.Windows.Forms.Padding(48, 22, 48, 22);
            this.mapControl.Name = "mapControl";
            this.mapControl.Size = new System.Drawing.Size(301, 197);
            this.mapControl.TabIndex = 0;
            // 
            // mapTopPanel
            // 
            this.mapTopPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mapTopPanel.Location = new System.Drawing.Point(0, 0);
            this.mapTopPanel.MinimumSize = new System.Drawing.Size(200, 193);
            this.mapTopPanel.Name = "mapTopPanel";
            this.mapTopPanel.Size = new System.Drawing.Size(906, 193);
            this.mapTopPanel.TabIndex = 0;
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.CustomizationFormText = "Root";
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabControlLayoutControlItem1,
            this.mapItem,
            this.mapHostItem,
            this.mapTopSplitterItem,
            this.mapRightSplitterItem});
            this.layoutControlGroup.Name = "Root";
            this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup.Size = new System.Drawing.Size(906, 404);
            this.layoutControlGroup.TextVisible = false;
            // 
            // tabControlLayoutControlItem1
            // 
            this.tabControlLayoutControlItem1.Control = this.tabControlPanelTC;
            this.tabControlLayoutControlItem1.CustomizationFormText = "tabControlLayoutControlItem1";
            this.tabControlLayoutControlItem1.Location = new System.Drawing.Point(0, 203);
            this.tabControlLayoutControlItem1.Name = "tabControlLayoutControlItem1";
            this.tabControlLayoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.tabControlLayoutControlItem1.Size = new System.Drawing.Size(591, 201);
            this.tabControlLayoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.tabControlLayoutControlItem1.TextVisible = false;
            // 
            // mapItem
            // 
            this.mapItem.Control = this.mapTopPanel;
            this.mapItem.CustomizationFormText = "mapItem";
            this.mapItem.Location = new System.Drawing.Point(0, 0);
            this.mapItem.Name = "mapItem";
            this.mapItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mapItem.Size = new System.Drawing.Size(906, 193);
            this.mapItem.TextSize = new System.Drawing.Size(0, 0);
            this.mapItem.TextVisible = false;
            this.mapItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // mapHostItem
            // 
            this.mapHostItem.Control = this.mapRightPanel;
            this.mapHostItem.CustomizationFormText = "mapHostItem";
            this.mapHostItem.Location = new System.Drawing.Point(601, 203);
            this.mapHostItem.Name = "mapHostItem";
            this.mapHostItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mapHostItem.Size = new System.Drawing.Size(305, 201);
            this.mapHostItem.TextSize = new System.Drawing.Size(0, 0);
            this.mapHostItem.TextVisible = false;
            // 
            // mapTopSplitterItem
            // 
            this.mapTopSplitterItem.AllowHotTrack = true;
            this.mapTopSplitterItem.CustomizationFormText = "mapTopSplitterItem";
            this.mapTopSplitterItem.Location = new System.Drawing.Point(0, 193);
            this.mapTopSplitterItem.Name = "mapTopSplitterItem";
            this.mapTopSplitterItem.ResizeMode = DevExpress.XtraLayout.SplitterItemResizeMode.AllControls;
            this.mapTopSplitterItem.Size = new System.Drawing.Size(906, 10);
            this.mapTopSplitterItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // mapRightSplitterItem
            // 
            this.mapRightSplitterItem.AllowHotTrack = true;
            this.mapRightSplitterItem.CustomizationFormText = "mapRightSplitterItem";
            this.mapRightSplitterItem.Location = new System.Drawing.Point(591, 203);
            this.mapRightSplitterItem.Name = "mapRightSplitterItem";
            this.mapRightSplitterItem.ResizeMode = DevExpress.XtraLayout.SplitterItemResizeMode.AllControls;
            this.mapRightSplitterItem.Size = new System.Drawing.Size(10, 201);
            // 
            // bottomPanelEntries
            // 
            this.bottomPanelEntries.Controls.Add(this.barDockControl24);
            this.bottomPanelEntries.Controls.Add(this.barDockControl22);
            this.bottomPanelEntries.Controls.Add(this.barDockControl23);
            this.bottomPanelEntries.Controls.Add(this.barDockControl21);
            this.bottomPanelEntries.Location = new System.Drawing.Point(210, 542);
            this.bottomPanelEntries.MinimumSize = new System.Drawing.Size(200, 80);
            this.bottomPanelEntries.Name = "bottomPanelEntries";
            this.bottomPanelEntries.Size = new System.Drawing.Size(906, 80);
            this.bottomPanelEntries.TabIndex = 5;
            // 
            // barDockControl24
            // 
            this.barDockControl24.CausesValidation = false;
            this.barDockControl24.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl24.Location = new System.Drawing.Point(2, 24);
            this.barDockControl24.Manager = this.bottomPanelBarManager;
            this.barDockControl24.Size = new System.Drawing.Size(0, 54);
            // 
            // barDockControl22
            // 
            this.barDockControl22.CausesValidation = false;
            this.barDockControl22.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl22.Location = new System.Drawing.Point(904, 24);
            this.barDockControl22.Manager = this.bottomPanelBarManager;
            this.barDockControl22.Size = new System.Drawing.Size(0, 54);
            // 
            // barDockControl23
            // 
            this.barDockControl23.CausesValidation = false;
            this.barDockControl23.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl23.Location = new System.Drawing.Point(2, 78);
            this.barDockControl23.Manager = this.bottomPanelBarManager;
            this.barDockControl23.Size = new System.Drawing.Size(902, 0);
            // 
            // barDockControl21
            // 
            this.barDockControl21.CausesValidation = false;
            this.barDockControl21.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl21.Location = new System.Drawing.Point(2, 2);
            this.barDockControl21.Manager = this.bottomPanelBarManager;
            this.barDockControl21.Size = new System.Drawing.Size(902, 22);
            // 
            // devicePropsPanel
            // 
            this.devicePropsPanel.Controls.Add(this.devicePanel);
            this.devicePropsPanel.Controls.Add(this.reporterPanel);
            this.devicePropsPanel.Controls.Add(this.devicePropsDockLeft);
            this.devicePropsPanel.Controls.Add(this.devicePropsDockRight);
            this.devicePropsPanel.Controls.Add(this.devicePropsDockBottom);
            this.devicePropsPanel.Controls.Add(this.devicePropsDockTop);
            this.devicePropsPanel.Location = new System.Drawing.Point(916, 38);
            this.devicePropsPanel.MaximumSize = new System.Drawing.Size(1200, 0);
            this.devicePropsPanel.MinimumSize = new System.Drawing.Size(200, 80);
            this.devicePropsPanel.Name = "devicePropsPanel";
            this.devicePropsPanel.Size = new System.Drawing.Size(200, 80);
            this.devicePropsPanel.TabIndex = 4;
            // 
            // devicePanel
            // 
            this.devicePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.devicePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.devicePanel.Location = new System.Drawing.Point(2, 26);
            this.devicePanel.Name = "devicePanel";
            this.devicePanel.Size = new System.Drawing.Size(196, 52);
            this.devicePanel.TabIndex = 1;
            this.devicePanel.Visible = false;
            // 
            // reporterPanel
            // 
            this.reporterPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.reporterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reporterPanel.Location = new System.Drawing.Point(2, 26);
            this.reporterPanel.Name = "reporterPanel";
            this.reporterPanel.Size = new System.Drawing.Size(196, 52);
            this.reporterPanel.TabIndex = 0;
            // 
            // devicePropsDockLeft
            // 
            this.devicePropsDockLeft.CausesValidation = false;
            this.devicePropsDockLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.devicePropsDockLeft.Location = new System.Drawing.Point(2, 26);
            this.devicePropsDockLeft.Manager = this.devicePropsBarManager;
            this.devicePropsDockLeft.Size = new System.Drawing.Size(0, 52);
            // 
            // devicePropsDockRight
            // 
            this.devicePropsDockRight.CausesValidation = false;
            this.devicePropsDockRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.devicePropsDockRight.Location = new System.Drawing.Point(198, 26);
            this.devicePropsDockRight.Manager = this.devicePropsBarManager;
            this.devicePropsDockRight.Size = new System.Drawing.Size(0, 52);
            // 
            // devicePropsDockBottom
            // 
            this.devicePropsDockBottom.CausesValidation = false;
            this.devicePropsDockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.devicePropsDockBottom.Location = new System.Drawing.Point(2, 78);
            this.devicePropsDockBottom.Manager = this.devicePropsBarManager;
            this.devicePropsDockBottom.Size = new System.Drawing.Size(196, 0);
            // 
            // devicePropsDockTop
            // 
            this.devicePropsDockTop.CausesValidation = false;
            this.devicePropsDockTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.devicePropsDockTop.Location = new System.Drawing.Point(2, 2);
            this.devicePropsDockTop.Manager = this.devicePropsBarManager;
            this.devicePropsDockTop.Size = new System.Drawing.Size(196, 24);
            // 
            // tripsListPanel
            // 
            this.tripsListPanel.Controls.Add(this.tripsListDockLeft);
            this.tripsListPanel.Controls.Add(this.tripsListDockRight);
            this.tripsListPanel.Controls.Add(this.tripsListDockBottom);
            this.tripsListPanel.Controls.Add(this.tripsListDockTop);
            this.tripsListPanel.Location = new System.Drawing.Point(420, 38);
            this.tripsListPanel.MinimumSize = new System.Drawing.Size(200, 80);
            this.tripsListPanel.Name = "tripsListPanel";
            this.tripsListPanel.Size = new System.Drawing.Size(486, 80);
            this.tripsListPanel.TabIndex = 3;
            // 
            // tripsListDockLeft
            // 
            this.tripsListDockLeft.CausesValidation = false;
            this.tripsListDockLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.tripsListDockLeft.Location = new System.Drawing.Point(2, 26);
            this.tripsListDockLeft.Manager = this.tripsListBarManager;
            this.tripsListDockLeft.Size = new System.Drawing.Size(0, 52);
            // 
            // tripsListDockRight
            // 
            this.tripsListDockRight.CausesValidation = false;
            this.tripsListDockRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.tripsListDockRight.Location = new System.Drawing.Point(484, 26);
            this.tripsListDockRight.Manager = this.tripsListBarManager;
            this.tripsListDockRight.Size = new System.Drawing.Size(0, 52);
            // 
            // tripsListDockBottom
            // 
            this.tripsListDockBottom.CausesValidation = false;
            this.tripsListDockBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tripsListDockBottom.Location = new System.Drawing.Point(2, 78);
            this.tripsListDockBottom.Manager = this.tripsListBarManager;
            this.tripsListDockBottom.Size = new System.Drawing.Size(482, 0);
            // 
            // tripsListDockTop
            // 
            this.tripsListDockTop.CausesValidation = false;
            this.tripsListDockTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.tripsListDockTop.Location = new System.Drawing.Point(2, 2);
            this.tripsListDockTop.Manager = this.tripsListBarManager;
            this.tripsListDockTop.Size = new System.Drawing.Size(482, 24);
            // 
            // leftPanel
            // 
            this.leftPanel.Controls.Add(this.barDockControl9);
            this.leftPanel.Controls.Add(this.barDockControl7);
            this.leftPanel.Controls.Add(this.barDockControl8);
            this.leftPanel.Controls.Add(this.barDockControl6);
            this.leftPanel.Location = new System.Drawing.Point(0, 0);
            this.leftPanel.MaximumSize = new System.Drawing.Size(1200, 0);
            this.leftPanel.MinimumSize = new System.Drawing.Size(200, 80);
            this.leftPanel.Name = "leftPanel";
            this.leftPanel.Size = new System.Drawing.Size(200, 622);
            this.leftPanel.TabIndex = 0;
            // 
            // barDockControl9
            // 
            this.barDockControl9.CausesValidation = false;
            this.barDockControl9.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl9.Location = new System.Drawing.Point(2, 26);
            this.barDockControl9.Manager = this.leftPanelBarManager;
            this.barDockControl9.Size = new System.Drawing.Size(0, 594);
            // 
            // barDockControl7
            // 
            this.barDockControl7.CausesValidation = false;
            this.barDockControl7.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl7.Location = new System.Drawing.Point(198, 26);
            this.barDockControl7.Manager = this.leftPanelBarManager;
            this.barDockControl7.Size = new System.Drawing.Size(0, 594);
            // 
            // barDockControl8
            // 
            this.barDockControl8.CausesValidation = false;
            this.barDockControl8.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl8.Location = new System.Drawing.Point(2, 620);
            this.barDockControl8.Manager = this.leftPanelBarManager;
            this.barDockControl8.Size = new System.Drawing.Size(196, 0);
            // 
            // barDockControl6
            // 
            this.barDockControl6.CausesValidation = false;
            this.barDockControl6.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl6.Location = new System.Drawing.Point(2, 2);
            this.barDockControl6.Manager = this.leftPanelBarManager;
            this.barDockControl6.Size = new System.Drawing.Size(196, 24);
            // 
            // groupsListPanel
            // 
            this.groupsListPanel.Controls.Add(this.groupsListControlPanel);
            this.groupsListPanel.Controls.Add(this.barDockControl4);
            this.groupsListPanel.Controls.Add(this.barDockControl2);
            this.groupsListPanel.Controls.Add(this.barDockControl3);
            this.groupsListPanel.Controls.Add(this.barDockControl1);
            this.groupsListPanel.Location = new System.Drawing.Point(210, 0);
            this.groupsListPanel.MaximumSize = new System.Drawing.Size(1200, 0);
            this.groupsListPanel.MinimumSize = new System.Drawing.Size(200, 80);
            this.groupsListPanel.Name = "groupsListPanel";
            this.groupsListPanel.Size = new System.Drawing.Size(200, 118);
            this.groupsListPanel.TabIndex = 1;
            // 
            // groupsListControlPanel
            // 
            this.groupsListControlPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupsListControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupsListControlPanel.Location = new System.Drawing.Point(2, 26);
            this.groupsListControlPanel.Name = "groupsListControlPanel";
            this.groupsListControlPanel.Size = new System.Drawing.Size(196, 90);
            this.groupsListControlPanel.TabIndex = 4;
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl4.Location = new System.Drawing.Point(2, 26);
            this.barDockControl4.Manager = this.classicBarManager;
            this.barDockControl4.Size = new System.Drawing.Size(0, 90);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl2.Location = new System.Drawing.Point(198, 26);
            this.barDockControl2.Manager = this.classicBarManager;
            this.barDockControl2.Size = new System.Drawing.Size(0, 90);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl3.Location = new System.Drawing.Point(2, 116);
            this.barDockControl3.Manager = this.classicBarManager;
            this.barDockControl3.Size = new System.Drawing.Size(196, 0);
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(2, 2);
            this.barDockControl1.Manager = this.classicBarManager;
            this.barDockControl1.Size = new System.Drawing.Size(196, 24);
            // 
            // timeSpanSelectorPanel
            // 
            this.timeSpanSelectorPanel.Location = new System.Drawing.Point(420, 0);
            this.timeSpanSelectorPanel.MaximumSize = new System.Drawing.Size(0, 36);
            this.timeSpanSelectorPanel.MinimumSize = new System.Drawing.Size(0, 36);
            this.timeSpanSelectorPanel.Name = "timeSpanSelectorPanel";
            this.timeSpanSelectorPanel.Size = new System.Drawing.Size(696, 36);
            this.timeSpanSelectorPanel.TabIndex = 2;
            // 
            // classicLayoutControlGroup
            // 
            this.classicLayoutControlGroup.CustomizationFormText = "Root";
            this.classicLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.classicLayoutControlGroup.GroupBordersVisible = false;
            this.classicLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.groupsListSplitterItem,
            this.timeSpanSelectorLayoutControlItem,
            this.groupsListControlItem,
            this.middleSplitterItem,
            this.leftPanelSplitterItem,
            this.leftPanelLayoutControlItem,
            this.tripsListLayoutControlItem,
            this.devicePropsSplitterItem,
            this.devicePropsLayoutControlItem,
            this.entriesSplitterItem,
            this.entriesLayoutControlItem,
            this.centrLayoutControlItem});
            this.classicLayoutControlGroup.Name = "Root";
            this.classicLayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.classicLayoutControlGroup.Size = new System.Drawing.Size(1116, 622);
            this.classicLayoutControlGroup.TextVisible = false;
            // 
            // groupsListSplitterItem
            // 
            this.groupsListSplitterItem.AllowHotTrack = true;
            this.groupsListSplitterItem.CustomizationFormText = "groupsListSplitterItem";
            this.groupsListSplitterItem.Location = new System.Drawing.Point(410, 0);
            this.groupsListSplitterItem.Name = "groupsListSplitterItem";
            this.groupsListSplitterItem.ResizeMode = DevExpress.XtraLayout.SplitterItemResizeMode.AllControls;
            this.groupsListSplitterItem.Size = new System.Drawing.Size(10, 118);
            // 
            // timeSpanSelectorLayoutControlItem
            // 
            this.timeSpanSelectorLayoutControlItem.Control = this.timeSpanSelectorPanel;
            this.timeSpanSelectorLayoutControlItem.CustomizationFormText = "timeSpanSelectorLayoutControlItem";
            this.timeSpanSelectorLayoutControlItem.Location = new System.Drawing.Point(420, 0);
            this.timeSpanSelectorLayoutControlItem.Name = "timeSpanSelectorLayoutControlItem";
            this.timeSpanSelectorLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 2);
            this.timeSpanSelectorLayoutControlItem.Size = new System.Drawing.Size(696, 38);
            this.timeSpanSelectorLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.timeSpanSelectorLayoutControlItem.TextVisible = false;
            // 
            // groupsListControlItem
            // 
            this.groupsListControlItem.Control = this.groupsListPanel;
            this.groupsListControlItem.CustomizationFormText = "groupsListControlItem";
            this.groupsListControlItem.Location = new System.Drawing.Point(210, 0);
            this.groupsListControlItem.Name = "groupsListControlItem";
            this.groupsListControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.groupsListControlItem.Size = new System.Drawing.Size(200, 118);
            this.groupsListControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.groupsListControlItem.TextVisible = false;
            // 
            // middleSplitterItem
            // 
            this.middleSplitterItem.AllowHotTrack = true;
            this.middleSplitterItem.CustomizationFormText = "middleSplitterItem";
            this.middleSplitterItem.Location = new System.Drawing.Point(210, 118);
            this.middleSplitterItem.Name = "middleSplitterItem";
            this.middleSplitterItem.ResizeMode = DevExpress.XtraLayout.SplitterItemResizeMode.AllControls;
            this.middleSplitterItem.Size = new System.Drawing.Size(906, 10);
            // 
            // leftPanelSplitterItem
            // 
            this.leftPanelSplitterItem.AllowHotTrack = true;
            this.leftPanelSplitterItem.CustomizationFormText = "leftPanelSplitterItem";
            this.leftPanelSplitterItem.Location = new System.Drawing.Point(200, 0);
            this.leftPanelSplitterItem.Name = "leftPanelSplitterItem";
            this.leftPanelSplitterItem.Size = new System.Drawing.Size(10, 622);
            this.leftPanelSplitterItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // leftPanelLayoutControlItem
            // 
            this.leftPanelLayoutControlItem.Control = this.leftPanel;
            this.leftPanelLayoutControlItem.CustomizationFormText = "leftPanelLayoutControlItem";
            this.leftPanelLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.leftPanelLayoutControlItem.Name = "leftPanelLayoutControlItem";
            this.leftPanelLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.leftPanelLayoutControlItem.Size = new System.Drawing.Size(200, 622);
            this.leftPanelLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.leftPanelLayoutControlItem.TextVisible = false;
            this.leftPanelLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // tripsListLayoutControlItem
            // 
            this.tripsListLayoutControlItem.Control = this.tripsListPanel;
            this.tripsListLayoutControlItem.CustomizationFormText = "tripsListLayoutControlItem";
            this.tripsListLayoutControlItem.Location = new System.Drawing.Point(420, 38);
            this.tripsListLayoutControlItem.Name = "tripsListLayoutControlItem";
            this.tripsListLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.tripsListLayoutControlItem.Size = new System.Drawing.Size(486, 80);
            this.tripsListLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.tripsListLayoutControlItem.TextVisible = false;
            // 
            // devicePropsSplitterItem
            // 
            this.devicePropsSplitterItem.AllowHotTrack = true;
            this.devicePropsSplitterItem.CustomizationFormText = "devicePropsSplitterItem";
            this.devicePropsSplitterItem.Location = new System.Drawing.Point(906, 38);
            this.devicePropsSplitterItem.Name = "devicePropsSplitterItem";
            this.devicePropsSplitterItem.ResizeMode = DevExpress.XtraLayout.SplitterItemResizeMode.AllControls;
            this.devicePropsSplitterItem.Size = new System.Drawing.Size(10, 80);
            this.devicePropsSplitterItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // devicePropsLayoutControlItem
            // 
            this.devicePropsLayoutControlItem.Control = this.devicePropsPanel;
            this.devicePropsLayoutControlItem.CustomizationFormText = "devicePropsLayoutControlItem";
            this.devicePropsLayoutControlItem.Location = new System.Drawing.Point(916, 38);
            this.devicePropsLayoutControlItem.Name = "devicePropsLayoutControlItem";
            this.devicePropsLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.devicePropsLayoutControlItem.Size = new System.Drawing.Size(200, 80);
            this.devicePropsLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.devicePropsLayoutControlItem.TextVisible = false;
            this.devicePropsLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // entriesSplitterItem
            // 
            this.entriesSplitterItem.AllowHotTrack = true;
            this.entriesSplitterItem.CustomizationFormText = "entriesSplitterItem";
            this.entriesSplitterItem.Location = new System.Drawing.Point(210, 532);
            this.entriesSplitterItem.Name = "entriesSplitterItem";
            this.entriesSplitterItem.ResizeMode = DevExpress.XtraLayout.SplitterItemResizeMode.AllControls;
            this.entriesSplitterItem.Size = new System.Drawing.Size(906, 10);
            this.entriesSplitterItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // entriesLayoutControlItem
            // 
            this.entriesLayoutControlItem.Control = this.bottomPanelEntries;
            this.entriesLayoutControlItem.CustomizationFormText = "entriesLayoutControlItem";
            this.entriesLayoutControlItem.Location = new System.Drawing.Point(210, 542);
            this.entriesLayoutControlItem.Name = "entriesLayoutControlItem";
            this.entriesLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.entriesLayoutControlItem.Size = new System.Drawing.Size(906, 80);
            this.entriesLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.entriesLayoutControlItem.TextVisible = false;
            this.entriesLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // centrLayoutControlItem
            // 
            this.centrLayoutControlItem.Control = this.layoutControl1;
            this.centrLayoutControlItem.CustomizationFormText = "centrLayoutControlItem";
            this.centrLayoutControlItem.Location = new System.Drawing.Point(210, 128);
            this.centrLayoutControlItem.Name = "centrLayoutControlItem";
            this.centrLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.centrLayoutControlItem.Size = new System.Drawing.Size(906, 404);
            this.centrLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.centrLayoutControlItem.TextVisible = false;
            // 
            // classicImages
            // 
            this.classicImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("classicImages.ImageStream")));
            this.classicImages.TransparentColor = System.Drawing.Color.Black;
            // 
            // startProgressBar
            // 
            this.startProgressBar.Name = "startProgressBar";
            // 
            // tripsListLookUpEdit
            // 
            this.tripsListLookUpEdit.AutoHeight = false;
            this.tripsListLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tripsListLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.tripsListLookUpEdit.DisplayMember = "Name";
            this.tripsListLookUpEdit.Name = "tripsListLookUpEdit";
            this.tripsListLookUpEdit.NullText = "";
            this.tripsListLookUpEdit.ValueMember = "ID";
            // 
            // stopProgressBar
            // 
            this.stopProgressBar.Name = "stopProgressBar";
            // 
            // tripsSelectorLookUpEdit
            // 
            this.tripsSelectorLookUpEdit.AutoHeight = false;
            this.tripsSelectorLookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.tripsSelectorLookUpEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
            this.tripsSelectorLookUpEdit.DisplayMember = "Name";
            this.tripsSelectorLookUpEdit.Name = "tripsSelectorLookUpEdit";
            this.tripsSelectorLookUpEdit.NullText = "";
            this.tripsSelectorLookUpEdit.ValueMember = "ID";
            // 
            // classicBarManager
            // 
            this.classicBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.classicBarManager.DockControls.Add(this.barDockControl1);
            this.classicBarManager.DockControls.Add(this.barDockControl3);
            this.classicBarManager.DockControls.Add(this.barDockControl4);
            this.classicBarManager.DockControls.Add(this.barDockControl2);
            this.classicBarManager.Form = this.groupsListPanel;
            this.classicBarManager.Images = this.classicImages;
            this.classicBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.classicAppLabel,
            this.classicOptionsButton});
            this.classicBarManager.LargeImages = this.classicImages;
            this.classicBarManager.MaxItemId = 3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Tools";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.classicAppLabel),
            new DevExpress.XtraBars.LinkPersistInfo(this.classicOptionsButton)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DisableCustomization = true;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Tools";
            // 
            // classicAppLabel
            // 
            this.classicAppLabel.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.classicAppLabel.Caption = ResourceStrings.Decrypt("", 59299);
            this.classicAppLabel.Id = 1;
            this.classicAppLabel.Name = "classicAppLabel";
            // 
            // classicOptionsButton
            // 
            this.classicOptionsButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.classicOptionsButton.Hint = ResourceStrings.Decrypt("", 57834);
            this.classicOptionsButton.Id = 2;
            this.classicOptionsButton.ImageOptions.ImageIndex = 20;
            this.classicOptionsButton.Name = "classicOptionsButton";
            this.classicOptionsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.GroupsListCollapseOnItemClick);
            // 
            // tabControlBarManager
            // 
            this.tabControlBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.tabControlBar});
            this.tabControlBarManager.DockControls.Add(this.barDockControl46);
            this.tabControlBarManager.DockControls.Add(this.barDockControl51);
            this.tabControlBarManager.DockControls.Add(this.barDockControl53);
            this.tabControlBarManager.DockControls.Add(this.barDockControl48);
            this.tabControlBarManager.Form = this.tabControlPanelTC;
            this.tabControlBarManager.Images = this.classicImages;
            this.tabControlBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.classicStagesCheckItem,
            this.classicLogsCheckItem,
            this.classicStatsCheckItem});
            this.tabControlBarManager.LargeImages = this.classicImages;
            this.tabControlBarManager.MaxItemId = 3;
            // 
            // tabControlBar
            // 
            this.tabControlBar.BarName = "Tools";
            this.tabControlBar.DockCol = 0;
            this.tabControlBar.DockRow = 0;
            this.tabControlBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.tabControlBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.classicStagesCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.classicLogsCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.classicStatsCheckItem)});
            this.tabControlBar.OptionsBar.AllowQuickCustomization = false;
            this.tabControlBar.OptionsBar.DisableCustomization = true;
            this.tabControlBar.OptionsBar.DrawDragBorder = false;
            this.tabControlBar.OptionsBar.UseWholeRow = true;
            this.tabControlBar.Text = "Tools";
            // 
            // classicStagesCheckItem
            // 
            this.classicStagesCheckItem.BindableChecked = true;
            this.classicStagesCheckItem.Caption = "Стадия";
            this.classicStagesCheckItem.Checked = true;
            this.classicStagesCheckItem.GroupIndex = 1;
            this.classicStagesCheckItem.Id = 1;
            this.classicStagesCheckItem.Name = "classicStagesCheckItem";
            this.classicStagesCheckItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.classicStagesCheckItem.Tag = "Стадия";
            this.classicStagesCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnChangeSelectedTab);
            // 
            // classicLogsCheckItem
            // 
            this.classicLogsCheckItem.Caption = "Логи судна";
            this.classicLogsCheckItem.GroupIndex = 1;
            this.classicLogsCheckItem.Id = 0;
            this.classicLogsCheckItem.Name = "classicLogsCheckItem";
            this.classicLogsCheckItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.classicLogsCheckItem.Tag = "Логи судна";
            this.classicLogsCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnChangeSelectedTab);
            // 
            // classicStatsCheckItem
            // 
            this.classicStatsCheckItem.Caption = "Статистика";
            this.classicStatsCheckItem.GroupIndex = 1;
            this.classicStatsCheckItem.Id = 2;
            this.classicStatsCheckItem.Name = "classicStatsCheckItem";
            this.classicStatsCheckItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            this.classicStatsCheckItem.Tag = "Статистика";
            this.classicStatsCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnChangeSelectedTab);
            // 
            // leftPanelBarManager
            // 
            this.leftPanelBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.leftPanelBar});
            this.leftPanelBarManager.DockControls.Add(this.barDockControl6);
            this.leftPanelBarManager.DockControls.Add(this.barDockControl8);
            this.leftPanelBarManager.DockControls.Add(this.barDockControl9);
            this.leftPanelBarManager.DockControls.Add(this.barDockControl7);
            this.leftPanelBarManager.Form = this.leftPanel;
            this.leftPanelBarManager.Images = this.classicImages;
            this.leftPanelBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.leftPanelBarText,
            this.groupsListOptionsButton});
            this.leftPanelBarManager.LargeImages = this.classicImages;
            this.leftPanelBarManager.MaxItemId = 2;
            // 
            // leftPanelBar
            // 
            this.leftPanelBar.BarName = "Tools";
            this.leftPanelBar.DockCol = 0;
            this.leftPanelBar.DockRow = 0;
            this.leftPanelBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.leftPanelBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.leftPanelBarText),
            new DevExpress.XtraBars.LinkPersistInfo(this.groupsListOptionsButton)});
            this.leftPanelBar.OptionsBar.AllowQuickCustomization = false;
            this.leftPanelBar.OptionsBar.DisableCustomization = true;
            this.leftPanelBar.OptionsBar.DrawDragBorder = false;
            this.leftPanelBar.OptionsBar.UseWholeRow = true;
            this.leftPanelBar.Text = "Tools";
            // 
            // leftPanelBarText
            // 
            this.leftPanelBarText.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.leftPanelBarText.Caption = ResourceStrings.Decrypt("", 59299);
            this.leftPanelBarText.Id = 0;
            this.leftPanelBarText.Name = "leftPanelBarText";
            // 
            // groupsListOptionsButton
            // 
            this.groupsListOptionsButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.groupsListOptionsButton.Hint = "Развернуть панели управления";
            this.groupsListOptionsButton.Id = 1;
            this.groupsListOptionsButton.ImageOptions.ImageIndex = 19;
            this.groupsListOptionsButton.Name = "groupsListOptionsButton";
            this.groupsListOptionsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.GroupsListExpandOnItemClick);
            // 
            // tabControlMessagesGroup
            // 
            this.tabControlMessagesGroup.Location = new System.Drawing.Point(236, 339);
            this.tabControlMessagesGroup.MinimumSize = new System.Drawing.Size(100, 40);
            this.tabControlMessagesGroup.Name = "tabControlMessagesGroup";
            this.tabControlMessagesGroup.Size = new System.Drawing.Size(720, 471);
            this.tabControlMessagesGroup.TabIndex = 6;
            this.tabControlMessagesGroup.Text = "Сообщения";
            // 
            // tripsListBarManager
            // 
            this.tripsListBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.tripsListBar});
            this.tripsListBarManager.DockControls.Add(this.tripsListDockTop);
            this.tripsListBarManager.DockControls.Add(this.tripsListDockBottom);
            this.tripsListBarManager.DockControls.Add(this.tripsListDockLeft);
            this.tripsListBarManager.DockControls.Add(this.tripsListDockRight);
            this.tripsListBarManager.Form = this.tripsListPanel;
            this.tripsListBarManager.Images = this.classicImages;
            this.tripsListBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.tripsListBarText,
            this.optionsButton1,
            this.optionsButton2,
            this.optionsButton3,
            this.optionsButton4,
            this.showDevicePropsButton});
            this.tripsListBarManager.LargeImages = this.classicImages;
            this.tripsListBarManager.MaxItemId = 10;
            // 
            // tripsListBar
            // 
            this.tripsListBar.BarName = "Tools";
            this.tripsListBar.DockCol = 0;
            this.tripsListBar.DockRow = 0;
            this.tripsListBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.tripsListBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.tripsListBarText),
            new DevExpress.XtraBars.LinkPersistInfo(this.optionsButton1),
            new DevExpress.XtraBars.LinkPersistInfo(this.optionsButton2),
            new DevExpress.XtraBars.LinkPersistInfo(this.optionsButton3),
            new DevExpress.XtraBars.LinkPersistInfo(this.optionsButton4),
            new DevExpress.XtraBars.LinkPersistInfo(this.showDevicePropsButton)});
            this.tripsListBar.OptionsBar.AllowQuickCustomization = false;
            this.tripsListBar.OptionsBar.DisableCustomization = true;
            this.tripsListBar.OptionsBar.DrawDragBorder = false;
            this.tripsListBar.OptionsBar.UseWholeRow = true;
            this.tripsListBar.Text = "Tools";
            // 
            // tripsListBarText
            // 
            this.tripsListBarText.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tripsListBarText.Caption = ResourceStrings.Decrypt("", 62942);
            this.tripsListBarText.Id = 0;
            this.tripsListBarText.Name = "tripsListBarText";
            // 
            // optionsButton1
            // 
            this.optionsButton1.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.optionsButton1.Caption = ResourceStrings.Decrypt("", 63444);
            this.optionsButton1.Id = 1;
            this.optionsButton1.Name = "optionsButton1";
            this.optionsButton1.Tag = ResourceStrings.Decrypt("", 61335);
            this.optionsButton1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OptionsButtonOnItemClick);
            // 
            // optionsButton2
            // 
            this.optionsButton2.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.optionsButton2.Caption = ResourceStrings.Decrypt("", 60650);
            this.optionsButton2.Id = 2;
            this.optionsButton2.Name = "optionsButton2";
            this.optionsButton2.Tag = ResourceStrings.Decrypt("", 57355);
            this.optionsButton2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OptionsButtonOnItemClick);
            // 
            // optionsButton3
            // 
            this.optionsButton3.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.optionsButton3.Caption = ResourceStrings.Decrypt("", 62684);
            this.optionsButton3.Id = 7;
            this.optionsButton3.Name = "optionsButton3";
            this.optionsButton3.Tag = ResourceStrings.Decrypt("", 62571);
            this.optionsButton3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OptionsButtonOnItemClick);
            // 
            // optionsButton4
            // 
            this.optionsButton4.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.optionsButton4.Caption = ResourceStrings.Decrypt("", 61985);
            this.optionsButton4.Id = 8;
            this.optionsButton4.Name = "optionsButton4";
            this.optionsButton4.Tag = ResourceStrings.Decrypt("", 63611);
            this.optionsButton4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OptionsButtonOnItemClick);
            // 
            // showDevicePropsButton
            // 
            this.showDevicePropsButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.showDevicePropsButton.Hint = ResourceStrings.Decrypt("", 57810);
            this.showDevicePropsButton.Id = 9;
            this.showDevicePropsButton.ImageOptions.ImageIndex = 6;
            this.showDevicePropsButton.Name = "showDevicePropsButton";
            this.showDevicePropsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowDevicePropsOnItemClick);
            // 
            // devicePropsBarManager
            // 
            this.devicePropsBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.devicePropsBar});
            this.devicePropsBarManager.DockControls.Add(this.devicePropsDockTop);
            this.devicePropsBarManager.DockControls.Add(this.devicePropsDockBottom);
            this.devicePropsBarManager.DockControls.Add(this.devicePropsDockLeft);
            this.devicePropsBarManager.DockControls.Add(this.devicePropsDockRight);
            this.devicePropsBarManager.Form = this.devicePropsPanel;
            this.devicePropsBarManager.Images = this.classicImages;
            this.devicePropsBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.deviceReporterCheckItem,
            this.deviceCardCheckItem,
            this.hideDevicePropsButton});
            this.devicePropsBarManager.LargeImages = this.classicImages;
            this.devicePropsBarManager.MaxItemId = 3;
            // 
            // devicePropsBar
            // 
            this.devicePropsBar.BarName = "Tools";
            this.devicePropsBar.DockCol = 0;
            this.devicePropsBar.DockRow = 0;
            this.devicePropsBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.devicePropsBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.deviceReporterCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.deviceCardCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.hideDevicePropsButton)});
            this.devicePropsBar.OptionsBar.AllowQuickCustomization = false;
            this.devicePropsBar.OptionsBar.DisableCustomization = true;
            this.devicePropsBar.OptionsBar.DrawDragBorder = false;
            this.devicePropsBar.OptionsBar.UseWholeRow = true;
            this.devicePropsBar.Text = "Tools";
            // 
            // deviceReporterCheckItem
            // 
            this.deviceReporterCheckItem.BindableChecked = true;
            this.deviceReporterCheckItem.Caption = ResourceStrings.Decrypt("", 59718);
            this.deviceReporterCheckItem.Checked = true;
            this.deviceReporterCheckItem.GroupIndex = 1;
            this.deviceReporterCheckItem.Id = 0;
            this.deviceReporterCheckItem.Name = "deviceReporterCheckItem";
            this.deviceReporterCheckItem.Tag = ResourceStrings.Decrypt("", 59718);
            this.deviceReporterCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnChangeSelectedDevicePage);
            // 
            // deviceCardCheckItem
            // 
            this.deviceCardCheckItem.Caption = ResourceStrings.Decrypt("", 60051);
            this.deviceCardCheckItem.GroupIndex = 1;
            this.deviceCardCheckItem.Id = 1;
            this.deviceCardCheckItem.Name = "deviceCardCheckItem";
            this.deviceCardCheckItem.Tag = ResourceStrings.Decrypt("", 60051);
            this.deviceCardCheckItem.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.OnChangeSelectedDevicePage);
            // 
            // hideDevicePropsButton
            // 
            this.hideDevicePropsButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.hideDevicePropsButton.Hint = ResourceStrings.Decrypt("", 61465);
            this.hideDevicePropsButton.Id = 2;
            this.hideDevicePropsButton.ImageOptions.ImageIndex = 7;
            this.hideDevicePropsButton.Name = "hideDevicePropsButton";
            this.hideDevicePropsButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.HideDevicePropsOnItemClick);
            // 
            // bottomPanelBarManager
            // 
            this.bottomPanelBarManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bottomPanelBar});
            this.bottomPanelBarManager.DockControls.Add(this.barDockControl21);
            this.bottomPanelBarManager.DockControls.Add(this.barDockControl23);
            this.bottomPanelBarManager.DockControls.Add(this.barDockControl24);
            this.bottomPanelBarManager.DockControls.Add(this.barDockControl22);
            this.bottomPanelBarManager.Form = this.bottomPanelEntries;
            this.bottomPanelBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bottomPanelBarText});
            this.bottomPanelBarManager.MaxItemId = 1;
            // 
            // bottomPanelBar
            // 
            this.bottomPanelBar.BarName = "Tools";
            this.bottomPanelBar.DockCol = 0;
            this.bottomPanelBar.DockRow = 0;
            this.bottomPanelBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bottomPanelBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.bottomPanelBarText)});
            this.bottomPanelBar.OptionsBar.AllowQuickCustomization = false;
            this.bottomPanelBar.OptionsBar.DisableCustomization = true;
            this.bottomPanelBar.OptionsBar.DrawDragBorder = false;
            this.bottomPanelBar.OptionsBar.UseWholeRow = true;
            this.bottomPanelBar.Text = "Tools";
            // 
            // bottomPanelBarText
            // 
            this.bottomPanelBarText.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPanelBarText.Caption = "Сообщения";
            this.bottomPanelBarText.Id = 0;
            this.bottomPanelBarText.Name = "bottomPanelBarText";
            // 
            // ClassicControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.classicLayoutControl);
            this.Name = "ClassicControl";
            this.Size = new System.Drawing.Size(1116, 622);
            this.Load += new System.EventHandler(this.TranslateResources);
            ((System.ComponentModel.ISupportInitialize)(this.classicLayoutControl)).EndInit();
            this.classicLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlPanelTC)).EndInit();
            this.tabControlPanelTC.ResumeLayout(false);
            this.tabControlPanelTC.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statisticControlPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logsControlPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stagesControlPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapRightPanel)).EndInit();
            this.mapRightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mapTopPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlLayoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapHostItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapTopSplitterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapRightSplitterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanelEntries)).EndInit();
            this.bottomPanelEntries.ResumeLayout(false);
            this.bottomPanelEntries.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.devicePropsPanel)).EndInit();
            this.devicePropsPanel.ResumeLayout(false);
            this.devicePropsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.devicePanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reporterPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tripsListPanel)).EndInit();
            this.tripsListPanel.ResumeLayout(false);
            this.tripsListPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leftPanel)).EndInit();
            this.leftPanel.ResumeLayout(false);
            this.leftPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListPanel)).EndInit();
            this.groupsListPanel.ResumeLayout(false);
            this.groupsListPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListControlPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanSelectorPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.classicLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListSplitterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timeSpanSelectorLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupsListControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.middleSplitterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftPanelSplitterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftPanelLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tripsListLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicePropsSplitterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicePropsLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.entriesSplitterItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.entriesLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.centrLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.classicImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tripsListLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopProgressBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tripsSelectorLookUpEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.classicBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftPanelBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMessagesGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tripsListBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.devicePropsBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanelBarManager)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Контейнер компонентов
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Корневая группа основной раскладки
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlGroup classicLayoutControlGroup;
        /// <summary>
        /// Панель выбора периода
        /// </summary>
        private DevExpress.XtraEditors.PanelControl timeSpanSelectorPanel;
        /// <summary>
        /// Элемент раскладки панели выбора периода
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem timeSpanSelectorLayoutControlItem;
        /// <summary>
        /// Индикатор выполнения
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar startProgressBar;
        /// <summary>
        /// Выпадающий список рейсов
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit tripsListLookUpEdit;
        /// <summary>
        /// Индикатор выполнения
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar stopProgressBar;
        /// <summary>
        /// Выпадающий список выбора рейсов
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit tripsSelectorLookUpEdit;
        /// <summary>
        /// Коллекция картинок
        /// </summary>
        private DevExpress.Utils.ImageCollection classicImages;
        /// <summary>
        /// Панель списка групп
        /// </summary>
        private DevExpress.XtraEditors.PanelControl groupsListPanel;
        /// <summary>
        /// Верхний элемент панели списка групп
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        /// <summary>
        /// Правый элемент панели списка групп
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        /// <summary>
        /// Нижний элемент панели списка групп
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        /// <summary>
        /// Левый элемент панели списка групп
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        /// <summary>
        /// Сплиттер справа от списка групп
        /// </summary>
        private DevExpress.XtraLayout.SplitterItem groupsListSplitterItem;
        /// <summary>
        /// Элемент раскладки панели списка групп
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem groupsListControlItem;
        /// <summary>
        /// Менеджер бара панели списка групп
        /// </summary>
        private DevExpress.XtraBars.BarManager classicBarManager;
        /// <summary>
        /// Бар панели списка групп
        /// </summary>
        private DevExpress.XtraBars.Bar bar1;
        /// <summary>
        /// Заголовок панели списка групп
        /// </summary>
        private DevExpress.XtraBars.BarStaticItem classicAppLabel;
        /// <summary>
        /// Кнопка сворачивания списка групп в левую панель
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem classicOptionsButton;
        /// <summary>
        /// Панель вкладок
        /// </summary>
        private DevExpress.XtraEditors.PanelControl tabControlPanelTC;
        /// <summary>
        /// Менеджер бара панели вкладок
        /// </summary>
        private DevExpress.XtraBars.BarManager tabControlBarManager;
        /// <summary>
        /// Бар панели вкладок
        /// </summary>
        private DevExpress.XtraBars.Bar tabControlBar;
        /// <summary>
        /// Верхний элемент панели вкладок
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControl46;
        /// <summary>
        /// Нижний элемент панели вкладок
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControl51;
        /// <summary>
        /// Левый элемент панели вкладок
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControl53;
        /// <summary>
        /// Правый элемент панели вкладок
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControl48;
        /// <summary>
        /// Вкладка приема
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem classicLogsCheckItem;
        /// <summary>
        /// Вкладка стадий
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem classicStagesCheckItem;
        /// <summary>
        /// Вкладка прочего
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem classicStatsCheckItem;
        /// <summary>
        /// Панель карт, расположенной сверху
        /// </summary>
        private DevExpress.XtraEditors.PanelControl mapTopPanel;
        /// <summary>
        /// Сплиттер под верхней частью окна
        /// </summary>
        private DevExpress.XtraLayout.SplitterItem middleSplitterItem;
        /// <summary>
        /// Панель карт, расположенной справа
        /// </summary>
        private DevExpress.XtraEditors.PanelControl mapRightPanel;
        /// <summary>
        /// Сплиттер левой панели
        /// </summary>
        private DevExpress.XtraLayout.SplitterItem leftPanelSplitterItem;
        /// <summary>
        /// Левая панель для свернутого списка групп
        /// </summary>
        private DevExpress.XtraEditors.PanelControl leftPanel;
        /// <summary>
        /// Левый элемент левой панели
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControl9;
        /// <summary>
        /// Правый элемент левой панели
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControl7;
        /// <summary>
        /// Нижний элемент левой панели
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControl8;
        /// <summary>
        /// Верхний элемент левой панели
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControl6;
        /// <summary>
        /// Элемент раскладки левой панели
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem leftPanelLayoutControlItem;
        /// <summary>
        /// Менеджер бара левой панели
        /// </summary>
        private DevExpress.XtraBars.BarManager leftPanelBarManager;
        /// <summary>
        /// Бар левой панели
        /// </summary>
        private DevExpress.XtraBars.Bar leftPanelBar;
        /// <summary>
        /// Заголовок левой панели
        /// </summary>
        private DevExpress.XtraBars.BarStaticItem leftPanelBarText;
        /// <summary>
        /// Кнопка возврата списка групп на место
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem groupsListOptionsButton;
        /// <summary>
        /// Группа сообщений
        /// </summary>
        private DevExpress.XtraEditors.GroupControl tabControlMessagesGroup;
        /// <summary>
        /// Панель списка рейсов
        /// </summary>
        private DevExpress.XtraEditors.PanelControl tripsListPanel;
        /// <summary>
        /// Левый элемент панели списка рейсов
        /// </summary>
        private DevExpress.XtraBars.BarDockControl tripsListDockLeft;
        /// <summary>
        /// Правый элемент панели списка рейсов
        /// </summary>
        private DevExpress.XtraBars.BarDockControl tripsListDockRight;
        /// <summary>
        /// Нижний элемент панели списка рейсов
        /// </summary>
        private DevExpress.XtraBars.BarDockControl tripsListDockBottom;
        /// <summary>
        /// Верхний элемент панели списка рейсов
        /// </summary>
        private DevExpress.XtraBars.BarDockControl tripsListDockTop;
        /// <summary>
        /// Элемент раскладки панели списка рейсов
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem tripsListLayoutControlItem;
        /// <summary>
        /// Менеджер бара панели списка рейсов
        /// </summary>
        private DevExpress.XtraBars.BarManager tripsListBarManager;
        /// <summary>
        /// Бар панели списка рейсов
        /// </summary>
        private DevExpress.XtraBars.Bar tripsListBar;
        /// <summary>
        /// Заголовок панели списка рейсов
        /// </summary>
        private DevExpress.XtraBars.BarStaticItem tripsListBarText;
        /// <summary>
        /// Кнопка настроек
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem optionsButton1;
        /// <summary>
        /// Кнопка настроек
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem optionsButton2;
        /// <summary>
        /// Кнопка настроек
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem optionsButton3;
        /// <summary>
        /// Кнопка настроек
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem optionsButton4;
        /// <summary>
        /// Панель свойств устройства
        /// </summary>
        private DevExpress.XtraEditors.PanelControl devicePropsPanel;
        /// <summary>
        /// Сплиттер панели свойств устройства
        /// </summary>
        private DevExpress.XtraLayout.SplitterItem devicePropsSplitterItem;
        /// <summary>
        /// Элемент раскладки панели свойств устройства
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem devicePropsLayoutControlItem;
        /// <summary>
        /// Кнопка показа панели свойств устройства
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem showDevicePropsButton;
        /// <summary>
        /// Левый элемент панели свойств устройства
        /// </summary>
        private DevExpress.XtraBars.BarDockControl devicePropsDockLeft;
        /// <summary>
        /// Правый элемент панели свойств устройства
        /// </summary>
        private DevExpress.XtraBars.BarDockControl devicePropsDockRight;
        /// <summary>
        /// Нижний элемент панели свойств устройства
        /// </summary>
        private DevExpress.XtraBars.BarDockControl devicePropsDockBottom;
        /// <summary>
        /// Верхний элемент панели свойств устройства
        /// </summary>
        private DevExpress.XtraBars.BarDockControl devicePropsDockTop;
        /// <summary>
        /// Менеджер бара панели свойств устройства
        /// </summary>
        private DevExpress.XtraBars.BarManager devicePropsBarManager;
        /// <summary>
        /// Бар панели свойств устройства
        /// </summary>
        private DevExpress.XtraBars.Bar devicePropsBar;
        /// <summary>
        /// Страница отчета по устройству
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem deviceReporterCheckItem;
        /// <summary>
        /// Страница карточки устройства
        /// </summary>
        private DevExpress.XtraBars.BarCheckItem deviceCardCheckItem;
        /// <summary>
        /// Кнопка скрытия панели свойств устройства
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem hideDevicePropsButton;
        /// <summary>
        /// Панель записей внизу окна
        /// </summary>
        private DevExpress.XtraEditors.PanelControl bottomPanelEntries;
        /// <summary>
        /// Сплиттер панели записей
        /// </summary>
        private DevExpress.XtraLayout.SplitterItem entriesSplitterItem;
        /// <summary>
        /// Элемент раскладки панели записей
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem entriesLayoutControlItem;
        /// <summary>
        /// Левый элемент панели записей
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControl24;
        /// <summary>
        /// Правый элемент панели записей
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControl22;
        /// <summary>
        /// Нижний элемент панели записей
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControl23;
        /// <summary>
        /// Верхний элемент панели записей
        /// </summary>
        private DevExpress.XtraBars.BarDockControl barDockControl21;
        /// <summary>
        /// Менеджер бара панели записей
        /// </summary>
        private DevExpress.XtraBars.BarManager bottomPanelBarManager;
        /// <summary>
        /// Бар панели записей
        /// </summary>
        private DevExpress.XtraBars.Bar bottomPanelBar;
        /// <summary>
        /// Заголовок панели записей
        /// </summary>
        private DevExpress.XtraBars.BarStaticItem bottomPanelBarText;
        /// <summary>
        /// Раскладка центральной части
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        /// <summary>
        /// Корневая группа раскладки центральной части
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        /// <summary>
        /// Элемент раскладки панели вкладок
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem tabControlLayoutControlItem1;
        /// <summary>
        /// Элемент раскладки центральной части
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem centrLayoutControlItem;
        /// <summary>
        /// Сплиттер под картой, расположенной сверху
        /// </summary>
        private DevExpress.XtraLayout.SplitterItem mapTopSplitterItem;
        /// <summary>
        /// Сплиттер слева от карты, расположенной справа
        /// </summary>
        private DevExpress.XtraLayout.SplitterItem mapRightSplitterItem;
        /// <summary>
        /// Основная раскладка
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl classicLayoutControl;
        /// <summary>
        /// Панель для списка групп
        /// </summary>
        private DevExpress.XtraEditors.PanelControl groupsListControlPanel;
        /// <summary>
        /// Панель вкладки прочего
        /// </summary>
        private DevExpress.XtraEditors.PanelControl statisticControlPanel;
        /// <summary>
        /// Панель вкладки приема
        /// </summary>
        private DevExpress.XtraEditors.PanelControl logsControlPanel;
        /// <summary>
        /// Панель вкладки стадий
        /// </summary>
        private DevExpress.XtraEditors.PanelControl stagesControlPanel;
        /// <summary>
        /// Панель карточки устройства
        /// </summary>
        private DevExpress.XtraEditors.PanelControl devicePanel;
        /// <summary>
        /// Панель отчета по устройству
        /// </summary>
        private DevExpress.XtraEditors.PanelControl reporterPanel;
        /// <summary>
        /// Панель карт
        /// </summary>
        internal ClassicMapControl mapControl;
        /// <summary>
        /// Элемент раскладки карты, расположенной справа
        /// </summary>
        internal DevExpress.XtraLayout.LayoutControlItem mapHostItem;
        /// <summary>
        /// Элемент раскладки карты, расположенной сверху
        /// </summary>
        internal DevExpress.XtraLayout.LayoutControlItem mapItem;
    }
}
