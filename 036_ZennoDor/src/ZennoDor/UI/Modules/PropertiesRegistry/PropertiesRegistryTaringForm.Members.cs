using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;

namespace ZennoDor.UI.Modules.PropertiesRegistry
{
    // The form's members its files call and no file holds, written from their callers (037's twin holds the same under
    // other names: AddOrUpdateTareItem, FindClosestTareItem, ApplyAxisZoomSettings).
    public partial class PropertiesRegistryTaringForm
    {
        private PropertiesRegistryTaringForm()
        {
            InitializeComponent();
            ChartItems = new ChartBindingList(lineChart, ChartDiagram.AxisX.ConstantLines);
            // the table's approximation kinds, each once (their captions are the translator's)
            approximationLookUpEditItems ??= Enum.GetValues(typeof(ApproximationType)).Cast<ApproximationType>().Distinct()
                .Select(kind => new LookUpEditItem(kind, kind.ToString())).ToArray();
        }

        /// <summary>An input of the device's look-up: its name and value.</summary>
        private sealed class DeviceInputItem
        {
            public string Name { get; set; }
            public DeviceInput Preset { get; set; }
        }

        private static IEnumerable<DeviceInputItem> GetLookUpItems() =>
            Enum.GetValues(typeof(DeviceInput)).Cast<DeviceInput>().Select(input => new DeviceInputItem { Name = input.ToString(), Preset = input });

        /// <summary>The conversions between the table's points and the chart's, and the test of a point that has a value.</summary>
        private sealed class ChartDelegateCache
        {
            public static readonly ChartDelegateCache Instance = new ChartDelegateCache();

            public ChartTareTableItem ConvertToChartItem(TareTableItem item) => new ChartTareTableItem(item);

            public bool HasOutputValue(ChartTareTableItem item) => item.outputVal.HasValue;

            public TareTableItem ConvertToTareItem(ChartTareTableItem item) =>
                new TareTableItem { inputVal = item.inputVal, outputVal = item.outputVal, supplyVal = item.supplyVal };
        }

        protected partial class ChartTareTableItem
        {
            public double? OutputValue => outputVal;
        }

        /// <summary>The wheel zooms the time axis, with Ctrl the value axis.</summary>
        private void HandleChartClick()
        {
            bool valueAxis = IsModifierPressed(Keys.Control);
            ChartDiagram.EnableAxisXZooming = !valueAxis;
            ChartDiagram.EnableAxisYZooming = valueAxis;
        }

        /// <summary>The chart's item nearest to the time.</summary>
        private TareGraphItem FindTareGraphItem(DateTime time) =>
            tareCalibrator.DataItems.OrderBy(item => Math.Abs((item.DateTime - time).TotalMilliseconds)).First();

        /// <summary>The point of the reading (a new one unless the table has it) gets the focus, its value to be entered.</summary>
        private void ApplyTareValue(TareGraphValue value)
        {
            ChartTareTableItem item = ChartItems.FirstOrDefault(point => point.inputVal == value.AdcValue);
            if (item == null)
                ChartItems.Add(item = new ChartTareTableItem(value));
            FocusTareItem(item, SecondaryColumn);
        }

        private void UpdateStepValue(TareGraphValue value) => ApplyTareValue(value);

        // No file holds what the approximation preview does with the mouse: it does nothing.
        private void OnChartPictureMouse(object sender, MouseEventArgs e)
        {
        }
    }
}
