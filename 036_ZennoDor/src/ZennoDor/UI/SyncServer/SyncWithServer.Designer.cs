using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraTreeList;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoDor.UI.SyncServer
{
    public partial class SyncWithServer : XtraForm
    {
        #region Standard Methods

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SyncWithServer));
            this.syncButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.SavePasswordCheck = new DevExpress.XtraEditors.CheckEdit();
            this.serverLookUp = new DevExpress.XtraEditors.TreeListLookUpEdit();
            this.serverTreeList = new DevExpress.XtraTreeList.TreeList();
            this.overwriteCheck = new DevExpress.XtraEditors.CheckEdit();
            this.optionsButton = new DevExpress.XtraEditors.DropDownButton();
            this.PortEdit = new DevExpress.XtraEditors.SpinEdit();
            this.PasswordEdit = new DevExpress.XtraEditors.TextEdit();
            this.moduleFiles = new ZennoDor.UI.SyncServer.FileList();
            this.HostEdit = new DevExpress.XtraEditors.MRUEdit();
            this.LoginEdit = new DevExpress.XtraEditors.MRUEdit();
            this.deleteCandidates = new ZennoDor.UI.SyncServer.FileList();
            this.mapFiles = new ZennoDor.UI.SyncServer.FileList();
            this.downloadCandidates = new ZennoDor.UI.SyncServer.FileList();
            this.imageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.rootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedGroup = new DevExpress.XtraLayout.TabbedControlGroup();
            this.mapsGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.progressItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.moduleGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.moduleItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.optionsLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.schemeItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.fileGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.pageFilesItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.hostItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.portItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.recentLoginItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.loginItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.overwriteItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.recentHostItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.passwordItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.spacerItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.autoOpenItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.progressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.statusLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SavePasswordCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverLookUp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.overwriteCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PasswordEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HostEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LoginEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapsGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.schemeItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageFilesItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.portItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recentLoginItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.overwriteItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recentHostItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoOpenItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // syncButton
            // 
            this.syncButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.syncButton.Enabled = false;
            this.syncButton.Location = new System.Drawing.Point(720, 371);
            this.syncButton.Name = "btnValidate";
            this.syncButton.Size = new System.Drawing.Size(75, 23);
            this.syncButton.TabIndex = 1;
            this.syncButton.Text = "OK";
            this.syncButton.Click += new System.EventHandler(this.RunSyncAsync);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(803, 371);
            this.cancelButton.Name = "btnCancel";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.OnCloseClick);
            // 
            // layoutControl
            // 
            this.layoutControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.layoutControl.Controls.Add(this.SavePasswordCheck);
            this.layoutControl.Controls.Add(this.serverLookUp);
            this.layoutControl.Controls.Add(this.overwriteCheck);
            this.layoutControl.Controls.Add(this.optionsButton);
            this.layoutControl.Controls.Add(this.PortEdit);
            this.layoutControl.Controls.Add(this.PasswordEdit);
            this.layoutControl.Controls.Add(this.moduleFiles);
            this.layoutControl.Controls.Add(this.HostEdit);
            this.layoutControl.Controls.Add(this.LoginEdit);
            this.layoutControl.Controls.Add(this.deleteCandidates);
            this.layoutControl.Controls.Add(this.mapFiles);
            this.layoutControl.Controls.Add(this.downloadCandidates);
            this.layoutControl.Images = this.imageCollection;
            this.layoutControl.Location = new System.Drawing.Point(1, 1);
            this.layoutControl.Name = "layoutControl1";
            this.layoutControl.Root = this.rootGroup;
            this.layoutControl.Size = new System.Drawing.Size(885, 366);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl1";
            // 
            // SavePasswordCheck
            // 
            this.SavePasswordCheck.Location = new System.Drawing.Point(651, 26);
            this.SavePasswordCheck.Name = "ceDeliverToAutoGRAPH";
            this.SavePasswordCheck.Properties.Caption = "AutoGRAPH Database";
            this.SavePasswordCheck.Size = new System.Drawing.Size(91, 20);
            this.SavePasswordCheck.StyleController = this.layoutControl;
            this.SavePasswordCheck.TabIndex = 5;
            this.SavePasswordCheck.CheckedChanged += new System.EventHandler(this.OnRemoveRecentClicked);
            // 
            // serverLookUp
            // 
            this.serverLookUp.EditValue = "";
            this.serverLookUp.Enabled = false;
            this.serverLookUp.Location = new System.Drawing.Point(79, 52);
            this.serverLookUp.Name = "tleParent";
            this.serverLookUp.Properties.AutoComplete = false;
            this.serverLookUp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.serverLookUp.Properties.DisplayMember = "Test_Identification_Parameters";
            this.serverLookUp.Properties.ImmediatePopup = true;
            this.serverLookUp.Properties.NullText = "";
            this.serverLookUp.Properties.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.serverLookUp.Properties.PopupFormMinSize = new System.Drawing.Size(20, 20);
            this.serverLookUp.Properties.PopupFormSize = new System.Drawing.Size(0, 150);
            this.serverLookUp.Properties.PopupSizeable = false;
            this.serverLookUp.Properties.ShowFooter = false;
            this.serverLookUp.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.serverLookUp.Properties.TreeList = this.serverTreeList;
            this.serverLookUp.Properties.ValueMember = "Test_Identification_Parameters";
            this.serverLookUp.Size = new System.Drawing.Size(298, 20);
            this.serverLookUp.StyleController = this.layoutControl;
            this.serverLookUp.TabIndex = 7;
            this.serverLookUp.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.OnSchemePopupOpening);
            this.serverLookUp.CloseUp += new DevExpress.XtraEditors.Controls.CloseUpEventHandler(this.OnSchemeCloseUp);
            // 
            // serverTreeList
            // 
            this.serverTreeList.KeyFieldName = "Test_Identification_Parameters";
            this.serverTreeList.Location = new System.Drawing.Point(0, 0);
            this.serverTreeList.Name = "treeList1";
            this.serverTreeList.OptionsBehavior.Editable = false;
            this.serverTreeList.OptionsMenu.ShowExpandCollapseItems = false;
            this.serverTreeList.OptionsView.ShowColumns = false;
            this.serverTreeList.OptionsView.ShowHorzLines = false;
            this.serverTreeList.OptionsView.ShowIndentAsRowStyle = true;
            this.serverTreeList.OptionsView.ShowIndicator = false;
            this.serverTreeList.OptionsView.ShowVertLines = false;
            this.serverTreeList.ParentFieldName = "Main_SequentialID";
            this.serverTreeList.RootValue = "-1";
            this.serverTreeList.Size = new System.Drawing.Size(400, 200);
            this.serverTreeList.TabIndex = 0;
            // 
            // overwriteCheck
            // 
            this.overwriteCheck.Location = new System.Drawing.Point(746, 2);
            this.overwriteCheck.Name = "ceOpenFtpStructure";
            this.overwriteCheck.Properties.Caption = "Open Folder";
            this.overwriteCheck.Size = new System.Drawing.Size(137, 20);
            this.overwriteCheck.StyleController = this.layoutControl;
            this.overwriteCheck.TabIndex = 2;
            this.overwriteCheck.CheckedChanged += new System.EventHandler(this.OnAdvancedCheckChanged);
            // 
            // optionsButton
            // 
            this.optionsButton.AutoWidthInLayoutControl = true;
            this.optionsButton.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.optionsButton.Location = new System.Drawing.Point(746, 26);
            this.optionsButton.Name = "ddbServerAddresses";
            this.optionsButton.Size = new System.Drawing.Size(137, 22);
            this.optionsButton.StyleController = this.layoutControl;
            this.optionsButton.TabIndex = 6;
            this.optionsButton.Text = "Select IP Address";
            this.optionsButton.Click += new System.EventHandler(this.OnSyncClick);
            // 
            // PortEdit
            // 
            this.PortEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PortEdit.EditValue = new decimal(new int[] {
            2230,
            0,
            0,
            0});
            this.PortEdit.Location = new System.Drawing.Point(458, 2);
            this.PortEdit.Name = "seServerPort";
            this.PortEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.PortEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.PortEdit.Properties.IsFloatValue = false;
            this.PortEdit.Properties.Mask.EditMask = "N00";
            this.PortEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
            this.PortEdit.Properties.Mask.ShowPlaceHolders = false;
            this.PortEdit.Properties.MaxValue = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.PortEdit.Properties.MinValue = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.PortEdit.Size = new System.Drawing.Size(284, 20);
            this.PortEdit.StyleController = this.layoutControl;
            this.PortEdit.TabIndex = 1;
            this.PortEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnEditKeyUp);
            // 
            // PasswordEdit
            // 
            this.PasswordEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PasswordEdit.EditValue = "";
            this.PasswordEdit.Location = new System.Drawing.Point(458, 26);
            this.PasswordEdit.Name = "txtNewFolder";
            this.PasswordEdit.Properties.PasswordChar = '*';
            this.PasswordEdit.Size = new System.Drawing.Size(189, 20);
            this.PasswordEdit.StyleController = this.layoutControl;
            this.PasswordEdit.TabIndex = 4;
            this.PasswordEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnEditKeyUp);
            // 
            // moduleFiles
            // 
            this.moduleFiles.Location = new System.Drawing.Point(8, 108);
            this.moduleFiles.Name = "fileListToDeliver";
            this.moduleFiles.Size = new System.Drawing.Size(869, 250);
            this.moduleFiles.TabIndex = 8;
            // 
            // HostEdit
            // 
            this.HostEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.HostEdit.EditValue = "";
            this.HostEdit.Location = new System.Drawing.Point(79, 2);
            this.HostEdit.Name = "mruFtpIpAddress";
            this.HostEdit.Properties.AllowRemoveMRUItems = false;
            this.HostEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.HostEdit.Properties.ValidateOnEnterKey = false;
            this.HostEdit.Properties.AddingMRUItem += new DevExpress.XtraEditors.Controls.AddingMRUItemEventHandler(this.OnAddingServerHistory);
            this.HostEdit.Properties.SelectedIndexChanged += new System.EventHandler(this.OnServerChanged);
            this.HostEdit.Size = new System.Drawing.Size(298, 20);
            this.HostEdit.StyleController = this.layoutControl;
            this.HostEdit.TabIndex = 0;
            this.HostEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnEditKeyUp);
            // 
            // LoginEdit
            // 
            this.LoginEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LoginEdit.EditValue = "";
            this.LoginEdit.Location = new System.Drawing.Point(79, 26);
            this.LoginEdit.Name = "mruServerAddress";
            this.LoginEdit.Properties.AllowRemoveMRUItems = false;
            this.LoginEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.LoginEdit.Properties.ValidateOnEnterKey = false;
            this.LoginEdit.Properties.SelectedIndexChanged += new System.EventHandler(this.OnSchemeSelectedChanged);
            this.LoginEdit.Size = new System.Drawing.Size(298, 20);
            this.LoginEdit.StyleController = this.layoutControl;
            this.LoginEdit.TabIndex = 3;
            this.LoginEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnEditKeyUp);
            // 
            // deleteCandidates
            // 
            this.deleteCandidates.Location = new System.Drawing.Point(8, 108);
            this.deleteCandidates.Name = "fileListFtpDevice";
            this.deleteCandidates.Size = new System.Drawing.Size(869, 250);
            this.deleteCandidates.TabIndex = 3;
            // 
            // mapFiles
            // 
            this.mapFiles.Location = new System.Drawing.Point(8, 108);
            this.mapFiles.Name = "fileListFromServer";
            this.mapFiles.Size = new System.Drawing.Size(869, 250);
            this.mapFiles.TabIndex = 2;
            // 
            // downloadCandidates
            // 
            this.downloadCandidates.Location = new System.Drawing.Point(8, 108);
            this.downloadCandidates.Name = "fileListOpenFromServer";
            this.downloadCandidates.Size = new System.Drawing.Size(869, 250);
            this.downloadCandidates.TabIndex = 0;
            // 
            // imageCollection
            // 
            this.imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ImageCollection1.ImageStream")));
            this.imageCollection.Images.SetKeyName(0, "360033535651s.png");
            // 
            // rootGroup
            // 
            this.rootGroup.CustomizationFormText = "rootGroup";
            this.rootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootGroup.GroupBordersVisible = false;
            this.rootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedGroup,
            this.hostItem,
            this.portItem,
            this.recentLoginItem,
            this.loginItem,
            this.overwriteItem,
            this.recentHostItem,
            this.passwordItem,
            this.spacerItem,
            this.autoOpenItem});
            this.rootGroup.Name = "Root";
            this.rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.rootGroup.Size = new System.Drawing.Size(885, 366);
            this.rootGroup.TextVisible = false;
            // 
            // tabbedGroup
            // 
            this.tabbedGroup.CustomizationFormText = "tabbedGroup";
            this.tabbedGroup.Location = new System.Drawing.Point(0, 74);
            this.tabbedGroup.Name = "tabbedGroup";
            this.tabbedGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.tabbedGroup.SelectedTabPage = this.mapsGroup;
            this.tabbedGroup.Size = new System.Drawing.Size(885, 292);
            this.tabbedGroup.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.mapsGroup,
            this.moduleGroup,
            this.optionsLayoutGroup,
            this.fileGroup});
            // 
            // mapsGroup
            // 
            this.mapsGroup.CaptionImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.office2013_application_background_svg_size;
            this.mapsGroup.CustomizationFormText = "Receive";
            this.mapsGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.progressItem});
            this.mapsGroup.Location = new System.Drawing.Point(0, 0);
            this.mapsGroup.Name = "layoutControlGroup2";
            this.mapsGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.mapsGroup.Size = new System.Drawing.Size(873, 254);
            this.mapsGroup.Text = "Receive";
            // 
            // progressItem
            // 
            this.progressItem.Control = this.moduleFiles;
            this.progressItem.CustomizationFormText = "layoutControlItem3__";
            this.progressItem.Location = new System.Drawing.Point(0, 0);
            this.progressItem.Name = "layoutControlItem3__";
            this.progressItem.Size = new System.Drawing.Size(873, 254);
            this.progressItem.TextSize = new System.Drawing.Size(0, 0);
            this.progressItem.TextVisible = false;
            // 
            // moduleGroup
            // 
            this.moduleGroup.CaptionImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.office2013_face_id_svg_size;
            this.moduleGroup.CustomizationFormText = "Approve Request";
            this.moduleGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.moduleItem});
            this.moduleGroup.Location = new System.Drawing.Point(0, 0);
            this.moduleGroup.Name = "layoutControlGroup1";
            this.moduleGroup.Size = new System.Drawing.Size(873, 254);
            this.moduleGroup.Text = "Approve Request";
            // 
            // moduleItem
            // 
            this.moduleItem.Control = this.downloadCandidates;
            this.moduleItem.CustomizationFormText = "layoutControlItem3___";
            this.moduleItem.Location = new System.Drawing.Point(0, 0);
            this.moduleItem.Name = "layoutControlItem3___";
            this.moduleItem.Size = new System.Drawing.Size(873, 254);
            this.moduleItem.TextSize = new System.Drawing.Size(0, 0);
            this.moduleItem.TextVisible = false;
            // 
            // optionsLayoutGroup
            // 
            this.optionsLayoutGroup.CaptionImageOptions.ImageIndex = 0;
            this.optionsLayoutGroup.CustomizationFormText = "Open Database";
            this.optionsLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.schemeItem});
            this.optionsLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.optionsLayoutGroup.Name = "layoutControlItem1_";
            this.optionsLayoutGroup.Size = new System.Drawing.Size(873, 254);
            this.optionsLayoutGroup.Text = "Open Database";
            this.optionsLayoutGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // schemeItem
            // 
            this.schemeItem.Control = this.mapFiles;
            this.schemeItem.CustomizationFormText = "layoutControlItem3_";
            this.schemeItem.Location = new System.Drawing.Point(0, 0);
            this.schemeItem.Name = "layoutControlItem3_";
            this.schemeItem.Size = new System.Drawing.Size(873, 254);
            this.schemeItem.TextSize = new System.Drawing.Size(0, 0);
            this.schemeItem.TextVisible = false;
            // 
            // fileGroup
            // 
            this.fileGroup.CaptionImageOptions.SvgImage = global::ZennoDor.UI.Properties.Resources.fileGroupImage;
            this.fileGroup.CustomizationFormText = "Open Folder";
            this.fileGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.pageFilesItem});
            this.fileGroup.Location = new System.Drawing.Point(0, 0);
            this.fileGroup.Name = "fileGroup";
            this.fileGroup.Size = new System.Drawing.Size(873, 254);
            this.fileGroup.Text = "Open Folder";
            // 
            // pageFilesItem
            // 
            this.pageFilesItem.Control = this.deleteCandidates;
            this.pageFilesItem.CustomizationFormText = "layoutControlItem4_";
            this.pageFilesItem.Location = new System.Drawing.Point(0, 0);
            this.pageFilesItem.Name = "layoutControlItem4_";
            this.pageFilesItem.Size = new System.Drawing.Size(873, 254);
            this.pageFilesItem.TextSize = new System.Drawing.Size(0, 0);
            this.pageFilesItem.TextVisible = false;
            // 
            // hostItem
            // 
            this.hostItem.Control = this.HostEdit;
            this.hostItem.CustomizationFormText = "Search:";
            this.hostItem.Location = new System.Drawing.Point(0, 0);
            this.hostItem.MaxSize = new System.Drawing.Size(0, 24);
            this.hostItem.MinSize = new System.Drawing.Size(122, 24);
            this.hostItem.Name = "layoutControlItem1";
            this.hostItem.Size = new System.Drawing.Size(379, 24);
            this.hostItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.hostItem.Text = "Search:";
            this.hostItem.TextSize = new System.Drawing.Size(65, 13);
            // 
            // portItem
            // 
            this.portItem.Control = this.LoginEdit;
            this.portItem.CustomizationFormText = "Folder Name:";
            this.portItem.Location = new System.Drawing.Point(0, 24);
            this.portItem.MaxSize = new System.Drawing.Size(0, 26);
            this.portItem.MinSize = new System.Drawing.Size(122, 26);
            this.portItem.Name = "layoutControlItem2";
            this.portItem.Size = new System.Drawing.Size(379, 26);
            this.portItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.portItem.Text = "New Database:";
            this.portItem.TextSize = new System.Drawing.Size(65, 13);
            // 
            // recentLoginItem
            // 
            this.recentLoginItem.Control = this.optionsButton;
            this.recentLoginItem.CustomizationFormText = "layoutControlItem8";
            this.recentLoginItem.Location = new System.Drawing.Point(744, 24);
            this.recentLoginItem.MaxSize = new System.Drawing.Size(141, 26);
            this.recentLoginItem.MinSize = new System.Drawing.Size(141, 26);
            this.recentLoginItem.Name = "layoutControlItem8";
            this.recentLoginItem.Size = new System.Drawing.Size(141, 26);
            this.recentLoginItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.recentLoginItem.TextSize = new System.Drawing.Size(0, 0);
            this.recentLoginItem.TextVisible = false;
            // 
            // loginItem
            // 
            this.loginItem.Control = this.PasswordEdit;
            this.loginItem.CustomizationFormText = "Password:";
            this.loginItem.Location = new System.Drawing.Point(379, 24);
            this.loginItem.MinSize = new System.Drawing.Size(105, 24);
            this.loginItem.Name = "layoutControlItem9";
            this.loginItem.Size = new System.Drawing.Size(270, 26);
            this.loginItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.loginItem.Text = "Password:";
            this.loginItem.TextSize = new System.Drawing.Size(65, 13);
            // 
            // overwriteItem
            // 
            this.overwriteItem.Control = this.serverLookUp;
            this.overwriteItem.Location = new System.Drawing.Point(0, 50);
            this.overwriteItem.MaxSize = new System.Drawing.Size(0, 24);
            this.overwriteItem.MinSize = new System.Drawing.Size(122, 24);
            this.overwriteItem.Name = "layoutControlItem24";
            this.overwriteItem.Size = new System.Drawing.Size(379, 24);
            this.overwriteItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.overwriteItem.Text = "Parent: ";
            this.overwriteItem.TextSize = new System.Drawing.Size(65, 13);
            // 
            // recentHostItem
            // 
            this.recentHostItem.Control = this.overwriteCheck;
            this.recentHostItem.CustomizationFormText = "recentHostItem";
            this.recentHostItem.Location = new System.Drawing.Point(744, 0);
            this.recentHostItem.MinSize = new System.Drawing.Size(109, 23);
            this.recentHostItem.Name = "recentHostItem";
            this.recentHostItem.Size = new System.Drawing.Size(141, 24);
            this.recentHostItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.recentHostItem.TextSize = new System.Drawing.Size(0, 0);
            this.recentHostItem.TextVisible = false;
            // 
            // passwordItem
            // 
            this.passwordItem.Control = this.PortEdit;
            this.passwordItem.CustomizationFormText = "Port:";
            this.passwordItem.Location = new System.Drawing.Point(379, 0);
            this.passwordItem.MaxSize = new System.Drawing.Size(0, 24);
            this.passwordItem.MinSize = new System.Drawing.Size(122, 24);
            this.passwordItem.Name = "layoutControlItem18";
            this.passwordItem.Size = new System.Drawing.Size(365, 24);
            this.passwordItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.passwordItem.Text = "Port:";
            this.passwordItem.TextSize = new System.Drawing.Size(65, 13);
            // 
            // spacerItem
            // 
            this.spacerItem.AllowHotTrack = false;
            this.spacerItem.Location = new System.Drawing.Point(379, 50);
            this.spacerItem.Name = "layoutControlItem10";
            this.spacerItem.Size = new System.Drawing.Size(506, 24);
            this.spacerItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // autoOpenItem
            // 
            this.autoOpenItem.Control = this.SavePasswordCheck;
            this.autoOpenItem.Location = new System.Drawing.Point(649, 24);
            this.autoOpenItem.Name = "layoutControlItem26";
            this.autoOpenItem.Size = new System.Drawing.Size(95, 26);
            this.autoOpenItem.TextSize = new System.Drawing.Size(0, 0);
            this.autoOpenItem.TextVisible = false;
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
            this.statusLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.statusLabel.Location = new System.Drawing.Point(548, 376);
            this.statusLabel.Name = "labelControl1";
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
            this.Text = "AutoGRAPH Database Transfer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
            this.Load += new System.EventHandler(this.HandleFormLoad);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SavePasswordCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverLookUp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.overwriteCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PasswordEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HostEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LoginEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mapsGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.moduleItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.schemeItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageFilesItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.portItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recentLoginItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.overwriteItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recentHostItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spacerItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoOpenItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBar.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
