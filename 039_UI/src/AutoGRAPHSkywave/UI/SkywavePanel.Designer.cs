using System; 


namespace AutoGRAPHSkywave.UI
{
    partial class SkywavePanel
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.TabbedControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup5;
        private DevExpress.XtraEditors.SimpleButton SendMessageBtn;
        private DevExpress.XtraEditors.CheckEdit TestMode;
        private DevExpress.XtraEditors.LookUpEdit MessageTypeList;
        private DevExpress.XtraLayout.LayoutControlItem _mType;
        private DevExpress.XtraLayout.LayoutControlItem _Test;
        private DevExpress.XtraLayout.LayoutControlItem _gType;
        private DevExpress.XtraLayout.LayoutControlGroup Logsgroup;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnM;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnT;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumnType;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.TextEdit TargetDeviceShowTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem _DeviceName;
        private DevExpress.XtraEditors.TextEdit TargetDeviceIDTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit2;
        private DevExpress.XtraEditors.SimpleButton sLogin;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private System.Windows.Forms.BindingSource bindingSource1;
        private DevExpress.XtraEditors.SpinEdit SpinValidityTime;
        private DevExpress.XtraEditors.SpinEdit SpinResendNum;
        private DevExpress.XtraEditors.SpinEdit SpinDeliveryTime;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem12;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem11;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;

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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.SpinValidityTime = new DevExpress.XtraEditors.SpinEdit();
            this.SpinResendNum = new DevExpress.XtraEditors.SpinEdit();
            this.SpinDeliveryTime = new DevExpress.XtraEditors.SpinEdit();
            this.buttonEdit2 = new DevExpress.XtraEditors.ButtonEdit();
            this.sLogin = new DevExpress.XtraEditors.SimpleButton();
            this.TargetDeviceIDTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.TargetDeviceShowTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumnT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.gridColumnType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SendMessageBtn = new DevExpress.XtraEditors.SimpleButton();
            this.TestMode = new DevExpress.XtraEditors.CheckEdit();
            this.MessageTypeList = new DevExpress.XtraEditors.LookUpEdit();
            Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.TabbedControlGroup();
            this.layoutControlGroup5 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this._DeviceName = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            this._Test = new DevExpress.XtraLayout.LayoutControlItem();
            this._gType = new DevExpress.XtraLayout.LayoutControlItem();
            this._mType = new DevExpress.XtraLayout.LayoutControlItem();
            this.Logsgroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SpinValidityTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpinResendNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpinDeliveryTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TargetDeviceIDTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TargetDeviceShowTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TestMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MessageTypeList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._DeviceName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._Test)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._gType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._mType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Logsgroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.SpinValidityTime);
            this.layoutControl1.Controls.Add(this.SpinResendNum);
            this.layoutControl1.Controls.Add(this.SpinDeliveryTime);
            this.layoutControl1.Controls.Add(this.buttonEdit2);
            this.layoutControl1.Controls.Add(this.sLogin);
            this.layoutControl1.Controls.Add(this.TargetDeviceIDTextEdit);
            this.layoutControl1.Controls.Add(this.TargetDeviceShowTextEdit);
            this.layoutControl1.Controls.Add(this.gridControl1);
            this.layoutControl1.Controls.Add(this.SendMessageBtn);
            this.layoutControl1.Controls.Add(this.TestMode);
            this.layoutControl1.Controls.Add(this.MessageTypeList);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = Root;
            this.layoutControl1.Size = new System.Drawing.Size(637, 404);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // SpinValidityTime
            // 
            this.SpinValidityTime.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.SpinValidityTime.Location = new System.Drawing.Point(184, 84);
            this.SpinValidityTime.Name = "SpinValidityTime";
            this.SpinValidityTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.SpinValidityTime.Properties.IsFloatValue = false;
            this.SpinValidityTime.Properties.Mask.EditMask = "N00";
            this.SpinValidityTime.Size = new System.Drawing.Size(76, 20);
            this.SpinValidityTime.StyleController = this.layoutControl1;
            this.SpinValidityTime.TabIndex = 16;
            // 
            // SpinResendNum
            // 
            this.SpinResendNum.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.SpinResendNum.Location = new System.Drawing.Point(307, 84);
            this.SpinResendNum.Name = "SpinResendNum";
            this.SpinResendNum.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.SpinResendNum.Properties.IsFloatValue = false;
            this.SpinResendNum.Properties.Mask.EditMask = "N00";
            this.SpinResendNum.Size = new System.Drawing.Size(73, 20);
            this.SpinResendNum.StyleController = this.layoutControl1;
            this.SpinResendNum.TabIndex = 15;
            // 
            // SpinDeliveryTime
            // 
            this.SpinDeliveryTime.EditValue = new decimal(new int[] { 120, 0, 0, 0 });
            this.SpinDeliveryTime.Location = new System.Drawing.Point(53, 84);
            this.SpinDeliveryTime.Name = "SpinDeliveryTime";
            this.SpinDeliveryTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.SpinDeliveryTime.Properties.IsFloatValue = false;
            this.SpinDeliveryTime.Properties.Mask.EditMask = "N00";
            this.SpinDeliveryTime.Size = new System.Drawing.Size(82, 20);
            this.SpinDeliveryTime.StyleController = this.layoutControl1;
            this.SpinDeliveryTime.TabIndex = 14;
            // 
            // buttonEdit2
            // 
            this.buttonEdit2.Location = new System.Drawing.Point(60, 34);
            this.buttonEdit2.Name = "buttonEdit2";
            this.buttonEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.buttonEdit2.Properties.ReadOnly = true;
            this.buttonEdit2.Size = new System.Drawing.Size(451, 20);
            this.buttonEdit2.StyleController = this.layoutControl1;
            this.buttonEdit2.TabIndex = 13;
            // 
            // sLogin
            // 
            this.sLogin.Location = new System.Drawing.Point(515, 34);
            this.sLogin.Name = "sLogin";
            this.sLogin.Size = new System.Drawing.Size(111, 22);
            this.sLogin.StyleController = this.layoutControl1;
            this.sLogin.TabIndex = 12;
            this.sLogin.Text = "发送消息";
            this.sLogin.Click += new System.EventHandler(this.sLogin_Click);
            // 
            // TargetDeviceIDTextEdit
            // 
            this.TargetDeviceIDTextEdit.Location = new System.Drawing.Point(524, 34);
            this.TargetDeviceIDTextEdit.Name = "TargetDeviceIDTextEdit";
            this.TargetDeviceIDTextEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.TargetDeviceIDTextEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.TargetDeviceIDTextEdit.Size = new System.Drawing.Size(102, 20);
            this.TargetDeviceIDTextEdit.StyleController = this.layoutControl1;
            this.TargetDeviceIDTextEdit.TabIndex = 11;
            // 
            // TargetDeviceShowTextEdit
            // 
            this.TargetDeviceShowTextEdit.Location = new System.Drawing.Point(94, 34);
            this.TargetDeviceShowTextEdit.Name = "TargetDeviceShowTextEdit";
            this.TargetDeviceShowTextEdit.Properties.ReadOnly = true;
            this.TargetDeviceShowTextEdit.Size = new System.Drawing.Size(368, 20);
            this.TargetDeviceShowTextEdit.StyleController = this.layoutControl1;
            this.TargetDeviceShowTextEdit.TabIndex = 10;
            // 
            // gridControl1
            // 
            this.gridControl1.DataSource = this.bindingSource1;
            this.gridControl1.Location = new System.Drawing.Point(11, 108);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repositoryItemCheckEdit1 });
            this.gridControl1.Size = new System.Drawing.Size(615, 285);
            this.gridControl1.TabIndex = 9;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumnM,
            this.gridColumnT,
            this.gridColumnType,
            this.gridColumn1,
            this.gridColumn2});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.OptionsView.ShowIndicator = false;
            this.gridView1.CustomDrawCell += gridView_CustomDrawCell;
            // 
            // gridColumnM
            // 
            this.gridColumnM.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnM.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnM.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnM.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnM.Caption = ResourceStrings.LookupString(33467);
            this.gridColumnM.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
            this.gridColumnM.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.gridColumnM.FieldName = "DT";
            this.gridColumnM.Name = "gridColumnM";
            this.gridColumnM.OptionsColumn.FixedWidth = true;
            this.gridColumnM.Visible = true;
            this.gridColumnM.VisibleIndex = 0;
            this.gridColumnM.Width = 100;
            // 
            // gridColumnT
            // 
            this.gridColumnT.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumnT.AppearanceHeader.TextOptions.Trimming = DevExpress.Utils.Trimming.None;
            this.gridColumnT.Caption = "设备";
            this.gridColumnT.FieldName = "DeviceName";
            this.gridColumnT.Name = "gridColumnT";
            this.gridColumnT.OptionsColumn.FixedWidth = true;
            this.gridColumnT.Visible = true;
            this.gridColumnT.VisibleIndex = 1;
            this.gridColumnT.Width = 45;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // gridColumnType
            // 
            this.gridColumnType.Caption = "消息类型";
            this.gridColumnType.FieldName = "MsgType";
            this.gridColumnType.Name = "gridColumnType";
            this.gridColumnType.Visible = true;
            this.gridColumnType.VisibleIndex = 2;
            this.gridColumnType.Width = 204;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "发送";
            this.gridColumn1.ColumnEdit = this.repositoryItemCheckEdit1;
            this.gridColumn1.FieldName = "IsDelivery";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 3;
            this.gridColumn1.Width = 111;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "acknowledgeFlag";
            this.gridColumn2.FieldName = "acknowledgeFlag";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 4;
            this.gridColumn2.Width = 153;
            // 
            // SendMessageBtn
            // 
            this.SendMessageBtn.AutoWidthInLayoutControl = true;
            this.SendMessageBtn.Location = new System.Drawing.Point(511, 58);
            this.SendMessageBtn.Name = "SendMessageBtn";
            this.SendMessageBtn.Size = new System.Drawing.Size(115, 22);
            this.SendMessageBtn.StyleController = this.layoutControl1;
            this.SendMessageBtn.TabIndex = 7;
            this.SendMessageBtn.Text = "发送消息";
            this.SendMessageBtn.Click += new System.EventHandler(this.SendMessageBtnClick);
            // 
            // TestMode
            // 
            this.TestMode.Enabled = false;
            this.TestMode.Location = new System.Drawing.Point(384, 84);
            this.TestMode.Name = "TestMode";
            this.TestMode.Properties.Caption = "测试模式";
            this.TestMode.Size = new System.Drawing.Size(242, 20);
            this.TestMode.StyleController = this.layoutControl1;
            this.TestMode.TabIndex = 6;
            // 
            // MessageTypeList
            // 
            this.MessageTypeList.Location = new System.Drawing.Point(94, 58);
            this.MessageTypeList.Name = "MessageTypeList";
            this.MessageTypeList.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.MessageTypeList.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] { new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Name"), new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ID", "ID") });
            this.MessageTypeList.Properties.DisplayMember = "Name";
            this.MessageTypeList.Properties.ShowFooter = false;
            this.MessageTypeList.Properties.ShowHeader = false;
            this.MessageTypeList.Properties.ValueMember = "ID";
            this.MessageTypeList.Size = new System.Drawing.Size(413, 20);
            this.MessageTypeList.StyleController = this.layoutControl1;
            this.MessageTypeList.TabIndex = 4;
            // 
            // Root
            // 
            Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlGroup2 });
            Root.Name = "Root";
            Root.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            Root.Size = new System.Drawing.Size(637, 404);
            Root.TextVisible = false;
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup2.Name = "layoutControlGroup2";
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
            this.layoutControlGroup2.SelectedTabPage = this.layoutControlGroup5;
            this.layoutControlGroup2.Size = new System.Drawing.Size(633, 400);
            this.layoutControlGroup2.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlGroup5, this.Logsgroup });
            // 
            // layoutControlGroup5
            // 
            this.layoutControlGroup5.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem3, this._DeviceName, this.layoutControlItem7, this.layoutControlItem10, this.layoutControlItem12, this.layoutControlItem11, this._Test, this._gType, this._mType });
            this.layoutControlGroup5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup5.Name = "layoutControlGroup5";
            this.layoutControlGroup5.Size = new System.Drawing.Size(619, 363);
            this.layoutControlGroup5.Text = "消息发送";
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.gridControl1;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 74);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(619, 289);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // _DeviceName
            // 
            this._DeviceName.Control = this.TargetDeviceShowTextEdit;
            this._DeviceName.Location = new System.Drawing.Point(0, 0);
            this._DeviceName.Name = "_DeviceName";
            this._DeviceName.Size = new System.Drawing.Size(455, 24);
            this._DeviceName.Text = "设备";
            this._DeviceName.TextSize = new System.Drawing.Size(71, 13);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.TargetDeviceIDTextEdit;
            this.layoutControlItem7.Location = new System.Drawing.Point(455, 0);
            this.layoutControlItem7.MaxSize = new System.Drawing.Size(164, 0);
            this.layoutControlItem7.MinSize = new System.Drawing.Size(164, 24);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(164, 24);
            this.layoutControlItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem7.Text = ResourceStrings.LookupString(33699);
            this.layoutControlItem7.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(53, 13);
            this.layoutControlItem7.TextToControlDistance = 5;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.SpinDeliveryTime;
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 50);
            this.layoutControlItem10.MaxSize = new System.Drawing.Size(128, 24);
            this.layoutControlItem10.MinSize = new System.Drawing.Size(128, 24);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(128, 24);
            this.layoutControlItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem10.Text = "送达时间";
            this.layoutControlItem10.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem10.TextSize = new System.Drawing.Size(37, 13);
            this.layoutControlItem10.TextToControlDistance = 5;
            // 
            // layoutControlItem12
            // 
            this.layoutControlItem12.Control = this.SpinValidityTime;
            this.layoutControlItem12.Location = new System.Drawing.Point(128, 50);
            this.layoutControlItem12.MaxSize = new System.Drawing.Size(125, 24);
            this.layoutControlItem12.MinSize = new System.Drawing.Size(125, 24);
            this.layoutControlItem12.Name = "layoutControlItem12";
            this.layoutControlItem12.Size = new System.Drawing.Size(125, 24);
            this.layoutControlItem12.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem12.Text = "消息有效";
            this.layoutControlItem12.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem12.TextSize = new System.Drawing.Size(40, 13);
            this.layoutControlItem12.TextToControlDistance = 5;
            // 
            // layoutControlItem11
            // 
            this.layoutControlItem11.Control = this.SpinResendNum;
            this.layoutControlItem11.Location = new System.Drawing.Point(253, 50);
            this.layoutControlItem11.MaxSize = new System.Drawing.Size(120, 24);
            this.layoutControlItem11.MinSize = new System.Drawing.Size(120, 24);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(120, 24);
            this.layoutControlItem11.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem11.Text = "重试次数";
            this.layoutControlItem11.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem11.TextSize = new System.Drawing.Size(38, 13);
            this.layoutControlItem11.TextToControlDistance = 5;
            // 
            // _Test
            // 
            this._Test.Control = this.TestMode;
            this._Test.Location = new System.Drawing.Point(373, 50);
            this._Test.Name = "_Test";
            this._Test.Size = new System.Drawing.Size(246, 24);
            this._Test.TextSize = new System.Drawing.Size(0, 0);
            this._Test.TextVisible = false;
            // 
            // _gType
            // 
            this._gType.Control = this.SendMessageBtn;
            this._gType.Location = new System.Drawing.Point(500, 24);
            this._gType.MaxSize = new System.Drawing.Size(119, 26);
            this._gType.MinSize = new System.Drawing.Size(119, 26);
            this._gType.Name = "_gType";
            this._gType.Size = new System.Drawing.Size(119, 26);
            this._gType.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this._gType.TextSize = new System.Drawing.Size(0, 0);
            this._gType.TextVisible = false;
            // 
            // _mType
            // 
            this._mType.Control = this.MessageTypeList;
            this._mType.Location = new System.Drawing.Point(0, 24);
            this._mType.Name = "_mType";
            this._mType.Size = new System.Drawing.Size(500, 26);
            this._mType.Text = "消息类型";
            this._mType.TextSize = new System.Drawing.Size(71, 13);
            // 
            // Logsgroup
            // 
            this.Logsgroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { this.layoutControlItem8, this.layoutControlItem9 });
            this.Logsgroup.Location = new System.Drawing.Point(0, 0);
            this.Logsgroup.Name = "Logsgroup";
            this.Logsgroup.Size = new System.Drawing.Size(619, 363);
            this.Logsgroup.Text = "消息日志";
            // 
            // layoutControlItem8
            // 
            this.layoutControlItem8.Control = this.buttonEdit2;
            this.layoutControlItem8.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(504, 363);
            this.layoutControlItem8.Text = "命令中心";
            this.layoutControlItem8.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItem8.TextSize = new System.Drawing.Size(44, 13);
            this.layoutControlItem8.TextToControlDistance = 5;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.sLogin;
            this.layoutControlItem9.Location = new System.Drawing.Point(504, 0);
            this.layoutControlItem9.MaxSize = new System.Drawing.Size(115, 26);
            this.layoutControlItem9.MinSize = new System.Drawing.Size(115, 26);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(115, 363);
            this.layoutControlItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            // 
            // SkywavePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.layoutControl1);
            this.Name = "SkywavePanel";
            this.Size = new System.Drawing.Size(637, 404);
            this.Text = "Skywave接收列表";
            this.Load += new System.EventHandler(this.SkywavePanel_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SpinValidityTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpinResendNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpinDeliveryTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TargetDeviceIDTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TargetDeviceShowTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TestMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MessageTypeList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._DeviceName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._Test)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._gType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._mType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Logsgroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
