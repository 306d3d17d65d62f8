namespace ZennoDor.UI.Modules.StagesViewer
{
    // The tabs options dialog's layout (as 037's twin lays it out): the tabs sheet's group, the note shown when the
    // settings are not allowed, OK and Cancel; its load and its closing (which saves on OK).
    partial class StageTabsOptionsForm
    {
        private void InitializeComponent()
        {
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.lblConfigTipNotAllowedForGrp = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(374, 441);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(290, 441);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.groupControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.groupControl1.Controls.Add(this.lblConfigTipNotAllowedForGrp);
            this.groupControl1.Location = new System.Drawing.Point(12, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.ShowCaption = false;
            this.groupControl1.Size = new System.Drawing.Size(442, 417);
            this.groupControl1.TabIndex = 0;
            this.lblConfigTipNotAllowedForGrp.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblConfigTipNotAllowedForGrp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblConfigTipNotAllowedForGrp.Name = "lblConfigTipNotAllowedForGrp";
            this.lblConfigTipNotAllowedForGrp.Visible = false;
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(464, 473);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupControl1);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(466, 505);
            this.Name = "StageTabsOptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tabs";
            this.Load += new System.EventHandler(this.StageTabsOptionsForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StageOptionsForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
