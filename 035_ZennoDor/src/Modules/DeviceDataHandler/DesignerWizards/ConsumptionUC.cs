/*
 * A designer wizard panel for consumption settings that edits a parameter, a math operator, a
 * color, a thickness, and two value-or-registry entries (a maximum and a line thickness).
 * RestoreSettings first fills the two entry editors' choices and defaults, then copies a
 * ConsumptionSettings into the controls. GetSettings reads the same controls back into a new
 * ConsumptionSettings. When a parameter is selected, panelMain, which holds both entry editors, is
 * visible only if that parameter is a base parameter. This is checked both on restore and on each
 * parameter selection after Load.
 */
using GarraTix;
using DataLoader.MainFormInterfaces.DesignerExpression;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    public class ConsumptionUC : BasicItemUC
    {
        private IContainer components = null;
        private LabelControl hint;
        private LabelControl unitHint;
        /// <summary>
        /// Accepts floats from 0.0001 to 9999999; RestoreSettings gives it a default of 200.
        /// </summary>
        private ValueOrReestrPopupContainer MaximumPopupContainerEdit;
        /// <summary>
        /// Same range as the maximum editor; RestoreSettings gives it a default of 1.
        /// </summary>
        private ValueOrReestrPopupContainer lineThicknessPopupContainerEdit;
        private LabelControl lineThicknessHint;
        public ConsumptionUC()
        { InitializeComponent(); }

        public ConsumptionUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam) : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            InitializeComponent();
        }

        private void ConsumptionUC_Load(object sender, EventArgs e)
        {
            // Load runs once the control is shown, so the visible parameters are appended and
            // selection tracking starts only from then on.
            this.NewParamList.AddRange(GetVisibleParamList());
            this.OnSelectBaseParam += ConsumptionUC_OnSelectBaseParam;
        }

        void ConsumptionUC_OnSelectBaseParam()
        {
            // With no current parameter, panelMain keeps its previous visibility.
            if (GetCurrParam() != null)
                    panelMain.Visible = EditableOptions.GetParamType(GetCurrParam()) == ParamType.BaseParam;
        }

        public override BasicSettings GetSettings()
        {
            ConsumptionSettings s = new ConsumptionSettings();
            s.Operator = (Operators)MathOperatorComboBoxEdit.EditValue;
            var currParam = GetCurrParam();
            if (currParam != null)
            {
                s.ParamType = EditableOptions.GetParamType(currParam);
                // A base parameter is saved by its ID alone, while any other type saves the whole
                // PrecalcParam object; RestoreSettings mirrors this split when it looks the
                // parameter up again.
                if (EditableOptions.GetParamType(currParam) == ParamType.BaseParam)
                    s.BaseParamID = currParam.BaseParamID;
                else s.PrecalcParam = currParam.PrecalcParam;
            }
            s.Color = SelectedColor;
            s.Thickness = SelectedThickness;

            s.Maximum = (ValueOrReestrParam)MaximumPopupContainerEdit.EditValue;
            s.LineThickness = (ValueOrReestrParam)lineThicknessPopupContainerEdit.EditValue;
            lineThicknessPopupContainerEdit.Refresh();
            return s;
        }

        public override void RestoreSettings(BasicSettings settings)
        {
            // Editors are populated and given defaults before the type check, so even a null or
            // foreign settings object leaves them ready with 200 and 1.
            AGCommonFunctionsUC.PopulateValueOrReestrControl(MaximumPopupContainerEdit, baseShellProvider, CurrGuid, GarraTix.PropType.Width);
            MaximumPopupContainerEdit.DefaultValue = 200;

            AGCommonFunctionsUC.PopulateValueOrReestrControl(lineThicknessPopupContainerEdit, baseShellProvider, CurrGuid, GarraTix.PropType.Width);
            lineThicknessPopupContainerEdit.DefaultValue = 1;

            var s = settings as ConsumptionSettings;
            if (s == null) return;
            MathOperatorComboBoxEdit.EditValue = settings.Operator;
            // A precalculated parameter is matched by its template ID, not by instance. For
            // example, a saved PrecalcParam with template T selects the first visible parameter
            // whose PrecalcParam also has template T. If nothing matches, the current parameter is
            // left unchanged.
            var currParam = s.ParamType == ParamType.BaseParam
                                    ? GetVisibleParamList().FirstOrDefault(par => par.BaseParamID == s.BaseParamID)
                                    : GetVisibleParamList().FirstOrDefault(par => par.PrecalcParam != null && par.PrecalcParam.PrecalcParamTemplateID == s.PrecalcParam.PrecalcParamTemplateID);
            if (currParam != null)
                SetCurrParam(currParam);
            SelectedColor = s.Color;
            SelectedThickness = s.Thickness;

            if (GetCurrParam() != null)
                panelMain.Visible = EditableOptions.GetParamType(GetCurrParam()) == ParamType.BaseParam;

            // Saved values overwrite the defaults set above, so a null value stored in the
            // settings replaces the default too.
            MaximumPopupContainerEdit.EditValue = s.Maximum;
            MaximumPopupContainerEdit.Refresh();
            lineThicknessPopupContainerEdit.EditValue = s.LineThickness;
            lineThicknessPopupContainerEdit.Refresh();
            UpdateExcludedParams();
        }

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-owned components only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            hint = new LabelControl();
            unitHint = new LabelControl();
            MaximumPopupContainerEdit = new ValueOrReestrPopupContainer();
            lineThicknessPopupContainerEdit = new ValueOrReestrPopupContainer();
            lineThicknessHint = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaximumPopupContainerEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineThicknessPopupContainerEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Size = new System.Drawing.Size(92, 72);
            this.panelLeft.Visible = false;
            // 
            // panelBaseParam
            // 
            this.panelBaseParam.Controls.Add(this.unitHint);
            this.panelBaseParam.Size = new System.Drawing.Size(221, 72);
            this.panelBaseParam.Controls.SetChildIndex(this.ContainerEditParam, 0);
            this.panelBaseParam.Controls.SetChildIndex(this.unitHint, 0);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.lineThicknessHint);
            this.panelMain.Controls.Add(this.lineThicknessPopupContainerEdit);
            this.panelMain.Controls.Add(this.MaximumPopupContainerEdit);
            this.panelMain.Controls.Add(this.hint);
            this.panelMain.Location = new System.Drawing.Point(313, 0);
            this.panelMain.Size = new System.Drawing.Size(198, 72);
            // 
            // ContainerEditParam
            // 
            this.ContainerEditParam.Location = new System.Drawing.Point(6, 23);
            this.ContainerEditParam.Size = new System.Drawing.Size(209, 20);
            this.ContainerEditParam.TabIndex = 1;
            // 
            // hint
            // 
            this.hint.Location = new System.Drawing.Point(6, 5);
            this.hint.Name = "hint";
            this.hint.Size = new System.Drawing.Size(86, 13);
            this.hint.TabIndex = 0;
            this.hint.Text = "Максимальное значение";
            // 
            // unitHint
            // 
            this.unitHint.Location = new System.Drawing.Point(6, 5);
            this.unitHint.Name = "unitHint";
            this.unitHint.Size = new System.Drawing.Size(119, 13);
            this.unitHint.TabIndex = 0;
            this.unitHint.Text = "ЕИ выбранного параметра";
            // 
            // MaximumPopupContainerEdit
            // 
            this.MaximumPopupContainerEdit.Location = new System.Drawing.Point(6, 23);
            this.MaximumPopupContainerEdit.Name = "MaximumPopupContainerEdit";
            // 
            // 
            // 
            this.MaximumPopupContainerEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.MaximumPopupContainerEdit.Properties.IsFloat = true;
            this.MaximumPopupContainerEdit.Properties.MaxValue = 9999999D;
            this.MaximumPopupContainerEdit.Properties.MinValue = 0.0001D;
            this.MaximumPopupContainerEdit.Properties.MaxPopupContainerSize = new System.Drawing.Size(170, 180);
            this.MaximumPopupContainerEdit.Properties.ShowValues = false;
            this.MaximumPopupContainerEdit.Size = new System.Drawing.Size(85, 20);
            this.MaximumPopupContainerEdit.TabIndex = 1;
            // 
            // lineThicknessPopupContainerEdit
            // 
            this.lineThicknessPopupContainerEdit.Location = new System.Drawing.Point(119, 23);
            this.lineThicknessPopupContainerEdit.Name = "lineThicknessPopupContainerEdit";
            // 
            // 
            // 
            this.lineThicknessPopupContainerEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lineThicknessPopupContainerEdit.Properties.IsFloat = true;
            this.lineThicknessPopupContainerEdit.Properties.MaxValue = 9999999D;
            this.lineThicknessPopupContainerEdit.Properties.MinValue = 0.0001D;
            this.lineThicknessPopupContainerEdit.Properties.MaxPopupContainerSize = new System.Drawing.Size(170, 180);
            this.lineThicknessPopupContainerEdit.Properties.ShowValues = false;
            this.lineThicknessPopupContainerEdit.Size = new System.Drawing.Size(73, 20);
            this.lineThicknessPopupContainerEdit.TabIndex = 2;
            // 
            // lineThicknessHint
            // 
            this.lineThicknessHint.Location = new System.Drawing.Point(119, 4);
            this.lineThicknessHint.Name = "lineThicknessHint";
            this.lineThicknessHint.Size = new System.Drawing.Size(56, 13);
            this.lineThicknessHint.TabIndex = 13;
            this.lineThicknessHint.Text = "Толщина";
            // 
            // ConsumptionUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ConsumptionUC";
            this.Size = new System.Drawing.Size(565, 93);
            this.Load += new System.EventHandler(this.ConsumptionUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            this.panelBaseParam.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MaximumPopupContainerEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lineThicknessPopupContainerEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
