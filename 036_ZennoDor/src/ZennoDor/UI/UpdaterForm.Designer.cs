namespace ZennoDor.UI
{
    partial class UpdaterForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton simpleButtonInstall;
        private DevExpress.XtraEditors.LabelControl labelControlNewVersions;
        private DevExpress.XtraWaitForm.ProgressPanel progressPanel;
        private DevExpress.XtraEditors.CheckEdit checkEditAtStartup;
        private DevExpress.XtraEditors.CheckEdit checkEditBetaVersions;
        private DevExpress.XtraEditors.HyperlinkLabelControl hyperlinkLabelControlWhatsNew;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupBody;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAtStartup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBeta;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemHyperlink;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemLeft;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItemRight;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemProgress;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.simpleButtonInstall = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.labelControlNewVersions = new DevExpress.XtraEditors.LabelControl();
            this.progressPanel = new DevExpress.XtraWaitForm.ProgressPanel();
            this.checkEditAtStartup = new DevExpress.XtraEditors.CheckEdit();
            this.hyperlinkLabelControlWhatsNew = new DevExpress.XtraEditors.HyperlinkLabelControl();
            this.checkEditBetaVersions = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlGroupBody = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemAtStartup = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemBeta = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemButton = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemHyperlink = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemProgress = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemLabel = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItemLeft = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItemRight = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAtStartup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBetaVersions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBody)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAtStartup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBeta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemHyperlink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProgress)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemRight)).BeginInit();
            this.SuspendLayout();
            // 
            // simpleButtonInstall
            // 
            this.simpleButtonInstall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonInstall.AutoWidthInLayoutControl = true;
            this.simpleButtonInstall.Location = new System.Drawing.Point(154, 32);
            this.simpleButtonInstall.Name = "simpleButtonInstall";
            this.simpleButtonInstall.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.simpleButtonInstall.Size = new System.Drawing.Size(62, 22);
            this.simpleButtonInstall.StyleController = this.layoutControl1;
            this.simpleButtonInstall.TabIndex = 2;
            this.simpleButtonInstall.Text = "Install";
            this.simpleButtonInstall.Click += new System.EventHandler(this.UpdateAG6_Click);
            // 
            // layoutControl1
            // 
            this.layoutControl1.AutoScroll = false;
            this.layoutControl1.Controls.Add(this.labelControlNewVersions);
            this.layoutControl1.Controls.Add(this.progressPanel);
            this.layoutControl1.Controls.Add(this.checkEditAtStartup);
            this.layoutControl1.Controls.Add(this.hyperlinkLabelControlWhatsNew);
            this.layoutControl1.Controls.Add(this.simpleButtonInstall);
            this.layoutControl1.Controls.Add(this.checkEditBetaVersions);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(379, 177);
            this.layoutControl1.TabIndex = 9;
            // 
            // labelControlNewVersions
            // 
            this.labelControlNewVersions.AllowHtmlString = true;
            this.labelControlNewVersions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlNewVersions.Appearance.Options.UseTextOptions = true;
            this.labelControlNewVersions.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControlNewVersions.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControlNewVersions.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.labelControlNewVersions.Location = new System.Drawing.Point(7, 7);
            this.labelControlNewVersions.Name = "labelControlNewVersions";
            this.labelControlNewVersions.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.labelControlNewVersions.Size = new System.Drawing.Size(365, 1);
            this.labelControlNewVersions.StyleController = this.layoutControl1;
            this.labelControlNewVersions.TabIndex = 3;
            // 
            // progressPanel
            // 
            this.progressPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressPanel.AnimationToTextDistance = 0;
            this.progressPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressPanel.Appearance.Options.UseBackColor = true;
            this.progressPanel.Appearance.Options.UseTextOptions = true;
            this.progressPanel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.progressPanel.AppearanceCaption.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.progressPanel.AppearanceCaption.Options.UseFont = true;
            this.progressPanel.AppearanceDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.progressPanel.AppearanceDescription.Options.UseFont = true;
            this.progressPanel.Caption = "";
            this.progressPanel.ContentAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.progressPanel.Description = "";
            this.progressPanel.Location = new System.Drawing.Point(7, 12);
            this.progressPanel.Name = "progressPanel";
            this.progressPanel.Padding = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.progressPanel.ShowCaption = false;
            this.progressPanel.Size = new System.Drawing.Size(365, 16);
            this.progressPanel.StyleController = this.layoutControl1;
            this.progressPanel.TabIndex = 4;
            // 
            // checkEditAtStartup
            // 
            this.checkEditAtStartup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditAtStartup.AutoSizeInLayoutControl = true;
            this.checkEditAtStartup.Location = new System.Drawing.Point(13, 64);
            this.checkEditAtStartup.Name = "checkEditAtStartup";
            this.checkEditAtStartup.Properties.Caption = "Check automatically";
            this.checkEditAtStartup.Size = new System.Drawing.Size(103, 20);
            this.checkEditAtStartup.StyleController = this.layoutControl1;
            this.checkEditAtStartup.TabIndex = 5;
            this.checkEditAtStartup.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.EditValueChanging_CheckAtStartup);
            // 
            // hyperlinkLabelControlWhatsNew
            // 
            this.hyperlinkLabelControlWhatsNew.Appearance.Options.UseTextOptions = true;
            this.hyperlinkLabelControlWhatsNew.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.hyperlinkLabelControlWhatsNew.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.hyperlinkLabelControlWhatsNew.Cursor = System.Windows.Forms.Cursors.Hand;
            this.hyperlinkLabelControlWhatsNew.Location = new System.Drawing.Point(333, 36);
            this.hyperlinkLabelControlWhatsNew.Name = "hyperlinkLabelControlWhatsNew";
            this.hyperlinkLabelControlWhatsNew.Size = new System.Drawing.Size(39, 13);
            this.hyperlinkLabelControlWhatsNew.StyleController = this.layoutControl1;
            this.hyperlinkLabelControlWhatsNew.TabIndex = 8;
            this.hyperlinkLabelControlWhatsNew.Text = "Details...";
            this.hyperlinkLabelControlWhatsNew.Click += new System.EventHandler(this.ToggleHelpInformation);
            // 
            // checkEditBetaVersions
            // 
            this.checkEditBetaVersions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEditBetaVersions.AutoSizeInLayoutControl = true;
            this.checkEditBetaVersions.Location = new System.Drawing.Point(13, 88);
            this.checkEditBetaVersions.Name = "checkEditBetaVersions";
            this.checkEditBetaVersions.Properties.Caption = "Beta versions";
            this.checkEditBetaVersions.Size = new System.Drawing.Size(77, 20);
            this.checkEditBetaVersions.StyleController = this.layoutControl1;
            this.checkEditBetaVersions.TabIndex = 6;
            this.checkEditBetaVersions.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.EditValueChanging_CheckBeta);
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlGroupBody,
            this.layoutControlItemButton,
            this.layoutControlItemHyperlink,
            this.layoutControlItemProgress,
            this.layoutControlItemLabel,
            this.emptySpaceItemLeft,
            this.emptySpaceItemRight});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 5, 5, 5);
            this.layoutControlGroup1.Size = new System.Drawing.Size(379, 177);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlGroupBody
            // 
            this.layoutControlGroupBody.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemAtStartup,
            this.layoutControlItemBeta});
            this.layoutControlGroupBody.Location = new System.Drawing.Point(0, 51);
            this.layoutControlGroupBody.Name = "layoutControlGroupBody";
            this.layoutControlGroupBody.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlGroupBody.Size = new System.Drawing.Size(369, 116);
            this.layoutControlGroupBody.Text = "Settings";
            this.layoutControlGroupBody.TextVisible = false;
            // 
            // layoutControlItemAtStartup
            // 
            this.layoutControlItemAtStartup.Control = this.checkEditAtStartup;
            this.layoutControlItemAtStartup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemAtStartup.Name = "layoutControlItemAtStartup";
            this.layoutControlItemAtStartup.Size = new System.Drawing.Size(357, 24);
            this.layoutControlItemAtStartup.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemAtStartup.TextVisible = false;
            // 
            // layoutControlItemBeta
            // 
            this.layoutControlItemBeta.Control = this.checkEditBetaVersions;
            this.layoutControlItemBeta.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemBeta.Name = "layoutControlItemBeta";
            this.layoutControlItemBeta.Size = new System.Drawing.Size(357, 80);
            this.layoutControlItemBeta.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemBeta.TextVisible = false;
            // 
            // layoutControlItemButton
            // 
            this.layoutControlItemButton.Control = this.simpleButtonInstall;
            this.layoutControlItemButton.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItemButton.Location = new System.Drawing.Point(147, 25);
            this.layoutControlItemButton.Name = "layoutControlItemButton";
            this.layoutControlItemButton.Size = new System.Drawing.Size(66, 26);
            this.layoutControlItemButton.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemButton.TextVisible = false;
            this.layoutControlItemButton.TrimClientAreaToControl = false;
            // 
            // layoutControlItemHyperlink
            // 
            this.layoutControlItemHyperlink.Control = this.hyperlinkLabelControlWhatsNew;
            this.layoutControlItemHyperlink.ControlAlignment = System.Drawing.ContentAlignment.MiddleRight;
            this.layoutControlItemHyperlink.Location = new System.Drawing.Point(326, 25);
            this.layoutControlItemHyperlink.Name = "layoutControlItemHyperlink";
            this.layoutControlItemHyperlink.Size = new System.Drawing.Size(43, 26);
            this.layoutControlItemHyperlink.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemHyperlink.TextVisible = false;
            this.layoutControlItemHyperlink.TrimClientAreaToControl = false;
            // 
            // layoutControlItemProgress
            // 
            this.layoutControlItemProgress.Control = this.progressPanel;
            this.layoutControlItemProgress.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItemProgress.Location = new System.Drawing.Point(0, 5);
            this.layoutControlItemProgress.Name = "layoutControlItemProgress";
            this.layoutControlItemProgress.Size = new System.Drawing.Size(369, 20);
            this.layoutControlItemProgress.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemProgress.TextVisible = false;
            // 
            // layoutControlItemLabel
            // 
            this.layoutControlItemLabel.Control = this.labelControlNewVersions;
            this.layoutControlItemLabel.ControlAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.layoutControlItemLabel.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemLabel.Name = "layoutControlItemLabel";
            this.layoutControlItemLabel.Size = new System.Drawing.Size(369, 5);
            this.layoutControlItemLabel.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemLabel.TextVisible = false;
            this.layoutControlItemLabel.TrimClientAreaToControl = false;
            // 
            // emptySpaceItemLeft
            // 
            this.emptySpaceItemLeft.AllowHotTrack = false;
            this.emptySpaceItemLeft.Location = new System.Drawing.Point(213, 25);
            this.emptySpaceItemLeft.Name = "emptySpaceItemLeft";
            this.emptySpaceItemLeft.Size = new System.Drawing.Size(113, 26);
            this.emptySpaceItemLeft.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItemRight
            // 
            this.emptySpaceItemRight.AllowHotTrack = false;
            this.emptySpaceItemRight.Location = new System.Drawing.Point(0, 25);
            this.emptySpaceItemRight.Name = "emptySpaceItemRight";
            this.emptySpaceItemRight.Size = new System.Drawing.Size(147, 26);
            this.emptySpaceItemRight.TextSize = new System.Drawing.Size(0, 0);
            // 
            // UpdaterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(379, 177);
            this.Controls.Add(this.layoutControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdaterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Application updater";
            this.Load += new System.EventHandler(this.Form_Load);
            this.Shown += new System.EventHandler(this.Form_Shown);
            this.VisibleChanged += new System.EventHandler(this.VisibleChanged_HelpInformation);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Keys_Help);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAtStartup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBetaVersions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupBody)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAtStartup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBeta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemHyperlink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItemRight)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
