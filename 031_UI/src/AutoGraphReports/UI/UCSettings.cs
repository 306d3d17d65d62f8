/*
 * Edits the user templates folder path stored in ModComSettings. On GetControlSettings the stored
 * path, resolved against the shell's user data folder, is shown as an absolute path. On
 * SetControlSettings the typed path is turned back into one relative to that folder before it is
 * stored. The ellipsis button picks a folder, and the left button opens an existing folder in the
 * shell.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace AutoGraphReports.UI;

public class UCSettings : ModuleControl
{
    private IContainer components;

    private ButtonEdit deUserTemplatesPath;

    private LabelControl labelControl1;

    private FolderBrowserDialog folderBrowserDialog;

    public UCSettings()
    {
        InitializeComponent();
    }

    private void ModuleControl_GetControlSettings(object sender, ControlSettingsEventArgs e)
    {
        ModComSettings modComSettings = e.SettingsObject as ModComSettings;
        deUserTemplatesPath.Text = e.ShellProvider.GetAbsoluteFileName(e.ShellProvider.UserDataFolder, modComSettings.UserTemplatesPath, false);
    }

    private void ModuleControl_SetControlSettings(object sender, ControlSettingsEventArgs e)
    {
        (e.SettingsObject as ModComSettings).UserTemplatesPath = e.ShellProvider.GetRelativeFileName(e.ShellProvider.UserDataFolder, deUserTemplatesPath.Text, true);
    }

    private void deUserTemplatesPath_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
        switch (e.Button.Kind)
        {
            case ButtonPredefines.Ellipsis:
                {
                    // Environment variables in the text, for example %TEMP%, are expanded so that
                    // the dialog starts in the real folder; the expanded string is also the
                    // baseline for detecting a change.
                    string text = Environment.ExpandEnvironmentVariables(deUserTemplatesPath.Text);
                    try
                    {
                        folderBrowserDialog.SelectedPath = text;
                        // The text is replaced only if the dialog is confirmed with a different
                        // folder, compared ignoring case. Picking the same folder keeps the
                        // unexpanded text.
                        if (folderBrowserDialog.ShowDialog() == DialogResult.OK && string.Compare(text, folderBrowserDialog.SelectedPath, ignoreCase: true) != 0)
                        {
                            deUserTemplatesPath.Text = folderBrowserDialog.SelectedPath;
                        }
                    }
                    catch
                    {
                    }
                    break;
                }
            case ButtonPredefines.Left:
                // Only an existing directory is opened; UseShellExecute lets the shell open the
                // folder path.
                if (Directory.Exists(deUserTemplatesPath.Text))
                {
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = deUserTemplatesPath.Text,
                        UseShellExecute = true
                    });
                }
                break;
        }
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
        deUserTemplatesPath = new DevExpress.XtraEditors.ButtonEdit();
        labelControl1 = new DevExpress.XtraEditors.LabelControl();
        folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
        ((System.ComponentModel.ISupportInitialize)deUserTemplatesPath.Properties).BeginInit();
        SuspendLayout();
        // 
        // deUserTemplatesPath
        // 
        deUserTemplatesPath.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        deUserTemplatesPath.Location = new System.Drawing.Point(4, 25);
        deUserTemplatesPath.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        deUserTemplatesPath.Name = "deUserTemplatesPath";
        deUserTemplatesPath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(), new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Left) });
        deUserTemplatesPath.Size = new System.Drawing.Size(341, 20);
        deUserTemplatesPath.TabIndex = 1;
        deUserTemplatesPath.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(deUserTemplatesPath_ButtonClick);
        // 
        // labelControl1
        // 
        labelControl1.Location = new System.Drawing.Point(4, 3);
        labelControl1.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        labelControl1.Name = "labelControl1";
        labelControl1.Size = new System.Drawing.Size(96, 13);
        labelControl1.TabIndex = 2;
        labelControl1.Text = "User Templates Path";
        // 
        // UCSettings
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        Controls.Add(labelControl1);
        Controls.Add(deUserTemplatesPath);
        Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        Name = "UCSettings";
        Size = new System.Drawing.Size(348, 317);
        Text = "Reports";
        GetControlSettings += new GarraTix.ControlSettingsEventHandler(ModuleControl_GetControlSettings);
        SetControlSettings += new GarraTix.ControlSettingsEventHandler(ModuleControl_SetControlSettings);
        ((System.ComponentModel.ISupportInitialize)deUserTemplatesPath.Properties).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
