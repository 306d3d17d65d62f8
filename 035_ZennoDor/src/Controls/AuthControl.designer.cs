using DevExpress.XtraLayout;
using System.Drawing;

namespace ZennoDor.Controls
{
	partial class AuthControl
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
			this.checkEditAnonymous = new DevExpress.XtraEditors.CheckEdit();
			this.buttonConnect = new DevExpress.XtraEditors.SimpleButton();
			this.checkEditKey = new DevExpress.XtraEditors.CheckEdit();
			this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
			this.comboBoxEditLogin = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEditHost = new DevExpress.XtraEditors.ComboBoxEdit();
			this.layoutControlGroup_ROOT = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem_Host = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem_Login = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem_Password = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem_KeyCheckbox = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemAnonymous = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem_ConnectButton = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem_EmptyCells = new DevExpress.XtraLayout.EmptySpaceItem();
			this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider( this.components );
			((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
			this.layoutControlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAnonymous.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditKey.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLogin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditHost.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_ROOT)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Host)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Login)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Password)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_KeyCheckbox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAnonymous)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_ConnectButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem_EmptyCells)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControlMain
			// 
			this.layoutControlMain.AllowCustomization = false;
			this.layoutControlMain.AutoSize = true;
			this.layoutControlMain.Controls.Add( this.checkEditAnonymous );
			this.layoutControlMain.Controls.Add( this.checkEditKey );
			this.layoutControlMain.Controls.Add( this.textEditPassword );
			this.layoutControlMain.Controls.Add( this.comboBoxEditLogin );
			this.layoutControlMain.Controls.Add( this.comboBoxEditHost );
			this.layoutControlMain.Controls.Add( this.buttonConnect );
			this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Top;
			this.layoutControlMain.Location = new System.Drawing.Point( 0, 0 );
			this.layoutControlMain.Margin = new System.Windows.Forms.Padding( 3, 4, 3, 4 );
			this.layoutControlMain.Name = "layoutControlMain";
			this.layoutControlMain.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle( 863, 447, 650, 400 );
			this.layoutControlMain.OptionsView.UseDefaultDragAndDropRendering = false;
			this.layoutControlMain.Root = this.layoutControlGroup_ROOT;
			this.layoutControlMain.Size = new System.Drawing.Size( 341, 100 );
			this.layoutControlMain.TabIndex = 0;
			// 
			// checkEditAnonymous
			// 
			this.checkEditAnonymous.AutoSizeInLayoutControl = true;
			this.checkEditAnonymous.Location = new System.Drawing.Point( 5, 76 );
			this.checkEditAnonymous.Name = "checkEditAnonymous";
			this.checkEditAnonymous.Properties.Caption = "Anonymously";
			this.checkEditAnonymous.Size = new System.Drawing.Size( 137, 19 );
			this.checkEditAnonymous.StyleController = this.layoutControlMain;
			this.checkEditAnonymous.TabIndex = 5;
			this.checkEditAnonymous.CheckedChanged += new System.EventHandler(this.CheckEditAnonymous_CheckedChanged);
			// 
			// buttonConnect
			// 
			this.buttonConnect.AutoWidthInLayoutControl = true;
			this.buttonConnect.Location = new System.Drawing.Point( 267, 73 );
			this.buttonConnect.Name = "buttonConnect";
			this.buttonConnect.Padding = new System.Windows.Forms.Padding( 10, 0, 10, 0 );
			this.buttonConnect.Size = new System.Drawing.Size( 69, 22 );
			this.buttonConnect.StyleController = this.layoutControlMain;
			this.buttonConnect.TabIndex = 6;
			this.buttonConnect.Text = "Connect";
			this.buttonConnect.Click += new System.EventHandler(this.ButtonConnect_Click);
			// 
			// checkEditKey
			// 
			this.checkEditKey.AutoSizeInLayoutControl = true;
			this.checkEditKey.Location = new System.Drawing.Point( 5, 53 );
			this.checkEditKey.Name = "checkEditKey";
			this.checkEditKey.Properties.Caption = "Remember password";
			this.checkEditKey.Size = new System.Drawing.Size( 122, 19 );
			this.checkEditKey.StyleController = this.layoutControlMain;
			this.checkEditKey.TabIndex = 4;
			this.checkEditKey.CheckedChanged += new System.EventHandler(this.CheckEditKey_CheckedChanged);
			// 
			// textEditPassword
			// 
			this.textEditPassword.EditValue = "";
			this.dxErrorProvider.SetIconAlignment(this.textEditPassword, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			this.textEditPassword.Location = new System.Drawing.Point( 175, 29 );
			this.textEditPassword.Name = "textEditPassword";
			this.textEditPassword.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.textEditPassword.Properties.EditValueChangedDelay = 400;
			this.textEditPassword.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.textEditPassword.Properties.NullValuePrompt = "Password";
			this.textEditPassword.Properties.NullValuePromptShowForEmptyValue = true;
			this.textEditPassword.Properties.ShowNullValuePromptWhenFocused = true;
			this.textEditPassword.Properties.UseSystemPasswordChar = true;
			this.textEditPassword.Size = new System.Drawing.Size( 161, 20 );
			this.textEditPassword.StyleController = this.layoutControlMain;
			this.textEditPassword.TabIndex = 3;
			this.textEditPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AuthControl_KeyDown);
			// 
			// comboBoxEditLogin
			// 
			this.comboBoxEditLogin.EditValue = "";
			this.dxErrorProvider.SetIconAlignment(this.comboBoxEditLogin, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			this.comboBoxEditLogin.Location = new System.Drawing.Point( 5, 29 );
			this.comboBoxEditLogin.Name = "comboBoxEditLogin";
			this.comboBoxEditLogin.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.comboBoxEditLogin.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
			this.comboBoxEditLogin.Properties.CloseUpKey = new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.F5);
			this.comboBoxEditLogin.Properties.EditValueChangedDelay = 400;
			this.comboBoxEditLogin.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.comboBoxEditLogin.Properties.NullValuePrompt = "Login";
			this.comboBoxEditLogin.Properties.NullValuePromptShowForEmptyValue = true;
			this.comboBoxEditLogin.Properties.ShowNullValuePromptWhenFocused = true;
			this.comboBoxEditLogin.Size = new System.Drawing.Size( 161, 20 );
			this.comboBoxEditLogin.StyleController = this.layoutControlMain;
			this.comboBoxEditLogin.TabIndex = 2;
			this.comboBoxEditLogin.EditValueChanged += new System.EventHandler(this.ComboBoxEditLogin_EditValueChanged);
			this.comboBoxEditLogin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AuthControl_KeyDown);
			// 
			// comboBoxEditHost
			// 
			this.comboBoxEditHost.EditValue = "";
			this.dxErrorProvider.SetIconAlignment(this.comboBoxEditHost, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			this.comboBoxEditHost.Location = new System.Drawing.Point( 5, 5 );
			this.comboBoxEditHost.Name = "comboBoxEditHost";
			this.comboBoxEditHost.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.comboBoxEditHost.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
			this.comboBoxEditHost.Properties.EditValueChangedDelay = 400;
			this.comboBoxEditHost.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
			this.comboBoxEditHost.Properties.NullValuePrompt = "Server Address";
			this.comboBoxEditHost.Properties.NullValuePromptShowForEmptyValue = true;
			this.comboBoxEditHost.Properties.ShowNullValuePromptWhenFocused = true;
			this.comboBoxEditHost.Size = new System.Drawing.Size( 331, 20 );
			this.comboBoxEditHost.StyleController = this.layoutControlMain;
			this.comboBoxEditHost.TabIndex = 1;
			this.comboBoxEditHost.EditValueChanged += new System.EventHandler(this.ComboBoxEditHost_EditValueChanged);
			this.comboBoxEditHost.KeyDown += new System.Windows.Forms.KeyEventHandler(this.AuthControl_KeyDown);
			// 
			// layoutControlGroup_ROOT
			// 
			this.layoutControlGroup_ROOT.CustomizationFormText = "Группа макета разметки верхнего уровня";
			this.layoutControlGroup_ROOT.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup_ROOT.GroupBordersVisible = false;
			this.layoutControlGroup_ROOT.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem_Host,
            this.layoutControlItem_Login,
            this.layoutControlItem_Password,
            this.layoutControlItem_KeyCheckbox,
            this.layoutControlItemAnonymous,
            this.layoutControlItem_ConnectButton,
            this.emptySpaceItem_EmptyCells} );
			this.layoutControlGroup_ROOT.Name = "Root";
			this.layoutControlGroup_ROOT.Padding = new DevExpress.XtraLayout.Utils.Padding( 3, 3, 3, 3 );
			this.layoutControlGroup_ROOT.Size = new System.Drawing.Size( 341, 100 );
			this.layoutControlGroup_ROOT.Text = "Root";
			this.layoutControlGroup_ROOT.TextVisible = false;
			// 
			// layoutControlItem_Host
			// 
			this.layoutControlItem_Host.Control = this.comboBoxEditHost;
			this.layoutControlItem_Host.CustomizationFormText = "layoutControlItem1";
			this.layoutControlItem_Host.Location = new System.Drawing.Point( 0, 0 );
			this.layoutControlItem_Host.Name = "layoutControlItem_Host";
			this.layoutControlItem_Host.Size = new System.Drawing.Size( 335, 24 );
			this.layoutControlItem_Host.Text = "layoutControlItem1";
			this.layoutControlItem_Host.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem_Host.TextVisible = false;
			// 
			// layoutControlItem_Login
			// 
			this.layoutControlItem_Login.Control = this.comboBoxEditLogin;
			this.layoutControlItem_Login.CustomizationFormText = "layoutControlItem2";
			this.layoutControlItem_Login.Location = new System.Drawing.Point( 0, 24 );
			this.layoutControlItem_Login.Name = "layoutControlItem_Login";
			this.layoutControlItem_Login.Size = new System.Drawing.Size( 165, 24 );
			this.layoutControlItem_Login.Text = "layoutControlItem2";
			this.layoutControlItem_Login.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem_Login.TextVisible = false;
			// 
			// layoutControlItem_Password
			// 
			this.layoutControlItem_Password.Control = this.textEditPassword;
			this.layoutControlItem_Password.CustomizationFormText = "layoutControlItem3";
			this.layoutControlItem_Password.Location = new System.Drawing.Point( 170, 24 );
			this.layoutControlItem_Password.Name = "layoutControlItem_Password";
			this.layoutControlItem_Password.Size = new System.Drawing.Size( 165, 24 );
			this.layoutControlItem_Password.Text = "layoutControlItem2";
			this.layoutControlItem_Password.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem_Password.TextVisible = false;
			// 
			// layoutControlItemCheckbox
			// 
			this.layoutControlItem_KeyCheckbox.Control = this.checkEditKey;
			this.layoutControlItem_KeyCheckbox.CustomizationFormText = "layoutControlItemCheckbox";
			this.layoutControlItem_KeyCheckbox.Location = new System.Drawing.Point( 0, 48 );
			this.layoutControlItem_KeyCheckbox.Name = "layoutControlItemCheckbox";
			this.layoutControlItem_KeyCheckbox.Size = new System.Drawing.Size( 141, 23 );
			this.layoutControlItem_KeyCheckbox.Text = "layoutControlItemCheckbox";
			this.layoutControlItem_KeyCheckbox.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem_KeyCheckbox.TextVisible = false;
			// 
			// layoutControlItemAnonymous
			// 
			this.layoutControlItemAnonymous.Control = this.checkEditAnonymous;
			this.layoutControlItemAnonymous.CustomizationFormText = "layoutControlItemAnonymous";
			this.layoutControlItemAnonymous.Location = new System.Drawing.Point( 0, 71 );
			this.layoutControlItemAnonymous.Name = "layoutControlItemAnonymous";
			this.layoutControlItemAnonymous.Size = new System.Drawing.Size( 141, 23 );
			this.layoutControlItemAnonymous.Text = "layoutControlItemAnonymous";
			this.layoutControlItemAnonymous.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItemAnonymous.TextVisible = false;
			this.layoutControlItemAnonymous.TrimClientAreaToControl = false;
			// 
			// layoutControlItem_ConnectButton
			// 
			this.layoutControlItem_ConnectButton.Control = this.buttonConnect;
			this.layoutControlItem_ConnectButton.ControlAlignment = System.Drawing.ContentAlignment.BottomRight;
			this.layoutControlItem_ConnectButton.CustomizationFormText = "Connect";
			this.layoutControlItem_ConnectButton.Location = new System.Drawing.Point( 141, 48 );
			this.layoutControlItem_ConnectButton.Name = "layoutControlItem_ConnectButton";
			this.layoutControlItem_ConnectButton.Size = new System.Drawing.Size( 194, 46 );
			this.layoutControlItem_ConnectButton.Text = "layoutControlItem_ConnectButton";
			this.layoutControlItem_ConnectButton.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItem_ConnectButton.TextVisible = false;
			this.layoutControlItem_ConnectButton.TrimClientAreaToControl = false;
			// 
			// emptySpaceItemEmptyCells
			// 
			this.emptySpaceItem_EmptyCells.AllowHotTrack = false;
			this.emptySpaceItem_EmptyCells.CustomizationFormText = "emptySpaceItemEmptyCells";
			this.emptySpaceItem_EmptyCells.Location = new System.Drawing.Point( 165, 24 );
			this.emptySpaceItem_EmptyCells.MaxSize = new System.Drawing.Size( 5, 0 );
			this.emptySpaceItem_EmptyCells.MinSize = new System.Drawing.Size( 5, 1 );
			this.emptySpaceItem_EmptyCells.Name = "emptySpaceItemEmptyCells";
			this.emptySpaceItem_EmptyCells.Size = new System.Drawing.Size( 5, 24 );
			this.emptySpaceItem_EmptyCells.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem_EmptyCells.Text = "emptySpaceItemEmptyCells";
			this.emptySpaceItem_EmptyCells.TextSize = new System.Drawing.Size( 0, 0 );
			// 
			// dxErrorProvider
			// 
			this.dxErrorProvider.ContainerControl = this;
			// 
			// AuthControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.Controls.Add( this.layoutControlMain );
			this.Margin = new System.Windows.Forms.Padding( 3, 4, 3, 4 );
			this.MinimumSize = new System.Drawing.Size( 250, 80 );
			this.Name = "AuthControl";
			this.Size = new System.Drawing.Size( 341, 144 );
			this.Load += new System.EventHandler(this.Control_Load);
			this.FontChanged += new System.EventHandler(this.Control_Load);
			((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
			this.layoutControlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.checkEditAnonymous.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditKey.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditLogin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditHost.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup_ROOT)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Host)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Login)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_Password)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_KeyCheckbox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAnonymous)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem_ConnectButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem_EmptyCells)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private LayoutControlGroup layoutControlGroup_ROOT;
		private DevExpress.XtraEditors.TextEdit textEditPassword;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditHost;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditLogin;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Host;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Login;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_Password;
		private DevExpress.XtraEditors.SimpleButton buttonConnect;
		private DevExpress.XtraEditors.CheckEdit checkEditKey;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_ConnectButton;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem_KeyCheckbox;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem_EmptyCells;
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;
		private DevExpress.XtraLayout.LayoutControl layoutControlMain;
		private DevExpress.XtraEditors.CheckEdit checkEditAnonymous;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAnonymous;
	}
}
