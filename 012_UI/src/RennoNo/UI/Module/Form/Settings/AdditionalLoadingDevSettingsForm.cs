/*
 * Provides a settings panel with two check boxes. Each box's EditValue is data-bound, with
 * formatting enabled, to the property of the same name on bs, so ticking a box changes that
 * property on the bound object. The panel is titled "Additional Loading", sits in settings group
 * 1, and stacks the boxes 25 pixels apart.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RennoNo.UI.Module.Form.Settings
{
    public class AdditionalLoadingDevSettingsForm : GarraTix.ModuleControl
    {
        private System.ComponentModel.IContainer components;
        private CheckEdit UseLogMessagesFromParsedFiles;
        private CheckEdit AutoCombineBatchAndLogMessagesAfterParsing;

        public AdditionalLoadingDevSettingsForm()
        {
            InitializeComponent();
        }
        
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.UseLogMessagesFromParsedFiles = new CheckEdit();
            this.AutoCombineBatchAndLogMessagesAfterParsing = new CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseLogMessagesFromParsedFiles.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AutoCombineBatchAndLogMessagesAfterParsing.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // UseLogMessagesFromParsedFiles
            // 
            this.UseLogMessagesFromParsedFiles.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.UseLogMessagesFromParsedFiles.DataBindings.Add(new Binding("EditValue", this.bs, "UseLogMessagesFromParsedFiles", true));
            this.UseLogMessagesFromParsedFiles.Location = new Point(0, 0);
            this.UseLogMessagesFromParsedFiles.Name = "UseLogMessagesFromParsedFiles";
            this.UseLogMessagesFromParsedFiles.Properties.Caption = "Use log messages from parsed files";
            this.UseLogMessagesFromParsedFiles.Size = new Size(232, 20);
            this.UseLogMessagesFromParsedFiles.TabIndex = 0;
            // 
            // AutoCombineBatchAndLogMessagesAfterParsing
            // 
            this.AutoCombineBatchAndLogMessagesAfterParsing.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.AutoCombineBatchAndLogMessagesAfterParsing.DataBindings.Add(new Binding("EditValue", this.bs, "AutoCombineBatchAndLogMessagesAfterParsing", true));
            this.AutoCombineBatchAndLogMessagesAfterParsing.Location = new Point(0, 25);
            this.AutoCombineBatchAndLogMessagesAfterParsing.Name = "AutoCombineBatchAndLogMessagesAfterParsing";
            this.AutoCombineBatchAndLogMessagesAfterParsing.Properties.Caption = "Auto combine batches and log messages after parsing";
            this.AutoCombineBatchAndLogMessagesAfterParsing.Size = new Size(232, 20);
            this.AutoCombineBatchAndLogMessagesAfterParsing.TabIndex = 1;
            // 
            // AdditionalLoadingDevSettingsForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.AutoCombineBatchAndLogMessagesAfterParsing);
            this.Controls.Add(this.UseLogMessagesFromParsedFiles);
            this.Name = "AdditionalLoadingDevSettingsForm";
            this.SettingsGroupIndex = 1;
            this.Size = new Size(232, 171);
            this.Text = "Additional Loading";
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.UseLogMessagesFromParsedFiles.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AutoCombineBatchAndLogMessagesAfterParsing.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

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
    }
}
