namespace ZennoDor.UI.SyncServer;

partial class UploadSchema
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition styleFormatCondition1 = new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UploadSchema));
        this.colDevices = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(ZennoDor.SyncServer.WaitForm1), true, true);
        this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
        this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
        this.btnUpload = new DevExpress.XtraEditors.SimpleButton();
        this.btnAGConnectParam = new DevExpress.XtraEditors.DropDownButton();
        this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
        this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
        this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        this.treeList1 = new DevExpress.XtraTreeList.TreeList();
        this.colLogin = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this.colStatus = new DevExpress.XtraTreeList.Columns.TreeListColumn();
        this.imgListTree = new DevExpress.Utils.ImageCollection(this.components);
        this.spinAGPortEdit = new DevExpress.XtraEditors.SpinEdit();
        this.txtAGPassword = new DevExpress.XtraEditors.TextEdit();
        this.cmbAGLink = new DevExpress.XtraEditors.MRUEdit();
        this.cmbAGLogin = new DevExpress.XtraEditors.MRUEdit();
        this.comboBox1 = new DevExpress.XtraEditors.LookUpEdit();
        this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
        this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
        this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
        this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
        this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
        this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
        this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
        this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
        this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
        this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
        this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
        this.tasksLabelControl = new DevExpress.XtraEditors.LabelControl();
        this.toolTipController1 = new DevExpress.Utils.ToolTipController(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
        this.layoutControl1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.treeList1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.imgListTree)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.spinAGPortEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtAGPassword.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cmbAGLink.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.cmbAGLogin.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
        this.SuspendLayout();
        // 
        // colDevices
        // 
        this.colDevices.AppearanceCell.Options.UseTextOptions = true;
        this.colDevices.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colDevices.AppearanceHeader.Options.UseTextOptions = true;
        this.colDevices.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.colDevices.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
        this.colDevices.Caption = "Приборы";
        this.colDevices.FieldName = "Devices";
        this.colDevices.Name = "colDevices";
        this.colDevices.OptionsColumn.FixedWidth = true;
        this.colDevices.OptionsFilter.AllowAutoFilter = false;
        this.colDevices.OptionsFilter.AllowFilter = false;
        this.colDevices.Visible = true;
        this.colDevices.VisibleIndex = 2;
        this.colDevices.Width = 60;
        // 
        // splashScreenManager1
        // 
        this.splashScreenManager1.ClosingDelay = 500;
        // 
        // btnCancel
        // 
        this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.btnCancel.Location = new System.Drawing.Point(419, 293);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(98, 22);
        this.btnCancel.StyleController = this.layoutControl1;
        this.btnCancel.TabIndex = 7;
        this.btnCancel.Text = "Отмена";
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // layoutControl1
        // 
        this.layoutControl1.Controls.Add(this.btnCancel);
        this.layoutControl1.Controls.Add(this.btnUpload);
        this.layoutControl1.Controls.Add(this.btnAGConnectParam);
        this.layoutControl1.Controls.Add(this.treeList1);
        this.layoutControl1.Controls.Add(this.spinAGPortEdit);
        this.layoutControl1.Controls.Add(this.txtAGPassword);
        this.layoutControl1.Controls.Add(this.cmbAGLink);
        this.layoutControl1.Controls.Add(this.cmbAGLogin);
        this.layoutControl1.Controls.Add(this.comboBox1);
        this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.layoutControl1.Location = new System.Drawing.Point(0, 0);
        this.layoutControl1.Name = "groupBox5";
        this.layoutControl1.Root = this.layoutControlGroup1;
        this.layoutControl1.Size = new System.Drawing.Size(519, 317);
        this.layoutControl1.TabIndex = 44;
        this.layoutControl1.Text = "groupBox5";
        // 
        // btnUpload
        // 
        this.btnUpload.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.btnUpload.Location = new System.Drawing.Point(313, 293);
        this.btnUpload.Name = "btnUpload";
        this.btnUpload.Size = new System.Drawing.Size(102, 22);
        this.btnUpload.StyleController = this.layoutControl1;
        this.btnUpload.TabIndex = 6;
        this.btnUpload.Text = "Выгрузить";
        this.btnUpload.Click += new System.EventHandler(this.btSaveChange_Click);
        // 
        // btnAGConnectParam
        // 
        this.btnAGConnectParam.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.btnAGConnectParam.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
        this.btnAGConnectParam.DropDownControl = this.popupMenu1;
        this.btnAGConnectParam.Location = new System.Drawing.Point(421, 26);
        this.btnAGConnectParam.Name = "dbtW2AGRightTSetup";
        this.btnAGConnectParam.Size = new System.Drawing.Size(96, 22);
        this.btnAGConnectParam.StyleController = this.layoutControl1;
        this.btnAGConnectParam.TabIndex = 4;
        this.btnAGConnectParam.Text = "Проверка";
        this.btnAGConnectParam.Click += new System.EventHandler(this.btnAGConnectParam_Click);
        // 
        // popupMenu1
        // 
        this.popupMenu1.Manager = this.barManager1;
        this.popupMenu1.Name = "popupMenu1";
        // 
        // barManager1
        // 
        this.barManager1.DockControls.Add(this.barDockControlTop);
        this.barManager1.DockControls.Add(this.barDockControlBottom);
        this.barManager1.DockControls.Add(this.barDockControlLeft);
        this.barManager1.DockControls.Add(this.barDockControlRight);
        this.barManager1.Form = this;
        // 
        // barDockControlTop
        // 
        this.barDockControlTop.CausesValidation = false;
        this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
        this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
        this.barDockControlTop.Manager = this.barManager1;
        this.barDockControlTop.Size = new System.Drawing.Size(519, 0);
        // 
        // barDockControlBottom
        // 
        this.barDockControlBottom.CausesValidation = false;
        this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.barDockControlBottom.Location = new System.Drawing.Point(0, 317);
        this.barDockControlBottom.Manager = this.barManager1;
        this.barDockControlBottom.Size = new System.Drawing.Size(519, 0);
        // 
        // barDockControlLeft
        // 
        this.barDockControlLeft.CausesValidation = false;
        this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
        this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
        this.barDockControlLeft.Manager = this.barManager1;
        this.barDockControlLeft.Size = new System.Drawing.Size(0, 317);
        // 
        // barDockControlRight
        // 
        this.barDockControlRight.CausesValidation = false;
        this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
        this.barDockControlRight.Location = new System.Drawing.Point(519, 0);
        this.barDockControlRight.Manager = this.barManager1;
        this.barDockControlRight.Size = new System.Drawing.Size(0, 317);
        // 
        // treeList1
        // 
        this.treeList1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
        | System.Windows.Forms.AnchorStyles.Left
        | System.Windows.Forms.AnchorStyles.Right;
        this.treeList1.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
        this.colLogin,
        this.colStatus,
        this.colDevices});
        styleFormatCondition1.Appearance.ForeColor = System.Drawing.Color.Silver;
        styleFormatCondition1.Appearance.Options.UseForeColor = true;
        styleFormatCondition1.Column = this.colDevices;
        styleFormatCondition1.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
        styleFormatCondition1.Value1 = 0;
        this.treeList1.FormatConditions.AddRange(new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition[] {
        styleFormatCondition1});
        this.treeList1.ImageIndexFieldName = "Icon";
        this.treeList1.KeyFieldName = "Login";
        this.treeList1.Location = new System.Drawing.Point(0, 50);
        this.treeList1.Name = "treeUsers";
        this.treeList1.OptionsBehavior.Editable = false;
        this.treeList1.OptionsMenu.ShowExpandCollapseItems = false;
        this.treeList1.OptionsView.CheckBoxStyle = DevExpress.XtraTreeList.DefaultNodeCheckBoxStyle.Check;
        this.treeList1.OptionsView.ShowAutoFilterRow = true;
        this.treeList1.OptionsView.ShowIndicator = false;
        this.treeList1.OptionsView.ShowVertLines = false;
        this.treeList1.ParentFieldName = "ParentID";
        this.treeList1.SelectImageList = this.imgListTree;
        this.treeList1.Size = new System.Drawing.Size(519, 241);
        this.treeList1.TabIndex = 5;
        this.treeList1.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeList1_AfterCheckNode);
        // 
        // colLogin
        // 
        this.colLogin.Caption = "Login";
        this.colLogin.FieldName = "Login";
        this.colLogin.MinWidth = 52;
        this.colLogin.Name = "colLogin";
        this.colLogin.OptionsColumn.AllowEdit = false;
        this.colLogin.OptionsColumn.ReadOnly = true;
        this.colLogin.SortOrder = System.Windows.Forms.SortOrder.Ascending;
        this.colLogin.Visible = true;
        this.colLogin.VisibleIndex = 0;
        this.colLogin.Width = 91;
        // 
        // colStatus
        // 
        this.colStatus.Caption = "Размер";
        this.colStatus.FieldName = "Data";
        this.colStatus.Name = "colFileSize";
        this.colStatus.Visible = true;
        this.colStatus.VisibleIndex = 1;
        // 
        // imgListTree
        // 
        this.imgListTree.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imgListTree.ImageStream")));
        this.imgListTree.InsertImage(global::ZennoDor.UI.Properties.Resources.xkw, "0", typeof(global::ZennoDor.UI.Properties.Resources), 0);
        this.imgListTree.Images.SetKeyName(0, "0");
        this.imgListTree.InsertImage(global::ZennoDor.UI.Properties.Resources.xky, "1", typeof(global::ZennoDor.UI.Properties.Resources), 1);
        this.imgListTree.Images.SetKeyName(1, "1");
        this.imgListTree.InsertImage(global::ZennoDor.UI.Properties.Resources.xkx, "2", typeof(global::ZennoDor.UI.Properties.Resources), 2);
        this.imgListTree.Images.SetKeyName(2, "2");
        // 
        // spinAGPortEdit
        // 
        this.spinAGPortEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.spinAGPortEdit.EditValue = new decimal(new int[] {
        2230,
        0,
        0,
        0});
        this.spinAGPortEdit.Location = new System.Drawing.Point(288, 2);
        this.spinAGPortEdit.Name = "spinAGPortEdit";
        this.spinAGPortEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.spinAGPortEdit.Properties.IsFloatValue = false;
        this.spinAGPortEdit.Properties.Mask.EditMask = "[0-9]{1,6}";
        this.spinAGPortEdit.Properties.MaxValue = new decimal(new int[] {
        65000,
        0,
        0,
        0});
        this.spinAGPortEdit.Properties.MinValue = new decimal(new int[] {
        1,
        0,
        0,
        0});
        this.spinAGPortEdit.Size = new System.Drawing.Size(69, 20);
        this.spinAGPortEdit.StyleController = this.layoutControl1;
        this.spinAGPortEdit.TabIndex = 1;
        this.spinAGPortEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditLoginForm_KeyUp);
        // 
        // txtAGPassword
        // 
        this.txtAGPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.txtAGPassword.EditValue = "<DEFAULT_CREDENTIAL>";
        this.txtAGPassword.Location = new System.Drawing.Point(288, 26);
        this.txtAGPassword.Name = "txtAGPassword";
        this.txtAGPassword.Properties.PasswordChar = '*';
        this.txtAGPassword.Size = new System.Drawing.Size(129, 20);
        this.txtAGPassword.StyleController = this.layoutControl1;
        this.txtAGPassword.TabIndex = 3;
        this.txtAGPassword.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditLoginForm_KeyUp);
        // 
        // cmbAGLink
        // 
        this.cmbAGLink.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
        | System.Windows.Forms.AnchorStyles.Right;
        this.cmbAGLink.EditValue = "Сервер 1";
        this.cmbAGLink.Location = new System.Drawing.Point(79, 2);
        this.cmbAGLink.Name = "cmbAGLink";
        this.cmbAGLink.Properties.AllowRemoveMRUItems = false;
        this.cmbAGLink.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.cmbAGLink.Properties.ValidateOnEnterKey = false;
        this.cmbAGLink.Properties.AddingMRUItem += new DevExpress.XtraEditors.Controls.AddingMRUItemEventHandler(this.EditLoginForm_Properties_AddingMRUItem);
        this.cmbAGLink.Properties.SelectedIndexChanged += new System.EventHandler(this.GetSelectedMRUEditItem);
        this.cmbAGLink.Size = new System.Drawing.Size(128, 20);
        this.cmbAGLink.StyleController = this.layoutControl1;
        this.cmbAGLink.TabIndex = 0;
        this.cmbAGLink.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditLoginForm_KeyUp);
        // 
        // cmbAGLogin
        // 
        this.cmbAGLogin.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left
        | System.Windows.Forms.AnchorStyles.Right;
        this.cmbAGLogin.EditValue = "<DEFAULT_CREDENTIAL>";
        this.cmbAGLogin.Location = new System.Drawing.Point(79, 26);
        this.cmbAGLogin.Name = "cmbAGLogin";
        this.cmbAGLogin.Properties.AllowRemoveMRUItems = false;
        this.cmbAGLogin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.cmbAGLogin.Properties.ValidateOnEnterKey = false;
        this.cmbAGLogin.Properties.SelectedIndexChanged += new System.EventHandler(this.GetSelectedLogin);
        this.cmbAGLogin.Size = new System.Drawing.Size(128, 20);
        this.cmbAGLogin.StyleController = this.layoutControl1;
        this.cmbAGLogin.TabIndex = 2;
        this.cmbAGLogin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditLoginForm_KeyUp);
        // 
        // comboBox1
        // 
        this.comboBox1.Location = new System.Drawing.Point(50, 293);
        this.comboBox1.Name = "comboBox1";
        this.comboBox1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
        new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.comboBox1.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
        new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name")});
        this.comboBox1.Properties.DisplayMember = "Name";
        this.comboBox1.Properties.NullText = "";
        this.comboBox1.Properties.PopupFormMinSize = new System.Drawing.Size(10, 10);
        this.comboBox1.Properties.PopupSizeable = false;
        this.comboBox1.Properties.ShowFooter = false;
        this.comboBox1.Properties.ShowHeader = false;
        this.comboBox1.Size = new System.Drawing.Size(259, 20);
        this.comboBox1.StyleController = this.layoutControl1;
        this.comboBox1.TabIndex = 31;
        this.comboBox1.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.comboBox1_QueryPopUp);
        // 
        // layoutControlGroup1
        // 
        this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        this.layoutControlGroup1.GroupBordersVisible = false;
        this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
        this.layoutControlItem2,
        this.layoutControlItem3,
        this.layoutControlItem4,
        this.layoutControlItem5,
        this.layoutControlItem7,
        this.emptySpaceItem1,
        this.layoutControlItem1,
        this.layoutControlItem9,
        this.layoutControlItem6,
        this.layoutControlItem8});
        this.layoutControlGroup1.Name = "Root";
        this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        this.layoutControlGroup1.Size = new System.Drawing.Size(519, 317);
        this.layoutControlGroup1.TextVisible = false;
        // 
        // layoutControlItem2
        // 
        this.layoutControlItem2.Control = this.cmbAGLink;
        this.layoutControlItem2.Location = new System.Drawing.Point(0, 0);
        this.layoutControlItem2.Name = "layoutControlItem2";
        this.layoutControlItem2.Size = new System.Drawing.Size(209, 24);
        this.layoutControlItem2.Text = "Сервер";
        this.layoutControlItem2.TextSize = new System.Drawing.Size(65, 13);
        // 
        // layoutControlItem3
        // 
        this.layoutControlItem3.Control = this.spinAGPortEdit;
        this.layoutControlItem3.Location = new System.Drawing.Point(209, 0);
        this.layoutControlItem3.Name = "layoutControlItem3";
        this.layoutControlItem3.Size = new System.Drawing.Size(150, 24);
        this.layoutControlItem3.Text = "Порт";
        this.layoutControlItem3.TextSize = new System.Drawing.Size(65, 13);
        // 
        // layoutControlItem4
        // 
        this.layoutControlItem4.Control = this.cmbAGLogin;
        this.layoutControlItem4.Location = new System.Drawing.Point(0, 24);
        this.layoutControlItem4.Name = "layoutControlItem4";
        this.layoutControlItem4.Size = new System.Drawing.Size(209, 26);
        this.layoutControlItem4.Text = "Пользователь";
        this.layoutControlItem4.TextSize = new System.Drawing.Size(65, 13);
        // 
        // layoutControlItem5
        // 
        this.layoutControlItem5.Control = this.txtAGPassword;
        this.layoutControlItem5.Location = new System.Drawing.Point(209, 24);
        this.layoutControlItem5.MaxSize = new System.Drawing.Size(0, 24);
        this.layoutControlItem5.MinSize = new System.Drawing.Size(54, 24);
        this.layoutControlItem5.Name = "layoutControlItem5";
        this.layoutControlItem5.Size = new System.Drawing.Size(210, 26);
        this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        this.layoutControlItem5.Text = "Пароль";
        this.layoutControlItem5.TextSize = new System.Drawing.Size(65, 13);
        // 
        // layoutControlItem7
        // 
        this.layoutControlItem7.Control = this.treeList1;
        this.layoutControlItem7.Location = new System.Drawing.Point(0, 50);
        this.layoutControlItem7.Name = "layoutControlItem7";
        this.layoutControlItem7.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        this.layoutControlItem7.Size = new System.Drawing.Size(519, 241);
        this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
        this.layoutControlItem7.TextVisible = false;
        // 
        // emptySpaceItem1
        // 
        this.emptySpaceItem1.AllowHotTrack = false;
        this.emptySpaceItem1.Location = new System.Drawing.Point(359, 0);
        this.emptySpaceItem1.Name = "emptySpaceItem1";
        this.emptySpaceItem1.Size = new System.Drawing.Size(160, 24);
        this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
        // 
        // layoutControlItem1
        // 
        this.layoutControlItem1.Control = this.btnAGConnectParam;
        this.layoutControlItem1.Location = new System.Drawing.Point(419, 24);
        this.layoutControlItem1.MaxSize = new System.Drawing.Size(100, 26);
        this.layoutControlItem1.MinSize = new System.Drawing.Size(100, 26);
        this.layoutControlItem1.Name = "layoutControlItem1";
        this.layoutControlItem1.Size = new System.Drawing.Size(100, 26);
        this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
        this.layoutControlItem1.TextVisible = false;
        // 
        // layoutControlItem9
        // 
        this.layoutControlItem9.Control = this.btnUpload;
        this.layoutControlItem9.Location = new System.Drawing.Point(311, 291);
        this.layoutControlItem9.MaxSize = new System.Drawing.Size(106, 26);
        this.layoutControlItem9.MinSize = new System.Drawing.Size(106, 26);
        this.layoutControlItem9.Name = "layoutControlItem9";
        this.layoutControlItem9.Size = new System.Drawing.Size(106, 26);
        this.layoutControlItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
        this.layoutControlItem9.TextVisible = false;
        // 
        // layoutControlItem6
        // 
        this.layoutControlItem6.Control = this.btnCancel;
        this.layoutControlItem6.Location = new System.Drawing.Point(417, 291);
        this.layoutControlItem6.MaxSize = new System.Drawing.Size(102, 26);
        this.layoutControlItem6.MinSize = new System.Drawing.Size(102, 26);
        this.layoutControlItem6.Name = "layoutControlItem6";
        this.layoutControlItem6.Size = new System.Drawing.Size(102, 26);
        this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
        this.layoutControlItem6.TextVisible = false;
        // 
        // layoutControlItem8
        // 
        this.layoutControlItem8.Control = this.comboBox1;
        this.layoutControlItem8.Location = new System.Drawing.Point(0, 291);
        this.layoutControlItem8.Name = "layoutControlItem8";
        this.layoutControlItem8.Size = new System.Drawing.Size(311, 26);
        this.layoutControlItem8.Text = "Канал";
        this.layoutControlItem8.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
        this.layoutControlItem8.TextSize = new System.Drawing.Size(43, 13);
        this.layoutControlItem8.TextToControlDistance = 5;
        // 
        // tasksLabelControl
        // 
        this.tasksLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.tasksLabelControl.Location = new System.Drawing.Point(292, 8);
        this.tasksLabelControl.Name = "tasksLabelControl";
        this.tasksLabelControl.Size = new System.Drawing.Size(4, 13);
        this.tasksLabelControl.TabIndex = 18;
        this.tasksLabelControl.Text = "labelControl1";
        // 
        // toolTipController1
        // 
        this.toolTipController1.AllowHtmlText = true;
        // 
        // UploadSchema
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new System.Drawing.Size(519, 317);
        this.Controls.Add(this.layoutControl1);
        this.Controls.Add(this.tasksLabelControl);
        this.Controls.Add(this.barDockControlLeft);
        this.Controls.Add(this.barDockControlRight);
        this.Controls.Add(this.barDockControlBottom);
        this.Controls.Add(this.barDockControlTop);
        this.IconOptions.ShowIcon = false;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "UploadSchema";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Выгрузить на сервер";
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UploadSchema_FormClosing);
        this.Load += new System.EventHandler(this.EditLoginForm_Load);
        ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
        this.layoutControl1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.treeList1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.imgListTree)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.spinAGPortEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtAGPassword.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cmbAGLink.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.cmbAGLogin.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.comboBox1.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

    }

    #endregion
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private DevExpress.XtraTreeList.TreeList treeList1;
    private DevExpress.XtraEditors.SimpleButton btnUpload;
    private DevExpress.XtraTreeList.Columns.TreeListColumn colLogin;
    private DevExpress.Utils.ImageCollection imgListTree;
    private DevExpress.XtraEditors.LabelControl tasksLabelControl;
    private DevExpress.XtraEditors.SpinEdit spinAGPortEdit;
    private DevExpress.XtraEditors.TextEdit txtAGPassword;
    private DevExpress.XtraEditors.DropDownButton btnAGConnectParam;
    private DevExpress.XtraBars.PopupMenu popupMenu1;
    private DevExpress.XtraBars.BarManager barManager1;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraTreeList.Columns.TreeListColumn colDevices;
    private DevExpress.XtraTreeList.Columns.TreeListColumn colStatus;
    private DevExpress.Utils.ToolTipController toolTipController1;
    private DevExpress.XtraLayout.LayoutControl layoutControl1;
    private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
    private DevExpress.XtraEditors.MRUEdit cmbAGLink;
    private DevExpress.XtraEditors.MRUEdit cmbAGLogin;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
    private DevExpress.XtraEditors.LookUpEdit comboBox1;
}
