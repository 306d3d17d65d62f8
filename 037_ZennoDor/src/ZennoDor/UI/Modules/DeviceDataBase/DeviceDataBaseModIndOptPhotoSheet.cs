/*
 * Lets the user edit the ModIndSettings photo folder as an absolute path while the settings store
 * it relative to the shell's user data folder. The GetControlSettings handler captures the shell
 * and that folder and loads the stored path as absolute. The SetControlSettings handler turns the
 * edited text back into a relative path. A browse button opens a folder dialog, and each text
 * change re-checks whether a warning label should show.
 */
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataBase;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ZennoDor.UI.Modules.DeviceDataBase
{
    public class DeviceDataBaseModIndOptPhotoSheet : ModuleControl
    {
        #region Private members

        /// <summary>
        /// Set only by the load handler; UpdateLabel dereferences it, so it must be set before the
        /// folder text first changes.
        /// </summary>
        private IZennoDor _shell;
        private string _userDataFolder;

        private System.ComponentModel.IContainer components;
        DevExpress.XtraEditors.LabelControl _titleLabel;
        DevExpress.XtraEditors.ButtonEdit _folderBox;
        private FolderBrowserDialog _folderBrowserDlg;
        private AlertControl _alertControl;
        DevExpress.XtraEditors.LabelControl _relativePosLabel;
        #endregion

        #region Construction

        public DeviceDataBaseModIndOptPhotoSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the edited text relative to the user data folder; settings objects of any other
        /// type are left untouched.
        /// </summary>
        private void DeviceDataBaseModIndOptWiSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ModIndSettings settings = e.SettingsObject as ModIndSettings; if (settings == null) return;

            //make relative
            settings.photoFolder = e.ShellProvider.GetRelativeFileName(_userDataFolder, _folderBox.Text, true);
        }

        private void DeviceDataBaseModIndOptPhotoSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
        {
            ModIndSettings settings = e.SettingsObject as ModIndSettings; if (settings == null) return;

            // Both fields are assigned before the text below, because setting the text raises
            // EditValueChanged, whose label check reads them.
            _shell = e.ShellProvider;
            _userDataFolder = _shell.UserDataFolder;

            //make absolute
            _folderBox.Text = _shell.GetAbsoluteFileName(_userDataFolder, settings.photoFolder, false);

            _relativePosLabel.Text = str_RelativeTo + ": " + _userDataFolder;
        }

        #endregion

        #region Browser

        [Translatable]
        public string str_RelativeTo = "Relative to";

        //folder browse related
        private void FolderBox_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // Environment variables in the current text are expanded so the dialog can start at a
            // real folder.
            string oldPathBrowse = Environment.ExpandEnvironmentVariables(((ButtonEdit)sender).Text);

            //set InitSelection first
            _folderBrowserDlg.SelectedPath = oldPathBrowse;
            //then, if failed to set InitSelection to a valid value,
            //use the user data folder as InitSelection
            if (String.IsNullOrWhiteSpace(_folderBrowserDlg.SelectedPath))
                _folderBrowserDlg.SelectedPath = _userDataFolder;
            try
            {
                if (_folderBrowserDlg.ShowDialog(this) == DialogResult.OK)
                {
                    // Text is written back only when the choice differs ignoring case, so
                    // reselecting the same folder raises no change event.
                    if (oldPathBrowse.ToLower() != _folderBrowserDlg.SelectedPath.ToLower())
                        ((ButtonEdit)sender).Text = _folderBrowserDlg.SelectedPath;
                }
            }
            catch
            {
            }
        }

        private void FolderBox_EditValueChanged(object sender, EventArgs e)
        {
            UpdateLabel();
        }

        private void UpdateLabel()
        {
            string relativeName = _shell.GetRelativeFileName(_userDataFolder, _folderBox.Text, true);

            // A relative name starting with ".." means the folder lies outside the user data
            // folder, which is the only case where the label is shown.
            _relativePosLabel.Visible = relativeName != null && relativeName.StartsWith("..");
        }

        #endregion


        /// <summary>
        /// Disposing the container also disposes the alert control that was created with it.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            this._titleLabel = new DevExpress.XtraEditors.LabelControl();
            this._folderBox = new DevExpress.XtraEditors.ButtonEdit();
            this._folderBrowserDlg = new System.Windows.Forms.FolderBrowserDialog();
            this._alertControl = new AlertControl(this.components);
            this._relativePosLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this._folderBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // _titleLabel
            // 
            this._titleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this._titleLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this._titleLabel.Location = new System.Drawing.Point(0, 0);
            this._titleLabel.Margin = new System.Windows.Forms.Padding(0);
            this._titleLabel.Name = "_directionLabel";
            this._titleLabel.Size = new System.Drawing.Size(476, 20);
            this._titleLabel.TabIndex = 0;
            this._titleLabel.Text = "Photo folder";
            // 
            // _folderBox
            // 
            this._folderBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this._folderBox.Location = new System.Drawing.Point(0, 24);
            this._folderBox.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this._folderBox.Name = "_folderBox";
            this._folderBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this._folderBox.Size = new System.Drawing.Size(476, 20);
            this._folderBox.TabIndex = 1;
            this._folderBox.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.FolderBox_ButtonClick);
            this._folderBox.EditValueChanged += new System.EventHandler(this.FolderBox_EditValueChanged);
            // 
            // _alertControl
            // 
            this._alertControl.AutoHeight = true;
            this._alertControl.ShowPinButton = false;
            // 
            // _relativePosLabel
            // 
            this._relativePosLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this._relativePosLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this._relativePosLabel.Appearance.Image = global::ZennoDor.UI.Properties.Resources.invalid;
            this._relativePosLabel.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._relativePosLabel.Appearance.Options.UseFont = true;
            this._relativePosLabel.Appearance.Options.UseImage = true;
            this._relativePosLabel.Appearance.Options.UseImageAlign = true;
            this._relativePosLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this._relativePosLabel.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this._relativePosLabel.Location = new System.Drawing.Point(0, 48);
            this._relativePosLabel.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this._relativePosLabel.Name = "_relativePosLabel";
            this._relativePosLabel.Size = new System.Drawing.Size(476, 20);
            this._relativePosLabel.TabIndex = 2;
            this._relativePosLabel.ToolTip = "AutoGRAPH USBX Device specification is relative to the shared data folder";
            // 
            // DeviceDataBaseModIndOptPhotoSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._relativePosLabel);
            this.Controls.Add(this._folderBox);
            this.Controls.Add(this._titleLabel);
            this.Name = "DeviceDataBaseModIndOptPhotoSheet";
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(476, 100);
            this.Text = "File System";
            this.SetControlSettings += new ControlSettingsEventHandler(this.DeviceDataBaseModIndOptWiSheet_SetControlSettings);
            this.GetControlSettings += new ControlSettingsEventHandler(this.DeviceDataBaseModIndOptPhotoSheet_GetControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this._folderBox.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
