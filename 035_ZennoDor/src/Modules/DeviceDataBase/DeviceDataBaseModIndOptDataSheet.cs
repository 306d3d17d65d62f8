/*
 * A settings sheet that edits one folder path, shown relative to the current module. The setup
 * event records the shell and module name, fills the button editor from the settings' absolute
 * path and captions the relative-to label. The data-sheet event converts the edited text back and
 * stores it in FolderPath. The browse button opens a folder dialog, and each text change
 * recomputes whether the relative-to label is visible. The stored shell and module name are shared
 * by all of these handlers, so they rely on the setup event having run first.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using AGI = GarraTix;


namespace ZennoDor.Modules.DeviceDataBase {
    public class DeviceDataBaseModIndOptDataSheet : AGI.ModuleControl {
        // stores the edited folder into the settings
        void AGI_DataSheetEvent(object sender, AGI.ControlSettingsEventArgs e) {
            ModIndSettings modSets = e.SupplyArgument as ModIndSettings;
            if (modSets == null) {                                                  // don't change settings if given bogus recipe
                return;
                }

            // Unlike the label check, this conversion passes true for ask.
            modSets.FolderPath = Glob.PathCommonRelativeTo (e.AgShell, zCurrentModuleName, this.zTextBox_FolderPath.Text, /*ask:*/true);
            }
        // fills the sheet from the settings
        void AGI_DataSheetSetupEvent(object sender, AGI.ControlSettingsEventArgs e) {
            ModIndSettings modSets = e.SupplyArgument as ModIndSettings;
            if (modSets == null) {                                                  // don't do anything if settings were corrupt
                return;
                }

            // These two fields must be set before the Text assignment below, because that
            // assignment raises TextChanged and UpdateRelativeToLabel reads both.
            zAgShell = e.AgShell;
            zCurrentModuleName = ShellGlob.GetCurrentModuleName (e.AgShell);

            zTextBox_FolderPath.Text = Glob.PathRelativeToModule (e.AgShell, zCurrentModuleName, modSets.AbsoluteFolderPath, false);
            zLabelControl_RelativeTo.Text = string.Concat (str_RelativeTo, ": ", zCurrentModuleName);
            }

        void BrowseButton_Clicked (object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            ButtonEdit rButtonEdit = (ButtonEdit)sender;
            string folderPath = Glob.PathBeyondLastSeparator (rButtonEdit.Text);                             // start browsing where last saved
            zFolderBrowserDialog_FolderPath.SelectedPath = folderPath;
            if (string.IsNullOrWhiteSpace (zFolderBrowserDialog_FolderPath.SelectedPath)) {                  // sometimes SelectedPath is empty after SelectedPath has been set
                zFolderBrowserDialog_FolderPath.SelectedPath = zCurrentModuleName;
                }

            try {
                if (zFolderBrowserDialog_FolderPath.ShowDialog (this) == DialogResult.OK) {
                    // Text is written back only when the choice differs, ignoring case, so picking
                    // the same folder raises no TextChanged.
                    if (string.Compare (folderPath, zFolderBrowserDialog_FolderPath.SelectedPath, true) != 0) {
                        ((ButtonEdit)sender).Text = zFolderBrowserDialog_FolderPath.SelectedPath;
                        }
                    }
                }
            catch {
                }
            }
        // process Text Changed behavior
        void TextBox_TextChanged (object sender, EventArgs e) {
            UpdateRelativeToLabel();
            }
        // process Text Changed behavior
        void UpdateRelativeToLabel() {
            string absolutePath = Glob.PathCommonRelativeTo (zAgShell, zCurrentModuleName, zTextBox_FolderPath.Text, /*ask:*/false);
            // The label is shown only when the converted path is non-null and contains a colon, as
            // a drive-qualified path does; otherwise it is hidden.
            zLabelControl_RelativeTo.Visible = absolutePath != null && absolutePath.Contains(":");
            }

        protected override void Dispose (bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose ();
                    }
                }
            base.Dispose (disposing);
            }

        private IContainer components;
        private DevExpress.XtraEditors.LabelControl zLabelControl_FolderPath;
        private DevExpress.XtraEditors.ButtonEdit zTextBox_FolderPath;
        private System.Windows.Forms.FolderBrowserDialog zFolderBrowserDialog_FolderPath;
        private DevExpress.XtraBars.Alerter.AlertControl zAlertControl;
        /// <summary>
        /// Prefix of the relative-to label; the module name follows after ": ".
        /// </summary>
        [AGI.Translatable] public string str_RelativeTo = @"Folder relative to AutoGRAPH module";
        private DevExpress.XtraEditors.LabelControl zLabelControl_RelativeTo;
        /// <summary>
        /// Both stay null until the setup event runs, and are then passed to the Glob path helpers.
        /// </summary>
        AGI.IZennoDor zAgShell;
        string zCurrentModuleName;

        public DeviceDataBaseModIndOptDataSheet() {
            InitializeComponent();
            }

        #pragma warning disable 1591
        #region Windows Forms Designer generated code
        /// <summary>
        /// Besides layout, this hooks ButtonClick and TextChanged on the path editor and the
        /// DataSheet and DataSheetSetup events that move data between settings and sheet.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.zTextBox_FolderPath = new DevExpress.XtraEditors.ButtonEdit();
            this.zLabelControl_FolderPath = new DevExpress.XtraEditors.LabelControl();
            this.zFolderBrowserDialog_FolderPath = new System.Windows.Forms.FolderBrowserDialog();
            this.zAlertControl = new DevExpress.XtraBars.Alerter.AlertControl(this.components);
            this.zLabelControl_RelativeTo = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zTextBox_FolderPath.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // zTextBox_FolderPath
            // 
            this.zTextBox_FolderPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.zTextBox_FolderPath.Location = new System.Drawing.Point(0, 24);
            this.zTextBox_FolderPath.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.zTextBox_FolderPath.Name = "zTextBox_FolderPath";
            this.zTextBox_FolderPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.zTextBox_FolderPath.Size = new System.Drawing.Size(476, 20);
            this.zTextBox_FolderPath.TabIndex = 1;
            this.zTextBox_FolderPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.BrowseButton_Clicked);
            this.zTextBox_FolderPath.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // zLabelControl_FolderPath
            // 
            this.zLabelControl_FolderPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.zLabelControl_FolderPath.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.zLabelControl_FolderPath.Location = new System.Drawing.Point(0, 0);
            this.zLabelControl_FolderPath.Margin = new System.Windows.Forms.Padding(0);
            this.zLabelControl_FolderPath.Name = "zLabelControl_FolderPath";
            this.zLabelControl_FolderPath.Size = new System.Drawing.Size(476, 20);
            this.zLabelControl_FolderPath.TabIndex = 0;
            this.zLabelControl_FolderPath.Text = "Backup folder path. Leave blank to use default. (Must exist)";
            // 
            // zAlertControl
            // 
            this.zAlertControl.AllowHtmlText = true;
            this.zAlertControl.ShowPinButton = false;
            // 
            // zLabelControl_RelativeTo
            // 
            this.zLabelControl_RelativeTo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.zLabelControl_RelativeTo.Appearance.Font = new System.Drawing.Font("Tahoma", 7F);
            this.zLabelControl_RelativeTo.Appearance.ForeColor = System.Drawing.SystemColors.GrayText;
            this.zLabelControl_RelativeTo.Appearance.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.zLabelControl_RelativeTo.Appearance.Options.UseFont = true;
            this.zLabelControl_RelativeTo.Appearance.Options.UseForeColor = true;
            this.zLabelControl_RelativeTo.Appearance.Options.UseImageAlign = true;
            this.zLabelControl_RelativeTo.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.zLabelControl_RelativeTo.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.zLabelControl_RelativeTo.Location = new System.Drawing.Point(0, 48);
            this.zLabelControl_RelativeTo.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.zLabelControl_RelativeTo.Name = "zLabelControl_RelativeTo";
            this.zLabelControl_RelativeTo.Size = new System.Drawing.Size(476, 20);
            this.zLabelControl_RelativeTo.TabIndex = 2;
            this.zLabelControl_RelativeTo.ToolTip = "Folder relative to AutoGRAPH module:   ";
            // 
            // DeviceDataBaseModuleIndividualOptionDataSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.zLabelControl_RelativeTo);
            this.Controls.Add(this.zTextBox_FolderPath);
            this.Controls.Add(this.zLabelControl_FolderPath);
            this.Name = "DeviceDataBaseModuleIndividualOptionDataSheet";
            this.Size = new System.Drawing.Size(476, 89);
            this.Text = "LogDataViewer Options Data Sheet";
            this.DataSheet += new GarraTix.ControlSettingsEventHandler(this.AGI_DataSheetEvent);
            this.DataSheetSetup += new GarraTix.ControlSettingsEventHandler(this.AGI_DataSheetSetupEvent);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zTextBox_FolderPath.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        #pragma warning restore 1591

        }
    }
