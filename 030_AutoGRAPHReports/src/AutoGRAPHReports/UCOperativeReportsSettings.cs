/*
 * Mirrors the menu bar and toolbar visibility flags of a ModComSettings object in two check boxes.
 * The host's GetControlSettings event copies the flags into the boxes, and SetControlSettings
 * copies them back.
 */
namespace AutoGraphReports
{
    using GarraTix;
    using DevExpress.XtraEditors;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class UCOperativeReportsSettings : ModuleControl
    {
        private IContainer components;
        private CheckEdit cbxShowToolbar;
        private CheckEdit cbxShowMenubar;

        /// <summary>
        /// Initialize a new instance of the AutoGraphReports.UCOperativeReportsSettings class.
        /// </summary>
        public UCOperativeReportsSettings()
        {
            this.InitializeComponent();
        }
 
        /// <summary>
        /// A settings object that is null or is not a ModComSettings leaves the check boxes
        /// unchanged.
        /// </summary>
        private void UCOperativeReportsSettings_GetControlSettings(object e, ControlSettingsEventArgs ae)
        {
            ModComSettings settingsObject = ae.SettingsObject as ModComSettings;
            if (settingsObject != null)
            {
                this.cbxShowMenubar.Checked = settingsObject.ShowMenuBar;
                this.cbxShowToolbar.Checked = settingsObject.ShowToolBar;
            }
        }

        /// <summary>
        /// Same guard: nothing is written unless the object is a ModComSettings.
        /// </summary>
        private void UCOperativeReportsSettings_SetControlSettings(object e, ControlSettingsEventArgs ae)
        {
            ModComSettings settingsObject = ae.SettingsObject as ModComSettings;
            if (settingsObject != null)
            {
                settingsObject.ShowMenuBar = this.cbxShowMenubar.Checked;
                settingsObject.ShowToolBar = this.cbxShowToolbar.Checked;
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Registers the two settings handlers with the base control and places the menu bar box
        /// above the toolbar box.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbxShowToolbar = new CheckEdit();
            this.cbxShowMenubar = new CheckEdit();
            ((ISupportInitialize)this.bs).BeginInit();
            ((ISupportInitialize)this.cbxShowToolbar.Properties).BeginInit();
            ((ISupportInitialize)this.cbxShowMenubar.Properties).BeginInit();
            base.SuspendLayout();
            this.cbxShowToolbar.Location = new Point(3, 0x1c);
            this.cbxShowToolbar.Name = "cbxShowToolbar";
            this.cbxShowToolbar.Properties.Caption = "Show Toolbar";
            this.cbxShowToolbar.Size = new Size(0xbc, 0x13);
            this.cbxShowToolbar.TabIndex = 1;
            this.cbxShowMenubar.Location = new Point(3, 3);
            this.cbxShowMenubar.Name = "cbxShowMenubar";
            this.cbxShowMenubar.Properties.Caption = "Show Menu Bar";
            this.cbxShowMenubar.Size = new Size(0xbc, 0x13);
            this.cbxShowMenubar.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.Controls.Add(this.cbxShowToolbar);
            base.Controls.Add(this.cbxShowMenubar);
            base.Name = "UCToolsSettings";
            base.SettingsGroupIndex = 5;
            base.Size = new Size(0x156, 0xe2);
            this.Text = "Tools Settings";
            base.SetControlSettings += new ControlSettingsEventHandler(this.UCOperativeReportsSettings_SetControlSettings);
            base.GetControlSettings += new ControlSettingsEventHandler(this.UCOperativeReportsSettings_GetControlSettings);
            ((ISupportInitialize)this.bs).EndInit();
            ((ISupportInitialize)this.cbxShowToolbar.Properties).EndInit();
            ((ISupportInitialize)this.cbxShowMenubar.Properties).EndInit();
            base.ResumeLayout(false);
        }
    }
}
