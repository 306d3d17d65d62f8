// Part 010: the dashboard module gives the program its viewer panel; when the sources change, the panel loads the
// current group's dashboard and its gauges show the current values of their parameters.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AutoGRAPHDashboard;
using DashboardModule = AutoGRAPHDashboard.UI.DashboardModule;
using DashboardPanel = AutoGRAPHDashboard.UI.DashboardPanel;
using DevExpress.XtraGauges.Win;
using GarraTix;
using Xunit;

namespace Tests.Part010
{
	public class DashboardModuleTests
	{
		[Fact]
		public void ChangedSourcesShowTheGroupsDashboardWithTheCurrentValues()
		{
			var group = Guid.NewGuid();
			var viewer = Fake<GarraTix.UI.ModuleProviders.IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetCurrentTSGroupOrDevice"] = _ => group,
				["GetDevPrmsGroupInfoArray"] = _ => new DevPrmsGroupInfo[] { new DevPrmInfo { name = "Speed", addValueType = AddValueType.END } },
				["GetParams"] = _ => new SortedDictionary<string, object> { ["Speed END"] = 850.0, ["Speed"] = 1.0 },
			});
			var saved = new ModIndSettings();
			Guid? asked = null;
			var shell = Fake<GarraTix.UI.IZennoDor>.Create(new Dictionary<string, Func<object[], object>>
			{
				["get_Viewer"] = _ => viewer,
				["GetMySettings"] = a => { asked = (Guid)a[2]; return new IAutoGRAPHSettings[] { saved }; },
			});

			// The group's dashboard: one gauge of the speed, made and saved as the panel's own buttons do.
			string name;
			using (var editor = new DashboardPanel(shell))
			{
				var gauge = new GaugeControl();
				gauge.AddCircularGauge().AddDefaultElements();
				typeof(DashboardPanel).GetMethod("AddGaugeControl", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { gauge });
				gauge.Tag = new GaugeTag { Parameter = "Speed", MaxValue = 1000, Devider = 1 };
				name = gauge.Name;
				typeof(DashboardPanel).GetMethod("CollectSettings", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { saved });
			}

			GarraTix.UI.IAutoGRAPHModule module = new DashboardModule();
			var panel = (DashboardPanel)module.GetModuleControls(shell, SettingsType.Viewer, ElementType.Device, default, null, null, null, null).Single();
			using (panel)
			{
				((GarraTix.IViewer)module).InvalidSources(shell, default, Guid.Empty);

				Assert.Equal(group, asked);
				var shown = panel.Controls.Find(name, true).OfType<GaugeControl>().Single();
				Assert.Equal(85f, ((DevExpress.XtraGauges.Win.Gauges.Circular.CircularGauge)shown.Gauges.Single()).Scales[0].Value);
			}
		}
	}
}
