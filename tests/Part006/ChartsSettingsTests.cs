using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using GarraTix;
using Xunit;

namespace Tests.Part006
{
    // Charts (005's core module, 006's viewer): the host takes the module's individual settings from the core class
    // (Individual at Module) and hands them with the viewer's panel request; the chart shows the background colour
    // they select, and none while the settings leave it off (their defaults).
    public class ChartsSettingsTests
    {
        private static ChartControl ChartOf(Control control) =>
            control as ChartControl ?? control.Controls.Cast<Control>().Select(ChartOf).FirstOrDefault(c => c != null);

        [Fact]
        public void ThePanelsChartTakesTheBackColourTheSettingsSelect()
        {
            var module = new IxdeLin.UI.ChartsViewer();
            var shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>());
            var settings = (IxdeLin.ModIndSettings)Assert.Single(((IAutoGRAPHModule)module).GetSettingsObject(shell, SettingsType.Individual, ElementType.Module));

            var plain = module.GetModuleControls(shell, SettingsType.AGDocument, ElementType.Device, default, null, new IAutoGRAPHSettings[] { settings }, null, null);
            Assert.NotEqual(Color.DarkBlue.ToArgb(), ChartOf(Assert.Single(plain)).BackColor.ToArgb());

            settings.UseBackColor = true;
            settings.BackColor = Color.DarkBlue.ToArgb();
            var coloured = module.GetModuleControls(shell, SettingsType.AGDocument, ElementType.Device, default, null, new IAutoGRAPHSettings[] { settings }, null, null);
            Assert.Equal(Color.DarkBlue.ToArgb(), ChartOf(Assert.Single(coloured)).BackColor.ToArgb());
        }
    }
}
