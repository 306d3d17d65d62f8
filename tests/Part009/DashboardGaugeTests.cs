using System;
using System.Collections.Generic;
using System.Reflection;
using AutoGRAPHDashboard;
using DevExpress.XtraGauges.Win;
using GarraTix;
using GarraTix.ModuleProviders;
using Xunit;

namespace Tests.Part009
{
    public class DashboardGaugeTests
    {
        [Fact]
        public void A_gauge_shows_the_current_value_of_its_parameter_through_its_divider()
        {
            var viewer = Fake<IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetCurrentTSGroupOrDevice"] = _ => Guid.NewGuid(),
                ["GetDevPrmsGroupInfoArray"] = _ => new DevPrmsGroupInfo[] { new DevPrmInfo { name = "Speed", addValueType = AddValueType.END } },
                ["GetParams"] = _ => new SortedDictionary<string, object> { ["Speed END"] = 850.0, ["Speed"] = 1.0 },
            });
            var shell = Fake<IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["get_Viewer"] = _ => viewer });
            using (var panel = new DashboardPanel(shell))
            {
                var gauge = new GaugeControl();
                var circular = gauge.AddCircularGauge();
                circular.AddDefaultElements();
                gauge.Tag = new GaugeTag { Parameter = "Speed", MaxValue = 1000, Devider = 1 };

                // The panel learns the parameters of the current table, then the customization form asks it to show the gauge.
                typeof(DashboardPanel).GetMethod("UpdateParametersDictionary", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, null);
                typeof(DashboardPanel).GetMethod("UpdateParameter", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(GaugeControl) }, null)
                                      .Invoke(panel, new object[] { gauge });

                Assert.Equal(85f, circular.Scales[0].Value);
            }
        }
    }
}
