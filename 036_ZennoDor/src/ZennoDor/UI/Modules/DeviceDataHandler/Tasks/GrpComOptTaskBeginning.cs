/*
 * Moves a start time and a set of start conditions between a TasksBeginningSettings object and
 * this page's controls. The GetControlSettings handler fills the time editor and adds a condition
 * container to the scrollable panel. The SetControlSettings handler reads both back into the same
 * settings type. Each handler returns without change when the passed object is of another type.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using GarraTix.UI;
using ZennoDor.Modules.DeviceDataHandler;
using ZennoDor.Modules.DeviceDataHandler.Tasks;
using ZennoDor.UI.Modules.DeviceDataHandler.TasksDevice;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ZennoDor.UI.Modules.DeviceDataHandler.Tasks;

public class GrpComOptTaskBeginning : ModuleControl
{
    internal GarraTix.UI.IZennoDor ZennoDor = default!;

    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraLayout.LayoutControl lcMain;
    private DevExpress.XtraEditors.PanelControl pnlHeader;
    private DevExpress.XtraEditors.LabelControl lbBeginning;
    private DevExpress.XtraEditors.TimeSpanEdit m_TimeEdit;
    private DevExpress.XtraEditors.PanelControl pnlBeginningContainer;
    private DevExpress.XtraEditors.XtraScrollableControl pnlContainer;
    private DevExpress.XtraLayout.LayoutControlGroup lcgMain;
    private DevExpress.XtraLayout.LayoutControlGroup lcgScanExclusions;
    private DevExpress.XtraLayout.LayoutControlItem lciPnlBeginningContainer;
    private DevExpress.XtraLayout.LayoutControlItem lciPnlHeader;

    public GrpComOptTaskBeginning()
    {
        InitializeComponent();
    }

    private void GrpComOptTaskBeginning_SetControlSettings(object o, ControlSettingsEventArgs e)
    {
        if (!(e.SettingsObject is TasksBeginningSettings settings))
        {
            return;
        }

        // An edit value that is null or not a TimeSpan is stored as null.
        settings.BeginningTime = m_TimeEdit.EditValue as TimeSpan?;
        // Each task control found assigns BeginSettings in turn, so with several the last one's
        // settings are kept; with none, BeginSettings keeps its previous value.
        foreach (BasicTaskUC item in pnlContainer.Controls.OfType<BasicTaskUC>())
        {
            settings.BeginSettings = item.GetSettings();
        }
    }

    private void GrpComOptTaskBeginning_GetControlSettings(object o, ControlSettingsEventArgs e)
    {
        if (!(e.SettingsObject is TasksBeginningSettings settings))
        {
            return;
        }

        m_TimeEdit.EditValue = settings.BeginningTime;
        // The container is built for start conditions with an empty Guid and the parameter list
        // from ZennoDor, then restored and translated before it is shown.
        BasicTaskContainer bsContainer = new(typeof(TaskConditionsUC), OperatorType.Start, ZennoDor, Guid.Empty, TasksExtenders.GetParametersList(ZennoDor));
        bsContainer.Dock = DockStyle.Top;
        bsContainer.RestoreSettings(settings.BeginSettings);
        ZennoDor.TranslateForm(bsContainer);
        pnlContainer.Controls.Add(bsContainer);
    }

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

    /// <summary>
    /// Builds a header row holding the time editor above a scrollable panel that receives the
    /// condition container.
    /// </summary>
    private void InitializeComponent()
    {
        lcMain = new DevExpress.XtraLayout.LayoutControl();
        lcgMain = new DevExpress.XtraLayout.LayoutControlGroup();
        lciPnlBeginningContainer = new DevExpress.XtraLayout.LayoutControlItem();
        lciPnlHeader = new DevExpress.XtraLayout.LayoutControlItem();
        pnlHeader = new DevExpress.XtraEditors.PanelControl();
        lbBeginning = new DevExpress.XtraEditors.LabelControl();
        m_TimeEdit = new DevExpress.XtraEditors.TimeSpanEdit();
        pnlBeginningContainer = new DevExpress.XtraEditors.PanelControl();
        pnlContainer = new DevExpress.XtraEditors.XtraScrollableControl();
        lcgScanExclusions = new DevExpress.XtraLayout.LayoutControlGroup();
        ((System.ComponentModel.ISupportInitialize)lcMain).BeginInit();
        lcMain.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)bs).BeginInit();
        ((System.ComponentModel.ISupportInitialize)lcgMain).BeginInit();
        ((System.ComponentModel.ISupportInitialize)lciPnlBeginningContainer).BeginInit();
        ((System.ComponentModel.ISupportInitialize)lciPnlHeader).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pnlHeader).BeginInit();
        pnlHeader.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)m_TimeEdit.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)pnlBeginningContainer).BeginInit();
        pnlBeginningContainer.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)lcgScanExclusions).BeginInit();
        SuspendLayout();
        // 
        // lcMain
        // 
        lcMain.Controls.Add(pnlHeader);
        lcMain.Controls.Add(pnlBeginningContainer);
        lcMain.Dock = System.Windows.Forms.DockStyle.Fill;
        lcMain.Location = new System.Drawing.Point(0, 0);
        lcMain.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        lcMain.Name = "lcMain";
        lcMain.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(698, 369, 632, 532);
        lcMain.Root = lcgMain;
        lcMain.Size = new System.Drawing.Size(727, 565);
        lcMain.TabIndex = 1;
        // 
        // lcgMain
        // 
        lcgMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
        lcgMain.GroupBordersVisible = false;
        lcgMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { lcgScanExclusions });
        lcgMain.Name = "Root";
        lcgMain.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
        lcgMain.Size = new System.Drawing.Size(727, 565);
        lcgMain.TextVisible = false;
        // 
        // lciPnlBeginningContainer
        // 
        lciPnlBeginningContainer.Control = pnlBeginningContainer;
        lciPnlBeginningContainer.Location = new System.Drawing.Point(0, 37);
        lciPnlBeginningContainer.Name = "lciPnlBeginningContainer";
        lciPnlBeginningContainer.Size = new System.Drawing.Size(727, 528);
        lciPnlBeginningContainer.TextSize = new System.Drawing.Size(0, 0);
        lciPnlBeginningContainer.TextVisible = false;
        // 
        // lciPnlHeader
        // 
        lciPnlHeader.Control = pnlHeader;
        lciPnlHeader.Location = new System.Drawing.Point(0, 0);
        lciPnlHeader.MaxSize = new System.Drawing.Size(0, 37);
        lciPnlHeader.MinSize = new System.Drawing.Size(6, 37);
        lciPnlHeader.Name = "lciPnlHeader";
        lciPnlHeader.Size = new System.Drawing.Size(727, 37);
        lciPnlHeader.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
        lciPnlHeader.TextSize = new System.Drawing.Size(0, 0);
        lciPnlHeader.TextVisible = false;
        // 
        // pnlHeader
        // 
        pnlHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        pnlHeader.Controls.Add(lbBeginning);
        pnlHeader.Controls.Add(m_TimeEdit);
        pnlHeader.Location = new System.Drawing.Point(2, 2);
        pnlHeader.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        pnlHeader.Name = "pnlHeader";
        pnlHeader.Size = new System.Drawing.Size(723, 33);
        pnlHeader.TabIndex = 0;
        // 
        // lbBeginning
        // 
        lbBeginning.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        lbBeginning.Appearance.Options.UseTextOptions = true;
        lbBeginning.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        lbBeginning.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        lbBeginning.Location = new System.Drawing.Point(6, 8);
        lbBeginning.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        lbBeginning.Name = "lbBeginning";
        lbBeginning.Size = new System.Drawing.Size(602, 15);
        lbBeginning.TabIndex = 1;
        lbBeginning.Text = "hh:mm:ss";
        // 
        // m_TimeEdit
        // 
        m_TimeEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        m_TimeEdit.EditValue = System.TimeSpan.Parse("00:00:00");
        m_TimeEdit.Location = new System.Drawing.Point(615, 5);
        m_TimeEdit.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        m_TimeEdit.Name = "m_TimeEdit";
        m_TimeEdit.Properties.Appearance.Options.UseTextOptions = true;
        m_TimeEdit.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        m_TimeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
        m_TimeEdit.Properties.Mask.EditMask = "G";
        m_TimeEdit.Properties.UseMaskAsDisplayFormat = true;
        m_TimeEdit.Size = new System.Drawing.Size(102, 20);
        m_TimeEdit.TabIndex = 0;
        // 
        // pnlBeginningContainer
        // 
        pnlBeginningContainer.Controls.Add(pnlContainer);
        pnlBeginningContainer.Location = new System.Drawing.Point(2, 39);
        pnlBeginningContainer.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        pnlBeginningContainer.Name = "pnlBeginningContainer";
        pnlBeginningContainer.Size = new System.Drawing.Size(723, 524);
        pnlBeginningContainer.TabIndex = 4;
        // 
        // pnlContainer
        // 
        pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
        pnlContainer.Location = new System.Drawing.Point(2, 2);
        pnlContainer.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
        pnlContainer.Name = "pnlContainer";
        pnlContainer.Size = new System.Drawing.Size(719, 520);
        pnlContainer.TabIndex = 1;
        // 
        // lcgScanExclusions
        // 
        lcgScanExclusions.ExpandOnDoubleClick = true;
        lcgScanExclusions.GroupBordersVisible = false;
        lcgScanExclusions.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
        lcgScanExclusions.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] { lciPnlBeginningContainer, lciPnlHeader });
        lcgScanExclusions.ExpandButtonVisible = true;
        lcgScanExclusions.Location = new System.Drawing.Point(0, 0);
        lcgScanExclusions.Name = "lcgScanExclusions";
        lcgScanExclusions.AppearanceGroup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
        lcgScanExclusions.AppearanceGroup.Options.UseFont = true;
        lcgScanExclusions.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
        lcgScanExclusions.Size = new System.Drawing.Size(727, 565);
        lcgScanExclusions.Text = "BEGINNING_SETTINGS";
        // 
        // GrpComOptTaskBeginning
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        Controls.Add(lcMain);
        Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
        Name = "GrpComOptTaskBeginning";
        Size = new System.Drawing.Size(727, 565);
        Text = "BEGINNING_SETTINGS";
        SetControlSettings += new ControlSettingsEventHandler(GrpComOptTaskBeginning_SetControlSettings);
        GetControlSettings += new ControlSettingsEventHandler(GrpComOptTaskBeginning_GetControlSettings);
        ((System.ComponentModel.ISupportInitialize)bs).EndInit();
        ((System.ComponentModel.ISupportInitialize)lcMain).EndInit();
        lcMain.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)pnlHeader).EndInit();
        pnlHeader.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)m_TimeEdit.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)pnlBeginningContainer).EndInit();
        pnlBeginningContainer.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)lcgMain).EndInit();
        ((System.ComponentModel.ISupportInitialize)lcgScanExclusions).EndInit();
        ((System.ComponentModel.ISupportInitialize)lciPnlBeginningContainer).EndInit();
        ((System.ComponentModel.ISupportInitialize)lciPnlHeader).EndInit();
        ResumeLayout(false);
    }
}
