// Part 006 through the host's settings (035 GlobalSettings, as the shell hands them): after the trips selector's run the
// charts' parameters tree reads the trips selector's charts and its colours option (the module's individual settings)
// and lists a parameter standing alone as its own row, which the shown panel gives a check box.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarraTix;
using Xunit;
using ZennoDor;
using ZennoDor.Classes;

namespace Tests.Part006
{
	public class ChartsParameterTreeTests
	{
		private static IEnumerable<Control> All(Control control) => control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

		[Fact]
		public void TheTripsRunListsTheDevicesParameterInTheTree()
		{
			var chartsViewer = new IxdeLin.UI.ChartsViewer();
			var type = chartsViewer.GetType();
			var info = new ModuleClassInfo((ModuleInfoAttribute)Attribute.GetCustomAttribute(type, typeof(ModuleInfoAttribute), true), ModuleType.Normal, type, type.Assembly, type.Assembly);
			var settings = new GlobalSettings();
			var module = new InstalledModule("Charts", Guid.NewGuid(), chartsViewer, info, null, null, settings);
			var charts = new DevPrmsGroupChartInfo[] { new DevPrmChartInfo { name = "spd", description = "spd", chartType = ChartType.OnlyTable } };
			var viewer = Fake<GarraTix.UI.ModuleProviders.IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
				{ ["GetCharts"] = a => charts, ["GetCurrentTSGroupOrDevice"] = a => Guid.NewGuid() });
			GarraTix.UI.IZennoDor shell = null;
			shell = Tests.Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["get_Viewer"] = a => viewer,
				["GetMySettings"] = a => settings.GetMySettings((SettingsType)a[0], (ElementType)a[1], (Guid)a[2], (InheritType)a[3], module),
			});
			module.IndividualSettings = ((IAutoGRAPHModule)chartsViewer).GetSettingsObject(shell, SettingsType.Individual, ElementType.Module);
			var panel = chartsViewer.GetModuleControls(shell, SettingsType.Viewer, ElementType.Device, default, null, null, null, null).Single();

			chartsViewer.InvalidSources(shell, SourceChangeType.DevicesInitInfo, Guid.Empty);

			var tree = All(panel).OfType<DevExpress.XtraTreeList.TreeList>().Single();
			var row = Assert.Single(tree.Nodes);
			Assert.Equal("spd", row.GetValue(tree.Columns[0]));
			// shown, the panel's load (after its tree's own) gives the rows their check boxes
			using (var form = new Form())
			{
				form.Controls.Add(panel);
				form.Show();
				Assert.True(tree.OptionsView.ShowCheckBoxes);
			}
		}
	}
}
