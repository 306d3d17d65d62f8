using GarraTix;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    partial class DeviceDataHandlerModComOptAreaPrmsSheet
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
            this.txtAreasFolder = new DevExpress.XtraEditors.ButtonEdit();
            this.lblAreasFolder = new DevExpress.XtraEditors.LabelControl();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.lblWorkingFolderPlaceholder = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAreasFolder.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtAreasFolder
            // 
            this.txtAreasFolder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtAreasFolder.Location = new System.Drawing.Point(0, 24);
            this.txtAreasFolder.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.txtAreasFolder.Name = "txtAreasFolder";
            this.txtAreasFolder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtAreasFolder.Size = new System.Drawing.Size(476, 20);
            this.txtAreasFolder.TabIndex = 1;
            this.txtAreasFolder.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.FolderButtonEdit_ButtonClick);
            this.txtAreasFolder.EditValueChanged += new System.EventHandler(this.txtAreasFolder_EditValueChanged);
            // 
            // lblAreasFolder
            // 
            this.lblAreasFolder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblAreasFolder.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.lblAreasFolder.Location = new System.Drawing.Point(0, 0);
            this.lblAreasFolder.Margin = new System.Windows.Forms.Padding(0);
            this.lblAreasFolder.Name = "lblAreasFolder";
            this.lblAreasFolder.Size = new System.Drawing.Size(476, 20);
            this.lblAreasFolder.TabIndex = 0;
            this.lblAreasFolder.Text = "Areas folder";
            // 
            // lblWorkingFolderPlaceholder
            // 
            this.lblWorkingFolderPlaceholder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblWorkingFolderPlaceholder.Appearance.Font = new System.Drawing.Font("Segoe UI", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.lblWorkingFolderPlaceholder.Appearance.Image = global::ZennoDor.UI.Properties.Resources.information_16x16;
            this.lblWorkingFolderPlaceholder.Appearance.Options.UseFont = true;
            this.lblWorkingFolderPlaceholder.Appearance.Options.UseImage = true;
            this.lblWorkingFolderPlaceholder.Appearance.Options.UseImageAlign = true;
            this.lblWorkingFolderPlaceholder.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblWorkingFolderPlaceholder.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblWorkingFolderPlaceholder.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblWorkingFolderPlaceholder.Location = new System.Drawing.Point(0, 48);
            this.lblWorkingFolderPlaceholder.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblWorkingFolderPlaceholder.Name = "lblWorkingFolderPlaceholder";
            this.lblWorkingFolderPlaceholder.Size = new System.Drawing.Size(476, 20);
            this.lblWorkingFolderPlaceholder.TabIndex = 3;
            this.lblWorkingFolderPlaceholder.ToolTip = "You can use {ExecutableFileDir} as a placeholder for the executable location.";
            // 
            // DeviceDataHandlerModComOptAreaPrmsSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblWorkingFolderPlaceholder);
            this.Controls.Add(this.txtAreasFolder);
            this.Controls.Add(this.lblAreasFolder);
            this.Name = "DeviceDataHandlerModComOptAreaPrmsSheet";
            this.SettingsGroupIndex = 4;
            this.Size = new System.Drawing.Size(476, 100);
            this.Text = "Area Options";
            this.SetControlSettings += new GarraTix.ControlSettingsEventHandler(this.DeviceDataHandlerModComOptAreaPrmsSheet_SetControlSettings);
            this.GetControlSettings += new GarraTix.ControlSettingsEventHandler(this.DeviceDataHandlerModComOptAreaPrmsSheet_GetControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAreasFolder.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private ButtonEdit txtAreasFolder;
        private LabelControl lblAreasFolder;
        private FolderBrowserDialog folderBrowserDialog;
        private LabelControl lblWorkingFolderPlaceholder;

    }
}
