using System;
using System.Collections.Generic;
using DevExpress.XtraGauges.Win;
using DevExpress.XtraGauges.Win.Gauges.Circular;
using DevExpress.XtraGauges.Win.Gauges.Digital;
using DevExpress.XtraGauges.Win.Gauges.Linear;
using DevExpress.XtraGauges.Win.Gauges.State;
using GarraTix;

namespace AutoGRAPHDashboard
{
    /// <summary>
    /// What a gauge of the dashboard shows: the device parameter (by name), its range (from the
    /// parameter's own limits when SetMinMaxFromParameter and the parameter has them, else
    /// MinValue..MaxValue), the power of ten the values are divided by (Devider: 0..3) and the
    /// text of its label. Kept in the gauge control's Tag and saved with the dashboard.
    /// </summary>
    public class GaugeTag
    {
        public string Parameter { get; set; }
        public bool SetMinMaxFromParameter { get; set; }
        public float MinValue { get; set; }
        public float MaxValue { get; set; }
        public int Devider { get; set; }
        public string Text { get; set; }

        /// <summary>
        /// Shows the parameter's current value on the gauge: the value is keyed by "name addValueType" of the
        /// parameter's info (else by its name) and divided by 10^Devider; a state indicator takes it as its state.
        /// </summary>
        public void ShowValue(GaugeControl gauge, IDictionary<string, object> values, IDictionary<string, DevPrmInfo> parameterInfos)
        {
            if (values == null || string.IsNullOrEmpty(Parameter))
                return;
            string key = parameterInfos.TryGetValue(Parameter, out DevPrmInfo parameterInfo)
                             ? parameterInfo.name + " " + parameterInfo.addValueType
                             : Parameter;
            if (!values.TryGetValue(key, out object value) || value == null)
                return;

            float divider = (float) Math.Pow(10, Devider);
            switch (gauge.Gauges[0])
            {
                case CircularGauge circularGauge:
                    circularGauge.Scales[0].Value = Convert.ToSingle(value) / divider;
                    break;
                case LinearGauge linearGauge:
                    linearGauge.Scales[0].Value = Convert.ToSingle(value) / divider;
                    break;
                case DigitalGauge digitalGauge:
                    digitalGauge.Text = Convert.ToString(value);
                    break;
                case StateIndicatorGauge stateIndicatorGauge:
                    stateIndicatorGauge.Indicators[0].StateIndex = Convert.ToInt32(value);
                    break;
            }
        }
    }
}
