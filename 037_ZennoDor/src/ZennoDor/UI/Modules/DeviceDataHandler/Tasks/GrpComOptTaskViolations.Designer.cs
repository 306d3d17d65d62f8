using System;
using System.ComponentModel;

namespace ZennoDor.UI.Modules.DeviceDataHandler.Tasks
{
    partial class GrpComOptTaskViolations
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private DevExpress.XtraLayout.LayoutControl lcMain;
        private DevExpress.XtraLayout.LayoutControlGroup lcgMain;
        private DevExpress.XtraLayout.LayoutControlGroup lcgViolations;
        private DevExpress.XtraLayout.LayoutControl lcSettings;
        private DevExpress.XtraLayout.LayoutControlGroup lcgSettings;
        private DevExpress.XtraLayout.LayoutControlItem liSettings;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraLayout.LayoutControlItem liTopPanel;
        private DevExpress.XtraEditors.PanelControl panelControl2;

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

        private void InitializeComponent()
        {
            this.lcMain = new DevExpress.XtraLayout.LayoutControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.lcSettings = new DevExpress.XtraLayout.LayoutControl();
            this.lcgSettings = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.lcgViolations = new DevExpress.XtraLayout.LayoutControlGroup();
            this.liSettings = new DevExpress.XtraLayout.LayoutControlItem();
            this.liTopPanel = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).BeginInit();
            this.lcMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lcSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgViolations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.liTopPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // lcMain
            // 
            this.lcMain.Controls.Add(this.panelControl1);
            this.lcMain.Controls.Add(this.panelControl2);
            this.lcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcMain.Location = new System.Drawing.Point(0, 0);
            this.lcMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lcMain.Name = global::ResourceStrings.Decrypt("", 59265);
            this.lcMain.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(936, 203, 632, 532);
            this.lcMain.Root = this.lcgMain;
            this.lcMain.Size = new System.Drawing.Size(1022, 629);
            this.lcMain.TabIndex = 1;
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.simpleButton1);
            this.panelControl1.Location = new System.Drawing.Point(2, 2);
            this.panelControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panelControl1.Name = global::ResourceStrings.Decrypt("", 61136);
            this.panelControl1.Size = new System.Drawing.Size(1018, 31);
            this.panelControl1.TabIndex = 9;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(6, 1);
            this.simpleButton1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.simpleButton1.Name = global::ResourceStrings.Decrypt("", 59235);
            this.simpleButton1.Size = new System.Drawing.Size(149, 27);
            this.simpleButton1.TabIndex = 0;
            this.simpleButton1.Text = global::ResourceStrings.Decrypt("", 63590);
            this.simpleButton1.Click += new System.EventHandler(this.AddViolation);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.lcSettings);
            this.panelControl2.Location = new System.Drawing.Point(2, 37);
            this.panelControl2.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panelControl2.Name = global::ResourceStrings.Decrypt("", 58721);
            this.panelControl2.Size = new System.Drawing.Size(1018, 590);
            this.panelControl2.TabIndex = 6;
            // 
            // lcSettings
            // 
            this.lcSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lcSettings.Location = new System.Drawing.Point(0, 0);
            this.lcSettings.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.lcSettings.Name = global::ResourceStrings.Decrypt("", 62542);
            this.lcSettings.Root = this.lcgSettings;
            this.lcSettings.Size = new System.Drawing.Size(1018, 590);
            this.lcSettings.TabIndex = 0;
            // 
            // lcgSettings
            // 
            this.lcgSettings.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcgSettings.GroupBordersVisible = false;
            this.lcgSettings.Name = global::ResourceStrings.Decrypt("", 60601);
            this.lcgSettings.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgSettings.Size = new System.Drawing.Size(1018, 590);
            this.lcgSettings.TextVisible = false;
            // 
            // lcgMain
            // 
            this.lcgMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.lcgMain.GroupBordersVisible = false;
            this.lcgMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.lcgViolations});
            this.lcgMain.Name = global::ResourceStrings.Decrypt("", 58178);
            this.lcgMain.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.lcgMain.Size = new System.Drawing.Size(1022, 629);
            this.lcgMain.TextVisible = false;
            // 
            // lcgViolations
            // 
            this.lcgViolations.AppearanceGroup.Font = new System.Drawing.Font(global::ResourceStrings.Decrypt("", 61682), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.lcgViolations.AppearanceGroup.Options.UseFont = true;
            this.lcgViolations.ExpandButtonVisible = true;
            this.lcgViolations.ExpandOnDoubleClick = true;
            this.lcgViolations.GroupBordersVisible = false;
            this.lcgViolations.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.lcgViolations.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.liSettings,
            this.liTopPanel});
            this.lcgViolations.Location = new System.Drawing.Point(0, 0);
            this.lcgViolations.Name = global::ResourceStrings.Decrypt("", 57488);
            this.lcgViolations.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.lcgViolations.Size = new System.Drawing.Size(1022, 629);
            this.lcgViolations.Text = global::ResourceStrings.Decrypt("", 60690);
            // 
            // liSettings
            // 
            this.liSettings.Control = this.panelControl2;
            this.liSettings.Location = new System.Drawing.Point(0, 35);
            this.liSettings.Name = global::ResourceStrings.Decrypt("", 61746);
            this.liSettings.Size = new System.Drawing.Size(1022, 594);
            this.liSettings.TextSize = new System.Drawing.Size(0, 0);
            this.liSettings.TextVisible = false;
            // 
            // liTopPanel
            // 
            this.liTopPanel.Control = this.panelControl1;
            this.liTopPanel.Location = new System.Drawing.Point(0, 0);
            this.liTopPanel.MaxSize = new System.Drawing.Size(0, 35);
            this.liTopPanel.MinSize = new System.Drawing.Size(6, 35);
            this.liTopPanel.Name = global::ResourceStrings.Decrypt("", 61270);
            this.liTopPanel.Size = new System.Drawing.Size(1022, 35);
            this.liTopPanel.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.liTopPanel.TextSize = new System.Drawing.Size(0, 0);
            this.liTopPanel.TextVisible = false;
            // 
            // GrpComOptTaskViolations
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lcMain);
            this.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.Name = global::ResourceStrings.Decrypt("", 57628);
            this.SettingsGroupIndex = 2;
            this.Size = new System.Drawing.Size(1022, 629);
            this.Text = global::ResourceStrings.Decrypt("", 60690);
            this.SetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(TasksViolationsGrpComSettings_SetControlSettings);
            this.GetControlSettings += new GarraTix.UI.ControlSettingsEventHandler(TasksViolationsGrpComSettings_GetControlSettings);
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcMain)).EndInit();
            this.lcMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lcSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lcgViolations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.liTopPanel)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
