namespace ZennoDor.UI.PartialExportScheme
{
    partial class PartialExportSchemeForm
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

        private void InitializeComponent()
        {
            this._exportButton = new DevExpress.XtraEditors.SimpleButton();
            this._layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this._layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this._treeUG = new ElementsTreeList();
            this._treeTrains = new ElementsTreeList();
            this._treeDevicesGroups = new ElementsTreeList();
            this._treeAccidents = new ElementsTreeList();
            this._treeGroups = new ElementsTreeList();
            this._layoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this._groupItemExpInstances = new DevExpress.XtraLayout.LayoutControlGroup();
            this._itemTreeAccidents = new DevExpress.XtraLayout.LayoutControlItem();
            this._groupItemExpClasses = new DevExpress.XtraLayout.LayoutControlGroup();
            this._itemTreeGroups = new DevExpress.XtraLayout.LayoutControlItem();
            this._groupItemMessages = new DevExpress.XtraLayout.LayoutControlGroup();
            this._itemTreeDevicesGroups = new DevExpress.XtraLayout.LayoutControlItem();
            this._groupItemLocations = new DevExpress.XtraLayout.LayoutControlGroup();
            this._itemTreeTrains = new DevExpress.XtraLayout.LayoutControlItem();
            this._groupItemPassengers = new DevExpress.XtraLayout.LayoutControlGroup();
            this._itemTreeUG = new DevExpress.XtraLayout.LayoutControlItem();
            this._emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this._layoutMainRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this._itemExportButton = new DevExpress.XtraLayout.LayoutControlItem();
            this._itemLayoutControl = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlMain)).BeginInit();
            this._layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._layoutControl)).BeginInit();
            this._layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._layoutRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupItemExpInstances)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemTreeAccidents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupItemExpClasses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemTreeGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupItemMessages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemTreeDevicesGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupItemLocations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemTreeTrains)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupItemPassengers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemTreeUG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutMainRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemExportButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemLayoutControl)).BeginInit();
            this.SuspendLayout();
            // 
            // _exportButton
            // 
            this._exportButton.AutoWidthInLayoutControl = true;
            this._exportButton.Location = new System.Drawing.Point(457, 483);
            this._exportButton.Name = "_exportButton";
            this._exportButton.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this._exportButton.Size = new System.Drawing.Size(71, 22);
            this._exportButton.StyleController = this._layoutControlMain;
            this._exportButton.TabIndex = 2;
            this._exportButton.Text = "Export";
            this._exportButton.Click += new System.EventHandler(this.ExportButton_Click);
            // 
            // _layoutControlMain
            // 
            this._layoutControlMain.AllowCustomization = false;
            this._layoutControlMain.Controls.Add(this._layoutControl);
            this._layoutControlMain.Controls.Add(this._exportButton);
            this._layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this._layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this._layoutControlMain.Name = "_layoutControlMain";
            this._layoutControlMain.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1023, 357, 650, 400);
            this._layoutControlMain.Root = this._layoutMainRoot;
            this._layoutControlMain.Size = new System.Drawing.Size(535, 512);
            this._layoutControlMain.TabIndex = 10;
            // 
            // _layoutControl
            // 
            this._layoutControl.AllowCustomization = false;
            this._layoutControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._layoutControl.Controls.Add(this._treeUG);
            this._layoutControl.Controls.Add(this._treeTrains);
            this._layoutControl.Controls.Add(this._treeDevicesGroups);
            this._layoutControl.Controls.Add(this._treeAccidents);
            this._layoutControl.Controls.Add(this._treeGroups);
            this._layoutControl.Location = new System.Drawing.Point(7, 7);
            this._layoutControl.Name = "_layoutControl";
            this._layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(752, 440, 717, 513);
            this._layoutControl.Root = this._layoutRoot;
            this._layoutControl.Size = new System.Drawing.Size(521, 472);
            this._layoutControl.TabIndex = 9;
            this._layoutControl.GroupExpandChanged += new DevExpress.XtraLayout.Utils.LayoutGroupEventHandler(this._layout_GroupExpandChanged);
            this._layoutControl.Resize += new System.EventHandler(this._layout_Resize);
            // 
            // _treeUG
            // 
            this._treeUG.ElementType = GarraTix.ElementType.Passengers;
            this._treeUG.Location = new System.Drawing.Point(7, 248);
            this._treeUG.Name = "_treeUG";
            this._treeUG.Size = new System.Drawing.Size(507, 20);
            this._treeUG.TabIndex = 9;
            this._treeUG.CheckedItemsChanged += new System.EventHandler(this._treeUG_CheckedItemsChanged);
            // 
            // _treeTrains
            // 
            this._treeTrains.ElementType = GarraTix.ElementType.Locations;
            this._treeTrains.Location = new System.Drawing.Point(7, 193);
            this._treeTrains.Name = "_treeTrains";
            this._treeTrains.Size = new System.Drawing.Size(507, 20);
            this._treeTrains.TabIndex = 8;
            this._treeTrains.CheckedItemsChanged += new System.EventHandler(this._treeTrains_CheckedItemsChanged);
            // 
            // _treeDevicesGroups
            // 
            this._treeDevicesGroups.ElementType = GarraTix.ElementType.Messages;
            this._treeDevicesGroups.Location = new System.Drawing.Point(7, 138);
            this._treeDevicesGroups.Name = "_treeDevicesGroups";
            this._treeDevicesGroups.Size = new System.Drawing.Size(507, 20);
            this._treeDevicesGroups.TabIndex = 7;
            this._treeDevicesGroups.CheckedItemsChanged += new System.EventHandler(this._treeDevicesGroups_CheckedItemsChanged);
            // 
            // _treeAccidents
            // 
            this._treeAccidents.ElementType = GarraTix.ElementType.ExpInstances;
            this._treeAccidents.Location = new System.Drawing.Point(7, 83);
            this._treeAccidents.Name = "_treeAccidents";
            this._treeAccidents.Size = new System.Drawing.Size(507, 20);
            this._treeAccidents.TabIndex = 6;
            this._treeAccidents.CheckedItemsChanged += new System.EventHandler(this._treeAccidents_CheckedItemsChanged);
            // 
            // _treeGroups
            // 
            this._treeGroups.Location = new System.Drawing.Point(7, 28);
            this._treeGroups.Name = "_treeGroups";
            this._treeGroups.Size = new System.Drawing.Size(507, 20);
            this._treeGroups.TabIndex = 5;
            this._treeGroups.CheckedItemsChanged += new System.EventHandler(this._treeGroups_CheckedItemsChanged);
            // 
            // _layoutRoot
            // 
            this._layoutRoot.CustomizationFormText = "Root";
            this._layoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this._layoutRoot.GroupBordersVisible = false;
            this._layoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this._groupItemExpInstances,
            this._groupItemExpClasses,
            this._groupItemMessages,
            this._groupItemLocations,
            this._groupItemPassengers,
            this._emptySpaceItem});
            this._layoutRoot.Name = "Root";
            this._layoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this._layoutRoot.Size = new System.Drawing.Size(521, 472);
            this._layoutRoot.Text = "";
            this._layoutRoot.TextVisible = false;
            // 
            // _groupItemExpInstances
            // 
            this._groupItemExpInstances.CustomizationFormText = "_groupItemExpInstances";
            this._groupItemExpInstances.ExpandButtonVisible = true;
            this._groupItemExpInstances.ExpandOnDoubleClick = true;
            this._groupItemExpInstances.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this._itemTreeAccidents});
            this._groupItemExpInstances.Location = new System.Drawing.Point(0, 55);
            this._groupItemExpInstances.Name = "_groupItemExpInstances";
            this._groupItemExpInstances.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this._groupItemExpInstances.Size = new System.Drawing.Size(521, 55);
            this._groupItemExpInstances.Text = "Exp instances";
            // 
            // _itemTreeAccidents
            // 
            this._itemTreeAccidents.Control = this._treeAccidents;
            this._itemTreeAccidents.CustomizationFormText = "_itemTreeAccidents";
            this._itemTreeAccidents.Location = new System.Drawing.Point(0, 0);
            this._itemTreeAccidents.Name = "_itemTreeAccidents";
            this._itemTreeAccidents.Size = new System.Drawing.Size(511, 24);
            this._itemTreeAccidents.Text = "";
            this._itemTreeAccidents.TextSize = new System.Drawing.Size(0, 0);
            this._itemTreeAccidents.TextVisible = false;
            // 
            // _groupItemExpClasses
            // 
            this._groupItemExpClasses.CustomizationFormText = "_groupItemExpClasses";
            this._groupItemExpClasses.ExpandButtonVisible = true;
            this._groupItemExpClasses.ExpandOnDoubleClick = true;
            this._groupItemExpClasses.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this._itemTreeGroups});
            this._groupItemExpClasses.Location = new System.Drawing.Point(0, 0);
            this._groupItemExpClasses.Name = "_groupItemExpClasses";
            this._groupItemExpClasses.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this._groupItemExpClasses.Size = new System.Drawing.Size(521, 55);
            this._groupItemExpClasses.Text = "Exp classes";
            // 
            // _itemTreeGroups
            // 
            this._itemTreeGroups.Control = this._treeGroups;
            this._itemTreeGroups.CustomizationFormText = "_itemTreeGroups";
            this._itemTreeGroups.Location = new System.Drawing.Point(0, 0);
            this._itemTreeGroups.Name = "_itemTreeGroups";
            this._itemTreeGroups.Size = new System.Drawing.Size(511, 24);
            this._itemTreeGroups.Text = "";
            this._itemTreeGroups.TextSize = new System.Drawing.Size(0, 0);
            this._itemTreeGroups.TextVisible = false;
            // 
            // _groupItemMessages
            // 
            this._groupItemMessages.CustomizationFormText = "_groupItemMessages";
            this._groupItemMessages.ExpandButtonVisible = true;
            this._groupItemMessages.ExpandOnDoubleClick = true;
            this._groupItemMessages.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this._itemTreeDevicesGroups});
            this._groupItemMessages.Location = new System.Drawing.Point(0, 110);
            this._groupItemMessages.Name = "_groupItemMessages";
            this._groupItemMessages.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this._groupItemMessages.Size = new System.Drawing.Size(521, 55);
            this._groupItemMessages.Text = "Messages";
            // 
            // _itemTreeDevicesGroups
            // 
            this._itemTreeDevicesGroups.Control = this._treeDevicesGroups;
            this._itemTreeDevicesGroups.CustomizationFormText = "_itemTreeDevicesGroups";
            this._itemTreeDevicesGroups.Location = new System.Drawing.Point(0, 0);
            this._itemTreeDevicesGroups.Name = "_itemTreeDevicesGroups";
            this._itemTreeDevicesGroups.Size = new System.Drawing.Size(511, 24);
            this._itemTreeDevicesGroups.Text = "";
            this._itemTreeDevicesGroups.TextSize = new System.Drawing.Size(0, 0);
            this._itemTreeDevicesGroups.TextVisible = false;
            // 
            // _groupItemLocations
            // 
            this._groupItemLocations.CustomizationFormText = "_groupItemLocations";
            this._groupItemLocations.ExpandButtonVisible = true;
            this._groupItemLocations.ExpandOnDoubleClick = true;
            this._groupItemLocations.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this._itemTreeTrains});
            this._groupItemLocations.Location = new System.Drawing.Point(0, 165);
            this._groupItemLocations.Name = "_groupItemLocations";
            this._groupItemLocations.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this._groupItemLocations.Size = new System.Drawing.Size(521, 55);
            this._groupItemLocations.Text = "Locations";
            // 
            // _itemTreeTrains
            // 
            this._itemTreeTrains.Control = this._treeTrains;
            this._itemTreeTrains.CustomizationFormText = "_itemTreeTrains";
            this._itemTreeTrains.Location = new System.Drawing.Point(0, 0);
            this._itemTreeTrains.Name = "_itemTreeTrains";
            this._itemTreeTrains.Size = new System.Drawing.Size(511, 24);
            this._itemTreeTrains.Text = "";
            this._itemTreeTrains.TextSize = new System.Drawing.Size(0, 0);
            this._itemTreeTrains.TextVisible = false;
            // 
            // _groupItemPassengers
            // 
            this._groupItemPassengers.CustomizationFormText = "_groupItemPassengers";
            this._groupItemPassengers.ExpandButtonVisible = true;
            this._groupItemPassengers.ExpandOnDoubleClick = true;
            this._groupItemPassengers.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this._itemTreeUG});
            this._groupItemPassengers.Location = new System.Drawing.Point(0, 220);
            this._groupItemPassengers.Name = "_groupItemPassengers";
            this._groupItemPassengers.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this._groupItemPassengers.Size = new System.Drawing.Size(521, 55);
            this._groupItemPassengers.Text = "Passengers";
            // 
            // _itemTreeUG
            // 
            this._itemTreeUG.Control = this._treeUG;
            this._itemTreeUG.CustomizationFormText = "_itemTreeUG";
            this._itemTreeUG.Location = new System.Drawing.Point(0, 0);
            this._itemTreeUG.Name = "_itemTreeUG";
            this._itemTreeUG.Size = new System.Drawing.Size(511, 24);
            this._itemTreeUG.Text = "";
            this._itemTreeUG.TextSize = new System.Drawing.Size(0, 0);
            this._itemTreeUG.TextVisible = false;
            // 
            // _emptySpaceItem
            // 
            this._emptySpaceItem.AllowHotTrack = false;
            this._emptySpaceItem.Location = new System.Drawing.Point(0, 275);
            this._emptySpaceItem.MinSize = new System.Drawing.Size(1, 1);
            this._emptySpaceItem.Name = "_emptySpaceItem";
            this._emptySpaceItem.Size = new System.Drawing.Size(521, 197);
            this._emptySpaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this._emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // _layoutMainRoot
            // 
            this._layoutMainRoot.CustomizationFormText = "Root";
            this._layoutMainRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this._layoutMainRoot.GroupBordersVisible = false;
            this._layoutMainRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this._itemExportButton,
            this._itemLayoutControl});
            this._layoutMainRoot.Name = "Root";
            this._layoutMainRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this._layoutMainRoot.Size = new System.Drawing.Size(535, 512);
            this._layoutMainRoot.Text = "";
            this._layoutMainRoot.TextVisible = false;
            // 
            // _itemExportButton
            // 
            this._itemExportButton.Control = this._exportButton;
            this._itemExportButton.ControlAlignment = System.Drawing.ContentAlignment.BottomRight;
            this._itemExportButton.CustomizationFormText = "_itemExportButton";
            this._itemExportButton.Location = new System.Drawing.Point(0, 476);
            this._itemExportButton.Name = "_itemExportButton";
            this._itemExportButton.Size = new System.Drawing.Size(525, 26);
            this._itemExportButton.Text = "";
            this._itemExportButton.TextSize = new System.Drawing.Size(0, 0);
            this._itemExportButton.TextVisible = false;
            this._itemExportButton.TrimClientAreaToControl = false;
            // 
            // _itemLayoutControl
            // 
            this._itemLayoutControl.Control = this._layoutControl;
            this._itemLayoutControl.CustomizationFormText = "_itemLayoutControl";
            this._itemLayoutControl.Location = new System.Drawing.Point(0, 0);
            this._itemLayoutControl.Name = "_itemLayoutControl";
            this._itemLayoutControl.Size = new System.Drawing.Size(525, 476);
            this._itemLayoutControl.Text = "";
            this._itemLayoutControl.TextSize = new System.Drawing.Size(0, 0);
            this._itemLayoutControl.TextVisible = false;
            // 
            // PartialExportSchemeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(535, 512);
            this.Controls.Add(this._layoutControlMain);
            this.IconOptions.ShowIcon = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 400);
            this.Name = "PartialExportSchemeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Partial export";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PartialExportSchemeForm_FormClosing);
            this.Load += new System.EventHandler(this.PartialExportSchemeForm_Load);
            this.Shown += new System.EventHandler(this.PartialExportSchemeForm_Shown);
            this.Resize += new System.EventHandler(this.PartialExportSchemeForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this._layoutControlMain)).EndInit();
            this._layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._layoutControl)).EndInit();
            this._layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._layoutRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupItemExpInstances)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemTreeAccidents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupItemExpClasses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemTreeGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupItemMessages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemTreeDevicesGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupItemLocations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemTreeTrains)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._groupItemPassengers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemTreeUG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._emptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._layoutMainRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemExportButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._itemLayoutControl)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton _exportButton;
        private DevExpress.XtraLayout.LayoutControl _layoutControlMain;
        private DevExpress.XtraLayout.LayoutControl _layoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup _layoutRoot;
        private DevExpress.XtraLayout.LayoutControlGroup _groupItemExpInstances;
        private DevExpress.XtraLayout.LayoutControlGroup _groupItemExpClasses;
        private DevExpress.XtraLayout.LayoutControlGroup _groupItemMessages;
        private DevExpress.XtraLayout.LayoutControlGroup _groupItemLocations;
        private DevExpress.XtraLayout.LayoutControlGroup _groupItemPassengers;
        private DevExpress.XtraLayout.LayoutControlGroup _layoutMainRoot;
        private DevExpress.XtraLayout.LayoutControlItem _itemExportButton;
        private DevExpress.XtraLayout.LayoutControlItem _itemLayoutControl;
        private DevExpress.XtraLayout.EmptySpaceItem _emptySpaceItem;
        private ElementsTreeList _treeGroups;
        private DevExpress.XtraLayout.LayoutControlItem _itemTreeGroups;
        private ElementsTreeList _treeUG;
        private ElementsTreeList _treeTrains;
        private ElementsTreeList _treeDevicesGroups;
        private ElementsTreeList _treeAccidents;
        private DevExpress.XtraLayout.LayoutControlItem _itemTreeAccidents;
        private DevExpress.XtraLayout.LayoutControlItem _itemTreeDevicesGroups;
        private DevExpress.XtraLayout.LayoutControlItem _itemTreeTrains;
        private DevExpress.XtraLayout.LayoutControlItem _itemTreeUG;
    }
}
