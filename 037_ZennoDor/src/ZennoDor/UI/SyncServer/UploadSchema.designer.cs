using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.StyleFormatConditions;

namespace ZennoDor.UI.SyncServer
{
    partial class UploadSchema
    {
        /// <summary>
        /// clean up resources being used.
        /// </summary>
        /// <param name="disposing"><c>true</c> if disposing; otherwise <c>false</c></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// This method is required for Designer support. Do not modify the 
        /// contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            StyleFormatCondition styleFormatCondition1 = new StyleFormatCondition();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadSchema));
            this.treeList1TreeListColumn = new TreeListColumn();
            this.splashScreenManager = new SplashScreenManager(this, typeof(ZennoDor.UI.SyncServer.WaitForm1), true, true);
            this.CancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControl1 = new LayoutControl();
            this.OkButton = new DevExpress.XtraEditors.SimpleButton();
            this.dropDownButton1 = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.topBarControl = new DevExpress.XtraBars.BarDockControl();
            this.bottomBarControl = new DevExpress.XtraBars.BarDockControl();
            this.leftBarControl = new DevExpress.XtraBars.BarDockControl();
            this.rightBarControl = new DevExpress.XtraBars.BarDockControl();
            this.treeList1 = new TreeList();
            this.treeList1TreeListColumn1 = new TreeListColumn();
            this.treeList1TreeListColumn2 = new TreeListColumn();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.textBoxPort = new DevExpress.XtraEditors.SpinEdit();
            this.textBoxPassword = new DevExpress.XtraEditors.TextEdit();
            this.mruHost = new DevExpress.XtraEditors.MRUEdit();
            this.mruLogin = new DevExpress.XtraEditors.MRUEdit();
            this.lookUpLayout = new DevExpress.XtraEditors.LookUpEdit();
            this.LayoutRoot = new LayoutControlGroup();
            this.item1 = new LayoutControlItem();
            this.item2 = new LayoutControlItem();
            this.item3 = new LayoutControlItem();
            this.item4 = new LayoutControlItem();
            this.item8 = new LayoutControlItem();
            this.emptySpaceItem1 = new EmptySpaceItem();
            this.item5 = new LayoutControlItem();
            this.item7 = new LayoutControlItem();
            this.item9 = new LayoutControlItem();
            this.item6 = new LayoutControlItem();
            this.labelControl = new DevExpress.XtraEditors.LabelControl();
            this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
            ((System.ComponentModel.ISupportInitialize)this.layoutControl1).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this.popupMenu1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.barManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.treeList1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.imageCollection1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.textBoxPort.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.textBoxPassword.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.mruHost.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.mruLogin.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.lookUpLayout.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.LayoutRoot).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.item1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.item2).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.item3).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.item4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.item8).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.emptySpaceItem1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.item5).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.item7).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.item9).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.item6).BeginInit();
            this.SuspendLayout();
            // 
            // treeList1TreeListColumn
            // 
            this.treeList1TreeListColumn.AppearanceCell.Options.UseTextOptions = true;
            this.treeList1TreeListColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeList1TreeListColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.treeList1TreeListColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.treeList1TreeListColumn.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.treeList1TreeListColumn.Caption = "Devices";
            this.treeList1TreeListColumn.FieldName = "Devices";
            this.treeList1TreeListColumn.Name = "treeList1TreeListColumn";
            this.treeList1TreeListColumn.OptionsColumn.FixedWidth = true;
            this.treeList1TreeListColumn.OptionsFilter.AllowAutoFilter = false;
            this.treeList1TreeListColumn.OptionsFilter.AllowFilter = false;
            this.treeList1TreeListColumn.Visible = true;
            this.treeList1TreeListColumn.VisibleIndex = 2;
            this.treeList1TreeListColumn.Width = 60;
            // 
            // splashScreenManager
            // 
            this.splashScreenManager.ClosingDelay = 500;
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(419, 293);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(98, 22);
            this.CancelButton.StyleController = this.layoutControl1;
            this.CancelButton.TabIndex = 7;
            this.CancelButton.Text = "CancelButton";
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.CancelButton);
            this.layoutControl1.Controls.Add(this.OkButton);
            this.layoutControl1.Controls.Add(this.dropDownButton1);
            this.layoutControl1.Controls.Add(this.treeList1);
            this.layoutControl1.Controls.Add(this.textBoxPort);
            this.layoutControl1.Controls.Add(this.textBoxPassword);
            this.layoutControl1.Controls.Add(this.mruHost);
            this.layoutControl1.Controls.Add(this.mruLogin);
            this.layoutControl1.Controls.Add(this.lookUpLayout);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.LayoutRoot;
            this.layoutControl1.Size = new System.Drawing.Size(519, 317);
            this.layoutControl1.TabIndex = 44;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // OkButton
            // 
            this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.OkButton.Location = new System.Drawing.Point(313, 293);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(102, 22);
            this.OkButton.StyleController = this.layoutControl1;
            this.OkButton.TabIndex = 6;
            this.OkButton.Text = "Ok";
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // dropDownButton1
            // 
            this.dropDownButton1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.dropDownButton1.DropDownArrowStyle = DropDownArrowStyle.Show;
            this.dropDownButton1.DropDownControl = this.popupMenu1;
            this.dropDownButton1.Location = new System.Drawing.Point(421, 26);
            this.dropDownButton1.Name = "dropDownButton1";
            this.dropDownButton1.Size = new System.Drawing.Size(96, 22);
            this.dropDownButton1.StyleController = this.layoutControl1;
            this.dropDownButton1.TabIndex = 4;
            this.dropDownButton1.Text = "▼";
            this.dropDownButton1.Click += new System.EventHandler(this.dropDownButton_Click);
            // 
            // popupMenu1
            // 
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.topBarControl);
            this.barManager1.DockControls.Add(this.bottomBarControl);
            this.barManager1.DockControls.Add(this.leftBarControl);
            this.barManager1.DockControls.Add(this.rightBarControl);
            this.barManager1.Form = this;
            // 
            // topBarControl
            // 
            this.topBarControl.CausesValidation = false;
            this.topBarControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.topBarControl.Location = new System.Drawing.Point(0, 0);
            this.topBarControl.Manager = this.barManager1;
            this.topBarControl.Size = new System.Drawing.Size(519, 0);
            // 
            // bottomBarControl
            // 
            this.bottomBarControl.CausesValidation = false;
            this.bottomBarControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomBarControl.Location = new System.Drawing.Point(0, 317);
            this.bottomBarControl.Manager = this.barManager1;
            this.bottomBarControl.Size = new System.Drawing.Size(519, 0);
            // 
            // leftBarControl
            // 
            this.leftBarControl.CausesValidation = false;
            this.leftBarControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftBarControl.Location = new System.Drawing.Point(0, 0);
            this.leftBarControl.Manager = this.barManager1;
            this.leftBarControl.Size = new System.Drawing.Size(0, 317);
            // 
            // rightBarControl
            // 
            this.rightBarControl.CausesValidation = false;
            this.rightBarControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightBarControl.Location = new System.Drawing.Point(519, 0);
            this.rightBarControl.Manager = this.barManager1;
            this.rightBarControl.Size = new System.Drawing.Size(0, 317);
            // 
            // treeList1
            // 
            this.treeList1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeList1TreeListColumn1,
            this.treeList1TreeListColumn2,
            this.treeList1TreeListColumn});
            styleFormatCondition1.Appearance.ForeColor = System.Drawing.Color.Silver;
            styleFormatCondition1.Appearance.Options.UseForeColor = true;
            styleFormatCondition1.Column = this.treeList1TreeListColumn;
            styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
            styleFormatCondition1.Value1 = 0;
            this.treeList1.FormatConditions.AddRange(new StyleFormatCondition[] {
            styleFormatCondition1});
            this.treeList1.ImageIndexFieldName = "IconIndex";
            this.treeList1.KeyFieldName = "Login";
            this.treeList1.Location = new System.Drawing.Point(0, 50);
            this.treeList1.Name = "treeList1";
            this.treeList1.OptionsBehavior.Editable = false;
            this.treeList1.OptionsMenu.ShowExpandCollapseItems = false;
            this.treeList1.OptionsView.CheckBoxStyle = DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check;
            this.treeList1.OptionsView.ShowAutoFilterRow = true;
            this.treeList1.OptionsView.ShowIndicator = false;
            this.treeList1.OptionsView.ShowVertLines = false;
            this.treeList1.ParentFieldName = "Parent";
            this.treeList1.SelectImageList = this.imageCollection1;
            this.treeList1.Size = new System.Drawing.Size(519, 241);
            this.treeList1.TabIndex = 5;
            this.treeList1.AfterCheckNode += new NodeEventHandler(this.treeList1_AfterCheckNode);
            // 
            // treeList1TreeListColumn1
            // 
            this.treeList1TreeListColumn1.Caption = "Login";
            this.treeList1TreeListColumn1.FieldName = "Login";
            this.treeList1TreeListColumn1.MinWidth = 52;
            this.treeList1TreeListColumn1.Name = "treeList1TreeListColumn1";
            this.treeList1TreeListColumn1.OptionsColumn.AllowEdit = false;
            this.treeList1TreeListColumn1.OptionsColumn.ReadOnly = true;
            this.treeList1TreeListColumn1.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.treeList1TreeListColumn1.Visible = true;
            this.treeList1TreeListColumn1.VisibleIndex = 0;
            this.treeList1TreeListColumn1.Width = 91;
            // 
            // treeList1TreeListColumn2
            // 
            this.treeList1TreeListColumn2.Caption = "Last Synchronization";
            this.treeList1TreeListColumn2.FieldName = "Data";
            this.treeList1TreeListColumn2.Name = "treeList1TreeListColumn2";
            this.treeList1TreeListColumn2.Visible = true;
            this.treeList1TreeListColumn2.VisibleIndex = 1;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            this.imageCollection1.InsertImage(global::ZennoDor.UI.Properties.Resources.user, "user", typeof(ZennoDor.UI.Properties.Resources), 0);
            this.imageCollection1.Images.SetKeyName(0, "user");
            this.imageCollection1.InsertImage(global::ZennoDor.UI.Properties.Resources.user_admin, "user_admin", typeof(ZennoDor.UI.Properties.Resources), 1);
            this.imageCollection1.Images.SetKeyName(1, "user_admin");
            this.imageCollection1.InsertImage(global::ZennoDor.UI.Properties.Resources.user_admin_two, "user_admin_two", typeof(ZennoDor.UI.Properties.Resources), 2);
            this.imageCollection1.Images.SetKeyName(2, "user_admin_two");
            // 
            // textBoxPort
            // 
            this.textBoxPort.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.textBoxPort.EditValue = new decimal(new int[] {
            2230,
            0,
            0,
            0});
            this.textBoxPort.Location = new System.Drawing.Point(288, 2);
            this.textBoxPort.Name = "textBoxPort";
            this.textBoxPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.textBoxPort.Properties.IsFloatValue = false;
            this.textBoxPort.Properties.Mask.EditMask = "N00";
            this.textBoxPort.Properties.MaxValue = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.textBoxPort.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.textBoxPort.Size = new System.Drawing.Size(69, 20);
            this.textBoxPort.StyleController = this.layoutControl1;
            this.textBoxPort.TabIndex = 1;
            this.textBoxPort.KeyUp += new System.Windows.Forms.KeyEventHandler(this.propertiesComboBoxEdit_KeyUp);
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.textBoxPassword.EditValue = "";
            this.textBoxPassword.Location = new System.Drawing.Point(288, 26);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.Properties.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(129, 20);
            this.textBoxPassword.StyleController = this.layoutControl1;
            this.textBoxPassword.TabIndex = 3;
            this.textBoxPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.propertiesComboBoxEdit_KeyUp);
            // 
            // mruHost
            // 
            this.mruHost.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.mruHost.EditValue = "Server & Port";
            this.mruHost.Location = new System.Drawing.Point(79, 2);
            this.mruHost.Name = "mruHost";
            this.mruHost.Properties.AllowRemoveMRUItems = false;
            this.mruHost.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.mruHost.Properties.ValidateOnEnterKey = false;
            this.mruHost.Properties.AddingMRUItem += new DevExpress.XtraEditors.Controls.AddingMRUItemEventHandler(this.mruHost_AddingMRUItem);
            this.mruHost.Properties.SelectedIndexChanged += new System.EventHandler(this.mruHost_SelectedIndexChanged);
            this.mruHost.Size = new System.Drawing.Size(128, 20);
            this.mruHost.StyleController = this.layoutControl1;
            this.mruHost.TabIndex = 0;
            this.mruHost.KeyUp += new System.Windows.Forms.KeyEventHandler(this.propertiesComboBoxEdit_KeyUp);
            // 
            // mruLogin
            // 
            this.mruLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.mruLogin.EditValue = "";
            this.mruLogin.Location = new System.Drawing.Point(79, 26);
            this.mruLogin.Name = "mruLogin";
            this.mruLogin.Properties.AllowRemoveMRUItems = false;
            this.mruLogin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.mruLogin.Properties.ValidateOnEnterKey = false;
            this.mruLogin.Properties.SelectedIndexChanged += new System.EventHandler(this.mruLogin_SelectedIndexChanged);
            this.mruLogin.Size = new System.Drawing.Size(128, 20);
            this.mruLogin.StyleController = this.layoutControl1;
            this.mruLogin.TabIndex = 2;
            this.mruLogin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.propertiesComboBoxEdit_KeyUp);
            // 
            // lookUpLayout
            // 
            this.lookUpLayout.Location = new System.Drawing.Point(50, 293);
            this.lookUpLayout.Name = "lookUpLayout";
            this.lookUpLayout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpLayout.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Login", "Login")});
            this.lookUpLayout.Properties.DisplayMember = "Login";
            this.lookUpLayout.Properties.NullText = "";
            this.lookUpLayout.Properties.PopupFormMinSize = new System.Drawing.Size(10, 10);
            this.lookUpLayout.Properties.PopupSizeable = false;
            this.lookUpLayout.Properties.ShowFooter = false;
            this.lookUpLayout.Properties.ShowHeader = false;
            this.lookUpLayout.Size = new System.Drawing.Size(259, 20);
            this.lookUpLayout.StyleController = this.layoutControl1;
            this.lookUpLayout.TabIndex = 31;
            this.lookUpLayout.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.lookUpLayout_QueryPopUp);
            // 
            // LayoutRoot
            // 
            this.LayoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.LayoutRoot.GroupBordersVisible = false;
            this.LayoutRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.item1,
            this.item2,
            this.item3,
            this.item4,
            this.item8,
            this.emptySpaceItem1,
            this.item5,
            this.item7,
            this.item9,
            this.item6});
            this.LayoutRoot.Name = "LayoutRoot";
            this.LayoutRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.LayoutRoot.Size = new System.Drawing.Size(519, 317);
            this.LayoutRoot.TextVisible = false;
            // 
            // item1
            // 
            this.item1.Control = this.mruHost;
            this.item1.Location = new System.Drawing.Point(0, 0);
            this.item1.Name = "item1";
            this.item1.Size = new System.Drawing.Size(209, 24);
            this.item1.Text = "Server:";
            this.item1.TextSize = new System.Drawing.Size(65, 13);
            // 
            // item2
            // 
            this.item2.Control = this.textBoxPort;
            this.item2.Location = new System.Drawing.Point(209, 0);
            this.item2.Name = "item2";
            this.item2.Size = new System.Drawing.Size(150, 24);
            this.item2.Text = "Port:";
            this.item2.TextSize = new System.Drawing.Size(65, 13);
            // 
            // item3
            // 
            this.item3.Control = this.mruLogin;
            this.item3.Location = new System.Drawing.Point(0, 24);
            this.item3.Name = "item3";
            this.item3.Size = new System.Drawing.Size(209, 26);
            this.item3.Text = "Local path:";
            this.item3.TextSize = new System.Drawing.Size(65, 13);
            // 
            // item4
            // 
            this.item4.Control = this.textBoxPassword;
            this.item4.Location = new System.Drawing.Point(209, 24);
            this.item4.MaxSize = new System.Drawing.Size(0, 24);
            this.item4.MinSize = new System.Drawing.Size(54, 24);
            this.item4.Name = "item4";
            this.item4.Size = new System.Drawing.Size(210, 26);
            this.item4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.item4.Text = "Password:";
            this.item4.TextSize = new System.Drawing.Size(65, 13);
            // 
            // item8
            // 
            this.item8.Control = this.treeList1;
            this.item8.Location = new System.Drawing.Point(0, 50);
            this.item8.Name = "item8";
            this.item8.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.item8.Size = new System.Drawing.Size(519, 241);
            this.item8.TextSize = new System.Drawing.Size(0, 0);
            this.item8.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(359, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(160, 24);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // item5
            // 
            this.item5.Control = this.dropDownButton1;
            this.item5.Location = new System.Drawing.Point(419, 24);
            this.item5.MaxSize = new System.Drawing.Size(100, 26);
            this.item5.MinSize = new System.Drawing.Size(100, 26);
            this.item5.Name = "item5";
            this.item5.Size = new System.Drawing.Size(100, 26);
            this.item5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.item5.TextSize = new System.Drawing.Size(0, 0);
            this.item5.TextVisible = false;
            // 
            // item7
            // 
            this.item7.Control = this.OkButton;
            this.item7.Location = new System.Drawing.Point(311, 291);
            this.item7.MaxSize = new System.Drawing.Size(106, 26);
            this.item7.MinSize = new System.Drawing.Size(106, 26);
            this.item7.Name = "item7";
            this.item7.Size = new System.Drawing.Size(106, 26);
            this.item7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.item7.TextSize = new System.Drawing.Size(0, 0);
            this.item7.TextVisible = false;
            // 
            // item9
            // 
            this.item9.Control = this.CancelButton;
            this.item9.Location = new System.Drawing.Point(417, 291);
            this.item9.MaxSize = new System.Drawing.Size(102, 26);
            this.item9.MinSize = new System.Drawing.Size(102, 26);
            this.item9.Name = "item9";
            this.item9.Size = new System.Drawing.Size(102, 26);
            this.item9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.item9.TextSize = new System.Drawing.Size(0, 0);
            this.item9.TextVisible = false;
            // 
            // item6
            // 
            this.item6.Control = this.lookUpLayout;
            this.item6.Location = new System.Drawing.Point(0, 291);
            this.item6.Name = "item6";
            this.item6.Size = new System.Drawing.Size(311, 26);
            this.item6.Text = "Login:";
            this.item6.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.item6.TextSize = new System.Drawing.Size(43, 13);
            this.item6.TextToControlDistance = 5;
            // 
            // labelControl
            // 
            this.labelControl.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.labelControl.Location = new System.Drawing.Point(292, 8);
            this.labelControl.Name = "labelControl";
            this.labelControl.Size = new System.Drawing.Size(4, 13);
            this.labelControl.TabIndex = 18;
            this.labelControl.Text = "";
            // 
            // toolTipController1
            // 
            this.toolTipController1.AllowHtmlText = true;
            // 
            // UploadSchema
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            base.CancelButton = this.CancelButton;
            this.ClientSize = new System.Drawing.Size(519, 317);
            this.Controls.Add(this.layoutControl1);
            this.Controls.Add(this.labelControl);
            this.Controls.Add(this.leftBarControl);
            this.Controls.Add(this.rightBarControl);
            this.Controls.Add(this.bottomBarControl);
            this.Controls.Add(this.topBarControl);
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadSchema";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Schemes Synchronization";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UploadSchema_FormClosing);
            this.Load += new System.EventHandler(this.UploadSchema_Load);
            ((System.ComponentModel.ISupportInitialize)this.layoutControl1).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this.popupMenu1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.barManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.treeList1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.imageCollection1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.textBoxPort.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.textBoxPassword.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.mruHost.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.mruLogin.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.lookUpLayout.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.LayoutRoot).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.item1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.item2).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.item3).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.item4).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.item8).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.emptySpaceItem1).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.item5).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.item7).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.item9).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.item6).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private SplashScreenManager splashScreenManager;

        private TreeList treeList1;
        private SpinEdit textBoxPort;
        private TextEdit textBoxPassword;
        private LabelControl labelControl;
        private DropDownButton dropDownButton1;
        private PopupMenu popupMenu1;
        private BarManager barManager1;
        private BarDockControl topBarControl;
        private BarDockControl rightBarControl;
        private BarDockControl bottomBarControl;
        private BarDockControl leftBarControl;
        private TreeListColumn treeList1TreeListColumn;
        private TreeListColumn treeList1TreeListColumn1;
        private TreeListColumn treeList1TreeListColumn2;
        private ToolTipController toolTipController1;
        private LayoutControl layoutControl1;
        private LayoutControlGroup LayoutRoot;
        private LayoutControlItem item1;
        private LayoutControlItem item2;
        private LayoutControlItem item3;
        private LayoutControlItem item4;
        private LayoutControlItem item5;
        private LayoutControlItem item6;
        private MRUEdit mruHost;
        private MRUEdit mruLogin;
        private LookUpEdit lookUpLayout;
        private EmptySpaceItem emptySpaceItem1;
        private LayoutControlItem item8;
        private ImageCollection imageCollection1;
        private new SimpleButton CancelButton;
        private SimpleButton OkButton;
        private LayoutControlItem item7;
        private LayoutControlItem item9;
    }
}
