using DevExpress.XtraEditors;

namespace ZennoDor.UI
{
    partial class TrustCertificateForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlItem certificateErrorItem;
        private LabelControl certificateErrorLabel;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.EmptySpaceItem spacerItem;
        private DevExpress.XtraLayout.LayoutControlItem trustItem;
        private SimpleButton trustButton;
        private SimpleButton rejectButton;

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
        /// </summary>
        private void InitializeComponent()
        {
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            trustButton = new SimpleButton();
            rejectButton = new SimpleButton();
            this.labelControl1 = new SimpleButton();
            certificateErrorLabel = new LabelControl();
            Root = new DevExpress.XtraLayout.LayoutControlGroup();
            certificateErrorItem = new DevExpress.XtraLayout.LayoutControlItem();
            spacerItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            trustItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)layoutControl1).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)Root).BeginInit();
            ((System.ComponentModel.ISupportInitialize)certificateErrorItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)spacerItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)trustItem).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem4).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem5).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            layoutControl1.Controls.Add(rejectButton);
            layoutControl1.Controls.Add(this.labelControl1);
            layoutControl1.Controls.Add(trustButton);
            layoutControl1.Controls.Add(certificateErrorLabel);
            layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutControl1.Location = new System.Drawing.Point(0, 0);
            layoutControl1.Name = "layoutControl1";
            layoutControl1.Root = Root;
            layoutControl1.Size = new System.Drawing.Size(365, 272);
            layoutControl1.TabIndex = 0;
            layoutControl1.Text = "layoutControl1";
            // 
            // RegisterForm_saveData_btn
            // 
            rejectButton.Location = new System.Drawing.Point(288, 245);
            rejectButton.Name = "RegisterForm_saveData_btn";
            rejectButton.Size = new System.Drawing.Size(72, 22);
            rejectButton.StyleController = layoutControl1;
            rejectButton.TabIndex = 8;
            rejectButton.Text = "dclgoback_btn";
            rejectButton.Click += rejectButton_Click;
            // 
            // TrustCertificateForm_AddCertificateButton
            // 
            this.labelControl1.Location = new System.Drawing.Point(143, 245);
            this.labelControl1.Name = "TrustCertificateForm_AddCertificateButton";
            this.labelControl1.Size = new System.Drawing.Size(141, 22);
            this.labelControl1.StyleController = layoutControl1;
            this.labelControl1.TabIndex = 7;
            this.labelControl1.Text = "Доверить сертификат";
            this.labelControl1.Click += temporarilyTrustButton_Click;
            // 
            // cmccancellchanges_btn
            // 
            trustButton.Location = new System.Drawing.Point(5, 22);
            trustButton.Name = "cmccancellchanges_btn";
            trustButton.Size = new System.Drawing.Size(134, 22);
            trustButton.StyleController = layoutControl1;
            trustButton.TabIndex = 6;
            trustButton.Text = "cmccancellchanges_btn";
            trustButton.Click += trustButton_Click;
            // 
            // TrustCertificateForm_certificateError
            // 
            certificateErrorLabel.Location = new System.Drawing.Point(80, 5);
            certificateErrorLabel.Name = "TrustCertificateForm_certificateError";
            certificateErrorLabel.Size = new System.Drawing.Size(59, 13);
            certificateErrorLabel.StyleController = layoutControl1;
            certificateErrorLabel.TabIndex = 4;
            certificateErrorLabel.Text = "certificateError";
            // 
            // Root
            // 
            Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            Root.GroupBordersVisible = false;
            Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { certificateErrorItem, spacerItem, trustItem, this.layoutControlItem4, this.layoutControlItem5 });
            Root.Name = "Root";
            Root.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            Root.Size = new System.Drawing.Size(365, 272);
            Root.TextVisible = false;
            // 
            // TrustCertificateForm_certificateErrorItem
            // 
            certificateErrorItem.Control = certificateErrorLabel;
            certificateErrorItem.Location = new System.Drawing.Point(0, 0);
            certificateErrorItem.Name = "TrustCertificateForm_certificateErrorItem";
            certificateErrorItem.Size = new System.Drawing.Size(359, 17);
            certificateErrorItem.Text = "dcfkbad_errorDescription";
            certificateErrorItem.TextSize = new System.Drawing.Size(63, 13);
            // 
            // TrustCertificateForm_spacerItem1
            // 
            spacerItem.AllowHotTrack = false;
            spacerItem.Location = new System.Drawing.Point(138, 17);
            spacerItem.Name = "TrustCertificateForm_spacerItem1";
            spacerItem.Size = new System.Drawing.Size(221, 223);
            spacerItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // TrustCertificateForm_AddTemporarilyCertificateItem
            // 
            trustItem.Control = trustButton;
            trustItem.Location = new System.Drawing.Point(0, 17);
            trustItem.Name = "TrustCertificateForm_AddTemporarilyCertificateItem";
            trustItem.Size = new System.Drawing.Size(138, 249);
            trustItem.TextSize = new System.Drawing.Size(0, 0);
            trustItem.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.labelControl1;
            this.layoutControlItem4.Location = new System.Drawing.Point(138, 240);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(145, 26);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = rejectButton;
            this.layoutControlItem5.Location = new System.Drawing.Point(283, 240);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(76, 26);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // TrustCertificateForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            ClientSize = new System.Drawing.Size(365, 272);
            Controls.Add(layoutControl1);
            Name = "TrustCertificateForm";
            Text = "TrustCertificateForm";
            Load += UpdateUI;
            ((System.ComponentModel.ISupportInitialize)layoutControl1).EndInit();
            layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)Root).EndInit();
            ((System.ComponentModel.ISupportInitialize)certificateErrorItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)spacerItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)trustItem).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem4).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.layoutControlItem5).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private SimpleButton labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
    }
}
