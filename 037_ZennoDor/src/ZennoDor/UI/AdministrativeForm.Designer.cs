using GarraTix.UI;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraWaitForm;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoDor.UI
{
	public partial class AdministrativeForm : CustomSetupForm
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdministrativeForm));
			this.closeButton = new DevExpress.XtraEditors.SimpleButton();
			this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.resetButton = new DevExpress.XtraEditors.SimpleButton();
			this.autoSaveCheck = new DevExpress.XtraEditors.CheckEdit();
			this.settingsGroup = new DevExpress.XtraEditors.GroupControl();
			this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
			this.messageLabel = new DevExpress.XtraEditors.LabelControl();
			this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
			this.permissionTree = new DevExpress.XtraTreeList.TreeList();
			this.nameColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.levelColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.imageEditor = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.iconImages = new DevExpress.Utils.ImageCollection(this.components);
			this.memoEditor = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
			this.levelEditor = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.indicatorEditor = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
			this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.treePanel = new DevExpress.XtraEditors.PanelControl();
			this.topDock = new DevExpress.XtraBars.BarDockControl();
			this.barManager = new DevExpress.XtraBars.BarManager(this.components);
			this.mainBar = new DevExpress.XtraBars.Bar();
			this.statusUserItem = new DevExpress.XtraBars.BarStaticItem();
			this.saveItem = new DevExpress.XtraBars.BarButtonItem();
			this.resetItem = new DevExpress.XtraBars.BarButtonItem();
			this.closeItem = new DevExpress.XtraBars.BarButtonItem();
			this.statusStateItem = new DevExpress.XtraBars.BarStaticItem();
			this.statusBar = new DevExpress.XtraBars.Bar();
			this.statusInfoItem = new DevExpress.XtraBars.BarStaticItem();
			this.saveItem2 = new DevExpress.XtraBars.BarStaticItem();
			this.refreshItem = new DevExpress.XtraBars.BarStaticItem();
			this.deleteItem = new DevExpress.XtraBars.BarStaticItem();
			this.exportItem = new DevExpress.XtraBars.BarStaticItem();
			this.importItem = new DevExpress.XtraBars.BarStaticItem();
			this.printItem = new DevExpress.XtraBars.BarStaticItem();
			this.levelBar = new DevExpress.XtraBars.Bar();
			this.statusHintItem = new DevExpress.XtraBars.BarStaticItem();
			this.levelEditItem = new DevExpress.XtraBars.BarEditItem();
			this.lookUpEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.addItem = new DevExpress.XtraBars.BarButtonItem();
			this.bulkApplyItem = new DevExpress.XtraBars.BarButtonItem();
			this.rightDock = new DevExpress.XtraBars.BarDockControl();
			this.leftDock = new DevExpress.XtraBars.BarDockControl();
			this.bottomDock = new DevExpress.XtraBars.BarDockControl();
			this.rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.treeItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.leftLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.splitterItem = new DevExpress.XtraLayout.SplitterItem();
			this.loadWorker = new BackgroundWorkerWithToken();
			this.statusVersionItem = new DevExpress.XtraBars.BarStaticItem();
			((System.ComponentModel.ISupportInitialize)(this.autoSaveCheck.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.settingsGroup)).BeginInit();
			this.settingsGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.permissionTree)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.imageEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.iconImages)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.levelEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.indicatorEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
			this.layoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treePanel)).BeginInit();
			this.treePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.treeItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.leftLayoutItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitterItem)).BeginInit();
			this.SuspendLayout();
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.closeButton.Location = new System.Drawing.Point(913, 410);
			this.closeButton.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.closeButton.Name = "btn_OK";
			this.closeButton.Size = new System.Drawing.Size(80, 23);
			this.closeButton.TabIndex = 2;
			this.closeButton.Text = ResourceStrings.Decrypt("", 57556);
			this.closeButton.Click += new System.EventHandler(this.OnCloseButtonClick);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(997, 410);
			this.cancelButton.Margin = new System.Windows.Forms.Padding(0, 0, 9, 0);
			this.cancelButton.Name = "btn_Cancel";
			this.cancelButton.Size = new System.Drawing.Size(80, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = ResourceStrings.Decrypt("", 59108);
			// 
			// resetButton
			// 
			this.resetButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.resetButton.Location = new System.Drawing.Point(1086, 410);
			this.resetButton.Margin = new System.Windows.Forms.Padding(0);
			this.resetButton.Name = "btn_Details";
			this.resetButton.Size = new System.Drawing.Size(80, 23);
			this.resetButton.TabIndex = 4;
			this.resetButton.Text = ResourceStrings.Decrypt("", 60485);
			this.resetButton.Click += new System.EventHandler(this.OnCloseButtonClick);
			// 
			// autoSaveCheck
			// 
			this.autoSaveCheck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.autoSaveCheck.EditValue = true;
			this.autoSaveCheck.Location = new System.Drawing.Point(9, 412);
			this.autoSaveCheck.Margin = new System.Windows.Forms.Padding(0, 2, 9, 2);
			this.autoSaveCheck.Name = "chk_SuspendClientBehavior";
			this.autoSaveCheck.Properties.Caption = ResourceStrings.Decrypt("", 62979);
			this.autoSaveCheck.Size = new System.Drawing.Size(895, 20);
			this.autoSaveCheck.TabIndex = 1;
			// 
			// settingsGroup
			// 
			this.settingsGroup.Controls.Add(this.progressPanel);
			this.settingsGroup.Controls.Add(this.messageLabel);
			this.settingsGroup.Controls.Add(this.bottomPanel);
			this.settingsGroup.Location = new System.Drawing.Point(574, 0);
			this.settingsGroup.Name = "plc_ProductDetails";
			this.settingsGroup.Padding = new System.Windows.Forms.Padding(8);
			this.settingsGroup.Size = new System.Drawing.Size(583, 392);
			this.settingsGroup.TabIndex = 1;
			// 
			// progressPanel
			// 
			this.progressPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.progressPanel.Appearance.Options.UseBackColor = true;
			this.progressPanel.AppearanceCaption.Font = new Font(ResourceStrings.Decrypt("", 63311), 12F, FontStyle.Regular, GraphicsUnit.Point);
			this.progressPanel.AppearanceCaption.Options.UseFont = true;
			this.progressPanel.AppearanceDescription.Font = new Font(ResourceStrings.Decrypt("", 63311), 8.25F, FontStyle.Regular, GraphicsUnit.Point);
			this.progressPanel.AppearanceDescription.Options.UseFont = true;
			this.progressPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
			this.progressPanel.Description = "";
			this.progressPanel.ImageHorzOffset = 20;
			this.progressPanel.Location = new System.Drawing.Point(211, 186);
			this.progressPanel.Name = "progressPanel1";
			this.progressPanel.ShowCaption = false;
			this.progressPanel.Size = new System.Drawing.Size(160, 39);
			this.progressPanel.TabIndex = 2;
			this.progressPanel.Visible = false;
			// 
			// messageLabel
			// 
			this.messageLabel.Appearance.Options.UseTextOptions = true;
			this.messageLabel.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
			this.messageLabel.AutoSizeMode = LabelAutoSizeMode.None;
			this.messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.messageLabel.Location = new System.Drawing.Point(10, 31);
			this.messageLabel.Name = "progressPanel_loading";
			this.messageLabel.Size = new System.Drawing.Size(563, 351);
			this.messageLabel.TabIndex = 1;
			// 
			// bottomPanel
			// 
			this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bottomPanel.Enabled = false;
			this.bottomPanel.Location = new System.Drawing.Point(10, 31);
			this.bottomPanel.Name = "plc_SettingsDetails";
			this.bottomPanel.Size = new System.Drawing.Size(563, 351);
			this.bottomPanel.TabIndex = 0;
			// 
			// permissionTree
			// 
			this.permissionTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
			this.nameColumn,
			this.levelColumn});
			this.permissionTree.Dock = System.Windows.Forms.DockStyle.Fill;
			this.permissionTree.Location = new System.Drawing.Point(0, 74);
			this.permissionTree.Name = "treeList1";
			this.permissionTree.OptionsBehavior.AutoNodeHeight = false;
			this.permissionTree.OptionsMenu.EnableColumnMenu = false;
			this.permissionTree.OptionsMenu.EnableFooterMenu = false;
			this.permissionTree.OptionsMenu.ShowExpandCollapseItems = false;
			this.permissionTree.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.permissionTree.OptionsSelection.UseIndicatorForSelection = true;
			this.permissionTree.OptionsView.AutoWidth = false;
			this.permissionTree.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
			this.permissionTree.OptionsView.ShowColumns = false;
			this.permissionTree.OptionsView.ShowHorzLines = false;
			this.permissionTree.OptionsView.ShowIndicator = false;
			this.permissionTree.OptionsView.ShowVertLines = false;
			this.permissionTree.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.memoEditor,
			this.levelEditor,
			this.indicatorEditor,
			this.imageEditor});
			this.permissionTree.SelectImageList = this.iconImages;
			this.permissionTree.Size = new System.Drawing.Size(564, 318);
			this.permissionTree.TabIndex = 0;
			this.permissionTree.CompareNodeValues += new DevExpress.XtraTreeList.CompareNodeValuesEventHandler(this.OnCompareNodeValues);
			this.permissionTree.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnFocusedNodeChanged);
			this.permissionTree.FocusedColumnChanged += new DevExpress.XtraTreeList.FocusedColumnChangedEventHandler(this.OnFocusedColumnChanged);
			this.permissionTree.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.OnCustomDrawNodeCell);
			this.permissionTree.CellValueChanging += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.OnCellValueChanging);
			this.permissionTree.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.OnFocusedNodeValidating);
			this.permissionTree.MouseMove += new MouseEventHandler(this.OnTreeMouseMove);
			// 
			// nameColumn
			// 
			this.nameColumn.AppearanceHeader.Options.UseTextOptions = true;
			this.nameColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.nameColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
			this.nameColumn.MinWidth = 200;
			this.nameColumn.Name = "colLabel";
			this.nameColumn.OptionsColumn.AllowEdit = false;
			this.nameColumn.OptionsColumn.AllowMove = false;
			this.nameColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.nameColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			this.nameColumn.Visible = true;
			this.nameColumn.VisibleIndex = 0;
			this.nameColumn.Width = 218;
			// 
			// levelColumn
			// 
			this.levelColumn.ColumnEdit = this.imageEditor;
			this.levelColumn.Fixed = DevExpress.XtraTreeList.Columns.FixedStyle.Left;
			this.levelColumn.Name = "colActions";
			this.levelColumn.OptionsColumn.AllowMove = false;
			this.levelColumn.OptionsColumn.AllowSize = false;
			this.levelColumn.OptionsColumn.AllowSort = false;
			this.levelColumn.OptionsColumn.FixedWidth = true;
			this.levelColumn.Visible = true;
			this.levelColumn.VisibleIndex = 1;
			this.levelColumn.Width = 24;
			// 
			// imageEditor
			// 
			this.imageEditor.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.imageEditor.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ResourceStrings.Decrypt("", 61814), -1, 2),
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ResourceStrings.Decrypt("", 61736), 0, 3),
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ResourceStrings.Decrypt("", 60465), 1, 4),
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ResourceStrings.Decrypt("", 62067), 2, 5)});
			this.imageEditor.LargeImages = this.iconImages;
			this.imageEditor.Name = "repositoryItemImageComboBoxAction";
			this.imageEditor.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
			this.imageEditor.SmallImages = this.iconImages;
			// 
			// iconImages
			// 
			this.iconImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject(ResourceStrings.Decrypt("", 61172))));
			this.iconImages.Images.SetKeyName(0, ResourceStrings.Decrypt("", 62963));
			this.iconImages.Images.SetKeyName(1, ResourceStrings.Decrypt("", 62376));
			this.iconImages.Images.SetKeyName(2, ResourceStrings.Decrypt("", 61844));
			this.iconImages.Images.SetKeyName(3, ResourceStrings.Decrypt("", 60621));
			this.iconImages.Images.SetKeyName(4, ResourceStrings.Decrypt("", 61241));
			this.iconImages.Images.SetKeyName(5, ResourceStrings.Decrypt("", 62293));
			this.iconImages.Images.SetKeyName(6, ResourceStrings.Decrypt("", 58692));
			this.iconImages.Images.SetKeyName(7, ResourceStrings.Decrypt("", 58574));
			this.iconImages.Images.SetKeyName(8, ResourceStrings.Decrypt("", 60701));
			this.iconImages.Images.SetKeyName(9, ResourceStrings.Decrypt("", 60797));
			this.iconImages.Images.SetKeyName(10, ResourceStrings.Decrypt("", 61456));
			this.iconImages.Images.SetKeyName(11, ResourceStrings.Decrypt("", 62672));
			this.iconImages.Images.SetKeyName(12, ResourceStrings.Decrypt("", 63027));
			this.iconImages.Images.SetKeyName(13, ResourceStrings.Decrypt("", 63141));
			this.iconImages.Images.SetKeyName(14, ResourceStrings.Decrypt("", 58277));
			this.iconImages.Images.SetKeyName(15, ResourceStrings.Decrypt("", 59453));
			this.iconImages.Images.SetKeyName(16, ResourceStrings.Decrypt("", 61515));
			this.iconImages.Images.SetKeyName(17, ResourceStrings.Decrypt("", 59313));
			this.iconImages.Images.SetKeyName(18, ResourceStrings.Decrypt("", 58977));
			this.iconImages.Images.SetKeyName(19, ResourceStrings.Decrypt("", 57825));
			this.iconImages.Images.SetKeyName(20, ResourceStrings.Decrypt("", 60706));
			this.iconImages.Images.SetKeyName(21, ResourceStrings.Decrypt("", 60293));
			this.iconImages.Images.SetKeyName(22, ResourceStrings.Decrypt("", 62126));
			this.iconImages.Images.SetKeyName(23, ResourceStrings.Decrypt("", 58205));
			this.iconImages.Images.SetKeyName(24, ResourceStrings.Decrypt("", 60702));
			this.iconImages.Images.SetKeyName(25, ResourceStrings.Decrypt("", 63430));
			this.iconImages.Images.SetKeyName(26, ResourceStrings.Decrypt("", 62692));
			this.iconImages.Images.SetKeyName(27, ResourceStrings.Decrypt("", 62960));
			this.iconImages.Images.SetKeyName(28, ResourceStrings.Decrypt("", 62943));
			this.iconImages.Images.SetKeyName(29, ResourceStrings.Decrypt("", 58775));
			this.iconImages.Images.SetKeyName(30, ResourceStrings.Decrypt("", 61858));
			this.iconImages.Images.SetKeyName(31, ResourceStrings.Decrypt("", 60350));
			// 
			// memoEditor
			// 
			this.memoEditor.Name = "repositoryItemMemoEdit1";
			// 
			// levelEditor
			// 
			this.levelEditor.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.levelEditor.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ResourceStrings.Decrypt("", 61736), ResourceStrings.Decrypt("", 61736), 3),
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ResourceStrings.Decrypt("", 60465), ResourceStrings.Decrypt("", 60465), 4),
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem(ResourceStrings.Decrypt("", 62067), ResourceStrings.Decrypt("", 62067), 5)});
			this.levelEditor.LargeImages = this.iconImages;
			this.levelEditor.Name = "repositoryItemImageComboBox1";
			this.levelEditor.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
			this.levelEditor.SmallImages = this.iconImages;
			// 
			// indicatorEditor
			// 
			this.indicatorEditor.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.indicatorEditor.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.indicatorEditor.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 0, 6),
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 1, 7),
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 2, 10),
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 3, 11),
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 4, 14),
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 5, 15),
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 6, 18),
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 7, 19),
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 8, 22),
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 9, 23),
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 10, 26),
			new DevExpress.XtraEditors.Controls.ImageComboBoxItem("", 11, 27)});
			this.indicatorEditor.LargeImages = this.iconImages;
			this.indicatorEditor.Name = "repositoryModuleImageComboBox";
			this.indicatorEditor.ShowDropDown = DevExpress.XtraEditors.Controls.ShowDropDown.Never;
			this.indicatorEditor.SmallImages = this.iconImages;
			this.indicatorEditor.SuppressMouseEventOnOuterMouseClick = true;
			// 
			// layoutControl
			// 
			this.layoutControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.layoutControl.Controls.Add(this.treePanel);
			this.layoutControl.Controls.Add(this.settingsGroup);
			this.layoutControl.Location = new System.Drawing.Point(9, 9);
			this.layoutControl.Margin = new System.Windows.Forms.Padding(0);
			this.layoutControl.Name = "layoutControl1";
			this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(819, 373, 538, 770);
			this.layoutControl.OptionsFocus.EnableAutoTabOrder = false;
			this.layoutControl.Root = this.rootGroup;
			this.layoutControl.Size = new System.Drawing.Size(1157, 392);
			this.layoutControl.TabIndex = 0;
			// 
			// treePanel
			// 
			this.treePanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.treePanel.Controls.Add(this.permissionTree);
			this.treePanel.Controls.Add(this.topDock);
			this.treePanel.Controls.Add(this.bottomDock);
			this.treePanel.Controls.Add(this.leftDock);
			this.treePanel.Controls.Add(this.rightDock);
			this.treePanel.Location = new System.Drawing.Point(0, 0);
			this.treePanel.Name = "pnl_Layout";
			this.treePanel.Size = new System.Drawing.Size(564, 392);
			this.treePanel.TabIndex = 0;
			// 
			// topDock
			// 
			this.topDock.CausesValidation = false;
			this.topDock.Dock = System.Windows.Forms.DockStyle.Left;
			this.topDock.Location = new System.Drawing.Point(0, 74);
			this.topDock.Manager = this.barManager;
			this.topDock.Size = new System.Drawing.Size(0, 318);
			// 
			// barManager
			// 
			this.barManager.AllowCustomization = false;
			this.barManager.AllowQuickCustomization = false;
			this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.mainBar,
			this.statusBar,
			this.levelBar});
			this.barManager.DockControls.Add(this.rightDock);
			this.barManager.DockControls.Add(this.leftDock);
			this.barManager.DockControls.Add(this.topDock);
			this.barManager.DockControls.Add(this.bottomDock);
			this.barManager.Form = this.treePanel;
			this.barManager.Images = this.iconImages;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.saveItem,
			this.resetItem,
			this.closeItem,
			this.saveItem2,
			this.refreshItem,
			this.deleteItem,
			this.statusInfoItem,
			this.statusUserItem,
			this.statusStateItem,
			this.levelEditItem,
			this.addItem,
			this.bulkApplyItem,
			this.statusHintItem,
			this.exportItem,
			this.importItem,
			this.printItem});
			this.barManager.MaxItemId = 18;
			this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.lookUpEdit});
			// 
			// mainBar
			// 
			this.mainBar.BarName = "Action";
			this.mainBar.DockCol = 0;
			this.mainBar.DockRow = 2;
			this.mainBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.mainBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.statusUserItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.saveItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.resetItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.closeItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.statusStateItem)});
			this.mainBar.OptionsBar.DrawBorder = false;
			this.mainBar.OptionsBar.UseWholeRow = true;
			this.mainBar.Text = "Action";
			// 
			// statusUserItem
			// 
			this.statusUserItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.statusUserItem.Caption = ResourceStrings.Decrypt("", 57878);
			this.statusUserItem.Id = 9;
			this.statusUserItem.Name = ResourceStrings.Decrypt("", 59980);
			// 
			// saveItem
			// 
			this.saveItem.Caption = ResourceStrings.Decrypt("", 60705);
			this.saveItem.Id = 0;
			this.saveItem.ImageOptions.ImageIndex = 3;
			this.saveItem.Name = "bsi_GlobalInfo";
			this.saveItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.saveItem.Tag = ResourceStrings.Decrypt("", 61736);
			this.saveItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSetLevelClicked);
			// 
			// resetItem
			// 
			this.resetItem.Caption = ResourceStrings.Decrypt("", 57606);
			this.resetItem.Id = 1;
			this.resetItem.ImageOptions.ImageIndex = 4;
			this.resetItem.Name = "bsi_SpectraFirmaware";
			this.resetItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.resetItem.Tag = ResourceStrings.Decrypt("", 60465);
			this.resetItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSetLevelClicked);
			// 
			// closeItem
			// 
			this.closeItem.Caption = ResourceStrings.Decrypt("", 58198);
			this.closeItem.Id = 2;
			this.closeItem.ImageOptions.ImageIndex = 5;
			this.closeItem.Name = "bsi_FpgaFirmware";
			this.closeItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.closeItem.Tag = ResourceStrings.Decrypt("", 62067);
			this.closeItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnSetLevelClicked);
			// 
			// statusStateItem
			// 
			this.statusStateItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.statusStateItem.Caption = ResourceStrings.Decrypt("", 57849);
			this.statusStateItem.Enabled = false;
			this.statusStateItem.Id = 10;
			this.statusStateItem.Name = ResourceStrings.Decrypt("", 61313);
			// 
			// statusBar
			// 
			this.statusBar.BarName = "GlobalInfo";
			this.statusBar.DockCol = 0;
			this.statusBar.DockRow = 1;
			this.statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.statusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.statusInfoItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.saveItem2),
			new DevExpress.XtraBars.LinkPersistInfo(this.refreshItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.deleteItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.exportItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.importItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.printItem)});
			this.statusBar.OptionsBar.DrawBorder = false;
			this.statusBar.OptionsBar.UseWholeRow = true;
			this.statusBar.Text = "GlobalInfo";
			// 
			// statusInfoItem
			// 
			this.statusInfoItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.statusInfoItem.Caption = ResourceStrings.Decrypt("", 58732);
			this.statusInfoItem.Id = 8;
			this.statusInfoItem.Name = "bsi_ActionList";
			// 
			// saveItem2
			// 
			this.saveItem2.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.saveItem2.Caption = ResourceStrings.Decrypt("", 61024);
			this.saveItem2.Id = 3;
			this.saveItem2.ImageOptions.ImageIndex = 6;
			this.saveItem2.Name = "btn_Add";
			this.saveItem2.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// refreshItem
			// 
			this.refreshItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.refreshItem.Caption = ResourceStrings.Decrypt("", 62313);
			this.refreshItem.Id = 4;
			this.refreshItem.ImageOptions.ImageIndex = 10;
			this.refreshItem.Name = "btn_Remove";
			this.refreshItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// deleteItem
			// 
			this.deleteItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.deleteItem.Caption = ResourceStrings.Decrypt("", 59074);
			this.deleteItem.Id = 5;
			this.deleteItem.ImageOptions.ImageIndex = 14;
			this.deleteItem.Name = "btn_Duplicate";
			this.deleteItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// exportItem
			// 
			this.exportItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.exportItem.Caption = ResourceStrings.Decrypt("", 63557);
			this.exportItem.Id = 15;
			this.exportItem.ImageOptions.ImageIndex = 18;
			this.exportItem.Name = "bsi_UsbDriver";
			this.exportItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// importItem
			// 
			this.importItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.importItem.Caption = ResourceStrings.Decrypt("", 62836);
			this.importItem.Id = 16;
			this.importItem.ImageOptions.ImageIndex = 22;
			this.importItem.Name = "bsi_DriverVersion";
			this.importItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// printItem
			// 
			this.printItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.printItem.Caption = ResourceStrings.Decrypt("", 61894);
			this.printItem.Id = 17;
			this.printItem.ImageOptions.ImageIndex = 26;
			this.printItem.Name = ResourceStrings.Decrypt("", 57654);
			this.printItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// levelBar
			// 
			this.levelBar.BarName = "ActionControl";
			this.levelBar.DockCol = 0;
			this.levelBar.DockRow = 0;
			this.levelBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.levelBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.statusHintItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.levelEditItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.addItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.bulkApplyItem)});
			this.levelBar.OptionsBar.DrawBorder = false;
			this.levelBar.OptionsBar.UseWholeRow = true;
			this.levelBar.Text = "ActionControl";
			// 
			// statusHintItem
			// 
			this.statusHintItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.statusHintItem.Caption = ResourceStrings.Decrypt("", 61315);
			this.statusHintItem.Id = 14;
			this.statusHintItem.Name = ResourceStrings.Decrypt("", 61456);
			// 
			// levelEditItem
			// 
			this.levelEditItem.AutoFillWidth = true;
			this.levelEditItem.Edit = this.lookUpEdit;
			this.levelEditItem.EditWidth = 150;
			this.levelEditItem.Id = 11;
			this.levelEditItem.Name = ResourceStrings.Decrypt("", 58698);
			this.levelEditItem.EditValueChanged += new System.EventHandler(this.OnProfileChanged);
			// 
			// lookUpEdit
			// 
			this.lookUpEdit.AutoHeight = false;
			this.lookUpEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookUpEdit.DisplayMember = "Name";
			this.lookUpEdit.Name = "repositoryItemLookUpEdit1";
			this.lookUpEdit.NullText = "";
			this.lookUpEdit.ShowHeader = false;
			// 
			// addItem
			// 
			this.addItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.addItem.Caption = ResourceStrings.Decrypt("", 63367);
			this.addItem.Id = 12;
			this.addItem.ImageOptions.ImageIndex = 30;
			this.addItem.Name = "btn_CopyAll";
			this.addItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.addItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnAddRoleClick);
			// 
			// bulkApplyItem
			// 
			this.bulkApplyItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.bulkApplyItem.Caption = ResourceStrings.Decrypt("", 63479);
			this.bulkApplyItem.Id = 13;
			this.bulkApplyItem.ImageOptions.ImageIndex = 31;
			this.bulkApplyItem.Name = "btn_ExtractFromDevice";
			this.bulkApplyItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			this.bulkApplyItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnRemoveRoleClick);
			// 
			// rightDock
			// 
			this.rightDock.CausesValidation = false;
			this.rightDock.Dock = System.Windows.Forms.DockStyle.Top;
			this.rightDock.Location = new System.Drawing.Point(0, 0);
			this.rightDock.Manager = this.barManager;
			this.rightDock.Size = new System.Drawing.Size(564, 74);
			// 
			// leftDock
			// 
			this.leftDock.CausesValidation = false;
			this.leftDock.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.leftDock.Location = new System.Drawing.Point(0, 392);
			this.leftDock.Manager = this.barManager;
			this.leftDock.Size = new System.Drawing.Size(564, 0);
			// 
			// bottomDock
			// 
			this.bottomDock.CausesValidation = false;
			this.bottomDock.Dock = System.Windows.Forms.DockStyle.Right;
			this.bottomDock.Location = new System.Drawing.Point(564, 74);
			this.bottomDock.Manager = this.barManager;
			this.bottomDock.Size = new System.Drawing.Size(0, 318);
			// 
			// rootGroup
			// 
			this.rootGroup.CustomizationFormText = "layoutControlGroup1";
			this.rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.rootGroup.GroupBordersVisible = false;
			this.rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.treeItem,
			this.leftLayoutItem,
			this.splitterItem});
			this.rootGroup.Name = "layoutControlGroup1";
			this.rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.rootGroup.Size = new System.Drawing.Size(1157, 392);
			this.rootGroup.TextVisible = false;
			// 
			// treeItem
			// 
			this.treeItem.Control = this.settingsGroup;
			this.treeItem.CustomizationFormText = "ItemGroup";
			this.treeItem.Location = new System.Drawing.Point(574, 0);
			this.treeItem.MinSize = new System.Drawing.Size(450, 392);
			this.treeItem.Name = "ItemGroup";
			this.treeItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.treeItem.Size = new System.Drawing.Size(583, 392);
			this.treeItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.treeItem.TextSize = new System.Drawing.Size(0, 0);
			this.treeItem.TextVisible = false;
			// 
			// leftLayoutItem
			// 
			this.leftLayoutItem.Control = this.treePanel;
			this.leftLayoutItem.CustomizationFormText = "ActionControl_Item";
			this.leftLayoutItem.Location = new System.Drawing.Point(0, 0);
			this.leftLayoutItem.Name = "ActionControl_Item";
			this.leftLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
			this.leftLayoutItem.Size = new System.Drawing.Size(564, 392);
			this.leftLayoutItem.TextSize = new System.Drawing.Size(0, 0);
			this.leftLayoutItem.TextVisible = false;
			// 
			// splitterItem
			// 
			this.splitterItem.AllowHotTrack = true;
			this.splitterItem.CustomizationFormText = "PlayControl_Item";
			this.splitterItem.Location = new System.Drawing.Point(564, 0);
			this.splitterItem.Name = "PlayControl_Item";
			this.splitterItem.Size = new System.Drawing.Size(10, 392);
			// 
			// loadWorker
			// 
			this.loadWorker.WorkerReportsProgress = false;
			this.loadWorker.WorkerSupportsCancellation = false;
			this.loadWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnSaveDoWork);
			this.loadWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnBackgroundWorkCompleted);
			// 
			// statusVersionItem
			// 
			this.statusVersionItem.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.statusVersionItem.Caption = ResourceStrings.Decrypt("", 59074);
			this.statusVersionItem.Id = 5;
			this.statusVersionItem.ImageOptions.ImageIndex = 14;
			this.statusVersionItem.Name = ResourceStrings.Decrypt("", 59715);
			this.statusVersionItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
			// 
			// AdministrativeForm
			// 
			this.AcceptButton = this.closeButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(1175, 442);
			this.Controls.Add(this.resetButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.autoSaveCheck);
			this.Controls.Add(this.layoutControl);
			this.IconOptions.ShowIcon = false;
			this.KeyPreview = true;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(800, 474);
			this.Name = ResourceStrings.Decrypt("", 63017);
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = ResourceStrings.Decrypt("", 62544);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
			this.Load += new System.EventHandler(this.LoadSettingsTree);
			this.Shown += new System.EventHandler(this.ScrollToFocusedNode);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
			((System.ComponentModel.ISupportInitialize)(this.autoSaveCheck.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.settingsGroup)).EndInit();
			this.settingsGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.permissionTree)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.imageEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.iconImages)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memoEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.levelEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.indicatorEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
			this.layoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treePanel)).EndInit();
			this.treePanel.ResumeLayout(false);
			this.treePanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.treeItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.leftLayoutItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.splitterItem)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
