/*
 * Loads and saves one element-level setting pair: whether images are saved and the folder they go
 * to. The shell raises SetControlSettings to fill the controls from a ModIndSettings object, and
 * GetControlSettings to copy the controls back into one. The stored folder is shown as an absolute
 * path resolved against the user data folder and is saved relative to that folder. The browse
 * button falls back to the data folder captured during loading, and the checkbox keeps the path
 * box enabled only while image saving is on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using GarraTix;
using GarraTix.UI;

namespace AutoGRAPHFieldsProcessing.UI
{
    public class FieldsProcessingModIndOptSheet : ModuleControl
    {
        /// <summary>
        /// Captured on load and used only there to resolve the stored folder.
        /// </summary>
        GarraTix.IZennoDor shell;
        /// <summary>
        /// Set by either settings event and null before one runs, so a browse click before loading
        /// has no fallback folder.
        /// </summary>
        string dataFolder;

        private IContainer components = null;

        FolderBrowserDialog folderBrowserDialog1;
        ButtonEdit buttonEdit_ImagesFolderPath;
        CheckEdit checkEdit_SaveImages;

        public FieldsProcessingModIndOptSheet()
        {
            InitializeComponent();
        }

        private void ModIndOptSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            shell = e.ShellProvider;

            // Settings of any other type are ignored and the controls keep their current values.
            var settings = e.SettingsObject as ModIndSettings;
            if (settings == null)
                return;

            dataFolder = shell.UserDataFolder;

            // Both values come from SaveImages, so the path box starts enabled exactly when saving
            // is on.
            checkEdit_SaveImages.Checked = buttonEdit_ImagesFolderPath.Enabled = settings.SaveImages;
            // A stored relative path is resolved against the user data folder for display.
            buttonEdit_ImagesFolderPath.Text = shell.GetAbsoluteFileName(dataFolder, settings.ImagesFolderPath, false);
        }

        private void ModIndOptSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            var settings = e.SettingsObject as ModIndSettings;
            if (settings == null)
                return;

            dataFolder = (e.ShellProvider as GarraTix.IZennoDor).UserDataFolder;
            // Converting back to a path relative to the data folder lets it round-trip with the
            // load above.
            settings.ImagesFolderPath = (e.ShellProvider as GarraTix.IZennoDor).GetRelativeFileName(dataFolder, buttonEdit_ImagesFolderPath.Text, true);

            settings.SaveImages = checkEdit_SaveImages.Checked;
        }

        private void ButtonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // Environment variables in the typed path are expanded so the dialog can open the real
            // folder.
            string dir = Environment.ExpandEnvironmentVariables(((ButtonEdit)sender).Text);
            folderBrowserDialog1.SelectedPath = dir;
            // An empty or blank path makes the dialog start in the user data folder.
            if (string.IsNullOrWhiteSpace(folderBrowserDialog1.SelectedPath))
                folderBrowserDialog1.SelectedPath = dataFolder;
            
            try
            {
                // A cancel, or a pick equal to the expanded text (case-insensitive), leaves the
                // text as typed, including any unexpanded variables.
                if (folderBrowserDialog1.ShowDialog(this) != DialogResult.OK || string.Compare(dir, folderBrowserDialog1.SelectedPath, true) == 0)
                    return;

                ((ButtonEdit)sender).Text = folderBrowserDialog1.SelectedPath;
            }
            catch { }
        }

        private void checkEdit_SaveImages_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking greys out the path box; the stored path itself is kept.
            this.buttonEdit_ImagesFolderPath.Enabled = ((CheckEdit)sender).Checked;
        }

        #region Beheer van resources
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
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.buttonEdit_ImagesFolderPath = new ButtonEdit();
            this.checkEdit_SaveImages = new CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit_ImagesFolderPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_SaveImages.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // FieldsProcessingModIndOptSheet
            // 
            this.SetControlSettings += new ControlSettingsEventHandler(ModIndOptSheet_SetControlSettings);
            this.GetControlSettings += new ControlSettingsEventHandler(ModIndOptSheet_GetControlSettings);
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            // 
            // buttonEdit_ImagesFolderPath
            // 
            this.buttonEdit_ImagesFolderPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonEdit_ImagesFolderPath.Name = "items/otpimgpath";
            this.buttonEdit_ImagesFolderPath.TabIndex = 13;
            this.buttonEdit_ImagesFolderPath.Location = new System.Drawing.Point(3, 28);
            this.buttonEdit_ImagesFolderPath.Size = new System.Drawing.Size(291, 20);
            this.buttonEdit_ImagesFolderPath.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.buttonEdit_ImagesFolderPath.ButtonClick += new ButtonPressedEventHandler(this.ButtonEdit1_ButtonClick);
            // 
            // checkEdit_SaveImages
            // 
            this.checkEdit_SaveImages.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.checkEdit_SaveImages.EditValue = true;
            this.checkEdit_SaveImages.Location = new System.Drawing.Point(3, 3);
            this.checkEdit_SaveImages.Name = "items/save_otpimgpath";
            ((DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit)this.checkEdit_SaveImages.Properties).Caption = "items/otpimgpath";
            this.checkEdit_SaveImages.Size = new System.Drawing.Size(291, 20);
            this.checkEdit_SaveImages.TabIndex = 14;
            this.checkEdit_SaveImages.CheckedChanged += new System.EventHandler(this.checkEdit_SaveImages_CheckedChanged);
            // 
            // FieldsProcessingModIndOptSheet
            //
            this.Controls.Add(checkEdit_SaveImages);
            this.Controls.Add(this.buttonEdit_ImagesFolderPath);
            this.Name = "items/imgs";
            this.Size = new System.Drawing.Size(297, 76);
            ((System.ComponentModel.ISupportInitialize)(this.buttonEdit_ImagesFolderPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_SaveImages.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        #endregion
    }
}
