using System;
using System.IO;
using AutoGRAPHDashboard;
using Polenter.Serialization;
using Xunit;

namespace Tests.PluginCores
{
    public class DashboardSettingsTests
    {
        [Fact]
        public void A_dashboard_exported_as_the_panel_does_reads_back_with_its_gauges_and_their_tags()
        {
            var settings = new ModIndSettings
            {
                BackColor = unchecked((int)0xFF204060),
                PatternIndex = 2,
                DashboardLayoutString = "bGF5b3V0",
                GaugeSettingsList = new[]
                {
                    new GaugeSettings
                    {
                        Name = "g1", LayoutString = "TA==", StyleString = "Uw==",
                        Tag = new GaugeTag { Parameter = "Speed", SetMinMaxFromParameter = true, MinValue = 0, MaxValue = 120, Devider = 1, Text = "km/h" }
                    }
                }
            };
            // The panel's export settings (DashboardPanel.GetSerializerXmlSettings).
            var xml = new SharpSerializerXmlSettings { IncludeAssemblyVersionInTypeName = false, IncludeCultureInTypeName = false, IncludePublicKeyTokenInTypeName = false };
            string file = Path.Combine(Path.GetTempPath(), "dashboard-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                new SharpSerializer(xml).Serialize(settings, file);
                var back = Assert.IsType<ModIndSettings>(new SharpSerializer(xml).Deserialize(file));

                Assert.Equal((settings.BackColor, 2, "bGF5b3V0"), (back.BackColor, back.PatternIndex, back.DashboardLayoutString));
                var gauge = Assert.Single(back.GaugeSettingsList);
                Assert.Equal(("g1", "TA==", "Uw=="), (gauge.Name, gauge.LayoutString, gauge.StyleString));
                Assert.Equal(("Speed", true, 0f, 120f, 1, "km/h"),
                             (gauge.Tag.Parameter, gauge.Tag.SetMinMaxFromParameter, gauge.Tag.MinValue, gauge.Tag.MaxValue, gauge.Tag.Devider, gauge.Tag.Text));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
