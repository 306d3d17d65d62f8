// Part 010: the dashboard's settings are among the group settings the host fills for the devices' root, so a device
// picked in a new scheme inherits them and the panel shows the first dashboard (the speed gauge) with its value.
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraGauges.Win;
using GarraTix;
using Xunit;

namespace Tests.Part010
{
	public class DashboardRootTests
	{
		[Fact]
		public void ADevicePickedInANewSchemeShowsTheFirstDashboard()
		{
			GarraTix.UI.IAutoGRAPHModule module = new AutoGRAPHDashboard.UI.DashboardModule();
			// what 035's fillSettingsLists asks a module for the devices' root group settings
			var root = ((GarraTix.IAutoGRAPHModule)module).GetSettingsObject(null, SettingsType.CommonSettings, ElementType.Devices);
			Assert.NotNull(root);

			var device = Guid.NewGuid();
			var viewer = Fake<GarraTix.UI.ModuleProviders.IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetCurrentTSGroupOrDevice"] = _ => device,
				["GetDevPrmsGroupInfoArray"] = _ => new DevPrmsGroupInfo[] { new DevPrmInfo { name = "Speed", addValueType = AddValueType.END } },
				["GetParams"] = _ => new SortedDictionary<string, object> { ["Speed END"] = 64.0 },
			});
			var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
			{
				["get_Viewer"] = _ => viewer,
				// the device inherits its group settings from the root
				["GetMySettings"] = a => (Guid)a[2] == device ? root : null,
			});
			var panel = (AutoGRAPHDashboard.UI.DashboardPanel)module.GetModuleControls(shell, SettingsType.Viewer, ElementType.Device, default, null, null, null, null).Single();
			using (panel)
			{
				((GarraTix.IViewer)module).InvalidSources(shell, default, Guid.Empty);

				var gauge = (DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge)Descendants(panel).OfType<GaugeControl>().Single().Gauges.Single();
				Assert.Equal(64f, gauge.Scales[0].Value);
			}
		}

		private static IEnumerable<System.Windows.Forms.Control> Descendants(System.Windows.Forms.Control control) =>
			control.Controls.Cast<System.Windows.Forms.Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
	}
}
