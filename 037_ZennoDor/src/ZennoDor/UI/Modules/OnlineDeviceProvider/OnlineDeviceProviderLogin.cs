/*
 * A fixed-size modal login dialog built with DevExpress layout controls: a read-only server field,
 * login and password boxes capped at 80 characters, a "Remember me" check box and a red status
 * label. OK and Cancel close the form by setting DialogResult, and Enter and Escape trigger them
 * through AcceptButton and CancelButton. The editors are public fields, and the status text is
 * exposed through StatusText.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraLayout;

namespace ZennoDor.UI.Modules.OnlineDeviceProvider {
    public class OnlineDeviceProviderLogin: DevExpress.XtraEditors.XtraForm {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton btSave;
        private DevExpress.XtraEditors.SimpleButton btCancel;
        private DevExpress.XtraLayout.LayoutControl lcMain;
        private DevExpress.XtraLayout.LayoutControlGroup lcgMain;
        private DevExpress.XtraLayout.LayoutControlItem lciLOGIN;
        private DevExpress.XtraLayout.LayoutControlItem lcPASS;
        private DevExpress.XtraLayout.LayoutControlItem lcSERVER;
        public DevExpress.XtraEditors.TextEdit txSERVER;
        public DevExpress.XtraEditors.TextEdit txPASS;
        public DevExpress.XtraEditors.TextEdit txLOGIN;
        public DevExpress.XtraEditors.CheckEdit ceSAVEME;
        private DevExpress.XtraLayout.LayoutControlItem lcSAVEME;
        private DevExpress.XtraLayout.EmptySpaceItem esiLEFT;
        private DevExpress.XtraLayout.LayoutControlItem lcBTN_CANCEL;
        private DevExpress.XtraLayout.LayoutControlItem lcBTN_OK;
        [System.ComponentModel.Browsable(false)]
        internal string StatusText {
            get { return lblLOGINERROR.Text; }
            set { lblLOGINERROR.Text = value; }
        }
        private DevExpress.XtraEditors.LabelControl lblLOGINERROR;
        private DevExpress.XtraLayout.LayoutControlItem lciLabelError;

        public OnlineDeviceProviderLogin() {
            InitializeComponent();
        }

        private void OnlineDeviceProviderLogin_Shown(object sender, EventArgs e) {
            // Focus is set in Shown because a control can only take focus once the form is
            // visible.
            txLOGIN.Focus();
        }

        protected override void Dispose(bool disposing) {
            // Managed components are released only on explicit disposal, not on the finalizer
            // path.
            if (disposing) {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.btSave = new DevExpress.XtraEditors.SimpleButton();
            this.btCancel = new DevExpress.XtraEditors.SimpleButton();
            this.lcMain = new DevExpress.XtraLayout.LayoutControl();
            this.lblLOGINERROR = new DevExpress.XtraEditors.LabelControl();
            this.ceSAVEME = new DevExpress.XtraEditors.CheckEdit();
            this.txSERVER = new DevExpress.XtraEditors.TextEdit();
            this.txPASS = new DevExpress.XtraEditors.TextEdit();
            this.txLOGIN = new DevExpress.XtraEditors.TextEdit();
            this.lcgMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lciLOGIN = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcPASS = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSERVER = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcSAVEME = new DevExpress.XtraLayout.LayoutControlItem();
            this.esiLEFT = new DevExpress.XtraLayout.EmptySpaceItem();
            this.lcBTN_CANCEL = new DevExpress.XtraLayout.LayoutControlItem();
            this.lcBTN_OK = new DevExpress.XtraLayout.LayoutControlItem();
            this.lciLabelError = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).BeginInit();
            this.lcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceSAVEME.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txSERVER.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txPASS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txLOGIN.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLOGIN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPASS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSERVER)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSAVEME)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.esiLEFT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBTN_CANCEL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBTN_OK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLabelError)).BeginInit();
            this.SuspendLayout();
            // 
            // btSave
            // 
            this.btSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btSave.Location = new System.Drawing.Point(133, 84);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(68, 22);
            this.btSave.StyleController = this.lcMain;
            this.btSave.TabIndex = 0;
            this.btSave.Text = "&OK";
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(205, 84);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(68, 22);
            this.btCancel.StyleController = this.lcMain;
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "&Cancel";
            // 
            // lcMain
            // 
            this.lcMain.Controls.Add(this.lblLOGINERROR);
            this.lcMain.Controls.Add(this.ceSAVEME);
            this.lcMain.Controls.Add(this.txSERVER);
            this.lcMain.Controls.Add(this.txPASS);
            this.lcMain.Controls.Add(this.txLOGIN);
            this.lcMain.Controls.Add(this.btCancel);
            this.lcMain.Controls.Add(this.btSave);
            this.lcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcMain.Location = new System.Drawing.Point(0, 0);
            this.lcMain.Name = "lcMain";
            this.lcMain.Root = this.lcgMain;
            this.lcMain.Size = new System.Drawing.Size(285, 149);
            this.lcMain.TabIndex = 0;
            // 
            // lblLOGINERROR
            // 
            this.lblLOGINERROR.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblLOGINERROR.Appearance.Options.UseForeColor = true;
            this.lblLOGINERROR.Appearance.Options.UseTextOptions = true;
            this.lblLOGINERROR.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.lblLOGINERROR.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblLOGINERROR.Location = new System.Drawing.Point(12, 110);
            this.lblLOGINERROR.Name = "lblLOGINERROR";
            this.lblLOGINERROR.Size = new System.Drawing.Size(261, 27);
            this.lblLOGINERROR.StyleController = this.lcMain;
            this.lblLOGINERROR.TabIndex = 1;
            // 
            // ceSAVEME
            // 
            this.ceSAVEME.Location = new System.Drawing.Point(12, 84);
            this.ceSAVEME.Name = "ceSAVEME";
            this.ceSAVEME.Properties.Caption = "Remember me";
            this.ceSAVEME.Size = new System.Drawing.Size(117, 20);
            this.ceSAVEME.StyleController = this.lcMain;
            this.ceSAVEME.TabIndex = 3;
            // 
            // txSERVER
            // 
            this.txSERVER.Location = new System.Drawing.Point(142, 12);
            this.txSERVER.Name = "txSERVER";
            this.txSERVER.Properties.ReadOnly = true;
            this.txSERVER.Size = new System.Drawing.Size(131, 20);
            this.txSERVER.StyleController = this.lcMain;
            this.txSERVER.TabIndex = 0;
            // 
            // txPASS
            // 
            this.txPASS.Location = new System.Drawing.Point(142, 60);
            this.txPASS.Name = "txPASS";
            this.txPASS.Properties.MaxLength = 80;
            this.txPASS.Properties.PasswordChar = '*';
            this.txPASS.Size = new System.Drawing.Size(131, 20);
            this.txPASS.StyleController = this.lcMain;
            this.txPASS.TabIndex = 2;
            // 
            // txLOGIN
            // 
            this.txLOGIN.Location = new System.Drawing.Point(142, 36);
            this.txLOGIN.Name = "txLOGIN";
            this.txLOGIN.Properties.MaxLength = 80;
            this.txLOGIN.Size = new System.Drawing.Size(131, 20);
            this.txLOGIN.StyleController = this.lcMain;
            this.txLOGIN.TabIndex = 1;
            // 
            // lcgMain
            // 
            this.lcgMain.CustomizationFormText = "lcgMain";
            this.lcgMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcgMain.GroupBordersVisible = false;
            this.lcgMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lciLOGIN,
            this.lcPASS,
            this.lcSERVER,
            this.lcSAVEME,
            this.esiLEFT,
            this.lcBTN_OK,
            this.lcBTN_CANCEL,
            this.lciLabelError});
            this.lcgMain.Location = new System.Drawing.Point(0, 0);
            this.lcgMain.Name = "lcgMain";
            this.lcgMain.Size = new System.Drawing.Size(285, 149);
            this.lcgMain.TextVisible = false;
            // 
            // lciLOGIN
            // 
            this.lciLOGIN.Control = this.txLOGIN;
            this.lciLOGIN.CustomizationFormText = "Login:";
            this.lciLOGIN.Location = new System.Drawing.Point(68, 24);
            this.lciLOGIN.Name = "lciLOGIN";
            this.lciLOGIN.Size = new System.Drawing.Size(197, 24);
            this.lciLOGIN.Text = "Login:";
            this.lciLOGIN.TextSize = new System.Drawing.Size(50, 13);
            // 
            // lcPASS
            // 
            this.lcPASS.Control = this.txPASS;
            this.lcPASS.CustomizationFormText = "Password:";
            this.lcPASS.Location = new System.Drawing.Point(68, 48);
            this.lcPASS.Name = "lcPASS";
            this.lcPASS.Size = new System.Drawing.Size(197, 24);
            this.lcPASS.Text = "Password:";
            this.lcPASS.TextSize = new System.Drawing.Size(50, 13);
            // 
            // lcSERVER
            // 
            this.lcSERVER.Control = this.txSERVER;
            this.lcSERVER.CustomizationFormText = "Sever:";
            this.lcSERVER.Location = new System.Drawing.Point(68, 0);
            this.lcSERVER.Name = "lcSERVER";
            this.lcSERVER.Size = new System.Drawing.Size(197, 24);
            this.lcSERVER.Text = "Server:";
            this.lcSERVER.TextSize = new System.Drawing.Size(50, 13);
            // 
            // lcSAVEME
            // 
            this.lcSAVEME.Control = this.ceSAVEME;
            this.lcSAVEME.CustomizationFormText = "lcSAVEME";
            this.lcSAVEME.Location = new System.Drawing.Point(0, 72);
            this.lcSAVEME.Name = "lcSAVEME";
            this.lcSAVEME.Size = new System.Drawing.Size(121, 26);
            this.lcSAVEME.TextSize = new System.Drawing.Size(0, 0);
            this.lcSAVEME.TextVisible = false;
            // 
            // esiLEFT
            // 
            this.esiLEFT.AllowHotTrack = false;
            this.esiLEFT.CustomizationFormText = "esiLEFT";
            this.esiLEFT.Location = new System.Drawing.Point(0, 0);
            this.esiLEFT.MaxSize = new System.Drawing.Size(68, 0);
            this.esiLEFT.MinSize = new System.Drawing.Size(68, 10);
            this.esiLEFT.Name = "esiLEFT";
            this.esiLEFT.Size = new System.Drawing.Size(68, 72);
            this.esiLEFT.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.esiLEFT.Text = "esiLEFT";
            this.esiLEFT.TextSize = new System.Drawing.Size(50, 0);
            this.esiLEFT.TextVisible = true;
            // 
            // lcBTN_CANCEL
            // 
            this.lcBTN_CANCEL.Control = this.btCancel;
            this.lcBTN_CANCEL.CustomizationFormText = "lcBTN_CANCEL";
            this.lcBTN_CANCEL.Location = new System.Drawing.Point(193, 72);
            this.lcBTN_CANCEL.Name = "lcBTN_CANCEL";
            this.lcBTN_CANCEL.Size = new System.Drawing.Size(72, 26);
            this.lcBTN_CANCEL.TextSize = new System.Drawing.Size(0, 0);
            this.lcBTN_CANCEL.TextVisible = false;
            // 
            // lcBTN_OK
            // 
            this.lcBTN_OK.Control = this.btSave;
            this.lcBTN_OK.CustomizationFormText = "lcBTN_OK";
            this.lcBTN_OK.Location = new System.Drawing.Point(121, 72);
            this.lcBTN_OK.Name = "lcBTN_OK";
            this.lcBTN_OK.Size = new System.Drawing.Size(72, 26);
            this.lcBTN_OK.TextSize = new System.Drawing.Size(0, 0);
            this.lcBTN_OK.TextVisible = false;
            // 
            // lciLabelError
            // 
            this.lciLabelError.Control = this.lblLOGINERROR;
            this.lciLabelError.Location = new System.Drawing.Point(0, 98);
            this.lciLabelError.MinSize = new System.Drawing.Size(14, 17);
            this.lciLabelError.Name = "lciLabelError";
            this.lciLabelError.Size = new System.Drawing.Size(265, 31);
            this.lciLabelError.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.lciLabelError.TextSize = new System.Drawing.Size(0, 0);
            this.lciLabelError.TextVisible = false;
            // 
            // OnlineDeviceProviderLogin
            // 
            this.AcceptButton = this.btSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(285, 149);
            this.ControlBox = false;
            this.Controls.Add(this.lcMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OnlineDeviceProviderLogin";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Login";
            this.Shown += new System.EventHandler(this.OnlineDeviceProviderLogin_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).EndInit();
            this.lcMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ceSAVEME.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txSERVER.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txPASS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txLOGIN.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLOGIN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcPASS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSERVER)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcSAVEME)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.esiLEFT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBTN_OK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcBTN_CANCEL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lciLabelError)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
