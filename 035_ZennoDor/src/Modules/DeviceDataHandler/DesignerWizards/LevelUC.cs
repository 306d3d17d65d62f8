/*
 * Lets the user pick a voltage parameter for a sensor level condition and set its min and max
 * bounds and an accuracy step, then turns that choice into a LevelSettings and back again. When
 * the control loads, UCType decides which of four ConfigurationStructure lists fills the parameter
 * tree. GetSettings stores the chosen parameter by index for base parameters and by path for all
 * others. RestoreSettings rebuilds the same list from the saved UCType and finds the saved
 * parameter in it before it restores the editors. The accuracy panel and lblParam stay hidden
 * unless a base parameter is selected.
 */
namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using GarraTix;
    using DevExpress.XtraEditors;

    /// <summary>
    /// Выбор уровня датчика
    /// </summary>
    public class LevelUC : BasicItemUC
    {
        public LevelUC()
        {
            this.InitializeComponent();
        }

        public LevelUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> ParamsList, DesignerParamExpression _currParam)
            : base(_baseShellProvider, _CurrGuid, ParamsList, _currParam)
        {
            this.InitializeComponent();
            // Starts hidden. The panel is shown only once a base parameter is selected, either
            // through UpdateBaseParamVisibility or at the end of RestoreSettings.
            this.panelAccuracy.Visible = this.lblParam.Visible = false;
        }

        void LevelUC_Load(object sender, EventArgs e)
        {
            // If UCType matches none of the four groups, the tree's DataSource is left unchanged.
            switch (UCType)
            {
                case ParamGroupType.Its2V:
                    this.Parameters.DataSource = ConfigurationStructure.ExpressionSensitivityIts2V(ParamList, baseShellProvider, ParamsList);
                    break;
                case ParamGroupType.Its2VThresholds:
                    this.Parameters.DataSource = ConfigurationStructure.ExpressionSensitivityIts2VThresholds(ParamList, baseShellProvider, ParamsList);
                    break;
                case ParamGroupType.Add2V:
                    this.Parameters.DataSource = ConfigurationStructure.ExpressionSensitivityAdd2V(ParamList, baseShellProvider, ParamsList);
                    break;
                case ParamGroupType.Add2VThresholds:
                    this.Parameters.DataSource = ConfigurationStructure.ExpressionSensitivityAdd2VThresholds(ParamList, baseShellProvider, ParamsList);
                    break;
            }
            // The handler is attached only at Load, so a selection made before Load does not
            // toggle visibility. RestoreSettings calls UpdateBaseParamVisibility itself.
            this.OnSelectBaseParam += new OnSelectBaseParamDelegate(this.UpdateBaseParamVisibility);
        }

        public override BasicSettings GetSettings()
        {
            LevelSettings parSett = new LevelSettings();
            // Requires configConditionContainer to hold an Operators value, because the unboxing
            // cast throws on null or on any other type.
            parSett.ConditionOperator = (Operators)this.configConditionContainer.EditValue;
            LevelSettings Settings = parSett;
            Settings.BasicItemType = this.UCType;
            DesignerParamExpression par = this.ParameterValue;
            if (par != null)
            {
                Settings.ParamClass = par.ParamType;
                // The key stored here has to follow ParamClass, because RestoreSettings makes the
                // same split: it matches GetIndex() for BaseParam and PathParam for every other
                // type.
                if (par.ParamType == ParamType.BaseParam)
                    Settings.ParamIndex = par.GetIndex();
                else
                    Settings.ParamPathRecord = par.PathParam;
            }
            Settings.LevelCondMode = this.levelCondMode;
            Settings.LevelRange = this.range;
            // LevelType is set only for parameters in a voltage group. AddParam gives Add2v and
            // anything else gives Its2v. Otherwise LevelType keeps the LevelSettings default.
            if (par != null)
                if (par.GroupType.IsFlagSet(AGInfoGroupType.VoltageParam))
                    Settings.LevelType = (par.GroupType.IsFlagSet(AGInfoGroupType.AddParam) ? LevelType.Add2v : LevelType.Its2v);
            Settings.SettingsParamMin = (ValueOrReestrParam)this.ValueOrReestrPopupMin.EditValue;
            Settings.SettingsParamMax = (ValueOrReestrParam)this.ValueOrReestrPopupMax.EditValue;
            // A null spin value falls back to 1.00. With AllowNullInput off, the value normally
            // stays at the spin's own minimum or above.
            Settings.QuantValues = (decimal)(this.accuracy.EditValue ?? 1.00M);
            return Settings;
        }

        public override void RestoreSettings(BasicSettings settings)
        {
            // Both popups are set up before the type check, so they are initialised even when the
            // settings passed in are not LevelSettings. SetCount 0 and 1 tell the min popup from
            // the max popup.
            this.ValueOrReestrPopupMin.RestoreValue(baseShellProvider, CurrGuid, PropType.Width);
            this.ValueOrReestrPopupMin.SetCount(0);
            this.ValueOrReestrPopupMax.RestoreValue(baseShellProvider, CurrGuid, PropType.Width);
            this.ValueOrReestrPopupMax.SetCount(1);

            var set = settings as LevelSettings;
            // If the argument is not LevelSettings, only the popup setup above has been applied.
            if (set == null)
                return;

            this.configConditionContainer.EditValue = settings.ConditionOperator;

            // UCType is replaced with the saved group before the list is chosen, so the parameter
            // is looked up among the saved group's candidates and not the current ones.
            this.UCType = set.BasicItemType;
            List<DesignerParamExpression> paramsList = null;
            //  Набор параметров для выбора
            switch (UCType)
            {
                case ParamGroupType.Its2V:
                    paramsList = ConfigurationStructure.ExpressionSensitivityIts2V(ParamList, baseShellProvider, ParamsList);
                    break;
                case ParamGroupType.Its2VThresholds:
                    paramsList = ConfigurationStructure.ExpressionSensitivityIts2VThresholds(ParamList, baseShellProvider, ParamsList);
                    break;
                case ParamGroupType.Add2V:
                    paramsList = ConfigurationStructure.ExpressionSensitivityAdd2V(ParamList, baseShellProvider, ParamsList);
                    break;
                case ParamGroupType.Add2VThresholds:
                    paramsList = ConfigurationStructure.ExpressionSensitivityAdd2VThresholds(ParamList, baseShellProvider, ParamsList);
                    break;
            }               
            if (paramsList != null)
            {
                // For example, saved ParamClass BaseParam with ParamIndex 3 selects the first base
                // parameter whose GetIndex() is 3. Any other class matches a non-base entry with
                // an equal PathParam. If nothing matches, the current ParameterValue is kept.
                DesignerParamExpression LevelParam =
                    (set.ParamClass == ParamType.BaseParam)
                    ? paramsList.FirstOrDefault((p => (p.ParamType == ParamType.BaseParam) && (p.GetIndex() == set.ParamIndex)))
                    : paramsList.FirstOrDefault((p => (p.ParamType != ParamType.BaseParam) && (p.PathParam == set.ParamPathRecord)));
                if (LevelParam != null)
                    this.ParameterValue = LevelParam;
            }           
            levelCondMode = set.LevelCondMode;
            range = set.LevelRange;

            // Called after ParameterValue may have changed, because the event handler from Load is
            // not relied on here.
            this.UpdateBaseParamVisibility();

            // The saved bounds are assigned only after the popups were configured at the top of
            // the method.
            this.ValueOrReestrPopupMin.EditValue = set.SettingsParamMin;
            this.ValueOrReestrPopupMin.RestoreValue();
            this.ValueOrReestrPopupMax.EditValue = set.SettingsParamMax;
            this.ValueOrReestrPopupMax.RestoreValue();
            this.accuracy.EditValue = set.QuantValues;

            if (ParameterValue != null)
                this.panelAccuracy.Visible = this.lblParam.Visible = ParameterValue.ParamType == ParamType.BaseParam;

            // Runs last, once every field and editor holds the restored state.
            this.BeforeUpdate();
        }

        /// <summary>
        /// Shows the accuracy panel and lblParam only for a BaseParam selection. When nothing is
        /// selected, visibility stays as it was.
        /// </summary>
        private void UpdateBaseParamVisibility()
        {
            if (ParameterValue != null)
                this.panelAccuracy.Visible = this.lblParam.Visible = ParameterValue.ParamType == ParamType.BaseParam;
        }

        private void InitializeComponent()
        {
            this.lblMin = new DevExpress.XtraEditors.LabelControl();
            this.lblMax = new DevExpress.XtraEditors.LabelControl();
            this.lblUnit = new DevExpress.XtraEditors.LabelControl();
            this.lblParam = new DevExpress.XtraEditors.LabelControl();
            this.lblAccuracy = new DevExpress.XtraEditors.LabelControl();
            this.lblCountMeasureSensorName = new DevExpress.XtraEditors.LabelControl();
            this.accuracy = new DevExpress.XtraEditors.SpinEdit();
            this.panelAccuracy = new DevExpress.XtraEditors.PanelControl();
            this.ValueOrReestrPopupMax = new ZennoDor.Modules.DeviceDataHandler.DesignerWizards.ValueOrReestrPopupContainer();
            this.ValueOrReestrPopupMin = new ZennoDor.Modules.DeviceDataHandler.DesignerWizards.ValueOrReestrPopupContainer();
            this.panelUpr = new DevExpress.XtraEditors.PanelControl();
            this.lblAccuracySign = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).BeginInit();
            this.panelLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).BeginInit();
            this.panelBaseParam.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accuracy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelAccuracy)).BeginInit();
            this.panelAccuracy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValueOrReestrPopupMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValueOrReestrPopupMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelUpr)).BeginInit();
            this.panelUpr.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelLeft
            // 
            this.panelLeft.Controls.Add(this.lblParam);
            this.panelLeft.Size = new System.Drawing.Size(17, 50);
            // 
            // panelBaseParam
            // 
            this.panelBaseParam.Location = new System.Drawing.Point(17, 0);
            this.panelBaseParam.Size = new System.Drawing.Size(201, 50);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panelUpr);
            this.panelMain.Controls.Add(this.panelAccuracy);
            this.panelMain.Location = new System.Drawing.Point(218, 0);
            this.panelMain.Size = new System.Drawing.Size(220, 50);
            // 
            // ContainerEditParam
            // 
            this.ContainerEditParam.Location = new System.Drawing.Point(2, 15);
            this.ContainerEditParam.Size = new System.Drawing.Size(196, 20);
            // 
            // lblMin
            // 
            this.lblMin.Location = new System.Drawing.Point(14, 1);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(35, 13);
            this.lblMin.TabIndex = 11;
            this.lblMin.Text = global::ZennoDor.Properties.Resources.str_LevelMin;
            // 
            // lblMax
            // 
            this.lblMax.Location = new System.Drawing.Point(92, 1);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(35, 13);
            this.lblMax.TabIndex = 12;
            this.lblMax.Text = global::ZennoDor.Properties.Resources.str_LevelMax;
            // 
            // lblUnit
            // 
            this.lblUnit.Location = new System.Drawing.Point(3, 17);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(6, 13);
            this.lblUnit.TabIndex = 19;
            this.lblUnit.Text = "В";
            // 
            // lblParam
            // 
            this.lblParam.Appearance.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblParam.Location = new System.Drawing.Point(11, 15);
            this.lblParam.Name = "lblParam";
            this.lblParam.Size = new System.Drawing.Size(5, 16);
            this.lblParam.TabIndex = 20;
            this.lblParam.Text = "";
            // 
            // lblAccuracy
            // 
            this.lblAccuracy.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAccuracy.Location = new System.Drawing.Point(73, 16);
            this.lblAccuracy.Name = "lblAccuracy";
            this.lblAccuracy.Size = new System.Drawing.Size(16, 16);
            this.lblAccuracy.TabIndex = 21;
            this.lblAccuracy.Text = "ЕД";
            // 
            // lblCountMeasureSensorName
            // 
            this.lblCountMeasureSensorName.Location = new System.Drawing.Point(13, 1);
            this.lblCountMeasureSensorName.Name = "lblCountMeasureSensorName";
            this.lblCountMeasureSensorName.Size = new System.Drawing.Size(36, 13);
            this.lblCountMeasureSensorName.TabIndex = 24;
            this.lblCountMeasureSensorName.Text = "Ед.дк.";
            // 
            // accuracy
            // 
            this.accuracy.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.accuracy.Location = new System.Drawing.Point(13, 15);
            this.accuracy.Name = "accuracy";
            this.accuracy.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.accuracy.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.accuracy.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.accuracy.Properties.MaxValue = new decimal(new int[] {
            10000000,
            0,
            0,
            0});
            this.accuracy.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.accuracy.Size = new System.Drawing.Size(44, 20);
            this.accuracy.TabIndex = 23;
            // 
            // panelAccuracy
            // 
            this.panelAccuracy.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelAccuracy.Controls.Add(this.ValueOrReestrPopupMax);
            this.panelAccuracy.Controls.Add(this.ValueOrReestrPopupMin);
            this.panelAccuracy.Controls.Add(this.lblMin);
            this.panelAccuracy.Controls.Add(this.lblAccuracy);
            this.panelAccuracy.Controls.Add(this.lblMax);
            this.panelAccuracy.Controls.Add(this.lblUnit);
            this.panelAccuracy.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAccuracy.Location = new System.Drawing.Point(0, 0);
            this.panelAccuracy.Name = "panelAccuracy";
            this.panelAccuracy.Size = new System.Drawing.Size(155, 50);
            this.panelAccuracy.TabIndex = 26;
            // 
            // ValueOrReestrPopupMax
            // 
            this.ValueOrReestrPopupMax.Location = new System.Drawing.Point(92, 15);
            this.ValueOrReestrPopupMax.Name = "ValueOrReestrPopupMax";
            this.ValueOrReestrPopupMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ValueOrReestrPopupMax.Properties.IsFloatValue = true;
            this.ValueOrReestrPopupMax.Properties.MaxValue = null;
            this.ValueOrReestrPopupMax.Properties.MinValue = null;
            this.ValueOrReestrPopupMax.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.ValueOrReestrPopupMax.Properties.ShowPopupCloseButton = false;
            this.ValueOrReestrPopupMax.Size = new System.Drawing.Size(56, 20);
            this.ValueOrReestrPopupMax.TabIndex = 23;
            // 
            // ValueOrReestrPopupMin
            // 
            this.ValueOrReestrPopupMin.Location = new System.Drawing.Point(12, 15);
            this.ValueOrReestrPopupMin.Name = "ValueOrReestrPopupMin";
            this.ValueOrReestrPopupMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ValueOrReestrPopupMin.Properties.IsFloatValue = true;
            this.ValueOrReestrPopupMin.Properties.MaxValue = null;
            this.ValueOrReestrPopupMin.Properties.MinValue = null;
            this.ValueOrReestrPopupMin.Properties.PopupFormSize = new System.Drawing.Size(170, 180);
            this.ValueOrReestrPopupMin.Properties.ShowPopupCloseButton = false;
            this.ValueOrReestrPopupMin.Size = new System.Drawing.Size(56, 20);
            this.ValueOrReestrPopupMin.TabIndex = 22;
            // 
            // panelUpr
            // 
            this.panelUpr.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelUpr.Controls.Add(this.lblAccuracySign);
            this.panelUpr.Controls.Add(this.accuracy);
            this.panelUpr.Controls.Add(this.lblCountMeasureSensorName);
            this.panelUpr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelUpr.Location = new System.Drawing.Point(155, 0);
            this.panelUpr.Name = "panelUpr";
            this.panelUpr.Size = new System.Drawing.Size(65, 50);
            this.panelUpr.TabIndex = 27;
            // 
            // lblAccuracySign
            // 
            this.lblAccuracySign.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAccuracySign.Location = new System.Drawing.Point(3, 15);
            this.lblAccuracySign.Name = "lblAccuracySign";
            this.lblAccuracySign.Size = new System.Drawing.Size(5, 16);
            this.lblAccuracySign.TabIndex = 25;
            this.lblAccuracySign.Text = "";
            // 
            // LevelUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "LevelUC";
            this.Size = new System.Drawing.Size(492, 71);
            this.Load += new System.EventHandler(this.LevelUC_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelLeft)).EndInit();
            this.panelLeft.ResumeLayout(false);
            this.panelLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelBaseParam)).EndInit();
            this.panelBaseParam.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelMain)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContainerEditParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accuracy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelAccuracy)).EndInit();
            this.panelAccuracy.ResumeLayout(false);
            this.panelAccuracy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValueOrReestrPopupMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ValueOrReestrPopupMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelUpr)).EndInit();
            this.panelUpr.ResumeLayout(false);
            this.panelUpr.PerformLayout();
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Components

        private IContainer components;
        private LabelControl lblMin;
        private LabelControl lblMax;
        private LabelControl lblUnit;
        private LabelControl lblParam;
        private LabelControl lblAccuracy;
        private LabelControl lblCountMeasureSensorName;
        /// <summary>
        /// Holds the value that GetSettings writes to QuantValues. It starts at 1 and does not
        /// allow null input.
        /// </summary>
        private SpinEdit accuracy;
        private PanelControl panelUpr;
        private PanelControl panelAccuracy;
        private LabelControl lblAccuracySign;
        private ValueOrReestrPopupContainer ValueOrReestrPopupMax;
        private ValueOrReestrPopupContainer ValueOrReestrPopupMin;
        #endregion
    }

}
