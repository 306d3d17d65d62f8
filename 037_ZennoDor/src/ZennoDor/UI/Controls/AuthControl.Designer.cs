namespace ZennoDor.UI.Controls
{
    partial class AuthControl
    {
        private System.ComponentModel.IContainer components;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.chtWinAuth = new DevExpress.XtraEditors.CheckEdit();
            this.cheSavePass = new DevExpress.XtraEditors.CheckEdit();
            this.chtEditPass = new DevExpress.XtraEditors.TextEdit();
            this.chtEditUser = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbeAddress = new DevExpress.XtraEditors.ComboBoxEdit();
            this.buttonDisconnect = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonConnect = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutAddress = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemAddress = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemLogin = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroup7 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemWinAuth = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemSavePass = new DevExpress.XtraLayout.LayoutControlItem();
            this.cdwError = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chtWinAuth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cheSavePass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chtEditPass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chtEditUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAddress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWinAuth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSavePass)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cdwError)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.AutoSize = true;
            this.layoutControl1.Controls.Add(this.chtWinAuth);
            this.layoutControl1.Controls.Add(this.cheSavePass);
            this.layoutControl1.Controls.Add(this.chtEditPass);
            this.layoutControl1.Controls.Add(this.chtEditUser);
            this.layoutControl1.Controls.Add(this.cbeAddress);
            this.layoutControl1.Controls.Add(this.buttonDisconnect);
            this.layoutControl1.Controls.Add(this.simpleButtonConnect);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(863, 447, 650, 400);
            this.layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(341, 102);
            this.layoutControl1.TabIndex = 0;
            // 
            // chtWinAuth
            // 
            this.chtWinAuth.AutoSizeInLayoutControl = true;
            this.chtWinAuth.Location = new System.Drawing.Point(5, 77);
            this.chtWinAuth.Name = "chtWinAuth";
            this.chtWinAuth.Properties.Caption = "Windows authentication";
            this.chtWinAuth.Size = new System.Drawing.Size(138, 20);
            this.chtWinAuth.StyleController = this.layoutControl1;
            this.chtWinAuth.TabIndex = 5;
            this.chtWinAuth.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // cheSavePass
            // 
            this.cheSavePass.AutoSizeInLayoutControl = true;
            this.cheSavePass.Location = new System.Drawing.Point(5, 53);
            this.cheSavePass.Name = "cheSavePass";
            this.cheSavePass.Properties.Caption = "Save password";
            this.cheSavePass.Size = new System.Drawing.Size(123, 20);
            this.cheSavePass.StyleController = this.layoutControl1;
            this.cheSavePass.TabIndex = 4;
            this.cheSavePass.CheckedChanged += new System.EventHandler(this.cheSavePass_CheckedChanged);
            // 
            // chtEditPass
            // 
            this.chtEditPass.EditValue = "";
            this.cdwError.SetIconAlignment(this.chtEditPass, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.chtEditPass.Location = new System.Drawing.Point(175, 29);
            this.chtEditPass.Name = "chtEditPass";
            this.chtEditPass.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.chtEditPass.Properties.EditValueChangedDelay = 400;
            this.chtEditPass.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.chtEditPass.Properties.NullValuePrompt = "Password";
            this.chtEditPass.Properties.UseSystemPasswordChar = true;
            this.chtEditPass.Size = new System.Drawing.Size(161, 20);
            this.chtEditPass.StyleController = this.layoutControl1;
            this.chtEditPass.TabIndex = 3;
            this.chtEditPass.KeyDown += new System.Windows.Forms.KeyEventHandler(this.controls_KeyDown);
            // 
            // chtEditUser
            // 
            this.chtEditUser.EditValue = "";
            this.cdwError.SetIconAlignment(this.chtEditUser, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.chtEditUser.Location = new System.Drawing.Point(5, 29);
            this.chtEditUser.Name = "chtEditUser";
            this.chtEditUser.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.chtEditUser.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.chtEditUser.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F4);
            this.chtEditUser.Properties.EditValueChangedDelay = 400;
            this.chtEditUser.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.chtEditUser.Properties.NullValuePrompt = "Username";
            this.chtEditUser.Size = new System.Drawing.Size(161, 20);
            this.chtEditUser.StyleController = this.layoutControl1;
            this.chtEditUser.TabIndex = 2;
            this.chtEditUser.TextChanged += new System.EventHandler(this.barButtonItem1_ItemClick);
            this.chtEditUser.KeyDown += new System.Windows.Forms.KeyEventHandler(this.controls_KeyDown);
            // 
            // cbeAddress
            // 
            this.cbeAddress.EditValue = "";
            this.cdwError.SetIconAlignment(this.cbeAddress, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
            this.cbeAddress.Location = new System.Drawing.Point(5, 5);
            this.cbeAddress.Name = "cbeAddress";
            this.cbeAddress.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.cbeAddress.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbeAddress.Properties.EditValueChangedDelay = 400;
            this.cbeAddress.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.cbeAddress.Properties.NullValuePrompt = "Server name or address";
            this.cbeAddress.Size = new System.Drawing.Size(331, 20);
            this.cbeAddress.StyleController = this.layoutControl1;
            this.cbeAddress.TabIndex = 1;
            this.cbeAddress.TextChanged += new System.EventHandler(this.chtWinAuth_CheckedChanged);
            this.cbeAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this.controls_KeyDown);
            // 
            // buttonDisconnect
            // 
            this.buttonDisconnect.AutoWidthInLayoutControl = true;
            this.buttonDisconnect.Location = new System.Drawing.Point(186, 75);
            this.buttonDisconnect.Name = "buttonDisconnect";
            this.buttonDisconnect.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.buttonDisconnect.Size = new System.Drawing.Size(79, 22);
            this.buttonDisconnect.StyleController = this.layoutControl1;
            this.buttonDisconnect.TabIndex = 6;
            this.buttonDisconnect.Text = "Disconnect";
            this.buttonDisconnect.Click += new System.EventHandler(this.buttonDisconnectClick);
            // 
            // simpleButtonConnect
            // 
            this.simpleButtonConnect.AutoWidthInLayoutControl = true;
            this.simpleButtonConnect.Location = new System.Drawing.Point(269, 75);
            this.simpleButtonConnect.Name = "simpleButtonConnect";
            this.simpleButtonConnect.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.simpleButtonConnect.Size = new System.Drawing.Size(67, 22);
            this.simpleButtonConnect.StyleController = this.layoutControl1;
            this.simpleButtonConnect.TabIndex = 6;
            this.simpleButtonConnect.Text = "Connect";
            this.simpleButtonConnect.Click += new System.EventHandler(this.buttonConnectClick);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem10,
            this.layoutControlItem9,
            this.emptySpaceItem1,
            this.layoutAddress,
            this.layoutControlGroup7});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlGroup1.Size = new System.Drawing.Size(341, 102);
            this.layoutControlGroup1.Text = "Root";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.buttonDisconnect;
            this.layoutControlItem10.ControlAlignment = System.Drawing.ContentAlignment.BottomRight;
            this.layoutControlItem10.Location = new System.Drawing.Point(181, 48);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(83, 48);
            this.layoutControlItem10.Text = "Root";
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextVisible = false;
            this.layoutControlItem10.TrimClientAreaToControl = false;
            this.layoutControlItem10.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // layoutControlItem9
            // 
            this.layoutControlItem9.Control = this.simpleButtonConnect;
            this.layoutControlItem9.ControlAlignment = System.Drawing.ContentAlignment.BottomRight;
            this.layoutControlItem9.CustomizationFormText = "Connect";
            this.layoutControlItem9.Location = new System.Drawing.Point(264, 48);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(71, 48);
            this.layoutControlItem9.Text = "Root";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem9.TextVisible = false;
            this.layoutControlItem9.TrimClientAreaToControl = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(142, 48);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.emptySpaceItem1.Size = new System.Drawing.Size(39, 48);
            this.emptySpaceItem1.Text = "Root";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutAddress
            // 
            this.layoutAddress.GroupBordersVisible = false;
            this.layoutAddress.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemPassword,
            this.layoutControlItemAddress,
            this.layoutControlItemLogin});
            this.layoutAddress.Location = new System.Drawing.Point(0, 0);
            this.layoutAddress.Name = "layoutAddress";
            this.layoutAddress.Size = new System.Drawing.Size(335, 48);
            this.layoutAddress.Text = "Root";
            this.layoutAddress.TextVisible = false;
            // 
            // layoutControlItemPassword
            // 
            this.layoutControlItemPassword.Control = this.chtEditPass;
            this.layoutControlItemPassword.CustomizationFormText = "layoutControlItemPassword";
            this.layoutControlItemPassword.Location = new System.Drawing.Point(170, 24);
            this.layoutControlItemPassword.Name = "layoutControlItemPassword";
            this.layoutControlItemPassword.Size = new System.Drawing.Size(165, 24);
            this.layoutControlItemPassword.Text = "Root";
            this.layoutControlItemPassword.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemPassword.TextVisible = false;
            // 
            // layoutControlItemAddress
            // 
            this.layoutControlItemAddress.Control = this.cbeAddress;
            this.layoutControlItemAddress.CustomizationFormText = "layoutControlItemAddress";
            this.layoutControlItemAddress.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemAddress.Name = "layoutControlItemAddress";
            this.layoutControlItemAddress.Size = new System.Drawing.Size(335, 24);
            this.layoutControlItemAddress.Text = "Root";
            this.layoutControlItemAddress.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAddress.TextVisible = false;
            // 
            // layoutControlItemLogin
            // 
            this.layoutControlItemLogin.Control = this.chtEditUser;
            this.layoutControlItemLogin.CustomizationFormText = "layoutControlItemLogin";
            this.layoutControlItemLogin.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemLogin.Name = "layoutControlItemLogin";
            this.layoutControlItemLogin.Size = new System.Drawing.Size(170, 24);
            this.layoutControlItemLogin.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 5, 0, 0);
            this.layoutControlItemLogin.Text = "Root";
            this.layoutControlItemLogin.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemLogin.TextVisible = false;
            // 
            // layoutControlGroup7
            // 
            this.layoutControlGroup7.GroupBordersVisible = false;
            this.layoutControlGroup7.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemWinAuth,
            this.layoutControlItemSavePass});
            this.layoutControlGroup7.Location = new System.Drawing.Point(0, 48);
            this.layoutControlGroup7.Name = "layoutControlGroup7";
            this.layoutControlGroup7.Size = new System.Drawing.Size(142, 48);
            this.layoutControlGroup7.Text = "Root";
            this.layoutControlGroup7.TextVisible = false;
            // 
            // layoutControlItemWinAuth
            // 
            this.layoutControlItemWinAuth.Control = this.chtWinAuth;
            this.layoutControlItemWinAuth.ControlAlignment = System.Drawing.ContentAlignment.BottomLeft;
            this.layoutControlItemWinAuth.CustomizationFormText = "layoutControlItemWinAuth";
            this.layoutControlItemWinAuth.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemWinAuth.Name = "layoutControlItemWinAuth";
            this.layoutControlItemWinAuth.Size = new System.Drawing.Size(142, 24);
            this.layoutControlItemWinAuth.Text = "Root";
            this.layoutControlItemWinAuth.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemWinAuth.TextVisible = false;
            this.layoutControlItemWinAuth.TrimClientAreaToControl = false;
            // 
            // layoutControlItemSavePass
            // 
            this.layoutControlItemSavePass.Control = this.cheSavePass;
            this.layoutControlItemSavePass.CustomizationFormText = "layoutControlItemSavePass";
            this.layoutControlItemSavePass.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemSavePass.Name = "layoutControlItemSavePass";
            this.layoutControlItemSavePass.Size = new System.Drawing.Size(142, 24);
            this.layoutControlItemSavePass.Text = "Root";
            this.layoutControlItemSavePass.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemSavePass.TextVisible = false;
            // 
            // cdwError
            // 
            this.cdwError.ContainerControl = this;
            // 
            // AuthControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.Controls.Add(this.layoutControl1);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimumSize = new System.Drawing.Size(250, 80);
            this.Name = "AuthControl";
            this.Size = new System.Drawing.Size(341, 144);
            this.Load += new System.EventHandler(this.AuthControl_Load);
            this.ParentChanged += new System.EventHandler(this.AuthControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chtWinAuth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cheSavePass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chtEditPass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chtEditUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbeAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAddress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemWinAuth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSavePass)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cdwError)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.TextEdit chtEditPass;
        private DevExpress.XtraEditors.ComboBoxEdit chtEditUser;
        private DevExpress.XtraEditors.ComboBoxEdit cbeAddress;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAddress;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLogin;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPassword;
        private DevExpress.XtraEditors.SimpleButton simpleButtonConnect;
        private DevExpress.XtraEditors.CheckEdit cheSavePass;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSavePass;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider cdwError;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.CheckEdit chtWinAuth;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemWinAuth;
        private DevExpress.XtraEditors.SimpleButton buttonDisconnect;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutAddress;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup7;
    }
}
