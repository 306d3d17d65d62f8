namespace ZennoDor.UI.SyncServer
{
    partial class UploadSchemaToWebForm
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
            this.layoutControlWebReg = new DevExpress.XtraLayout.LayoutControl();
            this.labelMessage = new DevExpress.XtraEditors.LabelControl();
            this.btOk = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.mruHost = new DevExpress.XtraEditors.MRUEdit();
            this.numPort = new DevExpress.XtraEditors.SpinEdit();
            this.mruLogin = new DevExpress.XtraEditors.MRUEdit();
            this.controlPassword = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroupRoot = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemServer = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemLogin = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPassword = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemOk = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemCancel = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPort = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemMessage = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlWebReg)).BeginInit();
            this.layoutControlWebReg.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mruHost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruLogin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemServer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLogin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPassword)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMessage)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlWebReg
            // 
            this.layoutControlWebReg.AllowCustomization = false;
            this.layoutControlWebReg.AutoScroll = false;
            this.layoutControlWebReg.AutoSize = true;
            this.layoutControlWebReg.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.layoutControlWebReg.Controls.Add(this.labelMessage);
            this.layoutControlWebReg.Controls.Add(this.btOk);
            this.layoutControlWebReg.Controls.Add(this.btCancel);
            this.layoutControlWebReg.Controls.Add(this.mruHost);
            this.layoutControlWebReg.Controls.Add(this.numPort);
            this.layoutControlWebReg.Controls.Add(this.mruLogin);
            this.layoutControlWebReg.Controls.Add(this.controlPassword);
            this.layoutControlWebReg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlWebReg.Location = new System.Drawing.Point(0, 0);
            this.layoutControlWebReg.Name = "layoutControlWebReg";
            this.layoutControlWebReg.Root = this.layoutControlGroupRoot;
            this.layoutControlWebReg.Size = new System.Drawing.Size(281, 139);
            this.layoutControlWebReg.TabIndex = 0;
            // 
            // labelMessage
            // 
            this.labelMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelMessage.Location = new System.Drawing.Point(2, 2);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(277, 13);
            this.labelMessage.StyleController = this.layoutControlWebReg;
            this.labelMessage.TabIndex = 48;
            this.labelMessage.Text = "labelMessage";
            // 
            // btOk
            // 
            this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOk.Location = new System.Drawing.Point(118, 115);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(79, 22);
            this.btOk.StyleController = this.layoutControlWebReg;
            this.btOk.TabIndex = 46;
            this.btOk.Text = "ОК";
            this.btOk.Click += new System.EventHandler(this.BtOkClick);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(201, 115);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(78, 22);
            this.btCancel.StyleController = this.layoutControlWebReg;
            this.btCancel.TabIndex = 47;
            this.btCancel.Text = "Отмена";
            this.btCancel.Click += new System.EventHandler(this.BtCancelClick);
            // 
            // mruHost
            // 
            this.mruHost.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mruHost.EditValue = "";
            this.mruHost.Location = new System.Drawing.Point(79, 19);
            this.mruHost.Name = "mruHost";
            this.mruHost.Properties.AllowRemoveMRUItems = false;
            this.mruHost.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.mruHost.Properties.ValidateOnEnterKey = false;
            this.mruHost.Size = new System.Drawing.Size(200, 20);
            this.mruHost.StyleController = this.layoutControlWebReg;
            this.mruHost.TabIndex = 0;
            this.mruHost.AddingMRUItem += new DevExpress.XtraEditors.Controls.AddingMRUItemEventHandler(this.RestrictHostAdding);
            this.mruHost.SelectedIndexChanged += new System.EventHandler(this.MruHostSelectedIndexChanged);
            // 
            // numPort
            // 
            this.numPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numPort.EditValue = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.numPort.Location = new System.Drawing.Point(201, 43);
            this.numPort.MaximumSize = new System.Drawing.Size(78, 0);
            this.numPort.Name = "numPort";
            this.numPort.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.numPort.Properties.IsFloatValue = false;
            this.numPort.Properties.Mask.EditMask = "d";
            this.numPort.Properties.MaxValue = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.numPort.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numPort.Size = new System.Drawing.Size(78, 20);
            this.numPort.StyleController = this.layoutControlWebReg;
            this.numPort.TabIndex = 1;
            // 
            // mruLogin
            // 
            this.mruLogin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mruLogin.EditValue = "";
            this.mruLogin.Location = new System.Drawing.Point(79, 67);
            this.mruLogin.Name = "mruLogin";
            this.mruLogin.Properties.AllowRemoveMRUItems = false;
            this.mruLogin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.mruLogin.Properties.ValidateOnEnterKey = false;
            this.mruLogin.Size = new System.Drawing.Size(200, 20);
            this.mruLogin.StyleController = this.layoutControlWebReg;
            this.mruLogin.TabIndex = 2;
            this.mruLogin.SelectedIndexChanged += new System.EventHandler(this.MRUEditSelectedIndexChanged);
            // 
            // controlPassword
            // 
            this.controlPassword.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.controlPassword.EditValue = "";
            this.controlPassword.Location = new System.Drawing.Point(79, 91);
            this.controlPassword.Name = "controlPassword";
            this.controlPassword.Properties.PasswordChar = '*';
            this.controlPassword.Size = new System.Drawing.Size(200, 20);
            this.controlPassword.StyleController = this.layoutControlWebReg;
            this.controlPassword.TabIndex = 3;
            // 
            // layoutControlGroupRoot
            // 
            this.layoutControlGroupRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupRoot.GroupBordersVisible = false;
            this.layoutControlGroupRoot.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemServer,
            this.layoutControlItemLogin,
            this.layoutControlItemPassword,
            this.layoutControlItemOk,
            this.layoutControlItemCancel,
            this.layoutControlItemPort,
            this.emptySpaceItem,
            this.layoutControlItemMessage});
            this.layoutControlGroupRoot.Name = "layoutControlGroupRoot";
            this.layoutControlGroupRoot.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroupRoot.Size = new System.Drawing.Size(281, 139);
            this.layoutControlGroupRoot.TextVisible = false;
            // 
            // layoutControlItemServer
            // 
            this.layoutControlItemServer.Control = this.mruHost;
            this.layoutControlItemServer.CustomizationFormText = "Сервер";
            this.layoutControlItemServer.Location = new System.Drawing.Point(0, 17);
            this.layoutControlItemServer.Name = "layoutControlItemServer";
            this.layoutControlItemServer.Size = new System.Drawing.Size(281, 24);
            this.layoutControlItemServer.Text = "Сервер";
            this.layoutControlItemServer.TextSize = new System.Drawing.Size(65, 13);
            // 
            // layoutControlItemLogin
            // 
            this.layoutControlItemLogin.Control = this.mruLogin;
            this.layoutControlItemLogin.CustomizationFormText = "Логин";
            this.layoutControlItemLogin.Location = new System.Drawing.Point(0, 65);
            this.layoutControlItemLogin.Name = "layoutControlItemLogin";
            this.layoutControlItemLogin.Size = new System.Drawing.Size(281, 24);
            this.layoutControlItemLogin.Text = "Логин";
            this.layoutControlItemLogin.TextSize = new System.Drawing.Size(65, 13);
            // 
            // layoutControlItemPassword
            // 
            this.layoutControlItemPassword.Control = this.controlPassword;
            this.layoutControlItemPassword.CustomizationFormText = "layoutControlItemPassword";
            this.layoutControlItemPassword.Location = new System.Drawing.Point(0, 89);
            this.layoutControlItemPassword.Name = "layoutControlItemPassword";
            this.layoutControlItemPassword.Size = new System.Drawing.Size(281, 24);
            this.layoutControlItemPassword.Text = "Пароль";
            this.layoutControlItemPassword.TextSize = new System.Drawing.Size(65, 13);
            // 
            // layoutControlItemOk
            // 
            this.layoutControlItemOk.Control = this.btOk;
            this.layoutControlItemOk.Location = new System.Drawing.Point(116, 113);
            this.layoutControlItemOk.Name = "layoutControlItemOk";
            this.layoutControlItemOk.Size = new System.Drawing.Size(83, 26);
            this.layoutControlItemOk.Text = "layoutControlItemOk";
            this.layoutControlItemOk.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemOk.TextVisible = false;
            // 
            // layoutControlItemCancel
            // 
            this.layoutControlItemCancel.Control = this.btCancel;
            this.layoutControlItemCancel.Location = new System.Drawing.Point(199, 113);
            this.layoutControlItemCancel.Name = "layoutControlItemCancel";
            this.layoutControlItemCancel.Size = new System.Drawing.Size(82, 26);
            this.layoutControlItemCancel.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemCancel.TextVisible = false;
            // 
            // layoutControlItemPort
            // 
            this.layoutControlItemPort.Control = this.numPort;
            this.layoutControlItemPort.ControlAlignment = System.Drawing.ContentAlignment.TopRight;
            this.layoutControlItemPort.CustomizationFormText = "Порт";
            this.layoutControlItemPort.FillControlToClientArea = false;
            this.layoutControlItemPort.Location = new System.Drawing.Point(0, 41);
            this.layoutControlItemPort.Name = "layoutControlItemPort";
            this.layoutControlItemPort.Size = new System.Drawing.Size(281, 24);
            this.layoutControlItemPort.Text = "Порт";
            this.layoutControlItemPort.TextSize = new System.Drawing.Size(65, 13);
            // 
            // emptySpaceItem
            // 
            this.emptySpaceItem.AllowHotTrack = false;
            this.emptySpaceItem.Location = new System.Drawing.Point(0, 113);
            this.emptySpaceItem.Name = "emptySpaceItem";
            this.emptySpaceItem.Size = new System.Drawing.Size(116, 26);
            this.emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemMessage
            // 
            this.layoutControlItemMessage.Control = this.labelMessage;
            this.layoutControlItemMessage.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemMessage.Name = "layoutControlItemMessage";
            this.layoutControlItemMessage.Size = new System.Drawing.Size(281, 17);
            this.layoutControlItemMessage.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemMessage.TextVisible = false;
            // 
            // UploadSchemaToWebForm
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(281, 139);
            this.Controls.Add(this.layoutControlWebReg);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadSchemaToWebForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Отправка схемы на сервер";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UploadSchemeToWebFormFormClosing);
            this.Load += new System.EventHandler(this.UploadSchemeToWebFormLoad);
            this.Shown += new System.EventHandler(this.UploadSchemeToWebFormShown);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlWebReg)).EndInit();
            this.layoutControlWebReg.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mruHost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mruLogin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupRoot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemServer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLogin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPassword)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemOk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMessage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraLayout.LayoutControl layoutControlWebReg;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupRoot;
        private DevExpress.XtraEditors.MRUEdit mruHost;
        private DevExpress.XtraEditors.SpinEdit numPort;
        private DevExpress.XtraEditors.MRUEdit mruLogin;
        private DevExpress.XtraEditors.TextEdit controlPassword;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemServer;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPort;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLogin;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPassword;
        private DevExpress.XtraEditors.LabelControl labelMessage;
        private DevExpress.XtraEditors.SimpleButton btOk;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMessage;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOk;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCancel;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem;
    }
}
