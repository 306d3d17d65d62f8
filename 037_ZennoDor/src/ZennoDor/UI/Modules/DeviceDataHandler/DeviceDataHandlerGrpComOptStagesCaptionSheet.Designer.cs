namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    using GarraTix.UI;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    public class DeviceDataHandlerGrpComOptStagesCaptionSheet : ModuleControl
    {
        [GarraTix.TranslatableAttribute]
        public string captionAreYouSure = "Are you sure to remove all content?";
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.MemoEdit mMemoEdit;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.HyperlinkLabelControl hyperlinkLabelControl1;

        public DeviceDataHandlerGrpComOptStagesCaptionSheet()
        {
            this.InitializeComponent();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            bool flag = string.IsNullOrEmpty(this.mMemoEdit.Text);
            if (flag || (XtraMessageBox.Show(this, this.captionAreYouSure, string.Empty, MessageBoxButtons.YesNo) == DialogResult.Yes))
            {
                this.mMemoEdit.Text = "";
            }
        }

        private void hyperlinkLabelControl1_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            try
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName = e.Link,
                    UseShellExecute = true
                });
                this.hyperlinkLabelControl1.LinkVisited = true;
            }
            catch
            {
            }
        }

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
            this.mMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.hyperlinkLabelControl1 = new DevExpress.XtraEditors.HyperlinkLabelControl();
            ((System.ComponentModel.ISupportInitialize)this.bs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMemoEdit.Properties)).BeginInit();
            base.SuspendLayout();
            this.mMemoEdit.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right));
            this.mMemoEdit.DataBindings.Add(new Binding("EditValue", this.bs, "INFO_STG_CAPTION", true));
            this.mMemoEdit.EditValue = "";
            this.mMemoEdit.Location = new Point(3, 22);
            this.mMemoEdit.Name = "mMemoEdit";
            this.mMemoEdit.Properties.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point);
            this.mMemoEdit.Properties.Appearance.Options.UseFont = true;
            this.mMemoEdit.Properties.ScrollBars = ScrollBars.Both;
            this.mMemoEdit.Properties.WordWrap = false;
            this.mMemoEdit.Size = new Size(447, 274);
            this.mMemoEdit.TabIndex = 0;
            this.simpleButton1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.simpleButton1.Location = new Point(3, 302);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new Size(108, 23);
            this.simpleButton1.TabIndex = 1;
            this.simpleButton1.Text = "Clear";
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
            this.hyperlinkLabelControl1.Cursor = Cursors.Hand;
            this.hyperlinkLabelControl1.Location = new Point(3, 3);
            this.hyperlinkLabelControl1.Name = "hyperlinkLabelControl1";
            this.hyperlinkLabelControl1.Size = new Size(94, 13);
            this.hyperlinkLabelControl1.TabIndex = 2;
            this.hyperlinkLabelControl1.Text = "FilePath Reference";
            this.hyperlinkLabelControl1.HyperlinkClick += new HyperlinkClickEventHandler(this.hyperlinkLabelControl1_HyperlinkClick);
            base.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.Controls.Add(this.hyperlinkLabelControl1);
            base.Controls.Add(this.simpleButton1);
            base.Controls.Add(this.mMemoEdit);
            base.Name = "DeviceDataHandlerGrpComOptStagesCaptionSheet";
            base.SettingsGroupIndex = 5;
            base.Size = new Size(453, 328);
            this.Text = "MISSIONControl";
            ((System.ComponentModel.ISupportInitialize)this.bs).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMemoEdit.Properties)).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
