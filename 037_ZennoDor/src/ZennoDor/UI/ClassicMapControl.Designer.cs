namespace ZennoDor.UI {
    partial class ClassicMapControl {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ClassicMapControl));
            this.mainLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.graphPanel = new DevExpress.XtraEditors.PanelControl();
            this.playerPanel = new DevExpress.XtraEditors.PanelControl();
            this.mapContainerPanel = new DevExpress.XtraEditors.PanelControl();
            this.mapLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.mPanel = new DevExpress.XtraEditors.PanelControl();
            this.bottomInfoPanel = new DevExpress.XtraEditors.PanelControl();
            this.iPanel = new DevExpress.XtraEditors.PanelControl();
            this.leftInfoPanel = new DevExpress.XtraEditors.PanelControl();
            this.mControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.ivControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.mControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.ivSplitter = new DevExpress.XtraLayout.SplitterItem();
            this.ihSplitter = new DevExpress.XtraLayout.SplitterItem();
            this.ihControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.mainLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.mapControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.graphSplitter = new DevExpress.XtraLayout.SplitterItem();
            this.playerControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.graphControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.toolBar = new DevExpress.XtraBars.Bar();
            this.titleItem = new DevExpress.XtraBars.BarStaticItem();
            this.showIndicatorsButton = new DevExpress.XtraBars.BarCheckItem();
            this.infoPositionSubItem = new DevExpress.XtraBars.BarSubItem();
            this.leftCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.belowCheckItem = new DevExpress.XtraBars.BarCheckItem();
            this.showChartsButton = new DevExpress.XtraBars.BarCheckItem();
            this.positionButton = new DevExpress.XtraBars.BarButtonItem();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graphPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.playerPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapContainerPanel)).BeginInit();
            this.mapContainerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mapLayoutControl)).BeginInit();
            this.mapLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomInfoPanel)).BeginInit();
            this.bottomInfoPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftInfoPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ivControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ivSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ihSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ihControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.graphSplitter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.playerControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.graphControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.Controls.Add(this.graphPanel);
            this.mainLayoutControl.Controls.Add(this.playerPanel);
            this.mainLayoutControl.Controls.Add(this.mapContainerPanel);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "bfg";
            this.mainLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2590, 113, 250, 350);
            this.mainLayoutControl.Root = this.mainLayoutGroup;
            this.mainLayoutControl.Size = new System.Drawing.Size(427, 439);
            this.mainLayoutControl.TabIndex = 0;
            // 
            // graphPanel
            // 
            this.graphPanel.Location = new System.Drawing.Point(0, 326);
            this.graphPanel.MinimumSize = new System.Drawing.Size(0, 40);
            this.graphPanel.Name = "graphPanel";
            this.graphPanel.Size = new System.Drawing.Size(427, 53);
            this.graphPanel.TabIndex = 6;
            // 
            // playerPanel
            // 
            this.playerPanel.Location = new System.Drawing.Point(0, 381);
            this.playerPanel.MaximumSize = new System.Drawing.Size(0, 58);
            this.playerPanel.MinimumSize = new System.Drawing.Size(0, 58);
            this.playerPanel.Name = "playerPanel";
            this.playerPanel.Size = new System.Drawing.Size(427, 58);
            this.playerPanel.TabIndex = 5;
            // 
            // mapContainerPanel
            // 
            this.mapContainerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mapContainerPanel.Controls.Add(this.mapLayoutControl);
            this.mapContainerPanel.Controls.Add(this.barDockControlLeft);
            this.mapContainerPanel.Controls.Add(this.barDockControlRight);
            this.mapContainerPanel.Controls.Add(this.barDockControlBottom);
            this.mapContainerPanel.Controls.Add(this.barDockControlTop);
            this.mapContainerPanel.Location = new System.Drawing.Point(0, 0);
            this.mapContainerPanel.MinimumSize = new System.Drawing.Size(0, 120);
            this.mapContainerPanel.Name = "bfr";
            this.mapContainerPanel.Size = new System.Drawing.Size(427, 316);
            this.mapContainerPanel.TabIndex = 4;
            // 
            // mapLayoutControl
            // 
            this.mapLayoutControl.Controls.Add(this.mPanel);
            this.mapLayoutControl.Controls.Add(this.bottomInfoPanel);
            this.mapLayoutControl.Controls.Add(this.leftInfoPanel);
            this.mapLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mapLayoutControl.Location = new System.Drawing.Point(0, 24);
            this.mapLayoutControl.Name = "bfu";
            this.mapLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2774, 543, 761, 350);
            this.mapLayoutControl.Root = this.mControlGroup;
            this.mapLayoutControl.Size = new System.Drawing.Size(427, 292);
            this.mapLayoutControl.TabIndex = 4;
            // 
            // mPanel
            // 
            this.mPanel.Location = new System.Drawing.Point(130, 0);
            this.mPanel.MinimumSize = new System.Drawing.Size(120, 80);
            this.mPanel.Name = "mPanel";
            this.mPanel.Size = new System.Drawing.Size(297, 242);
            this.mPanel.TabIndex = 5;
            // 
            // bottomInfoPanel
            // 
            this.bottomInfoPanel.Controls.Add(this.iPanel);
            this.bottomInfoPanel.Location = new System.Drawing.Point(130, 252);
            this.bottomInfoPanel.MinimumSize = new System.Drawing.Size(0, 40);
            this.bottomInfoPanel.Name = "bfw";
            this.bottomInfoPanel.Size = new System.Drawing.Size(297, 40);
            this.bottomInfoPanel.TabIndex = 6;
            // 
            // iPanel
            // 
            this.iPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.iPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.iPanel.Location = new System.Drawing.Point(2, 2);
            this.iPanel.Name = "iPanel";
            this.iPanel.Size = new System.Drawing.Size(293, 36);
            this.iPanel.TabIndex = 0;
            // 
            // leftInfoPanel
            // 
            this.leftInfoPanel.Location = new System.Drawing.Point(0, 0);
            this.leftInfoPanel.MinimumSize = new System.Drawing.Size(120, 0);
            this.leftInfoPanel.Name = "bfv";
            this.leftInfoPanel.Size = new System.Drawing.Size(120, 292);
            this.leftInfoPanel.TabIndex = 4;
            // 
            // mControlGroup
            // 
            this.mControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.mControlGroup.GroupBordersVisible = false;
            this.mControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.ivControlItem,
            this.mControlItem,
            this.ivSplitter,
            this.ihSplitter,
            this.ihControlItem});
            this.mControlGroup.Name = "Root";
            this.mControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mControlGroup.Size = new System.Drawing.Size(427, 292);
            this.mControlGroup.TextVisible = false;
            // 
            // ivControlItem
            // 
            this.ivControlItem.Control = this.leftInfoPanel;
            this.ivControlItem.Location = new System.Drawing.Point(0, 0);
            this.ivControlItem.Name = "ivControlItem";
            this.ivControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ivControlItem.Size = new System.Drawing.Size(120, 292);
            this.ivControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.ivControlItem.TextVisible = false;
            this.ivControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // mControlItem
            // 
            this.mControlItem.Control = this.mPanel;
            this.mControlItem.Location = new System.Drawing.Point(130, 0);
            this.mControlItem.Name = "mControlItem";
            this.mControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mControlItem.Size = new System.Drawing.Size(297, 242);
            this.mControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.mControlItem.TextVisible = false;
            // 
            // ivSplitter
            // 
            this.ivSplitter.AllowHotTrack = true;
            this.ivSplitter.Location = new System.Drawing.Point(120, 0);
            this.ivSplitter.Name = "ivSplitter";
            this.ivSplitter.Size = new System.Drawing.Size(10, 292);
            this.ivSplitter.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // ihSplitter
            // 
            this.ihSplitter.AllowHotTrack = true;
            this.ihSplitter.Location = new System.Drawing.Point(130, 242);
            this.ihSplitter.Name = "ihSplitter";
            this.ihSplitter.Size = new System.Drawing.Size(297, 10);
            // 
            // ihControlItem
            // 
            this.ihControlItem.Control = this.bottomInfoPanel;
            this.ihControlItem.Location = new System.Drawing.Point(130, 252);
            this.ihControlItem.Name = "ihControlItem";
            this.ihControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.ihControlItem.Size = new System.Drawing.Size(297, 40);
            this.ihControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.ihControlItem.TextVisible = false;
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 24);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 292);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(427, 24);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 292);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 316);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(427, 0);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(427, 24);
            // 
            // mainLayoutGroup
            // 
            this.mainLayoutGroup.CustomizationFormText = "bfh";
            this.mainLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.mainLayoutGroup.GroupBordersVisible = false;
            this.mainLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.mapControlItem,
            this.graphSplitter,
            this.playerControlItem,
            this.graphControlItem});
            this.mainLayoutGroup.Name = "Root";
            this.mainLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mainLayoutGroup.Size = new System.Drawing.Size(427, 439);
            this.mainLayoutGroup.TextVisible = false;
            // 
            // mapControlItem
            // 
            this.mapControlItem.Control = this.mapContainerPanel;
            this.mapControlItem.CustomizationFormText = "mapControlItem";
            this.mapControlItem.Location = new System.Drawing.Point(0, 0);
            this.mapControlItem.Name = "mapControlItem";
            this.mapControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mapControlItem.Size = new System.Drawing.Size(427, 316);
            this.mapControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.mapControlItem.TextVisible = false;
            // 
            // graphSplitter
            // 
            this.graphSplitter.AllowHotTrack = true;
            this.graphSplitter.CustomizationFormText = "bfi";
            this.graphSplitter.Location = new System.Drawing.Point(0, 316);
            this.graphSplitter.Name = "bfi";
            this.graphSplitter.Size = new System.Drawing.Size(427, 10);
            // 
            // playerControlItem
            // 
            this.playerControlItem.Control = this.playerPanel;
            this.playerControlItem.CustomizationFormText = "playerControlItem";
            this.playerControlItem.Location = new System.Drawing.Point(0, 379);
            this.playerControlItem.Name = "playerControlItem";
            this.playerControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            this.playerControlItem.Size = new System.Drawing.Size(427, 60);
            this.playerControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.playerControlItem.TextVisible = false;
            // 
            // graphControlItem
            // 
            this.graphControlItem.Control = this.graphPanel;
            this.graphControlItem.CustomizationFormText = "graphControlItem";
            this.graphControlItem.Location = new System.Drawing.Point(0, 326);
            this.graphControlItem.Name = "graphControlItem";
            this.graphControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.graphControlItem.Size = new System.Drawing.Size(427, 53);
            this.graphControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.graphControlItem.TextVisible = false;
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.toolBar});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this.mapContainerPanel;
            this.barManager.Images = this.imageCollection;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.titleItem,
            this.showIndicatorsButton,
            this.infoPositionSubItem,
            this.showChartsButton,
            this.positionButton,
            this.leftCheckItem,
            this.belowCheckItem});
            this.barManager.LargeImages = this.imageCollection;
            this.barManager.MaxItemId = 7;
            // 
            // toolBar
            // 
            this.toolBar.BarName = "Tools";
            this.toolBar.DockCol = 0;
            this.toolBar.DockRow = 0;
            this.toolBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.toolBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.titleItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.showIndicatorsButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.infoPositionSubItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.showChartsButton),
            new DevExpress.XtraBars.LinkPersistInfo(this.positionButton)});
            this.toolBar.OptionsBar.AllowQuickCustomization = false;
            this.toolBar.OptionsBar.DisableCustomization = true;
            this.toolBar.OptionsBar.DrawDragBorder = false;
            this.toolBar.OptionsBar.UseWholeRow = true;
            this.toolBar.Text = "Tools";
            // 
            // titleItem
            // 
            this.titleItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.titleItem.Caption = "Indoor Map";
            this.titleItem.Id = 0;
            this.titleItem.Name = "bfp";
            // 
            // showIndicatorsButton
            // 
            this.showIndicatorsButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.showIndicatorsButton.BindableChecked = true;
            this.showIndicatorsButton.Checked = true;
            this.showIndicatorsButton.Hint = "Show Indicators";
            this.showIndicatorsButton.Id = 3;
            this.showIndicatorsButton.ImageOptions.ImageIndex = 36;
            this.showIndicatorsButton.Name = "showIndicatorsButton";
            this.showIndicatorsButton.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowIndicatorsButtonOnItemClick);
            // 
            // infoPositionSubItem
            // 
            this.infoPositionSubItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.infoPositionSubItem.Id = 4;
            this.infoPositionSubItem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.leftCheckItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.belowCheckItem)});
            this.infoPositionSubItem.Name = "bft";
            // 
            // leftCheckItem
            // 
            this.leftCheckItem.Caption = "Left";
            this.leftCheckItem.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.leftCheckItem.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.leftCheckItem.GroupIndex = 1;
            this.leftCheckItem.Id = 5;
            this.leftCheckItem.Name = "leftCheckItem";
            this.leftCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.InfoPanelPositionCheckItemOnItemClick);
            // 
            // belowCheckItem
            // 
            this.belowCheckItem.BindableChecked = true;
            this.belowCheckItem.Caption = "Below";
            this.belowCheckItem.Checked = true;
            this.belowCheckItem.CheckStyle = DevExpress.XtraBars.BarCheckStyles.Radio;
            this.belowCheckItem.CloseSubMenuOnClickMode = DevExpress.Utils.DefaultBoolean.False;
            this.belowCheckItem.GroupIndex = 1;
            this.belowCheckItem.Id = 6;
            this.belowCheckItem.Name = "belowCheckItem";
            this.belowCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.InfoPanelPositionCheckItemOnItemClick);
            // 
            // showChartsButton
            // 
            this.showChartsButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.showChartsButton.BindableChecked = true;
            this.showChartsButton.Checked = true;
            this.showChartsButton.Hint = "Show/Hide Graph Panel";
            this.showChartsButton.Id = 2;
            this.showChartsButton.ImageOptions.ImageIndex = 28;
            this.showChartsButton.Name = "showChartsButton";
            this.showChartsButton.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowChartsButtonOnCheckedChanged);
            // 
            // positionButton
            // 
            this.positionButton.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.positionButton.Hint = "Disable/Enable Map Interaction";
            this.positionButton.Id = 1;
            this.positionButton.ImageOptions.ImageIndex = 19;
            this.positionButton.Name = "positionButton";
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("bfq.ImageStream")));
            this.imageCollection.TransparentColor = System.Drawing.Color.Black;
            this.imageCollection.Images.SetKeyName(36, "information.ico");
            // 
            // ClassicMapControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96.0F, 96.0F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "ClassicMapControl";
            this.Size = new System.Drawing.Size(427, 439);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.graphPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.playerPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapContainerPanel)).EndInit();
            this.mapContainerPanel.ResumeLayout(false);
            this.mapContainerPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mapLayoutControl)).EndInit();
            this.mapLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bottomInfoPanel)).EndInit();
            this.bottomInfoPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.iPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftInfoPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ivControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ivSplitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ihSplitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ihControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.graphSplitter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.playerControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.graphControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private DevExpress.XtraLayout.LayoutControl mainLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup mainLayoutGroup;
        private DevExpress.XtraLayout.SplitterItem graphSplitter;
        private DevExpress.XtraLayout.LayoutControlItem playerControlItem;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarStaticItem titleItem;
        private DevExpress.Utils.ImageCollection imageCollection;
        public DevExpress.XtraBars.BarButtonItem positionButton;
        public DevExpress.XtraBars.BarCheckItem showChartsButton;
        public DevExpress.XtraLayout.LayoutControlItem mapControlItem;
        public DevExpress.XtraLayout.LayoutControlItem graphControlItem;
        public DevExpress.XtraEditors.PanelControl playerPanel;
        private DevExpress.XtraEditors.PanelControl mapContainerPanel;
        public DevExpress.XtraEditors.PanelControl graphPanel;
        internal DevExpress.XtraBars.Bar toolBar;
        public DevExpress.XtraLayout.LayoutControlGroup mControlGroup;
        public DevExpress.XtraEditors.PanelControl mPanel;
        public DevExpress.XtraLayout.LayoutControlItem ivControlItem;
        public DevExpress.XtraLayout.LayoutControlItem mControlItem;
        public DevExpress.XtraLayout.SplitterItem ivSplitter;
        public DevExpress.XtraLayout.SplitterItem ihSplitter;
        public DevExpress.XtraLayout.LayoutControlItem ihControlItem;
        public DevExpress.XtraBars.BarCheckItem showIndicatorsButton;
        public DevExpress.XtraEditors.PanelControl iPanel;
        private DevExpress.XtraBars.BarSubItem infoPositionSubItem;
        public DevExpress.XtraBars.BarCheckItem leftCheckItem;
        public DevExpress.XtraBars.BarCheckItem belowCheckItem;
        private DevExpress.XtraLayout.LayoutControl mapLayoutControl;
        private DevExpress.XtraEditors.PanelControl leftInfoPanel;
        private DevExpress.XtraEditors.PanelControl bottomInfoPanel;
    }
}
