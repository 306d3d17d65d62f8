using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GarraTix.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using ModuleControl = GarraTix.ModuleControl;

namespace RennoNo.UI.Module.Form.Settings
{
#if DEVDATASORT_TWIN // a twin of 011's DevDataSortSettingsForm, which is built (the module shows 011's; one copy is built)
    /// <summary>
    /// Settings panel with one check box bound to the "Enable" property of the inherited binding
    /// source; ticking it switches on per-device grouping of downloaded data.
    /// </summary>
    public class DevDataSortSettingsForm : ModuleControl
    {
        public DevDataSortSettingsForm()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、それ以外の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            chkEdtDevDataSort = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)bindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)chkEdtDevDataSort.Properties).BeginInit();
            SuspendLayout();
            // 
            // chkEdtDevDataSort
            // 
            chkEdtDevDataSort.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            chkEdtDevDataSort.DataBindings.Add(new Binding("EditValue", bindingSource, "Enable", true));
            chkEdtDevDataSort.Location = new Point(0, 0);
            chkEdtDevDataSort.Name = "chkEdtDevDataSort";
            chkEdtDevDataSort.Properties.Caption = "デバイスごとにデータのまとめを使用する";
            chkEdtDevDataSort.Size = new Size(290, 20);
            chkEdtDevDataSort.TabIndex = 0;
            // 
            // DevDataSortSettingsForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(chkEdtDevDataSort);
            Name = "DevDataSortSettingsForm";
            Size = new Size(432, 45);
            Text = ResourceStrings.GetString(56301);
            ((System.ComponentModel.ISupportInitialize)bindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)chkEdtDevDataSort.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit chkEdtDevDataSort;
    }
#endif

    /// <summary>
    /// Settings panel whose text field is bound to "StoreNotFoundFieldValue" on the inherited
    /// binding source, shown in settings group 1.
    /// </summary>
    public class DevPasswordSettingsForm : ModuleControl
    {
        /// <summary>
        /// Layout and bindings come only from InitializeComponent; nothing else is set up here.
        /// </summary>
        public DevPasswordSettingsForm()
        {
            InitializeComponent();
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、それ以外の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            txtEdtPassword = new DevExpress.XtraEditors.TextEdit();
            lblEditNotFindedMsg = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)bs).BeginInit();
            ((System.ComponentModel.ISupportInitialize)txtEdtPassword.Properties).BeginInit();
            SuspendLayout();
            // 
            // txtEdtPassword
            // 
            txtEdtPassword.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            txtEdtPassword.DataBindings.Add(new Binding("EditValue", bs, "StoreNotFoundFieldValue", true));
            txtEdtPassword.EditValue = "";
            txtEdtPassword.Location = new Point(234, 0);
            txtEdtPassword.Name = "txtEdtPassword";
            txtEdtPassword.Properties.MaxLength = 8;
            txtEdtPassword.Size = new Size(89, 20);
            txtEdtPassword.TabIndex = 1;
            // 
            // lblEditNotFindedMsg
            // 
            lblEditNotFindedMsg.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            lblEditNotFindedMsg.AutoSizeMode = LabelAutoSizeMode.None;
            lblEditNotFindedMsg.Location = new Point(3, 3);
            lblEditNotFindedMsg.Name = "lblEditNotFindedMsg";
            lblEditNotFindedMsg.Size = new Size(225, 13);
            lblEditNotFindedMsg.TabIndex = 0;
            lblEditNotFindedMsg.Text = "収集が完了したあとに表示するコメント";
            // 
            // DevPasswordSettingsForm
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(txtEdtPassword);
            Controls.Add(lblEditNotFindedMsg);
            Name = "DevPasswordSettingsForm";
            Size = new Size(323, 82);
            SettingsGroupIndex = 1;
            Text = "保存場所";
            ((System.ComponentModel.ISupportInitialize)bs).EndInit();
            ((System.ComponentModel.ISupportInitialize)txtEdtPassword.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
        /// <summary>
        /// MaxLength is 8, so the editor accepts at most eight characters; longer stored values are
        /// shown but cannot be typed.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtEdtPassword;
        private DevExpress.XtraEditors.LabelControl lblEditNotFindedMsg;

        private System.ComponentModel.IContainer components;
    }
}
