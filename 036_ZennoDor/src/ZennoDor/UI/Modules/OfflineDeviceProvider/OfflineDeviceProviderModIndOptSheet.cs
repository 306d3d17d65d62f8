/*
 * A module options sheet: a column with three data-bound check boxes, a label and three
 * radio-style check boxes that share one group. When settings are loaded, GetControlSettings
 * checks the radio that matches the stored deleting mode, and SetControlSettings writes the
 * checked radio's mode back. Both handlers are attached at the end of InitializeComponent and act
 * only when the settings object is a ModIndSettings.
 */
using System.Drawing;
using System.Windows.Forms;
using GarraTix.UI;
using ModuleControl = GarraTix.ModuleControl;
using ControlSettingsEventArgs = GarraTix.ControlSettingsEventArgs;
using ControlSettingsEventHandler = GarraTix.ControlSettingsEventHandler;
using ZennoDor.Modules.OfflineDeviceProvider;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI.Modules.OfflineDeviceProvider;

public class OfflineDeviceProviderModIndOptSheet : ModuleControl
{
    private System.ComponentModel.IContainer components;
    private TableLayoutPanel _tableLayoutPanel;
    private CheckEdit _cbOption1;
    private CheckEdit _cbOption2;
    private CheckEdit _cbOption3;
    private LabelControl _lblDeletingMode;
    private CheckEdit _rbRemove;
    private CheckEdit _rbMove;
    private CheckEdit _rbProtect;

    public OfflineDeviceProviderModIndOptSheet()
    {
        InitializeComponent();
    }

    private void OfflineDeviceProviderModIndOptSheet_SetControlSettings(object sender, ControlSettingsEventArgs e)
    {
        if (e.SettingsObject is ModIndSettings settings)
        {
            // If no radio is checked, deletingMode keeps its previous value.
            if (_rbRemove.Checked) settings.deletingMode = DeletingMode.REMOVE_FROM_DATABASE;
            else if (_rbMove.Checked) settings.deletingMode = DeletingMode.MOVE_TO_BACKUP;
            else if (_rbProtect.Checked) settings.deletingMode = DeletingMode.FORBID_REMOVE;
        }
    }

    private void OfflineDeviceProviderModIndOptSheet_GetControlSettings(object sender, ControlSettingsEventArgs e)
    {
        if (e.SettingsObject is ModIndSettings settings)
        {
            // A mode outside these three cases checks no radio and leaves the current selection as
            // it is.
            switch (settings.deletingMode)
            {
                case DeletingMode.REMOVE_FROM_DATABASE:
                    _rbRemove.Checked = true;
                    break;
                case DeletingMode.MOVE_TO_BACKUP:
                    _rbMove.Checked = true;
                    break;
                case DeletingMode.FORBID_REMOVE:
                    _rbProtect.Checked = true;
                    break;
            }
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

    /// <summary>
    /// The first six rows have fixed heights and the seventh takes the rest. 24+24+28+24+24+24 =
    /// 148, which is _rbProtect's y position.
    /// </summary>
    private void InitializeComponent()
    {
        _tableLayoutPanel = new TableLayoutPanel();
        _rbProtect = new CheckEdit();
        _rbMove = new CheckEdit();
        _rbRemove = new CheckEdit();
        _lblDeletingMode = new LabelControl();
        _cbOption3 = new CheckEdit();
        _cbOption2 = new CheckEdit();
        _cbOption1 = new CheckEdit();
        ((System.ComponentModel.ISupportInitialize)bs).BeginInit();
        _tableLayoutPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)_rbProtect.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)_rbMove.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)_rbRemove.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)_cbOption3.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)_cbOption2.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)_cbOption1.Properties).BeginInit();
        SuspendLayout();
        // 
        // _tableLayoutPanel
        // 
        _tableLayoutPanel.ColumnCount = 1;
        _tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
        _tableLayoutPanel.Controls.Add(_rbProtect, 0, 6);
        _tableLayoutPanel.Controls.Add(_rbMove, 0, 5);
        _tableLayoutPanel.Controls.Add(_rbRemove, 0, 4);
        _tableLayoutPanel.Controls.Add(_lblDeletingMode, 0, 3);
        _tableLayoutPanel.Controls.Add(_cbOption3, 0, 2);
        _tableLayoutPanel.Controls.Add(_cbOption2, 0, 1);
        _tableLayoutPanel.Controls.Add(_cbOption1, 0, 0);
        _tableLayoutPanel.Dock = DockStyle.Fill;
        _tableLayoutPanel.Location = new Point(0, 0);
        _tableLayoutPanel.Name = ResourceStrings.DecryptString("", 59824);
        _tableLayoutPanel.RowCount = 7;
        _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
        _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
        _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28f));
        _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
        _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
        _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 24f));
        _tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
        _tableLayoutPanel.Size = new Size(300, 175);
        _tableLayoutPanel.TabIndex = 0;
        // 
        // _rbProtect
        // 
        _rbProtect.Dock = DockStyle.Top;
        _rbProtect.Location = new Point(12, 148);
        _rbProtect.Margin = new Padding(12, 0, 0, 0);
        _rbProtect.Name = ResourceStrings.DecryptString("", 60675);
        _rbProtect.Properties.Caption = ResourceStrings.DecryptString("", 58750);
        _rbProtect.Properties.CheckStyle = CheckStyles.Radio;
        _rbProtect.Properties.RadioGroupIndex = 0;
        _rbProtect.Size = new Size(288, 20);
        _rbProtect.TabIndex = 6;
        _rbProtect.TabStop = false;
        // 
        // _rbMove
        // 
        _rbMove.Dock = DockStyle.Top;
        _rbMove.Location = new Point(12, 124);
        _rbMove.Margin = new Padding(12, 0, 0, 0);
        _rbMove.Name = ResourceStrings.DecryptString("", 61150);
        _rbMove.Properties.Caption = ResourceStrings.DecryptString("", 57791);
        _rbMove.Properties.CheckStyle = CheckStyles.Radio;
        _rbMove.Properties.RadioGroupIndex = 0;
        _rbMove.Size = new Size(288, 20);
        _rbMove.TabIndex = 5;
        _rbMove.TabStop = false;
        // 
        // _rbRemove
        // 
        _rbRemove.Dock = DockStyle.Top;
        _rbRemove.Location = new Point(12, 100);
        _rbRemove.Margin = new Padding(12, 0, 0, 0);
        _rbRemove.Name = ResourceStrings.DecryptString("", 58639);
        _rbRemove.Properties.Caption = ResourceStrings.DecryptString("", 59343);
        _rbRemove.Properties.CheckStyle = CheckStyles.Radio;
        _rbRemove.Properties.RadioGroupIndex = 0;
        _rbRemove.Size = new Size(288, 20);
        _rbRemove.TabIndex = 4;
        _rbRemove.TabStop = false;
        // 
        // _lblDeletingMode
        // 
        _lblDeletingMode.AutoSizeMode = LabelAutoSizeMode.None;
        _lblDeletingMode.Dock = DockStyle.Top;
        _lblDeletingMode.Location = new Point(0, 76);
        _lblDeletingMode.Margin = new Padding(0);
        _lblDeletingMode.Name = ResourceStrings.DecryptString("", 62495);
        _lblDeletingMode.Size = new Size(300, 20);
        _lblDeletingMode.TabIndex = 3;
        _lblDeletingMode.Text = ResourceStrings.DecryptString("", 60052);
        // 
        // _cbOption3
        // 
        _cbOption3.DataBindings.Add(new Binding(ResourceStrings.DecryptString("", 57904), bs, ResourceStrings.DecryptString("", 61439), true));
        _cbOption3.Dock = DockStyle.Top;
        _cbOption3.Location = new Point(0, 48);
        _cbOption3.Margin = new Padding(0);
        _cbOption3.Name = ResourceStrings.DecryptString("", 61875);
        _cbOption3.Properties.Caption = ResourceStrings.DecryptString("", 57730);
        _cbOption3.Size = new Size(300, 20);
        _cbOption3.TabIndex = 2;
        // 
        // _cbOption2
        // 
        _cbOption2.DataBindings.Add(new Binding(ResourceStrings.DecryptString("", 57904), bs, ResourceStrings.DecryptString("", 63504), true));
        _cbOption2.Dock = DockStyle.Top;
        _cbOption2.Location = new Point(0, 24);
        _cbOption2.Margin = new Padding(0);
        _cbOption2.Name = ResourceStrings.DecryptString("", 58420);
        _cbOption2.Properties.Caption = ResourceStrings.DecryptString("", 61079);
        _cbOption2.Size = new Size(300, 20);
        _cbOption2.TabIndex = 1;
        // 
        // _cbOption1
        // 
        _cbOption1.DataBindings.Add(new Binding(ResourceStrings.DecryptString("", 57904), bs, ResourceStrings.DecryptString("", 61818), true));
        _cbOption1.Dock = DockStyle.Top;
        _cbOption1.Location = new Point(0, 0);
        _cbOption1.Margin = new Padding(0);
        _cbOption1.Name = ResourceStrings.DecryptString("", 61602);
        _cbOption1.Properties.Caption = ResourceStrings.DecryptString("", 63127);
        _cbOption1.Size = new Size(300, 20);
        _cbOption1.TabIndex = 0;
        // 
        // OfflineDeviceProviderModIndOptSheet
        // 
        AutoScaleDimensions = new SizeF(96f, 96f);
        AutoScaleMode = AutoScaleMode.Dpi;
        Controls.Add(_tableLayoutPanel);
        Name = ResourceStrings.DecryptString("", 57828);
        Size = new Size(300, 175);
        Text = ResourceStrings.DecryptString("", 61283);
        SetControlSettings += new ControlSettingsEventHandler(OfflineDeviceProviderModIndOptSheet_SetControlSettings);
        GetControlSettings += new ControlSettingsEventHandler(OfflineDeviceProviderModIndOptSheet_GetControlSettings);
        ((System.ComponentModel.ISupportInitialize)bs).EndInit();
        _tableLayoutPanel.ResumeLayout(false);
        _tableLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)_rbProtect.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)_rbMove.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)_rbRemove.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)_cbOption3.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)_cbOption2.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)_cbOption1.Properties).EndInit();
        ResumeLayout(false);
    }
}
