/*
 * Gives a module sheet for editing a multi-line caption. The memo's EditValue is bound through bs
 * to a "Caption" member, so typing or clearing in the memo feeds that member. The clear button
 * asks for confirmation only when there is text to lose. The hyperlink launches its link target
 * with Process.Start.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarraTix;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Base;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Container;
using DevExpress.Utils;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public class DeviceDataHandlerGrpComOptStagesCaptionSheet : ModuleControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.MemoEdit tbxCapt;
        private DevExpress.XtraEditors.SimpleButton btnOk;
        private DevExpress.XtraEditors.HyperlinkLabelControl linkOpenFileDescrip;

        /// <summary>
        /// This is the prompt shown by btnOk_Click before it clears non-empty text.
        /// </summary>
        [Translatable]
        public string captionAreYouSure = "Вы уверены, что хотите, очистить?";

        public DeviceDataHandlerGrpComOptStagesCaptionSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Событие - очистить
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnOk_Click(object sender, System.EventArgs e)
        {
            // The || short-circuits, so empty text is cleared without a dialog. Otherwise only a
            // Yes answer clears it, and No leaves the text untouched.
            if (string.IsNullOrEmpty(tbxCapt.Text) || XtraMessageBox.Show(this, captionAreYouSure, string.Empty, MessageBoxButtons.YesNo) == DialogResult.Yes)
                tbxCapt.Text = string.Empty;
        }

        /// <summary>
        /// Событие - открыть файл данных
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void linkOpenFileDescrip_Click(object sender, HyperlinkClickEventArgs e)
        {
            try
            {
                // Any exception from starting the link target is swallowed by the empty catch. For
                // example, a missing file or no associated program means the click simply does
                // nothing.
                Process.Start(e.Link);
                linkOpenFileDescrip.Visible = true;
            }
            catch { }
        }

        /// <summary>
        /// Освобождение памяти
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Owned designer components are released only on an explicit dispose. The base call
            // runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.tbxCapt = new DevExpress.XtraEditors.MemoEdit();
            this.btnOk = new DevExpress.XtraEditors.SimpleButton();
            this.linkOpenFileDescrip = new DevExpress.XtraEditors.HyperlinkLabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxCapt.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tbxCapt
            // 
            this.tbxCapt.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbxCapt.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "Caption", true));
            this.tbxCapt.EditValue = "";
            this.tbxCapt.Location = new System.Drawing.Point(3, 22);
            this.tbxCapt.Name = "tbxCapt";
            this.tbxCapt.Properties.Appearance.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.tbxCapt.Properties.Appearance.Options.UseFont = true;
            this.tbxCapt.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbxCapt.Properties.WordWrap = false;
            this.tbxCapt.Size = new System.Drawing.Size(447, 274);
            this.tbxCapt.TabIndex = 0;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnOk.Location = new System.Drawing.Point(3, 302);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(108, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "Очистить";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // linkOpenFileDescrip
            // 
            this.linkOpenFileDescrip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkOpenFileDescrip.Location = new System.Drawing.Point(3, 3);
            this.linkOpenFileDescrip.Name = "linkOpenFileDescrip";
            this.linkOpenFileDescrip.Size = new System.Drawing.Size(94, 13);
            this.linkOpenFileDescrip.TabIndex = 2;
            this.linkOpenFileDescrip.Text = "Открыть выходной файл данных";
            this.linkOpenFileDescrip.HyperlinkClick += new HyperlinkClickEventHandler(this.linkOpenFileDescrip_Click);
            // 
            // DeviceDataHandlerGrpComOptStagesCaptionSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.linkOpenFileDescrip);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tbxCapt);
            this.Name = "DeviceDataHandlerGrpComOptStagesCaptionSheet";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(453, 328);
            this.Text = "Заголовочный лист";
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbxCapt.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
