using ZennoDor.UI.Controls;

namespace ZennoDor.UI.SyncServer
{
    public partial class SyncWithServer : DevExpress.XtraEditors.XtraForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyncWithServer));
            this.syncButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.saveRecentCheck = new DevExpress.XtraEditors.CheckEdit();
            this.moduleLookUp = new DevExpress.XtraEditors.TreeListLookUpEdit();
            this.moduleTreeList = new DevExpress.XtraTreeList.TreeList();
            this.includeDependenciesCheck = new DevExpress.XtraEditors.CheckEdit();
            this.loginDropDown = new DevExpress.XtraEditors.DropDownButton();
            this.portSpin = new DevExpress.XtraEditors.SpinEdit();
            this.passwordEdit = new DevExpress.XtraEditors.TextEdit();
            this.deviceFileList = new FileList();
            this.hostEdit = new DevExpress.XtraEditors.MRUEdit();
            this.loginEdit = new DevExpress.XtraEditors.MRUEdit();
            this.addedFiles = new FileList();
            this.geoFenceFileList = new FileList();
            this.remoteFiles = new FileList();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedGroup = new DevExpress.XtraLayout.TabbedControlGroup();
            this.deviceGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.deviceGroupItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.schemeGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.schemeGroupItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.geoFenceGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.geoFenceGroupItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.taskGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.driverFileListItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.hostItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.portItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.useLocalServerItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.loginItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.loginDropDownItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.moduleItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.passwordItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.spacerItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.useLocalServerEditItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.statusLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.saveRecentCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.includeDependenciesCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.portSpin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceGroupItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.schemeGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.schemeGroupItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.geoFenceGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.geoFenceGroupItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.driverFileListItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.portItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useLocalServerItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginDropDownItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.useLocalServerEditItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // syncButton
            // 
            this.syncButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.syncButton.Enabled = false;
            this.syncButton.Location = new System.Drawing.Point(720, 371);
            this.syncButton.Name = "btnSend";
            this.syncButton.Size = new System.Drawing.Size(75, 23);
            this.syncButton.TabIndex = 1;
            this.syncButton.Text = "Send";
            this.syncButton.Click += new System.EventHandler(this.SendClick);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(803, 371);
            this.cancelButton.Name = "btnCancel";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Close";
            this.cancelButton.Click += new System.EventHandler(this.ReleaseAndClose);
            // 
            // layoutControl
            // 
            this.layoutControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.layoutControl.Controls.Add(this.saveRecentCheck);
            this.layoutControl.Controls.Add(this.moduleLookUp);
            this.layoutControl.Controls.Add(this.includeDependenciesCheck);
            this.layoutControl.Controls.Add(this.loginDropDown);
            this.layoutControl.Controls.Add(this.portSpin);
            this.layoutControl.Controls.Add(this.passwordEdit);
            this.layoutControl.Controls.Add(this.deviceFileList);
            this.layoutControl.Controls.Add(this.hostEdit);
            this.layoutControl.Controls.Add(this.loginEdit);
            this.layoutControl.Controls.Add(this.addedFiles);
            this.layoutControl.Controls.Add(this.geoFenceFileList);
            this.layoutControl.Controls.Add(this.remoteFiles);
            this.layoutControl.Images = this.imageCollection;
            this.layoutControl.Location = new System.Drawing.Point(1, 1);
            this.layoutControl.Name = "layoutControl1";
            this.layoutControl.Root = this.rootGroup;
            this.layoutControl.Size = new System.Drawing.Size(885, 366);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl1";
            // 
            // saveRecentCheck
            // 
            this.saveRecentCheck.Location = new System.Drawing.Point(651, 26);
            this.saveRecentCheck.Name = "ceUseDefaultFolder";
            this.saveRecentCheck.Properties.Caption = "Default Droplet";
            this.saveRecentCheck.Size = new System.Drawing.Size(91, 20);
            this.saveRecentCheck.StyleController = this.layoutControl;
            this.saveRecentCheck.TabIndex = 5;
            this.saveRecentCheck.CheckedChanged += new System.EventHandler(this.OnRecentConnectionRemoved);
            // 
            // moduleLookUp
            // 
            this.moduleLookUp.EditValue = "";
            this.moduleLookUp.Enabled = false;
            this.moduleLookUp.Location = new System.Drawing.Point(79, 52);
            this.moduleLookUp.Name = "lueOptions";
            this.moduleLookUp.Properties.AutoComplete = false;
            this.moduleLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.moduleLookUp.Properties.DisplayMember = "Description";
            this.moduleLookUp.Properties.ImmediatePopup = true;
            this.moduleLookUp.Properties.NullText = "";
            this.moduleLookUp.Properties.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.moduleLookUp.Properties.PopupFormMinSize = new System.Drawing.Size(20, 20);
            this.moduleLookUp.Properties.PopupFormSize = new System.Drawing.Size(0, 150);
            this.moduleLookUp.Properties.PopupSizeable = false;
            this.moduleLookUp.Properties.ShowFooter = false;
            this.moduleLookUp.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.moduleLookUp.Properties.TreeList = this.moduleTreeList;
            this.moduleLookUp.Properties.ValueMember = "Description";
            this.moduleLookUp.Size = new System.Drawing.Size(298, 20);
            this.moduleLookUp.StyleController = this.layoutControl;
            this.moduleLookUp.TabIndex = 7;
            this.moduleLookUp.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnLookupPopupOpening);
            this.moduleLookUp.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.OnLookupCloseUp);
            // 
            // moduleTreeList
            // 
            this.moduleTreeList.KeyFieldName = "Description";
            this.moduleTreeList.Location = new System.Drawing.Point(0, 0);
            this.moduleTreeList.Name = "treeList";
            this.moduleTreeList.OptionsBehavior.Editable = false;
            this.moduleTreeList.OptionsMenu.ShowExpandCollapseItems = false;
            this.moduleTreeList.OptionsView.ShowColumns = false;
            this.moduleTreeList.OptionsView.ShowHorzLines = false;
            this.moduleTreeList.OptionsView.ShowIndentAsRowStyle = true;
            this.moduleTreeList.OptionsView.ShowIndicator = false;
            this.moduleTreeList.OptionsView.ShowVertLines = false;
            this.moduleTreeList.ParentFieldName = "ParentDescription";
            this.moduleTreeList.RootValue = "root";
            this.moduleTreeList.Size = new System.Drawing.Size(400, 200);
            this.moduleTreeList.TabIndex = 0;
            // 
            // includeDependenciesCheck
            // 
            this.includeDependenciesCheck.Location = new System.Drawing.Point(746, 2);
            this.includeDependenciesCheck.Name = "ceZip";
            this.includeDependenciesCheck.Properties.Caption = "Zip Data";
            this.includeDependenciesCheck.Size = new System.Drawing.Size(137, 20);
            this.includeDependenciesCheck.StyleController = this.layoutControl;
            this.includeDependenciesCheck.TabIndex = 2;
            this.includeDependenciesCheck.CheckedChanged += new System.EventHandler(this.OnIncludeDependenciesChanged);
            // 
            // loginDropDown
            // 
            this.loginDropDown.AutoWidthInLayoutControl = true;
            this.loginDropDown.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.loginDropDown.Location = new System.Drawing.Point(746, 26);
            this.loginDropDown.Name = "ddValues";
            this.loginDropDown.Size = new System.Drawing.Size(137, 22);
            this.loginDropDown.StyleController = this.layoutControl;
            this.loginDropDown.TabIndex = 6;
            this.loginDropDown.Text = "Set Values";
            this.loginDropDown.Click += new System.EventHandler(this.StartSyncWithServer);
            // 
            // portSpin
            // 
            this.portSpin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.portSpin.EditValue = new decimal(new int[] {
            2230,
            0,
            0,
            0});
            this.portSpin.Location = new System.Drawing.Point(458, 2);
            this.portSpin.Name = "beiTimeout";
            this.portSpin.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.portSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.portSpin.Properties.IsFloatValue = false;
            this.portSpin.Properties.Mask.EditMask = "N00";
            this.portSpin.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.portSpin.Properties.Mask.ShowPlaceHolders = false;
            this.portSpin.Properties.MaxValue = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.portSpin.Properties.MinValue = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.portSpin.Size = new System.Drawing.Size(284, 20);
            this.portSpin.StyleController = this.layoutControl;
            this.portSpin.TabIndex = 1;
            this.portSpin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxesKeyUp);
            // 
            // passwordEdit
            // 
            this.passwordEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.passwordEdit.EditValue = "";
            this.passwordEdit.Location = new System.Drawing.Point(458, 26);
            this.passwordEdit.Name = "teiPassword";
            this.passwordEdit.Properties.PasswordChar = '*';
            this.passwordEdit.Size = new System.Drawing.Size(189, 20);
            this.passwordEdit.StyleController = this.layoutControl;
            this.passwordEdit.TabIndex = 4;
            this.passwordEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxesKeyUp);
            // 
            // deviceFileList
            // 
            this.deviceFileList.Location = new System.Drawing.Point(8, 108);
            this.deviceFileList.Name = "grdLogs";
            this.deviceFileList.Size = new System.Drawing.Size(869, 250);
            this.deviceFileList.TabIndex = 8;
            // 
            // hostEdit
            // 
            this.hostEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hostEdit.EditValue = "C%:\\...";
            this.hostEdit.Location = new System.Drawing.Point(79, 2);
            this.hostEdit.Name = "cbexUploadProtocol";
            this.hostEdit.Properties.AllowRemoveMRUItems = false;
            this.hostEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.hostEdit.Properties.ValidateOnEnterKey = false;
            this.hostEdit.Properties.AddingMRUItem += new DevExpress.XtraEditors.Controls.AddingMRUItemEventHandler(this.OnAddingRecentItem);
            this.hostEdit.Properties.SelectedIndexChanged += new System.EventHandler(this.OnRecentSelectionChanged);
            this.hostEdit.Size = new System.Drawing.Size(298, 20);
            this.hostEdit.StyleController = this.layoutControl;
            this.hostEdit.TabIndex = 0;
            this.hostEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxesKeyUp);
            // 
            // loginEdit
            // 
            this.loginEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.loginEdit.EditValue = "";
            this.loginEdit.Location = new System.Drawing.Point(79, 26);
            this.loginEdit.Name = "cbexAgentGateway";
            this.loginEdit.Properties.AllowRemoveMRUItems = false;
            this.loginEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.loginEdit.Properties.ValidateOnEnterKey = false;
            this.loginEdit.Properties.SelectedIndexChanged += new System.EventHandler(this.OnRecentConnectionPicked);
            this.loginEdit.Size = new System.Drawing.Size(298, 20);
            this.loginEdit.StyleController = this.layoutControl;
            this.loginEdit.TabIndex = 3;
            this.loginEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxesKeyUp);
            // 
            // addedFiles
            // 
            this.addedFiles.Location = new System.Drawing.Point(8, 108);
            this.addedFiles.Name = "listTable";
            this.addedFiles.Size = new System.Drawing.Size(869, 250);
            this.addedFiles.TabIndex = 3;
            // 
            // geoFenceFileList
            // 
            this.geoFenceFileList.Location = new System.Drawing.Point(8, 108);
            this.geoFenceFileList.Name = "grdBackUp";
            this.geoFenceFileList.Size = new System.Drawing.Size(869, 250);
            this.geoFenceFileList.TabIndex = 2;
            // 
            // remoteFiles
            // 
            this.remoteFiles.Location = new System.Drawing.Point(8, 108);
            this.remoteFiles.Name = "grdFiles";
            this.remoteFiles.Size = new System.Drawing.Size(869, 250);
            this.remoteFiles.TabIndex = 0;
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "Get.png");
            // 
            // rootGroup
            // 
            this.rootGroup.CustomizationFormText = "layoutControlGroup1";
            this.rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootGroup.GroupBordersVisible = false;
            this.rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedGroup,
            this.hostItem,
            this.portItem,
            this.useLocalServerItem,
            this.loginItem,
            this.loginDropDownItem,
            this.moduleItem,
            this.passwordItem,
            this.spacerItem,
            this.useLocalServerEditItem});
            this.rootGroup.Name = "Root";
            this.rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.rootGroup.Size = new System.Drawing.Size(885, 366);
            this.rootGroup.TextVisible = false;
            // 
            // tabbedGroup
            // 
            this.tabbedGroup.CustomizationFormText = "tabbedControlGroup1";
            this.tabbedGroup.Location = new System.Drawing.Point(0, 74);
            this.tabbedGroup.Name = "tabbedControlGroup1";
            this.tabbedGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.tabbedGroup.SelectedTabPage = this.deviceGroup;
            this.tabbedGroup.Size = new System.Drawing.Size(885, 292);
            this.tabbedGroup.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.deviceGroup,
            this.schemeGroup,
            this.geoFenceGroup,
            this.taskGroup});
            // 
            // deviceGroup
            // 
            this.deviceGroup.CaptionImageOptions.SvgImage = ZennoDor.UI.Properties.Resources.xgx;
            this.deviceGroup.CustomizationFormText = "Log";
            this.deviceGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.deviceGroupItem});
            this.deviceGroup.Location = new System.Drawing.Point(0, 0);
            this.deviceGroup.Name = "layoutControlGroup5";
            this.deviceGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.deviceGroup.Size = new System.Drawing.Size(873, 254);
            this.deviceGroup.Text = "Log";
            // 
            // deviceGroupItem
            // 
            this.deviceGroupItem.Control = this.deviceFileList;
            this.deviceGroupItem.CustomizationFormText = "layoutControlItem9";
            this.deviceGroupItem.Location = new System.Drawing.Point(0, 0);
            this.deviceGroupItem.Name = "layoutControlItem9";
            this.deviceGroupItem.Size = new System.Drawing.Size(873, 254);
            this.deviceGroupItem.TextSize = new System.Drawing.Size(0, 0);
            this.deviceGroupItem.TextVisible = false;
            // 
            // schemeGroup
            // 
            this.schemeGroup.CaptionImageOptions.SvgImage = ZennoDor.UI.Properties.Resources.xdo;
            this.schemeGroup.CustomizationFormText = "Files";
            this.schemeGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.schemeGroupItem});
            this.schemeGroup.Location = new System.Drawing.Point(0, 0);
            this.schemeGroup.Name = "layoutControlGroup4";
            this.schemeGroup.Size = new System.Drawing.Size(873, 254);
            this.schemeGroup.Text = "Files";
            // 
            // schemeGroupItem
            // 
            this.schemeGroupItem.Control = this.remoteFiles;
            this.schemeGroupItem.CustomizationFormText = "layoutControlItem8";
            this.schemeGroupItem.Location = new System.Drawing.Point(0, 0);
            this.schemeGroupItem.Name = "layoutControlItem8";
            this.schemeGroupItem.Size = new System.Drawing.Size(873, 254);
            this.schemeGroupItem.TextSize = new System.Drawing.Size(0, 0);
            this.schemeGroupItem.TextVisible = false;
            // 
            // geoFenceGroup
            // 
            this.geoFenceGroup.CaptionImageOptions.ImageIndex = 0;
            this.geoFenceGroup.CustomizationFormText = "layoutControlGroup2";
            this.geoFenceGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.geoFenceGroupItem});
            this.geoFenceGroup.Location = new System.Drawing.Point(0, 0);
            this.geoFenceGroup.Name = "layoutControlGroup2";
            this.geoFenceGroup.Size = new System.Drawing.Size(873, 254);
            this.geoFenceGroup.Text = "layoutControlGroup2";
            this.geoFenceGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // geoFenceGroupItem
            // 
            this.geoFenceGroupItem.Control = this.geoFenceFileList;
            this.geoFenceGroupItem.CustomizationFormText = "Description";
            this.geoFenceGroupItem.Location = new System.Drawing.Point(0, 0);
            this.geoFenceGroupItem.Name = "Description";
            this.geoFenceGroupItem.Size = new System.Drawing.Size(873, 254);
            this.geoFenceGroupItem.TextSize = new System.Drawing.Size(0, 0);
            this.geoFenceGroupItem.TextVisible = false;
            // 
            // taskGroup
            // 
            this.taskGroup.CaptionImageOptions.SvgImage = ZennoDor.UI.Properties.Resources.xfc;
            this.taskGroup.CustomizationFormText = "Droplet Files";
            this.taskGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.driverFileListItem});
            this.taskGroup.Location = new System.Drawing.Point(0, 0);
            this.taskGroup.Name = "layoutControlGroup3";
            this.taskGroup.Size = new System.Drawing.Size(873, 254);
            this.taskGroup.Text = "Droplet Files";
            // 
            // driverFileListItem
            // 
            this.driverFileListItem.Control = this.addedFiles;
            this.driverFileListItem.CustomizationFormText = "layoutControlItem7";
            this.driverFileListItem.Location = new System.Drawing.Point(0, 0);
            this.driverFileListItem.Name = "layoutControlItem7";
            this.driverFileListItem.Size = new System.Drawing.Size(873, 254);
            this.driverFileListItem.TextSize = new System.Drawing.Size(0, 0);
            this.driverFileListItem.TextVisible = false;
            // 
            // hostItem
            // 
            this.hostItem.Control = this.hostEdit;
            this.hostItem.CustomizationFormText = "Host:";
            this.hostItem.Location = new System.Drawing.Point(0, 0);
            this.hostItem.MaxSize = new System.Drawing.Size(0, 24);
            this.hostItem.MinSize = new System.Drawing.Size(122, 24);
            this.hostItem.Name = "layoutControlItem4";
            this.hostItem.Size = new System.Drawing.Size(379, 24);
            this.hostItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.hostItem.Text = "Host:";
            this.hostItem.TextSize = new System.Drawing.Size(65, 13);
            // 
            // portItem
            // 
            this.portItem.Control = this.loginEdit;
            this.portItem.CustomizationFormText = "Helper Options:";
            this.portItem.Location = new System.Drawing.Point(0, 24);
            this.portItem.MaxSize = new System.Drawing.Size(0, 26);
            this.portItem.MinSize = new System.Drawing.Size(122, 26);
            this.portItem.Name = "layoutControlItem12";
            this.portItem.Size = new System.Drawing.Size(379, 26);
            this.portItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.portItem.Text = "Agent:";
            this.portItem.TextSize = new System.Drawing.Size(65, 13);
            // 
            // useLocalServerItem
            // 
            this.useLocalServerItem.Control = this.loginDropDown;
            this.useLocalServerItem.CustomizationFormText = "layoutControlItem15";
            this.useLocalServerItem.Location = new System.Drawing.Point(744, 24);
            this.useLocalServerItem.MaxSize = new System.Drawing.Size(141, 26);
            this.useLocalServerItem.MinSize = new System.Drawing.Size(141, 26);
            this.useLocalServerItem.Name = "layoutControlItem15";
            this.useLocalServerItem.Size = new System.Drawing.Size(141, 26);
            this.useLocalServerItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.useLocalServerItem.TextSize = new System.Drawing.Size(0, 0);
            this.useLocalServerItem.TextVisible = false;
            // 
            // loginItem
            // 
            this.loginItem.Control = this.passwordEdit;
            this.loginItem.CustomizationFormText = "Password:";
            this.loginItem.Location = new System.Drawing.Point(379, 24);
            this.loginItem.MinSize = new System.Drawing.Size(105, 24);
            this.loginItem.Name = "layoutControlItem3";
            this.loginItem.Size = new System.Drawing.Size(270, 26);
            this.loginItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.loginItem.Text = "Password:";
            this.loginItem.TextSize = new System.Drawing.Size(65, 13);
            // 
            // loginDropDownItem
            // 
            this.loginDropDownItem.Control = this.moduleLookUp;
            this.loginDropDownItem.Location = new System.Drawing.Point(0, 50);
            this.loginDropDownItem.MaxSize = new System.Drawing.Size(0, 24);
            this.loginDropDownItem.MinSize = new System.Drawing.Size(122, 24);
            this.loginDropDownItem.Name = "layoutControlItem13";
            this.loginDropDownItem.Size = new System.Drawing.Size(379, 24);
            this.loginDropDownItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.loginDropDownItem.Text = "Options:";
            this.loginDropDownItem.TextSize = new System.Drawing.Size(65, 13);
            // 
            // moduleItem
            // 
            this.moduleItem.Control = this.includeDependenciesCheck;
            this.moduleItem.CustomizationFormText = "layoutControlItem11";
            this.moduleItem.Location = new System.Drawing.Point(744, 0);
            this.moduleItem.MinSize = new System.Drawing.Size(109, 23);
            this.moduleItem.Name = "layoutControlItem11";
            this.moduleItem.Size = new System.Drawing.Size(141, 24);
            this.moduleItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.moduleItem.TextSize = new System.Drawing.Size(0, 0);
            this.moduleItem.TextVisible = false;
            // 
            // passwordItem
            // 
            this.passwordItem.Control = this.portSpin;
            this.passwordItem.CustomizationFormText = "Timeout:";
            this.passwordItem.Location = new System.Drawing.Point(379, 0);
            this.passwordItem.MaxSize = new System.Drawing.Size(0, 24);
            this.passwordItem.MinSize = new System.Drawing.Size(122, 24);
            this.passwordItem.Name = "layoutControlItem1";
            this.passwordItem.Size = new System.Drawing.Size(365, 24);
            this.passwordItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.passwordItem.Text = "Timeout:";
            this.passwordItem.TextSize = new System.Drawing.Size(65, 13);
            // 
            // spacerItem
            // 
            this.spacerItem.AllowHotTrack = false;
            this.spacerItem.Location = new System.Drawing.Point(379, 50);
            this.spacerItem.Name = "layoutControlItem5";
            this.spacerItem.Size = new System.Drawing.Size(506, 24);
            this.spacerItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // useLocalServerEditItem
            // 
            this.useLocalServerEditItem.Control = this.saveRecentCheck;
            this.useLocalServerEditItem.Location = new System.Drawing.Point(649, 24);
            this.useLocalServerEditItem.Name = "layoutControlItem16";
            this.useLocalServerEditItem.Size = new System.Drawing.Size(95, 26);
            this.useLocalServerEditItem.TextSize = new System.Drawing.Size(0, 0);
            this.useLocalServerEditItem.TextVisible = false;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(5, 373);
            this.progressBar.Name = "progressBarControl1";
            this.progressBar.Size = new System.Drawing.Size(541, 18);
            this.progressBar.TabIndex = 13;
            this.progressBar.Visible = false;
            // 
            // statusLabel
            // 
            this.statusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.statusLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.statusLabel.Location = new System.Drawing.Point(548, 376);
            this.statusLabel.Name = "lblSelected";
            this.statusLabel.Size = new System.Drawing.Size(169, 13);
            this.statusLabel.TabIndex = 25;
            // 
            // SyncWithServer
            // 
            this.AcceptButton = this.syncButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(887, 402);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.layoutControl);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.syncButton);
            this.IconOptions.ShowIcon = false;
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(700, 330);
            this.Name = "SyncWithServer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Sync with Server";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CancelPendingLoad);
            this.Load += new System.EventHandler(this.LoadSchemeFiles);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.saveRecentCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.includeDependenciesCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.portSpin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deviceGroupItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.schemeGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.schemeGroupItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.geoFenceGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.geoFenceGroupItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.taskGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.driverFileListItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.portItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useLocalServerItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginDropDownItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.useLocalServerEditItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
