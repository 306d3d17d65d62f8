using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AutoGRAPHFieldsProcessing
{
    public partial class FieldsProcessingModIndOptSheet
    {
        private IContainer components;

        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;

        private DevExpress.XtraEditors.ButtonEdit buttonEditImagesFolder;

        private DevExpress.XtraEditors.CheckEdit checkEditSaveImages;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.buttonEditImagesFolder = new DevExpress.XtraEditors.ButtonEdit();
            this.checkEditSaveImages = new DevExpress.XtraEditors.CheckEdit();
            ((ISupportInitialize)this.bs).BeginInit();
            ((ISupportInitialize)this.buttonEditImagesFolder.Properties).BeginInit();
            ((ISupportInitialize)this.checkEditSaveImages.Properties).BeginInit();
            base.SuspendLayout();
            this.buttonEditImagesFolder.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.buttonEditImagesFolder.Location = new System.Drawing.Point(3, 28);
            this.buttonEditImagesFolder.Name = A.i.hf(460);
            this.buttonEditImagesFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.buttonEditImagesFolder.Size = new System.Drawing.Size(291, 20);
            this.buttonEditImagesFolder.TabIndex = 13;
            this.buttonEditImagesFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.ButtonEditImagesFolder_ButtonClick);
            this.checkEditSaveImages.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            this.checkEditSaveImages.EditValue = true;
            this.checkEditSaveImages.Location = new System.Drawing.Point(3, 3);
            this.checkEditSaveImages.Name = A.i.hf(507);
            this.checkEditSaveImages.Properties.Caption = A.i.hf(550);
            this.checkEditSaveImages.Size = new System.Drawing.Size(291, 19);
            this.checkEditSaveImages.TabIndex = 14;
            this.checkEditSaveImages.CheckedChanged += new EventHandler(this.CheckEditSaveImages_CheckedChanged);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.checkEditSaveImages);
            base.Controls.Add(this.buttonEditImagesFolder);
            base.Name = A.i.hf(605);
            base.Size = new System.Drawing.Size(297, 76);
            this.Text = A.i.hf(666);
            base.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.OnSetControlSettings);
            base.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.OnGetControlSettings);
            ((ISupportInitialize)this.bs).EndInit();
            ((ISupportInitialize)this.buttonEditImagesFolder.Properties).EndInit();
            ((ISupportInitialize)this.checkEditSaveImages.Properties).EndInit();
            base.ResumeLayout(false);
        }
    }
}
