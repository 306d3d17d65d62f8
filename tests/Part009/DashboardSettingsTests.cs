using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoGRAPHDashboard;
using DevExpress.XtraGauges.Win;
using Polenter.Serialization;
using Xunit;

namespace Tests.Part009
{
    public class DashboardSettingsTests
    {
        private static void Call(DashboardPanel panel, string method, params object[] args) =>
            typeof(DashboardPanel).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, args);

        /// <summary>009: a dashboard exported to a file (SaveSettings, packed gauge layouts) and loaded into another
        /// panel (LoadSettings) shows the same gauges with their tags.</summary>
        [Fact]
        public void A_dashboard_exported_and_loaded_into_another_panel_shows_its_gauges_with_their_tags()
        {
            var shell = Fake<GarraTix.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>());
            string file = Path.Combine(Path.GetTempPath(), "dashboard-" + Guid.NewGuid().ToString("N") + ".xml");
            string name;
            try
            {
                using (var panel = new DashboardPanel(shell))
                {
                    var gauge = new GaugeControl();
                    gauge.AddCircularGauge().AddDefaultElements();
                    Call(panel, "AddGauge", gauge);
                    gauge.Tag = new GaugeTag { Parameter = "Speed", MaxValue = 120, Devider = 1, Text = "km/h" };
                    name = gauge.Name;

                    var settings = new ModIndSettings();
                    Call(panel, "SaveSettings", settings);
                    new SharpSerializer(DashboardPanel.SerializerXmlSettings).Serialize(settings, file);
                }

                using (var panel = new DashboardPanel(shell))
                {
                    Call(panel, "LoadSettings", (ModIndSettings)new SharpSerializer(DashboardPanel.SerializerXmlSettings).Deserialize(file));

                    var gauge = panel.Controls.Find(name, true).OfType<GaugeControl>().Single();
                    Assert.Single(gauge.Gauges);
                    var tag = Assert.IsType<GaugeTag>(gauge.Tag);
                    Assert.Equal(("Speed", 120f, 1, "km/h"), (tag.Parameter, tag.MaxValue, tag.Devider, tag.Text));
                }
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
