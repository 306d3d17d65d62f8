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

    /// <summary>
    /// Writes spinner values back into the module settings; the checkbox reaches IsAlg through its
    /// data binding instead.
    /// </summary>
    private void BindControlSettings(object sender, ControlSettingsEventArgs e)
    {
        var props = e.SettingsObject as ModIndSettings;
        // Spinners are bounded (step 1–360, final period 3–1440), but the value is still clamped
        // to at least one minute before saving, so a zero or out-of-range value is never stored as
        // a zero TimeSpan.
        props.StepBack = TimeSpan.FromMinutes(Math.Max((double)qj.Value, 1d));
        props.FinalCheckPeriod = TimeSpan.FromMinutes(Math.Max((double)qi.Value, 1d));
    }

    private void BindControlProps(object sender, ControlSettingsEventArgs e)
    {
        var props = e.SettingsObject as ModIndSettings;
        // Fractional minutes in saved settings are passed to integer-only spinners; values outside
        // a spinner's range depend on SpinEdit's own handling.
        qj.Value = (decimal)props.StepBack.TotalMinutes;
        qi.Value = (decimal)props.FinalCheckPeriod.TotalMinutes;
    }

    #region Disposer

    protected override void Dispose(bool disposing)
    {
        if (disposing && (qa != null))
            qa.Dispose();
        base.Dispose(disposing);
    }

    #endregion

    #region Windows Form Designer generated methods

    private void InitializeComponent()
    {
        qb = new LayoutControl();
        qi = new SpinEdit();
        qj = new SpinEdit();
        qf = new CheckEdit();
        qc = new LayoutControlGroup();
        qd = new LayoutControlGroup();
        qe = new EmptySpaceItem();
        qh = new EmptySpaceItem();
        qg = new LayoutControlItem();
        qk = new LayoutControlItem();
        ql = new LayoutControlItem();
        ((ISupportInitialize)bs).BeginInit();
        ((ISupportInitialize)qb).BeginInit();
        qb.SuspendLayout();
        ((ISupportInitialize)qi.Properties).BeginInit();
        ((ISupportInitialize)qj.Properties).BeginInit();
        ((ISupportInitialize)qf.Properties).BeginInit();
        ((ISupportInitialize)qc).BeginInit();
        ((ISupportInitialize)qd).BeginInit();
        ((ISupportInitialize)qe).BeginInit();
        ((ISupportInitialize)qh).BeginInit();
        ((ISupportInitialize)qg).BeginInit();
        ((ISupportInitialize)qk).BeginInit();
        ((ISupportInitialize)ql).BeginInit();
        SuspendLayout();
        qf.Location = new System.Drawing.Point(11, 80);
        qf.Name = "bsIsAlg";
        qf.Properties.Caption = "Выполнять алгоритм косвенной диагностики";
        qf.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", bs, "IsAlg", true));
        qf.Size = new System.Drawing.Size(212, 20);
        qf.StyleController = qb;
        qf.TabIndex = 2;
        qb.Controls.Add(qi);
        qb.Controls.Add(qj);
        qb.Controls.Add(qf);
        qb.Dock = System.Windows.Forms.DockStyle.Fill;
        qb.Location = new System.Drawing.Point(0, 0);
        qb.Name = "layoutControl1";
        qb.Root = qc;
        qb.Size = new System.Drawing.Size(507, 400);
        qb.TabIndex = 0;
        qb.Text = StringDecoder.Lookup(18601);
        qi.EditValue = new decimal(new int[] { 5, 0, 0, 0 });
        qi.Location = new System.Drawing.Point(153, 56);
        qi.MinimumSize = new System.Drawing.Size(70, 0);
        qi.Name = StringDecoder.Lookup(18581);
        qi.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        qi.Properties.DisplayFormat.FormatString = StringDecoder.Lookup(18583);
        qi.Properties.DisplayFormat.FormatType = FormatType.Numeric;
        qi.Properties.IsFloatValue = false;
        qi.Properties.Mask.EditMask = StringDecoder.Lookup(18652);
        qi.Properties.MaxValue = new decimal(new int[] { 1440, 0, 0, 0 });
        qi.Properties.MinValue = new decimal(new int[] { 3, 0, 0, 0 });
        qi.Size = new System.Drawing.Size(70, 20);
        qi.StyleController = qb;
        qi.TabIndex = 1;
        qj.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
        qj.Location = new System.Drawing.Point(153, 32);
        qj.MinimumSize = new System.Drawing.Size(70, 0);
        qj.Name = StringDecoder.Lookup(18586);
        qj.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
        qj.Properties.DisplayFormat.FormatString = StringDecoder.Lookup(18583);
        qj.Properties.DisplayFormat.FormatType = FormatType.Numeric;
        qj.Properties.IsFloatValue = false;
        qj.Properties.Mask.EditMask = StringDecoder.Lookup(18652);
        qj.Properties.MaxValue = new decimal(new int[] { 360, 0, 0, 0 });
        qj.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
        qj.Size = new System.Drawing.Size(70, 20);
        qj.StyleController = qb;
        qj.TabIndex = 0;
        qc.EnableIndentsWithoutBorders = DefaultBoolean.True;
        qc.GroupBordersVisible = false;
        qc.Items.AddRange(new BaseLayoutItem[] { qd });
        qc.Name = "Root";
        qc.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
        qc.Size = new System.Drawing.Size(507, 400);
        qc.TextVisible = false;
        qd.Location = new System.Drawing.Point(0, 0);
        qd.Name = "Root";
        qd.Padding = new DevExpress.XtraLayout.Utils.Padding(4, 4, 4, 4);
        qd.Size = new System.Drawing.Size(503, 396);
        qd.Text = "Параметры обработки";
        qd.Items.AddRange(new BaseLayoutItem[] { qe, qh, qg, qk, ql });
        qe.AllowHotTrack = false;
        qe.Location = new System.Drawing.Point(0, 72);
        qe.MaxSize = new System.Drawing.Size(169, 0);
        qe.MinSize = new System.Drawing.Size(169, 10);
        qe.Name = "emptySpaceItem2";
        qe.Size = new System.Drawing.Size(216, 289);
        qe.SizeConstraintsType = SizeConstraintsType.Custom;
        qe.TextSize = new System.Drawing.Size(0, 0);
        qh.AllowHotTrack = false;
        qh.Location = new System.Drawing.Point(216, 0);
        qh.Name = "emptySpaceItem1";
        qh.Size = new System.Drawing.Size(273, 361);
        qh.TextSize = new System.Drawing.Size(0, 0);
        qg.Control = qf;
        qg.Location = new System.Drawing.Point(0, 48);
        qg.Name = "cbIsAlg";
        qg.Size = new System.Drawing.Size(216, 24);
        qg.TextSize = new System.Drawing.Size(0, 0);
        qg.TextVisible = false;
        qk.Control = qj;
        qk.Location = new System.Drawing.Point(0, 0);
        qk.Name = "deStepBack";
        qk.Size = new System.Drawing.Size(216, 24);
        qk.Text = "Шаг назад (мин)";
        qk.TextSize = new System.Drawing.Size(130, 13);
        ql.Control = qi;
        ql.Location = new System.Drawing.Point(0, 24);
        ql.Name = "deFinalCheckPeriod";
        ql.Size = new System.Drawing.Size(216, 24);
        ql.Text = "Период остаточной (мин)";
        ql.TextSize = new System.Drawing.Size(130, 13);
        AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        Controls.Add(qb);
        Name = "ModPostResult";
        Size = new System.Drawing.Size(507, 400);
        Text = "Параметры обработки";
        SetControlSettings += BindControlSettings;
        GetControlSettings += BindControlProps;
        ((ISupportInitialize)bs).EndInit();
        ((ISupportInitialize)qb).EndInit();
        qb.ResumeLayout(false);
        ((ISupportInitialize)qi.Properties).EndInit();
        ((ISupportInitialize)qj.Properties).EndInit();
        ((ISupportInitialize)qf.Properties).EndInit();
        ((ISupportInitialize)qc).EndInit();
        ((ISupportInitialize)qd).EndInit();
        ((ISupportInitialize)qe).EndInit();
        ((ISupportInitialize)qh).EndInit();
        ((ISupportInitialize)qg).EndInit();
        ((ISupportInitialize)qk).EndInit();
        ((ISupportInitialize)ql).EndInit();
        ResumeLayout(false);

    }

    #endregion

    private IContainer qa;

    private LayoutControl qb;

    private LayoutControlGroup qc;

    private LayoutControlGroup qd;

    private EmptySpaceItem qe;

    private CheckEdit qf;

    private LayoutControlItem qg;

    private EmptySpaceItem qh;

    private SpinEdit qi;

    private SpinEdit qj;

    private LayoutControlItem qk;

    private LayoutControlItem ql;

}
