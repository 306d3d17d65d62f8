/*
 * Lets the user choose how fuel consumption is counted (by can, by tank or by flowmeter) and edits
 * the values that mode needs. GetSettings reads the radio-style check edits and editors into a
 * ConsumptionMainSettings, and RestoreSettings pushes one back into them.
 * GraphAddingControlsEnabled runs on Load, on each CheckedChanged and from RestoreSettings. It
 * enables only the editors that fit the checked mode and raises OnChangeConsumptionType.
 * RestoreSettings must set up the tank-volume popup before it restores a value into it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarraTix;
using DevExpress.XtraEditors;

namespace ZennoDor.Modules.DeviceDataHandler.DesignerWizards.DesignerMainSettings
{
    public partial class ConsumptionMainSettingsUC : BasicMainSettingsUC
    {
        /// <summary>
        /// Backing delegate for the event below, invoked from GraphAddingControlsEnabled with
        /// whether the flowmeter mode is checked.
        /// </summary>
        private OnChangeConsumptionTypeDelegate mOnChangeConsumptionType;
        /// <summary>
        /// Filled once in the three-argument constructor; serves as the GC lookup's data source and
        /// as the list searched by GUID in RestoreSettings.
        /// </summary>
        private readonly List<DesignerParamExpression> mConsumptionExpressions;
        public ConsumptionMainSettingsUC()
        {
            InitializeComponent();
        }

        public ConsumptionMainSettingsUC(IZennoDor _baseShellProvider, Guid _CurrGuid, List<DesignerParam> _ParamsList)
            : base(_baseShellProvider, _CurrGuid, _ParamsList)
        {
            InitializeComponent();
            // RestoreSettings repeats this same SelectParams call to find the saved fuel-level
            // parameter by GUID.
            FuelLevelLookUpEdit.Properties.DataSource = _ParamsList.SelectParams(_baseShellProvider);
            mConsumptionExpressions = _ParamsList.SelectParams(ParamGroupType.ConsumptionExpression);
            GCValueLookUpEdit.Properties.DataSource = mConsumptionExpressions;
        }

        /// <summary>
        /// Explicit accessors keep the delegate in a field, so this control can null-check and
        /// invoke it itself.
        /// </summary>
        public event OnChangeConsumptionTypeDelegate OnChangeConsumptionType
        {
            add { mOnChangeConsumptionType += value; }
            remove { mOnChangeConsumptionType -= value; }
        }

        private void ConsumptionMainSettingsUC_Load(object sender, System.EventArgs e)
        {
            // The designer starts with ByCanRadioButton checked, so this first call enables only
            // the can editors and sends subscribers false.
            GraphAddingControlsEnabled(null, System.EventArgs.Empty);
        }

        public override BasicMainSettings GetSettings()
        {
            var settings = new ConsumptionMainSettings();
            // If no mode is checked, ConsumptionType keeps whatever default a new
            // ConsumptionMainSettings has.
            if (ByCanRadioButton.Checked)
                settings.ConsumptionType = ConsumptionType.ByCan;
            else if (ByFlowmeterRadioButton.Checked)
                settings.ConsumptionType = ConsumptionType.ByFlowmeter;
            else if (ByTankRadioButton.Checked)
                settings.ConsumptionType = ConsumptionType.ByTank;
            // The cast yields null when nothing is selected, leaving FuelLevelParamCode at its
            // default.
            var fuelLevelParam = FuelLevelLookUpEdit.GetSelectedDataRow() as DesignerParamExpression;
            if (fuelLevelParam != null)
                settings.FuelLevelParamCode = (Guid) fuelLevelParam.ParamGuid;
            // The tank volume is read in every mode, even while the popup is disabled.
            settings.TankVolume = (ValueOrReestrParam) MaxValueValueOrReestrPopupContainer.ReturnSetupParam();
            // The popup container stays in use after its value is read; it is released with this
            // control.
            var gcValueExpression = GCValueLookUpEdit.GetSelectedDataRow() as DesignerParamExpression;
            if (gcValueExpression != null)
                settings.GCValueCode = (Guid) gcValueExpression.ParamGuid;
            return settings;
        }

        public override void RestoreSettings(BasicMainSettings settings)
        {
            // Runs before the type check, so the popup is set up even when settings is not a
            // ConsumptionMainSettings.
            MaxValueValueOrReestrPopupContainer.InitPopupValue(baseShellProvider, CurrGuid, PropType.Consumption); //инициализиурем поле окна выбора значения или реестра
            MaxValueValueOrReestrPopupContainer.SetDecimalPlace(DecimalPlace.Two);
            var _settings = settings as ConsumptionMainSettings;
            if (_settings == null)
                return;
            // Each case sets all three edits and calls the handler directly, because
            // CheckedChanged does not fire when a box already holds the value; any other type
            // leaves the edits untouched.
            switch (_settings.ConsumptionType)
            {
                case ConsumptionType.ByCan:
                    ByCanRadioButton.Checked = true;
                    ByFlowmeterRadioButton.Checked = false;
                    ByTankRadioButton.Checked = false;
                    GraphAddingControlsEnabled(ByCanRadioButton, System.EventArgs.Empty);
                    break;
                case ConsumptionType.ByFlowmeter:
                    ByCanRadioButton.Checked = false;
                    ByFlowmeterRadioButton.Checked = true;
                    ByTankRadioButton.Checked = false;
                    GraphAddingControlsEnabled(ByFlowmeterRadioButton, System.EventArgs.Empty);
                    break;
                case ConsumptionType.ByTank:
                    ByCanRadioButton.Checked = false;
                    ByFlowmeterRadioButton.Checked = false;
                    ByTankRadioButton.Checked = true;
                    GraphAddingControlsEnabled(ByTankRadioButton, System.EventArgs.Empty);
                    break;
            }
            var paramExpression = DesignerHelper.SelectParams(ParamsList, baseShellProvider)
                .FirstOrDefault(expression => expression.ParamGuid == _settings.FuelLevelParamCode);
            // The lookups use "Text" as ValueMember, so the saved GUID is turned back into display
            // text.
            if (paramExpression != null)
                FuelLevelLookUpEdit.EditValue = paramExpression.GetValueForDisplay();
            // The popup stays in use after restoring the tank volume; it is released with this
            // control.
            MaxValueValueOrReestrPopupContainer.InitPopupValue(_settings.TankVolume);
            var gcValueExpression = mConsumptionExpressions.FirstOrDefault(expression => expression.ParamGuid == _settings.GCValueCode);
            if (gcValueExpression != null)
                GCValueLookUpEdit.EditValue = gcValueExpression.ConvertToString();
        }

        private void GraphAddingControlsEnabled(object sender, System.EventArgs e)
        {
            // Example: with ByTankRadioButton checked, the popup, label and fuel lookup are
            // disabled, the GC lookup is enabled and subscribers get false.
            MaxValueValueOrReestrPopupContainer.Enabled = ByCanRadioButton.Checked;
            MaxValueLabelControl.Enabled = MaxValueValueOrReestrPopupContainer.Enabled;
            FuelLevelLookUpEdit.Enabled = MaxValueValueOrReestrPopupContainer.Enabled;
            GCValueLookUpEdit.Enabled = ByTankRadioButton.Checked;
            if (mOnChangeConsumptionType != null)
                mOnChangeConsumptionType(ByFlowmeterRadioButton.Checked);
        }

        /// <summary>
        /// Releases the designer components of this control, then lets the base class dispose the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
