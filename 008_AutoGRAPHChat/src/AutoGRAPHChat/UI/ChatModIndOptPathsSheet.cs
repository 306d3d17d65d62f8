/*
 * Lets the user edit two folder paths in the module's settings, each shown in a button-edit box.
 * When settings are loaded into the sheet, each stored path becomes an absolute path against the
 * shell's user data folder. When the sheet writes settings back, each box's text becomes a path
 * relative to that folder. Both boxes share one button handler that opens a folder dialog. Either
 * settings handler caches the user data folder in oldDataFolder, and the dialog falls back to it
 * for an empty box, so that fallback is only filled once a settings event has run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using GarraTix.UI;

namespace AutoGRAPHChat.UI
{
    public class ChatModIndOptPathsSheet : ModuleControl
    {
        string oldDataFolder;
        private IContainer components;
        /// <summary>
        /// Seeds the dialog from the box's text with environment variables expanded, so %APPDATA%\x
        /// becomes the full path. The text is replaced only when the user clicks OK and picks a
        /// path that differs from the old one, ignoring case.
        /// </summary>
        void _Folder_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            string oldVal = Environment.ExpandEnvironmentVariables((sender as DevExpress.XtraEditors.ButtonEdit).Text) ;
            folderBrowserDialog1.SelectedPath = oldVal;
            if (string.IsNullOrWhiteSpace(folderBrowserDialog1.SelectedPath))
            {
                folderBrowserDialog1.SelectedPath = oldDataFolder;
            }
            try
            {
                if ((folderBrowserDialog1.ShowDialog(this) != DialogResult.OK) || ( (String.Compare(oldVal, folderBrowserDialog1.SelectedPath, true))
                    == 0))
                    return;
                (sender as DevExpress.XtraEditors.ButtonEdit).Text = folderBrowserDialog1.SelectedPath;
            }
            catch
            {
            }
        }
        /// <summary>
        /// Wired to SetControlSettings. Writes buttonEdit2 to HistoryFolder and buttonEdit1 to
        /// FilesFolder, and ignores any settings object that is not ModIndSettings.
        /// </summary>
        void ControlGetControlSettings(object sender, GarraTix.UI.ControlSettingsEventArgs e)
        {
            if ( (!(e.SettingsObject is ModIndSettings)))
                return;
            var settings = e.SettingsObject as ModIndSettings;
            oldDataFolder = (e.ShellProvider as GarraTix.IZennoDor).UserDataFolder;
            settings.HistoryFolder = (e.ShellProvider as GarraTix.IZennoDor).GetRelativeFileName(oldDataFolder, buttonEdit2.Text, true);
            settings.FilesFolder = (e.ShellProvider as GarraTix.IZennoDor).GetRelativeFileName(oldDataFolder, buttonEdit1.Text, true);
        }

        /// <summary>
        /// Wired to GetControlSettings. Does the reverse of the handler above, with the same
        /// pairing of boxes and properties.
        /// </summary>
        void _GetControlSettings(object sender, GarraTix.UI.ControlSettingsEventArgs e)
        {
            if ((!(e.SettingsObject is ModIndSettings)))
                return;
            var settings = e.SettingsObject as ModIndSettings;
            oldDataFolder = (e.ShellProvider as GarraTix.IZennoDor).UserDataFolder;
            buttonEdit2.Text = (e.ShellProvider as GarraTix.IZennoDor).GetAbsoluteFileName(oldDataFolder, settings.HistoryFolder, false);
            buttonEdit1.Text = (e.ShellProvider as GarraTix.IZennoDor).GetAbsoluteFileName(oldDataFolder, settings.FilesFolder, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        DevExpress.XtraEditors.LabelControl labelControl1;
        DevExpress.XtraEditors.ButtonEdit buttonEdit2;
        DevExpress.XtraEditors.LabelControl labelControl2;
        DevExpress.XtraEditors.ButtonEdit buttonEdit1;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private void InitializeComponent()
        {
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            buttonEdit2 = new DevExpress.XtraEditors.ButtonEdit();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            folderBrowserDialog1 = new FolderBrowserDialog();
            ((ISupportInitialize)bs).BeginInit();
            ((ISupportInitialize)buttonEdit2.Properties).BeginInit();
            ((ISupportInitialize)buttonEdit1.Properties).BeginInit();
            SuspendLayout();
            // 
            // labelControl1
            // 
            labelControl1.Location = new Point(3, 3);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(159, 13);
            labelControl1.TabIndex = 0;
            labelControl1.Text = "Dossier d&atabase :";
            // 
            // buttonEdit2
            // 
            buttonEdit2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            buttonEdit2.Location = new Point(3, 23);
            buttonEdit2.Name = "buttonEdit2";
            buttonEdit2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            buttonEdit2.Size = new Size(341, 20);
            buttonEdit2.TabIndex = 1;
            buttonEdit2.ButtonClick += _Folder_ButtonClick;
            // 
            // labelControl2
            // 
            labelControl2.Location = new Point(3, 49);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new Size(131, 13);
            labelControl2.TabIndex = 2;
            labelControl2.Text = "Dossier d&fichiers :";
            // 
            // buttonEdit1
            // 
            buttonEdit1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            buttonEdit1.Location = new Point(3, 68);
            buttonEdit1.Name = "buttonEdit1";
            buttonEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            buttonEdit1.Size = new Size(341, 20);
            buttonEdit1.TabIndex = 3;
            buttonEdit1.ButtonClick +=_Folder_ButtonClick;
            // 
            // ChatModIndOptPathsSheet
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(buttonEdit1);
            Controls.Add(labelControl2);
            Controls.Add(buttonEdit2);
            Controls.Add(labelControl1);
            Name = "ChatModIndOptPathsSheet";
            Size = new Size(347, 113);
            Text = "Dossiers";
            SetControlSettings += ControlGetControlSettings;
            GetControlSettings += _GetControlSettings;
            ((ISupportInitialize)bs).EndInit();
            ((ISupportInitialize)buttonEdit2.Properties).EndInit();
            ((ISupportInitialize)buttonEdit1.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        public ChatModIndOptPathsSheet() :base()
        {
            InitializeComponent();
        }
    }
}
