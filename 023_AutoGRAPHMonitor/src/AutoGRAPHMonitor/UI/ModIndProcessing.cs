/*
 * Shows a DevExpress layout panel for two minute-based processing periods and a checkbox bound to
 * IsAlg through bs. InitializeComponent subscribes BindControlSettings to SetControlSettings,
 * which copies the spin values into a ModIndSettings object, and BindControlProps to
 * GetControlSettings, which loads them back.
 */
namespace AutoGRAPHMonitor.UI;

using System;

using System.ComponentModel;
using GarraTix;
using GarraTix.UI;
using ControlSettingsEventArgs = GarraTix.ControlSettingsEventArgs;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;

public class ModIndProcessing : ModuleControl
{
    public ModIndProcessing()
    {
        InitializeComponent();
    }

    private void BindControlSettings(object sender, ControlSettingsEventArgs e)
    {
        var props = e.SettingsObject as ModIndSettings;
        // Each period is clamped to at least one minute before conversion, so an edit value of 0
        // still yields a one-minute TimeSpan.
        props.StepBack = TimeSpan.FromMinutes(Math.Max((double)stepBackEdit.Value, 1d));
        props.FinalCheckPeriod = TimeSpan.FromMinutes(Math.Max((double)finalCheckPeriodEdit.Value, 1d));
    }

    private void BindControlProps(object sender, ControlSettingsEventArgs e)
    {
        var props = e.SettingsObject as ModIndSettings;
        // TotalMinutes is cast directly to decimal, matching the minute units BindControlSettings
        // writes.
        stepBackEdit.Value = (decimal)props.StepBack.TotalMinutes;
        finalCheckPeriodEdit.Value = (decimal)props.FinalCheckPeriod.TotalMinutes;
    }

    #region Disposer

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
            components.Dispose();
        base.Dispose(disposing);
    }

    #endregion

    #region Windows Form Designer generated methods

    /// <summary>
    /// Step back spins from 1 to 360 minutes with default 1, and the final check period spins from
    /// 3 to 1440 with default 5.
    /// </summary>
    private void InitializeComponent()
    {
        layoutControl1 = new LayoutControl();
        finalCheckPeriodEdit = new SpinEdit();
        stepBackEdit = new SpinEdit();
        bsIsAlg = new CheckEdit();
        rootGroup = new LayoutControlGroup();
        processingGroup = new LayoutControlGroup();
        emptySpaceItem2 = new EmptySpaceItem();
        emptySpaceItem1 = new EmptySpaceItem();
        cbIsAlg = new LayoutControlItem();
        deStepBack = new LayoutControlItem();
        deFinalCheckPeriod = new LayoutControlItem();
        ((ISupportInitialize)bs).BeginInit();
        ((ISupportInitialize)layoutControl1).BeginInit();
        layoutControl1.SuspendLayout();
        ((ISupportInitialize)finalCheckPeriodEdit.Properties).BeginInit();
        ((ISupportInitialize)stepBackEdit.Properties).BeginInit();
        ((ISupportInitialize)bsIsAlg.Properties).BeginInit();
        ((ISupportInitialize)rootGroup).BeginInit();
        ((ISupportInitialize)processingGroup).BeginInit();
        ((ISupportInitialize)emptySpaceItem2).BeginInit();
        ((ISupportInitialize)emptySpaceItem1).BeginInit();
        ((ISupportInitialize)cbIsAlg).BeginInit();
        ((ISupportInitialize)deStepBack).BeginInit();
        ((ISupportInitialize)deFinalCheckPeriod).BeginInit();
        SuspendLayout();
        bsIsAlg.Location = new System.Drawing.Point(11, 80);
        bsIsAlg.Name = "bsIsAlg";
        bsIsAlg.Properties.Caption = "Выполнять алгоритм косвенной диагностики";
        bsIsAlg.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bs, "IsAlg", true));
        bsIsAlg.Size = new System.Drawing.Size(212, 20);
        bsIsAlg.StyleController = layoutControl1;
        bsIsAlg.TabIndex = 2;
        layoutControl1.Controls.Add(finalCheckPeriodEdit);
        layoutControl1.Controls.Add(stepBackEdit);
        layoutControl1.Controls.Add(bsIsAlg);
        layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        layoutControl1.Location = new System.Drawing.Point(0, 0);
        layoutControl1.Name = "layoutControl1";
        layoutControl1.Root = rootGroup;
        layoutControl1.Size = new System.Drawing.Size(507, 400);
        layoutControl1.TabIndex = 0;
        layoutControl1.Text = StringDecoder.Lookup(18601);
        finalCheckPeriodEdit.EditValue = new decimal(new int[] { 5, 0, 0, 0 });
        finalCheckPeriodEdit.Location = new System.Drawing.Point(153, 56);
        finalCheckPeriodEdit.MinimumSize = new System.Drawing.Size(70, 0);
        finalCheckPeriodEdit.Name = StringDecoder.Lookup(18581);
        finalCheckPeriodEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        finalCheckPeriodEdit.Properties.DisplayFormat.FormatString = StringDecoder.Lookup(18583);
        finalCheckPeriodEdit.Properties.DisplayFormat.FormatType = FormatType.Numeric;
        finalCheckPeriodEdit.Properties.IsFloatValue = false;
        finalCheckPeriodEdit.Properties.Mask.EditMask = StringDecoder.Lookup(18652);
        finalCheckPeriodEdit.Properties.MaxValue = new decimal(new int[] { 1440, 0, 0, 0 });
        finalCheckPeriodEdit.Properties.MinValue = new decimal(new int[] { 3, 0, 0, 0 });
        finalCheckPeriodEdit.Size = new System.Drawing.Size(70, 20);
        finalCheckPeriodEdit.StyleController = layoutControl1;
        finalCheckPeriodEdit.TabIndex = 1;
        stepBackEdit.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
        stepBackEdit.Location = new System.Drawing.Point(153, 32);
        stepBackEdit.MinimumSize = new System.Drawing.Size(70, 0);
        stepBackEdit.Name = StringDecoder.Lookup(18586);
        stepBackEdit.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        stepBackEdit.Properties.DisplayFormat.FormatString = StringDecoder.Lookup(18583);
        stepBackEdit.Properties.DisplayFormat.FormatType = FormatType.Numeric;
        stepBackEdit.Properties.IsFloatValue = false;
        stepBackEdit.Properties.Mask.EditMask = StringDecoder.Lookup(18652);
        stepBackEdit.Properties.MaxValue = new decimal(new int[] { 360, 0, 0, 0 });
        stepBackEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
        stepBackEdit.Size = new System.Drawing.Size(70, 20);
        stepBackEdit.StyleController = layoutControl1;
        stepBackEdit.TabIndex = 0;
        rootGroup.EnableIndentsWithoutBorders = DefaultBoolean.True;
        rootGroup.GroupBordersVisible = false;
        rootGroup.Items.AddRange(new BaseLayoutItem[] { processingGroup });
        rootGroup.Name = "Root";
        rootGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
        rootGroup.Size = new System.Drawing.Size(507, 400);
        rootGroup.TextVisible = false;
        processingGroup.Location = new System.Drawing.Point(0, 0);
        processingGroup.Name = "Root";
        processingGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
        processingGroup.Size = new System.Drawing.Size(503, 396);
        processingGroup.Text = "Параметры обработки";
        processingGroup.Items.AddRange(new BaseLayoutItem[] { emptySpaceItem2, emptySpaceItem1, cbIsAlg, deStepBack, deFinalCheckPeriod });
        emptySpaceItem2.AllowHotTrack = false;
        emptySpaceItem2.Location = new System.Drawing.Point(0, 72);
        emptySpaceItem2.MaxSize = new System.Drawing.Size(169, 0);
        emptySpaceItem2.MinSize = new System.Drawing.Size(169, 10);
        emptySpaceItem2.Name = "emptySpaceItem2";
        emptySpaceItem2.Size = new System.Drawing.Size(216, 289);
        emptySpaceItem2.SizeConstraintsType = SizeConstraintsType.Custom;
        emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
        emptySpaceItem1.AllowHotTrack = false;
        emptySpaceItem1.Location = new System.Drawing.Point(216, 0);
        emptySpaceItem1.Name = "emptySpaceItem1";
        emptySpaceItem1.Size = new System.Drawing.Size(273, 361);
        emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
        cbIsAlg.Control = bsIsAlg;
        cbIsAlg.Location = new System.Drawing.Point(0, 48);
        cbIsAlg.Name = "cbIsAlg";
        cbIsAlg.Size = new System.Drawing.Size(216, 24);
        cbIsAlg.TextSize = new System.Drawing.Size(0, 0);
        cbIsAlg.TextVisible = false;
        deStepBack.Control = stepBackEdit;
        deStepBack.Location = new System.Drawing.Point(0, 0);
        deStepBack.Name = "deStepBack";
        deStepBack.Size = new System.Drawing.Size(216, 24);
        deStepBack.Text = "Шаг назад (мин)";
        deStepBack.TextSize = new System.Drawing.Size(130, 13);
        deFinalCheckPeriod.Control = finalCheckPeriodEdit;
        deFinalCheckPeriod.Location = new System.Drawing.Point(0, 24);
        deFinalCheckPeriod.Name = "deFinalCheckPeriod";
        deFinalCheckPeriod.Size = new System.Drawing.Size(216, 24);
        deFinalCheckPeriod.Text = "Период остаточной (мин)";
        deFinalCheckPeriod.TextSize = new System.Drawing.Size(130, 13);
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        Controls.Add(layoutControl1);
        Name = "ModPostResult";
        Size = new System.Drawing.Size(507, 400);
        Text = "Параметры обработки";
        SetControlSettings += BindControlSettings;
        GetControlSettings += BindControlProps;
        ((ISupportInitialize)bs).EndInit();
        ((ISupportInitialize)layoutControl1).EndInit();
        layoutControl1.ResumeLayout(false);
        ((ISupportInitialize)finalCheckPeriodEdit.Properties).EndInit();
        ((ISupportInitialize)stepBackEdit.Properties).EndInit();
        ((ISupportInitialize)bsIsAlg.Properties).EndInit();
        ((ISupportInitialize)rootGroup).EndInit();
        ((ISupportInitialize)processingGroup).EndInit();
        ((ISupportInitialize)emptySpaceItem2).EndInit();
        ((ISupportInitialize)emptySpaceItem1).EndInit();
        ((ISupportInitialize)cbIsAlg).EndInit();
        ((ISupportInitialize)deStepBack).EndInit();
        ((ISupportInitialize)deFinalCheckPeriod).EndInit();
        ResumeLayout(false);

    }

    #endregion

    private IContainer components;

    private LayoutControl layoutControl1;

    private LayoutControlGroup rootGroup;

    private LayoutControlGroup processingGroup;

    private EmptySpaceItem emptySpaceItem2;

    private CheckEdit bsIsAlg;

    private LayoutControlItem cbIsAlg;

    private EmptySpaceItem emptySpaceItem1;

    private SpinEdit finalCheckPeriodEdit;

    private SpinEdit stepBackEdit;

    private LayoutControlItem deStepBack;

    private LayoutControlItem deFinalCheckPeriod;

}
