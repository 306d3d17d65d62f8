/*
 * Lets the user pick a data source folder, which is shown relative to the graph directory and
 * written back through the shell. SettingsUpdateRequest captures the shell and graph directory and
 * displays the stored path, and SettingsRequested converts the edited text back with GetFullPath.
 * The button opens a folder browser. Each text change shows the "Relative to" label only when the
 * result is relative.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using GarraTix;

using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;

namespace ZennoDor.Modules.DeviceDataHandler
{
    public class DeviceDataHandlerModComOptAreaPrmsSheet : ModuleControl
    {
        IZennoDor shell;
        string graphDir;
        private IContainer components;
        private ButtonEdit reportNameButtonEdit;
        private FolderBrowserDialog dataSourceFileDialog;
        private LabelControl titleLabelControl;
        private LabelControl dataSourcePathLabel;

        [Translatable]
        public string str_RelativeTo = "Relative to";

        public DeviceDataHandlerModComOptAreaPrmsSheet()
        {
            InitializeComponent();
        }

        private void ReportNameButtonEdit_ModuleSettingsRequested(object sender, ControlSettingsEventArgs e)
        {
            ModComSettings s = e.Settings as ModComSettings;
            if (s == null)
            {
                return;
            }

            s.DataSourceReport = e.Sender.GetFullPath(graphDir, reportNameButtonEdit.Text, true);
        }

        private void ReportNameButtonEdit_ModuleSettingsUpdateRequest(object sender, ControlSettingsEventArgs e)
        {
            ModComSettings s = e.Settings as ModComSettings;
            if (s == null)
            {
                return;
            }

            // shell must be set before Text is assigned below, because that assignment raises
            // EditValueChanged, which calls shell.
            shell = e.Sender;

            graphDir = e.Sender.GetGraphDir();
            reportNameButtonEdit.Text = e.Sender.GetPathStatus(graphDir, s.DataSourceReport, false);
            dataSourcePathLabel.Text = $"{str_RelativeTo} {graphDir}";
        }

        private void ReportNameButtonEdit_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            string fileName = ((ButtonEdit)sender).Text.Trim();
            dataSourceFileDialog.SelectedPath = fileName;
            // A typed path that is not an existing folder, including an empty one, makes the
            // browser start at graphDir.
            if (!Directory.Exists(dataSourceFileDialog.SelectedPath))
            {
                dataSourceFileDialog.SelectedPath = graphDir;
            }

            // Any exception from showing the dialog is discarded, and the text stays unchanged.
            try
            {
                if (dataSourceFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The comparison ignores case, so picking the same folder with different
                    // casing leaves the text, and EditValueChanged, untouched.
                    if (string.Compare(fileName, dataSourceFileDialog.SelectedPath, true) != 0)
                    {
                        ((ButtonEdit)sender).Text = dataSourceFileDialog.SelectedPath;
                    }
                }
            }
            catch { }
        }

        private void ReportNameButtonEdit_EditValueChanged(object sender, EventArgs e)
        {
            ReportNameButtonEditEditValueChanged();
        }

        private void ReportNameButtonEditEditValueChanged()
        {
            string relativePath = shell.GetFullPath(graphDir, reportNameButtonEdit.Text, true);
            // The label shows only when GetFullPath returns non-null text starting with a dot,
            // e.g. "..\Data" shows it and "C:\Data" hides it.
            dataSourcePathLabel.Visible = relativePath != null && relativePath.StartsWith(".");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.reportNameButtonEdit = new ButtonEdit();
            this.titleLabelControl = new LabelControl();
            this.dataSourceFileDialog = new FolderBrowserDialog();
            this.dataSourcePathLabel = new LabelControl();
            ((ISupportInitialize)(this.bs)).BeginInit();
            ((ISupportInitialize)(this.reportNameButtonEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // reportNameButtonEdit
            // 
            this.reportNameButtonEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.reportNameButtonEdit.Location = new Point(0, 24);
            this.reportNameButtonEdit.Margin = new Padding(0, 4, 0, 0);
            this.reportNameButtonEdit.Name = "reportNameButtonEdit";
            this.reportNameButtonEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.reportNameButtonEdit.Size = new Size(476, 20);
            this.reportNameButtonEdit.TabIndex = 1;
            this.reportNameButtonEdit.ButtonPressed += new ButtonPressedEventHandler(this.ReportNameButtonEdit_ButtonPressed);
            this.reportNameButtonEdit.EditValueChanged += new EventHandler(this.ReportNameButtonEdit_EditValueChanged);
            // 
            // titleLabelControl
            // 
            this.titleLabelControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.titleLabelControl.AutoSizeMode = LabelAutoSizeMode.None;
            this.titleLabelControl.Location = new Point(0, 0);
            this.titleLabelControl.Margin = new Padding(0);
            this.titleLabelControl.Name = "titleLabelControl";
            this.titleLabelControl.Size = new Size(476, 20);
            this.titleLabelControl.TabIndex = 0;
            this.titleLabelControl.Text = "Data source folder:";
            // 
            // dataSourcePathLabel
            // 
            this.dataSourcePathLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.dataSourcePathLabel.Appearance.Font = new Font("Tahoma", 7F);
            this.dataSourcePathLabel.Appearance.ForeColor = Color.Gray;
            this.dataSourcePathLabel.Appearance.ImageAlign = ContentAlignment.MiddleLeft;
            this.dataSourcePathLabel.Appearance.Options.UseFont = true;
            this.dataSourcePathLabel.Appearance.Options.UseForeColor = true;
            this.dataSourcePathLabel.Appearance.Options.UseImage = true;
            this.dataSourcePathLabel.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.dataSourcePathLabel.ImageAlignToText = ImageAlignToText.LeftCenter;
            this.dataSourcePathLabel.Location = new Point(0, 48);
            this.dataSourcePathLabel.Margin = new Padding(0, 4, 0, 0);
            this.dataSourcePathLabel.Name = "dataSourcePathLabel";
            this.dataSourcePathLabel.Size = new Size(476, 20);
            this.dataSourcePathLabel.TabIndex = 3;
            this.dataSourcePathLabel.ToolTip = "The path is stored relative to this folder";
            // 
            // DeviceDataHandlerModComOptAreaPrmsSheet
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.Add(this.dataSourcePathLabel);
            this.Controls.Add(this.reportNameButtonEdit);
            this.Controls.Add(this.titleLabelControl);
            this.Name = "DeviceDataHandlerModComOptAreaPrmsSheet";
            this.SortOrder = 4;
            this.Size = new Size(476, 100);
            this.Text = "Area parameters";
            this.SettingsRequested += new ControlSettingsEventHandler(this.ReportNameButtonEdit_ModuleSettingsRequested);
            this.SettingsUpdateRequest += new ControlSettingsEventHandler(this.ReportNameButtonEdit_ModuleSettingsUpdateRequest);
            ((ISupportInitialize)(this.bs)).EndInit();
            ((ISupportInitialize)(this.reportNameButtonEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
