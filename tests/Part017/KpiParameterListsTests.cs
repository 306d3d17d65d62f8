// Part 017: when the trips selector has run for the device the user picked, it tells the viewers DevicesInitInfo; the KPI
// charts viewer binds its panel then (SourceSettingAdded), so the panel's parameter lists hold the device's trip parameters.
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using GarraTix;
using Xunit;

namespace Tests.Part017
{
	public class KpiParameterListsTests
	{
		[Fact]
		public void TheTripsSelectorsRunDone_FillsThePanelsListsWithTheDevicesTripParameters()
		{
			GarraTix.UI.IViewer viewer = new AutoGRAPHKPI.ChartsViewer();
			var panels = new List<ModuleControl>();
			var device = Guid.NewGuid();
			var provider = Fake<GarraTix.UI.ModuleProviders.IViewerProvider>.Create(new Dictionary<string, Func<object[], object>>
			{
				["GetCurrentTSGroupOrDevice"] = _ => device,
			});
			var shell = Common.FakeShell.Create(new Dictionary<string, Func<object[], object>>
			{
				["get_Viewer"] = _ => provider,
				["GetMyPanels"] = _ => panels.ToArray(),
				["GetDeviceDataHandlersDevPrmInfo"] = a => (Guid)a[0] == device ? new Dictionary<ModuleInfo, DevPrmsGroupInfo[]>
				{
					[new ModuleInfo()] = (DevPrmsType)a[1] == DevPrmsType.Speed ? new DevPrmsGroupInfo[]
					{
						new DevPrmInfo { name = "Speed", caption = "Speed", returnType = ReturnType.Double, totalValueType = TotalValueType.tripBased, creationIndex = 0 },
						new DevPrmInfo { name = "Dist", caption = "Dist", returnType = ReturnType.Double, totalValueType = TotalValueType.tripBased, creationIndex = 1 },
					} : new DevPrmsGroupInfo[0],
				} : null,
			});
			panels.AddRange(viewer.GetModuleControls(shell, SettingsType.AGDocument, ElementType.Device, default, null, null, null, null));
			var panel = panels.Single();
			using (panel)
			{
				viewer.InvalidSources(shell, SourceChangeType.DevicesInitInfo, Guid.Empty);

				var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
				var bar = panel.GetType().GetField("parameterBarFP", flags).GetValue(panel);
				var list = (CheckedComboBoxEdit)bar.GetType().GetField("comboParm", flags).GetValue(bar);
				Assert.Equal(new[] { "Dist", "Speed" }, ((LookUpEditItem[])list.Properties.DataSource).Select(i => i.Value));
			}
		}
	}
}
