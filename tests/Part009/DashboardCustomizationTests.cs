using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AutoGRAPHDashboard;
using DevExpress.XtraEditors;
using DevExpress.XtraGauges.Win;
using DevExpress.XtraLayout;
using GarraTix;
using GarraTix.ModuleProviders;
using Xunit;

namespace Tests.Part009
{
    public class DashboardCustomizationTests
    {
        [Fact]
        public void A_gauge_selected_again_shows_the_parameter_picked_for_it()
        {
            // a parameter whose name (what the gauge keeps) is not its source field
            var speed = new DevPrmInfo { name = "Speed", param = "spd", returnType = ReturnType.Double };
            var viewer = Fake<IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
            {
                ["GetCurrentTSGroupOrDevice"] = _ => Guid.NewGuid(),
                ["GetDevPrmsGroupInfoArray"] = _ => new DevPrmsGroupInfo[] { speed },
            });
            var shell = Fake<IZennoDor>.Create(new Dictionary<string, Func<object[], object>> { ["get_Viewer"] = _ => viewer });
            using (var form = new Form())
            {
                var panel = new DashboardPanel(shell);
                form.Controls.Add(panel);
                form.Show();

                // the panel's button adds a circular gauge and opens the customization form
                var gauge = new GaugeControl();
                gauge.AddCircularGauge().AddDefaultElements();
                typeof(DashboardPanel).GetMethod("AddGauge", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(panel, new object[] { gauge });
                var layout = panel.Controls.OfType<LayoutControl>().Single();
                var customization = (CustomizationForm)layout.CustomizationForm;
                var item = layout.Items.OfType<LayoutControlItem>().Single(i => i.Control == gauge);
                var parameter = (LookUpEdit)typeof(CustomizationForm).GetField("lueParameter", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(customization);
                // as the layout tells the panel when the user clicks the gauge
                var select = typeof(DashboardPanel).GetMethod("layoutControl_ItemSelectionChanged", BindingFlags.Instance | BindingFlags.NonPublic);

                // the user selects the gauge and picks Speed, then selects the gauge again
                select.Invoke(panel, new object[] { item, EventArgs.Empty });
                parameter.EditValue = speed;
                Assert.Equal("Speed", ((GaugeTag)gauge.Tag).Parameter);
                parameter.EditValue = null;
                select.Invoke(panel, new object[] { item, EventArgs.Empty });

                Assert.Same(speed, parameter.EditValue);
                customization.Close();
            }
        }
    }
}
