using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGauges.Win.Gauges.State;

namespace AutoGRAPHDashboard
{
    /// <summary>
    /// The picker of a state indicator: the user chooses a kind and gets a new gauge with one indicator of it
    /// (SelectedItem), which the callers put in a gauge control.
    /// </summary>
    public class StateIndicators : XtraForm
    {
        private static readonly string[] Kinds = { "Lamp", "TrafficLight", "Arrow", "Car" };

        private readonly ListBox list = new ListBox { Dock = DockStyle.Fill, Name = "list" };

        public StateIndicators()
        {
            Name = "StateIndicators";
            Text = "State indicator";
            list.Items.AddRange(Kinds.Cast<object>().ToArray());
            list.SelectedIndex = 0;
            list.DoubleClick += (sender, e) => { DialogResult = DialogResult.OK; };
            var ok = new SimpleButton { Text = "OK", Name = "ok", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(list);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public StateIndicatorGauge SelectedItem
        {
            get
            {
                var kind = Kinds[Math.Max(0, list.SelectedIndex)];
                return new StateIndicatorGauge { Name = kind, Indicators = { new StateIndicatorComponent { Name = kind } } };
            }
        }
    }
}
