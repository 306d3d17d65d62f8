/*
 * Shows three check boxes that mirror boolean display options of a ModComSettings object. The host
 * raises GetControlSettings to copy the options into the boxes and SetControlSettings to copy the
 * boxes back. Both handlers are attached at the end of InitializeComponent.
 */
using System.ComponentModel;
using GarraTix.UI;
using DevExpress.XtraEditors;

namespace AutoGraphReports.UI;

public class UCOperativeReportsSettings : GarraTix.ModuleControl
{
    private IContainer components;

    private CheckEdit cbShowToolBar;

    private CheckEdit cbShowMenuBar;

    private CheckEdit cbShowEditTemplateButton;

    public UCOperativeReportsSettings()
    {
        InitializeComponent();
    }

    private void ModuleControl_GetControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
    {
        ModComSettings modSettings = e.SettingsObject as ModComSettings;
        // A settings object that is not a ModComSettings is ignored, so the boxes keep whatever
        // state they had.
        if (modSettings == null)
        {
            return;
        }
        cbShowMenuBar.Checked = modSettings.ShowMenuBar;
        cbShowEditTemplateButton.Checked = modSettings.ShowEditTemplateButton;
        cbShowToolBar.Checked = modSettings.ShowToolBar;
    }

    private void ModuleControl_SetControlSettings(object sender, GarraTix.ControlSettingsEventArgs e)
    {
        ModComSettings modSettings = e.SettingsObject as ModComSettings;
        // For the same reason, nothing is written back unless the object is a ModComSettings.
        if (modSettings == null)
        {
            return;
        }
        modSettings.ShowMenuBar = cbShowMenuBar.Checked;
        modSettings.ShowEditTemplateButton = cbShowEditTemplateButton.Checked;
        modSettings.ShowToolBar = cbShowToolBar.Checked;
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
        cbShowToolBar = new DevExpress.XtraEditors.CheckEdit();
        cbShowMenuBar = new DevExpress.XtraEditors.CheckEdit();
        cbShowEditTemplateButton = new DevExpress.XtraEditors.CheckEdit();
        ((System.ComponentModel.ISupportInitialize)cbShowMenuBar.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)cbShowToolBar.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)cbShowEditTemplateButton.Properties).BeginInit();
        SuspendLayout();
        // 
        // cbShowToolBar
        // 
        cbShowToolBar.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        cbShowToolBar.Location = new System.Drawing.Point(3, 28);
        cbShowToolBar.Name = "cbShowToolBar";
        cbShowToolBar.Properties.Caption = "Show Stimulsoft Report Toolbar";
        cbShowToolBar.Size = new System.Drawing.Size(390, 20);
        cbShowToolBar.TabIndex = 1;
        // 
        // cbShowMenuBar
        // 
        cbShowMenuBar.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        cbShowMenuBar.Location = new System.Drawing.Point(3, 3);
        cbShowMenuBar.Name = "cbShowMenuBar";
        cbShowMenuBar.Properties.Caption = "Show Stimulsoft Report Menu Bar";
        cbShowMenuBar.Size = new System.Drawing.Size(390, 20);
        cbShowMenuBar.TabIndex = 0;
        // 
        // cbShowEditTemplateButton
        // 
        cbShowEditTemplateButton.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        cbShowEditTemplateButton.Location = new System.Drawing.Point(3, 53);
        cbShowEditTemplateButton.Name = "cbShowEditTemplateButton";
        cbShowEditTemplateButton.Properties.Caption = "Show 'Edit Template' Button";
        cbShowEditTemplateButton.Size = new System.Drawing.Size(390, 20);
        cbShowEditTemplateButton.TabIndex = 2;
        // 
        // UCOperativeReportsSettings
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        Controls.Add(cbShowEditTemplateButton);
        Controls.Add(cbShowToolBar);
        Controls.Add(cbShowMenuBar);
        Name = "UCOperativeReportsSettings";
        Size = new System.Drawing.Size(415, 238);
        Text = "Operative Reports";
        SettingsGroupIndex = 5;
        ((System.ComponentModel.ISupportInitialize)cbShowMenuBar.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)cbShowToolBar.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)cbShowEditTemplateButton.Properties).EndInit();
        ResumeLayout(false);

        GetControlSettings += new GarraTix.ControlSettingsEventHandler(ModuleControl_GetControlSettings);
        SetControlSettings += new GarraTix.ControlSettingsEventHandler(ModuleControl_SetControlSettings);
    }
}
