/*
 * Settings page that shows and edits an OnlineCalcSettings object: the host raises
 * GetControlSettings to load values into the controls and SetControlSettings to write them back.
 * Three radio-style check editors in one radio group select the preview mode, and their
 * CheckedChanged handler enables only the editors that belong to the chosen mode. The fixed-period
 * spin editor is data-bound to fixedPeriodHours, and while it is edited, the label next to it
 * shows the clamped value formatted as a duration. The formatter comes from the shell provider
 * stored during loading, so settings must be loaded before that label can be formatted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;

using GarraTix;
using GarraTix.UI;
using IZennoDor = GarraTix.IZennoDor;
using ZennoDor;
using ZennoDor.Modules.DeviceDataHandler;
#nullable enable
namespace ZennoDor.UI.Modules.DeviceDataHandler
{
    /// <summary>
    /// Содержит элементы, предназначенные для реализации настроек режима функционирования.
    /// </summary>
    public class DeviceDataHandlerGrpComOptOnlineSheet : ModuleControl
    {
        /// <summary>
        /// Static, so every instance of this sheet shares it and it holds the provider from
        /// whichever instance loaded settings last; SetControlValue depends on it being set.
        /// </summary>
        private static IZennoDor? shell;
        private System.ComponentModel.IContainer? components = null;
        private LabelControl colCaptLbl;
        private LabelControl colData2Lbl;
        private SpinEdit colData2SpinEdit;
        private SpinEdit colData1SpinEdit;
        private GroupControl previewDataGroup;
        private GroupControl configPreviewLenGroup;
        private CheckEdit condRecentDataSpinRdBtn;
        private CheckEdit calcSpinFixedRdBtn;
        private LabelControl spinFixedEditorLbl;
        private SpinEdit spinFixedEditor;
        private BarEditItem barEditItem1;
        private BarEditItem barEditItem2;
        private BarEditItem barEditItem3;
        private TimeEdit fromTimeEditor;
        private CheckEdit calcShiftRdBtn;

        /// <summary>
        /// Производит инициализацию экземпляра класса <see cref="DeviceDataHandlerGrpComOptOnlineSheet" />.
        /// </summary>
        public DeviceDataHandlerGrpComOptOnlineSheet()
        {
            InitializeComponent();
        }

        private void ModuleControl1_GetControlSettings(object? sender, ControlSettingsEventArgs e)
        {
            // Any other settings type is ignored, leaving the controls unchanged.
            if (e.SettingsObject is not OnlineCalcSettings settings)
                return;

            shell = e.ShellProvider;

            // A mode outside the three cases leaves the radio buttons as they are.
            switch (settings.previewMode)
            {
                case RecentDataPreviewMode.FIXED_PERIOD:
                    calcSpinFixedRdBtn.Checked = true;
                    break;
                case RecentDataPreviewMode.FROM_0_TO_FIXED_TIME:
                    condRecentDataSpinRdBtn.Checked = true;
                    break;
                case RecentDataPreviewMode.SPECIFIED_PERIOD:
                    calcShiftRdBtn.Checked = true;
                    break;
            }

            {
                SetControlValue(spinFixedEditorLbl, settings.fixedPeriodHours);
            }

            {
                // The stored TimeSpan is placed on the minimum date so the time editor can show
                // it; SetControlSettings reads back only TimeOfDay, so a span of a day or more
                // loses its whole days, e.g. 26 h comes back as 02:00.
                fromTimeEditor.Time = DateTime.MinValue.Add(settings.fromTime);
            }
        }

        private void ModuleControl1_SetControlSettings(object? sender, ControlSettingsEventArgs e)
        {
            if (e.SettingsObject is not OnlineCalcSettings settings)
                return;

            // If no radio button is checked, previewMode keeps its previous value;
            // fixedPeriodHours is not written here but travels through the spin editor's data
            // binding.
            if (calcSpinFixedRdBtn.Checked)
                settings.previewMode = RecentDataPreviewMode.FIXED_PERIOD;
            else if (condRecentDataSpinRdBtn.Checked)
                settings.previewMode = RecentDataPreviewMode.FROM_0_TO_FIXED_TIME;
            else if (calcShiftRdBtn.Checked)
                settings.previewMode = RecentDataPreviewMode.SPECIFIED_PERIOD;

            {
                settings.fromTime = fromTimeEditor.Time.TimeOfDay;
            }
        }

        /// <summary>
        /// Subscribed by the fixed-period and from-start radio buttons; the fixed-period spinner
        /// and its label are enabled only for the first, the time editor only for the second.
        /// </summary>
        private void ColDataProcessorRdBtn_CheckedChanged(object? sender, EventArgs e)
        {
            spinFixedEditor.Enabled = calcSpinFixedRdBtn.Checked;
            spinFixedEditorLbl.Enabled = calcSpinFixedRdBtn.Checked;
            fromTimeEditor.Enabled = condRecentDataSpinRdBtn.Checked;
        }

        /// <summary>
        /// Only the label is updated: the value is clamped to the sender's own MinValue and
        /// MaxValue (1 to 168 for spinFixedEditor), so typing 200 shows 168 hours while the
        /// editor's value is left alone here.
        /// </summary>
        private void ColDataProcessorSpinEdit_EditValueChanging(object? sender, ChangingEventArgs e)
        {
            RepositoryItemSpinEdit properties = ((SpinEdit)sender!).Properties;

            // A null new value converts to 0, which the lower bound then raises to 1.
            decimal convertedValue = Convert.ToDecimal(e.NewValue, System.Globalization.CultureInfo.InvariantCulture);
            decimal finalValue = convertedValue;

            if (finalValue < properties.MinValue)
                finalValue = properties.MinValue;

            if (finalValue > properties.MaxValue)
                finalValue = properties.MaxValue;

            // The cast to int drops any fraction, e.g. 2.7 is shown as 2 hours.
            SetControlValue(spinFixedEditorLbl, (int)finalValue);
        }

        /// <summary>
        /// Treats value as a number of hours and formats it through ToCustomString with the
        /// "dateTimeFormat" format name; throws if GetControlSettings has not yet set shell.
        /// </summary>
        private static void SetControlValue(Control control, int value)
        {
            var formatters = shell!.GetFormatters();
            control.Text = formatters.ToCustomString(TimeSpan.FromHours(value), "dateTimeFormat");
        }

        /// <summary>
        /// Производит освобождение используемых ресурсов.
        /// </summary>
        /// <param name="disposing">Если принимает значение <c>true</c>, освобождает управляемые и неуправляемые ресурсы;
        /// если <c>false</c> -освобождает только неуправляемые ресурсы.</param>
        protected override void Dispose(Boolean disposing)
        {
            // The container is disposed only on an explicit Dispose call, not from a finalizer,
            // and only if it was created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Выполняет обязательные для Конструктора форм операции. Изменение 
        /// содержимого этого метода с помощью редактора кода не рекомендуется.
        /// </summary>
        private void InitializeComponent()
        {
            this.calcSpinFixedRdBtn = new CheckEdit();

            this.spinFixedEditor = new SpinEdit();
            this.spinFixedEditorLbl = new LabelControl();
            this.colData1SpinEdit = new SpinEdit();
            this.colCaptLbl = new LabelControl();
            this.condRecentDataSpinRdBtn = new CheckEdit();
            this.colData2SpinEdit = new SpinEdit();
            this.colData2Lbl = new LabelControl();
            this.barEditItem1 = new BarEditItem();
            this.barEditItem2 = new BarEditItem();
            this.barEditItem3 = new BarEditItem();
            this.configPreviewLenGroup = new GroupControl();
            this.previewDataGroup = new GroupControl();
            this.fromTimeEditor = new TimeEdit();
            this.calcShiftRdBtn = new CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.configPreviewLenGroup)).BeginInit();
            this.configPreviewLenGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.previewDataGroup)).BeginInit();
            this.previewDataGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fromTimeEditor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcShiftRdBtn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFixedEditor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colData1SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.condRecentDataSpinRdBtn.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.colData2SpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcSpinFixedRdBtn.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // calcSpinFixedRdBtn
            // 
            this.calcSpinFixedRdBtn.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.calcSpinFixedRdBtn.Location = new System.Drawing.Point(10, 28);
            this.calcSpinFixedRdBtn.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.calcSpinFixedRdBtn.Name = "calcSpinFixedRdBtn";
            this.calcSpinFixedRdBtn.Properties.Caption = "от';рез(ок) данных от конца записи";
            this.calcSpinFixedRdBtn.Properties.CheckStyle = CheckStyles.Radio;
            this.calcSpinFixedRdBtn.Properties.RadioGroupIndex = 0;
            this.calcSpinFixedRdBtn.Size = new System.Drawing.Size(224, 20);
            this.calcSpinFixedRdBtn.TabIndex = 0;
            this.calcSpinFixedRdBtn.TabStop = false;
            this.calcSpinFixedRdBtn.CheckedChanged += new System.EventHandler(this.ColDataProcessorRdBtn_CheckedChanged);
            // 
            // spinFixedEditor
            // 
            this.spinFixedEditor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.spinFixedEditor.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "fixedPeriodHours", true));
            this.spinFixedEditor.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinFixedEditor.Enabled = false;
            this.spinFixedEditor.Location = new System.Drawing.Point(234, 28);
            this.spinFixedEditor.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.spinFixedEditor.Name = "spinFixedEditor";
            this.spinFixedEditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinFixedEditor.Properties.Mask.EditMask = "000:00:00";
            this.spinFixedEditor.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinFixedEditor.Properties.MaxValue = new decimal(new int[] {
            168,
            0,
            0,
            0});
            this.spinFixedEditor.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinFixedEditor.Size = new System.Drawing.Size(72, 20);
            this.spinFixedEditor.TabIndex = 1;
            this.spinFixedEditor.EditValueChanging += this.ColDataProcessorSpinEdit_EditValueChanging;
            // 
            // spinFixedEditorLbl
            // 
            this.spinFixedEditorLbl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.spinFixedEditorLbl.Appearance.Options.UseTextOptions = true;
            this.spinFixedEditorLbl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.spinFixedEditorLbl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.spinFixedEditorLbl.Enabled = false;
            this.spinFixedEditorLbl.Location = new System.Drawing.Point(310, 27);
            this.spinFixedEditorLbl.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.spinFixedEditorLbl.Name = "spinFixedEditorLbl";
            this.spinFixedEditorLbl.Size = new System.Drawing.Size(60, 20);
            this.spinFixedEditorLbl.TabIndex = 2;
            // 
            // colData1SpinEdit
            // 
            this.colData1SpinEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.colData1SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "conditionalTimeDelta", true));
            this.colData1SpinEdit.EditValue = new decimal(new int[] {
            240,
            0,
            0,
            0});
            this.colData1SpinEdit.Location = new System.Drawing.Point(234, 28);
            this.colData1SpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.colData1SpinEdit.Name = "colData1SpinEdit";
            this.colData1SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.colData1SpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colData1SpinEdit.Properties.IsFloatValue = false;
            this.colData1SpinEdit.Properties.Mask.EditMask = "000:00:00";
            this.colData1SpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.colData1SpinEdit.Properties.MaxValue = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.colData1SpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.colData1SpinEdit.Size = new System.Drawing.Size(72, 20);
            this.colData1SpinEdit.TabIndex = 1;
            // 
            // colCaptLbl
            // 
            this.colCaptLbl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.colCaptLbl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.colCaptLbl.Location = new System.Drawing.Point(10, 28);
            this.colCaptLbl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.colCaptLbl.Name = "colCaptLbl";
            this.colCaptLbl.Size = new System.Drawing.Size(224, 20);
            this.colCaptLbl.TabIndex = 0;
            this.colCaptLbl.Text = "colCaptLbl";
            // 
            // condRecentDataSpinRdBtn
            // 
            this.condRecentDataSpinRdBtn.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.condRecentDataSpinRdBtn.Location = new System.Drawing.Point(10, 52);
            this.condRecentDataSpinRdBtn.Margin = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.condRecentDataSpinRdBtn.Name = "condRecentDataSpinRdBtn";
            this.condRecentDataSpinRdBtn.Properties.Caption = "от начала записи до заданного";
            this.condRecentDataSpinRdBtn.Properties.CheckStyle = CheckStyles.Radio;
            this.condRecentDataSpinRdBtn.Properties.RadioGroupIndex = 0;
            this.condRecentDataSpinRdBtn.Size = new System.Drawing.Size(224, 20);
            this.condRecentDataSpinRdBtn.TabIndex = 3;
            this.condRecentDataSpinRdBtn.TabStop = false;
            this.condRecentDataSpinRdBtn.CheckedChanged += new System.EventHandler(this.ColDataProcessorRdBtn_CheckedChanged);
            // 
            // colData2SpinEdit
            // 
            this.colData2SpinEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.colData2SpinEdit.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bs, "previewPeriodHours", true));
            this.colData2SpinEdit.EditValue = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.colData2SpinEdit.Location = new System.Drawing.Point(234, 52);
            this.colData2SpinEdit.Margin = new System.Windows.Forms.Padding(0);
            this.colData2SpinEdit.Name = "colData2SpinEdit";
            this.colData2SpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.colData2SpinEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.colData2SpinEdit.Properties.IsFloatValue = false;
            this.colData2SpinEdit.Properties.Mask.EditMask = "000:00:00";
            this.colData2SpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.colData2SpinEdit.Properties.MaxValue = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.colData2SpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.colData2SpinEdit.Size = new System.Drawing.Size(72, 20);
            this.colData2SpinEdit.TabIndex = 3;
            // 
            // colData2Lbl
            // 
            this.colData2Lbl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.colData2Lbl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.colData2Lbl.Location = new System.Drawing.Point(10, 52);
            this.colData2Lbl.Margin = new System.Windows.Forms.Padding(0);
            this.colData2Lbl.Name = "colData2Lbl";
            this.colData2Lbl.Size = new System.Drawing.Size(224, 20);
            this.colData2Lbl.TabIndex = 2;
            this.colData2Lbl.Text = "последние ч'асов ";
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "barEditItem1";
            this.barEditItem1.Edit = null;
            this.barEditItem1.EditWidth = 131;
            this.barEditItem1.Id = 0;
            this.barEditItem1.Name = "barEditItem1";
            this.barEditItem1.PaintStyle = BarItemPaintStyle.Caption;
            // 
            // barEditItem2
            // 
            this.barEditItem2.Caption = "barEditItem1";
            this.barEditItem2.Edit = null;
            this.barEditItem2.EditWidth = 131;
            this.barEditItem2.Id = 0;
            this.barEditItem2.Name = "barEditItem2";
            this.barEditItem2.PaintStyle = BarItemPaintStyle.Caption;
            // 
            // barEditItem3
            // 
            this.barEditItem3.Caption = "barEditItem1";
            this.barEditItem3.Edit = null;
            this.barEditItem3.EditWidth = 131;
            this.barEditItem3.Id = 0;
            this.barEditItem3.Name = "barEditItem3";
            this.barEditItem3.PaintStyle = BarItemPaintStyle.Caption;
            // 
            // configPreviewLenGroup
            // 
            this.configPreviewLenGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.configPreviewLenGroup.Controls.Add(this.calcShiftRdBtn);
            this.configPreviewLenGroup.Controls.Add(this.fromTimeEditor);
            this.configPreviewLenGroup.Controls.Add(this.condRecentDataSpinRdBtn);
            this.configPreviewLenGroup.Controls.Add(this.spinFixedEditorLbl);
            this.configPreviewLenGroup.Controls.Add(this.spinFixedEditor);
            this.configPreviewLenGroup.Controls.Add(this.calcSpinFixedRdBtn);
            this.configPreviewLenGroup.Location = new System.Drawing.Point(0, 0);
            this.configPreviewLenGroup.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.configPreviewLenGroup.Name = "configPreviewLenGroup";
            this.configPreviewLenGroup.Padding = new System.Windows.Forms.Padding(8);
            this.configPreviewLenGroup.Size = new System.Drawing.Size(380, 106);
            this.configPreviewLenGroup.TabIndex = 0;
            this.configPreviewLenGroup.Text = "Надо ?от последних записей";
            // 
            // previewDataGroup
            // 
            this.previewDataGroup.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.previewDataGroup.Controls.Add(this.colData2SpinEdit);
            this.previewDataGroup.Controls.Add(this.colData2Lbl);
            this.previewDataGroup.Controls.Add(this.colData1SpinEdit);
            this.previewDataGroup.Controls.Add(this.colCaptLbl);
            this.previewDataGroup.Location = new System.Drawing.Point(0, 114);
            this.previewDataGroup.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.previewDataGroup.Name = "previewDataGroup";
            this.previewDataGroup.Padding = new System.Windows.Forms.Padding(8);
            this.previewDataGroup.Size = new System.Drawing.Size(380, 83);
            this.previewDataGroup.TabIndex = 1;
            this.previewDataGroup.Text = "Как отображать?";
            // 
            // fromTimeEditor
            // 
            this.fromTimeEditor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.fromTimeEditor.EditValue = new System.DateTime(2015, 8, 31, 0, 0, 0, 0);
            this.fromTimeEditor.Enabled = false;
            this.fromTimeEditor.Location = new System.Drawing.Point(234, 52);
            this.fromTimeEditor.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.fromTimeEditor.Name = "fromTimeEditor";
            this.fromTimeEditor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.fromTimeEditor.Properties.Mask.EditMask = "tc";
            this.fromTimeEditor.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.fromTimeEditor.Size = new System.Drawing.Size(72, 20);
            this.fromTimeEditor.TabIndex = 4;
            // 
            // calcShiftRdBtn
            // 
            this.calcShiftRdBtn.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.calcShiftRdBtn.Location = new System.Drawing.Point(10, 76);
            this.calcShiftRdBtn.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.calcShiftRdBtn.Name = "calcShiftRdBtn";
            this.calcShiftRdBtn.Properties.Caption = "от';рез(ок) данных после(до) теку";
            this.calcShiftRdBtn.Properties.CheckStyle = CheckStyles.Radio;
            this.calcShiftRdBtn.Properties.RadioGroupIndex = 0;
            this.calcShiftRdBtn.Size = new System.Drawing.Size(296, 20);
            this.calcShiftRdBtn.TabIndex = 5;
            this.calcShiftRdBtn.TabStop = false;
            // 
            // DeviceDataHandlerGrpComOptOnlineSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.previewDataGroup);
            this.Controls.Add(this.configPreviewLenGroup);
            this.Name = "DeviceDataHandlerGrpComOptOnlineSheet";
            this.SettingsGroupIndex = 1;
            this.Size = new System.Drawing.Size(380, 209);
            this.Text = "Подведение итогов";
            this.SetControlSettings += this.ModuleControl1_SetControlSettings;
            this.GetControlSettings += this.ModuleControl1_GetControlSettings;
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.configPreviewLenGroup)).EndInit();
            this.configPreviewLenGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.previewDataGroup)).EndInit();
            this.previewDataGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fromTimeEditor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcShiftRdBtn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFixedEditor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colData1SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.condRecentDataSpinRdBtn.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.colData2SpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcSpinFixedRdBtn.Properties)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
