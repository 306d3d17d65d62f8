using System;
using DevExpress.XtraEditors;
using ZennoDor.Modules.DeviceDataHandler;

namespace ZennoDor.UI.Modules.DeviceDataHandler.DesignerWizards
{
    /// <summary>The parameters of a fuel charge cycle the tank wizard tells apart by their field (the inflow's detection).</summary>
    public enum FlowParamType
    {
        FlowDetectionParam
    }

    public partial class TankUC
    {
        /// <summary>
        /// A detection type chosen for the rises (DetectionTypeLookUp) or the falls (DetectionTypeAltLookUp): Off hides the
        /// minimal change and both option panels, Any shows the tolerance panel, Excessive the limits panel.
        /// </summary>
        private void OnTypeLookUpChanged(object sender, EventArgs e)
        {
            if (!(((LookUpEdit)sender).EditValue is ChangesDetectionType type))
                return;
            bool raising = sender == DetectionTypeLookUp;
            (raising ? TopPanel : GroupPanel).Visible = type == ChangesDetectionType.Any;
            (raising ? MainPanel : ReversePanel).Visible = type == ChangesDetectionType.Excessive;
            bool on = type != ChangesDetectionType.Off;
            (raising ? CalibrationSpin : CorrectionSpin).Visible = on;
            (raising ? UnitLabel : DetectionTypeLabel).Visible = on;
            (raising ? LoweringUnitLabel : RaisingUnitLabel).Visible = on;
        }

        private void OnFirstGroupValueChanged(object sender, EventArgs e)
            => ShowTolerance(CalibrationSpin, TolerantRaisingLookUp, CapacitySpin, LoweringUnitLabel, RaisingLabel);

        private void OnSecondGroupValueChanged(object sender, EventArgs e)
            => ShowTolerance(CorrectionSpin, TolerantLoweringLookUp, DelaySpin, RaisingUnitLabel, LoweringLabel);

        /// <summary>
        /// The tolerated reverse change is a percentage of the minimal change, negative when only a slight one is
        /// tolerated; 0 while an input holds no value of its type. The unit label shows the sensor's units.
        /// </summary>
        private void ShowTolerance(SpinEdit minimalChange, LookUpEdit sign, SpinEdit percent, LabelControl unitLabel, LabelControl valueLabel)
        {
            double tolerance = 0d;
            if (minimalChange.EditValue is decimal min && sign.EditValue is TolerantBackChangeType kind && percent.EditValue is decimal pc)
            {
                tolerance = (double)pc * (double)min / 100d;
                if (kind == TolerantBackChangeType.Slight)
                    tolerance = -tolerance;
            }
            string units = CurrentParam?.Units?.IndividualCaption;
            unitLabel.Text = units;
            valueLabel.Text = string.IsNullOrEmpty(units) ? string.Format("{0:0.###}", tolerance) : string.Format("{0:0.###} {1}", tolerance, units);
        }
    }
}
